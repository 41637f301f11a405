/*
 * Holds an ordered list of bookmark levels and a settable root bookmark; AddLevel appends each new
 * level and returns it for further setup.
 */
using Infragistics.Documents.Report.Text;

namespace Infragistics.Documents.Report.Bookmarks
{
	internal class Bookmarks : IBookmarks
	{
		#region Member Variables

		private BookmarkLevelCollection _levels;
		private Bookmark _root;

		#endregion // Member Variables

		#region Constructor

		public Bookmarks()
		{
			// The list is created up front, so Levels is never null and AddLevel can append
			// straight away.
			_levels = new BookmarkLevelCollection();
		}

		#endregion // Constructor

		#region Methods

		public BookmarkLevelCollection Levels
		{
			get { return _levels; }
		}

		/// <summary>
		/// This is null until a caller assigns it.
		/// </summary>
		public Bookmark Root
		{
			set { _root = value; }
			get { return _root; }
		}

		public IBookmarkLevel AddLevel()
		{
			BookmarkLevel level = new BookmarkLevel();
			_levels.Add(level);
			return level;
		}

		public IBookmarkLevel AddLevel(bool opened)
		{
			BookmarkLevel level = new BookmarkLevel(opened);
			_levels.Add(level);
			return level;
		}

		#endregion // Methods
	}
}
