namespace Infragistics.UltraChart.Render.Flash
{
	/// <summary>
	/// Fill style type
	/// </summary>
	internal enum FlashFillType
	{
		/// <summary>
		/// Solid
		/// </summary>
		Solid				= 0x00,
		/// <summary>
		/// Linear gradient
		/// </summary>
		LinearGradient		= 0x10,
		/// <summary>
		/// Radial gradient
		/// </summary>
		RadialGradient		= 0x12,
		/// <summary>
		/// Tiled bitmap
		/// </summary>
		RepeatingBitmap		= 0x40,
		/// <summary>
		/// Scaled bitmap
		/// </summary>
		ClippedBitmap			= 0x41,
		/// <summary>
		/// Tiled bitmap without smoothing
		/// </summary>
		NonSmoothedRepeatingBitmap	= 0x42,
		/// <summary>
		/// Scaled bitmap without smoothing
		/// </summary>
		NonSmoothedClippedBitmap		= 0x43
	}
}
