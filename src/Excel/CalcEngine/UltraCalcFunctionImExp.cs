
/*
 * Implements IMEXP. It parses one complex-number text argument and returns e raised to it, as
 * complex-number text. Parse failures and overflowed results give #NUM!.
 */
namespace Infragistics.Excel.CalcEngine
{
    internal class UltraCalcFunctionImExp : BuiltInFunctionBase
    {
        protected override ExcelCalcValue Evaluate(ExcelCalcNumberStack numberStack, int argumentCount)
        {
            string complexNumberString = numberStack.Pop().ToString();
            UltraCalcFunctionComplex.ComplexNumber complexNumber = new UltraCalcFunctionComplex.ComplexNumber(complexNumberString);
            if (!complexNumber.IsValid)
            {
                return new ExcelCalcValue(new ExcelCalcErrorValue(ExcelCalcErrorCode.Num));
            }

            UltraCalcFunctionComplex.ComplexNumber exponential = complexNumber.Exponential();
            // A real part above about 709.78 makes e^re infinite, which makes IsValid false. For
            // example, "0" gives "1", and "1" gives about 2.718.
            if(!exponential.IsValid)
            {
                return new ExcelCalcValue(new ExcelCalcErrorValue(ExcelCalcErrorCode.Num));
            }
            return new ExcelCalcValue(exponential.ToString());
        }

        public override string Name
        {
            get { return "imexp"; }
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
