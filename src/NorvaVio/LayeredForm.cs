using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace NorvaVio
{
	/// <summary>
	/// A borderless form whose content is a 32-bit layer bitmap, the size of the form, shown with
	/// LayerOpacity. PaintLayeredWindow clears the layer to transparent, lets OnPaintLayer (and the
	/// PaintLayer event) draw on it and hands it to UpdateLayeredWindow. While FreezePainting is
	/// set nothing is painted; clearing it paints once.
	/// </summary>
	public class LayeredForm : Form
	{
		private Bitmap drawingSurface;
		private double layerOpacity = 1.0;
		private bool freezePainting;

		/// <summary>
		/// Occurs while the layer is painted, after the derived form has drawn.
		/// </summary>
		public event EventHandler<PaintLayerEventArgs> PaintLayer;

		public LayeredForm()
		{
			this.FormBorderStyle = FormBorderStyle.None;
			this.StartPosition = FormStartPosition.Manual;
			this.ShowInTaskbar = false;
		}

		/// <summary>
		/// The opacity of the whole layer, 0 to 1. Setting it repaints.
		/// </summary>
		public double LayerOpacity
		{
			get
			{
				return layerOpacity;
			}
			set
			{
				layerOpacity = value;
				PaintLayeredWindow();
			}
		}

		/// <summary>
		/// Suspends painting while the form is moved or resized in several steps.
		/// </summary>
		public bool FreezePainting
		{
			get
			{
				return freezePainting;
			}
			set
			{
				freezePainting = value;
				if (!freezePainting)
				{
					PaintLayeredWindow();
				}
			}
		}

		/// <summary>
		/// Redraws the layer and shows it on the form.
		/// </summary>
		protected void PaintLayeredWindow()
		{
			if (freezePainting || this.Width <= 0 || this.Height <= 0)
			{
				return;
			}
			if (drawingSurface == null || drawingSurface.Size != this.Size)
			{
				if (drawingSurface != null)
				{
					drawingSurface.Dispose();
				}
				drawingSurface = new Bitmap(this.Width, this.Height, PixelFormat.Format32bppArgb);
			}
			using (Graphics g = Graphics.FromImage(drawingSurface))
			{
				g.Clear(Color.Transparent);
				OnPaintLayer(new PaintLayerEventArgs(g));
			}
			// The opacity becomes the constant alpha, 0 to 255, applied to the whole layer.
			byte alpha = (byte)Math.Max(0, Math.Min(255, Math.Round(layerOpacity * 255)));
			LayeredWindowNativeMethods.UpdateLayeredWindow(this, drawingSurface, alpha);
		}

		/// <summary>
		/// Raises PaintLayer. Overrides draw on e.Graphics, then call the base.
		/// </summary>
		protected virtual void OnPaintLayer(PaintLayerEventArgs e)
		{
			if (PaintLayer != null)
			{
				PaintLayer(this, e);
			}
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			PaintLayeredWindow();
		}

		protected override void OnResize(EventArgs e)
		{
			base.OnResize(e);
			PaintLayeredWindow();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && drawingSurface != null)
			{
				drawingSurface.Dispose();
				drawingSurface = null;
			}
			base.Dispose(disposing);
		}
	}
}
