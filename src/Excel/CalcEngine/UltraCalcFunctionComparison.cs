/*
 * Implements the six comparison operators of the formula engine as built-in functions named "=",
 * "<>", "<", "<=", ">" and ">=". Each Evaluate pops exactly two operands, right one first, and
 * passes on the first error it finds, checking the left operand before the right. Otherwise it
 * returns a boolean value. Equality and inequality rest on ExcelCalcValue.AreValuesEqual, and the
 * ordering operators on the sign of ExcelCalcValue.CompareTo. Every operator asks for both
 * operands in value class and reports a value-class result.
 */
using System;

using Infragistics.Excel.FormulaUtilities.Tokens;

namespace Infragistics.Excel.CalcEngine
{
	/// <summary>
	/// Backs the "=" operator; MinArgs and MaxArgs are both 2, so Evaluate may assume exactly two
	/// operands on the stack.
	/// </summary>
	internal class UltraCalcFunctionEqual : BuiltInFunctionBase
	{
		protected override ExcelCalcValue Evaluate( ExcelCalcNumberStack numberStack, int argumentCount )
		{
			// The right operand is on top of the stack and is popped before the left one.
			ExcelCalcValue arg2 = numberStack.Pop();
			ExcelCalcValue arg1 = numberStack.Pop();

			// When both operands are errors the left one's error is returned, for example #DIV/0!
			// = #N/A gives #DIV/0!.
			if ( arg1.IsError )
				return new ExcelCalcValue( arg1.ToErrorValue() );

			if ( arg2.IsError )
				return new ExcelCalcValue( arg2.ToErrorValue() );

			// Reached only with two non-error values, so AreValuesEqual never sees an error
			// operand here.
			bool result = ExcelCalcValue.AreValuesEqual( arg1, arg2 );
			return new ExcelCalcValue( result );
		}

		public override string Name
		{
			get { return "="; }
		}

		public override int MinArgs
		{
			get { return 2; }
		}

		public override int MaxArgs
		{
			get { return 2; }
		}

		/// <summary>
		/// Both operands are requested in value class; any other index falls back to the base class
		/// rule, though with MaxArgs of 2 no third index is expected.
		/// </summary>
		internal override TokenClass GetExpectedParameterClass( int index )
		{
			if ( index == 0 || index == 1 )
				return TokenClass.Value;

			return base.GetExpectedParameterClass( index );
		}

        /// <summary>
        /// The result is a plain boolean, so the token is flagged as value class.
        /// </summary>
        internal override TokenClass ReturnTokenClass
        {
            get { return TokenClass.Value; }
        }
	}

	/// <summary>
	/// Same steps as the "=" operator with the equality result negated, so the two always give
	/// opposite answers for the same non-error operands.
	/// </summary>
	internal class UltraCalcFunctionNE : BuiltInFunctionBase
	{
		protected override ExcelCalcValue Evaluate( ExcelCalcNumberStack numberStack, int argumentCount )
		{
			ExcelCalcValue arg2 = numberStack.Pop();
			ExcelCalcValue arg1 = numberStack.Pop();

			if ( arg1.IsError )
				return new ExcelCalcValue( arg1.ToErrorValue() );

			if ( arg2.IsError )
				return new ExcelCalcValue( arg2.ToErrorValue() );

			bool result = ExcelCalcValue.AreValuesEqual( arg1, arg2 );
			return new ExcelCalcValue( !result );
		}

		public override string Name
		{
			get { return "<>"; }
		}

		public override int MinArgs
		{
			get { return 2; }
		}

		public override int MaxArgs
		{
			get { return 2; }
		}

		internal override TokenClass GetExpectedParameterClass( int index )
		{
			if ( index == 0 || index == 1 )
				return TokenClass.Value;

			return base.GetExpectedParameterClass( index );
		}

        internal override TokenClass ReturnTokenClass
        {
            get { return TokenClass.Value; }
        }
	}

	internal class UltraCalcFunctionLT : BuiltInFunctionBase
	{
		protected override ExcelCalcValue Evaluate( ExcelCalcNumberStack numberStack, int argumentCount )
		{
			// Popping right then left keeps the operand order of the formula; swapping the pops
			// would turn A<B into B<A.
			ExcelCalcValue rightOperand = numberStack.Pop();
			ExcelCalcValue leftOperand = numberStack.Pop();

			if ( leftOperand.IsError )
				return new ExcelCalcValue( leftOperand.ToErrorValue() );

			if ( rightOperand.IsError )
				return new ExcelCalcValue( rightOperand.ToErrorValue() );

			// CompareTo only matters by sign here: a negative result means the left operand sorts
			// first, so 1<2 yields TRUE and 2<2 yields FALSE.
			return new ExcelCalcValue( ExcelCalcValue.CompareTo( leftOperand, rightOperand ) < 0 );
		}

		public override string Name
		{
			get { return "<"; }
		}

		public override int MinArgs
		{
			get { return 2; }
		}

		public override int MaxArgs
		{
			get { return 2; }
		}

		internal override TokenClass GetExpectedParameterClass( int index )
		{
			if ( index == 0 || index == 1 )
				return TokenClass.Value;

			return base.GetExpectedParameterClass( index );
		}

        internal override TokenClass ReturnTokenClass
        {
            get { return TokenClass.Value; }
        }
	}

	internal class UltraCalcFunctionLE : BuiltInFunctionBase
	{
		protected override ExcelCalcValue Evaluate( ExcelCalcNumberStack numberStack, int argumentCount )
		{
			ExcelCalcValue rightOperand = numberStack.Pop();
			ExcelCalcValue leftOperand = numberStack.Pop();

			if ( leftOperand.IsError )
				return new ExcelCalcValue( leftOperand.ToErrorValue() );

			if ( rightOperand.IsError )
				return new ExcelCalcValue( rightOperand.ToErrorValue() );

			// Unlike "<", a zero from CompareTo counts here, so 2<=2 yields TRUE.
			return new ExcelCalcValue( ExcelCalcValue.CompareTo( leftOperand, rightOperand ) <= 0 );
		}

		public override string Name
		{
			get { return "<="; }
		}

		public override int MinArgs
		{
			get { return 2; }
		}

		public override int MaxArgs
		{
			get { return 2; }
		}

		internal override TokenClass GetExpectedParameterClass( int index )
		{
			if ( index == 0 || index == 1 )
				return TokenClass.Value;

			return base.GetExpectedParameterClass( index );
		}

        internal override TokenClass ReturnTokenClass
        {
            get { return TokenClass.Value; }
        }
	}

	internal class UltraCalcFunctionGT : BuiltInFunctionBase
	{
		protected override ExcelCalcValue Evaluate( ExcelCalcNumberStack numberStack, int argumentCount )
		{
			ExcelCalcValue rightOperand = numberStack.Pop();
			ExcelCalcValue leftOperand = numberStack.Pop();

			if ( leftOperand.IsError )
				return new ExcelCalcValue( leftOperand.ToErrorValue() );

			if ( rightOperand.IsError )
				return new ExcelCalcValue( rightOperand.ToErrorValue() );

			// A positive CompareTo result means the left operand sorts after the right, so 3>2
			// yields TRUE.
			return new ExcelCalcValue( ExcelCalcValue.CompareTo( leftOperand, rightOperand ) > 0 );
		}

		public override string Name
		{
			get { return ">"; }
		}

		public override int MinArgs
		{
			get { return 2; }
		}

		public override int MaxArgs
		{
			get { return 2; }
		}

		internal override TokenClass GetExpectedParameterClass( int index )
		{
			if ( index == 0 || index == 1 )
				return TokenClass.Value;

			return base.GetExpectedParameterClass( index );
		}

        internal override TokenClass ReturnTokenClass
        {
            get { return TokenClass.Value; }
        }
	}

	internal class UltraCalcFunctionGE : BuiltInFunctionBase
	{
		protected override ExcelCalcValue Evaluate( ExcelCalcNumberStack numberStack, int argumentCount )
		{
			ExcelCalcValue rightOperand = numberStack.Pop();
			ExcelCalcValue leftOperand = numberStack.Pop();

			if ( leftOperand.IsError )
				return new ExcelCalcValue( leftOperand.ToErrorValue() );

			if ( rightOperand.IsError )
				return new ExcelCalcValue( rightOperand.ToErrorValue() );

			// Zero or positive from CompareTo gives TRUE, so ">=" is the exact negation of "<" for
			// non-error operands.
			return new ExcelCalcValue( ExcelCalcValue.CompareTo( leftOperand, rightOperand ) >= 0 );
		}

		public override string Name
		{
			get { return ">="; }
		}

		public override int MinArgs
		{
			get { return 2; }
		}

		public override int MaxArgs
		{
			get { return 2; }
		}

		internal override TokenClass GetExpectedParameterClass( int index )
		{
			if ( index == 0 || index == 1 )
				return TokenClass.Value;

			return base.GetExpectedParameterClass( index );
		}

        internal override TokenClass ReturnTokenClass
        {
            get { return TokenClass.Value; }
        }
	}
}
