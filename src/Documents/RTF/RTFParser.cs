using System.Runtime.InteropServices;

namespace Infragistics.Documents.RTF
{
	/// <summary>
	/// Specifies a 24-bit RGB color.
	/// </summary>
	[ComVisible(true)]
	public class Color
	{
		private byte _r;
		private byte _g;
		private byte _b;

		/// <summary>
		/// Gets or sets the red component.
		/// </summary>
		public byte R
		{
			get	
			{ 
				return _r; 
			}
			set	
			{ 
				_r = value; 
			}
		}

		/// <summary>
		/// Gets or sets the green component.
		/// </summary>
		public byte G
		{
			get	
			{ 
				return _g; 
			}
			set	
			{ 
				_g = value; 
			}
		}

		/// <summary>
		/// Gets or sets the blue component.
		/// </summary>
		public byte B
		{
			get	
			{ 
				return _b; 
			}
			set	
			{ 
				_b = value; 
			}
		}
	}

	/// <summary>
	/// Specifies a font.
	/// </summary>
	[ComVisible(true)]
	public class Font
	{
		// stores the font family
		private FontFamily _family;

		// stores the font name
		private Infragistics.Documents.Utils.CharBuffer _name;

		// stores the font character set
		private byte _charset;

		/// <summary>
		/// Initializes a new instance of the Font class.
		/// </summary>
		public Font()
		{
			// A new font starts in the default family with charset 238 until the font table
			// supplies its own values.
			_family = FontFamily.Default;
			// The buffer starts with room for 35 characters and grows as name characters arrive
			// through ProcessName.
			_name = new Infragistics.Documents.Utils.CharBuffer(35);
			_charset = 238;
		}

		/// <summary>
		/// Gets or sets the font character set.
		/// </summary>
		public byte Charset
		{ 
			get { return _charset; }
			set { _charset = value; }
		}
	
		/// <summary>
		/// Gets or sets the font family.
		/// </summary>
		public FontFamily Family
		{ 
			get { return _family; }
			set { _family = value; }
		}
	
		/// <summary>
		/// Gets or sets the font name.
		/// </summary>
		public string Name
		{ 			
			get
			{	
				return _name.ToString();
			}
			set
			{	
				// The old name is cleared first so that assigning a name replaces it rather than
				// appending to it.
				_name.Clear();
				_name.Add(value);
			}
		}

		/// <summary>
		/// Receives the next character of the font name and adds it to the name.
		/// Name is delimited with ";" so this character is ignored.
		/// </summary>
		/// <param name="ch"></param>
		public void ProcessName(char ch)
		{
			// A semicolon ends a font entry in the font table, so it is kept out of the name;
			// every other character, spaces included, is appended.
			if( ch != ';' )
				_name.Add(ch);
		}
	}

	/// <summary>
	/// Specifies the character formatting of text to be inserted into a document.
	/// </summary>
	[ComVisible(true)]
	public class Character
	{
		// stores a value indicating whether the character is formatted	as bold
		private bool _bold;

		// stores a value indicating whether the character is formatted as italic
		private bool _italic;

		// stores a value indicating whether the character is formatted as underline
		private bool _underline;

		// stores a value indicating whether the character is formatted as capital
		private bool _capital;

		// stores a value indicating whether the character is formatted as subscript
		private bool _subscript;

		// stores a value indicating whether the character is formatted as superscript
		private bool _superscript;

		// stores an index into the Table of Fonts used for formatting characters
		private int  _fontIndex;

		// stores the font size in half-points values used for formatting characters
		private int  _fontSize;

		// stores an index into the Table of Colors used to set the foreground color for characters
		private int  _colorIndex;

		// stores an index into the Table of Colors used to set the background color for characters
		private int  _backColorIndex;

		// stores a value indicating whether the specified parameters is changed
		private bool _changed;

		/// <summary>
		/// Initializes a new instance of the Character class.
		/// </summary>
		public Character()
		{
			Reset();
		}

		/// <summary>
		/// Initializes a new instance of the Character class from the specified Character instance.
		/// </summary>
		/// <param name="value">An existing instance of the Character class.</param>
		public Character(Character value)
		{
			// A null source gives the same defaults as the parameterless constructor instead of
			// throwing.
			if( value != null )
			{
				_bold			= value.Bold;
				_italic			= value.Italic;
				_underline		= value.Underline;
				_capital		= value.Capital;
				_subscript		= value.Subscript;
				_superscript	= value.Superscript;
				_fontIndex		= value.FontIndex;
				_fontSize		= value.FontSize;
				_colorIndex		= value.ColorIndex;
				_backColorIndex	= value.BackColorIndex;
				// The Changed flag is copied too, so a copy of a modified state still reads as
				// modified until the reader clears it.
				_changed		= value.Changed;
			}
			else
				Reset();
		}

		/// <summary>
		/// Reset Character properties to default values.
		/// </summary>
		public void Reset()
		{
			_bold			= false;
			_italic			= false;
			_underline		= false;
			_capital		= false;
			_subscript		= false;
			_superscript	= false;
			// Minus one in any index or size field means the value was never set, so it cannot be
			// mistaken for index zero in a table.
			_fontIndex		= -1;
			_fontSize		= -1;
			_colorIndex		= -1;
			_backColorIndex	= -1;
			_changed		= false;
		}
	
		/// <summary>
		/// Gets or sets an index into the Table of Colors used to
		/// set the background color for characters.
		/// </summary>
		public int BackColorIndex
		{ 
			get { return _backColorIndex; }
			set { _backColorIndex = value; }
		}

		/// <summary>
		/// Gets or sets a value indicating whether the character is formatted as bold.
		/// </summary>
		public bool Bold
		{ 
			get { return _bold; }
			set { _bold = value; }
		}
	
		/// <summary>
		/// Gets or sets a value indicating whether the character is formatted as capital.
		/// </summary>
		public bool Capital
		{ 
			get {	return _capital; }
			set { _capital = value; }
		}

		/// <summary>
		/// Gets or sets a value indicating whether the specified parameters is changed .
		/// This member supports Reader class and not intended for use directly from 
		/// the application code.
		/// </summary>
		public bool Changed
		{ 
			get {	return _changed; }
			set { _changed = value; }
		}

		/// <summary>
		/// Gets or sets an index into the Table of Colors used to
		/// set the foreground color for characters.
		/// </summary>
		public int ColorIndex
		{ 
			get {	return _colorIndex; }
			set { _colorIndex = value; }
		}

		/// <summary>
		/// Gets or sets an index into the Table of Fonts used for formatting characters.
		/// </summary>
		public int FontIndex
		{ 
			get {	return _fontIndex; }
			set { _fontIndex = value; }
		}

		/// <summary>
		/// Gets or sets the font size in half-points values used for formatting characters.
		/// </summary>
		public int FontSize
		{ 
			get {	return _fontSize; }
			set { _fontSize = value; }
		}

		/// <summary>
		/// Gets or sets a value indicating whether the character is formatted as italic.
		/// </summary>
		public bool Italic
		{ 
			get {	return _italic; }
			set { _italic = value; }
		}

		/// <summary>
		/// Gets or sets a value indicating whether the character is formatted as subscript.
		/// </summary>
		public bool Subscript
		{ 
			get {	return _subscript; }
			set { _subscript = value; }
		}
	
		/// <summary>
		/// Gets or sets a value indicating whether the character is formatted as superscript.
		/// </summary>
		public bool Superscript
		{ 
			get {	return _superscript; }
			set { _superscript = value; }
		}

		/// <summary>
		/// Gets or sets a value indicating whether the character is formatted as underline.
		/// </summary>
		public bool Underline
		{ 
			get {	return _underline; }
			set { _underline = value; }
		}
	}

	/// <summary>
	/// Specifies document properties.
	/// </summary>
	[ComVisible(true)]
	public class Document
	{
		// stores the tab width of the document
		private int  _tabWidth;
	
		// stores the paper width of the document
		private int  _paperWidth;

		// stores the paper height of the document
		private int  _paperHeight;
	
		// stores the left margin of the document
		private int  _leftMargin;
	
		// stores the top margin of the document
		private int  _topMargin;
	
		// stores the right margin of the document
		private int  _rightMargin;
	
		// stores the bottom margin of the document
		private int  _bottomMargin;

		// stores a value indicating whether the page orientation 
		// for the whole document is landscape
		private bool _landscape;

		// stores a value indicating whether the specified parameters is changed
		private bool _changed;
	
		/// <summary>
		/// Initializes a new instance of the Document class.
		/// </summary>
		public Document()
		{
			Reset();
		}

		/// <summary>
		/// Initializes a new instance of the Document class from the specified Document instance.
		/// </summary>
		/// <param name="value">An existing instance of the Document class.</param>
		public Document(Document value)
		{
			// A null source falls back to the defaults rather than throwing.
			if( value != null )
			{
				_tabWidth = value.TabWidth;
				_paperWidth = value.PaperWidth;
				_paperHeight = value.PaperHeight;
				_leftMargin = value.LeftMargin;
				_topMargin = value.TopMargin;
				_rightMargin = value.RightMargin;
				_bottomMargin = value.BottomMargin;
				_landscape = value.Landscape;
				_changed = value.Changed;
			}
			else
				Reset();
		}

		/// <summary>
		/// Reset Document properties to default values.
		/// </summary>
		public void Reset()
		{
			// All document measurements are in twips, 1440 to the inch: a 720 tab stop is half an
			// inch.
			_tabWidth = 720;
			// 12240 by 15840 twips is 8.5 by 11 inches, a US Letter page in portrait.
			_paperWidth = 12240;
			_paperHeight = 15840;
			// Left and right margins of 1800 twips are 1.25 inches; top and bottom margins of 1440
			// twips are 1 inch.
			_leftMargin = 1800;
			_topMargin = 1440;
			_rightMargin = 1800;
			_bottomMargin = 1440;
			_landscape = false;
			_changed = false;
		}
	
		/// <summary>
		/// Gets or sets the bottom margin of the document.
		/// </summary>
		public int BottomMargin		
		{ 
			get {	return _bottomMargin; }
			set	{	_bottomMargin = value; }
		}

		/// <summary>
		/// Gets or sets a value indicating whether the specified parameters is changed .
		/// This member supports Reader class and not intended for use directly from 
		/// the application code.
		/// </summary>
		public bool Changed			
		{ 
			get {	return _changed; }
			set	{	_changed = value; }
		}
	
		/// <summary>
		/// Gets or sets a value indicating whether the page orientation
		/// for the whole document is landscape.
		/// </summary>
		public bool Landscape	
		{ 
			get {	return _landscape; }
			set	{	_landscape = value; }
		}
	
		/// <summary>
		/// Gets or sets the left margin of the document.
		/// </summary>
		public int LeftMargin	
		{ 
			get {	return _leftMargin; }
			set	{	_leftMargin = value; }
		}
	
		/// <summary>
		/// Gets or sets the paper height of the document.
		/// </summary>
		public int PaperHeight
		{ 
			get {	return _paperHeight; }
			set	{	_paperHeight = value; }
		}

		/// <summary>
		/// Gets or sets the paper width of the document.
		/// </summary>
		public int PaperWidth
		{ 
			get { return _paperWidth; }
			set	{	_paperWidth = value; }
		}
	
		/// <summary>
		/// Gets or sets the right margin of the document.
		/// </summary>
		public int RightMargin
		{ 
			get {	return _rightMargin; }
			set	{	_rightMargin = value; }
		}

		/// <summary>
		/// Gets or sets the tab width of the document.
		/// </summary>
		public int TabWidth
		{ 
			get {	return _tabWidth; }
			set	{	_tabWidth = value; }
		}
	
		/// <summary>
		/// Gets or sets the top margin of the document.
		/// </summary>
		public int TopMargin
		{ 
			get {	return _topMargin; }
			set	{	_topMargin = value; }
		}
	}

	/// <summary>
	/// Specifies the paragraph formatting of text to be inserted into a document.
	/// </summary>
	[ComVisible(true)]
	public class Paragraph
	{
		// stores a value indicating whether text is inside the table
		private bool _inTable;

		// stores a value indicating the alignment of paragraphs
		private ParagraphAlignment _alignment;

		// stores the line indent for the first line in the paragraph
		private int  _firstIndent;

		// stores the left indent for all lines of the paragraph
		private int  _leftIndent;

		// stores the right indent for all lines of the paragraph
		private int  _rightIndent;

		// stores a value indicating whether the specified parameters is changed
		private bool _changed;
	
		/// <summary>
		/// Initializes a new instance of the Paragraph class.
		/// </summary>
		public Paragraph()
		{
			Reset();
		}

		/// <summary>
		/// Initializes a new instance of the Paragraph class from the specified Paragraph instance.
		/// </summary>
		/// <param name="value">An existing instance of the Paragraph class.</param>
		public Paragraph(Paragraph value)
		{
			// A null source falls back to the defaults rather than throwing.
			if( value != null )
			{
				_inTable		= value.InTable;
				_alignment		= value.Alignment;
				_firstIndent	= value.FirstIndent;
				_leftIndent		= value.LeftIndent;
				_rightIndent	= value.RightIndent;
				_changed		= value.Changed;
			}
			else
				Reset();
		}

		/// <summary>
		/// Reset Paragraph properties to default values.
		/// </summary>
		public void Reset()
		{
			_inTable		= false;
			_alignment		= ParagraphAlignment.LeftAligned;
			// Indents are in twips; zero puts the text flush with the section margins.
			_firstIndent	= 0;
			_leftIndent		= 0;
			_rightIndent	= 0;
			_changed		= false;
		}

		/// <summary>
		/// Gets or sets the alignment of paragraphs.
		/// </summary>
		public ParagraphAlignment Alignment		
		{ 
			get {	return _alignment; }
			set	{	_alignment = value; }
		}

		/// <summary>
		/// Gets or sets a value indicating whether the specified parameters is changed .
		/// This member supports Reader class and not intended for use directly from 
		/// the application code.
		/// </summary>
		public bool Changed						
		{ 
			get {	return _changed; }
			set	{	_changed = value; }
		}

		/// <summary>
		/// Gets or sets the line indent for the first line in the paragraph.
		/// </summary>
		public int FirstIndent					
		{ 
			get {	return _firstIndent; }
			set	{	_firstIndent = value; }
		}

		/// <summary>
		/// Gets or sets a value indicating whether text is inside the table.
		/// </summary>
		public bool InTable						
		{ 
			get {	return _inTable; }
			set	{	_inTable = value; }
		}

		/// <summary>
		/// Gets or sets the left indent for all lines of the paragraph.
		/// </summary>
		public int LeftIndent							
		{ 
			get {	return _leftIndent; }
			set	{	_leftIndent = value; }
		}

		/// <summary>
		/// Gets or sets the right indent for all lines of the paragraph.
		/// </summary>
		public int RightIndent						
		{ 
			get {	return _rightIndent; }
			set	{	_rightIndent = value; }
		}
	}

	/// <summary>
	/// Specifies the attributes of the current section.
	/// </summary>
	[ComVisible(true)]
	public class Section
	{
		// stores the width of the current section
		private int  _pageWidth;

		// stores the height of the current section
		private int  _pageHeight;

		// stores the left margin of the current section
		private int  _leftMargin;

		// stores the top margin of the current section
		private int  _topMargin;

		// stores the right margin of the current section
		private int  _rightMargin;

		// stores the bottom margin of the current section
		private int  _bottomMargin;

		// stores a value indicating whether the page orientation
		// for the current section is landscape
		private bool _landscape;

		// stores a value indicating whether the specified parameters is changed
		private bool _changed;

		/// <summary>
		/// Initializes a new instance of the Section class.
		/// </summary>
		public Section()
		{
			Reset();
		}

		/// <summary>
		/// Initializes a new instance of the Section class from the specified Section instance.
		/// </summary>
		/// <param name="value">An existing instance of the Section class.</param>
		public Section(Section value)
		{
			// A null source falls back to the defaults rather than throwing.
			if( value != null )
			{
				_pageWidth	= value.PageWidth;
				_pageHeight	= value.PageHeight;
				_leftMargin	= value.LeftMargin;
				_topMargin	= value.TopMargin;
				_rightMargin = value.RightMargin;
				_bottomMargin = value.BottomMargin;
				_landscape	= value.Landscape;
				_changed	= value.Changed;
			}
			else
				Reset();
		}

		/// <summary>
		/// Reset Section properties to default values.
		/// </summary>
		public void Reset()
		{
			// A section starts with the same Letter page and margins, in twips, as Document.Reset,
			// so a section with no page settings of its own matches the document defaults.
			_pageWidth = 12240;
			_pageHeight = 15840;
			_leftMargin = 1800;
			_topMargin = 1440;
			_rightMargin = 1800;
			_bottomMargin = 1440;
			_landscape = false;
			_changed = false;
		}
	
		/// <summary>
		/// Gets or sets the bottom margin of the current section.
		/// </summary>
		public int BottomMargin		
		{ 
			get { return _bottomMargin; }
			set	{ _bottomMargin = value; }
		}
	
		/// <summary>
		/// Gets or sets a value indicating whether the specified parameters is changed .
		/// This member supports Reader class and not intended for use directly from 
		/// the application code.
		/// </summary>
		public bool Changed			
		{ 
			get { return _changed; }
			set	{ _changed = value; }
		}

		/// <summary>
		/// Gets or sets a value indicating whether the page orientation
		/// for the current section is landscape.
		/// </summary>
		public bool Landscape	
		{ 
			get { return _landscape; }
			set	{ _landscape = value; }
		}

		/// <summary>
		/// Gets or sets the left margin of the current section.
		/// </summary>
		public int LeftMargin		
		{ 
			get { return _leftMargin; }
			set	{ _leftMargin = value; }
		}
	
		/// <summary>
		/// Gets or sets the current section height.
		/// </summary>
		public int PageHeight
		{ 
			get { return _pageHeight; }
			set	{ _pageHeight = value; }
		}
	
		/// <summary>
		/// Gets or sets the current section width.
		/// </summary>
		public int PageWidth
		{ 
			get { return _pageWidth; }
			set	{ _pageWidth = value; }
		}
	
		/// <summary>
		/// Gets or sets the right margin of the current section.
		/// </summary>
		public int RightMargin		
		{ 
			get { return _rightMargin; }
			set { _rightMargin = value; }
		}
	
		/// <summary>
		/// Gets or sets the top margin of the current section.
		/// </summary>
		public int TopMargin		
		{ 
			get { return _topMargin; }
			set { _topMargin = value; }
		}
	}

	/// <summary>
	/// Stores the current state.
	/// </summary>
	[ComVisible(true)]
	public class State
	{
		// stores the counter for states which contain alternative information 
		// as a fall-back for Unicode reader
		private int _unicodeCounter;

		// stores a destination indicating where the parsed text should be outputted
		// Destination.Default or Destination.Obey is used for the main body of the document.
		// 
		// The following destinations should not be output:
		// Destination.Comment
		// Destination.FontTbl
		// Destination.ColorTbl
		// Destination.FileTbl
		// Destination.InfoGroup
		// Destination.Ignored
		// Destination.Skip
		//
		// Anything except following destinations should be output
		// Destination.Footnote
		// Destination.Header
		// Destination.HeaderLeft
		// Destination.HeaderRight
		// Destination.HeaderFirst
		// Destination.Footer
		// Destination.FooterLeft
		// Destination.FooterRight
		// Destination.FooterFirst
		// Destination.PageNumbering
		private int _destination;

		// stores an instance of the Document class
		// This member supports Reader class and not intended for use directly 
		// from the application code.
		private Document  _d;

		// stores an instance of the Section class
		// This member supports Reader class and not intended for use directly 
		// from the application code.
		private Section   _s;

		// stores an instance of the Paragraph class
		// This member supports Reader class and not intended for use directly
		// from the application code.
		private Paragraph _p;

		// stores an instance of the Character class
		// This member supports Reader class and not intended for use directly 
		// from the application code.
		private Character _c;

		// stores a value indicating whether the specified parameters is changed
		private bool _changed;
	
		/// <summary>
		/// Initializes a new instance of the State class.
		/// </summary>
		public State()
		{
			Reset();
		}

		/// <summary>
		/// Initializes a new instance of the State class from the specified State instance.
		/// </summary>
		/// <param name="value">An existing instance of the State class.</param>
		public State(State value)
		{
			// Each formatting part is copied into a new object, so a state saved for a group keeps
			// its own values and later edits to the current state do not reach it.
			if( value != null )
			{
				_unicodeCounter = value.UnicodeCounter;
				_destination = value.Destination;
				// The copy constructors used here accept a null source and give defaults for it.
				_d = new Document(value.Document);
				_s = new Section(value.Section);
				_p = new Paragraph(value.Paragraph);
				_c = new Character(value.Character);
				_changed = value.Changed;
			}
			else
				Reset();
		}

		/// <summary>
		/// Reset State properties to default values.
		/// </summary>
		public void Reset()
		{
			// Destination zero and a zero Unicode counter mark a fresh state that has not entered
			// any group.
			_unicodeCounter = 0;
			_destination	= 0;
			// Reset builds new objects rather than resetting the old ones, so a state copied
			// earlier keeps its own values.
			_d = new Document();
			_s = new Section();
			_p = new Paragraph();
			_c = new Character();
			_changed = false;
		}

		/// <summary>
		/// Gets or sets a value indicating whether the specified parameters is changed .
		/// This member supports Reader class and not intended for use directly from 
		/// the application code.
		/// </summary>
		public bool Changed			
		{ 
			get {	return _changed; }
			set	{	_changed = value; }
		}

		/// <summary>
		/// Refers to an instance of the Character class.
		/// This member supports Reader class and not intended for use directly 
		/// from the application code.
		/// </summary>
		public Character Character	
		{ 
			get {	return _c; }
		}

		/// <summary>
		/// Gets or sets a destination indicating where the parsed text should be outputted.
		/// Destination.Default or Destination.Obey is used for the main body of the document.
		/// 
		/// The following destinations should not be output:
		///		1) Destination.Comment
		///		2) Destination.FontTbl
		///		3) Destination.ColorTbl
		///		4) Destination.FileTbl
		///		5) Destination.InfoGroup
		///		6) Destination.Ignored
		///		7) Destination.Skip
		///
		/// Anything except following destinations should be output:
		///		1) Destination.Footnote
		///		2) Destination.Header
		///		3) Destination.HeaderLeft
		///		4) Destination.HeaderRight
		///		5) Destination.HeaderFirst
		///		6) Destination.Footer
		///		7) Destination.FooterLeft
		///		8) Destination.FooterRight
		///		9) Destination.FooterFirst
		///		10) Destination.PageNumbering
		/// </summary>
		public int Destination		
		{ 
			get {	return _destination; }
			set {	_destination = value; }
		}

		/// <summary>
		/// Refers to an instance of the Document class.
		/// This member supports Reader class and not intended for use directly 
		/// from the application code.
		/// </summary>
		public Document Document		
		{ 
			get {	return _d; }
		}

		/// <summary>
		/// Refers to an instance of the Paragraph class.
		/// This member supports Reader class and not intended for use directly
		/// from the application code.
		/// </summary>
		public Paragraph Paragraph	
		{ 
			get {	return _p; }
		}

		/// <summary>
		/// Refers to an instance of the Section class.
		/// This member supports Reader class and not intended for use directly 
		/// from the application code.
		/// </summary>
		public Section Section		
		{ 
			get {	return _s; }
		}

		/// <summary>
		/// Gets or sets the counter for states which contain alternative information 
		/// as a fall-back for Unicode reader.
		/// </summary>
		public int UnicodeCounter	
		{ 
			get {	return _unicodeCounter; }
			set {	_unicodeCounter = value; }
		}
	}
}
