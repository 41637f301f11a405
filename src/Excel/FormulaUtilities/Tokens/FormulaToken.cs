using System;
using Infragistics.Excel.Serialization;
using Infragistics.Excel.Serialization.BIFF8;

namespace Infragistics.Excel.FormulaUtilities.Tokens
{
	#region Enums

	/// <summary>
	/// The token identifiers of the BIFF8 formula format. Tokens whose identifier depends on their
	/// class carry the reference-class identifier here.
	/// </summary>
	internal enum Token : byte
	{
		Exp = 0x01,
		Tbl = 0x02,
		Add = 0x03,
		Sub = 0x04,
		Mul = 0x05,
		Div = 0x06,
		Power = 0x07,
		Concat = 0x08,
		LT = 0x09,
		LE = 0x0A,
		EQ = 0x0B,
		GE = 0x0C,
		GT = 0x0D,
		NE = 0x0E,
		Isect = 0x0F,
		Union = 0x10,
		Range = 0x11,
		Uplus = 0x12,
		Uminus = 0x13,
		Percent = 0x14,
		Paren = 0x15,
		MissArg = 0x16,
		Str = 0x17,
		Attr = 0x19,
		Err = 0x1C,
		Bool = 0x1D,
		Int = 0x1E,
		Number = 0x1F,
		Array = 0x20,
		Func = 0x21,
		FuncVar = 0x22,
		Name = 0x23,
		Ref = 0x24,
		Area = 0x25,
		RefErr = 0x2A,
		AreaErr = 0x2B,
		Ref3d = 0x3A,
		Area3d = 0x3B,
	}

	/// <summary>
	/// The class of a token: whether it gives a reference, a value or an array.
	/// </summary>
	internal enum TokenClass
	{
		Control = 0,
		Reference = 1,
		Value = 2,
		Array = 3,
	}

	/// <summary>
	/// The kinds of attribute (tAttr) tokens.
	/// </summary>
	internal enum AttrType : byte
	{
		Volatile = 0x01,
		If = 0x02,
		Choose = 0x04,
		Skip = 0x08,
		Sum = 0x10,
		Assign = 0x20,
		Space = 0x40,
		SpaceVolatile = 0x41,
	}

	/// <summary>
	/// The kinds of whitespace an attrSpace token stands for.
	/// </summary>
	internal enum WhitespaceType : byte
	{
		SpacesBeforeNextToken = 0x00,
		CarriageReturnsBeforeNextToken = 0x01,
		SpacesBeforeOpeningParens = 0x02,
		CarriageReturnsBeforeOpeningParens = 0x03,
		SpacesBeforeClosingParens = 0x04,
		CarriageReturnsBeforeClosingParens = 0x05,
		SpacesFollowEqualitySign = 0x06,
	}

	#endregion // Enums

	#region FormulaToken

	/// <summary>
	/// One token of a formula, in the postfix order of the file format.
	/// </summary>
	internal abstract class FormulaToken
	{
		private Formula formula;
		private TokenClass tokenClass;
		private long positionInRecordStream;

		protected FormulaToken( Formula formula, TokenClass tokenClass )
		{
			this.formula = formula;
			this.tokenClass = tokenClass;
		}

		public abstract FormulaToken Clone( Formula newOwningFormula );

		/// <summary>Reads the token's data; its identifier byte has been read.</summary>
		public virtual void Load( WorkbookSerializationManager manager, BiffRecordStream stream, bool isForExternalNamedReference )
		{
		}

		/// <summary>Gets the size of the token with its identifier byte.</summary>
		public abstract byte GetSize( BiffRecordStream stream, bool isForExternalNamedReference );

		/// <summary>Writes the token's data; its identifier byte has been written.</summary>
		public virtual void Save( WorkbookSerializationManager manager, BiffRecordStream stream, bool isForExternalNamedReference )
		{
		}

		/// <summary>Gets the value an operand stands for in a calculation.</summary>
		public virtual object GetCalcValue( Workbook workbook, IWorksheetCell formulaOwner )
		{
			return null;
		}

		public virtual TokenClass GetExpectedParameterClass( int index )
		{
			return TokenClass.Value;
		}

		/// <summary>Gets a copy for a cell at the given offset from the cell the formula was written for.</summary>
		public virtual FormulaToken GetOffsetToken( Formula newOwningFormula, int rowOffset, int columnOffset )
		{
			return this.Clone( newOwningFormula );
		}

		public abstract string ToString( IWorksheetCell sourceCell, CellReferenceMode cellReferenceMode );

		public override string ToString()
		{
			return this.ToString( null, CellReferenceMode.A1 );
		}

		public Formula Formula
		{
			get { return this.formula; }
		}

		public long PositionInRecordStream
		{
			get { return this.positionInRecordStream; }
			set { this.positionInRecordStream = value; }
		}

		public abstract Token Token { get; }

		public virtual TokenClass TokenClass
		{
			get { return this.tokenClass; }
			set { this.tokenClass = value; }
		}

		/// <summary>Gets the identifier byte: class-dependent tokens add their class to the base identifier.</summary>
		public byte TokenId
		{
			get
			{
				byte id = (byte)this.Token;
				if ( id < 0x20 )
					return id;

				int tokenClass = (int)this.TokenClass;
				if ( tokenClass == 0 )
					tokenClass = (int)TokenClass.Reference;

				return (byte)( ( id & 0x1F ) | ( tokenClass << 5 ) );
			}
		}

		public virtual bool Volitile
		{
			get { return false; }
		}
	}

	#endregion // FormulaToken

	#region OperandToken

	/// <summary>
	/// A token that puts a value on the stack: a constant or a reference.
	/// </summary>
	internal abstract class OperandToken : FormulaToken
	{
		protected OperandToken( Formula formula, TokenClass tokenClass )
			: base( formula, tokenClass )
		{
		}
	}

	#endregion // OperandToken

	#region OperatorToken

	/// <summary>
	/// A token that takes values off the stack and puts its result on it.
	/// </summary>
	internal abstract class OperatorToken : FormulaToken
	{
		protected OperatorToken( Formula formula, TokenClass tokenClass )
			: base( formula, tokenClass )
		{
		}

		/// <summary>Gets the number of operands.</summary>
		public virtual int ArgumentCount
		{
			get { return 2; }
		}

		/// <summary>Gets the precedence; a lower number binds tighter.</summary>
		public abstract int Precedence { get; }

		public override byte GetSize( BiffRecordStream stream, bool isForExternalNamedReference )
		{
			return 1;
		}
	}

	#endregion // OperatorToken

	#region AttrTokenBase

	/// <summary>
	/// An attribute token (tAttr): control information such as whitespace, IF jumps or the SUM shortcut.
	/// </summary>
	internal abstract class AttrTokenBase : FormulaToken
	{
		protected AttrTokenBase( Formula formula )
			: base( formula, TokenClass.Control )
		{
		}

		public override void Save( WorkbookSerializationManager manager, BiffRecordStream stream, bool isForExternalNamedReference )
		{
			stream.Write( (byte)this.Type );
			this.SaveAttr( stream, isForExternalNamedReference );
		}

		protected virtual void SaveAttr( BiffRecordStream stream, bool isForExternalNamedReference )
		{
		}

		public override string ToString( IWorksheetCell sourceCell, CellReferenceMode cellReferenceMode )
		{
			return string.Empty;
		}

		public override Token Token
		{
			get { return Token.Attr; }
		}

		public abstract AttrType Type { get; }
	}

	#endregion // AttrTokenBase
}
