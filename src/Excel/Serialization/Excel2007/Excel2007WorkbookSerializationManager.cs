/*
 * Converts Open XML value types to and from invariant-culture text, and drives saving and loading
 * of an .xlsx package part by part and element by element. Saving first builds the custom number
 * format table, then the fill, border and cell format tables from the workbook's formats, then
 * hands over to the derived class; parts are then written with CreatePartInPackage, whose part
 * classes fill XML elements through SaveElement. Loading starts at the package's workbook
 * relationship and reads parts with LoadPart, which reads prioritized related parts first and then
 * walks elements through LoadElement. Both paths share the active part, which anchors
 * relationships, and the context stack, which every call cuts back to its entry depth on exit.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Xml;
using Infragistics.IO;
using Infragistics.Excel.Serialization.Excel2007.XLSX;

namespace Infragistics.Excel.Serialization.Excel2007
{
	#region Excel2007WorkbookSerializationManagerBase

	/// <summary>
	/// The value types of the Open XML schemas and their conversion to and from XML text, shared by
	/// the Excel 2007 elements.
	/// </summary>
	internal abstract class Excel2007WorkbookSerializationManagerBase
	{
		internal enum DataType
		{
			String,
			Boolean,
			Integer,
			UInt,
			Long,
			Double,
			ST_DrawingElementId,
			ST_VerticalAlignRun,
			ST_CellType,
			ST_Xstring,
		}

		internal static string GetXmlString( object value, DataType dataType )
		{
			if ( value == null )
				return null;

			switch ( dataType )
			{
				case DataType.Boolean:
					// Written as "1" or "0"; any value Convert.ToBoolean accepts works, so the
					// string "True" gives "1".
					return Convert.ToBoolean( value, CultureInfo.InvariantCulture ) ? "1" : "0";
				case DataType.Integer:
				case DataType.UInt:
				case DataType.Long:
				case DataType.ST_DrawingElementId:
					// All four kinds go through Int64, so a double such as 2.5 is rounded by
					// Convert.ToInt64 (to 2) before it is written.
					return Convert.ToInt64( value, CultureInfo.InvariantCulture ).ToString( CultureInfo.InvariantCulture );
				case DataType.Double:
					// The "R" round-trip format keeps enough digits for GetValue to parse back the
					// same double, e.g. 0.1 stays "0.1" rather than a long expansion.
					return Convert.ToDouble( value, CultureInfo.InvariantCulture ).ToString( "R", CultureInfo.InvariantCulture );
				// ST_VerticalAlignRun, ST_CellType, ST_Xstring and String all land here and are
				// written with their invariant ToString, so enum members come out as their names.
				default:
					return Convert.ToString( value, CultureInfo.InvariantCulture );
			}
		}

		internal static object GetValue( string value, DataType dataType, object defaultValue )
		{
			if ( value == null )
				return defaultValue;

			try
			{
				switch ( dataType )
				{
					case DataType.Boolean:
						// Only "1", "true" and "on" (the last two in any case) give true; every
						// other text, including "0", "false" or "yes", gives false rather than the
						// default.
						return value == "1" || String.Equals( value, "true", StringComparison.OrdinalIgnoreCase ) || String.Equals( value, "on", StringComparison.OrdinalIgnoreCase );
					case DataType.Integer:
						return int.Parse( value, NumberStyles.Integer, CultureInfo.InvariantCulture );
					case DataType.UInt:
					case DataType.ST_DrawingElementId:
						return uint.Parse( value, NumberStyles.Integer, CultureInfo.InvariantCulture );
					case DataType.Long:
						return long.Parse( value, NumberStyles.Integer, CultureInfo.InvariantCulture );
					case DataType.Double:
						return double.Parse( value, NumberStyles.Float, CultureInfo.InvariantCulture );
					case DataType.ST_VerticalAlignRun:
						// Enum.Parse here is case-sensitive, so "Superscript" fails with an
						// ArgumentException and the default is returned.
						return Enum.Parse( typeof( ST_VerticalAlignRun ), value );
					// ST_CellType, ST_Xstring and String come back as the raw string; callers
					// convert them themselves.
					default:
						return value;
				}
			}
			catch ( FormatException )
			{
				return defaultValue;
			}
			catch ( OverflowException )
			{
				return defaultValue;
			}
			catch ( ArgumentException )
			{
				return defaultValue;
			}
		}
	}

	#endregion // Excel2007WorkbookSerializationManagerBase

	#region Excel2007WorkbookSerializationManager

	/// <summary>
	/// Writes and reads a workbook as an Open XML package: each part is an XML document whose
	/// elements are written and read by the element classes registered for their qualified names;
	/// an element pushes what its child elements need on the context stack, and the stack is cut
	/// back once the element and its children are done.
	/// </summary>
	internal abstract class Excel2007WorkbookSerializationManager : WorkbookSerializationManager
	{
		internal const string XLSXNamespaceURI = "http://schemas.openxmlformats.org/spreadsheetml/2006/main";
		internal const string NamespaceSeperator = "/";

		#region Member Variables

		private IPackage package;
		private IPackagePart activePart;
		private bool verifyExcel2007Xml;
		/// <summary>
		/// Maps the context object given to CreatePartInPackage to the id of the relationship
		/// created for its part; read back by GetRelationshipId.
		/// </summary>
		private Dictionary<object, string> relationshipIds = new Dictionary<object, string>();
		/// <summary>
		/// One counter per base part name, compared ignoring case, so "/xl/Sheet.xml" and
		/// "/xl/sheet.xml" share their numbers.
		/// </summary>
		private Dictionary<string, int> partNameNumbers = new Dictionary<string, int>( StringComparer.OrdinalIgnoreCase );
		private List<BorderInfo> borders = new List<BorderInfo>();
		private List<FormatInfo> cellXfs = new List<FormatInfo>();
		private List<FormatInfo> cellStyleXfs = new List<FormatInfo>();
		private List<StyleInfo> cellStyles = new List<StyleInfo>();
		private List<DxfInfo> dxfs = new List<DxfInfo>();
		private List<FillInfo> fills = new List<FillInfo>();
		private List<NumberFormatInfo> numberFormats = new List<NumberFormatInfo>();
		private List<Color> indexedColors = new List<Color>();
		private List<Color> themeColors = new List<Color>();
		private Dictionary<string, WorksheetShapesHolder> serializedShapes = new Dictionary<string, WorksheetShapesHolder>();

		#endregion // Member Variables

		protected Excel2007WorkbookSerializationManager( IPackage package, Workbook workbook, string loadingPath, bool verifyExcel2007Xml )
			: base( workbook, loadingPath )
		{
			this.package = package;
			this.verifyExcel2007Xml = verifyExcel2007Xml;
		}

		#region Properties

		/// <summary>
		/// Set only while CreatePartInPackage or LoadPart is running, and restored to the previous
		/// part when they return, so nested calls see their own part.
		/// </summary>
		internal IPackagePart ActivePart
		{
			get { return this.activePart; }
		}

		internal List<BorderInfo> Borders { get { return this.borders; } }
		internal List<FormatInfo> CellStyleXfs { get { return this.cellStyleXfs; } }
		internal List<StyleInfo> CellStyles { get { return this.cellStyles; } }
		internal List<FormatInfo> CellXfs { get { return this.cellXfs; } }
		internal List<DxfInfo> Dxfs { get { return this.dxfs; } }
		internal List<FillInfo> Fills { get { return this.fills; } }
		internal List<Color> IndexedColors { get { return this.indexedColors; } }
		internal List<NumberFormatInfo> NumberFormats { get { return this.numberFormats; } }
		internal Dictionary<string, WorksheetShapesHolder> SerializedShapes { get { return this.serializedShapes; } }
		internal List<Color> ThemeColors { get { return this.themeColors; } }

		internal bool HasSerializedShapes
		{
			get { return this.serializedShapes.Count > 0; }
		}

		#endregion // Properties

		#region Save

		protected abstract void WriteWorkbookGlobalData( bool hasShapes );

		protected abstract void WriteWorksheet( Worksheet worksheet, bool hasShapes );

		protected override void InitializeTables()
		{
			base.InitializeTables();

			// The default format and font come first: cells without a format use index 0.
			this.AddFormat( this.Workbook.CellFormats.DefaultElement );
		}

		/// <summary>
		/// Builds the fill, border, cell format and style tables of the styles part from the formats
		/// the cells use.
		/// </summary>
		private void InitializeStyleTables()
		{
			// Cleared first so a second save of the same manager does not append to tables from
			// the previous one.
			this.fills.Clear();
			this.borders.Clear();
			this.cellXfs.Clear();
			this.cellStyleXfs.Clear();
			this.cellStyles.Clear();

			// Every styles part starts with the fills "none" and "gray125" and an empty border.
			FillInfo noFill = new FillInfo();
			noFill.PatternFill = new PatternFillInfo();
			noFill.PatternFill.PatternStyle = FillPatternStyle.None;
			this.fills.Add( noFill );
			FillInfo grayFill = new FillInfo();
			grayFill.PatternFill = new PatternFillInfo();
			grayFill.PatternFill.PatternStyle = FillPatternStyle.Gray12percent;
			this.fills.Add( grayFill );
			this.borders.Add( new BorderInfo() );

			// The single style format at index 0; the cellXfs entries built below keep XfId 0 and
			// so point to it.
			FormatInfo styleFormat = new FormatInfo();
			this.cellStyleXfs.Add( styleFormat );

			StyleInfo normal = new StyleInfo();
			normal.Name = "Normal";
			normal.BuiltinId = 0;
			this.cellStyles.Add( normal );

			// One cellXfs entry per format, in the order of this.Formats, so a format's position
			// there is its xf index in the styles part.
			foreach ( WorksheetCellFormatData format in this.Formats )
			{
				FormatInfo info = new FormatInfo();
				info.IsCellFormat = true;
				info.Format = format;
				// An index below zero is clamped to font 0, the default font.
				info.FontId = Math.Max( 0, format.FontInternal.IndexInFormatCollection );
				// Relies on numberFormats already being filled by SaveWorkbookContents; a custom
				// code not found there gives -1, which is clamped to 0 (General).
				info.NumFmtId = Math.Max( 0, this.GetNumberFormatId( format.FormatString ) );
				info.FillId = this.GetFillId( format );
				info.BorderId = this.GetBorderId( format );
				this.cellXfs.Add( info );
			}
		}

		private int GetFillId( WorksheetCellFormatData format )
		{
			// Default and None both map to fill 0, the "none" entry seeded above.
			if ( format.FillPattern == FillPatternStyle.Default || format.FillPattern == FillPatternStyle.None )
				return 0;

			FillInfo fill = new FillInfo();
			fill.PatternFill = new PatternFillInfo();
			fill.PatternFill.PatternStyle = format.FillPattern;
			if ( format.FillPatternForegroundColor.IsEmpty == false )
			{
				fill.PatternFill.ForegroundColor = new ColorInfo();
				fill.PatternFill.ForegroundColor.RGB = format.FillPatternForegroundColor;
			}
			if ( format.FillPatternBackgroundColor.IsEmpty == false )
			{
				fill.PatternFill.BackgroundColor = new ColorInfo();
				fill.PatternFill.BackgroundColor.RGB = format.FillPatternBackgroundColor;
			}

			// Linear search for an equal fill, so two formats both filled solid red share one
			// index and the table holds each distinct fill once.
			for ( int i = 0; i < this.fills.Count; i++ )
			{
				if ( FillInfo.HasSameData( this.fills[ i ], fill ) )
					return i;
			}
			this.fills.Add( fill );
			return this.fills.Count - 1;
		}

		private int GetBorderId( WorksheetCellFormatData format )
		{
			// Only when all four sides are Default does the format use border 0; if any one side
			// is set, all four sides are copied, the unset ones as Default.
			if ( format.LeftBorderStyle == CellBorderLineStyle.Default && format.RightBorderStyle == CellBorderLineStyle.Default &&
				format.TopBorderStyle == CellBorderLineStyle.Default && format.BottomBorderStyle == CellBorderLineStyle.Default )
				return 0;

			BorderInfo border = new BorderInfo();
			SetBorderSide( border.Left, format.LeftBorderStyle, format.LeftBorderColor );
			SetBorderSide( border.Right, format.RightBorderStyle, format.RightBorderColor );
			SetBorderSide( border.Top, format.TopBorderStyle, format.TopBorderColor );
			SetBorderSide( border.Bottom, format.BottomBorderStyle, format.BottomBorderColor );

			for ( int i = 0; i < this.borders.Count; i++ )
			{
				if ( BorderInfo.HasSameData( this.borders[ i ], border ) )
					return i;
			}
			this.borders.Add( border );
			return this.borders.Count - 1;
		}

		private static void SetBorderSide( BorderStyleInfo side, CellBorderLineStyle style, Color color )
		{
			side.BorderStyle = style;
			// An empty color leaves the side's color as it was, so only explicit colors are
			// written.
			if ( color.IsEmpty == false )
				side.ColorInfo.RGB = color;
		}

		protected override void SaveWorkbookContents( Stream stream, bool hasShapes )
		{
			this.numberFormats.Clear();
			// Custom codes are numbered upward from this first index: the first new code gets it,
			// the next one one more.
			int nextNumberFormat = Infragistics.Excel.Serialization.BIFF8.BIFF8WorkbookSerializationManager.FirstCustomNumberFormatIndex;
			foreach ( WorksheetCellFormatData format in this.Formats )
			{
				// GetNumberFormatId already searches the list being built, so a code used by
				// several formats is added only once, and built-in codes are never added.
				if ( String.IsNullOrEmpty( format.FormatString ) == false && this.GetNumberFormatId( format.FormatString ) < 0 )
				{
					NumberFormatInfo info = new NumberFormatInfo();
					info.NumberFormatId = nextNumberFormat++;
					info.FormatCode = format.FormatString;
					this.numberFormats.Add( info );
				}
			}

			// Must run after the number format table is built, since it looks up NumFmtId for
			// every format.
			this.InitializeStyleTables();

			this.WriteWorkbookGlobalData( hasShapes );
		}

		internal void WriteWorksheetRecords( Worksheet worksheet, bool preservationMode )
		{
			this.WriteWorksheet( worksheet, false );
		}

		internal int GetNumberFormatId( string formatString )
		{
			// The check is case-sensitive: "General" gives 0, but "general" is searched like any
			// other code.
			if ( String.IsNullOrEmpty( formatString ) || formatString == "General" )
				return 0;

			// Custom codes are searched before the built-in table, so a code present in both
			// returns the custom id.
			foreach ( NumberFormatInfo info in this.numberFormats )
			{
				if ( info.FormatCode == formatString )
					return info.NumberFormatId;
			}

			foreach ( KeyValuePair<int, string> builtIn in Infragistics.Excel.Serialization.BIFF8.BIFF8WorkbookSerializationManager.BuiltInNumberFormats )
			{
				if ( builtIn.Value == formatString )
					return builtIn.Key;
			}
			// -1 means neither table holds the code; callers clamp or add it.
			return -1;
		}

		/// <summary>
		/// Gets a part name not used yet, numbering the given name ("/xl/worksheets/sheet.xml"
		/// becomes "/xl/worksheets/sheet1.xml", then "sheet2.xml").
		/// </summary>
		internal string GetNumberedPartName( string partName )
		{
			int number;
			// TryGetValue leaves number at 0 for an unseen name, so the first call returns number
			// 1.
			this.partNameNumbers.TryGetValue( partName, out number );
			number++;
			this.partNameNumbers[ partName ] = number;

			string extension = Path.GetExtension( partName );
			// A name without an extension gets the number at its end, e.g. "/xl/media/image"
			// becomes "/xl/media/image1".
			return partName.Substring( 0, partName.Length - extension.Length ) + number.ToString( CultureInfo.InvariantCulture ) + extension;
		}

		/// <summary>
		/// Creates a part, related to the active part (or the package), and writes it with the
		/// content type's part class, the context object pushed for its elements.
		/// </summary>
		internal IPackagePart CreatePartInPackage( string contentType, string partName, object context )
		{
			ContentTypeBase contentTypeHandler = ContentTypeBase.GetContentType( contentType );
			Uri partUri = new Uri( partName, UriKind.Relative );
			IPackagePart part = this.package.CreatePart( partUri, contentType );

			string relationshipType = contentTypeHandler != null ? contentTypeHandler.RelationshipType : null;
			if ( relationshipType != null )
			{
				// A part created while another part is being written is related to that part; with
				// no active part it is related to the package itself.
				IPackageRelationship relationship = this.activePart == null
					? this.package.CreateRelationship( partUri, relationshipType )
					: this.activePart.CreateRelationship( partUri, relationshipType );

				// The id is only recorded when a relationship was made and a context was given.
				if ( context != null )
					this.relationshipIds[ context ] = relationship.Id;
			}

			// Without a part class the part is created and related but nothing is written to it.
			if ( contentTypeHandler == null )
				return part;

			IPackagePart previousPart = this.activePart;
			// Depth is taken before the push so the finally block also removes the context and
			// anything the part class leaves behind.
			int depth = this.ContextStack.Count;
			this.activePart = part;
			if ( context != null )
				this.ContextStack.Push( context );

			try
			{
				Stream partStream = part.GetStream();
				contentTypeHandler.Save( this, partStream );
			}
			finally
			{
				while ( this.ContextStack.Count > depth )
					this.ContextStack.Pop();

				// Restored even when writing throws, so a failed nested part does not leave later
				// relationships attached to it.
				this.activePart = previousPart;
			}
			return part;
		}

		/// <summary>Gets the relationship id given to the part written for an object.</summary>
		internal string GetRelationshipId( object context )
		{
			string id;
			// Gives null when no part was written for the object; lookup uses the object's Equals
			// and GetHashCode.
			this.relationshipIds.TryGetValue( context, out id );
			return id;
		}

		/// <summary>
		/// Writes an element and its children: the element class for the name fills the element
		/// and adds its child elements; children without an element class are dropped.
		/// </summary>
		internal void SaveElement( XmlElement element )
		{
			XmlElementBase handler = XmlElementBase.GetElementHandler( XmlElementBase.GetQualifiedName( element ) );
			if ( handler == null )
			{
				// A placeholder no element class fills is dropped; an element already written
				// in full by its parent stays as it is.
				if ( element.Attributes.Count == 0 && element.HasChildNodes == false )
					element.ParentNode.RemoveChild( element );
				return;
			}

			// Whatever the element class pushes stays visible to this element's children and is
			// removed before its siblings are written.
			int depth = this.ContextStack.Count;
			try
			{
				string value = null;
				handler.SaveElement( this, element, ref value );
				if ( value != null )
					element.InnerText = value;

				// The children are copied to a list first because a recursive call may remove a
				// child from this element, which would break a loop over the live ChildNodes list.
				List<XmlElement> children = new List<XmlElement>();
				foreach ( XmlNode child in element.ChildNodes )
				{
					if ( child is XmlElement )
						children.Add( (XmlElement)child );
				}

				foreach ( XmlElement child in children )
					this.SaveElement( child );
			}
			finally
			{
				while ( this.ContextStack.Count > depth )
					this.ContextStack.Pop();
			}
		}

		#endregion // Save

		#region Load

		protected override void LoadWorkbookContents( Stream stream )
		{
			// Only the first relationship of the workbook type is read; any later one is ignored.
			foreach ( IPackageRelationship relationship in this.package.GetRelationships() )
			{
				if ( relationship.RelationshipType == Infragistics.Excel.Serialization.Excel2007.XLSX.ContentTypes.WorkbookPartBase.RelationshipTypeValue )
				{
					this.LoadPart( relationship.TargetUri, null );
					break;
				}
			}
		}

		/// <summary>
		/// Reads a part with the part class of its content type, and returns what the part class
		/// gives back.
		/// </summary>
		internal object LoadPart( Uri partUri, object context )
		{
			IPackagePart part = this.package.GetPart( partUri );
			// A missing part or a content type without a part class gives null rather than an
			// error.
			if ( part == null )
				return null;

			ContentTypeBase contentTypeHandler = ContentTypeBase.GetContentType( part.ContentType );
			if ( contentTypeHandler == null )
				return null;

			IPackagePart previousPart = this.activePart;
			int depth = this.ContextStack.Count;
			this.activePart = part;
			if ( context != null )
				this.ContextStack.Push( context );

			try
			{
				// Parts this part relates to that must be read first (styles before cells).
				Dictionary<string, int> priorities = contentTypeHandler.RelationshipLoadPriorityDictionary;
				if ( priorities != null )
				{
					List<IPackageRelationship> first = new List<IPackageRelationship>();
					foreach ( IPackageRelationship relationship in part.GetRelationships() )
					{
						if ( priorities.ContainsKey( relationship.RelationshipType ) )
							first.Add( relationship );
					}
					// Lower priority numbers are read first; relationship types missing from the
					// dictionary are not read here, and the results of these loads are discarded.
					first.Sort( ( a, b ) => priorities[ a.RelationshipType ].CompareTo( priorities[ b.RelationshipType ] ) );
					foreach ( IPackageRelationship relationship in first )
						this.LoadPart( relationship.TargetUri, null );
				}

				// The stream is disposed before the finally block restores the context stack and
				// active part.
				using ( Stream partStream = part.GetStream() )
					return contentTypeHandler.Load( this, partStream );
			}
			finally
			{
				while ( this.ContextStack.Count > depth )
					this.ContextStack.Pop();

				this.activePart = previousPart;
			}
		}

		/// <summary>
		/// Reads an element and its children with the element classes registered for their names.
		/// </summary>
		internal void LoadElement( XmlElement element )
		{
			XmlElementBase handler = XmlElementBase.GetElementHandler( XmlElementBase.GetQualifiedName( element ) );
			int depth = this.ContextStack.Count;
			try
			{
				// Text is only handed to the element class for leaf elements; an element with
				// child elements gets null instead of its concatenated inner text.
				bool hasChildElements = false;
				foreach ( XmlNode child in element.ChildNodes )
				{
					if ( child is XmlElement )
					{
						hasChildElements = true;
						break;
					}
				}

				if ( handler != null )
					handler.LoadElement( this, element, hasChildElements ? null : element.InnerText );

				// Children are read even when this element has no element class, so known elements
				// nested in unknown ones are still loaded.
				foreach ( XmlNode child in element.ChildNodes )
				{
					XmlElement childElement = child as XmlElement;
					if ( childElement != null )
						this.LoadElement( childElement );
				}

				if ( handler != null )
					handler.AfterLoadChildElements( this, new ElementDataCache() );
			}
			finally
			{
				while ( this.ContextStack.Count > depth )
					this.ContextStack.Pop();
			}
		}

		internal string GetRelationshipPathFromActivePart( string relationshipId )
		{
			// Relationship ids are only resolved during LoadPart or CreatePartInPackage; outside
			// them the answer is null.
			if ( this.activePart == null )
				return null;

			IPackageRelationship relationship = this.activePart.GetRelationship( relationshipId );
			return relationship == null ? null : relationship.TargetUri.OriginalString;
		}

		internal object GetRelationshipDataFromActivePart( string relationshipId )
		{
			string path = this.GetRelationshipPathFromActivePart( relationshipId );
			if ( path == null )
				return null;

			// LoadPart switches the active part to the target while it is read and switches back
			// afterwards.
			return this.LoadPart( new Uri( path, UriKind.Relative ), null );
		}

		#endregion // Load
	}

	#endregion // Excel2007WorkbookSerializationManager

	#region Format tables

	/// <summary>An entry of the cellXfs or cellStyleXfs table of the styles part.</summary>
	internal class FormatInfo
	{
		internal bool IsCellFormat;
		internal AlignmentInfo Alignment;
		internal int FontId;
		internal int FillId;
		internal int BorderId;
		internal int NumFmtId;
		/// <summary>
		/// Index into the cellStyleXfs table.
		/// </summary>
		internal int XfId;
		internal WorksheetCellFormatData Format;
	}

	/// <summary>An entry of the cellStyles table of the styles part.</summary>
	internal class StyleInfo
	{
		internal string Name;
		internal int XfId;
		/// <summary>
		/// -1 unless set; the Normal style built in InitializeStyleTables sets 0.
		/// </summary>
		internal int BuiltinId = -1;
	}

	#endregion // Format tables

	#region ElementDataCache

	/// <summary>
	/// Data an element gathers while its child elements are read.
	/// </summary>
	internal class ElementDataCache
	{
		private Dictionary<string, object> values = new Dictionary<string, object>();

		internal object this[ string key ]
		{
			get
			{
				// A missing key gives null instead of throwing; setting a key overwrites any
				// earlier value.
				object value;
				this.values.TryGetValue( key, out value );
				return value;
			}
			set { this.values[ key ] = value; }
		}
	}

	#endregion // ElementDataCache

	#region ST enums

	internal enum ST_VerticalAlignRun
	{
		/// <summary>
		/// Member names must equal the XML text exactly, because GetValue parses them with
		/// case-sensitive Enum.Parse and GetXmlString writes their names.
		/// </summary>
		baseline,
		superscript,
		subscript,
	}

	internal enum ST_CellType
	{
		b,
		n,
		e,
		s,
		str,
		inlineStr,
	}

	#endregion // ST enums

	#region MSOOXML

	/// <summary>The SpreadsheetML namespace, with the separator element names are joined with.</summary>
	internal static class MSOOXML
	{
		/// <summary>
		/// The URI and separator joined at compile time, giving the namespace followed by "/".
		/// </summary>
		internal const string Namespace = Excel2007WorkbookSerializationManager.XLSXNamespaceURI + Excel2007WorkbookSerializationManager.NamespaceSeperator;
	}

	#endregion // MSOOXML
}
