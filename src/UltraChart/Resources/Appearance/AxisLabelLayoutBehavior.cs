using Infragistics.UltraChart.Core;
using Infragistics.UltraChart.Core.Layers;
using Infragistics.UltraChart.Core.Primitives;
using Infragistics.UltraChart.Shared.Styles;
using Infragistics.UltraChart.Resources;
using Infragistics.UltraChart.Resources.Appearance;
using Infragistics.UltraChart.Resources.Editor;
using System;
using System.Drawing;
using System.ComponentModel;

namespace Infragistics.UltraChart.Resources.Appearance
{
	#region AxisLabelLayoutBehavior

	/// <summary>
	/// Object that alters the layout dynamics of asscoiated axis labels.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(true)]
	[TypeConverter(typeof(ChartCollectionObjectConverter))]
	public abstract class AxisLabelLayoutBehavior : IProvideChartComponent, ICloneable
	{
		/// <summary>
		/// Bit flag tested in the axis drawingStyle to tell vertical axes from horizontal ones.
		/// </summary>
		private const int VERTICAL_DRAWING_STYLE = 0x10000;

		#region Constructor

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="chartComponent">a reference to the UltraChart control</param>
        public AxisLabelLayoutBehavior(IChartComponent chartComponent)
        {
            this._ChartComponent = chartComponent;
        }

		/// <summary>
		/// Constructor.
		/// </summary>
		public AxisLabelLayoutBehavior( ) : this( null )
		{
		}

		#endregion // Constructor

		#region Abstract Methods

		/// <summary>
		/// Applies the definition of the behavior to the associated axis.
		/// </summary>
		/// <param name="bounds">The grid of the chart.</param>
		/// <param name="axis">The axis with which the behavior will be associated.</param>
		/// <param name="axisApp">The axis appearance to be used when applying the behavior.</param>
		/// <param name="labels">The labels on the axis.</param>
		/// <param name="boundsUsed">The bounds used for the behavior.</param>
		/// <returns>Returns true if the behavior is successful, else false.</returns>
		public abstract bool Apply( System.Drawing.Rectangle bounds, IAdvanceAxis axis, AxisAppearance axisApp, AxisLabelInfoCollection labels, out System.Drawing.Rectangle boundsUsed );

		/// <summary>
		/// Clones the behavior.
		/// </summary>
		/// <returns>Returns the clone.</returns>
		protected abstract AxisLabelLayoutBehavior OnClone( );

		#endregion //Abstract Methods

		#region Infragistics Method

		object ICloneable.Clone( )
		{
			// ChartCollectionBase.Clone uses this to copy behaviors, so every subclass must return
			// a full copy from OnClone.
			return this.OnClone( );
		}

		#endregion //Infragistics Method

		#region ChartComponent property

		private IChartComponent _ChartComponent;

        /// <summary>
        /// A reference to the UltraChart control.
        /// </summary>
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		[ Browsable( false ) ]
		public virtual IChartComponent ChartComponent
		{
			get
			{
				return _ChartComponent;
			}
			set
			{
				_ChartComponent = value;
			}
		}

		#endregion //ChartComponent property
        
		#region EnableRollback property
        /// <summary>
        /// Indicates whther the actions of the behavior are reversable.
        /// </summary>
		private bool _EnableRollback = true;
        /// <summary>
        /// Indicates whther the actions of the behavior are reversable.
        /// </summary>
		[ DefaultValue( true ) ]
		[ Infragistics.Win.UltraWinChart.PersistenceMode( Infragistics.Win.UltraWinChart.PersistenceMode.Attribute ) ]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Visible ) ]
		[ NotifyParentProperty( true ) ]
		[ LocalizedDescription( "SR_20062_7" ) ]
		public virtual bool EnableRollback
		{
			get
			{
				return this._EnableRollback;
			}
			set
			{
				this._EnableRollback = value;
				// Any change clears the layer-level cache so the labels are laid out again. With
				// no chart attached, nothing happens.
				this.Invalidate( );
			}
		}

		[EditorBrowsable( EditorBrowsableState.Never )]
		protected virtual bool ShouldSerializeEnableRollback( )
		{
			return this.EnableRollback != true;
		}

		[EditorBrowsable( EditorBrowsableState.Never )]
		public virtual void ResetEnableRollback( )
		{
			this.EnableRollback = true;
		}

		#endregion //EnableRollback property

		#region UseOnlyToPreventCollisions property
        /// <summary>
        /// Indicates whether the behavior is only to be applied if a collision between axis labels is found.
        /// </summary>
		private bool _UseOnlyToPreventCollisions = true;
        /// <summary>
        /// Indicates whether the behavior is only to be applied if a collision between axis labels is found.
        /// </summary>
		[ DefaultValue( true ) ]
		[ Infragistics.Win.UltraWinChart.PersistenceMode( Infragistics.Win.UltraWinChart.PersistenceMode.Attribute ) ]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Visible ) ]
		[ NotifyParentProperty( true ) ]
		[ LocalizedDescription( "SR_20062_8" ) ]
		public virtual bool UseOnlyToPreventCollisions
		{
			get
			{
				return this._UseOnlyToPreventCollisions;
			}
			set
			{
				this._UseOnlyToPreventCollisions = value;
				this.Invalidate( );
			}
		}

		[EditorBrowsable( EditorBrowsableState.Never )]
		protected virtual bool ShouldSerializeUseOnlyToPreventCollisions( )
		{
			return this.UseOnlyToPreventCollisions != true;
		}

		[EditorBrowsable( EditorBrowsableState.Never )]
		public virtual void ResetUseOnlyToPreventCollisions( )
		{
			this.UseOnlyToPreventCollisions = true;
		}

		#endregion //UseOnlyToPreventCollisions property

        #region Enabled property
        /// <summary>
        /// Indicates whether the behavior is active or not.
        /// </summary>
        private bool _Enabled = true;
        /// <summary>
        /// Indicates whether the behavior is active or not.
        /// </summary>
        [DefaultValue(true)]
        [Infragistics.Win.UltraWinChart.PersistenceMode(Infragistics.Win.UltraWinChart.PersistenceMode.Attribute)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [NotifyParentProperty(true)]
        [LocalizedDescription("SR_20062_9")]
        public virtual bool Enabled
        {
            get
            {
                return this._Enabled;
            }
            set
            {
                this._Enabled = value;
                this.Invalidate();
            }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        protected virtual bool ShouldSerializeEnabled()
        {
            return this.Enabled != true;
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual void ResetEnabled()
        {
            this.Enabled = true;
        }

        #endregion //Enabled property

        #region Message

        /// <summary>
        /// Causes the chart to redraw, regenerating layer-level cache information.
        /// </summary>
        /// <remarks>
        /// <p class="note"><b>Note: </b>Usually, it is not necessary to call this method since changing a value will automatically redraw the chart. However, the designer at design time, and also the ultrachartviewer may need a redraw to correctly display new values. The Invalidate methods are general ways to provide chart restyling cheaply, and without codedom generation.</p>
        ///	<p class="note"><b>Note: </b>Please call this within a BeginInit-EndInit block, as it will not automatically invalidate; the invalidation then will happen when EndInit is called. Or call it directly outside the BeginInit-EndInit block.</p>
        /// <p class="body">See the topic for <a href="UCh_Br_SettingAndModifyingChartProperties.htm">Setting and Modifying Chart Properties</a> for more information on the BeginInit-EndInit block.</p>
        /// </remarks>
        protected virtual void Invalidate()
        {
            if (this._ChartComponent != null)
            {
                this._ChartComponent.Invalidate(CacheLevel.LayerLevelCache);
            }
        }

        #endregion //Message

        #region Protected Methods

		/// <summary>
		/// Returns the value for the axis number.
		/// </summary>
		/// <param name="axisLayer">A reference to the AxisLayer associated with the behavior.</param>
		/// <returns>Returns the axis number.</returns>
		protected virtual AxisNumber GetAxisNumber( Axis axisLayer )
		{
            // A null axis is reported as Z2_Axis rather than throwing.
            if (axisLayer == null)
                return AxisNumber.Z2_Axis;

			return axisLayer.AxisNumber;
		}

		/// <summary>
		/// Returns the size a label's bounds would ideally be, before modifizations.
		/// </summary>
		/// <param name="vertical">Indicates whether the label is vertical.</param>
		/// <param name="axisLayer">A reference to the AxisLayer.</param>
		/// <param name="labels">The label collection.</param>
		/// <param name="bounds">The grid bounds.</param>
		/// <returns>The ideal label size.</returns>
		protected virtual Size GetIdealLabelSize(
			bool vertical,
			Axis axisLayer, 
            AxisLabelInfoCollection labels, 
			Rectangle bounds 
			)
		{
			if ( labels != null && labels.Count != 0 )
			{
				int count = labels.Count;

				if ( vertical )
				{
					// Vertical labels share the height evenly, rounded up. Example: height 100
					// with 3 labels gives slots 34 high.
					return new Size(
						bounds.Width, 
						(int)Math.Ceiling( bounds.Height / (double)count )
						);
				}
				else
				{
                    if (axisLayer is SetLabelAxis)
                    {
                        // Set-label axes divide the full bounds width, rounded up.
                        return new Size((int)Math.Ceiling(bounds.Width / (double)count), bounds.Height);
                    }
                    else
                    {
                        // Other axes divide the axis span with integer division, which rounds
                        // down. Example: span 100 with 3 labels gives 33. A null axisLayer throws
                        // here.
                        return new Size((axisLayer.endPoint.X - axisLayer.startPoint.X) / count, bounds.Height);
                    }
				}
			}
            // An empty or null collection gives Size.Empty, so callers must handle a zero ideal
            // size.
            return Size.Empty;
		}

		/// <summary>
		/// Calculates the desired bounds for a label.
		/// </summary>
		/// <param name="pixelMid">A center point for the label.</param>
		/// <param name="vertical">Indicates whether the label is vertical.</param>
		/// <param name="labelAreaBounds">The bounds of the area for the label.</param>
		/// <param name="idealWidth">The ideal width, including padding.</param>
		/// <param name="idealHeight">The ideal height, including padding.</param>
		/// <returns>The desired bounds.</returns>
		protected virtual Rectangle GetLabelBounds(
			int pixelMid, 
			bool vertical, 
			Rectangle labelAreaBounds, 
			int idealWidth, 
			int idealHeight 
			)
		{
			int x, y, width, height;

			
			if ( vertical )
			{
				x = labelAreaBounds.Left;
				// The label is centred on pixelMid. Integer division puts an odd extra pixel below
				// or to the right. Example: mid 50 with height 11 starts at 45.
				y = pixelMid - idealHeight / 2;

				width = labelAreaBounds.Width;
				height = idealHeight;
			}
			else
			{
				x = pixelMid - idealWidth / 2;
				y = labelAreaBounds.Top;
				width = idealWidth;
				height = labelAreaBounds.Height;
			}

			return new Rectangle( x, y, width, height );
		}

		/// <summary>
		/// Returns the bounds in which labels may be drawn.
		/// </summary>
		/// <param name="bounds">The bounds to be modified.</param>
		/// <param name="axis">The axis associated with the label.</param>
		/// <returns>Returns the new bounds.</returns>
		protected virtual Rectangle GetBoundingRectangle( Rectangle bounds, IAdvanceAxis axis )
		{
			Axis axisLayer = axis as Axis;

			if ( axisLayer != null )
			{
                // Only the label's run along the axis is replaced by the axis outer bound; the
                // other dimension keeps the passed bounds.
                bool vertical = ( axisLayer.drawingStyle & VERTICAL_DRAWING_STYLE ) > 0;

				if ( vertical )
				{
					bounds = new Rectangle( bounds.Left, axisLayer.OuterBound.Top, bounds.Width, axisLayer.OuterBound.Height );
				}
				else
				{
                    bounds = new Rectangle(axisLayer.OuterBound.Left, bounds.Top, axisLayer.OuterBound.Width, bounds.Height);
				}
			}
			// Anything that is not an Axis gets the bounds back unchanged.
			return bounds;
		}
		#endregion //Protected Methods
	}

	#endregion //AxisLabelLayoutBehavior
}
