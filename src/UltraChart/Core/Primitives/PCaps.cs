namespace Infragistics.UltraChart.Core.Primitives
{
	using System;
	/// <summary>
	/// PCaps 
	/// </summary>
	[Flags]
	[System.Runtime.InteropServices.ComVisible(true)]
	public enum PCaps
	{
		/// <summary>
		/// Flags may be combined; SkinStrokeOnly is Skin with NoFill, so a skin is applied to the
		/// outline only.
		/// </summary>
		None = 0,
		HitTest = 1,
		Skin = 2,
		Tooltip = 4,
		NoFill = 8,
		SkinStrokeOnly = Skin | NoFill,
		/// <summary>
		/// The primitive draws a data value.
		/// </summary>
		Graphed = 16,
		/// <summary>
		/// The primitive groups other primitives.
		/// </summary>
		Container = 32,
		/// <summary>
		/// Kept well above the other bits so it never overlaps a combination of them.
		/// </summary>
		InteractionPrimitive = 1024,
	}

}
