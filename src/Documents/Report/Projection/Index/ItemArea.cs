/*
 * Draws one index entry: its caption, a space, then each target's formatted page number as a
 * hyperlink to that page, in the style of the item's level. Numbers are separated by commas, and
 * when the next number would pass the scene width, drawing wraps to a new line indented by five
 * spaces.
 */
namespace Infragistics.Documents.Report.Projection.Index {	
	using Infragistics.Documents.Graphics;
	using Infragistics.Documents.Report.Text;
	using Infragistics.Documents.Report.Targets;
	
	/// <exclude/>
	/// <published>false</published>
	/// <summary>
	/// The <see cref="ItemArea"/> class.
	/// </summary>
	internal class ItemArea : Area {
		private Infragistics.Documents.Report.Index.Item _item;
		
		public ItemArea(Infragistics.Documents.Report.Index.Item item) { 
			this._item = item;
		}
		
		public override void Draw(IGraphics graphics) {			
			// An area with zero or negative size draws nothing.
			if ( ( this._width <= 0 ) || ( this._height <= 0 ) ) {
				return;
			}						

			Style style = this._item.Level.Style;			
			graphics.Font = style.Font;
			graphics.Brush = style.Brush;
			graphics.CharSpacing = style.CharSpacing;			
			
			Point location = this.ClientToView(0, 0);
			float x = location.X + this._scene.Left;
			float startX = x;
			float y = location.Y + this._scene.Top;
			
			graphics.DrawString(startX, y, this._item.Caption);
			graphics.DrawString(" ");
			// Counts the separators: every target except the last gets ", ". For example, three
			// targets draw "3, ", "7, " and then "12".
			int pagesCount = this._item.Targets.Count - 1;
			foreach ( ReportTarget current in this._item.Targets ) {
				Destination destination = current.Destination;
				string pageFormattedNumber = destination.Page.FormattedNumber();
				if ( pagesCount > 0 ) {
					pageFormattedNumber = string.Format("{0}, ", pageFormattedNumber);
					pagesCount--;
				}

				float pageWidth = graphics.GetStringWidth(pageFormattedNumber);
				// Measures from the start x of the line, so wrapped lines are checked against the
				// same width. A wrap moves down by one font height.
				if ( graphics.TextPosition.X - x + pageWidth > this.Scene.Width ) {
					float lineHeight = graphics.FontMetrics.Height;
					float lineY = graphics.TextPosition.Y + lineHeight;
					float lineX = x + graphics.GetStringWidth("     ");					
					graphics.TextPosition = new Point(lineX, lineY);					
				}

				graphics.StartHyperlink(destination.Page.AbsoluteIndex, destination.X, destination.Y);
				graphics.DrawString(pageFormattedNumber);
				graphics.EndHyperlink();				
			}
		}
	}
}
