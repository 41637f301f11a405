using Infragistics.UltraChart.Shared.Styles;

namespace Infragistics.UltraChart.Resources
{
	/// <summary>
	/// IScrollScale provides a contract for all classes that are "scrollable" and or "scaleable".
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(true)]
	public interface IScrollScale
	{
		/// <summary>
		/// Sets the Scroll intention on the class
		/// </summary>
		double Scroll{get;set;}
		/// <summary>
		/// Sets the Scale intention on the class
		/// </summary>
		double Scale{get;set;}

		/// <summary>
		/// Window (visible part of the data source) % measure of the interval
		/// </summary>
		double IntervalPercentageWindow{get;set;}

		/// <summary>
		///  % measure of the interval proportional to the total interval (dataMaximum - dataMinimum)
		/// </summary>
		double IntervalPercentageTotal{get;set;}

		/// <summary>
		/// Window interval in the axis value type; the methods below set it from counts or sizes.
		/// </summary>
		object WindowInterval{get;set;}
		/// <summary>
		/// Sets the interval so that n intervals fill the visible window.
		/// </summary>
		void IntervalCountWindow(int n);
		/// <summary>
		/// Sets the interval so that n intervals span the whole range.
		/// </summary>
		void IntervalCountTotal(int n);
		/// <summary>
		/// Sizes the interval so that items of itemWidth fit into totalWidth.
		/// </summary>
		void IntervalFit(double totalWidth, double itemWidth);

		/// <summary>
		/// Gets or sets the Minimum value of for the ScrollScale range
		/// </summary>
		object Minimum{get;set;}

		/// <summary>
		/// Gets or sets the Maximum value of for the ScrollScale range
		/// </summary>
		object Maximum{get;set;}

		/// <summary>
		/// Gets or sets the Minimum value of for the ScrollScale window
		/// </summary>
		object WindowMinimum{get;set;}

		/// <summary>
		/// Gets or sets the Maximum value for the ScrollScale window
		/// </summary>
		object WindowMaximum{get;set;}

		/// <summary>
		/// WindowRange is WindowMaximum - WindowMinimum
		/// </summary>
		object WindowRange{get;}
		
		/// <summary>
		/// Controls the intention of the total range that the window has control over.
		/// </summary>
		object TotalRange{get;}
	}
}
