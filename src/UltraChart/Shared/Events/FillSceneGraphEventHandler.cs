namespace Infragistics.UltraChart.Shared.Events
{
	/// <summary>
	/// Represents a method that handles FillSceneGraph event.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(true)]
	public delegate void FillSceneGraphEventHandler(object sender, FillSceneGraphEventArgs e);
}
