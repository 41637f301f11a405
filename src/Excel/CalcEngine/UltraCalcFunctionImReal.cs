
/*
 * Implements IMREAL. It parses one complex-number text argument and returns its real part as a
 * number, or #NUM! if the text cannot be parsed.
 */
namespace Infragistics.Excel.CalcEngine
{
    internal class UltraCalcFunctionImReal : BuiltInFunctionBase
    {
        protected override ExcelCalcValue Evaluate(ExcelCalcNumberStack numberStack, int argumentCount)
        {
            string complexNumberString = numberStack.Pop().ToString();
            UltraCalcFunctionComplex.ComplexNumber complexNumber = new UltraCalcFunctionComplex.ComplexNumber(complexNumberString);
            if (!complexNumber.IsValid)
            {
                return new ExcelCalcValue(new ExcelCalcErrorValue(ExcelCalcErrorCode.Num));
            }

            // For example, "3-4j" gives 3, and a purely imaginary "5i" gives 0.
            return new ExcelCalcValue(complexNumber.RealNumber);
        }

        public override string Name
        {
            get { return "imreal"; }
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
