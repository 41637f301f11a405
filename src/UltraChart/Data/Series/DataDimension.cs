namespace Infragistics.UltraChart.Data.Series
{
	/// <summary>
	/// Specifies the data dimension represented by a <see cref="Infragistics.UltraChart.Core.ScatterPlot"/>
	/// with the renderingType of LowLightFill.
	/// </summary>
	/// <seealso cref="Infragistics.UltraChart.Core.ScatterPlot.RenderingType.LowLightFill"/>
    [System.Runtime.InteropServices.ComVisible(true)]
	public enum DataDimension
	{
		/// <summary>
		/// The X values will be subject to sorting.
		/// </summary>
		XValues,

		/// <summary>
		/// The Y values will be subject to sorting.
		/// </summary>
		YValues,

		/// <summary>
		/// The Z values will be subject to sorting.
		/// </summary>
		ZValues
	}
}
