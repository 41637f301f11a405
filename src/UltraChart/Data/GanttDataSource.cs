#region Using directives

using System.Runtime.InteropServices;
using Infragistics.UltraChart.Data;
#endregion Using directives

namespace Infragistics.UltraChart.Data
{
	/// <summary>
	/// This class serves as a container class for the Gantt data series.
	/// </summary>
	[ComVisible(true)]
	public class GanttDataSource
	{
		//	Private
		private GanttSeriesCollection	_series = new GanttSeriesCollection();

		#region Series
		/// <summary>
		/// The data series.
		/// </summary>
		public GanttSeriesCollection Series { get{ return _series; } set{ _series = value; } }
		#endregion Series
	}
}
