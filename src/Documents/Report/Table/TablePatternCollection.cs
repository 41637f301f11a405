/*
 * A typed list of TablePattern objects that adds no members to List.
 */
using System.Collections.Generic;

namespace Infragistics.Documents.Report.Table
{
	internal class TablePatternCollection : List<TablePattern>
	{
		public TablePatternCollection()
		{}
	}
}
