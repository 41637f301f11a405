/*
 * Builds the scene primitives for column charts, either as clustered columns (one box per data
 * point, grouped by row) or as stacked columns (one column per row, its values piled on each
 * other). FillSceneGraph picks the path from Stacked. Each path reads the appearances, maps values
 * through the X and Y IAdvanceAxis of the grid, and builds Box primitives carrying row, column,
 * series and data point. It then interpolates empty points when the null handling asks for it,
 * gives empty boxes the empty appearance, and adds boxes and chart texts to the scene. Static
 * helpers sum row values for stack extents.
 */
using System;
using System.Collections;
using System.Drawing;
using Core = Infragistics.UltraChart.Core;

using Graphics = System.Drawing.Graphics;
using SR = Infragistics.UltraChart.Resources.SR;
using PA = Infragistics.UltraChart.Resources.Appearance;
using PrimitiveCollection = Infragistics.UltraChart.Core.Primitives.PrimitiveCollection;
using Infragistics.UltraChart.Resources;
using System.Globalization;
using Infragistics.UltraChart.Shared.Styles;
using Infragistics.UltraChart.Shared.Events;
using RESDFLT = Infragistics.UltraChart.Resources.Appearance;
using Infragistics.UltraChart.Core.Util;
using Infragistics.UltraChart.Data.Series;
using System.Drawing.Drawing2D;

namespace Infragistics.UltraChart.Core.Layers
{
	/// <summary>
	/// ColumnLayer
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(true)]
	public class ColumnLayer : ChartLayer
	{
		#region StackStyle accessor/mutator
		/// <summary>
		/// Holds the stack style read from the stack appearance on each stacked fill; only the
		/// stacked path sets or reads it.
		/// </summary>
		private UltraChart.Shared.Styles.StackStyle stackStyle;

		/// <summary>
		/// Lets the layer ID come from either the base ID or a fixed hybrid ID, chosen once in the
		/// constructor.
		/// </summary>
		private delegate string getLayerID();

		private getLayerID goGetLayerID;

		#endregion StackStyle accessor/mutator

		/// <summary>
		/// Rebuilds stacked boxes after null interpolation. Each box value holds the running total
		/// up to that box, so totals are first turned back into per-box increments. Those
		/// increments are interpolated, then laid end to end from the axis zero to give new
		/// rectangles. It serves both vertical (ColumnLayer) and horizontal layers and returns new
		/// Box objects with the source box's data copied over.
		/// </summary>
		internal static PrimitiveCollection InterpolatePrimitivesStacked(ChartLayer layer, UltraChart.Core.Primitives.PrimitiveCollection primitives, Type type, UltraChart.Shared.Styles.NullHandling nullHandling)
		{
            // Positions of null boxes or null values; the interpolator fills these slots.
            ArrayList nullIndices = new ArrayList();

            // first create a new set of ints where the      
            // values are cumulative ("stacked")      
            PrimitiveCollection stacked = new PrimitiveCollection();
            InterpolateValuesEventArgs interargs = new InterpolateValuesEventArgs();
            // One slot per primitive; slots at null indices stay unset until interpolation fills
            // them.
            interargs.Values = new object[primitives.Count];
            double val = 0;
            double stack = 0;

            for (int i = 0; i < primitives.Count; i++)
            {
                if (primitives[i] == null || primitives[i].Value == null)
                {
                    nullIndices.Add(i);
                    continue;
                }
                
                // TryParse leaves val at 0 when the text does not parse, so an unreadable value
                // counts as zero.
                double.TryParse(primitives[i].Value.ToString(), NumberStyles.Any, null, out val);
                // Subtracts the previous running total to get this box's own amount. Example:
                // totals 2, 5, null, 9 give 2, 3, unset, 4, because the null slot leaves stack at
                // 5.
                interargs.Values.SetValue(val - stack, i);
                double.TryParse(primitives[i].Value.ToString(), NumberStyles.Any, null, out stack);                
            }

            interargs.NullValueIndices = new int[nullIndices.Count];
            nullIndices.CopyTo(interargs.NullValueIndices);
            interargs.Type = type;
            
            // In design mode the user's interpolation event is not raised; simple interpolation is
            // used instead.
            if (nullHandling == NullHandling.InterpolateCustom && layer.ChartComponent.IsDesignMode())
                nullHandling = NullHandling.InterpolateSimple;

            // Any other null handling, such as Zero or DontPlot, also falls to simple
            // interpolation through the default label.
            switch (nullHandling) 
            {
                case NullHandling.InterpolateSimple:
                default:
                    interargs.Values = layer.InterpolateSimple(interargs);
                    break;
                case NullHandling.InterpolateCustom:
                    // give the user a chance to fill in its own values,
                    // pre-filling the Result set with our own interpolation
                    layer.ChartComponent.OnInterpolateValues(interargs);
                    break;
            }
			
            IAdvanceAxis xAxis = layer.Grid["X"] as IAdvanceAxis;
            IAdvanceAxis yAxis = layer.Grid["Y"] as IAdvanceAxis;

            // A single sign for the whole data set decides whether every box stacks upward or
            // downward from zero.
            bool isPositive = layer.ChartData.GetDataMax() > 0;
			
            // Running edges that start at the zero pixel; each box moves them by its own length,
            // so boxes are laid end to end in order.
            double destX = xAxis.Map(xAxis.Zero);
            double destY = yAxis.Map(yAxis.Zero);

            for (int i = 0; i < primitives.Count; i++) 
            {
                UltraChart.Core.Primitives.Box b = primitives[i] as UltraChart.Core.Primitives.Box;
                
				Rectangle destRect;
				if (layer is ColumnLayer) 
				{
                    double destZ, ydiff;
                    // Screen Y grows downward, so a positive amount moves the top edge up by ydiff
                    // pixels and the box's top is the new edge.
                    if (isPositive) {
                        ydiff = yAxis.Map(yAxis.Zero) - yAxis.Map(interargs.Values.GetValue(i)); ;
                        destZ = destY -= ydiff;
                    } else {
                        // For negative data the box starts at the current edge and the edge then
                        // moves down by the box height.
                        ydiff = yAxis.Map(interargs.Values.GetValue(i)) - yAxis.Map(yAxis.Zero); ;
                        destZ = destY;
                        destY += ydiff;
                    }
					destRect = new Rectangle(b.rect.Left, (int)destZ, b.rect.Width, (int)ydiff);
				} 
				else 
				{
                    // Horizontal layout for layers that are not ColumnLayer: X grows to the right,
                    // so positive amounts extend the edge rightward.
                    double destZ, xdiff;
                    if (isPositive) {
                        xdiff = xAxis.Map(interargs.Values.GetValue(i)) - xAxis.Map(xAxis.Zero);
                        destZ = destX += xdiff;
                    } else {
                        xdiff = xAxis.Map(xAxis.Zero) - xAxis.Map(interargs.Values.GetValue(i));
                        destZ = destX;
                        destX -= xdiff;
                    }
					// The left edge is the end minus the length; for negative data this is the old
					// edge minus xdiff.
					Int32 X = (Int32)(destZ - xdiff);
					destRect = new Rectangle(X, b.rect.Top, (int)xdiff, (int)b.rect.Height);
				}
				// A new box is built instead of moving the old one; every drawing field below is
				// copied so hit testing and paint still match the source.
				Core.Primitives.Box ret = new Core.Primitives.Box(destRect);
				ret.Series = b.Series;
				ret.DataPoint = b.DataPoint;
				ret.Row = b.Row;
				ret.Column = b.Column;
				ret.AccumulatedElementsValue = b.AccumulatedElementsValue;
				ret.Value = b.Value;
				ret.lineStyle = b.lineStyle;
				ret.PE = b.PE;
				ret.Chart = b.Chart;
				ret.Layer = b.Layer;
				ret.Empty = b.Empty;
				
				// Empty boxes keep only skin drawing, so they take no hit test and show no
				// tooltip.
				if (b.Empty) 
				{
                    ret.Caps = Primitives.PCaps.Skin;
				}
				else 
				{
					ret.Caps = b.Caps;
				}

				// add
				stacked.Add(ret);
			}
            
            return stacked;
        }

		/// <summary>
		/// Overrides the base primitive interpolation in order to put stacked valeus
		/// into the series
		/// </summary>
		/// <param name="primitives"></param>
		/// <param name="type"></param>
		/// <returns></returns>
		protected override UltraChart.Core.Primitives.PrimitiveCollection InterpolatePrimitives(UltraChart.Core.Primitives.PrimitiveCollection primitives, Type type)
        {
            // Only stacked layers need the running-total rebuild; clustered columns use the base
            // interpolation unchanged.
            if (this.Stacked)
                return InterpolatePrimitivesStacked(this, primitives, type, NullHandling);

            return base.InterpolatePrimitives (primitives, type);
        }

        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="component"></param>
        /// <param name="core"></param>
        public ColumnLayer(IChartComponent component, ChartCore core) : base(component, core)
        {
            // The standard ID is the default; a column line hybrid chart replaces it so this layer
            // reports the fixed hybrid ID.
            goGetLayerID = new getLayerID(this.getLayerStandardID);
            if (null != core && core.ChartType == UltraChart.Shared.Styles.ChartType.ColumnLineChart)
            {
                goGetLayerID = new getLayerID(this.getLayerHybridID);
            }
        }
		
		/// <summary>
		/// validate data
		/// </summary>
		protected override void ValidateDataForChart()
		{
			base.ValidateDataForChart ();
		}

		/// <summary>
		/// overrides the chart appearance accessor methods
		/// </summary>
		/// <returns></returns>
		public override Resources.Appearance.ChartAppearance GetAppearance()
		{
			// An appearance already set on the layer wins; chart type lookups below happen only
			// when the base returns null.
			Resources.Appearance.ChartAppearance appearance = base.GetAppearance ();
			if (null != appearance)
			{
				return appearance;
			}

			// Plain and stacked column charts use the column appearance; any other chart type is
			// assumed to be a column line chart and its column part is used.
			if (UltraChart.Shared.Styles.ChartType.Column == Core.ChartType ||
				UltraChart.Shared.Styles.ChartType.StackColumnChart == Core.ChartType)
			{
				return component.GetChartAppearance(UltraChart.Resources.Appearance.ChartAppearanceTypes.Column);
			}
			else
			{
				return ((UltraChart.Resources.Appearance.ColumnLineChartAppearance)((object)component.GetChartAppearance(UltraChart.Resources.Appearance.ChartAppearanceTypes.ColumnLine))).Column;
			}
		}

		/// <summary>
		/// get data invalidate message
		/// </summary>
		/// <returns></returns>
		public override string GetDataInvalidMessage()
		{
			// Stacked charts get a resource message formatted with the word Column; others get a
			// different fixed resource message.
			if (Stacked) 
			{
				return string.Format(SR.GetString("SR_1030"), "Column");
			}
			else 
			{
				return SR.GetString("SR_1012");
			}
		}

		/// <summary>
		/// get layer id method
		/// </summary>
		/// <returns></returns>
		private string getLayerStandardID()
		{
			return base.LayerID;
		}

		/// <summary>
		/// get layer id method
		/// </summary>
		/// <returns></returns>
		private string getLayerHybridID()
		{
			// Fixed ID used when the layer is part of a column line chart.
			return "00";
		}
		
		public override string LayerID
		{
			get
			{
				// Delegates to whichever getter the constructor picked, so in hybrid mode the
				// value stored by the setter is not what is returned.
				return goGetLayerID();
			}
			set
			{
				base.LayerID = value;
			}
		}

		/// <summary>
		/// Method responsible for filling the Primitive under the different chart styles
		/// </summary>
		public override void FillSceneGraph(SceneGraph scene)
		{
			// The stacked and clustered paths build different geometry; both call the base fill
			// first.
			if ( Stacked )
			{
				this.FillSceneGraphStacked( scene );
			}
			else
			{
				this.FillSceneGraphRegularAdvance( scene );
			}
		}

        /// <summary>
        /// Each row becomes one stacked column: positive values pile upward from zero in val, and
        /// negative values pile downward in incStackVal. With the Complete stack style, a per-row
        /// ratio scales the pile so that it spans the axis range.
        /// </summary>
        private void FillSceneGraphStacked(SceneGraph scene)
		{
			base.FillSceneGraph (scene);

            // filter out items from the output set that are outside of the
            // axis' Minimum and Maximum
            Resources.Appearance.DataAppearance dataAppearance = (UltraChart.Resources.Appearance.DataAppearance)component.GetChartAppearance(Resources.Appearance.ChartAppearanceTypes.Data);
            double min = dataAppearance.MinValue;
            double max = dataAppearance.MaxValue;
            bool useMinMax = dataAppearance.UseMinMax;
            Resources.Appearance.ColumnChartAppearance appearance = (Resources.Appearance.ColumnChartAppearance)GetAppearance();
			
            // The layer's null handling is refreshed from the appearance on every fill, and the
            // interpolation code reads it later.
            this.NullHandling = appearance.NullHandling;
			
			UltraChart.Resources.Appearance.StackAppearance sAppearance = (Resources.Appearance.StackAppearance)component.GetChartAppearance(Resources.Appearance.ChartAppearanceTypes.Stack);
			this.stackStyle = sAppearance.StackStyle;

			double dmin = this.data.GetDataMin();
			double dmax = this.data.GetDataMax();

			IAdvanceAxis xAxis = this.Grid["X"] as IAdvanceAxis;
			IAdvanceAxis yAxis = this.Grid["Y"] as IAdvanceAxis;

			// Without both advance axes nothing can be mapped, so nothing is added beyond the base
			// fill.
			if (null == xAxis || null == yAxis)
			{				
                return;
			}

			int rowcount = this.data.GetRowCount();
			int colcount = this.data.GetColumnCount();

            if (rowcount == 0 || colcount == 0)
                return;

            // Horizontal gap, in axis units, added after every row's column.
            int columnSpacing = appearance.ColumnSpacing;
			int additionalSpan = 0;

			// When all data is zero or below, dmin becomes the most negative row stack, for
			// example rows summing to -4 and -9 give -9.
			if (this.stackStyle == StackStyle.Complete && this.data.GetDataMax() <= 0 &&
				this.data.GetDataMin() <= 0)
			{
				dmax = this.data.GetDataMax();
				dmin = ColumnLayer._getLowestNegativeStack(this.data);
			}

			PrimitiveCollection stacked = new PrimitiveCollection();
			SeriesCollection sc = this.data as SeriesCollection;

			for (int rows = 0; rows < rowcount; rows++)
			{
				ISeries series = null;
				IProvideDataPoints pts = null;
				if (null != sc && sc.Count > rows)
				{
					series = sc[rows];
					if (null != series)
					{
						pts = series.GetPoints();
					}
				}

				// Two running totals per row, both starting at axis zero: val for positives,
				// incStackVal for negatives.
				object val = yAxis.Zero;
				object incStackVal = yAxis.Zero;
				double actualRatio = 1;
				double negativeRatio = 1;

				bool mixedSigns = dmin < 0 && dmax > 0;
				// Complete style scales each row by the axis span over its larger stack magnitude.
				// Example: axis 0 to 100 and a positive row sum of 40 give a ratio of 2.5, so the
				// column reaches 100.
				if (this.stackStyle == StackStyle.Complete)
				{
					double absVal = Math.Abs((double)yAxis.Maximum - (double)yAxis.Minimum);
					double externalLimit = Math.Max(Math.Abs( ColumnLayer._getPositiveStackForRow(this.data, rows)),
						Math.Abs( ColumnLayer._getNegativeStackForRow(this.data, rows)));
					actualRatio = absVal / externalLimit;
					negativeRatio = actualRatio;
					// With mixed signs the two directions scale separately. Example: axis -100 to
					// 100 with row sums 40 and -20 give ratios 2.5 and 5.
					if (mixedSigns)
					{
						actualRatio = (double)yAxis.Maximum / ColumnLayer._getPositiveStackForRow(this.data, rows);
						negativeRatio = (double)yAxis.Minimum / ColumnLayer._getNegativeStackForRow(this.data, rows);
					}
				}

				// Row r spans axis units r+span to r+span+1. With a column spacing of 1, rows sit
				// at 0–1, 2–3 and 4–5.
				Int32 xstart = (Int32)xAxis.Map((object)(rows + additionalSpan));	// map the string to the devXstart
				Int32 xend = (Int32)xAxis.Map((Object)(rows + additionalSpan + 1));
				Int32 iXWidth = xend - xstart;
				
				int doh = (int)yAxis.Map((object)0);
				Int32 yend = doh;
				Int32 ystart = doh;
				bool shouldHave = false;

				for (int cols = 0; cols < colcount; cols++)
				{
					Resources.Appearance.NumericDataPoint p = null;
					if (null != pts)
					{
						p = pts[cols] as Resources.Appearance.NumericDataPoint;
					}
					// Without series points the value is read straight from the data; a null
					// object value marks the point empty.
					if (null == p)
					{
						p = new UltraChart.Resources.Appearance.NumericDataPoint();
						p.Label = this.data.GetColumnLabel(cols) as string;
						p.Value =  this.data.GetValue(rows, cols);
						p.Empty = (null == this.data.GetObjectValue(rows, cols));
					} 

					// Zero only flags EmptyValues. The interpolating modes also set shouldHave so
					// the row is rebuilt after the loop. DontPlot still builds the box.
					if (p.Empty)
					{
						switch (this.NullHandling)
						{
							case NullHandling.Zero :
								this.EmptyValues = true;
								break;
							case NullHandling.DontPlot :
								break;
							case NullHandling.InterpolateSimple :
							case NullHandling.InterpolateCustom :
								this.EmptyValues = shouldHave = true;
								break;
						}
					}
					object stackVal;
					// Positive values grow val. ystart is the mapped old total (lower on screen)
					// and yend is the mapped new total (higher).
					if (p.Value > 0)
					{
						stackVal = yAxis.Add(val, p.Value);
						ystart = (int)yAxis.Map(yAxis.Multiply(val, actualRatio));
						yend = (int)yAxis.Map(yAxis.Multiply(stackVal, actualRatio));
						val = stackVal;
					}
					else
					{
						// Zero and negative values grow the negative pile. yend maps the pile
						// before this value (nearer zero) and ystart maps it after.
						stackVal = yAxis.Add (incStackVal, p.Value);
						yend = (int)yAxis.Map(yAxis.Multiply(incStackVal, negativeRatio));
						ystart = (int)yAxis.Map(yAxis.Multiply(stackVal, negativeRatio));
						incStackVal = stackVal;
					}
					
					// The box's top-left is at yend and its height is ystart minus yend, which is
					// positive in both branches because screen Y grows downward.
					Core.Primitives.Box chartBox = new Core.Primitives.Box(new Point(xstart, yend), iXWidth, ystart - yend);
					if (p.Empty)
					{
						chartBox.Empty = true;
						chartBox.Value = null;
						chartBox.Caps = Primitives.PCaps.Skin;
					}
					else
					{
						// The box value is the running total, not the point's own value; the
						// stacked interpolation relies on this.
						chartBox.Value = yAxis.NumericOf(stackVal);
						chartBox.Caps = Primitives.PCaps.HitTest | Primitives.PCaps.Skin | Primitives.PCaps.Tooltip;
					}
					chartBox.Row = rows;
					chartBox.Column = cols;
					chartBox.Chart = this.ChartCore.ChartType;
					chartBox.Layer = this;
					chartBox.DataPoint = p;
					chartBox.Series = series;
					chartBox.Path = Path;
					// Every box in the row gets the row's signed total of all values, as a float.
					chartBox.AccumulatedElementsValue = ColumnLayer.getStackedValueForColumnSeries(this.data, rows);
					stacked.Add(chartBox);
				}

				if (shouldHave)
				{
					// InterpolatePrimitives is virtual; with Stacked set it routes to
					// InterpolatePrimitivesStacked and returns a new collection.
					stacked = this.InterpolatePrimitives (stacked, typeof (Double));
				}

				// Map the primitives
				System.Collections.IEnumerator pclEnum = stacked.GetEnumerator();

				// With min/max enabled, the whole row is kept only if its negative pile stays at
				// or above min and its positive pile at or below max. In that case no chart text
				// is added.
				if ( useMinMax )
				{
					if ( yAxis.Compare(min, incStackVal) <= 0 && yAxis.Compare(max, val) >= 0 )
					{
						while (pclEnum.MoveNext() )
						{
							UltraChart.Core.Primitives.Box c =  (UltraChart.Core.Primitives.Box)pclEnum.Current;
							scene.Add(c);
						}
					}
				}
				else
				{
					while (pclEnum.MoveNext() )
					{
						UltraChart.Core.Primitives.Box c =  (UltraChart.Core.Primitives.Box)pclEnum.Current;
						scene.Add(c);
						// Every visible chart text whose row and column match this box is drawn
						// inside the box rectangle.
						for (int chartTexts = 0  ; chartTexts < appearance.ChartText.Count; chartTexts ++)
						{
							if ( appearance.ChartText[chartTexts].Match(c.Row, c.Column) && appearance.ChartText[chartTexts].Visible)
							{
								this.putText(c, scene, appearance.ChartText[chartTexts] , true);
							}
						}
					}
				}


				// PE and caps are set below for every box of the row, including boxes that were
				// filtered out by min/max.
				PA.EmptyAppearance emptyAppearance = ChartComponent.GetChartAppearance(UltraChart.Resources.Appearance.ChartAppearanceTypes.Empty) as UltraChart.Resources.Appearance.EmptyAppearance;

				// Reset the enumerator so we can start looking at it from the beginning again
				pclEnum.Reset();

				while (pclEnum.MoveNext() )
				{
					Core.Primitives.Box b =  (Core.Primitives.Box)pclEnum.Current;

					// With DontPlot, empty boxes are styled like normal ones; the other modes use
					// the empty appearance when one exists.
					if ( emptyAppearance != null && b.Empty && this.NullHandling != NullHandling.DontPlot )
					{
						if (emptyAppearance.EnablePE)
							b.PE = emptyAppearance.PE;
						else
							b.PE = this.GetBoxPE(b);
						
						if (emptyAppearance.EnableLineStyle)
							b.lineStyle = emptyAppearance.LineStyle;

						if (emptyAppearance.PointStyle != null && emptyAppearance.EnablePoint)
						{
							PA.NumericDataPoint dp = b.DataPoint as PA.NumericDataPoint;
							// The marker sits on the top edge for zero or positive values and on
							// the bottom edge for negatives; the top edge is used when the point
							// is not numeric.
							int ypos = dp != null ? dp.Value >= 0 ? b.rect.Top : b.rect.Bottom : b.rect.Top;
							Core.Primitives.DataPoint p = new Core.Primitives.DataPoint(b.rect.X + b.rect.Width / 2, ypos);
							Core.Primitives.PointSet points;
							// Icon None means a font character is drawn as the marker instead of a
							// symbol icon.
							if (emptyAppearance.PointStyle.Icon == UltraChart.Shared.Styles.SymbolIcon.None)
							{
								points = new Core.Primitives.PointSet(new Core.Primitives.DataPoint[] { p }, emptyAppearance.PointStyle.CharacterFont, emptyAppearance.PointStyle.Character);
							}
							else
							{
								points = new Core.Primitives.PointSet(new Core.Primitives.DataPoint[] { p }, emptyAppearance.PointStyle.Icon, emptyAppearance.PointStyle.IconSize);
							}
							points.PE = emptyAppearance.PointPE;
							scene.Add(points);
						}
                        // Empty boxes stay skin only, so they cannot be hit tested and show no
                        // tooltip.
                        b.Caps = Primitives.PCaps.Skin;
                    }
					else
					{
						b.PE = this.GetBoxPE(b);
                        b.Caps = Primitives.PCaps.HitTest | Primitives.PCaps.Skin | Primitives.PCaps.Tooltip;
                    }
				}
				// The same collection is reused for the next row, so this row's boxes must not be
				// added again.
				stacked.Clear();
				// Spacing grows only here, after each row's column is done.
				additionalSpan += columnSpacing;
			}
		}

        /// <summary>
        /// Returns the PE for the specified box
        /// </summary>
        /// <param name="box"></param>
        /// <returns></returns>
        private PA.PaintElement GetBoxPE( Core.Primitives.Box box )
        {
            return this.GetBoxPE(box, box.DataPoint, box.Series);
        }
        
        private PA.PaintElement GetBoxPE(Core.Primitives.Box box, IDataPoint point, ISeries series)
        {
            return this.GetPE(box, point, series);
        }

		/// <summary>
		/// Lays out every data point as its own box. The X axis is counted in units, one unit per
		/// point plus the gaps between columns and between series. Rows go in order, columns inside
		/// each row, and additionalSpan carries the gaps so far, so a point's X unit is its flat
		/// index plus that span.
		/// </summary>
		private void FillSceneGraphRegularAdvance(SceneGraph scene)
		{
			base.FillSceneGraph (scene);

			// filter out items from the output set that are outside of the
			// axis' Minimum and Maximum
			Resources.Appearance.DataAppearance dataAppearance = (Resources.Appearance.DataAppearance)component.GetChartAppearance(Resources.Appearance.ChartAppearanceTypes.Data);
			Resources.Appearance.ColumnChartAppearance appearance = (Resources.Appearance.ColumnChartAppearance)GetAppearance();
			this.NullHandling = appearance.NullHandling;

			double min = dataAppearance.MinValue;
			double max = dataAppearance.MaxValue;
			bool useMinMax = dataAppearance.UseMinMax;
			
			IAdvanceAxis xAxis = Grid["X"] as IAdvanceAxis;
            IAdvanceAxis yAxis = Grid["Y"] as IAdvanceAxis;

            if (null == xAxis || null == yAxis)
			{				
				return;
			}
			
			int rowcount = this.data.GetRowCount();
            int colcount = this.data.GetColumnCount();

			int seriesSpacing = appearance.SeriesSpacing;
            int columnSpacing = appearance.ColumnSpacing;

			// Total units needed. Example: 2 rows, 3 columns, series spacing 1, column spacing 1
			// give 6 + 1 + 4 = 11, and the last point of row 1 ends at unit 11.
			int maxLenHoriz = ( rowcount * colcount ) + ( (rowcount - 1) * seriesSpacing ) + ( (colcount - 1) * columnSpacing * rowcount);

			AxisRangeType rangeType = xAxis.RangeType;
			// Automatic range fits all units, and Custom applies the user range; other range types
			// leave the axis limits as they are.
			switch ( rangeType )
			{
				case AxisRangeType.Automatic:
					{		
						xAxis.Maximum = maxLenHoriz;
						xAxis.Minimum = 0;
						break;
					}
				case AxisRangeType.Custom:
					{
						xAxis.Maximum = xAxis.RangeMax;
						xAxis.Minimum = xAxis.RangeMin;
						break;
					}
			}

			object currVal = null ;
            int additionalSpan = 0;

            // take the Y axis into account; in the case of negative data, the origin
            // of the Y axis is higher than the lower edge of the plotting grid,
            // hence the Y axis 
            int originYpos = (int)Math.Round(yAxis.Map(yAxis.Zero));
			SeriesCollection sc = this.data as SeriesCollection;
			
			for (int rows = 0; rows < rowcount ; rows++)
			{
				currVal = null;
				UltraChart.Core.Primitives.PrimitiveCollection primdata = new Core.Primitives.PrimitiveCollection();

				object[] yData = new object[colcount];
				bool shouldHave = false;
				IProvideDataPoints pts = null;

                ISeries s;
                if (sc != null)
                {
                    // A missing or null series skips the row entirely, with no boxes and no series
                    // spacing added for it.
                    if(sc.Count <= rows || sc[rows] == null)
                        continue;

                    s = sc[rows];
                    pts = s.GetPoints();
                    // The environment entries set here and below are the keywords that label
                    // formatting in putText replaces.
                    this.Core.Environment["SERIES_LABEL"] = s.Label;
                }
                else
                {
                    s = new PA.NumericSeries();
                    object label = this.ChartData.GetRowLabel( rows );
                    if (label != null)
                    {
                        this.Core.Environment["SERIES_LABEL"] = s.Label = label.ToString();
                    }
                }

				// assign a user-placeholder
				this.Core.Environment["DATA_ROW"] = rows;
				
				for (int columns = 0; columns < colcount ; columns++)
				{			
                    // assign a user-placeholder
                    this.Core.Environment["DATA_COLUMN"] = columns;

                    // Flat index of the point across all rows, before spacing is added.
                    int datapoint = rows * colcount + columns;
					// A point is skipped only when both of its edges are clipped by the axis; the
					// column spacing below is still applied.
					if (xAxis.ItemVisible((datapoint + 1 + additionalSpan)) || xAxis.ItemVisible((datapoint + additionalSpan)))	// not clipped altogether	
					{
						// Edges are rounded rather than truncated, so adjacent boxes do not drift
						// apart by a pixel.
						Int32 xstart = (Int32) Math.Round(xAxis.Map((object)(double)(datapoint + additionalSpan))); // map the string to the devXstart
						Int32 xend = (Int32) Math.Round(xAxis.Map((Object)(double)(datapoint + additionalSpan + 1))); // map the string to the devXstart

						Resources.Appearance.NumericDataPoint p = null;
						if (null != pts)
						{
							p = pts[columns] as Resources.Appearance.NumericDataPoint;
							if (null != p)
							{
								if (p.Empty)
								{
									switch (this.NullHandling)
									{
										case NullHandling.Zero :
											this.EmptyValues = true;
											break;
										case NullHandling.DontPlot :
											// The continue skips the rest of the column body,
											// including value labels. The column spacing is
											// still applied before it.
											if ( columns != colcount - 1 )
												additionalSpan += columnSpacing;
											continue;
										case NullHandling.InterpolateSimple :
										case NullHandling.InterpolateCustom :
											this.EmptyValues = shouldHave = true;
											break;
									}
								}
							}
							else
							{
								// A point that is not numeric is skipped, still taking its slot
								// and spacing.
								if ( columns != colcount - 1 )
									additionalSpan += columnSpacing;
								continue;
							}
						}
						else
						{
							// Without series points the value is read from the data grid and a
							// null object marks the point empty.
							p = new UltraChart.Resources.Appearance.NumericDataPoint();
							p.Label = this.data.GetColumnLabel(columns) as string;
							currVal = this.data.GetObjectValue(rows, columns);
							yData[columns] = currVal;
							if (currVal == null)
							{
								p.Empty = true;
								switch (this.NullHandling)
								{
									case NullHandling.Zero :
										this.EmptyValues = true;
										break;
									case NullHandling.DontPlot :
										if ( columns != colcount - 1 )
											additionalSpan += columnSpacing;
										continue;
									case NullHandling.InterpolateSimple :
									case NullHandling.InterpolateCustom :
										this.EmptyValues = shouldHave = true;
										break;
								}
							}
							p.Value =  this.data.GetValue(rows, columns);
						}

                        // Mapped pixel of the value; below originYpos on screen means a negative
                        // value.
                        int ypos = (int)Math.Round(yAxis.Map((object)p.Value));
                        UltraChart.Core.Primitives.Box chartBox = null;
                        
						// Negative value: the box top is the larger of the zero pixel and the
						// MapMaximum pixel, and it hangs downward from there.
						if (ypos > originYpos)
						{
							chartBox = new Core.Primitives.Box(new Rectangle(xstart, (Int32) Math.Max(originYpos, yAxis.MapMaximum), xend - xstart, ypos - Math.Max(originYpos, innerBounds.Top)));
						}
						else
						{
							// Positive value: the box runs from ypos down to the zero pixel, or to
							// the MapMinimum pixel if that is higher. For example, with an axis
							// from 10 to 100 it stops at the plot bottom.
							chartBox = new Core.Primitives.Box(new Rectangle(xstart, ypos, xend - xstart, (Int32) Math.Min(originYpos, yAxis.MapMinimum) - ypos));
						}
						
						if (p.Empty)
						{
							chartBox.Empty = true;
							chartBox.Value = null;
						}
						else
						{
							chartBox.Value = p.Value;
						}
						chartBox.Row = rows;
						chartBox.Column = columns;
						chartBox.Chart = this.ChartCore.ChartType;
						chartBox.Layer = this;
						chartBox.DataPoint = p;
						chartBox.Series = s;

						// With min/max on, a box outside the range is dropped, but the chart texts
						// below are still added for it.
						if (useMinMax)
						{
						
							if ( min <= p.Value && max >= p.Value )
							{
								primdata.Add(chartBox);
							}
						}
						else
						{
							primdata.Add(chartBox);
						}

						for (int chartTexts = 0  ; chartTexts < appearance.ChartText.Count; chartTexts ++)
						{
							if ( appearance.ChartText[chartTexts].Match(rows, columns) && appearance.ChartText[chartTexts].Visible)
							{
								this.putText(chartBox, primdata, appearance.ChartText[chartTexts], false);
							}
						}
					}
					
					// Column spacing goes between columns of a row, never after the last; series
					// spacing follows the row.
					if ( columns != colcount - 1 )
					{
						additionalSpan += columnSpacing;
					}
				}
				
				// Interpolation runs on the row's primitives, chart texts included; for this path
				// the base method handles them.
				if (shouldHave)
				{
					primdata = this.InterpolatePrimitives (primdata, typeof (Double));
				}
				
				PA.EmptyAppearance emptyAppearance = ChartComponent.GetChartAppearance(UltraChart.Resources.Appearance.ChartAppearanceTypes.Empty) as UltraChart.Resources.Appearance.EmptyAppearance;

				// iterate the primitives to state the final size (for hit-testing)
				foreach (UltraChart.Core.Primitives.Primitive p in primdata)
				{
					Core.Primitives.Box b = p as Core.Primitives.Box;
					if ( b != null )
					{
                        // put a point on zero or no-value points, if enabled
                        if (emptyAppearance != null && b.Empty)
                        {
                            if (emptyAppearance.EnablePE)
                                b.PE = emptyAppearance.PE;
                            else
                                b.PE = this.GetBoxPE(b);

                            if (emptyAppearance.EnableLineStyle)
                                b.lineStyle = emptyAppearance.LineStyle;

                            if (emptyAppearance.PointStyle != null && emptyAppearance.EnablePoint)
                            {
                                // Empty markers go on the bottom edge when the box starts at or
                                // below the zero line, otherwise on the top edge.
                                int ypos = b.rect.Y >= Math.Floor(yAxis.Map(yAxis.Zero)) ? b.rect.Bottom : b.rect.Top;
                                Core.Primitives.DataPoint dp = new Core.Primitives.DataPoint(b.rect.X + b.rect.Width / 2, ypos);
                                Core.Primitives.PointSet points;
                                if (emptyAppearance.PointStyle.Icon == UltraChart.Shared.Styles.SymbolIcon.None)
                                {
                                    points = new Core.Primitives.PointSet(
                                        new Core.Primitives.DataPoint[] { dp },
                                        emptyAppearance.PointStyle.CharacterFont,
                                        emptyAppearance.PointStyle.Character);
                                }
                                else
                                {
                                    points = new Core.Primitives.PointSet(
                                        new Core.Primitives.DataPoint[] { dp },
                                        emptyAppearance.PointStyle.Icon,
                                        emptyAppearance.PointStyle.IconSize);
                                }
                                points.PE = emptyAppearance.PointPE;
                                scene.Add(points);
                            }
                            // Empty boxes are drawn but not hit tested and show no tooltip.
                            b.Caps = Primitives.PCaps.Skin;
                        }
                        else
                        {
                            b.PE = this.GetBoxPE(b);
                            b.Caps = Primitives.PCaps.HitTest | Primitives.PCaps.Skin | Primitives.PCaps.Tooltip;
                        }
					}
				}
				
				
				// Boxes and their chart texts go into the scene together, in row order.
				Primitives.Primitive[] pa = (Primitives.Primitive []) primdata.ToArray ( typeof (Primitives.Primitive));
				scene.AddRange(pa);
				// Series spacing after each drawn row separates the row groups on the X axis.
				additionalSpan += seriesSpacing;
			}	
		}

		/// <summary>
		/// Builds one chart text for a box. Box and point values go into the environment, the
		/// format string's keywords are replaced, and the text is placed inside the box when
		/// stacked, or above or below it otherwise. The text is pushed up if it would pass the
		/// inner bottom.
		/// </summary>
		private void putText(Core.Primitives.Box b1, IList scene , Resources.Appearance.ChartTextAppearance chartTextAppearance , bool stacked)
		{
			int x = 0 , y = 0;

            string itemFormatString = chartTextAppearance.ItemFormatString;
            // For stacked boxes DATA_VALUE is the running total, while DATA_VALUE_ITEM stays the
            // point's own value.
            ChartCore.Environment["DATA_VALUE"] = b1.Value;
            if (b1.DataPoint != null)
            {
                if (b1.DataPoint is UltraChart.Resources.Appearance.NumericDataPoint)
                    ChartCore.Environment["DATA_VALUE_ITEM"] = ((UltraChart.Resources.Appearance.NumericDataPoint)b1.DataPoint).Value;
                ChartCore.Environment["ITEM_LABEL"] = b1.DataPoint.Label;
            }
            if (b1.Series != null)
                ChartCore.Environment["SERIES_LABEL"] = b1.Series.Label;

            string txt = LabelFormatter.replaceKeywords(this.Core.Environment, itemFormatString);
            
            SizeF sizef = Platform.GetStringSizePixels(txt, chartTextAppearance.ChartTextFont);
			
            UltraChart.Shared.Styles.LabelStyle labelStyle = new UltraChart.Shared.Styles.LabelStyle();
            labelStyle.Font = chartTextAppearance.ChartTextFont;
            labelStyle.FontColor = chartTextAppearance.FontColor;
            labelStyle.VerticalAlign = chartTextAppearance.VerticalAlign;
            
            labelStyle.HorizontalAlign = chartTextAppearance.HorizontalAlign;
            labelStyle.ClipText = false;

			Core.Primitives.Text text;


			if (stacked)
			{
				// Stacked labels take the box rectangle as their bounds, so alignment happens
				// within the box.
				text = new Core.Primitives.Text (b1.rect,txt, labelStyle );
			}
			else
			{
				// Non-stacked labels are anchored at the horizontal center of the box.
				x = b1.rect.X + b1.rect.Width /2 ;
                Resources.Appearance.ColumnChartAppearance appearance = (Resources.Appearance.ColumnChartAppearance)GetAppearance();
                
                bool setXAboveBox = true;
                // Outside always puts the label at the box bottom; Dynamic does so only for
                // negative numeric points; other alignments keep it at the box top.
                switch( appearance.ChartTextValueAlignment )
                {
                    case PA.ValueAlignment.Outside:
                        setXAboveBox = false;
                        break;
                    case PA.ValueAlignment.Dynamic:
                        UltraChart.Resources.Appearance.NumericDataPoint point = b1.DataPoint as UltraChart.Resources.Appearance.NumericDataPoint;
                        if ( point != null && point.Value < 0 )
                            setXAboveBox = false;
                        break;
                }
                if ( setXAboveBox )
                {
                    y = b1.rect.Y;
                }
                else
                {
                    // From the bottom edge, Near moves the anchor up by one rounded-up text
                    // height, and Far moves it down by the same amount.
                    y = b1.rect.Bottom;
                    int height = (int)(Math.Ceiling(sizef.Height));
                    switch ( chartTextAppearance.VerticalAlign )
                    {
                        case StringAlignment.Near:
                            y = y - height;
                            break;
                        case StringAlignment.Center:
                            break;
                        case StringAlignment.Far:
                            y = y + height;
                            break;
                    }
                }
                
				Point p = new Point(x, y);
                
                text = new Core.Primitives.Text(p, txt, labelStyle);
			}

			// in order to make sure that the text is NOT past the bottom of main chart 
			// need to add logic right here.
            Rectangle actualTextBounds = text.GetActualBounds();
            // A label that would end below the inner bounds is shifted up by the overflow, keeping
            // its X.
            if (innerBounds.Bottom < actualTextBounds.Bottom)
            {
                text.bounds.Offset(0, innerBounds.Bottom - actualTextBounds.Bottom);
            }

			scene.Add(text);
		}

		/// <summary>
		/// _getPositiveStackForRow
		/// </summary>
		/// <param name="data"></param>
		/// <param name="rowno"></param>
		/// <returns></returns>
		internal static double _getPositiveStackForRow(UltraChart.Data.IChartData data, int rowno)
		{
			// Sum of the row's positive values only; 0 when the row has none, for example 3, -2, 5
			// give 8.
			double res = 0;
			for (int i = 0;  i < data.GetColumnCount(); i++)
			{
				double val = data.GetValue(rowno, i);
				if (val > 0)
				{
					res += val;
				}
			}
			return res;
		}

		/// <summary>
		/// _getNegativeStackForRow
		/// </summary>
		/// <param name="data"></param>
		/// <param name="rowno"></param>
		/// <returns></returns>
		internal static double _getNegativeStackForRow(UltraChart.Data.IChartData data, int rowno)
		{
			// Sum of the row's negative values only; 0 when the row has none, for example 3, -2,
			// -1 give -3.
			double res = 0;
			for (int i = 0;  i < data.GetColumnCount(); i++)
			{
				double val = data.GetValue(rowno, i);
				if (val < 0)
				{
					res += val;
				}
			}
			return res;
		}

		/// <summary>
		/// _getHighestPositiveStack
		/// </summary>
		/// <param name="data"></param>
		/// <returns></returns>
		internal static double _getHighestPositiveStack(UltraChart.Data.IChartData data)
		{
			// Largest positive-only row sum, never below 0.
			double maxAtSpot = 0;
			for (int i = 0 ; i < data.GetRowCount() ; i++)
			{
				double tempVal = 0;
				for (int j = 0 ; j < data.GetColumnCount(); j++)
				{
					double nextVal = data.GetValue(i,j);
					if (nextVal > 0)
						tempVal += nextVal;
				}
				if (tempVal > maxAtSpot)
				{
					maxAtSpot = tempVal;
				}
			}
			return maxAtSpot;
		}

		/// <summary>
		/// _getLowestNegativeStack
		/// </summary>
		/// <param name="data"></param>
		/// <returns></returns>
		internal static double _getLowestNegativeStack(UltraChart.Data.IChartData data)
		{
			// Most negative negative-only row sum, never above 0; for rows summing to -4 and -9 it
			// is -9.
			double minAtSpot = 0;
			for (int i = 0 ; i < data.GetRowCount() ; i++)
			{
				double tempVal = 0;
				for (int j = 0 ; j < data.GetColumnCount(); j++)
				{
					double nextVal = data.GetValue(i,j);
					if (nextVal < 0)
						tempVal += nextVal;
				}
				if (tempVal < minAtSpot)
				{
					minAtSpot = tempVal;
				}
			}
			return minAtSpot;
		}

		/// <summary>
		/// getStackedValueForColumnSeries
		/// </summary>
		/// <param name="data"></param>
		/// <param name="rowno"></param>
		/// <returns></returns>
		internal static float getStackedValueForColumnSeries(UltraChart.Data.IChartData data, int rowno)
		{
			// Signed total of all the row's values as a float, so 3, -2, 5 give 6.
			float total = 0;
			for (int i = 0 ; i < data.GetColumnCount(); i++)
			{
				total += (float)data.GetValue(rowno, i);
			}
			return total;
		}

		/// <summary>
		/// getStackedMaxSeries
		/// </summary>
		/// <param name="data"></param>
		/// <returns></returns>
		internal static float getStackedMaxSeries(UltraChart.Data.IChartData data)
		{
			// Largest signed row total, floored at 0; totals -5 and -2 give 0.
			float maxAtSpot = 0;
			for (int i = 0 ; i < data.GetRowCount() ; i++)
			{
				float tempVal = 0;
				for (int j = 0 ; j < data.GetColumnCount(); j++)
				{
					tempVal += (float)data.GetValue(i,j);
				}
				if (tempVal > maxAtSpot)
				{
					maxAtSpot = tempVal;
				}
			}
			return maxAtSpot;
		}

		/// <summary>
		/// getStackedMinSeries
		/// </summary>
		/// <param name="data"></param>
		/// <returns></returns>
		internal static float getStackedMinSeries(UltraChart.Data.IChartData data)
		{
			// Starts from the maximum so any row total replaces it, giving the smallest signed row
			// total. Totals 5, -3, 8 give -3, and 0 is returned when there are no rows.
			float maxAtSpot = ColumnLayer.getStackedMaxSeries(data);
			for (int i = 0 ; i < data.GetRowCount() ; i++)
			{
				float tempVal = 0;
				for (int j = 0 ; j < data.GetColumnCount(); j++)
				{
					tempVal += (float)data.GetValue(i,j);
				}
				if (tempVal < maxAtSpot)
				{
					maxAtSpot = tempVal;
				}
			}
			return maxAtSpot;
		}

		/// <summary>
		/// getStackedMinNegativeSeries
		/// </summary>
		/// <param name="data"></param>
		/// <returns></returns>
		internal static float getStackedMinNegativeSeries(UltraChart.Data.IChartData data)
		{
			// Smaller of the single smallest value and the smallest row total. Rows [2, -4] and
			// [-1, -1] give -4, below both totals of -2.
			float maxAtSpot = (float)data.GetDataMin();
			for (int i = 0 ; i < data.GetRowCount() ; i++)
			{
				float tempVal = 0;
				for (int j = 0 ; j < data.GetColumnCount(); j++)
				{
					tempVal += (float)data.GetValue(i,j);
				}
				if (tempVal < maxAtSpot)
				{
					maxAtSpot = tempVal;
				}
			}
			return maxAtSpot;
		}

		/// <summary>
		/// getStackedMaxNegativeSeries
		/// </summary>
		/// <param name="data"></param>
		/// <returns></returns>
		internal static float getStackedMaxNegativeSeries(UltraChart.Data.IChartData data)
		{
			// Seeds with row 0's total, so unlike getStackedMaxSeries there is no 0 floor; totals
			// -5 and -2 give -2.
			float maxAtSpot = 0;
			for (int j = 0 ; j < data.GetColumnCount(); j++)
			{
				maxAtSpot += (float)data.GetValue(0,j);
			}
			for (int i = 0 ; i < data.GetRowCount() ; i++)
			{
				float tempVal = 0;
				for (int j = 0 ; j < data.GetColumnCount(); j++)
				{
					tempVal += (float)data.GetValue(i,j);
				}
				if (tempVal > maxAtSpot)
				{
					maxAtSpot = tempVal;
				}
			}
			return maxAtSpot;
		}
	}
}
