using Infragistics.UltraChart.Resources;
using Infragistics.UltraChart.Shared.Styles;

namespace Infragistics.UltraChart.Core
{
	/// <summary>
	/// IScrollScaleAxis provides control to the visible window of the axis,
	/// <see cref="IScrollScale"/>
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(true)]
	public interface IScrollScaleWindow
	{
		/// <summary>
		/// Scroll (by percent) along the axis
		/// </summary>
		double Scroll{get;set;}
		/// <summary>
		/// Scale (shrink or grow the perceived axis)
		/// </summary>
		double Scale{get;set;}

		/// <summary>
		/// Gets or sets the Minimum value that axis is programmed to support
		/// </summary>
		object Minimum{get;set;}
		/// <summary>
		/// Gets or sets the Maximum value that the axis is programmed to support
		/// </summary>
		object Maximum{get;set;}

		/// <summary>
		/// Gets or sets the Minimum value that axis is programmed to show
		/// </summary>
		object WindowMinimum{get;set;}
		/// <summary>
		/// Gets or sets the Maximum value that the axis is programmed to show
		/// </summary>
		object WindowMaximum{get;set;}

		/// <summary>
		/// WindowRange is WindowMaximum - WindowMinimum
		/// </summary>
		object WindowRange{get;}
		
		/// <summary>
		/// Maximum minus Minimum, the whole span the window can scroll over.
		/// </summary>
		object TotalRange{get;}
	}
}
