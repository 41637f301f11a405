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
	/// Appearance of bubble charts: the value columns, the bubble shape and chart texts.
	/// </summary>
	[ComVisible(true)]
	public class BubbleChartAppearance : ChartTypeAppearance
	{
		private BubbleShape _BubbleShape = BubbleShape.Circle;
		private int _ColumnX = 0;
		private int _ColumnY = 1;
		private int _ColumnZ = 2;
		private int _ColorCueColumn = -1;
		private NullHandling _NullHandling = NullHandling.Zero;
		private ChartSortType _SortByRadius = ChartSortType.Descending;
		private ChartTextCollection chartTextAppearance = new ChartTextCollection();
		internal int columnXVar = -1;
		internal int columnYVar = -1;
		internal int columnZVar = -1;

		/// <summary>
		/// Creates the appearance with default settings and no chart.
		/// </summary>
		public BubbleChartAppearance() : this(null)
		{
		}

		/// <summary>
		/// Creates the appearance with default settings for the given chart.
		/// </summary>
		public BubbleChartAppearance(IChartComponent component) : base(component)
		{
			this.chartTextAppearance.cApp = this;
		}

		/// <summary>
		/// Shape of the bubbles.
		/// </summary>
		[NotifyParentProperty(true)]
		public BubbleShape BubbleShape
		{
			get { return this._BubbleShape; }
			set
			{
				this._BubbleShape = value;
				this.UpdateAll(false, true);
			}
		}

		/// <summary>
		/// Whether BubbleShape differs from its default.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeBubbleShape()
		{
			return !object.Equals(this._BubbleShape, BubbleShape.Circle);
		}

		/// <summary>
		/// Restores the default BubbleShape.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetBubbleShape()
		{
			this._BubbleShape = BubbleShape.Circle;
		}

		/// <summary>
		/// Data column of the X values.
		/// </summary>
		[NotifyParentProperty(true)]
		public int ColumnX
		{
			get { return this._ColumnX; }
			set
			{
				this._ColumnX = value;
				this.UpdateAll(false, true);
			}
		}

		/// <summary>
		/// Whether ColumnX differs from its default.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeColumnX()
		{
			return !object.Equals(this._ColumnX, 0);
		}

		/// <summary>
		/// Restores the default ColumnX.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetColumnX()
		{
			this._ColumnX = 0;
		}

		/// <summary>
		/// Data column of the Y values.
		/// </summary>
		[NotifyParentProperty(true)]
		public int ColumnY
		{
			get { return this._ColumnY; }
			set
			{
				this._ColumnY = value;
				this.UpdateAll(false, true);
			}
		}

		/// <summary>
		/// Whether ColumnY differs from its default.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeColumnY()
		{
			return !object.Equals(this._ColumnY, 1);
		}

		/// <summary>
		/// Restores the default ColumnY.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetColumnY()
		{
			this._ColumnY = 1;
		}

		/// <summary>
		/// Data column of the bubble sizes.
		/// </summary>
		[NotifyParentProperty(true)]
		public int ColumnZ
		{
			get { return this._ColumnZ; }
			set
			{
				this._ColumnZ = value;
				this.UpdateAll(false, true);
			}
		}

		/// <summary>
		/// Whether ColumnZ differs from its default.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeColumnZ()
		{
			return !object.Equals(this._ColumnZ, 2);
		}

		/// <summary>
		/// Restores the default ColumnZ.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetColumnZ()
		{
			this._ColumnZ = 2;
		}

		/// <summary>
		/// Data column whose values color the bubbles; -1 for none.
		/// </summary>
		[NotifyParentProperty(true)]
		public int ColorCueColumn
		{
			get { return this._ColorCueColumn; }
			set
			{
				this._ColorCueColumn = value;
				this.UpdateAll(false, true);
			}
		}

		/// <summary>
		/// Whether ColorCueColumn differs from its default.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeColorCueColumn()
		{
			return !object.Equals(this._ColorCueColumn, -1);
		}

		/// <summary>
		/// Restores the default ColorCueColumn.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetColorCueColumn()
		{
			this._ColorCueColumn = -1;
		}

		/// <summary>
		/// How null values are plotted.
		/// </summary>
		[NotifyParentProperty(true)]
		public NullHandling NullHandling
		{
			get { return this._NullHandling; }
			set
			{
				this._NullHandling = value;
				this.UpdateAll(false, true);
			}
		}

		/// <summary>
		/// Whether NullHandling differs from its default.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeNullHandling()
		{
			return !object.Equals(this._NullHandling, NullHandling.Zero);
		}

		/// <summary>
		/// Restores the default NullHandling.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetNullHandling()
		{
			this._NullHandling = NullHandling.Zero;
		}

		/// <summary>
		/// Whether smaller bubbles are drawn over larger ones.
		/// </summary>
		[NotifyParentProperty(true)]
		public ChartSortType SortByRadius
		{
			get { return this._SortByRadius; }
			set
			{
				this._SortByRadius = value;
				this.UpdateAll(false, true);
			}
		}

		/// <summary>
		/// Whether SortByRadius differs from its default.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeSortByRadius()
		{
			return !object.Equals(this._SortByRadius, ChartSortType.Descending);
		}

		/// <summary>
		/// Restores the default SortByRadius.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetSortByRadius()
		{
			this._SortByRadius = ChartSortType.Descending;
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

		/// <summary>
		/// Whether any property differs from its default.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public override bool ShouldSerialize()
		{
			return this.ShouldSerializeBubbleShape() ||
				this.ShouldSerializeColumnX() ||
				this.ShouldSerializeColumnY() ||
				this.ShouldSerializeColumnZ() ||
				this.ShouldSerializeColorCueColumn() ||
				this.ShouldSerializeNullHandling() ||
				this.ShouldSerializeSortByRadius() ||
				this.ShouldSerializeChartText();
		}

		/// <summary>
		/// Restores every default.
		/// </summary>
		public void Reset()
		{
			this.ResetBubbleShape();
			this.ResetColumnX();
			this.ResetColumnY();
			this.ResetColumnZ();
			this.ResetColorCueColumn();
			this.ResetNullHandling();
			this.ResetSortByRadius();
			this.ResetChartText();
		}
	}
}
