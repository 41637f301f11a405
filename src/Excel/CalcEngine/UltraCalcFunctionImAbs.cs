
/*
 * Implements IMABS. It parses one complex-number text argument and returns its modulus as a
 * number, or #NUM! if the text cannot be parsed.
 */
namespace Infragistics.Excel.CalcEngine
{
    internal class UltraCalcFunctionImAbs : BuiltInFunctionBase
    {
        protected override ExcelCalcValue Evaluate(ExcelCalcNumberStack numberStack, int argumentCount)
        {
            string complexNumberString = numberStack.Pop().ToString();
            UltraCalcFunctionComplex.ComplexNumber complexNumber = new UltraCalcFunctionComplex.ComplexNumber(complexNumberString);
            if (!complexNumber.IsValid)
            {
                return new ExcelCalcValue(new ExcelCalcErrorValue(ExcelCalcErrorCode.Num));
            }

            // The modulus is sqrt(re² + im²). For example, "3+4i" gives 5, and "-2j" gives 2.
            return new ExcelCalcValue(complexNumber.Abs());
        }

        public override string Name
        {
            get { return "imabs"; }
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
