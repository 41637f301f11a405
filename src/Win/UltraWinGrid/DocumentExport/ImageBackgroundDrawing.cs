/*
 * Paints an appearance's back color and background image into an off-screen bitmap sized to the
 * target area, then draws that bitmap into a document as a compressed image. The constructor keeps
 * the appearance data and export settings. OnDraw receives a rectangle in points, builds a bitmap
 * of matching pixel size, and draws it back at the original point rectangle.
 */
namespace Infragistics.Win.UltraWinGrid.DocumentExport
{
    using System.Windows.Forms;

    internal class ImageBackgroundDrawing : Infragistics.Documents.Report.IDrawing
    {
        private bool drawEnabled;
        private AppearanceData appData;
        private ImageCompressorType imageCompressorType;
        private Infragistics.Documents.Graphics.Color transparentMapColor;

        /// <summary>
        /// Uses the enabled state for drawing.
        /// </summary>
        public ImageBackgroundDrawing(ref AppearanceData appData, ImageCompressorType imageCompressorType,
            Infragistics.Documents.Graphics.Color transparentMapColor)
            :
            this(ref appData, imageCompressorType, transparentMapColor, true)
        {
        }

        public ImageBackgroundDrawing(ref AppearanceData appData, ImageCompressorType imageCompressorType,
            Infragistics.Documents.Graphics.Color transparentMapColor, bool drawEnabled)
        {
			// Make sure imageBackGround loaded.
            appData.GetImageBackground(this.drawEnabled);

            this.appData = appData;
			this.drawEnabled = drawEnabled;
            this.imageCompressorType = imageCompressorType;
            this.transparentMapColor = transparentMapColor;
        }

        #region IDrawing Members

        void Infragistics.Documents.Report.IDrawing.OnDraw(Infragistics.Documents.Graphics.IGraphics graphics, float x, float y, float width, float height)
        {
            // Width and height are converted from points to pixels separately, with a per-axis
            // flag, and rounded to the nearest whole pixel.
            int widthInPixels = (int)System.Math.Round((double)Utilities.PointsToPixels(width, true), 0);
            int heightInPixels = (int)System.Math.Round((double)Utilities.PointsToPixels(height, false), 0);

            System.Drawing.Bitmap bit = new System.Drawing.Bitmap(widthInPixels, heightInPixels);
            System.Drawing.Graphics g = System.Drawing.Graphics.FromImage(bit);
            
            System.Drawing.Rectangle r = new System.Drawing.Rectangle(0, 0, widthInPixels, heightInPixels);
            // The back color is painted before the image, so the image covers it wherever the
            // image has opaque pixels.
            DrawUtility.DrawBackColor(null, g, ref this.appData, r, r, drawEnabled);
            DrawUtility.DrawImageBackground(g, ref this.appData, AlphaBlendMode.Optimized, r, null, r, null, drawEnabled);
            // The transparentMapColor is passed with the bitmap for the document image to use as
            // its transparent color.
            Infragistics.Documents.Graphics.Image i = new Infragistics.Documents.Graphics.Image(bit, this.transparentMapColor);
            i.Preferences.Compressor = Utilities.GetImageCompressor(imageCompressorType);
            // The pixel bitmap is placed at the original point coordinates and size.
            graphics.DrawImage(i, x, y, width, height);
        }

        #endregion
    }

}
