namespace Infragistics.Documents.XPS
{
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using System.IO;
	using System.Reflection;
	using System.Runtime.InteropServices;
	using System.Security;
	using System.Security.Cryptography.X509Certificates;
	using System.Security.Permissions;

	using Infragistics.Documents;
	using Infragistics.Documents.Graphics;
	using Infragistics.Documents.Utils;
	using Infragistics.Documents.TTF;

	/// <summary>
	/// Represents an XPS document.
	/// </summary>
	/// <remarks>
	/// <para class="body">
	/// The <see cref="XpsDocument"/> class provides facilities to create XPS documents using a straightforward procedural model and stream them to any writeable <see cref="Stream"/>. In essence, an XPS document is a printing format that is later interpreted (on the client side) by an XPS viewer (e.g., the Microsoft XPS Viewer for Internet Explorer) to render the hierarchically organized graphics contained within, with all information needed to lay them out in each viewport already in place.
	/// </para>
	/// <para class="body">
	/// XPS&#174; (XML Paper Specification) is a specification introduced recently by Microsoft&#174; for a document format suitable for three typical usage scenarios for electronic paper:
	/// </para>
	/// <list type="bullet">
	/// <item><description>print job data format for print spooling and rendering</description></item>
	/// <item><description>document format for page-oriented application data</description></item>
	/// <item><description>archival format</description></item>
	/// </list>
	/// <para class="body">
	/// Microsoft&#174; and the .NET Framework &gt;= 3.0, bundle with Windows&#174; Vista&#8482;, includes extensive support for XPS. The latter can be used to create aneclectic mix of documents that combine any number of fonts, shapes, bezier curves, markup graphics, both raster and vector images that can be transformed (translation, rotation, skewing, and scaling), clipped, given opacity and patterns.
	/// </para>
	/// <para class="body">
	/// But the more direct way of working with XPS &lt;= Vista&#8482; and .NET Framework &#8804; 2.0 is to use this package, which implements all features described by the <see href="http://msdn.microsoft.com/en-us/library/ff390913.aspx" target="_external">Microsoft&#174; XML Paper Specification Essentials</see> so that conforming documents, as understandable by the <see href="http://www.microsoft.com/downloads/details.aspx?FamilyID=5fd2a5f4-87ec-461a-8f3f-32b2f36ea057&amp;DisplayLang=en" target="_external">Microsoft&#174; XPS Document Writer</see>, for instance, always get created.
	/// </para>
	/// <para class="body">
	/// From an architectural standpoint, the XPS format is based on XML and versions 1.0 of the W3C&#174; XML, <see href="http://www.ietf.org/rfc/rfc2396.txt" target="_external">IETF RFC 2396 URI</see>, and <see href="http://www.ietf.org/rfc/rfc3066.txt" target="_external">IETF RFC 3066 language tag</see> specifications, to loosely couple target components of an application in order to create images with high fidelity to the original data. The XPS document format is based on 2 core technology sets: a resource and relationship subsystem that uses a packaging format based on the Open Packaging Conventions (<see href="http://xml.coverpages.org/draftOpenPackaging-Jan2006.html" target="_external">draft October 2005</see>), which include digital signing and rights management support using X.509 digital certificates for security, and a rendering subsystem that uses core XML vocabulary, namely <see href="http://www.w3.org/TR/DOM-Level-3-Core/core.html" target="_external">W3C&#174; Level 3 Document Object Model-2004</see>, plus Microsoft&#174;-specific vocabulary for those features not covered in Extensible Markup Language (XML) 1.0 Second Edition (<see href="http://www.w3.org/TR/REC-xml/" target="_external">W3C&#174; Recommendation 6 October 2000</see>)".
	/// </para>
	/// <para class="body">
	/// This library generates cross-platform conforming documents without depending on the environments within which they are created. (There are products for other operating systems that claim to be able to work with XPS, but their functionality is a limited subset of XPS.) And due to the vector-based specification for XPS content, these documents can also be completely resolution independent with an extremely well-defined output, as it does not need to be interpreted, and every item will be rendered according to what the file specifies.
	/// </para>
	/// <para class="body">
	/// For each of the steps below, please also consult the .NET Framework SDK Documentation section about <b>XML Paper Specification (XPS)</b> for more information.
	/// </para>
	/// <para class="body">
	/// <img src="images/Document_XPS.png"/>
	/// </para>
	/// </remarks>
	[ComVisible(true)]
	public class XpsDocument : IXpsPageCollection, IEnumerable<IXpsPage>
	{

		/// <summary>
		/// Walks the page collection by index. The cursor sits before the first page until MoveNext
		/// is called, and Reset returns it there.
		/// </summary>
		private class PageEnumerator : IEnumerator<IXpsPage>
		{
			private XpsPageCollection _pages;
			private int _index;

			public PageEnumerator(XpsPageCollection pages)
			{
				_pages = pages;
				_index = -1;
			}

			IXpsPage IEnumerator<IXpsPage>.Current
			{
				get
				{
					return _pages[_index];
				}
			}

			object IEnumerator.Current
			{
				get
				{
					return _pages[_index];
				}
			}

			public void Dispose()
			{
				// After Dispose the enumerator no longer holds the collection, so further use of
				// it fails.
				_pages = null;
			}

			public bool MoveNext()
			{
				_index++;
				if (_index < _pages.Count) return true;
				return false;
			}

			public void Reset()
			{
				_index = -1;
			}
		}

		private int[] _indexes;

		private List<Font> _fonts;
		private List<Image> _images;

		private Dictionary<ShortFontHashKey, Font> _fontHash;
		private Dictionary<Image.HashKey, Image> _imageHash;
		private Dictionary<Target.HashKey, Target> _targetHash;

		private XpsInfo _info;
		private XpsPageCollection _pages;
		private Bookmark _bookmarks;
		private AttachmentCollection _attachments;

		private Infragistics.Documents.Graphics.Image _thumbnail;

		private FileBuffer _fb;


		/// <summary>
		/// Initializes a new instance of <see cref="XpsDocument"/>.
		/// </summary>
		/// 
		/// <remarks>
		/// Upon returning from the constructor
		/// <list type="bullet">
		/// <item><description>The <see cref="Info"/> property is <b>not null</b>.</description></item>
		/// </list>
		/// </remarks>
		public XpsDocument()
		{
			// Three running counters: fonts, images and link targets. Slots 0 and 1 together also
			// produce relationship ids.
			_indexes = new int[3];
			_fonts = new List<Font>(25);
			_images = new List<Image>(25);
			_fontHash = new Dictionary<ShortFontHashKey, Font>(100);
			_imageHash = new Dictionary<Image.HashKey, Image>(100);
			_targetHash = new Dictionary<Target.HashKey, Target>(100);
			_info = new XpsInfo();
			_pages = new XpsPageCollection();
			_bookmarks = new Bookmark(this);
			_attachments = new AttachmentCollection();
		}


		int IXpsPageCollection.Count
		{
			get { return _pages.Count; }
		}


		public FileBuffer FileBuffer
		{
			get { return _fb; }
			set { _fb = value; }
		}


		/// <summary>
		/// Gets a reference to the document information object.
		/// </summary>
		/// 
		/// <remarks>
		/// <para class="body">
		/// Use the <see cref="IXpsInfo"/> interface to access and modify metadata about an XPS document. It is a wrapper around the underlying
		/// fields containing information about the document.
		/// </para>
		/// </remarks>
		public IXpsInfo Info
		{
			get { return _info; }
		}


		internal XpsPageCollection Pages
		{
			get { return _pages; }
		}


		IXpsPage IXpsPageCollection.this[int index]
		{
			get { return _pages[index]; }
		}


		/// <summary>
		/// Adds a bookmark with the specified title to this document.
		/// </summary>
		/// 
		/// <param name="pageIndex">
		/// The index of the page the target of the bookmark belongs to.
		/// </param>
		/// 
		/// <param name="x">
		/// The position of the target of the bookmark on the x-axis in the local coordinate space of the page.
		/// </param>
		/// 
		/// <param name="y">
		/// The position of the target of the bookmark on the y-axis in the local coordinate space of the page.
		/// </param>
		/// 
		/// <param name="title">
		/// The title of the bookmark.
		/// </param>
		/// 
		/// <returns>
		/// An <see cref="IBookmark"/> object representing the added bookmark.
		/// </returns>
		/// 
		/// <remarks>
		/// <para class="body">
		/// <see cref="IBookmark"/> objects can contain child bookmarks linked to other pages or other positions on the same page, but they can only be created and added directly to a 
		/// <see cref="XpsDocument"/> using this method.
		/// </para>
		/// </remarks>
		public IBookmark AddBookmark(int pageIndex, float x, float y, string title)
		{
			// A null title is rejected here. Nested bookmarks can only be reached through the
			// returned IBookmark.
			if (title == null) throw new ArgumentNullException("title");
			return _bookmarks.AddBookmark(pageIndex, x, y, title);
		}


		/// <summary>
		/// Adds a new <see cref="XpsPage"/> to this <see cref="XpsDocument"/> with the default width and height of 8.5 by 11 inches (US Letter format).
		/// </summary>
		/// <remarks>
		/// <para class="body">
		/// The page has a width of 612 pixels and a height of 792 pixels where pixels are measured as 1/96 of an inch. This is the default for XPS and differs from the default for PDF (which is 72 pixels per inch).
		/// </para>
		/// </remarks>
		public IXpsPage AddPage()
		{
			return AddPage(612f, 792f);
		}

		/// <summary>
		/// Adds a new <see cref="XpsPage"/> to this <see cref="XpsDocument"/> with the specified width and height.
		/// </summary>
		/// <param name="width">
		/// The page width in <i>xps units</i>, also known as <i>pixels</i>.
		/// The pixel is an artificial measure which is defined to be 1/96th of an inch.
		/// 96 pixels, also called <i>xps units</i>, is the default resolution (pixels per inch, dpi) in xps and is used almost everywhere
		/// where the size of an object is measured in xps units, for instance the font size.
		/// </param>
		/// <param name ="height">
		/// The page height in <i>xps units</i>
		/// </param>
		public IXpsPage AddPage(float width, float height)
		{
			if (width <= 0.0f) throw new ArgumentOutOfRangeException("width", "(0.0, ...]");
			if (height <= 0.0f) throw new ArgumentOutOfRangeException("height", "(0.0, ...]");
			XpsPage page = new XpsPage(this, width, height);
			_pages.Add(page);
			return page;
		}


		/// <summary>
		/// Attaches an arbitrary file to the document.
		/// </summary>
		/// 
		/// <param name="fileName">
		/// The name and path of the file to be attached.
		/// </param>
		/// 
		/// <param name="name">
		/// The name of the file as it will be stored inside the XPS document, which always is and must be a relative path.
		/// </param>
		/// 
		/// <param name="mimeType">
		/// The MIME type of the file to be attached.
		/// </param>
		/// 
		/// <remarks>
		/// <para class="body">
		/// The file will always be the contents of the file right before the document is generated even if changes are made by the
		/// application between attaching and generating.
		/// </para>
		/// </remarks>
		public void AttachFile(string fileName, string name, string mimeType)
		{
			if (fileName == null) throw new ArgumentNullException("fileName");
			if (name == null) throw new ArgumentNullException("name");
			// The whole file is read into memory here and the file is closed before this returns.
			FileStream stream = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.Read);
			int index = (int)stream.Length;
			byte[] data = new byte[index];
			stream.Read(data, 0, index);
			stream.Close();
			_attachments.Add(new Attachment(name, mimeType, new MemoryStream(data)));
		}


		/// <summary>
		/// Attaches data in a stream to the document.
		/// </summary>
		/// 
		/// <param name="stream">
		/// The stream from which the attachment data shall be read.
		/// </param>
		/// 
		/// <param name="name">
		/// The name of the attachment as it will be stored inside the XPS document, which always is and must be a relative path.
		/// </param>
		/// 
		/// <param name="mimeType">
		/// The MIME type of the data in the stream.
		/// </param>
		/// 
		/// <remarks>
		/// <para class="body">
		/// The file data will always be the contents of the stream right before the document is generated even if changes are made to the
		/// position of the stream by the caller.
		/// </para>
		/// </remarks>
		public void AttachFile(Stream stream, string name, string mimeType)
		{
			if (stream == null) throw new ArgumentNullException("stream");
			if (name == null) throw new ArgumentNullException("name");
			_attachments.Add(new Attachment(name, mimeType, stream));
		}


		/// <summary>
		/// Attaches a thumbnail image to the document.
		/// </summary>
		/// 
		/// <param name="image">
		/// The image to attach as thumbnail.
		/// </param>
		/// 
		/// <remarks>
		/// <para class="body">
		/// The image must be squared, with dimensions of at least 32x32 pixels but not more than 128x128. The image is only used to
		/// represent the document in thumbnail views, and will not be included in the XPS pages as thumbnails are only used on
		/// document level and not on page level.
		/// </para>
		/// </remarks>
		public void AttachThumbnail(Infragistics.Documents.Graphics.Image image)
		{
			// Null removes the thumbnail. The image is packaged only when Generate runs.
			_thumbnail = image;
		}


		/// <summary>
		/// Generates the XPS document.
		/// </summary>
		public MemoryStream Generate()
		{
			MemoryStream ret = new MemoryStream();
			Generate(ret);
			return ret;
		}

		/// <summary>
		/// Generates the XPS document and saves it as a file to disk.
		/// </summary>
		public void Generate(string fileName)
		{
			if (fileName == null) throw new ArgumentNullException("fileName");
			FileStream stream = new FileStream(fileName, FileMode.Create);
			Generate(stream);
			stream.Close();
		}

		/// <summary>
		/// Generates the XPS document and saves it to a stream.
		/// </summary>
		public void Generate(Stream stream)
		{
			if (stream == null) throw new ArgumentNullException("stream");
			MemoryStream tempStream = null;
			Packager packager;
			try {
				// Reading Position throws on a stream that cannot seek. The catch then sends the
				// package to an in-memory stream, and that buffer is copied to the caller's stream
				// once the package is sealed.
				long correctPosition = stream.Position;
				packager = new Packager(stream);
			}
			catch {
				tempStream = new MemoryStream();
				packager = new Packager(tempStream);
			}
			// Parts are added in the order they are written. The package relations and properties
			// come first, then the shared fonts, images and attachments, then the content types
			// and the document skeleton, and the pages last.
			packager.AddItem("_rels/.rels", GetPackageRelations());
			packager.AddItem("docProps/core.xml", GetCoreProperties());
			packager.AddItem("docProps/CustomProperties.xml", GetCustomProperties());
			// The thumbnail gets index 0 because it is named directly and is not referenced
			// through a page relationship.
			if (_thumbnail != null) {
				Image image = new Image(0, 0, _thumbnail, null);
				packager.AddItem("docProps/thumbnail" + image.GetExtension(), image.GetData());
			}
			// Each font and image is written once at document level, even when many pages use it.
			// Pages refer to these parts through their own relationship parts.
			foreach (Font font in _fonts) {
				packager.AddItem(font.ResourceName(false), font.GetData());
			}
			foreach (Image image in _images) {
				packager.AddItem(image.ResourceName(false), image.GetData());
			}
			foreach (Attachment attachment in _attachments) {
				packager.AddItem("Documents/1/Attachments/" + attachment.Name, attachment.Content);
			}
			packager.AddItem("[Content_Types].xml", GetContentTypes());
			packager.AddItem("FixedDocumentSequence.fdseq", GetFixedDocumentSequence());
			packager.AddItem("Documents/1/_rels/FixedDocument.fdoc.rels", GetDocumentRelations());
			packager.AddItem("Documents/1/FixedDocument.fdoc", GetFixedDocument());
			// The structure part exists only when there are top-level bookmarks.
			// GetDocumentRelations checks the same condition, so the part and its relationship
			// always appear together.
			if (_bookmarks.Content.Count > 0) {
				packager.AddItem("Documents/1/Structure/DocumentStructure.struct", GetDocumentStructure());
			}
			int pageNo = 1;
			// Pages are numbered from 1 in collection order. The same numbering names the .fpage
			// parts, their relationship parts and thumbnails, and the PageContent entries in
			// GetFixedDocument, so all four must agree.
			foreach (XpsPage page in _pages) {
				if (page.Thumbnail != null) {
					Image image = new Image(0, 0, page.Thumbnail, null);
					packager.AddItem("Documents/1/Resources/Thumbnails/thumbnail" + pageNo.ToString() + image.GetExtension(), image.GetData());
				}
				// The page relationships are taken from the page's font and image lists before the
				// page content is detached and fixed up. The page stream is added only after
				// FixContent and before Cleanup.
				packager.AddItem("Documents/1/Pages/_rels/" + pageNo.ToString() + ".fpage.rels", GetPageRelations(page, pageNo));
				page.Detach();
				page.FixContent();
				packager.AddItem("Documents/1/Pages/" + pageNo.ToString() + ".fpage", page.Stream);
				page.Cleanup();
				pageNo++;
			};
			packager.Seal();
			// Check if we had to create the package writer stream ourselves because the supplied stream wasn't seekable.
			if (tempStream != null) {
				stream.Write(tempStream.ToArray(), 0, (int)tempStream.Length);
				tempStream.Dispose();
			}

			// Every collection is released after generation, so a document can be generated only
			// once. A second Generate, enumeration or Add call reaches a null field.
			_fonts = null;
			_images = null;
			_fontHash = null;
			_imageHash = null;
			_targetHash = null;
			_info = null;
			_thumbnail = null;
			_pages = null;
			_bookmarks = null;
			_attachments = null;
		}


		IEnumerator<IXpsPage> IEnumerable<IXpsPage>.GetEnumerator() { return new PageEnumerator(_pages); }

		IEnumerator IEnumerable.GetEnumerator() { return new PageEnumerator(_pages); }


		private MemoryStream GetContentTypes()
		{
			Writer writer = new Writer(new MemoryStream());

			writer.StartDocument();
			writer.StartElement("Types");
			writer.SetAttribute("xmlns", "http://schemas.openxmlformats.org/package/2006/content-types");
			writer.StartElement("Default");
			writer.SetAttribute("Extension", "xml");
			writer.SetAttribute("ContentType", "application/xml");
			writer.EndElement();
			writer.StartElement("Default");
			writer.SetAttribute("Extension", "rels");
			writer.SetAttribute("ContentType", "application/vnd.openxmlformats-package.relationships+xml");
			writer.EndElement();
			writer.StartElement("Default");
			writer.SetAttribute("Extension", "fdseq");
			writer.SetAttribute("ContentType", "application/vnd.ms-package.xps-fixeddocumentsequence+xml");
			writer.EndElement();
			writer.StartElement("Default");
			writer.SetAttribute("Extension", "fdoc");
			writer.SetAttribute("ContentType", "application/vnd.ms-package.xps-fixeddocument+xml");
			writer.EndElement();
			writer.StartElement("Default");
			writer.SetAttribute("Extension", "fpage");
			writer.SetAttribute("ContentType", "application/vnd.ms-package.xps-fixedpage+xml");
			writer.EndElement();
			writer.StartElement("Default");
			writer.SetAttribute("Extension", "png");
			writer.SetAttribute("ContentType", "image/png");
			writer.EndElement();
			writer.StartElement("Default");
			writer.SetAttribute("Extension", "jpg");
			writer.SetAttribute("ContentType", "image/jpeg");
			writer.EndElement();
			writer.StartElement("Default");
			writer.SetAttribute("Extension", "ttf");
			writer.SetAttribute("ContentType", "application/vnd.ms-opentype");
			writer.EndElement();
			writer.StartElement("Default");
			writer.SetAttribute("Extension", "odttf");
			writer.SetAttribute("ContentType", "application/vnd.ms-package.obfuscated-opentype");
			writer.EndElement();
			writer.StartElement("Default");
			writer.SetAttribute("Extension", "struct");
			writer.SetAttribute("ContentType", "application/vnd.ms-package.xps-documentstructure+xml");
			writer.EndElement();
			// The default for .xml is application/xml, so the core properties part needs an
			// override to get its own content type.
			writer.StartElement("Override");
			writer.SetAttribute("PartName", "/docProps/core.xml");
			writer.SetAttribute("ContentType", "application/vnd.openxmlformats-package.core-properties+xml");
			writer.EndElement();

			// Attachments may have any extension, so each one gets a part-name override carrying
			// its own MIME type. The path must match the one used in Generate.
			foreach (Attachment attachment in _attachments) {
				writer.StartElement("Override");
				writer.SetAttribute("PartName", "/Documents/1/Attachments/" + attachment.Name);
				writer.SetAttribute("ContentType", attachment.MimeType);
				writer.EndElement();
			}
			writer.EndElement();
			writer.EndDocument();
			writer.Flush();

			return writer.Stream;
		}

		private MemoryStream GetCoreProperties()
		{
			Writer writer = new Writer(new MemoryStream());

			writer.StartDocument();
			writer.StartElement("cp:coreProperties");
			writer.SetAttribute("xmlns:cp", "http://schemas.openxmlformats.org/package/2006/metadata/core-properties");
			writer.SetAttribute("xmlns:dc", "http://purl.org/dc/elements/1.1/");
			writer.SetAttribute("xmlns:dcterms", "http://purl.org/dc/terms/");
			writer.SetAttribute("xmlns:dcmitype", "http://purl.org/dc/dcmitype/");
			writer.SetAttribute("xmlns:xsi", "http://www.w3.org/2001/XMLSchema-instance");

			// Empty or null metadata fields are omitted rather than written as empty elements.
			if (!string.IsNullOrEmpty(_info.Category)) {
				writer.StartElement("cp:category");
				writer.WriteContent(_info.Category);
				writer.EndElement();
			}
			if (!string.IsNullOrEmpty(_info.Creator)) {
				writer.StartElement("dc:creator");
				writer.WriteContent(_info.Creator);
				writer.EndElement();
			}
			if (!string.IsNullOrEmpty(_info.Title)) {
				writer.StartElement("dc:title");
				writer.WriteContent(_info.Title);
				writer.EndElement();
			}
			if (!string.IsNullOrEmpty(_info.Subject)) {
				writer.StartElement("dc:subject");
				writer.WriteContent(_info.Subject);
				writer.EndElement();
			}
			if (!string.IsNullOrEmpty(_info.Description)) {
				writer.StartElement("dc:description");
				writer.WriteContent(_info.Description);
				writer.EndElement();
			}
			if (!string.IsNullOrEmpty(_info.Keywords)) {
				writer.StartElement("cp:keywords");
				writer.WriteContent(_info.Keywords);
				writer.EndElement();
			}
			if (!string.IsNullOrEmpty(_info.Language)) {
				writer.StartElement("dc:language");
				writer.WriteContent(_info.Language);
				writer.EndElement();
			}
			if (!string.IsNullOrEmpty(_info.Status)) {
				writer.StartElement("cp:contentStatus");
				writer.WriteContent(_info.Status);
				writer.EndElement();
			}
			if (!string.IsNullOrEmpty(_info.Content)) {
				writer.StartElement("cp:contentType");
				writer.WriteContent(_info.Content);
				writer.EndElement();
			}
			if (!string.IsNullOrEmpty(_info.Version)) {
				writer.StartElement("cp:version");
				writer.WriteContent(_info.Version);
				writer.EndElement();
			}
			if (!string.IsNullOrEmpty(_info.Identifier)) {
				writer.StartElement("dc:identifier");
				writer.WriteContent(_info.Identifier);
				writer.EndElement();
			}
			writer.StartElement("dcterms:created");
			writer.SetAttribute("xsi:type", "dcterms:W3CDTF");
			writer.WriteContent(_info.Created);
			writer.EndElement();
			DateTime modified = _info.Modified;
			// dcterms:modified is written only when it is strictly later than Created. An equal or
			// earlier value is left out.
			if (modified.CompareTo(_info.Created) > 0) {
				writer.StartElement("dcterms:modified");
				writer.SetAttribute("xsi:type", "dcterms:W3CDTF");
				writer.WriteContent(_info.Modified);
				writer.EndElement();
			}
			writer.EndElement();
			writer.EndDocument();
			writer.Flush();
			return writer.Stream;
		}

		private MemoryStream GetCustomProperties()
		{
			Writer writer = new Writer(new MemoryStream());

			Version assemblyVersion = null;
			try {
				// The assert allows reading the assembly version under restricted permissions. Any
				// failure leaves the version null, and the comment is written without a version
				// number.
				new FileIOPermission(PermissionState.Unrestricted).Assert();
				assemblyVersion = Assembly.GetExecutingAssembly().GetName().Version;
				CodeAccessPermission.RevertAssert();
			}
			catch { }
			if (assemblyVersion != null) {
				writer.WriteComment(" Created with Infragistics Report Writer " + assemblyVersion.Major + "." + assemblyVersion.Minor + "." + assemblyVersion.Build + " ");
			}
			else {
				writer.WriteComment(" Created with Infragistics Report Writer ");
			}

			writer.StartElement("CustomProperties");
			foreach (KeyValuePair<string, string> e in _info.Properties) {
				writer.StartElement("Property");
				writer.SetAttribute("Name", e.Key);
				writer.SetAttribute("Value", e.Value);
				writer.EndElement();
			}
			writer.EndElement();
			writer.Flush();
			return writer.Stream;
		}

		private MemoryStream GetFixedDocument()
		{
			Writer writer = new Writer(new MemoryStream());

			writer.StartElement("FixedDocument");
			writer.SetAttribute("xmlns", "http://schemas.microsoft.com/xps/2005/06");
			int pageNo = 1;
			foreach (XpsPage page in _pages) {
				writer.StartElement("PageContent");
				writer.SetAttribute("Source", "Pages/" + pageNo.ToString() + ".fpage");
				// Link targets are declared only for pages that have targets. Bookmark outline
				// entries point at these names through the FixedDocument part.
				if (page.Targets.Count > 0) {
					writer.StartElement("PageContent.LinkTargets");
					foreach (Target target in page.Targets) {
						writer.StartElement("LinkTarget");
						writer.SetAttribute("Name", target.ResourceName());
						writer.EndElement();
					}
					writer.EndElement(); // LinkTargets
				}
				writer.EndElement();
				pageNo++;
			}
			writer.EndElement();
			writer.Flush();

			return writer.Stream;
		}

		private static MemoryStream GetFixedDocumentSequence()
		{
			Writer writer = new Writer(new MemoryStream());

			writer.StartElement("FixedDocumentSequence");
			writer.SetAttribute("xmlns", "http://schemas.microsoft.com/xps/2005/06");
			writer.StartElement("DocumentReference");
			writer.SetAttribute("Source", "/Documents/1/FixedDocument.fdoc");
			writer.EndElement();
			writer.EndElement();
			writer.Flush();

			return writer.Stream;
		}

		private MemoryStream GetDocumentRelations()
		{
			Writer writer = new Writer(new MemoryStream());

			writer.StartDocument();
			writer.StartElement("Relationships");
			writer.SetAttribute("xmlns", "http://schemas.openxmlformats.org/package/2006/relationships");
			if (_bookmarks.Content.Count > 0) {
				writer.StartElement("Relationship");
				writer.SetAttribute("Id", "rId1");
				writer.SetAttribute("Type", "http://schemas.microsoft.com/xps/2005/06/documentstructure");
				writer.SetAttribute("Target", "Structure/DocumentStructure.struct");
				writer.EndElement();
			}

			writer.EndElement();
			writer.EndDocument();
			writer.Flush();

			return writer.Stream;
		}

		private MemoryStream GetDocumentStructure()
		{
			Writer writer = new Writer(new MemoryStream());

			writer.StartDocument();
			writer.StartElement("DocumentStructure");
			writer.SetAttribute("xmlns", "http://schemas.microsoft.com/xps/2005/06/documentstructure");
			writer.StartElement("DocumentStructure.Outline");
			writer.StartElement("DocumentOutline");
			writer.SetAttribute("xml:lang", "en-US");

			WriteBookmarks(writer, _bookmarks.Content, 1);

			writer.EndElement();
			writer.EndElement();
			writer.EndElement();

			writer.EndDocument();
			writer.Flush();

			return writer.Stream;
		}

		private MemoryStream GetPackageRelations()
		{
			Writer writer = new Writer(new MemoryStream());

			writer.StartDocument();
			writer.StartElement("Relationships");
			writer.SetAttribute("xmlns", "http://schemas.openxmlformats.org/package/2006/relationships");
			writer.StartElement("Relationship");
			writer.SetAttribute("Id", "rId1");
			writer.SetAttribute("Type", "http://schemas.microsoft.com/xps/2005/06/fixedrepresentation");
			writer.SetAttribute("Target", "FixedDocumentSequence.fdseq");
			writer.EndElement();
			writer.StartElement("Relationship");
			writer.SetAttribute("Id", "rId2");
			writer.SetAttribute("Type", "http://schemas.openxmlformats.org/package/2006/relationships/metadata/core-properties");
			writer.SetAttribute("Target", "docProps/core.xml");
			writer.EndElement();
			// This relationship is present exactly when Generate adds the document thumbnail part.
			if (_thumbnail != null) {
				writer.StartElement("Relationship");
				writer.SetAttribute("Id", "rId3");
				writer.SetAttribute("Type", "http://schemas.openxmlformats.org/package/2006/relationships/metadata/thumbnail");
				writer.SetAttribute("Target", "docProps/thumbnail.png");
				writer.EndElement();
			}
			writer.EndElement();
			writer.EndDocument();
			writer.Flush();

			return writer.Stream;
		}

		private MemoryStream GetPageRelations(XpsPage page, int pageNo)
		{
			Writer writer = new Writer(new MemoryStream());

			writer.StartDocument();
			writer.StartElement("Relationships");
			writer.SetAttribute("xmlns", "http://schemas.openxmlformats.org/package/2006/relationships");

			foreach (Font font in page.Fonts) {
				writer.StartElement("Relationship");
				writer.SetAttribute("Id", font.RelationId());
				writer.SetAttribute("Type", "http://schemas.microsoft.com/xps/2005/06/required-resource");
				writer.SetAttribute("Target", font.ResourceName(true));
				writer.EndElement();
			}

			foreach (Image image in page.Images) {
				writer.StartElement("Relationship");
				writer.SetAttribute("Id", image.RelationId());
				writer.SetAttribute("Type", "http://schemas.microsoft.com/xps/2005/06/required-resource");
				writer.SetAttribute("Target", image.ResourceName(true));
				writer.EndElement();
			}

			if (page.Thumbnail != null) {
				writer.StartElement("Relationship");
				// The fonts plus images total is at least as high as any font or image relation
				// id, so adding the page number gives a thumbnail id beyond them all. For example,
				// with 2 fonts, 3 images and page 1, the thumbnail id is rId6.
				writer.SetAttribute("Id", "rId" + (_indexes[0] + _indexes[1] + pageNo).ToString());
				writer.SetAttribute("Type", "http://schemas.openxmlformats.org/package/2006/relationships/metadata/thumbnail");
				writer.SetAttribute("Target", "../Resources/Thumbnails/thumbnail" + pageNo.ToString() + ".png");
				writer.EndElement();
			}

			writer.EndElement();
			writer.EndDocument();
			writer.Flush();

			return writer.Stream;
		}


		/// <summary>
		/// This recurses once per bookmark nesting depth. Level 1 is for top-level bookmarks, and
		/// each child collection is written at one level deeper, right after its parent entry.
		/// </summary>
		private void WriteBookmarks(Writer writer, BookmarkCollection bookmarks, int level)
		{
			foreach (Bookmark bookmark in bookmarks) {
				writer.StartElement("OutlineEntry");
				writer.SetAttribute("OutlineLevel", level);
				writer.SetAttribute("Description", bookmark.Title);
				writer.SetAttribute("OutlineTarget", "../FixedDocument.fdoc#" + bookmark.Target.ResourceName());
				writer.EndElement();

				if (bookmark.Content.Count > 0) {
					WriteBookmarks(writer, bookmark.Content, level + 1);
				}
			}
		}

		/// <summary>
		/// Fonts are shared across pages. The first lookup is by the short hash key of the graphics
		/// font. After that, a new font whose internal name matches one already kept is replaced by
		/// the existing one.
		/// </summary>
		internal Font GetFont(Infragistics.Documents.Graphics.Font font)
		{
			ShortFontHashKey key = font.GetShortHashKey();
			if (_fontHash.ContainsKey(key)) {
				return (Font)_fontHash[key];
			}
			// _indexes[0] counts distinct fonts and _indexes[1] counts images. The relation id is
			// their sum at creation time. For example, after 2 fonts and 1 image, the next font
			// gets index 3 and relation id rId4.
			int index = ++_indexes[0];
			Font ret = new Font(index, _indexes[0] + _indexes[1], font.ToStream());
			string internalName = ret.InternalName;
			foreach (Font existingFont in _fonts) {
				if (internalName == existingFont.InternalName) {
					// The counter is stepped back so that the duplicate does not use up a font
					// index. The existing font keeps its own index and relation id.
					_indexes[0]--;
					return existingFont;
				}
			}
			_fonts.Add(ret);
			// Only the newly created font is entered under this key. A later request that resolved
			// to an existing font by name is matched again by name, not by hash.
			_fontHash.Add(key, ret);
			return ret;
		}

		/// <summary>
		/// Images are shared per source image and transparent color pair. The first request creates
		/// the image part, and later ones return the same object and relation id.
		/// </summary>
		internal Image GetImage(Infragistics.Documents.Graphics.Image image, Infragistics.Documents.Graphics.Color transparentColor)
		{
			Image.HashKey key = new Image.HashKey(image, transparentColor);
			if (_imageHash.ContainsKey(key)) {
				return (Image)_imageHash[key];
			}
			// The relation id uses the same sum of font and image counters as GetFont, so font and
			// image ids do not collide. For example, with 2 fonts, the first image gets rId3.
			int index = ++_indexes[1];
			Image ret = new Image(index, _indexes[0] + _indexes[1], image, transparentColor);
			_images.Add(ret);
			_imageHash.Add(key, ret);
			return ret;
		}

		/// <summary>
		/// One Target is kept per page and position. Repeated bookmarks or links to the same spot
		/// share one index and therefore one link target name.
		/// </summary>
		internal Target GetTarget(XpsPage page, float x, float y)
		{
			Target.HashKey key = new Target.HashKey(page, x, y);
			if (_targetHash.ContainsKey(key)) {
				return (Target)_targetHash[key];
			}
			int index = ++_indexes[2];
			Target ret = new Target(index, x, y);
			_targetHash.Add(key, ret);
			return ret;
		}
	}
}
