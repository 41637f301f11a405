// Stand-in for the appearance model of the absent Infragistics.Win control framework:
// Appearance / AppearanceBase hold the values they are given and merge them into an AppearanceData;
// AppearancePropFlags names each property; FontData holds font settings.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Infragistics.Shared;

namespace Infragistics.Win
{
	/// <summary>
	/// AppearanceData records in a bit mask which properties have been assigned, and Merge copies
	/// into a target only the properties that are both requested and set in the source, then clears
	/// those bits from the request so that a later source in a chain fills only what is still
	/// missing. Font settings merge field by field through FontData.MergeInto, which clears a font
	/// bit only when the source holds a value for it. AppearanceBase wraps one AppearanceData and
	/// reports each assignment through NotifyPropChange. AppearanceHolder creates its appearance on
	/// first read, and AppearancesCollection passes on the change events of the items it holds.
	/// </summary>
	[Flags]
	public enum AppearancePropFlags : long
	{
		BackColor = 1L << 0, BackColor2 = 1L << 1, BackColorDisabled = 1L << 2, BackColorDisabled2 = 1L << 3,
		BackGradientStyle = 1L << 4, BackGradientAlignment = 1L << 5, BackHatchStyle = 1L << 6, BackColorAlpha = 1L << 7,
		BorderColor = 1L << 8, BorderColor2 = 1L << 9, BorderColor3DBase = 1L << 10, BorderAlpha = 1L << 11,
		ForeColor = 1L << 12, ForeColorDisabled = 1L << 13,
		FontBold = 1L << 14, FontItalic = 1L << 15, FontName = 1L << 16, FontSize = 1L << 17, FontStrikeout = 1L << 18, FontUnderline = 1L << 19,
		Image = 1L << 20, ImageHAlign = 1L << 21, ImageVAlign = 1L << 22, ImageAlpha = 1L << 23,
		ImageBackground = 1L << 24, ImageBackgroundStyle = 1L << 25, ImageBackgroundAlpha = 1L << 26, ImageBackgroundDisabled = 1L << 27,
		ImageBackgroundStretchMargins = 1L << 28, ImageBackgroundOrigin = 1L << 29,
		TextHAlign = 1L << 30, TextVAlign = 1L << 31, TextTrimming = 1L << 32, Cursor = 1L << 33, ThemedElementAlpha = 1L << 34,
		AlphaLevel = 1L << 35, ButtonStyle = 1L << 36, BorderStyle = 1L << 37,
		FontData = FontBold | FontItalic | FontName | FontSize | FontStrikeout | FontUnderline,
		AllRender = (1L << 38) - 1,
		AllRenderAndCursor = AllRender,
	}

	/// <summary>Hatch of the back colour: Default/None, then the GDI+ hatch styles.</summary>
	public enum BackHatchStyle
	{
		Default = 0, None, Horizontal, Vertical, ForwardDiagonal, BackwardDiagonal, Cross, DiagonalCross, Percent05, Percent10, Percent20, Percent25, Percent30, Percent40, Percent50, Percent60, Percent70, Percent75, Percent80, Percent90, LightDownwardDiagonal, LightUpwardDiagonal, DarkDownwardDiagonal, DarkUpwardDiagonal, WideDownwardDiagonal, WideUpwardDiagonal, LightVertical, LightHorizontal, NarrowVertical, NarrowHorizontal, DarkVertical, DarkHorizontal, DashedDownwardDiagonal, DashedUpwardDiagonal, DashedHorizontal, DashedVertical, SmallConfetti, LargeConfetti, ZigZag, Wave, DiagonalBrick, HorizontalBrick, Weave, Plaid, Divot, DottedGrid, DottedDiamond, Shingle, Trellis, Sphere, SmallGrid, SmallCheckerBoard, LargeCheckerBoard, OutlinedDiamond, SolidDiamond,
	}

	public enum GradientAlignment { Default = 0, Element, Client, Container, Form }

	public enum ImageBackgroundOrigin { Default = 0, Element, Container, Form }

	/// <summary>Resolved appearance values; each property remembers that it was set.</summary>
	public struct AppearanceData
	{
		private AppearancePropFlags set;
		private Color backColor, backColor2, backColorDisabled, backColorDisabled2, borderColor, borderColor2, borderColor3DBase, foreColor, foreColorDisabled;
		private GradientStyle backGradientStyle; private GradientAlignment backGradientAlignment; private ImageBackgroundOrigin imageBackgroundOrigin;
		private BackHatchStyle backHatchStyle; private Alpha backColorAlpha, borderAlpha, imageAlpha, imageBackgroundAlpha, themedElementAlpha;
		private object image; private Image imageBackground, imageBackgroundDisabled; private ImageBackgroundStyle imageBackgroundStyle;
		
		private HAlign imageHAlign, textHAlign; private VAlign imageVAlign, textVAlign; private TextTrimming textTrimming;
		private Cursor cursor; private int alphaLevel; private UIElementButtonStyle buttonStyle; private UIElementBorderStyle borderStyle;
		private FontData fontData;

		private void Mark(AppearancePropFlags f) { this.set |= f; }
		public bool HasPropertyBeenSet(AppearancePropFlags f) { return (this.set & f) != 0; }
		public AppearancePropFlags PropertiesSet { get { return this.set; } }

		public Color BackColor { get { return backColor; } set { backColor = value; Mark(AppearancePropFlags.BackColor); } }
		public Color BackColor2 { get { return backColor2; } set { backColor2 = value; Mark(AppearancePropFlags.BackColor2); } }
		public Color BackColorDisabled { get { return backColorDisabled; } set { backColorDisabled = value; Mark(AppearancePropFlags.BackColorDisabled); } }
		public Color BackColorDisabled2 { get { return backColorDisabled2; } set { backColorDisabled2 = value; Mark(AppearancePropFlags.BackColorDisabled2); } }
		public GradientStyle BackGradientStyle { get { return backGradientStyle; } set { backGradientStyle = value; Mark(AppearancePropFlags.BackGradientStyle); } }
		public GradientAlignment BackGradientAlignment { get { return backGradientAlignment; } set { backGradientAlignment = value; Mark(AppearancePropFlags.BackGradientAlignment); } }
		public BackHatchStyle BackHatchStyle { get { return backHatchStyle; } set { backHatchStyle = value; Mark(AppearancePropFlags.BackHatchStyle); } }
		public Alpha BackColorAlpha { get { return backColorAlpha; } set { backColorAlpha = value; Mark(AppearancePropFlags.BackColorAlpha); } }
		public Color BorderColor { get { return borderColor; } set { borderColor = value; Mark(AppearancePropFlags.BorderColor); } }
		public Color BorderColor2 { get { return borderColor2; } set { borderColor2 = value; Mark(AppearancePropFlags.BorderColor2); } }
		public Color BorderColor3DBase { get { return borderColor3DBase; } set { borderColor3DBase = value; Mark(AppearancePropFlags.BorderColor3DBase); } }
		public Alpha BorderAlpha { get { return borderAlpha; } set { borderAlpha = value; Mark(AppearancePropFlags.BorderAlpha); } }
		public Color ForeColor { get { return foreColor; } set { foreColor = value; Mark(AppearancePropFlags.ForeColor); } }
		public Color ForeColorDisabled { get { return foreColorDisabled; } set { foreColorDisabled = value; Mark(AppearancePropFlags.ForeColorDisabled); } }
		public object Image { get { return image; } set { image = value; Mark(AppearancePropFlags.Image); } }
		public HAlign ImageHAlign { get { return imageHAlign; } set { imageHAlign = value; Mark(AppearancePropFlags.ImageHAlign); } }
		public VAlign ImageVAlign { get { return imageVAlign; } set { imageVAlign = value; Mark(AppearancePropFlags.ImageVAlign); } }
		public Alpha ImageAlpha { get { return imageAlpha; } set { imageAlpha = value; Mark(AppearancePropFlags.ImageAlpha); } }
		public Image ImageBackground { get { return imageBackground; } set { imageBackground = value; Mark(AppearancePropFlags.ImageBackground); } }
		public Image ImageBackgroundDisabled { get { return imageBackgroundDisabled; } set { imageBackgroundDisabled = value; Mark(AppearancePropFlags.ImageBackgroundDisabled); } }
		public ImageBackgroundStyle ImageBackgroundStyle { get { return imageBackgroundStyle; } set { imageBackgroundStyle = value; Mark(AppearancePropFlags.ImageBackgroundStyle); } }
		public Alpha ImageBackgroundAlpha { get { return imageBackgroundAlpha; } set { imageBackgroundAlpha = value; Mark(AppearancePropFlags.ImageBackgroundAlpha); } }
		public ImageBackgroundOrigin ImageBackgroundOrigin { get { return imageBackgroundOrigin; } set { imageBackgroundOrigin = value; Mark(AppearancePropFlags.ImageBackgroundOrigin); } }
		public HAlign TextHAlign { get { return textHAlign; } set { textHAlign = value; Mark(AppearancePropFlags.TextHAlign); } }
		public VAlign TextVAlign { get { return textVAlign; } set { textVAlign = value; Mark(AppearancePropFlags.TextVAlign); } }
		public TextTrimming TextTrimming { get { return textTrimming; } set { textTrimming = value; Mark(AppearancePropFlags.TextTrimming); } }
		public Cursor Cursor { get { return cursor; } set { cursor = value; Mark(AppearancePropFlags.Cursor); } }
		public Alpha ThemedElementAlpha { get { return themedElementAlpha; } set { themedElementAlpha = value; Mark(AppearancePropFlags.ThemedElementAlpha); } }
		public int AlphaLevel { get { return alphaLevel; } set { alphaLevel = value; Mark(AppearancePropFlags.AlphaLevel); } }
		public UIElementButtonStyle ButtonStyle { get { return buttonStyle; } set { buttonStyle = value; Mark(AppearancePropFlags.ButtonStyle); } }
		public UIElementBorderStyle BorderStyle { get { return borderStyle; } set { borderStyle = value; Mark(AppearancePropFlags.BorderStyle); } }
		public FontData FontData { get { if (fontData == null) fontData = new FontData(); return fontData; } set { fontData = value; } }
		public bool HasFontData { get { return fontData != null && fontData.ShouldSerialize(); } }

		/// <summary>The ContentAlignment of a horizontal and vertical alignment (Default counts as left/top).</summary>
		public static System.Drawing.ContentAlignment ContentAlignmentFromHVAlign(HAlign h, VAlign v)
		{
			int col = h == HAlign.Center ? 1 : h == HAlign.Right ? 2 : 0, row = v == VAlign.Middle ? 1 : v == VAlign.Bottom ? 2 : 0;
			return (System.Drawing.ContentAlignment)(1 << (row * 4 + col));
		}
		public Image GetImageBackground(bool enabled) { return !enabled && imageBackgroundDisabled != null ? imageBackgroundDisabled : imageBackground; }
		public Color GetForeColor(bool enabled) { return !enabled && HasPropertyBeenSet(AppearancePropFlags.ForeColorDisabled) ? foreColorDisabled : foreColor; }
		public Color GetBackColor(bool enabled) { return !enabled && HasPropertyBeenSet(AppearancePropFlags.BackColorDisabled) ? backColorDisabled : backColor; }
		public Color GetBackColor2(bool enabled) { return !enabled && HasPropertyBeenSet(AppearancePropFlags.BackColorDisabled2) ? backColorDisabled2 : backColor2; }

		/// <summary>Returns the image as an Image (an index into the image list when one is given).</summary>
		public Image GetImage(ImageList imageList)
		{
			if (this.image is Image) return (Image)this.image;
			if (this.image is int && imageList != null && (int)this.image >= 0 && (int)this.image < imageList.Images.Count) return imageList.Images[(int)this.image];
			return null;
		}

		/// <summary>A font built from the base font and the font settings held here, or null when none is set.</summary>
		public Font CreateFont(Font baseFont)
		{
			return this.fontData == null ? null : this.fontData.CreateFont(baseFont);
		}

		/// <summary>Copies into <paramref name="dest"/> each requested property that this data holds, and clears its flag.</summary>
		public static void Merge(ref AppearanceData dest, ref AppearanceData source, ref AppearancePropFlags requestedProps)
		{
			AppearancePropFlags take = source.set & requestedProps;
			if (take == 0 && (source.fontData == null || (requestedProps & AppearancePropFlags.FontData) == 0)) return;
			if ((take & AppearancePropFlags.BackColor) != 0) dest.BackColor = source.backColor;
			if ((take & AppearancePropFlags.BackColor2) != 0) dest.BackColor2 = source.backColor2;
			if ((take & AppearancePropFlags.BackColorDisabled) != 0) dest.BackColorDisabled = source.backColorDisabled;
			if ((take & AppearancePropFlags.BackColorDisabled2) != 0) dest.BackColorDisabled2 = source.backColorDisabled2;
			if ((take & AppearancePropFlags.BackGradientStyle) != 0) dest.BackGradientStyle = source.backGradientStyle;
			if ((take & AppearancePropFlags.BackGradientAlignment) != 0) dest.BackGradientAlignment = source.backGradientAlignment;
			if ((take & AppearancePropFlags.BackHatchStyle) != 0) dest.BackHatchStyle = source.backHatchStyle;
			if ((take & AppearancePropFlags.BackColorAlpha) != 0) dest.BackColorAlpha = source.backColorAlpha;
			if ((take & AppearancePropFlags.BorderColor) != 0) dest.BorderColor = source.borderColor;
			if ((take & AppearancePropFlags.BorderColor2) != 0) dest.BorderColor2 = source.borderColor2;
			if ((take & AppearancePropFlags.BorderColor3DBase) != 0) dest.BorderColor3DBase = source.borderColor3DBase;
			if ((take & AppearancePropFlags.BorderAlpha) != 0) dest.BorderAlpha = source.borderAlpha;
			if ((take & AppearancePropFlags.ForeColor) != 0) dest.ForeColor = source.foreColor;
			if ((take & AppearancePropFlags.ForeColorDisabled) != 0) dest.ForeColorDisabled = source.foreColorDisabled;
			if ((take & AppearancePropFlags.Image) != 0) dest.Image = source.image;
			if ((take & AppearancePropFlags.ImageHAlign) != 0) dest.ImageHAlign = source.imageHAlign;
			if ((take & AppearancePropFlags.ImageVAlign) != 0) dest.ImageVAlign = source.imageVAlign;
			if ((take & AppearancePropFlags.ImageAlpha) != 0) dest.ImageAlpha = source.imageAlpha;
			if ((take & AppearancePropFlags.ImageBackground) != 0) dest.ImageBackground = source.imageBackground;
			if ((take & AppearancePropFlags.ImageBackgroundDisabled) != 0) dest.ImageBackgroundDisabled = source.imageBackgroundDisabled;
			if ((take & AppearancePropFlags.ImageBackgroundStyle) != 0) dest.ImageBackgroundStyle = source.imageBackgroundStyle;
			if ((take & AppearancePropFlags.ImageBackgroundAlpha) != 0) dest.ImageBackgroundAlpha = source.imageBackgroundAlpha;
			if ((take & AppearancePropFlags.ImageBackgroundOrigin) != 0) dest.ImageBackgroundOrigin = source.imageBackgroundOrigin;
			if ((take & AppearancePropFlags.TextHAlign) != 0) dest.TextHAlign = source.textHAlign;
			if ((take & AppearancePropFlags.TextVAlign) != 0) dest.TextVAlign = source.textVAlign;
			if ((take & AppearancePropFlags.TextTrimming) != 0) dest.TextTrimming = source.textTrimming;
			if ((take & AppearancePropFlags.Cursor) != 0) dest.Cursor = source.cursor;
			if ((take & AppearancePropFlags.ThemedElementAlpha) != 0) dest.ThemedElementAlpha = source.themedElementAlpha;
			if ((take & AppearancePropFlags.AlphaLevel) != 0) dest.AlphaLevel = source.alphaLevel;
			if ((take & AppearancePropFlags.ButtonStyle) != 0) dest.ButtonStyle = source.buttonStyle;
			if ((take & AppearancePropFlags.BorderStyle) != 0) dest.BorderStyle = source.borderStyle;
			requestedProps &= ~take;
			if (source.fontData != null && (requestedProps & AppearancePropFlags.FontData) != 0)
				source.fontData.MergeInto(dest.FontData, ref requestedProps);
		}
	}

	/// <summary>Font settings of an appearance.</summary>
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class FontData
	{
		private string name; private float sizeInPoints; private DefaultableBoolean bold, italic, underline, strikeout;

		public string Name { get { return name; } set { name = value; } }
		public float SizeInPoints { get { return sizeInPoints; } set { sizeInPoints = value; } }
		public DefaultableBoolean Bold { get { return bold; } set { bold = value; } }
		public DefaultableBoolean Italic { get { return italic; } set { italic = value; } }
		public DefaultableBoolean Underline { get { return underline; } set { underline = value; } }
		public DefaultableBoolean Strikeout { get { return strikeout; } set { strikeout = value; } }
		public string BoldAsString { get { return bold.ToString(); } set { bold = (DefaultableBoolean)Enum.Parse(typeof(DefaultableBoolean), value, true); } }
		public string ItalicAsString { get { return italic.ToString(); } set { italic = (DefaultableBoolean)Enum.Parse(typeof(DefaultableBoolean), value, true); } }
		public string UnderlineAsString { get { return underline.ToString(); } set { underline = (DefaultableBoolean)Enum.Parse(typeof(DefaultableBoolean), value, true); } }

		public bool ShouldSerialize() { return name != null || sizeInPoints != 0 || bold != 0 || italic != 0 || underline != 0 || strikeout != 0; }
		public void Reset() { name = null; sizeInPoints = 0; bold = italic = underline = strikeout = DefaultableBoolean.Default; }

		/// <summary>True when these settings applied to <paramref name="baseFont"/> give a font with the family, size and style of <paramref name="font"/>.</summary>
		public bool IsSameFont(Font baseFont, Font font)
		{
			Font made = this.CreateFont(baseFont);
			try
			{
				Font a = made ?? baseFont;
				if (a == null || font == null) return a == font;
				return a.Name == font.Name && a.SizeInPoints == font.SizeInPoints && a.Style == font.Style;
			}
			finally { if (made != null) made.Dispose(); }
		}

		internal void MergeInto(FontData dest, ref AppearancePropFlags requested)
		{
			if ((requested & AppearancePropFlags.FontName) != 0 && !string.IsNullOrEmpty(name)) { dest.name = name; requested &= ~AppearancePropFlags.FontName; }
			if ((requested & AppearancePropFlags.FontSize) != 0 && sizeInPoints > 0) { dest.sizeInPoints = sizeInPoints; requested &= ~AppearancePropFlags.FontSize; }
			if ((requested & AppearancePropFlags.FontBold) != 0 && bold != 0) { dest.bold = bold; requested &= ~AppearancePropFlags.FontBold; }
			if ((requested & AppearancePropFlags.FontItalic) != 0 && italic != 0) { dest.italic = italic; requested &= ~AppearancePropFlags.FontItalic; }
			if ((requested & AppearancePropFlags.FontUnderline) != 0 && underline != 0) { dest.underline = underline; requested &= ~AppearancePropFlags.FontUnderline; }
			if ((requested & AppearancePropFlags.FontStrikeout) != 0 && strikeout != 0) { dest.strikeout = strikeout; requested &= ~AppearancePropFlags.FontStrikeout; }
		}

		/// <summary>The base font changed by the settings held here; null when nothing is set.</summary>
		public Font CreateFont(Font baseFont)
		{
			if (!this.ShouldSerialize()) return null;
			if (baseFont == null) baseFont = Control.DefaultFont;
			FontStyle style = baseFont.Style;
			style = Apply(style, FontStyle.Bold, bold); style = Apply(style, FontStyle.Italic, italic);
			style = Apply(style, FontStyle.Underline, underline); style = Apply(style, FontStyle.Strikeout, strikeout);
			try { return new Font(string.IsNullOrEmpty(name) ? baseFont.FontFamily.Name : name, sizeInPoints > 0 ? sizeInPoints : baseFont.SizeInPoints, style, GraphicsUnit.Point); }
			catch (ArgumentException) { return null; }
		}

		private static FontStyle Apply(FontStyle style, FontStyle flag, DefaultableBoolean value)
		{
			if (value == DefaultableBoolean.True) return style | flag;
			if (value == DefaultableBoolean.False) return style & ~flag;
			return style;
		}
	}

	/// <summary>Base of the appearance objects: holds an AppearanceData and raises a change notice when a value is set.</summary>
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public abstract class AppearanceBase : KeyedSubObjectBase
	{
		protected AppearanceData data;

		protected AppearanceBase() { }
		protected AppearanceBase(string key) : base(key) { }

		public Color BackColor { get { return data.BackColor; } set { data.BackColor = value; Changed(AppearancePropFlags.BackColor); } }
		public Color BackColor2 { get { return data.BackColor2; } set { data.BackColor2 = value; Changed(AppearancePropFlags.BackColor2); } }
		public Color BackColorDisabled { get { return data.BackColorDisabled; } set { data.BackColorDisabled = value; Changed(AppearancePropFlags.BackColorDisabled); } }
		public Color BackColorDisabled2 { get { return data.BackColorDisabled2; } set { data.BackColorDisabled2 = value; Changed(AppearancePropFlags.BackColorDisabled2); } }
		public GradientStyle BackGradientStyle { get { return data.BackGradientStyle; } set { data.BackGradientStyle = value; Changed(AppearancePropFlags.BackGradientStyle); } }
		public GradientAlignment BackGradientAlignment { get { return data.BackGradientAlignment; } set { data.BackGradientAlignment = value; Changed(AppearancePropFlags.BackGradientAlignment); } }
		public BackHatchStyle BackHatchStyle { get { return data.BackHatchStyle; } set { data.BackHatchStyle = value; Changed(AppearancePropFlags.BackHatchStyle); } }
		public Alpha BackColorAlpha { get { return data.BackColorAlpha; } set { data.BackColorAlpha = value; Changed(AppearancePropFlags.BackColorAlpha); } }
		public Color BorderColor { get { return data.BorderColor; } set { data.BorderColor = value; Changed(AppearancePropFlags.BorderColor); } }
		public Color BorderColor2 { get { return data.BorderColor2; } set { data.BorderColor2 = value; Changed(AppearancePropFlags.BorderColor2); } }
		public Color BorderColor3DBase { get { return data.BorderColor3DBase; } set { data.BorderColor3DBase = value; Changed(AppearancePropFlags.BorderColor3DBase); } }
		public Alpha BorderAlpha { get { return data.BorderAlpha; } set { data.BorderAlpha = value; Changed(AppearancePropFlags.BorderAlpha); } }
		public Color ForeColor { get { return data.ForeColor; } set { data.ForeColor = value; Changed(AppearancePropFlags.ForeColor); } }
		public Color ForeColorDisabled { get { return data.ForeColorDisabled; } set { data.ForeColorDisabled = value; Changed(AppearancePropFlags.ForeColorDisabled); } }
		public object Image { get { return data.Image; } set { data.Image = value; Changed(AppearancePropFlags.Image); } }
		public HAlign ImageHAlign { get { return data.ImageHAlign; } set { data.ImageHAlign = value; Changed(AppearancePropFlags.ImageHAlign); } }
		public VAlign ImageVAlign { get { return data.ImageVAlign; } set { data.ImageVAlign = value; Changed(AppearancePropFlags.ImageVAlign); } }
		public Alpha ImageAlpha { get { return data.ImageAlpha; } set { data.ImageAlpha = value; Changed(AppearancePropFlags.ImageAlpha); } }
		public Image ImageBackground { get { return data.ImageBackground; } set { data.ImageBackground = value; Changed(AppearancePropFlags.ImageBackground); } }
		public Image ImageBackgroundDisabled { get { return data.ImageBackgroundDisabled; } set { data.ImageBackgroundDisabled = value; Changed(AppearancePropFlags.ImageBackgroundDisabled); } }
		public ImageBackgroundStyle ImageBackgroundStyle { get { return data.ImageBackgroundStyle; } set { data.ImageBackgroundStyle = value; Changed(AppearancePropFlags.ImageBackgroundStyle); } }
		public Alpha ImageBackgroundAlpha { get { return data.ImageBackgroundAlpha; } set { data.ImageBackgroundAlpha = value; Changed(AppearancePropFlags.ImageBackgroundAlpha); } }
		public ImageBackgroundOrigin ImageBackgroundOrigin { get { return data.ImageBackgroundOrigin; } set { data.ImageBackgroundOrigin = value; Changed(AppearancePropFlags.ImageBackgroundOrigin); } }
		public HAlign TextHAlign { get { return data.TextHAlign; } set { data.TextHAlign = value; Changed(AppearancePropFlags.TextHAlign); } }
		public VAlign TextVAlign { get { return data.TextVAlign; } set { data.TextVAlign = value; Changed(AppearancePropFlags.TextVAlign); } }
		public string TextHAlignAsString { get { return data.TextHAlign.ToString(); } set { this.TextHAlign = (HAlign)Enum.Parse(typeof(HAlign), value, true); } }
		public string TextVAlignAsString { get { return data.TextVAlign.ToString(); } set { this.TextVAlign = (VAlign)Enum.Parse(typeof(VAlign), value, true); } }
		public TextTrimming TextTrimming { get { return data.TextTrimming; } set { data.TextTrimming = value; Changed(AppearancePropFlags.TextTrimming); } }
		public Cursor Cursor { get { return data.Cursor; } set { data.Cursor = value; Changed(AppearancePropFlags.Cursor); } }
		public Alpha ThemedElementAlpha { get { return data.ThemedElementAlpha; } set { data.ThemedElementAlpha = value; Changed(AppearancePropFlags.ThemedElementAlpha); } }
		public int AlphaLevel { get { return data.AlphaLevel; } set { data.AlphaLevel = value; Changed(AppearancePropFlags.AlphaLevel); } }
		public UIElementBorderStyle BorderStyle { get { return data.BorderStyle; } set { data.BorderStyle = value; Changed(AppearancePropFlags.BorderStyle); } }
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public FontData FontData { get { return data.FontData; } }

		public AppearanceData Data { get { return data; } }

		public bool HasPropertyBeenSet(AppearancePropFlags flags) { return data.HasPropertyBeenSet(flags); }

		/// <summary>Copies the requested properties this appearance holds into <paramref name="appData"/>.</summary>
		public virtual void MergeData(ref AppearanceData appData, ref AppearancePropFlags requestedProps)
		{
			AppearanceData.Merge(ref appData, ref this.data, ref requestedProps);
		}

		public Font CreateFont(Font baseFont) { return data.CreateFont(baseFont); }

		public override bool ShouldSerialize() { return data.PropertiesSet != 0 || data.FontData.ShouldSerialize(); }

		public override void Reset() { data = new AppearanceData(); Changed(AppearancePropFlags.AllRender); }

		public bool HasFontData { get { return data.FontData.ShouldSerialize(); } }

		/// <summary>
		/// The which argument is ignored, so every assignment is reported under the single id
		/// AppearancePropIds.Appearance, whereas the library reports the id of the property that
		/// changed.
		/// </summary>
		private void Changed(AppearancePropFlags which) { this.NotifyPropChange(AppearancePropIds.Appearance); }
	}

	public enum AppearancePropIds
	{
		Appearance, FontData, BackColor, BackColor2, BackGradientStyle, BorderColor, ForeColor, Image, ImageAlpha, ImageBackground,
		ImageBackgroundAlpha, ImageBackgroundStyle, ImageHAlign, ImageVAlign, TextHAlign, TextVAlign, Cursor,
	}

	public enum FontDataPropIds { Name, SizeInPoints, Bold, Italic, Underline, Strikeout }

	/// <summary>An appearance with its own values.</summary>
	public class Appearance : AppearanceBase
	{
		internal void SetData(AppearanceData d) { this.data = d; }
		public Appearance() { }
		public Appearance(string key) : base(key) { }

		/// <summary>
		/// The props argument is ignored here, so every property and the font settings are cleared,
		/// unlike the library, which resets only the properties named in props.
		/// </summary>
		public void Reset(AppearancePropFlags props) { this.Reset(); }
	}

	/// <summary>Holds an appearance created on first use.</summary>
	public class AppearanceHolder
	{
		private AppearanceBase appearance;
		/// <summary>The appearance itself (the holder's value), or null when none was made.</summary>
		public AppearanceBase RootAppearance { get { return appearance; } }
		/// <summary>Takes a copy of the other holder's appearance.</summary>
		public void InitializeFrom(AppearanceHolder source)
		{
			if (source == null || source.appearance == null) { appearance = null; return; }
			Appearance copy = new Appearance();
			AppearancePropFlags all = AppearancePropFlags.AllRender | AppearancePropFlags.FontData;
			AppearanceData d = new AppearanceData();
			source.appearance.MergeData(ref d, ref all);
			copy.SetData(d);
			appearance = copy;
		}
		public AppearanceBase Appearance { get { if (appearance == null) appearance = new Infragistics.Win.Appearance(); return appearance; } set { appearance = value; } }
		public bool HasAppearance { get { return appearance != null; } }
		public bool ShouldSerialize() { return appearance != null && appearance.ShouldSerialize(); }
		public void Reset() { appearance = null; }
		public object Collection { get; set; }
		public event SubObjectPropChangeEventHandler SubObjectPropChanged;
	}

	/// <summary>A keyed list of appearances; a change of one of them is passed on.</summary>
	public class AppearancesCollection : System.Collections.CollectionBase, IDisposable
	{
		public AppearancesCollection() { }
		public AppearancesCollection(IImageListProvider imageListProvider) { this.ImageListProvider = imageListProvider; }
		public IImageListProvider ImageListProvider { get; private set; }
		public object Owner { get; private set; }
		public void Initialize(object owner) { this.Owner = owner; }
		public event SubObjectPropChangeEventHandler SubObjectPropChanged;
		private void OnItemChanged(PropChangeInfo p) { SubObjectPropChangeEventHandler h = SubObjectPropChanged; if (h != null) h(p); }
		protected override void OnInsertComplete(int index, object value) { AppearanceBase a = value as AppearanceBase; if (a != null) a.SubObjectPropChanged += this.OnItemChanged; }
		protected override void OnRemoveComplete(int index, object value) { AppearanceBase a = value as AppearanceBase; if (a != null) a.SubObjectPropChanged -= this.OnItemChanged; }
		public bool Disposed { get; private set; }
		public void Dispose() { this.Disposed = true; this.Clear(); }
		public AppearanceBase this[int index] { get { return (AppearanceBase)this.List[index]; } }
		public int Add(AppearanceBase appearance) { return this.List.Add(appearance); }
		public AppearanceBase Add(string key) { Appearance a = new Appearance(key); this.List.Add(a); return a; }
	}

	/// <summary>Owns the appearances of a component.</summary>
	public class AppearancesManager
	{
		private readonly AppearancesCollection appearances = new AppearancesCollection();
		public AppearancesCollection Appearances { get { return appearances; } }
	}
}
