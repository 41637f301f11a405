/*
 * Implements IF by popping an optional third argument, then the second and the condition, and
 * returning one branch exactly as it was popped.
 */
using System.Globalization;
using Infragistics.Excel.FormulaUtilities.Tokens;

namespace Infragistics.Excel.CalcEngine
{	
	internal class UltraCalcFunctionIf: BuiltInFunctionBase
	{
		protected override ExcelCalcValue Evaluate( ExcelCalcNumberStack numberStack, int argumentCount )
		{
			ExcelCalcValue arg3 = null;
			if ( argumentCount == 3 )
				arg3 = numberStack.Pop();

			ExcelCalcValue arg2 = numberStack.Pop();
			ExcelCalcValue arg1 = numberStack.Pop();

			if ( arg1.IsError )
				return new ExcelCalcValue( arg1.ToErrorValue() );

			// Only the condition is checked for errors; an error in the chosen branch is returned
			// as is, and one in the other branch is ignored.
			if ( arg1.ToBoolean( CultureInfo.InvariantCulture ) )
				return arg2;

			// arg3 is null only in the two-argument form, where a false condition yields FALSE.
			if ( arg3 == null )
				return new ExcelCalcValue( false );

			return arg3;
		}

		public override string Name
		{
			get { return "if"; }
		}

		public override int MinArgs
		{
			get { return 2; }
		}

		public override int MaxArgs
		{
			get { return 3; }
		}

		/// <summary>
		/// The two branch arguments are reported as not always dereferenced, matching Evaluate
		/// returning them untouched.
		/// </summary>
		internal override bool WillParameterAlwaysBeDereferenced( int parameterIndex )
		{
			if ( parameterIndex == 1 || parameterIndex == 2 )
				return false;

			return base.WillParameterAlwaysBeDereferenced( parameterIndex );
		}
	}
}
