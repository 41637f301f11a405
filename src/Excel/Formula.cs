/*
 * Holds a formula as its tokens in postfix order. With that list it shifts relative references
 * when the formula is applied to other cells, evaluates it on a value stack with the workbook's
 * built-in calculation functions, reads and writes it as record-stream bytes, and rebuilds its
 * infix text. Every pass walks the list front to back, treating function and operator tokens as
 * consumers of the operands pushed before them. Parsing text is handed to FormulaParser.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Runtime.InteropServices;
using System.Text;
using Infragistics.Excel.CalcEngine;
using Infragistics.Excel.FormulaUtilities;
using Infragistics.Excel.FormulaUtilities.CalcEngine;
using Infragistics.Excel.FormulaUtilities.Tokens;
using Infragistics.Excel.Serialization;
using Infragistics.Excel.Serialization.BIFF8;

namespace Infragistics.Excel
{
	#region FormulaType

	/// <summary>Where a formula is stored, which decides how its tokens are read.</summary>
	internal enum FormulaType
	{
		Formula,
		SharedFormula,
		ArrayFormula,
		NamedReferenceFormula,
	}

	#endregion // FormulaType

	#region Formula

	/// <summary>
	/// A formula: its tokens in postfix order, as the file format stores them.
	/// </summary>
	[ComVisible( true )]
	public class Formula
	{
		#region Member Variables

		private FormulaType type;
		/// <summary>
		/// Built by FormulaParser or Load and read by every pass; operands come before the operator
		/// or function that consumes them, so A1+B1 is stored as A1, B1, Add.
		/// </summary>
		private List<FormulaToken> postfixTokenList = new List<FormulaToken>();

		#endregion // Member Variables

		#region Constructor

		internal Formula( FormulaType type )
		{
			this.type = type;
		}

		#endregion // Constructor

		#region Properties

		internal List<FormulaToken> PostfixTokenList
		{
			get { return this.postfixTokenList; }
		}

		internal FormulaType Type
		{
			get { return this.type; }
		}

		#endregion // Properties

		#region Parse

		/// <summary>
		/// Parses formula text such as "=SUM(A1:A3)" in A1 notation.
		/// </summary>
		public static Formula Parse( string value, CellReferenceMode cellReferenceMode )
		{
			return FormulaParser.Parse( value, cellReferenceMode, FormulaType.Formula );
		}

		#endregion // Parse

		#region ApplyTo

		/// <summary>Applies the formula to a cell.</summary>
		public void ApplyTo( WorksheetCell cell )
		{
			if ( cell == null )
				throw new ArgumentNullException( "cell" );

			// The cell is both the reference point and the target, so the offset is zero and the
			// formula is stored unshifted.
			this.ApplyTo( cell, cell );
		}

		/// <summary>Applies the formula to every cell of a region, shifting relative references.</summary>
		public void ApplyTo( WorksheetRegion region )
		{
			if ( region == null )
				throw new ArgumentNullException( "region" );

			// Starts as null and is passed by reference so the region's method can set it.
			IWorksheetCell first = null;
			region.ApplyFormulaToRegion( this, ref first );
		}

		internal void ApplyTo( IWorksheetCell cell )
		{
			this.ApplyTo( cell, cell );
		}

		/// <summary>
		/// Applies the formula, written for one cell, to another: relative references move by the
		/// offset between the two.
		/// </summary>
		internal void ApplyTo( IWorksheetCell firstAppliedToCell, IWorksheetCell cell )
		{
			Formula formula = this;
			// Example: a formula written for B2 and applied to D5 gives a row offset of 3 and a
			// column offset of 2.
			int rowOffset = cell.RowIndex - firstAppliedToCell.RowIndex;
			int columnOffset = cell.ColumnIndex - firstAppliedToCell.ColumnIndex;
			// With no offset, this instance itself is passed to InternalSetValue.
			if ( rowOffset != 0 || columnOffset != 0 )
				formula = this.GetOffsetFormula( rowOffset, columnOffset );

			cell.InternalSetValue( formula );
		}

		private Formula GetOffsetFormula( int rowOffset, int columnOffset )
		{
			// Each token supplies its shifted counterpart, created with the new formula as owner;
			// the formula type is kept.
			Formula formula = new Formula( this.type );
			foreach ( FormulaToken token in this.postfixTokenList )
				formula.postfixTokenList.Add( token.GetOffsetToken( formula, rowOffset, columnOffset ) );

			return formula;
		}

		#endregion // ApplyTo

		#region Evaluate

		/// <summary>
		/// Calculates the formula for the cell that holds it, with the worksheet functions of the
		/// calculation engine.
		/// </summary>
		internal object Evaluate( IWorksheetCell owner )
		{
			Workbook workbook = owner.Worksheet.Workbook;
			WorksheetCell ownerCell = owner as WorksheetCell;
			// The stack gets the holding cell's calculation reference when the owner is a
			// WorksheetCell, and null otherwise.
			ExcelCalcNumberStack stack = new ExcelCalcNumberStack( ownerCell != null ? ownerCell.CalcReference : null );

			try
			{
				foreach ( FormulaToken token in this.postfixTokenList )
				{
					FunctionOperator functionToken = token as FunctionOperator;
					if ( functionToken != null )
					{
						this.EvaluateFunction( workbook, stack, functionToken.Function.Name, functionToken.ArgumentCount );
						continue;
					}

					// An attribute sum token evaluates as SUM over the single operand on top of
					// the stack.
					if ( token is AttrSumToken )
					{
						this.EvaluateFunction( workbook, stack, "sum", 1 );
						continue;
					}

					// Other attribute tokens and grouping parentheses don't change the value, so
					// they are skipped.
					if ( token is AttrTokenBase || token is ParenToken )
						continue;

					OperatorToken operatorToken = token as OperatorToken;
					if ( operatorToken != null )
					{
						this.EvaluateFunction( workbook, stack, Formula.GetOperatorFunctionName( operatorToken ), operatorToken.ArgumentCount );
						continue;
					}

					// Every remaining token is an operand and is pushed as its calculation value
					// for this owner.
					stack.Push( new ExcelCalcValue( token.GetCalcValue( workbook, owner ) ) );
				}

				// An empty token list yields null.
				if ( stack.Count() == 0 )
					return null;

				return CalcUtilities.FromCalcValue( stack.Pop() );
			}
			catch ( UltraCalcErrorException ex )
			{
				return ErrorValue.FromCalcErrorValue( ex.Value );
			}
			catch ( UltraCalcException )
			{
				return ErrorValue.WrongOperandType;
			}
		}

		/// <summary>
		/// Whether every function of the formula has a class in the calculation engine.
		/// </summary>
		internal bool CanEvaluate( Workbook workbook )
		{
			// Only function tokens are checked by name; operator tokens are not, so true doesn't
			// promise that their names resolve.
			foreach ( FormulaToken token in this.postfixTokenList )
			{
				FunctionOperator functionToken = token as FunctionOperator;
				if ( functionToken != null && workbook.BuiltInFunctions.ContainsKey( functionToken.Function.Name ) == false )
					return false;
			}
			return true;
		}

		private void EvaluateFunction( Workbook workbook, ExcelCalcNumberStack stack, string name, int argumentCount )
		{
			ExcelCalcFunction function;
			// An unknown name discards its arguments and pushes #NAME? in their place, so later
			// operators still find the stack depth they expect; four items and a two-argument call
			// leave three.
			if ( workbook.BuiltInFunctions.TryGetValue( name, out function ) == false )
			{
				stack.Reset( stack.Count() - argumentCount );
				stack.Push( new ExcelCalcValue( new ExcelCalcErrorValue( ExcelCalcErrorCode.Name ) ) );
				return;
			}

			function.PerformEvaluation( stack, argumentCount );
		}

		private static string GetOperatorFunctionName( OperatorToken token )
		{
			// Unary plus and minus map to "+()" and "-()" so they are not confused with binary "+"
			// and "-"; an unlisted token falls back to its enum name.
			switch ( token.Token )
			{
				case Token.Add: return "+";
				case Token.Sub: return "-";
				case Token.Mul: return "*";
				case Token.Div: return "/";
				case Token.Power: return "power";
				case Token.Concat: return "&";
				case Token.LT: return "<";
				case Token.LE: return "<=";
				case Token.EQ: return "=";
				case Token.GE: return ">=";
				case Token.GT: return ">";
				case Token.NE: return "<>";
				case Token.Uplus: return "+()";
				case Token.Uminus: return "-()";
				case Token.Percent: return "%";
				default: return token.Token.ToString();
			}
		}

		#endregion // Evaluate

		#region Load / Save

		/// <summary>Reads a formula whose token size comes first.</summary>
		internal static Formula Load( WorkbookSerializationManager manager, BiffRecordStream stream, FormulaType type )
		{
			// The size is a 16-bit count of token bytes, read just before them.
			int length = stream.ReadUInt16();
			return Formula.Load( manager, stream, length, type );
		}

		/// <summary>Reads the tokens of a formula, <paramref name="length"/> bytes of them.</summary>
		internal static Formula Load( WorkbookSerializationManager manager, BiffRecordStream stream, int length, FormulaType type )
		{
			Formula formula = new Formula( type );
			// Tokens are read until the stream reaches the end of the stated byte count; each
			// begins with an id byte that picks its class, and then the token reads its own data.
			long end = stream.Position + length;
			bool isForExternalNamedReference = false;

			while ( stream.Position < end )
			{
				byte id = stream.ReadByte();
				FormulaToken token = formula.CreateToken( id, stream );
				token.Load( manager, stream, isForExternalNamedReference );
				formula.postfixTokenList.Add( token );
			}

			return formula;
		}

		private FormulaToken CreateToken( byte id, BiffRecordStream stream )
		{
			// An attribute token carries a second byte that chooses its kind; an unknown kind
			// throws NotSupportedException.
			if ( id == (byte)Token.Attr )
			{
				AttrType attrType = (AttrType)stream.ReadByte();
				switch ( attrType )
				{
					case AttrType.Volatile: return new AttrVolitileToken( this );
					case AttrType.Sum: return new AttrSumToken( this );
					case AttrType.Skip: return new AttrSkipToken( this );
					case AttrType.If: return new AttrSkipToken( this );
					case AttrType.Space: return new AttrSpaceToken( this );
					case AttrType.SpaceVolatile: return new AttrSpaceVolitileToken( this );
					default: throw new NotSupportedException( "Attribute token " + attrType );
				}
			}

			// Ids from 0x20 up keep a class in bits 5 and 6 and fold to a base token with bit 5
			// set: 0x44 gives class 2 and base 0x24, and 0x64 gives class 3 and the same base.
			// Lower ids are value-class tokens taken as they are.
			TokenClass tokenClass = id >= 0x20 ? (TokenClass)( ( id >> 5 ) & 0x03 ) : TokenClass.Value;
			Token baseToken = id >= 0x20 ? (Token)( ( id & 0x1F ) | 0x20 ) : (Token)id;

			switch ( baseToken )
			{
				case Token.Add:
				case Token.Sub:
				case Token.Mul:
				case Token.Power:
				case Token.LT:
				case Token.LE:
				case Token.GE:
				case Token.GT:
				case Token.NE:
				case Token.Range:
				case Token.Union:
				case Token.Isect:
					return new BinaryOperator( this, baseToken );
				case Token.Div: return new DivOperator( this );
				case Token.Concat: return new ConcatOperator( this );
				case Token.EQ: return new EQOperator( this );
				case Token.Uplus:
				case Token.Uminus:
				case Token.Percent:
					return new UnaryOperator( this, baseToken );
				case Token.Paren: return new ParenToken( this );
				case Token.MissArg: return new MissArgToken( this );
				case Token.Str: return new StrToken( this );
				case Token.Err: return new ErrToken( this );
				case Token.Bool: return new BoolToken( this );
				case Token.Int: return new IntToken( this );
				case Token.Number: return new NumberToken( this );
				case Token.Func:
				{
					FunctionOperator token = new FunctionOperator( this, false );
					// Only function and reference tokens keep the class read from their id.
					token.TokenClass = tokenClass;
					return token;
				}
				case Token.FuncVar:
				{
					FunctionOperator token = new FunctionOperator( this, true );
					token.TokenClass = tokenClass;
					return token;
				}
				case Token.Ref:
				{
					RefToken token = new RefToken( this );
					token.TokenClass = tokenClass;
					return token;
				}
				case Token.Area:
				{
					AreaToken token = new AreaToken( this );
					token.TokenClass = tokenClass;
					return token;
				}
				default:
					throw new NotSupportedException( "Formula token 0x" + id.ToString( "X2" ) );
			}
		}

		/// <summary>
		/// Writes the tokens, with their size first when <paramref name="writeLength"/> is set, and
		/// returns the size of the tokens.
		/// </summary>
		internal int Save( WorkbookSerializationManager manager, BiffRecordStream stream, bool writeLength, bool isForExternalNamedReference )
		{
			// When the length is written, a zero placeholder goes first and is patched after the
			// tokens, because their size is known only once they are written.
			long lengthPosition = stream.Position;
			if ( writeLength )
				stream.Write( (ushort)0 );

			long start = stream.Position;
			foreach ( FormulaToken token in this.postfixTokenList )
			{
				// Each token records where its id starts in the stream before its id and data are
				// written.
				token.PositionInRecordStream = stream.Position;
				stream.Write( token.TokenId );
				token.Save( manager, stream, isForExternalNamedReference );
			}

			// The returned size excludes the two-byte length prefix.
			int length = (int)( stream.Position - start );
			if ( writeLength )
			{
				long end = stream.Position;
				stream.Position = lengthPosition;
				stream.Write( (ushort)length );
				// The position goes back to the end of the tokens so later writes follow them.
				stream.Position = end;
			}
			return length;
		}

		#endregion // Load / Save

		#region ToString

		/// <summary>Gets the formula text in A1 notation, starting with '='.</summary>
		public override string ToString()
		{
			return this.ToString( CellReferenceMode.A1 );
		}

		/// <summary>Gets the formula text, starting with '='.</summary>
		public string ToString( CellReferenceMode cellReferenceMode )
		{
			// Rebuilds infix text on a string stack: operands push text and operators pop what
			// they consume, so A1, B1, Add, Paren becomes "(A1+B1)" and the result "=(A1+B1)".
			Stack<string> operands = new Stack<string>();
			string pendingSpace = string.Empty;

			foreach ( FormulaToken token in this.postfixTokenList )
			{
				if ( token is AttrSpaceToken )
				{
					// Space attributes are collected and prefixed to the next operand only; spaces
					// met before an operator or function carry over to the next operand.
					pendingSpace += token.ToString( null, cellReferenceMode );
					continue;
				}

				if ( token is AttrSumToken )
				{
					operands.Push( "SUM(" + operands.Pop() + ")" );
					continue;
				}

				if ( token is AttrTokenBase )
					continue;

				if ( token is ParenToken )
				{
					operands.Push( "(" + operands.Pop() + ")" );
					continue;
				}

				FunctionOperator function = token as FunctionOperator;
				if ( function != null )
				{
					string[] arguments = new string[ function.ArgumentCount ];
					// Arguments are popped last first and stored backwards so they join in written
					// order.
					for ( int i = arguments.Length - 1; i >= 0; i-- )
						arguments[ i ] = operands.Pop();

					operands.Push( function.ToString( null, cellReferenceMode ) + "(" + string.Join( ",", arguments ) + ")" );
					continue;
				}

				OperatorToken operatorToken = token as OperatorToken;
				if ( operatorToken != null )
				{
					if ( operatorToken.ArgumentCount == 1 )
					{
						string operand = operands.Pop();
						string text = operatorToken.ToString( null, cellReferenceMode );
						// Percent follows its operand; unary plus and minus precede it.
						operands.Push( token.Token == Token.Percent ? operand + text : text + operand );
					}
					else
					{
						// The right operand is on top of the stack, so it is popped before the
						// left one.
						string right = operands.Pop();
						string left = operands.Pop();
						operands.Push( left + operatorToken.ToString( null, cellReferenceMode ) + right );
					}
					continue;
				}

				operands.Push( pendingSpace + token.ToString( null, cellReferenceMode ) );
				pendingSpace = string.Empty;
			}

			// With no tokens the result is just "=".
			return "=" + ( operands.Count > 0 ? operands.Pop() : string.Empty );
		}

		#endregion // ToString
	}

	#endregion // Formula
}
