/*
 * Reads and writes the workbook-level part of a custom view: the active sheet id, a 16-byte view
 * guid, window bounds in pixels, the tab bar width, a flag word of window options and the view
 * name. Load adds a new view to Workbook.CustomViews and copies the values onto its WindowOptions;
 * Save reads the CustomView from the context stack. The per-sheet view record looks views up by
 * this guid, so this record must be loaded first for that lookup to find a view.
 */
using System;

namespace Infragistics.Excel.Serialization.BIFF8.BiffRecords
{
	#region USERBVIEWRecord

	internal class USERBVIEWRecord : Biff8RecordBase
	{
		#region Methods

		#region Public Methods

		#region Load

		public override void Load( BIFF8WorkbookSerializationManager manager )
		{
			// Reserved bytes
			manager.CurrentRecordStream.ReadUInt32();

			// Active worksheet ID
			int activeWorksheetId = manager.CurrentRecordStream.ReadInt32();

			// Save writes Guid.ToByteArray, so these 16 bytes rebuild the same guid.
			Guid guid = new Guid( manager.CurrentRecordStream.ReadBytes( 16 ) ); 

			int left = manager.CurrentRecordStream.ReadInt32();
			int top = manager.CurrentRecordStream.ReadInt32();
			int width = manager.CurrentRecordStream.ReadInt32();
			int height = manager.CurrentRecordStream.ReadInt32();

			ushort tabBarWidth = manager.CurrentRecordStream.ReadUInt16();

			ushort flags = manager.CurrentRecordStream.ReadUInt16();

			// Bit 0x0004 is not read here, but Save always sets it.
			bool showFormulaBar = ( flags & 0x0001 ) == 0x0001;
			bool showStatusBar = ( flags & 0x0002 ) == 0x0002;
			bool horizScrollVisible = ( flags & 0x0010 ) == 0x0010;
			bool vertScrollVisible = ( flags & 0x0020 ) == 0x0020;
			bool tabBarVisible = ( flags & 0x0040 ) == 0x0040;
			bool isMaximized = ( flags & 0x0080 ) == 0x0080;
			// Bits 8–9 hold the object display style, so flags 0x0280 give style 2 with the window
			// maximized.
			ObjectDisplayStyle objectDisplayStyle = (ObjectDisplayStyle)( ( flags & 0x0300 ) >> 8 );
			bool savePrintOptions = ( flags & 0x0400 ) == 0x0400;
			bool saveHiddenRowsAndColumns = ( flags & 0x0800 ) == 0x0800;

			// Each visible scroll bar adds its own flag, so both bits set give Horizontal |
			// Vertical and neither bit gives None.
			ScrollBars scrollBars = ScrollBars.None;
			scrollBars |= horizScrollVisible ? ScrollBars.Horizontal : 0;
			scrollBars |= vertScrollVisible ? ScrollBars.Vertical : 0;

			// Reserved bytes
			manager.CurrentRecordStream.ReadUInt16();
			// These are the three words Save fills with a thumbnail size of 100, then 0, then
			// 0xFFFF; Load keeps none of them.
			manager.CurrentRecordStream.ReadUInt16();
			manager.CurrentRecordStream.ReadUInt16();

			string viewName = manager.CurrentRecordStream.ReadFormattedString( LengthType.SixteenBit ).UnformattedString;

			// The name and the two save flags go to Add, and the remaining settings are set on the
			// view it returns.
			CustomView view = manager.Workbook.CustomViews.Add( viewName, savePrintOptions, saveHiddenRowsAndColumns );

			view.Id = guid;
			view.WindowOptions.BoundsInPixels = new System.Drawing.Rectangle( left, top, width, height );
			view.WindowOptions.Maximized = isMaximized;
			view.WindowOptions.ObjectDisplayStyle = objectDisplayStyle;
			view.WindowOptions.ScrollBars = scrollBars;
			// The raw sheet id is stored here; Save writes SelectedWorksheet.SheetId instead, or 0
			// when no worksheet is selected.
			view.WindowOptions.SelectedWorksheetTabId = activeWorksheetId;
			view.WindowOptions.ShowFormulaBar = showFormulaBar;
			view.WindowOptions.ShowStatusBar = showStatusBar;
			view.WindowOptions.TabBarVisible = tabBarVisible;
			view.WindowOptions.TabBarWidth = tabBarWidth;
		}

		#endregion //Load

		#region Save

		public override void Save( BIFF8WorkbookSerializationManager manager )
		{
			CustomView view = manager.ContextStack[ typeof( CustomView ) ] as CustomView;

			if ( view == null )
				return;

			// Write the reserved bytes.
			manager.CurrentRecordStream.Write( (uint)0x0000088E );

			// Write the active worksheet id.
			Worksheet activeWorksheet = view.WindowOptions.SelectedWorksheet;
			if ( activeWorksheet == null )
				manager.CurrentRecordStream.Write( (uint)0 );
			else
				manager.CurrentRecordStream.Write( (uint)activeWorksheet.SheetId );

			// Write the view guid.
			manager.CurrentRecordStream.Write( view.Id.ToByteArray() );

			// Write the window information.
			manager.CurrentRecordStream.Write( (uint)view.WindowOptions.BoundsInPixels.Left );
			// Each cast to uint keeps the bit pattern, so a negative left or top written here
			// reads back as the same value through ReadInt32.
			manager.CurrentRecordStream.Write( (uint)view.WindowOptions.BoundsInPixels.Top );
			manager.CurrentRecordStream.Write( (uint)view.WindowOptions.BoundsInPixels.Width );
			manager.CurrentRecordStream.Write( (uint)view.WindowOptions.BoundsInPixels.Height );

			// Write the tab bar width.
			manager.CurrentRecordStream.Write( (ushort)view.WindowOptions.TabBarWidth );

			// Write the flags telling how to handle the window options.
			ushort flags = 0x0004;
			flags |= view.WindowOptions.ShowFormulaBar ? (ushort)0x0001 : (ushort)0x0000;
			flags |= view.WindowOptions.ShowStatusBar ? (ushort)0x0002 : (ushort)0x0000;
			flags |= ( view.WindowOptions.ScrollBars & ScrollBars.Horizontal ) != 0 ? (ushort)0x0010 : (ushort)0x0000;
			flags |= ( view.WindowOptions.ScrollBars & ScrollBars.Vertical ) != 0 ? (ushort)0x0020 : (ushort)0x0000;
			flags |= view.WindowOptions.TabBarVisible ? (ushort)0x0040 : (ushort)0x0000;
			flags |= view.WindowOptions.Maximized ? (ushort)0x0080 : (ushort)0x0000;
			// The display style goes back into bits 8–9, mirroring the shift in Load.
			flags |= (ushort)( (int)view.WindowOptions.ObjectDisplayStyle << 8 );
			flags |= view.SavePrintOptions ? (ushort)0x0400 : (ushort)0x0000;
			flags |= view.SaveHiddenRowsAndColumns ? (ushort)0x0800 : (ushort)0x0000;

			manager.CurrentRecordStream.Write( flags );

			// Write the thumbnail size.
			ushort thumbnailSize = 100;
			manager.CurrentRecordStream.Write( thumbnailSize );

			// Write the thumbnail workbook window id.
			manager.CurrentRecordStream.Write( Convert.ToUInt16( false ) );

			// Write the reserved bytes.
			manager.CurrentRecordStream.Write( (ushort)0xFFFF );

			// Write the view name.
			manager.CurrentRecordStream.Write( view.Name, LengthType.SixteenBit );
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
				return BIFF8RecordType.USERBVIEW;
			}
		}

		#endregion //Type

		#endregion //Properties
	}

	#endregion //USERBVIEWRecord
}
