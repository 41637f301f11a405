// Stand-in for the text-drawing parameters of the absent control framework (DrawStringParameters,
// TextOrientationInfo, GdiDrawStringFlags) and the DrawUtility members the grid exporter and the dock's menu
// items call: unit conversion, alpha levels, string measuring and drawing (with rotation), image copies.
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace Infragistics.Win
{
	public enum TextFlowDirection { Horizontal = 0, Vertical }

	[Flags]
	public enum GdiDrawStringFlags { None = 0, GDIPlus = 1, NoClip = 2 }

	/// <summary>The angle and flow of a text.</summary>
	public class TextOrientationInfo
	{
		public static readonly TextOrientationInfo Horizontal = new TextOrientationInfo(0, TextFlowDirection.Horizontal);
		public TextOrientationInfo(int degrees, TextFlowDirection flowDirection) { Degrees = degrees; FlowDirection = flowDirection; }
		public int Degrees { get; private set; }
		public TextFlowDirection FlowDirection { get; private set; }
		public override bool Equals(object obj) { TextOrientationInfo o = obj as TextOrientationInfo; return o != null && o.Degrees == Degrees && o.FlowDirection == FlowDirection; }
		public override int GetHashCode() { return Degrees ^ ((int)FlowDirection << 16); }
	}

	/// <summary>What DrawUtility.DrawString draws.</summary>
	public struct DrawStringParameters
	{
		public DrawStringParameters(Graphics graphics, string text, Font font, Brush brush, RectangleF rect, StringFormat format, GdiDrawStringFlags flags, TextOrientationInfo orientation)
		{ Graphics = graphics; Text = text; Font = font; Brush = brush; Rect = rect; Format = format; Flags = flags; Orientation = orientation ?? TextOrientationInfo.Horizontal; }
		public Graphics Graphics { get; set; }
		public string Text { get; set; }
		public Font Font { get; set; }
		public Brush Brush { get; set; }
		public RectangleF Rect { get; set; }
		public StringFormat Format { get; set; }
		public GdiDrawStringFlags Flags { get; set; }
		public TextOrientationInfo Orientation { get; set; }
	}

	/// <summary>Colour comparison.</summary>
	public static class ColorSelector
	{
		public static bool IsSameColor(Color a, Color b) { return a.ToArgb() == b.ToArgb(); }
	}

	public partial class DrawUtility
	{
		/// <summary>
		/// This stub assumes a fixed 96 pixels per inch and ignores the horizontal flag, while the
		/// library converts with the screen's resolution in the named direction.
		/// </summary>
		public static float PixelsToPoints(float pixels, bool horizontal) { return pixels * 72f / 96f; }
		public static float PointsToPixels(float points, bool horizontal) { return points * 96f / 72f; }

		/// <summary>The alpha (0-255) an appearance's alpha setting gives.</summary>
		public static short GetAlphaLevel(AlphaBlendMode mode, Alpha alpha, int alphaLevel)
		{
			if (mode == AlphaBlendMode.Disabled) return 255;
			switch (alpha) { case Alpha.Transparent: return 0; case Alpha.UseAlphaLevel: return (short)Math.Max(0, Math.Min(255, alphaLevel)); default: return 255; }
		}

		public static Color GetAlphaBlendColor(Color color, byte alpha) { return Color.FromArgb(alpha, color); }

		public static void DrawString(Graphics graphics, string text, Font font, Brush brush, RectangleF rect, StringFormat format) { graphics.DrawString(text, font, brush, rect, format); }
		public static SizeF MeasureString(Graphics graphics, string text, Font font, PointF origin, StringFormat format) { return graphics.MeasureString(text, font, origin, format); }

		/// <summary>Draws the text in the rectangle, rotated by the orientation's degrees about the rectangle's centre.</summary>
		public static void DrawString(ref DrawStringParameters p)
		{
			if (p.Graphics == null || string.IsNullOrEmpty(p.Text)) return;
			int deg = p.Orientation == null ? 0 : p.Orientation.Degrees;
			if (deg == 0) { p.Graphics.DrawString(p.Text, p.Font, p.Brush, p.Rect, p.Format); return; }
			GraphicsState state = p.Graphics.Save();
			try
			{
				PointF c = new PointF(p.Rect.X + p.Rect.Width / 2, p.Rect.Y + p.Rect.Height / 2);
				p.Graphics.TranslateTransform(c.X, c.Y);
				p.Graphics.RotateTransform(-deg);
				bool swap = Math.Abs(deg) % 180 == 90;
				SizeF s = swap ? new SizeF(p.Rect.Height, p.Rect.Width) : p.Rect.Size;
				p.Graphics.DrawString(p.Text, p.Font, p.Brush, new RectangleF(-s.Width / 2, -s.Height / 2, s.Width, s.Height), p.Format);
			}
			finally { p.Graphics.Restore(state); }
		}

		/// <summary>Measures the (rotated) text: its size, the area it needs and the corners of the rotated text box.</summary>
		public static void GetRotatedTextInfo(ref DrawStringParameters p, out SizeF maxTextSize, out SizeF totalTextAreaSize, out RectangleF textBounds, out SizeF textSize, out PointF[] rotatedPoints)
		{
			int deg = p.Orientation == null ? 0 : p.Orientation.Degrees;
			double rad = deg * Math.PI / 180;
			bool swap = Math.Abs(deg) % 180 == 90;
			maxTextSize = swap ? new SizeF(p.Rect.Height, p.Rect.Width) : p.Rect.Size;
			textSize = p.Graphics == null ? SizeF.Empty : p.Graphics.MeasureString(p.Text ?? string.Empty, p.Font, (int)Math.Max(1, maxTextSize.Width), p.Format);
			float cos = (float)Math.Abs(Math.Cos(rad)), sin = (float)Math.Abs(Math.Sin(rad));
			totalTextAreaSize = new SizeF(textSize.Width * cos + textSize.Height * sin, textSize.Width * sin + textSize.Height * cos);
			PointF c = new PointF(p.Rect.X + p.Rect.Width / 2, p.Rect.Y + p.Rect.Height / 2);
			textBounds = new RectangleF(c.X - totalTextAreaSize.Width / 2, c.Y - totalTextAreaSize.Height / 2, totalTextAreaSize.Width, totalTextAreaSize.Height);
			PointF[] corners = { new PointF(-textSize.Width / 2, -textSize.Height / 2), new PointF(textSize.Width / 2, -textSize.Height / 2), new PointF(textSize.Width / 2, textSize.Height / 2), new PointF(-textSize.Width / 2, textSize.Height / 2) };
			rotatedPoints = new PointF[4];
			for (int i = 0; i < 4; i++)
				rotatedPoints[i] = new PointF(c.X + (float)(corners[i].X * Math.Cos(-rad) - corners[i].Y * Math.Sin(-rad)), c.Y + (float)(corners[i].X * Math.Sin(-rad) + corners[i].Y * Math.Cos(-rad)));
		}

		/// <summary>Draws the appearance's background image into rect.</summary>
		public static void DrawImageBackground(Graphics graphics, ref AppearanceData appearance, AlphaBlendMode alphaBlendMode, Rectangle rect, object reserved1, Rectangle invalidRect, object reserved2, bool enabled)
		{
			UIElementDrawParams dp = new UIElementDrawParams(); dp.Graphics = graphics;
			dp.DrawImageBackground(ref appearance, rect, invalidRect, enabled);
		}

		/// <summary>A copy of the image at the given size, drawn through the attributes.</summary>
		public static Image CopyImage(Image image, ImageAttributes attributes, Size size)
		{
			if (image == null) return null;
			if (size.IsEmpty) size = image.Size;
			Bitmap b = new Bitmap(size.Width, size.Height);
			using (Graphics g = Graphics.FromImage(b))
				g.DrawImage(image, new Rectangle(Point.Empty, size), 0, 0, image.Width, image.Height, GraphicsUnit.Pixel, attributes);
			return b;
		}
	}
}
