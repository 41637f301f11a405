using Infragistics.UltraChart.Shared.Styles;
namespace Infragistics.UltraChart.Core
{
	/// <summary>
	/// IRangeType is the top level Interface to control the range of an Axis
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(true)]
	public interface IRangeType
	{
		/// <summary>
		/// Chooses whether RangeMin and RangeMax are applied or computed automatically.
		/// </summary>
		AxisRangeType RangeType{get;set;}

		/// <summary>
		/// Boxed in the axis value type, as in IOperate.
		/// </summary>
		object RangeMin{get;set;}

		object RangeMax{get;set;}

		/// <summary>
		/// RangeMax minus RangeMin in the axis value type.
		/// </summary>
		object RangeRange{get;}
	}
}
