using System;
using System.Runtime.InteropServices;

#region Namespace
namespace Infragistics.Documents.Report
{
#endregion

    /// <summary>
    /// Specifies a rotator element.
    /// A rotator is subarea inside larger element that can be rotated by any angle.
    /// </summary>
    [ComVisible(true)]
    public interface IRotator
    {
        #region Methods

        /// <summary>
        /// Adds a quick text object to a rotator.
        /// </summary>
        /// <param name="text">Text that contains a quick text object.</param>
        Infragistics.Documents.Report.QuickText.IQuickText AddQuickText(String text);

        /// <summary>
        /// Adds a quick image object to a rotator.
        /// </summary>
        /// <param name="image">Image that contains a quick image object.</param>
        IQuickImage AddQuickImage(Graphics.Image image);
        /// <summary>
        /// Adds a quick list object to a rotator.
        /// </summary>
        Infragistics.Documents.Report.QuickList.IQuickList AddQuickList();

        /// <summary>
        /// Adds a quick table object to a rotator.
        /// </summary>
        Infragistics.Documents.Report.QuickTable.IQuickTable AddQuickTable();

        /// <summary>
        /// Adds a text object to a rotator.
        /// </summary>
        Infragistics.Documents.Report.Text.IText AddText();

        /// <summary>
        /// Adds an image object to a rotator.
        /// </summary>
        /// <param name="image">Image that contains an image object.</param>
        IImage AddImage(Graphics.Image image);

        /// <summary>
        /// Adds a metafile object to a rotator.
        /// </summary>
        /// <param name="metafile">Metafile that contains a metafile object.</param>
        IMetafile AddMetafile(Graphics.Metafile metafile);

        /// <summary>
        /// Adds a rule object to a rotator.
        /// </summary>
        IRule AddRule();

        /// <summary>
        /// Adds a gap object to a rotator.
        /// </summary>
        IGap AddGap();

        /// <summary>
        /// Adds a group object to a rotator.
        /// </summary>
        IGroup AddGroup();

        /// <summary>
        /// Adds a band object to a rotator.
        /// </summary>
        Infragistics.Documents.Report.Band.IBand AddBand();

        /// <summary>
        /// Adds a table object to a rotator.
        /// </summary>
        Infragistics.Documents.Report.Table.ITable AddTable();

        /// <summary>
        /// Adds a grid object to a rotator.
        /// </summary>
        Infragistics.Documents.Report.Grid.IGrid AddGrid();

        /// <summary>
        /// Adds a flow object to a rotator.
        /// </summary>
        Infragistics.Documents.Report.Flow.IFlow AddFlow();

        /// <summary>
        /// Adds a list object to a rotator.
        /// </summary>
        Infragistics.Documents.Report.List.IList AddList();

        /// <summary>
        /// Adds a tree object to a rotator.
        /// </summary>
        Infragistics.Documents.Report.Tree.ITree AddTree();

        /// <summary>
        /// Adds a site object to a rotator.
        /// </summary>
        ISite AddSite();

        /// <summary>
        /// Adds a canvas object to a rotator.
        /// </summary>
        ICanvas AddCanvas();

        /// <summary>
        /// Adds a container object to a rotator.
        /// </summary>
        /// <param name="name">Container name.</param>
        IContainer AddContainer(String name);

        /// <summary>
        /// Adds a condition object to a rotator.
        /// </summary>
        /// <param name="container">Container for condition computation.</param>
        /// <param name="fit">Position value.</param>
        ICondition AddCondition(IContainer container, bool fit);

        /// <summary>
        /// Adds a stretcher object to a rotator.
        /// </summary>
        IStretcher AddStretcher();

        #endregion

        #region Properties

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
        /// Gets or sets a direction where an associated element will be stacked.
        /// </summary>
        bool Backward { get; set; }

        /// <summary>
        /// Gets a parent object that contains an associated element.
        /// </summary>
        object Parent { get;}

        #endregion
    }
}
