/*
 * A plain list of grid cells with no added behavior.
 */
using System.Collections.Generic;

namespace Infragistics.Documents.Report.Grid
{
	internal class GridCellCollection : List<GridCell>
	{
		public GridCellCollection()
		{
		}
	}
}
