/*
 * Turns GDI+ paths and brushes into Flash records on a FlashDocument. Each path is converted to
 * twips and encoded as a DefineShape3 of style-change and edge records, then placed with a
 * PlaceObject2 that uses the Graphics transform. The shared state is the document's ShapeID
 * counter: each defined character takes the current ID, and the counter is advanced once that
 * character has been placed or recorded. When the container's UrlString is set, shapes are not
 * placed directly. Instead they become paired button records on a DefineButton looked up by URL.
 * OpenButton finds or creates that button, and CloseButton later emits every button that has
 * records, each clipped to the bounds captured when it was opened.
 */
namespace Infragistics.UltraChart.Render.Flash
{
	using System.Drawing;
	using System.Drawing.Drawing2D;

	internal class BasicFlashDrawing
	{

		private FlashDocument flashDocument;

		private Graphics graphics;

		internal FlashDocument FlashDocument
		{
			get{ return flashDocument; }
			set{ flashDocument = value; }
		}

		internal Graphics Graphics
		{
			get{ return graphics; }
			set{ graphics = value; }
		}

		/// <summary>
		/// The button that URL-mode drawing appends records to. OpenButton replaces it, and so does
		/// each URL-mode fill.
		/// </summary>
		private DefineButton defineButton = new DefineButton();

		internal BasicFlashDrawing()
		{
		}
		
		/// <summary>
		/// Urls and DefineButtons are parallel lists, so the index of the first matching URL
		/// selects its button. Returns null when no URL matches.
		/// </summary>
		private DefineButton FindButton(string url)
		{
			for (int i = 0; i < flashDocument.FlashContainer.Urls.Count; i++)
			{
				if (url == (string)flashDocument.FlashContainer.Urls[i])
				{
					return (DefineButton)flashDocument.FlashContainer.DefineButtons[i];
				}
			}
			return null;
		}

		/// <summary>
		/// The line body is drawn with a new pen of the same colour and default width. Each
		/// non-flat cap is then filled from one subpath of a widened copy of the path.
		/// </summary>
		private void DrawWidenPath(Pen pen, GraphicsPath pathOutline)
		{
			Pen pen2 = new Pen(pen.Color);
			pen2.Width = pen.Width;
			pen2.DashStyle = pen.DashStyle;

			this.DrawSolidPath(new Pen(pen.Color), pathOutline);

			if (pen.StartCap != LineCap.Flat)
			{
				GraphicsPath startPath = (GraphicsPath)pathOutline.Clone();
				// Widening with an identity matrix outlines the stroke in the path's own
				// coordinates.
				startPath.Widen(pen, new Matrix());
				
				GraphicsPathIterator itr = new GraphicsPathIterator(startPath);
				GraphicsPath f = new GraphicsPath();
				bool closed;
				// The iterator is advanced SubpathCount - 1 times here and SubpathCount times for
				// the end cap. With three subpaths, the start cap fills the second one and the end
				// cap fills the third.
				for (int i = 1; i <= itr.SubpathCount - 1; i ++)
				{
					itr.NextSubpath(f, out closed);
				}

				FillFlashPath(new SolidBrush(pen.Color), f);
			}

			if (pen.EndCap != LineCap.Flat)
			{
				GraphicsPath endPath = (GraphicsPath)pathOutline.Clone();
				endPath.Widen(pen, new Matrix());
				
				GraphicsPathIterator itr = new GraphicsPathIterator(endPath);
				GraphicsPath f = new GraphicsPath();
				bool closed;
				for (int i = 1; i <= itr.SubpathCount; i ++)
				{
					itr.NextSubpath(f, out closed);
				}

				FillFlashPath(new SolidBrush(pen.Color), f);
			}		
		}

		/// <summary>
		/// When the two reference points share an X, that X is copied down the whole array, so
		/// every point ends up with points[0].X. The same applies to Y.
		/// </summary>
		private void AlignPoints(PointF first, PointF second, PointF[] points)
		{
			if (first.X == second.X)
			{
				for (int i = 0; i < points.Length - 1; i++)
				{
					points[i + 1].X = points[i].X;
				}
			}
			if (first.Y == second.Y)
			{
				for (int i = 0; i < points.Length - 1; i++)
				{
					points[i + 1].Y = points[i].Y;
				}
			}
		}

		internal void DrawFlashPath(Pen pen, GraphicsPath path)
		{			
			// Caps and dashes are only emulated for two-point paths. Every other path is drawn
			// solid with the pen's width and colour.
			if (pen.StartCap != LineCap.Flat || pen.EndCap != LineCap.Flat || pen.DashStyle != DashStyle.Solid)
			{
				if (path.PointCount == 2)
				{
					this.DrawWidenPath(pen, path);
					return;
				}
			}
			this.DrawSolidPath(pen, path);
		}

		private void DrawSolidPath(Pen pen, GraphicsPath path)
		{			
			// With no URL, the shape is drawn directly: a clip mask first, then the shape is
			// defined and placed under the current ID, and then the ID is advanced. SetClip can
			// itself use up an ID before the shape takes the next one.
			if (this.FlashDocument.FlashContainer.UrlString == "")
			{
				this.SetClip();

				this.DrawSolidButtonPath(pen, path);

				PlaceObject2 po2 = new PlaceObject2();
				po2.Set(flashDocument.ShapeID, graphics.Transform);

				this.flashDocument.Set(po2);

				this.flashDocument.ShapeID++;
			}
			else
			{
				// In URL mode, each path becomes two button records. The first, flagged true, is
				// drawn with the tooltip stroke colour, opacity and width. The second, flagged
				// false, uses the caller's pen. ShapeID is advanced before each Set, so ShapeID -
				// 1 names the shape just defined.
				ButtonRecord buttonRecord = new ButtonRecord();

				Pen newpen = pen;
				newpen = new Pen(Color.FromArgb((int)flashDocument.FlashContainer.chartControl.Tooltips.PE.StrokeOpacity, flashDocument.FlashContainer.chartControl.Tooltips.PE.Stroke), flashDocument.FlashContainer.chartControl.Tooltips.PE.StrokeWidth);

				this.DrawSolidButtonPath(newpen, path);
				this.flashDocument.ShapeID++;
				buttonRecord.Set(flashDocument.ShapeID - 1, graphics.Transform, true);
				this.defineButton.AddButtonRecord(buttonRecord);

				this.DrawSolidButtonPath(pen, path);
				this.flashDocument.ShapeID++;
				buttonRecord = new ButtonRecord();
				buttonRecord.Set(flashDocument.ShapeID - 1, graphics.Transform, false);
				this.defineButton.AddButtonRecord(buttonRecord);
			}			
		}

		internal void SetClip()
		{
			RectangleF r = graphics.ClipBounds;
			this.SetClip(r);
		}

		internal void SetClip(RectangleF clip)
		{
			// A mask is added only when both sides are under 1000. The very large bounds reported
			// by an unclipped Graphics skip it. The non-short-circuit & still evaluates both
			// comparisons.
			if (clip.Width < 1000 & clip.Height < 1000)
			{
				GraphicsPath path2 = new GraphicsPath();
				path2.AddRectangle(clip);
				this.FillFlashButtonPath(new SolidBrush(Color.Black), path2);

				PlaceObject2 pO2 = new PlaceObject2();
				// ClipDepth points at the ID the next shape will get, while the mask itself is
				// placed under the current ID.
				pO2.ClipDepth = flashDocument.ShapeID + 1;
				
				pO2.Set(flashDocument.ShapeID, graphics.Transform);
		
				this.flashDocument.Set(pO2);

				this.flashDocument.ShapeID++;
			}
		}

		/// <summary>
		/// Defines a stroked shape under the current ShapeID without placing it, so callers must
		/// place it or record it on a button and then advance the ID. The pen width is truncated to
		/// a whole number.
		/// </summary>
		private void DrawSolidButtonPath (Pen pen, GraphicsPath path)
		{
			DefineShape3 definePath = new DefineShape3();

			LineStyle LS = new LineStyle();
			LS.Set((int)pen.Width, pen.Color);
			definePath.Shape.LineStyles.AddLineStyle(LS);
			
			// Flatten replaces the caller's curves with line segments, so afterwards the path
			// holds only start and line points.
			path.Flatten();
			PointF[] points = path.PathPoints;
			Point[] points2 = this.ConvertToTwips(points);
			byte[] pTypes = path.PathTypes;

			int topDiffX = 0, topDiffY = 0;
			int secondX1 = 0, secondY1 = 0;

			// A start point moves to absolute twips and remembers where the subpath began. A line
			// point emits the delta from the previous point, which was saved in topDiff on the
			// previous pass. The 0x80 close flag adds an edge back to the start. For a closed path
			// (0,0),(10,0),(10,10) in twips (0,0),(200,0),(200,200), this gives a move to (0,0),
			// edges (200,0) and (0,200), and a closing edge (-200,-200).
			for (int i = 0; i < points2.Length; i++)
			{
				if ((pTypes[i] & (byte)0x01) == (byte)0)
				{
					StyleChangeRecord startPoint = new StyleChangeRecord();

					startPoint.LineStyle = 1;
					startPoint.Set(points2[i].X, points2[i].Y);

					definePath.Shape.AddShapeRecord(startPoint);

					secondX1 = points2[i].X;
					secondY1 = points2[i].Y;
				}
				else if ((pTypes[i] & (byte)0x01) == (byte)1)
				{
					StraightEdgeRecord draw1 = new StraightEdgeRecord();
					draw1.Set(topDiffX, topDiffY);
					definePath.Shape.AddShapeRecord(draw1);
				}

				if ((pTypes[i] & (byte)0x80) == (byte)0x80)
				{
					StraightEdgeRecord draw2 = new StraightEdgeRecord();
					draw2.Set(secondX1 - points2[i].X, secondY1 - points2[i].Y);
					definePath.Shape.AddShapeRecord(draw2);
				}

				if (i < points2.Length - 1)
				{
					topDiffX = points2[i + 1].X - points2[i].X;
					topDiffY = points2[i + 1].Y - points2[i].Y;
				}
			}

			EndShapeRecord endShape = new EndShapeRecord();
			endShape.Set();
			definePath.Shape.AddShapeRecord(endShape);
			
			definePath.Set(this.flashDocument.ShapeID, path.GetBounds());

			this.flashDocument.Set(definePath);
		}

		/// <summary>
		/// Mirrors DrawSolidPath for fills. In URL mode it looks the button up again by the current
		/// URL, and its highlighted record is filled with the tooltip fill colour and opacity.
		/// </summary>
		internal void FillFlashPath(Brush brush, GraphicsPath path)
		{
			if (this.FlashDocument.FlashContainer.UrlString == "")
			{
				this.SetClip();

				this.FillFlashButtonPath(brush, path);

				PlaceObject2 po2 = new PlaceObject2();
				po2.Set(flashDocument.ShapeID, graphics.Transform);

				flashDocument.Set(po2);
				
				this.flashDocument.ShapeID++;
			}
			else
			{
				ButtonRecord buttonRecord = new ButtonRecord();

				Brush newbrush = brush;
				

				newbrush = new SolidBrush(Color.FromArgb((int)flashDocument.FlashContainer.chartControl.Tooltips.PE.FillOpacity, flashDocument.FlashContainer.chartControl.Tooltips.PE.Fill));

				this.defineButton = this.FindButton(this.FlashDocument.FlashContainer.UrlString);
				this.FillFlashButtonPath(newbrush, path);
				this.flashDocument.ShapeID++;
				buttonRecord.Set(flashDocument.ShapeID - 1, graphics.Transform, true);
				this.defineButton.AddButtonRecord(buttonRecord);

				this.FillFlashButtonPath(brush, path);
				this.flashDocument.ShapeID++;
				buttonRecord = new ButtonRecord();
				buttonRecord.Set(flashDocument.ShapeID - 1, graphics.Transform, false);
				this.defineButton.AddButtonRecord(buttonRecord);
			}
		}

		/// <summary>
		/// Must run before URL-mode drawing. A new button is appended to DefineButtons, Urls and
		/// Clips together, which keeps the three lists index-aligned, and it captures the clip in
		/// force at that moment.
		/// </summary>
		internal void OpenButton()
		{
			defineButton = FindButton(this.FlashDocument.FlashContainer.UrlString);

			if (defineButton == null)
			{
				defineButton = new DefineButton();
				flashDocument.FlashContainer.DefineButtons.Add(defineButton);
                flashDocument.FlashContainer.Urls.Add( this.FlashDocument.FlashContainer.UrlString );

				flashDocument.FlashContainer.Clips.Add( graphics.ClipBounds );
			}
		}

		internal void CloseButton()
		{
			int index = 0;
			// The index advances for every button, including those skipped for having no records,
			// so it stays aligned with the Urls and Clips lists. Each emitted button gets its own
			// clip mask and is placed with an identity matrix under the next ID.
			foreach (DefineButton definedButton in flashDocument.FlashContainer.DefineButtons)
			{
				if (definedButton.buttonRecords.Count > 0)
				{
					SetClip((RectangleF)flashDocument.FlashContainer.Clips[index]);

					definedButton.Set(this.flashDocument.ShapeID, (string)flashDocument.FlashContainer.Urls[index]);
					flashDocument.Set(definedButton);

					PlaceObject2 po2 = new PlaceObject2();

					po2.Set(flashDocument.ShapeID, new Matrix());
					this.flashDocument.Set(po2);
					this.flashDocument.ShapeID ++;
				}

				index++;
			}
		}

		internal void FillFlashButtonPath(Brush brush, GraphicsPath path)
		{
			// A texture's image is defined as a JPEG under the current ID, and the ID is
			// post-incremented. ShapeID - 1 then names that image for the fill style. For other
			// brushes, that argument is ignored.
			if (brush is TextureBrush)
			{
				DefineJPEG defineJPEG = new DefineJPEG();

				defineJPEG.Set(this.flashDocument.ShapeID++, ((TextureBrush)brush).Image);
				this.flashDocument.Set(defineJPEG);				
			}

			DefineShape3 definePath = new DefineShape3();

			FillStyle FS = this.SetFillStyle(brush, this.flashDocument.ShapeID - 1);
			definePath.Shape.FillStyles.AddFillStyle(FS);

			path.Flatten();
			PointF[] points = path.PathPoints;
			Point[] points2 = this.ConvertToTwips(points);
			byte[] pTypes = path.PathTypes;

			int topDiffX = 0, topDiffY = 0;
			int secondX1 = 0, secondY1 = 0;

			for (int i = 0; i < points2.Length; i++)
			{
				if ((pTypes[i] & (byte)0x01) == (byte)0)
				{
					StyleChangeRecord startPoint = new StyleChangeRecord();

					startPoint.FillStyle = 1;
					startPoint.Set(points2[i].X, points2[i].Y);

					definePath.Shape.AddShapeRecord(startPoint);

					secondX1 = points2[i].X;
					secondY1 = points2[i].Y;
				}
				else if ((pTypes[i] & (byte)0x01) == (byte)1)
				{
					StraightEdgeRecord draw1 = new StraightEdgeRecord();
					draw1.Set(topDiffX, topDiffY);
					definePath.Shape.AddShapeRecord(draw1);
				}

				if ((pTypes[i] & (byte)0x80) == (byte)0x80)
				{
					StraightEdgeRecord draw2 = new StraightEdgeRecord();
					draw2.Set(secondX1 - points2[i].X, secondY1 - points2[i].Y);
					definePath.Shape.AddShapeRecord(draw2);
				}

				if (i < points2.Length - 1)
				{
					topDiffX = points2[i + 1].X - points2[i].X;
					topDiffY = points2[i + 1].Y - points2[i].Y;
				}
			}

			EndShapeRecord endShape = new EndShapeRecord();
			endShape.Set();
			definePath.Shape.AddShapeRecord(endShape);
			
			definePath.Set(this.flashDocument.ShapeID, path.GetBounds());
			this.flashDocument.Set(definePath);
		}

		/// <summary>
		/// Unlike the other fills, this one does not flatten the path, so Bézier segments stay
		/// curves. The brush must be a SolidBrush or the cast throws. An empty path returns before
		/// any clip or shape is emitted.
		/// </summary>
		internal void FillPathString(Brush brush, GraphicsPath path)
		{
			if (path.PointCount == 0)
			{
				return;
			}

			this.SetClip();

			DefineShape3 definePath = new DefineShape3();

			FillStyle FS = new FillStyle();
			FS.Set(((SolidBrush)brush).Color);
			definePath.Shape.FillStyles.AddFillStyle(FS);

			PointF[] points = path.PathPoints;
			Point[] points2 = this.ConvertToTwips(points);
			byte[] pTypes = path.PathTypes;

			int topDiffX = 0, topDiffY = 0;

			StyleChangeRecord styleRecord;
			StraightEdgeRecord straightRecord;
			CurvedEdgeRecord curvedRecord;

			for (int i = 0; i < points2.Length; i++)
			{
				if ((pTypes[i] & (byte)0x01) == (byte)0)
				{
					styleRecord = new StyleChangeRecord();

					styleRecord.FillStyle = 1;
					styleRecord.Set(points2[i].X, points2[i].Y);

					definePath.Shape.AddShapeRecord(styleRecord);

					// In this method, topDiff holds the subpath's start point for the closing
					// edge, not a delta.
					topDiffX = points2[i].X;
					topDiffY = points2[i].Y;
				}
				else if ((pTypes[i] & (byte)0x03) == (byte)0x01)
				{
                    straightRecord = new StraightEdgeRecord( );
					straightRecord.Set(points2[i].X - points2[i - 1].X, points2[i].Y - points2[i - 1].Y);
					definePath.Shape.AddShapeRecord(straightRecord);
				}
				else if ((pTypes[i] & (byte)0x03) == (byte)0x03)
				{
					if (i < points2.Length - 1)
					{
						curvedRecord = new CurvedEdgeRecord();

						Point controlPoint = new Point(0, 0);
						// Each cubic Bézier is approximated by one quadratic. Its control point is
						// (3·P1 − P0)/2, where P0 is the segment start and P1 the first cubic
						// control, and its anchor is the cubic's end point at i + 2. For P0 (0,0)
						// and P1 (20,40), the control point is (30,60). Integer division
						// truncates.
						controlPoint.X = (3 * points2[i].X - points2[i - 1].X) / 2;
						controlPoint.Y = (3 * points2[i].Y - points2[i - 1].Y) / 2;

						curvedRecord.Set(controlPoint.X - points2[i - 1].X, controlPoint.Y - points2[i - 1].Y, points2[i + 2].X - controlPoint.X, points2[i + 2].Y - controlPoint.Y);
						definePath.Shape.AddShapeRecord(curvedRecord);

						// Skips the cubic's second control point and end point. The close-flag
						// test below then reads the end point's type.
						i = i + 2;
					}
				}

				if ((pTypes[i] & (byte)0x80) == (byte)0x80)
				{
					straightRecord = new StraightEdgeRecord();
					straightRecord.Set(topDiffX - points2[i].X, topDiffY - points2[i].Y);
					definePath.Shape.AddShapeRecord(straightRecord);
				}
			}

			EndShapeRecord endShape = new EndShapeRecord();
			endShape.Set();
			definePath.Shape.AddShapeRecord(endShape);
			
			definePath.Set(this.flashDocument.ShapeID, path.GetBounds());
			this.flashDocument.Set(definePath);

			PlaceObject2 placeSpline = new PlaceObject2();

			placeSpline.Set(this.flashDocument.ShapeID, graphics.Transform);
			this.flashDocument.Set(placeSpline);
			this.flashDocument.ShapeID++;
		}

		/// <summary>
		/// Flash coordinates are in twips, 20 per unit. The product is truncated toward zero, so
		/// 10.57 becomes 211.
		/// </summary>
		private Point[] ConvertToTwips(PointF[] points)
		{
			Point[] points2 = new Point[points.Length];
			for (int i = 0; i < points.Length; i++)
			{
				points2[i].X = (int)(points[i].X * 20F);
				points2[i].Y = (int)(points[i].Y * 20F);
			}
			return points2;
		}
		private FillStyle SetFillStyle(Brush brush)
		{
			return this.SetFillStyle(brush, 0);
		}

		/// <summary>
		/// Linear gradients use their first two colours, and path gradients use the centre colour
		/// and the first surround colour. Both take the container's GradientStyle and the brush
		/// rectangle. Any other brush type, such as a hatch, comes back as a FillStyle that was
		/// never set.
		/// </summary>
		private FillStyle SetFillStyle(Brush brush, int imageID)
		{
			FillStyle FS = new FillStyle();
			if (brush is SolidBrush)
			{
				FS.Set(((SolidBrush)brush).Color);
			}
			else if (brush is LinearGradientBrush)
			{
                Infragistics.UltraChart.Shared.Styles.GradientStyle style = flashDocument.FlashContainer.GradientStyle;
				FS.Set(style, ((LinearGradientBrush)brush).LinearColors[0], ((LinearGradientBrush)brush).LinearColors[1], ((LinearGradientBrush)brush).Rectangle);
			}
			else if (brush is PathGradientBrush)
			{
				Infragistics.UltraChart.Shared.Styles.GradientStyle style = flashDocument.FlashContainer.GradientStyle;
				FS.Set(style, ((PathGradientBrush)brush).CenterColor, (((PathGradientBrush)brush).SurroundColors)[0], ((PathGradientBrush)brush).Rectangle);
			}
			else if (brush is TextureBrush)
			{
				FS.Set(imageID);
			}
			return FS;
		}
	}
}
