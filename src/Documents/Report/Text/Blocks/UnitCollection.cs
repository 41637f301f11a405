/*
 * Typed list of Unit items, adding no behaviour.
 */
using System.Collections.Generic;


namespace Infragistics.Documents.Report.Text.Blocks
{
	#region UnitCollection Class

	internal class UnitCollection : List<Unit>
	{
	} 

	#endregion UnitCollection Class
}
