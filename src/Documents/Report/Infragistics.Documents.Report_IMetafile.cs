using System.Runtime.InteropServices;

#region Namespace
namespace Infragistics.Documents.Report
{
#endregion

    /// <summary>
    /// Specifies a metafile drawing element.
    /// </summary>
    [ComVisible(true)]
    public interface IMetafile
    {
        #region Methods

        /// <summary>
        /// Calculates the size of the metafile.
        /// </summary>
        Infragistics.Documents.Graphics.Size Measure();

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the width of an area reserved for an element.
        /// </summary>
        Width Width { get; set; }

        /// <summary>
        /// Gets the object that holds parameters for borders around an associated element.
        /// </summary>
        Borders Borders { get; set; }

        /// <summary>
        /// Gets the object that holds outer margin parameters for an associated element.
        /// </summary>
        Margins Margins { get; set; }

        /// <summary>
        /// Gets the object that holds inner margin parameters for an associated element.
        /// </summary>
        Paddings Paddings { get; set; }

        /// <summary>
        /// Gets or sets the object that holds background parameters for an associated element.
        /// </summary>
        Background Background { get; set; }

        #endregion
    }
}
