/*
 * Describes tick-mark placement, style, interval and percentage, and exposes sequences of major
 * and minor ticks; TickType names those two kinds.
 */
using System.Security.Permissions;
using Infragistics.UltraChart.Resources;
using Infragistics.UltraChart.Shared.Styles;
using Infragistics.UltraChart.Core.Util;

namespace Infragistics.UltraChart.Core
{
	/// <summary>
	/// ITickmark
	/// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
	public interface ITickmark
	{
		//WHERE TO POSITION TICKMARKS
		object TickAlign{get;set;}
		/// <summary>
		/// TickAlignResolved is the get-only counterpart of the settable TickAlign, and
		/// EnableTickAlign is a separate switch.
		/// </summary>
		object TickAlignResolved{get;}
		bool EnableTickAlign{get;set;}

		// TICKMARK STYLE
		AxisTickStyle TickStyle{get;set;}

		//HOW BIG TO MAKE THE TICKS
		object TickInterval{get;set;}
		/// <summary>
		/// TickIntervalResolved is the get-only counterpart of TickInterval, and
		/// LogTickIntervalResolved gives a double form of it.
		/// </summary>
		object TickIntervalResolved{get;}
		double LogTickIntervalResolved{get;}

		double TickPercentage{get;set;}

		TickmarkIEnumerable MajorTicks{get;}
		TickmarkIEnumerable MinorTicks{get;}
	}

	[System.Runtime.InteropServices.ComVisible(true)]
	public enum TickType
	{
		Major,
		Minor
	}
}
