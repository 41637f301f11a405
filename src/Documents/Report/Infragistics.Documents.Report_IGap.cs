using System.Runtime.InteropServices;

#region Namespace
namespace Infragistics.Documents.Report
{
#endregion

    /// <summary>
    /// Specifies a gap element.
    /// </summary>
    [ComVisible(true)]
    public interface IGap
    {
        #region Properties

        /// <summary>
        /// Gets the object that holds height parameters for an associated element.
        /// </summary>
        Height Height { get; set; }

        #endregion
    }
}
