using System;
using System.Drawing;
using System.Runtime.InteropServices;

namespace Infragistics.Documents.Graphics
{
	/// <summary>
	/// Specifies the image converter and compressor preferences.
	/// </summary>
	[ComVisible(true)]
	public class ImagePreferences : SealableBase
	{
		#region Constructors

		/// <summary>
		/// Initializes a new instance of <see cref="Infragistics.Documents.Graphics.ImagePreferences"/>.
		/// </summary>
		public ImagePreferences()
		{
			// New preferences convert to RGB and compress as JPEG. Embed starts false and Location
			// null until an Image constructor sets them.
			this._converter = ImageConverters.RGB;
			this._compressor = ImageCompressors.JPEG;
		}

		#endregion
	
		#region Public Members

		/// <summary>
		/// Gets or sets the image compressor.
		/// </summary>
		/// <value>The image compressor.</value>
		public ImageCompressor Compressor
		{
			get { return this._compressor; }

			set 
			{
				// The sealed check runs before the null check, so a sealed instance throws for any
				// value, valid or not.
				SealableBase.VerifyNotSealed(this);

				// Image.ToNative calls Converter with no null check, so null is refused here
				// rather than later.
				if ( value == null )
				{
					throw new ArgumentNullException();
				}

				this._compressor = value;
			}
		}

		/// <summary>
		/// Gets or sets the image converter.
		/// </summary>
		/// <value>The image converter.</value>
		public ImageConverter Converter
		{
			get { return this._converter; }

			set 
			{
				SealableBase.VerifyNotSealed(this);

				if ( value == null )
				{
					throw new ArgumentNullException();
				}

				this._converter = value;
			}
		}

		/// <summary>
		/// Gets or sets the value indicating whether the image is embedded in the document.
		/// </summary>
		/// <value>true if the image is embedded in the document; otherwise, false.</value>
		public bool Embed
		{
			get { return this._embed; }
			set 
			{
				// Setting the same value still throws once sealed.
				SealableBase.VerifyNotSealed(this);

				this._embed = value;
			}
		}

		/// <summary>
		/// Gets or sets the image location.
		/// </summary>
		/// <value>The image location.</value>
		public string Location
		{
			get { return this._location; }
			set 
			{
				SealableBase.VerifyNotSealed(this);

				this._location = value;
			}
		}

		#endregion

		#region Private Members

		private string _location;

		private bool _embed;

		private ImageConverter _converter;

		private ImageCompressor _compressor;

		#endregion
	}
}
