/*
 * Keeps the spaces or line breaks a formula had between tokens, so they survive a load, save or
 * clone. Load reads the kind byte and then the count byte, SaveAttr writes them back in that same
 * order, and ToString turns them into the matching run of characters when the formula is rendered
 * as text.
 */
using System;
using Infragistics.Excel.Serialization;

namespace Infragistics.Excel.FormulaUtilities.Tokens
{
	/* This class represents the attrSpace formula token with id 0x19, 0x39, 0x59, 0x79 */
	internal class AttrSpaceToken : AttrTokenBase
	{
	    #region Private Variables

        /// <summary>
        /// How many characters to emit; being a byte, the count is at most 255.
        /// </summary>
        private byte numberOfWhitespaceChars;
        private WhitespaceType whitespaceType;

	    #endregion // Private Variables

        #region Constructors

	    public AttrSpaceToken(Formula formula) : base(formula)
	    {
	    }

	    /// <summary>
	    /// Used by Clone and by the volatile subclass to carry both values over without rereading
	    /// the stream.
	    /// </summary>
	    public AttrSpaceToken(Formula formula, byte numberOfWhitespaceChars, WhitespaceType whitespaceType) : this(formula)
	    {
	        this.numberOfWhitespaceChars = numberOfWhitespaceChars;
	        this.whitespaceType = whitespaceType;
	    }

	    #endregion // Constructors

		#region Base Class Overrides

		#region Clone

		public override FormulaToken Clone(Formula newOwningFormula)
		{
			return new AttrSpaceToken(newOwningFormula, this.numberOfWhitespaceChars, this.whitespaceType);
		}

		#endregion //Clone

		#region Load

		public override void Load(WorkbookSerializationManager manager, BiffRecordStream stream, bool isForExternalNamedReference)
		{
            // The kind comes first in the stream and is cast without a range check, so an unknown
            // byte still loads and falls to the default case in ToString.
            this.whitespaceType = (WhitespaceType)(byte)stream.ReadByte();
            this.numberOfWhitespaceChars = (byte)stream.ReadByte();
		}

		#endregion	//Load

		#region GetSize

		public override byte GetSize(BiffRecordStream stream, bool isForExternalNamedReference)
		{
			// The last two of the four bytes are the kind and count bytes written by SaveAttr.
			return 1 + 1 + 2; // 16bit length
		}

		#endregion	//GetSize

		#region SaveAttr

		protected override void SaveAttr(BiffRecordStream stream, bool isForExternalNamedReference)
		{
 		    stream.Write((byte)this.whitespaceType);
            stream.Write(this.numberOfWhitespaceChars);
		}

		#endregion //SaveAttr

        #region ToString

        public override string ToString(IWorksheetCell sourceCell, CellReferenceMode cellReferenceMode)
        {
            // Space kinds give that many spaces; for example, SpacesBeforeNextToken with a count
            // of 3 gives three spaces. Line-break kinds and any other value give that many newline
            // characters, and a count of 0 gives an empty string.
            switch (this.whitespaceType)
            {
                case WhitespaceType.SpacesBeforeClosingParens:
                case WhitespaceType.SpacesBeforeNextToken:
                case WhitespaceType.SpacesBeforeOpeningParens:
                case WhitespaceType.SpacesFollowEqualitySign:
                    return new string(' ', this.numberOfWhitespaceChars);

                case WhitespaceType.CarriageReturnsBeforeClosingParens:
                case WhitespaceType.CarriageReturnsBeforeNextToken:
                case WhitespaceType.CarriageReturnsBeforeOpeningParens:
                default:
                    return new string('\n', this.numberOfWhitespaceChars);
            }
        }

        #endregion // ToString

		#endregion //Base Class Overrides

		#region Properties

		#region Public

		public override AttrType Type
		{
			get { return AttrType.Space; }
		}

        public WhitespaceType WhitespaceType
        {
            get { return this.whitespaceType; }
        }

        public byte NumberOfWhitespaceChars
        {
            get { return this.numberOfWhitespaceChars; }
        }

		#endregion	//Public

		#endregion	//Properties
	}
}
