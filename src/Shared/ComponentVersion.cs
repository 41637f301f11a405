/*
 * Gathers version metadata as string constants; the private constructor blocks instantiation.
 */
namespace Infragistics.Shared
{
	using System;

	sealed internal class ComponentVersion
	{
		public const string MajorMinor = "9.2";

		public const string Build = "20092";

		public const string Revision = "1003";

		/// <summary>
		/// Concatenated at compile time into major.minor.build.revision form.
		/// </summary>
		public const string Version = MajorMinor + "." + Build + "." + Revision;

		public const string ToolBoxBitmapFolder = "ToolboxBitmaps.CLR2.";

		public const string CompanyName = "Infragistics Inc.";

		public const string EndCopyrightYear = "2009";

		/// <summary>
		/// Keeps only major.minor, with zeroed build and revision.
		/// </summary>
		public const string SatelliteContractVersion = MajorMinor + ".0.0";

		public const string Configuration = "Release";

		private ComponentVersion()
		{
		}
	}
}
