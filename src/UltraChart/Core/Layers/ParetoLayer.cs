using System;
using System.Data;
using System.Text;
using System.Drawing;
using System.Globalization;
using System.Resources;
using System.Collections;
using System.Runtime.InteropServices;
using Infragistics.UltraChart.Data.Series;
using Infragistics.UltraChart.Data;
using Infragistics.UltraChart.Shared.Styles;
using Infragistics.UltraChart.Resources.Appearance;
using Infragistics.UltraChart.Resources;
using Infragistics.UltraChart.Shared;
using Infragistics.UltraChart.Shared.Events;
using Infragistics.UltraChart.Core.Util;
using Infragistics.UltraChart.Core.Primitives;

namespace Infragistics.UltraChart.Core.Layers
{
	/// <summary>
	/// Represents a Pareto chart layer
	/// </summary>
	[ComVisible(true)]
	public class ParetoLayer : ChartLayer
	{
		private PrimitiveCollection _columns = null;
		internal PrimitiveCollection Columns
		{
			get
			{
				return _columns;
			}
			set
			{
				_columns = value;
			}
		}


		/// <summary>
		/// Constructor for the Pareto Chart layer, taking the chart's visual component and the chart core.
		/// </summary>
		/// <param name="component">The chart component's control representing it visually.</param>
		public ParetoLayer( IChartComponent component, ChartCore core ) : base( component, core )
		{
		}

		/// <summary>
		/// Builds one Box per value of the first series (or of data row 0 when there is no series),
		/// applies the null handling, then sorts, so column order on screen is sorted order and not
		/// source order.
		/// </summary>
		internal void InitializeColumns()
		{
			this.NullHandling = ( ( ParetoChartAppearance ) this.GetAppearance( ) ).NullHandling;
			bool hasEmpty = false;
			this.Columns = new PrimitiveCollection();
			SeriesCollection sc = this.data as SeriesCollection;
			ISeries series = null;
			IProvideDataPoints points = null;
			if ( sc != null
				&& sc.Count > 0 )
			{
				series = sc[ 0 ];
				points = series.GetPoints();
			}
			int count;
			if ( points != null )
			{
				count = points.Count;
			}
			else
			{
				count = data.GetColumnCount();
			}
			this.EmptyValues = false;
			for ( int columnIndex = 0; columnIndex < count; columnIndex++ )
			{
				Box slice = new Box( Rectangle.Empty );
				NumericDataPoint dp = null;
				if ( points != null )
				{
					dp = points[ columnIndex ] as NumericDataPoint;
					if ( dp != null )
					{
						if ( dp.Empty )
							slice.Value = null;
						else
							slice.Value = dp.Value;
					}
				}
				// Reached both when there are no series points and when a point is not a
				// NumericDataPoint; the value then comes from row 0 of the data and emptiness
				// means a null value.
				if ( dp == null )
				{
					dp = new NumericDataPoint();
					slice.Value = data.GetObjectValue( 0, columnIndex );
					dp.Empty = ( slice.Value == null );
				}
				slice.Empty = dp.Empty;
				if ( dp.Empty )
				{
					// Zero draws an empty value as a zero-height column, DontPlot keeps the null
					// so it adds nothing to the sum, and the interpolate modes leave the value for
					// InterpolatePrimitives to fill.
					switch ( this.NullHandling )
					{
						case NullHandling.Zero:
							this.EmptyValues = true;
							slice.Value = 0.0;
							break;
						case NullHandling.DontPlot:
							break;
						case NullHandling.InterpolateCustom:
						case NullHandling.InterpolateSimple:
							hasEmpty = this.EmptyValues = true;
							break;
					}
				}
				slice.Row = 0;
				slice.Column = columnIndex;
				slice.Layer = this;
				slice.Chart = ChartType.ParetoChart;
				slice.DataPoint = dp;
				slice.Series = series;
				this.Columns.Add( slice );
			}
			// Interpolation is done before sorting so the neighbours used to fill a gap are the
			// source-order neighbours.
			if ( hasEmpty )
			{
				// InterpolatePrimitives returns a new collection, so Columns is replaced rather
				// than changed in place.
				this.Columns = this.InterpolatePrimitives( this.Columns, typeof( double ) );
			}
			this.SortColumns( this.Columns );
		}

		/// <summary>
		/// Retrieves the appearance object that describes the characteristics of the chart element in the given chart type.
		/// </summary>
		/// <returns>ChartAppearance object containing characteristics of the chart element in the given chart type.</returns>
		public override ChartAppearance GetAppearance()
		{
			ChartAppearance app = base.GetAppearance();
			if ( app != null )
				return app;
			return ChartComponent.GetChartAppearance( ChartAppearanceTypes.Pareto );
		}		

		/// <summary>
		/// Sorts and Pareto layer columns.
		/// </summary>
		/// <param name="columnsIn">Live <see cref="PrimitiveCollection"/> holding the <see cref="Primitive"/> objects representing the column data.</param>
		private void SortColumns( PrimitiveCollection columnsIn )
		{
			columnsIn.Sort( new PrimitiveComparer(), false );
		}
		private PaintElement GetPE( int colIndex, double val, bool empty, EmptyAppearance emptyApp )
		{
			return this.GetPE( null, colIndex, val, empty, emptyApp );
		}
		private PaintElement GetPE( Primitive prim, int colIndex, double val, bool empty, EmptyAppearance emptyApp )
		{			
			if ( empty && emptyApp != null && emptyApp.EnablePE )
			{
				return emptyApp.PE;
			}
			return this.GetPE( prim, prim.DataPoint, prim.Series, false );
		}
		private LineStyle GetLineStyle( bool empty, EmptyAppearance emptyApp )
		{
			if ( empty && emptyApp != null && emptyApp.EnableLineStyle )
			{
				return emptyApp.LineStyle;
			}
			return new LineStyle( );
		}
		/// <summary>
		/// Builds a scenegraph object representation for the chart eemnt
		/// </summary>
		/// <param name="scene">Scenegraph object for which the chart element will add primitar objects used to represent the chart visually.</param>
		public override void FillSceneGraph( SceneGraph scene )
		{
			base.FillSceneGraph( scene );
			DataAppearance dataApp = component.GetChartAppearance(ChartAppearanceTypes.Data) as DataAppearance;
			ParetoChartAppearance paretoApp = this.GetAppearance() as ParetoChartAppearance;

			this.NullHandling = paretoApp.NullHandling;

			double min = dataApp.MinValue;
			double max = dataApp.MaxValue;
			bool useRange = dataApp.UseMinMax;

			IAdvanceAxis x = this.Grid[ "X" ] as IAdvanceAxis;
			IAdvanceAxis y1 = this.Grid[ "Y" ] as IAdvanceAxis;
			IAdvanceAxis y2 = this.Grid[ "Y2" ] as IAdvanceAxis;
			if ( x == null || y1 == null || y2 == null )
				return;
			SeriesCollection sc = this.data as SeriesCollection;
			if ( sc != null
				&& sc.Count > 0 )
			{
				// The result is not used here; points come from Columns built in
				// InitializeColumns, which must have run before this.
				sc[ 0 ].GetPoints();
			}
			// determine total columns
			int columnsUsed = this.Columns.Count;

			// In automatic mode each column takes one unit of the X axis, so with 5 columns the
			// axis runs 0 to 5 and column i spans i to i+1.
			switch ( x.RangeType )
			{
				case AxisRangeType.Automatic:
					x.Maximum = columnsUsed;
					x.Minimum = 0;
					break;
				case AxisRangeType.Custom:
					x.Maximum = x.RangeMax;
					x.Minimum = x.RangeMin;
					break;
			}

			switch ( y1.RangeType )
			{
				case AxisRangeType.Automatic:
					Axis a = y1 as Axis;
					if ( a != null )
					{
						AxisAppearance aa = a.GetAppearance() as AxisAppearance;
						if ( aa != null )
						{
							// With smart tickmarks the axis range is left as it is, so only other
							// tick styles take the data min and max.
							if ( aa.TickmarkStyle != AxisTickStyle.Smart )
							{
								y1.Maximum = this.data.GetDataMax();
								y1.Minimum = this.data.GetDataMin();
							}
						}
					}
					break;
				case AxisRangeType.Custom:
					y1.Maximum = ( double ) y1.RangeMax;
					y1.Minimum = ( double ) y1.RangeMin;
					break;
			}

			EmptyAppearance emptyApp = this.ChartComponent.GetChartAppearance(ChartAppearanceTypes.Empty) as EmptyAppearance;
			PrimitiveCollection columns = this.Columns;
			// lay out the columns
			// iterate through the visible columns
			double[] vals = new double[ columnsUsed ];
			double sum = 0;
			int ymin = ( int ) y1.MapMinimum;
			// Inset on each side of a column: a 40 pixel slot with ColumnSpacing 0.5 gives 10
			// pixels off each side and a 20 pixel bar.
			int side = ( int ) ( ( x.Map( 1 ) - x.Map( 0 ) ) * paretoApp.ColumnSpacing / 2.0 );
			for ( int i = 0; i < columnsUsed; i++ )
			{
				int columnX = ( int ) Math.Round( x.Map( ( double ) i ) );
				int nextColumnX = ( int ) Math.Round( x.Map( ( double ) ( i + 1 ) ) );
				columnX += side;
				nextColumnX -= side;
				vals[ i ] = 0;
				// A null or unparsable value counts as 0, so it adds nothing to the sum and draws
				// at the axis minimum.
				if ( i < columns.Count )
					if ( columns[ i ] != null && columns[i].Value != null )
						double.TryParse( columns[ i ].Value.ToString(), System.Globalization.NumberStyles.Any, null,  out vals[ i ] );
				sum += vals[ i ];
				int columnY = ( int ) Math.Round( y1.Map( vals[ i ] ) );

				if ( i < columns.Count )
				{
					Box column = columns[ i ] as Box;
					if ( column != null )
					{
						// Screen Y grows downward, so the rectangle must start at the smaller Y to
						// keep a positive height.
						if ( columnY > ymin )
						{
							column.rect = new Rectangle(columnX, ymin, nextColumnX - columnX, columnY - ymin );
						}
						else
						{
							column.rect = new Rectangle( columnX, columnY, nextColumnX - columnX, ymin - columnY );
						}
						column.PE = this.GetPE( column, i, vals[ i ], column.Empty, emptyApp );
						column.lineStyle = this.GetLineStyle(column.Empty, emptyApp);
                        column.Caps = PCaps.Skin;
                        if (!column.Empty)
                        {
                            column.Caps |= PCaps.HitTest | PCaps.Tooltip;
                        }

						// With UseMinMax a column outside the range is left out of the scene but
						// its value still counts in the cumulative sum.
						if ( useRange )
						{
							if ( min <= vals[ i ] &&
								max >= vals[ i ] )
								scene.Add( column );
						}
						else
						{
							scene.Add( column );
						}
					}
				}
			}
			// A zero sum would make every percentage a division by zero, so the line is skipped.
			if ( x != null && y2 != null && sum != 0 )
			{
				// This is the line with the points that represent the cumulative values
				//  for the bars.

				// Start with a clean slate...
				y2.Minimum = y2.Zero;
				// The cumulative line ends at 100 percent, so by default Y2 runs up to 100 unless
				// its axis has a custom range.
				y2.Maximum = 100;
				AxisAppearance a2 = this.ChartComponent.GetChartAppearance(ChartAppearanceTypes.AxisY2) as AxisAppearance;
				if ( a2 != null && a2.RangeType != AxisRangeType.Automatic )
				{
					y2.Minimum = a2.RangeMin;
					y2.Maximum = a2.RangeMax;
				}
				PrimitiveCollection pointsForLineUnderConstruction = new PrimitiveCollection();
				double cumulative = 0;	// Keeps track of the cumulative percentage.
				for ( int i = 0; i < columnsUsed; i++ )
				{
					// Each point sits over the middle of its column, half a unit past the column's
					// left edge.
					int columnCenter = ( int ) x.Map( i + 0.5 );
					// Example: values 50, 30, 20 give cumulative points at 50, 80 and 100 percent.
					double val = vals[i] / sum * 100.0;
					cumulative += val;
					int ycum = ( int ) y2.Map( cumulative );
					DataPoint dp = new DataPoint( columnCenter, ycum );
					if ( i < columns.Count && columns[i] != null )
					{
						dp.Row = columns[ i ].Row;
						dp.Column = columns[ i ].Column;
						dp.Empty = columns[ i ].Empty;
						dp.DataPoint = columns[ i ].DataPoint;
						dp.Series = columns[ i ].Series;
					}
					dp.Chart = ChartType.ParetoChart;
					dp.Layer = this;
					dp.Caps = PCaps.Skin;
					dp.Value = cumulative;
                    if (!dp.Empty)
                    {
                        dp.Caps |= PCaps.HitTest | PCaps.Tooltip;
                    }
					pointsForLineUnderConstruction.Add( dp );
				}
				// Add the line and the points to the scene...
				this.RenderPointsToScene( paretoApp, scene, pointsForLineUnderConstruction, emptyApp );
			}
		}

		/// <summary>
		/// Adds the Pareto chart's "line" (appearing stairstep) to the scene.
		/// </summary>
		/// <param name="paretoApp"></param>
		/// <param name="scene"></param>
		/// <param name="pointsForLineUnderConstruction"></param>
		/// <param name="emptyApp"></param>
		protected virtual void RenderPointsToScene( ParetoChartAppearance paretoApp, SceneGraph scene, PrimitiveCollection pointsForLineUnderConstruction, EmptyAppearance emptyApp )
		{
			// Splits the points into runs of all-empty or all-non-empty points and draws each run
			// as its own polyline, so empty stretches can be styled apart.
			if ( pointsForLineUnderConstruction.Count > 0 )
			{
				DataPoint[] pointsArray = ( DataPoint[] ) pointsForLineUnderConstruction.ToArray( typeof( DataPoint ) );
				IAdvanceAxis x2 = this.Grid[ "X" ] as IAdvanceAxis;
				// Iin the loop below, build a series of lines, where each line is of
				//  consecutive empty or nonempty points determined by the mapper.
				//  Then, after determining each line, pass it off to a worker function.
				int index = 0;
				int linesCount = 0;
				ArrayList lines = new ArrayList();	// This holds the points, indexed by lines
				while ( index < pointsArray.Length )
				{
					PrimitiveCollection line = new PrimitiveCollection();
					lines.Add( line );
					bool currentStatus = pointsArray[ index ].Empty;
					bool stopAddPoints = false;	// Stop adding when at end of line.
					do
					{
						// A run ends at the last point or where the next point's emptiness
						// differs.
						if ( index == pointsArray.Length - 1 ||
							pointsArray[ index ].Empty != pointsArray[ index + 1 ].Empty )
						{
							stopAddPoints = true;
						}
						line.Add( pointsArray[ index ] );
						index++;
					}
					while ( stopAddPoints == false );

					if ( currentStatus == true ) // If this line is for blank points in the data chart...
					{
						// If there's a previous visible line, include its endpoint in this blank line
						//  so the blank line and the non-blank line to its left touch at a common point.
						if ( linesCount > 0 )
						{
							// An empty run after an earlier run borrows the point just before it,
							// so the two lines meet.
							int pointIndex = pointsForLineUnderConstruction.IndexOf( line[ 0 ] ) - 1;
							line.Insert( 0, pointsArray[ pointIndex ] );
						}
						// If there's another visible line to the right, include its initial point in this line.
						if ( index < pointsArray.Length )
						{
							// Also borrows the first point of the following run, so the empty line
							// joins to the right as well.
							line.Add( pointsArray[ index ] );
						}
					}
					DataPoint[] linePoints = new DataPoint[ line.Count ];
					line.CopyTo( linePoints );
					// A single point cannot form a line, but it still counts toward linesCount.
					if ( line.Count != 1 ) // A "line" is useless if it is just one point...
					{
						Polyline paretoLine = new Polyline( linePoints );
						this.AddLineToScene( paretoLine, currentStatus, scene, paretoApp, emptyApp );
					}
					linesCount++;
				}
			}
		}

		/// <summary>
		/// Adds a line (of empty or non-empty points) to the scene based on the layer's properties.
		/// </summary>
		/// <param name="line"></param>
		/// <param name="empty"></param>
		/// <param name="scene"></param>
		/// <param name="paretoApp"></param>
		/// <param name="emptyApp"></param>
		protected virtual void AddLineToScene( Polyline line, bool empty, SceneGraph scene, ParetoChartAppearance paretoApp, EmptyAppearance emptyApp )
		{
			if ( empty )	// The points making up this line are empty.
			{
				if ( this.NullHandling == NullHandling.DontPlot )
				{
					// With DontPlot empty runs draw nothing, not even the empty symbols.
					return;	// Empty data points should not appear at all -- not even symbols.
				}
				if ( emptyApp.EnablePE )
				{
					line.PE = emptyApp.PE.Clone();
				}
				else
				{
					line.PE = paretoApp.LinePE.Clone();
				}
				if ( emptyApp.EnableLineStyle )
				{
					line.lineStyle = emptyApp.LineStyle.Clone();
				}
				else
				{
					line.lineStyle = paretoApp.LineStyle.Clone();
				}
				// Only truly empty points get the symbol; the borrowed end points from
				// neighbouring runs are left out.
				ArrayList emptyPoints = new ArrayList();
				// Make a collection of just the empty points so the empty point
				//  symbol can be rendered...
				for ( int i = 0; i < line.points.Length; i++ )
				{
					if ( line.points[ i ] != null && line.points[ i ].Empty )
					{
						DataPoint pt = new DataPoint( line.points[ i ].point );
						emptyPoints.Add( pt );
					}
				}
				// Render the symbol if symbols are enabled.
				if ( emptyApp.EnablePoint )
				{
					DataPoint[] emptyPointsArray = new DataPoint[ emptyPoints.Count ];
					emptyPoints.CopyTo( emptyPointsArray );
					PointSet points;
					if ( emptyApp.PointStyle.Icon == SymbolIcon.Character )
					{
						points = new PointSet( emptyPointsArray, emptyApp.PointStyle.CharacterFont, emptyApp.PointStyle.Character );
					}
					else
					{
						points = new PointSet( emptyPointsArray, emptyApp.PointStyle.Icon, emptyApp.PointStyle.IconSize );
					}
					points.PE = emptyApp.PointPE.Clone();

					scene.Add( points );
				}
				// Empty lines get no hit testing or tooltip, matching empty columns.
				line.Caps = PCaps.Skin;
			}
			else
			{
				line.PE = paretoApp.LinePE.Clone();
				line.lineStyle = paretoApp.LineStyle.Clone();
				line.Caps = PCaps.HitTest | PCaps.Skin | PCaps.Tooltip;
			}

			line.Chart = ChartType.ParetoChart;
			line.Path = this.Path;
			// This overrides the ParetoChart type set just above with the core's chart type.
			line.Chart = this.ChartCore.ChartType;
			line.Layer = this;
			line.Column = line.Row = 0;
			scene.Add( line );
		}

		#region GetDataInvalidMessage

		/// <summary>
		/// Override GetDataInvalidMessage to specify how plot types that override IsPlotCompatible
		/// message the user when the assigned data is not supported.
		/// </summary>
		/// <returns>String containing a message about why the assigned data is not supported.</returns>
		public override string GetDataInvalidMessage()
		{
			return SR.GetString( "SR_1053" );
		}
		#endregion // GetDataInvalidMessage
	}
}
