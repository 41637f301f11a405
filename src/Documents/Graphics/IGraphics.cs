/*
 * Declares the drawing surface: current brush, pen, font, character spacing and text position,
 * plus clipping, path building, stroking and filling of shapes, images, text output and
 * measurement, hyperlink areas and transforms. Draw, fill and text calls use the Pen, Brush or
 * Font set beforehand. SaveState and RestoreState, and SaveClip and RestoreClip, work as pairs. In
 * VirtualGraphics, DrawString moves TextPosition to the end of the measured text, RestoreState
 * pops what SaveState pushed, and EndHyperlink clears both hyperlink flags.
 */
using System;

namespace Infragistics.Documents.Graphics
{
	/// <summary>
	/// Drawing surface the report's areas paint on, in points with the origin at the top-left:
	/// the GDI+ adapter, the PDF and XPS page graphics, a canvas and the measuring graphics
	/// implement it.
	/// </summary>
	public interface IGraphics
	{
		/// <summary>
		/// Only stored by VirtualGraphics, which starts it as true.
		/// </summary>
		bool AlternateFill { get; set; }
		Brush Brush { get; set; }
		float CharSpacing { get; set; }
		Font Font { get; set; }
		/// <summary>
		/// Read-only and derived from Font; VirtualGraphics scales the TrueType ascent, descent and
		/// height by the font size and builds a new instance on each read.
		/// </summary>
		FontMetrics FontMetrics { get; }
		/// <summary>
		/// Both flags are read-only and change only through StartHyperlink, PauseHyperlink,
		/// ResumeHyperlink and EndHyperlink.
		/// </summary>
		bool HyperlinkPaused { get; }
		bool HyperlinkStarted { get; }
		Pen Pen { get; set; }
		/// <summary>
		/// Where the coordinate-free DrawString begins; DrawString and DrawSpacing move it forward.
		/// </summary>
		Point TextPosition { get; set; }
		/// <summary>
		/// Read-only; VirtualGraphics returns a new Matrix on every read, so changing the result
		/// does not change the graphics.
		/// </summary>
		Matrix Transformation { get; }

		void AddHyperlinkArea(float x, float y, float width, float height);
		/// <summary>
		/// Width in points; VirtualGraphics adds CharSpacing to each character's glyph width.
		/// </summary>
		float GetCharWidth(char ch);
		void ClipArc(float x, float y, float width, float height, float startAngle, float endAngle);
		void ClipBeziers(Point[] points);
		void ClipChord(float x, float y, float width, float height, float startAngle, float endAngle);
		void ClipClosedCurve(Point[] points, float tension);
		void ClipEllipse(float x, float y, float width, float height);
		void ClipPie(float x, float y, float width, float height, float startAngle, float endAngle);
		void ClipPolygon(Point[] points);
		void ClipRectangle(float x, float y, float width, float height);
		void ClipRoundedRect(float x, float y, float width, float height, float ew, float eh);
		void ClosePath();
		void CurveTo(float x1, float y1, float x2, float y2, float x3, float y3);
		void DrawArc(float x, float y, float width, float height, float startAngle, float endAngle);
		/// <summary>
		/// Overloads that take a PaintMode stroke, fill, do both, or clip with the same shape in
		/// one call.
		/// </summary>
		void DrawArc(float x, float y, float width, float height, float startAngle, float endAngle, PaintMode mode);
		void DrawBezier(float x1, float y1, float x2, float y2, float x3, float y3, float x4, float y4);
		void DrawBeziers(Point[] points);
		void DrawBeziers(Point[] points, PaintMode mode);
		void DrawChord(float x, float y, float width, float height, float startAngle, float endAngle);
		void DrawChord(float x, float y, float width, float height, float startAngle, float endAngle, PaintMode mode);
		void DrawClosedCurve(Point[] points, float tension);
		void DrawClosedCurve(Point[] points, float tension, PaintMode mode);
		void DrawCurve(Point[] points, float tension);
		void DrawEllipse(float x, float y, float width, float height);
		void DrawEllipse(float x, float y, float width, float height, PaintMode mode);
		void DrawImage(Image image, float x, float y, float width, float height);
		/// <summary>
		/// transparentColor and alpha are passed separately or together through the four overloads;
		/// VirtualGraphics ignores all of them.
		/// </summary>
		void DrawImage(Image image, float x, float y, float width, float height, Color transparentColor);
		void DrawImage(Image image, float x, float y, float width, float height, float alpha);
		void DrawImage(Image image, float x, float y, float width, float height, Color transparentColor, float alpha);
		void DrawLine(float x1, float y1, float x2, float y2);
		void DrawLines(Point[] points);
		void DrawPie(float x, float y, float width, float height, float startAngle, float endAngle);
		void DrawPie(float x, float y, float width, float height, float startAngle, float endAngle, PaintMode mode);
		void DrawPolygon(Point[] points);
		void DrawPolygon(Point[] points, PaintMode mode);
		void DrawRectangle(float x, float y, float width, float height);
		void DrawRectangle(float x, float y, float width, float height, PaintMode mode);
		void DrawRoundedRect(float x, float y, float width, float height, float ew, float eh);
		void DrawRoundedRect(float x, float y, float width, float height, float ew, float eh, PaintMode mode);
		/// <summary>
		/// Moves the text position forward by width without painting anything.
		/// </summary>
		void DrawSpacing(float width);
		/// <summary>
		/// Draws at the current TextPosition; the overload with x and y moves the position there
		/// first.
		/// </summary>
		void DrawString(string text);
		void DrawString(float x, float y, string text);
		void EndHyperlink();
		void EndShape();
		void FillArc(float x, float y, float width, float height, float startAngle, float endAngle);
		void FillBeziers(Point[] points);
		void FillChord(float x, float y, float width, float height, float startAngle, float endAngle);
		void FillClosedCurve(Point[] points, float tension);
		void FillEllipse(float x, float y, float width, float height);
		void FillPie(float x, float y, float width, float height, float startAngle, float endAngle);
		void FillPolygon(Point[] points);
		void FillRectangle(float x, float y, float width, float height);
		void FillRoundedRect(float x, float y, float width, float height, float ew, float eh);
		void Flush();
		void LineTo(float x, float y);
		void MoveTo(float x, float y);
		void PauseHyperlink();
		void RestoreClip();
		void RestoreState();
		void ResumeHyperlink();
		void Rotate(float centerX, float centerY, float angle);
		/// <summary>
		/// VirtualGraphics ignores the rectangle and only calls SaveState, so RestoreClip and
		/// RestoreState pop the same stack and must be nested in the reverse order of their saves.
		/// </summary>
		void SaveClip(float x, float y, float width, float height);
		void SaveState();
		void Scale(float scaleX, float scaleY);
		void Shear(float shearX, float shearY);
		void Skew(float skewX, float skewY);
		/// <summary>
		/// One overload targets a reference string, the other a page index with a point on that
		/// page; VirtualGraphics does not start a link when the reference is null.
		/// </summary>
		void StartHyperlink(string reference);
		void StartHyperlink(int pageIndex, float x, float y);
		void StartShape(PaintMode mode);
		void StartShape(PaintMode mode, bool clipToBounds);
		/// <summary>
		/// In VirtualGraphics this is the sum of GetCharWidth over the characters, so each
		/// character adds CharSpacing once.
		/// </summary>
		float GetStringWidth(string text);
		void Transform(Matrix matrix);
		void Translate(float offsetX, float offsetY);
	}
}
