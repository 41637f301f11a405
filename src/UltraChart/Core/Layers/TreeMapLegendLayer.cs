/*
 * Builds the scene-graph primitives for a tree map chart's legend. FillSceneGraph clips to the
 * legend bounds and insets them. It then reserves a strip two font heights deep for the size icon
 * drawn by DrawSizeIcon. The rest is filled with the color legend: a grid of swatches from
 * DrawColorIcons, or a value axis from DrawColorAxis when ShowColorIntervalAxis is set. Both color
 * paths read the configured color intervals and fall back to DefaultColorInterval, which
 * GetDefaultColorInterval recomputes from the chart data at the start of every FillSceneGraph; the
 * nested ColorAxis maps values linearly onto the axis segment.
 */
namespace Infragistics.UltraChart.Core.Layers
{
	using System;
	using System.Drawing;
	using System.Collections;
	using Infragistics.UltraChart.Data;
	using Infragistics.UltraChart.Data.Series;
	using Infragistics.UltraChart.Resources;
	using Infragistics.UltraChart.Resources.Appearance;
	using Infragistics.UltraChart.Shared.Styles;
	using Infragistics.UltraChart.Core.Primitives;
	using Infragistics.UltraChart.Core.Util;

	/// <summary>
	/// Legend layer for tree map charts; it depends on the core's chart layer being a TreeMapLayer,
	/// whose appearance decides both the icon shapes and whether a color section is drawn at all.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(true)]
	public class TreeMapLegendLayer : LegendLayer
	{
		/// <summary>
		/// Pixel sizes: the color swatch is 30 by 15, axis end dots have radius 5, and interval
		/// bars on the color axis are 10 thick, so a bar centered on the axis spans 5 pixels either
		/// side, matching the dot radius.
		/// </summary>
		private const int ICON_WIDTH = 30, ICON_HEIGHT = 15, AXIS_POINT_RADIUS = 5, AXIS_RANGE_THICKNESS = 10;

		/// <summary>
		/// Recomputed on every FillSceneGraph before the color helpers run; they use it as the
		/// single interval whenever the appearance has no color intervals configured.
		/// </summary>
		TreeMapChartAppearance.ColorInterval DefaultColorInterval = null;

		public TreeMapLegendLayer(IChartComponent component, ChartCore core) : base(component, core) 
		{
		}

		/// <summary>
		/// Order matters: the base layer draws first, then a clip context, the size icon, the
		/// optional color section, and finally a clip reset; both exits add the reset.
		/// </summary>
		public override void FillSceneGraph(SceneGraph scene)
        {
            base.FillSceneGraph(scene);

			LegendAppearance legendApp = (LegendAppearance)this.GetAppearance();

			// Direct casts, so a chart layer or appearance of another type throws
			// InvalidCastException instead of skipping the legend.
			TreeMapLayer treeMapLayer = (TreeMapLayer)Core.GetChartLayer();
			TreeMapChartAppearance treeMapApp = (TreeMapChartAppearance)treeMapLayer.GetAppearance();

			bool showColorAxis = treeMapApp.ShowColorIntervalAxis;

			// Must run before DrawColorIcons or DrawColorAxis, which read this field when the
			// interval list is empty.
			DefaultColorInterval = GetDefaultColorInterval(treeMapApp);

			Rectangle outerDrawRect = GetOuterDrawRect();
			GraphicsContext gContext = new GraphicsContext();
			// Every primitive added after this context is clipped to the outer legend rectangle
			// until the reset at the end.
			gContext.SetClipBounds(outerDrawRect);
			scene.Add(gContext);

			// Insets by boundsBuffer on every side, e.g. an outer rectangle of 200 by 100 with a
			// buffer of 5 becomes 190 by 90 starting 5 pixels in.
			Rectangle drawRect = new Rectangle(outerDrawRect.X + boundsBuffer, outerDrawRect.Y + boundsBuffer, outerDrawRect.Width - 2*boundsBuffer, outerDrawRect.Height - 2*boundsBuffer);
			// When the inset leaves nothing to draw in, the clip is still reset so the clip
			// context above does not stay in force for later layers.
			if (drawRect.Width <= 0 || drawRect.Height <= 0)
			{
				gContext = new GraphicsContext();
				gContext.ResetClip();
				scene.Add(gContext);
				return;
			}
			// Side legends stack vertically: a size strip two font heights tall across the top,
			// then the color section in the remaining height below it.
			if (legendApp.Location == LegendLocation.Right || legendApp.Location == LegendLocation.Left)
			{
				int sizeHeight = (int)(legendApp.Font.Height*2);
				Rectangle sizeRect = new Rectangle(drawRect.X, drawRect.Y, drawRect.Width, sizeHeight);
				DrawSizeIcon(scene, sizeRect, legendApp, treeMapApp);
				drawRect.Y	 += sizeHeight;
				drawRect.Height -= sizeHeight;
			}
			else	// Top or Bottom legend locations
			{		
				// Top and bottom legends lay out side by side: a size strip two font heights wide
				// on the left, then an extra boundsBuffer gap before the color section.
				int sizeWidth = (int)(legendApp.Font.Height*2);
				Rectangle sizeRect = new Rectangle(drawRect.X, drawRect.Y, sizeWidth, drawRect.Height);
				DrawSizeIcon(scene, sizeRect, legendApp, treeMapApp);
				drawRect.X	 += sizeWidth;
				drawRect.Width -= sizeWidth;

				drawRect.X     += boundsBuffer;
				drawRect.Width -= boundsBuffer;
			}

			// The color section is drawn only when neither DisableColorValues nor UseStaticLeafPE
			// is set; otherwise the legend shows just the size icon.
			if ( ! treeMapApp.DisableColorValues && ! treeMapApp.UseStaticLeafPE )
			{
				if ( ! showColorAxis ) 
				{
					DrawColorIcons(scene, drawRect, legendApp, treeMapApp);
				}
				else if ( showColorAxis )
				{
					DrawColorAxis(scene, drawRect, legendApp, treeMapApp);
				}
			}

			// The clip is reset here so later layers are not clipped to the legend bounds.
			gContext = new GraphicsContext();
			gContext.ResetClip();
			scene.Add(gContext);
        }

		// draws an icon illustrating that the size of the rectangle is proportional to the size value
		private void DrawSizeIcon(SceneGraph scene, Rectangle drawRect, LegendAppearance legendApp, TreeMapChartAppearance treeMapApp)
		{
			// Pixel size of a "+" in the legend font; the Default tree map branches use it to size
			// the boxes holding the "-" and "+" marks.
			SizeF sizeRef = Infragistics.UltraChart.Core.Util.Platform.GetStringSizePixels("+", legendApp.Font);
			double width;

			// The strip's shape picks the icon orientation; a square strip takes the horizontal
			// branch, with the small shape on the left and the big shape on the right.
			if ( drawRect.Width >= drawRect.Height ) // legend is wider than tall, create horizontal icon
			{
				if ( treeMapApp.TreeMapType == TreeMapType.Circular )
				{
					// Here yCenter is the horizontal and xCenter the vertical coordinate, as their
					// use in bigRect shows: the big circle sits 90% of the way across and halfway
					// down.
					double yCenter = drawRect.Right - 0.1 * drawRect.Width;
					double xCenter = drawRect.Top  + 0.5 * drawRect.Height;
					// Limited by both half the height and the 10% gap to the right edge; for a 200
					// by 40 strip both are 20, so the value is 20.
					double diameter = Math.Min(0.5 * drawRect.Height, drawRect.Right - yCenter);

					Point bigRect    = new Point((int)yCenter, (int)xCenter);
					Ellipse big      = new Ellipse(bigRect, (int)diameter);
					big.PE.Stroke	  = legendApp.FontColor;

					double xCenter1 = drawRect.Top  + 0.5 * drawRect.Height;
					double radius1  = 0.5 * diameter;
					// The small circle uses half the big value and sits that far in from the left
					// edge, vertically level with the big one.
					double yCenter1 = drawRect.Left + radius1;
					Point sRect     = new Point((int)yCenter1, (int)xCenter1);
					Ellipse small   = new Ellipse(sRect, (int)radius1);
					small.PE.Stroke = legendApp.FontColor;

					// The arrow runs from just right of the small circle to just left of the big
					// one, each end leaving a boundsBuffer gap beyond the value passed to its
					// Ellipse.
					Point lineP1    = new Point(sRect.X + (int)radius1 + boundsBuffer, sRect.Y);
					Point lineP2    = new Point(bigRect.X - (int)diameter - boundsBuffer, bigRect.Y);
					LineStyle ls    = new LineStyle(LineCapStyle.ArrowAnchor, LineCapStyle.ArrowAnchor, LineDrawStyle.Solid);
					Line line       = new Line(lineP1, lineP2, ls);
					line.PE.Stroke  = legendApp.FontColor;


					LabelStyle sLS  = new LabelStyle(legendApp.Font, legendApp.FontColor, false, false, false, StringAlignment.Near, StringAlignment.Far, TextOrientation.Horizontal);
					Text sMark      = new Text(lineP1, "-", sLS);

					LabelStyle bLS  = new LabelStyle(legendApp.Font, legendApp.FontColor, false, false, false, StringAlignment.Center, StringAlignment.Far, TextOrientation.Horizontal);
					Text bMark      = new Text(lineP2, "+", bLS);

					String ssvLabel = treeMapApp.SizeValueLabel;
					// The size value label is anchored at the arrow's midpoint so it sits centered
					// along the arrow.
					Point lcp       = new Point( (lineP1.X + lineP2.X)/2, (lineP1.Y + lineP2.Y)/2 );
					LabelStyle ssvLS= new LabelStyle(legendApp.Font, legendApp.FontColor, false, false, false, StringAlignment.Center, StringAlignment.Near, TextOrientation.Horizontal);
					Text ssvMark	= new Text(lcp, ssvLabel, ssvLS);

					// If the label is at least as wide as the arrow, it becomes near-aligned and
					// clipped to the arrow span, and the box moves left by half the span; for
					// lineP1.X 30 and lineP2.X 130 a 120-pixel label gets width 100 and X reduced
					// by 50.
					Rectangle tASize= ssvMark.GetActualBounds();
					if ( tASize.Width >= lineP2.X - lineP1.X )
					{
						ssvMark.labelStyle.HorizontalAlign = StringAlignment.Near;
						ssvMark.labelStyle.ClipText = true;
						ssvMark.bounds.Width = lineP2.X - lineP1.X;
						ssvMark.bounds.Height = tASize.Height;
						ssvMark.bounds.X -= ((lineP2.X - lineP1.X)/2);
					}

					scene.Add(big);
					scene.Add(small);
					scene.Add(line);
					scene.Add(sMark);
					scene.Add(bMark);
					scene.Add(ssvMark);
				}
				else if ( treeMapApp.TreeMapType == TreeMapType.Default )
				{
					// The big square's side is the smaller of the strip height and 20% of its
					// width; for 200 by 40 that is 40. Its top-left corner is at the top edge, one
					// side in from the right edge.
					width		 = Math.Min(drawRect.Height, 0.2 * drawRect.Width);

					// tRectX and tRectY hold the vertical and horizontal positions respectively,
					// as their order in the Point constructor shows; the same holds for wRectX and
					// wRectY.
					double tRectX = drawRect.Top;
					double tRectY = drawRect.Right - width;
					Point tRect  = new Point( (int)tRectY, (int)tRectX );
					Box treeMap  = new Box(tRect, (int)width, (int)width);
					treeMap.PE.Stroke   = legendApp.FontColor;

					// The small square is half the big one's side, flush with the left edge and
					// vertically centered in the strip.
					double wWidth= 0.5 * width;
					double wRectX= drawRect.Top + drawRect.Height/2 - wWidth/2d;
					double wRectY= drawRect.Left;
					Point wRect  = new Point( (int)wRectY, (int)wRectX );
					Box weighted = new Box(wRect , (int)wWidth, (int)wWidth);
					weighted.PE.Stroke   = legendApp.FontColor;

					// The arrow joins the right side of the small square to the left side of the
					// big one at each square's vertical center, with a boundsBuffer gap at both
					// ends.
					Point lineP1    = new Point( (int)(wRectY + wWidth + boundsBuffer), (int)(wRectX + wWidth/2) );
					Point lineP2    = new Point( (int)(tRectY - boundsBuffer), (int)(tRectX + width/2) );
					LineStyle ls    = new LineStyle(LineCapStyle.ArrowAnchor, LineCapStyle.ArrowAnchor, LineDrawStyle.Solid);
					Line line       = new Line(lineP1, lineP2, ls);
					line.PE.Stroke  = legendApp.FontColor;

					LabelStyle sLS  = new LabelStyle(legendApp.Font, legendApp.FontColor, false, false, false, StringAlignment.Near, StringAlignment.Far, TextOrientation.Horizontal);

					// The "-" box is one "+"-sized cell placed just above the arrow's left end;
					// the "+" box below is the same size and ends exactly at the arrow's right
					// end.
					int sMarkX     = lineP1.X;
					int sMarkWidth = (int)Math.Ceiling(sizeRef.Width);
					int sMarkHeight= (int)Math.Ceiling(sizeRef.Height);
					int sMarkY     = lineP1.Y - sMarkHeight;
					Text sMark     = new Text(new Rectangle(sMarkX, sMarkY, sMarkWidth, sMarkHeight), "-", sLS);

					LabelStyle bLS  = new LabelStyle(legendApp.Font, legendApp.FontColor, false, false, false, StringAlignment.Center, StringAlignment.Far, TextOrientation.Horizontal);

					int bMarkWidth = (int)Math.Ceiling(sizeRef.Width);
					int bMarkX     = lineP2.X - bMarkWidth;
					int bMarkHeight= (int)Math.Ceiling(sizeRef.Height);
					int bMarkY     = lineP2.Y - bMarkHeight;
					Text bMark     = new Text(new Rectangle(bMarkX, bMarkY, bMarkWidth, bMarkHeight), "+", bLS);

					String ssvLabel= treeMapApp.SizeValueLabel;
					Point lcp      = new Point( (lineP1.X + lineP2.X)/2, lineP1.Y );
					LabelStyle ssvLS= new LabelStyle(legendApp.Font, legendApp.FontColor, false, false, false, StringAlignment.Center, StringAlignment.Near, TextOrientation.Horizontal);
					Text ssvMark	= new Text(lcp, ssvLabel, ssvLS);

					Rectangle tASize= ssvMark.GetActualBounds();
					if ( tASize.Width >= lineP2.X - lineP1.X )
					{
						ssvMark.labelStyle.HorizontalAlign = StringAlignment.Near;
						ssvMark.labelStyle.ClipText = true;
						ssvMark.bounds.Width = lineP2.X - lineP1.X;
						ssvMark.bounds.Height = tASize.Height;
						ssvMark.bounds.X -= ((lineP2.X - lineP1.X)/2);
					}

					scene.Add(treeMap);
					scene.Add(weighted);
					scene.Add(line);
					// Only add the "-" and "+" marks if they fit within the bounds
					if (drawRect.Contains(sMark.bounds) && drawRect.Contains(bMark.bounds))
					{
						scene.Add(sMark);
						scene.Add(bMark);
					}
					scene.Add(ssvMark);
				}
				else if ( treeMapApp.TreeMapType == TreeMapType.Rings )
				{
					// Same geometry as the Circular branch, but drawn as wedges, which here get no
					// stroke color.
					double yCenter = drawRect.Right - 0.1 * drawRect.Width;
					double xCenter = drawRect.Top  + 0.5 * drawRect.Height;
					double diameter = Math.Min(0.5 * drawRect.Height, drawRect.Right - yCenter);

					Point bigRect    = new Point((int)yCenter, (int)xCenter);
					Wedge big        = new Wedge(bigRect, (int)diameter, 255, 120);
					// The inner radius is 5, reduced to one less than the wedge radius for small
					// wedges and never below zero: radius 20 gives 5, radius 3 gives 2, radius 0
					// gives 0.
					big.RadiusInner  = Math.Max(Math.Min(5, big.Radius-1),0);

					double xCenter1 = drawRect.Top  + 0.5 * drawRect.Height;
					double radius1  = 0.5 * diameter;
					double yCenter1 = drawRect.Left + radius1;
					Point sRect     = new Point((int)yCenter1, (int)xCenter1);
					// The small wedge is built with the same diameter value as the big one, and
					// the arrow start below is offset by that same value plus boundsBuffer.
					Wedge small     = new Wedge(sRect, (int)diameter, 285, 40);
					small.RadiusInner = Math.Max(Math.Min(5, small.Radius-1),0);

					Point lineP1    = new Point(sRect.X + (int)diameter + boundsBuffer, sRect.Y);
					Point lineP2    = new Point(bigRect.X - (int)diameter - boundsBuffer, bigRect.Y);
					LineStyle ls    = new LineStyle(LineCapStyle.ArrowAnchor, LineCapStyle.ArrowAnchor, LineDrawStyle.Solid);
					Line line       = new Line(lineP1, lineP2, ls);
					line.PE.Stroke  = legendApp.FontColor;


					LabelStyle sLS  = new LabelStyle(legendApp.Font, legendApp.FontColor, false, false, false, StringAlignment.Near, StringAlignment.Far, TextOrientation.Horizontal);
					Text sMark      = new Text(lineP1, "-", sLS);

					LabelStyle bLS  = new LabelStyle(legendApp.Font, legendApp.FontColor, false, false, false, StringAlignment.Center, StringAlignment.Far, TextOrientation.Horizontal);
					Text bMark      = new Text(lineP2, "+", bLS);
					
					String ssvLabel = treeMapApp.SizeValueLabel;
					Point lcp       = new Point( (lineP1.X + lineP2.X)/2, (lineP1.Y + lineP2.Y)/2 );
					LabelStyle ssvLS= new LabelStyle(legendApp.Font, legendApp.FontColor, false, false, false, StringAlignment.Center, StringAlignment.Near, TextOrientation.Horizontal);
					Text ssvMark	= new Text(lcp, ssvLabel, ssvLS);

					Rectangle tASize= ssvMark.GetActualBounds();
					if ( tASize.Width >= lineP2.X - lineP1.X )
					{
						ssvMark.labelStyle.HorizontalAlign = StringAlignment.Near;
						ssvMark.labelStyle.ClipText = true;
						ssvMark.bounds.Width = lineP2.X - lineP1.X;
						ssvMark.bounds.Height = tASize.Height;
						ssvMark.bounds.X -= ((lineP2.X - lineP1.X)/2);
					}

					scene.Add(big);
					scene.Add(small);
					scene.Add(line);
					scene.Add(sMark);
					scene.Add(bMark);
					scene.Add(ssvMark);
				}
			}
			// legend is taller than wide, create vertical icon
			else if ( drawRect.Width < drawRect.Height )
			{
				if ( treeMapApp.TreeMapType == TreeMapType.Circular )
				{
					// The big circle is centered horizontally and 10% down; its value is limited
					// by half the width and that 10% gap, so a 40 by 200 strip gives min(20, 20) =
					// 20.
					double xCenter  = drawRect.Left + 0.5 * drawRect.Width;
					double yCenter  = drawRect.Top + 0.1 * drawRect.Height;
					double diameter = Math.Min(0.5 * drawRect.Width, yCenter - drawRect.Top);

					Point bigRect    = new Point((int)xCenter, (int)yCenter);
					Ellipse big      = new Ellipse(bigRect, (int)diameter);
					big.PE.Stroke    = legendApp.FontColor;

					double xCenter1 = drawRect.Left + 0.5 * drawRect.Width;
					double radius1  = 0.5 * diameter;
					double yCenter1 = drawRect.Bottom - radius1;
					Point sRect     = new Point((int)xCenter1, (int)yCenter1);
					Ellipse small   = new Ellipse(sRect, (int)radius1);
					small.PE.Stroke = legendApp.FontColor;

					// lineP1 lies above the small circle and lineP2 below the big one, so lineP1.Y
					// is greater than lineP2.Y and the vertical span used below is lineP1.Y -
					// lineP2.Y.
					Point lineP1    = new Point(sRect.X, sRect.Y - (int)radius1 - boundsBuffer);
					Point lineP2    = new Point(bigRect.X, bigRect.Y + (int)diameter + boundsBuffer);
					LineStyle ls    = new LineStyle(LineCapStyle.ArrowAnchor, LineCapStyle.ArrowAnchor, LineDrawStyle.Solid);
					Line line       = new Line(lineP1, lineP2, ls);
					line.PE.Stroke  = legendApp.FontColor;

					// One far-aligned, vertically centered style serves both marks, placing each
					// to the left of its arrow end.
					LabelStyle sLS = new LabelStyle(legendApp.Font, legendApp.FontColor, false, false, false, StringAlignment.Far, StringAlignment.Center, TextOrientation.Horizontal);
					Text sMark     = new Text(lineP1, "-", sLS);

					Text bMark     = new Text(lineP2, "+", sLS);

					String ssvLabel   = treeMapApp.SizeValueLabel;				
					Point lcp         = new Point( (lineP1.X+lineP2.X)/2, (lineP1.Y+lineP2.Y)/2 );
					// The size label reads vertically along the arrow and is trimmed with an
					// ellipsis when it does not fit.
					LabelStyle ssvLS  = new LabelStyle(legendApp.Font, legendApp.FontColor, false, false, false, StringAlignment.Center, StringAlignment.Near, TextOrientation.VerticalLeftFacing);
					ssvLS.Trimming    = StringTrimming.EllipsisCharacter;
					Text ssvMark      = new Text(lcp, ssvLabel, ssvLS);

					// Mirrors the horizontal clipping, but compares the label's height with the
					// arrow's vertical span and recenters the box by half that span.
					Rectangle tASize  = ssvMark.GetActualBounds();
					if ( tASize.Height >= lineP1.Y - lineP2.Y )
					{
						ssvMark.labelStyle.ClipText = true;
						ssvMark.bounds.Height = lineP1.Y - lineP2.Y;
						ssvMark.bounds.Width = tASize.Width;
						ssvMark.bounds.Y -= (lineP1.Y - lineP2.Y)/2;
					}

					scene.Add(big);
					scene.Add(small);
					scene.Add(line);
					scene.Add(sMark);
					scene.Add(bMark);
					scene.Add(ssvMark);
				}
				else if ( treeMapApp.TreeMapType == TreeMapType.Default )
				{
					// The big square's side is the smaller of the strip width and 20% of its
					// height, with its top-left at the strip's top-left corner.
					width		 = Math.Min(drawRect.Width, 0.2 * drawRect.Height);

					double tRectX = drawRect.Top;
					double tRectY = drawRect.Left;
					Point tRect   = new Point( (int)tRectY, (int)tRectX );
					Box treeMap   = new Box(tRect, (int)width, (int)width);
					treeMap.PE.Stroke    = legendApp.FontColor;

					double wWidth = 0.5 * width;
					// The half-size square sits on the bottom edge, offset half its side from the
					// left, so both squares share the center x of Left + width/2; for width 40
					// both centers are at Left + 20 and the arrow is vertical.
					double wRectX = drawRect.Bottom - wWidth;
					double wRectY = drawRect.Left + wWidth/2d;
					Point wRect   = new Point( (int)wRectY, (int)wRectX );
					Box weighted  = new Box(wRect , (int)wWidth, (int)wWidth);
					weighted.PE.Stroke = legendApp.FontColor;

					// The arrow runs from boundsBuffer above the small square to boundsBuffer
					// below the big one, at that shared center x.
					Point lineP1    = new Point( (int)(wRectY + wWidth/2d), (int)(wRectX - boundsBuffer) );
					Point lineP2    = new Point( (int)(tRectY + width/2d), (int)(tRectX + width + boundsBuffer) );
					LineStyle ls    = new LineStyle(LineCapStyle.ArrowAnchor, LineCapStyle.ArrowAnchor, LineDrawStyle.Solid);
					Line line       = new Line(lineP1, lineP2, ls);
					line.PE.Stroke  = legendApp.FontColor;

					// Both mark boxes end at the arrow's x; the "-" box sits just above the lower
					// arrow end and the "+" box just below the upper one.
					LabelStyle sLS  = new LabelStyle(legendApp.Font, legendApp.FontColor, false, false, false, StringAlignment.Center, StringAlignment.Center, TextOrientation.Horizontal);
					int sMarkWidth  = (int)Math.Ceiling(sizeRef.Width);
					int sMarkX      = lineP1.X - sMarkWidth;
					int sMarkHeight = (int)Math.Ceiling(sizeRef.Height);
					int sMarkY      = lineP1.Y - sMarkHeight;
					Text sMark      = new Text(new Rectangle(sMarkX, sMarkY, sMarkWidth, sMarkHeight), "-", sLS);

					int bMarkWidth  = (int)Math.Ceiling(sizeRef.Width);
					int bMarkX      = lineP2.X - bMarkWidth;
					int bMarkHeight = (int)Math.Ceiling(sizeRef.Height);
					int bMarkY      = lineP2.Y;
					Text bMark      = new Text(new Rectangle(bMarkX, bMarkY, bMarkWidth, bMarkHeight), "+", sLS);

					String ssvLabel   = treeMapApp.SizeValueLabel;
					Point lcp         = new Point( (lineP1.X + lineP2.X)/2, (lineP1.Y + lineP2.Y)/2 );
					LabelStyle ssvLS  = new LabelStyle(legendApp.Font, legendApp.FontColor, false, true, false, StringAlignment.Center, StringAlignment.Near, TextOrientation.VerticalLeftFacing);
					ssvLS.Trimming    = StringTrimming.EllipsisCharacter;
					Text ssvMark      = new Text(lcp, ssvLabel, ssvLS);

					Rectangle tASize  = ssvMark.GetActualBounds();
					if ( tASize.Height >= lineP1.Y - lineP2.Y )
					{
						ssvMark.labelStyle.ClipText = true;
						ssvMark.bounds.Height = lineP1.Y - lineP2.Y;
						ssvMark.bounds.Width = tASize.Width;
						ssvMark.bounds.Y -= (lineP1.Y - lineP2.Y)/2;
					}

					scene.Add(treeMap);
					scene.Add(weighted);
					scene.Add(line);
					// Only add the "-" and "+" marks if they fit within the bounds
					if (drawRect.Contains(sMark.bounds) && drawRect.Contains(bMark.bounds))
					{
						scene.Add(sMark);
						scene.Add(bMark);
					}
					scene.Add(ssvMark);
				}
				else if ( treeMapApp.TreeMapType == TreeMapType.Rings )
				{
					// Same geometry as the vertical Circular branch, but drawn as wedges with the
					// same inner-radius clamp.
					double xCenter  = drawRect.Left + 0.5 * drawRect.Width;
					double yCenter  = drawRect.Top + 0.1 * drawRect.Height;
					double diameter = Math.Min(0.5 * drawRect.Width, yCenter - drawRect.Top);

					Point bigRect    = new Point((int)xCenter, (int)yCenter);
					Wedge big        = new Wedge(bigRect, (int)diameter, 255, 120);
					big.RadiusInner  = Math.Max(Math.Min(5, big.Radius-1),0);

					double xCenter1 = drawRect.Left + 0.5 * drawRect.Width;
					double radius1  = 0.5 * diameter;
					double yCenter1 = drawRect.Bottom - radius1;
					Point sRect     = new Point((int)xCenter1, (int)yCenter1);
					Wedge small     = new Wedge(sRect, (int)diameter, 285, 40);
					small.RadiusInner = Math.Max(Math.Min(5, small.Radius-1),0);

					Point lineP1    = new Point(sRect.X, sRect.Y - (int)diameter - boundsBuffer);
					Point lineP2    = new Point(bigRect.X, bigRect.Y + (int)diameter + boundsBuffer);
					LineStyle ls    = new LineStyle(LineCapStyle.ArrowAnchor, LineCapStyle.ArrowAnchor, LineDrawStyle.Solid);
					Line line       = new Line(lineP1, lineP2, ls);
					line.PE.Stroke  = legendApp.FontColor;

					LabelStyle sLS  = new LabelStyle(legendApp.Font, legendApp.FontColor, false, false, false, StringAlignment.Far, StringAlignment.Center, TextOrientation.Horizontal);
					Text sMark      = new Text(lineP1, "-", sLS);

					Text bMark      = new Text(lineP2, "+", sLS);

					String ssvLabel   = treeMapApp.SizeValueLabel;
					Point lcp         = new Point( (lineP1.X+lineP2.X)/2, (lineP1.Y+lineP2.Y)/2 );
					LabelStyle ssvLS  = new LabelStyle(legendApp.Font, legendApp.FontColor, false, false, false, StringAlignment.Center, StringAlignment.Near, TextOrientation.VerticalLeftFacing);
					ssvLS.Trimming    = StringTrimming.EllipsisCharacter;
					Text ssvMark      = new Text(lcp, ssvLabel, ssvLS);

					Rectangle tASize  = ssvMark.GetActualBounds();
					if ( tASize.Height >= lineP1.Y - lineP2.Y )
					{
						ssvMark.labelStyle.ClipText = true;
						ssvMark.bounds.Height = lineP1.Y - lineP2.Y;
						ssvMark.bounds.Width = tASize.Width;
						ssvMark.bounds.Y -= (lineP1.Y - lineP2.Y)/2;
					}

					scene.Add(big);
					scene.Add(small);
					scene.Add(line);
					scene.Add(sMark);
					scene.Add(bMark);
					scene.Add(ssvMark);
				}
			}
		}

		/// <summary>
		/// Lays out one swatch-and-label cell per interval in a grid that fills drawRect, sizing
		/// cells from the average label width.
		/// </summary>
		private void DrawColorIcons(SceneGraph scene, Rectangle drawRect, LegendAppearance legendApp, TreeMapChartAppearance treeMapApp)
		{
			ArrayList originalIntervals = treeMapApp._colorIntervals;
			ArrayList intervals = originalIntervals;
			// The fallback list is local, so the appearance's own empty interval list is left
			// unchanged.
			if (intervals.Count == 0)
			{
				intervals = new ArrayList();
				intervals.Add(DefaultColorInterval);
			}

			String[] labels = new String[intervals.Count];
			for (int j = 0; j < intervals.Count; ++j)
			{
				TreeMapChartAppearance.ColorInterval interval = (TreeMapChartAppearance.ColorInterval)intervals[j];
				// A non-null CustomLabel wins; otherwise equal ends give a single value such as
				// "5", and differing ends give a range such as "0 - 10".
				String label = interval.CustomLabel;
				if (label == null)
				{
					if (interval.StartValue == interval.EndValue)
						label = interval.StartValue + "";
					else
						label = interval.StartValue+ " - " + interval.EndValue;
				}
				labels[j] = label;
			}

			int height = (int)(2*legendApp.Font.Height);
			// The cell width is the average label width in pixels plus the swatch and a
			// boundsBuffer gap; the cell height is two font heights.
			int width = Platform.GetStringArrayAverageSizePixels(labels, (Font)legendApp.Font, 100);

			width += ICON_WIDTH + boundsBuffer;

			// Clamping to drawRect guarantees at least one cell fits each way, so the counts below
			// are at least 1 and the divisions after them cannot divide by zero.
			if (width > drawRect.Width) width = drawRect.Width;
			if (height > drawRect.Height) height = drawRect.Height;
			if (width <= 0 || height <= 0) return;
			// columnsNum is the number of cells stacked vertically and rowsNum the number across,
			// as their use in iconRect shows.
			int columnsNum = drawRect.Height/height;
			int rowsNum = drawRect.Width/width;

			//adjust icon width and height to drawRect width and height
			width = width + (drawRect.Width - rowsNum*width)/rowsNum;
			height = height + (drawRect.Height - columnsNum*height)/columnsNum;

			//now draw icons here
			int i = 0;
			// Fills top to bottom, then left to right, so interval i lands in cell (i /
			// columnsNum, i % columnsNum); intervals beyond the grid's capacity are not drawn.
			for (int c = 0; c < rowsNum; ++c)
			{
				for (int r = 0; r < columnsNum; ++r)
				{
					i = c*columnsNum + r;
					if (i >= intervals.Count) break;
					Rectangle iconRect = new Rectangle(drawRect.Left + c*width, drawRect.Top + r*height, width, height);

					DrawColorIcon(scene, iconRect, (TreeMapChartAppearance.ColorInterval)intervals[i], labels[i], legendApp, treeMapApp);
				} // for r
				// Ends the outer loop once the inner loop has run out of intervals.
				if (i >= intervals.Count) break;
			} // for c
		}

		private void DrawColorIcon(SceneGraph scene, Rectangle drawRect, 
			TreeMapChartAppearance.ColorInterval interval, String label, 
			LegendAppearance legendApp, TreeMapChartAppearance treeMapApp)
		{
			// The 15-pixel swatch is vertically centered in the cell by starting 7 pixels above
			// the middle.
			Rectangle iconRect = new Rectangle(drawRect.Left, drawRect.Top + drawRect.Height/2 - 7, ICON_WIDTH, ICON_HEIGHT);
			Box box = new Box(iconRect);
			// The swatch shows the interval's start-to-end color gradient, outlined in the legend
			// font color.
			box.PE = new PaintElement(interval.StartColor, interval.EndColor, GradientStyle.Horizontal);
			box.PE.Stroke = legendApp.FontColor;

			// The label starts a boundsBuffer gap right of the swatch and is vertically centered
			// on the cell's middle.
			Point labelPoint = new Point(drawRect.Left + ICON_WIDTH + boundsBuffer, drawRect.Top + drawRect.Height/2);
			LabelStyle style = new LabelStyle(legendApp.Font, legendApp.FontColor, false, true, false, StringAlignment.Near, StringAlignment.Center, TextOrientation.Horizontal);
			Text label1 = new Text(labelPoint, label, style);

			scene.Add(box);
			scene.Add(label1);
		}
		/// <summary>
		/// Draws a value axis spanning the smallest start to the largest end of all intervals, with
		/// a colored bar and end dots for each interval.
		/// </summary>
		private void DrawColorAxis(SceneGraph scene, Rectangle drawRect, 
			LegendAppearance legendApp, TreeMapChartAppearance treeMapApp)
		{
			ArrayList intervals = treeMapApp._colorIntervals;
			if (intervals.Count == 0)
			{
				intervals = new ArrayList();
				intervals.Add(DefaultColorInterval);
			}

			double minValue = 0, maxValue = 0;
			// The first interval seeds both bounds; e.g. intervals 0-10, 10-50 and -5-3 give min
			// -5 and max 50.
			for (int i = 0; i < intervals.Count; ++i)
			{
				TreeMapChartAppearance.ColorInterval interval = (TreeMapChartAppearance.ColorInterval)intervals[i];
				
				if (i == 0 || interval.StartValue < minValue) 
				{
					minValue = interval.StartValue;
				}
				
				if (i == 0 || interval.EndValue > maxValue) 
				{
					maxValue = interval.EndValue;
				}
			}
			
			// Orientation follows the area's shape; a square area gets the vertical axis.
			if (drawRect.Height >= drawRect.Width)
			{
				//draw vertical line here
					Point axisTop = new Point(drawRect.Left + drawRect.Width/2, drawRect.Top + boundsBuffer);
					// The axis runs down the horizontal center from boundsBuffer below the top to
					// the bottom edge, with arrowheads at both ends.
					Point axisBottom = new Point(drawRect.Left + drawRect.Width/2, drawRect.Top + drawRect.Height);
					LineStyle style = new LineStyle(LineCapStyle.ArrowAnchor, LineCapStyle.ArrowAnchor, LineDrawStyle.Solid);
					Line line = new Line(axisTop, axisBottom, style);
					line.PE.Stroke = legendApp.FontColor;

					Point labelPoint = new Point( (axisTop.X + axisBottom.X)/2, (axisTop.Y + axisBottom.Y)/2 );
					LabelStyle labelStyle = new LabelStyle(legendApp.Font, legendApp.FontColor, false, false, false, StringAlignment.Center, StringAlignment.Far, TextOrientation.VerticalRightFacing);
					
					// The mapped range is pulled in by a dot radius plus boundsBuffer at each end,
					// so the end dots sit inside the drawn line.
					Point axisTopAdjusted = new Point(axisTop.X, axisTop.Y + AXIS_POINT_RADIUS + boundsBuffer);
					Point axisBottomAdjusted = new Point(axisBottom.X, axisBottom.Y - AXIS_POINT_RADIUS - boundsBuffer);

					// The color value title fills the strip to the right of the bars, between the
					// inset endpoints, written vertically.
					int labelLeft = labelPoint.X + AXIS_RANGE_THICKNESS;
					int labelWidth = drawRect.Right-labelLeft;
					int labelTop = axisTopAdjusted.Y;
					int labelHeight = axisBottomAdjusted.Y - axisTopAdjusted.Y;
					Rectangle labelRect = new Rectangle(labelLeft, labelTop, labelWidth, labelHeight);
					
					LabelStyle style1 = labelStyle;
					Text horizontalLabel = new Text(labelRect, treeMapApp.ColorValueLabel, style1);
				
					scene.Add(line);
					scene.Add(horizontalLabel);

					// Maps minValue to the upper inset point and maxValue to the lower one, so
					// values increase downward.
					ColorAxis colorAxis = new ColorAxis(axisTopAdjusted, axisBottomAdjusted, minValue, maxValue);

					LabelStyle rightLabelStyle = new LabelStyle(legendApp.Font, legendApp.FontColor, false, false, false, StringAlignment.Far, StringAlignment.Center, TextOrientation.Horizontal);

					for (int i = 0; i < intervals.Count; ++i)
					{
						TreeMapChartAppearance.ColorInterval interval = (TreeMapChartAppearance.ColorInterval)intervals[i];
						Point pos1 = colorAxis.Map(interval.StartValue);
						Point pos2 = colorAxis.Map(interval.EndValue);

						int top = pos1.Y, height = pos2.Y - pos1.Y;
						// Each bar starts 5 pixels left of the axis and is 10 wide, centered on
						// the line like the radius-5 dots at its ends.
						int left = pos1.X - AXIS_POINT_RADIUS, width = AXIS_RANGE_THICKNESS;
						Rectangle intervalRect = new Rectangle(left, top, width, height);

						Box box = new Box(intervalRect);
						box.PE = new PaintElement(interval.StartColor, interval.EndColor, GradientStyle.Vertical);
						box.PE.StrokeWidth = 0;
					
						Ellipse ellipseStart = new Ellipse(pos1, AXIS_POINT_RADIUS);
						ellipseStart.PE = new PaintElement(interval.StartColor);
						ellipseStart.PE.StrokeWidth = 0;
					
						Ellipse ellipseEnd = new Ellipse(pos2, AXIS_POINT_RADIUS);
						ellipseEnd.PE = new PaintElement(interval.EndColor);
						ellipseEnd.PE.StrokeWidth = 0;

						// Value labels fill the space left of the bar, each vertically centered on
						// its value's point using the font height measured for "MWI".
						int width1 = box.rect.Left - drawRect.Left;

						SizeF fontSize = Platform.GetStringSizePixels("MWI", (Font)rightLabelStyle.Font);
						int fontHeight = (int)Math.Ceiling(fontSize.Height);

						System.Drawing.Rectangle startLabelRect = 
							new Rectangle(drawRect.Left, (int)(pos1.Y - (fontHeight/2.0)),width1,fontHeight);

						System.Drawing.Rectangle endLabelRect = 
							new Rectangle(drawRect.Left, (int)(pos2.Y - (fontHeight/2.0)),width1,fontHeight);

						// Values are formatted through LabelFormatter.TrimDouble against the
						// available label width rather than plain ToString.
						String startString = LabelFormatter.TrimDouble(interval.StartValue, width1, (Font)rightLabelStyle.Font);
						String endString = LabelFormatter.TrimDouble(interval.EndValue, width1, (Font)rightLabelStyle.Font);

						Text startLabel = new Text(startLabelRect, startString, rightLabelStyle);
						Text endLabel = new Text(endLabelRect, endString, rightLabelStyle);

						scene.Add(box);
						scene.Add(ellipseStart);
						scene.Add(startLabel);
						scene.Add(ellipseEnd);
						scene.Add(endLabel);
					}
			} // if vertical
			// horizontal
			else if ( drawRect.Height < drawRect.Width )
			{
				//draw horizontal line here
					Point axisLeft = new Point(drawRect.Left + boundsBuffer, drawRect.Top + drawRect.Height/2);
					// The axis runs across the vertical middle from boundsBuffer past the left
					// edge to the right edge.
					Point axisRight = new Point(drawRect.Left + drawRect.Width, drawRect.Top + drawRect.Height/2);
					LineStyle style = new LineStyle(LineCapStyle.ArrowAnchor, LineCapStyle.ArrowAnchor, LineDrawStyle.Solid);
					Line line = new Line(axisLeft, axisRight, style);
					line.PE.Stroke = legendApp.FontColor;

					Point labelPoint = new Point( (axisLeft.X + axisRight.X)/2, (axisLeft.Y + axisRight.Y)/2);
					
					// As in the vertical branch, the mapped range is inset by a dot radius plus
					// boundsBuffer from each end.
					Point axisLeftExtended = new Point(axisLeft.X + AXIS_POINT_RADIUS + boundsBuffer, axisLeft.Y);
					Point axisRightExtended = new Point(axisRight.X - AXIS_POINT_RADIUS - boundsBuffer, axisRight.Y);
	
					LabelStyle colorValueStyle = new LabelStyle(legendApp.Font, legendApp.FontColor, false, false, false, StringAlignment.Center, StringAlignment.Far, TextOrientation.Horizontal);

					// The title box spans the inset axis width, from boundsBuffer below the top
					// down to the top of the bars, bottom-aligned.
					int labelLeft = axisLeftExtended.X;
					int labelTop = drawRect.Top + boundsBuffer;
					int labelWidth = axisRightExtended.X - axisLeftExtended.X;
					int labelHeight = (int)(axisLeftExtended.Y - AXIS_POINT_RADIUS) - labelTop;
					Rectangle labelRect = new Rectangle(labelLeft, labelTop, labelWidth, labelHeight);
				
					Text labelHoriz = new Text(labelRect, treeMapApp.ColorValueLabel, colorValueStyle);
					
					scene.Add(line);
					scene.Add(labelHoriz);

					ColorAxis colorAxis = new ColorAxis(axisLeftExtended, axisRightExtended, minValue, maxValue);
					
					LabelStyle nearLabelStyle = new LabelStyle(legendApp.Font, legendApp.FontColor, false, false, false, StringAlignment.Near, StringAlignment.Center, TextOrientation.Horizontal);
					LabelStyle farLabelStyle = new LabelStyle(legendApp.Font, legendApp.FontColor, false, false, false, StringAlignment.Far, StringAlignment.Center, TextOrientation.Horizontal);

					for (int i = 0; i < intervals.Count; ++i)
					{
						TreeMapChartAppearance.ColorInterval interval = (TreeMapChartAppearance.ColorInterval)intervals[i];
						Point pos1 = colorAxis.Map(interval.StartValue);
						Point pos2 = colorAxis.Map(interval.EndValue);
						
						// When all values are equal, Map returns the start point for both ends;
						// stretching a lone interval to EndPoint keeps its bar visible across the
						// axis.
						if (pos1 == pos2 && intervals.Count == 1)
							pos2 = colorAxis.EndPoint;

						// The bar's top is one dot radius above the axis line, and with a height
						// of 10 it is centered on the line.
						int left = pos1.X, width = pos2.X - pos1.X;
						int top = axisLeftExtended.Y - AXIS_POINT_RADIUS, height = AXIS_RANGE_THICKNESS;
						Rectangle intervalRect = new Rectangle(left, top, width, height);

						Box box = new Box(intervalRect);
						box.PE = new PaintElement(interval.StartColor, interval.EndColor, GradientStyle.Horizontal);
						
						box.PE.StrokeWidth = 0;
					
						Ellipse ellipseStart = new Ellipse(pos1, AXIS_POINT_RADIUS);
						ellipseStart.PE = new PaintElement(interval.StartColor);
						ellipseStart.PE.StrokeWidth = 0;
					
						Ellipse ellipseEnd = new Ellipse(pos2, AXIS_POINT_RADIUS);
						ellipseEnd.PE = new PaintElement(interval.EndColor);
						ellipseEnd.PE.StrokeWidth = 0;

						// Label boxes do not depend on the interval's position: every start value
						// goes in the left half and every end value in the right half of the full
						// line, below the bar.
						int midLinePos = (int)(line.p1.X + (line.p2.X - line.p1.X)/2.0);

						int height1 = (drawRect.Bottom - box.rect.Bottom);
					
						Rectangle startLabelRect = 
							new Rectangle(line.p1.X, box.rect.Bottom, midLinePos - line.p1.X, height1);

						Rectangle endLabelRect = 
							new Rectangle(midLinePos, box.rect.Bottom, line.p2.X - midLinePos, height1);

						// Unlike the vertical branch, values here use plain ToString with no
						// width-based trimming.
						String startString = interval.StartValue.ToString();
						String endString = interval.EndValue.ToString();

						Text startLabel = new Text(startLabelRect, startString, nearLabelStyle);
						Text endLabel = new Text(endLabelRect, endString, farLabelStyle);

						scene.Add(box);
						scene.Add(ellipseStart);
						scene.Add(startLabel);
						scene.Add(ellipseEnd);
						scene.Add(endLabel);
					}
			} // else
		}
	
		/// <summary>
		/// Linear mapping from a value range onto a screen segment, used to place interval bars and
		/// dots along the color axis.
		/// </summary>
		private class ColorAxis
		{
			public Point StartPoint;
			public Point EndPoint;
			public double StartCoord;
			public double EndCoord;

			public ColorAxis(Point startPoint, Point endPoint, double startCoord, double endCoord)
			{
				this.StartPoint = startPoint;
				this.EndPoint = endPoint;
				this.StartCoord = startCoord;
				this.EndCoord = endCoord;
			}

			/// <summary>
			/// Interpolates the fraction of the range; from (10,50) to (110,50) over 0 to 50, the
			/// value 20 gives a fraction of 0.4 and x 50. Values outside the range land beyond the
			/// ends, and the int casts truncate.
			/// </summary>
			public Point Map(double coord)
			{
				// A zero-width value range would divide by zero, so every value maps to the start
				// point instead.
				if (EndCoord == StartCoord)
					return new Point(StartPoint.X, StartPoint.Y);

				double d = (coord - StartCoord)/(EndCoord - StartCoord);
				double x = StartPoint.X + d*(EndPoint.X - StartPoint.X);
				double y = StartPoint.Y + d*(EndPoint.Y - StartPoint.Y);

				return new Point((int)x, (int)y);
			}
		}

		/// <summary>
		/// Builds the fallback interval from the smallest and largest color values in the chart
		/// data, colored with the color appearance's begin and end colors.
		/// </summary>
		private TreeMapChartAppearance.ColorInterval GetDefaultColorInterval(TreeMapChartAppearance treeMapApp)
		{
			// Seeded with opposite extremes so the first value wins; if no tree map points are
			// found they stay at Double.MaxValue and Double.MinValue.
			double minStartValue = Double.MaxValue;
			double maxEndValue   = Double.MinValue;

			SeriesCollection chartSC = ChartData as SeriesCollection;

			if ( chartSC == null )
			{
				// For non-series data, ColorValueIndex picks the column; -1 selects the first
				// numeric column, and any other index is translated through the data filter when
				// one is present.
				int colNumber = treeMapApp.ColorValueIndex;
				if (colNumber == -1)
				{
					for (int col = 0; col < ChartData.GetColumnCount(); ++col)
					{
						if (ChartData.IsColumnNumeric(col)) {
							colNumber = col;
							break;
						}
					}
				}
				else if (ChartData is IChartDataFilter) {
					colNumber = ((IChartDataFilter)ChartData).GetFilteredColumnNumber(colNumber);
				}

				minStartValue = ChartData.GetDataMinColumn(colNumber);
				maxEndValue	 = ChartData.GetDataMaxColumn(colNumber);
			}
			else
			{
				// get the max and min values
				foreach ( ISeries tSeries in chartSC )
				{
					// Only TreeMapSeries contribute; every point's min and max come from the
					// TreeMapLayer helpers, and other series types are skipped.
					TreeMapSeries tmapSeries = tSeries as TreeMapSeries;
					
					if ( tmapSeries != null ) 
					{
						foreach ( TreeMapDataPoint point in tmapSeries.Points )
						{					
							double min = TreeMapLayer._findMinColorValue(point);
							if (min < minStartValue) 
							{
								minStartValue = min;
							}

							double max = TreeMapLayer._findMaxColorValue(point);
							if (max > maxEndValue) 
							{
								maxEndValue = max;
							}
						} // end of foreach loop over treemap datapoints
					} // end of if treemap series
				} // end of foreach loop over series
			}

			ColorAppearance colorApp = ChartComponent.GetChartAppearance(ChartAppearanceTypes.Color) as ColorAppearance;

			Color colorBegin = colorApp.ColorBegin;
			Color colorEnd   = colorApp.ColorEnd;

			// The interval runs from the data minimum with the begin color to the data maximum
			// with the end color.
			TreeMapChartAppearance.ColorInterval interval = new TreeMapChartAppearance.ColorInterval(minStartValue, colorBegin, maxEndValue, colorEnd);

			return interval;
		}
	}
}
