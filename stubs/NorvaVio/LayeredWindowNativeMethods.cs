// Stands in for Windows' user32 UpdateLayeredWindow (per-pixel alpha windows with a constant
// alpha), which Mono does not have. Instead of handing the bitmap to the window manager it draws
// the layer onto the form with the constant alpha applied, over what the screen showed under the
// form before it was shown (or over the form's BackColor once the form has moved or been resized).
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace NorvaVio
{
	internal static class LayeredWindowNativeMethods
	{
		private static readonly ConditionalWeakTable<Form, Backdrop> backdrops = new ConditionalWeakTable<Form, Backdrop>();

		private class Backdrop
		{
			internal Bitmap Image;
			internal Rectangle Bounds;
		}

		/// <summary>
		/// Draws layer onto window at alpha (0 to 255). Returns false when the window has no
		/// handle yet or is hidden, as the real call fails for a window not shown.
		/// </summary>
		internal static bool UpdateLayeredWindow(Form window, Bitmap layer, byte alpha)
		{
			Backdrop backdrop;
			if (!backdrops.TryGetValue(window, out backdrop))
			{
				backdrop = new Backdrop();
				backdrops.Add(window, backdrop);
				// While the window is not shown yet the screen still shows what lies beneath it:
				// every placement before Show takes a new picture of that.
				window.LocationChanged += (s, e) => Capture(window, backdrop);
				window.SizeChanged += (s, e) => Capture(window, backdrop);
			}
			if (!window.IsHandleCreated || !window.Visible)
			{
				return false;
			}
			using (Bitmap frame = new Bitmap(layer.Width, layer.Height))
			{
				using (Graphics g = Graphics.FromImage(frame))
				using (ImageAttributes attributes = new ImageAttributes())
				{
					ColorMatrix matrix = new ColorMatrix();
					matrix.Matrix33 = alpha / 255f;
					attributes.SetColorMatrix(matrix);
					g.Clear(window.BackColor);
					if (backdrop.Image != null && backdrop.Bounds == window.Bounds)
					{
						g.DrawImageUnscaled(backdrop.Image, 0, 0);
					}
					g.DrawImage(layer, new Rectangle(0, 0, layer.Width, layer.Height), 0, 0, layer.Width, layer.Height, GraphicsUnit.Pixel, attributes);
				}
				using (Graphics g = window.CreateGraphics())
				{
					g.DrawImageUnscaled(frame, 0, 0);
				}
			}
			return true;
		}

		private static void Capture(Form window, Backdrop backdrop)
		{
			if (window.Visible || window.Width <= 0 || window.Height <= 0)
			{
				return;
			}
			if (backdrop.Image != null)
			{
				backdrop.Image.Dispose();
			}
			backdrop.Bounds = window.Bounds;
			backdrop.Image = new Bitmap(window.Width, window.Height);
			using (Graphics g = Graphics.FromImage(backdrop.Image))
			{
				g.CopyFromScreen(window.Location, Point.Empty, window.Size);
			}
		}
	}
}
