/*
 * An ordered list of index levels, with no behavior beyond List itself.
 */
using System;
using System.Collections.Generic;

namespace Infragistics.Documents.Report.Index
{
	internal class IndexLevelCollection : List<IndexLevel>
	{
	}
}
