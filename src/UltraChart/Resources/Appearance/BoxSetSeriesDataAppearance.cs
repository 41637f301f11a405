/*
 * Stores the names of the DataTable columns from which a box-set series takes each box's minimum,
 * maximum, first quartile, median and third quartile. BoxSetSeries.DataBind fills these names, and
 * BoxSetSeries.InitializeData indexes every row by them, parses each cell with double.TryParse,
 * and marks the box Empty when any of the five cells is DBNull or null. The setters only store the
 * string, with no check and no refresh.
 */
using System;
using Infragistics.Win;
using Infragistics.Win.UltraWinChart;
using Infragistics.Shared;
using Infragistics.UltraChart.Resources;
using Infragistics.UltraChart.Data.Series;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace Infragistics.UltraChart.Resources.Appearance
{
	[ComVisible(true)]
	public class BoxSetSeriesDataAppearance : SeriesDataAppearance
	{
		#region Member Variables
		/// <summary>
		/// All five names start as null; InitializeData reads each of them for every row, so each
		/// must name a column of the bound table.
		/// </summary>
		private string _MinColumn;
		private string _MaxColumn;
		private string _Q1Column;
		private string _Q2Column;
		private string _Q3Column;
		#endregion Member Variables
		#region Constructor
		/// <summary>
		/// Chains with a null chart component, as the parameterless BoxSetSeries constructor does.
		/// </summary>
		public BoxSetSeriesDataAppearance() : this(null) { }
		public BoxSetSeriesDataAppearance(IChartComponent chartComponent)
			: base( chartComponent )
		{ }
		#endregion Constructor
		#region Serializable Properties

		/// <summary>
		/// Persisted as an attribute and chosen in the designer through the numeric-column editor,
		/// like the other four column names.
		/// </summary>
		[PersistenceMode(PersistenceMode.Attribute),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Visible),
		NotifyParentProperty(true),
		Editor("Infragistics.UltraChart.Resources.Editor.SeriesNumericDataColumnEditor, Infragistics2.Win.UltraChart.v9.2.Design, Version=9.2.20092.1003, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof( System.Drawing.Design.UITypeEditor ) )]
		public string MinColumn
		{
			get { return this._MinColumn; }
			set { this._MinColumn = value; }
		}
		[PersistenceMode(PersistenceMode.Attribute),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Visible),
		NotifyParentProperty(true),
		Editor("Infragistics.UltraChart.Resources.Editor.SeriesNumericDataColumnEditor, Infragistics2.Win.UltraChart.v9.2.Design, Version=9.2.20092.1003, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof( System.Drawing.Design.UITypeEditor ) )]
		public string MaxColumn
		{
			get { return this._MaxColumn; }
			set { this._MaxColumn = value; }
		}
		[PersistenceMode(PersistenceMode.Attribute),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Visible),
		NotifyParentProperty(true),
		Editor("Infragistics.UltraChart.Resources.Editor.SeriesNumericDataColumnEditor, Infragistics2.Win.UltraChart.v9.2.Design, Version=9.2.20092.1003, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof( System.Drawing.Design.UITypeEditor ) )]
		public string Q1Column
		{
			get { return this._Q1Column; }
			set { this._Q1Column = value; }
		}
		[PersistenceMode(PersistenceMode.Attribute),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Visible),
		NotifyParentProperty(true),
		Editor("Infragistics.UltraChart.Resources.Editor.SeriesNumericDataColumnEditor, Infragistics2.Win.UltraChart.v9.2.Design, Version=9.2.20092.1003, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof( System.Drawing.Design.UITypeEditor ) )]
		public string Q2Column
		{
			// Holds the median column: DataBind's q2Column argument lands here, and InitializeData
			// stores that cell in BoxSet.Q2.
			get { return this._Q2Column; }
			set { this._Q2Column = value; }
		}
		[PersistenceMode(PersistenceMode.Attribute),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Visible),
		NotifyParentProperty(true),
		Editor("Infragistics.UltraChart.Resources.Editor.SeriesNumericDataColumnEditor, Infragistics2.Win.UltraChart.v9.2.Design, Version=9.2.20092.1003, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof( System.Drawing.Design.UITypeEditor ) )]
		public string Q3Column
		{
			// A value such as "P75" names the column whose cell, parsed as a number, becomes the
			// box's third quartile; a cell that fails to parse leaves Q3 at 0.
			get { return this._Q3Column; }
			set { this._Q3Column = value; }
		}
		#endregion Serializable Properties
	}
}
