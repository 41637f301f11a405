/*
 * Links cell comments to shapes. Loading reads a cell position, option flags, an object id and an
 * author. It then finds the text box whose first OBJ record has that id, removes it from the
 * worksheet's shapes and attaches it to the cell as a WorksheetCellComment, so the shapes must
 * already be loaded. Saving writes the same fields from the comment of the cell on the context
 * stack.
 */
#region Using directives
using System;
using Infragistics.Excel.CalcEngine;
using Infragistics.Excel.Serialization.BIFF8.OBJRecords;
#endregion Using directives

namespace Infragistics.Excel.Serialization.BIFF8.BiffRecords
{
	#region NOTERecord
    
	internal class NOTERecord : Biff8RecordBase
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

			ushort row = manager.CurrentRecordStream.ReadUInt16();
			ushort column = manager.CurrentRecordStream.ReadUInt16();
			WorksheetCell cell = worksheet.Rows[ row ].Cells[ column ];
            ushort optionFlags = manager.CurrentRecordStream.ReadUInt16();

			ushort objectIdNumber = manager.CurrentRecordStream.ReadUInt16();

			FormattedString author = manager.CurrentRecordStream.ReadFormattedString( LengthType.SixteenBit );

			foreach (WorksheetShape shape in worksheet.Shapes)
			{
				WorksheetShapeWithText shapeWithText = shape as WorksheetShapeWithText;

				// Only text boxes with at least one OBJ record qualify, since the id is read from
				// the first one.
				if (	shapeWithText						== null                     ||
						shapeWithText.Type					!= ShapeType.TextBox		||
						shapeWithText.ObjRecords			== null						||
					    shapeWithText.ObjRecords.Count      == 0)
					continue;

				if ( ( ( CommonObjectData )shapeWithText.ObjRecords[ 0 ] ).ObjectIdNumber == objectIdNumber )
				{
					// The shape moves out of the worksheet's shape collection and into the comment
					// held by the cell.
					worksheet.Shapes.Remove( shape );
	
					WorksheetCellComment comment = new WorksheetCellComment( shapeWithText );
					comment.Author = author.UnformattedString;
                    comment.NoteOptionFlags = optionFlags;
					cell.Comment = comment;
                    // Stops at the first match, so enumeration of Shapes does not continue after
                    // Remove has changed it.
                    break;
				}
			}
		}

			#endregion Load

			#region Save

		/// <summary>
		/// Saves data in the specified stream.
		/// </summary>
		/// <param name="manager"></param>
		public override void Save(BIFF8WorkbookSerializationManager manager)
		{
			WorksheetCell cell = ( WorksheetCell )manager.ContextStack[ typeof( WorksheetCell ) ];
			if ( cell == null )
				return;

			if ( cell.Comment == null )
				return;

			// Without OBJ records there is no object id to write, so nothing is written for this
			// cell.
			if ( cell.Comment.ObjRecords == null || cell.Comment.ObjRecords.Count == 0 )
				return;

			manager.CurrentRecordStream.Write( ( ushort )cell.RowIndex );

			manager.CurrentRecordStream.Write( ( ushort )cell.ColumnIndex );

            manager.CurrentRecordStream.Write( cell.Comment.NoteOptionFlags );

			manager.CurrentRecordStream.Write( ( ( CommonObjectData )cell.Comment.ObjRecords[ 0 ] ).ObjectIdNumber );
	
			manager.CurrentRecordStream.Write( cell.Comment.Author, Infragistics.Excel.Serialization.LengthType.SixteenBit );

			// Appends a zero byte when the length is even, so the record always ends at an odd
			// length; for example, 14 becomes 15.
			if ( manager.CurrentRecordStream.Length % 2 == 0 )
			{
				manager.CurrentRecordStream.Write( ( byte )0 );
			}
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
				return BIFF8RecordType.NOTE;
			}
		}
		#endregion Type
	}

	#endregion NOTERecord
}
