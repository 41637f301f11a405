/// <summary>
/// Holds compile-time string constants describing the assembly: its name, product, description
/// base, build configuration and title suffix, plus semicolon-separated base resource names and a
/// Grammatica resource name; the constructor does nothing.
/// </summary>
internal class AssemblyRef {
    public const string BaseResourceName = "Infragistics.Excel.strings;Infragistics.Excel.UltraCalc.strings.CalcEngine";
    private const string AssemblyPrefix = "Infragistics2";
    internal const string AssemblyName = "Infragistics2.Excel.v9.2";
    internal const string AssemblyProduct = "Infragistics2.Excel";
    internal const string AssemblyDescriptionBase = "Infragistics Excel class library";
    internal const string Configuration = "Release";
    internal const string ProductTitleSuffix = "";
    public const string GrammaticaResourceName = "Infragistics.Excel.UltraCalcEngine.Compiler.Grammatica";
    public AssemblyRef() {
    }
}
