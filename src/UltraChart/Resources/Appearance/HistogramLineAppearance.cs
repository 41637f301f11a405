using System;
using System.Drawing;
using Infragistics.UltraChart.Shared.Styles;
using System.ComponentModel;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Security.Permissions;

namespace Infragistics.UltraChart.Resources.Appearance
{
	/// <summary>
	/// HistogramLineAppearance
	/// </summary>
    [ComVisible(true)]
    public class HistogramLineAppearance : ChartTypeAppearance
	{
		#region Constants
		/// <summary>
		/// One shared template; instances always hold a Clone of it, so changing one line's paint
		/// never changes the template.
		/// </summary>
		internal static readonly PaintElement DEFAULT_PE = new PaintElement( Color.Red );
		internal const bool DEFAULT_VISIBLE = true;
		internal const bool DEFAULT_FILLAREA = false;
		internal const LineDrawStyle DEFAULT_DRAWSTYLE = LineDrawStyle.Solid;
		internal const LineCapStyle DEFAULT_LINESTARTSTYLE = LineCapStyle.NoAnchor;
		internal const LineCapStyle DEFAULT_LINEENDSTYLE = LineCapStyle.NoAnchor;
		internal const bool DEFAULT_SHOWINLEGEND = true;
		internal const string DEFAULT_LINELABEL = "<LINE_LABEL>";
		#endregion

		#region Constructor
		/// <summary>
		/// Chains to the component constructor with null, so the paint element is always created
		/// even without an owner.
		/// </summary>
		public HistogramLineAppearance() : this( ( IChartComponent )null ) { }
		public HistogramLineAppearance( IChartComponent component )
			: base( component )
		{
			this._pe = DEFAULT_PE.Clone();
			// Set after cloning, so only this instance's paint element gets a stroke width of 1.
			this._pe.StrokeWidth = 1;

            // The cloned paint element needs the owner so that its own changes refresh this chart.
            this._pe.SetComponent( component );
		}

		#endregion

		#region Private Member Variables
		private System.Boolean _visible = DEFAULT_VISIBLE;
		private bool _fillArea = DEFAULT_FILLAREA;
		private Infragistics.UltraChart.Resources.Appearance.PaintElement _pe;
		private Infragistics.UltraChart.Shared.Styles.LineDrawStyle _drawStyle = DEFAULT_DRAWSTYLE;
		private Infragistics.UltraChart.Shared.Styles.LineCapStyle _startStyle = DEFAULT_LINESTARTSTYLE;
		private Infragistics.UltraChart.Shared.Styles.LineCapStyle _endStyle = DEFAULT_LINEENDSTYLE;
		private System.Boolean _showInLegend = DEFAULT_SHOWINLEGEND;
		private System.String _label = DEFAULT_LINELABEL;
		#endregion

		#region Properties

		#region Visible
		/// <summary>
		/// Gets or sets the Boolean.
		/// </summary>
		/// <remarks>
		/// <p class="body">The Visible property gets or sets whether the histogram line is visible.</p>
		/// </remarks>
		[LocalizedDescription( "SR_20073_16" )]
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

		#region FillArea
		/// <summary>
		/// Gets or sets the Boolean.
		/// </summary>
		/// <remarks>
		/// <p class="body">The FillArea property gets or sets whether the area within the curve will be filled or not.</p>
		/// </remarks>
		[LocalizedDescription( "SR_20073_11" )]
		[DefaultValue( DEFAULT_FILLAREA )]
		[NotifyParentProperty( true )]
		public bool FillArea{			
			get
			{				
				return this._fillArea;			
			}
			set
			{				
				this._fillArea = value;							
				this.UpdateAll( false, true );			
			}		
		}


		#endregion 

		#region PE
		/// <summary>
		/// Gets or sets the PaintElement.
		/// </summary>
		/// <remarks>
		/// <p class="body">The PE property gets or sets the PaintElement that defines the appearance definition for the histogram's trend line.</p>
		/// </remarks>
		[LocalizedDescription( "SR_20073_13" )]
		[NotifyParentProperty( true )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
		[Infragistics.Win.UltraWinChart.PersistenceMode(Infragistics.Win.UltraWinChart.PersistenceMode.InnerProperty)]	
		public Infragistics.UltraChart.Resources.Appearance.PaintElement PE{			
			get
			{				
				return this._pe;			
			}
			set
			{				
				if ( value == null )
					this._pe = DEFAULT_PE.Clone();
				else
					this._pe = value;
				
				this._pe.SetComponent( this.component );
				this.UpdateAll( false, true );			
			}		
		}
		#endregion 

		#region DrawStyle
		/// <summary>
		/// Gets or sets the LineDrawStyle.
		/// </summary>
		/// <remarks>
		/// <p class="body">The DrawStyle property gets or sets the LineDrawStyle used for the histogram's trend line (e.g., solid, dashed, dotted, etc.).</p>
		/// </remarks>
		[LocalizedDescription( "SR_20073_9" )]
		[DefaultValue( DEFAULT_DRAWSTYLE )]
		[NotifyParentProperty( true )]
		public Infragistics.UltraChart.Shared.Styles.LineDrawStyle DrawStyle{			
			get
			{				
				return this._drawStyle;			
			}
			set
			{				
				this._drawStyle = value;							
				this.UpdateAll( false, true );			
			}		
		}

		#endregion 

		#region StartStyle
		/// <summary>
		/// Gets or sets the LineCapStyle.
		/// </summary>
		/// <remarks>
		/// <p class="body">The StartStyle property gets or sets the LineCapStyle used for the histogram's trend line's end start Appearance.</p>
		/// </remarks>
		[LocalizedDescription( "SR_20073_15" )]
		[DefaultValue( DEFAULT_LINESTARTSTYLE )]
		[NotifyParentProperty( true )]
		public Infragistics.UltraChart.Shared.Styles.LineCapStyle StartStyle
		{			
			get
			{				
				return this._startStyle;			
			}
			set
			{				
				this._startStyle = value;							
				this.UpdateAll( false, true );			
			}		
		}

		#endregion 

		#region EndStyle
		/// <summary>
		/// Gets or sets the LineCapStyle.
		/// </summary>
		/// <remarks>
		/// <p class="body">The EndStyle property gets or sets the LineCapStyle used for the histogram's trend line's end cap Appearance.</p>
		/// </remarks>
		[LocalizedDescription( "SR_20073_10" )]
		[DefaultValue( DEFAULT_LINEENDSTYLE )]
		[NotifyParentProperty( true )]
		public Infragistics.UltraChart.Shared.Styles.LineCapStyle EndStyle{			
			get
			{				
				return this._endStyle;			
			}
			set
			{				
				this._endStyle = value;							
				this.UpdateAll( false, true );			
			}		
		}

		#endregion 

		#region ShowInLegend
		/// <summary>
		/// Gets or sets the Boolean.
		/// </summary>
		/// <remarks>
		/// <p class="body">The ShowInLegend property gets or sets whether the histogram's trend line should be shown in the Chart Legend.</p>
		/// </remarks>
		[LocalizedDescription( "SR_20073_14" )]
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

		#region LineLabel
		/// <summary>
		/// Gets or sets the String.
		/// </summary>
		/// <remarks>
		/// <p class="body">The LineLabel property gets or sets the String object displayed in the Legend for the histogram's trend line.</p>
		/// </remarks>
		[LocalizedDescription( "SR_20073_12" )]
		[DefaultValue( DEFAULT_LINELABEL )]
		[NotifyParentProperty( true )]
		public System.String LineLabel{			
			get
			{				
				return this._label;			
			}
			set
			{				
				this._label = value;							
				this.UpdateAll( false, true );			
			}		
		}

		#endregion 
		#endregion Properties

		#region ShouldSerialize, Reset
		public override bool ShouldSerialize()
		{
			// The property is reported as unchanged only when every field equals its default,
			// including a paint element that matches the template.
			if (!(this.Visible &&
				!this.FillArea &&
				((HistogramLineAppearance.DEFAULT_PE.Match(this._pe))) &&
				DEFAULT_DRAWSTYLE == DrawStyle &&
				DEFAULT_LINESTARTSTYLE == StartStyle &&
				DEFAULT_LINEENDSTYLE == EndStyle &&
				ShowInLegend &&
				DEFAULT_LINELABEL == LineLabel))
				return true;
			return false;
		}
		public void Reset()
		{
			this.Visible = DEFAULT_VISIBLE;
			this.FillArea = DEFAULT_FILLAREA;
			// The setter links the new copy to the component, so the reset paint element refreshes
			// the chart.
			this.PE = HistogramLineAppearance.DEFAULT_PE.Clone();
			this.DrawStyle = DEFAULT_DRAWSTYLE;
			this.StartStyle = DEFAULT_LINESTARTSTYLE;
			this.EndStyle = DEFAULT_LINEENDSTYLE;
			this.ShowInLegend = DEFAULT_SHOWINLEGEND;
			this.LineLabel = DEFAULT_LINELABEL;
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
			// PE is never null, because the constructor and the PE setter always assign an
			// instance, so this call always has an object to update.
			this.PE.SetComponent( component );
		}
	}
}
