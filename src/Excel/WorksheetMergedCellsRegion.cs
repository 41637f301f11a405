using System.Runtime.InteropServices;


namespace Infragistics.Excel
{
    /// <summary>
    /// Represents a set of cells that have been merged into one.
    /// </summary>
    [ComVisible(true)]
    public class WorksheetMergedCellsRegion : WorksheetRegion, IWorksheetCell, IFormattedStringOwner
    {
        #region Private Members

        
        /// <summary>
        /// Created lazily by CellFormatInternal; null means the region has never had a format.
        /// </summary>
        private WorksheetCellFormatProxy    cellFormat;
        /// <summary>
        /// True from construction until OnRemovedFromCollection, and never set back to true.
        /// </summary>
        private bool                        isOnWorksheet = true;


        #endregion Private Members [end]

        #region Constructor
        
        internal WorksheetMergedCellsRegion( 
              Worksheet  worksheet
            , int       firstRow
            , int       firstColumn
            , int       lastRow
            , int       lastColumn
            ) : base(worksheet, firstRow, firstColumn, lastRow, lastColumn, false)
        {
            // This might be the value we need to set to the TopLeftCell of this merged
            // cells region, only if we get a non-empty value.
            //
            object topLeftCellValue = null;


            // Both bounds are inclusive, so a region from row 2 to row 4 visits three rows.
            for (int rowIndex = firstRow; rowIndex <= lastRow; ++rowIndex)
            {
                WorksheetRow row = worksheet.Rows[rowIndex];
                for (int colIndex = firstColumn; colIndex <= lastColumn; ++colIndex)
                {
                    WorksheetCell cell = row.Cells[colIndex];

                    if (cell.HasCellFormat == true &&
                        cell.CellFormatInternal.HasDefaultValue == false)
                    {
                        // Only apply a valid cell format to the merge region.
                        //
                        if (this.HasCellFormat == false ||
                            this.CellFormatInternal.HasDefaultValue == true)
                        {
                            // Only the first cell in row-major order with a non-default format is
                            // copied; once the region holds a non-default format, later formatted
                            // cells are ignored.
                            this.CellFormatInternal.SetToElement(cell.CellFormatInternal.Element);
                        }
                    }

                    // The first non-null value in row-major order wins. Merging A1:B2 where only
                    // B1 and A2 hold values keeps B1's value, because row 1 is scanned before row
                    // 2.
                    if (cell.Value != null &&
                        topLeftCellValue == null)
                    {
                        // Only take the first non-null value from the merged
                        // cells region. 
                        // 
                        // Our model does not support multi-valued cells (unlike excel's)
                        //
                        topLeftCellValue = cell.ValueInternal;
                    }
                    
                    // The cell's format and value are read above, before the cell is attached to
                    // this region.
                    cell.SetMergedCell(this);
                }
            }


            // If the TopLeftCell isn't the owner of the value, then
            // we should set it.
            //
            if (topLeftCellValue != this.TopLeftCell.ValueInternal)
                this.TopLeftCell.InternalSetValue(topLeftCellValue);
        }
        #endregion // Constructor

        #region Implementaion of IWorksheetCell


        void IFormattedStringOwner.OnUnformattedStringChanged()
        {
            // Nothing to do.
        }


        void IWorksheetCell.DirtyReference()
        {
            // Call DirtyReference on the TopLeftCell because it has the
            // cell's value.
            //
            IWorksheetCell topLeftCell = this.TopLeftCell;
            // The region holds no value of its own; the top-left cell owns it.
            topLeftCell.DirtyReference();
        }


        void IWorksheetCell.InternalSetValue(object value)
        {
            this.TopLeftCell.InternalSetValue(value, true);
        }


        void IWorksheetCell.SetFormulaOnCalcReference(bool canClearPreviouslyCalculatedValue)
        {
            // Formulas should be applied to the top-left cell instead of the merged cell region.
            // 
            IWorksheetCell topLeftCell = this.TopLeftCell;
            topLeftCell.SetFormulaOnCalcReference( canClearPreviouslyCalculatedValue );
        }


        /// <summary>
        /// Reports the top-left cell's column, so references to the region resolve to the cell that
        /// holds its value.
        /// </summary>
        int IWorksheetCell.ColumnIndex
        {
            get
            {
                // The column index value is expected to be the column index of the 
                // first column in the cell merge region.
                // 
                return this.FirstColumn;
            }
        }

        bool IWorksheetCell.HasCellFormat
        {
            get
            {
                return this.HasCellFormat;
            }
        }

        bool IWorksheetCell.IsOnWorksheet
        {
            get
            {
                return isOnWorksheet;
            }
        }


        IWorksheetRegionBlockingValue IWorksheetCell.RegionBlockingValue
        {
            get
            {
                // The blocking value of the merged region is the one held by its top-left cell.
                // 
                return this.TopLeftCell.ValueInternal as IWorksheetRegionBlockingValue;
            }
        }

        /// <summary>
        /// Reports the top-left cell's row for the same reason as ColumnIndex.
        /// </summary>
        int IWorksheetCell.RowIndex
        {
            get
            {
                // The row index value is expected to be the row index of the 
                // first row in the cell merge region.
                // 
                return this.FirstRow;
            }
        }


        #endregion // Implementaion of IWorksheetCell 

        #region Base class overrides

        internal override void ApplyFormulaToRegion( Formula formula, ref IWorksheetCell firstAppliedToCell )
        {
            // If firstAppliedToCell is not set yet, set it to be the top-left cell
            // which would be 'this'.
            // 
            if ( null == firstAppliedToCell )
                firstAppliedToCell = this;

            formula.ApplyTo( firstAppliedToCell, (IWorksheetCell)this );
        }

        #endregion // Base class overrides

        #region Other non-trivial event methods
        internal void OnRemovedFromCollection()
        {
            // Every cell in the region is released, including the top-left cell, which keeps its
            // value.
            for (int rowIndex = this.FirstRow; rowIndex <= this.LastRow; ++rowIndex)
            {
                WorksheetRow row = this.Worksheet.Rows[rowIndex];
                for (int colIndex = this.FirstColumn; colIndex <= this.LastColumn; ++colIndex)
                {
                    WorksheetCell cell = row.Cells[colIndex];
                    // Pretend its not a merged cell anymore.
                    // 
                    cell.SetMergedCell(null);
                }
            }

            // From here on, Value and Comment return null and ignore assignments.
            isOnWorksheet = false;

            // The field is checked instead of CellFormatInternal so that removal never creates a
            // format.
            if (cellFormat != null)
                cellFormat.OnUnrooted();
        }
        #endregion

        #region Public members/accessors

        #region CellFormat
        /// <summary>
        /// Gets CellFormat
        /// </summary>
        public IWorksheetCellFormat CellFormat
        {
            get
            {
                return this.CellFormatInternal;
            }
        }

        internal bool HasCellFormat
        {
            get
            {
                return null != cellFormat;
            }
        }


        internal WorksheetCellFormatProxy CellFormatInternal
        {
            get
            {
                // Reading this property creates the format, so callers that only need to know
                // whether one exists use HasCellFormat.
                if (null == cellFormat)
                {
                    Workbook workbook = this.Worksheet.Workbook;
                    // A region already removed from the worksheet gets a format that is not tied
                    // to the workbook's cached format collection.
                    GenericCachedCollection<WorksheetCellFormatData> cachedFormatsCollection = 
                        isOnWorksheet ? workbook.CellFormats : null;
                   
                    cellFormat = new WorksheetCellFormatProxy( cachedFormatsCollection, workbook );

                    cellFormat.Style = false;
                }
                return cellFormat;
            }
        }
        #endregion // CellFormat

        #region Comment

        /// <summary>
        /// Gets/sets the comment attached to the merged cells region. Returns null if there is no comment.
        /// </summary>
        public WorksheetCellComment Comment
        {
            get
            {
                // A removed region no longer reads from its former top-left cell.
                if ( ! this.isOnWorksheet )
                    return null;

                return this.TopLeftCell.Comment;
            }
            set
            {
                if ( ! this.isOnWorksheet )
                    return;
                
                this.TopLeftCell.Comment = value;
            }
        }

        #endregion // Comment

        #region Formula

        /// <summary>
        /// Returns the formula object associated with this cells region.
        /// </summary>
        public Formula Formula
        {
            get
            {
                return this.TopLeftCell.Formula;
            }
        }

        #endregion // Formula

        #region Value

        /// <summary>
        /// Gets/sets the value that is assoctiated with the merged cell region.
        /// </summary>
        public object Value
        {
            get
            {
                if ( ! this.isOnWorksheet )
                    return null;

                return this.TopLeftCell.Value;
            }
            set
            {
                if ( ! this.isOnWorksheet )
                    return;

                this.TopLeftCell.Value = value;
            }
        }

        #endregion // Value
        #endregion 
    }
}
