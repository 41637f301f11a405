/*
 * Represents the = comparison between two values inside a formula, not the leading equals sign. It
 * is a single id byte with no payload, takes both operands as values, and renders as = with the
 * highest precedence number of the operators here.
 */
using Infragistics.Excel.Serialization;

namespace Infragistics.Excel.FormulaUtilities.Tokens
{
    /*
    * eq  - 0x0B
    */
    internal class EQOperator : OperatorToken
    {
        #region Constructors

        public EQOperator(Formula formula) : base(formula, TokenClass.Value)
        {
        }

        #endregion // Constructors

        #region Base Class Overrides

        #region Clone

        public override FormulaToken Clone(Formula newOwningFormula)
        {
            return new EQOperator(newOwningFormula);
        }

        #endregion // Clone

        #region GetExpectedParameterClass

        public override TokenClass GetExpectedParameterClass(int index)
        {
            // Both sides of the comparison are requested as values; other indexes go to the base
            // class.
            if (index == 0 || index == 1)
            {
                return TokenClass.Value;
            }

            return base.GetExpectedParameterClass(index);
        }

        #endregion // GetExpectedParameterClass

        #region GetSize

        public override byte GetSize(BiffRecordStream stream, bool isForExternalNamedReference)
        {
            // size = ID byte
            return 1;
        }

        #endregion // GetSize


        #region ToString

        public override string ToString(IWorksheetCell sourceCell, CellReferenceMode cellReferenceMode)
        {
            return "=";
        }

        #endregion // ToString

        #endregion // Base Class Overrides

        #region Properties

        #region Public

        public override int Precedence
        {
            // 8 is above concatenation's 7 and division's 5, so = is applied last of the three;
            // for example, A1&B1=C1 compares the joined text with C1.
            get { return 8; }
        }

        public override Token Token
        {
            get { return Token.EQ; }
        }

        #endregion // Public

        #endregion // Properties
    }
}
