using System;
using System.IO;
using Drawing = System.Drawing ;

namespace Infragistics.Documents.Graphics
{
	/// <summary>
	/// Represents a ImageConverter.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(true)]
	public abstract class ImageConverter
	{
		/// <summary>
		/// Gets the ConverterType object.
		/// </summary>
		public abstract ConverterType Type {get;}

		/// <summary>
		/// Returns a True when the specified object is equal to this ImageConverter; otherwise False.
		/// </summary>
		/// <param name="converter">An ImageConverter.</param>
		/// <returns>True when the specified object is equal to this ImageConverter; otherwise False.</returns>
		public abstract bool Equals(ImageConverter converter) ;

		/// <summary>
		/// Converts the image to another image.
		/// </summary>
		/// <param name="image">An Image.</param>
		/// <returns>A new Image converted from the specified Image.</returns>
		/// <exception cref="System.ArgumentNullException">
		/// image is Null
		/// </exception>
		public abstract Image ToImage(Image image) ;
		
		/// <summary>
		/// Converts the Image to a stream.
		/// </summary>
		/// <param name="image">An Image.</param>
		/// <returns>A new MemoryStream converted from the specified Image.</returns>
		/// <exception cref="System.ArgumentNullException">
		/// image is Null
		/// </exception>
		internal abstract MemoryStream ToStream(Image image) ;

		/// <summary>
		/// Converts the Image to a native System.Drawing.Bitmap.
		/// </summary>
		/// <param name="image">An Image.</param>
		/// <returns>A new System.Drawing.Bitmap converted from the specified Infragistics.Documents.Graphics.Image.</returns>
		/// <exception cref="System.ArgumentNullException">
		/// image is Null
		/// </exception>
		internal abstract Drawing.Bitmap ToNative(Image image) ;
	}
}
