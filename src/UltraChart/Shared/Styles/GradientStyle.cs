/*
 * Names the gradient fill styles as an enum whose members take implicit values counting up from
 * zero in declaration order.
 */
namespace Infragistics.UltraChart.Shared.Styles
{
	/// <summary>
	/// Gradient fill style.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(true)]
	public enum GradientStyle
	{
		/// <summary>
		/// None is 0, the value of any unset field of this type; values are consecutive, so
		/// inserting or reordering a member renumbers every member after it.
		/// </summary>
		None,
		Default,
		Horizontal,
		Vertical,
		ForwardDiagonal,
		BackwardDiagonal,
		Circular,
		Elliptical,
		Rectangular,
		Raise,
		HorizontalBump,
		VerticalBump,
		GlassTop20,
		GlassTop37,
		GlassTop50,
		GlassBottom20,
		GlassBottom37,
		GlassBottom50,
		GlassLeft20,
		GlassLeft37,
		GlassLeft50,
		GlassRight20,
		GlassRight37,
		GlassRight50,
		GlassTop20Bright,
		GlassTop37Bright,
		GlassTop50Bright,
		GlassBottom20Bright,
		GlassBottom37Bright,
		GlassBottom50Bright,
		GlassLeft20Bright,
		GlassLeft37Bright,
		GlassLeft50Bright,
		GlassRight20Bright,
		GlassRight37Bright,
		GlassRight50Bright,
		HorizontalWithGlassTop50,
		HorizontalWithGlassBottom50,
		VerticalWithGlassLeft50,
		VerticalWithGlassRight50
	}
}
