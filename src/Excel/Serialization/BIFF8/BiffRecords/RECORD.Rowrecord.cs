using System;


using Infragistics.Excel.Serialization.BIFF8.BiffRecords;


namespace Infragistics.Excel.Serialization.BIFF8.BiffRecords
{
    internal class ROWRecord : Biff8RecordBase
    {
        #region Load

        public override void Load(BIFF8WorkbookSerializationManager manager)
        {
            Worksheet sheet =
                manager.ContextStack[typeof(Worksheet)] as Worksheet;

            if (sheet == null)
                return;

            ushort rowNumber = manager.CurrentRecordStream.ReadUInt16();
            WorksheetRow row = sheet.Rows[rowNumber];


            //ReadCellIndices
            manager.CurrentRecordStream.Seek(4, System.IO.SeekOrigin.Current);

            // Read row height in twips
            ushort heightInTwips = manager.CurrentRecordStream.ReadUInt16();

            // The most significant bit indicates that the row uses the default height
            bool usesDefaultHeight = (heightInTwips & 0x8000) == 0x8000;
            // A default-height row is stored as Height -1. Otherwise bit 15 is masked off: 0x0118
            // gives 280 twips.
            if (!usesDefaultHeight)
            {
                row.Height = (ushort)(heightInTwips & 0x7FFF);
            }
            else
            {
                row.Height = -1;
            }
            // Skip over wReserved
            manager.CurrentRecordStream.Seek(4, System.IO.SeekOrigin.Current);

            // Now get the at the 32 bit boundary
            uint options = manager.CurrentRecordStream.ReadUInt32();

            // Bits 0-2 are the outline level (0-7), 0x20 is hidden, 0x80 means the row has its own
            // format, and bits 16-27 hold the format index. For example, 0x000F0180 gives level 0,
            // the format flag set and index 15.
            row.OutlineLevel = (byte)(options & 0x7);
            row.Hidden = (options & 0x20) == 0x20;
            bool usesDefaultFormat = (options & 0x80) == 0x80;
            int xfIndex = (ushort)((options & 0xFFF0000) >> 16);

            // Without the format flag the index is ignored and the row gets no format of its own.
            if (!usesDefaultFormat)
                return;


            //we can't apply the cell format to the CellFormat property here as this would turn the flag on
            //for using the row format when the format might end up being the same as the regular format in some
            //cases. We only apply the row's cell format at the end in cases where it is
            //definitely different from the regular format. The end result would be that a cell that was serialized
            //out to contain the row's format could end up not inheriting from the row otherwise because this 
            //file format doesn't distinguish between a cell that explicitly sets a format as being the same as the
            //row format and a cell that is intentionally inheriting the row's format.

            WorksheetCellFormatData rowCellFormatData = manager.Formats[xfIndex];

            // Only a format that differs from the workbook default is applied, for the reason
            // above.
            if (!rowCellFormatData.HasSameData(manager.Workbook.CellFormats.DefaultElement))
                row.CellFormat.SetFormatting(rowCellFormatData);

        }


        #endregion //Load

        #region Save

        public override void Save(BIFF8WorkbookSerializationManager manager)
        {
            WorksheetRow row =
                manager.ContextStack[typeof(WorksheetRow)] as WorksheetRow;

            // Save takes a WorksheetRow from the context stack, not a worksheet; without one
            // nothing is written.
            if (row == null)
                return;

            // Write out the row index
            manager.CurrentRecordStream.Write((ushort)row.Index);

            // Write out the index of first cell
            manager.CurrentRecordStream.Write((ushort)row.FirstCell);

            // Write out the 'one past the last cell' in this row
            manager.CurrentRecordStream.Write((ushort)row.FirstCellInUndefinedTail);

            // If the row height is automatic, write out the worksheet's default row height
            if (row.Height < 0)
                manager.CurrentRecordStream.Write((ushort)row.Worksheet.DefaultRowHeight);
            else
                manager.CurrentRecordStream.Write(
                    (ushort)row.Height);

            // Reserved for future expansion so write out zero
            manager.CurrentRecordStream.Write((uint)0);

            // Always write out 0x100 because this is the only value that Excel sets
            uint options = 0x100;


            // See if there are any changes from the default
            options |= (uint)row.OutlineLevel;

            // OutlineLevel is ORed in unmasked, so it must stay within 0-7 or it spills into the
            // collapse and hidden bits.
            if (row.HasCollapseIndicator)
            {
                options |= (uint)0x10;
            }
            if (row.Hidden)
            {
                
                options |= (uint)0x20;
            }
                
            // The custom-height bit is set only for an explicit height that differs from the sheet
            // default. An automatic row writes the default height without this bit.
            if (row.Height >= 0 && row.Height != row.Worksheet.DefaultRowHeight)
                options |= (uint)0x40;
            // The format index is written whenever the row has a format, but flag 0x80 only for a
            // non-default one.
            if (row.HasCellFormat)
            {
                // See if non-default format is in use
                if (!row.CellFormatInternal.HasDefaultValue)
                    options |= (uint)0x80;

                // Get format index not all cells need to have a format
                int formatIndex = row.CellFormatInternal.Element.IndexInFormatCollection;
                // A negative index is written as 0.
                if (formatIndex < 0)
                    formatIndex = 0;

                // Shifted into bits 16-27: index 15 gives 0x000F0000. An index of 4096 or more
                // would spill past bit 27.
                options |= (uint)(formatIndex << 16);
            }

            // Write out the options
            manager.CurrentRecordStream.Write(options);
        }

        #endregion //Save

        #region Type
        public override BIFF8RecordType Type
        {
            get { return BIFF8RecordType.ROW; }
        }
        #endregion Type
    }
}
