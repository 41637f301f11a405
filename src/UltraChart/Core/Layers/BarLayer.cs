/*
 * Builds the scene graph for a horizontal bar chart in which each data row becomes bars along the
 * Y axis and cell values set bar lengths along X. FillSceneGraph picks one of two paths through
 * Stacked: the regular path draws one bar per cell in its own Y slot, and the stacked path joins a
 * row's cells end to end into a single bar. Both paths read cells from a SeriesCollection or from
 * the data grid, handle empty cells by NullHandling, interpolate a row when asked, then style
 * boxes with GetBoxPE or the empty appearance. putText adds the optional chart text labels.
 */
using System;
using System.Collections;
using System.Drawing;
using Infragistics.UltraChart.Core.Primitives;
using Infragistics.UltraChart.Core.Util;
using Infragistics.UltraChart.Data.Series;
using Infragistics.UltraChart.Resources;
using Infragistics.UltraChart.Resources.Appearance;
using Infragistics.UltraChart.Shared.Styles;


namespace Infragistics.UltraChart.Core.Layers
{
	[System.Runtime.InteropServices.ComVisible(true)]
	public class BarLayer : ChartLayer
	{
        /// <summary>
        /// Read from the stack appearance on every stacked fill. Complete stretches each row's
        /// segments to span the X range.
        /// </summary>
        private StackStyle stackStyle;


        /// <summary>
        /// Stacked layers pass empty-box interpolation to ColumnLayer's stacked routine with the
        /// current NullHandling. Other layers use the base behaviour.
        /// </summary>
        protected override PrimitiveCollection InterpolatePrimitives(PrimitiveCollection primitives, Type type)
        {
            if (Stacked)
                
                return ColumnLayer.InterpolatePrimitivesStacked(this,primitives, type, NullHandling);
            return base.InterpolatePrimitives(primitives, type);
        }

        public BarLayer(IChartComponent component, ChartCore core) : base(component, core)
		{
		}

		/// <summary>
		/// An appearance found by the base class wins. Otherwise the component's Bar appearance is
		/// used.
		/// </summary>
		public override ChartAppearance GetAppearance()
		{
			ChartAppearance appearance = base.GetAppearance();
			if (appearance != null)
				return appearance;
			return component.GetChartAppearance(ChartAppearanceTypes.Bar);
		}

		
		protected override void ValidateDataForChart()
		{
			base.ValidateDataForChart();
		}

		/// <summary>
		/// Stacked charts get a formatted resource message with "Bar" inserted. Non-stacked charts
		/// get a fixed resource string.
		/// </summary>
		public override string GetDataInvalidMessage()
		{
            if(Stacked)
                return String.Format(SR.GetString("SR_1030"), "Bar");
			return SR.GetString("SR_1008");
		}

		public override void FillSceneGraph(SceneGraph scene)
		{
			if (Stacked)
				FillSceneGraphStacked(scene);
            else
                FillSceneGraphRegularAdvance(scene);
		}

		
		/// <summary>
		/// Each row is a group of bars and each column one bar in its own Y slot. The slot is
		/// row*columnCount+col plus an offset that grows by BarSpacing between columns and by
		/// SeriesSpacing after each row. Example with 2 columns, BarSpacing 1 and SeriesSpacing 2:
		/// row 0 uses slots 0 and 2; offset then becomes 3, so row 1 uses slots 5 and 7.
		/// </summary>
		private void FillSceneGraphRegularAdvance(SceneGraph scene)
		{
			base.FillSceneGraph(scene);

			DataAppearance data_app = component.GetChartAppearance(ChartAppearanceTypes.Data) as DataAppearance;

			double minValues = data_app.MinValue;
			double maxValues = data_app.MaxValue;
			bool useMinMax = data_app.UseMinMax;

			BarChartAppearance app = GetAppearance() as BarChartAppearance;
			// Copied on each fill so the switches below and InterpolatePrimitives use the current
			// setting.
			NullHandling = app.NullHandling;
			IAdvanceAxis X		= Grid["X"] as IAdvanceAxis;
			IAdvanceAxis Y		= Grid["Y"] as IAdvanceAxis;
			if (X == null || Y == null)
				return;

			int rowCount = data.GetRowCount();
			int columnCount = data.GetColumnCount();
			
			int seriesSpacing = app.SeriesSpacing;
			int barSpacing = app.BarSpacing;
			
			object val = null;
			int offset = 0;

			SeriesCollection seriesCollection = data as SeriesCollection;

			for (int row=0; row < rowCount; row++)
			{
				ISeries series = null;
				IProvideDataPoints points = null;
				// Series points are used only when data is a SeriesCollection holding a series for
				// this row. Otherwise every cell is read from the data grid below.
				if (seriesCollection != null && seriesCollection.Count > row)
				{
					series = seriesCollection[row];
					points = series.GetPoints();
				}

				// Holds the current cell's raw value. It is null for an empty cell, and that later
				// marks the box as empty.
				val = null;
				
				PrimitiveCollection boxes = new PrimitiveCollection();
				// Set when an empty cell in this row uses an interpolating NullHandling. The flag
				// causes one InterpolatePrimitives pass over the whole row.
				bool interpolate = false;
				for (int col=0; col < columnCount; col++)
				{

					// putText formats labels against Core.Environment, so the current row and
					// column are published here first.
					Core.Environment["DATA_COLUMN"] = col;
					Core.Environment["DATA_ROW"] = row;



					NumericDataPoint dataPoint = null;

					if (points != null)
					{
						dataPoint = points[col] as NumericDataPoint;
						if (dataPoint != null)
						{
							// For an empty series point, Zero plots it at 0 and DontPlot skips the
							// cell through continue. The interpolating modes leave the value for
							// InterpolatePrimitives.
							if (dataPoint.Empty)
							{
								val = null;
								switch (NullHandling)
								{
									case NullHandling.Zero:
										EmptyValues = true;
										dataPoint.Value = 0.0;
										break;
									case NullHandling.DontPlot:
										continue;
									case NullHandling.InterpolateSimple:
									case NullHandling.InterpolateCustom:
										EmptyValues = interpolate = true;
										break;
									default:
										break;
								}
							}
							else
							{
								val = dataPoint.Value;
							}
						}
					}

					int val2 = row * columnCount + col;

					// The bar is built if either edge of its slot is visible on Y, so bars partly
					// inside the visible range are kept.
					if (Y.ItemVisible(val2 + 1 + offset) || Y.ItemVisible(val2 + offset))
					{
						// The slot start gives toPt and the next slot gives fromPt. The rectangle
						// uses fromPt as its top and toPt - fromPt as its height.
						int toPt = (int)Math.Round(Y.Map(val2 + offset));
						int fromPt = (int)Math.Round(Y.Map((val2 + offset) + 1));

						// When there is no series point, one is built from the grid. Value starts
						// at 0, so an empty cell under a non-Zero mode still gets a bar of zero
						// length.
						if (dataPoint == null)
						{
							dataPoint = new NumericDataPoint();
							val = data.GetObjectValue(row, col);
							dataPoint.Label = data.GetColumnLabel(col) as String;
							dataPoint.Value = 0.0;
							if (val == null)
							{
								dataPoint.Empty = true;
								switch (NullHandling)
								{
									case NullHandling.Zero:
										EmptyValues = true;
										dataPoint.Value = 0.0;
										break;
									case NullHandling.DontPlot:
										continue;
									case NullHandling.InterpolateSimple:
									case NullHandling.InterpolateCustom:
										EmptyValues = interpolate = true;
										break;
									default:
										break;
								}
							}
							else
							{
								dataPoint.Value = data.GetValue(row, col);
							}
						}

						// The bar's base is the pixel for X.Zero, raised to at least MapMinimum.
						// For example, if zero maps to 40 and MapMinimum is 50, the base is 50.
						int fromValue = Math.Max((int)Math.Round(X.Map(X.Zero)),(int)X.MapMinimum);
						int toValue = (int)Math.Round(X.Map(dataPoint.Value));

						Box b1 = null;
							
						// Negative values reach left from the base, and others reach right.
						// Example: base 100 with the value mapping to 60 gives a rectangle at x 60
						// that is 40 wide.
						if (dataPoint.Value < 0)
						{
							b1 = new Box(new Rectangle(toValue, fromPt, fromValue - toValue, toPt - fromPt));
						}
						else
						{
							b1 = new Box(new Rectangle(fromValue, fromPt, toValue - fromValue, toPt - fromPt));
						}

						b1.DataPoint = dataPoint;
						b1.Series = series;
						// An empty cell gets only Skin caps and a null Value, so it has no hit
						// test or tooltip.
						if (val == null)
						{
							b1.Empty = true;
							b1.Value = null;
							b1.Caps = PCaps.Skin;
						}
						else
						{
							b1.Caps = PCaps.HitTest | PCaps.Skin | PCaps.Tooltip;
							b1.Value = dataPoint.Value;
						}
						b1.DataPoint = dataPoint;
						b1.Row = row;
						b1.Column = col;
						b1.Chart = ChartCore.ChartType;
						b1.Layer = this;

						// With UseMinMax, only bars whose value lies within MinValue..MaxValue are
						// added. The chart text loop below still runs for a bar filtered out here.
						if (useMinMax)
						{

							if (minValues <= dataPoint.Value && maxValues >= dataPoint.Value)
							{
								boxes.Add(b1);
							}

						}
						else
						{
							boxes.Add(b1);
						}

						// Each visible ChartText entry that matches this row and column adds a
						// label to the same boxes collection, placed relative to b1.
						for(int i = 0; i < app.ChartText.Count ;i++)
						{
							
							if(app.ChartText[i].Match(row,col))
							{
								if (app.ChartText[i].Visible)
									putText(b1,boxes,app.ChartText[i],false);
							}

						}
					}

					// A DontPlot empty cell leaves through continue before this point, so that
					// column adds no BarSpacing.
					if (col != columnCount - 1)
						offset += barSpacing;
				}

				if (interpolate)
					boxes = InterpolatePrimitives(boxes, typeof(double));

				EmptyAppearance emptyApp = ChartComponent.GetChartAppearance(ChartAppearanceTypes.Empty) as EmptyAppearance;

				// Label primitives are not Boxes and pass through unchanged.
				foreach (Primitive pr in boxes)
				{
					Box box = pr as Box;

					if (box != null)
					{
						if (emptyApp != null && box.Empty )
						{

							// An empty box takes the empty appearance's PE when that is enabled.
							// Otherwise it is painted like a normal box.
							if (emptyApp.EnablePE)
							{

								box.PE = emptyApp.PE;
							}
							else
							{
								box.PE = GetBoxPE(box);
							}

							if (emptyApp.EnableLineStyle)
							{
								box.lineStyle = emptyApp.LineStyle;
							}

							// The empty marker sits at the bar's outer end, vertically centred.
							// That end is the left edge when the bar starts left of zero's pixel,
							// and the right edge otherwise.
							if (emptyApp.PointStyle != null &&  emptyApp.EnablePoint)
							{
								int DP;

								if (box.rect.Left < Math.Floor(X.Map(X.Zero)))
								{
									DP = box.rect.Left;
								}
								else
								{
									DP = box.rect.Right;
								}


								DataPoint dp = new DataPoint(DP,box.rect.Top+box.rect.Height/2);

								PointSet set;

								if (emptyApp.PointStyle.Icon == SymbolIcon.None)
								{
									set = new PointSet(new DataPoint[]{dp},emptyApp.PointStyle.CharacterFont,emptyApp.PointStyle.Character);
								}
								else
								{
									set = new PointSet(new DataPoint[]{dp},emptyApp.PointStyle.Icon,emptyApp.PointStyle.IconSize);
								}


								set.PE = emptyApp.PointPE;
								scene.Add(set);
							}

							box.Caps = PCaps.Skin; // don't make an outline shape


						}
						else
						{
							box.PE = GetBoxPE(box);
							box.Caps = PCaps.HitTest | PCaps.Skin | PCaps.Tooltip;
						}


						
					}
				}

				


				// The row's boxes and labels go into the scene together, after styling.
				scene.AddRange(boxes.ToArray(typeof(Primitive)) as Primitive[]);

				offset += seriesSpacing;
			}

		}

		/// <summary>
		/// Each row is a single bar, and its columns are segments stacked from X.Zero. Positive
		/// values stack rightward on one running total, and zero or negative values stack leftward
		/// on another.
		/// </summary>
		private void FillSceneGraphStacked(SceneGraph scene)
		{
			base.FillSceneGraph(scene);
			DataAppearance data_app = component.GetChartAppearance(ChartAppearanceTypes.Data) as DataAppearance;

			double minValues = data_app.MinValue;
			double maxValues = data_app.MaxValue;
			bool useMinMax = data_app.UseMinMax;

			BarChartAppearance app = GetAppearance() as BarChartAppearance;
			StackAppearance	cApp = component.GetChartAppearance(ChartAppearanceTypes.Stack) as StackAppearance;
			this.stackStyle = cApp.StackStyle;
			NullHandling = app.NullHandling;

            var minDataValue = data.GetDataMin();
			var maxDataValue = data.GetDataMax();
            IAdvanceAxis X = Grid["X"] as IAdvanceAxis;

            IAdvanceAxis Y = Grid["Y"] as IAdvanceAxis;
			if (X == null || Y == null)
				return;

			int rowCount = data.GetRowCount();
			int columnCount = data.GetColumnCount();
			if (rowCount == 0 || columnCount == 0)
				return;
			int barSpacing = app.BarSpacing;

			// Number of Y units the bars need: rowCount bars plus BarSpacing between each pair.
			// For example, 3 rows with spacing 2 need 3 + 4 = 7.
			int all = rowCount + (rowCount - 1) * barSpacing;

            switch (Y.RangeType)
            {
                case AxisRangeType.Automatic:
                    Y.Maximum = all;
                    Y.Minimum = Y.Zero;

                    break;
                // RangeMin and RangeMax, as int or double, are turned into counts of whole
                // rowCount steps, and Y.Maximum is sized from their difference. Example with
                // rowCount 4, BarSpacing 1, RangeMin 0 and RangeMax 10: maxScale goes 3 to 5,
                // minScale stays 0, and Maximum is 1*5 + 6 = 11.
                case AxisRangeType.Custom:

                    {
                        int minScale = 0;
                        int minRowScale = 0;

                        //User specifies rowScale
                        if (Y.RangeMin is double)
                        {
                            minRowScale = (int)(double)Y.RangeMin;
                        }
                        else if (Y.RangeMin is int)
                            minRowScale = (int)Y.RangeMin;


                        while (minRowScale > rowCount)
                        {

                            minScale++;

                            minRowScale = minRowScale - rowCount;

                        }

                        int maxScale = rowCount - 1;
                        int maxRowScale = 0;


                        if (Y.RangeMax is double)
                        {
                            maxRowScale = (int)(double)Y.RangeMax;
                        }
                        else if (Y.RangeMax is int)
                            maxRowScale = (int)Y.RangeMax;


                        while (maxRowScale > rowCount)
                        {

                            maxScale++;

                            maxRowScale = maxRowScale - rowCount;

                        }

                        int maxRangePt = app.BarSpacing * (maxScale - minScale);
                        maxRangePt = maxRangePt + (maxScale - minScale + 1);

                        Y.Maximum = maxRangePt;

                        Y.Minimum = Y.Zero;

                    }
                    break;
            }

            int offset = 0;

			PrimitiveCollection boxes = new PrimitiveCollection();

			SeriesCollection seriesCollection = data as SeriesCollection;

			// loop on rows - the individual bars
			for (int row = 0; row < rowCount; row++)
			{
				ISeries series = null;
				IProvideDataPoints points = null;
				if (seriesCollection != null && seriesCollection.Count > row)
				{
					series = seriesCollection[row];
					points = series.GetPoints();
				}

                // Each row's stacks start at X.Zero. The scale factors stay 1 unless the style is
                // Complete.
                var negativeStack = X.Zero;
                var positiveStack = X.Zero;
                double dMaxValue = 1;
                double dMinValue = 1;
                // Complete scales the row so its larger side fills the X range. For example, a
                // 0..100 range with a positive total of 40 gives a factor of 2.5. With mixed-sign
                // data, X becomes symmetric at plus or minus the absolute value of the greater
                // bound, and each side is scaled alone. For example, -20..80 becomes ±80; a
                // positive total of 40 gives 2, and a negative total of -10 gives 8.
                if (stackStyle == StackStyle.Complete)
                {
                    double dDifference = Math.Abs( (double)X.Maximum - (double)X.Minimum );
                    double dMaximum = Math.Max( Math.Abs( ColumnLayer._getPositiveStackForRow( this.data, row ) ),
                        Math.Abs( ColumnLayer._getNegativeStackForRow( this.data, row ) ) );

                    dMaxValue = dDifference / dMaximum;
                    dMinValue = dMaxValue;

                    if ( minDataValue < 0 && maxDataValue > 0 )
                    {

                        double dBiggerValue = Math.Abs( Math.Max( (double)X.Minimum, (double)X.Maximum ) );
                        X.Minimum = -dBiggerValue;
                        X.Maximum = dBiggerValue;

                        dMaxValue = (double)X.Maximum / ColumnLayer._getPositiveStackForRow( this.data, row );
                        dMinValue = (double)X.Minimum / ColumnLayer._getNegativeStackForRow( this.data, row );

                    }
                }
				

				// y extent of bar
				int toPt = (int)Y.Map(all - row - offset);
				int fromPt = (int)Y.Map(all - row - offset - 1);

				int height = fromPt - toPt;

				int fromValue;

                if (maxDataValue > 0 )
                {
                    var xMin = (int)X.MapMinimum;
                    fromValue = xMin;
                }
                else
                {
                    var xMax = (int)X.MapMaximum;
                    fromValue = xMax;
                }

				// loop on columns - the individual bar sections
				bool interpolate = false;
				for (int col = 0; col < columnCount; col++)
				{

					NumericDataPoint dataPoint = null;

					if (points != null)
					{
						dataPoint = points[col] as NumericDataPoint;
					}

					// A point built from the grid is Empty when GetObjectValue returns null.
					if (dataPoint == null)
					{
						dataPoint = new NumericDataPoint();
						dataPoint.Value = data.GetValue(row, col);

						object val = data.GetObjectValue(row, col);

						dataPoint.Empty = val == null;
					}

					// Every mode still builds a box for the cell. Only the interpolating modes set
					// interpolate.
					if (dataPoint.Empty )
					{
						switch (NullHandling)
						{
							case NullHandling.Zero:
								EmptyValues = true;
								break;
							case NullHandling.DontPlot:
								break;
							case NullHandling.InterpolateSimple:
							case NullHandling.InterpolateCustom:
								EmptyValues = interpolate = true;
								break;
							default:
								break;
						}
					}

                    object segment;
                    int toValue;
                    int fromValue2;
                    // A segment runs from the scaled old total to the scaled new total. Positive
                    // values 3 then 5 give segments 0..3 and 3..8. Negative values are mapped the
                    // other way round, so the width stays non-negative.
                    if (dataPoint.Value > 0)
                    {
                        
                            segment = X.Add(positiveStack, dataPoint.Value);
                            fromValue2 = (int)X.Map(X.Multiply(positiveStack, dMaxValue));
                            toValue = (int)X.Map(X.Multiply(segment, dMaxValue));

                        positiveStack = segment;
                    }
                    else
                    {
                        segment = X.Add( negativeStack, dataPoint.Value );
                        toValue = (int)X.Map( X.Multiply( negativeStack, dMinValue ) );
                        fromValue2 = (int)X.Map( X.Multiply( segment, dMinValue ) );

                        negativeStack = segment;
                    }

					

                    Box b = new Box(new Point(fromValue2, toPt), toValue - fromValue2, height);

                    
                        if (dataPoint.Empty)
                        {
                            b.Empty = true;
                            b.Value = null;
                            b.Caps = PCaps.Skin;
                        }
                        else
                        {
                            // The box Value is the running stack total after this segment, not the
                            // cell's own value. In the example above it is 8 for the second
                            // segment.
                            b.Value = segment;
                            b.Caps = PCaps.HitTest | PCaps.Skin | PCaps.Tooltip;
                        }
                        b.DataPoint = dataPoint;
                        b.Series = series;
                        b.Row = row;
                        b.Column = col;
                        b.Chart = ChartCore.ChartType;
                        b.Layer = this;
                        b.Path = this.Path;
                        b.AccumulatedElementsValue = ColumnLayer.getStackedValueForColumnSeries( this.data, row );
                        b.Layer = this;

						boxes.Add(b);
				}

				if (interpolate)
					boxes = InterpolatePrimitives(boxes, typeof(double));

				// With UseMinMax, the row's boxes are added only when MinValue is at or below the
				// final negative total and MaxValue is at or above the final positive total. No
				// chart text is added in this branch.
				IEnumerator iterator = boxes.GetEnumerator();
				if (useMinMax)
				{
					if (X.Compare(minValues, negativeStack) <= 0 && X.Compare(maxValues, positiveStack) >= 0)
						while (iterator.MoveNext())
						{
							Box box = (Box)iterator.Current;
							scene.Add(box);
						}
				}
				else
				{
					// Otherwise each box is added along with any matching visible ChartText, laid
					// inside the box's rectangle.
					while (iterator.MoveNext())
					{
						Box box = (Box)iterator.Current;
						scene.Add(box);

						for(int i = 0; i < app.ChartText.Count ;i++)
						{
							if(app.ChartText[i].Match(box.Row,box.Column))
							{
								if (app.ChartText[i].Visible)
									putText(box,scene,app.ChartText[i],true);
							}
						}

					}
				}

				// Box is a reference type, since it is used with as. Styling these boxes after
				// scene.Add therefore changes what the scene holds.
				EmptyAppearance emptyApp = ChartComponent.GetChartAppearance(ChartAppearanceTypes.Empty) as EmptyAppearance;
				foreach (Box b in boxes)
				{


					// DontPlot empty boxes skip empty styling and get the normal PE and full caps.
					if (emptyApp != null && b.Empty && NullHandling != NullHandling.DontPlot)
					{

						if (emptyApp.EnablePE)
						{
							b.PE = emptyApp.PE;
						}
						else
						{
							b.PE = GetBoxPE(b);
						}

						if (emptyApp.EnableLineStyle)
						{
							b.lineStyle = emptyApp.LineStyle;
						}

						// The marker goes at the right end for a non-negative or non-numeric
						// point, and at the left end for a negative one.
						if (emptyApp.PointStyle != null && emptyApp.EnablePoint)
						{
							NumericDataPoint ndc = b.DataPoint as NumericDataPoint;

							int DP;

							if (ndc != null)
							{

								if (ndc.Value >= 0)
								{
									DP= b.rect.Right;
								}
								else
								{
									DP = b.rect.Left;
								}

							}
							else
							{
								DP= b.rect.Right;
							}

							DataPoint dp = new DataPoint(DP,b.rect.Top+b.rect.Height/2);

							PointSet set;

							if (emptyApp.PointStyle.Icon == SymbolIcon.None)
							{
								set = new PointSet(new DataPoint[]{dp},emptyApp.PointStyle.CharacterFont,emptyApp.PointStyle.Character);
							}
							else
							{
								set = new PointSet(new DataPoint[]{dp},emptyApp.PointStyle.Icon,emptyApp.PointStyle.IconSize);
							}

							set.PE = emptyApp.PointPE;
							scene.Add(set);
						}

						b.Caps = PCaps.Skin; // no outline

					}
					else
					{
						b.PE = GetBoxPE(b);
						b.Caps = PCaps.HitTest | PCaps.Skin | PCaps.Tooltip;
					}

					
				}						
					// The collection is reused for the next row, and the row position moves on by
					// BarSpacing.
					boxes.Clear();
				offset += barSpacing;
			}
		}

		private PaintElement GetBoxPE(Box box)
		{
			return GetPE(box, box.DataPoint, box.Series);
		}

		/// <summary>
		/// DATA_VALUE, DATA_VALUE_ITEM and ITEM_LABEL are published and then replaced into
		/// ItemFormatString. DATA_VALUE is the box value, which is null for an empty box and the
		/// running total in stacked mode. Stacked labels fill the box rectangle, while regular
		/// labels are anchored at a computed point.
		/// </summary>
		private void putText(Box b1,System.Collections.IList scene,ChartTextAppearance chartTextAppearance,bool stacked)
		{

			int x = 0;
			int y = 0;

			string formatString;

			SizeF textSize;

			formatString = chartTextAppearance.ItemFormatString;

			ChartCore.Environment["DATA_VALUE"] = b1.Value;

			if (b1.DataPoint != null)
			{


				NumericDataPoint nc = b1.DataPoint as NumericDataPoint;


				if (nc != null)
				{
					ChartCore.Environment["DATA_VALUE_ITEM"] = nc.Value;
				}


				ChartCore.Environment["ITEM_LABEL"] = b1.DataPoint.Label;

			}




			String theText = LabelFormatter.replaceKeywords(Core.Environment, formatString);

			textSize = Platform.GetStringSizePixels(theText, chartTextAppearance.ChartTextFont);

			int widthInPixels = (int)textSize.Width;

			LabelStyle l1 = new LabelStyle();
			l1.Font = chartTextAppearance.ChartTextFont;
			l1.FontColor = chartTextAppearance.FontColor;
			l1.VerticalAlign = chartTextAppearance.VerticalAlign;
			l1.HorizontalAlign = chartTextAppearance.HorizontalAlign;
			l1.ClipText = false;

			
			Text t1;

			if (stacked)
			{
				t1 = new Text(b1.rect, theText, l1);
			}
			else
			{
				
				BarChartAppearance app = GetAppearance() as BarChartAppearance;
				NumericDataPoint valueBound = b1.DataPoint as NumericDataPoint;
				bool paintAsPositive = true;
				// MaximumToZero always anchors at the bar's left edge, and AutomaticFromZero does
				// so only for negative values. Any other setting anchors at the right end.
				switch(app.ChartTextValueAlignment)
				{
				case ValueAlignment.MaximumToZero:
					paintAsPositive = false;
					break;
				case ValueAlignment.AutomaticFromZero:
					if (valueBound != null)
					{
						if (valueBound.Value  < 0.0)
						{
							paintAsPositive = false;
						}
					}
					break;
				}
				if (paintAsPositive)
				{
					// Near ends the text 1 pixel inside the bar end, Center starts at the end, and
					// Far starts one text width plus 1 beyond it. For a rectangle at X 10 that is
					// 50 wide, with text 20 wide, these give 39, 60 and 81. Each result is kept at
					// or above 0, and Far clamps before adding the width.
					switch(chartTextAppearance.HorizontalAlign)
					{
						case StringAlignment.Near:
							x = Math.Max(b1.rect.X + b1.rect.Width - widthInPixels - 1,0);
							break;
						case StringAlignment.Center:
							x = Math.Max(b1.rect.X + b1.rect.Width,0);
							break;
						case StringAlignment.Far:
							x = Math.Max(b1.rect.X + b1.rect.Width,0) + widthInPixels + 1;
							break;
					}

					

				}
				else
				{
					x = Math.Max(b1.rect.X,0);
				}

				// VerticalAlign places y at the rectangle's top, middle or bottom. Any other value
				// leaves y at 0.
				switch(chartTextAppearance.VerticalAlign)
				{
					case StringAlignment.Near:
						y = b1.rect.Y;
						break;
					case StringAlignment.Center:
						y = b1.rect.Y + b1.rect.Height/2;
						break;
					case StringAlignment.Far:
						y = b1.rect.Y + b1.rect.Height;
						break;
				}


				Point p = new Point(x,y);

				t1 = new Text(p, theText, l1);
			}

			scene.Add(t1);
		}



	}
}
