
/*
 * Implements IMARGUMENT. It parses one complex-number text argument and returns its angle in
 * radians. Text that cannot be parsed gives #NUM!, and zero gives #DIV/0!.
 */
namespace Infragistics.Excel.CalcEngine
{
    internal class UltraCalcFunctionImArgument : BuiltInFunctionBase
    {
        protected override ExcelCalcValue Evaluate(ExcelCalcNumberStack numberStack, int argumentCount)
        {
            string complexNumberString = numberStack.Pop().ToString();
            UltraCalcFunctionComplex.ComplexNumber complexNumber = new UltraCalcFunctionComplex.ComplexNumber(complexNumberString);
            if (!complexNumber.IsValid)
            {
                return new ExcelCalcValue(new ExcelCalcErrorValue(ExcelCalcErrorCode.Num));
            }

            // Argument() throws for 0+0i, so an input of "0" is returned as a #DIV/0! error value.
            try
            {
                // The angle comes from Atan2(imaginary, real) and lies in (-π, π]. For example,
                // "1+i" gives π/4 ≈ 0.785, and "-1" gives π.
                return new ExcelCalcValue(complexNumber.Argument());
            }
            catch (System.DivideByZeroException)
            {
                return new ExcelCalcValue(new ExcelCalcErrorValue(ExcelCalcErrorCode.Div));
            }
        }

        public override string Name
        {
            get { return "imargument"; }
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
