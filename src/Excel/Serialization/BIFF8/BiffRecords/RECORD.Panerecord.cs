/*
 * Reads and writes a worksheet's pane split as five 16-bit fields: column split, row split, first
 * row below the split, first column right of the split, and active pane. Load and Save both take
 * the worksheet from the manager's context stack and skip the record when there is none. The
 * sheet's PanesAreFrozen flag decides whether the fields map to FrozenPaneSettings counts or to
 * UnfrozenPaneSettings sizes and scroll positions. Save works out the active pane from which
 * splits are non-zero.
 */
using System;


using Infragistics.Excel.Serialization.BIFF8.BiffRecords;
using Infragistics.Excel.Serialization.BIFF8;


namespace Infragistics.Excel.Serialization.BIFF8.BiffRecords
{
    internal class PANERecord : Biff8RecordBase
    {
        #region Load

        public override void Load(BIFF8WorkbookSerializationManager manager)
        {
            // Both methods need the worksheet; when the context stack holds none, Load returns
            // before reading any of the five fields.
            Worksheet sheet =
                manager.ContextStack[typeof(Worksheet)] as Worksheet;

            if (sheet == null)
                return;

            // The first field is the column split and the second is the row split. The frozen
            // branch stores them as FrozenColumns and FrozenRows, and the unfrozen branch as
            // LeftPaneWidth and TopPaneHeight.
            ushort unfrozenSplitForHorizontalPane = 
                manager.CurrentRecordStream.ReadUInt16();
            ushort unfrozenSplitForVerticalPane =
                manager.CurrentRecordStream.ReadUInt16();
            // This row and the column below are used only when the matching split is non-zero; a
            // zero split leaves the sheet's first row or column past the split unchanged.
            ushort splitBottomVisibleRow =
                manager.CurrentRecordStream.ReadUInt16();
            ushort splitRightMostColumn =
                manager.CurrentRecordStream.ReadUInt16();
            manager.CurrentRecordStream.ReadUInt16(); //ignore active pane

            // PanesAreFrozen is read before any field is applied, so it must already match the
            // file when this record is loaded.
            if (sheet.DisplayOptions.PanesAreFrozen)
            {
                // We need to ensure that if a given number of rows or columns
                // is frozen, the first in the row or column pane is visible
                if (unfrozenSplitForHorizontalPane > 0)
                    sheet.DisplayOptions.FrozenPaneSettings.FirstColumnInRightPane =
                        splitRightMostColumn;


                if (unfrozenSplitForVerticalPane > 0)
                    sheet.DisplayOptions.FrozenPaneSettings.FirstRowInBottomPane =
                            splitBottomVisibleRow;

                // Counts are assigned even when zero, so a zero split clears any frozen column or
                // row count set earlier.
                sheet.DisplayOptions.FrozenPaneSettings.FrozenColumns =
                    unfrozenSplitForHorizontalPane;

                sheet.DisplayOptions.FrozenPaneSettings.FrozenRows =
                    unfrozenSplitForVerticalPane;
            }
            else
            {
                // The PANE will immediately follow the WINDOW2 record so we 
                // should be able to assume that the FirstColumnInRightPane and
                // FirstRowInBottomPane properties contain the old values
                // before we update them.
                if (unfrozenSplitForHorizontalPane > 0)
                {
                    // Order matters: the old right-pane column is copied into the left pane before
                    // the new value overwrites it. Swapping these two assignments would copy the
                    // new value into both.
                    sheet.DisplayOptions.UnfrozenPaneSettings.FirstColumnInLeftPane =
                        sheet.DisplayOptions.UnfrozenPaneSettings.FirstColumnInRightPane;
                    sheet.DisplayOptions.UnfrozenPaneSettings.FirstColumnInRightPane =
                        splitRightMostColumn;

                }

                if (unfrozenSplitForVerticalPane > 0)
                {
                    // Rows follow the same copy-then-overwrite order as the columns above.
                    sheet.DisplayOptions.UnfrozenPaneSettings.FirstRowInTopPane =
                        sheet.DisplayOptions.UnfrozenPaneSettings.FirstRowInBottomPane;
                    sheet.DisplayOptions.UnfrozenPaneSettings.FirstRowInBottomPane =
                        splitBottomVisibleRow;

                }

                // Sizes are set even when zero; Save treats a zero size as no split on that axis
                // and writes zero for its scroll position.
                sheet.DisplayOptions.UnfrozenPaneSettings.LeftPaneWidth =
                    unfrozenSplitForHorizontalPane;

                sheet.DisplayOptions.UnfrozenPaneSettings.TopPaneHeight =
                    unfrozenSplitForVerticalPane;

            }
        }


        #endregion //Load

        #region Save

        public override void Save(BIFF8WorkbookSerializationManager manager)
        {
            Worksheet sheet =
                manager.ContextStack[typeof(Worksheet)] as Worksheet;

            if (sheet == null)
                return;


            ushort unfrozenSplitForHorizontalPane;
            ushort unfrozenSplitForVerticalPane;
            ushort splitBottomMostRow;
            ushort splitLeftMostColumn;
            PaneLocation activePane;

            // Both branches write five 16-bit fields in the order Load reads them: column split,
            // row split, row, column, active pane.
            if (sheet.DisplayOptions.PanesAreFrozen)
            {
                unfrozenSplitForVerticalPane =
                    (ushort)sheet.DisplayOptions.FrozenPaneSettings.FrozenRows;
                unfrozenSplitForHorizontalPane =
                    (ushort)sheet.DisplayOptions.FrozenPaneSettings.FrozenColumns;

                manager.CurrentRecordStream.Write(unfrozenSplitForHorizontalPane);
                manager.CurrentRecordStream.Write(unfrozenSplitForVerticalPane);
                if (sheet.DisplayOptions.FrozenPaneSettings.FrozenRows > 0)
                {
                    // The first row below the split is raised to at least the frozen row count.
                    // With 3 frozen rows and FirstRowInBottomPane 0 it writes 3; with
                    // FirstRowInBottomPane 10 it writes 10.
                    splitBottomMostRow = (ushort)
                        Math.Max(unfrozenSplitForVerticalPane, (ushort)
                        sheet.DisplayOptions.FrozenPaneSettings.FirstRowInBottomPane);
                    manager.CurrentRecordStream.Write(splitBottomMostRow);
                }
                else
                {
                    // With no frozen rows this field is zero whatever FirstRowInBottomPane holds;
                    // the column field below follows the same rule.
                    manager.CurrentRecordStream.Write((ushort)0);
                }

                if (sheet.DisplayOptions.FrozenPaneSettings.FrozenColumns > 0)
                {
                    splitLeftMostColumn = (ushort)
                        Math.Max(unfrozenSplitForHorizontalPane, (ushort)
                        sheet.DisplayOptions.FrozenPaneSettings.FirstColumnInRightPane);
                    manager.CurrentRecordStream.Write(splitLeftMostColumn);
                }
                else
                {
                    manager.CurrentRecordStream.Write((ushort)0);
                }

                // The active pane is worked out, not stored: rows and columns frozen give
                // BottomRight, rows only BottomLeft, columns only TopRight, and neither TopLeft.
                // For example, 2 frozen rows and 0 columns give BottomLeft.
                if (unfrozenSplitForVerticalPane != 0 &&
                    unfrozenSplitForHorizontalPane != 0)
                {
                    activePane = PaneLocation.BottomRight;
                }
                else
                    if (unfrozenSplitForVerticalPane != 0)
                {
                    activePane = PaneLocation.BottomLeft;
                }
                else
                    if (unfrozenSplitForHorizontalPane != 0)
                {
                    activePane = PaneLocation.TopRight;
                }
                else
                {
                    activePane = PaneLocation.TopLeft;
                }

                // Load reads this field and discards it.
                manager.CurrentRecordStream.Write((ushort)activePane);
            }
            else
            {
                ushort leftVisibleWidth =
                    (ushort)sheet.DisplayOptions.UnfrozenPaneSettings.LeftPaneWidth;

                ushort topVisibleHeight =
                    (ushort)sheet.DisplayOptions.UnfrozenPaneSettings.TopPaneHeight;

                manager.CurrentRecordStream.Write(leftVisibleWidth);
                manager.CurrentRecordStream.Write(topVisibleHeight);
                // Unlike the frozen branch, no Math.Max clamp is applied; the stored scroll row
                // and column are written as they are.
                if (topVisibleHeight > 0)
                {
                    manager.CurrentRecordStream.Write(
                        (ushort)sheet.DisplayOptions.UnfrozenPaneSettings.FirstRowInBottomPane);
                }
                else
                {
                    manager.CurrentRecordStream.Write((ushort)0);
                }
                if (leftVisibleWidth > 0)
                {
                    manager.CurrentRecordStream.Write(
                        (ushort)sheet.DisplayOptions.UnfrozenPaneSettings.FirstColumnInRightPane);
                }
                else
                {
                    manager.CurrentRecordStream.Write((ushort)0);
                }
                // Same selection as in the frozen branch, driven by pane sizes instead of frozen
                // counts.
                if (topVisibleHeight > 0 && leftVisibleWidth > 0)
                {
                    activePane = PaneLocation.BottomRight;
                }
                else
                    if (topVisibleHeight > 0)
                {
                    activePane = PaneLocation.BottomLeft;
                }
                else
                    if (leftVisibleWidth > 0)
                {
                    activePane = PaneLocation.TopRight;
                }
                else
                {
                    activePane = PaneLocation.TopLeft;
                }

                manager.CurrentRecordStream.Write((ushort)activePane);
            }
        }


        #endregion //Save

        #region Type
        public override BIFF8RecordType Type
        {
            get { return BIFF8RecordType.PANE; }
        }
        #endregion Type
    }
}
