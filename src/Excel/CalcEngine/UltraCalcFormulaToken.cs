using System;
using Infragistics.Shared;

namespace Infragistics.Excel.CalcEngine
{
	/// <summary>
	/// Base class for the tokens of a formula.
	/// </summary>
	internal abstract class UltraCalcFormulaToken : IUltraCalcFormulaToken
	{
        #region Constructors

        /// <summary>
        /// Constructs an instance of a formula token.
        /// </summary>
		protected UltraCalcFormulaToken(UltraCalcFormulaTokenType type)
		{
			// The type is fixed at construction. The reference collection treats every non-Value
			// token as a function token, so subclasses must keep that pairing.
			this.tokenType = type;
		}

		#endregion

        #region Data

        private UltraCalcFormulaTokenType tokenType;

		#endregion Data      

        #region IUltraCalcFormulaToken members

        /// <summary>
        /// Gets the type of the token.
        /// </summary>
        public UltraCalcFormulaTokenType Type
        {
            get { return this.tokenType; }
        }

        #endregion
    }

    /// <summary>
    /// Holds one constant or reference value, and its Type is always Value.
    /// </summary>
    internal class UltraCalcValueToken : UltraCalcFormulaToken, IUltraCalcValueToken
    {
        #region Constructors

        /// <summary>
        /// Initializes an instance of a value token.
        /// </summary>
        internal UltraCalcValueToken(ExcelCalcValue value)
            : base(UltraCalcFormulaTokenType.Value)
        {
            this.value = value;
        }

        #endregion

        #region IUltraCalcFormulaToken Members

        /// <summary>
        /// Gets the value stored in the value token.
        /// </summary>
        public ExcelCalcValue Value
        {
            get { return this.value; }
        }

        #endregion

        #region Data

		private ExcelCalcValue value;

		#endregion Data
	}

    /// <summary>
    /// UltraCalcFunctionToken implementation.
    /// </summary>
    internal class UltraCalcFunctionToken : UltraCalcFormulaToken, IUltraCalcFunctionToken
    {
        #region Constructors

        /// <summary>
        /// Initializes an instance of a function token.
        /// </summary>
        /// <param name="function">The function object.</param>
        /// <param name="argumentCount">The number of arguments to pass when evaluating.</param>
        /// <param name="ultraCalcOperatorFunction">The operator the function stands for, if any.</param>
        internal UltraCalcFunctionToken(ExcelCalcFunction function, int argumentCount, UltraCalcOperatorFunction? ultraCalcOperatorFunction)
            : base(UltraCalcFormulaTokenType.Function)
        {
            // argumentCount is how many stack entries Evaluate consumes. Nothing here checks it
            // against MinArgs or MaxArgs.
            this.argumentCount = argumentCount;
            this.function = function;
            this.ultraCalcOperatorFunction = ultraCalcOperatorFunction;
        }

        #endregion

        #region Methods

        /// <summary>
        ///  Evaluates the function using specified operands.
        /// </summary>
        internal void Evaluate(ExcelCalcNumberStack numberStack)
        {
            // Consumes argumentCount values from the stack and leaves exactly one result, even
            // when the function throws.
            this.function.PerformEvaluation(numberStack, this.argumentCount);
        }

        #endregion

        #region Properties

        /// <summary>
        /// Returns the function object.
        /// </summary>
        internal ExcelCalcFunction Function
        {
            get { return this.function; }
        }

        #endregion

        #region IUltraCalcFunctionToken Impl

        /// <summary>
        /// Gets the number of arguments referred to by the formula token
        /// </summary>
        public int ArgumentCount
        {
            get { return this.argumentCount; }
        }

        string IUltraCalcFunctionToken.FunctionName
        {
            get { return this.Function.Name; }
        }

        UltraCalcOperatorFunction? IUltraCalcFunctionToken.FunctionOperator
        {
            // Null when no operator was given at construction.
            get { return this.ultraCalcOperatorFunction; }
        }

        #endregion

        #region Data

        private ExcelCalcFunction function;
        private int argumentCount;
        private UltraCalcOperatorFunction? ultraCalcOperatorFunction;

        #endregion Data

    }
}
