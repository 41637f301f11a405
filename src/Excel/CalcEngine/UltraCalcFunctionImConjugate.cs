
/*
 * Implements IMCONJUGATE. It parses one complex-number text argument and returns, as text, the
 * same value with its imaginary part negated, keeping the original suffix.
 */
namespace Infragistics.Excel.CalcEngine
{
    internal class UltraCalcFunctionImConjugate : BuiltInFunctionBase
    {
        protected override ExcelCalcValue Evaluate(ExcelCalcNumberStack numberStack, int argumentCount)
        {
            string complexNumberString = numberStack.Pop().ToString();
            UltraCalcFunctionComplex.ComplexNumber complexNumber = new UltraCalcFunctionComplex.ComplexNumber(complexNumberString);
            if (!complexNumber.IsValid)
            {
                return new ExcelCalcValue(new ExcelCalcErrorValue(ExcelCalcErrorCode.Num));
            }

            // For example, "3+4i" becomes "3-4i" and "2j" becomes "-2j". A purely real input such
            // as "5" comes back unchanged.
            UltraCalcFunctionComplex.ComplexNumber conjugateComplexNumber = complexNumber.Conjugate();
            return new ExcelCalcValue(conjugateComplexNumber.ToString());
        }

        public override string Name
        {
            get { return "imconjugate"; }
        }

        public override int MinArgs
        {
            get { return 1; }
        }

        public override int MaxArgs
        {
            get { return 1; }
        }
    }
}
