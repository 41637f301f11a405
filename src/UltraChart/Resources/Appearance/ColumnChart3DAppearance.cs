/*
 * Settings for 3D column charts: the spacing between columns and how null values are drawn. Both
 * setters call UpdateAll(false, true). ShouldSerialize reports whether either value differs from
 * its default of 0 spacing or NullHandling.Zero.
 */
using System.ComponentModel;
using System.Drawing.Design;
using System.Runtime.InteropServices;
using Infragistics.UltraChart.Shared.Styles;


namespace Infragistics.UltraChart.Resources.Appearance
{
	[ComVisible(true)]
	public class ColumnChart3DAppearance : ChartTypeAppearance
	{
		#region Private Variables

		private int column_spacing = 0;
		private NullHandling nullHandling = NullHandling.Zero;

		#endregion Private Variables

		#region Constructors

		public ColumnChart3DAppearance() : base() {}

		public ColumnChart3DAppearance(IChartComponent component) : base(component) {}
		#endregion Constructors

		#region Properties
		[LocalizedDescription("SR_69")]
		[NotifyParentProperty(true)]
		public int ColumnSpacing
		{
			get{return column_spacing;}
			set
			{
				// Values are checked against 0 to 20 before the field is written.
				this.ValidatePropertyInt( "ColumnSpacing",value, 0, 20 );
				column_spacing = value;
				UpdateAll( false, true );
			}
		}
		[EditorBrowsable( EditorBrowsableState.Never )]
		protected bool ShouldSerializeColumnSpacing()
		{
			return ColumnSpacing != 0;
		}
		[EditorBrowsable( EditorBrowsableState.Never )]
		public void ResetColumnSpacing()
		{
			// Goes through the setter, so resetting triggers UpdateAll, whereas ResetNullHandling
			// writes the field directly.
			ColumnSpacing = 0;
		}


		#region NullHandling
		[EditorBrowsable( EditorBrowsableState.Never )]
		protected virtual bool ShouldSerializeNullHandling()
		{
			return ! (nullHandling == NullHandling.Zero);
		}
		[EditorBrowsable( EditorBrowsableState.Never )]
		public virtual void ResetNullHandling()
		{
			this.nullHandling = NullHandling.Zero;
		}
		[NotifyParentProperty(true)]
		[LocalizedDescription("SR_278")]
		public virtual NullHandling NullHandling
		{
			get
			{
				return this.nullHandling;
			}
			set
			{
				this.nullHandling = value;
				this.UpdateAll( false, true );
			}
		}
		#endregion //NullHandling

		#endregion Properties

		[EditorBrowsable( EditorBrowsableState.Never )]
		public override bool ShouldSerialize()
		{
			return (			ShouldSerializeColumnSpacing()
								|| this.ShouldSerializeNullHandling()
								);
		}
	}
}
