/*
 * Holds a number format's code and id; until they are set, the code is empty and the id is -1.
 */
namespace Infragistics.Excel.Serialization.Excel2007
{
	internal class NumberFormatInfo
	{
		string formatCode = string.Empty;
		int numFmtId = -1;

		#region Properties

		#region Public Properties

		#region FormatCode

		public string FormatCode
		{
			get { return this.formatCode; }
			set { this.formatCode = value; }
		}

		#endregion FormatCode

		#region NumberFormatId

		public int NumberFormatId
		{
			get { return this.numFmtId; }
			set { this.numFmtId = value; }
		}

		#endregion NumberFormatId

		#endregion Public Properties

		#endregion Properties
	}
}
