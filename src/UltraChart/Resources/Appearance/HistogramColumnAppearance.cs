using System;
using Infragistics.UltraChart.Shared.Styles;
using System.ComponentModel;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Security.Permissions;

namespace Infragistics.UltraChart.Resources.Appearance
{
	/// <summary>
	/// HistogramColumnAppearance
	/// </summary>
    [ComVisible(true)]
    public class HistogramColumnAppearance : ChartTypeAppearance
	{
		#region Constants
		internal const bool DEFAULT_VISIBLE = true;
		/// <summary>
		/// ColumnSpacing has no initialiser, so its field starts at the same 0 that this constant
		/// holds.
		/// </summary>
		internal const double DEFAULT_SPACING = 0D;
		internal const bool DEFAULT_STRINGAXIS = true;
		internal const bool DEFAULT_SHOWINLEGEND = true;
		#endregion

		#region Constructor
		public HistogramColumnAppearance() : base() { }

		public HistogramColumnAppearance( IChartComponent component )
			: base( component )
		{
			
		}
		#endregion

		#region Private Member Variables
		private System.Boolean _visible = DEFAULT_VISIBLE;
		private System.Double _columnSpacing;
		private System.Boolean _stringAxis = DEFAULT_STRINGAXIS;
		private System.Boolean _showInLegend = DEFAULT_SHOWINLEGEND;
		#endregion

		#region Properties

		#region Visible
		/// <summary>
		/// Gets or sets the Boolean.
		/// </summary>
		/// <remarks>
		/// <p class="body">The Visible property gets or sets whether the columns are visible.</p>
		/// </remarks>
		[LocalizedDescription( "SR_20073_8" )]
		[DefaultValue( DEFAULT_VISIBLE )]
		[NotifyParentProperty( true )]
		public System.Boolean Visible{			
			get
			{				
				return this._visible;			
			}
			set
			{				
				this._visible = value;							
				this.UpdateAll( false, true );			
			}		
		}
		#endregion 

		#region ColumnSpacing
		/// <summary>
		/// Gets or sets the Double.
		/// </summary>
		/// <remarks>
		/// <p class="body">The ColumnSpacing property gets or sets the spacing between the columns (in percentages).</p>
		/// </remarks>
		[LocalizedDescription( "SR_20073_5" )]
		[DefaultValue( 0 )]
		[NotifyParentProperty( true )]
		public System.Double ColumnSpacing{			
			get
			{				
				return this._columnSpacing;			
			}
			set
			{				
				this._columnSpacing = value;							
				this.UpdateAll( false, true );			
			}		
		}

		#endregion 

		#region StringAxis
		/// <summary>
		/// Gets or sets the Boolean.
		/// </summary>
		/// <remarks>
		/// <p class="body">The StringAxis property gets or sets whether the X axis of the column chart is a String axis. If set to false, the X axis is a Numeric axis.</p>
		/// </remarks>
		[LocalizedDescription( "SR_20073_7" )]
		[DefaultValue( DEFAULT_STRINGAXIS )]
		[NotifyParentProperty( true )]
		public System.Boolean StringAxis{			
			get
			{				
				return this._stringAxis;			
			}
			set
			{				
				this._stringAxis = value;							
				this.UpdateAll( false, true );			
			}		
		}


		#endregion 

		#region ShowInLegend
		/// <summary>
		/// Gets or sets the Boolean.
		/// </summary>
		/// <remarks>
		/// <p class="body">The ShowInLegend property gets or sets whether the column is shown in the legend or not.</p>
		/// </remarks>
		[LocalizedDescription( "SR_20073_6" )]
		[DefaultValue( DEFAULT_SHOWINLEGEND )]
		[NotifyParentProperty( true )]
		public System.Boolean ShowInLegend{			
			get
			{				
				return this._showInLegend;			
			}
			set
			{				
				this._showInLegend = value;							
				this.UpdateAll( false, true );			
			}		
		}
		#endregion 
		#endregion Properties

		#region ShouldSerialize, Reset
		public override bool ShouldSerialize( )
		{
			// Exact double comparison; any spacing other than 0, however small, counts as changed.
			if ( this.ColumnSpacing != DEFAULT_SPACING )
				return true;
			if ( this.Visible != DEFAULT_VISIBLE )
				return true;
			if ( this.StringAxis != DEFAULT_STRINGAXIS )
				return true;
			if ( this.ShowInLegend != DEFAULT_SHOWINLEGEND )
				return true;
			
			return false;
		}
		public void Reset()
		{
			// Each assignment goes through its setter, so a reset refreshes the chart four times.
			this.ColumnSpacing = DEFAULT_SPACING;
			this.Visible = DEFAULT_VISIBLE;
			this.StringAxis = DEFAULT_STRINGAXIS;
			this.ShowInLegend = DEFAULT_SHOWINLEGEND;
		}
		#endregion ShouldSerialize, Reset

		/// <summary>
		/// Sets and internally caches off a reference to the component that owns this object.
		/// </summary>
		/// <param name="component">
		/// <p class="body">The <b>IChartComponent</b> that instantiates this class.</p>
		/// </param>
		public override void SetComponent( IChartComponent component )
		{
			base.SetComponent( component );
		}
	}
}
