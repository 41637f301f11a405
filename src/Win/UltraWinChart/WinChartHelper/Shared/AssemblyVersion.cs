/*
 * Holds the build's version strings as compile-time constants. Version joins MajorMinor, Build and
 * Revision into "9.2.20092.1003", which the license attribute parses with System.Version.
 */
using System;
using System.Runtime.InteropServices;

namespace Infragistics.Win.UltraWinChart.WinChartHelper.Shared
{
	/// <summary>
	/// AssemblyVersion
	/// </summary>
	[ComVisibleAttribute(true)]
	public class AssemblyVersion
	{
		public const string SatelliteContractVersion = "9.2.0.0";
		public const string MajorMinor = "9.2";
		public const string Build = "20092";
		public const string Revision = "1003";
		public const string EndCopyrightYear = "2009";
		public const string Version = MajorMinor + "." + Build + "." + Revision;
	}
}
