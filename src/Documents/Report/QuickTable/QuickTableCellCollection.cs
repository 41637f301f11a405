using System.Collections.Generic;

namespace Infragistics.Documents.Report.QuickTable
{
	/// <summary>
	/// Represents a strongly typed collection of <see cref="QuickTableCell"/> objects.
	/// </summary>
	internal class QuickTableCellCollection : List<QuickTableCell>
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="QuickTableCellCollection"/> class.
		/// </summary>
		public QuickTableCellCollection()
		{ 
		}
	}
}
