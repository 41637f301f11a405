namespace Infragistics.UltraChart.Core.Primitives
{
	/// <summary>
	/// Groups of primitive capabilities.
	/// </summary>
	internal static class CapFlags
	{
		/// <summary>
		/// Primitives that answer the mouse, and so raise the chart's data events.
		/// </summary>
		internal const PCaps Events = PCaps.HitTest | PCaps.Tooltip;
	}
}
