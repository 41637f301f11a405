/*
 * A typed list of TreePattern objects that adds no members to List.
 */
using System.Collections.Generic;

namespace Infragistics.Documents.Report.Tree
{
	internal class TreePatternCollection : List<TreePattern>
	{
		public TreePatternCollection()
		{}
	}
}
