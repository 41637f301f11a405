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
	/// Appearance of scatter charts: the columns holding X and Y, the icons and the joining lines.
	/// </summary>
	[ComVisible(true)]
	public class ScatterChartAppearance : ChartTypeAppearance
	{
		private SymbolIcon _Icon = SymbolIcon.Random;
		private SymbolIconSize _IconSize = SymbolIconSize.Medium;
		private char _Character = 'A';
		private Font _CharacterFont = new Font("Microsoft Sans Serif", 7.8f);
		private int _ColumnX = 0;
		private int _ColumnY = 1;
		private bool _ConnectWithLines = false;
		private int _GroupByColumn = -1;
		private bool _UseGroupByColumn = false;
		private NullHandling _NullHandling = NullHandling.Zero;
		private ChartTextCollection chartTextAppearance = new ChartTextCollection();
		private SplineChartAppearance _LineAppearance;
		internal int columnXVar = -1;
		internal int columnYVar = -1;

		/// <summary>
		/// Creates the appearance with default settings and no chart.
		/// </summary>
		public ScatterChartAppearance() : this(null)
		{
		}

		/// <summary>
		/// Creates the appearance with default settings for the given chart.
		/// </summary>
		public ScatterChartAppearance(IChartComponent component) : base(component)
		{
			this.chartTextAppearance.cApp = this;
			this._LineAppearance = new SplineChartAppearance(component);
		}

		/// <summary>
		/// Icon drawn at each point.
		/// </summary>
		[NotifyParentProperty(true)]
		public SymbolIcon Icon
		{
			get { return this._Icon; }
			set
			{
				this._Icon = value;
				this.UpdateAll(false, true);
			}
		}

		/// <summary>
		/// Whether Icon differs from its default.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeIcon()
		{
			return !object.Equals(this._Icon, SymbolIcon.Random);
		}

		/// <summary>
		/// Restores the default Icon.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetIcon()
		{
			this._Icon = SymbolIcon.Random;
		}

		/// <summary>
		/// Size of the icons.
		/// </summary>
		[NotifyParentProperty(true)]
		public SymbolIconSize IconSize
		{
			get { return this._IconSize; }
			set
			{
				this._IconSize = value;
				this.UpdateAll(false, true);
			}
		}

		/// <summary>
		/// Whether IconSize differs from its default.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeIconSize()
		{
			return !object.Equals(this._IconSize, SymbolIconSize.Medium);
		}

		/// <summary>
		/// Restores the default IconSize.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetIconSize()
		{
			this._IconSize = SymbolIconSize.Medium;
		}

		/// <summary>
		/// Character drawn when Icon is Character.
		/// </summary>
		[NotifyParentProperty(true)]
		public char Character
		{
			get { return this._Character; }
			set
			{
				this._Character = value;
				this.UpdateAll(false, true);
			}
		}

		/// <summary>
		/// Whether Character differs from its default.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeCharacter()
		{
			return !object.Equals(this._Character, 'A');
		}

		/// <summary>
		/// Restores the default Character.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetCharacter()
		{
			this._Character = 'A';
		}

		/// <summary>
		/// Font of the character icons.
		/// </summary>
		[NotifyParentProperty(true)]
		public Font CharacterFont
		{
			get { return this._CharacterFont; }
			set
			{
				this._CharacterFont = value;
				this.UpdateAll(false, true);
			}
		}

		/// <summary>
		/// Whether CharacterFont differs from its default.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeCharacterFont()
		{
			return !object.Equals(this._CharacterFont, new Font("Microsoft Sans Serif", 7.8f));
		}

		/// <summary>
		/// Restores the default CharacterFont.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetCharacterFont()
		{
			this._CharacterFont = new Font("Microsoft Sans Serif", 7.8f);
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
		/// Whether the points of a series are joined by lines.
		/// </summary>
		[NotifyParentProperty(true)]
		public bool ConnectWithLines
		{
			get { return this._ConnectWithLines; }
			set
			{
				this._ConnectWithLines = value;
				this.UpdateAll(false, true);
			}
		}

		/// <summary>
		/// Whether ConnectWithLines differs from its default.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeConnectWithLines()
		{
			return !object.Equals(this._ConnectWithLines, false);
		}

		/// <summary>
		/// Restores the default ConnectWithLines.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetConnectWithLines()
		{
			this._ConnectWithLines = false;
		}

		/// <summary>
		/// Data column whose values split the points into series.
		/// </summary>
		[NotifyParentProperty(true)]
		public int GroupByColumn
		{
			get { return this._GroupByColumn; }
			set
			{
				this._GroupByColumn = value;
				this.UpdateAll(false, true);
			}
		}

		/// <summary>
		/// Whether GroupByColumn differs from its default.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeGroupByColumn()
		{
			return !object.Equals(this._GroupByColumn, -1);
		}

		/// <summary>
		/// Restores the default GroupByColumn.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetGroupByColumn()
		{
			this._GroupByColumn = -1;
		}

		/// <summary>
		/// Whether GroupByColumn splits the points into series.
		/// </summary>
		[NotifyParentProperty(true)]
		public bool UseGroupByColumn
		{
			get { return this._UseGroupByColumn; }
			set
			{
				this._UseGroupByColumn = value;
				this.UpdateAll(false, true);
			}
		}

		/// <summary>
		/// Whether UseGroupByColumn differs from its default.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeUseGroupByColumn()
		{
			return !object.Equals(this._UseGroupByColumn, false);
		}

		/// <summary>
		/// Restores the default UseGroupByColumn.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetUseGroupByColumn()
		{
			this._UseGroupByColumn = false;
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
		/// Appearance of the lines joining the points when ConnectWithLines is set.
		/// </summary>
		[NotifyParentProperty(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public SplineChartAppearance LineAppearance
		{
			get { return this._LineAppearance; }
		}

		/// <summary>
		/// Passes the chart on to the line appearance as well.
		/// </summary>
		public override void SetComponent(IChartComponent component)
		{
			base.SetComponent(component);
			this._LineAppearance.SetComponent(component);
		}

		/// <summary>
		/// Whether any property differs from its default.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public override bool ShouldSerialize()
		{
			return this.ShouldSerializeIcon() ||
				this.ShouldSerializeIconSize() ||
				this.ShouldSerializeCharacter() ||
				this.ShouldSerializeCharacterFont() ||
				this.ShouldSerializeColumnX() ||
				this.ShouldSerializeColumnY() ||
				this.ShouldSerializeConnectWithLines() ||
				this.ShouldSerializeGroupByColumn() ||
				this.ShouldSerializeUseGroupByColumn() ||
				this.ShouldSerializeNullHandling() ||
				this.ShouldSerializeChartText();
		}

		/// <summary>
		/// Restores every default.
		/// </summary>
		public void Reset()
		{
			this.ResetIcon();
			this.ResetIconSize();
			this.ResetCharacter();
			this.ResetCharacterFont();
			this.ResetColumnX();
			this.ResetColumnY();
			this.ResetConnectWithLines();
			this.ResetGroupByColumn();
			this.ResetUseGroupByColumn();
			this.ResetNullHandling();
			this.ResetChartText();
		}
	}
}
