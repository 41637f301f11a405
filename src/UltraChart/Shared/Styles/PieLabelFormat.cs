namespace Infragistics.UltraChart.Shared.Styles
{
	/// <summary>
	/// Format of pie labels.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(true)]
	public enum PieLabelFormat
	{
		None,
		ItemLabel,
		DataValue,
		PercentValue,
		Label_and_Percent,
		Custom
	}
}
