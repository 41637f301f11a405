/*
 * Keeps one fixed page: its markup, written into a MemoryStream through a Graphics object made on
 * first use, and the fonts, images and link targets that markup uses. Those are got from the
 * document and listed once per page. Attach moves the markup out to the document's file buffer and
 * Detach brings it back; in between, Stream is null, so Detach has to run before FixContent or any
 * read of Stream. FixContent splices named target canvases and clickable link areas into the
 * finished markup, and Cleanup drops the markup once it is in the package.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using Infragistics.Documents.Utils;
using GraphicsImage = Infragistics.Documents.Graphics.Image;
using GraphicsColor = Infragistics.Documents.Graphics.Color;
using GraphicsFont = Infragistics.Documents.Graphics.Font;
using GraphicsRectangle = Infragistics.Documents.Graphics.Rectangle;

namespace Infragistics.Documents.XPS
{
	/// <summary>
	/// One fixed page: its markup stream (written by its Graphics), the fonts, images and link
	/// targets it uses, and its hyperlink areas.
	/// </summary>
	internal class XpsPage : IXpsPage
	{
		/// <summary>
		/// A clickable area in points; FixContent converts it to pixels.
		/// </summary>
		private class Hyperlink
		{
			public GraphicsRectangle Rectangle;
			public Action Action;
		}

		private XpsDocument _document;
		private float _width;
		private float _height;
		private MemoryStream _stream;
		/// <summary>
		/// Non-null only while the markup sits in the file buffer and _stream is null.
		/// </summary>
		private IMarker _marker;
		private Graphics _graphics;
		private List<Font> _fonts;
		private List<Image> _images;
		private TargetCollection _targets;
		private List<Hyperlink> _hyperlinks;
		private GraphicsImage _thumbnail;

		public XpsPage(XpsDocument document, float width, float height)
		{
			_document = document;
			_width = width;
			_height = height;
			_stream = new MemoryStream();
			_fonts = new List<Font>();
			_images = new List<Image>();
			_targets = new TargetCollection();
			_hyperlinks = new List<Hyperlink>();
		}

		public XpsDocument Document
		{
			get { return _document; }
		}

		public List<Font> Fonts
		{
			get { return _fonts; }
		}

		public IXpsGraphics Graphics
		{
			get
			{
				// Made on first access and kept until Cleanup.
				if (_graphics == null)
					_graphics = new Graphics(this);
				return _graphics;
			}
		}

		public float Height
		{
			get { return _height; }
		}

		public List<Image> Images
		{
			get { return _images; }
		}

		public MemoryStream Stream
		{
			get { return _stream; }
		}

		public TargetCollection Targets
		{
			get { return _targets; }
		}

		public GraphicsImage Thumbnail
		{
			get { return _thumbnail; }
		}

		public float Width
		{
			get { return _width; }
		}

		public void AddHyperlink(GraphicsRectangle rectangle, Action action)
		{
			// A link without an action gets no clickable area.
			if (action == null)
				return;
			Hyperlink link = new Hyperlink();
			link.Rectangle = rectangle;
			link.Action = action;
			_hyperlinks.Add(link);
		}

		public void AttachThumbnail(GraphicsImage image)
		{
			_thumbnail = image;
		}

		public Font GetFont(GraphicsFont font)
		{
			Font result = _document.GetFont(font);
			// The document hands back a shared object, and the page lists each one only once, so
			// several pages can use the same font.
			if (!_fonts.Contains(result))
				_fonts.Add(result);
			return result;
		}

		public Image GetImage(GraphicsImage image, GraphicsColor transparentColor)
		{
			Image result = _document.GetImage(image, transparentColor);
			if (!_images.Contains(result))
				_images.Add(result);
			return result;
		}

		public Target GetTarget(float x, float y)
		{
			Target target = _document.GetTarget(this, x, y);
			// Pages keep their own target lists, and FixContent writes a canvas for each target in
			// the list.
			if (!_targets.Contains(target))
				_targets.Add(target);
			return target;
		}

		/// <summary>
		/// Moves the finished markup into the document's file buffer, when there is one.
		/// </summary>
		public void Attach()
		{
			FileBuffer fb = _document.FileBuffer;
			// Does nothing without a file buffer or when the markup is already attached, so a
			// second Attach is harmless.
			if (fb != null && _marker == null)
			{
				IWriter writer = fb.GetWriter();
				byte[] bytes = _stream.ToArray();
				// The length prefix tells Detach how many bytes to read back.
				writer.WriteInt(bytes.Length);
				writer.WriteBlock(bytes);
				_marker = writer.Close();
				// Frees the page's memory until Detach restores it.
				_stream = null;
			}
		}

		/// <summary>
		/// Brings the markup back from the file buffer.
		/// </summary>
		public void Detach()
		{
			if (_marker != null)
			{
				IReader reader = _marker.FileBuffer.GetReader(_marker);
				int count = reader.ReadInt();
				_stream = new MemoryStream(reader.ReadBlock(count));
				_marker = null;
			}
		}

		/// <summary>
		/// Adds the named link targets and the clickable hyperlink areas as the last children of
		/// the FixedPage (in page pixels, 96 per inch).
		/// </summary>
		public void FixContent()
		{
			// With no targets and no links, the markup stays byte for byte as written.
			if (_targets.Count == 0 && _hyperlinks.Count == 0)
				return;

			string markup = Encoding.UTF8.GetString(_stream.ToArray());
			StringBuilder extra = new StringBuilder();
			foreach (Target target in _targets)
			{
				// An empty canvas named after the target and moved to its position, so a
				// "#TargetN" link made by GotoAction lands on that spot.
				extra.Append("<Canvas Name=\"").Append(target.ResourceName()).Append("\" RenderTransform=\"1,0,0,1,")
					.Append(Pixels(target.X)).Append(',').Append(Pixels(target.Y)).Append("\"/>");
			}
			foreach (Hyperlink link in _hyperlinks)
			{
				string left = Pixels(link.Rectangle.X), top = Pixels(link.Rectangle.Y);
				string right = Pixels(link.Rectangle.X + link.Rectangle.Width), bottom = Pixels(link.Rectangle.Y + link.Rectangle.Height);
				// A fully transparent fill keeps the area invisible but clickable. The URI is
				// escaped for use inside the attribute, and the rectangle is traced from the
				// top-left corner clockwise and closed.
				extra.Append("<Path Fill=\"#00000000\" FixedPage.NavigateUri=\"")
					.Append(System.Security.SecurityElement.Escape(link.Action.NavigateUri))
					.Append("\" Data=\"M ").Append(left).Append(',').Append(top)
					.Append(" L ").Append(right).Append(',').Append(top)
					.Append(" L ").Append(right).Append(',').Append(bottom)
					.Append(" L ").Append(left).Append(',').Append(bottom).Append(" Z\"/>");
			}

			// Inserting before the last closing tag makes the new elements the page's last
			// children, drawn above all other content.
			int end = markup.LastIndexOf("</FixedPage>", StringComparison.Ordinal);
			if (end >= 0)
			{
				markup = markup.Substring(0, end) + extra + markup.Substring(end);
			}
			else
			{
				// A page written as a self-closing element, e.g. <FixedPage .../>, has its final
				// "/>" replaced by ">", the new elements and a closing tag; without either form
				// the markup stays unchanged.
				int close = markup.LastIndexOf("/>", StringComparison.Ordinal);
				if (close < 0)
					return;
				markup = markup.Substring(0, close) + ">" + extra + "</FixedPage>";
			}
			// The new stream starts at position 0, ready for the packager to copy.
			_stream = new MemoryStream(Encoding.UTF8.GetBytes(markup));
		}

		/// <summary>
		/// Releases the markup once it is in the package.
		/// </summary>
		public void Cleanup()
		{
			// Clearing _graphics means a later Graphics access makes a new object.
			_stream = null;
			_graphics = null;
			_hyperlinks.Clear();
		}

		private static string Pixels(float points)
		{
			// Converts points to page pixels and formats the value with three decimals.
			return Converter.ToString(Converter.PointsToPixels(points), 3);
		}
	}

	internal class XpsPageCollection : List<XpsPage>
	{
	}
}
