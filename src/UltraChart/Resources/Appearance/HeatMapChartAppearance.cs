/*
 * Holds heat map chart settings: how null values are handled, the render quality, and a collection
 * of chart text items. The NullHandling and RenderQuality setters store the value and then call
 * UpdateAll(false, true). RenderQuality also recomputes numSubsets from the enum's integer value.
 * Each ShouldSerialize method reports its setting only when it differs from its default, and the
 * overall ShouldSerialize combines the three.
 */
using System.ComponentModel;
using Infragistics.UltraChart.Shared.Styles;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Security.Permissions;

namespace Infragistics.UltraChart.Resources.Appearance
{
	[ComVisible(true)]
	public class HeatMapChartAppearance : ChartTypeAppearance
	{
		#region Private Member Variables

		/// <summary>
		/// Holds the integer value of renderQuality. The parameterless constructor does not set it,
		/// so on that path it stays 0 until RenderQuality is assigned.
		/// </summary>
		private int numSubsets;

		private NullHandling nullHandling = NullHandling.Zero;
		
		private HeatMapRenderQuality renderQuality = HeatMapRenderQuality.LowQuality;

		private ChartTextCollection chartTextAppearance = new ChartTextCollection();

		#endregion Private Member Variables

		#region Public Methods

		public HeatMapChartAppearance() : base()
		{
			// Gives the collection a back-reference to this appearance through cApp.
			// ResetChartText does the same for each replacement collection.
			this.chartTextAppearance.cApp = this;
		}

		public HeatMapChartAppearance(IChartComponent component)
			: base(component)
		{
			this.numSubsets = (int)this.renderQuality;
			this.chartTextAppearance.cApp = this;
		}

		#endregion Public Methods
		#region Properties

		#region Null Handling
		[NotifyParentProperty(true)]
		[LocalizedDescription( "SR_212" ) ]
		public Infragistics.UltraChart.Shared.Styles.NullHandling NullHandling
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

		[EditorBrowsable( EditorBrowsableState.Never )]
		protected bool ShouldSerializeNullHandling()
		{
			return this.nullHandling != NullHandling.Zero;
		}
		[EditorBrowsable( EditorBrowsableState.Never )]
		public void ResetNullHandling()
		{
			// Writes the field directly, so no UpdateAll call follows, unlike the NullHandling
			// setter.
			this.nullHandling = NullHandling.Zero;
		}
		#endregion

		#region RenderQuality
		[NotifyParentProperty(true)]
		[LocalizedDescription( "SR_83" ) ]public Infragistics.UltraChart.Shared.Styles.HeatMapRenderQuality RenderQuality
		{
			get
			{
				return this.renderQuality;
			}
			set
			{
				this.renderQuality = value;
				this.numSubsets = (int)this.renderQuality;
				this.UpdateAll( false, true );
			}
		}

		[EditorBrowsable( EditorBrowsableState.Never )]
		protected bool ShouldSerializeRenderQuality()
		{
			return this.renderQuality != HeatMapRenderQuality.LowQuality;
		}

		[EditorBrowsable( EditorBrowsableState.Never )]
		public void ResetRenderQuality()
		{
			// Goes through the setter, so numSubsets is recomputed and UpdateAll runs.
			this.RenderQuality = HeatMapRenderQuality.LowQuality;
		}
		#endregion

		#region ChartText
		[NotifyParentProperty(true)]
		[LocalizedDescription( "SR_283" ) ]
		[Infragistics.Win.UltraWinChart.PersistenceMode(Infragistics.Win.UltraWinChart.PersistenceMode.InnerProperty)]
		[DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Content)]
		public ChartTextCollection ChartText
		{
			get
			{
				return this.chartTextAppearance;
			}
		}

		[EditorBrowsable( EditorBrowsableState.Never )]
		protected bool ShouldSerializeChartText()
		{
			// An empty collection counts as the default and is not serialized.
			if (this.chartTextAppearance.Count > 0)
				return true;

			return false;
		}

		[EditorBrowsable( EditorBrowsableState.Never )]
		public void ResetChartText()
		{
			// Replaces the collection instead of clearing it, so any reference held to the old
			// collection no longer reaches this appearance's ChartText.
			this.chartTextAppearance = new ChartTextCollection();
			this.chartTextAppearance.cApp = this;
			this.UpdateAll(false, true);
		}
		#endregion ChartText
		#endregion  //Properties


		#region Shouldserialize/Reset

		[EditorBrowsable( EditorBrowsableState.Never )]
		public override bool ShouldSerialize()
		{
			return this.ShouldSerializeNullHandling() ||
				this.ShouldSerializeRenderQuality() ||
				this.ShouldSerializeChartText();
		}

		#endregion  //Shouldserialize/Reset
	}
}
