using System;
using Infragistics.Shared;
using System.Runtime.InteropServices;
using System.Collections;
using Infragistics.Excel.FormulaUtilities;
using Infragistics.Excel.FormulaUtilities.Tokens;

namespace Infragistics.Excel.CalcEngine
{
	/// <summary>
	/// Object model for an Excel formula function implemented 
	/// in UltraCalcEngine.
	/// </summary>
	[ComVisible(true)]
	public abstract class ExcelCalcFunction
	{
		#region Public Members

		/// <summary>
		/// Gets the name of the function.
		/// </summary>
		public abstract string Name {get;}

		/// <summary>
		/// Indicates if this function is always dirty (volatile).
		/// </summary>
		internal bool IsAlwaysDirty
		{
			// A function with no equivalent in the formula function table is never treated as
			// volatile.
			get
			{
                Infragistics.Excel.FormulaUtilities.Function formulaFunc = this.GetEquivalentExcelFunction();

                if (formulaFunc == null)
                    return false;

                return formulaFunc.IsVolatile;
			}
		}

        internal virtual TokenClass ReturnTokenClass
        {
            // Without an equivalent function, the result is assumed to be a reference.
            get
            {
                Infragistics.Excel.FormulaUtilities.Function formulaFunc = this.GetEquivalentExcelFunction();

                if (formulaFunc == null)
                    return TokenClass.Reference;

                return formulaFunc.ReturnClass;
            }
        }

		/// <summary>
		/// Gets the minimum number of arguments this function takes.
		/// </summary>
		public abstract int MinArgs {get;}

		/// <summary>
		/// Gets the maximum number of arguments this function takes.
		/// </summary>
		public abstract int MaxArgs {get;}

		/// <summary>
		/// Evaluates the function with the arguments on the number stack and pushes the result onto it.
		/// </summary>
		/// <param name="numberStack"></param>
		/// <param name="argumentCount"></param>
		public void PerformEvaluation(ExcelCalcNumberStack numberStack, int argumentCount)
		{
			// The stack size is captured before anything runs, so the arguments can be removed no
			// matter how far Evaluate got.
			int stackSize = numberStack.Count();
            numberStack.OnBeforeFunctionEvaluation();

			// Make sure we use a try/catch/finally block to clean up the stack
			ExcelCalcValue evaluateResult;
			try
			{
				numberStack.CurrentFunction = this;
				numberStack.CurrentFunctionArgumentCount = argumentCount;

				evaluateResult = this.Evaluate(numberStack, argumentCount);
			}
			catch (Exception ex)
			{
				// Any exception becomes an error value instead of escaping to the caller.
				evaluateResult = new ExcelCalcValue(ex);
			}
			finally
			{
                // Drops exactly the arguments, whether Evaluate popped all, some or none of them.
                // With 7 entries and 3 arguments the stack returns to 4, and the result then makes
                // 5.
                numberStack.Reset(stackSize - argumentCount);
                numberStack.OnAfterFunctionEvaluation();
			}

			if (evaluateResult == null)
			{
				// A null result becomes a Value error that names the function's class.
				evaluateResult = new ExcelCalcValue(new ExcelCalcErrorValue(ExcelCalcErrorCode.Value, Shared.SR.GetString("Error_NullFunctionResult", this.GetType().Name)));
			}

			// Reference results are flagged as dynamic because a function produced them.
			if (evaluateResult.IsReference)
				evaluateResult.IsDynamicReference = true;

			// Pushed after the finally block so the result sits on the restored stack and is not
			// removed by Reset.
			numberStack.Push(evaluateResult); 
		}

		/// <summary>
		/// Pops all the arguments off the stack and generates and arraylist containing all the 
		/// double values. If a cell is empty, it is skipped and not added to the list.
		/// </summary>
		/// <param name="numberStack">The number stack.</param>
		/// <param name="argumentCount">The number of values to retrieve off the stack.</param>
		/// <param name="valueArray">The arraylist to receive the double values.</param>
		/// <param name="ignoreEmptyValues">True if empty cell values should be ignored.</param>
		/// <param name="checkForExceptions">True if false should be returned if an error value is encountered during the loop.</param>
		/// <returns>True if every value could be converted to a double and no error value was encountered.</returns>
		internal static bool PopArrayList( ExcelCalcNumberStack numberStack, int argumentCount, ArrayList valueArray, bool ignoreEmptyValues, bool checkForExceptions)
		{
			// Make sure we use a try/catch/finally block to clean up the stack
			int stackSize = numberStack.Count();

			// On failure this error is pushed after the reset. With 5 entries and 3 arguments, a
			// false return leaves 3 entries with the error on top.
			ExcelCalcErrorValue catchError = null;

			try
			{
				// for each argument, get the value object
				for (int i = 0; i < argumentCount; i++)
				{
					ExcelCalcValue value = numberStack.Pop();
					// A multi-cell reference adds one double per cell. An error or an
					// unconvertible cell stops the whole pop.
					if (value.IsReference && value.ToReference().IsEnumerable)
					{
						foreach (IExcelCalcReference reference in value.ToReference().References)
						{
							ExcelCalcValue refValue = reference.Value;

							if (ignoreEmptyValues && refValue.IsNull)
								continue;

							if (checkForExceptions && refValue.IsError)
							{
								catchError = refValue.ToErrorValue();
								return false;
							}

							// try to convert the value to a double
							double d;
							if (!refValue.ToDouble(out d))
							{
								catchError = new ExcelCalcErrorValue(ExcelCalcErrorCode.Num);
								return false;
							}

							valueArray.Add(d);
						}
						continue;
					}

					if (value.IsReference)
						value = value.ToReference().Value;

					if (ignoreEmptyValues && value.IsNull)
						continue;

					if (checkForExceptions && value.IsError)
					{
						catchError = value.ToErrorValue();
						return false;
					}

					// try to convert the value to a double
					double d2;
					if (!value.ToDouble(out d2))
					{
						catchError = new ExcelCalcErrorValue(ExcelCalcErrorCode.Num);
						return false;
					}

					valueArray.Add(d2);

				}

				return true;
			}
			finally
			{
				// Runs on every exit, so all arguments leave the stack even when the loop stops
				// early.
				numberStack.Reset(stackSize - argumentCount);

				if (catchError != null)
				{
					numberStack.Push(new ExcelCalcValue(catchError));
				}
			}
		}

		#endregion Public Members

		#region Private Members

		/// <summary>
		/// Evaluates the function, returning the result.
		/// </summary>
		/// <param name="numberStack">The number stack holding the arguments passed to the function.</param>
		/// <param name="argumentCount">The number of arguments passed to the function.</param>
		/// <returns>The result of the evaluation.</returns>
		protected abstract ExcelCalcValue Evaluate(ExcelCalcNumberStack numberStack, int argumentCount);

		/// <summary>
		/// Retrieves the arguments passed into the function from the calc engine.
		/// </summary>
        protected ExcelCalcValue[] GetArguments(ExcelCalcNumberStack numberStack, int argumentCount, bool skipEmptyValues)
		{
			// Arguments are popped last first, so the array lists the last argument's values
			// first.
			ArrayList list = new System.Collections.ArrayList();

			for (int i = 0; i < argumentCount; i++)
			{
                this.GetArguments( list, numberStack.Pop(), skipEmptyValues );
			}

			return (ExcelCalcValue[])list.ToArray(typeof(ExcelCalcValue));
		}

		private void GetArguments(ArrayList list, ExcelCalcValue val, bool skipEmptyValues)
		{
			// References are dereferenced and their values flattened again, so a cell holding an
			// array is expanded too.
			if (val.IsReference)
			{
				IExcelCalcReference refVal = val.ToReference();
				if (refVal.IsEnumerable)
				{
					foreach (IExcelCalcReference nextVal in refVal.References)
						this.GetArguments(list, nextVal.Value, skipEmptyValues);
				}
				else
					this.GetArguments(list, refVal.Value, skipEmptyValues);

				return;
			}

			if (val.IsArray)
			{
				this.GetArguments(list, val.ToArray(), skipEmptyValues);
				return;
			}

			if (val.IsArrayGroup)
			{
				foreach (ExcelCalcValue[,] nextArray in val.ToArrayGroup())
					this.GetArguments(list, nextArray, skipEmptyValues);

				return;
			}

			// The empty check applies only to leaf values, after references and arrays have been
			// opened.
			if (skipEmptyValues && val.IsNull)
				return;

			list.Add(val);
		}

		private void GetArguments(ArrayList list, ExcelCalcValue[,] array, bool skipEmptyValues)
		{
			int iRows = array.GetLength(0);
			int iColumns = array.GetLength(1);

			// Walks column by column, so a 2 by 2 array gives [0,0], [1,0], [0,1], [1,1].
			for (int iCol = 0; iCol < iColumns; iCol++)
				for (int iRow = 0; iRow < iRows; iRow++)
					this.GetArguments(list, array[iRow, iCol], skipEmptyValues);
		}


		internal static bool IsDateTime( ExcelCalcValue value )
		{
			if ( null == value )
				return false;

			// A multi-cell reference is never treated as a date.
			if ( value.IsReference && value.ToReference().IsEnumerable )
				return false;

			return value.GetResolvedValue(false) is DateTime;
		}

		/// <summary>
		/// Returns the equivalent <see cref="Function"/> object.
		/// </summary>
		/// <returns></returns>
		internal Function GetEquivalentExcelFunction()
		{
			string name = this.Name;
			// Only the lower-cased "errortype" is mapped by hand. Every other name goes to
			// GetFunction unchanged, and that may return null.
			switch ( name.ToLower() )
			{
				case "errortype" :
                    return Function.ERROR_TYPE;
			}
			Function formulaFunc = Infragistics.Excel.FormulaUtilities.Function.GetFunction(name);
			return formulaFunc;
		}

		internal virtual TokenClass GetExpectedParameterClass( int index )
		{
            Infragistics.Excel.FormulaUtilities.Function formulaFunc = this.GetEquivalentExcelFunction();
			// A function with no equivalent expects references for every parameter.
			if ( formulaFunc == null )
				return TokenClass.Reference;

			return formulaFunc.GetExpectedParameterClass(index);
		}

		/// <summary>
		/// Returns true if the specified parameter will always be dereferenced.
		/// </summary>
		/// <param name="parameterIndex"></param>
		/// <returns></returns>
		internal virtual bool WillParameterAlwaysBeDereferenced(int parameterIndex)
		{
			// An override that returns false keeps that parameter's references out of the
			// formula's reference collection.
			return true;
		}

		#endregion Private Members
	}

	/// <summary>
	/// Base class for inherited built-in functions.
	/// </summary>
	internal abstract class BuiltInFunctionBase : ExcelCalcFunction
	{
		/// <summary>
		/// Initializes an instance of <see cref="BuiltInFunctionBase"/>.
		/// </summary>
		internal BuiltInFunctionBase() : base()
		{
		}
	}

	internal class UltraCalcFunctionAverage : BuiltInFunctionBase
	{
		#region Constructors

		/// <summary>
		/// Initializes an instance of the UltraCalcFunctionAverage.
		/// </summary>
		public UltraCalcFunctionAverage()
		{
		}

		#endregion

		#region Function Evaluator

		/// <summary>
		/// Function evaluator.
		/// </summary>
		protected override ExcelCalcValue Evaluate(ExcelCalcNumberStack numberStack, int argumentCount)
		{
			// Empty cells are skipped while flattening, so they add nothing to count. Booleans and
			// values that do not convert to a double are ignored too, so 2, 4 and TRUE average to
			// 3.
			int count          = 0;
			double totalValue  = 0;
            ExcelCalcValue[] values = this.GetArguments(numberStack, argumentCount, true);
            foreach (ExcelCalcValue value in values)
            {
                if (value == null)
                    continue;

                // The first error in flattened order is returned, and that order starts with the
                // last argument.
                if (value.IsError)
                    return new ExcelCalcValue(value.ToErrorValue());

                if (!value.IsBoolean)
                {
                    double result;
                    if (value.ToDouble(out result))
                    {
                        totalValue += result;
                        count++;
                    }
                }
            }

			if (count == 0)
				return new ExcelCalcValue(new ExcelCalcErrorValue(ExcelCalcErrorCode.Div));

			totalValue /= count;
			return new ExcelCalcValue(totalValue);
		}

		#endregion

		#region Properties

		/// <summary>
		/// Name of function as it would be used in Excel formula.
		/// </summary>
		public override string Name
		{
			get { return "average"; }
		}

		/// <summary>
		/// Minimum required arguments this function takes.
		/// </summary>
		public override int MinArgs
		{
			get { return 1; }
		}

		/// <summary>
		/// Maximum arguments this function can take.
		/// </summary>
		public override int MaxArgs
		{
			get { return Int32.MaxValue; }
		}

		#endregion
	}

	internal class UltraCalcFunctionSum : BuiltInFunctionBase
	{
		#region Constructors

		/// <summary>
		/// Initializes an instance of the UltraCalcFunctionSum.
		/// </summary>
		public UltraCalcFunctionSum()
		{
		}

		#endregion

		#region Function Evaluator

		/// <summary>
		/// Function evaluator.
		/// </summary>
		protected override ExcelCalcValue Evaluate(ExcelCalcNumberStack numberStack, int argumentCount)
		{
			double totalValue  = 0;
            ExcelCalcValue[] values = this.GetArguments(numberStack, argumentCount, true);
            foreach (ExcelCalcValue value in values)
            {
                // Unlike average, booleans are not excluded here, so any that convert to a double
                // are added. Errors are returned the same way as in average.
                if (value == null)
                    continue;

                if (value.IsError)
                    return new ExcelCalcValue(value.ToErrorValue());

                double result;
                if (value.ToDouble(out result))
                    totalValue += result;
            }

			return new ExcelCalcValue(totalValue);
		}

		#endregion

		#region Properties

		/// <summary>
		/// Name of function as it would be used in Excel formula.
		/// </summary>
		public override string Name
		{
			get { return "sum"; }
		}

		/// <summary>
		/// Minimum required arguments this function takes.
		/// </summary>
		public override int MinArgs
		{
			get { return 1; }
		}

		/// <summary>
		/// Maximum arguments this function can take.
		/// </summary>
		public override int MaxArgs
		{
			get { return Int32.MaxValue; }
		}

		#endregion
	}

	internal class UltraCalcFunctionUnaryPlus : BuiltInFunctionBase
	{
		#region Constructors

		/// <summary>
		/// Initializes an instance of the UltraCalcFunctionUnaryPlus.
		/// </summary>
		public UltraCalcFunctionUnaryPlus()
		{
		}

		#endregion

		#region Function Evaluator

		/// <summary>
		/// Function evaluator.
		/// </summary>
		protected override ExcelCalcValue Evaluate(ExcelCalcNumberStack numberStack, int argumentCount)
		{
			// A reference is replaced by its value. PerformEvaluation removes the argument from
			// the stack whatever happens here.
			ExcelCalcValue value = numberStack.Pop();
			if (value.IsReference)
				value = value.ToReference().Value;

			return value;
		}

		#endregion

		#region Properties

		/// <summary>
		/// Name of function as it would be used in Excel formula.
		/// </summary>
		public override string Name
		{
			get { return "+()"; }
		}

		/// <summary>
		/// Minimum required arguments this function takes.
		/// </summary>
		public override int MinArgs
		{
			get { return 1; }
		}

		/// <summary>
		/// Maximum arguments this function can take.
		/// </summary>
		public override int MaxArgs
		{
			get { return 1; }
		}

		/// <summary>
		/// Parameter 0 expects a value, so an array formula only collects it as a reference when it
		/// resolves to one cell.
		/// </summary>
		internal override TokenClass GetExpectedParameterClass(int index)
		{
			if (index == 0)
				return TokenClass.Value;

			return base.GetExpectedParameterClass(index);
		}

        /// <summary>
        /// Always a value, without looking up an equivalent function.
        /// </summary>
        internal override TokenClass ReturnTokenClass
        {
            get
            {
                return TokenClass.Value;
            }
        }

		#endregion
	}
}
