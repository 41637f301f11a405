/*
 * Provides the base legend layer. It reads the component's legend appearance, cuts its own strip
 * from the available area on the side given by Location, and draws a background frame.
 * GetOuterDrawRect and GetInnerDrawRect give margin-adjusted and buffer-adjusted content areas for
 * subclasses, and FillSceneGraphLinearGradient draws a min/mid/max colour ramp from the layer's
 * data. The AddEmptyIndicator overloads draw a marker and caption for empty values.
 * RedirectToCompositeLegend instead hands drawing to a CompositeLegend built from the current
 * chart layer, wrapped between two clip contexts.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using Infragistics.UltraChart.Resources;
using Infragistics.UltraChart.Shared.Styles;
using Infragistics.UltraChart.Resources.Appearance;
using Infragistics.UltraChart.Core.Primitives;
using Infragistics.UltraChart.Data.Series;
using Infragistics.UltraChart.Core.Util;
using Infragistics.UltraChart.Data;

namespace Infragistics.UltraChart.Core.Layers
{
	[ComVisible(true)]
	public class LegendLayer : ChartLayer
	{
		/// <summary>
		/// Pixel inset between the outer draw rectangle and the content, applied on every side.
		/// </summary>
		protected int boundsBuffer = 5;
		protected int iconBuffer = 8;

		protected ChartLayer chart;


		/// <summary>
		/// Shared static font that subclasses use for the "more" indicator text.
		/// </summary>
		static internal readonly Font MORE_FONT_DEFAULT = new Font(FontFamily.GenericSansSerif, 7);

		public LegendLayer(IChartComponent component, ChartCore core) : base(component, core)
		{
		}

		/// <summary>
		/// Builds a CompositeLegend describing the current chart layer, sized to the outer draw
		/// rectangle. Its output is framed by a clip context, added before it, and a restoring
		/// context, added after it. The seriesCol argument is not read; series come from the chart
		/// layer's data.
		/// </summary>
		protected virtual void RedirectToCompositeLegend(LegendAppearance legendApp, SeriesCollection seriesCol, SceneGraph scene)
		{
			CompositeLegend compositeLegend = new CompositeLegend(component);
			compositeLegend.SetNoUpdate(true);
			ChartLayerAppearance layerApp = new ChartLayerAppearance();
			layerApp.ChartType = this.ChartCore.ChartType;
			ChartLayer chartLayer = this.ChartCore.GetChartLayer();
			if (chartLayer != null)
			{
				layerApp.ChartLayer = chartLayer;
				layerApp.ChartTypeAppearance = chartLayer.GetAppearance() as ChartTypeAppearance;
				// A SeriesCollection is copied directly, and Gantt data contributes its adapter's
				// series with series-type legend items. Any other data leaves the layer appearance
				// without series.
				SeriesCollection series = chartLayer.ChartData as SeriesCollection;
				if (series != null)
				{
					foreach (ISeries s in series)
						layerApp.Series.Add(s);
				}
				else if (chartLayer.ChartData is GanttDataAdapter)
				{
					GanttDataAdapter ganttAdapter = (GanttDataAdapter)chartLayer.ChartData;
					foreach (ISeries s in ganttAdapter.GanttData.Series)
						layerApp.Series.Add(s);
					layerApp.LegendItem = LegendItemType.Series;
				}
			}
			compositeLegend.ChartLayers.Add(layerApp);
			compositeLegend.Bounds = GetOuterDrawRect();

			GraphicsContext context = new GraphicsContext();
			// The clip bounds are captured here so that a second context can restore them once the
			// legend has been added.
			Rectangle oldClipBounds = context.GetClipBounds();
			context.SetClipBounds(compositeLegend.Bounds);
			scene.Add(context);

			// Styling is copied only when an appearance is given; otherwise the composite legend
			// keeps its own defaults.
			if (legendApp != null)
			{
				if (compositeLegend.PE == null)
					compositeLegend.PE = new PaintElement();
				compositeLegend.PE.ElementType = PaintElementType.SolidFill;
				compositeLegend.PE.Fill = legendApp.BackgroundColor;
				// AlphaLevel drives both the fill and the stroke opacity.
				compositeLegend.PE.FillOpacity = compositeLegend.PE.StrokeOpacity = legendApp.AlphaLevel;
				compositeLegend.Border.Color = compositeLegend.PE.Stroke = legendApp.BorderColor;
				compositeLegend.Border.Thickness = compositeLegend.PE.StrokeWidth = legendApp.BorderThickness;
				compositeLegend.LabelStyle.Font = legendApp.Font;
				compositeLegend.LabelStyle.FontColor = legendApp.FontColor;
				compositeLegend.LabelStyle.HorizontalAlign = StringAlignment.Near;
				compositeLegend.LabelStyle.VerticalAlign = StringAlignment.Near;
				compositeLegend.LabelStyle.ClipText = true;
				compositeLegend.Border.DrawStyle = legendApp.BorderStyle;
				compositeLegend.FormatString = legendApp.FormatString;
			}

			// Filled before the clip-restoring context is added, so the legend elements are
			// clipped to the legend frame.
			compositeLegend.FillSceneGraph(scene, ChartComponent, this.ChartCore);

			// Added after the legend so that scene items added later are not clipped to the legend
			// frame.
			context = new GraphicsContext();
			context.SetClipBounds(oldClipBounds);
			scene.Add(context);
		}

		/// <summary>
		/// Returns the component's legend appearance; callers in this class cast it to
		/// LegendAppearance.
		/// </summary>
		public override ChartAppearance GetAppearance()
		{
			ChartAppearance chartApp = component.GetChartAppearance(ChartAppearanceTypes.Legend);
			return chartApp;
		}

		public void SetChart(ChartLayer chart)
		{
			this.chart = chart;
		}

		public override void SetData(IChartData data)
		{
			this.data = data;
		}

		/// <summary>
		/// Lets the caller set bounds without recalculating, unlike the public overload, which
		/// always recalculates.
		/// </summary>
		internal void SetBounds(Rectangle bounds, bool reCalculateAfter)
		{
			this.outerBounds = bounds;
			if (reCalculateAfter)
				this.CalculateInnerBounds();
		}

		public override void SetBounds(Rectangle bounds)
		{
			this.outerBounds = bounds;
			this.CalculateInnerBounds();
		}

		public override bool IsVisible()
		{
			LegendAppearance lapp = (LegendAppearance)this.GetAppearance();
			return lapp.Visible;
		}

		/// <summary>
		/// Splits outerBounds into a legend strip covering legendSpanPercentage of the relevant
		/// dimension and gives the rest to innerBounds; outerBounds is replaced by the strip. For
		/// example, Right with width 400 and span 25 gives rightDiff 100, an inner width of 300
		/// starting at X, and a legend at X+300 that is 100 wide. Integer division truncates. Any
		/// other location leaves both rectangles unchanged.
		/// </summary>
		public static void CalculateBounds(ref Rectangle innerBounds, 
			ref Rectangle outerBounds, LegendLocation legendLocation, int legendSpanPercentage)
		{
			switch (legendLocation)
			{
				case LegendLocation.Top:
					int topDiff = outerBounds.Height * legendSpanPercentage / 100;
					innerBounds = new Rectangle(outerBounds.X, outerBounds.Y + topDiff,
						outerBounds.Width, outerBounds.Height - topDiff);
					outerBounds = new Rectangle(outerBounds.X, outerBounds.Y, outerBounds.Width, topDiff);
					break;
				case LegendLocation.Left:
					int leftDiff = outerBounds.Width * legendSpanPercentage / 100;
					innerBounds = new Rectangle(outerBounds.X + leftDiff, outerBounds.Y,
						outerBounds.Width - leftDiff, outerBounds.Height);
					outerBounds = new Rectangle(outerBounds.X, outerBounds.Y, leftDiff, outerBounds.Height);
					break;
				case LegendLocation.Right:
					int rightDiff = outerBounds.Width * legendSpanPercentage / 100;
					innerBounds = new Rectangle(outerBounds.X, outerBounds.Y,
						outerBounds.Width - rightDiff, outerBounds.Height);
					outerBounds = new Rectangle(innerBounds.X + innerBounds.Width, innerBounds.Y, rightDiff, innerBounds.Height);
					break;
				case LegendLocation.Bottom:
					int bottomDiff = outerBounds.Height * legendSpanPercentage / 100;
					innerBounds = new Rectangle(outerBounds.X, outerBounds.Y, outerBounds.Width,
						outerBounds.Height - bottomDiff);
					outerBounds = new Rectangle(outerBounds.X, innerBounds.Y + innerBounds.Height,
						outerBounds.Width, bottomDiff);
					break;
			}
		}

		/// <summary>
		/// Because outerBounds is overwritten with the strip, this must run only right after
		/// outerBounds holds the full area, as both SetBounds overloads ensure; a second call would
		/// split the strip again.
		/// </summary>
		protected override void CalculateInnerBounds()
		{
			LegendAppearance lapp = (LegendAppearance)this.GetAppearance();
			CalculateBounds(ref innerBounds, ref outerBounds, lapp.Location, lapp.SpanPercentage);
		}

		/// <summary>
		/// Draws a gradient box over the inner draw rectangle with min, mid and max labels. The
		/// gradient runs vertically for Left and Right legends and horizontally otherwise.
		/// </summary>
		protected void FillSceneGraphLinearGradient(SceneGraph scene, bool isHeatMap)
		{
			LegendAppearance lapp = (LegendAppearance)this.GetAppearance();
			Rectangle drawRect = this.GetInnerDrawRect();
			if (drawRect.Width <= 0 || drawRect.Height <= 0)
				return;
			// add the box
			Box gradientBox = null;

			Text minLabel = null;
			Text midLabel = null;
			Text maxLabel = null;
			double min = this.data.GetDataMin();
			double max = this.data.GetDataMax();
			// For example, min 10 and max 30 give a mid of 20.
			double mid = (max + min) / 2;
			
			Color minColor;
			Color maxColor; 

			// The endpoint colours are sampled from the colour model at the first and last data
			// cells.
			if (isHeatMap) {
				// For a heat map the low end is the colour at cell (0,0) for min.
				// The high end is the last cell at max.
				minColor = ChartColorModel.getFillColor(0, 0, min);
				maxColor = ChartColorModel.getFillColor(this.data.GetRowCount()-1, this.data.GetColumnCount() - 1, max);
			} else {
				// Outside heat maps the roles swap: the colour at cell (0,0) becomes maxColor and
				// the last cell's colour becomes minColor.
				maxColor = ChartColorModel.getFillColor(0, 0, min);
				minColor = ChartColorModel.getFillColor(this.data.GetRowCount()-1, this.data.GetColumnCount() - 1, max);
			}
			
			
			LabelStyle labelStyle = new LabelStyle();
			labelStyle.HorizontalAlign = StringAlignment.Center;
			labelStyle.VerticalAlign = StringAlignment.Center;
			labelStyle.Font = lapp.Font;
			labelStyle.FontColor = lapp.FontColor;
			// The measured height of the min text sets the label rectangle height and, for
			// horizontal legends, the label offset from the edges.
			SizeF size = Platform.GetStringSizePixels(min.ToString(), labelStyle.Font);
			if (lapp.Location == LegendLocation.Left || lapp.Location == LegendLocation.Right) 
			{

				gradientBox = new Box(drawRect);
				gradientBox.PE.ElementType = PaintElementType.Gradient;
				gradientBox.PE.FillGradientStyle = GradientStyle.Vertical;
				gradientBox.PE.Fill = minColor;
				gradientBox.PE.FillStopColor = maxColor;

				// The mid label starts boundsBuffer above the vertical centre; the top label sits
				// boundsBuffer below the top, and the bottom label ends boundsBuffer above the
				// bottom.
				Rectangle midLegendRectangle = new Rectangle(
					drawRect.Left, drawRect.Top - this.boundsBuffer + drawRect.Height / 2,
					drawRect.Width, (int)size.Height);

				Rectangle topLegendRectangle = new Rectangle(
					drawRect.Left, drawRect.Top + this.boundsBuffer,
					drawRect.Width, (int)size.Height);

				Rectangle bottomLegendRectangle = new Rectangle(
					drawRect.Left, drawRect.Bottom - this.boundsBuffer - (int)size.Height,
					drawRect.Width, (int)size.Height);

				// Heat maps put min at the top; otherwise min goes at the bottom.
				if (isHeatMap)
				{
					// "#.00" always shows two decimals but omits a zero integer part, so 0.5
					// renders as ".50".
					minLabel = new Text(topLegendRectangle, min.ToString("#.00"), labelStyle);
					maxLabel = new Text(bottomLegendRectangle, max.ToString("#.00"), labelStyle); 
				} else {
					minLabel = new Text(bottomLegendRectangle, min.ToString("#.00"), labelStyle);
					maxLabel = new Text(topLegendRectangle, max.ToString("#.00"), labelStyle); 
				}
				midLabel = new Text(midLegendRectangle, mid.ToString("#.00"), labelStyle); 
			} 
			else 
			{ // bottom or top
				gradientBox = new Box(drawRect);
				gradientBox.PE.ElementType = PaintElementType.Gradient;
				gradientBox.PE.FillGradientStyle = GradientStyle.Horizontal;
				// For heat maps the min colour starts the gradient; otherwise maxColor does.
				if (isHeatMap) {
					gradientBox.PE.Fill = minColor;
					gradientBox.PE.FillStopColor = maxColor;
				} else {
					gradientBox.PE.FillStopColor = minColor;
					gradientBox.PE.Fill = maxColor;
				}
				// Labels are rotated, and their anchor points sit near the left edge, near the
				// right edge and just right of the centre. "#0.0#" shows one or two decimals with
				// a leading zero, so 3.14159 renders as "3.14".
				labelStyle.Orientation = TextOrientation.VerticalLeftFacing;
				
				minLabel = new Text(new Point(drawRect.Left + (int)size.Height + this.boundsBuffer, drawRect.Top + drawRect.Height / 2), min.ToString("#0.0#"), labelStyle);
				maxLabel = new Text(new Point(drawRect.Right - (int)size.Height - this.boundsBuffer, drawRect.Top + drawRect.Height / 2), max.ToString("#0.0#"), labelStyle);
				midLabel = new Text(new Point(drawRect.Left + drawRect.Width / 2 + this.boundsBuffer, drawRect.Top + drawRect.Height / 2), mid.ToString("#0.0#"), labelStyle);
			}

			// All four primitives share the layer's path.
			gradientBox.Path = minLabel.Path = midLabel.Path = maxLabel.Path = this.Path;
 
			scene.Add(gradientBox);
			scene.Add(minLabel);
			scene.Add(midLabel);
			scene.Add(maxLabel);
		}

		/// <summary>
		/// Draws the legend frame: a box over the outer draw rectangle, filled and stroked from the
		/// legend appearance.
		/// </summary>
		public override void FillSceneGraph(SceneGraph scene)
		{
			base.FillSceneGraph(scene);


			LegendAppearance lapp = (LegendAppearance)this.GetAppearance();

			Rectangle drawRect = this.GetOuterDrawRect();

			if (drawRect.Width <= 0 || drawRect.Height <= 0)
				return;
			// add the box
			Box box = new Box(drawRect);
			
			box.PE.FillOpacity = lapp.AlphaLevel;
			box.PE.Fill = lapp.BackgroundColor;
			box.PE.Stroke = lapp.BorderColor;
			box.PE.StrokeOpacity = lapp.BorderColor.A;
			// A zero border thickness clears the stroke colour and opacity, so no outline is
			// drawn.
			if (lapp.BorderThickness == 0) {
				box.PE.Stroke = Color.Empty;
				box.PE.StrokeOpacity = 0;
			}
			box.PE.StrokeWidth = lapp.BorderThickness;
			box.lineStyle.DrawStyle = lapp.BorderStyle;

			box.Path = this.Path;

			scene.Add(box);
		}

		/// <summary>
		/// Subtracts the margins and one extra pixel from the width and height; for example, a
		/// 200×100 area with 5 px margins gives (X+5, Y+5, 189, 89).
		/// </summary>
		protected Rectangle GetOuterDrawRect()
		{
			LegendAppearance lapp = (LegendAppearance)this.GetAppearance();
			return new Rectangle(this.outerBounds.X + lapp.Margins.Left,
				this.outerBounds.Y + lapp.Margins.Top,
				this.outerBounds.Width - lapp.Margins.Left - lapp.Margins.Right -  1,
				this.outerBounds.Height - lapp.Margins.Top - lapp.Margins.Bottom - 1);
		}

		/// <summary>
		/// Continuing that example with a 5 px buffer, the result is (X+10, Y+10, 179, 79).
		/// </summary>
		protected Rectangle GetInnerDrawRect()
		{
			Rectangle outerDrawRect = GetOuterDrawRect();
			return new Rectangle(outerDrawRect.X + this.boundsBuffer,
				outerDrawRect.Y + this.boundsBuffer,
				outerDrawRect.Width - this.boundsBuffer * 2,
				outerDrawRect.Height - this.boundsBuffer * 2);
		}

		/// <summary>
		/// Forwards to the static overload with this layer's path and legend appearance, always
		/// drawing the caption.
		/// </summary>
		protected virtual void AddEmptyIndicator(SceneGraph scene,
			EmptyAppearance emptyApp,
			Rectangle drawRect, 
			int rowOffsetX, 
			int legendBoxWidth, 
			int legendBoxHeight,
			int textHeight, 
			int columnWidth, 
			int rowNumber)
		{
			AddEmptyIndicator(scene, emptyApp, drawRect, rowOffsetX, legendBoxWidth, legendBoxHeight, textHeight, columnWidth, rowNumber, 
							 Path, this.GetAppearance() as LegendAppearance, true);
			return;
		}

		internal static void AddEmptyIndicator(SceneGraph scene,
			EmptyAppearance emptyApp,
			Rectangle drawRect, 
			int rowOffsetX, 
			int legendBoxWidth, 
			int legendBoxHeight,
			int textHeight, 
			int columnWidth, 
			int rowNumber, 
			string path,
			LegendAppearance legendApp,
			bool drawLabel)
		{
			// The icon rectangle sits at the column offset and the row's top; for example, row 2
			// with textHeight 18 gives a top of drawRect.Y + 36.
			AddEmptyIndicator(scene, emptyApp, drawRect, rowOffsetX, legendBoxWidth, legendBoxHeight, textHeight, columnWidth, rowNumber, 
						  path, legendApp, drawLabel, 
						  new Rectangle(drawRect.X + rowOffsetX, drawRect.Y + textHeight * rowNumber, legendBoxWidth, legendBoxHeight));
		}

		internal static void AddEmptyIndicator(SceneGraph scene,
			EmptyAppearance emptyApp,
			Rectangle drawRect, 
			int rowOffsetX, 
			int legendBoxWidth, 
			int legendBoxHeight,
			int textHeight, 
			int columnWidth, 
			int rowNumber, 
			string path,
			LegendAppearance legendApp,
			bool drawLabel,
			Rectangle rect)
		{
			// A null empty appearance draws nothing, not even the caption.
			if (emptyApp == null)
				return;
			switch (emptyApp.LegendDisplayType)
			{
				// The PE display type, and any unrecognised one, draws a box in rect. It takes the
				// appearance's PE and line style only when each is enabled.
				case LegendEmptyDisplayType.PE:
				default:
					Box  b = new Box(rect); 
					if (emptyApp.EnablePE)
						b.PE = emptyApp.PE;
					if (emptyApp.EnableLineStyle)
						b.lineStyle = emptyApp.LineStyle;
					b.Path = path;
					b.Caps = PCaps.Skin;
					scene.Add(b);
					break; 
				// Character icons are placed at the row's top-left corner rather than in rect,
				// using a new font built from the character font's family, size and style. Random
				// and other icons are centred in rect, and each primitive gets its own clone of
				// PointPE.
				case LegendEmptyDisplayType.Point:
					switch (emptyApp.PointStyle.Icon)
					{
						case SymbolIcon.Character:
							char c = emptyApp.PointStyle.Character;
							Text t1 = new Text(new Point(drawRect.X + rowOffsetX, drawRect.Y + textHeight * rowNumber), c.ToString());
							Font f = new Font(emptyApp.PointStyle.CharacterFont.FontFamily, emptyApp.PointStyle.CharacterFont.SizeInPoints, emptyApp.PointStyle.CharacterFont.Style);
							t1.GetLabelStyle().Font = f;
							t1.PE = emptyApp.PointPE.Clone();
							scene.Add(t1);
							break;
						case SymbolIcon.Random:
							Symbol emptySym = new Symbol(
								new Point(rect.X + rect.Width / 2, rect.Y + rect.Height / 2),
								emptyApp.RandomIcon,
								emptyApp.PointStyle.IconSize);
							emptySym.PE = emptyApp.PointPE.Clone();
							scene.Add(emptySym);
							break;
						default:
							Symbol emptySymbol = new Symbol(
								new Point(rect.X + rect.Width / 2, rect.Y + rect.Height / 2),
								emptyApp.PointStyle.Icon,
								emptyApp.PointStyle.IconSize);
							emptySymbol.PE = emptyApp.PointPE.Clone();
							scene.Add(emptySymbol);
							break;
					}
					break;
			}

			if (drawLabel)
			{
				// The caption starts right of the icon, with width columnWidth and the full
				// drawRect height.
				Rectangle emptyTextRect = new Rectangle(drawRect.X + rowOffsetX + legendBoxWidth,
					drawRect.Y + textHeight * rowNumber,
					columnWidth, drawRect.Height);
				Text emptyText = new Text(emptyTextRect, emptyApp.Text, new LabelStyle());
				// Font and colour are applied only when a legend appearance is supplied.
				if (legendApp != null)
				{
					emptyText.labelStyle.Font = legendApp.Font;
					emptyText.labelStyle.FontColor = legendApp.FontColor;
				}
				emptyText.labelStyle.HorizontalAlign = StringAlignment.Near;
				emptyText.labelStyle.VerticalAlign = StringAlignment.Near;
				emptyText.Path = path;
				scene.Add(emptyText);
			}
		}

		/// <summary>
		/// The radius is the parent's p2.X halved, scaled by radiusFactor and truncated to an int;
		/// for example, 40 with a factor of 0.5 gives 10. The nested ellipse shares the parent's
		/// centre.
		/// </summary>
		public static Ellipse NestEllipse(Ellipse parent, double radiusFactor)
		{
			int radius = (int)(parent.p2.X / 2 * radiusFactor);
			return new Ellipse(parent.GetCenterPoint(), radius);
		}
	}
}
