/*
 * Merges value arithmetic and comparison, the scroll and scale window, value mapping, log
 * exponents and range type into one axis contract, adding a settable NumericAxisType and a
 * read-only Zero value.
 */
using Infragistics.UltraChart.Shared.Styles;
using Infragistics.UltraChart.Resources.Appearance;
namespace Infragistics.UltraChart.Core
{
	/// <summary>
	/// IAdvanceAxis 
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(true)]
	public interface IAdvanceAxis : IOperate,System.Collections.IComparer,IScrollScaleWindow,IMapWindow,IMapLog,IRangeType
	{
		Infragistics.UltraChart.Shared.Styles.NumericAxisType RulerType{get;set;}
		object Zero{get;}
	}
}
