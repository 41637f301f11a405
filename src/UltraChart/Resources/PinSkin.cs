using System.Drawing;

namespace Infragistics.UltraChart.Resources
{
	/// <summary>
	/// PinSkin class.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(true)]
public class PinSkin : ASkin
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="PinSkin"/> class.
		/// </summary>
		/// <param name="bmp">The BMP.</param>
		public PinSkin( Bitmap bmp ) : base()
		{
			// Four 32-pixel cells in one row, so the bitmap needs to be at least 128 by 32.
			Elements = new SkinElement[] { 
											 new SkinElement( "A", new Rectangle( 0, 0, 32, 32 ) ),
											 new SkinElement( "B", new Rectangle( 32, 0, 32, 32 ) ),
											 new SkinElement( "C", new Rectangle( 64, 0, 32, 32 ) ),
											 new SkinElement( "D", new Rectangle( 96, 0, 32, 32 ) )
										 };
			// The cast selects the one-argument overload, which loads at zero offset.
			LoadSkin( (Image)bmp );
		}
	}
}
