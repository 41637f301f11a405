
/*
 * Implements IMCOS. It parses one complex-number text argument and returns its cosine as
 * complex-number text, or #NUM! if the argument cannot be parsed.
 */
namespace Infragistics.Excel.CalcEngine
{
    internal class UltraCalcFunctionImCos : BuiltInFunctionBase
    {
        protected override ExcelCalcValue Evaluate(ExcelCalcNumberStack numberStack, int argumentCount)
        {
            string complexNumberString = numberStack.Pop().ToString();
            UltraCalcFunctionComplex.ComplexNumber complexNumber = new UltraCalcFunctionComplex.ComplexNumber(complexNumberString);
            if (!complexNumber.IsValid)
            {
                return new ExcelCalcValue(new ExcelCalcErrorValue(ExcelCalcErrorCode.Num));
            }

            // For example, "0" gives cos 0·cosh 0 = 1 with an imaginary part of -0, which Complex
            // treats as zero, so the result is "1".
            UltraCalcFunctionComplex.ComplexNumber cosinus = complexNumber.Cos();
            return new ExcelCalcValue(cosinus.ToString());
        }

        public override string Name
        {
            get { return "imcos"; }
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
