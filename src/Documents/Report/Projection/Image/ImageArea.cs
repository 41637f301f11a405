/*
 * Draws an image inside a laid-out area. The area's view position plus its scene gives where the
 * image goes. Clipping, background and borders are drawn around it unless the area is marked fake,
 * and OffsetY moves only the image, not its box.
 */
using IGraphics = Infragistics.Documents.Graphics.IGraphics;
using Color = Infragistics.Documents.Graphics.Color;

namespace Infragistics.Documents.Report.Projection.Image
{
	internal class ImageArea : Area
	{
		private Infragistics.Documents.Graphics.Image _image;
		private Color _transparentColor;

		private float _alpha;
		private bool _keepRatio;

		private float _offsetY;

		public ImageArea(Infragistics.Documents.Graphics.Image image, Color transparentColor, float alpha, bool keepRatio)
		{
			_image = image;
			_transparentColor = transparentColor;

			_alpha = alpha;
			_keepRatio = keepRatio;
		}

		public float OffsetY
		{
			get { return _offsetY; }
			set { _offsetY = value; }
		}

		public override void Draw(IGraphics graphics)
		{
			// An area with zero or negative size draws nothing, not even its background.
			if (_width <= 0 || _height <= 0) return;

			Graphics.Point point = ClientToView(0, 0);
			float x = point.X;
			float y = point.Y;

			// SaveState pairs with the RestoreState below, and both are skipped for fake areas, so
			// the graphics state stays balanced either way.
			if (!_fake)
			{
				graphics.SaveState();

				ClipBounds(graphics, x, y, _width, _height, _borders);
				DrawBackground(graphics, x, y, _width, _height, _background);
			}

			if (_image.Width > 0 && _image.Height > 0)
			{
				float left = x + _scene.Left;
				float top = y + _scene.Top;
				float width = _scene.Width;
				float height = _scene.Height;

				// Keeping the ratio derives height from width and ignores the scene height. For
				// example, a 200x100 image in a 300-wide scene gets height 100/200*300 = 150.
				if (_keepRatio)
				{
					height = (float)_image.Height / (float)_image.Width * width;
				}
				// Only an alpha strictly between 0 and 1 uses the overload that takes alpha; 0, 1
				// and any other value use the overload without it.
				if (_alpha > 0 && _alpha < 1)
				{
					graphics.DrawImage(_image, left, top + _offsetY, width, height, _transparentColor, _alpha);
				}
				else
				{
					graphics.DrawImage(_image, left, top + _offsetY, width, height, _transparentColor);
				}
			}

			if (!_fake)
			{
				DrawBorders(graphics, x, y, _width, _height, _borders);
				graphics.RestoreState();
			}
		}
	}
}
