/*
 * A typed list of Style objects that adds no members to List.
 */
using System.Collections.Generic;

namespace Infragistics.Documents.Report.Text
{
	internal class StyleCollection : List<Style>
	{
		public StyleCollection()
		{}
	}
}
