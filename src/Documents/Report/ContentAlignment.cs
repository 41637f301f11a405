/*
 * Holds a horizontal and a vertical alignment, both settable only while the object is not sealed.
 * Horizontal accepts Left, Center, Right or Justify; Vertical accepts Top, Middle, Bottom or
 * Justify. Other values make the setters and the two-value constructor throw ArgumentException.
 * The four static instances each pair one horizontal value with Top and are shared by every caller
 * that reads them.
 */
using Infragistics.Documents.Report.Projection;
using System;
namespace Infragistics.Documents.Report
{
	[System.Runtime.InteropServices.ComVisible(true)]
	public class ContentAlignment : SealableBase
	{
		private static ContentAlignment _alignmentLeft = new ContentAlignment(Alignment.Left);
		private static ContentAlignment _alignmentCenter = new ContentAlignment(Alignment.Center);
		private static ContentAlignment _alignmentRight = new ContentAlignment(Alignment.Right);
		private static ContentAlignment _alignmentJustify = new ContentAlignment(Alignment.Justify);
		private Alignment _h;
		private Alignment _v;
		public static ContentAlignment Center
		{
			get
			{
				return ContentAlignment._alignmentCenter;
			}
		}
		public static ContentAlignment Justify
		{
			get
			{
				return ContentAlignment._alignmentJustify;
			}
		}
		public static ContentAlignment Left
		{
			get
			{
				return ContentAlignment._alignmentLeft;
			}
		}
		public static ContentAlignment Right
		{
			get
			{
				return ContentAlignment._alignmentRight;
			}
		}
		public Alignment Horizontal
		{
			get
			{
				return this._h;
			}
			set
			{
				SealableBase.VerifyNotSealed(this);
				switch (value)
				{
				case Alignment.Left:
				case Alignment.Center:
				case Alignment.Right:
				case Alignment.Justify:
					this._h = value;
					return;
				default:
					throw new ArgumentException("Left, Center, Right, Justify");
				}
			}
		}
		public Alignment Vertical
		{
			get
			{
				return this._v;
			}
			set
			{
				SealableBase.VerifyNotSealed(this);
				switch (value)
				{
				case Alignment.Top:
				case Alignment.Middle:
				case Alignment.Bottom:
				case Alignment.Justify:
					this._v = value;
					return;
				default:
					throw new ArgumentException("Top, Middle, Bottom, Justify");
				}
			}
		}
		/// <summary>
		/// The default pairing is Left horizontally and Top vertically.
		/// </summary>
		public ContentAlignment() : this(Alignment.Left, Alignment.Top)
		{
		}
		/// <summary>
		/// Justify counts as horizontal here, giving Justify/Top. A vertical value gives Left plus
		/// that value. Any other value returns without throwing and leaves both fields at the
		/// enum's default value.
		/// </summary>
		public ContentAlignment(Alignment alignment)
		{
			switch (alignment)
			{
			case Alignment.Left:
			case Alignment.Center:
			case Alignment.Right:
			case Alignment.Justify:
				this._h = alignment;
				this._v = Alignment.Top;
				return;
			case Alignment.Top:
			case Alignment.Middle:
			case Alignment.Bottom:
				this._h = Alignment.Left;
				this._v = alignment;
				return;
			default:
				return;
			}
		}
		/// <summary>
		/// h is checked before v, so when both are invalid the exception names h; Justify is
		/// accepted on either axis.
		/// </summary>
		public ContentAlignment(Alignment h, Alignment v)
		{
			switch (h)
			{
			case Alignment.Left:
			case Alignment.Center:
			case Alignment.Right:
			case Alignment.Justify:
				this._h = h;
				break;
			default:
				throw new ArgumentException("Left, Center, Right, Justify", "h");
			}
			switch (v)
			{
			case Alignment.Top:
			case Alignment.Middle:
			case Alignment.Bottom:
			case Alignment.Justify:
				this._v = v;
				return;
			default:
				throw new ArgumentException("Top, Middle, Bottom, Justify", "v");
			}
		}
	}
}
