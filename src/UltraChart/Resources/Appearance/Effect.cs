using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing.Design;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Runtime.InteropServices;


namespace Infragistics.UltraChart.Resources.Appearance
{
	/// <summary>
	/// Provides a base class object for graphical enhancement of the display of an UltraChart data model.
	/// </summary>
	[TypeConverter(typeof(Infragistics.UltraChart.Resources.Editor.ChartCollectionObjectConverter))]
	[ComVisible(true)]
	public abstract class Effect : IEffect, ICloneable
	{
		/// <summary>
		/// <p class="body">Creates an instance of an Effect class and assigns the corresponding 
		/// <see cref="Infragistics.UltraChart.Resources.Appearance.Effect.Component">Effect.Component</see> 
		/// to the specified component.</p>
		/// </summary>
		/// <param name="component">An instance of a chart component.</param>
		public Effect(IChartComponent component)
		{
			// The component is only stored here; no invalidation happens during construction.
			this.Component = component;
		}
		/// <summary>
		/// <p class="body">Creates an instance of an Effect class.</p>
		/// </summary>
		public Effect()
		{
		}
		
		/// <summary>
		/// <p class="body">Overrides the System.ICloneable.Clone method. Performs the same function as the Clone method.</p>
		/// </summary>
		/// <returns>A clone of the effect.</returns>
		object ICloneable.Clone()
		{
			// The explicit interface call forwards to the typed abstract Clone, so both paths give
			// the same copy.
			return this.Clone();
		}

        IChartComponent _component = null;
		/// <summary>
		/// <p class="body">Gets or sets the component that is bound to the effect</p>
		/// </summary>
		/// <value>A chart component.</value>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual IChartComponent Component
		{
			get
			{
				return this._component;
			}
			set
			{
				this._component = value;
			}
		}

		/// <summary>
		/// <p class="body">Returns an instance of a cloned effect.</p>
		/// </summary>
		/// <returns>A clone of the effect.</returns>
		public abstract Effect Clone();

		/// <summary>
		/// <p class="body">This method is used when applying the effect on the display by 
		/// using the scene graph layers.</p>
		/// </summary>
		/// <param name="scene"> A scene graph that contains the Shapes to have 
		/// visual effects applied to them.</param>
		public virtual void Apply(Infragistics.UltraChart.Core.SceneGraph scene)
		{
            // this method is stubbed for inheritance
		}

		/// <summary>
		/// <p class="body">This method is used when applying the effect on the display by 
		/// using a Bitmap.</p>
		/// </summary>
		/// <param name="chartImage">A Bitmap of the chart display.</param>
		/// <remarks>
		/// <p class="body">This method requires <seealso cref="Infragistics.UltraChart.Shared.Styles.ImageCacheMode">ImageCacheMode</seealso> 
		/// to not be set to ImageCacheMode.None to function properly.</p>
		/// </remarks>
		public virtual void Apply(System.Drawing.Bitmap chartImage)
		{
			// this method is stubbed for inheritance
		}

        bool _enabled = true;
		/// <summary>
		/// <p class="body">Sets or gets a flag indicating the enabled state of the effect.</p>
		/// </summary>
		[LocalizedDescription("SR_362")]
		[Infragistics.Win.UltraWinChart.PersistenceMode(Infragistics.Win.UltraWinChart.PersistenceMode.Attribute)]
		[System.ComponentModel.DesignerSerializationVisibility( System.ComponentModel.DesignerSerializationVisibility.Visible )]
		[NotifyParentProperty(true)]
		[DefaultValue(true)]
		public virtual bool Enabled
		{
			get
			{
				return this._enabled;
			}
			set
			{
				this._enabled = value;
				// Each assignment invalidates the layer cache, even when the value does not
				// change.
				this.Invalidate();
			}
		}
		
		/// <summary>
		/// <p class="body">Returns the string representation of the effect. (Contains the name of the class)</p>
		/// </summary>
		/// <returns>String representation of the effect.</returns>
		public override string ToString()
		{
			return GetType().Name;
		}

        /// <summary>
        /// Invalidates all chart caches
        /// </summary>
        public virtual void Invalidate()
        {
            // An effect with no component bound does nothing here.
            if (Component != null)
                Component.Invalidate(Shared.Styles.CacheLevel.LayerLevelCache);
        }
	}
}
