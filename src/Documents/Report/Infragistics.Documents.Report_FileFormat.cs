using System.Runtime.InteropServices;

#region Namespace
namespace Infragistics.Documents.Report
{
#endregion

    /// <summary>
    /// Specifies the file format.
    /// </summary>
    [ComVisible(true)]
    public enum FileFormat
    {
        /// <summary>
        /// Specifies the ISO 32000 file format.
        /// </summary>
        PDF               = 0,
        /// <summary>
        /// Specifies the XML paper specification file format.
        /// </summary>
        XPS               = 1,
        /// <summary>
        /// Specified the plain text file format.
        /// </summary>
        PlainText         = 2
    }
}
