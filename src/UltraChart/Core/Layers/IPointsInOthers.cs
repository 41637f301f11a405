using System.Collections;
using Infragistics.UltraChart.Data.Series;
using Infragistics.UltraChart.Resources.Appearance;
namespace Infragistics.UltraChart.Core.Layers
{
	/// <summary>
	/// This class is used in the CalculateOthers in ChartCore to get and set the points in the Others,
	/// and the IDataPoint that represents the Others
	/// </summary>
	internal interface IPointsInOthers
	{
		/// <summary>
		/// All of the points that were put in the Others
		/// </summary>
		IList PointsInOthers  {get;}
		/// <summary>
		/// The IDataPoint that represents the Others
		/// </summary>
        IDataPoint OthersPoint { get; set; }
	}
}
