/*
 * Plain ordered list of outline nodes; its first and last entries become a node's First and Last
 * links.
 */
using System.Collections.Generic;

namespace Infragistics.Documents.PDF
{
	#region BookmarkCollection class

	internal class BookmarkCollection : System.Collections.Generic.List<Bookmark>
	{
		/// <summary>
		/// Constructor.
		/// </summary>
		public BookmarkCollection()
		{
		}
	}

	#endregion BookmarkCollection class
}
