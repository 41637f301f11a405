using System;
using System.IO;
using System.Net;
using System.Runtime.InteropServices;
using Infragistics.Documents.WMF;

namespace Infragistics.Documents.Graphics
{

	/// <summary>
	/// Represents a metafile.
	/// </summary>
	[ComVisible(true)]
	public class Metafile
	{
		#region Fields

		private MemoryStream _stream;
		private MetafilePreferences _preferences;

		#endregion // Fields

		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="Metafile"/> class.
		/// </summary>
		/// <param name="source">The source.</param>
		public Metafile(string source)
		{
			if (source == null)
				throw new ArgumentNullException("source");

			byte[] data;

			if (source.StartsWith("http://") || source.StartsWith("https://"))
			{
				WebClient wc = new WebClient();
				data = wc.DownloadData(source);
			}
			else
			{
				FileStream fs = new FileStream(source, FileMode.Open, FileAccess.Read, FileShare.Read);
				
				// The whole file is loaded into memory. The int cast limits it to 2 GB.
				int l = (int)fs.Length;
				data = new byte[l];
				fs.Read(data, 0, l);
				fs.Close();
			}

			_stream = new MemoryStream(data);
			_preferences = new MetafilePreferences();
			// Only this constructor sets Location. The stream constructor leaves it null and sets
			// Embed instead, since there is no path to reread.
			_preferences.Location = source;
		}


		/// <summary>
		/// Initializes a new instance of the <see cref="Metafile"/> class.
		/// </summary>
		/// <param name="stream">The stream.</param>
		public Metafile(Stream stream)
		{
			if (stream == null)
				throw new ArgumentNullException("stream");

			int l = (int)stream.Length;
			byte[] data = new byte[l];

			// Rewound so the copy starts at the first byte wherever the caller left it. The stream
			// must be seekable and is left at its end.
			stream.Position = 0;
			stream.Read(data, 0, l);

			_stream = new MemoryStream(data);
			_preferences = new MetafilePreferences();
			_preferences.Embed = true;
		}

		#endregion // Constructors

		#region Properties

		/// <summary>
		/// Gets the preferences.
		/// </summary>
		/// <value>The preferences.</value>
		public MetafilePreferences Preferences
		{
			get
			{
				return _preferences;
			}
		}

		#endregion // Properties

		#region Methods

		internal MemoryStream ToStream()
		{
			// Returns the shared stream itself.
			return _stream;
		}

		#endregion // Methods

		#region Public Methods



		/// <summary>
		/// Gets the size.
		/// </summary>
		/// <returns>The size.</returns>
		public Size GetSize()
		{
			// A new parser is built over the same shared stream on every call.
			Infragistics.Documents.WMF.Metafile mf = new Infragistics.Documents.WMF.Metafile(_stream);
			return mf.GetSize();
		}


		/// <summary>
		/// Plays the back.
		/// </summary>
		/// <param name="graphics">The graphics.</param>
		/// <param name="x">The x.</param>
		/// <param name="y">The y.</param>
		/// <param name="scale">The scale.</param>
		public void Playback(IGraphics graphics, float x, float y, float scale)
		{
			Playback(graphics, x, y, scale, null);
		}


		/// <summary>
		/// Plays the back.
		/// </summary>
		/// <param name="graphics">The graphics.</param>
		/// <param name="x">The x.</param>
		/// <param name="y">The y.</param>
		/// <param name="scale">The scale.</param>
		/// <param name="fontMapper">The font mapper.</param>
		public void Playback(IGraphics graphics, float x, float y, float scale, IFontMapper fontMapper)
		{
			Infragistics.Documents.WMF.Metafile mf = new Infragistics.Documents.WMF.Metafile(_stream);
			mf.Playback(graphics, x, y, scale, fontMapper);
		}


		#endregion // Public Methods
	}



	/// <summary>
	/// Represents the preferences of a metafile.
	/// </summary>
	[ComVisible(true)]
	public class MetafilePreferences
	{
		#region Fields

		private string _location;
		private bool   _embed;

		#endregion // Fields

		#region Public Properties

		/// <summary>
		/// Gets or sets a value indicating whether to embed the metafile into output documents.
		/// </summary>
		/// <value><c>true</c> if embed; else, <c>false</c>.</value>
		public bool Embed
		{
			get
			{
				return _embed;
			}

			set
			{
				_embed = value;
			}
		}


		/// <summary>
		/// Gets or sets the physical location of the metafile on the local file system.
		/// </summary>
		/// <value>The location.</value>
		/// <remarks>When metafiles are embed, writers use this property to locate the
		/// source data to embed.</remarks>
		public string Location
		{
			get
			{
				return _location;
			}

			set
			{
				_location = value;
			}
		}

		#endregion // Public Properties
	}

}
