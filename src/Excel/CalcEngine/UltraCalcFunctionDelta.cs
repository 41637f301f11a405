/*
 * Implements DELTA. It returns 1 when two numbers are equal and 0 otherwise. The second number is
 * optional and defaults to 0.
 */
namespace Infragistics.Excel.CalcEngine
{
    internal class UltraCalcFunctionDelta : BuiltInFunctionBase
    {
        protected override ExcelCalcValue Evaluate(ExcelCalcNumberStack numberStack, int argumentCount)
        {
            double numberTwo;
            // The optional second argument sits on top of the stack, so it must be popped before
            // the first. Errors in either argument are returned unchanged.
            if (argumentCount == 2)
            {
                ExcelCalcValue secondNumber = numberStack.Pop();
                if (secondNumber.IsError)
                {
                    return new ExcelCalcValue(secondNumber.ToErrorValue());
                }
                numberTwo = secondNumber.ToDouble();
            }
            else
            {
                numberTwo = 0;
            }

            ExcelCalcValue firstNumber = numberStack.Pop();
            if (firstNumber.IsError)
            {
                return new ExcelCalcValue(firstNumber.ToErrorValue());
            }
            double numberOne = firstNumber.ToDouble();

            // Uses exact double equality. DELTA(5) compares 5 with 0 and gives 0, and DELTA(2, 2)
            // gives 1.
            double ret = numberOne == numberTwo ? 1 : 0;
            return new ExcelCalcValue(ret);
        }

        public override string Name
        {
            get { return "delta"; }
        }

        public override int MinArgs
        {
            get { return 1; }
        }

        public override int MaxArgs
        {
            get { return 2; }
        }
    }
}
