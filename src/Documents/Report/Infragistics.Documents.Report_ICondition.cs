using System;
using System.Runtime.InteropServices;

#region Namespace
namespace Infragistics.Documents.Report
{
#endregion

    /// <summary>
    /// Specifies a region where user can put report elements.
    /// A condition is an area that allows elements to be printed only on last pages.
    /// </summary>
    [ComVisible(true)]
    public interface ICondition
    {
        #region Methods

        /// <summary>
        /// Adds a quick text object to a condition collection.
        /// </summary>
        /// <param name="text">Text that contains a quick text object.</param>
        Infragistics.Documents.Report.QuickText.IQuickText AddQuickText(String text);

        /// <summary>
        /// Adds a quick image object to a condition collection.
        /// </summary>
        /// <param name="image">Image that contains a quick image object.</param>
        IQuickImage AddQuickImage(Graphics.Image image);

        /// <summary>
        /// Adds a quick list object to a condition collection.
        /// </summary>
        Infragistics.Documents.Report.QuickList.IQuickList AddQuickList();

        /// <summary>
        /// Adds a quick table object to a condition collection.
        /// </summary>
        Infragistics.Documents.Report.QuickTable.IQuickTable AddQuickTable();

        /// <summary>
        /// Adds a text object to a condition collection.
        /// </summary>
        Infragistics.Documents.Report.Text.IText AddText();

        /// <summary>
        /// Adds an image object to a condition collection.
        /// </summary>
        /// <param name="image">Image that contains an image object.</param>
        IImage AddImage(Graphics.Image image);

        /// <summary>
        /// Adds a metafile object to a condition collection.
        /// </summary>
        /// <param name="metafile">Metafile that contains a metafile object.</param>
        IMetafile AddMetafile(Graphics.Metafile metafile);

        /// <summary>
        /// Adds a rule object to a condition collection.
        /// </summary>
        IRule AddRule();

        /// <summary>
        /// Adds a gap object to a condition collection.
        /// </summary>
        IGap AddGap();

        /// <summary>
        /// Adds a group object to a condition collection.
        /// </summary>
        IGroup AddGroup();

        /// <summary>
        /// Adds a chain object to a condition collection.
        /// </summary>
        IChain AddChain();

        /// <summary>
        /// Adds a band object to a condition collection.
        /// </summary>
        Infragistics.Documents.Report.Band.IBand AddBand();

        /// <summary>
        /// Adds a table object to a condition collection.
        /// </summary>
        Infragistics.Documents.Report.Table.ITable AddTable();

        /// <summary>
        /// Adds a grid object to a condition collection.
        /// </summary>
        Infragistics.Documents.Report.Grid.IGrid AddGrid();

        /// <summary>
        /// Adds a flow object to a condition collection.
        /// </summary>
        Infragistics.Documents.Report.Flow.IFlow AddFlow();

        /// <summary>
        /// Adds a list object to a condition collection.
        /// </summary>
        Infragistics.Documents.Report.List.IList AddList();

        /// <summary>
        /// Adds a tree object to a condition collection.
        /// </summary>
        Infragistics.Documents.Report.Tree.ITree AddTree();

        /// <summary>
        /// Adds a site object to a condition collection.
        /// </summary>
        ISite AddSite();

        /// <summary>
        /// Adds a canvas object to a condition collection.
        /// </summary>
        ICanvas AddCanvas();

        /// <summary>
        /// Adds a rotator object to a condition collection.
        /// </summary>
        IRotator AddRotator();

        /// <summary>
        /// Creates a new container object and adds it to a condition collection.
        /// </summary>
        /// <param name="name">Container name.</param>
        IContainer AddContainer(String name);

        /// <summary>
        /// Adds a condition object to a condition collection.
        /// </summary>
        /// <param name="container">Container for condition computation.</param>
        /// <param name="fit">Position value.</param>
        ICondition AddCondition(IContainer container, bool fit);

        /// <summary>
        /// Creates a new stretcher object and adds it to a condition collection.
        /// </summary>
        IStretcher AddStretcher();

        /// <summary>
        /// Adds a page break object to a condition collection.
        /// </summary>
        void AddPageBreak();

        /// <summary>
        /// Creates a new TOC object and adds it to a page collection.
        /// </summary>
        Infragistics.Documents.Report.TOC.ITOC AddTOC();

        /// <summary>
        /// Creates a new index object and adds it to a page collection.
        /// </summary>
        Infragistics.Documents.Report.Index.IIndex AddIndex();

        #endregion
    }
}
