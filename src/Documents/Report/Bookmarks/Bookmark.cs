/*
 * Builds a tree of bookmarks in which each node keeps its parent, a level and a Text element, and
 * owns a list of children created through AddBookmark. GetTitle turns a node's Text into a plain
 * string, preferring an explicit caption and otherwise flattening the text's atoms.
 */
using System.Collections.Generic;
using Infragistics.Documents.Report.Text;
using Infragistics.Documents.Utils;
using Infragistics.Documents.Report.Text.Atoms;
using Infragistics.Documents.Report;

namespace Infragistics.Documents.Report.Bookmarks
{
    #region Class: Bookmark

    internal class Bookmark
    {
        #region Declarations

        private Bookmark _parent;

        private BookmarkLevel _level;

        private Infragistics.Documents.Report.Text.Text _text;

        BookmarkCollection _content;

        #endregion


        #region Constructors

        public Bookmark()
        {
            _content = new BookmarkCollection();
        }

        /// <summary>
        /// Parent, level and text are fixed here and exposed read-only; the parameterless
        /// constructor leaves all three null and only creates the child list.
        /// </summary>
        public Bookmark(Bookmark parent, BookmarkLevel level, Infragistics.Documents.Report.Text.Text text)
            : this()
        {
            _parent = parent;
            _level = level;
            _text = text;
        }

        #endregion


        #region Properties

        public BookmarkCollection Content
        {
            get
            {
                return _content;
            }
        }

        public BookmarkLevel Level
        {
            get { return _level; }
        }

        public Bookmark Parent
        {
            get { return _parent; }
        }

        public Infragistics.Documents.Report.Text.Text Text
        {
            get
            {
                return _text;
            }
        }

        #endregion


        /// <summary>
        /// Creates the child with this node as its parent and appends it, so children keep
        /// insertion order; the new node is returned so callers can nest further.
        /// </summary>
        public Bookmark AddBookmark(BookmarkLevel level, Infragistics.Documents.Report.Text.Text text)
        {
            Bookmark bookmark = new Bookmark(this, level, text);
            _content.Add(bookmark);

            return bookmark;
        }

        /// <summary>
        /// Returns Caption whenever it is not null; otherwise builds the title from the atoms, one
        /// output character per atom except targets.
        /// </summary>
        public string GetTitle()
        {
            if (_text.Caption != null)
            {
                return _text.Caption;
            }

            CharBuffer strb = new CharBuffer();

            foreach (Atom atom in _text.Atoms)
            {
                switch (atom.Type)
                {
                    case AtomType.Char:
                        char ch = ((Char)atom).Value;

                        // Newlines and tabs become spaces so the title stays on one line; for
                        // example the atoms A, newline, B yield "A B".
                        if (ch == '\n' || ch == '\t')
                        {
                            ch = ' ';
                        }

                        strb.Add(ch);
                        break;

                    // Target atoms add nothing to the title.
                    case AtomType.Target:
                        // do nothing
                        break;

                    // Every other atom type becomes a single space, which keeps words apart.
                    default:
                        strb.Add(' ');
                        break;
                }
            }

            return strb.ToString();
        }
    }

    #endregion


    #region Class: BookmarkCollection

    /// <summary>
    /// A plain List&lt;Bookmark&gt;; Bookmark uses it to hold its children in insertion order.
    /// </summary>
    internal class BookmarkCollection : List<Bookmark>
    {
        #region Constructors

        public BookmarkCollection()
            : base()
        {
        }

        #endregion
    }

    #endregion
}
