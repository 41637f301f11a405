using System;
using System.Runtime.InteropServices;
using Infragistics.Documents.Graphics;

#region Namespace
namespace Infragistics.Documents.Report
{
#endregion

    /// <summary>
    /// Specifies a quick image.
    /// A quick image is a really fast online-generated object that provides a convenient way to place images in the body area.
    /// </summary>
    [ComVisible(true)]
    public interface IQuickImage
    {
        #region Methods

        /// <summary>
        /// Sets a desired color to be treated as transparent.
        /// </summary>
        /// <param name="value">It could be Color constant, hex string or a key string.</param>
        void SetTransparentColor(String value);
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
        /// Gets or sets a value for stretching the image to all available width.
        /// </summary>
        bool Stretch { get; set; }

        /// <summary>
        /// Gets the object that holds outer margin parameters for an associated element.
        /// </summary>
        Margins Margins { get; set; }
        
        /// <summary>
        /// Gets a parent object that contains an associated element.
        /// </summary>
        object Parent { get;}

        #endregion
    }
}
