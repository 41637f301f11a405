using System;
using System.IO;
using Infragistics.Documents.Graphics ;
using Drawing = System.Drawing ;
using DIM = System.Drawing.Imaging ;

namespace Infragistics.Documents.Graphics
{
	/// <summary>
	/// Represents a BWImageConverter.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(true)]
	public class BWImageConverter : Infragistics.Documents.Graphics.ImageConverter
	{
		private int _level ;
		private bool _invert ;

		/// <summary>
		/// Initializes a BWImageConverter.
		/// </summary>
		public BWImageConverter() : this(120, false)
		{
		}

		/// <summary>
		/// Initializes a BWImageConverter.
		/// </summary>
		/// <param name="level">An Integer representing the threshold.</param>
		public BWImageConverter(int level) : this(level, false)
		{
		}

		/// <summary>
		/// Initializes a BWImageConverter.
		/// </summary>
		/// <param name="level">An Integer representing the threshold.</param>
		/// <param name="invert">A Boolean.</param>
		public BWImageConverter(int level, bool invert)
		{
			_level = level ;
			_invert = invert ;
		}

		/// <summary>
		/// Returns a True when the specified object is equal to this ImageConverter; otherwise False.
		/// </summary>
		/// <param name="converter">An ImageConverter.</param>
		/// <returns>True when the specified object is equal to this ImageConverter; otherwise False.</returns>
		public override bool Equals(ImageConverter converter)
		{
			if ( converter == null )
				return false ;
			if ( (object)converter == (object)this )
				return true ;

			if ( converter.Type == Infragistics.Documents.Graphics.ConverterType.BW )
			{
				BWImageConverter bw = (BWImageConverter)converter ;
				if ( _level == bw.Level && _invert == bw.Invert )
					return true ;
			}

			return false ;
		}

		/// <summary>
		/// Serves as a hash function for a particular type.
		/// </summary>
		/// <returns>A hash code for the current BWImageConverter.</returns>
		public override int GetHashCode()
		{
			return ConverterType.BW.GetHashCode() ^ _level.GetHashCode() ^ _invert.GetHashCode() ;
		}

		/// <summary>
		/// Gets the inverted flag.
		/// </summary>
		public bool Invert
		{
			get { return _invert ; }
		}

		/// <summary>
		/// Gets the threshold level.
		/// </summary>
		public int Level
		{
			get { return _level ; }
		}

		/// <summary>
		/// Converts the image to another image.
		/// </summary>
		/// <param name="image">An Image.</param>
		/// <returns>A new Image converted from the specified Image.</returns>
		/// <exception cref="System.ArgumentNullException">
		/// image is Null
		/// </exception>
		public override Image ToImage(Image image)
		{
			if ( image == null )
				throw new System.ArgumentNullException("image") ;

			return ToImage(image.Width, image.Height, image.Data, _level, _invert) ;
		}
		
		/// <summary>
		/// Converts the Image to a native System.Drawing.Bitmap.
		/// </summary>
		/// <param name="image">An Image.</param>
		/// <returns>A new System.Drawing.Bitmap converted from the specified Infragistics.Documents.Graphics.Image.</returns>
		/// <exception cref="System.ArgumentNullException">
		/// image is Null
		/// </exception>
		internal override Drawing.Bitmap ToNative(Image image)
		{
			if ( image == null )
				throw new System.ArgumentNullException("image") ;

			return ToNative(image.Width, image.Height, image.Data, _level, _invert) ;
		}
		
		/// <summary>
		/// Converts the Image to a stream.
		/// </summary>
		/// <param name="image">An Image.</param>
		/// <returns>A new MemoryStream converted from the specified Image.</returns>
		/// <exception cref="System.ArgumentNullException">
		/// image is Null
		/// </exception>
		internal override MemoryStream ToStream(Image image)
		{
			if ( image == null )
				throw new System.ArgumentNullException("image") ;

			return ToStream(image.Width, image.Height, image.Data, _level, _invert) ;
		}

		/// <summary>
		/// Gets the ConverterType object.
		/// </summary>
		public override ConverterType Type
		{
			get { return Infragistics.Documents.Graphics.ConverterType.BW ; }
		}

		/// <summary>
		/// Data holds three bytes per pixel (red, green, blue) with no row padding, and must hold
		/// at least width * height * 3 bytes. The output keeps that layout, with all three bytes
		/// set to 0 or 255.
		/// </summary>
		private static Image ToImage(int width, int height, byte[] data, int level, bool invert)
		{
			int count = width * height * 3 ;
			byte[] bytes = new byte[count] ;
			int ptr = 0 ;

			while ( ptr < count )
			{
				byte r = data[ptr++] ;
				byte g = data[ptr++] ;
				byte b = data[ptr++] ;
				// Grey uses a 3:6:1 weighting. For example, r=200, g=100, b=50 gives
				// (600+600+50)/10 = 125, which is above the default level 120, so the pixel turns
				// white. The largest possible sum, 2550, fits a byte after the division.
				byte gray = (byte)((r * 3 + g * 6 + b) / 10) ;
			
				byte bit = 0 ;
				// Inverting swaps the test rather than the output value. A grey equal to the level
				// turns white only when inverted.
				if ( invert )
				{
					if ( gray <= level )
						bit = 255 ;
				}
				else
				{
					if ( gray > level )
						bit = 255 ;
				}
			
				// This rewinds to the start of the pixel, so the result is written at the same
				// offset it was read from.
				ptr = ptr - 3 ;
				bytes[ptr++] = bit ;
				bytes[ptr++] = bit ;
				bytes[ptr++] = bit ;
			}

			return new Image(width, height, bytes) ;
		}

		/// <summary>
		/// Pixels are packed one bit each, with the first pixel in the high bit, and every row
		/// starts on a new byte.
		/// </summary>
		private static MemoryStream ToStream(int width, int height, byte[] data, int level, bool invert)
		{
			MemoryStream strm = new MemoryStream() ;
			int b = 0 ;
			int c = 0 ;
			int ptr = 0 ;

			for ( int y = 0; y < height; y++ )
			{
				for ( int x = 0; x < width; x++ )
				{
					byte r = data[ptr++] ;
					byte g = data[ptr++] ;
					byte h = data[ptr++] ;
					int value = (r * 3 + g * 6 + h) / 10 ;

					if ( invert )
					{
						if ( value <= level )
							b |= 0x01 ;
					}
					else
					{
						if ( value > level )
							b |= 0x01 ;
					}
				
					c++ ;
					if ( c == 8 )
					{
						strm.WriteByte((byte)b) ;
						b = 0 ;
						c = 0 ;
					}
					else
						b = b << 1 ;
				}
				// This finishes a partial row. For example, width 10 gives one full byte, then a
				// second byte with the last two pixels in its top two bits.
				if ( c > 0 )
				{
					for ( int i = 7; i > c; i-- )
					{
						b <<= 1 ;
						b |= 0x01 ;
					}

					strm.WriteByte((byte)b) ;
					b = 0 ;
					c = 0 ;
				}
			}

			return strm ;
		}

		private static Drawing.Bitmap ToNative(int width, int height, byte[] data, int level, bool invert)
		{
			System.Security.Permissions.SecurityPermission security = null ;
			Drawing.Bitmap bmp = null ;

			try
			{
				// Asserting UnmanagedCode lets the LockBits path run. If the assert is refused,
				// the SetPixel path builds the same bitmap instead.
				security = new System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityPermissionFlag.UnmanagedCode) ;
				security.Assert() ;
				bmp = ToNativeInterop(width, height, data, level, invert) ;
			}
			catch ( System.Security.SecurityException  )
			{
				bmp = ToNativeSafe(width, height, data, level, invert) ;
			}

			return bmp ;
		}

		private static Drawing.Bitmap ToNativeInterop(int width, int height, byte[] data, int level, bool invert)
		{
			Drawing.Bitmap bmp = new Drawing.Bitmap(width, height) ;
			Drawing.Rectangle rect = new Drawing.Rectangle(0, 0, bmp.Width, bmp.Height) ;
			// A 24-bit view is requested so that each pixel is three bytes at x * 3, whatever the
			// bitmap's own format.
			DIM.BitmapData bitmap = bmp.LockBits(rect, DIM.ImageLockMode.WriteOnly, DIM.PixelFormat.Format24bppRgb) ;

			IntPtr istart = bitmap.Scan0 ;
			// Stride can exceed width * 3 because rows are padded to four bytes. For example,
			// width 5 gives 15 pixel bytes and a stride of 16. The padding bytes stay zero.
			byte[] scanLine = new byte[height * bitmap.Stride] ;

			for ( int y = 0; y < height; y++ )
			{
				int p = y * width * 3 ;

				for ( int x = 0; x < bitmap.Width; x++ )
				{
					byte r = data[p++] ;
					byte g = data[p++] ;
					byte b = data[p++] ;
					byte gray = (byte)((r * 3 + g * 6 + b) / 10);
			
					byte bit = 0 ;
					if ( invert )
					{
						if ( gray <= level )
							bit = 255 ;
					}
					else
					{
						if ( gray > level )
							bit = 255 ;
					}
				
					int q = (y * bitmap.Stride) + (x * 3) ;
					for ( int i = q; i < q + 3; i++ )
						scanLine[i] = bit ;
				}
			}

			// The whole buffer is copied in one call. The copy must come before UnlockBits, after
			// which Scan0 is no longer valid.
			System.Runtime.InteropServices.Marshal.Copy(scanLine, 0, istart, scanLine.Length) ;
			bmp.UnlockBits(bitmap) ;

			return bmp ;
		}
		
		private static Drawing.Bitmap ToNativeSafe(int width, int height, byte[] data, int level, bool invert)
		{
			Drawing.Bitmap bmp = new Drawing.Bitmap(width, height) ;

			for ( int y = 0; y < height; y++ )
			{
				int p = y * width * 3 ;

				for ( int x = 0; x < width; x++ )
				{
					byte r = data[p++] ;
					byte g = data[p++] ;
					byte b = data[p++] ;
					byte gray = (byte)((r * 3 + g * 6 + b) / 10);
			
					byte bit = 0 ;
					if ( invert )
					{
						if ( gray <= level )
							bit = 255 ;
					}
					else
					{
						if ( gray > level )
							bit = 255 ;
					}
				
					bmp.SetPixel(x, y, Drawing.Color.FromArgb(bit, bit, bit)) ;
				}
			}

			return bmp ;
		}
	}
}
