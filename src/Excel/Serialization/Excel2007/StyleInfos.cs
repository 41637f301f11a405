/*
 * Holds the style, color, drawing, image and package helpers used to read and write Excel 2007
 * parts. Element handlers find the object they fill on manager.ContextStack by its type. A border
 * side sets the style of one side of the current BorderInfo and pushes that side's ColorInfo, so a
 * color element read next fills it. Extent and offset elements write into the current
 * ChildDataItem, and theme color elements append to manager.ThemeColors in document order. Image
 * parts decode a whole part into an ImageHolder, and on save write the Image found on the context
 * stack in the part's format.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Xml;
using Infragistics.Excel.Serialization.Excel2007.XLSX;
using DataType = Infragistics.Excel.Serialization.Excel2007.Excel2007WorkbookSerializationManagerBase.DataType;

namespace Infragistics.Excel.Serialization.Excel2007
{
	#region BorderInfo

	/// <summary>An entry of the borders table of the styles part.</summary>
	internal class BorderInfo
	{
		/// <summary>
		/// Side fields stay null until a getter first creates an empty BorderStyleInfo.
		/// </summary>
		private BorderStyleInfo left;
		private BorderStyleInfo right;
		private BorderStyleInfo top;
		private BorderStyleInfo bottom;
		private BorderStyleInfo diagonal;
		private BorderStyleInfo vertical;
		private BorderStyleInfo horizontal;

		public bool DiagonalDown { get; set; }
		public bool DiagonalUp { get; set; }
		/// <summary>
		/// Outline starts as true, unlike the two diagonal flags.
		/// </summary>
		public bool Outline { get; set; } = true;

		public BorderStyleInfo Left { get { return this.left ?? ( this.left = new BorderStyleInfo() ); } set { this.left = value; } }
		public BorderStyleInfo Right { get { return this.right ?? ( this.right = new BorderStyleInfo() ); } set { this.right = value; } }
		public BorderStyleInfo Top { get { return this.top ?? ( this.top = new BorderStyleInfo() ); } set { this.top = value; } }
		public BorderStyleInfo Bottom { get { return this.bottom ?? ( this.bottom = new BorderStyleInfo() ); } set { this.bottom = value; } }
		public BorderStyleInfo Diagonal { get { return this.diagonal ?? ( this.diagonal = new BorderStyleInfo() ); } set { this.diagonal = value; } }
		public BorderStyleInfo Vertical { get { return this.vertical ?? ( this.vertical = new BorderStyleInfo() ); } set { this.vertical = value; } }
		public BorderStyleInfo Horizontal { get { return this.horizontal ?? ( this.horizontal = new BorderStyleInfo() ); } set { this.horizontal = value; } }

		/// <summary>
		/// Compares the fields rather than the properties, so no empty sides are created. Only the
		/// flags and the left, right, top, bottom and diagonal sides are compared.
		/// </summary>
		internal static bool HasSameData( BorderInfo x, BorderInfo y )
		{
			if ( object.ReferenceEquals( x, y ) )
				return true;
			if ( x == null || y == null )
				return false;

			return x.DiagonalDown == y.DiagonalDown && x.DiagonalUp == y.DiagonalUp && x.Outline == y.Outline &&
				BorderStyleInfo.HasSameData( x.left, y.left ) && BorderStyleInfo.HasSameData( x.right, y.right ) &&
				BorderStyleInfo.HasSameData( x.top, y.top ) && BorderStyleInfo.HasSameData( x.bottom, y.bottom ) &&
				BorderStyleInfo.HasSameData( x.diagonal, y.diagonal );
		}
	}

	#endregion // BorderInfo

	#region AlignmentInfo

	/// <summary>The alignment settings of a format in the styles part.</summary>
	internal class AlignmentInfo
	{
		public HorizontalCellAlignment Horizontal { get; set; } = HorizontalCellAlignment.Default;
		public VerticalCellAlignment Vertical { get; set; } = VerticalCellAlignment.Default;
		public int Indent { get; set; } = -1;
		public int TextRotation { get; set; } = -1;
		public ExcelDefaultableBoolean WrapText { get; set; }
		public ExcelDefaultableBoolean ShrinkToFit { get; set; }
	}

	#endregion // AlignmentInfo

	#region GradientFillInfo

	/// <summary>A gradient fill of the styles part.</summary>
	internal class GradientFillInfo
	{
		public double Degree { get; set; }
		public string Type { get; set; }

		internal static bool HasSameData( GradientFillInfo x, GradientFillInfo y )
		{
			if ( object.ReferenceEquals( x, y ) )
				return true;
			if ( x == null || y == null )
				return false;

			// Degree is compared as an exact double, and Type with ordinal string equality.
			return x.Degree == y.Degree && x.Type == y.Type;
		}
	}

	#endregion // GradientFillInfo

	#region BorderSideElementBase

	/// <summary>
	/// A side of a border element (left, top ...): the line style attribute and a color child.
	/// </summary>
	internal abstract class BorderSideElementBase : XLSXElementBase
	{
		/// <summary>
		/// Each subclass picks which side of the BorderInfo it reads and writes.
		/// </summary>
		protected abstract BorderStyleInfo GetBorderStyleInfo( BorderInfo borderInfo );

		protected override void Load( Excel2007WorkbookSerializationManager manager, XmlElement element, string value )
		{
			// If no BorderInfo is on the context stack, the element is ignored.
			BorderInfo borderInfo = manager.ContextStack[ typeof( BorderInfo ) ] as BorderInfo;
			if ( borderInfo == null )
				return;

			BorderStyleInfo side = this.GetBorderStyleInfo( borderInfo );
			string style = element.GetAttribute( "style" );
			side.BorderStyle = BorderSideElementBase.ParseStyle( style );
			// The side's color is pushed for the nested color element to fill.
			manager.ContextStack.Push( side.ColorInfo );
		}

		protected override void Save( Excel2007WorkbookSerializationManager manager, XmlElement element, ref string value )
		{
			BorderInfo borderInfo = manager.ContextStack[ typeof( BorderInfo ) ] as BorderInfo;
			if ( borderInfo == null )
				return;

			BorderStyleInfo side = this.GetBorderStyleInfo( borderInfo );
			// Default and None sides get no style attribute.
			if ( side.BorderStyle == CellBorderLineStyle.Default || side.BorderStyle == CellBorderLineStyle.None )
				return;

			XmlElementBase.AddAttribute( element, "style", BorderSideElementBase.FormatStyle( side.BorderStyle ) );
		}

		/// <summary>
		/// A null, empty or unknown name maps to Default; only "none" maps to None.
		/// </summary>
		internal static CellBorderLineStyle ParseStyle( string style )
		{
			if ( String.IsNullOrEmpty( style ) )
				return CellBorderLineStyle.Default;

			switch ( style )
			{
				case "none": return CellBorderLineStyle.None;
				case "thin": return CellBorderLineStyle.Thin;
				case "medium": return CellBorderLineStyle.Medium;
				case "dashed": return CellBorderLineStyle.Dashed;
				case "dotted": return CellBorderLineStyle.Dotted;
				case "thick": return CellBorderLineStyle.Thick;
				case "double": return CellBorderLineStyle.Double;
				case "hair": return CellBorderLineStyle.Hair;
				case "mediumDashed": return CellBorderLineStyle.MediumDashed;
				case "dashDot": return CellBorderLineStyle.DashDot;
				case "mediumDashDot": return CellBorderLineStyle.MediumDashDot;
				case "dashDotDot": return CellBorderLineStyle.DashDotDot;
				case "mediumDashDotDot": return CellBorderLineStyle.MediumDashDotDot;
				case "slantDashDot": return CellBorderLineStyle.SlantedDashDot;
				default: return CellBorderLineStyle.Default;
			}
		}

		/// <summary>
		/// Default, None and any other value all give "none". A Default side therefore comes back
		/// as None if "none" is read.
		/// </summary>
		internal static string FormatStyle( CellBorderLineStyle style )
		{
			switch ( style )
			{
				case CellBorderLineStyle.Thin: return "thin";
				case CellBorderLineStyle.Medium: return "medium";
				case CellBorderLineStyle.Dashed: return "dashed";
				case CellBorderLineStyle.Dotted: return "dotted";
				case CellBorderLineStyle.Thick: return "thick";
				case CellBorderLineStyle.Double: return "double";
				case CellBorderLineStyle.Hair: return "hair";
				case CellBorderLineStyle.MediumDashed: return "mediumDashed";
				case CellBorderLineStyle.DashDot: return "dashDot";
				case CellBorderLineStyle.MediumDashDot: return "mediumDashDot";
				case CellBorderLineStyle.DashDotDot: return "dashDotDot";
				case CellBorderLineStyle.MediumDashDotDot: return "mediumDashDotDot";
				case CellBorderLineStyle.SlantedDashDot: return "slantDashDot";
				default: return "none";
			}
		}
	}

	#endregion // BorderSideElementBase

	#region ColorElement

	/// <summary>
	/// A color element (color, fgColor, bgColor): rgb, indexed, theme, tint and auto attributes.
	/// </summary>
	internal class ColorElement : XLSXElementBase
	{
		public const string LocalName = "color";
		public const string QualifiedName = "http://schemas.openxmlformats.org/spreadsheetml/2006/main/" + LocalName;

		public override XLSXElementType Type { get { return XLSXElementType.color; } }

		protected override void Save( Excel2007WorkbookSerializationManager manager, XmlElement element, ref string value )
		{
			ColorInfo info = manager.ContextStack[ typeof( ColorInfo ) ] as ColorInfo;
			// If no ColorInfo is found, or it has no indexed, theme or rgb value, the element is
			// removed from its parent and nothing is written.
			if ( info == null || ( info.Indexed.HasValue == false && info.Theme.HasValue == false && info.RGB.IsEmpty ) )
			{
				element.ParentNode.RemoveChild( element );
				return;
			}

			this.SaveColorElement( info, manager, element, ref value );
		}

		protected override void Load( Excel2007WorkbookSerializationManager manager, XmlElement element, string value )
		{
			ColorInfo info = manager.ContextStack[ typeof( ColorInfo ) ] as ColorInfo;
			if ( info == null )
				return;

			string rgb = element.GetAttribute( "rgb" );
			// Only an 8 digit ARGB value is read, with alpha in the high byte; e.g. "FF0000FF"
			// parses as a negative int that FromArgb accepts. Other lengths are ignored.
			if ( rgb.Length == 8 )
				info.RGB = Color.FromArgb( int.Parse( rgb, NumberStyles.HexNumber, CultureInfo.InvariantCulture ) );

			string indexed = element.GetAttribute( "indexed" );
			if ( indexed.Length > 0 )
				info.Indexed = (uint)XmlElementBase.GetValue( indexed, DataType.UInt, 0u );

			string theme = element.GetAttribute( "theme" );
			if ( theme.Length > 0 )
				info.Theme = (uint)XmlElementBase.GetValue( theme, DataType.UInt, 0u );

			string tint = element.GetAttribute( "tint" );
			if ( tint.Length > 0 )
				info.Tint = (double)XmlElementBase.GetValue( tint, DataType.Double, 0.0 );

			// Only the exact string "1" sets Auto.
			if ( element.GetAttribute( "auto" ) == "1" )
				info.Auto = ExcelDefaultableBoolean.True;
		}

		protected void SaveColorElement( ColorInfo info, Excel2007WorkbookSerializationManager manager, XmlElement element, ref string value )
		{
			if ( info == null )
				return;

			// Only one source is written, in this order: auto, indexed, theme, rgb. For example, a
			// color with both indexed 64 and theme 1 writes only indexed="64".
			if ( info.Auto == ExcelDefaultableBoolean.True )
				XmlElementBase.AddAttribute( element, "auto", "1" );
			else if ( info.Indexed.HasValue )
				XmlElementBase.AddAttribute( element, "indexed", XmlElementBase.GetXmlString( info.Indexed.Value, DataType.UInt ) );
			else if ( info.Theme.HasValue )
				XmlElementBase.AddAttribute( element, "theme", XmlElementBase.GetXmlString( info.Theme.Value, DataType.UInt ) );
			else
				XmlElementBase.AddAttribute( element, "rgb", info.RGB.ToArgb().ToString( "X8", CultureInfo.InvariantCulture ) );

			// Tint is written only when it is nonzero.
			if ( info.Tint != 0 )
				XmlElementBase.AddAttribute( element, "tint", XmlElementBase.GetXmlString( info.Tint, DataType.Double ) );
		}
	}

	#endregion // ColorElement

	#region ThemedColorElementBase

	/// <summary>
	/// A color of the theme's color scheme (lt1, hlink ...): its srgbClr or sysClr child holds the color.
	/// </summary>
	internal abstract class ThemedColorElementBase : XmlElementBase
	{
		protected override void Load( Excel2007WorkbookSerializationManager manager, XmlElement element, string value )
		{
			// Each child element is read. sysClr keeps its color in lastClr; the others keep it in
			// val.
			foreach ( XmlNode node in element.ChildNodes )
			{
				XmlElement child = node as XmlElement;
				if ( child == null )
					continue;

				string hex = child.LocalName == "sysClr" ? child.GetAttribute( "lastClr" ) : child.GetAttribute( "val" );
				int rgb;
				// The hex value has no alpha, so alpha is forced to 255; e.g. "1F497D" becomes
				// opaque 0x1F497D. Children that fail to parse add no entry.
				if ( int.TryParse( hex, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out rgb ) )
					manager.ThemeColors.Add( Color.FromArgb( 255, Color.FromArgb( rgb ) ) );
			}
		}

		/// <summary>
		/// Theme colors are not written by this element.
		/// </summary>
		protected override void Save( Excel2007WorkbookSerializationManager manager, XmlElement element, ref string value )
		{
		}
	}

	#endregion // ThemedColorElementBase

	#region ExtentElementBase / OffsetElementBase

	/// <summary>A DrawingML extent (cx, cy in EMUs).</summary>
	internal abstract class ExtentElementBase : XmlElementBase
	{
		protected override void Load( Excel2007WorkbookSerializationManager manager, XmlElement element, string value )
		{
			ChildDataItem item = manager.ContextStack[ typeof( ChildDataItem ) ] as ChildDataItem;
			if ( item == null )
				return;

			long cx = (long)XmlElementBase.GetValue( element.GetAttribute( "cx" ), DataType.Long, 0L );
			long cy = (long)XmlElementBase.GetValue( element.GetAttribute( "cy" ), DataType.Long, 0L );
			// Each EMU value is divided by 635 with truncation; e.g. cx 952500 gives 1500.
			item.Data = new Size( (int)( cx / 635 ), (int)( cy / 635 ) );
		}
	}

	/// <summary>A DrawingML offset (x, y in EMUs).</summary>
	internal abstract class OffsetElementBase : XmlElementBase
	{
		protected override void Load( Excel2007WorkbookSerializationManager manager, XmlElement element, string value )
		{
			ChildDataItem item = manager.ContextStack[ typeof( ChildDataItem ) ] as ChildDataItem;
			if ( item == null )
				return;

			long x = (long)XmlElementBase.GetValue( element.GetAttribute( "x" ), DataType.Long, 0L );
			long y = (long)XmlElementBase.GetValue( element.GetAttribute( "y" ), DataType.Long, 0L );
			// Same division as the extent; e.g. x 1270 gives 2.
			item.Data = new Point( (int)( x / 635 ), (int)( y / 635 ) );
		}
	}

	#endregion // ExtentElementBase / OffsetElementBase

	#region ImageBasePart

	/// <summary>
	/// An image part: the image is read as a whole and written in the part's format.
	/// </summary>
	internal abstract class ImageBasePart : ContentTypeBase
	{
		protected abstract ImageFormat Format { get; }

		public override string RelationshipType
		{
			get { return "http://schemas.openxmlformats.org/officeDocument/2006/relationships/image"; }
		}

		public override object Load( Excel2007WorkbookSerializationManager manager, Stream contentTypeStream )
		{
			using ( MemoryStream copy = new MemoryStream() )
			{
				// The copy gives Image.FromStream a seekable stream at position 0. The new Bitmap
				// copies the pixels, so the result outlives the memory stream that using disposes.
				contentTypeStream.CopyTo( copy );
				copy.Position = 0;
				// The format name is "png" for PNG parts; otherwise it is the lowercase
				// ImageFormat name, e.g. "gif" or "tiff".
				return new ImageHolder( new Bitmap( Image.FromStream( copy ) ), this.ContentType == "image/png" ? "png" : this.Format.ToString().ToLowerInvariant() );
			}
		}

		public override void Save( Excel2007WorkbookSerializationManager manager, Stream contentTypeStream )
		{
			// Nothing is written unless an Image is on the context stack.
			Image image = manager.ContextStack[ typeof( Image ) ] as Image;
			if ( image != null )
				image.Save( contentTypeStream, this.Format );
		}
	}

	internal class GifImagePart : ImageBasePart
	{
		public override string ContentType { get { return "image/gif"; } }
		protected override ImageFormat Format { get { return ImageFormat.Gif; } }
	}

	internal class PngImagePart : ImageBasePart
	{
		public override string ContentType { get { return "image/png"; } }
		protected override ImageFormat Format { get { return ImageFormat.Png; } }
	}

	internal class TiffImagePart : ImageBasePart
	{
		public override string ContentType { get { return "image/tiff"; } }
		protected override ImageFormat Format { get { return ImageFormat.Tiff; } }
	}

	#endregion // ImageBasePart
}

namespace Infragistics.Excel.Serialization.Excel2007
{
	using System.Collections.Generic;
	using System.Text;

	#region ImageHolder

	/// <summary>An image read from an image part, with the format it was stored in.</summary>
	internal class ImageHolder
	{
		/// <summary>
		/// Pairs a decoded image with the format name that ImageBasePart.Load chose for it.
		/// </summary>
		internal ImageHolder( Image image, string preferredFormat )
		{
			this.Image = image;
			this.PreferredFormat = preferredFormat;
		}

		internal Image Image { get; private set; }

		internal string PreferredFormat { get; private set; }
	}

	#endregion // ImageHolder

	#region WorksheetShapesHolder

	/// <summary>The shapes read from a drawing part, until the worksheet that uses the part takes them.</summary>
	internal class WorksheetShapesHolder
	{
		/// <summary>
		/// Filled while the drawing part is read; the list is handed out by reference.
		/// </summary>
		private List<WorksheetShape> shapes = new List<WorksheetShape>();

		internal List<WorksheetShape> Shapes
		{
			get { return this.shapes; }
		}
	}

	#endregion // WorksheetShapesHolder

	#region WorksheetCellCommentData

	/// <summary>A comment of the comments part with the cell it belongs to.</summary>
	internal class WorksheetCellCommentData
	{
		internal WorksheetCellCommentData( WorksheetCellComment comment )
		{
			this.Comment = comment;
		}

		internal WorksheetCellComment Comment { get; private set; }
	}

	#endregion // WorksheetCellCommentData

	#region LegacyShapeData

	/// <summary>The VML data of a comment shape: anchor, row, column, visibility.</summary>
	internal class LegacyShapeData
	{
		/// <summary>
		/// Holds eight zeros until InitializeAnchorData replaces the array.
		/// </summary>
		private int[] anchorData = new int[ 8 ];

		internal int[] AnchorData { get { return this.anchorData; } }
		internal bool ColHidden { get; set; }
		internal int ColumnIndex { get; set; }
		internal bool RowHidden { get; set; }
		internal int RowIndex { get; set; }
		internal int ShapeId { get; set; }
		internal bool Visible { get; set; }

		/// <summary>
		/// Places the note next to its cell: left column, offset, top row, offset, right column,
		/// offset, bottom row, offset.
		/// </summary>
		internal void InitializeAnchorData( WorksheetCellComment comment )
		{
			WorksheetCell cell = comment.Cell;
			int column = cell == null ? 0 : cell.ColumnIndex;
			int row = cell == null ? 0 : cell.RowIndex;
			// For a cell at column 2, row 5 this gives {3,15,4,10,5,15,8,4}. For row 0 the top row
			// clamps to 0, and a null cell counts as column 0, row 0.
			this.anchorData = new int[] { column + 1, 15, Math.Max( 0, row - 1 ), 10, column + 3, 15, row + 3, 4 };
		}
	}

	#endregion // LegacyShapeData

	#region DocumentProperties

	/// <summary>The document properties of the core and app property parts.</summary>
	internal class DocumentProperties
	{
		internal string Author { get; set; }
		internal string Keywords { get; set; }
		internal string Manager { get; set; }
	}

	#endregion // DocumentProperties

	#region PackageUtilities

	/// <summary>Value formats of the package parts.</summary>
	internal static class PackageUtilities
	{
		/// <summary>Gets a date in the W3C date and time format (UTC), as core properties store dates.</summary>
		internal static string DateTimeToW3CDTFValue( DateTime value )
		{
			// Converts to UTC before formatting, and uses the invariant culture so digits and
			// separators do not vary with the thread culture.
			return value.ToUniversalTime().ToString( "yyyy-MM-dd'T'HH:mm:ss'Z'", CultureInfo.InvariantCulture );
		}
	}

	#endregion // PackageUtilities
}
