/*
 * A list of report Element objects that adds nothing beyond the inherited List<Element> behaviour.
 */
#region Using directives

using System.Collections.Generic;

#endregion Using directives

namespace Infragistics.Documents.Report
{
	internal class ElementCollection : List< Element >
	{
		#region Constructors

		public ElementCollection()
		{
		}
		#endregion Constructors
	}
}
