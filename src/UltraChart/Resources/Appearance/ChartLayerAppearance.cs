namespace Infragistics.UltraChart.Resources.Appearance
{
	using System;
	using System.Drawing.Design;
	using System.Runtime.InteropServices;
	using System.ComponentModel;
    using System.Collections.Generic;
	using System.Security.Permissions;
	using System.Text;

    using Infragistics.UltraChart.Data.Series;
    using Infragistics.UltraChart.Resources;
    using Infragistics.UltraChart.Resources.Appearance;
    using Infragistics.UltraChart.Resources.Editor;
    using Infragistics.UltraChart.Core;
    using Infragistics.UltraChart.Core.Layers;
	using Infragistics.UltraChart.Shared.Styles;
    using Infragistics.Win.UltraWinChart;

	/// <summary>
	/// ChartLayerAppearance class.
	/// </summary>
	/// <remarks>
	/// <p class="body">The ChartLayerAppearance defines a single layer in a chart.  Layers can be stacked on top of one another for cumulative effects, 
	/// combined for superpositioned charts (multiple chart types available for a given chart area), or target the same data series, for example, for 
	/// overlaying area charts over column or line charts.</p>
	/// </remarks>
	/// <seealso cref= Infragistics.UltraChart.Data.Series.SeriesCollection"/>
	/// <seealso cref= SeriesType"/>
	/// <seealso cref= AxisItem"/>
	/// <seealso cref= ChartArea"/>
	/// <seealso cref= Column"/>
	/// <seealso cref= ChartType"/>
	/// <seealso cref= AxisDataType"/>
	/// <seealso cref= UltraChart"/>
	[TypeConverter(typeof(ChartCollectionObjectConverter))]
	[ComVisible(true)]
	public class ChartLayerAppearance : ChartAppearance, ICloneable
	{
		#region Members

		// members
        private string _ChartAreaKey = "";
	
        // axis keys are stored in members to allow axes collection to be changed
        // and the axis keys updated
        private string _AxisXKey = "";
        private string _AxisYKey = "";
        private string _AxisY2Key = "";
        
        // members
        private bool _Visible = true;
		private string _Key = "";

		private ChartTypeAppearance _ChartTypeAppearance;
		private LegendItemType legendItem;
		private ChartType _ChartType;
		private SeriesCollection _Series;
		private string _SeriesListInternal;
		private ChartArea _ChartArea;
		private AxisItem _AxisX;
		private AxisItem _AxisY;
		private AxisItem _AxisY2;
		private ChartLayer _ChartLayer;
        private bool _SwapRowsAndColumns;

		#endregion Members

        #region SetComponent
        /// <summary>
        /// SetComponent function.
        /// </summary>
        /// <remarks>
        /// <p class="body">Sets the component.</p>
        /// </remarks>
        /// <param name="chartComponent">Gets the chartComponent.</param>
        /// <seealso cref="IChartComponent"/>
        public override void SetComponent(IChartComponent chartComponent)
        {
            // The type appearance and the series collection are attached to the new component only
            // when it is not null.
            base.SetComponent(chartComponent);
            if (chartComponent != null)
            {
                if (this.ChartTypeAppearance != null)
                {
                    this.ChartTypeAppearance.SetComponent(chartComponent);
                }
                this.Series.SetComponent(chartComponent);
            }
        }
        #endregion SetComponent

        #region ToString

        /// <summary>
        /// Returns a text representation of the object.
        /// </summary>
        /// <returns>Returns string.</returns>
        public override string ToString()
        {
            return Key + " (" + ChartType.ToString() + ")";
        }
        #endregion ToString

        #region CreateChartLayer

        /// <summary>
        /// Creates chart layer for the current appearance.
        /// </summary>
        /// <param name="chartComponent">Reference to a chart component object.</param>
        /// <param name="core">Reference to a chart core object.</param>
        public virtual void CreateChartLayer(IChartComponent chartComponent, ChartCore core)
        {
            // A layer that already exists is reused as it stands. Its data is not refreshed here,
            // so changes to series or swapping only take effect after the cached layer is cleared,
            // for example by setting ChartType.
            ChartLayer chartLayer = this.ChartLayer;

            if (chartLayer == null)
            {
                switch (this.ChartType)
                {
                    case ChartType.ColumnChart:
                    case ChartType.StackColumnChart:
                        chartLayer = new ColumnLayer(chartComponent, core);
                        break;
                    case ChartType.BarChart:
                    case ChartType.StackBarChart:
                        chartLayer = new BarLayer(chartComponent, core);
                        break;
                    case ChartType.AreaChart:
                    case ChartType.StackAreaChart:
                        chartLayer = new AreaLayer(chartComponent, core);
                        break;
                    case ChartType.LineChart:
                    case ChartType.StackLineChart:
                        chartLayer = new LineLayer(chartComponent, core);
                        break;
                    case ChartType.PieChart:
                        chartLayer = new PieLayer(chartComponent, core);
                        break;
                    case ChartType.BubbleChart:
                        chartLayer = new BubbleLayer(chartComponent, core);
                        break;
                    case ChartType.ScatterChart:
                        chartLayer = new ScatterLayer(chartComponent, core);
                        break;
                    case ChartType.HeatMapChart:
                        chartLayer = new HeatMapLayer(chartComponent, core);
                        break;
                    case ChartType.CandleChart:
                        chartLayer = new CandleLayer(chartComponent, core);
                        break;
                    case ChartType.RadarChart:
                        chartLayer = new RadarLayer(chartComponent, core);
                        break;
                    case ChartType.DoughnutChart:
                        chartLayer = new DoughnutLayer(chartComponent, core);
                        break;
                    case ChartType.SplineChart:
                    case ChartType.StackSplineChart:
                        chartLayer = new SplineLayer(chartComponent, core);
                        break;
                    case ChartType.SplineAreaChart:
                    case ChartType.StackSplineAreaChart:
                        chartLayer = new SplineAreaLayer(chartComponent, core);
                        break;
                    case ChartType.StepLineChart:
                        // Step line and step area share one layer class, and the flag tells them
                        // apart.
                        chartLayer = new StepLineLayer(chartComponent, core, false);
                        break;
                    case ChartType.StepAreaChart:
                        chartLayer = new StepLineLayer(chartComponent, core, true);
                        break;
                    case ChartType.GanttChart:
                        chartLayer = new GanttLayer(chartComponent, core);
                        break;
                    case ChartType.PolarChart:
                        chartLayer = new PolarLayer(chartComponent, core);
                        break;
                    case ChartType.ParetoChart:
                        chartLayer = new ParetoLayer(chartComponent, core);
                        break;
                    case ChartType.BoxChart:
                        chartLayer = new BoxChartLayer(chartComponent, core);
                        break;
                    case ChartType.ProbabilityChart:
                        chartLayer = new ProbabilityLayer(chartComponent, core);
                        break;
                }
                if (chartLayer != null)
                {
                    // The appearance is applied before the data. Only the series that are
                    // currently visible are passed on.
                    chartLayer.SetAppearance(this.ChartTypeAppearance);

                    SeriesCollection sc = this.Series.GetVisibleSeries();

                    // Swapping happens on the filtered set, so hidden series never take part in
                    // the swap.
                    if (SwapRowsAndColumns)
                        sc = SeriesSwap.Swap(sc);

                    chartLayer.SetData(sc);

                    // The Pareto layer sets up its columns only after its data has been set.
                    if (chartLayer is ParetoLayer)
                        ((ParetoLayer)chartLayer).InitializeColumns();
                }

                this.ChartLayer = chartLayer;

            }
        }

        #endregion

		#region Constructors

		/// <summary>
		/// Constructor for ChartLayerAppearance.
		/// </summary>
		public ChartLayerAppearance()
            : this(null)
		{
		}

        /// <summary>
        /// Constructor for ChartLayerAppearance.
        /// </summary>
        /// <param name="chartComponent">IChartComponent chart component.</param>
        public ChartLayerAppearance(IChartComponent chartComponent) : base(chartComponent)
        {
            // Set through the property so that a matching column appearance is created alongside
            // the type.
            this.ChartType = ChartType.ColumnChart;

            _Series = new SeriesCollection(chartComponent);
        }

        #endregion Constructors

        #region SetAppearance

        /// <summary>
		/// ChartTypeAppearance property.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [PersistenceMode(PersistenceMode.InnerProperty)]
		[TypeConverter(typeof(Infragistics.UltraChart.Resources.Appearance.ChartTypeAppearance.ChartTypeAppearanceConverter))]
        [LocalizedDescription("SR_20053_16")]
		public ChartTypeAppearance ChartTypeAppearance
		{
			get
			{
				return _ChartTypeAppearance;
			}
			set 
			{
				_ChartTypeAppearance = value;

                if (value != null)
                {
                    value.SetComponent(this.ChartComponent);
                }
			}
		}

		/// <remarks>
		/// This property is used by the .NET design time serialization to determine if the property needs to be serialized.
		/// </remarks>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeChartTypeAppearance()
		{
			// This throws if ChartTypeAppearance is null. The constructor always sets one through
			// ChartType, but the public setter accepts null.
			return this.ChartTypeAppearance.ShouldSerialize();
		}

        /// <summary>
        /// Stores the appearance without going through the public setter. It attaches the
        /// appearance to this layer's component when it is not null.
        /// </summary>
        private void SetAppearance(ChartTypeAppearance appearance)
        {
            _ChartTypeAppearance = appearance;

            if (appearance != null)
            {
                appearance.SetComponent(this.ChartComponent);
            }
        }
        #endregion SetAppearance

		#region LengendItem

		/// <summary>
		/// LegendItem property.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[NotifyParentProperty(true)]
        [PersistenceMode(PersistenceMode.Attribute)]
        [LocalizedDescription("SR_20053_17")]
        [DefaultValue(LegendItemType.Auto)]
        public LegendItemType LegendItem
		{
			get
			{
				return legendItem;
			}
			set
			{
				legendItem = value;
			}
		}
		#endregion LengendItem

		#region ChartType

		/// <summary>
		/// ChartType property.
		/// </summary>
		[LocalizedDescription("SR_20053_18")]
		[NotifyParentProperty(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [PersistenceMode(PersistenceMode.Attribute)]
        [Editor("Infragistics.UltraChart.Design.ChartTypeEditor, Infragistics2.Win.UltraChart.v9.2.Design, Version=9.2.20092.1003, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
        public ChartType ChartType
        {
            get
            {
                return _ChartType;
            }
            set
            {
                // The cached drawing layer is dropped on every type change, so CreateChartLayer
                // builds a new one that matches the new type.
                this.ChartLayer = null;
                switch (value)
                {
                    case ChartType.ColumnChart:
                    case ChartType.StackColumnChart:
                        // An existing appearance of the matching kind is kept, so its settings
                        // survive a switch between paired types such as column and stacked column.
                        if (this.ChartTypeAppearance is ColumnChartAppearance == false)
                        {
                            this.SetAppearance(new ColumnChartAppearance(this.component));
                        }
                        break;
                    case ChartType.BarChart:
                    case ChartType.StackBarChart:
                        if (this.ChartTypeAppearance is BarChartAppearance == false)
                        {
                            this.SetAppearance(new BarChartAppearance(this.component));
                        }
                        break;
                    case ChartType.AreaChart:
                    case ChartType.StackAreaChart:
                        if (this.ChartTypeAppearance is AreaChartAppearance == false)
                        {
                            this.SetAppearance(new AreaChartAppearance(this.component));
                        }
                        break;
                    case ChartType.LineChart:
                    // Line, step line, step area and stacked line all share one line appearance,
                    // even though CreateChartLayer draws the step types with a different layer.
                    case ChartType.StepLineChart:
                    case ChartType.StepAreaChart:
                    case ChartType.StackLineChart:
                        if (this.ChartTypeAppearance is LineChartAppearance == false)
                        {
                            this.SetAppearance(new LineChartAppearance(this.component));
                        }
                        break;
                    case ChartType.PieChart:
                        if (this.ChartTypeAppearance is PieChartAppearance == false)
                        {
                            this.SetAppearance(new PieChartAppearance(this.component));
                        }
                        break;
                    case ChartType.BubbleChart:
                        if (this.ChartTypeAppearance is BubbleChartAppearance == false)
                        {
                            this.SetAppearance(new BubbleChartAppearance(this.component));
                        }
                        break;
                    case ChartType.ScatterChart:
                        if (this.ChartTypeAppearance is ScatterChartAppearance == false)
                        {
                            this.SetAppearance(new ScatterChartAppearance(this.component));
                        }
                        break;
                    case ChartType.CandleChart:
                        if (this.ChartTypeAppearance is CandleChartAppearance == false)
                        {
                            this.SetAppearance(new CandleChartAppearance(this.component));
                        }
                        break;
                    case ChartType.RadarChart:
                        if (this.ChartTypeAppearance is RadarChartAppearance == false)
                        {
                            this.SetAppearance(new RadarChartAppearance(this.component));
                        }
                        break;
                    case ChartType.DoughnutChart:
                        if (this.ChartTypeAppearance is DoughnutChartAppearance == false)
                        {
                            this.SetAppearance(new DoughnutChartAppearance(this.component));
                        }
                        break;
                    case ChartType.SplineChart:
                    case ChartType.StackSplineChart:
                        if (this.ChartTypeAppearance is SplineChartAppearance == false)
                        {
                            this.SetAppearance(new SplineChartAppearance(this.component));
                        }
                        break;
                    case ChartType.SplineAreaChart:
                    case ChartType.StackSplineAreaChart:
                        if (this.ChartTypeAppearance is SplineAreaChartAppearance == false)
                        {
                            this.SetAppearance(new SplineAreaChartAppearance(this.component));
                        }
                        break;
                    case ChartType.GanttChart:
                        if (this.ChartTypeAppearance is GanttChartAppearance == false)
                        {
                            this.SetAppearance(new GanttChartAppearance(this.component));
                        }
                        break;
                    case ChartType.PolarChart:
                        if (this.ChartTypeAppearance is PolarChartAppearance == false)
                        {
                            this.SetAppearance(new PolarChartAppearance(this.component));
                        }
                        break;
                    case ChartType.ParetoChart:
                        if (this.ChartTypeAppearance is ParetoChartAppearance == false)
                        {
                            this.SetAppearance(new ParetoChartAppearance(this.component));
                        }
                        break;
                    case ChartType.BoxChart:
                        if (this.ChartTypeAppearance is BoxChartAppearance == false)
                        {
                            this.SetAppearance(new BoxChartAppearance(this.component));
                        }
                        break;
                    case ChartType.ProbabilityChart:
                        if (this.ChartTypeAppearance is ProbabilityChartAppearance == false)
                        {
                            this.SetAppearance(new ProbabilityChartAppearance(this.component));
                        }
                        break;
                    case ChartType.HeatMapChart:
                        if (this.ChartTypeAppearance is HeatMapChartAppearance == false)
                        {
                            this.SetAppearance(new HeatMapChartAppearance(this.component));
                        }
                        break;
                    default:
                        if (this.ChartComponent != null && this.ChartComponent.ChartType == ChartType.Composite)
                        {
                            // In a composite chart, a value with no case above is handled by
                            // stepping: a value one below or one above the stored type is treated
                            // as a step and the setter recurses with the next value further in
                            // that direction. Example: stored 5, set 4, so 4 is stored and the
                            // setter is called again with 3.
                            int chartEnum = System.Enum.GetValues(typeof(ChartType)).Length;
                            int current = (int)_ChartType;
                            int desired = (int)value;

                            // The stored type is written before the recursive call so the next
                            // call compares against the value just stepped to. If that next value
                            // has a case above, the recursion stops there.
                            if (desired == current - 1)
                            {
                                _ChartType = (ChartType)desired;
                                ChartType = (ChartType)(desired - 1);
                            }
                            else
                                if (desired == current + 1)
                            {
                                _ChartType = (ChartType)desired;
                                // The modulo wraps a step past the last enum value back to zero.
                                // Example: with 30 values, a request for 29 when 28 is stored
                                // recurses with (29 + 1) % 30 = 0.
                                ChartType = (ChartType)((desired + 1) % chartEnum);
                            }
                            else
                            {
                                // This branch covers the downward wrap from the first value to the
                                // last one. Here the recursion continues downward from the last
                                // value.
                                if (desired == (chartEnum - 1) && current == 0)
                                {
                                    _ChartType = (ChartType)desired;
                                    ChartType = (ChartType)(desired - 1);
                                }
                                else
                                {
                                    // Any jump of more than one step is stored as given, with no
                                    // stepping.
                                    _ChartType = value;
                                    UpdateAll(false, true);
                                }
                            }
                            return;
                        }
                        break;
                }

                _ChartType = value;
                UpdateAll(false, true);
            }
		}
		#endregion ChartType

        #region Series
        /// <summary>
		/// Series property.
		/// </summary>
		/// <remarks>
		/// <p class="body">The Series collection designates data points to render in a chart.  Each layer in an application may have its own series 
		/// to render, for example, in a single axis, multi-chart type design.  Multiple Series collections may also be used in a single layer, 
		/// specified by the Multiple Series Style.</p>
		/// </remarks>
		[LocalizedDescription("SR_20053_19")]
		[Editor("Infragistics.UltraChart.Resources.Editor.SeriesPickerEditor, Infragistics2.Win.UltraChart.v9.2.Design, Version=9.2.20092.1003, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public SeriesCollection Series
        {
            get
            {
                return _Series;
            }
        }

        internal void PopulateSeries()
        {
            // This resolves the "|"-separated keys kept from deserialization into series held by
            // the component. Empty keys are skipped, and so are keys that do not resolve. A series
            // already in the collection is not added twice, so a list such as "a||a" adds series
            // "a" once.
            string[] keys = this.SeriesListInternal.Split("|".ToCharArray());
            for (int i = 0; i < keys.Length; i++)
            {
                string key = keys[i];

                if (key != null && key.Length > 0)
                {
                    // This needs component and SeriesListInternal to be set, since both are
                    // dereferenced without a check.
                    ISeries series = component.Series.FromKey(key);
                    if (series != null && !this.Series.Contains(series))
                        this.Series.Add(series);
                }

            }

            // The pending list is cleared so that the keys are resolved only once.
            this.SeriesListInternal = null;
        }

        internal string SeriesListInternal
        {
            get
            {
                return _SeriesListInternal; 
            }
            set
            {
                _SeriesListInternal = value;
            }
        }

        /// <summary>
        /// Converts a string to an Series Collection to be assigned to the current appearance.
        /// </summary>
        /// <remarks>You do not call this property directly.</remarks>
        /// <seealso cref="SeriesCollection"/>
        [PersistenceMode(PersistenceMode.Attribute)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Browsable(false)]
        public string SeriesList
        {
            get
            {
                string keys = "";

                System.Collections.Specialized.StringCollection names = new System.Collections.Specialized.StringCollection();
                // Keys are written once each and joined with "|". For example, series keys a, b, a
                // give "a|b".
                for (int i = 0; i < this.Series.Count; i++)
                {
                        if (!names.Contains(this.Series[i].Key))
                        {
                            names.Add(this.Series[i].Key);

                            keys += this.Series[i].Key + "|";
                        }
                }

                // Only the single trailing separator is removed.
                if (keys.EndsWith("|"))
                {
                    int index = keys.LastIndexOf("|");
                    if(index >= 0)
						keys = keys.Remove(index, 1);
                }

                // While a preset is being saved and no series are attached, the unresolved list is
                // written back out, so saved keys are not lost. Outside preset saving, an empty
                // collection gives "".
                if (keys.Length == 0 &&
                    this.ChartComponent != null &&
                    this.ChartComponent.IsSavingPreset)
                {
                    return _SeriesListInternal;
                }

                return keys;
            }
            set
            {
                this.SeriesListInternal = value;
            }
        }

        /// <remarks>
        /// This property is used by the .NET design time serialization to determine if the property needs to be serialized.
        /// </remarks>
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected bool ShouldSerializeSeriesList()
        {
            string list = SeriesList;
            return list != null && list.Length > 0;
        }
		#endregion

		#region ChartArea

        /// <summary>
        /// ChartArea property.
        /// </summary>
        /// <remarks>
        /// <p class="body">Designates a particular chart area to render in
        /// multi-pane chart applications.  As multiple layers may be assigned to the same ChartArea, one ChartArea may be associated with a number 
        /// of layers, each with their own chart type.  This property is useful for designing multi-pane charts.</p>
        /// </remarks>
        [LocalizedDescription("SR_20053_20")]
        [Editor("Infragistics.UltraChart.Resources.Editor.ChartAreaPickerEditor, Infragistics2.Win.UltraChart.v9.2.Design, Version=9.2.20092.1003, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
        [TypeConverterAttribute(typeof(System.ComponentModel.ExpandableObjectConverter))]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ChartArea ChartArea
        {
            get
            {
                return _ChartArea;
            }
            set
            {
                _ChartArea = value;
                // This assignment reads the key from the new area and stores it, so the kept key
                // matches the area. If the area is null, the old key is kept only when a preset is
                // being saved, and otherwise it is cleared.
                ChartAreaKey = this.ChartAreaKey;
            }
        }
        /// <remarks>
        /// This property is used by the .NET design time serialization to determine if the property needs to be serialized.
        /// </remarks>
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected bool ShouldSerializeChartArea()
        {
            // The area object is saved only through ChartAreaKey.
            return false;
        }

        /// <remarks>
        /// This method is used by the .NET design time serialization to reset the property value.
        /// </remarks>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void ResetChartArea()
        {
            this.ChartArea = null;
        }

        internal string ChartAreaKeyInternal
        {
            get
            {
                return _ChartAreaKey;
            }
            set
            {
                _ChartAreaKey = value;
            }
        }

        /// <summary>
        /// ChartAreaKey property. This property exists to serialize the ChartArea embedded property.
        /// </summary>
        /// <remarks>You do not call this property directly.</remarks>
        /// <seealso cref="ChartArea"/>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        public string ChartAreaKey
        {
            get
            {
                // A live area always wins over the stored key. The stored key is returned only
                // during preset saving, so that unresolved references can still be saved.
                if (this.ChartArea != null)
                    return this.ChartArea.Key;

                if (this.ChartComponent != null &&
                    this.ChartComponent.IsSavingPreset)
                {
                    return _ChartAreaKey;
                }

                return "";
            }
            set
            {
                _ChartAreaKey = value;
            }
        }

        /// <remarks>
        /// This property is used by the .NET design time serialization to determine if the property needs to be serialized.
        /// </remarks>
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected bool ShouldSerializeChartAreaKey()
        {
            return ChartAreaKey != null && ChartAreaKey.Length > 0;
        }
        #endregion ChartArea

        #region AxisX

        /// <summary>
		/// AxisX property.
		/// </summary>
		/// <remarks>
		/// <p class="body">Selects a horizontal axis to render data series in a chart.</p>
		/// </remarks>
		[LocalizedDescription("SR_20053_21")]
		[Editor("Infragistics.UltraChart.Resources.Editor.AxisPickerEditor, Infragistics2.Win.UltraChart.v9.2.Design, Version=9.2.20092.1003, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
		[TypeConverterAttribute(typeof(System.ComponentModel.ExpandableObjectConverter))]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public AxisItem AxisX
        {
            get
            {
                return _AxisX;
            }
            set
            {
                // Assigning the same axis again does nothing and does not trigger an update.
                if (_AxisX != value)
                {
                    _AxisX = value;
                    // The key member is refreshed from the new axis in the same way as for the
                    // chart area. The same pattern holds for AxisY and AxisY2.
                    AxisXKey = AxisXKey;

					UpdateAll(false, true);
                }
            }
        }

        /// <remarks>
        /// This property is used by the .NET design time serialization to determine if the property needs to be serialized.
        /// </remarks>
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected bool ShouldSerializeAxisX()
        {
            return false;
        }

        /// <remarks>
        /// This method is used by the .NET design time serialization to reset the property value.
        /// </remarks>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void ResetAxisX()
        {
            this.AxisX = null;
        }

        internal string AxisXKeyInternal
        {
            get
            {
                return _AxisXKey; 
            }
            set 
            {
                _AxisXKey = value;
            }
        }

        /// <summary>
        /// AxisXKey property.  This property exists to serialize the AxisX embedded property.
        /// </summary>
        /// <remarks>You do not call this property directly.</remarks>
        /// <seealso cref="AxisX"/>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public string AxisXKey
        {
            get
            {
                // A live axis wins over the stored key. The stored key is returned only during
                // preset saving.
                if (this.AxisX != null)
                    return this.AxisX.Key;

                if (this.ChartComponent != null &&
                    this.ChartComponent.IsSavingPreset)
                {
                    return _AxisXKey;
                }

                return "";
            }
            set
            {
                _AxisXKey = value;
            }
        }

        /// <remarks>
        /// This property is used by the .NET design time serialization to determine if the property needs to be serialized.
        /// </remarks>
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected bool ShouldSerializeAxisXKey()
        {
            return AxisXKey != null && AxisXKey.Length > 0;
        }
		#endregion AxisX

		#region AxisY

        /// <summary>
        /// AxisY property.
        /// </summary>
        /// <remarks>
        /// <p class="body">Selects a vertical axis for rendering data in a chart layer.</p>
        /// </remarks>
        [LocalizedDescription("SR_20053_22")]
        [Editor("Infragistics.UltraChart.Resources.Editor.AxisPickerEditor, Infragistics2.Win.UltraChart.v9.2.Design, Version=9.2.20092.1003, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
        [TypeConverterAttribute(typeof(System.ComponentModel.ExpandableObjectConverter))]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public AxisItem AxisY
        {
            get
            {
                return _AxisY;
            }
            set
            {
                if (_AxisY != value)
                {
                    _AxisY = value;
                    AxisYKey = AxisYKey;
					UpdateAll(false, true);
                }
            }
        }

        /// <remarks>
        /// This property is used by the .NET design time serialization to determine if the property needs to be serialized.
        /// </remarks>
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected bool ShouldSerializeAxisY()
        {
            return false;
        }

        /// <remarks>
        /// This method is used by the .NET design time serialization to reset the property value.
        /// </remarks>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void ResetAxisY()
        {
            this.AxisY = null;
        }

        internal string AxisYKeyInternal
        {
            get 
            {
                return _AxisYKey; 
            }
            set 
            {
                _AxisYKey = value;
            }
        }

        /// <summary>
        /// AxisYKey property.  This property exists to serialize the AxisY embedded property.
        /// </summary>
        /// <remarks>You do not call this property directly.</remarks>
        /// <seealso cref="AxisX"/>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public string AxisYKey
        {
            get
            {
                if (this.AxisY != null)
                    return this.AxisY.Key;

                if (this.ChartComponent != null &&
                    this.ChartComponent.IsSavingPreset)
                {
                    return _AxisYKey;
                }

                return "";
            }
            set
            {
                _AxisYKey = value;
            }
        }

        /// <remarks>
        /// This property is used by the .NET design time serialization to determine if the property needs to be serialized.
        /// </remarks>
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected bool ShouldSerializeAxisYKey()
        {
            return AxisYKey != null && AxisYKey.Length > 0;
        }
        #endregion AxisY

        #region AxisY2
        /// <summary>
        /// AxisY2 property.
        /// </summary>
        /// <remarks>
        /// <p class="body">Selects a vertical axis for rendering data in a chart layer.</p>
        /// </remarks>
        [LocalizedDescription("SR_20053_23")]
        [Editor("Infragistics.UltraChart.Resources.Editor.AxisPickerEditor, Infragistics2.Win.UltraChart.v9.2.Design, Version=9.2.20092.1003, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
        [TypeConverterAttribute(typeof(System.ComponentModel.ExpandableObjectConverter))]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public AxisItem AxisY2
        {
            get
            {
                return _AxisY2;
            }
            set
            {
                if (_AxisY2 != value)
                {
                    _AxisY2 = value;
					AxisY2Key = AxisY2Key;
					UpdateAll(false, true);
                }
            }
        }

        /// <remarks>
        /// This property is used by the .NET design time serialization to determine if the property needs to be serialized.
        /// </remarks>
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected bool ShouldSerializeAxisY2()
        {
            return false;
        }

        /// <remarks>
        /// This method is used by the .NET design time serialization to reset the property value.
        /// </remarks>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void ResetAxisY2()
        {
            this.AxisY2 = null;
        }

        internal string AxisY2KeyInternal
        {
            get 
            {
                return _AxisY2Key; 
            }
            set 
            {
                _AxisY2Key = value;
            }
        }

        /// <summary>
        /// AxisY2Key property.  This property exists to serialize the AxisY2 embedded property.
        /// </summary>
        /// <remarks>You do not call this property directly.</remarks>
        /// <seealso cref="AxisY2"/>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public string AxisY2Key
        {
            get
            {
                if (this.AxisY2 != null)
                    return this.AxisY2.Key;

                if (this.ChartComponent != null &&
                    this.ChartComponent.IsSavingPreset)
                {
                    return _AxisY2Key;
                }

                return "";
            }
            set
            {
                _AxisY2Key = value;
            }
        }

        /// <remarks>
        /// This property is used by the .NET design time serialization to determine if the property needs to be serialized.
        /// </remarks>
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected bool ShouldSerializeAxisY2Key()
        {
            return AxisY2Key != null && AxisY2Key.Length > 0;
        }
        #endregion AxisY2

        #region Clone

        /// <summary>
        /// Clone returns a copy of teh object.
        /// </summary>
        public ChartLayerAppearance Clone()
        {
            // The clone shares the series collection, the type appearance and the axis and area
            // objects with the source. They are not copied, so a change through one appearance
            // shows in the other.
            ChartLayerAppearance appearance = new ChartLayerAppearance();

            appearance.component = this.component;
            appearance.Key = this.Key;
            // The type is set before SetAppearance, because setting the type would otherwise
            // replace the appearance that is copied over.
            appearance.ChartType = this.ChartType;
            appearance.SetAppearance(this.ChartTypeAppearance);
            appearance._Series = this._Series;
            appearance.AxisX = this.AxisX;
            appearance.AxisY = this.AxisY;
			appearance.AxisY2 = this.AxisY2;
            appearance.ChartArea = this.ChartArea;

            return appearance;
        }

        object ICloneable.Clone()
        {
            return this.Clone();
        }

        #endregion Clone

		#region Visible

		/// <summary>
		/// Visible property.
		/// </summary>
		/// <remarks>
		/// <p class="body">Hides or shows the layer appearance when the chart is rendered.</p>
		/// </remarks>
        [PersistenceMode(PersistenceMode.Attribute)]
		[DefaultValue(true)]
		public bool Visible
		{
			get
			{
				return _Visible; 
			}
			set
			{
				_Visible = value;
			}
		}
		#endregion Visible

        #region ChartLayer
        /// <summary>
        /// ChartLayer property.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public ChartLayer ChartLayer
        {
            get
            {
                return _ChartLayer;
            }
            set
            {
                _ChartLayer = value;
            }
        }
		#endregion

		#region Key

		/// <summary>
		/// Key property.
		/// </summary>
		/// <remarks>
		/// <p class="body">Collections in the Ultrachart assembly are designed to preserve references, that is, their properties may refer to each other.  
		/// The Key property identifies chart layers for subsequent references in a chart.</p>
		/// </remarks>
		[LocalizedDescription("SR_20053_24")]
		public string Key
		{
			get
			{
				return _Key;  
			}
			set
			{
				_Key = value;
			}
		}

        /// <remarks>
        /// This property is used by the .NET design time serialization to determine if the property needs to be serialized.
        /// </remarks>
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected bool ShouldSerializeKey()
        {
            return Key != null && Key.Length > 0;
        }
		#endregion Key

		#region AxesValidForLayer
        /// <summary>
        /// Checks if the axis are valid for the layer.
        /// </summary>
        /// <param name="errorMessage">Error message to be displayed if the the axis are not valid.</param>
		/// <returns>Returns true if axis are valid for the current layer. Returns false otherwise.</returns>
		public bool AxesValidForLayer(out string errorMessage)
		{
			bool valid = false;
			errorMessage = "";

			// Each chart type requires its own axis data types and label modes. A missing required
			// axis makes the check fail. Types with no case here are reported invalid with an
			// empty message.
			switch(this.ChartType)
			{
				case ChartType.ColumnChart:
				case ChartType.StackColumnChart:
                    valid = (this.AxisX != null &&
                        this.AxisY != null &&
                        this.AxisX.DataType == AxisDataType.String &&
                        this.AxisX.SetLabelAxisType == SetLabelAxisType.GroupBySeries &&
                        this.AxisY.DataType == AxisDataType.Numeric);
					
					if(!valid)
						errorMessage = SR.GetString("ChartLayerAppearance_Error_2");
					break;

				case ChartType.BarChart:
				case ChartType.StackBarChart:
					valid = (this.AxisX != null &&
						this.AxisY != null &&
						this.AxisY.DataType == AxisDataType.String &&
						this.AxisY.SetLabelAxisType == SetLabelAxisType.GroupBySeries &&
						this.AxisX.DataType == AxisDataType.Numeric);
					
					if(!valid)
						errorMessage = SR.GetString("ChartLayerAppearance_Error_3");
					break;

				case ChartType.AreaChart:
				case ChartType.LineChart:
                case ChartType.SplineChart:
                case ChartType.SplineAreaChart:
                case ChartType.StackAreaChart:
				case ChartType.StackLineChart:
                case ChartType.StackSplineChart:
                case ChartType.StackSplineAreaChart:
				{
					// Line-like charts accept either a string axis with continuous labels or a
					// time X axis. In both cases the Y axis must be numeric.
					valid = (this.AxisX != null &&
						this.AxisY != null &&
						this.AxisX.DataType == AxisDataType.String &&
						this.AxisX.SetLabelAxisType == SetLabelAxisType.ContinuousData &&
						this.AxisY.DataType == AxisDataType.Numeric) ||
						(this.AxisX != null &&
						this.AxisY != null &&
						this.AxisX.DataType == AxisDataType.Time &&
						this.AxisY.DataType == AxisDataType.Numeric);

					if(!valid)
						errorMessage = SR.GetString("ChartLayerAppearance_Error_1_20061");
					break;
				}

				// Radial chart types need no axes, so they are always valid.
				case ChartType.PieChart:
				case ChartType.RadarChart:
				case ChartType.DoughnutChart:
				case ChartType.PolarChart:
				{
					valid = true;
					break;
				}

				case ChartType.BubbleChart:
				case ChartType.ScatterChart:
                case ChartType.ProbabilityChart:
					// Both axes must be numeric, except that X may also be time.
					valid = (this.AxisX != null &&
						(this.AxisX.DataType == AxisDataType.Numeric || 
						this.AxisX.DataType == AxisDataType.Time)) &&
						(this.AxisY != null &&
						this.AxisY.DataType == AxisDataType.Numeric);
					
					if(!valid)
						errorMessage = SR.GetString("ChartLayerAppearance_Error_4");

					break;

				case ChartType.HeatMapChart:
					valid = (this.AxisX != null &&
						this.AxisY != null &&
						this.AxisX.DataType == AxisDataType.String &&
						this.AxisY.DataType == AxisDataType.String &&
						this.AxisX.SetLabelAxisType == SetLabelAxisType.ContinuousData &&
						this.AxisY.SetLabelAxisType == SetLabelAxisType.ContinuousData);

					if(!valid)
						errorMessage = SR.GetString("ChartLayerAppearance_Error_7");
					break;

				case ChartType.CandleChart:
					// Candle charts require a Y2 axis to be present, but its data type is not
					// checked.
					valid = (this.AxisX != null &&
						this.AxisY != null &&
						this.AxisY2 != null &&
						this.AxisX.DataType == AxisDataType.String &&
						this.AxisX.SetLabelAxisType == SetLabelAxisType.DateData &&
						this.AxisY.DataType == AxisDataType.Numeric &&
						this.AxisY.DataType == AxisDataType.Numeric);

					if(!valid)
						errorMessage = SR.GetString("ChartLayerAppearance_Error_5");

					break;

                case ChartType.StepLineChart:
                case ChartType.StepAreaChart:
					{
						valid = (this.AxisX != null &&
							this.AxisY != null &&
							this.AxisX.DataType == AxisDataType.Time &&
                            this.AxisY.DataType == AxisDataType.Numeric);

						if(!valid)
							errorMessage = SR.GetString("ChartLayerAppearance_Error_9");

						break;
					}

				case ChartType.GanttChart:
					valid = (this.AxisX != null &&
						this.AxisY != null &&
						this.AxisX.DataType == AxisDataType.Time &&
						this.AxisY.DataType == AxisDataType.String);

					if(!valid)
						errorMessage = SR.GetString("ChartLayerAppearance_Error_6");

					break;

                case ChartType.ParetoChart:
					// Pareto charts need Y and Y2 to be numeric. X must be a string axis with
					// continuous labels.
					valid = (this.AxisX != null &&
						this.AxisY != null &&
						this.AxisY2 != null &&
						this.AxisX.DataType == AxisDataType.String &&
						this.AxisX.SetLabelAxisType == SetLabelAxisType.ContinuousData &&
						this.AxisY.DataType == AxisDataType.Numeric &&
						this.AxisY2.DataType == AxisDataType.Numeric);

					if(!valid)
						errorMessage = SR.GetString("ChartLayerAppearance_Error_8");
					break;

                case ChartType.BoxChart:
					{
						valid = (this.AxisX != null &&
							this.AxisY != null &&
							this.AxisX.DataType == AxisDataType.String &&
							this.AxisX.SetLabelAxisType == SetLabelAxisType.ContinuousData &&
							this.AxisY.DataType == AxisDataType.Numeric);
					
						if(!valid)
							errorMessage = SR.GetString("ChartLayerAppearance_Error_10");
					
						break;
					}
			}

			return valid;
		}
		#endregion AxesValidForLayer

        #region SwapRowsAndColumns
        /// <summary>
        /// SwapRowsAndColumns property.
        /// </summary>
        /// <remarks>
        /// <p class="body">Swaps the data rows and series columns in a chart.</p>
        /// </remarks>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [NotifyParentProperty(true)]
        [DefaultValue(false)]
        [PersistenceMode(PersistenceMode.Attribute)]
        public virtual bool SwapRowsAndColumns
        {
            get
            {
                return this._SwapRowsAndColumns;
            }
            set
            {
                this._SwapRowsAndColumns = value;

                // Every assignment triggers an update, even when the value has not changed.
                this.UpdateAll(false, true);
            }
        }

        /// <remarks>
        /// This property is used by the .NET design time serialization to determine if the property needs to be serialized.
        /// </remarks>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializeSwapRowsAndColumns()
        {
            return this.SwapRowsAndColumns;
        }

        /// <remarks>
        /// This method is used by the .NET design time serialization to reset the property value.
        /// </remarks>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void ResetSwapRowsAndColumns()
        {
            this.SwapRowsAndColumns = false;
        }
        #endregion SwapRowsAndColumns

    }
}
