/*
 * Builds and draws tooltip text for the primitive under the mouse. FillSceneGraph(scene,
 * primitive) calls GetTooltip, which gets a format string from the tooltip appearance, fills the
 * core's Environment keyword table from the primitive's tags, chart info, labels, percent and
 * chart-specific values, and then substitutes the keywords with LabelFormatter. For some chart
 * types DrawChartSpecificTooltips also rewrites the format: it strips tags whose values are
 * missing or expands DATA_VALUE into a list of grouped values. The text overload then measures the
 * string, draws a background box and centered text at the origin, and records the string for the
 * Text property.
 */
using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Collections.Generic;
using System.Text;

using Infragistics.UltraChart.Core.Primitives;
using Infragistics.UltraChart.Data;
using Infragistics.UltraChart.Data.Series;
using Infragistics.UltraChart.Resources;
using Infragistics.UltraChart.Resources.Appearance;
using Infragistics.UltraChart.Shared;
using Infragistics.UltraChart.Shared.Events;
using Infragistics.UltraChart.Shared.Styles;
using Infragistics.UltraChart.Core.Util;

namespace Infragistics.UltraChart.Core.Layers
{
    [ System.Runtime.InteropServices.ComVisible(true) ]
    public class TooltipLayer : Layer
    {
        #region Constructor

        #region TooltipLayer

        /// <summary>
        /// The null checks run only after the base constructor has already been given the same
        /// arguments.
        /// </summary>
        public TooltipLayer(IChartComponent component, ChartCore core)
            : base(component, core)
        {
            if (component == null)
                throw new ArgumentNullException("component");

            if (core == null)
                throw new ArgumentNullException("core");
        }

        #endregion TooltipLayer

        #endregion Constructor

        #region GetTooltip

        /// <summary>
        /// Order matters here. The format is prepared first, which may already write chart-specific
        /// keywords. Tags, generic data values, labels and percent are written next. The
        /// chart-specific step then runs again so its values overwrite the generic ones before the
        /// final substitution.
        /// </summary>
        internal static string GetTooltip(ChartCore chartCore, IChartComponent chartComponent, Primitive primitiveUnderObservation, TooltipLayer layer)
        {
            // get the tooltip format
            string formatString = layer.GetTooltipFormat(chartCore.ChartType, primitiveUnderObservation);

            // retrieve the data related to this primitive
            ChartDataEventArgs tooltipData = chartCore.GetChartInfoFromPrimitive(primitiveUnderObservation);

            #region Copy the primitive's tags into the Environment

            // Every tag key becomes an Environment keyword, so values stored on a primitive can be
            // referenced by name in the format string.
            if (primitiveUnderObservation != null && primitiveUnderObservation.Tags != null)
            {
                foreach (object key in primitiveUnderObservation.Tags.Keys)
                {
                    chartCore.Environment[key] = primitiveUnderObservation.Tags[key];
                }
            }

            #endregion // Copy the primitive's tags into the Environment

            
            #region Set Time Value in Environment
            // Time-based numeric points also expose their time value as TIME_VALUE.
            if (primitiveUnderObservation.DataPoint is NumericTimeDataPoint)
                chartCore.Environment["TIME_VALUE"] = ((NumericTimeDataPoint)primitiveUnderObservation.DataPoint).TimeValue;
            #endregion Set Time Value in Environment

            // Without chart info, only tags and the time value are written; the format string is
            // still substituted below.
            if (tooltipData != null)
            {
                Layer layerUnderMouse = null;

                // For composite charts, use the layer the primitive belongs to.
                if (chartCore.ChartType == ChartType.Composite)
                {
                    // A primitive whose layer is not a Layer leaves this null, so the chart layer
                    // is used instead.
                    layerUnderMouse = primitiveUnderObservation.Layer as Layer;
                }

                if (layerUnderMouse == null)
                    layerUnderMouse = chartCore.GetChartLayer();

                // Since we use the same variables to hold the row and column,
                // we don't have to distingish between the layerUnderMouse.
                chartCore.Environment["DATA_ROW"] = tooltipData.DataRow;
                chartCore.Environment["DATA_COLUMN"] = tooltipData.DataColumn;

                NumericDataPoint tagDataPoint = primitiveUnderObservation.DataPoint as NumericDataPoint;

                // Set the values to these variables if this is happens to be a numeric chart.
                object dataValue = null;
                object seriesLabel = null;
                object itemLabel = null;

                // Labels on the primitive's own series and data point take priority; an empty
                // label falls back to the row or column label from the chart info.
                if (tooltipData.Primitive != null 
                    && tooltipData.Primitive.DataPoint != null 
                    && tooltipData.Primitive.Series != null)
                {
                    // First, get this information from the underlying prmitive.
                    if (tooltipData.Primitive.Series.Label == string.Empty)
                        seriesLabel = tooltipData.RowLabel;
                    else
                        seriesLabel = tooltipData.Primitive.Series.Label;

                    if (tooltipData.Primitive.DataPoint.Label == string.Empty)
                        itemLabel = tooltipData.ColumnLabel;
                    else
                        itemLabel = tooltipData.Primitive.DataPoint.Label;

                    if (tagDataPoint != null)
                    {
                        // Only numeric data points supply a value here; other point types rely on
                        // the fallback below.
                        dataValue = tagDataPoint.Value;
                    }
                }

                // Gantt layers get no fallback data value.
                if (dataValue == null && !(layerUnderMouse is GanttLayer))
                {
                    // Gantt layers keep DATA_VALUE null here, while every other layer takes the
                    // chart info's value.
                    dataValue = tooltipData.DataValue;
                }

                chartCore.Environment["DATA_VALUE"] = dataValue;


                // Both labels must have come from the primitive; if either is missing, both are
                // rebuilt from the row and column labels.
                if (seriesLabel != null && itemLabel != null)
                {
                    chartCore.Environment["SERIES_LABEL"] = seriesLabel;
                    chartCore.Environment["ITEM_LABEL"] = itemLabel;
                }
                else
                {
                    // Otherwise fall back to the row and column labels.
                    DataAppearance da = (DataAppearance)chartComponent.GetChartAppearance(ChartAppearanceTypes.Data);

                    string rowLabel, columnLabel;
                    // Traced through both switches: unswapped on an ordinary layer gives
                    // SERIES_LABEL = RowLabel and ITEM_LABEL = ColumnLabel; swapping or an
                    // others-capable layer exchanges them, and both together restore the unswapped
                    // result.
                    if (da.SwapRowsAndColumns)
                    {
                        rowLabel = tooltipData.RowLabel;
                        columnLabel = tooltipData.ColumnLabel;
                    }
                    else
                    {
                        rowLabel = tooltipData.ColumnLabel;
                        columnLabel = tooltipData.RowLabel;
                    }

                    if (layerUnderMouse is IPointsInOthers)
                    {
                        chartCore.Environment["SERIES_LABEL"] = rowLabel;
                        chartCore.Environment["ITEM_LABEL"] = columnLabel;
                    }
                    else
                    {
                        chartCore.Environment["SERIES_LABEL"] = columnLabel;
                        chartCore.Environment["ITEM_LABEL"] = rowLabel;
                    }
                }

                // Percent values.

                // Get the current chart type.  If it's a composite chart, then
                // get it from the primitive.
                ChartType currentChartType;
                // Composite charts mix chart types, so the percent rule below follows the
                // primitive's own chart.
                if (chartCore.ChartType == ChartType.Composite)
                    currentChartType = primitiveUnderObservation.Chart;
                else
                    currentChartType = chartCore.ChartType;

                NumericSeries rowData = primitiveUnderObservation.Series as NumericSeries;
                // Percent needs both a numeric series and a numeric point. Example: series 10, 20,
                // 30 with hovered point 20 gives 20 * 100 / 60 ≈ 33.3.
                if (rowData != null && tagDataPoint != null)
                {
                    double sumValues = 0;

                    #region Adjusted to accommodate pie chart and doughnut chart
                    // Pie and doughnut charts sum absolute values, so negative slices still count.
                    // Example: 10, -30, 20 sums to 60, and hovering -30 gives 30 * 100 / 60 = 50.
                    for (int i = 0; i < rowData.Points.Count; i++)
                    {
                        double adjustedItemValue = rowData.Points[i].Value;
                        switch (currentChartType)
                        {
                            case ChartType.PieChart:
                            case ChartType.DoughnutChart:
                                adjustedItemValue = Math.Abs(adjustedItemValue);
                                break;
                        }
                        sumValues += adjustedItemValue;
                    }
                    double adjustedDataValue = tagDataPoint.Value;
                    switch (currentChartType)
                    {
                        case ChartType.PieChart:
                        case ChartType.DoughnutChart:
                            adjustedDataValue = Math.Abs(adjustedDataValue);
                            break;
                    }
                    chartCore.Environment["PERCENT_VALUE"] = adjustedDataValue * 100 / sumValues;
                    #endregion Adjusted to accomodate pie chart and doughnut chart
                }
                #region Draw Chart-Specific Tooltips
                // The returned string is discarded; this call is made so the chart-specific
                // Environment values overwrite the generic ones written above.
                DrawChartSpecificTooltips(formatString, currentChartType, chartCore, primitiveUnderObservation, tooltipData);
                #endregion Draw Chart-Specific Tooltips
            }

            // The format here is the one already adjusted in GetTooltipFormat, so stripped or
            // expanded tags stay that way.
            return LabelFormatter.replaceKeywords(chartCore.Environment, formatString);
        }

        #endregion GetTooltip

        #region GetTooltipFormat()
        /// <summary>
        /// Returns an empty string when display is Never or the format is null or empty, skipping
        /// all keyword work. Otherwise the chart-specific step may remove tags or expand DATA_VALUE
        /// in the returned format and may write Environment values as a side effect.
        /// </summary>
        internal static string GetTooltipFormat(ChartType currentChart, Primitive primitiveUnderObservation, WinTooltipAppearance tooltipApp, ChartCore chartCore)
        {
            if (tooltipApp.Display == TooltipDisplay.Never || tooltipApp.FormatString == null)
                return string.Empty;

            if (tooltipApp.FormatString == string.Empty)
                return string.Empty;

            string formatString = tooltipApp.FormatString;

            // For composite charts, use the chart type of the primitive.
            if (currentChart == ChartType.Composite)
                currentChart = primitiveUnderObservation.Chart;

            formatString = DrawChartSpecificTooltips(formatString, currentChart, chartCore, primitiveUnderObservation, chartCore.GetChartInfoFromPrimitive(primitiveUnderObservation));

            return formatString;
        }

        #endregion GetTooltipFormat

        #region GetTooltipFormat()
        /// <summary>
        /// Instance wrapper that supplies this layer's tooltip appearance and core.
        /// </summary>
        private string GetTooltipFormat(ChartType currentChart, Primitive primitiveUnderObservation)
        {
            WinTooltipAppearance appearance = (WinTooltipAppearance)GetAppearance();

            return GetTooltipFormat(currentChart, primitiveUnderObservation, appearance, this.ChartCore);
        }

        #endregion GetTooltipFormat

        #region GetAppearance

        public override ChartAppearance GetAppearance()
        {
            return component.GetChartAppearance(ChartAppearanceTypes.Tooltip);
        }

        #endregion GetAppearance

        #region FillSceneGraph

        public void FillSceneGraph(SceneGraph scene, string text)
        {
            WinTooltipAppearance appearance = (WinTooltipAppearance)GetAppearance();

            // The box and text are sized to the measured string in pixels, truncated to whole
            // pixels.
            SizeF size = Platform.GetStringSizePixels(text , appearance.Font);
            
            int width = (int)size.Width;
            int height = (int)size.Height;

            Rectangle r = new Rectangle(0, 0, width, height);
            outerBounds = r;

            // The layer's outer bounds end up one pixel wider and taller than the drawn box.
            outerBounds.Width += 1;
            outerBounds.Height += 1;

            LineStyle borderLine = new LineStyle();
            borderLine.DrawStyle = appearance.BorderStyle;
            Box backgroundBox = new Box(r, borderLine);
            // With zero border thickness, the stroke takes the background color so the border
            // matches the fill.
            if (appearance.BorderThickness == 0)
            {
                backgroundBox.PE.Stroke = appearance.BackColor;
                backgroundBox.PE.StrokeOpacity = appearance.AlphaLevel;
            }
            else
            {
                backgroundBox.PE.Stroke = appearance.BorderColor;
                backgroundBox.PE.StrokeOpacity = appearance.AlphaLevel;
            }

            backgroundBox.PE.FillOpacity = appearance.AlphaLevel;
            backgroundBox.PE.Fill = appearance.BackColor;

            // A paint element on the appearance replaces the stroke, fill and opacity set above
            // entirely.
            if (appearance.PE != null)
                backgroundBox.PE = appearance.PE;

            scene.Add(backgroundBox);

            LabelStyle ls = new LabelStyle();
            ls.Font = appearance.Font;
            ls.FontColor = appearance.FontColor;
            ls.VerticalAlign = StringAlignment.Center;
            ls.HorizontalAlign = StringAlignment.Center;

            Text textPrimitive = new Text(
                r,
                text, ls);
            scene.Add(textPrimitive);
            // Recorded only after drawing, so Text reports exactly the string that was rendered.
            this.tooltiptext = text;

        }

        public void FillSceneGraph(SceneGraph scene, Primitive primitiveUnderObservation)
        {
            // Cleared first so Text stays empty until the new tooltip has been drawn.
            this.tooltiptext = string.Empty;
            // Set before substitution so keyword formatting knows the label is rendered in the
            // adornment layer.
            ChartCore.Environment["LABEL_RENDER_LOCATION"] =
                    LabelRenderLocation.AdornmentLayer;

            string str = TooltipLayer.GetTooltip(this.Core, this.ChartComponent, primitiveUnderObservation, this);

            this.FillSceneGraph(scene, str);
        }

        #endregion FillSceneGraph

        #region DrawChartSpecificTooltips

        /// <summary>
        /// Writes chart-specific Environment keywords and returns a possibly rewritten format,
        /// depending on the chart type. Before the switch, a primitive whose data point is its
        /// layer's others point gets ITEM_LABEL set to the others category text from the layer's
        /// appearance. Types without a case return the format unchanged.
        /// </summary>
        internal static string DrawChartSpecificTooltips(string toolTipFormatString, ChartType chartType, ChartCore core, Primitive prim, ChartDataEventArgs primInfo)
        {
			#region Others category item label

            // If this primitive is the others point, use the others category text as the ITEM_LABEL.
            if (prim != null)
            {
                IPointsInOthers pointsInOthersLayer = prim.Layer as IPointsInOthers;
                ChartLayer chartLayer = prim.Layer as ChartLayer;
                if (pointsInOthersLayer != null && prim.DataPoint != null && prim.DataPoint == pointsInOthersLayer.OthersPoint && chartLayer != null)
                {
                    IOthersCategory appHasOthers = chartLayer.GetAppearance() as IOthersCategory;
                    if (appHasOthers != null)
                        core.Environment["ITEM_LABEL"] = appHasOthers.OthersCategoryText;
                }
            }

			#endregion Others category item label

            switch (chartType)
            {
				#region Left and right values
                case (ChartType)2:
                case (ChartType)22:
                    // Time-based points skip this case entirely, before prim.Value is read as an
                    // array.
                    if (prim != null && prim.DataPoint is NumericTimeDataPoint)
                    {
                        return toolTipFormatString;
                    }
                    // The value array holds left, middle and right; only a three-element array is
                    // used.
                    object[] timePeriod = (object[])prim.Value;
                    int valLocation = 0;
                    int valClosingLocation = 0;
                    string removeString = "";

                    if (timePeriod != null && timePeriod.Length == 3)
                    {
                        if (timePeriod[0] == null)
                        {
                            // A missing left value removes its whole tag up to the first '>'.
                            // Example: "<DATA_VALUE_LEFT:#0> - <DATA_VALUE>" becomes " -
                            // <DATA_VALUE>". Replace removes every identical occurrence.
                            valLocation = toolTipFormatString.IndexOf("<DATA_VALUE_LEFT");
                            if (valLocation > -1)
                            {
                                valClosingLocation = toolTipFormatString.IndexOf(">", valLocation);
                                removeString = toolTipFormatString.Substring(valLocation, valClosingLocation - valLocation + 1);
                                toolTipFormatString = toolTipFormatString.Replace(removeString, "");
                            }
                        }
                        else
                        {
                            core.Environment["DATA_VALUE_LEFT"] = timePeriod[0];
                        }

                        if (timePeriod[2] == null)
                        {
                            valLocation = toolTipFormatString.IndexOf("<DATA_VALUE_RIGHT");
                            if (valLocation > -1)
                            {
                                valClosingLocation = toolTipFormatString.IndexOf(">", valLocation);
                                removeString = toolTipFormatString.Substring(valLocation, valClosingLocation - valLocation + 1);
                                toolTipFormatString = toolTipFormatString.Replace(removeString, "");
                            }
                        }
                        else
                        {
                            core.Environment["DATA_VALUE_RIGHT"] = timePeriod[2];
                        }
                        // The middle element becomes the main data value.
                        core.Environment["DATA_VALUE"] = timePeriod[1];

                    }

                    return toolTipFormatString;
				#endregion Left and right values

				#region Others category of pie appearance
				case (ChartType)4:
				case (ChartType)20:
					if (toolTipFormatString.IndexOf("<DATA_VALUE") != -1 && primInfo != null)
						{
						// The chart layer's appearance is tried first, then the primitive's own
						// layer, so a pie layer inside another chart still resolves.
						PieChartAppearance appearance = core.GetChartLayer().GetAppearance() as PieChartAppearance;
						if (appearance == null && prim != null)
						{
							Layer layer = prim.Layer as Layer;
							if (layer != null)
								appearance = layer.GetAppearance() as PieChartAppearance;
						}

						if (null != appearance)
							{
								// Only the slice labelled with the others category text expands
								// DATA_VALUE into the list of grouped values.
								if (primInfo.RowLabel == appearance.OthersCategoryText)
								{
									return DoMultiValueLabellingForPieChartsToolTips(core, toolTipFormatString, prim);
								}
							}
						}

					return toolTipFormatString;
				#endregion Others category of pie appearance

				#region Radius value
				case (ChartType)5:
					// The value array holds x, y and radius; the radius doubles as DATA_VALUE.
					object[] objValue = (object[])prim.Value;
					core.Environment["DATA_VALUE_X"] = objValue[0];
					core.Environment["DATA_VALUE_RADIUS"] = objValue[2];
					core.Environment["DATA_VALUE_Y"] = objValue[1];
					core.Environment["DATA_VALUE"] = objValue[2];
					return toolTipFormatString;
				#endregion Radius value

				#region X and Y values
				case (ChartType)6:
				case (ChartType)24:
				case (ChartType)28:
				case (ChartType)41:
					object valueX = null;
					object valueY = null;
					// An XY data point wins. Otherwise a value array gives x and y, and failing
					// that the column and value are used. DATA_VALUE is overwritten only in the
					// two fallback branches.
					XYDataPoint xyDataPoint = prim.DataPoint as XYDataPoint;
					if (xyDataPoint != null)
					{
						valueX = xyDataPoint.ValueX;
						valueY = xyDataPoint.ValueY;
					}
					else
					{
						object[] values = prim.Value as object[];
						if (values != null)
						{
							valueX = values[0];
							valueY = core.Environment["DATA_VALUE"] = values[1];
						}
						else
						{
							valueX = prim.Column;
							valueY = core.Environment["DATA_VALUE"] = prim.Value;
						}
					}

					core.Environment["DATA_VALUE_X"] = valueX;
                    core.Environment["DATA_VALUE_Y"] = valueY;
					return toolTipFormatString;
				#endregion X and Y values

				#region Corner values
				case (ChartType)7:
					// Four corner values map to the four keywords in order; a null value strips
					// its tag like the left and right case, and the first value becomes
					// DATA_VALUE.
					object[] finValue = (object[])prim.Value;
					int finLocation = 0;
					int finClosingLocation = 0;
					string finRemoveString = "";
					string[] finArray = new string[] { "DATA_VALUE_TOPLEFT", "DATA_VALUE_TOPRIGHT", "DATA_VALUE_BOTTOMLEFT", "DATA_VALUE_BOTTOMRIGHT" };

					for (int i = 0; i < 4; i++)
					{
						if (finValue[i] == null)
						{
							finLocation = toolTipFormatString.IndexOf("<" + finArray[i]);
							if (finLocation > -1)
							{
								finClosingLocation = toolTipFormatString.IndexOf(">", finLocation);
								finRemoveString = toolTipFormatString.Substring(finLocation, finClosingLocation - finLocation + 1);
								toolTipFormatString = toolTipFormatString.Replace(finRemoveString, "");
							}
						}
						else
						{
							core.Environment[finArray[i]] = finValue[i];
						}
					}
					core.Environment["DATA_VALUE"] = finValue[0];
					return toolTipFormatString;
				#endregion Corner values

				#region Others point of an IPointsInOthers layer
				case (ChartType)13:
				case (ChartType)35:
					if (toolTipFormatString.IndexOf("<DATA_VALUE") != -1)
					{
						if (prim != null)
						{
							IPointsInOthers othersLayer = prim.Layer as IPointsInOthers;
							// The primitive being the layer's others point is checked before the
							// row-label comparison.
							if (othersLayer != null && prim.DataPoint == othersLayer.OthersPoint)
								return DoMultiValueLabellingForPieChartsToolTips(core, toolTipFormatString, prim);
						}

						if (primInfo != null)
						{
							PieChartAppearance pieAppearance = core.GetChartLayer().GetAppearance() as PieChartAppearance;
							if (primInfo.RowLabel == pieAppearance.OthersCategoryText)
								return DoMultiValueLabellingForPieChartsToolTips(core, toolTipFormatString, prim);
						}
					}
					return toolTipFormatString;
				#endregion Others point of an IPointsInOthers layer

				#region Accumulated values
				case (ChartType)15:
				case (ChartType)30:
				case (ChartType)31:
				case (ChartType)32:
				case (ChartType)33:
				case (ChartType)36:
				case (ChartType)37:
					// DATA_VALUE takes the primitive's own value, while the chart info's value
					// goes to DATA_VALUE_ITEM.
					core.Environment["DATA_VALUE"] = prim.Value;
					core.Environment["DATA_VALUE_ITEM"] = primInfo.DataValue;
					core.Environment["DATA_VALUE_ACCUMULATED_ELEMENT"] = prim.AccumulatedElementsValue;
					return toolTipFormatString;
				#endregion Accumulated values

				#region Start and end times
				case (ChartType)27:
					DateTime[] dates = (DateTime[])prim.Value;
					// DATA_VALUE becomes a short-date range text, while START_TIME and END_TIME
					// keep the DateTime values for custom formats.
					core.Environment["DATA_VALUE"] = dates[0].ToShortDateString() + " ... " + dates[1].ToShortDateString();
					core.Environment["START_TIME"] = dates[0];
					core.Environment["END_TIME"] = dates[1];

					if (prim.Tags != null && prim.Tags.ContainsKey("TIME_ENTRY_INDEX"))
						core.Environment["TIME_ENTRY_INDEX"] = prim.Tags["TIME_ENTRY_INDEX"];

					return toolTipFormatString;
				#endregion Start and end times

				#region Percent value of polyline points
				case (ChartType)29:
					if (null != prim
						&& prim is Primitives.DataPoint && ((Primitives.DataPoint)prim).PolylineParent != null)
					{
						core.Environment["PERCENT_VALUE"] = prim.Value;
						// A data point with a polyline parent replaces the whole user format with
						// a fixed percent format.
						toolTipFormatString = "<PERCENT_VALUE:##>%";
					}
						
					return toolTipFormatString;
				#endregion Percent value of polyline points

				#region Box set values
				case (ChartType)40:
					BoxSet boxSetDataPoint = prim.DataPoint as BoxSet;
					if (null != boxSetDataPoint)
					{
						// The minimum doubles as DATA_VALUE; the point's label overrides
						// ITEM_LABEL.
						core.Environment["DATA_VALUE_MIN"] = core.Environment["DATA_VALUE"] = boxSetDataPoint.Min;
						core.Environment["DATA_VALUE_MAX"] = boxSetDataPoint.Max;
						core.Environment["DATA_VALUE_Q1"] = boxSetDataPoint.Q1;
						core.Environment["DATA_VALUE_Q2"] = boxSetDataPoint.Q2;
						core.Environment["DATA_VALUE_Q3"] = boxSetDataPoint.Q3;
						core.Environment["ITEM_LABEL"] = boxSetDataPoint.Label;
					}

					if (null != prim.Series)
						core.Environment["SERIES_LABEL"] = prim.Series.Label;

					return toolTipFormatString;
				#endregion Box set values

				#region X, Y and Z values
				case (ChartType)42:
					if (null != prim)
					{
						XYZDataPoint xyzDataPoint = prim.DataPoint as XYZDataPoint;

						if (null != xyzDataPoint)
						{
							core.Environment["DATA_VALUE_X"] = xyzDataPoint.ValueX;
							core.Environment["DATA_VALUE_Y"] = xyzDataPoint.ValueY;
							core.Environment["DATA_VALUE_Z"] = xyzDataPoint.ValueZ;
						}
					}
					return toolTipFormatString;
				#endregion X, Y and Z values

				#region X, Y, Z and W values
				case (ChartType)43:
					if (null != prim)
					{
						FourDimensionalNumericDataPoint fourDimensionalDataPoint = prim.DataPoint as FourDimensionalNumericDataPoint;

						if (null != fourDimensionalDataPoint)
						{
							core.Environment["DATA_VALUE_X"] = fourDimensionalDataPoint.ValueX;
							core.Environment["DATA_VALUE_Y"] = fourDimensionalDataPoint.ValueY;
							core.Environment["DATA_VALUE_Z"] = fourDimensionalDataPoint.ValueZ;
							core.Environment["DATA_VALUE_W"] = fourDimensionalDataPoint.ValueW;
						}
					}
					return toolTipFormatString;
				#endregion X, Y, Z and W values

				#region Funnel-like charts
				case (ChartType)44:
				case (ChartType)45:
				case (ChartType)46:
				case (ChartType)47:
				case (ChartType)48:
					return DoMultiValueLabellingForFunnelChartsTooltips(core, toolTipFormatString, prim);
				#endregion Funnel-like charts

				#region Shape, color and size values
				case (ChartType)52:
					{
						// Values come only from tags under these keys, and size doubles as
						// DATA_VALUE.
						core.Environment["SHAPE_LABEL"] = prim.Tags["ShapeLabel"];
						core.Environment["COLOR_VALUE_LABEL"] = prim.Tags["ColorValueLabel"];
						core.Environment["SIZE_VALUE_LABEL"] = prim.Tags["SizeValueLabel"];
						core.Environment["COLOR_VALUE"] = prim.Tags["ColorValue"];
						core.Environment["DATA_VALUE"] = core.Environment["SIZE_VALUE"] = prim.Tags["SizeValue"];

						return toolTipFormatString;
					}
				#endregion Shape, color and size values
			}

            return toolTipFormatString;
        }

        /// <summary>
        /// Values come from the layer's PointsInOthers when the primitive is the layer's others
        /// point, otherwise from an "OthersList" tag. With neither, or with a non-IPointsInOthers
        /// layer, the format is returned unchanged.
        /// </summary>
        internal static string DoMultiValueLabellingForIPointsInOthersTooltips(
            ChartCore core,
            string tooltipFormatString,			
			Primitive primitiveUnderObservation)
		{
			IPointsInOthers layer;
			NumericDataPointCollection dataPoints;
			NumericDataPoint othersPoint;
			if (primitiveUnderObservation.Layer is IPointsInOthers)
			{
				layer = (IPointsInOthers)primitiveUnderObservation.Layer;
				dataPoints = layer.PointsInOthers as NumericDataPointCollection;
				othersPoint = layer.OthersPoint as NumericDataPoint;
			}
			else
			{
				return tooltipFormatString;
			}
			double[] othersData;
			if (dataPoints != null && primitiveUnderObservation.DataPoint != null && primitiveUnderObservation.DataPoint == othersPoint)
			{
				othersData = new double[dataPoints.Count];
				for (int i = 0; i < dataPoints.Count; i++)
					othersData[i] = dataPoints[i].Value;
			}
			// Otherwise use the list of others values stored on the primitive.
			else if (null != primitiveUnderObservation.Tags && primitiveUnderObservation.Tags.ContainsKey("OthersList"))
			{
				ArrayList othersList = primitiveUnderObservation.Tags["OthersList"] as ArrayList;
				
				if (null != othersList)
					othersData = othersList.ToArray(typeof(double)) as double[];
				else
					othersData = null;
			}
			else
			{
				othersData = null;
			}

			if (null != othersData)
			{
				return GetOthersDataValueFormatString(core, tooltipFormatString, othersData);
			}

			return tooltipFormatString;
		}


        internal static string DoMultiValueLabellingForFunnelChartsTooltips(
            ChartCore core,
            string tooltipFormatString,			
			Primitive primitiveUnderObservation)
		{
			return DoMultiValueLabellingForIPointsInOthersTooltips(core, tooltipFormatString, primitiveUnderObservation);
		}

		/// <summary>
		/// Takes the first DATA_VALUE tag, formats each value with it, and joins the results with
		/// ", ". Example: "&lt;DATA_VALUE:0.0&gt;" with values 3 and 4.5 yields "3.0, 4.5".
		/// DATA_VALUE is left holding the last value.
		/// </summary>
		private static string GetOthersDataValueFormatString(ChartCore core, string tooltipFormatString, double[] valuesInOthers)
		{
			//retrieve the format for the dataValue, so that we can replicate it

			int dataValuePos = tooltipFormatString.IndexOf("<DATA_VALUE");
			
			// bail if we have no formatting for data values
			if (dataValuePos == -1)
				return tooltipFormatString;

			int dataValueEndPos = tooltipFormatString.IndexOf(">", dataValuePos);

			string dataValueFormat = tooltipFormatString.Substring(dataValuePos, dataValueEndPos - dataValuePos + 1);

			System.Text.StringBuilder tempString = new StringBuilder();

			foreach ( double val in valuesInOthers)
			{
                core.Environment["DATA_VALUE"] = val;
                tempString.Append(LabelFormatter.replaceKeywords(core.Environment, dataValueFormat));
				tempString.Append(", ");
			}

			// Drops the trailing separator; with no values the tag is replaced by an empty string.
			if (tempString.Length > 2)
				tempString.Remove(tempString.Length - 2, 2);

			return tooltipFormatString.Replace(dataValueFormat, tempString.ToString());
		}

        /// <summary>
        /// Sources are tried in order: an IPointsInOthers layer, then an "OthersList" tag, then the
        /// chart layer's own list. The chart layer is cast to a 2D pie layer for pie and doughnut
        /// charts and to a 3D pie layer otherwise.
        /// </summary>
        internal static string DoMultiValueLabellingForPieChartsToolTips(
            ChartCore core,
            string toolTipFormatString, 
			Primitive primitiveUnderObservation)
        {
			// first check to see if we're working with a IPointsInOthers layer. If so
			// we can use its functionality to get the data points in others category, which
			// should be available in the primitive.
			if (null != primitiveUnderObservation && primitiveUnderObservation.Layer is IPointsInOthers)
			{
				return DoMultiValueLabellingForIPointsInOthersTooltips(core, toolTipFormatString, primitiveUnderObservation);
			}

			ArrayList othersList;

			// first attempt to get the list value from the primary primitive, which
			// may carry a list of points in others
			if (null != primitiveUnderObservation &&
				null != primitiveUnderObservation.Tags &&
				primitiveUnderObservation.Tags.ContainsKey("OthersList") &&
				primitiveUnderObservation.Tags["OthersList"] is ArrayList)
			{
				othersList = primitiveUnderObservation.Tags["OthersList"] as ArrayList;
			}
			else if (core.ChartType == ChartType.PieChart || core.ChartType == ChartType.DoughnutChart)
			{
				// otherwise ask the chart layer for the list.

                PieLayer layer = (PieLayer)core.GetChartLayer();
				othersList = layer.GetOthersListValue();
			}
			else
			{
                Pie3DLayer layer = (Pie3DLayer)core.GetChartLayer();
				othersList = layer.GetOthersListValue();
			}

			if (othersList != null && othersList.Count > 0)
			{
				double[] tempOthersList = new double[othersList.Count];

				for (int i =0; i < tempOthersList.Length; i++)
				{
					// Unboxing requires each list element to be a boxed double.
					tempOthersList[i] = (double)othersList[i];
				}

				toolTipFormatString = GetOthersDataValueFormatString(core, toolTipFormatString, tempOthersList);
			}

			return toolTipFormatString;
        }

        #endregion DrawChartSpecificTooltips

        #region Property

        #region Text

        /// <summary>
        /// Set by the drawing overload and reset by ClearText and at the start of each
        /// primitive-based fill.
        /// </summary>
        string tooltiptext = string.Empty;
        public string Text { get { return this.tooltiptext; } }

        #endregion Text

        #endregion Property

        internal void ClearText()
        {
            this.tooltiptext = string.Empty;
        }
    }
}
