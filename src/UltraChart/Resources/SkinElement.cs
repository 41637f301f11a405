using System;
using System.Drawing;

namespace Infragistics.UltraChart.Resources
{
	/// <summary>
	/// One piece of a skin: a named rectangle of the skin image, and the image cut from it once
	/// the skin is loaded.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(true)]
	public class SkinElement
	{
		private string id;
		private Rectangle bounds;
		private Bitmap image;
		private SkinTile tile = SkinTile.Stretched;

		/// <summary>
		/// A piece named <paramref name="id"/> cut from the given rectangle of the skin image.
		/// </summary>
		public SkinElement(string id, Rectangle bounds)
		{
			this.id = id;
			this.bounds = bounds;
		}

		/// <summary>
		/// A piece cut from the given rectangle and drawn the given way.
		/// </summary>
		public SkinElement(string id, Rectangle bounds, SkinTile tile) : this(id, bounds)
		{
			this.tile = tile;
		}

		/// <summary>The name the piece is found by.</summary>
		public string Id { get { return this.id; } }

		/// <summary>The rectangle of the skin image the piece is cut from.</summary>
		public Rectangle Bounds { get { return this.bounds; } }

		/// <summary>How the piece fills the area it is drawn on.</summary>
		public SkinTile Tile { get { return this.tile; } set { this.tile = value; } }

		/// <summary>The image of the piece; null until the skin is loaded.</summary>
		public Bitmap Image { get { return this.image; } }

		/// <summary>
		/// Cuts the piece out of the skin image, whose origin lies at the given offset. Without a
		/// skin image the piece stays blank.
		/// </summary>
		public void Load(Image skin, int offsetX, int offsetY)
		{
			if (this.image != null)
				this.image.Dispose();
			this.image = new Bitmap(Math.Max(1, this.bounds.Width), Math.Max(1, this.bounds.Height));
			if (skin == null)
				return;
			using (Graphics g = Graphics.FromImage(this.image))
			{
				g.DrawImage(skin, new Rectangle(0, 0, this.bounds.Width, this.bounds.Height),
					this.bounds.X + offsetX, this.bounds.Y + offsetY, this.bounds.Width, this.bounds.Height, GraphicsUnit.Pixel);
			}
		}
	}
}
