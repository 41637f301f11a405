/*
 * Implements IMPRODUCT. It multiplies any number of complex-number text arguments and returns the
 * product as text. Error arguments are passed on. Text that cannot be parsed, mixed "i" and "j"
 * suffixes, or a product with a non-finite part give #NUM!. The suffix of the first value visited
 * sets the suffix that every later value must match.
 */
using System;



namespace Infragistics.Excel.CalcEngine
{
    internal class UltraCalcFunctionImProduct : BuiltInFunctionBase
    {
        protected override ExcelCalcValue Evaluate(ExcelCalcNumberStack numberStack, int argumentCount)
        {
            ExcelCalcValue[] arguments = this.GetArguments(numberStack, argumentCount, true);
            // The loop walks the reversed array. The first value becomes the running product and
            // each later value multiplies into it, so the first error or invalid value met in this
            // order is the one reported.
            Array.Reverse(arguments);
            UltraCalcFunctionComplex.ComplexNumber product = null;
            string suffix = null;
            foreach (ExcelCalcValue value in arguments)
            {
                if (value.IsError)
                {
                    return new ExcelCalcValue(value.ToErrorValue());
                }

                UltraCalcFunctionComplex.ComplexNumber complexNumber = new UltraCalcFunctionComplex.ComplexNumber(value.ToString());
                if(!complexNumber.IsValid)
                {
                    return new ExcelCalcValue(new ExcelCalcErrorValue(ExcelCalcErrorCode.Num));
                }
                // Mixed suffixes are rejected here, before the multiply, rather than by relying on
                // the operator's invalid instance.
                if (suffix == null)
                {
                    suffix = complexNumber.Suffix;
                }
                else if (complexNumber.Suffix != suffix)
                {
                    return new ExcelCalcValue(new ExcelCalcErrorValue(ExcelCalcErrorCode.Num));
                }

                if (product == null)
                {
                    product = complexNumber;
                }
                else
                {
                    product = product * complexNumber;
                }
            }

            // Repeated multiplication can overflow to infinity even when every input is finite.
            // For example, "1+2i" and "3+4i" give "-5+10i".
            if (!product.IsValid)
            {
                return new ExcelCalcValue(new ExcelCalcErrorValue(ExcelCalcErrorCode.Num));
            }
            return new ExcelCalcValue(product.ToString());
        }

        public override string Name
        {
            get { return "improduct"; }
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
