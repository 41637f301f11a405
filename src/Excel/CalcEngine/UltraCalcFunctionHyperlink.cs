/*
 * Evaluates to the display text of a link: the friendly name when a second argument is given,
 * otherwise the link address itself, in both cases as text.
 */
using Infragistics.Excel.FormulaUtilities.CalcEngine;

namespace Infragistics.Excel.CalcEngine
{
	internal class UltraCalcFunctionHyperlink : BuiltInFunctionBase
	{
		#region Evaluate

		protected override ExcelCalcValue Evaluate( ExcelCalcNumberStack numberStack, int argumentCount )
		{
			ExcelCalcValue friendlyNameValue = null;

			// Arguments come off the stack in reverse order, so the optional friendly name is
			// popped before the address, and only when it was supplied.
			if ( argumentCount == 2 )
				friendlyNameValue = numberStack.Pop();

			ExcelCalcValue linkAddressValue = numberStack.Pop();

			// errorprop
			if ( linkAddressValue.IsError )
				return linkAddressValue;

			// An error in the address wins over one in the friendly name because it is checked
			// first.
			if ( friendlyNameValue != null && friendlyNameValue.IsError )
				return friendlyNameValue;

			string linkAddress = linkAddressValue.ToString();
			string friendlyName = friendlyNameValue != null ? friendlyNameValue.ToString() : linkAddress;

			return new ExcelCalcValue( friendlyName );
		} 
		#endregion //Evaluate

		#region Name

		public override string Name
		{
			get { return "hyperlink"; }
		} 
		#endregion //Name

		#region MinArgs

		public override int MinArgs
		{
			get { return 1; }
		} 
		#endregion //MinArgs

		#region MaxArgs

		public override int MaxArgs
		{
			get { return 2; }
		} 
		#endregion //MaxArgs
	}
}
