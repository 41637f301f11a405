using System;
using System.Collections.Generic;
using Infragistics.Documents.Graphics;
using Infragistics.Documents.Utils;
using FillMode = System.Drawing.Drawing2D.FillMode;

namespace Infragistics.Documents.XPS
{
	/// <summary>
	/// Defines a layer that provides an interface to draw onto a XPS page.
	/// </summary>
	internal class Graphics : IXpsGraphics, IGraphics
	{
		#region Private Enum StateType

		/// <summary>
		/// Real entries mark SaveState or SaveClip calls. Dummy entries mark extra Canvas elements
		/// opened for transforms and clips.
		/// </summary>
		private enum StateType
		{
			Real = 0,
			Dummy = 1
		}

		#endregion Private Enum StateType

		#region Private Classs State

		private abstract class State
		{
			public abstract StateType Type { get; }
		}

		/// <summary>
		/// A snapshot of the drawing attributes, restored by PopState.
		/// </summary>
		private class RealState : State {
			private Infragistics.Documents.Graphics.Font _font;
			private Brush _brush;
			private Pen _pen;
			private Matrix _matrix;
			private float _charSpacing;
			private bool _alternateFill;

			public override StateType Type
			{
				get
				{
					return StateType.Real;
				}
			}

			public bool AlternateFill
			{
				get
				{
					return _alternateFill;
				}
				set
				{
					_alternateFill = value;
				}
			}

			public Brush Brush
			{
				get
				{
					return _brush;
				}
				set
				{
					_brush = value;
				}
			}

			public float CharSpacing
			{
				get
				{
					return _charSpacing;
				}
				set
				{
					_charSpacing = value;
				}
			}

			public Infragistics.Documents.Graphics.Font Font
			{
				get
				{
					return _font;
				}
				set
				{
					_font = value;
				}
			}

			public Matrix Matrix
			{
				get
				{
					return _matrix;
				}
				set
				{
					_matrix = value;
				}
			}

			public Pen Pen
			{
				get
				{
					return _pen;
				}
				set
				{
					_pen = value;
				}
			}
		}

		private class DummyState : State
		{
			public override StateType Type
			{
				get
				{
					return StateType.Dummy;
				}
			}
		}

		#endregion Private Class State

		#region Private Class TextState

		/// <summary>
		/// Buffered text of one pending Glyphs run. X and Y are the top-left corner and Width is
		/// the advance so far, all in points.
		/// </summary>
		private class TextState
		{
			#region Private Vars

			private Infragistics.Documents.Utils.CharBuffer _cb;

			private float _x, _y, _width;
			private bool _flushing;

			#endregion Private Vars

			public TextState()
			{
				// 250 is only a starting capacity.
				_cb = new Infragistics.Documents.Utils.CharBuffer(250);
			}

			#region Public Properties

			public Infragistics.Documents.Utils.CharBuffer Buffer
			{
				get
				{
					return _cb;
				}
			}

			public bool Flushing
			{
				get
				{
					return _flushing;
				}
				set
				{
					_flushing = value;
				}
			}

			public float Width
			{
				get
				{
					return _width;
				}
				set
				{
					_width = value;
				}
			}

			public float X
			{
				get
				{
					return _x;
				}
				set
				{
					_x = value;
				}
			}

			public float Y
			{
				get
				{
					return _y;
				}
				set
				{
					_y = value;
				}
			}

			#endregion Public Properties

			#region Public Methods

			public void Reset()
			{
				_x = _y = _width = 0;
				_flushing = false;
				_cb.Clear();
			}

			#endregion Public Methods
		}

		#endregion Private Class TextState

		#region Private Vars

		private XpsPage _page;
		private Writer _writer;
		private Matrix _matrix;
		private TextState _textState;
		private Stack<State> _states;
		private bool _freshState;
		private Infragistics.Documents.Graphics.Font _font;
		private Brush _brush;
		private IndirectBrush _indirectBrush;
		private Pen _pen;
		private Path _path;
		private PaintMode _paintMode;
		private Infragistics.Documents.XPS.Font _xpsFont;
		private Action _xpsAction;
		private float _fontSize;
		private float _fontAscent;
		private float _fontDescent;
		private float _fontHeight;
		private float _boldFactor;
		private float _italicFactor;
		private bool _hyperlinkStarted;
		private bool _hyperlinkPaused;
		private bool _underlineStarted;
		private bool _strikeoutStarted;
		private float _underlineX, _underlineY, _strikeoutX, _strikeoutY;
		private float _posX, _posY;
		private float _charSpacing;
		private bool _alternateFill;
		private bool _clipToBounds;

		#endregion Private Vars

		/// <summary>
		/// Initializes a new instance.
		/// </summary>
		/// <param name="page">The XPS page.</param>
		public Graphics(XpsPage page)
		{
			if (page == null)
			{
				throw new ArgumentNullException("page");
			}

			_page = page;
			_textState = new TextState();
			_writer = new Writer(_page.Stream);
			_writer.StartElement("FixedPage");
			_writer.SetAttribute("xmlns", "http://schemas.microsoft.com/xps/2005/06");
			_writer.SetAttribute("Width", Converter.PointsToPixels(_page.Width));
			_writer.SetAttribute("Height", Converter.PointsToPixels(_page.Height));
			_writer.SetAttribute("xml:lang", "en-US");
			_matrix = new Matrix();
			_states = new Stack<State>();
			_alternateFill = true;

			// Initial matrix
			Transform(new Matrix(1.333f, 0.0f, 0.0f, 1.333f, 0.0f, 0.0f));

			_matrix.Reset();
		}

		#region Public Properties

		/// <summary>
		/// Gets or sets the flag that indicates if the shapes should be filled using the alternate or the winding method.
		/// </summary>
		public bool AlternateFill
		{
			get
			{
				return _alternateFill;
			}
			set
			{
				_alternateFill = value;
			}
		}

		#region Brush
		/// <summary>
		/// Gets or sets the current brush.
		/// </summary>
		public Brush Brush
		{
			get
			{
				return _brush;
			}
			set
			{
				// Changing the brush ends the current text run and splits any underline or
				// strikeout. The part already drawn is stroked in the old brush color, and the
				// remainder starts at the current position.
				if (_brush != value)
				{
					FlushText();

					if (_underlineStarted)
					{
						EndUnderline();
						StartUnderline();
					}
					if (_strikeoutStarted)
					{
						EndStrikeout();
						StartStrikeout();
					}

					// Indirect brushes are kept separately because they have to be bound to each
					// shape's bounds before they are written.
					_indirectBrush = null;
					_brush = value;

					if (_brush != null
					 && _brush is IndirectBrush)
					{
						_indirectBrush = (IndirectBrush)_brush;
					}
				}
			}
		}
		#endregion Brush

		#region CharSpacing
		/// <summary>
		/// Gets or sets the current spacing between characters.
		/// </summary>
		public float CharSpacing
		{
			get
			{
				return _charSpacing;
			}
			set
			{
				if (_charSpacing != value)
				{
					FlushText();
					_charSpacing = value;
				}
			}
		}
		#endregion CharSpacing

		#region Font
		/// <summary>
		/// Gets or sets the current font.
		/// </summary>
		public Infragistics.Documents.Graphics.Font Font
		{
			get
			{
				return _font;
			}
			set
			{
				if (_font != value)
				{
					FlushText();

					// Decorations end here and are restarted below only if the new font asks for
					// them.
					if (_underlineStarted)
					{
						EndUnderline();
					}
					if (_strikeoutStarted)
					{
						EndStrikeout();
					}

					_font = value;

					if (_font != null)
					{
						_xpsFont = _page.GetFont(_font);
						_fontSize = _font.Size;
						_fontAscent = _fontSize * _xpsFont.Ascent;
						_fontDescent = _fontSize * _xpsFont.Descent;
						_fontHeight = _fontSize * _xpsFont.Height;
						_xpsFont.Name = _font.Name;
						_xpsFont.Size = _fontSize;
						_xpsFont.Style = _font.Style;

						// When the requested bold is not present in the embedded font face, glyphs
						// are stretched horizontally by 15%.
						bool wantBold = (_xpsFont.Style & FontStyle.Bold) == FontStyle.Bold;
						bool hasBold = (_xpsFont.InternalStyle & FontStyle.Bold) == FontStyle.Bold;

						if (wantBold && !hasBold)
						{
							_boldFactor = 1.15f;
						}
						else
						{
							_boldFactor = 1.0f;
						}

						// When italic is requested but not available in the face, glyphs are
						// sheared by 0.35 of their height.
						bool wantItalic = (_xpsFont.Style & FontStyle.Italic) == FontStyle.Italic;
						bool hasItalic = (_xpsFont.InternalStyle & FontStyle.Italic) == FontStyle.Italic;

						if (wantItalic && !hasItalic)
						{
							_italicFactor = 0.35f;
						}
						else
						{
							_italicFactor = 0.0f;
						}

						if ((_font.Style & FontStyle.Underline) == FontStyle.Underline
						 || (_font.Style & FontStyle.DoubleUnderline) == FontStyle.DoubleUnderline)
						{
							StartUnderline();
						}
						if ((_font.Style & FontStyle.Strikeout) == FontStyle.Strikeout
						 || (_font.Style & FontStyle.DoubleStrikeout) == FontStyle.DoubleStrikeout)
						{
							StartStrikeout();
						}
					}
					else
					{
						_xpsFont = null;
					}
				}
			}
		}
		#endregion Font

		/// <summary>
		/// Gets font metrics.
		/// </summary>
		public FontMetrics FontMetrics
		{
			get
			{
				return new FontMetrics(_fontAscent, _fontDescent, _fontHeight);
			}
		}

		/// <summary>
		/// Gets the flag that indicates if there is a pending hyperlink pause.
		/// </summary>
		public bool HyperlinkPaused
		{
			get
			{
				return _hyperlinkPaused;
			}
		}

		public bool HyperlinkStarted
		{
			get
			{
				return _hyperlinkStarted;
			}
		}

		/// <summary>
		/// Gets the page.
		/// </summary>
		public IXpsPage Page
		{
			get
			{
				return _page;
			}
		}

		#region Pen
		/// <summary>
		/// Gets or sets the current pen.
		/// </summary>
		public Pen Pen
		{
			get
			{
				return _pen;
			}
			set
			{
				if (_pen != value)
				{
					FlushText();
					_pen = value;
				}
			}
		}
		#endregion Pen

		/// <summary>
		/// Gets or sets the current text position vector.
		/// </summary>
		/// <exception cref="ArgumentNullException">
		///		<para>
		///			<i>value</i> is <b>null</b>.
		///		</para>
		/// </exception>
		public Point TextPosition
		{
			get
			{
				return new Point(_posX, _posY);
			}
			set
			{
				// Point is a reference type here, so null is rejected.
				if (value == null)
				{
					throw new ArgumentNullException();
				}
				SetTextPosition(value.X, value.Y);
			}
		}

		/// <summary>
		/// Gets the current transformation matrix.
		/// </summary>
		public Matrix Transformation
		{
			get
			{
				// A copy is returned so that callers cannot change the tracked matrix.
				return _matrix.Clone();
			}
		}

		#endregion Public Properties

		#region Public Methods

		/// <summary>
		/// Adds a hyperlink area.
		/// </summary>
		/// <param name="x">The X coordinate of the top-left corner, in points.</param>
		/// <param name="y">The Y coordinate of the top-left corner, in points.</param>
		/// <param name="width">The width of the rectangle, in points.</param>
		/// <param name="height">The height of the rectangle, in points.</param>
		public void AddHyperlinkArea(float x, float y, float width, float height)
		{
			FlushText();

			// Only the scale and offset parts of the matrix are applied to the rectangle. Example:
			// M11=M22=2, offsets 5 and 0 map (10, 10, 20, 8) to (25, 20, 40, 16).
			float newX = x * _matrix.M11 + _matrix.OffsetX;
			float newY = y * _matrix.M22 + _matrix.OffsetY;
			float w = width * _matrix.M11;
			float h = height * _matrix.M22;

			_page.AddHyperlink(new Rectangle(newX, newY, w, h), _xpsAction);
		}

		#region ClipArc
		/// <summary>
		/// Clips a section between an ellipse and a radius, defining it as the new clip.
		/// </summary>
		/// <param name="x">The X coordinate of the top left corner of the rectangle enclosing the ellipse, in points.</param>
		/// <param name="y">The Y coordinate of the top left corner of the rectangle enclosing the ellipse, in points.</param>
		/// <param name="width">The width of the rectangle enclosing the ellipse, in points.</param>
		/// <param name="height">The height of the rectangle enclosing the ellipse, in points.</param>
		/// <param name="startAngle">The starting angle of the arc, in degrees, measured clockwise from the X axis.</param>
		/// <param name="endAngle">The ending angle of the arc, in degrees, measured clockwise from the X axis.</param>
		public void ClipArc(float x, float y, float width, float height, float startAngle, float endAngle)
		{
			this.DrawArc(x, y, width, height, startAngle, endAngle, PaintMode.Clip);
		}
		#endregion ClipArc

		#region ClipBeziers
		/// <summary>
		/// Defines as the new clip the 'shape' produced by filling a sequence of beziers.
		/// </summary>
		/// <param name="points">An array of Point objects that represents the end points and control points of the sequence, in points.</param>
		public void ClipBeziers(Point[] points)
		{
			this.DrawBeziers(points, PaintMode.Clip);
		}
		#endregion ClipBeziers
		
		#region ClipChord
		/// <summary>
		/// Clips a chord, defining it as the new clip.
		/// </summary>
		/// <param name="x">The X coordinate of the top left corner of the rectangle enclosing the chord's ellipse, in points.</param>
		/// <param name="y">The Y coordinate of the top left corner of the rectangle enclosing the chord's ellipse, in points.</param>
		/// <param name="width">The width of the rectangle enclosing the chord's ellipse, in points.</param>
		/// <param name="height">The height of the rectangle enclosing the chord's ellipse, in points.</param>
		/// <param name="startAngle">The starting angle of the arc, in degrees, measured clockwise from the X axis.</param>
		/// <param name="endAngle">The ending angle of the arc, in degrees, measured clockwise from the X axis.</param>
		public void ClipChord(float x, float y, float width, float height, float startAngle, float endAngle)
		{
			this.DrawChord(x, y, width, height, startAngle, endAngle, PaintMode.Clip);
		}
		#endregion ClipChord

		#region ClipClosedCurve
		/// <summary>
		/// Defines as the new clip the 'shape' produced by filling a closed cardinal spline.
		/// </summary>
		/// <param name="points">An array of Point objects that represents the spline's control points, in points.</param>
		/// <param name="tension">A value that specifies the tension of the spline, affects the length of the drawing vectors.</param>
		public void ClipClosedCurve(Point[] points, float tension)
		{
			this.DrawClosedCurve(points, tension, PaintMode.Clip);
		}
		#endregion ClipClosedCurve
		
		#region ClipEllipse
		/// <summary>
		/// Clips an ellipse, defining it as the new clip.
		/// </summary>
		/// <param name="x">The X coordinate of the top left corner of the rectangle enclosing the ellipse, in points.</param>
		/// <param name="y">The Y coordinate of the top left corner of the rectangle enclosing the ellipse, in points.</param>
		/// <param name="width">The width of the rectangle enclosing the ellipse, in points.</param>
		/// <param name="height">The height of the rectangle enclosing the ellipse, in points.</param>
		public void ClipEllipse(float x, float y, float width, float height)
		{
			this.DrawEllipse(x, y, width, height, PaintMode.Clip);
		}
		#endregion ClipEllipse

		#region ClipPie
		/// <summary>
		/// Clips a pie, defining it as the new clip.
		/// </summary>
		/// <param name="x">The X coordinate of the top left corner of the rectangle enclosing the pie's ellipse, in points.</param>
		/// <param name="y">The Y coordinate of the top left corner of the rectangle enclosing the pie's ellipse, in points.</param>
		/// <param name="width">The width of the rectangle enclosing the pie's ellipse, in points.</param>
		/// <param name="height">The height of the rectangle enclosing the pie's ellipse, in points.</param>
		/// <param name="startAngle">The starting angle of the arc, in degrees, measured clockwise from the X axis.</param>
		/// <param name="endAngle">The ending angle of the arc, in degrees, measured clockwise from the X axis.</param>
		public void ClipPie(float x, float y, float width, float height, float startAngle, float endAngle)
		{
			this.DrawPie(x, y, width, height, startAngle, endAngle, PaintMode.Clip);
		}
		#endregion ClipPie
		
		#region ClipPolygon
		/// <summary>
		/// Defines as the new clip the 'shape' produced by filling a polygon.
		/// </summary>
		/// <param name="points">An array of Point objects that represents the polygon vertices, in points.</param>
		public void ClipPolygon(Point[] points)
		{
			this.DrawPolygon(points, PaintMode.Clip);
		}
		#endregion ClipPolygon

		#region DrawPolygon
		/// <summary>
		/// Draws a polygon, also applying either a clip, or filling or stroking it.
		/// </summary>
		/// <param name="points">An array of Point objects that represents the polygon vertices, in points.</param>
		/// <param name="mode">A member of the PaintMode enumeration that specifies the way the shape can be defined as a clip, filled or stroked.</param>
		public void DrawPolygon(Point[] points, PaintMode mode)
		{
			if (points == null)
			{
				throw new ArgumentNullException("points");
			}
			if (points.Length < 3)
			{
				throw new ArgumentOutOfRangeException("points", "[3, ...]");
			}

			FlushText();

			bool save = false;

			// Only the call that creates the path emits it. Inside StartShape/EndShape, the
			// outline is just added to the open shape.
			if (_path == null)
			{
				_path = new Path();
				_paintMode = mode;
				save = true;
			}

			_path.MoveTo(points[0].X, points[0].Y);

			int num = points.Length;

			for (int i = 1; i < num; ++i)
			{
				_path.LineTo(points[i].X, points[i].Y);
			}

			_path.ClosePath();

			if (save)
			{
				if (_alternateFill)
				{
					_path.Mode = FillMode.Alternate;
				}
				else
				{
					_path.Mode = FillMode.Winding;
				}

				switch (_paintMode)
				{
					case PaintMode.Fill:
						this.DrawPath(true, false);
						break;
					case PaintMode.Stroke:
						this.DrawPath(false, true);
						break;
					case PaintMode.FillStroke:
						this.DrawPath(true, true);
						break;
					case PaintMode.Clip:
						this.ClipPath();
						break;
				}
				_path = null;
			}
		}

		#endregion DrawPolygon

		#region ClipRectangle
		/// <summary>
		/// Clips a rectangle, defining it as the new clip.
		/// </summary>
		/// <param name="x">The X coordinate of the top-left corner of the rectangle, in points.</param>
		/// <param name="y">The Y coordinate of the top-left corner of the rectangle, in points.</param>
		/// <param name="width">The width of the rectangle, in points.</param>
		/// <param name="height">The height of the rectangle, in points.</param>
		public void ClipRectangle(float x, float y, float width, float height)
		{
			this.DrawRectangle(x, y, width, height, PaintMode.Clip);
		}

		#endregion ClipRectangle

		#region ClipRoundedRect
		/// <summary>
		/// Clips a rounded rect, defining it as the new clip.
		/// </summary>
		/// <param name="x">The X coordinate of the top-left corner of the rectangle, in points.</param>
		/// <param name="y">The Y coordinate of the top-left corner of the rectangle, in points.</param>
		/// <param name="width">The width of the rectangle, in points.</param>
		/// <param name="height">The height of the rectangle, in points.</param>
		/// <param name="ew">The width of the ellipse used to draw the round corners, in points.</param>
		/// <param name="eh">The height of the ellipse used to draw the round corners, in points.</param>
		public void ClipRoundedRect(float x, float y, float width, float height, float ew, float eh)
		{
			this.DrawRoundedRect(x, y, width, height, ew, eh, PaintMode.Clip);
		}

		#endregion ClipRoundedRect

		  #region ClosePath
		/// <summary>
		/// Closes the current open path by drawing a line back to the path's start.
		/// </summary>
		public void ClosePath()
		{
			if (_path != null)
			{
				_path.ClosePath();
			}
		}
		#endregion ClosePath

		#region CurveTo
		/// <summary>
		/// Draws a cubic bezier from the current point to the given one.
		/// </summary>
		/// <param name="x1">The X coordinate of the first control point, in points.</param>
		/// <param name="y1">The Y coordinate of the first control point, in points.</param>
		/// <param name="x2">The X coordinate of the second control point, in points.</param>
		/// <param name="y2">The Y coordinate of the second control point, in points.</param>
		/// <param name="x3">The X coordinate of the ending point, in points.</param>
		/// <param name="y3">The Y coordinate of the ending point, in points.</param>
		public void CurveTo(float x1, float y1, float x2, float y2, float x3, float y3)
		{
			if (_path != null)
			{
				_path.CurveTo(x1, y1, x2, y2, x3, y3);
			}
		}
		#endregion CurveTo
		
		#region DrawArc
		/// <summary>
		/// Draws a section between an ellipse and a radius.
		/// </summary>
		/// <param name="x">The X coordinate of the top left corner of the rectangle enclosing the ellipse, in points.</param>
		/// <param name="y">The Y coordinate of the top left corner of the rectangle enclosing the ellipse, in points.</param>
		/// <param name="width">The width of the rectangle enclosing the ellipse, in points.</param>
		/// <param name="height">The height of the rectangle enclosing the ellipse, in points.</param>
		/// <param name="startAngle">The starting angle of the arc, in degrees, measured clockwise from the X axis.</param>
		/// <param name="endAngle">The ending angle of the arc, in degrees, measured clockwise from the X axis.</param>
		public void DrawArc(float x, float y, float width, float height, float startAngle, float endAngle)
		{
			this.DrawArc(x, y, width, height, startAngle, endAngle, PaintMode.Stroke);
		}
		#endregion DrawArc
		
		#region DrawArc + mode
		/// <summary>
		/// Draws a section between an ellipse and a radius, also applying either a clip, or filling or stroking it.
		/// </summary>
		/// <param name="x">The X coordinate of the top left corner of the rectangle enclosing the ellipse, in points.</param>
		/// <param name="y">The Y coordinate of the top left corner of the rectangle enclosing the ellipse, in points.</param>
		/// <param name="width">The width of the rectangle enclosing the ellipse, in points.</param>
		/// <param name="height">The height of the rectangle enclosing the ellipse, in points.</param>
		/// <param name="startAngle">The starting angle of the arc, in degrees, measured clockwise from the X axis.</param>
		/// <param name="endAngle">The ending angle of the arc, in degrees, measured clockwise from the X axis.</param>
		/// <param name="mode">A member of the PaintMode enumeration that specifies the way the shape can be defined as a clip, filled or stroked.</param>
		public void DrawArc(float x, float y, float width, float height, float startAngle, float endAngle, PaintMode mode)
		{
			if (width <= 0 || height <= 0)
			{
				return;
			}

			FlushText();

			// The sweep is made non-negative by unwinding the end angle. Example: start 300, end
			// 30 becomes 300 to 390, a 90-degree arc.
			while (endAngle < startAngle)
			{
				endAngle += 360;
			}

			// A zero sweep draws nothing and leaves any open shape untouched.
			if (startAngle == endAngle)
			{
				return;
			}

			bool save = false;

			if (_path == null)
			{
				_path = new Path();
				_paintMode = mode;
				save = true;
			}

			// Center of ellipse
			float centerX = width / 2.0f;
			float centerY = height / 2.0f;
			float startX = x + centerX;
			float startY = y + centerY;

			// Filled and clipped arcs start at the centre, so the closed figure is a wedge. A
			// stroked arc starts on the curve itself.
			if (mode != PaintMode.Stroke)
			{
				_path.MoveTo(startX, startY);
			}

			bool first = true;

			// The sweep is split into pieces of at most 90 degrees, since one cubic only
			// approximates a short elliptical arc well. Example: 0 to 200 gives 0-90, 90-180,
			// 180-200.
			for (; startAngle < endAngle; startAngle += 90)
			{
				float ang1, ang2;

				if (endAngle - startAngle < 90)
				{
					ang1 = startAngle;
					ang2 = endAngle;
				}
				else
				{
					ang1 = startAngle;
					ang2 = ang1 + 90;
				}

				ang1 *= (float)(Math.PI / 180);
				ang2 *= (float)(Math.PI / 180);

				float a1sin = (float)Math.Sin(ang1);
				float a1cos = (float)Math.Cos(ang1);
				float a2sin = (float)Math.Sin(ang2);
				float a2cos = (float)Math.Cos(ang2);
				// The control-point distance is 4/3 * tan(θ/4) of the radius. For θ = 90 degrees
				// this is about 0.5523.
				float stretch = (float)(4 * (1.0f - Math.Cos((ang2 - ang1) / 2.0f)) / Math.Sin((ang2 - ang1) / 2.0f) / 3);

				float sx = centerX * a1cos + startX;
				float sy = centerY * a1sin + startY;
				float x1 = centerX * (a1cos - stretch * a1sin) + startX;
				float y1 = centerY * (a1sin + stretch * a1cos) + startY;
				float x2 = centerX * (a2cos + stretch * a2sin) + startX;
				float y2 = centerY * (a2sin - stretch * a2cos) + startY;
				float ex = centerX * a2cos + startX;
				float ey = centerY * a2sin + startY;

				if (first)
				{
					first = false;

					if (mode == PaintMode.Stroke)
					{
						_path.MoveTo(sx, sy);
					}
					else
					{
						_path.LineTo(sx, sy);
					}
				}
				_path.CurveTo(x1, y1, x2, y2, ex, ey);
			}

			if (save)
			{
				if (this._paintMode != PaintMode.Stroke)
				{
					_path.ClosePath();
				}
				if (_alternateFill)
				{
					_path.Mode = FillMode.Alternate;
				}
				else
				{
					_path.Mode = FillMode.Winding;
				}
				switch (_paintMode)
				{
					case PaintMode.Fill:
						this.DrawPath(true, false);
						break;
					case PaintMode.Stroke:
						this.DrawPath(false, true);
						break;
					case PaintMode.FillStroke:
						this.DrawPath(true, true);
						break;
					case PaintMode.Clip:
						this.ClipPath();
						break;
				}
				_path = null;
			}
		}
		#endregion DrawArc + mode
		
		#region DrawBezier
		/// <summary>
		/// Draws a bezier curve.
		/// </summary>
		/// <param name="x1">The X coordinate of the first control point, in points.</param>
		/// <param name="y1">The Y coordinate of the first control point, in points.</param>
		/// <param name="x2">The X coordinate of the second control point, in points.</param>
		/// <param name="y2">The Y coordinate of the second control point, in points.</param>
		/// <param name="x3">The X coordinate of the third control point, in points.</param>
		/// <param name="y3">The Y coordinate of the third control point, in points.</param>
		/// <param name="x4">The X coordinate of the fourth control point, in points.</param>
		/// <param name="y4">The Y coordinate of the fourth control point, in points.</param>
		public void DrawBezier(float x1, float y1, float x2, float y2, float x3, float y3, float x4, float y4)
		{
			FlushText();

			bool save = false;

			if (_path == null)
			{
				_path = new Path();
				_paintMode = PaintMode.Stroke;
				save = true;
			}

			_path.MoveTo(x1, y1);
			_path.CurveTo(x2, y2, x3, y3, x4, y4);

			if (save)
			{
				this.DrawPath(false, true);
				_path = null;
			}
		}
		#endregion DrawBezier
		
		#region DrawBeziers, DrawBeziers + mode
		/// <summary>
		/// Draws a sequence of beziers.
		/// </summary>
		/// <param name="points">An array of Point objects that represents the end points and control points of the sequence, in points.</param>
		public void DrawBeziers(Point[] points)
		{
			this.DrawBeziers(points, PaintMode.Stroke);
		}
		/// <summary>
		/// Draws a sequence of beziers, also stroking or filling their connecting shape.
		/// </summary>
		/// <param name="points">An array of Point objects that represents the end points and control points of the sequence, in points.</param>
		/// <param name="mode">A member of the PaintMode enumeration that specifies the way the shape can be defined as a clip, filled or stroked.</param>
		public void DrawBeziers(Point[] points, PaintMode mode)
		{
			if (points == null)
			{
				throw new ArgumentNullException("points");
			}

			FlushText();

			int num = points.Length;

			// A run of cubics needs one start point plus three points per segment, so the valid
			// lengths are 4, 7, 10, and so on.
			if (num < 4 || (num - 1) % 3 != 0)
			{
				throw new ArgumentOutOfRangeException("points", "[4, ...] AND MOD 3");
			}

			bool save = false;

			if (_path == null)
			{
				_path = new Path();
				_paintMode = mode;
				save = true;
			}

			float x0 = points[0].X, y0 = points[0].Y;
			float x1, y1, x2, y2, x3, y3;

			_path.MoveTo(x0, y0);

			// Segments start at 1, 4, 7 and so on. Stopping at length-2 leaves room for i+2.
			// Example: 7 points gives i = 1 and 4.
			num -= 2;

			for (int i = 1; i < num; i += 3)
			{
				x1 = points[i].X;
				y1 = points[i].Y;
				x2 = points[i + 1].X;
				y2 = points[i + 1].Y;
				x3 = points[i + 2].X;
				y3 = points[i + 2].Y;
				_path.CurveTo(x1, y1, x2, y2, x3, y3);
			}

			if (save)
			{
				if (_alternateFill)
				{
					_path.Mode = FillMode.Alternate;
				}
				else
				{
					_path.Mode = FillMode.Winding;
				}
				switch (_paintMode)
				{
					case PaintMode.Fill:
						this.DrawPath(true, false);
						break;
					case PaintMode.Stroke:
						this.DrawPath(false, true);
						break;
					case PaintMode.FillStroke:
						this.DrawPath(true, true);
						break;
					case PaintMode.Clip:
						this.ClipPath();
						break;
				}
				_path = null;
			}
		}
		#endregion DrawBeziers, DrawBeziers + mode
		
		#region DrawChord
		/// <summary>
		/// Draws a chord that represents a portion of an ellipse as defined by a starting and a swept angle.
		/// </summary>
		/// <param name="x">The X coordinate of the top left corner of the rectangle enclosing the ellipse, in points.</param>
		/// <param name="y">The Y coordinate of the top left corner of the rectangle enclosing the ellipse, in points.</param>
		/// <param name="width">The width of the rectangle enclosing the ellipse, in points.</param>
		/// <param name="height">The height of the rectangle enclosing the ellipse, in points.</param>
		/// <param name="startAngle">The starting angle of the arc, in degrees, measured clockwise from the X axis.</param>
		/// <param name="endAngle">The ending angle of the arc, in degrees, measured clockwise from the X axis.</param>
		public void DrawChord(float x, float y, float width, float height, float startAngle, float endAngle)
		{
			this.DrawChord(x, y, width, height, startAngle, endAngle, PaintMode.Stroke);
		}
		#endregion DrawChord
		
		#region DrawChord + mode
		/// <summary>
		/// Draws a chord, also applying either a clip, or filling or stroking it.
		/// </summary>
		/// <param name="x">The X coordinate of the top left corner of the rectangle enclosing the chord's ellipse, in points.</param>
		/// <param name="y">The Y coordinate of the top left corner of the rectangle enclosing the chord's ellipse, in points.</param>
		/// <param name="width">The width of the rectangle enclosing the chord's ellipse, in points.</param>
		/// <param name="height">The height of the rectangle enclosing the chord's ellipse, in points.</param>
		/// <param name="startAngle">The starting angle of the arc, in degrees, measured clockwise from the X axis.</param>
		/// <param name="endAngle">The ending angle of the arc, in degrees, measured clockwise from the X axis.</param>
		/// <param name="mode">A member of the PaintMode enumeration that specifies the way the shape can be defined as a clip, filled or stroked.</param>
		public void DrawChord(float x, float y, float width, float height, float startAngle, float endAngle, PaintMode mode)
		{
			if (width <= 0 || height <= 0)
			{
				return;
			}

			FlushText();

			while (endAngle < startAngle)
			{
				endAngle += 360;
			}

			if (startAngle == endAngle)
			{
				return;
			}

			bool save = false;

			if (_path == null)
			{
				_path = new Path();
				_paintMode = mode;
				save = true;
			}

			// Center of ellipse
			float centerX = width / 2.0f;
			float centerY = height / 2.0f;
			float startX = x + centerX;
			float startY = y + centerY;
			bool first = true;

			for (; startAngle < endAngle; startAngle += 90)
			{
				float ang1, ang2;

				if (endAngle - startAngle < 90)
				{
					ang1 = startAngle;
					ang2 = endAngle;
				}
				else
				{
					ang1 = startAngle;
					ang2 = ang1 + 90;
				}

				ang1 *= (float)(Math.PI / 180);
				ang2 *= (float)(Math.PI / 180);

				float a1sin = (float)Math.Sin(ang1);
				float a1cos = (float)Math.Cos(ang1);
				float a2sin = (float)Math.Sin(ang2);
				float a2cos = (float)Math.Cos(ang2);
				float stretch = (float)(4 * (1.0f - Math.Cos((ang2 - ang1) / 2.0f)) / Math.Sin((ang2 - ang1) / 2.0f) / 3);

				float sx = centerX * a1cos + startX;
				float sy = centerY * a1sin + startY;
				float x1 = centerX * (a1cos - stretch * a1sin) + startX;
				float y1 = centerY * (a1sin + stretch * a1cos) + startY;
				float x2 = centerX * (a2cos + stretch * a2sin) + startX;
				float y2 = centerY * (a2sin - stretch * a2cos) + startY;
				float ex = centerX * a2cos + startX;
				float ey = centerY * a2sin + startY;

				if (first)
				{
					first = false;
					_path.MoveTo(sx, sy);
				}
				_path.CurveTo(x1, y1, x2, y2, ex, ey);
			}
			_path.ClosePath();

			if (save)
			{
				if (_alternateFill)
				{
					_path.Mode = FillMode.Alternate;
				}
				else
				{
					_path.Mode = FillMode.Winding;
				}
				switch (_paintMode)
				{
					case PaintMode.Fill:
						this.DrawPath(true, false);
						break;
					case PaintMode.Stroke:
						this.DrawPath(false, true);
						break;
					case PaintMode.FillStroke:
						this.DrawPath(true, true);
						break;
					case PaintMode.Clip:
						this.ClipPath();
						break;
				}
				_path = null;
			}
		}
		#endregion DrawChord + mode
		
		#region DrawClosedCurve
		/// <summary>
		/// Draws a closed cardinal spline.
		/// </summary>
		/// <param name="points">An array of Point objects that represents the spline's control points, in points.</param>
		/// <param name="tension">A value that specifies the tension of the spline, affects the length of the drawing vectors.</param>
		public void DrawClosedCurve(Point[] points, float tension)
		{
			this.DrawClosedCurve(points, tension, PaintMode.Stroke);
		}
		#endregion DrawClosedCurve
		
		#region DrawClosedCurve + mode
		/// <summary>
		/// Draws a closed cardinal spline, also applying either a clip, or filling or stroking it.
		/// </summary>
		/// <param name="points">An array of Point objects that represents the spline's control points, in points.</param>
		/// <param name="tension">A value that specifies the tension of the spline, affects the length of the drawing vectors.</param>
		/// <param name="mode">A member of the PaintMode enumeration that specifies the way the shape can be defined as a clip, filled or stroked.</param>
		public void DrawClosedCurve(Point[] points, float tension, PaintMode mode)
		{
			if (points == null)
			{
				throw new ArgumentNullException("points");
			}
			if (points.Length < 4)
			{
				throw new ArgumentOutOfRangeException("points", "[4, ...]");
			}

			FlushText();

			bool save = false;

			if (_path == null)
			{
				_path = new Path();
				_paintMode = mode;
				save = true;
			}

			int num = points.Length;

			for (int i = 0; i < num; i++)
			{
				float x0, y0;

				// The indices wrap around so that every point, including the first and last, has a
				// neighbour on each side and the curve closes smoothly.
				if (i == 0)
				{
					x0 = points[num - 1].X;
					y0 = points[num - 1].Y;
				}
				else
				{
					x0 = points[i - 1].X;
					y0 = points[i - 1].Y;
				}

				float x1 = points[i].X, y1 = points[i].Y;

				int n2 = i + 1;
				int n3 = i + 2;

				// For the last two points, the next and next-but-one indices wrap to 0 and 1.
				if (n3 >= num)
				{
					n3 = 0;
				}
				if (n2 >= num)
				{
					n2 = 0;
					n3 = 1;
				}

				float x2 = points[n2].X, y2 = points[n2].Y;
				float x3 = points[n3].X, y3 = points[n3].Y;

				// Each cardinal-spline control point lies along the chord of the two neighbouring
				// points, scaled by tension/2. A tension of 0 gives straight lines.
				float xc1 = x1 + tension * ((x2 - x0) / 2);
				float yc1 = y1 + tension * ((y2 - y0) / 2);
				float xc2 = x2 - tension * ((x3 - x1) / 2);
				float yc2 = y2 - tension * ((y3 - y1) / 2);

				if (i == 0)
				{
					_path.MoveTo(x1, y1);
				}
				_path.CurveTo(xc1, yc1, xc2, yc2, x2, y2);
			}
			if (save)
			{
				if (_alternateFill)
				{
					_path.Mode = FillMode.Alternate;
				}
				else
				{
					_path.Mode = FillMode.Winding;
				}
				switch (_paintMode)
				{
					case PaintMode.Fill:
						this.DrawPath(true, false);
						break;
					case PaintMode.Stroke:
						this.DrawPath(false, true);
						break;
					case PaintMode.FillStroke:
						this.DrawPath(true, true);
						break;
					case PaintMode.Clip:
						this.ClipPath();
						break;
				}
				_path = null;
			}
		}
		#endregion DrawClosedCurve + mode
		
		#region DrawCurve
		/// <summary>
		/// Draws a cardinal spline.
		/// </summary>
		/// <param name="points">An array of Point objects that represents the spline's control points, in points.</param>
		/// <param name="tension">A value that specifies the tension of the spline, affects the length of the drawing vectors.</param>
		public void DrawCurve(Point[] points, float tension)
		{
			if (points == null)
			{
				throw new ArgumentNullException("points");
			}
			if (points.Length < 4)
			{
				throw new ArgumentOutOfRangeException("points", "[4, ...]");
			}

			FlushText();

			bool save = false;

			if (_path == null)
			{
				_path = new Path();
				_paintMode = PaintMode.Stroke;
				save = true;
			}

			float x1 = points[0].X;
			float y1 = points[0].Y;
			float x2 = points[1].X;
			float y2 = points[1].Y;
			float x3 = points[2].X;
			float y3 = points[2].Y;
			// The first segment has no previous point, so the start point stands in for it.
			float xc1 = x1 + tension * ((x2 - x1) / 2);
			float yc1 = y1 + tension * ((y2 - y1) / 2);
			float xc2 = x2 - tension * ((x3 - x1) / 2);
			float yc2 = y2 - tension * ((y3 - y1) / 2);

			_path.MoveTo(x1, y1);
			_path.CurveTo(xc1, yc1, xc2, yc2, x2, y2);

			int num = points.Length - 2;
			float x4, y4;

			// The middle segments run from point i to point i+1 and use points i-1 and i+2 for the
			// tangents.
			for (int i = 1; i < num; i++)
			{
				x1 = points[i - 1].X;
				y1 = points[i - 1].Y;
				x2 = points[i].X;
				y2 = points[i].Y;
				x3 = points[i + 1].X;
				y3 = points[i + 1].Y;
				x4 = points[i + 2].X;
				y4 = points[i + 2].Y;
				xc1 = x2 + tension * ((x3 - x1) / 2);
				yc1 = y2 + tension * ((y3 - y1) / 2);
				xc2 = x3 - tension * ((x4 - x2) / 2);
				yc2 = y3 - tension * ((y4 - y2) / 2);

				_path.CurveTo(xc1, yc1, xc2, yc2, x3, y3);
			}

			num += 2;

			x2 = points[num - 3].X;
			y2 = points[num - 3].Y;
			x3 = points[num - 2].X;
			y3 = points[num - 2].Y;
			x4 = points[num - 1].X;
			y4 = points[num - 1].Y;
			// The last segment has no following point, so the end point stands in for it.
			xc1 = x3 + tension * ((x4 - x2) / 2);
			yc1 = y3 + tension * ((y4 - y2) / 2);
			xc2 = x4 - tension * ((x4 - x3) / 2);
			yc2 = y4 - tension * ((y4 - y3) / 2);
			_path.CurveTo(xc1, yc1, xc2, yc2, x4, y4);

			if (save)
			{
				this.DrawPath(false, true);
				_path = null;
			}
		}
		#endregion DrawCurve
		
		#region DrawEllipse
		/// <summary>
		/// Draws an ellipse defined by a rctangle.
		/// </summary>
		/// <param name="x">The X coordinate of the top left corner of the rectangle enclosing the ellipse, in points.</param>
		/// <param name="y">The Y coordinate of the top left corner of the rectangle enclosing the ellipse, in points.</param>
		/// <param name="width">The width of the rectangle enclosing the ellipse, in points.</param>
		/// <param name="height">The height of the rectangle enclosing the ellipse, in points.</param>
		public void DrawEllipse(float x, float y, float width, float height)
		{
			this.DrawEllipse(x, y, width, height, PaintMode.Stroke);
		}
		#endregion DrawEllipse
		
		#region DrawEllipse + mode
		/// <summary>
		/// Draws an ellipse defined by a rctangle, also applying either a clip, or filling or stroking it.
		/// </summary>
		/// <param name="x">The X coordinate of the top left corner of the rectangle enclosing the ellipse, in points.</param>
		/// <param name="y">The Y coordinate of the top left corner of the rectangle enclosing the ellipse, in points.</param>
		/// <param name="width">The width of the rectangle enclosing the ellipse, in points.</param>
		/// <param name="height">The height of the rectangle enclosing the ellipse, in points.</param>
		/// <param name="mode">A member of the PaintMode enumeration that specifies the way the shape can be defined as a clip, filled or stroked.</param>
		public void DrawEllipse(float x, float y, float width, float height, PaintMode mode)
		{
			if (width <= 0 || height <= 0)
			{
				return;
			}

			FlushText();

			bool save = false;

			if (_path == null)
			{
				_path = new Path();
				_paintMode = mode;
				save = true;
			}

			// Center of ellipse
			float centerX = width / 2.0f;
			float centerY = height / 2.0f;
			float startX = x + centerX;
			float startY = y + centerY;
			float startAngle = 0, endAngle = 360;
			bool first = true;

			for (; startAngle < endAngle; startAngle += 90)
			{
				float ang1, ang2;

				if (endAngle - startAngle < 90)
				{
					ang1 = startAngle;
					ang2 = endAngle;
				}
				else
				{
					ang1 = startAngle;
					ang2 = ang1 + 90;
				}

				ang1 *= (float)(Math.PI / 180);
				ang2 *= (float)(Math.PI / 180);

				float a1sin = (float)Math.Sin(ang1);
				float a1cos = (float)Math.Cos(ang1);
				float a2sin = (float)Math.Sin(ang2);
				float a2cos = (float)Math.Cos(ang2);
				float stretch = (float)(4 * (1.0f - Math.Cos((ang2 - ang1) / 2.0f)) / Math.Sin((ang2 - ang1) / 2.0f) / 3);

				float sx = centerX * a1cos + startX;
				float sy = centerY * a1sin + startY;
				float x1 = centerX * (a1cos - stretch * a1sin) + startX;
				float y1 = centerY * (a1sin + stretch * a1cos) + startY;
				float x2 = centerX * (a2cos + stretch * a2sin) + startX;
				float y2 = centerY * (a2sin - stretch * a2cos) + startY;
				float ex = centerX * a2cos + startX;
				float ey = centerY * a2sin + startY;

				if (first)
				{
					first = false;
					_path.MoveTo(sx, sy);
				}
				_path.CurveTo(x1, y1, x2, y2, ex, ey);
			}
			_path.ClosePath();

			if (save)
			{
				if (_alternateFill)
				{
					_path.Mode = FillMode.Alternate;
				}
				else
				{
					_path.Mode = FillMode.Winding;
				}
				switch (_paintMode)
				{
					case PaintMode.Fill:
						this.DrawPath(true, false);
						break;
					case PaintMode.Stroke:
						this.DrawPath(false, true);
						break;
					case PaintMode.FillStroke:
						this.DrawPath(true, true);
						break;
					case PaintMode.Clip:
						this.ClipPath();
						break;
				}
				_path = null;
			}
		}
		#endregion DrawEllipse + mode
		
		#region DrawImage
		/// <summary>
		/// Draws an image by arranging it inside a rectangle.
		/// </summary>
		/// <param name="image">The image to draw.</param>
		/// <param name="x">The X coordinate of the top-left corner of the rectangle, in points.</param>
		/// <param name="y">The Y coordinate of the top-left corner of the rectangle, in points.</param>
		/// <param name="width">The width of the rectangle, in points.</param>
		/// <param name="height">The height of the rectangle, in points.</param>
		/// <exception cref="ArgumentNullException">
		///		<para><i>image</i> is <b>null</b>.</para>
		/// </exception>
		/// <remarks>
		///		<para>If the image is smaller than the inner rectangle resulting from applying the padding to the rectangle, the resulting fill pattern cannot always reflect the image's original aspect ratio.</para>
		///		<para>If you are drawing an image whose pixels all have the same color, you should use the FillRectangle method instead because it is much faster.</para>
		/// </remarks>
		public void DrawImage(Infragistics.Documents.Graphics.Image image, float x, float y, float width, float height)
		{
			this.DrawImage(image, x, y, width, height, null, 1.0f);
		}
		#endregion DrawImage
		
		#region DrawImage + transparentColor
		/// <summary>
		/// Draws an image by arranging it inside a rectangle, if necessary hiding some of its colors.
		/// </summary>
		/// <param name="image">The image to draw.</param>
		/// <param name="x">The X coordinate of the top-left corner of the rectangle, in points.</param>
		/// <param name="y">The Y coordinate of the top-left corner of the rectangle, in points.</param>
		/// <param name="width">The width of the rectangle, in points.</param>
		/// <param name="height">The height of the rectangle, in points.</param>
		/// <param name="transparentColor">The color to map to full transparency within the image, may be <b>null</b>.</param>
		/// <exception cref="ArgumentNullException">
		///		<para><i>image</i> is <b>null</b>.</para>
		/// </exception>
		/// <remarks>
		///		<para>If the image is smaller than the inner rectangle resulting from applying the padding to the rectangle, the resulting fill pattern cannot always reflect the image's original aspect ratio.</para>
		///		<para>If you are drawing an image whose pixels all have the same color, you should use the FillRectangle method instead because it is much faster.</para>
		/// </remarks>
		public void DrawImage(Infragistics.Documents.Graphics.Image image, float x, float y, float width, float height, Color transparentColor)
		{
			this.DrawImage(image, x, y, width, height, transparentColor, 1.0f);
		}
		#endregion DrawImage + transparentColor
		
		#region DrawImage + alpha
		/// <summary>
		/// Draws an image by arranging it inside a rectangle, if necessary fading it.
		/// </summary>
		/// <param name="image">The image to draw.</param>
		/// <param name="x">The X coordinate of the top-left corner of the rectangle, in points.</param>
		/// <param name="y">The Y coordinate of the top-left corner of the rectangle, in points.</param>
		/// <param name="width">The width of the rectangle, in points.</param>
		/// <param name="height">The height of the rectangle, in points.</param>
		/// <param name="alpha">The alpha multiplier, must be set in [0.0f - 1.0f] inclusive.</param>
		/// <exception cref="ArgumentOutOfRangeException">
		///		<para><i>alpha</i> is not in [0.0f, 1.0f].</para>
		/// </exception>
		/// <exception cref="ArgumentNullException">
		///		<para><i>image</i> is <b>null</b>.</para>
		/// </exception>
		/// <remarks>
		///		<para>If the image is smaller than the inner rectangle resulting from applying the padding to the rectangle, the resulting fill pattern cannot always reflect the image's original aspect ratio.</para>
		///		<para>If you are drawing an image whose pixels all have the same color, you should use the FillRectangle method instead because it is much faster.</para>
		/// </remarks>
		public void DrawImage(Infragistics.Documents.Graphics.Image image, float x, float y, float width, float height, float alpha)
		{
			this.DrawImage(image, x, y, width, height, null, alpha);
		}
		#endregion DrawImage + alpha
		
		#region DrawImage + transparentColor + alpha
		/// <summary>
		/// Draws an image by arranging it inside a rectangle, if necessary hiding some of its colors and fading it.
		/// </summary>
		/// <param name="image">The image to draw.</param>
		/// <param name="x">The X coordinate of the top-left corner of the rectangle, in points.</param>
		/// <param name="y">The Y coordinate of the top-left corner of the rectangle, in points.</param>
		/// <param name="width">The width of the rectangle, in points.</param>
		/// <param name="height">The height of the rectangle, in points.</param>
		/// <param name="transparentColor">The color to map to full transparency within the image, may be <b>null</b>.</param>
		/// <param name="alpha">The alpha multiplier, must be set in [0.0f - 1.0f] inclusive.</param>
		/// <exception cref="ArgumentOutOfRangeException">
		///		<para><i>alpha</i> is not in [0.0f, 1.0f].</para>
		/// </exception>
		/// <exception cref="ArgumentNullException">
		///		<para><i>image</i> is <b>null</b>.</para>
		/// </exception>
		/// <remarks>
		///		<para>If the image is smaller than the inner rectangle resulting from applying the padding to the rectangle, the resulting fill pattern cannot always reflect the image's original aspect ratio.</para>
		///		<para>If you are drawing an image whose pixels all have the same color, you should use the FillRectangle method instead because it is much faster.</para>
		/// </remarks>
		public void DrawImage(Infragistics.Documents.Graphics.Image image, float x, float y, float width, float height, Color transparentColor, float alpha)
		{
			if (image == null)
			{
				throw new ArgumentNullException("image");
			}
			if (alpha < 0.0f || alpha > 1.0f)
			{
				throw new ArgumentOutOfRangeException("alpha", "[0.0, 1.0]");
			}
			// Fully transparent images produce no markup at all.
			if (alpha == 0.0f)
			{
				return;
			}

			FlushText();

			// The transparent colour is passed with the image, so one image with different
			// transparent colours can give separate resources.
			Infragistics.Documents.XPS.Image ximage = _page.GetImage(image, transparentColor);

			_writer.StartElement("Path");
			_freshState = false;

			Path shape = new Path();

			// A width or height below half a point is raised to 0.5 so that the image scale in the
			// brush transform stays positive.
			if (width < 0.5f)
			{
				width = 0.5f;
			}
			if (height < 0.5f)
			{
				height = 0.5f;
			}

			shape.MoveTo(x, y);
			shape.LineTo(x + width, y);
			shape.LineTo(x + width, y + height);
			shape.LineTo(x, y + height);
			shape.ClosePath();

			_writer.SetAttribute("Data", Converter.ToString(shape));

			_writer.StartElement("Path.Fill");
			_writer.StartElement("ImageBrush");
			_writer.SetAttribute("ImageSource", ximage.ResourceName(true));
			_writer.SetAttribute("TileMode", "None");
			_writer.SetAttribute("Opacity", Converter.ToString(alpha, 3));
			// The brush works in image pixel units. The transform then scales the image to the
			// target rectangle. Example: a 100x50 image in a 200x100 rectangle at (10, 20) gives
			// scale 2, 2 and offset 10, 20.
			_writer.SetAttribute("Viewbox", "0, 0, " + Converter.ToString(image.Width) + ", " + Converter.ToString(image.Height));
			_writer.SetAttribute("ViewboxUnits", "Absolute");
			_writer.SetAttribute("Viewport", "0, 0, " + Converter.ToString(image.Width) + ", " + Converter.ToString(image.Height));
			_writer.SetAttribute("ViewportUnits", "Absolute");
			_writer.SetAttribute("Transform", Converter.ToString(new Matrix(width / image.Width, 0.0f, 0.0f, height / image.Height, x, y)));
			_writer.EndElement();
			_writer.EndElement();
			_writer.EndElement();
		}
		#endregion DrawImage + transparentColor + alpha

		#region DrawLine
		/// <summary>
		/// Draws a line.
		/// </summary>
		/// <param name="x1">The X coordinate of the starting point, in points.</param>
		/// <param name="y1">The Y coordinate of the starting point, in points.</param>
		/// <param name="x2">The X coordinate of the ending point, in points.</param>
		/// <param name="y2">The Y coordinate of the ending point, in points.</param>
		public void DrawLine(float x1, float y1, float x2, float y2)
		{
			FlushText();

			bool save = false;

			if (_path == null)
			{
				_path = new Path();
				_paintMode = PaintMode.Stroke;
				save = true;
			}

			_path.MoveTo(x1, y1);
			_path.LineTo(x2, y2);

			if (save)
			{
				this.DrawPath(false, true);
				_path = null;
			}
		}
		#endregion DrawLine
		
		#region DrawLines
		/// <summary>
		/// Draws an open polyline.
		/// </summary>
		/// <param name="points">An array of Point objects that represents the vertices of the line, in points.</param>
		public void DrawLines(Point[] points)
		{
			if (points == null)
			{
				throw new ArgumentNullException("points");
			}
			if (points.Length < 2)
			{
				throw new ArgumentOutOfRangeException("points", "[2, ...]");
			}

			FlushText();

			bool save = false;

			if (_path == null)
			{
				_path = new Path();
				_paintMode = PaintMode.Stroke;
				save = true;
			}

			_path.MoveTo(points[0].X, points[0].Y);

			int num = points.Length;

			for (int i = 1; i < num; ++i)
			{
				_path.LineTo(points[i].X, points[i].Y);
			}

			if (save)
			{
				this.DrawPath(false, true);
				_path = null;
			}
		}
		#endregion DrawLines
		
		#region DrawPie
		/// <summary>
		/// Draws a pie that represents a portion of an ellipse as defined by a starting and a swept angle.
		/// </summary>
		/// <param name="x">The X coordinate of the top left corner of the rectangle enclosing the ellipse, in points.</param>
		/// <param name="y">The Y coordinate of the top left corner of the rectangle enclosing the ellipse, in points.</param>
		/// <param name="width">The width of the rectangle enclosing the ellipse, in points.</param>
		/// <param name="height">The height of the rectangle enclosing the ellipse, in points.</param>
		/// <param name="startAngle">The starting angle of the arc, in degrees, measured clockwise from the X axis.</param>
		/// <param name="endAngle">The ending angle of the arc, in degrees, measured clockwise from the X axis.</param>
		public void DrawPie(float x, float y, float width, float height, float startAngle, float endAngle)
		{
			this.DrawPie(x, y, width, height, startAngle, endAngle, PaintMode.Stroke);
		}
		#endregion DrawPie
		
		#region DrawPie + mode
		/// <summary>
		/// Draws a pie, also applying either a clip, or filling or stroking it.
		/// </summary>
		/// <param name="x">The X coordinate of the top left corner of the rectangle enclosing the pie's ellipse, in points.</param>
		/// <param name="y">The Y coordinate of the top left corner of the rectangle enclosing the pie's ellipse, in points.</param>
		/// <param name="width">The width of the rectangle enclosing the pie's ellipse, in points.</param>
		/// <param name="height">The height of the rectangle enclosing the pie's ellipse, in points.</param>
		/// <param name="startAngle">The starting angle of the arc, in degrees, measured clockwise from the X axis.</param>
		/// <param name="endAngle">The ending angle of the arc, in degrees, measured clockwise from the X axis.</param>
		/// <param name="mode">A member of the PaintMode enumeration that specifies the way the shape can be defined as a clip, filled or stroked.</param>
		public void DrawPie(float x, float y, float width, float height, float startAngle, float endAngle, PaintMode mode)
		{
			if (width <= 0 || height <= 0)
			{
				return;
			}

			FlushText();

			while (endAngle < startAngle)
			{
				endAngle += 360;
			}

			if (startAngle == endAngle)
			{
				return;
			}

			bool save = false;

			if (_path == null)
			{
				_path = new Path();
				_paintMode = mode;
				save = true;
			}

			// Center of ellipse
			float centerX = width / 2.0f;
			float centerY = height / 2.0f;
			float startX = x + centerX;
			float startY = y + centerY;

			_path.MoveTo(startX, startY);

			bool first = true;

			for (; startAngle < endAngle; startAngle += 90)
			{
				float ang1, ang2;

				if (endAngle - startAngle < 90)
				{
					ang1 = startAngle;
					ang2 = endAngle;
				}
				else
				{
					ang1 = startAngle;
					ang2 = ang1 + 90;
				}

				ang1 *= (float)(Math.PI / 180);
				ang2 *= (float)(Math.PI / 180);

				float a1sin = (float)Math.Sin(ang1);
				float a1cos = (float)Math.Cos(ang1);
				float a2sin = (float)Math.Sin(ang2);
				float a2cos = (float)Math.Cos(ang2);
				float stretch = (float)(4 * (1.0f - Math.Cos((ang2 - ang1) / 2.0f)) / Math.Sin((ang2 - ang1) / 2.0f) / 3);

				float sx = centerX * a1cos + startX;
				float sy = centerY * a1sin + startY;
				float x1 = centerX * (a1cos - stretch * a1sin) + startX;
				float y1 = centerY * (a1sin + stretch * a1cos) + startY;
				float x2 = centerX * (a2cos + stretch * a2sin) + startX;
				float y2 = centerY * (a2sin - stretch * a2cos) + startY;
				float ex = centerX * a2cos + startX;
				float ey = centerY * a2sin + startY;

				if (first)
				{
					first = false;
					_path.LineTo(sx, sy);
				}
				_path.CurveTo(x1, y1, x2, y2, ex, ey);
			}

			_path.ClosePath();

			if (save)
			{
				if (_alternateFill)
				{
					_path.Mode = FillMode.Alternate;
				}
				else
				{
					_path.Mode = FillMode.Winding;
				}
				switch (_paintMode)
				{
					case PaintMode.Fill:
						this.DrawPath(true, false);
						break;
					case PaintMode.Stroke:
						this.DrawPath(false, true);
						break;
					case PaintMode.FillStroke:
						this.DrawPath(true, true);
						break;
					case PaintMode.Clip:
						this.ClipPath();
						break;
				}
				_path = null;
			}
		}
		#endregion DrawPie + mode
		
		#region DrawPolygon
		/// <summary>
		/// Draws a polygon.
		/// </summary>
		/// <param name="points">An array of Point objects that represents the polygon vertices, in points.</param>
		public void DrawPolygon(Point[] points)
		{
			this.DrawPolygon(points, PaintMode.Stroke);
		}
		#endregion DrawPolygon

		#region DrawRectangle
		/// <summary>
		/// Draws a rectangle.
		/// </summary>
		/// <param name="x">The X coordinate of the top-left corner of the rectangle, in points.</param>
		/// <param name="y">The Y coordinate of the top-left corner of the rectangle, in points.</param>
		/// <param name="width">The width of the rectangle, in points.</param>
		/// <param name="height">The height of the rectangle, in points.</param>
		public void DrawRectangle(float x, float y, float width, float height)
		{
			this.DrawRectangle(x, y, width, height, PaintMode.Stroke);
		}
		#endregion DrawRectangle

		#region DrawRectangle + mode
		/// <summary>
		/// Draws a rectangle, also applying either a clip, or filling or stroking it.
		/// </summary>
		/// <param name="x">The X coordinate of the top-left corner of the rectangle, in points.</param>
		/// <param name="y">The Y coordinate of the top-left corner of the rectangle, in points.</param>
		/// <param name="width">The width of the rectangle, in points.</param>
		/// <param name="height">The height of the rectangle, in points.</param>
		/// <param name="mode">A member of the PaintMode enumeration that specifies the way the shape can be defined as a clip, filled or stroked.</param>
		public void DrawRectangle(float x, float y, float width, float height, PaintMode mode)
		{
			if (width <= 0 || height <= 0)
			{
				return;
			}

			FlushText();

			bool save = false;

			if (_path == null)
			{
				_path = new Path();
				_paintMode = mode;
				save = true;
			}

			float x1 = x, y1 = y;
			float x2 = x1 + width, y2 = y1 + height;

			_path.MoveTo(x1, y1);
			_path.LineTo(x2, y1);
			_path.LineTo(x2, y2);
			_path.LineTo(x1, y2);
			_path.ClosePath();

			if (save)
			{
				if (_alternateFill)
				{
					_path.Mode = FillMode.Alternate;
				}
				else
				{
					_path.Mode = FillMode.Winding;
				}

				switch (_paintMode)
				{
					case PaintMode.Fill:
						this.DrawPath(true, false);
						break;
					case PaintMode.Stroke:
						this.DrawPath(false, true);
						break;
					case PaintMode.FillStroke:
						this.DrawPath(true, true);
						break;
					case PaintMode.Clip:
						this.ClipPath();
						break;
				}
				_path = null;
			}
		}
		#endregion DrawRectangle + mode
		
		#region DrawRoundedRect
		/// <summary>
		/// Draws a rounded rect.
		/// </summary>
		/// <param name="x">The X coordinate of the top-left corner of the rectangle, in points.</param>
		/// <param name="y">The Y coordinate of the top-left corner of the rectangle, in points.</param>
		/// <param name="width">The width of the rectangle, in points.</param>
		/// <param name="height">The height of the rectangle, in points.</param>
		/// <param name="ew">The width of the ellipse used to draw the round corners, in points.</param>
		/// <param name="eh">The height of the ellipse used to draw the round corners, in points.</param>
		public void DrawRoundedRect(float x, float y, float width, float height, float ew, float eh)
		{
			this.DrawRoundedRect(x, y, width, height, ew, eh, PaintMode.Stroke);
		}
		#endregion DrawRoundedRect
		
		#region DrawRoundedRect + mode
		/// <summary>
		/// Draws a rounded rect, also applying either a clip, or filling or stroking it.
		/// </summary>
		/// <param name="x">The X coordinate of the top-left corner of the rectangle, in points.</param>
		/// <param name="y">The Y coordinate of the top-left corner of the rectangle, in points.</param>
		/// <param name="width">The width of the rectangle, in points.</param>
		/// <param name="height">The height of the rectangle, in points.</param>
		/// <param name="ew">The width of the ellipse used to draw the round corners, in points.</param>
		/// <param name="eh">The height of the ellipse used to draw the round corners, in points.</param>
		/// <param name="mode">A member of the PaintMode enumeration that specifies the way the shape can be defined as a clip, filled or stroked.</param>
		public void DrawRoundedRect(float x, float y, float width, float height, float ew, float eh, PaintMode mode)
		{
			// A negative corner size is rejected, while zero is allowed and gives sharp corners.
			if (width <= 0 || height <= 0 || ew < 0 || eh < 0)
			{
				return;
			}

			FlushText();

			bool save = false;

			if (_path == null)
			{
				_path = new Path();
				_paintMode = mode;
				save = true;
			}

			// Each corner is a quarter ellipse of half the given radii. Straight edges connect the
			// corners clockwise from the top-left corner's right end.
			float ew2 = ew / 2.0f;
			float eh2 = eh / 2.0f;
			float x1, y1, x2, y2, x3, y3, x4, y4;
			float x5, y5, x6, y6, x7, y7;
			float x8, y8, x9, y9, x12, y12, x13, y13;
			float x14, y14, x15, y15, x18, y18, x19, y19;

			x1 = x + ew2;
			y1 = y;
			x2 = x + width - ew2;
			y2 = y;
			x3 = x + width;
			y3 = y + eh2;
			x4 = x + width;
			y4 = y + height - eh2;
			x5 = x + width - ew2;
			y5 = y + height;
			x6 = x + ew2;
			y6 = y + height;
			x7 = x;
			y7 = y + height - eh2;
			x8 = x;
			y8 = y + eh2;
			x9 = x + ew2;
			y9 = y;

			float startAngle, endAngle;
			float sx, sy, ex, ey;
			float x10, y10, x11, y11;

			// The quarter angles are used to place two Bézier control points per corner. The
			// offsets are scaled by the half-radii and then moved to that corner's centre.
			startAngle = 0;
			endAngle = (float)(Math.PI / 2);

			sx = (float)Math.Sin(startAngle);
			sy = (float)Math.Cos(startAngle);
			ex = (float)Math.Sin(endAngle);
			ey = (float)Math.Cos(endAngle);

			float stretch = (float)(4 * (1.0f - Math.Cos((endAngle - startAngle) / 2.0f)) / Math.Sin((endAngle - startAngle) / 2.0f) / 3);

			x12 = ew2 * (ey + stretch * ex);
			y12 = -eh2 * (ex - stretch * ey);
			x13 = ew2 * (sy - stretch * sx);
			y13 = -eh2 * (sx + stretch * sy);

			x12 += x2;
			y12 += y3;
			x13 += x2;
			y13 += y3;

			startAngle = (float)(Math.PI / 2 * 3);
			endAngle = (float)(Math.PI * 2);

			sx = (float)Math.Sin(startAngle);
			sy = (float)Math.Cos(startAngle);
			ex = (float)Math.Sin(endAngle);
			ey = (float)Math.Cos(endAngle);

			stretch = (float)(4 * (1.0f - Math.Cos((endAngle - startAngle) / 2.0f)) / Math.Sin((endAngle - startAngle) / 2.0f) / 3);

			x10 = ew2 * (ey + stretch * ex);
			y10 = -eh2 * (ex - stretch * ey);
			x11 = ew2 * (sy - stretch * sx);
			y11 = -eh2 * (sx + stretch * sy);

			x10 += x5;
			y10 += y4;
			x11 += x5;
			y11 += y4;

			startAngle = (float)Math.PI;
			endAngle = (float)(Math.PI / 2 * 3);

			sx = (float)Math.Sin(startAngle);
			sy = (float)Math.Cos(startAngle);
			ex = (float)Math.Sin(endAngle);
			ey = (float)Math.Cos(endAngle);

			stretch = (float)(4 * (1.0f - Math.Cos((endAngle - startAngle) / 2.0f)) / Math.Sin((endAngle - startAngle) / 2.0f) / 3);

			x14 = ew2 * (ey + stretch * ex);
			y14 = -eh2 * (ex - stretch * ey);
			x15 = ew2 * (sy - stretch * sx);
			y15 = -eh2 * (sx + stretch * sy);

			x14 += x6;
			y14 += y7;
			x15 += x6;
			y15 += y7;

			startAngle = (float)(Math.PI / 2);
			endAngle = (float)Math.PI;

			sx = (float)Math.Sin(startAngle);
			sy = (float)Math.Cos(startAngle);
			ex = (float)Math.Sin(endAngle);
			ey = (float)Math.Cos(endAngle);

			stretch = (float)(4 * (1.0f - Math.Cos((endAngle - startAngle) / 2.0f)) / Math.Sin((endAngle - startAngle) / 2.0f) / 3);

			x18 = ew2 * (ey + stretch * ex);
			y18 = -eh2 * (ex - stretch * ey);
			x19 = ew2 * (sy - stretch * sx);
			y19 = -eh2 * (sx + stretch * sy);

			x18 += x9;
			y18 += y8;
			x19 += x9;
			y19 += y8;

			_path.MoveTo(x1, y1);
			_path.LineTo(x2, y2);
			_path.CurveTo(x12, y12, x13, y13, x3, y3);
			_path.LineTo(x4, y4);
			_path.CurveTo(x10, y10, x11, y11, x5, y5);
			_path.LineTo(x6, y6);
			_path.CurveTo(x14, y14, x15, y15, x7, y7);
			_path.LineTo(x8, y8);
			_path.CurveTo(x18, y18, x19, y19, x1, y1);

			_path.ClosePath();

			if (save)
			{
				if (_alternateFill)
				{
					_path.Mode = FillMode.Alternate;
				}
				else
				{
					_path.Mode = FillMode.Winding;
				}

				switch (_paintMode)
				{
					case PaintMode.Fill:
						this.DrawPath(true, false);
						break;
					case PaintMode.Stroke:
						this.DrawPath(false, true);
						break;
					case PaintMode.FillStroke:
						this.DrawPath(true, true);
						break;
					case PaintMode.Clip:
						this.ClipPath();
						break;
				}
				_path = null;
			}
		}
		#endregion DrawRoundedRect + mode

		/// <summary>
		/// Moves the text position vector horizontally by a certain amount.
		/// </summary>
		/// <param name="width">The amount to move the text position vector by, in points.</param>
		public void DrawSpacing(float width)
		{
			// Only the pen position moves. Buffered text is not flushed, so a later string lands
			// at the new x.
			_posX += width;
		}

		#region DrawString
		/// <summary>
		/// Draws a string.
		/// </summary>
		/// <param name="text">The string to draw.</param>
		/// <exception cref="ArgumentNullException">
		///		<para>
		///			<i>text</i> is <b>null</b>.
		///		</para>
		/// </exception>
		public void DrawString(string text)
		{
			this.DrawString(_posX, _posY, text);
		}
		#endregion DrawString

		#region DrawString + position
		/// <summary>
		/// Draws a string, ovverides the text position vector.
		/// </summary>
		/// <param name="x">The X coordinate of the text origin, in points.</param>
		/// <param name="y">The Y coordinate of the text origin, in points.</param>
		/// <param name="text">The string to draw.</param>
		/// <exception cref="ArgumentNullException">
		///		<para>
		///			<i>text</i> is <b>null</b>.
		///		</para>
		/// </exception>
		public void DrawString(float x, float y, string text)
		{
			if (text == null)
			{
				throw new ArgumentNullException("text");
			}
			// Without a font the text is silently skipped and the position does not move.
			if (_xpsFont == null)
			{
				return;
			}

			// Consecutive strings on the same line are merged into one Glyphs run when the new one
			// starts exactly one space width after the buffered text. Positions are compared in
			// hundredths of a point with a tolerance of 1. Example: X=10, Width=30, space 2.5
			// means a call at x=42.5 appends a space instead of flushing.
			if (_textState.Buffer.Count > 0)
			{
				int tx = (int)(x * 100);
				int ttx = (int)((_textState.X + _textState.Width + GetCharWidth(' ')) * 100);
				int ty = (int)(y * 100);
				int tty = (int)(_textState.Y * 100);

				if (Math.Abs(tx - ttx) <= 1 && Math.Abs(ty - tty) <= 1)
				{
					_textState.Buffer.Add(' ');
				}
				else
				{
					this.FlushText();
					_textState.X = x;
					_textState.Y = y;
				}
			}
			else
			{
				_textState.X = x;
				_textState.Y = y;
			}

			// This must run before _posX is advanced, so an active underline or strikeout is split
			// when the text jumps to a different place.
			SetTextPosition(x, y);
			_posX = x + GetStringWidth(text);
			_posY = y;
			_textState.Buffer.Add(text);
			// Width always spans from the run start to the current pen position, so the hyperlink
			// and indirect-brush bounds cover the whole merged run.
			_textState.Width = _posX - _textState.X;
		}
		#endregion DrawString + position

		#region EndHyperlink
		/// <summary>
		/// Ends a hyperlink area.
		/// </summary>
		public void EndHyperlink()
		{
			this.FlushText();

			// The action is dropped, so later AddHyperlinkArea calls register an area with no
			// action.
			_hyperlinkStarted = false;
			_xpsAction = null;
		}
		#endregion EndHyperlink
		
		#region EndShape
		/// <summary>
		/// Ends a shape previously started via StartShape.
		/// </summary>
		public void EndShape()
		{
			if (_path != null)
			{
				if (_alternateFill)
				{
					_path.Mode = FillMode.Alternate;
				}
				else
				{
					_path.Mode = FillMode.Winding;
				}
				switch (_paintMode)
				{
					case PaintMode.Fill:
						this.DrawPath(true, false);
						break;
					case PaintMode.Stroke:
						this.DrawPath(false, true);
						break;
					case PaintMode.FillStroke:
						this.DrawPath(true, true);
						break;
					case PaintMode.Clip:
						this.ClipPath();
						break;
				}
				_path = null;
			}
		}
		#endregion EndShape
		
		#region FillArc
		/// <summary>
		/// Fills a section between an ellipse and a radius.
		/// </summary>
		/// <param name="x">The X coordinate of the top left corner of the rectangle enclosing the ellipse, in points.</param>
		/// <param name="y">The Y coordinate of the top left corner of the rectangle enclosing the ellipse, in points.</param>
		/// <param name="width">The width of the rectangle enclosing the ellipse, in points.</param>
		/// <param name="height">The height of the rectangle enclosing the ellipse, in points.</param>
		/// <param name="startAngle">The starting angle of the arc, in degrees, measured clockwise from the X axis.</param>
		/// <param name="endAngle">The ending angle of the arc, in degrees, measured clockwise from the X axis.</param>
		public void FillArc(float x, float y, float width, float height, float startAngle, float endAngle)
		{
			this.DrawArc(x, y, width, height, startAngle, endAngle, PaintMode.Fill);
		}
		#endregion FillArc
		
		#region FillBeziers
		/// <summary>
		/// Fills a sequence of beziers.
		/// </summary>
		/// <param name="points">An array of Point objects that represents the end points and control points of the sequence, in points.</param>
		public void FillBeziers(Point[] points)
		{
			this.DrawBeziers(points, PaintMode.Fill);
		}
		#endregion FillBeziers

		#region FillChord
		/// <summary>
		/// Fills a chord that represents a portion of an ellipse as defined by a starting and a swept angle.
		/// </summary>
		/// <param name="x">The X coordinate of the top left corner of the rectangle enclosing the ellipse, in points.</param>
		/// <param name="y">The Y coordinate of the top left corner of the rectangle enclosing the ellipse, in points.</param>
		/// <param name="width">The width of the rectangle enclosing the ellipse, in points.</param>
		/// <param name="height">The height of the rectangle enclosing the ellipse, in points.</param>
		/// <param name="startAngle">The starting angle of the arc, in degrees, measured clockwise from the X axis.</param>
		/// <param name="endAngle">The ending angle of the arc, in degrees, measured clockwise from the X axis.</param>
		public void FillChord(float x, float y, float width, float height, float startAngle, float endAngle)
		{
			this.DrawChord(x, y, width, height, startAngle, endAngle, PaintMode.Fill);
		}
		#endregion FillChord
		
		#region FillClosedCurve
		/// <summary>
		/// Fills a closed cardinal spline.
		/// </summary>
		/// <param name="points">An array of Point objects that represents the spline's control points, in points.</param>
		/// <param name="tension">A value that specifies the tension of the spline, affects the length of the drawing vectors.</param>
		public void FillClosedCurve(Point[] points, float tension)
		{
			this.DrawClosedCurve(points, tension, PaintMode.Fill);
		}
		#endregion FillClosedCurve

		#region FillEllipse
		/// <summary>
		/// Fills an ellipse defined by a rctangle.
		/// </summary>
		/// <param name="x">The X coordinate of the top left corner of the rectangle enclosing the ellipse, in points.</param>
		/// <param name="y">The Y coordinate of the top left corner of the rectangle enclosing the ellipse, in points.</param>
		/// <param name="width">The width of the rectangle enclosing the ellipse, in points.</param>
		/// <param name="height">The height of the rectangle enclosing the ellipse, in points.</param>
		public void FillEllipse(float x, float y, float width, float height)
		{
			this.DrawEllipse(x, y, width, height, PaintMode.Fill);
		}
		#endregion FillEllipse
		
		#region FillPie
		/// <summary>
		/// Fills a pie that represents a portion of an ellipse as defined by a starting and a swept angle.
		/// </summary>
		/// <param name="x">The X coordinate of the top left corner of the rectangle enclosing the ellipse, in points.</param>
		/// <param name="y">The Y coordinate of the top left corner of the rectangle enclosing the ellipse, in points.</param>
		/// <param name="width">The width of the rectangle enclosing the ellipse, in points.</param>
		/// <param name="height">The height of the rectangle enclosing the ellipse, in points.</param>
		/// <param name="startAngle">The starting angle of the arc, in degrees, measured clockwise from the X axis.</param>
		/// <param name="endAngle">The ending angle of the arc, in degrees, measured clockwise from the X axis.</param>
		public void FillPie(float x, float y, float width, float height, float startAngle, float endAngle)
		{
			this.DrawPie(x, y, width, height, startAngle, endAngle, PaintMode.Fill);
		}
		#endregion FillPie
		
		#region FillPolygon
		/// <summary>
		/// Fills a polygon.
		/// </summary>
		/// <param name="points">An array of Point objects that represents the polygon vertices, in points.</param>
		public void FillPolygon(Point[] points)
		{
			this.DrawPolygon(points, PaintMode.Fill);
		}
		#endregion FillPolygon

		#region FillRectangle
		/// <summary>
		/// Fills a rectangle.
		/// </summary>
		/// <param name="x">The X coordinate of the top-left corner of the rectangle, in points.</param>
		/// <param name="y">The Y coordinate of the top-left corner of the rectangle, in points.</param>
		/// <param name="width">The width of the rectangle, in points.</param>
		/// <param name="height">The height of the rectangle, in points.</param>
		public void FillRectangle(float x, float y, float width, float height)
		{
			this.DrawRectangle(x, y, width, height, PaintMode.Fill);
		}
		#endregion FillRectangle

		#region FillRoundedRect
		/// <summary>
		/// Fills a rounded rect.
		/// </summary>
		/// <param name="x">The X coordinate of the top-left corner of the rectangle, in points.</param>
		/// <param name="y">The Y coordinate of the top-left corner of the rectangle, in points.</param>
		/// <param name="width">The width of the rectangle, in points.</param>
		/// <param name="height">The height of the rectangle, in points.</param>
		/// <param name="ew">The width of the ellipse used to draw the round corners, in points.</param>
		/// <param name="eh">The height of the ellipse used to draw the round corners, in points.</param>
		public void FillRoundedRect(float x, float y, float width, float height, float ew, float eh)
		{
			this.DrawRoundedRect(x, y, width, height, ew, eh, PaintMode.Fill);
		}
		#endregion FillRoundedRect

		#region Flush
		/// <summary>
		/// Flushes drawing on the page in vector form.
		/// </summary>
		/// <remarks>
		/// <para>This method is called by the engine when trying to pair a particular page with its vectorial image instance; <b>NEVER</b> call it manually unless you are absolutely sure you know what you are doing.</para>
		/// </remarks>
		public void Flush()
		{
			FlushText();

			// Decorations are closed while the current font and brush are still set, because
			// EndUnderline and EndStrikeout read the font style and the brush color.
			if (_underlineStarted)
				EndUnderline();
			if (_strikeoutStarted)
				EndStrikeout();

			Pen = null;
			Brush = null;
			Font = null;

			// This closes every Canvas opened since the constructor, including the initial scaling
			// one, before FixedPage itself is ended.
			PopState();

			_writer.EndElement();
			_writer.Flush();

			_page.Attach();
		}
		#endregion Flush

		#region GetCharWidth
		/// <summary>
		/// Returns the width of any character using the current font and character spacing.
		/// </summary>
		/// <param name="ch">The character to measure.</param>
		public float GetCharWidth(char ch)
		{
			if (_xpsFont != null)
			{
				// Glyph widths are in thousandths of an em. Example: 600 at size 10 with no bold
				// and spacing 0 gives 6 points.
				return _fontSize * _boldFactor * _xpsFont.GlyphWidth(ch) / 1000.0f + _charSpacing;
			}

			return 0.0f;
		}
		#endregion GetCharWidth

		#region GetStringWidth
		/// <summary>
		/// Returns the width of a string using the current font and character spacing.
		/// </summary>
		/// <param name="text">The string to measure.</param>
		public float GetStringWidth(string text)
		{
			float w = 0.0f;
			int length = text.Length;

			for (int i = 0; i < length; ++i)
			{
				char ch = text[i];

				// Control characters are measured as spaces, the same way FlushText writes them.
				if (ch < ' ')
				{
					ch = ' ';
				}

				w += GetCharWidth(ch);
			}

			return w;
		}
		#endregion GetStringWidth

		#region LineTo
		/// <summary>
		/// Draws a straight line from the current point to the given one.
		/// </summary>
		/// <param name="x">The X coordinate of the ending point, in points.</param>
		/// <param name="y">The Y coordinate of the ending point, in points.</param>
		public void LineTo(float x, float y)
		{
			if (_path != null)
			{
				_path.LineTo(x, y);
			}
		}
		#endregion LineTo

		#region MoveTo
		/// <summary>
		/// Moves the current point to some new location to start a new path or to continue with the current path without drawing anything.
		/// </summary>
		/// <param name="x">The X coordinate of the new location, in points.</param>
		/// <param name="y">The Y coordinate of the new location, in points.</param>
		public void MoveTo(float x, float y)
		{
			if (_path != null)
			{
				_path.MoveTo(x, y);
			}
		}
		#endregion MoveTo

		#region PauseHyperlink
		/// <summary>
		/// Pauses a hyperlink area.
		/// </summary>
		public void PauseHyperlink()
		{
			this.FlushText();

			// While paused, text runs add no link areas, but the link action is kept.
			_hyperlinkPaused = true;
		}
		#endregion PauseHyperlink

		#region RestoreClip
		/// <summary>
		/// Restores the last saved clip area.
		/// </summary>
		public void RestoreClip()
		{
			// With nothing saved there is nothing to restore, so the call is ignored without
			// flushing.
			if (_states.Count > 0)
			{
				FlushText();

				if (_underlineStarted)
					EndUnderline();
				if (_strikeoutStarted)
					EndStrikeout();

				this.PopState();
			}
		}
		#endregion RestoreClip

		#region RestoreState
		/// <summary>
		/// Restores the last saved state.
		/// </summary>
		/// <remarks>This method is an alias for RestoreClip.</remarks>
		public void RestoreState()
		{
			if (_states.Count > 0)
			{
				FlushText();

				if (_underlineStarted)
					EndUnderline();
				if (_strikeoutStarted)
					EndStrikeout();

				this.PopState();
			}
		}
		#endregion RestoreState

		#region ResumeHyperlink
		/// <summary>
		/// Resumes a hyperlink area.
		/// </summary>
		public void ResumeHyperlink()
		{
			this.FlushText();

			_hyperlinkPaused = false;
		}
		#endregion ResumeHyperlink

		#region Rotate
		/// <summary>
		/// Rotates the space coordinates.
		/// </summary>
		/// <param name="centerX">The X coordinate of the rotation centre, in points.</param>
		/// <param name="centerY">The Y coordinate of the rotation centre, in points.</param>
		/// <param name="angle">The rotation angle, in degrees.</param>
		public void Rotate(float centerX, float centerY, float angle)
		{
			Matrix t = new Matrix();
			t.RotateAt(angle, new Point(centerX, centerY), MatrixOrder.Append);
			this.Transform(t);
		}
		#endregion Rotate

		#region SaveClip
		/// <summary>
		/// Saves the current clipping area and replaces a new one on top of it that is given by a rectangle shape.
		/// </summary>
		/// <param name="x">The X coordinate of the top-left corner of the rectangle, in points.</param>
		/// <param name="y">The Y coordinate of the top-left corner of the rectangle, in points.</param>
		/// <param name="width">The width of the rectangle, in points.</param>
		/// <param name="height">The height of the rectangle, in points.</param>
		public void SaveClip(float x, float y, float width, float height)
		{
			FlushText();

			this.PushState();

			float x1 = x, y1 = y;
			float x2 = x1 + width, y2 = y1 + height;
			Path p = new Path();
			
			p.MoveTo(x1, y1);
			p.LineTo(x2, y1);
			p.LineTo(x2, y2);
			p.LineTo(x1, y2);
			p.ClosePath();
			
			// The rectangle clip goes onto the Canvas just opened by PushState. RestoreClip or
			// RestoreState closes it.
			_writer.SetAttribute("Clip", Converter.ToString(p));
			_freshState = false;
		}
		#endregion SaveClip

		#region SaveState
		/// <summary>
		/// Saves the current state, so it can be restored later.
		/// </summary>
		public void SaveState()
		{
			FlushText();

			this.PushState();
		}
		#endregion SaveState

		#region Scale
		/// <summary>
		/// Scales in X and Y the space coordinates independently.
		/// </summary>
		/// <param name="scaleX">The X scaling factor.</param>
		/// <param name="scaleY">The Y scaling factor.</param>
		public void Scale(float scaleX, float scaleY)
		{
			Matrix t = new Matrix();
			t.Scale(scaleX, scaleY, MatrixOrder.Append);
			this.Transform(t);
		}
		#endregion Scale

		#region Shear
		/// <summary>
		/// Shears the space coordinates.
		/// </summary>
		/// <param name="shearX">The X shear factor.</param>
		/// <param name="shearY">The Y shear factor.</param>
		public void Shear(float shearX, float shearY)
		{
			Matrix t = new Matrix();
			t.Shear(shearX, shearY, MatrixOrder.Append);
			this.Transform(t);
		}
		#endregion Shear

		#region Skew
		/// <summary>
		/// Skews the space coordinates.
		/// </summary>
		/// <param name="skewX">The X skew factor, in degrees.</param>
		/// <param name="skewY">The Y skew factor, in degrees.</param>
		public void Skew(float skewX, float skewY)
		{
			Matrix t = new Matrix();
			t.Skew(skewX, skewY, MatrixOrder.Append);
			this.Transform(t);
		}
		#endregion Skew

		#region StartHyperlink

		#region StartHyperlink - URL + native shape

		/// <summary>
		/// Starts a hyperlink area pointing to the URL resulted from applying a native shape to the given coordinates to find a specific final point.
		/// </summary>
		/// <param name="reference">An absolute URL in native shape format.</param>
		public void StartHyperlink(string reference)
		{
			// A null reference is ignored and keeps any link already active.
			if (reference == null)
				return;
			
			this.FlushText();
			_hyperlinkStarted = true;
			_xpsAction = new URIAction(reference);
		}
		#endregion StartHyperlink - URL + native shape

		#region StartHyperlink - page index + coordinates

		/// <summary>
		/// Starts a hyperlink area pointing to the first anchor on page at given index that is the closest to the specified coordinates.
		/// </summary>
		/// <param name="pageIndex">The index of the target page, <b>0</b> based index.</param>
		/// <param name="x">The X coordinate of the target page; in points; <b>0</b> represents the left end of the page, <see cref="XpsPage.Width"/> the right end of the page.</param>
		/// <param name="y">The Y coordinate of the target page; in points; <b>0</b> represents the top end of the page, <see cref="XpsPage.Height"/> the bottom end of the page.</param>
		public void StartHyperlink(int pageIndex, float x, float y)
		{
			this.FlushText();
			// The target page must already exist in the document's page list.
			XpsPage page = _page.Document.Pages[pageIndex];
			_hyperlinkStarted = true;
			_xpsAction = new GotoAction(page.GetTarget(x, y));
		}
		#endregion StartHyperlink - page index + coordinates

		#endregion StartHyperlink
		
		#region StartShape
		/// <summary>
		/// Starts a shape of a given kind that has to be ended calling EndShape.
		/// </summary>
		/// <param name="mode">A member of the PaintMode enumeration that specifies the way the shape can be defined as a clip, filled or stroked.</param>
		public void StartShape(PaintMode mode)
		{
			this.StartShape(mode, false);
		}

		/// <summary>
		/// Starts a shape of a given kind that has to be ended calling EndShape.
		/// </summary>
		/// <param name="mode">A member of the PaintMode enumeration that specifies the way the shape can be defined as a clip, filled or stroked.</param>
		/// <param name="clipToBounds">The flag that indicates if the shape should be clipped to its bounds.</param>
		public void StartShape(PaintMode mode, bool clipToBounds)
		{
			// A shape that is already open absorbs further drawing calls, and the mode chosen
			// first is kept.
			if (_path == null)
			{
				FlushText();
				_path = new Path();
				_paintMode = mode;
				_clipToBounds = clipToBounds;
			}
		}
		#endregion StartShape
		
		#region Transform
		/// <summary>
		/// Applies a transformation to the space coordinates.
		/// </summary>
		/// <param name="matrix">The rotation, scale or translate matrix.</param>
		/// <exception cref="ArgumentNullException">
		///		<para>
		///			<i>matrix</i> is <b>null</b>.
		///		</para>
		/// </exception>
		public void Transform(Matrix matrix)
		{
			if (matrix == null)
			{
				throw new ArgumentNullException("matrix");
			}

			FlushText();

			_matrix.Multiply(matrix, MatrixOrder.Append);

			// Right after PushState the new Canvas has no RenderTransform yet, so the transform
			// can go straight onto it. Otherwise a nested Canvas is opened, and its DummyState
			// makes PopState close it along with the next real state.
			if (_freshState)
			{
				_writer.SetAttribute("RenderTransform", matrix);
				_freshState = false;
			}
			else
			{
				_writer.StartElement("Canvas");
				_writer.SetAttribute("RenderTransform", matrix);
				
				_states.Push(new DummyState());
			}
		}
		#endregion Transform

		#region Translate
		/// <summary>
		/// Translates the space coordinates.
		/// </summary>
		/// <param name="offsetX">The X offset, in points.</param>
		/// <param name="offsetY">The Y offset, in points.</param>
		public void Translate(float offsetX, float offsetY)
		{
			Matrix t = new Matrix();
			t.Translate(offsetX, offsetY, MatrixOrder.Append);
			this.Transform(t);
		}
		#endregion Translate

		#endregion Public Methods

		#region Private Methods

		private Brush BoundIndirectBrush(Rectangle rectangle)
		{
			// Empty bounds give no brush, and the shape or text is then written without a fill.
			if (rectangle.Width <= 0.0f || rectangle.Height <= 0.0f)
			{
				return null;
			}

			// Binding an indirect brush splits decorations in the same way a brush change does.
			if (_underlineStarted)
			{
				EndUnderline();
				StartUnderline();
			}
			if (_strikeoutStarted)
			{
				EndStrikeout();
				StartStrikeout();
			}

			return _indirectBrush.SetBounds(rectangle.X, rectangle.Y, rectangle.Width, rectangle.Height);
		}

		private void ClipPath()
		{
			// The same rule as in Transform applies: the clip goes onto a fresh Canvas, or else a
			// nested Canvas is opened and tracked by a DummyState.
			if (_freshState)
			{
				_writer.SetAttribute("Clip", Converter.ToString(_path));
				_freshState = false;
			}
			else
			{
				_writer.StartElement("Canvas");
				_writer.SetAttribute("Clip", Converter.ToString(_path));
				
				_states.Push(new DummyState());
			}
		}

		private void DrawPath(bool fill, bool stroke)
		{
			_writer.StartElement("Path");
			_freshState = false;

			// A solid colour fits in the Fill attribute. Other brushes need a Path.Fill child,
			// which has to come after all attributes, so it is written last.
			Brush brush = _brush;
			bool saved = true;

			// Stroke-only paths ignore the brush entirely.
			if (fill)
			{
				if (_indirectBrush != null)
				{
					brush = BoundIndirectBrush(_path.GetBounds());
				}

				saved = SaveBrush(brush);
			}
			if (stroke)
			{
				SavePen(_pen);
			}

			_writer.SetAttribute("Data", Converter.ToString(_path));

			if (!saved)
			{
				this.SaveBrush("Path.Fill", brush);
			}

			_writer.EndElement();
		}

		private void EndStrikeout()
		{
			if (!_strikeoutStarted)
			{
				return;
			}

			_strikeoutStarted = false;

			// A decoration whose length is 0.01 point or less is dropped. Lengths are compared in
			// hundredths of a point.
			int hsx = (int)(_strikeoutX * 100);
			int hpx = (int)(_posX * 100);

			if (Math.Abs(hsx - hpx) > 1)
			{
				Pen old = _pen;

				// The line thickness is a tenth of the font size. A double line uses two lines of
				// half that thickness.
				float width = _fontSize / 10;
				Color color = Colors.Black;

				// Brushes that are not solid fall back to black lines.
				if (_brush != null && (BrushType)_brush.Type == BrushType.SolidColor)
				{
					color = ((SolidColorBrush)_brush).Color;
				}

				if ((_font.Style & FontStyle.DoubleStrikeout) == FontStyle.DoubleStrikeout)
				{
					width /= 2;

					Pen = new Pen(color, width);
					
					// The end stops before the trailing character spacing, so the line does not
					// overhang the last glyph.
					DrawLine(_strikeoutX, _strikeoutY - width, _posX - _charSpacing, _strikeoutY - width);
					DrawLine(_strikeoutX, _strikeoutY + width * 1.5f, _posX - _charSpacing, _strikeoutY + width * 1.5f);
				}
				else
				{
					Pen = new Pen(color, width);
					
					DrawLine(_strikeoutX, _strikeoutY, _posX - _charSpacing, _strikeoutY);
				}

				Pen = old;
			}
			_strikeoutX = _strikeoutY = 0;
		}

		private void EndUnderline()
		{
			if (!_underlineStarted)
			{
				return;
			}

			_underlineStarted = false;

			int hsx = (int)(_underlineX * 100);
			int hpx = (int)(_posX * 100);

			if (Math.Abs(hsx - hpx) > 1)
			{
				Pen old = _pen;

				float width = _fontSize / 10;
				Color color = Colors.Black;

				if (_brush != null && (BrushType)_brush.Type == BrushType.SolidColor)
				{
					color = ((SolidColorBrush)_brush).Color;
				}

				if ((_font.Style & FontStyle.DoubleUnderline) == FontStyle.DoubleUnderline)
				{
					width /= 2;

					Pen = new Pen(color, width);

					DrawLine(_underlineX, _underlineY - width * 2, _posX - _charSpacing, _underlineY - width * 2);
					DrawLine(_underlineX, _underlineY + width / 2, _posX - _charSpacing, _underlineY + width / 2);
				}
				else
				{
					Pen = new Pen(color, width);

					DrawLine(_underlineX, _underlineY, _posX - _charSpacing, _underlineY);
				}

				Pen = old;
			}
			_underlineX = _underlineY = 0;
		}

		private void FlushText()
		{
			// FlushText re-enters itself through AddHyperlinkArea, and through BoundIndirectBrush
			// ending and restarting underlines, which calls DrawLine. This flag stops the nested
			// calls from emitting the same buffer twice.
			if (_textState.Flushing)
			{
				return;
			}

			if (_textState.Buffer.Count > 0)
			{
				_textState.Flushing = true;
				float x = _textState.X;
				float y = _textState.Y;
				float w = _textState.Width;

				// The hyperlink area grows by a negative spacing, so it still reaches the end of
				// the last glyph.
				if (_hyperlinkStarted && !_hyperlinkPaused)
				{
					if (_charSpacing < 0)
					{
						w -= _charSpacing;
					}
					AddHyperlinkArea(x, y, w, _fontHeight);
				}

				if (_brush == null)
				{
					_textState.Reset();
					return;
				}

				Brush brush = _brush;

				if (_indirectBrush != null)
				{
					// Italic text gets 15% of its height extra width, so the slanted glyph tails
					// stay inside the brush bounds.
					if ((_xpsFont.Style & FontStyle.Italic) == FontStyle.Italic)
					{
						brush = BoundIndirectBrush(new Rectangle(x, y, w + _fontHeight * 0.15f, _fontHeight));
					}
					else
					{
						brush = BoundIndirectBrush(new Rectangle(x, y, w, _fontHeight));
					}
				}

				CharBuffer cbuff = new CharBuffer(), cbuff2 = new CharBuffer();

				// A UnicodeString that begins with '{' must be prefixed with the "{}" escape, or
				// the brace is read as the start of a markup extension.
				if (_textState.Buffer[0] == '{')
				{
					cbuff.Add("{}");
				}

				if (_charSpacing == 0)
				{
					foreach (char ch in _textState.Buffer)
					{
						if (ch < ' ')
						{
							cbuff.Add(' ');
						}
						else
						{
							cbuff.Add(ch);
						}
					}
				}
				else
				{
					int count = _textState.Buffer.Count;

					foreach (char ch in _textState.Buffer)
					{
						if (ch < ' ')
						{
							cbuff.Add(' ');
						}
						else
						{
							cbuff.Add(ch);
						}

						cbuff2.Add(',');
						// Indices advances are in hundredths of the em size. They are divided by
						// boldFactor because the RenderTransform stretches them again. Example:
						// glyph width 500, size 10, spacing 1, no bold gives 5+1 = 6 points, so
						// 6*100/10 = 60.
						cbuff2.Add(Converter.ToString(GetCharWidth(ch) * 100 / _fontSize / _boldFactor, 3));
						--count;

						if (count > 0)
						{
							cbuff2.Add(';');
						}
					}
				}

				_writer.StartElement("Glyphs");
				_freshState = false;
				// Glyphs are positioned by their baseline, while the text state keeps the top of
				// the line, so the ascent is added here.
				y += _fontAscent;

				if (_boldFactor != 1.0f || _italicFactor != 0.0f)
				{
					// Bold and italic are synthesized with one RenderTransform of (boldFactor, 0,
					// -italicFactor, 1), which maps x to boldFactor*x - italicFactor*y. The origin
					// is pre-divided and shifted so the glyph run still starts at the requested x.
					// Example: x=10, y=20, bold 1.15, italic 0.35 gives OriginX (10+7)/1.15 =
					// 14.78, and 1.15*14.78 - 0.35*20 = 10.
					x = (x + y * _italicFactor) / _boldFactor;
					_writer.SetAttribute("RenderTransform", new Matrix(_boldFactor, 0.0f, -_italicFactor, 1.0f, 0.0f, 0.0f));
				}

				_writer.SetAttribute("OriginX", x);
				_writer.SetAttribute("OriginY", y);
				_writer.SetAttribute("FontRenderingEmSize", _fontSize);
				_writer.SetAttribute("FontUri", _xpsFont.ResourceName(true));
				_writer.SetAttribute("UnicodeString", cbuff.ToString());
				
				if (cbuff2.Count > 0)
				{
					_writer.SetAttribute("Indices", cbuff2.ToString());
				}

				bool saved = SaveBrush(brush);

				if (!saved)
				{
					this.SaveBrush("Glyphs.Fill", brush);
				}

				_writer.EndElement();
				_textState.Reset();
			}
		}

		private void PushState()
		{
			// The new Canvas is marked fresh so that the next Transform or clip can be written as
			// an attribute of this element rather than a further nested Canvas.
			_writer.StartElement("Canvas");
			_freshState = true;
			RealState state = new RealState();
			state.Font = _font;
			state.Brush = _brush;
			state.Pen = _pen;
			state.Matrix = _matrix.Clone();
			state.CharSpacing = _charSpacing;
			state.AlternateFill = _alternateFill;
			
			_states.Push(state);
		}

		private void PopState()
		{
			// Dummy entries only close their Canvas. Popping stops after the first real state,
			// which restores font, brush, pen, matrix, spacing and fill mode. With no real state
			// left, everything on the stack is closed.
			while (_states.Count > 0)
			{
				State state = _states.Pop();

				_writer.EndElement();
				_freshState = false;

				if (state.Type == StateType.Real)
				{
					RealState rstate = (RealState)state;
					// These go through the property setters so that pending text is flushed and
					// underline or strikeout state is recomputed for the restored font and brush.
					this.Font = rstate.Font;
					this.Brush = rstate.Brush;
					this.Pen = rstate.Pen;
					_matrix = rstate.Matrix;
					_charSpacing = rstate.CharSpacing;
					_alternateFill = rstate.AlternateFill;
					break;
				}
			}
		}

		/// <summary>
		/// Returns true when nothing more needs to be written, either because there is no brush or
		/// because it was written as an attribute.
		/// </summary>
		private bool SaveBrush(Brush brush)
		{
			if (brush == null)
			{
				return true;
			}

			if ((BrushType)brush.Type == BrushType.SolidColor)
			{
				_writer.SetAttribute("Fill", ((SolidColorBrush)brush).Color.ToHex());
				return true;
			}

			return false;
		}

		private void SaveBrush(string tag, Brush brush)
		{
			if (brush == null)
			{
				return;
			}

			_writer.StartElement(tag);

			switch (brush.Type)
			{
				case BrushType.Hatch:
					HatchBrush hatch = (HatchBrush)brush;
					Color back = hatch.BackColor;
					Color fore = hatch.ForeColor;
					byte[] stylePattern = hatch.GetStylePattern();
					int height = stylePattern.Length;
					Infragistics.Documents.Graphics.Image image = new Infragistics.Documents.Graphics.Image(8, height);
					image.Preferences.Compressor = ImageCompressors.Flate;

					// Each pattern byte is one 8-pixel row, read from the most significant bit. A
					// set bit uses the fore colour and a clear bit the back colour.
					for (int y = 0; y < height; ++y)
					{
						byte row = stylePattern[y];

						for (int x = 0; x < 8; ++x)
						{
							if ((row & 0x80) == 0)
							{
								image.SetPixel(x, y, back);
							}
							else
							{
								image.SetPixel(x, y, fore);
							}
							row <<= 1;
						}
					}

					Image ximage = _page.GetImage(image, null);

					_writer.StartElement("ImageBrush");
					_writer.SetAttribute("ImageSource", ximage.ResourceName(true));
					// The hatch tile repeats at its pixel size: 8 wide and one row per pattern
					// byte.
					_writer.SetAttribute("TileMode", "Tile");
					_writer.SetAttribute("Viewbox", "0, 0, " + Converter.ToString(image.Width) + ", " + Converter.ToString(image.Height));
					_writer.SetAttribute("ViewboxUnits", "Absolute");
					_writer.SetAttribute("Viewport", "0, 0, " + Converter.ToString(image.Width) + ", " + Converter.ToString(image.Height));
					_writer.SetAttribute("ViewportUnits", "Absolute");
					_writer.EndElement();
					break;
				case BrushType.LinearGradientDirect:
					LinearGradientDirectBrush linear = (LinearGradientDirectBrush)brush;

					_writer.StartElement("LinearGradientBrush");
					_writer.SetAttribute("MappingMode", "Absolute");
					_writer.SetAttribute("StartPoint", Converter.ToString(linear.Rectangle.X, 3) + ", 0");
					_writer.SetAttribute("EndPoint", Converter.ToString(linear.Rectangle.X + linear.Rectangle.Width, 3) + ", 0");
					_writer.SetAttribute("Transform", Converter.ToString(linear.Transform));

					_writer.StartElement("LinearGradientBrush.GradientStops");

					ColorBlend cb = linear.Blend.Complete();

					foreach (ColorBlendEntry cbe in cb)
					{
						_writer.StartElement("GradientStop");
						_writer.SetAttribute("Color", cbe.Color.ToHex());
						_writer.SetAttribute("Offset", cbe.Position);
						_writer.EndElement();
					}

					_writer.EndElement();
					_writer.EndElement();
					break;

				case BrushType.RadialGradientDirect:
					RadialGradientDirectBrush radial = (RadialGradientDirectBrush)brush;

					// The gradient is drawn as a circle of the larger radius and squeezed to the
					// ellipse by the transform. The focus is spread out by the inverse ratio so it
					// lands back in place after the squeeze. Example: radii 50 and 25, focus 10
					// above centre becomes 20 above centre before the 0.5 vertical scale.
					float radius = Math.Max(radial.RadiusX, radial.RadiusY);
					float ratioX = radial.RadiusX / radius;
					float ratioY = radial.RadiusY / radius;
					Point focus = radial.Focus.Clone();

					focus.X = radial.Center.X + (focus.X - radial.Center.X) / ratioX;
					focus.Y = radial.Center.Y + (focus.Y - radial.Center.Y) / ratioY;

					Matrix transform = new Matrix();
					transform.Multiply(new Matrix(1.0f, 0.0f, 0.0f, 1.0f, -radial.Center.X, -radial.Center.Y), MatrixOrder.Prepend);
					transform.Multiply(new Matrix(ratioX, 0.0f, 0.0f, ratioY, 0.0f, 0.0f), MatrixOrder.Prepend);
					transform.Multiply(new Matrix(1.0f, 0.0f, 0.0f, 1.0f, radial.Center.X, radial.Center.Y), MatrixOrder.Prepend);
					transform.Multiply(radial.Transform, MatrixOrder.Prepend);

					_writer.StartElement("RadialGradientBrush");
					_writer.SetAttribute("MappingMode", "Absolute");
					_writer.SetAttribute("Center", Converter.ToString(radial.Center.X, 3) + ", " + Converter.ToString(radial.Center.Y, 3));
					_writer.SetAttribute("GradientOrigin", Converter.ToString(focus.X, 3) + ", " + Converter.ToString(focus.Y, 3));
					_writer.SetAttribute("RadiusX", Converter.ToString(radius, 3));
					_writer.SetAttribute("RadiusY", Converter.ToString(radius, 3));
					_writer.SetAttribute("Transform", Converter.ToString(transform));

					_writer.StartElement("RadialGradientBrush.GradientStops");

					ColorBlend radialBlend = radial.Blend.Complete();
					int entriesCount = radialBlend.Count;

					// Stops are written in reverse with 1 - position, so the offsets still ascend
					// while the blend is measured from the other end.
					while (entriesCount > 0)
					{
						entriesCount--;
						ColorBlendEntry cbe = radialBlend[entriesCount];
						_writer.StartElement("GradientStop");
						_writer.SetAttribute("Color", cbe.Color.ToHex());
						_writer.SetAttribute("Offset", 1.0f - cbe.Position);
						_writer.EndElement();
					}

					_writer.EndElement();
					_writer.EndElement();
					break;

				case BrushType.TextureDirect:

					// Texture
					TextureDirectBrush texture = (TextureDirectBrush)brush;
					Image ximage2 = _page.GetImage(texture.Image, null);

					_writer.StartElement("ImageBrush");
					_writer.SetAttribute("ImageSource", ximage2.ResourceName(true));
					_writer.SetAttribute("TileMode", "Tile");
					_writer.SetAttribute("Viewbox", "0, 0, " + Converter.ToString(texture.Image.Width) + ", " + Converter.ToString(texture.Image.Height));
					_writer.SetAttribute("ViewboxUnits", "Absolute");
					_writer.SetAttribute("Viewport", "0, 0, " + Converter.ToString(texture.Image.Width) + ", " + Converter.ToString(texture.Image.Height));
					_writer.SetAttribute("ViewportUnits", "Absolute");
					_writer.SetAttribute("Transform", Converter.ToString(texture.Transform));
					_writer.EndElement();

					break;
			}

			_writer.EndElement();
		}

		private void SavePen(Pen pen)
		{
			if (pen == null)
			{
				return;
			}

			// Only values that differ from the XPS defaults are written: thickness 1, flat caps,
			// miter join, miter limit 10.
			_writer.SetAttribute("Stroke", _pen.Color.ToHex());

			if (_pen.Width != 1.0f)
			{
				_writer.SetAttribute("StrokeThickness", _pen.Width);
			}
			if (_pen.Style != DashStyle.Solid)
			{
				float[] pattern = _pen.GetStylePattern();
				CharBuffer cbuff = new CharBuffer();
				int length = pattern.Length;

				for (int i = 0; i < length; ++i)
				{
					// XPS dash lengths are multiples of the stroke thickness, so each pattern
					// length is divided by the pen width.
					cbuff.Add(Converter.ToString(Converter.PointsToPixels(pattern[i] / _pen.Width), 3));
					if (i < length - 1)
					{
						cbuff.Add(" ");
					}
				}

				_writer.SetAttribute("StrokeDashArray", cbuff.ToString());
			}
			if (_pen.Cap != LineCap.Flat)
			{
				// The cap and join names are written with their enum names.
				string sc = ((object)_pen.Cap).ToString();
				_writer.SetAttribute("StrokeStartLineCap", sc);
				_writer.SetAttribute("StrokeEndLineCap", sc);
			}
			if (_pen.Join != LineJoin.Miter)
			{
				_writer.SetAttribute("StrokeLineJoin", ((object)_pen.Join).ToString());
			}
			if (_pen.MiterLimit != 10.0f)
			{
				_writer.SetAttribute("StrokeMiterLimit", _pen.MiterLimit);
			}
		}

		private void SetTextPosition(float x, float y)
		{
			int hx = (int)(_posX * 100);
			int hpx = (int)(x * 100);
			int hy = (int)(_posY * 100);
			int hpy = (int)(y * 100);

			// Moves smaller than 0.01 point are ignored, so adjacent runs keep one continuous
			// underline.
			if (Math.Abs(hx - hpx) > 1
			 || Math.Abs(hy - hpy) > 1)
			{
				bool underline = false, strikeout = false;

				if (_underlineStarted)
				{
					underline = true;
					EndUnderline();
				}
				if (_strikeoutStarted)
				{
					strikeout = true;
					EndStrikeout();
				}

				_posX = x;
				_posY = y;

				// The decoration restarts at the new position only if it was running before.
				if (underline)
					StartUnderline();
				if (strikeout)
					StartStrikeout();
			}
		}

		private void StartStrikeout()
		{
			if (_strikeoutStarted)
			{
				return;
			}

			_strikeoutStarted = true;
			_strikeoutX = _posX;
			// A strikeout sits a third of the font size above the baseline. Example: size 12 and
			// ascent 9 give y + 5.
			_strikeoutY = _posY + _fontAscent - _fontSize / 3;
		}

		private void StartUnderline()
		{
			if (_underlineStarted)
			{
				return;
			}

			_underlineStarted = true;
			_underlineX = _posX;
			// An underline sits a sixth of the font size below the baseline. Example: size 12 and
			// ascent 9 give y + 11.
			_underlineY = _posY + _fontAscent + _fontSize / 6;
		}

		#endregion Private Methods
	}
}
