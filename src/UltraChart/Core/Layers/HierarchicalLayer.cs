using System;
using Infragistics.UltraChart.Core.Primitives;
using Infragistics.UltraChart.Data;
using Infragistics.UltraChart.Data.Series;
using Infragistics.UltraChart.Resources;
using Infragistics.UltraChart.Resources.Appearance;
using Infragistics.UltraChart.Shared.Styles;
using System.Collections;
using Infragistics.UltraChart.Core.Util;
using System.Drawing;
using System.Runtime.InteropServices;

namespace Infragistics.UltraChart.Core.Layers
{
	/// <summary>
	/// This funnel chart layer theoretically can support any number of types of funnels.  It takes the data and converts each data point into
	/// a funnel slice in the graph.  This particular funnel layer is used by the Pyramid chart type.
	/// </summary>
	[ComVisible(true)]
	public abstract class HierarchicalLayer : ChartLayer, IPointsInOthers
	{
		#region Private Data
        private NumericDataPointCollection _PointsInOthers = new NumericDataPointCollection();
		private NumericDataPoint _OthersPoint = null;
		#endregion Private Data

		#region Public Properties
		#region PointsInOthers

		/// <summary>
		/// Gets the pointsinothers property which are the data points that have been combined into the "others" 
		/// category specified by the OthersCategoryText and OthersCategoryPercentage properties. 
		/// </summary>
		/// <remarks>
		/// In the scenario where the OthersPoint object was specified by the user this collection will contain all
		/// the NumericDataPoint that resulted in the OthersPoint not only the once that have been added 
		/// by the chart.
		/// </remarks>
		public virtual NumericDataPointCollection PointsInOthers { get { return _PointsInOthers; } }
		#endregion PointsInOthers

		#region OthersPoint

		/// <summary>
		/// Gets or sets the dataPoint that to used in place of all the NumericDataPoint that should be included in the 'OTHERS" category.
		/// </summary>
		/// <remarks>
		/// In the scenario where this property was specified by the user all the NumericDataPoint that will need to go into the "OTHERS" category
		/// will be added to the collection returned by the PointsInOthers property.
		/// </remarks>
		public virtual NumericDataPoint OthersPoint 
		{
			get
			{
				return this._OthersPoint;
			}
			set
			{
				this._OthersPoint = value;
			}
		}
		#endregion OthersPoint

		#region IPointsInOthers Membres

		IDataPoint IPointsInOthers.OthersPoint
		{
			get
			{
				return this.OthersPoint;
			}
			set
			{
				this.OthersPoint = value as NumericDataPoint;
			}
		}

		System.Collections.IList IPointsInOthers.PointsInOthers
		{
			get
			{
				return this.PointsInOthers;
			}
		}

		#endregion
		#endregion Public Properties

		#region Constructor

		/// <summary>
		/// Protected constructor for the HierarchicalLayer.
		/// </summary>
		/// <param name="component">The chart component for this layer.</param>
        /// <param name="core">The chart core for this layer.</param>
		protected HierarchicalLayer(IChartComponent component, ChartCore core) : base(component, core){	}

		#endregion Constructor

		#region Public Methods

		#region GetDataInvalidMessage

		/// <summary>
		/// Returns the error message for the <see cref="HierarchicalLayer"/>.
		/// </summary>
		public override string GetDataInvalidMessage()
		{
			return SR.GetString("SR_20062_57");
		}
		#endregion GetDataInvalidMessage

		#region FillSceneGraph

		/// <summary>
		/// Converts the data into primitives for drawing this chart type to the overall scene.
		/// </summary>
		/// <param name="scene">The SceneGraph object that will contain each primitive representing a single data point.</param>
		public override void FillSceneGraph(SceneGraph scene)
		{
			base.FillSceneGraph(scene);

			// GetFunnelPoints appends to this collection, so it is cleared first to avoid keeping
			// points from an earlier pass.
			this.PointsInOthers.Clear();
            HierarchicalChartAppearance ca = this.GetAppearance() as HierarchicalChartAppearance;

            GetFunnelPointsResult gfpr = GetFunnelPoints(this.ChartData, ca.OthersCategoryText, ca.OthersCategoryPercent, ca.Sort, this.PointsInOthers, ca.Labels.LabelStyle, this.ChartComponent.GetChartAppearance(ChartAppearanceTypes.Data) as DataAppearance, this.ChartCore, ca.Labels.FormatString);

			// With no points nothing is drawn, and OthersPoint keeps whatever value it held
			// before.
			if (gfpr.Points.Count == 0)
				return;

			this._OthersPoint = gfpr.OthersPoint;

			// the outer bounds and the funnel bounds differentiate for cases where there are labels. 
			// when there are labels, the funnel bounds needs to shrink so that there is room for the labels.
			Rectangle outerBounds = this.OuterBound;
			Rectangle funnelBounds = Rectangle.Empty;
			Rectangle labelBounds = Rectangle.Empty;
			if (ca.Labels.Visible)
			{
				// The Left and Right of the outerBounds should be preserved in both of the cases.
				// This outer bounds are being used to call AddPart, which calculates the part to be drawn
				// and uses its Left and Right values. It accurately knows how much space to add, which is why
				// the Left and Right should be preserved.
				int maxLabelWidth = System.Math.Min(outerBounds.Width / 2, gfpr.WidestLabel);
				int height = OuterBound.Height;
				switch (ca.Labels.Location)
				{
					case FunnelLabelLocation.Left:
						// The first rectangle (maxLabelWidth wide) receives the label text and the
						// second holds the shapes. AddPart takes them in the opposite parameter
						// order.
						funnelBounds = new Rectangle(OuterBound.Left, OuterBound.Top, maxLabelWidth, height);
						labelBounds = new Rectangle(OuterBound.Left + funnelBounds.Width, OuterBound.Top, OuterBound.Width - maxLabelWidth, OuterBound.Height);
						break;
					case FunnelLabelLocation.Right:
					default:
						funnelBounds = new Rectangle(OuterBound.Right - maxLabelWidth, OuterBound.Top, maxLabelWidth, height);
						labelBounds = new Rectangle(OuterBound.Left, OuterBound.Top, OuterBound.Width - maxLabelWidth, OuterBound.Height);
						break;
				}
			}
			else
			{
				funnelBounds = Rectangle.Empty;
				labelBounds = OuterBound;
			}

            // Shape widths are fractions of the shape area. The pyramid's 1 and 0 on a 300px area
            // give max 300 and min 0.
            double max = this.GetRadiusMax() * labelBounds.Width;
            double min = this.GetRadiusMin() * labelBounds.Width;
            

			// Heights are scaled so the total maps to the full height. With a total of 200 and a
			// height of 400, a value of 50 spans 100px.
			NumericRuler height_ruler = new NumericRuler(0, gfpr.Total);
			height_ruler.MapMinimum = 0;
			height_ruler.MapMaximum = labelBounds.Height;

			// The largest value maps to half the maximum width, because the shape is drawn as a
			// radius either side of the centre.
			NumericRuler width_ruler = new NumericRuler(0, gfpr.Max);
			width_ruler.MapMinimum = min;
			width_ruler.MapMaximum = max / 2.0;
			 
			// This is a constant radius step per point. It counts only the drawn slices. For
			// example, max 300, min 0 and 5 slices give a step of 30.
			double r2 = (max / 2.0 - min / 2.0) / gfpr.Points.Count;
			// The slice height is kept fractional: 400 / 3 gives 133.33.
			double h = (double)labelBounds.Height / gfpr.Points.Count;

			double last_radius;
			// The starting radius depends on sort order and axis mode. Ascending width-driven
			// modes start narrow, and the others start at the full half-width.
			if (ca.Sort == SortStyle.Ascending)
			{
				if (min > 0 && ca.Axis != HierarchicalChartAxis.HeightAndRadius && ca.Axis != HierarchicalChartAxis.Radius)
					last_radius = max / 2.0;
				else
					last_radius = min / 2.0;
			}
			else
			{
				last_radius = max / 2.0;
			}


			double last_loc = labelBounds.Top;
			this.ChartCore.Environment["SERIES_LABEL"] = gfpr.Series.Label;
			this.ChartCore.Environment["DATA_COLUMN"] = 0;
			for (int i = 0; i < gfpr.Points.Count; ++i)
			{
				NumericDataPoint dp = gfpr.Points[i];

				// Empty points are skipped without advancing the position or radius.
				if (dp.Empty)
					continue;

				double dp_last_radius = last_radius;
				double dp_last_loc = last_loc;

				double height_mapped = height_ruler.Map(dp.Value);
				double width_mapped = width_ruler.Map(dp.Value);

				double radius, stop;
				switch (ca.Axis)
				{
					case HierarchicalChartAxis.Radius:
						radius = width_mapped;
						stop = dp_last_loc + h;
						break;
					case HierarchicalChartAxis.HeightAndRadius:
						radius = width_mapped;
						stop = dp_last_loc + height_mapped;
						break;
					case HierarchicalChartAxis.HeightWithRadiusIncrementConstant:
						radius = dp_last_radius - r2;
						stop = dp_last_loc + height_mapped;
						break;
					case HierarchicalChartAxis.HeightWithSlopeConstant:
						stop = dp_last_loc + height_mapped;
						double diff_height = stop - dp_last_loc;
						double _num = diff_height;
						Rectangle _rect = OuterBound;
						// The radius shrinks in proportion to the slice's share of the outer
						// height. For example, with a slice of 100 of 400 and (max - min) / 2 =
						// 150, it shrinks by 37.5.
						double _ratio = _num / (double)_rect.Height;
						double _horiz_des = (max - min) / 2.0;
						double _horiz_svt = _ratio * _horiz_des;
						radius = dp_last_radius - _horiz_svt;
						break;
					default:
						// Unknown axis modes produce a degenerate 1px shape.
						radius = 1;
						stop = 1;
						break;
				}

				// Spacing trims half of its fraction from each end of the slice. With spacing 0.2
				// and a 100px slice, 10px comes off the top and 10px off the bottom.
				double height_btwn_parts = (stop - dp_last_loc) * ca.Spacing / 2;
				dp_last_loc = dp_last_loc + height_btwn_parts;
				stop = stop - height_btwn_parts;

				int index;
				// The others point has no index in the series, so it uses OthersRow, one past the
				// last series row.
				if (dp == gfpr.OthersPoint)
					index = gfpr.OthersRow;
				else
					index = gfpr.Series.Points.IndexOf(dp);

				// These environment values must be set before AddPart, because the label keywords
				// are resolved from them.
				this.ChartCore.Environment["DATA_ROW"] = index;
				this.ChartCore.Environment["ITEM_LABEL"] = dp.Label;
				this.ChartCore.Environment["DATA_VALUE"] = dp.Value;
				// For example, a value of 50 out of a total of 200 gives 25.
				this.ChartCore.Environment["PERCENT_VALUE"] = (dp.Value / gfpr.Total) * 100.0;

				this.AddPart(scene, dp_last_radius, radius, dp_last_loc, stop, index, 0, dp, gfpr.Series, labelBounds, funnelBounds, ca);

				// The trimmed spacing is restored so the next slice starts at the full end of this
				// one.
				stop = stop + height_btwn_parts;
				last_radius = radius;
				last_loc = stop;
			}
		}

		#endregion FillSceneGraph
		#endregion Public Methods

		#region Abstract Methods

		#region GetRadiusMin

		/// <summary>
		/// Gets the minimum radius for the widest (closest to the top of the graph) part of the funnel to be drawn.
		/// The value should be between(inclusive) 0 and 1.
		/// </summary>
		/// <returns></returns>
		protected abstract double GetRadiusMin();

		#endregion GetRadiusMin

		#region GetRadiusMax

		/// <summary>
		/// Gets the maximum radius for the widest (closest to the top of the graph) part of the funnel to be drawn.
		/// The value shouuld be between (incluside) 0 and 1.
		/// </summary>
		/// <returns></returns>
		protected abstract double GetRadiusMax();

		#endregion GetRadiusMax

		#region ChartType

		/// <summary>
		/// Must be overridden by derived classes to specify their chart type.
		/// </summary>
		protected abstract ChartType ForChartType
		{
			get;
		}

		#endregion ChartType
		#endregion Abstract Methods

		#region GetFunnelPoints
        internal class GetFunnelPointsResult
        {
            private double _Total;
            private double _Max;
            private Infragistics.UltraChart.Resources.Appearance.NumericDataPoint _OthersPoint;
            int _OthersRow = -1;
            private int _WidestLabel;
            private Infragistics.UltraChart.Data.Series.NumericDataPointCollection _Points;
            private Infragistics.UltraChart.Resources.Appearance.NumericSeries _Series;

            #region GetFunnelPoints(Parms)

            internal double Total
            {
                get { return _Total; }
                set { _Total = value; }
            }

            internal double Max
            {
                get { return _Max; }
                set { _Max = value; }
            }

            internal Infragistics.UltraChart.Resources.Appearance.NumericDataPoint OthersPoint
            {
                get { return _OthersPoint; }
                set { _OthersPoint = value; }
            }

            internal int OthersRow
            {
                get { return this._OthersRow; }
                set { this._OthersRow = value; }
            }

            internal int WidestLabel
            {
                get { return _WidestLabel; }
                set { _WidestLabel = value; }
            }

            internal Infragistics.UltraChart.Data.Series.NumericDataPointCollection Points
            {
                get { return _Points; }
                set { _Points = value; }
            }

            internal Infragistics.UltraChart.Resources.Appearance.NumericSeries Series
            {
                get { return _Series; }
                set { _Series = value; }
            }
            #endregion GetFunnelPoints(Parms)
        }

        /// <summary>
        /// Returns the points that will be used to draw the funnel.  Each point is greater than or equal to the previous point, as it is required that a funnel layer
        /// always be increasing.
        /// </summary>
        internal static GetFunnelPointsResult GetFunnelPoints(IChartData data, string othersCategoryText, double othersCategoryPercent, SortStyle sort, NumericDataPointCollection pointsInOthers, LabelStyle labelStyle, DataAppearance dataApp, ChartCore chartCore, string labelsFormatString)
        {
            GetFunnelPointsResult result = new GetFunnelPointsResult();
            // Only the first NumericSeries in a series collection is used; the remaining series
            // are ignored.
            Infragistics.UltraChart.Data.Series.SeriesCollection sc = data as Infragistics.UltraChart.Data.Series.SeriesCollection;
            if (sc != null)
            {
                foreach (Infragistics.UltraChart.Data.Series.ISeries ser in sc)
                {
                    result.Series = ser as Infragistics.UltraChart.Resources.Appearance.NumericSeries;
                    if (result.Series != null)
                    {
                        result.OthersRow = result.Series.Points.Count;
                        break;
                    }
                }
            }

            // Without a numeric series, column 0 of the data table is read row by row.
            if (result.Series == null)
            {
                result.Series = new NumericSeries();
                result.Series.Label = data.GetColumnLabel(0) as String;
                int rowCount;
                result.OthersRow = rowCount = data.GetRowCount();
                for (int row = 0; row < rowCount; ++row)
                {
                    NumericDataPoint dp = new NumericDataPoint();

                    Object value = data.GetObjectValue(row, 0);
                    double d = Double.NaN;
                    if (value != null)
                    {
                        if (value is System.IConvertible)
                            d = Convert.ToDouble(value);
                        else
                            dp.Empty |= !Double.TryParse(value.ToString(),System.Globalization.NumberStyles.Any, null, out d);
                    }

                    // When UseMinMax is set, rows outside the min/max range are dropped entirely.
                    bool map = dataApp != null && dataApp.UseMinMax && (d < dataApp.MinValue || d > dataApp.MaxValue);

                    if (map == false)
                    {
                        dp.Value = d;
                        dp.Empty |= (value == null);
                        Object dataLabel = data.GetRowLabel(row);
                        if (dataLabel != null)
                            dp.Label = dataLabel.ToString();

                        result.Series.Points.Add(dp);
                    }
                }
            }

            result.Total = 0;
            // Max stays at double.MinValue if no point passes the others threshold and the others
            // sum is zero.
            result.Max = double.MinValue;
            foreach (NumericDataPoint ndp in result.Series.Points)
            {
                bool map = dataApp != null && dataApp.UseMinMax && (ndp.Value < dataApp.MinValue || ndp.Value > dataApp.MaxValue);

                if (ndp.Empty == false && map == false)
                {
                    result.Total += ndp.Value;
                }
            }
            result.OthersPoint = new NumericDataPoint();
            result.OthersPoint.Label = othersCategoryText;
            result.WidestLabel = Int32.MinValue;
            NumericDataPointCollection toReturn = new NumericDataPointCollection();
            chartCore.Environment["SERIES_LABEL"] = result.Series.Label;
            chartCore.Environment["DATA_COLUMN"] = 0;
            for (int i = 0; i < result.Series.Points.Count; ++i)
            {
                NumericDataPoint point = result.Series.Points[i];

                bool map = dataApp != null && dataApp.UseMinMax && (point.Value < dataApp.MinValue || point.Value > dataApp.MaxValue);

                if (point.Empty == false && map == false)
                {
                    // Points at or below the percentage of the total go to others. A percentage of
                    // 5 with a total of 200 folds values up to 10. Even a percentage of 0 still
                    // folds values that are zero or below.
                    if (point.Value <= othersCategoryPercent * .01 * result.Total)
                    {
                        result.OthersPoint.Value += point.Value;

                        pointsInOthers.Add(point);
                    }
                    else
                    {
                        toReturn.Add(point);
                        chartCore.Environment["DATA_ROW"] = i;
                        chartCore.Environment["ITEM_LABEL"] = point.Label;
                        chartCore.Environment["DATA_VALUE"] = point.Value;
                        SizeF sf = Platform.GetLabelSizePixels(LabelFormatter.replaceKeywords(chartCore.Environment, labelsFormatString), labelStyle);
                        // WidestLabel is rounded up to whole pixels and only ever grows.
                        result.WidestLabel = (int)Math.Ceiling((double)Math.Max((float)result.WidestLabel, sf.Width));
                        result.Max = Math.Max(result.Max, point.Value);
                    }
                }
            }

            // The others slice is added only when its summed value is non-zero, so folded points
            // that sum to zero produce no slice.
            if (result.OthersPoint.Value != 0)
            {
                toReturn.Add(result.OthersPoint);
                chartCore.Environment["ITEM_LABEL"] = result.OthersPoint.Label;
                SizeF sf = Platform.GetLabelSizePixels(LabelFormatter.replaceKeywords(chartCore.Environment, labelsFormatString), labelStyle);
                result.WidestLabel = (int)Math.Ceiling((double)Math.Max((float)result.WidestLabel, sf.Width));
                result.Max = Math.Max(result.Max, result.OthersPoint.Value);
            }

            result.Points = new NumericDataPointCollection();
            result.Points.AddRange(toReturn.ToArray());

            // Descending is the collection's ascending sort, reversed.
            switch (sort)
            {
                case SortStyle.None:
                    break;
                case SortStyle.Ascending:
                    result.Points.Sort();
                    break;
                case SortStyle.Descending:
                    result.Points.Sort();
                    result.Points.Reverse();
                    break;
            }

            return result;
        }
        #endregion GetFunnelPoints

		private void AddPart(SceneGraph scene, 
			double startRadius, 
			double endRadius, 
			double startLoc, 
			double endLoc, 
			int row, 
			int col, 
			NumericDataPoint dataPoint, 
			NumericSeries series, 
			Rectangle funnelBounds,
			Rectangle labelBounds,
			HierarchicalChartAppearance funnelApp)
		{
			if (dataPoint == null)
				throw new ArgumentNullException("dataPoint");
			// Each part is centred horizontally in the rectangle passed as funnelBounds.
			int horiz_location = funnelBounds.Left + funnelBounds.Width/2;

			// create points
			int leftStart = (int)(horiz_location-startRadius);
			int rightStart = (int)(horiz_location+startRadius);
			int leftEnd = (int)(horiz_location-endRadius);
			int rightEnd = (int)(horiz_location+endRadius);
			int verticalStart = (int)startLoc;
			int verticalEnd = (int)endLoc;

			Point p1 = new Point(leftStart, verticalStart);
			Point p2 = new Point(rightStart, verticalStart);
			Point p3 = new Point(rightEnd, verticalEnd);
			Point p4 = new Point(leftEnd, verticalEnd);
			
			// The polygon is closed by repeating the first point.
			Point[] points = new Point[]{p1,p2,p3,p4,p1};
			Polygon poly = new Polygon(points);
			poly.PE = new PaintElement(Color.Red);
			poly.PE.FillOpacity = 150;
			poly.PE.Stroke = Color.Blue;
			poly.Caps = PCaps.HitTest | PCaps.Skin | PCaps.Tooltip;
			poly.Chart = ForChartType;
			poly.DataPoint = dataPoint;
			poly.Series = series;
			poly.Empty = dataPoint.Empty;
			poly.Layer = this;
			poly.Path = Path;
			poly.Row = row;
			poly.Column = col;
			poly.Value = dataPoint.Value;
			// lets the paint element be overridden, e.g. the border of the pyramid chart.
			poly.PE = this.GetPE(poly, poly.DataPoint, poly.Series);
			scene.Add(poly);

			// add the polygon text
			int min_x = Math.Min(p1.X,Math.Min(p4.X,Math.Min(p2.X, p3.X)));
			int min_y = Math.Min(p1.Y,Math.Min(p4.Y,Math.Min(p2.Y,p3.Y)));
			int max_x = Math.Max(p1.X,Math.Max(p4.X,Math.Max(p2.X,p3.X)));
			int max_y = Math.Max(p1.Y,Math.Max(p4.Y,Math.Max(p2.Y,p3.Y)));
			int width = max_x-min_x;
			int height = max_y-min_y;
			Rectangle textBounds = new Rectangle(min_x,min_y,width,height);
			foreach (ChartTextAppearance cta in funnelApp.ChartText)
			{
				if (cta.Visible == false)
					continue;

				// Chart text is matched by row and column 0 only.
				if (cta.Match(row, 0))
				{
					string text = LabelFormatter.replaceKeywords(this.ChartCore.Environment, cta.ItemFormatString);
					Text t = new Text(textBounds,
						text, 
						new LabelStyle(cta.ChartTextFont, 
						cta.FontColor, 
						false,
						false,
						false,
						cta.HorizontalAlign, 
						cta.VerticalAlign,
						TextOrientation.Horizontal));

					scene.Add(t);
				}
			}

			// add the funnel text
			if (funnelApp.Labels.Visible)
			{
				Text labelText = new Text(new Rectangle(labelBounds.Left, verticalStart, labelBounds.Width, verticalEnd - verticalStart), LabelFormatter.replaceKeywords(this.ChartCore.Environment, funnelApp.Labels.FormatString), funnelApp.Labels.LabelStyle.Clone() as LabelStyle);
				
				if(funnelApp.Labels.FontColor == Color.Empty)
					labelText.labelStyle.FontColor = poly.PE.Fill;
				else
					labelText.labelStyle.FontColor = funnelApp.Labels.FontColor;

				scene.Add(labelText);

				// adjust the label bounds so it is centered vertically on the funnel part
				if (labelText.labelStyle.Orientation == TextOrientation.Custom && labelText.labelStyle.RotationAngle % 90 != 0)
					labelText.bounds = new Rectangle(labelText.bounds.Left + labelText.bounds.Width / 2, labelText.bounds.Top + labelText.bounds.Height / 2, 0, 0);

				Rectangle labelActualBounds = labelText.GetActualBounds();
				int center_y = verticalEnd - (verticalEnd - verticalStart) / 2;
				int label_y_center = labelActualBounds.Bottom - (labelActualBounds.Bottom - labelActualBounds.Top) / 2;

				// only add a leader line if the label was left-aligned and the label didn't already touch the graph.  Doing this test
				// before adding to the scene didnt work due to the native text measuring not being equivalent to the gdi text measuring.  
				bool addLeader;
				int label_x;
				int graph_x;
				switch (funnelApp.Labels.Location)
				{
					case FunnelLabelLocation.Left:
						int right_side = Math.Min(leftEnd, rightEnd);
						int left_side = Math.Min(leftStart, rightStart);
						graph_x = labelText.bounds.Right;
						label_x = right_side - (right_side - left_side) / 2;
						// A leader line is drawn only when at least a 1px gap remains between the
						// label and the shape.
						addLeader = graph_x < label_x - 1;
						break;
					case FunnelLabelLocation.Right:
					default:
						right_side = Math.Max(rightEnd, leftEnd);
						left_side = Math.Max(rightStart, leftStart);
						graph_x = labelText.bounds.Left;
						label_x = right_side - (right_side - left_side) / 2;
						addLeader = label_x < graph_x - 1;
						break;
				}

				if (addLeader)
				{
					Point first = new Point(label_x, center_y);
					Point last = new Point(graph_x, label_y_center);
					Primitive leaderLine;

					if (funnelApp.Labels.LeaderLineStyle.MidPointAnchors)
					{
						// The midpoint anchor inserts a vertex halfway along the line.
						DataPoint[] dps = new DataPoint[]{new DataPoint(first), new DataPoint(new Point((first.X + last.X) / 2, (first.Y + last.Y) / 2)), new DataPoint(last)};
						leaderLine = new Polyline(dps, funnelApp.Labels.LeaderLineStyle);
					}
					else
						leaderLine = new Line(first, last, funnelApp.Labels.LeaderLineStyle);
					
					if(funnelApp.Labels.LeaderLineColor == Color.Empty)
						leaderLine.PE.Fill = leaderLine.PE.Stroke = poly.PE.Fill;
					else
						leaderLine.PE.Fill = leaderLine.PE.Stroke = funnelApp.Labels.LeaderLineColor;

					leaderLine.PE.StrokeWidth = funnelApp.Labels.LeaderLineThickness;
					scene.Add(leaderLine);
				}
			}
		}

		#region ValidateDataForChart
		/// <summary>
		/// Validates the data this layer is going to use.
		/// </summary>
		/// <exception cref="ChartDataException">This exception is thrown whenever an issue with 
		/// the data ocurres that causes a chart to be unable to be rendered.</exception>
		protected override void ValidateDataForChart()
		{
			base.ValidateDataForChart();

			SeriesCollection seriesCollection = data as SeriesCollection;
			if (seriesCollection != null)
			{
				foreach( ISeries series in seriesCollection )
				{
					NumericSeries numericSeries = series as NumericSeries;
					if ( numericSeries != null )
					{
						foreach(NumericDataPoint point in numericSeries.Points)
						{
							// Any negative value in the first numeric series marks the data
							// invalid.
							if (point.Value < 0)
							{
								this.dataIsValid = false;
								break;
							}
						}

						break;
					}
				}
				return;
			}

			// For tabular data, the data is invalid if its smallest value is below zero.
			this.dataIsValid &= (data.GetDataMin() >= 0);
			return;
		}
		#endregion ValidateDataForChart
	}
}
