/*
 * Defines the formatting enums and interfaces, plus a copy-on-write cache that stores each
 * distinct format or font value once per workbook. GenericCachedCollection keys a dictionary by
 * data equality, so Resolve hands back an existing instance whenever an equal one is already
 * stored. A proxy holds one resolved element and changes it in three steps: BeforeSet clones it,
 * the caller changes the clone, and AfterSet resolves the clone back through the cache.
 * WorksheetCellFormatData points at a font resolved through the workbook's font cache.
 * WorkbookFontOwnerAccessor routes every font change through the owning proxy, so one font edit
 * yields both a new cached font and a new cached format.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.InteropServices;

namespace Infragistics.Excel
{
	#region Enums

	/// <summary>Horizontal alignment of cell content.</summary>
	public enum HorizontalCellAlignment
	{
		/// <summary>Default.</summary>
		Default = -1,
		/// <summary>General.</summary>
		General = 0,
		/// <summary>Left.</summary>
		Left = 1,
		/// <summary>Center.</summary>
		Center = 2,
		/// <summary>Right.</summary>
		Right = 3,
		/// <summary>Fill.</summary>
		Fill = 4,
		/// <summary>Justify.</summary>
		Justify = 5,
		/// <summary>Center across selection.</summary>
		CenterAcrossSelection = 6,
		/// <summary>Distributed.</summary>
		Distributed = 7,
	}

	/// <summary>Vertical alignment of cell content.</summary>
	public enum VerticalCellAlignment
	{
		/// <summary>Default.</summary>
		Default = -1,
		/// <summary>Top.</summary>
		Top = 0,
		/// <summary>Center.</summary>
		Center = 1,
		/// <summary>Bottom.</summary>
		Bottom = 2,
		/// <summary>Justify.</summary>
		Justify = 3,
		/// <summary>Distributed.</summary>
		Distributed = 4,
	}

	/// <summary>Line style of a cell border.</summary>
	public enum CellBorderLineStyle
	{
		/// <summary>Default.</summary>
		Default = -1,
		/// <summary>None.</summary>
		None = 0,
		/// <summary>Thin.</summary>
		Thin = 1,
		/// <summary>Medium.</summary>
		Medium = 2,
		/// <summary>Dashed.</summary>
		Dashed = 3,
		/// <summary>Dotted.</summary>
		Dotted = 4,
		/// <summary>Thick.</summary>
		Thick = 5,
		/// <summary>Double.</summary>
		Double = 6,
		/// <summary>Hair.</summary>
		Hair = 7,
		/// <summary>Medium dashed.</summary>
		MediumDashed = 8,
		/// <summary>Dash dot.</summary>
		DashDot = 9,
		/// <summary>Medium dash dot.</summary>
		MediumDashDot = 10,
		/// <summary>Dash dot dot.</summary>
		DashDotDot = 11,
		/// <summary>Medium dash dot dot.</summary>
		MediumDashDotDot = 12,
		/// <summary>Slanted dash dot.</summary>
		SlantedDashDot = 13,
	}

	/// <summary>Fill pattern of a cell.</summary>
	public enum FillPatternStyle
	{
		/// <summary>Default.</summary>
		Default = -1,
		/// <summary>None.</summary>
		None = 0,
		/// <summary>Solid.</summary>
		Solid = 1,
		/// <summary>Gray 50%.</summary>
		Gray50percent = 2,
		/// <summary>Gray 75%.</summary>
		Gray75percent = 3,
		/// <summary>Gray 25%.</summary>
		Gray25percent = 4,
		/// <summary>Horizontal stripe.</summary>
		HorizontalStripe = 5,
		/// <summary>Vertical stripe.</summary>
		VerticalStripe = 6,
		/// <summary>Reverse diagonal stripe.</summary>
		ReverseDiagonalStripe = 7,
		/// <summary>Diagonal stripe.</summary>
		DiagonalStripe = 8,
		/// <summary>Diagonal crosshatch.</summary>
		DiagonalCrosshatch = 9,
		/// <summary>Thick diagonal crosshatch.</summary>
		ThickDiagonalCrosshatch = 10,
		/// <summary>Thin horizontal stripe.</summary>
		ThinHorizontalStripe = 11,
		/// <summary>Thin vertical stripe.</summary>
		ThinVerticalStripe = 12,
		/// <summary>Thin reverse diagonal stripe.</summary>
		ThinReverseDiagonalStripe = 13,
		/// <summary>Thin diagonal stripe.</summary>
		ThinDiagonalStripe = 14,
		/// <summary>Thin horizontal crosshatch.</summary>
		ThinHorizontalCrosshatch = 15,
		/// <summary>Thin diagonal crosshatch.</summary>
		ThinDiagonalCrosshatch = 16,
		/// <summary>Gray 12.5%.</summary>
		Gray12percent = 17,
		/// <summary>Gray 6.25%.</summary>
		Gray6percent = 18,
	}

	/// <summary>A boolean that may be left to its default.</summary>
	public enum ExcelDefaultableBoolean
	{
		/// <summary>Default.</summary>
		Default,
		/// <summary>True.</summary>
		True,
		/// <summary>False.</summary>
		False,
	}

	/// <summary>Underline style of a font.</summary>
	public enum FontUnderlineStyle
	{
		/// <summary>Default.</summary>
		Default = -1,
		/// <summary>None.</summary>
		None = 0,
		/// <summary>Single.</summary>
		Single = 1,
		/// <summary>Double.</summary>
		Double = 2,
		/// <summary>Single accounting.</summary>
		SingleAccounting = 0x21,
		/// <summary>Double accounting.</summary>
		DoubleAccounting = 0x22,
	}

	/// <summary>Superscript or subscript style of a font.</summary>
	public enum FontSuperscriptSubscriptStyle
	{
		/// <summary>Default.</summary>
		Default = -1,
		/// <summary>None.</summary>
		None = 0,
		/// <summary>Superscript.</summary>
		Superscript = 1,
		/// <summary>Subscript.</summary>
		Subscript = 2,
	}

	#endregion // Enums

	#region IWorksheetCellFormat

	/// <summary>
	/// The format of a cell, row, column, merged region or style.
	/// </summary>
	public interface IWorksheetCellFormat
	{
		/// <summary>Copies the formatting of another format.</summary>
		void SetFormatting( IWorksheetCellFormat source );
		/// <summary>Horizontal alignment.</summary>
		HorizontalCellAlignment Alignment { get; set; }
		/// <summary>Bottom border color.</summary>
		Color BottomBorderColor { get; set; }
		/// <summary>Bottom border style.</summary>
		CellBorderLineStyle BottomBorderStyle { get; set; }
		/// <summary>Fill pattern.</summary>
		FillPatternStyle FillPattern { get; set; }
		/// <summary>Fill pattern background color.</summary>
		Color FillPatternBackgroundColor { get; set; }
		/// <summary>Fill pattern foreground color.</summary>
		Color FillPatternForegroundColor { get; set; }
		/// <summary>Font.</summary>
		IWorkbookFont Font { get; }
		/// <summary>Number format string.</summary>
		string FormatString { get; set; }
		/// <summary>Indent level.</summary>
		int Indent { get; set; }
		/// <summary>Left border color.</summary>
		Color LeftBorderColor { get; set; }
		/// <summary>Left border style.</summary>
		CellBorderLineStyle LeftBorderStyle { get; set; }
		/// <summary>Locked.</summary>
		ExcelDefaultableBoolean Locked { get; set; }
		/// <summary>Right border color.</summary>
		Color RightBorderColor { get; set; }
		/// <summary>Right border style.</summary>
		CellBorderLineStyle RightBorderStyle { get; set; }
		/// <summary>Text rotation.</summary>
		int Rotation { get; set; }
		/// <summary>Shrink to fit.</summary>
		ExcelDefaultableBoolean ShrinkToFit { get; set; }
		/// <summary>Top border color.</summary>
		Color TopBorderColor { get; set; }
		/// <summary>Top border style.</summary>
		CellBorderLineStyle TopBorderStyle { get; set; }
		/// <summary>Vertical alignment.</summary>
		VerticalCellAlignment VerticalAlignment { get; set; }
		/// <summary>Wrap text.</summary>
		ExcelDefaultableBoolean WrapText { get; set; }
	}

	/// <summary>
	/// The font of a cell format or a run of formatted text.
	/// </summary>
	public interface IWorkbookFont
	{
		/// <summary>Copies another font's settings.</summary>
		void SetFontFormatting( IWorkbookFont source );
		/// <summary>Bold.</summary>
		ExcelDefaultableBoolean Bold { get; set; }
		/// <summary>Color.</summary>
		Color Color { get; set; }
		/// <summary>Height in twips, -1 for default.</summary>
		int Height { get; set; }
		/// <summary>Italic.</summary>
		ExcelDefaultableBoolean Italic { get; set; }
		/// <summary>Name, null for default.</summary>
		string Name { get; set; }
		/// <summary>Strikeout.</summary>
		ExcelDefaultableBoolean Strikeout { get; set; }
		/// <summary>Superscript/subscript.</summary>
		FontSuperscriptSubscriptStyle SuperscriptSubscriptStyle { get; set; }
		/// <summary>Underline.</summary>
		FontUnderlineStyle UnderlineStyle { get; set; }
	}

	#endregion // IWorksheetCellFormat

	#region GenericCacheElement

	/// <summary>
	/// A value object shared through a workbook cache: equal values are stored once.
	/// </summary>
	internal abstract class GenericCacheElement
	{
		private Workbook workbook;
		/// <summary>
		/// Starts at -1, and each CloneInternal shown resets a copy to -1, so a copy never carries
		/// the index of the element it was made from.
		/// </summary>
		private int indexInFormatCollection = -1;

		protected GenericCacheElement( Workbook workbook )
		{
			this.workbook = workbook;
		}

		/// <summary>
		/// The overrides shown use MemberwiseClone, which is shallow: a cloned format still points
		/// at the same font instance as its source.
		/// </summary>
		internal abstract GenericCacheElement CloneInternal();

		/// <summary>
		/// Must agree with GetDataHashCode: any two elements for which this returns true must hash
		/// alike, or the cache stores duplicates that should have resolved to one instance.
		/// </summary>
		internal abstract bool HasSameData( GenericCacheElement other );

		/// <summary>
		/// May hash only some of the data fields. Equal data must still give an equal hash, while
		/// unequal data may collide and is then told apart by HasSameData.
		/// </summary>
		internal abstract int GetDataHashCode();

		internal int IndexInFormatCollection
		{
			get { return this.indexInFormatCollection; }
			set { this.indexInFormatCollection = value; }
		}

		internal Workbook Workbook
		{
			get { return this.workbook; }
		}
	}

	#endregion // GenericCacheElement

	#region GenericCachedCollection<T>

	/// <summary>
	/// The cache of a workbook for one kind of element; equal elements resolve to one instance.
	/// </summary>
	internal class GenericCachedCollection<T> where T : GenericCacheElement
	{
		/// <summary>
		/// Makes the cache dictionary compare keys by their data, not by reference. A key changed
		/// after it was added no longer hashes to its bucket, so stored elements must not be
		/// changed in place.
		/// </summary>
		private class DataComparer : IEqualityComparer<T>
		{
			public bool Equals( T x, T y ) { return x.HasSameData( y ); }
			public int GetHashCode( T obj ) { return obj.GetDataHashCode(); }
		}

		private T defaultElement;
		private Workbook workbook;
		private int maxCount;
		/// <summary>
		/// Each element maps to itself, so TryGetValue with a new, equal-data probe returns the
		/// stored instance rather than the probe.
		/// </summary>
		private Dictionary<T, T> elements = new Dictionary<T, T>( new DataComparer() );

		internal GenericCachedCollection( T defaultElement, Workbook workbook, int maxCount )
		{
			this.defaultElement = defaultElement;
			this.workbook = workbook;
			this.maxCount = maxCount;
			// The default element goes in first, so a later element equal to it resolves to this
			// exact instance, and HasDefaultValue's reference test can work.
			this.elements.Add( defaultElement, defaultElement );
		}

		internal T DefaultElement
		{
			get { return this.defaultElement; }
			// Resolving here means the default is always a cache instance; if an equal element is
			// already stored, that one becomes the default rather than value.
			set { this.defaultElement = this.Resolve( value ); }
		}

		internal int Count
		{
			// Includes the default element, so a fresh cache reports 1.
			get { return this.elements.Count; }
		}

		internal IEnumerable<T> Elements
		{
			get { return this.elements.Keys; }
		}

		/// <summary>
		/// Gets the cached instance equal to the element, adding the element if none is.
		/// </summary>
		internal T Resolve( T element )
		{
			// Example: two cells are each set to a bold format. The first Resolve adds its copy
			// and Count grows by one; the second copy finds the first by data and gets that
			// instance back, so both cells share one element.
			T existing;
			if ( this.elements.TryGetValue( element, out existing ) )
				return existing;

			this.elements.Add( element, element );
			return element;
		}
	}

	#endregion // GenericCachedCollection<T>

	#region GenericCacheElementProxy<T>

	/// <summary>
	/// A handle to a cached element: setting a property copies the element, changes the copy and
	/// resolves it through the cache again, so shared elements never change under other owners.
	/// </summary>
	internal abstract class GenericCacheElementProxy<T> where T : GenericCacheElement
	{
		protected T element;
		/// <summary>
		/// Null when the proxy is unrooted: its element is then a private copy that no cache knows
		/// of.
		/// </summary>
		private GenericCachedCollection<T> parentCollection;
		private Workbook workbook;

		protected GenericCacheElementProxy( T target, GenericCachedCollection<T> parentCollection, Workbook workbook )
		{
			this.parentCollection = parentCollection;
			this.workbook = workbook;
			// When rooted, target may be swapped for an equal cached instance. When unrooted, a
			// clone is kept so the proxy never shares target with its caller.
			this.element = parentCollection != null ? parentCollection.Resolve( target ) : (T)target.CloneInternal();
		}

		internal T Element
		{
			get { return this.element; }
		}

		internal bool HasDefaultValue
		{
			// A reference comparison is enough because both sides came out of the same cache. An
			// unrooted proxy always reports false.
			get { return this.parentCollection != null ? this.element == this.parentCollection.DefaultElement : false; }
		}

		internal Workbook Workbook
		{
			get { return this.workbook; }
		}

		/// <summary>
		/// Must run before any property of the element is changed: the clone is what gets changed,
		/// so the shared cached instance, and every other owner of it, stays as it was.
		/// </summary>
		internal void BeforeSet()
		{
			this.element = (T)this.element.CloneInternal();
		}

		internal void AfterSet()
		{
			// If the changed copy equals an element already cached, the copy is dropped and the
			// proxy takes the cached instance. Unrooted, the copy is simply kept.
			if ( this.parentCollection != null )
				this.element = this.parentCollection.Resolve( this.element );
		}

		internal void SetToElement( T newElement )
		{
			// Same rule as the constructor: resolve when rooted, clone when not.
			this.element = this.parentCollection != null ? this.parentCollection.Resolve( newElement ) : (T)newElement.CloneInternal();
		}

		internal void OnUnrooted()
		{
			// Cloning before dropping the collection leaves the proxy with an element no cache
			// holds, so later changes to it reach no other owner.
			this.element = (T)this.element.CloneInternal();
			this.parentCollection = null;
		}
	}

	#endregion // GenericCacheElementProxy<T>

	#region WorkbookFontData

	/// <summary>
	/// A font held in the workbook's font cache.
	/// </summary>
	internal class WorkbookFontData : GenericCacheElement, IWorkbookFont
	{
		/// <summary>
		/// The Default values, height -1, null name and Color.Empty mean the setting is not given.
		/// ResolvedFontData fills in height and name from the default font.
		/// </summary>
		private ExcelDefaultableBoolean bold;
		private Color color = Color.Empty;
		private int height = -1;
		private ExcelDefaultableBoolean italic;
		private string name;
		private ExcelDefaultableBoolean strikeout;
		private FontSuperscriptSubscriptStyle superscriptSubscriptStyle = FontSuperscriptSubscriptStyle.Default;
		private FontUnderlineStyle underlineStyle = FontUnderlineStyle.Default;
		private int colorIndex = 32767;

		internal WorkbookFontData( Workbook workbook )
			: base( workbook )
		{
		}

		internal override GenericCacheElement CloneInternal()
		{
			// Copies every field, ColorIndex included. The name string is shared, which is
			// harmless because strings do not change.
			WorkbookFontData clone = (WorkbookFontData)this.MemberwiseClone();
			clone.IndexInFormatCollection = -1;
			return clone;
		}

		internal override bool HasSameData( GenericCacheElement other )
		{
			WorkbookFontData font = other as WorkbookFontData;
			// Compares the eight font settings; ColorIndex is not among them, so it does not keep
			// two cache entries apart.
			return font != null &&
				this.bold == font.bold && this.color == font.color && this.height == font.height &&
				this.italic == font.italic && this.name == font.name && this.strikeout == font.strikeout &&
				this.superscriptSubscriptStyle == font.superscriptSubscriptStyle && this.underlineStyle == font.underlineStyle;
		}

		internal override int GetDataHashCode()
		{
			// SuperscriptSubscriptStyle is left out of the hash. Two fonts that differ only there
			// share a hash, and HasSameData tells them apart.
			return this.bold.GetHashCode() ^ ( this.color.ToArgb() << 2 ) ^ ( this.height << 4 ) ^ ( (int)this.italic << 8 ) ^
				( this.name == null ? 0 : this.name.GetHashCode() ) ^ ( (int)this.strikeout << 10 ) ^ ( (int)this.underlineStyle << 12 );
		}

		internal int IndexInFontCollection
		{
			// Fonts keep their collection position in the shared base field.
			get { return this.IndexInFormatCollection; }
		}

		/// <summary>The palette index of the font color; 32767 is the automatic color.</summary>
		internal int ColorIndex
		{
			get { return this.colorIndex; }
			set { this.colorIndex = value; }
		}

		/// <summary>Gets the font with the defaults of the workbook's default font filled in.</summary>
		internal IWorkbookFont ResolvedFontData()
		{
			// Works on a clone, so the cached font is never filled in. Example: height -1 and name
			// null, with a default font of height 200 and some name, give a result of height 200
			// with that name. Bold, color and the other settings stay as they are, even at
			// Default.
			WorkbookFontData resolved = (WorkbookFontData)this.CloneInternal();
			WorkbookFontData defaultFont = this.Workbook.Fonts.DefaultElement;
			// The default font itself is returned as an unfilled clone, since there is nothing to
			// take defaults from.
			if ( defaultFont != this )
			{
				if ( resolved.height < 0 ) resolved.height = defaultFont.height;
				if ( resolved.name == null ) resolved.name = defaultFont.name;
			}
			return resolved;
		}

		public void SetFontFormatting( IWorkbookFont source )
		{
			// Copies the eight settings of the interface. ColorIndex has no counterpart on
			// IWorkbookFont and keeps this font's own value.
			if ( source == null )
				throw new ArgumentNullException( "source" );

			this.bold = source.Bold;
			this.color = source.Color;
			this.height = source.Height;
			this.italic = source.Italic;
			this.name = source.Name;
			this.strikeout = source.Strikeout;
			this.superscriptSubscriptStyle = source.SuperscriptSubscriptStyle;
			this.underlineStyle = source.UnderlineStyle;
		}

		/// <summary>
		/// These setters change the instance in place. On a font already in the cache, a change
		/// would reach every format sharing it, which is why the accessor below changes a clone.
		/// </summary>
		public ExcelDefaultableBoolean Bold { get { return this.bold; } set { this.bold = value; } }
		public Color Color { get { return this.color; } set { this.color = value; } }
		public int Height { get { return this.height; } set { this.height = value; } }
		public ExcelDefaultableBoolean Italic { get { return this.italic; } set { this.italic = value; } }
		public string Name { get { return this.name; } set { this.name = value; } }
		public ExcelDefaultableBoolean Strikeout { get { return this.strikeout; } set { this.strikeout = value; } }
		public FontSuperscriptSubscriptStyle SuperscriptSubscriptStyle { get { return this.superscriptSubscriptStyle; } set { this.superscriptSubscriptStyle = value; } }
		public FontUnderlineStyle UnderlineStyle { get { return this.underlineStyle; } set { this.underlineStyle = value; } }
	}

	#endregion // WorkbookFontData

	#region WorkbookFontOwnerAccessor

	/// <summary>
	/// The font of a format proxy: each change goes through the proxy's copy-and-resolve.
	/// </summary>
	internal class WorkbookFontOwnerAccessor : IWorkbookFont
	{
		private WorksheetCellFormatProxy owner;

		internal WorkbookFontOwnerAccessor( WorksheetCellFormatProxy owner )
		{
			this.owner = owner;
		}

		private WorkbookFontData Font
		{
			// Read anew on each call because the owner's element, and so its font, is replaced by
			// every change.
			get { return this.owner.Element.FontInternal; }
		}

		/// <summary>
		/// The order matters. BeforeSet gives the owner a private copy of the format. The font is
		/// changed on its own clone and assigned through FontInternal, which resolves it in the
		/// font cache. Only then does AfterSet resolve the format, whose equality and hash include
		/// the font data. Assigning the font after AfterSet would change a format already in the
		/// cache.
		/// </summary>
		private void Set( Action<WorkbookFontData> change )
		{
			// Without this, the FontInternal assignment below would change the shared cached
			// format.
			this.owner.BeforeSet();
			WorkbookFontData font = (WorkbookFontData)this.owner.Element.FontInternal.CloneInternal();
			change( font );
			this.owner.Element.FontInternal = font;
			this.owner.AfterSet();
		}

		public void SetFontFormatting( IWorkbookFont source )
		{
			this.Set( f => f.SetFontFormatting( source ) );
		}

		/// <summary>
		/// Each setter does nothing when the value is unchanged, which saves a clone-and-resolve
		/// round. For Name, the comparison is by string value.
		/// </summary>
		public ExcelDefaultableBoolean Bold { get { return this.Font.Bold; } set { if ( this.Font.Bold != value ) this.Set( f => f.Bold = value ); } }
		public Color Color { get { return this.Font.Color; } set { if ( this.Font.Color != value ) this.Set( f => f.Color = value ); } }
		public int Height { get { return this.Font.Height; } set { if ( this.Font.Height != value ) this.Set( f => f.Height = value ); } }
		public ExcelDefaultableBoolean Italic { get { return this.Font.Italic; } set { if ( this.Font.Italic != value ) this.Set( f => f.Italic = value ); } }
		public string Name { get { return this.Font.Name; } set { if ( this.Font.Name != value ) this.Set( f => f.Name = value ); } }
		public ExcelDefaultableBoolean Strikeout { get { return this.Font.Strikeout; } set { if ( this.Font.Strikeout != value ) this.Set( f => f.Strikeout = value ); } }
		public FontSuperscriptSubscriptStyle SuperscriptSubscriptStyle { get { return this.Font.SuperscriptSubscriptStyle; } set { if ( this.Font.SuperscriptSubscriptStyle != value ) this.Set( f => f.SuperscriptSubscriptStyle = value ); } }
		public FontUnderlineStyle UnderlineStyle { get { return this.Font.UnderlineStyle; } set { if ( this.Font.UnderlineStyle != value ) this.Set( f => f.UnderlineStyle = value ); } }
	}

	#endregion // WorkbookFontOwnerAccessor

	#region WorksheetCellFormatData

	/// <summary>
	/// A cell format held in the workbook's format cache.
	/// </summary>
	internal class WorksheetCellFormatData : GenericCacheElement, IWorksheetCellFormat
	{
		/// <summary>
		/// Default, -1, Color.Empty and null mean "not set" for each setting; the
		/// ExcelDefaultableBoolean fields start at Default, its first member.
		/// </summary>
		private HorizontalCellAlignment alignment = HorizontalCellAlignment.Default;
		private Color bottomBorderColor = Color.Empty;
		private CellBorderLineStyle bottomBorderStyle = CellBorderLineStyle.Default;
		private FillPatternStyle fillPattern = FillPatternStyle.Default;
		private Color fillPatternBackgroundColor = Color.Empty;
		private Color fillPatternForegroundColor = Color.Empty;
		private WorkbookFontData font;
		private string formatString;
		private int indent = -1;
		private Color leftBorderColor = Color.Empty;
		private CellBorderLineStyle leftBorderStyle = CellBorderLineStyle.Default;
		private ExcelDefaultableBoolean locked;
		private Color rightBorderColor = Color.Empty;
		private CellBorderLineStyle rightBorderStyle = CellBorderLineStyle.Default;
		private int rotation = -1;
		private ExcelDefaultableBoolean shrinkToFit;
		/// <summary>
		/// Takes part in both equality and hash, so a style format and a cell format with identical
		/// settings stay separate cache entries.
		/// </summary>
		private bool style;
		private Color topBorderColor = Color.Empty;
		private CellBorderLineStyle topBorderStyle = CellBorderLineStyle.Default;
		private VerticalCellAlignment verticalAlignment = VerticalCellAlignment.Default;
		private ExcelDefaultableBoolean wrapText;

		internal WorksheetCellFormatData( Workbook workbook )
			: base( workbook )
		{
			// Starts with the workbook's default font instance, so workbook.Fonts must exist
			// before any format data is created.
			this.font = workbook.Fonts.DefaultElement;
		}

		internal override GenericCacheElement CloneInternal()
		{
			// The clone shares the font reference. Font changes replace the reference with a newly
			// resolved font rather than changing the shared one.
			WorksheetCellFormatData clone = (WorksheetCellFormatData)this.MemberwiseClone();
			clone.IndexInFormatCollection = -1;
			return clone;
		}

		internal override bool HasSameData( GenericCacheElement other )
		{
			WorksheetCellFormatData f = other as WorksheetCellFormatData;
			// The font is compared by data through its HasSameData, not by reference, so formats
			// holding equal fonts from different instances still match.
			return f != null &&
				this.alignment == f.alignment &&
				this.bottomBorderColor == f.bottomBorderColor && this.bottomBorderStyle == f.bottomBorderStyle &&
				this.fillPattern == f.fillPattern && this.fillPatternBackgroundColor == f.fillPatternBackgroundColor &&
				this.fillPatternForegroundColor == f.fillPatternForegroundColor &&
				this.font.HasSameData( f.font ) && this.formatString == f.formatString && this.indent == f.indent &&
				this.leftBorderColor == f.leftBorderColor && this.leftBorderStyle == f.leftBorderStyle &&
				this.locked == f.locked && this.rightBorderColor == f.rightBorderColor && this.rightBorderStyle == f.rightBorderStyle &&
				this.rotation == f.rotation && this.shrinkToFit == f.shrinkToFit && this.style == f.style &&
				this.topBorderColor == f.topBorderColor && this.topBorderStyle == f.topBorderStyle &&
				this.verticalAlignment == f.verticalAlignment && this.wrapText == f.wrapText;
		}

		internal override int GetDataHashCode()
		{
			// Hashes a subset: alignment, fill pattern, foreground color, font, format string,
			// bottom border style, vertical alignment and style. Example: Style true adds bit 20
			// (1048576). Formats that differ only in, say, left border share a hash and are
			// separated by HasSameData.
			return (int)this.alignment ^ ( (int)this.fillPattern << 3 ) ^ this.fillPatternForegroundColor.ToArgb() ^
				this.font.GetDataHashCode() ^ ( this.formatString == null ? 0 : this.formatString.GetHashCode() ) ^
				( (int)this.bottomBorderStyle << 6 ) ^ ( (int)this.verticalAlignment << 9 ) ^ ( this.style ? 1 << 20 : 0 );
		}

		public void SetFormatting( IWorksheetCellFormat source )
		{
			// Copies every setting of the interface but not Style, which IWorksheetCellFormat does
			// not expose; this format keeps its own Style.
			if ( source == null )
				throw new ArgumentNullException( "source" );

			this.alignment = source.Alignment;
			this.bottomBorderColor = source.BottomBorderColor;
			this.bottomBorderStyle = source.BottomBorderStyle;
			this.fillPattern = source.FillPattern;
			this.fillPatternBackgroundColor = source.FillPatternBackgroundColor;
			this.fillPatternForegroundColor = source.FillPatternForegroundColor;
			// A new font, rather than source.Font itself, so the source's font object is never
			// stored here. The new font is then resolved through the font cache, and its
			// ColorIndex stays at its starting value.
			WorkbookFontData newFont = new WorkbookFontData( this.Workbook );
			newFont.SetFontFormatting( source.Font );
			this.FontInternal = newFont;
			this.formatString = source.FormatString;
			this.indent = source.Indent;
			this.leftBorderColor = source.LeftBorderColor;
			this.leftBorderStyle = source.LeftBorderStyle;
			this.locked = source.Locked;
			this.rightBorderColor = source.RightBorderColor;
			this.rightBorderStyle = source.RightBorderStyle;
			this.rotation = source.Rotation;
			this.shrinkToFit = source.ShrinkToFit;
			this.topBorderColor = source.TopBorderColor;
			this.topBorderStyle = source.TopBorderStyle;
			this.verticalAlignment = source.VerticalAlignment;
			this.wrapText = source.WrapText;
		}

		internal WorkbookFontData FontInternal
		{
			get { return this.font; }
			// The stored font may be an earlier, equal cached instance instead of value.
			set { this.font = this.Workbook.Fonts.Resolve( value ); }
		}

		/// <summary>
		/// Like the font setters, these change the instance in place. A cached instance should be
		/// changed only as a copy between a proxy's BeforeSet and AfterSet.
		/// </summary>
		public HorizontalCellAlignment Alignment { get { return this.alignment; } set { this.alignment = value; } }
		public Color BottomBorderColor { get { return this.bottomBorderColor; } set { this.bottomBorderColor = value; } }
		public CellBorderLineStyle BottomBorderStyle { get { return this.bottomBorderStyle; } set { this.bottomBorderStyle = value; } }
		public FillPatternStyle FillPattern { get { return this.fillPattern; } set { this.fillPattern = value; } }
		public Color FillPatternBackgroundColor { get { return this.fillPatternBackgroundColor; } set { this.fillPatternBackgroundColor = value; } }
		public Color FillPatternForegroundColor { get { return this.fillPatternForegroundColor; } set { this.fillPatternForegroundColor = value; } }
		/// <summary>
		/// Returns the cached font instance itself, not an accessor, so a setter called through it
		/// changes that shared instance in place.
		/// </summary>
		public IWorkbookFont Font { get { return this.font; } }
		public string FormatString { get { return this.formatString; } set { this.formatString = value; } }
		public int Indent { get { return this.indent; } set { this.indent = value; } }
		public Color LeftBorderColor { get { return this.leftBorderColor; } set { this.leftBorderColor = value; } }
		public CellBorderLineStyle LeftBorderStyle { get { return this.leftBorderStyle; } set { this.leftBorderStyle = value; } }
		public ExcelDefaultableBoolean Locked { get { return this.locked; } set { this.locked = value; } }
		public Color RightBorderColor { get { return this.rightBorderColor; } set { this.rightBorderColor = value; } }
		public CellBorderLineStyle RightBorderStyle { get { return this.rightBorderStyle; } set { this.rightBorderStyle = value; } }
		public int Rotation { get { return this.rotation; } set { this.rotation = value; } }
		public ExcelDefaultableBoolean ShrinkToFit { get { return this.shrinkToFit; } set { this.shrinkToFit = value; } }
		public bool Style { get { return this.style; } set { this.style = value; } }
		public Color TopBorderColor { get { return this.topBorderColor; } set { this.topBorderColor = value; } }
		public CellBorderLineStyle TopBorderStyle { get { return this.topBorderStyle; } set { this.topBorderStyle = value; } }
		public VerticalCellAlignment VerticalAlignment { get { return this.verticalAlignment; } set { this.verticalAlignment = value; } }
		public ExcelDefaultableBoolean WrapText { get { return this.wrapText; } set { this.wrapText = value; } }
	}

	#endregion // WorksheetCellFormatData
}
