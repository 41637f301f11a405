/*
 * Implements a function that returns the column count of its single argument, taken as the first
 * dimension of the one array from ToArrayGroup.
 */
namespace Infragistics.Excel.CalcEngine
{
	class UltraCalcFunctionColumns : BuiltInFunctionBase
	{
		public override string Name
		{
			get { return "columns"; }
		}

		protected override ExcelCalcValue Evaluate( ExcelCalcNumberStack numberStack, int argumentCount )
		{
			ExcelCalcValue arg1 = numberStack.Pop();

			// Only a non-reference error is passed through directly, and anything else goes on to
			// ToArrayGroup.
			if ( !arg1.IsReference && arg1.IsError)
				return arg1;

			ExcelCalcValue[][,] arr = arg1.ToArrayGroup();
			// Any group count other than one, as with a multi-area reference, gives #REF!.
			if ( arr.Length != 1 )
			{
				return new ExcelCalcValue( new ExcelCalcErrorValue( ExcelCalcErrorCode.Reference ) );
			}
			else
			{
				ExcelCalcValue[,] area = arr[0];

				return new ExcelCalcValue( area.GetLength( 0 ) );
			}
		}

		public override int MinArgs
		{
			get { return 1; }
		}

		public override int MaxArgs
		{
			get { return 1; }
		}

		internal override bool WillParameterAlwaysBeDereferenced( int parameterIndex )
		{
			if ( parameterIndex == 0 )
				return false;

			return base.WillParameterAlwaysBeDereferenced( parameterIndex );
		}
	}
}
