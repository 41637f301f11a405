/*
 * Implements a function that returns how many areas a reference argument holds, by counting the
 * groups from ToArrayGroup. A non-reference error is passed through, and any other non-reference
 * gives #VALUE!.
 */
namespace Infragistics.Excel.CalcEngine
{
	class UltraCalcFunctionAreas : BuiltInFunctionBase
	{
 
		public override string Name
		{
			get { return "areas"; }
		}





		protected override ExcelCalcValue Evaluate( ExcelCalcNumberStack numberStack, int argumentCount )
		{
			ExcelCalcValue arg1 = numberStack.Pop();
			if (!arg1.IsReference )
			{
				if(arg1.IsError)
					return arg1;
				else
				{
					return new ExcelCalcValue( new ExcelCalcErrorValue( ExcelCalcErrorCode.Value ) );
				}
			}
			return new ExcelCalcValue(arg1.ToArrayGroup().Length);
		}

		public override int MinArgs
		{
			get { return 1; }
		}

		public override int MaxArgs
		{
			get { return 1; }
		}

		/// <summary>
		/// Returning false for the first parameter keeps it a reference rather than its values,
		/// which the IsReference check in Evaluate relies on.
		/// </summary>
		internal override bool WillParameterAlwaysBeDereferenced( int parameterIndex )
		{
			if ( parameterIndex == 0 )
				return false;

			return base.WillParameterAlwaysBeDereferenced( parameterIndex );
		}
	}
}
