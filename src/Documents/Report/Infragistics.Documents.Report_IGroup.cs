using System;
using System.Runtime.InteropServices;

#region Namespace
namespace Infragistics.Documents.Report
{
#endregion

    /// <summary>
    /// Specifies a group of elements.
    /// </summary>
    [ComVisible(true)]
    public interface IGroup
    {
        #region Methods

        /// <summary>
        /// Adds a quick text object to a group.
        /// </summary>
        /// <param name="text">Text that contains a quick text object.</param>
        Infragistics.Documents.Report.QuickText.IQuickText AddQuickText(String text);

        /// <summary>
        /// Adds a quick image object to a group.
        /// </summary>
        /// <param name="image">Image that contains a quick image object.</param>
        IQuickImage AddQuickImage(Graphics.Image image);

        /// <summary>
        /// Adds a quick list object to a group.
        /// </summary>
        Infragistics.Documents.Report.QuickList.IQuickList AddQuickList();

        /// <summary>
        /// Adds a quick table object to a group.
        /// </summary>
        Infragistics.Documents.Report.QuickTable.IQuickTable AddQuickTable();

        /// <summary>
        /// Adds a text object to a group.
        /// </summary>
        Infragistics.Documents.Report.Text.IText AddText();

        /// <summary>
        /// Adds an image object to a group.
        /// </summary>
        /// <param name="image">Image that contains an image object.</param>
        IImage AddImage(Graphics.Image image);

        /// <summary>
        /// Adds a metafile object to a group.
        /// </summary>
        /// <param name="metafile">Metafile that contains a metafile object.</param>
        IMetafile AddMetafile(Graphics.Metafile metafile);

        /// <summary>
        /// Adds a rule object to a group.
        /// </summary>
        IRule AddRule();

        /// <summary>
        /// Adds a gap object to a group.
        /// </summary>
        IGap AddGap();

        /// <summary>
        /// Adds a group object to a group.
        /// </summary>
        IGroup AddGroup();

        /// <summary>
        /// Adds a chain object to a group.
        /// </summary>
        IChain AddChain();

        /// <summary>
        /// Adds a band object to a group.
        /// </summary>
        Infragistics.Documents.Report.Band.IBand AddBand();

        /// <summary>
        /// Adds a table object to a group.
        /// </summary>
        Infragistics.Documents.Report.Table.ITable AddTable();

        /// <summary>
        /// Adds a grid object to a group.
        /// </summary>
        Infragistics.Documents.Report.Grid.IGrid AddGrid();

        /// <summary>
        /// Adds a flow object to a group.
        /// </summary>
        Infragistics.Documents.Report.Flow.IFlow AddFlow();

        /// <summary>
        /// Adds a list object to a group.
        /// </summary>
        Infragistics.Documents.Report.List.IList AddList();

        /// <summary>
        /// Adds a tree object to a group.
        /// </summary>
        Infragistics.Documents.Report.Tree.ITree AddTree();

        /// <summary>
        /// Adds a site object to a group.
        /// </summary>
        ISite AddSite();

        /// <summary>
        /// Adds a canvas object to a group.
        /// </summary>
        ICanvas AddCanvas();

        /// <summary>
        /// Adds a rotator object to a group.
        /// </summary>
        IRotator AddRotator();

        /// <summary>
        /// Adds a container object to a group.
        /// </summary>
        /// <param name="name">Container name.</param>
        IContainer AddContainer(String name);

        /// <summary>
        /// Adds a condition object to a group.
        /// </summary>
        /// <param name="container">Container for condition computation.</param>
        /// <param name="fit">Position value.</param>
        ICondition AddCondition(IContainer container, bool fit);

        /// <summary>
        /// Adds a stretcher object to a group.
        /// </summary>
        IStretcher AddStretcher();

        /// <summary>
        /// Adds a dummy object to a group.
        /// </summary>
        void AddDummy();

        /// <summary>
        /// Adds a page break object to a group.
        /// </summary>
        void AddPageBreak();

        /// <summary>
        /// Adds a TOC object to a group.
        /// </summary>
        Infragistics.Documents.Report.TOC.ITOC AddTOC();

        /// <summary>
        /// Adds an index object to a group.
        /// </summary>
        Infragistics.Documents.Report.Index.IIndex AddIndex();

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the way how elements are placed inside a group.
        /// </summary>
        Layout Layout { get; set; }

        /// <summary>
        /// Gets or sets the alignment value for an associated element.
        /// </summary>
        ContentAlignment Alignment { get; set; }

        /// <summary>
        /// Gets or sets the width of an area reserved for an element.
        /// </summary>
        Width Width { get; set; }

        /// <summary>
        /// Gets or sets the height of an area reserved for an element.
        /// </summary>
        Height Height { get; set; }

        /// <summary>
        /// Gets the object that holds parameters for borders around an associated element.
        /// </summary>
        Borders Borders { get; set; }

        /// <summary>
        /// Gets the object that holds outer margin parameters for an associated element.
        /// </summary>
        Margins Margins { get; set; }

        /// <summary>
        /// Gets the object that holds inner margin parameters for an associated element.
        /// </summary>
        Paddings Paddings { get; set; }

        /// <summary>
        /// Gets or sets the object that holds background parameters for an associated element.
        /// </summary>
        Background Background { get; set; }

        /// <summary>
        /// Gets or sets segment value for a group.
        /// </summary>
        bool KeepSolid { get; set; }

        /// <summary>
        /// Calculates size need by container to contain all of the related objects.
        /// </summary>
        Infragistics.Documents.Graphics.Size Measure();

        /// <summary>
        /// Gets a parent object that contains an associated element.
        /// </summary>
        object Parent { get;}

        #endregion
    }
}
