/*
 * Implements the "&" operator and the CONCATENATE function. Both turn their operands into text and
 * join them in formula order, but return the first error they meet instead.
 */
using System.Globalization;
using System.Text;

using Infragistics.Excel.FormulaUtilities.Tokens;

namespace Infragistics.Excel.CalcEngine
{	
	internal class UltraCalcFunctionConcat : BuiltInFunctionBase
	{
		protected override ExcelCalcValue Evaluate( ExcelCalcNumberStack numberStack, int argumentCount )
		{
			ExcelCalcValue arg2 = numberStack.Pop();
			ExcelCalcValue arg1 = numberStack.Pop();

			if ( arg1.IsError )
				return new ExcelCalcValue( arg1.ToErrorValue() );

			if ( arg2.IsError )
				return new ExcelCalcValue( arg2.ToErrorValue() );

			// arg2 is the right operand and arg1 the left, so sVal2 + sVal1 puts the left text
			// first: "a" & "b" gives "ab".
			string sVal1 = arg2.ToString();
			string sVal2 = arg1.ToString();

			return new ExcelCalcValue( sVal2 + sVal1 );
		}

		public override string Name
		{
			get { return "&"; }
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

	internal class UltraCalcFunctionConcatenate : BuiltInFunctionBase
	{
		protected override ExcelCalcValue Evaluate( ExcelCalcNumberStack numberStack, int argumentCount )
		{
			StringBuilder result = new StringBuilder( );
			System.Collections.ArrayList exprs = new System.Collections.ArrayList();
			for ( int i = 0; i < argumentCount; i++ )
			{
				// Popping yields the arguments last one first, so exprs holds them reversed.
				exprs.Add( numberStack.Pop() );
			}

			// Walking exprs from its end restores formula order: for CONCATENATE("a","b","c")
			// exprs is c, b, a and the loop appends a, b, c.
			for ( int i = exprs.Count; i > 0; i-- )
			{
				ExcelCalcValue operand = (ExcelCalcValue) exprs[i - 1];

				if ( operand.IsReference && operand.ToReference().IsEnumerable )
				{
					IExcelCalcReferenceCollection coll = operand.ToReference().References;
					// Cells of a multi-cell reference are appended in the order the collection
					// enumerates them, stopping at the first error.
					foreach ( IExcelCalcReference tmpRef in coll )
					{
						if ( tmpRef.Value.IsError )
							return new ExcelCalcValue( tmpRef.Value.ToErrorValue() );
						
						result.Append( tmpRef.Value.ToString( CultureInfo.InvariantCulture ) );
					}
				}
				else
				{
					// Check for errors
					if ( operand.IsError )
						return new ExcelCalcValue( operand.ToErrorValue() );
					
					result.Append( operand.ToString( CultureInfo.InvariantCulture ) );
				}
			}

			return new ExcelCalcValue( result.ToString() );
		}

		public override string Name
		{
			get { return "concatenate"; }
		}

		public override int MinArgs
		{
			get { return 1; }
		}

		public override int MaxArgs
		{
			get { return int.MaxValue; }
		}
	}
}
