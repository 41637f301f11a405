/*
 * Internal contract for a block that has settable margins and a resolved margin value, and that
 * computes its bounds for a composition on given graphics.
 */
#region Namespace
namespace Infragistics.Documents.Report
{
#endregion

    internal interface IBlock
    {
        #region Properties

        Margins Margins { get; set; }

        Margins MarginsResolved { get; }
    
        #endregion

        #region Methods

        Bounds GetBounds(Projection.Composition composition, Graphics.IGraphics graphics);
    
        #endregion
    }
}
