/*
 * A typed list of Tab objects that adds no members to List.
 */
using System.Collections.Generic;

namespace Infragistics.Documents.Report.Text
{
	internal class TabCollection : List<Tab>
	{
		public TabCollection()
		{}
	}
}
