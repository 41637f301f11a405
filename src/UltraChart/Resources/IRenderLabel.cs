using System.Collections;

namespace Infragistics.UltraChart.Resources
{
	/// <summary>
	/// Summary description for IRenderLabel.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(true)]
	public interface IRenderLabel
	{
		/// <summary>
		/// context carries the values a label format can substitute into its text.
		/// </summary>
		string ToString(Hashtable context);
	}
}
