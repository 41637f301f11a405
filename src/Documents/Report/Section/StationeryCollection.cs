/*
 * List of stationery items, indexed by page index when pages are built.
 */
using System.Collections.Generic;

namespace Infragistics.Documents.Report.Section
{
	class StationeryCollection : List<Stationery>
	{
	}
}
