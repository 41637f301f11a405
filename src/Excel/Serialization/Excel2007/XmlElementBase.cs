/*
 * Provides the base for element handlers that read and write one XML element kind of an Open XML
 * part, together with the helpers they share. Handlers are found by a qualified name made of the
 * namespace, '/', and the local name, through a lazily built table filled by reflection over the
 * assembly. XmlContentTypeBase builds a part's document, lets the manager walk it from the root
 * element, and writes it as UTF-8; on load it parses the stream and hands the root to the manager.
 * XLSXElementBase takes its element name from the XLSXElementType member name.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Xml;
using DataType = Infragistics.Excel.Serialization.Excel2007.Excel2007WorkbookSerializationManagerBase.DataType;

namespace Infragistics.Excel.Serialization.Excel2007
{
	#region XmlElementBase

	/// <summary>
	/// Writes and reads one kind of XML element of an Open XML part. One instance per element name
	/// serves every element of that name; qualified names are the namespace, '/', and the local name.
	/// </summary>
	internal abstract class XmlElementBase : Excel2007WorkbookSerializationManagerBase
	{
		/// <summary>
		/// Maps a qualified element name to the single handler instance used for all elements of
		/// that name. It stays null until the first lookup.
		/// </summary>
		private static Dictionary<string, XmlElementBase> handlers;

		/// <summary>Gets the qualified name of the element this class handles.</summary>
		public abstract string ElementName { get; }

		protected abstract void Load( Excel2007WorkbookSerializationManager manager, XmlElement element, string value );

		protected abstract void Save( Excel2007WorkbookSerializationManager manager, XmlElement element, ref string value );

		protected virtual void OnAfterLoadChildElements( Excel2007WorkbookSerializationManager manager, ElementDataCache elementCache )
		{
		}

		/// <summary>
		/// LoadElement, SaveElement and AfterLoadChildElements give callers outside the hierarchy
		/// access to the protected overrides.
		/// </summary>
		internal void LoadElement( Excel2007WorkbookSerializationManager manager, XmlElement element, string value )
		{
			this.Load( manager, element, value );
		}

		internal void SaveElement( Excel2007WorkbookSerializationManager manager, XmlElement element, ref string value )
		{
			this.Save( manager, element, ref value );
		}

		internal void AfterLoadChildElements( Excel2007WorkbookSerializationManager manager, ElementDataCache elementCache )
		{
			this.OnAfterLoadChildElements( manager, elementCache );
		}

		#region Static Methods

		/// <summary>
		/// The first call builds the table by creating one instance of each concrete XmlElementBase
		/// type that has a parameterless constructor. Types whose ElementName throws
		/// NotSupportedException or is null are left out. When two types report the same name, the
		/// first one found is kept. An unknown name returns null.
		/// </summary>
		internal static XmlElementBase GetElementHandler( string qualifiedName )
		{
			if ( handlers == null )
			{
				Dictionary<string, XmlElementBase> table = new Dictionary<string, XmlElementBase>();
				foreach ( Type type in typeof( XmlElementBase ).Assembly.GetTypes() )
				{
					if ( type.IsAbstract || typeof( XmlElementBase ).IsAssignableFrom( type ) == false || type.GetConstructor( Type.EmptyTypes ) == null )
						continue;

					// Base classes of several elements have no name of their own and are skipped.
					XmlElementBase handler = (XmlElementBase)Activator.CreateInstance( type );
					string name;
					try
					{
						name = handler.ElementName;
					}
					catch ( NotSupportedException )
					{
						continue;
					}

					if ( name != null && table.ContainsKey( name ) == false )
						table.Add( name, handler );
				}
				handlers = table;
			}

			XmlElementBase result;
			handlers.TryGetValue( qualifiedName, out result );
			return result;
		}

		/// <summary>
		/// Splits at the last '/' because namespace URIs contain slashes themselves. For example,
		/// ".../spreadsheetml/2006/main/row" gives the namespace ".../spreadsheetml/2006/main" and
		/// the local name "row". A name with no '/' has an empty namespace.
		/// </summary>
		private static void SplitQualifiedName( string qualifiedName, out string namespaceUri, out string localName )
		{
			int index = qualifiedName.LastIndexOf( '/' );
			if ( index < 0 )
			{
				namespaceUri = string.Empty;
				localName = qualifiedName;
			}
			else
			{
				namespaceUri = qualifiedName.Substring( 0, index );
				localName = qualifiedName.Substring( index + 1 );
			}
		}

		internal static string GetQualifiedName( XmlElement element )
		{
			return element.NamespaceURI + "/" + element.LocalName;
		}

		/// <summary>
		/// Attributes without a namespace keep just their local name, which matches the plain names
		/// that AddAttribute writes.
		/// </summary>
		internal static string GetQualifiedAttributeName( XmlAttribute attribute )
		{
			if ( String.IsNullOrEmpty( attribute.NamespaceURI ) )
				return attribute.LocalName;

			return attribute.NamespaceURI + "/" + attribute.LocalName;
		}

		/// <summary>Adds a child element, to be written by the element class of its name.</summary>
		internal static XmlElement AddElement( XmlNode parent, string qualifiedName )
		{
			string namespaceUri;
			string localName;
			SplitQualifiedName( qualifiedName, out namespaceUri, out localName );

			XmlDocument document = parent as XmlDocument ?? parent.OwnerDocument;
			string prefix = parent is XmlElement ? ( (XmlElement)parent ).GetPrefixOfNamespace( namespaceUri ) : string.Empty;
			XmlElement element = document.CreateElement( prefix, localName, namespaceUri );
			parent.AppendChild( element );
			return element;
		}

		internal static void AddElements( XmlNode parent, string qualifiedName, int count )
		{
			for ( int i = 0; i < count; i++ )
				AddElement( parent, qualifiedName );
		}

		/// <summary>
		/// A null value writes nothing, which lets callers pass optional values straight through.
		/// </summary>
		internal static void AddAttribute( XmlElement element, string qualifiedName, string value )
		{
			if ( value == null )
				return;

			string namespaceUri;
			string localName;
			SplitQualifiedName( qualifiedName, out namespaceUri, out localName );

			if ( namespaceUri.Length == 0 )
			{
				element.SetAttribute( localName, value );
				return;
			}

			// The xml namespace always uses the reserved "xml" prefix.
			if ( namespaceUri == "http://www.w3.org/XML/1998/namespace" )
			{
				XmlAttribute xmlAttribute = element.OwnerDocument.CreateAttribute( "xml", localName, namespaceUri );
				xmlAttribute.Value = value;
				element.Attributes.Append( xmlAttribute );
				return;
			}

			string prefix = element.GetPrefixOfNamespace( namespaceUri );
			// Uses the prefix already declared for the namespace. If none is in scope, it makes
			// one from "x" and the namespace's hash, so the same namespace always gets the same
			// prefix within a run.
			XmlAttribute attribute = element.OwnerDocument.CreateAttribute( String.IsNullOrEmpty( prefix ) ? "x" + ( (uint)namespaceUri.GetHashCode() % 1000 ) : prefix, localName, namespaceUri );
			attribute.Value = value;
			element.Attributes.Append( attribute );
		}

		internal static void AddNamespaceDeclaration( XmlElement element, string prefix, string namespaceUri )
		{
			element.SetAttribute( "xmlns:" + prefix, namespaceUri );
		}

		/// <summary>
		/// A missing attribute returns the default as is. Otherwise the text is converted to the
		/// given data type by GetValue.
		/// </summary>
		internal static object GetAttributeValue( XmlAttribute attribute, DataType dataType, object defaultValue )
		{
			if ( attribute == null )
				return defaultValue;

			return GetValue( attribute.Value, dataType, defaultValue );
		}

		#endregion // Static Methods
	}

	#endregion // XmlElementBase

	#region XmlContentTypeBase

	/// <summary>
	/// A part that is an XML document written and read element by element.
	/// </summary>
	internal abstract class XmlContentTypeBase : ContentTypeBase
	{
		/// <summary>Creates the root element of the part.</summary>
		public abstract void SaveElements( Excel2007WorkbookSerializationManager manager, XmlDocument document );

		/// <summary>
		/// SaveElements only creates the root element. The manager's SaveElement then fills it in,
		/// and the document is written as UTF-8 without a byte-order mark.
		/// </summary>
		public override void Save( Excel2007WorkbookSerializationManager manager, Stream contentTypeStream )
		{
			XmlDocument document = new XmlDocument();
			document.AppendChild( document.CreateXmlDeclaration( "1.0", "UTF-8", "yes" ) );
			this.SaveElements( manager, document );

			if ( document.DocumentElement != null )
				manager.SaveElement( document.DocumentElement );

			XmlWriterSettings settings = new XmlWriterSettings();
			settings.Encoding = new UTF8Encoding( false );
			using ( XmlWriter writer = XmlWriter.Create( contentTypeStream, settings ) )
				document.Save( writer );
		}

		public override object Load( Excel2007WorkbookSerializationManager manager, Stream contentTypeStream )
		{
			XmlDocument document = new XmlDocument();
			// Keeps whitespace text nodes, so values with leading or trailing spaces survive.
			// GetElements skips those nodes when walking children.
			document.PreserveWhitespace = true;
			document.Load( contentTypeStream );

			if ( document.DocumentElement != null )
				manager.LoadElement( document.DocumentElement );

			// Returns null; loading puts its results into the workbook through the manager.
			return null;
		}
	}

	#endregion // XmlContentTypeBase

	#region ExcelStreamInfo

	/// <summary>The content types of the parts of an Excel 2007 package.</summary>
	internal static class ExcelStreamInfo
	{
		internal const string CalculationChainContentType = "application/vnd.openxmlformats-officedocument.spreadsheetml.calcChain+xml";
		internal const string CommentContentType = "application/vnd.openxmlformats-officedocument.spreadsheetml.comments+xml";
		internal const string CorePropertiesContentType = "application/vnd.openxmlformats-package.core-properties+xml";
		internal const string CustomPropertiesContentType = "application/vnd.openxmlformats-officedocument.custom-properties+xml";
		internal const string DrawingContentType = "application/vnd.openxmlformats-officedocument.drawing+xml";
		internal const string ExtendedPropertiesContentType = "application/vnd.openxmlformats-officedocument.extended-properties+xml";
		internal const string ExternalLinkContentType = "application/vnd.openxmlformats-officedocument.spreadsheetml.externalLink+xml";
		internal const string MacroEnabledWorkbookContentType = "application/vnd.ms-excel.sheet.macroEnabled.main+xml";
		internal const string PrinterSettingsContentType = "application/vnd.openxmlformats-officedocument.spreadsheetml.printerSettings";
		internal const string SharedStringsContentType = "application/vnd.openxmlformats-officedocument.spreadsheetml.sharedStrings+xml";
		internal const string ThemeContentType = "application/vnd.openxmlformats-officedocument.theme+xml";
		internal const string VBAProjectContentType = "application/vnd.ms-office.vbaProject";
		internal const string WorkbookContentType = "application/vnd.openxmlformats-officedocument.spreadsheetml.sheet.main+xml";
		internal const string WorkbookStylesContentType = "application/vnd.openxmlformats-officedocument.spreadsheetml.styles+xml";
		internal const string WorksheetContentType = "application/vnd.openxmlformats-officedocument.spreadsheetml.worksheet+xml";
	}

	#endregion // ExcelStreamInfo
}

namespace Infragistics.Excel.Serialization.Excel2007.XLSX
{
	using System.Xml;

	#region XLSXElementBase

	/// <summary>
	/// An element of the SpreadsheetML namespace, named by its <see cref="XLSXElementType"/>.
	/// </summary>
	internal abstract class XLSXElementBase : XmlElementBase
	{
		public abstract XLSXElementType Type { get; }

		public override string ElementName
		{
			// Built from the enum member name, so this string must equal what GetQualifiedName
			// makes from a file's element for the handler lookup to find this handler.
			get { return Excel2007WorkbookSerializationManager.XLSXNamespaceURI + Excel2007WorkbookSerializationManager.NamespaceSeperator + this.Type.ToString(); }
		}

		internal static IEnumerable<XmlElement> GetElements( XmlElement element )
		{
			// Yields only element nodes, skipping text, whitespace and comments.
			foreach ( XmlNode node in element.ChildNodes )
			{
				if ( node is XmlElement )
					yield return (XmlElement)node;
			}
		}

		internal static IEnumerable<XmlAttribute> GetAttributes( XmlElement element )
		{
			foreach ( XmlAttribute attribute in element.Attributes )
				yield return attribute;
		}
	}

	#endregion // XLSXElementBase

	#region XLSXElementType

	/// <summary>The local names of the SpreadsheetML elements.</summary>
	internal enum XLSXElementType
	{
		/// <summary>
		/// Member names are used verbatim as element local names through ToString, so their
		/// spelling and case must match SpreadsheetML exactly.
		/// </summary>
		alignment, author, authors, b, bookViews, border, borders, bottom, c, cellStyle, cellStyleXfs, cellStyles, cellXfs,
		col, color, colors, cols, comment, commentList, comments, customSheetViews, dataValidations, diagonal, dimension, drawing, dxf,
		dxfs, externalLink, externalReference, externalReferences, f, fgColor, bgColor, family, fileVersion, fill, fills, font, fonts,
		headerFooter, horizontal, i, left, legacyDrawing, mergeCell, mergeCells, name, numFmt, numFmts, oddFooter,
		oddHeader, pageMargins, pageSetup, patternFill, picture, printOptions, protection, r, rPr, right, row, sheet,
		sheetCalcPr, sheetData, sheetDataSet, sheetFormatPr, sheetPr, sheetView, sheetViews, sheets, si, sst, strike, styleSheet, sz,
		t, tableStyle, tableStyles, text, top, u, v, vertAlign, vertical, workbook, workbookView, worksheet, xf,
	}

	#endregion // XLSXElementType
}
