/*
 * Key pairing a font and a brush for hashed lookups. Two keys are equal only when they hold the
 * very same font and brush instances. The hash XORs the two objects' hashes, so equal keys always
 * hash alike. The constructor rejects null, so GetHashCode never dereferences null.
 */
using System;
using System.Runtime.InteropServices;

namespace Infragistics.Documents.Report.Text
{
	[ComVisible(true)]
	public class ShortStyleHashKey
	{
		private Graphics.Font _font;
		private Graphics.Brush _brush;

		public ShortStyleHashKey(Graphics.Font font, Graphics.Brush brush)
		{
			if (font == null)
			{
				throw new ArgumentNullException("font");
			}
			if (brush == null)
			{
				throw new ArgumentNullException("brush");
			}
			_font = font;
			_brush = brush;
		}

		public Graphics.Brush Brush
		{
			get { return _brush; }
		}

		public Graphics.Font Font
		{
			get { return _font; }
		}

		public override bool Equals(object key)
		{
			if (key == null)
			{
				return false;
			}
			if (key == this)
			{
				return true;
			}
			if (key is ShortStyleHashKey)
			{
				ShortStyleHashKey short_style_hash_key = (ShortStyleHashKey)key;
				// Casting to object forces a reference comparison and ignores any == operator the
				// font or brush types may define.
				if ((object)_font == (object)short_style_hash_key.Font
					&& (object)_brush == (object)short_style_hash_key.Brush)
				{
					return true;
				}
			}
			return false;
		}

		public override int GetHashCode()
		{
			return _font.GetHashCode()
					^ _brush.GetHashCode();
		}
	}
}
