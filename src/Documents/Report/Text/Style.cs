#region Using directives

using System;
using System.Runtime.InteropServices;

using Infragistics.Documents.Graphics;

#endregion

namespace Infragistics.Documents.Report.Text
{
	/// <summary>
	/// Style describes the appearance of text.
	/// </summary>
	[ ComVisible( true ) ]
	public class Style : SealableBase
	{
		#region Private Members

		private Font _font;
		private Font _smallFont;
		private Font _smallCapsFont;
		private FontVariant _fontVariant;
		private Brush _brush;
		private Brush _highlight;
		private float _charSpacing;
		private float _wordSpacing;

		#endregion Private Members

		#region Constructor

		/// <summary>
		/// Initializes a new instance of the Style class.
		/// </summary>
		/// <param name="font">The font to use for default instance. The font object should be sealed and may not be null.</param>
		/// <param name="brush">The brush to use for default instance. The brush object should be sealed and may not be null.</param>
		public Style( Font font, Brush brush )
		{
			if ( font == null )
				throw new ArgumentNullException( "font" );
			if ( brush == null )
				throw new ArgumentNullException( "brush" );

			_font = font;
			_fontVariant = FontVariant.Normal;
			_brush = brush;
		}

		#endregion Constructor

		#region Brush

		/// <summary>
		/// Gets or sets an instance of the Brush class. May not be null.
		/// </summary>
		public Brush Brush
		{
			get { return _brush; }
			set
			{
				// Every setter checks the seal first, so a sealed style rejects changes before the
				// value is validated.
				VerifyNotSealed( this );

				if ( value == null )
					throw new ArgumentNullException();

				_brush = value;
			}
		}

		#endregion Brush

		#region CharSpacing

		/// <summary>
		/// Gets or sets the size of extra distance between characters.
		/// </summary>
		public float CharSpacing
		{
			get { return _charSpacing; }
			set
			{
				VerifyNotSealed( this );

				_charSpacing = value;
			}
		}

		#endregion CharSpacing

		#region Font

		/// <summary>
		/// Gets or sets an instance of the Font class.
		/// </summary>
		public Font Font
		{
			get { return _font; }
			set
			{
				VerifyNotSealed( this );

				if ( value == null )
					throw new ArgumentNullException();

				// Resetting the cached derived fonts keeps GetFont from returning sizes based on
				// the previous font; assigning the same instance keeps the cache.
				if ( _font != value )
				{
					_font = value;
					_smallFont = null;
					_smallCapsFont = null;
				}
			}
		}

		#endregion Font

		#region FontVariant

		/// <summary>
		/// Gets or sets an instance of the FontVariant class.
		/// </summary>
		public FontVariant FontVariant
		{
			get { return _fontVariant; }
			set
			{
				VerifyNotSealed( this );

				_fontVariant = value;
			}
		}

		#endregion FontVariant

		#region Highlight

		/// <summary>
		/// Gets or sets an instance of the Brush class for rendering the text background.
		/// </summary>
		public Brush Highlight
		{
			get { return _highlight; }
			set
			{
				VerifyNotSealed( this );

				_highlight = value;
			}
		}

		#endregion Highlight

		#region WordSpacing

		/// <summary>
		/// Gets or sets the size of extra distance between words.
		/// </summary>
		public float WordSpacing
		{
			get { return _wordSpacing; }
			set
			{
				VerifyNotSealed( this );

				_wordSpacing = value;
			}
		}

		#endregion WordSpacing

		#region GetFont

		/// <summary>
		/// Returns the font actually used for drawing. Superscript and subscript use a font 5
		/// points smaller, and small caps use three quarters of the size, so a 12 point font gives
		/// 7 and 9 points. Both derived fonts are built on first use and cached.
		/// </summary>
		internal Font GetFont()
		{
			switch ( _fontVariant )
			{
				case FontVariant.Normal:
				case FontVariant.AllCaps:
					return _font;

				case FontVariant.Superscript:
				case FontVariant.Subscript:
					if ( _smallFont == null )
						_smallFont = _font.Resize( _font.Size - 5 );

					return _smallFont;

				case FontVariant.SmallCaps:
					if ( _smallCapsFont == null )
						_smallCapsFont = _font.Resize( _font.Size * 0.75F );

					return _smallCapsFont;

				default:
					return _font;
			}
		}

		#endregion GetFont

		#region GetShortHashKey

		/// <summary>
		/// Constructs an instance of the ShortStyleHashKey class for the current instance.
		/// </summary>
		/// <returns>A Short Style hash key instance.</returns>
		public ShortStyleHashKey GetShortHashKey()
		{
			// The short key covers only the font and brush, so styles that differ only in variant,
			// highlight or spacing share it.
			return new ShortStyleHashKey(
				_font,
				_brush );
		}

		#endregion GetShortHashKey

		#region GetHashKey

		/// <summary>
		/// Constructs an instance of the StyleHashKey class for the current instance.
		/// </summary>
		/// <returns>A Style hash key instance.</returns>
		public StyleHashKey GetHashKey()
		{
			return new StyleHashKey(
				_font,
				_fontVariant,
				_brush,
				_highlight,
				_charSpacing,
				_wordSpacing );
		}

		#endregion GetHashKey

		#region Seal

		/// <summary>
		/// Seals the style.
		/// </summary>
		public override void Seal()
		{
			// The style itself is sealed first, and then its font and brush, so
			// VerifyMembersSealed holds afterwards.
			base.Seal();

			Font.Seal();
			Brush.Seal();
		}

		#endregion Seal

		#region VerifyMembersSealed

		internal override bool VerifyMembersSealed()
		{
			// Do not verify couter references to the containing object!
			return
				Font.IsSealed &&
				Brush.IsSealed;
		}

		#endregion VerifyMembersSealed

		#region Clone

		/// <summary>
		/// Clones the current object.
		/// </summary>
		/// <returns></returns>
		public Style Clone()
		{
			// Only the font and brush are copied. Variant, highlight and spacing return to their
			// defaults, and the clone starts unsealed.
			return new Style(
				Font.Clone(),
				Brush.Clone() );
		}

		#endregion Clone
	}
}
