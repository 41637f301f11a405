/*
 * Typed list of Item entries with only a parameterless constructor.
 */
using System.Collections.Generic;


namespace Infragistics.Documents.Report.TOC
{
	class ItemCollection : List<Item>
	{
		public ItemCollection()
		{
		}
	}
}
