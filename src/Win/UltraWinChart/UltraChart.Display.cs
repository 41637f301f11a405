using System;
using Infragistics.UltraChart.Shared.Styles;
using Infragistics.UltraChart.Core;
using Infragistics.UltraChart.Core.Layers;
using System.ComponentModel;
using System.Drawing;
using Infragistics.UltraChart.Resources.Appearance;
using Infragistics.UltraChart.Core.Util;
using Infragistics.UltraChart.Shared.Events;
using System.Windows.Forms;
using Infragistics.UltraChart.Data;
using Infragistics.UltraChart.Resources;
using Infragistics.UltraChart.Render;
using Infragistics.UltraChart.Data.Series;
using System.Collections;
using Infragistics.Win.UltraWinChart.WinChartHelper;
using Infragistics.Win.UltraWinChart.WinChartHelper.Shared;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.Drawing.Drawing2D;
using System.Runtime.InteropServices;
namespace Infragistics.Win.UltraWinChart
{
    public partial class UltraChart : System.Windows.Forms.UserControl, IChartComponent, ISupportInitialize, ISupportPresetSerialization, IUltraLicensedComponent
	{
		/// <summary>
		/// Fills one appearance object per chart type, indexed by the ChartType value cast to int.
		/// Several types reuse a class, such as LineChartAppearance for AreaChart3D, LineChart3D
		/// and StackLineChart, but each slot gets its own instance. Titles are indexed 0 = top, 1 =
		/// left, 2 = right, 3 = bottom.
		/// </summary>
		private void CreateAppearanceObjects()
		{
			this.borderAppearance    = new BorderAppearance( this );
			this.stackAppearance   = new StackAppearance( this );
			this.gridAppearance    = new ChartGridAppearance( this );
			this.legendAppearance	 = new LegendAppearance( this );
			this.colorAppearance	 = new ColorAppearance( this );
			this.view3dAppearance  = new View3DAppearance( this );
			this.titleAppearance[ 0 ] = new TitleAppearance( this, TitleLocation.Top, TextOrientation.Horizontal );
			this.titleAppearance[ 1 ] = new TitleAppearance( this, TitleLocation.Left, TextOrientation.VerticalLeftFacing );
			this.titleAppearance[ 2 ] = new TitleAppearance( this, TitleLocation.Right, TextOrientation.VerticalRightFacing );
			this.titleAppearance[ 3 ] = new TitleAppearance( this, TitleLocation.Bottom, TextOrientation.Horizontal );
			this.dataAppearance    = new DataAppearance( this  );
			this.tooltipAppearance = new WinTooltipAppearance( this );
			this.chartTypeAppearance[( int )ChartType.LineChart] 				= new LineChartAppearance( this );
			this.chartTypeAppearance[( int )ChartType.ProbabilityChart]			= new ProbabilityChartAppearance( this );
			this.chartTypeAppearance[( int )ChartType.ScatterChart] 			= new ScatterChartAppearance( this );
			this.chartTypeAppearance[( int )ChartType.BarChart] 				= new BarChartAppearance( this );
			this.chartTypeAppearance[( int )ChartType.ColumnChart] 				= new ColumnChartAppearance( this );
			this.chartTypeAppearance[( int )ChartType.BubbleChart] 				= new BubbleChartAppearance( this );
			this.chartTypeAppearance[( int )ChartType.AreaChart] 				= new AreaChartAppearance( this );
			this.chartTypeAppearance[( int )ChartType.HeatMapChart]				= new HeatMapChartAppearance( this );
			this.chartTypeAppearance[( int )ChartType.HeatMapChart3D]			= new HeatMapChartAppearance( this );
			this.chartTypeAppearance[( int )ChartType.ColumnLineChart]			= new ColumnLineChartAppearance( this );
			this.chartTypeAppearance[( int )ChartType.ScatterLineChart]			= new ScatterLineAppearance( this );
			this.chartTypeAppearance[( int )ChartType.GanttChart]				= new GanttChartAppearance( this );
			this.chartTypeAppearance[( int )ChartType.ColumnChart3D]			= new ColumnChart3DAppearance( this );
			this.chartTypeAppearance[( int )ChartType.AreaChart3D]				= new LineChartAppearance( this );
			this.chartTypeAppearance[( int )ChartType.BarChart3D]				= new BarChart3DAppearance( this );
			this.chartTypeAppearance[( int )ChartType.PieChart]					= new PieChartAppearance( this );
			this.chartTypeAppearance[( int )ChartType.RadarChart]				= new RadarChartAppearance( this );
			this.chartTypeAppearance[( int )ChartType.DoughnutChart]			= new DoughnutChartAppearance( this );
			this.chartTypeAppearance[( int )ChartType.SplineChart]				= new SplineChartAppearance( this );
			this.chartTypeAppearance[( int )ChartType.SplineAreaChart]			= new SplineAreaChartAppearance( this );
			this.chartTypeAppearance[( int )ChartType.CandleChart]				= new CandleChartAppearance( this );
			this.chartTypeAppearance[( int )ChartType.LineChart3D]				= new LineChartAppearance( this );
			this.chartTypeAppearance[( int )ChartType.PolarChart]				= new PolarChartAppearance( this );
			this.chartTypeAppearance[( int )ChartType.ParetoChart]				= new ParetoChartAppearance( this );
			this.chartTypeAppearance[( int )ChartType.StackLineChart]			= new LineChartAppearance( this );
			this.chartTypeAppearance[( int )ChartType.StackAreaChart]			= new AreaChartAppearance( this );
			this.chartTypeAppearance[( int )ChartType.StackSplineChart]         = new SplineChartAppearance( this );
			this.chartTypeAppearance[( int )ChartType.StackSplineAreaChart]     = new SplineAreaChartAppearance( this );
			this.chartTypeAppearance[( int )ChartType.BoxChart]				    = new BoxChartAppearance( this );
			this.chartTypeAppearance[( int )ChartType.PointChart3D]	            = new PointChart3DAppearance( this );
			this.chartTypeAppearance[( int )ChartType.FunnelChart]              = new FunnelChartAppearance( this );
			this.chartTypeAppearance[( int )ChartType.FunnelChart3D]            = new Funnel3DAppearance( this );
			this.chartTypeAppearance[( int )ChartType.PyramidChart]             = new PyramidChartAppearance( this );
			this.chartTypeAppearance[( int )ChartType.PyramidChart3D]           = new Pyramid3DAppearance( this );
			this.chartTypeAppearance[( int )ChartType.ConeChart3D]              = new Cone3DAppearance( this );
			this.chartTypeAppearance[( int )ChartType.SplineAreaChart3D]        = new SplineAreaChart3DAppearance( this );
			this.chartTypeAppearance[( int )ChartType.SplineChart3D]            = new SplineChart3DAppearance( this );
			this.chartTypeAppearance[( int )ChartType.HistogramChart]           = new HistogramChartAppearance( this );
			this.chartTypeAppearance[( int )ChartType.TreeMapChart]             = new TreeMapChartAppearance( this );
			this.drillDownAppearance = new DrillDownAppearance( this );	
			this.Annotations = new AnnotationsAppearance( this );
			this._CompositeChart = new CompositeChartAppearance( this );
		}
        
		/// <summary>
		/// Managed members are released only when disposing is true. base.Dispose always runs last.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if ( disposing )
			{
				if ( components != null )
				{
					components.Dispose();
				}

				if (license != null)
				{
					license.Dispose();
					// Setting the field to null keeps a repeated Dispose from disposing the
					// license a second time.
					license = null;
				}

				// clean-up.
				if ( propsToRemove != null )
				{
					propsToRemove.Clear();
				}

				// clean-up the axistool.
				if ( axisTool != null )
				{
					axisTool.Dispose();
				}

				if ( renderCS != null )
				{
					renderCS.Dispose();
				}

				if ( renderCSForAdornments != null )
				{
					renderCSForAdornments.Dispose();
				}

				if ( chartCore != null )
				{
					chartCore.Dispose();
				}

				if( Tooltip != null )
				{
					Tooltip.Dispose();
				}
			}
			
			base.Dispose( disposing );
		}

		/// <summary>
		/// Returns the DefaultSize of this Chart.
		/// </summary>
		protected override System.Drawing.Size DefaultSize 
		{
			get
			{
				// ResetSize uses the same constant, so resetting matches the default size.
				return DefaultConstants.D_ChartSize;
			}
		}

		/// <summary>
		/// Resets the chart size to its default.
		/// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetSize()
		{
			this.Size = DefaultConstants.D_ChartSize;
		}

		/// <summary>
		/// Returns/sets a string to display in the chart when data isn't bound to one or more series.
		/// </summary>
		/// <remarks>
		/// <P class="body">This property returns/sets a string that displays within the boundaries of the chart
		/// area when data isn't bound to a series.</P>
		/// <P class="note"><B>Note</B> The text set here overlaps any chart it currently contains.</P></remarks>
		[Localizable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[LocalizedDescription("Win_SR_3")]
		[LocalizedCategory("Win_SR_1")] 
		public string EmptyChartText
		{
			get
			{
				// The text lives in the chart core, not in this control.
				return this.chartCore.DataBindNotCalledMessage;
			}
			set
			{
				// Null is stored as an empty string, so the getter never returns null.
				if ( value == null ) 
					value = "";

				// The layer cache is invalidated so the next paint shows the new text.
				this.chartCore.DataBindNotCalledMessage = value;
				((IChartComponent)this).Invalidate( CacheLevel.LayerLevelCache );
			}
		}

		/// <summary>
		/// Indicates whether the <see cref="EmptyChartText"/> has been modified.
		/// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeEmptyChartText()
		{
			// Win_SR_31 is the default text that ResetEmptyChartText restores. Any other value is
			// serialized.
			return chartCore.DataBindNotCalledMessage != SR.GetString ("Win_SR_31");
		}

		/// <summary>
		/// Resets the <see cref="EmptyChartText"/> to its default value.
		/// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetEmptyChartText()
		{
			this.chartCore.DataBindNotCalledMessage = SR.GetString ("Win_SR_31");
		}

		/// <summary>
		/// Returns a structure of drilldown properties.
		/// </summary>
		/// <remarks>
		///	<P class="body">The DrillDown object provides a structure for groups of related drilldown properties.</P>
		/// </remarks>
		[LocalizedDescription("Win_SR_42" )]
		[LocalizedCategory("Win_SR_1")]
		[Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Always)]
		[TypeConverter(typeof(ExpandableObjectConverter))]
		[PersistenceMode(PersistenceMode.InnerProperty)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public DrillDownAppearance Drill 
		{
			get
			{
				// This property is read-only and hidden from designer serialization. The
				// drill-down object is the one built in CreateAppearanceObjects.
				return this.drillDownAppearance;
			}
		}


        #region INTERNAL

        /// <summary>
        /// Resizes the chart when its size has changed.
        /// </summary>
        /// <param name="e">Event related arguments.</param>
        protected override void OnResize(EventArgs  e)
        {
            // Both resize and size-changed notifications push the new size into the core, so its
            // layout tracks the control whichever one fires.
            base.OnResize(e);
            this.chartCore.SetSize(this.Width, this.Height);
        }

        /// <summary>
        /// Updates the chart dimensions when it's size changes.
        /// </summary>
        /// <param name="e">Event related arguments.</param>
        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            this.chartCore.SetSize(this.Width, this.Height);
        }

        /// <summary>
        /// Renders the Chart on top of the Paint event from the container.
        /// </summary>
        /// <param name="e">Event related arguments.</param>
        protected override void OnPaint(System.Windows.Forms.PaintEventArgs e)
        {
            base.OnPaint(e);

            // bind the data when the chart is rendered at runtime without a designer
            if (this.dataAppearance.GetDataBindCalled() == false && this.dataAppearance.IsDirty())
            {   
                this.dataAppearance.DataBind();   
            }

			// The lock serializes use of renderCS, whose cached chartImage is both refreshed and
			// drawn inside this block.
			lock (this.renderCS)
			{
				if (this.Parent != null)
				{
					// The render context takes the parent's back color on each paint, so a change
					// to the parent's color appears on the next repaint.
					renderCS.BackColor = this.Parent.BackColor;
				}

				// With NoCaching the scene graph is rendered on every paint, and rebuilt first when
				// the core is dirty (DrawChart draws nothing otherwise). With caching only the
				// Dirty branch rebuilds and renders it.
				if (this.cacheLevel == CacheLevel.NoCaching)
				{
					if (chartCore.Dirty)
					{
						chartCore.SceneGraph.Clear();
						chartCore.DrawChart();
					}

					renderCS.RenderChart(chartCore.SceneGraph, this.Width, this.Height);
				}
				else if (chartCore.Dirty)
				{
					chartCore.SceneGraph.Clear();
					chartCore.DrawChart();

					renderCS.RenderChart(chartCore.SceneGraph, this.Width, this.Height);
				}

				// When caching is on and the core is not dirty, neither branch runs, so the image
				// rendered on an earlier paint is drawn again unchanged.
				e.Graphics.DrawImageUnscaled(renderCS.chartImage, 0, 0);
			}

			// Highlights are drawn after the chart image so they sit on top of it. The crosshair
			// is drawn after them so it stays uppermost.
			this.renderCSForAdornments.RenderSceneGraph(this.HilightSceneGraph, e.Graphics);

            // The cross hair is always on top.
            if (this.EnableCrossHair && !chartCore.Is3D
                && chartType != ChartType.PieChart
                && chartType != ChartType.RadarChart
                && chartType != ChartType.DoughnutChart
                )
            {
                // The crosshair gets a fresh scene graph on every paint and is never cached with
                // the chart image, so it follows the mouse without forcing a chart redraw.
                SceneGraph crossHairSceneGraph = new SceneGraph();
                this.crossHair.ChartType = this.chartType;
                // The casts require chartLayer to be a PolarLayer whenever chartType is
                // PolarChart. ChartTypeSetting keeps the two in step by fetching the layer right
                // after the type is set.
                if (this.chartType == ChartType.PolarChart)
                {
                    this.crossHair.Center = ((PolarLayer)this.chartLayer).CenterResolved;
                    this.crossHair.Radius = ((PolarLayer)this.chartLayer).RadiusResolved;
                }

                this.crossHair.SetBounds(0, 0, this.Width, this.Height);
                this.crossHair.FillSceneGraph(crossHairSceneGraph);

                this.renderCSForAdornments.RenderSceneGraph(crossHairSceneGraph, e.Graphics);
            }

            // Clip bounds of the adornment layer are set up only on the first paint, when the
            // control has its real size.
            if (!this._HasPainted)
                adornmentLayer.InitializeClipBounds();

            this._HasPainted = true;
        }

        #endregion //INTERNAL

        #region Print Graphics

        /// <summary>
        /// Prints the chart using the specified printer and page settings.
        /// </summary>
        /// <param name="printer">A <see cref="PrinterSettings"/> object where the chart is to be printed.</param>
        /// <param name="page">A <see cref="PageSettings"/> object that defines the page on which the chart is to be printed.</param>
        public void PrintChart(PrinterSettings printer, PageSettings page)
        {
            try
            {
                PrintDocument printDoc = new PrintDocument();

                // A null printer or page leaves the PrintDocument's own defaults in place.
                if (printer != null)
                    printDoc.PrinterSettings = printer;

                if (page != null)
                    printDoc.DefaultPageSettings = page;

                printDoc.PrintPage += new PrintPageEventHandler(this.Chart_PrintPage);
                printDoc.Print();
            }
            catch (Exception exception)
            {
                // A print failure is shown to the user in a message box and is not passed on to
                // the caller.
                MessageBox.Show(exception.Message);
            }
        }

        /// <summary>
        /// Creates a <see cref="PrintDocument"/> allowing you to print the chart by calling <code>printDocument.Print()</code>.
        /// </summary>
        /// <returns>A PrintDocument object with chart connected to it.</returns>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public PrintDocument PrintDocument
        {
            get            
            {
                // Each get returns a new PrintDocument with the page handler attached. The caller
                // owns it and prints it.
                PrintDocument pDoc = new PrintDocument();
                pDoc.PrintPage += new PrintPageEventHandler(this.Chart_PrintPage);

                return pDoc;
            }
        }

        /// <summary>
        /// Prints the chart using the default printer and page settings.
        /// </summary>
        public void PrintChart()
        {
            PrintChart(null, null);
        }

        /// <summary>
        /// Event handler for the PrintPage event.
        /// </summary>
        /// <param name="sender">The sender of the event.</param>
        /// <param name="ev">PrintPageEventArgs containing graphics ability along with the marginBounds.</param>
        private void Chart_PrintPage(System.Object sender, PrintPageEventArgs ev)
        {
            Graphics g = ev.Graphics;

            Size currSize = this.Size;
            // The chart is laid out and drawn at the page's margin size. For example, margins of
            // 650x900 at (100, 100) give a 650x900 chart whose origin is moved to (100, 100) by
            // the transform below.
            chartCore.SetSize( ev.MarginBounds.Width, ev.MarginBounds.Height);
            chartCore.DrawChart();

            // set things up so that the chart uses the print boundaries
            GraphicsState gs0 = ev.Graphics.Save();
            ev.Graphics.TranslateTransform( ev.MarginBounds.X, ev.MarginBounds.Y );

            renderCS.RenderChart( chartCore.SceneGraph, ev.MarginBounds.Width, ev.MarginBounds.Height, ev.Graphics);

            // The graphics state is restored so the margin translation does not leak into later
            // drawing on the page.
            ev.Graphics.Restore( gs0 );

            // restore the current chart rendering context
            chartCore.SetSize( currSize.Width, currSize.Height );

            // The chart always fits on one page.
            ev.HasMorePages = false;
        }

        #endregion Print Graphics

        #region Copy Chart

        /// <summary>
        /// Copies the chart to the Clipboard.
        /// </summary>
        /// <remarks>
        /// <p class="body">This method copies the contents to the Clipboard.</p>
        /// <p class="body">Paste from the Clipboard into any available imaging or photo-editing software application.</p>
        /// </remarks>
        public void CopyToClipboard()
        {
            Image result = null;

            // refresh the chart
            chartCore.DrawChart();
            renderCS.RenderChart( chartCore.SceneGraph, this.Width, this.Height );

            try
            {
                result = renderCS.GetImage();
            }
            catch ( Exception e )
            { 
                throw e;
            }

            try
            {
                // The true argument asks that the image stay on the clipboard after the
                // application exits. If the clipboard raises an ExternalException, the copy is
                // tried again without that request.
                Clipboard.SetDataObject( result, true );
            }
            catch (ExternalException)
            {
                Clipboard.SetDataObject( result );
            }
        }

        #endregion Copy Chart

        #region PDF Graphics
        /// <summary>
        /// Creates a rendering of the control with no hyperlinks inserted.  Used for third-party products, like PDF renderers.
        /// </summary>
        /// <param name="g"><see cref="System.Drawing.Graphics"/> object</param>
        public void RenderPdfFriendlyGraphics( System.Drawing.Graphics g )
        {
            this.RenderPdfFriendlyGraphics( g, this.Width, this.Height );
        }

        /// <summary>
        /// Creates a rendering of the control with no hyperlinks inserted.  Used for third-party products, like PDF renderers.
        /// </summary>
        public void RenderPdfFriendlyGraphics( System.Drawing.Graphics g, int width, int height )
        {
            ChartCore.SetSize( width, height );
            ChartCore.DrawChart();
            // The PDF renderer is used here, not renderCS, so the cached screen image is left
            // untouched.
            renderPDF.RenderChart( ChartCore.SceneGraph, width, height, g );

            // Size is restored and the chart redrawn only when the requested size differs from the
            // control. At control size the scene graph already fits.
            if ( width != this.Width || height != this.Height )
            {
                ChartCore.SetSize( this.Width, this.Height ); // restore the chart's rendering context
                ChartCore.DrawChart();
            }

            // now invalidate the prepared scene graph to force a re-render upon the next paint
            ChartCore.Dirty = true;
        }

        #endregion PDF Graphics

        #region Label Hash

        /// <summary>
        /// Gets/sets a hash table of internal labels.
        /// </summary>
        /// <remarks>
        /// <P class="body">Internal labels include data item labels, the labels for the X- and Y-axes,
        /// tick marks, and Z-axis labels.  The keys to the hashtable are the strings
        /// that represent the labels found on the X- and Y-axes and the Z-axis labels.  Each element
        /// in the hashtable returns the Rectangle  structure that defines the bounds
        /// of the label relative to the chart client area.<P/>
        ///	</remarks>
        [Browsable(false)]
        [DefaultValue(null)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [LocalizedCategory("Win_SR_1")]
        [LocalizedDescription("Win_SR_4")]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public System.Collections.Hashtable LabelHash
        {
            get
            {
                return this.chartCore.LabelHash;
            }
            set
            {
                // The table is held by the chart core. This property only passes it through.
                this.chartCore.LabelHash = value;
            }
        }

        #endregion //Label Hash

        /// <summary>
        /// Gets/sets a value that determines the type of chart to create.
        /// </summary>
        /// <remarks>
        /// <P class="body">This property sets the nature of the chart to generate.  For instance,
        /// setting the ChartType property to AreaChart results in an area chart.
        /// <P/>
        /// </remarks>
		[RefreshProperties(RefreshProperties.All)]
		[LocalizedDescription( "Win_SR_5" )]
		[Editor( "Infragistics.UltraChart.Design.ChartTypeEditor, Infragistics2.Win.UltraChart.v9.2.Design, Version=9.2.20092.1003, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof( System.Drawing.Design.UITypeEditor ))]
        [LocalizedCategory("Win_SR_1")]
		public ChartType ChartType
		{
			get
			{
				return this.chartCore.ChartType; 
			}
			set
			{	
				ChartTypeSetting( value );
			}
		}

		private void ChartTypeSetting( ChartType value )
		{
			( ( ISupportInitialize )this ).BeginInit();
			// The type must fall within 0..52 as an int. Anything outside that range is rejected
			// before any state changes.
			if ( value == null || ( int )value < 0 || ( int )value > 52 )
			{
				throw new System.ArgumentException("The value assigned to this property must be of the enumeration, ChartType." );
			}

            // Both the field and the core take the new type before GetChartLayer runs, so the
            // layer fetched next belongs to the new type.
            chartType = value;
            this.chartCore.ChartType = value;

            this.chartLayer = this.chartCore.GetChartLayer();

            // set the initial appearance properties for the given ChartType
            InitializeChartTypeAppearance( value );

			// since the chart layer owns the graphics for the series lines
			// we must invalidate it since the chart type only affects the
			// chart layer.
			((IChartComponent)this).Invalidate( CacheLevel.LayerLevelCache );

			// the cached shadow graphic must be reset as well.
			if ( this.renderCS != null && this.renderCS.ShadowScene != null )
				this.renderCS.ShadowScene.Clear();

			// The highlight and the tooltip refer to elements of the old chart layer, so they are
			// hidden.
			HideHilight();

			if ( this.Tooltip != null )
			{
				this.Tooltip.Hide();
			}
					
            // Set the stacking matrix based on whether it is horizontal or vertical
            // At first set to the identity.
			this.stackXform.unit();

            // Then any adjustment based on a 3D chart type.
            if (value == ChartType.Stack3DBarChart)
                this.stackXform.scale(1.0f, 0.25f, 1.0f);
            if (value == ChartType.Stack3DColumnChart)
                this.stackXform.scale(0.25f, 1.0f, 1.0f);
            // Otherwise the chart is a straight 2D so we can just leave it's identity state.

			( ( ISupportInitialize )this ).EndInit();
            
            System.EventHandler eb = (System.EventHandler)this.Events[UltraChart.EVENT_CHARTTYPECHANGED];
			if ( eb != null )
				eb(this, new System.EventArgs());

            OnUpdated();
		}

		/// <summary>
		/// Resets the chart type to Column chart.
		/// </summary>
		public void ResetChartType()
		{
			ChartType = ChartType.ColumnChart;
		}

        /// <summary>
        /// Indicates whether the ChartType has been modified.
        /// </summary>
        protected bool ShouldSerializeChartType()
        {
			// Default of ColumnChart. This must match ResetChartType so a reset chart is not
			// written out.
			return ( ChartType != ChartType.ColumnChart );
        }
        
        private void InitializeChartTypeAppearance( ChartType type )
		{
			// The designer is updated only once ultraChartReady is set. Before that, a type change
			// leaves the designer alone.
			if ( ultraChartReady )
			{
				UpdateComponentDesigner();
			}
		}

        #region Back Color

        /// <summary>
        /// Gets/sets the background color of the client area within the border (if any).
        /// </summary>
        /// <remarks>
        /// <P class="body">This property sets a solid background behind the chart area
        /// of the UltraChart.</P>
        /// </remarks>
		[LocalizedDescription("Win_SR_6")]
		[LocalizedCategory("Win_SR_1")]
		public override Color BackColor
		{
			get
			{
				// The color is kept by the border layer, not by the base control, and the getter
				// reads it back from there.
				return this.borderLayer.GetBackgroundColor();
			}
			set
			{
				Color oldColor = value;
				this.OnBackColorChanged( new ChartBackColorChangedEventArgs(oldColor) );
				// The layer cache is invalidated so the border layer repaints with the new color.
				borderLayer.SetBackgroundColor( value );
				((IChartComponent)this).Invalidate( CacheLevel.LayerLevelCache );
			}
		}

        /// <summary>
        /// Indicates whether the BackColor has changed from default.
        /// </summary>
        protected bool ShouldSerializeBackColor()
        {
			// The default compared here must stay the same as the one ResetBackColor assigns.
			return ( BackColor != DefaultConstants.D_TitleLayerBackgroundColor );
        }

        /// <summary>
        /// Sets the value of the BackColor property back to its default value.
        /// </summary>
		public override void ResetBackColor()
		{
			BackColor = DefaultConstants.D_TitleLayerBackgroundColor;
		}

        #endregion Back Color

        #region 3DTransform

        /// <summary>
		/// Returns an object that sets up the way the chart looks when it is in 3D.
		/// </summary>
		/// <remarks>
		/// <P class="body">This object provides functionality to rotate 3D charts in the UltraChart. The properties
		/// in the View3DAppearance object only take effect when the UltraChart object's ChartType property is set
		/// to a 3D appearance.</P>
		/// </remarks>
		[LocalizedDescription( "Win_SR_7" ) ]
		[Editor( "Infragistics.UltraChart.Resources.Editor.View3DEditor, Infragistics2.Win.UltraChart.v9.2.Design, Version=9.2.20092.1003, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof( System.Drawing.Design.UITypeEditor ))]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[LocalizedCategory( "Win_SR_1" ) ]             
		[NotifyParentProperty(true)]
		[TypeConverter(typeof(ExpandableObjectConverter))]
		[PersistenceMode( PersistenceMode.InnerProperty )]
		public View3DAppearance Transform3D
		{
			get
			{
				return this.view3dAppearance;
			}
			set
			{			
				// Null is replaced by a fresh default, so the property is never null.
				if ( value == null ) 
					value = new View3DAppearance( this );

				view3dAppearance = value;
				// SetComponent binds the assigned appearance to this chart, including one taken
				// from another chart.
				value.SetComponent( this );

				((IChartComponent)this).Invalidate( CacheLevel.LayerLevelCache );
			}
		}

		/// <summary>
		/// Indicates whether the 3D rotation has been modified from its default value.
		/// </summary>
		protected bool ShouldSerializeTransform3D()
		{
			return view3dAppearance.ShouldSerialize();
		}

		/// <summary>
		/// Resets the View3DAppearance object to its default setting.
		/// </summary>
		public void ResetTransform3D()
		{
			// create a new instance
			view3dAppearance = new View3DAppearance( this );
			((IChartComponent)this).Invalidate( CacheLevel.LayerLevelCache );
		}
		#endregion

		#region BackgroundImage and BackgroundImageLayout
		/// <summary>
        /// (Inherits from Control) This property is not relevant for this class.
		/// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override ImageLayout BackgroundImageLayout
        {
            get
            {
				return base.BackgroundImageLayout;
            }
            set
            {
                // Any assigned layout is ignored. The base layout is always set to Center.
                base.BackgroundImageLayout = ImageLayout.Center;
            }
        }

		/// <summary>
		/// Gets/sets a background image displayed in the chart.
		/// </summary>
		/// <remarks>
		/// <P class="body">This property attaches a background image that could be some sort of symbol or watermark, for example.</P>
		/// </remarks>
        [LocalizedCategory("Win_SR_1")]
        [LocalizedDescription("Win_SR_8")]
		[TypeConverter(typeof(ImageConverter))]
        public override Image BackgroundImage
        {
			get
			{
				// The getter returns null until the border layer exists. The setter relies on it
				// already being there.
				if( this.borderLayer != null)
					return this.borderLayer.GetBackgroundImage();
				else
					return null;
			}
			set
			{
				Image oldImage = value;
				this.OnBackgroundImageChanged( new ChartBackgroundImageChangedEventArgs(oldImage) );
				// The image is held by the border layer. The base control's BackgroundImage is not
				// set here.
				borderLayer.SetBackgroundImage( value );
				((IChartComponent)this).Invalidate( CacheLevel.LayerLevelCache );
			}
        }

		/// <summary>
		/// Indicates whether the BackgroundImage has changed from its default value (null)
		/// </summary>
        protected bool ShouldSerializeBackgroundImage()
        {
			// An image is serialized whenever one is set. The default is null.
			return borderLayer.GetBackgroundImage() != null;
        }

		/// <summary>
		/// Sets the value of the BackgroundImage property back to its default value (null).
		/// </summary>
		public void ResetBackgroundImage()
		{
			this.BackgroundImage = null;
		}
		#endregion

		#region 2D Crosshair
		/// <summary>
		/// Displays crosshair axis.
		/// </summary>
		/// <remarks>
		/// <P class="body">
		/// This feature is <B>not</B> supported for 3D charts.
		/// </P>
		/// </remarks>
		[LocalizedCategory("Win_SR_1")]
		[LocalizedDescription("Win_SR_9")]
		public bool EnableCrossHair
		{
			get
			{
				return crosshair;
			}
			set
			{
				crosshair = value;
				((IChartComponent)this).Invalidate( CacheLevel.LayerLevelCache );
			}
		}

		/// <summary>
		/// Determines whether the EnableCrossHair property has changed from its default value (false).
		/// </summary>
        protected bool ShouldSerializeEnableCrossHair()
        {
			// Only true is serialized. False is the default that ResetEnableCrossHair restores.
			return crosshair == true;
        }

		/// <summary>
		/// Resets the EnableCrossHair property to its default value (false).
		/// </summary>
        public void ResetEnableCrossHair()
        {
			crosshair = false;
        }
		#endregion

		#region UI
		/// <summary>
		/// Gets/sets the stretch factor applied to the background image when displaying the background of a chart.
		/// </summary>
		[LocalizedCategory("Win_SR_1")]
		[LocalizedDescription("Win_SR_10")]
		public ImageFitStyle BackgroundImageStyle
		{
			get
			{
				return borderLayer.BackgroundImageStyle;
			}
			set
			{
				borderLayer.BackgroundImageStyle = value;
				((IChartComponent)this).Invalidate( CacheLevel.LayerLevelCache );
			}
		}

        /// <summary>
        /// Indicates whether the BackgroundImageStyle has changed from its default value (StretchedFit)
        /// </summary>
        protected bool ShouldSerializeBackgroundImageStyle()
        {
            // StretchedFit is the default, and it must agree with ResetBackgroundImageStyle.
            return borderLayer.BackgroundImageStyle != ImageFitStyle.StretchedFit;
        }

        /// <summary>
        /// Sets the BackgroundImageStyle property back to its default value (StretchedFit).
        /// </summary>
        public void ResetBackgroundImageStyle()
        {
            borderLayer.BackgroundImageStyle = ImageFitStyle.StretchedFit;
            ((IChartComponent)this).Invalidate(CacheLevel.LayerLevelCache);
        }

		/// <summary>
		/// Returns the BorderAppearance object that sets up the border of the chart.
		/// </summary>
		[LocalizedCategory("Win_SR_1")]
		[LocalizedDescription("Win_SR_11")]
		[TypeConverter(typeof(ExpandableObjectConverter))]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		public BorderAppearance Border 
		{
			get
			{
				return  borderAppearance;
			}
			set
			{	
				// Null is replaced by a fresh default, so Border is never null.
				if ( value == null ) 
					value = new BorderAppearance( this );

				this.borderAppearance = value;
				// SetComponent ties the assigned appearance to this chart so its changes reach
				// this control.
				borderAppearance.SetComponent( this );
				
				((IChartComponent)this).Invalidate( CacheLevel.LayerLevelCache );
			}
		}

		/// <summary>
		/// Resets the border of the chart.
		/// </summary>
		public void ResetBorder()
		{
			// Resetting swaps in a new default instance instead of clearing the existing one.
			this.borderAppearance = new BorderAppearance( this );
			((IChartComponent)this).Invalidate( CacheLevel.LayerLevelCache );
		}

		/// <summary>
		/// Indicates whether the Border property has been modified.
		/// </summary>
		protected bool ShouldSerializeBorder()
		{
			return this.borderAppearance.ShouldSerialize();  
		}

		#endregion
    }
}
