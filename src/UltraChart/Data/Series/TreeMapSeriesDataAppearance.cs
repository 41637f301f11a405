using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace Infragistics.UltraChart.Data.Series
{
    /// <summary>
    /// A class defining the appearance of the Tree Map series.  You must use this class to control the appearance of the series.
    /// </summary>
    /// <seealso cref="Infragistics.UltraChart.Data.Series.SeriesDataAppearance"/>
    [ComVisible(true)]
    public class TreeMapSeriesDataAppearance : SeriesDataAppearance
    {
        #region Declaration/Construction

        /// <summary>
        /// Holds a column name resolved against the bound DataTable. A null value turns off data
        /// binding in TreeMapSeries.
        /// </summary>
        private string _ValueColumn;

        /// <summary>
		/// Initializes a new instance of TreeMapSeriesDataAppearance.
		/// </summary>
        public TreeMapSeriesDataAppearance() : this(null)
        {
        }

		/// <summary>
		/// Initializes a new instance of the TreeMapSeriesDataAppearance class with the specified control.
		/// </summary>
		/// <param name="chartComponent">An object supporting the IChartComponent interface creating the TreeMapSeriesDataAppearance.</param>
        public TreeMapSeriesDataAppearance(Infragistics.UltraChart.Resources.IChartComponent chartComponent) : base(chartComponent)
        {
        }

        #endregion // Declaration/Construction

        #region DataColumns

        /// <summary>
        /// Determines the field name of the datacolumn used to get the numeric values for the data points in this series.
        /// </summary>
        [Editor("Infragistics.UltraChart.Resources.Editor.SeriesNumericDataColumnEditor, Infragistics2.Win.UltraChart.v9.2.Design, Version=9.2.20092.1003, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor))]
        [Infragistics.Win.UltraWinChart.PersistenceMode(Infragistics.Win.UltraWinChart.PersistenceMode.Attribute)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [NotifyParentProperty(true)]
        [DefaultValue(null)]
        public string ValueColumn
        {
            get { return _ValueColumn; }
            set { _ValueColumn = value; }
        }

        #endregion // DataColumns
    }
}
