using System;
using System.Drawing;
using System.Runtime.InteropServices;

namespace Infragistics.UltraChart.Core 
{
	/// <summary>
	/// Summary description for LinearMeasurements.
	/// </summary>
	[ComVisible(true)] 
	public class LinearMeasurements : IProvideMeasurements
	{
		/// <summary>
		/// Maps a data pair to a pixel inside the rectangle, with X growing to the right and Y
		/// growing upward from the bottom edge. Example: 0..10 on both axes, box (0,0)-(100,100),
		/// value (5,5) gives (50,50).
		/// </summary>
		public Point DataToPointPlane( double DataHorzMin, double DataHorzMax, double DataVertMin, double DataVertMax, 
			Point leftTop, Point bottomRight, double d_h, double d_v)
		{
			Point pt;
			pt = new Point();

			// The vertical call needs the bottom-left corner as its origin and the top-left corner
			// as its far end, so the bottom-left point is built from the two given corners.
			Point bottomLeft = new Point( leftTop.X, bottomRight.Y );
			Point topRight = bottomRight;
			Point bottomOrigin = bottomLeft;
			Point leftOrigin = leftTop;
			
			Point answer = this.DataToPointHorizontal(DataHorzMin,DataHorzMax,bottomLeft,
				topRight,d_h);

			pt.X = answer.X;
			
			// Assume y origin is at bottom (never top) and x origin is left (never right)
			answer = this.DataToPointVertical(DataVertMin,DataVertMax,bottomOrigin,leftOrigin,d_v);
			
			pt.Y = answer.Y;

			return pt;
		}

		/// <summary>
		/// Subtracts from p1.Y because screen Y grows downward, so larger data values move up from
		/// p1. Example: range 0..10, p1.Y=100, p2.Y=0, value 2 gives 100-20=80.
		/// </summary>
		public Point DataToPointVertical( double DataMin, double DataMax, Point p1, Point p2, double d_i )
		{
			Point pt;
			pt = new Point();

			pt.X = p1.X;
			// The cast truncates toward zero, so fractional pixels are dropped rather than
			// rounded. DataMax equal to DataMin divides by zero in double math, giving infinity or
			// NaN before the cast.
			pt.Y = p1.Y - (int)(Math.Abs( p2.Y - p1.Y ) * ( d_i - DataMin ) / Math.Abs( DataMax - DataMin ));

			return pt;
		}

		public Point DataToPointHorizontal( double DataMin, double DataMax, Point p1, Point p2, double d_i )
		{
			Point pt;
			pt = new Point();
			
			// Values below DataMin give a negative offset and land left of p1. Only the size of
			// the pixel span is used, so swapping p1 and p2 does not change the direction.
			pt.X = p1.X + (int)(Math.Abs( p2.X - p1.X ) * ( d_i - DataMin ) / Math.Abs( DataMax - DataMin ));
			pt.Y = p1.Y;

			return pt;
		}

		/// <summary>
		/// Returns a floating point value for converting a data value to a pixel position
		/// </summary>
		/// <param name="DataHorzMin">The minimum data value for the x axis</param>
		/// <param name="DataHorzMax">The maximum data value for the x axis</param>
		/// <param name="DataVertMin">The minimum data value for the y axis</param>
		/// <param name="DataVertMax">The maximum data value for the y axis</param>
		/// <param name="leftTop">The top left most pixel position</param>
		/// <param name="bottomRight">The bottom right most pixel position</param>
		/// <param name="d_h">The data to convert for the x axis</param>
		/// <param name="d_v">The data to convert for the y axis</param>
		/// <returns></returns>
		public PointF DataToPointPlaneF( double DataHorzMin, double DataHorzMax, double DataVertMin, double DataVertMax, 
			Point leftTop, Point bottomRight, double d_h, double d_v)
		{
			// Same mapping as DataToPointPlane, but it keeps sub-pixel precision by staying in
			// float instead of truncating to int.
			PointF pt;
			pt = new PointF();

			PointF bottomLeft = new PointF((float)leftTop.X, (float)bottomRight.Y);
			PointF topRight = (PointF)bottomRight;
			PointF bottomOrigin = bottomLeft;
			PointF leftOrigin = (PointF)leftTop;
			
			PointF answer = this.DataToPointHorizontalF(DataHorzMin,DataHorzMax,bottomLeft,
				topRight,d_h);

			pt.X = answer.X;
			
			// Assume y origin is at bottom (never top) and x origin is left (never right)
			answer = this.DataToPointVerticalF(DataVertMin,DataVertMax,bottomOrigin,leftOrigin,d_v);
			
			pt.Y = answer.Y;

			return pt;
		}

		/// <summary>
		/// Returns the y coordinate of the data value in floating point
		/// </summary>
		/// <param name="DataMin">The minimum data value for the y axis</param>
		/// <param name="DataMax">The maximum data value for the y axis</param>
		/// <param name="p1">The top-left most point position</param>
		/// <param name="p2">The bottom right most point position</param>
		/// <param name="d_i">The data value to convert</param>
		/// <returns></returns>
		public PointF DataToPointVerticalF( double DataMin, double DataMax, PointF p1, PointF p2, double d_i )
		{
			PointF pt;
			pt = new PointF();

			pt.X = p1.X;
			// No truncation here. Equal DataMin and DataMax give infinity or NaN, which is passed
			// on in the PointF.
			pt.Y = p1.Y - (float)(Math.Abs( p2.Y - p1.Y ) * ( d_i - DataMin ) / Math.Abs( DataMax - DataMin ));

			return pt;
		}

		/// <summary>
		/// Returns the x coordinate of the data value in floating point
		/// </summary>
		/// <param name="DataMin">The minimum data value for the x axis</param>
		/// <param name="DataMax">The maximum data value for the x axis</param>
		/// <param name="p1">The top-left most point position</param>
		/// <param name="p2">The bottom right most point position</param>
		/// <param name="d_i">The data value to convert</param>
		/// <returns></returns>
		public PointF DataToPointHorizontalF( double DataMin, double DataMax, PointF p1, PointF p2, double d_i )
		{
			PointF pt;
			pt = new PointF();
			
			pt.X = p1.X + (float)(Math.Abs( p2.X - p1.X ) * ( d_i - DataMin ) / Math.Abs( DataMax - DataMin ));
			pt.Y = p1.Y;

			return pt;
		}

		/// <summary>
		/// Returns a pixel distance, not a position. The absolute value means a value below DataMin
		/// gives the same distance as one the same amount above it. Example: range 0..10, span
		/// 0..200, value 3 gives 60.
		/// </summary>
		public double DataToDouble( double DataMin, double DataMax, double p1, double p2, double d_i )
		{	
			return Math.Abs( p2 - p1 ) * Math.Abs( d_i - DataMin ) / Math.Abs( DataMax - DataMin );
		}

		/// <summary>
		/// theta is in radians, as used by Math.Cos and Math.Sin. With screen Y pointing down, a
		/// positive theta turns clockwise on screen.
		/// </summary>
		public Point angularToCartesian( Point center, double radius, double theta)
		{
			Point pt;
			pt = new Point();

			pt.X = center.X + (int)(radius * Math.Cos( theta ));
			pt.Y = center.Y + (int)(radius * Math.Sin( theta ));

			return pt;
		}

		/// <summary>
		/// Sine and cosine are swapped, so theta 0 points along +Y (down on screen) instead of +X.
		/// </summary>
		public Point angularToCartesianReverse( Point center, double radius, double theta)
		{
			Point pt;
			pt = new Point();

			pt.X = center.X + (int)(radius * Math.Sin( theta ));
			pt.Y = center.Y + (int)(radius * Math.Cos( theta ));

			return pt;
		}

		public double DataToAngle( double DataMin, double DataMax, double thetaMin, double thetaMax, double d_i  )
		{
			// Scales d_i itself, not d_i minus DataMin, so thetaMin and DataMin only count through
			// the widths of their ranges. Example: 0..100 over 0..2π, value 25 gives π/2.
			return (thetaMax	-	thetaMin)	*	d_i	/	(DataMax	-	DataMin);		// proportion angle
		}

		/// <summary>
		/// Calculate the width of a bar, including the spacing between series if requested.
		/// </summary>
		/// <param name="itemCount"></param>This is the size of the nsum for a particular data series
		/// <param name="inSetCount"></param>This is the size of the number of items in a set, to a higher nesting level
		/// <param name="interSeriesSpacing"></param>This is the multiplier of the size of a bar for this spacing
		/// <param name="interBarSpacing"></param>This is the multiplier of the size of a bar for this spacing
		/// <param name="totalWidth"></param>The length of the plot area
		/// <param name="item_i"></param>
		/// <returns></returns>
		public int SetDataItem(int itemCount, int inSetCount, int interSeriesSpacing, int interBarSpacing, int totalWidth, int item_i)
		{
			// We cannot divide by zero!
			//
			double fDataItemWidth = this.SetDataItemWidth(itemCount,inSetCount,interSeriesSpacing,interBarSpacing,totalWidth);
			// Repeats the guard in SetDataItemWidth because the modulo and division below use
			// inSetCount too.
			if( inSetCount == 0)
			{
				inSetCount = 1;
			}

			// item_i/inSetCount is already integer division, so Floor does nothing for
			// non-negative input. Example: item 5 with 2 per set is in set 2.
			int setNumber = (int)Math.Floor((double)(item_i/inSetCount));
			// Offset in bar widths: one unit per earlier bar, plus the series gaps and the bar
			// gaps inside the earlier sets. Example: width 10, series gap 1, bar gap 1, 2 per set,
			// item 3: set 1, (1+1+3)*10=50, plus 10 for its slot in the set gives 60.
			double spacers = ((interSeriesSpacing * setNumber) + (interBarSpacing * (inSetCount - 1) * setNumber) + item_i) * fDataItemWidth;
			int itemOffset = item_i % inSetCount;

			double stackedDataOffset = (fDataItemWidth * interBarSpacing * (itemOffset) );	

			int rval = (int)(spacers + stackedDataOffset);

			return rval;
		}

		/// <summary>
		/// Calculate the width of a set of bars, including the spacing between series if requested.
		/// </summary>
		/// <param name="itemCount"></param>This is the size of the nsum for a particular data series
		/// <param name="inSetCount"></param>This is the size of the number of items in a set, to a higher nesting level
		/// <param name="interSeriesSpacing"></param>This is the size of a bar for this spacing
		/// <param name="interBarSpacing"></param>This is the size of a bar for this spacing
		/// <param name="totalWidth"></param>The length of the plot area
		/// <param name="item_i"></param>
		/// <returns></returns>
		public int SetDataSet(int itemCount, int inSetCount, int interSeriesSpacing, int interBarSpacing, int totalWidth, int item_i)
		{
			// We cannot divide by zero!
			//
			double fDataItemWidth = this.SetDataItemWidth(itemCount,inSetCount,interSeriesSpacing,interBarSpacing,totalWidth);
			if( inSetCount == 0)
			{
				inSetCount = 1;
			}

			// Same offset as SetDataItem without the gap inside the set, so it gives the left edge
			// of the item's set.
			int setNumber = (int)Math.Floor((double)(item_i/inSetCount));
			double spacers = ((interSeriesSpacing * setNumber) + (interBarSpacing * (inSetCount - 1) * setNumber) + item_i) * fDataItemWidth;

			int rval = (int)spacers;

			return rval;

		}


		/// <summary>
		/// Calculate the width of a bar, including the spacing between series if requested.
		/// </summary>
		/// <param name="itemCount"></param>This is the size of the nsum for a particular data series
		/// <param name="inSetCount"></param>This is the size of the number of items in a set, to a higher nesting level
		/// <param name="interSeriesSpacing"></param>This is the multiplier of the size of a bar for this spacing
		/// <param name="interBarSpacing"></param>This is the multiplier of the size of a bar for this spacing
		/// <param name="totalWidth"></param>The length of the plot area
		/// <returns></returns>
		public double SetDataItemWidth(int itemCount, int inSetCount, int interSeriesSpacing, int interBarSpacing, int totalWidth)
		{
			// We cannot divide by zero!
			//
			if( inSetCount == 0)
			{
				inSetCount = 1;
			}
			
			// Calculate the data item width by figuring how much total space we have 
			// to allocate, and then adding that into the number of data items
			// that we have to deal with.  Then dividing the total width by that
			// number will give us the space that the data item should consume for
			// us to then draw within.
			// 
			double setCount = itemCount/inSetCount;

			// Total width in bar units: every bar, the series gaps between sets and the bar gaps
			// inside each set. Example: 6 items, 2 per set, gaps 1 and 1 gives 2+3+6=11.
			double allocatedSpaceCount	=  (interSeriesSpacing * (setCount - 1)) + (interBarSpacing * (inSetCount - 1) * setCount) + itemCount;
			
			// Note : divide by zero protection.
			if( allocatedSpaceCount == 0 )
			{
				// Only zero is caught here. A negative count is left as it is and gives a negative
				// width.
				allocatedSpaceCount = 1;
			}
			
			double fDataItemWidth = totalWidth / allocatedSpaceCount;

			return fDataItemWidth;
		}

		public float DateDataDate(DateTime startDate, DateTime endDate, float totalWidth, DateTime d_i)
		{
			// Divide by zero protection
			//
			long timeStart = startDate.Ticks;
			long timeEnd = endDate.Ticks;
			long timeCurr = d_i.Ticks;

			long timeRange = timeEnd - timeStart;
			// An empty date span would divide by zero, so every date is placed at 0.
			if(timeRange == 0)
			{
				return 0;
			}
			else
			{
				// The long tick difference is turned into float before it is multiplied, so large
				// spans lose precision below whole ticks. Dates outside the span give positions
				// outside 0..totalWidth.
				return (((timeCurr-timeStart)*(totalWidth))/timeRange);
			}
			
		}

		/// <summary>
		/// DataMax comes before DataMin in the parameter list, unlike the other methods.
		/// </summary>
		public Color Data2Color( Color startColor, Color endColor, double DataMax, double DataMin, double val )
		{
			if ( startColor.Equals( endColor ) || DataMax == DataMin )
				return startColor;

			// The Euclidean RGB distance is used as the number of steps, so the blend is split
			// into whole steps and changes in visible increments.
			int range = (int) Math.Floor( 
				Math.Sqrt( (double) ((endColor.R - startColor.R) * (endColor.R - startColor.R) +
				(endColor.G - startColor.G) * (endColor.G - startColor.G) +
				(endColor.B - startColor.B) * (endColor.B - startColor.B ) )));

			if ( range == 0 )
				return startColor;

			double proportion =  ( val - DataMin ) / ( DataMax - DataMin );
			// Truncated to a whole step. Example: distance 255, value halfway gives step 127, and
			// red 0 to 255 gives 127.
			int computedRange = (int)(range * proportion); 

			int Red = startColor.R + (computedRange * (endColor.R - startColor.R)) / range;
			int Green = startColor.G + (computedRange * (endColor.G - startColor.G)) / range;
			int Blue = startColor.B + (computedRange * (endColor.B - startColor.B)) / range;
			// Values outside DataMin..DataMax give a proportion outside 0..1, so the channels are
			// clamped before Color.FromArgb, which would throw on them.
			Red = Red <= 255 ? Red : 255;
			Green = Green <= 255 ? Green : 255;
			Blue = Blue <= 255 ? Blue : 255;
			Red = Red >= 0 ? Red : 0;
			Green = Green >= 0 ? Green : 0;
			Blue = Blue >= 0 ? Blue : 0;
			
			// Alpha always comes from startColor and is never blended.
			return Color.FromArgb( startColor.A, Red, Green, Blue );
		}
	}
}
