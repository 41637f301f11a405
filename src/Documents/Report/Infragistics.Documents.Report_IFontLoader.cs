using System.Drawing.Text;
using System.Runtime.InteropServices;

using Infragistics.Documents.Graphics;

#region Namespace
namespace Infragistics.Documents.Report
{
#endregion

    /// <summary>
    /// This interface represents the font loading algorithms and it should be implemented in order to enable inserting external fonts
    /// into RTF and PDF files.
    /// </summary>
    [ComVisible( true )]
    public interface IFontLoader
    {
        #region Methods

        /// <summary>
        /// Loads the font from a given path.
        /// </summary>
        /// <param name="path">Physical or logical font path.</param>
        Font Load( string path );

        #endregion
    }
}
