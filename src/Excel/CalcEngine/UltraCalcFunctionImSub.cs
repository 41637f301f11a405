
/*
 * Implements IMSUB. It parses two complex-number text arguments and returns the first minus the
 * second, as text. Parse failures and mixed suffixes give #NUM!.
 */
namespace Infragistics.Excel.CalcEngine
{
    internal class UltraCalcFunctionImSub : BuiltInFunctionBase
    {
        protected override ExcelCalcValue Evaluate(ExcelCalcNumberStack numberStack, int argumentCount)
        {
            // The subtrahend is the second argument and lies on top of the stack, so it is popped
            // first and kept as complexNumber2. The order matters because subtraction is not
            // commutative.
            string complexNumberString = numberStack.Pop().ToString();
            UltraCalcFunctionComplex.ComplexNumber complexNumber2 = new UltraCalcFunctionComplex.ComplexNumber(complexNumberString);
            if (!complexNumber2.IsValid)
            {
                return new ExcelCalcValue(new ExcelCalcErrorValue(ExcelCalcErrorCode.Num));
            }

            complexNumberString = numberStack.Pop().ToString();
            UltraCalcFunctionComplex.ComplexNumber complexNumber1 = new UltraCalcFunctionComplex.ComplexNumber(complexNumberString);
            if (!complexNumber1.IsValid)
            {
                return new ExcelCalcValue(new ExcelCalcErrorValue(ExcelCalcErrorCode.Num));
            }

            UltraCalcFunctionComplex.ComplexNumber subtraction = complexNumber1 - complexNumber2;
            // Mixed suffixes make the operator return the shared invalid instance, and overflow
            // makes a part infinite. Both end here as #NUM!. For example, "5+3i" minus "2+i" gives
            // "3+2i".
            if(!subtraction.IsValid)
            {
                return new ExcelCalcValue(new ExcelCalcErrorValue(ExcelCalcErrorCode.Num));
            }
            return new ExcelCalcValue(subtraction.ToString());
        }

        public override string Name
        {
            get { return "imsub"; }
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
