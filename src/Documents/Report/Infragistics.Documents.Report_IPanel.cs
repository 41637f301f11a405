/*
 * Internal contract for a panel that places elements at explicit left and top coordinates,
 * optionally with an angle. It also exposes the placed content, attached properties and shapes.
 * Each element kind has a pair of Add overloads, one without an angle and one with, and each
 * returns the interface of the added element.
 */
#region Namespace
namespace Infragistics.Documents.Report
{
#endregion

    internal interface IPanel
    {
        #region Properties

        /// <summary>
        /// Read-only accessors; callers get these collections from the panel and cannot replace
        /// them.
        /// </summary>
        AttachedProperties AttachedProperties { get;}

        ElementCollection Content { get;}

        Shapes.IShapes Shapes { get;}

        #endregion

        #region Methods

        Text.IText AddText(float left, float top);

        Text.IText AddText(float left, float top, float angle);

        /// <summary>
        /// Image and metafile overloads take the source object first, then the same left, top and
        /// optional angle as the other Add methods.
        /// </summary>
        IImage AddImage(Graphics.Image image, float left, float top);

        IImage AddImage(Graphics.Image image, float left, float top, float angle);

        IMetafile AddMetafile(Graphics.Metafile metafile, float left, float top);

        IMetafile AddMetafile(Graphics.Metafile metafile, float left, float top, float angle);

        IRule AddRule(float left, float top);

        IRule AddRule(float left, float top, float angle);

        IGroup AddGroup(float left, float top);

        IGroup AddGroup(float left, float top, float angle);

        Band.IBand AddBand(float left, float top);

        Band.IBand AddBand(float left, float top, float angle);

        Table.ITable AddTable(float left, float top);

        Table.ITable AddTable(float left, float top, float angle);

        Grid.IGrid AddGrid(float left, float top);

        Grid.IGrid AddGrid(float left, float top, float angle);

        Flow.IFlow AddFlow(float left, float top);

        Flow.IFlow AddFlow(float left, float top, float angle);

        List.IList AddList(float left, float top);

        List.IList AddList(float left, float top, float angle);

        Tree.ITree AddTree(float left, float top);

        Tree.ITree AddTree(float left, float top, float angle);

        /// <summary>
        /// Site and canvas follow the same two-overload pattern, returning ISite and ICanvas.
        /// </summary>
        ISite AddSite(float left, float top);

        ISite AddSite(float left, float top, float angle);

        ICanvas AddCanvas(float left, float top);

        ICanvas AddCanvas(float left, float top, float angle);

        #endregion
    }
}
