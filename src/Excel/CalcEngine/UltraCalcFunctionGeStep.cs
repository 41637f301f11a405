
/*
 * Implements GESTEP. It returns 1 when a number is at or above a step value and 0 otherwise. The
 * step is optional and defaults to 0.
 */
namespace Infragistics.Excel.CalcEngine
{
    internal class UltraCalcFunctionGeStep : BuiltInFunctionBase
    {
        protected override ExcelCalcValue Evaluate(ExcelCalcNumberStack numberStack, int argumentCount)
        {
            double numberTwo;
            // The step, when given, is on top of the stack, so it is popped before the number. An
            // error in either argument is returned as is.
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

            // Equality counts as reaching the step. GESTEP(-1) gives 0, and GESTEP(2, 2) gives 1.
            double ret = numberOne >= numberTwo ? 1 : 0;
            return new ExcelCalcValue(ret);
        }

        public override string Name
        {
            get { return "gestep"; }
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
