/*
 * Holds the font description values that Font's constructor fills from the font's tables: ascent,
 * descent, cap height, flags, bounding box, italic angle, vertical stem width and name. The field
 * initializers act as fallbacks, so a descriptor whose font stopped loading early (null stream or
 * a missing table) still reports them.
 */
using Infragistics.Documents.Graphics;

namespace Infragistics.Documents.TTF
{
    #region Descriptor Class

    internal class Descriptor
    {
        private string _fontName = null;
        private int _fontAscent = 800;
        private int _fontDescent = -200;
        private int _fontCapHeight = 700;
        /// <summary>
        /// Font's constructor overwrites this with its own set. For a symbolic Windows cmap, bit 4
        /// replaces bit 32, and bits 1, 64 and 262144 are added from the post and OS/2 tables.
        /// </summary>
        private ulong _fontFlags = 40;
        /// <summary>
        /// Font passes left, bottom, width and height in that order when it replaces this box.
        /// </summary>
        private Rectangle _fontBBox =
            new Rectangle(-50f, -200f, 1050f, 1200f);
        private float _fontItalicAngle;

        private int _fontStemVertical;
        private int _fontStemHorizontal;

        public Descriptor()
        {}

        public int FontAscent
        {
            get { return _fontAscent; }
            set { _fontAscent = value; }
        }

        public Rectangle FontBBox
        {
            get { return _fontBBox; }
            set { _fontBBox = value; }
        }

        public int FontCapHeight
        {
            get { return _fontCapHeight; }
            set { _fontCapHeight = value; }
        }

        public int FontDescent
        {
            get { return _fontDescent; }
            set { _fontDescent = value; }
        }

        public ulong FontFlags
        {
            get { return _fontFlags; }
            set { _fontFlags = value; }
        }

        public float FontItalicAngle
        {
            get { return _fontItalicAngle; }
            set { _fontItalicAngle = value; }
        }

        public string FontName
        {
            get { return _fontName; }
            set { _fontName = value; }
        }

        public int FontStemHorizontal
        {
            get { return _fontStemHorizontal; }
            set { _fontStemHorizontal = value; }
        }

        public int FontStemVertical
        {
            get { return _fontStemVertical; }
            set { _fontStemVertical = value; }
        }
    }

    #endregion
}
