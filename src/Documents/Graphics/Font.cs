using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Text;
using System.IO;
using System.Net;
using System.Runtime.InteropServices;
using System.Security;
using System.Security.Permissions;

namespace Infragistics.Documents.Graphics
{
	/// <summary>
	/// Defines a font. 
	/// </summary>
	[ComVisible(true)]
	public class Font : SealableBase
	{
		#region Constructors

		/// <summary>
		/// Initializes a new instance of <see cref="Infragistics.Documents.Graphics.Font"/>.
		/// </summary>
		/// <param name="name">Name of the font.</param>
		/// <param name="size">Size of the font.</param>
		/// <exception cref="System.ArgumentNullException">
		/// <para><paramref name="name"/> is <b>null</b>.</para>
		/// </exception>
		/// <exception cref="System.ArgumentOutOfRangeException">
		/// <para><paramref name="size"/> must be in the interval (0.0, ...].</para>
		/// </exception>
		public Font(string name, float size) : this(name, size, FontStyle.Regular)
		{
		}

		/// <summary>
		/// Initializes a new instance of <see cref="Infragistics.Documents.Graphics.Font"/>.
		/// </summary>
		/// <param name="name">Name of the font, such as Arial.</param>
		/// <param name="size">Size of the font.</param>
		/// <param name="style">Style of the font.</param>
		public Font(string name, float size, FontStyle style)
		{
			if (name == null)
			{
				throw new ArgumentNullException("name");
			}

			if (size <= 0)
			{
				throw new ArgumentOutOfRangeException("size", "(0.0, ...]");
			}

			this._name = name;
			this._size = size;
			this._style = style;
			

			// A name-only font has no data, so Embed and Subset stay false and ToNative looks the
			// font up by name.
			this._preferences = new FontPreferences();
		}

		/// <summary>
		/// Initializes a new instance of <see cref="Infragistics.Documents.Graphics.Font"/>.
		/// </summary>
		/// <param name="name">Name of the font.</param>
		/// <param name="size">Size of the font.</param>
		/// <param name="source">Path or url to the source of the font.</param>
		public Font(string name, float size, string source) : this(name, size, FontStyle.Regular, source)
		{
		}

		/// <summary>
		/// Initializes a new instance of <see cref="Infragistics.Documents.Graphics.Font"/>.
		/// </summary>
		/// <param name="name">Name of the font.</param>
		/// <param name="size">Size of the font.</param>
		/// <param name="style">Style of the font.</param>
		/// <param name="source">Path or url to the source of the font.</param>
		/// <exception cref="System.ArgumentNullException">
		/// <para><paramref name="source"/> is <b>null</b>.</para>
		/// </exception>
		public Font(string name, float size, FontStyle style, string source) : this(name, size, style)
		{
			if (source == null)
			{
				throw new ArgumentNullException("source");
			}

			if (source.StartsWith("http://") || source.StartsWith("https://"))
			{
				WebClient webClient = new WebClient();
				this._data = webClient.DownloadData(source);
			}
			else
			{
				FileStream fs = new FileStream(source, FileMode.Open, FileAccess.Read, FileShare.Read);
				int length = (int)fs.Length;
				this._data = new byte[length];
				fs.Read(this._data, 0, length);
				fs.Close();
			}

			// Fonts built from source data default to embedded and subset, and path or URL sources
			// also record their location.
			this._preferences.Location = source;
			this._preferences.Embed = true;
			this._preferences.Subset = true;
		}

		/// <summary>
		/// Initializes a new instance of <see cref="Infragistics.Documents.Graphics.Font"/>.
		/// </summary>
		/// <param name="name">Name of the font.</param>
		/// <param name="size">Size of the font.</param>
		/// <param name="stream">Stream that holds the source data of the font.</param>
		public Font(string name, float size, Stream stream) : this(name, size, FontStyle.Regular, stream)
		{
		}

		/// <summary>
		/// Initializes a new instance of <see cref="Infragistics.Documents.Graphics.Font"/>.
		/// </summary>
		/// <param name="name">Name of the font.</param>
		/// <param name="size">Size of the font.</param>
		/// <param name="style">Style of the font.</param>
		/// <param name="stream">Stream that holds the source data of the font.</param>
		/// <exception cref="System.ArgumentNullException">
		/// <para><paramref name="stream"/> is <b>null</b>.</para>
		/// </exception>
		public Font(string name, float size, FontStyle style, Stream stream) : this(name, size, style)
		{
			if ( stream == null )
			{
				throw new ArgumentNullException("stream");
			}
		
			int length = (int)stream.Length;
			this._data = new byte[length];
			// The stream is read from position 0, whatever its current position, and it is left
			// open.
			stream.Position = 0;
			stream.Read(this._data, 0, length);

			this._preferences.Embed = true;
			this._preferences.Subset = true;
		}

		/// <summary>
		/// Initializes a new instance of <see cref="Infragistics.Documents.Graphics.Font"/>.
		/// </summary>
		/// <param name="name">Name of the font.</param>
		/// <param name="size">Size of the font.</param>
		/// <param name="data">Source data of the font.</param>
		public Font(string name, float size, byte[] data) : this(name, size, FontStyle.Regular, data)
		{
		}

		/// <summary>
		/// Initializes a new instance of <see cref="Infragistics.Documents.Graphics.Font"/>.
		/// </summary>
		/// <param name="name">Name of the font.</param>
		/// <param name="size">Size of the font.</param>
		/// <param name="style">Style of the font.</param>
		/// <param name="data">Source data of the font.</param>
		/// <exception cref="System.ArgumentNullException">
		/// <para><paramref name="data"/> is <b>null</b>.</para>
		/// </exception>
		public Font(string name, float size, FontStyle style, byte[] data) : this(name, size, style)
		{
			if ( data == null )
			{
				throw new ArgumentNullException("data");
			}

			// The caller's array is kept by reference, not copied.
			this._data = data;

			this._preferences.Embed = true;
			this._preferences.Subset = true;
		}

		/// <summary>
		/// Initializes a new instance of <see cref="Infragistics.Documents.Graphics.Font"/>.
		/// </summary>
		/// <param name="font">The native font of the font.</param>
		/// <exception cref="System.ArgumentNullException">
		/// <para><paramref name="font"/> is <b>null</b>.</para>
		/// </exception>
		public Font(System.Drawing.Font font)
		{
			if ( font == null )
			{
				throw new ArgumentNullException("font");
			}

			// Only the name, the size and four style flags are taken. The given native font is not
			// cached or owned.
			this._name = font.Name;
			this._size = font.Size;

			// Each System.Drawing style bit maps to the matching flag here. The double variants
			// have no source bit, so they stay off.
			this._style = FontStyle.Regular;

			if ((font.Style & System.Drawing.FontStyle.Bold) == System.Drawing.FontStyle.Bold)
			{
				_style |= FontStyle.Bold;
			}

			if ((font.Style & System.Drawing.FontStyle.Italic) == System.Drawing.FontStyle.Italic)
			{
				_style |= FontStyle.Italic;
			}

			if ((font.Style & System.Drawing.FontStyle.Strikeout) == System.Drawing.FontStyle.Strikeout)
			{
				_style |= FontStyle.Strikeout;
				this._nativeFont = null;
			}

			if ((font.Style & System.Drawing.FontStyle.Underline) == System.Drawing.FontStyle.Underline)
			{
				_style |= FontStyle.Underline;
				this._nativeFont = null;
			}

			this._preferences = new FontPreferences();
		}

		#endregion

		#region Public Members

		/// <summary>
		/// Gets or sets whether the text behind this font is bold.
		/// </summary>
		/// <value>true if text behind this font is bold; otherwise, false.</value>
		public bool Bold
		{
			get 
			{
				if ((_style & FontStyle.Bold) == FontStyle.Bold)
					return true;

				return false; 
			}

			set 
			{
				SealableBase.VerifyNotSealed(this);

				if (value)
					this._style |= FontStyle.Bold;
				else
					this._style &= ~FontStyle.Bold;

				// Clearing the weak cache makes the next ToNative build a font with the new
				// settings. Every setter that affects the native font does the same.
				this._nativeFont = null;
			}
		}

		/// <summary>
		/// Gets or sets whether the text behind this font has a double strikeout.
		/// </summary>
		/// <value>true if text behind this font has a double strikeout; otherwise, false</value>
		public bool DoubleStrikeout
		{
			get 
			{
				if ((_style & FontStyle.DoubleStrikeout) == FontStyle.DoubleStrikeout)
					return true;

				return false; 
			}

			set 
			{
				SealableBase.VerifyNotSealed(this);

				if (value)
					this._style |= FontStyle.DoubleStrikeout;
				else
					this._style &= ~FontStyle.DoubleStrikeout;

				this._nativeFont = null;
			}
		}

		/// <summary>
		/// Gets or sets whether the text behind this font is double underlined.
		/// </summary>
		/// <value>true if text behind this font is double underlined; otherwise, false.</value>
		public bool DoubleUnderline
		{
			get 
			{
				if ((_style & FontStyle.DoubleUnderline) == FontStyle.DoubleUnderline)
					return true;

				return false; 
			}

			set 
			{
				SealableBase.VerifyNotSealed(this);

				if (value)
					this._style |= FontStyle.DoubleUnderline;
				else
					this._style &= ~FontStyle.DoubleUnderline;

				this._nativeFont = null;
			}
		}

		/// <summary>
		/// Gets or sets whether the text behind this font is italic.
		/// </summary>
		/// <value>true if text behind this font is italic; otherwise, false.</value>
		public bool Italic
		{
			get 
			{ 
				if ((_style & FontStyle.Italic) == FontStyle.Italic)
					return true;

				return false; 
			}

			set 
			{
				SealableBase.VerifyNotSealed(this);

				if (value)
					this._style |= FontStyle.Italic;
				else
					this._style &= ~FontStyle.Italic;

				this._nativeFont = null;
			}
		}

		/// <summary>
		/// Gets or sets the name of the font.
		/// </summary>
		/// <value>The name of the font.</value>
		/// <exception cref="System.ArgumentNullException">
		/// <para>The value for <b>Name</b> cannot be null.</para>
		/// </exception>
		public string Name
		{
			get { return this._name; }
			set 
			{
				SealableBase.VerifyNotSealed(this);

				if ( value == null )
					throw new ArgumentNullException();

				this._name = value;
				this._nativeFont = null;
			}
		}

		/// <summary>
		/// Gets the font preferences.
		/// </summary>
		/// <value>The font preferences.</value>
		public FontPreferences Preferences
		{
			get { return this._preferences; }
		}

		/// <summary>
		/// Gets or sets the size of the font.
		/// </summary>
		/// <excpetion cref="System.ArgumentOutOfRangeException">
		/// <para><b>Size</b> is a number that is less than or equal to 0. <b>Size</b> must be in the interval (0.0, ...].</para>
		/// </excpetion>
		public float Size
		{
			get { return this._size; }
			set 
			{
				SealableBase.VerifyNotSealed(this);

				// Zero and negative sizes are refused, the same as in the constructor.
				if ( value <= 0.0f )
					throw new ArgumentOutOfRangeException(null, "(0.0, ...]");

				this._size = value;
				this._nativeFont = null;
			}
		}

		/// <summary>
		/// Gets or sets whether the text behind this font has a strikeout.
		/// </summary>
		/// <value>true if text behind this font has a strikeout; otherwise, false.</value>
		public bool Strikeout
		{
			get 
			{
				if ((_style & FontStyle.Strikeout) == FontStyle.Strikeout)
					return true;

				return false; 
			}

			set 
			{
				SealableBase.VerifyNotSealed(this);

				if (value)
					this._style |= FontStyle.Strikeout;
				else
					this._style &= ~FontStyle.Strikeout;

				this._nativeFont = null;
			}
		}

		/// <summary>
		/// Gets or sets the style information for this font.
		/// </summary>
		/// <value>Style information for this font.</value>
		public FontStyle Style
		{
			get { return this._style; }
			set 
			{
				SealableBase.VerifyNotSealed(this);

				this._style = value;
				this._nativeFont = null;
			}
		}

		/// <summary>
		/// Gets or sets whether the text behind this font is single underlined.
		/// </summary>
		/// <value>true if text behind this font is single underlined; otherwise, false.</value>
		public bool Underline
		{
			get 
			{
				if ((this._style & FontStyle.Underline) == FontStyle.Underline)
					return true;

				return false; 
			}

			set 
			{
				SealableBase.VerifyNotSealed(this);

				if (value)
					this._style |= FontStyle.Underline;
				else
					this._style &= ~FontStyle.Underline;

				this._nativeFont = null;
			}
		}

		/// <summary>
		/// Creates and returns a copy of the font.
		/// </summary>
		/// <returns>The copy of the font.</returns>
		public Font Clone()
		{
			// Only name, size and style are copied. Source data and preferences start fresh, so a
			// clone of an embedded font is looked up by name.
			return new Font(this.Name, this.Size, this.Style);
		}

		/// <summary>
		/// Attempts to create a hash key for a font with the same name, style and size properties.
		/// </summary>
		/// <returns>Returns a FontHashKey which represents a combination of the name, style and size of the font.</returns>
		/// <remarks>Note: this method will not honor copy cache.</remarks>
		public FontHashKey GetHashKey()
		{
			// Source data and preferences are not part of the key. Fonts with the same name, size
			// and style but different data give equal keys.
			return new FontHashKey(this._name, this._size, this._style);
		}

		
		internal ShortFontHashKey GetShortHashKey()
		{
			// Size is left out, so every size of one name and style shares this key.
			return new ShortFontHashKey( this._name, this._style );
		}
		

		// Resizing of fonts keeps the original data of the font.
		//
		internal Font Resize( float size )
		{
			// A size of zero or below becomes 1 instead of throwing.
			if ( size <= 0 ) 
				size = 1;

			// The data array is shared with the new font, not copied. A result built from data
			// gets Embed and Subset true, not this font's preferences.
			if ( null != this._data ) 
				return new Font( this._name, size, this._style, this._data );				
			else
				return new Font( this._name, size, this._style );
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public System.Drawing.Font ToNative()
		{
			// The assert allows the cached, data-aware path. If it is refused, a new font is built
			// by name on every call and the source data is ignored.
			try
			{
				SecurityPermission codeSP = new SecurityPermission(SecurityPermissionFlag.UnmanagedCode);
				codeSP.Assert();

				return this.ToNativeUnsafe();
			}
			catch (SecurityException)
			{
				// In both paths only bold and italic reach the native style. Underline, strikeout
				// and their double forms are not mapped.
				System.Drawing.FontStyle style = System.Drawing.FontStyle.Regular;

				if ((this._style & FontStyle.Bold) == FontStyle.Bold)
				{
					style |= System.Drawing.FontStyle.Bold;
				}

				if ((this._style & FontStyle.Italic) == FontStyle.Italic)
				{
					style |= System.Drawing.FontStyle.Italic;
				}

				return new System.Drawing.Font(this._name, this._size, style);
			}
		}

		private System.Drawing.Font ToNativeUnsafe()
		{
			// A still-live cached font is reused. Setters clear the cache, so a changed font is
			// rebuilt.
			object nf = Infragistics.Documents.Utils.Utilities.GetWeakReferenceTarget(this._nativeFont);

			if (nf != null)
			{
				return (System.Drawing.Font)nf;
			}

			System.Drawing.FontStyle style = System.Drawing.FontStyle.Regular;

			if ((this._style & FontStyle.Bold) == FontStyle.Bold)
			{
				style |= System.Drawing.FontStyle.Bold;
			}

			if ((this._style & FontStyle.Italic) == FontStyle.Italic)
			{
				style |= System.Drawing.FontStyle.Italic;
			}

			if (this._data != null)
			{
				int length = this._data.Length;
                
				// Call Marshal.FreeHGlobal to release the unmanaged memory.
				//
				IntPtr	ptrFontData	= Marshal.AllocHGlobal( Marshal.SizeOf( typeof( byte ) ) * length );
				Marshal.Copy(this._data, 0, ptrFontData, length);

				// The collection is kept in a field so the family it loaded stays usable for the
				// returned font. Each rebuild replaces it with a new collection.
				_pfc = new PrivateFontCollection();
				_pfc.AddMemoryFont(ptrFontData, length);

				Marshal.FreeHGlobal( ptrFontData );

				// The family comes from the loaded data, Families[0], not from _name.
				System.Drawing.Font nativeFont = new System.Drawing.Font(_pfc.Families[0], this._size, style);
			
				this._nativeFont = new WeakReference(nativeFont);

				return nativeFont;
			}
			else
			{
				System.Drawing.Font nativeFont = new System.Drawing.Font(this._name, this._size, style);

				this._nativeFont = new WeakReference(nativeFont);

				return nativeFont;
			}
		}

		internal MemoryStream ToStream() 
		{
			// Source data is returned as given. A font without data is read back from the native
			// font built by name.
			if( null != this._data )
				return new MemoryStream( this._data );
			else
				return Infragistics.Documents.TTF.Font.GetData( this.ToNative() );
		}

		#region Seal

		/// <summary>
		/// Seals the object making it's state read only.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// Methods like <see cref="Seal"/>, <see cref="Unseal"/> and properties like 
		/// <see cref="IsSealed"/> are part of a general pattern that is present in
		/// majority of Infragistics Silverlight/IG XAML controls and props.
		/// A "sealed" object is one whose state cannot be modified, 
		/// in other words it is a read-only object.
		/// </p>
		/// </remarks>
		/// <seealso cref="IsSealed"/>
		/// <seealso cref="Unseal()"/>
		public override void Seal()
		{
			// Sealing the font also seals its Preferences.
			base.Seal();

			if (Preferences != null)
				((SealableBase)Preferences).Seal();
		}

		internal override bool VerifyMembersSealed()
		{
			// The font counts as not fully sealed while its Preferences are unsealed.
			if (Preferences != null)
				if (!((SealableBase)Preferences).IsSealed)
					return false;

			return true;
		}
		
		#endregion // Seal
		#endregion

		#region Private Members

		private string _name;

		private float _size;

		private FontStyle _style;

		private byte[] _data;

		private FontPreferences _preferences;

		private PrivateFontCollection _pfc;

		private WeakReference _nativeFont;

		#endregion
	}
}
