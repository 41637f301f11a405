using System.Drawing;

namespace Infragistics.UltraChart.Core.Util
{
	/// <summary>
	/// Unit conversions the layers share.
	/// </summary>
	internal static class ChartResources
	{
		/// <summary>
		/// Height of the font in pixels at the screen's 96 dots per inch.
		/// </summary>
		internal static float Points2Pixels(Font font)
		{
			return font.SizeInPoints * 96f / 72f;
		}
	}
}
