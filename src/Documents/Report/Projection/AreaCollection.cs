/*
 * A typed list of Area objects that adds no members to List<Area>.
 */
using System.Collections.Generic;

namespace Infragistics.Documents.Report.Projection
{
	internal class AreaCollection : List<Area>
	{
	}
}
