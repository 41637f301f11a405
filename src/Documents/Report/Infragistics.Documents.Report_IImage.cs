using System;
using System.Runtime.InteropServices;
using Infragistics.Documents.Graphics;

#region Namespace
namespace Infragistics.Documents.Report
{
#endregion

    /// <summary>
    /// Specifies an image drawing element.
    /// The image provides a rule for drawing on a printed area.
    /// </summary>
    [ComVisible(true)]
    public interface IImage
    {
        #region Methods

        /// <summary>
        /// Sets a desired color to be treated as a transparent.
        /// </summary>
        /// <param name="value">It could be Color constant, hex string or a key string.</param>
        void SetTransparentColor(String value);

        /// <summary>
        /// Calculates the size of the image.
        /// </summary>
        Infragistics.Documents.Graphics.Size Measure();

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets a color that will be treated as transparent for an associated object.
        /// </summary>
        Infragistics.Documents.Graphics.Color TransparentColor { get; set; }

        /// <summary>
        /// Gets or sets an alpha component for an associated object.
        /// </summary>
        float Alpha { get; set; }

        /// <summary>
        /// Gets or sets a value of keeping the source ratio.
        /// </summary>
        bool KeepRatio { get; set; }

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
        object Parent { get;}

        #endregion
    }
}
