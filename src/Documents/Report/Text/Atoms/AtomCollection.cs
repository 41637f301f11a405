/*
 * Typed list of Atom items, adding nothing to List behaviour.
 */
using System.Collections.Generic;


namespace Infragistics.Documents.Report.Text.Atoms
{
	#region AtomCollection Class

	internal class AtomCollection : List<Atom>
	{
	} 

	#endregion AtomCollection Class
}
