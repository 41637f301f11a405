using System;
using System.Text;
using System.Globalization;
using System.ComponentModel;
using System.Runtime.InteropServices;

using Infragistics.Shared;

namespace Infragistics.Win.CalcEngine
{
    /// <summary>
    /// Class that encapsulates the result of a calculation. 
    /// This class implements IConvertible to allow conversion between most
    /// .NET data types as well as IComarable to allow comparison between values.
    /// </summary>
    [ComVisible(true)]
    public class UltraCalcValue : IConvertible, IComparable
    {
        /// <summary>
        /// Days between the 1900 and 1904 Excel date systems; nothing in this class reads it, so
        /// the conversions below assume the 1900 system.
        /// </summary>
        private const double OffsetFor1904DateSystem = 1462;

        private object value;

        /// <summary>
        /// Process-wide switch shared by every instance; changing it alters how all values compare,
        /// convert and test for null.
        /// </summary>
        private static bool useExcelFormulaCompatibility;

        /// <summary>
        /// Constructor. 
        /// </summary>
        /// <param name="value">The result of the calculations</param>
        public UltraCalcValue( object value )
        {
            // An exception passed as the value is never stored as such; it is turned into an error
            // value so callers see a formula error instead of a thrown exception.
            if ( value is System.Exception )
            {
                this.ExceptionHandler( (System.Exception)value );
                return;
            }
            this.value = value;
        }

        /// <summary>
        /// Initialize a new instance of the UltraCalcValue with the value null.
        /// </summary>
        public UltraCalcValue()
            : this( null )
        {
        }
        /// <summary>
        /// Convert underlying value to an int.
        /// </summary>
        /// <returns> An int</returns>
        public int ToInt()
        {
            return this.ToInt( CultureInfo.InvariantCulture );
        }

        public int ToInt( IFormatProvider provider )
        {
            // The cast truncates toward zero, so 2.9 becomes 2 and -2.9 becomes -2; a value
            // outside the int range throws OverflowException.
            return (int)this.ToDecimal( provider );
        }

        private void ExceptionHandler( Exception e )
        {
            // Order matters: DivideByZeroException derives from ArithmeticException, so it must be
            // tested first to map to the Div code instead of Num.
            if ( e is UltraCalcErrorException )
            {
                // if value is just a CalcErrorException grab its value from the exception object
                this.value = ((UltraCalcErrorException)e).Value;
                return;
            }
			else if ( e is System.DivideByZeroException )
			{
				this.value = new UltraCalcErrorValue( UltraCalcErrorCode.Div, e.Message, e );
			}
			else if ( e is System.ArithmeticException )
			{
				this.value = new UltraCalcErrorValue( UltraCalcErrorCode.Num, e.Message, e );
            }
            else if ( e is System.InvalidCastException )
            {
                this.value = new UltraCalcErrorValue( UltraCalcErrorCode.Num, e.Message, e );
            }
            else if ( e is System.FormatException )
            {
                this.value = new UltraCalcErrorValue( UltraCalcErrorCode.Value, e.Message, e );
            }
            else if ( e is UltraCalcValueException )
            {
				this.value = new UltraCalcErrorValue( UltraCalcErrorCode.Value, e.Message, e );
            }
            else if ( e is UltraCalcNumberException )
            {
				this.value = new UltraCalcErrorValue( UltraCalcErrorCode.Num, e.Message, e );
            }
            else
            {
				// Any exception type not listed above becomes a Value error.
				this.value = new UltraCalcErrorValue( UltraCalcErrorCode.Value, e.Message, e );
            }
        }


        /// <summary>
        /// Gets the underlying value as a reference. 
        /// </summary>
        /// <returns>If the underlying value is a reference it is returned otherwise a CalcValueReferenceError reference is returned.</returns>
        public IUltraCalcReference ToReference()
        {
            UltraCalcErrorValue errorValue;
            IUltraCalcReference reference = this.ToReference( true, out errorValue );

            // A null here means the value held an error and raising it did not throw; an
            // invalid-reference error stands in for it.
            if ( reference != null )
            {
                return reference;
            }

            return new UltraCalcReferenceError( SR.GetString( "Value_UCErrorCode_Reference" ), SR.GetString( "Error_InvalidReference" ) );
        }

        /// <summary>
        /// Neither the flag nor the error output affects the result; errorValue always comes back
        /// null.
        /// </summary>
        private IUltraCalcReference ToReference( bool addDynamicReferences, out UltraCalcErrorValue errorValue )
        {
            errorValue = null;

            IUltraCalcReference reference = this.ToReferenceHelper( );

            return reference;
        }

        private IUltraCalcReference ToReferenceHelper( )
        {
            if ( this.value is UCReference )
            {
                return ((UCReference)this.value).Reference;
            }
            else if ( this.value is IUltraCalcReference )
            {
                return (IUltraCalcReference)this.value;
            }
            else if ( this.value is UltraCalcErrorValue )
            {
                ((UltraCalcErrorValue)this.value).RaiseException( );
            }
            else
            {
                // Any value that is not a reference yields an error reference instead of null.
                return new UltraCalcReferenceError( SR.GetString( "Value_UCErrorCode_Reference" ), SR.GetString( "Error_InvalidReference" ) );
            }
            return null;
        }

        /// <summary>
        /// Returns the underlying value as an error value. 
        /// </summary>
        /// <returns>If value is an error the error is returned otherwise null.</returns>
        public UltraCalcErrorValue ToErrorValue()
        {
            object resolvedValue = this.GetResolvedValue();
            return resolvedValue as UltraCalcErrorValue;
        }

        /// <summary>
        /// Returns the underlying value in string format.
        /// </summary>
        /// <returns>A formated string representation of the underlying value based on the invariant culture.</returns>
        public override string ToString()
        {
            return this.ToString( CultureInfo.InvariantCulture );
        }

        /// <summary>
        /// Returns true if this is a reference 
        /// </summary>
        public bool IsReference
        {
            get
            {
				// A reference is reported only when the raw value holds one, not when it resolves
				// to one.
				if ( !( this.value is IUltraCalcReference ) )
                    return false;

				UltraCalcErrorValue errorValue;
				return ( this.ToReference( false, out errorValue ) != null );
            }
        }

        /// <summary>
        /// Returns true if the reference is a CalcValueError.
        /// </summary>
        public bool IsError
        {
            get
            {
                object resolvedValue = this.GetResolvedValue( false );
				return resolvedValue is UltraCalcErrorValue;
            }
        }

        /// <summary>
        /// Returns true if the reference is null.
        /// </summary>
        public bool IsNull
        {
            get
            {
                object resolvedValue = this.GetResolvedValue( false );
                return IsNullHelper( resolvedValue );
            }
        }

        /// <summary>
        /// Shared null test: null, DBNull and, outside Excel mode, the empty string all count as
        /// null, and conversions then read them as 0 or false.
        /// </summary>
        private static bool IsNullHelper( object resolvedValue )
        {
            if ( resolvedValue == null || resolvedValue is System.DBNull )
                return true;

            // an empty string is treated as null unless in Excel-compatible mode
            if ( !UltraCalcValue.UseExcelFormulaCompatibility )
            {
                string s = resolvedValue as string;

                if ( s != null )
                    return s.Length == 0;
            }

            return false;
        }

        /// <summary>
        /// Returns true if the underlying value is null.
        /// </summary>
        public bool IsDBNull
        {
            get
            {
                object resolvedValue = this.GetResolvedValue( false );
                return ( resolvedValue == System.DBNull.Value );
            }
        }

        /// <summary>
        /// Returns true if the underlying value is a string.
        /// </summary>
        public bool IsString
        {
            get
            {
                object resolvedValue = this.GetResolvedValue( false );
                // Only IConvertible values report a type code; references to such values are
                // resolved first, so a reference to text counts as a string.
                if ( resolvedValue is System.IConvertible )
                    return ( System.TypeCode.String == ((System.IConvertible)resolvedValue).GetTypeCode() );
                return false;
            }
        }

        /// <summary>
        /// Returns true if the underlying value is a boolean.
        /// </summary>
        public bool IsBoolean
        {
            get
            {
                object resolvedValue = this.GetResolvedValue( false );
                if ( resolvedValue is System.IConvertible )
                    return ( System.TypeCode.Boolean == ((System.IConvertible)resolvedValue).GetTypeCode() );
                return false;
            }
        }


        /// <summary>
        /// Returns true if the underlying value is a DateTime.
        /// </summary>
        public bool IsDateTime
        {
            get
            {
                object resolvedValue = this.GetResolvedValue( false );
                if ( resolvedValue is System.IConvertible )
                    return ( System.TypeCode.DateTime == ((System.IConvertible)resolvedValue).GetTypeCode() );
                return false;
            }
        }

        /// <summary>
        /// Underlying value
        /// </summary>
        public object Value
        {
            get
            {
                return this.value;
            }
        }

        /// <summary>
        /// Compares the underlying value of two UltraCalcValue objects.
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <returns>True if the underlying values are equal (otherwise, false).</returns>
        /// <remarks>
        /// This method can be called using the IsSameValue Method.
        /// </remarks>
        public static bool AreValuesEqual( UltraCalcValue x, UltraCalcValue y )
        {
            // Two null wrappers are equal; a null wrapper never equals a non-null one.
            if ( x == null )
                return ( null == y );
            if ( y == null )
                return false;

            object xValue = x.GetResolvedValue();
            object yValue = y.GetResolvedValue();
            // Same-type comparables are compared directly, so 1 and 1.0 (int vs double) skip this
            // path and fall to the double check below.
            if ( xValue is IComparable && yValue is IComparable && xValue.GetType() == yValue.GetType() )
                return ( ( (IComparable)xValue ).CompareTo( yValue ) == 0 );

            // handle special handling for bool and strings - since these must differ
            // in addition the previous check handled the case where the types are the same
            if ( UseExcelFormulaCompatibility )
            {
                // if one is a bool and the other isn't they are unequal
                if ( x.IsBoolean ^ y.IsBoolean )
                    return false;
                // ditto if only one is a string they are unequal
                if ( x.IsString ^ y.IsString )
                    return false;
            }

            // handle the case where they differ in types but each convert to equal doubles
            double xDouble, yDouble;
            // Outside Excel mode mixed types that parse to the same number are equal, e.g. the
            // string "1" and the int 1.
            if ( x.ToDouble( out xDouble ) && y.ToDouble( out yDouble ) )
                return xDouble == yDouble;

            // compare the string formats
            return string.Equals( x.ToString(), y.ToString() );
        }

        int IComparable.CompareTo( object value )
        {
            // A non-UltraCalcValue argument throws InvalidCastException from this cast.
            return this.CompareTo( (UltraCalcValue)value );
        }


        /// <summary>
        /// Compares this UltraCalcValue to another UltraCalcValue.
        /// </summary>
        /// <param name="value">To compare with.</param>
        /// <returns>-1 if this object is less then value</returns>
        /// <returns>0 if this object is equal to value</returns>
        /// <returns>1 if this object is greater then value</returns>
        public int CompareTo( UltraCalcValue value )
        {
            return CompareTo( this, value );
        }

        // Helper method used where the underlying values of two values need to be compared.
        private object GetUnderlyingValue()
        {
            object value = this.GetResolvedValue();

            return value;
        }

        /// <summary>
        /// Compares two UltraCalcValues.
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <returns>-1 if x is less then y</returns>
        /// <returns>0 if x is equal to y</returns>
        /// <returns>1 if x is greater then y</returns>
        public static int CompareTo( UltraCalcValue x, UltraCalcValue y )
        {
            // Reference equality on the wrappers, so the same instance, or two nulls, compare as
            // equal without resolving.
            if ( x == y )
                return 0;

            // a null value is treated as less than any other value
            if (x == null)
                return -1;
            
            if (y == null)
                return 1;

            // Excel ordering puts booleans above strings and strings above numbers; booleans are
            // tested first so that a boolean always outranks a string.
            if ( UltraCalcValue.UseExcelFormulaCompatibility )
            {
                // Everything is greater than booleans and strings

                // if the first value is a boolean and the second is not it is greater
                if ( x.IsBoolean && !y.IsBoolean )
                    return 1;

                // if the second value is a boolean and the first is not it is less than
                if ( y.IsBoolean && !x.IsBoolean )
                    return -1;

                // if the first value is a string and the second is not it is greater
                if ( x.IsString && !y.IsString )
                    return 1;

                // if the second value is a string and the first is not it is less than
                if ( y.IsString && !x.IsString )
                    return -1;

                // if both values are strings compare as strings
                if ( x.IsString && y.IsString )
                {
                    string xString = x.ToString();
                    string yString = y.ToString();
                    // Culture-sensitive comparison using the current culture, not the provider
                    // used elsewhere.
                    return String.Compare( xString, yString );
                }
            }

            // Now bools and strings are out of the way 
            // try to compare as doubles

            double xDouble, yDouble;

            // if both can be represented as doubles compare as doubles
            if ( x.ToDouble( out xDouble ) &&
                 y.ToDouble( out yDouble ) )
            {
                // Null, DBNull and (outside Excel mode) empty strings convert to 0 here, so they
                // sort equal to zero.
                if ( xDouble < yDouble )
                    return -1;
                else if ( xDouble > yDouble )
                    return 1;
                else
                    return 0;
            }

            // compare the underlying values if they are both the same type
            object xUnderlyingValue = x.GetUnderlyingValue();
            object yUnderlyingValue = y.GetUnderlyingValue();

            // handle the case where both values are the 
            // same type and are IComparables
            if ( xUnderlyingValue != null 
                && yUnderlyingValue != null 
                && xUnderlyingValue.GetType() == yUnderlyingValue.GetType() )
            {
                IComparable xComparable = xUnderlyingValue as IComparable;

                // Values of the same type that are not comparable fall through to the string
                // comparison.
                if ( xComparable != null )
                    return xComparable.CompareTo( yUnderlyingValue );
            }


            // Nothing has worked. Now treat as strings.
            string xStr = x.ToString();
            string yStr = y.ToString();

            return String.Compare( xStr, yStr );
        }

        /// <summary>
        /// Returns true if the underlying value evaluates to the same.
        /// </summary>
        public bool IsSameValue(UltraCalcValue value)
        {
            return UltraCalcValue.AreValuesEqual(this, value);
        }
        
        /// <summary>
        /// Returns the references value.
        /// </summary>
        public object GetResolvedValue()
        {
            // Resolves through references but leaves error values in place instead of raising
            // them.
            return this.GetResolvedValue( true, false );
        }
        #region IConvertible Members

        ulong IConvertible.ToUInt64( IFormatProvider provider )
        {
            // Negative values throw OverflowException in the cast, as do values above the target
            // range; fractions are truncated.
            return (ulong)this.ToDecimal( provider );
        }

        sbyte IConvertible.ToSByte( IFormatProvider provider )
        {
            return (sbyte)this.ToDecimal( provider );
        }

        /// <summary>
        /// Returns the value as a double.
        /// </summary>
        /// <returns>The value as a double.</returns>
        public double ToDouble()
        {
            return this.ToDouble( CultureInfo.InvariantCulture );
        }

        /// <summary>
        /// Returns the value as a double.
        /// </summary>
        /// <param name="provider">Culture Info</param>
        /// <returns>The value as a double.</returns>
        public double ToDouble( IFormatProvider provider )
        {
            double resultDouble;
            System.Exception e;

            bool success = ToDouble( out resultDouble, provider, out e );

            if (success)
                return resultDouble;

            // Some failures, such as a value that is not IConvertible, carry no exception, so a
            // plain InvalidCastException is thrown instead.
            if (e == null)
                throw new InvalidCastException();

            throw e;
        }

        /// <summary>
        /// Returns the doubleValue of the UltraCalcValue as a double.
        /// </summary>
        /// <param name="result">
        /// double doubleValue filled in with the result of the ToDouble call if it succeeds.
        /// </param>
        /// <returns>True if the doubleValue of the UltraCalcValue can be represented as a double</returns>
        public bool ToDouble( out double result )
        {
            Exception e;
            return ToDouble( out result, CultureInfo.InvariantCulture, out e );
        }

        /// <summary>
        /// Never throws for conversion failures; the failure is returned as false with the cause in
        /// exception, so the comparison code can probe values cheaply.
        /// </summary>
        private bool ToDouble( out double result, IFormatProvider provider, out Exception exception )
        {
            exception = null;

            object resolvedValue = this.GetResolvedValue();

            // handle null/dbnull/empty string
            if ( IsNullHelper( resolvedValue ) )
            {
                result = 0;
                return true;
            }

            // handle string-> double conversions. strings may exist that can be
            // parsed as doubles but not read through the IConvertable interface.
            // issue occurs primarily due to leading or trailing white space
            // or due to localization differences since it is possible to use
            // a custom provider in the call to ToDouble.
            if ( resolvedValue is string )
            {
                // fine tuning parsing enumeration
                NumberStyles numberStyles = NumberStyles.AllowLeadingWhite |
                                          NumberStyles.AllowTrailingWhite |
                                          NumberStyles.AllowLeadingSign |
                                          NumberStyles.AllowDecimalPoint |
                                          NumberStyles.AllowThousands |
                                          NumberStyles.AllowExponent;

                // The parse uses the given provider, so "1,234.5" reads as 1234.5 under the
                // invariant culture but can fail under a culture with other separators; currency
                // symbols are not allowed.
                if ( Double.TryParse( (string)resolvedValue, 
                                          numberStyles, 
                                          provider, 
                                          out result ) )
                {
                    return true;
                }
                else
                {
                    // flag that the string could not be parsed as a double
                    exception = new FormatException();
                    return false;
                }

            }

            // handle DateTimes in Excelcompatible mode
            if ( UltraCalcValue.UseExcelFormulaCompatibility && 
                resolvedValue is DateTime )
            {
                // Dates the Excel system cannot hold, such as those before 1900, produce null and
                // count as a failed conversion.
                double? excelDate = UltraCalcValue.DateTimeToExcelDate( (DateTime)resolvedValue );

                if ( null == excelDate )
                {
                    exception = new ArgumentOutOfRangeException();
                    result = 0;
                    return false;
                }

                result = excelDate.Value;
                return true;
            }

            try
            {
                if ( resolvedValue is IConvertible )
                {
                    result = ((IConvertible)resolvedValue).ToDouble( provider );
                    return true;
                }
                else
                {
                    result = 0;
                    return false;
                }
            }
            catch ( Exception e )
            {
                exception = e;
                result = 0;
                return false;
            }
        }

        /// <summary>
        /// Returns the value as a System.DateTime.
        /// </summary>
        /// <returns>The value as a System.DateTime.</returns>
        public System.DateTime ToDateTime()
        {
            return this.ToDateTime( CultureInfo.InvariantCulture );
        }

        /// <summary>
        /// Returns the value as a System.DateTime.
        /// </summary>
        /// <param name="provider">Culture Info.</param>
        /// <returns>The value as a System.DateTime.</returns>
        public System.DateTime ToDateTime( IFormatProvider provider )
        {
            // Error values are raised as exceptions here instead of being converted.
            object resolvedValue = this.GetResolvedValue( true, true );
            if ( resolvedValue is DateTime )
                return (DateTime)resolvedValue;

            // handle doubles -> DateTime in Excel-compatible mode
            double doubleValue;
            Exception exception;
            // In Excel mode any value convertible to a double, including numeric strings and null
            // (read as 0), is read as an Excel serial date.
            if ( UltraCalcValue.UseExcelFormulaCompatibility && 
                 ToDouble( out doubleValue, provider, out exception ) )
            {
                DateTime? newDate = UltraCalcValue.ExcelDateToDateTime( doubleValue );

                // Serials before 1900-01-01, such as 0, have no date and are reported as an
                // invalid cast.
                if ( null == newDate )
                    throw new System.InvalidCastException();

                return newDate.Value;
            }

            if ( resolvedValue is Int64 )
            {
                try
                {
                    // An Int64 is read as a tick count, the same form ToInt64 returns for dates
                    // outside Excel mode, so the two round-trip.
                    return new DateTime( (Int64)resolvedValue );
                }
                catch (ArgumentOutOfRangeException)
                {
                    throw new System.InvalidCastException();
                }
            }

            if ( resolvedValue is System.IConvertible )
                return ((System.IConvertible)resolvedValue).ToDateTime( provider );

            throw new System.InvalidCastException();
        }
        /// <summary>
        /// Returns the value as a float.
        /// </summary>
        /// <returns>The value as a float.</returns>
        public float ToSingle()
        {
            return this.ToSingle( CultureInfo.InvariantCulture );
        }

        /// <summary>
        /// Returns the value as a float.
        /// </summary>
        /// <param name="provider">Culture Info.</param>
        /// <returns>The value as a float.</returns>
        public float ToSingle( IFormatProvider provider )
        {
            return (float)this.ToDouble( provider );
        }

        /// <summary>
        /// Returnes the value as a bool.
        /// </summary>
        /// <returns>The value as a bool.</returns>
        public bool ToBoolean()
        {
            return this.ToBoolean( CultureInfo.InvariantCulture );
        }

        /// <summary>
        /// Returnes the value as a bool.
        /// </summary>
        /// <param name="provider">Culture Info.</param>
        /// <returns>The value as a bool.</returns>
        public bool ToBoolean( IFormatProvider provider )
        {
            object resolvedValue = this.GetResolvedValue( true, true );
            if ( resolvedValue is bool )
                return (bool)resolvedValue;

            // Null values are false; in Excel mode the empty string is not null and continues to
            // parsing.
            if ( IsNullHelper( resolvedValue ) )
                return false;

            // Added support for converting true/false strings to bool.
            // 
            string svs = resolvedValue as string;
            if ( null != svs )
            {
                bool resultBool;
                // bool.TryParse accepts "True"/"false" in any case and ignores surrounding white
                // space.
                if ( bool.TryParse( svs, out resultBool ) )
                    return resultBool;

                // In Excel compatible mode, throw an exception if the string cannot be parsed.
                // Otherwise just fall through to the Double's parsing.
                //
                if ( UltraCalcValue.UseExcelFormulaCompatibility )
                    throw new System.FormatException();
            }


            // Otherwise evaluate the value as a double.
            // 
            return this.ToDouble( provider ) != 0;
        }

        /// <summary>
        /// Returns the value as an int.
        /// </summary>
        /// <returns>The value as a int.</returns>
        public int ToInt32()
        {
            return this.ToInt32( CultureInfo.InvariantCulture );
        }

        /// <summary>
        /// Returns the value as an Int32.
        /// </summary>
        /// <param name="provider">Culture Info.</param>
        /// <returns>The value as a int.</returns>
        public int ToInt32( IFormatProvider provider )
        {
            return (int)this.ToDecimal( provider );
        }

        ushort IConvertible.ToUInt16( IFormatProvider provider )
        {
            return (ushort)this.ToDecimal( provider );
        }

        /// <summary>
        /// Returns the value as an Int16.
        /// </summary>
        /// <returns>The value as a short.</returns>
        public short ToInt16()
        {
            return this.ToInt16( CultureInfo.InvariantCulture );
        }

        /// <summary>
        /// Returns the value as an Int16.
        /// </summary>
        /// <param name="provider">Culture Info.</param>
        /// <returns>The value as a short.</returns>
        public short ToInt16( IFormatProvider provider )
        {
            return (short)this.ToDecimal( provider );
        }
        /// <summary>
        /// Returns the value as a string.
        /// </summary>
        /// <param name="provider">Culture Info.</param>
        /// <returns>The value as a string.</returns>
        public string ToString( IFormatProvider provider )
        {
            object resolvedValue = this.GetResolvedValue();

            if (UltraCalcValue.UseExcelFormulaCompatibility)
            {
                if (resolvedValue is bool)
                {
                    bool value = (bool)resolvedValue;
                    // Excel shows booleans in upper case, so true becomes "TRUE".
                    return value.ToString(provider).ToUpper();
                }

                if (resolvedValue is DateTime)
                {
                    // ToDecimal can throw an exception - need to let UltraCalc handle it, converting it to a #VALUE
                    decimal doubleValue = this.ToDecimal(provider);

                    // Use the provider that was passed in so the format matches it.
                    return doubleValue.ToString( provider );
                }
            }

            // Strings, numbers and other IConvertible values use their own culture-aware
            // formatting; error values are not IConvertible and are handled below.
            if ( resolvedValue is System.IConvertible )
                return ((System.IConvertible)resolvedValue).ToString( provider );

            // If the value is an error value, just return the string
            // representation instead of an empty string.
            //
            if (resolvedValue is UltraCalcErrorValue)
                return ((UltraCalcErrorValue)resolvedValue).ToString();

            if (resolvedValue is UltraCalcErrorException)
                return ((UltraCalcErrorException)resolvedValue).ToString();

            // A null value, including a reference that resolves to nothing, formats as an empty
            // string.
            if ( resolvedValue == null )
                return "";

            return resolvedValue.ToString();
        }

        /// <summary>
        /// Returns the value as a byte
        /// </summary>
        /// <returns>The value as a byte</returns>
        public byte ToByte()
        {
            return this.ToByte( CultureInfo.InvariantCulture );
        }

        /// <summary>
        /// Returns the value as a byte
        /// </summary>
        /// <param name="provider">Culture Info</param>
        /// <returns>The value as a byte.</returns>
        public byte ToByte( IFormatProvider provider )
        {
            return (byte)this.ToDecimal( provider );
        }

        /// <summary>
        /// Returns the value as a char.
        /// </summary>
        /// <returns>The value as a char.</returns>
        public char ToChar()
        {
            return this.ToChar( CultureInfo.InvariantCulture );
        }
        /// <summary>
        /// Returns the value as a char.
        /// </summary>
        /// <param name="provider">Culture Info.</param>
        /// <returns>The value as a char.</returns>
        public char ToChar( IFormatProvider provider )
        {
            object resolvedValue = this.GetResolvedValue( true, true );
            if ( resolvedValue is System.IConvertible )
                return ((System.IConvertible)resolvedValue).ToChar( provider );
            throw new System.InvalidCastException();
        }

        ///<summary>
        ///Returns the value as a Int64.
        ///</summary>
        ///<returns>The value as a Int 64.</returns>
        public Int64 ToInt64()
        {
            return this.ToInt64( CultureInfo.InvariantCulture );
        }

        ///<summary>
        ///Returns the value as a Int64.
        ///</summary>
        ///<param name="provider">Culture Info.</param>
        ///<returns>The value as a Int64.</returns>
        public Int64 ToInt64( IFormatProvider provider )
        {
            // Outside Excel-compatible mode DateTimes are returned as ticks
            if ( !UltraCalcValue.UseExcelFormulaCompatibility )
            {
                object resolvedValue = this.GetResolvedValue( true, true );
                if ( resolvedValue is System.DateTime )
                {
                    System.DateTime dt = (System.DateTime)resolvedValue;
                    return dt.Ticks;
                }
            }
            // In Excel mode dates take the decimal path and come back as their truncated serial,
            // e.g. 61 for 1900-03-01.
            return (long)this.ToDecimal( provider );
        }

        /// <summary>
        /// Returns the type of value.
        /// </summary>
        /// <returns>The type code of the value.</returns>
        public System.TypeCode GetTypeCode()
        {
            object resolvedValue = this.GetResolvedValue( false );

            // Values that are not IConvertible, such as error values, report Empty just like null.
            if ( resolvedValue == null || !(resolvedValue is IConvertible ))
                return TypeCode.Empty;

            return ((IConvertible)resolvedValue).GetTypeCode();
        }
        /// <summary>
        /// Returns the value as a decimal.
        /// </summary>
        /// <returns>The value as a decimal.</returns>
        public decimal ToDecimal()
        {
            return this.ToDecimal( CultureInfo.InvariantCulture );
        }

        /// <summary>
        /// Returns the value as a decimal.
        /// </summary>
        /// <returns>The value as a decimal.</returns>
        public decimal ToDecimal( IFormatProvider provider )
        {
            // Error values are raised as exceptions instead of being converted.
            object resolvedValue = this.GetResolvedValue( true, true );

            // handle null/dbnull/empty string
            if ( IsNullHelper( resolvedValue ) )
            {
                return new decimal(0);
            }

            // handle DateTimes in Excel-compatible mode
            if ( UltraCalcValue.UseExcelFormulaCompatibility && resolvedValue is DateTime )
            {
                double? excelDate = UltraCalcValue.DateTimeToExcelDate( (DateTime)resolvedValue );

                return (decimal)excelDate.Value;
            }

            if ( resolvedValue is System.IConvertible )
            {
                try
                {
                    // Decimal's own string parse rejects exponent forms such as "1E3" with
                    // FormatException, which the retry below handles in Excel mode.
                    return ((System.IConvertible)resolvedValue).ToDecimal( provider );
                }
                catch ( System.FormatException )
                {
                    // handle string-> double conversions. strings may exist that can be
                    // parsed as doubles but not read through the IConvertable interface.
                    // issue occurs primarily due to leading or trailing white space
                    // or due to localization differences since it is possible to use
                    // a custom provider in the call to ToDecimal.
                    if ( UltraCalcValue.UseExcelFormulaCompatibility )
                    {
                        string resolvedString = resolvedValue as string;
                        double result;

                        if ( resolvedString != null )
                        {
                            // fine tuning parsing enumeration
                            NumberStyles numberStyles = NumberStyles.AllowLeadingWhite |
                                                      NumberStyles.AllowTrailingWhite |
                                                      NumberStyles.AllowLeadingSign |
                                                      NumberStyles.AllowDecimalPoint |
                                                      NumberStyles.AllowThousands |
                                                      NumberStyles.AllowExponent;

                            if ( Double.TryParse( resolvedString, 
                                                      numberStyles, 
                                                      provider, 
                                                      out result ) )
                            {
                                // The decimal cast throws OverflowException for parsed doubles
                                // beyond the decimal range, such as "1E30".
                                return (decimal)result;
                            }
                        }
                    }

                    // let the exception deal with it
                    throw;
                }
            }

            throw new System.InvalidCastException();
        }

        /// <summary>
        /// Returns the value as a specified type.
        /// </summary>
        /// <param name="conversionType">Type to convert the value to.</param>
        /// <param name="provider">Culture Info.</param>
        /// <returns>The value as a specified type.</returns>
        public object ToType( System.Type conversionType, IFormatProvider provider )
        {
            object resolvedValue = this.GetResolvedValue( true, true );

            if ( resolvedValue is System.IConvertible )
                return ((System.IConvertible)resolvedValue).ToType( conversionType, provider );
            throw new System.InvalidCastException();
        }

        uint IConvertible.ToUInt32( IFormatProvider provider )
        {
            return (uint)this.ToDecimal( provider );
        }

        #endregion // IConvertible Members

        /// <summary>
        /// Converts a date into its excel equivalent.
        /// </summary>
        /// <param name="dateValue">The date to convert</param>
        /// <returns>The Excel representation as a double or null if the date cannot be converted.</returns>
        public static double? DateTimeToExcelDate( DateTime dateValue )
        {
            return UltraCalcValue.DateTimeToExcelDate( dateValue, true );
        }

        /// <summary>
        /// Converts a date into its excel equivalent.
        /// </summary>
        /// <param name="dateValue">The date to convert</param>
        /// <param name="shouldCorrect1900Dates">Indicating whether 1900 dates should be corrected or not.</param>
        /// <returns>The Excel representation as a double or null if the date cannot be converted.</returns>
        public static double? DateTimeToExcelDate( DateTime dateValue, bool shouldCorrect1900Dates )
        {
            // DateTime.MinValue (zero ticks) maps to serial 0 and bypasses the range checks below.
            if ( dateValue.Ticks == 0 )
                return 0;
            
            // OLE dates count days from 1899-12-30, so 1900-03-01 is 61 and that day onward
            // already matches Excel's numbering.
            double oaDate = dateValue.ToOADate( );

            bool isCorrectionRequired = ( shouldCorrect1900Dates );

            bool isPotentialFeb29 = false;

            // handle the off by one date difference for 1900 dates
            if ( isCorrectionRequired && dateValue < new DateTime( 1900, 3, 1 ) )
                oaDate--;

            // a value of 0 cannot be represented as an Excel date
            if ( !isPotentialFeb29 && oaDate == 0 )
                return null;

            // Excel cannot represent dates before 1900
            if ( oaDate < 0 )
                return null;

            return oaDate;
        }

        /// <summary>
        /// Converts an Excel date to a system DateTime
        /// </summary>
        /// <param name="excelDate">Excel date to convert</param>
        /// <returns>Nullable reference to the DateTime reference or null if the value could not be calculated</returns>
        public static DateTime? ExcelDateToDateTime( double excelDate )
        {
            return UltraCalcValue.ExcelDateToDateTime( excelDate, true );
        }

        /// <summary>
        /// Converts an Excel date to a system DateTime
        /// </summary>
        /// <param name="excelDate">Excel date to convert</param>
        /// <param name="shouldCorrect1900Dates">Indicating whether 1900 dates should be corrected.</param>
        /// <returns>Nullable reference to the DateTime reference or null if the value could not be calculated</returns>
        public static DateTime? ExcelDateToDateTime( double excelDate, bool shouldCorrect1900Dates )
        {
            bool isCorrectionRequired = ( shouldCorrect1900Dates);

            // FromOADate throws ArgumentException for values outside the OLE date range.
            DateTime retval = DateTime.FromOADate( excelDate );
            // The reverse of the 1900 correction: serial 1 is OLE 1899-12-31 and moves to
            // 1900-01-01; serial 60, Excel's 1900-02-29, becomes 1900-03-01, so 60 and 61 give the
            // same date.
            if ( isCorrectionRequired && retval < new DateTime( 1900, 3, 1 ) )
                retval = retval.AddDays( 1 );

            // Anything still before 1900, such as serial 0 or a negative number, has no Excel
            // date.
            if ( retval < new DateTime( 1900, 1, 1 ) )
                return null;

            return retval;
        }

        internal object GetResolvedValue( bool addDynamicReferences )
        {
            return this.GetResolvedValue( addDynamicReferences, false );
        }

        internal object GetResolvedValue( bool addDynamicReferences, bool raiseExceptionOnError )
        {
            // Array creation is always disabled from these overloads.
            bool ensureArraysCreated = false;

            return this.GetResolvedValue( addDynamicReferences, raiseExceptionOnError, ensureArraysCreated );
        }

        internal object GetResolvedValue( bool addDynamicReferences, bool raiseExceptionOnError, bool ensureArraysCreated )
        {
            return GetResolvedValue( this, addDynamicReferences, raiseExceptionOnError, ensureArraysCreated );
        }
        

        /// <summary>
        /// The original value is passed unchanged through the recursion, and nothing shown here
        /// reads it.
        /// </summary>
        private object GetResolvedValue( 
            UltraCalcValue originalValue,
            bool addDynamicReferences, 
            bool raiseExceptionOnError, 
            bool ensureArraysCreated )
        {
            // If value is a reference resolve it and return its value
            if ( this.value is IUltraCalcReference )
            {
                UltraCalcErrorValue errorValue;
                IUltraCalcReference reference = this.ToReference( addDynamicReferences, out errorValue );

                if ( reference == null )
                {
                    return errorValue;
                }

                // A reference that points at itself, directly or through a chain, recurses here
                // without end.
                UltraCalcValue newValue = reference.Value;

                // A reference that has no value yet resolves to null, so it reads as 0, false or
                // an empty string.
                if ( newValue == null )
                    return null;

                object newResult = newValue.GetResolvedValue( originalValue, addDynamicReferences, raiseExceptionOnError, ensureArraysCreated );
                return newResult;
                
            }

            object result = this.value;

            // Throw an exception if raiseExceptionOnError is true and the result is a CalcError
            if ( raiseExceptionOnError &&
                result is UltraCalcErrorValue )
            {
                ((UltraCalcErrorValue)result).RaiseException();
            }
            
            return result;
        }

        /// <summary>
        /// Indicates whether the UltraCalcValue class should use Microsofts
        /// Excel compatibility formula mode.
        /// </summary>
        [EditorBrowsable( EditorBrowsableState.Never )]
        public static bool UseExcelFormulaCompatibility
        {
            get { return UltraCalcValue.useExcelFormulaCompatibility; }
            set { UltraCalcValue.useExcelFormulaCompatibility = value; }
        }
    }
}
