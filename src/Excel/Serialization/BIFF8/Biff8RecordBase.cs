using System;
using System.Collections.Generic;
using Infragistics.Excel.Serialization.BIFF8.BiffRecords;

namespace Infragistics.Excel.Serialization.BIFF8
{
	/// <summary>
	/// A BIFF8 record: reads its data from, and writes it to, the manager's current record stream.
	/// </summary>
	internal abstract class Biff8RecordBase
	{
		private static Dictionary<BIFF8RecordType, Biff8RecordBase> records;

		public abstract void Load( BIFF8WorkbookSerializationManager manager );

		public abstract void Save( BIFF8WorkbookSerializationManager manager );

		public abstract BIFF8RecordType Type { get; }

		/// <summary>
		/// Gets the record object that handles a record type, or null when the type is skipped.
		/// Records keep no state of their own, so one instance per type serves every read and write.
		/// </summary>
		internal static Biff8RecordBase GetBiffRecord( BIFF8RecordType type )
		{
			if ( records == null )
			{
				Dictionary<BIFF8RecordType, Biff8RecordBase> table = new Dictionary<BIFF8RecordType, Biff8RecordBase>();
				foreach ( Type recordType in typeof( Biff8RecordBase ).Assembly.GetTypes() )
				{
					if ( recordType.IsAbstract || typeof( Biff8RecordBase ).IsAssignableFrom( recordType ) == false )
						continue;

					if ( recordType.GetConstructor( System.Type.EmptyTypes ) == null )
						continue;

					Biff8RecordBase record = (Biff8RecordBase)Activator.CreateInstance( recordType );
					table[ record.Type ] = record;
				}
				records = table;
			}

			Biff8RecordBase result;
			records.TryGetValue( type, out result );
			return result;
		}
	}
}
