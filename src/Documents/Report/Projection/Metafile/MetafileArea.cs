/*
 * Draws a metafile inside its area: it clips to the bounds, fills the background, plays the
 * metafile back at the scene offset using the metafile's active scale and the report's font
 * mapper, and then draws the borders on top.
 */
namespace Infragistics.Documents.Report.Projection.Metafile {	
	using Infragistics.Documents.Graphics;
	
	/// <exclude/>
	/// <published>false</published>
	/// <summary>
	/// The <see cref="MetafileArea"/> class.
	/// </summary>
	internal class MetafileArea : Area {
		private Infragistics.Documents.Report.Metafile _metafile;

		public MetafileArea(Infragistics.Documents.Report.Metafile metafile) { 
			this._metafile = metafile;
		}

		public override void Draw(IGraphics graphics) {
			if ( ( this._width <= 0 ) || ( this._height <= 0 ) ) {
				return;
			}			

			// SaveState and RestoreState confine the clip and the other state changes to this
			// area.
			graphics.SaveState();
			
			Point location = this.ClientToView(0F, 0F);			
			float x = location.X;
			float y = location.Y;

			MetafileArea.ClipBounds(graphics, x, y, this._width, this._height, this._borders);
			MetafileArea.DrawBackground(graphics, x, y, this._width, this._height, this._background);
			
			float absoluteX = x + this._scene.Left;
			float absoluteY = y + this._scene.Top;
			_metafile.Value.Playback(graphics, absoluteX, absoluteY, this._metafile.ActiveScale, this._metafile.Report.FontMapper);
			
			MetafileArea.DrawBorders(graphics, x, y, this._width, this._height, this._borders);
			graphics.RestoreState();
		}
	}
}
