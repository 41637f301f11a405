namespace Infragistics.UltraChart.Resources
{
	using System.Windows.Forms;

	/// <summary>
	/// Windows based Interaction Engine
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(true)]
	public delegate object InteractionHandler(object sender, InteractionEvent ie, MouseEventArgs e);
}
