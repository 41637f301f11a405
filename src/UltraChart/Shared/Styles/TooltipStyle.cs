namespace Infragistics.UltraChart.Shared.Styles
{
	/// <summary>
	/// Content of a tooltip.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(true)]
	public enum TooltipStyle
	{
		None,
		DataValue,
		LabelPlusDataValue,
		RowColumnPlusDataValue,
		Custom
	}
}
