/*
 * Maps workbook and worksheet window settings to and from their binary records. WINDOW1 carries
 * the workbook window's bounds, a flag word for the maximized state, scroll bars and tab bar, the
 * selected and first visible tab, and the tab bar width. WINDOW2 is read and written for the
 * worksheet on the manager's context stack. It holds a flag word for what is shown, the gridline
 * color index and, when the record is long enough, two magnifications. In each class Load and Save
 * use the same field order and the same bit values.
 */
#region Using directives
using System;
using System.Drawing;
#endregion Using directives

namespace Infragistics.Excel.Serialization.BIFF8.BiffRecords
{
	#region WINDOW1Record

	/// <summary>
	/// The workbook window: position and size, visible bars, selected and first visible tab.
	/// </summary>
	internal class WINDOW1Record : Biff8RecordBase
	{
		public override void Load( BIFF8WorkbookSerializationManager manager )
		{
			WorkbookWindowOptions options = manager.Workbook.WindowOptions;

			// Nine 16-bit fields in fixed order; the eighth is skipped on load and written as 1 on
			// save.
			int x = manager.CurrentRecordStream.ReadUInt16();
			int y = manager.CurrentRecordStream.ReadUInt16();
			int width = manager.CurrentRecordStream.ReadUInt16();
			int height = manager.CurrentRecordStream.ReadUInt16();
			ushort flags = manager.CurrentRecordStream.ReadUInt16();
			ushort selectedTab = manager.CurrentRecordStream.ReadUInt16();
			ushort firstVisibleTab = manager.CurrentRecordStream.ReadUInt16();
			manager.CurrentRecordStream.ReadUInt16();
			ushort tabRatio = manager.CurrentRecordStream.ReadUInt16();

			options.BoundsInPixels = new Rectangle( x, y, width, height );
			// Flag bits: 0x0002 maximized, 0x0008 horizontal and 0x0010 vertical scroll bar,
			// 0x0020 tab bar; for example flags 0x0038 give both scroll bars and a visible tab
			// bar.
			options.Maximized = ( flags & 0x0002 ) != 0;
			ScrollBars scrollBars = ScrollBars.None;
			if ( ( flags & 0x0008 ) != 0 ) scrollBars |= ScrollBars.Horizontal;
			if ( ( flags & 0x0010 ) != 0 ) scrollBars |= ScrollBars.Vertical;
			options.ScrollBars = scrollBars;
			options.TabBarVisible = ( flags & 0x0020 ) != 0;
			options.FirstVisibleTabIndex = firstVisibleTab;
			options.TabBarWidth = tabRatio;
			// The selected tab is kept on the manager, not on the window options.
			manager.SelectedWorksheetIndex = selectedTab;
		}

		public override void Save( BIFF8WorkbookSerializationManager manager )
		{
			WorkbookWindowOptions options = manager.Workbook.WindowOptions;
			Rectangle bounds = options.BoundsInPixels;

			ushort flags = 0;
			if ( options.Maximized ) flags |= 0x0002;
			if ( ( options.ScrollBars & ScrollBars.Horizontal ) != 0 ) flags |= 0x0008;
			if ( ( options.ScrollBars & ScrollBars.Vertical ) != 0 ) flags |= 0x0010;
			if ( options.TabBarVisible ) flags |= 0x0020;

			// Each coordinate and size is cast to ushort, so only values from 0 to 65535 are
			// written unchanged.
			manager.CurrentRecordStream.Write( (ushort)bounds.X );
			manager.CurrentRecordStream.Write( (ushort)bounds.Y );
			manager.CurrentRecordStream.Write( (ushort)bounds.Width );
			manager.CurrentRecordStream.Write( (ushort)bounds.Height );
			manager.CurrentRecordStream.Write( flags );
			// SelectedWorksheetTabId goes into the field that Load reads as the selected worksheet
			// index.
			manager.CurrentRecordStream.Write( (ushort)options.SelectedWorksheetTabId );
			manager.CurrentRecordStream.Write( (ushort)options.FirstVisibleTabIndex );
			manager.CurrentRecordStream.Write( (ushort)1 );
			manager.CurrentRecordStream.Write( (ushort)options.TabBarWidth );
		}

		public override BIFF8RecordType Type
		{
			get { return BIFF8RecordType.WINDOW1; }
		}
	}

	#endregion WINDOW1Record

	#region WINDOW2Record

	/// <summary>
	/// The window of a worksheet: what is shown, frozen panes, first visible cell, selection.
	/// </summary>
	internal class WINDOW2Record : Biff8RecordBase
	{
		public override void Load( BIFF8WorkbookSerializationManager manager )
		{
			Worksheet worksheet = manager.ContextStack[ typeof( Worksheet ) ] as Worksheet;
			if ( worksheet == null )
				return;

			WorksheetDisplayOptions options = worksheet.DisplayOptions;
			ushort flags = manager.CurrentRecordStream.ReadUInt16();
			// Skips the top row and left column, which Save writes as zero.
			manager.CurrentRecordStream.ReadUInt16();
			manager.CurrentRecordStream.ReadUInt16();
			ushort gridlineColor = manager.CurrentRecordStream.ReadUInt16();

			options.ShowFormulasInCells = ( flags & 0x0001 ) != 0;
			options.ShowGridlines = ( flags & 0x0002 ) != 0;
			options.ShowRowAndColumnHeaders = ( flags & 0x0004 ) != 0;
			options.PanesAreFrozen = ( flags & 0x0008 ) != 0;
			options.ShowZeroValues = ( flags & 0x0010 ) != 0;
			options.UseAutomaticGridlineColor = ( flags & 0x0020 ) != 0;
			options.ShowOutlineSymbols = ( flags & 0x0080 ) != 0;
			options.View = ( flags & 0x0800 ) != 0 ? WorksheetView.PageBreakPreview : WorksheetView.Normal;
			options.GridlineColorIndex = gridlineColor;

			// The fields read so far take 8 bytes and the next three end at byte 14, so a shorter
			// record leaves both magnifications as they are.
			if ( manager.CurrentRecordStream.Length >= 14 )
			{
				manager.CurrentRecordStream.ReadUInt16();
				ushort pageBreakMagnification = manager.CurrentRecordStream.ReadUInt16();
				ushort normalMagnification = manager.CurrentRecordStream.ReadUInt16();
				// A zero magnification means none is stored, so the option keeps its current
				// value.
				if ( pageBreakMagnification != 0 )
					options.MagnificationInPageBreakView = pageBreakMagnification;
				if ( normalMagnification != 0 )
					options.MagnificationInNormalView = normalMagnification;
			}
		}

		public override void Save( BIFF8WorkbookSerializationManager manager )
		{
			Worksheet worksheet = manager.ContextStack[ typeof( Worksheet ) ] as Worksheet;
			if ( worksheet == null )
				return;

			WorksheetDisplayOptions options = worksheet.DisplayOptions;
			// Only the workbook's selected worksheet gets the selection bits.
			bool selected = manager.Workbook.WindowOptions.SelectedWorksheet == worksheet;

			ushort flags = 0;
			if ( options.ShowFormulasInCells ) flags |= 0x0001;
			if ( options.ShowGridlines ) flags |= 0x0002;
			if ( options.ShowRowAndColumnHeaders ) flags |= 0x0004;
			// Frozen panes also set 0x0100, and selection sets 0x0200 and 0x0400; Load reads none
			// of these three bits.
			if ( options.PanesAreFrozen ) flags |= 0x0008 | 0x0100;
			if ( options.ShowZeroValues ) flags |= 0x0010;
			if ( options.UseAutomaticGridlineColor ) flags |= 0x0020;
			if ( options.ShowOutlineSymbols ) flags |= 0x0080;
			if ( selected ) flags |= 0x0200 | 0x0400;
			if ( options.View == WorksheetView.PageBreakPreview ) flags |= 0x0800;

			manager.CurrentRecordStream.Write( flags );
			manager.CurrentRecordStream.Write( (ushort)0 );		// top row
			manager.CurrentRecordStream.Write( (ushort)0 );		// left column
			manager.CurrentRecordStream.Write( (ushort)options.GridlineColorIndex );
			manager.CurrentRecordStream.Write( (ushort)0 );
			// Page break magnification is written only in page break preview, and a normal
			// magnification of 100 is written as 0; Load treats 0 as absent, so those options keep
			// their existing values on load.
			manager.CurrentRecordStream.Write( (ushort)( options.View == WorksheetView.PageBreakPreview ? options.MagnificationInPageBreakView : 0 ) );
			manager.CurrentRecordStream.Write( (ushort)( options.MagnificationInNormalView == 100 ? 0 : options.MagnificationInNormalView ) );
			// A closing zero 32-bit field makes the record 18 bytes.
			manager.CurrentRecordStream.Write( (uint)0 );
		}

		public override BIFF8RecordType Type
		{
			get { return BIFF8RecordType.WINDOW2; }
		}
	}

	#endregion WINDOW2Record
}
