
/*
 * Implements IMAGINARY. It parses one complex-number text argument and returns its imaginary
 * coefficient as a number, or #NUM! if the text cannot be parsed.
 */
namespace Infragistics.Excel.CalcEngine
{
    internal class UltraCalcFunctionImaginary : BuiltInFunctionBase
    {
        protected override ExcelCalcValue Evaluate(ExcelCalcNumberStack numberStack, int argumentCount)
        {
            string complexNumberString = numberStack.Pop().ToString();
            UltraCalcFunctionComplex.ComplexNumber complexNumber = new UltraCalcFunctionComplex.ComplexNumber(complexNumberString);
            if (!complexNumber.IsValid)
            {
                return new ExcelCalcValue(new ExcelCalcErrorValue(ExcelCalcErrorCode.Num));
            }

            // For example, "3+4i" gives 4, a purely real "5" gives 0, and "-j" gives -1.
            return new ExcelCalcValue(complexNumber.ImaginaryNumber);
        }

        public override string Name
        {
            get { return "imaginary"; }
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
