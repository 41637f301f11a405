/*
 * Exposes the internal string and bitmap lookups as public static methods that forward straight to
 * SR.
 */
using Infragistics.UltraChart.Resources;
using System.Runtime.InteropServices;


namespace Infragistics.Win.UltraWinChart
{
	[ComVisible(true)]
	public sealed class SRProvider
	{
		public static System.Drawing.Bitmap GetBitmap(string name)
		{
			return SR.GetBitmap (name);
		}

		public static string GetString(string name)
		{
			return SR.GetString(name);
		}
	}
}
