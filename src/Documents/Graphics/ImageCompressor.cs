using System;
using System.IO;
using Infragistics.Documents.Graphics ;
using Infragistics.Documents.Utils ;
using Drawing = System.Drawing;
using DIM = System.Drawing.Imaging;

namespace Infragistics.Documents.Graphics
{
	/// <summary>
	/// Represents a ImageCompressor.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(true)]
	public abstract class ImageCompressor
	{
		/// <summary>
		/// Gets the CompressorType object.
		/// </summary>
		public abstract CompressorType Type {get;}

		/// <summary>
		/// Returns a True when the specified object is equal to this ImageCompressor; otherwise False.
		/// </summary>
		/// <param name="compressor">An ImageCompressor.</param>
		/// <returns>True when the specified object is equal to this ImageCompressor; otherwise False.</returns>
		public abstract bool Equals(ImageCompressor compressor);

		/// <summary>
		/// Creates a new MemoryStream object from the specified Image object.
		/// </summary>
		/// <param name="image">An Image.</param>
		/// <param name="converter">An ImageConverter.</param>
		/// <returns>A new MemoryStream of the specified Image.</returns>
		/// <exception cref="System.ArgumentNullException">
		/// image is null or converter is null
		/// </exception>
		public abstract MemoryStream Compress(Image image, ImageConverter converter);
	}
}
