/*
 * Represents the & operator that joins two values as text. It has no payload beyond its id byte,
 * asks for both operands as values, and supplies its symbol and precedence for rendering formulas
 * back to text.
 */
using Infragistics.Excel.Serialization;

namespace Infragistics.Excel.FormulaUtilities.Tokens
{
    /*
    * concat- 0x08
    */
    internal class ConcatOperator : OperatorToken
    {
        #region Constructors

        public ConcatOperator(Formula formula) : base(formula, TokenClass.Value)
        {
        }

        #endregion // Constructors

        #region Base Class Overrides

        #region Clone

        public override FormulaToken Clone(Formula newOwningFormula)
        {
            return new ConcatOperator(newOwningFormula);
        }

        #endregion // Clone

        #region GetExpectedParameterClass

        public override TokenClass GetExpectedParameterClass(int index)
        {
            // Both operand positions of this binary operator ask for values; any other index is
            // left to the base class.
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
            return "&";
        }

        #endregion // ToString

        #endregion // Base Class Overrides

        #region Properties

        #region Public

        public override int Precedence
        {
            // Among the operators here, division has 5, concatenation 7 and equality 8, matching
            // Excel's order where / is applied before & and & before =.
            get { return 7; }
        }

        public override Token Token
        {
            get { return Token.Concat; }
        }

        #endregion // Public

        #endregion // Properties
    }
}
