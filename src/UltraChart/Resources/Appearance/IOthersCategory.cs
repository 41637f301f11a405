/*
 * Holds a settable percentage and display text for an "Others" category.
 */
namespace Infragistics.UltraChart.Resources.Appearance
{
	/// <summary>
	/// Summary description for IOthersCategory.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(true)]
	public interface IOthersCategory
	{
		double OthersCategoryPercent 
		{ 
			get; 
			set; 
		}
		string OthersCategoryText 
		{ 
			get; 
			set; 
		}
	}
}
