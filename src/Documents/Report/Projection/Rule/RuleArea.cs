/*
 * Draws a horizontal rule across the scene width with the rule's pen.
 */
namespace Infragistics.Documents.Report.Projection.Rule {	
	using Infragistics.Documents.Graphics;
	
	/// <exclude/>
	/// <published>false</published>
	/// <summary>
	/// The <see cref="RuleArea"/> class.
	/// </summary>
	internal class RuleArea : Area {
		private Infragistics.Documents.Report.Rule _rule;

		public RuleArea(Infragistics.Documents.Report.Rule rule) { 
			this._rule = rule;
		}

		public override void Draw(IGraphics graphics) {
			if ( ( this._width <= 0 ) || ( this._height <= 0 ) ) {
				return;
			}			

			graphics.SaveState();
			
			Point location = this.ClientToView(0F, 0F);
			float x1 = location.X + this._scene.Left;
			// Moves down by half the pen width so that the top edge of the stroke sits at the top
			// of the scene instead of being centred on it.
			float y1 = location.Y + this._scene.Top + this._rule.Pen.Width / 2;
			float x2 = x1 + this._scene.Width;
			float y2 = y1;

			graphics.Pen = this._rule.Pen;
			graphics.DrawLine(x1, y1, x2, y2);

			graphics.RestoreState();
		}
	}
}
