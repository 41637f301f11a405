using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace Infragistics.UltraChart.Data.Series
{
    /// <summary>
    /// A class defining the appearance of the XYZ series.  You must use this class to control the appearance of the series.
    /// </summary>
    /// <seealso cref="Infragistics.UltraChart.Data.Series.SeriesDataAppearance"/>
    [ComVisible(true)]
    public class XYZSeriesDataAppearance : SeriesDataAppearance
    {
        #region Declaration/Construction

        /// <summary>
        /// Names of columns in the bound DataTable. All three must be non-null and exist before
        /// binding.
        /// </summary>
        private string _ValueXColumn;
        private string _ValueYColumn;
        private string _ValueZColumn;

        /// <summary>
		/// Initializes a new instance of XYZSeriesDataAppearance.
		/// </summary>
        public XYZSeriesDataAppearance() : this(null)
        {
        }

		/// <summary>
		/// Initializes a new instance of the XYZSeriesDataAppearance class with the specified control.
		/// </summary>
		/// <param name="chartComponent">An object supporting the IChartComponent interface creating the XYZSeriesDataAppearance.</param>
        public XYZSeriesDataAppearance(Infragistics.UltraChart.Resources.IChartComponent chartComponent) : base(chartComponent)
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
            // There is no validation on set. An unknown column name surfaces only when the data is
            // bound.
            get { return _ValueXColumn; }
            set { _ValueXColumn = value; }
        }

        /// <summary>
        /// Determines the field name of the datacolumn used to get the numeric values along the Y-Axis for the data points in this series.
        /// </summary>
        [Editor("Infragistics.UltraChart.Resources.Editor.SeriesNumericDataColumnEditor, Infragistics2.Win.UltraChart.v9.2.Design, Version=9.2.20092.1003, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor))]
        public string ValueYColumn
        {
            // Used the same way as ValueXColumn. A bad name fails only at binding time.
            get { return _ValueYColumn; }
            set { _ValueYColumn = value; }
        }

        /// <summary>
        /// Determines the field name of the datacolumn used to get the numeric Z values for the data points in this series.
        /// </summary>
        [Editor("Infragistics.UltraChart.Resources.Editor.SeriesNumericDataColumnEditor, Infragistics2.Win.UltraChart.v9.2.Design, Version=9.2.20092.1003, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor))]
        public string ValueZColumn
        {
            // This is required for binding even when Z is not needed, because the row indexer
            // throws on a null or unknown name.
            get { return _ValueZColumn; }
            set { _ValueZColumn = value; }
        }

        #endregion // DataColumns
    }
}
