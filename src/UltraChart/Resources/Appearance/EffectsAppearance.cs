using System;
using System.ComponentModel;
using System.Drawing.Design;
using Infragistics.UltraChart.Shared.Styles;
using Infragistics.Win.UltraWinChart;
using Infragistics.UltraChart.Resources.Effects;

namespace Infragistics.UltraChart.Resources.Appearance
{
	/// <summary>
	/// Settings for the visual effects applied to the chart.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(true)]
	public class EffectsAppearance : ChartAppearance
	{
		private EffectsCollection _effects;

		private bool _ApplyToChartImage;		
		private bool _enabled = true;



		public EffectsAppearance( IChartComponent component ) : base ( component )
		{
		}


		/// <summary>
		/// A collection of effects to apply to the chart.
		/// </summary>
		[LocalizedDescription("SR_291")]
		[PersistenceModeAttribute(Infragistics.Win.UltraWinChart.PersistenceMode.InnerProperty)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[NotifyParentProperty(true)]
		[Editor("Infragistics.UltraChart.Resources.Editor.EffectsCollectionEditor, Infragistics2.Win.UltraChart.v9.2.Design, Version=9.2.20092.1003, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
		public EffectsCollection Effects
		{
			get
			{
				// Created on first access, so reading Effects never returns null;
				// ShouldSerializeEffects also goes through this getter.
				if ( this._effects == null )				
					this._effects = new EffectsCollection(component);				

				return this._effects;
			}            
		}



		/// <summary>
		/// Access an IEffect object from the Effects Collection, referenced by its numeric index
		/// </summary>
        public IEffect this[ int index ]
		{
			get
			{
				return this.Effects[index];
			}
			set
			{
				this.Effects[index] = value;
			}
		}


		/// <summary>
		/// Enables or disables the use of effects on the chart.
		/// </summary>
		[LocalizedDescription("SR_292")]
		[PersistenceModeAttribute(Infragistics.Win.UltraWinChart.PersistenceMode.Attribute)]
		[DefaultValue(true)]
		[NotifyParentProperty(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public bool Enabled
		{
			set
			{
				this._enabled = value;

				// Without a component, only the flag is stored. Otherwise, invalidating the
				// layer-level cache is how the change is redrawn, instead of calling UpdateAll.
				if( this.component != null )
					this.component.Invalidate( CacheLevel.LayerLevelCache );
			}
			get
			{
				return this._enabled;
			}
		}

		public int Add( IEffect effect )
		{
			return this.Effects.Add ( effect );
		}
        public void Remove ( IEffect effect )
		{
			this.Effects.Remove ( effect );
		}

		public void RemoveAt ( int index )
		{
			this.Effects.RemoveAt ( index );
		}



		#region ShouldSerialize & Reset methods

		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool ShouldSerialize()
		{
			if( 
				ShouldSerializeEffects() ||
				ShouldSerializeEnabled()
				)
				return true;

			return false;
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool ShouldSerializeEffects( )
		{
			return ( this.Effects.Count > 0 );
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool ShouldSerializeEnabled()
		{
			// Only false is persisted, to match DefaultValue(true).
			return ! this.Enabled;
		}

		#endregion
		

		#region Deprecated properties and methods
		/// <summary>
		/// Gets or sets a value indicating whether the chart effects are applied to the chart image.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
		[LocalizedDescription("SR_20072_1")]
		[DefaultValue( false )]
		public virtual bool ApplyToChartImage
		{
			get
			{
				return this._ApplyToChartImage;
			}
			set
			{
				this._ApplyToChartImage = value;
				UpdateAll(false, true);
			}
		}

		#endregion
    }
}
