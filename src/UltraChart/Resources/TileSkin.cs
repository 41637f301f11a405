using System.Drawing;

namespace Infragistics.UltraChart.Resources
{
	/// <summary>
	/// TileSkin class.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(true)]
public class TileSkin : ASkin
	{
		#region Constructor

		/// <summary>
		/// Initializes a new instance of the <see cref="TileSkin"/> class.
		/// </summary>
		public TileSkin( Bitmap bmp, Size sz, Size rocol ) : this( bmp, sz, rocol, Size.Empty, Size.Empty )
		{
		}

        /// <summary>
        /// Initializes a new instance of the <see cref="TileSkin"/> class.
        /// </summary>
        /// <param name="bmp">The BMP.</param>
        /// <param name="sz">The size of the pieces</param>
        /// <param name="rocol">How many columns and rows</param>
		public TileSkin( Bitmap bmp, Size sz, Size rocol, Size interTileSpacing, Size topLeftOffset ) : base()
		{
			int pos = 0;

			Elements = new SkinElement[ rocol.Width * rocol.Height ];

			for ( int i = 0; i < rocol.Width; i++ )
			{
				for ( int j = 0; j < rocol.Height; j++ )
				{
					// Column-major order: with 3 rows, column 1 row 2 is position 5 and key "I5".
					pos = i * rocol.Height + j;

                    // Each step adds one tile plus one gap; a 16-pixel tile with 2-pixel spacing
                    // puts column 3 at offset + 54.
                    int left = topLeftOffset.Width + (i * sz.Width + i * interTileSpacing.Width);
					int top = topLeftOffset.Height + (j * sz.Height + j * interTileSpacing.Height);
					Elements[pos] = new SkinElement( "I" + pos, new Rectangle( left, top, sz.Width, sz.Height ) );
				}
			}
			LoadSkin( (Image)bmp );
		}

		#endregion // Constructor
	}
}
