using System.Drawing.Text;
using System.Runtime.InteropServices;

using Infragistics.Documents.Graphics;

#region Namespace
namespace Infragistics.Documents.Report
{
#endregion

    /// <summary>
    /// This interface represents image loading algorithms and must be implemented in order to enable inserting external images
    /// into RTF and PDF files.
    /// </summary>
    [ComVisible(true)]
    public interface IImageLoader
    {
        #region Methods

        /// <summary>
        /// Loads an image from a given path.
        /// </summary>
        /// <param name="path">Physical or logical image path.</param>
        Graphics.Image Load(string path);

        #endregion
    }
}
