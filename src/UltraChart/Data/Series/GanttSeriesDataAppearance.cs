/*
 * Holds the names of the data columns that a Gantt series is bound to: start time, end time, entry
 * ID, linked ID, percent complete and owner. Each property reads or writes its own private field
 * with no checks. Any string is kept as given, including null or a name the table lacks. The
 * Editor attribute on each property names the design-time editor type used to choose that column.
 */
using System;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.ComponentModel;
using System.Security;
using System.Security.Permissions;
using System.Runtime.InteropServices;
using Infragistics.UltraChart.Core.Primitives;
using Infragistics.UltraChart.Data.Series;
using Infragistics.UltraChart.Resources;
using Infragistics.UltraChart.Resources.Appearance;
using Infragistics.UltraChart.Shared.Events;
using Infragistics.UltraChart.Shared.Styles;

namespace Infragistics.UltraChart.Data.Series 
{
	#region GanttSeriesDataAppearance
	/// <summary>
	/// GanttSeriesDataAppearance contains properties used to bind a series to data.
	/// </summary>
	[ComVisible(true)]
	public class GanttSeriesDataAppearance : SeriesDataAppearance
	{
		#region Private Variables
		/// <summary>
		/// None of these fields has an initializer, so each column name is null until it is set.
		/// Both constructors leave them that way, since the parameterless one only passes a null
		/// component on to the base.
		/// </summary>
		private string				_StartTimeColumn;
		private string				_EndTimeColumn;
		private string				_TimeEntryIDColumn;
		private string				_LinkToIDColumn;
		private string				_PercentCompleteColumn;
		private string				_OwnerColumn;
		#endregion

		#region Constructor
		/// <summary>
		/// GanttSeriesDataAppearance Constructor
		/// </summary>
		public GanttSeriesDataAppearance() : this(null)
		{
		}

		/// <summary>
		/// GanttSeriesDataAppearance Constructor
		/// </summary>
		/// <param name="chartComponent"></param>
		public GanttSeriesDataAppearance(Infragistics.UltraChart.Resources.IChartComponent chartComponent) : base(chartComponent)
		{
		}
		#endregion
		#region Public Properties
		#region StartTimeColumn
		#region Getter
		/// <summary>
		/// Name of the Start Time Column
		/// </summary>
		[Editor("Infragistics.UltraChart.Resources.Editor.SeriesDateTimeDataColumnEditor, Infragistics2.Win.UltraChart.v9.2.Design, Version=9.2.20092.1003, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor))]
		public string StartTimeColumn
		{
			get { return _StartTimeColumn; }
			set { _StartTimeColumn = value; }
		}
		#endregion
		#endregion
		#region EndTimeColumn
		#region Getter
		/// <summary>
		/// Name of the End Time Column
		/// </summary>
		[Editor("Infragistics.UltraChart.Resources.Editor.SeriesDateTimeDataColumnEditor, Infragistics2.Win.UltraChart.v9.2.Design, Version=9.2.20092.1003, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor))]
		public string EndTimeColumn
		{
			get { return _EndTimeColumn; }
			set { _EndTimeColumn = value; }
		}
		#endregion
		#endregion
		#region TimeEntryIDColumn
		#region Getter
		/// <summary>
		/// Name of the Time Entry ID Column
		/// </summary>
		[Editor("Infragistics.UltraChart.Resources.Editor.SeriesInt32DataColumnEditor, Infragistics2.Win.UltraChart.v9.2.Design, Version=9.2.20092.1003, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor))]
		public string TimeEntryIDColumn
		{
			// This property and LinkToIDColumn name the same Int32 column editor type, so the
			// entry ID and the ID it links to are picked the same way at design time.
			get { return _TimeEntryIDColumn; }
			set { _TimeEntryIDColumn = value; }
		}
		#endregion
		#endregion
		#region LinkToIDColumn
		#region Getter
		/// <summary>
		/// Name of the Link To ID Column
		/// </summary>
		[Editor("Infragistics.UltraChart.Resources.Editor.SeriesInt32DataColumnEditor, Infragistics2.Win.UltraChart.v9.2.Design, Version=9.2.20092.1003, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor))]
		public string LinkToIDColumn
		{
			get { return _LinkToIDColumn; }
			set { _LinkToIDColumn = value; }
		}
		#endregion
		#endregion
		
		#region PercentCompleteColumn
		#region Getter
		/// <summary>
		/// Name of the PercentComplete Column
		/// </summary>
		[Editor("Infragistics.UltraChart.Resources.Editor.SeriesNumericDataColumnEditor, Infragistics2.Win.UltraChart.v9.2.Design, Version=9.2.20092.1003, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor))]
		public string PercentCompleteColumn
		{
			// This uses the numeric column editor type rather than the Int32 one given to the two
			// ID columns.
			get { return _PercentCompleteColumn; }
			set { _PercentCompleteColumn = value; }
		}
		#endregion
		#endregion
		#region OwnerColumn
		#region Getter
		/// <summary>
		/// Name of the Owner Column
		/// </summary>
		[Editor("Infragistics.UltraChart.Resources.Editor.SeriesStringDataColumnEditor, Infragistics2.Win.UltraChart.v9.2.Design, Version=9.2.20092.1003, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor))]
		public string OwnerColumn
		{
			// The owner is the only column here that names the string column editor type.
			get { return _OwnerColumn; }
			set { _OwnerColumn = value; }
		}
		#endregion
		#endregion
		#endregion
	}
	#endregion GanttSeriesDataAppearance
}
