// Stands in for Windows' user32 UpdateLayeredWindow (per-pixel alpha windows with a constant
// alpha), which Mono does not have. Instead of handing the bitmap to the window manager it draws
// the layer onto the form, over the form's BackColor, with the constant alpha applied.
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace NorvaVio
{
	internal static class LayeredWindowNativeMethods
	{
		/// <summary>
		/// Draws layer onto window at alpha (0 to 255). Returns false when the window has no
		/// handle yet or is hidden, as the real call fails for a window not shown.
		/// </summary>
		internal static bool UpdateLayeredWindow(Form window, Bitmap layer, byte alpha)
		{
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
					g.DrawImage(layer, new Rectangle(0, 0, layer.Width, layer.Height), 0, 0, layer.Width, layer.Height, GraphicsUnit.Pixel, attributes);
				}
				using (Graphics g = window.CreateGraphics())
				{
					g.DrawImageUnscaled(frame, 0, 0);
				}
			}
			return true;
		}
	}
}
