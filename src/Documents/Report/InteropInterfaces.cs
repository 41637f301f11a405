/*
 * Declares the COM-visible contracts for composing report content. Container interfaces (site,
 * band, flow, grid, list, quick table and their headers, footers, dividers, rows and cells) expose
 * Add… factory methods that create a child element and return an interface for setting it up,
 * along with a shared group of layout properties. Many returned interfaces declare their own Add…
 * members, so content is built by nested calls, and most children offer a Parent property to climb
 * back up. Further interfaces group PDF, XPS and printing preferences and expose projected pages
 * with a read-only size and a Draw method. The enums supply option values; those declared internal
 * have no ComVisible attribute and stay inside the assembly.
 */
namespace Infragistics.Documents.Report {
    
    
    /// <summary>
    /// Infragistics.Documents.Report.ISite
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    public interface ISite {
        /// <summary>
        /// Width, Height, Borders, Margins, Paddings and Background are the layout group that
        /// recurs, in full or in part, on bands, flows, grids, lists and their parts. Because this
        /// interface is COM-visible, its members map to COM slots in declaration order, so
        /// inserting or reordering members here changes the layout that COM clients see.
        /// </summary>
        Width Width { get; set; }
        Height Height { get; set; }
        Borders Borders { get; set; }
        Margins Margins { get; set; }
        Paddings Paddings { get; set; }
        Background Background { get; set; }
        /// <summary>
        /// Shapes is get-only, so callers work with the IShapes object they are given and cannot
        /// assign a different one.
        /// </summary>
        Infragistics.Documents.Report.Shapes.IShapes Shapes { get; }
        /// <summary>
        /// Each Add… member on ISite comes as a pair. The two-argument form takes left and top, and
        /// the three-argument form adds an angle. The returned interface is the caller's handle for
        /// setting up the added element.
        /// </summary>
        Infragistics.Documents.Report.Text.IText AddText(float left, float top);
        Infragistics.Documents.Report.Text.IText AddText(float left, float top, float angle);
        /// <summary>
        /// AddImage and AddMetafile take the graphics object as their first argument, ahead of the
        /// coordinates. The other pairs on ISite take only coordinates and an optional angle.
        /// </summary>
        IImage AddImage(Infragistics.Documents.Graphics.Image image, float left, float top);
        IImage AddImage(Infragistics.Documents.Graphics.Image image, float left, float top, float angle);
        IMetafile AddMetafile(Infragistics.Documents.Graphics.Metafile metafile, float left, float top);
        IMetafile AddMetafile(Infragistics.Documents.Graphics.Metafile metafile, float left, float top, float angle);
        IRule AddRule(float left, float top);
        IRule AddRule(float left, float top, float angle);
        IGroup AddGroup(float left, float top);
        IGroup AddGroup(float left, float top, float angle);
        Infragistics.Documents.Report.Band.IBand AddBand(float left, float top);
        Infragistics.Documents.Report.Band.IBand AddBand(float left, float top, float angle);
        Infragistics.Documents.Report.Table.ITable AddTable(float left, float top);
        Infragistics.Documents.Report.Table.ITable AddTable(float left, float top, float angle);
        Infragistics.Documents.Report.Grid.IGrid AddGrid(float left, float top);
        Infragistics.Documents.Report.Grid.IGrid AddGrid(float left, float top, float angle);
        Infragistics.Documents.Report.Flow.IFlow AddFlow(float left, float top);
        Infragistics.Documents.Report.Flow.IFlow AddFlow(float left, float top, float angle);
        Infragistics.Documents.Report.List.IList AddList(float left, float top);
        Infragistics.Documents.Report.List.IList AddList(float left, float top, float angle);
        Infragistics.Documents.Report.Tree.ITree AddTree(float left, float top);
        Infragistics.Documents.Report.Tree.ITree AddTree(float left, float top, float angle);
        /// <summary>
        /// AddSite returns ISite, the interface that declares it, so sites can be nested by calling
        /// AddSite again on the returned handle.
        /// </summary>
        ISite AddSite(float left, float top);
        ISite AddSite(float left, float top, float angle);
        ICanvas AddCanvas(float left, float top);
        ICanvas AddCanvas(float left, float top, float angle);
        /// <summary>
        /// A site can be added from bands, flows, grid cells, list items, container cells and
        /// sites, so Parent is typed object. Callers must type-test or cast it before using any
        /// member.
        /// </summary>
        object Parent { get; }
    }
    
    /// <summary>
    /// Infragistics.Documents.Report.IStretcher
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    public interface IStretcher {
        /// <summary>
        /// Clearance is the only member of IStretcher. It is the one setting a caller can change on
        /// the handle returned by AddStretcher.
        /// </summary>
        float Clearance { get; set; }
    }
    
    /// <summary>
    /// Infragistics.Documents.Report.ImageAlignment
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    public enum ImageAlignment {
        
        /// <summary>
        /// Infragistics.Documents.Report.ImageAlignment
        /// </summary>
        Top = 0,
        
        /// <summary>
        /// Infragistics.Documents.Report.ImageAlignment
        /// </summary>
        Middle = 1,
        
        /// <summary>
        /// Infragistics.Documents.Report.ImageAlignment
        /// </summary>
        Bottom = 2,
        
        /// <summary>
        /// Infragistics.Documents.Report.ImageAlignment
        /// </summary>
        Left = 3,
        
        /// <summary>
        /// Infragistics.Documents.Report.ImageAlignment
        /// </summary>
        Right = 4,
    }
    
    /// <summary>
    /// Infragistics.Documents.Report.Layout
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    public enum Layout {
        
        /// <summary>
        /// Infragistics.Documents.Report.Layout
        /// </summary>
        Horizontal = 0,
        
        /// <summary>
        /// Infragistics.Documents.Report.Layout
        /// </summary>
        Vertical = 1,
    }
    
    /// <summary>
    /// Infragistics.Documents.Report.LeaderFormat
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    public enum LeaderFormat {
        
        /// <summary>
        /// Infragistics.Documents.Report.LeaderFormat
        /// </summary>
        Dots = 0,
        
        /// <summary>
        /// Infragistics.Documents.Report.LeaderFormat
        /// </summary>
        Dashes = 1,
        
        /// <summary>
        /// Infragistics.Documents.Report.LeaderFormat
        /// </summary>
        Lines = 2,
        
        /// <summary>
        /// Infragistics.Documents.Report.LeaderFormat
        /// </summary>
        Spaces = 3,
    }
    
    /// <summary>
    /// Infragistics.Documents.Report.MasterRange
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    public enum MasterRange {
        
        /// <summary>
        /// Infragistics.Documents.Report.MasterRange
        /// </summary>
        All = 0,
        
        /// <summary>
        /// Infragistics.Documents.Report.MasterRange
        /// </summary>
        Even = 1,
        
        /// <summary>
        /// Infragistics.Documents.Report.MasterRange
        /// </summary>
        Odd = 2,
    }
    
    /// <summary>
    /// Infragistics.Documents.Report.MeasureMode
    /// </summary>
    internal enum MeasureMode {
        
        /// <summary>
        /// Infragistics.Documents.Report.MeasureMode
        /// </summary>
        Normal = 0,
        
        /// <summary>
        /// Infragistics.Documents.Report.MeasureMode
        /// </summary>
        Flush = 1,
        
        /// <summary>
        /// Infragistics.Documents.Report.MeasureMode
        /// </summary>
        MasterFlush = 2,
    }
    
    /// <summary>
    /// Infragistics.Documents.Report.MeasureResult
    /// </summary>
    internal enum MeasureResult {
        
        /// <summary>
        /// Infragistics.Documents.Report.MeasureResult
        /// </summary>
        Ok = 0,
        
        /// <summary>
        /// Infragistics.Documents.Report.MeasureResult
        /// </summary>
        BreakBefore = 1,
        
        /// <summary>
        /// Infragistics.Documents.Report.MeasureResult
        /// </summary>
        ContentBreak = 2,
        
        /// <summary>
        /// Infragistics.Documents.Report.MeasureResult
        /// </summary>
        PageBreak = 3,
    }
    
    /// <summary>
    /// Infragistics.Documents.Report.MeasureState
    /// </summary>
    internal enum MeasureState {
        
        /// <summary>
        /// Infragistics.Documents.Report.MeasureState
        /// </summary>
        Start = 0,
        
        /// <summary>
        /// Infragistics.Documents.Report.MeasureState
        /// </summary>
        FreshBreak = 1,
        
        /// <summary>
        /// Infragistics.Documents.Report.MeasureState
        /// </summary>
        CheckOffset = 2,
        
        /// <summary>
        /// Infragistics.Documents.Report.MeasureState
        /// </summary>
        Create = 3,
        
        /// <summary>
        /// Infragistics.Documents.Report.MeasureState
        /// </summary>
        Layout = 4,
        
        /// <summary>
        /// Infragistics.Documents.Report.MeasureState
        /// </summary>
        Flush = 5,
        
        /// <summary>
        /// Infragistics.Documents.Report.MeasureState
        /// </summary>
        End = 6,
    }
    
    /// <summary>
    /// Infragistics.Documents.Report.PageNumberFormat
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    public enum PageNumberFormat {
        
        /// <summary>
        /// Infragistics.Documents.Report.PageNumberFormat
        /// </summary>
        Decimal = 0,
        
        /// <summary>
        /// Infragistics.Documents.Report.PageNumberFormat
        /// </summary>
        SmallLetters = 1,
        
        /// <summary>
        /// Infragistics.Documents.Report.PageNumberFormat
        /// </summary>
        BigLetters = 2,
        
        /// <summary>
        /// Infragistics.Documents.Report.PageNumberFormat
        /// </summary>
        SmallRoman = 3,
        
        /// <summary>
        /// Infragistics.Documents.Report.PageNumberFormat
        /// </summary>
        BigRoman = 4,
    }
    
    /// <summary>
    /// Infragistics.Documents.Report.PageOrientation
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    public enum PageOrientation {
        
        /// <summary>
        /// Infragistics.Documents.Report.PageOrientation
        /// </summary>
        Portrait = 0,
        
        /// <summary>
        /// Infragistics.Documents.Report.PageOrientation
        /// </summary>
        Landscape = 1,
    }
    
    /// <summary>
    /// Infragistics.Documents.Report.ResourceType
    /// </summary>
    internal enum ResourceType {
        
        /// <summary>
        /// Infragistics.Documents.Report.ResourceType
        /// </summary>
        Font = 0,
        
        /// <summary>
        /// Infragistics.Documents.Report.ResourceType
        /// </summary>
        Image = 1,
        
        /// <summary>
        /// Infragistics.Documents.Report.ResourceType
        /// </summary>
        Metafile = 2,
    }
    
    /// <summary>
    /// Infragistics.Documents.Report.TextHeading
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    public enum TextHeading {
        
        /// <summary>
        /// Infragistics.Documents.Report.TextHeading
        /// </summary>
        Normal = 0,
        
        /// <summary>
        /// Infragistics.Documents.Report.TextHeading
        /// </summary>
        H1 = 1,
        
        /// <summary>
        /// Infragistics.Documents.Report.TextHeading
        /// </summary>
        H2 = 2,
        
        /// <summary>
        /// Infragistics.Documents.Report.TextHeading
        /// </summary>
        H3 = 3,
        
        /// <summary>
        /// Infragistics.Documents.Report.TextHeading
        /// </summary>
        H4 = 4,
        
        /// <summary>
        /// Infragistics.Documents.Report.TextHeading
        /// </summary>
        H5 = 5,
        
        /// <summary>
        /// Infragistics.Documents.Report.TextHeading
        /// </summary>
        H6 = 6,
        
        /// <summary>
        /// Infragistics.Documents.Report.TextHeading
        /// </summary>
        H7 = 7,
        
        /// <summary>
        /// Infragistics.Documents.Report.TextHeading
        /// </summary>
        H8 = 8,
        
        /// <summary>
        /// Infragistics.Documents.Report.TextHeading
        /// </summary>
        H9 = 9,
    }
    
    /// <summary>
    /// Infragistics.Documents.Report.WidthType
    /// </summary>
    internal enum WidthType {
        
        /// <summary>
        /// Infragistics.Documents.Report.WidthType
        /// </summary>
        Fixed = 0,
        
        /// <summary>
        /// Infragistics.Documents.Report.WidthType
        /// </summary>
        Relative = 1,
        
        /// <summary>
        /// Infragistics.Documents.Report.WidthType
        /// </summary>
        Max = 2,
        
        /// <summary>
        /// Infragistics.Documents.Report.WidthType
        /// </summary>
        Auto = 3,
    }
}

namespace Infragistics.Documents.Report.Band {
    
    
    /// <summary>
    /// Infragistics.Documents.Report.Band.IBand
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    public interface IBand {
        /// <summary>
        /// IBand lacks the positional left/top/angle arguments that ISite's Add… members take. Its
        /// Add… members take no coordinates, and Alignment applies to the band's content as a
        /// whole.
        /// </summary>
        ContentAlignment Alignment { get; set; }
        /// <summary>
        /// Header, Footer and Divider are get-only. Callers set up the part they are handed instead
        /// of assigning a new one, and each part has its own Add… members for its content.
        /// </summary>
        IBandHeader Header { get; }
        IBandFooter Footer { get; }
        IBandDivider Divider { get; }
        Width Width { get; set; }
        Height Height { get; set; }
        Borders Borders { get; set; }
        Margins Margins { get; set; }
        Paddings Paddings { get; set; }
        Background Background { get; set; }
        bool KeepSolid { get; set; }
        bool Stretch { get; set; }
        /// <summary>
        /// The Quick… members take their content up front: a string for AddQuickText and an Image
        /// for AddQuickImage. AddText and AddImage return an element to configure afterwards.
        /// AddQuickList and AddQuickTable take nothing and are filled through their own AddItem,
        /// AddColumn and AddRow members.
        /// </summary>
        Infragistics.Documents.Report.QuickText.IQuickText AddQuickText(string text);
        IQuickImage AddQuickImage(Infragistics.Documents.Graphics.Image image);
        Infragistics.Documents.Report.QuickList.IQuickList AddQuickList();
        Infragistics.Documents.Report.QuickTable.IQuickTable AddQuickTable();
        Infragistics.Documents.Report.Text.IText AddText();
        IImage AddImage(Infragistics.Documents.Graphics.Image image);
        IMetafile AddMetafile(Infragistics.Documents.Graphics.Metafile metafile);
        IRule AddRule();
        IGap AddGap();
        IGroup AddGroup();
        /// <summary>
        /// AddChain, AddCondition, AddStretcher, AddDummy, AddPageBreak, AddTOC and AddIndex are
        /// declared on the band body. They are not declared on IBandHeader, IBandFooter or
        /// IBandDivider, so those parts accept a narrower set of children.
        /// </summary>
        IChain AddChain();
        IBand AddBand();
        Infragistics.Documents.Report.Table.ITable AddTable();
        Infragistics.Documents.Report.Grid.IGrid AddGrid();
        Infragistics.Documents.Report.Flow.IFlow AddFlow();
        Infragistics.Documents.Report.List.IList AddList();
        Infragistics.Documents.Report.Tree.ITree AddTree();
        ISite AddSite();
        ICanvas AddCanvas();
        /// <summary>
        /// AddRotator takes no angle, unlike the angle overloads on ISite. Any rotation setting
        /// must be made through the returned IRotator.
        /// </summary>
        IRotator AddRotator();
        /// <summary>
        /// AddContainer takes a name and returns an IContainer. It is the member in this file that
        /// yields an IContainer, which AddCondition needs as its first argument, so a container has
        /// to be added before a condition can refer to it.
        /// </summary>
        IContainer AddContainer(string name);
        /// <summary>
        /// AddCondition pairs an IContainer from an earlier AddContainer call with a fit flag and
        /// returns an ICondition handle.
        /// </summary>
        ICondition AddCondition(IContainer container, bool fit);
        IStretcher AddStretcher();
        /// <summary>
        /// AddDummy and AddPageBreak return void, so nothing about what they insert can be changed
        /// after the call. The only input they take is their position among the Add… calls on this
        /// band.
        /// </summary>
        void AddDummy();
        void AddPageBreak();
        /// <summary>
        /// AddTOC and AddIndex return handles for a table of contents and an index. The IIndex
        /// handle exposes an Alphabet and per-level settings through AddLevel.
        /// </summary>
        Infragistics.Documents.Report.TOC.ITOC AddTOC();
        Infragistics.Documents.Report.Index.IIndex AddIndex();
        /// <summary>
        /// Measure takes no arguments and returns an Infragistics.Documents.Graphics.Size. IFlow,
        /// IGrid and IList declare the same shape, so callers can measure any of these containers
        /// the same way.
        /// </summary>
        Infragistics.Documents.Graphics.Size Measure();
        /// <summary>
        /// Bands can be added from sites, flows, grid cells, list items, container cells, other
        /// bands and band parts, so Parent is typed object and must be cast before use.
        /// </summary>
        object Parent { get; }
    }
    
    /// <summary>
    /// Infragistics.Documents.Report.Band.IBandDivider
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    public interface IBandDivider {
        /// <summary>
        /// Inner is a flag that the band divider, the grid divider and the quick-table divider all
        /// carry. The header and footer carry Repeat in its place.
        /// </summary>
        bool Inner { get; set; }
        /// <summary>
        /// The property shares its name with the Layout enum, which is legal in C#. Inside
        /// implementing code, Layout.Vertical still binds to the enum member. default(Layout) is
        /// Horizontal, the zero member.
        /// </summary>
        Layout Layout { get; set; }
        ContentAlignment Alignment { get; set; }
        /// <summary>
        /// The divider has Height but no Width, as do the header and footer. Width is set only on
        /// the band itself.
        /// </summary>
        Height Height { get; set; }
        Borders Borders { get; set; }
        Margins Margins { get; set; }
        Paddings Paddings { get; set; }
        Background Background { get; set; }
        Infragistics.Documents.Report.QuickText.IQuickText AddQuickText(string text);
        IQuickImage AddQuickImage(Infragistics.Documents.Graphics.Image image);
        Infragistics.Documents.Report.QuickList.IQuickList AddQuickList();
        Infragistics.Documents.Report.QuickTable.IQuickTable AddQuickTable();
        Infragistics.Documents.Report.Text.IText AddText();
        IImage AddImage(Infragistics.Documents.Graphics.Image image);
        IMetafile AddMetafile(Infragistics.Documents.Graphics.Metafile metafile);
        IRule AddRule();
        IGap AddGap();
        IGroup AddGroup();
        IBand AddBand();
        Infragistics.Documents.Report.Table.ITable AddTable();
        Infragistics.Documents.Report.Grid.IGrid AddGrid();
        Infragistics.Documents.Report.Flow.IFlow AddFlow();
        Infragistics.Documents.Report.List.IList AddList();
        Infragistics.Documents.Report.Tree.ITree AddTree();
        ISite AddSite();
        ICanvas AddCanvas();
        IRotator AddRotator();
        IContainer AddContainer(string name);
    }
    
    /// <summary>
    /// Infragistics.Documents.Report.Band.IBandFooter
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    public interface IBandFooter {
        /// <summary>
        /// Repeat appears on the footer and header but not on the divider. Its setter accepts any
        /// bool, with no other argument in the contract.
        /// </summary>
        bool Repeat { get; set; }
        Layout Layout { get; set; }
        ContentAlignment Alignment { get; set; }
        Height Height { get; set; }
        Borders Borders { get; set; }
        Margins Margins { get; set; }
        Paddings Paddings { get; set; }
        Background Background { get; set; }
        /// <summary>
        /// The footer's child set matches the header's and the divider's: the Quick… members
        /// through AddContainer, with no AddChain, AddCondition, AddStretcher, AddDummy,
        /// AddPageBreak, AddTOC or AddIndex.
        /// </summary>
        Infragistics.Documents.Report.QuickText.IQuickText AddQuickText(string text);
        IQuickImage AddQuickImage(Infragistics.Documents.Graphics.Image image);
        Infragistics.Documents.Report.QuickList.IQuickList AddQuickList();
        Infragistics.Documents.Report.QuickTable.IQuickTable AddQuickTable();
        Infragistics.Documents.Report.Text.IText AddText();
        IImage AddImage(Infragistics.Documents.Graphics.Image image);
        IMetafile AddMetafile(Infragistics.Documents.Graphics.Metafile metafile);
        IRule AddRule();
        IGap AddGap();
        IGroup AddGroup();
        IBand AddBand();
        Infragistics.Documents.Report.Table.ITable AddTable();
        Infragistics.Documents.Report.Grid.IGrid AddGrid();
        Infragistics.Documents.Report.Flow.IFlow AddFlow();
        Infragistics.Documents.Report.List.IList AddList();
        Infragistics.Documents.Report.Tree.ITree AddTree();
        ISite AddSite();
        ICanvas AddCanvas();
        IRotator AddRotator();
        IContainer AddContainer(string name);
    }
    
    /// <summary>
    /// Infragistics.Documents.Report.Band.IBandHeader
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    public interface IBandHeader {
        /// <summary>
        /// The header mirrors IBandFooter member for member. Any member added to one should usually
        /// be weighed for the other, because callers tend to treat the two alike.
        /// </summary>
        bool Repeat { get; set; }
        Layout Layout { get; set; }
        ContentAlignment Alignment { get; set; }
        Height Height { get; set; }
        Borders Borders { get; set; }
        Margins Margins { get; set; }
        Paddings Paddings { get; set; }
        Background Background { get; set; }
        Infragistics.Documents.Report.QuickText.IQuickText AddQuickText(string text);
        IQuickImage AddQuickImage(Infragistics.Documents.Graphics.Image image);
        Infragistics.Documents.Report.QuickList.IQuickList AddQuickList();
        Infragistics.Documents.Report.QuickTable.IQuickTable AddQuickTable();
        Infragistics.Documents.Report.Text.IText AddText();
        IImage AddImage(Infragistics.Documents.Graphics.Image image);
        IMetafile AddMetafile(Infragistics.Documents.Graphics.Metafile metafile);
        IRule AddRule();
        IGap AddGap();
        IGroup AddGroup();
        IBand AddBand();
        Infragistics.Documents.Report.Table.ITable AddTable();
        Infragistics.Documents.Report.Grid.IGrid AddGrid();
        Infragistics.Documents.Report.Flow.IFlow AddFlow();
        Infragistics.Documents.Report.List.IList AddList();
        Infragistics.Documents.Report.Tree.ITree AddTree();
        ISite AddSite();
        ICanvas AddCanvas();
        IRotator AddRotator();
        IContainer AddContainer(string name);
    }
}

namespace Infragistics.Documents.Report.Bookmarks {
    
    
    /// <summary>
    /// Infragistics.Documents.Report.Bookmarks.IBookmarkLevel
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    public interface IBookmarkLevel {
        /// <summary>
        /// Opened is read-write, so a level created through AddLevel(bool opened) can have its
        /// state changed later through this property.
        /// </summary>
        bool Opened { get; set; }
    }
    
    /// <summary>
    /// Infragistics.Documents.Report.Bookmarks.IBookmarks
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    public interface IBookmarks {
        /// <summary>
        /// AddLevel comes with and without an opened argument. Both return an IBookmarkLevel whose
        /// Opened property can be set afterwards.
        /// </summary>
        IBookmarkLevel AddLevel();
        IBookmarkLevel AddLevel(bool opened);
    }
}

namespace Infragistics.Documents.Report.Flow {
    
    
    /// <summary>
    /// Infragistics.Documents.Report.Flow.IFlow
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    public interface IFlow {
        /// <summary>
        /// IFlow shares the band's content members and adds column handling through AddColumn,
        /// AddColumnBreak and AddRowBreak, plus ApplyPattern.
        /// </summary>
        ContentAlignment Alignment { get; set; }
        Width Width { get; set; }
        Height Height { get; set; }
        Borders Borders { get; set; }
        Margins Margins { get; set; }
        Paddings Paddings { get; set; }
        Background Background { get; set; }
        bool KeepSolid { get; set; }
        /// <summary>
        /// AddColumn returns an IFlowColumn, whose Parent is typed IFlow. Code holding a column can
        /// reach its flow without a cast.
        /// </summary>
        IFlowColumn AddColumn();
        /// <summary>
        /// AddColumnBreak and AddRowBreak return void and take no arguments. Like AddPageBreak,
        /// they act only through where they fall in the sequence of Add… calls.
        /// </summary>
        void AddColumnBreak();
        void AddRowBreak();
        Infragistics.Documents.Report.QuickText.IQuickText AddQuickText(string text);
        IQuickImage AddQuickImage(Infragistics.Documents.Graphics.Image image);
        Infragistics.Documents.Report.QuickList.IQuickList AddQuickList();
        Infragistics.Documents.Report.QuickTable.IQuickTable AddQuickTable();
        Infragistics.Documents.Report.Text.IText AddText();
        IImage AddImage(Infragistics.Documents.Graphics.Image image);
        IMetafile AddMetafile(Infragistics.Documents.Graphics.Metafile metafile);
        IRule AddRule();
        IGap AddGap();
        IGroup AddGroup();
        IChain AddChain();
        Infragistics.Documents.Report.Band.IBand AddBand();
        Infragistics.Documents.Report.Table.ITable AddTable();
        Infragistics.Documents.Report.Grid.IGrid AddGrid();
        /// <summary>
        /// AddFlow on a flow returns IFlow, so flows can nest through repeated calls on the
        /// returned handle.
        /// </summary>
        IFlow AddFlow();
        Infragistics.Documents.Report.List.IList AddList();
        Infragistics.Documents.Report.Tree.ITree AddTree();
        ISite AddSite();
        ICanvas AddCanvas();
        IRotator AddRotator();
        IContainer AddContainer(string name);
        ICondition AddCondition(IContainer container, bool fit);
        IStretcher AddStretcher();
        void AddDummy();
        void AddPageBreak();
        Infragistics.Documents.Report.TOC.ITOC AddTOC();
        Infragistics.Documents.Report.Index.IIndex AddIndex();
        /// <summary>
        /// ApplyPattern takes a FlowPattern and returns nothing. The list and grid have matching
        /// members typed ListPattern and GridPattern, so a pattern object is tied to one container
        /// kind by its type.
        /// </summary>
        void ApplyPattern(FlowPattern pattern);
        Infragistics.Documents.Graphics.Size Measure();
        object Parent { get; }
    }
    
    /// <summary>
    /// Infragistics.Documents.Report.Flow.IFlowColumn
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    public interface IFlowColumn {
        ContentAlignment Alignment { get; set; }
        Width Width { get; set; }
        Borders Borders { get; set; }
        Margins Margins { get; set; }
        Paddings Paddings { get; set; }
        Background Background { get; set; }
        /// <summary>
        /// Unlike the containers' object-typed Parent, this Parent is strongly typed as IFlow.
        /// </summary>
        IFlow Parent { get; }
    }
}

namespace Infragistics.Documents.Report.Grid {
    
    
    /// <summary>
    /// Infragistics.Documents.Report.Grid.IGrid
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    public interface IGrid {
        /// <summary>
        /// The grid's header, footer and divider are grid-specific types whose content comes from
        /// AddCell. The grid itself has no AddCell; cells come from rows, header, footer or
        /// divider.
        /// </summary>
        IGridHeader Header { get; }
        IGridFooter Footer { get; }
        IGridDivider Divider { get; }
        Width Width { get; set; }
        Height Height { get; set; }
        Borders Borders { get; set; }
        Margins Margins { get; set; }
        Paddings Paddings { get; set; }
        Background Background { get; set; }
        bool KeepSolid { get; set; }
        bool Stretch { get; set; }
        /// <summary>
        /// AddColumn returns an IGridColumn carrying Width and horizontal margins. AddRow returns
        /// an IGridRow that yields cells through AddCell.
        /// </summary>
        IGridColumn AddColumn();
        IGridRow AddRow();
        /// <summary>
        /// ApplyPattern accepts only a GridPattern, so flow or list patterns cannot be passed here.
        /// </summary>
        void ApplyPattern(GridPattern pattern);
        Infragistics.Documents.Graphics.Size Measure();
        object Parent { get; }
    }
    
    /// <summary>
    /// Infragistics.Documents.Report.Grid.IGridCell
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    public interface IGridCell {
        ContentAlignment Alignment { get; set; }
        /// <summary>
        /// ColSpan and RowSpan are plain ints. The contract sets no range, so checks for zero,
        /// negative or oversized spans belong to the implementation.
        /// </summary>
        int ColSpan { get; set; }
        int RowSpan { get; set; }
        /// <summary>
        /// A grid cell exposes Height but no Width. Width is declared on IGridColumn, and margins
        /// are split between columns (horizontal) and rows (vertical).
        /// </summary>
        Height Height { get; set; }
        Borders Borders { get; set; }
        Paddings Paddings { get; set; }
        Background Background { get; set; }
        Infragistics.Documents.Report.QuickText.IQuickText AddQuickText(string text);
        IQuickImage AddQuickImage(Infragistics.Documents.Graphics.Image image);
        Infragistics.Documents.Report.QuickList.IQuickList AddQuickList();
        Infragistics.Documents.Report.QuickTable.IQuickTable AddQuickTable();
        Infragistics.Documents.Report.Text.IText AddText();
        IImage AddImage(Infragistics.Documents.Graphics.Image image);
        IMetafile AddMetafile(Infragistics.Documents.Graphics.Metafile metafile);
        IRule AddRule();
        IGap AddGap();
        IGroup AddGroup();
        IChain AddChain();
        Infragistics.Documents.Report.Band.IBand AddBand();
        Infragistics.Documents.Report.Table.ITable AddTable();
        IGrid AddGrid();
        Infragistics.Documents.Report.Flow.IFlow AddFlow();
        Infragistics.Documents.Report.List.IList AddList();
        Infragistics.Documents.Report.Tree.ITree AddTree();
        ISite AddSite();
        ICanvas AddCanvas();
        IRotator AddRotator();
        IContainer AddContainer(string name);
        ICondition AddCondition(IContainer container, bool fit);
        IStretcher AddStretcher();
        void AddDummy();
        void AddPageBreak();
        Infragistics.Documents.Report.TOC.ITOC AddTOC();
        Infragistics.Documents.Report.Index.IIndex AddIndex();
        /// <summary>
        /// IGridHeader, IGridFooter and IGridDivider also return IGridCell from AddCell, yet Parent
        /// is typed IGridRow. Do not assume from the type alone that a header or footer cell's
        /// Parent is a row added through IGrid.AddRow.
        /// </summary>
        IGridRow Parent { get; }
        /// <summary>
        /// BordersResolved is get-only beside the settable Borders. Callers read it but cannot
        /// assign it, and it may differ from the value last set through Borders.
        /// </summary>
        Borders BordersResolved { get; }
    }
    
    /// <summary>
    /// Infragistics.Documents.Report.Grid.IGridColumn
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    public interface IGridColumn {
        /// <summary>
        /// Width sits on the column instead of the cell. Margins here is HorizontalMargins, while
        /// rows and grid parts use VerticalMargins.
        /// </summary>
        Width Width { get; set; }
        HorizontalMargins Margins { get; set; }
        IGrid Parent { get; }
    }
    
    /// <summary>
    /// Infragistics.Documents.Report.Grid.IGridDivider
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    public interface IGridDivider {
        /// <summary>
        /// Inner on the grid divider is a read-write flag, the same member name that the band and
        /// quick-table dividers carry.
        /// </summary>
        bool Inner { get; set; }
        Height Height { get; set; }
        /// <summary>
        /// Rows, headers, footers and dividers take VerticalMargins, matching the split where
        /// columns hold horizontal margins.
        /// </summary>
        VerticalMargins Margins { get; set; }
        IGridCell AddCell();
    }
    
    /// <summary>
    /// Infragistics.Documents.Report.Grid.IGridFooter
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    public interface IGridFooter {
        bool Repeat { get; set; }
        Height Height { get; set; }
        VerticalMargins Margins { get; set; }
        IGridCell AddCell();
    }
    
    /// <summary>
    /// Infragistics.Documents.Report.Grid.IGridHeader
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    public interface IGridHeader {
        /// <summary>
        /// The grid header and grid footer are identical in shape (Repeat, Height, Margins,
        /// AddCell), differing only in name.
        /// </summary>
        bool Repeat { get; set; }
        Height Height { get; set; }
        VerticalMargins Margins { get; set; }
        IGridCell AddCell();
    }
    
    /// <summary>
    /// Infragistics.Documents.Report.Grid.IGridRow
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    public interface IGridRow {
        Height Height { get; set; }
        VerticalMargins Margins { get; set; }
        /// <summary>
        /// KeepSolid and KeepWithNext are read-write flags on each row. The same pair appears on
        /// IListItem and IQuickListItem.
        /// </summary>
        bool KeepSolid { get; set; }
        bool KeepWithNext { get; set; }
        IGridCell AddCell();
        IGrid Parent { get; }
    }
}

namespace Infragistics.Documents.Report.Index {
    
    
    /// <summary>
    /// Infragistics.Documents.Report.Index.IAlphabet
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    public interface IAlphabet {
        /// <summary>
        /// Style is typed Infragistics.Documents.Report.Text.Style. Alignment uses
        /// AlphabetAlignment, and Indents is read-write, as on IIndexLevel.
        /// </summary>
        Infragistics.Documents.Report.Text.Style Style { get; set; }
        AlphabetAlignment Alignment { get; set; }
        Indents Indents { get; set; }
    }
    
    /// <summary>
    /// Infragistics.Documents.Report.Index.IIndex
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    public interface IIndex {
        /// <summary>
        /// Alphabet is get-only, so it is configured in place. AddLevel returns a fresh IIndexLevel
        /// on each call.
        /// </summary>
        IAlphabet Alphabet { get; }
        IIndexLevel AddLevel();
    }
    
    /// <summary>
    /// Infragistics.Documents.Report.Index.IIndexLevel
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    public interface IIndexLevel {
        /// <summary>
        /// Each index level carries its own Style and Indents, the same pair found on IAlphabet
        /// apart from its Alignment.
        /// </summary>
        Infragistics.Documents.Report.Text.Style Style { get; set; }
        Indents Indents { get; set; }
    }
}

namespace Infragistics.Documents.Report.List {
    
    
    /// <summary>
    /// Infragistics.Documents.Report.List.IList
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    public interface IList {
        /// <summary>
        /// Inside the Infragistics.Documents.Report.List namespace, IList resolves to this
        /// interface. Code that also imports System.Collections must qualify the name to avoid an
        /// ambiguity with System.Collections.IList.
        /// </summary>
        Bullets Bullets { get; set; }
        /// <summary>
        /// StartNumber is an int and Interval a float. Together with Bullets, they are the
        /// list-wide settings. The contract sets no range on either.
        /// </summary>
        int StartNumber { get; set; }
        float Interval { get; set; }
        Width Width { get; set; }
        Height Height { get; set; }
        Borders Borders { get; set; }
        Margins Margins { get; set; }
        Paddings Paddings { get; set; }
        Background Background { get; set; }
        bool KeepSolid { get; set; }
        /// <summary>
        /// AddItem takes no content. Items are filled through their own Add… members, unlike
        /// IQuickList.AddItem, which takes a string.
        /// </summary>
        IListItem AddItem();
        void ApplyPattern(ListPattern pattern);
        Infragistics.Documents.Graphics.Size Measure();
        object Parent { get; }
    }
    
    /// <summary>
    /// Infragistics.Documents.Report.List.IListItem
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    public interface IListItem {
        bool KeepSolid { get; set; }
        bool KeepWithNext { get; set; }
        Infragistics.Documents.Report.QuickText.IQuickText AddQuickText(string text);
        IQuickImage AddQuickImage(Infragistics.Documents.Graphics.Image image);
        Infragistics.Documents.Report.QuickList.IQuickList AddQuickList();
        Infragistics.Documents.Report.QuickTable.IQuickTable AddQuickTable();
        Infragistics.Documents.Report.Text.IText AddText();
        IImage AddImage(Infragistics.Documents.Graphics.Image image);
        IMetafile AddMetafile(Infragistics.Documents.Graphics.Metafile metafile);
        IRule AddRule();
        IGap AddGap();
        IGroup AddGroup();
        IChain AddChain();
        Infragistics.Documents.Report.Band.IBand AddBand();
        Infragistics.Documents.Report.Table.ITable AddTable();
        Infragistics.Documents.Report.Grid.IGrid AddGrid();
        Infragistics.Documents.Report.Flow.IFlow AddFlow();
        IList AddList();
        Infragistics.Documents.Report.Tree.ITree AddTree();
        ISite AddSite();
        ICanvas AddCanvas();
        IRotator AddRotator();
        IContainer AddContainer(string name);
        ICondition AddCondition(IContainer container, bool fit);
        IStretcher AddStretcher();
        void AddDummy();
        void AddPageBreak();
        Infragistics.Documents.Report.TOC.ITOC AddTOC();
        Infragistics.Documents.Report.Index.IIndex AddIndex();
        /// <summary>
        /// Parent here is the report IList, not System.Collections.IList, by the namespace lookup
        /// described on IList.
        /// </summary>
        IList Parent { get; }
    }
}

namespace Infragistics.Documents.Report.Preferences {
    
    
    /// <summary>
    /// Infragistics.Documents.Report.Preferences.IPreferences
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    public interface IPreferences {
        /// <summary>
        /// The preferences are three get-only groups, PDF, XPS and Printing, each configured in
        /// place through its returned interface.
        /// </summary>
        Infragistics.Documents.Report.Preferences.PDF.IPdfPreferences PDF { get; }
        Infragistics.Documents.Report.Preferences.XPS.IXpsPreferences XPS { get; }
        Infragistics.Documents.Report.Preferences.Printing.IPrintPreferences Printing { get; }
    }
}

namespace Infragistics.Documents.Report.Preferences.PDF {
    
    
    /// <summary>
    /// Infragistics.Documents.Report.Preferences.PDF.AuthorType
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    public enum AuthorType {
        
        /// <summary>
        /// Infragistics.Documents.Report.Preferences.PDF.AuthorType
        /// </summary>
        Author = 0,
        
        /// <summary>
        /// Infragistics.Documents.Report.Preferences.PDF.AuthorType
        /// </summary>
        Manager = 1,
        
        /// <summary>
        /// Infragistics.Documents.Report.Preferences.PDF.AuthorType
        /// </summary>
        Company = 2,
    }
    
    /// <summary>
    /// Infragistics.Documents.Report.Preferences.PDF.IEncryptor
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    public interface IEncryptor {
        /// <summary>
        /// Cipher is typed Infragistics.Documents.PDF.CipherType, from a different namespace than
        /// the rest of these preferences. Password and Permissions are get-only objects edited in
        /// place.
        /// </summary>
        Infragistics.Documents.PDF.CipherType Cipher { get; set; }
        IPassword Password { get; }
        IPermissions Permissions { get; }
    }
    
    /// <summary>
    /// Infragistics.Documents.Report.Preferences.PDF.IPassword
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    public interface IPassword {
        /// <summary>
        /// Owner and User are plain read-write strings, and the contract states nothing about null
        /// or empty values.
        /// </summary>
        string Owner { get; set; }
        string User { get; set; }
    }
    
    /// <summary>
    /// Infragistics.Documents.Report.Preferences.PDF.IPdfInfo
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    public interface IPdfInfo {
        /// <summary>
        /// AuthorType takes values from AuthorType, whose zero member is Author, so
        /// default(AuthorType) is Author.
        /// </summary>
        AuthorType AuthorType { get; set; }
        bool ShowCreator { get; set; }
    }
    
    /// <summary>
    /// Infragistics.Documents.Report.Preferences.PDF.IPdfPreferences
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    public interface IPdfPreferences {
        /// <summary>
        /// All four PDF groups (Info, Encryptor, Viewer, Signature) are get-only and are set up
        /// through their own members.
        /// </summary>
        IPdfInfo Info { get; }
        IEncryptor Encryptor { get; }
        IViewer Viewer { get; }
        ISignature Signature { get; }
    }
    
    /// <summary>
    /// Infragistics.Documents.Report.Preferences.PDF.IPermissions
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    public interface IPermissions {
        /// <summary>
        /// Add, Copy, Modify and Print are independent read-write flags. Each must be set
        /// separately.
        /// </summary>
        bool Add { get; set; }
        bool Copy { get; set; }
        bool Modify { get; set; }
        bool Print { get; set; }
    }
    
    /// <summary>
    /// Infragistics.Documents.Report.Preferences.PDF.ISignature
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    public interface ISignature {
        /// <summary>
        /// Certificate is a System.Security.Cryptography.X509Certificates.X509Certificate2. Reason,
        /// Location and ContactInfo are free-text strings stored beside it.
        /// </summary>
        System.Security.Cryptography.X509Certificates.X509Certificate2 Certificate { get; set; }
        string Reason { get; set; }
        string Location { get; set; }
        string ContactInfo { get; set; }
    }
    
    /// <summary>
    /// Infragistics.Documents.Report.Preferences.PDF.IViewer
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    public interface IViewer {
        /// <summary>
        /// The viewer settings are five independent read-write flags with no argument beyond the
        /// bool.
        /// </summary>
        bool HideToolbar { get; set; }
        bool HideMenubar { get; set; }
        bool HideWindowUI { get; set; }
        bool FitWindow { get; set; }
        bool CenterWindow { get; set; }
    }
}

namespace Infragistics.Documents.Report.Preferences.Printing {
    
    
    /// <summary>
    /// Infragistics.Documents.Report.Preferences.Printing.IPrintPreferences
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    public interface IPrintPreferences {
        /// <summary>
        /// PaperSize and PaperOrientation each have Default as their zero member and Auto as their
        /// one member, so default(PaperSize) and default(PaperOrientation) are both Default.
        /// </summary>
        PaperSize PaperSize { get; set; }
        PaperOrientation PaperOrientation { get; set; }
        bool FitToMargins { get; set; }
    }
    
    /// <summary>
    /// Infragistics.Documents.Report.Preferences.Printing.PaperOrientation
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    public enum PaperOrientation {
        
        /// <summary>
        /// Infragistics.Documents.Report.Preferences.Printing.PaperOrientation
        /// </summary>
        Default = 0,
        
        /// <summary>
        /// Infragistics.Documents.Report.Preferences.Printing.PaperOrientation
        /// </summary>
        Auto = 1,
        
        /// <summary>
        /// Infragistics.Documents.Report.Preferences.Printing.PaperOrientation
        /// </summary>
        Portrait = 2,
        
        /// <summary>
        /// Infragistics.Documents.Report.Preferences.Printing.PaperOrientation
        /// </summary>
        Landscape = 3,
    }
    
    /// <summary>
    /// Infragistics.Documents.Report.Preferences.Printing.PaperSize
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    public enum PaperSize {
        
        /// <summary>
        /// Infragistics.Documents.Report.Preferences.Printing.PaperSize
        /// </summary>
        Default = 0,
        
        /// <summary>
        /// Infragistics.Documents.Report.Preferences.Printing.PaperSize
        /// </summary>
        Auto = 1,
        
        /// <summary>
        /// Infragistics.Documents.Report.Preferences.Printing.PaperSize
        /// </summary>
        Letter = 2,
        
        /// <summary>
        /// Infragistics.Documents.Report.Preferences.Printing.PaperSize
        /// </summary>
        Legal = 3,
        
        /// <summary>
        /// Infragistics.Documents.Report.Preferences.Printing.PaperSize
        /// </summary>
        Tabloid = 4,
        
        /// <summary>
        /// Infragistics.Documents.Report.Preferences.Printing.PaperSize
        /// </summary>
        Ledger = 5,
        
        /// <summary>
        /// Infragistics.Documents.Report.Preferences.Printing.PaperSize
        /// </summary>
        Statement = 6,
        
        /// <summary>
        /// Infragistics.Documents.Report.Preferences.Printing.PaperSize
        /// </summary>
        Executive = 7,
        
        /// <summary>
        /// Infragistics.Documents.Report.Preferences.Printing.PaperSize
        /// </summary>
        Folio = 8,
        
        /// <summary>
        /// Infragistics.Documents.Report.Preferences.Printing.PaperSize
        /// </summary>
        Quarto = 9,
        
        /// <summary>
        /// Infragistics.Documents.Report.Preferences.Printing.PaperSize
        /// </summary>
        A5 = 10,
        
        /// <summary>
        /// Infragistics.Documents.Report.Preferences.Printing.PaperSize
        /// </summary>
        A4 = 11,
        
        /// <summary>
        /// Infragistics.Documents.Report.Preferences.Printing.PaperSize
        /// </summary>
        A3 = 12,
    }
}

namespace Infragistics.Documents.Report.Preferences.XPS {
    
    
    /// <summary>
    /// Infragistics.Documents.Report.Preferences.XPS.CreatorType
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    public enum CreatorType {
        
        /// <summary>
        /// Infragistics.Documents.Report.Preferences.XPS.CreatorType
        /// </summary>
        Creator = 0,
        
        /// <summary>
        /// Infragistics.Documents.Report.Preferences.XPS.CreatorType
        /// </summary>
        Author = 1,
        
        /// <summary>
        /// Infragistics.Documents.Report.Preferences.XPS.CreatorType
        /// </summary>
        Manager = 2,
        
        /// <summary>
        /// Infragistics.Documents.Report.Preferences.XPS.CreatorType
        /// </summary>
        Company = 3,
    }
    
    /// <summary>
    /// Infragistics.Documents.Report.Preferences.XPS.IXpsInfo
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    public interface IXpsInfo {
        /// <summary>
        /// CreatorType's zero member is Creator, so default(CreatorType) is Creator. This differs
        /// from the PDF AuthorType, whose zero member is Author.
        /// </summary>
        CreatorType CreatorType { get; set; }
    }
    
    /// <summary>
    /// Infragistics.Documents.Report.Preferences.XPS.IXpsPreferences
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    public interface IXpsPreferences {
        /// <summary>
        /// Info is get-only and is the only XPS preference group in this contract.
        /// </summary>
        IXpsInfo Info { get; }
    }
}

namespace Infragistics.Documents.Report.Projection {
    
    
    /// <summary>
    /// Infragistics.Documents.Report.Projection.IProjectionPage
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    public interface IProjectionPage {
        /// <summary>
        /// Width and Height are read-only floats, so a page's size can be read but not changed
        /// through this interface.
        /// </summary>
        float Width { get; }
        float Height { get; }
        /// <summary>
        /// Draw takes an IGraphics target and returns nothing. Drawing happens as a side effect on
        /// that target.
        /// </summary>
        void Draw(Infragistics.Documents.Graphics.IGraphics graphics);
    }
    
    /// <summary>
    /// Infragistics.Documents.Report.Projection.IProjectionPageCollection
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    public interface IProjectionPageCollection : System.Collections.Generic.IEnumerable<IProjectionPage>, System.Collections.IEnumerable {
        /// <summary>
        /// Count and the int indexer give random access, and the collection also supports foreach.
        /// IEnumerable&lt;IProjectionPage&gt; already extends System.Collections.IEnumerable, so
        /// listing both adds no member.
        /// </summary>
        int Count { get; }
        IProjectionPage this[int index] { get; }
    }
}

namespace Infragistics.Documents.Report.QuickList {
    
    
    /// <summary>
    /// Infragistics.Documents.Report.QuickList.IQuickList
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    public interface IQuickList {
        /// <summary>
        /// Font and Brush are Infragistics.Documents.Graphics types and are read-write. They apply
        /// to the quick list as a whole, since items have no such properties.
        /// </summary>
        Infragistics.Documents.Graphics.Font Font { get; set; }
        Infragistics.Documents.Graphics.Brush Brush { get; set; }
        Margins Margins { get; set; }
        /// <summary>
        /// Numbered is a single flag, while IList offers Bullets and StartNumber for finer control
        /// of item markers.
        /// </summary>
        bool Numbered { get; set; }
        float Interval { get; set; }
        bool KeepSolid { get; set; }
        /// <summary>
        /// AddItem takes the item's text directly and returns an IQuickListItem that holds only
        /// KeepSolid, KeepWithNext and Parent, so nothing else per item can be set.
        /// </summary>
        IQuickListItem AddItem(string text);
        object Parent { get; }
    }
    
    /// <summary>
    /// Infragistics.Documents.Report.QuickList.IQuickListItem
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    public interface IQuickListItem {
        bool KeepSolid { get; set; }
        bool KeepWithNext { get; set; }
        /// <summary>
        /// Parent is strongly typed as IQuickList, so an item can reach its list without a cast.
        /// </summary>
        IQuickList Parent { get; }
    }
}

namespace Infragistics.Documents.Report.QuickTable {
    
    
    /// <summary>
    /// Infragistics.Documents.Report.QuickTable.IContainerCell
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    public interface IContainerCell {
        /// <summary>
        /// IContainerCell is the content-holding cell of a quick table. It carries the full set of
        /// Add… members, from AddQuickText through AddIndex.
        /// </summary>
        ContentAlignment Alignment { get; set; }
        Borders Borders { get; set; }
        Margins Margins { get; set; }
        Paddings Paddings { get; set; }
        Background Background { get; set; }
        /// <summary>
        /// ColSpan is an int with no range in the contract. Quick-table cells offer no RowSpan,
        /// unlike IGridCell.
        /// </summary>
        int ColSpan { get; set; }
        Infragistics.Documents.Report.QuickText.IQuickText AddQuickText(string text);
        IQuickImage AddQuickImage(Infragistics.Documents.Graphics.Image image);
        Infragistics.Documents.Report.QuickList.IQuickList AddQuickList();
        /// <summary>
        /// AddQuickTable on a cell returns IQuickTable, so quick tables can nest inside their own
        /// cells.
        /// </summary>
        IQuickTable AddQuickTable();
        Infragistics.Documents.Report.Text.IText AddText();
        IImage AddImage(Infragistics.Documents.Graphics.Image image);
        IMetafile AddMetafile(Infragistics.Documents.Graphics.Metafile metafile);
        IRule AddRule();
        IGap AddGap();
        IGroup AddGroup();
        IChain AddChain();
        Infragistics.Documents.Report.Band.IBand AddBand();
        Infragistics.Documents.Report.Table.ITable AddTable();
        Infragistics.Documents.Report.Grid.IGrid AddGrid();
        Infragistics.Documents.Report.Flow.IFlow AddFlow();
        Infragistics.Documents.Report.List.IList AddList();
        Infragistics.Documents.Report.Tree.ITree AddTree();
        ISite AddSite();
        ICanvas AddCanvas();
        IRotator AddRotator();
        IContainer AddContainer(string name);
        ICondition AddCondition(IContainer container, bool fit);
        IStretcher AddStretcher();
        void AddDummy();
        void AddPageBreak();
        Infragistics.Documents.Report.TOC.ITOC AddTOC();
        Infragistics.Documents.Report.Index.IIndex AddIndex();
        /// <summary>
        /// Parent is typed IQuickTableRow for every cell kind, including those created through the
        /// header, footer and divider AddCell overloads.
        /// </summary>
        IQuickTableRow Parent { get; }
    }
    
    /// <summary>
    /// Infragistics.Documents.Report.QuickTable.IImageCell
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    public interface IImageCell {
        ContentAlignment Alignment { get; set; }
        Borders Borders { get; set; }
        Margins Margins { get; set; }
        Paddings Paddings { get; set; }
        Background Background { get; set; }
        int ColSpan { get; set; }
        /// <summary>
        /// TransparentColor is a typed Color property, and SetTransparentColor takes a string. The
        /// contract does not state that the two set the same value.
        /// </summary>
        Infragistics.Documents.Graphics.Color TransparentColor { get; set; }
        /// <summary>
        /// Alpha is a float with no range stated in the contract.
        /// </summary>
        float Alpha { get; set; }
        void SetTransparentColor(string value);
        IQuickTableRow Parent { get; }
    }
    
    /// <summary>
    /// Infragistics.Documents.Report.QuickTable.IQuickTable
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    public interface IQuickTable {
        /// <summary>
        /// Header, Footer and Divider are get-only. Each returns a part whose AddCell overloads
        /// create cells directly.
        /// </summary>
        IQuickTableHeader Header { get; }
        IQuickTableFooter Footer { get; }
        IQuickTableDivider Divider { get; }
        Borders Borders { get; set; }
        Margins Margins { get; set; }
        Paddings Paddings { get; set; }
        Background Background { get; set; }
        bool KeepSolid { get; set; }
        bool Stretch { get; set; }
        /// <summary>
        /// AddColumn takes only a width and returns void. Unlike IGrid.AddColumn, there is no
        /// column handle for later changes, so each column's width is fixed by the call that adds
        /// it.
        /// </summary>
        void AddColumn(float width);
        /// <summary>
        /// AddRow returns an IQuickTableRow. Cells are created from that row or from the header,
        /// footer and divider.
        /// </summary>
        IQuickTableRow AddRow();
        object Parent { get; }
    }
    
    /// <summary>
    /// Infragistics.Documents.Report.QuickTable.IQuickTableDivider
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    public interface IQuickTableDivider {
        /// <summary>
        /// Inner on the quick-table divider is a read-write flag, as on the band and grid dividers.
        /// </summary>
        bool Inner { get; set; }
        Height Height { get; set; }
        /// <summary>
        /// The three AddCell overloads pick the cell kind by argument: none gives an
        /// IContainerCell, a string gives an ITextCell, and an Image gives an IImageCell. Calling
        /// AddCell(null) does not compile, because null converts to both string and Image and
        /// neither type is more specific.
        /// </summary>
        IContainerCell AddCell();
        ITextCell AddCell(string text);
        IImageCell AddCell(Infragistics.Documents.Graphics.Image image);
    }
    
    /// <summary>
    /// Infragistics.Documents.Report.QuickTable.IQuickTableFooter
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    public interface IQuickTableFooter {
        /// <summary>
        /// The footer's members match IQuickTableHeader: Repeat, Height and the same three AddCell
        /// overloads.
        /// </summary>
        bool Repeat { get; set; }
        Height Height { get; set; }
        IContainerCell AddCell();
        ITextCell AddCell(string text);
        IImageCell AddCell(Infragistics.Documents.Graphics.Image image);
    }
    
    /// <summary>
    /// Infragistics.Documents.Report.QuickTable.IQuickTableHeader
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    public interface IQuickTableHeader {
        /// <summary>
        /// The header matches the footer. The null-argument ambiguity noted on the divider applies
        /// to these AddCell overloads too.
        /// </summary>
        bool Repeat { get; set; }
        Height Height { get; set; }
        IContainerCell AddCell();
        ITextCell AddCell(string text);
        IImageCell AddCell(Infragistics.Documents.Graphics.Image image);
    }
}
