#region Using directives

using System;
using System.ComponentModel;
using System.Text;
using System.Runtime.InteropServices;

using Infragistics.UltraChart.Shared.Styles;
using Infragistics.UltraChart.Core;
using Infragistics.UltraChart.Core.Primitives;
using Infragistics.UltraChart.Core.Layers;

#endregion // Using directives

namespace Infragistics.UltraChart.Resources.Appearance
{
	/// <summary>
	/// Contains appearance-related information that relates to a component of a chart.
	/// </summary>
	[ComVisible(true)]		
	public abstract class ChartAppearance : IProvideChartComponent
	{
		#region Member Variables

		/// <summary>
		/// The link to the chart, the dirty flag and the update flag are runtime state only and are
		/// marked to stay out of serialized settings.
		/// </summary>
		[NonSerialized]
		internal IChartComponent component;

		[NonSerialized]
		private bool _Dirty;

		[NonSerialized]
		private bool _NoUpdate;

		#endregion // Member Variables

		#region CTOR


		/// <summary>
		/// Initializes a new instance of the <see cref="ChartAppearance"/> class.
		/// </summary>
		protected ChartAppearance() : this((IChartComponent)null) { }

		/// <summary>
		/// Initializes a new instance of the <see cref="ChartAppearance"/> class.
		/// </summary>
		/// <param name="component">The IChartComponent object to use.</param>
		protected ChartAppearance(IChartComponent component) 
		{
			// A null component is allowed here. Until a component is set, UpdateAll returns
			// without doing anything.
			this.component = component;
		}

		#endregion // CTOR
	
		
		#region BaseClass Overrides
		#region IProvideChartComponent

		/// <summary>
		/// Gets or sets the IChartComponent object.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual IChartComponent ChartComponent
		{		
			get { return this.component; }
			// Setting the property goes through the virtual SetComponent, so a derived class that
			// overrides it also takes part in property assignment.
			set { this.SetComponent(value); }
		}

		/// <summary>
		/// Sets the IChartComponent object.
		/// </summary>
		/// <param name="component">The IChartComponent object to use.</param>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual void SetComponent(IChartComponent component)
		{
			this.component = component;
		}
		#endregion IProvideChartComponent

		#region IChartDirty

		/// <summary>
		/// Gets or sets whether this object is dirty.
		/// </summary>
		protected bool dirty
		{
			get { return this._Dirty; }
			set { this._Dirty = value; }
		}

		/// <summary>
		/// Indicates whether this object is dirty.
		/// </summary>
		/// <returns>True if this object is dirty.</returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool IsDirty()
		{
			return this.dirty;
		}

		/// <summary>
		/// Sets this object is dirty.
		/// </summary>
		/// <param name="dirty">True if this object is dirty.</param>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void SetDirty(bool dirty)
		{
			// The flag is only stored here. Nothing in this class sets or clears it by itself.
			this.dirty = dirty;	
		}
		#endregion IChartDirty
		#region INoUpdate

		/// <summary>
		/// Gets or sets whether updates are disabled.
		/// </summary>
		protected bool noUpdate
		{
			get { return this._NoUpdate; }
			set { this._NoUpdate = value; }
		}

		/// <summary>
		/// Indicates whether the IsDirty and FireCallback methods are disabled.
		/// </summary>
		/// <param name="noUpdate">True to disable the IsDirty and FireCallback methods; False otherwise.</param>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual void SetNoUpdate(bool noUpdate)
		{
			// This only records the flag. Clearing it does not replay any updates that were
			// skipped while it was set.
			this.noUpdate = noUpdate;		
		}

		/// <summary>
		/// Gets the state of the IsDirty and FireCallback methods.
		/// </summary>
		/// <returns>True if the IsDirty and FireCallback methods are disabled.</returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool GetNoUpdate()
		{
			return this.noUpdate;
		}
		#endregion INoUpdate

		#region System.Object

		/// <summary>
		/// Returns a string representation of the current object.
		/// </summary>
		/// <returns>A string representation of the object</returns>
		public override string ToString() 
		{
			return SR.GetString("SR_56");
		}

		#endregion System.Object
		#endregion BaseClass Overrides


		#region Protected Members


		#region Generic


		#region void UpdateAll(bool resize, bool invalidate)

		/// <summary>
		/// Helper method to update the chart object, if updated are enabled, resizalbe, invalidation, and fires the Updated event.
		/// </summary>
		/// <param name="resize">True if the chart should be resized.</param>
		/// <param name="invalidate">True if the chart should be invalidated.</param>
		protected internal virtual void UpdateAll(bool resize, bool invalidate)
		{
			// Nothing happens while updates are suspended or before a chart component is attached,
			// so property changes made in either state trigger no resize, redraw or Updated event
			// until some later call.
			if ( this.noUpdate || this.component == null )
				return;

			// if necessary, resize...this is lengthy
			if ( resize )				
				this.component.ResizeAll();

			// invalidate chart, if specified
			if ( invalidate )
				this.component.Invalidate( CacheLevel.LayerLevelCache );

			// raise updated event
			this.component.OnUpdated();
		}
		#endregion void UpdateAll(bool resize, bool invalidate)	








		#endregion Generic


		#region Validation

		/// <summary>
		/// These messages are resolved once, when the type is first used, so they keep the culture
		/// in effect at that moment.
		/// </summary>
		private static readonly string PropOutOfRangeMessageDefault = SR.GetString("SR_189");
		private static readonly string PropOutOfRangeMessageDefault2 = SR.GetString("SR_247");
		private static readonly string LogMessageDefault = SR.GetString("SR_248");

		internal void ValidatePropertyInt(string propName, int propValue, int minValue, int maxValue)
		{
			// Bounds are inclusive, so values equal to minValue or maxValue pass. For doubles, NaN
			// fails both comparisons and is never rejected here.
			if ( propValue < minValue || propValue > maxValue )
			{
				// The int bounds are formatted as strings with the current culture before being
				// passed into the localized message.
				string msg = String.Format( PropOutOfRangeMessageDefault, minValue.ToString(), maxValue.ToString() );
				throw new ArgumentOutOfRangeException( propName, propValue, msg );
			}
		}

		internal void ValidatePropertyDouble(string propName, double propValue, double minValue, double maxValue)
		{
			if ( propValue < minValue || propValue > maxValue )
			{
				string msg = String.Format( PropOutOfRangeMessageDefault, minValue, maxValue );
				throw new ArgumentOutOfRangeException( propName, propValue, msg );
			}
		}
		internal void ValidatePropertyDouble(string propName, double propValue, double minValue, double maxValue, double decimalPlaces)
		{
			if ( propValue < minValue || propValue > maxValue )
			{
				// The pattern uses "#" before the point, so a zero integer part is dropped. With
				// decimalPlaces 2 the pattern is "#.00", and 0.5 reads as ".50" while 10 reads as
				// "10.00".
				StringBuilder formatStr = new StringBuilder("#.");
				// Any fractional part of decimalPlaces rounds the digit count up, since the loop
				// runs while i is below it. For example, 1.5 gives two zeros, and zero or a
				// negative value gives "#." with no fraction digits.
				for (int i = 0; i < decimalPlaces; i++)
					formatStr.Append("0");
				string fs = formatStr.ToString();
				string minStr = minValue.ToString(fs);
				string maxStr = maxValue.ToString(fs);

				string msg = String.Format( PropOutOfRangeMessageDefault, minStr, maxStr );
				throw new ArgumentOutOfRangeException( propName, propValue, msg );
			}
		}
		internal void ValidatePropertyDouble2(string propName, double propValue, double minValue, double maxValue, bool useLogMsg)
		{
			if ( propValue < minValue || propValue > maxValue )
			{
				string msg;

				// The log message takes no format arguments, so the bounds are never shown when
				// useLogMsg is true.
				if ( useLogMsg )
					msg = LogMessageDefault;
				else
					msg = String.Format( PropOutOfRangeMessageDefault2, minValue, maxValue );

				throw new ArgumentOutOfRangeException( propName, propValue, msg );
			}
		}
		#endregion Validation


		#endregion Protected Members




	}
}
