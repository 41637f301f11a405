// Stand-in for the part of UltraGridOverride (absent UltraWinGrid control) that src/Win/UltraWinGrid/UltraGridOverride.cs
// does not hold: its fields, the appearance store, the remaining settings the program sets, and the interfaces.
using System;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace Infragistics.Win.UltraWinGrid
{
	public partial class UltraGridOverride
	{
		private AllowAddNew allowAddNew;
		private AllowColMoving allowColMoving;
		private AllowColSizing allowColSizing;
		private AllowColSwapping allowColSwapping;
		private DefaultableBoolean allowDelete;
		private DefaultableBoolean allowGroupBy;
		private AllowGroupMoving allowGroupMoving;
		private AllowGroupSwapping allowGroupSwapping;
		private DefaultableBoolean allowRowFiltering;
		private RowFilterAction rowFilterAction;
		private AllowRowSummaries allowRowSummaries;
		private DefaultableBoolean summaryFooterCaptionVisible;
		private DefaultableBoolean allowUpdate;
		private UIElementBorderStyle borderStyleRow;
		private UIElementBorderStyle borderStyleSummaryFooter;
		private UIElementBorderStyle borderStyleSummaryFooterCaption;
		private UIElementBorderStyle borderStyleSummaryValue;
		private UIElementBorderStyle borderStyleCell;
		private UIElementBorderStyle borderStyleCardArea;
		private DefaultableBoolean groupByColumnsHidden;
		private RowFilterMode rowFilterMode;

		private AppearanceBase[] appearances;

		public UltraGridOverride()
		{
			this.DefaultRowHeight = -1;
			this.MinRowHeight = -1;
			this.GroupByRowSpacingBefore = -1;
			this.GroupByRowSpacingAfter = -1;
			this.SpecialRowSeparatorHeight = -1;
			this.FixedRowsLimit = -1;
		}

		/// <summary>
		/// The deserializing constructor ignores the SerializationInfo, so an override read back in
		/// this stub holds only the constructor's defaults, unlike UltraWinGrid, whose override
		/// restores the settings it serialized.
		/// </summary>
		protected UltraGridOverride(SerializationInfo info, StreamingContext context) : this()
		{
		}

		#region Appearance store

		internal AppearanceBase GetAppearance(OverrideAppearanceIndex index)
		{
			if (this.appearances == null) this.appearances = new AppearanceBase[(int)OverrideAppearanceIndex.Count];
			if (this.appearances[(int)index] == null) this.appearances[(int)index] = new Infragistics.Win.Appearance();
			return this.appearances[(int)index];
		}

		internal void SetAppearance(OverrideAppearanceIndex index, AppearanceBase value)
		{
			if (this.appearances == null) this.appearances = new AppearanceBase[(int)OverrideAppearanceIndex.Count];
			this.appearances[(int)index] = value;
			this.NotifyPropChange(PropertyIds.Appearance, null);
		}

		internal bool HasAppearance(OverrideAppearanceIndex index)
		{
			return this.appearances != null && this.appearances[(int)index] != null;
		}

		internal bool ShouldSerializeAppearance(OverrideAppearanceIndex index)
		{
			return this.HasAppearance(index);
		}

		internal void ResetAppearance(OverrideAppearanceIndex index)
		{
			if (this.appearances != null) this.appearances[(int)index] = null;
		}

		#endregion Appearance store

		#region Appearances the program sets

		public AppearanceBase RowAlternateAppearance { get { return this.GetAppearance(OverrideAppearanceIndex.RowAlternate); } set { this.SetAppearance(OverrideAppearanceIndex.RowAlternate, value); } }
		public AppearanceBase RowSelectorAppearance { get { return this.GetAppearance(OverrideAppearanceIndex.RowSelector); } set { this.SetAppearance(OverrideAppearanceIndex.RowSelector, value); } }
		public AppearanceBase SelectedRowAppearance { get { return this.GetAppearance(OverrideAppearanceIndex.SelectedRow); } set { this.SetAppearance(OverrideAppearanceIndex.SelectedRow, value); } }
		public bool HasSelectedRowAppearance { get { return this.HasAppearance(OverrideAppearanceIndex.SelectedRow); } }
		public AppearanceBase ActiveRowAppearance { get { return this.GetAppearance(OverrideAppearanceIndex.ActiveRow); } set { this.SetAppearance(OverrideAppearanceIndex.ActiveRow, value); } }
		public AppearanceBase HeaderAppearance { get { return this.GetAppearance(OverrideAppearanceIndex.Header); } set { this.SetAppearance(OverrideAppearanceIndex.Header, value); } }
		public bool HasHeaderAppearance { get { return this.HasAppearance(OverrideAppearanceIndex.Header); } }
		public AppearanceBase CellAppearance { get { return this.GetAppearance(OverrideAppearanceIndex.Cell); } set { this.SetAppearance(OverrideAppearanceIndex.Cell, value); } }
		public bool HasCellAppearance { get { return this.HasAppearance(OverrideAppearanceIndex.Cell); } }
		public AppearanceBase CardAreaAppearance { get { return this.GetAppearance(OverrideAppearanceIndex.CardArea); } set { this.SetAppearance(OverrideAppearanceIndex.CardArea, value); } }
		public AppearanceBase GroupByRowAppearance { get { return this.GetAppearance(OverrideAppearanceIndex.GroupByRow); } set { this.SetAppearance(OverrideAppearanceIndex.GroupByRow, value); } }
		public AppearanceBase GroupByColumnHeaderAppearance { get { return this.GetAppearance(OverrideAppearanceIndex.GroupByColumnHeader); } set { this.SetAppearance(OverrideAppearanceIndex.GroupByColumnHeader, value); } }
		public AppearanceBase GroupByColumnAppearance { get { return this.GetAppearance(OverrideAppearanceIndex.GroupByColumn); } set { this.SetAppearance(OverrideAppearanceIndex.GroupByColumn, value); } }
		public AppearanceBase FixedRowAppearance { get { return this.GetAppearance(OverrideAppearanceIndex.FixedRow); } set { this.SetAppearance(OverrideAppearanceIndex.FixedRow, value); } }
		public AppearanceBase SpecialRowSeparatorAppearance { get { return this.GetAppearance(OverrideAppearanceIndex.SpecialRowSeparator); } set { this.SetAppearance(OverrideAppearanceIndex.SpecialRowSeparator, value); } }

		#endregion Appearances the program sets

		#region Settings the program sets

		public DefaultableBoolean RowSelectors { get; set; }
		public SelectType SelectTypeRow { get; set; }
		public SelectType SelectTypeCol { get; set; }
		public CellClickAction CellClickAction { get; set; }
		public TipStyle TipStyleCell { get; set; }
		public RowSizing RowSizing { get; set; }
		public HeaderPlacement HeaderPlacement { get; set; }
		public HeaderClickAction HeaderClickAction { get; set; }
		public HeaderStyle HeaderStyle { get; set; }
		public HeaderStyle RowSelectorStyle { get; set; }
		public int GroupByRowSpacingBefore { get; set; }
		public int GroupByRowSpacingAfter { get; set; }
		public GroupByRowInitialExpansionState GroupByRowInitialExpansionState { get; set; }
		public GroupByRowExpansionStyle GroupByRowExpansionStyle { get; set; }
		public ShowExpansionIndicator ExpansionIndicator { get; set; }
		public int DefaultRowHeight { get; set; }
		public int MinRowHeight { get; set; }
		public UIElementBorderStyle BorderStyleSpecialRowSeparator { get; set; }
		public FixedRowIndicator FixedRowIndicator { get; set; }
		public FixedRowSortOrder FixedRowSortOrder { get; set; }
		public FixedRowStyle FixedRowStyle { get; set; }
		public int FixedRowsLimit { get; set; }
		public SpecialRowSeparator SpecialRowSeparator { get; set; }
		public int SpecialRowSeparatorHeight { get; set; }

		#endregion Settings the program sets

		/// <summary>A copy holding the same settings and appearances.</summary>
		internal UltraGridOverride Clone()
		{
			UltraGridOverride o = (UltraGridOverride)this.MemberwiseClone();
			if (this.appearances != null) o.appearances = (AppearanceBase[])this.appearances.Clone();
			return o;
		}

		#region Interfaces

		SelectionStrategyBase ISelectionStrategyProvider.SelectionStrategyCell { get { return null; } }
		SelectionStrategyBase ISelectionStrategyProvider.SelectionStrategyRow { get { return null; } }
		SelectionStrategyBase ISelectionStrategyProvider.SelectionStrategyColumn { get { return null; } }
		SelectionStrategyBase ISelectionStrategyProvider.SelectionStrategyGroupByRow { get { return null; } }

		/// <summary>
		/// GetObjectData writes nothing in this stub, so serializing an override keeps none of its
		/// settings or appearances, unlike UltraWinGrid, which stores them.
		/// </summary>
		void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
		{
		}

		#endregion Interfaces
	}
}
