namespace Infragistics.UltraChart.Shared.Styles
{
	/// <summary>
	/// Format of the item labels of an axis.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(true)]
	public enum AxisItemLabelFormat
	{
		None,
		ItemLabel,
		DataValue,
		Label_and_Data,
		Custom
	}
}
