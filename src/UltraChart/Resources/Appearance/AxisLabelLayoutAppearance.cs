using System;
using System.ComponentModel;
using Infragistics.UltraChart.Resources.Appearance;
using Infragistics.UltraChart.Resources;
using Infragistics.UltraChart.Shared.Styles;


namespace Infragistics.UltraChart.Resources.Appearance
{
	#region AxisLabelLayoutAppearance

	/// <summary>
	/// Appearance object that allows label layout modifications to axis labels.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(true)]
	[TypeConverter( typeof( ExpandableObjectConverter ) )]
	public class AxisLabelLayoutAppearance : ChartAppearance
	{
		#region Constructor

        /// <summary>
        /// Constructor.
        /// </summary>
		public AxisLabelLayoutAppearance( ) : this( null )
		{
		}
		#endregion //Constructor

		#region Behavior property
        /// <summary>
        /// The behavior to be used by the associated axis labels.
        /// </summary>
        private AxisLabelLayoutBehaviors _Behavior = AxisLabelLayoutBehaviors.None;

        /// <summary>
        /// The behavior to be used by the associated axis labels.
        /// </summary>
		[ DefaultValue( AxisLabelLayoutBehaviors.None ) ]
		[ Infragistics.Win.UltraWinChart.PersistenceMode( Infragistics.Win.UltraWinChart.PersistenceMode.Attribute ) ]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Visible ) ]
		[ NotifyParentProperty( true ) ]
		[ LocalizedDescription( "SR_20062_4" ) ]
		public virtual AxisLabelLayoutBehaviors Behavior
		{
			get
			{
				return _Behavior;
			}
			set
			{
				_Behavior = value;
				// Setting this always triggers an update, even when the value has not changed.
				UpdateAll( false, true );
			}
		}

		[EditorBrowsable( EditorBrowsableState.Never )]
		protected virtual bool ShouldSerializeBehavior( )
		{
			// This mirrors the DefaultValue attribute, so None is never written out by the
			// designer.
			return this.Behavior != AxisLabelLayoutBehaviors.None;
		}

		[EditorBrowsable( EditorBrowsableState.Never )]
		public virtual void ResetBehavior( )
		{
			this.Behavior = AxisLabelLayoutBehaviors.None;

		}

		#endregion //Behavior property
        
		#region BehaviorCollection

        /// <summary>
        /// The collection of beahviors to be used by the associated axis labels.
        /// </summary>
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Content ) ]
		[ NotifyParentProperty( true ) ]
		[ LocalizedDescription( "SR_20062_5" ) ]
		[ Infragistics.Win.UltraWinChart.PersistenceMode( Infragistics.Win.UltraWinChart.PersistenceMode.InnerProperty ) ]
		public virtual AxisLabelLayoutBehaviorCollection BehaviorCollection
		{
			get
			{
				return this._BehaviorCollection;
			}
		}

		[EditorBrowsable( EditorBrowsableState.Never )]
		protected virtual bool ShouldSerializeBehaviorCollection( )
		{
			// Only a non-empty collection is serialized; an empty one is treated as the default.
			return BehaviorCollection.Count > 0;
		}

		[EditorBrowsable( EditorBrowsableState.Never )]
		protected virtual void ResetBehaviorCollection( )
		{
			this.BehaviorCollection.Clear( );
		}

		/// <summary>
		/// A null value is ignored and the current collection is kept. A new collection is bound to
		/// this chart before the update so its behaviors can reach the component.
		/// </summary>
		protected virtual void SetBehaviorCollection( AxisLabelLayoutBehaviorCollection value )
		{
			if ( value != null )
			{
				this._BehaviorCollection = value;
				_BehaviorCollection.SetComponent( this.component );
				this.UpdateAll( false, true );
			}
		}

		/// <summary>
		/// The collection is created without a chart; it receives one only through
		/// SetBehaviorCollection.
		/// </summary>
		private AxisLabelLayoutBehaviorCollection _BehaviorCollection = new AxisLabelLayoutBehaviorCollection( );

		#endregion //BehaviorCollection

		#region Padding property
        /// <summary>
        /// The amount to be left in between axis labels and/or series labels.
        /// </summary>
		private int _Padding = AxisLabelLayoutAppearance.PADDING_DEFAULT;
        /// <summary>
        /// Must match DefaultValue(2) on Padding, or the designer writes or skips the value
        /// wrongly.
        /// </summary>
        private const int PADDING_DEFAULT = 2;

        /// <summary>
        /// The amount to be left in between axis labels and/or series labels.
        /// </summary>
		[ Infragistics.Win.UltraWinChart.PersistenceMode( Infragistics.Win.UltraWinChart.PersistenceMode.Attribute ) ]
		[ DefaultValue( 2 ) ]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Visible ) ]
		[ NotifyParentProperty( true ) ]
		[ LocalizedDescription( "SR_20062_6" ) ]
		public virtual int Padding
		{
			get
			{
				return _Padding;
			}
			set
			{
				_Padding = value;
				UpdateAll( false, true );
			}
		}

		[EditorBrowsable( EditorBrowsableState.Never )]
		protected virtual bool ShouldSerializePadding( )
		{
			return this.Padding != AxisLabelLayoutAppearance.PADDING_DEFAULT;
		}

		[EditorBrowsable( EditorBrowsableState.Never )]
		public virtual void ResetPadding( )
		{
			this.Padding = AxisLabelLayoutAppearance.PADDING_DEFAULT;
		}

		#endregion //Padding property
		
		#region Protected

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="chartComponent">a reference to the UltraChart control</param>
        public AxisLabelLayoutAppearance(IChartComponent chartComponent)
            : base(chartComponent)
        {
        }

		#endregion //Protected

		#region Infragistics Methods

        /// <summary>
        /// Returns a clone of an existing AxisLabelLayoutAppearance object.
        /// </summary>
        /// <returns>Returns a clone.</returns>
		public virtual AxisLabelLayoutAppearance Clone( )
		{
			AxisLabelLayoutAppearance appearance = new AxisLabelLayoutAppearance( this.component );
			// The behaviors are cloned rather than shared, so changing the copy does not change
			// the source. If Clone returns null, the new empty collection is kept.
			appearance.SetBehaviorCollection( this.BehaviorCollection.Clone( ) as AxisLabelLayoutBehaviorCollection );
			appearance.Behavior = this.Behavior;
			appearance.Padding = this.Padding;
			return appearance;
		}

		#endregion //Infragistics Methods

		#region IPropertyAppearance
		/// <summary>
		/// Resets the value of the object to the start-up state.
		/// </summary>
		/// <remarks>
		/// <p class="body">Method actually calls each of the individual properties for resetting.</p>
		/// </remarks>
		[EditorBrowsable( EditorBrowsableState.Never )]
		public virtual void Reset( )
		{
			// Each reset calls UpdateAll through its setter, so a full reset refreshes the chart
			// three times.
			this.ResetBehaviorCollection( );
			this.ResetBehavior( );
			this.ResetPadding( );
		}
		/// <summary>
		/// Returns true/false whether any properties should be serialized.
		/// </summary>
		/// <remarks>
		/// <p class="body">Used by the development-time serializer to determine what should be code generated and what need not.</p>
		/// </remarks>
		/// <returns>Returns true if any should be serialized.</returns>
		[EditorBrowsable( EditorBrowsableState.Never )]
		public virtual bool ShouldSerialize( )
		{
			return this.ShouldSerializeBehaviorCollection( ) ||
				this.ShouldSerializeBehavior( ) ||
				this.ShouldSerializePadding( );
		}

		#endregion // IPropertyAppearance

	}
	#endregion //AxisLabelLayoutAppearance
}
