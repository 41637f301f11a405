/*
 * Holds an error constant such as #DIV/0! in a formula as one byte after the token id. The byte is
 * mapped to an ErrorValue on load and written back from its Value on save. The calculator receives
 * the matching calc error, except that a circularity yields 0, and an invalid cell reference is
 * classed as a reference rather than a value.
 */
using Infragistics.Excel.Serialization;

namespace Infragistics.Excel.FormulaUtilities.Tokens
{
    /*
    * err --------------------------------
    *  0x1C        1 byte Value of the error code
    *
    * Value     Error
    * 0x00      #NULL!
    * 0x07      #DIV/0!
    * 0x0F      #VALUE!
    * 0x17      #REF!
    * 0x1D      #NAME?
    * 0x24      #NUM!
    * 0x2A      #N/A
    */
    internal class ErrToken : OperandToken
    {
        #region Private Variables

        private ErrorValue value;

        #endregion // Private Variables

        #region Constructors

        public ErrToken(Formula formula) : base(formula, TokenClass.Value)
        {
        }

        public ErrToken(Formula formula, ErrorValue value) : this(formula)
        {
            this.value = value;

            // An invalid-reference error stands where a reference was, so it takes the reference
            // class instead of value.
            if (this.value == ErrorValue.InvalidCellReference)
                this.TokenClass = TokenClass.Reference;
        }

        #endregion // Constructors

        #region Base Class Overrides

        #region Clone

        public override FormulaToken Clone(Formula newOwningFormula)
        {
            return new ErrToken(newOwningFormula, this.value);
        }

        #endregion // Clone

        #region Load

        public override void Load(WorkbookSerializationManager manager, BiffRecordStream stream, bool isForExternalNamedReference)
        {
            // No TokenClass change is made here; the TokenClass getter covers tokens loaded this
            // way.
            this.value = ErrorValue.FromValue((byte)stream.ReadByte());
        }

        #endregion // Load

        #region GetSize

        public override byte GetSize(BiffRecordStream stream, bool isForExternalNamedReference)
        {
            // One id byte plus the error code byte.
            return 1 + 1;
        }

        #endregion // GetSize

        #region Save

        public override void Save(WorkbookSerializationManager manager, BiffRecordStream stream, bool isForExternalNamedReference)
        {
            stream.Write(this.value.Value);
        }

        #endregion // Save

        #region GetCalcValue

        public override object GetCalcValue(Workbook workbook, IWorksheetCell formulaOwner)
        {
            // A circularity evaluates to the number 0 rather than to an error.
            if (this.value == ErrorValue.Circularity)
                return 0;

            return this.value.ToCalcErrorValue();
        }

        #endregion // GetCalcValue

        #region ToString

        public override string ToString(IWorksheetCell sourceCell, CellReferenceMode cellReferenceMode)
        {
            return this.value.ToString();
        }

        #endregion // ToString

        #endregion // Base Class Overrides

        #region Properties

        #region Public

        public override Token Token
        {
            get { return Token.Err; }
        }

        public override TokenClass TokenClass
        {
            get
            {
                // Checked on every read so that a token filled by Load, which never runs the value
                // constructor, still reports Reference for an invalid-reference error.
                if (this.Value == ErrorValue.InvalidCellReference)
                    return TokenClass.Reference;

                return base.TokenClass;
            }
        }

        public ErrorValue Value
        {
            get { return this.value; }
        }

        #endregion // Public

        #endregion // Properties
    }
}
