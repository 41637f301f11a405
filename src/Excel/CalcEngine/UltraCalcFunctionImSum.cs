/*
 * Implements IMSUM. It adds any number of complex-number text arguments and returns the sum as
 * text. Error arguments are passed on. Unparseable text, mixed "i" and "j" suffixes, or a
 * non-finite sum give #NUM!. The suffix of the first value visited fixes the suffix that the rest
 * must match.
 */
using System;



namespace Infragistics.Excel.CalcEngine
{
    internal class UltraCalcFunctionImSum : BuiltInFunctionBase
    {
        protected override ExcelCalcValue Evaluate(ExcelCalcNumberStack numberStack, int argumentCount)
        {
            ExcelCalcValue[] arguments = this.GetArguments(numberStack, argumentCount, true);
            // The loop walks the reversed array. The first value seeds the running sum and each
            // later one is added to it, so the first error or invalid value met in this order
            // decides the result.
            Array.Reverse(arguments);
            UltraCalcFunctionComplex.ComplexNumber sum = null;
            string suffix = null;
            foreach (ExcelCalcValue value in arguments)
            {
                if (value.IsError)
                {
                    return new ExcelCalcValue(value.ToErrorValue());
                }

                UltraCalcFunctionComplex.ComplexNumber complexNumber = new UltraCalcFunctionComplex.ComplexNumber(value.ToString());
                if (!complexNumber.IsValid)
                {
                    return new ExcelCalcValue(new ExcelCalcErrorValue(ExcelCalcErrorCode.Num));
                }
                // Mixed suffixes are caught here before the add. For example, "1+i" and "2+j" give
                // #NUM!.
                if (suffix == null)
                {
                    suffix = complexNumber.Suffix;
                }
                else if (complexNumber.Suffix != suffix)
                {
                    return new ExcelCalcValue(new ExcelCalcErrorValue(ExcelCalcErrorCode.Num));
                }

                if (sum == null)
                {
                    sum = complexNumber;
                }
                else
                {
                    sum = sum + complexNumber;
                }
            }
            // Adding large finite parts can overflow to infinity, which IsValid rejects. For
            // example, "1+i" and "2-3i" give "3-2i".
            if(!sum.IsValid)
            {
                return new ExcelCalcValue(new ExcelCalcErrorValue(ExcelCalcErrorCode.Num));
            }
            return new ExcelCalcValue(sum.ToString());
        }

        public override string Name
        {
            get { return "imsum"; }
        }

        public override int MinArgs
        {
            get { return 1; }
        }

        public override int MaxArgs
        {
            get { return Int32.MaxValue; }
        }
    }
}
