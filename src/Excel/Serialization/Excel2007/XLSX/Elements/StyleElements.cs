/*
 * Reads and writes elements of the styles part: number formats, fills with their pattern and
 * background color, xf entries with alignment, named cell styles and the indexed color palette. On
 * load, most handlers create an info object and either add it to a list on the manager
 * (NumberFormats, Fills, CellStyles, IndexedColors) or to a ListContext found on the ContextStack,
 * and push it so nested child elements can find it. On save, a parent pushes a ListContext over a
 * list and asks for one child element per item. Each child's Save then takes the next item with
 * ConsumeCurrentItem, so children are written in list order. Enum values for patterns and
 * alignments map to their XML names by array position, in both directions.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Xml;

namespace Infragistics.Excel.Serialization.Excel2007.XLSX.Elements
{
	#region NumFmtElement

	/// <summary>The numFmt element: a number format code and its id.</summary>
	internal class NumFmtElement : XLSXElementBase
	{
		public const string LocalName = "numFmt";
		public const string QualifiedName = "http://schemas.openxmlformats.org/spreadsheetml/2006/main/" + LocalName;

		public override XLSXElementType Type { get { return XLSXElementType.numFmt; } }

		protected override void Load( Excel2007WorkbookSerializationManager manager, XmlElement element, string value )
		{
			NumberFormatInfo info = new NumberFormatInfo();
			// A missing numFmtId becomes -1 and a missing formatCode an empty string; entries are
			// added in file order.
			info.NumberFormatId = (int)XmlElementBase.GetAttributeValue( element.Attributes[ "numFmtId" ], DataType.Integer, -1 );
			info.FormatCode = element.GetAttribute( "formatCode" );
			manager.NumberFormats.Add( info );
		}

		protected override void Save( Excel2007WorkbookSerializationManager manager, XmlElement element, ref string value )
		{
			// ConsumeCurrentItem hands out the next item on each call; with no context, or no item
			// returned, the element gets no attributes.
			ListContext<NumberFormatInfo> context = manager.ContextStack[ typeof( ListContext<NumberFormatInfo> ) ] as ListContext<NumberFormatInfo>;
			NumberFormatInfo info = context == null ? null : context.ConsumeCurrentItem() as NumberFormatInfo;
			if ( info == null )
				return;

			XmlElementBase.AddAttribute( element, "numFmtId", XmlElementBase.GetXmlString( info.NumberFormatId, DataType.Integer ) );
			XmlElementBase.AddAttribute( element, "formatCode", info.FormatCode );
		}
	}

	#endregion // NumFmtElement

	#region FillsElement

	/// <summary>The fills element: the fill table of the styles part.</summary>
	internal class FillsElement : XLSXElementBase
	{
		public const string LocalName = "fills";
		public const string QualifiedName = "http://schemas.openxmlformats.org/spreadsheetml/2006/main/" + LocalName;

		public override XLSXElementType Type { get { return XLSXElementType.fills; } }

		/// <summary>
		/// Nothing is read here; each fill child adds its own entry to manager.Fills in
		/// FillElement.Load.
		/// </summary>
		protected override void Load( Excel2007WorkbookSerializationManager manager, XmlElement element, string value )
		{
		}

		protected override void Save( Excel2007WorkbookSerializationManager manager, XmlElement element, ref string value )
		{
			List<FillInfo> fills = manager.Fills;
			// count equals the number of fills, and the context is pushed before the fill children
			// are requested so each FillElement.Save can find it and consume one item.
			XmlElementBase.AddAttribute( element, "count", XmlElementBase.GetXmlString( fills.Count, DataType.Integer ) );
			manager.ContextStack.Push( new ListContext<FillInfo>( fills ) );
			XmlElementBase.AddElements( element, FillElement.QualifiedName, fills.Count );
		}
	}

	#endregion // FillsElement

	#region FillElement

	/// <summary>The fill element: one entry of the fill table.</summary>
	internal class FillElement : XLSXElementBase
	{
		public const string LocalName = "fill";
		public const string QualifiedName = "http://schemas.openxmlformats.org/spreadsheetml/2006/main/" + LocalName;

		public override XLSXElementType Type { get { return XLSXElementType.fill; } }

		protected override void Load( Excel2007WorkbookSerializationManager manager, XmlElement element, string value )
		{
			// Fills are added in file order, so a fill's position in manager.Fills is its fillId;
			// pushing it lets the patternFill child find it.
			FillInfo fill = new FillInfo();
			manager.Fills.Add( fill );
			manager.ContextStack.Push( fill );
		}

		protected override void Save( Excel2007WorkbookSerializationManager manager, XmlElement element, ref string value )
		{
			ListContext<FillInfo> context = manager.ContextStack[ typeof( ListContext<FillInfo> ) ] as ListContext<FillInfo>;
			FillInfo fill = context == null ? null : context.ConsumeCurrentItem() as FillInfo;
			if ( fill == null )
				return;

			// Pushed so PatternFillElement.Save can read this fill's PatternFill.
			manager.ContextStack.Push( fill );
			XmlElementBase.AddElement( element, PatternFillElement.QualifiedName );
		}
	}

	#endregion // FillElement

	#region PatternFillElement

	/// <summary>The patternFill element: pattern type, then the fgColor and bgColor children.</summary>
	internal class PatternFillElement : XLSXElementBase
	{
		public const string LocalName = "patternFill";
		public const string QualifiedName = "http://schemas.openxmlformats.org/spreadsheetml/2006/main/" + LocalName;

		/// <summary>
		/// A name's position is the FillPatternStyle value: Load casts the found index to the enum,
		/// and Save indexes the array by the enum, so the order must match the enum.
		/// </summary>
		private static readonly string[] patternNames = new string[]
		{
			"none", "solid", "mediumGray", "darkGray", "lightGray", "darkHorizontal", "darkVertical", "darkDown", "darkUp",
			"darkGrid", "darkTrellis", "lightHorizontal", "lightVertical", "lightDown", "lightUp", "lightGrid", "lightTrellis",
			"gray125", "gray0625",
		};

		public override XLSXElementType Type { get { return XLSXElementType.patternFill; } }

		protected override void Load( Excel2007WorkbookSerializationManager manager, XmlElement element, string value )
		{
			FillInfo fill = manager.ContextStack[ typeof( FillInfo ) ] as FillInfo;
			if ( fill == null )
				return;

			PatternFillInfo pattern = new PatternFillInfo();
			// A missing or unknown patternType gives index -1 and falls back to None; "darkGray"
			// gives index 3.
			int index = Array.IndexOf( patternNames, element.GetAttribute( "patternType" ) );
			pattern.PatternStyle = index < 0 ? FillPatternStyle.None : (FillPatternStyle)index;
			fill.PatternFill = pattern;
			// Pushed so the fgColor and bgColor children can attach their colors to this pattern.
			manager.ContextStack.Push( pattern );
		}

		protected override void Save( Excel2007WorkbookSerializationManager manager, XmlElement element, ref string value )
		{
			FillInfo fill = manager.ContextStack[ typeof( FillInfo ) ] as FillInfo;
			PatternFillInfo pattern = fill == null ? null : fill.PatternFill;
			if ( pattern == null )
			{
				// A fill with no pattern still gets patternType="none", and no color children are
				// added.
				XmlElementBase.AddAttribute( element, "patternType", "none" );
				return;
			}

			int index = (int)pattern.PatternStyle;
			// An enum value outside the array is written as "none".
			XmlElementBase.AddAttribute( element, "patternType", index >= 0 && index < patternNames.Length ? patternNames[ index ] : "none" );
			manager.ContextStack.Push( pattern );

			// The pattern is pushed before the color children are added, and each child is added
			// only when its color is set.
			if ( pattern.ForegroundColor != null )
				XmlElementBase.AddElement( element, FgColorElement.QualifiedName );
			if ( pattern.BackgroundColor != null )
				XmlElementBase.AddElement( element, BgColorElement.QualifiedName );
		}
	}

	#endregion // PatternFillElement

	#region BgColorElement

	/// <summary>The bgColor element of a pattern fill.</summary>
	internal class BgColorElement : ColorElement
	{
		/// <summary>
		/// "new" hides the constants inherited from ColorElement, so this class reports bgColor as
		/// its name.
		/// </summary>
		public new const string LocalName = "bgColor";
		public new const string QualifiedName = "http://schemas.openxmlformats.org/spreadsheetml/2006/main/" + LocalName;

		public override XLSXElementType Type { get { return XLSXElementType.bgColor; } }

		protected override void Load( Excel2007WorkbookSerializationManager manager, XmlElement element, string value )
		{
			PatternFillInfo pattern = (PatternFillInfo)manager.ContextStack[ typeof( PatternFillInfo ) ];
			if ( pattern == null )
				return;

			// The new ColorInfo is pushed before base.Load runs, and is then set as the pattern's
			// background color.
			ColorInfo info = new ColorInfo();
			manager.ContextStack.Push( info );
			base.Load( manager, element, value );
			pattern.BackgroundColor = info;
		}

		protected override void Save( Excel2007WorkbookSerializationManager manager, XmlElement element, ref string value )
		{
			PatternFillInfo pattern = (PatternFillInfo)manager.ContextStack[ typeof( PatternFillInfo ) ];
			// Writes only when the pattern has a background color, using SaveColorElement from
			// ColorElement.
			if ( pattern != null && pattern.BackgroundColor != null )
				this.SaveColorElement( pattern.BackgroundColor, manager, element, ref value );
		}
	}

	#endregion // BgColorElement

	#region FormatElement

	/// <summary>The xf element: one entry of the cellXfs or cellStyleXfs table.</summary>
	internal class FormatElement : XLSXElementBase
	{
		public const string LocalName = "xf";
		public const string QualifiedName = "http://schemas.openxmlformats.org/spreadsheetml/2006/main/" + LocalName;

		public override XLSXElementType Type { get { return XLSXElementType.xf; } }

		protected override void Load( Excel2007WorkbookSerializationManager manager, XmlElement element, string value )
		{
			// An xf is read only while some table has pushed a ListContext<FormatInfo>; it goes
			// into that list, and missing ids default to 0.
			ListContext<FormatInfo> context = manager.ContextStack[ typeof( ListContext<FormatInfo> ) ] as ListContext<FormatInfo>;
			if ( context == null )
				return;

			FormatInfo info = new FormatInfo();
			info.FontId = (int)XmlElementBase.GetAttributeValue( element.Attributes[ "fontId" ], DataType.Integer, 0 );
			info.FillId = (int)XmlElementBase.GetAttributeValue( element.Attributes[ "fillId" ], DataType.Integer, 0 );
			info.BorderId = (int)XmlElementBase.GetAttributeValue( element.Attributes[ "borderId" ], DataType.Integer, 0 );
			info.NumFmtId = (int)XmlElementBase.GetAttributeValue( element.Attributes[ "numFmtId" ], DataType.Integer, 0 );
			info.XfId = (int)XmlElementBase.GetAttributeValue( element.Attributes[ "xfId" ], DataType.Integer, 0 );
			context.AddItem( info );

			// Every xf gets an AlignmentInfo, even one with no alignment child; it is pushed so
			// AlignmentElement.Load can fill it.
			info.Alignment = new AlignmentInfo();
			manager.ContextStack.Push( info.Alignment );
		}

		protected override void Save( Excel2007WorkbookSerializationManager manager, XmlElement element, ref string value )
		{
			ListContext<FormatInfo> context = manager.ContextStack[ typeof( ListContext<FormatInfo> ) ] as ListContext<FormatInfo>;
			FormatInfo info = context == null ? null : context.ConsumeCurrentItem() as FormatInfo;
			if ( info == null )
				return;

			// The four ids are always written, including zeros.
			XmlElementBase.AddAttribute( element, "numFmtId", XmlElementBase.GetXmlString( info.NumFmtId, DataType.Integer ) );
			XmlElementBase.AddAttribute( element, "fontId", XmlElementBase.GetXmlString( info.FontId, DataType.Integer ) );
			XmlElementBase.AddAttribute( element, "fillId", XmlElementBase.GetXmlString( info.FillId, DataType.Integer ) );
			XmlElementBase.AddAttribute( element, "borderId", XmlElementBase.GetXmlString( info.BorderId, DataType.Integer ) );

			// Only cell formats get xfId and the apply flags, and a flag appears only for a
			// nonzero id: FontId 3 with the other ids at 0 adds only applyFont="1".
			if ( info.IsCellFormat )
			{
				XmlElementBase.AddAttribute( element, "xfId", XmlElementBase.GetXmlString( info.XfId, DataType.Integer ) );
				if ( info.NumFmtId != 0 ) XmlElementBase.AddAttribute( element, "applyNumberFormat", "1" );
				if ( info.FontId != 0 ) XmlElementBase.AddAttribute( element, "applyFont", "1" );
				if ( info.FillId != 0 ) XmlElementBase.AddAttribute( element, "applyFill", "1" );
				if ( info.BorderId != 0 ) XmlElementBase.AddAttribute( element, "applyBorder", "1" );
			}

			// Without format data, no alignment is written.
			WorksheetCellFormatData format = info.Format;
			if ( format == null )
				return;

			// These are the same conditions under which AlignmentElement.Write emits an attribute,
			// so an alignment element is added only when it will hold at least one.
			bool hasAlignment = format.Alignment != HorizontalCellAlignment.Default || format.VerticalAlignment != VerticalCellAlignment.Default ||
				format.WrapText == ExcelDefaultableBoolean.True || format.Indent > 0 || format.Rotation > 0 || format.ShrinkToFit == ExcelDefaultableBoolean.True;
			if ( hasAlignment )
			{
				if ( info.IsCellFormat )
					XmlElementBase.AddAttribute( element, "applyAlignment", "1" );

				XmlElement alignment = XmlElementBase.AddElement( element, AlignmentElement.QualifiedName );
				AlignmentElement.Write( alignment, format );
			}
		}
	}

	#endregion // FormatElement

	#region AlignmentElement

	/// <summary>The alignment element of an xf.</summary>
	internal class AlignmentElement : XLSXElementBase
	{
		public const string LocalName = "alignment";
		public const string QualifiedName = "http://schemas.openxmlformats.org/spreadsheetml/2006/main/" + LocalName;

		/// <summary>
		/// Position in each array is the enum value: Load casts the found index, and Write indexes
		/// by the enum.
		/// </summary>
		private static readonly string[] horizontalNames = new string[] { "general", "left", "center", "right", "fill", "justify", "centerContinuous", "distributed" };
		private static readonly string[] verticalNames = new string[] { "top", "center", "bottom", "justify", "distributed" };

		public override XLSXElementType Type { get { return XLSXElementType.alignment; } }

		protected override void Load( Excel2007WorkbookSerializationManager manager, XmlElement element, string value )
		{
			AlignmentInfo alignment = manager.ContextStack[ typeof( AlignmentInfo ) ] as AlignmentInfo;
			if ( alignment == null )
				return;

			// A missing or unknown name leaves Horizontal unchanged; the same holds for vertical
			// below.
			int horizontal = Array.IndexOf( horizontalNames, element.GetAttribute( "horizontal" ) );
			if ( horizontal >= 0 )
				alignment.Horizontal = (HorizontalCellAlignment)horizontal;

			int vertical = Array.IndexOf( verticalNames, element.GetAttribute( "vertical" ) );
			if ( vertical >= 0 )
				alignment.Vertical = (VerticalCellAlignment)vertical;

			// Only a true value is stored; false or a missing attribute leaves WrapText and
			// ShrinkToFit as they were.
			if ( (bool)XmlElementBase.GetAttributeValue( element.Attributes[ "wrapText" ], DataType.Boolean, false ) )
				alignment.WrapText = ExcelDefaultableBoolean.True;

			if ( (bool)XmlElementBase.GetAttributeValue( element.Attributes[ "shrinkToFit" ], DataType.Boolean, false ) )
				alignment.ShrinkToFit = ExcelDefaultableBoolean.True;

			// Indent and TextRotation become -1 when absent.
			alignment.Indent = (int)XmlElementBase.GetAttributeValue( element.Attributes[ "indent" ], DataType.Integer, -1 );
			alignment.TextRotation = (int)XmlElementBase.GetAttributeValue( element.Attributes[ "textRotation" ], DataType.Integer, -1 );
		}

		/// <summary>
		/// Nothing is written here; FormatElement.Save fills the alignment element through the
		/// static Write.
		/// </summary>
		protected override void Save( Excel2007WorkbookSerializationManager manager, XmlElement element, ref string value )
		{
		}

		/// <summary>
		/// Adds only attributes that differ from the defaults: WrapText True with Indent 2 gives
		/// wrapText="1" indent="2" and nothing else.
		/// </summary>
		internal static void Write( XmlElement element, WorksheetCellFormatData format )
		{
			if ( format.Alignment != HorizontalCellAlignment.Default )
				XmlElementBase.AddAttribute( element, "horizontal", horizontalNames[ (int)format.Alignment ] );
			if ( format.VerticalAlignment != VerticalCellAlignment.Default )
				XmlElementBase.AddAttribute( element, "vertical", verticalNames[ (int)format.VerticalAlignment ] );
			if ( format.Rotation > 0 )
				XmlElementBase.AddAttribute( element, "textRotation", XmlElementBase.GetXmlString( format.Rotation, DataType.Integer ) );
			if ( format.WrapText == ExcelDefaultableBoolean.True )
				XmlElementBase.AddAttribute( element, "wrapText", "1" );
			if ( format.Indent > 0 )
				XmlElementBase.AddAttribute( element, "indent", XmlElementBase.GetXmlString( format.Indent, DataType.Integer ) );
			if ( format.ShrinkToFit == ExcelDefaultableBoolean.True )
				XmlElementBase.AddAttribute( element, "shrinkToFit", "1" );
		}
	}

	#endregion // AlignmentElement

	#region CellStyleElement

	/// <summary>The cellStyle element: a named style and the style format it uses.</summary>
	internal class CellStyleElement : XLSXElementBase
	{
		public const string LocalName = "cellStyle";
		public const string QualifiedName = "http://schemas.openxmlformats.org/spreadsheetml/2006/main/" + LocalName;

		public override XLSXElementType Type { get { return XLSXElementType.cellStyle; } }

		protected override void Load( Excel2007WorkbookSerializationManager manager, XmlElement element, string value )
		{
			StyleInfo info = new StyleInfo();
			info.Name = element.GetAttribute( "name" );
			// xfId defaults to 0 and builtinId to -1 when absent.
			info.XfId = (int)XmlElementBase.GetAttributeValue( element.Attributes[ "xfId" ], DataType.Integer, 0 );
			info.BuiltinId = (int)XmlElementBase.GetAttributeValue( element.Attributes[ "builtinId" ], DataType.Integer, -1 );
			manager.CellStyles.Add( info );
		}

		protected override void Save( Excel2007WorkbookSerializationManager manager, XmlElement element, ref string value )
		{
			ListContext<StyleInfo> context = manager.ContextStack[ typeof( ListContext<StyleInfo> ) ] as ListContext<StyleInfo>;
			StyleInfo info = context == null ? null : context.ConsumeCurrentItem() as StyleInfo;
			if ( info == null )
				return;

			XmlElementBase.AddAttribute( element, "name", info.Name );
			XmlElementBase.AddAttribute( element, "xfId", XmlElementBase.GetXmlString( info.XfId, DataType.Integer ) );
			// builtinId is written only when 0 or more, so a style read without one is saved
			// without one.
			if ( info.BuiltinId >= 0 )
				XmlElementBase.AddAttribute( element, "builtinId", XmlElementBase.GetXmlString( info.BuiltinId, DataType.Integer ) );
		}
	}

	#endregion // CellStyleElement

	#region ColorsElement

	/// <summary>The colors element: the indexed color palette of the styles part.</summary>
	internal class ColorsElement : XLSXElementBase
	{
		public const string LocalName = "colors";
		public const string QualifiedName = "http://schemas.openxmlformats.org/spreadsheetml/2006/main/" + LocalName;
		private const string SpreadsheetNamespace = "http://schemas.openxmlformats.org/spreadsheetml/2006/main";

		public override XLSXElementType Type { get { return XLSXElementType.colors; } }

		protected override void Load( Excel2007WorkbookSerializationManager manager, XmlElement element, string value )
		{
			// GetElementsByTagName searches all descendants in document order, so the rgbColor
			// entries under indexedColors are found without walking that element.
			foreach ( XmlNode node in element.GetElementsByTagName( "rgbColor", SpreadsheetNamespace ) )
			{
				int rgb;
				// Values that do not parse as hex are skipped. Color.FromArgb(int) uses all 32
				// bits, so "FFFF0000" is opaque red, while a six-digit value gives alpha 0.
				if ( int.TryParse( ( (XmlElement)node ).GetAttribute( "rgb" ), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out rgb ) )
					manager.IndexedColors.Add( System.Drawing.Color.FromArgb( rgb ) );
			}
		}

		protected override void Save( Excel2007WorkbookSerializationManager manager, XmlElement element, ref string value )
		{
			// Takes the parent's prefix and namespace; indexedColors is added even when the
			// palette is empty.
			XmlElement indexedColors = element.OwnerDocument.CreateElement( element.Prefix, "indexedColors", SpreadsheetNamespace );
			element.AppendChild( indexedColors );
			foreach ( System.Drawing.Color color in manager.IndexedColors )
			{
				XmlElement rgbColor = element.OwnerDocument.CreateElement( element.Prefix, "rgbColor", SpreadsheetNamespace );
				// ToArgb formatted as X8 gives alpha first in eight hex digits, such as "FFFF0000"
				// for opaque red, the same form Load parses.
				rgbColor.SetAttribute( "rgb", color.ToArgb().ToString( "X8", CultureInfo.InvariantCulture ) );
				indexedColors.AppendChild( rgbColor );
			}
		}
	}

	#endregion // ColorsElement
}
