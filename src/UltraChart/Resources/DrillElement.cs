using System;
using System.Runtime.InteropServices;

using Infragistics.UltraChart.Shared.Styles;


namespace Infragistics.UltraChart.Resources
{
    /// <summary>
    /// <p class="body">Representation of a drilling volume</p> 
    /// <p class="body">Container class for encapsulation all of the variables used in drilling data in a chart</p>
    /// </summary>
    [ComVisible(true)]
    public class DrillElement
    {
        private DrillDownID _ID;
        private ChartType _chartType;
        private object _data;
        private IDrillDown _drillDown;

        /// <summary>
        /// Creates a new instance of DrillElement initializing DrillDownID and chart type to default values
        /// </summary>
        public DrillElement()
        {
            // With the parameterless constructor the id is unset (-1, -1) and the child chart
            // defaults to a column chart; the data source and callback stay null.
            _ID = new DrillDownID();
            _chartType = ChartType.ColumnChart;
        }
        /// <summary>
        /// Creates a new instance of a DrillElement initializing all internal member variables to the specified values
        /// </summary>
        /// <param name="dataRow">Row identification of a selected data element</param>
        /// <param name="dataCol">Column identification of a selected data element</param>
        /// <param name="childChartType">A child chart type (i.e. <see cref="Infragistics.UltraChart.Shared.Styles.ChartType">ChartType</see>) that corresponds to the drill-down selection</param>
        /// <param name="dataSource">Data source used to bind to a chart once drilled</param>
        public DrillElement(int dataRow, int dataCol, ChartType childChartType, object dataSource)
            : this(dataRow, dataCol, childChartType, dataSource, null)
        { }

        /// <summary>
        /// Creates a new instance of a DrillElement initializing all internal member variables to the specified values
        /// </summary>
        /// <param name="dataRow">Row identification of a selected data element</param>
        /// <param name="dataCol">Column identification of a selected data element</param>
        /// <param name="childChartType">A child chart type (i.e. <see cref="Infragistics.UltraChart.Shared.Styles.ChartType">ChartType</see>) that corresponds to the drill-down selection</param>
        /// <param name="dataSource">Data source used to bind to a chart once drilled</param>
        /// <param name="callBack">An instance of an <see cref="IDrillDown">IDrillDown</see> interface corresponding to a drill down implementation</param>
        public DrillElement(int dataRow, int dataCol, ChartType childChartType, object dataSource, IDrillDown callBack)
        {
            // A new DrillDownID is built here, so each element owns its own id instead of sharing
            // one passed in.
            _ID = new DrillDownID(dataRow, dataCol);
            _chartType = childChartType;
            _data = dataSource;
            _drillDown = callBack;
        }


        /// <summary>
        /// Gets or sets the DrillDownID corresponding to a drilled data element
        /// </summary>
        public DrillDownID ID
        {
            get
            {
                return _ID;
            }
            set
            {
                // Null is accepted, and the element then has no id.
                _ID = value;
            }
        }

        /// <summary>
        /// Gets or sets the child chart type corresponding to a drill selection
        /// </summary>
        public ChartType ChartType
        {
            get
            {
                return _chartType;
            }
            set
            {
                _chartType = value;
            }
        }

        /// <summary>
        /// Sets or gets a volume of data (i.e. object that implements ICollection or IList interfaces)
        /// </summary>
        public object DataSource
        {
            get
            {
                return _data;
            }
            set
            {
                _data = value;
            }
        }

        /// <summary>
        /// Sets or gets the current implementation of an IDrillDown interface for a specific layer of data
        /// </summary>
        public IDrillDown DrillDown
        {
            get
            {
                return _drillDown;
            }
            set
            {
                // A plain field assignment of an IDrillDown is used, so the catch branch only
                // applies if the assignment itself throws; null is a valid value.
                try
                {
                    _drillDown = value;
                }
                catch (InvalidCastException)
                {
                    _drillDown = null;
                }
            }
        }
    }
}
