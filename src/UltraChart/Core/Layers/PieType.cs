namespace Infragistics.UltraChart.Core.Layers
{
	/// <summary>
	/// PieType based on <see cref="Infragistics.UltraChart.Shared.Styles.ChartType.PieDoughnut2D"/>
	/// </summary>
	internal enum PieType
	{
		/// <summary>
		/// The concentric kinds draw one ring or pie per row.
		/// </summary>
		Pie, Doughnut, ConcentricDoughnut, ConcentricPie
	}
}
