namespace Infragistics.UltraChart.Resources
{
	/// <summary>
	/// The intendted event to be captured.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(true)]
	public enum InteractionEvent
	{
		/// <summary>
		/// Most values are separate bits, but MouseDrag is MouseDown plus the mouse move bit 256,
		/// so test for it before MouseDown.
		/// </summary>
		None = 0,
		DoubleClick = 4096,
		MouseOver = 32,
		MouseOut = 64,
		MouseClick = 1024,
		MouseDown = 128,
		MouseUp = 2048,
		MouseDrag = 128 + 256, // mousedown + mousemove
		MouseWheel = 512
	}
}
