/*
 * Holds the attribute token that tells a reader how far to jump past later tokens in a saved
 * formula. Loading discards its two data bytes. Saving needs the target token registered through
 * SetSkipAfterToken, whose stream position and size give the 16-bit distance that SaveAttr writes.
 */
using Infragistics.Excel.Serialization;

namespace Infragistics.Excel.FormulaUtilities.Tokens
{
	/* This class represents the attrSkip formula token with id 0x19, 0x39, 0x59, 0x79 */
	internal class AttrSkipToken : AttrTokenBase
	{
		#region Private Variables

		/// <summary>
		/// Token whose end marks where the skip lands; SaveAttr reads it, so it must be set before
		/// the token is saved.
		/// </summary>
		private FormulaToken skipAfterToken;

		#endregion // Private Variables

		#region	Constructor

		public AttrSkipToken(Formula formula) : base(formula)
		{
		}

		#endregion //Constructor

		#region Base Class Overrides

		#region Clone

		public override FormulaToken Clone(Formula newOwningFormula)
		{
			return new AttrSkipToken(newOwningFormula);
		}

		#endregion //Clone

		#region Load

		public override void Load(WorkbookSerializationManager manager, BiffRecordStream stream, bool isForExternalNamedReference)
		{
			// read 2 unused bytes
            stream.ReadUInt16();
		}

		#endregion	//Load

		#region GetSize

		public override byte GetSize(BiffRecordStream stream, bool isForExternalNamedReference)
		{
			return 1 + 1 + 2; // 16bit length
		}

		#endregion	//GetSize

		#region SaveAttr

		protected override void SaveAttr(BiffRecordStream stream, bool isForExternalNamedReference)
		{
			// Write the difference between positions as required by the file specification
			stream.Write((ushort) (skipAfterToken.PositionInRecordStream + skipAfterToken.GetSize(stream, isForExternalNamedReference) - this.PositionInRecordStream - this.GetSize(stream, isForExternalNamedReference) - 1));
		}

		#endregion //SaveAttr

		#endregion //Base Class Overrides

		#region Methods

		#region Public

		public void SetSkipAfterToken(FormulaToken token)
		{
			skipAfterToken = token;
		}

		#endregion	//Public

		#endregion	//Methods

		#region Properties

		#region Public

		public override AttrType Type
		{
			get { return AttrType.Skip; }
		}

		#endregion	//Public

		#endregion	//Properties
	}
}
