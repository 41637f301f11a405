using System;
using System.Runtime.InteropServices;

namespace Infragistics.Documents.Report
{
	/// <summary>
	/// Page margins in points, with shared presets (Narrow is half an inch on every side, Normal
	/// one inch, Wide one inch top and bottom and two inches left and right).
	/// </summary>
	[ComVisible(true)]
	public class PageMargins
	{
		private static readonly PageMargins _narrow = new PageMargins(36f, 36f, 36f, 36f);
		private static readonly PageMargins _normal = new PageMargins(72f, 72f, 72f, 72f);
		private static readonly PageMargins _wide = new PageMargins(144f, 72f, 144f, 72f);

		private float _left;
		private float _top;
		private float _right;
		private float _bottom;

		public PageMargins(float left, float top, float right, float bottom)
		{
			_left = left;
			_top = top;
			_right = right;
			_bottom = bottom;
		}

		public static PageMargins Narrow
		{
			get { return _narrow; }
		}

		public static PageMargins Normal
		{
			get { return _normal; }
		}

		public static PageMargins Wide
		{
			get { return _wide; }
		}

		public float Left
		{
			get { return _left; }
		}

		public float Top
		{
			get { return _top; }
		}

		public float Right
		{
			get { return _right; }
		}

		public float Bottom
		{
			get { return _bottom; }
		}
	}
}
