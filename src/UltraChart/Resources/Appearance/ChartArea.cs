/*
 * Describes one rectangular area of a composite chart and turns it into scene primitives. Its
 * settings are edited and persisted through designer attributes, and most setters call UpdateAll
 * after storing a value. These settings are the key, visibility, bounds and their unit, two paint
 * elements, the border and the axis collection. FillSceneGraph does the work: it resolves the
 * area's pixel bounds from the chart's outer border, draws the border and an optional grid
 * background, and narrows the plotting bounds by each visible axis's extent. It then builds one
 * runtime axis per AxisItem, with a range taken from the data of the layers bound to it, and draws
 * each layer assigned to this area, clipped, against those axes. Clone copies the settings into a
 * new area for the same component.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using Infragistics.UltraChart.Core;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using Infragistics.Shared;
using Infragistics.UltraChart.Core.Layers;
using Infragistics.UltraChart.Data;
using Infragistics.UltraChart.Data.Series;
using Infragistics.UltraChart.Resources;
using Infragistics.UltraChart.Resources.Appearance;
using Infragistics.UltraChart.Resources.Editor;
using Infragistics.UltraChart.Shared.Styles;
using Infragistics.UltraChart.Core.Primitives;
using Infragistics.Win.UltraWinChart;
using System.Drawing.Design;

namespace Infragistics.UltraChart.Resources.Appearance
{
	[TypeConverter( typeof( ChartCollectionObjectConverter ) )]
	[ComVisible( true )]
		public class ChartArea : ChartAppearance, ICloneable
	{
		#region Private Members

		/// <summary>
		/// Style identifiers handed to Axis.setStyle in FillSceneGraph. Each is paired with a
		/// boolean taken from the AxisItem (gridline, label, tick style or strip line visibility)
		/// or set to true to mark the axis direction.
		/// </summary>
		private const int StyleMajorTickmarks	= 256;
		private const int StyleMinorTickmarks	= 512;
		private const int StyleMajorLabels		= 262144;
		private const int StyleMinorLabels		= 524288;
		private const int StylePercent			= 4;
		private const int StyleStripLines		= 2097152;
		private const int StyleAxisX			= 32768;
		private const int StyleAxisY			= 65536;

		/// <summary>
		/// Axis definitions owned by this area; FillSceneGraph builds one runtime axis per item and
		/// binds layers to them by key.
		/// </summary>
		private AxisCollection			_Axes;

		private string					_Key;
		private bool					_Visible	= true;
		/// <summary>
		/// Rectangle.Empty means use the whole outer bounds of the chart's border layer; otherwise
		/// the rectangle is read as pixels or as percentages according to _BoundsMeasureType.
		/// </summary>
		private Rectangle				_Bounds		= Rectangle.Empty;
		private MeasureType				_BoundsMeasureType;
		private PaintElement			_PE;
		private PaintElement			_GridPE;
		private BorderAppearance		_Border;
		/// <summary>
		/// Plotting rectangle computed during FillSceneGraph; empty until the first scene is filled
		/// and overwritten on every fill.
		/// </summary>
		private Rectangle				_InnerBounds = Rectangle.Empty;

		#endregion // Private Members

		#region SetComponent

		/// <summary>
		/// Assigns the chart component to this chart area and to its child appearances.
		/// </summary>
		/// <param name="component">The chart component.</param>
		public override void SetComponent( IChartComponent component )
		{
			// The children were created with the component passed to the constructor, which is
			// null for the parameterless one, so they get it here as well.
			base.SetComponent( component );
			this.Axes.SetComponent( component );
			this.Border.SetComponent( component );
			this.PE.SetComponent( component );
			this.GridPE.SetComponent( component );
		}

		#endregion // SetComponent

		#region ToString

		/// <summary>
		/// Returns the key of this chart area.
		/// </summary>
		public override string ToString( )
		{
			// Returns null when no key has been set.
			return this.Key;
		}

		#endregion // ToString

		#region ChartArea

		/// <summary>
		/// Creates a chart area without a chart component.
		/// </summary>
		public ChartArea() : this ( null )
		{
		}

		/// <summary>
		/// Creates a chart area for the given chart component.
		/// </summary>
		/// <param name="chartComponent">The chart component.</param>
		public ChartArea( IChartComponent chartComponent ) :
			base ( chartComponent )
		{
			this._Axes = new AxisCollection( chartComponent );
			// Each paint element gets this area as parent plus its property name, which ties it
			// back to the PE or GridPE property.
			this._PE = new PaintElement( this , "PE" );
			this._GridPE = new PaintElement( this , "GridPE" );
			// The grid background is off by default; FillSceneGraph only draws the grid box when
			// ElementType is not None.
			this._GridPE.ElementType = PaintElementType.None;
			this._Border = new BorderAppearance( chartComponent );
		}


		#endregion // ChartArea

		#region Axes

		/// <summary>
		/// Returns collection of Axes.
		/// </summary>
		[LocalizedDescription( "SR_20053_9" )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
		[PersistenceMode( PersistenceMode.InnerProperty )]
		public AxisCollection Axes
		{
			get
			{
				return this._Axes;
			}
		}

		[EditorBrowsable( EditorBrowsableState.Never )]
		protected bool ShouldSerializeAxes( )
		{
			if ( this.Axes != null )
				return this.Axes.Count > 0;

			return false;
		}

		[EditorBrowsable( EditorBrowsableState.Never )]
		public void ResetAxes( )
		{
			this.Axes.Clear( );
		}
		#endregion // Axes

		#region Key

		/// <summary>
		/// Gets or sets the key that identifies this chart area.
		/// </summary>
		[LocalizedDescription( "SR_20053_10" )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
		[PersistenceMode( PersistenceMode.Attribute )]
		public string Key
		{
			get
			{
				return this._Key;
			}

			set
			{
				this._Key = value;
			}
		}
		#endregion // Key

		#region Clone

		/// <summary>
		/// Explicit interface member so ICloneable callers reach the typed Clone below.
		/// </summary>
		object ICloneable.Clone( )
		{
			return this.Clone( );
		}

		/// <summary>
		/// Creates a copy of this chart area.
		/// </summary>
		public ChartArea Clone( )
		{
			// The new area is built for the same component and then every setting is copied. Axes,
			// Border, PE and GridPE are copied through their own Clone methods. InnerBounds is not
			// copied because the next fill recomputes it.
			ChartArea ca = new ChartArea( this.component );

			// Assigned to the field directly because Axes has no setter.
			ca._Axes = this.Axes.Clone( );
			ca.Key = this.Key;
			ca.Bounds = new Rectangle( this.Bounds.Location , this.Bounds.Size );
			ca.BoundsMeasureType = this.BoundsMeasureType;
			ca.Border = (BorderAppearance)this.Border.Clone( );
			// Going through the PE and GridPE setters attaches the cloned paint element to ca only
			// if it reports no parent appearance.
			ca.PE = (PaintElement)this.PE.Clone( );
			ca.Visible = this.Visible;
			ca.GridPE = (PaintElement)this.GridPE.Clone( );

			return ca;
		}

		#endregion // Clone

		#region Visible

		/// <summary>
		/// Gets or sets whether this chart area is visible.
		/// </summary>
		[LocalizedDescription( "SR_20053_11" )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
		[PersistenceMode( PersistenceMode.Attribute )]
		public bool Visible
		{
			get
			{
				return this._Visible;
			}

			set
			{
				this._Visible = value;

				this.UpdateAll( false, true );
			}
		}

		[EditorBrowsable( EditorBrowsableState.Never )]
		protected bool ShouldSerializeVisible( )
		{
			// Visible defaults to true, so only false is persisted; ResetVisible restores that
			// default.
			return this.Visible != true;
		}

		[EditorBrowsable( EditorBrowsableState.Never )]
		public void ResetVisible( )
		{
			this.Visible = true;
		}
		#endregion // Visible

		#region Bounds

		/// <summary>
		/// Area where IG charts to draw.
		/// </summary>
		[LocalizedDescription( "SR_20053_12" )]
		public Rectangle Bounds
		{
			get
			{
				return this._Bounds;
			}

			set
			{
				this._Bounds = value;

				this.UpdateAll( false, true );
			}
		}

		[EditorBrowsable( EditorBrowsableState.Never )]
		protected bool ShouldSerializeBounds( )
		{
			// Empty is the default and makes the area fill the whole chart, so only an explicit
			// rectangle is persisted.
			return this.Bounds != Rectangle.Empty;
		}

		[EditorBrowsable( EditorBrowsableState.Never )]
		public void ResetBounds( )
		{
			this.Bounds = Rectangle.Empty;
		}
		#endregion // Bounds

		#region BoundsMeasureType

		/// <summary>
		/// BoundsMeasureType.
		/// </summary>
		[LocalizedDescription( "SR_20053_13" )]
		[PersistenceMode( PersistenceMode.Attribute )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
		public MeasureType BoundsMeasureType
		{
			get
			{
				return this._BoundsMeasureType;
			}

			set
			{
				this._BoundsMeasureType = value;
				this.UpdateAll( false, true );
			}
		}

		[EditorBrowsable( EditorBrowsableState.Never )]
		protected bool ShouldSerializeBoundsMeasureType( )
		{
			// Pixels is treated as the default for persistence and reset.
			return this.BoundsMeasureType != MeasureType.Pixels;
		}

		[EditorBrowsable( EditorBrowsableState.Never )]
		public void ResetBoundsMeasureType( )
		{
			this.BoundsMeasureType = MeasureType.Pixels;
		}
		#endregion


		#region Paint Element

		/// <summary>
		/// PaintElement.
		/// </summary>
		[LocalizedDescription( "SR_20053_14" )]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[PersistenceMode( PersistenceMode.InnerProperty )]
		[TypeConverter( typeof( PaintElementConverter ) )]
		[NotifyParentProperty( true )]
		public PaintElement PE
		{
		    get
		    {
				return this._PE;
		    }

			set
			{
				this._PE = value;
				// A paint element that already has a parent appearance keeps it; only an
				// unparented one is adopted under the property name PE.
				if ( this._PE.GetParentAppearance( ) == null )
				{
					this._PE.SetParentAppearance( this );
					this._PE.SetParentProperty( "PE" );
				}

				this.UpdateAll( false, true );
			}
		}


		/// <summary>
		/// GridPE.
		/// </summary>
		[LocalizedDescription( "SR_20053_14" )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
		[PersistenceMode( PersistenceMode.InnerProperty )]
		[TypeConverter( typeof( PaintElementConverter ) )]
		[NotifyParentProperty( true )]
		public PaintElement GridPE
		{
			get
			{
				return this._GridPE;
			}

			set
			{
				this._GridPE = value;
				// Same adoption rule as PE, under the property name GridPE.
				if ( this._GridPE.GetParentAppearance( ) == null )
				{
					this._GridPE.SetParentAppearance( this );
					this._GridPE.SetParentProperty( "GridPE" );
				}
				
				this.UpdateAll( false, true );
			}
		}

		#endregion // Paint Element

		#region Border

		/// <summary>
		/// Border
		/// </summary>
		[LocalizedDescription( "SR_20053_15" )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
		[PersistenceMode( PersistenceMode.InnerProperty )]
		public  BorderAppearance Border
		{
			get
			{
				return this._Border;
			}

			set
			{
				this._Border = value;

				this.UpdateAll( false, true );
			}
		}

		#endregion

		#region InnerBounds
		/// <summary>
		/// returns inner bounds.
		/// </summary>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public Rectangle InnerBounds
		{
			get
			{
				return this._InnerBounds;
			}
		}

		/// <summary>
		/// Private, so only FillSceneGraph changes the value read through InnerBounds.
		/// </summary>
		private void SetInnerBounds( Rectangle innerBounds )
		{
			this._InnerBounds = innerBounds;
		}
		#endregion	//InnerBounds

		#region CorrectChartLayerBounds
		/// <summary>
		/// Sorts a layer's axes into the X, Y, X2 and Y2 slots by orientation and lets ChartCore
		/// adjust the clip rectangle for them. AxisX can only fill X or X2 and AxisY only Y or Y2;
		/// an axis whose orientation matches neither slot is dropped.
		/// </summary>
		private Rectangle CorrectChartLayerBounds( Rectangle chartLayerBounds , ChartLayerAppearance layerApp )
		{
			AxisAppearance xAppearance;
			AxisAppearance x2Appearance;
			if ( layerApp.AxisX != null )
			{
				if ( layerApp.AxisX.OrientationType == AxisNumber.X_Axis )
					xAppearance = layerApp.AxisX;
				else
					xAppearance = null;
				if ( layerApp.AxisX.OrientationType == AxisNumber.X2_Axis )
					x2Appearance = layerApp.AxisX;
				else
					x2Appearance = null;
			}
			else
			{
				x2Appearance = null;
				xAppearance = null;
			}

			AxisAppearance yAppearance;
			AxisAppearance y2Appearance;
			if ( layerApp.AxisY != null )
			{
				if ( layerApp.AxisY.OrientationType == AxisNumber.Y_Axis )
					yAppearance = layerApp.AxisY;
				else
					yAppearance = null;
				if ( layerApp.AxisY.OrientationType == AxisNumber.Y2_Axis )
					y2Appearance = layerApp.AxisY;
				else
					y2Appearance = null;
			}
			else
			{
				yAppearance = null;
				y2Appearance = null;
			}
			// AxisY2 only fills a slot AxisY left empty, so when AxisY and AxisY2 share an
			// orientation the AxisY one wins.
			if ( layerApp.AxisY2 != null )
			{
				if ( yAppearance == null )
					if ( layerApp.AxisY2.OrientationType == AxisNumber.Y_Axis )
						yAppearance = layerApp.AxisY2;
				if ( y2Appearance == null )
					if ( layerApp.AxisY2.OrientationType == AxisNumber.Y2_Axis )
						y2Appearance = layerApp.AxisY2;
			}

			return Infragistics.UltraChart.Core.ChartCore.CorrectChartLayerBounds(	chartLayerBounds,
																					xAppearance,
																					yAppearance,
																					x2Appearance,
																					y2Appearance );
		}

		#endregion

		#region IScenable

		/// <summary>
		/// Adds the primitives of this chart area, its axes and its chart layers to the scene.
		/// </summary>
		public void FillSceneGraph( SceneGraph scene , IChartComponent chartComponent , ChartCore core )
		{
			// The outer bounds of the chart-wide border layer are the reference both for an empty
			// Bounds and for percentage bounds.
			Rectangle fullBounds;
			fullBounds = core.GetBorderLayer().GetOuterBounds();
			Rectangle areaBounds;
			if ( this.Bounds == Rectangle.Empty )
			{
				areaBounds = fullBounds;
			}
			else
			{
				// Percentages scale only the width and height of fullBounds, without adding its
				// own X and Y, and the int cast truncates. For an 800x600 outer box, Bounds (10,
				// 20, 50, 50) becomes (80, 120, 400, 300).
				if ( this.BoundsMeasureType == MeasureType.Percentage )
				{
					int x = (int)((double)fullBounds.Width * ( (double)this.Bounds.X * 0.01 ) );
					int y = (int)((double)fullBounds.Height * ( (double)this.Bounds.Y * 0.01 ) );
					int width = (int)((double)fullBounds.Width * ( (double)this.Bounds.Width * 0.01 ) );
					int height = (int)((double)fullBounds.Height * ( (double)this.Bounds.Height * 0.01 ) );
					areaBounds = new Rectangle( x , y , width , height );
				}
				else
				{
					areaBounds = this.Bounds;
				}
			}

			// A border layer draws this area's background fill and border; its Path is built from
			// Key, e.g. "Area1.Border".
			BorderLayer border = new BorderLayer( chartComponent , core );

			border.SetBackgroundColor( this.PE.Fill );
			border.Path = this.Key + ".Border";
			border.SetAppearance( this.Border );
			border.OuterBound = areaBounds;
			border.PE = this.PE;
			border.FillSceneGraph( scene );

			// Everything after this works inside the border's inner bounds rather than the outer
			// area rectangle.
			areaBounds = border.GetInnerBounds( );
			Rectangle localClipBounds = areaBounds;
			GraphicsContext gclipBounds = new GraphicsContext();
			// Clips later primitives to the area's inner border; localClipBounds is kept so this
			// clip can be restored after each layer.
			gclipBounds.SetClipBounds( localClipBounds , true );
			scene.Add( gclipBounds );
			// Leaves a 10 pixel margin on every side: 400x300 at (0, 0) becomes 380x280 at (10,
			// 10).
			areaBounds.Inflate( -10 , -10 );
			SetInnerBounds( areaBounds );

			// augment innerBounds to account for room for axes;
			int ixLeft = areaBounds.Left;
			int ixRight = areaBounds.Right;
			int iyTop = areaBounds.Top;
			int iyBottom = areaBounds.Bottom;
			// Each visible axis reserves Extent pixels along its own edge: X at the bottom, Y at
			// the left, X2 at the top and Y2 at the right; Z reserves nothing. Min and Max keep
			// the largest reservation when axes share an edge: bottom 370 with X extents 30 and 50
			// gives 320. A negative Extent cannot push an edge outward, because each edge starts
			// at the margin rectangle's edge.
			foreach( AxisItem axis in this.Axes )
			{
				if ( !axis.Visible )
					continue;

				switch ( axis.OrientationType )
				{
					case AxisNumber.X_Axis:
						if ( axis.Extent < 0 )						
							iyBottom = Math.Min( iyBottom , areaBounds.Bottom - axis.Extent );						
						else
							iyBottom = Math.Min( iyBottom , areaBounds.Bottom - axis.Extent );
						break;
					case AxisNumber.Y_Axis:
						if ( axis.Extent < 0 )						
							ixLeft = Math.Max( ixLeft , areaBounds.Left + axis.Extent );												
						else
							ixLeft = Math.Max( ixLeft , areaBounds.Left + axis.Extent );
						break;
					case AxisNumber.Z_Axis:
						break;
					case AxisNumber.X2_Axis:
						if ( axis.Extent < 0 )						
							iyTop = Math.Max( iyTop , areaBounds.Top + axis.Extent );																		
						else
							iyTop = Math.Max( iyTop , areaBounds.Top + axis.Extent );											
						break;
					case AxisNumber.Y2_Axis:								
						if ( axis.Extent < 0 )
							ixRight = Math.Min( ixRight , areaBounds.Right - axis.Extent );						
						else
							ixRight = Math.Min( ixRight , areaBounds.Right - axis.Extent );
						break;
				}
			}
			// Width and height follow from the four edges; gridlines, axis maps and layers are all
			// laid out in this rectangle.
			SetInnerBounds( new Rectangle( ixLeft , iyTop , ixRight - ixLeft , iyBottom - iyTop ) );

			// Added to the scene before the axes and layers.
			if (this.GridPE != null &&
				this.GridPE.ElementType != PaintElementType.None)
			{
				Box gridBackBox = new Box( this.InnerBounds );
				gridBackBox.PE = GridPE;
				scene.Add( gridBackBox );
			}

			// Every layer of the composite chart gets its chart layer created, even layers
			// belonging to another area. Only layers whose ChartArea is this instance are kept.
			ChartLayerCollection layerCollection = ((CompositeChartAppearance)chartComponent.GetChartAppearance(ChartAppearanceTypes.Composite)).ChartLayers;

			ChartLayerCollection filteredCollection = new ChartLayerCollection( chartComponent );
			foreach ( ChartLayerAppearance layerApp in layerCollection )
			{
				layerApp.CreateChartLayer( chartComponent , core );
				if ( layerApp.ChartArea == this )
				{
					// Update notifications are switched off while adding and the earlier setting
					// is restored afterwards, so building this temporary collection does not
					// trigger a chart update.
					bool noUpdate = filteredCollection.GetNoUpdate();
					filteredCollection.SetNoUpdate( true );
					filteredCollection.Add (layerApp );
					filteredCollection.SetNoUpdate( noUpdate );
				}
			}

			// Holds each layer's visible series, transposed when SwapRowsAndColumns is set. The
			// same data feeds both the axis ranges and the layer's own SetData further down.
			Hashtable filteredData = new Hashtable();
			foreach ( ChartLayerAppearance layerApp in filteredCollection )
			{
				SeriesCollection dataSet = layerApp.Series.GetVisibleSeries();
				if ( layerApp.SwapRowsAndColumns )
					filteredData[ layerApp ] = SeriesSwap.Swap( dataSet );
				else
					filteredData[ layerApp ] = dataSet;
			}

			Hashtable layerToAxis= new Hashtable();
			foreach ( AxisItem axis in this.Axes )
			{
				// Collects the series of every layer bound to this axis; the axis range is
				// computed from this set.
				SeriesCollection filteredSetForAxis = new SeriesCollection( chartComponent );
				filteredSetForAxis.SetNoUpdate(true);

				// Flags from the bound layers' chart types choose the range rule below.
				// isXAxisForLinear marks stacked bar or column with a non-time X axis.
				// firstLayerWithData marks a candle layer. anyStack and stackOnSetLabelAxis mark
				// stacked area or line types. hasGroupedLabel marks grouped labels.
				// isY2AxisForLinear marks a Pareto Y2 axis. hasBoxSet marks a box chart's X axis.
				// When layers disagree, the last one visited decides.
				bool isXAxisForLinear = false;
				ChartLayerAppearance firstLayerWithData = null;

				bool anyStack = false;
				bool stackOnSetLabelAxis = false;
				bool hasGroupedLabel = false;
				bool isY2AxisForLinear = false;
				bool hasBoxSet = false;

				//Chances are strong this can be improved with a hashing algorithm.
				foreach ( ChartLayerAppearance layerApp in filteredCollection )
				{
					// Layer-to-axis binding happens here. A layer whose axis key matches this
					// item's key gets this item assigned, and the check below also accepts an axis
					// assigned earlier.
					if ( layerApp.AxisXKey == axis.Key )
					{
						layerApp.AxisX = axis;
					}
					if ( layerApp.AxisYKey == axis.Key )
					{
						layerApp.AxisY = axis;
					}
					if ( layerApp.AxisY2Key == axis.Key )
					{
						layerApp.AxisY2 = axis;
					}
					if ( layerApp.AxisX == axis || layerApp.AxisY == axis || layerApp.AxisY2 == axis )
					{
						//Accumulate data for axis.
						filteredSetForAxis.AddRange( ((SeriesCollection)filteredData[ layerApp ]).ToArray() );
						switch ( layerApp.ChartType )
						{
							case ChartType.StackBarChart:
							case ChartType.StackColumnChart:
							case ChartType.StackColumnLineChart:
								if ( layerApp.AxisX != null && layerApp.AxisX.DataType != AxisDataType.Time )
									isXAxisForLinear = true;
								break;
							case ChartType.CandleChart:
								firstLayerWithData = layerApp;
								break;
							case ChartType.StackAreaChart:
							case ChartType.StackLineChart:
								anyStack = true;
								stackOnSetLabelAxis = true;
								break;
							case ChartType.GroupedLabelChart:
								hasGroupedLabel = true;
								break;
							case ChartType.ParetoChart:
								if ( axis == layerApp.AxisY2 )
									isY2AxisForLinear = true;
								break;
							case ChartType.StackSplineChart:
							case ChartType.StackSplineAreaChart:
							case ChartType.StackStepLineChart:
							case ChartType.StackStepAreaChart:
								// Spline, step and their area variants stack but turn
								// stackOnSetLabelAxis back off, so whichever stack type comes last
								// decides it.
								stackOnSetLabelAxis = false;
								anyStack = true;
								break;
							case ChartType.BoxChart:
								if ( axis == layerApp.AxisX )
									hasBoxSet = true;
								break;
						}
						// On a string axis the scan stops at the first bound layer with data. Only
						// that layer's series are accumulated, and later layers are not examined
						// for this axis, key binding included.
						if ( axis.DataType == AxisDataType.String )
						{
							if ( ((SeriesCollection)filteredData[ layerApp ]).Count > 0 )
								break;
						}
					}
				}

				Axis pAxis = null;
				// The runtime axis type follows DataType. A grouped-label layer turns a string
				// axis into a GroupedLabelAxis, and any type other than String or Time gets a
				// NumericAxis.
				switch ( axis.DataType )
				{
					case AxisDataType.String:
						{
							if ( hasGroupedLabel )
								pAxis = new GroupedLabelAxis( chartComponent , core , axis.OrientationType );							
							else
								pAxis = new SetLabelAxis( chartComponent , core , axis.OrientationType , axis.SetLabelAxisType );							
							break;
						}
					case AxisDataType.Time:
						{
							pAxis = new TimeAxis( chartComponent , core , axis.OrientationType );
						}
						break;
					case AxisDataType.Numeric:
					default:
						{
							pAxis = new NumericAxis( chartComponent , core , axis.OrientationType , LinearAxisType.NumericData );
						}
						break;
				}

				if ( ( pAxis != null ) && ( filteredCollection.Count > 0 ) )
				{
					// The first layer bound to this axis becomes its main chart layer and supplies
					// the chart-type appearance.
					foreach ( ChartLayerAppearance layerApp in filteredCollection )
					{
						if ( ( layerApp.AxisX == axis ) || ( layerApp.AxisY == axis ) || ( layerApp.AxisY2 == axis ) )
						{
							pAxis.MainChartLayer = layerApp.ChartLayer;
							pAxis.ChartLayerAppearance = layerApp.ChartTypeAppearance;

							break;
						}
					}
				}

				// Lets layers look up their runtime grid axes later; Hashtable.Add throws if the
				// same AxisItem appears twice in Axes.
				layerToAxis.Add( axis, pAxis );
				pAxis.SetAppearance( axis );
				pAxis.LogBase = axis.LogBase;
				pAxis.OuterBound = areaBounds;
				pAxis.RulerType = axis.NumericAxisType;
				// Major and minor labels are both driven by Labels.Visible.
				pAxis.setStyle( StyleMajorTickmarks , axis.MajorGridLines.Visible );
				pAxis.setStyle( StyleMajorLabels , axis.Labels.Visible );
				pAxis.setStyle( StyleMinorTickmarks, axis.MinorGridLines.Visible );
				pAxis.setStyle( StyleMinorLabels, axis.Labels.Visible );
				pAxis.setStyle( StylePercent , axis.TickmarkStyle == AxisTickStyle.Percentage );
				pAxis.setStyle( StyleStripLines , axis.StripLines.Visible );

				pAxis.seriesLabelFormat = axis.Labels.SeriesLabels.FormatString;
				pAxis.itemLabelFormat = axis.Labels.ItemFormatString;

				// X axes map values left to right across the inner bounds and span its height. Y
				// axes map bottom to top, so larger values sit higher on screen, and span its
				// width.
				switch ( axis.OrientationType )
				{
					case AxisNumber.X_Axis:
					case AxisNumber.X2_Axis:
						pAxis.MapMinimum = this.InnerBounds.Left;
						pAxis.MapMaximum = this.InnerBounds.Right;
						pAxis.span_1 = this.InnerBounds.Top;
						pAxis.span_2 = this.InnerBounds.Bottom;
						pAxis.setStyle( StyleAxisX, true );
						break;
					case AxisNumber.Y_Axis:
					case AxisNumber.Y2_Axis:
						pAxis.MapMinimum = this.InnerBounds.Bottom;
						pAxis.MapMaximum = this.InnerBounds.Top;
						pAxis.span_1 = this.InnerBounds.Left;
						pAxis.span_2 = this.InnerBounds.Right;
						pAxis.setStyle( StyleAxisY, true );
						break;
					case AxisNumber.Z_Axis:
						break;
				}

				switch ( axis.OrientationType )
				{
					// The axis line sits Extent pixels in from the margin rectangle's edge. When
					// Extent is not negative this is the inner-bounds edge computed above: bottom
					// 370 with extent 30 puts an X axis line at y 340.
					case AxisNumber.X_Axis:
						pAxis.axisLineStart = new Point( this.InnerBounds.Left , areaBounds.Bottom - axis.Extent );
						pAxis.axisLineEnd = new Point( this.InnerBounds.Right , areaBounds.Bottom - axis.Extent );
						break;
					case AxisNumber.Y_Axis:
						pAxis.axisLineStart = new Point( areaBounds.Left + axis.Extent , this.InnerBounds.Bottom );
						pAxis.axisLineEnd = new Point( areaBounds.Left + axis.Extent , this.InnerBounds.Top );
						break;
					case AxisNumber.Z_Axis:
						break;
					case AxisNumber.X2_Axis:
						pAxis.axisLineStart = new Point( this.InnerBounds.Left , areaBounds.Top + axis.Extent );
						pAxis.axisLineEnd = new Point( this.InnerBounds.Right , areaBounds.Top + axis.Extent );
						break;
					case AxisNumber.Y2_Axis:
						pAxis.axisLineStart = new Point( areaBounds.Right - axis.Extent , this.InnerBounds.Bottom );
						pAxis.axisLineEnd = new Point( areaBounds.Right - axis.Extent , this.InnerBounds.Top );
						break;
				}

				//establish data set for axis
				pAxis.SetData( filteredSetForAxis );

				// A Pareto main layer has its data reduced to visible series and its columns built
				// now, because the ContinuousData range below reads pareto.Columns.Count.
				ParetoLayer pareto = pAxis.MainChartLayer as ParetoLayer;
				if ( pareto != null )
				{
					SeriesCollection filteredSeries = pareto.ChartData as SeriesCollection;
					if ( filteredSeries != null )
					{
						pareto.SetData( filteredSeries.GetVisibleSeries( ) );
					}

					pareto.InitializeColumns( );
				}

				// Ranges are only derived when the axis has data; otherwise the axis keeps the
				// Minimum and Maximum it already has.
				if ( filteredSetForAxis.Count > 0 )
				{
					// Label axes only get limits for the Automatic range type, and Minimum starts
					// at the axis Zero.
					if ( pAxis is SetLabelAxis )
					{
						pAxis.stackIt = stackOnSetLabelAxis;
						switch ( axis.RangeType )
						{
							case AxisRangeType.Automatic:
							{
								pAxis.Minimum = pAxis.Zero;

								if ( stackOnSetLabelAxis )
								{
									SetLabelAxis sAxis = pAxis as SetLabelAxis;
									if ( sAxis != null )
									{
										// For stacked area or line layers the group spacing sets
										// both limits.
										IGroupSpacing groupSpacing = sAxis.GetGroupSpacing( );

										sAxis.SetMinAndMax(groupSpacing);
									}
								}
								else
								{
									switch ( axis.SetLabelAxisType )
									{
										
										case SetLabelAxisType.GroupBySeries:
											{
												// GroupBySeries spans the total number of items
												// across all series.
												pAxis.Maximum = ( (IProvideGroupedLabels)filteredSetForAxis ).ItemCountTotal;
												break;
											}
										case SetLabelAxisType.ContinuousData:
											{
												// The first box-set series found gives one slot per
												// box set.
												if ( hasBoxSet )
												{
													foreach ( ISeries sampleSeries in filteredSetForAxis )
													{
														if ( sampleSeries is BoxSetSeries )
														{
															pAxis.Maximum = ( (BoxSetSeries)sampleSeries ).BoxSets.Count;
															break;
														}
													}
												}
												else
												{
													// A Pareto layer counts its columns. Otherwise,
													// apart from the heat-map case, the maximum is the
													// column count minus one: 6 columns give 0 to 5.
													if ( pareto != null )
													{
														pAxis.Maximum = pareto.Columns.Count;
													}
													else if ( filteredCollection.Count == 1 && 
														filteredCollection[ 0 ].ChartType == ChartType.HeatMapChart )
													{
														// A lone heat-map layer uses rows for X and columns
														// for Y, with the default falling through to X.
														// Counts minus one are used, so 5 rows give a
														// maximum of 4.
														IChartData tempData = filteredSetForAxis;
														switch( pAxis.AxisNumber )
														{
															default:
															case AxisNumber.X_Axis:
																pAxis.Maximum = tempData.GetRowCount( ) - 1;
																break;
															case AxisNumber.Y_Axis: 
															case AxisNumber.Y2_Axis:
																pAxis.Maximum = tempData.GetColumnCount( ) - 1;
																break;
														}
													}
													else
														pAxis.Maximum = ( (IChartData)filteredSetForAxis ).GetColumnCount( ) - 1;
												}
												break;
											}
										case SetLabelAxisType.DateData:
											{
												// With a candle layer the limit is the point count
												// of its first candle series, read from its full
												// Series (swapped if needed) rather than the visible
												// set; otherwise the grouped item total is used.
												if ( firstLayerWithData != null )
												{
													SeriesCollection materialForCandle;
													if ( firstLayerWithData.SwapRowsAndColumns )
														materialForCandle = SeriesSwap.Swap( firstLayerWithData.Series );
													else
														materialForCandle = firstLayerWithData.Series;
													foreach ( ISeries sample in materialForCandle )
													{
														if ( sample is CandleSeries )
														{
															CandleSeries candleSeries = (CandleSeries)sample;
															pAxis.Maximum = candleSeries.Points.Count;
															break;
														}
													}
												}
												else
												{
													pAxis.Maximum = ( (IProvideGroupedLabels)filteredSetForAxis ).ItemCountTotal;
												}
												break;
											}
									}
								}
								break;
							}
						}
					}
					else if ( pAxis is NumericAxis )
					{
						switch ( axis.RangeType )
						{
							// The first matching rule sets an automatic numeric range, tried in
							// this order: candle data, Pareto Y2 percentage, stacking, stacked bar
							// or column linear axis, then the plain data range.
							case AxisRangeType.Automatic:
								if ( firstLayerWithData != null )
								{
									SeriesCollection materialForCandle;
									if ( firstLayerWithData.SwapRowsAndColumns )
										materialForCandle = SeriesSwap.Swap( firstLayerWithData.Series );
									else
										materialForCandle = firstLayerWithData.Series;
									foreach ( ISeries sample in materialForCandle )
									{
										if ( sample is CandleSeries )
										{
											CandleSeries candleSeries = (CandleSeries)sample;
											// A candle Y axis uses the open/low/high/close
											// extremes and Y2 the volume; any other orientation
											// leaves the range unset here.
											switch ( axis.OrientationType )
											{
												case AxisNumber.Y_Axis :
													pAxis.Minimum = candleSeries.GetDataMinimumForOpenLowHighClose( );
													pAxis.Maximum = candleSeries.GetDataMaximumForOpenLowHighClose( );
													break;
												case AxisNumber.Y2_Axis:
													pAxis.Minimum = candleSeries.GetDataMinimumForVolume( );
													pAxis.Maximum = candleSeries.GetDataMaximumForVolume( );
													break;
											}
											break;
										}
									}
								}
								else if( isY2AxisForLinear )
								{
									// Pareto's Y2 axis is a fixed 0 to 100 percentage scale.
									pAxis.Minimum = pAxis.Zero;
									pAxis.Maximum = 100.0;
								}
								else if ( anyStack )
								{
									// Stacked limits come from all layers in this area, not only
									// the layers on this axis.
									double dataMinimum = (double)filteredCollection.GetDataMinimum( AxisDataType.Numeric );
									double dataMaximum = (double)filteredCollection.GetDataMaximum( AxisDataType.Numeric );
									// Mixed signs keep both limits, so -20 and 50 give -20 to 50.
									// On a logarithmic ruler this axis's own data divided by
									// LogBase is used instead.
									if( dataMinimum < 0.0 && dataMaximum > 0.0 )
									{
										if ( pAxis.RulerType == Infragistics.UltraChart.Shared.Styles.NumericAxisType.Logarithmic )
										{
											double stackDataMinimum = (double)filteredSetForAxis.GetDataMinimum( AxisDataType.Numeric );
											double stackDataMaximum = (double)filteredSetForAxis.GetDataMaximum( AxisDataType.Numeric );
											pAxis.Minimum = stackDataMinimum/pAxis.LogBase;
											pAxis.Maximum = stackDataMaximum/pAxis.LogBase;
										}
										else
										{
											pAxis.Minimum = dataMinimum;
											pAxis.Maximum = dataMaximum;
										}
									}
									else if( dataMinimum < 0.0 && dataMaximum <= 0.0 )
									{
										// All-negative data runs from the minimum up to Zero on a
										// linear ruler.
										pAxis.Minimum = dataMinimum;
										
										if ( pAxis.RulerType == Infragistics.UltraChart.Shared.Styles.NumericAxisType.Logarithmic )
										{
											double stackDataMaximum = (double)filteredSetForAxis.GetDataMaximum( AxisDataType.Numeric );
											pAxis.Maximum = stackDataMaximum/pAxis.LogBase;
										}
										else
											pAxis.Maximum = pAxis.Zero;
									}
									else
									{
										// Non-negative data starts at Zero on a linear ruler and
										// ends at the data maximum in either case.
										if ( pAxis.RulerType == Infragistics.UltraChart.Shared.Styles.NumericAxisType.Logarithmic  )
										{
											double stackDataMinimum = (double)filteredSetForAxis.GetDataMinimum( AxisDataType.Numeric );
											pAxis.Minimum = stackDataMinimum/pAxis.LogBase;
										}
										else
										{
											pAxis.Minimum = pAxis.Zero;
										}
										pAxis.Maximum = dataMaximum;
									}
								}
								else if ( isXAxisForLinear )
								{
									// Stacked bar or column axes take the range of the data
									// dimension that matches their orientation.
									switch ( axis.OrientationType )
									{
										case AxisNumber.X_Axis:
										case AxisNumber.X2_Axis:
											pAxis.Maximum = filteredSetForAxis.GetMaximum( DataDimension.XValues );
											pAxis.Minimum = filteredSetForAxis.GetMinimum( DataDimension.XValues );
											break;
										case AxisNumber.Y_Axis:
										case AxisNumber.Y2_Axis:
											pAxis.Maximum = filteredSetForAxis.GetMaximum( DataDimension.YValues );
											pAxis.Minimum = filteredSetForAxis.GetMinimum( DataDimension.YValues );
											break;
										case AxisNumber.Z_Axis:
										default:
											pAxis.Minimum = filteredSetForAxis.GetDataMinimum( AxisDataType.Numeric );
											pAxis.Maximum = filteredSetForAxis.GetDataMaximum( AxisDataType.Numeric );
											break;
									}

									// Pads five percent outward for positive values, so 10 and 200
									// become 9.5 and 210.
									pAxis.Minimum = (double)pAxis.Minimum - (double)pAxis.Minimum * 0.05;
									pAxis.Maximum = (double)pAxis.Maximum + (double)pAxis.Maximum * 0.05;
								}
								else
								{
									// Plain data range. A flat range is widened so the axis has a
									// nonzero length: 0 becomes -1 to 1, and 40 becomes 38 to 42.
									pAxis.Minimum = filteredSetForAxis.GetDataMinimum( AxisDataType.Numeric );
									pAxis.Maximum = filteredSetForAxis.GetDataMaximum( AxisDataType.Numeric );

									if ( pAxis.Minimum is double && pAxis.Maximum is double )
									{
										double min = (double)pAxis.Minimum;
										double max = (double)pAxis.Maximum;

										if ( min == max )
										{
											if ( min == 0 )
											{
												pAxis.Minimum = min - 1;
												pAxis.Maximum = max + 1;
											}
											else
											{
												pAxis.Minimum = min - (min * 0.05);
												pAxis.Maximum = max + (max * 0.05);
											}
										}
									}
								}
								break;

							case AxisRangeType.Custom:
								// Custom ranges use the item's limits exactly as given.
								pAxis.Minimum = axis.RangeMin;
								pAxis.Maximum = axis.RangeMax;
								break;
						}
					}
					else if ( pAxis is TimeAxis )
					{
						switch ( axis.RangeType )
						{
							case AxisRangeType.Custom:
								// For time axes RangeMin and RangeMax are read as DateTime tick
								// counts.
								pAxis.Minimum = new DateTime( (long)axis.RangeMin );
								pAxis.Maximum = new DateTime( (long)axis.RangeMax );
								break;
							case AxisRangeType.Automatic:
							default:
								pAxis.Minimum = filteredSetForAxis.GetDataMinimum( AxisDataType.Time );
								pAxis.Maximum = filteredSetForAxis.GetDataMaximum( AxisDataType.Time );
								break;
						}
					}
				}

				// Margins, tickmark adjustment and the logarithmic minimum fix run after the range
				// is set, in this order. The axis is drawn only after all three.
				axis.Margin.FixMargin( pAxis );
				axis.SmartAxisTickmarks( pAxis );
			
				TwoDGridLayer.FixMinimumForLogAxis( pAxis, axis );

				pAxis.FillSceneGraph( scene );

			}

			// Layers are drawn only after every axis is built, so their Grid lookups find runtime
			// axes. A layer whose axes fail validation is skipped entirely.
			foreach ( ChartLayerAppearance layerApp in filteredCollection )
			{
				String strInvalidAxes = "";

				if ( layerApp.AxesValidForLayer( out strInvalidAxes ) )
				{
					GraphicsContext gclipBounds2 = new GraphicsContext();
					// Each layer is clipped to the inner bounds as corrected for its own axes.
					gclipBounds2.SetClipBounds( this.CorrectChartLayerBounds( this.InnerBounds, layerApp ) );

					scene.Add( gclipBounds2 );

					if ( layerApp.ChartLayer != null )
					{
						layerApp.ChartLayer.LayerID = layerApp.Key;
						// Stacked is inferred from the chart type's name containing "Stack", e.g.
						// StackAreaChart.
						layerApp.ChartLayer.Stacked = layerApp.ChartType.ToString( ).IndexOf( "Stack" ) >= 0;
						// Grid entries are runtime axes looked up by the bound AxisItem; an item
						// that is not in this area's Axes gives null from the Hashtable indexer.
						if ( layerApp.AxisX != null )
							layerApp.ChartLayer.Grid[ "X" ] = layerToAxis[ layerApp.AxisX ];
						if ( layerApp.AxisY != null )
							layerApp.ChartLayer.Grid[ "Y" ] = layerToAxis[ layerApp.AxisY ];
						if ( layerApp.AxisY2 != null )
							layerApp.ChartLayer.Grid[ "Y2" ] = layerToAxis[ layerApp.AxisY2 ];
						layerApp.ChartLayer.ChartColorModel = core.ChartColorModel;
						//Note the filteredData--not layout.Series.
						layerApp.ChartLayer.SetData( (SeriesCollection)filteredData[ layerApp ] );
						layerApp.ChartLayer.OuterBound = this.InnerBounds;
						layerApp.ChartLayer.SetAppearance( layerApp.ChartTypeAppearance );
						// Invisible layers are still given data, bounds and appearance but add no
						// primitives.
						if (layerApp.Visible)
							layerApp.ChartLayer.FillSceneGraph( scene );
					}

					GraphicsContext gclipBounds3 = new GraphicsContext();
					// Restores the area clip so later content is not limited to this layer's clip.
					gclipBounds3.SetClipBounds( localClipBounds, true );
					scene.Add( gclipBounds3 );
				}
			}
		}
		#endregion IScenable
	}
}
