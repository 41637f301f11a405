/*
 * Constants giving the version parts and build settings used when other constants are composed.
 */
namespace Infragistics.Shared
{
	internal sealed class AssemblyVersions
	{
        public const string MajorMinor = "9.2";
        public const string Build = "20092";
        public const string Revision = "1003";
        /// <summary>
        /// Joins the parts with dots, giving "9.2.20092.1003".
        /// </summary>
        public const string Version = MajorMinor + "." + Build + "." + Revision;
		public const string ToolBoxBitmapFolder = "ToolboxBitmaps.CLR1.";
		public const string Configuration  = "Release";
		public const string SatelliteContractVersion	= "9.2.0.0";
		public const string CompanyName	= "Infragistics Inc.";
        public const string EndCopyrightYear = "2009";

		/// <summary>
		/// The private constructor keeps the class from being instantiated.
		/// </summary>
		private AssemblyVersions () 
		{

		}
	}
}
