/*
 * Paints rounded "pill" shapes filled with linear gradients to give a glossy look, all through
 * static methods. DrawAquaPill builds a five-stop blend from drawColor mixed by ColorHelper, fills
 * the full rectangle, then paints a second, white-topped blend into a rectangle inset by three
 * pixels. DrawAquaPillSingleLayer makes one fill from progressively lightened copies of drawColor.
 * Both hand their brush to FillPill, which picks the pill geometry from the rectangle's aspect
 * ratio.
 */
using System.Drawing;
using System.Windows.Forms;

namespace NorvaVio
{
	[System.Runtime.InteropServices.ComVisible(true)]
	public sealed class DrawMACStyleHelper
	{
	
		/// <summary>
		/// Private constructor so no instance can be created; every member is static.
		/// </summary>
		private DrawMACStyleHelper(){}

		/// <summary>
		/// Draws a shiny Mac/Vista style shape
		/// </summary>
		/// <param name="g">graphics object to draw with</param>
		/// <param name="drawRectF">bounding rect</param>
		/// <param name="drawColor">color to base the effect on</param>
		/// <param name="orientation">orientation of the shape</param>
		public static void DrawAquaPill(Graphics g, RectangleF drawRectF, Color drawColor,Orientation orientation)
		{

			// One ColorBlend serves both layers; its Colors and Positions are replaced before the
			// second brush is built.
			System.Drawing.Drawing2D.ColorBlend cB=new System.Drawing.Drawing2D.ColorBlend();
						
			/* background colors */

			Color backA= ColorHelper.OpacityMix(Color.White, ColorHelper.SoftLightMix(drawColor,Color.Black, 100), 40);
			// The mix partners run from black through greys 64, 128 and 192 to white, giving the
			// five stops backA to backE.
			Color backB= ColorHelper.OpacityMix(Color.White, ColorHelper.SoftLightMix(drawColor,ColorHelper.CreateColorFromRGB(64, 64, 64), 100), 20);
			Color backC= ColorHelper.SoftLightMix(drawColor,ColorHelper.CreateColorFromRGB(128, 128, 128), 100);
			Color backD= ColorHelper.SoftLightMix(drawColor,ColorHelper.CreateColorFromRGB(192, 192, 192), 100);
			Color backE = ColorHelper.OverlayMix(ColorHelper.SoftLightMix(drawColor, Color.White, 100), Color.White, 75);

			// Create first color layer
			cB.Colors = new Color[] {backA, backB, backC, backD, backE};
			// Positions must match Colors in length and run from 0 to 1, or assigning
			// InterpolationColors throws.
			cB.Positions = new float[] {0.0f, 0.25f, 0.5f, 0.75f, 1.0f};

			System.Drawing.Drawing2D.LinearGradientBrush lGB;
			// A horizontal pill gets a vertical gradient, extended one pixel past top and bottom;
			// for Top 10, Height 20 it spans y 9 to 31.
			if (orientation == Orientation.Horizontal)
				lGB = new System.Drawing.Drawing2D.LinearGradientBrush(new Point((int)drawRectF.Left, (int)drawRectF.Top - 1), new Point((int)drawRectF.Left, (int)drawRectF.Top + (int)drawRectF.Height + 1), backA, backE);
			else
				lGB = new System.Drawing.Drawing2D.LinearGradientBrush(new Point((int)drawRectF.Left -1, (int)drawRectF.Top), new Point((int)drawRectF.Left + (int)drawRectF.Width + 1, (int)drawRectF.Top), backA, backE);
			// InterpolationColors overrides the two colors passed to the constructor, which only
			// mark the ends.
			lGB.InterpolationColors = cB;

			// Outer layer covers the whole bounding rect and must be drawn first, since the inner
			// layer paints over it.
			FillPill(lGB, drawRectF, g);

			// The inner layer starts pure white at its leading edge and drops backB, so it has
			// four stops.
			backA = Color.White;

			cB.Colors = new Color[] {backA, backC, backD, backE};
			cB.Positions = new float[] {0.0f, 0.5f, 0.75f, 1.0f};

			// This gradient ends one pixel short of the far edge instead of extending past it.
			if (orientation == Orientation.Horizontal)
				lGB = new System.Drawing.Drawing2D.LinearGradientBrush(new Point((int)drawRectF.Left + 1, (int)drawRectF.Top), new Point((int)drawRectF.Left + 1, (int)drawRectF.Top + (int)drawRectF.Height - 1), backA, backE);
			else
				lGB = new System.Drawing.Drawing2D.LinearGradientBrush(new Point((int)drawRectF.Left,  (int)drawRectF.Top + 1), new Point((int)drawRectF.Left + (int)drawRectF.Width - 1,  (int)drawRectF.Top + 1), backA, backE);
			lGB.InterpolationColors = cB;

			// Inflate by -3 trims three pixels from each side; a 100x20 rect at (0,0) becomes
			// 94x14 at (3,3).
			FillPill(lGB, RectangleF.Inflate(drawRectF, -3, -3), g);
		}

		/// <summary>
		/// Draws a single layer shiny Mac/Vista style shape
		/// </summary>
		/// <param name="g">graphics object to draw with</param>
		/// <param name="drawRectF">bounding rect</param>
		/// <param name="drawColor">color to base the effect on</param>
		/// <param name="orientation">orientation of the shape</param>
		public static void DrawAquaPillSingleLayer(Graphics g, RectangleF drawRectF, Color drawColor, Orientation orientation)
		{
			// Single-layer variant: one blend, one fill, no inset highlight.
			System.Drawing.Drawing2D.ColorBlend cB=new System.Drawing.Drawing2D.ColorBlend();
						
			/* background colors */

			Color backA = drawColor;
			// Each ControlPaint.Light call lightens the previous stop, so the stops lighten step
			// by step from drawColor.
			Color backC = ControlPaint.Light(backA);
			Color backD = ControlPaint.Light(backC);
			Color backE = ControlPaint.Light(backD);
	
			// Create first color layer
			cB.Colors = new Color[] {backA, backC, backD, backE};
			cB.Positions = new float[] {0.0f, 0.25f, 0.65f, 1.0f};

			System.Drawing.Drawing2D.LinearGradientBrush lGB;
			// Unlike the two-layer version, the gradient spans exactly the truncated rect bounds.
			if (orientation == Orientation.Horizontal)
				lGB = new System.Drawing.Drawing2D.LinearGradientBrush(new Point((int)drawRectF.Left, (int)drawRectF.Top), new Point((int)drawRectF.Left, (int)drawRectF.Top + (int)drawRectF.Height), backA, backE);
			else
				lGB = new System.Drawing.Drawing2D.LinearGradientBrush(new Point((int)drawRectF.Left, (int)drawRectF.Top), new Point((int)drawRectF.Left + (int)drawRectF.Width, (int)drawRectF.Top), backA, backE);
			lGB.InterpolationColors = cB;

			FillPill(lGB, drawRectF, g);
		}

		/// <summary>
		/// Draws a pill (rounded rectangle)
		/// </summary>
		/// <param name="b">brush to use</param>
		/// <param name="rect">bounding rect to use</param>
		/// <param name="g">graphics object to draw on</param>
		public static void FillPill(Brush b, RectangleF rect, Graphics g)
		{
			// The shorter side becomes the diameter of the end caps; a square becomes one circle.
			if (rect.Width > rect.Height)
			{
				g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
				g.FillEllipse(b, new RectangleF(rect.Left, rect.Top, rect.Height, rect.Height));
				// Second cap sits flush with the far end; for rect (0,0,100,20) the caps start at
				// x 0 and 80.
				g.FillEllipse(b, new RectangleF(rect.Left + rect.Width - rect.Height, rect.Top, rect.Height, rect.Height));
				float modWidth = rect.Width - rect.Height;
				float modLeft = rect.Left + rect.Height / 2;
				// The body runs between the cap centres; in that example from x 10 with width 80,
				// ending at x 90.
				g.FillRectangle(b, new RectangleF(modLeft, rect.Top, modWidth, rect.Height));
				// Resets to Default rather than to whatever mode the caller had set.
				g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.Default;
			}
			else if (rect.Width < rect.Height)
			{
				// Vertical case mirrors the horizontal one, with width as the cap diameter.
				g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
				g.FillEllipse(b, new RectangleF(rect.Left, rect.Top, rect.Width, rect.Width));
				g.FillEllipse(b, new RectangleF(rect.Left, rect.Top + rect.Height - rect.Width, rect.Width, rect.Width));
				float modTop = rect.Top + rect.Width / 2;
				float modHeight = rect.Height - rect.Width;
				g.FillRectangle(b, new RectangleF(rect.Left, modTop, rect.Width, modHeight));
				g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.Default;
			}
			else if (rect.Width == rect.Height)
			{
				// Equal sides need only one ellipse.
				g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
				g.FillEllipse(b, rect);
				g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.Default;
			}
		}
	}
}
