/*
 * Cuts a bitmap into thirty 24-pixel cells, with the ten parts as rows and the three states as
 * columns, and loads each cell's image.
 */
using System.Drawing;

namespace Infragistics.UltraChart.Resources
{
	/// <summary>
	/// ScrollBarSkin class.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(true)]
public class ScrollBarSkin : ASkin
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="ScrollBarSkin"/> class.
		/// </summary>
		public ScrollBarSkin( Bitmap bmp ) : base()
		{
			Elements = new SkinElement[30];

			string[] titles = new string[]{ "top", "bottom", "left", "right", "scroll_v", "scroll_h", "back_v", "back_h", "plus", "minus" };
			string[] options = new string[] { "", "over", "down" };
			for ( int i = 0; i < options.Length; i++ )
			{
				for ( int j = 0; j < titles.Length; j++ )
				{
					// For example, state "over" (i=1) and "left" (j=2) fill slot 12 with id
					// "left_over" at (24, 48); the empty state gives ids like "top_".
					Elements[i*titles.Length + j] = new SkinElement( titles[j] + "_" + options[i], new Rectangle( i * 24, j * 24, 24, 24 ) );
				}
			}
			LoadSkin( bmp );
		}
	}
}
