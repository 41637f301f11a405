/*
 * Checks whether a scatter or bubble chart's data supplies the columns that chart needs, and turns
 * the appearance's configured column numbers into the indexes the data filter actually uses.
 * ValidateDataForChart runs the base check and then may clear or set dataIsValid from the column
 * layout. SetupDataFilter writes the mapped indexes into the appearance's columnXVar, columnYVar
 * and, for bubbles, columnZVar. Both methods branch on whether the data implements
 * IChartDataFilter, and on whether GetAppearance returns a ScatterChartAppearance or a
 * BubbleChartAppearance.
 */
using Infragistics.UltraChart.Resources;
using Infragistics.UltraChart.Shared.Styles;
using Infragistics.UltraChart.Core.Primitives;
using Infragistics.UltraChart.Resources.Appearance;
using Infragistics.UltraChart.Data;
using Infragistics.UltraChart.Data.Series;
using System.Runtime.InteropServices;

namespace Infragistics.UltraChart.Core.Layers
{
	/// <summary>
	/// XYChartLayer.
	/// </summary>
    [ ComVisible(true) ]
    public class XYChartLayer : ChartLayer
    {
        /// <summary>
        /// Constructor. Initializes an XYChartLayer object.
        /// </summary>
        /// <param name="component"></param>
        /// <param name="core"></param>
        public XYChartLayer( IChartComponent component, ChartCore core ):base( component, core )
        {
        }

        #region ValidateDataForChart

        /// <summary>
        /// Checks if the data is valid for an XY chart.
        /// </summary>
        protected override void ValidateDataForChart()
        {
            base.ValidateDataForChart ();

            // Null data is always invalid, whatever the base check decided.
            if (data == null)
            {   
                dataIsValid = false;
            }
            // If the data is a SeriesCollection, assume we're good
            else if ( data is SeriesCollection)
            {
                // A SeriesCollection skips every column check here, so dataIsValid keeps the value
                // the base validation gave it.
                return;
            }
            else
            {
                int columnCount = data.GetColumnCount();
                
                // With a filter, the configured column numbers are first translated with
                // GetFilteredColumnNumber, and this branch can only clear dataIsValid, never set
                // it.
                if ((data as IChartDataFilter) != null)
                {
                    int columnXIndex = -1,columnYIndex = -1, columnZIndex = -1;

                    if (GetAppearance() is ScatterChartAppearance)
                    {
                        ScatterChartAppearance appearance = (ScatterChartAppearance)GetAppearance();

                        columnXIndex = ((IChartDataFilter)data).GetFilteredColumnNumber(appearance.ColumnX);
                        columnYIndex = ((IChartDataFilter)data).GetFilteredColumnNumber(appearance.ColumnY);
                    
                        // A translated index is rejected when it is -1 or not below the column
                        // count; for example, with 4 columns and ColumnY mapping to 4, the check 4
                        // < 4 fails and the data is invalid.
                        if (!(columnXIndex < columnCount && columnYIndex < columnCount
                            && columnXIndex != -1 && columnYIndex != -1))
                        {
                            dataIsValid = false;
                        }
                    }
                    else if (GetAppearance() is BubbleChartAppearance)
                    {
                        BubbleChartAppearance appearance = (BubbleChartAppearance)GetAppearance();

                        columnXIndex = ((IChartDataFilter)data).GetFilteredColumnNumber(appearance.ColumnX);
                        columnYIndex = ((IChartDataFilter)data).GetFilteredColumnNumber(appearance.ColumnY);
                        columnZIndex = ((IChartDataFilter)data).GetFilteredColumnNumber(appearance.ColumnZ);

                        // Bubble needs all three of X, Y and Z to pass the same -1 and range test
                        // that scatter applies to X and Y.
                        if (!(columnXIndex < columnCount && columnYIndex < columnCount && 
                            columnZIndex < columnCount && columnXIndex != -1 && 
                            columnYIndex != -1 && columnZIndex != -1))
                        {
                            dataIsValid = false;
                        }
                    }
                }
                else
                {
                    // Scatter
                    if (GetAppearance() is ScatterChartAppearance)
                    {
                        ScatterChartAppearance appearance = (ScatterChartAppearance)GetAppearance(); 

                        // Without a filter, scatter data is judged only by whether the configured
                        // X and Y columns are numeric, as reported by IsColumnNumeric with a first
                        // argument of 0.
                        if (data.IsColumnNumeric(0,appearance.ColumnX) == false || data.IsColumnNumeric(0,appearance.ColumnY) == false)
                        {
                            dataIsValid = false;
                            
                        }
                        else if (data.IsColumnNumeric(0,appearance.ColumnX) == true && data.IsColumnNumeric(0,appearance.ColumnY) == true)
                        {
                            // Here a passing check sets dataIsValid to true outright, even if the
                            // base validation had cleared it.
                            dataIsValid = true;
                            return;                        
                        }
                    }

                    // Bubble
                    if (GetAppearance() is BubbleChartAppearance)
                    {
                        // Bubble data without a filter starts as invalid and becomes valid only
                        // when at least one row exists and at least three columns of any position
                        // are numeric; the configured X, Y and Z columns are not checked.
                        int numberOfNumericColumns = 0;
                        dataIsValid = false;

                        if (data.GetRowCount() > 0)
                        {
							int colLen = data.GetColumnCount();
							for( int i = 0; i < colLen; ++i )
                            {
								if( data.IsColumnNumeric(i))
                                {
                                    numberOfNumericColumns++;
                                    // The scan stops at the third numeric column; for example,
                                    // with numeric flags false, true, true, false, true, the count
                                    // reaches 3 at index 4.
                                    if (numberOfNumericColumns == 3)
                                    {
                                        dataIsValid = true;
                                        return;
                                    }
                                }
                            }
                        }
                    }

                }
            }
        }
        #endregion

        #region SetupDataFilter

        /// <summary>
        /// Setups the data filetr ofor an XY chart.
        /// </summary>
        public override void SetupDataFilter()
        {
            base.SetupDataFilter ();

            // Without a filter, the appearance's mapped column fields are left unchanged.
            if ((data as IChartDataFilter) != null)
            {
                int columnXIndex = -1,columnYIndex = -1, columnZIndex = -1;

                if (GetAppearance() is ScatterChartAppearance)
                {
                    ScatterChartAppearance appearance = (ScatterChartAppearance)GetAppearance();

                    // For scatter, columnZIndex stays -1 and only the X and Y results are stored
                    // below.
                    columnXIndex = appearance.ColumnX;
                    columnYIndex = appearance.ColumnY;

                    
                    IChartDataFilter dataFilter = (IChartDataFilter)this.data;
                    // When rows and columns are swapped, a configured column that the filter does
                    // not include is translated with GetRealRowNumber; otherwise
                    // GetRealColumnNumber is used. An included column keeps its configured number.
                    if (dataFilter.GetSwapRowsAndColumns())
                    {
                        if (!dataFilter.IsColumnIncluded(columnXIndex))
                            columnXIndex = dataFilter.GetRealRowNumber(columnXIndex);
                        if (!dataFilter.IsColumnIncluded(columnYIndex))
                            columnYIndex = dataFilter.GetRealRowNumber(columnYIndex);
                        if ( !dataFilter.IsColumnIncluded( columnZIndex ) )
                            columnZIndex = dataFilter.GetRealRowNumber(columnZIndex);

                    }
                    else
                    {						
                        if (!dataFilter.IsColumnIncluded(columnXIndex))
                            columnXIndex = dataFilter.GetRealColumnNumber(columnXIndex);
                        if (!dataFilter.IsColumnIncluded(columnYIndex))
                            columnYIndex = dataFilter.GetRealColumnNumber(columnYIndex);
                        if ( !dataFilter.IsColumnIncluded( columnZIndex ) )
                            columnZIndex = dataFilter.GetRealColumnNumber(columnZIndex);

                    }

                    // ColumnX and ColumnY stay as configured, and the translated values go into
                    // columnXVar and columnYVar.
                    appearance.columnXVar = columnXIndex;
                    appearance.columnYVar = columnYIndex;
                }
                else if (GetAppearance() is BubbleChartAppearance)
                {
                    BubbleChartAppearance appearance = (BubbleChartAppearance)GetAppearance();

                    columnXIndex = appearance.ColumnX;
                    columnYIndex = appearance.ColumnY;
                    columnZIndex = appearance.ColumnZ;

                    IChartDataFilter dataFilter = (IChartDataFilter)this.data;
                    // The same swap-dependent translation as for scatter, applied to X, Y and Z.
                    if (dataFilter.GetSwapRowsAndColumns())
                    {
                        if (!dataFilter.IsColumnIncluded(columnXIndex))
                            columnXIndex = dataFilter.GetRealRowNumber(columnXIndex);
                        if (!dataFilter.IsColumnIncluded(columnYIndex))
                            columnYIndex = dataFilter.GetRealRowNumber(columnYIndex);
                        if (!dataFilter.IsColumnIncluded(columnZIndex))
                            columnZIndex = dataFilter.GetRealRowNumber(columnZIndex);

                    }
                    else
                    {
                        if (!dataFilter.IsColumnIncluded(columnXIndex))
                            columnXIndex = dataFilter.GetRealColumnNumber(columnXIndex);
                        if (!dataFilter.IsColumnIncluded(columnYIndex))
                            columnYIndex = dataFilter.GetRealColumnNumber(columnYIndex);
                        if (!dataFilter.IsColumnIncluded(columnZIndex))
                            columnZIndex = dataFilter.GetRealColumnNumber(columnZIndex);

                    }

                    // Bubble stores the mapped indexes in columnXVar, columnYVar and columnZVar,
                    // leaving ColumnX, ColumnY and ColumnZ as set.
                    appearance.columnXVar = columnXIndex;
                    appearance.columnYVar = columnYIndex;
                    appearance.columnZVar = columnZIndex;
                }
            }
        }
        #endregion

    }
}
