/*
 * Composition for one list item. ResetScene narrows the scene by the bullet indent so the content
 * starts to the right of the bullet. Draw places the bullet once, level with the first content
 * area, and then draws all of the areas. DrawBullet chooses between a symbol character and a
 * number formatted through the bullet template.
 */
namespace Infragistics.Documents.Report.Projection.List {	
	using Infragistics.Documents.Graphics;
	using Infragistics.Documents.Utils;
	using ReportList = Infragistics.Documents.Report.List;

	/// <exclude/>
	/// <published>false</published>
	/// <summary>
	/// The <see cref="ItemComposition"/> class.
	/// </summary>		
	internal class ItemComposition : Composition {
		private ReportList.ListItem _item;
		private bool _showBullet;

		public ItemComposition(ReportList.ListItem item) {
			this._item = item;
		}
		
		public bool ShowBullet {
			get { return this._showBullet; }
			set { this._showBullet = value; }
		}

		public override void Draw(IGraphics graphics) {
			if ( ( this._width <= 0 ) || ( this._height <= 0 ) ) {
				return;
			}

			Point location = this.ClientToView(0, 0);
			float x = location.X;
			float y = location.Y;
			// The local copy lets the bullet be drawn only before the first area. When ShowBullet
			// is false, no bullet is drawn at all.
			bool showBullet = this._showBullet;
			foreach ( Area area in this._content ) {
				if ( showBullet && this._showBullet ) {
					float bulletX = x;
					float bulletY = y + area.Top;					
					// Adds the zero-based index set during list layout to the start number; index
					// 0 with start 1 draws 1.
					int number = this._item.Index + this._item.List.StartNumber;

					ItemComposition.DrawBullet(graphics, this._item.List.Bullets, bulletX, bulletY, number);
					showBullet = false;
				}

				area.Draw(graphics);
			}
		}

		public override void ResetScene() {
			base.ResetScene();
			this._scene.Left = this._scene.Left + this._item.List.Bullets.Indent;
			this._scene.Width = this._scene.Width - this._item.List.Bullets.Indent;
		}

		/// <summary>
		/// Shifts the position by the bullet offsets. Symbol types map to a fixed character code,
		/// and Custom takes bullets.Glyph.
		/// </summary>
		private static void DrawBullet(IGraphics graphics, ReportList.Bullets bullets, float x, float y, int number) {
			graphics.Font = bullets.Style.Font;
			graphics.Brush = bullets.Style.Brush;

			x = x + bullets.OffsetX;
			y = y + bullets.OffsetY;

			int glyph = 0;
			switch ( bullets.Type ) {
				case BulletType.BlackCircle: {
						glyph = 9679;
						break;
					}
				case BulletType.WhiteCircle: {
						glyph = 9675;
						break;
					}
				case BulletType.BlackSquare: {
						glyph = 9632;
						break;
					}
				case BulletType.WhiteSquare: {
						glyph = 9633;
						break;
					}
				case BulletType.Asterisk: {
						glyph = 42;
						break;
					}
				case BulletType.Custom: {
						glyph = bullets.Glyph;
						break;
					}
			}

			// Any positive code is drawn as a single character. Zero falls through to the numbered
			// types.
			if ( glyph > 0 ) {
				graphics.DrawString(x, y, ((char) glyph).ToString());
				return;
			}

			string value = "";
			// Numbered types put the number text into bullets.Template; for example, Decimal with
			// a template of "{0})" and number 3 gives "3)". The letter and roman variants differ
			// only in uppercasing. Any other type draws the empty value.
			switch ( bullets.Type ) {
				case BulletType.Decimal: {
						value = string.Format(bullets.Template, number.ToString());
						break;
					}
				case BulletType.SmallLetters: {
						value =  string.Format(bullets.Template, Converter.ToLetterNumber(number));
						break;
					}
				case BulletType.BigLetters: {
						value =  string.Format(bullets.Template, Converter.ToLetterNumber(number).ToUpper());
						break;
					}
				case BulletType.SmallRoman: {
						value =  string.Format(bullets.Template, Converter.ToRomanNumber(number));
						break;
					}
				case BulletType.BigRoman: {
						value =  string.Format(bullets.Template, Converter.ToRomanNumber(number).ToUpper());
						break;
					}
			}

			graphics.DrawString(x, y, value);
		}
	}
}
