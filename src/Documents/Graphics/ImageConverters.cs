using Infragistics.Documents.Graphics ;
using Drawing = System.Drawing ;

namespace Infragistics.Documents.Graphics
{
	/// <summary>
	/// Provides static access to the image converters.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(true)]
	public static class ImageConverters
	{
		/// <summary>
		/// These are shared default instances, and BW uses threshold 120 without inversion. None of
		/// the converters has a setter, so one caller cannot change another's output.
		/// </summary>
		private static RGBImageConverter _rgb = new RGBImageConverter() ;
		private static GreyImageConverter _grey = new GreyImageConverter() ;
		private static BWImageConverter _bw = new BWImageConverter() ;

		/// <summary>
		/// Gets a BWImageConverter.
		/// </summary>
		public static BWImageConverter BW
		{
			get { return _bw ; }
		}

		/// <summary>
		/// Gets a GreyImageConverter.
		/// </summary>
		public static GreyImageConverter Grey
		{
			get { return _grey ; }
		}

		/// <summary>
		/// Gets a RGBImageConverter.
		/// </summary>
		public static RGBImageConverter RGB
		{
			get { return _rgb ; }
		}
	}
}
