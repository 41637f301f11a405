using System;
using System.Collections.Generic;
using System.Globalization;

namespace Infragistics.Excel.CalcEngine
{
    #region UltraCalcFunctionRate Class

    /// <summary>
    /// Implements RATE: finds the rate per period at which the computed future value matches fv,
    /// first by bracketing the root around the guess and then by bisection.
    /// </summary>
    internal class UltraCalcFunctionRate : BuiltInFunctionBase
    {
        #region Constants

        // Maximum number of iterations
        private const int ITMAX = 110;

        // Accuracy of iteration
        private const double CEPS = 1.0E-10;

        #endregion //Constants

        #region Methods

        #region Private
        /// <summary>
        /// Calculates the future value and set the sign to -1/0/+1 depending upon whether the calculated 'future value' is more than, equal to or less than (respectively) the 'fv' parameter. 
        /// Returns true, if the calculated 'fv' and the passed in 'fv' match otherwise false.
        /// </summary>
        /// <param name="rate">Rate</param>
        /// <param name="term">Term</param>
        /// <param name="payment">Payment</param>
        /// <param name="pv">Present value</param>
        /// <param name="type">Type</param>
        /// <param name="fv">Future value</param>
        /// <param name="sign">Sign</param>
        /// <returns></returns>
        private bool calcFV(double rate, double term, double payment, double pv, int type, double fv, ref int sign)
        {
            // The rate is considered found when the computed future value is within CEPS (1e-10)
            // of the target fv; sign reports which side of the target the value fell on.
            double res =  UltraCalcFunctionFV.CalculateFV(rate, term, payment, pv, type);
            res = res - fv;
            sign = Math.Sign(res);
            return Math.Abs(res) < CEPS;
        }
        #endregion //Private

        #region Protected
        /// <summary>
        /// Calculates Rate.
        /// </summary>
        /// <param name="numberStack">Number Stack</param>
        /// <param name="argumentCount">Argument Count</param>
        /// <returns>An ExcelCalcValue that represents the 'rate' value.</returns>
        protected override ExcelCalcValue Evaluate(ExcelCalcNumberStack numberStack, int argumentCount)
        {
            // Defaults for the optional arguments: fv 0, type 0 and guess 0.1 (10% per period).
            double fv = 0;
            double pv = 0;
            double pmt = 0;
            double nper = 0;
            int type = 0;
            double guess = 0.1;
            // MinArgs and MaxArgs declare the same 3..6 range, so this guard only catches a direct
            // call with another count.
            if (argumentCount < 3 || argumentCount > 6)
            {
                return new ExcelCalcValue(new ExcelCalcErrorValue(ExcelCalcErrorCode.Value));
            }
            else
            {
                // The guess is pushed last on the stack.
                if (6 == argumentCount)
                {
                    // Arguments come off the stack in reverse order, so the optional trailing ones
                    // are popped before the required ones.
                    if (false == numberStack.Pop().ToDouble(out guess))
                    {
                        return new ExcelCalcValue(new ExcelCalcErrorValue(ExcelCalcErrorCode.Num));
                    }
                }
                // The type is pushed second last on the stack.
                if (5 <= argumentCount)
                {
                    // Type must be 0 or 1; any other value gives #VALUE! rather than #NUM!.
                    type = numberStack.Pop().ToInt(CultureInfo.InvariantCulture);
                    if (type < 0 || type > 1)
                    {
                        return new ExcelCalcValue(new ExcelCalcErrorValue(ExcelCalcErrorCode.Value));
                    }
                }
                // The future value is pushed before the type.
                if (4 <= argumentCount)
                {
                    if (false == numberStack.Pop().ToDouble(out fv))
                    {
                        return new ExcelCalcValue(new ExcelCalcErrorValue(ExcelCalcErrorCode.Num));
                    }
                }
                // nper is pushed first, pmt second and pv third, before the fv, type and guess.
                if (3 <= argumentCount)
                {
                    // The || chain stops at the first value that is not a number, so later values
                    // are not popped once one fails.
                    if (false == numberStack.Pop().ToDouble(out pv) ||
                        false == numberStack.Pop().ToDouble(out pmt) ||
                        false == numberStack.Pop().ToDouble(out nper))
                    {
                        return new ExcelCalcValue(new ExcelCalcErrorValue(ExcelCalcErrorCode.Num));
                    }

                    // A zero or negative number of periods has no rate to solve for.
                    if (nper <= 0)
                    {
                        return new ExcelCalcValue(new ExcelCalcErrorValue(ExcelCalcErrorCode.Value));
                    }
                }
            }

            // Search outward from the guess for a pair of bounds where the sign of the future value difference changes.
            int signFV = 0;
            // The sign at the guess is the reference; a bound is found as soon as a trial rate
            // gives the opposite sign.
            if (calcFV(guess, nper, pmt, pv, type, fv, ref signFV))
            {
                return new ExcelCalcValue(guess);
            }

            int signFV1;
            // The bounds widen symmetrically from the guess. For example, with guess 0.1 and delta
            // 0.0001 the first trial bounds are 0.1001 and 0.0999.
            double delta = 0.0001; double highBound = guess + delta; double lowBound = guess - delta;
            bool boundFound = false;

            for (int counter = 0; (counter < ITMAX) && !boundFound; ++counter)
            {
                signFV1 = 0;
                if (calcFV(highBound, nper, pmt, pv, type, fv, ref signFV1))
                {
                    return new ExcelCalcValue(highBound);
                }
                else if (signFV1 != signFV)
                {
                    // The previous high bound still had the reference sign, so the root lies
                    // between it and this high bound.
                    boundFound = true;
                    lowBound = highBound - delta;
                    break;
                }
                else if (lowBound > -1.0)
                {
                    if (calcFV(lowBound, nper, pmt, pv, type, fv, ref signFV1))
                        return new ExcelCalcValue(lowBound);
                    else if (signFV1 != signFV)
                    {
                        // The previous low bound still had the reference sign, so the root lies
                        // between this low bound and it.
                        boundFound = true;
                        highBound = lowBound + delta;
                        break;
                    }
                }
                // The step grows tenfold at iterations 25, 50 and 100, so the search reaches far
                // from the guess within ITMAX (110) tries: 0.0001, then 0.001, 0.01 and 0.1 per
                // step.
                switch (counter)
                {
                    case 25: case 50: case 100:
                        delta = delta * 10;
                        break;
                }
                highBound += delta;
                lowBound -= delta;
            }

            // If no sign change is found within ITMAX steps, there is no bracketed root and the
            // result is #NUM!.
            if (!boundFound)
                return new ExcelCalcValue(new ExcelCalcErrorValue(ExcelCalcErrorCode.Num));

            // Simple Binary search to get the guess/root between the found bounds.
            int counter2 = 0;
            for (counter2 = 0; counter2 < ITMAX; counter2++)
            {
                // Each pass halves the interval. After 110 halvings of even a wide bracket, the
                // interval is far below CEPS.
                guess = lowBound + (highBound - lowBound) / 2;
                int sign1 = 0;
                if (calcFV(guess, nper, pmt, pv, type, fv, ref sign1))
                {
                    return new ExcelCalcValue(guess);
                }
                else
                {
                    int sign2 = 0;
                    // If the midpoint has the same sign as the high bound, the root is in the
                    // lower half; otherwise it is in the upper half.
                    calcFV(highBound, nper, pmt, pv, type, fv, ref sign2);
                    if (sign1 == sign2)
                        highBound = guess;
                    else
                        lowBound = guess;
                }
            }
            // Reaching here means bisection ran ITMAX times without any midpoint meeting the CEPS
            // tolerance.
            return new ExcelCalcValue(new ExcelCalcErrorValue(ExcelCalcErrorCode.Num));
        }
        #endregion //Protected

        #region Public

        /// <summary>
        /// Returns the Name of the function.
        /// </summary>
        /// <value>"rate"</value>
        public override string Name
        {
            get { return "rate"; }
        }

        /// <summary>
        /// Returns the minimum number of arguments (3) needed by the function.
        /// </summary>
        public override int MinArgs
        {
            get { return 3; }
        }

        /// <summary>
        /// Returns the maximum number arguments (6) allowed by the function.
        /// </summary>
        public override int MaxArgs
        {
            get { return 6; }
        }
        #endregion //Public

        #endregion //Methods
    }

    #endregion //UltraCalcFunctionRate Class

    #region UltraCalcFunctionIsNull Class

    /// <summary>
    /// Returns true when the argument, after dereferencing, holds a null value.
    /// </summary>
    internal class UltraCalcFunctionIsNull : BuiltInFunctionBase
    {

        #region Methods

        #region Protected

        protected override ExcelCalcValue Evaluate(ExcelCalcNumberStack numberStack, int argumentCount)
        {
            ExcelCalcValue value = numberStack.Pop();

            // A reference is resolved to the value it points at, so the test is on the cell
            // content and not on the reference object itself.
            if (value.IsReference)
                value = value.ToReference().Value;

            return new ExcelCalcValue(value.Value == null);
        }

        #endregion //Protected

        #region Public

        /// <summary>
        /// Returns the Name of the function.
        /// </summary>
        /// <value>"isnull"</value>
        public override string Name
        {
            get { return "isnull"; }
        }

        /// <summary>
        /// Returns the minimum number of arguments (1) needed by the function.
        /// </summary>
        public override int MinArgs
        {
            get { return 1; }
        }

        /// <summary>
        /// Returns the maximum number arguments (1) allowed by the function.
        /// </summary>
        public override int MaxArgs
        {
            get { return 1; }
        }
        #endregion //Public

        #endregion
    }

    #endregion //UltraCalcFunctionIsNull Class

    #region UltraCalcFunctionNull Class

    /// <summary>
    /// Produces a null value, which isnull reports as true.
    /// </summary>
    internal class UltraCalcFunctionNull : BuiltInFunctionBase
    {

        #region Methods

        #region Protected

        protected override ExcelCalcValue Evaluate(ExcelCalcNumberStack numberStack, int argumentCount)
        {
            return new ExcelCalcValue(null);
        }

        #endregion //Protected

        #region Public

        /// <summary>
        /// Returns the Name of the function.
        /// </summary>
        /// <value>"null"</value>
        public override string Name
        {
            get { return "null"; }
        }

        /// <summary>
        /// Returns the minimum number of arguments (0) needed by the function.
        /// </summary>
        public override int MinArgs
        {
            get { return 0; }
        }

        /// <summary>
        /// Returns the maximum number arguments (0) allowed by the function.
        /// </summary>
        public override int MaxArgs
        {
            get { return 0; }
        }
        #endregion //Public

        #endregion
    }

    #endregion //UltraCalcFunctionNull Class

    #region UltraCalcFunctionIsDBNull Class

    /// <summary>
    /// Tests the popped value's IsDBNull flag directly, without dereferencing a reference first.
    /// </summary>
    internal class UltraCalcFunctionIsDBNull : BuiltInFunctionBase
    {

        #region Methods

        #region Protected

        protected override ExcelCalcValue Evaluate(ExcelCalcNumberStack numberStack, int argumentCount)
        {
            ExcelCalcValue value = numberStack.Pop();

            return new ExcelCalcValue(value.IsDBNull);
        }

        #endregion //Protected

        #region Public

        /// <summary>
        /// Returns the Name of the function.
        /// </summary>
        /// <value>"isdbnull"</value>
        public override string Name
        {
            get { return "isdbnull"; }
        }

        /// <summary>
        /// Returns the minimum number of arguments (1) needed by the function.
        /// </summary>
        public override int MinArgs
        {
            get { return 1; }
        }

        /// <summary>
        /// Returns the maximum number arguments (1) allowed by the function.
        /// </summary>
        public override int MaxArgs
        {
            get { return 1; }
        }
        #endregion //Public

        #endregion
    }

    #endregion //UltraCalcFunctionIsDBNull Class

    #region UltraCalcFunctionDBNull Class

    /// <summary>
    /// Produces DBNull.Value, which isdbnull reports as true.
    /// </summary>
    internal class UltraCalcFunctionDBNull : BuiltInFunctionBase
    {
        #region Methods

        #region Protected

        protected override ExcelCalcValue Evaluate(ExcelCalcNumberStack numberStack, int argumentCount)
        {
            return new ExcelCalcValue(DBNull.Value);
        }

        #endregion //Protected

        #region Public

        /// <summary>
        /// Returns the Name of the function.
        /// </summary>
        /// <value>"dbnull"</value>
        public override string Name
        {
            get { return "dbnull"; }
        }

        /// <summary>
        /// Returns the minimum number of arguments (0) needed by the function.
        /// </summary>
        public override int MinArgs
        {
            get { return 0; }
        }

        /// <summary>
        /// Returns the maximum number arguments (0) allowed by the function.
        /// </summary>
        public override int MaxArgs
        {
            get { return 0; }
        }
        #endregion //Public

        #endregion
    }

    #endregion //UltraCalcFunctionDBNull Class

}
