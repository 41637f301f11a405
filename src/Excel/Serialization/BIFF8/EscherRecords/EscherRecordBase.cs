/*
 * Reads and writes the Office drawing records held in BIFF8 MSODRAWING data. Each record has an 8
 * byte header: one ushort packs the version into the low 4 bits and the instance into the upper 12
 * bits, followed by the type and the data length. LoadRecord walks these headers through the
 * current record stream, entering containers and jumping past the data of every other record. A
 * container writes its own header and then each child in the order added. A property table and a
 * callout rule set their length and instance before the base class writes the header.
 */
using System;
using System.Collections.Generic;

namespace Infragistics.Excel.Serialization.BIFF8.EscherRecords
{
	#region EscherRecordType

	/// <summary>The record types of the Office drawing (Escher) format kept in MSODRAWING records.</summary>
	internal enum EscherRecordType : ushort
	{
		DrawingGroupContainer = 0xF000,
		BStoreContainer = 0xF001,
		DrawingContainer = 0xF002,
		GroupContainer = 0xF003,
		ShapeContainer = 0xF004,
		SolverContainer = 0xF005,
		DrawingGroup = 0xF006,
		Drawing = 0xF008,
		GroupShape = 0xF009,
		Shape = 0xF00A,
		PropertyTable1 = 0xF00B,
		ClientTextbox = 0xF00D,
		ChildAnchor = 0xF00F,
		ClientAnchor = 0xF010,
		ClientData = 0xF011,
		EscherSolverRule_Type1 = 0xF012,
		EscherSolverRule_Type2 = 0xF014,
		EscherSolverRule_Type3 = 0xF017,
		EscherSolverRule_Type4 = 0xF018,
		Selections = 0xF119,
		SplitMenuColors = 0xF11E,
		PropertyTable3 = 0xF121,
		PropertyTable2 = 0xF122,
		EscherSolverRule_Type5 = 0xF019,
	}

	#endregion // EscherRecordType

	#region EscherRecordBase

	/// <summary>
	/// An Office drawing record: an 8 byte header (version, instance, type, length) and its data.
	/// </summary>
	internal abstract class EscherRecordBase
	{
		/// <summary>
		/// Only the low 4 bits are written back by Save.
		/// </summary>
		private byte version;
		private ushort instance;
		private uint recordLength;

		protected EscherRecordBase( byte version, ushort instance, uint recordLength )
		{
			this.version = version;
			this.instance = instance;
			this.recordLength = recordLength;
		}

		public abstract EscherRecordType Type { get; }

		public ushort Instance
		{
			get { return this.instance; }
			set { this.instance = value; }
		}

		public uint RecordLength
		{
			get { return this.recordLength; }
			set { this.recordLength = value; }
		}

		public byte Version
		{
			get { return this.version; }
		}

		/// <summary>
		/// Reads the drawing records of the current record stream: each header, then the data.
		/// Containers are entered; records this library does not model are skipped.
		/// </summary>
		internal static void LoadRecord( BIFF8WorkbookSerializationManager manager )
		{
			BiffRecordStream stream = manager.CurrentRecordStream;
			// Loops only while a whole 8 byte header remains, so fewer trailing bytes are left
			// unread.
			while ( stream.Position + 8 <= stream.Length )
			{
				ushort versionAndInstance = stream.ReadUInt16();
				EscherRecordType type = (EscherRecordType)stream.ReadUInt16();
				uint length = stream.ReadUInt32();
				// The instance, the upper 12 bits of versionAndInstance, is not used while
				// walking.
				byte version = (byte)( versionAndInstance & 0x0F );

				// Containers (version 0xF) hold records: read on into them.
				if ( version == 0x0F )
					continue;

				// Clamped so a length running past the data cannot move the position beyond the
				// stream; e.g. position 100, length 50, stream length 120 gives 120, and the loop
				// ends.
				long next = Math.Min( stream.Length, stream.Position + length );
				stream.Position = next;
			}
		}

		/// <summary>Reads the record data; the header has been read.</summary>
		public virtual void Load( BIFF8WorkbookSerializationManager manager )
		{
			// Skips the data by reading and discarding recordLength bytes, for records that keep
			// nothing.
			if ( this.recordLength > 0 )
				manager.CurrentRecordStream.ReadBytes( (int)this.recordLength );
		}

		/// <summary>Writes the record header.</summary>
		public virtual void Save( BIFF8WorkbookSerializationManager manager )
		{
			// Instance is shifted above the 4 version bits; e.g. instance 3, version 3 gives
			// 0x0033, and instance bits past the 12th are lost by the ushort cast.
			manager.CurrentRecordStream.Write( (ushort)( ( this.instance << 4 ) | ( this.version & 0x0F ) ) );
			manager.CurrentRecordStream.Write( (ushort)this.Type );
			manager.CurrentRecordStream.Write( this.recordLength );
		}
	}

	#endregion // EscherRecordBase

	#region EscherRecordContainerBase

	/// <summary>
	/// An Office drawing record that holds other records.
	/// </summary>
	internal abstract class EscherRecordContainerBase : EscherRecordBase
	{
		private List<EscherRecordBase> childRecords = new List<EscherRecordBase>();

		protected EscherRecordContainerBase( byte version, ushort instance, uint recordLength )
			: base( version, instance, recordLength )
		{
		}

		protected void AddChildRecord( EscherRecordBase record )
		{
			// A record that ValidateChildRecord rejects is dropped without any error.
			if ( this.ValidateChildRecord( record ) )
				this.childRecords.Add( record );
		}

		/// <summary>
		/// Accepts every record; subclasses override this to limit which children they keep.
		/// </summary>
		protected virtual bool ValidateChildRecord( EscherRecordBase childRecord )
		{
			return true;
		}

		internal int ChildRecordCount
		{
			get { return this.childRecords.Count; }
		}

		public override void Save( BIFF8WorkbookSerializationManager manager )
		{
			base.Save( manager );
			// Children follow the header in the order they were added.
			foreach ( EscherRecordBase record in this.childRecords )
				record.Save( manager );
		}
	}

	#endregion // EscherRecordContainerBase

	#region PropertyTableBase

	/// <summary>
	/// An Office drawing property table: property ids with values; complex values follow the table.
	/// </summary>
	internal abstract class PropertyTableBase : EscherRecordBase
	{
		/// <summary>
		/// Value is the plain value, or for a complex property the byte length of ComplexData that
		/// follows the table.
		/// </summary>
		internal class PropertyValue
		{
			internal ushort PropertyId;
			internal bool IsBlipId;
			internal bool IsComplex;
			internal uint Value;
			internal byte[] ComplexData;
		}

		private List<PropertyValue> properties;

		/// <summary>
		/// Version 3 with the property count as instance; the length stays 0 here and is recomputed
		/// by Save.
		/// </summary>
		protected PropertyTableBase( List<PropertyValue> properties )
			: base( 0x03, properties == null ? (ushort)0 : (ushort)properties.Count, 0 )
		{
			this.properties = properties ?? new List<PropertyValue>();
		}

		protected PropertyTableBase( byte version, ushort instance, uint recordLength )
			: base( version, instance, recordLength )
		{
			this.properties = new List<PropertyValue>();
		}

		internal List<PropertyValue> Properties
		{
			get { return this.properties; }
		}

		public override void Load( BIFF8WorkbookSerializationManager manager )
		{
			// The end is taken before parsing, so the stream always finishes at the record's end
			// whatever was read.
			long end = manager.CurrentRecordStream.Position + this.RecordLength;
			// Instance is the entry count; each entry is 6 bytes, a 2 byte id and a 4 byte value.
			for ( int i = 0; i < this.Instance; i++ )
			{
				ushort id = manager.CurrentRecordStream.ReadUInt16();
				PropertyValue value = new PropertyValue();
				// Low 14 bits are the id, bit 14 the blip flag, bit 15 the complex flag; e.g.
				// 0x8145 gives id 0x0145, complex.
				value.PropertyId = (ushort)( id & 0x3FFF );
				value.IsBlipId = ( id & 0x4000 ) != 0;
				value.IsComplex = ( id & 0x8000 ) != 0;
				value.Value = manager.CurrentRecordStream.ReadUInt32();
				this.properties.Add( value );
			}

			// Complex data follows all entries in table order and is read only if it fits before
			// the end; otherwise ComplexData stays null.
			foreach ( PropertyValue value in this.properties )
			{
				if ( value.IsComplex && value.Value > 0 && manager.CurrentRecordStream.Position + value.Value <= end )
					value.ComplexData = manager.CurrentRecordStream.ReadBytes( (int)value.Value );
			}

			manager.CurrentRecordStream.Position = Math.Min( end, manager.CurrentRecordStream.Length );
		}

		public override void Save( BIFF8WorkbookSerializationManager manager )
		{
			// Six bytes per entry plus complex data; e.g. two entries, one with 10 bytes of
			// complex data, give 22.
			uint length = 0;
			foreach ( PropertyValue value in this.properties )
				length += 6 + ( value.IsComplex && value.ComplexData != null ? (uint)value.ComplexData.Length : 0 );

			// Instance and length must be set before base.Save writes them into the header.
			this.Instance = (ushort)this.properties.Count;
			this.RecordLength = length;
			base.Save( manager );

			// Entries first, then the complex blobs in the same order, matching Load.
			foreach ( PropertyValue value in this.properties )
			{
				ushort id = value.PropertyId;
				if ( value.IsBlipId ) id |= 0x4000;
				if ( value.IsComplex ) id |= 0x8000;
				manager.CurrentRecordStream.Write( id );
				manager.CurrentRecordStream.Write( value.Value );
			}

			foreach ( PropertyValue value in this.properties )
			{
				if ( value.IsComplex && value.ComplexData != null )
					manager.CurrentRecordStream.Write( value.ComplexData );
			}
		}
	}

	#endregion // PropertyTableBase

	#region CalloutRule

	/// <summary>
	/// A solver rule that ties a callout shape to its shape id.
	/// </summary>
	internal class CalloutRule : EscherRecordBase
	{
		private uint shapeId;

		public CalloutRule( byte version, ushort instance, uint recordLength )
			: base( version, instance, recordLength )
		{
		}

		internal uint ShapeId
		{
			get { return this.shapeId; }
			set { this.shapeId = value; }
		}

		public override void Load( BIFF8WorkbookSerializationManager manager )
		{
			// The first 4 bytes are read and discarded; only the second value is kept as the shape
			// id.
			manager.CurrentRecordStream.ReadUInt32();
			this.shapeId = manager.CurrentRecordStream.ReadUInt32();
		}

		public override void Save( BIFF8WorkbookSerializationManager manager )
		{
			// The data is always 8 bytes: a zero, then the shape id.
			this.RecordLength = 8;
			base.Save( manager );
			manager.CurrentRecordStream.Write( (uint)0 );
			manager.CurrentRecordStream.Write( this.shapeId );
		}

		public override EscherRecordType Type
		{
			get { return EscherRecordType.EscherSolverRule_Type4; }
		}
	}

	#endregion // CalloutRule
}

namespace Infragistics.Excel.Serialization.BIFF8.OBJRecords
{
	/// <summary>
	/// A sub-record of an OBJ record; kept as read so it can be written back.
	/// </summary>
	internal abstract class OBJRecordBase
	{
		public abstract void Load( BIFF8WorkbookSerializationManager manager );

		public abstract void Save( BIFF8WorkbookSerializationManager manager );

		/// <summary>
		/// The sub-record type id.
		/// </summary>
		public abstract ushort Type { get; }
	}
}
