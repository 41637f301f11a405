/*
 * Turns IGraphics drawing calls into operators written to one PDF page's content stream. Every
 * write first selects the operator it needs through the semaphore built on the page stream: the
 * state operator for q, Q, cm and graphics states, the path operator for shapes and clips, the
 * text operator, or the image operator. Shape methods build their geometry as a Path, going
 * through a GDI+ path for curves, and Paint either appends it to an open StartShape path or hands
 * it to PaintPath to fill, stroke or clip. Managed settings and the matrix in _matrix are pushed
 * and popped in step with each q and Q. Flush paints any open shape and unwinds saved states
 * before the stream is attached.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Drawing2D;
using Infragistics.Documents.Graphics;
using Infragistics.Documents.PDF.Operators;
using Path = Infragistics.Documents.Graphics.Path;
using Matrix = Infragistics.Documents.Graphics.Matrix;
using MatrixOrder = Infragistics.Documents.Graphics.MatrixOrder;
using LineJoin = Infragistics.Documents.Graphics.LineJoin;
using DashStyle = Infragistics.Documents.Graphics.DashStyle;
using GraphicsFont = Infragistics.Documents.Graphics.Font;
using GraphicsImage = Infragistics.Documents.Graphics.Image;
using GraphicsRectangle = Infragistics.Documents.Graphics.Rectangle;

namespace Infragistics.Documents.PDF
{
	/// <summary>
	/// Draws on one PDF page by writing its content stream. Coordinates are points with the origin
	/// at the top-left corner, as for every IGraphics: the stream starts by flipping the page's
	/// y axis. Shapes are built as paths (through a GDI+ path for arcs, curves and ellipses) and
	/// written by the path operator; text by the text operator; images by the image operator.
	/// </summary>
	internal class PdfGraphics : IPdfGraphics
	{
		#region State class

		/// <summary>
		/// Snapshot of the managed drawing settings that SaveState pushes and RestoreState pops;
		/// the PDF-side state is saved separately by the q written alongside it.
		/// </summary>
		private class State
		{
			public Brush Brush;
			public Pen Pen;
			public GraphicsFont Font;
			public Matrix Matrix;
			public float CharSpacing;
			public bool AlternateFill;
		}

		#endregion State class

		private PdfPage _page;
		/// <summary>
		/// Built on the page stream; each write goes through Select, which switches to the operator
		/// about to be used.
		/// </summary>
		private Semaphore _semaphore;
		private StateOperator _state;
		private PathOperator _pathOperator;
		private TextOperator _text;
		private ImageOperator _image;

		private Brush _brush;
		private Pen _pen;
		private GraphicsFont _font;
		/// <summary>
		/// The page's font resource for _font, or null when no font is set; text then only moves
		/// the text position and measures as zero.
		/// </summary>
		private Font _pdfFont;
		/// <summary>
		/// Ascent, descent and line height in points, zero without a font; the Font setter sets all
		/// three together.
		/// </summary>
		private float _fontAscent;
		private float _fontDescent;
		private float _fontHeight;
		/// <summary>
		/// 1.15 when bold must be simulated, otherwise 1; it multiplies every glyph width.
		/// </summary>
		private float _boldFactor;
		private float _charSpacing;
		private bool _alternateFill;
		/// <summary>
		/// Text position in drawing coordinates; DrawString leaves it just past the last string
		/// drawn.
		/// </summary>
		private float _posX;
		private float _posY;
		/// <summary>
		/// Maps drawing coordinates to page space and is kept equal to the product of every cm
		/// written, so hyperlink areas can be placed in page coordinates; Transform changes it in
		/// place.
		/// </summary>
		private Matrix _matrix;
		private Stack<State> _states;

		/// <summary>
		/// Non-null only between StartShape and EndShape; while set, drawing calls append to it
		/// instead of writing.
		/// </summary>
		private Path _shape;
		private PaintMode _shapeMode;
		private bool _shapeClipToBounds;

		/// <summary>
		/// While a link is started and not paused, DrawString and DrawImage add the area they cover
		/// as an annotation for _action.
		/// </summary>
		private bool _hyperlinkStarted;
		private bool _hyperlinkPaused;
		/// <summary>
		/// Annotation action of the current hyperlink; null makes AddHyperlinkArea do nothing.
		/// </summary>
		private Action _action;

		public PdfGraphics(PdfPage page)
		{
			if (page == null)
				throw new ArgumentNullException("page");

			_page = page;
			_semaphore = new Semaphore(page.Stream);
			_state = new StateOperator();
			_pathOperator = new PathOperator();
			_text = new TextOperator();
			_image = new ImageOperator();
			_states = new Stack<State>();
			// Fills and clips use the alternate fill rule until it is changed.
			_alternateFill = true;
			_boldFactor = 1.0f;

			// Page space has its origin at the bottom-left; flipping the y axis once makes every
			// later coordinate top-down.
			_matrix = new Matrix();
			// On a page 792 points high, drawing point (0, 0) maps to page (0, 792) and (0, 100)
			// to (0, 692); since _matrix starts as the identity, it ends up equal to this flip.
			Transform(new Matrix(1.0f, 0.0f, 0.0f, -1.0f, 0.0f, page.Height));
		}

		#region Properties

		public bool AlternateFill
		{
			get { return _alternateFill; }
			set { _alternateFill = value; }
		}

		public Brush Brush
		{
			get { return _brush; }
			set { _brush = value; }
		}

		public float CharSpacing
		{
			get { return _charSpacing; }
			set { _charSpacing = value; }
		}

		public GraphicsFont Font
		{
			get { return _font; }
			set
			{
				_font = value;
				// Cleared first so that a null font leaves no stale font resource or metrics
				// behind.
				_pdfFont = null;
				_fontAscent = _fontDescent = _fontHeight = 0;
				_boldFactor = 1.0f;

				if (_font != null)
				{
					FontPreferences preferences = _font.Preferences;
					// Without preferences the font is neither embedded nor subset.
					_pdfFont = _page.GetFont(_font, preferences != null && preferences.Embed, preferences != null && preferences.Subset);
					_pdfFont.Name = _font.Name;
					_pdfFont.Size = _font.Size;
					_pdfFont.Style = _font.Style;
					// The page font's metrics are per unit of font size: a 12-point font with
					// Ascent 0.75 gives a _fontAscent of 9.
					_fontAscent = _font.Size * _pdfFont.Ascent;
					_fontDescent = _font.Size * _pdfFont.Descent;
					_fontHeight = _font.Size * _pdfFont.Height;

					// A bold request on a face without bold is drawn 15% wider (see TextOperator),
					// so it is measured that way too.
					if ((_font.Style & FontStyle.Bold) == FontStyle.Bold && (_pdfFont.InternalStyle & FontStyle.Bold) != FontStyle.Bold)
						_boldFactor = 1.15f;
				}
			}
		}

		/// <summary>
		/// Built anew on each read; all zero when no font is set.
		/// </summary>
		public FontMetrics FontMetrics
		{
			get { return new FontMetrics(_fontAscent, _fontDescent, _fontHeight); }
		}

		public bool HyperlinkPaused
		{
			get { return _hyperlinkPaused; }
		}

		public bool HyperlinkStarted
		{
			get { return _hyperlinkStarted; }
		}

		public Pen Pen
		{
			get { return _pen; }
			set { _pen = value; }
		}

		/// <summary>
		/// DrawString without coordinates starts here, and DrawSpacing moves X.
		/// </summary>
		public Point TextPosition
		{
			get { return new Point(_posX, _posY); }
			set
			{
				_posX = value.X;
				_posY = value.Y;
			}
		}

		/// <summary>
		/// The current transformation from drawing coordinates to PDF page space.
		/// </summary>
		public Matrix Transformation
		{
			// A clone, so callers cannot alter the matrix that is kept in step with the stream.
			get { return _matrix.Clone(); }
		}

		#endregion Properties

		#region Hyperlinks

		/// <summary>
		/// Maps all four corners through _matrix and annotates their axis-aligned bounding box, so
		/// a rotated or sheared area is covered by the rectangle enclosing it. With only the
		/// initial flip on a 792-point page, an area at y 20 with height 40 maps to y 772 and 732,
		/// giving top 732 and height 40. Nothing is added without an action or for an empty area.
		/// </summary>
		public void AddHyperlinkArea(float x, float y, float width, float height)
		{
			if (_action == null || width <= 0 || height <= 0)
				return;

			Point[] corners = new Point[] { new Point(x, y), new Point(x + width, y), new Point(x, y + height), new Point(x + width, y + height) };
			_matrix.TransformPoints(corners);
			float left = float.MaxValue, top = float.MaxValue, right = float.MinValue, bottom = float.MinValue;
			foreach (Point corner in corners)
			{
				left = Math.Min(left, corner.X);
				right = Math.Max(right, corner.X);
				top = Math.Min(top, corner.Y);
				bottom = Math.Max(bottom, corner.Y);
			}
			_page.AddAnnot(new GraphicsRectangle(left, top, right - left, bottom - top), _action);
		}

		/// <summary>
		/// Clearing the action makes later AddHyperlinkArea calls do nothing until a new link
		/// starts.
		/// </summary>
		public void EndHyperlink()
		{
			_hyperlinkStarted = false;
			_hyperlinkPaused = false;
			_action = null;
		}

		/// <summary>
		/// The action is kept; drawing simply adds no areas until ResumeHyperlink.
		/// </summary>
		public void PauseHyperlink()
		{
			_hyperlinkPaused = true;
		}

		public void ResumeHyperlink()
		{
			_hyperlinkPaused = false;
		}

		public void StartHyperlink(string reference)
		{
			// A null reference leaves any current link unchanged.
			if (reference == null)
				return;
			_action = _page.Document.GetURI(reference);
			_hyperlinkStarted = true;
			_hyperlinkPaused = false;
		}

		public void StartHyperlink(int pageIndex, float x, float y)
		{
			PdfPageCollection pages = _page.Document.Pages;
			// An index outside the document's pages is ignored and leaves any current link
			// unchanged.
			if (pageIndex < 0 || pageIndex >= pages.Count)
				return;
			PdfPage target = pages[pageIndex];
			// The target y is measured from the top, so it is flipped to page space: on a
			// 792-point page, y 100 becomes 692.
			GoToAction action = new GoToAction(new Destination(target, x, target.Height - y));
			// The action is added to the document so that it is written as an object the
			// annotations can refer to.
			_page.Document.Add(action);
			_action = action;
			_hyperlinkStarted = true;
			_hyperlinkPaused = false;
		}

		#endregion Hyperlinks

		#region Text

		/// <summary>
		/// Glyph widths are in thousandths of the font size, and control characters are measured as
		/// spaces, as DrawString draws them. A 12-point font with glyph width 500 and no spacing
		/// gives 6 points, or 6.9 with bold simulation. Character spacing is added after every
		/// character, including the last.
		/// </summary>
		public float GetCharWidth(char ch)
		{
			if (_pdfFont == null)
				return 0.0f;
			if (ch < ' ')
				ch = ' ';
			return _font.Size * _boldFactor * _pdfFont.GlyphWidth(ch) / 1000.0f + _charSpacing;
		}

		/// <summary>
		/// A null text throws when it is enumerated.
		/// </summary>
		public float GetStringWidth(string text)
		{
			float width = 0.0f;
			foreach (char ch in text)
				width += GetCharWidth(ch);
			return width;
		}

		/// <summary>
		/// Only advances the text position; nothing is written.
		/// </summary>
		public void DrawSpacing(float width)
		{
			_posX += width;
		}

		public void DrawString(string text)
		{
			DrawString(_posX, _posY, text);
		}

		/// <summary>
		/// Draws text whose top-left corner is at x, y and moves the text position past it.
		/// </summary>
		public void DrawString(float x, float y, string text)
		{
			if (text == null)
				throw new ArgumentNullException("text");

			// The position is set even without a font, so a later DrawString() continues from
			// here.
			_posX = x;
			_posY = y;
			if (_pdfFont == null)
				return;

			float width = GetStringWidth(text);
			// The next DrawString() starts where this text ends.
			_posX = x + width;

			if (_hyperlinkStarted && !_hyperlinkPaused)
				AddHyperlinkArea(x, y, _charSpacing < 0 ? width - _charSpacing : width, _fontHeight);

			// Without a brush the text is still measured and linked, but not drawn.
			if (_brush == null)
				return;

			char[] chars = text.ToCharArray();
			for (int i = 0; i < chars.Length; i++)
			{
				// Control characters are drawn as spaces, matching the widths measured for them.
				if (chars[i] < ' ')
					chars[i] = ' ';
			}

			// An indirect brush is fitted to the box that starts at x, y and spans the text width
			// and the font height.
			DirectBrush brush = ResolveBrush(new GraphicsRectangle(x, y, width, _fontHeight));
			bool alpha = BeginAlpha(brush, null);

			// A new text object (BT) starts from the identity text matrix, so the flipped text
			// matrix and the font are written again.
			if (!_text.Active)
			{
				_semaphore.Select(_text);
				_text.ForceApplyMatrix();
				_text.ForceApplyFont();
			}
			ApplyTextFill(brush);
			_text.SetFont(_pdfFont);
			_text.SetCharSpacing(_charSpacing);
			// The caller gives the top-left corner, but text is placed on its baseline, so the
			// ascent is added: y 100 with ascent 9 puts the baseline at 109.
			_text.SetPosition(x, y + _fontAscent);
			_text.OutText(new string(chars));

			if ((_font.Style & (FontStyle.Underline | FontStyle.DoubleUnderline)) != 0)
				DrawTextLine(brush, x, y + _fontAscent + _fontDescent / 2.0f, width, (_font.Style & FontStyle.DoubleUnderline) != 0);
			// Strikeout sits 0.7 of the ascent below the top: with ascent 9 that is 6.3 below y,
			// or 2.7 above the baseline.
			if ((_font.Style & (FontStyle.Strikeout | FontStyle.DoubleStrikeout)) != 0)
				DrawTextLine(brush, x, y + _fontAscent * 0.7f, width, (_font.Style & FontStyle.DoubleStrikeout) != 0);

			// Closes the q only if BeginAlpha opened one.
			EndAlpha(alpha);
		}

		/// <summary>
		/// Channels are scaled from 0–255 to 0–1, and opacity is left to BeginAlpha. Other direct
		/// brushes fill through a page pattern, and a null brush leaves the fill as it was.
		/// </summary>
		private void ApplyTextFill(DirectBrush brush)
		{
			SolidColorBrush solid = brush as SolidColorBrush;
			if (solid != null)
				_text.SetFillColor(solid.Color.R / 255.0f, solid.Color.G / 255.0f, solid.Color.B / 255.0f);
			else if (brush != null)
				_text.SetFillPattern(_page.GetPattern(brush));
		}

		/// <summary>
		/// Underline and strikeout: a bar one fourteenth of the font size thick (two for double).
		/// </summary>
		private void DrawTextLine(DirectBrush brush, float x, float y, float width, bool twice)
		{
			// A 14-point font gives a 1-point bar centred on y. The second bar starts 1.5
			// thicknesses below that centre, which leaves a gap of one thickness between the bars.
			float thickness = _font.Size / 14.0f;
			PaintRectangle(brush, x, y - thickness / 2.0f, width, thickness);
			if (twice)
				PaintRectangle(brush, x, y + thickness * 1.5f, width, thickness);
		}

		/// <summary>
		/// Written straight to the path operator, bypassing any open shape and the fill rule
		/// setting.
		/// </summary>
		private void PaintRectangle(DirectBrush brush, float x, float y, float width, float height)
		{
			_semaphore.Select(_pathOperator);
			ApplyFill(brush);
			_pathOperator.MoveTo(x, y);
			_pathOperator.LineTo(x + width, y);
			_pathOperator.LineTo(x + width, y + height);
			_pathOperator.LineTo(x, y + height);
			_pathOperator.ClosePath();
			_pathOperator.Fill = true;
			_pathOperator.OutPath();
		}

		#endregion Text

		#region Images

		public void DrawImage(GraphicsImage image, float x, float y, float width, float height)
		{
			DrawImage(image, x, y, width, height, null, 1.0f);
		}

		public void DrawImage(GraphicsImage image, float x, float y, float width, float height, Color transparentColor)
		{
			DrawImage(image, x, y, width, height, transparentColor, 1.0f);
		}

		public void DrawImage(GraphicsImage image, float x, float y, float width, float height, float alpha)
		{
			DrawImage(image, x, y, width, height, null, alpha);
		}

		/// <summary>
		/// A null transparentColor leaves the image's own setting, and an alpha of 1 or more writes
		/// no opacity state.
		/// </summary>
		public void DrawImage(GraphicsImage image, float x, float y, float width, float height, Color transparentColor, float alpha)
		{
			if (image == null)
				throw new ArgumentNullException("image");
			if (width <= 0 || height <= 0)
				return;

			if (_hyperlinkStarted && !_hyperlinkPaused)
				AddHyperlinkArea(x, y, width, height);

			Image pdfImage = _page.GetImage(image);
			if (transparentColor != null)
				pdfImage.TransparentColor = transparentColor;

			// The image is placed inside q ... Q so that its opacity and placement end with it.
			_semaphore.Select(_state);
			_state.Save();
			if (alpha < 1.0f)
				_state.Apply(_page.GetExtGState(alpha, alpha));
			_semaphore.Select(_image);
			_image.SetPosition(x, y);
			_image.SetSize(width, height);
			_image.OutImage(pdfImage);
			_semaphore.Select(_state);
			_state.Restore();
		}

		#endregion Images

		#region Shapes

		public void StartShape(PaintMode mode)
		{
			StartShape(mode, false);
		}

		public void StartShape(PaintMode mode, bool clipToBounds)
		{
			// A nested StartShape is ignored, and the first mode and clip flag stay in force.
			if (_shape == null)
			{
				_shape = new Path();
				_shapeMode = mode;
				_shapeClipToBounds = clipToBounds;
			}
		}

		public void EndShape()
		{
			if (_shape != null)
			{
				// The shape is detached before painting so that later drawing calls paint
				// directly; an empty shape writes nothing.
				Path shape = _shape;
				_shape = null;
				PaintPath(shape, _shapeMode, _shapeClipToBounds);
			}
		}

		public void MoveTo(float x, float y)
		{
			// Outside StartShape/EndShape these calls do nothing.
			if (_shape != null)
				_shape.MoveTo(x, y);
		}

		public void LineTo(float x, float y)
		{
			if (_shape != null)
				_shape.LineTo(x, y);
		}

		public void CurveTo(float x1, float y1, float x2, float y2, float x3, float y3)
		{
			if (_shape != null)
				_shape.CurveTo(x1, y1, x2, y2, x3, y3);
		}

		public void ClosePath()
		{
			if (_shape != null)
				_shape.ClosePath();
		}

		public void DrawArc(float x, float y, float width, float height, float startAngle, float endAngle)
		{
			DrawArc(x, y, width, height, startAngle, endAngle, PaintMode.Stroke);
		}

		/// <summary>
		/// Angles are in degrees; the sweep runs from startAngle up to endAngle (an end below the
		/// start goes round once more). Filled or clipped arcs are closed through the center.
		/// </summary>
		public void DrawArc(float x, float y, float width, float height, float startAngle, float endAngle, PaintMode mode)
		{
			// An end below the start gains 360 degrees, so 350 to 10 gives a sweep of 20. Equal
			// angles give 0 and draw nothing, so a full turn needs an end 360 past the start.
			float sweep = Sweep(startAngle, endAngle);
			if (width <= 0 || height <= 0 || sweep == 0)
				return;
			GraphicsPath path = new GraphicsPath();
			if (mode == PaintMode.Stroke)
				path.AddArc(x, y, width, height, startAngle, sweep);
			else
				path.AddPie(x, y, width, height, startAngle, sweep);
			Paint(path, mode);
		}

		/// <summary>
		/// Always stroked, with no size check.
		/// </summary>
		public void DrawBezier(float x1, float y1, float x2, float y2, float x3, float y3, float x4, float y4)
		{
			GraphicsPath path = new GraphicsPath();
			path.AddBezier(x1, y1, x2, y2, x3, y3, x4, y4);
			Paint(path, PaintMode.Stroke);
		}

		public void DrawBeziers(Point[] points)
		{
			DrawBeziers(points, PaintMode.Stroke);
		}

		public void DrawBeziers(Point[] points, PaintMode mode)
		{
			if (points == null)
				throw new ArgumentNullException("points");
			if (points.Length < 4)
				return;
			GraphicsPath path = new GraphicsPath();
			// Only 1 + 3k points are used, since each Bézier segment takes three points after the
			// first one: 9 points give 1 + 2·3 = 7, and the last two are dropped.
			path.AddBeziers(ToNative(points, 1 + (points.Length - 1) / 3 * 3));
			// Fill and clip close the figure back to the first point.
			if (mode != PaintMode.Stroke)
				path.CloseFigure();
			Paint(path, mode);
		}

		public void DrawChord(float x, float y, float width, float height, float startAngle, float endAngle)
		{
			DrawChord(x, y, width, height, startAngle, endAngle, PaintMode.Stroke);
		}

		public void DrawChord(float x, float y, float width, float height, float startAngle, float endAngle, PaintMode mode)
		{
			// Unlike DrawArc, the arc is always closed, so even a stroked chord includes the
			// straight line between its ends.
			float sweep = Sweep(startAngle, endAngle);
			if (width <= 0 || height <= 0 || sweep == 0)
				return;
			GraphicsPath path = new GraphicsPath();
			path.AddArc(x, y, width, height, startAngle, sweep);
			path.CloseFigure();
			Paint(path, mode);
		}

		public void DrawClosedCurve(Point[] points, float tension)
		{
			DrawClosedCurve(points, tension, PaintMode.Stroke);
		}

		public void DrawClosedCurve(Point[] points, float tension, PaintMode mode)
		{
			if (points == null)
				throw new ArgumentNullException("points");
			if (points.Length < 3)
				return;
			GraphicsPath path = new GraphicsPath();
			// The tension is passed to GDI+ unchanged.
			path.AddClosedCurve(ToNative(points, points.Length), tension);
			Paint(path, mode);
		}

		public void DrawCurve(Point[] points, float tension)
		{
			if (points == null)
				throw new ArgumentNullException("points");
			if (points.Length < 2)
				return;
			GraphicsPath path = new GraphicsPath();
			path.AddCurve(ToNative(points, points.Length), tension);
			Paint(path, PaintMode.Stroke);
		}

		public void DrawEllipse(float x, float y, float width, float height)
		{
			DrawEllipse(x, y, width, height, PaintMode.Stroke);
		}

		public void DrawEllipse(float x, float y, float width, float height, PaintMode mode)
		{
			if (width <= 0 || height <= 0)
				return;
			GraphicsPath path = new GraphicsPath();
			path.AddEllipse(x, y, width, height);
			Paint(path, mode);
		}

		public void DrawLine(float x1, float y1, float x2, float y2)
		{
			// Straight segments are built as a Path directly, with no GDI+ path.
			Path path = new Path();
			path.MoveTo(x1, y1);
			path.LineTo(x2, y2);
			Paint(path, PaintMode.Stroke);
		}

		public void DrawLines(Point[] points)
		{
			if (points == null)
				throw new ArgumentNullException("points");
			if (points.Length < 2)
				return;
			Path path = new Path();
			path.MoveTo(points[0].X, points[0].Y);
			for (int i = 1; i < points.Length; i++)
				path.LineTo(points[i].X, points[i].Y);
			Paint(path, PaintMode.Stroke);
		}

		public void DrawPie(float x, float y, float width, float height, float startAngle, float endAngle)
		{
			DrawPie(x, y, width, height, startAngle, endAngle, PaintMode.Stroke);
		}

		public void DrawPie(float x, float y, float width, float height, float startAngle, float endAngle, PaintMode mode)
		{
			float sweep = Sweep(startAngle, endAngle);
			if (width <= 0 || height <= 0 || sweep == 0)
				return;
			GraphicsPath path = new GraphicsPath();
			path.AddPie(x, y, width, height, startAngle, sweep);
			Paint(path, mode);
		}

		public void DrawPolygon(Point[] points)
		{
			DrawPolygon(points, PaintMode.Stroke);
		}

		public void DrawPolygon(Point[] points, PaintMode mode)
		{
			if (points == null)
				throw new ArgumentNullException("points");
			if (points.Length < 2)
				return;
			Path path = new Path();
			path.MoveTo(points[0].X, points[0].Y);
			for (int i = 1; i < points.Length; i++)
				path.LineTo(points[i].X, points[i].Y);
			// Closing joins the last point back to the first, so two points give a line drawn
			// there and back.
			path.ClosePath();
			Paint(path, mode);
		}

		public void DrawRectangle(float x, float y, float width, float height)
		{
			DrawRectangle(x, y, width, height, PaintMode.Stroke);
		}

		public void DrawRectangle(float x, float y, float width, float height, PaintMode mode)
		{
			// Only negative sizes are skipped; a zero width or height still writes a flat path.
			if (width < 0 || height < 0)
				return;
			Path path = new Path();
			path.MoveTo(x, y);
			path.LineTo(x + width, y);
			path.LineTo(x + width, y + height);
			path.LineTo(x, y + height);
			path.ClosePath();
			Paint(path, mode);
		}

		public void DrawRoundedRect(float x, float y, float width, float height, float ew, float eh)
		{
			DrawRoundedRect(x, y, width, height, ew, eh, PaintMode.Stroke);
		}

		/// <summary>
		/// ew and eh are the width and height of the ellipse rounding each corner.
		/// </summary>
		public void DrawRoundedRect(float x, float y, float width, float height, float ew, float eh, PaintMode mode)
		{
			if (width <= 0 || height <= 0)
				return;
			// The corner ellipse is limited to the rectangle, so width 20 with ew 30 uses an ew of
			// 20. A size of zero or less after that falls back to a plain rectangle.
			ew = Math.Min(ew, width);
			eh = Math.Min(eh, height);
			if (ew <= 0 || eh <= 0)
			{
				DrawRectangle(x, y, width, height, mode);
				return;
			}
			GraphicsPath path = new GraphicsPath();
			// Corners go clockwise on screen from the top-right, each a 90-degree quarter; GDI+
			// joins consecutive arcs with straight lines, and those lines form the edges.
			path.AddArc(x + width - ew, y, ew, eh, 270, 90);
			path.AddArc(x + width - ew, y + height - eh, ew, eh, 0, 90);
			path.AddArc(x, y + height - eh, ew, eh, 90, 90);
			path.AddArc(x, y, ew, eh, 180, 90);
			path.CloseFigure();
			Paint(path, mode);
		}

		/// <summary>
		/// The Fill variants need a brush; without one nothing is written.
		/// </summary>
		public void FillArc(float x, float y, float width, float height, float startAngle, float endAngle)
		{
			DrawArc(x, y, width, height, startAngle, endAngle, PaintMode.Fill);
		}

		public void FillBeziers(Point[] points)
		{
			DrawBeziers(points, PaintMode.Fill);
		}

		public void FillChord(float x, float y, float width, float height, float startAngle, float endAngle)
		{
			DrawChord(x, y, width, height, startAngle, endAngle, PaintMode.Fill);
		}

		public void FillClosedCurve(Point[] points, float tension)
		{
			DrawClosedCurve(points, tension, PaintMode.Fill);
		}

		public void FillEllipse(float x, float y, float width, float height)
		{
			DrawEllipse(x, y, width, height, PaintMode.Fill);
		}

		public void FillPie(float x, float y, float width, float height, float startAngle, float endAngle)
		{
			DrawPie(x, y, width, height, startAngle, endAngle, PaintMode.Fill);
		}

		public void FillPolygon(Point[] points)
		{
			DrawPolygon(points, PaintMode.Fill);
		}

		public void FillRectangle(float x, float y, float width, float height)
		{
			DrawRectangle(x, y, width, height, PaintMode.Fill);
		}

		public void FillRoundedRect(float x, float y, float width, float height, float ew, float eh)
		{
			DrawRoundedRect(x, y, width, height, ew, eh, PaintMode.Fill);
		}

		/// <summary>
		/// The Clip variants paint nothing; the clip they set lasts until the enclosing
		/// RestoreState, which SaveClip relies on.
		/// </summary>
		public void ClipArc(float x, float y, float width, float height, float startAngle, float endAngle)
		{
			DrawArc(x, y, width, height, startAngle, endAngle, PaintMode.Clip);
		}

		public void ClipBeziers(Point[] points)
		{
			DrawBeziers(points, PaintMode.Clip);
		}

		public void ClipChord(float x, float y, float width, float height, float startAngle, float endAngle)
		{
			DrawChord(x, y, width, height, startAngle, endAngle, PaintMode.Clip);
		}

		public void ClipClosedCurve(Point[] points, float tension)
		{
			DrawClosedCurve(points, tension, PaintMode.Clip);
		}

		public void ClipEllipse(float x, float y, float width, float height)
		{
			DrawEllipse(x, y, width, height, PaintMode.Clip);
		}

		public void ClipPie(float x, float y, float width, float height, float startAngle, float endAngle)
		{
			DrawPie(x, y, width, height, startAngle, endAngle, PaintMode.Clip);
		}

		public void ClipPolygon(Point[] points)
		{
			DrawPolygon(points, PaintMode.Clip);
		}

		public void ClipRectangle(float x, float y, float width, float height)
		{
			DrawRectangle(x, y, width, height, PaintMode.Clip);
		}

		public void ClipRoundedRect(float x, float y, float width, float height, float ew, float eh)
		{
			DrawRoundedRect(x, y, width, height, ew, eh, PaintMode.Clip);
		}

		#endregion Shapes

		#region State

		public void SaveState()
		{
			State state = new State();
			state.Brush = _brush;
			state.Pen = _pen;
			state.Font = _font;
			// Cloned because Transform changes _matrix in place; brush, pen and font are saved as
			// references.
			state.Matrix = _matrix.Clone();
			state.CharSpacing = _charSpacing;
			state.AlternateFill = _alternateFill;
			_states.Push(state);

			_semaphore.Select(_state);
			// The snapshot and the q are pushed together, so the managed stack always matches the
			// number of open q operators.
			_state.Save();
		}

		public void RestoreState()
		{
			// With nothing saved no Q is written, so an extra call does nothing.
			if (_states.Count == 0)
				return;

			State state = _states.Pop();
			_semaphore.Select(_state);
			_state.Restore();

			_brush = state.Brush;
			_pen = state.Pen;
			// The Font setter runs only on a change, because it fetches the page font and
			// recomputes the metrics.
			if (_font != state.Font)
				Font = state.Font;
			// The saved clone replaces the matrix, matching the cm that Q undoes.
			_matrix = state.Matrix;
			_charSpacing = state.CharSpacing;
			_alternateFill = state.AlternateFill;

			// Q also dropped the text font, so the next text writes Tf again.
			_text.ForceApplyFont();
		}

		public void SaveClip(float x, float y, float width, float height)
		{
			// Must be paired with RestoreClip, which pops this state and the clip with it.
			SaveState();
			DrawRectangle(x, y, width, height, PaintMode.Clip);
		}

		public void RestoreClip()
		{
			RestoreState();
		}

		public void Rotate(float centerX, float centerY, float angle)
		{
			Matrix matrix = new Matrix();
			matrix.RotateAt(angle, new Point(centerX, centerY), MatrixOrder.Append);
			// Each of these transforms builds one matrix from the identity and passes it to
			// Transform, so it acts in the current drawing coordinates: after Translate(10, 0), x
			// 0 lands where x 10 was.
			Transform(matrix);
		}

		public void Scale(float scaleX, float scaleY)
		{
			Matrix matrix = new Matrix();
			matrix.Scale(scaleX, scaleY, MatrixOrder.Append);
			Transform(matrix);
		}

		public void Shear(float shearX, float shearY)
		{
			Matrix matrix = new Matrix();
			matrix.Shear(shearX, shearY, MatrixOrder.Append);
			Transform(matrix);
		}

		public void Skew(float skewX, float skewY)
		{
			Matrix matrix = new Matrix();
			matrix.Skew(skewX, skewY, MatrixOrder.Append);
			Transform(matrix);
		}

		public void Translate(float offsetX, float offsetY)
		{
			Matrix matrix = new Matrix();
			matrix.Translate(offsetX, offsetY, MatrixOrder.Append);
			Transform(matrix);
		}

		/// <summary>
		/// Applies the matrix before the current transformation (cm).
		/// </summary>
		public void Transform(Matrix matrix)
		{
			if (matrix == null)
				throw new ArgumentNullException("matrix");

			_semaphore.Select(_state);
			_state.Transform(matrix);
			// Prepending applies the new matrix to points first and the existing one after it,
			// which is how cm combines with the current transformation.
			_matrix.Multiply(matrix, MatrixOrder.Prepend);
		}

		/// <summary>
		/// Writes what is still buffered into the page's content stream and lets the page keep it
		/// in the document's file buffer, if there is one.
		/// </summary>
		public void Flush()
		{
			// The open shape is painted first, then every saved state is restored so that each q
			// gets its Q, and the active operator is deselected before the page stream is
			// attached.
			EndShape();
			while (_states.Count > 0)
				RestoreState();
			_semaphore.Select(null);
			_page.Stream.Attach(_page.Document.FileBuffer);
		}

		#endregion State

		#region Painting

		private static float Sweep(float startAngle, float endAngle)
		{
			while (endAngle < startAngle)
				endAngle += 360;
			return endAngle - startAngle;
		}

		private static System.Drawing.PointF[] ToNative(Point[] points, int count)
		{
			// At most count points are copied, and never more than the array holds.
			System.Drawing.PointF[] result = new System.Drawing.PointF[Math.Min(count, points.Length)];
			for (int i = 0; i < result.Length; i++)
				result[i] = new System.Drawing.PointF(points[i].X, points[i].Y);
			return result;
		}

		private void Paint(GraphicsPath path, PaintMode mode)
		{
			Path shape = new Path(path);
			// GraphicsPath holds native resources, so it is disposed once it has been converted.
			path.Dispose();
			Paint(shape, mode);
		}

		/// <summary>
		/// Inside StartShape/EndShape the geometry joins the open shape; otherwise it is painted.
		/// </summary>
		private void Paint(Path path, PaintMode mode)
		{
			if (_shape != null)
			{
				// Commands are appended without cloning; each drawing call builds a fresh path,
				// and WriteCommands clones them when the shape is written.
				foreach (IPathCommand command in path.Commands)
					_shape.Commands.Add(command);
				return;
			}
			PaintPath(path, mode, false);
		}

		private void PaintPath(Path path, PaintMode mode, bool clipToBounds)
		{
			if (path.Commands.Count == 0)
				return;

			// FillStroke sets both flags and Clip sets neither; any other mode paints nothing.
			bool fill = mode == PaintMode.Fill || mode == PaintMode.FillStroke;
			bool stroke = mode == PaintMode.Stroke || mode == PaintMode.FillStroke;
			bool clip = mode == PaintMode.Clip;

			if (clip)
			{
				if (clipToBounds)
				{
					// With clipToBounds the clip is the bounding rectangle of the shape instead of
					// the shape itself.
					GraphicsRectangle bounds = path.GetBounds();
					path = new Path();
					path.MoveTo(bounds.X, bounds.Y);
					path.LineTo(bounds.X + bounds.Width, bounds.Y);
					path.LineTo(bounds.X + bounds.Width, bounds.Y + bounds.Height);
					path.LineTo(bounds.X, bounds.Y + bounds.Height);
					path.ClosePath();
				}
				_semaphore.Select(_pathOperator);
				WriteCommands(path);
				// Clipping writes no fill or stroke, so it needs no brush or pen.
				_pathOperator.Clip = true;
				_pathOperator.Alternate = _alternateFill;
				_pathOperator.OutPath();
				return;
			}

			// The brush is fitted to the path bounds only when filling.
			DirectBrush brush = fill ? ResolveBrush(path.GetBounds()) : null;
			Pen pen = stroke ? _pen : null;
			// A missing brush or pen drops that part: FillStroke without a pen only fills, and
			// with neither nothing is written.
			fill = fill && brush != null;
			stroke = stroke && pen != null;
			if (!fill && !stroke)
				return;

			// The opacity state is opened before the path operator is selected, because the q is
			// written by the state operator.
			bool alpha = BeginAlpha(brush, pen);
			_semaphore.Select(_pathOperator);
			if (fill)
				ApplyFill(brush);
			if (stroke)
				ApplyPen(pen);
			WriteCommands(path);
			_pathOperator.Fill = fill;
			_pathOperator.Stroke = stroke;
			_pathOperator.Alternate = _alternateFill;
			_pathOperator.OutPath();
			EndAlpha(alpha);
		}

		private void WriteCommands(Path path)
		{
			// Each command is cloned into the operator's path, which leaves the caller's path
			// untouched.
			foreach (IPathCommand command in path.Commands)
				_pathOperator.Path.Commands.Add(command.Clone());
		}

		/// <summary>
		/// The brush to fill with: an indirect brush is first fitted to the painted bounds.
		/// </summary>
		private DirectBrush ResolveBrush(GraphicsRectangle bounds)
		{
			if (_brush == null)
				return null;
			IndirectBrush indirect = _brush as IndirectBrush;
			if (indirect != null)
			{
				// An indirect brush over an empty area resolves to null, so nothing is filled; a
				// brush of neither kind also gives null.
				if (bounds.Width <= 0 || bounds.Height <= 0)
					return null;
				return indirect.SetBounds(bounds.X, bounds.Y, bounds.Width, bounds.Height);
			}
			return _brush as DirectBrush;
		}

		private void ApplyFill(DirectBrush brush)
		{
			SolidColorBrush solid = brush as SolidColorBrush;
			if (solid != null)
				_pathOperator.SetFillColor(solid.Color.R / 255.0f, solid.Color.G / 255.0f, solid.Color.B / 255.0f);
			else
				_pathOperator.SetFillPattern(_page.GetPattern(brush));
		}

		private void ApplyPen(Pen pen)
		{
			_pathOperator.SetStrokeColor(pen.Color.R / 255.0f, pen.Color.G / 255.0f, pen.Color.B / 255.0f);
			_pathOperator.SetLineWidth(pen.Width);
			_pathOperator.SetLineCap((int)pen.Cap);
			_pathOperator.SetLineJoin((int)pen.Join);
			// Miter limits below 1 are not written.
			if (pen.Join == LineJoin.Miter && pen.MiterLimit >= 1)
				_pathOperator.SetLineMiterLimit(pen.MiterLimit);

			float[] pattern;
			switch (pen.Style)
			{
				case DashStyle.Dash: pattern = DashStylePattern.Dash; break;
				case DashStyle.DashDot: pattern = DashStylePattern.DashDot; break;
				case DashStyle.DashDotDot: pattern = DashStylePattern.DashDotDot; break;
				case DashStyle.Dot: pattern = DashStylePattern.Dot; break;
				default: pattern = DashStylePattern.Solid; break;
			}
			// Dash lengths are in units of the line width, so thick lines get longer dashes.
			float unit = Math.Max(pen.Width, 0.5f);
			float[] scaled = new float[pattern.Length];
			for (int i = 0; i < pattern.Length; i++)
				scaled[i] = pattern[i] * unit;
			_pathOperator.SetLinePattern(scaled);
		}

		/// <summary>
		/// Translucent colours need a graphics state with their opacity; it is set inside q ... Q so
		/// it ends with the shape.
		/// </summary>
		private bool BeginAlpha(DirectBrush brush, Pen pen)
		{
			SolidColorBrush solid = brush as SolidColorBrush;
			// Only solid brushes carry fill opacity here; an alpha of 128 gives 128 / 255 ≈ 0.5.
			float fillOpacity = solid != null ? solid.Color.A / 255.0f : 1.0f;
			float strokeOpacity = pen != null ? pen.Color.A / 255.0f : 1.0f;
			if (fillOpacity >= 1.0f && strokeOpacity >= 1.0f)
				return false;

			_semaphore.Select(_state);
			_state.Save();
			// One state sets both stroke and fill opacity, and an opaque side gets 1.
			_state.Apply(_page.GetExtGState(strokeOpacity, fillOpacity));
			return true;
		}

		private void EndAlpha(bool alpha)
		{
			if (!alpha)
				return;
			_semaphore.Select(_state);
			_state.Restore();
			// Q also discards the text font, so the next text writes it again.
			_text.ForceApplyFont();
		}

		#endregion Painting
	}
}
