
/*
 * Implements IMLN. It parses one complex-number text argument and returns its natural logarithm as
 * complex-number text, or #NUM! on failure.
 */
namespace Infragistics.Excel.CalcEngine
{
    internal class UltraCalcFunctionImLn : BuiltInFunctionBase
    {
        protected override ExcelCalcValue Evaluate(ExcelCalcNumberStack numberStack, int argumentCount)
        {
            string complexNumberString = numberStack.Pop().ToString();
            UltraCalcFunctionComplex.ComplexNumber complexNumber = new UltraCalcFunctionComplex.ComplexNumber(complexNumberString);
            if (!complexNumber.IsValid)
            {
                return new ExcelCalcValue(new ExcelCalcErrorValue(ExcelCalcErrorCode.Num));
            }

            UltraCalcFunctionComplex.ComplexNumber ln = complexNumber.LN();
            // Zero has modulus 0, whose log is negative infinity, so "0" ends up here as #NUM!.
            // For example, "-1" gives about 3.14159i, and "1" gives "0".
            if(!ln.IsValid)
            {
                return new ExcelCalcValue(new ExcelCalcErrorValue(ExcelCalcErrorCode.Num));
            }
            return new ExcelCalcValue(ln.ToString());
        }

        public override string Name
        {
            get { return "imln"; }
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
