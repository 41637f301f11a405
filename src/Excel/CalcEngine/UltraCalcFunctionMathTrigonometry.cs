using System;
using System.Collections.Generic;
using System.Globalization;

namespace Infragistics.Excel.CalcEngine
{
    #region UltraCalcFunctionToday

    /// <summary>
    /// Returns the current local date with the time of day set to midnight.
    /// </summary>
    internal class UltraCalcFunctionToday : BuiltInFunctionBase
    {
        #region Methods

        #region Protected

        protected override ExcelCalcValue Evaluate(ExcelCalcNumberStack numberStack, int argumentCount)
        {
            return new ExcelCalcValue(DateTime.Today);
        }

        #endregion //Protected

        #region Public

        /// <summary>
        /// Returns the Name of the function.
        /// </summary>
        /// <value>"today"</value>
        public override string Name
        {
            get { return "today"; }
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
    #endregion //UltraCalcFunctionToday

    #region UltraCalcFunctionASinh Class

    /// <summary>
    /// Inverse hyperbolic sine via ln(x + sqrt(x² + 1)); defined for every real x, for example 0
    /// gives 0.
    /// </summary>
    internal class UltraCalcFunctionASinh : BuiltInFunctionBase
    {
        #region Methods

        #region Protected

        protected override ExcelCalcValue Evaluate(ExcelCalcNumberStack numberStack, int argumentCount)
        {
            ExcelCalcValue number = numberStack.Pop();
            if (number.IsError)
            {
                return new ExcelCalcValue(number.ToErrorValue());
            }
            double dbl;
            if (false == number.ToDouble(out dbl))
            {
                return new ExcelCalcValue(new ExcelCalcErrorValue(ExcelCalcErrorCode.Num));
            }

            // Since x² + 1 >= 1, the root is always greater than |x|, so the log argument stays
            // positive even for negative x.
            double val = Math.Log(dbl + Math.Sqrt((dbl * dbl) + 1.0));
            return new ExcelCalcValue(val);
        }

        #endregion //Protected

        #region Public

        /// <summary>
        /// Returns the Name of the function.
        /// </summary>
        /// <value>"asinh"</value>
        public override string Name
        {
            get { return "asinh"; }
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
        #endregion

        #endregion
    }
    #endregion //UltraCalcFunctionASinh Class
    #region UltraCalcFunctionATanh Class

    /// <summary>
    /// Inverse hyperbolic tangent via ln((1 + x) / (1 - x)) / 2, for example 0.5 gives about
    /// 0.5493.
    /// </summary>
    internal class UltraCalcFunctionATanh : BuiltInFunctionBase
    {
        #region Methods

        #region Protected

        protected override ExcelCalcValue Evaluate(ExcelCalcNumberStack numberStack, int argumentCount)
        {
            ExcelCalcValue number = numberStack.Pop();
            if (number.IsError)
            {
                return new ExcelCalcValue(number.ToErrorValue());
            }
            double dbl;
            if (false == number.ToDouble(out dbl))
            {
                return new ExcelCalcValue(new ExcelCalcErrorValue(ExcelCalcErrorCode.Num));
            }

            double val;
            // The endpoints ±1 are set to ±infinity directly instead of being evaluated through
            // the log formula.
            if (1.0 == dbl)
            {
                val = double.PositiveInfinity;
            }
            else if (-1.0 == dbl)
            {
                val = double.NegativeInfinity;
            }
            else
            {
                // For |x| > 1 the ratio is negative, and Math.Log returns NaN.
                val = Math.Log((1 + dbl) / (1 - dbl)) / 2.0;
            }
            return new ExcelCalcValue(val);
        }

        #endregion //Protected

        #region Public

        /// <summary>
        /// Returns the Name of the function.
        /// </summary>
        /// <value>"atanh"</value>
        public override string Name
        {
            get { return "atanh"; }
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
    #endregion //UltraCalcFunctionATanh Class
    #region UltraCalcFunctionACosh Class

    /// <summary>
    /// Inverse hyperbolic cosine via ln(x + sqrt(x² - 1)), for example 1 gives 0.
    /// </summary>
    internal class UltraCalcFunctionACosh : BuiltInFunctionBase
    {
        #region Methods

        #region Protected

        protected override ExcelCalcValue Evaluate(ExcelCalcNumberStack numberStack, int argumentCount)
        {
            ExcelCalcValue number = numberStack.Pop();
            if (number.IsError)
            {
                return new ExcelCalcValue(number.ToErrorValue());
            }
            double dbl;
            if (false == number.ToDouble(out dbl))
            {
                return new ExcelCalcValue(new ExcelCalcErrorValue(ExcelCalcErrorCode.Num));
            }

            // For x < 1, Math.Sqrt of a negative value returns NaN, which flows into the result.
            double val = Math.Log(dbl + Math.Sqrt((dbl * dbl) - 1.0));
            return new ExcelCalcValue(val);
        }

        #endregion //Protected

        #region Public

        /// <summary>
        /// Returns the Name of the function.
        /// </summary>
        /// <value>"acosh"</value>
        public override string Name
        {
            get { return "acosh"; }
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
    #endregion //UltraCalcFunctionACosh Class

    #region UltraCalcFunctionEDate Class

    /// <summary>
    /// Implements EDATE: the same day of the month, a given number of months before or after the
    /// start date.
    /// </summary>
    internal class UltraCalcFunctionEDate : BuiltInFunctionBase
    {
        #region Methods

        #region Protected

        protected override ExcelCalcValue Evaluate(ExcelCalcNumberStack numberStack, int argumentCount)
        {
            // The month count is the second argument, so it is popped before the start date.
            double majorDelta = numberStack.Pop().ToDouble(CultureInfo.InvariantCulture);
            DateTime start_date = numberStack.Pop().ToDateTime(CultureInfo.InvariantCulture);

            // Just get the date portion. Ignore the time.
            DateTime date = start_date.Date;

            // The Visual Basic month addition clamps to the last valid day, so adding one month to
            // the 31st of a 31-day month lands on the last day of a shorter month.
            date = Microsoft.VisualBasic.DateAndTime.DateAdd(Microsoft.VisualBasic.DateInterval.Month, majorDelta, date);
            return new ExcelCalcValue(date);
        }

        #endregion //Protected

        #region Public

        /// <summary>
        /// Returns the Name of the function.
        /// </summary>
        /// <value>"edate"</value>
        public override string Name
        {
            get { return "edate"; }
        }

        /// <summary>
        /// Returns the minimum number of arguments (2) needed by the function.
        /// </summary>
        public override int MinArgs
        {
            get { return 2; }
        }

        /// <summary>
        /// Returns the maximum number arguments (2) allowed by the function.
        /// </summary>
        public override int MaxArgs
        {
            get { return 2; }
        }
        #endregion //Public

        #endregion
    }
    #endregion //UltraCalcFunctionEDate Class
    #region UltraCalcFunctionEOMonth Class

    /// <summary>
    /// Implements EOMONTH: the last day of the month lying a given number of months from the start
    /// date.
    /// </summary>
    internal class UltraCalcFunctionEOMonth : BuiltInFunctionBase
    {
        #region Methods

        #region Protected

        protected override ExcelCalcValue Evaluate(ExcelCalcNumberStack numberStack, int argumentCount)
        {
            // The month count is the second argument, so it is popped before the start date.
            double majorDelta = numberStack.Pop().ToDouble(CultureInfo.InvariantCulture);
            DateTime start_date = numberStack.Pop().ToDateTime(CultureInfo.InvariantCulture);

            // Just get the date portion. Ignore the time.
            DateTime date = start_date.Date;

            // Add the month delta.
            date = Microsoft.VisualBasic.DateAndTime.DateAdd(Microsoft.VisualBasic.DateInterval.Month, majorDelta, date);

            // Now get the end.
            date = new DateTime(date.Year, date.Month, DateTime.DaysInMonth(date.Year, date.Month));

            // The month is shifted before the day is set to the month's last day, so the start day
            // never affects which month is chosen.
            return new ExcelCalcValue(date);
        }

        #endregion //Protected

        #region Public

        /// <summary>
        /// Returns the Name of the function.
        /// </summary>
        /// <value>"eomonth"</value>
        public override string Name
        {
            get { return "eomonth"; }
        }

        /// <summary>
        /// Returns the minimum number of arguments (2) needed by the function.
        /// </summary>
        public override int MinArgs
        {
            get { return 2; }
        }

        /// <summary>
        /// Returns the maximum number arguments (2) allowed by the function.
        /// </summary>
        public override int MaxArgs
        {
            get { return 2; }
        }
        #endregion //Public

        #endregion
    }

    #endregion //UltraCalcFunctionEOMonth Class
    #region UltraCalcFunctionWeekDay Class

    /// <summary>
    /// Implements WEEKDAY. Type 1 gives Sunday=1..Saturday=7, type 2 gives Monday=1..Sunday=7 and
    /// type 3 gives Monday=0..Sunday=6.
    /// </summary>
    internal class UltraCalcFunctionWeekDay : BuiltInFunctionBase
    {
        #region Methods

        #region Protected

        protected override ExcelCalcValue Evaluate(ExcelCalcNumberStack numberStack, int argumentCount)
        {
            // The optional type is the last argument, so it is popped before the date; without it,
            // type 1 applies.
            int type = (2 == argumentCount) ? numberStack.Pop().ToInt32(CultureInfo.InvariantCulture) : 1;
            DateTime start_date = numberStack.Pop().ToDateTime(CultureInfo.InvariantCulture);

            // Just get the date portion. Ignore the time.
            DateTime date = start_date.Date;

            DayOfWeek dayOfWeek = date.DayOfWeek;

            int delta;

            switch (type)
            {
                case 1:
                    // Day of week for Type 1 happens to be the day number, adjusting for the 1 based offset.
                    delta = 1;
                    break;
                case 2:
                    // DayOfWeek counts Sunday as 0 and Monday as 1, so only Sunday needs moving to
                    // the end: 0 + 7 = 7.
                    delta = ((DayOfWeek.Sunday == dayOfWeek) ? 7 : 0);
                    break;
                case 3:
                    // Every day shifts down by one so that Monday (1) becomes 0, and Sunday (0)
                    // becomes 6.
                    delta = ((DayOfWeek.Sunday == dayOfWeek) ? 6 : -1);
                    break;
                default:
                    // Types other than 1, 2 and 3 give #NUM!.
                    return new ExcelCalcValue(new ExcelCalcErrorValue(ExcelCalcErrorCode.Num));
            }
            Int32 weekDay = (Int32)dayOfWeek;
            weekDay += delta;
            return new ExcelCalcValue(weekDay);
        }

        #endregion //Protected

        #region Public

        /// <summary>
        /// Returns the Name of the function.
        /// </summary>
        /// <value>"weekday"</value>
        public override string Name
        {
            get { return "weekday"; }
        }

        /// <summary>
        /// Returns the minimum number of arguments (1) needed by the function.
        /// </summary>
        public override int MinArgs
        {
            get { return 1; }
        }

        /// <summary>
        /// Returns the maximum number arguments (2) allowed by the function.
        /// </summary>
        public override int MaxArgs
        {
            get { return 2; }
        }
        #endregion //Public

        #endregion
    }

    #endregion //UltraCalcFunctionWeekDay Class

    #region UltraCalcFunctionNetWorkDays Class

    /// <summary>
    /// Returns the number of whole workdays between two dates.
    /// Workdays exclude weekends and any dates identified in holidays.
    /// Use NETWORKDAYS to calculate employee benefits that accrue based on
    /// the number of days worked during a specific term.
    ///
    /// Syntax
    /// ============
    /// NETWORKDAYS(start_date,end_date,holidays)
    ///
    /// Start_date is the start date to be included in this calculation.
    /// End_date is the end date to be included in this calculation.
    /// Holidays is an optional range of one or more dates to exclude from the working calendar, such as state and federal holidays and floating holidays.
    /// The list can be either a range of cells that contains the dates or an array constant of the serial numbers that represent the dates.
    ///
    /// Remarks
    /// ==========
    /// * Excel stores dates as sequential serial numbers so they can be used in calculations.
    ///   By default, January 1, 1900 is serial number 1, and January 1, 2008 is serial number 39448 because it is 39,448 days after January 1, 1900.
    ///
    /// * The time portion of the dates is ignored.
    /// </summary>
    internal class UltraCalcFunctionNetWorkDays : BuiltInFunctionBase
    {
        #region Methods

        #region Protected

        /// <summary>
        /// Everything after the two dates is the holiday list. Holidays are the last arguments, so
        /// they are taken off the stack before the dates.
        /// </summary>
        protected override ExcelCalcValue Evaluate(ExcelCalcNumberStack numberStack, int argumentCount)
        {
            ExcelCalcValue[] holidays = GetArguments(numberStack, argumentCount - 2, true);

            System.Collections.Generic.Dictionary<System.DateTime, object> holidayList;
            ExcelCalcValue errorValue;

            // The returned holiday list already excludes weekend dates and duplicates, so each
            // entry below removes exactly one workday.
            bool success = UltraCalcFunctionWorkDay.GetHolidayList(holidays, out holidayList, out errorValue);

            if (false == success)
                return errorValue;

            // Just get the date portion. Ignore the time.
            DateTime endDate = numberStack.Pop().ToDateTime().Date;

            // Just get the date portion. Ignore the time.
            DateTime startDate = numberStack.Pop().ToDateTime().Date;
            // The count is made on ordered dates, and the sign is restored at the end so that
            // reversed dates give a negative count.
            Int32 sign = 1;

            // Order the dates. The smaller date is the start date.
            if (startDate > endDate)
            {
                sign = -1;
                DateTime tempDate = startDate;
                startDate = endDate;
                endDate = tempDate;
            }

            // Both dates are date-only here, so the day difference is a whole number of days.
            Int64 val = UltraCalcFunctionDateDiff.DateDiffInvariant(Microsoft.VisualBasic.DateInterval.Day, startDate, endDate);

            // Both the start and the end date are included in the count.
            val += 1;
            if (val > 0)
            {
                // Each full 7-day block holds exactly two weekend days wherever it starts. Only
                // the remaining partial week needs the weekday check below.
                Int32 weekDays = (Int32)(val / 7);
                // Get the remaining days only.
                Int32 extraDays = (Int32)(val % 7);
                // Since this function deals with only weekdays, for each set of 7 days, substract 2 days, the assumption being each week consists 2 weekend days.
                val -= (weekDays * 2);
                // In the case of Sunday, one has to be substracted if there are any extra days.
                switch (startDate.DayOfWeek)
                {
                    case DayOfWeek.Sunday:
                        // From Sunday, the start itself is the only weekend day among the first
                        // six days, so one day is removed when there is any remainder.
                        if (extraDays >= 1)
                            val -= 1;
                        break;
                    case DayOfWeek.Monday:
                    case DayOfWeek.Tuesday:
                    case DayOfWeek.Wednesday:
                    case DayOfWeek.Thursday:
                    case DayOfWeek.Friday:
                    case DayOfWeek.Saturday:
                        // remWeekends is the offset of the Sunday after the start plus one.
                        // Saturday falls at position remWeekends - 1 in the remainder. For
                        // example, Friday to Monday is 4 days inclusive: remainder 4, remWeekends
                        // 3, so 2 weekend days are removed, leaving 2.
                        Int32 remWeekends = 8 - (Int32)startDate.DayOfWeek;
                        if (extraDays >= remWeekends)
                            val -= Math.Min(2, remWeekends);
                        else if (extraDays == remWeekends - 1)
                            val -= Math.Min(1, remWeekends);
                        break;
                }
                // Now substract the holidays.
                if (null != holidayList)
                {
                    // Holidays are counted only when they fall inside the ordered range, including
                    // both end dates.
                    foreach (DateTime holiday in holidayList.Keys)
                    {
                        if (holiday >= startDate && holiday <= endDate)
                            val -= 1;
                    }
                }
                // The sign is applied after holidays are subtracted, so a reversed range gives the
                // negated workday count.
                val *= sign;
            }
            return new ExcelCalcValue(val);
        }
        #endregion //Protected
        #region Public
        /// <summary>
        /// Returns the Name of the function.
        /// </summary>
        /// <value>"networkdays"</value>
        public override string Name
        {
            get { return "networkdays"; }
        }

        /// <summary>
        /// Returns the minimum number of arguments (2) needed by the function.
        /// </summary>
        public override int MinArgs
        {
            get { return 2; }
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
    #endregion //UltraCalcFunctionNetWorkDays Class
    #region UltraCalcFunctionWeekNum Class

    /// <summary>
    /// Returns the week number of a date within its year.
    ///
    /// The only acceptable values for return_type are 1 and 2. If return_type has any other value,
    /// the returned value is a #NUM! error.
    /// </summary>
    internal class UltraCalcFunctionWeekNum : BuiltInFunctionBase
    {
        #region Methods

        #region Protected

        /// <summary>
        /// The optional return type is popped first. Type 1 starts weeks on Sunday, type 2 on
        /// Monday; any other type gives #NUM!.
        /// </summary>
        protected override ExcelCalcValue Evaluate(ExcelCalcNumberStack numberStack, int argumentCount)
        {
            int weekNumberType = (2 == argumentCount) ? numberStack.Pop().ToInt32(CultureInfo.InvariantCulture) : 1;

            DayOfWeek firstDay;

            switch (weekNumberType)
            {
                case 1:
                    firstDay = DayOfWeek.Sunday;
                    break;
                case 2:
                    firstDay = DayOfWeek.Monday;
                    break;
                default:
                    return new ExcelCalcValue(new ExcelCalcErrorValue(ExcelCalcErrorCode.Num));
            }

            // The date is the first argument, so it is popped after the optional type.
            DateTime date = numberStack.Pop().ToDateTime(CultureInfo.InvariantCulture);

            // Just get the date portion. Ignore the time.
            date = date.Date;

            DateTime startOfYear = new DateTime(date.Year, 1, 1);
            DateTime startOfWeek = startOfYear;

            // Finds the first chosen week-start day on or after January 1; at most six steps.
            while (startOfWeek.DayOfWeek != firstDay)
            {
                startOfWeek = startOfWeek.AddDays(1);
            }

            TimeSpan span = date - startOfWeek;
            // A date before startOfWeek gives a negative span that truncates to 0, so it counts as
            // week 1. For example, if January 1 is a Wednesday and weeks start on Sunday, January
            // 3 is week 1 and January 5 is week 2.
            int weekCount = span.Days / 7 + 1;
            
            // Days before the first full week belong to week 1, so if January 1 does not fall on the first day of the week,
            // every date from the first week start onwards is one week later.
            if (startOfYear != startOfWeek && date >= startOfWeek)
                weekCount += 1;

            return new ExcelCalcValue(weekCount);
        }
        #endregion //Protected
        #region Public
        /// <summary>
        /// Returns the Name of the function.
        /// </summary>
        /// <value>"weeknum"</value>
        public override string Name
        {
            get { return "weeknum"; }
        }

        /// <summary>
        /// Returns the minimum number of arguments (1) needed by the function.
        /// </summary>
        public override int MinArgs
        {
            get { return 1; }
        }

        /// <summary>
        /// Returns the maximum number arguments (2) allowed by the function.
        /// </summary>
        public override int MaxArgs
        {
            get { return 2; }
        }
        #endregion //Public

        #endregion
    }
    #endregion //UltraCalcFunctionWeekNum
    #region UltraCalcFunctionWorkDay Class

    /// <summary>
    /// Returns the serial number of the date before or after a specified
    /// number of workdays. Use WORKDAY to exclude weekends or holidays
    /// when you calculate invoice due dates, expected delivery times,
    /// or the number of days of work performed.
    ///
    /// Syntax
    /// ==========
    /// WORKDAY(start_date,days,holidays)
    ///
    /// Start_date is a serial date number that represents the start date. 
    /// Days is the number of nonweekend and non-holiday days before or after start_date.
    /// A positive value for days yields a future date; a negative value yields a past date.
    /// Holidays is an optional list of one or more dates to exclude from the working calendar, such as state and federal holidays and floating holidays.
    /// The list should be either a range of cells that contain the dates or an array constant of the serial numbers of the dates.
    ///
    /// Remarks
    /// ==============
    /// * Excel stores dates as sequential serial numbers so they can be used in calculations.
    ///   By default, January 1, 1900 is serial number 1, and January 1, 2008 is serial number 39448 because it is 39,448 days after January 1, 1900.
    ///
    /// * The time portion of the start date is ignored.
    /// </summary>
    internal class UltraCalcFunctionWorkDay : BuiltInFunctionBase
    {
        #region Methods

        #region Protected

        /// <summary>
        /// Holidays are the trailing arguments, so they are popped before the day count and the
        /// start date.
        /// </summary>
        protected override ExcelCalcValue Evaluate(ExcelCalcNumberStack numberStack, int argumentCount)
        {
            ExcelCalcValue[] holidays = GetArguments(numberStack, argumentCount - 2, true);

            System.Collections.Generic.Dictionary<System.DateTime, object> holidayList;
            ExcelCalcValue errorValue;

            bool success = GetHolidayList(holidays, out holidayList, out errorValue);

            if (false == success)
                return errorValue;

            // Any fractional part of the day count is dropped by the integer conversion before
            // stepping.
            Int32 days = numberStack.Pop().ToInt32();

            // Just get the date portion. Ignore the time.
            DateTime startDate = numberStack.Pop().ToDateTime().Date;

            // After each date operation check important condition that resulting day IS NOT weekend and holiday.
            DateTime result = startDate;

            Int32 daysToAdd = Math.Abs(days);
            Int32 daysAdded = 0;
            // With zero days, the start date is returned unchanged, even if it falls on a weekend
            // or a holiday.
            if (0 != days)
            {
                Int32 sign = ((days >= 0) ? 1 : -1);
                // Iterate through all the days, but ignore weekend and holidays.
                do
                {
                    // The loop walks one calendar day at a time and counts only workdays, so its
                    // run time grows with the size of the day count.
                    result = result.AddDays(sign);
                    // This condition needs to be checked after each date operation.
                    daysAdded += IsWorkDay(result, holidayList) ? 1 : 0;
                } while (daysAdded < daysToAdd);
            }
            return new ExcelCalcValue(result);
        }

        private bool IsWorkDay(DateTime workDay, System.Collections.Generic.Dictionary<DateTime, object> holidays)
        {
            if (true == IsWeekend(workDay))
            {
                return false;
            }
            // Holiday keys are date-only, and the stepped date keeps the date-only start's
            // midnight time, so the lookup compares like values.
            if (null != holidays && holidays.ContainsKey(workDay))
            {
                return false;
            }
            return true;
        }

        #endregion //Protected

        #region Public

        /// <summary>
        /// Returns the Name of the function.
        /// </summary>
        /// <value>"workday"</value>
        public override string Name
        {
            get { return "workday"; }
        }

        /// <summary>
        /// Returns the minimum number of arguments (2) needed by the function.
        /// </summary>
        public override int MinArgs
        {
            get { return 2; }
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
        /// An empty holiday argument list yields a null dictionary with success, so callers must
        /// allow for null.
        /// </summary>
        internal static bool GetHolidayList(ExcelCalcValue[] holidayRefs, out System.Collections.Generic.Dictionary<DateTime, object> holidays, out ExcelCalcValue errorValue)
        {
            if (holidayRefs.Length > 0)
            {
                holidays = new System.Collections.Generic.Dictionary<DateTime, object>(holidayRefs.Length);

                foreach (ExcelCalcValue currentHoliday in holidayRefs)
                {
                    // The first error value among the holidays stops the build and becomes the
                    // function result.
                    if (currentHoliday.IsError)
                    {
                        errorValue = new ExcelCalcValue(currentHoliday.ToErrorValue());
                        return false;
                    }

                    // Just get the date portion. Ignore the time.
                    DateTime tempValue = currentHoliday.ToDateTime(CultureInfo.InvariantCulture).Date;

                    // Remove weekends directly while building the list directly.
                    if (false == IsWeekend(tempValue) && false == holidays.ContainsKey(tempValue))
                    {
                        // The value is always null; the dictionary serves only as a set of
                        // distinct holiday dates.
                        holidays.Add(tempValue, null);
                    }
                }
            }
            else
            {
                holidays = null;
            }

            errorValue = null;
            return true;
        }

        /// <summary>
        /// Determines if the passed in date is a weekend.
        /// </summary>
        /// <param name="date"></param>
        /// <returns></returns>
        internal static bool IsWeekend(DateTime date)
        {
            return IsWeekend(date.DayOfWeek);
        }
        /// <summary>
        /// Determines if the passed in day of the week is a weekend.
        /// </summary>
        /// <param name="dayOfWeek"></param>
        /// <returns></returns>
        internal static bool IsWeekend(DayOfWeek dayOfWeek)
        {
            switch (dayOfWeek)
            {
                case DayOfWeek.Saturday:
                case DayOfWeek.Sunday:
                    // Saturday and Sunday are always the weekend here; there is no setting for
                    // other weekend days.
                    return true;
            }
            return false;
        }
        #endregion //Internal

        #endregion
    }

    #endregion //UltraCalcFunctionWorkDay Class


    #region UltraCalcFunctionDecimalToBase

    /// <summary>
    /// Base for DEC2BIN-style functions: converts a whole number to base NumberSystem text, using
    /// 10-digit two's complement for negative numbers.
    /// </summary>
    internal abstract class UltraCalcFunctionDec2XBase : BuiltInFunctionBase
    {
        #region Constants

        /// <summary>
        /// Each range is the signed range of 10 digits in its base. For binary, -2^9..2^9-1 gives
        /// -512..511.
        /// </summary>
        internal const long MinNumberBin = -512L;
        internal const long MaxNumberBin = 511L;
        internal const long MinNumberOct = -536870912L;
        internal const long MaxNumberOct = 536870911L;
        internal const long MinNumberHex = -549755813888L;
        internal const long MaxNumberHex = 549755813887L;

        #endregion //Constants

        #region Methods

        #region Protected

        protected internal abstract long MinNumber
        {
            get;
        }
        
        protected internal abstract long MaxNumber
        {
            get;
        }
        
        protected internal abstract int NumberSystem
        {
            get;
        }
        
        protected override ExcelCalcValue Evaluate(ExcelCalcNumberStack numberStack, int argumentCount)
        {
            int places = 0;

            // The number of places is optional.
            if (2 == argumentCount)
            {
                // The optional places argument is the last one, so it is popped before the number;
                // zero or negative places gives #NUM!.
                int tmpPlaces = numberStack.Pop().ToInt32();

                if (0 >= tmpPlaces)
                {
                    return new ExcelCalcValue(new ExcelCalcErrorValue(ExcelCalcErrorCode.Num));
                }
                places = tmpPlaces;
            }

            ExcelCalcValue decNum = numberStack.Pop();

            if (decNum.IsError)
            {
                return new ExcelCalcValue(decNum.ToErrorValue());
            }

            // Any fractional part is dropped by the Int64 conversion before the range check.
            Int64 dec = decNum.ToInt64();

            // Indicate an error (#NUM!) if number is outside the range supported by the number system.
            if ((dec < MinNumber) || (dec > MaxNumber))
            {
                return new ExcelCalcValue(new ExcelCalcErrorValue(ExcelCalcErrorCode.Num));
            }

            // Convert the decimal number to a string representation of the number system's value.
            string baseXNum = ConvertToNumberSystem(dec, this.NumberSystem, this.MinNumber, this.MaxNumber);
            
            // If places is greater than the number of characters of the string representation, then pad the resulting string with zeroes.
            if (places > 0)
            {
                // If the string representation is shorter than 10 characters but longer than the number of places
                // then indicate an error (#NUM!)
                if ((baseXNum.Length < 10) && (places < baseXNum.Length))
                {
                    return new ExcelCalcValue(new ExcelCalcErrorValue(ExcelCalcErrorCode.Num));
                }
            }
            else
            {
                // Normalize the places to at least 1. This is also needed to ensure that the while loop below continues correctly.
                places = 1;
            }

            // Pads on the left with zeros up to places. For example, 5 with places 4 in binary
            // gives "0101".
            while (baseXNum.Length < places)
            {
                // Pad the resulting string with zeroes.
                baseXNum = string.Format("{0}{1}", "0", baseXNum);
            }
          
            return new ExcelCalcValue(baseXNum);
        }

        #endregion //Protected

        #region Public

        /// <summary>
        /// Returns the minimum number of arguments (1) needed by the function.
        /// </summary>
        public override int MinArgs
        {
            get { return 1; }
        }

        /// <summary>
        /// Returns the maximum number of arguments (2) allowed by the function.
        /// </summary>
        public override int MaxArgs
        {
            get { return 2; }
        }
        #endregion //Public

        #region Internal

        /// <summary>
        /// Expects number within minNumber..maxNumber, with maxNumber + 1 a power of the base and
        /// equal to -minNumber.
        /// </summary>
        internal static string ConvertToNumberSystem(long number, int numberSystem, long minNumber, long maxNumber)
        {
            bool processWithSubtraction = false;

            // For negative number we take the following steps (for Binary example): -36
            // - Sum up 2^9 (512) and the given number. The result, 476, is placed within lower 9 bits in the final result.
            // - The highest order bit (bit#10) is 1.
            if (number < 0)
            {
                // Subtracting minNumber adds 2^9 in binary. For example, -36 + 512 = 476.
                number -= minNumber;

                processWithSubtraction = true;
            }

            // Within bit mask.
            number &= maxNumber;

            if (processWithSubtraction)
            {
                // Set the highest order bit.
                number |= -minNumber;
            }

            string bits = string.Empty;

            if (number == 0)
            {
                bits = "0";
            }

            while (number > 0)
            {
                // Get the lowest remainder bit and convert it to a string.
                long dec = number % numberSystem;
                string decBit;
                if (dec < 10)
                {
                    decBit = dec.ToString();
                }
                else
                {
                    dec -= 10;
                    // Remainders 10 and above become letters, so in base 16, 10 is 'A' and 15 is
                    // 'F'.
                    char offset_increment = (char)(dec + 'A');
                    decBit = offset_increment.ToString();
                }

                // Push that digit onto the front of the result.
                bits = string.Format("{0}{1}", decBit, bits);

                // Advance to the next digit in the numeric system.
                number = number / numberSystem;
            }           
            
            return bits;
        }
        #endregion //Internal
        #endregion //Methods
    }

    /// <summary>
    /// DEC2BIN: base 2 over the range -512..511.
    /// </summary>
    internal class UltraCalcFunctionDec2Bin : UltraCalcFunctionDec2XBase
    {
        #region Methods
        #region Public

        /// <summary>
        /// Returns the Name of the function.
        /// </summary>
        /// <value>"dec2bin"</value>
        public override string Name
        {
            get { return "dec2bin"; }
        }
        #endregion //Public

        #region Protected internal

        protected internal override long MinNumber
        {
            get
            {
                return MinNumberBin;
            }
        }
        
        protected internal override long MaxNumber
        {
            get
            {
                return MaxNumberBin;
            }
        }
        
        protected internal override int NumberSystem
        {
            get
            {
                return 2;
            }
        }
        #endregion //Protected internal

        #endregion //Methods
    }

    #endregion //UltraCalcFunctionDecimalToBase
}
