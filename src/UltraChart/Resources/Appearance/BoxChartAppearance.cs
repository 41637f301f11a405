using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using Infragistics.UltraChart.Shared.Styles;
using Infragistics.UltraChart.Data.Series;
using Infragistics.UltraChart.Core.Layers;

namespace Infragistics.UltraChart.Resources.Appearance
{
	/// <summary>
	/// Appearance of box charts.
	/// </summary>
	[ComVisible(true)]
	public class BoxChartAppearance : ChartTypeAppearance
	{
		private double _BoxWidthFactor = 0.5;

		/// <summary>
		/// Creates the appearance with default settings and no chart.
		/// </summary>
		public BoxChartAppearance() : this(null)
		{
		}

		/// <summary>
		/// Creates the appearance with default settings for the given chart.
		/// </summary>
		public BoxChartAppearance(IChartComponent component) : base(component)
		{
		}

		/// <summary>
		/// Width of a box as a fraction of the space of one item.
		/// </summary>
		[NotifyParentProperty(true)]
		public double BoxWidthFactor
		{
			get { return this._BoxWidthFactor; }
			set
			{
				this.ValidatePropertyDouble("BoxWidthFactor", value, 0, 1);
				this._BoxWidthFactor = value;
				this.UpdateAll(false, true);
			}
		}

		/// <summary>
		/// Whether BoxWidthFactor differs from its default.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeBoxWidthFactor()
		{
			return !object.Equals(this._BoxWidthFactor, 0.5);
		}

		/// <summary>
		/// Restores the default BoxWidthFactor.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetBoxWidthFactor()
		{
			this._BoxWidthFactor = 0.5;
		}

		/// <summary>
		/// Whether any property differs from its default.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public override bool ShouldSerialize()
		{
			return this.ShouldSerializeBoxWidthFactor();
		}

		/// <summary>
		/// Restores every default.
		/// </summary>
		public void Reset()
		{
			this.ResetBoxWidthFactor();
		}
	}
}
