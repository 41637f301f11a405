/*
 * Holds the RTF control words and control symbols as string constants in Names, and gives one-byte
 * codes to part of them in Symbols. A Symbols constant has the same identifier as a Names
 * constant, so the pair links a keyword's text to a compact number. The codes run from 1 to 102
 * without gaps. Code 0 is not assigned. Every Names constant from RTF through PICH has a code; the
 * entries after PICH have none. The strings leave out the leading backslash and any numeric
 * parameter.
 */
using System.Runtime.InteropServices;


/// <exclude/>

#region Namespace
namespace Infragistics.Documents.RTF.Defs
{
#endregion

	/// <summary>
	/// This type supports the Infragistics infrastructure and is not intended to be used directly from your code.
	/// </summary>
    [ComVisible(true)]
    public static class Names
	{
        /// <summary>
        /// Header control word. A document opens with {\rtf1, and the trailing 1 is the version
        /// parameter, not part of the word.
        /// </summary>
        public const string RTF					  = "rtf";
        /// <summary>
        /// Its parameter N counts the raw binary bytes that follow the word. Those bytes are read
        /// as data, not as RTF text; for example, \bin4 is followed by four bytes.
        /// </summary>
        public const string BIN                   = "bin";

        /// <summary>
        /// Control symbols are single non-letter characters after a backslash. \* marks the next
        /// destination as ignorable, so a reader that does not know the destination may drop the
        /// whole group.
        /// </summary>
        public const string Asterisk              = "*";
        /// <summary>
        /// Starts a hex escape. \' is followed by exactly two hex digits that give one byte in the
        /// current code page, so \'e9 is the single byte 0xE9.
        /// </summary>
        public const string Apostrophe            = "'";
        /// <summary>
        /// \- is an optional hyphen. \_ below is a nonbreaking hyphen, and \~ is a nonbreaking
        /// space.
        /// </summary>
        public const string HyphenMinus           = "-";
        /// <summary>
        /// \: separates a subentry inside an index entry.
        /// </summary>
        public const string Colon                 = ":";
        /// <summary>
        /// A verbatim literal that holds one backslash character. A plain "\" literal would not
        /// compile, because the backslash would escape the closing quote.
        /// </summary>
        public const string ReverseSolidus        = @"\";
        public const string LowLine               = "_";
        /// <summary>
        /// \{, \} and \\ write a literal brace or backslash where a bare one would open a group,
        /// close a group or start a control word.
        /// </summary>
        public const string LeftCurlyBracket      = "{";
        /// <summary>
        /// \| is the formula character.
        /// </summary>
        public const string VerticalLine          = "|";
        public const string RightCurlyBracket     = "}";
        public const string Tilde                 = "~";

        /// <summary>
        /// Each of these words stands for one character. \line breaks the line without ending the
        /// paragraph and \tab is a tab. The quote, dash and space words give typographic quotes, em
        /// and en dashes, em, en and quarter-em spaces, and a bullet.
        /// </summary>
        public const string LINE                  = "line";
        public const string LQUOTE                = "lquote";
        public const string RQUOTE                = "rquote";
        public const string LDBLQUOTE             = "ldblquote";
        public const string RDBLQUOTE             = "rdblquote";
        public const string TAB                   = "tab";
        public const string EMDASH                = "emdash";
        public const string ENDASH                = "endash";
        public const string EMSPACE               = "emspace";
        public const string ENSPACE               = "enspace";
        public const string QMSPACE               = "qmspace";
        public const string BULLET                = "bullet";

        public const string UPR                   = "upr";
        public const string UD                    = "ud";

        public const string U                     = "u";
        public const string UC                    = "uc";

        /// <summary>
        /// Font table group. Each entry starts with \fN, which gives the index that \f later
        /// selects in running text, followed by a family word from the list below.
        /// </summary>
        public const string FONTTBL               = "fonttbl";
        public const string F                     = "f";
        /// <summary>
        /// Font family words; \fnil means an unknown or default family.
        /// </summary>
        public const string FNIL			      = "fnil";
        public const string FROMAN                = "froman";
        public const string FSWISS                = "fswiss";
        public const string FMODERN               = "fmodern";
        public const string FSCRIPT               = "fscript";
        public const string FDECOR                = "fdecor";
        public const string FTECH                 = "ftech";
        public const string FBIDI                 = "fbidi";
        /// <summary>
        /// \fcharsetN names a font's character set, which decides how \' bytes in text set in that
        /// font are mapped.
        /// </summary>
        public const string FCHARSET              = "fcharset";
        /// <summary>
        /// \deffN picks the font index used when the text names none.
        /// </summary>
        public const string DEFF                  = "deff";

        /// <summary>
        /// Color table group. Each entry is \redN\greenN\blueN, with N from 0 to 255, ended by a
        /// semicolon, and an empty entry stands for the automatic color. Entries are counted from
        /// 0, so {\colortbl;\red255\green0\blue0;} makes \cf1 red.
        /// </summary>
        public const string COLORTBL              = "colortbl";
        public const string RED                   = "red";
        public const string GREEN                 = "green";
        public const string BLUE                  = "blue";

        /// <summary>
        /// Document information group; its nested groups carry the title, subject, author and other
        /// text properties.
        /// </summary>
        public const string INFO                  = "info";
        public const string TITLE                 = "title";
        public const string SUBJECT               = "subject";
        public const string AUTHOR                = "author";
        public const string MANAGER               = "manager";
        public const string COMPANY               = "company";
        public const string OPERATOR              = "operator";
        public const string CATEGORY              = "category";
        public const string KEYWORDS              = "keywords";

        /// <summary>
        /// Default tab width in twips. 720 is half an inch, since 1440 twips make an inch.
        /// </summary>
        public const string DEFTAB                = "deftab";

        /// <summary>
        /// Paper width and height in twips; \paperw12240\paperh15840 describes an 8.5 by 11 inch
        /// page.
        /// </summary>
        public const string PAPERW                = "paperw";
        public const string PAPERH                = "paperh";

        /// <summary>
        /// Document-wide page margins in twips, for example \margl1440 for a one-inch left margin.
        /// </summary>
        public const string MARGL                 = "margl";
        public const string MARGT                 = "margt";
        public const string MARGR                 = "margr";
        public const string MARGB                 = "margb";
        /// <summary>
        /// Turns on landscape orientation for the whole document; \lndscpsxn is the per-section
        /// form.
        /// </summary>
        public const string LANDSCAPE             = "landscape";

        /// <summary>
        /// \sect ends a section and \sectd resets section properties to their defaults. The words
        /// ending in sxn set page size, margins and orientation for the current section only, and
        /// override the document-level words above.
        /// </summary>
        public const string SECT                  = "sect";
        public const string SECTD                 = "sectd";
        public const string PGWSXN                = "pgwsxn";
        public const string PGHSXN                = "pghsxn";
        public const string MARGLSXN              = "marglsxn";
        public const string MARGTSXN              = "margtsxn";
        public const string MARGRSXN              = "margrsxn";
        public const string MARGBSXN              = "margbsxn";
        public const string LNDSCPSXN             = "lndscpsxn";

        /// <summary>
        /// \par ends a paragraph and \pard resets paragraph formatting to its defaults. \intbl
        /// marks the paragraph as part of a table.
        /// </summary>
        public const string PAR                   = "par";
        public const string PARD                  = "pard";
        public const string INTBL                 = "intbl";
        /// <summary>
        /// Alignment words for centered, justified, left, right and distributed paragraphs.
        /// </summary>
        public const string QC                    = "qc";
        public const string QJ                    = "qj";
        public const string QL                    = "ql";
        public const string QR                    = "qr";
        public const string QD                    = "qd";
        /// <summary>
        /// Indents in twips. \fi is the first-line indent relative to \li, so \li720\fi-360 hangs
        /// the first line a quarter inch left of the rest.
        /// </summary>
        public const string FI                    = "fi";
        public const string LI                    = "li";
        public const string RI                    = "ri";

        /// <summary>
        /// \cell ends a table cell and \row ends a row, so a row's cells are closed before its
        /// \row.
        /// </summary>
        public const string ROW                   = "row";
        public const string CELL                  = "cell";

        /// <summary>
        /// \plain resets character formatting to its defaults.
        /// </summary>
        public const string PLAIN                 = "plain";
        /// <summary>
        /// \b and \i are toggles: the bare word switches the style on, and \b0 or \i0 switches it
        /// off. \caps shows lowercase text as capitals.
        /// </summary>
        public const string B                     = "b";
        public const string CAPS                  = "caps";
        /// <summary>
        /// \cbN and \cfN are background and foreground color indices into the color table.
        /// </summary>
        public const string CB                    = "cb";
        public const string CF                    = "cf";
        /// <summary>
        /// Font size in half-points, so \fs24 is 12 pt.
        /// </summary>
        public const string FS                    = "fs";
        public const string I                     = "i";
        /// <summary>
        /// \nosupersub cancels \sub and \super.
        /// </summary>
        public const string NOSUPERSUB            = "nosupersub";
        public const string SUB                   = "sub";
        public const string SUPER                 = "super";
        public const string UL                    = "ul";
        public const string ULNONE                = "ulnone";

        /// <summary>
        /// A field group holds \*\fldinst with the field instruction and \fldrslt with the last
        /// computed result. A reader can show that result as it is.
        /// </summary>
        public const string FIELD                 = "field";
        public const string FLDRSLT               = "fldrslt";

        /// <summary>
        /// Picture words. \shppict wraps a picture, \pict holds its hex or \bin data, \wmetafileN
        /// marks Windows metafile data, and \picwN and \pichN give the picture width and height.
        /// </summary>
        public const string SHPPICT               = "shppict";
        public const string PICT                  = "pict";
        public const string WMETAFILE             = "wmetafile";
        public const string PICW                  = "picw";
        public const string PICH                  = "pich";

        /// <summary>
        /// Destination words with no byte code in Symbols. They name groups such as footnotes,
        /// headers, annotations, bookmarks, embedded objects and revision tables.
        /// </summary>
        public const string AFTNCN                = "aftncn";
        public const string AFTNSEP               = "aftnsep";
        public const string AFTNSEPC              = "aftnsepc";
        public const string ANNOTATION            = "annotation";
        public const string ATNAUTHOR             = "atnauthor";
        public const string ATNDATE               = "atndate";
        public const string ATNICN                = "atnicn";
        public const string ATNID                 = "atnid";
        public const string ATNPARENT             = "atnparent";
        public const string ATNREF                = "atnref";
        public const string ATNTIME               = "atntime";
        public const string ATRFEND               = "atrfend";
        public const string ATRFSTART             = "atrfstart";
        public const string BACKGROUND            = "background";
        public const string BKMKEND               = "bkmkend";
        public const string BKMKSTART             = "bkmkstart";
        public const string BUPTIM                = "buptim";
        public const string COMMENT               = "comment";
        public const string CREATIM               = "creatim";
        public const string DATAFIELD             = "datafield";
        public const string DO                    = "do";
        public const string DOCCOMM               = "doccomm";
        public const string DOCVAR                = "docvar";
        public const string DPTXBXTEXT            = "dptxbxtext";
        public const string FALT                  = "falt";
        public const string FCHARS                = "fchars";
        public const string FFDEFTEXT             = "ffdeftext";
        public const string FFENTRYMCR            = "ffentrymcr";
        public const string FFEXITMCR             = "ffexitmcr";
        public const string FFFORMAT              = "ffformat";
        public const string FFHELPTEXT            = "ffhelptext";
        public const string FFL                   = "ffl";
        public const string FFNAME                = "ffname";
        public const string FFSTATTEXT            = "ffstattext";
        public const string FILE                  = "file";
        public const string FILETBL               = "filetbl";
        public const string FLDINST               = "fldinst";
        public const string FLDTYPE               = "fldtype";
        public const string FNAME                 = "fname";
        public const string FONTEMB               = "fontemb";
        public const string FONTFILE              = "fontfile";
        public const string FOOTER                = "footer";
        public const string FOOTERF               = "footerf";
        public const string FOOTERL               = "footerl";
        public const string FOOTNOTE              = "footnote";
        public const string FORMFIELD             = "formfield";
        public const string FTNCN                 = "ftncn";
        public const string FTNSEP                = "ftnsep";
        public const string FTNSEPC               = "ftnsepc";
        public const string G                     = "g";
        public const string GCW                   = "gcw";
        public const string GENERATOR             = "generator";
        public const string GRIDTBL               = "gridtbl";
        public const string HEADER                = "header";
        public const string HEADERF               = "headerf";
        public const string HEADERL               = "headerl";
        public const string HTMLTAG               = "htmltag";
        public const string KEYCODE               = "keycode";
        public const string LCHARS                = "lchars";
        public const string LEVELNUMBERS          = "levelnumbers";
        public const string LISTNAME              = "listname";
        public const string LISTTEXT              = "listtext";
        public const string MHTMLTAG              = "mhtmltag";
        public const string NESTTABLEPROPS        = "nesttableprops";
        public const string NEXTFILE              = "nextfile";
        public const string NONESTTABLES          = "nonesttables";
        public const string OBJALIAS              = "objalias";
        public const string OBJCLASS              = "objclass";
        public const string OBJDATA               = "objdata";
        public const string OBJECT                = "object";
        public const string OBJNAME               = "objname";
        public const string OBJSECT               = "objsect";
        public const string OBJTIME               = "objtime";
        public const string OLDCPROPS             = "oldcprops";
        public const string OLDPPROPS             = "oldpprops";
        public const string OLDSPROPS             = "oldsprops";
        public const string OLDTPROPS             = "oldtprops";
        public const string PANOSE                = "panose";
        public const string PGP                   = "pgp";
        public const string PGPTBL                = "pgptbl";
        public const string PICPROP               = "picprop";
        public const string PN                    = "pn";
        public const string PNSECLVL              = "pnseclvl";
        public const string PNTEXT                = "pntext";
        public const string PNTXTA                = "pntxta";
        public const string PNTXTB                = "pntxtb";
        public const string PRINTIM               = "printim";
        public const string PRIVATE               = "private";
        public const string PWD                   = "pwd";
        public const string PXE                   = "pxe";
        public const string RESULT                = "result";
        public const string REVTBL                = "revtbl";
        public const string REVTIM                = "revtim";
        public const string RSIDTBL               = "rsidtbl";
        public const string RXE                   = "rxe";
        public const string STYLESHEET            = "stylesheet";
        public const string TC                    = "tc";
        public const string TEMPLATE              = "template";
        public const string TXE                   = "txe";
        public const string URTF                  = "urtf";
        public const string USERPROPS             = "userprops";
        public const string XE                    = "xe";
	}

	/// <summary>
	/// This type supports the Infragistics infrastructure and is not intended to be used directly from your code.
	/// </summary>
    [ComVisible(true)]
    public static class Symbols
	{
        /// <summary>
        /// Codes are tied to strings by identifier, so Symbols.PAR pairs with Names.PAR. RTF and
        /// BIN take codes 1 and 2.
        /// </summary>
        public const byte RTF                     =   1;
        public const byte BIN                     =   2;

        /// <summary>
        /// The ten control symbols take codes 3 through 12, in the same order as in Names.
        /// </summary>
        public const byte Asterisk                =   3;
        public const byte Apostrophe              =   4;
        public const byte HyphenMinus             =   5;
        public const byte Colon                   =   6;
        public const byte ReverseSolidus          =   7;
        public const byte LowLine                 =   8;
        public const byte LeftCurlyBracket        =   9;
        public const byte VerticalLine            =  10;
        public const byte RightCurlyBracket       =  11;
        public const byte Tilde                   =  12;

        /// <summary>
        /// Codes 13 through 102 follow the groups of Names in the same order, except for the LI and
        /// FI pair below.
        /// </summary>
        public const byte LINE                    =  13;
        public const byte LQUOTE                  =  14;
        public const byte RQUOTE                  =  15;
        public const byte LDBLQUOTE               =  16;
        public const byte RDBLQUOTE               =  17;
        public const byte TAB                     =  18;
        public const byte EMDASH                  =  19;
        public const byte ENDASH                  =  20;
        public const byte EMSPACE                 =  21;
        public const byte ENSPACE                 =  22;
        public const byte QMSPACE                 =  23;
        public const byte BULLET                  =  24;

        public const byte UPR                     =  25;
        public const byte UD                      =  26;

        public const byte U                       =  27;
        public const byte UC                      =  28;

        public const byte FONTTBL                 =  29;
        public const byte F                       =  30;
        public const byte FNIL			          =  31;
        public const byte FROMAN                  =  32;
        public const byte FSWISS                  =  33;
        public const byte FMODERN                 =  34;
        public const byte FSCRIPT                 =  35;
        public const byte FDECOR                  =  36;
        public const byte FTECH                   =  37;
        public const byte FBIDI                   =  38;
        public const byte FCHARSET                =  39;
        public const byte DEFF                    =  40;

        public const byte COLORTBL                =  41;
        public const byte RED                     =  42;
        public const byte GREEN                   =  43;
        public const byte BLUE                    =  44;

        public const byte INFO                    =  45;
        public const byte TITLE                   =  46;
        public const byte SUBJECT                 =  47;
        public const byte AUTHOR                  =  48;
        public const byte MANAGER                 =  49;
        public const byte COMPANY                 =  50;
        public const byte OPERATOR                =  51;
        public const byte CATEGORY                =  52;
        public const byte KEYWORDS                =  53;

        public const byte DEFTAB                  =  54;

        public const byte PAPERW                  =  55;
        public const byte PAPERH                  =  56;

        public const byte MARGL                   =  57;
        public const byte MARGT                   =  58;
        public const byte MARGR                   =  59;
        public const byte MARGB                   =  60;
        public const byte LANDSCAPE               =  61;

        public const byte SECT                    =  62;
        public const byte SECTD                   =  63;
        public const byte PGWSXN                  =  64;
        public const byte PGHSXN                  =  65;
        public const byte MARGLSXN                =  66;
        public const byte MARGTSXN                =  67;
        public const byte MARGRSXN                =  68;
        public const byte MARGBSXN                =  69;
        public const byte LNDSCPSXN               =  70;

        public const byte PAR                     =  71;
        public const byte PARD                    =  72;
        public const byte INTBL                   =  73;
        public const byte QC                      =  74;
        public const byte QJ                      =  75;
        public const byte QL                      =  76;
        public const byte QR                      =  77;
        public const byte QD                      =  78;
        /// <summary>
        /// Here LI comes before FI, while Names lists FI first. Codes therefore pair with strings
        /// by identifier, not by position: LI is 79 and FI is 80.
        /// </summary>
        public const byte LI                      =  79;
        public const byte FI                      =  80;
        public const byte RI                      =  81;

        public const byte ROW                     =  82;
        public const byte CELL                    =  83;

        public const byte PLAIN                   =  84;
        public const byte B                       =  85;
        public const byte CAPS                    =  86;
        public const byte CB                      =  87;
        public const byte CF                      =  88;
        public const byte FS                      =  89;
        public const byte I                       =  90;
        public const byte NOSUPERSUB              =  91;
        public const byte SUB                     =  92;
        public const byte SUPER                   =  93;
        public const byte UL                      =  94;
        public const byte ULNONE                  =  95;

        public const byte FIELD                   =  96;
        public const byte FLDRSLT                 =  97;
        
        public const byte SHPPICT                 =  98;
        public const byte PICT                    =  99;
        public const byte WMETAFILE               = 100;
        public const byte PICW                    = 101;
        /// <summary>
        /// PICH, at 102, is the highest code. Each value from 1 to 102 is used exactly once, which
        /// stays well within a byte's limit of 255.
        /// </summary>
        public const byte PICH                    = 102;
	}
}
