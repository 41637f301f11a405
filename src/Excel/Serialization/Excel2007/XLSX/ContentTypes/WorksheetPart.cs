/*
 * Declares the package parts of an XLSX workbook, each pairing a content type and a relationship
 * type with how the part is read and written. Parts derived from XLSXContentTypeBase only name
 * their root element type. Parts derived from XmlContentTypeBase build an XmlDocument in
 * SaveElements, and here most of them write just an empty root element. Parts derived from
 * ContentTypeBase handle the raw stream themselves: VBA bytes are copied into the workbook on load
 * and written back unchanged on save. The theme part writes a fixed Office theme and, on load,
 * replaces the manager's ThemeColors with the colors of the first color scheme it finds.
 */
using System;
using System.IO;
using System.Text;
using System.Xml;

namespace Infragistics.Excel.Serialization.Excel2007.XLSX.ContentTypes
{
	#region WorksheetPart

	/// <summary>The part of one worksheet.</summary>
	internal class WorksheetPart : XLSXContentTypeBase
	{
		/// <summary>
		/// Kept as constants so the values can be used without an instance; the properties below
		/// return them.
		/// </summary>
		public const string ContentTypeValue = ExcelStreamInfo.WorksheetContentType;
		public const string RelationshipTypeValue = "http://schemas.openxmlformats.org/officeDocument/2006/relationships/worksheet";

		public override string ContentType { get { return ContentTypeValue; } }

		public override string RelationshipType { get { return RelationshipTypeValue; } }

		/// <summary>
		/// Names the worksheet element as the root of this part's XML.
		/// </summary>
		public override XLSXElementType RootElementType { get { return XLSXElementType.worksheet; } }
	}

	#endregion // WorksheetPart

	#region CalculationChainPart

	/// <summary>The calculation chain part; its order is rebuilt when formulas are calculated, so it is not read.</summary>
	internal class CalculationChainPart : ContentTypeBase
	{
		public override string ContentType { get { return ExcelStreamInfo.CalculationChainContentType; } }

		public override string RelationshipType { get { return "http://schemas.openxmlformats.org/officeDocument/2006/relationships/calcChain"; } }

		public override object Load( Excel2007WorkbookSerializationManager manager, Stream contentTypeStream )
		{
			// Returns null without touching the stream, so nothing from a calculation chain
			// reaches the workbook; Save below writes no bytes at all.
			return null;
		}

		public override void Save( Excel2007WorkbookSerializationManager manager, Stream contentTypeStream )
		{
		}
	}

	#endregion // CalculationChainPart

	#region CorePropertiesPart

	/// <summary>The core document properties part.</summary>
	internal class CorePropertiesPart : XmlContentTypeBase
	{
		public override string ContentType { get { return ExcelStreamInfo.CorePropertiesContentType; } }

		public override string RelationshipType { get { return "http://schemas.openxmlformats.org/package/2006/relationships/metadata/core-properties"; } }

		public override void SaveElements( Excel2007WorkbookSerializationManager manager, XmlDocument document )
		{
			// Only the cp-prefixed root element is written, so the saved part carries no property
			// values.
			document.AppendChild( document.CreateElement( "cp", "coreProperties", "http://schemas.openxmlformats.org/package/2006/metadata/core-properties" ) );
		}
	}

	#endregion // CorePropertiesPart

	#region DrawingsPart

	/// <summary>A DrawingML part with the shapes of a worksheet.</summary>
	internal class DrawingsPart : XmlContentTypeBase
	{
		public override string ContentType { get { return ExcelStreamInfo.DrawingContentType; } }

		public override string RelationshipType { get { return "http://schemas.openxmlformats.org/officeDocument/2006/relationships/drawing"; } }

		public override void SaveElements( Excel2007WorkbookSerializationManager manager, XmlDocument document )
		{
			// Writes an empty wsDr root under the spreadsheetDrawing namespace; no shape elements
			// are added here.
			document.AppendChild( document.CreateElement( "xdr", "wsDr", "http://schemas.openxmlformats.org/drawingml/2006/spreadsheetDrawing" ) );
		}
	}

	#endregion // DrawingsPart

	#region ExternalWorkbookPart

	/// <summary>An external link part: another workbook formulas refer to.</summary>
	internal class ExternalWorkbookPart : XLSXContentTypeBase
	{
		public override string ContentType { get { return ExcelStreamInfo.ExternalLinkContentType; } }

		public override string RelationshipType { get { return "http://schemas.openxmlformats.org/officeDocument/2006/relationships/externalLink"; } }

		public override XLSXElementType RootElementType { get { return XLSXElementType.externalLink; } }
	}

	#endregion // ExternalWorkbookPart

	#region LegacyDrawingsPart

	/// <summary>The VML part with the comment shapes of a worksheet.</summary>
	internal class LegacyDrawingsPart : XmlContentTypeBase
	{
		/// <summary>
		/// The content type is a literal here, while the other parts take theirs from
		/// ExcelStreamInfo.
		/// </summary>
		public override string ContentType { get { return "application/vnd.openxmlformats-officedocument.vmlDrawing"; } }

		public override string RelationshipType { get { return "http://schemas.openxmlformats.org/officeDocument/2006/relationships/vmlDrawing"; } }

		public override void SaveElements( Excel2007WorkbookSerializationManager manager, XmlDocument document )
		{
			// The root is a plain "xml" element with no namespace and no children.
			document.AppendChild( document.CreateElement( "xml" ) );
		}
	}

	#endregion // LegacyDrawingsPart

	#region VBAProjectPart

	/// <summary>The VBA project of a macro-enabled workbook, kept as bytes.</summary>
	internal class VBAProjectPart : ContentTypeBase
	{
		public override string ContentType { get { return ExcelStreamInfo.VBAProjectContentType; } }

		public override string RelationshipType { get { return "http://schemas.microsoft.com/office/2006/relationships/vbaProject"; } }

		public override object Load( Excel2007WorkbookSerializationManager manager, Stream contentTypeStream )
		{
			// Copying into a MemoryStream reads the part to its end whatever its length; ToArray
			// returns a new array sized to the data, so the array outlives the disposed stream.
			using ( MemoryStream copy = new MemoryStream() )
			{
				contentTypeStream.CopyTo( copy );
				manager.Workbook.VBAData2007 = copy.ToArray();
			}
			return null;
		}

		public override void Save( Excel2007WorkbookSerializationManager manager, Stream contentTypeStream )
		{
			// The "as" cast leaves data null when VBAData2007 is null or not a byte array, and
			// then the part is saved empty.
			byte[] data = manager.Workbook.VBAData2007 as byte[];
			if ( data != null )
				contentTypeStream.Write( data, 0, data.Length );
		}
	}

	#endregion // VBAProjectPart

	#region ThemePart

	/// <summary>
	/// The theme part: the color scheme, fonts and formats that theme colors in styles refer to. A
	/// workbook is written with the standard Office scheme; when read, the scheme's colors are taken.
	/// </summary>
	internal class ThemePart : XmlContentTypeBase
	{
		private const string DrawingMLNamespace = "http://schemas.openxmlformats.org/drawingml/2006/main";

		/// <summary>
		/// Each row holds the scheme element name, the color kind ("sys" or "srgb") and a six-digit
		/// hex RGB value; rows are in the order SaveElements writes them into clrScheme, twelve in
		/// all.
		/// </summary>
		private static readonly string[][] schemeColors = new string[][]
		{
			new string[] { "dk1", "sys", "000000" }, new string[] { "lt1", "sys", "FFFFFF" },
			new string[] { "dk2", "srgb", "1F497D" }, new string[] { "lt2", "srgb", "EEECE1" },
			new string[] { "accent1", "srgb", "4F81BD" }, new string[] { "accent2", "srgb", "C0504D" },
			new string[] { "accent3", "srgb", "9BBB59" }, new string[] { "accent4", "srgb", "8064A2" },
			new string[] { "accent5", "srgb", "4BACC6" }, new string[] { "accent6", "srgb", "F79646" },
			new string[] { "hlink", "srgb", "0000FF" }, new string[] { "folHlink", "srgb", "800080" },
		};

		public override string ContentType { get { return ExcelStreamInfo.ThemeContentType; } }

		public override string RelationshipType { get { return "http://schemas.openxmlformats.org/officeDocument/2006/relationships/theme"; } }

		public override void SaveElements( Excel2007WorkbookSerializationManager manager, XmlDocument document )
		{
			StringBuilder xml = new StringBuilder();
			xml.Append( "<a:theme xmlns:a=\"" ).Append( DrawingMLNamespace ).Append( "\" name=\"Office Theme\"><a:themeElements>" );
			xml.Append( "<a:clrScheme name=\"Office\">" );
			foreach ( string[] color in schemeColors )
			{
				// For "sys" rows, val is derived from the hex: "000000" gives windowText and any
				// other value gives window, with the hex kept in lastClr; for example the lt1 row
				// becomes an lt1 element holding sysClr val="window" lastClr="FFFFFF".
				if ( color[ 1 ] == "sys" )
					xml.AppendFormat( "<a:{0}><a:sysClr val=\"{1}\" lastClr=\"{2}\"/></a:{0}>", color[ 0 ], color[ 2 ] == "000000" ? "windowText" : "window", color[ 2 ] );
				else
					xml.AppendFormat( "<a:{0}><a:srgbClr val=\"{1}\"/></a:{0}>", color[ 0 ], color[ 2 ] );
			}
			xml.Append( "</a:clrScheme>" );
			// The major font is Cambria and the minor font Calibri; the ea and cs typefaces are
			// left empty.
			xml.Append( "<a:fontScheme name=\"Office\"><a:majorFont><a:latin typeface=\"Cambria\"/><a:ea typeface=\"\"/><a:cs typeface=\"\"/></a:majorFont>" );
			xml.Append( "<a:minorFont><a:latin typeface=\"Calibri\"/><a:ea typeface=\"\"/><a:cs typeface=\"\"/></a:minorFont></a:fontScheme>" );
			xml.Append( "<a:fmtScheme name=\"Office\"><a:fillStyleLst>" );
			// Each of the four format lists gets three identical entries; the fill and line
			// entries use the phClr scheme color.
			for ( int i = 0; i < 3; i++ )
				xml.Append( "<a:solidFill><a:schemeClr val=\"phClr\"/></a:solidFill>" );
			xml.Append( "</a:fillStyleLst><a:lnStyleLst>" );
			for ( int i = 0; i < 3; i++ )
				xml.Append( "<a:ln w=\"9525\"><a:solidFill><a:schemeClr val=\"phClr\"/></a:solidFill></a:ln>" );
			xml.Append( "</a:lnStyleLst><a:effectStyleLst>" );
			for ( int i = 0; i < 3; i++ )
				xml.Append( "<a:effectStyle><a:effectLst/></a:effectStyle>" );
			xml.Append( "</a:effectStyleLst><a:bgFillStyleLst>" );
			for ( int i = 0; i < 3; i++ )
				xml.Append( "<a:solidFill><a:schemeClr val=\"phClr\"/></a:solidFill>" );
			xml.Append( "</a:bgFillStyleLst></a:fmtScheme></a:themeElements></a:theme>" );

			// The a prefix is declared on the root in the string itself, so after LoadXml every
			// element belongs to the DrawingML namespace.
			document.LoadXml( xml.ToString() );
		}

		public override object Load( Excel2007WorkbookSerializationManager manager, Stream contentTypeStream )
		{
			XmlDocument document = new XmlDocument();
			document.Load( contentTypeStream );

			// Matches by local name and namespace anywhere in the document, and only the first
			// scheme found is used; with none, the method returns before clearing, so ThemeColors
			// keeps its earlier contents.
			XmlNodeList schemes = document.GetElementsByTagName( "clrScheme", DrawingMLNamespace );
			if ( schemes.Count == 0 )
				return null;

			// Clearing first makes the loaded colors replace any earlier ones; they are added in
			// the order the scheme's children appear.
			manager.ThemeColors.Clear();
			foreach ( XmlNode node in schemes[ 0 ].ChildNodes )
			{
				XmlElement color = node as XmlElement;
				// Nodes that are not elements, or whose first child is not an element, are
				// skipped, as are values that do not parse as hex; each skipped entry shifts the
				// later colors down one index.
				XmlElement value = color == null ? null : color.FirstChild as XmlElement;
				if ( value == null )
					continue;

				// sysClr entries keep their RGB in lastClr, the others in val. For "4F81BD" the
				// parse gives 0x4F81BD, whose top byte is zero, so Color.FromArgb(int) yields
				// alpha 0 and the outer FromArgb(255, …) makes it opaque.
				string hex = value.LocalName == "sysClr" ? value.GetAttribute( "lastClr" ) : value.GetAttribute( "val" );
				int rgb;
				if ( int.TryParse( hex, System.Globalization.NumberStyles.HexNumber, System.Globalization.CultureInfo.InvariantCulture, out rgb ) )
					manager.ThemeColors.Add( System.Drawing.Color.FromArgb( 255, System.Drawing.Color.FromArgb( rgb ) ) );
			}
			// The loaded colors are returned through manager.ThemeColors, not as the result.
			return null;
		}
	}

	#endregion // ThemePart
}
