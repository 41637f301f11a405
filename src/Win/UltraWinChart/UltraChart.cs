/*
 * Windows Forms user control that wraps a chart core object, builds its layers and renderers, and
 * turns mouse input into highlighting and tooltips. The constructor wires the interaction tools,
 * creates the appearance objects, then the core, and moves the chart-type accessor from the
 * control's own field to the core once the core exists. Highlighting takes two routes. Path and 3D
 * primitive highlighting change primitives in the core scene graph and invalidate at scene-graph
 * or layer level. 2D highlighting fills a separate highlight scene graph through the adornment
 * layer and invalidates only the adornment cache. Tooltip placement converts mouse coordinates
 * into the tooltip parent's space and keeps that parent's layout suspended while the tooltip is
 * shown. BeginInit and EndInit bracket designer initialization, and EndInit forces one render if
 * nothing has painted yet.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using System.Xml;
using System.Windows.Forms;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using Infragistics.Win;
using Infragistics.UltraChart.Shared.Styles;
using Infragistics.UltraChart.Shared.Events;
using Infragistics.UltraChart.Shared;
using Infragistics.UltraChart.Render;
using Infragistics.Win.UltraWinChart.WinChartHelper;
using Infragistics.Win.UltraWinChart.WinChartHelper.Shared;
using Infragistics.UltraChart.Core;
using Infragistics.UltraChart.Core.Layers;
using Infragistics.UltraChart.Core.Primitives;
using Infragistics.UltraChart.Core.Util;
using Infragistics.UltraChart.Data;
using Infragistics.UltraChart.Resources;
using Infragistics.UltraChart.Resources.Appearance;

namespace Infragistics.Win.UltraWinChart
{
    /// <summary>
    /// A windows forms chart control.
    /// </summary>
    [ ToolboxBitmap( typeof( Infragistics.Win.UltraWinChart.UltraChart ) )]
    [DesignerSerializer("Infragistics.Win.UltraWinChart.WinChartHelper.UltraChartCodeDomSerializer, Infragistics2.Win.UltraChart.v9.2.Design, Version=9.2.20092.1003, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", "System.ComponentModel.Design.Serialization.CodeDomSerializer, System.Design")]
    [DefaultEvent("ChartDataClicked")]
    [LicenseProvider(typeof(UltraLicenseProvider))]
    [Browsable(true)]
    [DefaultProperty("ChartType")]
    [Designer("Infragistics.UltraChart.Design.UltraWinChartDesigner, Infragistics2.Win.UltraChart.v9.2.Design, Version=9.2.20092.1003, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb")]	
	[Infragistics.UltraChart.Resources.LocalizedDescription("LD_UltraChart")]
	[Infragistics.Win.UltraWinChart.WinChartHelper.UltraLicense("UltraWinChart")]
	[ComVisible(true)]
	public partial class UltraChart : System.Windows.Forms.UserControl, 
											Infragistics.UltraChart.Resources.IChartComponent,
											System.ComponentModel.ISupportInitialize,
											ISupportPresetSerialization,
											IUltraLicensedComponent
	{
		/// <summary>
		/// True between BeginInit and EndInit, while the designer applies serialized property
		/// values.
		/// </summary>
		bool _ChartInitilizing = false;

        /// <summary>
        /// Chart-type reader. It points at GetChartTypePreCore until chartCore is built and at
        /// GetChartTypePostCore afterwards, so a read never goes through a null core.
        /// </summary>
        ChartTypeAccessor getChartType;

		#region Member Variables

		private Container components = null;

		string[] userLayerIndex = null;

		private Infragistics.Win.UltraWinChart.WinChartHelper.Shared.UltraLicense license;


		// Events
		private Infragistics.UltraChart.Shared.Events.InvalidDataEventHandler invalidDataHandler;

		// Properties (For serialization)
		private Infragistics.UltraChart.Core.ChartCore		chartCore = null;
		/// <summary>
		/// These layers come from chartCore in the constructor. The cross-hair layer is the only
		/// one the control creates itself.
		/// </summary>
		private ChartLayer						chartLayer;
		private TitleLayer						titleLayer;
		private BorderLayer						borderLayer;
		private AdornmentLayer					adornmentLayer;
		internal CrossHairLayer crossHair;
		private DrillLayer drillLayer;

		/// <summary>
		/// Read only through GetChartTypePreCore, that is, before chartCore exists.
		/// </summary>
		private Infragistics.UltraChart.Shared.Styles.ChartType chartType;
		private Stack prevDrilledChartType = new Stack();
		private Stack prevDrillChartData = new Stack();
		private Stack prevDrillDownAppearance = new Stack();
		private Stack prevDrillDownAppearanceElements = new Stack();

		private ArrayList propsToRemove = new ArrayList();

		private bool ultraChartReady = false;

		private BorderAppearance borderAppearance;
		private LegendAppearance legendAppearance;
		private ChartGridAppearance gridAppearance;
		private ColorAppearance colorAppearance;
		private DataAppearance dataAppearance;
		private WinTooltipAppearance tooltipAppearance;
		private View3DAppearance view3dAppearance;
		private StackAppearance stackAppearance;
		/// <summary>
		/// Fixed array of four title appearances.
		/// </summary>
		private TitleAppearance[] titleAppearance = new TitleAppearance[4];
		/// <summary>
		/// Sized from the count of ChartType enum values, so it grows with the enum.
		/// </summary>
		private ChartTypeAppearance[] chartTypeAppearance = new ChartTypeAppearance[Enum.GetValues(typeof(ChartType)).Length];
        private Infragistics.UltraChart.Resources.Appearance.OverrideAppearance _override;
        private Infragistics.UltraChart.Resources.Appearance.EffectsAppearance _effects;
        private Infragistics.UltraChart.Resources.Appearance.AnnotationsAppearance _annotations;
		private DrillDownAppearance drillDownAppearance;

		/// <summary>
		/// Two separate ChartRender instances, one kept for adornments, plus a PDF renderer.
		/// </summary>
		private ChartRender renderCS;
		private Infragistics.UltraChart.Render.ChartRenderPDF renderPDF;
		private ChartRender renderCSForAdornments;

		/// <summary>
		/// Holds 2D highlight adornments apart from the core scene graph. The adornment layer fills
		/// it, and HideHilight empties it without touching chart primitives.
		/// </summary>
		private SceneGraph HilightSceneGraph = new SceneGraph();

        private CompositeChartAppearance _CompositeChart;

		private Infragistics.UltraChart.Core.Layers.TooltipLayer ttplayer;

		/// <summary>
		/// Restore state for 3D highlighting: the last recolored primitive and its original fill
		/// and stroke, with opacity packed into each color's alpha channel.
		/// </summary>
		private PrimitiveShape OldHitPrimitive = null;
		private Color oldFillColor = new Color();
		private Color oldDrawColor = new Color();
		/// <summary>
		/// EndInit reads this to decide whether a throwaway render is needed.
		/// </summary>
		private bool _HasPainted;

		private bool crosshair = false;

		private IGWinTooltip _tooltip = null;

		// Cache Level 
		private CacheLevel cacheLevel;

		// Input handling
		private System.Drawing.Text.TextRenderingHint _TextRenderingHint;
		/// <summary>
		/// Mouse-move tools get the axis tool. Mouse-down tools get rotation and axis dragging.
		/// </summary>
		private InputContext lastInput;
		private ArrayList mouseDownTools;
		private ArrayList mouseMoveTools;
		private AxisTool axisTool;

		// tools
		private IInteractionTool defaultTool;
		/// <summary>
		/// The active tool. It starts as defaultTool.
		/// </summary>
		private IInteractionTool tool;

		// Stack Matrix
		private Matrix3D stackXform = new Matrix3D();

		private XmlDocument filterDoc;

		private bool _IsSavingPreset = false;

		#endregion

		#region Member Access

		/// <summary>
		/// Overrides AutoSize property to expose it for Visual Studio.
		/// </summary>
		[ Browsable( false ), EditorBrowsable( EditorBrowsableState.Never ) ]
		public override bool AutoSize 
		{      
			get { return base.AutoSize; }
			set { base.AutoSize = value; }
		}
		
		[ LocalizedDescription( "SR_20061_4" )]
		public bool AcceptsFocus
		{
			get { return this._AcceptsFocus; }
			set { this._AcceptsFocus =value; }
		}
		[EditorBrowsable(	EditorBrowsableState.Never)]
		protected bool ShouldSerializeAcceptsFocus()
		{
			// Serialized only when it differs from the default true that ResetAcceptsFocus
			// restores.
			return !AcceptsFocus;
		}
		[EditorBrowsable(	EditorBrowsableState.Never)]
		public void ResetAcceptsFocus()
		{
			AcceptsFocus=true;
		}

        private bool _AcceptsFocus = true;

		#region SmoothingMode

		/// <summary>
		/// Antialiasing is on by default.
		/// </summary>
		private System.Drawing.Drawing2D.SmoothingMode _SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;

		#endregion SmoothingMode

        #region Unused properties

		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		[ Obsolete( "invalidData is obsolete.  Please use the InvalidDataReceived event instead." ) ]
		[ Browsable( false ) ]
		public event InvalidDataEventHandler invalidData
		{
			// Synchronized locks the instance during add and remove, so concurrent subscriptions
			// don't overwrite each other's combined delegate.
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				// Delegate.Combine with a null first argument returns value itself, so the first
				// subscription needs no null check.
				invalidDataHandler = (InvalidDataEventHandler)Delegate.Combine( invalidDataHandler, value );
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				// Delegate.Remove returns null once the last handler is removed.
				invalidDataHandler = (InvalidDataEventHandler)Delegate.Remove( invalidDataHandler, value );
			}
		}

        internal ChartCore ChartCore
        {
            get { return this.chartCore; }
            set { this.chartCore = value; }
        }
		
		#endregion
		#endregion

		#region Initialization

		/// <summary>
		/// Order matters: the core must exist before the renderers, layers and tooltip layer that
		/// are built from it.
		/// </summary>
		public UltraChart() : base()
		{

			this.defaultTool = new DefaultTool( this );
			this.axisTool = new AxisTool( this );
			this.tool = this.defaultTool;

			this.lastInput = new InputContext();
			this.mouseMoveTools = new ArrayList();
			this.mouseMoveTools.Add( this.axisTool );

			this.mouseDownTools = new ArrayList();
			this.mouseDownTools.Add( new Rotate3DTool( this ) );
			this.mouseDownTools.Add( new AxisDraggingTool( this ) );

			this.BackgroundImageLayout = ImageLayout.Center;
            // LicenseManager.Validate throws when licensing fails, so construction stops before
            // any chart objects are built.
            this.license = (Infragistics.Win.UltraWinChart.WinChartHelper.Shared.UltraLicense)System.ComponentModel.LicenseManager.Validate( typeof( UltraChart ), this );
	
            // Appearance objects are created before the core, so chart-type reads during that step
            // use the local field.
            this.getChartType = new ChartTypeAccessor(this.GetChartTypePreCore);

			// Create appearance objects
			//
            this.CreateAppearanceObjects();


			// Initilialize other objects
			//
			this.chartCore = new Infragistics.UltraChart.Core.ChartCore( this );
            // From here on, the core's ChartType is the source of truth.
            this.getChartType = new ChartTypeAccessor(this.GetChartTypePostCore);
			// The core starts at the control's current size.
			this.chartCore.SetSize( base.Width, base.Height );

			this.chartCore.Environment["WIN_VERSION"] = "5.0";

			// Builds the string "RELEASE GAC_ABLE ", trailing space included.
			string versionType = "";
			versionType += "RELEASE ";
			versionType += "GAC_ABLE ";
			chartCore.Environment["VERSION_TYPE"] = versionType;

			this.renderCS = new ChartRender( this );

			this.renderPDF = new Infragistics.UltraChart.Render.ChartRenderPDF( this );

			this.renderCSForAdornments = new ChartRender( this );


			// Initialize layers
			//
			this.chartLayer = chartCore.GetChartLayer();
			this.titleLayer = chartCore.GetTitleLayer();
			this.borderLayer = chartCore.GetBorderLayer();
			this.adornmentLayer = chartCore.GetAdornmentLayer();
			this.drillLayer = chartCore.GetDrillLayer();
			this.crossHair = new CrossHairLayer( this, null );

			// Performance optimizations -- control style changes
			//
			this.SetStyle( ControlStyles.ResizeRedraw, true ); 
			
			// So that Customer scene graph primitive event handlers aren't invoked
			//
			this.SetStyle( ControlStyles.Selectable, false );
			// Transparent back colors are allowed. With double buffering and all painting in
			// WM_PAINT, background erase flicker is avoided.
			this.SetStyle( ControlStyles.SupportsTransparentBackColor, true  );
			this.SetStyle( ControlStyles.OptimizedDoubleBuffer, true );
			this.SetStyle( ControlStyles.AllPaintingInWmPaint, true );

			ChartDemoData cdd = new ChartDemoData();

			( (IChartComponent)this ).Invalidate( CacheLevel.LayerLevelCache );
			// Tooltip internal layer
			//
			ttplayer = new TooltipLayer( this, this.chartCore );
			Axis.Y.Labels.Orientation = TextOrientation.Horizontal;

			stackXform.unit();
		}

		/// <summary>
		/// Used only while chartCore is still null.
		/// </summary>
		private ChartType GetChartTypePreCore()
		{
			return this.chartType;
		}

		private ChartType GetChartTypePostCore()
		{
			return this.chartCore.ChartType;
		}

		#endregion

		#region Mouse Interactions
		
		/// <summary>
		/// 2D-style highlight: the adornment layer draws into HilightSceneGraph, and only the
		/// adornment cache is invalidated.
		/// </summary>
		internal void ShowHilight( Primitive p )
		{
			if ( tooltipAppearance.HighlightDataPoint )
			{
				adornmentLayer.FillSceneGraph( tooltipAppearance, HilightSceneGraph, p );
				( (IChartComponent)this ).Invalidate( CacheLevel.AdornmentLayerCache );
			}
		}

		/// <summary>
		/// Marks every path sharing the hit path's row and column and gives each one highlight
		/// colors. This overload does not invalidate.
		/// </summary>
		internal void ShowHilight(Path p)
		{
			if ( tooltipAppearance.HighlightDataPoint ) 
			{
				Path hitPath = p as Path;
				// clear the previously highlighted markers if any ...
				ClearHighlightedPrimitives();
				ArrayList allPaths = FindHighlightedPrimitives( hitPath );

				foreach( Path path in allPaths )
				{
					// A highlight paint element is created only once per path, so a path keeps the
					// colors it got the first time.
					if ( path.HighlightPE == null )
					{
						path.HighlightPE = new PaintElement();
						path.HighlightPE.Fill = Tooltips.HighlightFillColor;
						path.HighlightPE.Stroke = Tooltips.HighlightOutlineColor;
					}
				}
			}
		}


		/// <summary>
		/// In 3D, highlighting lives on core primitives, so clearing them needs a layer-level
		/// invalidate. In 2D, emptying the adornment graph is enough.
		/// </summary>
		internal void HideHilight()
		{
			if ( chartCore.Is3D )
			{
				ClearHighlightedPrimitives();
				( (IChartComponent)this ).Invalidate( CacheLevel.LayerLevelCache );
			}
			else
			{
				HilightSceneGraph.Clear();
				( (IChartComponent)this ).Invalidate( CacheLevel.AdornmentLayerCache ); // Light Weight cache will do the job
			}
		}

		internal void HideTooltip()
		{
			if ( this.Tooltip.Visible )
			{
				ttplayer.ClearText();
				this.Tooltip.Hide( );
			}
		}

		/// <summary>
		/// Does nothing without a tooltip control or a hit primitive. Otherwise it positions the
		/// tooltip, decides whether the primitive qualifies, and rebuilds the tooltip scene only
		/// when its text changes.
		/// </summary>
		internal void ProcessTooltip(Primitive p, MouseEventArgs e)
		{
			if ( this.Tooltip == null )
				return;

			if ( p == null )
				return;

			// Stays empty for TooltipOverflow.None, and for ClientArea when the control has no
			// parent form.
			Rectangle overflowCheckWindowRect = Rectangle.Empty;

			switch ( this.Tooltips.Overflow )
			{
				case TooltipOverflow.None:
					break;
				case TooltipOverflow.ClientArea:
                    if ( this.ParentForm != null )
                        overflowCheckWindowRect = this.ParentForm.ClientRectangle;
					break;
				case TooltipOverflow.ChartArea:
					// ChartArea limits the tooltip to the chart's own bounds, offset to where the
					// chart sits in the tooltip's parent.
					overflowCheckWindowRect = new Rectangle( GetClientX( this, this.Tooltip.Parent ), 
						GetClientY( this, this.Tooltip.Parent ), this.Width, this.Height );
					break;
			}


			// Calculate the x and y position based on which parent control this
			// UltraChart and the Tooltip belong to.
			//
			// if they belong to the same container, then keep the x and y as is (unchanged) as
			// sent in the event arguments.
			// Otherwise, if the Tooltip belongs to a different parent then compute the new
			// x and y coordinates relative to that parent, so it can be shown at the correct
			// location.
			//
			int			x = e.X;
			// Example: a mouse at (100,50) with the tooltip parented to a panel at (10,20)
			// directly on the form gives (90,30). The loop subtracts each ancestor's location up
			// to, but not including, the form.
			int			y = e.Y;

			if ( this.ParentForm != null )
			{
				Form mdiParent = null;
				
				// When the tooltip sits on the form itself, coordinates stay unchanged unless the
				// form is an MDI child.
				if ( this.Tooltip.Parent != (Control) this.ParentForm  )
				{
					if ( this.ParentForm.Contains( this.Tooltip.Parent ) )
					{
						for ( Control parentCtl = this.Tooltip.Parent; 
							parentCtl != this.ParentForm && parentCtl != null; 
							parentCtl = parentCtl.Parent )
						{
							x -= parentCtl.Location.X;
							y -= parentCtl.Location.Y;
						}
					}
					else
					{
						if ( this.Tooltip.Parent is Form &&
							((Form)this.Tooltip.Parent).IsMdiChild )
						{
							mdiParent = (Form)this.Tooltip.Parent;
						}
					}
				}
				else if ( this.ParentForm.IsMdiChild )
					mdiParent = (Form)this.ParentForm;
				
				// For an MDI child, the child's location and the MdiClient's location are both
				// subtracted.
				if ( mdiParent != null )
				{
					x -= mdiParent.Location.X;
					y -= mdiParent.Location.Y;

					if ( mdiParent.Parent is MdiClient )
					{
						x -= mdiParent.Parent.Location.X;
						y -= mdiParent.Parent.Location.Y;
					}
				}
			}
			
			Point loc = new Point( x, y );

			// Layout of the tooltip's parent stays suspended until the tooltip is hidden;
			// Tooltip_VisibleChanged resumes it, or the end of this call does when the tooltip
			// is not left shown.
			if ( this.Tooltip.Parent != null )
				this.Tooltip.Parent.SuspendLayout( );

			this.Tooltip.SetLocation( loc, overflowCheckWindowRect );
	
			if ( !( tooltipAppearance.UseControl ) )
			{
				ChartType currentType = this.ChartCore.ChartType;
				bool showTooltip;

				// In a ScatterLineChart, scatter primitives also get tooltips. A Composite chart
				// shows tooltips for every primitive. Any other type needs a matching chart type
				// and a Path without ".ScrollBar".
				if ( currentType == ChartType.ScatterLineChart )
					showTooltip = p.Chart == ChartType.ScatterLineChart || p.Chart == ChartType.ScatterChart;
				else if ( currentType == ChartType.Composite )
					showTooltip = true;
				else
					showTooltip = p.Chart == currentType && ( p.Path == null || p.Path.IndexOf( ".ScrollBar" ) == -1 );

				if ( showTooltip )
				{
					string txt = TooltipLayer.GetTooltip( this.chartCore, this, p, this.ttplayer );
                    
					// Moving within a primitive that yields the same text skips the scene rebuild
					// and the Show call.
					if ( this.ttplayer.Text != txt )
					{
						SceneGraph sceneGraph = new SceneGraph();
						this.ttplayer.FillSceneGraph( sceneGraph, p );

						// With empty tooltip-layer text, the tooltip is neither resized nor shown.
						if ( ! (null == this.ttplayer.Text || 0 == this.ttplayer.Text.Length) )
						{
							// Perform auto-resizing before showing.
							Rectangle r = this.ttplayer.GetOuterBounds( );
							// Size comes from the layer's outer bounds. Position comes from what
							// SetLocation computed.
							r.Location = this.Tooltip.Location;
							this.Tooltip.Bounds = r;
							this.Tooltip.Show( );
							this.Tooltip.Scene = sceneGraph;
						}
					}
				}
				else
				{
					HideTooltip( );
				}
			}
			else
			{
				// Show the tooltip.
				if ( null != this.ttplayer.Text && 0 != this.ttplayer.Text.Length )
					this.Tooltip.Show( );
			}

			// A handler is added on every call that has a parent and leaves the tooltip shown. The
			// handler removes itself on the first visibility change, so the parent's layout is
			// resumed once per hide. A call that leaves the tooltip hidden resumes it at once.
			if (this.Tooltip.Parent != null)
			{
				if (this.Tooltip.Visible)
					this.Tooltip.VisibleChanged += new EventHandler( this.Tooltip_VisibleChanged );
				else
					this.Tooltip.Parent.ResumeLayout( false );
			}
		}

		/// <summary>
		/// Resumes the parent's layout without forcing an immediate layout pass.
		/// </summary>
		private void ResumeTooltipLayout()
		{
			if (null != this.Tooltip && null != this.Tooltip.Parent )
				this.Tooltip.Parent.ResumeLayout( false );
		}

		/// <summary>
		/// Handles only the first visibility change after a show, because it unsubscribes itself
		/// right away.
		/// </summary>
		private void Tooltip_VisibleChanged( object sender, EventArgs e )
		{
			if ( null == this.Tooltip )
				return;

			// Removal with a new delegate works because delegates compare equal by target and
			// method.
			this.Tooltip.VisibleChanged -= new EventHandler( this.Tooltip_VisibleChanged );

			if ( ! this.Tooltip.Visible )
			{
				// BeginInvoke defers the resume until the current visibility change has finished
				// processing.
				this.Tooltip.Parent.BeginInvoke( new MethodInvoker(this.ResumeTooltipLayout) );
			}
		}

		/// <summary>
		/// Same path marking as the public Path overload, plus a scene-graph invalidate when the
		/// hit path has real row and column values.
		/// </summary>
		private void ShowHilight(Path p, int signal, MouseEventArgs e)
		{	
			if (tooltipAppearance.HighlightDataPoint)
			{						
				Path	hitPath = (Path)p;

				// clear the previously highlighted markers if any ...
				ClearHighlightedPrimitives();

				ArrayList allPaths = FindHighlightedPrimitives( hitPath );


				// set currnet hit path & highlighted primitives.
				foreach( Path path in allPaths )
				{
					if ( path.HighlightPE == null )
					{
						path.HighlightPE = new PaintElement();
						path.HighlightPE.Fill = Tooltips.HighlightFillColor;
						path.HighlightPE.Stroke = Tooltips.HighlightOutlineColor;
					}
				}

				if (hitPath.Row != -1 && hitPath.Column != -1 )	// Solid Gauge always creates primitives with row and column set to -1. We won't 
				{												// want to highlight it anyway.
					( (IChartComponent)this ).Invalidate( CacheLevel.SceneGraphLevelCache );
				}

				if ( OldHitPrimitive != null && hitPath == null )
				{
					( (IChartComponent)this ).Invalidate( CacheLevel.SceneGraphLevelCache );
				}
			}
		}

		/// <summary>
		/// Resets Highlighted on every Path in the core scene graph. Other primitive types are left
		/// alone.
		/// </summary>
		private void ClearHighlightedPrimitives( )
		{
			foreach( Primitive p in chartCore.SceneGraph )
			{
				if ( p is Path )
				{
					Path path  = p as Path;
					path.Highlighted = false;
				}
			}
		}

		/// <summary>
		/// locates, highlights and returns all the paths for a marker
		/// in a multi series chart.
		/// </summary>
		private ArrayList FindHighlightedPrimitives( Path selectedPath )
		{
			// Matches on row, column and a non-null Value. Example: hitting the marker at row 2,
			// column 3 highlights every path with row 2 and column 3.
			ArrayList paths = new ArrayList();

			foreach( Primitive p in chartCore.SceneGraph )
			{
				if ( p is Path )
				{
					Path testPath = p as Path;
					if ( selectedPath.Column == testPath.Column && 
						selectedPath.Row == testPath.Row && 
						testPath.Value != null )
					{
						testPath.Highlighted = true;
						paths.Add( testPath );
					}
				}
			}
			
			return paths;
		}
		
		/// <summary>
		/// 3D route: restore the previously recolored primitive, save the hit primitive's colors,
		/// then paint it with the tooltip highlight colors. The 2D route uses the adornment layer
		/// instead.
		/// </summary>
		private void ShowHilight(Primitive p, int signal, MouseEventArgs e)
		{	
			if (tooltipAppearance.HighlightDataPoint)
			{
				if ( chartCore.Is3D )
				{
					PrimitiveShape hitP = (PrimitiveShape)p;

					// Restoring first means at most one primitive carries 3D highlight colors at a
					// time.
					if ( OldHitPrimitive != null )
					{
						OldHitPrimitive.PE.Fill = oldFillColor;
						OldHitPrimitive.PE.FillOpacity = oldFillColor.A;
						OldHitPrimitive.PE.Stroke = oldDrawColor;
						OldHitPrimitive.PE.StrokeOpacity = oldDrawColor.A;
					}

					// Opacity goes into the alpha channel so it can be restored later. Example:
					// FillOpacity 128 with a red fill saves ARGB(128,255,0,0), and the restore
					// sets FillOpacity back to 128.
					oldFillColor = System.Drawing.Color.FromArgb( (int)hitP.PE.FillOpacity, hitP.PE.Fill );
					oldDrawColor = System.Drawing.Color.FromArgb( (int)hitP.PE.StrokeOpacity, hitP.PE.Stroke );
						
					hitP.PE.FillOpacity = Tooltips.HighlightFillColor.A;
					hitP.PE.Fill = Tooltips.HighlightFillColor;
					hitP.PE.StrokeOpacity = Tooltips.HighlightOutlineColor.A;
					hitP.PE.Stroke = Tooltips.HighlightOutlineColor;
					
					if (hitP.Row != -1 && hitP.Column != -1 )	// Solid Gauge, Linear Gauge and Odometer will always create primitives with row and column set to -1. We won't 
					{												// want to highlight it anyway.
						( (IChartComponent)this ).Invalidate( CacheLevel.SceneGraphLevelCache );
					}
    				
					if ( OldHitPrimitive != null && hitP == null )
					{
						( (IChartComponent)this ).Invalidate( CacheLevel.SceneGraphLevelCache );
					}
					// Remembered so the next call can undo this recoloring.
					OldHitPrimitive = hitP;
				}
				if ( !( chartCore.Is3D ) )
				{
					adornmentLayer.FillSceneGraph( tooltipAppearance, HilightSceneGraph, p );
					( (IChartComponent)this ).Invalidate( CacheLevel.AdornmentLayerCache ); // Light Weight cache will do the job
				}
			}
		}
		#endregion

		#region DesignerSerialization Handlers

        /// <summary>
        /// Called by designer-generated code before serialized properties are assigned.
        /// </summary>
        public void BeginInit()
        {
            _ChartInitilizing = true;
        }

        /// <summary>
        /// Clears the init flag and requests a repaint. If no paint has happened yet, it runs one
        /// render pass off screen.
        /// </summary>
        public void EndInit()
        {

            _ChartInitilizing = false;
            this.Invalidate();
            // _HasPainted still false means no render has populated the chart yet.
            bool wasChartInitialized = this._HasPainted;
            if ( !wasChartInitialized )
            {
                // perform a fake paint
                System.IO.MemoryStream fakeStream = new System.IO.MemoryStream();
                // Rendering to a memory stream that is then discarded runs the render pipeline
                // once without drawing to the screen.
                this.SaveTo( fakeStream, ImageFormat.Jpeg );
                fakeStream.Close();

                // Composite layers and legends are set up only after that pass, and the core is
                // then marked dirty.
                if (this.chartCore != null)
                {
                    this.chartCore.InitializeLayersAndLegendsForCompositeChart();
                    ChartCore.Dirty = true;
                }
            }

        }
		#endregion

		#region FILLUP CODE

		/// <summary>
		/// Strict comparisons put edge points outside. With rect (0,0,10,10), (5,5) is inside,
		/// while (0,5) and (10,5) are not.
		/// </summary>
		private bool IsInsideRect(int x, int y, Rectangle rect)
		{
			return (x > rect.X && y > rect.Y && x < rect.Right && y < rect.Bottom);
		}
		#endregion

    }
}
