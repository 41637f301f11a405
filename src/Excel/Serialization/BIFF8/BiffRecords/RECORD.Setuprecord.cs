/*
 * Maps the page setup fields to the PrintOptions found on the context stack. The fields are, in
 * fixed order: paper size, scaling, start page, fit-to-page counts, a 16-bit option bit field,
 * both resolutions, header and footer margins, and copies. Load reads all fields first, then
 * splits the option bits into page order, orientation, colour, draft, notes, page numbering and
 * error printing; it falls back to fixed printer defaults when bit 2 is set. Save rebuilds the
 * same bit field and writes the fields in the same order.
 */
using System;

using Infragistics.Excel.Serialization.BIFF8.BiffRecords;
namespace Infragistics.Excel.Serialization.BIFF8.BiffRecords
{
    internal class SETUPRecord : Biff8RecordBase
    {
        #region Load

        public override void Load(BIFF8WorkbookSerializationManager manager)
        {
            PrintOptions printOptions =
                manager.ContextStack[typeof(PrintOptions)] as PrintOptions;

            // Without print options, nothing is read or written.
            if (printOptions == null)
                return;

            PaperSize paper = (PaperSize)manager.CurrentRecordStream.ReadUInt16();
            ushort scaling = manager.CurrentRecordStream.ReadUInt16();
            // Start page is read signed while Save casts it to ushort, so the same 16 bits
            // round-trip: -1 is written as 0xFFFF and reads back as -1.
            printOptions.StartPageNumber =
                manager.CurrentRecordStream.ReadInt16();
            printOptions.MaxPagesHorizontally =
                manager.CurrentRecordStream.ReadUInt16();
            printOptions.MaxPagesVertically =
                manager.CurrentRecordStream.ReadUInt16();
            ushort options = manager.CurrentRecordStream.ReadUInt16();
            ushort resolution = manager.CurrentRecordStream.ReadUInt16();
            ushort vertResolution = manager.CurrentRecordStream.ReadUInt16();
            printOptions.HeaderMargin = manager.CurrentRecordStream.ReadDouble();
            printOptions.FooterMargin = manager.CurrentRecordStream.ReadDouble();
            // Copies is the last field. Every value is read before any option bit is applied, so
            // the default block below can still replace paper, scaling, resolutions and copies.
            ushort copies = manager.CurrentRecordStream.ReadUInt16();



            //Bit 0
            printOptions.PageOrder = (PageOrder)(options & 1);

            // Bit 1
            Orientation orientation = (Orientation)((options & 2) >> 1);

            // Bit 2
            bool unusedInvalidValue = (options & 4) == 4;

            // Bit 3
            printOptions.PrintInBlackAndWhite = (options & 8) == 8;

            // Bit 4
            printOptions.DraftQuality = (options & 16) == 16;

            // Bit 5
            bool pagePrintNotes = (options & 32) == 32;

            // Bit 6
            bool invalid = (options & 64) == 64;

            // Bit 7
            printOptions.PageNumbering = (PageNumbering)((options & 128) >> 7);

            // Bit 9
            bool cellNotes = (options & 512) == 512;

            // Bits 10 and 11
            printOptions.PrintErrors = (PrintErrors)((options & 3072) >> 10);

            // When bit 2 is set the printer related values are not valid,
            // so the defaults are used instead.
            if (unusedInvalidValue)
            {
                //restore defaults
                paper = PaperSize.Letter;
                // The defaults replace only paper, scaling, orientation, both resolutions and
                // copies; page order, colour, draft, notes, numbering and error printing still
                // come from the option bits.
                scaling = 100;
                orientation = Orientation.Portrait;
                resolution = 600;
                vertResolution = 600;
                copies = 1;
            }
            else
                if (invalid == true)
                    orientation = Orientation.Portrait;

            // These assignments come after the bit 2 and bit 6 checks, so PrintOptions receives
            // the chosen defaults rather than the raw fields.
            printOptions.PaperSize = paper;
            printOptions.SetScalingFactor(scaling, false);



            printOptions.Resolution = resolution;
            printOptions.VerticalResolution = vertResolution;
            printOptions.NumberOfCopies = copies;
            // Orientation is Portrait when bit 2 or bit 6 was set; otherwise it is bit 1 cast to
            // Orientation.
            printOptions.Orientation = orientation;

            // Notes combine two bits: with bit 5 clear the result is DontPrint whatever bit 9
            // says, and with bit 5 set, bit 9 chooses PrintAtEndOfSheet over PrintAsDisplayed. For
            // example, options 0x220 loads as PrintAtEndOfSheet.
            if (pagePrintNotes)
            {
                if (cellNotes)
                {
                    printOptions.PrintNotes =
                        PrintNotes.PrintAtEndOfSheet;
                }
                else
                {
                    printOptions.PrintNotes =
                        PrintNotes.PrintAsDisplayed;
                }
            }
            else
            {
                printOptions.PrintNotes = PrintNotes.DontPrint;
            }
        }


        #endregion //Load

        #region Save

        public override void Save(BIFF8WorkbookSerializationManager manager)
        {
            PrintOptions printOptions =
                manager.ContextStack[typeof(PrintOptions)] as PrintOptions;

            if (printOptions == null)
                return;

            manager.CurrentRecordStream.Write((ushort)printOptions.PaperSize);
            manager.CurrentRecordStream.Write((ushort)printOptions.ScalingFactor);
            manager.CurrentRecordStream.Write((ushort)printOptions.StartPageNumber);
            manager.CurrentRecordStream.Write((ushort)printOptions.MaxPagesHorizontally);
            manager.CurrentRecordStream.Write((ushort)printOptions.MaxPagesVertically);
            // Bits 2 and 6 are never set, so a saved record always marks its printer fields valid
            // and loads without falling back to the defaults.
            ushort options = 0;

            //Bit 0, increasing by row | increasing by column
            options = (ushort)(options | (ushort)printOptions.PageOrder);

            //Bit 1 horizontal or vertical
            options = (ushort)(options | ((ushort)printOptions.OrientationResolved << 1));

            // Bit 3 black and white
            if (printOptions.PrintInBlackAndWhite)
                options = (ushort)(options | 8);

            // Bit 4 draft quality
            if (printOptions.DraftQuality)
                options = (ushort)(options | 16);

            // Bit 5, For print notes other than PrintNotes.DontPrint we will set the 
            // flag indicating that we are printing notes.
            if (printOptions.PrintNotes != PrintNotes.DontPrint)
                options = (ushort)(options | 32);

            // Bit 7 page numbering
            options = (ushort)(options | ((ushort)printOptions.PageNumbering << 7));

            // Bit 9 - PrintNotes.PrintAtEndOfSheet is cell notes
            if (printOptions.PrintNotes == PrintNotes.PrintAtEndOfSheet)
                options = (ushort)(options | 0x200);

            // Bits 10 and 11
            options = (ushort)(options | ((ushort)printOptions.PrintErrors << 10));

            // For example, PrintInBlackAndWhite with PrintNotes.PrintAtEndOfSheet adds 8 | 0x20 |
            // 0x200 = 0x228 to the page order, orientation, numbering and error bits.
            manager.CurrentRecordStream.Write(options);
            // The remaining fields follow in the order Load reads them, with margins as 8-byte
            // doubles.
            manager.CurrentRecordStream.Write((ushort)printOptions.Resolution);
            manager.CurrentRecordStream.Write((ushort)printOptions.VerticalResolution);
            manager.CurrentRecordStream.Write(printOptions.HeaderMargin);
            manager.CurrentRecordStream.Write(printOptions.FooterMargin);
            manager.CurrentRecordStream.Write((ushort)printOptions.NumberOfCopies);
        }


        #endregion //Save

        #region Type
        public override BIFF8RecordType Type
        {
            get { return BIFF8RecordType.SETUP; }
        }
        #endregion Type
    }
}
