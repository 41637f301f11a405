/*
 * Builds the document outline as a tree of nodes, each holding a list of children, a destination,
 * a title and an open flag. AddBookmark creates a child that points at a page position and
 * registers it with the document so it is written as its own object. Write emits one outline
 * dictionary per node. The node without a parent becomes the Outlines root. Every other node links
 * to its parent, its first and last child, its previous and next sibling (found by its position in
 * the parent's list) and a signed count of descendants.
 */
using System;
using System.Collections.Generic;

using Infragistics.Documents.PDF.Atoms;

namespace Infragistics.Documents.PDF
{
	#region Bookmark class

	internal class Bookmark : Object, IBookmark
	{
		/// <summary>
		/// Null only for the root node; Write uses this to choose between the root dictionary and
		/// an item dictionary, and to find the sibling links.
		/// </summary>
		private Bookmark						_parent;
		private BookmarkCollection				_content;
		private Destination						_destination;
		private string							_title;
		private bool							_opened;

		/// <summary>
		/// Constructor.
		/// </summary>
		public Bookmark()
		{
			_content = new BookmarkCollection();
		}

		/// <summary>
		/// Constructor.
		/// </summary>
		public Bookmark(Bookmark parent, Destination destination, string title, bool opened) : this()
		{
			_parent = parent;
			_destination = destination;
			_title = title;
			_opened = opened;
		}

		private BookmarkCollection Content
		{
			get { return _content; }
		}

		/// <summary>
		/// Counts the visible entries under this node: a child that is closed or has no children
		/// adds 1, while an opened child with children adds its own Count instead. Example: child A
		/// (closed, three kids) and child B (opened, two leaf kids) give 1 + 2 = 3, or -3 when this
		/// node itself is closed.
		/// </summary>
		private int Count
		{
			get
			{
				int sum = 0;
				int n = _content.Count;

				for (int i = 0; i < n; i = i + 1)
				{
					Bookmark item = _content[i];

					if (!item.Opened || item.Content.Count == 0)
						sum = sum + 1;
					else
						sum = sum + item.Count;
				}

				// Flips the sign in closed mode
				if (!_opened)
					sum = -sum;

				return sum;
			}
		}

		private bool Opened
		{
			get { return _opened; }
		}

		public IBookmark AddBookmark(int pageIndex, float x, float y, string title, bool opened)
		{
			if (title == null)
				throw new ArgumentNullException("title");

			PdfPage page = _document.Pages[pageIndex];
			// y is flipped against the page height, so on a page 792 high y = 100 is stored as
			// 692. The new node goes into this node's list for the tree links and into the
			// document so it receives an object id.
			Bookmark bookmark = new Bookmark(this, new Destination(page, x, (page.Height - y)), title, opened);
			_content.Add(bookmark);
			_document.Add(bookmark);

			return bookmark;
		}

		/// <see cref="Object.Write(Writer)"></see>
		public override void Write(Writer writer)
		{
			// Object ID
			writer.Write(_id);
			writer.Write(" 0 obj");
			writer.Write(Tokens.LineFeed);

			// Dictionary
			Infragistics.Documents.PDF.Atoms.Dictionary dictionary = new Infragistics.Documents.PDF.Atoms.Dictionary();
			dictionary.WrapBound = 1;

			if (_parent == null)
			{
				dictionary.Add(new Infragistics.Documents.PDF.Atoms.Name("Type"), new Infragistics.Documents.PDF.Atoms.Name("Outlines"));
			}
			else
			{
				dictionary.Add(new Infragistics.Documents.PDF.Atoms.Name("Parent"), new Infragistics.Documents.PDF.Atoms.Reference(_parent));

				if (_title != null)
					dictionary.Add(new Infragistics.Documents.PDF.Atoms.Name("Title"), new Atoms.String(_title));

				if (_destination != null)
					dictionary.Add(new Infragistics.Documents.PDF.Atoms.Name("Dest"), _destination);
			}

			int count = _content.Count;

			if (count > 0)
			{
				dictionary.Add(new Infragistics.Documents.PDF.Atoms.Name("First"), new Infragistics.Documents.PDF.Atoms.Reference(_content[0]));
				dictionary.Add(new Infragistics.Documents.PDF.Atoms.Name("Last"), new Infragistics.Documents.PDF.Atoms.Reference(_content[count - 1]));
			}

			int descendants = Count;

			if (_parent != null)
			{
				count = _parent.Content.Count;
				// IndexOf gives -1 when this node is not in its parent's list, and then no Prev or
				// Next link is written.
				int index = _parent.Content.IndexOf(this);

				if (index != -1)
				{
					if (index > 0)
						dictionary.Add(new Infragistics.Documents.PDF.Atoms.Name("Prev"), new Infragistics.Documents.PDF.Atoms.Reference(_parent.Content[index - 1]));

					if (index < count - 1)
						dictionary.Add(new Infragistics.Documents.PDF.Atoms.Name("Next"), new Infragistics.Documents.PDF.Atoms.Reference(_parent.Content[index + 1]));
				}

				// Non-root items keep the sign, so a closed item writes a negative Count; a zero
				// count is left out.
				if (descendants != 0)
					dictionary.Add(new Infragistics.Documents.PDF.Atoms.Name("Count"), new Infragistics.Documents.PDF.Atoms.Integer(descendants));
			}
			else
			{
				// Only root items can be closed
				if (descendants < 0)
					descendants = -descendants;

				if (descendants != 0)
					dictionary.Add(new Infragistics.Documents.PDF.Atoms.Name("Count"), new Infragistics.Documents.PDF.Atoms.Integer(descendants));
			}

			dictionary.Write(writer);
			writer.Write(Tokens.LineFeed);
			writer.Write("endobj");
			writer.Write(Tokens.LineFeed);
		}
	}

	#endregion Bookmark class
}
