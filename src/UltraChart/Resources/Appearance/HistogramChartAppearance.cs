using System;
using Infragistics.UltraChart.Shared.Styles;
using System.ComponentModel;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Security.Permissions;

namespace Infragistics.UltraChart.Resources.Appearance
{
	/// <summary>
	/// HistogramChartAppearance
	/// </summary>
    [ComVisible(true)]
    public class HistogramChartAppearance : ChartTypeAppearance
	{
		#region Constants
		/// <summary>
		/// A value of minus one stands for no column chosen.
		/// </summary>
		internal const int DEFAULT_COLUMNINDEX = -1;
		#endregion

		#region Private Member Variables
		private HistogramLineAppearance _lineAppearance;
		private HistogramColumnAppearance _columnAppearance;
		private System.Int32 _columnIndex = DEFAULT_COLUMNINDEX;
		#endregion

		#region Public Methods
		/// <summary>
		/// Passes a null component; the two child appearances are then built with null as well,
		/// until SetComponent supplies the owner.
		/// </summary>
		public HistogramChartAppearance()
			: this(
				(IChartComponent)null
				)
		{
		}

		public HistogramChartAppearance( IChartComponent component )
			: base( component )
		{
			this._columnAppearance = new HistogramColumnAppearance( component );
			this._lineAppearance = new HistogramLineAppearance( component );
		}
		#endregion

		#region Properties

		#region ColumnAppearance
		/// <summary>
		/// Gets or sets the HistogramColumnAppearance.
		/// </summary>
		/// <remarks>
		/// <p class="body">The ColumnAppearance property gets or sets the column appearance for the histogram.</p>
		/// </remarks>
		[LocalizedDescription( "SR_20073_2" )]
		[TypeConverter( typeof( System.ComponentModel.ExpandableObjectConverter ) )]
		[NotifyParentProperty( true )]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[Infragistics.Win.UltraWinChart.PersistenceMode(Infragistics.Win.UltraWinChart.PersistenceMode.InnerProperty)]	
		 public HistogramColumnAppearance ColumnAppearance{ 			
			get
			{				
				return this._columnAppearance;			
			}
			set
			{				
				if ( value == null )
				{
					// A null assignment is turned into a fresh default appearance, so the getter
					// never returns null.
					this._columnAppearance = new HistogramColumnAppearance( this.component );
				}
				else
				{
					this._columnAppearance = value;
					// The passed-in object is stored, not copied, and takes this chart's
					// component, which replaces any owner it had before.
					this._columnAppearance.SetComponent( this.component );
				}				
				this.UpdateAll( false, true );			
			}		
		}


		#endregion 


		#region LineAppearance
		/// <summary>
		/// Gets or sets the HistogramLineAppearance.
		/// </summary>
		/// <remarks>
		/// <p class="body">The LineAppearance property gets or sets the appearance for the histogram's trend line.</p>
		/// </remarks>
		[LocalizedDescription( "SR_20073_4" )]
		[TypeConverter( typeof( System.ComponentModel.ExpandableObjectConverter ) )]
		[NotifyParentProperty( true )]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[Infragistics.Win.UltraWinChart.PersistenceMode(Infragistics.Win.UltraWinChart.PersistenceMode.InnerProperty)]	
		public HistogramLineAppearance LineAppearance{			
			get
			{				
				return this._lineAppearance;			
			}
			set
			{				
				if ( value == null )
				{
					// The same null handling as ColumnAppearance, so LineAppearance is never null
					// either.
					this._lineAppearance = new HistogramLineAppearance( this.component );
				}
				else
				{
					this._lineAppearance = value;
					this._lineAppearance.SetComponent( this.component );
				}				
				this.UpdateAll( false, true );			
			}		
		}
		#endregion

		#region ColumnIndex
		/// <summary>
		/// Gets or sets the property containing the column index.
		/// </summary>
		/// <remarks>
		/// <p class="body">The ColumnIndex property gets or sets the number of the column in the Y axis to use as the x axis values.</p>
		/// </remarks>
		[LocalizedDescription( "SR_20073_3" )]
		[DefaultValue( DEFAULT_COLUMNINDEX )]
		[NotifyParentProperty( true )]
		public System.Int32 ColumnIndex{			
			get
			{				
				return this._columnIndex;			
			}
			set
			{				
				this._columnIndex = value;							
				this.UpdateAll( false, true );			
			}		
		}

		#endregion 

		#endregion Properties

		#region ShouldSerialize, Reset
		public override bool ShouldSerialize( )
		{
			// ColumnIndex is not checked, so a changed index alone returns false here; its
			// DefaultValue attribute covers it instead.
			if ( this.ColumnAppearance.ShouldSerialize( ) )
				return true;

			if ( this.LineAppearance.ShouldSerialize( ) )
				return true;

			return false;
		}
		public void ResetHistogramChartAppearance()
		{
			// ColumnIndex is not restored here.
			this.ColumnAppearance.Reset();
			this.LineAppearance.Reset();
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
			// Passes the owner down so both child appearances refresh the same chart as this one.
			this.LineAppearance.SetComponent( component );
			this.ColumnAppearance.SetComponent( component );
		}
	}
}
