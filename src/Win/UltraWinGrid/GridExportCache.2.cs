/*
 * Builds and caches the slot grid that an exporter uses to lay out each grid band: for each band
 * and each placeholder kind (cell values, column headers, summaries), a DocumentBandInfo lists
 * DocumentHeaderInfo entries with a slot origin and span, plus the pixel boundaries of those
 * slots. BuildReportInfoCache clears every cache and then picks one of three strategies per
 * visible band. Row-layout bands read their constraints from GridBagLayoutManager copies in which
 * zero-height rows and zero-width columns have been removed. Bands with groups derive shared
 * column boundaries from the right edges on each level, and plain bands give each visible column
 * one slot in a single row. The compressed managers are cached per band in three lazily created
 * hashtables. Summary-row info for row-layout bands is built on first request, and
 * ClearGridBagLayoutManagerCache, also run by Dispose, resets all state.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;

using Infragistics.Win.Layout;
using Infragistics.Win.UltraWinGrid.Design;

namespace Infragistics.Win.UltraWinGrid
{
    /// <summary>
    /// Holds per-export state; BuildReportInfoCache must run before the band lookups, because
    /// GetDocumentBandInfo reads only what that pass stored.
    /// </summary>
    internal class GridExportCache : IDisposable
    {
        #region Member Variables

        /// <summary>
        /// Keyed by band; holds compressed managers for the header area, or for the cell area when
        /// labels are shown with cell data. Null until first read through the property and set back
        /// to null by ClearGridBagLayoutManagerCache.
        /// </summary>
        private System.Collections.Hashtable columnHeaderGridBagLayoutManagersTable;		// fixed and scrollable columns across all bands

        /// <summary>
        /// Keyed by band; holds compressed cell-area managers used for the values grid and for
        /// measuring row-layout bands.
        /// </summary>
        private System.Collections.Hashtable valuesGridBagLayoutManagersTable;				// fixed and scrollable columns across all bands
        
        /// <summary>
        /// Holds compressed summary managers keyed either by band or by summary row, since both
        /// overloads of GetCachedGridBagLayoutManager share this one table.
        /// </summary>
        private System.Collections.Hashtable summariesGridBagLayoutManagersTable;				// fixed and scrollable columns across all bands

        /// <summary>
        /// Values grid per band; the three build paths each store an entry here for every visible
        /// band.
        /// </summary>
        private Dictionary<UltraGridBand, DocumentBandInfo> documentBandInfoTable = new Dictionary<UltraGridBand, DocumentBandInfo>();

        /// <summary>
        /// Header grid per band; for row-layout bands an entry exists only when labels are Separate
        /// and column headers are visible.
        /// </summary>
        private Dictionary<UltraGridBand, DocumentBandInfo> documentBandHeaderInfoTable = new Dictionary<UltraGridBand, DocumentBandInfo>();

        /// <summary>
        /// Summary grid per band; only the groups path and the plain-row path fill it, not the
        /// row-layout path.
        /// </summary>
        private Dictionary<UltraGridBand, DocumentBandInfo> documentSummaryInfoTable = new Dictionary<UltraGridBand, DocumentBandInfo>();

        /// <summary>
        /// Summary grids for row-layout bands, keyed by display-area context and matched with the
        /// supplied comparer instead of default equality; filled on demand by
        /// GetDocumentBandInfo(UltraGridSummaryRow).
        /// </summary>
        private Dictionary<SummaryDisplayAreaContext, DocumentBandInfo> documentSummaryRowInfoTable = 
            new Dictionary<SummaryDisplayAreaContext, DocumentBandInfo>(new SummaryDisplayAreaContext.EqualityComparerWithoutGroupByRowContext());

        /// <summary>
        /// Fixed at construction; when it is Excel, compression swaps summary layout items for
        /// their column or header.
        /// </summary>
        private CacheType cacheType;

        /// <summary>
        /// Records row collections whose header has been reported; created on first use by
        /// DoesIslandHaveHeader and emptied by the clear method.
        /// </summary>
        private Dictionary<RowsCollection, bool> rowIslandsWithHeaders;

        /// <summary>
        /// Set by BuildReportInfoCache and reset to null by ClearGridBagLayoutManagerCache.
        /// </summary>
        private UltraGridLayout exportLayout;

        #endregion Member Variables

        #region Constructor

        /// <summary>
        /// The cache type cannot change later, so managers compressed under one type are never
        /// reused under another.
        /// </summary>
        internal GridExportCache(CacheType cacheType)
        {
            this.cacheType = cacheType;
        }

        #endregion Constructor

        #region Properties

        /// <summary>
        /// Created lazily so that setting the field to null in ClearGridBagLayoutManagerCache is
        /// enough to start over; the next read makes a fresh empty table.
        /// </summary>
        internal Hashtable ColumnHeaderGridBagLayoutManagersTable
        {
            get
            {
                if (this.columnHeaderGridBagLayoutManagersTable == null)
                {
                    this.columnHeaderGridBagLayoutManagersTable = new Hashtable();
                }

                return this.columnHeaderGridBagLayoutManagersTable;
            }
        }

        /// <summary>
        /// Assigning here bypasses the cache rebuild; BuildReportInfoCache sets the same field
        /// after clearing.
        /// </summary>
        public UltraGridLayout Layout
        {
            get
            {
                return this.exportLayout;
            }
            set
            {
                this.exportLayout = value;
            }
        }

        /// <summary>
        /// Same lazy pattern as the header table; it serves both band keys and summary-row keys.
        /// </summary>
        internal Hashtable SummariesGridBagLayoutManagersTable
        {
            get
            {
                if (this.summariesGridBagLayoutManagersTable == null)
                {
                    this.summariesGridBagLayoutManagersTable = new Hashtable();
                }

                return this.summariesGridBagLayoutManagersTable;
            }
        }

        /// <summary>
        /// Same lazy pattern; read by GetCachedGridBagLayoutManager for PlaceholderType.Values.
        /// </summary>
        internal Hashtable ValuesGridBagLayoutManagersTable
        {
            get
            {
                if (this.valuesGridBagLayoutManagersTable == null)
                {
                    this.valuesGridBagLayoutManagersTable = new Hashtable();
                }

                return this.valuesGridBagLayoutManagersTable;
            }
        }

        #endregion Properties

        #region Methods

        /// <summary>
        /// Clearing first keeps grids from an earlier layout from mixing with this one; the layout
        /// is stored after the clear, because the clear resets it to null.
        /// </summary>
        internal void BuildReportInfoCache(UltraGridLayout layout)
        {
            this.ClearGridBagLayoutManagerCache();
            this.exportLayout = layout;

            foreach (UltraGridBand band in layout.Bands)
            {
                this.BuildReportInfoCache(band);
            }
        }

        /// <summary>
        /// Hidden bands get no entries in any table, so callers must not ask GetDocumentBandInfo
        /// about them.
        /// </summary>
        private void BuildReportInfoCache(UltraGridBand band)
        {
            if (band.Hidden)
            {
                return;
            }

            if (band.UseRowLayout)
            {
                this.BuildReportInfoCacheForRowLayoutRow(band);
            }
            else
            {
                if (band.Groups.Count > 0)
                {
                    this.BuildReportInfoCacheForGroupsAndLevelsRow(band);
                }
                else
                {
                    this.BuildReportInfoCacheForNormalRow(band);
                }
            }
        }

        /// <summary>
        /// Lays out a band whose columns sit in groups on several levels: each level becomes one
        /// slot row, and the slot columns are the sorted set of every column right edge across all
        /// levels. For example, level 0 with right edges 100 and 200 and level 1 with one edge of
        /// 200 give boundaries [0,100,200]; the level-0 columns each span one slot, and the level-1
        /// column spans two.
        /// </summary>
        private void BuildReportInfoCacheForGroupsAndLevelsRow(UltraGridBand band)
        {
            UltraGridColumn firstColumn = band.GetFirstVisibleCol(null, true);

            // With no visible column nothing is stored for this band.
            if (firstColumn == null)
            {
                // Empty row
                //
                return;
            }
            
            List<int> rightEdgeList = new List<int>(band.Columns.Count);

            // Boundary 0 is the left edge, so boundary index k is the right edge of slot k-1.
            rightEdgeList.Add(0);

            int levelCount = band.LevelCount;

            // Work on the first column now
            firstColumn = firstColumn.GetRelatedVisibleColumn(VisibleRelation.First);

            GroupLevelColumnList[] groupLevelColumnLists = new GroupLevelColumnList[levelCount];

            // Get the right edges for all the columns first
            //
            for (int level = 0; level < levelCount; level++)
            {
                GroupLevelColumnList levelColumnList = new GroupLevelColumnList(band, level);

                groupLevelColumnLists[level] = levelColumnList;

                for (int i = 0; i < levelColumnList.Count; i++)
                {
                    GroupLevelColumnInfo levelColumnInfo = levelColumnList[i];
                    
                    // Columns on different levels often end at the same pixel, so each edge is
                    // kept once to make the slots shared.
                    if (!rightEdgeList.Contains(levelColumnInfo.RightEdge))
                    {
                        rightEdgeList.Add(levelColumnInfo.RightEdge);
                    }
                }
            }

            // The search below walks the boundaries forward, so they must be ascending, and every
            // column's right edge is present because it was added above.
            rightEdgeList.Sort();

            DocumentBandInfo cellDocumentBandInfo = new DocumentBandInfo(band, PlaceholderType.Values);
            DocumentBandInfo headerDocumentBandInfo = new DocumentBandInfo(band, PlaceholderType.ColumnHeaders);
            DocumentBandInfo summaryDocumentBandInfo = new DocumentBandInfo(band, PlaceholderType.Summaries);


            // Each level is one slot row, so originY is the level index and spanY is always 1.
            for (int iLevel = 0; iLevel < groupLevelColumnLists.Length; iLevel++)
            {
                int originX = 0;
                int originY = iLevel;
                int spanY = 1;
                GroupLevelColumnList levelColumnList = groupLevelColumnLists[iLevel];

                for (int i = 0; i < levelColumnList.Count; i++)
                {
                    GroupLevelColumnInfo levelColumnInfo = levelColumnList[i];

                    // Boundary originX is this column's left edge, so the search for its right
                    // edge starts one past it.
                    int startOfColumnIndex = originX + 1;

                    // find the index of the right edge
                    //
                    int lastX;
                    // The loop stops at the boundary equal to this column's right edge; spanX is
                    // the number of boundaries crossed. Columns in a level list are sorted by
                    // right edge, so edges only move right within a level.
                    for (lastX = startOfColumnIndex; rightEdgeList[lastX] != levelColumnInfo.RightEdge; lastX++)
                    {
                    }

                    int spanX = lastX - startOfColumnIndex + 1;
                    DocumentHeaderInfo documentColumnInfo = new DocumentHeaderInfo(levelColumnInfo.Column.Header, originX, originY, spanX,
                        spanY, DocumentHeaderInfoType.Cell, null);
                    DocumentHeaderInfo documentHeaderInfo = new DocumentHeaderInfo(levelColumnInfo.Column.Header, originX, originY, spanX,
                        spanY, DocumentHeaderInfoType.Header, null);
                    DocumentHeaderInfo documentSummaryInfo = new DocumentHeaderInfo(levelColumnInfo.Column.Header, originX, originY, spanX,
                        spanY, DocumentHeaderInfoType.Summary, null);

                    cellDocumentBandInfo.Add(documentColumnInfo);
                    headerDocumentBandInfo.Add(documentHeaderInfo);
                    summaryDocumentBandInfo.Add(documentSummaryInfo);

                    // The next column on this level starts at the boundary where this one ended.
                    originX = lastX;
                }
            }

            // The boundaries double as pixel column dims, so there is one more entry than there
            // are slot columns.
            int[] colDims = rightEdgeList.ToArray();
            cellDocumentBandInfo.InitializeDims(colDims, null);
            summaryDocumentBandInfo.InitializeDims(colDims, null);

            // compute the height of the row
            //
            List<int> rightEdgeListForHeader = new List<int>(band.LevelCount);
            // The header height is split evenly across the levels with integer division: a
            // 50-pixel header over 3 levels gives 16 per level and boundaries [0,16,32,48],
            // dropping the remainder.
            int avgRowHeight = band.GetColumnHeaderHeight() / band.LevelCount;
            int runningTotalForHeader = 0;

            rightEdgeListForHeader.Add(runningTotalForHeader);
            for (int i = 0; i < band.LevelCount; i++)
            {
                runningTotalForHeader += avgRowHeight;
                rightEdgeListForHeader.Add(runningTotalForHeader);
            }

            // Only the header grid gets row boundaries; the cell and summary grids get none.
            headerDocumentBandInfo.InitializeDims(colDims, rightEdgeListForHeader.ToArray());
                
            this.documentBandInfoTable[band] = cellDocumentBandInfo;
            this.documentBandHeaderInfoTable[band] = headerDocumentBandInfo;
            this.documentSummaryInfoTable[band] = summaryDocumentBandInfo;
        }

        /// <summary>
        /// Lays out a row-layout band from the compressed cell-area manager: each layout item
        /// becomes an entry at its constraint's origin and span, unused slots are filled with Blank
        /// entries, and the pixel column dims come from measuring the manager at the band width.
        /// </summary>
        private void BuildReportInfoCacheForRowLayoutRow(UltraGridBand band)
        {
            GridBagLayoutManager gridBagLayoutManager = this.GetCachedGridBagLayoutManager(band, PlaceholderType.Values);

            GridBagLayoutItemDimensionsCollection gridBagLayoutItemDimensions = this.GetLayoutItemDimensions(band, PlaceholderType.Values);

            DocumentBandInfo documentBandInfo = new DocumentBandInfo(band, PlaceholderType.Values);

            foreach (ILayoutItem layoutItem in gridBagLayoutItemDimensions)
            {
                DocumentHeaderInfoType documentColumnInfoType;
                // Columns map to Cell and headers to Header, since labels shown with cell data
                // live in the cell area; any other item kind also counts as Cell.
                if (layoutItem is UltraGridColumn)
                {
                    documentColumnInfoType = DocumentHeaderInfoType.Cell;
                }
                else if (layoutItem is HeaderBase)
                {
                    documentColumnInfoType = DocumentHeaderInfoType.Header;
                }
                else
                {
                    documentColumnInfoType = DocumentHeaderInfoType.Cell;
                }

                HeaderBase header = RowLayoutColumnInfo.GetHeaderFromLayoutItem(layoutItem);
                GridBagConstraint gridBagConstraint = (GridBagConstraint)gridBagLayoutManager.LayoutItems.GetConstraint(layoutItem);

                DocumentHeaderInfo documentColumnInfo = new DocumentHeaderInfo(header,
                    gridBagConstraint.OriginX, gridBagConstraint.OriginY,
                    gridBagConstraint.SpanX, gridBagConstraint.SpanY, documentColumnInfoType, layoutItem);
                documentBandInfo.Add(documentColumnInfo);
            }


            // RowDims and ColumnDims are boundary arrays, so the slot count is one less than their
            // length.
            int rowCount = gridBagLayoutItemDimensions.RowDims.Length - 1;
            int colCount = gridBagLayoutItemDimensions.ColumnDims.Length - 1;

            // This must run before InitializeDims, because InitializeDims sorts the list, Blank
            // entries included.
            this.FillInBlanks(documentBandInfo, colCount, rowCount);

            documentBandInfo.InitializeDims(gridBagLayoutItemDimensions.ColumnDims, null);
                
            this.documentBandInfoTable[band] = documentBandInfo;

            // Get headers if displayed
            //
            if (band.RowLayoutLabelStyle == RowLayoutLabelStyle.Separate && band.ColHeadersVisible)
            {
                {
                    // Avoid overlapping names, reassign
                    gridBagLayoutManager = this.GetCachedGridBagLayoutManager(band, PlaceholderType.ColumnHeaders);

                    gridBagLayoutItemDimensions = this.GetLayoutItemDimensions(band, PlaceholderType.ColumnHeaders);

                    documentBandInfo = new DocumentBandInfo(band, PlaceholderType.ColumnHeaders);

                    foreach (ILayoutItem layoutItem in gridBagLayoutItemDimensions)
                    {
                        // An origin header is only expected when the band shows a caption.
                        Debug.Assert((layoutItem is OriginHeader == false) || band.HasCaption);

                        HeaderBase header = RowLayoutColumnInfo.GetHeaderFromLayoutItem(layoutItem);
                        GridBagConstraint gridBagConstraint = (GridBagConstraint)gridBagLayoutManager.LayoutItems.GetConstraint(layoutItem);

                        DocumentHeaderInfo documentColumnInfo = new DocumentHeaderInfo(header,
                            gridBagConstraint.OriginX, gridBagConstraint.OriginY,
                            gridBagConstraint.SpanX, gridBagConstraint.SpanY, DocumentHeaderInfoType.Header, layoutItem);
                        documentBandInfo.Add(documentColumnInfo);
                    }
                        
                    rowCount = gridBagLayoutItemDimensions.RowDims.Length - 1;
                    colCount = gridBagLayoutItemDimensions.ColumnDims.Length - 1;

                    this.FillInBlanks(documentBandInfo, colCount, rowCount);

                    // Unlike the values grid, the header grid also keeps its row boundaries, which
                    // GetRowDimsForHeader does not read for row-layout bands.
                    documentBandInfo.InitializeDims(gridBagLayoutItemDimensions.ColumnDims, gridBagLayoutItemDimensions.RowDims);

                    this.documentBandHeaderInfoTable[band] = documentBandInfo;
                }
            }
        }

        /// <summary>
        /// Lays out a plain band as one slot row with one slot per visible column, taking pixel
        /// widths from CellSizeResolved. For example, widths 80 and 120 give columnDims [0,80,200];
        /// the same slots are used for values, headers and summaries.
        /// </summary>
        private void BuildReportInfoCacheForNormalRow(UltraGridBand band)
        {
            UltraGridColumn firstColumn = band.GetFirstVisibleCol(null, true);

            List<int> rightEdgeList = new List<int>(band.Columns.Count);

            // set the left edge
            //
            rightEdgeList.Add(0);
            
            int totalWidth = 0;
            DocumentBandInfo documentBandInfo = new DocumentBandInfo(band, PlaceholderType.Values);

            DocumentBandInfo documentBandHeaderInfo = new DocumentBandInfo(band, PlaceholderType.ColumnHeaders);

            DocumentBandInfo documentSummaryInfo = new DocumentBandInfo(band, PlaceholderType.Summaries);

            int[] columnDims = null;

            // With no visible column, columnDims stays null and the values and summary grids never
            // get InitializeDims, so their ColDims stay null and HasGroups is false.
            if (firstColumn != null)
            {
                // Restarts from the first column in visible order before walking forward with
                // Next.
                firstColumn = firstColumn.GetRelatedVisibleColumn(VisibleRelation.First);

                int columnIndex = 0;

                do
                {
                    DocumentHeaderInfo docColumnInfo = new DocumentHeaderInfo(firstColumn.Header,
                        columnIndex, 0, 1, 1, DocumentHeaderInfoType.Cell, null);
                    DocumentHeaderInfo docHeaderInfo = new DocumentHeaderInfo(firstColumn.Header,
                        columnIndex, 0, 1, 1, DocumentHeaderInfoType.Header, null);
                    DocumentHeaderInfo docSummaryInfo = new DocumentHeaderInfo(firstColumn.Header,
                        columnIndex, 0, 1, 1, DocumentHeaderInfoType.Summary, null);
                    totalWidth += firstColumn.CellSizeResolved.Width;
                    rightEdgeList.Add(totalWidth);
                    documentBandInfo.Add(docColumnInfo);
                    documentBandHeaderInfo.Add(docHeaderInfo);
                    documentSummaryInfo.Add(docSummaryInfo);

                    firstColumn = firstColumn.GetRelatedVisibleColumn(VisibleRelation.Next);

                    columnIndex++;
                }
                while (firstColumn != null);

                
                columnDims = rightEdgeList.ToArray();

                documentBandInfo.InitializeDims(columnDims, null);

                documentSummaryInfo.InitializeDims(columnDims, null);
            }

            // The header is a single slot row from 0 to the header height.
            int[] rowDims = new int[2];
            rowDims[1] = band.GetColumnHeaderHeight();

            // The header grid gets InitializeDims even when columnDims is null.
            documentBandHeaderInfo.InitializeDims(columnDims, rowDims);

            this.documentBandInfoTable[band] = documentBandInfo;
            this.documentBandHeaderInfoTable[band] = documentBandHeaderInfo;

            this.documentSummaryInfoTable[band] = documentSummaryInfo;
        }

        /// <summary>
        /// Builds the grid for one summary row of a row-layout band from a fresh compressed
        /// manager, not the cached one, measured at the band's cell-area width; headers become
        /// Header entries and everything else Summary.
        /// </summary>
        private void BuildReportInfoCacheForRowLayoutSummaryRow(UltraGridSummaryRow summaryRow)
        {
            UltraGridBand band = summaryRow.Band;
            IGridDesignInfo gridDesignInfo = band.Layout.Grid;
            GridBagLayoutManager gridBagLayoutManager = gridDesignInfo.GetSummaryRowLayoutManager(summaryRow);
            
            gridBagLayoutManager = this.GetCompressedGridBagLayoutManager(gridBagLayoutManager, PlaceholderType.Summaries);

            int bandWidth = band.GetExtent(BandOrigin.RowCellArea);

            GridBagLayoutItemDimensionsCollection gridBagLayoutItemDimensions = this.GetLayoutItemDimensions(gridBagLayoutManager, bandWidth);

            DocumentBandInfo documentBandInfo = new DocumentBandInfo(band, PlaceholderType.Summaries);

            foreach (ILayoutItem layoutItem in gridBagLayoutItemDimensions)
            {
                DocumentHeaderInfoType docInfoType;

                // Just check for header. The other non headers are column/summaries.
                //
                if (layoutItem is HeaderBase)
                {
                    docInfoType = DocumentHeaderInfoType.Header;
                }
                else
                {
                    docInfoType = DocumentHeaderInfoType.Summary;
                }

                HeaderBase header = RowLayoutColumnInfo.GetHeaderFromLayoutItem(layoutItem);
                GridBagConstraint gridBagConstraint = (GridBagConstraint)gridBagLayoutManager.LayoutItems.GetConstraint(layoutItem);

                DocumentHeaderInfo documentColumnInfo = 
                    new DocumentHeaderInfo(header,
                    gridBagConstraint.OriginX, gridBagConstraint.OriginY,
                    gridBagConstraint.SpanX, gridBagConstraint.SpanY, docInfoType, layoutItem);
                documentBandInfo.Add(documentColumnInfo);
            }


            int rowCount = gridBagLayoutItemDimensions.RowDims.Length - 1;
            int colCount = gridBagLayoutItemDimensions.ColumnDims.Length - 1;

            this.FillInBlanks(documentBandInfo, colCount, rowCount);

            documentBandInfo.InitializeDims(gridBagLayoutItemDimensions.ColumnDims, null);

            // Keyed by the row's display-area context, so later summary rows whose context the
            // comparer treats as equal reuse this grid.
            this.documentSummaryRowInfoTable[summaryRow.SummaryDisplayAreaContext] = documentBandInfo;
        }

        /// <summary>
        /// Marks every slot covered by an existing entry in an occupancy matrix and adds a 1x1
        /// Blank entry for each slot left free. For example, with 3 columns and 2 rows, one entry
        /// at (0,0) spanning 2x1 and one at (0,1) spanning 3x1, only (2,0) is free, so one Blank is
        /// added there. Every entry must lie inside colCount by rowCount, or the matrix index
        /// fails.
        /// </summary>
        private void FillInBlanks(DocumentBandInfo documentBandInfo, int colCount, int rowCount)
        {
            // matrix of bools to determine if an area is already occupied
            //
            bool[,] ar = new bool[colCount, rowCount]; // false, uninitialized memory

            // The enumerator is disposed here, and the first pass finishes before any Blank is
            // added, so the list is not changed while it is being enumerated.
            using (List<DocumentHeaderInfo>.Enumerator dci = documentBandInfo.GetEnumerator())
            {
                while (dci.MoveNext())
                {
                    DocumentHeaderInfo dc = dci.Current;

                    int xStart = dc.OriginX;
                    int xMaxPlusOne = dc.OriginX + dc.SpanX;
                    int yStart = dc.OriginY;
                    int yMaxPlusOne = dc.OriginY + dc.SpanY;

                    for (int ix = xStart; ix < xMaxPlusOne; ix++)
                    {
                        for (int iy = yStart; iy < yMaxPlusOne; iy++)
                        {
                            ar[ix, iy] = true;
                        }
                    }
                }
            }

            // Blanks are added column by column; their final order comes from the sort in
            // InitializeDims.
            for (int x = 0; x < colCount; x++)
            {
                for (int y = 0; y < rowCount; y++)
                {
                    if (!ar[x, y])
                    {
                        // fill it in
                        //
                        DocumentHeaderInfo docInfo = new DocumentHeaderInfo(null, x, y,
                            1, 1, DocumentHeaderInfoType.Blank, null);

                        documentBandInfo.Add(docInfo);
                    }
                }
            }
        }

        /// <summary>
        /// The Dictionary indexer throws KeyNotFoundException when the band has no entry, for
        /// example a hidden band or a row-layout band without a stored header grid; unknown
        /// placeholder values fall back to the values grid.
        /// </summary>
        public DocumentBandInfo GetDocumentBandInfo(UltraGridBand band, PlaceholderType placeHolderType)
        {
            switch (placeHolderType)
            {
                case PlaceholderType.ColumnHeaders:
                    return (DocumentBandInfo)this.documentBandHeaderInfoTable[band];
                case PlaceholderType.Values:
                    return (DocumentBandInfo)this.documentBandInfoTable[band];
                case PlaceholderType.Summaries:
                    return (DocumentBandInfo)this.documentSummaryInfoTable[band];
                default:
                    return (DocumentBandInfo)this.documentBandInfoTable[band];
            }
        }

        /// <summary>
        /// Summary rows of plain or grouped bands share the band-level summary grid; row-layout
        /// bands need a grid per display-area context.
        /// </summary>
        public DocumentBandInfo GetDocumentBandInfo(UltraGridSummaryRow summaryRow)
        {
            UltraGridBand band = summaryRow.Band;

            if (!band.UseRowLayout)
            {
                return this.GetDocumentBandInfo(band, PlaceholderType.Summaries);
            }
            else
            {
                DocumentBandInfo documentBandInfo;
                bool foundIt = this.documentSummaryRowInfoTable.TryGetValue(summaryRow.SummaryDisplayAreaContext, out documentBandInfo);

                if (foundIt)
                {
                    return documentBandInfo;
                }
                else
                {
                    // We haven't cached away this info yet, since we aren't exporting a band that has a
                    // summary of this context. So build the info now.
                    this.BuildReportInfoCacheForRowLayoutSummaryRow(summaryRow);

                    foundIt = this.documentSummaryRowInfoTable.TryGetValue(summaryRow.SummaryDisplayAreaContext, out documentBandInfo);

                    if (foundIt)
                    {
                        return documentBandInfo;
                    }
                }
                
                // Null is returned only if the entry is still missing after the build.
                return null;
            }
        }

        /// <summary>
        /// Measures the band's cached, compressed manager at the band's cell-area width.
        /// </summary>
        private GridBagLayoutItemDimensionsCollection GetLayoutItemDimensions(UltraGridBand band, PlaceholderType placeholderType)
        {
            GridBagLayoutManager gridBagLayoutManager = this.GetCachedGridBagLayoutManager(band, placeholderType);

            int bandWidth = band.GetExtent( BandOrigin.RowCellArea );

            GridBagLayoutItemDimensionsCollection gridBagLayoutItemDimensions = this.GetLayoutItemDimensions(gridBagLayoutManager, bandWidth);

            return gridBagLayoutItemDimensions;
        }

        /// <summary>
        /// Uses the sum of the manager's row heights as the container height, so the measure
        /// matches the layout's natural height: rows of 20 and 18 give a 38-pixel container.
        /// </summary>
        private GridBagLayoutItemDimensionsCollection GetLayoutItemDimensions(GridBagLayoutManager gridBagLayoutManager, int bandWidth)
        {
            int rowHeight = 0;

            int[] rowHeights = gridBagLayoutManager.RowHeights;
            for (int i = 0; i < rowHeights.Length; i++)
            {
                int nextHeight = rowHeights[i];
                rowHeight += nextHeight;
            }

            Size rowSize = new Size(bandWidth, rowHeight);
            
            GridBagLayoutItemDimensionsCollection gridBagLayoutItemDimensions = this.GetLayoutItemDimensions(gridBagLayoutManager, rowSize);

            return gridBagLayoutItemDimensions;
        }

        /// <summary>
        /// Unlike the band overload, this measures at the actual row height and gets an uncached
        /// manager for the row, so compression is repeated on every call.
        /// </summary>
        private GridBagLayoutItemDimensionsCollection GetLayoutItemDimensions(UltraGridRow row)
        {
            UltraGridBand band = row.Band;

            int bandWidth = band.GetExtent( BandOrigin.RowCellArea );
            int rowHeight = row.Height;
            Size rowSize = new Size(bandWidth, rowHeight);
            
            GridBagLayoutManager gridBagLayoutManager = this.GetGridBagLayoutManager(row);

            return this.GetLayoutItemDimensions(gridBagLayoutManager, rowSize);
        }

        /// <summary>
        /// The calc-size container only reports a rectangle at the origin, so the manager computes
        /// dimensions without positioning anything.
        /// </summary>
        private GridBagLayoutItemDimensionsCollection GetLayoutItemDimensions(GridBagLayoutManager gridBagLayoutManager,  Size rowSize)
        {
            GridBagLayoutItemDimensionsCollection gridBagLayoutItemDimensions = gridBagLayoutManager.GetLayoutItemDimensions(
                new LayoutContainerCalcSize(rowSize), null);
            return gridBagLayoutItemDimensions;
        }

        /// <summary>
        /// Returns the pixel row boundaries for one row. Row-layout bands measure the row's own
        /// manager; grouped bands split the row height evenly, so a 61-pixel row over 3 levels
        /// gives [0,20,40,60]; summary rows of plain bands use the fixed footer height; other rows
        /// are one slot from 0 to the row height.
        /// </summary>
        internal int[] GetRowDimsForRow(UltraGridRow row)
        {
            UltraGridBand band = row.Band;
            GridBagLayoutItemDimensionsCollection gridBagLayoutItemDimensions = null;

            if (band.UseRowLayout)
            {
                gridBagLayoutItemDimensions = this.GetLayoutItemDimensions(row);
                return gridBagLayoutItemDimensions.RowDims;

            }
            else if (band.Groups.Count > 0)
            {
                List<int> rowDims = new List<int>(band.LevelCount);
                int levelHeight = row.Height / band.LevelCount;
               
                int levelStart = 0;
                rowDims.Add(levelStart);
                for (int i = 0; i < band.LevelCount; i++)
                {
                    levelStart += levelHeight;
                    rowDims.Add(levelStart);
                }

                return rowDims.ToArray();
            }
            else
            {
                if (row.IsSummaryRow)
                {
                    UltraGridSummaryRow summaryRow = (UltraGridSummaryRow)row;
                    SummaryValuesCollection summaryValues = summaryRow.ParentCollection.SummaryValues;
                    
                    int height = summaryValues.GetFixedFooterAreaHeight(summaryRow);

                    int[] rowDims = new int[2];
                    rowDims[1] = height;

                    return rowDims;
                }
                else
                {
                    return new int[] { 0, row.Height };
                }
            }
        }

        /// <summary>
        /// Row-layout bands are measured from the cached header manager each call; the other bands
        /// return the dims stored by BuildReportInfoCache, so that method must have run first.
        /// </summary>
        internal int[] GetRowDimsForHeader(UltraGridBand band)
        {
            if (band.UseRowLayout)
            {
                GridBagLayoutItemDimensionsCollection gridBagLayoutItemDimensions = 
                    this.GetLayoutItemDimensions(band, PlaceholderType.ColumnHeaders);

                return gridBagLayoutItemDimensions.RowDims;
            }
            
            DocumentBandInfo documentBandInfo = this.GetDocumentBandInfo(band, PlaceholderType.ColumnHeaders);
            return documentBandInfo.HeaderRowDims;
        }

        /// <summary>
        /// Clears the grid bag layout manager cache.
        /// </summary>
        internal void ClearGridBagLayoutManagerCache()
        {
            // The manager tables become null rather than being emptied; the lazy properties create
            // new ones on the next read.
            this.columnHeaderGridBagLayoutManagersTable = null;
            this.valuesGridBagLayoutManagersTable = null;
            this.summariesGridBagLayoutManagersTable = null;
            this.documentBandInfoTable.Clear();
            this.documentBandHeaderInfoTable.Clear();
            this.documentSummaryInfoTable.Clear();
            this.documentSummaryRowInfoTable.Clear();

            if (this.rowIslandsWithHeaders != null)
            {
                this.rowIslandsWithHeaders.Clear();
            }
            this.exportLayout = null;
        }

        /// <summary>
        /// Looks up the compressed manager for a band in the table for the placeholder, building
        /// and storing it on a miss, since the Hashtable indexer returns null for a missing key;
        /// any other placeholder value throws.
        /// </summary>
        internal GridBagLayoutManager GetCachedGridBagLayoutManager(UltraGridBand band,
            PlaceholderType placeholderType)
        {
            
            Hashtable gridBagLayoutManagersTable = null;

            switch (placeholderType)
            {
                case PlaceholderType.ColumnHeaders:
                    gridBagLayoutManagersTable = this.ColumnHeaderGridBagLayoutManagersTable;
                    break;
                case PlaceholderType.Values:
                    gridBagLayoutManagersTable = this.ValuesGridBagLayoutManagersTable;
                    break;
                case PlaceholderType.Summaries:
                    gridBagLayoutManagersTable = this.SummariesGridBagLayoutManagersTable;
                    break;

                default:
                    throw new Exception("Internal: Unknown GridExportCache.PlaceholderType");
            }

            GridBagLayoutManager gridBagLayoutManager = gridBagLayoutManagersTable[band] as GridBagLayoutManager;
            if (gridBagLayoutManager == null)
            {
                gridBagLayoutManager = this.GetGridBagLayoutManager(band, placeholderType);
                gridBagLayoutManagersTable[band] = gridBagLayoutManager;
            }

            return gridBagLayoutManager;
        }

        /// <summary>
        /// Summary-row keys share the summaries table with band keys; entries stay until the next
        /// clear.
        /// </summary>
        internal GridBagLayoutManager GetCachedGridBagLayoutManager(UltraGridSummaryRow summaryRow)
        {
            Hashtable gridBagLayoutManagersTable = this.SummariesGridBagLayoutManagersTable;                

            GridBagLayoutManager gridBagLayoutManager = gridBagLayoutManagersTable[summaryRow] as GridBagLayoutManager;
            
            if (gridBagLayoutManager == null)
            {
                gridBagLayoutManager = this.GetGridBagLayoutManager(summaryRow);
                gridBagLayoutManagersTable[summaryRow] = gridBagLayoutManager;
            }

            return gridBagLayoutManager;
        }

        /// <summary>
        /// Gets the grid bag layout manager.
        /// </summary>
        /// <param name="band">The band.</param>
        /// <param name="placeholderType">Type of the placeholder.</param>
        internal GridBagLayoutManager GetGridBagLayoutManager(UltraGridBand band, PlaceholderType placeholderType)
        {
            IGridDesignInfo gridDesignInfo = band.Layout.Grid;
            GridBagLayoutManager gridBagLayoutManager = null;

            switch (placeholderType)
            {
                case PlaceholderType.ColumnHeaders:

                    switch (band.RowLayoutLabelStyle)
                    {
                        case RowLayoutLabelStyle.Separate:
                            gridBagLayoutManager = gridDesignInfo.GetHeaderAreaGridBagLayoutManager(band);
                            break;
                        case RowLayoutLabelStyle.WithCellData:
                            // We use the cell area for both ColumnHeaders and Values when we have WithCellData label style.
                            gridBagLayoutManager = gridDesignInfo.GetCellAreaGridBagLayoutManager(band);
                            break;

                        default:
                            throw new Exception("Internal: RowLayoutLabelStyle");
                    }

                    break;
                case PlaceholderType.Values:
                    gridBagLayoutManager = gridDesignInfo.GetCellAreaGridBagLayoutManager(band);
                    break;
                case PlaceholderType.Summaries:
                    gridBagLayoutManager = gridDesignInfo.GetSummaryAreaGridBagLayoutManager(band);
                    break;

                default:
                    throw new Exception("Internal: unknown GridExportCache.PlaceholderType");
            }

            gridBagLayoutManager = this.GetCompressedGridBagLayoutManager(gridBagLayoutManager, placeholderType);

            return gridBagLayoutManager;
        }

        /// <summary>
        /// Gets the grid bag layout manager.
        /// </summary>
        /// <param name="row">The row.</param>
        internal GridBagLayoutManager GetGridBagLayoutManager(UltraGridRow row)
        {
            UltraGridBand band = row.Band;
            IGridDesignInfo gridDesignInfo = band.Layout.Grid;
            GridBagLayoutManager gridBagLayoutManager = null;

            gridBagLayoutManager = gridDesignInfo.GetCellAreaGridBagLayoutManager(row);

            gridBagLayoutManager = this.GetCompressedGridBagLayoutManager(gridBagLayoutManager, PlaceholderType.Values);

            return gridBagLayoutManager;
        }

        /// <summary>
        /// Compressed as Summaries, so with an Excel cache the summary items are swapped for their
        /// column or header.
        /// </summary>
        internal GridBagLayoutManager GetGridBagLayoutManager(UltraGridSummaryRow summaryRow)
        {
            UltraGridBand band = summaryRow.Band;
            IGridDesignInfo gridDesignInfo = band.Layout.Grid;
            GridBagLayoutManager gridBagLayoutManager = null;

            gridBagLayoutManager = gridDesignInfo.GetSummaryRowLayoutManager(summaryRow);

            gridBagLayoutManager = this.GetCompressedGridBagLayoutManager(gridBagLayoutManager, PlaceholderType.Summaries);

            return gridBagLayoutManager;
        }

        /// <summary>
        /// Creates a new GridBagLayoutManager compressed so that items with a zero height or width do not exist.
        /// Using the manager to calculate row and column dimensions without the empty based spacer rows and columns
        /// </summary>
        /// <param name="gridBagLayoutManager">The grid bag layout manager.</param>
        /// <param name="placeholderType">Type of the placeholder.</param>
        private GridBagLayoutManager GetCompressedGridBagLayoutManager(GridBagLayoutManager gridBagLayoutManager, PlaceholderType placeholderType)
        {
            if (gridBagLayoutManager == null)
            {
                return gridBagLayoutManager;
            }

            Hashtable layoutItemConstraintTable = new Hashtable(gridBagLayoutManager.LayoutItems.Count);

            foreach (ILayoutItem layoutItem in gridBagLayoutManager.LayoutItems)
            {
                IGridBagConstraint originalGridBagConstraint = gridBagLayoutManager.LayoutItems.GetConstraint(layoutItem) as IGridBagConstraint;

                // Make a deep copy
                GridBagConstraint cloneGridBagConstraint = new GridBagConstraint(
                    originalGridBagConstraint.OriginX,
                    originalGridBagConstraint.OriginY,
                    originalGridBagConstraint.SpanX,
                    originalGridBagConstraint.SpanY,
                    originalGridBagConstraint.WeightX,
                    originalGridBagConstraint.WeightY,
                    originalGridBagConstraint.Anchor,
                    originalGridBagConstraint.Fill,
                    originalGridBagConstraint.Insets
                );

                layoutItemConstraintTable[layoutItem] = cloneGridBagConstraint;
            }

            GridBagLayoutManager newGridBagLayoutManager = new GridBagLayoutManager();

            foreach (ILayoutItem originalLayoutItem in layoutItemConstraintTable.Keys)
            {
                ILayoutItem newLayoutItem = originalLayoutItem;

                object layoutItemConstraint = layoutItemConstraintTable[originalLayoutItem];

                // For Excel summary areas, a non-header item is replaced by its column when one is
                // returned, otherwise by its header, and header items are replaced by their
                // header; each keeps the original item's constraint.
                if (this.cacheType == CacheType.Excel)
                {
                    if (placeholderType == PlaceholderType.Summaries)
                    {
                        // If we're dealing with summary rows that have labels to the left or
                        // right of them and they are using multi cell spans in those labels, 
                        // we want to make sure that we export the underlying header - not the 
                        // column since the label header will be the one to span the columns.
                        //
                        ILayoutItem li = newLayoutItem;
                        bool isHeader = li is HeaderBase;

                        if (!isHeader)
                            newLayoutItem = RowLayoutColumnInfo.GetColumnFromLayoutItem(li);

                        if (null == newLayoutItem || isHeader)
                            newLayoutItem = RowLayoutColumnInfo.GetHeaderFromLayoutItem(li);
                    }
                }

                newGridBagLayoutManager.LayoutItems.Add(newLayoutItem, layoutItemConstraint);
            }

            int i = 0;
            // The layout is invalidated so RowHeights reflects the newly added items before the
            // row pass reads it.
            newGridBagLayoutManager.InvalidateLayout();

            // Get rid of the empty rows and cols, because they are not really spacing
            // If just a portion of the span is empty just remove that portion - not the whole
            // thing.
            //
            while (i < newGridBagLayoutManager.RowHeights.Length && newGridBagLayoutManager.RowHeights.Length > 1)
            {
                if (newGridBagLayoutManager.RowHeights[i] == 0)
                {
                    // Items that should be removed
                    //
                    ArrayList removeArray = null;

                    // Step 1, subtract off the removed span
                    //
                    foreach (ILayoutItem newLayoutItem in newGridBagLayoutManager.LayoutItems)
                    {
                        GridBagConstraint gridBagConstraint = newGridBagLayoutManager.LayoutItems.GetConstraint(newLayoutItem) as GridBagConstraint;
                        
                        // Only items whose span covers row i lose a row of span; an item left with
                        // span zero would occupy no row at all.
                        if (gridBagConstraint.OriginY <= i && i < gridBagConstraint.OriginY + gridBagConstraint.SpanY)
                        {
                            gridBagConstraint.SpanY -= 1;
                        }

                        if (gridBagConstraint.SpanY == 0)
                        {
                            if (removeArray == null)
                            {
                                removeArray = new ArrayList();
                            }

                            removeArray.Add(newLayoutItem);
                        }
                    }

                    // Step 2, move all the origins to the last unseen row
                    //
                    foreach (ILayoutItem newLayoutItem in newGridBagLayoutManager.LayoutItems)
                    {
                        GridBagConstraint gridBagConstraint = newGridBagLayoutManager.LayoutItems.GetConstraint(newLayoutItem) as GridBagConstraint;

                        // Items below the removed row move up one so the slot indices stay
                        // contiguous.
                        if (gridBagConstraint.OriginY > i)
                        {
                            gridBagConstraint.OriginY--;
                        }
                    }

                    // Step 3, remove the irrelavent items
                    //
                    if (removeArray != null)
                    {
                        // Removal happens after both enumerations, because the item collection
                        // cannot change while it is being enumerated.
                        while (removeArray.Count > 0)
                        {
                            newGridBagLayoutManager.LayoutItems.Remove(removeArray[0] as ILayoutItem);
                            removeArray.Remove(removeArray[0]);
                        }

                        removeArray = null;
                    }

                    // We did this this way rather than moving all overlapping objects
                    // and removing them, because of the multi line cell: inefficient.
                    //
                    newGridBagLayoutManager.InvalidateLayout();
                }
                else
                {
                    i++;
                }
            }

            i = 0;
            // The row removals changed the layout, so the column widths must be recomputed before
            // the column pass.
            newGridBagLayoutManager.InvalidateLayout();

            // Unlike the row pass, no minimum column count is kept here.
            while (i < newGridBagLayoutManager.ColumnWidths.Length)
            {
                if (newGridBagLayoutManager.ColumnWidths[i] == 0)
                {
                    // Use these bool to determine whether or not to redo the layout
                    //
                    bool somethingChanged = false;
                    ArrayList toRemoveList = new ArrayList();

                    foreach (ILayoutItem layoutItem in newGridBagLayoutManager.LayoutItems)
                    {
                        GridBagConstraint gridBagConstraint = newGridBagLayoutManager.LayoutItems.GetConstraint(layoutItem) as GridBagConstraint;

                        if (gridBagConstraint.OriginX <= i && i < gridBagConstraint.OriginX + gridBagConstraint.SpanX)
                        {
                            gridBagConstraint.SpanX--;
                            somethingChanged = true;

                            if (gridBagConstraint.SpanX == 0)
                            {
                                if (!toRemoveList.Contains(layoutItem))
                                {
                                    toRemoveList.Add(layoutItem);
                                }
                            }
                        }
                    }

                    foreach (ILayoutItem layoutItem in toRemoveList)
                    {
                        newGridBagLayoutManager.LayoutItems.Remove(layoutItem);
                    }

                    foreach (ILayoutItem layoutItem in newGridBagLayoutManager.LayoutItems)
                    {
                        GridBagConstraint gridBagConstraint = newGridBagLayoutManager.LayoutItems.GetConstraint(layoutItem) as GridBagConstraint;

                        if (gridBagConstraint.OriginX > i)
                        {
                            gridBagConstraint.OriginX--;
                            somethingChanged = true;
                        }
                    }

                    // If no item covers or lies right of column i, nothing changes and the
                    // zero-width column stays, so i moves on to avoid repeating the same column
                    // forever.
                    if (somethingChanged)
                    {
                        newGridBagLayoutManager.InvalidateLayout();
                    }
                    else
                    {
                        i++;
                    }
                }
                else
                {
                    i++;
                }
            }

            return newGridBagLayoutManager;
        }

        

        /// <summary>
        /// Gets the image renderer image.
        /// </summary>
        /// <param name="gridRow">The grid row.</param>
        /// <param name="gridColumn">The grid column.</param>
        /// <param name="exportValue">The cell value.</param>
        static internal Image GetImageRendererImage(UltraGridRow gridRow, UltraGridColumn gridColumn, object exportValue)
        {
            EmbeddableImageRenderer embeddableEditor = gridRow.GetEditorResolved(gridColumn) as EmbeddableImageRenderer;

            if (embeddableEditor == null)
            {
                return null;
            }

            EmbeddableEditorOwnerBase editorOwner;
            object ownerContext;
            GetOwnerInfo(gridRow, gridColumn, out editorOwner, out ownerContext);
            System.IO.Stream stream;
            bool disposeImage;
            Image image = embeddableEditor.GetImage( exportValue, editorOwner, ownerContext, out stream, out disposeImage );
            return image;
        }

        /// <summary>
        /// Gets the owner info for the editors
        /// </summary>
        /// <param name="gridRow">The grid row.</param>
        /// <param name="gridColumn">The grid column.</param>
        /// <param name="editorOwner">The editor owner.</param>
        /// <param name="ownerContext">The owner context.</param>
        static internal void GetOwnerInfo(UltraGridRow gridRow, UltraGridColumn gridColumn, out EmbeddableEditorOwnerBase editorOwner, out object ownerContext)
        {
            IGridDesignInfo grid = gridRow.Band.Layout.Grid;
            editorOwner = grid.GetEditorOwner(gridRow, gridColumn);
            ownerContext = gridRow;
        }

        /// <summary>
        /// Releases nothing beyond the caches; the stored layout reference is dropped by the clear.
        /// </summary>
        public void Dispose()
        {
            this.ClearGridBagLayoutManagerCache();
        }

        /// <summary>
        /// Both asks and records: the first call for a row collection returns false and marks it,
        /// and each later call returns true. For example, R1 returns false, R1 again returns true,
        /// and R2 returns false. The clear method resets this.
        /// </summary>
        internal bool DoesIslandHaveHeader(RowsCollection rows)
        {
            if (this.rowIslandsWithHeaders == null)
            {
                this.rowIslandsWithHeaders = new Dictionary<RowsCollection, bool>();
            }
            else
            {
                bool hasHeader = false;
                bool foundIt = this.rowIslandsWithHeaders.TryGetValue(rows, out hasHeader);

                if (foundIt && hasHeader)
                {
                    return true;
                }
            }

            this.rowIslandsWithHeaders[rows] = true;
            return false;
        }

        #endregion // Methods

        #region LayoutContainerCalcSize class

        /// <summary>
        /// A measuring container: GetBounds reports a fixed rectangle at (0,0), and PositionItem
        /// ignores items, so computing dimensions never moves a real element.
        /// </summary>
        internal class LayoutContainerCalcSize : ILayoutContainer
        {
            // cache the containerRect
            //
            private Rectangle containerRect = Rectangle.Empty;

            internal LayoutContainerCalcSize(Size size)
            {
                this.Initialize(size);
            }

            internal void Initialize(Size size)
            {
                this.Initialize(new Rectangle(new Point(0, 0), size));
            }

            internal void Initialize(Rectangle rect)
            {
                this.containerRect = rect;
            }

            #region ILayoutContainer Members

            void ILayoutContainer.PositionItem(ILayoutItem item, Rectangle rect, object containerContext)
            {
                // do nothing.
                //
            }

            Rectangle ILayoutContainer.GetBounds(object containerContext)
            {
                return this.containerRect;
            }

            #endregion ILayoutContainer Members
        }

        #endregion LayoutContainerCalcSize class

        #region DocumentBandInfo class

        /// <summary>
        /// A band's slot entries plus their pixel geometry. InitializeDims must be called after
        /// every entry, Blanks included, has been added, because it sorts the list by row, then
        /// column, then visible position and fills in the width and the visible groups.
        /// </summary>
        internal class DocumentBandInfo : List<DocumentHeaderInfo>
        {
            #region Private Members

            /// <summary>
            /// Pixel boundaries indexed by slot column; slot k spans colDims[k] to colDims[k+1].
            /// </summary>
            private int[] colDims;

            /// <summary>
            /// Set only for header grids; null for values and summaries.
            /// </summary>
            private int[] headerRowDims;

            private UltraGridBand band;

            private int bandWidth;

            private List<UltraGridGroup> groupList;

            private GroupSortComparer groupSortComparer;

            private PlaceholderType placeholderType;

            /// <summary>
            /// Computed on first read and then kept, since the placeholder and band do not change.
            /// </summary>
            private int? groupByConnectorsExtent = null;

            #endregion Private Members

            #region Constructor

            public DocumentBandInfo(UltraGridBand band, PlaceholderType placeholderType)
            {
                this.band = band;
                this.placeholderType = placeholderType;
            }

            #endregion Constructor

            #region Methods

            public void InitializeDims(int[] colDims, int[] headerRowDims)
            {
                this.colDims = colDims;
                this.headerRowDims = headerRowDims;
                this.CalculateBandWidth();
                this.Sort();

                this.BuildGroupList();
            }


            /// <summary>
            /// Keeps only non-hidden groups, ordered by their header's visible position.
            /// </summary>
            private void BuildGroupList()
            {
                this.groupList = new List<UltraGridGroup>(band.Groups.Count);
                using (GroupEnumerator groupEnumerator = this.band.Groups.GetEnumerator())
                {
                    while (groupEnumerator.MoveNext())
                    {
                        UltraGridGroup group = groupEnumerator.Current;

                        if (!group.Hidden)
                        {
                            this.groupList.Add(group);
                        }
                    }
                }

                this.groupList.Sort(this.MyGroupSortComparer);
            }

            /// <summary>
            /// The cell-area extent plus the group-by connector extent, which is nonzero only for
            /// header grids.
            /// </summary>
            private void CalculateBandWidth()
            {
                this.bandWidth = band.GetExtent(BandOrigin.RowCellArea);
                this.bandWidth += this.GroupByConnectorsExtent;
            }

            #endregion Methods

            #region Properties

            public int[] ColDims
            {
                get { return colDims; }
            }

            public int[] HeaderRowDims
            {
                get { return headerRowDims; }
            }

            public UltraGridBand Band
            {
                get { return band; }
            }

            public int BandWidth
            {
                get { return bandWidth; }
            }

            /// <summary>
            /// Stays false until InitializeDims has built the group list.
            /// </summary>
            public bool HasGroups
            {
                get
                {
                    if (this.groupList != null)
                    {
                        return groupList.Count > 0;
                    }
                    else
                    {
                        return false;
                    }
                }
            }

            public List<UltraGridGroup> GroupList
            {
                get { return this.groupList; }
                set { this.groupList = value; }
            }

            private GroupSortComparer MyGroupSortComparer
            {
                get
                {
                    if (this.groupSortComparer == null)
                    {
                        this.groupSortComparer = new GroupSortComparer();
                    }
                    
                    return this.groupSortComparer;
                }
            }
            #endregion Properties

            #region Methods

            /// <summary>
            /// Width in pixels between the boundaries at the entry's origin and at origin plus
            /// span: with colDims [0,80,200], origin 0 and span 2 give 200. A null entry gives 0,
            /// and ColDims must already be set.
            /// </summary>
            public int GetColumnWidth(DocumentHeaderInfo documentColumnInfo)
            {
                if (documentColumnInfo == null)
                {
                    return 0;
                }

                int originXPixels = this.colDims[documentColumnInfo.OriginX];
                int opposingXPixels = this.colDims[documentColumnInfo.OriginX + documentColumnInfo.SpanX];

                return opposingXPixels - originXPixels;
            }
            #endregion Methods

            #region GroupByConnectorsExtent

            public int GroupByConnectorsExtent
            {
                get
                {
                    if (!this.groupByConnectorsExtent.HasValue)
                    {
                        // Connectors are counted only for header grids whose headers are not
                        // placed once per grouped-row island.
                        if (this.placeholderType == PlaceholderType.ColumnHeaders &&
                            this.band.HeaderPlacementResolved != HeaderPlacement.OncePerGroupedRowIsland)
                            this.groupByConnectorsExtent = this.band.CalcGroupByConnectorsExtent();
                        else
                            this.groupByConnectorsExtent = 0;
                    }

                    return this.groupByConnectorsExtent.Value;
                }
            }


            #endregion GroupByConnectorsExtent

            #region GroupSortComparer

            /// <summary>
            /// Orders groups by header visible position so the group list follows display order.
            /// </summary>
            private class GroupSortComparer : IComparer<UltraGridGroup>
            {
                #region IComparer<UltraGridGroup> Members

                int IComparer<UltraGridGroup>.Compare(UltraGridGroup x, UltraGridGroup y)
                {
                    return x.Header.VisiblePosition.CompareTo(y.Header.VisiblePosition);
                }
	

                #endregion IComparer<UltraGridGroup> Members
            }
            #endregion GroupSortComparer
        }

        #endregion DocumentBandInfo class

        #region DocumentHeaderInfo class

        /// <summary>
        /// One immutable slot entry: the header it came from (null for Blank), its slot origin and
        /// span, its kind, and the source layout item when there is one.
        /// </summary>
        internal class DocumentHeaderInfo : IComparable<DocumentHeaderInfo>
        {
            #region Private Members

            private int originX;
            private int originY;
            private int spanX;
            private int spanY;
            private DocumentHeaderInfoType documentColumnInfoType;
            private ILayoutItem layoutItem;
            private HeaderBase header;
            /// <summary>
            /// Holds slot coordinates and spans, not pixels; pixel sizes come from the owning
            /// DocumentBandInfo's dims.
            /// </summary>
            private Rectangle relativeRect;

            #endregion Private Members

            #region Constructor

            public DocumentHeaderInfo(HeaderBase header, int originX, int originY, int spanX, int spanY, DocumentHeaderInfoType documentColumnInfoType, ILayoutItem layoutItem)
            {
                this.originX = originX;
                this.originY = originY;
                this.spanX = spanX;
                this.spanY = spanY;
                this.documentColumnInfoType = documentColumnInfoType;
                this.layoutItem = layoutItem;
                this.header = header;
                this.relativeRect = new Rectangle(this.originX, this.originY, this.spanX, this.spanY);
            }

            #endregion Constructor

            #region Properties

            public int OriginX
            {
                get { return originX; }
            }

            public int OriginY
            {
                get { return originY; }
            }

            public int SpanX
            {
                get { return spanX; }
            }

            public int SpanY
            {
                get { return spanY; }
            }

            public Rectangle RelativeRect
            {
                get
                {
                    return this.relativeRect;
                }
            }

            /// <summary>
            /// Null for Blank entries, which are built without a header.
            /// </summary>
            public UltraGridColumn Column
            {
                get
                {
                    if (this.header == null)
                    {
                        return null;
                    }
                    return this.header.Column;
                }
            }

            public DocumentHeaderInfoType DocumentHeaderInfoType
            {
                get { return documentColumnInfoType; }
            }

            public ILayoutItem LayoutItem
            {
                get { return layoutItem; }
            }

            public HeaderBase Header
            {
                get
                {
                    return this.header;
                }
            }

            #endregion Properties

            #region Methods

            /// <summary>
            /// Sorts by slot row, then slot column, then header visible position; entries at the
            /// same slot where either side has no header compare equal.
            /// </summary>
            public int CompareTo(DocumentHeaderInfo other)
            {
                if (this.OriginY != other.OriginY)
                {
                    return this.OriginY.CompareTo(other.OriginY);
                }

                if (this.OriginX != other.originX)
                {
                    return this.OriginX.CompareTo(other.originX);
                }

                if (this.header == null || other.header == null)
                {
                    return 0;
                }

                return this.Header.VisiblePosition.CompareTo(other.Header.VisiblePosition);
            }

            #endregion Methods
        }

        #endregion DocumentHeaderInfo class

        #region GroupLevelColumnList class

        /// <summary>
        /// The visible columns on one group level, each paired with the pixel x of its right edge,
        /// sorted by that edge.
        /// </summary>
        private class GroupLevelColumnList : List<GroupLevelColumnInfo>
        {
            #region Member Variables

            private UltraGridBand band;
            private int level;

            #endregion Member Variables

            #region Constructor

            internal GroupLevelColumnList(UltraGridBand band, int level)
            {
                this.band = band;
                this.level = level;

                this.BuildList();
            }
            #endregion Constructor

            #region Methods

            /// <summary>
            /// Walks every visible column in order, tracking how much of each group's width is
            /// still unused. A column followed by a visible column in the same group and on the
            /// same level advances by its own cell width; otherwise it takes the group's remaining
            /// width, so the last column fills the group. For example, a 300-pixel group with level
            /// columns 100 and 120 wide gives right edges 100 and 300. The check looks only at the
            /// immediately next visible column.
            /// </summary>
            private void BuildList()
            {
                int xPos = 0;

                UltraGridColumn column = band.GetFirstVisibleCol(null, true);

                // A working copy of each group's width, so subtracting from it leaves the groups
                // unchanged.
                Dictionary<UltraGridGroup, int> groupWidthTable = new Dictionary<UltraGridGroup, int>(band.Groups.Count);
                
                using (GroupEnumerator groups = band.Groups.GetEnumerator())
                {
                    while (groups.MoveNext())
                    {
                        UltraGridGroup group = groups.Current;

                        groupWidthTable[group] = group.Width;
                    }
                }

                while (column != null)
                {
                    UltraGridColumn nextColumn = column.GetRelatedVisibleColumn(VisibleRelation.Next);

                    if (column.Level == this.level)
                    {
                        UltraGridGroup grp = column.Group;

                        UltraGridGroup nextGrp;
                        if (nextColumn != null)
                        {
                            nextGrp = nextColumn.Group;
                        }
                        else
                        {
                            nextGrp = null;
                        }

                        if (nextGrp != null && (nextGrp == grp) && (nextColumn.Level == column.Level))
                        {
                            // Subtract off the width of the cell
                            groupWidthTable[grp] = groupWidthTable[grp] - column.CellSizeResolved.Width;

                            // Add cell width to new position
                            xPos = xPos + column.CellSizeResolved.Width;
                        }
                        else
                        {
                            // Add the full group width
                            xPos += groupWidthTable[column.Group];
                        }

                        this.Add(new GroupLevelColumnInfo(column, xPos));
                    }

                    column = nextColumn;
                }

                // Sorted by right edge, which the slot search in the groups build path depends on.
                this.Sort();
            }
            #endregion Methods
        }
        #endregion GroupLevelColumnList class

        #region GroupLevelColumnInfo class

        /// <summary>
        /// Pairs a column with its computed right edge in pixels; instances compare by right edge
        /// only.
        /// </summary>
        private class GroupLevelColumnInfo : IComparable<GroupLevelColumnInfo>
        {
            #region Member Variables

            private UltraGridColumn column;
            private int rightEdge;

            #endregion Member Variables

            #region Constructor

            public GroupLevelColumnInfo(UltraGridColumn column, int rightEdge)
            {
                this.column = column;
                this.rightEdge = rightEdge;
            }
            #endregion Constructor

            #region Properties

            public UltraGridColumn Column
            {
                get { return column; }
            }

            public int RightEdge
            {
                get { return this.rightEdge; }
            }

            #endregion Properties

            #region Methods

            public int CompareTo(GroupLevelColumnInfo other)
            {
                return this.RightEdge.CompareTo(other.RightEdge);
            }

            #endregion Methods
        }
        #endregion GroupLevelColumnInfo class

        #region Enumerations

        /// <summary>
        /// Excel turns on the summary item swap during compression; Document has no special
        /// handling in this file.
        /// </summary>
        internal enum CacheType
        {
            Excel,
            Document,
        }

        /// <summary>
        /// Blank marks a slot that FillInBlanks found free.
        /// </summary>
        internal enum DocumentHeaderInfoType
        {
            Cell,
            Header,
            Blank,
            Summary,
        }

        /// <summary>
        /// Selects which manager table and which band-info table are used.
        /// </summary>
        internal enum PlaceholderType
        {
            ColumnHeaders,
            Values,
            Summaries
        }

        #endregion Enumerations
    }
}
