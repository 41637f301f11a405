/// <summary>
/// Holds compile-time string constants for this assembly: the base name of its string resources,
/// its assembly and product names, description text, build configuration and title suffix.
/// </summary>
internal class AssemblyConstants
{
	public const string BaseResourceName = "Infragistics.Win.UltraWinGrid.DocumentExport.strings";

	private const string AssemblyPrefix = "Infragistics2";
	internal const string AssemblyName = "Infragistics2.Win.UltraWinGrid.DocumentExport.v9.2";
	internal const string AssemblyProduct = "Infragistics2.Win.UltraWinGrid.DocumentExport";
	internal const string AssemblyDescriptionBase = "Infragistics UltraWinGrid Document Export class library"; 
	internal const string Configuration = "Release";
	internal const string ProductTitleSuffix = "";
}
