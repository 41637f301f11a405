using System;
using System.IO;
using Infragistics.Documents.Graphics ;
using Infragistics.Documents.Utils ;
using Drawing = System.Drawing;
using DIM = System.Drawing.Imaging;

namespace Infragistics.Documents.Graphics
{
	/// <summary>
	/// Represents a JPEGCompressor.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(true)]
	public class JPEGCompressor : Infragistics.Documents.Graphics.ImageCompressor
	{
		private int _quality ;

		/// <summary>
		/// Initializes a new JPEGCompressor object.
		/// </summary>
		public JPEGCompressor() : this(75)
		{
		}

		/// <summary>
		/// Initializes a new JPEGCompressor object.
		/// </summary>
		/// <param name="quality">An int representing the quality of the JPEG image (0-100)</param>
		public JPEGCompressor(int quality)
		{
			_quality = quality;
		}

		/// <summary>
		/// Gets the quality of the JPEG image.
		/// </summary>
		public int Quality
		{
			get { return _quality ; }
		}

		/// <summary>
		/// Gets the CompressorType object.
		/// </summary>
		public override CompressorType Type
		{
			get { return Infragistics.Documents.Graphics.CompressorType.JPEG ; }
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

			// Quality is the only encoder parameter set. All others stay at the codec's defaults.
			DIM.ImageCodecInfo info = Image.GetEncoderInfo("image/jpeg") ;
			DIM.Encoder encoder = DIM.Encoder.Quality ;
			DIM.EncoderParameters parameters = new DIM.EncoderParameters(1) ;
			// The cast makes the quality value a long, the type GDI+ expects for the Quality
			// encoder.
			DIM.EncoderParameter parameter = new DIM.EncoderParameter(encoder, (long)_quality) ;
			parameters.Param[0] = parameter ;
			MemoryStream strm = new MemoryStream();

			using ( Drawing.Bitmap bitmap = converter.ToNative(image) )
			{
				// Save leaves the stream positioned after the JPEG data, so callers must rewind before
				// reading it.
				bitmap.Save(strm, info, parameters) ;
			}
			return strm;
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

			// This cast holds only while JPEGCompressor is the sole class reporting
			// CompressorType.JPEG. Any other class reporting it would throw InvalidCastException
			// here.
			if ( compressor.Type == Infragistics.Documents.Graphics.CompressorType.JPEG )
			{
				JPEGCompressor jpg = (JPEGCompressor)compressor ;
				if ( _quality == jpg.Quality )
					return true ;
			}

			return false ;
		}

		/// <summary>
		/// Serves as a hash function for a particular type.
		/// </summary>
		/// <returns>A hash code for the current JPEGCompressor.</returns>
		public override int GetHashCode()
		{
			// Compressors with equal quality get equal hashes, which keeps this consistent with
			// Equals.
			return CompressorType.JPEG.GetHashCode() ^ _quality.GetHashCode() ;
		}
	}
}
