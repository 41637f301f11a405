/*
 * Internal enumeration of four height modes, Fixed, Relative, Max and Auto, with implicit values 0
 * to 3.
 */
#region Namespace
namespace Infragistics.Documents.Report
{
#endregion

    internal enum HeightType
    {
        Fixed,
        Relative,
        Max,
        Auto
    }
}
