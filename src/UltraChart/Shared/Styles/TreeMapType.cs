namespace Infragistics.UltraChart.Shared.Styles
{
	/// <summary>
	/// Layout of a tree map.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(true)]
	public enum TreeMapType
	{
		Default,
		Circular,
		Rings
	}
}
