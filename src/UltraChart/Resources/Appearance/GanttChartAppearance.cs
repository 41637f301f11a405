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
	/// Appearance of Gantt charts: data columns, spacing, links, owners and completion.
	/// </summary>
	[ComVisible(true)]
	public class GanttChartAppearance : ChartTypeAppearance
	{
		private int _ItemSpacing = 10;
		private int _SeriesSpacing = 1;
		private Color _LinkLineColor = Color.Black;
		private int _LinkLineWidth = 1;
		private bool _ShowCompletePercentages = true;
		private bool _ShowLinks = true;
		private bool _ShowOwners = true;
		private GanttColumnIndexes _Columns = new GanttColumnIndexes();
		private PaintElement _CompletePercentagesPE = new PaintElement(Color.Yellow);
		private PaintElement _EmptyPercentagesPE = new PaintElement(Color.Transparent);
		private LineStyle _LinkLineStyle = new LineStyle(LineCapStyle.NoAnchor, LineCapStyle.ArrowAnchor, LineDrawStyle.Solid);
		private LabelStyle _OwnersLabelStyle = new LabelStyle();

		/// <summary>
		/// Creates the appearance with default settings and no chart.
		/// </summary>
		public GanttChartAppearance() : this(null)
		{
		}

		/// <summary>
		/// Creates the appearance with default settings for the given chart.
		/// </summary>
		public GanttChartAppearance(IChartComponent component) : base(component)
		{
		}

		/// <summary>
		/// Space in pixels between two items.
		/// </summary>
		[NotifyParentProperty(true)]
		public int ItemSpacing
		{
			get { return this._ItemSpacing; }
			set
			{
				this._ItemSpacing = value;
				this.UpdateAll(false, true);
			}
		}

		/// <summary>
		/// Whether ItemSpacing differs from its default.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeItemSpacing()
		{
			return !object.Equals(this._ItemSpacing, 10);
		}

		/// <summary>
		/// Restores the default ItemSpacing.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetItemSpacing()
		{
			this._ItemSpacing = 10;
		}

		/// <summary>
		/// Space in pixels between two series.
		/// </summary>
		[NotifyParentProperty(true)]
		public int SeriesSpacing
		{
			get { return this._SeriesSpacing; }
			set
			{
				this._SeriesSpacing = value;
				this.UpdateAll(false, true);
			}
		}

		/// <summary>
		/// Whether SeriesSpacing differs from its default.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeSeriesSpacing()
		{
			return !object.Equals(this._SeriesSpacing, 1);
		}

		/// <summary>
		/// Restores the default SeriesSpacing.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetSeriesSpacing()
		{
			this._SeriesSpacing = 1;
		}

		/// <summary>
		/// Color of the lines linking dependent items.
		/// </summary>
		[NotifyParentProperty(true)]
		public Color LinkLineColor
		{
			get { return this._LinkLineColor; }
			set
			{
				this._LinkLineColor = value;
				this.UpdateAll(false, true);
			}
		}

		/// <summary>
		/// Whether LinkLineColor differs from its default.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeLinkLineColor()
		{
			return !object.Equals(this._LinkLineColor, Color.Black);
		}

		/// <summary>
		/// Restores the default LinkLineColor.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetLinkLineColor()
		{
			this._LinkLineColor = Color.Black;
		}

		/// <summary>
		/// Width of the link lines.
		/// </summary>
		[NotifyParentProperty(true)]
		public int LinkLineWidth
		{
			get { return this._LinkLineWidth; }
			set
			{
				this._LinkLineWidth = value;
				this.UpdateAll(false, true);
			}
		}

		/// <summary>
		/// Whether LinkLineWidth differs from its default.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeLinkLineWidth()
		{
			return !object.Equals(this._LinkLineWidth, 1);
		}

		/// <summary>
		/// Restores the default LinkLineWidth.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetLinkLineWidth()
		{
			this._LinkLineWidth = 1;
		}

		/// <summary>
		/// Whether the completed part of each item is drawn.
		/// </summary>
		[NotifyParentProperty(true)]
		public bool ShowCompletePercentages
		{
			get { return this._ShowCompletePercentages; }
			set
			{
				this._ShowCompletePercentages = value;
				this.UpdateAll(false, true);
			}
		}

		/// <summary>
		/// Whether ShowCompletePercentages differs from its default.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeShowCompletePercentages()
		{
			return !object.Equals(this._ShowCompletePercentages, true);
		}

		/// <summary>
		/// Restores the default ShowCompletePercentages.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetShowCompletePercentages()
		{
			this._ShowCompletePercentages = true;
		}

		/// <summary>
		/// Whether link lines are drawn.
		/// </summary>
		[NotifyParentProperty(true)]
		public bool ShowLinks
		{
			get { return this._ShowLinks; }
			set
			{
				this._ShowLinks = value;
				this.UpdateAll(false, true);
			}
		}

		/// <summary>
		/// Whether ShowLinks differs from its default.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeShowLinks()
		{
			return !object.Equals(this._ShowLinks, true);
		}

		/// <summary>
		/// Restores the default ShowLinks.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetShowLinks()
		{
			this._ShowLinks = true;
		}

		/// <summary>
		/// Whether owner labels are drawn.
		/// </summary>
		[NotifyParentProperty(true)]
		public bool ShowOwners
		{
			get { return this._ShowOwners; }
			set
			{
				this._ShowOwners = value;
				this.UpdateAll(false, true);
			}
		}

		/// <summary>
		/// Whether ShowOwners differs from its default.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeShowOwners()
		{
			return !object.Equals(this._ShowOwners, true);
		}

		/// <summary>
		/// Restores the default ShowOwners.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetShowOwners()
		{
			this._ShowOwners = true;
		}

		/// <summary>
		/// The data columns the chart reads its items from.
		/// </summary>
		[NotifyParentProperty(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public GanttColumnIndexes Columns { get { return this._Columns; } }

		/// <summary>
		/// Paint of the completed part of each item.
		/// </summary>
		[NotifyParentProperty(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public PaintElement CompletePercentagesPE { get { return this._CompletePercentagesPE; } set { this._CompletePercentagesPE = value; this.UpdateAll(false, true); } }

		/// <summary>
		/// Paint of the part of each item not yet completed.
		/// </summary>
		[NotifyParentProperty(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public PaintElement EmptyPercentagesPE { get { return this._EmptyPercentagesPE; } set { this._EmptyPercentagesPE = value; this.UpdateAll(false, true); } }

		/// <summary>
		/// Style of the link lines.
		/// </summary>
		[NotifyParentProperty(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public LineStyle LinkLineStyle { get { return this._LinkLineStyle; } set { this._LinkLineStyle = value; this.UpdateAll(false, true); } }

		/// <summary>
		/// Style of the owner labels.
		/// </summary>
		[NotifyParentProperty(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public LabelStyle OwnersLabelStyle { get { return this._OwnersLabelStyle; } set { this._OwnersLabelStyle = value; this.UpdateAll(false, true); } }

		/// <summary>
		/// Whether any property differs from its default.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public override bool ShouldSerialize()
		{
			return this.ShouldSerializeItemSpacing() ||
				this.ShouldSerializeSeriesSpacing() ||
				this.ShouldSerializeLinkLineColor() ||
				this.ShouldSerializeLinkLineWidth() ||
				this.ShouldSerializeShowCompletePercentages() ||
				this.ShouldSerializeShowLinks() ||
				this.ShouldSerializeShowOwners();
		}

		/// <summary>
		/// Restores every default.
		/// </summary>
		public void Reset()
		{
			this.ResetItemSpacing();
			this.ResetSeriesSpacing();
			this.ResetLinkLineColor();
			this.ResetLinkLineWidth();
			this.ResetShowCompletePercentages();
			this.ResetShowLinks();
			this.ResetShowOwners();
		}
	}

	/// <summary>
	/// Indexes of the data columns a Gantt chart reads: -1 means the column is not used.
	/// </summary>
	[TypeConverter(typeof(ExpandableObjectConverter))]
	[ComVisible(true)]
	public class GanttColumnIndexes
	{
		/// <summary>Column of the item start times.</summary>
		public int StartTimeColumnIndex = -1;
		/// <summary>Column of the item end times.</summary>
		public int EndTimeColumnIndex = -1;
		/// <summary>Column of the series labels.</summary>
		public int SeriesLabelsColumnIndex = -1;
		/// <summary>Column of the item labels.</summary>
		public int ItemLabelsColumnIndex = -1;
		/// <summary>Column of the item ids.</summary>
		public int IDColumnIndex = -1;
		/// <summary>Column of the id each item links to.</summary>
		public int LinkToColumnIndex = -1;
		/// <summary>Column of the item owners.</summary>
		public int OwnerColumnIndex = -1;
		/// <summary>Column of the completed percentages.</summary>
		public int PercentCompleteColumnIndex = -1;
	}
}
