#region Using directives

using System;
using System.Runtime.InteropServices;

using Infragistics.Documents.Graphics;

#endregion

namespace Infragistics.Documents.Report.Text
{
	/// <summary>
	/// Represents a key that can be used by a hash table to access Style objects.
	/// </summary>
	[ ComVisible( true ) ]
	public class StyleHashKey
	{
		#region Private Members

		private Font _font;
		private FontVariant _fontVariant;
		private Brush _brush;
		private Brush _highlight;
		private float _charSpacing;
		private float _wordSpacing;

		#endregion Private Members

		#region Constructor

		/// <summary>
		/// Initializes a new instance of the StyleHashKey class.
		/// </summary>
		/// <param name="font">An instance of the Font class.</param>
		/// <param name="fontVariant">An instance of the FontVariant class.</param>
		/// <param name="brush">An instance of the Brush class.</param>
		/// <param name="highlight">An instance of the Brush class for rendering the text background.</param>
		/// <param name="charSpacing">Size of additional distance between characters.</param>
		/// <param name="wordSpacing">Size of additional distance between words.</param>
		public StyleHashKey( Font font, FontVariant fontVariant, Brush brush, Brush highlight, float charSpacing, float wordSpacing )
		{
			// Font and Brush are required because Equals and GetHashCode dereference them.
			if ( font == null )
				throw new ArgumentNullException( "font" );
			if ( brush == null )
				throw new ArgumentNullException( "brush" );

			_font = font;
			_fontVariant = fontVariant;
			_brush = brush;
			// Highlight may be null; a null highlight only equals another null highlight.
			_highlight = highlight;
			_charSpacing = charSpacing;
			_wordSpacing = wordSpacing;
		}

		#endregion Constructor

		#region Brush

		/// <summary>
		/// Gets an instance of the Brush class.
		/// </summary>
		public Brush Brush
		{
			get { return _brush; }
		}

		#endregion Brush

		#region CharSpacing

		/// <summary>
		/// Gets the size of extra distance between characters.
		/// </summary>
		public float CharSpacing
		{
			get { return _charSpacing; }
		}

		#endregion CharSpacing

		#region Font

		/// <summary>
		/// Gets an instance of the Font class.
		/// </summary>
		public Font Font
		{
			get { return _font; }
		}

		#endregion Font

		#region FontVariant

		/// <summary>
		/// Gets an instance of the FontVariant class.
		/// </summary>
		public FontVariant FontVariant
		{
			get { return _fontVariant; }
		}

		#endregion FontVariant

		#region Highlight

		/// <summary>
		/// Gets an instance of the Brush class for rendering the text background.
		/// </summary>
		public Brush Highlight
		{
			get { return _highlight; }
		}

		#endregion Highlight

		#region WordSpacing

		/// <summary>
		/// Gets the size of extra distance between words.
		/// </summary>
		public float WordSpacing
		{
			get { return _wordSpacing; }
		}

		#endregion WordSpacing

		#region Equals

		/// <summary>
		/// Determines wheter the specified object is equal to the current instance.
		/// </summary>
		/// <param name="key">An object to be evaluated.</param>
		/// <returns>Returns true if the specified object is equal to the current instance.</returns>
		public override bool Equals( object key )
		{
			if ( key == null )
				return false;
			if ( key == this )
				return true;

			if ( key is StyleHashKey )
			{
				StyleHashKey key2 = (StyleHashKey)key;
				if ( _font == key2.Font && _fontVariant == key2.FontVariant &&
					_brush == key2.Brush && _highlight == key2.Highlight && _charSpacing == key2.CharSpacing && _wordSpacing == key2.WordSpacing )
				{
					return true;
				}
			}

			return false;
		}

		#endregion Equals

		#region GetHashCode

		/// <summary>
		/// Gets the hash code for the current instance.
		/// </summary>
		/// <returns>Returns a hash code for the current instance.</returns>
		public override int GetHashCode()
		{
			// Highlight is optional and may be null, so it joins the hash only when present; Font
			// and Brush are never null because the constructor rejects them.
			if ( _highlight != null )
			{
				// XOR of the parts means swapping equal values between fields can collide; Equals
				// still tells such keys apart.
				return
					_font.GetHashCode() ^ ( (int) _fontVariant ).GetHashCode() ^ _brush.GetHashCode() ^
					_highlight.GetHashCode() ^
					_charSpacing.GetHashCode() ^ _wordSpacing.GetHashCode();
			}
			else
			{
				return
					_font.GetHashCode() ^ ( (int) _fontVariant ).GetHashCode() ^ _brush.GetHashCode() ^
					_charSpacing.GetHashCode() ^ _wordSpacing.GetHashCode();
			}
		}

		#endregion GetHashCode
	}
}
