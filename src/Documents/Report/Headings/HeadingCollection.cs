/*
 * A typed list of Heading objects that adds no members to List.
 */
using System.Collections.Generic;

namespace Infragistics.Documents.Report.Headings
{
	internal class HeadingCollection : List<Heading>
	{
		public HeadingCollection()
		{}
	}
}
