/*
 * A plain list of Range objects; Decoration.InRange shows a decoration on every page when this
 * list is empty.
 */
#region Using clauses

using System;
using System.Collections.Generic;

#endregion

namespace Infragistics.Documents.Report.Section
{
	internal class RangeCollection : List<Range>
	{
	}
}
