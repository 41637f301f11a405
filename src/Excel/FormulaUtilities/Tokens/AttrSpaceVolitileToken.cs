/*
 * Variant of the space attribute that also flags its formula as volatile; it loads, saves and
 * renders exactly like AttrSpaceToken and changes only the reported attribute type and the
 * Volitile flag.
 */
using System;
using Infragistics.Excel.Serialization;

namespace Infragistics.Excel.FormulaUtilities.Tokens
{
	/* This class represents the attrSpaceVolatile formula token with id 0x1C */
	internal class AttrSpaceVolitileToken : AttrSpaceToken
	{
	    #region Constructors

	    public AttrSpaceVolitileToken(Formula formula) : base(formula)
	    {
	    }

        /// <summary>
        /// Copies the count and kind from an existing space token, which is how Clone duplicates
        /// this one.
        /// </summary>
        public AttrSpaceVolitileToken(Formula formula, AttrSpaceToken spaceToken) : base(formula, spaceToken.NumberOfWhitespaceChars, spaceToken.WhitespaceType)
        {
        }

	    #endregion // Constructors

		#region Base Class Overrides

		#region Clone

		public override FormulaToken Clone(Formula newOwningFormula)
		{
			return new AttrSpaceVolitileToken(newOwningFormula, this);
		}

		#endregion //Clone

		#endregion //Base Class Overrides

		#region Properties

		#region Public

		public override AttrType Type
		{
			get { return AttrType.SpaceVolatile; }
		}

		public override bool Volitile
		{
			get { return true; }
		}

		#endregion	//Public

		#endregion	//Properties
	}
}
