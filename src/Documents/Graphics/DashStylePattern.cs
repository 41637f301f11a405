/*
 * Holds the float arrays that Pen.GetStylePattern hands out, one for each DashStyle; Solid is an
 * empty array.
 */
namespace Infragistics.Documents.Graphics
{
	internal static class DashStylePattern
	{
		public static float[] Solid = new float[0];
		public static float[] Dash = new float[] { 10f, 4f };
		public static float[] DashDot = new float[] { 10f, 4f, 1f, 4f };
		public static float[] DashDotDot = new float[] { 10f, 4f, 1f, 2f, 1f, 4f };
		public static float[] Dot = new float[] { 1f, 2f };
	}
}
