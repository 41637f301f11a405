using System;
using System.Runtime.InteropServices;

#region Namespace
namespace Infragistics.Documents.Report
{
#endregion

    /// <summary>
    /// Specifies a region where user can put report elements.
    /// A chain is an area that allows elements to continue their bodies (like text or tables) on next pages.
    /// </summary>
    [ComVisible(true)]
    public interface IChain
    {
        #region Methods

        /// <summary>
        /// Adds a quick text object to a chain collection.
        /// </summary>
        /// <param name="text">Text that contains a quick text object.</param>
        Infragistics.Documents.Report.QuickText.IQuickText AddQuickText(String text);

        /// <summary>
        /// Adds a quick image object to a chain collection.
        /// </summary>
        /// <param name="image">Image that contains a quick image object.</param>
        IQuickImage AddQuickImage(Graphics.Image image);

        /// <summary>
        /// Adds a quick list object to a chain collection.
        /// </summary>
        Infragistics.Documents.Report.QuickList.IQuickList AddQuickList();

        /// <summary>
        /// Adds a quick table object to a chain collection.
        /// </summary>
        Infragistics.Documents.Report.QuickTable.IQuickTable AddQuickTable();

        /// <summary>
        /// Adds a text object to a chain collection.
        /// </summary>
        Infragistics.Documents.Report.Text.IText AddText();

        /// <summary>
        /// Adds an image object to a chain collection.
        /// </summary>
        /// <param name="image">Image that contains an image object.</param>
        IImage AddImage(Graphics.Image image);

        /// <summary>
        /// Adds a metafile object to a chain collection.
        /// </summary>
        /// <param name="metafile">Metafile that contains a metafile object.</param>
        IMetafile AddMetafile(Graphics.Metafile metafile);

        /// <summary>
        /// Adds a rule object to a chain collection.
        /// </summary>
        IRule AddRule();

        /// <summary>
        /// Adds a gap object to a chain collection.
        /// </summary>
        IGap AddGap();

        /// <summary>
        /// Adds a group object to a chain collection.
        /// </summary>
        IGroup AddGroup();

        /// <summary>
        /// Adds a band object to a chain collection.
        /// </summary>
        Infragistics.Documents.Report.Band.IBand AddBand();

        /// <summary>
        /// Adds a table object to a chain collection.
        /// </summary>
        Infragistics.Documents.Report.Table.ITable AddTable();

        /// <summary>
        /// Adds a grid object to a chain collection.
        /// </summary>
        Infragistics.Documents.Report.Grid.IGrid AddGrid();

        /// <summary>
        /// Adds a flow object to a chain collection.
        /// </summary>
        Infragistics.Documents.Report.Flow.IFlow AddFlow();

        /// <summary>
        /// Adds a list object to a chain collection.
        /// </summary>
        Infragistics.Documents.Report.List.IList AddList();

        /// <summary>
        /// Adds a tree object to a chain collection.
        /// </summary>
        Infragistics.Documents.Report.Tree.ITree AddTree();

        /// <summary>
        /// Adds a site object to a chain collection.
        /// </summary>
        ISite AddSite();

        /// <summary>
        /// Adds a canvas object to a chain collection.
        /// </summary>
        ICanvas AddCanvas();

        /// <summary>
        /// Creates a new container object and adds it to a chain collection.
        /// </summary>
        /// <param name="name">Container name.</param>
        IContainer AddContainer(String name);

        /// <summary>
        /// Adds a condition object to a chain collection.
        /// </summary>
        /// <param name="container">Container for condition computation.</param>
        /// <param name="fit">Position value.</param>
        ICondition AddCondition(IContainer container, bool fit);

        /// <summary>
        /// Creates a new stretcher object and adds it to a chain collection.
        /// </summary>
        IStretcher AddStretcher();


        /// <summary>
        /// Creates a new TOC object and adds it to a page collection.
        /// </summary>
        Infragistics.Documents.Report.TOC.ITOC AddTOC();

        /// <summary>
        /// Creates a new index object and adds it to a page collection.
        /// </summary>
        Infragistics.Documents.Report.Index.IIndex AddIndex();

        #endregion

        #region Properties

        /// <summary>
        /// Gets a document object that contains an associated element.
        /// </summary>
        object Parent { get;}

        #endregion
    }
}
