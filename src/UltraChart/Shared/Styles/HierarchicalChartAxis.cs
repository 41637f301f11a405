namespace Infragistics.UltraChart.Shared.Styles
{
	/// <summary>
	/// Which dimensions of a hierarchical chart carry the values.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(true)]
	public enum HierarchicalChartAxis
	{
		Radius,
		HeightAndRadius,
		HeightWithSlopeConstant,
		HeightWithRadiusIncrementConstant
	}
}
