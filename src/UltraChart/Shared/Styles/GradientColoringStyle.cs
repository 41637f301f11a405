namespace Infragistics.UltraChart.Shared.Styles
{
	/// <summary>
	/// Direction a gradient effect shades colors.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(true)]
	public enum GradientColoringStyle
	{
		Darken,
		Lighten
	}
}
