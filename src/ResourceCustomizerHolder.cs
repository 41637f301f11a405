/*
 * Holds the single customizer instance that Resources.Customizer returns to every caller.
 */
using Infragistics.Excel;

internal static class ResourceCustomizerHolder
{
	internal static readonly ExcelResourceCustomizer Customizer = new ExcelResourceCustomizer();
}
