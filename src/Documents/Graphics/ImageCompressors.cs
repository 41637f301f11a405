using Infragistics.Documents.Graphics ;
using Utils = Infragistics.Documents.Utils ;

namespace Infragistics.Documents.Graphics
{
	/// <summary>
	/// Provides static access to the image compressors.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(true)]
	public static class ImageCompressors
	{
		/// <summary>
		/// These instances are created once and shared. The JPEG one uses quality 75, and neither
		/// has a setter, so sharing them cannot alter another caller's settings.
		/// </summary>
		private static JPEGCompressor _jpeg = new JPEGCompressor() ;
		private static FlateCompressor _flate = new FlateCompressor() ;

		/// <summary>
		/// Gets an JPEGCompressor.
		/// </summary>
		public static JPEGCompressor JPEG
		{
			get { return _jpeg ; }
		}

		/// <summary>
		/// Gets a FlateCompressor.
		/// </summary>
		public static FlateCompressor Flate
		{
			get { return _flate ; }
		}
	}
}
