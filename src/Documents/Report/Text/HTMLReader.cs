/*
 * Turns a string of simple HTML markup into calls to Text.AddContent. It walks the elements the
 * HTML Reader yields and keeps a running font name, size, style flags, colour and hyperlink. Tag
 * names are looked up in the static symbol table and dispatched by number, and unknown tags are
 * skipped. Font tags save and restore name, size and colour on a stack, while b, i and u only set
 * or clear flags. Every Style passed to the text is built through three instance caches, so
 * repeated combinations reuse the same objects, even across Read calls.
 */
#region Using Directives

using System;
using System.IO;
using System.Collections;
using System.Collections.Generic;

using Infragistics.Documents.Graphics;
using Infragistics.Documents.Utils;
using Infragistics.Documents.HTML;

#endregion

namespace Infragistics.Documents.Report.Text
{
	using Element = Infragistics.Documents.HTML.Element;
	using ElementType = Infragistics.Documents.HTML.ElementType;
	using Reader = Infragistics.Documents.HTML.Reader;
	#region HTMLReader Class

	internal class HTMLReader
	{
		#region Symbols

        /// <summary>
        /// Maps lowercased tag names to the numbers used as case labels in Read, for both start and
        /// end tags, so the two must stay in step.
        /// </summary>
        private static Dictionary<string, short> _symbols;

		static HTMLReader()
		{
			_symbols = new Dictionary<string, short>( 10 );
			_symbols.Add( "b", 1 );
			_symbols.Add( "i", 2 );
			_symbols.Add( "u", 3 );
			_symbols.Add( "font", 4 );
			_symbols.Add( "a", 5 );
			_symbols.Add( "br", 6 );
			_symbols.Add( "p", 7 );
			_symbols.Add( "img", 8 );
		}

		#endregion Symbols

		#region Private Members

		/// <summary>
		/// Point sizes for the HTML size levels used when normalize is set. The level is clamped to
		/// 0..7 before indexing, so all eight entries are reachable.
		/// </summary>
		private static int[] _fontSizes = new int[] { 6, 8, 10, 12, 14, 18, 24, 36 };
		/// <summary>
		/// Caches held per instance, keyed by colour, by font name, size and style, and by font and
		/// brush. Entries are never removed.
		/// </summary>
		private Dictionary<Color, Brush> _brushHash;
		private Dictionary<FontHashKey, Font> _fontHash;
		private Dictionary<ShortStyleHashKey, Style> _styleHash;
		/// <summary>
		/// Level that signed sizes such as +2 or -1 are added to in normalize mode, set to 3 in the
		/// constructor.
		/// </summary>
		private int _baseFontSize;

		#endregion Private Members

		#region Constructors

		/// <summary>
		/// Initializes the new instance of the HTMLReader class.
		/// </summary>
		public HTMLReader()
		{
			_brushHash = new Dictionary<Color, Brush>( 25 );
			_fontHash = new Dictionary<FontHashKey, Font>( 25 );
			_styleHash = new Dictionary<ShortStyleHashKey, Style>( 25 );
			_baseFontSize = 3;
		}

		#endregion Constructors

		#region Read

		/// <summary>
		/// With normalize, size attributes are HTML levels mapped through the size table. Without
		/// it they are point values, and signed ones are added to the current point size.
		/// </summary>
		public void Read( Text text, string content, bool normalize )
		{
			Font baseFont = text.StyleResolved.Font;
			Brush baseBrush = text.StyleResolved.Brush;

            string name = baseFont.Name;
			float size = baseFont.Size;
			FontStyle style = baseFont.Style;
			// Colour starts as black and is taken from the base brush only when that brush is a
			// solid colour. The starting style always uses a solid brush of that colour.
			Color color = Colors.Black;

			if ( baseBrush.Type == BrushType.SolidColor )
				color = ( (SolidColorBrush) baseBrush ).Color;

			Style current = GetStyle( GetFont( name, size, style ), GetBrush( color ) );
			Hyperlink hyperlink = null;

			Stack<FontState> fontStateStack = new Stack<FontState>();	
			StringReader sr = new StringReader( content );
			Reader reader = new Reader( sr );
			// True at the start and after a space or line break is emitted, so leading whitespace
			// is dropped and a run of whitespace yields at most one space.
			bool lastTagIsContent = true;

			while ( true )
			{
				Element element = reader.Next();
				// A null element marks the end of input. Tags still open are left as they are,
				// since all state is local to this call.
				if ( element == null )
				{
					sr.Close();
					return;
				}

				switch ( element.Type )
				{
					case ElementType.Content:
						{
							string chars = ( (Content) element ).Text;
							if ( chars == null || chars.Length == 0 )
							{
								break;
							}

							text.AddContent( chars, current, hyperlink );
							lastTagIsContent = false;
						}
						break;

					case ElementType.WhiteSpace:
						// Whitespace becomes a space only right after content or an image.
						if ( !lastTagIsContent )
						{
							text.AddContent( ' ', current, hyperlink );
							lastTagIsContent = true;
						}
						break;

					case ElementType.StartTag:
						{
							StartTag startTag = (StartTag) element;
							// Lowercasing makes tag matching case-insensitive, so B and b are the
							// same tag.
							string startTagName = startTag.Name.ToLower();
							if ( !_symbols.ContainsKey( startTagName ) )
							{
								break;
							}

							int startTagSymbol = _symbols[ startTagName ];
							switch ( startTagSymbol )
							{
                                // Bold, italic and underline only set a flag and rebuild the style
                                // with the current brush. They are not counted, so with nested b
                                // tags the first closing b already clears bold.
                                case 1:	// "b":
									style = style | FontStyle.Bold;
									current = GetStyle( GetFont( name, size, style ), current.Brush );
									break;

                                case 2:	//"i":
									style = style | FontStyle.Italic;
									current = GetStyle( GetFont( name, size, style ), current.Brush );
									break;

                                case 3:	//"u":
									style = style | FontStyle.Underline;
									current = GetStyle( GetFont( name, size, style ), current.Brush );
									break;

                                case 4:	//"font":
									{
										// Each font tag pushes the state in effect before it, so
										// its closing tag restores that state; bold and italic
										// flags are not part of it.
										fontStateStack.Push( new FontState( name, size, color ) );
										// The current name is the fallback for both attributes, so
										// name wins over face when both are present. Empty names,
										// Symbol and System are replaced with Arial.
										name = startTag.GetAttribute( "face", name );
										name = startTag.GetAttribute( "name", name );
										if ( name == null || name.Length == 0 || name == "Symbol" || name == "System" )
											name = "Arial";

										// A malformed size is swallowed. Any earlier change to
										// size is kept, and colour is still read below.
										try
										{
											string startTagSize = startTag.GetAttribute( "size", null );
											if ( startTagSize != null )
											{
												// The first character selects a relative or an
												// absolute size. With normalize, +2 gives 3 + 2 = 5
												// and then 18 points. Without it, a current size of
												// 10 and +2 gives 12.
												switch ( startTagSize[ 0 ] )
												{
													case '+':
														if ( startTagSize.Length > 1 )
														{
															startTagSize = startTagSize.Substring( 1, startTagSize.Length - 1 );
															if ( normalize )
															{
																// The cast truncates, so +1.7 counts as +1.
																size = _baseFontSize + (int) Convert.ToDouble( startTagSize, Converter.NumberFormatInfo );
															}
															else
															{
																size = size + (float) Convert.ToDouble( startTagSize, Converter.NumberFormatInfo );
															}
														}
														break;

													case '-':
														if ( startTagSize.Length > 1 )
														{
															startTagSize = startTagSize.Substring( 1, startTagSize.Length - 1 );
															if ( normalize )
															{
																size = _baseFontSize - (int) Convert.ToDouble( startTagSize, Converter.NumberFormatInfo );
															}
															else
															{
																size = size - (float) Convert.ToDouble( startTagSize, Converter.NumberFormatInfo );
															}
														}
														break;

													default:
														size = (float) Convert.ToDouble( startTagSize, Converter.NumberFormatInfo );
														break;
												}

												// Example: size 9 clamps to 7 and yields 36 points,
												// while -5 gives 3 - 5 = -2, clamps to 0 and yields
												// 6.
												if ( normalize )
												{
													if ( size < 0.0F )
														size = 0.0F;

													if ( size > 7.0F )
														size = 7.0F;

													size = _fontSizes[ (int) size ];
												}
												else
												{
													// A zero or negative result, such as 10 - 12 = -2
													// from size -12, falls back to 12 points.
													if ( size <= 0.0F )
														size = 12.0F;
												}
											}
										}
										catch
										{
										}

										// Colour falls back to the current one when the attribute
										// is missing, and the new style uses the cached brush for
										// it.
										color = startTag.GetAttribute( "color", color );
										current = GetStyle( GetFont( name, size, style ), GetBrush( color ) );
									}
									break;

                                case 5:	//"a":
									{
										// An a tag without href leaves any earlier hyperlink in
										// force. Links are not stacked, and a closing a clears
										// whatever link is current.
										string href = startTag.GetAttribute( "href", null );
										if ( href == null )
											break;

										hyperlink = new Hyperlink( href );
									}
									break;

                                case 6:	//"br":
									// br and p both emit a newline and set the flag, so whitespace
									// that follows is dropped. Closing p tags have no case and are
									// ignored.
									text.AddContent( "\n", current, hyperlink );
									lastTagIsContent = true;
									break;

								case 7:	//"p":
									text.AddContent( "\n", current, hyperlink );
									lastTagIsContent = true;
									break;

								case 8:	//"img":
									{
										try
										{
											string path = startTag.GetAttribute( "src", null );
											if ( path != null )
											{
												Infragistics.Documents.Graphics.Image image = null;

												// When the report has a path resolver, src is passed
												// through it before the image is loaded.
												if ( text.Report.PathResolver != null )
												{
													image = new Infragistics.Documents.Graphics.Image( text.Report.PathResolver.Resolve( path ) );
												}
												else
												{
													image = new Infragistics.Documents.Graphics.Image( path );
												}

												// Width and height attributes are read as pixels,
												// default to the image's own dimensions, and are
												// converted to points.
												float width = Converter.PixelsToPoints( startTag.GetAttribute( "width", image.Width ) );
												float height = Converter.PixelsToPoints( startTag.GetAttribute( "height", image.Height ) );
												ImageAlignment align = ImageAlignment.Bottom;
												// Alignment is compared case-sensitively against
												// lowercase names, and any other value stays Bottom.
												string alignmentStr = startTag.GetAttribute( "align", "bottom" );

												if ( alignmentStr == "top" )
													align = ImageAlignment.Top;

												if ( alignmentStr == "middle" )
													align = ImageAlignment.Middle;

												if ( alignmentStr == "bottom" )
													align = ImageAlignment.Bottom;

												if ( alignmentStr == "left" )
													align = ImageAlignment.Left;

												if ( alignmentStr == "right" )
													align = ImageAlignment.Right;

												// Images with a photo factor below 25 get the Flate
												// compressor, and the others keep their existing
												// preference.
												if ( image.GetPhotoFactor() < 25.0F )
												{
													image.Preferences.Compressor = ImageCompressors.Flate;
												}

												text.AddContent( image, new Infragistics.Documents.Graphics.Size( width, height ), align, hyperlink );
											}

											// Set even when src is absent, so whitespace after the
											// tag produces a space. A failure while loading skips
											// this line and drops the image.
											lastTagIsContent = false;
										}
										catch
										{
										}
									}
									break;
							}
						}
						break;

					case ElementType.EndTag:
						{
							EndTag endTag = (EndTag) element;
							string endTagName = endTag.Name.ToLower();
							// Unknown end tags are ignored, as are closing br, p and img tags,
							// which have no case below.
							if ( _symbols.ContainsKey( endTagName ) )
							{
								int endTagSymbol = _symbols[ endTagName ];
								switch ( endTagSymbol )
								{
                                    case 1:	//"b":
										style = style & ~FontStyle.Bold;
										current = GetStyle( GetFont( name, size, style ), current.Brush );
										break;

                                    case 2:	//"i":
										style = style & ~FontStyle.Italic;
										current = GetStyle( GetFont( name, size, style ), current.Brush );
										break;

                                    case 3:	//"u":
										style = style & ~FontStyle.Underline;
										current = GetStyle( GetFont( name, size, style ), current.Brush );
										break;

                                    case 4:	//"font":
										// A closing font tag with no saved state is ignored.
										if ( fontStateStack.Count > 0 )
										{
											FontState fontState = fontStateStack.Pop();
											name = fontState.Name;
											size = fontState.Size;
											color = fontState.Color;
											// The state reached here is the one saved by the
											// matching opening tag, that is, the values that were
											// in effect before it.
											current = GetStyle( GetFont( name, size, style ), GetBrush( color ) );
										}

										break;

                                    case 5:	//"a":
										hyperlink = null;
										break;
								}
							}
						}
						break;
				}
			}
		}

		#endregion Read

		#region GetBrush

		/// <summary>
		/// Returns one SolidColorBrush per colour for the life of this reader, creating and caching
		/// it on first request.
		/// </summary>
		private Brush GetBrush( Color color )
		{
			if ( _brushHash.ContainsKey( color ) )
				return _brushHash[ color ];
			else
			{
				SolidColorBrush brush = new SolidColorBrush( color );
				_brushHash.Add( color, brush );

				return brush;
			}
		}

		#endregion GetBrush

		#region GetFont

		/// <summary>
		/// Returns the cached Font for this name, size and style, creating and caching it on first
		/// request.
		/// </summary>
		private Font GetFont( string name, float size, FontStyle style )
		{
			FontHashKey key = new FontHashKey( name, size, style );
			if ( _fontHash.ContainsKey( key ) )
				return _fontHash[ key ];
			else
			{
				Font font = new Font( name, size, style );
				_fontHash.Add( key, font );

				return font;
			}
		}

		#endregion GetFont

		#region GetStyle

		/// <summary>
		/// Returns the cached Style for this font and brush pair. On first request it creates a
		/// Style with normal variant and zero spacing.
		/// </summary>
		private Style GetStyle( Font font, Brush brush )
		{
			ShortStyleHashKey key = new ShortStyleHashKey( font, brush );
			if ( _styleHash.ContainsKey( key ) )
				return _styleHash[ key ];
			else
			{
				Style style = new Style( font, brush );
				_styleHash.Add( key, style );

				return style;
			}
		}

		#endregion GetStyle
	}

	#endregion HTMLReader Class
}
