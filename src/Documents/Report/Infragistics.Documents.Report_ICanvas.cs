using System.Drawing;
using System.Runtime.InteropServices;

using Infragistics.Documents.Graphics;

#region Namespace
namespace Infragistics.Documents.Report
{
#endregion

    /// <summary>
    /// This interface represents any area where user can put report elements.
    /// </summary>
    [ComVisible(true)]
    public interface ICanvas : IGraphics
    {
        #region Properties

        /// <summary>
        /// Gets or sets the width of an area reserved for an element.
        /// </summary>
        Width Width { get; set; }

        /// <summary>
        /// Gets or sets the height of an area reserved for an element.
        /// </summary>
        Height Height { get; set; }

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

        /// <summary>
        /// Gets a parent object that contains an associated element.
        /// </summary>
        object Parent { get; }

        #endregion

        #region Methods

        /// <summary>
        /// Creates a new graphics object for the control.
        /// </summary>
        System.Drawing.Graphics CreateGraphics();

        #endregion
    }
}
