/*
 * A plain ordered list of SectionHeader objects that adds no members of its own.
 */
#region Using clauses

using System.Collections.Generic;

#endregion

namespace Infragistics.Documents.Report.Section
{
	internal class SectionHeaderCollection : List<SectionHeader>
	{
	}
}
