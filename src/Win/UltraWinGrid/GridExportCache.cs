using System;
using System.Collections;
using System.Collections.Generic;

using System.Drawing; // for Image

using Infragistics.Shared;

using Infragistics.Win.Layout;
using Infragistics.Win.UltraWinGrid.Design;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// Used in .Document export to keep track of GridBagLayoutManagers 
	/// that have already been calculated.
	/// </summary>
	internal class GridExportCache:IDisposable
	{
        /// <summary>
        /// Simple subclass so ApplyInfo(layoutContainer...) will have a container to pass in.  
        /// </summary>
        internal class LayoutContainerCalcSize : Infragistics.Win.Layout.ILayoutContainer
        {
            /// <summary>
            /// Holds only bounds for the size calculation; PositionItem does nothing, because only
            /// item dimensions are wanted here, not actual placement.
            /// </summary>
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

            void Layout.ILayoutContainer.PositionItem(ILayoutItem item, Rectangle rect, object containerContext)
            {
            }

            Rectangle Layout.ILayoutContainer.GetBounds(object containerContext)
            {
                return this.containerRect;
            }
        }
		internal enum CacheType
		{
			/// <summary>
			/// Indicates that the CacheType is for .Excel
			/// </summary>
			Excel,

			/// <summary>
			/// Indicates that the CacheType is for .Document
			/// </summary>
			Document
		}


		/////////////////////////////////////////////////////////////////////////////////////////

		/// <summary>
		/// Specifies the type of headerInfo.  
		/// </summary>
		internal enum DocumentHeaderInfoType
		{
			/// <summary>
			/// Indicates it is a cell, to retrieve the relevant cell info, call 
			/// HeaderBase.Column to get the UltraGridColumn
			/// </summary>
			Cell,

			/// <summary>
			/// Indicates it is a header, to retrieve the relevant header info, call 
			/// HeaderBase.
			/// </summary>
			Header,

			/// <summary>
			/// Indicates that no cell/header/summary was found at this position
			/// </summary>
			Blank,

			/// <summary>
			/// For SummaryRow, indicates it is a summary, to retrieve the relevant header info, 
			/// call HeaderBase.
			/// </summary>
			Summary
		}

		internal class DocumentHeaderInfo: IComparable<DocumentHeaderInfo>
		{
			private int originX;
			private int originY;
			private int spanX;
			private int spanY;
			private DocumentHeaderInfoType documentColumnInfoType;
			private ILayoutItem layoutItem;
			private HeaderBase header;
			private Rectangle relativeRect;

			public DocumentHeaderInfo(HeaderBase header,
				int originX,
				int originY,
				int spanX,
				int spanY,
				DocumentHeaderInfoType documentColumnInfoType,
				ILayoutItem layoutItem
				)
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

			public int OriginX
			{
				get
				{
					return this.originX;
				}
			}

			public int OriginY
			{
				get
				{
					return this.originY;
				}
			}

			public int SpanX
			{
				get
				{
					return this.spanX;
				}
			}

			public int SpanY
			{
				get
				{
					return this.spanY;
				}
			}

			public Rectangle RelativeRect
			{
				get
				{
					return this.relativeRect;
				}
			}


			public UltraGridColumn Column
			{
				get
				{
					if (this.header == null)
						return null;
					return this.header.Column;
				}
			}

			public DocumentHeaderInfoType DocumentHeaderInfoType
			{
				get
				{
					return this.documentColumnInfoType;
				}
			}

			public ILayoutItem LayoutItem
			{
				get
				{
					return this.layoutItem;
				}
			}

			/// <summary>
			/// For "Summary" type objects, returns a HeaderBase object.
			/// </summary>
			public HeaderBase Header
			{
				get
				{
					return this.header;
				}
			}
			
			#region IComparable<DocumentHeaderInfo> Members

			/// <summary>
			/// Sorts by row first, then by column, so enumerating the list walks placeholders in
			/// reading order.
			/// </summary>
			public int CompareTo(DocumentHeaderInfo other)
			{
				if (this.OriginY != other.OriginY)
				{
					int originY = this.OriginY;
					return originY.CompareTo(other.OriginY);
				}

				if (this.OriginX != other.originX)
				{
					int originX = this.OriginX;
					return originX.CompareTo(other.originX);
				}

				// if we make it here then both the X and the Y origin are the same...  
				// this occurs when we have a placeholder that is spanning multiple cells 
				// because rows are spanning multiple cells.  so we need to sort by the header
				if (this.header == null || other.header == null)
					return 0;
				
				int position = this.Header.VisiblePosition;
				return position.CompareTo(other.Header.VisiblePosition);
			}

			#endregion
		}

		/// <summary>
		/// Class used to store data about the rows and placeholders in a particular book/sheet/island/band/printarea.
		/// This implements IEnumerable so if you simply need an ordered list of documentColumnInfos, you can foreach 
		/// on the DocumentBandInfo itself.
		/// 
		/// We store Header,Summary,and ColumnsInfo in the same class since we want the HeaderBase and SummaryColumnInfo 
		/// to mimic UltraGridColumn as much as possible.  
		/// </summary>
		internal class DocumentBandInfo: List<DocumentHeaderInfo>
		{
			private int[] colDims;
			private int[] headerRowDims;
			private UltraGridBand band;

			private int bandWidth;

			private List<UltraGridGroup> groupList;
			private GroupSortComparer groupSortComparer;
			private PlaceholderType placeholderType;
			private int? groupByConnectorsExtent = null;

			public DocumentBandInfo( UltraGridBand band, PlaceholderType placeholderType )
			{
				this.band = band;
				this.placeholderType = placeholderType;
			}

			/// <summary>
			/// Must run after all entries have been added. It computes the width, sorts the entries
			/// row-major, and snapshots the visible groups; entries added afterwards stay unsorted.
			/// </summary>
			public void  InitializeDims( int[] colDims, int[] headerRowDims )
			{
				this.colDims = colDims;
				this.headerRowDims = headerRowDims;

				this.CalculateBandWidth();

				this.Sort();

				BuildGroupList();
			}

			private void BuildGroupList()
			{
				this.groupList = new List<UltraGridGroup>(this.band.Groups.Count);
				foreach(UltraGridGroup group in this.band.Groups)
				{
					if (group.Hidden == false)
						this.groupList.Add(group);
				}

				this.groupList.Sort(this.MyGroupSortComparer);
			}

			private void CalculateBandWidth()
			{
				this.bandWidth= this.band.GetExtent(BandOrigin.RowCellArea);
				this.bandWidth= this.bandWidth+ this.GroupByConnectorsExtent;
			}

			public int[] ColDims
			{
				get
				{
					return this.colDims;
				}
			}

			public int[] HeaderRowDims
			{
				get
				{
					return this.headerRowDims;
				}
			}

			public UltraGridBand Band
			{
				get
				{
					return this.band;
				}
			}

			public int BandWidth
			{
				get
				{
					return this.bandWidth;
				}
			}

			public bool HasGroups
			{
				get
				{
					if (groupList == null)
						return false;
					return groupList.Count > 0;
				}
			}

			public List<UltraGridGroup> GroupList
			{
				get
				{
					return this.groupList;
				}
				set
				{
					this.groupList= value;
				}
			}
			private GroupSortComparer MyGroupSortComparer
			{
				get
				{
					if (groupSortComparer == null)
						groupSortComparer = new GroupSortComparer();
					return groupSortComparer;
				}
			}

			/// <summary>
			/// Width is the distance between the column edges at the start and end of the span. For
			/// example, colDims {0,40,90,150} with OriginX 1 and SpanX 2 gives 150 - 40 = 110. This
			/// assumes colDims has been set by InitializeDims.
			/// </summary>
			public int GetColumnWidth(DocumentHeaderInfo documentColumnInfo)
			{
				if (documentColumnInfo == null)
					return 0;
				
				int leftDim = this.colDims[documentColumnInfo.OriginX];
				int rightDim = this.colDims[documentColumnInfo.OriginX + documentColumnInfo.SpanX];

				return rightDim - leftDim;
			}

			public int GroupByConnectorsExtent
			{
				get
				{
					// Computed once, on first use, and cached. Only column-header infos whose
					// header placement isn't OncePerGroupedRowIsland add the group-by connector
					// extent.
					if (groupByConnectorsExtent == null)
					{
						// this only matters if we're in HeaderPlacement.FirstBandOnly
						if (this.placeholderType == PlaceholderType.ColumnHeaders &&
							this.band.HeaderPlacementResolved != HeaderPlacement.OncePerGroupedRowIsland)
						{
							groupByConnectorsExtent = this.band.CalcGroupByConnectorsExtent();
						}
						else
						{
							groupByConnectorsExtent = 0;
						}
					}
					return groupByConnectorsExtent.Value;
				}
			}

			#region GroupSortComparer
			private class GroupSortComparer : IComparer<UltraGridGroup>
			{
				#region IComparer<UltraGridGroup>  Members

				int IComparer<UltraGridGroup>.Compare(UltraGridGroup x, UltraGridGroup y)
				{
					int xPosition = x.Header.VisiblePosition;
					return xPosition.CompareTo(y.Header.VisiblePosition);
				}
				#endregion
			}
			#endregion
		}

		/////////////////////////////////////////////////////////////////////////////////////////

		/// <summary>
		///  Specifies the type of PlaceHolder when asking for DocumentInfoBase
		/// </summary>
		internal enum PlaceholderType
		{
			/// <summary>
			/// For Column Headers
			/// </summary>
			ColumnHeaders,

			/// <summary>
			/// For Grid Rows
			/// </summary>
			Values,

			/// <summary>
			/// For Summaries
			/// </summary>
			Summaries
		}

		#region Data members
		private Hashtable columnHeaderGridBagLayoutManagersTable;
		private Hashtable valuesGridBagLayoutManagersTable;
		private Hashtable summariesGridBagLayoutManagersTable;

		private CacheType cacheType;
		#endregion  // Data members

		/// <summary>
		/// Constructor.
		/// </summary>
		internal GridExportCache(CacheType cacheType)
		{
			this.cacheType = cacheType;
		}

		#region Table Properties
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

		private UltraGridLayout exportLayout;

		public UltraGridLayout Layout
		{
			get { return exportLayout; }
			set 
			{
				exportLayout = value; 
			}
		}

		private Dictionary<UltraGridBand, DocumentBandInfo> documentBandInfoTable = new Dictionary<UltraGridBand, DocumentBandInfo>(); // columns header 
		private Dictionary<UltraGridBand, DocumentBandInfo> documentBandHeaderInfoTable = new Dictionary<UltraGridBand, DocumentBandInfo>(); // Headers & summaries
		private Dictionary<UltraGridBand, DocumentBandInfo> documentSummaryInfoTable = new Dictionary<UltraGridBand, DocumentBandInfo>(); // groupby summaries

		// we need a custom equality comparer to compare these keys,
		// since we can ignore the GroupByRowContext when building this dictionary
		//
		private Dictionary<SummaryDisplayAreaContext, DocumentBandInfo> documentSummaryRowInfoTable =
			new Dictionary<SummaryDisplayAreaContext, DocumentBandInfo>(new SummaryDisplayAreaContext.EqualityComparerWithoutGroupByRowContext());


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

		#endregion

		/// <summary>
		/// Clears every cache first, including the layout reference, then rebuilds the per-band
		/// tables. Hidden bands get no entry, so GetDocumentBandInfo would throw
		/// KeyNotFoundException for them.
		/// </summary>
		internal void BuildReportInfoCache(UltraGridLayout layout)
		{
			this.ClearGridBagLayoutManagerCache();
			this.exportLayout = layout;

			// First, build our tables for the various cells and what indexes they are at.
			foreach (UltraGridBand band in layout.Bands)
			{
				BuildReportInfoCache(band);
			}
		}
		
		private void BuildReportInfoCache(UltraGridBand band)
		{
			if (band.Hidden)
				return;
			
			// Row-layout bands are checked before groups, so a row-layout band with groups still
			// uses the grid-bag path.
			if (band.UseRowLayout)
			{
				BuildReportInfoCacheForRowLayoutRow(band);
			}
			else if (band.Groups.Count > 0)
			{
				BuildReportInfoCacheForGroupsAndLevelsRow(band);
			}
			else
			{
				BuildReportInfoCacheForNormalRow(band);
			}
		}

		// builds the report info cache for GroupsAndLevels rows
		private void BuildReportInfoCacheForGroupsAndLevelsRow(UltraGridBand band)
		{
			// Bands with no visible column are skipped, so no tables are stored for them.
			UltraGridColumn visibleColumn = band.GetFirstVisibleCol(null, true);
			if (visibleColumn == null)
				return;

			int groupLevelCount = band.LevelCount;

			List<int> edgeList = new List<int>(band.Columns.Count);
			edgeList.Add(0);

			visibleColumn= visibleColumn.GetRelatedVisibleColumn(VisibleRelation.First);
			

			GroupLevelColumnList[] allGroupLevelInfo = new GroupLevelColumnList[groupLevelCount];
			for (int groupLevelIdx = 0; groupLevelIdx < groupLevelCount; groupLevelIdx++)
			{
				GroupLevelColumnList groupLevelColumnList = new GroupLevelColumnList(band, groupLevelIdx);

				allGroupLevelInfo[groupLevelIdx] = groupLevelColumnList;

				for (int idx = 0; idx < groupLevelColumnList.Count; idx++)
				{
					GroupLevelColumnInfo gInfo = groupLevelColumnList[idx];

					// edgeList holds every distinct right edge from all levels, so columns on
					// different levels share one set of column boundaries.
					if (!edgeList.Contains(gInfo.RightEdge))
					{
						edgeList.Add(gInfo.RightEdge);
					}
				}
			}

			// The edges must be sorted before the index search below, which assumes they rise left
			// to right.
			edgeList.Sort();

			DocumentBandInfo documentBandInfo = new DocumentBandInfo(band, PlaceholderType.Values);
			DocumentBandInfo documentBandHeaderInfo = new DocumentBandInfo(band, PlaceholderType.ColumnHeaders);
			DocumentBandInfo documentSummaryInfo = new DocumentBandInfo(band, PlaceholderType.Summaries);


			for (int groupLevelIdx = 0; groupLevelIdx < allGroupLevelInfo.Length; groupLevelIdx++)
			{
				int curLeftEdge = 0;
				int curLevel = groupLevelIdx;
				int span = 1;

				GroupLevelColumnList groupLevelColumnList = allGroupLevelInfo[groupLevelIdx];

				for (int groupLevelColIdx = 0; groupLevelColIdx < groupLevelColumnList.Count; groupLevelColIdx++)
				{
					GroupLevelColumnInfo gInfo = groupLevelColumnList[groupLevelColIdx];

					int startIndex = curLeftEdge+1;
					int s = startIndex;

					// Walks forward from the current left edge to the index of this column's right
					// edge. The edge is always present because edgeList was built from every
					// RightEdge, but a right edge at or left of curLeftEdge would run past the end
					// of the list.
					while (edgeList[s] != gInfo.RightEdge)
					{
						s++;
					}

					// Width in grid cells is the number of edges crossed. For example, going from
					// edge index 1 to edge index 3 gives width 3 - 1 + 1 = 3; the header then
					// starts at curLeftEdge and ends at index s.
					int width = s- startIndex + 1;

					DocumentHeaderInfo documentHeaderInfo = new DocumentHeaderInfo(gInfo.Column.Header, curLeftEdge, curLevel, width, span, DocumentHeaderInfoType.Cell, null);
					DocumentHeaderInfo documentHeaderHeaderInfo = new DocumentHeaderInfo(gInfo.Column.Header, curLeftEdge, curLevel, width, span, DocumentHeaderInfoType.Header, null);
					DocumentHeaderInfo summaryInfo = new DocumentHeaderInfo(gInfo.Column.Header, curLeftEdge, curLevel, width, span, DocumentHeaderInfoType.Summary, null);

					documentBandInfo.Add(documentHeaderInfo);
					documentBandHeaderInfo.Add(documentHeaderHeaderInfo);
					documentSummaryInfo.Add(summaryInfo);

					// The next column in this level starts at the edge where this one ended.
					curLeftEdge = s;
				}
			}

			int[] colDims = edgeList.ToArray();
			documentBandInfo.InitializeDims(colDims, null);
			documentSummaryInfo.InitializeDims(colDims, null);

			List<int> headerRowDims = new List<int>(band.LevelCount);
			// Integer division gives every level the same height, so any remainder pixels are
			// dropped. For example, a 50-pixel header with 3 levels gives 16-pixel levels, ending
			// at 48. This also divides by zero if LevelCount is 0.
			int levelHeight = band.GetColumnHeaderHeight()/band.LevelCount;
			int bottomDim = 0;
			headerRowDims.Add(bottomDim);
			for (int level = 0; level < band.LevelCount; level++)
			{
				bottomDim += levelHeight;
				headerRowDims.Add(bottomDim);
			}
			documentBandHeaderInfo.InitializeDims(colDims, headerRowDims.ToArray());

			this.documentBandInfoTable[band] =documentBandInfo;
			this.documentBandHeaderInfoTable[band] =documentBandHeaderInfo;
			this.documentSummaryInfoTable[band] =documentSummaryInfo;
		}

		#region GroupLevelColumnList and GroupLevelColumnInfo
		private class GroupLevelColumnList : List<GroupLevelColumnInfo>
		{
			private UltraGridBand band;
			private int level;
			
			internal GroupLevelColumnList(UltraGridBand band, int level)
			{
				this.band = band;
				this.level = level;
				
				BuildList();
			}

			/// <summary>
			/// Computes each column's right edge in pixels for one level, walking the visible
			/// columns in order. The running position continues across groups.
			/// </summary>
			private void BuildList()
			{
				int position = 0;
				UltraGridColumn oneColumn = band.GetFirstVisibleCol(null, true);

				Dictionary<UltraGridGroup, int> groupWidthRemainingTable = new Dictionary<UltraGridGroup, int>(band.Groups.Count);

				foreach (UltraGridGroup group in band.Groups)
				{
					groupWidthRemainingTable[group] = group.Width;
				}

				while (oneColumn != null)
				{
					UltraGridColumn nextColumn = oneColumn.GetRelatedVisibleColumn(VisibleRelation.Next);

					if (oneColumn.Level == this.level)
					{
						// need to calc the right edge position
						UltraGridGroup group = oneColumn.Group;

						// A column followed by another on the same group and level takes its own
						// cell width. The last one in a run takes whatever width is left in the
						// group, so the group's full width is always used.
						if (nextColumn != null &&
							nextColumn.Group == group &&
							nextColumn.Level == oneColumn.Level)
						{
							groupWidthRemainingTable[group] -= oneColumn.CellSizeResolved.Width;
							position += oneColumn.CellSizeResolved.Width;
						}
						else
						{
							position += groupWidthRemainingTable[oneColumn.Group];
						}

						this.Add(new GroupLevelColumnInfo(oneColumn, position));
					}
					oneColumn = nextColumn;
				}
				// Sorted by right edge so columns are listed left to right, matching the edge
				// search in the caller.
				this.Sort();
			}
		}

		private class GroupLevelColumnInfo : IComparable<GroupLevelColumnInfo>
		{
			private UltraGridColumn column;
			private int rightEdge;

			public GroupLevelColumnInfo(UltraGridColumn column, int rightEdge)
			{
				this.column = column;
				this.rightEdge = rightEdge;
			}

			public UltraGridColumn Column
			{
				get { return this.column; }
			}

			public int RightEdge
			{
				get { return this.rightEdge; }
			}

			#region IComparable<GroupLevelColumnInfo> Members

			public int CompareTo(GroupLevelColumnInfo other)
			{
				int rightEdge = this.RightEdge;
				return rightEdge.CompareTo(other.RightEdge);
			}

			#endregion
		}
		#endregion // GroupLevelColumnList and GroupLevelColumnInfo

		// builds the report info cache for rowlayout rows
		private void BuildReportInfoCacheForRowLayoutRow(UltraGridBand band)
		{
			GridBagLayoutManager gridBagLayoutManager = this.GetCachedGridBagLayoutManager(band, PlaceholderType.Values);
			GridBagLayoutItemDimensionsCollection itemDimsCollection = this.GetLayoutItemDimensions(band, PlaceholderType.Values);

			DocumentBandInfo documentBandInfo = new DocumentBandInfo(band, PlaceholderType.Values);

			foreach (ILayoutItem item in itemDimsCollection)
			{
				DocumentHeaderInfoType type;
				if (item is UltraGridColumn)
					type = GridExportCache.DocumentHeaderInfoType.Cell;
				else if (item is HeaderBase)
					type = GridExportCache.DocumentHeaderInfoType.Header;
				else
					type = GridExportCache.DocumentHeaderInfoType.Cell;

				HeaderBase header = RowLayoutColumnInfo.GetHeaderFromLayoutItem(item);
				GridBagConstraint itemConstraint = gridBagLayoutManager.LayoutItems.GetConstraint(item) as GridBagConstraint;

				DocumentHeaderInfo documentColumnInfo = new DocumentHeaderInfo(header,
					itemConstraint.OriginX, 
					itemConstraint.OriginY, 
					itemConstraint.SpanX, 
					itemConstraint.SpanY, 
					type,
					item);

				documentBandInfo.Add(documentColumnInfo);
			}

			int rowCount = itemDimsCollection.RowDims.Length - 1;
			int colCount = itemDimsCollection.ColumnDims.Length - 1;

			FillInBlanks(documentBandInfo, colCount, rowCount);

			documentBandInfo.InitializeDims(itemDimsCollection.ColumnDims, null);

			this.documentBandInfoTable[band] = documentBandInfo;

			// Separate header tables exist only for Separate label style with visible headers.
			// Otherwise documentBandHeaderInfoTable has no entry for this band.
			if (band.RowLayoutLabelStyle == RowLayoutLabelStyle.Separate &&
				band.ColHeadersVisible)
			{
				gridBagLayoutManager = this.GetCachedGridBagLayoutManager(band, PlaceholderType.ColumnHeaders);
				itemDimsCollection = this.GetLayoutItemDimensions(band, PlaceholderType.ColumnHeaders);

				documentBandInfo = new DocumentBandInfo(band, PlaceholderType.ColumnHeaders);

				foreach (ILayoutItem item in itemDimsCollection)
				{
					HeaderBase header = RowLayoutColumnInfo.GetHeaderFromLayoutItem(item);
					GridBagConstraint itemConstraint = gridBagLayoutManager.LayoutItems.GetConstraint(item) as GridBagConstraint;

					DocumentHeaderInfo documentColumnInfo = new DocumentHeaderInfo(header,
						itemConstraint.OriginX,
						itemConstraint.OriginY,
						itemConstraint.SpanX,
						itemConstraint.SpanY,
						GridExportCache.DocumentHeaderInfoType.Header,
						item);

					documentBandInfo.Add(documentColumnInfo);
				}

				rowCount = itemDimsCollection.RowDims.Length - 1;
				colCount = itemDimsCollection.ColumnDims.Length - 1;

				FillInBlanks(documentBandInfo, colCount, rowCount);

				documentBandInfo.InitializeDims(itemDimsCollection.ColumnDims, itemDimsCollection.RowDims);

				this.documentBandHeaderInfoTable[band] = documentBandInfo;
			}
		}

		// builds the report info cache for "normal" rows,
		// i.e. non groupsandlevels and non rowlayout
		//
		private void BuildReportInfoCacheForNormalRow(UltraGridBand band)
		{
			UltraGridColumn visibleColumn = band.GetFirstVisibleCol(null, true);

			List<int> colDims = new List<int>(band.Columns.Count);
			colDims.Add(0);

			int sharedLeftDimension = 0; 
			
			DocumentBandInfo documentBandInfo = new DocumentBandInfo(band, PlaceholderType.Values);
			DocumentBandInfo documentBandHeaderInfo = new DocumentBandInfo(band, PlaceholderType.ColumnHeaders);
			DocumentBandInfo documentSummaryInfo = new DocumentBandInfo(band, PlaceholderType.Summaries);

			int[] dims = null;

			// With no visible columns, the value and summary infos are never given dims, and the
			// header info gets null colDims.
			if (visibleColumn != null)
			{
				visibleColumn = visibleColumn.GetRelatedVisibleColumn(VisibleRelation.First);


				int columnCount = 0;
				do
				{
					DocumentHeaderInfo documentHeaderInfo = new DocumentHeaderInfo(visibleColumn.Header, columnCount, 0, 1, 1, DocumentHeaderInfoType.Cell, null);
					DocumentHeaderInfo documentHeaderHeaderInfo = new DocumentHeaderInfo(visibleColumn.Header, columnCount, 0, 1, 1, DocumentHeaderInfoType.Header, null);
					DocumentHeaderInfo summaryInfo = new DocumentHeaderInfo(visibleColumn.Header, columnCount, 0, 1, 1, DocumentHeaderInfoType.Summary, null);

					sharedLeftDimension += visibleColumn.CellSizeResolved.Width;
					colDims.Add(sharedLeftDimension);

					documentBandInfo.Add(documentHeaderInfo);
					documentBandHeaderInfo.Add(documentHeaderHeaderInfo);
					documentSummaryInfo.Add(summaryInfo);

					visibleColumn = visibleColumn.GetRelatedVisibleColumn(VisibleRelation.Next);
					columnCount++;
				}
				while (visibleColumn != null);

				dims = colDims.ToArray();
				documentBandInfo.InitializeDims(dims, null);
				documentSummaryInfo.InitializeDims(dims, null);
			}
		
			// Non-grouped bands have a single header row spanning the full header height.
			int[] headerRowDims = new int[] { 0, band.GetColumnHeaderHeight() };
			documentBandHeaderInfo.InitializeDims( dims, headerRowDims);


			this.documentBandInfoTable[band] = documentBandInfo;
			this.documentBandHeaderInfoTable[band] = documentBandHeaderInfo;
			this.documentSummaryInfoTable[band] = documentSummaryInfo;
		}


		// builds the report info cache for summary rows in a rowlayout band.
		// 
		private void BuildReportInfoCacheForRowLayoutSummaryRow(UltraGridSummaryRow summaryRow)
		{
			UltraGridBand band = summaryRow.Band;

			IGridDesignInfo gridDesignInfo = band.Layout.Grid;

			GridBagLayoutManager layoutManager = gridDesignInfo.GetSummaryRowLayoutManager(summaryRow);

			GridBagLayoutManager compressedLayoutManager = 
				GetCompressedGridBagLayoutManager(layoutManager, GridExportCache.PlaceholderType.Summaries);

			int bandWidth = band.GetExtent(BandOrigin.RowCellArea);

			GridBagLayoutItemDimensionsCollection itemDimsCollection = GetLayoutItemDimensions(compressedLayoutManager, bandWidth);

			DocumentBandInfo documentBandInfo = new DocumentBandInfo(band, PlaceholderType.Summaries);

			foreach (ILayoutItem item in itemDimsCollection)
			{
				DocumentHeaderInfoType type;
				if (item is HeaderBase)
					type = GridExportCache.DocumentHeaderInfoType.Header;
				else
					type = GridExportCache.DocumentHeaderInfoType.Summary;

				HeaderBase header = RowLayoutColumnInfo.GetHeaderFromLayoutItem(item);
				GridBagConstraint itemConstraint = compressedLayoutManager.LayoutItems.GetConstraint(item) as GridBagConstraint;

				DocumentHeaderInfo documentColumnInfo = new DocumentHeaderInfo(header,
					itemConstraint.OriginX,
					itemConstraint.OriginY,
					itemConstraint.SpanX,
					itemConstraint.SpanY,
					type,
					item);

				documentBandInfo.Add(documentColumnInfo);
			}

			int rowCount = itemDimsCollection.RowDims.Length - 1;
			int colCount = itemDimsCollection.ColumnDims.Length - 1;

			FillInBlanks(documentBandInfo, colCount, rowCount);

			documentBandInfo.InitializeDims(itemDimsCollection.ColumnDims, null);


			// use the passed in summaryRow as our key
			this.documentSummaryRowInfoTable[summaryRow.SummaryDisplayAreaContext] = documentBandInfo;
		}

		// We need to fill in holes since header placeholders that span multiple cells 
		// may or may not have entries for every cell it spans.  Later when we set height 
		// and width for each cell we need to know:
		// 1) where we have row-spanning placeholders
		// 2) where we have nonspanning but blank placeholders
		//
		// We are fairly guaranteed to get every row, but are not guaranteed to get 
		// a value for each cell.
		//
		private void FillInBlanks(DocumentBandInfo documentBandInfo, int colCount, int rowCount)
		{
			// Marks every cell covered by an existing placeholder. An origin plus span beyond
			// colCount or rowCount would throw IndexOutOfRangeException here.
			bool[,] aCellIsSet = new bool[colCount, rowCount];
			foreach (DocumentHeaderInfo documentHeaderInfo in documentBandInfo)
			{
				int leftX = documentHeaderInfo.OriginX;
				int rightX = documentHeaderInfo.OriginX + documentHeaderInfo.SpanX;
				int topY = documentHeaderInfo.OriginY;
				int bottomY = documentHeaderInfo.OriginY + documentHeaderInfo.SpanY;

				for (int x = leftX; x < rightX; x++)
				{
					for (int y = topY; y < bottomY; y++)
					{
						aCellIsSet[x, y] = true;
					}
				}
			}

			for (int x = 0; x < colCount; x++)
			{
				for (int y = 0; y < rowCount; y++)
				{
					// Each uncovered cell gets a 1x1 Blank entry, so every grid cell ends up owned
					// by exactly one entry or covered by a span.
					if (!aCellIsSet[x, y])
					{
						// need to create an 'empty' spot
						DocumentHeaderInfo documentHeaderInfo = new DocumentHeaderInfo(
							null,
							x,
							y,
							1,
							1,
							GridExportCache.DocumentHeaderInfoType.Blank,
							null);

						documentBandInfo.Add(documentHeaderInfo);
					}
				}
			}
		}

		/// <summary>
		/// For normal bands, returns a DocumentBandInfo as indicated by the PlaceholderType.
		/// </summary>
		public DocumentBandInfo GetDocumentBandInfo(UltraGridBand band, PlaceholderType placeHolderType)
		{
			// Indexing the dictionary directly throws KeyNotFoundException for bands that
			// BuildReportInfoCache skipped or stored no entry for.
			switch( placeHolderType )
			{
				case PlaceholderType.ColumnHeaders:
					return this.documentBandHeaderInfoTable[band];
				case PlaceholderType.Values:
					return this.documentBandInfoTable[band];
				case PlaceholderType.Summaries:
					return this.documentSummaryInfoTable[band];
				default:
					return this.documentBandInfoTable[band];
			}
		}

		/// <summary>
		/// For normal bands, ignores the passed in rows and returns all of the placeholders for the 
		/// different parts of the island.  Note that since the passed in band could be a band above
		/// a particular grouped by row island, it doesn't actually use the passed rows. 
		/// 
		/// For rowlayout bands, returns only the placeholders for the passed in rows' parallel summary row,
		/// ignoring the placeholders for the value and header places.
		/// 
		/// </summary>
		public DocumentBandInfo GetDocumentBandInfo(UltraGridSummaryRow summaryRow)
		{
			UltraGridBand band = summaryRow.Band;

			// Bands without a row layout share one summaries info per band (as GridExportCache.2.cs
			// has it). Row layout bands are built lazily, keyed by display-area context while ignoring
			// GroupByRowContext.
			if (!band.UseRowLayout)
			{
				return this.GetDocumentBandInfo(band, PlaceholderType.Summaries);
			}
			
			// for rowlayout grids we need to be able to get different DocumentBandInfos
			// based on the summaryRow -- particularly the GroupByRowContext (for rowlayout
			// summary rows, that's the key information)

			DocumentBandInfo documentBandInfo;
			bool found = this.documentSummaryRowInfoTable.TryGetValue(summaryRow.SummaryDisplayAreaContext, out documentBandInfo);

			if (found)
				return documentBandInfo;

			this.BuildReportInfoCacheForRowLayoutSummaryRow(summaryRow);
			
			// Looked up again after building, because the builder stores its result instead of
			// returning it.
			found = this.documentSummaryRowInfoTable.TryGetValue(summaryRow.SummaryDisplayAreaContext, out documentBandInfo);
			
			if (found)
				return documentBandInfo;

			return null;
		}

		private GridBagLayoutItemDimensionsCollection GetLayoutItemDimensions(UltraGridBand band, PlaceholderType placeholderType)
		{
			GridBagLayoutManager gridBagLayoutManager = this.GetCachedGridBagLayoutManager(band, placeholderType);

			int bandWidth = band.GetExtent(BandOrigin.RowCellArea);

			return this.GetLayoutItemDimensions(gridBagLayoutManager, bandWidth);
		}

		private GridBagLayoutItemDimensionsCollection GetLayoutItemDimensions(GridBagLayoutManager gridBagLayoutManager, int bandWidth)
		{
			// The band height is the sum of the manager's row heights; the width comes from the
			// caller.
			int bandHeight = 0;
			int[] rowHeights = gridBagLayoutManager.RowHeights;
			for (int i = 0; i < rowHeights.Length; i++)
			{
				int rowHeight = rowHeights[i];
				bandHeight += rowHeight;
			}

			Size bandSize = new Size(bandWidth, bandHeight);

			return this.GetLayoutItemDimensions(gridBagLayoutManager, bandSize);
		}

		private GridBagLayoutItemDimensionsCollection GetLayoutItemDimensions(UltraGridRow row)
		{
			UltraGridBand bandOfRow = row.Band;
			
			int bandWidth = bandOfRow.GetExtent(BandOrigin.RowCellArea);
			int bandHeight = row.Height;

			Size bandSize = new Size(bandWidth, bandHeight);
			GridBagLayoutManager gridBagLayoutManager = this.GetGridBagLayoutManager(row);
			
			return this.GetLayoutItemDimensions(gridBagLayoutManager, bandSize);
		}

		private GridBagLayoutItemDimensionsCollection GetLayoutItemDimensions(GridBagLayoutManager gridBagLayoutManager, Size rowSize)
		{
			return gridBagLayoutManager.GetLayoutItemDimensions(new LayoutContainerCalcSize(rowSize), null);
		}


		// Given an UltraGridRow, returns an array of integers representing the graduated spots
		// of the edges of the x axis of that island.
		internal int[] GetRowDimsForRow(UltraGridRow row)
		{
			UltraGridBand band = row.Band;

			GridBagLayoutItemDimensionsCollection gridBagLayoutItemDimensionsCollection;

			if (band.UseRowLayout)
			{
				gridBagLayoutItemDimensionsCollection = this.GetLayoutItemDimensions(row);
				return gridBagLayoutItemDimensionsCollection.RowDims;
			}


			if (band.Groups.Count > 0)
			{
				List<int> rowDims = new List<int>(band.LevelCount);

				// Each level gets an equal integer share of the row height, as with header levels.
				int levelHeight = row.Height / band.LevelCount;

				int bottomDim = 0;

				rowDims.Add(bottomDim);

				for (int level = 0; level < band.LevelCount; level++)
				{
					bottomDim += levelHeight;
					rowDims.Add(bottomDim);
				}


				return rowDims.ToArray();
			}

			if (row.IsSummaryRow)
			{
				UltraGridSummaryRow summaryRow = (UltraGridSummaryRow)row;

				SummaryValuesCollection sValues = summaryRow.ParentCollection.SummaryValues;

				// Summary rows use the fixed footer area height rather than the row height.
				int height = sValues.GetFixedFooterAreaHeight(summaryRow);

				return new int[] { 0, height };
			}

			return new int[] { 0, row.Height };
		}


		// Given an UltraGridHeader, returns an array of integers representing the graduated spots
		// of the edges of the x axis of that island.
		internal int[] GetRowDimsForHeader(UltraGridBand band)
		{
			if (band.UseRowLayout)
			{
				GridBagLayoutItemDimensionsCollection gridBagLayoutItemDimensionsCollection = this.GetLayoutItemDimensions(band, PlaceholderType.ColumnHeaders);
				return gridBagLayoutItemDimensionsCollection.RowDims;
			}


			DocumentBandInfo documentBandInfo= GetDocumentBandInfo(band, PlaceholderType.ColumnHeaders);

			return documentBandInfo.HeaderRowDims;
		}

		/// <summary>
		/// Clears the cache tables, so we can build a new
		/// Cache for printing
		/// </summary>
		internal void ClearGridBagLayoutManagerCache()
		{
			this.columnHeaderGridBagLayoutManagersTable = null;
			this.valuesGridBagLayoutManagersTable = null;
			this.summariesGridBagLayoutManagersTable = null;

            this.documentBandInfoTable.Clear();
            this.documentBandHeaderInfoTable.Clear();
            this.documentSummaryInfoTable.Clear();
            this.documentSummaryRowInfoTable.Clear();

			// The island header table is created lazily, so it may still be null here.
			if ( this.rowIslandsWithHeaders != null )
				this.rowIslandsWithHeaders.Clear();

            this.exportLayout = null;
		}
		
		// Given the placeholderType, get or create a cached
		// GridBagLayoutManager for this band
		internal GridBagLayoutManager GetCachedGridBagLayoutManager(
			UltraGridBand						band,
			PlaceholderType						placeholderType)
		{
			Hashtable table = null;

			switch (placeholderType)
			{
				case PlaceholderType.ColumnHeaders:
					table = this.ColumnHeaderGridBagLayoutManagersTable;
					break;

				case PlaceholderType.Values:
					table = this.ValuesGridBagLayoutManagersTable;
					break;

				case PlaceholderType.Summaries:
					table = this.SummariesGridBagLayoutManagersTable;
					break;

				default:
					throw new Exception("Internal: Unknown GridExportCache.PlaceholderType");
			}

			// Managers are cached per band and placeholder type. A null entry is rebuilt and
			// stored, so each band's compression runs once until the cache is cleared.
			GridBagLayoutManager gridBagLayoutManager = 
				table[ band ] as GridBagLayoutManager;

			if ( gridBagLayoutManager == null )
			{
				gridBagLayoutManager = this.GetGridBagLayoutManager(band, placeholderType);
				table[band] = gridBagLayoutManager;
			}

			return gridBagLayoutManager;
		}

		internal GridBagLayoutManager GetCachedGridBagLayoutManager(UltraGridSummaryRow summaryRow)
		{
			// Summary rows share the summaries table with bands, keyed by the row object itself.
			Hashtable table = this.SummariesGridBagLayoutManagersTable;

			GridBagLayoutManager gridBagLayoutManager =
				table[summaryRow] as GridBagLayoutManager;

			if (gridBagLayoutManager == null)
			{
				gridBagLayoutManager = GetGridBagLayoutManager(summaryRow);
				table[summaryRow] = gridBagLayoutManager;
			}

			return gridBagLayoutManager;
		}


		/// <summary>
		/// Given an UltraGridBand, and a placeholderType ("Headers", "Rows" or "Summaries"), 
		/// return the appropriate GridBagLayoutManager. 
		/// </summary>
		internal GridBagLayoutManager GetGridBagLayoutManager(UltraGridBand band, PlaceholderType placeholderType)
		{
			IGridDesignInfo gridDesignInfo = band.Layout.Grid;

			GridBagLayoutManager gridBagLayoutManager = null;

			switch (placeholderType)
			{
				// Get the GridBagLayoutManager that represents one 
				// instance of the HeaderArea
				case PlaceholderType.ColumnHeaders:

					// With WithCellData labels, headers live in the cell area, so the cell-area
					// manager is used.
					switch (band.RowLayoutLabelStyle)
					{
						case RowLayoutLabelStyle.Separate:
							gridBagLayoutManager = gridDesignInfo.GetHeaderAreaGridBagLayoutManager(band);
							break;

						case RowLayoutLabelStyle.WithCellData:
							gridBagLayoutManager = gridDesignInfo.GetCellAreaGridBagLayoutManager(band);
							break;

						default:
							throw new Exception("Internal: RowLayoutLabelStyle" );
					}
					break;

				// Get the GridBagLayoutManager that represents one 
				// instance of the CellArea
				case PlaceholderType.Values:
					gridBagLayoutManager = gridDesignInfo.GetCellAreaGridBagLayoutManager(band);
					break;

				// Get the GridBagLayoutManager that represents one 
				// instance of the SummaryArea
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
		/// Given an UltraGridRow, return that row's gridbaglayoutmanager.  This does not get a cloned
		/// layoutmanager -- it uses the one from that row's grid (i.e. printdocument or export layout).
		/// </summary>
		/// <param name="row">An UltraGridRow</param>
		internal GridBagLayoutManager GetGridBagLayoutManager(UltraGridRow row)
		{
			UltraGridBand band = row.Band;
			IGridDesignInfo gridDesignInfo = band.Layout.Grid;

			GridBagLayoutManager gridBagLayoutManager = null;

			// Get the GridBagLayoutManager that represents one 
			// instance of the CellArea
			gridBagLayoutManager = gridDesignInfo.GetCellAreaGridBagLayoutManager(row);

			gridBagLayoutManager = this.GetCompressedGridBagLayoutManager(gridBagLayoutManager, GridExportCache.PlaceholderType.Values);

			return gridBagLayoutManager;
		}

		/// <summary>
		/// Given a UltraGridSummaryRow, return that row's gridbaglayoutmanager.  This does not get a cloned
		/// layoutmanager -- it uses the one from that row's grid (i.e. printdocument or export layout).
		/// </summary>
		/// <param name="summaryRow">An UltraGridSummaryRow</param>
		internal GridBagLayoutManager GetGridBagLayoutManager(UltraGridSummaryRow summaryRow)
		{
			UltraGridBand band = summaryRow.Band;
			IGridDesignInfo gridDesignInfo = band.Layout.Grid;

			GridBagLayoutManager gridBagLayoutManager = null;

			// Get the GridBagLayoutManager that represents one 
			// instance of the summary row
			gridBagLayoutManager = gridDesignInfo.GetSummaryRowLayoutManager(summaryRow);

			gridBagLayoutManager = this.GetCompressedGridBagLayoutManager(gridBagLayoutManager, GridExportCache.PlaceholderType.Summaries);

			return gridBagLayoutManager;
		}

		/// <summary>
		/// Copies every constraint into a new GridBagLayoutManager, then removes zero-height rows
		/// and zero-width columns, shifting origins and shrinking spans so the resulting grid has
		/// no empty tracks. The source manager is never modified. Returns null when given null.
		/// </summary>
		private GridBagLayoutManager GetCompressedGridBagLayoutManager(GridBagLayoutManager gridBagLayoutManager, PlaceholderType placeholderType)
		{
			if (gridBagLayoutManager == null)
				return null;

			// when exporting multiple bands in a layout, islands can be nested.
			// As we recurse the islands, for some reason we get the same layoutmanager for 2 different instances 
			// of the same row.  To work around that, we're going to clone each layout manager before we change it.
			// This is horribly ineffecient, but it's such a rare occurrence that I don't think it's worth the work
			// to come up with a better algorithm.
			Hashtable layoutItemsTable = new Hashtable(gridBagLayoutManager.LayoutItems.Count);
			foreach (ILayoutItem layoutItem in gridBagLayoutManager.LayoutItems)
			{
				IGridBagConstraint constraint = gridBagLayoutManager.LayoutItems.GetConstraint(layoutItem) as IGridBagConstraint;

				// Make a copy of the constraint,
				GridBagConstraint newConstraint = new GridBagConstraint(constraint.OriginX,
																		constraint.OriginY,
																		constraint.SpanX,
																		constraint.SpanY,
																		constraint.WeightX,
																		constraint.WeightY,
																		constraint.Anchor,
																		constraint.Fill,
																		constraint.Insets);
				layoutItemsTable[layoutItem] = newConstraint;
			}

			
			// if this is Excel, we need to have one row/column per underlying value.  
			// We don't want to have to merge columns to get horizontal merged cells.
			// However, for performance, we only want to have isolated cells on the 
			// column and row header lines.  The data lines can have large horizontal spans.
			GridBagLayoutManager newGridBagLayoutManager = new GridBagLayoutManager();
			foreach (ILayoutItem layoutItem in layoutItemsTable.Keys)
			{
				ILayoutItem newLayoutItem = layoutItem;
				Object constraint = layoutItemsTable[layoutItem];

				// For Excel summaries, each item is swapped for its column, or for its header when
				// it is a HeaderBase or no column is found. The resulting layout is therefore
				// keyed by column or header objects rather than by the original items.
				if ( this.cacheType == CacheType.Excel &&
					 placeholderType == PlaceholderType.Summaries )
				{
					ILayoutItem attemptedColumn = newLayoutItem;
					bool layoutItemIsHeaderBase = (attemptedColumn is HeaderBase) == true;

					if (layoutItemIsHeaderBase == false)
						newLayoutItem = RowLayoutColumnInfo.GetColumnFromLayoutItem(attemptedColumn);

					if (newLayoutItem == null || layoutItemIsHeaderBase == true)
						newLayoutItem = RowLayoutColumnInfo.GetHeaderFromLayoutItem(attemptedColumn);
				}

				newGridBagLayoutManager.LayoutItems.Add(newLayoutItem, constraint);
			}
			

			int y = 0;
			newGridBagLayoutManager.InvalidateLayout();

			// compact the layout to get rid of any cells in the Y direction with no height
			// we need to phyically remove then and recalculate the origins of all cell boundaries,
			// and recalculate the origins of all constraints
			while (y < newGridBagLayoutManager.RowHeights.Length && newGridBagLayoutManager.RowHeights.Length > 1)
			{
				int rowHeight = newGridBagLayoutManager.RowHeights[y];

				if (rowHeight == 0)
				{
					ArrayList itemsToRemove = null;
					foreach (ILayoutItem layoutItem in newGridBagLayoutManager.LayoutItems)
					{
						GridBagConstraint constraint = newGridBagLayoutManager.LayoutItems.GetConstraint(layoutItem) as GridBagConstraint;

						// if it overlaps this row, we need to adjust its span in the correct direction
						if (constraint.OriginY <= y && y < constraint.OriginY + constraint.SpanY)
						{
							constraint.SpanY--;
						}

						// if its span is 0, add it to a list so we can remove it from the manager's collection
						if (constraint.SpanY == 0)
						{
							if (itemsToRemove == null)
								itemsToRemove = new ArrayList();
							itemsToRemove.Add(layoutItem);
						}
					}

					// adjust it's origin in the correct direction for all items after this row
					foreach (ILayoutItem layoutItem in newGridBagLayoutManager.LayoutItems)
					{
						GridBagConstraint constraint = newGridBagLayoutManager.LayoutItems.GetConstraint(layoutItem) as GridBagConstraint;
						if (constraint.OriginY > y)
							constraint.OriginY--;
					}

					if (itemsToRemove != null)
					{
						while (itemsToRemove.Count > 0)
						{
							newGridBagLayoutManager.LayoutItems.Remove(itemsToRemove[0] as ILayoutItem);
							itemsToRemove.Remove(itemsToRemove[0]);
						}
						itemsToRemove = null;
					}

					// do a layout to clear out the cached rowdims
					newGridBagLayoutManager.InvalidateLayout();
				}
				else
					y++;
			}

			// the same for columns
			int x = 0;
			newGridBagLayoutManager.InvalidateLayout();
			// Same compaction for columns, without the single-track guard, so every zero-width
			// column is removed.
			while (x < newGridBagLayoutManager.ColumnWidths.Length)
			{
				int columnWidth = newGridBagLayoutManager.ColumnWidths[x];
				if (columnWidth == 0)
				{
					bool itemsChanged = false;
					ArrayList itemsToDelete = new ArrayList();
	
					foreach (ILayoutItem layoutItem in newGridBagLayoutManager.LayoutItems)
					{
						GridBagConstraint constraint = newGridBagLayoutManager.LayoutItems.GetConstraint(layoutItem) as GridBagConstraint;

						// if it overlaps this row, we need to adjust its span in the correct direction
						if (constraint.OriginX <= x && x < constraint.OriginX + constraint.SpanX)
						{
							constraint.SpanX--;
							itemsChanged = true;

							// The Contains check keeps an item from being queued twice for
							// removal.
							if (constraint.SpanX == 0 && !itemsToDelete.Contains(layoutItem) )
								itemsToDelete.Add(layoutItem);
						}
					}

					foreach (ILayoutItem layoutItem in itemsToDelete)
					{
						newGridBagLayoutManager.LayoutItems.Remove(layoutItem);
					}

					foreach (ILayoutItem layoutItem in newGridBagLayoutManager.LayoutItems)
					{
						GridBagConstraint constraint = newGridBagLayoutManager.LayoutItems.GetConstraint(layoutItem) as GridBagConstraint;

						// adjust it's origin in the correct direction for all items after this row
						if (constraint.OriginX > x)
						{
							constraint.OriginX--;
							itemsChanged = true;
						}
					}

					// x is only advanced when nothing changed. Otherwise the layout is recomputed
					// and the same index is checked again, because the next column has shifted
					// into it.
					if (itemsChanged)
						newGridBagLayoutManager.InvalidateLayout(); // do a layout to clear out the cached rowdims
					else
						x++;
				}
				else
					x++;
			}

			return newGridBagLayoutManager;
		}

		#region Image Handling - GetImageRendererImage

		internal static Image GetImageRendererImage(UltraGridRow gridRow, UltraGridColumn gridColumn, object exportValue)
		{

			EmbeddableImageRenderer imageRenderer = gridRow.GetEditorResolved(gridColumn) as EmbeddableImageRenderer;
			if (imageRenderer == null)
				return null;

			EmbeddableEditorOwnerBase editorOwner;
			Object ownerContext;
			// The owner context passed to the renderer is the row itself.
			GridExportCache.GetOwnerInfo(gridRow, gridColumn, out editorOwner, out ownerContext);

			System.IO.Stream unused;
			bool unused2;
			return imageRenderer.GetImage(exportValue, editorOwner, ownerContext, out unused, out unused2);
		}

		#endregion // Image Handling - GetImageRendererImage

		#region GetOwnerInfo

		internal static void GetOwnerInfo(UltraGridRow gridRow, UltraGridColumn gridColumn,
			out EmbeddableEditorOwnerBase editorOwner, out Object ownerContext)
		{
			IGridDesignInfo designInfo = gridRow.Band.Layout.Grid;
			editorOwner = designInfo.GetEditorOwner(gridRow, gridColumn);
			ownerContext = gridRow;
		}

		#endregion GetOwnerInfo

		#region ImplIDisposable
		public void Dispose()
		{
			this.ClearGridBagLayoutManagerCache();
		}
		#endregion Implidisposable

		/// <summary>
		/// Specifies whether this band has currently printed a header for a row island.  Note that since the 
		/// collection passed in should be a particular row island's collection, that when using this with 
		/// .Document, where we should only be printing one header per island, there's really only one item
		/// in the table at any given time.
		/// </summary>
		internal bool DoesIslandHaveHeader(RowsCollection rows)
		{
			if (this.rowIslandsWithHeaders == null)
				this.rowIslandsWithHeaders = new Dictionary<RowsCollection, bool>();
			else
			{
				bool hasHeader = false;
				bool found = this.rowIslandsWithHeaders.TryGetValue(rows, out hasHeader);

				if (found && hasHeader)
					return true;
			}

			this.rowIslandsWithHeaders[rows] = true;
			return false;
		}

		private Dictionary<RowsCollection, bool> rowIslandsWithHeaders;

	}
}
