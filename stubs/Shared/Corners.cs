// Stand-in for the corner flags of the absent control framework's shared library.
using System;

namespace Infragistics.Shared
{
	/// <summary>Corners of a rectangle, combinable.</summary>
	[Flags]
	public enum Corners
	{
		None = 0,
		TopLeft = 1,
		TopRight = 2,
		BottomLeft = 4,
		BottomRight = 8,
		Top = TopLeft | TopRight,
		Bottom = BottomLeft | BottomRight,
		Left = TopLeft | BottomLeft,
		Right = TopRight | BottomRight,
		All = Top | Bottom,
	}
}
