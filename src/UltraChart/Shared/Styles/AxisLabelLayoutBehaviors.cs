namespace Infragistics.UltraChart.Shared.Styles
{
	/// <summary>
	/// How axis labels that collide are laid out.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(true)]
	public enum AxisLabelLayoutBehaviors
	{
		None,
		Auto,
		UseCollection
	}
}
