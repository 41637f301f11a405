using System;
using System.Collections.Generic;


using Infragistics.Excel.Serialization.BIFF8.EscherRecords;


namespace Infragistics.Excel.Serialization.BIFF8.EscherRecords
{
	/// <remarks>
	/// <p class="body">The EscherSolverContainer record is used to record all connection rules that exist between stroked rules. Before a shape move each Rule is moved and then the shape is moves. The order that the rules are moved is very important.</p>
	/// </remarks>
	internal sealed class SolverContainer : EscherRecordContainerBase
	{
		/// <summary>
		/// Builds the container from the worksheet's solver records. A version of 0x0F marks a
		/// container record in the drawing format.
		/// </summary>
		public SolverContainer( Worksheet worksheet )
			: base( ( byte )0x0F,
				 ( ushort )0x0000,
				 ( uint )0x00000000 )
		{
			List<EscherRecordBase> solverRecords = worksheet.GetSolverRecords();

			foreach ( EscherRecordBase record in solverRecords )
				this.AddChildRecord( record );

			// Must follow the loop, because the instance holds the child count. For example, three
			// rules give an instance of 3.
			this.Instance = ( ushort )this.ChildRecordCount;
		}

		#region Base Class Overrides

		#region EscherRecordBase

		public SolverContainer(byte version,
							ushort instance,
							uint recordLength) : base(version, instance, recordLength) { }

		public override void Load(BIFF8WorkbookSerializationManager manager)
		{
			base.Load(manager);
		}

		/// <summary>
		/// Only the five solver rule types are accepted as children. Any other type is rejected.
		/// </summary>
		protected override bool ValidateChildRecord( EscherRecordBase childRecord )
		{
			switch ( childRecord.Type )
			{
				case EscherRecordType.EscherSolverRule_Type1:
				case EscherRecordType.EscherSolverRule_Type2:
				case EscherRecordType.EscherSolverRule_Type3:
				case EscherRecordType.EscherSolverRule_Type4:
				case EscherRecordType.EscherSolverRule_Type5:
					return true;
			}

			return false;
		}
		#endregion EscherRecordBase
		#endregion Base Class Overrides

		#region Type

		public override EscherRecordType Type
		{
			get
			{
				return EscherRecordType.SolverContainer;
			}
		}
		#endregion Type
	}
}
