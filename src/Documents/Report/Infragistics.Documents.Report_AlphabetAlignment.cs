using System.Runtime.InteropServices;

#region Namespace
namespace Infragistics.Documents.Report
{
#endregion

    /// <summary>
    /// Specifies alignment of text inside the list item bullet.
    /// </summary>
    [ComVisible(true)]
    public enum AlphabetAlignment
    {
        /// <summary>
        /// Specifies that text should be placed to the left side of an available area.
        /// </summary>
        Left              = 0,
        /// <summary>
        /// Specifies that text should be placed in the middle of an available area.
        /// </summary>
        Center            = 1,
        /// <summary>
        /// Specifies that text should be placed to the right side of an available area.
        /// </summary>
        Right             = 2
    }
}
