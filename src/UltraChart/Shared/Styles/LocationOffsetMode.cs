namespace Infragistics.UltraChart.Shared.Styles
{
	/// <summary>
	/// Whether a location offset is automatic.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(true)]
	public enum LocationOffsetMode
	{
		Automatic,
		Manual
	}
}
