/*
 * Keeps bookmark levels in insertion order as a plain list, with no extra behaviour.
 */
using System.Collections.Generic;

namespace Infragistics.Documents.Report.Bookmarks
{
	internal class BookmarkLevelCollection : List<BookmarkLevel>
	{
		#region Constructor

		public BookmarkLevelCollection()
			: base()
		{
		}

		#endregion // Constructor
	}
}
