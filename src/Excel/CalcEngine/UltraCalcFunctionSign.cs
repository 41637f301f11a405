/*
 * Returns -1, 0 or 1 by the sign of its one numeric argument, and passes an error argument through
 * as an error value.
 */
namespace Infragistics.Excel.CalcEngine
{
	internal class UltraCalcFunctionSign : BuiltInFunctionBase
	{
		public override string Name
		{
			get { return "sign"; }
		}

		public override int MinArgs
		{
			get { return 1; }
		}

		public override int MaxArgs
		{
			get { return 1; }
		}

		protected override ExcelCalcValue Evaluate( ExcelCalcNumberStack numberStack, int argumentCount )
		{
			ExcelCalcValue rawValue = numberStack.Pop();
			if ( rawValue.IsError )
				return new ExcelCalcValue( rawValue.ToErrorValue() );
			double value = rawValue.ToDouble();

			double sign;
			// Zero, including negative zero, fails both comparisons and gives 0.
			if ( value < 0 )
				sign = -1;
			else if ( value > 0 )
				sign = 1;
			else
				sign = 0;

			return new ExcelCalcValue( sign );
		}
	}
}
