/*
 * Exposes a settable logarithm base and read-only exponent minimum, maximum and range, once for
 * the whole axis and once for its visible window.
 */
namespace Infragistics.UltraChart.Core
{
	/// <summary>
	/// Summary description for IMapLog.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(true)]
	public interface IMapLog
	{
		double LogBase{get;set;}
		double Exponent_min{get;}
		double Exponent_max{get;}
		double Exponent_Range{get;}
		double ExponentWindowMin{get;}
		double ExponentWindowMax{get;}
		double ExponentWindowRange{get;}
	}
}
