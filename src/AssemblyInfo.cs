using Infragistics.Shared;

internal class AssemblyInfo
{
	/// <summary>
	/// May list several names separated by semicolons.
	/// </summary>
	public const string BaseResourceName			= "Infragistics.Documents.strings";
	private const string AssemblyPrefix			= "Infragistics2";
	/// <summary>
	/// With the constants shown, this is "Infragistics2.Documents.v9.2".
	/// </summary>
	internal const string AssemblyName			= AssemblyProduct + ".v" + AssemblyVersions.MajorMinor;
	internal const string AssemblyProduct			= AssemblyPrefix + ".Documents";
	internal const string AssemblyDescriptionBase	= "Infragistics Documents class library";
	internal const string Configuration			= AssemblyVersions.Configuration;
	internal const string ProductTitleSuffix		= "";
}
