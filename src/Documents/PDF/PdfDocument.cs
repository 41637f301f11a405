/*
 * Builds a PDF document in memory and serializes it to a stream or file. Objects such as the
 * catalog, info, page tree, bookmarks, viewer preferences, pages, images, graphics states,
 * patterns and link actions go through Add, which gives each a sequential id and appends it to one
 * content list. The Get methods cache fonts, images, opacity states, patterns and URI actions, so
 * a repeated request reuses one object. Generate writes the header, then each listed object while
 * recording its byte offset, then the cross-reference table and trailer; with a signature it
 * writes to a memory buffer first. Generate releases the document's state afterwards, so an
 * instance produces one file.
 */
using System;
using String = System.String;
using System.Collections;
using System.Collections.Generic;
using IO = System.IO;
using Drawing = System.Drawing;
using DrawingDrawing2D = System.Drawing.Drawing2D;
using DrawingImaging = System.Drawing.Imaging;
using Reflection = System.Reflection;
using Security = System.Security;
using SecurityCryptography = System.Security.Cryptography;
using SecurityCryptographyX509Certificates = System.Security.Cryptography.X509Certificates;
using SecurityPermissions = System.Security.Permissions;
using Infragistics.Documents.PDF;
using Infragistics.Documents.PDF.Atoms;
using GraphicsPdf = Infragistics.Documents.Graphics;
using Utils = Infragistics.Documents.Utils;

namespace Infragistics.Documents.PDF
{
    /// <summary>
    /// Represents the Adobe PDF document.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    public class PdfDocument : IPdfPageCollection, System.Collections.Generic.IEnumerable<IPdfPage>, IEnumerable
    {
        #region Members

        #region Private Members

        private DisplayMode _displayMode;
        private Permissions _permissions;
        private string _owner;
        private string _user;
        /// <summary>
        /// Every object to be written, in the order Add received it; an object's position plus one
        /// is both its id and its cross-reference entry.
        /// </summary>
        private ObjectCollection _content;
        /// <summary>
        /// Per-kind running counters, pre-incremented so numbering starts at 1: slot 0 fonts, 1
        /// images, 2 graphics states, 3 patterns, 4 attachments.
        /// </summary>
        private int[] _indexes;
        /// <summary>
        /// Fonts handed out by GetFont; Generate walks this list to load data for the ones flagged
        /// Embed.
        /// </summary>
        private System.Collections.Generic.List<Font> _fonts;
        /// <summary>
        /// These caches map a source font key, image, opacity pair, brush or link string to a
        /// single PDF object, so equal requests share one object.
        /// </summary>
        private System.Collections.Generic.Dictionary<GraphicsPdf.ShortFontHashKey, Font> _fontHash;
        private System.Collections.Generic.Dictionary<GraphicsPdf.Image, Image> _imageHash;
        private System.Collections.Generic.Dictionary<ExtGState.HashKey, ExtGState> _egStateHash;
        private System.Collections.Generic.Dictionary<GraphicsPdf.Brush, Pattern> _patternHash;
        private System.Collections.Generic.Dictionary<String, URIAction> _uriHash;
        private PdfInfo _info;
        private PdfPageCollection _pages;
        private Bookmark _bookmarks;
        private AttachmentCollection _attachments;
        private ViewerPreferences _vp;
        private Catalog _catalog;
        /// <summary>
        /// Set by the first Sign call; when present, Generate buffers its output and applies the
        /// signature before copying the bytes out.
        /// </summary>
        private Signature _signature;
        private Utils.FlateCompressor _compressor;
        private Utils.FileBuffer _fb;
        private CipherType _cipher;

        #endregion // Private Members

        #endregion // Members

        #region Constructor

        /// <summary>
        /// Constructs an instance of PdfDocument class.
        /// </summary>
        public PdfDocument()
        {
            this._displayMode = DisplayMode.Default;
            this._permissions = new Permissions();
            this._content = new ObjectCollection();
            this._indexes = new int[5];
            this._fonts = new List<Font>(25);
            this._fontHash = new Dictionary<GraphicsPdf.ShortFontHashKey, Font>(100);
            this._imageHash = new Dictionary<GraphicsPdf.Image, Image>(100);
            this._egStateHash = new Dictionary<ExtGState.HashKey, ExtGState>(100);
            this._patternHash = new Dictionary<GraphicsPdf.Brush, Pattern>(100);
            this._uriHash = new Dictionary<String, URIAction>(100);
            this._cipher = CipherType.Default;
            this._info = new PdfInfo();
            this._pages = new PdfPageCollection();
            this._bookmarks = new Bookmark();
            this._attachments = new AttachmentCollection();
            this._vp = new ViewerPreferences();
            // The catalog receives the page tree, bookmark root and viewer preferences so it can
            // point to them.
            this._catalog = new Catalog(this._pages, this._bookmarks, this._vp);
            // Add order fixes the ids: catalog 1, info 2, page tree 3, bookmarks 4, viewer
            // preferences 5, so the first page added later gets id 6.
            this.Add(this._catalog);
            this.Add(this._info);
            this.Add(this._pages);
            this.Add(this._bookmarks);
            this.Add(this._vp);
        }

        #endregion // Constructor

        #region Methods
        #region Public Methods
        /// <summary>
        /// Sets the fonts' cipher type
        /// </summary>
        public CipherType Cipher
        {
            get { return this._cipher; }
            set { this._cipher = value; }
        }

        /// <summary>
        /// Gets or sets the way the document shall be displayed when opened.
        /// </summary>
        public DisplayMode DisplayMode
        {
            get { return this._displayMode; }
            set { this._displayMode = value; }
        }
        /// <summary>
        /// Gets or sets the FileBuffer - used during loading of a new PdfDocument.
        /// May be null when creating a new document - when loading an existing document 
        /// from file or stream, this member should not be null.
        /// </summary>
        public Utils.FileBuffer FileBuffer
        {
            get { return this._fb; }
            set { this._fb = value; }
        }
        /// <summary>
        /// Gets the PDF document's global information.
        /// </summary>
        public IPdfInfo Info
        {
            get { return this._info; }
        }
        /// <summary>
        /// Gets or sets the document's owner password.
        /// </summary>
        public string Owner
        {
            // Any non-null owner password makes Generate throw NotSupportedException instead of
            // writing a file.
            get { return this._owner; }
            set { this._owner = value; }
        }
        /// <summary>
        /// Gets the document's permissions regarding its use.
        /// </summary>
        public IPermissions Permissions
        {
            // If these permissions report IsRestricted, Generate runs a security demand and then
            // throws NotSupportedException instead of writing.
            get { return this._permissions; }
        }
        /// <summary>
        /// Gets or sets the document's user password.
        /// </summary>
        public string User
        {
            // As with Owner, any non-null value here makes Generate throw NotSupportedException.
            get { return this._user; }
            set { this._user = value; }
        }
        /// <summary>
        /// Gets the viewer preferences of the PDF document.
        /// </summary>
        public IViewerPreferences ViewerPreferences
        {
            get { return this._vp; }
        }
        #endregion // Public Methods

        #region Internal Methods
        internal Utils.FlateCompressor Compressor
        {
            get
            {
                // Created on first use and reused by every later caller of this property.
                if (this._compressor == null)
                    this._compressor = new Utils.FlateCompressor();
                return this._compressor;
            }
        }
        internal PdfPageCollection Pages
        {
            get { return this._pages; }
        }
        #endregion // Internal Methods
        #endregion // Methods

        #region IPdfPageCollection Members

        /// <summary>
        /// The explicit interface members forward to the page collection, so the document can be
        /// counted, indexed and enumerated as its pages.
        /// </summary>
        int IPdfPageCollection.Count
        {
            get
            {
                return this._pages.Count;
            }
        }
        IPdfPage IPdfPageCollection.this[int index]
        {
            get
            {
                return this._pages[index];
            }
        }
        System.Collections.Generic.IEnumerator<IPdfPage> System.Collections.Generic.IEnumerable<IPdfPage>.GetEnumerator()
        {
            return new PdfDocument.PageEnumerator(this._pages);
        }
        IEnumerator IEnumerable.GetEnumerator()
        {
            return new PdfDocument.PageEnumerator(this._pages);
        }
        /// <summary>
        /// Walks the live page collection by index rather than a snapshot.
        /// </summary>
        private class PageEnumerator : System.Collections.Generic.IEnumerator<IPdfPage>
        {
            private PdfPageCollection _pages;
            private int _index;

            public PageEnumerator(PdfPageCollection pages)
            {
                this._pages = pages;
                // Starting at -1 puts the cursor before the first page; Current is valid only
                // after MoveNext has returned true.
                this._index = -1;
            }
            IPdfPage System.Collections.Generic.IEnumerator<IPdfPage>.Current
            {
                get
                {
                    return this._pages[this._index];
                }
            }
            object IEnumerator.Current
            {
                get
                {
                    return this._pages[this._index];
                }
            }
            public void Dispose()
            {
                // After Dispose the collection reference is gone, so a further MoveNext or Current
                // fails.
                this._pages = null;
            }
            public void Reset()
            {
                this._index = -1;
            }
            public bool MoveNext()
            {
                this._index = this._index + 1;
                // Count is read on every step, so pages added while enumerating are still visited.
                if (this._index < this._pages.Count)
                    return true;
                return false;
            }


        }

        #endregion
        

        #region PdfDocument Members

        /// <summary>
        /// Add a new <see cref="Bookmark"/> at the given point in the specified page.
        /// </summary>
        /// <param name="pageIndex">The page's index.</param>
        /// <param name="x">The point's x coordinate.</param>
        /// <param name="y">The point's y coordinate.</param>
        /// <param name="title">The title of the <see cref="Bookmark"/>.</param>
        /// <param name="opened">True if the bookmark is expanded.</param>
        /// <returns>Return the coresponding <see cref="Bookmark"/> object.</returns>
        /// <exception cref="T:System.ArgumentNullException">Occurs when <paramref name="title"/> is <b>null</b>.</exception>
        public IBookmark AddBookmark(int pageIndex, float x, float y, string title, bool opened)
        {
            if (title == null)
                throw new ArgumentNullException("title");
            // Page index and coordinates are passed on as given; only the title is checked here.
            return this._bookmarks.AddBookmark(pageIndex, x, y, title, opened);
        }

        /// <summary>
        /// Add a page to the document.
        /// </summary>
        /// <returns>The created page.</returns>
        public IPdfPage AddPage()
        {
            // 612 by 792 in PDF's default unit of 1/72 inch is 8.5 by 11 inches.
            return this.AddPage(612, 792);
        }
        /// <summary>
        /// Add a page to the document.
        /// </summary>
        /// <param name="width">The width of the new page.</param>
        /// <param name="height">The height of the new page.</param>
        /// <returns>The created page.</returns>
        /// <exception cref="T:System.ArgumentOutOfRangeException">Occurs when <paramref name="width"/> isn't a positive value.</exception>
        /// <exception cref="T:System.ArgumentOutOfRangeException">Occurs when <paramref name="height"/> isn't a positive value.</exception>
        public IPdfPage AddPage(float width, float height)
        {
            // Zero and negative sizes are rejected; there is no upper bound.
            if (width <= 0)
                throw new ArgumentOutOfRangeException("width", "(0.0, ...]");
            if (height <= 0)
                throw new ArgumentOutOfRangeException("height", "(0.0, ...]");
            PdfPage page = new PdfPage(this._pages, width, height);
            // The page enters the page tree, which keeps page order, and goes through Add to get
            // an id and a place in the written output.
            this._pages.Add(page);
            this.Add(page);
            return page;
        }

        /// <summary>
        /// Adds external file to the document.
        /// </summary>
        /// <param name="fileName">The file to embedd.</param>
        /// <param name="name">The name to use in the document.</param>
        /// <param name="description">The desription to embedd in the document.</param>
        /// <param name="mimeType">The MIME type of the file.</param>
        /// <exception cref="T:System.ArgumentNullException">Occurs when <paramref name="fileName"/> is <b>null</b>.</exception>
        /// <exception cref="T:System.ArgumentNullException">Occurs when <paramref name="name"/> is <b>null</b>.</exception>
        public void AttachFile(string fileName, string name, string mimeType, string description)
        {
            if (fileName == null)
                throw new ArgumentNullException("fileName");
            if (name == null)
                throw new ArgumentNullException("name");
            // The whole file is read into memory and closed before the attachment is built, so
            // later changes to the file do not affect this call's data.
            IO.FileStream fs = new IO.FileStream(fileName, IO.FileMode.Open, IO.FileAccess.Read, IO.FileShare.Read);
            int size = (int)fs.Length;
            byte[] data = new byte[size];
            fs.Read(data, 0, size);
            fs.Close();
            // Attachments are numbered from counter slot 4 starting at 1; Generate wraps them in
            // an EmbeddedFiles object only when it runs.
            this._attachments.Add(new Attachment(++this._indexes[4], name, mimeType, description, new IO.MemoryStream(data)));
        }
        /// <summary>
        /// Adds external file to the document.
        /// </summary>
        /// <param name="stream">The file to embedd.</param>
        /// <param name="name">The name to use in the document.</param>
        /// <param name="description">The desription to embedd in the document.</param>
        /// <param name="mimeType">The MIME type of the file.</param>
        /// <exception cref="T:System.ArgumentNullException">Occurs when <paramref name="stream"/> is <b>null</b>.</exception>
        /// <exception cref="T:System.ArgumentNullException">Occurs when <paramref name="name"/> is <b>null</b>.</exception>
        public void AttachFile(IO.Stream stream, string name, string mimeType, string description)
        {
            if (stream == null)
                throw new ArgumentNullException("stream");
            if (name == null)
                throw new ArgumentNullException("name");
            // Unlike the file overload, nothing is read here; the stream goes straight to the
            // attachment.
            this._attachments.Add(new Attachment(++this._indexes[4], name, mimeType, description, stream));
        }

        /// <summary>
        /// Writes the generated data to a memory stream.
        /// </summary>
        /// <returns>The memory stream where the PDF document has been written.</returns>
        public IO.MemoryStream Generate()
        {
            // The stream is returned as Generate left it; nothing here rewinds it to the start.
            IO.MemoryStream stream = new IO.MemoryStream();
            this.Generate(stream);
            return stream;
        }
        /// <summary>
        /// Writes the generated data to a specified file.
        /// </summary>
        /// <param name="fileName">The name of the file where the PDF document will be written.</param>
        /// <exception cref="T:System.ArgumentNullException">Occurs when <paramref name="fileName"/> is <b>null</b>.</exception>
        public void Generate(string fileName)
        {
            if (fileName == null)
                throw new ArgumentNullException("fileName");
            this.VerifyEncryptionRights();
            // FileMode.Create replaces an existing file of the same name.
            IO.FileStream stream = new IO.FileStream(fileName, IO.FileMode.Create);
            this.Generate(stream);
            stream.Close();
        }

        /// <summary>
        /// Writes the generated data to a specified stream.
        /// </summary>
        /// <param name="stream">The stream.</param>
        /// <exception cref="T:System.ArgumentNullException">Occurs when <paramref name="stream"/> is <b>null</b>.</exception>
        public void Generate(IO.Stream stream)
        {
            if (stream == null)
                throw new ArgumentNullException("stream");
            this.VerifyEncryptionRights();

            // Base version, raised to 1.6 below when attachments or a signature are present.
            string version = "1.4";
            // Font data is loaded before any object is written, so the font objects are complete
            // when the loop below writes them.
            foreach (Font font in this._fonts)
            {
                if (font.Embed == true)
                    font.EmbedData();
            }
            if (this._attachments.Count > 0)
            {
                // Added only now, after all earlier objects, so it takes the next free id; it must
                // exist before the write loop for its offset to be recorded.
                EmbeddedFiles ef = new EmbeddedFiles(this._attachments);
                this.Add(ef);
                this._catalog.EmbeddedFiles = ef;
                version = "1.6";
            }
            Writer writer;
            // With a signature the file goes to a memory buffer first, because Signature.Apply
            // works on the finished writer output and the bytes are copied to the caller's stream
            // afterwards.
            if (this._signature != null)
            {
                AcroForm af = new AcroForm(this._signature);
                this.Add(af);
                this._catalog.AcroForm = af;
                writer = new Writer(new IO.MemoryStream());
                version = "1.6";
            }
            else
                writer = new Writer(stream);

            Encrypt eobj = null;
            Encryptor encr = null;
            // Any password or restricted permission stops generation here, before the writer has
            // written a single byte.
            if (this._owner != null || this._user != null || this._permissions.IsRestricted)
            {
                throw new NotSupportedException("Encryption has been requested for the document being published but encryption is not supported in this release.");
            }
            else
            {
                List<XRef> allXRefs = new List<XRef>();
                // Header line carrying the version chosen above.
                writer.Write("%PDF-" + version);
                writer.Write(Tokens.LineFeed);
                // A comment line of four fixed bytes follows the header line.
                writer.Write("%");
                writer.Write((byte)226);
                writer.Write((byte)227);
                writer.Write((byte)207);
                writer.Write((byte)211);
                writer.Write(Tokens.LineFeed);
                System.Version ver = null;
                // The assembly version is read under an asserted file permission; any failure is
                // swallowed and the comment below is written without a version.
                try
                {
                    new SecurityPermissions.FileIOPermission(SecurityPermissions.PermissionState.Unrestricted).Assert();
                    ver = Reflection.Assembly.GetExecutingAssembly().GetName().Version;
                    Security.CodeAccessPermission.RevertAssert();
                }
                catch
                {
                }
                writer.Write("%--------------------------------------------");
                writer.Write(Tokens.LineFeed);
                writer.Write("%");
                writer.Write(" Created with Infragistics Report Writer ");
                if (ver != null)
                {
                    writer.Write(ver.Major);
                    writer.Write(".");
                    writer.Write(ver.Minor);
                    writer.Write(".");
                    writer.Write(ver.Build);
                }
                writer.Write(Tokens.LineFeed);
                writer.Write("%--------------------------------------------");
                writer.Write(Tokens.LineFeed);
                // Counter is the number of bytes written so far, here the offset where the first
                // object will start.
                int currentOffset = writer.Counter;
                // Entry 0 is the free-list head with generation 65535, so the table has one more
                // entry than there are objects.
                allXRefs.Add(new XRef(0, 65535));
                int count = this._content.Count;
                for (int j = 0; j < count; ++j)
                {
                    IObject obj = this._content[j];
                    if (encr != null)
                        encr.UpdateKey(obj.Id);
                    // The offset is recorded before the object writes itself; entry j+1 matches
                    // content[j], whose id Add set to j+1. If the header ends at byte 150 and the
                    // catalog writes 90 bytes, the catalog's entry is 150 and the info object's is
                    // 240.
                    allXRefs.Add(new XRef(currentOffset, 0));
                    obj.Write(writer);
                    currentOffset = writer.Counter;
                }
                // After the loop currentOffset is where this xref keyword begins, the value
                // written after startxref below.
                writer.Write("xref");
                writer.Write(Tokens.LineFeed);
                // A single subsection starting at object 0 and covering every entry.
                writer.Write("0 ");
                writer.Write(allXRefs.Count);
                writer.Write(Tokens.LineFeed);
                foreach (XRef xref in allXRefs)
                {
                    writer.Write(xref.ResourceName());
                    writer.Write(Tokens.LineFeed);
                }
                writer.Write("trailer");
                writer.Write(Tokens.LineFeed);
                writer.Write("<<");
                writer.Write(Tokens.LineFeed);
                writer.Write("/Size ");
                // Size counts the free entry too: the five constructor objects plus two pages give
                // 8.
                writer.Write(allXRefs.Count);
                writer.Write(Tokens.LineFeed);
                writer.Write("/Root ");
                // Root and Info are written as references to the ids Add gave these objects in the
                // constructor.
                Reference catalog = new Reference(this._catalog);
                catalog.Write(writer);
                writer.Write(Tokens.LineFeed);
                writer.Write("/Info ");
                Reference info = new Reference(this._info);
                info.Write(writer);
                writer.Write(Tokens.LineFeed);
                if (eobj != null)
                {
                    writer.Write("/Encrypt ");
                    Reference el = new Reference(eobj);
                    el.Write(writer);
                    writer.Write(Tokens.LineFeed);
                }
                writer.Write(">>");
                writer.Write(Tokens.LineFeed);
                writer.Write("startxref");
                writer.Write(Tokens.LineFeed);
                writer.Write(currentOffset);
                writer.Write(Tokens.LineFeed);
                writer.Write("%%EOF");
            }//end if else encrypted file
            if (this._signature != null)
            {
                // The signature works on the complete buffered file; only then are the bytes
                // copied to the caller's stream.
                this._signature.Apply(writer);
                byte[] data = ((IO.MemoryStream)writer.Stream).ToArray();
                stream.Write(data, 0, data.Length);
            }
            // All state is dropped after writing, so a later Generate, AddPage, AttachFile or Get
            // call on this instance fails on a null field.
            this._content = null;
            this._fonts = null;
            this._fontHash = null;
            this._imageHash = null;
            this._egStateHash = null;
            this._patternHash = null;
            this._uriHash = null;
            this._catalog = null;
            this._info = null;
            this._pages = null;
            this._bookmarks = null;
            this._attachments = null;
            this._vp = null;
            this._compressor = null;
            this._signature = null;
        }

        /// <summary>
        /// Digitally signs the contents of this PdfDocument using the specified certificate.
        /// </summary>
        /// <param name="certificate">Specifies the X509Certificate to use to sign this PdfDocument.</param>
        /// <param name="reason">Specifies the reason for signing the document.</param>
        /// <param name="location">Specifies the location where this document has been signed.</param>
        /// <param name="contactInfo">Specifies the contact information of the signator. e.g. the email address.</param>
        public void Sign(SecurityCryptographyX509Certificates.X509Certificate2 certificate, String reason, String location, String contactInfo)
        {
            if (certificate == null)
                throw new ArgumentNullException("certificate");
            // Only the first certificate is kept; later calls leave the existing signature
            // unchanged without reporting it.
            if (this._signature == null)
                this._signature = new Signature(certificate, reason, location, contactInfo);
        }
        #endregion // PdfDocument Members

        #region Internal

        /// <summary>
        /// Gives obj the next id, one more than the current count, and links it back to this
        /// document before storing it; AddNotify runs last, once the id and owner are set.
        /// </summary>
        internal void Add(IObject obj)
        {
            obj.Id = this._content.Count + 1;
            obj.Document = this;
            this._content.Add(obj);
            obj.AddNotify();
        }
        /// <summary>
        /// Returns one shared graphics-state object per stroke and fill opacity pair; a new pair
        /// gets the next slot 2 number and an id through Add.
        /// </summary>
        internal ExtGState GetExtGState(float strokeOpacity, float fillOpacity)
        {
            ExtGState.HashKey key = new ExtGState.HashKey(strokeOpacity, fillOpacity);
            if (this._egStateHash.ContainsKey(key))
                return this._egStateHash[key];

            ExtGState eg = new ExtGState(++this._indexes[2], strokeOpacity, fillOpacity);
            this._egStateHash.Add(key, eg);
            this.Add(eg);
            return eg;
        }
        /// <summary>
        /// Lookup runs in two stages: first by short hash key, then, on a miss, by building a new
        /// font object and comparing its internal name with every known font. A name match returns
        /// the existing font and leaves the new object unused and not cached under this key. Embed
        /// and Subset are only ever switched on here, never off, so a request with embed false
        /// keeps an earlier true.
        /// </summary>
        internal Font GetFont(GraphicsPdf.Font font, bool embed, bool subset)
        {
            GraphicsPdf.ShortFontHashKey key = font.GetShortHashKey();
            if (this._fontHash.ContainsKey(key))
            {
                Font fnt = this._fontHash[key];
                if (embed)
                    fnt.Embed = true;
                if (subset)
                    fnt.Subset = true;
                return fnt;
            }
            // The counter is incremented even when the name check below reuses another font, so
            // font numbers can skip values.
            Font pdfFont = new Font(++this._indexes[0], font.ToStream());
            pdfFont.Document = this;
            string intName = pdfFont.InternalName; // need to call this here to ensure font is already initialized with data
            foreach (Font f in this._fonts)
            {
                if (intName == f.InternalName)
                {
                    if (embed)
                        f.Embed = true;
                    if (subset)
                        f.Subset = true;
                    return f;
                }
            }
            if (embed)
                pdfFont.Embed = true;
            if (subset)
                pdfFont.Subset = true;
            this._fonts.Add(pdfFont);
            this._fontHash.Add(key, pdfFont);
            return pdfFont;
        }
        /// <summary>
        /// Cached by the source image object, so an image drawn many times is stored and written
        /// once.
        /// </summary>
        internal Image GetImage(GraphicsPdf.Image image)
        {
            if (this._imageHash.ContainsKey(image))
                return this._imageHash[image];

            Image img = new Image(++this._indexes[1], image);
            this._imageHash.Add(image, img);
            this.Add(img);
            return img;
        }
        /// <summary>
        /// Hatch and texture brushes become tiling patterns, linear and radial gradients become
        /// shading patterns with a matrix, and other brush types give null. The matrices include
        /// the page's graphics transformation at the first request; later requests for the same
        /// brush get that cached pattern unchanged.
        /// </summary>
        internal Pattern GetPattern(GraphicsPdf.Brush brush, PdfPage page)
        {
            if (this._patternHash.ContainsKey(brush))
                return this._patternHash[brush];

            Pattern pattern = null;
            switch (brush.Type)
            {
                case GraphicsPdf.BrushType.Hatch:
                    GraphicsPdf.HatchBrush hb = (GraphicsPdf.HatchBrush)brush;
                    GraphicsPdf.Color bcolor = hb.BackColor;
                    GraphicsPdf.Color fcolor = hb.ForeColor;
                    // Each byte of the style pattern is one 8-pixel row of the tile, read from the
                    // most significant bit: a set bit paints the fore color, a clear bit the back
                    // color. A row of 0x81 gives fore at x 0 and 7 and back at x 1 to 6.
                    byte[] stylepattern = hb.GetStylePattern();
                    int styleLength = stylepattern.Length;
                    // The tile is 8 pixels wide and as tall as the style pattern has rows.
                    GraphicsPdf.Image img = new GraphicsPdf.Image(8, styleLength);
                    img.Preferences.Compressor = GraphicsPdf.ImageCompressors.Flate;
                    for (int y = 0; y < styleLength; ++y)
                    {
                        byte row = stylepattern[y];
                        for (int x = 0; x < 8; ++x)
                        {
                            if ((row & 0x80) == 0x00)
                                img.SetPixel(x, y, bcolor);
                            else
                                img.SetPixel(x, y, fcolor);
                            // Shifting left brings the next bit into the 0x80 position tested
                            // above.
                            row = (byte)(row << 1);
                        }
                    }
                    pattern = new TilingPattern(++this._indexes[3], img);
                    break;
                case GraphicsPdf.BrushType.Image:
                    break;
                case GraphicsPdf.BrushType.LinearGradientDirect:
                    GraphicsPdf.LinearGradientDirectBrush gbr = (GraphicsPdf.LinearGradientDirectBrush)brush;
                    // Only the x span of the brush rectangle is used, with y and height zero, so
                    // the shading axis is horizontal; its placement on the page comes from the
                    // matrix built next.
                    GraphicsPdf.Rectangle rect = new Infragistics.Documents.Graphics.Rectangle(gbr.Rectangle.X, 0.0f, gbr.Rectangle.Width, 0.0f);
                    AxialShading axial = new AxialShading(rect, gbr.Blend.Complete());
                    GraphicsPdf.Matrix tmat = new GraphicsPdf.Matrix();
                    tmat.Multiply(gbr.Transform, GraphicsPdf.MatrixOrder.Prepend);
                    tmat.Multiply(page.Graphics.Transformation, GraphicsPdf.MatrixOrder.Prepend);
                    pattern = new ShadingPattern(++this._indexes[3], axial);
                    pattern.Matrix = tmat;
                    break;
                case GraphicsPdf.BrushType.PathGradient:
                    break;
                case GraphicsPdf.BrushType.RadialGradientDirect:
                    GraphicsPdf.RadialGradientDirectBrush rgbr = (GraphicsPdf.RadialGradientDirectBrush)brush;
                    // The shading is a circle of the larger radius, scaled back to an ellipse by
                    // the matrix below. For RadiusX 10 and RadiusY 5, r is 10, sx is 1 and sy is
                    // 0.5.
                    float r = Math.Max(rgbr.RadiusX, rgbr.RadiusY);
                    float sx = rgbr.RadiusX / r;
                    float sy = rgbr.RadiusY / r;
                    GraphicsPdf.Point focus = rgbr.Focus.Clone();
                    // The focus offset from the center is divided by the scale so that scaling
                    // returns it to the given point: a y offset of 2 becomes 4 in circle space and
                    // 2 again after scaling by 0.5.
                    focus.X = rgbr.Center.X + (focus.X - rgbr.Center.X) / sx;
                    focus.Y = rgbr.Center.Y + (focus.Y - rgbr.Center.Y) / sy;
                    RadialShading radial = new RadialShading(rgbr.Center, r, focus, rgbr.Blend.Complete());
                    GraphicsPdf.Matrix rtmat = new GraphicsPdf.Matrix();
                    // Translating to the center, scaling by sx and sy, and translating back scales
                    // the circle about its own center; the brush transform and page transformation
                    // are then composed in.
                    rtmat.Multiply(new GraphicsPdf.Matrix(1, 0, 0, 1, -rgbr.Center.X, -rgbr.Center.Y), GraphicsPdf.MatrixOrder.Prepend);
                    rtmat.Multiply(new GraphicsPdf.Matrix(sx, 0, 0, sy, 0, 0), GraphicsPdf.MatrixOrder.Prepend);
                    rtmat.Multiply(new GraphicsPdf.Matrix(1, 0, 0, 1, rgbr.Center.X, rgbr.Center.Y), GraphicsPdf.MatrixOrder.Prepend);
                    rtmat.Multiply(rgbr.Transform, GraphicsPdf.MatrixOrder.Prepend);
                    rtmat.Multiply(page.Graphics.Transformation, GraphicsPdf.MatrixOrder.Prepend);
                    pattern = new ShadingPattern(++this._indexes[3], radial);
                    pattern.Matrix = rtmat;
                    break;
                case GraphicsPdf.BrushType.Solid:
                    break;
                case GraphicsPdf.BrushType.TextureDirect:
                    GraphicsPdf.TextureDirectBrush tbr = (GraphicsPdf.TextureDirectBrush)brush;
                    GraphicsPdf.Matrix ttmat = new GraphicsPdf.Matrix();
                    ttmat.Multiply(tbr.Transform, GraphicsPdf.MatrixOrder.Prepend);
                    ttmat.Multiply(page.Graphics.Transformation, GraphicsPdf.MatrixOrder.Prepend);
                    // The brush's own image is used directly as the tile.
                    pattern = new TilingPattern(++this._indexes[3], tbr.Image);
                    pattern.Matrix = ttmat;
                    break;
            }
            // Image, path gradient and solid brushes leave pattern null; that null is still
            // cached but not passed to Add.
            this._patternHash.Add(brush, pattern);
            if (pattern != null)
                this.Add(pattern);
            return pattern;
        }
        /// <summary>
        /// One action object per distinct reference string; the dictionary compares keys by exact
        /// value, so references differing only in case get separate actions.
        /// </summary>
        internal URIAction GetURI(string reference)
        {
            if (this._uriHash.ContainsKey(reference))
                return this._uriHash[reference];

            URIAction uri = new URIAction(reference);
            this._uriHash.Add(reference, uri);
            this.Add(uri);
            return uri;
        }

        #endregion

        private static void VerifyEncryptionRightsHelper(System.Security.Permissions.SecurityPermission perm)
        {
            perm.Demand();
        }

        /// <summary>
        /// Does nothing unless permissions are restricted; then it asserts and demands the
        /// unmanaged-code security permission before any output is produced.
        /// </summary>
        private void VerifyEncryptionRights()
        {
            if (this._permissions.IsRestricted)
            {
                System.Security.Permissions.SecurityPermission perm = new Security.Permissions.SecurityPermission(Security.Permissions.SecurityPermissionFlag.UnmanagedCode);
                perm.Assert();
                PdfDocument.VerifyEncryptionRightsHelper(perm);
            }
        }
    }
}
