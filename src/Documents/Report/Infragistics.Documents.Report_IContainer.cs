using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Xml;

using Infragistics.Documents.Graphics;

#region Namespace
namespace Infragistics.Documents.Report
{
#endregion

    /// <summary>
    /// Specifies a customly sized area for report elements.
    /// </summary>
    [ComVisible(true)]
    public interface IContainer
    {
        #region Methods

        /// <summary>
        /// Adds a quick text object to the container.
        /// </summary>
        /// <param name="text">Text that contains a quick text object.</param>
        Infragistics.Documents.Report.QuickText.IQuickText AddQuickText(String text);

        /// <summary>
        /// Adds a quick image object to the container.
        /// </summary>
        /// <param name="image">Image that contains a quick image object.</param>
        IQuickImage AddQuickImage(Graphics.Image image);

        /// <summary>
        /// Adds a quick list object to the container.
        /// </summary>
        Infragistics.Documents.Report.QuickList.IQuickList AddQuickList();

        /// <summary>
        /// Adds a quick table object to the container.
        /// </summary>
        Infragistics.Documents.Report.QuickTable.IQuickTable AddQuickTable();

        /// <summary>
        /// Adds a text object to the container.
        /// </summary>
        Infragistics.Documents.Report.Text.IText AddText();

        /// <summary>
        /// Adds an image object to the container.
        /// </summary>
        /// <param name="image">Image that contains an image object.</param>
        IImage AddImage(Graphics.Image image);

        /// <summary>
        /// Adds a metafile object to the container.
        /// </summary>
        /// <param name="metafile">Metafile that contains a metafile object.</param>
        IMetafile AddMetafile(Graphics.Metafile metafile);

        /// <summary>
        /// Adds a rule object to the container.
        /// </summary>
        IRule AddRule();

        /// <summary>
        /// Adds a gap object to the container.
        /// </summary>
        IGap AddGap();

        /// <summary>
        /// Adds a group object to the container.
        /// </summary>
        IGroup AddGroup();

        /// <summary>
        /// Adds a chain object to the container.
        /// </summary>
        IChain AddChain();

        /// <summary>
        /// Adds a band object to the container.
        /// </summary>
        Infragistics.Documents.Report.Band.IBand AddBand();

        /// <summary>
        /// Adds a table object to the container.
        /// </summary>
        Infragistics.Documents.Report.Table.ITable AddTable();

        /// <summary>
        /// Adds a grid object to the container.
        /// </summary>
        Infragistics.Documents.Report.Grid.IGrid AddGrid();

        /// <summary>
        /// Adds a flow object to the container.
        /// </summary>
        Infragistics.Documents.Report.Flow.IFlow AddFlow();

        /// <summary>
        /// Adds a list object to the container.
        /// </summary>
        Infragistics.Documents.Report.List.IList AddList();

        /// <summary>
        /// Adds a tree object to the container.
        /// </summary>
        Infragistics.Documents.Report.Tree.ITree AddTree();

        /// <summary>
        /// Adds a site object to the container.
        /// </summary>
        ISite AddSite();

        /// <summary>
        /// Adds a canvas object to the container.
        /// </summary>
        ICanvas AddCanvas();

        /// <summary>
        /// Adds a rotator object to the container.
        /// </summary>
        IRotator AddRotator();

        /// <summary>
        /// Adds a container object to the container.
        /// </summary>
        /// <param name="name">Container name.</param>
        IContainer AddContainer(String name);

        /// <summary>
        /// Adds a condition object to the container.
        /// </summary>
        /// <param name="container">Container for condition computation.</param>
        /// <param name="fit">Position value.</param>
        ICondition AddCondition(IContainer container, bool fit);

        /// <summary>
        /// Adds a stretcher object to the container.
        /// </summary>
        IStretcher AddStretcher();

        /// <summary>
        /// Adds a page break object to the container.
        /// </summary>
        void AddPageBreak();

        /// <summary>
        /// Adds a TOC object to the container.
        /// </summary>
        Infragistics.Documents.Report.TOC.ITOC AddTOC();

        /// <summary>
        /// Adds an index object to the container.
        /// </summary>
        Infragistics.Documents.Report.Index.IIndex AddIndex();

        /// <summary>
        /// Calculates size need by container to contain all of the related objects.
        /// </summary>
        Size Measure();

        /// <summary>
        /// Fills the container from a file path. All four overloads are alternative sources for the
        /// same XML-based content, since the last one takes an XmlTextReader directly.
        /// </summary>
        void Load( string fileName );
        /// <summary>
        /// Loads from an open stream. Who owns the stream, and where reading starts, are decided by
        /// the implementation; callers should position it before calling.
        /// </summary>
        void Load( Stream stream );
        /// <summary>
        /// Loads from character data that has already been decoded, so no encoding detection is
        /// done at this level.
        /// </summary>
        void Load( TextReader reader );
        /// <summary>
        /// Loads from an XML reader supplied by the caller. The reader's settings and current
        /// position carry straight into the load.
        /// </summary>
        void Load( XmlTextReader reader );

        #endregion

        #region Properties

        /// <summary>
        /// Gets a container name.
        /// </summary>
        String Name { get;}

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
        /// Gets a document object that contains an associated element.
        /// </summary>
        object Parent { get;}

        #endregion
    }
}
