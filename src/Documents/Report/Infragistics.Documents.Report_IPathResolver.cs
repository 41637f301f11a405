using System.Runtime.InteropServices;

#region Namespace
namespace Infragistics.Documents.Report
{
#endregion

    /// <summary>
    /// This interface represents the logical path resolving mechanism and could be implemented in order to enable loading font, image
    /// and metafile data to and from and logical source.
    /// </summary>
    [ComVisible( true )]
    public interface IPathResolver
    {
        #region Methods

        /// <summary>
        /// This method is useful when objects must be loaded from and logical source outside of the default hosting environment.
        /// </summary>
        /// <param name="path">Logical path to be resolved to physical path.</param>
        string Resolve( string path );

        #endregion
    }
}
