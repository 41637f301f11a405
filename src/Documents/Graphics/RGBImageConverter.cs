using System;
using System.IO;
using Infragistics.Documents.Graphics ;
using Drawing = System.Drawing ;
using DIM = System.Drawing.Imaging ;

namespace Infragistics.Documents.Graphics
{
	/// <summary>
	/// Represents a RGBImageConverter.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(true)]
	public class RGBImageConverter : Infragistics.Documents.Graphics.ImageConverter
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

			if ( converter.Type == Infragistics.Documents.Graphics.ConverterType.RGB )
				return true ;

			return false ;
		}

		/// <summary>
		/// Serves as a hash function for a particular type.
		/// </summary>
		/// <returns>A hash code for the current RGBImageConverter.</returns>
		public override int GetHashCode()
		{
			return ConverterType.RGB.GetHashCode() ;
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
			get { return Infragistics.Documents.Graphics.ConverterType.RGB ; }
		}

		/// <summary>
		/// This copies the first width * height * 3 bytes and drops any extra bytes in data. The
		/// new Image never shares the caller's array.
		/// </summary>
		private static Image ToImage(int width, int height, byte[] data)
		{
			int count = width * height * 3 ;
			byte[] bytes = new byte[count] ;

			Array.Copy(data, bytes, count) ;
			return new Image(width, height, bytes) ;
		}

		/// <summary>
		/// Asserting UnmanagedCode allows the LockBits copy. If that is refused, SetPixel builds
		/// the same image without touching unmanaged memory.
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
			catch ( System.Security.SecurityException  )
			{
				bmp = ToNativeSafe(width, height, data) ;
			}

			return bmp ;
		}

		private static Drawing.Bitmap ToNativeInterop(int width, int height, byte[] data)
		{
			Drawing.Bitmap bmp = new Drawing.Bitmap(width, height) ;
			Drawing.Rectangle rect = new Drawing.Rectangle(0, 0, bmp.Width, bmp.Height) ;
			DIM.BitmapData bitmap = bmp.LockBits(rect, DIM.ImageLockMode.WriteOnly, DIM.PixelFormat.Format24bppRgb) ;

			IntPtr istart = bitmap.Scan0 ;
			// The buffer is sized by Stride rather than width * 3 because rows are padded to four
			// bytes. The padding bytes stay zero.
			byte[] scanLine = new byte[height * bitmap.Stride];

			for ( int y = 0; y < height; y++ )
			{
				for ( int x = 0; x < bitmap.Width; x++ )
				{
					int p = y * width * 3 + x * 3 ;
					int q = y * bitmap.Stride + x * 3 ;

					// Format24bppRgb stores each pixel as blue, green, red in memory, so the
					// source order is reversed here. Copying red first would swap red and blue.
					scanLine[q] = data[p + 2];
					scanLine[q + 1] = data[p + 1];
					scanLine[q + 2] = data[p];
				}
			}

			System.Runtime.InteropServices.Marshal.Copy(scanLine, 0, istart, scanLine.Length);
			bmp.UnlockBits(bitmap) ;

			return bmp ;
		}
		
		private static Drawing.Bitmap ToNativeSafe(int width, int height, byte[] data)
		{
			// SetPixel takes a Color in red, green, blue order, so this path needs no byte swap.
			Drawing.Bitmap bmp = new Drawing.Bitmap(width, height, Drawing.Imaging.PixelFormat.Format24bppRgb) ;

			for ( int y = 0; y < height; y++ )
			{
				int p = y * width * 3 ;

				for ( int x = 0; x < width; x++ )
				{
					byte r = data[p++] ;
					byte g = data[p++] ;
					byte b = data[p++] ;
					
					bmp.SetPixel(x, y, Drawing.Color.FromArgb(r, g, b));
				}
			}

			return bmp ;
		}
		
		/// <summary>
		/// The data is written unchanged, red, green, blue per pixel. The stream is left at its
		/// end, so callers must rewind before reading, as FlateCompressor does.
		/// </summary>
		private static MemoryStream ToStream(int width, int height, byte[] data)
		{
			MemoryStream strm = new MemoryStream();
			int count = width * height * 3 ;

			strm.Write(data, 0, count) ;
			return strm ;
		}
	}
}
