namespace Infragistics.Excel.CalcEngine
{
	using System;
	using System.Diagnostics.CodeAnalysis;

	/// <summary>
	/// Implements the MEDIAN function.
	/// </summary>
	internal class UltraCalcFunctionMedian : BuiltInFunctionBase
	{
		#region Evaluate

		/// <summary>
		/// Evaluates the function using the specified number stack and argument count.
		/// </summary>
		/// <param name="numberStack">The number stack to use for evaluation.</param>
		/// <param name="argumentCount">The number of arguments on the stack.</param>
		/// <returns>A value representing the function result.</returns>
		protected override ExcelCalcValue Evaluate(ExcelCalcNumberStack numberStack, int argumentCount)
		{
			System.Collections.ArrayList values = new System.Collections.ArrayList();

			// When collection fails, the value left on the stack is returned as the result.
			if(!ExcelCalcFunction.PopArrayList(numberStack, argumentCount, values, true, true))
				return numberStack.Pop();

			values.Sort();

			// With no numbers the result is #NUM.
			if(values.Count == 0)
				return new ExcelCalcValue(new ExcelCalcErrorValue(ExcelCalcErrorCode.Num));

			// Example: 4 values give middle 2, so the result is the average of indexes 1 and 2; 5
			// values give index 2 directly.
			int middle = values.Count / 2;

			double dblResult = 0;
			if(values.Count % 2 == 1)
				dblResult = (double)values[middle];
			else
				dblResult = ((double)values[middle - 1] + (double)values[middle]) / 2.0;

			return new ExcelCalcValue(dblResult);
		}

		#endregion // Evaluate

		#region Name

		/// <summary>
		/// Returns the name of the function. The name is used by the <see cref="CalcEngine"/> to find the function in the <see cref="Workbook.BuiltInFunctions"/>. Note, the name is not case sensitive.
		/// </summary>
		public override string Name { get { return "median"; } }

		#endregion // Name

		#region MinArgs

		/// <summary>
		/// Returns the minimum arguments expected to be on the stack when the function is evaluated.
		/// </summary>
		public override int MinArgs { get { return 1; } }

		#endregion // MinArgs
		
		#region MaxArgs

		/// <summary>
		/// Returns the maximum arguments expected to be on the stack when the function is evaluated.
		/// </summary>
		public override int MaxArgs { get { return Int32.MaxValue; } }

		#endregion // MaxArgs
	}
}
