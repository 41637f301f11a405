/*
 * Stores one bookmark level's opened flag, which is set at construction or changed later through
 * Opened.
 */
using Infragistics.Documents.Report.Text;

namespace Infragistics.Documents.Report.Bookmarks
{
	internal class BookmarkLevel : IBookmarkLevel
	{
		#region Member Variables

		/// <summary>
		/// This stays false unless it is set by the flag constructor or the Opened setter.
		/// </summary>
		private bool _opened;

		#endregion // Member Variables

		#region Constructor

		public BookmarkLevel()
		{
		}

		public BookmarkLevel(bool opened)
		{
			_opened = opened;
		}
		
		#endregion // Constructor

		#region Methods

		public bool Opened
		{
			get { return _opened; }
			set { _opened = value; }
		}

		#endregion // Methods
	}
}
