using System;

namespace Infragistics.Excel.Serialization.BIFF8.BiffRecords
{
	#region TXORecord

	/// <summary>
	/// Holds the text of a shape, its option flags, its rotation, and its font runs.
	/// </summary>
	internal class TXORecord : Biff8RecordBase
	{
		#region Methods

		#region Public Methods

		#region Load

		public override void Load( BIFF8WorkbookSerializationManager manager )
		{
			ushort flags = manager.CurrentRecordStream.ReadUInt16();
			ushort rotation = manager.CurrentRecordStream.ReadUInt16();
			// Skips 6 reserved bytes so the read lines up with the layout Save writes.
			manager.CurrentRecordStream.Seek( 6, System.IO.SeekOrigin.Current );
			ushort textLength = manager.CurrentRecordStream.ReadUInt16();
			// This field is the byte length of the run data, 8 bytes per run, not a count of runs.
			ushort numFormattingRuns = manager.CurrentRecordStream.ReadUInt16();
			manager.CurrentRecordStream.Seek( 4, System.IO.SeekOrigin.Current );

			FormattedString text;
			if ( textLength == 0 )
			{
				text = new FormattedString( string.Empty );
			}
			else
			{
				text = manager.CurrentRecordStream.ReadFormattedString( textLength );

				// For example, 24 bytes gives 3 runs. The last entry is the terminator Save
				// writes, and its index equals the text length.
				int numRuns = numFormattingRuns / 8;
				for ( int i = 0; i < numRuns; i++ )
				{
					ushort index = manager.CurrentRecordStream.ReadUInt16();
					ushort fontIndex = manager.CurrentRecordStream.ReadUInt16();
					manager.CurrentRecordStream.Seek( 4, System.IO.SeekOrigin.Current );

					// Runs that start at or past the end of the text are dropped, which discards
					// the terminator entry.
					if ( index < textLength )
					{
						FormattingRun run = new FormattingRun( text, index, manager.Workbook );
						run.Font.SetFontFormatting( manager.Fonts[ fontIndex ] );
						text.FormattingRuns.Add( run );
					}
				}
			}

			// The data is always read from the stream first, even if there is no shape to receive
			// it.
			WorksheetShapeWithText shapeWithText = manager.ContextStack[ typeof( WorksheetShapeWithText ) ] as WorksheetShapeWithText;
			if ( shapeWithText == null )
				return;

			shapeWithText.Text = text;
			shapeWithText.TxoOptionFlags = flags;
			shapeWithText.Rotation = rotation;
		}

		#endregion //Load

		#region Save

		public override void Save( BIFF8WorkbookSerializationManager manager )
		{
			// The BIFF record length for a TXO record is 0x12 if the text is 0-length or 0x12 + 8 * (the number of formatting runs plus 1)
			// if the text is greater than 0 in length.
			//
			long recordLengthPosition = manager.WorkbookStream.Position;

			WorksheetShapeWithText shapeWithText = manager.ContextStack[ typeof( WorksheetShapeWithText ) ] as WorksheetShapeWithText;
			if ( shapeWithText == null )
				return;

			// Option flags.
			manager.CurrentRecordStream.Write( shapeWithText.TxoOptionFlags );

			// Text rotation.
			manager.CurrentRecordStream.Write( shapeWithText.Rotation );

			// Give a few blank bytes.
			manager.CurrentRecordStream.Write( new byte[] { 0, 0, 0, 0, 0, 0 } );

			// Text length.
			int textLength = shapeWithText.Text.UnformattedString.Length;
			manager.CurrentRecordStream.Write( (ushort)textLength );

			// Formatting run length. If the text length is 0, this value 
			// should be 0 as well.
			if ( textLength == 0 )
			{
				manager.CurrentRecordStream.Write( (ushort)0 );
			}
			else
			{
				// The run length covers each run plus the terminating entry, so 2 runs give 24
				// bytes.
				manager.CurrentRecordStream.Write( (ushort)( 8 * ( shapeWithText.Text.FormattingRuns.Count + 1 ) ) );
			}

			// Give us some more blank space.
			manager.CurrentRecordStream.Write( new byte[] { 0, 0, 0, 0 } );

			// We have to go to the continue records now for the rest of 
			// the information, so short circuit.
			if ( textLength == 0 )
				return;

			// The text and the runs each go into their own block, which Load reads after the fixed
			// header.
			manager.CurrentRecordStream.CapCurrentBlock();

			// Write the unformatted text.
			manager.CurrentRecordStream.Write( shapeWithText.Text, false );

			manager.CurrentRecordStream.CapCurrentBlock();

			// Write each formatting run.
			foreach ( FormattingRun run in shapeWithText.Text.FormattingRuns )
			{
				manager.CurrentRecordStream.Write( (ushort)run.FirstFormattedChar );
				manager.CurrentRecordStream.Write( (ushort)run.Font.Element.IndexInFontCollection );
				manager.CurrentRecordStream.Write( new byte[] { 0, 0, 0, 0 } );
			}

			// Finish up the TXO.
			manager.CurrentRecordStream.Write( (ushort)textLength );
			// This terminator entry has the text length as its index and font 0, and Load drops
			// it.
			manager.CurrentRecordStream.Write( (ushort)0 );
			manager.CurrentRecordStream.Write( new byte[] { 0, 0, 0, 0 } );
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
				return BIFF8RecordType.TXO;
			}
		}

		#endregion //Type

		#endregion //Properties
	}
	#endregion //TXORecord
}
