using Infragistics.Documents.Report.Text;
using System.Runtime.InteropServices;

#region Namespace
namespace Infragistics.Documents.Report
{
#endregion

    /// <summary>
    /// This interface supports the Infragistics infrastructure and is not intended to be used directly from your code.
    /// </summary>
    [ComVisible(true)]
    public interface ICallback
    {
        /// <summary>
        /// This method supports the Infragistics infrastructure and is not intended to be used directly from your code.
        /// </summary>
        string OnMergeCode(string name);

        /// <summary>
        /// This method supports the Infragistics infrastructure and is not intended to be used directly from your code.
        /// </summary>
        void OnContainer(IContainer container);

        /// <summary>
        /// This method supports the Infragistics infrastructure and is not intended to be used directly from your code.
        /// </summary>
        void OnInjector(string name, IText text, Style style, Hyperlink hyperlink);
    }
}
