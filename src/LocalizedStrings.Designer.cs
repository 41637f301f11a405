using Infragistics.Shared;

internal class LocalizedStrings
{
    internal static readonly ResourceCustomizer Customizer = new ResourceCustomizer();
}
