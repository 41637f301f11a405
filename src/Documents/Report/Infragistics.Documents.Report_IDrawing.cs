using System.Runtime.InteropServices;

using Infragistics.Documents.Graphics;

#region Namespace
namespace Infragistics.Documents.Report
{
#endregion

    /// <summary>
    /// This interface supports the Infragistics infrastructure and is not intended to be used directly from your code.
    /// </summary>
    [ComVisible(true)]
    public interface IDrawing
    {
        #region Methods

        /// <summary>
        /// This method supports the Infragistics infrastructure and is not intended to be used directly from your code.
        /// </summary>
        void OnDraw(IGraphics graphics, float x, float y, float width, float height);

        #endregion
    }
}
