/*
 * Builds report objects from an XML stream. Read creates a fresh set of lookup tables, then walks
 * the nodes and hands each Report or Fragment element to its loader. The helper methods read typed
 * attributes from the reader's current node, and assemble drawing and layout values from a flat
 * property collection whose keys are a dotted category prefix plus a member name, such as
 * "Border.Left.Color". Pens, solid brushes, fonts, images, metafiles and inline styles are
 * memoized, so identical descriptions within one read share one instance. Read must run before any
 * helper, because it creates the tables they all use.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using Infragistics.Documents.Report.Grid;
using Infragistics.Documents.Report.Flow;
using Infragistics.Documents.Report.List;
using Infragistics.Documents.Report.Table;
using Infragistics.Documents.Report.Text;
using Infragistics.Documents.Report.Tree;
using Infragistics.Documents.Graphics;

namespace Infragistics.Documents.Report.IO.XML
{
	using Image = Infragistics.Documents.Graphics.Image;
	using Metafile = Infragistics.Documents.Graphics.Metafile;
	partial class Reader
	{
		/// <summary>
		/// Supplies the FontLoader, ImageLoader, MetafileLoader and PathResolver that the
		/// source-resolving methods consult, in that order of precedence after the '#' resource
		/// check.
		/// </summary>
		private readonly Report _report;
		/// <summary>
		/// Set only by the two-argument constructor; it stays null when the one-argument
		/// constructor is used.
		/// </summary>
		private          Container         _container;
		/// <summary>
		/// Raw bytes keyed by name. A font, image or metafile source starting with '#' is looked up
		/// here by the text after the '#'.
		/// </summary>
		private Dictionary< string, byte[] >                _resources;
		/// <summary>
		/// Objects defined once and referenced by id. A category with an Id key, or a color
		/// attribute starting with '#', resolves through these tables.
		/// </summary>
		private Dictionary< string, Color >                 _linkedColors;
		private Dictionary< string, Pen >                   _linkedPens;
		private Dictionary< string, Brush >                 _linkedBrushes;
		private Dictionary< string, Font >                  _linkedFonts;
		/// <summary>
		/// Caches styles built from a font and brush pair, so repeated inline formatting yields one
		/// Style instance.
		/// </summary>
		private Dictionary< ShortStyleHashKey, Style >                _inlineStyles;
		/// <summary>
		/// Keyed by name, size and style only, so the font's source is not part of the key.
		/// </summary>
		private Dictionary< FontHashKey, Font >                       _fonts;
		/// <summary>
		/// Holds solid brushes only, one per color; other brush kinds are built fresh on every
		/// request.
		/// </summary>
		private Dictionary< Color, Brush >                 _brushes;
		private Dictionary< Pen.HashKey, Pen >                   _pens;
		/// <summary>
		/// Keyed by source, converter and compressor together, so one file with two different
		/// converters gives two images.
		/// </summary>
		private Dictionary< Image.HashKey, Image >                 _images;
		/// <summary>
		/// Keyed only by the source string.
		/// </summary>
		private Dictionary< string, Metafile >              _metafiles;
		/// <summary>
		/// Lookup tables by id for containers, named styles and layout patterns, used by the
		/// loading code for later references.
		/// </summary>
		private Dictionary< string, IContainer >              _containers;
		private Dictionary< string, Style >                 _styles;
		private Dictionary< string, GridPattern >            _gridPatterns;
		private Dictionary< string, FlowPattern >            _flowPatterns;
		private Dictionary< string, ListPattern >            _listPatterns;
		private Dictionary< string, TreePattern >            _treePatterns;

		public Reader( Report report )
		{
			_report = report;
		}

		public Reader( Report report, Container container ): this( report )
		{
			_container = container;
		}

		/// <summary>
		/// Every table is recreated on each call, so cached objects and linked ids from an earlier
		/// read never leak into this one.
		/// </summary>
		public void Read( XmlTextReader reader )
		{
			_reader = reader;
			// The 25 is only an initial capacity; the tables grow as needed.
			_resources = new Dictionary< string, byte[] >( 25 );
			_linkedColors = new Dictionary< string, Color >( 25 );
			_linkedPens = new Dictionary< string, Pen >( 25 );
			_linkedBrushes = new Dictionary< string, Brush >( 25 );
			_linkedFonts = new Dictionary< string, Font >( 25 );
			_inlineStyles = new Dictionary< ShortStyleHashKey, Style >( 25 );
			_fonts = new Dictionary< FontHashKey, Font >( 25 );
			_brushes = new Dictionary< Color, Brush >( 25 );
			_pens = new Dictionary< Pen.HashKey, Pen >( 25 );
			_images = new Dictionary< Image.HashKey, Image >( 25 );
			_metafiles = new Dictionary< string, Metafile >( 25 );
			_containers = new Dictionary< string, IContainer >( 25 );
			_styles = new Dictionary< string, Style >( 25 );
			_textPatterns = new Dictionary< string, TextPattern >( 25 );
			_tablePatterns = new Dictionary< string, TablePattern >( 25 );
			_gridPatterns = new Dictionary< string, GridPattern >( 25 );
			_flowPatterns = new Dictionary< string, FlowPattern >( 25 );
			_listPatterns = new Dictionary< string, ListPattern >( 25 );
			_treePatterns = new Dictionary< string, TreePattern >( 25 );

			// The loop ends only when Next reports that no node is left; an element with any other
			// name is passed over.
			for ( ; ; )
			{
				// Move to the start of the next node.
				if ( !Next() )
					return;

				// Check latest node kind.
				if ( _reader.Name == "Report" )
					LoadReport();

				// This is not an else branch, so the name is checked again after LoadReport
				// returns. If LoadReport leaves the reader on a Fragment node, that fragment is
				// loaded in the same pass.
				if ( _reader.Name == "Fragment" )
					LoadFragment();
			}
		}

		/// <summary>
		/// Presence test only: an attribute with an empty value still counts as present.
		/// </summary>
		bool ContainsAttribute( string name )
		{
			string attribute = _reader.GetAttribute( name );

			if ( attribute != null )
				return true;
			return false;
		}

		/// <summary>
		/// With a null value this returns true exactly when the attribute is absent, because
		/// GetAttribute returns null for a missing attribute.
		/// </summary>
		bool ContainsAttribute( string name, string value )
		{
			if ( value == _reader.GetAttribute( name ) )
				return true;
			return false;
		}

		/// <summary>
		/// In the typed overloads that follow, the default is used only when the attribute is
		/// absent. A present but malformed value is not replaced by the default; the conversion
		/// throws instead.
		/// </summary>
		string GetAttribute( string name, string defaultValue )
		{
			string s = _reader.GetAttribute( name );

			if ( s != null )
				return s;
			return defaultValue;
		}

		/// <summary>
		/// Convert.ToInt32 throws FormatException for text such as "1.5" or "abc".
		/// </summary>
		int GetAttribute( string name, int defaultValue )
		{
			string s = _reader.GetAttribute( name );

			if ( s != null )
				return Convert.ToInt32( s );
			return defaultValue;
		}

		/// <summary>
		/// The text goes through Utils.Converter.ToPoints rather than a plain float parse, so every
		/// float attribute read this way passes through that converter.
		/// </summary>
		float GetAttribute( string name, float defaultValue )
		{
			string s = _reader.GetAttribute( name );

			if ( s != null )
				return Utils.Converter.ToPoints( s );
			return defaultValue;
		}

		/// <summary>
		/// Convert.ToBoolean accepts "True" or "False" in any letter case and throws on anything
		/// else, "1" included.
		/// </summary>
		bool GetAttribute( string name, bool defaultValue )
		{
			string s = _reader.GetAttribute( name );

			if ( s != null )
				return Convert.ToBoolean( s );
			return defaultValue;
		}

		/// <summary>
		/// Parsing uses the converter's DateTimeFormatInfo, so the result does not depend on the
		/// current thread culture.
		/// </summary>
		DateTime GetAttribute( string name, DateTime defaultValue )
		{
			string s = _reader.GetAttribute( name );

			if ( s != null )
				return Convert.ToDateTime( s, Utils.Converter.DateTimeFormatInfo );
			return defaultValue;
		}

		/// <summary>
		/// A value starting with '#' is first matched against the linked colors without its '#';
		/// "#Accent" finds the entry "Accent". If no entry matches, the whole string, '#' included,
		/// is passed to Color.Parse.
		/// </summary>
		Color GetAttribute( string name, Color defaultValue )
		{
			string s = _reader.GetAttribute( name );

			if ( s != null )
			{
				if ( s[ 0 ] == '#' )
				{
					string key = s.Substring( 1 );

					if ( _linkedColors.ContainsKey( key ) )
						return _linkedColors[ key ];
				}

				Color result = Color.Parse( s );

				if ( result != null )
					return result;
			}

			return defaultValue;
		}

		/// <summary>
		/// Returns null rather than an empty background when the category describes no brush, so
		/// callers can tell "not specified" from a value.
		/// </summary>
		Background GetBackground( string category, PropertyCollection properties )
		{
			Brush brush = GetBrush( category, properties );

			if ( brush != null )
				return new Background( brush );
			return null;
		}

		Border GetBorder( string category, PropertyCollection properties )
		{
			Pen pen = GetPen( category, properties );

			if ( pen != null )
				return new Border( pen );
			return null;
		}

		/// <summary>
		/// The category is extended per side. With "Border", the left pen is read from keys like
		/// "Border.Left.Color" and the corners from "Border.Corners.TopLeft.Radius". Only the parts
		/// found are assigned, the rest keep the Borders defaults, and null means nothing was
		/// found.
		/// </summary>
		Borders GetBorders( string category, PropertyCollection properties )
		{
			category = category + ".";

			Border left = GetBorder( category + "Left", properties );
			Border right = GetBorder( category + "Right", properties );
			Border top = GetBorder( category + "Top", properties );
			Border bottom = GetBorder( category + "Bottom", properties );
			Corners corners = GetCorners( category + "Corners", properties );

			if ( left != null || right != null || top != null || bottom != null || corners != null )
			{
				Borders result = new Borders();

				if ( left != null )
					result.Left = left;
				if ( right != null )
					result.Right = right;
				if ( top != null )
					result.Top = top;
				if ( bottom != null )
					result.Bottom = bottom;
				if ( corners != null )
					result.Corners = corners;

				return result;
			}

			return null;
		}

		/// <summary>
		/// Cache hit returns the shared instance, so two solid fills of the same color compare as
		/// the same object.
		/// </summary>
		Brush GetBrush( Color color )
		{
			if ( _brushes.ContainsKey( color ) )
				return _brushes[ color ];

			SolidColorBrush result = new SolidColorBrush( color );
			_brushes.Add( color, result );

			return result;
		}

		/// <summary>
		/// An Id key wins over all other keys and resolves through the linked brushes; an unknown
		/// id throws KeyNotFoundException. Without Id or Type the result is null. An unrecognized
		/// Type name makes Enum.Parse throw ArgumentException.
		/// </summary>
		Brush GetBrush( string category, PropertyCollection properties )
		{
			category = category + ".";

			if ( properties.ContainsKey( category + "Id" ) )
			{
				string id = properties.GetValue( category + "Id", (string)null );
				return _linkedBrushes[ id ];
			}

			if ( properties.ContainsKey( category + "Type" ) )
			{
				string type = properties.GetValue( category + "Type", "SolidColor" );
				bool seal = properties.GetValue( category + "Sealed", false );

				switch ( (BrushType)Enum.Parse( typeof( BrushType ), type ) )
				{
				// When sealed, a stock brush is looked up by the color's name. If none comes back,
				// the cached solid brush for the color is used, so an unsealed solid brush is
				// always shared through _brushes.
				case BrushType.SolidColor:
				{
					Color color = properties.GetValue( category + "Color", Colors.Black );
					Brush brush = (Brush)null;

					if ( seal )
						brush = Brushes.GetBrush( color.Name );
					return brush ?? GetBrush( color );
				}
				case BrushType.Hatch:
				{
					// Both colors default to black when their keys are absent.
					HatchStyle style = (HatchStyle)Enum.Parse( typeof( HatchStyle ), properties.GetValue( category + "Style", "Cross" ) );
					Color foreColor = properties.GetValue( category + "ForeColor", Colors.Black );
					Color backColor = properties.GetValue( category + "BackColor", Colors.Black );

					HatchBrush result = new HatchBrush( style, foreColor, backColor );
					if ( seal )
						result.Seal();

					return result;
				}
				case BrushType.LinearGradient:
				{
					float angle = properties.GetValue( category + "Angle", 0f );
					// Blend holds an object value rather than a string. When it is present,
					// StartColor and EndColor are ignored.
					ColorBlend blend = (ColorBlend)properties.GetValue( category + "Blend", (object)null );

					if ( blend == null )
					{
						Color startColor = properties.GetValue( category + "StartColor", Colors.Black );
						Color endColor = properties.GetValue( category + "EndColor", Colors.Black );

						LinearGradientBrush result = new LinearGradientBrush( startColor, endColor, angle );
						if ( seal )
							result.Seal();

						return result;
					}
					else
					{
						LinearGradientBrush result = new LinearGradientBrush( blend, angle );
						if ( seal )
							result.Seal();

						return result;
					}
				}
				// Without a Blend this case breaks out of the switch, and the method returns null.
				case BrushType.LinearGradientDirect:
				{
					ColorBlend blend = (ColorBlend)properties.GetValue( category + "Blend", (object)null );

					if ( blend != null )
					{
						Rectangle rectangle = GetRectangle( category + "Rectangle", properties );
						Matrix transform = GetMatrix( category + "Transform", properties );

						LinearGradientDirectBrush result = new LinearGradientDirectBrush( blend, rectangle, transform );
						if ( seal )
							result.Seal();

						return result;
					}

					break;
				}
				case BrushType.RadialGradient:
				{
					bool circular = properties.GetValue( category + "Circular", false );
					float angle = properties.GetValue( category + "Angle", 0f );
					ColorBlend blend = (ColorBlend)properties.GetValue( category + "Blend", (object)null );

					RadialGradientBrush result;
					if ( blend == null )
					{
						Color startColor = properties.GetValue( category + "StartColor", Colors.Black );
						Color endColor = properties.GetValue( category + "EndColor", Colors.Black );

						result = new RadialGradientBrush( startColor, endColor, angle );
					}
					else
					{
						result = new RadialGradientBrush( blend, angle );
					}

					// Center and Focus fall back to (0, 0) when their keys are absent, and each
					// radius falls back to 0.5.
					result.Center = GetPoint( category + "Center", properties );
					result.RadiusX = properties.GetValue( category + "RadiusX", 0.5f );
					result.RadiusY = properties.GetValue( category + "RadiusY", 0.5f );
					result.Focus = GetPoint( category + "Focus", properties );
					result.Circular = circular;

					if ( seal )
						result.Seal();

					return result;
				}
				case BrushType.RadialGradientDirect:
				{
					// Like the direct linear case, a missing Blend yields null instead of a brush.
					ColorBlend blend = (ColorBlend)properties.GetValue( category + "Blend", (object)null );

					if ( blend != null )
					{
						Point center = GetPoint( category + "Center", properties );
						float radiusX = properties.GetValue( category + "RadiusX", 0.5f );
						float radiusY = properties.GetValue( category + "RadiusY", 0.5f );
						Point focus = GetPoint( category + "Focus", properties );
						Matrix transform = GetMatrix( category + "Transform", properties );

						RadialGradientDirectBrush result = new RadialGradientDirectBrush( blend, center, radiusX, radiusY, focus, transform );

						bool circular = properties.GetValue( category + "Circular", false );
						result.Circular = circular;

						if ( seal )
							result.Seal();

						return result;
					}

					break;
				}
				case BrushType.Texture:
				{
					// A Source key is required here, because GetImage reads its first character.
					// The image is shared through the image cache, so two textures with the same
					// source, converter and compressor use one Image.
					string source = properties.GetValue( category + "Source", (string)null );

					ImageConverter converter = LoadImageConverter( Utils.Converter.Split( properties.GetValue( category + "Converter", (string)null ) ) );
					ImageCompressor compressor = LoadImageCompressor( Utils.Converter.Split( properties.GetValue( category + "Compressor", (string)null ) ) );
					Image image = GetImage( source, converter, compressor );

					// Scale defaults to 1 and angle and offsets to 0, which leaves the image
					// untransformed.
					float angle = properties.GetValue( category + "Angle", 0f );
					float scaleX = properties.GetValue( category + "ScaleX", 1f );
					float scaleY = properties.GetValue( category + "ScaleY", 1f );
					float offsetX = properties.GetValue( category + "OffsetX", 0f );
					float offsetY = properties.GetValue( category + "OffsetY", 0f );

					TextureBrush result = new TextureBrush( image, angle, scaleX, scaleY, offsetX, offsetY );
					if ( seal )
						result.Seal();

					return result;
				}
				case BrushType.TextureDirect:
				{
					string source = properties.GetValue( category + "Source", (string)null );

					ImageConverter converter = LoadImageConverter( Utils.Converter.Split( properties.GetValue( category + "Converter", (string)null ) ) );
					ImageCompressor compressor = LoadImageCompressor( Utils.Converter.Split( properties.GetValue( category + "Compressor", (string)null ) ) );
					Image image = GetImage( source, converter, compressor );

					// Missing Transform entries fall back to the identity matrix through
					// GetMatrix.
					Matrix transform = GetMatrix( category + "Transform", properties );

					TextureDirectBrush result = new TextureDirectBrush( image, transform );
					if ( seal )
						result.Seal();

					return result;
				}
				}
			}

			return null;
		}

		/// <summary>
		/// Either key alone is enough. The missing side defaults to Left or Top, so only "Vertical"
		/// = "Bottom" gives Left/Bottom.
		/// </summary>
		ContentAlignment GetContentAlignment( string category, PropertyCollection properties )
		{
			category = category + ".";

			if ( properties.ContainsKey( category + "Horizontal" ) ||
			     properties.ContainsKey( category + "Vertical" ) )
			{
				Alignment horizontal = (Alignment)Enum.Parse( typeof( Alignment ), properties.GetValue( category + "Horizontal", "Left" ) );
				Alignment vertical = (Alignment)Enum.Parse( typeof( Alignment ), properties.GetValue( category + "Vertical", "Top" ) );

				return new ContentAlignment( horizontal, vertical );
			}

			return null;
		}

		/// <summary>
		/// GetPen is called before the dot is appended because GetPen adds its own. A radius with
		/// no pen keys still yields a corner, drawn with Pens.Black.
		/// </summary>
		Corner GetCorner( string category, PropertyCollection properties )
		{
			Pen pen = GetPen( category, properties );
			category = category + ".";

			// Null only when neither pen keys nor a Radius key are present.
			if ( pen == null && !properties.ContainsKey( category + "Radius" ) )
				return null;

			if ( pen == null )
				pen = Pens.Black;

			float radius = properties.GetValue( category + "Radius", 0f );

			return new Corner( pen, radius );
		}

		/// <summary>
		/// Each corner reads keys such as "Border.Corners.TopLeft.Radius". Null means no corner was
		/// described, and only the corners found are assigned.
		/// </summary>
		Corners GetCorners( string category, PropertyCollection properties )
		{
			category = category + ".";

			Corner topLeft = GetCorner( category + "TopLeft", properties );
			Corner topRight = GetCorner( category + "TopRight", properties );
			Corner bottomLeft = GetCorner( category + "BottomLeft", properties );
			Corner bottomRight = GetCorner( category + "BottomRight", properties );

			if ( topLeft != null || topRight != null || bottomLeft != null || bottomRight != null )
			{
				Corners result = new Corners();

				if ( topLeft != null )
					result.TopLeft = topLeft;
				if ( topRight != null )
					result.TopRight = topRight;
				if ( bottomLeft != null )
					result.BottomLeft = bottomLeft;
				if ( bottomRight != null )
					result.BottomRight = bottomRight;

				return result;
			}

			return null;
		}

		/// <summary>
		/// An Id key wins and resolves through the linked fonts, throwing for an unknown id.
		/// Otherwise name defaults to Arial and size to 12, and each true flag is OR-ed into the
		/// style; Bold and Underline both true give Bold | Underline.
		/// </summary>
		Font GetFont( string category, PropertyCollection properties )
		{
			category = category + ".";

			if ( properties.ContainsKey( category + "Id" ) )
			{
				string id = properties.GetValue( category + "Id", (string)null );
				return _linkedFonts[ id ];
			}

			string source = properties.GetValue( category + "Source", (string)null );
			string name = properties.GetValue( category + "Name", "Arial" );
			float size = properties.GetValue( category + "Size", 12f );
			FontStyle style = FontStyle.Regular;

			if ( properties.GetValue( category + "Bold", false ) )
				style |= FontStyle.Bold;

			if ( properties.GetValue( category + "Italic", false ) )
				style |= FontStyle.Italic;

			if ( properties.GetValue( category + "Strikeout", false ) )
				style |= FontStyle.Strikeout;

			if ( properties.GetValue( category + "DoubleStrikeout", false ) )
				style |= FontStyle.DoubleStrikeout;

			if ( properties.GetValue( category + "Underline", false ) )
				style |= FontStyle.Underline;

			if ( properties.GetValue( category + "DoubleUnderline", false ) )
				style |= FontStyle.DoubleUnderline;

			// The result may be a cached instance shared with earlier requests. The Embed, Subset
			// and Seal settings below therefore apply to that shared font.
			Font result = GetFont( name, size, style, source );

			// Preferences are touched only when the key is present, so an absent key keeps
			// whatever the font already had.
			if ( properties.ContainsKey( category + "Embed" ) )
				result.Preferences.Embed = properties.GetValue( category + "Embed", false );

			if ( properties.ContainsKey( category + "Subset" ) )
				result.Preferences.Subset = properties.GetValue( category + "Subset", false );

			bool seal = properties.GetValue( category + "Sealed", false );

			if ( seal )
				result.Seal();

			return result;
		}

		/// <summary>
		/// Because the key ignores source, a second request with the same name, size and style gets
		/// the first font even when its source differs.
		/// </summary>
		Font GetFont( string name, float size, FontStyle style, string source )
		{
			FontHashKey key = new FontHashKey( name, size, style );

			if ( _fonts.ContainsKey( key ) )
				return _fonts[ key ];

			Font result;

			if ( source != null )
			{
				// '#' is checked before the loader prefix. The loader receives the text after the
				// seven-character "Loader:" prefix, and the name, size and style are then not used
				// in building the font. Without a FontLoader, a "Loader:" source falls through to
				// path handling as it stands.
				if ( source[ 0 ] == '#' )
				{
					result = new Font( name, size, style, _resources[ source.Substring( 1 ) ] );
				}
				else if ( _report.FontLoader != null && source.StartsWith( "Loader:" ) )
				{
					result = _report.FontLoader.Load( source.Substring( 7 ) );
				}
				else if ( _report.PathResolver != null )
				{
					result = new Font( name, size, style, _report.PathResolver.Resolve( source ) );
				}
				else
				{
					result = new Font( name, size, style, source );
				}
			}
			else
			{
				result = new Font( name, size, style );
			}

			_fonts.Add( key, result );

			return result;
		}

		/// <summary>
		/// Missing sides default to 0; null means neither key is present.
		/// </summary>
		HorizontalMargins GetHorizontalMargins( string category, PropertyCollection properties )
		{
			category = category + ".";

			if ( properties.ContainsKey( category + "Left" ) ||
			     properties.ContainsKey( category + "Right" ) )
			{
				float left = properties.GetValue( category + "Left", 0f );
				float right = properties.GetValue( category + "Right", 0f );

				return new HorizontalMargins( left, right );
			}

			return null;
		}

		/// <summary>
		/// The source routing matches GetFont. A null or empty source throws when its first
		/// character is read.
		/// </summary>
		Image GetImage( string source, ImageConverter converter, ImageCompressor compressor )
		{
			Image.HashKey key = new Image.HashKey( source, converter, compressor );

			if ( _images.ContainsKey( key ) )
				return _images[ key ];

			Image result;

			if ( source[ 0 ] == '#' )
			{
				result = new Image( new MemoryStream( _resources[ source.Substring( 1 ) ] ) );
			}

			else if ( _report.ImageLoader != null && source.StartsWith( "Loader:" ) )
			{
				result = _report.ImageLoader.Load( source.Substring( 7 ) );
			}
			else if ( _report.PathResolver != null )
			{
				result = new Image( _report.PathResolver.Resolve( source ) );
			}
			else
			{
				result = new Image( source );
			}

			// Converter and compressor are assigned on every new image, an image returned by the
			// loader included.
			result.Preferences.Converter = converter;
			result.Preferences.Compressor = compressor;

			_images.Add( key, result );

			return result;
		}

		/// <summary>
		/// Any one of the four keys is enough, and the missing sides default to 0.
		/// </summary>
		static Indents GetIndents( string category, PropertyCollection properties )
		{
			category = category + ".";

			if ( properties.ContainsKey( category + "Left" ) ||
			     properties.ContainsKey( category + "Right" ) ||
			     properties.ContainsKey( category + "Top" ) ||
			     properties.ContainsKey( category + "Bottom" ) )
			{
				float left = properties.GetValue( category + "Left", 0f );
				float right = properties.GetValue( category + "Right", 0f );
				float top = properties.GetValue( category + "Top", 0f );
				float bottom = properties.GetValue( category + "Bottom", 0f );

				return new Indents( left, right, top, bottom );
			}

			return null;
		}

		/// <summary>
		/// Any one of the seven keys creates the bullets. Each optional property passes its current
		/// value as the default, so a missing key keeps what the Bullets constructor set.
		/// </summary>
		Bullets GetListBullets( string category, PropertyCollection properties )
		{
			category = category + ".";

			if ( properties.ContainsKey( category + "Type" ) ||
			     properties.ContainsKey( category + "Style" ) ||
				 properties.ContainsKey( category + "Template" ) ||
				 properties.ContainsKey( category + "Glyph" ) ||
				 properties.ContainsKey( category + "Indent" ) ||
			     properties.ContainsKey( category + "OffsetX" ) ||
			     properties.ContainsKey( category + "OffsetY" ) )
			{
				BulletType type = (BulletType)Enum.Parse( typeof( BulletType ), properties.GetValue( category + "Type", "BlackCircle" ) );

				// A missing or unknown style id gives the default text style rather than throwing.
				Style style = GetStyle( properties.GetValue( category + "Style", (string)null ) );

				Bullets result = new Bullets( type, style );
				result.Template = properties.GetValue( category + "Template", result.Template );
				result.Glyph = properties.GetValue( category + "Glyph", result.Glyph );
				result.Indent = properties.GetValue( category + "Indent", result.Indent );
				result.OffsetX = properties.GetValue( category + "OffsetX", result.OffsetX );
				result.OffsetY = properties.GetValue( category + "OffsetY", result.OffsetY );

				return result;
			}

			return null;
		}

		/// <summary>
		/// All keys absent gives the identity matrix (1, 0, 0, 1, 0, 0), and each missing entry
		/// takes its identity value.
		/// </summary>
		static Matrix GetMatrix( string category, PropertyCollection properties )
		{
			category = category + ".";

			float m11 = properties.GetValue( category + "M11", 1f );
			float m12 = properties.GetValue( category + "M12", 0f );
			float m21 = properties.GetValue( category + "M21", 0f );
			float m22 = properties.GetValue( category + "M22", 1f );
			float offsetX = properties.GetValue( category + "OffsetX", 0f );
			float offsetY = properties.GetValue( category + "OffsetY", 0f );

			return new Matrix( m11, m12, m21, m22, offsetX, offsetY );
		}

		/// <summary>
		/// The source routing matches GetImage, with MetafileLoader used for "Loader:" sources.
		/// </summary>
		Metafile GetMetafile( string source )
		{
			if ( _metafiles.ContainsKey( source ) )
				return _metafiles[ source ];

			Metafile result;

			if ( source[ 0 ] == '#' )
			{
				result = new Metafile( new MemoryStream( _resources[ source.Substring( 1 ) ] ) );
			}

			else if ( _report.MetafileLoader != null && source.StartsWith( "Loader:" ) )
			{
				result = _report.MetafileLoader.Load( source.Substring( 7 ) );
			}
			else if ( _report.PathResolver != null )
			{
				result = new Metafile( _report.PathResolver.Resolve( source ) );
			}
			else
			{
				result = new Metafile( source );
			}

			_metafiles.Add( source, result );

			return result;
		}

		Paddings GetPaddings( string category, PropertyCollection properties )
		{
			category = category + ".";

			if ( properties.ContainsKey( category + "Left" ) ||
			     properties.ContainsKey( category + "Right" ) ||
			     properties.ContainsKey( category + "Top" ) ||
			     properties.ContainsKey( category + "Bottom" ) )
			{
				float left = properties.GetValue( category + "Left", 0f );
				float right = properties.GetValue( category + "Right", 0f );
				float top = properties.GetValue( category + "Top", 0f );
				float bottom = properties.GetValue( category + "Bottom", 0f );

				return new Paddings( left, right, top, bottom );
			}

			return null;
		}

		/// <summary>
		/// The defaults differ from content alignment: a missing side falls back to Right or
		/// Bottom.
		/// </summary>
		static PageNumberAlignment GetPageNumberAlignment( string category, PropertyCollection properties )
		{
			category = category + ".";

			if ( properties.ContainsKey( category + "Horizontal" ) ||
			     properties.ContainsKey( category + "Vertical" ) )
			{
				Alignment horizontal = (Alignment)Enum.Parse( typeof( Alignment ), properties.GetValue( category + "Horizontal", "Right" ) );
				Alignment vertical = (Alignment)Enum.Parse( typeof( Alignment ), properties.GetValue( category + "Vertical", "Bottom" ) );

				return new PageNumberAlignment( horizontal, vertical );
			}

			return null;
		}

		/// <summary>
		/// A missing dimension falls back to the Letter page size, so only Width = 500 gives 500 by
		/// the Letter height.
		/// </summary>
		static PageSize GetPageSize( string category, PropertyCollection properties )
		{
			category = category + ".";

			if ( properties.ContainsKey( category + "Width" ) ||
			     properties.ContainsKey( category + "Height" ) )
			{
				float width = properties.GetValue( category + "Width", PageSizes.Letter.Width );
				float height = properties.GetValue( category + "Height", PageSizes.Letter.Height );

				return new PageSize( width, height );
			}

			return null;
		}

		/// <summary>
		/// An Id key wins and resolves through the linked pens. A Sealed key alone does not create
		/// a pen; one of the six listed keys must be present.
		/// </summary>
		Pen GetPen( string category, PropertyCollection properties )
		{
			category = category + ".";

			if ( properties.ContainsKey( category + "Id" ) )
			{
				string id = properties.GetValue( category + "Id", (string)null );
				return _linkedPens[ id ];
			}

			if ( properties.ContainsKey( category + "Color" ) ||
			     properties.ContainsKey( category + "Width" ) ||
			     properties.ContainsKey( category + "Style" ) ||
			     properties.ContainsKey( category + "Cap" ) ||
			     properties.ContainsKey( category + "Join" ) ||
			     properties.ContainsKey( category + "MiterLimit" ) )
			{
				Color color = properties.GetValue( category + "Color", Colors.Black );
				float width = properties.GetValue( category + "Width", 1f );
				DashStyle style = (DashStyle)Enum.Parse( typeof( DashStyle ), properties.GetValue( category + "Style", "Solid" ) );
				LineCap cap = (LineCap)Enum.Parse( typeof( LineCap ), properties.GetValue( category + "Cap", "Flat" ) );
				LineJoin join = (LineJoin)Enum.Parse( typeof( LineJoin ), properties.GetValue( category + "Join", "Miter" ) );
				float miterLimit = properties.GetValue( category + "MiterLimit", 10f );

				// The pen comes from the cache, so sealing here seals the instance shared by every
				// equal pen in this read.
				Pen result = GetPen( color, width, style, cap, join, miterLimit );
				bool seal = properties.GetValue( category + "Sealed", false );

				if ( seal )
					result.Seal();

				return result;
			}

			return null;
		}

		/// <summary>
		/// All six values form the key, so pens that differ only in miter limit are separate
		/// instances.
		/// </summary>
		Pen GetPen( Color color, float width, DashStyle style, LineCap cap, LineJoin join, float miterLimit )
		{
			Pen.HashKey key = new Pen.HashKey( color, width, style, cap, join, miterLimit );

			if ( _pens.ContainsKey( key ) )
				return _pens[ key ];

			Pen result = new Pen( color, width, style, cap, join, miterLimit );
			_pens.Add( key, result );

			return result;
		}

		/// <summary>
		/// Missing coordinates default to 0, so an absent point is the origin.
		/// </summary>
		static Point GetPoint( string category, PropertyCollection properties )
		{
			category = category + ".";

			float  x = properties.GetValue( category + "X", 0f );
			float  y = properties.GetValue( category + "Y", 0f );

			return new Point( x, y );
		}

		/// <summary>
		/// Every missing field defaults to 0, giving an empty rectangle at the origin when no keys
		/// exist.
		/// </summary>
		static Rectangle GetRectangle( string category, PropertyCollection properties )
		{
			category = category + ".";

			float  x = properties.GetValue( category + "X", 0f );
			float  y = properties.GetValue( category + "Y", 0f );
			float width = properties.GetValue( category + "Width", 0f );
			float height = properties.GetValue( category + "Height", 0f );

			return new Rectangle( x, y, width, height );
		}

		/// <summary>
		/// Any one of the four keys is enough, and the missing sides default to 0.
		/// </summary>
		Margins GetMargins( string category, PropertyCollection properties )
		{
			category = category + ".";

			if ( properties.ContainsKey( category + "Left" ) ||
			     properties.ContainsKey( category + "Right" ) ||
			     properties.ContainsKey( category + "Top" ) ||
			     properties.ContainsKey( category + "Bottom" ) )
			{
				float left = properties.GetValue( category + "Left", 0f );
				float right = properties.GetValue( category + "Right", 0f );
				float top = properties.GetValue( category + "Top", 0f );
				float bottom = properties.GetValue( category + "Bottom", 0f );

				return new Margins( left, right, top, bottom );
			}

			return null;
		}

		/// <summary>
		/// Unlike the linked lookups, a null or unknown id does not throw; it falls back to the
		/// default text style.
		/// </summary>
		Style GetStyle( string id )
		{
			if ( id != null && _styles.ContainsKey( id ) )
				return _styles[ id ];

			return Infragistics.Documents.Report.Text.Text.DefaultStyle;
		}

		/// <summary>
		/// Instances are shared per font and brush pair, so a change to one affects every text that
		/// got the same pair.
		/// </summary>
		Style GetStyle( Font font, Brush brush )
		{
			ShortStyleHashKey key = new ShortStyleHashKey( font, brush );

			if ( _inlineStyles.ContainsKey( key ) )
				return _inlineStyles[ key ];

			Style result = new Style( font, brush );
			_inlineStyles.Add( key, result );

			return result;
		}

		/// <summary>
		/// Defaults match content alignment: Left and Top.
		/// </summary>
		static TextAlignment GetTextAlignment( string category, PropertyCollection properties )
		{
			category = category + ".";

			if ( properties.ContainsKey( category + "Horizontal" ) ||
			     properties.ContainsKey( category + "Vertical" ) )
			{
				Alignment horizontal = (Alignment)Enum.Parse( typeof( Alignment ), properties.GetValue( category + "Horizontal", "Left" ) );
				Alignment vertical = (Alignment)Enum.Parse( typeof( Alignment ), properties.GetValue( category + "Vertical", "Top" ) );

				return new TextAlignment( horizontal, vertical );
			}

			return null;
		}

		/// <summary>
		/// Any one of First, Left or Right is enough, and the missing ones default to 0.
		/// </summary>
		static Infragistics.Documents.Report.Text.Indents GetTextIndents( string category, PropertyCollection properties )
		{
			category = category + ".";

			if ( properties.ContainsKey( category + "First" ) ||
			     properties.ContainsKey( category + "Left" ) ||
			     properties.ContainsKey( category + "Right" ) )
			{
				float first = properties.GetValue( category + "First", 0f );
				float left = properties.GetValue( category + "Left", 0f );
				float right = properties.GetValue( category + "Right", 0f );

				return new Infragistics.Documents.Report.Text.Indents( first, left, right );
			}

			return null;
		}

		/// <summary>
		/// The category is used as the key itself, with no dot appended. The value is stored as an
		/// object and is null when absent.
		/// </summary>
		static Infragistics.Documents.Report.Text.Tabs GetTextTabs( string category, PropertyCollection properties )
		{
			return (Infragistics.Documents.Report.Text.Tabs)properties.GetValue( category, (object)null );
		}

		/// <summary>
		/// Reads a pen under the category and wraps it; null when no pen keys or Id are present.
		/// </summary>
		Lines GetTreeLines( string category, PropertyCollection properties )
		{
			Pen pen = GetPen( category, properties );

			if ( pen != null )
				return new Lines( pen );

			return null;
		}
	}
}
