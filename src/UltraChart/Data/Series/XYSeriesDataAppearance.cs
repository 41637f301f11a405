using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace Infragistics.UltraChart.Data.Series
{
    /// <summary>
    /// A class defining the appearance of the XY series.  You must use this class to control the appearance of the series.
    /// </summary>
    /// <seealso cref="Infragistics.UltraChart.Data.Series.SeriesDataAppearance"/>
    [ComVisible(true)]
    public class XYSeriesDataAppearance : SeriesDataAppearance
    {
        #region Declaration/Construction

        /// <summary>
        /// Column names are resolved when data binding runs. Both must be set for data binding to
        /// work.
        /// </summary>
        private string _ValueXColumn;
        private string _ValueYColumn;

        /// <summary>
		/// Initializes a new instance of XYSeriesDataAppearance.
		/// </summary>
        public XYSeriesDataAppearance() : this(null)
        {
        }

		/// <summary>
		/// Initializes a new instance of the XYSeriesDataAppearance class with the specified control.
		/// </summary>
		/// <param name="chartComponent">An object supporting the IChartComponent interface creating the XYSeriesDataAppearance.</param>
        public XYSeriesDataAppearance(Infragistics.UltraChart.Resources.IChartComponent chartComponent) : base(chartComponent)
        {
        }

        #endregion // Declaration/Construction

        #region DataColumns

        /// <summary>
        /// Determines the field name of the datacolumn used to get the numeric values along the X-Axis for the data points in this series.
        /// </summary>
        [Editor("Infragistics.UltraChart.Resources.Editor.SeriesNumericDataColumnEditor, Infragistics2.Win.UltraChart.v9.2.Design, Version=9.2.20092.1003, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor))]
        public string ValueXColumn
        {
            // There is no check on set. A column name that does not exist fails only when data
            // binding runs.
            get { return _ValueXColumn; }
            set { _ValueXColumn = value; }
        }

        /// <summary>
        /// Determines the field name of the datacolumn used to get the numeric values along the Y-Axis for the data points in this series.
        /// </summary>
        [Editor("Infragistics.UltraChart.Resources.Editor.SeriesNumericDataColumnEditor, Infragistics2.Win.UltraChart.v9.2.Design, Version=9.2.20092.1003, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor))]
        public string ValueYColumn
        {
            // This must name an existing column of the bound table once data binding runs.
            get { return _ValueYColumn; }
            set { _ValueYColumn = value; }
        }

        #endregion // DataColumns
    }
}
