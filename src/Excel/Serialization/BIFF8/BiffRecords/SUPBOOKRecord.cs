/*
 * Reads and writes an entry describing a workbook that formulas refer to: a 16-bit sheet count,
 * then a 16-bit id. Two reserved ids mark the current workbook and the add-in function list, and
 * nothing follows either of them. Any other id is the character count of a URL-encoded file path,
 * which is followed by that many sheet names. Save chooses the form from the type of the reference
 * found on the context stack.
 */
using System;
using System.Collections.Generic;

namespace Infragistics.Excel.Serialization.BIFF8.BiffRecords
{
	#region SUPBOOKRecord

	internal class SUPBOOKRecord : Biff8RecordBase
	{
		#region Constants

		private const int CurrentWorkbookID = 0x0401;
		private const int AddInFunctionListID = 0x3A01;

		#endregion //Constants
	
		#region Methods

		#region Public Methods

		#region Load

		public override void Load( BIFF8WorkbookSerializationManager manager )
		{
			ushort numberOfSheets = manager.CurrentRecordStream.ReadUInt16();

			ushort id = manager.CurrentRecordStream.ReadUInt16();

			// Nothing follows the id for the current workbook, so reading stops here.
			if ( id == CurrentWorkbookID )
			{
				WorkbookReferenceBase reference = manager.CurrentWorkbookReference;
				return;
			}

			if ( id == AddInFunctionListID )
			{
				// The add-in reference is stored on the manager, and nothing more is read from the
				// entry.
				manager.AddInFunctionsWorkbookReference = new AddInFunctionsWorkbookReference( manager );
				
				return;
			}

			// Here the id word is passed as the path length, and the path is then decoded relative
			// to manager.FilePath; on Save, the 16-bit length prefix written before the path lands
			// in this same slot.
			string workbookFilePath = manager.CurrentRecordStream.ReadFormattedString( id ).UnformattedString;
			workbookFilePath = Utilities.DecodeURL( manager.FilePath, workbookFilePath );

			string[] worksheetNames = new string[ numberOfSheets ];
			for ( int i = 0; i < numberOfSheets; i++ )
			{
				FormattedString formattedName =
					manager.CurrentRecordStream.ReadFormattedString( LengthType.SixteenBit );

				worksheetNames[ i ] = formattedName.UnformattedString;
			}

			ExternalWorkbookReference wbReference =
				manager.GetExternalReference( workbookFilePath, true ) as ExternalWorkbookReference;

			// Sheet names are kept only when the manager returns an ExternalWorkbookReference.
			if ( wbReference != null )
				wbReference.WorksheetNames.AddRange( worksheetNames );
		}

		#endregion //Load

		#region Save

		public override void Save( BIFF8WorkbookSerializationManager manager )
		{

			WorkbookReferenceBase reference = (WorkbookReferenceBase)manager.ContextStack[ typeof( WorkbookReferenceBase ) ];

			if ( reference == null )
				return;

			if ( reference is CurrentWorkbookReference )
			{
				// Number of sheets

				manager.CurrentRecordStream.Write( (ushort)manager.Workbook.Worksheets.Count );
				
				// Magic constant that specifies the current workbook.

				manager.CurrentRecordStream.Write( (ushort)CurrentWorkbookID );

				
				return;
			}
			else if ( reference is AddInFunctionsWorkbookReference )
			{
				// Number of sheets

				manager.CurrentRecordStream.Write( (ushort)1 );

				// Magic constant that specifies the ADDIN function workbook.

				manager.CurrentRecordStream.Write( (ushort)AddInFunctionListID );

				return;
			}

			// References other than the two special kinds must be external; any other type leaves
			// externalReference null, and the next line then throws.
			ExternalWorkbookReference externalReference = reference as ExternalWorkbookReference;

			manager.CurrentRecordStream.Write( (ushort)externalReference.WorksheetNames.Count );
			manager.CurrentRecordStream.Write( Utilities.EncodeURL( externalReference.FileName ),
				LengthType.SixteenBit );

			foreach ( string worksheetName in externalReference.WorksheetNames )
			{
				manager.CurrentRecordStream.Write( worksheetName, LengthType.SixteenBit );
			}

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
				return BIFF8RecordType.SUPBOOK;
			}
		}

		#endregion //Type

		#endregion //Properties
	}
	#endregion //SUPBOOKRecord
}
