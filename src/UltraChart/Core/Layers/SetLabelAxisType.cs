namespace Infragistics.UltraChart.Core.Layers
{
	/// <summary>
	/// SetLabelAxisType
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(true)]
	public enum SetLabelAxisType
	{
		/// <summary>
		/// Group Series by ComponentData:<see cref="Infragistics.UltraChart.Resources.Appearance.ChartArea.componentData"/> values
		/// </summary>
		GroupBySeries,
		/// <summary>
		/// For Continuous Data
		/// </summary>
		ContinuousData,
		/// <summary>
		/// For Date Data
		/// </summary>
		DateData
	}
}
