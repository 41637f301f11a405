using Infragistics.UltraChart.Resources.Appearance;

namespace Infragistics.UltraChart.Resources
{
	/// <summary>
	/// Summary description for IProvidePaintElement.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(true)]
	public interface IProvidePaintElement
	{
		/// <summary>
		/// The paint element used to draw this object.
		/// </summary>
		PaintElement PE{get;}
	}
}
