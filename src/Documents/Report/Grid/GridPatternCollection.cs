/*
 * A plain list of GridPattern items that adds no members of its own.
 */
using System.Collections.Generic;

namespace Infragistics.Documents.Report.Grid
{
	internal class GridPatternCollection : List<GridPattern>
	{
		#region Constructors
		
		public GridPatternCollection()
		{
		}

		#endregion Constructors
	}
}
