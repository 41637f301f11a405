namespace Infragistics.UltraChart.Shared.Styles
{
	/// <summary>
	/// Whether an axis was scrolled or scaled.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(true)]
	public enum ScrollScaleEventType
	{
		Scrolling,
		Scaling
	}
}
