namespace Infragistics.Win.UltraWinChart
{
	using System;
	using System.ComponentModel;
	using System.Drawing;
	using System.Drawing.Design;
	using System.Windows.Forms;
	using System.Web.UI;

	using Infragistics.Shared;
	using Infragistics.UltraChart.Core;
	using Infragistics.UltraChart.Core.Layers;
    using Infragistics.UltraChart.Render;
	using Infragistics.UltraChart.Resources;
	using System.ComponentModel.Design.Serialization;
    using Infragistics.UltraChart.Resources.Appearance;
	using Infragistics.UltraChart.Shared.Styles;
	using Infragistics.UltraChart.Shared.Events;
    
    /// <summary>
	/// The Windows Forms Chart Control.
    /// </summary>	
	public partial class UltraChart : System.Windows.Forms.UserControl, IChartComponent, ISupportInitialize, Infragistics.Win.UltraWinChart.WinChartHelper.ISupportPresetSerialization, Infragistics.Win.UltraWinChart.WinChartHelper.Shared.IUltraLicensedComponent
    {
		#region Extended to DVS-saved Properties

		/// <summary>
		/// Appearance properties of the BarChart
		/// </summary>
		[LocalizedCategory("Win_SR_1")]
		[LocalizedDescription("Win_SR_21")]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[TypeConverterAttribute(typeof(ExpandableObjectConverter))]
		[DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Visible)]
		public BarChartAppearance BarChart					{ get { return (BarChartAppearance)this.chartTypeAppearance[1]; } set { BarChartAppearance x = value; if (null == x) { x = new BarChartAppearance(this); } this.chartTypeAppearance[1] = x; this.chartTypeAppearance[1].SetComponent(this); ((IChartComponent)this).Invalidate(Infragistics.UltraChart.Shared.Styles.CacheLevel.LayerLevelCache); } }

		/// <summary>
		/// Determines if the BarChart property should be serialized.
		/// </summary>
		/// <returns>True if the property should get serialized. False otherwise.</returns>
		protected bool ShouldSerializeBarChart() { return this.BarChart.ShouldSerialize(); }

		/// <summary>
		/// Resets the BarChart property to its default value.
		/// </summary>
		public void ResetBarChart() { this.BarChart = null; }

		/// <summary>
		/// Appearance properties of the stacked bar chart
		/// </summary>
		[LocalizedDescription("SR_BarChart3D")]
		[LocalizedCategory("Win_SR_1")]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Visible)]
		[TypeConverterAttribute(typeof(ExpandableObjectConverter))]
		public BarChart3DAppearance BarChart3D					{ get { return (BarChart3DAppearance)this.chartTypeAppearance[8]; } set { BarChart3DAppearance x = value; if (null == x) { x = new BarChart3DAppearance(this); } this.chartTypeAppearance[8] = x; this.chartTypeAppearance[8].SetComponent(this); ((IChartComponent)this).Invalidate(Infragistics.UltraChart.Shared.Styles.CacheLevel.LayerLevelCache); } }

		/// <summary>
		/// Determines if the BarChart3D property should be serialized.
		/// </summary>
		/// <returns>True if the property should get serialized. False otherwise.</returns>
		protected bool ShouldSerializeBarChart3D() { return this.BarChart3D.ShouldSerialize(); }

		/// <summary>
		/// Resets the BarChart3D property to its default value.
		/// </summary>
		public void ResetBarChart3D() { this.BarChart3D = null; }

		/// <summary>
		/// Appearance properties of the ColumnChart
		/// </summary>
		[LocalizedCategory("Win_SR_1")]
		[LocalizedDescription("Win_SR_22")]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Visible)]
		[TypeConverterAttribute(typeof(ExpandableObjectConverter))]
		public ColumnChartAppearance ColumnChart				{ get { return (ColumnChartAppearance)this.chartTypeAppearance[0]; } set { ColumnChartAppearance x = value; if (null == x) { x = new ColumnChartAppearance(this); } this.chartTypeAppearance[0] = x; this.chartTypeAppearance[0].SetComponent(this); ((IChartComponent)this).Invalidate(Infragistics.UltraChart.Shared.Styles.CacheLevel.LayerLevelCache); } }

		/// <summary>
		/// Determines if the ColumnChart property should be serialized.
		/// </summary>
		/// <returns>True if the property should get serialized. False otherwise.</returns>
		protected bool ShouldSerializeColumnChart() { return this.ColumnChart.ShouldSerialize(); }

		/// <summary>
		/// Resets the ColumnChart property to its default value.
		/// </summary>
		public void ResetColumnChart() { this.ColumnChart = null; }

		/// <summary>
		/// Appearance properties of the GanttChart
		/// </summary>
		[LocalizedCategory("Win_SR_1")]
		[LocalizedDescription("Win_SR_52")]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Visible)]
		[TypeConverterAttribute(typeof(ExpandableObjectConverter))]
		public GanttChartAppearance GanttChart					{ get { return (GanttChartAppearance)this.chartTypeAppearance[27]; } set { GanttChartAppearance x = value; if (null == x) { x = new GanttChartAppearance(this); } this.chartTypeAppearance[27] = x; this.chartTypeAppearance[27].SetComponent(this); ((IChartComponent)this).Invalidate(Infragistics.UltraChart.Shared.Styles.CacheLevel.LayerLevelCache); } }

		/// <summary>
		/// Determines if the GanttChart property should be serialized.
		/// </summary>
		/// <returns>True if the property should get serialized. False otherwise.</returns>
		protected bool ShouldSerializeGanttChart() { return this.GanttChart.ShouldSerialize(); }

		/// <summary>
		/// Resets the GanttChart property to its default value.
		/// </summary>
		public void ResetGanttChart() { this.GanttChart = null; }


		/// <summary>
		/// Appearance properties of the 3dColumnChart
		/// </summary>
		[LocalizedCategory("Win_SR_1")]
		[LocalizedDescription("Win_SR_23")]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Visible)]
		[TypeConverterAttribute(typeof(ExpandableObjectConverter))]
		public ColumnChart3DAppearance ColumnChart3D			{ get { return (ColumnChart3DAppearance)this.chartTypeAppearance[9]; } set { ColumnChart3DAppearance x = value; if (null == x) { x = new ColumnChart3DAppearance(this); } this.chartTypeAppearance[9] = x; this.chartTypeAppearance[9].SetComponent(this); ((IChartComponent)this).Invalidate(Infragistics.UltraChart.Shared.Styles.CacheLevel.LayerLevelCache); } }

		/// <summary>
		/// Determines if the ColumnChart3D property should be serialized.
		/// </summary>
		/// <returns>True if the property should get serialized. False otherwise.</returns>
		protected bool ShouldSerializeColumnChart3D() { return this.ColumnChart3D.ShouldSerialize(); }

		/// <summary>
		/// Resets the ColumnChart3D property to its default value.
		/// </summary>
		public void ResetColumnChart3D() { this.ColumnChart3D = null; }

		/// <summary>
		/// Appearance properties of the AreaChart
		/// </summary>
		[LocalizedCategory("Win_SR_1")]
		[LocalizedDescription("Win_SR_24")]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Visible)]
		[TypeConverterAttribute(typeof(ExpandableObjectConverter))]
		public AreaChartAppearance AreaChart					{ get { return (AreaChartAppearance)this.chartTypeAppearance[2]; } set { AreaChartAppearance x = value; if (null == x) { x = new AreaChartAppearance(this); } this.chartTypeAppearance[2] = x; this.chartTypeAppearance[2].SetComponent(this); ((IChartComponent)this).Invalidate(Infragistics.UltraChart.Shared.Styles.CacheLevel.LayerLevelCache); } }

		/// <summary>
		/// Determines if the AreaChart property should be serialized.
		/// </summary>
		/// <returns>True if the property should get serialized. False otherwise.</returns>
		[EditorBrowsableAttribute(EditorBrowsableState.Never)]
		protected bool ShouldSerializeAreaChart() { return this.AreaChart.ShouldSerialize(); }

		/// <summary>
		/// Resets the AreaChart property to its default value.
		/// </summary>
		[EditorBrowsableAttribute(EditorBrowsableState.Never)]
		public void ResetAreaChart() { this.AreaChart = null; }

		/// <summary>
		/// Appearance properties of the HeatMapChart
		/// </summary>
		[LocalizedCategory("Win_SR_1")]
		[LocalizedDescription("Win_SR_26")]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Visible)]
		[TypeConverterAttribute(typeof(ExpandableObjectConverter))]
		public HeatMapChartAppearance HeatMapChart				{ get { return (HeatMapChartAppearance)this.chartTypeAppearance[7]; } set { HeatMapChartAppearance x = value; if (null == x) { x = new HeatMapChartAppearance(this); } this.chartTypeAppearance[7] = x; this.chartTypeAppearance[7].SetComponent(this); ((IChartComponent)this).Invalidate(Infragistics.UltraChart.Shared.Styles.CacheLevel.LayerLevelCache); } }

		/// <summary>
		/// Determines if the HeatMapChart property should be serialized.
		/// </summary>
		/// <returns>True if the property should get serialized. False otherwise.</returns>
		[EditorBrowsableAttribute(EditorBrowsableState.Never)]
		protected bool ShouldSerializeHeatMapChart() { return this.HeatMapChart.ShouldSerialize(); }

		/// <summary>
		/// Resets the HeatMapChart property to its default value.
		/// </summary>
		[EditorBrowsableAttribute(EditorBrowsableState.Never)]
		public void ResetHeatMapChart() { this.HeatMapChart = null; }

		/// <summary>
		/// Appearance properties of the ScatterLineChart
		/// </summary>
		[LocalizedCategory("Win_SR_1")]
		[LocalizedDescription("ScatterLineChartAppearance")]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Visible)]
		[TypeConverterAttribute(typeof(ExpandableObjectConverter))]
		public ScatterLineAppearance ScatterLineChart			{ get { return (ScatterLineAppearance)this.chartTypeAppearance[24]; } set { ScatterLineAppearance x = value; if (null == x) { x = new ScatterLineAppearance(this); } this.chartTypeAppearance[24] = x; this.chartTypeAppearance[24].SetComponent(this); ((IChartComponent)this).Invalidate(Infragistics.UltraChart.Shared.Styles.CacheLevel.LayerLevelCache); } }

		/// <summary>
		/// Determines if the ScatterLineChart property should be serialized.
		/// </summary>
		/// <returns>True if the property should get serialized. False otherwise.</returns>
		[EditorBrowsableAttribute(EditorBrowsableState.Never)]
		protected bool ShouldSerializeScatterLineChart() { return this.ScatterLineChart.ShouldSerialize(); }

		/// <summary>
		/// Resets the ScatterLineChart property to its default value.
		/// </summary>
		[EditorBrowsableAttribute(EditorBrowsableState.Never)]
		public void ResetScatterLineChart() { this.ScatterLineChart = null; }

		/// <summary>
		/// Appearance properties of the ColumnLineChart
		/// </summary>
		[LocalizedCategory("Win_SR_1")]
		[LocalizedDescription("ColumnLineChartAppearance")]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Visible)]
		[TypeConverterAttribute(typeof(ExpandableObjectConverter))]
		public ColumnLineChartAppearance ColumnLineChart		{ get { return (ColumnLineChartAppearance)this.chartTypeAppearance[23]; } set { ColumnLineChartAppearance x = value; if (null == x) { x = new ColumnLineChartAppearance(this); } this.chartTypeAppearance[23] = x; this.chartTypeAppearance[23].SetComponent(this); ((IChartComponent)this).Invalidate(Infragistics.UltraChart.Shared.Styles.CacheLevel.LayerLevelCache); } }

		/// <summary>
		/// Determines if the ColumnLineChart property should be serialized.
		/// </summary>
		/// <returns>True if the property should get serialized. False otherwise.</returns>
		[EditorBrowsableAttribute(EditorBrowsableState.Never)]
		protected bool ShouldSerializeColumnLineChart() { return this.ColumnLineChart.ShouldSerialize(); }

		/// <summary>
		/// Resets the ColumnLineChart property to its default value.
		/// </summary>
		[EditorBrowsableAttribute(EditorBrowsableState.Never)]
		public void ResetColumnLineChart() { this.ColumnLineChart = null; }

		/// <summary>
		/// Appearance properties of the HeatMapChart3D
		/// </summary>
		[LocalizedCategory("Win_SR_1")]
		[LocalizedDescription("HeatMap3DAppearance")]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Visible)]
		[TypeConverterAttribute(typeof(ExpandableObjectConverter))]
		public HeatMapChartAppearance HeatMapChart3D			{ get { return (HeatMapChartAppearance)this.chartTypeAppearance[7]; } set { HeatMapChartAppearance x = value; if (null == x) { x = new HeatMapChartAppearance(this); } this.chartTypeAppearance[7] = x; this.chartTypeAppearance[7].SetComponent(this); ((IChartComponent)this).Invalidate(Infragistics.UltraChart.Shared.Styles.CacheLevel.LayerLevelCache); } }

		/// <summary>
		/// Determines if the HeatMapChart3D property should be serialized.
		/// </summary>
		/// <returns>True if the property should get serialized. False otherwise.</returns>
		[EditorBrowsableAttribute(EditorBrowsableState.Never)]
		protected bool ShouldSerializeHeatMapChart3D() { return this.HeatMapChart3D.ShouldSerialize(); }

		/// <summary>
		/// Resets the HeatMapChart3D property to its default value.
		/// </summary>
		[EditorBrowsableAttribute(EditorBrowsableState.Never)]
		public void ResetHeatMapChart3D() { this.HeatMapChart3D = null; }

		/// <summary>
		/// Appearance properties of the BubbleChart
		/// </summary>
		[LocalizedCategory("Win_SR_1")]
		[LocalizedDescription("Win_SR_27")]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Visible)]
		[TypeConverterAttribute(typeof(ExpandableObjectConverter))]
		public BubbleChartAppearance BubbleChart				{ get { return (BubbleChartAppearance)this.chartTypeAppearance[5]; } set { BubbleChartAppearance x = value; if (null == x) { x = new BubbleChartAppearance(this); } this.chartTypeAppearance[5] = x; this.chartTypeAppearance[5].SetComponent(this); ((IChartComponent)this).Invalidate(Infragistics.UltraChart.Shared.Styles.CacheLevel.LayerLevelCache); } }

		/// <summary>
		/// Determines if the BubbleChart property should be serialized.
		/// </summary>
		/// <returns>True if the property should get serialized. False otherwise.</returns>
		[EditorBrowsableAttribute(EditorBrowsableState.Never)]
		protected bool ShouldSerializeBubbleChart() { return this.BubbleChart.ShouldSerialize(); }

		/// <summary>
		/// Resets the BubbleChart property to its default value.
		/// </summary>
		[EditorBrowsableAttribute(EditorBrowsableState.Never)]
		public void ResetBubbleChart() { this.BubbleChart = null; }

		/// <summary>
		/// Appearance properties of the CandleChart
		/// </summary>
		[LocalizedDescription("Win_SR_29")]
		[LocalizedCategory("Win_SR_1")]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Visible)]
		[TypeConverterAttribute(typeof(ExpandableObjectConverter))]
		public CandleChartAppearance CandleChart				{ get { return (CandleChartAppearance)this.chartTypeAppearance[14]; } set { CandleChartAppearance x = value; if (null == x) { x = new CandleChartAppearance(this); } this.chartTypeAppearance[14] = x; this.chartTypeAppearance[14].SetComponent(this); ((IChartComponent)this).Invalidate(Infragistics.UltraChart.Shared.Styles.CacheLevel.LayerLevelCache); } }

		/// <summary>
		/// Determines if the CandleChart property should be serialized.
		/// </summary>
		/// <returns>True if the property should get serialized. False otherwise.</returns>
		[EditorBrowsableAttribute(EditorBrowsableState.Never)]
		protected bool ShouldSerializeCandleChart() { return this.CandleChart.ShouldSerialize(); }

		/// <summary>
		/// Resets the CandleChart property to its default value.
		/// </summary>
		[EditorBrowsableAttribute(EditorBrowsableState.Never)]
		public void ResetCandleChart() { this.CandleChart = null; }

		/// <summary>
		/// Appearance properties of the HistogramChart
		/// </summary>
		[LocalizedCategory("Win_SR_1")]
		[LocalizedDescription("Win_SR_55")]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Visible)]
		[TypeConverterAttribute(typeof(ExpandableObjectConverter))]
		public HistogramChartAppearance HistogramChart			{ get { return (HistogramChartAppearance)this.chartTypeAppearance[ 51 ]; } set { HistogramChartAppearance x = value;  if ( null == x ) { x = new HistogramChartAppearance(this); }    this.chartTypeAppearance[ 51 ] = x; this.chartTypeAppearance[ 51 ].SetComponent( this ); ( (IChartComponent) this ).Invalidate(Infragistics.UltraChart.Shared.Styles.CacheLevel.LayerLevelCache); } }

		/// <summary>
		/// Determines if the HistogramChart property should be serialized.
		/// </summary>
		/// <returns>True if the property should get serialized. False otherwise.</returns>
		[EditorBrowsableAttribute( EditorBrowsableState.Never )]
		protected bool ShouldSerializeHistogramChart()	{ return this.HistogramChart.ShouldSerialize(); }

		/// <summary>
		/// Resets the HistogramChart property to its default value.
		/// </summary>
		[EditorBrowsableAttribute( EditorBrowsableState.Never )]
		public void ResetHistogramChart() { this.HistogramChart = null; }

		/// <summary>
		/// Appearance properties of the ChartTooltips
		/// </summary>
		[LocalizedCategory("Win_SR_1")]
		[LocalizedDescription("Win_SR_30")]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Content)]
		[TypeConverterAttribute(typeof(ExpandableObjectConverter))]
		public WinTooltipAppearance Tooltips					{ get { return this.tooltipAppearance; } set { WinTooltipAppearance x = value; if (null == x) { x = new WinTooltipAppearance(this); } this.tooltipAppearance = x; this.tooltipAppearance.SetComponent(this); ((IChartComponent)this).Invalidate(Infragistics.UltraChart.Shared.Styles.CacheLevel.LayerLevelCache); } }

		/// <summary>
		/// Determines if the Tooltips property should be serialized.
		/// </summary>
		/// <returns>True if the property should get serialized. False otherwise.</returns>
		[EditorBrowsableAttribute(EditorBrowsableState.Never)]
		protected bool ShouldSerializeTooltips() { return this.tooltipAppearance.ShouldSerialize(); }

		/// <summary>
		/// Resets the Tooltips property to its default value.
		/// </summary>
		[EditorBrowsableAttribute(EditorBrowsableState.Never)]
		public void ResetTooltips() { this.Tooltips = null; }
        #endregion

        #region Private Members

		private delegate ChartType ChartTypeAccessor();
        #endregion

		#region void UpdateComponentDesigner()
		/// <summary>
		/// Keeps the ObjectInspector in sync with the current chart type and
		/// any settings made on the chart object.
		/// </summary>
		private void UpdateComponentDesigner()
		{
			// Rebuilt from scratch on every call, so the list reflects only the current chart
			// type; it starts as every ChartType name plus "StackChart" and names are taken out to
			// keep them visible.
			this.propsToRemove.Clear();
			
			// Every chart-type name is first marked for hiding, which works because the appearance
			// properties share their names with ChartType members (for example "BarChart"); a
			// property whose name is not a ChartType member is never hidden by this step.
			this.propsToRemove.AddRange( Enum.GetNames( typeof( ChartType ) ) );
			this.propsToRemove.Add( "StackChart" );
			string chartTypeString = this.chartType.ToString();
			// Matching is done on the lower-cased name, so "StackBarChart" and "Stack3DBarChart"
			// both contain "stack" and "bar".
			string ct = chartTypeString.ToLower();
			// Stacked types reuse the appearance of their unstacked base type, so that base
			// property stays visible alongside StackChart.
			if ( ct.IndexOf( "stack" ) > -1 )
			{
				this.propsToRemove.Remove( "StackChart" );
				// The order of these tests matters: "splinearea" must be tested before "area" and
				// "spline", and "spline" before "line", because the shorter words are substrings
				// of the longer names and would otherwise unhide the wrong property.
				if ( ct.IndexOf( "bar" ) > -1 )
					this.propsToRemove.Remove( "BarChart" );
				else if ( ct.IndexOf( "column" ) > -1 )
					this.propsToRemove.Remove( "ColumnChart" );
				else if ( ct.IndexOf( "splinearea" ) > -1 )
					this.propsToRemove.Remove( "SplineAreaChart" );
				else if ( ct.IndexOf( "area" ) > -1 )
					this.propsToRemove.Remove( "AreaChart" );
				else if ( ct.IndexOf( "spline" ) > -1 )
					this.propsToRemove.Remove( "SplineChart" );
				else if ( ct.IndexOf( "line" ) > -1 )
					this.propsToRemove.Remove( "LineChart" );
			}

			// Only the chart types listed here keep TimeAxisStyle visible; for every other type it
			// stays in the list. The case values are compared as raw enum numbers, so renumbering
			// ChartType changes which types get it.
			switch ( this.ChartType )
			{
				case (ChartType)2:
				case (ChartType)3:
				case (ChartType)6:
				case (ChartType)21:
				case (ChartType)22:
				case (ChartType)25:
				case (ChartType)26:
				case (ChartType)27:
				case (ChartType)30:
				case (ChartType)31:
				case (ChartType)32:
				case (ChartType)33:
				case (ChartType)34:
					this.propsToRemove.Remove( "TimeAxisStyle" );
					break;
			}

			// Step line and step area charts have no appearance property of their own name here,
			// so the plain line or area appearance is shown for them.
			if ( this.chartType == ChartType.StepLineChart )
				this.propsToRemove.Remove( "LineChart" );
			if ( this.chartType == ChartType.StepAreaChart )
				this.propsToRemove.Remove( "AreaChart" );

			// Keeps the property whose name equals the current chart type visible; if no such
			// property exists this removal has no visible effect.
			this.propsToRemove.Remove( chartTypeString );
		
			// Forces the designer to re-query property descriptors so the updated hide list takes
			// effect in the property grid.
			TypeDescriptor.Refresh( this );
		}
		#endregion UpdateComponentDesigner

		#region Properties
		private IGWinTooltip Tooltip
        {
            get
            {
                return this._tooltip;
            }
            set
            {
                this._tooltip = value;
            }
        }
		#endregion

		#region Overrides

		#region OnLoad	

		/// <summary>
		/// Processed when the control is loaded.
		/// </summary>
		protected override void OnLoad (EventArgs e)
        {
            base.OnLoad(e);
			
			// Set before the designer update and tooltip setup so that code checking this flag
			// sees the control as ready during the rest of load.
			ultraChartReady = true;

            this.UpdateComponentDesigner();
            // OnLoad can run more than once (for example on re-parenting), so any tooltip from an
            // earlier load is hidden and disposed before a new one is attached, leaving only one
            // live tooltip per control.
            if (this.Tooltip != null)
            {
                this.Tooltip.Hide();
                this.Tooltip.Dispose();
                this.Tooltip = null;
            }
            this.Tooltip = new IGWinTooltip();
            this.Tooltip.Attach(this);
            // The tooltip starts with a fixed 500 by 500 size and hidden; it is shown only when
            // hovering triggers it.
            this.Tooltip.Size = new Size(500, 500);
            this.Tooltip.Hide();
			// The tooltip draws with the adornment renderer, so it must be assigned after that
			// renderer exists.
			this.Tooltip.Renderer = this.renderCSForAdornments;
			// The tooltip appearance object holds a reference to the control it configures; it is
			// re-pointed here because the old tooltip may have just been disposed.
			this.tooltipAppearance.TooltipControl = this.Tooltip;
		}
		#endregion

		#endregion // Overrides

		#region IChartComponent Implementation

		void IChartComponent.ResetDemoData()
		{
			this.chartCore.ResetDemoData();
		}

		object IChartComponent.GetProperty( string propName )
		{
			// Property names may be dotted paths that are walked from this control downward.
			return DVS.DigAndGetProperty(  propName , this );
		}

		object IChartComponent.SetProperty( string propName, object newValue )
		{
			return DVS.DigAndSetProperty( propName , this , newValue );
		}
		
		/// <summary>
		/// Central redraw entry used by the appearance setters; each setter above passes
		/// LayerLevelCache, the most expensive level.
		/// </summary>
		void IChartComponent.Invalidate(CacheLevel cacheLevel)
		{
            // While the chart is initializing, invalidation is dropped entirely, so changes made
            // then are drawn only by a later invalidation.
            if (this._ChartInitilizing)
                return;

			// Remembered so the paint pass knows how much cached work it may reuse.
			this.cacheLevel = cacheLevel;			

			switch (cacheLevel)
			{
				// Scene-graph, image and adornment levels only repaint the control; cached layers
				// are reused.
				case CacheLevel.SceneGraphLevelCache :
					this.Invalidate();
					break;
				case CacheLevel.ImageLevelCache :
				case CacheLevel.AdornmentLayerCache :					
					this.Invalidate();	
					break;
				// Layer level (and any unknown level) discards highlight state and the adornment
				// layer and marks the core dirty so all layers are rebuilt on the next paint, not
				// just repainted.
				case CacheLevel.LayerLevelCache :
				default :
					if (this.adornmentLayer != null)
					{
						// The highlight primitive is cleared as well as the layer, so a highlight
						// from the old scene is not redrawn over the rebuilt one.
						this.adornmentLayer.highlightPrimitive = null;
						this.adornmentLayer.Clear();
					}
                    // Both the highlight scene graph and the core may be null during construction,
                    // hence the guards.
                    if (this.HilightSceneGraph != null)
                        this.HilightSceneGraph.Clear();
                    if (this.chartCore != null)
                        this.chartCore.Dirty = true;

                    this.Invalidate();
					break;
			}
													
		}

		void IChartComponent.ResizeAll()
		{
			this.chartCore.ResizeAllLayers();
		}

		/// <summary>
		/// Retrieves what we know about the chart data object the specified point.
		/// </summary>
		ChartDataEventArgs IChartComponent.GetChartInfoFromPoint(Point point)
		{
			// Resolves the point to a drawn primitive first, then to the data behind it.
			return ChartCore.GetChartInfoFromPrimitive( ChartCore.GetChartPrimitiveFromPoint( point ) );				
		}

		#endregion IChartComponent Implementation

		
		/// <summary>
		/// Assigns the chart core and this component to all layers and invalidates the chart.
		/// </summary>
		public void InvalidateLayers( )
		{
			// Every layer is re-pointed at this control's core and at this control, so layers
			// created or deserialized elsewhere draw against the current core.
			foreach (Object key in this.chartCore.LayerHash.Keys)
			{
				((ILayer)this.chartCore.LayerHash[key]).ChartCore = this.chartCore;
				((ILayer)this.chartCore.LayerHash[key]).ChartComponent = this;				
			}

			// Both the control and the core are invalidated so the window repaints and the core's
			// own cached state is refreshed.
			this.Invalidate();
			this.chartCore.Invalidate();
		}

		/// <summary>
		/// Gets the type of chart.
		/// </summary>		
		ChartType IChartComponent.ChartType {	get	{ return this.getChartType.Invoke(); } }

		#region Utility functions

		/// <summary>
		/// Sums Location.X up the parent chain until reaching relativeTo or a top-level Form,
		/// giving this control's X offset inside relativeTo. Example: a control at X=10 inside a
		/// panel at X=30 inside relativeTo yields 40. If relativeTo is not an ancestor, the sum
		/// runs up to the root.
		/// </summary>
		private static int GetClientX(System.Windows.Forms.Control control, System.Windows.Forms.Control relativeTo)
		{
			// A top-level Form's own Location is in screen coordinates, so it contributes 0 rather
			// than its screen position.
			if((control is Form && control.Parent==null) || control == relativeTo)
				return 0;

			if(control.Parent!=null)
				return GetClientX(control.Parent, relativeTo) + control.Location.X;
			else
				return control.Location.X;
		}

		/// <summary>
		/// Same walk as GetClientX for the Y axis.
		/// </summary>
		private static int GetClientY(System.Windows.Forms.Control control, System.Windows.Forms.Control relativeTo)
		{
			if((control is Form && control.Parent==null) || control == relativeTo)
				return 0;

			if(control.Parent!=null)
				return GetClientY(control.Parent, relativeTo) + control.Location.Y;
			else
				return control.Location.Y;
		}

		#endregion	// Utility functions
    }
}
