/*
 * Marks the formula holding it as volatile, reporting true from Volitile and AttrType.Volatile as
 * its attribute type. It carries no data of its own: Load reads and drops the 16-bit value and
 * SaveAttr writes zero in its place, keeping the token four bytes long as GetSize reports.
 */
using System;
using Infragistics.Excel.Serialization;

namespace Infragistics.Excel.FormulaUtilities.Tokens
{
	/* This class represents the attrVolatile formula token with id 0x1C */
	internal class AttrVolitileToken : AttrTokenBase
	{
		#region Constructor

		public AttrVolitileToken(Formula formula) : base(formula)
		{
		}

		#endregion //Constructor

		#region Base Class Overrides

		#region Clone

		public override FormulaToken Clone(Formula newOwningFormula)
		{
			return new AttrVolitileToken(newOwningFormula);
		}

		#endregion //Clone

		#region Load

		public override void Load(WorkbookSerializationManager manager, BiffRecordStream stream, bool isForExternalNamedReference)
		{
            // Consumed only so that the stream is positioned at the next token.
            stream.ReadUInt16();
		}

		#endregion	//Load

		#region GetSize

		public override byte GetSize(BiffRecordStream stream, bool isForExternalNamedReference)
		{
			return 1 + 1 + 2; // 16bit length
		}

		#endregion	//GetSize

		#region SaveAttr

		protected override void SaveAttr(BiffRecordStream stream, bool isForExternalNamedReference)
		{
            // the documentation doesn't say what this should be... so save a zero.
			stream.Write((ushort) 0);
		}

		#endregion //SaveAttr

		#endregion //Base Class Overrides

		#region Properties

		#region Public

		public override AttrType Type
		{
			get { return AttrType.Volatile; }
		}

		public override bool Volitile
		{
			get { return true; }
		}

		#endregion	//Public

		#endregion	//Properties
	}
}
