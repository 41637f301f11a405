/*
 * Represents one page: its size, a content stream, annotations, an optional thumbnail and the set
 * of resources its content uses. Each Get method obtains a shared object from the document and
 * adds it to this page's own set only once. This lets Write list exactly the fonts, images,
 * graphics states and patterns the page uses, and records which procedure sets apply. Write builds
 * the page dictionary and releases the content stream.
 */
using System;
using System.Collections.Generic;

using Infragistics.Documents.Graphics;
using Infragistics.Documents.PDF.Atoms;

namespace Infragistics.Documents.PDF
{
	#region PdfPage class

	internal class PdfPage : Object, IPdfPage
	{
		#region Procset struct

		/// <summary>
		/// Flags for the ProcSet array; Text is raised by the first font, and ImageB and ImageC are
		/// raised by image converter types.
		/// </summary>
		private struct Procset
		{
			public bool					Text;
			public bool					ImageB;
			public bool					ImageC;
		}

		#endregion Procset struct

		private PdfPageCollection		_parent;

		private float					_width;
		private float					_height;
		private Stream					_stream;
		private Procset					_procset;

		private Thumbnail				_thumbnail;
		private AnnotCollection			_annots;

		private PdfGraphics				_graphics;

		/// <summary>
		/// Per-page resource sets; each Get checks Contains first, so a resource appears once in
		/// the Resources dictionary.
		/// </summary>
		private Utils.HashSet<Font>		_fonts;
		private Utils.HashSet<Image>	_images;
		private Utils.HashSet<ExtGState>	_egStates;
		private Utils.HashSet<Pattern>	_patterns;

		private Annot					_annot;

		/// <summary>
		/// Constructor.
		/// </summary>
		public PdfPage(PdfPageCollection parent, float width, float height)
		{
			if (parent == null)
				throw new ArgumentNullException("parent");

			_parent = parent;
			_width = width;
			_height = height;
			_stream = new Stream();
			_procset = new Procset();
			_annots = new AnnotCollection();

			_fonts = new Utils.HashSet<Font>();
			_images = new Utils.HashSet<Image>();
			_egStates = new Utils.HashSet<ExtGState>();
			_patterns = new Utils.HashSet<Pattern>();

			_graphics = new PdfGraphics(this);
		}

		public IPdfGraphics Graphics
		{
			get { return _graphics; }
		}

		public float Height
		{
			get
			{
				return _height;
			}
		}

		public Stream Stream
		{
			get { return _stream; }
		}

		public float Width
		{
			get
			{
				return _width;
			}
		}

		public void AddAnnot(Graphics.Rectangle rectangle, Action action)
		{
			// Only the most recently created annotation is tried for a merge. When it declines or
			// none exists yet, a new one is added to the page and registered with the document.
			if (_annot == null || !_annot.TryMerge(rectangle, action))
			{
				_annot = new Annot(rectangle, action);
				_annots.Add(_annot);
				_document.Add(_annot);
			}
		}

		public void AttachThumbnail(Graphics.Image image)
		{
			// A second call replaces the page's thumbnail, while each call registers a new one
			// with the document.
			_thumbnail = new Thumbnail(image);
			_document.Add(_thumbnail);
		}

		public ExtGState GetExtGState(float strokeOpacity, float fillOpacity)
		{
			ExtGState extState = _document.GetExtGState(strokeOpacity, fillOpacity);

			if (!_egStates.Contains(extState))
				_egStates.Add(extState);

			return extState;
		}

		public Font GetFont(Graphics.Font font, bool embed, bool subset)
		{
			Font pdfFont = _document.GetFont(font, embed, subset);

			if (!_fonts.Contains(pdfFont))
			{
				_fonts.Add(pdfFont);
				_procset.Text = true;
			}

			return pdfFont;
		}

		public Image GetImage(Graphics.Image image)
		{
			ConverterType type = image.Preferences.Converter.Type;

			// RGB images need ImageC and grey or black-and-white images need ImageB; other
			// converter types set neither flag.
			switch (type)
			{
				case ConverterType.RGB:
					_procset.ImageC = true;
					break;

				case ConverterType.Grey:
				case ConverterType.BW:
					_procset.ImageB = true;
					break;
			}

			Image pdfImage = _document.GetImage(image);
			
			if (!_images.Contains(pdfImage))
				_images.Add(pdfImage);

			return pdfImage;
		}

		public Pattern GetPattern(Graphics.Brush brush)
		{
			Pattern pattern = _document.GetPattern(brush, this);

			if (!_patterns.Contains(pattern))
				_patterns.Add(pattern);

			return pattern;
		}

		/// <summary>
		/// Adds the content stream to the document so the Contents entry in Write has an object to
		/// reference.
		/// </summary>
		public override void AddNotify()
		{
			_document.Add(_stream);
		}

		public override void Write(Writer writer)
		{
			// Object ID
			writer.Write(_id);
			writer.Write(" 0 obj");
			writer.Write(Tokens.LineFeed);

			// Dictionary
			Atoms.Dictionary dictionary = new Atoms.Dictionary();
			dictionary.WrapBound = 1;

			dictionary.Add(new Atoms.Name("Type"), new Atoms.Name("Page"));
			dictionary.Add(new Atoms.Name("Parent"), new Atoms.Reference(_parent));
			dictionary.Add(new Atoms.Name("MediaBox"), new Atoms.Rectangle(0.0f, 0.0f, _width, _height));

			// Resources is omitted when no font, image, graphics state or pattern was used;
			// otherwise ProcSet is written inside it.
			if (_fonts.Count > 0 || _images.Count > 0 || _egStates.Count > 0 || _patterns.Count > 0)
			{
				Atoms.Dictionary resources = new Atoms.Dictionary();
				resources.WrapBound = 1;

				Atoms.Array procset = new Atoms.Array();

				if (_procset.Text)
					procset.Add(new Atoms.Name("Text"));

				if (_procset.ImageB)
					procset.Add(new Atoms.Name("ImageB"));

				if (_procset.ImageC)
					procset.Add(new Atoms.Name("ImageC"));

				resources.Add(new Atoms.Name("ProcSet"), procset);

				if (_fonts.Count > 0)
				{
					Atoms.Dictionary fonts = new Atoms.Dictionary();
					fonts.WrapBound = 16;

					foreach (Font font in _fonts.Items)
					{
						int subIndex = 0;

						// A font may have several references; each gets its own name from
						// ResourceName with a running sub-index starting at 0.
						foreach (FontReference reference in font.References)
						{
							fonts.Add(new Atoms.Name(font.ResourceName(subIndex)), new Atoms.Reference(reference));
							subIndex = subIndex + 1;
						}
					}

					resources.Add(new Atoms.Name("Font"), fonts);
				}

				if (_images.Count > 0)
				{
					Atoms.Dictionary images = new Atoms.Dictionary();
					images.WrapBound = 16;

					foreach (Image image in _images.Items)
						images.Add(new Atoms.Name(image.ResourceName()), new Atoms.Reference(image));

					resources.Add(new Atoms.Name("XObject"), images);
				}

				if (_egStates.Count > 0)
				{
					Atoms.Dictionary egStates = new Atoms.Dictionary();
					egStates.WrapBound = 16;

					foreach (ExtGState gs in _egStates.Items)
						egStates.Add(new Atoms.Name(gs.ResourceName), new Atoms.Reference(gs));

					resources.Add(new Atoms.Name("ExtGState"), egStates);
				}

				if (_patterns.Count > 0)
				{
					Atoms.Dictionary patterns = new Atoms.Dictionary();
					patterns.WrapBound = 16;

					foreach (Pattern pattern in _patterns.Items)
						patterns.Add(new Atoms.Name(pattern.ResourceName()), new Atoms.Reference(pattern));

					resources.Add(new Atoms.Name("Pattern"), patterns);
				}

				dictionary.Add(new Atoms.Name("Resources"), resources);
			}

			// The content is read back from the file buffer if it was moved there, referenced, and
			// then released; after Write the Stream property returns null.
			_stream.Detach();
			dictionary.Add(new Atoms.Name("Contents"), new Atoms.Reference(_stream));
			_stream = null;

			if (_thumbnail != null)
				dictionary.Add(new Atoms.Name("Thumb"), new Atoms.Reference(_thumbnail));

			// Annotations are listed in the order they were added.
			if (_annots.Count > 0)
			{
				Infragistics.Documents.PDF.Atoms.Array annots = new Infragistics.Documents.PDF.Atoms.Array();

				foreach (Annot annot in _annots)
					annots.Add(new Infragistics.Documents.PDF.Atoms.Reference(annot));

				dictionary.Add(new Infragistics.Documents.PDF.Atoms.Name("Annots"), annots);
			}

			// Dictionary
			dictionary.Write(writer);
			writer.Write(Tokens.LineFeed);
			writer.Write("endobj");
			writer.Write(Tokens.LineFeed);
		}
	}

	#endregion PdfPage class
}
