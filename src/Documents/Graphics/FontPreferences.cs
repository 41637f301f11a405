using System.Runtime.InteropServices;

namespace Infragistics.Documents.Graphics
{
	/// <summary>
	/// Specifies the font subset and embed preferences.
	/// </summary>
	[ComVisible(true)]
	public class FontPreferences : SealableBase
	{
		#region Constructors

		/// <summary>
		/// Creates an instance of <see cref="Infragistics.Documents.Graphics.FontPreferences"/> clas
		/// with the specified data.
		/// </summary>
		public FontPreferences()
		{
		}

		#endregion
	
		#region Public Members

		/// <summary>
		/// Gets or sets a value indicating whether the font should be embedded in the document.
		/// </summary>
		/// <value>true if the font should be embedded in the document.; otherwise, false.</value>
		public bool Embed
		{
			// Embed and Subset default to false. Font constructors that take source data set both
			// to true.
			get { return this._embed; }
			set 
			{
				// Once sealed, every setter throws whatever the value.
				SealableBase.VerifyNotSealed(this);

				this._embed = value;
			}
		}

		/// <summary>
		/// Gets or sets a value indicating the font location.
		/// </summary>
		/// <value>The font location.</value>
		public string Location
		{
			get { return this._location; }
			set 
			{
				SealableBase.VerifyNotSealed(this);

				// Null is accepted here. Font constructors store the path or URL they were given.
				this._location = value;
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether the font should be embedded in the document as a subset.
		/// </summary>
		/// <value>true if the font should be embedded in the document as a subset; otherwise, false.</value>
		public bool Subset
		{
			get { return this._subset; }
			set 
			{
				SealableBase.VerifyNotSealed(this);

				this._subset = value;
			}
		}

		#endregion

		#region Private Members

		private string _location;

		private bool _embed;

		private bool _subset;
	
		#endregion
	}
}
