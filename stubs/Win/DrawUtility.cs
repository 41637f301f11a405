// Stand-in for the rest of the partial DrawUtility class and the colour-table base of the absent control
// framework (the present DrawUtility file names the nested ReferenceFormInfo; VisualStudio2005ColorTable
// derives from VisualStudioBaseColorTable), plus ImageRegion (a region built from an image's opaque pixels).
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Threading;
using System.Windows.Forms;

namespace Infragistics.Win
{
	public partial class DrawUtility
	{
		/// <summary>The reference form made for a thread.</summary>
		private class ReferenceFormInfo
		{
			public Thread thread;
			public Form form;
		}

		/// <summary>Draws a soft shadow of the given depth below and right of bounds.</summary>
		public static void DrawBorderShadow(Graphics g, Rectangle invalidRect, Rectangle bounds, Color color, int alpha, int offset, int depth)
		{
			for (int i = 1; i <= depth; i++)
				using (SolidBrush b = new SolidBrush(Color.FromArgb(Math.Max(0, alpha / (i + 1)), color)))
				{
					g.FillRectangle(b, bounds.Right + i - 1, bounds.Y + offset + i, 1, bounds.Height);
					g.FillRectangle(b, bounds.X + offset + i, bounds.Bottom + i - 1, bounds.Width, 1);
				}
		}

		/// <summary>Hooks the system preference change; nothing is cached here, so nothing to hook.</summary>
		private static void InitUserPreferenceChanged() { }
	}

	/// <summary>Base of the Visual Studio colour tables: picks a theme index per OS theme.</summary>
	public abstract class VisualStudioBaseColorTable : MicrosoftColorTable
	{
		internal virtual int GetThemeIndex(MsTheme theme) { return 0; }
	}

	/// <summary>The region covered by the pixels of an image that are not the transparent colour.</summary>
	public class ImageRegion : IDisposable
	{
		private Image shapeImage; private Color transparentColor; private Size shapeSize; private Region region;

		public ImageRegion(Image image, Color transparentColor, Size size) { shapeImage = image; this.transparentColor = transparentColor; shapeSize = size; }

		public Image ShapeImage { get { return shapeImage; } set { shapeImage = value; Reset(); } }
		public Color TransparentColor { get { return transparentColor; } set { transparentColor = value; Reset(); } }
		public Size ShapeSize { get { return shapeSize; } set { shapeSize = value; Reset(); } }

		public Region Region
		{
			get
			{
				if (region != null || shapeImage == null) return region;
				Size size = shapeSize.IsEmpty ? shapeImage.Size : shapeSize;
				using (Bitmap bmp = new Bitmap(shapeImage, size))
				using (GraphicsPath path = new GraphicsPath())
				{
					for (int y = 0; y < bmp.Height; y++)
						for (int x = 0; x < bmp.Width; x++)
						{
							Color c = bmp.GetPixel(x, y);
							if (c.A != 0 && c.ToArgb() != transparentColor.ToArgb()) path.AddRectangle(new Rectangle(x, y, 1, 1));
						}
					region = new Region(path);
				}
				return region;
			}
		}

		private void Reset() { if (region != null) { region.Dispose(); region = null; } }
		public void Dispose() { Reset(); }
	}
}
