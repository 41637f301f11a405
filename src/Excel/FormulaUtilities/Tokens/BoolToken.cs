/*
 * Carries a TRUE or FALSE constant inside a formula as one byte after the token id. Load maps any
 * nonzero byte to true, Save writes 1 or 0, GetCalcValue hands the bool to the calculator, and
 * ToString gives the uppercase text used in formulas.
 */
using System;
using System.Globalization;
using Infragistics.Excel.Serialization;

namespace Infragistics.Excel.FormulaUtilities.Tokens
{
    /*
    * bool--------------------------------
    *  0x1D        1 byte Boolean value (0 = false, an nonzero = true)
    */
    internal class BoolToken : OperandToken
    {
        #region Private Variables

        private bool value;

        #endregion // Private Variables

        #region Constructors

        /// <summary>
        /// Leaves value false until Load fills it.
        /// </summary>
        public BoolToken(Formula formula) : base(formula, TokenClass.Value)
        {
        }

        public BoolToken(Formula formula, bool value) : this(formula)
        {
            this.value = value;
        }

        #endregion // Constructors

        #region Base Class Overrides

        #region Clone

        public override FormulaToken Clone(Formula newOwningFormula)
        {
            return new BoolToken(newOwningFormula, this.value);
        }

        #endregion // Clone

        #region Load

        public override void Load(WorkbookSerializationManager manager, BiffRecordStream stream, bool isForExternalNamedReference)
        {
            // Any nonzero byte counts as true, so a loaded 2 is saved back as 1.
            value = stream.ReadByte() != 0;
        }

        #endregion // Load

        #region GetSize

        public override byte GetSize(BiffRecordStream stream, bool isForExternalNamedReference)
        {
            // One id byte plus one value byte.
            return 1 + 1;
        }

        #endregion // GetSize

        #region Save

        public override void Save(WorkbookSerializationManager manager, BiffRecordStream stream, bool isForExternalNamedReference)
        {
            stream.Write((byte)(this.value ? 1 : 0));
        }

        #endregion // Save

        #region GetCalcValue

        public override object GetCalcValue(Workbook workbook, IWorksheetCell formulaOwner)
        {
            // Returned boxed as a bool, not as a number.
            return value;
        }

        #endregion // GetCalcValue

        #region ToString

        public override string ToString(IWorksheetCell sourceCell, CellReferenceMode cellReferenceMode)
        {
            // bool.ToString gives True or False, and uppercasing turns these into TRUE and FALSE.
            return this.value.ToString().ToUpper(CultureInfo.CurrentCulture);
        }

        #endregion // ToString

        #endregion // Base Class Overrides

        #region Properties

        #region Public

        public override Token Token
        {
            get { return Token.Bool; }
        }

        public bool Value
        {
            get { return value; }
        }

        #endregion // Public

        #endregion // Properties
    }
}
