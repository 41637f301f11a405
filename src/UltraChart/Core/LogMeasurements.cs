using System;
using System.Drawing;
using System.Runtime.InteropServices;

namespace Infragistics.UltraChart.Core 
{
	/// <summary>
	/// Summary description for LogMeasurements.
	/// </summary>
	[ComVisible(true)] 
	public class LogMeasurements : IProvideMeasurements
	{
		/// <summary>
		/// Despite the class name, this mapping is linear. No logarithm is applied in any of these
		/// conversions.
		/// </summary>
		public Point DataToPointPlane( double DataHorzMin, double DataHorzMax, double DataVertMin, double DataVertMax, 
			Point leftTop, Point bottomRight, double d_h, double d_v)
		{
			Point pt;
			pt = new Point();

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

		public Point DataToPointVertical( double DataMin, double DataMax, Point p1, Point p2, double d_i )
		{
			Point pt;
			pt = new Point();

			pt.X = p1.X;
			// Same linear formula as the linear class, truncated to int. The log scale, if any,
			// has to be applied to the values before they are passed in.
			pt.Y = p1.Y - (int)(Math.Abs( p2.Y - p1.Y ) * ( d_i - DataMin ) / Math.Abs( DataMax - DataMin ));

			return pt;
		}

		public Point DataToPointHorizontal( double DataMin, double DataMax, Point p1, Point p2, double d_i )
		{
			Point pt;
			pt = new Point();
			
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
			
			// Linear float mapping. An equal DataMin and DataMax gives infinity or NaN.
			pt.X = p1.X + (float)(Math.Abs( p2.X - p1.X ) * ( d_i - DataMin ) / Math.Abs( DataMax - DataMin ));
			pt.Y = p1.Y;

			return pt;
		}
		
		public double DataToDouble( double DataMin, double DataMax, double p1, double p2, double d_i )
		{	
			return Math.Abs( p2 - p1 ) * Math.Abs( d_i - DataMin ) / Math.Abs( DataMax - DataMin );
		}

		public Point angularToCartesian( Point center, double radius, double theta)
		{
			Point pt;
			pt = new Point();

			pt.X = center.X + (int)(radius * Math.Cos( theta ));
			pt.Y = center.Y + (int)(radius * Math.Sin( theta ));

			return pt;
		}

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
			// Proportional angle of d_i itself. DataMin only counts through the width of the
			// range.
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
			if( inSetCount == 0)
			{
				inSetCount = 1;
			}

			int setNumber = (int)Math.Floor((double)(item_i/inSetCount));
			// Offset in bar widths, the same as in LinearMeasurements.SetDataItem.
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

			// Counts bars plus gaps in bar units. setCount comes from integer division.
			double allocatedSpaceCount	=  (interSeriesSpacing * (setCount - 1)) + (interBarSpacing * (inSetCount - 1) * setCount) + itemCount;
			
			// Note : divide by zero protection.
			if( allocatedSpaceCount == 0 )
			{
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
			if(timeRange == 0)
			{
				return 0;
			}
			else
			{
				// Returns 0 for a zero span. Otherwise dates are scaled linearly by tick count,
				// not logarithmically.
				return (((timeCurr-timeStart)*(totalWidth))/timeRange);
			}
			
		}

		public Color Data2Color( Color startColor, Color endColor, double DataMax, double DataMin, double val )
		{
			if ( startColor.Equals( endColor ) || DataMax == DataMin )
				return startColor;

			int range = (int) Math.Floor( 
				Math.Sqrt( (double) ((endColor.R - startColor.R) * (endColor.R - startColor.R) +
				(endColor.G - startColor.G) * (endColor.G - startColor.G) +
				(endColor.B - startColor.B) * (endColor.B - startColor.B ) )));

			if ( range == 0 )
				return startColor;

			double proportion =  ( val - DataMin ) / ( DataMax - DataMin );
			// The proportion is truncated to whole RGB-distance steps. Clamping follows because
			// values outside the range go past the end colours.
			int computedRange = (int)(range * proportion); 

			int Red = startColor.R + (computedRange * (endColor.R - startColor.R)) / range;
			int Green = startColor.G + (computedRange * (endColor.G - startColor.G)) / range;
			int Blue = startColor.B + (computedRange * (endColor.B - startColor.B)) / range;
			Red = Red <= 255 ? Red : 255;
			Green = Green <= 255 ? Green : 255;
			Blue = Blue <= 255 ? Blue : 255;
			Red = Red >= 0 ? Red : 0;
			Green = Green >= 0 ? Green : 0;
			Blue = Blue >= 0 ? Blue : 0;
			
			return Color.FromArgb( startColor.A, Red, Green, Blue );
		}
	}
}
