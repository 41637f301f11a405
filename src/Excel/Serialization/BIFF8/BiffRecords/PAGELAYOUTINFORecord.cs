/*
 * Reads and writes a worksheet's page layout view settings: the magnification, plus flags for
 * whether page layout view is active, whether the ruler shows and whether whitespace is hidden.
 * Load and Save share one layout: a 16-bit value Save fills with the record type, a 16-bit zero, 8
 * zero bytes, the zoom, then the flags.
 */
#region Using directives
using System;

using Infragistics.Excel.Serialization.BIFF8.BiffRecords;


using Infragistics.Excel.Serialization.BIFF8.EscherRecords;
#endregion Using directives

namespace Infragistics.Excel.Serialization.BIFF8.BiffRecords
{
	#region PAGELAYOUTINFORecord
    
	internal class PAGELAYOUTINFORecord : Biff8RecordBase
	{
		#region Methods
		
			#region Load
		
		/// <summary>
		/// Loads data from the specified stream and the BIFF8 WorkbookSerializationManager supplied.
		/// </summary>
		/// <param name="manager">Current BIFF8 WorkbookSerializationManager</param>
		public override void Load( BIFF8WorkbookSerializationManager manager )
		{
			Worksheet worksheet = ( Worksheet )manager.ContextStack[ typeof( Worksheet ) ];
			if ( worksheet == null )
				return;

			manager.CurrentRecordStream.ReadUInt16();
			manager.CurrentRecordStream.ReadUInt16();
			manager.CurrentRecordStream.ReadBytes( 8 );
			ushort zoomLevel = manager.CurrentRecordStream.ReadUInt16();

			// A stored zoom of 0 is taken as 100.
			if (zoomLevel==0)
				zoomLevel = 100;
			
			worksheet.DisplayOptions.MagnificationInPageLayoutView = zoomLevel;

			ushort layoutViewFlag = manager.CurrentRecordStream.ReadUInt16( );
			bool isPageLayoutView = ( layoutViewFlag & 0x1 ) == 0x1;
			worksheet.DisplayOptions.ShowRulerInPageLayoutView = ( layoutViewFlag & 0x2 ) == 0x2;
			// Bit 0x4 is inverted: when it is set, whitespace is hidden.
			worksheet.DisplayOptions.ShowWhitespaceInPageLayoutView = ( layoutViewFlag & 0x4 ) != 0x4;

			// A cleared bit 0x1 leaves View unchanged rather than resetting it.
			if ( isPageLayoutView )
				worksheet.DisplayOptions.View = WorksheetView.PageLayout;
		}

			#endregion Load

			#region Save

		/// <summary>
		/// Saves data in the specified stream.
		/// </summary>
		/// <param name="manager"></param>
		public override void Save(BIFF8WorkbookSerializationManager manager)
		{
			Worksheet worksheet = ( Worksheet )manager.ContextStack[ typeof( Worksheet ) ];
			if ( worksheet == null )
				return;

			manager.CurrentRecordStream.Write( ( ushort )Type );
			manager.CurrentRecordStream.Write( ( ushort )0 );
			manager.CurrentRecordStream.Write( new byte[ 8 ] );
			manager.CurrentRecordStream.Write( ( ushort )worksheet.DisplayOptions.MagnificationInPageLayoutView );

			ushort layoutViewFlag = 0;
			if ( worksheet.DisplayOptions.View == WorksheetView.PageLayout )
				layoutViewFlag |= 0x1;
			if ( worksheet.DisplayOptions.ShowRulerInPageLayoutView )
				layoutViewFlag |= 0x2;
            // Page layout view with the ruler shown and whitespace hidden gives 0x1 | 0x2 | 0x4 =
            // 0x7, which Load decodes back to the same three settings.
            if (!worksheet.DisplayOptions.ShowWhitespaceInPageLayoutView)
				layoutViewFlag |= 0x4;
			manager.CurrentRecordStream.Write( layoutViewFlag );
		}

			#endregion Save

		#endregion Methods
		#region Type

		/// <summary>
		/// Retrieves a <typeparamref name="BIFF8RecordType"/> specifying type of record.
		/// </summary>
		public override BIFF8RecordType Type
		{
			get
			{
				return BIFF8RecordType.PAGELAYOUTINFO;
			}
		}
		#endregion Type
	}

	#endregion PAGELAYOUTINFORecord
}
