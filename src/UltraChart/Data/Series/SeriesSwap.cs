/*
 * Transposes chart series: the input series of each runtime type are taken apart point by point,
 * and the i-th points of all of them are cloned into a new series of that type. Points thus become
 * series and series become points. Series are first grouped by type in a Hashtable, and each group
 * is rebuilt on its own, so types never mix. Each clone takes its source series label as its own
 * label. Each new series is labeled with the distinct, trimmed labels of the points it gathered.
 */
using System;
using System.Reflection;
using System.Collections;
using System.Windows.Forms;
using System.Drawing.Design;
using Infragistics.Win;
using Infragistics.UltraChart.Shared;
using Infragistics.UltraChart.Shared.Styles;
using Infragistics.UltraChart.Resources.Appearance;
using Infragistics.UltraChart.Data.Series;
using Infragistics.UltraChart.Core.Util;
using Infragistics.UltraChart.Resources;

namespace Infragistics.UltraChart.Data.Series
{
    /// <summary>
    /// Used to swap ultrachart series. This is used internally to rotate along a different axis
    /// </summary>
    internal class SeriesSwap
    {
        /// <summary>
        /// Private, so the class is used only through its static method.
        /// </summary>
        private SeriesSwap(){}

        /// <summary>
        /// Returns a new series collection of all newly built ISeries objects.
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        internal static SeriesCollection Swap(SeriesCollection input)
        {
            SeriesCollection output = new SeriesCollection();
            Hashtable table = new Hashtable();

            // Separate the collection out into a Hashtable of SeriesCollections
            // The output will differentiate the series by their series type
            foreach (SeriesBase series in input)
            {
                Type objType = series.GetType();
                // Groups by exact runtime type, so a subclass gets a group apart from its base
                // type.
                if (table[objType] == null)
                    table[objType] = new SeriesCollection();
                (table[objType] as SeriesCollection).Add(series);
            }

            // Now that the series have been separated by their types we will need to
            // dismantel the series being added by point, and use them in a round robin
            // to populate the series being rebuilt to fit the new mapping coordinates.
            foreach (Type series_type in table.Keys)
            {
                SeriesCollection scSub = table[series_type] as SeriesCollection;
                if (scSub.Count > 0)
                {
                    IProvideDataPoints[] aipcSub = new IProvideDataPoints[scSub.Count];
                    PaintElementCollection[] apecSub = new PaintElementCollection[scSub.Count];
                    string[] asLabels = new string[scSub.Count];
                    // The longest series decides how many series are built. For example, series A
                    // with 3 points and B with 2 give 3 output series, and the last holds only A's
                    // third point.
                    int iMaxNumPoints = -1;
                    for (int i = 0; i < scSub.Count; i++)
                    {
                        aipcSub[i] = scSub[i].GetPoints();
                        apecSub[i] = scSub[i].PEs;
                        asLabels[i] = scSub[i].Label;
                        if (aipcSub[i].Count > iMaxNumPoints)
                            iMaxNumPoints = aipcSub[i].Count;
                    }

                    if (iMaxNumPoints > 0)
                    {
                        for (int i = 0; i < iMaxNumPoints; i++)
                        {
                            // dynamically create a new series from the proper series type
                            ConstructorInfo ci = series_type.GetConstructor(new System.Type[] { });
                            ISeries st = ci.Invoke(null) as ISeries;
                            if (st != null)
                            {
                                Hashtable htableSeriesLabels = new Hashtable();
                                int iPutCounter = 0;
                                for (int j = 0; j < aipcSub.Length; j++)
                                {
                                    IProvideDataPoints ipc_sub = aipcSub[j];
                                    // A shorter series adds nothing at this index.
                                    if (i < ipc_sub.Count)
                                    {
                                        IDataPoint idp_sub = ipc_sub[i];
                                        if (idp_sub != null)
                                        {
                                            if (idp_sub.Label != null && idp_sub.Label.Trim().Length > 0)
                                            {
                                                htableSeriesLabels[idp_sub.Label.Trim()] = true;
                                            }
                                            // Clone is looked up by name on the point's runtime
                                            // type; a result that is not an IDataPoint is skipped.
                                            IDataPoint idp = idp_sub.GetType().InvokeMember("Clone", BindingFlags.InvokeMethod, null, idp_sub, new object[] { }) as IDataPoint;
                                            if (idp != null)
                                            {
                                                // The clone is labeled with the series it came from,
                                                // so point 0 of series "A" becomes a point labeled
                                                // "A" in output series 0.
                                                idp.Label = asLabels[j];
                                                // The point's own paint element is used first;
                                                // otherwise it falls back to its source series' PEs.
                                                // apecSub has one entry per series, so j %
                                                // apecSub.Length is j. The inner modulo wraps over
                                                // that collection: with j=3 and 2 elements, element
                                                // 1 is taken.
                                                if (idp_sub.PE != null && idp_sub.PE.ElementType != PaintElementType.None)
                                                    idp.PE = idp_sub.PE;
                                                else if (apecSub.Length > 0 && apecSub[j % apecSub.Length] != null && apecSub[j % apecSub.Length].Count > 0)
                                                {
                                                    PaintElementCollection pec = apecSub[j % apecSub.Length];
                                                    idp.PE = pec[j % pec.Count];
                                                }
                                                ((DataPointCollection)(object)st.GetPoints()).AddPointInternal(idp);
                                                // Counts added points so that a series that received
                                                // none is dropped.
                                                iPutCounter++;
                                            }
                                        }
                                    }
                                }

                                if (iPutCounter > 0)
                                {
                                    string sSeriesLabelNoComma = null;
                                    int counter = 0;
                                    // Keys come out in Hashtable order, not in the order the
                                    // points were met, and duplicates were merged when stored.
                                    // With no labeled points, the label stays null.
                                    foreach (string l in htableSeriesLabels.Keys)
                                    {
                                        sSeriesLabelNoComma += (counter > 0 ? ", " : "") + l;
                                        counter++;
                                    }
                                    st.Label = sSeriesLabelNoComma;
                                    output.Add(st);
                                }
                            }
                        }
                    }
                }
            }
            // Output is grouped by type, and the order of the types follows Hashtable enumeration.
            return output;
        }
    }
}
