using System;
using System.Drawing;
using Infragistics.UltraChart.Resources;
using Infragistics.UltraChart.Resources.Appearance;
using Infragistics.UltraChart.Shared.Styles;
using Infragistics.UltraChart.Core.Primitives;
using Infragistics.UltraChart.Data.Series;
using System.Runtime.InteropServices;

namespace Infragistics.UltraChart.Core.Layers
{
    #region BoxChartLayer

    /// <summary>
    /// BoxChartLayer. Draws the box charts.
    /// </summary>
    [ComVisible( true )]
    public class BoxChartLayer : ChartLayer
    {
        #region FillSceneGraph

        /// <summary>
        /// Returns the scene graph for a box chart.
        /// </summary>
        /// <param name="scene"></param>
        public override void FillSceneGraph(SceneGraph scene)
        {
            AxisAppearance axis_y = (AxisAppearance)ChartComponent.GetChartAppearance(ChartAppearanceTypes.AxisY);
            BoxChartAppearance appear = (BoxChartAppearance)GetAppearance();

			// Get the BoxSetSeries from the SeriesCollection (if it exists)
			SeriesCollection series = data as SeriesCollection;
			// A BoxSetSeries in the series collection takes priority over the tabular data; the
			// first one found is used.
			BoxSetSeries boxSetSeries = null;
			if ( null != series )
			{
				foreach ( ISeries s in series )
				{
					if ( s is BoxSetSeries)
					{
						boxSetSeries = (BoxSetSeries)s;
						break;
					}
				}
			}

            // Without a BoxSetSeries the table needs five columns, one for each statistic, or
            // nothing is drawn.
            if ( null == boxSetSeries && data.GetColumnCount() < 5 )
            {
                return;
            }


			// If we didn't get a BoxSetSeries, then create it from the ChartData 
			// object. The set of data MUST contain 5 columns.
			// 
            if (null == boxSetSeries)
            {
				boxSetSeries = new BoxSetSeries();

                if (ChartData != null)
                {
					BoxSet boxSet;
                    for ( int row = 0; row < ChartData.GetRowCount(); row++ )
                    {
                        // Columns 0 to 4 are read in the order the BoxSet constructor takes them,
                        // after the row label.
                        boxSet = new BoxSet(ChartData.GetRowLabel(row).ToString(), ChartData.GetValue(row, 0), ChartData.GetValue(row, 1), ChartData.GetValue(row, 2), ChartData.GetValue(row, 3), ChartData.GetValue(row, 4));
                        boxSetSeries.BoxSets.Add( boxSet );
                    }
                }
            }

			Rectangle bounds = OuterBound;

            // compute the max and min Y values
            double maxValue = double.MinValue;
            double minValue = double.MaxValue;

			foreach( BoxSet boxSet in boxSetSeries.BoxSets )
			{
				if ( maxValue < boxSet.Max )
					maxValue = boxSet.Max;
				if ( boxSet.Min < minValue )
					minValue = boxSet.Min;
			}

            // Equal min and max would give a zero range, so the max is pushed one unit higher.
            if ( Math.Abs(maxValue - minValue) < 2 * Double.Epsilon )
            {
                maxValue = minValue + 1;
            }


			IAdvanceAxis	axisY		= Grid["Y"] as IAdvanceAxis;
			IAdvanceAxis	axisX		= Grid["X"] as IAdvanceAxis;

			if ( boxSetSeries.BoxSets.Count > 0 )
			{
				// Calculate the Width of a Box in the chart
				int		boxWith			= (int)( (axisX.Map(2.0) - axisX.Map(1.0)) * appear.BoxWidthFactor );
				int		boxWidthHalf	= boxWith / 2;

				Rectangle boxRect;
				for( int boxIndex = 0; boxIndex < boxSetSeries.BoxSets.Count; boxIndex++ )
				{
					BoxSet boxSet = boxSetSeries.BoxSets[boxIndex];

					// Each box is centred at index+0.5, the middle of its unit slot on the X axis.
					int x =			(int)axisX.Map(boxIndex+0.5);
					int boxLeft =	x - boxWidthHalf;

					int q3_position =	(int)axisY.Map(boxSet.Q3);
					int q2_position =	(int)axisY.Map(boxSet.Q2);
					int q1_position =	(int)axisY.Map(boxSet.Q1);
					// Abs and Min handle the Y axis mapping larger values to smaller pixel rows,
					// so the rectangle is never negative in height.
					int boxHeight = (int)Math.Abs(axisY.Map(boxSet.Q1) - axisY.Map(boxSet.Q3));

					int rectTop = Math.Min(q1_position, q3_position);

					boxRect = new Rectangle( boxLeft, rectTop, boxWith, boxHeight );

					// Draw the Box
					Box marker			= new Box(boxRect);

					// Row and Column both take the box index so hit tests and tooltips can find
					// the box set.
					marker.Row			= marker.Column	= boxIndex;
					marker.DataPoint	= boxSet;
					marker.Series		= boxSetSeries;
					marker.Layer		= this;
					marker.Caps			= PCaps.HitTest | PCaps.Skin | PCaps.Tooltip;

					marker.PE			= GetPE(marker, marker.DataPoint, marker.Series);
					
					// Value holds the five statistics in order min, Q1, Q2, Q3, max.
					marker.Value		= new double[]{boxSet.Min,boxSet.Q1,boxSet.Q2,boxSet.Q3,boxSet.Max};
					marker.Chart		= ChartType.BoxChart;
					
					scene.Add(marker);

					// Draw the lines max line
					int lineQMax	= (int)axisY.Map(boxSet.Max);
					int lineQMin	= (int)axisY.Map(boxSet.Min);
					int boxRight	= boxLeft + boxWith;

					// Max Line
	                Line maxLine    = new Line(new Point(boxLeft, lineQMax), new Point(boxRight, lineQMax));
					maxLine.PE			= boxSet.PE;
					maxLine.Layer		= this;
					scene.Add(maxLine);

					// Q2 Line
					Line q2Line = new Line(new Point(boxLeft, q2_position), new Point(boxRight, q2_position));
					q2Line.PE				= boxSet.PE;
					q2Line.lineStyle.DrawStyle = LineDrawStyle.Dash;
					q2Line.Layer			= this;
					scene.Add(q2Line);

					// Min Line
					Line minLine = new Line(new Point(boxLeft, lineQMin), new Point(boxRight, lineQMin));
					minLine.PE				= boxSet.PE;
					minLine.Layer			= this;
					scene.Add(minLine);

					// Vertical Line
					Line verticalLine = new Line(new Point(x, lineQMax), new Point(x, lineQMin));
					verticalLine.PE			= boxSet.PE;
					verticalLine.Layer		= this;
					scene.Add(verticalLine);

				}
			}
        }
        #endregion
    
        /// <summary>
        /// Constructor. Initializes a BoxChartLayer object.
        /// </summary>
        /// <param name="component"></param>
        /// <param name="core"></param>
        public BoxChartLayer( IChartComponent component, ChartCore core ):base( component, core )
        {
        }

        #region ValidateDataForChart

        /// <summary>
        /// Calculates if the data is valid for a box chart.
        /// </summary>
        protected override void ValidateDataForChart()
        {
            base.ValidateDataForChart ();

			// Check for the presence of a BoxSetSeries in the SeriesCollection
			// object.
			//
			SeriesCollection series = data as SeriesCollection;
			if ( null != series )
			{
				// With a series collection, only a BoxSetSeries with at least one box set makes
				// the data valid and stops the checks.
				dataIsValid = false;
				foreach( ISeries s in series )
				{
					if( s is BoxSetSeries && ((BoxSetSeries)s).BoxSets.Count > 0 )
					{
						dataIsValid = true;
						return;
					}
				}
			}

			//BoxChartLayer is displayed only if there are at least 5 columns or if there is a BoxSetSeries object
			this.dataIsValid = dataIsValid && this.data.GetColumnCount() > 4 && this.data.GetRowCount() > 0;
		}
        #endregion

		/// <summary>
        /// Returns the box chart appearance.
        /// </summary>
        /// <returns></returns>
        public override ChartAppearance	GetAppearance()
        {
            ChartAppearance	appearance = base.GetAppearance();

            if ( appearance == null )
            {
                appearance = component.GetChartAppearance( ChartAppearanceTypes.BoxChart );
            }
            return appearance;
        }

        #region GetDataInvalidMessage

        /// <summary>
        /// Returns an error message when data is not valid.
        /// </summary>
        /// <returns></returns>
        public override string GetDataInvalidMessage()
        {
            return SR.GetString( "SR_20061_1" );
        }

        #endregion
    }

    #endregion
}
