/*
 * Reads and writes one worksheet's part of a custom view: the view guid, magnification, gridline
 * color index, a 32-bit flag word, the top row and left column, two split offsets and where the
 * second panes start. Load finds the view by its guid and fills the display options for the
 * worksheet on the context stack. When the view saves print options, Load fills those too. It then
 * pushes the print options, the display options and the view, so the records that follow read them
 * from the stack. Save gathers the same values, using defaults where options are missing, and
 * converts pane sizes in twips into fractional row and column counts.
 */
using System;

namespace Infragistics.Excel.Serialization.BIFF8.BiffRecords
{
	#region USERSVIEWBEGINRecord

	internal class USERSVIEWBEGINRecord : Biff8RecordBase
	{
		#region Methods

		#region Public Methods

		#region Load

		public override void Load( BIFF8WorkbookSerializationManager manager )
		{
			Guid viewGuid = new Guid( manager.CurrentRecordStream.ReadBytes( 16 ) );

			// Without a matching view nothing more is read and nothing is pushed, so the records
			// that follow find no view on the stack.
			CustomView view = manager.Workbook.CustomViews[ viewGuid ];

			// We must at least have the first workbook view, even
			// if the worksheet view guid does not match, so that we have
			// a custom view to push onto the stack, so just stop here
			// if we don't have an existing view.
			if ( view == null )
				return;

			// Reserved bytes
			manager.CurrentRecordStream.ReadInt32();

			// The worksheet comes from the stack and may be null; the split-pane loops below call
			// it for row heights and column widths.
			Worksheet worksheet = manager.ContextStack[ typeof( Worksheet ) ] as Worksheet;

			int magnification = manager.CurrentRecordStream.ReadInt32();
			int colorIndex = manager.CurrentRecordStream.ReadInt32();

			// Reserved bytes
			manager.CurrentRecordStream.ReadInt32();

			uint flags = manager.CurrentRecordStream.ReadUInt32();

			bool showFormulasInCells = ( flags & 0x00000002 ) == 0x00000002;
			bool showGridlines = ( flags & 0x00000004 ) == 0x00000004;
			bool showOutlineSymbols = ( flags & 0x00000010 ) == 0x00000010;
			bool showRowAndColumnHeaders = ( flags & 0x00000008 ) == 0x00000008;
			bool showZeroValues = ( flags & 0x00000020 ) == 0x00000020;
			bool centerHorizontally = ( flags & 0x00000040 ) == 0x00000040;
			bool centerVertically = ( flags & 0x00000080 ) == 0x00000080;
			bool printRowAndColumnHeaders = ( flags & 0x00000100 ) == 0x00000100;
			bool printGridlines = ( flags & 0x00000200 ) == 0x00000200;
			bool useAutomaticScaling = ( flags & 0x00000400 ) == 0x00000400;
			// Bit 0x8000 alone marks frozen panes; 0x10000 only tells that they were not split first,
			// so panes that were split and then frozen set only 0x8000.
			bool usesFrozenPanes = ( flags & 0x00008000 ) == 0x00008000;
			// Bit 0x20000 marks a column split whose size is freezeOffsetX, and bit 0x40000 marks
			// a row split sized by freezeOffsetY.
			bool frozenHorizontally = ( flags & 0x00020000 ) == 0x00020000;
			bool frozenVertically = ( flags & 0x00040000 ) == 0x00040000;
			// Bits 22–23 give the visibility, so 0x00400000 yields value 1.
			WorksheetVisibility visibility = (WorksheetVisibility)( ( flags & 0x00C00000 ) >> 22 );
			bool pageBreakPreview = ( flags & 0x04000000 ) == 0x04000000;
			bool pageLayoutView = ( flags & 0x08000000 ) == 0x08000000;
			bool showRulerInPageLayoutView = ( flags & 0x20000000 ) == 0x20000000;

			ushort topVisibleRow = manager.CurrentRecordStream.ReadUInt16();

			// Reserved bytes
			manager.CurrentRecordStream.ReadUInt16();

			ushort leftVisibleColumn = manager.CurrentRecordStream.ReadUInt16();

			// Reserved bytes
			manager.CurrentRecordStream.ReadUInt16();

			// The X offset counts columns and the Y offset counts rows; both can be fractional for
			// split panes.
			double freezeOffsetX = manager.CurrentRecordStream.ReadDouble();
			double freezeOffsetY = manager.CurrentRecordStream.ReadDouble();

			// The right pane's first column is stored before the bottom pane's first row.
			ushort startVisibleColumn2 = manager.CurrentRecordStream.ReadUInt16();
			ushort startVisibleRow2 = manager.CurrentRecordStream.ReadUInt16();

			// Don't assert, since I've seen files with moved records
			CustomViewDisplayOptions options = view.GetDisplayOptions( worksheet );

			// Null display options skip all of the display settings, but they are still pushed
			// below.
			if ( options != null )
			{
				options.PanesAreFrozen = usesFrozenPanes;

				// Frozen offsets are rounded to whole counts away from zero, so 2.5 rows become 3.
				// Without a row split, topVisibleRow becomes the bottom pane's first row, and Save
				// writes it back as the top row; columns work the same way with leftVisibleColumn.
				if ( usesFrozenPanes )
				{
					// We know if we've frozen any rows if we've specified a horizontal offset.

					if ( frozenVertically )
					{
						// We not only know we've frozen rows, but the precise offset in rows.
						options.FrozenPaneSettings.FrozenRows =
							(int)Math.Round( freezeOffsetY, MidpointRounding.AwayFromZero );

						// If it's a frozen row, the top cell is in the upper
						// panes and the bottom is in the lower pane.
						options.FrozenPaneSettings.FirstRowInBottomPane =
							startVisibleRow2;
					}
					else
					{
						// If we don't have an offset, then just put the freeze pane top
						// cell in the lower pane.
						options.FrozenPaneSettings.FirstRowInBottomPane =
							topVisibleRow;
					}

					// We know if we've frozen any columns if we've specified a vertical offset.
					if ( frozenHorizontally )
					{
						// We not only know we've frozen columns, but the precise offset in rows.
						options.FrozenPaneSettings.FrozenColumns =
							(int)Math.Round( freezeOffsetX, MidpointRounding.AwayFromZero );

						// If it's a frozen column, the left cell is in the left panes and the
						// right cell in in the right pane.
						options.FrozenPaneSettings.FirstColumnInRightPane =
							startVisibleColumn2;
					}
					else
					{
						// If we don't have an offset, then just put the freeze pane left cell in the 
						// right pane.
						options.FrozenPaneSettings.FirstColumnInRightPane =
							leftVisibleColumn;
					}
				}
				else
				{
					// No problem here; just get it right.
					if ( frozenVertically )
					{
						// For split panes the fractional row offset becomes a height in twips,
						// summed row by row starting from topVisibleRow.
						options.UnfrozenPaneSettings.FirstRowInTopPane =
							topVisibleRow;

						options.UnfrozenPaneSettings.FirstRowInBottomPane =
							startVisibleRow2;

						options.UnfrozenPaneSettings.TopPaneHeight = 0;
						
						int row = topVisibleRow;
						// Each step adds at most one full row: an offset of 2.5 over 300-twip rows
						// adds 300, 300 and 150, for a height of 750. The row cap stops the walk
						// after row 65535.
						while ( freezeOffsetY > 0 && row <= ushort.MaxValue )
						{
							int rowHeight = worksheet.GetRowHeightInTwips( row );

							double heightRatioUsed =
								Math.Min( 1, freezeOffsetY );

							options.UnfrozenPaneSettings.TopPaneHeight += (int)( heightRatioUsed * rowHeight );

							freezeOffsetY -= 1;
							row++;
						}
					}
					else
					{
						// Without a row split only the top row is set; the bottom pane settings
						// are left as they were.
						options.UnfrozenPaneSettings.FirstRowInTopPane =
							topVisibleRow;
					}

					if ( frozenHorizontally )
					{
						options.UnfrozenPaneSettings.FirstColumnInLeftPane =
							leftVisibleColumn;

						options.UnfrozenPaneSettings.FirstColumnInRightPane =
							startVisibleColumn2;

						options.UnfrozenPaneSettings.LeftPaneWidth = 0;

						int column = leftVisibleColumn;
						// The width walk works the same way: an offset of 1.25 over 1000-twip
						// columns gives 1000 + 250 = 1250.
						while ( freezeOffsetX > 0 && column <= ushort.MaxValue )
						{
							int columnWidth = worksheet.GetColumnWidthInTwips( column );

							double widthRatioUsed =
								Math.Min( 1, freezeOffsetX );

							options.UnfrozenPaneSettings.LeftPaneWidth += (int)( widthRatioUsed * columnWidth );

							freezeOffsetX -= 1;
							column++;
						}
					}
					else
					{
						options.UnfrozenPaneSettings.FirstColumnInLeftPane =
							leftVisibleColumn;
					}
				}

				// This appears to be a magic number that represents an 'AUTOMATIC'
				// color choice when it appears, so we don't want to change it to a
				// normal color if it's not changed, otherwise other files will be
				// written out differently.
				if ( colorIndex != 64 )
					options.UseAutomaticGridlineColor = false;

				// The index is kept even when it is 64, so Save writes the same value back.
				options.GridlineColorIndex = colorIndex;

				// If both view bits are set, page break preview wins.
				if ( pageBreakPreview )
					options.View = WorksheetView.PageBreakPreview;
				else if ( pageLayoutView )
					options.View = WorksheetView.PageLayout;
				else
					options.View = WorksheetView.Normal;

				options.MagnificationInCurrentView = magnification;

				options.ShowFormulasInCells = showFormulasInCells;
				options.ShowGridlines = showGridlines;
				options.ShowOutlineSymbols = showOutlineSymbols;
				options.ShowRowAndColumnHeaders = showRowAndColumnHeaders;
				options.ShowRulerInPageLayoutView = showRulerInPageLayoutView;
				options.ShowZeroValues = showZeroValues;
				options.Visibility = visibility;
			}

			// Print options are pushed only for views that save them, and they are pushed even
			// when null; they go on the stack before the display options and the view.
			if ( view.SavePrintOptions )
			{
				PrintOptions printOptions = view.GetPrintOptions( worksheet );

				manager.ContextStack.Push( printOptions );

				if ( printOptions != null )
				{
					printOptions.CenterHorizontally = centerHorizontally;
					printOptions.CenterVertically = centerVertically;
					printOptions.PrintGridlines = printGridlines;
					printOptions.PrintRowAndColumnHeaders = printRowAndColumnHeaders;

					// Bit 0x400 chooses fit-to-pages scaling; otherwise a scaling factor is used.
					if ( useAutomaticScaling )
						printOptions.ScalingType = ScalingType.FitToPages;
					else
						printOptions.ScalingType = ScalingType.UseScalingFactor;
				}
			}

            // Push the options even if they are null.
            manager.ContextStack.Push( options );

			manager.ContextStack.Push( view );
		}

		#endregion //Load

		#region Save

		public override void Save( BIFF8WorkbookSerializationManager manager )
		{
			CustomView view = manager.ContextStack[ typeof( CustomView ) ] as CustomView;

			Worksheet worksheet = manager.ContextStack[ typeof( Worksheet ) ] as Worksheet;

			// Both a view and a worksheet are needed; if either is missing, nothing is written.
			if ( view == null )
				return;

			if ( worksheet == null )
				return;

			// These defaults apply when the view has no display or print options: 100%
			// magnification, color index 64, and 65535 for a second pane that does not exist.
			int magnification = 100;
			int colorIndex = 64;
			bool showFormulasInCells = false;
			bool showGridlines = true;
			bool showRowAndColumnHeaders = true;
			bool showOutlineSymbols = true;
			bool showZeroValues = true;
			bool centerHorizontally = false;
			bool centerVertically = false;
			bool printRowAndColumnHeaders = false;
			bool printGridlines = false;
			bool useAutomaticScaling = false;
			bool usesFrozenPanes = false;
			bool frozenHorizontally = false;
			bool frozenVertically = false;
			bool hasHiddenRows = false;
			bool hasHiddenColumns = false;
			WorksheetVisibility visibility = WorksheetVisibility.Visible;
			bool usePageBreakPreview = false;
			bool usePageLayoutView = false;
			bool showRulerInPageLayoutView = true;

			int firstColumnVisibleInLeftPane = 0;
			int firstRowVisibleInTopPane = 0;
			double horizontalSplitPosition = 0;
			double verticalSplitPosition = 0;
			int firstColumnVisibleInRightPane = 65535;
			int firstRowVisibleInBottomPane = 65535;

			CustomViewDisplayOptions displayOptions =
				view.GetDisplayOptions( worksheet );

			if ( displayOptions != null )
			{
				usesFrozenPanes = displayOptions.PanesAreFrozen;

				if ( displayOptions.PanesAreFrozen )
				{
					// Frozen rows put the top pane at row 0, with the split equal to the frozen
					// row count. With no frozen rows, the bottom pane's first row is written as
					// the top visible row, which matches Load's else branch.
					if ( displayOptions.FrozenPaneSettings.FrozenRows > 0 )
					{
						frozenVertically = true;
						firstRowVisibleInTopPane = 0;
						verticalSplitPosition =
							displayOptions.FrozenPaneSettings.FrozenRows;
						firstRowVisibleInBottomPane = displayOptions.FrozenPaneSettings.FirstRowInBottomPane;
					}
					else
					{
						frozenVertically = false;
						firstRowVisibleInTopPane =
							displayOptions.FrozenPaneSettings.FirstRowInBottomPane;
						verticalSplitPosition = 0;
						firstRowVisibleInBottomPane = 65535;
					}

					// Columns follow the same rule as rows, using the left pane and the right
					// pane's first column.
					if ( displayOptions.FrozenPaneSettings.FrozenColumns > 0 )
					{
						frozenHorizontally = true;
						firstColumnVisibleInLeftPane = 0;
						horizontalSplitPosition =
							displayOptions.FrozenPaneSettings.FrozenColumns;
						firstColumnVisibleInRightPane = displayOptions.FrozenPaneSettings.FirstColumnInRightPane;
					}
					else
					{
						frozenHorizontally = false;
						firstColumnVisibleInLeftPane =
							displayOptions.FrozenPaneSettings.FirstColumnInRightPane;
						horizontalSplitPosition = 0;
						firstColumnVisibleInRightPane = 65535;
					}
				}
				else
				{
					// A split-pane height in twips is turned back into a fractional row count by
					// walking rows from the top pane's first row, the inverse of Load's loop.
					if ( displayOptions.UnfrozenPaneSettings.TopPaneHeight > 0 )
					{
						frozenVertically = true;
						firstRowVisibleInTopPane = displayOptions.UnfrozenPaneSettings.FirstRowInTopPane;
						firstRowVisibleInBottomPane = displayOptions.UnfrozenPaneSettings.FirstRowInBottomPane;
						int heightRemaining =
							displayOptions.UnfrozenPaneSettings.TopPaneHeight;

						verticalSplitPosition = 0;
						int row = firstRowVisibleInTopPane;
						while (true)
						{
							int rowHeight =
								worksheet.GetRowHeightInTwips( row );

							// For example, a height of 750 with 300-twip rows gives 1 with 450
							// left, then 2 with 150 left, then 2 + 150/300 = 2.5. A row exactly as
							// tall as what remains takes the else branch and adds 1.0.
							if ( rowHeight < heightRemaining )
							{
								verticalSplitPosition += 1;
								heightRemaining -= rowHeight;
							}
							else
							{
								verticalSplitPosition +=
									(double)heightRemaining / rowHeight;

								break;
							}

							row++;
						}
					}
					else
					{
						frozenVertically = false;
						firstRowVisibleInTopPane = displayOptions.UnfrozenPaneSettings.FirstRowInTopPane;
						firstRowVisibleInBottomPane = 65535;
					}

					if ( displayOptions.UnfrozenPaneSettings.LeftPaneWidth > 0 )
					{
						frozenHorizontally = true;
						firstColumnVisibleInLeftPane = displayOptions.UnfrozenPaneSettings.FirstColumnInLeftPane;
						firstColumnVisibleInRightPane = displayOptions.UnfrozenPaneSettings.FirstColumnInRightPane;
						int widthRemaining =
							displayOptions.UnfrozenPaneSettings.LeftPaneWidth;

						horizontalSplitPosition = 0;
						int column = firstColumnVisibleInLeftPane;
						while (true)
						{
							int columnWidth =
								worksheet.GetColumnWidthInTwips( column );

							// The width walk works the same way: 1250 twips over 1000-twip columns
							// gives 1 + 250/1000 = 1.25.
							if ( columnWidth < widthRemaining )
							{
								horizontalSplitPosition += 1;
								widthRemaining -= columnWidth;
							}
							else
							{
								horizontalSplitPosition +=
									(double)widthRemaining / columnWidth;

								break;
							}

							column++;
						}
					}
					else
					{
						frozenHorizontally = false;
						firstColumnVisibleInLeftPane = displayOptions.UnfrozenPaneSettings.FirstColumnInLeftPane;
						firstColumnVisibleInRightPane = 65535;
					}
				}

				colorIndex = displayOptions.GridlineColorIndex;

				if ( displayOptions.View == WorksheetView.Normal )
				{
					usePageBreakPreview = false;
					usePageLayoutView = false;
				}
				else if ( displayOptions.View == WorksheetView.PageBreakPreview )
				{
					usePageBreakPreview = true;
					usePageLayoutView = false;
				}
				else
				{
					// Any view other than Normal or PageBreakPreview is written as page layout.
					usePageBreakPreview = false;
					usePageLayoutView = true;
				}

				magnification = displayOptions.MagnificationInCurrentView;
				showFormulasInCells = displayOptions.ShowFormulasInCells;
				showGridlines = displayOptions.ShowGridlines;
				showOutlineSymbols = displayOptions.ShowOutlineSymbols;
				showRowAndColumnHeaders = displayOptions.ShowRowAndColumnHeaders;
				showRulerInPageLayoutView = displayOptions.ShowRulerInPageLayoutView;
				showZeroValues = displayOptions.ShowZeroValues;
				visibility = displayOptions.Visibility;
			}

			PrintOptions printOptions =
				view.GetPrintOptions( worksheet );

			if ( printOptions != null )
			{
				centerHorizontally = printOptions.CenterHorizontally;
				centerVertically = printOptions.CenterVertically;
				printGridlines = printOptions.PrintGridlines;
				printRowAndColumnHeaders = printOptions.PrintRowAndColumnHeaders;
				useAutomaticScaling = printOptions.ScalingType == ScalingType.FitToPages;
			}

			// Hidden rows and columns only set flag bits 0x80000 and 0x200000, which Load does not
			// read.
			HiddenColumnCollection hiddenColumns =
				view.GetHiddenColumns( worksheet );

			if ( hiddenColumns != null &&
				hiddenColumns.Count > 0 )
			{
				hasHiddenColumns = true;
			}

			HiddenRowCollection hiddenRows =
				view.GetHiddenRows( worksheet );

			if ( hiddenRows != null &&
				hiddenRows.Count > 0 )
			{
				hasHiddenRows = true;
			}

			// Build up the flag value.
			uint flags = 0x00000000;
			flags |= showFormulasInCells ? (uint)0x00000002 : (uint)0x00000000;
			flags |= showGridlines ? (uint)0x00000004 : (uint)0x00000000;
			flags |= showRowAndColumnHeaders ? (uint)0x00000008 : (uint)0x00000000;
			flags |= showOutlineSymbols ? (uint)0x00000010 : (uint)0x00000000;
			flags |= showZeroValues ? (uint)0x00000020 : (uint)0x00000000;
			flags |= centerHorizontally ? (uint)0x00000040 : (uint)0x00000000;
			flags |= centerVertically ? (uint)0x00000080 : (uint)0x00000000;
			flags |= printRowAndColumnHeaders ? (uint)0x00000100 : (uint)0x00000000;
			flags |= printGridlines ? (uint)0x00000200 : (uint)0x00000000;
			flags |= useAutomaticScaling ? (uint)0x00000400 : (uint)0x00000000;
			// Frozen panes set both 0x8000 and 0x10000, while Load tests only 0x8000.
			flags |= usesFrozenPanes ? (uint)0x00018000 : (uint)0x00000000;
			flags |= frozenHorizontally ? (uint)0x00020000 : (uint)0x00000000;
			flags |= frozenVertically ? (uint)0x00040000 : (uint)0x00000000;
			flags |= hasHiddenRows ? (uint)0x00080000 : (uint)0x00000000;
			flags |= hasHiddenColumns ? (uint)0x00200000 : (uint)0x00000000;
			// Visibility goes into bits 22–23, the same bits Load reads it from.
			flags |= (uint)( (int)visibility << 22 );
			flags |= usePageBreakPreview ? (uint)0x04000000 : (uint)0x00000000;
			flags |= usePageLayoutView ? (uint)0x08000000 : (uint)0x00000000;
			flags |= showRulerInPageLayoutView ? (uint)0x20000000 : (uint)0x00000000;

			// Write out the data.
			manager.CurrentRecordStream.Write( view.Id.ToByteArray() );
			// The sheet id fills the slot Load skips after the guid; Load takes the worksheet from
			// the stack instead.
			manager.CurrentRecordStream.Write( worksheet.SheetId );
			manager.CurrentRecordStream.Write( (uint)magnification );
			manager.CurrentRecordStream.Write( (uint)colorIndex );
			// The constant 3 fills the reserved slot Load skips after the color index.
			manager.CurrentRecordStream.Write( (uint)0x00000003 );
			manager.CurrentRecordStream.Write( flags );
			manager.CurrentRecordStream.Write( (ushort)firstRowVisibleInTopPane );
			// The words after the top row and the left column hold those values plus one; Load
			// reads and discards them.
			manager.CurrentRecordStream.Write( (ushort)( firstRowVisibleInTopPane + 1 ) );
			manager.CurrentRecordStream.Write( (ushort)firstColumnVisibleInLeftPane );
			manager.CurrentRecordStream.Write( (ushort)( firstColumnVisibleInLeftPane + 1 ) );
			// The column offset is written before the row offset, the X-then-Y order Load reads.
			manager.CurrentRecordStream.Write( horizontalSplitPosition );
			manager.CurrentRecordStream.Write( verticalSplitPosition );
			manager.CurrentRecordStream.Write( (ushort)firstColumnVisibleInRightPane );
			manager.CurrentRecordStream.Write( (ushort)firstRowVisibleInBottomPane );
		}

		#endregion //Save

		#endregion //Public Methods

		#endregion //Methods

		#region Properties

		#region Type

		public override BIFF8RecordType Type
		{
			get
			{
				return BIFF8RecordType.USERSVIEWBEGIN;
			}
		}

		#endregion //Type

		#endregion //Properties
	}

	#endregion //USERSVIEWBEGINRecord
}
