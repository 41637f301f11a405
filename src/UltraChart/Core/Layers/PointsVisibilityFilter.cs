/*
 * Trims an array of chart data points to the contiguous range that the axis shows, plus
 * neighboring points outside it. GetVisiblePoints chooses the stacked-spline or the plain
 * correction. Both corrections call FindVisibleIndexes to set the shared startIndex and endIndex
 * fields, adjust those fields, and then CopyVisiblePoints copies that slice into visiblePoints.
 * StartIndex, EndIndex and VisiblePoints only hold results after GetVisiblePoints has run.
 * ChartType3D declares three angle fields and a perspective field.
 */
#region Using directives

using System;

using Infragistics.UltraChart.Core.Primitives;
using Infragistics.UltraChart.Resources.Appearance;

#endregion // Using directives

namespace Infragistics.UltraChart.Core.Layers
{

	#region PointsVisibilityFilter

	internal class PointsVisibilityFilter
	{
		#region Private Members

		private DataPoint[]		visiblePoints;
		private DataPoint[]		points;

		private IAdvanceAxis	axis;

		private int				startIndex;
		private int				endIndex;
		private bool			spline;

		#endregion // Private Members

		#region Constructors

		/// <summary>
		/// Creates an instance of the PointsVisibilityFilter with the specified parameters.
		/// </summary>
		public PointsVisibilityFilter( DataPoint[] points, IAdvanceAxis axis )
		{
			this.points		= points;
			this.axis		= axis;
		}

		/// <summary>
		/// Creates an instance of the PointsVisibilityFilter with the specified parameters.
		/// </summary>
		public PointsVisibilityFilter( DataPoint[] points, IAdvanceAxis axis, bool spline ) : this( points, axis )
		{
			this.spline			= spline;
		}

		#endregion // Constructors

		#region Public Properties

		public DataPoint[] VisiblePoints
		{
			get
			{
				return visiblePoints;
			}
		}

		public int StartIndex
		{
			get
			{
				return startIndex;
			}
		}

		public int EndIndex
		{
			get
			{
				return endIndex;
			}
		}

		#endregion // Public Properties

		#region Public function

		/// <summary>
		/// Correct visible point index for all type of chart.
		/// </summary>
		public DataPoint[] GetVisiblePoints( )
		{
			return GetVisiblePoints( false );
		}

		/// <summary>
		/// Correct visible points index for stacked chart.
		/// </summary>
		public DataPoint[] GetVisiblePoints( bool stacked )
		{
			if ( stacked && spline )
			{
				CorrectVisibleIndexesStackSpline( );
			}
			else
			{
				CorrectVisibleIndexes( );
			}

			return visiblePoints;
		}

		private void CorrectVisibleIndexes( )
		{
			FindVisibleIndexes( );

			// For splines, the range is widened by one point on each side, within the array
			// bounds.
			if ( spline )
			{
				if ( startIndex > 0 )
					startIndex--;

				if ( endIndex < points.Length - 1 )
					endIndex++;
			}

			CopyVisiblePoints( );
		}

		private void CorrectVisibleIndexesStackSpline()
		{
			// An empty array is returned as it is, because the index walks below would read
			// points[0].
			if ( points.Length == 0 )
			{
				visiblePoints = points;
				return;
			}

			// Find visible indexes of points array.
			FindVisibleIndexes();

			// Find next 2 not empty point on right
			bool bNextPointFounded	= false;
			int emptyPointsCount	= 0;

			// endIndex moves to each non-empty point from the current end onward and stops at the
			// second one. A point whose DataPoint is null counts as non-empty. Example: starting
			// at 7, with 8 and 10 non-empty and 7 and 9 empty, this gives endIndex 10.
			for ( int i = endIndex; i < points.Length ; i++ )
			{
				DataPoint dataPoint = points[i];
				
				bool bPointEmpty = dataPoint.DataPoint != null ? dataPoint.DataPoint.Empty : false;
				
				if ( !bPointEmpty )
				{
					endIndex = i;
							
					emptyPointsCount ++;

					if ( emptyPointsCount > 1 )
					{
						bNextPointFounded = true;
						break;
					}
				}
			}
					
			// If fewer than two non-empty points follow, the range runs to the last point.
			if ( false == bNextPointFounded )
			{
				endIndex = points.Length - 1;
			}

			// Find previous 2 not empty point on left
			bNextPointFounded	= false;
			emptyPointsCount	= 0;

			// This mirrors the right-hand walk, moving leftward from startIndex to the second
			// non-empty point, or to index 0 if there is none.
			for ( int i = startIndex ; i >= 0 ; i-- )
			{
				DataPoint dataPoint = points[i];
				
				bool bPointEmpty = dataPoint.DataPoint != null ? dataPoint.DataPoint.Empty : false;

				if ( !bPointEmpty )
				{
					startIndex = i;
							
					emptyPointsCount ++;

					if ( emptyPointsCount > 1 )
					{					
						bNextPointFounded = true;
						break;
					}
				}
			}

			if ( bNextPointFounded == false )
			{
				startIndex = 0;
			}

			// Copy points with new limit.
			CopyVisiblePoints();
		}


		#endregion // Public function

		#region Private function

		private void CopyVisiblePoints( )
		{
			// Example: indexes 2..7 give 6 points. With an empty array, the plain path gives
			// 0..-1, which yields a zero-length result.
			int visibleCount	= endIndex - startIndex + 1;
			visiblePoints		= new DataPoint[ visibleCount ];

			for ( int i = startIndex; i <= endIndex; i++ )
			{
				visiblePoints[ i - startIndex ] = points[ i ];
			}
		}

		/// <summary>
		/// Example: if points 3..6 of 10 are visible, the loop sets startIndex 2 and then endIndex
		/// 7, so one off-axis point is kept on each side.
		/// </summary>
		private void FindVisibleIndexes( )
		{
			startIndex		= 0;
			endIndex		= 0;
			bool isFounded	= false;

			bool bIsTimeAxis = axis is TimeAxis;

			for ( int i = 0; i < points.Length; i++ )
			{
				DataPoint dataPoint = points[ i ];

				object valueToMap = GetValueToMap(dataPoint, bIsTimeAxis);
				bool isDataVisible = axis.ItemVisible(valueToMap);

				if ( false == isFounded )
				{
					if ( isDataVisible )
					{
						isFounded = true;
						startIndex = i - 1;
					}
				}
				else if ( false == isDataVisible )
				{
					endIndex = i;
					break;
				}
			}

			// No visible point founded.
			if ( startIndex == 0 && endIndex == 0 )
			{
				FindSurroundIndexes( );
			}

			// The first point being visible gives -1, which is clamped to 0.
			if ( startIndex < 0 )
				startIndex = 0;

			// If no invisible point follows the visible run, endIndex is still 0, so the range
			// extends to the end.
			if ( endIndex == 0 )
				endIndex = points.Length - 1;
		}

		/// <summary>
		/// Picks the nearest point left of the mapped minimum and the nearest right of the mapped
		/// maximum. Example: minimum 100, maximum 200, maps 40, 90, 250, 300 give startIndex 1
		/// (distance 10) and endIndex 2 (distance 50).
		/// </summary>
		private void FindSurroundIndexes( )
		{
			startIndex = 0;
			endIndex = 0;

			double leftDistance = Double.MaxValue;
			double rightDistance = Double.MaxValue;
			
			double mapMinimum	= axis.MapMinimum;
			double mapMaximum	= axis.MapMaximum;

			bool bIsTimeAxis = axis is TimeAxis;
			for ( int i = 0; i < points.Length; i++ )
			{
				DataPoint dataPoint = points[ i ];

				object valueToMap = GetValueToMap(dataPoint, bIsTimeAxis);
				double map = axis.Map(valueToMap);

				double distance = mapMinimum - map;

				if ( distance > 0 )
				{
					if ( leftDistance > distance )
					{
						leftDistance = distance;
						startIndex = i;
					}
				}
				else
				{
					distance = map - mapMaximum;

					if ( distance > 0 )
					{
						if ( rightDistance > distance )
						{
							rightDistance = distance;
							endIndex = i;
						}
					}
				}
			}
		}

		/// <summary>
		/// A NumericTimeDataPoint on a TimeAxis is placed by its time value. Every other point is
		/// placed by its Column.
		/// </summary>
		private object GetValueToMap(DataPoint dataPoint, bool isTimeAxis)
		{
			NumericTimeDataPoint dp = dataPoint.DataPoint as NumericTimeDataPoint;
			return (null != dataPoint) && (null != dp) && isTimeAxis ? dp.TimeValue : dataPoint.Column;
		}

		#endregion // Private function
	}

	#endregion // PointsVisibilityFilter

	internal class ChartType3D
	{
		internal float angleX;
		internal float angleY;
		internal float angleZ;
		internal int perspective;

		internal ChartType3D( float angleX, float angleY, float angleZ, int perspective )
		{
		}
	}
}
