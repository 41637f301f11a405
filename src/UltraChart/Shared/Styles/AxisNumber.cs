namespace Infragistics.UltraChart.Shared.Styles
{
	/// <summary>
	/// Identifies an axis; the value is the column index of the axis label matrices.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(true)]
	public enum AxisNumber
	{
		X_Axis = 0,
		Y_Axis = 1,
		Z_Axis = 2,
		X2_Axis = 3,
		Y2_Axis = 4,
		Z2_Axis = 5
	}
}
