/*
 * A plain list of FlowPattern items that adds no members of its own.
 */
using System.Collections.Generic;

namespace Infragistics.Documents.Report.Flow
{
	internal class FlowPatternCollection : List<FlowPattern>
	{
		#region Constructors
		
		public FlowPatternCollection()
		{
		}

		#endregion Constructors
	}
}
