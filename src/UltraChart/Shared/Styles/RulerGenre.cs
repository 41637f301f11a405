namespace Infragistics.UltraChart.Shared.Styles
{
	/// <summary>
	/// Whether a ruler maps values continuously or in discrete steps.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(true)]
	public enum RulerGenre
	{
		Continuous,
		Discrete
	}
}
