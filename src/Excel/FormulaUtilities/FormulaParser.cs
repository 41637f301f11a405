/*
 * Parses A1 formula text into the postfix token list of a Formula with an operator-precedence
 * scan. ParseAll reads left to right with a flag telling whether an operand or an operator comes
 * next. Operands go straight to the output list, while operators and open parentheses wait on a
 * shared stack until precedence, a comma, a closing parenthesis or the end of the text releases
 * them. Function calls count their arguments on their OpenParen entry and are checked against the
 * function's limits when closed. A last pass sets the class of each reference token, and only then
 * are the tokens added to the formula.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using Infragistics.Excel.FormulaUtilities.Tokens;

namespace Infragistics.Excel.FormulaUtilities
{
	/// <summary>
	/// Turns formula text in A1 notation into formula tokens in postfix order (shunting-yard):
	/// numbers, text, booleans, error values, cell and area references, the operators of the
	/// format and the functions of <see cref="Function"/>.
	/// </summary>
	internal class FormulaParser
	{
		#region Member Variables

		private string text;
		private int position;
		private Formula formula;
		private List<FormulaToken> output = new List<FormulaToken>();
		private Stack<object> operators = new Stack<object>();

		// An open parenthesis on the operator stack: grouping, or a function call counting arguments.
		private class OpenParen
		{
			/// <summary>
			/// Null for a grouping parenthesis; set for a call, where ArgumentCount counts the
			/// commas seen so far.
			/// </summary>
			internal Function Function;
			internal int ArgumentCount;
			internal bool HasArgument;
		}

		#endregion // Member Variables

		private FormulaParser( string text, FormulaType type )
		{
			this.text = text;
			this.formula = new Formula( type );
		}

		#region Public Methods

		internal static Formula Parse( string value, CellReferenceMode cellReferenceMode, FormulaType type )
		{
			if ( value == null )
				throw new ArgumentNullException( "value" );

			if ( cellReferenceMode != CellReferenceMode.A1 )
				throw new NotSupportedException( "Only A1 formulas can be parsed." );

			// Text is trimmed and one leading '=' removed, so "=1+2" and "1+2" parse alike;
			// positions in later errors are within this shortened text.
			string body = value.Trim();
			if ( body.StartsWith( "=" ) )
				body = body.Substring( 1 );

			if ( body.Length == 0 )
				throw new FormulaParseException( value, 0, "The formula is empty." );

			FormulaParser parser = new FormulaParser( body, type );
			parser.ParseAll();
			return parser.formula;
		}

		/// <summary>Gets the error value of an error literal such as "#DIV/0!", or null.</summary>
		internal static ErrorValue ParseError( string value )
		{
			// The value is trimmed and matched ignoring case; null stays null and gives null.
			return ErrorValue.FromText( value == null ? null : value.Trim() );
		}

		#endregion // Public Methods

		#region Parsing

		private void ParseAll()
		{
			// True at the start and after any operator, open parenthesis or comma; false after a
			// complete operand.
			bool expectOperand = true;

			while ( true )
			{
				this.SkipWhitespace();
				if ( this.position >= this.text.Length )
					break;

				char c = this.text[ this.position ];

				if ( expectOperand )
				{
					// In operand position, + and - can only be signs, so they become unary
					// operators.
					if ( c == '+' || c == '-' )
					{
						this.position++;
						this.PushOperator( new UnaryOperator( this.formula, c == '-' ? Token.Uminus : Token.Uplus ) );
						continue;
					}

					if ( c == '(' )
					{
						this.position++;
						this.operators.Push( new OpenParen() );
						continue;
					}

					if ( c == ')' || c == ',' )
					{
						// An omitted argument, as in IF(A1,,1).
						OpenParen open = this.operators.Count > 0 ? this.operators.Peek() as OpenParen : null;
						// Looks back past spaces to see whether this character directly follows an
						// opening parenthesis.
						int before = this.position - 1;
						while ( before >= 0 && char.IsWhiteSpace( this.text[ before ] ) )
							before--;

						// A call written with no arguments, as in TODAY().
						if ( c == ')' && open != null && open.Function != null && before >= 0 && this.text[ before ] == '(' )
						{
							// The position is not advanced, so the ')' is read again in operator
							// position and closes the call through CloseParen.
							expectOperand = false;
							continue;
						}

						if ( open != null && open.Function != null )
						{
							// A missing argument becomes a MissArgToken; the ',' or ')' stays
							// unread and is handled next in operator position.
							this.output.Add( new MissArgToken( this.formula ) );
							open.HasArgument = true;
							expectOperand = false;
							continue;
						}
						throw this.Error( "An operand is missing." );
					}

					// A function name opens its argument list, after which an operand is still expected.
					expectOperand = this.ParseOperand() == false;
					continue;
				}

				switch ( c )
				{
					case '%':
						this.position++;
						this.PushOperator( new UnaryOperator( this.formula, Token.Percent ) );
						continue;
					case ')':
						this.position++;
						this.CloseParen();
						continue;
					case ',':
						this.position++;
						this.NextArgument();
						expectOperand = true;
						continue;
				}

				// Any other character must be a binary operator; ParseBinaryOperator throws if it
				// isn't one.
				this.PushOperator( this.ParseBinaryOperator() );
				expectOperand = true;
			}

			// For example, "1+" ends expecting an operand and fails here.
			if ( expectOperand )
				throw this.Error( "The formula ends where an operand is expected." );

			while ( this.operators.Count > 0 )
			{
				// Remaining operators are emitted in stack order; an OpenParen left over means a
				// "(" had no ")".
				object top = this.operators.Pop();
				if ( top is OpenParen )
					throw this.Error( "A closing parenthesis is missing." );

				this.output.Add( (FormulaToken)top );
			}

			// Classes are set before the tokens reach the formula, since they depend on the
			// complete postfix order.
			this.AssignOperandClasses();
			this.formula.PostfixTokenList.AddRange( this.output );
		}

		private bool ParseOperand()
		{
			char c = this.text[ this.position ];

			// A quoted string runs to the next lone quote, and a doubled quote stands for one
			// quote, so "a""b" yields a"b.
			if ( c == '"' )
			{
				StringBuilder value = new StringBuilder();
				this.position++;
				while ( true )
				{
					if ( this.position >= this.text.Length )
						throw this.Error( "A closing quote is missing." );

					char next = this.text[ this.position++ ];
					if ( next == '"' )
					{
						if ( this.position < this.text.Length && this.text[ this.position ] == '"' )
						{
							value.Append( '"' );
							this.position++;
							continue;
						}
						break;
					}
					value.Append( next );
				}
				this.output.Add( new StrToken( this.formula, value.ToString() ) );
				return true;
			}

			if ( c == '#' )
			{
				int start = this.position;
				// Error literals are matched by growing the text one allowed character at a time
				// until it equals a known error text, as "#N", "#N/", "#N/A". #CIRC! is never
				// accepted, and a character outside the set ends the attempt with an error.
				while ( this.position < this.text.Length && "#DIV/0!NULLREFVAMEUA?".IndexOf( char.ToUpperInvariant( this.text[ this.position ] ) ) >= 0 )
				{
					this.position++;
					string candidate = this.text.Substring( start, this.position - start );
					ErrorValue error = ErrorValue.FromText( candidate );
					if ( error != null && error != ErrorValue.Circularity )
					{
						this.output.Add( new ErrToken( this.formula, error ) );
						return true;
					}
				}
				throw this.Error( "Unknown error value." );
			}

			// Digits and dots are read greedily, so "1.2.3" is taken whole and then fails to
			// parse.
			if ( char.IsDigit( c ) || c == '.' )
			{
				int start = this.position;
				while ( this.position < this.text.Length && ( char.IsDigit( this.text[ this.position ] ) || this.text[ this.position ] == '.' ) )
					this.position++;

				// An exponent is taken only when digits follow it, with an optional sign;
				// otherwise the position returns to the 'E', which is left for the next step.
				if ( this.position < this.text.Length && ( this.text[ this.position ] == 'E' || this.text[ this.position ] == 'e' ) )
				{
					int exponentStart = this.position;
					this.position++;
					if ( this.position < this.text.Length && ( this.text[ this.position ] == '+' || this.text[ this.position ] == '-' ) )
						this.position++;

					if ( this.position < this.text.Length && char.IsDigit( this.text[ this.position ] ) )
					{
						while ( this.position < this.text.Length && char.IsDigit( this.text[ this.position ] ) )
							this.position++;
					}
					else
						this.position = exponentStart;
				}

				double number;
				if ( double.TryParse( this.text.Substring( start, this.position - start ), NumberStyles.Float, CultureInfo.InvariantCulture, out number ) == false )
					throw this.Error( "Invalid number." );

				// Whole numbers from 0 to 65535 become IntToken and others NumberToken: "3" gives
				// IntToken 3, while "70000" and "2.5" give NumberToken; "-3" is a unary minus over
				// IntToken 3.
				if ( number == Math.Floor( number ) && number >= 0 && number <= ushort.MaxValue )
					this.output.Add( new IntToken( this.formula, (ushort)number ) );
				else
					this.output.Add( new NumberToken( this.formula, number ) );
				return true;
			}

			if ( char.IsLetter( c ) || c == '$' || c == '_' )
			{
				int start = this.position;
				// A word may contain letters, digits, '$', '.' and '_', which covers references
				// such as $A$1 as well as names with dots.
				while ( this.position < this.text.Length && ( char.IsLetterOrDigit( this.text[ this.position ] ) || this.text[ this.position ] == '$' || this.text[ this.position ] == '.' || this.text[ this.position ] == '_' ) )
					this.position++;

				string word = this.text.Substring( start, this.position - start );
				this.SkipWhitespace();

				// A word followed by '(', with spaces allowed between, is a function name; its
				// OpenParen goes on the stack, and false tells ParseAll that an operand is still
				// expected.
				if ( this.position < this.text.Length && this.text[ this.position ] == '(' )
				{
					Function function = Function.GetFunction( word );
					if ( function == null )
						throw this.Error( "Unknown function " + word + "." );

					this.position++;
					this.operators.Push( new OpenParen { Function = function } );
					return false;
				}

				CellAddress first;
				if ( TryParseCellAddress( word, out first ) )
				{
					// A reference followed by ':' and a second address becomes an area; if the
					// second part is not an address, the position returns to the colon.
					if ( this.position < this.text.Length && this.text[ this.position ] == ':' )
					{
						int colon = this.position;
						this.position++;
						int secondStart = this.position;
						while ( this.position < this.text.Length && ( char.IsLetterOrDigit( this.text[ this.position ] ) || this.text[ this.position ] == '$' ) )
							this.position++;

						CellAddress last;
						if ( TryParseCellAddress( this.text.Substring( secondStart, this.position - secondStart ), out last ) )
						{
							this.output.Add( new AreaToken( this.formula, first, last, TokenClass.Reference ) );
							return true;
						}
						this.position = colon;
					}

					this.output.Add( new RefToken( this.formula, first, TokenClass.Reference ) );
					return true;
				}

				// TRUE and FALSE match ignoring case; they never parse as addresses, because an
				// address needs a row number after at most three letters.
				if ( String.Equals( word, "TRUE", StringComparison.OrdinalIgnoreCase ) )
				{
					this.output.Add( new BoolToken( this.formula, true ) );
					return true;
				}

				if ( String.Equals( word, "FALSE", StringComparison.OrdinalIgnoreCase ) )
				{
					this.output.Add( new BoolToken( this.formula, false ) );
					return true;
				}

				throw this.Error( "Unknown name " + word + "." );
			}

			throw this.Error( "Unexpected character '" + c + "'." );
		}

		private OperatorToken ParseBinaryOperator()
		{
			char c = this.text[ this.position++ ];
			char next = this.position < this.text.Length ? this.text[ this.position ] : '\0';

			switch ( c )
			{
				case '+': return new BinaryOperator( this.formula, Token.Add );
				case '-': return new BinaryOperator( this.formula, Token.Sub );
				case '*': return new BinaryOperator( this.formula, Token.Mul );
				case '/': return new DivOperator( this.formula );
				case '^': return new BinaryOperator( this.formula, Token.Power );
				case '&': return new ConcatOperator( this.formula );
				case '=': return new EQOperator( this.formula );
				case '<':
					// Two-character operators consume their second character: "<=" gives LE and
					// "<>" gives NE.
					if ( next == '=' ) { this.position++; return new BinaryOperator( this.formula, Token.LE ); }
					if ( next == '>' ) { this.position++; return new BinaryOperator( this.formula, Token.NE ); }
					return new BinaryOperator( this.formula, Token.LT );
				case '>':
					if ( next == '=' ) { this.position++; return new BinaryOperator( this.formula, Token.GE ); }
					return new BinaryOperator( this.formula, Token.GT );
			}

			this.position--;
			throw this.Error( "Unexpected character '" + c + "'." );
		}

		private void PushOperator( OperatorToken token )
		{
			// Prefix signs pop nothing, because they bind to the operand that follows; in "1*-2"
			// the * stays on the stack below the minus, giving 1 2 - *.
			bool isUnaryPrefix = token.ArgumentCount == 1 && token.Token != Token.Percent;

			if ( isUnaryPrefix == false )
			{
				while ( this.operators.Count > 0 )
				{
					// Stops at an OpenParen. Each stacked operator whose Precedence value is at
					// most the new one's is output first, so lower values bind tighter.
					OperatorToken top = this.operators.Peek() as OperatorToken;
					if ( top == null )
						break;

					// Power is left-associative in Excel, as are the others.
					if ( top.Precedence <= token.Precedence )
						this.output.Add( (FormulaToken)this.operators.Pop() );
					else
						break;
				}
			}

			// Percent is postfix and its operand is already in the output, so after the pops it
			// goes straight to the output instead of the stack.
			if ( token.Token == Token.Percent )
			{
				this.output.Add( token );
				return;
			}

			this.operators.Push( token );
		}

		private void PopOperatorsToParen()
		{
			// Everything above the nearest OpenParen belongs to the finished argument or group and
			// is emitted; the OpenParen itself stays on the stack.
			while ( this.operators.Count > 0 && ( this.operators.Peek() is OpenParen ) == false )
				this.output.Add( (FormulaToken)this.operators.Pop() );

			if ( this.operators.Count == 0 )
				throw this.Error( "A parenthesis or separator has no opening parenthesis." );
		}

		private void NextArgument()
		{
			this.PopOperatorsToParen();

			OpenParen open = (OpenParen)this.operators.Peek();
			// A comma inside a grouping parenthesis, as in (A1,B1), would form a union, which this
			// parser rejects.
			if ( open.Function == null )
				throw this.Error( "Unions of references are not supported." );

			open.ArgumentCount++;
			open.HasArgument = false;
		}

		private void CloseParen()
		{
			this.PopOperatorsToParen();
			OpenParen open = (OpenParen)this.operators.Pop();

			if ( open.Function == null )
			{
				// A grouping parenthesis leaves a ParenToken so that Formula.ToString can restore
				// the parentheses.
				this.output.Add( new ParenToken( this.formula ) );
				return;
			}

			// The last argument counts unless the call was written with no arguments at all.
			int argumentCount = open.ArgumentCount;
			// PreviousNonSpace skips the ')' just consumed; SUM(A1,B1) ends with ArgumentCount 1
			// and gives 2 arguments, while TODAY() keeps 0.
			if ( open.ArgumentCount > 0 || this.PreviousNonSpace() != '(' )
				argumentCount++;

			if ( argumentCount < open.Function.MinParams || open.Function.MaxParams < argumentCount )
				throw this.Error( "Wrong number of arguments for " + open.Function.Name + "." );

			this.output.Add( new FunctionOperator( this.formula, open.Function, argumentCount ) );
		}

		private char PreviousNonSpace()
		{
			int index = this.position - 2;
			while ( index >= 0 && char.IsWhiteSpace( this.text[ index ] ) )
				index--;

			return index >= 0 ? this.text[ index ] : '\0';
		}

		/// <summary>
		/// Gives each reference the class its consumer expects: a reference for arguments that take
		/// references (such as the ranges of SUM), a value everywhere else.
		/// </summary>
		private void AssignOperandClasses()
		{
			// Replays the postfix list on a token stack so that each operator and function knows
			// which tokens are its arguments.
			Stack<FormulaToken> operands = new Stack<FormulaToken>();
			foreach ( FormulaToken token in this.output )
			{
				OperatorToken operatorToken = token as OperatorToken;
				if ( operatorToken == null )
				{
					operands.Push( token );
					continue;
				}

				if ( token is ParenToken )
					continue;

				FormulaToken[] arguments = new FormulaToken[ operatorToken.ArgumentCount ];
				for ( int i = arguments.Length - 1; i >= 0; i-- )
					arguments[ i ] = operands.Pop();

				FunctionOperator function = token as FunctionOperator;
				for ( int i = 0; i < arguments.Length; i++ )
				{
					if ( arguments[ i ] is RefToken || arguments[ i ] is AreaToken )
						arguments[ i ].TokenClass = function != null ? function.GetExpectedParameterClass( i ) : TokenClass.Value;
				}

				if ( function != null )
					function.TokenClass = TokenClass.Value;

				operands.Push( token );
			}

			// Whatever is left is the formula's result, so a reference there, as in "=A1", takes
			// the value class.
			foreach ( FormulaToken remaining in operands )
			{
				if ( remaining is RefToken || remaining is AreaToken )
					remaining.TokenClass = TokenClass.Value;
			}
		}

		private void SkipWhitespace()
		{
			while ( this.position < this.text.Length && char.IsWhiteSpace( this.text[ this.position ] ) )
				this.position++;
		}

		private FormulaParseException Error( string message )
		{
			return new FormulaParseException( this.text, this.position, message );
		}

		#endregion // Parsing

		#region TryParseCellAddress

		/// <summary>
		/// Reads an optional '$', one to three letters, an optional '$' and a row number of 1 or
		/// more with nothing after it; letters count in base 26 with A as 1.
		/// </summary>
		internal static bool TryParseCellAddress( string value, out CellAddress address )
		{
			address = new CellAddress();
			int index = 0;

			bool columnRelative = true;
			if ( index < value.Length && value[ index ] == '$' )
			{
				columnRelative = false;
				index++;
			}

			int column = 0;
			int letters = 0;
			while ( index < value.Length && char.IsLetter( value[ index ] ) && letters < 4 )
			{
				// Example: "AB12" gives column 1*26+2 = 28 and row 12, stored zero-based as 27 and
				// 11; "$C$5" gives 2 and 4, both absolute.
				column = column * 26 + ( char.ToUpperInvariant( value[ index ] ) - 'A' + 1 );
				index++;
				letters++;
			}
			// The loop stops at four letters, so a fourth letter is counted only to make this
			// check fail, as for "ABCD1".
			if ( letters == 0 || letters > 3 )
				return false;

			bool rowRelative = true;
			if ( index < value.Length && value[ index ] == '$' )
			{
				rowRelative = false;
				index++;
			}

			int row;
			// NumberStyles.None allows digits only, so "A1B", "A-1" and "A0" are not addresses.
			if ( index >= value.Length || int.TryParse( value.Substring( index ), NumberStyles.None, CultureInfo.InvariantCulture, out row ) == false || row < 1 )
				return false;

			address = new CellAddress( row - 1, column - 1, rowRelative, columnRelative );
			return true;
		}

		#endregion // TryParseCellAddress
	}

	/// <summary>
	/// Thrown when formula text cannot be parsed.
	/// </summary>
	[Serializable]
	public class FormulaParseException : FormatException
	{
		private string formula;
		private int position;

		/// <summary>Creates the exception.</summary>
		public FormulaParseException( string formula, int position, string message )
			: base( message )
		{
			this.formula = formula;
			this.position = position;
		}

		/// <summary>Gets the formula text.</summary>
		public string Formula { get { return this.formula; } }

		/// <summary>Gets the position of the problem in the text.</summary>
		public int Position { get { return this.position; } }
	}
}
