using System.Runtime.InteropServices;

#region Namespace
namespace Infragistics.Documents.Report
{
#endregion
    /// <summary>
    /// Specifies the text variant of a particular font.
    /// </summary>
    [ComVisible(true)]
    public enum FontVariant
    {
        /// <summary>
        /// Normal variant.
        /// </summary>
        Normal,
        /// <summary>
        /// Subscript variant.
        /// </summary>
        Subscript,
        /// <summary>
        /// Superscript variant.
        /// </summary>
        Superscript,
        /// <summary>
        /// All capitals variant.
        /// </summary>
        AllCaps,
        /// <summary>
        /// Small capitals (lowercase capitals) variant.
        /// </summary>
        SmallCaps
    }
}
