using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace NorvaVio
{
	/// <summary>
	/// The small borderless window the sliders show next to the cursor while dragging: a rounded
	/// gradient box with the current value as text. The sliders create one per drag, set its
	/// look, then Show, move and SetText it, and Close it on release.
	/// </summary>
	public class ToolTipWin : Form
	{
		private string text = "";
		private float winOpacity = 1.0f;

		public ToolTipWin(int width, int height)
		{
			this.FormBorderStyle = FormBorderStyle.None;
			this.StartPosition = FormStartPosition.Manual;
			this.ShowInTaskbar = false;
			this.TopMost = true;
			this.Font = new Font("Arial Narrow", 7);
			this.SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint, true);
			this.Size = new Size(width, height);
		}

		public Color GradientColor { get; set; } = Color.LightYellow;
		public Color BorderColor { get; set; } = Color.DarkGray;
		public Color TextColor { get; set; } = Color.DarkGray;
		public int BorderWidth { get; set; } = 1;
		public int RoundRadius { get; set; } = 7;
		public int Angle { get; set; } = 135;
		public int GradColorDiff { get; set; } = 32;

		/// <summary>
		/// The window opacity, 0 to 1.
		/// </summary>
		public float WinOpacity
		{
			get
			{
				return winOpacity;
			}
			set
			{
				winOpacity = value;
				this.Opacity = value;
			}
		}

		/// <summary>
		/// Sets the text shown and repaints.
		/// </summary>
		public void SetText(string text)
		{
			this.text = text;
			Invalidate();
		}

		/// <summary>
		/// The tip never takes the focus from the slider being dragged.
		/// </summary>
		protected override bool ShowWithoutActivation
		{
			get
			{
				return true;
			}
		}

		/// <summary>
		/// Paints the box from the lighter colour (each channel plus GradColorDiff, at most 255)
		/// to GradientColor at Angle, the border when BorderWidth is above 0, and the text
		/// centred.
		/// </summary>
		protected override void OnPaint(PaintEventArgs e)
		{
			e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
			ExtendedGraphics g = new ExtendedGraphics(e.Graphics);
			Rectangle rc = this.ClientRectangle;
			Color light = Color.FromArgb(Math.Min(255, GradientColor.R + GradColorDiff), Math.Min(255, GradientColor.G + GradColorDiff), Math.Min(255, GradientColor.B + GradColorDiff));
			e.Graphics.Clear(GradientColor);
			using (Brush back = new LinearGradientBrush(rc, light, GradientColor, Angle, false))
			{
				g.FillRoundRectangle(back, 0, 0, rc.Width - 1, rc.Height - 1, RoundRadius);
			}
			if (BorderWidth > 0)
			{
				using (Pen border = new Pen(BorderColor, BorderWidth))
				{
					g.DrawRoundRectangle(border, 0, 0, rc.Width - 1, rc.Height - 1, RoundRadius);
				}
			}
			using (StringFormat format = new StringFormat())
			using (Brush textBrush = new SolidBrush(TextColor))
			{
				format.Alignment = StringAlignment.Center;
				format.LineAlignment = StringAlignment.Center;
				e.Graphics.DrawString(text, this.Font, textBrush, rc, format);
			}
		}
	}
}
