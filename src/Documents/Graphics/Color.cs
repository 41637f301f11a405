/*
 * Holds a color as four read-only 8-bit channels (alpha, red, green and blue), each set once by a
 * constructor. Colors come in from bytes, a packed uint, a System.Drawing color, or the internal
 * Parse. Parse reads '#' hex text and 'RGB'/'ARGB' decimal text, and hands any other string to
 * Colors.GetColor. Colors go out as a packed uint, a '#' hex string or a System.Drawing color, and
 * equality and hashing use all four channels.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using Infragistics.Documents.Graphics;
using Infragistics.Documents.Utils;

namespace Infragistics.Documents.Graphics {
	/// <exclude />
	[ ComVisible( true ) ]
	public class Color {

		#region Fields

		private byte _a;
		private byte _r;
		private byte _g;
		private byte _b;

		#endregion Fields

		#region Constructors

		/// <exclude />
		public Color( byte r, byte g, byte b ) : this( 255, r, g, b ) {
		}

		/// <exclude />
		public Color( byte a, byte r, byte g, byte b ) {
			_a = a;
			_r = r;
			_g = g;
			_b = b;
		}

		/// <exclude />
		[ CLSCompliant( false ) ]
		public Color( uint value ) {
			// Unpacks the AARRGGBB layout high byte first; each byte cast keeps only the low 8
			// bits of the shifted value, so 0x80FF4020 gives a=0x80, r=0xFF, g=0x40, b=0x20.
			_a = (byte)( value >> 24 );
			_r = (byte)( value >> 16 );
			_g = (byte)( value >> 8 );
			_b = (byte)value;
		}

		/// <exclude />
		public Color(System.Drawing.Color color) {
			_a = color.A;
			_r = color.R;
			_g = color.G;
			_b = color.B;
		}

		#endregion Constructors

		#region Public Properties

		/// <exclude />
		public byte A {
			get {
				return _a;
			}
		}

		/// <exclude />
		public byte R {
			get {
				return _r;
			}
		}

		/// <exclude />
		public byte G {
			get {
				return _g;
			}
		}

		/// <exclude />
		public byte B {
			get {
				return _b;
			}
		}

		/// <exclude />
		public string Name {
			get {
				return Colors.GetName( this );
			}
		}

		#endregion Public Properties

		#region Public Methods

		/// <exclude />
		public bool Equals( Color color ) {
			if ( color == null )
				return false;
			if ( (object)color == (object)this )
				return true;
			if ( _a == color.A && _r == color.R && _g == color.G && _b == color.B )
				return true;
			return false;
		}

		/// <exclude />
		[ CLSCompliant( false ) ]
		public uint ToARGB() {
			// Packs the same AARRGGBB layout the uint constructor reads, so a=255, r=0x12, g=0x34,
			// b=0x56 yields 0xFF123456.
			uint result = _a;
			result = result << 8;
			result = result | _r;
			result = result << 8;
			result = result | _g;
			result = result << 8;
			result = result | _b;
			return result;
		}

		/// <exclude />
		public string ToHex() {
			CharBuffer buffer = new CharBuffer();
			buffer.Add( '#' );
			// Alpha is written only when the color is not fully opaque.
			if ( _a != 255 )
				buffer.Add( Converter.ToHex( _a ) );
			buffer.Add( Converter.ToHex( _r ) );
			buffer.Add( Converter.ToHex( _g ) );
			buffer.Add( Converter.ToHex( _b ) );
			return buffer.ToString();
		}

		#endregion Public Methods

		#region Internal Methods

		internal System.Drawing.Color ToNative() {
			return System.Drawing.Color.FromArgb( _a, _r, _g, _b );
		}

		#endregion Internal Methods

		#region Internal Static Methods

		internal static Color Parse( string value ) {
			if ( value == null )
				return null;
			int length = value.Length;
			if ( length == 0 )
				return null;
			// The length including '#' picks the layout: 4 is #RGB, 5 is #ARGB, 7 is #RRGGBB and 9
			// is #AARRGGBB. Any other length matches no case and returns opaque black from the
			// defaults. Convert.ToByte throws FormatException on a non-hex digit.
			if ( value[0] == '#' ) {
				byte a = 255;
				byte r = 0;
				byte g = 0;
				byte b = 0;
				switch ( length ) {
					case 4:
					{
						r = Convert.ToByte( value.Substring( 1, 1 ), 16 );
						// Copies the single digit into the high nibble to fill a whole byte, so
						// '#F80' gives r=0xFF, g=0x88, b=0x00.
						r = (byte)( r | r << 4 );
						g = Convert.ToByte( value.Substring( 2, 1 ), 16 );
						g = (byte)( g | g << 4 );
						b = Convert.ToByte( value.Substring( 3, 1 ), 16 );
						b = (byte)( b | b << 4 );
						break;
					}
					case 5:
					{
						a = Convert.ToByte( value.Substring( 1, 1 ), 16 );
						a = (byte)( a | a << 4 );
						r = Convert.ToByte( value.Substring( 2, 1 ), 16 );
						r = (byte)( r | r << 4 );
						g = Convert.ToByte( value.Substring( 3, 1 ), 16 );
						g = (byte)( g | g << 4 );
						b = Convert.ToByte( value.Substring( 4, 1 ), 16 );
						b = (byte)( b | b << 4 );
						break;
					}
					case 7:
					{
						r = Convert.ToByte( value.Substring( 1, 2 ), 16 );
						g = Convert.ToByte( value.Substring( 3, 2 ), 16 );
						b = Convert.ToByte( value.Substring( 5, 2 ), 16 );
						break;
					}
					case 9:
					{
						a = Convert.ToByte( value.Substring( 1, 2 ), 16 );
						r = Convert.ToByte( value.Substring( 3, 2 ), 16 );
						g = Convert.ToByte( value.Substring( 5, 2 ), 16 );
						b = Convert.ToByte( value.Substring( 7, 2 ), 16 );
						break;
					}
				}
				return new Color( a, r, g, b );
			}
			else {
				// index is the next channel to fill, from 0 for alpha to 3 for blue, and it also
				// sets where scanning starts: after 'ARGB' at position 4, or after 'RGB' at 3. RGB
				// text therefore starts at red and keeps alpha at 255.
				int index = -1;
				if ( value.StartsWith( "ARGB" ) )
					index = 0;
				else if ( value.StartsWith( "RGB" ) )
					index = 1;
				if ( index != -1 ) {
					byte a = 255;
					byte r = 0;
					byte g = 0;
					byte b = 0;
					int component = 0;
					bool componentSet = false;
					for ( int i = ( 4 - index ); i < length; i++ ) {
						char ch = value[i];
						// Digits accumulate into component. A value is stored only when a
						// non-digit follows at least one digit. The byte cast keeps the low 8
						// bits, so 300 becomes 44.
						if ( Char.IsNumber( ch ) ) {
							component = ( component * 10 ) + (byte)ch - 48;
							componentSet = true;
						}
						else if ( componentSet ) {
							switch ( index ) {
								case 0: a = (byte)component; break;
								case 1: r = (byte)component; break;
								case 2: g = (byte)component; break;
								// Only a closed blue value returns from this loop: 'RGB(10,20,30)'
								// sets red and green at the two commas and returns at ')'.
								case 3: b = (byte)component; return new Color( a, r, g, b );
							}
							index++;
							component = 0;
							componentSet = false;
						}
					}
				}
				// Also reached by RGB/ARGB text whose blue value is never closed by a following
				// character, such as 'RGB(10,20,30'.
				return Colors.GetColor( value );
			}
		}

		#endregion Internal Static Methods

		#region Overriden Methods

		/// <exclude />
		public override int GetHashCode() {
			return _a.GetHashCode()
				^ _b.GetHashCode()
				^ _g.GetHashCode()
				^ _r.GetHashCode();
		}

		/// <exclude />
		public override bool Equals( object obj ) {
			Color color = obj as Color;
			if ( color == null )
				return false;
			return
				this.A == color.A &&
				this.B == color.B &&
				this.G == color.G &&
				this.R == color.R;
		}

		#endregion Overriden Methods

	}

}
