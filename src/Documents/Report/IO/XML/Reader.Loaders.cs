using System;
using System.Xml;
using Infragistics.Documents.Graphics;
using Infragistics.Documents.Report.Preferences.PDF;
using Infragistics.Documents.Report.Text;
using Infragistics.Documents.Report.Tree;
using Infragistics.Documents.Utils;

namespace Infragistics.Documents.Report.IO.XML
{
	/// <summary>
	/// The loaders the other pieces call that have no body of their own there; each reads what
	/// Writer writes for the same object.
	/// </summary>
	internal partial class Reader
	{
		#region Load Underlined Text

		/// <summary>
		/// Like the bold and italic runs: the content takes the current style with its font
		/// underlined, and nested runs add their own style on top.
		/// </summary>
		private void LoadUnderlinedText( IText text, Style style, Hyperlink hyperlink )
		{
			Font font = style.Font;
			Brush brush = style.Brush;
			style = GetStyle( GetFont( font.Name, font.Size, font.Style | FontStyle.Underline, null ), brush );

			if ( _reader.IsEmptyElement )
				return;

			while ( _reader.EOF == false )
			{
				_reader.Read();

				switch ( _reader.NodeType )
				{
					case XmlNodeType.Element:
						if ( _underlinedTextSymbols.ContainsKey( _reader.Name ) )
						{
							switch ( _underlinedTextSymbols[ _reader.Name ] )
							{
								case 2:
									LoadBoldText( text, style, hyperlink );
									break;
								case 3:
									LoadItalicText( text, style, hyperlink );
									break;
								case 4:
									LoadAllCapsText( text, style, hyperlink );
									break;
								case 5:
									LoadSmallCapsText( text, style, hyperlink );
									break;
								case 6:
									LoadTextInjector( text, style, hyperlink );
									break;
							}
						}
						break;
					case XmlNodeType.Text:
					case XmlNodeType.Whitespace:
						text.AddContent( _reader.Value, style, hyperlink );
						break;
					case XmlNodeType.EndElement:
						if ( _underlinedTextSymbols.ContainsKey( _reader.Name ) && _underlinedTextSymbols[ _reader.Name ] == 1 )
							return;
						break;
				}
			}
		}

		#endregion Load Underlined Text

		#region Load Vertical Borders

		/// <summary>
		/// Both sides receive the same shorthand values, as for the horizontal pair.
		/// </summary>
		private void LoadVerticalBorders( string category, PropertyCollection properties, string[] values )
		{
			if ( values == null || values.Length == 0 )
				return;

			LoadBorder( category + "Top", properties, values );
			LoadBorder( category + "Bottom", properties, values );
		}

		private void LoadVerticalBorders( string category, string path, PropertyCollection properties )
		{
			LoadBorder( category + "Top", path, properties );
			LoadBorder( category + "Bottom", path, properties );
		}

		#endregion Load Vertical Borders

		#region Load Vertical Margins

		/// <summary>
		/// One value sets both sides, and two values set Top then Bottom, as the writer gives them.
		/// </summary>
		private void LoadVerticalMargins( string category, PropertyCollection properties, string[] values )
		{
			if ( values == null || values.Length == 0 )
				return;

			category = category + ".";

			if ( values.Length == 1 )
			{
				properties.SetValue( category + "Top", Converter.ToPoints( values[ 0 ] ) );
				properties.SetValue( category + "Bottom", Converter.ToPoints( values[ 0 ] ) );
			}
			else if ( values.Length == 2 )
			{
				properties.SetValue( category + "Top", Converter.ToPoints( values[ 0 ] ) );
				properties.SetValue( category + "Bottom", Converter.ToPoints( values[ 1 ] ) );
			}
		}

		private void LoadVerticalMargins( string category, string path, PropertyCollection properties )
		{
			category = category + ".";
			if ( path.Length > 0 )
				path = path + ".";

			if ( ContainsAttribute( path + "Top" ) )
				properties.SetValue( category + "Top", GetAttribute( path + "Top", 0f ) );
			if ( ContainsAttribute( path + "Bottom" ) )
				properties.SetValue( category + "Bottom", GetAttribute( path + "Bottom", 0f ) );
		}

		#endregion Load Vertical Margins

		#region Load Width

		/// <summary>
		/// Reads the Width attribute in the forms the writer gives it: "Max", "Auto", "50%",
		/// "50% [10, 200]" or a fixed length; without the attribute the current width is kept.
		/// </summary>
		private Width LoadWidth( Width defaultValue )
		{
			string val = _reader.GetAttribute( "Width" );

			if ( val == null )
				return defaultValue;

			if ( val.Equals( "Max" ) )
				return MaxWidth.Instance;

			if ( val.Equals( "Auto" ) )
				return AutoWidth.Instance;

			if ( val.EndsWith( "]" ) )
			{
				int endPercent = val.IndexOf( '%' );
				int startExtension = val.IndexOf( '[' );
				string percent = val.Substring( 0, endPercent ).Trim();
				string extension = val.Substring( startExtension + 1, val.Length - startExtension - 2 ).Trim();
				string[] vals = Converter.Split( extension );
				return new RelativeWidth( Convert.ToSingle( percent, Converter.NumberFormatInfo ), Converter.ToPoints( vals[ 0 ] ), Converter.ToPoints( vals[ 1 ] ) );
			}

			if ( val.EndsWith( "%" ) )
				return new RelativeWidth( Convert.ToSingle( val.Substring( 0, val.Length - 1 ).Trim(), Converter.NumberFormatInfo ) );

			return new FixedWidth( Converter.ToPoints( val ) );
		}

		#endregion Load Width

		#region Load Viewer

		private void LoadViewer( IViewer viewer )
		{
			viewer.HideToolbar = GetAttribute( "HideToolbar", viewer.HideToolbar );
			viewer.HideMenubar = GetAttribute( "HideMenubar", viewer.HideMenubar );
			viewer.HideWindowUI = GetAttribute( "HideWindowUI", viewer.HideWindowUI );
			viewer.FitWindow = GetAttribute( "FitWindow", viewer.FitWindow );
			viewer.CenterWindow = GetAttribute( "CenterWindow", viewer.CenterWindow );
		}

		#endregion Load Viewer

		#region Load Tree Pattern

		/// <summary>
		/// A tree pattern as the writer gives it under Patterns: Id, the frame attributes or
		/// elements, and its node pattern.
		/// </summary>
		private void LoadTreePattern()
		{
			string id = GetAttribute( "Id", (string)null );
			TreePattern pattern = new TreePattern();

			PropertyCollection properties = new PropertyCollection();
			LoadBorders( "Borders", properties, Converter.Split( GetAttribute( "Borders", (string)null ) ) );
			LoadBorders( "Borders", "Borders", properties );
			LoadMargins( "Margins", properties, Converter.Split( GetAttribute( "Margins", (string)null ) ) );
			LoadMargins( "Margins", "Margins", properties );
			LoadPaddings( "Paddings", properties, Converter.Split( GetAttribute( "Paddings", (string)null ) ) );
			LoadPaddings( "Paddings", "Paddings", properties );
			LoadBackground( "Background", properties, Converter.Split( GetAttribute( "Background", (string)null ) ) );
			LoadBackground( "Background", "Background", properties );

			if ( !_reader.IsEmptyElement )
			{
				bool loop = true;

				while ( loop )
				{
					if ( !Next() )
						return;

					if ( !_treePatternSymbols.ContainsKey( _reader.Name ) )
						continue;

					short symbol = _treePatternSymbols[ _reader.Name ];

					switch ( _reader.NodeType )
					{
						case XmlNodeType.Element:
							switch ( symbol )
							{
								case 2: LoadTreeNodePattern( pattern.Node ); break;
								case 3: LoadBorders( "Borders", "", properties ); break;
								case 4: LoadMargins( "Margins", "", properties ); break;
								case 5: LoadPaddings( "Paddings", "", properties ); break;
								case 6: LoadBackground( "Background", "", properties ); break;
							}
							break;
						case XmlNodeType.EndElement:
							if ( symbol == 1 )
								loop = false;
							break;
					}
				}
			}

			Borders borders = GetBorders( "Borders", properties );
			Margins margins = GetMargins( "Margins", properties );
			Paddings paddings = GetPaddings( "Paddings", properties );
			Background background = GetBackground( "Background", properties );

			if ( borders != null )
				pattern.Borders = borders;
			if ( margins != null )
				pattern.Margins = margins;
			if ( paddings != null )
				pattern.Paddings = paddings;
			if ( background != null )
				pattern.Background = background;

			_treePatterns.Add( id, pattern );
		}

		#endregion Load Tree Pattern

		#region Set Point

		/// <summary>
		/// Gives a point its default coordinates unless a value was already collected for it, so
		/// the attribute forms read afterwards still override it.
		/// </summary>
		private static void SetPoint( string category, PropertyCollection properties, float x, float y )
		{
			category = category + ".";

			if ( !properties.ContainsKey( category + "X" ) )
				properties.SetValue( category + "X", x );
			if ( !properties.ContainsKey( category + "Y" ) )
				properties.SetValue( category + "Y", y );
		}

		#endregion Set Point

		#region Update Properties

		/// <summary>
		/// Applies the page settings collected for a section (attributes and child elements) to
		/// it; settings that were not given keep the section's values.
		/// </summary>
		private void UpdateProperties( Section.ISection section, PropertyCollection properties )
		{
			PageSize pageSize = GetPageSize( "PageSize", properties );
			ContentAlignment alignment = GetContentAlignment( "PageAlignment", properties );
			Borders borders = GetBorders( "PageBorders", properties );
			Margins margins = GetMargins( "PageSpacings", properties );
			Paddings paddings = GetPaddings( "PagePaddings", properties );
			Background background = GetBackground( "PageBackground", properties );

			if ( pageSize != null )
				section.PageSize = pageSize;
			if ( alignment != null )
				section.PageAlignment = alignment;
			if ( borders != null )
				section.PageBorders = borders;
			if ( margins != null )
				section.PageMargins = margins;
			if ( paddings != null )
				section.PagePaddings = paddings;
			if ( background != null )
				section.PageBackground = background;
		}

		#endregion Update Properties
	}
}
