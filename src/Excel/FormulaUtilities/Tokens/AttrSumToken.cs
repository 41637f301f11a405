/*
 * Stands for a SUM applied through an attribute token rather than a function token, so it borrows
 * from Function.SUM its return class at construction, its parameter classes and its name when
 * rendered. Its two data bytes carry nothing: Load discards them and SaveAttr writes zero.
 */
using System;
using Infragistics.Excel.Serialization;

namespace Infragistics.Excel.FormulaUtilities.Tokens
{
	/* This class represents the attrSum formula token with ids 0x19,0x39,0x59,0x79 */
	internal class AttrSumToken : AttrTokenBase
	{
		#region Constructor

		public AttrSumToken(Formula formula) : base(formula)
		{
			// Gives the token SUM's return class, so surrounding tokens see it as they would a SUM
			// call.
			this.TokenClass = Function.SUM.ReturnClass;
		}

		#endregion //Constructor

		#region Base Class Overrides

		#region Clone

		public override FormulaToken Clone(Formula newOwningFormula)
		{
			return new AttrSumToken(newOwningFormula);
		}

		#endregion //Clone

		#region Load

		public override void Load(WorkbookSerializationManager manager, BiffRecordStream stream, bool isForExternalNamedReference)
		{
			// read 2 unused bytes
            stream.ReadUInt16();
		}

		#endregion	//Load

		#region GetExpectedParameterClass

		public override TokenClass GetExpectedParameterClass(int index)
		{
			// output reuses functions to get the parameter classes for the SUM function(0x04)
			return Function.SUM.GetExpectedParameterClass(index);
		}

		#endregion //GetExpectedParameterClass

		#region GetSize

		public override byte GetSize(BiffRecordStream stream, bool isForExternalNamedReference)
		{
			// Same four-byte size as the other attribute tokens, ending in the zero 16-bit value.
			return 1 + 1 + 2; // 16bit length
		}

		#endregion	//GetSize

		#region SaveAttr

		protected override void SaveAttr(BiffRecordStream stream, bool isForExternalNamedReference)
		{
            // Always 0x00 as described in the spec.
			stream.Write((ushort) 0);
		}

		#endregion //SaveAttr

        #region ToString

        public override string ToString(IWorksheetCell sourceCell, CellReferenceMode cellReferenceMode)
        {
            // Renders only the function name, with no parentheses or arguments.
            return Function.SUM.Name;
        }

        #endregion // ToString

		#endregion //Base Class Overrides

		#region Properties

		#region Public

		public override AttrType Type
		{
			get { return AttrType.Sum; }
		}

		#endregion	//Public

		#endregion	//Properties
	}
}
