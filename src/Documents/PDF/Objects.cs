/*
 * Builds the indirect objects of the document structure: the catalog, viewer preferences,
 * transparency states, link actions and annotations, and page thumbnails, plus the Destination
 * value that GoTo actions carry. Each object's Write emits "id 0 obj", one dictionary and
 * "endobj". Any Reference it writes stands for another object's number, so every referenced object
 * must have been added to the document before writing. ExtGState.HashKey lets equal opacity pairs
 * be looked up as one key, and Annot.TryMerge lets neighbouring link rectangles that share an
 * action become a single annotation.
 */
using System;
using System.Collections.Generic;
using Infragistics.Documents.PDF.Atoms;

namespace Infragistics.Documents.PDF
{
	/// <summary>
	/// The document catalog: page tree, outlines, viewer preferences, embedded files and the form
	/// holding a signature.
	/// </summary>
	internal class Catalog : Object
	{
		private PdfPageCollection _pages;
		private Bookmark _outlines;
		private ViewerPreferences _vp;
		private EmbeddedFiles _embeddedFiles;
		private AcroForm _acroForm;

		/// <summary>
		/// Write always references pages, outlines and viewer preferences, so all three must be
		/// objects of the document; the embedded files and form are optional and are set afterwards
		/// through their properties.
		/// </summary>
		public Catalog(PdfPageCollection pages, Bookmark outlines, ViewerPreferences vp)
		{
			_pages = pages;
			_outlines = outlines;
			_vp = vp;
		}

		public AcroForm AcroForm
		{
			get { return _acroForm; }
			set { _acroForm = value; }
		}

		public EmbeddedFiles EmbeddedFiles
		{
			get { return _embeddedFiles; }
			set { _embeddedFiles = value; }
		}

		public override void Write(Writer writer)
		{
			writer.Write(_id);
			writer.Write(" 0 obj");
			writer.Write(Tokens.LineFeed);

			Atoms.Dictionary dictionary = new Atoms.Dictionary();
			dictionary.WrapBound = 1;
			dictionary.Add(new Name("Type"), new Name("Catalog"));
			dictionary.Add(new Name("Pages"), new Reference(_pages));
			dictionary.Add(new Name("Outlines"), new Reference(_outlines));
			dictionary.Add(new Name("ViewerPreferences"), new Reference(_vp));
			// UseOutlines makes the viewer open with the bookmark panel shown; otherwise PageMode
			// is left out and the viewer's default applies.
			if (_document.DisplayMode == DisplayMode.Bookmarks)
				dictionary.Add(new Name("PageMode"), new Name("UseOutlines"));
			// EmbeddedFiles belongs in the catalog's Names dictionary, which is written only when
			// an EmbeddedFiles object was set.
			if (_embeddedFiles != null)
			{
				Atoms.Dictionary names = new Atoms.Dictionary();
				names.Add(new Name("EmbeddedFiles"), new Reference(_embeddedFiles));
				dictionary.Add(new Name("Names"), names);
			}
			if (_acroForm != null)
				dictionary.Add(new Name("AcroForm"), new Reference(_acroForm));

			dictionary.Write(writer);
			writer.Write(Tokens.LineFeed);
			writer.Write("endobj");
			writer.Write(Tokens.LineFeed);
		}
	}

	/// <summary>
	/// Viewer preferences dictionary; only the flags that are set are written.
	/// </summary>
	internal class ViewerPreferences : Object, IViewerPreferences
	{
		private bool _centerWindow;
		private bool _fitWindow;
		private bool _hideMenubar;
		private bool _hideToolbar;
		private bool _hideWindowUI;

		public bool CenterWindow { get { return _centerWindow; } set { _centerWindow = value; } }
		public bool FitWindow { get { return _fitWindow; } set { _fitWindow = value; } }
		public bool HideMenubar { get { return _hideMenubar; } set { _hideMenubar = value; } }
		public bool HideToolbar { get { return _hideToolbar; } set { _hideToolbar = value; } }
		public bool HideWindowUI { get { return _hideWindowUI; } set { _hideWindowUI = value; } }

		public override void Write(Writer writer)
		{
			writer.Write(_id);
			writer.Write(" 0 obj");
			writer.Write(Tokens.LineFeed);

			Atoms.Dictionary dictionary = new Atoms.Dictionary();
			// A flag that is missing reads as false in a viewer, so only true values are written;
			// with no flag set the dictionary is empty.
			if (_centerWindow)
				dictionary.Add(new Name("CenterWindow"), new Atoms.Boolean(true));
			if (_fitWindow)
				dictionary.Add(new Name("FitWindow"), new Atoms.Boolean(true));
			if (_hideMenubar)
				dictionary.Add(new Name("HideMenubar"), new Atoms.Boolean(true));
			if (_hideToolbar)
				dictionary.Add(new Name("HideToolbar"), new Atoms.Boolean(true));
			if (_hideWindowUI)
				dictionary.Add(new Name("HideWindowUI"), new Atoms.Boolean(true));

			dictionary.Write(writer);
			writer.Write(Tokens.LineFeed);
			writer.Write("endobj");
			writer.Write(Tokens.LineFeed);
		}
	}

	/// <summary>
	/// A transparency state: stroke (CA) and fill (ca) opacity, shared per pair of values.
	/// </summary>
	internal class ExtGState : Object
	{
		private int _index;
		private float _strokeOpacity;
		private float _fillOpacity;

		public ExtGState(int index, float strokeOpacity, float fillOpacity)
		{
			_index = index;
			_strokeOpacity = strokeOpacity;
			_fillOpacity = fillOpacity;
		}

		/// <summary>
		/// For example, the state made with index 3 is named GS3 in page resources.
		/// </summary>
		public string ResourceName
		{
			get { return "GS" + _index; }
		}

		public override void Write(Writer writer)
		{
			writer.Write(_id);
			writer.Write(" 0 obj");
			writer.Write(Tokens.LineFeed);

			Atoms.Dictionary dictionary = new Atoms.Dictionary();
			dictionary.Add(new Name("Type"), new Name("ExtGState"));
			// CA sets stroke opacity and ca sets fill opacity; both are written even when they
			// equal 1.
			dictionary.Add(new Name("CA"), new Real(_strokeOpacity));
			dictionary.Add(new Name("ca"), new Real(_fillOpacity));
			dictionary.Write(writer);
			writer.Write(Tokens.LineFeed);
			writer.Write("endobj");
			writer.Write(Tokens.LineFeed);
		}

		internal class HashKey
		{
			private float _strokeOpacity;
			private float _fillOpacity;

			public HashKey(float strokeOpacity, float fillOpacity)
			{
				_strokeOpacity = strokeOpacity;
				_fillOpacity = fillOpacity;
			}

			public override bool Equals(object obj)
			{
				HashKey key = obj as HashKey;
				// Floats are compared exactly, so 0.5f and a computed 0.50000006f count as
				// different keys; a NaN opacity never equals itself and never matches.
				return key != null && key._strokeOpacity == _strokeOpacity && key._fillOpacity == _fillOpacity;
			}

			public override int GetHashCode()
			{
				// XOR alone is symmetric, so shifting the fill hash keeps swapped pairs such as
				// (0.5, 1) and (1, 0.5) from always hashing alike.
				return _strokeOpacity.GetHashCode() ^ (_fillOpacity.GetHashCode() << 1);
			}
		}
	}

	/// <summary>
	/// What happens when a link annotation is clicked.
	/// </summary>
	internal abstract class Action : Object
	{
	}

	/// <summary>
	/// Opens a URI.
	/// </summary>
	internal class URIAction : Action
	{
		private string _uri;

		public URIAction(string uri)
		{
			_uri = uri;
		}

		public override void Write(Writer writer)
		{
			writer.Write(_id);
			writer.Write(" 0 obj");
			writer.Write(Tokens.LineFeed);

			Atoms.Dictionary dictionary = new Atoms.Dictionary();
			dictionary.Add(new Name("Type"), new Name("Action"));
			dictionary.Add(new Name("S"), new Name("URI"));
			dictionary.Add(new Name("URI"), new Atoms.String(_uri));
			dictionary.Write(writer);
			writer.Write(Tokens.LineFeed);
			writer.Write("endobj");
			writer.Write(Tokens.LineFeed);
		}
	}

	/// <summary>
	/// Goes to a place in the document.
	/// </summary>
	internal class GoToAction : Action
	{
		private Destination _destination;

		public GoToAction(Destination destination)
		{
			_destination = destination;
		}

		public override void Write(Writer writer)
		{
			writer.Write(_id);
			writer.Write(" 0 obj");
			writer.Write(Tokens.LineFeed);

			Atoms.Dictionary dictionary = new Atoms.Dictionary();
			dictionary.Add(new Name("Type"), new Name("Action"));
			dictionary.Add(new Name("S"), new Name("GoTo"));
			// The destination is written inline as an array, not as a separate object.
			dictionary.Add(new Name("D"), _destination);
			dictionary.Write(writer);
			writer.Write(Tokens.LineFeed);
			writer.Write("endobj");
			writer.Write(Tokens.LineFeed);
		}
	}

	/// <summary>
	/// A place on a page, written as [page /XYZ x y null] (x and y in PDF space).
	/// </summary>
	internal class Destination : IAtom
	{
		private PdfPage _page;
		private float _x;
		private float _y;

		public Destination(PdfPage page, float x, float y)
		{
			_page = page;
			_x = x;
			_y = y;
		}

		public void Write(Writer writer)
		{
			writer.Write((byte)'[');
			// The page reference needs the page's object number, so the page must already be in
			// the document.
			new Reference(_page).Write(writer);
			// XYZ with a null zoom scrolls to x, y and keeps the viewer's current zoom.
			writer.Write(" /XYZ ");
			writer.Write(_x);
			writer.Write(Tokens.Space);
			writer.Write(_y);
			writer.Write(" null]");
		}
	}

	/// <summary>
	/// A link annotation: the clickable rectangle (PDF space) and its action.
	/// </summary>
	internal class Annot : Object
	{
		private Graphics.Rectangle _rectangle;
		private Action _action;

		public Annot(Graphics.Rectangle rectangle, Action action)
		{
			_rectangle = rectangle;
			_action = action;
		}

		/// <summary>
		/// Grows this annotation over the next rectangle when both lead to the same action and the
		/// rectangles touch on one line; returns false otherwise.
		/// </summary>
		public bool TryMerge(Graphics.Rectangle rectangle, Action action)
		{
			// Actions are compared by instance, so two actions with equal URIs merge only if they
			// are the same object.
			if (action != _action)
				return false;
			// Rectangles merge only on the same line: Y and Height must each agree within 0.01.
			if (Math.Abs(rectangle.Y - _rectangle.Y) > 0.01f || Math.Abs(rectangle.Height - _rectangle.Height) > 0.01f)
				return false;
			// A gap of up to 0.5 on either side still counts as touching. For example, existing
			// 10..30 and a new X of 30.4 with width 10: 30.4 is not past 30.5, so the result spans
			// 10 to 40.4 with the existing Y and height.
			if (rectangle.X > _rectangle.X + _rectangle.Width + 0.5f || rectangle.X + rectangle.Width < _rectangle.X - 0.5f)
				return false;
			float left = Math.Min(rectangle.X, _rectangle.X);
			float right = Math.Max(rectangle.X + rectangle.Width, _rectangle.X + _rectangle.Width);
			_rectangle = new Graphics.Rectangle(left, _rectangle.Y, right - left, _rectangle.Height);
			return true;
		}

		public override void Write(Writer writer)
		{
			writer.Write(_id);
			writer.Write(" 0 obj");
			writer.Write(Tokens.LineFeed);

			Atoms.Dictionary dictionary = new Atoms.Dictionary();
			dictionary.Add(new Name("Type"), new Name("Annot"));
			dictionary.Add(new Name("Subtype"), new Name("Link"));
			// Rect takes the lower-left and upper-right corners, so width and height are added to
			// the origin.
			dictionary.Add(new Name("Rect"), new Atoms.Rectangle(_rectangle.X, _rectangle.Y, _rectangle.X + _rectangle.Width, _rectangle.Y + _rectangle.Height));
			Atoms.Array border = new Atoms.Array();
			// A border width of zero in the third element hides the link's border.
			border.Add(new Integer(0));
			border.Add(new Integer(0));
			border.Add(new Integer(0));
			dictionary.Add(new Name("Border"), border);
			dictionary.Add(new Name("A"), new Reference(_action));
			dictionary.Write(writer);
			writer.Write(Tokens.LineFeed);
			writer.Write("endobj");
			writer.Write(Tokens.LineFeed);
		}
	}

	internal class AnnotCollection : List<Annot>
	{
	}

	/// <summary>
	/// A page thumbnail: the image written as an image stream.
	/// </summary>
	internal class Thumbnail : Object
	{
		private Image _image;

		public Thumbnail(Graphics.Image image)
		{
			_image = new Image(0, image);
		}

		/// <summary>
		/// Copies this object's document and number into the image, so Image.Write emits it under
		/// the thumbnail's id; calling Write before AddNotify would leave the image without them.
		/// </summary>
		public override void AddNotify()
		{
			_image.Document = _document;
			_image.Id = _id;
		}

		public override void Write(Writer writer)
		{
			_image.Write(writer);
		}
	}
}
