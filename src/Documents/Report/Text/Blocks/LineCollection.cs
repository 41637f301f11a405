/*
 * Typed list of Line blocks, adding no behaviour.
 */
using System.Collections.Generic;


namespace Infragistics.Documents.Report.Text.Blocks
{
	#region LineCollection Class

	internal class LineCollection : List<Line>
	{
	} 

	#endregion LineCollection Class
}
