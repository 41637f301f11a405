namespace Infragistics.UltraChart.Shared.Styles
{
	/// <summary>
	/// How stacked values are stacked: as values or as parts of 100%.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(true)]
	public enum StackStyle
	{
		Normal,
		Complete
	}
}
