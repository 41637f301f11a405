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
	/// Appearance of the charts built of stacked parts (funnels and pyramids).
	/// </summary>
	[ComVisible(true)]
	public abstract class HierarchicalChartAppearance : ChartTypeAppearance, IOthersCategory
	{
		private SortStyle _Sort = SortStyle.Descending;
		private HierarchicalChartAxis _Axis = HierarchicalChartAxis.HeightAndRadius;
		private double _Spacing = 0.0;
		private double _OthersCategoryPercent = 3.0;
		private string _OthersCategoryText = "Others";
		private ChartTextCollection chartTextAppearance = new ChartTextCollection();
		private HierarchicalChartLabelsAppearance _Labels;

		/// <summary>
		/// Creates the appearance with default settings and no chart.
		/// </summary>
		protected HierarchicalChartAppearance() : this(null)
		{
		}

		/// <summary>
		/// Creates the appearance with default settings for the given chart.
		/// </summary>
		protected HierarchicalChartAppearance(IChartComponent component) : base(component)
		{
			this.chartTextAppearance.cApp = this;
			this._Labels = new HierarchicalChartLabelsAppearance(component);
		}

		/// <summary>
		/// Order of the parts.
		/// </summary>
		[NotifyParentProperty(true)]
		public SortStyle Sort
		{
			get { return this._Sort; }
			set
			{
				this._Sort = value;
				this.UpdateAll(false, true);
			}
		}

		/// <summary>
		/// Whether Sort differs from its default.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeSort()
		{
			return !object.Equals(this._Sort, SortStyle.Descending);
		}

		/// <summary>
		/// Restores the default Sort.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetSort()
		{
			this._Sort = SortStyle.Descending;
		}

		/// <summary>
		/// Which dimensions of the parts carry the values.
		/// </summary>
		[NotifyParentProperty(true)]
		public HierarchicalChartAxis Axis
		{
			get { return this._Axis; }
			set
			{
				this._Axis = value;
				this.UpdateAll(false, true);
			}
		}

		/// <summary>
		/// Whether Axis differs from its default.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeAxis()
		{
			return !object.Equals(this._Axis, HierarchicalChartAxis.HeightAndRadius);
		}

		/// <summary>
		/// Restores the default Axis.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetAxis()
		{
			this._Axis = HierarchicalChartAxis.HeightAndRadius;
		}

		/// <summary>
		/// Space between the parts as a fraction of their height.
		/// </summary>
		[NotifyParentProperty(true)]
		public double Spacing
		{
			get { return this._Spacing; }
			set
			{
				this.ValidatePropertyDouble("Spacing", value, 0, 1);
				this._Spacing = value;
				this.UpdateAll(false, true);
			}
		}

		/// <summary>
		/// Whether Spacing differs from its default.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeSpacing()
		{
			return !object.Equals(this._Spacing, 0.0);
		}

		/// <summary>
		/// Restores the default Spacing.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetSpacing()
		{
			this._Spacing = 0.0;
		}

		/// <summary>
		/// Parts below this percent of the total are grouped into the others part.
		/// </summary>
		[NotifyParentProperty(true)]
		public double OthersCategoryPercent
		{
			get { return this._OthersCategoryPercent; }
			set
			{
				this.ValidatePropertyDouble("OthersCategoryPercent", value, 0, 100);
				this._OthersCategoryPercent = value;
				this.UpdateAll(false, true);
			}
		}

		/// <summary>
		/// Whether OthersCategoryPercent differs from its default.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeOthersCategoryPercent()
		{
			return !object.Equals(this._OthersCategoryPercent, 3.0);
		}

		/// <summary>
		/// Restores the default OthersCategoryPercent.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetOthersCategoryPercent()
		{
			this._OthersCategoryPercent = 3.0;
		}

		/// <summary>
		/// Label of the others part.
		/// </summary>
		[NotifyParentProperty(true)]
		public string OthersCategoryText
		{
			get { return this._OthersCategoryText; }
			set
			{
				this._OthersCategoryText = value;
				this.UpdateAll(false, true);
			}
		}

		/// <summary>
		/// Whether OthersCategoryText differs from its default.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeOthersCategoryText()
		{
			return !object.Equals(this._OthersCategoryText, "Others");
		}

		/// <summary>
		/// Restores the default OthersCategoryText.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetOthersCategoryText()
		{
			this._OthersCategoryText = "Others";
		}

		/// <summary>
		/// Texts drawn on the chart's data points.
		/// </summary>
		[NotifyParentProperty(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public ChartTextCollection ChartText
		{
			get { return this.chartTextAppearance; }
		}

		/// <summary>
		/// Whether any chart text is set.
		/// </summary>
		protected bool ShouldSerializeChartText()
		{
			return this.chartTextAppearance.Count > 0;
		}

		/// <summary>
		/// Removes every chart text.
		/// </summary>
		public void ResetChartText()
		{
			this.chartTextAppearance = new ChartTextCollection();
			this.chartTextAppearance.cApp = this;
			this.UpdateAll(false, true);
		}

		/// <summary>The labels of the parts.</summary>
		[NotifyParentProperty(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public HierarchicalChartLabelsAppearance Labels { get { return this._Labels; } }

		/// <summary>Passes the chart on to the labels as well.</summary>
		public override void SetComponent(IChartComponent component)
		{
			base.SetComponent(component);
			this._Labels.SetComponent(component);
		}

		/// <summary>
		/// Whether any property differs from its default.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public override bool ShouldSerialize()
		{
			return this.ShouldSerializeSort() ||
				this.ShouldSerializeAxis() ||
				this.ShouldSerializeSpacing() ||
				this.ShouldSerializeOthersCategoryPercent() ||
				this.ShouldSerializeOthersCategoryText() ||
				this.ShouldSerializeChartText();
		}

		/// <summary>
		/// Restores every default.
		/// </summary>
		public void Reset()
		{
			this.ResetSort();
			this.ResetAxis();
			this.ResetSpacing();
			this.ResetOthersCategoryPercent();
			this.ResetOthersCategoryText();
			this.ResetChartText();
		}
	}
}
