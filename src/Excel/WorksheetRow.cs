namespace Infragistics.Excel
{
	using System;
	using Infragistics.Excel.Serialization;
	using Infragistics.Shared;
	using System.Runtime.InteropServices;
	using System.Diagnostics;


	/// <summary>
	/// Represents a single row within a worksheet
	/// </summary>
	[DebuggerDisplay("Row: Index - {Index}")]
	[ComVisible(true)]
	public class WorksheetRow : RowColumnBase
	{
		private WorksheetCellCollection cells;

		/// <summary>
		/// -1 means no height has been set yet; the setter clamps negatives to 0, so -1 only exists
		/// before the first assignment.
		/// </summary>
		private short height = -1;
		private bool hasCollapseIndicator;
		private bool hasData;

		private int firstCell;
		private int firstCellInUndefinedTail;
		
		internal WorksheetRow(Worksheet worksheet, int index) : base(worksheet, index)
		{
		}

        #region GridExcelExporter
        // If there is an expansion button on the row we need to export it.
        internal override bool HasDataIgnoreHidden 
        { 
            get
            {
                if (base.HasDataIgnoreHidden)
                    return true;
                // An explicit height counts as row data only when it differs from the worksheet
                // default; the unset -1 never does.
                if (this.height >= 0 && this.height != this.Worksheet.DefaultRowHeight)
                    return true;

                if (this.hasCollapseIndicator)
                    return true;

                return false;
            }
        }

        internal override void VerifyFormatLimits(FormatLimitErrors limitErrors, WorkbookFormat testFormat)
        {
            base.VerifyFormatLimits(limitErrors, testFormat);

            if (this.HasCells)
                this.Cells.VerifyFormatLimits(limitErrors, testFormat);

            // The limit is a count, so the last valid index is one less. For example, a limit of
            // 65536 rows allows indexes up to 65535.
            int maxRowIndex = Workbook.GetMaxRowCount(testFormat) - 1;
            if (maxRowIndex < this.Index)
                limitErrors.AddError(string.Format(SR.GetString("LE_FormatLimitError_MaxRowIndex"), this.Index, maxRowIndex));
        }

        internal void InitSerializationCache(WorkbookSerializationManager serializationManager, WorksheetRow previousRow, WorksheetCellFormatData defaultFormatData, bool defaultRowHidden, ref bool hasShapes)
        {
            // Recomputed on every call, so stale state from an earlier serialization pass is
            // discarded.
            this.hasData = false;

            int previousOutlineLevel = 0;
            bool previousRowHidden = defaultRowHidden;

            // Only the directly preceding row is compared; after a gap, the default hidden state
            // and outline level 0 are used instead.
            if (previousRow != null && previousRow.Index + 1 == this.Index)
            {
                previousOutlineLevel = previousRow.OutlineLevel;
                previousRowHidden = previousRow.Hidden;
            }

            // A row directly below a hidden row with a deeper outline level closes a collapsed
            // group and carries its expand button. Example: previous row hidden at level 2, this
            // row at level 1, so the indicator is set.
            this.hasCollapseIndicator = previousRowHidden && this.OutlineLevel < previousOutlineLevel;

            // Cells are cached against the row's own format when it has one, otherwise against the
            // worksheet default.
            WorksheetCellFormatData adjustedFormatData = defaultFormatData;

            if (this.HasCellFormat == true)
            {
                adjustedFormatData = this.CellFormatInternal.Element;
                serializationManager.AddFormat(adjustedFormatData);
            }

			// Both reset to 0, so a row with no data cells reports 0 for each. A tail of 0 also
			// means no data cell has been seen yet. Example: data cells enumerated at columns 3
			// then 7 give FirstCell 3 and FirstCellInUndefinedTail 8.
			this.firstCellInUndefinedTail = 0;
			this.firstCell = 0;

            if (this.cells != null)
            {
                foreach (WorksheetCell cell in this.cells)
                {
                    cell.InitSerializationCache(serializationManager, adjustedFormatData, defaultFormatData, ref hasShapes);
					
                    if (cell.HasData == true)
                    {
                        this.hasData = true;
					
						// This will allow us to keep track of the first cell and the 
						// last one used. Since we want to base our adjacent calculations
						// on the last used cell.
						if (this.firstCellInUndefinedTail == 0)
							this.firstCell = cell.ColumnIndex;

						this.firstCellInUndefinedTail = cell.ColumnIndex + 1;
                    }
                }
            }

            // Falls back to row-level data (base data, custom height, collapse indicator), so a
            // row without data cells is still written when one of these applies.
            if (this.hasData == false)
                this.hasData = this.HasDataIgnoreHidden;
        }
        #endregion // GridExcelExporter

		internal void OnCurrentFormatChanged()
		{
			// Reading Cells here creates the collection if it did not exist yet.
			this.Cells.OnCurrentFormatChanged();
		}

        #region Properties
            #region Public Properties
                #region Cells

                /// <summary>
                /// Returns the cells in the row.
                /// </summary>
                public WorksheetCellCollection Cells
                {
                    get
                    {
                        // Created on first access; HasCells reads the field directly so a check
                        // never allocates a collection.
                        if (this.cells == null)
                            this.cells = new WorksheetCellCollection(this);

                        return this.cells;
                    }
                }
                #endregion // Cells

				#region Height
				/// <summary>
				/// Gets or sets the height expressed as 1/20ths of a point.
				/// </summary>
				/// <remarks>Negative values are stored as 0 and values 
				/// greater than 8192 are stored as 8192.</remarks>
				public int Height
				{
					get { return this.height; }
					set
					{
						// Clamping only runs when the value differs from the stored one; stored
						// heights stay within 0 to 8192.
						if (this.height != value)
						{
							if (value < 0)
								value = 0;
							else if (8192 < value)
								value = 8192;

							// After clamping, the value always fits in a short without truncation.
							this.height = (short)value; 
						}
					}
				} 
				#endregion //Height

                #endregion Public Properties

            #region Infragistics Internal Properties

                #region HasCells

                /// <summary>
                /// Returns true if the row contains any cells.
                /// </summary>
                internal bool HasCells
                {
                    get
                    {
                        return this.cells == null ? false : this.cells.Count > 0;
                    }
                }
                #endregion // HasCells

				#region FirstCell
				internal int FirstCell
				{
					get { return this.firstCell; }
				} 
				#endregion //FirstCell

				#region FirstCellInUndefinedTail
				/// <summary>
				/// Returns the first undefined 
				/// column when looking at trailing cellls
				/// </summary>
				internal int FirstCellInUndefinedTail
				{
					get { return this.firstCellInUndefinedTail; }
				} 
				#endregion //FirstCellInUndefinedTail

				#region HasCollapseIndicator
				/// <summary>
				/// returns a boolean indicating if this row has a collapse indicator
				/// </summary>
				internal bool HasCollapseIndicator
				{
					get { return this.hasCollapseIndicator; }
				} 
				#endregion //HasCollapseIndicator

				#region HasData
				/// <summary>
				/// Indicates if this row has data based on the serialization caches.
				/// </summary>
				internal bool HasData
				{
					get { return this.hasData; }
					set	{ this.hasData = value; }
				} 
				#endregion //HasData

            #endregion Infragistics Internal Properties

        #endregion Properties
	}
}
