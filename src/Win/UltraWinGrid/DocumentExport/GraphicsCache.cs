/*
 * Converts WinForms appearance settings (colors, gradient and hatch styles, border styles, fonts,
 * alignments, sizes) into sealed document objects for grid export, and reuses one instance for
 * each distinct input. Most Get methods build a small key object and look it up in a dictionary
 * that is created on first use. On a miss they call the matching Create method, which builds the
 * object, usually seals it, and stores it. Higher-level getters chain lower ones: GetStyle
 * resolves a font through a short recent-font list and a brush through GetBrush, and GetBorders
 * builds on GetBorder. A 1x1 bitmap-backed Graphics in point units and a lazily added report
 * section serve text measurement, and Dispose releases the created fonts and those drawing
 * objects.
 */
using System.Collections;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

using Infragistics.Win;
using Infragistics.Win.UltraImageEditor;
using Infragistics.Documents.Report;
using Infragistics.Documents.Report.Section;
using Infragistics.Documents.Report.Text;
using Infragistics.Documents.Report.Table;
using Graphics = Infragistics.Documents.Graphics;
using ContentAlignment = Infragistics.Documents.Report.ContentAlignment;

namespace Infragistics.Win.UltraWinGrid.DocumentExport
{
    /// <summary>
    /// Holds the caches for one export. Only the hatch-style table is static. The instance owns the
    /// System.Drawing fonts it creates in GetCachedFont and the measuring bitmap and Graphics, and
    /// Dispose releases these.
    /// </summary>
    internal class GraphicsCache : IDisposable
    {
        /// <summary>
        /// Limit for GetCachedFont's recent-font list: once the list holds more than this many
        /// entries, its last font is disposed and removed before a new one is added. It also sets
        /// the list's initial capacity, which is 4.
        /// </summary>
        private const int MaxCachedFonts = 5;

        #region Convert .Net drawing objects to Infragistics FlowDocument objects

        #region Brush

        /// <summary>
        /// Maps each grid gradient style to a document brush. Linear styles get an angle in
        /// degrees, bump styles a three-stop blend, radial shapes one radial brush, and glass
        /// styles the glass brush of the same member name. Combined styles fall back to their plain
        /// linear direction. GetGradientBrush calls this on a cache miss.
        /// </summary>
        private Graphics.Brush CreateGradientBrush(GradientBrushInfo gradientBrushInfo)
        {
            Graphics.Color color1 = new Graphics.Color(gradientBrushInfo.Color1);
            Graphics.Color color2 = new Graphics.Color(gradientBrushInfo.Color2);
            GradientStyle backGradientStyle = gradientBrushInfo.BackGradientStyle;

            Graphics.Brush brush = null;
            switch (backGradientStyle)
            {
                // Vertical uses 90 degrees and horizontal 0, while the two diagonals below use 135
                // and 315.
                case GradientStyle.Vertical:
                    brush = new Graphics.LinearGradientBrush(color1, color2, 90f);
                    break;
                case GradientStyle.Horizontal:
                    brush = new Graphics.LinearGradientBrush(color1, color2, 0f);
                    break;
                case GradientStyle.BackwardDiagonal:
                    brush = new Graphics.LinearGradientBrush(color1, color2, 135f);
                    break;
                case GradientStyle.ForwardDiagonal:
                    brush = new Graphics.LinearGradientBrush(color1, color2, 315f);
                    break;
                case GradientStyle.HorizontalBump:
                    {
                        // Three stops, with the first color at both ends and the second in the
                        // middle, giving color1 to color2 and back to color1. For example, blue
                        // and white give blue edges and a white center band.
                        Graphics.ColorBlend colorBlend = new Infragistics.Documents.Graphics.ColorBlend(new System.Drawing.Drawing2D.ColorBlend(3));
                        colorBlend.Add(color1, 0f);
                        colorBlend.Add(color2, 0.5f);
                        colorBlend.Add(color1, 1f);
                        brush = new Graphics.LinearGradientBrush(colorBlend, 0f);
                        break;
                    }
                case GradientStyle.VerticalBump:
                    {
                        Graphics.ColorBlend colorBlend = new Infragistics.Documents.Graphics.ColorBlend(new System.Drawing.Drawing2D.ColorBlend(3));
                        colorBlend.Add(color1, 0f);
                        colorBlend.Add(color2, 0.5f);
                        colorBlend.Add(color1, 1f);
                        brush = new Graphics.LinearGradientBrush(colorBlend, 90f);
                        break;
                    }
                // Elliptical, rectangular and circular styles all become the same radial brush
                // running from color1 to color2.
                case GradientStyle.Elliptical:
                case GradientStyle.Rectangular:
                case GradientStyle.Circular:
                    brush = new Graphics.RadialGradientBrush(color1, color2);
                    break;
                case GradientStyle.GlassTop20:
                case GradientStyle.GlassTop37:
                case GradientStyle.GlassTop50:
                case GradientStyle.GlassBottom20:
                case GradientStyle.GlassBottom37:
                case GradientStyle.GlassBottom50:
                case GradientStyle.GlassLeft20:
                case GradientStyle.GlassLeft37:
                case GradientStyle.GlassLeft50:
                case GradientStyle.GlassRight20:
                case GradientStyle.GlassRight37:
                case GradientStyle.GlassRight50:
                case GradientStyle.GlassTop20Bright:
                case GradientStyle.GlassTop37Bright:
                case GradientStyle.GlassTop50Bright:
                case GradientStyle.GlassBottom20Bright:
                case GradientStyle.GlassBottom37Bright:
                case GradientStyle.GlassBottom50Bright:
                case GradientStyle.GlassLeft20Bright:
                case GradientStyle.GlassLeft37Bright:
                case GradientStyle.GlassLeft50Bright:
                case GradientStyle.GlassRight20Bright:
                case GradientStyle.GlassRight37Bright:
                case GradientStyle.GlassRight50Bright:
                    {
                        // The two glass enums are matched by member name through ToString, so
                        // GlassTop37 parses to the library member named GlassTop37.
                        Graphics.GlassGradientStyle glassBackGradientStyle = (Graphics.GlassGradientStyle)Enum.Parse(typeof(Graphics.GlassGradientStyle), backGradientStyle.ToString());
                        brush = Graphics.LinearGradientBrush.CreateGlassBrush(color1, color2, glassBackGradientStyle);
                        break;
                    }
                // These combined styles drop their glass part and recurse with the plain
                // direction. The recursive call seals its own brush, so this case returns directly
                // and skips the Seal below. GetGradientBrush still stores the result under the
                // original combined key.
                case GradientStyle.HorizontalWithGlassTop50:
                case GradientStyle.HorizontalWithGlassBottom50:
                    return CreateGradientBrush(new GradientBrushInfo(gradientBrushInfo.Color1, gradientBrushInfo.Color2, GradientStyle.Horizontal));
                case GradientStyle.VerticalWithGlassLeft50:
                case GradientStyle.VerticalWithGlassRight50:
                    return CreateGradientBrush(new GradientBrushInfo(gradientBrushInfo.Color1, gradientBrushInfo.Color2, GradientStyle.Vertical));
                // Any other style, including Default and None, gets the cached solid brush of the
                // first color.
                default:
                    brush = GetSolidBrush(gradientBrushInfo.Color1);
                    break;
            }

            // Sealed before it is returned and cached, because every later request with equal
            // colors and style receives this same instance.
            brush.Seal();
            return brush;
        }

        /// <summary>
        /// Builds a hatch brush only when the grid hatch style has a library HatchStyle of the same
        /// name. Otherwise it falls back to a solid brush of Color1, so an unmappable style still
        /// paints the first color.
        /// </summary>
        private Graphics.Brush CreateHatchBrush(HatchBrushInfo hatchBrushInfo)
        {
            Graphics.HatchStyle hatchStyle;
            if (!GetHatchStyle(hatchBrushInfo.BackHatchStyle, out hatchStyle))
                return this.GetSolidBrush(hatchBrushInfo.Color1);

            Graphics.HatchBrush brush = new Graphics.HatchBrush(hatchStyle,
                                                        new Graphics.Color(hatchBrushInfo.Color1),
                                                        new Graphics.Color(hatchBrushInfo.Color2));
            brush.Seal();
            return brush;
        }

        /// <summary>
        /// Returns null for an empty or fully transparent color (alpha 0), meaning no fill.
        /// GetSolidBrush caches that null as well, and GetBrush checks for it before sealing.
        /// </summary>
        private Graphics.SolidColorBrush CreateSolidBrush(System.Drawing.Color color)
        {
            if (color.IsEmpty || color.A == 0)
                return null;

            Graphics.SolidColorBrush brush = null;
            // Named colors first try the library's predefined brush of that name, so Color.Red
            // maps to that shared brush. An unnamed ARGB color, or a name the lookup does not
            // know, gets a new brush instead.
            if (color.IsNamedColor)
                brush = Graphics.Brushes.GetBrush(color.Name);
            if (brush == null)
                brush = new Graphics.SolidColorBrush(new Graphics.Color(color));
            brush.Seal();
            return brush;
        }

        #endregion Brush

        #region PenInfo

        /// <summary>
        /// The pen color comes straight from PenInfo, and only the dash pattern is derived from the
        /// border style. No width is passed.
        /// </summary>
        private Graphics.Pen CreatePen(PenInfo penInfo)
        {
            Graphics.Color color = new Graphics.Color(penInfo.Color);
            Graphics.DashStyle dashStyle = GetDashStyle(penInfo.BorderStyle);
            Graphics.Pen pen = new Graphics.Pen(color, dashStyle);
            pen.Seal();

            return pen;
        }

        /// <summary>
        /// Only Dotted and Dashed produce a dash pattern. Every 3D, rounded, two-color, solid,
        /// default, none or unlisted style draws as a solid line, because the pen built here
        /// carries only a color and a dash style.
        /// </summary>
        private static Graphics.DashStyle GetDashStyle(UIElementBorderStyle borderStyle)
        {
            switch (borderStyle)
            {
                case UIElementBorderStyle.Dotted:
                    return Graphics.DashStyle.Dot;
                case UIElementBorderStyle.Dashed:
                    return Graphics.DashStyle.Dash;
                case UIElementBorderStyle.Inset:
                case UIElementBorderStyle.Raised:
                case UIElementBorderStyle.InsetSoft:
                case UIElementBorderStyle.RaisedSoft:
                case UIElementBorderStyle.Etched:
                case UIElementBorderStyle.Rounded1:
                case UIElementBorderStyle.Rounded1Etched:
                case UIElementBorderStyle.Rounded4:
                case UIElementBorderStyle.Rounded4Thick:
                case UIElementBorderStyle.TwoColor:
                case UIElementBorderStyle.Solid:
                case UIElementBorderStyle.Default:
                case UIElementBorderStyle.None:
                default:
                    break;
            }
            return Graphics.DashStyle.Solid;
        }

        #endregion PenInfo

        #region Font

        /// <summary>
        /// Wraps a System.Drawing font in a sealed library font. GetFont stores the result keyed by
        /// that font, so each font is converted once.
        /// </summary>
        private Graphics.Font CreateFont(Font font)
        {
            Graphics.Font graphicsFont = new Graphics.Font(font);
            graphicsFont.Seal();

            return graphicsFont;
        }

        #endregion Font

        #region Style

    /// <summary>
    /// The font and brush in StyleInfo already come from this cache, so one sealed Style serves
    /// every cell with the same text font and text brush.
    /// </summary>
    private Style CreateStyle(StyleInfo styleInfo)
		{
			Style style = new Style(styleInfo.Font, styleInfo.Brush);
			style.Seal();

			return style;
		}

        #endregion Style

        #endregion Convert .Net drawing objects to Infragistics FlowDocument objects

        #region Create values for Infragistics FlowDocument objects

        /// <summary>
        /// Background and Border are not sealed here. GetBackground and GetBorder store them keyed
        /// by brush or pen.
        /// </summary>
        private Background CreateBackground(Graphics.Brush brush)
        {
            Background background = new Background(brush);
            return background;
        }

        private Border CreateBorder(Graphics.Pen pen)
        {
            Border border = new Border(pen);
            return border;
        }

        /// <summary>
        /// All four sides share one Border taken from the border cache, and the Borders object
        /// itself is sealed because it is shared by every caller with the same pen.
        /// </summary>
        private Borders CreateBorders(Graphics.Pen pen)
        {
            Borders borders = new Borders();
            borders.All = this.GetBorder(pen);
            borders.Seal();
            return borders;
        }

        /// <summary>
        /// Content alignment and text alignment are separate library types built from the same
        /// horizontal and vertical pair, and each is cached in its own table.
        /// </summary>
        private ContentAlignment CreateContentAlignment(AlignmentInfo alignmentInfo)
        {
            ContentAlignment contentAlignment = new ContentAlignment();
            contentAlignment.Horizontal = alignmentInfo.HAlign;
            contentAlignment.Vertical = alignmentInfo.VAlign;
            contentAlignment.Seal();
            return contentAlignment;
        }

        /// <summary>
        /// Fixed sizes are keyed by their exact float value in GetFixedHeight and GetFixedWidth, so
        /// 20f and 20.0001f produce two separate objects.
        /// </summary>
        private FixedHeight CreateFixedHeight(float height)
        {
            FixedHeight fixedHeight = new FixedHeight(height);
            return fixedHeight;
        }

        private FixedWidth CreateFixedWidth(float width)
        {
            FixedWidth fixedWidth = new FixedWidth(width);
            return fixedWidth;
        }

        private TextAlignment CreateTextAlignment(AlignmentInfo alignmentInfo)
        {
            TextAlignment textAlignment = new TextAlignment();
            textAlignment.Horizontal = alignmentInfo.HAlign;
            textAlignment.Vertical = alignmentInfo.VAlign;
            textAlignment.Seal();
            return textAlignment;
        }

        #endregion Create values for Infragistics FlowDocument objects

        #region Private helper classes

        /// <summary>
        /// Color pair shared by the gradient and hatch keys. Color comparison goes through
        /// ColorSelector.IsSameColor rather than Color's own equality.
        /// </summary>
        private abstract class BrushInfoBase
        {
            private Color color1;
            private Color color2;

            internal BrushInfoBase(Color color1, Color color2)
            {
                this.color1 = color1;
                this.color2 = color2;
            }

            public override bool Equals(object obj)
            {
                if (!(obj is GradientBrushInfo))
                    return false;
                GradientBrushInfo other = (GradientBrushInfo)obj;
                if (ColorSelector.IsSameColor(this.color1, other.color1) == false)
                    return false;
                if (ColorSelector.IsSameColor(this.color2, other.color2) == false)
                    return false;

                return true;
            }

            /// <summary>
            /// Combines both color hashes with OR, with the second shifted 8 bits. For example,
            /// hashes 1 and 2 give 1 | (2 &lt;&lt; 8) = 513.
            /// </summary>
            public override int GetHashCode()
            {
                return this.color1.GetHashCode() |
                       this.color2.GetHashCode() << 8;
            }

            #region Properties

            public Color Color1
            {
                get { return this.color1; }
            }

            public Color Color2
            {
                get { return this.color2; }
            }

            #endregion Properties
        }

        /// <summary>
        /// Key for GradientBrushTable made of two colors plus the gradient style. The style hash is
        /// ORed in above the color hashes, shifted 16 bits.
        /// </summary>
        private class GradientBrushInfo : BrushInfoBase
        {
            private GradientStyle backGradientStyle;
            
            internal GradientBrushInfo(Color color1, Color color2, GradientStyle backGradientStyle)
                : base(color1, color2)
            {
                this.backGradientStyle = backGradientStyle;
            }

            public override bool Equals(object obj)
            {
                if (!(obj is GradientBrushInfo))
                    return false;

                GradientBrushInfo other = (GradientBrushInfo)obj;

                if (!base.Equals(obj))
                    return false;

                return (this.backGradientStyle == other.backGradientStyle);
            }

            public override int GetHashCode()
            {
                return base.GetHashCode() |
                       this.backGradientStyle.GetHashCode() << 16;
            }

            #region Properties

            public GradientStyle BackGradientStyle
            {
                get { return this.backGradientStyle; }
            }

            #endregion Properties
        }

        /// <summary>
        /// Key for HatchBrushTable, built like GradientBrushInfo but with the hatch style in place
        /// of the gradient style.
        /// </summary>
        private class HatchBrushInfo : BrushInfoBase
        {
            private BackHatchStyle backHatchStyle;

            internal HatchBrushInfo(Color color1, Color color2, BackHatchStyle backHatchStyle)
                : base(color1, color2)
            {
                this.backHatchStyle = backHatchStyle;
            }

            public override bool Equals(object obj)
            {
                if (!(obj is HatchBrushInfo))
                    return false;

                HatchBrushInfo other = (HatchBrushInfo)obj;

                if (!base.Equals(obj))
                    return false;

                return this.backHatchStyle == other.backHatchStyle;
            }

            public override int GetHashCode()
            {
                return base.GetHashCode() |
                       this.backHatchStyle.GetHashCode() << 16;
            }

            #region Properties

            public BackHatchStyle BackHatchStyle
            {
                get { return this.backHatchStyle; }
            }

            #endregion Properties
        }

        /// <summary>
        /// Key for PenTable. Two keys match when IsSameColor holds and the border styles are equal.
        /// GetPen passes a style already mapped from a row connector style, so
        /// RowConnectorStyle.Default and Dotted share one key.
        /// </summary>
        private class PenInfo
        {
            private Color color;
            private UIElementBorderStyle borderStyle;

            internal PenInfo(Color color, UIElementBorderStyle borderStyle)
            {
                this.color = color;
                this.borderStyle = borderStyle;
            }

            public override bool Equals(object obj)
            {
                if (!(obj is PenInfo))
                    return false;
                    
                PenInfo other = (PenInfo)obj;
                
                if (ColorSelector.IsSameColor(this.color, other.Color) == false)
                    return false;
                return this.borderStyle == other.BorderStyle;
            }

            public override int GetHashCode()
            {
                return this.color.GetHashCode() |
                       this.borderStyle.GetHashCode() << 8;
            }

            #region Properties

            public Color Color
            {
                get { return this.color; }
            }

            public UIElementBorderStyle BorderStyle
            {
                get { return this.borderStyle; }
            }

            #endregion Properties
        }

        /// <summary>
        /// Key for StyleTable. Font and brush are compared with != on the library objects, and
        /// since both come from this cache, equal appearances yield the same instances. Brush may
        /// be null, for example with a transparent fore color, and the hash then treats it as 0.
        /// </summary>
        private class StyleInfo
        {
            private Graphics.Font font;
            private Graphics.Brush brush;

            internal StyleInfo(Graphics.Font font, Graphics.Brush brush)
            {
                this.font = font;
                this.brush = brush;
            }

            public override bool Equals(object obj)
            {
                if (!(obj is StyleInfo))
                    return false;
                StyleInfo styleInfo = (StyleInfo)obj;
				if (styleInfo.Font != this.Font)
					return false;
				if (styleInfo.Brush != this.Brush)
					return false;

				return true;
            }

            public override int GetHashCode()
            {
                return this.Font.GetHashCode() |
                       (this.Brush != null ? this.Brush.GetHashCode() : 0) << 8;
            }

            #region Properties

            public Graphics.Font Font
            {
                get { return this.font; }
            }

            public Graphics.Brush Brush
            {
                get { return this.brush; }
            }

            #endregion Properties
        }

        /// <summary>
        /// Key for both alignment tables. Two keys are equal when both the horizontal and vertical
        /// Alignment values match.
        /// </summary>
        private class AlignmentInfo
        {
            private Alignment hAlign;
            private Alignment vAlign;

            internal AlignmentInfo(Alignment hAlign, Alignment vAlign)
            {
                this.hAlign = hAlign;
                this.vAlign = vAlign;
            }

            public override bool Equals(object obj)
            {
                if (!(obj is AlignmentInfo))
                    return false;
                AlignmentInfo other = (AlignmentInfo)obj;
                if (other.HAlign != this.HAlign)
                    return false;
                if (other.VAlign != this.VAlign)
                    return false;

                return true;
            }

            public override int GetHashCode()
            {
                return this.HAlign.GetHashCode() |
                       this.VAlign.GetHashCode() << 8;
            }

            #region Properties

            public Alignment HAlign
            {
                get { return this.hAlign; }
            }

            public Alignment VAlign
            {
                get { return this.vAlign; }
            }

            #endregion Properties
        }

        #endregion Private helper classes

        #region Cached objects

        /// <summary>
        /// Lookup tables, one per kind of converted object. Each is reached through the property of
        /// the same name below, which creates it on first use.
        /// </summary>
        private Dictionary<Color, Graphics.SolidColorBrush> solidColorBrushTable;
        private Dictionary<GradientBrushInfo, Graphics.Brush> gradientBrushTable;
        private Dictionary<HatchBrushInfo, Graphics.Brush> hatchBrushTable;
        private Dictionary<PenInfo, Graphics.Pen> penTable;

        /// <summary>
        /// Sentinel stored in the hatch-style table for a style with no library counterpart. A
        /// failed parse is remembered this way and never retried, and the value differs from the
        /// Hashtable's null for a missing key.
        /// </summary>
        private static object nullHatchStyle = new object();
		/// <summary>
		/// Static, so the name-to-style mapping is shared by every GraphicsCache instance.
		/// </summary>
		private static Hashtable hatchStyleTable;	
        /// <summary>
        /// Appearance fonts created by GetCachedFont, newest first. These are the only
        /// System.Drawing fonts this class disposes.
        /// </summary>
        private List<Font> fontCache;
        private Dictionary<Font, Graphics.Font> fontTable;
        private Dictionary<Graphics.Pen, Border> borderTable;
        private Dictionary<Graphics.Pen, Borders> bordersTable;
        private Dictionary<Graphics.Brush, Background> backgroundTable;
        private Dictionary<StyleInfo, Style> styleTable;

        private Dictionary<AlignmentInfo, TextAlignment> textAlignmentTable;
        private Dictionary<AlignmentInfo, ContentAlignment> contentAlignmentTable;
        private Dictionary<float, FixedHeight> fixedHeightTable;
        private Dictionary<float, FixedWidth> fixedWidthTable;

        private Dictionary<Graphics.Brush, Background> BackgroundTable
        {
            get
            {
                if (this.backgroundTable == null)
                    this.backgroundTable = new Dictionary<Graphics.Brush, Background>();

                return this.backgroundTable;
            }
        }

        private Dictionary<Graphics.Pen, Border> BorderTable
		{
			get
			{
                if (this.borderTable == null)
                    this.borderTable = new Dictionary<Graphics.Pen, Border>();

                return this.borderTable;
            }
        }

        private Dictionary<Graphics.Pen, Borders> BordersTable
        {
            get
            {
                if (this.bordersTable == null)
                    this.bordersTable = new Dictionary<Graphics.Pen, Borders>();

                return this.bordersTable;
            }
        }

        private Dictionary<AlignmentInfo, ContentAlignment> ContentAlignmentTable
        {
            get
            {
                if (this.contentAlignmentTable == null)
                    this.contentAlignmentTable = new Dictionary<AlignmentInfo, ContentAlignment>();

                return this.contentAlignmentTable;
            }
        }

        private Dictionary<float, FixedHeight> FixedHeightTable
        {
            get
            {
                if (this.fixedHeightTable == null)
                    this.fixedHeightTable = new Dictionary<float, FixedHeight>();

                return this.fixedHeightTable;
            }
        }

        private Dictionary<float, FixedWidth> FixedWidthTable
        {
            get
            {
                if (this.fixedWidthTable == null)
                    this.fixedWidthTable = new Dictionary<float, FixedWidth>();

                return this.fixedWidthTable;
            }
        }

        /// <summary>
        /// Starts with a capacity of MaxCachedFonts - 1, which is 4, and grows past that as
        /// GetCachedFont inserts.
        /// </summary>
        private List<Font> FontCache
        {
            get
            {
                if (this.fontCache == null)
                    this.fontCache = new List<Font>(GraphicsCache.MaxCachedFonts - 1);

                return this.fontCache;
            }
        }

        private Dictionary<Font, Graphics.Font> FontTable
        {
            get
            {
                if (this.fontTable == null)
                    this.fontTable = new Dictionary<Font, Graphics.Font>();

                return this.fontTable;
            }
        }

        private Dictionary<GradientBrushInfo, Graphics.Brush> GradientBrushTable
		{
			get
			{
                if (this.gradientBrushTable == null)
                    this.gradientBrushTable = new Dictionary<GradientBrushInfo, Graphics.Brush>();

                return this.gradientBrushTable;
            }
        }

        /// <summary>
        /// Kept in a field because the measuring Graphics is created from this bitmap. Dispose
        /// releases the Graphics first and then the bitmap.
        /// </summary>
        private Bitmap bitmapForGraphics;
        private System.Drawing.Graphics graphicsForStringMeasuring;
        /// <summary>
        /// Created on first use from a 1x1, 24-bit bitmap. PageUnit is set to Point, so
        /// measurements taken with it come back in points rather than pixels.
        /// </summary>
        internal System.Drawing.Graphics GraphicsForStringMeasuring
        {
            get
            {
                if (graphicsForStringMeasuring == null)
                {
                    bitmapForGraphics = new Bitmap(1, 1, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
                    graphicsForStringMeasuring = System.Drawing.Graphics.FromImage(bitmapForGraphics);
                    graphicsForStringMeasuring.PageUnit = GraphicsUnit.Point;
                }
                return graphicsForStringMeasuring;
            }
        }

        private Dictionary<HatchBrushInfo, Graphics.Brush> HatchBrushTable
		{
			get
			{
                if (this.hatchBrushTable == null)
                    this.hatchBrushTable = new Dictionary<HatchBrushInfo, Graphics.Brush>();

                return this.hatchBrushTable;
            }
        }

		/// <summary>
		/// A non-generic Hashtable, so a missing key reads as null while stored values are either a
		/// boxed HatchStyle or the nullHatchStyle sentinel.
		/// </summary>
		private static Hashtable HatchStyleTable
		{
			get
			{
                if (GraphicsCache.hatchStyleTable == null)
                    GraphicsCache.hatchStyleTable = new Hashtable();

                return GraphicsCache.hatchStyleTable;
            }
        }

        private Dictionary<PenInfo, Graphics.Pen> PenTable
		{
			get
			{
                if (this.penTable == null)
                    this.penTable = new Dictionary<PenInfo, Graphics.Pen>();

                return this.penTable;
            }
        }

        /// <summary>
        /// Within this class the report is used only to create the measuring Section.
        /// </summary>
        private Report Report
		{
			get
			{
				if (this.report == null)
                    this.report = new Report();

                return this.report;
            }
        }

        private Dictionary<Color, Graphics.SolidColorBrush> SolidColorBrushTable
		{
			get
			{
                if (this.solidColorBrushTable == null)
                    this.solidColorBrushTable = new Dictionary<Color, Graphics.SolidColorBrush>();

                return this.solidColorBrushTable;
            }
        }

        private Dictionary<StyleInfo, Style> StyleTable
        {
            get
            {
                if (this.styleTable == null)
                    this.styleTable = new Dictionary<StyleInfo, Style>();

                return this.styleTable;
            }
        }

        private Dictionary<AlignmentInfo, TextAlignment> TextAlignmentTable
        {
            get
            {
                if (this.textAlignmentTable == null)
                    this.textAlignmentTable = new Dictionary<AlignmentInfo, TextAlignment>();

                return this.textAlignmentTable;
            }
        }

        #endregion Cached objects

        #region Global objects

        private Report report;
        private ISection section;

        /// <summary>
        /// Added to the report on first access and then reused. MeasureFormattedText passes it to
        /// the shared measuring routine.
        /// </summary>
        private ISection Section
        {
            get
            {
				if (this.section == null)
					this.section = this.Report.AddSection();

                return this.section;
            }
        }

        #endregion Global objects

        #region Cache functions

        /// <summary>
        /// Keyed by the brush. Because brushes come from the brush caches, equal appearances map to
        /// one Background.
        /// </summary>
        internal Background GetBackground(Graphics.Brush brush)
        {
			Background background;
			if (this.BackgroundTable.TryGetValue(brush, out background))
				return background;

			background = this.CreateBackground(brush);
			this.BackgroundTable[brush] = background;
			return background;
		}

        /// <summary>
        /// Private, and reached only through CreateBorders, which places this one Border on all
        /// four sides.
        /// </summary>
        private Border GetBorder(Graphics.Pen pen)
		{
			Border border;
			if (this.BorderTable.TryGetValue(pen, out border))
				return border;

			border = this.CreateBorder(pen);
			this.BorderTable[pen] = border;
			return border;
        }

        /// <summary>
        /// Cached per pen. GetPen returns null for UIElementBorderStyle.None, and a Dictionary
        /// rejects a null key, so callers must not pass that null here.
        /// </summary>
        internal Borders GetBorders(Graphics.Pen pen)
        {
			Borders borders;
			if (this.BordersTable.TryGetValue(pen, out borders))
				return borders;

			borders = this.CreateBorders(pen);
			this.BordersTable[pen] = borders;
			return borders;
		}

		/// <summary>
		/// Builds a new AlignmentInfo key on every call. A hit returns the stored ContentAlignment,
		/// and a miss builds and seals one.
		/// </summary>
		internal ContentAlignment GetContentAlignment(Alignment hAlign, Alignment vAlign)
		{
			AlignmentInfo alignmentInfo = new AlignmentInfo(hAlign, vAlign);
			ContentAlignment contentAlignment;
			if (this.ContentAlignmentTable.TryGetValue(alignmentInfo, out contentAlignment))
				return contentAlignment;

			contentAlignment = this.CreateContentAlignment(alignmentInfo);
			this.ContentAlignmentTable[alignmentInfo] = contentAlignment;
			return contentAlignment;
		}

        /// <summary>
        /// Translates a row connector style into a border style that GetDashStyle understands.
        /// Default becomes Dotted, and Inset and Raised become their Soft variants, which later
        /// draw as solid lines.
        /// </summary>
        private UIElementBorderStyle GetUIElementBorderStyle(RowConnectorStyle rowConnectorStyle)
        {
            switch (rowConnectorStyle)
            {
                case RowConnectorStyle.None:
                    return UIElementBorderStyle.None;
                case RowConnectorStyle.Dotted:
                    return UIElementBorderStyle.Dotted;
                case RowConnectorStyle.Dashed:
                    return UIElementBorderStyle.Dashed;
                case RowConnectorStyle.Solid:
                    return UIElementBorderStyle.Solid;
                case RowConnectorStyle.Inset:
                    return UIElementBorderStyle.InsetSoft;
                case RowConnectorStyle.Raised:
                    return UIElementBorderStyle.RaisedSoft;
                case RowConnectorStyle.Default:
                default:
                    return UIElementBorderStyle.Dotted;
            }
        }

        /// <summary>
        /// Returns the back brush from BackColor and BackColor2 when backColor is true, or the text
        /// brush from the fore color otherwise, following the enabled state. Both colors are
        /// alpha-blended first. The result is a gradient when a real gradient style is set and the
        /// colors differ, a hatch under the same test when a hatch style is set, and a solid brush
        /// otherwise.
        /// </summary>
        internal Graphics.Brush GetBrush(ref AppearanceData appearanceData, bool backColor, bool drawEnabled)
        {
            Graphics.Brush brush = null;

            Color color1, color2;
            if (backColor)
            {
                color1 = appearanceData.GetBackColor(drawEnabled);
                color2 = appearanceData.GetBackColor2(drawEnabled);
            }
            else
            {
                // Text has only one color, so color2 starts as Empty.
                color1 = appearanceData.GetForeColor(drawEnabled);
                color2 = System.Drawing.Color.Empty;
            }

            // Optimized mode combines the appearance's BackColorAlpha setting and its AlphaLevel
            // into one level. That level is narrowed to a byte and applied to both colors.
            short alphaLevel = DrawUtility.GetAlphaLevel(AlphaBlendMode.Optimized, appearanceData.BackColorAlpha, appearanceData.AlphaLevel);
            color1 = DrawUtility.GetAlphaBlendColor(color1, (byte)alphaLevel);
            color2 = DrawUtility.GetAlphaBlendColor(color2, (byte)alphaLevel);

            // Examples: White and Blue with Vertical give a 90-degree gradient. The same colors
            // with gradient None and a hatch style set give a hatch brush. Blue and Blue with any
            // style give a solid Blue brush.
            if (appearanceData.BackGradientStyle == GradientStyle.Default || appearanceData.BackGradientStyle == GradientStyle.None || color1 == color2 || color2.IsEmpty)
            {
                if (appearanceData.BackHatchStyle == BackHatchStyle.Default || appearanceData.BackHatchStyle == BackHatchStyle.None || color1 == color2 || color2.IsEmpty)
					brush = this.GetSolidBrush(color1);
				else
					brush = this.GetHatchBrush(color1, color2, appearanceData.BackHatchStyle);
			}
            else
		    {
				brush = GetGradientBrush(color1, color2, appearanceData.BackGradientStyle);
			}
            // A null brush means no fill, for example a transparent color1 on the solid path.
            if (brush != null)
                brush.Seal();
            return brush;
        }

        /// <summary>
        /// Returns baseFont unchanged when the appearance has no font data. Otherwise it scans the
        /// recent list for a font that FontData.IsSameFont matches against baseFont and creates one
        /// only on a miss. If CreateFont returns null, it falls back to baseFont.
        /// </summary>
        private Font GetCachedFont(ref AppearanceData appData, Font baseFont)
        {
            if (!appData.HasFontData)
                return baseFont;

            // Reads the field rather than FontCache, so a lookup alone never allocates the list.
            if (this.fontCache != null)
            {
                for (int i = 0, count = this.fontCache.Count; i < count; i++)
                {
                    Font font = this.fontCache[i];
                    if (appData.FontData.IsSameFont(baseFont, font))
                        return font;
                }
            }

            Font appearanceFont = appData.CreateFont(baseFont);

            if (appearanceFont == null)
                return baseFont;

            // Eviction starts once the list holds more than MaxCachedFonts entries. At 6 entries
            // the last font is disposed and removed, and then the new font goes to the front.
            if (this.FontCache.Count > GraphicsCache.MaxCachedFonts)
            {
                this.fontCache[this.fontCache.Count - 1].Dispose();
                this.fontCache.RemoveAt(this.fontCache.Count - 1);
			}
            // Newest fonts go to index 0, so the oldest inserted font is always at the end when
            // eviction runs.
            this.FontCache.Insert(0, appearanceFont);

            return appearanceFont;
        }

        internal FixedHeight GetFixedHeight(float height)
        {
			FixedHeight fixedHeight;
			if (this.FixedHeightTable.TryGetValue(height, out fixedHeight))
				return fixedHeight;

			fixedHeight = this.CreateFixedHeight(height);
			this.FixedHeightTable[height] = fixedHeight;
			return fixedHeight;
		}

        internal FixedWidth GetFixedWidth(float width)
        {
			FixedWidth fixedWidth;
			if (this.FixedWidthTable.TryGetValue(width, out fixedWidth))
				return fixedWidth;

			fixedWidth = this.CreateFixedWidth(width);
			this.FixedWidthTable[width] = fixedWidth;
			return fixedWidth;
		}

        /// <summary>
        /// Works in two stages. It first picks the System.Drawing font, which may be baseFont
        /// itself, and then converts it once into a library font keyed by that font.
        /// </summary>
        private Graphics.Font GetFont(ref AppearanceData appData, Font baseFont)
        {
            Font font = this.GetCachedFont(ref appData, baseFont);

			Graphics.Font graphicsFont;
			if (this.FontTable.TryGetValue(font, out graphicsFont))
				return graphicsFont;

			graphicsFont = this.CreateFont(font);
			this.FontTable[font] = graphicsFont;
			return graphicsFont;
		}

		/// <summary>
		/// Builds a key on every call. Equal colors and style return the stored brush, and
		/// otherwise CreateGradientBrush builds and seals a new one.
		/// </summary>
		internal Graphics.Brush GetGradientBrush(Color color1, Color color2, GradientStyle backGradientStyle)
        {
            GradientBrushInfo gradientBrushInfo = new GradientBrushInfo(color1, color2, backGradientStyle);
            Graphics.Brush brush;
            if (this.GradientBrushTable.TryGetValue(gradientBrushInfo, out brush))
                return brush;

            brush = this.CreateGradientBrush(gradientBrushInfo);
            this.GradientBrushTable[gradientBrushInfo] = brush;
            return brush;
        }

        private Graphics.Brush GetHatchBrush(Color color1, Color color2, BackHatchStyle backHatchStyle)
		{
            HatchBrushInfo hatchBrushInfo = new HatchBrushInfo(color1, color2, backHatchStyle);
			Graphics.Brush brush;
			if (this.HatchBrushTable.TryGetValue(hatchBrushInfo, out brush))
				return brush;

			brush = this.CreateHatchBrush(hatchBrushInfo);
			this.HatchBrushTable[hatchBrushInfo] = brush;
			return brush;
		}

		/// <summary>
		/// Checks the static table first. On a miss it parses the grid style's name into the
		/// library HatchStyle, ignoring any parse exception, and stores either the parsed value or
		/// the sentinel. It returns false, with BackwardDiagonal as a placeholder out value, when
		/// no counterpart exists.
		/// </summary>
		private static bool GetHatchStyle(BackHatchStyle backHatchStyle, out Graphics.HatchStyle hatchStyle)
		{
			object hatchStyleAsObject = HatchStyleTable[backHatchStyle];
			if (hatchStyleAsObject == null)
			{
				try
				{
					hatchStyleAsObject = Enum.Parse(typeof(Graphics.HatchStyle), backHatchStyle.ToString());
				}
				catch { }

				if (hatchStyleAsObject != null) HatchStyleTable[backHatchStyle] = hatchStyleAsObject;
				else HatchStyleTable[backHatchStyle] = nullHatchStyle;
			}

			// The sentinel fails this type test, so an unmapped style is recognized on every later
			// call without parsing again.
			if (hatchStyleAsObject is Graphics.HatchStyle)
			{
				hatchStyle = (Graphics.HatchStyle)hatchStyleAsObject;
				return true;
			}
			else
			{
				hatchStyle = Graphics.HatchStyle.BackwardDiagonal;
				return false;
			}
		}

		/// <summary>
		/// Overload for a plain color, which always gives a solid line.
		/// </summary>
		internal Graphics.Pen GetPen(Color color)
        {
            return GetPen(color, UIElementBorderStyle.Solid);
        }

        internal Graphics.Pen GetPen(Color color, RowConnectorStyle rowConnectorStyle)
        {
            UIElementBorderStyle borderStyle = GetUIElementBorderStyle(rowConnectorStyle);
            return GetPen(color, borderStyle);
        }

        internal Graphics.Pen GetPen(Color color, UIElementBorderStyle borderStyle)
        {
            // None means there is no border line, so no pen is returned and nothing is cached.
            // Every other style is keyed by color and style.
            if (borderStyle == UIElementBorderStyle.None)
                return null;

            PenInfo penInfo = new PenInfo(color, borderStyle);

			Graphics.Pen pen;
			if (this.PenTable.TryGetValue(penInfo, out pen))
				return pen;

			pen = this.CreatePen(penInfo);
			this.PenTable[penInfo] = pen;
			return pen;
		}

        /// <summary>
        /// Keyed by Color, whose equality also compares naming, so a named color and an unnamed
        /// color with the same ARGB value take separate entries. A null result for a transparent
        /// color is stored too.
        /// </summary>
        private Graphics.SolidColorBrush GetSolidBrush(Color color)
        {
			Graphics.SolidColorBrush solidColorBrush;
			if (this.SolidColorBrushTable.TryGetValue(color, out solidColorBrush))
				return solidColorBrush;

			solidColorBrush = this.CreateSolidBrush(color);
			this.SolidColorBrushTable[color] = solidColorBrush;
			return solidColorBrush;
		}

        /// <summary>
        /// Builds the text style from the appearance's font over baseFont plus its fore-color
        /// brush. Both parts come from caches, so equal appearances produce an equal StyleInfo and
        /// share one sealed Style.
        /// </summary>
        internal Style GetStyle(ref AppearanceData appData, Font baseFont, bool drawEnabled)
        {
            Graphics.Font font = this.GetFont(ref appData, baseFont);
            Graphics.Brush brush = this.GetBrush(ref appData, false, drawEnabled);

            StyleInfo styleInfo = new StyleInfo(font, brush);
			Style style;
			if (this.StyleTable.TryGetValue(styleInfo, out style))
				return style;

			style = this.CreateStyle(styleInfo);
			this.StyleTable[styleInfo] = style;
			return style;
        }

        internal TextAlignment GetTextAlignment(Alignment hAlign, Alignment vAlign)
        {
            AlignmentInfo alignmentInfo = new AlignmentInfo(hAlign, vAlign);
            TextAlignment textAlignment;
            if (this.TextAlignmentTable.TryGetValue(alignmentInfo, out textAlignment))
                return textAlignment;

            textAlignment = this.CreateTextAlignment(alignmentInfo);
            this.TextAlignmentTable[alignmentInfo] = textAlignment;
            return textAlignment;
        }

        #endregion Cache functions

        #region Text measuring

        /// <summary>
        /// Measures text for the given cell width using the appearance's font over baseFont. It
        /// delegates to Utilities.MeasureFormattedText with this cache's Section and creates that
        /// Section on the first call.
        /// </summary>
        internal Graphics.Size MeasureFormattedText(string text, float cellWidth, Font baseFont, ref AppearanceData appearance)
		{
			Graphics.Size size;
            Utilities.MeasureFormattedText(
                text,
                cellWidth,
                baseFont,
                ref appearance,
                this.Section,
                out size);

            return size;
        }

        #endregion Text measuring

		#region IDisposable Members

		/// <summary>
		/// Disposes only the fonts created in GetCachedFont, never baseFont. It then disposes the
		/// measuring Graphics before its backing bitmap and nulls those fields, so a second call
		/// skips them. Library objects stored in the tables are left untouched.
		/// </summary>
		public void Dispose()
		{
			if (this.fontCache != null)
			{
				
				foreach (Font font in this.fontCache)
					font.Dispose();
			
				this.fontCache.Clear();
			}

            if (graphicsForStringMeasuring != null)
            {
                graphicsForStringMeasuring.Dispose();
                graphicsForStringMeasuring = null;
            }
            if (bitmapForGraphics != null)
            {
                bitmapForGraphics.Dispose();
                bitmapForGraphics = null;
            }
        }

		#endregion
    }
}
