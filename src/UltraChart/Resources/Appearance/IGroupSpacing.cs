namespace Infragistics.UltraChart.Resources.Appearance
{
	/// <summary>
	/// Summary description for IGroupSpacing.
	/// </summary>
	/// <exclude/>
	internal interface IGroupSpacing
	{
		/// <summary>
		/// Gaps in pixels between items and between series.
		/// </summary>
		int ItemSpacing{get;}
		int SeriesSpacing{get;}
	}
}
