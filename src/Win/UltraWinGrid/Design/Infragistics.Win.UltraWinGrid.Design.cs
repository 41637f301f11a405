/*
 * Declares the COM-visible design-time contract for reaching grid layout internals. It provides
 * gridbag layout managers for the cell, header and summary areas, looked up by band, row, layout
 * group or summary row. It also exposes editor owners, summary heights, a settable drag strategy
 * and a DesignMode flag.
 */
namespace Infragistics.Win.UltraWinGrid.Design {
	[System.Runtime.InteropServices.ComVisibleAttribute(true)]
	public interface IGridDesignInfo{
		
		Infragistics.Win.Layout.GridBagLayoutManager GetCellAreaGridBagLayoutManager(UltraGridBand band) ;
		
		Infragistics.Win.Layout.GridBagLayoutManager GetHeaderAreaGridBagLayoutManager(UltraGridBand band) ;
		
		Infragistics.Win.Layout.GridBagLayoutManager GetSummaryAreaGridBagLayoutManager(UltraGridBand band) ;
		
		void EnsureColScrollRegionMetricsInitialized() ;
		
		void ExtractDataStructure(object dataSource, string dataMember) ;
		
		bool DesignMode {
			
			get;
			
			set;
		}
		
		/// <summary>
		/// Overloads the band-keyed cell-area lookup with a row-keyed one, so a layout manager can
		/// be fetched for a single row as well as for a whole band.
		/// </summary>
		Infragistics.Win.Layout.GridBagLayoutManager GetCellAreaGridBagLayoutManager(UltraGridRow row) ;

		EmbeddableEditorOwnerBase GetEditorOwner(UltraGridRow row, UltraGridColumn column) ;

		int GetSummaryHeight(Infragistics.Win.Layout.ILayoutItem summaryLayoutItem, int level) ;
		
		Infragistics.Win.Layout.GridBagLayoutManager GetCellAreaHierarchicalGridBagLayoutManager(Infragistics.Win.Layout.ILayoutGroup group) ;
		
		Infragistics.Win.Layout.GridBagLayoutManager GetHeaderAreaHierarchicalGridBagLayoutManager(Infragistics.Win.Layout.ILayoutGroup group) ;
		
		Infragistics.Win.Layout.GridBagLayoutManager GetSummaryAreaHierarchicalGridBagLayoutManager(Infragistics.Win.Layout.ILayoutGroup group) ;

		Infragistics.Win.Layout.GridBagLayoutDragStrategy GridBagLayoutDragStrategy { get; set; }

		Infragistics.Win.Layout.GridBagLayoutManager GetSummaryRowLayoutManager( UltraGridSummaryRow summaryRow );
	}
}
