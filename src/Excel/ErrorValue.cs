/*
 * Defines the fixed set of error values a cell can hold and converts each one to and from a byte
 * code, its error text and the calculation engine's error code. The eight instances are created
 * only by the private constructor in the static fields below, so each error exists once and can be
 * compared by reference. Every lookup scans the shared array. An unknown byte or engine code falls
 * back to #VALUE!, while unknown text gives null.
 */
using System;
using System.Runtime.InteropServices;
using Infragistics.Excel.CalcEngine;

namespace Infragistics.Excel
{
	/// <summary>
	/// An error value a cell can hold, such as #DIV/0! or #N/A.
	/// </summary>
	[ComVisible( true )]
	public sealed class ErrorValue
	{
		private static readonly ErrorValue emptyCellRangeIntersection = new ErrorValue( 0x00, "#NULL!", ExcelCalcErrorCode.Null );
		private static readonly ErrorValue divisionByZero = new ErrorValue( 0x07, "#DIV/0!", ExcelCalcErrorCode.Div );
		private static readonly ErrorValue wrongOperandType = new ErrorValue( 0x0F, "#VALUE!", ExcelCalcErrorCode.Value );
		private static readonly ErrorValue invalidCellReference = new ErrorValue( 0x17, "#REF!", ExcelCalcErrorCode.Reference );
		private static readonly ErrorValue wrongFunctionName = new ErrorValue( 0x1D, "#NAME?", ExcelCalcErrorCode.Name );
		private static readonly ErrorValue valueRangeOverflow = new ErrorValue( 0x24, "#NUM!", ExcelCalcErrorCode.Num );
		private static readonly ErrorValue argumentOrFunctionNotAvailable = new ErrorValue( 0x2A, "#N/A", ExcelCalcErrorCode.NA );
		private static readonly ErrorValue circularity = new ErrorValue( 0xFF, "#CIRC!", ExcelCalcErrorCode.Circularity );

		/// <summary>
		/// Static fields initialize in textual order, so this array must stay below the eight
		/// instances it lists; placed above them, it would hold nulls.
		/// </summary>
		private static readonly ErrorValue[] all = new ErrorValue[]
		{
			emptyCellRangeIntersection, divisionByZero, wrongOperandType, invalidCellReference,
			wrongFunctionName, valueRangeOverflow, argumentOrFunctionNotAvailable, circularity,
		};

		private byte value;
		private string text;
		private ExcelCalcErrorCode code;

		/// <summary>
		/// Private, so no error exists beyond the eight static ones; FormulaParser compares them
		/// with != by reference.
		/// </summary>
		private ErrorValue( byte value, string text, ExcelCalcErrorCode code )
		{
			this.value = value;
			this.text = text;
			this.code = code;
		}

		/// <summary>#N/A</summary>
		public static ErrorValue ArgumentOrFunctionNotAvailable { get { return argumentOrFunctionNotAvailable; } }
		/// <summary>Circular reference.</summary>
		public static ErrorValue Circularity { get { return circularity; } }
		/// <summary>#DIV/0!</summary>
		public static ErrorValue DivisionByZero { get { return divisionByZero; } }
		/// <summary>#NULL!</summary>
		public static ErrorValue EmptyCellRangeIntersection { get { return emptyCellRangeIntersection; } }
		/// <summary>#REF!</summary>
		public static ErrorValue InvalidCellReference { get { return invalidCellReference; } }
		/// <summary>#NUM!</summary>
		public static ErrorValue ValueRangeOverflow { get { return valueRangeOverflow; } }
		/// <summary>#NAME?</summary>
		public static ErrorValue WrongFunctionName { get { return wrongFunctionName; } }
		/// <summary>#VALUE!</summary>
		public static ErrorValue WrongOperandType { get { return wrongOperandType; } }

		internal byte Value
		{
			get { return this.value; }
		}

		/// <summary>
		/// Returns the instance with this byte, or #VALUE! when none matches, so callers never get
		/// null; for example 0x07 gives #DIV/0! and 0x08 gives #VALUE!.
		/// </summary>
		internal static ErrorValue FromValue( byte value )
		{
			foreach ( ErrorValue error in all )
			{
				if ( error.value == value )
					return error;
			}
			return wrongOperandType;
		}

		/// <summary>
		/// Matches text ignoring case, so "#n/a" finds #N/A; spaces are not trimmed here, and null
		/// or unknown text returns null.
		/// </summary>
		internal static ErrorValue FromText( string text )
		{
			foreach ( ErrorValue error in all )
			{
				if ( String.Equals( error.text, text, StringComparison.OrdinalIgnoreCase ) )
					return error;
			}
			return null;
		}

		/// <summary>
		/// Maps an engine error back by its code, falling back to #VALUE! for a code none of the
		/// eight carries.
		/// </summary>
		internal static ErrorValue FromCalcErrorValue( ExcelCalcErrorValue errorValue )
		{
			foreach ( ErrorValue error in all )
			{
				if ( error.code == errorValue.Code )
					return error;
			}
			return wrongOperandType;
		}

		internal ExcelCalcErrorValue ToCalcErrorValue()
		{
			return new ExcelCalcErrorValue( this.code );
		}

		/// <summary>Gets the error text, such as "#DIV/0!".</summary>
		public override string ToString()
		{
			return this.text;
		}
	}
}
