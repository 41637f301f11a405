/*
 * A typed list of Composition objects that adds no members to List<Composition>.
 */
using System.Collections.Generic;

namespace Infragistics.Documents.Report.Projection
{
	internal class CompositionCollection : List<Composition>
	{
	}
}
