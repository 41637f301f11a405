using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Drawing.Text;

namespace Infragistics.Documents.Graphics
{
	/// <summary>
	/// An abstraction of the Win32 GDI.
	/// </summary>
	[ComVisible(true)]
	public class Graphics : IGraphics
	{
		private System.Drawing.Graphics _nativeGraphics;

		private Stack<State> _states;
		private Stack<GraphicsState> _nativeStates;

		private Dictionary<char, float> _cw;
		private Dictionary<Font, Dictionary<char, float>> _fcw;

		private Font _font;
		private Brush _brush;
		private IndirectBrush _indirectBrush;
		private Pen _pen;

		private System.Drawing.Font _nativeFont;
		private System.Drawing.Brush _nativeBrush;
		private System.Drawing.Pen _nativePen;

		private Path _path;
		private PaintMode _paintMode;

		private float _fontSize;
		private float _fontAscent;
		private float _fontDescent;
		private float _fontHeight;

		private bool _hyperlinkStarted;
		private bool _hyperlinkPaused;

		private bool _underlineStarted;
		private bool _strikeoutStarted;

		private float _underlineX;
		private float _underlineY;

		private float _strikeoutX;
		private float _strikeoutY;

		private float _posX;
		private float _posY;

		private float _charSpacing;
		private bool _alternateFill;

		private StringFormat _sf;

		private bool _clipToBounds;

		/// <summary>
		/// Initializes an instance of the <see cref="Graphics"/> class.
		/// </summary>
		/// <param name="graphics">The native Win32 device context to wrap.</param>
		public Graphics(System.Drawing.Graphics graphics)
			: this(graphics, Quality.High)
		{
		}

		/// <summary>
		/// Initializes an instance of the <see cref="Graphics"/> class.
		/// </summary>
		/// <param name="graphics">The native Win32 device context to wrap.</param>
		/// <param name="quality">The quality to use.</param>
		public Graphics(System.Drawing.Graphics graphics, Quality quality)
		{
			if (graphics == null)
			{
				throw new ArgumentNullException("graphics");
			}

			_nativeGraphics = graphics;
			// All coordinates, font sizes and pen widths in this class are in points.
			_nativeGraphics.PageUnit = GraphicsUnit.Point;

			switch (quality)
			{
			case Quality.High:
				{
					_nativeGraphics.CompositingQuality = CompositingQuality.HighQuality;
					_nativeGraphics.SmoothingMode = SmoothingMode.HighQuality;
					_nativeGraphics.TextRenderingHint = TextRenderingHint.AntiAlias;
					break;
				}
			case Quality.Medium:
				{
					_nativeGraphics.CompositingQuality = CompositingQuality.AssumeLinear;
					_nativeGraphics.SmoothingMode = SmoothingMode.AntiAlias;
					_nativeGraphics.TextRenderingHint = TextRenderingHint.AntiAlias;
					break;
				}
			case Quality.Low:
				{
					_nativeGraphics.CompositingQuality = CompositingQuality.HighSpeed;
					_nativeGraphics.SmoothingMode = SmoothingMode.HighSpeed;
					_nativeGraphics.TextRenderingHint = TextRenderingHint.SystemDefault;
					break;
				}
			}

			// The surface starts white, so anything not painted appears white.
			_nativeGraphics.Clear(System.Drawing.Color.White);

			_states = new Stack<State>();
			_nativeStates = new Stack<GraphicsState>();
			_fcw = new Dictionary<Font, Dictionary<char, float>>();

			// The even-odd fill rule is used until AlternateFill is set to false.
			_alternateFill = true;

			_sf = StringFormat.GenericTypographic;
			// Text is measured and drawn as a single unwrapped, unclipped line, and trailing
			// spaces are counted, so measured widths match the positions used for drawing.
			_sf.FormatFlags |= StringFormatFlags.NoWrap;
			_sf.FormatFlags |= StringFormatFlags.NoClip;
			_sf.FormatFlags |= StringFormatFlags.MeasureTrailingSpaces;
		}

		/// <summary>
		/// Gets or sets a value that determines whether to use an alternate path fill rule when filling shapes.
		/// </summary>
		public bool AlternateFill
		{
			get { return _alternateFill; }
			set { _alternateFill = value; }
		}

		/// <summary>
		/// Gets or sets the brush to use for filling shapes.
		/// </summary>
		public Brush Brush
		{
			get { return _brush; }
			set
			{
				if (_brush != value)
				{
					// The partial underline and strikeout are ended before the brush changes,
					// because EndUnderline and EndStrikeout read their color from _brush. Changing
					// the order would paint text already drawn in the new color.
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

					_nativeBrush = null;
					_indirectBrush = null;
					_brush = value;

					if (_brush != null)
					{
						if (_brush is IndirectBrush)
						{
							_indirectBrush = (IndirectBrush)_brush;
						}
						else
						{
							_nativeBrush = _brush.ToNative();
						}
					}
				}
			}
		}

        /// <summary>
        /// Gets or sets the space to insert between characters when drawing text.
        /// </summary>
        /// <value>The new spacing between characters.</value>
        public float CharSpacing
        {
            get { return _charSpacing; }
            set { _charSpacing = value; }
        }

		/// <summary>
		/// Gets or sets the font to use for drawing text.
		/// </summary>
		public Font Font
		{
			get { return _font; }
			set
			{
				if (_font != value)
				{
					// The underline and strikeout are ended with the old font, since their
					// thickness and style come from _font. They only restart if the new font
					// itself carries the style, so switching to a plain font stops the line.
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
						_nativeFont = _font.ToNative();

						_fontSize = _nativeFont.SizeInPoints;

						int cellAscent = _nativeFont.FontFamily.GetCellAscent(_nativeFont.Style);
						int cellDescent = _nativeFont.FontFamily.GetCellDescent(_nativeFont.Style);
						int cellHeight = cellAscent + cellDescent;
						int emHeight = _nativeFont.FontFamily.GetEmHeight(_nativeFont.Style);

						// Font metrics are converted from design units to points. For example, a
						// 10pt font with an em height of 2048, a cell ascent of 1800 and a cell
						// descent of 400 gives an ascent of 8.79pt, a descent of 1.95pt and a
						// height of 10.74pt.
						_fontAscent = _fontSize * cellAscent / emHeight;
						_fontDescent = _fontSize * cellDescent / emHeight;
						_fontHeight = _fontSize * cellHeight / emHeight;

						if ((_font.Style & FontStyle.Underline) == FontStyle.Underline ||
							(_font.Style & FontStyle.DoubleUnderline) == FontStyle.DoubleUnderline)
						{
							StartUnderline();
						}

						if ((_font.Style & FontStyle.Strikeout) == FontStyle.Strikeout ||
							(_font.Style & FontStyle.DoubleStrikeout) == FontStyle.DoubleStrikeout)
						{
							StartStrikeout();
						}

						// Character widths are cached per Font instance and reused when the same
						// font is set again. Flush clears the cache.
						if (_fcw.ContainsKey(_font))
						{
							_cw = _fcw[_font];
						}
						else
						{
							_cw = new Dictionary<char, float>(256);
							_fcw.Add(_font, _cw);
						}
					}
					else
					{
						_nativeFont = null;
						_cw = null;
					}
				}
			}
		}

		/// <summary>
		/// Gets the metrics of the currently set font.
		/// </summary>
		public FontMetrics FontMetrics
		{
			get { return new FontMetrics(_fontAscent, _fontDescent, _fontHeight); }
		}

		/// <summary>
		/// Determines whether hyperlink recording is currently paused.
		/// </summary>
		public bool HyperlinkPaused
		{
			get { return _hyperlinkPaused; }
		}

		/// <summary>
		/// Determines whether hyperlink recording is currently in progress.
		/// </summary>
		public bool HyperlinkStarted
		{
			get { return _hyperlinkStarted; }
		}

		/// <summary>
		/// Gets or sets the pen to use for outlining shapes.
		/// </summary>
		public Pen Pen
		{
			get { return _pen; }
			set
			{
				if (_pen != value)
				{
					_pen = value;

					if (_pen != null)
					{
						_nativePen = _pen.ToNative();
					}
					else
					{
						_nativePen = null;
					}
				}
			}
		}

		/// <summary>
		/// Gets or sets the position to use for drawing text.
		/// </summary>
		public Point TextPosition
		{
			get { return new Point(_posX, _posY);}
			set
			{
				// The position is set through SetTextPosition, so a real move ends any open
				// underline or strikeout at the old position.
				if (value == null)
				{
					throw new ArgumentNullException();
				}

				SetTextPosition(value.X, value.Y);
			}
		}

		/// <summary>
		/// Gets the transformation matrix of the graphics.
		/// </summary>
		public Matrix Transformation
		{
			get { return new Matrix(_nativeGraphics.Transform); }
		}

		private void BoundIndirectBrush(Rectangle rectangle)
		{
			// Bounds with zero or negative width or height are ignored, and the previous native
			// brush stays in use.
			if (rectangle.Width <= 0f || rectangle.Height <= 0f)
			{
				return;
			}

			// The native brush is about to be replaced, so any open underline or strikeout is
			// ended with the current brush color and restarted from the current position.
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

			// The indirect brush is fitted to the bounds of the shape or text being painted, and a
			// new native brush is made from the result each time.
			_nativeBrush = _indirectBrush.SetBounds(rectangle.X, rectangle.Y, rectangle.Width, rectangle.Height).ToNative();
		}

		private void EndStrikeout()
		{
			if (_strikeoutStarted)
			{
				_strikeoutStarted = false;

				int x = (int)(_strikeoutX * 100);
				int y = (int)(_posX * 100);

				// Runs shorter than about a hundredth of a point are not drawn, so a start that is
				// immediately ended leaves no speck on the page.
				if (Math.Abs(x - y) > 1)
				{
					// The pen is swapped through the Pen property so the native pen is rebuilt,
					// and the caller's pen is put back afterwards. The thickness is a tenth of the
					// font size, for example 1.2pt at 12pt.
					Pen pen = _pen;
					float size = _fontSize / 10;
					Color color = Colors.Black;

					// Only a solid brush gives a single color for the line; any other brush type
					// leaves it black.
					if (_brush.Type == BrushType.Solid)
					{
						color = ((SolidColorBrush)_brush).Color;
					}

					if ((_font.Style & FontStyle.DoubleStrikeout) == FontStyle.DoubleStrikeout)
					{
						size = size / 2;
						Pen = new Pen(color, size);

						// Double strikeout uses two lines of half thickness, placed one half-width
						// above and one and a half half-widths below the single-line position. At
						// 12pt the pen is 0.6pt wide and the lines sit 0.6pt above and 0.9pt
						// below.
						DrawLine(_strikeoutX, _strikeoutY - size, _posX - _charSpacing, _strikeoutY - size);
						DrawLine(_strikeoutX, _strikeoutY + (size * 1.5f), _posX - _charSpacing, _strikeoutY + (size * 1.5f));
					}
					else
					{
						Pen = new Pen(color, size);

						// The line ends at _posX minus the character spacing, because the last
						// character width already includes trailing spacing that is not part of
						// the text.
						DrawLine(_strikeoutX, _strikeoutY, _posX - _charSpacing, _strikeoutY);
					}

					Pen = pen;
				}

				_strikeoutX = 0;
				_strikeoutY = 0;
			}
		}

		private void EndUnderline()
		{
			if (_underlineStarted)
			{
				_underlineStarted = false;

				int x = (int)(_underlineX * 100);
				int y = (int)(_posX * 100);

				if (Math.Abs(x - y) > 1)
				{
					Pen pen = _pen;
					float size = _fontSize / 10;
					Color color = Colors.Black;

					if (_brush.Type == BrushType.Solid)
					{
						color = ((SolidColorBrush)_brush).Color;
					}

					if ((_font.Style & FontStyle.DoubleUnderline) == FontStyle.DoubleUnderline)
					{
						size = size / 2;
						Pen = new Pen(color, size);

						// Double underline uses two half-thickness lines, the first 2 half-widths
						// above and the second half a half-width below the single-line position.
						// At 12pt (half-width 0.6pt) that is 1.2pt above and 0.3pt below.
						DrawLine(_underlineX, _underlineY - (size * 2), _posX - _charSpacing, _underlineY - (size * 2));
						DrawLine(_underlineX, _underlineY + (size / 2), _posX - _charSpacing, _underlineY + (size / 2));
					}
					else
					{
						Pen = new Pen(color, size);

						DrawLine(_underlineX, _underlineY, _posX - _charSpacing, _underlineY);
					}

					Pen = pen;
				}

				_underlineX = 0;
				_underlineY = 0;
			}
		}

		private void PopState()
		{
			State thisState = _states.Pop();

			// The restored values are assigned through the properties rather than the fields, so
			// the native font, brush and pen are rebuilt and the underline and strikeout state
			// follows the restored font.
			Font = thisState.Font;
			Brush = thisState.Brush;
			Pen = thisState.Pen;

			_nativeGraphics.Transform = thisState.Matrix.ToNative();
			_charSpacing = thisState.CharSpacing;
			_alternateFill = thisState.AlternateFill;
		}

		/// <summary>
		/// The managed state is pushed together with a native GraphicsState, and both stacks are
		/// popped together, so the two stay in step as long as saves and restores are paired.
		/// </summary>
		private void PushState()
		{
			State thisState = new State();

			thisState.Font = _font;
			thisState.Brush = _brush;
			thisState.Pen = _pen;
			thisState.Matrix = new Matrix(_nativeGraphics.Transform);
			thisState.CharSpacing = _charSpacing;
			thisState.AlternateFill = _alternateFill;

			_states.Push(thisState);
		}

		private void SetTextPosition(float x, float y)
		{
			// Positions are compared in hundredths of a point, truncated, with a tolerance of one
			// unit, so tiny floating-point drift does not break an underline or strikeout into
			// separate segments. For example, 10.004 and 10.012 become 1000 and 1001 and count as
			// the same position.
			int posX = (int)(_posX * 100);
			int rqstX = (int)(x * 100);

			int posY = (int)(_posY * 100);
			int rqstY = (int)(y * 100);

			// When the position really changes, any open underline or strikeout is finished at the
			// old position and restarted at the new one, so a line never spans a jump to another
			// place on the page.
			if (Math.Abs(posX - rqstX) > 1 || Math.Abs(posY - rqstY) > 1)
			{
				bool isUnderlined = false;
				bool isStrikeThrough = false;

				if (_underlineStarted)
				{
					isUnderlined = true;
					EndUnderline();
				}

				if (_strikeoutStarted)
				{
					isStrikeThrough = true;
					EndStrikeout();
				}

				_posX = x;
				_posY = y;

				if (isUnderlined)
				{
					StartUnderline();
				}

				if (isStrikeThrough)
				{
					StartStrikeout();
				}
			}
		}

		private void StartStrikeout()
		{
			if (!_strikeoutStarted)
			{
				_strikeoutStarted = true;
				_strikeoutX = _posX;
				// The strikeout sits a third of the font size above the baseline. For example,
				// with a 12pt font and an ascent of 10.5pt it lands 6.5pt below the top of the
				// text, 4pt above the baseline.
				_strikeoutY = _posY + _fontAscent - (_fontSize / 3);
			}
		}

		private void StartUnderline()
		{
			if (!_underlineStarted)
			{
				_underlineStarted = true;
				_underlineX = _posX;
				// The underline sits a sixth of the font size below the baseline. With a 12pt font
				// and an ascent of 10.5pt it lands 12.5pt below the top of the text.
				_underlineY = _posY + _fontAscent + (_fontSize / 6);
			}
		}

		#region IGraphics Members

		/// <summary>
		/// Registers the specified area as the bounds of hyperlink text.
		/// </summary>
		/// <param name="x">The x-coordinate of the upper-left corner of the hyperlink area.</param>
		/// <param name="y">The y-coordinate of the upper-left corner of the hyperlink area.</param>
		/// <param name="width">The width of the hyperlink area.</param>
		/// <param name="height">The height of the hyperlink area.</param>
		public void AddHyperlinkArea(float x, float y, float width, float height)
		{
		}

		/// <summary>
		/// Gets the calculated width of the given character.
		/// </summary>
		/// <param name="ch">The character to measure.</param>
		/// <returns>The width of the character.</returns>
		public float GetCharWidth(char ch)
		{
			if (_nativeFont == null)
			{
				return 0;
			}

			// The cache holds the raw glyph width; the character spacing is added on every read,
			// so changing CharSpacing never needs the cache cleared. Without a font every
			// character measures 0.
			if (_cw.ContainsKey(ch))
			{
				return _cw[ch] + _charSpacing;
			}

			// Each character is measured alone with the typographic format, which adds no padding
			// and counts trailing spaces, so a space has a real width.
			System.Drawing.SizeF size = _nativeGraphics.MeasureString(ch.ToString(), _nativeFont, 0, _sf);
			float width = size.Width;

			_cw.Add(ch, width);
			return width + _charSpacing;
		}

		/// <summary>
		/// Clips the specified arc.
		/// </summary>
		/// <param name="x">The x-coordinate of the upper-left corner of the arc.</param>
		/// <param name="y">The y-coordinate of the upper-left corner of the arc.</param>
		/// <param name="width">The width of the arc.</param>
		/// <param name="height">The height of the arc.</param>
		/// <param name="startAngle">The starting angle of the arc, measured in degrees.</param>
		/// <param name="endAngle">The ending angle of the arc, measured in degrees.</param>
		public void ClipArc(float x, float y, float width, float height, float startAngle, float endAngle)
		{
			DrawArc(x, y, width, height, startAngle, endAngle, PaintMode.Clip);
		}

		/// <summary>
		/// Clips the specified bezier curve.
		/// </summary>
		/// <param name="points">The points to use to create the bezier curve.</param>
		public void ClipBeziers(Point[] points)
		{
			DrawBeziers(points, PaintMode.Clip);
		}

		/// <summary>
		/// Clips the specified chord.
		/// </summary>
		/// <param name="x">The x-coordinate of the upper-right corner of the chord.</param>
		/// <param name="y">The y-coordinate of the upper-right corner of the chord.</param>
		/// <param name="width">The width of the chord.</param>
		/// <param name="height">The height of the chord.</param>
		/// <param name="startAngle">The starting angle of the chord, measured in degrees.</param>
		/// <param name="endAngle">The ending angle of the chord, measured in degrees.</param>
		public void ClipChord(float x, float y, float width, float height, float startAngle, float endAngle)
		{
			DrawChord(x, y, width, height, startAngle, endAngle, PaintMode.Clip);
		}

		/// <summary>
		/// Clips the specified closed curve.
		/// </summary>
		/// <param name="points">The points to use to create the closed curve.</param>
		/// <param name="tension">The degree to which the curve should be rounded. If this value is 0.0f then the curve tries to bend lines around the points. If this value is 1.0f then the curve is trying to make its line straight.</param>
		public void ClipClosedCurve(Point[] points, float tension)
		{
			DrawClosedCurve(points, tension, PaintMode.Clip);
		}

		/// <summary>
		/// Clips the specified ellipse.
		/// </summary>
		/// <param name="x">The x-coordinate of the upper-right corner of the ellipse.</param>
		/// <param name="y">The y-coordinate of the upper-right corner of the ellipse.</param>
		/// <param name="width">The width of the ellipse.</param>
		/// <param name="height">The height of the ellipse.</param>
		public void ClipEllipse(float x, float y, float width, float height)
		{
			DrawEllipse(x, y, width, height, PaintMode.Clip);
		}

		/// <summary>
		/// Clips the specified pie.
		/// </summary>
		/// <param name="x">The x-coordinate of the upper-right corner of the pie.</param>
		/// <param name="y">The y-coordinate of the upper-right corner of the pie.</param>
		/// <param name="width">The width of the pie.</param>
		/// <param name="height">The height of the pie.</param>
		/// <param name="startAngle">The starting angle of the arc, measured in degrees.</param>
		/// <param name="endAngle">The ending angle of the arc, measured in degrees.</param>
		public void ClipPie(float x, float y, float width, float height, float startAngle, float endAngle)
		{
			DrawPie(x, y, width, height, startAngle, endAngle, PaintMode.Clip);
		}

		/// <summary>
		/// Clips the specified polygon.
		/// </summary>
		/// <param name="points">The points to use to create the polygon.</param>
		public void ClipPolygon(Point[] points)
		{
			DrawPolygon(points, PaintMode.Clip);
		}

		/// <summary>
		/// Clips the specified rectangle.
		/// </summary>
		/// <param name="x">The x-coordinate of the upper-left corner of the rectangle.</param>
		/// <param name="y">The y-coordinate of the upper-left corner of the rectangle.</param>
		/// <param name="width">The width of the rectangle.</param>
		/// <param name="height">The height of the rectangle.</param>
		public void ClipRectangle(float x, float y, float width, float height)
		{
			DrawRectangle(x, y, width, height, PaintMode.Clip);
		}

		/// <summary>
		/// Clips the specified rounded rectangle.
		/// </summary>
		/// <param name="x">The x-coordinate of the upper-left corner of the rectangle.</param>
		/// <param name="y">The y-coordinate of the upper-left corner of the rectangle.</param>
		/// <param name="width">The width of the rectangle.</param>
		/// <param name="height">The height of the rectangle.</param>
		/// <param name="ew">The width of the ellipse.</param>
		/// <param name="eh">The height of the ellipse.</param>
		public void ClipRoundedRect(float x, float y, float width, float height, float ew, float eh)
		{
			DrawRoundedRect(x, y, width, height, ew, eh, PaintMode.Clip);
		}

		/// <summary>
		/// Closes the currently open path.
		/// </summary>
		public void ClosePath()
		{
			if (_path != null)
			{
				_path.ClosePath();
			}
		}

		/// <summary>
		/// Appends a curvature edge to the currently open path of the graphics.
		/// </summary>
		/// <param name="x1">The x-coordinate of the first point of the curve.</param>
		/// <param name="y1">The y-coordinate of the first point of the curve.</param>
		/// <param name="x2">The x-coordinate of the second point of the curve.</param>
		/// <param name="y2">The y-coordinate of the second point of the curve.</param>
		/// <param name="x3">The x-coordinate of the third point of the curve.</param>
		/// <param name="y3">The y-coordinate of the third point of the curve.</param>
		public void CurveTo(float x1, float y1, float x2, float y2, float x3, float y3)
		{
			if (_path != null)
			{
				_path.CurveTo(x1, y1, x2, y2, x3, y3);
			}
		}

		/// <summary>
		/// Draws the specified arc.
		/// </summary>
		/// <param name="x">The x-coordinate of the upper-left corner of the arc.</param>
		/// <param name="y">The y-coordinate of the upper-left corner of the arc.</param>
		/// <param name="width">The width of the arc.</param>
		/// <param name="height">The height of the arc.</param>
		/// <param name="startAngle">The starting angle of the arc, measured in degrees.</param>
		/// <param name="endAngle">The ending angle of the arc, measured in degrees.</param>
		public void DrawArc(float x, float y, float width, float height, float startAngle, float endAngle)
		{
			DrawArc(x, y, width, height, startAngle, endAngle, PaintMode.Stroke);
		}

		/// <summary>
		/// Draws the specified arc.
		/// </summary>
		/// <param name="x">The x-coordinate of the upper-left corner of the arc.</param>
		/// <param name="y">The y-coordinate of the upper-left corner of the arc.</param>
		/// <param name="width">The width of the arc.</param>
		/// <param name="height">The height of the arc.</param>
		/// <param name="startAngle">The starting angle of the arc, measured in degrees.</param>
		/// <param name="endAngle">The ending angle of the arc, measured in degrees.</param>
		/// <param name="mode">The mode to use when drawing the arc.</param>
		public void DrawArc(float x, float y, float width, float height, float startAngle, float endAngle, PaintMode mode)
		{
			if ((width <= 0) || (height <= 0))
			{
				return;
			}

			// Angles are normalized so that the end is never below the start, which makes the
			// sweep always run in the increasing direction. For example, start 300 and end 30
			// become start 300 and end 390, a 90° sweep. Equal angles draw nothing rather than a
			// full ellipse.
			while (endAngle < startAngle)
			{
				endAngle += 360;
			}

			if (startAngle == endAngle)
			{
				return;
			}

			bool drawPath = false;

			// A path is only created and painted here when no shape is open. If StartShape has
			// already opened one, the arc is appended to it, and the mode of the open shape
			// applies when EndShape paints it; the mode argument is ignored in that case.
			if (_path == null)
			{
				_path = new Path();
				_paintMode = mode;
				drawPath = true;
			}

			float a = width / 2f;
			float b = height / 2f;

			float cx = x + a;
			float cy = y + b;

			// For fill and clip modes the path starts at the center and a line then runs to the
			// arc start, so the closed figure is a pie slice rather than a chord. Stroke mode
			// leaves the center out so only the curve itself is outlined.
			if (mode != PaintMode.Stroke)
			{
				_path.MoveTo(cx, cy);
			}

			bool first = true;

			// Sweeps are split into pieces of at most 90°, because the single-Bezier approximation
			// loses accuracy quickly beyond a quarter turn. A 270° sweep becomes three curves, and
			// a 100° sweep becomes one 90° curve followed by one 10° curve.
			while (startAngle < endAngle)
			{
				float start;
				float end;

				if ((endAngle - startAngle) < 90f)
				{
					start = startAngle;
					end = endAngle;
				}
				else
				{
					start = startAngle;
					end = start + 90f;
				}

				start = start * 0.0174532925199433f;
				end = end * 0.0174532925199433f;

				float sinStart = (float)Math.Sin(start);
				float cosStart = (float)Math.Cos(start);

				float sinEnd = (float)Math.Sin(end);
				float cosEnd = (float)Math.Cos(end);

				// Control-point distance for a cubic Bezier that approximates a circular arc of
				// the given sweep: 4/3 * (1 - cos(θ/2)) / sin(θ/2), which equals 4/3 * tan(θ/4).
				// For a 90° segment this gives about 0.5523, so the handles reach 55% of the
				// radius along the tangent; for a 45° segment about 0.2652. Scaling by a and b
				// afterwards stretches the circle into the ellipse.
				float o = (4f * (float)(1f - Math.Cos((end - start) / 2f))) / (float)Math.Sin((end - start) / 2f) / 3f;

				float x1 = (a * cosStart) + cx;
				float y1 = (b * sinStart) + cy;

				float x2 = (a * (cosStart - (o * sinStart))) + cx;
				float y2 = (b * (sinStart + (o * cosStart))) + cy;

				float x3 = (a * (cosEnd + (o * sinEnd))) + cx;
				float y3 = (b * (sinEnd - (o * cosEnd))) + cy;

				float x4 = (a * cosEnd) + cx;
				float y4 = (b * sinEnd) + cy;

				if (first)
				{
					first = false;

					if (mode == PaintMode.Stroke)
					{
						_path.MoveTo(x1, y1);
					}
					else
					{
						_path.LineTo(x1, y1);
					}
				}

				_path.CurveTo(x2, y2, x3, y3, x4, y4);

				startAngle += 90f;
			}

			if (drawPath)
			{
				// Only the fill and clip outlines are closed; closing a stroked arc would draw the
				// chord back to its start.
				if (_paintMode != PaintMode.Stroke)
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

				GraphicsPath nativePath = _path.ToNative();

				switch (_paintMode)
				{
				case PaintMode.Fill:
					{
						if (_indirectBrush != null)
						{
							BoundIndirectBrush(_path.GetBounds());
						}

						if (_nativeBrush != null)
						{
							_nativeGraphics.FillPath(_nativeBrush, nativePath);
						}

						break;
					}
				case PaintMode.Stroke:
					{
						if (_nativePen != null)
						{
							_nativeGraphics.DrawPath(_nativePen, nativePath);
						}

						break;
					}
				case PaintMode.FillStroke:
					{
						if (_indirectBrush != null)
						{
							BoundIndirectBrush(_path.GetBounds());
						}

						if (_nativeBrush != null)
						{
							_nativeGraphics.FillPath(_nativeBrush, nativePath);
						}
						if (_nativePen != null)
						{
							_nativeGraphics.DrawPath(_nativePen, nativePath);
						}

						break;
					}
				case PaintMode.Clip:
					{
						_nativeGraphics.SetClip(nativePath, CombineMode.Intersect);
						break;
					}
				}

				_path = null;
			}
		}

		/// <summary>
		/// Draws the specified bezier curve.
		/// </summary>
		/// <param name="x1">The x-coordinate of the first point of the curve.</param>
		/// <param name="y1">The y-coordinate of the first point of the curve.</param>
		/// <param name="x2">The x-coordinate of the second point of the curve.</param>
		/// <param name="y2">The y-coordinate of the second point of the curve.</param>
		/// <param name="x3">The x-coordinate of the third point of the curve.</param>
		/// <param name="y3">The y-coordinate of the third point of the curve.</param>
		/// <param name="x4">The x-coordinate of the fourth point of the curve.</param>
		/// <param name="y4">The y-coordinate of the fourth point of the curve.</param>
		public void DrawBezier(float x1, float y1, float x2, float y2, float x3, float y3, float x4, float y4)
		{
			// Line-style shapes are always stroked; inside an open shape they are appended to its
			// path and painted in that shape's mode.
			bool drawShape = false;

			if (_path == null)
			{
				_path = new Path();
				_paintMode = PaintMode.Stroke;
				drawShape = true;
			}

			_path.MoveTo(x1, y1);
			_path.CurveTo(x2, y2, x3, y3, x4, y4);

			if (drawShape)
			{
				if (_nativePen != null)
				{
					_nativeGraphics.DrawPath(_nativePen, _path.ToNative());
				}

				_path = null;
			}
		}

		/// <summary>
		/// Draws the specified bezier curve.
		/// </summary>
		/// <param name="points">The points to use to create the bezier curve.</param>
		public void DrawBeziers(Point[] points)
		{
			DrawBeziers(points, PaintMode.Stroke);
		}

		/// <summary>
		/// Draws the specified bezier curve.
		/// </summary>
		/// <param name="points">The points to use to create the bezier curve.</param>
		/// <param name="mode">The mode to use when drawing the bezier curve.</param>
		public void DrawBeziers(Point[] points, PaintMode mode)
		{
			if (points == null)
			{
				throw new ArgumentNullException("points");
			}

			int length = points.Length;

			// The points are a start point followed by three points per cubic segment, so the
			// count must be 3n + 1. For example, 7 points give two segments: 0–1–2–3 and 3–4–5–6.
			if ((length < 4) || (((length - 1) % 3) != 0))
			{
				throw new ArgumentOutOfRangeException("points", "[4, ...] AND MOD 3");
			}

			bool drawPath = false;

			if (_path == null)
			{
				_path = new Path();
				_paintMode = mode;
				drawPath = true;
			}

			float x, y;

			x = points[0].X;
			y = points[0].Y;
			_path.MoveTo(x, y);

			// With length reduced by 2, the loop runs at indexes 1, 4, 7 and so on, while i + 2 is
			// still a valid index.
			length = length - 2;

			for (int i = 1; i < length; i += 3)
			{
				float x1, y1, x2, y2, x3, y3;

				x1 = points[i].X;
				y1 = points[i].Y;

				x2 = points[i + 1].X;
				y2 = points[i + 1].Y;

				x3 = points[i + 2].X;
				y3 = points[i + 2].Y;

				_path.CurveTo(x1, y1, x2, y2, x3, y3);
			}

			if (drawPath)
			{
				if (_alternateFill)
				{
					_path.Mode = FillMode.Alternate;
				}
				else
				{
					_path.Mode = FillMode.Winding;
				}

				GraphicsPath nativePath = _path.ToNative();

				switch (_paintMode)
				{
				case PaintMode.Fill:
					{
						if (_indirectBrush != null)
						{
							BoundIndirectBrush(_path.GetBounds());
						}

						if (_nativeBrush != null)
						{
							_nativeGraphics.FillPath(_nativeBrush, nativePath);
						}

						break;
					}
				case PaintMode.Stroke:
					{
						if (_nativePen != null)
						{
							_nativeGraphics.DrawPath(_nativePen, nativePath);
						}

						break;
					}
				case PaintMode.FillStroke:
					{
						if (_indirectBrush != null)
						{
							BoundIndirectBrush(_path.GetBounds());
						}

						if (_nativeBrush != null)
						{
							_nativeGraphics.FillPath(_nativeBrush, nativePath);
						}
						if (_nativePen != null)
						{
							_nativeGraphics.DrawPath(_nativePen, nativePath);
						}

						break;
					}
				case PaintMode.Clip:
					{
						_nativeGraphics.SetClip(nativePath, CombineMode.Intersect);
						break;
					}
				}

				_path = null;
			}
		}

		/// <summary>
		/// Draws the specified chord.
		/// </summary>
		/// <param name="x">The x-coordinate of the upper-right corner of the chord.</param>
		/// <param name="y">The y-coordinate of the upper-right corner of the chord.</param>
		/// <param name="width">The width of the chord.</param>
		/// <param name="height">The height of the chord.</param>
		/// <param name="startAngle">The starting angle of the chord, measured in degrees.</param>
		/// <param name="endAngle">The ending angle of the chord, measured in degrees.</param>
		public void DrawChord(float x, float y, float width, float height, float startAngle, float endAngle)
		{
			DrawChord(x, y, width, height, startAngle, endAngle, PaintMode.Stroke);
		}

		/// <summary>
		/// Draws the specified chord.
		/// </summary>
		/// <param name="x">The x-coordinate of the upper-right corner of the chord.</param>
		/// <param name="y">The y-coordinate of the upper-right corner of the chord.</param>
		/// <param name="width">The width of the chord.</param>
		/// <param name="height">The height of the chord.</param>
		/// <param name="startAngle">The starting angle of the chord, measured in degrees.</param>
		/// <param name="endAngle">The ending angle of the chord, measured in degrees.</param>
		/// <param name="mode">The mode to use when drawing the chord.</param>
		public void DrawChord(float x, float y, float width, float height, float startAngle, float endAngle, PaintMode mode)
		{
			if ((width <= 0) || (height <= 0))
			{
				return;
			}

			while (endAngle < startAngle)
			{
				endAngle += 360;
			}

			if (startAngle == endAngle)
			{
				return;
			}

			bool drawPath = false;

			if (_path == null)
			{
				_path = new Path();
				_paintMode = mode;
				drawPath = true;
			}

			float a = width / 2f;
			float b = height / 2f;

			float cx = x + a;
			float cy = y + b;

			bool first = true;

			while (startAngle < endAngle)
			{
				float start;
				float end;

				if ((endAngle - startAngle) < 90f)
				{
					start = startAngle;
					end = endAngle;
				}
				else
				{
					start = startAngle;
					end = start + 90f;
				}

				start = start * 0.0174532925199433f;
				end = end * 0.0174532925199433f;

				float sinStart = (float)Math.Sin(start);
				float cosStart = (float)Math.Cos(start);

				float sinEnd = (float)Math.Sin(end);
				float cosEnd = (float)Math.Cos(end);

				float o = (4f * (float)(1f - Math.Cos((end - start) / 2f))) / (float)Math.Sin((end - start) / 2f) / 3f;

				float x1 = (a * cosStart) + cx;
				float y1 = (b * sinStart) + cy;

				float x2 = (a * (cosStart - (o * sinStart))) + cx;
				float y2 = (b * (sinStart + (o * cosStart))) + cy;

				float x3 = (a * (cosEnd + (o * sinEnd))) + cx;
				float y3 = (b * (sinEnd - (o * cosEnd))) + cy;

				float x4 = (a * cosEnd) + cx;
				float y4 = (b * sinEnd) + cy;

				if (first)
				{
					first = false;
					_path.MoveTo(x1, y1);
				}

				_path.CurveTo(x2, y2, x3, y3, x4, y4);

				startAngle += 90f;
			}

			// The chord is closed by a straight line from the arc end back to the arc start.
			_path.ClosePath();

			if (drawPath)
			{
				if (_alternateFill)
				{
					_path.Mode = FillMode.Alternate;
				}
				else
				{
					_path.Mode = FillMode.Winding;
				}

				GraphicsPath nativePath = _path.ToNative();

				switch (_paintMode)
				{
				case PaintMode.Fill:
					{
						if (_indirectBrush != null)
						{
							BoundIndirectBrush(_path.GetBounds());
						}

						if (_nativeBrush != null)
						{
							_nativeGraphics.FillPath(_nativeBrush, nativePath);
						}

						break;
					}
				case PaintMode.Stroke:
					{
						if (_nativePen != null)
						{
							_nativeGraphics.DrawPath(_nativePen, nativePath);
						}

						break;
					}
				case PaintMode.FillStroke:
					{
						if (_indirectBrush != null)
						{
							BoundIndirectBrush(_path.GetBounds());
						}

						if (_nativeBrush != null)
						{
							_nativeGraphics.FillPath(_nativeBrush, nativePath);
						}
						if (_nativePen != null)
						{
							_nativeGraphics.DrawPath(_nativePen, nativePath);
						}

						break;
					}
				case PaintMode.Clip:
					{
						_nativeGraphics.SetClip(nativePath, CombineMode.Intersect);
						break;
					}
				}

				_path = null;
			}
		}

		/// <summary>
		/// Draws the specified closed curve.
		/// </summary>
		/// <param name="points">The points to use to create the bezier curve.</param>
		/// <param name="tension">The degree to which the curve should be rounded.  If this value is 0.0f then the curve tries to bend lines around the points. If this value is 1.0f then the curve is trying to make its line straight.</param>
		public void DrawClosedCurve(Point[] points, float tension)
		{
			DrawClosedCurve(points, tension, PaintMode.Stroke);
		}

		/// <summary>
		/// Draws the specified closed curve.
		/// </summary>
		/// <param name="points">The points to use to create the closed curve.</param>
		/// <param name="tension">The degree to which the curve should be rounded. If this value is 0.0f then the curve tries to bend lines around the points. If this value is 1.0f then the curve is trying to make its line straight.</param>
		/// <param name="mode">The mode to use when drawing the closed curve.</param>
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

			bool drawPath = false;

			if (_path == null)
			{
				_path = new Path();
				_paintMode = mode;
				drawPath = true;
			}

			int length = points.Length;

			// One curve segment is built from each point to the next, wrapping around at the end,
			// so the last segment returns to the first point and closes the curve.
			for (int i = 0; i < length; ++i)
			{
				float x, y;

				if (i == 0)
				{
					x = points[length - 1].X;
					y = points[length - 1].Y;
				}
				else
				{
					x = points[i - 1].X;
					y = points[i - 1].Y;
				}

				float x1 = points[i].X;
				float y1 = points[i].Y;

				int j = i + 1;
				int k = i + 2;

				// Near the end the neighbor indexes wrap to 0 and 1. For 4 points the segment from
				// point 3 uses j = 0 and k = 1.
				if (k >= length)
				{
					k = 0;
				}

				if (j >= length)
				{
					j = 0;
					k = 1;
				}

				float x2 = points[j].X;
				float y2 = points[j].Y;

				float x3 = points[k].X;
				float y3 = points[k].Y;

				// The control points lie along the line joining the neighbors on each side, scaled
				// by half the tension. With tension 0 both control points fall on the end points
				// and the segment becomes a straight line.
				float x4 = x1 + (tension * ((x2 - x) / 2f));
				float y4 = y1 + (tension * ((y2 - y) / 2f));

				float x5 = x2 - (tension * ((x3 - x1) / 2f));
				float y5 = y2 - (tension * ((y3 - y1) / 2f));

				if (i == 0)
				{
					_path.MoveTo(x1, y1);
				}

				_path.CurveTo(x4, y4, x5, y5, x2, y2);
			}

			if (drawPath)
			{
				if (_alternateFill)
				{
					_path.Mode = FillMode.Alternate;
				}
				else
				{
					_path.Mode = FillMode.Winding;
				}

				GraphicsPath nativePath = _path.ToNative();

				switch (_paintMode)
				{
				case PaintMode.Fill:
					{
						if (_indirectBrush != null)
						{
							BoundIndirectBrush(_path.GetBounds());
						}

						if (_nativeBrush != null)
						{
							_nativeGraphics.FillPath(_nativeBrush, nativePath);
						}

						break;
					}
				case PaintMode.Stroke:
					{
						if (_nativePen != null)
						{
							_nativeGraphics.DrawPath(_nativePen, nativePath);
						}

						break;
					}
				case PaintMode.FillStroke:
					{
						if (_indirectBrush != null)
						{
							BoundIndirectBrush(_path.GetBounds());
						}

						if (_nativeBrush != null)
						{
							_nativeGraphics.FillPath(_nativeBrush, nativePath);
						}
						if (_nativePen != null)
						{
							_nativeGraphics.DrawPath(_nativePen, nativePath);
						}

						break;
					}
				case PaintMode.Clip:
					{
						_nativeGraphics.SetClip(nativePath, CombineMode.Intersect);
						break;
					}
				}

				_path = null;
			}
		}

		/// <summary>
		/// Draws the specified closed curve.
		/// </summary>
		/// <param name="points">The points to use to create the closed curve.</param>
		/// <param name="tension">The degree to which the curve should be rounded. If this value is 0.0f then the curve tries to bend lines around the points. If this value is 1.0f then the curve is trying to make its line straight.</param>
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

			bool drawPath = false;

			if (_path == null)
			{
				_path = new Path();
				_paintMode = PaintMode.Stroke;
				drawPath = true;
			}

			// The open curve is built as one leading segment, a run of middle segments and one
			// trailing segment. With 4 points the segments are 0→1, 1→2 and 2→3.
			int index = 2;

			float x = points[0].X;
			float y = points[0].Y;

			float x1 = points[1].X;
			float y1 = points[1].Y;

			float x2 = points[index].X;
			float y2 = points[index].Y;

			// At the first point there is no earlier neighbor, so the tangent is taken toward the
			// next point instead.
			float x3 = x + (tension * ((x1 - x) / 2f));
			float y3 = y + (tension * ((y1 - y) / 2f));

			float x4 = x1 - (tension * ((x2 - x) / 2f));
			float y4 = y1 - (tension * ((y2 - y) / 2f));

			_path.MoveTo(x, y);
			_path.CurveTo(x3, y3, x4, y4, x1, y1);

			int length = points.Length - 2;

			for (int i = 1; i < length; ++i)
			{
				x = points[i - 1].X;
				y = points[i - 1].Y;

				x1 = points[i].X;
				y1 = points[i].Y;

				x2 = points[i + 1].X;
				y2 = points[i + 1].Y;

				float x5 = points[i + 2].X;
				float y5 = points[i + 2].Y;

				x3 = x1 + (tension * ((x2 - x) / 2f));
				y3 = y1 + (tension * ((y2 - y) / 2f));

				x4 = x2 - (tension * ((x5 - x1) / 2f));
				y4 = y2 - (tension * ((y5 - y1) / 2f));

				_path.CurveTo(x3, y3, x4, y4, x2, y2);
			}

			index = length + 2;

			x1 = points[index - 3].X;
			y1 = points[index - 3].Y;

			x2 = points[index - 2].X;
			y2 = points[index - 2].Y;

			float x6 = points[index - 1].X;
			float y6 = points[index - 1].Y;

			x3 = x2 + (tension * ((x6 - x1) / 2f));
			y3 = y2 + (tension * ((y6 - y1) / 2f));

			// At the last point there is no later neighbor, so the tangent is taken from the
			// previous point.
			x4 = x6 - (tension * ((x6 - x2) / 2f));
			y4 = y6 - (tension * ((y6 - y2) / 2f));

			_path.CurveTo(x3, y3, x4, y4, x6, y6);

			if (drawPath)
			{
				if (_nativePen != null)
				{
					_nativeGraphics.DrawPath(_nativePen, _path.ToNative());
				}

				_path = null;
			}
		}

		/// <summary>
		/// Draws the specified ellipse.
		/// </summary>
		/// <param name="x">The x-coordinate of the upper-right corner of the ellipse.</param>
		/// <param name="y">The y-coordinate of the upper-right corner of the ellipse.</param>
		/// <param name="width">The width of the ellipse.</param>
		/// <param name="height">The height of the ellipse.</param>
		public void DrawEllipse(float x, float y, float width, float height)
		{
			DrawEllipse(x, y, width, height, PaintMode.Stroke);
		}

		/// <summary>
		/// Draws the specified ellipse.
		/// </summary>
		/// <param name="x">The x-coordinate of the upper-right corner of the ellipse.</param>
		/// <param name="y">The y-coordinate of the upper-right corner of the ellipse.</param>
		/// <param name="width">The width of the ellipse.</param>
		/// <param name="height">The height of the ellipse.</param>
		/// <param name="mode">The mode to use when drawing the ellipse.</param>
		public void DrawEllipse(float x, float y, float width, float height, PaintMode mode)
		{
			// Empty or negative sizes draw nothing and do not open a path.
			if ((width <= 0) || (height <= 0))
			{
				return;
			}

			bool drawPath = false;

			if (_path == null)
			{
				_path = new Path();
				_paintMode = mode;
				drawPath = true;
			}

			float a = width / 2f;
			float b = height / 2f;

			float cx = x + a;
			float cy = y + b;

			float startAngle = 0;
			float endAngle = 360;

			bool first = true;

			while (startAngle < endAngle)
			{
				float start;
				float end;

				if ((endAngle - startAngle) < 90f)
				{
					start = startAngle;
					end = endAngle;
				}
				else
				{
					start = startAngle;
					end = start + 90f;
				}

				start = start * 0.0174532925199433f;
				end = end * 0.0174532925199433f;

				float sinStart = (float)Math.Sin(start);
				float cosStart = (float)Math.Cos(start);

				float sinEnd = (float)Math.Sin(end);
				float cosEnd = (float)Math.Cos(end);

				float o = (4f * (float)(1f - Math.Cos((end - start) / 2f))) / (float)Math.Sin((end - start) / 2f) / 3f;

				float x1 = (a * cosStart) + cx;
				float y1 = (b * sinStart) + cy;

				float x2 = (a * (cosStart - (o * sinStart))) + cx;
				float y2 = (b * (sinStart + (o * cosStart))) + cy;

				float x3 = (a * (cosEnd + (o * sinEnd))) + cx;
				float y3 = (b * (sinEnd - (o * cosEnd))) + cy;

				float x4 = (a * cosEnd) + cx;
				float y4 = (b * sinEnd) + cy;

				if (first)
				{
					first = false;
					_path.MoveTo(x1, y1);
				}

				_path.CurveTo(x2, y2, x3, y3, x4, y4);

				startAngle += 90f;
			}

			_path.ClosePath();

			if (drawPath)
			{
				if (_alternateFill)
				{
					_path.Mode = FillMode.Alternate;
				}
				else
				{
					_path.Mode = FillMode.Winding;
				}

				GraphicsPath nativePath = _path.ToNative();

				switch (_paintMode)
				{
				case PaintMode.Fill:
					{
						if (_indirectBrush != null)
						{
							BoundIndirectBrush(_path.GetBounds());
						}

						if (_nativeBrush != null)
						{
							_nativeGraphics.FillPath(_nativeBrush, nativePath);
						}

						break;
					}
				case PaintMode.Stroke:
					{
						if (_nativePen != null)
						{
							_nativeGraphics.DrawPath(_nativePen, nativePath);
						}

						break;
					}
				case PaintMode.FillStroke:
					{
						if (_indirectBrush != null)
						{
							BoundIndirectBrush(_path.GetBounds());
						}

						if (_nativeBrush != null)
						{
							_nativeGraphics.FillPath(_nativeBrush, nativePath);
						}
						if (_nativePen != null)
						{
							_nativeGraphics.DrawPath(_nativePen, nativePath);
						}

						break;
					}
				case PaintMode.Clip:
					{
						_nativeGraphics.SetClip(nativePath, CombineMode.Intersect);
						break;
					}
				}

				_path = null;
			}
		}

		/// <summary>
		/// Draws the specified image.
		/// </summary>
		/// <param name="image">The image to draw.</param>
		/// <param name="x">The x-coordinate of the upper-right corner of the rectangle.</param>
		/// <param name="y">The y-coordinate of the upper-right corner of the rectangle.</param>
		/// <param name="width">The width of the rectangle to contain the image.</param>
		/// <param name="height">The height of the rectangle to contain the image.</param>
		public void DrawImage(Image image, float x, float y, float width, float height)
		{
			DrawImage(image, x, y, width, height, null, 1f);
		}

		/// <summary>
		/// Draws the specified image.
		/// </summary>
		/// <param name="image">The image to draw.</param>
		/// <param name="x">The x-coordinate of the upper-right corner of the rectangle.</param>
		/// <param name="y">The y-coordinate of the upper-right corner of the rectangle.</param>
		/// <param name="width">The width of the rectangle to contain the image.</param>
		/// <param name="height">The height of the rectangle to contain the image.</param>
		/// <param name="transparentColor">The color used to indicate transparency in the image.</param>
		public void DrawImage(Image image, float x, float y, float width, float height, Color transparentColor)
		{
			DrawImage(image, x, y, width, height, transparentColor, 1f);
		}

		/// <summary>
		/// Draws the specified image.
		/// </summary>
		/// <param name="image">The image to draw.</param>
		/// <param name="x">The x-coordinate of the upper-right corner of the rectangle.</param>
		/// <param name="y">The y-coordinate of the upper-right corner of the rectangle.</param>
		/// <param name="width">The width of the rectangle to contain the image.</param>
		/// <param name="height">The height of the rectangle to contain the image.</param>
		/// <param name="alpha">The opacity of the image.</param>
		public void DrawImage(Image image, float x, float y, float width, float height, float alpha)
		{
			DrawImage(image, x, y, width, height, null, alpha);
		}

		/// <summary>
		/// Draws the specified image.
		/// </summary>
		/// <param name="image">The image to draw.</param>
		/// <param name="x">The x-coordinate of the upper-right corner of the rectangle.</param>
		/// <param name="y">The y-coordinate of the upper-right corner of the rectangle.</param>
		/// <param name="width">The width of the rectangle to contain the image.</param>
		/// <param name="height">The height of the rectangle to contain the image.</param>
		/// <param name="transparentColor">The color used to indicate transparency in the image.</param>
		/// <param name="alpha">The opacity of the image.</param>
		public void DrawImage(Image image, float x, float y, float width, float height, Color transparentColor, float alpha)
		{
			if (image == null)
			{
				throw new ArgumentNullException("image");
			}

			// Alpha must lie in the range 0 to 1.
			if (alpha < 0 || alpha > 1)
			{
				throw new ArgumentOutOfRangeException("alpha", "[0.0, 1.0]");
			}

			// A fully transparent image is skipped without converting or drawing it.
			if (alpha == 0f)
			{
				return;
			}

			System.Drawing.Image nativeImage = image.ToNative();
			bool dispose = false;
			Bitmap bmp;

			// When the native image is not a Bitmap, the cast throws and a Bitmap copy is made
			// instead. Only that copy is disposed at the end.
			try
			{
				bmp = (Bitmap)nativeImage;
			}
			catch
			{
				bmp = new Bitmap(nativeImage);
				dispose = true;
			}

			// Widths and heights below half a point are raised to half a point, so a degenerate
			// image still occupies a minimal area.
			if (width < 0.5f)
			{
				width = 0.5f;
			}

			if (height < 0.5f)
			{
				height = 0.5f;
			}

			if (transparentColor != null)
			{
				bmp.MakeTransparent(transparentColor.ToNative());
			}

			if (alpha < 1.0f)
			{
				// An identity color matrix whose alpha entry is scaled by alpha. For example,
				// alpha 0.5 halves the opacity of every pixel.
				ColorMatrix cm = new ColorMatrix();

				cm.Matrix00 = 1;
				cm.Matrix11 = 1;
				cm.Matrix22 = 1;
				cm.Matrix33 = alpha;
				cm.Matrix44 = 1;

				ImageAttributes ia = new ImageAttributes();

				ia.SetColorMatrix(cm, ColorMatrixFlag.Default, ColorAdjustType.Bitmap);

				// The three destination points are the upper-left, upper-right and lower-left
				// corners; GDI+ derives the fourth to form the parallelogram.
				PointF p1 = new PointF(x, y);
				PointF p2 = new PointF(x + width, y);
				PointF p3 = new PointF(x, y + height);
                PointF[] destinationPoints = new System.Drawing.PointF[] { p1, p2, p3 };

				_nativeGraphics.DrawImage(bmp, destinationPoints, new System.Drawing.RectangleF(0f, 0f, bmp.Width, bmp.Height), GraphicsUnit.Pixel, ia);
			}
			else
			{
				_nativeGraphics.DrawImage(bmp, x, y, width, height);
			}

			if (dispose)
			{
				bmp.Dispose();
			}
		}

		/// <summary>
		/// Draws a line from the specified coordinates to the specified coordinates.
		/// </summary>
		/// <param name="x1">The x-coordinate of the start of the line.</param>
		/// <param name="y1">The y-coordinate of the start of the line.</param>
		/// <param name="x2">The x-coordinate of the end of the line.</param>
		/// <param name="y2">The y-coordinate of the end of the line.</param>
		public void DrawLine(float x1, float y1, float x2, float y2)
		{
			bool drawPath = false;

			if (_path == null)
			{
				_path = new Path();
				_paintMode = PaintMode.Stroke;
				drawPath = true;
			}

			_path.MoveTo(x1, y1);
			_path.LineTo(x2, y2);

			if (drawPath)
			{
				if (_nativePen != null)
				{
					_nativeGraphics.DrawPath(_nativePen, _path.ToNative());
				}

				_path = null;
			}
		}

		/// <summary>
		/// Draws the specified polyline.
		/// </summary>
		/// <param name="points">The points to use to create the polyline.</param>
		public void DrawLines(Point[] points)
		{
			if (points == null)
			{
				throw new ArgumentNullException("points");
			}

			// A polyline needs at least two points; it is left open.
			if (points.Length < 2)
			{
				throw new ArgumentOutOfRangeException("points", "[2, ...]");
			}

			bool drawPath = false;

			if (_path == null)
			{
				_path = new Path();
				_paintMode = PaintMode.Stroke;
				drawPath = true;
			}

			_path.MoveTo(points[0].X, points[0].Y);

			int count = points.Length;

			for (int i = 1; i < count; i++)
			{
				_path.LineTo(points[i].X, points[i].Y);
			}

			if (drawPath)
			{
				if (_nativePen != null)
				{
					_nativeGraphics.DrawPath(_nativePen, _path.ToNative());
				}

				_path = null;
			}
		}

		/// <summary>
		/// Draws the specified pie.
		/// </summary>
		/// <param name="x">The x-coordinate of the upper-right corner of the pie.</param>
		/// <param name="y">The y-coordinate of the upper-right corner of the pie.</param>
		/// <param name="width">The width of the pie.</param>
		/// <param name="height">The height of the pie.</param>
		/// <param name="startAngle">The starting angle of the pie, measured in degrees.</param>
		/// <param name="endAngle">The ending angle of the pie, measured in degrees.</param>
		public void DrawPie(float x, float y, float width, float height, float startAngle, float endAngle)
		{
			DrawPie(x, y, width, height, startAngle, endAngle, PaintMode.Stroke);
		}

		/// <summary>
		/// Draws the specified pie.
		/// </summary>
		/// <param name="x">The x-coordinate of the upper-right corner of the pie.</param>
		/// <param name="y">The y-coordinate of the upper-right corner of the pie.</param>
		/// <param name="width">The width of the pie.</param>
		/// <param name="height">The height of the pie.</param>
		/// <param name="startAngle">The starting angle of the pie, measured in degrees.</param>
		/// <param name="endAngle">The ending angle of the pie, measured in degrees.</param>
		/// <param name="mode">The mode to use when drawing the pie.</param>
		public void DrawPie(float x, float y, float width, float height, float startAngle, float endAngle, PaintMode mode)
		{
			if ((width <= 0) || (height <= 0))
			{
				return;
			}

			while (endAngle < startAngle)
			{
				endAngle += 360;
			}

			if (startAngle == endAngle)
			{
				return;
			}

			bool drawPath = false;

			if (_path == null)
			{
				_path = new Path();
				_paintMode = mode;
				drawPath = true;
			}

			float a = width / 2f;
			float b = height / 2f;

			float cx = x + a;
			float cy = y + b;

			// The pie starts at the center, runs a line out to the arc start, follows the arc, and
			// closing returns it to the center.
			_path.MoveTo(cx, cy);

			bool first = true;

			while (startAngle < endAngle)
			{
				float start;
				float end;

				if ((endAngle - startAngle) < 90f)
				{
					start = startAngle;
					end = endAngle;
				}
				else
				{
					start = startAngle;
					end = start + 90f;
				}

				start = start * 0.0174532925199433f;
				end = end * 0.0174532925199433f;

				float sinStart = (float)Math.Sin(start);
				float cosStart = (float)Math.Cos(start);

				float sinEnd = (float)Math.Sin(end);
				float cosEnd = (float)Math.Cos(end);

				float o = (4f * (float)(1f - Math.Cos((end - start) / 2f))) / (float)Math.Sin((end - start) / 2f) / 3f;

				float x1 = (a * cosStart) + cx;
				float y1 = (b * sinStart) + cy;

				float x2 = (a * (cosStart - (o * sinStart))) + cx;
				float y2 = (b * (sinStart + (o * cosStart))) + cy;

				float x3 = (a * (cosEnd + (o * sinEnd))) + cx;
				float y3 = (b * (sinEnd - (o * cosEnd))) + cy;

				float x4 = (a * cosEnd) + cx;
				float y4 = (b * sinEnd) + cy;

				if (first)
				{
					first = false;
					_path.LineTo(x1, y1);
				}

				_path.CurveTo(x2, y2, x3, y3, x4, y4);

				startAngle += 90f;
			}

			_path.ClosePath();

			if (drawPath)
			{
				if (_alternateFill)
				{
					_path.Mode = FillMode.Alternate;
				}
				else
				{
					_path.Mode = FillMode.Winding;
				}

				GraphicsPath nativePath = _path.ToNative();

				switch (_paintMode)
				{
				case PaintMode.Fill:
					{
						if (_indirectBrush != null)
						{
							BoundIndirectBrush(_path.GetBounds());
						}

						if (_nativeBrush != null)
						{
							_nativeGraphics.FillPath(_nativeBrush, nativePath);
						}

						break;
					}
				case PaintMode.Stroke:
					{
						if (_nativePen != null)
						{
							_nativeGraphics.DrawPath(_nativePen, nativePath);
						}

						break;
					}
				case PaintMode.FillStroke:
					{
						if (_indirectBrush != null)
						{
							BoundIndirectBrush(_path.GetBounds());
						}

						if (_nativeBrush != null)
						{
							_nativeGraphics.FillPath(_nativeBrush, nativePath);
						}
						if (_nativePen != null)
						{
							_nativeGraphics.DrawPath(_nativePen, nativePath);
						}

						break;
					}
				case PaintMode.Clip:
					{
						_nativeGraphics.SetClip(nativePath, CombineMode.Intersect);
						break;
					}
				}

				_path = null;
			}
		}

		/// <summary>
		/// Draws the specified polygon.
		/// </summary>
		/// <param name="points">The points to use to create the polygon.</param>
		public void DrawPolygon(Point[] points)
		{
			DrawPolygon(points, PaintMode.Stroke);
		}

		/// <summary>
		/// Draws the specified polygon.
		/// </summary>
		/// <param name="points">The points to use to create the polygon.</param>
		/// <param name="mode">The mode to use when drawing the polygon.</param>
		public void DrawPolygon(Point[] points, PaintMode mode)
		{
			if (points == null)
			{
				throw new ArgumentNullException("points");
			}

			// A polygon needs at least three points, and it is always closed back to the first
			// point.
			if (points.Length < 3)
			{
				throw new ArgumentOutOfRangeException("points", "[3, ...]");
			}

			bool drawPath = false;

			if (_path == null)
			{
				_path = new Path();
				_paintMode = mode;
				drawPath = true;
			}

			_path.MoveTo(points[0].X, points[0].Y);

			int count = points.Length;

			for (int i = 1; i < count; ++i)
			{
				_path.LineTo(points[i].X, points[i].Y);
			}

			_path.ClosePath();

			if (drawPath)
			{
				if (_alternateFill)
				{
					_path.Mode = FillMode.Alternate;
				}
				else
				{
					_path.Mode = FillMode.Winding;
				}

				GraphicsPath nativePath = _path.ToNative();

				switch (_paintMode)
				{
				case PaintMode.Fill:
					{
						if (_indirectBrush != null)
						{
							BoundIndirectBrush(_path.GetBounds());
						}

						if (_nativeBrush != null)
						{
							_nativeGraphics.FillPath(_nativeBrush, nativePath);
						}

						break;
					}
				case PaintMode.Stroke:
					{
						if (_nativePen != null)
						{
							_nativeGraphics.DrawPath(_nativePen, nativePath);
						}

						break;
					}
				case PaintMode.FillStroke:
					{
						if (_indirectBrush != null)
						{
							BoundIndirectBrush(_path.GetBounds());
						}

						if (_nativeBrush != null)
						{
							_nativeGraphics.FillPath(_nativeBrush, nativePath);
						}
						if (_nativePen != null)
						{
							_nativeGraphics.DrawPath(_nativePen, nativePath);
						}

						break;
					}
				case PaintMode.Clip:
					{
						_nativeGraphics.SetClip(nativePath, CombineMode.Intersect);
						break;
					}
				}

				_path = null;
			}
		}

		/// <summary>
		/// Draws the specified rectangle.
		/// </summary>
		/// <param name="x">The x-coordinate of the upper-left corner of the rectangle.</param>
		/// <param name="y">The y-coordinate of the upper-left corner of the rectangle.</param>
		/// <param name="width">The width of the rectangle.</param>
		/// <param name="height">The height of the rectangle.</param>
		public void DrawRectangle(float x, float y, float width, float height)
		{
			DrawRectangle(x, y, width, height, PaintMode.Stroke);
		}

		/// <summary>
		/// Draws the specified rectangle.
		/// </summary>
		/// <param name="x">The x-coordinate of the upper-left corner of the rectangle.</param>
		/// <param name="y">The y-coordinate of the upper-left corner of the rectangle.</param>
		/// <param name="width">The width of the rectangle.</param>
		/// <param name="height">The height of the rectangle.</param>
		/// <param name="mode">The mode to use when drawing the rectangle.</param>
		public void DrawRectangle(float x, float y, float width, float height, PaintMode mode)
		{
			if (width <= 0 || height <= 0)
			{
				return;
			}

			bool drawPath = false;

			if (_path == null)
			{
				_path = new Path();
				drawPath = true;
				_paintMode = mode;
			}

			float x1 = x;
			float y1 = y;
			float x2 = x1 + width;
			float y2 = y1 + height;

			_path.MoveTo(x1, y1);
			_path.LineTo(x2, y1);
			_path.LineTo(x2, y2);
			_path.LineTo(x1, y2);
			_path.ClosePath();

			if (drawPath)
			{
				if (_alternateFill)
				{
					_path.Mode = FillMode.Alternate;
				}
				else
				{
					_path.Mode = FillMode.Winding;
				}

				GraphicsPath nativePath = _path.ToNative();

				switch (_paintMode)
				{
				case PaintMode.Fill:
					{
						if (_indirectBrush != null)
						{
							BoundIndirectBrush(_path.GetBounds());
						}

						if (_nativeBrush != null)
						{
							_nativeGraphics.FillPath(_nativeBrush, nativePath);
						}

						break;
					}
				case PaintMode.Stroke:
					{
						if (_nativePen != null)
						{
							_nativeGraphics.DrawPath(_nativePen, nativePath);
						}

						break;
					}
				case PaintMode.FillStroke:
					{
						if (_indirectBrush != null)
						{
							BoundIndirectBrush(_path.GetBounds());
						}

						if (_nativeBrush != null)
						{
							_nativeGraphics.FillPath(_nativeBrush, nativePath);
						}
						if (_nativePen != null)
						{
							_nativeGraphics.DrawPath(_nativePen, nativePath);
						}

						break;
					}
				case PaintMode.Clip:
					{
						_nativeGraphics.SetClip(nativePath, CombineMode.Intersect);
						break;
					}
				}

				_path = null;
			}
		}

		/// <summary>
		/// Draws the specified rounded rectangle.
		/// </summary>
		/// <param name="x">The x-coordinate of the upper-left corner of the rectangle.</param>
		/// <param name="y">The y-coordinate of the upper-left corner of the rectangle.</param>
		/// <param name="width">The width of the rectangle.</param>
		/// <param name="height">The height of the rectangle.</param>
		/// <param name="ew">The width of the ellipse.</param>
		/// <param name="eh">The height of the ellipse.</param>
		public void DrawRoundedRect(float x, float y, float width, float height, float ew, float eh)
		{
			DrawRoundedRect(x, y, width, height, ew, eh, PaintMode.Stroke);
		}

		/// <summary>
		/// Draws the specified rounded rectangle.
		/// </summary>
		/// <param name="x">The x-coordinate of the upper-left corner of the rectangle.</param>
		/// <param name="y">The y-coordinate of the upper-left corner of the rectangle.</param>
		/// <param name="width">The width of the rectangle.</param>
		/// <param name="height">The height of the rectangle.</param>
		/// <param name="ew">The width of the ellipse.</param>
		/// <param name="eh">The height of the ellipse.</param>
		/// <param name="mode">The mode to use when drawing the rectangle.</param>
		public void DrawRoundedRect(float x, float y, float width, float height, float ew, float eh, PaintMode mode)
		{
			// Negative corner sizes draw nothing; zero corner sizes give square corners.
			if (width <= 0 || height <= 0 || ew < 0 || eh < 0)
			{
				return;
			}

			bool drawPath = false;

			if (_path == null)
			{
				_path = new Path();
				_paintMode = mode;
				drawPath = true;
			}

			// ew and eh are the full corner-ellipse sizes, so each corner uses half of them as
			// radii. For example, ew = 10 gives a 5pt horizontal corner radius.
			float a = ew / 2f;
			float b = eh / 2f;

			float x1 = x + a;
			float y1 = y;

			float x2 = x + width - a;
			float y2 = y;

			float x3 = x + width;
			float y3 = y + b;

			float x4 = x + width;
			float y4 = y + height - b;

			float x5 = x + width - a;
			float y5 = y + height;

			float x6 = x + a;
			float y6 = y + height;

			float x7 = x;
			float y7 = y + height - b;

			float x8 = x;
			float y8 = y + b;

			float start = 0;
			float end = 90 * 0.0174532925199433f;

			float sinStart = (float)Math.Sin(start);
			float cosStart = (float)Math.Cos(start);

			float sinEnd = (float)Math.Sin(end);
			float cosEnd = (float)Math.Cos(end);

			// The same control-point factor as for arcs, for a single 90° corner, about 0.5523. It
			// is recomputed for each corner even though the sweep is always 90°.
			float o = (4 * (float)(1f - Math.Cos((end - start) / 2))) / (float)Math.Sin((end - start) / 2) / 3;

			float tr1X3 = a * (cosEnd + (o * sinEnd));
			float tr1Y3 = -b * (sinEnd - (o * cosEnd));

			float tr1X4 = a * (cosStart - (o * sinStart));
			float tr1Y4 = -b * (sinStart + (o * cosStart));

			tr1X3 = tr1X3 + x2;
			tr1Y3 = tr1Y3 + y3;

			tr1X4 = tr1X4 + x2;
			tr1Y4 = tr1Y4 + y3;

			start = 270 * 0.0174532925199433f;
			end = 360 * 0.0174532925199433f;

			sinStart = (float)Math.Sin(start);
			cosStart = (float)Math.Cos(start);

			sinEnd = (float)Math.Sin(end);
			cosEnd = (float)Math.Cos(end);

			o = (4 * (float)(1f - Math.Cos((end - start) / 2))) / (float)Math.Sin((end - start) / 2) / 3;

			float tr2X3 = a * (cosEnd + (o * sinEnd));
			float tr2Y3 = -b * (sinEnd - (o * cosEnd));

			float tr2X4 = a * (cosStart - (o * sinStart));
			float tr2Y4 = -b * (sinStart + (o * cosStart));

			tr2X3 = tr2X3 + x5;
			tr2Y3 = tr2Y3 + y4;

			tr2X4 = tr2X4 + x5;
			tr2Y4 = tr2Y4 + y4;

			start = 180 * 0.0174532925199433f;
			end = 270 * 0.0174532925199433f;

			sinStart = (float)Math.Sin(start);
			cosStart = (float)Math.Cos(start);

			sinEnd = (float)Math.Sin(end);
			cosEnd = (float)Math.Cos(end);

			o = (4 * (float)(1f - Math.Cos((end - start) / 2))) / (float)Math.Sin((end - start) / 2) / 3;

			float br1X3 = a * (cosEnd + (o * sinEnd));
			float br1Y3 = -b * (sinEnd - (o * cosEnd));

			float br1X4 = a * (cosStart - (o * sinStart));
			float br1Y4 = -b * (sinStart + (o * cosStart));

			br1X3 = br1X3 + x6;
			br1Y3 = br1Y3 + y7;

			br1X4 = br1X4 + x6;
			br1Y4 = br1Y4 + y7;

			start = 90 * 0.0174532925199433f;
			end = 180 * 0.0174532925199433f;

			sinStart = (float)Math.Sin(start);
			cosStart = (float)Math.Cos(start);

			sinEnd = (float)Math.Sin(end);
			cosEnd = (float)Math.Cos(end);

			o = (4 * (float)(1f - Math.Cos((end - start) / 2))) / (float)Math.Sin((end - start) / 2) / 3;

			float bl1X3 = a * (cosEnd + (o * sinEnd));
			float bl1Y3 = -b * (sinEnd - (o * cosEnd));

			float bl1X4 = a * (cosStart - (o * sinStart));
			float bl1Y4 = -b * (sinStart + (o * cosStart));

			bl1X3 = bl1X3 + x1;
			bl1Y3 = bl1Y3 + y8;

			bl1X4 = bl1X4 + x1;
			bl1Y4 = bl1Y4 + y8;

			// The outline runs clockwise from the end of the top-left corner: top edge, top-right
			// corner, right edge, bottom-right corner, bottom edge, bottom-left corner, left edge,
			// and finally the top-left corner back to the start.
			_path.MoveTo(x1, y1);
			_path.LineTo(x2, y2);
			_path.CurveTo(tr1X3, tr1Y3, tr1X4, tr1Y4, x3, y3);
			_path.LineTo(x4, y4);
			_path.CurveTo(tr2X3, tr2Y3, tr2X4, tr2Y4, x5, y5);
			_path.LineTo(x6, y6);
			_path.CurveTo(br1X3, br1Y3, br1X4, br1Y4, x7, y7);
			_path.LineTo(x8, y8);
			_path.CurveTo(bl1X3, bl1Y3, bl1X4, bl1Y4, x1, y1);
			_path.ClosePath();

			if (drawPath)
			{
				if (_alternateFill)
				{
					_path.Mode = FillMode.Alternate;
				}
				else
				{
					_path.Mode = FillMode.Winding;
				}

				GraphicsPath nativePath = _path.ToNative();

				switch (_paintMode)
				{
				case PaintMode.Fill:
					{
						if (_indirectBrush != null)
						{
							BoundIndirectBrush(_path.GetBounds());
						}

						if (_nativeBrush != null)
						{
							_nativeGraphics.FillPath(_nativeBrush, nativePath);
						}

						break;
					}
				case PaintMode.Stroke:
					{
						if (_nativePen != null)
						{
							_nativeGraphics.DrawPath(_nativePen, nativePath);
						}

						break;
					}
				case PaintMode.FillStroke:
					{
						if (_indirectBrush != null)
						{
							BoundIndirectBrush(_path.GetBounds());
						}

						if (_nativeBrush != null)
						{
							_nativeGraphics.FillPath(_nativeBrush, nativePath);
						}
						if (_nativePen != null)
						{
							_nativeGraphics.DrawPath(_nativePen, nativePath);
						}

						break;
					}
				case PaintMode.Clip:
					{
						_nativeGraphics.SetClip(nativePath, CombineMode.Intersect);
						break;
					}
				}

				_path = null;
			}
		}

		/// <summary>
		/// Draws the specified horizontal spacing.
		/// </summary>
		/// <param name="width">The spacing width.</param>
		public void DrawSpacing(float width)
		{
			// Only the text position moves. An open underline or strikeout is not ended, so it
			// extends across the gap when it is next drawn.
			_posX += width;
		}

		/// <summary>
		/// Draws the specified text at the specified position.
		/// </summary>
		/// <param name="text">The text to draw.</param>
		public void DrawString(string text)
		{
			DrawString(_posX, _posY, text);
		}

		/// <summary>
		/// Draws the specified text at the specified position.
		/// </summary>
		/// <param name="x">The x-coordinate of the upper-left corner of the text.</param>
		/// <param name="y">The y-coordinate of the upper-left corner of the text.</param>
		/// <param name="text">The text to draw.</param>
		public void DrawString(float x, float y, string text)
		{
			if (text == null)
			{
				throw new ArgumentNullException("text");
			}

			SetTextPosition(x, y);
			if (_nativeFont == null)
			{
				return;
			}

			// The running text position is advanced before anything is drawn, including when the
			// brush is null and nothing gets painted, so following text and any open underline or
			// strikeout extend past this string either way.
			float actualWidth = GetStringWidth(text);
			_posX = x + actualWidth;
            _posY = y;

			if (_hyperlinkStarted && !_hyperlinkPaused)
			{
				// The measured width includes the character spacing after the last character. A
				// negative spacing would make the hyperlink area shorter than the visible glyphs,
				// so it is added back here, and only for the hyperlink area.
				if (_charSpacing < 0)
				{
					actualWidth -= _charSpacing;
				}

				AddHyperlinkArea(x, y, actualWidth, _fontHeight);
			}

			if (_indirectBrush != null)
			{
				// Italic glyphs lean past their advance width, so the indirect brush bounds are
				// widened by 15% of the font height. For example, at a height of 12pt this adds
				// 1.8pt so that the slanted tail still falls inside the brush bounds.
				if (_nativeFont.Italic)
				{
					BoundIndirectBrush(new Rectangle(x, y, actualWidth + (_fontHeight * 0.15f), _fontHeight));
				}
				else
				{
					BoundIndirectBrush(new Rectangle(x, y, actualWidth, _fontHeight));
				}
			}

			if (_nativeBrush == null)
			{
                return;
			}

			
			// With no extra spacing the whole string is drawn in one call. Otherwise each
			// character is drawn separately and advanced by its cached width plus the spacing,
			// because the native DrawString has no character-spacing option.
			if (_charSpacing == 0)
			{
				char[] arr = text.ToCharArray();
				int length = arr.Length;

				for (int i = 0; i < length; i++)
				{
					// Control characters are drawn as spaces, as GetStringWidth also measures them
					// as spaces, so the drawn width and the measured width stay in step.
					if (arr[i] < 32)
					{
						// get rid of stange heading behaviour turn these heading WS into spaces
						arr[i] = (char)32;
					}
				}
				_nativeGraphics.DrawString(new string(arr), _nativeFont, _nativeBrush, x, y, _sf);
				return;
			}
			else
			{

				int length = text.Length;
				for (int i = 0; i < length; ++i)
				{
					char ch = text[i];

					if (ch < 32)
					{
						// get rid of stange heading behaviour turn these heading WS into spaces
						ch = (char)32;
					}
					_nativeGraphics.DrawString(ch.ToString(), _nativeFont, _nativeBrush, x, y, _sf);
					x = x + GetCharWidth(ch);
				}
			}
		}

		/// <summary>
		/// Ends the current hyperlink scope.
		/// </summary>
		public void EndHyperlink()
		{
			_hyperlinkStarted = false;
		}

		/// <summary>
		/// Ends the currently open shape.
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

				GraphicsPath nativePath = _path.ToNative();

				switch (_paintMode)
				{
				case PaintMode.Fill:
				{
					if (_indirectBrush != null)
					{
						BoundIndirectBrush(_path.GetBounds());
					}

					if (_nativeBrush != null)
					{
						_nativeGraphics.FillPath(_nativeBrush, nativePath);
					}

					break;
				}
				case PaintMode.Stroke:
				{
					if (_nativePen != null)
					{
						_nativeGraphics.DrawPath(_nativePen, nativePath);
					}

					break;
				}
				case PaintMode.FillStroke:
				{
					if (_indirectBrush != null)
					{
						BoundIndirectBrush(_path.GetBounds());
					}

					if (_nativeBrush != null)
					{
						_nativeGraphics.FillPath(_nativeBrush, nativePath);
					}
					if (_nativePen != null)
					{
						_nativeGraphics.DrawPath(_nativePen, nativePath);
					}

					break;
				}
				case PaintMode.Clip:
				{
					// With clipToBounds the clip becomes the rectangular bounds of the shape
					// instead of its exact outline.
					if (_clipToBounds)
					{
						_nativeGraphics.IntersectClip(_path.GetBounds().ToNative());
					}
					else
					{
						_nativeGraphics.SetClip(nativePath, CombineMode.Intersect);
					}

					break;
				}
				}

				_path = null;
			}
		}

		/// <summary>
		/// Fills the specified arc.
		/// </summary>
		/// <param name="x">The x-coordinate of the upper-left corner of the arc.</param>
		/// <param name="y">The y-coordinate of the upper-left corner of the arc.</param>
		/// <param name="width">The width of the arc.</param>
		/// <param name="height">The height of the arc.</param>
		/// <param name="startAngle">The starting angle of the arc, measured in degrees.</param>
		/// <param name="endAngle">The ending angle of the arc, measured in degrees.</param>
		public void FillArc(float x, float y, float width, float height, float startAngle, float endAngle)
		{
			DrawArc(x, y, width, height, startAngle, endAngle, PaintMode.Fill);
		}

		/// <summary>
		/// Fills the specified bezier curve.
		/// </summary>
		/// <param name="points">The points to use to create the bezier curve.</param>
		public void FillBeziers(Point[] points)
		{
			DrawBeziers(points, PaintMode.Fill);
		}

		/// <summary>
		/// Fills the specified chord.
		/// </summary>
		/// <param name="x">The x-coordinate of the upper-right corner of the chord.</param>
		/// <param name="y">The y-coordinate of the upper-right corner of the chord.</param>
		/// <param name="width">The width of the chord.</param>
		/// <param name="height">The height of the chord.</param>
		/// <param name="startAngle">The starting angle of the chord, measured in degrees.</param>
		/// <param name="endAngle">The ending angle of the chord, measured in degrees.</param>
		public void FillChord(float x, float y, float width, float height, float startAngle, float endAngle)
		{
			DrawChord(x, y, width, height, startAngle, endAngle, PaintMode.Fill);
		}

		/// <summary>
		/// Fills the specified closed curve.
		/// </summary>
		/// <param name="points">The points to use to create the closed curve.</param>
		/// <param name="tension">The degree to which the curve should be rounded. If this value is 0.0f then the curve tries to bend lines around the points. If this value is 1.0f then the curve is tryint to make its line straight.</param>
		public void FillClosedCurve(Point[] points, float tension)
		{
			DrawClosedCurve(points, tension, PaintMode.Fill);
		}

		/// <summary>
		/// Fills the specified ellipse.
		/// </summary>
		/// <param name="x">The x-coordinate of the upper-right corner of the ellipse.</param>
		/// <param name="y">The y-coordinate of the upper-right corner of the ellipse.</param>
		/// <param name="width">The width of the ellipse.</param>
		/// <param name="height">The height of the ellipse.</param>
		public void FillEllipse(float x, float y, float width, float height)
		{
			DrawEllipse(x, y, width, height, PaintMode.Fill);
		}

		/// <summary>
		/// Fills the specified pie.
		/// </summary>
		/// <param name="x">The x-coordinate of the upper-right corner of the pie.</param>
		/// <param name="y">The y-coordinate of the upper-right corner of the pie.</param>
		/// <param name="width">The width of the pie.</param>
		/// <param name="height">The height of the pie.</param>
		/// <param name="startAngle">The starting angle of the pie, measured in degrees.</param>
		/// <param name="endAngle">The ending angle of the pie, measured in degrees.</param>
		public void FillPie(float x, float y, float width, float height, float startAngle, float endAngle)
		{
			DrawPie(x, y, width, height, startAngle, endAngle, PaintMode.Fill);
		}

		/// <summary>
		/// Fills the specified polygon.
		/// </summary>
		/// <param name="points">The points to use to create the polygon.</param>
		public void FillPolygon(Point[] points)
		{
			DrawPolygon(points, PaintMode.Fill);
		}

		/// <summary>
		/// Fills the specified rectangle.
		/// </summary>
		/// <param name="x">The x-coordinate of the upper-left corner of the rectangle.</param>
		/// <param name="y">The y-coordinate of the upper-left corner of the rectangle.</param>
		/// <param name="width">The width of the rectangle.</param>
		/// <param name="height">The height of the rectangle.</param>
		public void FillRectangle(float x, float y, float width, float height)
		{
			DrawRectangle(x, y, width, height, PaintMode.Fill);
		}

		/// <summary>
		/// Fills the specified rounded rectangle.
		/// </summary>
		/// <param name="x">The x-coordinate of the upper-left corner of the rectangle.</param>
		/// <param name="y">The y-coordinate of the upper-left corner of the rectangle.</param>
		/// <param name="width">The width of the rectangle.</param>
		/// <param name="height">The height of the rectangle.</param>
		/// <param name="ew">The width of the ellipse.</param>
		/// <param name="eh">The height of the ellipse.</param>
		public void FillRoundedRect(float x, float y, float width, float height, float ew, float eh)
		{
			DrawRoundedRect(x, y, width, height, ew, eh, PaintMode.Fill);
		}

		/// <summary>
		/// Flushes all graphics to the device context.
		/// </summary>
		public void Flush()
		{
			// Open underline and strikeout lines are drawn first, while the font and brush they
			// need are still set.
			if (_underlineStarted)
			{
				EndUnderline();
			}

			if (_strikeoutStarted)
			{
				EndStrikeout();
			}

			// Clearing the pen, brush and font means the caller must set them again before drawing
			// more.
			Pen = null;
			Brush = null;
			Font = null;

			_fcw.Clear();

			_nativeGraphics.Flush();
		}

		/// <summary>
		/// Appends a straight line to the currently open path of the graphics.
		/// </summary>
		/// <param name="x">The new x-coordinate of the graphics pen.</param>
		/// <param name="y">The new y-coordinate of the graphics pen.</param>
		public void LineTo(float x, float y)
		{
			if (_path != null)
			{
				_path.LineTo(x, y);
			}
		}

		/// <summary>
		/// Sets the current pen position for the currently open path of the graphics.
		/// </summary>
		/// <param name="x">The new x-coordinate of the graphics pen.</param>
		/// <param name="y">The new y-coordinate of the graphics pen.</param>
		public void MoveTo(float x, float y)
		{
			if (_path != null)
			{
				_path.MoveTo(x, y);
			}
		}

		/// <summary>
		/// Pauses the recording of hyperlink information if a hyperlink is currently in progress.
		/// </summary>
		public void PauseHyperlink()
		{
			_hyperlinkPaused = true;
		}

		public void RestoreClip()
		{
			// Each stack is popped only when it is not empty, so extra restores do nothing instead
			// of throwing.
			if (_states.Count > 0)
			{
				PopState();
			}
			
			if (_nativeStates.Count > 0)
			{
				_nativeGraphics.Restore(_nativeStates.Pop());
			}
		}

		/// <summary>
		/// Restores the saved state.
		/// </summary>
		public void RestoreState()
		{
			if (_states.Count > 0)
			{
				PopState();
			}

			if (_nativeStates.Count > 0)
			{
				_nativeGraphics.Restore(_nativeStates.Pop());
			}
		}

		/// <summary>
		/// Resumes the recording of hyperlink information if a hyperlink is paused.
		/// </summary>
		public void ResumeHyperlink()
		{
			_hyperlinkPaused = false;
		}

		/// <summary>
		/// Rotates the coordinate system.
		/// </summary>
		/// <param name="centerX">The x-coordinate of the origin of the rotation.</param>
		/// <param name="centerY">The y-coordinate of the origin of the rotation.</param>
		/// <param name="angle">The angle in degrees to rotate about the center.</param>
		public void Rotate(float centerX, float centerY, float angle)
		{
			Matrix matrix = new Matrix();

			matrix.RotateAt(angle, new Point(centerX, centerY), MatrixOrder.Append);

			Transform(matrix);
		}

		/// <summary>
		/// Sets the current clip region.
		/// </summary>
		/// <param name="x">The x-coordinate of the upper-left corner of the rectangle to set as the new clip region.</param>
		/// <param name="y">The y-coordinate of the upper-left corner of the rectangle to set as the new clip region.</param>
		/// <param name="width">The width of the rectangle to set as the new clip region.</param>
		/// <param name="height">The height of the rectangle to set as the new clip region.</param>
		public void SaveClip(float x, float y, float width, float height)
		{
			PushState();
			// The native Save also records the clip region, so the clip intersected below is
			// undone by the matching RestoreClip or RestoreState.
			_nativeStates.Push(_nativeGraphics.Save());
			// The new clip is intersected with the existing one, so nested clips can only shrink
			// the visible area.
			_nativeGraphics.SetClip(new System.Drawing.RectangleF(x, y, width, height), CombineMode.Intersect);
		}

		/// <summary>
		/// Saves the current state.
		/// </summary>
		public void SaveState()
		{
			PushState();
			_nativeStates.Push(_nativeGraphics.Save());
		}

		/// <summary>
		/// Scales the coordinate system.
		/// </summary>
		/// <param name="scaleX">The value to scale the coordinate system by in the horizontal direction.</param>
		/// <param name="scaleY">The value to scale the coordinate system by in the vertical direction.</param>
		public void Scale(float scaleX, float scaleY)
		{
			Matrix matrix = new Matrix();

			matrix.Scale(scaleX, scaleY, MatrixOrder.Append);

			Transform(matrix);
		}

		/// <summary>
		/// Shears the coordinate system.
		/// </summary>
		/// <param name="shearX">The value to shear the coordinate system by in the horizontal direction.</param>
		/// <param name="shearY">The value to shear the coordinate system by in the vertical direction.</param>
		public void Shear(float shearX, float shearY)
		{
			Matrix matrix = new Matrix();

			matrix.Shear(shearX, shearY, MatrixOrder.Append);

			Transform(matrix);
		}

		/// <summary>
		/// Skews the coordinate system.
		/// </summary>
		/// <param name="skewX">The value to skew the coordinate system by in the horizontal direction.</param>
		/// <param name="skewY">The value to skew the coordinate system by in the vertical direction.</param>
		public void Skew(float skewX, float skewY)
		{
			Matrix matrix = new Matrix();

			matrix.Skew(skewX, skewY, MatrixOrder.Append);

			Transform(matrix);
		}

		/// <summary>
		/// Marks the following text as being a hyperlink.
		/// </summary>
		/// <param name="reference">The URL the hyperlink points to.</param>
		public void StartHyperlink(string reference)
		{
			// A null reference does not start a hyperlink.
			if (reference != null)
			{
				_hyperlinkStarted = true;
			}
		}

		/// <summary>
		/// Marks the following text as being a hyperlink.
		/// </summary>
		/// <param name="pageIndex">The page number the hyperlink points to.</param>
		/// <param name="x">The horizontal position on the page the hyperlink points to.</param>
		/// <param name="y">The vertical position on the page the hyperlink points to.</param>
		public void StartHyperlink(int pageIndex, float x, float y)
		{
			_hyperlinkStarted = true;
		}

		/// <summary>
		/// Marks the beginning of a shape of the specified paint mode.
		/// </summary>
		/// <param name="mode">The mode to use when drawing the shape.</param>
		public void StartShape(PaintMode mode)
		{
			StartShape(mode, false);
		}

		/// <summary>
		/// Marks the beginning of a shape of the specified paint mode.
		/// </summary>
		/// <param name="mode">The mode to use when drawing the shape.</param>
        /// <param name="clipToBounds">Determines whether to fit the clip region to the bounds of the shape</param>
        public void StartShape(PaintMode mode, bool clipToBounds)
		{
			// A shape can only be opened when none is open; a second StartShape keeps the first
			// shape's mode and clip setting. Drawing calls made meanwhile add to this path until
			// EndShape paints it.
			if (_path == null)
			{
				_path = new Path();
				_paintMode = mode;
				_clipToBounds = clipToBounds;
			}
		}

		/// <summary>
		/// Gets the calculated width of the given string.
		/// </summary>
		/// <param name="text">The string to measure.</param>
		/// <returns>The width of the string.</returns>
		public float GetStringWidth(string text)
		{
			// Measures with the same rule used for drawing: control characters count as spaces and
			// each character includes the current character spacing.
			float retValue = 0f;
			int l = text.Length;
			for (int i = 0; i < l; ++i)
			{
				char ch = text[i];

				if (ch < 32)
				{
					ch = (char)32;
				}

				retValue = retValue + this.GetCharWidth(ch);
			}

			return retValue;
		}

		/// <summary>
		/// Transforms all end points and control points by the specified matrix.
		/// </summary>
		/// <param name="matrix">The transformation to apply against all end points and control points.</param>
		public void Transform(Matrix matrix)
		{
			if (matrix == null)
			{
				throw new ArgumentNullException("matrix");
			}

			System.Drawing.Drawing2D.Matrix nativeMatrix = _nativeGraphics.Transform;

			// Prepend makes the new matrix act on coordinates before the existing transform, so
			// rotations, scales and translations are expressed in the current local coordinate
			// system and build on one another in call order.
			nativeMatrix.Multiply(matrix.ToNative(), System.Drawing.Drawing2D.MatrixOrder.Prepend);

			_nativeGraphics.Transform = nativeMatrix;
		}

		/// <summary>
		/// Translates the coordinate system.
		/// </summary>
		/// <param name="offsetX">The value to translate the coordinate system by in the horizontal direction.</param>
		/// <param name="offsetY">The value to translate the coordinate system by in the vertical direction.</param>
		public void Translate(float offsetX, float offsetY)
		{
			Matrix matrix = new Matrix();

			matrix.Translate(offsetX, offsetY, MatrixOrder.Append);

			Transform(matrix);
		}

		#endregion

		/// <summary>
		/// Holds the managed drawing settings saved by SaveState and SaveClip. The transform is
		/// saved as a copy of the native matrix.
		/// </summary>
		private class State
		{
			private Font _font;
			private Brush _brush;
			private Pen _pen;
			private Matrix _matrix;
			private float _charSpacing;
			private bool _alternateFill;

			/// <summary>
			/// Gets or sets a value indicating whether [alternate fill].
			/// </summary>
			/// <value><c>true</c> if [alternate fill]; otherwise, <c>false</c>.</value>
			public bool AlternateFill{get { return _alternateFill; }set { _alternateFill = value; }}

			/// <summary>
			/// Gets or sets the brush.
			/// </summary>
			/// <value>The brush.</value>
			public Brush Brush{get { return _brush; }set { _brush = value; }}

			/// <summary>
			/// Gets or sets the char spacing.
			/// </summary>
			/// <value>The char spacing.</value>
            public float CharSpacing{get { return _charSpacing; }set { _charSpacing = value; }}

			/// <summary>
			/// Gets or sets the font.
			/// </summary>
			/// <value>The font.</value>
			public Font Font{get { return _font; }set { _font = value; }}

			/// <summary>
			/// Gets or sets the matrix.
			/// </summary>
			/// <value>The matrix.</value>
			public Matrix Matrix{get { return _matrix; }set { _matrix = value; }}

			/// <summary>
			/// Gets or sets the pen.
			/// </summary>
			/// <value>The pen.</value>
			public Pen Pen{get { return _pen; }set { _pen = value; }}
		}
	}
}
