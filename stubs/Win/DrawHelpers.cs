// Stand-in drawing helpers of the absent Infragistics.Win control framework: plain GDI+ fills (solid and
// gradient), borders and text, used by the element stand-ins to draw a resolved appearance.
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Infragistics.Win
{
	internal static class DrawUtilityStandIn
	{
		internal static int BorderWidth(UIElementBorderStyle style)
		{
			switch (style)
			{
				case UIElementBorderStyle.None: case UIElementBorderStyle.Default: return 0;
				case UIElementBorderStyle.Inset: case UIElementBorderStyle.Raised: case UIElementBorderStyle.Etched: case UIElementBorderStyle.Rounded4Thick: return 2;
				default: return 1;
			}
		}

		internal static void FillBack(Graphics g, Rectangle rect, ref AppearanceData app)
		{
			if (rect.Width <= 0 || rect.Height <= 0 || !app.HasPropertyBeenSet(AppearancePropFlags.BackColor)) return;
			if (app.BackColorAlpha == Alpha.Transparent) return;
			Color c1 = app.BackColor;
			if (c1.IsEmpty || c1.A == 0 && !app.HasPropertyBeenSet(AppearancePropFlags.BackColor2)) return;
			Color c2 = app.HasPropertyBeenSet(AppearancePropFlags.BackColor2) && !app.BackColor2.IsEmpty ? app.BackColor2 : c1;
			if (app.BackColorAlpha == Alpha.UseAlphaLevel && app.AlphaLevel > 0)
			{
				c1 = Color.FromArgb(Math.Min(255, app.AlphaLevel), c1); c2 = Color.FromArgb(Math.Min(255, app.AlphaLevel), c2);
			}
			GradientStyle gs = app.BackGradientStyle;
			if (gs == GradientStyle.Default || gs == GradientStyle.None || c1 == c2)
			{
				using (SolidBrush b = new SolidBrush(c1)) g.FillRectangle(b, rect);
				return;
			}
			LinearGradientMode mode = LinearGradientMode.Vertical;
			switch (gs)
			{
				case GradientStyle.Horizontal: case GradientStyle.HorizontalBump: mode = LinearGradientMode.Horizontal; break;
				case GradientStyle.ForwardDiagonal: mode = LinearGradientMode.ForwardDiagonal; break;
				case GradientStyle.BackwardDiagonal: mode = LinearGradientMode.BackwardDiagonal; break;
			}
			if (gs == GradientStyle.Circular || gs == GradientStyle.Elliptical || gs == GradientStyle.Rectangular)
			{
				using (GraphicsPath path = new GraphicsPath())
				{
					if (gs == GradientStyle.Rectangular) path.AddRectangle(rect); else path.AddEllipse(rect);
					using (SolidBrush back = new SolidBrush(c2)) g.FillRectangle(back, rect);
					using (PathGradientBrush pb = new PathGradientBrush(path)) { pb.CenterColor = c1; pb.SurroundColors = new Color[] { c2 }; g.FillRectangle(pb, rect); }
				}
				return;
			}
			using (LinearGradientBrush lb = new LinearGradientBrush(rect, c1, c2, mode)) g.FillRectangle(lb, rect);
		}

		internal static void DrawBorder(Graphics g, Rectangle rect, UIElementBorderStyle style, Border3DSide sides, Color color)
		{
			if (rect.Width <= 0 || rect.Height <= 0) return;
			switch (style)
			{
				case UIElementBorderStyle.None: case UIElementBorderStyle.Default: return;
				case UIElementBorderStyle.Inset: ControlPaint.DrawBorder3D(g, rect, Border3DStyle.Sunken, sides); return;
				case UIElementBorderStyle.Raised: ControlPaint.DrawBorder3D(g, rect, Border3DStyle.Raised, sides); return;
				case UIElementBorderStyle.InsetSoft: ControlPaint.DrawBorder3D(g, rect, Border3DStyle.SunkenOuter, sides); return;
				case UIElementBorderStyle.RaisedSoft: ControlPaint.DrawBorder3D(g, rect, Border3DStyle.RaisedInner, sides); return;
				case UIElementBorderStyle.Etched: ControlPaint.DrawBorder3D(g, rect, Border3DStyle.Etched, sides); return;
			}
			using (Pen p = new Pen(color))
			{
				if (style == UIElementBorderStyle.Dotted) p.DashStyle = DashStyle.Dot;
				else if (style == UIElementBorderStyle.Dashed) p.DashStyle = DashStyle.Dash;
				int r = rect.Right - 1, b = rect.Bottom - 1;
				if ((sides & Border3DSide.Top) != 0) g.DrawLine(p, rect.X, rect.Y, r, rect.Y);
				if ((sides & Border3DSide.Bottom) != 0) g.DrawLine(p, rect.X, b, r, b);
				if ((sides & Border3DSide.Left) != 0) g.DrawLine(p, rect.X, rect.Y, rect.X, b);
				if ((sides & Border3DSide.Right) != 0) g.DrawLine(p, r, rect.Y, r, b);
			}
		}

		internal static void DrawText(Graphics g, Rectangle rect, string text, Font font, ref AppearanceData app, bool wrap)
		{
			if (string.IsNullOrEmpty(text) || rect.Width <= 0 || rect.Height <= 0) return;
			Font own = app.CreateFont(font);
			try
			{
				using (StringFormat sf = new StringFormat())
				{
					sf.Alignment = app.TextHAlign == HAlign.Center ? StringAlignment.Center : app.TextHAlign == HAlign.Right ? StringAlignment.Far : StringAlignment.Near;
					sf.LineAlignment = app.TextVAlign == VAlign.Top ? StringAlignment.Near : app.TextVAlign == VAlign.Bottom ? StringAlignment.Far : StringAlignment.Center;
					if (!wrap) sf.FormatFlags |= StringFormatFlags.NoWrap;
					sf.Trimming = StringTrimming.EllipsisCharacter;
					sf.HotkeyPrefix = System.Drawing.Text.HotkeyPrefix.Show;
					Color fore = app.HasPropertyBeenSet(AppearancePropFlags.ForeColor) && !app.ForeColor.IsEmpty ? app.ForeColor : SystemColors.ControlText;
					using (SolidBrush b = new SolidBrush(fore)) g.DrawString(text, own ?? font ?? Control.DefaultFont, b, rect, sf);
				}
			}
			finally { if (own != null) own.Dispose(); }
		}

		/// <summary>Where an image of the given size goes inside rect for the alignment.</summary>
		internal static Rectangle AlignImage(Rectangle rect, Size size, HAlign h, VAlign v)
		{
			int w = Math.Min(size.Width, rect.Width), hh = Math.Min(size.Height, rect.Height);
			int x = h == HAlign.Left ? rect.X : h == HAlign.Right ? rect.Right - w : rect.X + (rect.Width - w) / 2;
			int y = v == VAlign.Top ? rect.Y : v == VAlign.Bottom ? rect.Bottom - hh : rect.Y + (rect.Height - hh) / 2;
			return new Rectangle(x, y, w, hh);
		}
	}
}

