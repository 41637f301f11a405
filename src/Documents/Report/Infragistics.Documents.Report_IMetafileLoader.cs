using System.Drawing.Text;
using System.Runtime.InteropServices;

using Infragistics.Documents.Graphics;

#region Namespace
namespace Infragistics.Documents.Report
{
#endregion

    /// <summary>
    /// This interface represents the metafile loading algorithms and should be implemented in order to enable inserting external metafiles
    /// into RTF and PDF files.
    /// </summary>
    [ComVisible(true)]
    public interface IMetafileLoader
    {
        #region Methods

        /// <summary>
        /// Loads a metafile drawing from a given path.
        /// </summary>
        /// <param name="path">Physical or logical metafile path.</param>
        Graphics.Metafile Load(string path);

        #endregion
    }
}
