using System;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace Infragistics.UltraChart.Shared.Styles
{
	/// <summary>
	/// Space in pixels kept free on each side of an area.
	/// </summary>
	[TypeConverter(typeof(ExpandableObjectConverter))]
	[ComVisible(true)]
	public class Margins : ICloneable
	{
		/// <summary>Space on the left.</summary>
		public int Left;
		/// <summary>Space on the right.</summary>
		public int Right;
		/// <summary>Space at the top.</summary>
		public int Top;
		/// <summary>Space at the bottom.</summary>
		public int Bottom;

		/// <summary>
		/// Margins of the given sizes.
		/// </summary>
		public Margins(int left, int right, int top, int bottom)
		{
			this.Left = left;
			this.Right = right;
			this.Top = top;
			this.Bottom = bottom;
		}

		/// <summary>
		/// A copy of the given margins.
		/// </summary>
		public Margins(Margins copyFrom)
			: this(copyFrom.Left, copyFrom.Right, copyFrom.Top, copyFrom.Bottom)
		{
		}

		/// <summary>
		/// A copy of these margins.
		/// </summary>
		public object Clone()
		{
			return new Margins(this);
		}
	}
}
