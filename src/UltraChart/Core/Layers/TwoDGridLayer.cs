/*
 * Builds, sizes and draws the four axes (X, Y, X2, Y2) of a flat grid chart. SetChartType picks a
 * concrete axis class for each axis by chart type, registers them in Grid and pushes label formats
 * into the axis appearances. FillSceneGraph then re-checks the X and X2 classes against the
 * current appearance flags and feeds data to the axes. It works out each axis's minimum and
 * maximum by chart type and applies stacking. Last, it computes the inner plot rectangle, maps
 * pixels and adds the axes and any delayed axis lines to the scene. The axis fields, chartType,
 * data, zeroAlign and stackStyle are state shared across these steps, so SetChartType must have
 * assigned the axes before FillSceneGraph reads them.
 */
namespace Infragistics.UltraChart.Core.Layers
{
	using System;
	using System.Drawing;
	using System.Runtime.InteropServices;
	using Infragistics.UltraChart.Core;
	using Infragistics.UltraChart.Core.Util;
	using Infragistics.UltraChart.Core.Primitives;
	using Infragistics.UltraChart.Resources.Appearance;
	using Infragistics.UltraChart.Shared.Styles;
	using Infragistics.UltraChart.Shared;
	using Infragistics.UltraChart.Resources;
	using Infragistics.UltraChart.Data.Series;
	using Infragistics.UltraChart.Data;
	
	/// <summary>
	/// Grid layer for two-dimensional charts, exposed to COM through the attribute.
	/// </summary>
	[ComVisible(true)]
	public class TwoDGridLayer : GridLayer
	{
		/// <summary>
		/// Stack style read from the Stack appearance by IsToBeStacked; it holds a meaningful value
		/// only after that method has returned true, and FillSceneGraph copies it onto the stacked
		/// axes.
		/// </summary>
		private StackStyle stackStyle;

		/// <summary>
		/// Passes the component and core to the base layer; this class adds no state of its own at
		/// construction.
		/// </summary>
		public TwoDGridLayer(IChartComponent component, ChartCore core) : base(component, core)
		{
		}

		/// <summary>
		/// Reading returns the base path; setting also gives each axis a child path under it.
		/// </summary>
		public override string Path
		{
			get
			{
				return base.Path;
			}
			set
			{
				// The suffix matches the axis key, so a path "Chart.Grid" gives "Chart.Grid.X",
				// "Chart.Grid.X2" and so on; the four axis properties must already be set when
				// this runs.
				X.Path = value + ".X";
				X2.Path = value + ".X2";
				Y.Path = value + ".Y";
				Y2.Path = value + ".Y2";
				base.Path = value;
			}
		}

		/// <summary>
		/// Replaces the axis objects to suit the new chart type, then sets line visibility and
		/// annotation styles and re-registers the axes in Grid.
		/// </summary>
		public override void SetChartType(ChartType type)
		{
			// The base call runs first because the switch below reads the chartType field rather
			// than the parameter.
			base.SetChartType(type);
			switch (chartType)
			{
				// Column charts put category labels grouped by series along the horizontal axes
				// and numeric values on the vertical ones.
				case ChartType.ColumnChart:
				case ChartType.StackColumnChart:
					x_axis  = new SetLabelAxis (component, Core, AxisNumber.X_Axis, SetLabelAxisType.GroupBySeries);
					x2_axis = new SetLabelAxis (component, Core, AxisNumber.X2_Axis, SetLabelAxisType.GroupBySeries);
					y_axis  = new NumericAxis  (component, Core, AxisNumber.Y_Axis, LinearAxisType.NumericData);
					y2_axis = new NumericAxis  (component, Core, AxisNumber.Y2_Axis, LinearAxisType.NumericData);
					((SetLabelAxis)(x_axis)).HorzVertLabelOffset  = true;
					((SetLabelAxis)(x2_axis)).HorzVertLabelOffset = true;
					break;
				// Bar charts swap the roles: numbers run horizontally and the grouped series
				// labels run vertically.
				case ChartType.BarChart:
				case ChartType.StackBarChart:
					x_axis  = new NumericAxis (component, Core, AxisNumber.X_Axis, LinearAxisType.NumericData);
					x2_axis = new NumericAxis (component, Core, AxisNumber.X2_Axis, LinearAxisType.NumericData);
					y2_axis = new SetLabelAxis(component, Core, AxisNumber.Y2_Axis, SetLabelAxisType.GroupBySeries);
					y_axis  = new SetLabelAxis(component, Core, AxisNumber.Y_Axis, SetLabelAxisType.GroupBySeries);
					((SetLabelAxis)(y_axis)).HorzVertLabelOffset=true;
					((SetLabelAxis)(y2_axis)).HorzVertLabelOffset=true;
					break;
				// The line and area family (plus Pareto and Box) uses continuous label axes
				// horizontally, so points sit on item positions rather than in series groups.
				case ChartType.AreaChart:
				case ChartType.LineChart:
				case ChartType.SplineChart:
				case ChartType.SplineAreaChart:
				case ChartType.ParetoChart:
				case ChartType.StackAreaChart:
				case ChartType.StackLineChart:
				case ChartType.StackSplineChart:
				case ChartType.StackSplineAreaChart:
				case ChartType.BoxChart:
					x_axis  = new SetLabelAxis(component, Core, AxisNumber.X_Axis, SetLabelAxisType.ContinuousData);
					x2_axis = new SetLabelAxis(component, Core, AxisNumber.X2_Axis, SetLabelAxisType.ContinuousData);
					y_axis  = new NumericAxis(component, Core, AxisNumber.Y_Axis, LinearAxisType.NumericData);
					y2_axis = new NumericAxis(component, Core, AxisNumber.Y2_Axis, LinearAxisType.NumericData);
					break;
				case ChartType.PieChart :
					break;
				// Point-plotting charts use numeric axes on both directions; only the probability
				// chart turns on NormalDistribution for the primary Y axis.
				case ChartType.BubbleChart :
				case ChartType.ScatterChart : 
				case ChartType.PolarChart :
				case ChartType.ProbabilityChart:

					x_axis  = new NumericAxis (component, Core, AxisNumber.X_Axis, LinearAxisType.NumericData);
					NumericAxis nAxis  = new NumericAxis (component, Core, AxisNumber.Y_Axis, LinearAxisType.NumericData);
					// Compares the method parameter rather than the field, so only a
					// ProbabilityChart request sets the flag.
					nAxis.NormalDistribution = type == ChartType.ProbabilityChart;
					y_axis  = nAxis;

					x2_axis = new NumericAxis (component, Core, AxisNumber.X2_Axis, LinearAxisType.NumericData);
					y2_axis = new NumericAxis (component, Core, AxisNumber.Y2_Axis, LinearAxisType.NumericData);
					break;
				// Heat maps label X by item rows and Y by item columns, with numeric axes carrying
				// the cell indices.
				case ChartType.HeatMapChart :
					x_axis  = new NumericAxis (component, Core, AxisNumber.X_Axis, LinearAxisType.ItemRowLabeling);
					y_axis  = new NumericAxis (component, Core, AxisNumber.Y_Axis, LinearAxisType.ItemColumnLabeling);
					x2_axis = new NumericAxis (component, Core, AxisNumber.X2_Axis, LinearAxisType.ItemRowLabeling);
					y2_axis = new NumericAxis (component, Core, AxisNumber.Y2_Axis, LinearAxisType.ItemColumnLabeling);
					break;
				case ChartType.BarChart3D:
					break;
				case ChartType.ColumnChart3D:
					break;
				case ChartType.AreaChart3D:
					break;
				case ChartType.LineChart3D:
					break;
				case ChartType.HeatMapChart3D:
					break;
				case ChartType.PieChart3D:
					break;
				// Candle charts use date-labelled horizontal axes that read dates from column 0
				// and format item labels with the given template.
				case ChartType.CandleChart:
					x_axis = new SetLabelAxis (component, Core, AxisNumber.X_Axis, SetLabelAxisType.DateData);
					x2_axis = new SetLabelAxis (component, Core, AxisNumber.X2_Axis, SetLabelAxisType.DateData);
					((SetLabelAxis)(x_axis)).DateDataColumn = 0;
					((SetLabelAxis)(x_axis)).itemLabelFormat = "<ITEM_LABEL:MM-dd-yy>";
					((SetLabelAxis)(x2_axis)).DateDataColumn = 0;
					((SetLabelAxis)(x2_axis)).itemLabelFormat = "<ITEM_LABEL:MM-dd-yy>";
					y_axis = new NumericAxis (component, Core, AxisNumber.Y_Axis, LinearAxisType.NumericData);
					y2_axis = new NumericAxis (component, Core, AxisNumber.Y2_Axis, LinearAxisType.NumericData); 
					break;
				case ChartType.Stack3DColumnChart:
					break;
				case ChartType.Stack3DBarChart:
					break;
				case ChartType.RadarChart:
					break;
				case ChartType.DoughnutChart:
					break;
				// ColumnLine splits the horizontal axes: X groups series for the columns, X2 is
				// continuous for the line layer.
				case ChartType.ColumnLineChart:
					x_axis  = new SetLabelAxis(component, Core, AxisNumber.X_Axis, SetLabelAxisType.GroupBySeries);
					x2_axis = new SetLabelAxis(component, Core, AxisNumber.X2_Axis, SetLabelAxisType.ContinuousData);
					y_axis  = new NumericAxis(component, Core, AxisNumber.Y_Axis, LinearAxisType.NumericData);
					y2_axis = new NumericAxis(component, Core, AxisNumber.Y2_Axis, LinearAxisType.NumericData);
					((SetLabelAxis)(x_axis)).HorzVertLabelOffset  = true;
					break;
				// ScatterLine plots the scatter part on numeric X and Y and the line part on a
				// continuous label X2.
				case ChartType.ScatterLineChart:
					x_axis  = new NumericAxis (component, Core, AxisNumber.X_Axis, LinearAxisType.NumericData);
					x2_axis  = new SetLabelAxis (component, Core, AxisNumber.X2_Axis, SetLabelAxisType.ContinuousData);
					y_axis  = new NumericAxis (component, Core, AxisNumber.Y_Axis, LinearAxisType.NumericData);
					y2_axis = new NumericAxis (component, Core, AxisNumber.Y2_Axis, LinearAxisType.NumericData);
					break;
				// Step charts place values on a time axis horizontally.
				case ChartType.StepLineChart:
				case ChartType.StepAreaChart:
					x_axis = new TimeAxis(component, Core, AxisNumber.X_Axis);
					x2_axis = new TimeAxis(component, Core, AxisNumber.X2_Axis);
					y_axis  = new NumericAxis (component, Core, AxisNumber.Y_Axis, LinearAxisType.NumericData);
					y2_axis = new NumericAxis (component, Core, AxisNumber.Y2_Axis, LinearAxisType.NumericData);
					break;
				// Gantt charts use time horizontally and grouped labels vertically; the label
				// provider is attached in FillSceneGraph.
				case ChartType.GanttChart:
					x_axis = new TimeAxis(component, Core, AxisNumber.X_Axis);
					x2_axis = new TimeAxis(component, Core, AxisNumber.X2_Axis);
					y2_axis = new GroupedLabelAxis(component, Core, AxisNumber.Y2_Axis);
					y_axis = new GroupedLabelAxis(component, Core, AxisNumber.Y_Axis);
					break;
				// These types leave whatever axis objects were already assigned in place.
				case ChartType.Composite:
				case ChartType.DoughnutChart3D:
				case ChartType.CylinderStackColumnChart3D:
				case ChartType.CylinderStackBarChart3D:
				case ChartType.CylinderColumnChart3D:
				case ChartType.CylinderBarChart3D:
					break;
				// The histogram X axis is numeric unless the column appearance asks for a string
				// axis; a missing appearance also yields the label axis.
				case ChartType.HistogramChart:
					Infragistics.UltraChart.Core.Layers.HistogramLayer histLayer = (ChartCore.GetChartLayer() as HistogramLayer);
					HistogramChartAppearance hca = (HistogramChartAppearance)histLayer.GetAppearance();
					if (hca != null && !hca.ColumnAppearance.StringAxis)
						x_axis = new NumericAxis(component, Core, AxisNumber.X_Axis, LinearAxisType.NumericData);
					else
						x_axis = new SetLabelAxis(component, Core, AxisNumber.X_Axis, SetLabelAxisType.GroupBySeries);
					x2_axis = new NumericAxis(component, Core, AxisNumber.X2_Axis, LinearAxisType.NumericData);
					y_axis = new NumericAxis(component, Core, AxisNumber.Y_Axis, LinearAxisType.NumericData);
					y2_axis = new NumericAxis(component, Core, AxisNumber.Y2_Axis, LinearAxisType.NumericData);
					break;
			}
			// Runs for every type, so all four axis fields must be non-null by now.
			x2_axis.addStyle(Axis.Style.HORZ_AXIS);
			y2_axis.addStyle(Axis.Style.VERT_AXIS);
			// Heat maps hide all four axis lines; every other type shows them.
			if (chartType == ChartType.HeatMapChart)
			{
				x_axis.lineVisible  = false;
				y_axis.lineVisible  = false;
				y2_axis.lineVisible = false;
				x2_axis.lineVisible = false;
			}
			else
			{
				x_axis.lineVisible  = true;
				y_axis.lineVisible  = true;
				y2_axis.lineVisible = true;
				x2_axis.lineVisible = true;
			}
			// Primary axes always annotate; the secondary axes get their annotation styles in the
			// branch below.
			x_axis.addStyle(Axis.Style.HORZ_ANNOTATION);
			y_axis.addStyle(Axis.Style.VERT_ANNOTATION);

			// Both branches give X2 and Y2 annotation styles; bar charts also add the horizontal
			// and vertical axis-line styles again.
			if (chartType == ChartType.BarChart || chartType == ChartType.StackBarChart)
			{
				y2_axis.addStyle(Axis.Style.VERT_ANNOTATION);
				x2_axis.addStyle(Axis.Style.HORZ_ANNOTATION);
				x2_axis.addStyle(Axis.Style.HORZ_AXIS);
				y2_axis.addStyle(Axis.Style.VERT_AXIS);
			}
			else
			{
				y2_axis.addStyle(Axis.Style.VERT_ANNOTATION);
				x2_axis.addStyle(Axis.Style.HORZ_ANNOTATION);
			}
			// The string keys are the ones InitializeAxesForCurrentChartType later reads to decide
			// whether an axis must be rebuilt.
			Grid["X"]  = x_axis;
			Grid["Y"]  = y_axis;
			Grid["X2"] = x2_axis;
			Grid["Y2"] = y2_axis;
			// Label formats depend on both chart type and axis class, so they are rewritten after
			// every type change.
			ResetAxisLabelFormat();
		}

		/// <summary>
		/// Adds or removes the STRIPLINE style on the primary X and Y axes from their appearances'
		/// StripLines.Visible; X2 and Y2 are never touched, and a missing appearance leaves the
		/// current style unchanged.
		/// </summary>
		private void setStripLineAttributes()
		{
			AxisAppearance xApp = (AxisAppearance)component.GetChartAppearance(ChartAppearanceTypes.AxisX);
			if (xApp != null)
			{
				if ( xApp.StripLines.Visible  )
				{
					x_axis.addStyle(Axis.Style.STRIPLINE);
				}
				else
				{
					x_axis.removeStyle(Axis.Style.STRIPLINE);
				}
			}

			AxisAppearance yApp = (AxisAppearance)component.GetChartAppearance(ChartAppearanceTypes.AxisY);
			if (yApp != null)
			{
				if ( yApp.StripLines.Visible  )
				{
					y_axis.addStyle(Axis.Style.STRIPLINE);
				}
				else
				{
					y_axis.removeStyle(Axis.Style.STRIPLINE);
				}

			}
		}

	    /// <summary>
	    /// Writes label format strings into each of the four axis appearances, skipping any
	    /// appearance that is null.
	    /// </summary>
	    public void ResetAxisLabelFormat()
	    {
   		
	        AxisAppearance axis_app = (AxisAppearance)component.GetChartAppearance(ChartAppearanceTypes.AxisX);
	        // Indexed by chart type and axis number to yield the default item label format for
	        // that pair.
	        ChartAxisFormatSource source  = new ChartAxisFormatSource();



	        if (axis_app  != null )
	        {
	            // Update notifications are suspended on the appearance and its Labels so the
	            // several format writes do not each trigger a refresh; each SetNoUpdate(true) is
	            // paired with a later SetNoUpdate(false).
	            axis_app.SetNoUpdate(true);
	            axis_app.Labels.SetNoUpdate(true);

	            axis_app.Labels.ItemFormatString = source[chartType, AxisNumber.X_Axis];

	          

	            // The series label format comes from the axis object chosen in SetChartType, not
	            // from the shared format source.
	            axis_app.Labels.SeriesLabels.FormatString = x_axis.seriesLabelFormat;
	            axis_app.Labels.SetNoUpdate(false);
	            // For candle charts the item format is replaced by the axis's date template after
	            // the labels object is re-enabled but before the appearance is.
	            if (chartType == ChartType.CandleChart)
	            {
	                axis_app.Labels.ItemFormatString = x_axis.itemLabelFormat;
	            }
	            axis_app.SetNoUpdate(false);
	        }


	        axis_app = (AxisAppearance)component.GetChartAppearance(ChartAppearanceTypes.AxisX2);
	        if (axis_app != null)
	        {
	            axis_app.SetNoUpdate(true);
	            axis_app.Labels.SetNoUpdate(true);

	            axis_app.Labels.ItemFormatString = source[chartType, AxisNumber.X2_Axis];

	            axis_app.Labels.SeriesLabels.FormatString = x2_axis.seriesLabelFormat;
	            axis_app.Labels.SetNoUpdate(false);
	            if (chartType == ChartType.CandleChart)
	            {
	                // Same date-template override for the secondary horizontal axis.
	                axis_app.Labels.ItemFormatString = x2_axis.itemLabelFormat;
	            }
	            axis_app.SetNoUpdate(false);
	        }


	        axis_app = (AxisAppearance)component.GetChartAppearance(ChartAppearanceTypes.AxisY);
	        if (axis_app != null)
	        {
	            axis_app.SetNoUpdate(true);
	            axis_app.Labels.SetNoUpdate(true);

	            axis_app.Labels.ItemFormatString = source[chartType, AxisNumber.Y_Axis];

	            // The Y axes get only the source and series formats; no candle override applies to
	            // them.
	            axis_app.Labels.SeriesLabels.FormatString = y_axis.seriesLabelFormat;
	            axis_app.Labels.SetNoUpdate(false);
	            axis_app.SetNoUpdate(false);
	        }


	        axis_app = (AxisAppearance)component.GetChartAppearance(ChartAppearanceTypes.AxisY2);
	        if (axis_app != null)
	        {
	            axis_app.SetNoUpdate(true);
	            axis_app.Labels.SetNoUpdate(true);

	            axis_app.Labels.ItemFormatString = source[chartType, AxisNumber.Y2_Axis];

	            axis_app.Labels.SeriesLabels.FormatString = y2_axis.seriesLabelFormat;
	            axis_app.Labels.SetNoUpdate(false);
	            axis_app.SetNoUpdate(false);

	        }
	    }

	    /// <summary>
	    /// Returns true only for the eight stacked chart types and, as a side effect, caches the
	    /// stack style from the Stack appearance into stackStyle.
	    /// </summary>
	    private bool IsToBeStacked()
		{
			bool IsToBeStacked = false;
			if(chartType == ChartType.Stack3DBarChart 
				|| chartType == ChartType.Stack3DColumnChart 
				|| chartType == ChartType.StackColumnChart 
				|| chartType == ChartType.StackBarChart
				|| chartType == ChartType.StackAreaChart
				|| chartType == ChartType.StackSplineAreaChart
				|| chartType == ChartType.StackLineChart
				|| chartType == ChartType.StackSplineChart)
			{
				IsToBeStacked = true;
				// The cast assumes a Stack appearance exists whenever a stacked type is active.
				StackAppearance sapp = (StackAppearance)component.GetChartAppearance(ChartAppearanceTypes.Stack);
				stackStyle = sapp.StackStyle;
			}
			else
				IsToBeStacked = false;
			return IsToBeStacked;
		}

		/// <summary>
		/// Default drawing includes both the horizontal and the vertical axes.
		/// </summary>
		public override void FillSceneGraph(SceneGraph scene)
		{
			FillSceneGraph(scene, true, true);
		}

		/// <summary>
		/// Widens a numeric range by the given amount on each side, e.g. 10..10 with 0.5 becomes
		/// 9.5..10.5; logarithmic axes and axes without an AxisAppearance are left unchanged.
		/// </summary>
		private void InflateAxisMinMax(Axis axis, double inflation)
		{
			AxisAppearance axisAppearance = axis.GetAppearance() as AxisAppearance;
			if (axisAppearance != null)
			{
				if (axisAppearance.NumericAxisType == NumericAxisType.Logarithmic)
					return;
				// Minimum and Maximum are unboxed as double, so this overload is only reached for
				// numeric ranges.
				axis.Minimum = (double)axis.Minimum - inflation;
				axis.Maximum = (double)axis.Maximum + inflation;
			}
		}
		
		/// <summary>
		/// Widens a time range by a number of ticks on each side; axes that are not TimeAxis, or
		/// have no AxisAppearance, are left as they are.
		/// </summary>
		private void InflateAxisMinMax(Axis axis, long inflation)
		{
			AxisAppearance axisAppearance = axis.GetAppearance() as AxisAppearance;
			if (axisAppearance != null)
			{
				TimeAxis timeAxis = axis as TimeAxis;
				if (timeAxis != null)
				{
					axis.Minimum = ((DateTime)axis.Minimum).AddTicks(-inflation);
					axis.Maximum = ((DateTime)axis.Maximum).AddTicks(inflation);
				}		
			}
		}

		/// <summary>
		/// Automatic ranges take the supplied data bounds, Custom ranges take the appearance's
		/// RangeMin and RangeMax; any other range type leaves the axis as it is.
		/// </summary>
		private void SetAxisMinAndMaxWithConsiderationForRangeType(IAdvanceAxis axis, object min, object max, AxisAppearance axisApp)
		{
			switch (axisApp.RangeType)
			{
				case AxisRangeType.Automatic:
					SetAxisMinAndMax(axis, min, max);
					break;
				case AxisRangeType.Custom:
					SetAxisMinAndMax(axis, axisApp.RangeMin, axisApp.RangeMax);
					break;
			}
		}
		
		
		
		/// <summary>
		/// A TimeAxis accepts only a DateTime pair, so passing numeric data bounds to a time axis
		/// is ignored and it keeps its previous range; other axes take any values.
		/// </summary>
		private void SetAxisMinAndMax(IAdvanceAxis axis, object min, object max)
		{
			if (!(axis is TimeAxis) || (min is DateTime && max is DateTime))
			{
				axis.Minimum = min;
				axis.Maximum = max;
			}

		}

		/// <summary>
		/// Reads a property named "NullHandling" by reflection from the current chart layer's
		/// appearance, because not every appearance class has one; a missing appearance, property
		/// or value of the wrong type falls back to NullHandling.Zero.
		/// </summary>
		private NullHandling GetNullHandling()
		{
			
	        Infragistics.UltraChart.Resources.Appearance.ChartAppearance ap = this.ChartCore.GetChartLayer().GetAppearance();
	        if (ap != null)
	        {
	            System.Reflection.PropertyInfo pi = ap.GetType().GetProperty("NullHandling");
	            if ( pi != null )
	            {
	                object val = pi.GetValue(ap, null);
	                if ( val != null && val is Infragistics.UltraChart.Shared.Styles.NullHandling )
	                    return ((Infragistics.UltraChart.Shared.Styles.NullHandling) val);
	                
	            }
	        }
			return Infragistics.UltraChart.Shared.Styles.NullHandling.Zero;
		}

		/// <summary>
		/// Gives a numeric or time axis a visible span when its minimum equals its maximum.
		/// </summary>
		private void InflateAxisIfNoRange(Axis axis)
		{
			// The else below belongs to the inner zero test, so non-zero equal values are widened
			// by 5 percent, e.g. 20..20 becomes 19..21, and -40..-40 becomes -42..-38.
			if ( axis.Minimum is double && axis.Maximum is double && (double)axis.Minimum == (double)axis.Maximum)
				if ( (double)axis.Minimum == 0.0) 
				{ 
					// An all-zero range becomes 0..1, and for the four plain line and area types
					// -1..1 so the zero line sits mid-plot.
					axis.Maximum = 1.0; 
					
					switch (chartType)
					{
						case ChartType.AreaChart: 
						case ChartType.LineChart:
						case ChartType.SplineChart:
						case ChartType.SplineAreaChart:
							axis.Minimum = -1.0;
							break;
					}
				}
				else 
					InflateAxisMinMax(axis, Math.Abs((double)axis.Minimum * 0.05));
			// A collapsed time range is widened by ten days each side through the tick overload.
			if ( axis.Minimum is DateTime && axis.Maximum is DateTime &&(DateTime)axis.Minimum == (DateTime)axis.Maximum)
		       InflateAxisMinMax(axis, TimeSpan.TicksPerDay*10);
			
		}

		/// <summary>
		/// Copies ruler type, range type, custom range and log base from the appearance onto the
		/// axis; later steps read RangeType and RulerType from the axis, so this must run before
		/// the range calculations.
		/// </summary>
		private void SetAxisProperties(IAdvanceAxis  axis, AxisAppearance axisApp)
		{
			axis.RulerType = axisApp.NumericAxisType;
			axis.RangeType = axisApp.RangeType;  
			axis.RangeMin = axisApp.RangeMin;    
			axis.RangeMax = axisApp.RangeMax;  
			axis.LogBase = axisApp.LogBase;

		}
		
		/// <summary>
		/// If the span in the axis's numeric space is below 1e-323, which is effectively zero for a
		/// double, the maximum becomes one numeric unit above the minimum, converted back through
		/// InverseNumericOf.
		/// </summary>
		private void FixZeroAxisRange(IAdvanceAxis axis)
		{
	        if ((axis.NumericOf(axis.Maximum) - axis.NumericOf(axis.Minimum)) < 1e-323)
            	axis.Maximum = axis.InverseNumericOf(axis.NumericOf(axis.Minimum) + 1);
	            
		}
		
		/// <summary>
		/// Sets numeric ranges for stacked column and bar charts from stack totals, then lets
		/// stacked label axes derive their range from group spacing.
		/// </summary>
		private void SetAxisMinAndMaxForStackedCharts(double dataMin, double dataMax)
		{
			IAdvanceAxis[] axisList = { X, X2, Y, Y2 };
			// Mixed signs: every numeric axis spans from the lowest negative stack to the highest
			// positive stack.
			if (dataMin < 0 && dataMax > 0)
			{
				double min = ColumnLayer._getLowestNegativeStack(data);
				double max = ColumnLayer._getHighestPositiveStack(data);

				foreach (IAdvanceAxis axis in axisList)
				{
					NumericAxis nAxis = axis as NumericAxis;
					if (nAxis != null)
					{
						nAxis.Minimum = min;
	    				nAxis.Maximum = max;
	    				// On a logarithmic ruler the maximum is divided by the log base, e.g. a
	    				// stack top of 1000 with base 10 gives 100.
	    				if (nAxis.RulerType == NumericAxisType.Logarithmic)
	    				{
			    			nAxis.Minimum = min;
 		        			nAxis.Maximum = max / nAxis.LogBase;
	    				}
						FixZeroAxisRange(nAxis);
					}
				}
			}
			else
			{
				// All data non-negative: numeric axes run from zero (or dataMin on a log ruler,
				// where zero has no position) up to the largest stacked series total.
				if (dataMin >= 0)
				{
					float max = ColumnLayer.getStackedMaxSeries(ChartData);
					foreach (IAdvanceAxis axis in axisList)
					{
						NumericAxis nAxis = axis as NumericAxis;
						if (nAxis != null)
						{
							nAxis.Maximum = max;
		    				if (nAxis.RulerType == NumericAxisType.Logarithmic)
		    				{
		    				    nAxis.Minimum = dataMin;
		    				}
		    				else
		    				{
		    				    nAxis.Minimum = nAxis.Zero;
		    				}
							FixZeroAxisRange(nAxis);
						}
					}
				}
				// All data non-positive: axes run from the most negative stack total up to zero.
				// When every value is zero both branches run and this one writes the final range.
				if (dataMax <= 0)
				{
					float min = ColumnLayer.getStackedMinNegativeSeries(data);
					foreach (IAdvanceAxis axis in axisList)
					{
						NumericAxis nAxis = axis as NumericAxis;
						if (nAxis != null)
						{
							nAxis.Minimum = min;
		    				if (nAxis.RulerType == NumericAxisType.Logarithmic)
		    				{
		    				    nAxis.Maximum = dataMax / nAxis.LogBase;
		    				}
		    				else
		    				{
		    				    nAxis.Maximum = nAxis.Zero;
		    				}
							FixZeroAxisRange(nAxis);
						}
					}
				}
			}
			// Label axes flagged for stacking recompute their range from the axis's group spacing.
			foreach (IAdvanceAxis axis in axisList)
			{
				SetLabelAxis xAxis = axis as SetLabelAxis;
				if (xAxis != null)
				{
					if (xAxis.stackIt)
					{
						IGroupSpacing gs = xAxis.GetGroupSpacing();
						xAxis.SetMinAndMax(gs);
					}
				}
			}
		}

		/// <summary>
		/// A logarithmic axis cannot start at zero, so a zero minimum is replaced by the
		/// appearance's LogZero unless that is NaN; static and internal so other layers can call
		/// it.
		/// </summary>
		internal static void FixMinimumForLogAxis(Axis axis, AxisAppearance axisApp)
		{
			if (axis.RulerType == NumericAxisType.Logarithmic && axis.Minimum is double && ((double)axis.Minimum) == 0
			    && !double.IsNaN(axisApp.LogZero))
			{
				axis.Minimum = axisApp.LogZero;
			}		
		}

		/// <summary>
		/// Main drawing routine: reconciles axis classes, loads data, derives every axis range by
		/// chart type, lays out the plot rectangle, then adds the background box, the axes and any
		/// delayed axis lines to the scene; either axis direction can be left out.
		/// </summary>
		public void FillSceneGraph(SceneGraph scene, bool includeXAxes, bool includeYAxes)
		{
			// May swap the X and X2 objects to match appearance flags that can change after
			// SetChartType, such as TreatDateTimeAsString.
			InitializeAxesForCurrentChartType();
			// Default data columns for the x and y values of point-plotting charts; replaced below
			// by the chart appearance's column settings.
			int xDim = 1;
			int yDim = 2;

            setStripLineAttributes();

			SeriesCollection coll = data as SeriesCollection;

			// When nulls are not treated as zero the adapter is asked to recompute its minimum and
			// maximum.
			NullHandling nullHandling = GetNullHandling();
			Infragistics.UltraChart.Data.ChartDataAdapter dataAdapter = ChartData as Infragistics.UltraChart.Data.ChartDataAdapter;
			if ( dataAdapter != null && nullHandling != NullHandling.Zero )
				dataAdapter.ReCalculateMinMax(false); 

			// Stacked column and bar charts force zero alignment; this method only ever sets the
			// flag, never clears it. The IsToBeStacked call also refreshes stackStyle.
			if (chartType == ChartType.StackColumnChart && IsToBeStacked())
				zeroAlign = true;
			if (chartType == ChartType.StackBarChart && IsToBeStacked())
				zeroAlign = true;


			// Each appearance is dereferenced in SetAxisProperties, so every axis must have an
			// AxisAppearance.
			AxisAppearance xApp  = x_axis.GetAppearance() as AxisAppearance;
			AxisAppearance x2App = x2_axis.GetAppearance() as AxisAppearance;
			AxisAppearance yApp  = y_axis.GetAppearance() as AxisAppearance;
			AxisAppearance y2App = y2_axis.GetAppearance() as AxisAppearance;

			SetAxisProperties(x_axis, xApp);
			SetAxisProperties(x2_axis, x2App);
			SetAxisProperties(y_axis, yApp);
			SetAxisProperties(y2_axis, y2App);


			// ColumnLine and ScatterLine feed the primary and secondary axes from separate
			// optional datasets; all other types give every axis the same data.
			switch(chartType)
			{
				case ChartType.ScatterLineChart:
				{
					SetDataIntoScatterLineChart();
					break;
				}
				case ChartType.ColumnLineChart:
				{
					SetDataIntoColumnLineChart();
					break;
				}
				default:
				{
					x_axis.SetData(data);
					x2_axis.SetData(data);
					y_axis.SetData(data);
					y2_axis.SetData(data);
					break;
				}
			}

			// True only for the plain and stacked line, spline, area and spline-area types whose
			// appearance does not treat dates as strings; the stacked variants read the same
			// appearance as their plain forms.
			bool chartHasDateTime = (chartType == ChartType.LineChart && !((LineChartAppearance)ChartComponent.GetChartAppearance(ChartAppearanceTypes.Line)).TreatDateTimeAsString)
				|| 	(chartType == ChartType.SplineChart && !((LineChartAppearance)ChartComponent.GetChartAppearance(ChartAppearanceTypes.Spline)).TreatDateTimeAsString)
				|| 	(chartType == ChartType.AreaChart && !((AreaChartAppearance)ChartComponent.GetChartAppearance(ChartAppearanceTypes.Area)).TreatDateTimeAsString)
				|| 	(chartType == ChartType.SplineAreaChart && !((AreaChartAppearance)ChartComponent.GetChartAppearance(ChartAppearanceTypes.SplineArea)).TreatDateTimeAsString)
				||  (chartType == ChartType.StackLineChart && !((LineChartAppearance)ChartComponent.GetChartAppearance(ChartAppearanceTypes.Line)).TreatDateTimeAsString)
				|| 	(chartType == ChartType.StackSplineChart && !((LineChartAppearance)ChartComponent.GetChartAppearance(ChartAppearanceTypes.Spline)).TreatDateTimeAsString)
				|| 	(chartType == ChartType.StackAreaChart && !((AreaChartAppearance)ChartComponent.GetChartAppearance(ChartAppearanceTypes.Area)).TreatDateTimeAsString)
				|| 	(chartType == ChartType.StackSplineAreaChart && !((AreaChartAppearance)ChartComponent.GetChartAppearance(ChartAppearanceTypes.SplineArea)).TreatDateTimeAsString)
				;

			// Overall data bounds, read once and used by several range branches below.
			double dataMin = data.GetDataMin();
			double dataMax = data.GetDataMax();
			switch(chartType)
			{
                case ChartType.ColumnLineChart:
                    SetMinMaxIntoMultipleTypeChart();
				    break;
				// ScatterLine takes its ranges from the optional datasets and then widens any
				// collapsed X, Y and Y2 range; X2 is left as computed.
				case ChartType.ScatterLineChart:
				{
					SetMinMaxIntoMultipleTypeChart();			
					InflateAxisIfNoRange(x_axis);
					InflateAxisIfNoRange(y_axis);
					InflateAxisIfNoRange(y2_axis);
					break;
				}
				// Gantt ranges are set later from the Gantt data source.
				case ChartType.GanttChart:
					break;
				// Pareto charts plot values on X, X2 and Y from the data range, while Y2 is fixed
				// from the axis zero to 100 with its ruler type taken from the Y2 appearance.
				case ChartType.ParetoChart :
				{
					SetAxisMinAndMax(x_axis, dataMin, dataMax);
					SetAxisMinAndMax(x2_axis, dataMin, dataMax);
					SetAxisMinAndMax(y_axis, dataMin, dataMax);
					y2_axis.RulerType = ((AxisAppearance)ChartComponent.GetChartAppearance(ChartAppearanceTypes.AxisY2)).NumericAxisType;
					SetAxisMinAndMax(y2_axis, y2_axis.Zero, 100);

					ParetoLayer parLayer = (ChartCore.GetChartLayer() as ParetoLayer);

					if( parLayer != null )
						parLayer.InitializeColumns();

					break;
				}
				// Heat map axes span cell indices, e.g. 5 rows give X 0..4 and 3 columns give Y
				// 0..2.
				case ChartType.HeatMapChart :
				{
					SetAxisMinAndMax(x_axis, x_axis.Zero, data.GetRowCount() - 1);
					SetAxisMinAndMax(x2_axis, x2_axis.Zero, data.GetRowCount() - 1);
					SetAxisMinAndMax(y_axis, y_axis.Zero, data.GetColumnCount() - 1);
					SetAxisMinAndMax(y2_axis, y2_axis.Zero, data.GetColumnCount() - 1);

					break;
				}
				// Each BoxSetSeries overwrites the axes, so with several box series the last one
				// decides the range; X spans 0..box count - 1.
				case ChartType.BoxChart:
				{
					if (coll != null)
					{
						foreach (ISeries series in coll)
						{
							BoxSetSeries boxSeries = series as BoxSetSeries;
							if (boxSeries != null)
							{
								double boxMax = boxSeries.BoxSets.GetMaximum();
								double boxMin = boxSeries.BoxSets.GetMinimum();
								SetAxisMinAndMax(y_axis, boxMin, boxMax);
								SetAxisMinAndMax(y2_axis, boxMin, boxMax);
								SetAxisMinAndMax(x_axis, x_axis.Zero, boxSeries.BoxSets.Count - 1);
								SetAxisMinAndMax(x2_axis, x2_axis.Zero, boxSeries.BoxSets.Count - 1);
							}
						}
					}
					else
					{
						// Without a series collection the X axes span 0..rowCount, one unit more
						// than the series path.
						int rowCount = data.GetRowCount();
						SetAxisMinAndMax(y_axis, dataMin, dataMax);
						SetAxisMinAndMax(y2_axis, dataMin, dataMax);
						SetAxisMinAndMax(x_axis, x_axis.Zero, rowCount);
						SetAxisMinAndMax(x2_axis, x2_axis.Zero, rowCount);
					}
					break;
				}
				// Histogram ranges come from the layer's own binned data and line data; the layer
				// initializes that data before any axis reads it.
				case ChartType.HistogramChart:
				{
					HistogramLayer histLayer = ChartCore.GetChartLayer() as HistogramLayer;
					HistogramChartAppearance histApp = (HistogramChartAppearance)histLayer.GetAppearance();
					if (histLayer == null)
						break;

					histLayer.InitializeChartData();
					IChartData histData = histLayer.HistogramData;
					if (histData != null)
					{
						x_axis.SetData(histData);
						y_axis.SetData(histData);
						// A string X axis spans one unit per histogram column, from 0 to the
						// column count.
						if (histApp.ColumnAppearance.StringAxis)
						{
							SetAxisMinAndMax(x_axis, 0, histData.GetColumnCount());
						}
						else
						{
							double extraRange = 0;
							double tickInterval = (ChartComponent.GetChartAppearance(ChartAppearanceTypes.AxisX) as AxisAppearance).TickmarkInterval;
							// Extends the X maximum to the next tick boundary: dataMin 0, dataMax
							// 23, interval 5 gives 23 % 5 = 3, so extra = 4 * 5 + 0 + 5 - 23 = 2
							// and the axis ends at 25.
							if (tickInterval != 0 && (dataMax - dataMin) % tickInterval != 0)
								extraRange = Math.Floor((dataMax - dataMin) / tickInterval) * tickInterval + dataMin + tickInterval - dataMax;
							SetAxisMinAndMax(x_axis, dataMin, dataMax + extraRange);
						}
						// A log Y axis turns off zero alignment in the histogram adapter before
						// the Y range is read from it.
						if (y_axis.RulerType == NumericAxisType.Logarithmic)
						{
							Infragistics.UltraChart.Data.ChartDataAdapter histAdapter = histData as Infragistics.UltraChart.Data.ChartDataAdapter;
							if (histAdapter != null)
								histAdapter.SetZeroAlignment(false);
						}
						SetAxisMinAndMax(y_axis, histData.GetDataMin(), histData.GetDataMax());
					}
					IChartData lineData = histLayer.LineData;
					if (lineData != null)
					{
						x2_axis.SetData(lineData);
						y2_axis.SetData(lineData);
						SetAxisMinAndMax(x2_axis, dataMin, dataMax);
						// The fitted line uses X2 over the raw data range and Y2 from zero to the
						// layer's LinePeak.
						SetAxisMinAndMax(y2_axis, 0, histLayer.LinePeak);
					}
					break;
				}
                default: 
				{
					// Date-aware line and area charts: the time range comes from the series
					// collection, or from column labels parsed as dates.
					if (chartHasDateTime)
					{
						DateTime timeMin;
						DateTime timeMax;
						if (coll != null)
						{
							timeMin = (DateTime)coll.GetDataMinimum(AxisDataType.Time);
							timeMax = (DateTime)coll.GetDataMaximum(AxisDataType.Time);
						}
						else
						{
							GetTimeMinAndMax(out timeMin, out timeMax);
						}

						// Custom X ranges are stored as tick counts; ValidDateTime converts them
						// to dates, and both X axes take the primary X range.
						if (x_axis.RangeType == AxisRangeType.Custom)
						{
							SetAxisMinAndMax(x_axis, Infragistics.UltraChart.Resources.Util.ValidDateTime(Convert.ToInt64(x_axis.RangeMin)), Infragistics.UltraChart.Resources.Util.ValidDateTime(Convert.ToInt64(x_axis.RangeMax)));
							SetAxisMinAndMax(x2_axis, Infragistics.UltraChart.Resources.Util.ValidDateTime(Convert.ToInt64(x_axis.RangeMin)), Infragistics.UltraChart.Resources.Util.ValidDateTime(Convert.ToInt64(x_axis.RangeMax)));
						}
						else
						{
							SetAxisMinAndMax(x_axis, timeMin, timeMax);
							SetAxisMinAndMax(x2_axis, timeMin, timeMax);
						}

						// Y2 follows the primary Y's custom range; in the automatic case both take
						// the data range and are widened if it collapsed.
						if (y_axis.RangeType == AxisRangeType.Custom)
						{
							SetAxisMinAndMax(y_axis, y_axis.RangeMin, y_axis.RangeMax);
							SetAxisMinAndMax(y2_axis, y_axis.RangeMin, y_axis.RangeMax);
						}
						else
						{
							SetAxisMinAndMax(y_axis, dataMin, dataMax);
							SetAxisMinAndMax(y2_axis, dataMin, dataMax);
							InflateAxisIfNoRange(y_axis);
							InflateAxisIfNoRange(y2_axis);
						}
					}
					else
					{
						// Other chart types let each axis choose between the data range and its
						// own custom range.
						SetAxisMinAndMaxWithConsiderationForRangeType(x_axis, dataMin, dataMax, xApp);
						SetAxisMinAndMaxWithConsiderationForRangeType(x2_axis, dataMin, dataMax, x2App);
						SetAxisMinAndMaxWithConsiderationForRangeType(y_axis, dataMin, dataMax, yApp);
						SetAxisMinAndMaxWithConsiderationForRangeType(y2_axis, dataMin, dataMax, y2App);
					}
					break;
				}

			}

			// Stacking overrides the ranges set above.
			if (IsToBeStacked())
			{
				switch (chartType)
				{
					// Bar charts stack along the numeric X axes, so those axes get the stack style
					// and the stack totals set the range.
					case ChartType.StackBarChart:
					{
						x_axis.stackIt = true;
						x2_axis.stackIt = true;
						y_axis.stackIt = true;
						y2_axis.stackIt = true;
						x_axis.stackStyle = stackStyle;
						x2_axis.stackStyle = stackStyle;
						SetAxisMinAndMaxForStackedCharts(dataMin, dataMax);
						break;
					}
					case ChartType.StackAreaChart:
					case ChartType.StackLineChart:
					case ChartType.StackSplineChart:
					case ChartType.StackSplineAreaChart:
					{
						// A Complete stack style shows percentages, so the Y axes run from zero to
						// 100.0.
						if (stackStyle == StackStyle.Complete)
						{
							y_axis.Minimum = y_axis.Zero;
							y2_axis.Minimum = y2_axis.Zero;
							y2_axis.Maximum = y_axis.Maximum = 100.0;
						}
						else if (dataMin >= 0)
						{
							if (y_axis.RulerType == NumericAxisType.Logarithmic)
								y_axis.Minimum = dataMin;
							else
								y_axis.Minimum = y_axis.Zero;
							if (y2_axis.RulerType == NumericAxisType.Logarithmic)
								y2_axis.Minimum = dataMin;
							else
								y2_axis.Minimum = y2_axis.Zero;
							y2_axis.Maximum = y_axis.Maximum = AreaLayer.GetStackedMaxSeries(data);
						}
						else
						{
							y2_axis.Minimum = y_axis.Minimum = AreaLayer.GetStackedMinSeries(data);
							y_axis.Maximum = y_axis.Zero;
							y2_axis.Maximum = y2_axis.Zero;
						}
						break;
					}
					// Column-style stacks put the stack style on the vertical axes.
					default:
					{
						y_axis.stackIt = true;
						y2_axis.stackIt = true;
						x_axis.stackIt = true;
						x2_axis.stackIt = true;
						y_axis.stackStyle = stackStyle;
						y2_axis.stackStyle = stackStyle;
						SetAxisMinAndMaxForStackedCharts(dataMin, dataMax);
						break;
					}
				}
			}

			// Point-plotting charts take their ranges from the chosen x and y columns or from the
			// series values.
			switch (chartType)
			{
				case ChartType.BubbleChart:
				case ChartType.ScatterChart:
				case ChartType.PolarChart:
				case ChartType.ProbabilityChart:
				{
					switch (chartType)
					{
						// Bubble, scatter and probability charts read their value columns from the
						// appearance; polar charts keep the defaults 1 and 2.
						case ChartType.BubbleChart:
						{
							BubbleChartAppearance bubbleApp = (BubbleChartAppearance)component.GetChartAppearance(ChartAppearanceTypes.Bubble);
							xDim = bubbleApp.ColumnX;
							yDim = bubbleApp.ColumnY;
							break;
						}
						case ChartType.ScatterChart:
						{
							ScatterChartAppearance scatterApp = (ScatterChartAppearance)component.GetChartAppearance(ChartAppearanceTypes.Scatter);
							xDim = scatterApp.ColumnX;
							yDim = scatterApp.ColumnY;
							break;
						}
						case ChartType.ProbabilityChart:
						{
							ProbabilityChartAppearance probabilityApp = (ProbabilityChartAppearance)component.GetChartAppearance(ChartAppearanceTypes.Probability);
							xDim = probabilityApp.ColumnX;
							yDim = probabilityApp.ColumnY;
							break;
						}
					}

					// A filtered data source maps the configured column numbers to the filtered
					// column positions.
					Infragistics.UltraChart.Data.IChartDataFilter dataFilter = data as Infragistics.UltraChart.Data.IChartDataFilter;
					if (dataFilter != null)
					{
						xDim = dataFilter.GetFilteredColumnNumber(xDim);
						yDim = dataFilter.GetFilteredColumnNumber(yDim);
					}

					if (coll != null)
					{			
						// With a time X axis, X and X2 use the collection's time bounds and Y and
						// Y2 its numeric bounds, unless each axis's appearance asks for a custom
						// range.
						if (x_axis is TimeAxis)
						{
							object timeMin = coll.GetDataMinimum(Infragistics.UltraChart.Shared.Styles.AxisDataType.Time);
							object timeMax = coll.GetDataMaximum(Infragistics.UltraChart.Shared.Styles.AxisDataType.Time); 
							object num_min = coll.GetDataMinimum(Infragistics.UltraChart.Shared.Styles.AxisDataType.Numeric);
							object num_max = coll.GetDataMaximum(Infragistics.UltraChart.Shared.Styles.AxisDataType.Numeric); 
					
							if (xApp.RangeType == AxisRangeType.Automatic )
							{
								x_axis.Minimum = timeMin;
								x_axis.Maximum = timeMax; 
							}
							else
							{
								// Custom X ranges are stored as tick counts and turned into
								// DateTime values directly.
								x_axis.Minimum = new DateTime(Convert.ToInt64(xApp.RangeMin));
								x_axis.Maximum = new DateTime(Convert.ToInt64(xApp.RangeMax));
							}
							if (x2App.RangeType == AxisRangeType.Automatic)
							{
								x2_axis.Minimum = timeMin;
								x2_axis.Maximum = timeMax;  
							}
							else
							{
								x2_axis.Minimum = new DateTime(Convert.ToInt64(x2App.RangeMin));
								x2_axis.Maximum = new DateTime(Convert.ToInt64(x2App.RangeMax));
							}
							if (yApp.RangeType == AxisRangeType.Automatic)
							{
								y_axis.Minimum = num_min;
								y_axis.Maximum = num_max;
							}
							else
							{
								y_axis.Minimum = y_axis.InverseNumericOf(yApp.RangeMin);
								y_axis.Maximum = y_axis.InverseNumericOf(yApp.RangeMax);
							}
							if (y2App.RangeType == AxisRangeType.Automatic)
							{
                                y2_axis.Minimum = num_min;
                                y2_axis.Maximum = num_max;
							}
							else
							{
								y2_axis.Minimum = y2_axis.InverseNumericOf(y2App.RangeMin);
								y2_axis.Maximum = y2_axis.InverseNumericOf(y2App.RangeMax);
							}

						}
						else
						{
							// Otherwise primary and secondary axes share the collection's X-value
							// and Y-value bounds.
							x_axis.Minimum = x2_axis.Minimum = coll.GetMinimum(DataDimension.XValues);
							x_axis.Maximum = x2_axis.Maximum = coll.GetMaximum(DataDimension.XValues);
							y_axis.Minimum = y2_axis.Minimum = coll.GetMinimum(DataDimension.YValues);
							y_axis.Maximum = y2_axis.Maximum = coll.GetMaximum(DataDimension.YValues); 
						}
					}
					else 
					{ 
						// Raw table data: each axis pair spans the minimum and maximum of its
						// chosen column.
						x_axis.Minimum = data.GetDataMinColumn(xDim);

						x_axis.Maximum = data.GetDataMaxColumn(xDim);
						x2_axis.Minimum = data.GetDataMinColumn(xDim);

						x2_axis.Maximum = data.GetDataMaxColumn(xDim);
						y_axis.Minimum = data.GetDataMinColumn(yDim);

						y_axis.Maximum = data.GetDataMaxColumn(yDim);
						y2_axis.Minimum = data.GetDataMinColumn(yDim);

						y2_axis.Maximum = data.GetDataMaxColumn(yDim);
					}
					// All four axes are widened if their range collapsed to a single value.
					InflateAxisIfNoRange(x_axis);
					InflateAxisIfNoRange(x2_axis);
					InflateAxisIfNoRange(y_axis);
					InflateAxisIfNoRange(y2_axis);
					break;
				}
			}

			// The line and area family places one item per column, so X spans 0..max(columns - 1,
			// 1): one column gives 0..1 and five give 0..4.
			switch (chartType)
			{
				case ChartType.AreaChart:
				case ChartType.LineChart:
				case ChartType.SplineChart:
				case ChartType.SplineAreaChart:
				case ChartType.StackAreaChart:
				case ChartType.StackLineChart:
				case ChartType.StackSplineChart:
				case ChartType.StackSplineAreaChart:
				{
					int seriesCount = data.GetColumnCount();
					SetAxisMinAndMax(x_axis, x_axis.Zero, Math.Max(seriesCount - 1, 1));
					SetAxisMinAndMax(x2_axis, x2_axis.Zero, Math.Max(seriesCount - 1, 1));
					InflateAxisIfNoRange(y_axis);
					break;
				}
			}

			// Label offset flags are passed to the primary axes before layout.
			x_axis.mOffsetLabels = mOffsetLabelsX;
			y_axis.mOffsetLabels = mOffsetLabelsY;
			x_axis.SetBounds(outerBounds);
			x2_axis.SetBounds(outerBounds);
			y_axis.SetBounds(outerBounds);
			y2_axis.SetBounds(outerBounds);
			// Inner bounds depend on the axes' extents, so they are computed after every axis has
			// its outer bounds.
			CalculateInnerBounds();

			// Axis end points trace the plot rectangle: X along the bottom, Y up the left, X2
			// along the top and Y2 up the right side.
			x_axis.startPoint = new Point(innerBounds.X, innerBounds.Bottom);
			x_axis.endPoint = new Point(innerBounds.Right, innerBounds.Bottom);
			y_axis.startPoint = x_axis.startPoint;
			y_axis.endPoint = innerBounds.Location;
			x2_axis.startPoint = y_axis.endPoint;
			x2_axis.endPoint = new Point(innerBounds.Right, innerBounds.Top);
			y2_axis.startPoint = x_axis.endPoint;
			y2_axis.endPoint = x2_axis.endPoint;

			x_axis.axisLineStart = x_axis.startPoint;
			x_axis.axisLineEnd = x_axis.endPoint;
			y_axis.axisLineStart = y_axis.startPoint;
			y_axis.axisLineEnd = y_axis.endPoint;
			y2_axis.axisLineStart = y2_axis.startPoint;
			y2_axis.axisLineEnd = y2_axis.endPoint;
			x2_axis.axisLineStart = x2_axis.startPoint;
			x2_axis.axisLineEnd = x2_axis.endPoint;

			// The vertical axes map their minimum to the bottom pixel and their maximum to the
			// top, because screen y grows downward.
			x_axis.MapMinimum = innerBounds.Left;
			x_axis.MapMaximum = innerBounds.Right;
			y_axis.MapMinimum = innerBounds.Bottom;
			y_axis.MapMaximum = innerBounds.Top;
			x2_axis.MapMinimum = innerBounds.Left;
			x2_axis.MapMaximum = innerBounds.Right;
			y2_axis.MapMinimum = innerBounds.Bottom;
			y2_axis.MapMaximum = innerBounds.Top;

			// Under zero alignment, the axis lines that must sit at the other axis's zero are
			// flagged for delayed drawing, handled at the end of this method.
			if (zeroAlign)
			{
				switch (chartType)
				{
					case ChartType.ColumnLineChart:
						y_axis.delayAxisLineRender = true;
						y2_axis.delayAxisLineRender = true;
						break;
					case ChartType.ScatterLineChart:
						x_axis.delayAxisLineRender = true;
						y_axis.delayAxisLineRender = true;
						x2_axis.delayAxisLineRender = true;
						break;
					default:
					{
						// Depending on which direction is numeric, the category or time axis lines
						// move to the numeric zero; when both are numeric all four lines move.
						if (x_axis is NumericAxis && y_axis is SetLabelAxis)
						{					
							y_axis.delayAxisLineRender = true;
							y2_axis.delayAxisLineRender = true;
						}
						else if (y_axis is NumericAxis && (x_axis is SetLabelAxis || x_axis is TimeAxis))
						{
							x_axis.delayAxisLineRender = true;
							x2_axis.delayAxisLineRender = true;
						}
						else if(x_axis is NumericAxis && y_axis is NumericAxis)
						{
							x_axis.delayAxisLineRender = true;
							x2_axis.delayAxisLineRender = true;
							y_axis.delayAxisLineRender = true;
							y2_axis.delayAxisLineRender = true;
						}
						break;
					}
				}					
			}

			// Horizontal axes span the plot vertically and vertical axes span it horizontally.
			x2_axis.span_1 = x_axis.span_1 = innerBounds.Top;
			x2_axis.span_2 = x_axis.span_2 = innerBounds.Bottom;
			y2_axis.span_1 = y_axis.span_1 = innerBounds.Left;
			y2_axis.span_2 = y_axis.span_2 = innerBounds.Right;

			// Pixel spacing between items and between series comes from the bar or column
			// appearance and stays zero for other types.
			int spacePerSeriesInPixels  = 0;
			int spacePerItemInPixels    = 0;

			switch (chartType)
			{
				case ChartType.BarChart:
				{
					BarChartAppearance barChartAppearance = (BarChartAppearance)component.GetChartAppearance(ChartAppearanceTypes.Bar);
					spacePerItemInPixels   = barChartAppearance.BarSpacing;
					spacePerSeriesInPixels = barChartAppearance.SeriesSpacing;
					break;
				}
				case ChartType.ColumnChart:
				case ChartType.ColumnLineChart:
				{
					ColumnChartAppearance columnChartAppearance = (ColumnChartAppearance)component.GetChartAppearance(ChartAppearanceTypes.Column);
					spacePerItemInPixels   = columnChartAppearance.ColumnSpacing;
					spacePerSeriesInPixels = columnChartAppearance.SeriesSpacing;
					break;
				}
 			}

			
			if (x_axis is SetLabelAxis)
			{
				((SetLabelAxis)x_axis).interItemSpacing   = spacePerItemInPixels;
				((SetLabelAxis)x_axis).interSeriesSpacing = spacePerSeriesInPixels;
			}
			// The Y label axes receive the spacing only when X2 is not a label axis.
			if (x2_axis is SetLabelAxis)
			{
				((SetLabelAxis)x2_axis).interItemSpacing   = spacePerItemInPixels;
				((SetLabelAxis)x2_axis).interSeriesSpacing = spacePerSeriesInPixels;
			}
			else if (y_axis is SetLabelAxis)
			{
				((SetLabelAxis)y_axis).interItemSpacing    = spacePerItemInPixels;
				((SetLabelAxis)y_axis).interSeriesSpacing  = spacePerSeriesInPixels;
				((SetLabelAxis)y2_axis).interItemSpacing   = spacePerItemInPixels;
				((SetLabelAxis)y2_axis).interSeriesSpacing = spacePerSeriesInPixels;
			}

			switch (chartType)
			{
				// Column X range in item units: rows × columns + (rows - 1) × series spacing +
				// (columns - 1) × column spacing × rows; 3 rows, 4 columns, spacing 1 and 0 give
				// 12 + 2 + 0 = 14.
				case ChartType.ColumnChart:
				{
					ColumnChartAppearance columnAppearance =  ChartComponent.GetChartAppearance(ChartAppearanceTypes.Column) as ColumnChartAppearance;
					if (columnAppearance != null)
					{
						x_axis.Minimum = x_axis.Zero;
						int rowCount = this.ChartCore.GetChartLayer().ChartData.GetRowCount();
						int columnCount = this.ChartCore.GetChartLayer().ChartData.GetColumnCount();
						x_axis.Maximum =  rowCount * columnCount + ( rowCount - 1 ) * columnAppearance.SeriesSpacing +  (columnCount - 1) * columnAppearance.ColumnSpacing * rowCount ;
					}
					break;
				}
				// The same formula sizes the Y axis for bar charts, using BarSpacing between
				// items.
				case ChartType.BarChart:
				{
					BarChartAppearance barAppearance =  ChartComponent.GetChartAppearance(ChartAppearanceTypes.Bar) as BarChartAppearance;
					if (barAppearance != null)
					{
						y_axis.Minimum = y_axis.Zero;
						int rowCount    = this.ChartCore.GetChartLayer().ChartData.GetRowCount();
						int columnCount = this.ChartCore.GetChartLayer().ChartData.GetColumnCount();
						y_axis.Maximum =  rowCount * columnCount  + ( rowCount - 1 ) 
							* barAppearance.SeriesSpacing + (columnCount - 1) * barAppearance.BarSpacing * rowCount;
					}
					break;
				}
				case ChartType.CandleChart:
				{
					// Candle X axes count data points, Y is widened to the price values and Y2 to
					// the volume.
					CandleChartAppearance ccApp = (CandleChartAppearance)component.GetChartAppearance(ChartAppearanceTypes.Candle);
					AxisAppearance xAxisAppearance  = (AxisAppearance)ChartComponent.GetChartAppearance(ChartAppearanceTypes.AxisX);
					AxisAppearance x2AxisAppearance = (AxisAppearance)ChartComponent.GetChartAppearance(ChartAppearanceTypes.AxisX2);
					x_axis.RulerType  = xAxisAppearance.NumericAxisType;
					x2_axis.RulerType = x2AxisAppearance.NumericAxisType;
					((SetLabelAxis)x_axis).DateSkipN = ccApp.SkipN;
					x_axis.Minimum = x_axis.Zero;
					x2_axis.Minimum = x2_axis.Zero;
					if (coll != null)
					{
						// Only the first CandleSeries in the collection is used; without one every
						// range falls back to 0..1.
						CandleSeries candleSeries = null;
						foreach(object ise in coll)
						{
							if (ise is CandleSeries)
							{
								candleSeries = (CandleSeries)ise;
								break;
							}
						}
						if (candleSeries != null)
						{
							x_axis.Maximum = x2_axis.Maximum = candleSeries.Points.Count;
							// The casts assume the Y minimum and maximum already hold doubles from
							// the earlier range step.
							y_axis.Minimum = System.Math.Min((double)y_axis.Minimum, candleSeries.GetDataMinimumForOpenLowHighClose());
							y_axis.Maximum = System.Math.Max((double)y_axis.Maximum, candleSeries.GetDataMaximumForOpenLowHighClose());
							y2_axis.Minimum = System.Math.Min((double)y2_axis.Minimum, candleSeries.GetDataMinimumForVolume());
							y2_axis.Maximum = System.Math.Max((double)y2_axis.Maximum, candleSeries.GetDataMaximumForVolume());
						}
						else
						{
							x_axis.Maximum = x2_axis.Maximum = 1;
							y_axis.Minimum = y_axis.Zero;
							y_axis.Maximum = 1;
							y2_axis.Minimum = y2_axis.Zero;
							y2_axis.Maximum = 1;
						}
					}
					else
					{
						// Table data: Y takes the combined range of columns 1 through 4, and Y2
						// takes column 5 only when more than four columns exist.
						x_axis.Maximum = x2_axis.Maximum = data.GetRowCount();
						y_axis.Minimum = Math.Min(Math.Min(data.GetDataMinColumn(1), data.GetDataMinColumn(2)),
							Math.Min(data.GetDataMinColumn(3), data.GetDataMinColumn(4)));
						y_axis.Maximum = Math.Max(Math.Max(data.GetDataMaxColumn(1), data.GetDataMaxColumn(2)),
							Math.Max(data.GetDataMaxColumn(3), data.GetDataMaxColumn(4)));
						if (data.GetColumnCount() > 4)
						{
							y2_axis.Minimum = data.GetDataMinColumn(5);
							y2_axis.Maximum = data.GetDataMaxColumn(5);
						}
					}
					break;
				}
				// Step charts set the visible window and the full range to the same values.
				case ChartType.StepLineChart:
				case ChartType.StepAreaChart:
				{
					if (coll != null)
					{
						y_axis.WindowMinimum =y_axis.Minimum =  (double)coll.GetDataMinimum(Infragistics.UltraChart.Shared.Styles.AxisDataType.Numeric);
						y_axis.WindowMaximum =y_axis.Maximum =  (double)coll.GetDataMaximum(Infragistics.UltraChart.Shared.Styles.AxisDataType.Numeric);
						if (xApp.RangeType == AxisRangeType.Custom)
						{
							x_axis.WindowMinimum =  x_axis.Minimum =  x2_axis.WindowMinimum =  x2_axis.Minimum =  new DateTime((long)xApp.RangeMin);
							x_axis.WindowMaximum =  x_axis.Maximum =  x2_axis.WindowMaximum = x2_axis.Maximum = new DateTime((long)xApp.RangeMax);
						}
						else
						{
							x_axis.WindowMinimum =  x_axis.Minimum =  x2_axis.WindowMinimum =  x2_axis.Minimum =  (DateTime)coll.GetDataMinimum(Infragistics.UltraChart.Shared.Styles.AxisDataType.Time);
							x_axis.WindowMaximum =  x_axis.Maximum =  x2_axis.WindowMaximum =  x2_axis.Maximum =  (DateTime)coll.GetDataMaximum(Infragistics.UltraChart.Shared.Styles.AxisDataType.Time);
						}
					}
					else
					{
						y_axis.WindowMinimum =  y_axis.Minimum = data.GetDataMinColumn(1);
                      
						y_axis.WindowMaximum =  y_axis.Maximum = data.GetDataMaxColumn(1);
						if (xApp.RangeType == AxisRangeType.Custom)
						{
							x_axis.WindowMinimum =  x_axis.Minimum =  x2_axis.WindowMinimum =  x2_axis.Minimum = new DateTime((long)xApp.RangeMin);
							x_axis.WindowMaximum =  x_axis.Maximum =  x2_axis.WindowMaximum =  x2_axis.Maximum = new DateTime((long)xApp.RangeMax);
						}
						else
						{
							// Dates are read from column 0, which is first re-included in a
							// filtered source so it can be read.
							int dateCol = 0;
							((TimeAxis)x_axis).DateColumn =((TimeAxis)x2_axis).DateColumn = dateCol;
							DateTime min = DateTime.MaxValue;
							DateTime max = DateTime.MinValue;
							if(data is Infragistics.UltraChart.Data.IChartDataFilter)
								((Infragistics.UltraChart.Data.IChartDataFilter) data).IncludeColumn(dateCol, true);
							for (int i = 0; i < data.GetRowCount(); i ++)
							{
								object o = data.GetObjectValue(i, dateCol);
								if (o != null)
								{
									DateTime temp;
									if (o is DateTime)
									{
										temp = (DateTime)o;
									}
									else
									{
										// Non-DateTime values are parsed from their text; values
										// that fail to parse are skipped.
										try
										{
											temp = DateTime.Parse(o.ToString());
										}
										catch(System.FormatException)
										{
											continue;
										}
									}
									if (temp.CompareTo(min) <= 0)
										min = temp;
									if (temp.CompareTo(max) >= 0)
										max = temp;
								}
							}
							// If no date was found the method returns here, so margins, tickmarks,
							// the grid box and all axes are left out of the scene.
							if (min == DateTime.MaxValue || max == DateTime.MinValue) 
                                return;
							x_axis.WindowMinimum =  x_axis.Minimum =  min;
							x_axis.WindowMaximum =  x_axis.Maximum =  max;
						
							x2_axis.WindowMinimum =  x2_axis.Minimum =  min;
							x2_axis.WindowMaximum =  x2_axis.Maximum =  max;
						
						}
					}
					break;
				}
				case ChartType.GanttChart :
				{
					// Gantt charts get the time range from the custom setting or from the Gantt
					// series' dates, and both Y axes share that series as their label provider.
					GanttDataSource ganttData = ((GanttLayer)ChartCore.GetChartLayer()).GanttData;
					if (xApp.RangeType == AxisRangeType.Custom)
					{
						x_axis.Minimum = new DateTime((long)xApp.RangeMin);
						x_axis.Maximum = new DateTime((long)xApp.RangeMax);
					}
					else
					{
						x_axis.Minimum = ganttData.Series.MinDateTime;
						x_axis.Maximum = ganttData.Series.MaxDateTime;
					}
					if (x2App.RangeType == AxisRangeType.Custom)
					{
						x2_axis.Minimum = new DateTime((long)x2App.RangeMin);
						x2_axis.Maximum = new DateTime((long)x2App.RangeMax);
					}
					else
					{
						x2_axis.Minimum = ganttData.Series.MinDateTime;
						x2_axis.Maximum = ganttData.Series.MaxDateTime;
					}
					((GroupedLabelAxis)y2_axis).GroupedLabelProvider = ((GroupedLabelAxis)y_axis).GroupedLabelProvider = ganttData.Series;
					break;
				}
			}
			// Margins and tickmarks are fitted after every range is final.
			xApp.Margin.FixMargin(x_axis);
			xApp.SmartAxisTickmarks(x_axis);
			yApp.Margin.FixMargin(y_axis);
			yApp.SmartAxisTickmarks(y_axis);
			x2App.Margin.FixMargin(x2_axis);
			x2App.SmartAxisTickmarks(x2_axis);
			y2App.Margin.FixMargin(y2_axis);
			y2App.SmartAxisTickmarks(y2_axis);

			// The log minimum fix runs last so it sees the final minimum.
			FixMinimumForLogAxis(x_axis, xApp);
			FixMinimumForLogAxis(y_axis, yApp);
			FixMinimumForLogAxis(x2_axis, x2App);
			FixMinimumForLogAxis(y2_axis, y2App);
			
			// A background box over the plot area is drawn only when the grid appearance has a
			// paint element with a type other than None.
			ChartGridAppearance app = ChartComponent.GetChartAppearance(ChartAppearanceTypes.Axis) as ChartGridAppearance;
			if (app != null && app.PE!=null && app.PE.ElementType!=PaintElementType.None)
			{
				Box box=new Box(GetInnerBounds() );
				box.PE=app.PE;
				scene.Add(box);
			}

            // Vertical axes are added to the scene before horizontal ones.
            if(includeYAxes)
            {
                y_axis.FillSceneGraph(scene);
                y2_axis.FillSceneGraph(scene);
            }
            if(includeXAxes)
            {
                x_axis.FillSceneGraph(scene);
                x2_axis.FillSceneGraph(scene);
            }
			// Delayed axis lines are never drawn into the scroll scene.
			if (includeXAxes && scene!=this.ChartCore.ScrollScene)
			{
				if (x_axis.delayAxisLineRender)
				{
					Rectangle bounds = GetInnerBounds();
					// The X line sits at the pixel of Y's zero, but never below the plot bottom:
					// with bottom 400, zero at 250 gives 250, and zero at 450 gives 400.
					int xAxisLoc = System.Math.Min(bounds.Bottom, (int)y_axis.Map(0));
					int start = (int)x_axis.MapMinimum;
					int end = (int)x_axis.MapMaximum;

					x_axis.RenderAxisLine(scene, new Point(start, xAxisLoc), new Point(end, xAxisLoc));
				}
				if (x2_axis.delayAxisLineRender)
				{
					Rectangle bounds = GetInnerBounds();
					// X2 takes the smaller of the plot top and the pixel of Y2's zero.
					int x2AxisLoc = System.Math.Min(bounds.Top, (int)y2_axis.Map(0));
					int start = (int)x2_axis.MapMinimum;
					int end = (int)x2_axis.MapMaximum;

					x2_axis.RenderAxisLine(scene, new Point(start, x2AxisLoc), new Point(end, x2AxisLoc));
				}
			}
			if (includeYAxes && scene!=this.ChartCore.ScrollScene)
			{
				if (y_axis.delayAxisLineRender)
				{
                    Rectangle bounds = GetInnerBounds();
					// The Y line sits at the pixel of X's zero, but never left of the plot's left
					// edge.
					int yAxisLoc = System.Math.Max(bounds.Left, (int)x_axis.Map(0));
					int start = (int)y_axis.MapMinimum;
					int end = (int)y_axis.MapMaximum;

					y_axis.RenderAxisLine(scene, new Point(yAxisLoc, start), new Point(yAxisLoc, end));
				}
				if (y2_axis.delayAxisLineRender)
				{
					Rectangle bounds = GetInnerBounds();
					int y2AxisLoc = System.Math.Max(bounds.Right, (int)x2_axis.Map(0));
					int start = (int)y2_axis.MapMinimum;
					int end = (int)y2_axis.MapMaximum;

					y2_axis.RenderAxisLine(scene, new Point(y2AxisLoc, start), new Point(y2AxisLoc, end));
				}
			}
		}

		/// <summary>
		/// Computes the plot rectangle inside the outer bounds by removing room for each visible
		/// axis and half a label glyph at the edges; composite charts use the whole outer bound.
		/// </summary>
		protected override void CalculateInnerBounds()
		{
			if (ChartCore.ChartType == ChartType.Composite)
			{
				innerBounds = OuterBound;
				return;
			}
            AxisAppearance xApp  = (AxisAppearance)component.GetChartAppearance(ChartAppearanceTypes.AxisX);
			AxisAppearance yApp  = (AxisAppearance)component.GetChartAppearance(ChartAppearanceTypes.AxisY);
			AxisAppearance x2App = (AxisAppearance)component.GetChartAppearance(ChartAppearanceTypes.AxisX2);
			AxisAppearance y2App = (AxisAppearance)component.GetChartAppearance(ChartAppearanceTypes.AxisY2); 

			innerBounds = new Rectangle(outerBounds.X, outerBounds.Y, outerBounds.Width, outerBounds.Height);
		
			// Visible axes take their Extent from the side they occupy: Y on the left, Y2 on the
			// right, X2 on top and X at the bottom.
			innerBounds.X				+= yApp.Visible ? yApp.Extent : 0;
			innerBounds.Width			-= (y2App.Visible ? y2App.Extent : 0) + (yApp.Visible ? yApp.Extent : 0);
            innerBounds.Y				+= x2App.Visible ? x2App.Extent : 0;
 			innerBounds.Height			-= (x2App.Visible ? x2App.Extent : 0) + (xApp.Visible ? xApp.Extent : 0);

			int topDiff = 0;
			int rightDiff = 0;

			// Half of 2 plus the tallest "M" in the Y label fonts is trimmed from both top and
			// bottom, so a 13-pixel font gives (2 + 13) / 2 = 7 pixels each side.
			if(yApp.Visible || y2App.Visible)
			{
				int yMargin = 2;
				float yH  = Infragistics.UltraChart.Core.Util.Platform.GetStringSizePixels("M", yApp.Labels.Font).Height;
				float y2H = Infragistics.UltraChart.Core.Util.Platform.GetStringSizePixels("M", y2App.Labels.Font).Height;
				topDiff   = (yMargin + (int)Math.Max(yH, y2H)) / 2;
			}

			// Likewise half of 2 plus the widest "M" in the X label fonts is trimmed from left and
			// right.
			if(xApp.Visible || x2App.Visible)
			{
				int xMargin = 2;
				float xH  = Infragistics.UltraChart.Core.Util.Platform.GetStringSizePixels("M", xApp.Labels.Font).Width;
				float x2H = Infragistics.UltraChart.Core.Util.Platform.GetStringSizePixels("M", x2App.Labels.Font).Width;
				rightDiff = (xMargin + (int)Math.Max(xH, x2H)) / 2;
			}

			// Inflate with negative values shrinks both opposite sides, so width drops by twice
			// rightDiff.
			innerBounds.Inflate(-(rightDiff), -(topDiff));
		}

		/// <summary>
		/// Only forwards to the base; the optional datasets are read later through
		/// optionalDataArray.
		/// </summary>
		public override void SetOptionalData(IChartData[] data)
		{
			base.SetOptionalData(data);			
		}

		private void GetTimeMinAndMax(out DateTime timeMin, out DateTime timeMax)
		{
			GetTimeMinAndMax(data, out timeMin, out timeMax);
		}

		/// <summary>
		/// Scans the column labels as dates; labels that convert to DateTime.MinValue are ignored,
		/// and with none found the outputs stay inverted at MaxValue and MinValue.
		/// </summary>
		private void GetTimeMinAndMax(Infragistics.UltraChart.Data.IChartData data, out DateTime timeMin, out DateTime timeMax)
		{
			timeMin = DateTime.MaxValue;
			timeMax = DateTime.MinValue;
			int columnCount = data.GetColumnCount();
			for (int i = 0; i < columnCount; ++i)
			{
				DateTime d = Infragistics.UltraChart.Data.Util.DateTimeFromObject(data.GetColumnLabel(i));
				if (d!= DateTime.MinValue)
				{
					if (timeMin.CompareTo(d) >= 0)
						timeMin = d;
					if (timeMax.CompareTo(d) <= 0)
						timeMax = d;
				}
			}
		}
		
		/// <summary>
		/// Sets ranges for two-dataset charts: optionalDataArray[0] drives X and Y, element [1]
		/// drives X2 and Y2, and the main data stands in for a null element; with no array nothing
		/// changes.
		/// </summary>
		private void SetMinMaxIntoMultipleTypeChart()
		{
			if(optionalDataArray != null)
			{
				if(optionalDataArray[0] != null)
				{
					switch(chartType)
					{
						case ChartType.ScatterLineChart:
                        {
							// ScatterLine reads the x and y columns from its scatter appearance,
							// mapped through the filter if the dataset is filtered.
							Infragistics.UltraChart.Resources.Appearance.ScatterChartAppearance scatteAppear = ((Infragistics.UltraChart.Resources.Appearance.ScatterLineAppearance)ChartComponent.GetChartAppearance(Infragistics.UltraChart.Resources.Appearance.ChartAppearanceTypes.ScatterLine)).Scatter;
							int columnX = scatteAppear.ColumnX;
							int columnY = scatteAppear.ColumnY;
							Infragistics.UltraChart.Data.IChartDataFilter ic = optionalDataArray[0] as Infragistics.UltraChart.Data.IChartDataFilter;

							if (ic != null)
							{
								columnX = ic.GetFilteredColumnNumber(columnX);
								columnY = ic.GetFilteredColumnNumber(columnY);
							}

							x_axis.Minimum = optionalDataArray[0].GetDataMinColumn(columnX);
							x_axis.Maximum = optionalDataArray[0].GetDataMaxColumn(columnX);
							y_axis.Minimum = optionalDataArray[0].GetDataMinColumn(columnY);
							y_axis.Maximum = optionalDataArray[0].GetDataMaxColumn(columnY);
                            break;
                        }
                        // ColumnLine gives X and Y the same overall range of the primary dataset.
                        default:
                        {
							x_axis.Minimum = optionalDataArray[0].GetDataMin();
							x_axis.Maximum = optionalDataArray[0].GetDataMax();
							y_axis.Minimum = optionalDataArray[0].GetDataMin();
							y_axis.Maximum = optionalDataArray[0].GetDataMax();
                            break;
                        }
					}
				}
				else
				{
					SetAxisMinAndMax(x_axis, data.GetDataMin(), data.GetDataMax());
					SetAxisMinAndMax(y_axis, data.GetDataMin(), data.GetDataMax());
				}

				bool chartHasDateTime = 
					(chartType == ChartType.ColumnLineChart && !((Infragistics.UltraChart.Resources.Appearance.ColumnLineChartAppearance)ChartComponent.GetChartAppearance(ChartAppearanceTypes.ColumnLine)).Line.TreatDateTimeAsString)
					|| 	(chartType == ChartType.ScatterLineChart && !((Infragistics.UltraChart.Resources.Appearance.ScatterLineAppearance)ChartComponent.GetChartAppearance(ChartAppearanceTypes.ScatterLine)).Line.TreatDateTimeAsString)
					;
				// The secondary X axis uses dates from the column labels when the line treats
				// dates as dates; otherwise it spans 0..max(columns - 1, 1) item positions.
				if(optionalDataArray[1] != null)
				{
					if (chartHasDateTime)
					{
						DateTime timeMin;
						DateTime timeMax;
						GetTimeMinAndMax(optionalDataArray[1], out timeMin, out timeMax);
						x2_axis.Minimum = timeMin;
						x2_axis.Maximum = timeMax;
					}
					else
					{
						x2_axis.Minimum = x2_axis.Zero;
						x2_axis.Maximum = Math.Max(optionalDataArray[1].
							GetColumnCount() - 1, 1);
					}
					y2_axis.Minimum = optionalDataArray[1].GetDataMin();
					y2_axis.Maximum = optionalDataArray[1].GetDataMax();
				}
				else
				{
					if (chartHasDateTime)
					{
						DateTime timeMin;
						DateTime timeMax;
						GetTimeMinAndMax(out timeMin, out timeMax);
						x2_axis.Minimum = timeMin;
						x2_axis.Maximum = timeMax;
					}
					else
					{
						x2_axis.Minimum = x2_axis.Zero;
						x2_axis.Maximum = Math.Max(data.GetColumnCount() - 1, 1);
					}
					y2_axis.Minimum = data.GetDataMin();
					y2_axis.Maximum = data.GetDataMax();
				}
			}
		}

		/// <summary>
		/// Assigns the primary dataset to X and Y and the secondary dataset to X2 and Y2, using the
		/// main data for any null element, then sets up the data filters for X and X2; with no
		/// optional array nothing changes.
		/// </summary>
		private void SetDataIntoColumnLineChart()
		{
			if(optionalDataArray != null)
			{
				if(optionalDataArray[0] != null)
				{
					x_axis.SetData(optionalDataArray[0]);
					y_axis.SetData(optionalDataArray[0]);
				}
				else
				{
					x_axis.SetData(data);
					y_axis.SetData(data);
				}

				if(optionalDataArray[1] != null)
				{
					x2_axis.SetData(optionalDataArray[1]);
					y2_axis.SetData(optionalDataArray[1]);
				}
				else
				{
					x2_axis.SetData(data);
					y2_axis.SetData(data);
				}

				ColumnLineChartAppearance columnLineApp = (ColumnLineChartAppearance)component.GetChartAppearance(ChartAppearanceTypes.ColumnLine);
			
				// Each part filters with its own DataAppearance only if it has its own source or
				// excluded columns; otherwise the chart-wide Data appearance applies.
				DataAppearance columnDataApp = columnLineApp.ColumnData.DataSource != null || (columnLineApp.ColumnData.excludedColumns!=null && columnLineApp.ColumnData.excludedColumns.Count>0) ? columnLineApp.ColumnData : (DataAppearance)ChartComponent.GetChartAppearance(ChartAppearanceTypes.Data);
				DataAppearance lineDataApp = columnLineApp.LineData.DataSource != null || (columnLineApp.LineData.excludedColumns!=null && columnLineApp.LineData.excludedColumns.Count>0) ? columnLineApp.LineData : (DataAppearance)ChartComponent.GetChartAppearance(ChartAppearanceTypes.Data);

				x_axis.SetupDataFilter(columnDataApp);
				x2_axis.SetupDataFilter(lineDataApp);
			}
		}

		/// <summary>
		/// ScatterLine loads its axis data the same way as ColumnLine.
		/// </summary>
		private void SetDataIntoScatterLineChart()
		{
			SetDataIntoColumnLineChart();			
		}

		/// <summary>
		/// Rebuilds the X or X2 axis when its class no longer matches the current type or
		/// appearance flags, keeping the Grid entry and the axis property in sync; an axis that
		/// already has the right class is kept.
		/// </summary>
		private void InitializeAxesForCurrentChartType()
		{
			switch (chartType)
			{
				case ChartType.LineChart:
				case ChartType.SplineChart:
				case ChartType.AreaChart:
				case ChartType.SplineAreaChart:
				case ChartType.StackLineChart:
				case ChartType.StackSplineChart:
				case ChartType.StackAreaChart:
				case ChartType.StackSplineAreaChart:
				case ChartType.StepLineChart:
				case ChartType.StepAreaChart:
				{
					Infragistics.UltraChart.Resources.Appearance.LineChartAppearance lcApp = null;
					Infragistics.UltraChart.Resources.Appearance.AreaChartAppearance acApp = null;
					if (chartType == ChartType.SplineChart || chartType == ChartType.StackSplineChart)
					{
						lcApp = ChartComponent.GetChartAppearance(ChartAppearanceTypes.Spline) as Infragistics.UltraChart.Resources.Appearance.LineChartAppearance;
					}
					else if (chartType == ChartType.LineChart || chartType == ChartType.StackLineChart)
					{
						lcApp = ChartComponent.GetChartAppearance(ChartAppearanceTypes.Line) as Infragistics.UltraChart.Resources.Appearance.LineChartAppearance;
					}
					else if (chartType == ChartType.StepLineChart)
					{	
						lcApp = ChartComponent.GetChartAppearance(ChartAppearanceTypes.StepLine) as Infragistics.UltraChart.Resources.Appearance.LineChartAppearance;
					}
					else if (chartType == ChartType.SplineAreaChart || chartType == ChartType.StackSplineAreaChart)
					{
						acApp = ChartComponent.GetChartAppearance(ChartAppearanceTypes.SplineArea) as Infragistics.UltraChart.Resources.Appearance.AreaChartAppearance;
					}
					else if (chartType == ChartType.AreaChart || chartType == ChartType.StackAreaChart)
					{
						acApp = ChartComponent.GetChartAppearance(ChartAppearanceTypes.Area) as Infragistics.UltraChart.Resources.Appearance.AreaChartAppearance;
					}
					else if (chartType == ChartType.StepAreaChart)
					{
						acApp = ChartComponent.GetChartAppearance(ChartAppearanceTypes.StepArea) as Infragistics.UltraChart.Resources.Appearance.AreaChartAppearance;
					}

					// The line and area types get time axes unless the appearance treats dates as
					// strings, in which case continuous label axes are used.
					if ((lcApp != null && !lcApp.TreatDateTimeAsString)
						|| (acApp != null && !acApp.TreatDateTimeAsString))
					{
                        if (!(Grid["X"] is TimeAxis))
						{
							Grid["X"] = X = new TimeAxis(ChartComponent, Core, AxisNumber.X_Axis);
							X.addStyle(Axis.Style.HORZ_ANNOTATION);
							X.addStyle(Axis.Style.HORZ_AXIS);
						}

						// An X2 that is already a TimeAxis ends the switch without further
						// changes.
						if (Grid["X2"] is TimeAxis)
							break;
						
						Grid["X2"] = X2 = new TimeAxis(ChartComponent, Core, AxisNumber.X2_Axis);
						X2.addStyle(Axis.Style.HORZ_ANNOTATION);
						X2.addStyle(Axis.Style.HORZ_AXIS);
					}
					else
					{
						if (!(Grid["X"] is SetLabelAxis))
						{
							Grid["X"] = X = new SetLabelAxis(ChartComponent, Core, AxisNumber.X_Axis, SetLabelAxisType.ContinuousData);
							X.addStyle(Axis.Style.HORZ_ANNOTATION);
							X.addStyle(Axis.Style.HORZ_AXIS);
						}

						if (Grid["X2"] is SetLabelAxis)
							break;

						Grid["X2"] = X2 = new SetLabelAxis(ChartComponent, Core, AxisNumber.X2_Axis, SetLabelAxisType.ContinuousData);
						X2.addStyle(Axis.Style.HORZ_ANNOTATION);
						X2.addStyle(Axis.Style.HORZ_AXIS);
					}
					break;
				}
				// Histogram X becomes numeric unless the string-axis option is on.
				case ChartType.HistogramChart:
				{
					HistogramChartAppearance hca = ChartComponent.GetChartAppearance(ChartAppearanceTypes.Histogram) as HistogramChartAppearance;
					if (hca != null && !hca.ColumnAppearance.StringAxis)
					{
						if (Grid["X"] is NumericAxis)
							break;

						Grid["X"] = X = new NumericAxis(component, Core, AxisNumber.X_Axis, LinearAxisType.NumericData);
						X.addStyle(Axis.Style.VERT_ANNOTATION);
						X.addStyle(Axis.Style.VERT_AXIS);
					}
					else
					{
						if (!(Grid["X"] is SetLabelAxis))
						{
							Grid["X"] = X = new SetLabelAxis(component, Core, AxisNumber.X_Axis, SetLabelAxisType.GroupBySeries);
							X.addStyle(Axis.Style.HORZ_ANNOTATION);
							X.addStyle(Axis.Style.HORZ_AXIS);
						}
					}
					break;
				}
				// ScatterLine and ColumnLine swap only X2, choosing time or continuous labels from
				// the line appearance's date setting.
				case ChartType.ScatterLineChart:
				{
					Infragistics.UltraChart.Resources.Appearance.ScatterLineAppearance scatterLineApp = ChartComponent.GetChartAppearance(ChartAppearanceTypes.ScatterLine) as Infragistics.UltraChart.Resources.Appearance.ScatterLineAppearance;
					if (scatterLineApp != null && scatterLineApp.Line != null && !scatterLineApp.Line.TreatDateTimeAsString)
					{
						if (Grid["X2"] is TimeAxis)
							break;

						Grid["X2"] = X2 = new TimeAxis(ChartComponent, Core, AxisNumber.X2_Axis);
						X2.addStyle(Axis.Style.VERT_ANNOTATION);
						X2.addStyle(Axis.Style.VERT_AXIS);
					}
					else
					{
						if (Grid["X2"] is SetLabelAxis)
							break;

						Grid["X2"] = X2 = new SetLabelAxis(ChartComponent, Core, AxisNumber.X2_Axis, SetLabelAxisType.ContinuousData);
						X2.addStyle(Axis.Style.HORZ_ANNOTATION);
						X2.addStyle(Axis.Style.HORZ_AXIS);
					}
					break;
				}
				case ChartType.ColumnLineChart:
				{
					Infragistics.UltraChart.Resources.Appearance.ColumnLineChartAppearance columnLineApp = ChartComponent.GetChartAppearance(ChartAppearanceTypes.ColumnLine) as Infragistics.UltraChart.Resources.Appearance.ColumnLineChartAppearance;
					if (columnLineApp != null && columnLineApp.Line != null && !columnLineApp.Line.TreatDateTimeAsString)
					{
						if (Grid["X2"] is TimeAxis)
							break;

						Grid["X2"] = X2 = new TimeAxis(ChartComponent, Core, AxisNumber.X2_Axis);
						X2.addStyle(Axis.Style.VERT_ANNOTATION);
						X2.addStyle(Axis.Style.VERT_AXIS);
					}
					else
					{
						if (Grid["X2"] is SetLabelAxis)
							break;

						Grid["X2"] = X2 = new SetLabelAxis(ChartComponent, Core, AxisNumber.X2_Axis, SetLabelAxisType.ContinuousData);
						X2.addStyle(Axis.Style.HORZ_ANNOTATION);
						X2.addStyle(Axis.Style.HORZ_AXIS);
					}
					break;
				}
                // Column types ensure grouped label axes horizontally; bar types ensure numeric
                // ones.
                case ChartType.ColumnChart:
				case ChartType.ColumnChart3D:
				case ChartType.Stack3DColumnChart:
					if (!(Grid["X"] is SetLabelAxis))
					{
						Grid["X"] = X = new SetLabelAxis(ChartComponent, Core, AxisNumber.X_Axis, SetLabelAxisType.GroupBySeries);
						X.addStyle(Axis.Style.HORZ_ANNOTATION);
						X.addStyle(Axis.Style.HORZ_AXIS);
					}
					if (Grid["X2"] is SetLabelAxis)
						break;

					Grid["X2"] = X2 = new SetLabelAxis(ChartComponent, Core, AxisNumber.X2_Axis, SetLabelAxisType.GroupBySeries);
					X2.addStyle(Axis.Style.HORZ_ANNOTATION);
					X2.addStyle(Axis.Style.HORZ_AXIS);
					break;
				
				case ChartType.BarChart:
				case ChartType.BarChart3D:
				case ChartType.Stack3DBarChart:

					if (!(Grid["X"] is NumericAxis))
					{
						Grid["X"] = X = new NumericAxis(ChartComponent, Core, AxisNumber.X_Axis, LinearAxisType.NumericData);
						X.addStyle(Axis.Style.VERT_ANNOTATION);
						X.addStyle(Axis.Style.VERT_AXIS);
					}
					if (Grid["X2"] is NumericAxis)
						break;

					Grid["X2"] = X2 = new NumericAxis(ChartComponent, Core, AxisNumber.X_Axis, LinearAxisType.NumericData);
					X2.addStyle(Axis.Style.VERT_ANNOTATION);
					X2.addStyle(Axis.Style.VERT_AXIS);
					break;
				// Point-plotting types ensure numeric X and X2 axes.
				case ChartType.ScatterChart :
				case ChartType.BubbleChart:			
				case ChartType.PolarChart :
				case ChartType.ProbabilityChart:

					if (!(Grid["X"] is NumericAxis))
					{
						Grid["X"] = X = new NumericAxis(ChartComponent, Core, AxisNumber.X_Axis, LinearAxisType.NumericData);
						X.addStyle(Axis.Style.VERT_ANNOTATION);
						X.addStyle(Axis.Style.VERT_AXIS);
					}
					if (Grid["X2"] is NumericAxis)
						break;
					Grid["X2"] = X2 = new NumericAxis(ChartComponent, Core, AxisNumber.X_Axis, LinearAxisType.NumericData);
					X2.addStyle(Axis.Style.VERT_ANNOTATION);
					X2.addStyle(Axis.Style.VERT_AXIS);
					break;
			}
		}
	}
}
