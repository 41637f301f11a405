/*
 * A typed list of ReportTarget objects that adds no members to List.
 */
using System.Collections.Generic;

namespace Infragistics.Documents.Report.Targets
{
	internal class ReportTargetCollection : List<ReportTarget>
	{
		public ReportTargetCollection()
		{}
	}
}
