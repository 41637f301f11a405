/*
 * Reads RTF bytes from a Stream and reports text, images, document information and break keywords
 * to an ICallback, keeping the formatting in effect in a State object. Read pulls bytes through
 * ReadChar, which keeps a short replay window so ReadKeyword can step back one byte. Braces call
 * PushState and PopState, backslashes call ReadKeyword, and other bytes go to ProcessChar, either
 * directly or after two hex digits are combined into one byte. ProcessKeyword looks each control
 * word up in a static table and routes it by its Target to a handler that edits the current State,
 * the font and colour tables or the Info object. The current destination number decides where each
 * character goes, and PopState finishes a font table, info group or picture when the group that
 * set it closes.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;

namespace Infragistics.Documents.RTF
{
    /// <summary>
    /// Processes rtf file.
    /// </summary>
    [ComVisible(true)]
    public class Reader
    {
        #region Format enumeration

        private enum Format { Default, Bin, Hex, Unicode }
    	
        #endregion
        
        #region Mode enumeration

        /// <summary>
        /// Skip drops characters and nearly all keywords until _skipCounter brings the reader back
        /// to Default on a closing brace. Groups keep being pushed and popped while skipping, so
        /// formatting stays in step.
        /// </summary>
        private enum Mode { Default, Skip }
        
        #endregion
        
        #region Private Members
        
        /// <summary>
        /// Shared by every Reader and filled once by the static constructor. Entries are never
        /// changed afterwards; ProcessKeyword makes a copy whenever it has to attach a parsed
        /// value.
        /// </summary>
        private static Dictionary<string, Keyword> _keywords;

        private ICallback _callback;
        
        /// <summary>
        /// A window of the most recently read bytes, at most _capacity of them. _position is the
        /// index of the next byte to replay. While it is below _buffer.Count, ReadChar returns
        /// stored bytes instead of reading the stream.
        /// </summary>
        private List<byte> _buffer;
        
        /// <summary>
        /// Once the window holds this many bytes, the oldest one is dropped for each new byte, so
        /// only recent bytes can be replayed.
        /// </summary>
        private int _capacity;
        
        private int _position;
        
        private Stream _stream;
        
        private Format _format;
        
        private Mode _mode;
        
        /// <summary>
        /// Open groups minus closed ones. Read stops as soon as a closing brace takes it below
        /// zero.
        /// </summary>
        private int _groupCounter;
        
        private int _unicodeCounter;
        
        /// <summary>
        /// Bytes left in a \bin payload. ProcessChar decrements it and returns the format to
        /// Default once it reaches zero or below.
        /// </summary>
        private int _binaryCounter;
        
        /// <summary>
        /// Set by the \* symbol. If the very next keyword is not in the table, its whole group is
        /// skipped; any known keyword clears the mark.
        /// </summary>
        private bool _marked;
        
        /// <summary>
        /// Nesting depth inside a skipped region. PushState raises it, and PopState lowers it and
        /// restores Default mode when it gets back to zero.
        /// </summary>
        private int _skipCounter;
        
        /// <summary>
        /// Saved copies of the states of the enclosing groups. _charsets is pushed and popped
        /// alongside it, so the two stacks always have the same depth.
        /// </summary>
        private Stack<State> _states;
        
        /// <summary>
        /// Formatting of the group being read. The same object carries on into a newly opened
        /// group, and a popped copy replaces it when that group closes.
        /// </summary>
        private State _state;
        
        private Dictionary<int, Font> _fonts;
        
        private Dictionary<int, Color> _colors;
        
        /// <summary>
        /// Font entry that family, fcharset and name characters apply to. It is the last font
        /// created by \f inside the font table, and null before any.
        /// </summary>
        private Font _activeFont;
        
        /// <summary>
        /// Colour entry that red, green and blue apply to, which is always the most recently added
        /// entry.
        /// </summary>
        private Color _activeColor;
        
        private int _defaultFontIndex;
        
        private int _defaultColorIndex;
        
        private Info _info;
        
        /// <summary>
        /// Receives picture bytes while the destination is pict. It is created by \pict and closed
        /// in PopState after an Image has been built from it.
        /// </summary>
        private MemoryStream _imageStream;
        
        private int _imageWidth;
        
        private int _imageHeight;
        
        /// <summary>
        /// Charset passed to the text encoding in EncodeChar. It is only used while
        /// _charsetSelected is true.
        /// </summary>
        private byte _charset;
        
        /// <summary>
        /// Set by \f for a font that has an entry and by the close of the font table. PopState
        /// restores it per group, and ProcessUnicode clears it for a single call.
        /// </summary>
        private bool _charsetSelected;
        
        /// <summary>
        /// Charset saved for each open group, or -1 when none was selected, so that PopState can
        /// restore the enclosing group's selection.
        /// </summary>
        private Stack<int> _charsets;
        
        #endregion

        #region Static Ctor

        /// <summary>
        /// Builds the keyword table. Each entry pairs a symbol number, which the handlers switch
        /// on, with the Target that chooses the handler in ProcessKeyword. A third argument gives
        /// the value or toggle used when the keyword carries no number. Every name must be unique,
        /// because Dictionary.Add throws on a duplicate key and the type would then fail to
        /// initialise.
        /// </summary>
        static Reader()
        {
            _keywords = new Dictionary<string, Keyword>(500);
            // Sets destination 1, the main body, whose characters ProcessChar sends to OnChar.
            _keywords.Add("rtf", new DestinationKeyword((byte)1, Target.Default));
            _keywords.Add("bin", new ValueKeyword((byte)2, Target.Format));
            // \* only sets _marked and \' switches Read into hex mode; the other symbol entries
            // emit one character each through ProcessSymbol.
            _keywords.Add("*", new SymbolKeyword((byte)3, Target.Symbol));
            _keywords.Add("'", new SymbolKeyword((byte)4, Target.Symbol));
            _keywords.Add("-", new SymbolKeyword((byte)5, Target.Symbol));
            _keywords.Add(":", new SymbolKeyword((byte)6, Target.Symbol));
            _keywords.Add("\\", new SymbolKeyword((byte)7, Target.Symbol));
            _keywords.Add("_", new SymbolKeyword((byte)8, Target.Symbol));
            _keywords.Add("{", new SymbolKeyword((byte)9, Target.Symbol));
            _keywords.Add("|", new SymbolKeyword((byte)10, Target.Symbol));
            _keywords.Add("}", new SymbolKeyword((byte)11, Target.Symbol));
            _keywords.Add("~", new SymbolKeyword((byte)12, Target.Symbol));
            _keywords.Add("line", new SymbolKeyword((byte)13, Target.Symbol));
            _keywords.Add("lquote", new SymbolKeyword((byte)14, Target.Symbol));
            _keywords.Add("rquote", new SymbolKeyword((byte)15, Target.Symbol));
            _keywords.Add("ldblquote", new SymbolKeyword((byte)16, Target.Symbol));
            _keywords.Add("rdblquote", new SymbolKeyword((byte)17, Target.Symbol));
            _keywords.Add("tab", new SymbolKeyword((byte)18, Target.Symbol));
            _keywords.Add("emdash", new SymbolKeyword((byte)19, Target.Symbol));
            _keywords.Add("endash", new SymbolKeyword((byte)20, Target.Symbol));
            _keywords.Add("emspace", new SymbolKeyword((byte)21, Target.Symbol));
            _keywords.Add("enspace", new SymbolKeyword((byte)22, Target.Symbol));
            _keywords.Add("qmspace", new SymbolKeyword((byte)23, Target.Symbol));
            _keywords.Add("bullet", new SymbolKeyword((byte)24, Target.Symbol));
            // upr and ud are destinations that keep the current destination, because
            // ChangeDestination ignores symbols 25 and 26.
            _keywords.Add("upr", new DestinationKeyword((byte)25, Target.Unicode));
            _keywords.Add("ud", new DestinationKeyword((byte)26, Target.Unicode));
            _keywords.Add("u", new ValueKeyword((byte)27, Target.Unicode, 0));
            _keywords.Add("uc", new ValueKeyword((byte)28, Target.Unicode, 1));
            _keywords.Add("fonttbl", new DestinationKeyword((byte)29, Target.FontTable));
            _keywords.Add("f", new ValueKeyword((byte)30, Target.FontTable, 0));
            _keywords.Add("fnil", new FlagKeyword((byte)31, Target.FontTable));
            _keywords.Add("froman", new FlagKeyword((byte)32, Target.FontTable));
            _keywords.Add("fswiss", new FlagKeyword((byte)33, Target.FontTable));
            _keywords.Add("fmodern", new FlagKeyword((byte)34, Target.FontTable));
            _keywords.Add("fscript", new FlagKeyword((byte)35, Target.FontTable));
            _keywords.Add("fdecor", new FlagKeyword((byte)36, Target.FontTable));
            _keywords.Add("ftech", new FlagKeyword((byte)37, Target.FontTable));
            _keywords.Add("fbidi", new FlagKeyword((byte)38, Target.FontTable));
            _keywords.Add("fcharset", new ValueKeyword((byte)39, Target.FontTable, 1));
            _keywords.Add("deff", new ValueKeyword((byte)40, Target.FontTable, -1));
            _keywords.Add("colortbl", new DestinationKeyword((byte)41, Target.ColorTable));
            _keywords.Add("red", new ValueKeyword((byte)42, Target.ColorTable, 0));
            _keywords.Add("green", new ValueKeyword((byte)43, Target.ColorTable, 0));
            _keywords.Add("blue", new ValueKeyword((byte)44, Target.ColorTable, 0));
            _keywords.Add("info", new DestinationKeyword((byte)45, Target.InfoGroup));
            _keywords.Add("title", new DestinationKeyword((byte)46, Target.InfoGroup));
            _keywords.Add("subject", new DestinationKeyword((byte)47, Target.InfoGroup));
            _keywords.Add("author", new DestinationKeyword((byte)48, Target.InfoGroup));
            _keywords.Add("manager", new DestinationKeyword((byte)49, Target.InfoGroup));
            _keywords.Add("company", new DestinationKeyword((byte)50, Target.InfoGroup));
            _keywords.Add("operator", new DestinationKeyword((byte)51, Target.InfoGroup));
            _keywords.Add("category", new DestinationKeyword((byte)52, Target.InfoGroup));
            _keywords.Add("keywords", new DestinationKeyword((byte)53, Target.InfoGroup));
            // The numbers given for document and section entries are what a keyword stores when it
            // has no parameter of its own.
            _keywords.Add("deftab", new ValueKeyword((byte)54, Target.DocumentProperties, 720));
            _keywords.Add("paperw", new ValueKeyword((byte)55, Target.DocumentProperties, 12240));
            _keywords.Add("paperh", new ValueKeyword((byte)56, Target.DocumentProperties, 15840));
            _keywords.Add("margl", new ValueKeyword((byte)57, Target.DocumentProperties, 1800));
            _keywords.Add("margt", new ValueKeyword((byte)58, Target.DocumentProperties, 1440));
            _keywords.Add("margr", new ValueKeyword((byte)59, Target.DocumentProperties, 1800));
            _keywords.Add("margb", new ValueKeyword((byte)60, Target.DocumentProperties, 1440));
            _keywords.Add("landscape", new FlagKeyword((byte)61, Target.DocumentProperties));
            _keywords.Add("sect", new SymbolKeyword((byte)62, Target.SectionProperties));
            _keywords.Add("sectd", new FlagKeyword((byte)63, Target.SectionProperties));
            _keywords.Add("pgwsxn", new ValueKeyword((byte)64, Target.SectionProperties, 12240));
            _keywords.Add("pghsxn", new ValueKeyword((byte)65, Target.SectionProperties, 15840));
            _keywords.Add("marglsxn", new ValueKeyword((byte)66, Target.SectionProperties, 1800));
            _keywords.Add("margtsxn", new ValueKeyword((byte)67, Target.SectionProperties, 1440));
            _keywords.Add("margrsxn", new ValueKeyword((byte)68, Target.SectionProperties, 1800));
            _keywords.Add("margbsxn", new ValueKeyword((byte)69, Target.SectionProperties, 1440));
            _keywords.Add("lndscpsxn", new FlagKeyword((byte)70, Target.SectionProperties));
            _keywords.Add("par", new SymbolKeyword((byte)71, Target.ParagraphProperties));
            _keywords.Add("pard", new FlagKeyword((byte)72, Target.ParagraphProperties));
            _keywords.Add("intbl", new FlagKeyword((byte)73, Target.ParagraphProperties));
            _keywords.Add("qc", new FlagKeyword((byte)74, Target.ParagraphProperties));
            _keywords.Add("qj", new FlagKeyword((byte)75, Target.ParagraphProperties));
            _keywords.Add("ql", new FlagKeyword((byte)76, Target.ParagraphProperties));
            _keywords.Add("qr", new FlagKeyword((byte)77, Target.ParagraphProperties));
            _keywords.Add("qd", new FlagKeyword((byte)78, Target.ParagraphProperties));
            _keywords.Add("li", new ValueKeyword((byte)80, Target.ParagraphProperties, 0));
            _keywords.Add("fi", new ValueKeyword((byte)79, Target.ParagraphProperties, 0));
            _keywords.Add("ri", new ValueKeyword((byte)81, Target.ParagraphProperties, 0));
            _keywords.Add("row", new SymbolKeyword((byte)82, Target.TableProperties));
            _keywords.Add("cell", new SymbolKeyword((byte)83, Target.TableProperties));
            _keywords.Add("plain", new FlagKeyword((byte)84, Target.CharacterProperties));
            // The stored toggle state never reaches a handler: ProcessKeyword replaces it, so that
            // \b and \b1 turn the property on and \b0 turns it off.
            _keywords.Add("b", new ToggleKeyword((byte)85, Target.CharacterProperties, false));
            _keywords.Add("caps", new ToggleKeyword((byte)86, Target.CharacterProperties, false));
            _keywords.Add("cb", new ValueKeyword((byte)87, Target.CharacterProperties, -1));
            _keywords.Add("cf", new ValueKeyword((byte)88, Target.CharacterProperties, -1));
            _keywords.Add("fs", new ValueKeyword((byte)89, Target.CharacterProperties, -1));
            _keywords.Add("i", new ToggleKeyword((byte)90, Target.CharacterProperties, false));
            _keywords.Add("sub", new FlagKeyword((byte)92, Target.CharacterProperties));
            _keywords.Add("super", new FlagKeyword((byte)93, Target.CharacterProperties));
            _keywords.Add("ul", new ToggleKeyword((byte)94, Target.CharacterProperties, false));
            _keywords.Add("ulnone", new FlagKeyword((byte)95, Target.CharacterProperties));
            _keywords.Add("field", new DestinationKeyword((byte)96, Target.Field));
            _keywords.Add("fldrslt", new DestinationKeyword((byte)97, Target.Field));
            _keywords.Add("shppict", new DestinationKeyword((byte)98, Target.Image));
            _keywords.Add("pict", new DestinationKeyword((byte)99, Target.Image));
            _keywords.Add("wmetafile", new ValueKeyword((byte)100, Target.Image, 1));
            _keywords.Add("picw", new ValueKeyword((byte)101, Target.Image, 0));
            _keywords.Add("pich", new ValueKeyword((byte)102, Target.Image, 0));
            // Entries with symbol 0 and Target.Skip have no handler. As destinations they set the
            // destination to 0, which ProcessChar has no case for, so their text is dropped while
            // keywords inside them still change formatting.
            _keywords.Add("aftncn", new DestinationKeyword((byte)0, Target.Skip));
            _keywords.Add("aftnsep", new DestinationKeyword((byte)0, Target.Skip));
            _keywords.Add("aftnsepc", new DestinationKeyword((byte)0, Target.Skip));
            _keywords.Add("annotation", new DestinationKeyword((byte)0, Target.Skip));
            _keywords.Add("atnauthor", new DestinationKeyword((byte)0, Target.Skip));
            _keywords.Add("atndate", new DestinationKeyword((byte)0, Target.Skip));
            _keywords.Add("atnicn", new DestinationKeyword((byte)0, Target.Skip));
            _keywords.Add("atnid", new DestinationKeyword((byte)0, Target.Skip));
            _keywords.Add("atnparent", new DestinationKeyword((byte)0, Target.Skip));
            _keywords.Add("atnref", new DestinationKeyword((byte)0, Target.Skip));
            _keywords.Add("atntime", new DestinationKeyword((byte)0, Target.Skip));
            _keywords.Add("atrfend", new DestinationKeyword((byte)0, Target.Skip));
            _keywords.Add("atrfstart", new DestinationKeyword((byte)0, Target.Skip));
            _keywords.Add("background", new DestinationKeyword((byte)0, Target.Skip));
            _keywords.Add("bkmkend", new DestinationKeyword((byte)0, Target.Skip));
            _keywords.Add("bkmkstart", new DestinationKeyword((byte)0, Target.Skip));
            _keywords.Add("buptim", new DestinationKeyword((byte)0, Target.Skip));
            _keywords.Add("comment", new DestinationKeyword((byte)0, Target.Skip));
            _keywords.Add("creatim", new DestinationKeyword((byte)0, Target.Skip));
            _keywords.Add("datafield", new DestinationKeyword((byte)0, Target.Skip));
            _keywords.Add("do", new DestinationKeyword((byte)0, Target.Skip));
            _keywords.Add("doccomm", new DestinationKeyword((byte)0, Target.Skip));
            _keywords.Add("docvar", new DestinationKeyword((byte)0, Target.Skip));
            _keywords.Add("dptxbxtext", new DestinationKeyword((byte)0, Target.Skip));
            _keywords.Add("falt", new DestinationKeyword((byte)0, Target.Skip));
            _keywords.Add("fchars", new DestinationKeyword((byte)0, Target.Skip));
            _keywords.Add("ffdeftext", new DestinationKeyword((byte)0, Target.Skip));
            _keywords.Add("ffentrymcr", new DestinationKeyword((byte)0, Target.Skip));
            _keywords.Add("ffexitmcr", new DestinationKeyword((byte)0, Target.Skip));
            _keywords.Add("ffformat", new DestinationKeyword((byte)0, Target.Skip));
            _keywords.Add("ffhelptext", new DestinationKeyword((byte)0, Target.Skip));
            _keywords.Add("ffl", new DestinationKeyword((byte)0, Target.Skip));
            _keywords.Add("ffname", new DestinationKeyword((byte)0, Target.Skip));
            _keywords.Add("ffstattext", new DestinationKeyword((byte)0, Target.Skip));
            _keywords.Add("file", new DestinationKeyword((byte)0, Target.Skip));
            _keywords.Add("filetbl", new DestinationKeyword((byte)0, Target.Skip));
            _keywords.Add("fldinst", new DestinationKeyword((byte)0, Target.Skip));
            _keywords.Add("fldtype", new DestinationKeyword((byte)0, Target.Skip));
            _keywords.Add("fname", new DestinationKeyword((byte)0, Target.Skip));
            _keywords.Add("fontemb", new DestinationKeyword((byte)0, Target.Skip));
            _keywords.Add("fontfile", new DestinationKeyword((byte)0, Target.Skip));
            _keywords.Add("footer", new DestinationKeyword((byte)0, Target.Skip));
            _keywords.Add("footerf", new DestinationKeyword((byte)0, Target.Skip));
            _keywords.Add("footerl", new DestinationKeyword((byte)0, Target.Skip));
            _keywords.Add("footnote", new DestinationKeyword((byte)0, Target.Skip));
            _keywords.Add("formfield", new DestinationKeyword((byte)0, Target.Skip));
            _keywords.Add("ftncn", new DestinationKeyword((byte)0, Target.Skip));
            _keywords.Add("ftnsep", new DestinationKeyword((byte)0, Target.Skip));
            _keywords.Add("ftnsepc", new DestinationKeyword((byte)0, Target.Skip));
            _keywords.Add("g", new DestinationKeyword((byte)0, Target.Skip));
            _keywords.Add("gcw", new DestinationKeyword((byte)0, Target.Skip));
            _keywords.Add("generator", new DestinationKeyword((byte)0, Target.Skip));
            _keywords.Add("gridtbl", new DestinationKeyword((byte)0, Target.Skip));
            _keywords.Add("header", new DestinationKeyword((byte)0, Target.Skip));
            _keywords.Add("headerf", new DestinationKeyword((byte)0, Target.Skip));
            _keywords.Add("headerl", new DestinationKeyword((byte)0, Target.Skip));
            _keywords.Add("htmltag", new DestinationKeyword((byte)0, Target.Skip));
            _keywords.Add("keycode", new DestinationKeyword((byte)0, Target.Skip));
            _keywords.Add("lchars", new DestinationKeyword((byte)0, Target.Skip));
            _keywords.Add("levelnumbers", new DestinationKeyword((byte)0, Target.Skip));
            _keywords.Add("listname", new DestinationKeyword((byte)0, Target.Skip));
            _keywords.Add("listtext", new DestinationKeyword((byte)0, Target.Skip));
            _keywords.Add("mhtmltag", new DestinationKeyword((byte)0, Target.Skip));
            _keywords.Add("nesttableprops", new DestinationKeyword((byte)0, Target.Skip));
            _keywords.Add("nextfile", new DestinationKeyword((byte)0, Target.Skip));
            _keywords.Add("nonesttables", new DestinationKeyword((byte)0, Target.Skip));
            _keywords.Add("objalias", new DestinationKeyword((byte)0, Target.Skip));
            _keywords.Add("objclass", new DestinationKeyword((byte)0, Target.Skip));
            _keywords.Add("objdata", new DestinationKeyword((byte)0, Target.Skip));
            _keywords.Add("object", new DestinationKeyword((byte)0, Target.Skip));
            _keywords.Add("objname", new DestinationKeyword((byte)0, Target.Skip));
            _keywords.Add("objsect", new DestinationKeyword((byte)0, Target.Skip));
            _keywords.Add("objtime", new DestinationKeyword((byte)0, Target.Skip));
            _keywords.Add("oldcprops", new DestinationKeyword((byte)0, Target.Skip));
            _keywords.Add("oldpprops", new DestinationKeyword((byte)0, Target.Skip));
            _keywords.Add("oldsprops", new DestinationKeyword((byte)0, Target.Skip));
            _keywords.Add("oldtprops", new DestinationKeyword((byte)0, Target.Skip));
            _keywords.Add("panose", new DestinationKeyword((byte)0, Target.Skip));
            _keywords.Add("pgp", new DestinationKeyword((byte)0, Target.Skip));
            _keywords.Add("pgptbl", new DestinationKeyword((byte)0, Target.Skip));
            _keywords.Add("picprop", new DestinationKeyword((byte)0, Target.Skip));
            _keywords.Add("pn", new DestinationKeyword((byte)0, Target.Skip));
            _keywords.Add("pnseclvl", new DestinationKeyword((byte)0, Target.Skip));
            _keywords.Add("pntext", new DestinationKeyword((byte)0, Target.Skip));
            _keywords.Add("pntxta", new DestinationKeyword((byte)0, Target.Skip));
            _keywords.Add("pntxtb", new DestinationKeyword((byte)0, Target.Skip));
            _keywords.Add("printim", new DestinationKeyword((byte)0, Target.Skip));
            _keywords.Add("private", new DestinationKeyword((byte)0, Target.Skip));
            _keywords.Add("pwd", new DestinationKeyword((byte)0, Target.Skip));
            _keywords.Add("pxe", new DestinationKeyword((byte)0, Target.Skip));
            _keywords.Add("result", new DestinationKeyword((byte)0, Target.Skip));
            _keywords.Add("revtbl", new DestinationKeyword((byte)0, Target.Skip));
            _keywords.Add("revtim", new DestinationKeyword((byte)0, Target.Skip));
            _keywords.Add("rsidtbl", new DestinationKeyword((byte)0, Target.Skip));
            _keywords.Add("rxe", new DestinationKeyword((byte)0, Target.Skip));
            _keywords.Add("stylesheet", new DestinationKeyword((byte)0, Target.Skip));
            _keywords.Add("tc", new DestinationKeyword((byte)0, Target.Skip));
            _keywords.Add("template", new DestinationKeyword((byte)0, Target.Skip));
            _keywords.Add("txe", new DestinationKeyword((byte)0, Target.Skip));
            _keywords.Add("urtf", new DestinationKeyword((byte)0, Target.Skip));
            _keywords.Add("userprops", new DestinationKeyword((byte)0, Target.Skip));
            _keywords.Add("xe", new DestinationKeyword((byte)0, Target.Skip));
        }
        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of <see cref="Reader"/>.
        /// </summary>
        /// <param name="stream">The stream to read rtf data from.</param>
        /// <param name="callback"> The instance of interface <see cref="ICallback"/> .</param> 
        public Reader(Stream stream, ICallback callback)
        {
            if (stream == null)
            {
                throw new ArgumentNullException("stream");
            }

            if (callback == null)
            {
                throw new ArgumentNullException("callback");
            }

            // Each Reader reads one stream once, and both arguments are required. The first state
            // is marked Changed so its formatting is reported before any text. Bytes are passed
            // through unmapped until a font defined in the font table is selected.
            // A font or colour index of -1 means none has been defined yet.
            _stream = stream;
            _callback = callback;
            // The list's initial size and _capacity are both 25, and ReadChar compares _position
            // with _capacity to decide when to drop the oldest byte.
            _buffer = new List<byte>(25);
            _capacity = 25;
            _format = Format.Default;
            _mode = Mode.Default;
            _states = new Stack<State>();
            _state = new State();
            _state.Changed = true;
            _charset = (byte)238;
            _charsets = new Stack<int>();
            _fonts = new Dictionary<int, Font>(25);
            _colors = new Dictionary<int, Color>(25);
            _defaultFontIndex = -1;
            _defaultColorIndex = -1;
            _info = new Info();
        }
        #endregion
        
        #region Colors
        
        /// <summary>
        /// Gets the dictionary which contains information about the colors of the rtf file.
        /// </summary>
        public Dictionary<int, Color> Colors
        {
        	// The live dictionary that ProcessColorTable and ProcessChar fill during Read. Keys
        	// are _colors.Count at insertion, so they run 0, 1, 2 in creation order without gaps.
        	get { return _colors; }
        }
        
        #endregion
        
        #region DefaultFontIndex

        /// <summary>
        /// Gets the index of the default font used in the rtf file.
        /// </summary>
        public int DefaultFontIndex
        {
            // Stays -1 until a \deff keyword is read. The value is stored even if no font with
            // that index is ever defined.
            get { return _defaultFontIndex; }
        }

        #endregion

        #region DefaultColorIndex

        /// <summary>
        /// Gets the index of the default color used in the rtf file.
        /// </summary>
        public int DefaultColorIndex
        {
            // Stays -1 until \colortbl is read, and is 0 from then on, which is the entry
            // \colortbl itself creates.
            get { return _defaultColorIndex; }
        }

        #endregion

        #region Fonts

        /// <summary>
        /// Gets the dictionary which contains information about the fonts of the rtf file.
        /// </summary>
        public Dictionary<int, Font> Fonts
        {
            // Keyed by the number after \f inside the font table. A repeated number keeps the
            // first entry it created.
            get { return _fonts; }
        }

        #endregion

        #region Info

        /// <summary>
        /// Gets the object that contains the document global data.
        /// </summary>
        public Info Info
        {
        	// Filled character by character from title, author and the other info destinations,
        	// and passed to OnInfo when the info group closes.
        	get { return _info; }
        }
        
        #endregion

        #region State

        /// <summary>
        /// Gets <see cref="State"/> of the reader.
        /// </summary>
        public State State
        {
            // The object returned changes after each closing brace, because PopState replaces
            // _state with the saved copy. A caller holding an earlier reference keeps the inner
            // group's state.
            get { return _state; }
        }
        #endregion
        
        #region Methods

        #region Private Methods

        private void ChangeDestination(int destination)
        {
            if (destination == 25 || destination == 26) // upr, ud
            {
                // No change.
                return;
            }

            _state.Destination = destination;
        }

        private char EncodeChar(int ch)
        {
            // Only byte-sized codes go through the charset mapping, and only once a font has
            // selected a charset. The result of Encode for that charset replaces the code.
            if (ch <= byte.MaxValue && _charsetSelected)
            {
                ch = Utils.TextEncoding.GetEncoding(_charset).Encode((byte)ch);                
            }

            // Upper-casing follows \caps in the current State and is applied after the mapping.
            if (_state.Character.Capital)
            {
                ch = char.ToUpper((char)ch);
            }

            return (char)ch;
        }

        /// <summary>
        /// Closes a group. It restores the enclosing State and charset selection and then, outside
        /// skip mode, finishes the closing group's destination when it differs from the restored
        /// one.
        /// </summary>
        private void PopState()
        {
            // Read before restoring, because the finishing step compares this destination with the
            // outer one.
            int oldDestination = _state.Destination;

            // With nothing saved, no state is restored, but the group counter still drops below
            // zero, so Read stops on its next pass.
            if (_states.Count > 0)
            {
                _state = _states.Pop();
                _state.Changed = true;

                int charset = _charsets.Pop();
                _charsetSelected = charset >= 0;
                if (_charsetSelected)
                {
                    _charset = (byte)charset;
                }
            }

            _groupCounter--;

            // While skipping, the state is restored but no destination is finished, so nothing is
            // reported for groups closed in skip mode.
            if (_mode == Mode.Skip)
            {
                _skipCounter--;
                if (_skipCounter == 0)
                {
                    _mode = Mode.Default;
                }
            }
            else if (oldDestination != _state.Destination)
            {
                switch (oldDestination)
                {
                    // Runs after the saved charset was restored, so at the end of the font table
                    // the default font's charset overrides it, provided that font was defined.
                    case 29: // fonttbl
                        if (_fonts.ContainsKey(_defaultFontIndex))
                        {
                            _charset = _fonts[_defaultFontIndex].Charset;
                            _charsetSelected = true;
                        }

                        break;
                    // Sub-groups such as title close back into info (45), which differs from their
                    // destination but has no case here, so only the close of the info group itself
                    // calls OnInfo.
                    case 45: // info
                        _callback.OnInfo(_info);
                        break;
                    // Rewinds the collected bytes, builds the image from them and closes the
                    // stream, then reports the size taken from picw and pich.
                    case 99: // pict
                        _imageStream.Position = 0;
                        Graphics.Image image = new Graphics.Image(_imageStream);
                        _imageStream.Close();
                        _callback.OnImage(image, _imageWidth, _imageHeight);
                        break;
                }
            }
        }

        private void ProcessChar(int ch)
        {
            // Check for Bin.
            if (_format == Format.Bin)
            {
                // The byte that brings the counter to zero still falls through to the delivery
                // below, so \bin3 delivers exactly three bytes.
                _binaryCounter--;
                if (_binaryCounter <= 0)
                {
                    _format = Format.Default;
                }
            }

            // Check for Unicode counter.
            if (_format == Format.Default || _format == Format.Hex)
            {
                if (_unicodeCounter > 0)
                {
                    _unicodeCounter--;
                    return;
                }
            }

            // Check for Unicode.
            if (_format == Format.Unicode)
            {
                // Unicode format lasts for this one call only. The characters that follow are back
                // in Default and fall under the fallback count.
                _format = Format.Default;
            }

            // Check for skip.
            if (_mode == Mode.Skip)
            {
                // Skip is checked after the counters, so \bin payloads and fallback counts stay in
                // step inside skipped groups.
                return;
            }

            // Process...
            switch (_state.Destination)
            {
                case 1: // rtf
                    _callback.OnChar(EncodeChar(ch));
                    break;
                // \colortbl has already created entry 0. In {\colortbl;\red255\green0\blue0;} the
                // first ';' opens entry 1, the colour keywords fill it, and the last ';' opens
                // entry 2 with a fresh Color.
                case 41: // colortbl
                    if (ch == ';')
                    {
                        _activeColor = new Color();
                        _colors.Add(_colors.Count, _activeColor);
                    }
                    break;
                case 46: // title
                    _info.ProcessTitle(EncodeChar(ch));
                    break;
                case 47: // subject
                    _info.ProcessSubject(EncodeChar(ch));
                    break;
                case 48: // author
                    _info.ProcessAuthor(EncodeChar(ch));
                    break;
                case 49: // manager
                    _info.ProcessManager(EncodeChar(ch));
                    break;
                case 50: // company
                    _info.ProcessCompany(EncodeChar(ch));
                    break;
                case 51: // operator
                    _info.ProcessOperator(EncodeChar(ch));
                    break;
                case 52: // category
                    _info.ProcessCategory(EncodeChar(ch));
                    break;
                case 53: // keywords
                    _info.ProcessKeywords(EncodeChar(ch));
                    break;
                // Font names take the raw character without EncodeChar, so they are neither
                // charset-mapped nor upper-cased. Characters read before the first \f in the table
                // have no font and are dropped.
                case 29: // fonttbl
                    if (_activeFont != null)
                    {
                        _activeFont.ProcessName((char)ch);
                    }
                    break;
                case 97: // fldrslt
                    _callback.OnChar(EncodeChar(ch));
                    break;
                // Picture data arrives here as bytes combined from hex pairs by Read, or raw from
                // \bin. The cast keeps the low eight bits.
                case 99: // pict
                    _imageStream.WriteByte((byte)ch);
                    break;
            }
        }

        /// <summary>
        /// Applies character formatting to the current State and sets its Changed flag. The values
        /// last until another keyword changes them or the group's closing brace restores the outer
        /// State.
        /// </summary>
        private void ProcessCharacterProperties(Keyword keyword)
        {
            switch (keyword.Symbol)
            {
                // \plain clears every flag and sets font, size and both colour indexes to -1, the
                // same marker used when nothing has been chosen.
                case 84: // plain
                    _state.Character.Bold = false;
                    _state.Character.Italic = false;
                    _state.Character.Underline = false;
                    _state.Character.Capital = false;
                    _state.Character.Subscript = false;
                    _state.Character.Superscript = false;
                    _state.Character.FontIndex = -1;
                    _state.Character.FontSize = -1;
                    _state.Character.ColorIndex = -1;
                    _state.Character.BackColorIndex = -1;
                    _state.Character.Changed = true;
                    break;
                case 85: // b
                    _state.Character.Bold = ((ToggleKeyword)keyword).Active;
                    _state.Character.Changed = true;
                    break;
                case 86: // caps
                    _state.Character.Capital = ((ToggleKeyword)keyword).Active;
                    _state.Character.Changed = true;
                    break;
                case 87: // cb
                    _state.Character.BackColorIndex = ((ValueKeyword)keyword).Value;
                    _state.Character.Changed = true;
                    break;
                case 88: // cf
                    _state.Character.ColorIndex = ((ValueKeyword)keyword).Value;
                    _state.Character.Changed = true;
                    break;
                // \f outside the font table arrives here from ProcessFontTable. Choosing a font
                // that has an entry also selects its charset for EncodeChar; an unknown index
                // keeps the previous charset.
                case 30: // f
                    _state.Character.FontIndex = ((ValueKeyword)keyword).Value;
                    _state.Character.Changed = true;
                    
                    if (_fonts.ContainsKey(_state.Character.FontIndex))
                    {
                        _charset = _fonts[_state.Character.FontIndex].Charset;
                        _charsetSelected = true;
                    }

                    break;
                case 89: // fs
                    _state.Character.FontSize = ((ValueKeyword)keyword).Value;
                    _state.Character.Changed = true;
                    break;
                case 90: // i
                    _state.Character.Italic = ((ToggleKeyword)keyword).Active;
                    _state.Character.Changed = true;
                    break;
                case 91:
                    _state.Character.Subscript = false;
                    _state.Character.Superscript = false;
                    _state.Character.Changed = true;
                    break;
                case 92: // sub
                    _state.Character.Subscript = true;
                    _state.Character.Changed = true;
                    break;
                case 93: // super
                    _state.Character.Superscript = true;
                    _state.Character.Changed = true;
                    break;
                case 94: // ul
                    _state.Character.Underline = ((ToggleKeyword)keyword).Active;
                    _state.Character.Changed = true;
                    break;
                case 95: // ulnone
                    _state.Character.Underline = false;
                    _state.Character.Changed = true;
                    break;
            }
        }

        /// <summary>
        /// Builds the colour table. Entry 0 is created by \colortbl itself and becomes the default,
        /// and each later ';' adds the next entry through ProcessChar.
        /// </summary>
        private void ProcessColorTable(Keyword keyword)
        {
            switch (keyword.Symbol)
            {
                case 41: // colortbl
                    _activeColor = new Color();
                    _colors.Add(_colors.Count, _activeColor);
                    _defaultColorIndex = 0;
                    break;
                // The value is cast to byte, so in the default unchecked context \red300 stores
                // 44.
                case 42: // red
                    if (_activeColor != null)
                    {
                        _activeColor.R = (byte)((ValueKeyword)keyword).Value;
                    }

                    break;
                case 43: // green
                    if (_activeColor != null)
                    {
                        _activeColor.G = (byte)((ValueKeyword)keyword).Value;
                    }

                    break;
                case 44: // blue
                    if (_activeColor != null)
                    {
                        _activeColor.B = (byte)((ValueKeyword)keyword).Value;
                    }

                    break;
            }
        }

        /// <summary>
        /// Receives \rtf after ProcessKeyword has already switched the destination, and changes
        /// nothing further.
        /// </summary>
        private static void ProcessDefault(Keyword keyword)
        {
        }

        /// <summary>
        /// Page size, margins and landscape given for the document are also copied into the current
        /// section. A document without section keywords therefore still gets section values.
        /// </summary>
        private void ProcessDocumentProperties(Keyword keyword)
        {
            switch (keyword.Symbol)
            {
                case 54: // deftab
                    _state.Document.TabWidth = ((ValueKeyword)keyword).Value;
                    _state.Document.Changed = true;
                    break;
                case 55: // paperw
                    _state.Document.PaperWidth = ((ValueKeyword)keyword).Value;
                    _state.Document.Changed = true;
                    _state.Section.PageWidth = _state.Document.PaperWidth;
                    _state.Section.Changed = true;
                    break;
                case 56: // paperh
                    _state.Document.PaperHeight = ((ValueKeyword)keyword).Value;
                    _state.Document.Changed = true;
                    _state.Section.PageHeight = _state.Document.PaperHeight;
                    _state.Section.Changed = true;
                    break;
                case 57: // margl
                    _state.Document.LeftMargin = ((ValueKeyword)keyword).Value;
                    _state.Document.Changed = true;
                    _state.Section.LeftMargin = _state.Document.LeftMargin;
                    _state.Section.Changed = true;
                    break;
                case 58: // margt
                    _state.Document.TopMargin = ((ValueKeyword)keyword).Value;
                    _state.Document.Changed = true;
                    _state.Section.TopMargin = _state.Document.TopMargin;
                    _state.Section.Changed = true;
                    break;
                case 59: // margr
                    _state.Document.RightMargin = ((ValueKeyword)keyword).Value;
                    _state.Document.Changed = true;
                    _state.Section.RightMargin = _state.Document.RightMargin;
                    _state.Section.Changed = true;
                    break;
                case 60: // margb
                    _state.Document.BottomMargin = ((ValueKeyword)keyword).Value;
                    _state.Document.Changed = true;
                    _state.Section.BottomMargin = _state.Document.BottomMargin;
                    _state.Section.Changed = true;
                    break;
                case 61: // landscape
                    _state.Document.Landscape = true;
                    _state.Document.Changed = true;
                    _state.Section.Landscape = _state.Document.Landscape;
                    _state.Section.Changed = true;
                    break;
            }
        }

        /// <summary>
        /// field and fldrslt only change the destination. ProcessChar drops text in field (96) and
        /// passes text in fldrslt (97) to OnChar.
        /// </summary>
        private static void ProcessField(Keyword keyword)
        {
        }

        /// <summary>
        /// Handles font-table keywords. Family and charset keywords change _activeFont, so they
        /// apply to the last font created, not to the font named by a repeated index.
        /// </summary>
        private void ProcessFontTable(Keyword keyword)
        {
            switch (keyword.Symbol)
            {
                // \f creates a font only while the destination is fonttbl (29). Elsewhere it
                // selects the font as a character property.
                case 30: // f
                    if (_state.Destination == 29)
                    {
                        int fontIndex = ((ValueKeyword)keyword).Value;

                        // A repeated index creates nothing and leaves _activeFont on the last new
                        // font, so any family, charset or name that follows is applied to that
                        // font.
                        if (!_fonts.ContainsKey(fontIndex))
                        {
                            _activeFont = new Font();
                            _fonts.Add(fontIndex, _activeFont);
                        }                        
                    }
                    else
                    {
                        ProcessCharacterProperties(keyword);
                    }
                    break;
                case 31: // fnil
                    if (_activeFont != null)
                    {
                        _activeFont.Family = FontFamily.Default;
                    }

                    break;
                case 32: // froman
                    if (_activeFont != null)
                    {
                        _activeFont.Family = FontFamily.Roman;
                    }

                    break;
                case 33: // fswiss
                    if (_activeFont != null)
                    {
                        _activeFont.Family = FontFamily.Swiss;
                    }

                    break;
                case 34: // fmodern
                    if (_activeFont != null)
                    {
                        _activeFont.Family = FontFamily.Modern;
                    }

                    break;
                case 35: // fscript
                    if (_activeFont != null)
                    {
                        _activeFont.Family = FontFamily.Script;
                    }

                    break;
                case 36: // fdecor
                    if (_activeFont != null)
                    {
                        _activeFont.Family = FontFamily.Decor;
                    }

                    break;
                case 37: // ftech
                    if (_activeFont != null)
                    {
                        _activeFont.Family = FontFamily.Tech;
                    }

                    break;
                case 38: // fbidi
                    if (_activeFont != null)
                    {
                        _activeFont.Family = FontFamily.Bidi;
                    }

                    break;
                // Stored as a byte and copied to _charset later, when this font is chosen with \f
                // or is the default font at the close of the table.
                case 39: // fcharset
                    if (_activeFont != null)
                    {
                        _activeFont.Charset = (byte)((ValueKeyword)keyword).Value;
                    }

                    break;
                // Only the index is recorded here. Its charset is applied in PopState when the
                // font table closes, because \deff can come before the table defines that font.
                case 40: // deff
                    _defaultFontIndex = ((ValueKeyword)keyword).Value;
                    break;
            }
        }

        /// <summary>
        /// Only \bin changes the format. Read then hands the next _binaryCounter bytes raw to
        /// ProcessChar, bypassing braces and backslashes. A zero or negative count ends Bin format
        /// after one byte, because ProcessChar stops once the counter is zero or below.
        /// </summary>
        private void ProcessFormat(Keyword keyword)
        {
            if (keyword.Symbol != 2) // bin
            {
                return;
            }

            _format = Format.Bin;
            _binaryCounter = ((ValueKeyword)keyword).Value;
        }

        /// <summary>
        /// ProcessKeyword has already changed the destination for shppict and pict before this
        /// runs. picw and pich record the size later passed to OnImage.
        /// </summary>
        private void ProcessImage(Keyword keyword)
        {
            switch (keyword.Symbol)
            {
                // Skip mode with a zero counter: the first nested group raises it to 1, and
                // closing that group brings it back to 0, which ends the skip.
                case 98: // shppict
                    _mode = Mode.Skip;
                    _skipCounter = 0;
                    break;
                // A new stream for each picture. The previous one was closed when its pict group
                // ended.
                case 99: // pict
                    _imageStream = new MemoryStream();
                    break;
                case 101: // picw
                    _imageWidth = ((ValueKeyword)keyword).Value;
                    break;
                case 102: // pich
                    _imageHeight = ((ValueKeyword)keyword).Value;
                    break;
            }
        }

        /// <summary>
        /// Info keywords only change the destination, and ProcessChar then routes each character to
        /// the matching Info field.
        /// </summary>
        private static void ProcessInfoGroup(Keyword keyword)
        {
        }

        /// <summary>
        /// Looks the keyword up in the shared static table and stores any parameter on a copy of
        /// that table entry before dispatching, so the shared entries are never changed. Handlers
        /// read the value back from the keyword object, so they see the number just parsed. For a
        /// ValueKeyword with no number, they see the entry's starting value.
        /// </summary>
        private void ProcessKeyword(string name, int value, bool assigned)
        {
            Keyword keyword = null;

            if (_keywords.ContainsKey(name))
            {
                keyword = _keywords[name];
            }

            // An unknown keyword is ignored, except right after \*. In that case its group is
            // skipped, and the counter of 1 means that group's own closing brace ends the skip.
            if (keyword == null)
            {
                if (_marked)
                {
                    _mode = Mode.Skip;
                    _skipCounter = 1;
                    _marked = false;
                }
                return;
            }
            else
            {
                _marked = false;
            }

            // While skipping, only Format keywords get through, so a \bin payload inside a skipped
            // group is still consumed as data rather than scanned for braces. This first call uses
            // the table entry, and the normal dispatch below then applies the parsed count.
            if (_mode == Mode.Skip)
            {
                if (keyword.Target == Target.Format)
                {
                    ProcessFormat(keyword);
                }
                else
                {
                    return;
                }
            }

            // A parsed number replaces a value keyword's starting value on a fresh copy, so \fs24
            // stores 24 while a bare \fs stores the table's -1.
            if (assigned)
            {
                if (keyword is ValueKeyword)
                {
                    keyword = new ValueKeyword(keyword.Symbol, keyword.Target, value);
                }

                if (keyword is ToggleKeyword)
                {
                    if (value != 0)
                    {
                        keyword = new ToggleKeyword(keyword.Symbol, keyword.Target, true);
                    }
                    else
                    {
                        keyword = new ToggleKeyword(keyword.Symbol, keyword.Target, false);
                    }
                }
            }
            else if (keyword is ToggleKeyword)
            {
                // A toggle without a number is on, so a bare \i turns italic on.
                keyword = new ToggleKeyword(keyword.Symbol, keyword.Target, true);
            }

            // Destination keywords switch the destination before their handler runs, so
            // ProcessFontTable and ProcessImage already see the new one.
            if (keyword is DestinationKeyword)
            {
                ChangeDestination(keyword.Symbol);
            }

            switch (keyword.Target)
            {
                case Target.Default:
                    ProcessDefault(keyword);
                    break;
                case Target.Format:
                    ProcessFormat(keyword);
                    break;
                case Target.Symbol:
                    ProcessSymbol(keyword);
                    break;
                case Target.Unicode:
                    ProcessUnicode(keyword);
                    break;
                case Target.FontTable:
                    ProcessFontTable(keyword);
                    break;
                case Target.ColorTable:
                    ProcessColorTable(keyword);
                    break;
                case Target.InfoGroup:
                    ProcessInfoGroup(keyword);
                    break;
                case Target.DocumentProperties:
                    ProcessDocumentProperties(keyword);
                    break;
                case Target.SectionProperties:
                    ProcessSectionProperties(keyword);
                    break;
                case Target.ParagraphProperties:
                    ProcessParagraphProperties(keyword);
                    break;
                case Target.TableProperties:
                    ProcessTableProperties(keyword);
                    break;
                case Target.CharacterProperties:
                    ProcessCharacterProperties(keyword);
                    break;
                case Target.Field:
                    ProcessField(keyword);
                    break;
                case Target.Image:
                    ProcessImage(keyword);
                    break;
            }
        }

        /// <summary>
        /// Edits the current paragraph state. \par is forwarded to OnKeyword with no state change.
        /// </summary>
        private void ProcessParagraphProperties(Keyword keyword)
        {
            switch (keyword.Symbol)
            {
                case 71: // par
                    _callback.OnKeyword(keyword);
                    break;
                // \pard returns to left alignment, outside a table and with zero indents.
                case 72: // pard
                    _state.Paragraph.InTable = false;
                    _state.Paragraph.Alignment = ParagraphAlignment.LeftAligned;
                    _state.Paragraph.FirstIndent = 0;
                    _state.Paragraph.LeftIndent = 0;
                    _state.Paragraph.RightIndent = 0;
                    _state.Paragraph.Changed = true;
                    break;
                case 73: // intbl
                    _state.Paragraph.InTable = true;
                    _state.Paragraph.Changed = true;
                    break;
                case 74: // qc
                    _state.Paragraph.Alignment = ParagraphAlignment.Centered;
                    _state.Paragraph.Changed = true;
                    break;
                case 75: // qj
                    _state.Paragraph.Alignment = ParagraphAlignment.Justified;
                    _state.Paragraph.Changed = true;
                    break;
                case 76: // ql
                    _state.Paragraph.Alignment = ParagraphAlignment.LeftAligned;
                    _state.Paragraph.Changed = true;
                    break;
                case 77: // qr
                    _state.Paragraph.Alignment = ParagraphAlignment.RightAligned;
                    _state.Paragraph.Changed = true;
                    break;
                case 78: // qd
                    _state.Paragraph.Alignment = ParagraphAlignment.Distributed;
                    _state.Paragraph.Changed = true;
                    break;
                case 80: // li
                    _state.Paragraph.LeftIndent = ((ValueKeyword)keyword).Value;
                    _state.Paragraph.Changed = true;
                    break;
                case 79: // fi
                    _state.Paragraph.FirstIndent = ((ValueKeyword)keyword).Value;
                    _state.Paragraph.Changed = true;
                    break;
                case 81: // ri
                    _state.Paragraph.RightIndent = ((ValueKeyword)keyword).Value;
                    _state.Paragraph.Changed = true;
                    break;
            }
        }

        /// <summary>
        /// Edits the current section. \sect is forwarded to OnKeyword with no state change.
        /// </summary>
        private void ProcessSectionProperties(Keyword keyword)
        {
            switch (keyword.Symbol)
            {
                case 62: // sect
                    _callback.OnKeyword(keyword);
                    break;
                // Section values fall back to the document's. After \paperw12000 and \pgwsxn10000,
                // \sectd sets PageWidth back to 12000.
                case 63: // sectd
                    _state.Section.PageWidth = _state.Document.PaperWidth;
                    _state.Section.PageHeight = _state.Document.PaperHeight;
                    _state.Section.LeftMargin = _state.Document.LeftMargin;
                    _state.Section.TopMargin = _state.Document.TopMargin;
                    _state.Section.RightMargin = _state.Document.RightMargin;
                    _state.Section.BottomMargin = _state.Document.BottomMargin;
                    _state.Section.Landscape = _state.Document.Landscape;
                    _state.Section.Changed = true;
                    break;
                case 64: // pgwsxn
                    _state.Section.PageWidth = ((ValueKeyword)keyword).Value;
                    _state.Section.Changed = true;
                    break;
                case 65: // pghsxn
                    _state.Section.PageHeight = ((ValueKeyword)keyword).Value;
                    _state.Section.Changed = true;
                    break;
                case 66: // marglsxn
                    _state.Section.LeftMargin = ((ValueKeyword)keyword).Value;
                    _state.Section.Changed = true;
                    break;
                case 67: // margtsxn
                    _state.Section.TopMargin = ((ValueKeyword)keyword).Value;
                    _state.Section.Changed = true;
                    break;
                case 68: // margrsxn
                    _state.Section.RightMargin = ((ValueKeyword)keyword).Value;
                    _state.Section.Changed = true;
                    break;
                case 69: // margbsxn
                    _state.Section.BottomMargin = ((ValueKeyword)keyword).Value;
                    _state.Section.Changed = true;
                    break;
                case 70: // lndscpsxn
                    _state.Section.Landscape = true;
                    _state.Section.Changed = true;
                    break;
            }
        }

        /// <summary>
        /// Turns control symbols and named characters into ProcessChar calls, so they obey the same
        /// skip, fallback and destination rules as literal text. \~ and the space keywords become a
        /// plain space, the quote keywords become straight quotes, both dashes become a hyphen and
        /// \line becomes a carriage return.
        /// </summary>
        private void ProcessSymbol(Keyword keyword)
        {
            switch (keyword.Symbol)
            {
                // \* only sets a mark, and ProcessKeyword acts on it for the keyword that follows.
                case 3: // *
                    _marked = true;
                    break;
                // Read collects the next two characters as hex digits and turns the format back to
                // Default after the pair.
                case 4: // '
                    _format = Format.Hex;
                    break;
                case 5: // -
                    ProcessChar('-');
                    break;
                case 6: // :
                    ProcessChar(':');
                    break;
                case 7: // \
                    ProcessChar('\\');
                    break;
                case 8: // _
                    ProcessChar('_');
                    break;
                case 9: // {
                    ProcessChar('{');
                    break;
                case 10: // |
                    ProcessChar('|');
                    break;
                case 11: // }
                    ProcessChar('}');
                    break;
                case 12: // ~
                    ProcessChar(' ');
                    break;
                case 13: // line
                    ProcessChar('\r');
                    break;
                case 14: // lquote
                    ProcessChar('\'');
                    break;
                case 15: // rquote
                    ProcessChar('\'');
                    break;
                case 16: // ldblquote
                    ProcessChar('"');
                    break;
                case 17: // rdblquote
                    ProcessChar('"');
                    break;
                case 18: // tab
                    ProcessChar('\t');
                    break;
                case 19: // emdash
                    ProcessChar('-');
                    break;
                case 20: // endash
                    ProcessChar('-');
                    break;
                case 21: // emspace
                    ProcessChar(' ');
                    break;
                case 22: // enspace
                    ProcessChar(' ');
                    break;
                case 23: // qmspace
                    ProcessChar(' ');
                    break;
                // The code is above 255, so EncodeChar does not pass it through the charset
                // mapping.
                case 24: // bullet
                    ProcessChar(9679);
                    break;
            }
        }

        /// <summary>
        /// \row and \cell are forwarded to OnKeyword with no state change.
        /// </summary>
        private void ProcessTableProperties(Keyword keyword)
        {
            switch (keyword.Symbol)
            {
                case 82: // row
                    _callback.OnKeyword(keyword);
                    break;
                case 83: // cell
                    _callback.OnKeyword(keyword);
                    break;
            }
        }

        private void ProcessUnicode(Keyword keyword)
        {
            switch (keyword.Symbol)
            {
                case 25: // upr
                    _mode = Mode.Skip;
                    _skipCounter = 0;
                    break;
                case 26: // ud
                    break;
                case 27: // u
                    _unicodeCounter = _state.UnicodeCounter;
                    _format = Format.Unicode;
                    int code = ((ValueKeyword)keyword).Value;
                    if (code < 0)
                    {
                        code += 65536;
                    }
                    // The code is a character code rather than a byte in the font's charset, so
                    // mapping is switched off for this one call and then restored.
                    bool charsetSelected = _charsetSelected;
                    _charsetSelected = false;
                    ProcessChar(code);
                    _charsetSelected = charsetSelected;
                    break;
                case 28: // uc
                    _state.UnicodeCounter = ((ValueKeyword)keyword).Value;
                    break;
            }
        }

        /// <summary>
        /// Opens a group by saving a copy of the current state and the charset selection, while the
        /// current State object carries on inside the group.
        /// </summary>
        private void PushState()
        {
            State old = new State(_state);
            _states.Push(old);
            // -1 marks that no charset was selected, and PopState restores the selection from this
            // value.
            _charsets.Push(_charsetSelected ? _charset : -1);
            // A pending hex or Unicode format does not carry over into the new group.
            _format = Format.Default;
            _groupCounter++;

            // Counts depth inside a skipped region, so PopState knows which closing brace ends it.
            if (_mode == Mode.Skip)
            {
                _skipCounter++;
            }
        }

        /// <summary>
        /// Returns the next byte, taken from the replay window if UnreadChar stepped back and
        /// otherwise from the stream, or -1 at the end of the stream. Each new byte is appended to
        /// the window.
        /// </summary>
        private int ReadChar()
        {
            int ch = -1;

            if (_position < _buffer.Count)
            {
                ch = _buffer[_position];
                _position++;
            }
            else
            {
                ch = _stream.ReadByte();

                if (ch != -1)
                {
                    if (_position < _capacity)
                    {
                        _buffer.Add((byte)ch);
                        _position++;
                    }
                    else
                    {
                        // Here _position already equals _buffer.Count, and removing one byte and
                        // adding one keeps that true, so the next read goes to the stream again.
                        _buffer.RemoveAt(0);
                        _buffer.Add((byte)ch);
                    }
                }
            }
            return ch;
        }

        /// <summary>
        /// Reads what follows a backslash and hands it to ProcessKeyword. It returns false, which
        /// stops Read, only when input ends right after the backslash or after a minus sign, or
        /// when a minus is not followed by digits.
        /// </summary>
        private bool ReadKeyword()
        {
            int ch = ReadChar();

            if (ch == -1)
            {
                return false;
            }

            // A single non-letter such as \{ or \' is a control symbol. It takes no parameter, and
            // the character after it is not treated as a delimiter.
            if (!char.IsLetter((char)ch))
            {
                // Control symbol.
                ProcessKeyword(char.ToString((char)ch), 0, false);
                return true;
            }

            // Control word
            
            var buffer = new Utils.CharBuffer(30);
            
            // Collects the letters of the word; for \fs24 the name is fs. If input ends inside the
            // name, the name is processed without a parameter.
            while (char.IsLetter((char)ch))
            {
                buffer.Add((char)ch);
                ch = ReadChar();
                
                if (ch == -1)
                {
                    ProcessKeyword(buffer.ToString(), 0, false);
                    return true;
                }
            }

            string name = buffer.ToString();
            buffer.Clear();

            bool negative = false;
            
            // A minus before the digits negates the value, so \li-360 gives -360.
            if (ch == '-')
            {
                negative = true;
                ch = ReadChar();

                if (ch == -1)
                {
                    return false;
                }
            }

            if (char.IsDigit((char)ch))
            {
                while (ch != -1 && char.IsDigit((char)ch))
                {
                    buffer.Add((char)ch);
                    ch = ReadChar();
                }

                // A digit run outside the Int32 range makes Convert.ToInt32 throw
                // OverflowException, which propagates out of Read.
                int value = Convert.ToInt32(buffer.ToString());

                if (negative)
                {
                    value = -value;
                }

                ProcessKeyword(name, value, true);
            }
            else
            {
                if (negative)
                {
                    return false;
                }

                ProcessKeyword(name, 0, false);
            }

            // One space after the word or number is the delimiter and is consumed; any other
            // following character is unread so that Read sees it next. For \b\i the second
            // backslash is unread, and for "\par Hello" exactly one space is removed.
            if (ch != ' ')
            {
                UnreadChar();
            }

            return true;
        }

        /// <summary>
        /// Steps back one byte in the replay window and never goes below 0, so only bytes still
        /// held in the window can be replayed.
        /// </summary>
        private void UnreadChar()
        {
            _position--;
            if (_position < 0)
            {
                _position = 0;
            }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Reads the rtf data from the stream and produces the content in the document.
        /// </summary>
        public void Read()
        {   
            // OnStart precedes every other callback. The hex accumulator is local to this call.
            _callback.OnStart();

            // This field is used for parsing hex-encoded chars.
            byte hexchar = 0;
            
            // This counter is used for retrieving the number of hex chars in the buffer. 
            // When it reaches 2 the hexchar is filled.
            int hexcount = 0;

            while (true)
            {
                // An unmatched closing brace takes _groupCounter below zero and ends reading here
                // without calling OnEnd.
                if (_groupCounter < 0)
                {
                    return;
                }
            
                int ch = ReadChar();

                if (ch == -1)
                {
                    break;
                }

                // \bin bytes bypass brace, backslash and line-break handling entirely.
                if (_format == Format.Bin)
                {
                    ProcessChar(ch);
                    continue;
                }

                switch (ch)
                {
                    // Raw line breaks are not content and are dropped in every format except Bin.
                    case '\r':
                    case '\n':
                        continue;
                    case '{':
                        PushState();
                        continue;
                    case '\\':
                        if (!ReadKeyword())
                        {
                            return;
                        }
                        continue;
                    case '}':
                        PopState();
                        continue;
                }

                // In Default format outside pict, characters go straight to ProcessChar. In Hex
                // format (after \') and throughout a pict destination, they are gathered into
                // pairs of hex digits.
                if (_format == Format.Default && _state.Destination != 99)
                {
                    ProcessChar(ch);
                }
                else
                {
                    // Processing hex-encoded chars.

                    hexcount++;
                    // Each character counts as a digit and shifts the byte one nibble. For \'e9,
                    // 'e' gives 14, then 14 << 4 plus 9 gives 233. A character that is not a hex
                    // digit still counts and adds 0.
                    hexchar <<= 4;

                    if (ch >= '0' && ch <= '9')
                    {
                        hexchar += (byte)(ch - '0');
                    }
                    if (ch >= 'a' && ch <= 'f')
                    {
                        hexchar += (byte)(ch - 'a' + 10);
                    }
                    if (ch >= 'A' && ch <= 'F')
                    {
                        hexchar += (byte)(ch - 'A' + 10);
                    }                    

                    if (hexcount == 2)
                    {
                        ProcessChar(hexchar);
                        _format = Format.Default;
                        hexchar = 0;
                        hexcount = 0;
                    }
                }
            }

            // Reached only at the end of the stream.
            _callback.OnEnd();
        }

        #endregion

        #endregion
    }
}
