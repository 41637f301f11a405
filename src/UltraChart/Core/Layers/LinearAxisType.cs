namespace Infragistics.UltraChart.Core.Layers
{
	/// <summary>
	/// <see cref="LinearAxisType"/> specifies how the axis is rendered on the chart and how the data is rendered along the axis.  As the x-axis continuously
	/// increases with respect to data, the y-axis varies toward each corresponding data range.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(true)]
	public enum LinearAxisType
	{
		/// <summary>
		/// Positions follow the numeric data values, unlike the item modes that space entries by
		/// index.
		/// </summary>
		NumericData,
		/// <summary>
		/// <para>Each furthered data point is listed along the axis incrementally.  There is one entry for each index location.</para>
		/// </summary>
		/// <remarks>
		/// <para>This style is usually associated with an axis using RowLabeling.  Since the index range is limited, the ticks are automatically
		/// spaced to correspond to the data index.</para>
		/// </remarks>
		ItemRowLabeling,
		/// <summary>
		/// <para>Not implemented.</para>
		/// </summary>
		ItemColumnLabeling,
		/// <summary>
		/// Discrete numeric values, one per item.
		/// </summary>
		DiscreteData
	}
}
