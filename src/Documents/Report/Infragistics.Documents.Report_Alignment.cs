using System.Runtime.InteropServices;

#region Namespace
namespace Infragistics.Documents.Report
{
#endregion

    /// <summary>
    /// Specifies horizontal and vertical alignments.
    /// </summary>
    [ComVisible(true)]
    public enum Alignment
    {
        /// <summary>
        /// Specifies that an element or container should be placed to the left margin of an outer container.
        /// </summary>
        Left              = 0,
        /// <summary>
        /// Specifies that an element or container should be placed to the center of an outer container.
        /// </summary>
        Center            = 1,
        /// <summary>
        /// Specifies that an element or container should be placed to the right margin of an outer container.
        /// </summary>
        Right             = 2,
        /// <summary>
        /// Specifies that an element or container should be placed between the left and the right margins of an outer container.
        /// </summary>
        Justify           = 3,
        /// <summary>
        /// Specifies that an element or container should be placed to the top margin of an outer container.
        /// </summary>
        Top               = 4,
        /// <summary>
        /// Specifies that an element or container should be placed to the middle of an outer container.
        /// </summary>
        Middle            = 5,
        /// <summary>
        /// Specifies that an element or container should be placed to the bottom margin of an outer container.
        /// </summary>
        Bottom            = 6
    }
}
