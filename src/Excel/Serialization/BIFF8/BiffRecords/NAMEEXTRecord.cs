/*
 * Carries the comment for a defined name. Loading skips a fixed header, reads the name and
 * comment, and sets the comment on the most recently added named reference. That makes it depend
 * on the NAME record for that name having been loaded just before. Saving writes the same layout
 * for the named reference on the context stack.
 */
#region Using directives
using System;
#endregion Using directives

namespace Infragistics.Excel.Serialization.BIFF8.BiffRecords
{
	#region NAMEEXTRecord

	internal class NAMEEXTRecord : Biff8RecordBase
	{
		#region Methods
		
			#region Load
		
		/// <summary>
		/// Loads data from the specified stream and the BIFF8 WorkbookSerializationManager supplied.
		/// </summary>
		/// <param name="manager">Current BIFF8 WorkbookSerializationManager</param>
		public override void Load( BIFF8WorkbookSerializationManager manager )
		{
			// Header read and discarded: a 16-bit value that Save fills with the record type, a
			// 16-bit zero, and 8 zero bytes.
			manager.CurrentRecordStream.ReadUInt16();

			manager.CurrentRecordStream.ReadUInt16();

			manager.CurrentRecordStream.ReadUInt64();

			ushort length1 = manager.CurrentRecordStream.ReadUInt16();
			ushort length2 = manager.CurrentRecordStream.ReadUInt16();
			// Both lengths come first, so the name has to be read through before the comment can
			// be reached.
			string name = manager.CurrentRecordStream.ReadFormattedString( length1 ).UnformattedString;
			string comment = manager.CurrentRecordStream.ReadFormattedString( length2 ).UnformattedString;

			NamedReference reference = ( NamedReference )manager.CurrentWorkbookReference.NamedReferences[ manager.CurrentWorkbookReference.NamedReferences.Count - 1 ];
			reference.Comment = comment;
		}

			#endregion Load

			#region Save

		/// <summary>
		/// Saves data in the specified stream.
		/// </summary>
		/// <param name="manager"></param>
		public override void Save(BIFF8WorkbookSerializationManager manager)
		{
			NamedReference reference = ( NamedReference )manager.ContextStack[ typeof( NamedReference ) ];
			if ( reference == null )
				return;

			manager.CurrentRecordStream.Write( ( ushort )this.Type );
			manager.CurrentRecordStream.Write( ( ushort )0 );
			manager.CurrentRecordStream.Write( ( ulong )0 );

			// Character counts of the strings written below, in the name-then-comment order that
			// Load expects.
			manager.CurrentRecordStream.Write( ( ushort )reference.Name.Length );
			manager.CurrentRecordStream.Write( ( ushort )reference.Comment.Length );

			manager.CurrentRecordStream.Write( reference.Name );
			manager.CurrentRecordStream.Write( reference.Comment );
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
				return BIFF8RecordType.NAMEEXT;
			}
		}
		#endregion Type
	}

	#endregion NAMEEXTRecord
}
