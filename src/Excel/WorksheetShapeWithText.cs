using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.InteropServices;
using Infragistics.Excel.Serialization.BIFF8.OBJRecords;

namespace Infragistics.Excel
{
	#region WorksheetShapeWithText

	/// <summary>
	/// A shape that shows formatted text.
	/// </summary>
	[ComVisible( true )]
	public abstract class WorksheetShapeWithText : WorksheetShape
	{
		private FormattedString text;

		internal WorksheetShapeWithText()
		{
		}

		internal WorksheetShapeWithText( WorksheetShape shape )
			: base( shape )
		{
			WorksheetShapeWithText shapeWithText = shape as WorksheetShapeWithText;
			if ( shapeWithText != null )
				this.text = shapeWithText.text;
		}

		/// <summary>Gets or sets the text of the shape.</summary>
		public FormattedString Text
		{
			get
			{
				if ( this.text == null )
					this.text = new FormattedString( string.Empty );

				return this.text;
			}
			set { this.text = value; }
		}
	}

	#endregion // WorksheetShapeWithText

	#region UnknownShapeWithText

	/// <summary>A shape with text of a kind this library does not model, kept as read.</summary>
	internal class UnknownShapeWithText : WorksheetShapeWithText
	{
		internal override ShapeType Type
		{
			get { return ShapeType.TextBox; }
		}
	}

	#endregion // UnknownShapeWithText

	#region WorksheetCellComment

	/// <summary>
	/// A comment attached to a cell; shown as a note shape.
	/// </summary>
	[ComVisible( true )]
	public class WorksheetCellComment : WorksheetShapeWithText
	{
		private WorksheetCell cell;
		private string author = string.Empty;
		private ushort noteOptionFlags;
		private bool visible;

		/// <summary>Creates an empty comment.</summary>
		public WorksheetCellComment()
		{
		}

		internal WorksheetCellComment( WorksheetShape shape )
			: base( shape )
		{
		}

		/// <summary>Gets or sets the author.</summary>
		public string Author
		{
			get { return this.author; }
			set { this.author = value ?? string.Empty; }
		}

		/// <summary>Gets the cell the comment is attached to.</summary>
		public WorksheetCell Cell
		{
			get { return this.cell; }
			internal set { this.cell = value; }
		}

		internal ushort NoteOptionFlags
		{
			get { return this.noteOptionFlags; }
			set
			{
				this.noteOptionFlags = value;
				this.visible = ( value & 0x0002 ) != 0;
			}
		}

		/// <summary>Gets or sets whether the comment is always shown.</summary>
		public bool Visible
		{
			get { return this.visible; }
			set { this.visible = value; }
		}

		internal override ShapeType Type
		{
			get { return ShapeType.Comment; }
		}
	}

	#endregion // WorksheetCellComment
}

namespace Infragistics.Excel.Serialization.BIFF8.OBJRecords
{
	/// <summary>The kinds of objects an OBJ record describes.</summary>
	internal enum ObjectType : ushort
	{
		Group = 0x00,
		Line = 0x01,
		Rectangle = 0x02,
		Oval = 0x03,
		Arc = 0x04,
		Chart = 0x05,
		Text = 0x06,
		Button = 0x07,
		Picture = 0x08,
		Comment = 0x19,
	}

	/// <summary>The ftCmo sub-record: object type, id and options.</summary>
	internal class CommonObjectData : OBJRecordBase
	{
		private ObjectType objectType;
		private ushort objectIdNumber;
		private ushort options = 0x6011;

		internal CommonObjectData()
		{
		}

		internal CommonObjectData( ObjectType objectType )
		{
			this.objectType = objectType;
		}

		internal ushort ObjectIdNumber
		{
			get { return this.objectIdNumber; }
			set { this.objectIdNumber = value; }
		}

		internal ObjectType ObjectType
		{
			get { return this.objectType; }
		}

		public override void Load( BIFF8WorkbookSerializationManager manager )
		{
			manager.CurrentRecordStream.ReadUInt16();
			this.objectType = (ObjectType)manager.CurrentRecordStream.ReadUInt16();
			this.objectIdNumber = manager.CurrentRecordStream.ReadUInt16();
			this.options = manager.CurrentRecordStream.ReadUInt16();
			manager.CurrentRecordStream.ReadBytes( 12 );
		}

		public override void Save( BIFF8WorkbookSerializationManager manager )
		{
			manager.CurrentRecordStream.Write( this.Type );
			manager.CurrentRecordStream.Write( (ushort)18 );
			manager.CurrentRecordStream.Write( (ushort)this.objectType );
			manager.CurrentRecordStream.Write( this.objectIdNumber );
			manager.CurrentRecordStream.Write( this.options );
			manager.CurrentRecordStream.Write( new byte[ 12 ] );
		}

		public override ushort Type
		{
			get { return 0x0015; }
		}
	}

	/// <summary>The ftCf sub-record: the clipboard format of a picture.</summary>
	internal class ClipboardFormat : OBJRecordBase
	{
		public override void Load( BIFF8WorkbookSerializationManager manager )
		{
			manager.CurrentRecordStream.ReadUInt16();
			manager.CurrentRecordStream.ReadUInt16();
		}

		public override void Save( BIFF8WorkbookSerializationManager manager )
		{
			manager.CurrentRecordStream.Write( this.Type );
			manager.CurrentRecordStream.Write( (ushort)2 );
			manager.CurrentRecordStream.Write( (ushort)0xFFFF );
		}

		public override ushort Type
		{
			get { return 0x0007; }
		}
	}

	/// <summary>The ftPioGrbit sub-record: picture options.</summary>
	internal class PictureOptionFlags : OBJRecordBase
	{
		public override void Load( BIFF8WorkbookSerializationManager manager )
		{
			manager.CurrentRecordStream.ReadUInt16();
			manager.CurrentRecordStream.ReadUInt16();
		}

		public override void Save( BIFF8WorkbookSerializationManager manager )
		{
			manager.CurrentRecordStream.Write( this.Type );
			manager.CurrentRecordStream.Write( (ushort)2 );
			manager.CurrentRecordStream.Write( (ushort)0 );
		}

		public override ushort Type
		{
			get { return 0x0008; }
		}
	}

	/// <summary>The ftEnd sub-record that ends an OBJ record.</summary>
	internal class End : OBJRecordBase
	{
		public override void Load( BIFF8WorkbookSerializationManager manager )
		{
			manager.CurrentRecordStream.ReadUInt16();
		}

		public override void Save( BIFF8WorkbookSerializationManager manager )
		{
			manager.CurrentRecordStream.Write( this.Type );
			manager.CurrentRecordStream.Write( (ushort)0 );
		}

		public override ushort Type
		{
			get { return 0x0000; }
		}
	}
}

namespace Infragistics.Excel.Serialization.BIFF8.EscherRecords
{
	using System.Collections.Generic;

	/// <summary>
	/// The drawing group container of the MSODRAWINGGROUP record: the drawing group record of the workbook.
	/// </summary>
	internal class DrawingGroupContainer : EscherRecordContainerBase
	{
		internal DrawingGroupContainer( BIFF8WorkbookSerializationManager manager )
			: base( 0x0F, 0, 0 )
		{
		}

		public override EscherRecordType Type
		{
			get { return EscherRecordType.DrawingGroupContainer; }
		}
	}

	/// <summary>
	/// The drawing container of a worksheet's MSODRAWING record.
	/// </summary>
	internal class DrawingContainer : EscherRecordContainerBase
	{
		internal DrawingContainer( BIFF8WorkbookSerializationManager manager )
			: base( 0x0F, 0, 0 )
		{
		}

		public override EscherRecordType Type
		{
			get { return EscherRecordType.DrawingContainer; }
		}
	}

	/// <summary>An Office drawing record this library keeps only as bytes.</summary>
	internal class UnknownEscherRecord : EscherRecordBase
	{
		private EscherRecordType type;

		internal UnknownEscherRecord( byte version, ushort instance, EscherRecordType type, uint recordLength )
			: base( version, instance, recordLength )
		{
			this.type = type;
		}

		public override EscherRecordType Type
		{
			get { return this.type; }
		}
	}
}
