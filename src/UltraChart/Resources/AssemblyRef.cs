/*
 * Holds one constant: the base name of a string resource set.
 */
namespace Infragistics.UltraChart.Resources
{
	#region AssemblyRef Class

	internal class AssemblyRef
	{
		public const string BaseResourceName = "Infragistics.Win.UltraWinChart.ChartCore.Strings";
	}

	#endregion AssemblyRef Class

}
