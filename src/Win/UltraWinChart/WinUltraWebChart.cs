using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.IO;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Design;
using System.Runtime.InteropServices;
using Microsoft.Win32;

using Infragistics.UltraChart.Shared.Styles;
using Infragistics.Win.UltraWinChart.WinChartHelper;
using System.Windows.Forms;
using Infragistics.UltraChart.Core;
using Infragistics.Win.UltraWinChart.WinChartHelper.Shared;
using Infragistics.UltraChart.Resources.Appearance;
using Infragistics.UltraChart.Render;
using Infragistics.UltraChart.Resources;
using Infragistics.UltraChart.Core.Primitives;
using Infragistics.UltraChart.Data;
using Infragistics.UltraChart.Core.Layers;
using Infragistics.UltraChart.Shared;
using Styles = Infragistics.UltraChart.Shared.Styles;


namespace Infragistics.Win.UltraWinChart
{
    #region ReverseHitTest Class

    /// <summary>
    /// Used to evaluate an entity and a point (during a ChartDataClicked Event) to see if they are related.
    /// </summary>
    [ComVisible(true)]        
    public class ReverseHitTest
    {
        private Point[] _Hull;
        private Primitive _Primitive;
        private Point _Center;
        private Point _ExclusivePoint;

        /// <summary>
        /// Creates a hit test for the given hull and primitive.
        /// </summary>
        /// <param name="hull">The Hull is Point Array that walks the entity's area.</param>
        /// <param name="p">The Primitive of the Item.</param>
        public  ReverseHitTest(Point[] hull, Primitive p)
        {                                                
            // Primitive is assigned first, but the Hull setter does not use it, so swapping these
            // two lines would not change Center.
            this.Primitive = p;
            this.Hull = hull;
        }

        /// <summary>
        /// The Hull is Point Array that walks the entity's area.
        /// </summary>
        public Point[] Hull
        {
            get { return _Hull; }
            set
            {
                _Hull = value;
                // A null or empty hull leaves Center as it was, so a hull-less test never divides
                // by zero. Center is reset to the origin and the sums are added into it.
                if (_Hull != null && _Hull.Length > 0)
                {
                    _Center = Point.Empty;
                    foreach (Point p in _Hull)
                    {
                        _Center.X += p.X;
                        _Center.Y += p.Y;
                    }

                    // Integer division truncates toward zero, so the centroid is rounded. For
                    // example, a hull of (0,0), (3,0), (3,3) sums to (6,3) and gives a center of
                    // (2,1), not (2,1.5).
                    _Center.X /= _Hull.Length;
                    _Center.Y /= _Hull.Length;
                }
            }
        }

        /// <summary>
        /// The Primitive of the Item.
        /// </summary>
        public Primitive Primitive
        {
            get { return _Primitive; }
            set { _Primitive = value; }
        }

        /// <summary>
        /// The Center Point of a Hull
        /// </summary>
        public Point Center
        {
            get { return _Center; }
            set { _Center = value; }
        }

        /// <summary>
        /// The evaluated/hit point exclusive to the Hull.
        /// </summary>
        public Point ExclusivePoint
        {
            get { return _ExclusivePoint; }
            set { _ExclusivePoint = value; }
        }
    }

    #endregion ReverseHitTest Class

    #region UltraChart Control

    /// <summary>
    /// Infragistics UltraChart Windows Control
    /// </summary>
	public partial class UltraChart : UserControl, IChartComponent, ISupportInitialize, ISupportPresetSerialization, IUltraLicensedComponent 
    {
        #region Properties

        #region Rendering Types
        #region FunnelChart3D
        /// <summary>
        /// Gets or sets an Appearance object that describes settings for Funnel chart in 3D view.
        /// </summary>
        [LocalizedDescription("SR_20062_48")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [TypeConverter(typeof(ExpandableObjectConverter))]
        [PersistenceMode(PersistenceMode.InnerProperty)]
        public Funnel3DAppearance FunnelChart3D
        {
            
            get
            {
                // The cast assumes the appearance table holds a Funnel3DAppearance under this key.
                // The setter below only ever stores that type, so the cast matches.
                return (Funnel3DAppearance)this.chartTypeAppearance[ChartTypes.FunnelChart3D];
            }
            set
            {
                // A null value is replaced with a fresh default appearance, so the getter,
                // ShouldSerialize and Reset never see null from this setter.
                if (value == null)
                    value = new Funnel3DAppearance(this);
                this.chartTypeAppearance[ChartTypes.FunnelChart3D] = value;
                // The stored appearance is re-bound to this chart, because an appearance assigned
                // from elsewhere may still refer to another component. Invalidating the layer
                // cache then makes the next draw use the new settings.
                this.chartTypeAppearance[ChartTypes.FunnelChart3D].SetComponent(this);
                ((IChartComponent)this).Invalidate(Styles.CacheLevel.LayerLevelCache);
            }
        }

        /// <summary>
        /// Determines whether the property should be persisted.
        /// </summary>
        /// <returns>True if the property should be persisted.</returns>
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected virtual bool ShouldSerializeFunnelChart3D()
        {
            // Persistence is left to the appearance object itself, so the designer writes this
            // property only when the appearance reports non-default values.
            return this.FunnelChart3D.ShouldSerialize();
        }

        /// <summary>
        /// Resets the property back to its default value.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual void ResetFunnelChart3D()
        {
            // The existing appearance object is reset in place rather than replaced, so references
            // to it stay valid.
            this.FunnelChart3D.Reset();
        }
        #endregion
		
		#region PyramidChart
		/// <summary>
        /// Gets or sets an Appearance object that describes settings for Pyramid Chart in 2D view.
        /// </summary>
        [LocalizedDescription("SR_20062_49")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [TypeConverter(typeof(ExpandableObjectConverter))]
        [PersistenceMode(PersistenceMode.InnerProperty)]
        public PyramidChartAppearance PyramidChart
        {
            get
            {
                // The cast relies on the setter below storing only PyramidChartAppearance under
                // this key. A null value is replaced with a default one bound to this chart.
                return (PyramidChartAppearance)this.chartTypeAppearance[ChartTypes.PyramidChart];
            }
            set
            {
                if (null == value)
                    value = new PyramidChartAppearance(this);
                this.chartTypeAppearance[ChartTypes.PyramidChart] = value;
                this.chartTypeAppearance[ChartTypes.PyramidChart].SetComponent(this);
                ((IChartComponent)this).Invalidate(Styles.CacheLevel.LayerLevelCache);
            }
        }

        /// <summary>
        /// Determines whether the property should be persisted.
        /// </summary>
        /// <returns>True if the property should be persisted.</returns>
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected virtual bool ShouldSerializePyramidChart()
        {
            return this.PyramidChart.ShouldSerialize();
        }

        /// <summary>
        /// Resets the property back to its default value.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual void ResetPyramidChart()
        {
            this.PyramidChart.Reset();
        }

        #endregion

		#region PyramidChart3D
		/// <summary>
        /// Gets or sets an Appearance object that describes settings for Pyramid Chart in 3D view.
        /// </summary>
        [LocalizedDescription("SR_20062_50")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [TypeConverter(typeof(ExpandableObjectConverter))]
        [PersistenceMode(PersistenceMode.InnerProperty)]
        public Pyramid3DAppearance PyramidChart3D
        {
            get
            {
                // The same pattern as FunnelChart3D: null becomes a default Pyramid3DAppearance,
                // which is re-bound to this chart, and the layer cache is invalidated.
                return (Pyramid3DAppearance)this.chartTypeAppearance[ChartTypes.PyramidChart3D];
            }
            set
            {
                if (null == value)
                    value = new Pyramid3DAppearance(this);
                this.chartTypeAppearance[ChartTypes.PyramidChart3D] = value;
                this.chartTypeAppearance[ChartTypes.PyramidChart3D].SetComponent(this);
                ((IChartComponent)this).Invalidate(Styles.CacheLevel.LayerLevelCache);
            }
        }

        /// <summary>
        /// Determines whether the property should be persisted.
        /// </summary>
        /// <returns>True if the property should be persisted.</returns>
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected virtual bool ShouldSerializePyramidChart3D()
        {
            return this.PyramidChart3D.ShouldSerialize();
        }

        /// <summary>
        /// Resets the property back to its default value.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual void ResetPyramidChart3D()
        {
            this.PyramidChart3D.Reset();
        }
        #endregion

		#region ConeChart3D
		/// <summary>
        /// Gets or sets an Appearance object that describes settings for Cone chart in 3D view.
        /// </summary>
        [LocalizedDescription("SR_20062_51")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [TypeConverter(typeof(ExpandableObjectConverter))]
        [PersistenceMode(PersistenceMode.InnerProperty)]
        public Cone3DAppearance ConeChart3D
        {
            get
            {
                // The same pattern as FunnelChart3D: null becomes a default Cone3DAppearance,
                // which is re-bound to this chart, and the layer cache is invalidated.
                return (Cone3DAppearance)this.chartTypeAppearance[ChartTypes.ConeChart3D];
            }
            set
            {
                if (null == value)
                    value = new Cone3DAppearance(this);
                this.chartTypeAppearance[ChartTypes.ConeChart3D] = value;
                this.chartTypeAppearance[ChartTypes.ConeChart3D].SetComponent(this);
                ((IChartComponent)this).Invalidate(Styles.CacheLevel.LayerLevelCache);
            }
        }

        /// <summary>
        /// Determines whether the property should be persisted.
        /// </summary>
        /// <returns>True if the property should be persisted.</returns>
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected virtual bool ShouldSerializeConeChart3D()
        {
            return this.ConeChart3D.ShouldSerialize();
        }

        /// <summary>
        /// Resets the property back to its default value.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual void ResetConeChart3D()
        {
            this.ConeChart3D.Reset();
        }
        #endregion
        #endregion Rendering Types //

        #region Output

        /// <summary>
        /// Save chart to stream
        /// </summary>
        /// <remarks>Use this method to render to stream.</remarks>
        public virtual void SaveTo(Stream stream, RenderingType renderingType)
        {
            // The caller's dirty flag is saved here and restored at the end, so exporting does not
            // change whether the on-screen chart redraws.
            bool dirty = ChartCore.Dirty;

            // When the requested output type differs from the current one, the chart is forced
            // dirty so the scene is rebuilt for that output. Otherwise it keeps its existing
            // state.
            ChartCore.Dirty = ChartCore.Dirty || !(renderingType == this.RenderingType);

            switch (renderingType)
            {
                case Styles.RenderingType.Svg:
                    // The render object is locked for the whole export, because its SvgContainer
                    // and FlashContainer are swapped in and out, and a concurrent render would see
                    // them.
                    lock (renderCS)
                    {
                        renderCS.SvgContainer = new SvgContainer();
                        // For SVG, the container writes straight to the caller's stream at the
                        // control's current size. The file must be created before Scene renders and
                        // closed after it.
                        renderCS.SvgContainer.CreateFile(stream, null, this, this.Width, this.Height, null);
                        _ = this.Scene; // reading Scene sizes, draws and renders the chart once
                        renderCS.SvgContainer.CloseFile(false);

                        // The container is cleared after use, because RenderingType reports Svg or
                        // Flash only while a container is set. Leaving it set would make later
                        // draws appear to be SVG output.
                        renderCS.SvgContainer = null;
                    }
                    break;
                case Styles.RenderingType.Flash:
                    lock (renderCS)
                    {
                        renderCS.FlashContainer = new FlashContainer();
                        // For Flash, no stream is given at creation time. The stream is only
                        // written in CloseFile, after rendering finishes.
                        renderCS.FlashContainer.CreateFile(null, this, this.Width, this.Height, null);
                        _ = this.Scene; // reading Scene sizes, draws and renders the chart once
                        renderCS.FlashContainer.CloseFile(stream, this);

                        renderCS.FlashContainer = null;
                    }
                    break;
                case Styles.RenderingType.Image:
                default:
                    // Image and any unrecognised type are saved as a bitmap, through the
                    // format-based overload.
                    SaveTo(stream, ImageFormat.Bmp);
                    break;
            }

            // The dirty flag is restored on the normal path only. An exception above would leave
            // it forced on.
            ChartCore.Dirty = dirty;
        }

        /// <summary>
        /// Save chart to stream with specified image format
        /// </summary>
        /// <remarks>Call this method to save chart to stream with specified resolution or size.</remarks>
        public virtual void SaveTo(Stream stream, ImageFormat format, Size imageSize, SizeF resolution)
        {
            // The current bitmap resolution is kept so the on-screen image can be rendered again
            // at its old resolution once the export is done.
            SizeF oldResolution = new SizeF(this.renderCS.chartImage.HorizontalResolution, this.renderCS.chartImage.VerticalResolution);

            // Layout is suspended while the chart is resized temporarily to the export size, so
            // the control's layout logic does not react to the change.
            this.SuspendLayout();

            // The chart is resized and redrawn at the requested size before rendering, so axes and
            // labels are laid out for the export size rather than scaled from the screen size. For
            // example, an 800x600 export of a 400x300 control lays out at 800x600.
            this.chartCore.SetSize(imageSize.Width, imageSize.Height);
            this.chartCore.DrawChart();

            // The render uses the requested resolution, and the resulting image is written to the
            // stream in the requested format.
            this.renderCS.RenderChart(this.chartCore.SceneGraph, imageSize, resolution);
            this.renderCS.GetImage().Save(stream, format);

            // The control's own size is restored, and the scene is rendered again at its old
            // resolution, so the displayed chart matches the state it had before the export.
            this.chartCore.SetSize(this.Width, this.Height);
            this.chartCore.DrawChart();
            this.renderCS.RenderChart(this.chartCore.SceneGraph, this.Size, oldResolution);

            // ResumeLayout runs only if no step above threw. An exception leaves layout suspended
            // and the export size in place.
            this.ResumeLayout();

        }

        /// <summary>
        /// The output type is worked out from which container is set: Flash takes precedence over
        /// SVG, and a null render object counts as Image.
        /// </summary>
        RenderingType RenderingType
        {
            get
            {
                if (renderCS != null)
                    if (renderCS.FlashContainer != null)
                        return Styles.RenderingType.Flash;
                    else if (renderCS.SvgContainer != null)
                        return Styles.RenderingType.Svg;
                return Styles.RenderingType.Image;
            }
        }

        /// <summary>
        /// The interface member forwards to the private property, so both always report the same
        /// output type.
        /// </summary>
        RenderingType IChartComponent.RenderingType
        {
            get { return this.RenderingType; }
        }

        #endregion Output
        
        #region Spline (Area) Chart3D

        /// <summary>
        /// Gets or sets an Appearance object that describes settings for SplineArea chart in 3D view.
        /// </summary>
        [LocalizedDescription("SR_SplineAreaChart3D")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [TypeConverter(typeof(ExpandableObjectConverter))]
        [PersistenceMode(PersistenceMode.InnerProperty)]
        public SplineAreaChart3DAppearance SplineAreaChart3D
        {
            get
            {
                // The same pattern as FunnelChart3D: null becomes a default
                // SplineAreaChart3DAppearance, which is re-bound to this chart, and the layer
                // cache is invalidated.
                return (SplineAreaChart3DAppearance)this.chartTypeAppearance[ChartTypes.SplineAreaChart3D];
            }
            set
            {
                if (value == null)
                    value = new SplineAreaChart3DAppearance(this);
                this.chartTypeAppearance[ChartTypes.SplineAreaChart3D] = value;
                this.chartTypeAppearance[ChartTypes.SplineAreaChart3D].SetComponent(this);
                ((IChartComponent)this).Invalidate(Styles.CacheLevel.LayerLevelCache);
            }
        }

        /// <summary>
        /// Determines whether the property should be persisted.
        /// </summary>
        /// <returns>True if the property should be persisted.</returns>
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected virtual bool ShouldSerializeSplineAreaChart3D()
        {
            return this.SplineAreaChart3D.ShouldSerialize();
        }

        /// <summary>
        /// Resets the property back to its default value.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual void ResetSplineAreaChart3D()
        {
            this.SplineAreaChart3D.Reset();
        }

        #endregion Spline (Area) Chart3D
        
        #region Spline Chart3D


        /// <summary>
        /// Gets or sets an SplineChart3DAppearance object that describes settings for Spline Chart in 3D view.
        /// </summary>
        [LocalizedDescription("SR_SplineChart3D")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [TypeConverter(typeof(ExpandableObjectConverter))]
        [PersistenceMode(PersistenceMode.InnerProperty)]
        public SplineChart3DAppearance SplineChart3D
        {
            get
            {
                // The same pattern as FunnelChart3D: null becomes a default
                // SplineChart3DAppearance, which is re-bound to this chart, and the layer cache is
                // invalidated.
                return (SplineChart3DAppearance)this.chartTypeAppearance[ChartTypes.SplineChart3D];
            }
            set
            {
                if (value == null)
                    value = new SplineChart3DAppearance(this);
                this.chartTypeAppearance[ChartTypes.SplineChart3D] = value;
                this.chartTypeAppearance[ChartTypes.SplineChart3D].SetComponent(this);
                ((IChartComponent)this).Invalidate(Styles.CacheLevel.LayerLevelCache);
            }
        }

        /// <summary>
        /// Determines whether the property should be persisted.
        /// </summary>
        /// <returns>True if the property should be persisted.</returns>
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected virtual bool ShouldSerializeSplineChart3D()
        {
            return this.SplineChart3D.ShouldSerialize();
        }

        /// <summary>
        /// Resets the property back to its default value.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual void ResetSplineChart3D()
        {
            this.SplineChart3D.Reset();
        }

        #endregion Spline Chart3D

        #region TreeMapChart

        /// <summary>
        /// Gets or sets an Appearance object that describes settings for Tree Map Chart chart.
        /// </summary>
        [PersistenceMode(PersistenceMode.InnerProperty)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [TypeConverter(typeof(ExpandableObjectConverter))]
        public virtual TreeMapChartAppearance TreeMapChart
        {
            get
            {
                // The property is virtual, so a derived chart may override it. The base setter
                // keeps the same null-default, re-bind and invalidate rules as the other
                // appearances.
                return (TreeMapChartAppearance)this.chartTypeAppearance[ChartTypes.TreeMapChart];
            }
            set
            {
                if (null == value)
                    value = new TreeMapChartAppearance(this);
                this.chartTypeAppearance[ChartTypes.TreeMapChart] = value;
                this.chartTypeAppearance[ChartTypes.TreeMapChart].SetComponent(this);
                ((IChartComponent)this).Invalidate(Styles.CacheLevel.LayerLevelCache);
            }
        }

        /// <summary>
        /// Determines whether the property should be persisted.
        /// </summary>
        /// <returns>True if the property should be persisted.</returns>
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected virtual bool ShouldSerializeTreeMapChart()
        {
            return this.TreeMapChart.ShouldSerialize();
        }

        /// <summary>
        /// Resets the property back to its default value.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual void ResetTreeMapChart()
        {
            this.TreeMapChart.Reset();
        }
        #endregion TreeMapChart

        #region SmoothingMode
        /// <summary>
        /// Gets or sets the mode used for rendering smooth drawing.
        /// </summary>
        [DefaultValue(System.Drawing.Drawing2D.SmoothingMode.AntiAlias), LocalizedDescription("SR_20063_19")]
        public virtual System.Drawing.Drawing2D.SmoothingMode SmoothingMode
        {
            get
            {
                return this._SmoothingMode;
            }
            set
            {
                // SmoothingMode.Invalid is rejected, because GDI+ raises an error when it is set
                // on a Graphics object. Every other enum value is stored as given.
                if (value == System.Drawing.Drawing2D.SmoothingMode.Invalid)
                    throw new ArgumentOutOfRangeException();
                {
                    this._SmoothingMode = value;
                    // The layers are invalidated so the next draw uses the new smoothing mode.
                    this.InvalidateLayers();
                }
            }
        }
        #endregion SmoothingMode
        #endregion Properties //


        #region Member Variables

        #region Events

        /// <summary>
        /// Each object is a unique key for the control's event handler list. Only reference
        /// identity matters, so the keys must stay static and must never be shared between events.
        /// </summary>
        private static readonly object EVENT_INVALIDDATARECEIVED = new object();
        private static readonly object EVENT_CHARTDATACLICKED = new object();
        private static readonly object EVENT_CHARTDATADOUBLECLICKED = new object();
        private static readonly object EVENT_SCROLLING = new object();
        private static readonly object EVENT_SCALING = new object();
        private static readonly object EVENT_DRILLEDDOWN = new object();
        private static readonly object EVENT_DATAITEMOVER = new object();
        private static readonly object EVENT_DATAITEMOUT = new object();
        private static readonly object EVENT_CHART3DTRANSFORMED = new object();
        private static readonly object EVENT_INTERPOLATEVALUES = new object();
        private static readonly object EVENT_CHARTTYPECHANGED = new object();
        private static readonly object EVENT_FILLSCENEGRAPH = new object();
        private static readonly object EVENT_UPDATED = new object();

        #endregion Events

        #endregion Member Variables
    }

    #endregion UltraChart Control
}
