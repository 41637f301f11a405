using System;
using System.Collections.Generic;

namespace Infragistics.Documents.XPS
{
	/// <summary>
	/// A named place on a page that links and outline entries point at.
	/// </summary>
	internal class Target
	{
		private int _index;
		private float _x;
		private float _y;

		public Target(int index, float x, float y)
		{
			_index = index;
			_x = x;
			_y = y;
		}

		public float X
		{
			get { return _x; }
		}

		public float Y
		{
			get { return _y; }
		}

		public string ResourceName()
		{
			return "Target" + _index.ToString();
		}

		internal class HashKey
		{
			private XpsPage _page;
			private float _x;
			private float _y;

			public HashKey(XpsPage page, float x, float y)
			{
				_page = page;
				_x = x;
				_y = y;
			}

			public override bool Equals(object obj)
			{
				HashKey key = obj as HashKey;
				return key != null && key._page == _page && key._x == _x && key._y == _y;
			}

			public override int GetHashCode()
			{
				return _page.GetHashCode() ^ _x.GetHashCode() ^ (_y.GetHashCode() << 1);
			}
		}
	}

	internal class TargetCollection : List<Target>
	{
	}

	/// <summary>
	/// Where a clicked link leads, as the NavigateUri of the link's path.
	/// </summary>
	internal abstract class Action
	{
		public abstract string NavigateUri { get; }
	}

	/// <summary>
	/// Opens an address outside the document.
	/// </summary>
	internal class URIAction : Action
	{
		private string _reference;

		public URIAction(string reference)
		{
			_reference = reference;
		}

		public override string NavigateUri
		{
			get { return _reference; }
		}
	}

	/// <summary>
	/// Goes to a target in the document (pages link through the fixed document).
	/// </summary>
	internal class GotoAction : Action
	{
		private Target _target;

		public GotoAction(Target target)
		{
			_target = target;
		}

		public override string NavigateUri
		{
			get { return "../FixedDocument.fdoc#" + _target.ResourceName(); }
		}
	}

	/// <summary>
	/// One entry of the document outline; the root holds the top-level entries.
	/// </summary>
	internal class Bookmark : IBookmark
	{
		private XpsDocument _document;
		private string _title;
		private Target _target;
		private BookmarkCollection _content;

		public Bookmark(XpsDocument document)
		{
			_document = document;
			_content = new BookmarkCollection();
		}

		private Bookmark(XpsDocument document, string title, Target target)
			: this(document)
		{
			_title = title;
			_target = target;
		}

		public BookmarkCollection Content
		{
			get { return _content; }
		}

		public Target Target
		{
			get { return _target; }
		}

		public string Title
		{
			get { return _title; }
		}

		public IBookmark AddBookmark(int pageIndex, float x, float y, string title)
		{
			if (title == null)
				throw new ArgumentNullException("title");
			XpsPage page = _document.Pages[pageIndex];
			Bookmark bookmark = new Bookmark(_document, title, page.GetTarget(x, y));
			_content.Add(bookmark);
			return bookmark;
		}
	}

	internal class BookmarkCollection : List<Bookmark>
	{
	}
}
