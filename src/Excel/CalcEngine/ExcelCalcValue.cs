using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Runtime.InteropServices;
using Infragistics.Shared;

namespace Infragistics.Excel.CalcEngine
{
	#region ExcelCalcErrorCode

	/// <summary>
	/// The error values a formula can give.
	/// </summary>
	public enum ExcelCalcErrorCode
	{
		/// <summary>#REF!</summary>
		Reference,
		/// <summary>#VALUE!</summary>
		Value,
		/// <summary>#DIV/0!</summary>
		Div,
		/// <summary>#N/A</summary>
		NA,
		/// <summary>#NUM!</summary>
		Num,
		/// <summary>#NULL!</summary>
		Null,
		/// <summary>#NAME?</summary>
		Name,
		/// <summary>Circular reference.</summary>
		Circularity,
	}

	#endregion // ExcelCalcErrorCode

	#region IExcelCalcReference

	/// <summary>
	/// Something a formula refers to: a cell, a region, or an error standing for one.
	/// </summary>
	public interface IExcelCalcReference
	{
		/// <summary>The object behind the reference.</summary>
		object Context { get; }
		/// <summary>Creates a reference from text relative to this one.</summary>
		IExcelCalcReference CreateReference( string reference );
		/// <summary>The absolute name.</summary>
		string AbsoluteName { get; }
		/// <summary>The element name.</summary>
		string ElementName { get; }
		/// <summary>The value.</summary>
		ExcelCalcValue Value { get; set; }
		/// <summary>The formula of the referenced element, or null.</summary>
		IExcelCalcFormula Formula { get; }
		/// <summary>The references an enumerable reference holds.</summary>
		IExcelCalcReferenceCollection References { get; }
		/// <summary>Whether the reference stands for several elements.</summary>
		bool IsEnumerable { get; }
		/// <summary>Whether the reference contains another.</summary>
		bool ContainsReference( IExcelCalcReference reference );
		/// <summary>Whether another reference is a subset of this one.</summary>
		bool IsSubsetReference( IExcelCalcReference reference );
		/// <summary>The normalized absolute name, used for comparison.</summary>
		string NormalizedAbsoluteName { get; }
	}

	/// <summary>
	/// A collection of references.
	/// </summary>
	public interface IExcelCalcReferenceCollection : IEnumerable
	{
	}

	/// <summary>
	/// A formula as the calculation sees it.
	/// </summary>
	public interface IExcelCalcFormula
	{
		/// <summary>The reference the formula belongs to.</summary>
		IExcelCalcReference BaseReference { get; }
		/// <summary>The formula text.</summary>
		string FormulaString { get; }
	}

	#endregion // IExcelCalcReference

	#region ExcelCalcValue

	/// <summary>
	/// A value on the calculation stack: a number, text, boolean, date, error, reference or array.
	/// </summary>
	[ComVisible( true )]
	public class ExcelCalcValue
	{
		private object value;

		/// <summary>Creates an empty value.</summary>
		public ExcelCalcValue()
		{
		}

		/// <summary>Creates a value holding an object; exceptions become #VALUE! errors.</summary>
		public ExcelCalcValue( object value )
		{
			if ( value is ExcelCalcValue )
				value = ( (ExcelCalcValue)value ).value;

			if ( value is UltraCalcErrorException )
				value = ( (UltraCalcErrorException)value ).Value;
			else if ( value is Exception )
				value = new ExcelCalcErrorValue( ExcelCalcErrorCode.Value, ( (Exception)value ).Message, value );
			else if ( value is DBNull )
				value = null;
			else if ( value is ErrorValue )
				value = ( (ErrorValue)value ).ToCalcErrorValue();

			this.value = value;
		}

		/// <summary>Gets the value held.</summary>
		public object Value
		{
			get { return this.value; }
		}

		/// <summary>Whether the value is a 2-D array.</summary>
		public bool IsArray { get { return this.value is ExcelCalcValue[ , ]; } }

		/// <summary>Whether the value is a group of arrays.</summary>
		public bool IsArrayGroup { get { return this.value is ArrayProxy[]; } }

		/// <summary>Whether the value is a boolean.</summary>
		public bool IsBoolean { get { return this.value is bool; } }

		/// <summary>Whether the value is a date.</summary>
		public bool IsDateTime { get { return this.value is DateTime; } }

		/// <summary>Whether the value is an error.</summary>
		public bool IsError { get { return this.value is ExcelCalcErrorValue; } }

		/// <summary>Whether the value is empty.</summary>
		public bool IsNull { get { return this.value == null; } }

		/// <summary>Whether the value is a reference.</summary>
		public bool IsReference { get { return this.value is IExcelCalcReference; } }

		/// <summary>Whether the value is text.</summary>
		public bool IsString { get { return this.value is string; } }

		internal bool IsDynamicReference { get; set; }

		/// <summary>
		/// Gets the value, a single-cell reference replaced by that cell's value.
		/// </summary>
		public object GetResolvedValue( bool resolveReferences = true )
		{
			IExcelCalcReference reference = this.value as IExcelCalcReference;
			if ( reference != null && resolveReferences && reference.IsEnumerable == false )
				return reference.Value.GetResolvedValue( true );

			return this.value;
		}

		/// <summary>Gets the value as a reference.</summary>
		public IExcelCalcReference ToReference()
		{
			return this.value as IExcelCalcReference;
		}

		/// <summary>Gets the value as an error.</summary>
		public ExcelCalcErrorValue ToErrorValue()
		{
			object resolved = this.GetResolvedValue( true );
			ExcelCalcErrorValue error = resolved as ExcelCalcErrorValue;
			return error ?? new ExcelCalcErrorValue( ExcelCalcErrorCode.Value );
		}

		/// <summary>Gets the value as an array; a single value becomes a 1x1 array.</summary>
		public ExcelCalcValue[ , ] ToArray()
		{
			ExcelCalcValue[ , ] array = this.value as ExcelCalcValue[ , ];
			if ( array != null )
				return array;

			IExcelCalcReference reference = this.value as IExcelCalcReference;
			RegionCalcReference region = reference as RegionCalcReference;
			if ( region != null )
				return region.ToArray();

			array = new ExcelCalcValue[ 1, 1 ];
			array[ 0, 0 ] = reference != null ? reference.Value : this;
			return array;
		}

		/// <summary>Gets the arrays of an array group.</summary>
		public ExcelCalcValue[][ , ] ToArrayGroup()
		{
			ArrayProxy[] proxies = this.value as ArrayProxy[];
			if ( proxies == null )
				return new ExcelCalcValue[][ , ] { this.ToArray() };

			ExcelCalcValue[][ , ] result = new ExcelCalcValue[ proxies.Length ][ , ];
			for ( int i = 0; i < proxies.Length; i++ )
				result[ i ] = proxies[ i ].ToArray();
			return result;
		}

		/// <summary>Tries to get the value as a number.</summary>
		public bool ToDouble( out double result )
		{
			object resolved = this.GetResolvedValue( true );
			result = 0;

			if ( resolved == null )
				return true;

			if ( resolved is ExcelCalcErrorValue )
				return false;

			if ( resolved is bool )
			{
				result = (bool)resolved ? 1 : 0;
				return true;
			}

			if ( resolved is DateTime )
			{
				result = ( (DateTime)resolved ).ToOADate();
				return true;
			}

			if ( resolved is TimeSpan )
			{
				result = ( (TimeSpan)resolved ).TotalDays;
				return true;
			}

			string text = resolved as string;
			if ( text == null && resolved is FormattedString )
				text = resolved.ToString();

			if ( text != null )
			{
				if ( text.Length == 0 )
					return true;

				return double.TryParse( text, NumberStyles.Any, CultureInfo.CurrentCulture, out result ) ||
					double.TryParse( text, NumberStyles.Any, CultureInfo.InvariantCulture, out result );
			}

			IConvertible convertible = resolved as IConvertible;
			if ( convertible == null )
				return false;

			try
			{
				result = convertible.ToDouble( CultureInfo.CurrentCulture );
				return true;
			}
			catch ( FormatException )
			{
				return false;
			}
			catch ( InvalidCastException )
			{
				return false;
			}
		}

		/// <summary>Gets the value as a number, throwing when it is not one.</summary>
		public double ToDouble()
		{
			double result;
			if ( this.ToDouble( out result ) == false )
				this.ThrowConversionError();

			return result;
		}

		/// <summary>Gets the value as a number, reading text with the given format provider.</summary>
		public double ToDouble( IFormatProvider provider )
		{
			object resolved = this.GetResolvedValue( true );
			string text = resolved as string;
			double result;
			if ( text != null && double.TryParse( text, NumberStyles.Any, provider, out result ) )
				return result;

			return this.ToDouble();
		}

		/// <summary>Gets the value as an integer (truncated).</summary>
		public int ToInt( IFormatProvider provider )
		{
			return (int)Math.Truncate( this.ToDouble( provider ) );
		}

		/// <summary>Gets the value as an integer (truncated).</summary>
		public int ToInt32( IFormatProvider provider )
		{
			return this.ToInt( provider );
		}

		/// <summary>Gets the value as a long integer (truncated).</summary>
		public long ToInt64( IFormatProvider provider )
		{
			return (long)Math.Truncate( this.ToDouble( provider ) );
		}

		/// <summary>Gets the value as a boolean.</summary>
		public bool ToBoolean( IFormatProvider provider )
		{
			return this.ToBoolean();
		}

		/// <summary>Gets the value as a date, reading text with the given format provider.</summary>
		public DateTime ToDateTime( IFormatProvider provider )
		{
			object resolved = this.GetResolvedValue( true );
			string text = resolved as string;
			DateTime result;
			if ( text != null && DateTime.TryParse( text, provider, DateTimeStyles.None, out result ) )
				return result;

			return this.ToDateTime();
		}

		/// <summary>Whether the value is DBNull or empty.</summary>
		public bool IsDBNull
		{
			get { return this.value == null || this.value is DBNull; }
		}

		/// <summary>Whether two values are equal as the = operator compares them.</summary>
		public static bool AreValuesEqual( ExcelCalcValue x, ExcelCalcValue y )
		{
			return CompareTo( x, y ) == 0;
		}

		/// <summary>Gets the serial date number of a date; only the time of day when the date is 1/1/0001.</summary>
		internal static double DateTimeToExcelDate( Workbook workbook, DateTime date, bool use1904 )
		{
			if ( date.Date == DateTime.MinValue.Date )
				return date.TimeOfDay.TotalDays;

			return date.ToOADate() - ( use1904 ? 1462 : 0 );
		}

		/// <summary>Gets the value as a decimal.</summary>
		public decimal ToDecimal()
		{
			return (decimal)this.ToDouble();
		}

		/// <summary>Gets the value as a single.</summary>
		public float ToSingle()
		{
			return (float)this.ToDouble();
		}

		/// <summary>Gets the value as an integer (truncated).</summary>
		public int ToInt()
		{
			return (int)Math.Truncate( this.ToDouble() );
		}

		/// <summary>Gets the value as an integer (truncated).</summary>
		public int ToInt32()
		{
			return this.ToInt();
		}

		/// <summary>Gets the value as a long integer (truncated).</summary>
		public long ToInt64()
		{
			return (long)Math.Truncate( this.ToDouble() );
		}

		/// <summary>Tries to get the value as a boolean.</summary>
		public bool ToBoolean( out bool result )
		{
			object resolved = this.GetResolvedValue( true );
			result = false;

			if ( resolved == null )
				return true;

			if ( resolved is bool )
			{
				result = (bool)resolved;
				return true;
			}

			string text = resolved as string;
			if ( text != null )
				return bool.TryParse( text, out result );

			double number;
			if ( this.ToDouble( out number ) )
			{
				result = number != 0;
				return true;
			}
			return false;
		}

		/// <summary>Gets the value as a boolean.</summary>
		public bool ToBoolean()
		{
			bool result;
			if ( this.ToBoolean( out result ) == false )
				this.ThrowConversionError();

			return result;
		}

		/// <summary>Tries to get the value as a date.</summary>
		public bool ToDateTime( out DateTime result )
		{
			object resolved = this.GetResolvedValue( true );
			result = DateTime.MinValue;

			if ( resolved is DateTime )
			{
				result = (DateTime)resolved;
				return true;
			}

			string text = resolved as string;
			if ( text != null )
				return DateTime.TryParse( text, CultureInfo.CurrentCulture, DateTimeStyles.None, out result );

			double number;
			if ( this.ToDouble( out number ) && number > -657435 && number < 2958466 )
			{
				result = DateTime.FromOADate( number );
				return true;
			}
			return false;
		}

		/// <summary>Gets the value as a date.</summary>
		public DateTime ToDateTime()
		{
			DateTime result;
			if ( this.ToDateTime( out result ) == false )
				this.ThrowConversionError();

			return result;
		}

		/// <summary>Gets the value as text.</summary>
		public override string ToString()
		{
			object resolved = this.GetResolvedValue( true );
			if ( resolved == null )
				return string.Empty;

			if ( resolved is bool )
				return (bool)resolved ? "TRUE" : "FALSE";

			if ( resolved is double )
				return ( (double)resolved ).ToString( CultureInfo.CurrentCulture );

			return resolved.ToString();
		}

		/// <summary>Gets the value as text, with a format provider.</summary>
		public string ToString( IFormatProvider provider )
		{
			object resolved = this.GetResolvedValue( true );
			IFormattable formattable = resolved as IFormattable;
			if ( formattable != null )
				return formattable.ToString( null, provider );

			return this.ToString();
		}

		private void ThrowConversionError()
		{
			ExcelCalcErrorValue error = this.GetResolvedValue( true ) as ExcelCalcErrorValue;
			throw new UltraCalcErrorException( error ?? new ExcelCalcErrorValue( ExcelCalcErrorCode.Value ) );
		}

		/// <summary>Compares two values the way Excel's comparison operators do.</summary>
		internal static int CompareTo( ExcelCalcValue x, ExcelCalcValue y )
		{
			object a = x.GetResolvedValue( true );
			object b = y.GetResolvedValue( true );

			if ( a is FormattedString ) a = a.ToString();
			if ( b is FormattedString ) b = b.ToString();

			if ( a == null ) a = b is string ? (object)string.Empty : b is bool ? (object)false : 0.0;
			if ( b == null ) b = a is string ? (object)string.Empty : a is bool ? (object)false : 0.0;

			int rankA = a is string ? 1 : a is bool ? 2 : 0;
			int rankB = b is string ? 1 : b is bool ? 2 : 0;
			if ( rankA != rankB )
				return rankA.CompareTo( rankB );

			if ( rankA == 1 )
				return String.Compare( (string)a, (string)b, StringComparison.CurrentCultureIgnoreCase );

			if ( rankA == 2 )
				return ( (bool)a ).CompareTo( (bool)b );

			return x.ToDouble().CompareTo( y.ToDouble() );
		}
	}

	#endregion // ExcelCalcValue

	#region ArrayProxy

	/// <summary>
	/// One array of an array group.
	/// </summary>
	internal class ArrayProxy
	{
		private ExcelCalcValue[ , ] values;

		internal ArrayProxy( ExcelCalcValue[ , ] values )
		{
			this.values = values;
		}

		internal ExcelCalcValue[ , ] ToArray()
		{
			return this.values;
		}
	}

	#endregion // ArrayProxy

	#region ExcelCalcNumberStack

	/// <summary>
	/// The operand stack formulas are evaluated on; functions pop their arguments and push their result.
	/// </summary>
	[ComVisible( true )]
	public class ExcelCalcNumberStack
	{
		private List<ExcelCalcValue> values = new List<ExcelCalcValue>();
		private ExcelCalcFunction currentFunction;
		private int currentFunctionArgumentCount;
		private IExcelCalcReference formulaOwner;
		private int evaluationDepth;

		internal ExcelCalcNumberStack()
		{
		}

		internal ExcelCalcNumberStack( IExcelCalcReference formulaOwner )
		{
			this.formulaOwner = formulaOwner;
		}

		internal ExcelCalcFunction CurrentFunction
		{
			get { return this.currentFunction; }
			set { this.currentFunction = value; }
		}

		internal int CurrentFunctionArgumentCount
		{
			get { return this.currentFunctionArgumentCount; }
			set { this.currentFunctionArgumentCount = value; }
		}

		internal IExcelCalcReference FormulaOwner
		{
			get { return this.formulaOwner; }
		}

		/// <summary>Gets the number of values on the stack.</summary>
		public int Count()
		{
			return this.values.Count;
		}

		/// <summary>Removes and returns the top value.</summary>
		public ExcelCalcValue Pop()
		{
			if ( this.values.Count == 0 )
				throw new UltraCalcException( SR.GetString( "Error_EmptyStack" ) );

			ExcelCalcValue value = this.values[ this.values.Count - 1 ];
			this.values.RemoveAt( this.values.Count - 1 );
			return value;
		}

		/// <summary>Removes and returns the top value; a single-cell reference is replaced by its value unless <paramref name="dereference"/> is false.</summary>
		public ExcelCalcValue Pop( bool dereference )
		{
			ExcelCalcValue value = this.Pop();
			if ( dereference && value.IsReference && value.ToReference().IsEnumerable == false )
				return value.ToReference().Value;

			return value;
		}

		/// <summary>Returns the top value without removing it.</summary>
		public ExcelCalcValue Peek()
		{
			if ( this.values.Count == 0 )
				throw new UltraCalcException( SR.GetString( "Error_EmptyStack" ) );

			return this.values[ this.values.Count - 1 ];
		}

		/// <summary>Puts a value on top.</summary>
		public void Push( ExcelCalcValue value )
		{
			this.values.Add( value );
		}

		/// <summary>Cuts the stack back to the given size.</summary>
		public void Reset( int size )
		{
			if ( size < 0 )
				size = 0;

			if ( size < this.values.Count )
				this.values.RemoveRange( size, this.values.Count - size );
		}

		/// <summary>Empties the stack.</summary>
		public void Reset()
		{
			this.values.Clear();
		}

		internal void OnBeforeFunctionEvaluation()
		{
			this.evaluationDepth++;
		}

		internal void OnAfterFunctionEvaluation()
		{
			this.evaluationDepth--;
		}
	}

	#endregion // ExcelCalcNumberStack
}
