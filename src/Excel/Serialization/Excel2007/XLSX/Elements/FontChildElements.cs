/*
 * Maps the children of a font element (b, u, sz, name and family) and the t text element between
 * XML and the workbook model. The font handlers look up the current IWorkbookFont on the manager's
 * ContextStack and do nothing when none is there. On load, values equal to the defaults (11 point
 * size, Calibri) are not stored, and on save the same defaults are written when the font leaves
 * them unset. TextElement appends loaded text to a FormattedStringHolder from the stack, and on
 * save it takes a string from the stack and returns it through the ref value. The two static
 * classes give alternative names that resolve to the QualifiedName of other element classes.
 */
using System;
using System.Globalization;
using System.Xml;

namespace Infragistics.Excel.Serialization.Excel2007.XLSX.Elements
{
	#region BoldElement

	/// <summary>The b element of a font: bold.</summary>
	internal class BoldElement : XLSXElementBase
	{
		public const string LocalName = "b";
		public const string QualifiedName = "http://schemas.openxmlformats.org/spreadsheetml/2006/main/" + LocalName;

		public override XLSXElementType Type { get { return XLSXElementType.b; } }

		protected override void Load( Excel2007WorkbookSerializationManager manager, XmlElement element, string value )
		{
			// The stack is indexed by type; a null result means no font is being read, and the
			// element is ignored.
			IWorkbookFont font = (IWorkbookFont)manager.ContextStack[ typeof( IWorkbookFont ) ];
			if ( font == null )
				return;

			// A missing val defaults to true, so a bare b element means bold; val="0" stores an
			// explicit False rather than leaving the font at its default.
			bool bold = (bool)XmlElementBase.GetAttributeValue( element.Attributes[ "val" ], DataType.Boolean, true );
			font.Bold = bold ? ExcelDefaultableBoolean.True : ExcelDefaultableBoolean.False;
		}

		/// <summary>
		/// No attributes are added, so a written b element has no val, which Load reads as bold.
		/// </summary>
		protected override void Save( Excel2007WorkbookSerializationManager manager, XmlElement element, ref string value )
		{
		}
	}

	#endregion // BoldElement

	#region UnderlineElement

	/// <summary>The u element of a font: the underline style.</summary>
	internal class UnderlineElement : XLSXElementBase
	{
		public const string LocalName = "u";
		public const string QualifiedName = "http://schemas.openxmlformats.org/spreadsheetml/2006/main/" + LocalName;

		public override XLSXElementType Type { get { return XLSXElementType.u; } }

		protected override void Load( Excel2007WorkbookSerializationManager manager, XmlElement element, string value )
		{
			IWorkbookFont font = (IWorkbookFont)manager.ContextStack[ typeof( IWorkbookFont ) ];
			if ( font == null )
				return;

			// GetAttribute returns an empty string when val is absent, which falls to the default
			// case, so a bare u element, or any unknown value, gives Single.
			switch ( element.GetAttribute( "val" ) )
			{
				case "double": font.UnderlineStyle = FontUnderlineStyle.Double; break;
				case "singleAccounting": font.UnderlineStyle = FontUnderlineStyle.SingleAccounting; break;
				case "doubleAccounting": font.UnderlineStyle = FontUnderlineStyle.DoubleAccounting; break;
				case "none": font.UnderlineStyle = FontUnderlineStyle.None; break;
				default: font.UnderlineStyle = FontUnderlineStyle.Single; break;
			}
		}

		protected override void Save( Excel2007WorkbookSerializationManager manager, XmlElement element, ref string value )
		{
			IWorkbookFont font = (IWorkbookFont)manager.ContextStack[ typeof( IWorkbookFont ) ];
			if ( font == null )
				return;

			// Only Double and the two accounting styles write val; every other style writes none,
			// which Load reads back as Single.
			switch ( font.UnderlineStyle )
			{
				case FontUnderlineStyle.Double: XmlElementBase.AddAttribute( element, "val", "double" ); break;
				case FontUnderlineStyle.SingleAccounting: XmlElementBase.AddAttribute( element, "val", "singleAccounting" ); break;
				case FontUnderlineStyle.DoubleAccounting: XmlElementBase.AddAttribute( element, "val", "doubleAccounting" ); break;
			}
		}
	}

	#endregion // UnderlineElement

	#region VerticalAlignElement

	/// <summary>The name of the vertAlign element of a font, which <see cref="VertAlignElement"/> writes and reads.</summary>
	internal static class VerticalAlignElement
	{
		/// <summary>
		/// Both names resolve to the same string as VertAlignElement.QualifiedName.
		/// </summary>
		public const string QualifiedName = VertAlignElement.QualifiedName;
	}

	#endregion // VerticalAlignElement

	#region FontSizeElement

	/// <summary>The sz element of a font: the size in points.</summary>
	internal class FontSizeElement : XLSXElementBase
	{
		public const string LocalName = "sz";
		public const string QualifiedName = "http://schemas.openxmlformats.org/spreadsheetml/2006/main/" + LocalName;
		/// <summary>
		/// Heights are in twentieths of a point (Load multiplies points by 20), so 220 is 11
		/// points.
		/// </summary>
		private const int DefaultHeight = 220;

		public override XLSXElementType Type { get { return XLSXElementType.sz; } }

		protected override void Load( Excel2007WorkbookSerializationManager manager, XmlElement element, string value )
		{
			IWorkbookFont font = (IWorkbookFont)manager.ContextStack[ typeof( IWorkbookFont ) ];
			if ( font == null )
				return;

			// A missing val defaults to 11.0, which gives 220 and leaves Height unset; val="10.5"
			// gives 210, which is stored.
			double points = (double)XmlElementBase.GetAttributeValue( element.Attributes[ "val" ], DataType.Double, 11.0 );
			int height = (int)Math.Round( points * 20 );
			if ( height != DefaultHeight )
				font.Height = height;
		}

		protected override void Save( Excel2007WorkbookSerializationManager manager, XmlElement element, ref string value )
		{
			IWorkbookFont font = (IWorkbookFont)manager.ContextStack[ typeof( IWorkbookFont ) ];
			// With no font or a negative height, 220 is used and written as 11; a height of 240 is
			// written as 12.
			int height = font == null || font.Height < 0 ? DefaultHeight : font.Height;
			XmlElementBase.AddAttribute( element, "val", XmlElementBase.GetXmlString( height / 20.0, DataType.Double ) );
		}
	}

	#endregion // FontSizeElement

	#region FontNameElement

	/// <summary>The name element of a font.</summary>
	internal class FontNameElement : XLSXElementBase
	{
		public const string LocalName = "name";
		public const string QualifiedName = "http://schemas.openxmlformats.org/spreadsheetml/2006/main/" + LocalName;
		internal const string DefaultFontName = "Calibri";

		public override XLSXElementType Type { get { return XLSXElementType.name; } }

		protected override void Load( Excel2007WorkbookSerializationManager manager, XmlElement element, string value )
		{
			IWorkbookFont font = (IWorkbookFont)manager.ContextStack[ typeof( IWorkbookFont ) ];
			if ( font == null )
				return;

			string name = element.GetAttribute( "val" );
			// An empty name or the default "Calibri" leaves font.Name unset; Save writes Calibri
			// back for such a font.
			if ( name.Length > 0 && name != DefaultFontName )
				font.Name = name;
		}

		protected override void Save( Excel2007WorkbookSerializationManager manager, XmlElement element, ref string value )
		{
			IWorkbookFont font = (IWorkbookFont)manager.ContextStack[ typeof( IWorkbookFont ) ];
			string name = font == null || String.IsNullOrEmpty( font.Name ) ? DefaultFontName : font.Name;
			XmlElementBase.AddAttribute( element, "val", name );
		}
	}

	#endregion // FontNameElement

	#region FontFamilyElement

	/// <summary>The family element of a font.</summary>
	internal class FontFamilyElement : XLSXElementBase
	{
		public const string LocalName = "family";
		public const string QualifiedName = "http://schemas.openxmlformats.org/spreadsheetml/2006/main/" + LocalName;

		public override XLSXElementType Type { get { return XLSXElementType.family; } }

		/// <summary>
		/// The family value is ignored when reading.
		/// </summary>
		protected override void Load( Excel2007WorkbookSerializationManager manager, XmlElement element, string value )
		{
		}

		protected override void Save( Excel2007WorkbookSerializationManager manager, XmlElement element, ref string value )
		{
			// Always writes 2, whatever the font.
			XmlElementBase.AddAttribute( element, "val", "2" );
		}
	}

	#endregion // FontFamilyElement

	#region NumberFormatsElement

	/// <summary>The name of the numFmts element, which <see cref="NumFmtsElement"/> writes and reads.</summary>
	internal static class NumberFormatsElement
	{
		/// <summary>
		/// Resolves to the same string as NumFmtsElement.QualifiedName.
		/// </summary>
		public const string QualifiedName = NumFmtsElement.QualifiedName;
	}

	#endregion // NumberFormatsElement

	#region TextElement

	/// <summary>The t element: the text of a shared string or of a run.</summary>
	internal class TextElement : XLSXElementBase
	{
		public const string LocalName = "t";
		public const string QualifiedName = "http://schemas.openxmlformats.org/spreadsheetml/2006/main/" + LocalName;

		public override XLSXElementType Type { get { return XLSXElementType.t; } }

		protected override void Load( Excel2007WorkbookSerializationManager manager, XmlElement element, string value )
		{
			// Without a holder on the stack the text is dropped.
			WorkbookSerializationManager.FormattedStringHolder holder = manager.ContextStack[ typeof( WorkbookSerializationManager.FormattedStringHolder ) ] as WorkbookSerializationManager.FormattedStringHolder;
			if ( holder == null )
				return;

			// The value is appended to the string already held, so the text of several t elements
			// read into one holder is concatenated; a null value adds nothing.
			holder.Value.SetUnformattedStringHelper( holder.Value.UnformattedString + ( value ?? string.Empty ), false );
		}

		protected override void Save( Excel2007WorkbookSerializationManager manager, XmlElement element, ref string value )
		{
			// The text comes from a string on the ContextStack; with none, the element is left
			// empty.
			string text = manager.ContextStack[ typeof( string ) ] as string;
			if ( text == null )
				return;

			// xml:space="preserve" is added only when the text starts or ends with whitespace, so
			// those spaces survive in readers: " a" gets it and "a b" does not. The name is the
			// XML namespace URI joined to the local name, in the same form as the QualifiedName
			// constants.
			if ( text.Length > 0 && ( char.IsWhiteSpace( text[ 0 ] ) || char.IsWhiteSpace( text[ text.Length - 1 ] ) ) )
				XmlElementBase.AddAttribute( element, "http://www.w3.org/XML/1998/namespace/space", "preserve" );

			// The text goes back to the caller through the ref parameter.
			value = text;
		}
	}

	#endregion // TextElement
}
