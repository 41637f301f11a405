/*
 * Adds an inner-radius setting to the pie appearance, an int from 0 to 99 that defaults to 50. The
 * setter checks the range, stores the value, then calls UpdateAll. The setting is saved when it
 * differs from 50 or when any base pie setting needs saving.
 */
using System.ComponentModel;

namespace Infragistics.UltraChart.Resources.Appearance
{
	/// <summary>
	/// Doughnut Chart Appearance.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(true)]
	public class DoughnutChartAppearance : PieChartAppearance
	{
		/// <summary>
		/// This 50 must match the value used by ShouldSerializeInnerRadius and ResetInnerRadius, or
		/// a reset value would still be saved.
		/// </summary>
		int innerRadius = 50;

		[LocalizedDescription("SR_109")]
		[NotifyParentProperty(true)]
		public int InnerRadius 
		{
			set
			{
				ValidatePropertyInt( "InnerRadius", value, 0, 99 );

				innerRadius = value;
				UpdateAll(false, true);
			}
			get
			{
				return innerRadius;
			}		
		}
        [EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeInnerRadius() { return innerRadius != 50; }
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetInnerRadius() { innerRadius = 50; }


		[EditorBrowsable(EditorBrowsableState.Never)]
		public override bool ShouldSerialize()
		{
			if (
				ShouldSerializeInnerRadius() ||
				base.ShouldSerialize()
				)
				return true;

			return false;
		}

		public DoughnutChartAppearance()
		{
		}

		public DoughnutChartAppearance(IChartComponent component)
			: base(component)
		{
		}
	}
}
