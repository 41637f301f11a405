using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Net;
using System.Runtime.InteropServices;
using System.Security;
using System.Security.Permissions;
using System.Web;

using Infragistics.Documents.Utils;

namespace Infragistics.Documents.Graphics
{
	/// <summary>
	/// Defines an image that can be embedded into a document.
	/// </summary>
	/// <remarks>
	/// <para class="body">
	/// <note type="caution">
	/// The source image data is owned by the <see cref="Infragistics.Documents.Graphics.Image"/>. 
	/// Once the <see cref="Infragistics.Documents.Graphics.Image"/> is created, the source stream
	/// is closed and subsequently the source image data cannot be redefined.
	/// </note>
	/// </para>
	/// </remarks>
	[ComVisible(true)]
	public class Image : SealableBase
	{
		#region Constructors

		/// <summary>
		/// Initializes a new instance of <see cref="Infragistics.Documents.Graphics.Image"/>.
		/// </summary>
		/// <param name="source">Path or url to the source of the image.</param>
		/// <exception cref="System.ArgumentNullException">
		/// <para><paramref name="source"/> is <b>null</b>.</para>
		/// </exception>
		public Image(string source) 
		{
			if ( source == null )
			{
				throw new ArgumentNullException("source");
			}

			if ( source.StartsWith("http://") || source.StartsWith("https://") )
			{
				WebClient webClient = new WebClient();
				this._original = webClient.DownloadData(source);
			}
			else
			{
				// The whole file goes into _original so that ToStream(true) can return the source
				// bytes unchanged instead of re-encoding.
				FileStream fs = new FileStream(source, FileMode.Open, FileAccess.Read, FileShare.Read);
				int length = (int)fs.Length;
				this._original = new byte[length];
				fs.Read(this._original, 0, length);
				fs.Close();
			}

			System.Drawing.Image nativeImage = System.Drawing.Image.FromStream(new MemoryStream(this._original));
			
			// The decoded image is held only weakly. Width, height and RGB data are captured now
			// so they outlive its collection.
			this._nativeImage = new WeakReference(nativeImage);
			this._width = nativeImage.Width;
			this._height = nativeImage.Height;
			this._data = GetData(nativeImage);
			this._preferences = new ImagePreferences();
			// Path and URL sources record their location and leave Embed false. Stream and pixel
			// sources set Embed instead.
			this._preferences.Location = source;
		}

		/// <summary>
		/// Initializes a new instance of <see cref="Infragistics.Documents.Graphics.Image"/>.
		/// </summary>
		/// <param name="stream">Stream that holds the source data of the image.</param>
		/// <exception cref="System.ArgumentNullException">
		/// <para><paramref name="stream"/> is <b>null</b>.</para>
		/// </exception>
		public Image(Stream stream)
		{
			if ( stream == null )
			{
				throw new ArgumentNullException("stream");
			}
		
			// The stream must be seekable and report Length. It is read from its current position
			// for decoding, then copied whole, and it is left open.
			System.Drawing.Image nativeImage = System.Drawing.Image.FromStream(stream);
		
			this._nativeImage = new WeakReference(nativeImage);
			this._width = nativeImage.Width;
			this._height = nativeImage.Height;
			this._data = GetData(nativeImage);
			int length = (int)stream.Length;
			this._original = new byte[length];
			// Decoding moved the position. Without this rewind the copy into _original would start
			// wherever FromStream stopped.
			stream.Position = 0;
			stream.Read(this._original, 0, length);
			this._preferences = new ImagePreferences();
			this._preferences.Embed = true;
		}

		/// <summary>
		/// Initializes a new instance of <see cref="Infragistics.Documents.Graphics.Image"/>.
		/// </summary>
		/// <param name="width">Width of the image, in pixels.</param>
		/// <param name="height">Height of the image, in pixels.</param>
		/// <exception cref="System.ArgumentOutOfRangeException">
		/// <para><paramref name="width"/> must be in the interval (0.0, ...].</para>
		/// <para>-or-</para>
		/// <para><paramref name="height"/> must be in the interval (0.0, ...].</para>
		/// </exception>
		/// <remarks>
		/// <para class="body">
		/// The image will be black with that size.
		/// </para>
		/// </remarks>
		public Image(int width, int height) : this(width, height, new byte[width * height * 3])
		{
		}

		/// <summary>
		/// Initializes a new instance of <see cref="Infragistics.Documents.Graphics.Image"/>.
		/// </summary>
		/// <param name="width">Width of the image, in pixels.</param>
		/// <param name="height">Height of the image, in pixels.</param>
		/// <param name="data">RGB data of the image.</param>
		/// <exception cref="System.ArgumentOutOfRangeException">
		/// <para><paramref name="width"/> must be in the interval (0.0, ...].</para>
		/// <para>-or-</para>
		/// <para><paramref name="height"/> must be in the interval (0.0, ...].</para>
		/// </exception>
		/// <exception cref="System.ArgumentNullException">
		/// <para><paramref name="data"/> is <b>null</b>.</para>
		/// </exception>
		/// <exception cref="System.ArgumentException">
		/// <para>Insufficient data was specified.</para>
		/// </exception>
		public Image(int width, int height, byte[] data)
		{
			if ( width <= 0 )
			{
				throw new ArgumentOutOfRangeException("width", "(0.0, ...]");
			}
			
			if ( height <= 0 )
			{
				throw new ArgumentOutOfRangeException("height", "(0.0, ...]");
			}

			if ( data == null )
			{
				throw new ArgumentNullException("data");
			}

			// Longer arrays are accepted. For example, a 2x2 image needs at least 2 * 2 * 3 = 12
			// bytes.
			if ( data.Length < width * height * 3 )
			{
				throw new ArgumentException();
			}

			this._width = width;
			this._height = height;
			// The caller's array is kept by reference, so later changes to it show in the image.
			// No _original is kept, so ToStream encodes PNG.
			this._data = data;
			this._preferences = new ImagePreferences();
			this._preferences.Embed = true;
		}

		/// <summary>
		/// Initializes a new instance of <see cref="Infragistics.Documents.Graphics.Image"/>.
		/// </summary>
		/// <param name="image">The native image of the brush.</param>
		/// <exception cref="System.ArgumentNullException">
		/// <para><paramref name="image"/> is <b>null</b>.</para>
		/// </exception>
		public Image(System.Drawing.Image image) : this(image, null) 
		{
		}

		/// <summary>
		/// Initializes a new instance of <see cref="Infragistics.Documents.Graphics.Image"/>.
		/// </summary>
		/// <param name="image">The native image of the brush.</param>
		/// <param name="transparentMapColor">Specifies the color to map transparent pixels of the image to.</param>
		/// <exception cref="System.ArgumentNullException">
		/// <para><paramref name="image"/> is <b>null</b>.</para>
		/// </exception>
		public Image(System.Drawing.Image image, Color transparentMapColor)
		{
			if ( image == null )
			{
				throw new ArgumentNullException("image");
			}
		
			// The caller's image is only weakly referenced. It is neither owned nor disposed here.
			this._nativeImage = new WeakReference(image);
			this._width = image.Width;
			this._height = image.Height;
			this._data = GetData(image, transparentMapColor);
			this._preferences = new ImagePreferences();
			this._preferences.Embed = true;
		}

		#endregion

		#region Public Members

		/// <summary>
		/// Gets the image data.
		/// </summary>
		/// <value>RGB data of the image.</value>
		public byte[] Data
		{
			// While attached, every call reads the temporary file and returns a fresh array.
			get { return this.GetData(); }
		}

		/// <summary>
		/// Gets the height of the image.
		/// </summary>
		/// <value>The height of the image.</value>
		public int Height
		{
			get { return this._height; }
		}

		/// <summary>
		/// Gets the image preferences.
		/// </summary>
		/// <value>The image preferences.</value>
		public ImagePreferences Preferences
		{
			get { return this._preferences; }
		}

		/// <summary>
		/// Gets the width of the image.
		/// </summary>
		/// <value>The width of the image.</value>
		public int Width
		{
			get { return this._width; }
		}
		
		private byte[] GetData()
		{
			if ( null != this._marker )
			{
				// The file layout is an int length followed by that many bytes, the same order
				// Attach writes.
				IReader reader = this._marker.FileBuffer.GetReader( this._marker );
				int	length = reader.ReadInt();
				byte[] newData = reader.ReadBlock( length );
				reader.Close();
				return newData;
			}

			return this._data;
		}

		#endregion

		#region Private Members

		#region static private GetData

		private static byte[] GetData(System.Drawing.Image image)
		{
			return GetData(image, null);
		}

		private static byte[] GetData(System.Drawing.Image image, Color transparentMapColor)
		{
			// Asserting unmanaged-code permission allows the LockBits and Marshal.Copy path. Where
			// the assert is refused, the per-pixel GetPixel path produces the same RGB layout more
			// slowly.
			try
			{
				SecurityPermission codeSP = new SecurityPermission(SecurityPermissionFlag.UnmanagedCode);
				codeSP.Assert();

				return GetDataInterop(image, transparentMapColor);
			}
			catch (SecurityException)
			{
				return GetDataSafe(image, transparentMapColor);
			}
		}

		private static byte[] GetDataInterop(System.Drawing.Image image, Color transparentMapColor)
		{
			// Copying into a new Bitmap lets LockBits ask for 32bppArgb whatever the source
			// format, so every pixel is four bytes.
			Bitmap bitmap = new Bitmap(image);

			System.Drawing.Rectangle rect = new System.Drawing.Rectangle(0, 0, bitmap.Width, bitmap.Height);

			BitmapData bitmapData = bitmap.LockBits(rect, ImageLockMode.ReadOnly, PixelFormat.Format32bppArgb);
			
			IntPtr scanLineStart = bitmapData.Scan0;
			
			// For 32 bits per pixel the stride is width * 4, so the locked block is copied in one
			// call.
			byte[] tmpData = new byte[bitmapData.Stride * bitmapData.Height];
			Marshal.Copy(scanLineStart, tmpData, 0, tmpData.Length);

			byte[] data = new byte[bitmapData.Width * bitmapData.Height * 3];

			for (int y = 0; y < bitmap.Height; y++)
			{
				int scanLineOffset = bitmapData.Stride * y;

				for (int x = 0; x < bitmapData.Width; x++)
				{
					// This turns the 4-byte row offset into a 3-byte one. At width 10 the stride
					// is 40, so row 2 starts at 80 in tmpData and at 80 * 0.75 = 60 = 2 * 10 * 3
					// in data.
					int off = (int)(scanLineOffset * 0.75 + x * 3);
					int tmpOff = x * 4 + scanLineOffset;

					// 32bppArgb lies in memory as B, G, R, A. Byte 3 is alpha, and bytes 0 and 2
					// are swapped below to give RGB order.
					byte alpha = tmpData[tmpOff + 3];

					// Only fully transparent pixels are replaced. Partial alpha keeps its color
					// with no blending.
					if (alpha == 0)
					{
						if (transparentMapColor != null)
						{
							data[off] = transparentMapColor.R;
							data[off + 1] = transparentMapColor.G;
							data[off + 2] = transparentMapColor.B;
						}
						else
						{
							// With no map color, transparent pixels become white.
							data[off] = 255;
							data[off + 1] = 255;
							data[off + 2] = 255;
						}
					}
					else
					{
						data[off + 2] = tmpData[tmpOff];
						data[off + 1] = tmpData[tmpOff + 1];
						data[off] = tmpData[tmpOff + 2];
					}
				}	
			}

			bitmap.UnlockBits(bitmapData);

			bitmap.Dispose();

			return data;
		}

		/// <summary>
		/// This is the fallback for when unmanaged access is refused. Its output has the same
		/// row-major, three-bytes-per-pixel RGB layout as GetDataInterop.
		/// </summary>
		private static byte[] GetDataSafe(System.Drawing.Image image, Color transparentMapColor)
		{
			Bitmap bitmap = new Bitmap(image);

			byte[] data = new byte[bitmap.Width * bitmap.Height * 3];
			
			for (int y = 0; y < bitmap.Height; y++)
			{
				int off = y * bitmap.Width * 3;

				for (int x = 0; x < bitmap.Width; x++)
				{
					System.Drawing.Color color = bitmap.GetPixel(x, y);
					
					if (color.A == 0)
					{
						if (transparentMapColor != null)
						{
							data[off++] = transparentMapColor.R;
							data[off++] = transparentMapColor.G;
							data[off++] = transparentMapColor.B;
						}
						else
						{
							data[off++] = 255;
							data[off++] = 255;
							data[off++] = 255;
						}
					}
					else
					{
						data[off++] = color.R;
						data[off++] = color.G;
						data[off++] = color.B;
					}
				}	
			}
			
			return data;
		}

		#endregion // static private GetData
		
		internal System.Drawing.Image ToNative() 
		{
			return this.ToNative( false );
		}

		/// <summary>
		/// When original is true the image is built as plain RGB, ignoring the chosen converter.
		/// When false, Preferences.Converter is applied.
		/// </summary>
		internal System.Drawing.Image ToNative( bool original ) 
		{
			if ( null != this._marker )
			{
				// While attached there is no cached image, so a new native image is built on every
				// call.
				if ( original )
					return ImageConverters.RGB.ToNative(this);
				else
					return this._preferences.Converter.ToNative(this);
			}

			if ( !original ) 
			{
				// Rather than using a converter to convert the image, cache the image
				// and return it if the converter is of type 'None'. There is no point
				// in converting the image to a bitmap when we can use the cached image.
				// 
				if ( ConverterType.None == this._preferences.Converter.Type )
				{
					System.Drawing.Image tmpImage = Infragistics.Documents.Utils.Utilities.GetWeakReferenceTarget( this._nativeImage ) as System.Drawing.Image;
					
					if ( null == tmpImage )
					{
						tmpImage = this._preferences.Converter.ToNative( this );
						this._nativeImage = new WeakReference( tmpImage );
					}

					return tmpImage;
				}		

				return this._preferences.Converter.ToNative(this);
			}

			object obj = Infragistics.Documents.Utils.Utilities.GetWeakReferenceTarget(this._nativeImage);
			System.Drawing.Image nativeImage = obj as System.Drawing.Image;
			
			// A collected or cleared reference is rebuilt from the RGB data and cached again.
			if (nativeImage == null)
			{
				nativeImage = ImageConverters.RGB.ToNative(this);
				this._nativeImage = new WeakReference(nativeImage);
			}

			return nativeImage;
		}

		internal MemoryStream ToStream() 
		{
			return this.ToStream( true );
		}

		internal MemoryStream ToStream( bool original ) 
		{
			// if the original data is specified use it only if we need to preserve the original
			if ( original && null != this._original )
				return new MemoryStream( this._original );   

			// With no original bytes, or when converted output is asked for, the native image is
			// encoded as PNG. The caller owns the returned stream.
			MemoryStream ms = new MemoryStream();
			System.Drawing.Image img = this.ToNative( original );
			img.Save( ms, ImageFormat.Png );
			return ms;
		}

		#endregion

		#region Intenal Members
		
		#region Attach_And_Detach

		// When the image is attached to a temporary file, the image data is
		// kept in the tmp file instead of being kept in memory.
		//
		
		/// <summary>
		/// Attaches the Image to a temporary file storage <paramref name="fb"/>.
		/// </summary>
		/// <param name="fb">Temporary file storage to attach to.</param>
		public void Attach( FileBuffer fb ) 
		{
			if ( null == fb )
				throw new ArgumentNullException( "fb" );

			// Only if not already attached.
			//
			if ( null == this._marker )
			{
				IWriter writer = fb.GetWriter( );
				// The length goes first because GetData reads an int before the block. Both sides
				// must change together.
				writer.WriteInt( this._data.Length );
				writer.WriteBlock( this._data );
				// From here until Detach, _data is null and all pixel reads go through the file.
				this._data = null;
			
				// Also set the _original to null.
				//
				this._original = null;

				// Null out the _nativeImage since we are destroying the image data.
				// 
				this._nativeImage = null;
			
				// Remember the marker which contains information about where the data 
				// is stored in the file and the offset in the file from the start of the file.
				//
				this._marker = writer.Close( );
			}
		} // Attach
			
		public void Detach( ) 
		{
			// To detach from the temp file we simply null out the marker without
			// doing anything. We have to do one thing though and that is store
			// the data. So do that.
			//
			this._data = this.GetData( );

			// The marker is cleared only after the data has been read back, since GetData reads
			// the file only while a marker is set. _original and the native image are not
			// restored.
			this._marker = null;
		} // Detach
		
		#endregion Attach_And_Detach

		#region GetPhotoFactor

		/// <summary>
		/// This counts neighbouring pixel pairs, in data order, where all three channels differ.
		/// Rows run on into the next row. The result is a percentage of the pixel count: 100 pixels
		/// with 40 such pairs gives 40.0, and a single-color image gives 0.
		/// </summary>
		public float GetPhotoFactor()
		{
			byte[] data = this.GetData();
			
			int pfactor = 0;

			// Stopping at Length - 3 keeps i + 5 inside the array for the last comparison.
			for (int i = 0, max = data.Length - 3; i < max; i += 3)
			{
				if (data[i] != data[i + 3] && data[i + 1] != data[i + 4] && data[i + 2] != data[i + 5])
				{
					++pfactor;
				}
			}

			return (float)pfactor / (float)(_width * _height) * 100.0f;
		}

		#endregion // GetPhotoFactor

		#region GetPixel

		public Color GetPixel(int x, int y)
		{
			// With temporary storage of the image data in a temp file, it's beter to not
			// implement this method. If we really have to, then we can read the data from
			// the temp file and get the pixel. Right now we just throw an exception.
			//
			if ( null != this._marker )
				throw new Exception( "Image is attached to a temporary file storage." );

			// Pixels are row-major at three bytes each. Pixel (3, 2) in a 10-wide image starts at
			// (3 + 20) * 3 = 69.
			int off = (x + y * this._width) * 3;

			byte r = _data[off++];
			byte g = _data[off++];
			byte b = _data[off];
		
			return new Color(r, g, b);
		}


		#endregion // GetPixel

		#region SetPixel

		public void SetPixel(int x, int y, Color color)
		{
			SealableBase.VerifyNotSealed(this);

			if ( color == null )
			{
				throw new ArgumentNullException("color");
			}

			// With temporary storage of the image data in a temp file, it's beter to not
			// implement this method. If we really have to, then we can read the data from
			// the temp file and set the pixel and then store it in the temp file (thus
			// replacing the old one with the new one). Right now we just throw an exception.
			//
			if ( null != this._marker )
				throw new Exception( "Image is attached to a temporary file storage." );

			int off = (x + y * this._width) * 3;

			_data[off++] = color.R;
			_data[off++] = color.G;
			_data[off] = color.B;

			// Reset _nativeImage if it exists.
			// 
			this._nativeImage = null;
		}
		#endregion // SetPixel
		
		#region GetEncoderInfo

		/// <summary>
		/// This returns the first encoder whose MIME type matches exactly, ordinal and
		/// case-sensitive, or null when none does.
		/// </summary>
		public static ImageCodecInfo GetEncoderInfo(string mimeType)
		{
			ImageCodecInfo[] imageEncoders = ImageCodecInfo.GetImageEncoders();
			
			int count = imageEncoders.Length;

			for (int i = 0; i < count; i++)
			{
				ImageCodecInfo imageEncoder = imageEncoders[i];

				if (imageEncoder.MimeType == mimeType)
				{
					return imageEncoder;
				}
			}

			return null;
		}

		#endregion // GetEncoderInfo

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
			// Sealing the image also seals Preferences, so converter, compressor, embed and
			// location become read-only with it.
			base.Seal();

			if (Preferences != null)
				((SealableBase)Preferences).Seal();
		}

		internal override bool VerifyMembersSealed()
		{
			// The image counts as not fully sealed while its Preferences are unsealed.
			if (Preferences != null)
				if (!((SealableBase)Preferences).IsSealed)
					return false;

			return true;
		}
		
		#endregion // Seal
		#endregion

		#region HashKey

		/// <summary>
		/// This is the cache key for an image by location, converter and compressor. Pixel data is
		/// not part of it, so images from the same location with equal preferences share a key.
		/// </summary>
		internal class HashKey
		{
			public HashKey( string location, ImageConverter converter, ImageCompressor compressor )
			{
				if ( null == location )
					throw new ArgumentNullException( "location" );

				if ( null == converter )
					throw new ArgumentNullException( "converter" );

				if ( null == compressor )
					throw new ArgumentNullException( "compressor" );

				this._location		= location;
				this._converter		= converter;
				this._compressor	= compressor;
			}

			public ImageCompressor Compressor
			{
				get { return this._compressor; }
			}

			public ImageConverter Converter
			{
				get { return this._converter; }
			}

			public string Location
			{
				get { return this._location; }
			}

			public override bool Equals( object key )
			{
				if ( null == key )
					return false;

				if ( key == this )
					return true;

				if ( key is HashKey )
				{
					HashKey hKey = (HashKey)key;

					// Location uses ordinal, case-sensitive string equality. Converter and
					// compressor use their own Equals, which their hash codes must agree with.
					if ( this._location == hKey.Location
						&& this._converter.Equals( hKey.Converter )
						&& this._compressor.Equals( hKey.Compressor ) )
						return true;
				}

				return false;
			}

			public override int GetHashCode()
			{
				// This is the XOR of the three hashes. Equal keys hash equal as long as converter
				// and compressor hash consistently with their Equals.
				return this._location.GetHashCode() ^ this._converter.GetHashCode() ^ this._compressor.GetHashCode();
			}

			private string _location;
			private ImageConverter _converter;
			private ImageCompressor _compressor;
		}
		#endregion

		int _width;
		int _height;
		
		// Data holds the RGB pixel values of the image.
		byte[] _data;
		
		// _original holds the bytes from which the image was created.
		byte[] _original;
		
		ImagePreferences _preferences;
		
		// Cache the native image.
		WeakReference _nativeImage; 

		// When the image is attached to a temporary file, the marker holds where
		// the image data is stored in that file.
		//
		private IMarker _marker;
	}
}
