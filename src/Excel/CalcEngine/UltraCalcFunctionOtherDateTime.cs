using System;
using System.Text;
using System.Globalization;
using Microsoft.VisualBasic;
using System.Runtime.CompilerServices;

namespace Infragistics.Excel.CalcEngine
{
    #region UltraCalcFunctionDateAdd Class
    /// <summary>
    /// Wraps the Visual Basic DateAdd: dateadd(interval, number, date), where interval is a DateAdd
    /// interval string.
    /// </summary>
    internal class UltraCalcFunctionDateAdd : BuiltInFunctionBase
    {
        #region Methods

        #region Protected

        protected override ExcelCalcValue Evaluate(ExcelCalcNumberStack numberStack, int argumentCount)
        {
            // The date is the last argument, so it is popped first; the interval string comes off
            // the stack last.
            DateTime dateTime = numberStack.Pop().ToDateTime(CultureInfo.InvariantCulture);
            double number;
            if (false == numberStack.Pop().ToDouble(out number))
                return new ExcelCalcValue(new ExcelCalcErrorValue(ExcelCalcErrorCode.Num));

            string strInterval = numberStack.Pop().ToString(CultureInfo.InvariantCulture);

            // Trim leading and trailing spaces. Convert to lower case.
            strInterval = strInterval.ToLower().Trim();
            // The interval is lower-cased and trimmed before this call, so surrounding spaces and
            // letter case in the formula text do not change the result.
            DateTime result = DateAndTime.DateAdd(strInterval, number, dateTime);

            return new ExcelCalcValue(result);
        }
        #endregion //Protected
        #region Public

        /// <summary>
        /// Returns the Name of the function.
        /// </summary>
        /// <value>"dateadd"</value>
        public override string Name
        {
            get { return "dateadd"; }
        }

        /// <summary>
        /// Returns the minimum number of arguments (3) needed by the function.
        /// </summary>
        public override int MinArgs
        {
            get { return 3; }
        }

        /// <summary>
        /// Returns the maximum number arguments (3) allowed by the function.
        /// </summary>
        public override int MaxArgs
        {
            get { return 3; }
        }
        #endregion //Public

        #endregion
    }
    #endregion //UltraCalcFunctionDateAdd Class
    #region UltraCalcFunctionDateDiff Class

    /// <summary>
    /// Wraps the Visual Basic DateDiff: datediff(interval, date1, date2) counts intervals from
    /// date1 to date2.
    /// </summary>
    internal class UltraCalcFunctionDateDiff : BuiltInFunctionBase
    {
        #region Methods

        #region Protected

        protected override ExcelCalcValue Evaluate(ExcelCalcNumberStack numberStack, int argumentCount)
        {
            // The first pop is the third formula argument (the later date in the usual call), and
            // the second pop is the second argument.
            ExcelCalcValue dateTime1 = numberStack.Pop();
            ExcelCalcValue dateTime2 = numberStack.Pop();

            // Trim leading and trailing spaces. Convert to lower case.
            String strInterval = numberStack.Pop().ToString(CultureInfo.InvariantCulture).ToLower().Trim();

            ExcelCalcErrorValue errValue;

            // A missing date gives #NUM! instead of being converted to a default date.
            if (dateTime1.IsNull || dateTime2.IsNull)
            {
                errValue = new ExcelCalcErrorValue(ExcelCalcErrorCode.Num);
                return new ExcelCalcValue(errValue);
            }

            DateTime date1 = dateTime1.ToDateTime(CultureInfo.InvariantCulture);
            DateTime date2 = dateTime2.ToDateTime(CultureInfo.InvariantCulture);

            // date2 (the second formula argument) is passed as the start, so the result is
            // positive when the third argument is later.
            long ret = UltraCalcFunctionDateDiff.DateDiffInvariant(strInterval, date2, date1);
            return new ExcelCalcValue(ret);
        }

        /// <summary>
        /// Another implementation of Fix() function.
        /// </summary>
        /// <param name="number"></param>
        /// <returns></returns>
        private static double Fix(double number)
        {
            // Truncates toward zero. For example, 2.7 gives 2 and -2.7 gives -2, where Math.Floor
            // would give -3.
            if (number >= 0)
            {
                return Math.Floor(number);
            }
            else
            {
                return -Math.Floor(-number);
            }
        }
        #endregion //Protected

        #region Public

        /// <summary>
        /// Returns the Name of the function.
        /// </summary>
        /// <value>"datediff"</value>
        public override string Name
        {
            get { return "datediff"; }
        }

        /// <summary>
        /// Returns the minimum number of arguments (3) needed by the function.
        /// </summary>
        public override int MinArgs
        {
            get { return 3; }
        }

        /// <summary>
        /// Returns the maximum number arguments (3) allowed by the function.
        /// </summary>
        public override int MaxArgs
        {
            get { return 3; }
        }
        #endregion //Public

        #region Internal

        /// <summary>
        /// Maps a calendar week rule to the corresponding first week of year setting.
        /// </summary>
        internal static FirstWeekOfYear GetFirstWeekOfYear(CalendarWeekRule calendarWeekRule)
        {
            // Any rule other than the two full-week rules, including FirstDay, maps to Jan1.
            switch (calendarWeekRule)
            {
                case CalendarWeekRule.FirstFullWeek:
                    return FirstWeekOfYear.FirstFullWeek;
                case CalendarWeekRule.FirstFourDayWeek:
                    return FirstWeekOfYear.FirstFourDays;
                default:
                    return FirstWeekOfYear.Jan1;
            }
        }

        /// <summary>
        /// Calculates the date difference using the invariant culture's week settings.
        /// </summary>
        internal static long DateDiffInvariant(string interval, DateTime date1, DateTime date2)
        {
            // .NET DayOfWeek counts Sunday as 0, while the Visual Basic FirstDayOfWeek enum counts
            // Sunday as 1 (0 means system setting), hence the +1.
            FirstDayOfWeek firstDayOfWeek = (FirstDayOfWeek)((int)CultureInfo.InvariantCulture.DateTimeFormat.FirstDayOfWeek + 1);
            FirstWeekOfYear firstWeekOfYear = GetFirstWeekOfYear(CultureInfo.InvariantCulture.DateTimeFormat.CalendarWeekRule);
            long result = DateAndTime.DateDiff(interval, date1, date2, firstDayOfWeek, firstWeekOfYear);
            return result;
        }

        /// <summary>
        /// Calculates the date difference using the invariant culture's week settings.
        /// </summary>
        internal static long DateDiffInvariant(DateInterval interval, DateTime date1, DateTime date2)
        {
            // Same +1 shift as the string overload, so both overloads give equal results for
            // week-based intervals.
            FirstDayOfWeek firstDayOfWeek = (FirstDayOfWeek)((int)CultureInfo.InvariantCulture.DateTimeFormat.FirstDayOfWeek + 1);
            FirstWeekOfYear firstWeekOfYear = GetFirstWeekOfYear(CultureInfo.InvariantCulture.DateTimeFormat.CalendarWeekRule);
            long result = DateAndTime.DateDiff(interval, date1, date2, firstDayOfWeek, firstWeekOfYear);
            return result;
        }

        #endregion //Internal

        #endregion
    }

    #endregion //UltraCalcFunctionDateDiff Class

    /// <summary>
    /// Returns the character whose UTF-16 code is the argument, for example 65 gives 'A'.
    /// </summary>
    internal class UltraCalcFunctionChar : BuiltInFunctionBase
    {
        #region Methods

        #region Protected

        protected override ExcelCalcValue Evaluate(ExcelCalcNumberStack numberStack, int argumentCount)
        {
            ExcelCalcValue number = numberStack.Pop();
            if (false == number.IsError)
            {
                int intData = number.ToInt32();

                // Convert.ToChar(int) accepts only 0..65535; a value outside that range throws
                // instead of producing an error value.
                return new ExcelCalcValue(Convert.ToChar(intData));
            }
            else
            {
                return new ExcelCalcValue(number.ToErrorValue());
            }
        }

        #endregion //Protected

        #region Public

        /// <summary>
        /// Returns the Name of the function.
        /// </summary>
        /// <value>"char"</value>
        public override string Name
        {
            get { return "char"; }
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

    #region UltraCalcFunctionCode Class

    /// <summary>
    /// Returns the UTF-16 code of the first character of the text, for example "Abc" gives 65.
    /// </summary>
    internal class UltraCalcFunctionCode : BuiltInFunctionBase
    {
        #region Methods

        #region Protected

        protected override ExcelCalcValue Evaluate(ExcelCalcNumberStack numberStack, int argumentCount)
        {
            ExcelCalcValue text = numberStack.Pop();
            if (text.IsError)
            {
                return new ExcelCalcValue(text.ToErrorValue());
            }

            string str = text.ToString();

            // An empty text has no first character.
            if (str == null || str.Length == 0)
            {
                // An empty text returns 0 rather than an error value.
                return new ExcelCalcValue(0);
            }

            // Only the first UTF-16 unit is read, so a character stored as a surrogate pair
            // returns its high surrogate.
            return new ExcelCalcValue((int)str[0]);
        }

        #endregion //Protected

        #region Public

        /// <summary>
        /// Returns the Name of the function.
        /// </summary>
        /// <value>"code"</value>
        public override string Name
        {
            get { return "code"; }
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

    #endregion //UltraCalcFunctionCode Class

    #region UltraCalcFunctionFixed Class

    /// <summary>
    /// Implements FIXED(number, decimals, no_commas): the number as text with a fixed count of
    /// decimals, optionally without group separators. Decimals defaults to 2.
    /// </summary>
    internal class UltraCalcFunctionFixed : BuiltInFunctionBase
    {
        #region Methods

        #region Protected

        protected override ExcelCalcValue Evaluate(ExcelCalcNumberStack numberStack, int argumentCount)
        {
            double number = 0;
            int decimals = 2;
            bool noCommas = false;
            StringBuilder format = new StringBuilder(100);
            ExcelCalcValue arg;

            // The no_commas flag is optional.
            if (2 < argumentCount)
            {
                // Arguments are popped in reverse order, so the optional no_commas flag comes off
                // the stack before the decimals and the number.
                arg = numberStack.Pop();
                if (arg.IsError)
                {
                    return new ExcelCalcValue(arg.ToErrorValue());
                }
                noCommas = arg.ToBoolean();
            }

            // The number of decimals is optional.
            if (1 < argumentCount)
            {
                arg = numberStack.Pop();
                if (arg.IsError)
                {
                    return new ExcelCalcValue(arg.ToErrorValue());
                }
                decimals = arg.ToInt();
            }

            arg = numberStack.Pop();
            if (arg.IsError)
            {
                return new ExcelCalcValue(arg.ToErrorValue());
            }
            number = arg.ToDouble();

            // Build the integer part of the format with as many digit placeholders as the largest decimal has digits.
            int digitCount = decimal.MaxValue.ToString().Length;
            for (int i = 0; i < digitCount; i++)
            {
                format.Append("#");
            }

            if (!noCommas)
            {
                // In a .NET custom format, a ',' between digit placeholders turns on grouping for
                // the whole integer part. Output groups follow the formatting culture's group
                // sizes, not where the separators are placed here.
                for (int i = format.Length - 4; i > 0; i -= 3)
                {
                    format.Insert(i, CultureInfo.InvariantCulture.NumberFormat.NumberGroupSeparator);
                }
            }

            if (0 < decimals)
            {
                format.Append(CultureInfo.InvariantCulture.NumberFormat.NumberDecimalSeparator);
                // Each '0' forces one decimal digit, so decimals 2 renders 1234.5 as "1,234.50".
                for (int i = 0; i < decimals; i++)
                {
                    format.Append("0");
                }
            }
            else
            {
                // With zero or negative decimals the format has no decimal part, so the rounding
                // is applied to the number itself first.
                number = UltraCalcFunctionRound.Round(number, decimals);
            }

            string result = number.ToString(format.ToString());
            // A format made only of '#' renders zero as an empty string, so "0" is used in its
            // place.
            if (result == null || result.Length == 0)
            {
                result = "0";
            }

            return new ExcelCalcValue(result);
        }

        #endregion //Protected

        #region Public

        /// <summary>
        /// Returns the Name of the function.
        /// </summary>
        /// <value>"fixed"</value>
        public override string Name
        {
            get { return "fixed"; }
        }

        /// <summary>
        /// Returns the minimum number of arguments (1) needed by the function.
        /// </summary>
        public override int MinArgs
        {
            get { return 1; }
        }

        /// <summary>
        /// Returns the maximum number arguments (3) allowed by the function.
        /// </summary>
        public override int MaxArgs
        {
            get { return 3; }
        }
        #endregion //Public

        #endregion
    }

    #endregion //UltraCalcFunctionFixed Class
}
