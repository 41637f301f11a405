/*
 * Holds the full layer stack of one chart (border, title, legend, 2D or 3D grid, chart, drill,
 * adornment, skin, annotation) and user layers kept in a string-keyed hashtable. Setting ChartType
 * replaces the chart and legend layers, resets axis formats and color alpha, hands data to the
 * layers and lays them out again. Data comes from generated demo sets, a bound source wrapped in
 * ChartDataFilter, a series collection, or two separate sources for the column-line and
 * scatter-line types. DrawChart and DrawChartWeb act only while the core is dirty: they prepare
 * data, validate it, rebuild the color model, fill scene graphs layer by layer and then raise
 * OnFillSceneGraph. The remaining methods map primitives back to data rows and columns.
 */
using System;
using System.IO;
using System.Drawing;
using System.Drawing.Imaging;
using System.Collections;
using System.Security.Permissions;

using Infragistics.UltraChart.Core.Layers;
using Infragistics.UltraChart.Core.Primitives;
using Infragistics.UltraChart.Shared.Styles;
using Infragistics.UltraChart.Shared.Events;
using Infragistics.UltraChart.Data;
using Infragistics.UltraChart.Data.Series;
using Infragistics.UltraChart.Resources;
using Infragistics.UltraChart.Resources.Appearance;
using Infragistics.UltraChart.Core.ColorModel;

namespace Infragistics.UltraChart.Core
{
	/// <summary>
	/// The class that does the charting in the UltraChart control.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(true)]
	public class ChartCore : IDisposable
	{
		/// <summary>
		/// Backing field for ChartType; it is assigned only in that property's setter, which
		/// rebuilds the chart and legend layers around it.
		/// </summary>
		private ChartType chartType;
		/// <summary>
		/// Scene filled by DrawChart and by the composite drawing path; hit testing reads it,
		/// SetSceneGraph replaces it and Dispose releases it.
		/// </summary>
		private SceneGraph sceneGraph;
		/// <summary>
		/// Size last passed to SetSize; ResizeAllLayers uses it as the border rectangle, and the
		/// ChartType setter and DrawChartWeb lay out again from it.
		/// </summary>
		private int componentWidth;
		private int componentHeight;
		/// <summary>
		/// Set to true at the start of each SetupDataModel and cleared only when a column-line or
		/// scatter-line chart has both of its own data sources; ValidateData reads it for those two
		/// types.
		/// </summary>
		private bool defaultNotRequired;
		/// <summary>
		/// Primary data for the chart: a demo set, a ChartDataFilter around a bound source, a
		/// series collection, or a GanttDataAdapter built by SetDataIntoGanttChart.
		/// </summary>
		private IChartData data;
		/// <summary>
		/// Source of every appearance object; most methods cast GetChartAppearance results without
		/// a null check, so this must be set before the layers are used.
		/// </summary>
		private Infragistics.UltraChart.Resources.IChartComponent component;
		/// <summary>
		/// Label table set through LabelHash; its entries are also copied into Environment.
		/// </summary>
		private Hashtable labelHash;
		/// <summary>
		/// Outermost layer; its bounds are always the whole component area starting at (0,0).
		/// </summary>
		private BorderLayer borderLayer;
		private TitleLayer titleLayer;
		/// <summary>
		/// Drill layer; it is sized to the chart area and given the top-level path "Drill", which
		/// GetChartInfoFromPrimitive looks for.
		/// </summary>
		private DrillLayer drillLayer;
		/// <summary>
		/// 2D grid; it exists for every type, and Is3D decides whether it or threeDGridLayer is
		/// laid out and drawn.
		/// </summary>
		private GridLayer gridLayer;
		/// <summary>
		/// Main plotting layer; each ChartType assignment replaces it with a new layer object for
		/// the chosen type.
		/// </summary>
		private ChartLayer chartLayer;
		/// <summary>
		/// Adornment layer; SetDataIntoLayers clears it whenever new data is handed to the layers.
		/// </summary>
		private AdornmentLayer adornLayer;
		/// <summary>
		/// Color model shared by the chart layer, the legend, the second layer of combined charts
		/// and every user layer; SetupColorModel swaps in a new one.
		/// </summary>
		private IColorModel colorModel;
		/// <summary>
		/// Legend layer; the ChartType setter and SetDataIntoLegendForScatterLine replace it with
		/// new objects, so references taken from GetLegendLayer can go stale.
		/// </summary>
		private LegendLayer legendLayer;
		private SkinLayer skinLayer;
		private AnnotationLayer annotationLayer;
		/// <summary>
		/// 3D grid; used instead of gridLayer while Is3D is true.
		/// </summary>
		private ThreeDGridLayer threeDGridLayer;

		/// <summary>
		/// Whether the current chart type is rendered in 3D.
		/// </summary>
		public bool Is3D;
		/// <summary>
		/// True for the 3D types that use the newer axis appearance; together with Is3D it decides
		/// whether the skin and annotation layers are drawn in full or only skin effects are
		/// applied.
		/// </summary>
		internal bool Is3DNew;

		/// <summary>
		/// Width used for the scrollable scene.
		/// </summary>
		public int newWidth;
		/// <summary>
		/// Height used for the scrollable scene.
		/// </summary>
		public int newHeight;
		/// <summary>
		/// Scrolling mode used when rendering for the web.
		/// </summary>
		public int ScrollType;

		/// <summary>
		/// Inner bounds of the grid layer from the last rendering.
		/// </summary>
		public Rectangle GridLayerBounds;
		/// <summary>
		/// Inner bounds of the grid layer in the scrollable scene.
		/// </summary>
		public Rectangle ScrollGridLayerBounds;
		/// <summary>
		/// Inner bounds of the title layer reduced by the legend.
		/// </summary>
		public Rectangle TitleLayerBounds;

		/// <summary>
		/// Scroll bar created in the constructor with the Is3D value of that moment; the SkinImage
		/// setter re-creates it only when it is null.
		/// </summary>
		private ScrollBar _scrollBar;
		/// <summary>
		/// Last bitmap given to SkinImage; it can be null when the built-in skin is in use.
		/// </summary>
		private System.Drawing.Bitmap skinImage;

		/// <summary>
		/// Diposes the ChartCore object, and all of it's elements.
		/// </summary>
		public void Dispose()
		{
			// Each scene and table is cleared or disposed and then set to null so its contents can
			// be released; nothing here re-creates them afterwards.
			if (sceneGraph != null)
			{
				sceneGraph.Dispose();
				sceneGraph = null;
			}
			if (BaseScene != null)
			{
				BaseScene.Dispose();
				BaseScene = null;
			}
			if  (ScrollScene != null)
			{
				ScrollScene.Dispose();
				ScrollScene = null;
			}
			if (layerHashTable != null)
			{
				layerHashTable.Clear();
				layerHashTable = null;
			}
			// The multiple-data and multiple-layer arrays are only dropped, and their elements are
			// not disposed here.
			multipleData = null;
			multipleLayers = null;
			if (labelHash != null)
			{
				labelHash.Clear();
				labelHash = null;
			}
            if (Environment != null)
            {
                Environment.Clear();
                Environment = null;
            }
		}

		/// <summary>
		/// Replaces the working scene without disposing the previous one; the caller keeps whatever
		/// it held.
		/// </summary>
		internal void SetSceneGraph(SceneGraph scene)
		{
			sceneGraph = scene;
		}

		/// <summary>
		/// Gives access to the component that every layer was built with.
		/// </summary>
		internal Infragistics.UltraChart.Resources.IChartComponent ChartComponent
		{
			get
			{
				return component;
			}
			set
			{
				component = value;
			}
		}

		/// <summary>
		/// Gets or sets the IColorModel used by this Chart
		/// </summary>
		public Infragistics.UltraChart.Core.ColorModel.IColorModel ChartColorModel
		{
			// Returns the model currently shared by the layers; it can differ from a model built
			// later in SetupColorModel until that method installs it.
			get
			{
				return colorModel;
			}
			// Assigning here changes only the field; the layers keep their previous model until
			// the ChartType setter or SetupColorModel pushes a model to them.
			set
			{
				colorModel = value;
			}
		}


		#region Member Variables

		/// <summary>
		/// Starts true so that the first DrawChart or DrawChartWeb call builds the scene.
		/// </summary>
		private bool dirty = true;

		/// <summary>
		/// User layers keyed by strings; every loop casts the values to ILayer and DrawChart casts
		/// the keys to string, and both draw methods store the current chart layer under "Default".
		/// </summary>
		private Hashtable layerHashTable = new Hashtable(); //user created layers 
		/// <summary>
		/// Public reference to the Layerhash 
		/// </summary>
		public Hashtable Environment = new Hashtable();
		
		/// <summary>
		/// Default message to display when the control's Data haven't be bound. 
		/// </summary>
		public string DataBindNotCalledMessage = SR.GetString("SR_1018");

		/// <summary>
		/// Stores information about the current multiple datasets (Or nulls if not multiple type) used to render the chart.
		/// </summary>
		private IChartData[] multipleData = new IChartData[3];

		/// <summary>
		/// Stores the current multiple layers in use (Or nulls if not multiple type) used to render the chart.
		/// </summary>
		private ChartLayer[] multipleLayers = new ChartLayer[3];

		#endregion

		/// <summary>
		/// SceneGraph representing full width of the control. If ScrollType is none should fit control. Otherwise full length.
		/// </summary>
		public SceneGraph BaseScene = new SceneGraph();
		/// <summary>
		/// Scenegraph representing smaller portion of the base scene graph. Visible area of control if ScrollType != None.
		/// </summary>
		public SceneGraph ScrollScene = new SceneGraph();

		/// <summary>
		/// Constructor for a Chart Core object.
		/// </summary>
		/// <param name="component"></param>
		public ChartCore(Infragistics.UltraChart.Resources.IChartComponent component)
		{
			#region surrogateTableData initialization

			// The sample table is static and built only by the first instance; it maps a short
			// type name or a full CLR type name to six sample values that
			// CreateSurrogateDataSource reads by row index.
			if (surrogateTableData == null)
			{
				surrogateTableData = new Hashtable();
				// The date samples are fixed to the moment the first instance is created and are
				// never refreshed.
				DateTime dt = DateTime.Now;

				surrogateTableData["bool"] = new object[] { true, false, true, false, true, false };
				// The numeric samples are boxed ints, which is what CreateSurrogateDataSource
				// tests for before adding random jitter; for example, entry 2 (30) becomes a value
				// from 30 to 59.
				surrogateTableData["numeric"] = new object[] { 10, 20, 30, 40, 50, 60 };
				surrogateTableData["string"] = new object[] { "abc", "efg", "hij", "klm", "nmo", "pqr" };
				surrogateTableData["char"] = new object[] { 'a', 'b', 'c', 'd', 'e', 'f' };
				surrogateTableData["datetime"] = new object[] { dt, dt.AddDays(1), dt.AddDays(2), dt.AddDays(3), dt.AddDays(4), dt.AddDays(5) };
				// The full type names below reuse the same four arrays, so a DataColumn's
				// DataType.FullName lands on bool, numeric, string, char or date samples.
				surrogateTableData["System.Boolean"] = surrogateTableData["bool"];
				surrogateTableData["System.Byte"] = surrogateTableData["numeric"];
				surrogateTableData["System.Char"] = surrogateTableData["char"];
				surrogateTableData["System.Data.OracleClient.OracleBoolean"] = surrogateTableData["bool"];
				surrogateTableData["System.Data.OracleClient.OracleDateTime"] = surrogateTableData["datetime"];
				surrogateTableData["System.Data.OracleClient.OracleNumber"] = surrogateTableData["numeric"];
				surrogateTableData["System.Data.OracleClient.OracleString"] = surrogateTableData["string"];
				surrogateTableData["System.Data.SqlTypes.SqlBoolean"] = surrogateTableData["bool"];
				surrogateTableData["System.Data.SqlTypes.SqlByte"] = surrogateTableData["numeric"];
				surrogateTableData["System.Data.SqlTypes.SqlDateTime"] = surrogateTableData["datetime"];
				surrogateTableData["System.Data.SqlTypes.SqlDecimal"] = surrogateTableData["numeric"];
				surrogateTableData["System.Data.SqlTypes.SqlDouble"] = surrogateTableData["numeric"];
				surrogateTableData["System.Data.SqlTypes.SqlInt16"] = surrogateTableData["numeric"];
				surrogateTableData["System.Data.SqlTypes.SqlInt32"] = surrogateTableData["numeric"];
				surrogateTableData["System.Data.SqlTypes.SqlInt64"] = surrogateTableData["numeric"];
				surrogateTableData["System.Data.SqlTypes.SqlSingle"] = surrogateTableData["numeric"];
				surrogateTableData["System.Data.SqlTypes.SqlString"] = surrogateTableData["string"];
				surrogateTableData["System.DateTime"] = surrogateTableData["datetime"];
				surrogateTableData["System.Decimal"] = surrogateTableData["numeric"];
				surrogateTableData["System.Double"] = surrogateTableData["numeric"];
				surrogateTableData["System.Int16"] = surrogateTableData["numeric"];
				surrogateTableData["System.Int32"] = surrogateTableData["numeric"];
				surrogateTableData["System.Int64"] = surrogateTableData["numeric"];
				surrogateTableData["System.SByte"] = surrogateTableData["numeric"];
				surrogateTableData["System.Single"] = surrogateTableData["numeric"];
				surrogateTableData["System.UInt16"] = surrogateTableData["numeric"];
				surrogateTableData["System.UInt32"] = surrogateTableData["numeric"];
				surrogateTableData["System.UInt64"] = surrogateTableData["numeric"];
			}
			#endregion

			// The component is stored before any layer is built because each layer constructor
			// receives it and the ChartType setter reads axis and color appearances from it.
			this.component = component;
   
            //Add Environment Variables
            Environment.Clear();
            // Date values are captured once at construction and stay as they are unless a later
            // LabelHash assignment overwrites the same keys.
            Environment["TODAY_DATE"] = DateTime.Today;
            Environment["TODAY_DATETIME"] = DateTime.Now;
            Environment["CORE_VERSION"] = "3.00.5000.24";
            // The version type text is built from two space-terminated words.
            string sVersion = "";
            sVersion += "RELEASE ";
            sVersion += "GAC_ABLE ";
            Environment["CORE_VERSION_TYPE"] = sVersion;
             
			// The default color model is random; SetupColorModel replaces it the first time the
			// color appearance is dirty.
			sceneGraph = new SceneGraph();
			colorModel = new Core.ColorModel.RandomColorModel();
			//default scene
			borderLayer = new BorderLayer(this.component, this);
			// Both title and border layers are created once and kept for the lifetime of the core;
			// only chart and legend layers are replaced on type changes.
			titleLayer = new TitleLayer(this.component, this);
			adornLayer = new AdornmentLayer(this.component, this);
			//default grid and chart
			gridLayer = new TwoDGridLayer(this.component, this);
			// Both grids are created up front so that switching between 2D and 3D types only
			// changes which one is laid out and drawn.
			threeDGridLayer = new ThreeDGridLayer(this.component, this);
			drillLayer = new DrillLayer(this.component, this);
			skinLayer = new SkinLayer(this.component, this);
			// The annotation layer is drawn after the chart in 2D and in newer 3D types, never in
			// the older 3D path.
			annotationLayer = new AnnotationLayer(this.component, this);

			//Set default Chart Type
			ChartType = ChartType.ColumnChart;          

			gridLayer.SetChartType(Shared.Styles.ChartType.ColumnChart);
			//default data
			CreateDemoData();	//Create the demo data...

			if (ChartType == ChartType.GanttChart)
			{
				SetDataIntoGanttChart();
			}
			// Hands the demo data from CreateDemoData to the chart, legend, color model, grids and
			// user layers.
			SetDataIntoLayers(data);

			// These resource strings are written to static members, so every instance sets the
			// same shared values.
			DataConstString.DataExcpText = SR.GetString("SR_1026");
			DataConstString.DemoColLabel = SR.GetString("SR_1024");
			DataConstString.DemoRowLabel = SR.GetString("SR_1025");
			// The scroll bar takes the Is3D value produced by the default ColumnChart, which is
			// false here.
			_scrollBar = new ScrollBar(Is3D);
		}



		/// <summary>
		/// Gets or sets the Labels to use when drawing the Chart.
		/// </summary>
		public Hashtable LabelHash
		{
			get
			{
				return labelHash;
			}
			set
			{
				// Each label entry is also written into Environment under the same key,
				// overwriting earlier values; keys removed from a later table stay in Environment.
				labelHash = value;
				if (labelHash != null)
				{
					foreach (object key in labelHash.Keys)
					{
						Environment[key] = labelHash[key];
					}

				}
			}
		}

		/// <summary>
		/// Controls manuel association between rows/columns and chart colors.
		/// </summary>
		/// <param name="type">Chart Type</param>
		/// <returns>true iff drawing should be done by row.</returns>
		private bool GetColorByRowForChartType(ChartType type)
		{
			// Returns true for category-style types, whose colors follow rows; scatter, bubble,
			// heat map, polar, radar, candle, probability, histogram, tree map and 3D point and
			// bubble types fall to false. The result is passed to SimpleColorModel.SetColorByRow
			// by the ChartType setter and by SetupColorModel.
			switch (type)
			{
				case ChartType.ColumnChart:
				case ChartType.BarChart:
				case ChartType.AreaChart:
				case ChartType.LineChart:
				case ChartType.SplineChart:
				case ChartType.StackBarChart:
				case ChartType.StackColumnChart:
				case ChartType.StackAreaChart:
				case ChartType.StackLineChart:
				case ChartType.StackSplineChart:
				case ChartType.StackSplineAreaChart:
				case ChartType.Stack3DBarChart:
				case ChartType.Stack3DColumnChart:
				case ChartType.SplineAreaChart:
				case ChartType.ColumnLineChart:
				case ChartType.ScatterLineChart:
				case ChartType.Composite:
				case ChartType.StepLineChart:
				case ChartType.StepAreaChart:
				case ChartType.BoxChart:
				case ChartType.LineChart3D:
				case ChartType.BarChart3D:
				case ChartType.ColumnChart3D:
				case ChartType.AreaChart3D:
				case ChartType.SplineChart3D:
				case ChartType.SplineAreaChart3D:
				case ChartType.CylinderColumnChart3D:
				case ChartType.CylinderBarChart3D:
				case ChartType.CylinderStackBarChart3D:
				case ChartType.CylinderStackColumnChart3D:
				case ChartType.GanttChart:
				case ChartType.FunnelChart:
				case ChartType.FunnelChart3D:
				case ChartType.PyramidChart:
				case ChartType.PyramidChart3D:
				case ChartType.ConeChart3D:
				case ChartType.PieChart:
				case ChartType.DoughnutChart:
				case ChartType.PieChart3D:
				case ChartType.DoughnutChart3D:
					return true;
				default:
					return false;
			}

		}

		/// <summary>
		/// Type of Chart to use for rendering.
		/// </summary>
		public ChartType ChartType
		{
			get
			{
				return chartType;
			}
			set
			{
				// The previous type is kept so that axis format strings are reset only when
				// switching into a 3D type from a different type; assigning the same 3D type again
				// leaves user-set strings alone.
				ChartType oldChartType = chartType;
				chartType = value;
                             
                // Cleared here and set again only by the 3D cases that use the newer appearance,
                // so every 2D type ends with it false.
                Is3DNew = false;
				// Computed from the new type; it reaches the color model only if that model is a
				// SimpleColorModel.
				bool alignGridByColumn = GetColorByRowForChartType(value);
				// Stays true unless a case turns it off; after the switch it becomes the
				// visibility of whichever grid matches Is3D.
				bool enableGridChart = true;
                // All six axis appearances are cast directly, so the component must return an
                // AxisAppearance for each axis type.
                AxisAppearance yAxis = (AxisAppearance)component.GetChartAppearance(ChartAppearanceTypes.AxisY);
				AxisAppearance xAxis = (AxisAppearance)component.GetChartAppearance(ChartAppearanceTypes.AxisX);
				AxisAppearance zAxis = (AxisAppearance)component.GetChartAppearance(ChartAppearanceTypes.AxisZ);

				AxisAppearance y2Axis = (AxisAppearance)component.GetChartAppearance(ChartAppearanceTypes.AxisY2);
				AxisAppearance x2Axis = (AxisAppearance)component.GetChartAppearance(ChartAppearanceTypes.AxisX2);
				AxisAppearance z2Axis = (AxisAppearance)component.GetChartAppearance(ChartAppearanceTypes.AxisZ2);
				// Both arrays are emptied so a second layer or dataset from an earlier combined
				// chart does not survive the change; only ColumnLineChart and ScatterLineChart
				// refill slot 0 of the layers.
				for (int i = 0; i < multipleLayers.Length; i++)
				{
					multipleLayers[i] = null;
				}
				for (int i = 0; i < multipleData.Length; i++)
				{
					multipleData[i] = null;
				}
				xAxis.Labels.SeriesLabels.SetNoUpdate(true);
				// Series label orientation per axis comes from ChartAxisFormatSource for the new
				// type and is written while updates are suspended on that label object.
				xAxis.Labels.SeriesLabels.Orientation = Infragistics.UltraChart.Resources.Appearance.ChartAxisFormatSource.GroupLabelOrientation(ChartType, AxisNumber.X_Axis);
				xAxis.Labels.SeriesLabels.SetNoUpdate(false);

				yAxis.Labels.SeriesLabels.SetNoUpdate(true);
				yAxis.Labels.SeriesLabels.Orientation = Infragistics.UltraChart.Resources.Appearance.ChartAxisFormatSource.GroupLabelOrientation(ChartType, AxisNumber.Y_Axis);
				yAxis.Labels.SeriesLabels.SetNoUpdate(false);

				zAxis.Labels.SeriesLabels.SetNoUpdate(true);
				zAxis.Labels.SeriesLabels.Orientation = Infragistics.UltraChart.Resources.Appearance.ChartAxisFormatSource.GroupLabelOrientation(ChartType, AxisNumber.Z_Axis);
				zAxis.Labels.SeriesLabels.SetNoUpdate(false);

				// Translucent alpha for 2D types; the 3D cases raise it to 255 and the value is
				// written to the color appearance after the switch.
				byte alpha = 150;
				// Each case creates a new chart layer and, apart from the default case, a new
				// legend layer; the default case, which Composite also reaches, keeps the previous
				// legend layer.
				switch (chartType)
				{
					case ChartType.ColumnChart :
						chartLayer = new ColumnLayer(component, this);
						
						legendLayer = new DiscreteColorLegendLayer(component, this);
						Is3D = false;
						break;
					case ChartType.BarChart :
						chartLayer = new BarLayer(component, this);
						
						legendLayer = new DiscreteColorLegendLayer(component, this);
						Is3D = false;
						break;
					case ChartType.AreaChart:
						chartLayer = new AreaLayer(component, this);
						
						legendLayer = new DiscreteColorLegendLayer(component, this);
						Is3D = false;
						break;
					case ChartType.LineChart:
						chartLayer = new LineLayer(component, this);
						
						legendLayer = new DiscreteColorLegendLayer(component, this);
						Is3D = false;
						break;
					case ChartType.PieChart:
						chartLayer = new PieLayer(component, this);
						
						legendLayer = new DiscreteColorLegendLayer(component, this);
						enableGridChart = false;
						Is3D = false;
						break;
					case ChartType.BubbleChart: 
						chartLayer = new BubbleLayer(component, this);
						legendLayer = new IconLegendLayer(component, this);
						Is3D = false;
						break;
					case ChartType.ScatterChart: 
						chartLayer = new ScatterLayer(component, this);
						legendLayer = new IconLegendLayer(component, this);
						Is3D = false;
						break;
					case ChartType.HeatMapChart: 
						chartLayer = new HeatMapLayer(component, this);
						legendLayer = new IconLegendLayer(component, this);
						Is3D = false;
						break;
					// Bar types run their values along X, so X and X2 get the numeric format and
					// Y, Z and their secondaries get item labels; the column-style 3D cases below
					// swap the X and Y formats.
					case ChartType.BarChart3D :
						chartLayer = new Bar3DLayer(component, this);
						
						legendLayer = new DiscreteColorLegendLayer(component, this);

						Is3D = true;
						alpha = 255;

						enableGridChart = false;
						// The default bar3d axes appearance has changed, so we need to set the new appearance as well.
						this.Is3DNew = true;
						// Format strings are written only when the type really changes, for
						// example switching from ColumnChart to BarChart3D, not when BarChart3D is
						// assigned twice.
						if (oldChartType != Shared.Styles.ChartType.BarChart3D)
						{
							xAxis.Labels.ItemFormatString = "<DATA_VALUE:00.##>";
							yAxis.Labels.ItemFormatString = "<ITEM_LABEL>";
							zAxis.Labels.ItemFormatString = "<ITEM_LABEL>";
							x2Axis.Labels.ItemFormatString = "<DATA_VALUE:00.##>";
							y2Axis.Labels.ItemFormatString = "<ITEM_LABEL>";
							z2Axis.Labels.ItemFormatString = "<ITEM_LABEL>";
						}
						break;
					case ChartType.ColumnChart3D :
						chartLayer = new Column3DLayer(component, this);
						
						legendLayer = new DiscreteColorLegendLayer(component, this);

						Is3D = true;
						alpha = 255;

						enableGridChart = false;
						// The default bar3d axes appearance has changed, so we need to set the new appearance as well.
						this.Is3DNew = true;
						if (oldChartType != Shared.Styles.ChartType.ColumnChart3D)
						{
							xAxis.Labels.ItemFormatString = "<ITEM_LABEL>";
							yAxis.Labels.ItemFormatString = "<DATA_VALUE:00.##>";
							zAxis.Labels.ItemFormatString = "<ITEM_LABEL>";
							x2Axis.Labels.ItemFormatString = "<ITEM_LABEL>";
							y2Axis.Labels.ItemFormatString = "<DATA_VALUE:00.##>";
							z2Axis.Labels.ItemFormatString = "<ITEM_LABEL>";
						}
						break;
					case ChartType.AreaChart3D:
						chartLayer = new Area3DLayer(component, this);
						
						legendLayer = new DiscreteColorLegendLayer(component, this);

						Is3D = true;
						alpha = 255;

						enableGridChart = false;
						// The default bar3d axes appearance has changed, so we need to set the new appearance as well.
						this.Is3DNew = true;
						if (oldChartType != Shared.Styles.ChartType.AreaChart3D)
						{
							xAxis.Labels.ItemFormatString = "<ITEM_LABEL>";
							yAxis.Labels.ItemFormatString = "<DATA_VALUE:00.##>";
							zAxis.Labels.ItemFormatString = "<ITEM_LABEL>";
							x2Axis.Labels.ItemFormatString = "<ITEM_LABEL>";
							y2Axis.Labels.ItemFormatString = "<DATA_VALUE:00.##>";
							z2Axis.Labels.ItemFormatString = "<ITEM_LABEL>";
						}
						break;
					case ChartType.LineChart3D:
						chartLayer = new Line3DLayer(component, this);
						
						legendLayer = new DiscreteColorLegendLayer(component, this);
						
						Is3D = true;
						alpha = 255;
						
						enableGridChart = false;
						// The default bar3d axes appearance has changed, so we need to set the new appearance as well.
						this.Is3DNew = true;
						if (oldChartType != Shared.Styles.ChartType.LineChart3D)
						{
							xAxis.Labels.ItemFormatString = "<ITEM_LABEL>";
							yAxis.Labels.ItemFormatString = "<DATA_VALUE:00.##>";
							zAxis.Labels.ItemFormatString = "<ITEM_LABEL>";
							x2Axis.Labels.ItemFormatString = "<ITEM_LABEL>";
							y2Axis.Labels.ItemFormatString = "<DATA_VALUE:00.##>";
							z2Axis.Labels.ItemFormatString = "<ITEM_LABEL>";
						}
						break;
					case ChartType.HeatMapChart3D: 
						chartLayer = new Heatmap3DLayer(component, this);
						legendLayer = new IconLegendLayer(component, this);
						Is3D = true;
						alpha = 255;

						enableGridChart = false;
						// The default bar3d axes appearance has changed, so we need to set the new appearance as well.
						this.Is3DNew = true;
						if (oldChartType != Shared.Styles.ChartType.HeatMapChart3D)
						{
							xAxis.Labels.ItemFormatString = "<ITEM_LABEL>";
							yAxis.Labels.ItemFormatString = "<DATA_VALUE:00.##>";
							zAxis.Labels.ItemFormatString = "<ITEM_LABEL>";
							x2Axis.Labels.ItemFormatString = "<ITEM_LABEL>";
							y2Axis.Labels.ItemFormatString = "<DATA_VALUE:00.##>";
							z2Axis.Labels.ItemFormatString = "<ITEM_LABEL>";
						}

						break;
					// 3D pie uses the newer 3D flag but has no axes to reformat.
					case ChartType.PieChart3D:
						chartLayer = new Pie3DLayer(component, this);
						
						legendLayer = new DiscreteColorLegendLayer(component, this);

						Is3D = true;
						alpha = 255;
						Is3DNew = true;

						enableGridChart = false;
						break;
					case ChartType.CandleChart:
						chartLayer = new CandleLayer(component, this);

						// Candle charts use their own legend layer type instead of the discrete
						// color legend.
						legendLayer = new CandleLegendLayer(component, this);
						Is3D = false;
						break;
					case ChartType.StackBarChart :
						chartLayer = new BarLayer(component, this);
						
						legendLayer = new DiscreteColorLegendLayer(component, this);

						// Stacked types reuse the unstacked layer class with Stacked turned on.
						chartLayer.Stacked = true;
						Is3D = false;
						break;
					case ChartType.StackColumnChart :
						chartLayer = new ColumnLayer(component, this);
						chartLayer.Stacked = true;
						legendLayer = new DiscreteColorLegendLayer(component, this);

						Is3D = false;
						break;
					case ChartType.Stack3DColumnChart :
						chartLayer = new Column3DLayer(component, this);
						chartLayer.Stacked = true;
						legendLayer = new DiscreteColorLegendLayer(component, this);

						Is3D = true;
						alpha = 255;

						enableGridChart = false;
						// The default bar3d axes appearance has changed, so we need to set the new appearance as well.
						this.Is3DNew = true;
						if (oldChartType != Shared.Styles.ChartType.Stack3DColumnChart)
						{
							xAxis.Labels.ItemFormatString = "<ITEM_LABEL>";
							yAxis.Labels.ItemFormatString = "<DATA_VALUE:00.##>";
							zAxis.Labels.ItemFormatString = "<ITEM_LABEL>";
							x2Axis.Labels.ItemFormatString = "<ITEM_LABEL>";
							y2Axis.Labels.ItemFormatString = "<DATA_VALUE:00.##>";
							z2Axis.Labels.ItemFormatString = "<ITEM_LABEL>";
						}
						break;
					case ChartType.Stack3DBarChart:
						chartLayer = new Bar3DLayer(component, this);
						chartLayer.Stacked = true;
						
						legendLayer = new DiscreteColorLegendLayer(component, this);

						Is3D = true;
						alpha = 255;

						enableGridChart = false;
						// The default bar3d axes appearance has changed, so we need to set the new appearance as well.
						this.Is3DNew = true;
						if (oldChartType != Shared.Styles.ChartType.Stack3DBarChart)
						{
							xAxis.Labels.ItemFormatString = "<DATA_VALUE:00.##>";
							yAxis.Labels.ItemFormatString = "<ITEM_LABEL>";
							zAxis.Labels.ItemFormatString = "<ITEM_LABEL>";
							x2Axis.Labels.ItemFormatString = "<DATA_VALUE:00.##>";
							y2Axis.Labels.ItemFormatString = "<ITEM_LABEL>";
							z2Axis.Labels.ItemFormatString = "<ITEM_LABEL>";
						}
						break;
					case ChartType.StackAreaChart  :
						chartLayer = new AreaLayer(component, this);
						
						legendLayer = new DiscreteColorLegendLayer(component, this);

						Is3D = false;
						enableGridChart = true;
						chartLayer.Stacked = true;
						break;
					case ChartType.StackLineChart:
						chartLayer = new LineLayer(component, this);
						
						legendLayer = new DiscreteColorLegendLayer(component, this);

						Is3D = false;
						enableGridChart = true;
						chartLayer.Stacked = true;
						break;
					case ChartType.StackSplineChart:
						chartLayer = new SplineLayer(component, this);
						
						legendLayer = new DiscreteColorLegendLayer(component, this);

						Is3D = false;
						enableGridChart = true;
						chartLayer.Stacked = true;
						break;
					case ChartType.StackSplineAreaChart:
						chartLayer = new SplineAreaLayer(component, this);
						chartLayer.Stacked = true;
						
						legendLayer = new DiscreteColorLegendLayer(component, this);

						Is3D = false;
						enableGridChart = true;
						break;
					case ChartType.RadarChart:
						chartLayer = new RadarLayer(component, this);

						legendLayer = new DiscreteColorLegendLayer(component, this);
						enableGridChart = false;
						Is3D = false;
						break;
					case ChartType.DoughnutChart:
						chartLayer = new DoughnutLayer(component, this);
						legendLayer = new DiscreteColorLegendLayer(component, this);
						enableGridChart = false;
						Is3D = false;
					break;
				case ChartType.SplineChart :
						chartLayer = new SplineLayer(component, this);

						legendLayer = new DiscreteColorLegendLayer(component, this);
						enableGridChart = true;
						Is3D = false;
						break;
					case ChartType.SplineAreaChart :
						chartLayer = new SplineAreaLayer(component, this);

						legendLayer = new DiscreteColorLegendLayer(component, this);
						enableGridChart = true;
						Is3D = false;
						break;
					// Column-line uses the column layer as the main layer and a line layer in slot
					// 0 of multipleLayers; each of them later gets its own dataset, grid and color
					// model.
					case ChartType.ColumnLineChart :
						chartLayer = new ColumnLayer(component, this);
						multipleLayers[0] = new LineLayer(component, this);
						
						legendLayer = new DiscreteColorLegendLayer(component, this);
						Is3D = false;
						break;
					// Scatter-line pairs a scatter main layer with a line layer in slot 0 and
					// starts with an icon legend.
					case ChartType.ScatterLineChart :
						chartLayer = new ScatterLayer(component, this);
						multipleLayers[0] = new LineLayer(component, this);
						
						legendLayer = new IconLegendLayer(component, this);
						Is3D = false;
						break;
					case ChartType.StepLineChart :
						chartLayer = new StepLineLayer(component, this);
						legendLayer = new DiscreteColorLegendLayer(component, this);
						Is3D = false;
						break;
					case ChartType.StepAreaChart :
						// Step area reuses the step line layer with its extra true argument.
						chartLayer = new StepLineLayer(component, this, true);
						legendLayer = new DiscreteColorLegendLayer(component, this);
						Is3D = false;
						break;
					case ChartType.GanttChart :
						chartLayer = new GanttLayer(component, this);
						legendLayer = new DiscreteColorLegendLayer(component, this);
						Is3D = false;
						break;
					case ChartType.PolarChart :
						chartLayer = new PolarLayer(component, this);
						legendLayer = new IconLegendLayer(component, this);
						Is3D = false;
						enableGridChart = false;
						break;
					case ChartType.ParetoChart :
						chartLayer = new ParetoLayer(component, this);
						legendLayer = new DiscreteColorLegendLayer(component, this);
						Is3D = false;
						enableGridChart = true;
						break;
					case ChartType.DoughnutChart3D:
						alpha = 255;
						chartLayer = new Doughnut3DLayer(component, this);
						legendLayer = new DiscreteColorLegendLayer(component, this);
						Is3D = true;
						Is3DNew = true;
						enableGridChart = false;	
						break;
					// Cylinder types reuse Column3DLayer or Bar3DLayer and select the cylinder
					// shape through Bar3DChartType.
					case ChartType.CylinderStackColumnChart3D:
						alpha = 255;
						chartLayer = new Column3DLayer(component, this);
						((Column3DLayer)chartLayer).Bar3DChartType = Bar3DChartType.CylinderStackColumn;
						legendLayer = new DiscreteColorLegendLayer(component, this);
						Is3D = true;
						// The default bar3d axes appearance has changed, so we need to set the new appearance as well.
						this.Is3DNew = true;
						enableGridChart = false;
						chartLayer.Stacked = true;
						if (oldChartType != Shared.Styles.ChartType.CylinderStackColumnChart3D)
						{
							xAxis.Labels.ItemFormatString = "<ITEM_LABEL>";
							yAxis.Labels.ItemFormatString = "<DATA_VALUE:00.##>";
							zAxis.Labels.ItemFormatString = "<ITEM_LABEL>";
							x2Axis.Labels.ItemFormatString = "<ITEM_LABEL>";
							y2Axis.Labels.ItemFormatString = "<DATA_VALUE:00.##>";
							z2Axis.Labels.ItemFormatString = "<ITEM_LABEL>";
						}
						break;
					case ChartType.CylinderStackBarChart3D:
						alpha = 255;
						chartLayer = new Bar3DLayer(component, this);
						((Bar3DLayer)chartLayer).Bar3DChartType = Bar3DChartType.CylinderStackBar;
						legendLayer = new DiscreteColorLegendLayer(component, this);
						Is3D = true;
						// The default bar3d axes appearance has changed, so we need to set the new appearance as well.
						this.Is3DNew = true;
						enableGridChart = false;
						chartLayer.Stacked = true;
						if (oldChartType != Shared.Styles.ChartType.CylinderStackBarChart3D)
						{
							xAxis.Labels.ItemFormatString = "<DATA_VALUE:00.##>";
							yAxis.Labels.ItemFormatString = "<ITEM_LABEL>";
							zAxis.Labels.ItemFormatString = "<ITEM_LABEL>";
							x2Axis.Labels.ItemFormatString = "<DATA_VALUE:00.##>";
							y2Axis.Labels.ItemFormatString = "<ITEM_LABEL>";
							z2Axis.Labels.ItemFormatString = "<ITEM_LABEL>";
						}
						break;
					case ChartType.CylinderColumnChart3D:
						alpha = 255;
						chartLayer = new Column3DLayer(component, this);
						((Column3DLayer)chartLayer).Bar3DChartType = Bar3DChartType.CylinderColumn;
						legendLayer = new DiscreteColorLegendLayer(component, this);
						Is3D = true;
						// The default bar3d axes appearance has changed, so we need to set the new appearance as well.
						this.Is3DNew = true;
						enableGridChart = false;
						if (oldChartType != Shared.Styles.ChartType.CylinderColumnChart3D)
						{
							xAxis.Labels.ItemFormatString = "<ITEM_LABEL>";
							yAxis.Labels.ItemFormatString = "<DATA_VALUE:00.##>";
							zAxis.Labels.ItemFormatString = "<ITEM_LABEL>";
							x2Axis.Labels.ItemFormatString = "<ITEM_LABEL>";
							y2Axis.Labels.ItemFormatString = "<DATA_VALUE:00.##>";
							z2Axis.Labels.ItemFormatString = "<ITEM_LABEL>";
						}
						break;
					case ChartType.CylinderBarChart3D:
						alpha = 255;
						chartLayer = new Bar3DLayer(component, this);
						((Bar3DLayer)chartLayer).Bar3DChartType = Bar3DChartType.CylinderBar;
						legendLayer = new DiscreteColorLegendLayer(component, this);
						Is3D = true;
						// The default bar3d axes appearance has changed, so we need to set the new appearance as well.
						this.Is3DNew = true;
						enableGridChart = false;
						if (oldChartType != Shared.Styles.ChartType.CylinderBarChart3D)
						{
							xAxis.Labels.ItemFormatString = "<DATA_VALUE:00.##>";
							yAxis.Labels.ItemFormatString = "<ITEM_LABEL>";
							zAxis.Labels.ItemFormatString = "<ITEM_LABEL>";
							x2Axis.Labels.ItemFormatString = "<DATA_VALUE:00.##>";
							y2Axis.Labels.ItemFormatString = "<ITEM_LABEL>";
							z2Axis.Labels.ItemFormatString = "<ITEM_LABEL>";
						}
						break;

					case ChartType.BoxChart:
						chartLayer = new BoxChartLayer(component, this);
						legendLayer = new DiscreteColorLegendLayer(component, this);
						Is3D = false;
						enableGridChart = true;
						break;

					case ChartType.ProbabilityChart:
						chartLayer = new ProbabilityLayer(component, this);
						legendLayer = new IconLegendLayer(component, this);
						Is3D = false;
						break;

					// 3D point and 3D bubble charts are numeric on all three axes, so all six axes
					// get the numeric format.
					case ChartType.PointChart3D:
						alpha = 255;
						chartLayer = new Point3DLayer(component, this);
						legendLayer = new IconLegendLayer(component, this);
						Is3D = true;
						// The default bar3d axes appearance has changed, so we need to set the new appearance as well.
						this.Is3DNew = true;
						enableGridChart = false;	
						if (oldChartType != Shared.Styles.ChartType.PointChart3D)
						{
							xAxis.Labels.ItemFormatString = "<DATA_VALUE:00.##>";
							yAxis.Labels.ItemFormatString = "<DATA_VALUE:00.##>";
							zAxis.Labels.ItemFormatString = "<DATA_VALUE:00.##>";
							x2Axis.Labels.ItemFormatString = "<DATA_VALUE:00.##>";
							y2Axis.Labels.ItemFormatString = "<DATA_VALUE:00.##>";
							z2Axis.Labels.ItemFormatString = "<DATA_VALUE:00.##>";
						}
						break;
					case ChartType.BubbleChart3D:
						alpha = 255;
						chartLayer = new Bubble3DLayer(component, this);
						legendLayer = new DiscreteColorLegendLayer(component, this);
						Is3D = true;
						// The default bar3d axes appearance has changed, so we need to set the new appearance as well.
						this.Is3DNew = true;
						enableGridChart = false;
						if (oldChartType != Shared.Styles.ChartType.BubbleChart3D)
						{
							xAxis.Labels.ItemFormatString = "<DATA_VALUE:00.##>";
							yAxis.Labels.ItemFormatString = "<DATA_VALUE:00.##>";
							zAxis.Labels.ItemFormatString = "<DATA_VALUE:00.##>";
							x2Axis.Labels.ItemFormatString = "<DATA_VALUE:00.##>";
							y2Axis.Labels.ItemFormatString = "<DATA_VALUE:00.##>";
							z2Axis.Labels.ItemFormatString = "<DATA_VALUE:00.##>";
						}

						break;

					// Funnel and pyramid set alpha explicitly and clear both 3D flags in one
					// statement.
					case ChartType.FunnelChart:
						alpha = 150;
						chartLayer = new FunnelLayer(component, this);
						legendLayer = new DiscreteColorLegendLayer(component, this);
						this.Is3D = this.Is3DNew = false;
						enableGridChart = false;
						break;
					case ChartType.FunnelChart3D:
						alpha = 255;
						chartLayer = new Funnel3DLayer(component, this);
						legendLayer = new DiscreteColorLegendLayer(component, this);
						Is3D = true;
						Is3DNew = true;
						enableGridChart = false;
						break;
					case ChartType.PyramidChart:
						alpha = 150;
						chartLayer = new PyramidLayer(component, this);
						legendLayer = new DiscreteColorLegendLayer(component, this);
						this.Is3D = this.Is3DNew = false;
						enableGridChart = false;
						break;
					case ChartType.PyramidChart3D:
						alpha = 255;
						chartLayer = new Pyramid3DLayer(component, this);
						legendLayer = new DiscreteColorLegendLayer(component, this);
						this.Is3D = this.Is3DNew = true;
						enableGridChart = false;
						break;
					case ChartType.ConeChart3D:
						alpha = 255;
						chartLayer = new Cone3DLayer(component, this);
						legendLayer = new DiscreteColorLegendLayer(component, this);
						this.Is3D = this.Is3DNew = true;
						enableGridChart = false;
						break;
					case ChartType.SplineChart3D:
						chartLayer = new Spline3DLayer(component,this);
						legendLayer = new DiscreteColorLegendLayer(component, this);

						Is3D = true;
						alpha = 255;

						enableGridChart = false;
						// The default bar3d axes appearance has changed, so we need to set the new appearance as well.
						this.Is3DNew = true;
						if (oldChartType != Shared.Styles.ChartType.SplineChart3D)
						{
							xAxis.Labels.ItemFormatString = "<ITEM_LABEL>";
							yAxis.Labels.ItemFormatString = "<DATA_VALUE:00.##>";
							zAxis.Labels.ItemFormatString = "<ITEM_LABEL>";
							x2Axis.Labels.ItemFormatString = "<ITEM_LABEL>";
							y2Axis.Labels.ItemFormatString = "<DATA_VALUE:00.##>";
							z2Axis.Labels.ItemFormatString = "<ITEM_LABEL>";
						}
						break;
					case ChartType.SplineAreaChart3D:
						chartLayer = new SplineArea3DLayer(component,this);
						legendLayer = new DiscreteColorLegendLayer(component, this);

						Is3D = true;
						alpha = 255;

						enableGridChart = false;
						// The default bar3d axes appearance has changed, so we need to set the new appearance as well.
						this.Is3DNew = true;
						if (oldChartType != Shared.Styles.ChartType.SplineAreaChart3D)
						{
							xAxis.Labels.ItemFormatString = "<ITEM_LABEL>";
							yAxis.Labels.ItemFormatString = "<DATA_VALUE:00.##>";
							zAxis.Labels.ItemFormatString = "<ITEM_LABEL>";
							x2Axis.Labels.ItemFormatString = "<ITEM_LABEL>";
							y2Axis.Labels.ItemFormatString = "<DATA_VALUE:00.##>";
							z2Axis.Labels.ItemFormatString = "<ITEM_LABEL>";
						}
						break;
					// The histogram grid is made visible directly, and enableGridChart stays true,
					// so SetVisible below also shows it.
					case ChartType.HistogramChart:
						chartLayer = new HistogramLayer(component, this);
						legendLayer = new DiscreteColorLegendLayer(component, this);
						Is3D = false;
						gridLayer.Visible = true;// It should be visible for HistogramChart
						break;
					

					case ChartType.TreeMapChart:
						chartLayer = new TreeMapLayer(component, this);
						legendLayer = new TreeMapLegendLayer(component, this);
						enableGridChart = false;
						Is3D = false;
						break;

					// Any type without its own case, including Composite, gets a column layer and
					// keeps the legend it had.
					default  :
						chartLayer = new ColumnLayer(component, this);
						Is3D = false;
						break;
				}
				// Example: switching from ColumnChart to ColumnChart3D writes AlphaLevel 255, and
				// switching back writes 150.
				ColorAppearance color = component.GetChartAppearance(ChartAppearanceTypes.Color) as ColorAppearance;
				if (color != null)
				{
					// Store current bool and restore it later.
					bool isDirty = color.GetNoUpdate();

					color.SetNoUpdate(true);
					color.AlphaLevel = alpha;
					// Restoring the saved state, rather than always re-enabling updates, leaves
					// the appearance exactly as the caller had it.
					color.SetNoUpdate(isDirty);
				}
				if (colorModel as Core.ColorModel.SimpleColorModel != null)
				{
					((Core.ColorModel.SimpleColorModel)colorModel).SetColorByRow(alignGridByColumn);
				}
				// Only in design mode is the demo data rebuilt for the new type, since demo shapes
				// differ per type (candle data, Gantt table, box sets); at run time the existing
				// data is kept.
				if (component.IsDesignMode())
				{
					CreateDemoData();
				}
				// Gantt data must be converted before SetDataIntoLayers hands it to the new Gantt
				// layer.
				if (ChartType == ChartType.GanttChart)
				{
					SetDataIntoGanttChart();
				}
				SetDataIntoLayers(data);
				// Only the grid for the current dimension receives the new type and visibility;
				// the other keeps its previous settings.
				if (Is3D)
				{
					threeDGridLayer.SetChartType(chartType);
					threeDGridLayer.SetVisible(enableGridChart);
				}
				else
				{
					gridLayer.SetChartType(chartType);
					gridLayer.SetVisible(enableGridChart);
				}

				// New layers start without the shared model, so it is pushed to the chart layer,
				// user layers, the second layer and the legend.
				chartLayer.SetColorModel(colorModel);

				if (layerHashTable != null)
				{
					foreach (object key	in layerHashTable.Keys)
					{
						((ILayer)layerHashTable[key]).ChartColorModel = colorModel;
					}
				}
				// The second layer exists only for these two types, so it is the only one that
				// needs the model here.
				if (ChartType == ChartType.ColumnLineChart || ChartType == Shared.Styles.ChartType.ScatterLineChart)
				{
					if (multipleLayers[0] != null)
					{
						multipleLayers[0].SetColorModel(colorModel);						
					}
				}

				legendLayer.SetColorModel(colorModel);
				// The legend is told which chart layer it describes after its color model is set.
				legendLayer.SetChart(chartLayer);
				
				// Lays out the new layers using the stored size; during construction both values
				// are still 0.
				SetSize(componentWidth, componentHeight);
				// Paths are set last because the chart and legend layers are new objects and their
				// paths depend on Is3D.
				SetPathInLayers();				
			}
		}

		/// <summary>
		/// Returns the current data object used by the ChartCore.
		/// </summary>
		public IChartData GetCurrentDataRef()
		{
			// Returns the field itself, so the caller sees later replacements only by calling
			// again.
			return data;
		}

		/// <summary>
		/// Returns the current multiple data objects used by the ChartCore.
		/// </summary>
		/// <returns></returns>
		public IChartData[] GetCurrentMultipleDataRef()
		{
			// Returns the shared array: slot 0 holds the column or scatter dataset and slot 1 the
			// line dataset of a combined chart, and SetupDataModel and the ChartType setter empty
			// it in place.
			return multipleData;
		}


		/// <summary>
		/// The SceneGraph representing the last calculation via DrawChart();
		/// </summary>
		public SceneGraph SceneGraph
		{
			get
			{
				// Always the working scene used by DrawChart and hit testing, not BaseScene or
				// ScrollScene.
				return sceneGraph;
			}
		}

		/// <summary>
		/// Whether or not the Chart needs to be rendered. Commonly cached layers are stored in the References.
		/// </summary>
		public bool Dirty
		{
			get
			{
				// Cleared at the start of a draw and set by ResizeAllLayers, Invalidate or a
				// caller; while false both draw methods return at once.
				return dirty;
			}
			set
			{
				dirty = value;
			}
		}

		/// <summary>
		/// Binds the data in this chart with that for the legend. Call if data changes after ResizeAllLayers is called.
		/// Defaults to resizing all layers to accommodate data.
		/// </summary>
		/// <param name="chartTypeData">specified which chart type to bind data to.</param>
		private void SetDataIntoLegendForScatterLine(ChartTypeData chartTypeData)
		{
			// Uses the title layer's inner bounds as the legend's outer area and lets the legend
			// compute its own bounds again.
			SetDataIntoLegendForScatterLine(chartTypeData, titleLayer.GetInnerBounds(), true);
		}

		/// <summary>
		/// Binds the data in this chart with that for the legend. Call if data changes after ResizeAllLayers is called.
		/// Preserves the size of the passed in outerBounds and doesn't resize all layers to accommodate data, the bounds
		/// get reset for the legend if specified to do so.
		/// </summary>
		/// <param name="chartTypeData">specified which chart type to bind data to.</param>
		/// <param name="outerBounds">The outer bounds of the title layer.</param>
		/// <param name="reCalculateBoundsAfter">Whether to reset the legend bounds or not</param>
		private void SetDataIntoLegendForScatterLine(ChartTypeData chartTypeData, Rectangle outerBounds, bool reCalculateBoundsAfter)
		{
			// Checks run in order: bound scatter data, bound line data, split association, then
			// unbound line or scatter falling back to the main data. Each matching branch creates
			// a new legend object, so settings applied to the previous legendLayer are lost; if no
			// branch matches, legendLayer is left unchanged.
			if (multipleData != null && multipleData[0] != null &&
				chartTypeData == ChartTypeData.ScatterData)
			{
				legendLayer = new IconLegendLayer(component, this);
				legendLayer.SetBounds(outerBounds, reCalculateBoundsAfter);
				legendLayer.SetColorModel(colorModel);
				legendLayer.SetChart(chartLayer);
				legendLayer.SetData(multipleData[0]);
			}
			else if (multipleData != null && multipleData[1] != null &&
				chartTypeData == ChartTypeData.LineData)
			{
				legendLayer = new DiscreteColorLegendLayer(component, this);
				legendLayer.SetBounds(outerBounds, reCalculateBoundsAfter);
				legendLayer.SetColorModel(colorModel);
				legendLayer.SetChart(multipleLayers[0]);
				legendLayer.SetData(multipleData[1]);
			}
			else if (chartTypeData == ChartTypeData.SplitData)
			{
				// Split case: with both datasets present the legend shows the scatter layer with
				// slot 0 data; with only slot 0 it shows the line layer with the main data; with
				// neither it shows the scatter layer with the main data.
				if (multipleData != null && multipleData[0] != null && multipleData[1] != null)
				{
					legendLayer = new IconLegendLayer(component, this);
					legendLayer.SetChart(chartLayer);
					legendLayer.SetData(multipleData[0]);
				}
				else if (multipleData != null && multipleData[0] != null)
				{
					legendLayer = new DiscreteColorLegendLayer(component, this);
					legendLayer.SetChart(multipleLayers[0]);
					legendLayer.SetData(data);
				}
				else 
				{
					legendLayer = new IconLegendLayer(component, this);
					legendLayer.SetChart(chartLayer);
					legendLayer.SetData(data);
				}
				
				// In the split case bounds are applied after chart and data are bound, while the
				// first two branches set bounds first.
				legendLayer.SetBounds(outerBounds, reCalculateBoundsAfter);
				legendLayer.SetColorModel(colorModel);
			}
			else if (chartTypeData == ChartTypeData.LineData)
			{
				legendLayer = new DiscreteColorLegendLayer(component, this);
				legendLayer.SetChart(multipleLayers[0]);
				legendLayer.SetData(data);
				legendLayer.SetBounds(outerBounds, reCalculateBoundsAfter);
				legendLayer.SetColorModel(colorModel);
			}
			else if (chartTypeData == ChartTypeData.ScatterData)
			{
				legendLayer = new IconLegendLayer(component, this);
				legendLayer.SetChart(chartLayer);
				legendLayer.SetData(data);
				legendLayer.SetBounds(outerBounds, reCalculateBoundsAfter);
				legendLayer.SetColorModel(colorModel);
			}
		}

		/// <summary>
		/// Binds the data in this chart with that for the legend. Call if data changes after ResizeAllLayers is called.
		/// </summary>
		/// <param name="chartTypeData">specified which chart type to bind data to.</param>
		private void SetDataIntoLegendForColumnLine(ChartTypeData chartTypeData)
		{
			// Unlike the scatter-line version, the existing legend object is kept and only
			// rebound; a split association is treated like column data when the column dataset
			// exists.
			if (multipleData != null && multipleData[0] != null &&
				(chartTypeData == ChartTypeData.ColumnData || chartTypeData == ChartTypeData.SplitData))
			{
				legendLayer.SetChart(chartLayer);
				legendLayer.SetData(multipleData[0]);
			}
			else if (multipleData != null && multipleData[1] != null &&
				chartTypeData == ChartTypeData.LineData)
			{
				legendLayer.SetChart(multipleLayers[0]);
				legendLayer.SetData(multipleData[1]);
			}
			else
			{
				// Fallback covers unbound datasets and any association without a match, binding
				// the main layer to the main data.
				legendLayer.SetChart(chartLayer);
				legendLayer.SetData(data);
			}
		}

		private void setDataIntoLegendForMultipleCharts(ChartTypeData chartTypeData)
		{
			// Every type other than ScatterLineChart goes to the column-line version, so callers
			// must only use this for the two combined types.
			if (ChartType == Shared.Styles.ChartType.ScatterLineChart)
			{
				SetDataIntoLegendForScatterLine(chartTypeData);
			}
			else
			{
				SetDataIntoLegendForColumnLine(chartTypeData);
			}
		}

		/// <summary>
		/// Sets the data into all requisite active layers. ( By default all layers with a legend layer reference used in toolTip.)
		/// </summary>
		/// <param name="data">The ChartData representing a complete or partial view of the data set based on the filters.</param>
		protected void SetDataIntoLayers(IChartData data)
		{
			// For the combined types the main layer is not given the main data here; the setup
			// helpers or the design-time branch below give each layer its own dataset.
			if (Shared.Styles.ChartType.ColumnLineChart != ChartType &&
				Shared.Styles.ChartType.ScatterLineChart != ChartType)
			{
				chartLayer.SetData(data);
			}
			// Default Layer should always be set by this method but user layers are set on a layer by layer hash basis.
			if (layerHashTable != null)
			{
				foreach (object key in layerHashTable.Keys)
				{
					((ILayer)layerHashTable[key]).ChartData = data;
				}
			}

			// The legend data association is read on every call, so changing it takes effect the
			// next time data is handed out.
			ChartTypeData chartData = ((LegendAppearance)component.GetChartAppearance(ChartAppearanceTypes.Legend)).DataAssociation;
			if (Shared.Styles.ChartType.ColumnLineChart == ChartType ||
				Shared.Styles.ChartType.ScatterLineChart == ChartType)
			{
				setDataIntoLegendForMultipleCharts(chartData);
			}
			else if (chartType == Shared.Styles.ChartType.HistogramChart)
			{
				((HistogramLayer)chartLayer).InitializeChartData();
				// Histogram legends and color models use the binned data produced by
				// InitializeChartData instead of the raw values.
				legendLayer.SetData(((HistogramLayer)chartLayer).HistogramData);
			}
			else
			{
				legendLayer.SetData(data);
			}
			if (chartType == Shared.Styles.ChartType.HistogramChart)
			{
				colorModel.SetData((((HistogramLayer)chartLayer).HistogramData));
			}
			else
			{
				colorModel.SetData(data);
			}
			// The 2D grid always gets the main data, even for histograms and 3D types.
			gridLayer.SetData(data);
			if (Shared.Styles.ChartType.ColumnLineChart == ChartType ||
				Shared.Styles.ChartType.ScatterLineChart == ChartType)
			{
				// At design time each of the two layers gets its own demo data.
				if (component.IsDesignMode())
				{
					// At design time both layers receive the demo datasets that CreateDemoData put
					// in slots 0 and 1; at run time the setup helpers do this.
					if (chartLayer != null)
					{
						chartLayer.SetData(multipleData[0]);
					}
					if (multipleLayers[0] != null)
					{
						multipleLayers[0].SetData(multipleData[1]);
					}
				}
				// Combined types pass the whole slot array to the grid; every other type passes
				// null so no dataset from an earlier type stays attached.
				gridLayer.SetOptionalData(multipleData);
			}
			else
			{
				gridLayer.SetOptionalData(null);
			}
			threeDGridLayer.SetData(data);
			// Adornments are cleared every time data is handed out, so anything added to that
			// layer is dropped on a data change.
			adornLayer.Clear();
		}

		/// <summary>
		/// Gets the reference to currently active chart layer. ( The default layer always used when rendering the Chart)
		/// </summary>
		/// <returns>Reference to the currently active chartlayer.</returns>
		public ChartLayer GetChartLayer()
		{
			return chartLayer;
		}
		/// <summary>
		/// Gets the reference to the Title layer ( top layer in series )
		/// </summary>
		/// <returns>Reference to the Title Layer</returns>
		public TitleLayer GetTitleLayer()
		{
			return titleLayer;
		}

		/// <summary>
		/// Gets the reference to the internal Drill layer.
		/// </summary>
		/// <returns>Reference to the internal Drill layer.</returns>
		public DrillLayer GetDrillLayer()
		{
			return drillLayer;
		}
		
		/// <summary>
		/// Gets the reference to the Border layer.
		/// </summary>
		/// <returns>Reference to the currently active Border Layer.</returns>
		public BorderLayer GetBorderLayer()
		{
			return borderLayer;
		}
		/// <summary>
		/// Gets the reference to the currently active GridLayer. This will not be null, but the grid may not be visible depending on chart type.
		/// </summary>
		/// <returns>Reference to the currently active GridLayer.</returns>
		public ILayer GetGridLayer()
		{
			// Returns the grid matching Is3D; the other grid still exists but is neither laid out
			// nor drawn.
			if (Is3D)
			{
				return threeDGridLayer;
			}
			return gridLayer;
			
		}
		/// <summary>
		/// Gets the reference to the ThreeDGridLayer being utilized.
		/// </summary>
		/// <returns>Reference to the currently active ThreeDGridLayer.</returns>
		public ThreeDGridLayer GetGrid3DLayer()
		{
			return threeDGridLayer;
		}

		/// <summary>
		/// Gets the reference to the currently active Legend Layer. This may not be visible based on the states of the legend.
		/// </summary>
		/// <returns>Reference to the currently active Legend Layer.</returns>
		public LegendLayer GetLegendLayer()
		{
			return legendLayer;
		}

		/// <summary>
		/// Gets the reference to the internal AdornmentLayer (above all graphics before skin layer)
		/// </summary>
		/// <returns>Returns the references to the currently active Adornment layer.</returns>
		public AdornmentLayer GetAdornmentLayer()
		{
			return adornLayer;
		}

		/// <summary>
		/// Gets the reference to the current IColorModel.
		/// </summary>
		/// <returns>Reference to the currently active IColorModel.</returns>
		public IColorModel GetIColorModel()
		{
			return colorModel;
		}
		/// <summary>
		/// Sets the size of the entire visualization to draw ( for 2D charts phasein and out during mode switches )
		/// </summary>
		/// <param name="width">The width in pixels.</param>
		/// <param name="height">The height in pixels.</param>
		public void SetSize(int width, int height)
		{
			// Public entry point: resizes the legend and makes the following layers account for
			// it, via SetSize(w, h, true, true).
			SetSize(width, height, true);
		}

		private void SetSize(int width, int height, bool includeLegend)
		{
			SetSize(width, height, includeLegend, includeLegend);
		}

		/// <summary>
		/// Overloaded SetSizeMethod.
		/// </summary>
		/// <param name="width">The width of the control (Not including border).</param>
		/// <param name="height">The height of the control (Not including border).</param>
		/// <param name="resizeLegend">Whether or not the control should resize the legend Layer.</param>
		/// <param name="accountForLegendSize">Only has effect if resizeLegend is false. Whether or not to resize FOLLOWING layers consequential to legend being pushed back.</param>
		private void SetSize(int width, int height, bool resizeLegend, bool accountForLegendSize)
		{
			// The stored size is reused later by the ChartType setter and DrawChartWeb, so the
			// most recent call decides their layout.
			componentWidth = width;
			componentHeight = height;

			ResizeAllLayers(resizeLegend, accountForLegendSize);
		}

        private void SetPathInLayers()
		{
			// Dotted paths mirror the nesting of bounds; drill stays at the top level so
			// primitives from it can be recognized by the "Drill" text in their path.
			borderLayer.Path = "Border";
			titleLayer.Path = "Border.Title";
			legendLayer.Path = "Border.Title.Legend";
			drillLayer.Path = "Drill";
			// The grid and chart paths depend on Is3D, so this must run after the ChartType setter
			// has decided that flag.
			if (Is3D)
			{				
				threeDGridLayer.Path = "Border.Title.Grid3D";
				chartLayer.Path = threeDGridLayer.Path + ".Chart";
				adornLayer.Path = threeDGridLayer.Path + ".Chart.Adorn";
			}
			else
			{
				gridLayer.Path = "Border.Title.Grid";
				chartLayer.Path = gridLayer.Path + ".Chart";
				adornLayer.Path = chartLayer.Path + ".Chart.Adorn";
			}
		}

		/// <summary>
		/// Resizes all graphical layers instantaneously based on width and height of control.
		/// </summary>
		public void ResizeAllLayers()
		{
			// Lays out again with the legend resized and accounted for.
			ResizeAllLayers(true);
		}

		private void ResizeAllLayers(bool includeLegend)
		{
			ResizeAllLayers(includeLegend, includeLegend);
		}

		/// <summary>
		/// Overloaded method of  ResizeAllLayers.
		/// </summary>
		/// <param name="resizeLegend">Whether or not the LegendLayer Size should be altered.</param>
		/// <param name="accountForLegendSize">Whether or not subsequent layers need to take into account the space usage of the Legend. Has no effect if resizeLegend is true.</param>
		private void ResizeAllLayers(bool resizeLegend, bool accountForLegendSize)
		{
			// Any relayout marks the scene stale so the next draw call rebuilds it.
			dirty = true;
			
			// Bounds nest from the outside in: each layer's inner bounds become the outer bounds
			// of the next, border then title then legend then grid then chart.
			borderLayer.SetBounds(0, 0, componentWidth, componentHeight);
			Rectangle chartAvailBounds = borderLayer.GetInnerBounds();

			titleLayer.SetBounds(chartAvailBounds);
			chartAvailBounds = titleLayer.GetInnerBounds();
			// Pie charts get 5 more pixels on every side; for example (10,10,100,80) becomes
			// (5,5,110,90).
			if (chartType == ChartType.PieChart)
				chartAvailBounds.Inflate(5,5);
			

			// Let Any Other layers that needs to resize legend layer
			if (legendLayer.IsVisible())
			{	
				
				// Both rectangles start as the available area; without a legend resize,
				// CalculateBounds works on these copies by reference using the legend location and
				// span percentage, and the legend layer itself is not moved.
				Rectangle reserveBounds = chartAvailBounds;
				Rectangle orgLegendBounds = chartAvailBounds;
				if (resizeLegend)
				{
					legendLayer.SetBounds(chartAvailBounds);
					reserveBounds = legendLayer.GetInnerBounds();
				}
				else
				{
					LegendAppearance legendApp = (LegendAppearance)legendLayer.GetAppearance();
					LegendLayer.CalculateBounds(ref reserveBounds, ref orgLegendBounds, legendApp.Location, legendApp.SpanPercentage);
				}
				// Only then does the chart area shrink to what the legend leaves; otherwise the
				// following layers keep the full title inner area.
				if (accountForLegendSize)
				{
					chartAvailBounds = reserveBounds;
				}
			}
			if (Is3D)
			{
				// An invisible 3D grid leaves the whole remaining area to the chart layer.
				if (threeDGridLayer.IsVisible())
				{
					threeDGridLayer.SetBounds(chartAvailBounds);
					chartAvailBounds = threeDGridLayer.GetInnerBounds();
				}
			}
			else
			{
				// Since ( chartLayer.GetInnerBounds()) depends on the grid bounds
				// I cannot move the data setting to mouse events, so let's live with it
				if (gridLayer.IsVisible())
				{
					// The chart layer gets the grid's inner bounds, so the grid must be sized
					// first.
					gridLayer.SetBounds(chartAvailBounds);
					chartAvailBounds = gridLayer.GetInnerBounds();	
					
					Infragistics.UltraChart.Shared.Styles.ChartTypeData chartData = ((LegendAppearance)component.GetChartAppearance(ChartAppearanceTypes.Legend)).DataAssociation;
					// For combined types while resizing the legend, the association decides which
					// dataset it shows; in every other case, combined types included, the legend
					// gets the main data again.
					if (resizeLegend &&
						(Shared.Styles.ChartType.ColumnLineChart == ChartType ||
						Shared.Styles.ChartType.ScatterLineChart == ChartType))
					{
						setDataIntoLegendForMultipleCharts(chartData);
					}
					else
					{
						legendLayer.SetData(data);
					}
				
				}
			}

			// The chart layer, every user layer and the drill layer share the same area; user
			// layers get OuterBound assigned directly.
			chartLayer.SetBounds(chartAvailBounds);
			if (layerHashTable != null)
			{
				foreach (object key in layerHashTable.Keys)
				{
					((ILayer)layerHashTable[key]).OuterBound = chartAvailBounds;

				}
			}

			drillLayer.SetBounds(chartAvailBounds);
			if (Shared.Styles.ChartType.ColumnLineChart == ChartType ||
				Shared.Styles.ChartType.ScatterLineChart == ChartType)
			{
				// The second layer exists for these two types because the ChartType setter created
				// it, and it takes the same area as the main layer.
				multipleLayers[0].SetBounds(chartAvailBounds);
			}
			
			switch (ChartType)
			{
				// Composite charts let adornments cover the whole component and clip them to that
				// area.
				case Shared.Styles.ChartType.Composite :
					// we do not destroy the Adorn Layer for the composite layer.
					adornLayer.SetBounds(borderLayer.OuterBound);
					adornLayer.ClipBounds = adornLayer.OuterBound;
					break;
				// Other types give adornments the chart area grown by 2 pixels per side, for
				// example (40,30,200,100) becomes (38,28,204,104).
				default:
					// we do not destroy the Adorn Layer for the main graph too
					adornLayer.SetBounds(Rectangle.Inflate(chartAvailBounds, 2, 2));
					break;
			}
		}

		/// <summary>
		/// Setup dummy test data for existing data types.
		/// </summary>
		protected void CreateDemoData()
		{
			// Type auto-detection is turned off whenever any axis is logarithmic, and the flag is
			// passed to every generated dataset and to the final filter.
			bool autoDetectType = !HasLogarithmicAxis();
            
			DataAppearance itemData = (DataAppearance)component.GetChartAppearance(ChartAppearanceTypes.Data);
           
            // At run time an assigned data source suppresses demo data and leaves data and the
            // slots unchanged; at design time demo data is still built, since SetupDataModel falls
            // back to it.
            if (itemData.DataSource != null && !component.IsDesignMode())
            {
               return; // No Dummy data because of the existing data source
            }
			IChartData data2 = null;
			IChartData data3 = null;
			// Reads the field, so the demo shape follows the type already assigned; the ChartType
			// setter calls this only after replacing the chart layer.
			ChartType type = chartType;
			switch (type)
			{
				case ChartType.ColumnChart :
				case ChartType.BarChart :
					// Random.Next(100, 500) returns 100 through 499, since the upper bound is
					// exclusive.
					this.data = new ChartDemoData(3, 4, 1, RANDOM.Next(100, 500), false, autoDetectType);
					break;
				case ChartType.AreaChart :
				case ChartType.SplineAreaChart :
				case ChartType.StackAreaChart :
				case ChartType.StackSplineAreaChart :
					// Area types use a date-based demo table (7 when rows and columns are swapped,
					// otherwise 6) unless the layer's appearance treats dates as strings; a
					// missing layer or a different appearance type falls back to generated data.
					if (chartLayer != null)
					{
						AreaChartAppearance appearance = chartLayer.GetAppearance() as AreaChartAppearance;
						if (appearance != null && !appearance.TreatDateTimeAsString)
						{
							if(((DataAppearance)component.GetChartAppearance (ChartAppearanceTypes.Data)).SwapRowsAndColumns)
								this.data = new DataTableToChartAdapter(DemoTable.Table(7));
							else
								this.data = new DataTableToChartAdapter(DemoTable.Table(6));
						}
						else
						{
							this.data = new ChartDemoData(3, 4, 1, RANDOM.Next(100, 500), false, autoDetectType);
						}
					}
					else
						this.data = new ChartDemoData(3, 4, 1, RANDOM.Next(100, 500), false, autoDetectType);
					break;
				case ChartType.LineChart:
				case ChartType.SplineChart:
				case ChartType.StackLineChart:
				case ChartType.StackSplineChart:
					if (chartLayer != null)
					{
						LineChartAppearance appearance = chartLayer.GetAppearance() as LineChartAppearance;
						if (appearance != null && !appearance.TreatDateTimeAsString)
						{
							if(((DataAppearance)component.GetChartAppearance (ChartAppearanceTypes.Data)).SwapRowsAndColumns)
								this.data = new DataTableToChartAdapter(DemoTable.Table(7));
							else
								this.data = new DataTableToChartAdapter(DemoTable.Table(6));
						}
						else
						{
							this.data = new ChartDemoData(3, 4, 1, RANDOM.Next(100, 500), false, autoDetectType);
						}
					}
					else
						this.data = new ChartDemoData(3, 4, 1, RANDOM.Next(100, 500), false, autoDetectType);
					break;
				case ChartType.PieChart:
				case ChartType.PieChart3D:
				case ChartType.DoughnutChart:
				case ChartType.DoughnutChart3D:
					this.data = new ChartDemoData(3, 3, 100, 500, false, autoDetectType);
					break;
				case ChartType.BubbleChart:
					this.data = new ChartDemoData( RANDOM.Next(5, 30), 5, 1, 100, false, autoDetectType);
					break;
				case ChartType.ScatterChart:
				case ChartType.ProbabilityChart:
				{
					// Scatter and probability charts get 50 rows of three values. Column 0 is 1 to
					// 4, column 1 is i+1 to i+4, and column 2 is 10 + |c0·50·sin(c1·2π/40)| +
					// 0.01; for c0 = 2, c1 = 10 the sine is 1, giving 110.01. Column 2 is never
					// below 10.01.
					double [,] arrayData = new double[50,3];
					for (int i = 0; i< 50 ;i++)
					{
						arrayData[i,0] =(Double) RANDOM.Next(1, 5);
                        
                        arrayData[i, 1] = (Double)RANDOM.Next(i + 1, i + 5);
						arrayData[i,2] = 10 + Math.Abs(arrayData[i,0] * 50 * Math.Sin(arrayData[i,1] * 2 * Math.PI / 40.0)) + .01;
					}
					
					data = new ArrayToChartAdapter(arrayData, autoDetectType);
					break;
				}
				case ChartType.HeatMapChart:
				case ChartType.HeatMapChart3D:
                    // Heat maps get a 5 or 6 square-ish grid with |50·sin(2πi/m)·cos(2πj/m)| +
                    // 0.01, m being the larger dimension; row 0 is all 0.01, so every cell stays
                    // above zero. Any exception falls back to generated data.
                    try
                    {
                        int rows = RANDOM.Next(5, 7);
                        int cols = RANDOM.Next(5, 7);
                        double[,] tempArray = new double[rows, cols];
                        for (int i = 0; i < rows; i++)
                        {
                            for (int j = 0; j < cols; j++)
                            {

                                tempArray[i, j] = Math.Abs(50.0 * Math.Sin((i * 2.0 * Math.PI) / Math.Max(cols, rows)) *
                                            Math.Cos((j * 2.0 * Math.PI) / Math.Max(cols, rows))) + .01;

                            }
                        }
                        data = new ArrayToChartAdapter(tempArray, autoDetectType);
                    }
                    catch (Exception)
                    {
                        this.data = new ChartDemoData(6, 6, RANDOM.Next(1, 99), RANDOM.Next(100, 500), false, autoDetectType);
                    }

                    break;
				case ChartType.BarChart3D:
				case ChartType.ColumnChart3D:
				case ChartType.AreaChart3D:
				case ChartType.LineChart3D:
				case ChartType.CylinderColumnChart3D:
				case ChartType.CylinderBarChart3D:
                    // This data should not be negative because cylinders don't do negative values
					this.data = new ChartDemoData(3, 5, RANDOM.Next(50, 100), RANDOM.Next(300, 500), false, autoDetectType);
					break;
				case ChartType.RadarChart:
					// Radar charts use generated data with a fixed minimum argument and a random
					// maximum.
					this.data = new ChartDemoData(3, 5, 1, RANDOM.Next(100, 500), false, autoDetectType);
					break;
				case ChartType.CandleChart:
				case ChartType.StepLineChart:
				case ChartType.StepAreaChart:
					// By default we will generate an all up trending candle chart.
					this.data = new CandleChartDemoData();
					break;
				case ChartType.StackBarChart:
				case ChartType.StackColumnChart:
				case ChartType.Stack3DColumnChart:
				case ChartType.Stack3DBarChart:
				case ChartType.CylinderStackColumnChart3D:
				case ChartType.CylinderStackBarChart3D:
					// Stacked and cylinder stacked types use generated data whose lower argument
					// is 100.
					this.data = new ChartDemoData(3, 4, 100, RANDOM.Next(300, 500), false, autoDetectType);
					break;
				case ChartType.ColumnLineChart :
					// The main data comes from demo array 0, slot 0 from array 1 (column) and slot
					// 1 from array 2 or, when the line appearance does not treat dates as strings,
					// from demo table 6.
					data = new ArrayToChartAdapter(DemoTable.DemoArray(0), autoDetectType);
					data2 = new ArrayToChartAdapter(DemoTable.DemoArray(1), autoDetectType);
					ColumnLineChartAppearance columnLineAppearance = null;
					if (component != null)
					{
						columnLineAppearance = 
							component.GetChartAppearance(ChartAppearanceTypes.ColumnLine) as ColumnLineChartAppearance;
					}
					if (columnLineAppearance != null && columnLineAppearance.Line != null && !columnLineAppearance.Line.TreatDateTimeAsString)
					{
						data3 = new DataTableToChartAdapter(DemoTable.Table(6));
					}
					else
					{
						data3 = new ArrayToChartAdapter(DemoTable.DemoArray(2), autoDetectType);
					}
					
					break;
				case ChartType.ScatterLineChart :
					// Scatter-line follows the same layout, reading the line appearance from the
					// scatter-line appearance.
					data = new ArrayToChartAdapter(DemoTable.DemoArray(0), autoDetectType);
					data2 = new ArrayToChartAdapter(DemoTable.DemoArray(1), autoDetectType);
					ScatterLineAppearance scatterLineAppearance = null;
					if (component != null)
					{
						scatterLineAppearance = 
							component.GetChartAppearance(ChartAppearanceTypes.ScatterLine) as ScatterLineAppearance;
					}
					if (scatterLineAppearance != null && scatterLineAppearance.Line != null && !scatterLineAppearance.Line.TreatDateTimeAsString)
					{
						data3 = new DataTableToChartAdapter(DemoTable.Table(6));
					}
					else
					{
						data3 = new ArrayToChartAdapter(DemoTable.DemoArray(2), autoDetectType);
					}
					
					break;
				case ChartType.GanttChart :
					// The Gantt demo table is wrapped in a filter below and turned into Gantt data
					// by SetDataIntoGanttChart.
					data = new DataTableToChartAdapter(DemoTable.Table(4));
					break;
				case ChartType.PolarChart :
					// Polar angles step by 7.2 degrees and are truncated: starting at index 0 they
					// run 0, 7, 14 … 352; with a logarithmic axis the index starts at 1, giving 7
					// … 360.
					int angleIndex;
					if (autoDetectType)
						angleIndex = 0;
					else
						angleIndex = 1;
					double [,] array = new double[50,3];
					for (int j = 0; j< 50 ;j++)
					{
						array[j,0] =(Double) RANDOM.Next(1, 5);
						array[j,1] = (int)(angleIndex * 360.0 / 50);
						// The radius uses the same sine shape as the scatter demo but with a base
						// of 30.
						array[j,2] = 30 + Math.Abs(array[j,0] * 50 * Math.Sin(array[j,1] * 2 * Math.PI / 40.0)) + .01;
						angleIndex++;
					}
					// One radius of 0 is added only when no axis is logarithmic.
					if (autoDetectType)
					{
						array[49, 2] = 0;
					}
					data = new ArrayToChartAdapter(array, autoDetectType);
					break;
				case ChartType.ParetoChart :
					this.data = new ChartDemoData(3, 4, 1, RANDOM.Next(100, 500), false, autoDetectType);
					break;
				case ChartType.BoxChart :
				{
					// Each row is a box set with five points.
					double [,] arrayData = new double[,] {  {30.0, 35.0, 40.0, 50.0, 70.0},
														{10.0, 15.0, 20.0, 30.0, 50.0},
														{50.0, 55.0, 60.0, 70.0, 90.0},
														{10.0, 15.0, 20.0, 30.0, 50.0} };

						// Each demo box row holds five ascending values, and this adapter is
						// created without the auto-detect flag.
						data = new ArrayToChartAdapter(arrayData);
				} break;

				case ChartType.PointChart3D :
					// 3D point demo data always passes false for the last argument, whatever the
					// axis types are.
					this.data = new ChartDemoData(8, 3, RANDOM.Next(50, 100), RANDOM.Next(300, 500), false, false);
					break;
				case ChartType.BubbleChart3D:
				try{
						// Fixed 7×4 table for 3D bubbles; if the adapter throws, generated data is
						// used instead.
						double [,] arrayData = new double[,]{
																{45, 50, 38, 18},
																{60, 80, 35, 4},
																{45, 50, 67, 7},
																{60, 90, 46, 2},
																{65, 50, 74, 25},
																{70, 30, 26, 7},
																{20, 34, 67, 3}
															};
						data = new ArrayToChartAdapter(arrayData, autoDetectType);
					}
					catch (Exception )
					{
						this.data = new ChartDemoData(6, 4, RANDOM.Next(1,99), RANDOM.Next(100, 500), false, autoDetectType);
					}
					break;
				case  ChartType.HistogramChart:
                {
                    // Histograms get 20 random integers from 0 to 9 as a one-dimensional array,
                    // which the histogram layer later bins.
                    int[] arrayData = new int[20];
                    for (int i = 0; i < arrayData.Length; i++)
                    {
                        arrayData[i] = RANDOM.Next(0, 10);
                    }
                    data = new ArrayToChartAdapter(arrayData);
                }
				break;

				case  ChartType.TreeMapChart:
					// Tree maps use demo table 9.
					this.data = new DataTableToChartAdapter(DemoTable.Table(9));
					break;


				default :
					// Every type without its own case gets generated data with random sizes.
					this.data = new ChartDemoData(RANDOM.Next(3, 8), RANDOM.Next(3, 15), RANDOM.Next(1, 90), RANDOM.Next(100, 500), false, autoDetectType);
					break;
			}
			// Whatever was built is wrapped in a ChartDataFilter, so later code can rely on data
			// being a filter after demo generation.
			data = new ChartDataFilter(this.data, autoDetectType);
            
			// Gantt demo data is converted right away, replacing the filter with a
			// GanttDataAdapter.
			if (ChartType == ChartType.GanttChart)
			{
				SetDataIntoGanttChart();
			}
		
			// The slots are written only when a second or third dataset was made; otherwise they
			// keep what they held, which the callers have already emptied.
			if (data2 != null)
			{
				multipleData[0] = new ChartDataFilter(data2, autoDetectType);

			}
			if (data3 != null)
			{
				multipleData[1] = new ChartDataFilter(data3, autoDetectType);

			}

		}

		/// <summary>
		/// Resets the DemoData created for the control.
		/// </summary>
		public void ResetDemoData()
		{
			// Rebuilds demo data for the current type and hands it to every layer.
			CreateDemoData();
			SetDataIntoLayers(data);
		}

		internal void InitializeLayersAndLegendsForCompositeChart()
		{
			// Turns the string keys stored on composite layer appearances into objects: first the
			// chart area, then that area's axes. DrawChart calls it for every chart type, and
			// DrawComposite calls it again.
			CompositeChartAppearance compositeChartAppearance = (CompositeChartAppearance)component.GetChartAppearance(ChartAppearanceTypes.Composite);
				ChartLayerCollection cLayers = compositeChartAppearance.ChartLayers;
				CompositeLegendCollection legends = compositeChartAppearance.Legends;
				ChartAreaCollection chartAreaCollection = compositeChartAppearance.ChartAreas;

				// Each layer appearance is bound to the component and has its series list filled
				// when one is pending.
				System.Collections.IEnumerator enumerator = ((System.Collections.IEnumerable)cLayers).GetEnumerator();
				while (enumerator.MoveNext())
				{
					ChartLayerAppearance layerAppearance =(ChartLayerAppearance)enumerator.Current;
					layerAppearance.SetComponent(component);
					if (layerAppearance.SeriesListInternal != null)
					{
						layerAppearance.PopulateSeries();
					}

					// The area key is not cleared after lookup, so the area is looked up again on
					// every call.
					if (layerAppearance.ChartAreaKeyInternal != null &&
						layerAppearance.ChartAreaKeyInternal.Length > 0)
					{
						layerAppearance.ChartArea = chartAreaCollection.FromKey(layerAppearance.ChartAreaKeyInternal);
					}

					// Axes are resolved only when an area was found, because axis keys are looked
					// up inside that area.
					if (layerAppearance.ChartArea != null)
					{
						if (layerAppearance.AxisXKeyInternal != null &&
							layerAppearance.AxisXKeyInternal.Length > 0)
						{
							layerAppearance.AxisX =
								  layerAppearance.ChartArea.Axes.FromKey(layerAppearance.AxisXKeyInternal);
							// Each axis key is cleared after its lookup, so later calls keep the
							// resolved axis instead of looking it up again.
							layerAppearance.AxisXKeyInternal = null;
						}
						if (layerAppearance.AxisYKeyInternal != null &&
							layerAppearance.AxisYKeyInternal.Length > 0)
						{
							layerAppearance.AxisY =
								layerAppearance.ChartArea.Axes.FromKey(layerAppearance.AxisYKeyInternal);
							layerAppearance.AxisYKeyInternal = null;
						}
						if (layerAppearance.AxisY2KeyInternal != null &&
							layerAppearance.AxisY2KeyInternal.Length > 0)
						{
							layerAppearance.AxisY2 =
								layerAppearance.ChartArea.Axes.FromKey(layerAppearance.AxisY2KeyInternal);
							layerAppearance.AxisY2KeyInternal = null;
						}
					}
				}

				// Legends are bound to the component and have their chart layer lists filled when
				// pending.
				foreach (CompositeLegend legend in legends)
				{
					legend.SetComponent(component);
					if (legend.ChartLayerListInternal != null)
					{
						legend.PopulateChartLayers();
					}
				}
		}

		private Rectangle CorrectChartLayerBounds(Rectangle chartLayerBounds)
		{
			// Reads the four axis appearances from the component and applies the static
			// correction.
			AxisAppearance axisYLinear = (AxisAppearance)ChartComponent.GetChartAppearance(ChartAppearanceTypes.AxisY);
			AxisAppearance axisY2Linear = (AxisAppearance)ChartComponent.GetChartAppearance(ChartAppearanceTypes.AxisY2);
			AxisAppearance axisX = (AxisAppearance)ChartComponent.GetChartAppearance(ChartAppearanceTypes.AxisX);
			AxisAppearance axisX2 = (AxisAppearance)ChartComponent.GetChartAppearance(ChartAppearanceTypes.AxisX2);

			return CorrectChartLayerBounds(chartLayerBounds, axisX, axisYLinear, axisX2, axisY2Linear);
		}

		/// <summary>
		/// Moves each edge by half the thickness of the matching visible axis line, or by a fixed
		/// pixel count when that axis is hidden. Math.Round rounds halves to even: with Y thickness
		/// 3, round(1.5) = 2, so (50,20,300,200) becomes (52,20,298,200); a hidden Y2 adds 2 back
		/// to the width and a visible X of thickness 1 rounds 0.5 to 0.
		/// </summary>
		internal static Rectangle CorrectChartLayerBounds(Rectangle chartLayerBounds, AxisAppearance axisX, AxisAppearance axisY, AxisAppearance axisX2, AxisAppearance axisY2)
		{
			if (axisY != null && axisY.Visible)
			{
                int xAdjust = (int)Math.Round(axisY.LineThickness / 2d);
				chartLayerBounds.X += xAdjust;
				chartLayerBounds.Width -= xAdjust;
			}
			else
			{
				chartLayerBounds.X += 1;
			}

			if (axisY2 != null && axisY2.Visible)
			{
                int xAdjust = (int)Math.Round(axisY2.LineThickness / 2d);
				chartLayerBounds.Width -= xAdjust;
			}
			else
			{
				chartLayerBounds.Width += 2;
			}

			// A hidden X2 axis leaves the top edge where it is, unlike the other three axes, which
			// adjust either way.
			if (axisX2 != null && axisX2.Visible)
			{
                int yAdjust = (int)Math.Round(axisX2.LineThickness / 2d);
				chartLayerBounds.Y += yAdjust;
				chartLayerBounds.Height -= yAdjust;
			}

            if (axisX != null && axisX.Visible)
            {
                int yAdjust = (int)Math.Round(axisX.LineThickness / 2d);
                chartLayerBounds.Height -= yAdjust;
            }
            else
            {
                chartLayerBounds.Height += 1;
            }
		
			return chartLayerBounds;

		}


		private void DrawComposite()
		{

			// The color model is rebuilt before any layer is drawn.
			SetupColorModel();
			CompositeChartAppearance cChartAppearance = (CompositeChartAppearance)component.GetChartAppearance(ChartAppearanceTypes.Composite);

			// Default Chart Area and Legend will be placed here.
			cChartAppearance.Series.SetNoUpdate(true);
			// Series are data-bound while updates are suspended on the collection.
			cChartAppearance.Series.DataBind();
			cChartAppearance.Series.SetNoUpdate(false);
			// Data is chosen again on every composite draw: the top-level series, or when those
			// are empty, the first layer that has series; failing both, the empty top-level
			// collection.
			data = null;

			if (cChartAppearance.Series.Count == 0 && cChartAppearance.ChartLayers.Count > 0)
			{
				for (int i = 0; i < cChartAppearance.ChartLayers.Count; i++)
				{
					if (cChartAppearance.ChartLayers[i] != null)
					{
						if (cChartAppearance.ChartLayers[i].Series.Count > 0)
						{
							data = cChartAppearance.ChartLayers[i].Series;
							break;
						}
					}
				}
			}

			if (data == null)
			{
				data = cChartAppearance.Series;
			}

			ChartAreaCollection areas = cChartAppearance.ChartAreas;
			CompositeLegendCollection legends = cChartAppearance.Legends;

			// Without chart areas nothing can be placed, so only the error message is drawn.
			if (areas.Count == 0)
			{
				DrawInvalidChartImage(SR.GetString("SR_20053_1"));
				return;
			}
			//Initialize the the layers and legends using the Keys provided by the user
			InitializeLayersAndLegendsForCompositeChart();

			// The scene is cleared after the invalid-image check, so that path keeps its own
			// message scene.
			this.SceneGraph.Clear();
            string[] userLayerIndex;
            // The user layer index decides drawing order; without one only the built-in "Default"
            // content is drawn.
            if (component != null && component.UserLayerIndex != null)
            {
                userLayerIndex = component.UserLayerIndex;
            }
            else
            {
                userLayerIndex = new string[] { "Default" }; ;
            }
            // An index without a "Default" entry leaves out the border, areas, legends, title,
            // annotations and skin.
            for (int g = 0; g < userLayerIndex.Length; g++)
            {
                if (userLayerIndex[g] != null)
                {
                    if (userLayerIndex[g] == "Default")
                    {
                        borderLayer.FillSceneGraph(sceneGraph);

                        // Each visible area is followed by a clip reset so the next area or legend
                        // is not clipped to it.
                        foreach (ChartArea ca in areas)
                        {
                            if (ca.Visible)
                            {

                                ca.FillSceneGraph(this.SceneGraph, component, this);

                                GraphicsContext gc = new GraphicsContext();
                                gc.ResetClip();
                                this.SceneGraph.Add(gc);
                            }
                        }

                        foreach (CompositeLegend compositeLegend in legends)
                        {
                            if (compositeLegend.Visible)
                            {
                                compositeLegend.FillSceneGraph(this.SceneGraph, component, this);
                            }
                        }

                        // In composite charts the title is drawn after the areas and legends, then
                        // annotations, then skin.
                        titleLayer.FillSceneGraph(sceneGraph);
                        annotationLayer.FillSceneGraph(this.SceneGraph);
                        skinLayer.FillSceneGraph(this.SceneGraph);
                    }
                    else if ((LayerHash != null) && LayerHash.ContainsKey(userLayerIndex[g]))
                    {
                        // Keys that are missing from LayerHash or not ILayer values are skipped
                        // without error.
                        ILayer layer = LayerHash[userLayerIndex[g]] as ILayer;
                        if (layer != null)
                        {
                            layer.FillSceneGraph(this.SceneGraph);
                        }
                    }
                }
            }
        }

		private bool ValidateData()
		{

			// Composite charts may draw from their default series without DataBind having been
			// called.
			bool isCompositeChart = chartType == ChartType.Composite;

            DataAppearance itemData = component.GetChartAppearance(ChartAppearanceTypes.Data) as DataAppearance;

			SeriesCollection seriesCollection = component.GetChartAppearance(ChartAppearanceTypes.Series) as SeriesCollection;

            // True when series exist and no data source is set; otherwise it equals
            // isCompositeChart. For example, three series with no source gives true, while a bound
            // ColumnChart gives false.
            bool defaultSeriesData = (itemData.DataSource != null || seriesCollection == null || seriesCollection.Count <= 0) ? isCompositeChart : true;

            // Non-combined types fail only at run time, when DataBind was never called and no
            // series can stand in for it.
            if (!itemData.GetDataBindCalled() && !component.IsDesignMode() && ChartType != ChartType.ColumnLineChart &&
                ChartType != ChartType.ScatterLineChart && !defaultSeriesData)
			{
				sceneGraph.Clear();
				DrawInvalidChartImage(DataBindNotCalledMessage);
				return false;
			}
			else if (ChartType == ChartType.ColumnLineChart ||
				ChartType == ChartType.ScatterLineChart)
			{
				// Combined types fail only when SetupDataModel did not find both of their own
				// sources and the main DataBind was not called; the message depends on whether
				// series were available.
				if (defaultNotRequired && !((DataAppearance)component.GetChartAppearance(ChartAppearanceTypes.Data)).GetDataBindCalled() && !component.IsDesignMode())
				{
					sceneGraph.Clear();
					if (defaultSeriesData)
					{
						DrawInvalidChartImage(SR.GetString("SR_20053_60"));
					}
					else
					{
						DrawInvalidChartImage(DataBindNotCalledMessage);
					}
					return false;
				}
			}
			// Returning true means drawing continues; the failure branches have already put the
			// message in the scene.
			return true;
		}

		/// <summary>
		/// Refreshes the chart if layer coordinations or type have changed.
		/// </summary>
		public void DrawChart()
		{
			// If the chart is not dirty, grid and other prims cached already.
			if (!dirty)
			{
				// Skips everything, including the FillSceneGraph event, when nothing changed since
				// the last draw.
				return;
			}
			// The flag is cleared before work starts, so if drawing throws, nothing is redrawn
			// until something marks the core dirty again.
			dirty = false;

			// Data is prepared first because validation and every layer below read the data it
			// produces.
			SetupDataModel();				// snag data and setup chart if necessary

			if (LabelHash != null && LabelHash.Count != 0)
			{
				// Reassigning copies the labels into the environment.
				LabelHash = LabelHash;
			}
		
			// Composite keys are resolved for every chart type.
			InitializeLayersAndLegendsForCompositeChart();


			Infragistics.UltraChart.Resources.Appearance.DataAppearance dataAppearance = (DataAppearance)component.GetChartAppearance(ChartAppearanceTypes.Data);
			SeriesCollection seriesCollection = component.GetChartAppearance(ChartAppearanceTypes.Series) as SeriesCollection;
			bool isCompositeChart = chartType == ChartType.Composite;
			


			// Check if the data is valid for the chart
			if (ValidateData())
			{

				if (isCompositeChart)
				{
					DrawComposite();	//Set the data to all layers and legends, draw
				}
				else
				{
					#region Setup the Grids

					// Check for unsupported Log & ZeroAligned condition
					if (dataAppearance.ZeroAligned)
					{

						// Zero-aligned data combined with any logarithmic axis draws a message and
						// returns before the FillSceneGraph event.
						ChartGridAppearance cga = (ChartGridAppearance)component.GetChartAppearance(ChartAppearanceTypes.Axis);
						if (cga.X.NumericAxisType == NumericAxisType.Logarithmic ||
							cga.Y.NumericAxisType == NumericAxisType.Logarithmic ||
							cga.Z.NumericAxisType == NumericAxisType.Logarithmic ||
							cga.X2.NumericAxisType == NumericAxisType.Logarithmic ||
							cga.Y2.NumericAxisType == NumericAxisType.Logarithmic ||
							cga.Z2.NumericAxisType == NumericAxisType.Logarithmic)
						{
							sceneGraph.Clear();
							DrawInvalidChartImage(SR.GetString("SR_2010"));
							return;
						}
					}
					// The chart layer shares the active grid's Grid object, while the second layer
					// of combined charts always uses the 2D grid.
					if (Is3D)
						chartLayer.Grid = threeDGridLayer.Grid;
					else
						chartLayer.Grid = gridLayer.Grid;
					for (int i = 0; i < multipleLayers.Length; i++)
					{
						if (multipleLayers[i] != null)
						{
							multipleLayers[i].Grid = gridLayer.Grid;
						}
					}
					#endregion

					// The scene is rebuilt in order: rendering mode, clip reset, border, title,
					// drill, grid, plot clip, chart, user layers, second layer, clipped legend,
					// clip reset, then skin and annotations.
					this.SceneGraph.Clear();
					// The color model is set up first so the legend gets the correct colors.
					SetupColorModel();
					//control render mode for the entire surface
					GraphicsContext gc = new GraphicsContext();

					// Smoothing comes from the component, with antialiasing when no component is
					// present.
					if (component !=null)
					{
						gc.SetRenderingMode(component.SmoothingMode);
					}
					else
					{
						gc.SetRenderingMode(System.Drawing.Drawing2D.SmoothingMode.AntiAlias);
					}
					sceneGraph.Add(gc);

					GraphicsContext defaultClip = new GraphicsContext();
					defaultClip.ResetClip();
					sceneGraph.Add(defaultClip);

					borderLayer.FillSceneGraph(sceneGraph);
					titleLayer.FillSceneGraph(sceneGraph);

					LegendAppearance legendAppearance = (LegendAppearance)component.GetChartAppearance(ChartAppearanceTypes.Legend);
                    // TitleLayerBounds is the title inner area reduced by the legend, and
                    // GridLayerBounds is read from the 2D grid even when the chart is 3D.
                    TitleLayerBounds = legendAppearance.BoundsReduction(legendLayer, titleLayer.GetInnerBounds());

					drillLayer.FillSceneGraph(sceneGraph);

					GridLayerBounds = gridLayer.GetInnerBounds();

					// Gantt data is converted again at draw time and given straight to the chart
					// layer, so the layer sees the converted adapter.
					if (ChartType == ChartType.GanttChart)
					{
						SetDataIntoGanttChart();
						chartLayer.ChartData = data;
					}

							// Data the layer cannot plot clears the scene and shows the layer's
							// own message instead of the chart.
							if (chartLayer.IsDataValidForChart())
							{
								if (Is3D)
								{

									defaultClip = new GraphicsContext();							
									if (threeDGridLayer.IsVisible())
									{
										// The 3D grid is drawn only when visible, ahead of the
										// chart layer.
										threeDGridLayer.FillSceneGraph(sceneGraph);
										
									}

									//Ensure pallete index bottoms out to the beginning on next use

									if (colorModel as LinearColorModel != null)
									{
										((LinearColorModel)colorModel).ItemCount = -1;

									}

									// In 3D the chart is drawn without a plot clip, and a clip
									// reset follows it.
									chartLayer.FillSceneGraph(sceneGraph);
									defaultClip = new GraphicsContext();
									defaultClip.ResetClip();
									sceneGraph.Add(defaultClip);
								}
								else
								{
									// The 2D grid goes in before the plot clip so axis labels
									// outside the plot area are not cut off.
									if (gridLayer.IsVisible())
									{
										gridLayer.FillSceneGraph(sceneGraph);
									}
									
									// Using the Clip bounds to completely bound the chart prims in 2D charts.
									switch (ChartType)
									{
											// exclude the following types, as their tooltips become useless when clipped.
										case ChartType.PieChart:
										case ChartType.BubbleChart:
										case ChartType.DoughnutChart :
										case ChartType.PolarChart:
										case ChartType.RadarChart:
                                        case ChartType.TreeMapChart:
											break;
											// for all others, place the limit on the layer.
										default:
											// All other 2D types are clipped to the grid's inner
											// area, corrected for axis line thickness.
											gc = new GraphicsContext();
											Rectangle innerBounds = gridLayer.GetInnerBounds();
											innerBounds = this.CorrectChartLayerBounds(innerBounds);
											gc.SetClipBounds(innerBounds);
											sceneGraph.Add(gc);
											break;
									}

									// An empty index means no user layers are drawn.
									string[] userLayerIndex = new string[0];
                                    if (component.UserLayerIndex != null)
                                    {
                                        userLayerIndex = component.UserLayerIndex;
                                    }
                                    //Ensure pallete index bottoms out to the beginning on next use
									LinearColorModel lcm = colorModel as LinearColorModel;
									if (lcm != null)
									{
										lcm.ItemCount = -1;
									}

                                    // Without an index the chart layer is drawn directly; with
                                    // one, it is drawn only if "Default" is listed, because the
                                    // chart layer is stored under that key just below.
                                    if (component.UserLayerIndex == null)
                                       
                                    {
                                        chartLayer.FillSceneGraph(sceneGraph);
                                    }
                                    // Any user layer stored under "Default" is replaced by the
                                    // current chart layer on every draw.
                                    if (layerHashTable != null)
                                    {
                                        layerHashTable["Default"] = chartLayer;
                                    }
									// Layers are drawn in index order; each index entry matches at
									// most one hashtable key, since keys are unique.
									for (int i = 0; i < userLayerIndex.Length; i++)
									{
										foreach (object key in layerHashTable.Keys)
										{
											if (((string)key).Equals(userLayerIndex[i]))
											{
												((ILayer)layerHashTable[key]).FillSceneGraph(sceneGraph);
											}
										}

									}

									// The second layer of combined charts is drawn after the user
									// layers, on top of them.
									if (Shared.Styles.ChartType.ColumnLineChart == ChartType ||
										Shared.Styles.ChartType.ScatterLineChart == ChartType)
									{
										multipleLayers[0].FillSceneGraph(sceneGraph);
									}


								}
								// Only a visible legend is drawn; every branch clips to its legend
								// area before filling.
								if (legendLayer.IsVisible())
								{
									LegendAppearance legendAppearanceTemp = (LegendAppearance)legendLayer.GetAppearance();
									if (Shared.Styles.ChartType.ColumnLineChart == ChartType ||
										Shared.Styles.ChartType.ScatterLineChart == ChartType)
									{
										// A split legend divides its area in two: side by side for
										// top or bottom legends, stacked otherwise. For example
										// (10,300,400,40) at the top gives (10,300,200,40) and
										// (210,300,200,40); an odd width of 401 leaves one pixel
										// unused.
										if (legendAppearanceTemp.DataAssociation == ChartTypeData.SplitData )
										{
											Rectangle container = legendLayer.GetOuterBounds();
											Rectangle firstContainer;
											Rectangle secondContainer;
											if (legendAppearanceTemp.Location == LegendLocation.Top || legendAppearanceTemp.Location == LegendLocation.Bottom)
											{
												firstContainer = new Rectangle(container.X, container.Y, container.Width / 2, container.Height);
												secondContainer = new Rectangle(container.X + container.Width / 2, container.Y, container.Width / 2, container.Height);
											}
											else
											{
												firstContainer = new Rectangle(container.X, container.Y, container.Width, container.Height / 2);
												secondContainer = new Rectangle(container.X, container.Y + container.Height / 2, container.Width, container.Height / 2);
											}
													
											// Column-line reuses one legend object, moving it to
											// each half without recalculating its bounds and
											// rebinding it to column data, then to line data.
											if (Shared.Styles.ChartType.ColumnLineChart == ChartType)
											{
												legendLayer.SetBounds(firstContainer, false);
												gc = new GraphicsContext();
												gc.SetClipBounds(firstContainer);
												sceneGraph.Add(gc);
												SetDataIntoLegendForColumnLine(ChartTypeData.ColumnData);
												legendLayer.FillSceneGraph(sceneGraph);
												legendLayer.SetBounds(secondContainer, false);
												gc = new GraphicsContext();
												gc.SetClipBounds(secondContainer);
												sceneGraph.Add(gc);
												SetDataIntoLegendForColumnLine(ChartTypeData.LineData);
												// When the model colors by column, the line half is
												// filled with color-by-row switched on and then
												// switched back, so the model ends as it was.
												if (ChartColorModel is SimpleColorModel &&
													!((SimpleColorModel)ChartColorModel).GetColorByRow())
												{
													SimpleColorModel simple = (SimpleColorModel)ChartColorModel;
													simple.SetColorByRow(true);
													legendLayer.FillSceneGraph(sceneGraph);
													simple.SetColorByRow(false);
												}
												else
												{
													legendLayer.FillSceneGraph(sceneGraph);
												}
											}
											else if (Shared.Styles.ChartType.ScatterLineChart == ChartType)
											{

												// Scatter-line replaces legendLayer on each rebind,
												// so each half passes its own rectangle; after the
												// second call legendLayer refers to the line legend.
												gc = new GraphicsContext();
												gc.SetClipBounds(firstContainer);
												sceneGraph.Add(gc);
												SetDataIntoLegendForScatterLine(ChartTypeData.ScatterData, firstContainer, false);
												legendLayer.FillSceneGraph(sceneGraph);
												legendLayer.SetBounds(secondContainer);
												gc = new GraphicsContext();
												gc.SetClipBounds(secondContainer);
												sceneGraph.Add(gc);
												SetDataIntoLegendForScatterLine(ChartTypeData.LineData, secondContainer, false);
												legendLayer.FillSceneGraph(sceneGraph);
											}
											// Puts the current legend object back on the full
											// container without recalculation.
											legendLayer.SetBounds(container, false);// So that legendLayer is getting back its original Bounds..


											
										}
										else
										{
											// Combined charts without a split association still
											// get one clipped legend.
											gc = new GraphicsContext();
											gc.SetClipBounds(legendLayer.GetOuterBounds());
											sceneGraph.Add(gc);
											legendLayer.FillSceneGraph(sceneGraph);
										}
									}
									else
									{
										gc = new GraphicsContext();
										gc.SetClipBounds(legendLayer.GetOuterBounds());
										sceneGraph.Add(gc);
										legendLayer.FillSceneGraph(sceneGraph);
									}
									// The clip is reset after the legend so skin and annotations
									// are not clipped to it.
									gc = new GraphicsContext();
									gc.ResetClip();
									sceneGraph.Add(gc);
								}
                                    // 2D charts and newer 3D types get full skin and annotation
                                    // layers; older 3D types get only skin effects from the
                                    // effects appearance and no annotations.
                                    if (!Is3D)
                                    {
                                        skinLayer.FillSceneGraph(sceneGraph);
                                        annotationLayer.FillSceneGraph(sceneGraph);
                                    }
                                    else if (Is3DNew)
                                    {
                                        skinLayer.FillSceneGraph(sceneGraph);
                                        annotationLayer.FillSceneGraph(sceneGraph);
                                    }
                                    else
                                    {
                                        skinLayer.FillSceneGraphEffects(sceneGraph, component.GetChartAppearance(ChartAppearanceTypes.Effects) as EffectsAppearance);
                                    }
							}
							else
							{
								sceneGraph.Clear();
								DrawInvalidChartImage(chartLayer.GetDataInvalidMessage());
							}
				}
				
			}

			// Raised after every path that reached the end, including validation failures and
			// invalid data messages.
			FillSceneGraphEventArgs evtArgs = new FillSceneGraphEventArgs(sceneGraph, this);
			component.OnFillSceneGraph(evtArgs);
		}


		/// <summary>
		/// Refreshes the chart if layer coordinations or type have changed.
		/// </summary>
		public bool DrawChartWeb()
		{
			// A clean core reports true without redrawing; the result of the previous draw is not
			// remembered.
			bool dataIsValid = true;
			// If the chart is not dirty, grid and other prims cached already.
			if (!dirty)
			{
				return dataIsValid;
			}
			dirty = false;

			// Data is prepared before validation, as in DrawChart, and composite keys are not
			// resolved here.
			SetupDataModel();				// snag data and setup chart if necessary

			// Check if the data is valid for the graph
			dataIsValid = ValidateData();
			// BaseScene receives the fixed parts (border, title, grid, legend) and ScrollScene the
			// plotted content drawn at the enlarged size.
			if (dataIsValid)
			{
				#region Setup the Grids

				if (Is3D)
					chartLayer.Grid = threeDGridLayer.Grid;
				else
					chartLayer.Grid = gridLayer.Grid;
				for (int i = 0; i < multipleLayers.Length; i++)
				{
					if (multipleLayers[i] != null)
					{
						multipleLayers[i].Grid = gridLayer.Grid;
					}
				}

				#endregion

				// Both web scenes are cleared and the color model is rebuilt before any layer is
				// drawn.
				this.BaseScene.Clear();
				this.ScrollScene.Clear();
				SetupColorModel();
				GraphicsContext gc = new GraphicsContext();

				if (component != null)
				{
					gc.SetRenderingMode(component.SmoothingMode);
				}
				else
				{
					gc.SetRenderingMode(System.Drawing.Drawing2D.SmoothingMode.AntiAlias);
				}
				sceneGraph.Add(gc);

				GraphicsContext defaultClip = new GraphicsContext();
				defaultClip.ResetClip();
				sceneGraph.Add(defaultClip);

				// Border and title are drawn at the normal, unscrolled size.
				borderLayer.FillSceneGraph(BaseScene);
				titleLayer.FillSceneGraph(BaseScene);

				if (chartLayer.IsDataValidForChart())
				{
					// Lays the layers out again at the stored size before the base grid is drawn.
					SetSize(componentWidth,componentHeight);
					if (gridLayer.IsVisible())
					{
                        TwoDGridLayer grid = gridLayer as Layers.TwoDGridLayer;
                        if (grid != null)
                        {
                            // The first flag is true when ScrollType is neither 0 nor 2 and the
                            // second when it is neither 1 nor 2: type 0 gives (false, true), 1
                            // gives (true, false), 2 gives (false, false) and any other value
                            // (true, true).
                            grid.FillSceneGraph(BaseScene, ScrollType != 0 && ScrollType != 2, ScrollType != 1 && ScrollType != 2);
                        }
                        else
                        {
                            gridLayer.FillSceneGraph(BaseScene);
                        }
					}
                        // Skin and annotations are filled into both sceneGraph and BaseScene here;
                        // for 3D only skin effects are applied to both.
                        if (!Is3D)
                        {
                            skinLayer.FillSceneGraph(sceneGraph);
                            skinLayer.FillSceneGraph(BaseScene);

                            annotationLayer.FillSceneGraph(sceneGraph);
                            annotationLayer.FillSceneGraph(BaseScene);

                        }
                        else
                        {
                            skinLayer.FillSceneGraphEffects(sceneGraph, component.GetChartAppearance(ChartAppearanceTypes.Effects) as EffectsAppearance);
                            skinLayer.FillSceneGraphEffects(BaseScene, component.GetChartAppearance(ChartAppearanceTypes.Effects) as EffectsAppearance);
                        }

					// The reported bounds are taken from the normal-size layout, before the
					// enlargement below.
					LegendAppearance legendAppearance = (LegendAppearance)component.GetChartAppearance(ChartAppearanceTypes.Legend);
                    TitleLayerBounds = legendAppearance.BoundsReduction(legendLayer, titleLayer.GetInnerBounds());

					GridLayerBounds = gridLayer.GetInnerBounds();

					// Label offsets are cleared and then set only for the axes being enlarged:
					// type 0 doubles the width, 1 the height, 2 both, and any other value leaves
					// the size as it is. For example a 600×400 chart with type 0 becomes 1200×400.
					gridLayer.mOffsetLabelsX = false;
					gridLayer.mOffsetLabelsY = false;
					this.newWidth = this.componentWidth;
					this.newHeight = this.componentHeight;
					switch (ScrollType)
					{
						case 0:
							newWidth = newWidth * 2;
							gridLayer.mOffsetLabelsX = true;
							break;
						case 1:
							newHeight = newHeight * 2;
							gridLayer.mOffsetLabelsY = true;
							break;
						case 2:
							gridLayer.mOffsetLabelsX = true;
							gridLayer.mOffsetLabelsY = true;

							newWidth = newWidth * 2;
							newHeight = newHeight * 2;
							break;
					}

					// Lays out again at the enlarged size while keeping the legend's size; this
					// also stores the enlarged size in componentWidth and componentHeight.
					SetSize(newWidth, newHeight, false, true);
					// Records the enlarged grid area that the scrolled content is drawn in.
					ScrollGridLayerBounds = gridLayer.GetInnerBounds();
					if (gridLayer.IsVisible())
					{
                        gridLayer.FillSceneGraph(ScrollScene);
					}

                    // truncate axis labels that run off of the chart
					gc = new GraphicsContext();
					gc.SetClipBounds(gridLayer.GetInnerBounds());
					ScrollScene.Add(gc);
					// An empty index means no user layers are drawn into the scroll scene.
					string[] userLayerIndex = new string[0];
                    if (component.UserLayerIndex != null)
                    {
                        userLayerIndex = component.UserLayerIndex;
                    }
                    //Ensure pallete index bottoms out to the beginning on next use
					LinearColorModel lcm = colorModel as LinearColorModel;
					if (lcm != null)
					{
						lcm.ItemCount = -1;
					}
                    // As in DrawChart, the chart layer is drawn directly only without an index;
                    // otherwise it is drawn through the "Default" entry below.
                    if (component.UserLayerIndex == null)
                    {
                        chartLayer.FillSceneGraph(ScrollScene);
                    }

                    // The legend is drawn into BaseScene using the same split logic as DrawChart,
                    // without the temporary color-by-row switch.
                    if (legendLayer.IsVisible())
					{
						LegendAppearance legendAppearanceTemp = (LegendAppearance)legendLayer.GetAppearance();
						if (Shared.Styles.ChartType.ColumnLineChart == ChartType ||
							Shared.Styles.ChartType.ScatterLineChart == ChartType)
						{
							if (legendAppearanceTemp.DataAssociation == ChartTypeData.SplitData )
							{
								Rectangle container = legendLayer.GetOuterBounds();
								Rectangle firstContainer;
								Rectangle secondContainer;
								if (legendAppearanceTemp.Location == LegendLocation.Top || legendAppearanceTemp.Location == LegendLocation.Bottom)
								{
									firstContainer = new Rectangle(container.X, container.Y, container.Width / 2, container.Height);
									secondContainer = new Rectangle(container.X + container.Width / 2, container.Y, container.Width / 2, container.Height);
								}
								else
								{
									firstContainer = new Rectangle(container.X, container.Y, container.Width, container.Height / 2);
									secondContainer = new Rectangle(container.X, container.Y + container.Height / 2, container.Width, container.Height / 2);
								}
													
								if (Shared.Styles.ChartType.ColumnLineChart == ChartType)
								{
									legendLayer.SetBounds(firstContainer, false);
									gc = new GraphicsContext();
									gc.SetClipBounds(firstContainer);
									BaseScene.Add(gc);
									SetDataIntoLegendForColumnLine(ChartTypeData.ColumnData);
									legendLayer.FillSceneGraph(BaseScene);
									legendLayer.SetBounds(secondContainer, false);
									gc = new GraphicsContext();
									gc.SetClipBounds(secondContainer);
									BaseScene.Add(gc);
									SetDataIntoLegendForColumnLine(ChartTypeData.LineData);
									legendLayer.FillSceneGraph(BaseScene);
								}
								else if (Shared.Styles.ChartType.ScatterLineChart == ChartType)
								{

									// Scatter-line replaces the legend object for each half, as in
									// DrawChart.
									gc = new GraphicsContext();
									gc.SetClipBounds(firstContainer);
									BaseScene.Add(gc);
									SetDataIntoLegendForScatterLine(ChartTypeData.ScatterData, firstContainer, false);
									legendLayer.FillSceneGraph(BaseScene);
									legendLayer.SetBounds(secondContainer);
									gc = new GraphicsContext();
									gc.SetClipBounds(secondContainer);
									BaseScene.Add(gc);
									SetDataIntoLegendForScatterLine(ChartTypeData.LineData, secondContainer, false);
									legendLayer.FillSceneGraph(BaseScene);
								}
								legendLayer.SetBounds(container, false);// So that legendLayer is getting back its original Bounds..


											
							}
							else
							{
								gc = new GraphicsContext();
								gc.SetClipBounds(legendLayer.GetOuterBounds());
								BaseScene.Add(gc);
								legendLayer.FillSceneGraph(BaseScene);
							}
						}
						else
						{
							gc = new GraphicsContext();
							gc.SetClipBounds(legendLayer.GetOuterBounds());
							BaseScene.Add(gc);
							legendLayer.FillSceneGraph(BaseScene);
						}
						gc = new GraphicsContext();
						gc.ResetClip();
						BaseScene.Add(gc);
					}

					// User layers and the second layer of combined charts are drawn into the
					// scroll scene after the legend.
					if (layerHashTable != null)
					{
						layerHashTable["Default"] = chartLayer;
					}
					for (int i = 0; i < userLayerIndex.Length; i++)
					{
						foreach (object key in layerHashTable.Keys)
						{
							if (((string)key).Equals(userLayerIndex[i]))
							{
								((ILayer)layerHashTable[key]).FillSceneGraph(ScrollScene);
							}
						}

					}

					if (Shared.Styles.ChartType.ColumnLineChart == ChartType ||
						Shared.Styles.ChartType.ScatterLineChart == ChartType)
					{
						multipleLayers[0].FillSceneGraph(ScrollScene);
					}

					// 2D charts add the skin to both scenes and annotations only to the scroll
					// scene; 3D charts get skin effects on both.
					if (!Is3D)
					{
						skinLayer.FillSceneGraph(BaseScene);
						skinLayer.FillSceneGraph(ScrollScene);
						annotationLayer.FillSceneGraph(ScrollScene);
					}
					else
					{
						skinLayer.FillSceneGraphEffects(ScrollScene, component.GetChartAppearance(ChartAppearanceTypes.Effects) as EffectsAppearance);
						skinLayer.FillSceneGraphEffects(BaseScene, component.GetChartAppearance(ChartAppearanceTypes.Effects) as EffectsAppearance);
					}
				}
				else
				{
					DrawInvalidChartImage(chartLayer.GetDataInvalidMessage());
					dataIsValid = false;
				}

			}

			// The event is raised once per scene, base scene first.
			FillSceneGraphEventArgs evtArgs = new FillSceneGraphEventArgs(BaseScene, this);
			component.OnFillSceneGraph(evtArgs);

			FillSceneGraphEventArgs evtArgs2 = new FillSceneGraphEventArgs(ScrollScene, this);
			component.OnFillSceneGraph(evtArgs2);

			// False when validation failed or the chart layer rejected the data.
			return dataIsValid;
		}

		private void setupDataModelLine ()
		{
			DataAppearance dataAppLine;
			// The line data appearance comes from either the column-line or the scatter-line
			// appearance, matching the current type.
			if (ChartType == Shared.Styles.ChartType.ColumnLineChart)
			{
				dataAppLine = ((ColumnLineChartAppearance)component.GetChartAppearance(ChartAppearanceTypes.ColumnLine)).LineData;
			}
			else
			{
				dataAppLine = ((ScatterLineAppearance)component.GetChartAppearance(ChartAppearanceTypes.ScatterLine)).LineData;
			}
			// At run time a line source is wrapped in a filter with its swap and row-label
			// settings and stored in slot 1; without a source its DataBind flag is cleared. At
			// design time slot 1 is left as SetupDataModel emptied it.
			if (!component.IsDesignMode())
			{
				if (dataAppLine.DataSource != null)
				{
					IChartData tempData = ChartDataAdapter.CreateAdapter(dataAppLine.DataSource, dataAppLine.DataMember,dataAppLine.cm , dataAppLine.relationName);
					ChartDataFilter tempDataAdapter = new ChartDataFilter(tempData);
					DataAppearance dataApp;
					if (ChartType == Infragistics.UltraChart.Shared.Styles.ChartType.ColumnLineChart)
					{
						dataApp = ((ColumnLineChartAppearance)component.GetChartAppearance(ChartAppearanceTypes.ColumnLine)).LineData;
					}
					else
					{
						dataApp = ((ScatterLineAppearance)component.GetChartAppearance(ChartAppearanceTypes.ScatterLine)).LineData;
					}
					tempDataAdapter.SetSwapRowsAndColumns(dataApp.SwapRowsAndColumns);
					tempDataAdapter.SetUseRowLabels(dataAppLine.UseRowLabelsColumn);
					tempDataAdapter.SetRowLabelsColumn(dataAppLine.RowLabelsColumn);
					multipleData[1] = tempDataAdapter;
					dataAppLine.InitializeAppearance(multipleData[1]);
				}
				else
				{
					dataAppLine.SetDataBindCalled(false);
				}
			}
			// Zero alignment and swapping are applied to whatever sits in slot 1.
			if (multipleData[1] != null)
			{
				((IChartDataFilter)multipleData[1]).SetZeroAlignment(dataAppLine.ZeroAligned);
				((IChartDataFilter)multipleData[1]).SetSwapRowsAndColumns(dataAppLine.SwapRowsAndColumns);
			}
			// Each helper overwrites the grid's zero alignment, so the last helper called decides
			// it; the line helper runs after the column or scatter one.
			gridLayer.zeroAlign = dataAppLine.ZeroAligned;
			if (multipleData[1] != null && multipleData[1] as ChartDataFilter != null)
			{
				((ChartDataFilter)multipleData[1]).SetRowLabels(dataAppLine.GetRowLabels());
				((ChartDataFilter)multipleData[1]).SetColumnLabels(dataAppLine.GetColumnLabels());
			}
			// Marks the line appearance clean once its data is in place.
			dataAppLine.SetDirty(false);
			// The second layer always receives slot 1, even when it is null.
			multipleLayers[0].SetData(multipleData[1]);
		}

		private void setupDataModelColumn ()
		{
			// Same steps as the line helper, but for the column data appearance, slot 0 and the
			// main chart layer.
			DataAppearance dataAppColumn = ((ColumnLineChartAppearance)component.GetChartAppearance(ChartAppearanceTypes.ColumnLine)).ColumnData;
			if (!component.IsDesignMode())
			{
				if (dataAppColumn.DataSource != null)
				{
					IChartData tempData = ChartDataAdapter.CreateAdapter(dataAppColumn.DataSource, dataAppColumn.DataMember, dataAppColumn.cm , dataAppColumn.relationName);
					ChartDataFilter tempDataAdapter = new ChartDataFilter(tempData);
					DataAppearance dataApp = ((ColumnLineChartAppearance)component.GetChartAppearance(ChartAppearanceTypes.ColumnLine)).ColumnData;
					tempDataAdapter.SetSwapRowsAndColumns(dataApp.SwapRowsAndColumns);
					                
                    tempDataAdapter.SetUseRowLabels(dataAppColumn.UseRowLabelsColumn);
					tempDataAdapter.SetRowLabelsColumn(dataAppColumn.RowLabelsColumn);
					multipleData[0] = tempDataAdapter;
					dataAppColumn.InitializeAppearance(multipleData[0]);
				}
				else
				{
					dataAppColumn.SetDataBindCalled(false);
				}
			}
			if (multipleData[0] != null)
			{
				((IChartDataFilter)multipleData[0]).SetZeroAlignment(dataAppColumn.ZeroAligned);
				((IChartDataFilter)multipleData[0]).SetSwapRowsAndColumns(dataAppColumn.SwapRowsAndColumns);
			}
			gridLayer.zeroAlign = dataAppColumn.ZeroAligned;
			if (multipleData[0] != null && multipleData[0] as ChartDataFilter != null)
			{
				((ChartDataFilter)multipleData[0]).SetRowLabels(dataAppColumn.GetRowLabels());
				((ChartDataFilter)multipleData[0]).SetColumnLabels(dataAppColumn.GetColumnLabels());
			}
			dataAppColumn.SetDirty(false);
			chartLayer.SetData(multipleData[0]);
		}

		private void setupDataModelScatter()
		{
			// Same steps again for the scatter data appearance, filling slot 0 and the main chart
			// layer.
			DataAppearance dataAppScatter = ((ScatterLineAppearance)component.GetChartAppearance(ChartAppearanceTypes.ScatterLine)).ScatterData;
			if (!component.IsDesignMode())
			{
				if (dataAppScatter.DataSource != null)
				{
					IChartData tempData = ChartDataAdapter.CreateAdapter(dataAppScatter.DataSource, dataAppScatter.DataMember, dataAppScatter.cm , dataAppScatter.relationName);
					ChartDataFilter tempDataAdapter = new ChartDataFilter(tempData);
					DataAppearance dataApp = ((ScatterLineAppearance)component.GetChartAppearance(ChartAppearanceTypes.ScatterLine)).ScatterData;
					tempDataAdapter.SetSwapRowsAndColumns(dataApp.SwapRowsAndColumns);
					tempDataAdapter.SetUseRowLabels(dataAppScatter.UseRowLabelsColumn);
					tempDataAdapter.SetRowLabelsColumn(dataAppScatter.RowLabelsColumn);
					multipleData[0] = tempDataAdapter;
					dataAppScatter.InitializeAppearance(multipleData[0]);
				}
				else
				{
					dataAppScatter.SetDataBindCalled(false);
				}
			}
			if (multipleData[0] != null)
			{
				((IChartDataFilter)multipleData[0]).SetZeroAlignment(dataAppScatter.ZeroAligned);
				((IChartDataFilter)multipleData[0]).SetSwapRowsAndColumns(dataAppScatter.SwapRowsAndColumns);
			}
			gridLayer.zeroAlign = dataAppScatter.ZeroAligned;
			if (multipleData[0] != null && multipleData[0] as ChartDataFilter != null)
			{
				((ChartDataFilter)multipleData[0]).SetRowLabels(dataAppScatter.GetRowLabels());
				((ChartDataFilter)multipleData[0]).SetColumnLabels(dataAppScatter.GetColumnLabels());
			}
			dataAppScatter.SetDirty(false);
			chartLayer.SetData(multipleData[0]);
		}

		private bool setupDataModelForColumnLine (ref DataAppearance dataAppColumn, ref DataAppearance dataAppLine)
		{
			// Both appearances are returned through ref so SetupDataModel can later tell which
			// layer lacks its own source.
			dataAppColumn = ((ColumnLineChartAppearance)component.GetChartAppearance(ChartAppearanceTypes.ColumnLine)).ColumnData;
			dataAppLine = ((ColumnLineChartAppearance)component.GetChartAppearance(ChartAppearanceTypes.ColumnLine)).LineData;
			if (dataAppColumn != null && dataAppColumn.DataSource != null )
			{
				setupDataModelColumn();
			}
			if (dataAppLine != null && dataAppLine.DataSource != null)
			{
				setupDataModelLine();
			}

			// Returns true only when both column and line sources are set, after binding the
			// legend and clearing defaultNotRequired.
			if (dataAppLine != null && dataAppColumn != null)
			{
				if (dataAppColumn.DataSource != null && dataAppLine.DataSource != null)
				{
					// The same index picks both the legend's layer and its dataset: 0 unless the
					// legend association is line data, then 1.
					int index = 0;
					if (((LegendAppearance)component.GetChartAppearance(ChartAppearanceTypes.Legend)).DataAssociation == ChartTypeData.LineData)
					{
						index++;
					}
					legendLayer.SetChart(multipleLayers[index]);
					legendLayer.SetData(multipleData[index]);
					defaultNotRequired = false;
					return true;
				}


			}
			return false;
		}

		private bool setupDataModelForScatterLine (ref DataAppearance dataAppScatter, ref DataAppearance dataAppLine)
		{
			// Same pattern for scatter-line, with the legend bound through
			// setDataIntoLegendForMultipleCharts.
			dataAppScatter = ((ScatterLineAppearance)component.GetChartAppearance(ChartAppearanceTypes.ScatterLine)).ScatterData;
			dataAppLine = ((ScatterLineAppearance)component.GetChartAppearance(ChartAppearanceTypes.ScatterLine)).LineData;
			if (dataAppScatter != null && dataAppScatter.DataSource != null )
			{
				setupDataModelScatter();
			}
			if (dataAppLine != null && dataAppLine.DataSource != null)
			{
				setupDataModelLine();
			}

			if (dataAppLine != null && dataAppScatter != null)
			{
				if (dataAppScatter.DataSource != null && dataAppLine.DataSource != null)
				{
					setDataIntoLegendForMultipleCharts(((LegendAppearance)component.GetChartAppearance(ChartAppearanceTypes.Legend)).DataAssociation);
					defaultNotRequired = false;
					return true;
				}


			}
			return false;
		}

		private object CreateSurrogateDataSource(object datasource, string dataMember, System.Windows.Forms.CurrencyManager cm, string relationName)
		{
			System.Data.DataTable dt = null;	//destination dt
			System.Data.DataTable dtDS = null;	//DT rescource on data source
						
			if (datasource is System.Data.DataTable)
			{
				dt = new System.Data.DataTable(((System.Data.DataTable)datasource).TableName);
				dtDS = (System.Data.DataTable)datasource;
			}
			else if (datasource is System.Data.DataSet)
			{
				if(dataMember != null)
				{
					// For a DataSet the new table is named after dataMember when one is given, but
					// its columns always come from the first table.
					dt = new System.Data.DataTable(dataMember);
				}
				else
				{
					dt = new System.Data.DataTable(((System.Data.DataSet)datasource).Tables[0].TableName);
				}
				dtDS = ((System.Data.DataSet)datasource).Tables[0];
			}

			// if no datasource has been assigned, don't do anything
			if (dt != null && dtDS != null)
			{
				int columnsCount = dtDS.Columns.Count;			//data source columns count

				if (columnsCount > 0)
				{
					System.Collections.IEnumerator ie = dtDS.Columns.GetEnumerator();
					// add columns
					while (ie.MoveNext())
					{
						System.Data.DataColumn dc = (System.Data.DataColumn)ie.Current;
						dt.Columns.Add(dc.ColumnName,dc.DataType);
					}
					
					// add 5 groups of values
					for (int k = 0; k < 5; k++)
					{
						object[] actualValues = new object[columnsCount];
						for (int i = 0; i < actualValues.Length; i++)
						{
							// Samples are found by the column type's full name; a type without
							// samples leaves that cell null. For example an Int32 column in row 2
							// gets 30 plus 0 to 29, and a String column gets the third sample
							// string.
							object[] trueBaseValues = (object[]) surrogateTableData[dt.Columns[i].DataType.FullName];
							if (trueBaseValues != null)
							{
								if (trueBaseValues[k] is int)
								{
									actualValues[i] = (int) trueBaseValues[k] + RANDOM.Next(30);
								}
								else
								{
									actualValues[i] = trueBaseValues[k];
								}
							}
						}
						// add the new row to the surrogate
						dt.Rows.Add(actualValues);
					}
				}
				else		//datasource has no column, don't create surrogate
				{
					dt = null;
				}
			}
			return dt;
		}

		private void SetupDataModel()
		{
			// setup default data for 2 layer charts
			defaultNotRequired = true;
			// Both slots are emptied at the start of every data setup, so a combined chart must
			// find its sources again on each draw.
			for (int i = 0; i < multipleData.Length; i++)
			{
				multipleData[i] = null;
			}
			DataAppearance dataApp = (DataAppearance)component.GetChartAppearance(ChartAppearanceTypes.Data);
			DataAppearance dataAppColumn = null;
			DataAppearance dataAppLine = null;
			DataAppearance dataAppScatter = null;

			// When a combined chart has both of its own sources, the legend is bound and the
			// method returns early, skipping the main data path and the final zero alignment from
			// the main appearance.
			if (ChartType == Shared.Styles.ChartType.ColumnLineChart ||
				ChartType == Shared.Styles.ChartType.ScatterLineChart)
			{
				if (ChartType == Shared.Styles.ChartType.ColumnLineChart)
				{
					if (setupDataModelForColumnLine(ref dataAppColumn, ref dataAppLine))
					{
						ChartTypeData chartData = ((LegendAppearance)component.GetChartAppearance(ChartAppearanceTypes.Legend)).DataAssociation;
						if (Shared.Styles.ChartType.ColumnLineChart == ChartType ||
							Shared.Styles.ChartType.ScatterLineChart == ChartType)
						{
							setDataIntoLegendForMultipleCharts(chartData);
						}
						return;
					}
				}
				else if (ChartType == Shared.Styles.ChartType.ScatterLineChart)
				{
					if (setupDataModelForScatterLine(ref dataAppScatter, ref dataAppLine))
					{
						ChartTypeData chartData = ((LegendAppearance)component.GetChartAppearance(ChartAppearanceTypes.Legend)).DataAssociation;
						if (Shared.Styles.ChartType.ColumnLineChart == ChartType ||
							Shared.Styles.ChartType.ScatterLineChart == ChartType)
						{
							setDataIntoLegendForMultipleCharts(chartData);
						}
						return;
					}
				}
				

			}

			// Series are swapped for every type except Composite when the data appearance asks for
			// swapped rows and columns.
			SeriesCollection seriesCollection = component.GetChartAppearance(ChartAppearanceTypes.Series) as SeriesCollection;
			if (dataApp.SwapRowsAndColumns && ChartType != ChartType.Composite)
			{
				seriesCollection = SeriesSwap.Swap(seriesCollection);
			}

			// Series stand in for data only when no data source is set and at least one series
			// exists.
			bool shouldUseSeriesData = (dataApp.DataSource == null && seriesCollection != null && seriesCollection.Count > 0);
			if (!shouldUseSeriesData)
			{
				// Data is rebuilt only when the appearance is dirty, the type is combined, or data
				// is already a Gantt adapter; otherwise the existing data is kept.
				if (dataApp.IsDirty() || Shared.Styles.ChartType.ColumnLineChart == ChartType ||
					Shared.Styles.ChartType.ScatterLineChart == ChartType  || data is GanttDataAdapter)
				{
					// At design time a bound source is replaced by surrogate rows, and without a
					// source demo data is generated.
					if (component.IsDesignMode())
					{
						// If there is databinding, or if at least the series collection has been setup
						if (dataApp.DataSource != null )
						{
							object surrogateDDDataSource;
                            
							surrogateDDDataSource = CreateSurrogateDataSource(dataApp.DataSource, dataApp.DataMember, dataApp.cm, dataApp.relationName);
							// A null surrogate (unsupported source or no columns) falls back to
							// demo data.
							if (surrogateDDDataSource == null)
							{
								CreateDemoData();
							}
							else
							{
								IChartData tempData = ChartDataAdapter.CreateAdapter(surrogateDDDataSource, dataApp.DataMember, dataApp.cm, dataApp.relationName);
								ChartDataFilter tempDataAdapter = new ChartDataFilter(tempData);
								tempDataAdapter.SetSwapRowsAndColumns(dataApp.SwapRowsAndColumns);
								// The row label column is applied only when it is within the
								// column count: with three columns, index 2 is used while 3 or -1
								// is ignored.
								if (dataApp.RowLabelsColumn > -1 && dataApp.RowLabelsColumn < tempData.GetColumnCount())
								{
									tempDataAdapter.SetUseRowLabels(dataApp.UseRowLabelsColumn);
									tempDataAdapter.SetRowLabelsColumn(dataApp.RowLabelsColumn);
								}
								data = tempDataAdapter;
							}
						}
						else
						{
							//  If this is just a demo app, generate sample stuff on the fly
							CreateDemoData();
						}
						SetDataIntoLayers(data);			//necessary because we've gotten new data soure
					}
					// At run time the real source is adapted; a Gantt adapter is kept unwrapped so
					// SetDataIntoGanttChart can recognize it.
					if (!component.IsDesignMode())
					{
						if (dataApp.DataSource != null)
						{
							IChartData tempData = ChartDataAdapter.CreateAdapter(dataApp.DataSource, dataApp.DataMember, dataApp.cm , dataApp.relationName);
							if (tempData is GanttDataAdapter)
							{
								this.data = tempData;
							}
							else
							{
								ChartDataFilter tempDataAdapter = new ChartDataFilter(tempData);
								DataAppearance tempDataApp = (DataAppearance)component.GetChartAppearance(ChartAppearanceTypes.Data);
								tempDataAdapter.SetSwapRowsAndColumns(tempDataApp.SwapRowsAndColumns);
								if (dataApp.RowLabelsColumn > -1 && dataApp.RowLabelsColumn < tempData.GetColumnCount())
								{
									tempDataAdapter.SetUseRowLabels(dataApp.UseRowLabelsColumn);
									tempDataAdapter.SetRowLabelsColumn(dataApp.RowLabelsColumn);
								}
								data = tempDataAdapter;
							}
							// The appearance is initialized from the new data.
							dataApp.InitializeAppearance(data);
						}
						else
						{
							// Without a source at run time the DataBind flag is cleared and data
							// keeps its previous value, which ValidateData then judges.
							dataApp.SetDataBindCalled(false);
						}
					}

                    // Zero alignment and swapping go to any filter, while row and column labels
                    // need the concrete ChartDataFilter.
                    if (data != null && data as IChartDataFilter != null)
					{
						((IChartDataFilter)data).SetZeroAlignment(dataApp.ZeroAligned);
						((IChartDataFilter)data).SetSwapRowsAndColumns(dataApp.SwapRowsAndColumns);
					}
					if (data != null && (data as ChartDataFilter != null))
					{
						((ChartDataFilter)data).SetRowLabels(dataApp.GetRowLabels());
						((ChartDataFilter)data).SetColumnLabels(dataApp.GetColumnLabels());
					}

					// Marks the main data appearance clean so later draws can keep the data.
					dataApp.SetDirty(false);

					// A combined chart with only one of its own sources gives the main data to
					// whichever layer has none.
					if (Shared.Styles.ChartType.ColumnLineChart == ChartType ||
						Shared.Styles.ChartType.ScatterLineChart == ChartType)
					{
						if (ChartType == Shared.Styles.ChartType.ColumnLineChart)
						{
							SetDataIntoMultipleLayersIfRequiredForColumnLine(ref dataAppColumn, ref dataAppLine);

						}
						if (ChartType == Shared.Styles.ChartType.ScatterLineChart)
						{
							SetDataIntoMultipleLayersIfRequiredForScatterLine(ref dataAppScatter, ref dataAppLine);
						}
					}

					// Gantt tables are converted before the layers receive the data.
					if (ChartType == ChartType.GanttChart)
					{
						SetDataIntoGanttChart();
					}

					SetDataIntoLayers(data);
				}
			}
			// Visible series replace any earlier data and are handed to every layer.
			if (shouldUseSeriesData)
			{
				data = seriesCollection.GetVisibleSeries();
				SetDataIntoLayers(data);
			}

			// The grid's zero alignment follows the main data appearance on every path that
			// reaches this line.
			gridLayer.zeroAlign = dataApp.ZeroAligned;
		}

		private void SetDataIntoMultipleLayersIfRequiredForColumnLine(ref DataAppearance dataAppColumn, ref DataAppearance dataAppLine)
		{
			// A layer whose appearance has its own source keeps the data its setup helper gave it;
			// a null appearance is skipped.
			if ( dataAppColumn != null && dataAppColumn.DataSource == null)
			{
				chartLayer.SetData(data);
			}
			if (dataAppLine != null && dataAppLine.DataSource == null)
			{
				multipleLayers[0].SetData(data);
			}
		}

		private void SetDataIntoMultipleLayersIfRequiredForScatterLine(ref DataAppearance dataAppScatter, ref DataAppearance dataAppLine)
		{
			// No null checks are made, since setupDataModelForScatterLine always assigns both
			// appearances before this runs.
			if (dataAppScatter.DataSource == null)
			{
				chartLayer.SetData(data);
			}
			if (dataAppLine.DataSource == null)
			{
				multipleLayers[0].SetData(data);
			}
		}

		internal void SetupColorModel()
		{
			// Rebuilds the model only when the color appearance is dirty; a clean appearance keeps
			// the current model.
			ColorAppearance ca = (ColorAppearance) component.GetChartAppearance(ChartAppearanceTypes.Color);
			if (ca.IsDirty())
			{
				IColorModel tempColorModel = null;
				// LinearRandom and CustomSkin share the begin/end random model, while PureRandom
				// uses only the alpha level.
				switch (ca.ModelStyle)
				{

					case ColorModels.LinearRange:		
						tempColorModel = new LinearColorModel(ca.ColorBegin, ca.ColorEnd, ca.AlphaLevel);
						break;
					case ColorModels.LinearRandom :

					case ColorModels.PureRandom : 

					case ColorModels.CustomSkin :

						if (ca.ModelStyle == ColorModels.PureRandom)
						{
							tempColorModel = new RandomColorModel(ca.AlphaLevel);
						}
						else
						{
							tempColorModel = new RandomColorModel(ca.ColorBegin, ca.ColorEnd, ca.AlphaLevel);
						}

						break;
					// Wireframe uses a plain SimpleColorModel.
					case ColorModels.Wireframe:
						tempColorModel = new SimpleColorModel(true);
						break;	
					case ColorModels.CustomLinear:
						tempColorModel = new CustomColorModel(ca.CustomPalette, false, ca.AlphaLevel);
						break;
					case ColorModels.CustomRandom:
						tempColorModel = new CustomColorModel(ca.CustomPalette, true, ca.AlphaLevel);
						break;
					case ColorModels.DataValueCustomLinear:
						tempColorModel = new DataValueCustomColorModel(ca.CustomPalette, false, ca.AlphaLevel);
						break;
					case ColorModels.DataValueLinearRange:
						tempColorModel = new DataValueLinearColorModel(ca.ColorBegin, ca.ColorEnd, ca.AlphaLevel);
						break;
					case ColorModels.Office2007Style:
						// This style needs the column and row counts of the current data, so data
						// must already be set.
						tempColorModel = new Office2007ColorModel(ca.ColorBegin, ca.AlphaLevel, this.data.GetColumnCount(), this.data.GetRowCount());
						break;
						
				}
                // Keep control over whether the colors are distributed by rows or columns.
                if (ca.ModelStyle == ColorModels.CustomSkin)
                {
                    ((SimpleColorModel)GetIColorModel()).SetColorByRow(ca.Skin.ApplyRowWise);
                }
                else
                {
                    ((SimpleColorModel)GetIColorModel()).SetColorByRow(GetColorByRowForChartType(ChartType));

                }

				// A style without a case leaves tempColorModel null, so the current model stays in
				// use even though its row setting was updated above.
				if (tempColorModel != null)
				{
					((SimpleColorModel)tempColorModel).SetColorByRow(((SimpleColorModel)GetIColorModel()).GetColorByRow());
					((SimpleColorModel)tempColorModel).SetColorScaling(ca.Scaling);
					((SimpleColorModel)tempColorModel).SetGrayscale(ca.Grayscale);
					// The new model receives the current data and is then pushed to the chart
					// layer, user layers, the second layer and the legend.
					colorModel = tempColorModel;
					colorModel.SetData(data);
					chartLayer.SetColorModel(colorModel);
					if (layerHashTable != null)
					{
						foreach (object key in layerHashTable.Keys)
						{
							((ILayer)layerHashTable[key]).ChartColorModel = colorModel;
						}
					}
					if (Shared.Styles.ChartType.ColumnLineChart == ChartType ||
						Shared.Styles.ChartType.ScatterLineChart == ChartType)
					{
						multipleLayers[0].SetColorModel(colorModel);						
					}


					legendLayer.SetColorModel(colorModel);
				}
				// The appearance is marked clean even when no new model was built.
				ca.SetDirty(false);
			}
		}
		
		/// <summary>
		/// Special invalid rendering function, bypasses the Scene graph for performance reasons. Should not be called directly.
		/// </summary>
		/// <param name="message">Custom message to input.</param>
		public void DrawInvalidChartImage(string message)
		{
            // The label starts as red, best-fit and wrapped, using the default error font.
            LabelStyle labelStyle = new LabelStyle();
			// Fire DataInvalidEvent to receive user defined Warning and LabelStyle
            labelStyle.Font = DefaultConstants.D_ChartErrorFont;
            labelStyle.FontSizeBestFit = true;
            labelStyle.FontColor = Color.Red;


            labelStyle.WrapText = true;


            ChartDataInvalidEventArgs dataInvalidEvent = new ChartDataInvalidEventArgs(message, labelStyle);
			// The text and style are read back from the event arguments after DataValidity
			// returns, so changes made by its handlers are the ones drawn.
			component.DataValidity(false, dataInvalidEvent);
			Text text = new Text(borderLayer.GetInnerBounds(), dataInvalidEvent.Text, dataInvalidEvent.LabelStyle);

			// Both the working and the base scene are cleared and receive the same clip context
			// and text object; only the working scene gets the border, and ScrollScene is not
			// touched.
			sceneGraph.Clear();
			BaseScene.Clear();

			GraphicsContext defaultClip = new GraphicsContext();
			defaultClip.ResetClip();
			sceneGraph.Add(defaultClip);
			BaseScene.Add(defaultClip);

			borderLayer.FillSceneGraph(sceneGraph);

			sceneGraph.Add(text);
			BaseScene.Add(text);
		}

		/// <summary>
		/// Returns the data to use for a trendline or Column layer on a combo chart.
		/// </summary>
		/// <param name="prim"></param>
		/// <returns></returns>
		public IChartData getProperDataForMultipleChart(Primitive prim)
		{
			// Primitives from layers with ID "00" or "06" map to slot 0 and all others, including
			// primitives without a layer, to slot 1; null is returned when that slot is empty.
			ILayer layer = prim.Layer;
			if (layer != null)
			{
				if (layer.LayerID == "00" || layer.LayerID == "06")
				{
					if (multipleData != null && multipleData[0] != null)
						return multipleData[0];
					return null;
				}
			}

			if (multipleData != null && multipleData[1] != null)
			{
				return multipleData[1];
			}
			return null;
		}

		/// <summary>
		/// Returns the data to use for a trendline or Column layer on a combo chart.
		/// </summary>
		/// <param name="axisNumber"></param>
		/// <returns></returns>
		public IChartData getProperDataForMultipleChart(AxisNumber axisNumber)
		{
			// X-axis requests map to slot 0 and every other axis to slot 1, with null for an empty
			// slot.
			if (axisNumber == AxisNumber.X_Axis)
			{
				if (multipleData != null && multipleData[0] != null)
					return multipleData[0];
				return null;
			}

			if (multipleData != null && multipleData[1] != null)
			{
				return multipleData[1];
			}
			return null;
		}

		/// <summary>
		/// Gets the appropriate information about the chart based upon the layer and current data attached to it.
		/// </summary>
		/// <param name="prim">The Primitive reference that you are getting more information about.</param>
		/// <returns>General information about DataChange including row, column value information.</returns>
		public ChartDataEventArgs GetChartInfoFromPrimitive(Primitive prim)
		{
			// A null primitive gives no event data.
			if (prim == null)
			{
				return null;
			}
			// Series data: a non-stacked primitive's Value is parsed as a number, while stacked
			// layers skip it and read the data point; for example Value "12.5" gives 12.5 unless
			// the layer is stacked.
			if (data as SeriesCollection != null && prim.DataPoint != null)
			{
				double dValue = Double.NaN;
				if (!(prim.Layer is ChartLayer) || ((ChartLayer)prim.Layer).Stacked == false)
				{
					if(prim.Value == null || !Double.TryParse(prim.Value.ToString(), System.Globalization.NumberStyles.Any, null, out dValue))
						dValue = Double.NaN;  
				}

				// Data point types are tested in this order: numeric, XYZ (Z value), XY (Y value),
				// numeric-time and box (Q2); any other type leaves NaN.
				if ( Double.IsNaN(dValue) )
				{
					if (prim.DataPoint is NumericDataPoint)
					{
						dValue = ((NumericDataPoint)prim.DataPoint).Value;
					}
					else if (prim.DataPoint is XYZDataPoint)
					{
						dValue = ((XYZDataPoint)prim.DataPoint).ValueZ;
					}
					else if (prim.DataPoint is XYDataPoint)
					{
						dValue = ((XYDataPoint)prim.DataPoint).ValueY;
					}
					else if (prim.DataPoint is NumericTimeDataPoint)
					{
						dValue = ((NumericTimeDataPoint)prim.DataPoint).NumericValue;
					}
					else if (prim.DataPoint is BoxSet)
					{
						dValue = ((BoxSet)prim.DataPoint).Q2;
					}
				}

				// The series label comes from the primitive's series when present, else from its
				// data point.
				string seriesLabel;
				if (prim.Series != null)
				{
					seriesLabel = prim.Series.Label;
				}
				else
				{
					seriesLabel = prim.DataPoint.Label;
				}
				return new ChartDataEventArgs(prim.Row, prim.Column, dValue, prim.Layer.LayerID, seriesLabel, prim.DataPoint.Label, prim);
			}
			else if (prim.Row == -1 || prim.Column == -1)
			{
				if (prim.Value is double && prim.Layer != null)
				{
					return new ChartDataEventArgs(-1, -1, (double)prim.Value, prim.Layer.LayerID, "", "");
				}
				if (prim.Path == null ||  prim.Path.IndexOf("Drill") == -1)
				{
					return null;
				}
			}

			// Gantt primitives report the task length in ticks: a two-hour task gives
			// 72,000,000,000. Value must be a DateTime array of at least two entries.
			if (prim.Layer is GanttLayer)
			{
				GanttSeriesCollection ganttSeries = ((GanttLayer)prim.Layer).GanttData.Series;
				GanttSeries currentSeries = ganttSeries[prim.Row];
				DateTime[] values = (DateTime[])prim.Value;
				TimeSpan diff = values[1].Subtract(values[0]);
				return new ChartDataEventArgs(prim.Row, prim.Column, diff.Ticks, prim.Layer.LayerID, currentSeries.Key, ganttSeries.GetItemLabel(prim.Column), prim);
			}

			// Histogram values are converted straight to double with empty labels.
			if (prim.Layer is HistogramLayer)
			{
				return new ChartDataEventArgs(prim.Row, prim.Column, Convert.ToDouble( prim.Value), prim.Layer.LayerID, "","", prim);
			}

			// TreeMap Special Case Handling
			if (prim.Layer is TreeMapLayer)
			{
				// Tree map primitives report the data point's size, or the series value when only
				// a series is attached.
				TreeMapDataPoint point = prim.DataPoint as TreeMapDataPoint;
				if (point != null)
				{
					return new ChartDataEventArgs(prim.Row, prim.Column, point.SizeValue, prim.Layer.LayerID, point.Label, point.Label, prim);
				}
				TreeMapSeries series = prim.Series as TreeMapSeries;
				if (series != null)
				{
					return new ChartDataEventArgs(prim.Row, prim.Column, series.Value, prim.Layer.LayerID, series.Label, series.Label, prim);
				}
			}


			// The returned row and column start as display indexes and are mapped back to raw
			// indexes through the data filter.
			IChartData tempData = null;
			int row = prim.Row;
			int column = prim.Column;
			string layerID;
			if (prim.Layer != null)
				layerID = prim.Layer.LayerID;
			else
				layerID = "";
			if (data != null)
			{
				IChartDataFilter filter = data as IChartDataFilter;
				// Multi chart types need the data of the layer that owns the primitive.
				if (filter != null)
				{
					// Combined charts map through the dataset of the layer that owns the primitive
					// when it exists, falling back to the main filter.
					if (ChartType == ChartType.ColumnLineChart ||
						ChartType == ChartType.ScatterLineChart)
					{
						// Need to get the correct chart from the list
						IChartData rt = getProperDataForMultipleChart(prim);
						if (rt != null)
							filter = (IChartDataFilter)rt;
					}
				
					// With swapping, the display column becomes the raw row and the display row
					// the raw column: display (1,3) maps to GetRealRowNumber(3) and
					// GetRealColumnNumber(1).
					if (filter.GetSwapRowsAndColumns())
					{
						row = filter.GetRealRowNumber(prim.Column);
						column = filter.GetRealColumnNumber(prim.Row);
					}
					else
					{
						row = filter.GetRealRowNumber(row);
						column = filter.GetRealColumnNumber(column);
					}
				}
				// Values and labels are read from the owning dataset using display indexes, while
				// the returned indexes are the raw ones.
				tempData = data;
				if (ChartType == ChartType.ColumnLineChart ||
					ChartType == ChartType.ScatterLineChart)
				{
					IChartData rt = getProperDataForMultipleChart(prim);
					if (rt != null)
					{
						tempData = rt;

					}
				}


			}

			// Primitives matching no branch below report 0 with empty labels.
			double value = 0;
			object rowLabel = "";
			object columnLabel = "";
			// A pie row equal to the row count, one past the last real row, is the "others" slice;
			// its value comes from the layer and its row label from the appearance.
			if ((chartLayer is PieLayer || chartLayer is Pie3DLayer) &&  ( prim.Row == tempData.GetRowCount()))
			{
				PieChartAppearance appearance = chartLayer.GetAppearance() as PieChartAppearance;
				rowLabel = appearance.OthersCategoryText;
				if (chartLayer is PieLayer)
				{
					value = (((PieLayer)chartLayer).GetOthersValue());
                    columnLabel = tempData.GetColumnLabel(prim.Column);
				}
				else if (chartLayer is Pie3DLayer)
				{
					value = (((Pie3DLayer)chartLayer).GetOthersValue());
                    columnLabel = tempData.GetColumnLabel(prim.Column);
				}

			}
			else if (chartLayer is ParetoLayer && prim is Primitives.DataPoint)
			{
				// A Pareto value that fails to parse leaves 0, since TryParse writes 0 on failure.
				if (prim.Value != null)
				{
					Double.TryParse(prim.Value.ToString(), System.Globalization.NumberStyles.Any, null, out value);
				}

				rowLabel = tempData.GetRowLabel(prim.Row);
				columnLabel = tempData.GetColumnLabel(prim.Column);
			}
			else if ((prim.Layer is PieLayer) && prim.Tags != null && prim.Tags.ContainsKey("OthersList") && prim.Tags["OthersList"] is ArrayList)
			{
				PieChartAppearance appearance = ((PieLayer)prim.Layer).GetAppearance() as PieChartAppearance;
				rowLabel = appearance.OthersCategoryText;
				// Values in the "OthersList" tag are summed; for example 3.5 and 1.5 give 5.
				ArrayList othersList = prim.Tags["OthersList"] as ArrayList;
				value = 0;
				foreach (double othersval in othersList)
				{
					value += othersval;
				}
				columnLabel = tempData.GetColumnLabel(prim.Column);
			}
			else if (chartLayer is BoxChartLayer)
			{
				// Each row is a box set; the value shown is the one in the third column.
				value = tempData.GetValue(prim.Row, 2);
				// For the demo box rows, row 0 (30, 35, 40, 50, 70) reports 40.
				rowLabel = tempData.GetRowLabel(prim.Row);
				columnLabel = tempData.GetColumnLabel(2);
			}
            else if (chartLayer is HierarchicalLayer && prim.DataPoint is NumericDataPoint)
            {
				// Hierarchical layers read the numeric point directly, with the point label as
				// column label and the series label as row label when present.
				NumericDataPoint npoint = (NumericDataPoint)prim.DataPoint;
                value = npoint.Value;
                columnLabel = prim.DataPoint.Label;
                if (prim.Series != null)
                {
                    rowLabel = prim.Series.Label;
                }
                
            }
			else if (prim.Row >= 0 && prim.Row < tempData.GetRowCount() && prim.Column >= 0 && prim.Column < tempData.GetColumnCount())
			{
				// Only indexes inside the dataset are read, so out-of-range primitives keep 0 and
				// empty labels.
				value = tempData.GetValue(prim.Row, prim.Column);
				rowLabel = tempData.GetRowLabel(prim.Row);
				columnLabel = tempData.GetColumnLabel(prim.Column);
			}

			// The raw row and column go back together with the display-based value and labels.
			return new ChartDataEventArgs(row, column, value, layerID, rowLabel, columnLabel, prim);
		}

		/// <summary>
		/// Gets/Sets the LayerHash of user overrided layers indexed by some string reference.
		/// </summary>
		public Hashtable LayerHash
		{
			get
			{
				return layerHashTable;
			}
			// The whole table is replaced; layers in the old table are no longer updated or drawn.
			set
			{
				layerHashTable = value;
			}
		}


		/// <summary>
		/// Forces the chart to recalculate all regions.
		/// </summary>
		public void Invalidate()
		{
			// Gives every user layer the current data, color model and 2D grid before everything
			// is laid out again.
			foreach (object key in layerHashTable.Keys)
			{
				((ILayer)layerHashTable[key]).ChartData = data;
				((ILayer)layerHashTable[key]).ChartColorModel = colorModel;
				((ILayer)layerHashTable[key]).Grid = gridLayer.Grid;
			}

			// Marks the core dirty; ResizeAllLayers also does so, and the next draw rebuilds the
			// scene.
			dirty = true;
			ResizeAllLayers();
		}

		/// <summary>
		/// Gets the primitive ( DataPoint ) at the specified point in a given chart.
		/// </summary>
		/// <param name="point">The point in pixel from the base coordinates specified.</param>
		/// <returns>a reference to the specified DataPoint.</returns>
		public Primitive GetChartPrimitiveFromPoint(Point point)
		{
			// Hit testing uses the working scene, not BaseScene or ScrollScene.
			return sceneGraph.GetPrimitiveFromPoint(point);
		}

		/// <summary>
		/// Gets the primitive ( DataPoint ) at a specified row column location on the Chart
		/// </summary>
		/// <param name="row">row value internally addressable</param>
		/// <param name="column">column value internally addressable</param>
		/// <returns>DataPoint object reference at specified point</returns>
		public Primitive GetChartPrimitiveFromRowColumn(int row, int column)
		{
			// Looks up by the row and column stored on primitives in the working scene.
			return sceneGraph.GetPrimitiveFromRowColumn(row, column);
		}

		private bool TryIncludeColumn(IChartDataFilter filter, int columnIndex)
		{
			// Negative or out-of-range indexes, such as -1 for an unset column, are ignored;
			// inside the range the column is included in the filter.
			if (columnIndex >= 0 && columnIndex < filter.GetRawData().GetColumnCount())
			{
				filter.IncludeColumn(columnIndex, true);
				return true;
			}
			return false;
		}

		private void SetDataIntoGanttChart()
		{
			// Turns data into a GanttDataAdapter. A swapped filter or an existing Gantt adapter
			// leaves data unchanged, a series collection keeps only its Gantt series, and a table
			// is read row by row from the configured columns.
			GanttChartAppearance appearance = GetChartLayer().GetAppearance() as GanttChartAppearance;

			IChartDataFilter filter = data as IChartDataFilter;
			SeriesCollection seriesCollection = data as SeriesCollection;

			GanttDataAdapter adapter;
			if (filter != null)
			{
				adapter = filter.GetRawData() as GanttDataAdapter;

				// Ganttdata cannot currently be row/column swapped in the filter
				if (filter.GetSwapRowsAndColumns())
				{
					// Swapped filters are left as they are, so a swapped Gantt table is never
					// converted.
					return;
				}
			}
			else
			{
				adapter = data as GanttDataAdapter;
			}

			// If GanttDataSource is set by user , we use it as first priority
			if (adapter != null)
			{
				return;
			}

			// Series collections keep only their Gantt series, and the result replaces data.
			if (seriesCollection != null)
			{
				GanttDataSource tempGanttDataSource = new GanttDataSource();
				foreach (ISeries series in seriesCollection)
				{
					if (series is GanttSeries)
					{
						tempGanttDataSource.Series.Add(series as GanttSeries);
					}
				}
				data = new GanttDataAdapter(tempGanttDataSource);
				return;
			}



			// Every configured column is included in the filter first, so it has a filtered index
			// to look up.
			TryIncludeColumn(filter, appearance.Columns.StartTimeColumnIndex);
			TryIncludeColumn(filter, appearance.Columns.EndTimeColumnIndex);
			TryIncludeColumn(filter, appearance.Columns.SeriesLabelsColumnIndex);
			TryIncludeColumn(filter, appearance.Columns.ItemLabelsColumnIndex);
			TryIncludeColumn(filter, appearance.Columns.IDColumnIndex);
			TryIncludeColumn(filter, appearance.Columns.LinkToColumnIndex);
			TryIncludeColumn(filter, appearance.Columns.PercentCompleteColumnIndex);
			TryIncludeColumn(filter, appearance.Columns.OwnerColumnIndex);



			int startTimeColumn = filter.GetFilteredColumnNumber(appearance.Columns.StartTimeColumnIndex);
				int endTimeColumn = filter.GetFilteredColumnNumber(appearance.Columns.EndTimeColumnIndex);

			// Without both a start and an end column, data is left unconverted.
			if (startTimeColumn <= -1 || endTimeColumn <= -1)
			{
				return;
			}
			int seriesLabelColumn = filter.GetFilteredColumnNumber(appearance.Columns.SeriesLabelsColumnIndex);
			int itemLabelColumn = filter.GetFilteredColumnNumber(appearance.Columns.ItemLabelsColumnIndex);
			int idColumn = filter.GetFilteredColumnNumber(appearance.Columns.IDColumnIndex);
			int linkToColumn = filter.GetFilteredColumnNumber(appearance.Columns.LinkToColumnIndex);
			int percentCompleteColumn = filter.GetFilteredColumnNumber(appearance.Columns.PercentCompleteColumnIndex);
			int ownerColumn = filter.GetFilteredColumnNumber(appearance.Columns.OwnerColumnIndex);

			// Create new GanttDataSource object and assign it to layer
			GanttDataSource ganttData = new GanttDataSource();
			((GanttLayer)GetChartLayer()).GanttData = ganttData;

			// By default, there is a single series. This is used when multiple series are not used.
			string seriesKey = "Series";
			// Without a series label column every row goes into one series keyed "Series".
			if (seriesLabelColumn <= -1)
			{
				ganttData.Series.Add(seriesKey);
			}

			// populate GanttDataSource with informaiton supplied by IChartData
			for (int row = 0; row < data.GetRowCount(); row++)
			{
				// A null or non-string series label becomes the empty key, so such rows share one
				// series.
				if (seriesLabelColumn > -1)
				{
					seriesKey = data.GetObjectValue(row, seriesLabelColumn) as string;
					if (seriesKey == null)
					{
						seriesKey = "";
					}
					if (ganttData.Series[seriesKey] == null)
					{
						ganttData.Series.Add(seriesKey);
					}
				}

				// Without an item label the item is named after its row, for example "Item 4";
				// rows sharing a label add their times to the same item.
				string itemKey = null;
				if (itemLabelColumn > -1)
				{
					itemKey = data.GetObjectValue(row, itemLabelColumn) as string;
				}
				if (itemKey == null)
				{
					string tempString = "Item ";
					tempString += row;
					itemKey = tempString;
				}
				if (ganttData.Series[seriesKey].Items[itemKey] == null)
				{
					ganttData.Series[seriesKey].Items.Add(itemKey);
				}

				object startObj = data.GetObjectValue(row, startTimeColumn);
				object endObj = data.GetObjectValue(row, endTimeColumn);

				// Rows without DateTime start and end values still create their item but add no
				// time span.
				if (startObj is DateTime && endObj is DateTime)
				{
					DateTime start = (DateTime)startObj;
					DateTime end = (DateTime)endObj;
					int ganttGroupOrTimeIndex = ganttData.Series[seriesKey].Items[itemKey].Times.Add(start, end);
					if (idColumn > -1)
					{
						object idValue = data.GetObjectValue(row, idColumn);
						double dValue;
				// Integer number style is used, so "12" sets ID 12 while "12.5" is skipped; a link
				// ID is read only when an ID column exists.
				if (idValue != null && double.TryParse(idValue.ToString(), System.Globalization.NumberStyles.Integer, null, out dValue))
                        {
                            ganttData.Series[seriesKey].Items[itemKey].Times[ganttGroupOrTimeIndex].ID = (int)dValue;
                        }
						
						if (linkToColumn > -1)
						{
							object linkToObj = data.GetObjectValue(row, linkToColumn);
							double dLink;
					if (linkToObj != null && double.TryParse(linkToObj.ToString(), System.Globalization.NumberStyles.Integer, null, out dLink))
							{
								ganttData.Series[seriesKey].Items[itemKey].Times[ganttGroupOrTimeIndex].LinkToID = (int)dLink;
							}
						}
					}
					if (percentCompleteColumn > -1)
					{
						object percentCompleteObj = data.GetObjectValue(row, percentCompleteColumn);
						double dComplete;
				// Percent complete uses the integer style too, so "50" is accepted and "50.5"
				// skipped.
				if (percentCompleteObj != null && double.TryParse(percentCompleteObj.ToString(), System.Globalization.NumberStyles.Integer, null, out dComplete))
						{
							ganttData.Series[seriesKey].Items[itemKey].Times[ganttGroupOrTimeIndex].PercentComplete = dComplete;
						}
					}
					if (ownerColumn > -1)
					{
						ganttData.Series[seriesKey].Items[itemKey].Times[ganttGroupOrTimeIndex].Owner = data.GetObjectValue(row, ownerColumn) as string;
					}
				}
			}
			// The GanttData just filled was already assigned to the layer, and data now wraps the
			// same object.
			data = new GanttDataAdapter(ganttData);
		}

		/// <summary>
		/// Gets the scrollbar associated with the control.
		/// </summary>
		public ScrollBar ChartScrollBar
		{
			get
			{
				// Returns the scroll bar created in the constructor or by SkinImage.
				return _scrollBar;
			}
		}


		/// <summary>
		/// Gets or sets a skin to be represented by the scroll bar.
		/// </summary>
		public System.Drawing.Bitmap SkinImage
		{
			get
			{
				return skinImage;
			}
			set
			{
				// A null image selects the built-in resource skin, while the stored skinImage
				// stays null.
				if (_scrollBar == null)
				{
					_scrollBar = new ScrollBar(Is3D);
				}
				if (value != null)
				{
					_scrollBar.ScrollbarSkin = new Resources.ScrollBarSkin(value);
				}
				else
				{
					_scrollBar.ScrollbarSkin = new Resources.ScrollBarSkin( SR.GetBitmap ("GR_BW"));
				}
				skinImage = value;
			}
		}


		private bool HasLogarithmicAxis()
		{
			// True if any of the six axes, primary or secondary, is logarithmic.
			ChartGridAppearance cga = (ChartGridAppearance)component.GetChartAppearance(ChartAppearanceTypes.Axis);
			return cga.X.NumericAxisType == NumericAxisType.Logarithmic ||
				cga.Y.NumericAxisType == NumericAxisType.Logarithmic ||
				cga.Z.NumericAxisType == NumericAxisType.Logarithmic ||
				cga.X2.NumericAxisType == NumericAxisType.Logarithmic ||
				cga.Y2.NumericAxisType == NumericAxisType.Logarithmic ||
				cga.Z2.NumericAxisType == NumericAxisType.Logarithmic;				
		}

		/// <summary>
		/// One generator shared by all instances for demo data and surrogate jitter.
		/// </summary>
		internal static readonly Random RANDOM = new Random();
		/// <summary>
		/// Filled by the first constructor call and shared by every instance afterwards.
		/// </summary>
		private static Hashtable surrogateTableData = null;
		
		/// <summary>
		/// Gets the properly adjusted rowAndColumn index after taking filtering, swapping, preprocessing etc..
		/// </summary>
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		[System.ComponentModel.Browsable(false)]
		public Point InternalRowAndColumn(Point externalRowAndColumn)
		{
			// The inverse of the mapping in GetChartInfoFromPrimitive: raw indexes go in and
			// filtered ones come out. X is taken as the row and Y as the column, and swapping
			// exchanges them.
			IChartDataFilter arrayAdapter = null;

			// Gantt data has no filter, so the point is returned unchanged.
			if (data is GanttDataAdapter)
			{
				return externalRowAndColumn;
			}

			int xCoordinate = externalRowAndColumn.X;
			int yCoordinate = externalRowAndColumn.Y;

			arrayAdapter = data as IChartDataFilter;
			int row, column;
			if (arrayAdapter != null)
			{
				// Swapped: (2,5) becomes (GetFilteredRowNumber(5), GetFilteredColumnNumber(2));
				// unswapped it becomes (GetFilteredRowNumber(2), GetFilteredColumnNumber(5)).
				if (arrayAdapter.GetSwapRowsAndColumns())
				{
					row = arrayAdapter.GetFilteredRowNumber(yCoordinate);
					column = arrayAdapter.GetFilteredColumnNumber(xCoordinate);
				}
				else
				{
					row = arrayAdapter.GetFilteredRowNumber(xCoordinate);
					column = arrayAdapter.GetFilteredColumnNumber(yCoordinate);
				}
			}
			else
			{
				// Data that is not a filter, such as a series collection, passes through
				// unchanged.
				row = xCoordinate;
				column = yCoordinate;
			}
			return new Point(row, column);
		}
	}
}
