using System;
using System.IO;
using Infragistics.Documents.Graphics ;
using Drawing = System.Drawing ;
using DIM = System.Drawing.Imaging ;

namespace Infragistics.Documents.Graphics
{
	/// <summary>
	/// Represents a GreyImageConverter.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(true)]
	public class GreyImageConverter : Infragistics.Documents.Graphics.ImageConverter
	{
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

			if ( converter.Type == Infragistics.Documents.Graphics.ConverterType.Grey )
				return true ;

			return false ;
		}

		/// <summary>
		/// Serves as a hash function for a particular type.
		/// </summary>
		/// <returns>A hash code for the current GreyImageConverter.</returns>
		public override int GetHashCode()
		{
			return ConverterType.Grey.GetHashCode() ;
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

			return ToImage(image.Width, image.Height, image.Data) ;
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

			return ToNative(image.Width, image.Height, image.Data) ;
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

			return ToStream(image.Width, image.Height, image.Data) ;
		}
		
		/// <summary>
		/// Gets the ConverterType object.
		/// </summary>
		public override ConverterType Type
		{
			get { return Infragistics.Documents.Graphics.ConverterType.Grey ; }
		}

		/// <summary>
		/// The output keeps three bytes per pixel, all set to the grey value, so it has the same
		/// layout as the input Image.
		/// </summary>
		private static Image ToImage(int width, int height, byte[] data)
		{
			int count = width * height * 3 ;
			byte[] bytes = new byte[count] ;
			int ptr = 0 ;

			while ( ptr < count )
			{
				byte r = data[ptr++] ;
				byte g = data[ptr++] ;
				byte b = data[ptr++] ;
				// This uses the same 3:6:1 weighting as the black-and-white converter. For
				// example, r=10, g=20, b=30 gives (30+120+30)/10 = 18.
				byte gray = (byte)((r * 3 + g * 6 + b) / 10);
			
				ptr = ptr - 3 ;
				bytes[ptr++] = gray ;
				bytes[ptr++] = gray ;
				bytes[ptr++] = gray ;
			}

			return new Image(width, height, bytes) ;
		}

		/// <summary>
		/// If asserting UnmanagedCode is refused, this falls back to SetPixel, which needs no
		/// unmanaged copy.
		/// </summary>
		private static Drawing.Bitmap ToNative(int width, int height, byte[] data)
		{
			System.Security.Permissions.SecurityPermission security = null ;
			Drawing.Bitmap bmp ;

			try
			{
				security = new System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityPermissionFlag.UnmanagedCode) ;
				security.Assert() ;
				bmp = ToNativeInterop(width, height, data) ;
			}
			catch ( System.Security.SecurityException )
			{
				bmp = ToNativeSafe(width, height, data) ;
			}

			return bmp ;
		}

		private static Drawing.Bitmap ToNativeInterop(int width, int height, byte[] data)
		{
			Drawing.Bitmap bmp = new Drawing.Bitmap(width, height) ;
			// The lock requests 24-bit so that each target pixel is three bytes at x * 3. The
			// buffer is sized by Stride, which includes row padding.
			DIM.BitmapData bitmap = bmp.LockBits(new Drawing.Rectangle(0, 0, width, height), DIM.ImageLockMode.WriteOnly, DIM.PixelFormat.Format24bppRgb) ;

			IntPtr istart = bitmap.Scan0 ;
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
			
					// Target rows start at y * Stride, not y * width * 3. The padding at the end
					// of each row is skipped and stays zero.
					int q = (y * bitmap.Stride) + (x * 3) ;
					for ( int i = q; i < q + 3; i++ )
						scanLine[i] = gray ;
				}
			}

			// The copy happens while the bitmap is still locked. UnlockBits then writes the data
			// back into the bitmap.
			System.Runtime.InteropServices.Marshal.Copy(scanLine, 0, istart, scanLine.Length) ;
			bmp.UnlockBits(bitmap) ;

			return bmp ;
		}
		
		private static Drawing.Bitmap ToNativeSafe(int width, int height, byte[] data)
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
			
					bmp.SetPixel(x, y, Drawing.Color.FromArgb(gray, gray, gray)) ;
				}
			}

			return bmp ;
		}
		
		/// <summary>
		/// The stream holds one grey byte per pixel, with rows packed and no padding. It is left
		/// positioned at its end.
		/// </summary>
		private static MemoryStream ToStream(int width, int height, byte[] data)
		{
			MemoryStream strm = new MemoryStream();
			int ptr = 0 ;
			int total = width * height * 3 ;

			while ( ptr < total )
			{
				byte r = data[ptr++] ;
				byte g = data[ptr++] ;
				byte b = data[ptr++] ;
				byte gray = (byte)((r * 3 + g * 6 + b) / 10);
			
				strm.WriteByte(gray) ;
			}

			return strm ;
		}
	}
}
