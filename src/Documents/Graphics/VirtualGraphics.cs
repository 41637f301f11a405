/*
 * Implements IGraphics for measuring only: every clip, path, shape, image and transform call is
 * empty, so what remains is font selection, character and string widths, a text cursor, a state
 * stack and hyperlink flags. Setting Font looks up TrueType data in a dictionary keyed by name and
 * style, which the caller may share between instances, and derives ascent, descent, height and a
 * bold widening factor. GetCharWidth converts glyph widths, given in thousandths of the font size,
 * into points. GetStringWidth sums those widths, and DrawString only moves the cursor by that sum.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace Infragistics.Documents.Graphics
{
	/// <summary>
	/// The graphics the layout measures with: it paints nothing, but measures text with the same
	/// TrueType data the PDF and XPS writers use, so the layout and the published pages agree.
	/// Fonts are read once per name and style into the report's shared cache.
	/// </summary>
	internal class VirtualGraphics : IGraphics
	{
		/// <summary>
		/// Snapshot pushed by SaveState; it does not hold the text position, the hyperlink flags or
		/// AlternateFill, so RestoreState leaves those as they are.
		/// </summary>
		private class State
		{
			public Brush Brush;
			public Pen Pen;
			public Font Font;
			public float CharSpacing;
		}

		/// <summary>
		/// Cache keyed by font name and style; a null value records a font whose stream was null,
		/// so that font is not read again.
		/// </summary>
		private Dictionary<TTF.FontHashKey, TTF.Font> _fonts;
		private Stack<State> _states;
		private Brush _brush;
		private Pen _pen;
		private Font _font;
		/// <summary>
		/// Null when there is no usable font data; in that case the fallback proportions and a
		/// glyph width of 500 are used.
		/// </summary>
		private TTF.Font _ttFont;
		private float _fontAscent;
		private float _fontDescent;
		private float _fontHeight;
		/// <summary>
		/// 1 for normal text; 1.15 when bold is requested from a face that has no bold.
		/// </summary>
		private float _boldFactor;
		private float _charSpacing;
		private bool _alternateFill;
		private float _posX;
		private float _posY;
		private bool _hyperlinkStarted;
		private bool _hyperlinkPaused;

		public VirtualGraphics(Dictionary<TTF.FontHashKey, TTF.Font> fonts)
		{
			// A null argument gives this instance a private cache instead of a shared one.
			_fonts = fonts ?? new Dictionary<TTF.FontHashKey, TTF.Font>();
			_states = new Stack<State>();
			_alternateFill = true;
			_boldFactor = 1.0f;
		}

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

		public Font Font
		{
			get { return _font; }
			set
			{
				// All derived metrics are reset first, so a null font leaves zeros: FontMetrics
				// then reports zeros and GetCharWidth returns 0.
				_font = value;
				_ttFont = null;
				_fontAscent = _fontDescent = _fontHeight = 0;
				_boldFactor = 1.0f;
				if (_font == null)
					return;

				// Reads and caches the font data the first time this name and style are seen.
				_ttFont = GetTrueType(_font);
				if (_ttFont != null && !_ttFont.Corrupted)
				{
					// The TrueType values are multiplied by the point size; for example, a
					// 12-point font with Ascent 0.75 gets an ascent of 9 points.
					_fontAscent = _font.Size * _ttFont.Ascent;
					_fontDescent = _font.Size * _ttFont.Descent;
					_fontHeight = _font.Size * _ttFont.Height;
					// A bold request on a face without bold is drawn 15% wider.
					if ((_font.Style & FontStyle.Bold) == FontStyle.Bold && (_ttFont.Style & FontStyle.Bold) != FontStyle.Bold)
						_boldFactor = 1.15f;
				}
				else
				{
					// No font data: the usual proportions of a sans-serif face.
					_ttFont = null;
					// Also used for a corrupted font, after _ttFont is cleared; a 10-point font
					// gets an ascent of 9, a descent of 2 and a height of 11.5.
					_fontAscent = _font.Size * 0.9f;
					_fontDescent = _font.Size * 0.2f;
					_fontHeight = _font.Size * 1.15f;
				}
			}
		}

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

		public Point TextPosition
		{
			get { return new Point(_posX, _posY); }
			set
			{
				_posX = value.X;
				_posY = value.Y;
			}
		}

		public Matrix Transformation
		{
			// A fresh Matrix on each read, because the transform calls below record nothing.
			get { return new Matrix(); }
		}

		public float GetCharWidth(char ch)
		{
			if (_font == null)
				return 0.0f;
			// Control characters are measured as spaces.
			if (ch < ' ')
				ch = ' ';
			// For a 10-point font with glyph width 556, the result is 10 × 1 × 556 / 1000 = 5.56
			// points plus CharSpacing; with synthetic bold it is 6.394, and with the fallback
			// width of 500 it is 5.
			float width = _ttFont != null ? _ttFont.GlyphWidth(ch) : 500;
			return _font.Size * _boldFactor * width / 1000.0f + _charSpacing;
		}

		public float GetStringWidth(string text)
		{
			// Empty text gives 0; n characters add CharSpacing n times.
			float width = 0.0f;
			foreach (char ch in text)
				width += GetCharWidth(ch);
			return width;
		}

		public void DrawSpacing(float width)
		{
			// Moves only X; Y stays where it is.
			_posX += width;
		}

		public void DrawString(string text)
		{
			DrawString(_posX, _posY, text);
		}

		public void DrawString(float x, float y, string text)
		{
			if (text == null)
				throw new ArgumentNullException("text");
			// The cursor ends after the text; for example, x = 72 with a measured width of 30
			// leaves X at 102, and Y becomes the given y.
			_posX = x + GetStringWidth(text);
			_posY = y;
		}

		public void AddHyperlinkArea(float x, float y, float width, float height)
		{
		}

		public void StartHyperlink(string reference)
		{
			// A null reference leaves the started flag unchanged.
			if (reference != null)
				_hyperlinkStarted = true;
		}

		public void StartHyperlink(int pageIndex, float x, float y)
		{
			_hyperlinkStarted = true;
		}

		public void EndHyperlink()
		{
			// Ending a link also clears the pause, so the next link starts unpaused.
			_hyperlinkStarted = false;
			_hyperlinkPaused = false;
		}

		public void PauseHyperlink()
		{
			_hyperlinkPaused = true;
		}

		public void ResumeHyperlink()
		{
			_hyperlinkPaused = false;
		}

		public void SaveState()
		{
			// Brush, pen and font are saved as references, not copies.
			State state = new State();
			state.Brush = _brush;
			state.Pen = _pen;
			state.Font = _font;
			state.CharSpacing = _charSpacing;
			_states.Push(state);
		}

		public void RestoreState()
		{
			// A restore with nothing saved is ignored instead of throwing.
			if (_states.Count == 0)
				return;
			State state = _states.Pop();
			_brush = state.Brush;
			_pen = state.Pen;
			// Only a different font goes through the setter, so metrics and the TrueType lookup
			// are redone only when the font actually changes.
			if (_font != state.Font)
				Font = state.Font;
			_charSpacing = state.CharSpacing;
		}

		public void SaveClip(float x, float y, float width, float height)
		{
			SaveState();
		}

		public void RestoreClip()
		{
			RestoreState();
		}

		public void Flush()
		{
			// Drops every saved state and resets brush, pen and font; the font setter zeroes the
			// metrics. The text position and hyperlink flags are kept.
			_states.Clear();
			Pen = null;
			Brush = null;
			Font = null;
		}

		/// <summary>
		/// The font's TrueType data, read from the font's source once per name and style.
		/// </summary>
		private TTF.Font GetTrueType(Font font)
		{
			// Size is not part of the key because the setter scales the metrics by size; one entry
			// serves every size of a name and style.
			TTF.FontHashKey key = new TTF.FontHashKey(font.Name, font.Style);
			TTF.Font ttFont;
			if (_fonts.TryGetValue(key, out ttFont))
				return ttFont;

			// Null or corrupted data is cached like good data; the setter checks Corrupted on each
			// use.
			MemoryStream data = font.ToStream();
			ttFont = data != null ? new TTF.Font(data) : null;
			_fonts.Add(key, ttFont);
			return ttFont;
		}

		// Painting does nothing while measuring.

		public void ClipArc(float x, float y, float width, float height, float startAngle, float endAngle)
		{
		}

		public void ClipBeziers(Point[] points)
		{
		}

		public void ClipChord(float x, float y, float width, float height, float startAngle, float endAngle)
		{
		}

		public void ClipClosedCurve(Point[] points, float tension)
		{
		}

		public void ClipEllipse(float x, float y, float width, float height)
		{
		}

		public void ClipPie(float x, float y, float width, float height, float startAngle, float endAngle)
		{
		}

		public void ClipPolygon(Point[] points)
		{
		}

		public void ClipRectangle(float x, float y, float width, float height)
		{
		}

		public void ClipRoundedRect(float x, float y, float width, float height, float ew, float eh)
		{
		}

		public void ClosePath()
		{
		}

		public void CurveTo(float x1, float y1, float x2, float y2, float x3, float y3)
		{
		}

		public void DrawArc(float x, float y, float width, float height, float startAngle, float endAngle)
		{
		}

		public void DrawArc(float x, float y, float width, float height, float startAngle, float endAngle, PaintMode mode)
		{
		}

		public void DrawBezier(float x1, float y1, float x2, float y2, float x3, float y3, float x4, float y4)
		{
		}

		public void DrawBeziers(Point[] points)
		{
		}

		public void DrawBeziers(Point[] points, PaintMode mode)
		{
		}

		public void DrawChord(float x, float y, float width, float height, float startAngle, float endAngle)
		{
		}

		public void DrawChord(float x, float y, float width, float height, float startAngle, float endAngle, PaintMode mode)
		{
		}

		public void DrawClosedCurve(Point[] points, float tension)
		{
		}

		public void DrawClosedCurve(Point[] points, float tension, PaintMode mode)
		{
		}

		public void DrawCurve(Point[] points, float tension)
		{
		}

		public void DrawEllipse(float x, float y, float width, float height)
		{
		}

		public void DrawEllipse(float x, float y, float width, float height, PaintMode mode)
		{
		}

		public void DrawImage(Image image, float x, float y, float width, float height)
		{
		}

		public void DrawImage(Image image, float x, float y, float width, float height, Color transparentColor)
		{
		}

		public void DrawImage(Image image, float x, float y, float width, float height, float alpha)
		{
		}

		public void DrawImage(Image image, float x, float y, float width, float height, Color transparentColor, float alpha)
		{
		}

		public void DrawLine(float x1, float y1, float x2, float y2)
		{
		}

		public void DrawLines(Point[] points)
		{
		}

		public void DrawPie(float x, float y, float width, float height, float startAngle, float endAngle)
		{
		}

		public void DrawPie(float x, float y, float width, float height, float startAngle, float endAngle, PaintMode mode)
		{
		}

		public void DrawPolygon(Point[] points)
		{
		}

		public void DrawPolygon(Point[] points, PaintMode mode)
		{
		}

		public void DrawRectangle(float x, float y, float width, float height)
		{
		}

		public void DrawRectangle(float x, float y, float width, float height, PaintMode mode)
		{
		}

		public void DrawRoundedRect(float x, float y, float width, float height, float ew, float eh)
		{
		}

		public void DrawRoundedRect(float x, float y, float width, float height, float ew, float eh, PaintMode mode)
		{
		}

		public void EndShape()
		{
		}

		public void FillArc(float x, float y, float width, float height, float startAngle, float endAngle)
		{
		}

		public void FillBeziers(Point[] points)
		{
		}

		public void FillChord(float x, float y, float width, float height, float startAngle, float endAngle)
		{
		}

		public void FillClosedCurve(Point[] points, float tension)
		{
		}

		public void FillEllipse(float x, float y, float width, float height)
		{
		}

		public void FillPie(float x, float y, float width, float height, float startAngle, float endAngle)
		{
		}

		public void FillPolygon(Point[] points)
		{
		}

		public void FillRectangle(float x, float y, float width, float height)
		{
		}

		public void FillRoundedRect(float x, float y, float width, float height, float ew, float eh)
		{
		}

		public void LineTo(float x, float y)
		{
		}

		public void MoveTo(float x, float y)
		{
		}

		public void Rotate(float centerX, float centerY, float angle)
		{
		}

		public void Scale(float scaleX, float scaleY)
		{
		}

		public void Shear(float shearX, float shearY)
		{
		}

		public void Skew(float skewX, float skewY)
		{
		}

		public void StartShape(PaintMode mode)
		{
		}

		public void StartShape(PaintMode mode, bool clipToBounds)
		{
		}

		/// <summary>
		/// Because Transform, Translate and the other transform calls do nothing, TextPosition and
		/// the measured widths stay in the coordinates the caller passes in.
		/// </summary>
		public void Transform(Matrix matrix)
		{
		}

		public void Translate(float offsetX, float offsetY)
		{
		}

	}
}
