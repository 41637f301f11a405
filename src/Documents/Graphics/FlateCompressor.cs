using System;
using System.IO;

namespace Infragistics.Documents.Graphics
{
	/// <summary>
	/// Represents a FlateCompressor.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(true)]
	public class FlateCompressor : Infragistics.Documents.Graphics.ImageCompressor
	{
		private Infragistics.Documents.Utils.FlateCompressor _compressor ;

		/// <summary>
		/// Initializes a new FlateCompressor object.
		/// </summary>
		public FlateCompressor()
		{
			_compressor = new Infragistics.Documents.Utils.FlateCompressor();
		}

		/// <summary>
		/// Gets the CompressorType object.
		/// </summary>
		public override CompressorType Type
		{
			get { return Infragistics.Documents.Graphics.CompressorType.Flate ; }
		}

		/// <summary>
		/// Creates a new MemoryStream object from the specified Image object.
		/// </summary>
		/// <param name="image">An Image.</param>
		/// <param name="converter">An ImageConverter.</param>
		/// <returns>A new MemoryStream of the specified Image.</returns>
		/// <exception cref="System.ArgumentNullException">
		/// image is null or converter is null
		/// </exception>
		public override MemoryStream Compress(Image image, ImageConverter converter)
		{
			if ( image == null )
				throw new System.ArgumentNullException("image") ;
			if ( converter == null )
				throw new System.ArgumentNullException("converter") ;

			MemoryStream stream = converter.ToStream(image) ;
			// ToStream leaves the position at the end of what it wrote. Rewinding lets Deflate
			// read the pixel data from the first byte.
			stream.Position = 0 ;
			return _compressor.Deflate(stream) ;
		}

		/// <summary>
		/// Returns a True when the specified object is equal to this ImageCompressor; otherwise False.
		/// </summary>
		/// <param name="compressor">An ImageCompressor.</param>
		/// <returns>True when the specified object is equal to this ImageCompressor; otherwise False.</returns>
		public override bool Equals(ImageCompressor compressor)
		{
			if ( compressor == null )
				return false ;
			if ( (object)compressor == (object)this )
				return true ;

			// A Flate compressor has no settings, so any compressor reporting Flate counts as
			// equal.
			if ( compressor.Type == CompressorType.Flate )
				return true ;

			return false ;
		}

		/// <summary>
		/// Serves as a hash function for a particular type.
		/// </summary>
		/// <returns>A hash code for the current FlateCompressor.</returns>
		public override int GetHashCode()
		{
			// The hash is constant for the same reason: all Flate compressors are equal.
			return CompressorType.Flate.GetHashCode() ;
		}
	}
}
