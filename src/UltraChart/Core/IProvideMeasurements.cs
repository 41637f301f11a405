using System;
using System.Drawing;
namespace Infragistics.UltraChart.Core
{
	/// <summary>
	/// Provide all the AreaChart Line Convertions 
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(true)]
	public interface IProvideMeasurements
	{
		/// <summary>
		/// Converts a physical point on the chart into a PlaneChart point that is
		/// related to the parthenon points (leftTop, bottomRight);
		/// </summary>
		/// <param name="leftTop">Left and Top Rectanlge graphics dimensions</param>
		/// <param name="bottomRight">right and Bottom Rectanlge graphics dimensions</param>
		System.Drawing.Point DataToPointPlane(double DataHorzMin, double DataHorzMax, double DataVertMin, double DataVertMax, Point	leftTop, Point bottomRight, double d_h, double d_v);
		/// <summary>
		/// Converts Vertical Data to Graphics points
		/// </summary>
		Point DataToPointVertical(double DataMin, double DataMax, Point p1, Point p2,
			double d_i);
		/// <summary>
		/// Converts Horizontal Data to Graphics points
		/// </summary>
		Point DataToPointHorizontal(double DataMin, double DataMax, Point p1, Point p2, double d_i);
		/// <summary>
		/// Float version of DataToPointPlane, which avoids rounding to whole pixels.
		/// </summary>
		PointF DataToPointPlaneF(double DataHorzMin, double DataHorzMax, double DataVertMin, double DataVertMax, Point leftTop, Point bottomRight, double d_h, double d_v );
		/// <summary>
		/// Places d_i between p1 and p2 in proportion to its position between DataMin and DataMax.
		/// </summary>
		PointF DataToPointVerticalF(double DataMin, double DataMax, PointF p1, PointF p2,
			double d_i );
		/// <summary>
		/// Horizontal counterpart of DataToPointVerticalF.
		/// </summary>
		PointF DataToPointHorizontalF(double DataMin, double DataMax, PointF p1, PointF p2, double d_i );
		/// <summary>
		/// Linear interpolation: with DataMin 0, DataMax 100, p1 0, p2 200 and d_i 25, the result
		/// is 50.
		/// </summary>
		double DataToDouble(double DataMin, double DataMax, double p1, double p2, double d_i);
		/// <summary>
		/// Converts polar coordinates around center into a screen point.
		/// </summary>
		Point angularToCartesian( Point center, double radius, double theta );
		/// <summary>
		/// Same as angularToCartesian but with the direction of angle reversed.
		/// </summary>
		Point angularToCartesianReverse( Point center, double radius, double theta);
		/// <summary>
		/// Scales d_i from the data range onto the angle range, for example 50 of 0 to 100 onto 0
		/// to 360 gives 180.
		/// </summary>
		double DataToAngle(double DataMin, double DataMax, double thetaMin, double thetaMax, double d_i);

		/// <summary>
		/// Returns the starting point for such as line chart, based upon variables
		/// </summary>
		int SetDataItem(int itemCount, int inSetCount, 
			int interSeriesSpacing, int interBarSpacing,
			int totalWidth, int item_i );
		/// <summary>
		/// Returns the starting point for such as line chart, based upon variables
		/// </summary>
		int SetDataSet(int itemCount, int inSetCount, 
			int interSeriesSpacing, int interBarSpacing,
			int totalWidth, int item_i );
		/// <summary>
		/// Determines the width of a bar in a bar chart
		/// </summary>
		/// <param name="itemCount">Total Item Count</param>
		/// <param name="inSetCount">Total Series Set Count</param>
		/// <param name="interSeriesSpacing">Gap between Set (X) series</param>
		/// <param name="interBarSpacing">Gap between each item in the set (X)</param>
		/// <param name="totalWidth">Total available width as determined by the X.Extent</param>
		/// <returns>Width in pixels (yPixels)</returns>
		double SetDataItemWidth(int itemCount, int inSetCount,
			int interSeriesSpacing, int interBarSpacing,
			int totalWidth);

		/// <summary>
		/// Translates a DateTime into a valid float x (horizontal) physical location on the chart (defined by totalWidth)
		/// </summary>
		float DateDataDate(DateTime startDate, DateTime endDate, float totalWidth, DateTime d_i);
		/// <summary>
		/// Blends between startColor and endColor by the position of val between DataMin and
		/// DataMax; note that DataMax comes before DataMin here.
		/// </summary>
		System.Drawing.Color Data2Color(Color startColor, Color endColor, double DataMax, double DataMin, double val);
	}
}
