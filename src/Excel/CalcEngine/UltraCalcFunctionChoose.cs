/*
 * Implements a function that selects one of its trailing arguments by a 1-based index given first.
 * Evaluate pops the choices into a list in their original order, then pops the index. The index is
 * floored, so 2.7 selects the second choice, and anything below 1 or past the number of choices
 * gives #VALUE!.
 */
using System;
using System.Collections.Generic;
using Infragistics.Excel.FormulaUtilities;
using Infragistics.Excel.FormulaUtilities.CalcEngine;

namespace Infragistics.Excel.CalcEngine
{
	internal class UltraCalcFunctionChoose : BuiltInFunctionBase
	{
		public override string Name
		{
			get { return "choose"; }
		}

		public override int MinArgs
		{
			get { return 2; }
		}

		public override int MaxArgs
		{
			get { return int.MaxValue; }
		}

		/// <summary>
		/// Only the index is always dereferenced, and the choices are left as passed.
		/// </summary>
		internal override bool WillParameterAlwaysBeDereferenced( int parameterIndex )
		{
			if ( parameterIndex == 0 )
				return true;
			return false;
		}

		protected override ExcelCalcValue Evaluate( ExcelCalcNumberStack numberStack, int argumentCount )
		{
			List<ExcelCalcValue> arguments = new List<ExcelCalcValue>();
			// Inserting at position 0 undoes the pop order: with three choices popped as c, b, a,
			// the list ends as a, b, c.
			for ( int i = 0; i < argumentCount - 1; i++ )
				arguments.Insert( 0, numberStack.Pop() );

			ExcelCalcValue value = numberStack.Pop();
			// Return error if errors are on the stack.
			if ( value.IsError )
				return new ExcelCalcValue( value.ToErrorValue() );

			// Return error if it cannot be converted to double.
			double argumentPosition;
			if ( !value.ToDouble( out argumentPosition ) )
				return new ExcelCalcValue( new ExcelCalcErrorValue( ExcelCalcErrorCode.Value ) );

			int byteArgumentPosition = (int)( Math.Floor( argumentPosition ) );

			// Return error if the index is out of arguments bounds.
			if ( byteArgumentPosition < 1 || arguments.Count < byteArgumentPosition )
				return new ExcelCalcValue( new ExcelCalcErrorValue( ExcelCalcErrorCode.Value ) );

			// The chosen argument is returned unchanged without an error check, so an error among
			// the choices surfaces only when it is the one selected.
			return arguments[ byteArgumentPosition - 1 ];
		}
	}
}
