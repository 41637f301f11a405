using System;
using System.IO;
using System.Xml;
using System.Runtime.InteropServices;
using System.Collections.Generic;

using Infragistics.Documents.Utils;
using Infragistics.Documents.Graphics;
using Infragistics.Documents.TTF;
using Infragistics.Documents.PDF;
using Infragistics.Documents.XPS;


using Infragistics.Documents.Report.Section;
using Infragistics.Documents.Report.Bookmarks;
using Infragistics.Documents.Report.TOC;
using Infragistics.Documents.Report.Index;
using Infragistics.Documents.Report.Headings;
using Infragistics.Documents.Report.Text;
using Infragistics.Documents.Report.Preferences;
using Infragistics.Documents.Report.Projection;
using Infragistics.Documents.Report.Collectors;
using Infragistics.Documents.Report.Attachments;
using Infragistics.Documents.Report.IO.XML;
using Infragistics.Documents.Report.IO.PlainText;
using Targets = Infragistics.Documents.Report.Targets;
using PDFPreferences = Infragistics.Documents.Report.Preferences.PDF;
using XPSPreferences = Infragistics.Documents.Report.Preferences.XPS;
using Stream = System.IO.Stream;
using FontHashKey = Infragistics.Documents.TTF.FontHashKey;
using Attachment = Infragistics.Documents.Report.Attachments.Attachment;
using AttachmentCollection = Infragistics.Documents.Report.Attachments.AttachmentCollection;
using Bookmark = Infragistics.Documents.Report.Bookmarks.Bookmark;
using Destination = Infragistics.Documents.Report.Projection.Destination;
using Reader = Infragistics.Documents.Report.IO.XML.Reader;

namespace Infragistics.Documents.Report
{
    /// <summary>
    /// Presents a report.
    /// </summary>
    /// <remarks>
    /// <para>
    /// The report consists of <see cref="Section.ISection">section</see> collection and attachment collection.
    /// Bookmark and TOC structures are optional.
    /// </para>
    /// </remarks>
    [ComVisible(true)]
    public class Report 
    {
        #region Fields

        //private fields
        private IInfo _info;
        private ICallback _callback;
        private FileBuffer _fb;
        private IFontMapper _fontMapper;
        private IImageLoader _imageLoader;
        private IMetafileLoader _metafileLoader;
        private IFontLoader _fontLoader;
        private IPathResolver _pathResolver;
        private IPreferences _preferences;
        private Bookmarks.Bookmarks _bookmarks;
        private AttachmentCollection _attachments;
        private TOC.TOC _toc;
        private Index.Index _index;
        private SectionCollection _sections;
        private Dictionary<string, List<Infragistics.Documents.Report.Targets.ReportTarget>> _targets;
        private Projection.Projection _projection;
        private Dictionary<FontHashKey, Infragistics.Documents.TTF.Font> _ttFonts;
        private Dictionary<Infragistics.Documents.Graphics.Font, int> _fontIndexes;
        private Dictionary<Infragistics.Documents.Graphics.Brush, int> _brushIndexes;
        private Dictionary<Infragistics.Documents.Graphics.Pen, int> _penIndexes;
        private Dictionary<Infragistics.Documents.Graphics.Image, int> _imageIndexes;
        private Dictionary<Infragistics.Documents.Report.Text.Style, int> _styleIndexes;
        private Dictionary<Infragistics.Documents.Report.Text.Hyperlink, int> _hyperlinkIndexes;
        private List<Infragistics.Documents.Graphics.Font> _fonts;
        private List<Infragistics.Documents.Graphics.Brush> _brushes;
        private List<Infragistics.Documents.Graphics.Pen> _pens;
        private List<Infragistics.Documents.Graphics.Image> _images;
        private List<Infragistics.Documents.Report.Text.Style> _styles;
        private List<Infragistics.Documents.Report.Text.Hyperlink> _hyperlinks;

        #endregion Fields
      
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="Report"/> class.
        /// </summary>
        public Report()
        {
            _info = new Info();
            _preferences = new Preferences.Preferences();

            _bookmarks = new Bookmarks.Bookmarks();
            _attachments = new AttachmentCollection();
            _sections = new SectionCollection();

            // Targets are grouped by name. The capacity given here only pre-sizes the table and
            // does not limit it.
            _targets = new Dictionary<string, List<Targets.ReportTarget>>(100);

            _ttFonts = new Dictionary<FontHashKey, Infragistics.Documents.TTF.Font>(100);
            _fontIndexes = new Dictionary<Graphics.Font, int>(100);
            _brushIndexes = new Dictionary<Graphics.Brush, int>(100);
            _penIndexes = new Dictionary<Graphics.Pen, int>(100);
            _imageIndexes = new Dictionary<Graphics.Image, int>(100);
            _styleIndexes = new Dictionary<Infragistics.Documents.Report.Text.Style, int>(100);
            _hyperlinkIndexes = new Dictionary<Infragistics.Documents.Report.Text.Hyperlink, int>(100);


            // Each resource list is paired with an index dictionary above. The dictionary maps an
            // object to its position in the list, so both must be updated together.
            _fonts = new List<Graphics.Font>();
            _brushes = new List<Graphics.Brush>();
            _pens = new List<Graphics.Pen>();
            _images = new List<Graphics.Image>();
            _styles = new List<Infragistics.Documents.Report.Text.Style>();
            _hyperlinks = new List<Infragistics.Documents.Report.Text.Hyperlink>();
        }

        #endregion Constructors

        #region Properties

        #region Bookmarks

        /// <summary>
        /// Gets the object that supports managing the report bookmark structure.
        /// </summary>
        /// <value>
        /// An <see cref="IBookmarks"/> interface that contains collection of bookmarks.
        /// </value>
        public IBookmarks Bookmarks
        {
            get { return _bookmarks; }
        }

        #endregion Bookmarks

        #region Callback

        /// <summary>
        /// Gets or sets the callback object.
        /// </summary>
        /// <value>
        /// An <see cref="ICallback"/> interface.
        /// </value>
        public ICallback Callback
        {
            get { return _callback; }
            set { _callback = value; }
        }

        #endregion Callback

        #region FileBuffer

        /// <summary>
        /// Gets or sets the value of the file buffer.
        /// </summary>
        /// <value>
        /// A <see cref="FileBuffer"/> object.
        /// </value>
        public FileBuffer FileBuffer
        {
            get { return _fb; }
            set { _fb = value; }
        }

        #endregion FileBuffer

        #region FontLoader

        /// <summary>
        /// Gets or sets the font loader.
        /// </summary>
        /// <value>
        /// An <see cref="IFontLoader"/> interface.
        /// </value>
        public IFontLoader FontLoader
        {
            get { return _fontLoader; }
            set { _fontLoader = value; }
        }

        #endregion FontLoader

        #region FontMapper

        /// <summary>
        /// Gets or sets the font mapper.
        /// </summary>
        /// <value>
        /// An <see cref="IFontMapper"/> interface.
        /// </value>
        public IFontMapper FontMapper
        {
            get { return _fontMapper; }
            set { _fontMapper = value; }
        }

        #endregion FontMapper

        #region ImageLoader

        /// <summary>
        /// Gets or sets the image loader.
        /// </summary>
        /// <value>
        /// An <see cref="IImageLoader"/> interface.
        /// </value>
        public IImageLoader ImageLoader
        {
            get { return _imageLoader; }
            set { _imageLoader = value; }
        }

        #endregion ImageLoader

        #region Info

        /// <summary>
        /// Gets the object that supports report metadata.
        /// </summary>
        /// <value>
        /// An <see cref="IInfo"/> interface.
        /// </value>
        public IInfo Info
        {
            get { return _info; }
        }

        #endregion Info

        #region MetafileLoader

        /// <summary>
        /// Gets or sets the metafile loader.
        /// </summary>
        /// <value>
        /// An <see cref="IMetafileLoader"/> interface.
        /// </value>
        public IMetafileLoader MetafileLoader
        {
            get { return _metafileLoader; }
            set { _metafileLoader = value; }
        }

        #endregion MetafileLoader

        #region PathResolver

        /// <summary>
        /// Gets or sets the path resolver.
        /// </summary>
        /// <value>
        /// An <see cref="IPathResolver"/> interface.
        /// </value>
        public IPathResolver PathResolver
        {
            get { return _pathResolver; }
            set { _pathResolver = value; }
        }

        #endregion PathResolver

        #region Preferences

        /// <summary>
        /// Gets the object that supports report preferences.
        /// </summary>
        /// <value>
        /// An <see cref="IPreferences"/> interface that contains a set of preferences.
        /// </value>
        public IPreferences Preferences
        {
            get { return _preferences; }
        }

        #endregion Preferences

        #region Attachments

        /// <summary>
        /// Gets the file attachment collection.
        /// </summary>
        /// <value>
        /// A file attachment collection.
        /// </value>
        internal AttachmentCollection Attachments
        {
            get { return _attachments; }
        }

        #endregion Attachments

        #region Brushes

        /// <summary>
        /// Gets the brush collection.
        /// </summary>
        /// <value>
        /// A <see cref="List{Brush}"/> object containing the brush collection.
        /// </value>
        internal List<Infragistics.Documents.Graphics.Brush> Brushes
        {
            get { return _brushes; }
        }

        #endregion Brushes

        #region BrushIndexes

        /// <summary>
        /// Gets the brush index collection.
        /// </summary>
        /// <value>
        /// A <see cref="Dictionary{Brush, Int32}"/> object containing the brush index collection.
        /// </value>
        internal Dictionary<Graphics.Brush, int> BrushIndexes
        {
            get { return _brushIndexes; }
        }

        #endregion BrushIndexes

        #region FontIndexes

        /// <summary>
        /// Gets the font index collection.
        /// </summary>
        /// <value>
        /// A <see cref="Dictionary{Font, Int32}"/> object containing the font index collection.
        /// </value>
        internal Dictionary<Graphics.Font, int> FontIndexes
        {
            get { return _fontIndexes; }
        }

        #endregion FontIndexes

        #region Fonts

        /// <summary>
        /// Gets the font collection.
        /// </summary>
        /// <value>
        /// A <see cref="List{Font}"/> object containing the font collection.
        /// </value>
        internal List<Graphics.Font> Fonts
        {
            get { return _fonts; }
        }

        #endregion Fonts

        #region HyperlinkIndexes

        /// <summary>
        /// Gets the hyperlink index collection.
        /// </summary>
        /// <value>
        /// A table containing the hyperlink index collection.
        /// </value>
        internal Dictionary<Infragistics.Documents.Report.Text.Hyperlink, int> HyperlinkIndexes
        {
            get { return _hyperlinkIndexes; }
        }

        #endregion HyperlinkIndexes

        #region Hyperlinks

        /// <summary>
        /// Gets the hyperlink collection.
        /// </summary>
        /// <value>
        /// A <see cref="List{Hyperlink}"/> object containing the hyperlink collection.
        /// </value>
        internal List<Infragistics.Documents.Report.Text.Hyperlink> Hyperlinks
        {
            get { return _hyperlinks; }
        }

        #endregion Hyperlinks

        #region ImageIndexes

        /// <summary>
        /// Gets the image index collection.
        /// </summary>
        /// <value>
        /// A <see cref="Dictionary{Image, Int32}"/> object containing the image index collection.
        /// </value>
        internal Dictionary<Graphics.Image, int> ImageIndexes
        {
            get { return _imageIndexes; }
        }

        #endregion ImageIndexes

        #region Images

        /// <summary>
        /// Gets the image collection.
        /// </summary>
        /// <value>
        /// A <see cref="List{Image}"/> object containing the images.
        /// </value>
        internal List<Infragistics.Documents.Graphics.Image> Images
        {
            get { return _images; }
        }

        #endregion Images

        #region Index

        /// <summary>
        /// Gets or sets the report index.
        /// </summary>
        /// <value>
        /// A report <see cref="Index.Index">index</see> object.
        /// </value>
        internal Index.Index Index
        {
            get { return _index; }
            set { _index = value; }
        }

        #endregion Index

        #region PenIndexes

        /// <summary>
        /// Gets the pen index collection.
        /// </summary>
        /// <value>
        /// A <see cref="Dictionary{Pen, Int32}"/> object containing the pen index collection.
        /// </value>
        internal Dictionary<Graphics.Pen, int> PenIndexes
        {
            get { return _penIndexes; }
        }

        #endregion PenIndexes

        #region Pens

        /// <summary>
        /// Gets the pen collection.
        /// </summary>
        /// <value>
        /// A <see cref="List{Pen}"/> object containing the pen collection.
        /// </value>
        internal List<Infragistics.Documents.Graphics.Pen> Pens
        {
            get { return _pens; }
        }

        #endregion Pens

        #region Sections

        /// <summary>
        /// Gets the section collection.
        /// </summary>
        /// <value>
        /// A section <see cref="List{Section}">collection</see>.
        /// </value>
        internal SectionCollection Sections
        {
            get { return _sections; }
        }

        #endregion Sections

        #region StyleIndexes

        /// <summary>
        /// Gets the style index collection.
        /// </summary>
        /// <value>
        /// A <see cref="Dictionary{Style, Int32}"/> object containing the report style index collection.
        /// </value>
        internal Dictionary<Infragistics.Documents.Report.Text.Style, int> StyleIndexes
        {
            get { return _styleIndexes; }
        }

        #endregion StyleIndexes

        #region Styles

        /// <summary>
        /// Gets the style collection.
        /// </summary>
        /// <value>
        /// A <see cref="List{Style}"/> object containing the report style collection.
        /// </value>
        internal List<Infragistics.Documents.Report.Text.Style> Styles
        {
            get { return _styles; }
        }

        #endregion Styles

        #region TOC

        /// <summary>
        /// Gets or sets the table of contents.
        /// </summary>
        /// <value>
        /// A report table of contents.
        /// </value>
        internal TOC.TOC TOC
        {
            get { return _toc; }
            set { _toc = value; }
        }

        #endregion TOC

        #region TTFonts

        /// <summary>
        /// Gets the TrueType font collection.
        /// </summary>
        /// <value>
        /// A <see cref="Dictionary{FontHashKey, Font}"/> object containing the TrueType font collection.
        /// </value>
        internal Dictionary<Infragistics.Documents.TTF.FontHashKey, Infragistics.Documents.TTF.Font> TTFonts
        {
            get { return _ttFonts; }
        }

        #endregion TTFonts

        #endregion Properties

        #region Methods
                
        #region AddSection

        /// <summary>
        /// Create <see cref="Section.ISection">section</see> object and adds it to the 
        /// collection of document sections. 
        /// </summary>
        /// <returns>A <see cref="Section.ISection">section</see> object.</returns>
        public ISection AddSection()
        {
            Section.Section section = new Infragistics.Documents.Report.Section.Section(this);
            _sections.Add(section);

            return section;
        }

        #endregion AddSection

        #region AddTarget

        /// <summary>
        /// Keeps every target registered under a name, in insertion order. Adding the same target
        /// again under the same name is ignored; the same target may still appear under other
        /// names.
        /// </summary>
        internal void AddTarget(string name, Targets.ReportTarget target)
        {
            List<Targets.ReportTarget> targets;
            if (!_targets.ContainsKey(name))
            {
                targets = new List<Targets.ReportTarget>();
                targets.Add(target);
                _targets.Add(name, targets);
                return;
            }

            targets = _targets[name];
            if (!targets.Contains(target))
            {
                _targets[name].Add(target);
            }
        }

        #endregion AddTarget

        #region AttachFile

        /// <summary>
        /// Embeds a file into the report document.
        /// </summary>
        /// <param name="fileName">The file name.</param>
        /// <param name="name">The name of the attachment object.</param>
        /// <param name="mimeType"> 
        /// The file's internet media type (also know as MIME types or content types), which is
        /// describes the nature and format of the data. MIME types consists of a main category
        /// (such application or text) and subcategory (such html or plain text) and are separated
        /// by a forward slash. Appendix G in the PDF specification identifies many audio, video,
        /// and software MIME types.
        /// </param>
        /// <param name="description">Short description of the file. 
        /// This description can be visible to users if they e.g. do not have the appropriate 
        /// software or operating system to launch an attachment.</param>
        public void AttachFile(string fileName, string name, string mimeType, string description)
        {
            if (fileName == null)
            {
                throw new ArgumentNullException("fileName");
            }

            if (name == null)
            {
                throw new ArgumentNullException("name");
            }

            // The whole file is copied into memory at once, so the attachment does not depend on
            // the file after this call. The cast to int limits the file size to int.MaxValue
            // bytes.
            FileStream fs = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.Read);
            int len = (int)fs.Length;
            byte[] content = new byte[len];
            fs.Read(content, 0, len);
            fs.Close();

            _attachments.Add(
                new Attachment(name, mimeType, description, new MemoryStream(content))
            );
        }

        /// <summary>
        /// Embeds a file into the report document.
        /// </summary>
        /// <param name="stream">The file stream.</param>
        /// <param name="name">The name of the attachment object.</param>
        /// <param name="mimeType"> 
        /// The file's internet media type (also know as MIME types or content types), which is
        /// describes the nature and format of the data. MIME types consists of a main category
        /// (such application or text) and subcategory (such html or plain text) and are separated
        /// by a forward slash. Appendix G in the PDF specification identifies many audio, video,
        /// and software MIME types.
        /// </param>
        /// <param name="description">Short description of the file. 
        /// This description can be visible to users if they e.g. do not have the appropriate 
        /// software or operating system to launch an attachment.</param>
        public void AttachFile(Stream stream, string name, string mimeType, string description)
        {
            if (stream == null)
            {
                throw new ArgumentNullException("stream");
            }

            if (name == null)
            {
                throw new ArgumentNullException("name");
            }

            // The caller's stream is stored as it is, not copied. It is read when the report is
            // published, so it must stay open and positioned until then.
            _attachments.Add(
                new Attachment(name, mimeType, description, stream)
            );
        }

        #endregion AttachFile

        #region Generate

        /// <summary>
        /// Generate the report projection.
        /// </summary>
        /// <returns>The collection of report pages.</returns>
        public Projection.IProjectionPageCollection Generate()
        {
            // Generating does not re-layout a report that is already measured; call Reset first
            // after changing the content.
            Measure();

            return _projection.Pages;
        }

        #endregion Generate

        #region GetTarget

        /// <summary>
        /// Returns null, not an empty list, when no target has been registered under the name.
        /// </summary>
        internal List<Infragistics.Documents.Report.Targets.ReportTarget> GetTarget(string name)
        {
            if (_targets.ContainsKey(name))
            {
                return _targets[name];
            }

            return null;
        }

        #endregion GetTarget

        #region Load

        /// <summary>
        /// Loads the report from a file.
        /// </summary>
        /// <param name="fileName"> A file containing the report.</param>
        public void Load(string fileName)
        {
            if (fileName == null)
            {
                throw new ArgumentNullException("fileName");
            }

            // XmlResolver is set to null, so external entities and DTDs referenced by the file are
            // not fetched while the report is loaded.
            XmlTextReader reader = new XmlTextReader(fileName);
            reader.XmlResolver = null;
            Load(reader);
            reader.Close();
        }

        /// <summary>
        /// Loads the report from the specified stream.
        /// </summary>
        /// <param name="stream"> The stream containing the report.</param>
        public void Load(Stream stream)
        {
            if (stream == null)
            {
                throw new ArgumentNullException("stream");
            }

            // The stream is not closed here; the caller keeps ownership of it.
            XmlTextReader reader = new XmlTextReader(stream);
            reader.XmlResolver = null;
            Load(reader);
        }

        /// <summary>
        /// Loads the report from the specified <see cref="TextReader">text reader</see>.
        /// </summary>
        /// <param name="reader">The System.IO.TextReader containing the report.</param>
        public void Load(TextReader reader)
        {
            if (reader == null)
            {
                throw new ArgumentNullException("reader");
            }

            XmlTextReader   _reader = new XmlTextReader(reader);
            _reader.XmlResolver = null;
            Load(_reader);
        }

        /// <summary>
        /// Loads the report from the specified XML reader.
        /// </summary>
        /// <param name="reader"> The XML reader to load the report from.</param>
        public void Load(XmlTextReader reader)
        {
            if (reader == null)
            {
                throw new ArgumentNullException("reader");
            }

            // Loading adds to the current report's content and does not clear it first.
            Reader _reader = new Reader(this);
            _reader.Read(reader);
        }

        #endregion Load

        #region Print

        /// <summary>
        /// Prints the report.
        /// </summary>
        /// <param name="printerName">The name of the printer to be used.</param>
        public void Print(string printerName)
        {
            // Printing reuses the cached layout, just as Generate and Publish do.
            Measure();
            
            PrintManager printManager = new PrintManager(this, printerName);
            printManager.Print(_projection.Pages);
        }

        #endregion Print

        #region Reset

        /// <summary>
        /// Removes the cached data used for report generation.
        /// </summary>
        /// <remarks>
        /// This method clears cached data held until report generation, which is useful if you want to
        /// change generate different versions of a report. It does not however removes the core content.
        /// </remarks>
        public void Reset()
        {
            // Dropping the projection makes the next Measure lay everything out again. Bookmarks,
            // contents and index are rebuilt from the headings at that point, so their generated
            // content is cleared here too. Sections, attachments and the resource lists are kept.
            _projection = null;

            foreach (Section.Section section in _sections)
            {
                section.Reset();
            }

            _bookmarks.Root = null;

            if (_toc != null)
            {
                _toc.Reset();
            }

            if (_index != null)
            {
                _index.Reset();
            }
        }

        #endregion Reset

        #region Export

        /// <summary>
        /// Publishes the report using specified format.
        /// </summary>
        /// <param name="fileName">The name of output file.</param>
        /// <param name="format">The document file format.</param>
        public void Publish(string fileName, FileFormat format)
        {
            if (fileName == null)
            {
                throw new ArgumentNullException("fileName");
            }

            FileStream st = null;
            try
            {
                // FileMode.Create truncates an existing file. The stream is closed even when
                // publishing throws, which can leave a partial file behind.
                st = new FileStream(fileName, FileMode.Create);
                Publish(st, format);
            }
            finally
            {
                if (st != null)
                {
                    st.Close();
                }
            }
        }

        /// <summary>
        /// Publishes the report to the specified stream using specified format.
        /// </summary>
        /// <param name="stream">The output stream.</param>
        /// <param name="format">The document file format.</param>
        /// <remarks>
        /// This way of publishing is useful for server web applications but is not
        /// applicable with selected formats as XPS.
        /// </remarks>
        public void Publish(Stream stream, FileFormat format)
        {
            if (stream == null)
            {
                throw new ArgumentNullException("stream");
            }

            switch (format)
            {
                case FileFormat.PDF:
                    #region Generate PDF

                    PdfDocument pdf = new PdfDocument();

                    // Report metadata is copied into the PDF before any page is added. Which
                    // report field becomes the PDF Author depends on AuthorType; any other
                    // AuthorType value leaves Author unset.
                    pdf.Info.Title = _info.Title;
                    pdf.Info.Subject = _info.Subject;
                    pdf.Info.Keywords = _info.Keywords;

                    switch (_preferences.PDF.Info.AuthorType)
                    {
                        case PDFPreferences.AuthorType.Author:
                            pdf.Info.Author = _info.Author;
                            break;

                        case PDFPreferences.AuthorType.Manager:
                            pdf.Info.Author = _info.Manager;
                            break;

                        case PDFPreferences.AuthorType.Company:
                            pdf.Info.Author = _info.Company;
                            break;
                    }

                    // Creator is written only when ShowCreator is enabled.
                    if (_preferences.PDF.Info.ShowCreator)
                    {
                        pdf.Info.Creator = _info.Creator;
                    }

                    pdf.Info.Created = _info.Created;
                    pdf.Info.Modified = _info.Modified;

                    // Info is cast to its concrete type to reach the custom properties, so _info
                    // must always be an Info instance.
                    foreach (KeyValuePair<string, string> prop in ((Info)_info).Properties)
                    {
                        pdf.Info.AddProperty(prop.Key, prop.Value);
                    }

                    // Only the Default and AES cipher values are passed through; any other value
                    // leaves the document's own default cipher in place.
                    switch (_preferences.PDF.Encryptor.Cipher)
                    {
                        case Infragistics.Documents.PDF.CipherType.Default:
                            pdf.Cipher = Infragistics.Documents.PDF.CipherType.Default;
                            break;

                        case Infragistics.Documents.PDF.CipherType.AES:
                            pdf.Cipher = Infragistics.Documents.PDF.CipherType.AES;
                            break;
                    }

                    pdf.Owner = _preferences.PDF.Encryptor.Password.Owner;
                    pdf.User = _preferences.PDF.Encryptor.Password.User;

                    pdf.Permissions.Add = _preferences.PDF.Encryptor.Permissions.Add;
                    pdf.Permissions.Copy = _preferences.PDF.Encryptor.Permissions.Copy;
                    pdf.Permissions.Modify = _preferences.PDF.Encryptor.Permissions.Modify;
                    pdf.Permissions.Print = _preferences.PDF.Encryptor.Permissions.Print;

                    pdf.ViewerPreferences.HideToolbar = _preferences.PDF.Viewer.HideToolbar;
                    pdf.ViewerPreferences.HideMenubar = _preferences.PDF.Viewer.HideMenubar;
                    pdf.ViewerPreferences.HideWindowUI = _preferences.PDF.Viewer.HideWindowUI;
                    pdf.ViewerPreferences.FitWindow = _preferences.PDF.Viewer.FitWindow;
                    pdf.ViewerPreferences.CenterWindow = _preferences.PDF.Viewer.CenterWindow;

                    foreach (Attachment attachment in _attachments)
                    {
                        pdf.AttachFile(attachment.Content, attachment.Name, attachment.MimeType, attachment.Description);
                    }

                    // The file buffer is used only when one has been assigned.
                    if (_fb != null)
                    {
                        pdf.FileBuffer = _fb;
                    }

                    // Layout happens after the document is set up, because page sizes come from
                    // the projection.
                    Measure();

                    // All pages are created and numbered before any page is drawn, so links and
                    // destinations drawn on one page can refer to any other page through
                    // AbsoluteIndex.
                    int pageIndex = 0;
                    foreach (ProjectionPage page in _projection.Pages)
                    {
                        pdf.AddPage(page.Width, page.Height);
                        page.AbsoluteIndex = pageIndex;
                        pageIndex++;
                    }

                    //Finally rendering each of pages
                    foreach (ProjectionPage page in _projection.Pages)
                    {
                        // Each page is drawn on the PDF page that matches its absolute index, and
                        // its graphics are flushed before the next page is drawn.
                        IPdfPage pdfPage = pdf.Pages[page.AbsoluteIndex];
                        page.Draw(pdfPage.Graphics);
                        pdfPage.Graphics.Flush();
                    }

                    // if document has at least one bookmark, set document to show bookmarks 
                    if (_bookmarks.Root.Content.Count > 0)
                    {
                        // set the mode
                        pdf.DisplayMode = DisplayMode.Bookmarks;

                        // iterate over report bookmarks collection
                        foreach (Bookmark bookmark in _bookmarks.Root.Content)
                        {
                            // for PDF bookmark destination is page and X/Y coordinates

                            Destination projDest = bookmark.Text.GetDestination();

                            Infragistics.Documents.PDF.IBookmark pdfBK = pdf.AddBookmark(
                                projDest.Page.AbsoluteIndex,
                                projDest.X,
                                projDest.Y,
                                bookmark.GetTitle(),
                                bookmark.Level.Opened
                            );

                            BuildPDFBookmarks(bookmark.Content, pdfBK);
                        }
                    }

                    // The document is signed only when a certificate is set. Signing is configured
                    // after all content is in place and before the file is generated.
                    if (_preferences.PDF.Signature.Certificate != null)
                    {
                        pdf.Sign(
                            _preferences.PDF.Signature.Certificate,
                            _preferences.PDF.Signature.Reason,
                            _preferences.PDF.Signature.Location,
                            _preferences.PDF.Signature.ContactInfo
                        );
                    }

                    // The output is written to the caller's stream, which is not closed here.
                    pdf.Generate(stream);

                    #endregion Generate PDF
                    break;

                case FileFormat.XPS:
                    #region Generate XPS

                    XpsDocument xps = new XpsDocument();

                    // XPS has its own mapping for which report field fills Creator, controlled by
                    // CreatorType. The attachment description is not carried over to XPS.
                    xps.Info.Category = _info.Category;
                    xps.Info.Title = _info.Title;
                    xps.Info.Subject = _info.Subject;
                    xps.Info.Keywords = _info.Keywords;

                    switch (_preferences.XPS.Info.CreatorType)
                    {
                        case XPSPreferences.CreatorType.Creator:
                            xps.Info.Creator = _info.Creator;
                            break;

                        case XPSPreferences.CreatorType.Author:
                            xps.Info.Creator = _info.Author;
                            break;

                        case XPSPreferences.CreatorType.Manager:
                            xps.Info.Creator = _info.Manager;
                            break;

                        case XPSPreferences.CreatorType.Company:
                            xps.Info.Creator = _info.Company;
                            break;
                    }


                    xps.Info.Created = _info.Created;
                    xps.Info.Modified = _info.Modified;

                    foreach (KeyValuePair<string, string> prop in ((Info)_info).Properties)
                    {
                        xps.Info.AddProperty(prop.Key, prop.Value);
                    }

                    foreach (Attachment attachment in _attachments)
                    {
                        xps.AttachFile(attachment.Content, attachment.Name, attachment.MimeType);
                    }

                    if (_fb != null)
                    {
                        xps.FileBuffer = _fb;
                    }

                    Measure();

                    // Pages are numbered before bookmarks are added, because the XPS bookmarks
                    // refer to pages by AbsoluteIndex. Drawing follows after the bookmarks.
                    int xpsPageIndex = 0;
                    foreach (ProjectionPage page in _projection.Pages)
                    {
                        xps.AddPage(page.Width, page.Height);
                        page.AbsoluteIndex = xpsPageIndex;
                        xpsPageIndex++;
                    }

                    // if document has at least one bookmark, set document to show bookmarks 
                    if (_bookmarks.Root.Content.Count > 0)
                    {
                        // iterate over report bookmarks collection
                        foreach (Bookmark bookmark in _bookmarks.Root.Content)
                        {
                            // for XPS bookmark destination is page and X/Y coordinates

                            Destination projDest = bookmark.Text.GetDestination();

                            Infragistics.Documents.XPS.IBookmark xpsBK = xps.AddBookmark(
                                projDest.Page.AbsoluteIndex,
                                projDest.X,
                                projDest.Y,
                                bookmark.GetTitle()
                            );

                            BuildXPSBookmarks(bookmark.Content, xpsBK);
                        }
                    }

                    //Finally rendering each of pages
                    foreach (ProjectionPage page in _projection.Pages)
                    {
                        IXpsPage xpsPage = xps.Pages[page.AbsoluteIndex];
                        page.Draw(xpsPage.Graphics);
                        xpsPage.Graphics.Flush();
                    }

                    xps.Generate(stream);

                    #endregion Generate XPS
                    break;
                case FileFormat.PlainText:
                    #region Generate PlainText

                    // Plain text output is produced by a separate writer. Any other format value
                    // writes nothing and raises no error.
                    Infragistics.Documents.Report.IO.PlainText.Writer _writer = new Infragistics.Documents.Report.IO.PlainText.Writer(this);
                    _writer.Write(stream);
                    #endregion Generate PlainText
                    break;
            }
        }

        #endregion Export

        #region Save

        /// <summary>
        /// Saves the report to a file.
        /// </summary>
        /// <param name="fileName">The name of the file.</param>
        public void Save(string fileName)
        {
            if (fileName == null)
            {
                throw new ArgumentNullException("fileName");
            }

            // A null encoding makes XmlTextWriter write UTF-8 to the file. Unlike the stream and
            // writer overloads, this one closes what it opens.
            XmlTextWriter xmlWriter = new XmlTextWriter(fileName, null);
            Save(xmlWriter);
            xmlWriter.Close();
        }

        /// <summary>
        /// Saves the report into a stream.
        /// </summary>
        /// <param name="stream">The stream.</param>
        public void Save(Stream stream)
        {
            if (stream == null)
            {
                throw new ArgumentNullException("stream");
            }

            // The caller's stream is left open. The XmlTextWriter is not flushed or closed here,
            // so any output it still buffers is not forced into the stream.
            XmlTextWriter xmlWriter = new XmlTextWriter(stream, null);
            Save(xmlWriter);
        }

        /// <summary>
        /// Saves the report into a <see cref="TextWriter">text writer</see>.
        /// </summary>
        /// <param name="writer">The System.IO.TextWriter.</param>
        public void Save(TextWriter writer)
        {
            if (writer == null)
            {
                throw new ArgumentNullException("writer");
            }

            XmlTextWriter xmlWriter = new XmlTextWriter(writer);
            Save(xmlWriter);
        }

        /// <summary>
        /// Saves the report into an XML writer.
        /// </summary>
        /// <param name="writer">The XmlWriter.</param>
        public void Save(XmlTextWriter writer)
        {
            if (writer == null)
            {
                throw new ArgumentNullException("writer");
            }

            // Saving writes the report definition, not the generated layout.
            Infragistics.Documents.Report.IO.XML.Writer _writer = new Infragistics.Documents.Report.IO.XML.Writer(this);

            _writer.Write(writer);
        }

        #endregion Save

        #region IReportObject Members

        #region Measure

        /// <summary>
        /// Builds the layout once and caches it in _projection; later calls reuse it until Reset
        /// clears it. Headings are collected first because bookmarks, contents and index must exist
        /// before sections are measured, since they are laid out as part of the pages.
        /// </summary>
        internal Projection.Projection Measure()
        {
            if (_projection == null)
            {
                HeadingCollector collector = new HeadingCollector();
                Process(collector);
                BuildBookmarks(collector.Headings);

                if (_toc != null)
                {
                    BuildTOC(collector.Headings);
                }

                if (_index != null)
                {
                    BuildIndex();
                }

                _projection = new Projection.Projection();

                // Running page and line counters carried from one section to the next; each holds
                // the number the following section would start at if it continues.
                int number = 0;
                int line = 0;
                bool first = true;

                foreach (Section.Section section in _sections)
                {
                    // The first section has nothing to continue from, so it starts at its own
                    // numbering's First value, or at 1 when it has no numbering.
                    if (first)
                    {
                        if (section.PageNumbering != null)
                        {
                            number = section.PageNumbering.First;
                        }
                        else
                        {
                            number = 1;
                        }

                        section.FirstPageNumber = number;

                        if (section.LineNumbering != null)
                        {
                            line = section.LineNumbering.First;
                        }
                        else
                        {
                            line = 1;
                        }

                        section.FirstLineNumber = line;

                        first = false;
                    }
                    else
                    {
                        // A later section restarts at its numbering's First value only when
                        // Continue is false; with no numbering object it always continues from the
                        // previous section.
                        if (section.PageNumbering != null)
                        {
                            if (section.PageNumbering.Continue)
                            {
                                section.FirstPageNumber = number;
                            }
                            else
                            {
                                section.FirstPageNumber = section.PageNumbering.First;
                            }
                        }
                        else
                        {
                            section.FirstPageNumber = number;
                        }

                        if (section.LineNumbering != null)
                        {
                            if (section.LineNumbering.Continue)
                            {
                                section.FirstLineNumber = line;
                            }
                            else
                            {
                                section.FirstLineNumber = section.LineNumbering.First;
                            }
                        }
                        else
                        {
                            section.FirstLineNumber = line;
                        }
                    }

                    // Each section gets a fresh measuring surface, but all of them share the
                    // TrueType font cache, so a font is loaded once per report.
                    section.Measure(_projection, new Graphics.VirtualGraphics(_ttFonts));

                    // The next section's starting numbers follow on from this section's last ones.
                    // For example, a section numbered 1 that ends on page 7 makes the next
                    // continuing section start at 8.
                    number = section.LastPageNumber + 1;
                    line = section.LastLineNumber + 1;
                }
            }

            // This runs on every call, including when the cached projection is reused, so the
            // index targets are cleaned each time the layout is requested.
            if (_index != null)
            {
                _index.RemoveDuplicateTargets();
            }

            return _projection;
        }

        #endregion Measure

        #region Process

        /// <summary>
        /// The visitor sees the report before and after its sections, so it can set up and finish
        /// its state around the section walk.
        /// </summary>
        internal void Process(Visitor visitor)
        {
            visitor.Process(this);

            foreach (Section.Section section in _sections)
            {
                section.Process(visitor);
            }

            visitor.Exit(this);
        }

        #endregion Process

        #endregion IReportObject Members

        #region Private Methods

        #region BuildBookmarks

        /// <summary>
        /// Turns the flat, ordered heading list into a tree. Level counts how deep the current
        /// bookmark sits below the root. Headings deeper than the number of configured bookmark
        /// levels are skipped.
        /// </summary>
        private void BuildBookmarks(HeadingCollection headings)
        {
            _bookmarks.Root = new Bookmark();
            Bookmark bookmark = _bookmarks.Root;
            int level = 0;

            foreach (Heading heading in headings)
            {
                if (heading.Level <= _bookmarks.Levels.Count)
                {
                    // Climbs back up until the current bookmark is the parent for this heading's
                    // level. For example, at depth 3 a level-2 heading climbs two steps to depth
                    // 1, and the new bookmark becomes a child there.
                    for (; level > heading.Level - 1; level--)
                    {
                        bookmark = bookmark.Parent;
                    }

                    // The new bookmark becomes the current node, so a deeper heading that follows
                    // is nested under it. A heading more than one level deeper than the current
                    // depth is still attached one level down, so skipped levels do not create
                    // empty nodes.
                    bookmark = bookmark.AddBookmark(
                        _bookmarks.Levels[heading.Level - 1],
                        heading.Text
                    );

                    level++;
                }
            }
        }

        #endregion BuildBookmarks

        #region BuildIndex

        /// <summary>
        /// Splits each target caption on ':' into a hierarchy of entries keyed by their path. For
        /// example, "Fruit:Apple" gives an entry "Fruit" at level 1 and an entry "Fruit:Apple" at
        /// level 2. Only the last segment receives the target; intermediate entries exist only as
        /// group headings.
        /// </summary>
        private void BuildIndex()
        {
            Dictionary<string, Entry> indexing = new Dictionary<string, Entry>(100);

            foreach (KeyValuePair<string, List<Targets.ReportTarget>> tp in _targets)
            {
                List<Targets.ReportTarget> targets = tp.Value;
                foreach (Targets.ReportTarget target in targets)
                {
                    // Targets without a caption cannot be placed in the index, so they are
                    // skipped.
                    if (string.IsNullOrEmpty(target.Caption))
                    {
                        continue;
                    }

                    CharBuffer path = new CharBuffer();
                    CharBuffer caption = new CharBuffer();
                    int level = 1;

                    string targetCaption = target.Caption;
                    for (int i = 0; i < targetCaption.Length; i++)
                    {
                        char _char = targetCaption[i];

                        // A colon with nothing before it since the last separator does not start a
                        // new level and is not added to the path, so "A::B" is handled like "A:B".
                        if (_char == ':')
                        {
                            if (caption.Count > 0)
                            {
                                string _path = path.ToString();
                                // When several captions share a prefix, that prefix is stored only
                                // once, with the level at which it was first seen.
                                if (!indexing.ContainsKey(_path))
                                {
                                    indexing.Add(_path, new Entry(_path, caption.ToString(), level));
                                }

                                path.Add(_char);
                                caption.Clear();

                                level++;
                            }
                        }
                        else
                        {
                            path.Add(_char);
                            caption.Add(_char);
                        }
                    }

                    // A caption that ends with ':' adds no leaf, and its target is dropped. The
                    // entries for its prefix are still created.
                    if (caption.Count > 0)
                    {
                        string _path = path.ToString();
                        if (!indexing.ContainsKey(_path))
                        {
                            indexing.Add(_path, new Entry(_path, caption.ToString(), level));
                        }

                        indexing[_path].Targets.Add(target);
                    }
                }
            }

            List<Entry> entries = new List<Entry>();
            foreach (KeyValuePair<string, Entry> p in indexing)
            {
                entries.Add(p.Value);
            }

            // Sorting follows EntryComparer. Letter markers are emitted in the order the entries
            // come out, so the comparer must keep entries with the same first letter next to each
            // other, or a marker will repeat.
            entries.Sort(new EntryComparer());

            char marker = ' ';

            foreach (Entry entry in entries)
            {
                // Entries deeper than the configured index levels are left out, but they still
                // took part in the sorting.
                if (entry.Level <= _index.Levels.Count)
                {
                    // The group marker is the upper-cased first character of the path. Anything
                    // outside A to Z is grouped under '#'. Marker starts as a space, so the first
                    // included entry always emits a marker.
                    char mark = char.ToUpper(entry.Path[0]);
                    if ((mark < 'A') || (mark > 'Z'))
                    {
                        mark = '#';
                    }

                    if (marker != mark)
                    {
                        marker = mark;
                        _index.AddMarker(marker);
                    }

                    _index.AddItem(
                        _index.Levels[entry.Level - 1],
                        entry.Caption,
                        entry.Targets
                    );
                }
            }
        }

        #endregion BuildIndex

        #region BuildXPSBookmarks

        /// <summary>
        /// Adds each child bookmark under the given XPS bookmark and recurses, so the XPS outline
        /// keeps the same depth as the report tree.
        /// </summary>
        private void BuildXPSBookmarks(Infragistics.Documents.Report.Bookmarks.BookmarkCollection content, Infragistics.Documents.XPS.IBookmark xpsBookmark)
        {
            foreach (Infragistics.Documents.Report.Bookmarks.Bookmark bmk in content)
            {
                Destination dest = bmk.Text.GetDestination();

                Infragistics.Documents.XPS.IBookmark subBmk = xpsBookmark.AddBookmark(
                    dest.Page.AbsoluteIndex,
                    dest.X,
                    dest.Y,
                    bmk.GetTitle()
                );

                BuildXPSBookmarks(bmk.Content, subBmk);
            }
        }

        #endregion BuildXPSBookmarks

        #region BuildPDFBookmarks

        /// <summary>
        /// Mirrors the report bookmark tree into the PDF outline. Each child's Opened setting
        /// decides whether its node starts expanded.
        /// </summary>
        private void BuildPDFBookmarks(Infragistics.Documents.Report.Bookmarks.BookmarkCollection content, Infragistics.Documents.PDF.IBookmark pdfBookmark)
        {
            foreach (Infragistics.Documents.Report.Bookmarks.Bookmark bmk in content)
            {
                Destination dest = bmk.Text.GetDestination();

                Infragistics.Documents.PDF.IBookmark subBmk = pdfBookmark.AddBookmark(
                    dest.Page.AbsoluteIndex,
                    dest.X,
                    dest.Y,
                    bmk.GetTitle(),
                    bmk.Level.Opened
                );

                BuildPDFBookmarks(bmk.Content, subBmk);
            }
        }

        #endregion BuildPDFBookmarks

        #region BuildTOC

        /// <summary>
        /// Contents items follow the order of the headings. Headings deeper than the configured
        /// contents levels are skipped.
        /// </summary>
        private void BuildTOC(HeadingCollection headings)
        {
            foreach (Heading heading in headings)
            {
                if (heading.Level <= _toc.Levels.Count)
                {
                    _toc.AddItem(
                        _toc.Levels[heading.Level - 1],
                        heading.Text
                    );
                }
            }
        }

        #endregion BuildTOC

        #endregion Private Methods

        #endregion Methods
    }
}
