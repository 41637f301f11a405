/*
 * Holds two sheet-linked flags for a drawing object's client data, both defaulting to true.
 */
using Microsoft.VisualBasic;

namespace Infragistics.Excel.Serialization.Excel2007
{
	internal class ClientData
	{
		public const bool Default_fLocksWithSheet = true;
		public const bool Default_fPrintsWithSheet = true;
		public bool fLocksWithSheet = Default_fLocksWithSheet;
		public bool fPrintsWithSheet = Default_fPrintsWithSheet;
	}
}
