/*
 * A typed list of Target objects that adds no members to List.
 */
using System.Collections.Generic;

namespace Infragistics.Documents.Report.Text.Blocks
{
	internal class TargetCollection : List<Target>
	{
		public TargetCollection()
		{}
	}
}
