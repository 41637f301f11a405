namespace Infragistics.UltraChart.Shared.Styles
{
	/// <summary>
	/// Layer a label is drawn by.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(true)]
	public enum LabelRenderLocation
	{
		Axis,
		ChartLayer,
		AdornmentLayer,
		TitleLayer
	}
}
