/*
 * Formula tokens for operators, parentheses and function calls. Each token gives the text it
 * prints as, a precedence number and its Token kind, and Clone rebuilds it with the same settings
 * for another owning formula. Only FunctionOperator reads and writes binary data: a function index
 * and, in the variable-argument form, an argument-count byte. Its Function stays null until the
 * three-argument constructor or Load supplies it.
 */
using System;
using Infragistics.Excel.FormulaUtilities;
using Infragistics.Excel.Serialization;
using Infragistics.Excel.Serialization.BIFF8;

namespace Infragistics.Excel.FormulaUtilities.Tokens
{
	#region Binary operators

	/*
	 * add - 0x03, sub - 0x04, mul - 0x05, power - 0x07, lt - 0x09, le - 0x0A, ge - 0x0C, gt - 0x0D, ne - 0x0E
	 */
	internal class BinaryOperator : OperatorToken
	{
		/// <summary>
		/// Which operator this instance is; ToString, Precedence and Token all switch on it.
		/// </summary>
		private Token token;

		public BinaryOperator( Formula formula, Token token ) : base( formula, TokenClass.Value )
		{
			this.token = token;
		}

		public override FormulaToken Clone( Formula newOwningFormula )
		{
			return new BinaryOperator( newOwningFormula, this.token );
		}

		public override string ToString( IWorksheetCell sourceCell, CellReferenceMode cellReferenceMode )
		{
			switch ( this.token )
			{
				case Token.Add: return "+";
				case Token.Sub: return "-";
				case Token.Mul: return "*";
				case Token.Power: return "^";
				case Token.LT: return "<";
				case Token.LE: return "<=";
				case Token.GE: return ">=";
				case Token.GT: return ">";
				case Token.NE: return "<>";
				case Token.Range: return ":";
				case Token.Union: return ",";
				// Any other token, Isect included, prints as a single space, which is the text
				// Excel uses for the intersection operator.
				default: return " ";
			}
		}

		public override int Precedence
		{
			get
			{
				// The numbers follow Excel's operator order, where a smaller number binds tighter:
				// range, union and intersection 1, power 4, multiplication 5, addition and
				// subtraction 6, and every other token 8.
				switch ( this.token )
				{
					case Token.Power: return 4;
					case Token.Mul: return 5;
					case Token.Add:
					case Token.Sub: return 6;
					case Token.Range:
					case Token.Union:
					case Token.Isect: return 1;
					default: return 8;
				}
			}
		}

		public override Token Token
		{
			get { return this.token; }
		}
	}

	#endregion // Binary operators

	#region Unary operators

	/*
	 * uplus - 0x12, uminus - 0x13, percent - 0x14
	 */
	internal class UnaryOperator : OperatorToken
	{
		private Token token;

		public UnaryOperator( Formula formula, Token token ) : base( formula, TokenClass.Value )
		{
			this.token = token;
		}

		public override FormulaToken Clone( Formula newOwningFormula )
		{
			return new UnaryOperator( newOwningFormula, this.token );
		}

		public override int ArgumentCount
		{
			get { return 1; }
		}

		public override string ToString( IWorksheetCell sourceCell, CellReferenceMode cellReferenceMode )
		{
			switch ( this.token )
			{
				case Token.Uplus: return "+";
				case Token.Uminus: return "-";
				default: return "%";
			}
		}

		public override int Precedence
		{
			// Percent gets 3 and both signs get 2, which places them between the range operators
			// (1) and power (4).
			get { return this.token == Token.Percent ? 3 : 2; }
		}

		public override Token Token
		{
			get { return this.token; }
		}
	}

	#endregion // Unary operators

	#region ParenToken

	/*
	 * paren - 0x15: the operand below was written in parentheses
	 */
	internal class ParenToken : OperatorToken
	{
		public ParenToken( Formula formula ) : base( formula, TokenClass.Control )
		{
		}

		public override FormulaToken Clone( Formula newOwningFormula )
		{
			return new ParenToken( newOwningFormula );
		}

		public override int ArgumentCount
		{
			get { return 1; }
		}

		public override string ToString( IWorksheetCell sourceCell, CellReferenceMode cellReferenceMode )
		{
			return "()";
		}

		public override int Precedence
		{
			get { return 0; }
		}

		public override Token Token
		{
			get { return Token.Paren; }
		}
	}

	#endregion // ParenToken

	#region FunctionOperator

	/*
	 * func - 0x21, 0x41, 0x61: function index (2 bytes), fixed argument count
	 * funcvar - 0x22, 0x42, 0x62: argument count (1 byte), function index (2 bytes)
	 */
	internal class FunctionOperator : OperatorToken
	{
		private Function function;
		private int argumentCount;
		private bool variableArguments;

		/// <summary>
		/// Used when a token is read from a record. The function and argument count stay unset
		/// until Load runs, so ToString, Volitile and GetExpectedParameterClass need Load to run
		/// first.
		/// </summary>
		public FunctionOperator( Formula formula, bool variableArguments ) : base( formula, TokenClass.Value )
		{
			this.variableArguments = variableArguments;
		}

		/// <summary>
		/// Takes the token class from the function's return class, and picks the variable-argument
		/// form whenever the function's argument count is not fixed.
		/// </summary>
		public FunctionOperator( Formula formula, Function function, int argumentCount ) : base( formula, function.ReturnClass )
		{
			this.function = function;
			this.argumentCount = argumentCount;
			this.variableArguments = function.IsFixedArgs == false;
		}

		public override FormulaToken Clone( Formula newOwningFormula )
		{
			FunctionOperator clone = new FunctionOperator( newOwningFormula, this.variableArguments );
			clone.function = this.function;
			clone.argumentCount = this.argumentCount;
			// The bool constructor always sets TokenClass.Value, so the source's class, which may
			// come from the function's ReturnClass, is copied over.
			clone.TokenClass = this.TokenClass;
			return clone;
		}

		public override void Load( WorkbookSerializationManager manager, BiffRecordStream stream, bool isForExternalNamedReference )
		{
			if ( this.variableArguments )
				this.argumentCount = stream.ReadByte() & 0x7F;

			// The index keeps its low 15 bits; an index that Function.GetFunction does not know
			// makes loading fail with a NotSupportedException naming the index.
			int id = stream.ReadUInt16() & 0x7FFF;
			this.function = Function.GetFunction( id );
			if ( this.function == null )
				throw new NotSupportedException( "Function " + id );

			if ( this.variableArguments == false )
				this.argumentCount = this.function.MinParams;
		}

		public override byte GetSize( BiffRecordStream stream, bool isForExternalNamedReference )
		{
			// One byte more than Load reads: 3 for the fixed form's 2-byte index, and 4 when the
			// count byte comes first.
			return (byte)( this.variableArguments ? 4 : 3 );
		}

		public override void Save( WorkbookSerializationManager manager, BiffRecordStream stream, bool isForExternalNamedReference )
		{
			if ( this.variableArguments )
				stream.Write( (byte)this.argumentCount );

			stream.Write( (ushort)this.function.ID );
		}

		public override TokenClass GetExpectedParameterClass( int index )
		{
			return this.function.GetExpectedParameterClass( index );
		}

		public override int ArgumentCount
		{
			get { return this.argumentCount; }
		}

		internal Function Function
		{
			get { return this.function; }
		}

		public override string ToString( IWorksheetCell sourceCell, CellReferenceMode cellReferenceMode )
		{
			return this.function.Name;
		}

		public override int Precedence
		{
			get { return 0; }
		}

		public override Token Token
		{
			// The Token kind comes from the form chosen at construction, not from the function.
			get { return this.variableArguments ? Token.FuncVar : Token.Func; }
		}

		public override bool Volitile
		{
			get { return this.function.IsVolatile; }
		}
	}

	#endregion // FunctionOperator
}
