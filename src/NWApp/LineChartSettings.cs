/*
 * Applies one fixed look to an existing chart control: axis fonts, grid lines and margins, a
 * custom skin of three series paints, three spline line styles and the tooltip style. The public
 * overload sets the chart type and then runs the private styler, which reads that type to choose
 * gradient paints for column charts and solid paints for every other type. Y axis labels and
 * tooltips end up routed through a label hash to LineChart_LabelRenderer and LineChart_ToolTips,
 * which build their text from the context values the chart hands them.
 */
using Infragistics.UltraChart.Shared.Styles;
using Infragistics.UltraChart.Resources.Appearance;
using Infragistics.UltraChart.Data.Series;
using System.Drawing;
using System.Windows.Forms;
using System.Collections;
using Infragistics.UltraChart.Resources;
using NWApp.DataDef;
using Infragistics.Win.UltraWinChart;


namespace NWApp
{
    /// <summary>
    /// Stateless holder for the styling routine; nothing is kept between calls, so each call works
    /// only on the chart passed in.
    /// </summary>
    class LineChartSettings
    {
        /// <summary>
        /// The type must be assigned before styling, because the private overload branches on
        /// L.ChartType to pick gradient or solid series paints; calling it with the old type would
        /// give the wrong paints.
        /// </summary>
        public static void SetupSplineChart(UltraChart L, ChartType type)
        {
            L.ChartType = type;
            SetupSplineChart(L);
        }

        /// <summary>
        /// Sets properties in place on the given chart and creates new paint, line and tooltip
        /// objects on each call, so no appearance object is shared between charts.
        /// </summary>
        private static void SetupSplineChart(Infragistics.Win.UltraWinChart.UltraChart L)
        {

            // Paint element for the axis area; it gets the same RGB value as the axis BackColor
            // below, so both use one background color.
            Infragistics.UltraChart.Resources.Appearance.PaintElement p = new Infragistics.UltraChart.Resources.Appearance.PaintElement();

            // The three-argument FromArgb takes red, green and blue and sets alpha to 255, so the
            // axis background is fully opaque.
            L.Axis.BackColor = Color.FromArgb((int)(byte)255, (int)(byte)248, (int)(byte)220);



            p.ElementType = Infragistics.UltraChart.Shared.Styles.PaintElementType.None;



            p.Fill = Color.FromArgb((int)(byte)255, (int)(byte)248, (int)(byte)220);


            L.Axis.PE = p;
            L.Axis.X.Extent = 30;
            L.Axis.X.Labels.Font = new Font("Verdana", 7f);
            L.Axis.X.Labels.FontColor = Color.DimGray;
            L.Axis.X.Labels.HorizontalAlign = StringAlignment.Near;
            // Item labels on the X axis show each point's label as a two-digit month and year.
            L.Axis.X.Labels.ItemFormatString = "<ITEM_LABEL:MM/yy>";
            L.Axis.X.Labels.Layout.Behavior = Infragistics.UltraChart.Shared.Styles.AxisLabelLayoutBehaviors.Auto;
            L.Axis.X.Labels.Layout.Padding = 10;
            L.Axis.X.Labels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.Custom;
            // Custom orientation is what makes the 35 degree angle take effect; it slants the
            // month labels so they fit side by side.
            L.Axis.X.Labels.OrientationAngle = 35;
            L.Axis.X.Labels.SeriesLabels.Font = new Font("Verdana", 7f);
            L.Axis.X.Labels.SeriesLabels.FontColor = Color.DimGray;
            L.Axis.X.Labels.SeriesLabels.FormatString = "";
            L.Axis.X.Labels.SeriesLabels.HorizontalAlign = StringAlignment.Near;
            L.Axis.X.Labels.SeriesLabels.Layout.Behavior = Infragistics.UltraChart.Shared.Styles.AxisLabelLayoutBehaviors.Auto;
            L.Axis.X.Labels.SeriesLabels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.VerticalLeftFacing;
            L.Axis.X.Labels.SeriesLabels.VerticalAlign = StringAlignment.Center;
            L.Axis.X.Labels.VerticalAlign = StringAlignment.Center;
            L.Axis.X.LineThickness = 1;
            // An alpha of 255 draws the grid lines fully opaque.
            L.Axis.X.MajorGridLines.AlphaLevel = (int)(byte)255;
            L.Axis.X.MajorGridLines.Color = Globals.MajorGridLineColor;
            L.Axis.X.MajorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;
            L.Axis.X.MajorGridLines.Visible = true;
            L.Axis.X.Margin.Far.MarginType = Infragistics.UltraChart.Shared.Styles.LocationType.Pixels;
            L.Axis.X.Margin.Far.Value = 14d;
            L.Axis.X.Margin.Near.MarginType = Infragistics.UltraChart.Shared.Styles.LocationType.Pixels;
            L.Axis.X.MinorGridLines.AlphaLevel = (int)(byte)255;
            L.Axis.X.MinorGridLines.Color = Color.LightGray;
            L.Axis.X.MinorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;
            L.Axis.X.MinorGridLines.Visible = false;
            L.Axis.X.TickmarkInterval = 1d;
            L.Axis.X.TickmarkIntervalType = Infragistics.UltraChart.Shared.Styles.AxisIntervalType.Weeks;
            // With the Percentage tick style, TickmarkPercentage on the next line sets the tick
            // spacing.
            L.Axis.X.TickmarkStyle = Infragistics.UltraChart.Shared.Styles.AxisTickStyle.Percentage;
            L.Axis.X.TickmarkPercentage = 10;
            L.Axis.X.Visible = true;
            L.Axis.Y.Extent = 60;
            L.Axis.Y.Labels.Font = new Font("Verdana", 7f);
            L.Axis.Y.Labels.FontColor = Color.DimGray;
            L.Axis.Y.Labels.HorizontalAlign = StringAlignment.Far;
            // This currency format is replaced near the end of the method, where the Y labels are
            // switched to the custom MY_VALUE renderer.
            L.Axis.Y.Labels.ItemFormatString = "<DATA_VALUE:C0>";
            L.Axis.Y.Labels.Layout.Behavior = Infragistics.UltraChart.Shared.Styles.AxisLabelLayoutBehaviors.Auto;
            L.Axis.Y.Labels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.Horizontal;
            L.Axis.Y.Labels.SeriesLabels.Font = new Font("Verdana", 7f);
            L.Axis.Y.Labels.SeriesLabels.FontColor = Color.DimGray;
            L.Axis.Y.Labels.SeriesLabels.FormatString = "";
            L.Axis.Y.Labels.SeriesLabels.HorizontalAlign = StringAlignment.Far;
            L.Axis.Y.Labels.SeriesLabels.Layout.Behavior = Infragistics.UltraChart.Shared.Styles.AxisLabelLayoutBehaviors.Auto;
            L.Axis.Y.Labels.SeriesLabels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.Horizontal;
            L.Axis.Y.Labels.SeriesLabels.VerticalAlign = StringAlignment.Center;
            L.Axis.Y.Labels.VerticalAlign = StringAlignment.Center;
            L.Axis.Y.LineThickness = 1;
            L.Axis.Y.MajorGridLines.AlphaLevel = (int)(byte)255;
            L.Axis.Y.MajorGridLines.Color = Globals.MajorGridLineColor;
            L.Axis.Y.MajorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;
            L.Axis.Y.MajorGridLines.Visible = true;
            L.Axis.Y.MinorGridLines.AlphaLevel = (int)(byte)255;
            L.Axis.Y.MinorGridLines.Color = Color.LightGray;
            L.Axis.Y.MinorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;
            L.Axis.Y.MinorGridLines.Visible = false;
            L.Axis.Y.TickmarkInterval = 1d;
            L.Axis.Y.TickmarkStyle = Infragistics.UltraChart.Shared.Styles.AxisTickStyle.Smart;
            L.Axis.Y.Visible = true;
            L.Axis.Y.Margin.Far.MarginType = Infragistics.UltraChart.Shared.Styles.LocationType.Pixels;
            L.Axis.Y.Margin.Far.Value = 15d;
            L.Axis.X.LineColor = Color.Gray;
            L.Axis.Y.LineColor = Color.Gray;
            L.BackColor = Color.Transparent;
            L.BackgroundImageLayout = ImageLayout.Center;
            L.Border.Color = Color.Transparent;
            // Alpha 150 out of 255 makes the series colors partly transparent.
            L.ColorModel.AlphaLevel = (int)(byte)150;
            L.ColorModel.ColorBegin = Color.Pink;
            L.ColorModel.ColorEnd = Color.DarkRed;
            // CustomSkin makes the series paints come from the Skin.PEs list that is filled
            // further down.
            L.ColorModel.ModelStyle = Infragistics.UltraChart.Shared.Styles.ColorModels.CustomSkin;





            Infragistics.UltraChart.Resources.Appearance.PaintElement pe3 = new PaintElement();

            // Each of the three series paints is built in the same way: column charts get a
            // backward-diagonal gradient from Fill to a lighter FillStopColor, and all other chart
            // types get a solid fill.
            if (L.ChartType == Infragistics.UltraChart.Shared.Styles.ChartType.ColumnChart)
            {
                pe3.ElementType = PaintElementType.Gradient;
                pe3.FillGradientStyle = GradientStyle.BackwardDiagonal;
                //pe is used to decorate the chart, so use FillStopColor for effects
                pe3.Fill = Color.Green;
                pe3.Stroke = Color.Green;
                pe3.FillOpacity = (int)(byte)200;
                pe3.StrokeWidth = 3;

                // Each channel is lightened by 80 and clamped at 255, so the gradient runs toward
                // a paler shade of the same hue; for Green (0,128,0) the stop color is
                // (80,208,80).
                int r1 = pe3.Fill.R;
                int r1inc = 80;
                r1 = r1 + r1inc;
                if (r1 >= 255) r1 = 255;
                int r2 = pe3.Fill.G;
                r2 = r2 + r1inc;
                if (r2 >= 255) r2 = 255;
                int r3 = pe3.Fill.B;
                r3 = r3 + r1inc;
                if (r3 >= 255) r3 = 255;
                pe3.FillStopColor = Color.FromArgb((int)pe3.Fill.A, r1, r2, r3);
            }
            else
            {
                pe3.ElementType = PaintElementType.SolidFill;
                pe3.Fill = Color.Green;
                pe3.Stroke = Color.Green;
                pe3.FillOpacity = (int)(byte)200;
                pe3.StrokeWidth = 3;

            }

            Infragistics.UltraChart.Resources.Appearance.PaintElement pe2 = new PaintElement();

            if (L.ChartType == Infragistics.UltraChart.Shared.Styles.ChartType.ColumnChart)
            {
                pe2.ElementType = PaintElementType.Gradient;
                pe2.FillGradientStyle = GradientStyle.BackwardDiagonal;
                //pe is used to decorate the chart, so use FillStopColor for effects
                pe2.Fill = Color.RoyalBlue;
                pe2.Stroke = Color.RoyalBlue;
                pe2.FillOpacity = (int)(byte)200;
                pe2.StrokeWidth = 4;

                // The same lightening for RoyalBlue (65,105,225) gives (145,185,255), where the
                // blue channel 305 is clamped to 255.
                int r1 = pe2.Fill.R;
                int r1inc = 80;
                r1 = r1 + r1inc;
                if (r1 >= 255) r1 = 255;
                int r2 = pe2.Fill.G;
                r2 = r2 + r1inc;
                if (r2 >= 255) r2 = 255;
                int r3 = pe2.Fill.B;
                r3 = r3 + r1inc;
                if (r3 >= 255) r3 = 255;
                pe2.FillStopColor = Color.FromArgb((int)pe3.Fill.A, r1, r2, r3);
            }
            else
            {
                pe2.ElementType = PaintElementType.SolidFill;
                pe2.Fill = Color.Red; // pe fill for bar series
                pe2.Stroke = Color.Red;
                pe2.FillOpacity = (int)(byte)200;
                pe2.StrokeWidth = 3;
            }

            Infragistics.UltraChart.Resources.Appearance.PaintElement pe1 = new PaintElement();

            if (L.ChartType == Infragistics.UltraChart.Shared.Styles.ChartType.ColumnChart)
            {
                pe1.ElementType = PaintElementType.Gradient;
                pe1.FillGradientStyle = GradientStyle.BackwardDiagonal;
                //pe is used to decorate the chart, so use FillStopColor for effects
                pe1.Fill = Color.RoyalBlue;
                pe1.Stroke = Color.RoyalBlue;
                pe1.FillOpacity = (int)(byte)200;
                pe1.StrokeWidth = 4;

                int r1 = pe1.Fill.R;
                int r1inc = 80;
                r1 = r1 + r1inc;
                if (r1 >= 255) r1 = 255;
                int r2 = pe1.Fill.G;
                r2 = r2 + r1inc;
                if (r2 >= 255) r2 = 255;
                int r3 = pe1.Fill.B;
                r3 = r3 + r1inc;
                if (r3 >= 255) r3 = 255;
                pe1.FillStopColor = Color.FromArgb((int)pe3.Fill.A, r1, r2, r3);
            }
            else
            {
                // Outside column charts this paint is a little more opaque (220) than the other
                // two (200).
                pe1.ElementType = PaintElementType.SolidFill;
                pe1.Fill = Color.RoyalBlue;
                pe1.Stroke = Color.RoyalBlue;
                pe1.FillOpacity = (int)(byte)220;
                pe1.StrokeWidth = 4;

            }


            // Clearing first keeps the skin at exactly these three paints, even when the method
            // runs again on the same chart; their list order decides which paint goes to which
            // series.
            L.ColorModel.Skin.PEs.Clear();
            L.ColorModel.Skin.PEs.AddRange(new Infragistics.UltraChart.Resources.Appearance.PaintElement[] {pe1, pe3, pe2});
            // Rows and columns of the bound data are swapped before they are turned into series.
            L.Data.SwapRowsAndColumns = true;
            Infragistics.UltraChart.Resources.Appearance.GradientEffect gradientEffect2 = new Infragistics.UltraChart.Resources.Appearance.GradientEffect();
            // The effects list is not cleared, so each call appends one more gradient effect.
            L.Effects.Effects.Add(gradientEffect2);
            L.Name = "LNCHART";
            Infragistics.UltraChart.Resources.Appearance.PaintElement lpe;


            // A new paint element is created before each reuse of lpe, so every line's marker
            // keeps its own stroke color rather than all three sharing the last one.
            lpe = new Infragistics.UltraChart.Resources.Appearance.PaintElement();
            lpe.ElementType = Infragistics.UltraChart.Shared.Styles.PaintElementType.SolidFill;
            lpe.Fill = Color.DarkGray;
            lpe.FillOpacity = 100;
            lpe.StrokeOpacity = 100;
            lpe.Stroke = Color.Green;
            lpe.FillGradientStyle = Infragistics.UltraChart.Shared.Styles.GradientStyle.None;



            Infragistics.UltraChart.Resources.Appearance.LineAppearance lA = new Infragistics.UltraChart.Resources.Appearance.LineAppearance();

            lA.IconAppearance.Icon = Infragistics.UltraChart.Shared.Styles.SymbolIcon.Circle;
            lA.IconAppearance.IconSize = Infragistics.UltraChart.Shared.Styles.SymbolIconSize.Auto;
            lA.IconAppearance.PE = lpe;
            // All three line appearances use a circle marker of automatic size, a dark gray fill
            // and the same 0.05 spline tension; they differ in key, marker stroke color and line
            // draw style.
            lA.Key = "Assets";
            lA.SplineTension = 0.05f;
            lA.LineStyle = new Infragistics.UltraChart.Shared.Styles.LineStyle();
            // Assets is drawn dotted and Liability dashed, while NW gets no LineStyle of its own
            // and so keeps the default style of a new LineAppearance.
            lA.LineStyle.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;

            lpe = new Infragistics.UltraChart.Resources.Appearance.PaintElement();
            lpe.ElementType = Infragistics.UltraChart.Shared.Styles.PaintElementType.SolidFill;
            lpe.Fill = Color.DarkGray;
            lpe.FillOpacity = 100;
            lpe.StrokeOpacity = 100;
            lpe.Stroke = Color.YellowGreen;
            lpe.FillGradientStyle = Infragistics.UltraChart.Shared.Styles.GradientStyle.None;

            Infragistics.UltraChart.Resources.Appearance.LineAppearance lL = new Infragistics.UltraChart.Resources.Appearance.LineAppearance();
            lL.IconAppearance.Icon = Infragistics.UltraChart.Shared.Styles.SymbolIcon.Circle;
            lL.IconAppearance.IconSize = Infragistics.UltraChart.Shared.Styles.SymbolIconSize.Auto;
            lL.IconAppearance.PE = lpe;
            lL.Key = "Liability";
            lL.SplineTension = 0.05f;
            lL.LineStyle = new Infragistics.UltraChart.Shared.Styles.LineStyle();
            lL.LineStyle.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dash;

            lpe = new Infragistics.UltraChart.Resources.Appearance.PaintElement();
            lpe.ElementType = Infragistics.UltraChart.Shared.Styles.PaintElementType.SolidFill;
            lpe.Fill = Color.DarkGray;
            lpe.FillOpacity = 100;
            lpe.StrokeOpacity = 100;
            lpe.Stroke = Color.RoyalBlue;
            lpe.FillGradientStyle = Infragistics.UltraChart.Shared.Styles.GradientStyle.None;

            Infragistics.UltraChart.Resources.Appearance.LineAppearance lNW = new Infragistics.UltraChart.Resources.Appearance.LineAppearance();
            lNW.IconAppearance.Icon = Infragistics.UltraChart.Shared.Styles.SymbolIcon.Circle;
            lNW.IconAppearance.IconSize = Infragistics.UltraChart.Shared.Styles.SymbolIconSize.Auto;
            lNW.IconAppearance.PE = lpe;
            lNW.Key = "NW";
            lNW.SplineTension = 0.05f;

            Infragistics.UltraChart.Resources.Appearance.SplineChartAppearance splineChartApp1 = new Infragistics.UltraChart.Resources.Appearance.SplineChartAppearance();
            // The appearances are added in the order NW, Assets, Liability.
            splineChartApp1.LineAppearances.Add(lNW);
            splineChartApp1.LineAppearances.Add(lA);
            splineChartApp1.LineAppearances.Add(lL);
            // With this false, date-time values are not treated as plain strings.
            splineChartApp1.TreatDateTimeAsString = false;
            L.SplineChart = splineChartApp1;
            L.TabIndex = 23;
            L.Tooltips.Font = new Font("Verdana", 9F);
            L.Tooltips.FontColor = Color.DimGray;
            // This format string is replaced below, when tooltips are switched to the MyTooltip
            // renderer.
            L.Tooltips.FormatString = "<ITEM_LABEL>: <DATA_VALUE:C0>";
            L.Tooltips.HighlightFillColor = Color.DimGray;
            L.Tooltips.HighlightOutlineColor = Color.DarkGray;
            Infragistics.UltraChart.Resources.Appearance.PaintElement NewLL = new Infragistics.UltraChart.Resources.Appearance.PaintElement();
            // A pale yellow tooltip background with a khaki outline.
            NewLL.Fill = Color.FromArgb(255, 255, 192);
            NewLL.Stroke = Color.Khaki;
            L.Tooltips.PE = NewLL;

            // The label hash maps a key to an IRenderLabel object; a format string such as
            // <MY_VALUE> makes the chart call that object's ToString with a context of values such
            // as DATA_VALUE.
            Hashtable hashtable1;
            hashtable1 = new Hashtable();
            hashtable1.Add("MY_VALUE", new LineChart_LabelRenderer());
            hashtable1.Add("MyTooltip", new LineChart_ToolTips());
            L.LabelHash = hashtable1;
            // The Custom format is needed for the <MY_VALUE> key to be resolved through the label
            // hash; that renderer writes values under 100,000 as whole currency, values from
            // 100,000 to under 1,000,000 as thousands with K (250,000 becomes 250 plus K) and
            // larger values as millions with two decimals and M (1,500,000 becomes 1.50 plus M),
            // using the current culture's currency symbol.
            L.Axis.Y.Labels.ItemFormat = Infragistics.UltraChart.Shared.Styles.AxisItemLabelFormat.Custom;
            L.Axis.Y.Labels.ItemFormatString = "<MY_VALUE>";
            // Custom tooltip format hands each tooltip to LineChart_ToolTips, which parses
            // SERIES_LABEL as a date and returns a type name, the month and year, and the value as
            // whole currency.
            L.Tooltips.Format = Infragistics.UltraChart.Shared.Styles.TooltipStyle.Custom;
            L.Tooltips.FormatString = "<MyTooltip>";
            // Overflow is set to ChartArea, the area tooltips are kept within.
            L.Tooltips.Overflow = TooltipOverflow.ChartArea;

        }
    }
}
