
/*
 * Implements IMDIV. It parses two complex-number text arguments and returns the first divided by
 * the second, as text. It returns #NUM! if either argument fails to parse, the suffixes differ, or
 * the divisor is zero.
 */
namespace Infragistics.Excel.CalcEngine
{
    internal class UltraCalcFunctionImDiv : BuiltInFunctionBase
    {
        protected override ExcelCalcValue Evaluate(ExcelCalcNumberStack numberStack, int argumentCount)
        {
            // The divisor is the second argument and therefore on top of the stack, so it is
            // popped before the dividend.
            string complexNumberString = numberStack.Pop().ToString();
            UltraCalcFunctionComplex.ComplexNumber divisor = new UltraCalcFunctionComplex.ComplexNumber(complexNumberString);
            if (!divisor.IsValid)
            {
                return new ExcelCalcValue(new ExcelCalcErrorValue(ExcelCalcErrorCode.Num));
            }
            
            complexNumberString = numberStack.Pop().ToString();
            UltraCalcFunctionComplex.ComplexNumber dividend = new UltraCalcFunctionComplex.ComplexNumber(complexNumberString);
            if (!dividend.IsValid)
            {
                return new ExcelCalcValue(new ExcelCalcErrorValue(ExcelCalcErrorCode.Num));
            }

            UltraCalcFunctionComplex.ComplexNumber quotient = dividend / divisor;
            // This check catches both the shared invalid instance returned for mixed suffixes and
            // the NaN parts produced by a zero divisor. For example, "1+2i" and "3+4i" give
            // "0.44+0.08i".
            if (!quotient.IsValid)
            {
                return new ExcelCalcValue(new ExcelCalcErrorValue(ExcelCalcErrorCode.Num));
            }
            return new ExcelCalcValue(quotient.ToString());
        }

        public override string Name
        {
            get { return "imdiv"; }
        }

        public override int MinArgs
        {
            get { return 2; }
        }

        public override int MaxArgs
        {
            get { return 2; }
        }
    }
}
