/*
 * Reads and writes the top print margin as a single 8-byte double on the PrintOptions found on the
 * context stack; both Load and Save do nothing when no PrintOptions is there.
 */
using System;

namespace Infragistics.Excel.Serialization.BIFF8.BiffRecords
{
	#region TOPMARGINRecord

	internal class TOPMARGINRecord : Biff8RecordBase
	{
		#region Methods

		#region Public Methods

		#region Load

		public override void Load( BIFF8WorkbookSerializationManager manager )
		{
			PrintOptions options = manager.ContextStack[ typeof( PrintOptions ) ] as PrintOptions;

			if ( options == null )
				return;

			// The value is stored as read, with no range check.
			options.TopMargin = manager.CurrentRecordStream.ReadDouble();
		}

		#endregion //Load

		#region Save

		public override void Save( BIFF8WorkbookSerializationManager manager )
		{
			PrintOptions options = manager.ContextStack[ typeof( PrintOptions ) ] as PrintOptions;

			if ( options == null )
				return;

			manager.CurrentRecordStream.Write( options.TopMargin );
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
				return BIFF8RecordType.TOPMARGIN;
			}
		}

		#endregion //Type

		#endregion //Properties
	}

	#endregion //TOPMARGINRecord
}
