/*
 * Builds a report document from an UltraGrid by turning rows, headers and summaries into nested
 * report tables, grids and tree nodes. The public Export overloads create or take a report and
 * section, wrap them in an UltraGridExporterHelper and pass it to grid.Export. The internal Begin,
 * Process and End methods receive that helper. BeginExportInternal adjusts the export layout,
 * fills the GridExportCache and sets up the section, and ProcessGridRowInternal uses the helper's
 * row-context stack to place each row. The GraphicsCache, GridExportCache and report field are
 * shared by all these steps and released when each Export call finishes.
 */
namespace Infragistics.Win.UltraWinGrid.DocumentExport
{
    using System.Security.Permissions;
    using Infragistics.Shared;
    using Infragistics.Documents.Report;
    using Infragistics.Documents.Report.Grid;
    using Infragistics.Documents.Report.Section;
    using Infragistics.Documents.Report.Band;
    using Infragistics.Documents.Report.Table;
    using Infragistics.Documents.Report.Tree;
    using Infragistics.Documents.Report.Text;
    using Win;
    using System;
    using Infragistics.Win.UltraWinGrid.Design;
    using ExportCache = Infragistics.Win.UltraWinGrid.GridExportCache;
    using Infragistics.Documents;
    using System.IO;
    using System.Drawing;
    using System.Drawing.Design;
    using System.Collections;
    using System.Collections.Generic;
    using System.Windows.Forms;
    using FormattedLinkLabel;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Runtime.InteropServices;
    using System.Security;

    /// <summary>
    /// Enables an exporter to generate a report using the contents of an UltraWinGrid. 
    /// </summary>
#pragma warning disable 1591
    [LicenseProvider(typeof(Infragistics.Shared.UltraLicenseProvider))]
    [ComVisible(true), ToolboxItemFilter("System.Windows.Forms", System.ComponentModel.ToolboxItemFilterType.Allow), DefaultEvent("BeginExport")]
    [Designer(typeof(Infragistics.Win.UltraWinGrid.DocumentExport.Design.UltraGridDocumentExporterDesigner))]
    [ToolboxBitmap(typeof(UltraGridDocumentExporter), "ToolboxBitmaps.CLR2.UltraGridDocumentExporter.bmp"),
        FeatureIdAttribute("UltraGridDocumentExporter"), LocalizedDescriptionAttribute("LD_UltraGridDocumentExporter")]
#pragma warning restore 1591
    public class UltraGridDocumentExporter : UltraComponentBase, IUltraLicensedComponent
    {
        /// <summary>
        /// Returns the properties corresponding to AppearancePropFlags whose values
        /// in a UIElementAppearance are captured by the UltraGridDocumentExporter, and
        /// then used to produce the report document. This value can be used to initialize
        /// the propFlags argument of the ResolveUIElementAppearanceData method.
        /// </summary>
        public const AppearancePropFlags ReportRelevantPropFlags = AppearancePropFlags.BackColor
                                                                 | AppearancePropFlags.ForeColor
                                                                 | AppearancePropFlags.BorderColor
                                                                 | AppearancePropFlags.FontName
                                                                 | AppearancePropFlags.TextHAlign
                                                                 | AppearancePropFlags.TextVAlign
                                                                 | AppearancePropFlags.ImageHAlign
                                                                 | AppearancePropFlags.ImageVAlign
                                                                 | AppearancePropFlags.Image
                                                                 | AppearancePropFlags.ImageBackgroundStyle
                                                                 | AppearancePropFlags.ImageBackground
                                                                 | AppearancePropFlags.BorderAlpha
                                                                 | AppearancePropFlags.ForeColorDisabled
                                                                 | AppearancePropFlags.BackColorDisabled
                                                                 | AppearancePropFlags.FontBold
                                                                 | AppearancePropFlags.FontItalic
                                                                 | AppearancePropFlags.FontUnderline
                                                                 | AppearancePropFlags.FontStrikeout
                                                                 | AppearancePropFlags.FontSize
                                                                 | AppearancePropFlags.BackColor2
                                                                 | AppearancePropFlags.BackColorDisabled2
                                                                 | AppearancePropFlags.BackGradientStyle
                                                                 | AppearancePropFlags.BackHatchStyle
                                                                 | AppearancePropFlags.ImageBackgroundStretchMargins
                                                                 | AppearancePropFlags.ImageBackgroundDisabled;
        #region Private Members

        /// <summary>
        /// Created eagerly here and recreated on demand by the GraphicsCache property after
        /// DisposeGraphicsCache sets it to null, so each export after the first starts with a fresh
        /// cache of brushes, pens, fixed sizes and styles.
        /// </summary>
        GraphicsCache graphicsCache = new GraphicsCache();
        /// <summary>
        /// Stays null when license validation in the constructor throws FileNotFoundException; the
        /// explicit IUltraLicensedComponent.License property returns whatever is stored here.
        /// </summary>
        UltraLicense license;

        /// <summary>
        /// Created lazily as a Document-type cache by GridExportCache and released by
        /// DisposeExportCache; it holds header, value and layout information for one export only.
        /// </summary>
        ExportCache gridExportCache;

        /// <summary>
        /// Default paper size; ShouldSerializeTargetPaperSize compares by reference against this
        /// same static instance.
        /// </summary>
        Infragistics.Documents.Report.PageSize targetPaperSize = Infragistics.Documents.Report.PageSizes.Letter;
        Infragistics.Documents.Report.PageOrientation targetPaperOrientation;
        Infragistics.Documents.Report.PageMargins margins = Infragistics.Documents.Report.PageMargins.Narrow;

        /// <summary>
        /// When true, GetFileBufferFileName supplies a buffer file (explicit or temporary) to the
        /// report in the file and stream Export overloads.
        /// </summary>
        bool useFileBuffer = true;
        /// <summary>
        /// Optional explicit buffer file name; compared case-insensitively in its setter and
        /// ignored unless UseFileBuffer is true.
        /// </summary>
        string fileBuffer;

        /// <summary>
        /// Decoded by AutoSizeColumns and AutoSizeRows; the default sizes both columns and rows to
        /// content.
        /// </summary>
        AutoSize autoSize = AutoSize.SizeColumnsAndRowsToContent;

        ImageCompressorType imageCompressorType;

        /// <summary>
        /// Color.Empty means no transparent color, so ImageTransparentMapColorResolved yields null
        /// for it.
        /// </summary>
        Color imageTransparentMapColor = Color.Empty;

        /// <summary>
        /// Built in InitializeSection from the layout's InterBandSpacing and assigned to a node
        /// caption whenever ProcessGridRowInternal starts a new band table below an existing node.
        /// </summary>
        Infragistics.Documents.Report.Paddings interBandSpacingPaddings;

        #region Report

        /// <summary>
        /// Set to the section's parent report by Export(grid, section) and cleared by
        /// DisposeGraphicsCache; ExportImageToCell reads its FileBuffer while rows are being
        /// exported.
        /// </summary>
        Infragistics.Documents.Report.Report report;

        #endregion //Report

        #endregion //Private Members

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="UltraGridDocumentExporter"/> component.
        /// </summary>
        public UltraGridDocumentExporter()
        {
            // A FileNotFoundException during validation is swallowed, leaving the license field
            // null instead of failing construction.
            try
            {
                license = LicenseManager.Validate( typeof( UltraGridDocumentExporter ), this ) as UltraLicense;
            }
            catch ( FileNotFoundException ) { }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="UltraGridDocumentExporter"/> component.
        /// </summary>
        /// <param name="container"><see cref="System.ComponentModel.IContainer"/> component to which to add this instance.</param>
        public UltraGridDocumentExporter( System.ComponentModel.IContainer container )
            : this()
        {
            // A null container is allowed; the component is then simply not sited in any
            // container.
            if ( container != null )
                container.Add( this );
        }

        #endregion //Constructors

        #region Base Class Overrides

        /// <summary>
        /// Overridden. Releases the unmanaged resources used by the UltraGridDocumentExporter and optionally releases the managed resources.
        /// </summary>
        /// <param name="disposing">True to release both managed and unmanaged resources; false to release only unmanaged resources.</param>
        protected override void Dispose( bool disposing )
        {
            // The base disposal runs first, then both caches are released only on explicit
            // disposal; the two helpers tolerate already-null caches.
            base.Dispose( disposing );

            if ( disposing )
            {
                this.DisposeGraphicsCache();
                this.DisposeExportCache();
            }
        }

        #endregion //Base Class Overrides

        #region Properties

        #region Private Properties

        private GraphicsCache GraphicsCache
        {
            get
            {
                // Lazy re-creation lets the cache be disposed after every export and still be
                // available to the next one.
                if ( graphicsCache == null )
                    graphicsCache = new GraphicsCache();
                return graphicsCache;
            }
        }

        private ExportCache GridExportCache
        {
            get
            {
                // The Document cache type selects how the shared export cache gathers band and
                // header data for this exporter.
                if ( gridExportCache == null )
                    gridExportCache = new ExportCache( ExportCache.CacheType.Document );
                return gridExportCache;
            }
        }

        #endregion //Private Properties

        #endregion //Properties

        #region Internal Methods

        /// <summary>
        /// Swaps width and height for any orientation other than Portrait. Example: a page size of
        /// 600 by 800 in Landscape resolves to 800 by 600; a new PageSize is returned either way,
        /// so TargetPaperSize itself is never modified.
        /// </summary>
        internal Infragistics.Documents.Report.PageSize GetTargetPaperSizeResolved()
        {
            Infragistics.Documents.Report.PageSize size = this.TargetPaperSize;

            float width, height;
            if ( this.TargetPaperOrientation == Infragistics.Documents.Report.PageOrientation.Portrait )
            {
                width = size.Width;
                height = size.Height;
            }
            else
            {
                width = size.Height;
                height = size.Width;
            }

            return new Infragistics.Documents.Report.PageSize( width, height );
        }

        /// <summary>
        /// Runs once per export before any row. The layout cache is cleared first so layout data
        /// from an earlier export is not reused; margins are copied into the section before
        /// BeginExport so handlers see and may change them; the report info cache is built only
        /// after PrepareLayoutAfterBeginExport so it captures the final layout; InitializeSection
        /// then sizes the page using those section margins.
        /// </summary>
        internal void BeginExportInternal( UltraGridExporterHelper ultraGridExporterHelper, UltraGridLayout exportLayout, RowsCollection rows )
        {
            //Clear the Layout Manager cache in the export cache
            this.GridExportCache.ClearGridBagLayoutManagerCache();

            // Column auto-sizing happens here, before BeginExport, so handlers see the resized
            // widths and can still adjust them.
            this.PrepareLayoutBeforeBeginExport( exportLayout );

            // Values are copied field by field, so the exporter's Margins object is read but never
            // attached to the section.
            ultraGridExporterHelper.Section.PageMargins.Left = this.Margins.Left;
            ultraGridExporterHelper.Section.PageMargins.Top = this.Margins.Top;
            ultraGridExporterHelper.Section.PageMargins.Right = this.Margins.Right;
            ultraGridExporterHelper.Section.PageMargins.Bottom = this.Margins.Bottom;

            // Handlers get the layout, the rows and the section; anything they set on the
            // properties forced by PrepareLayoutAfterBeginExport is overwritten by the next call.
            this.OnBeginExport( new BeginExportEventArgs( exportLayout, rows, ultraGridExporterHelper.Section ) );

            // Forces the layout into a printable shape (vertical band view, no row selectors,
            // filters, expansion indicators or card view) after handlers have run.
            this.PrepareLayoutAfterBeginExport( exportLayout );

            //Extract and cache header and value info associated with each island in the layout
            this.GridExportCache.BuildReportInfoCache( exportLayout );

            //Initialize the section by adding the Band object. This is where we
            //write out the initial header info that sits above the data rows
            //within the band
            this.InitializeSection( ultraGridExporterHelper, exportLayout );
        }

        /// <summary>
        /// Places one grid row in the report tree. The helper's stack holds one ExportedGridRowInfo
        /// per level of the current ancestry path; the row's parent is compared to the stack top to
        /// decide whether to open a child node, reuse the current table, or pop back up the
        /// hierarchy. Example: rows A, A1 and A2 (children of A), then B. A goes under the root; A1
        /// opens a node under A's node; A2 pops A1, finds a sibling and reuses its table; B pops A2
        /// and A (two levels) and opens a node under the root.
        /// </summary>
        internal void ProcessGridRowInternal( UltraGridExporterHelper ultraGridExporterHelper, UltraGridRow row, ProcessRowParams processRowParams )
        {
            #region Get the context and the tree

            // Default for the no-context case; every branch below sets it explicitly.
            bool addTableAndTree = true;

            Stack<ExportedGridRowInfo> exportedGridRowInfoStack = ultraGridExporterHelper.ExportedGridRowInfoStack;
            // Peek does not remove the entry, so the same context stays available when the next
            // row turns out to be a child of this one.
            ExportedGridRowInfo info = exportedGridRowInfoStack.Count > 0 ? exportedGridRowInfoStack.Peek() : null;

            INode parentNode = null;
            bool addDefaultNodeSpacing = false;

            // An empty stack means this is the first row exported, so it hangs directly off the
            // tree root with no extra spacing above it.
            if ( info == null )
            {
                #region No context

                //If the export is on the root level, then our node will be the "root" node in the tree
                parentNode = ultraGridExporterHelper.Tree.Root;

                //We do need to add it
                addTableAndTree = true;
                addDefaultNodeSpacing = false;

                Debug.Assert( exportedGridRowInfoStack.Count == 0 );
                #endregion No context
            }
            else if ( object.ReferenceEquals(row.ParentRow, info.Row) )
            {
                #region Same hierarchical level as the last row

                //If the parent is the same as the last one we saved, then we can keep that node
                parentNode = info.Node;

                //We do need a new table and tree
                addTableAndTree = true;

                //We do want to add an extra interval in between any of the bands
                addDefaultNodeSpacing = true;
                #endregion Same hierarchical level as the last row
            }
            else
            {
                #region Different hierarchical level from the last row

                // Pops until the popped entry is a sibling of the current row (same ParentRow).
                // levelsUp counts the pops, so 1 means the previous row was a sibling and more
                // than 1 means the export climbed back up. The loop relies on a sibling being
                // somewhere on the stack, since Stack.Pop throws once the stack is empty.
                int levelsUp = 0;
                do
                {
                    ++levelsUp;
                    info = exportedGridRowInfoStack.Pop();
                }
                while ( object.ReferenceEquals(row.ParentRow, info.Row.ParentRow) == false );

                //If we moved up in the hierarchy or the row parents collections are different, then we need
                //to create a new node.
                if ( levelsUp > 1 || object.ReferenceEquals( row.ParentCollection, info.Row.ParentCollection ) == false )
                {
                    //Add a new node to the last parent node 
                    parentNode = info.Node.Parent as INode;

                    // A popped node without an INode parent leaves the row unexported and its
                    // context is not pushed.
                    if ( parentNode == null )
                    {
                        Debug.Assert( false, "The node has no parent node." );
                        return;
                    }

                    //We'll need a new table and tree
                    addTableAndTree = true;

                    //We do want to add an extra interval in between any of the bands
                    addDefaultNodeSpacing = true;
                }
                else
                {
                    //Get the table from the last node. There is no need
                    //to create a new node
                    parentNode = info.Node;

                    //We already have the node and table in this case
                    addTableAndTree = false;
                    addDefaultNodeSpacing = false;
                }

                #endregion Different hierarchical level from the last row
            }

            #endregion Get the context and the tree

            // Only runs when a new node and table are needed; otherwise the sibling's table is
            // reused so consecutive siblings stay in one table.
            UltraGridBand band = row.Band;
            ITable reportRowTable;

            if ( addTableAndTree )
            {
                #region Add child node and create a new table

                //Indent the parent node by the band indentation unless it is the root
                if ( !object.ReferenceEquals( parentNode, ultraGridExporterHelper.Tree.Root ) )
                {
                    // Indentation is applied to the parent node, not the new child. Example: band
                    // indent 20 px with a group-by parent row and group-by indentation 15 px gives
                    // 35 px for a data row, but only 15 px when the row itself is a group-by row.
                    int indentInPixels = this.GetBandIndentInPixels( band );
                    UltraGridRow gridRow = row.ParentRow;
                    if ( gridRow != null && gridRow.IsGroupByRow )
                    {
                        if ( row.IsGroupByRow )
                            indentInPixels = band.IndentationGroupByRowResolved;
                        else
                            indentInPixels += band.IndentationGroupByRowResolved;
                    }
                    // The true argument selects the horizontal conversion, matching how widths are
                    // converted throughout this file (heights pass false).
                    parentNode.Indent = Utilities.PixelsToPoints( indentInPixels, true );
                }

                // The new child node replaces parentNode, so the table, the spacing below and the
                // stored context all refer to the child.
                parentNode = this.CreateReportNode( parentNode, band );
                // Column headers are added to the new table here when the row's island should show
                // them, before any data row goes in.
                reportRowTable = this.CreateReportTable( parentNode, band, row.ParentCollection );
                #endregion Add child node and create a new table
            }
            else
            {
                reportRowTable = info.Table;
            }

            // Spacing is set on the caption of the node that will hold the row, so it appears
            // between this band table and the content above it.
            if ( addDefaultNodeSpacing )
                parentNode.Caption.Paddings = this.interBandSpacingPaddings;

            #region Store the context

            // Set the node's context
            info = new ExportedGridRowInfo( row, parentNode, reportRowTable );

            // Store the current node context on the stack
            exportedGridRowInfoStack.Push( info );
            #endregion Store the context

            #region Export Row/Cell Data

            bool skipRow = false;

            // Summary rows skip InitializeRow and the height adjustments and go straight to
            // ExportRow.
            if ( !row.IsSummaryRow )
            {
                DocumentExportInitializeRowEventArgs args = new DocumentExportInitializeRowEventArgs( ultraGridExporterHelper, processRowParams, row );

                // Skip hidden rows and all hidden child rows.
                if ( row.HiddenResolved )
                {
                    // Hidden rows start out marked to skip themselves and their descendants;
                    // InitializeRow handlers may clear these flags, and only SkipRow is read back
                    // in this method.
                    args.SkipRow = true;
                    args.SkipDescendants = true;
                }            

                // With row auto-sizing on, the grid sizes the row first, then FormattedLinkEditor
                // cells grow it further because their measured formatted text may need more
                // height.
                if ( this.AutoSizeRows )
                {
                    row.PerformAutoSize();

                    // Grow the row to fit any formatted text
                    foreach ( UltraGridColumn column in row.Band.Columns )
                    {
                        if ( row.GetEditorResolved( column ) is FormattedLinkEditor )
                        {
                            object cellValue = row.GetCellValue( column );
                            string formattedText = cellValue == null ? null : cellValue.ToString();
                            AppearanceData cellAppData = new AppearanceData();
                            row.ResolveCellAppearance( column, ref cellAppData );
                            // The text is measured at the column's width in points with the grid's
                            // font and the cell's resolved appearance.
                            Infragistics.Documents.Graphics.Size textSize = this.GraphicsCache.MeasureFormattedText( formattedText, Utilities.PixelsToPoints( column.Width, true ), row.Band.Layout.Grid.Font, ref cellAppData );
                            // Height only grows. Example: a 20 px row whose formatted text
                            // measures 36 px tall (after conversion) becomes 36 px; a 12 px
                            // measurement leaves it at 20 px.
                            row.Height = Math.Max( (int)Utilities.PointsToPixels( textSize.Height, false ), row.Height );
                        }
                    }
                }
                else
                {
                    // Without auto-sizing, the row keeps the height of its counterpart in the
                    // on-screen grid, looked up through GetRowFromPrintRow; this is skipped when
                    // the layout's grid is not an UltraGrid.
                    UltraGrid grid = row.Band.Layout.Grid as UltraGrid;
                    if ( grid != null )
                    {
                        //Take the height of the row as displayed in the grid
                        UltraGridRow newRow = grid.GetRowFromPrintRow(row);
                        row.Height = newRow.Height;
                    }
                }

                // The event runs after the height is settled, so handlers see the final row
                // height.
                this.OnInitializeRow( args );

                // Terminating returns before ExportRow, leaving the row's context on the stack.
                if ( args.TerminateExport )
                    return;

                // The user may have changed skipRow.
                skipRow = args.SkipRow;
            }

            // Handlers can only suppress a data row through SkipRow; summary rows are always
            // passed to ExportRow.
            if ( !skipRow )
                this.ExportRow( row, reportRowTable );

            #endregion Export Row/Cell Data                        
        }

        /// <summary>
        /// Raises EndExport with the cancel flag and then clears the layout manager cache built
        /// during the export; it does not dispose the caches, which the Export overloads do.
        /// </summary>
        internal void EndExportInternal( UltraGridExporterHelper ultraGridExporterHelper, bool canceled )
        {
            this.OnEndExport( new EndExportEventArgs( canceled ) );

            //Clear out the layout manager cache that was built up. We need to do
            //this ourselves or else we may pose a security risk
            this.GridExportCache.ClearGridBagLayoutManagerCache();
        }

        /// <summary>
        /// Exports the specified <see cref="UltraGrid"/> to a file using the specified file format.
        /// </summary>
        /// <param name="grid">Grid to export</param>
        /// <param name="fileName">Name of the output file</param>
        /// <param name="fileFormat">File format that will be saved</param>
        public void Export( UltraGrid grid, string fileName, GridExportFileFormat fileFormat )
        {
            if ( fileName == null )
                throw new ArgumentNullException( "fileName" );

            // A fresh report per call; the file buffer, if any, is attached to it before any
            // content is added so images can attach to it.
            Infragistics.Documents.Report.Report report = new Infragistics.Documents.Report.Report();
            try
            {
                this.InitializeFileBuffer( report );
                this.Export( grid, report );
                // GetFileFormat maps the grid's file format enum to the report library's format
                // before publishing.
                report.Publish( fileName, Utilities.GetFileFormat( fileFormat ) );
            }
            finally
            {
                // The finally block closes the buffer and releases both caches even when export or
                // publishing throws; the disposal helpers are null-safe, so repeating them after
                // the inner Export call is harmless.
                this.CloseFileBuffer( report );
                this.DisposeGraphicsCache();
                this.DisposeExportCache();
            }
        }

        /// <summary>
        /// Exports the specified <see cref="UltraGrid"/> to a stream using the specified file format.
        /// </summary>
        /// <param name="grid">Grid to export.</param>
        /// <param name="stream">Target stream.</param>
        /// <param name="fileFormat">File format.</param>
        public void Export( UltraGrid grid, System.IO.Stream stream, GridExportFileFormat fileFormat )
        {
            if ( stream == null )
                throw new ArgumentNullException( "stream" );

            Infragistics.Documents.Report.Report report = new Infragistics.Documents.Report.Report();

            try
            {
                this.InitializeFileBuffer( report );

                this.Export( grid, report );
                report.Publish( stream, Utilities.GetFileFormat( fileFormat ) );
            }
            finally
            {
                this.CloseFileBuffer( report );
                this.DisposeGraphicsCache();
                this.DisposeExportCache();
            }
        }

        /// <summary>
        /// Exports the specified <see cref="UltraGrid"/> into a new report section from a new report.
        /// </summary>
        /// <param name="grid">Grid to export.</param>
        /// <returns>The report section that stores the exported UltraGrid.</returns>
        public Infragistics.Documents.Report.Section.ISection Export(UltraGrid grid)
        {
            // No file buffer is set up on this path; ExportImageToCell checks for a null
            // FileBuffer before attaching images.
            Infragistics.Documents.Report.Report report = new Infragistics.Documents.Report.Report();

            return this.Export(grid, report);
        }

        /// <summary>
        /// Exports the specified <see cref="UltraGrid"/> into a new report section for the specified report.
        /// </summary>
        /// <param name="grid">Grid to export.</param>
        /// <param name="report">Report used to create new report section and that contains the report section that stores the exported UltraGrid.</param>
        /// <returns>The report section that stores the exported UltraGrid.</returns>
        public Infragistics.Documents.Report.Section.ISection Export(UltraGrid grid, Infragistics.Documents.Report.Report report)
        {
            if (report == null)
                throw new ArgumentNullException("report");

            // Each call adds a new section, so repeated exports into one report produce one
            // section per grid.
            Infragistics.Documents.Report.Section.ISection section = report.AddSection();

            this.Export(grid, section);

            return section;
        }

        /// <summary>
        /// Exports the specified <see cref="UltraGrid"/> into the specified report section.
        /// </summary>
        /// <param name="grid">Grid to export.</param>
        /// <param name="section">Report section that will store the exported UltraGrid.</param>
        public void Export(UltraGrid grid, Infragistics.Documents.Report.Section.ISection section)
        {
            if (grid == null)
                throw new ArgumentNullException("grid");

            if (section == null)
                throw new ArgumentNullException("section");

            // The helper ties this exporter to the target section; the internal export methods
            // read the section, band, tree and row-context stack from it.
            UltraGridExporterHelper ultraGridExcelExporterHelper = new UltraGridExporterHelper(this, section);

            // Stored so ExportImageToCell can reach the report's FileBuffer while rows are
            // exported.
            report = section.Parent;
            // Runs the whole export synchronously; the report field and caches must stay alive
            // until it returns.
            grid.Export(ultraGridExcelExporterHelper);
            
            // Disposing the graphics cache also clears the report field, so the obsolete Report
            // property returns null after an export.
            this.DisposeGraphicsCache();
            this.DisposeExportCache();
        }
        #endregion // Internal Methods

        #region Public Properties

        /// <summary>
        /// Controls how columns and rows should automatically resize before exporting in order to
        /// fit all the data within the cells.
        /// </summary>
        /// <remarks>
        /// The AutoSize property defines how columns and rows automatically resize before exporting to
        /// accommodate visible data. There are four behaviors defined by the <see cref="AutoSize"/> enumeration:
        /// <list type="table">
        /// <listheader>
        /// <term>Member Name</term>
        /// <description>Description</description>
        /// </listheader>
        /// <item>
        /// <term>None</term>
        /// <description>No automatic sizing/resizing takes place</description>
        /// </item>
        /// <item>
        /// <term>SizeColumnsToContent</term>
        /// <description>Columns are resized to contain all data, but rows are not resized.</description>
        /// </item>
        /// <item>
        /// <term>SizeRowsToContent</term>
        /// <description>Rows are resized to contain all data, but columns are not resized.</description>
        /// </item>
        /// <item>
        /// <term>SizeColumnsAndRowsToContent</term>
        /// <description>Default behavior - Both columns and rows are resized to contain the data.</description>
        /// </item>
        /// </list>
        /// </remarks>
        [LocalizedCategory("LC_Behaviour")]
        [LocalizedDescription("LD_UltraGridDocumentExporter_P_AutoSize")]
        [DefaultValue( AutoSize.SizeColumnsAndRowsToContent )]
        public AutoSize AutoSize
        {
            get { return this.autoSize; }
            set
            {
                // Equal values return early without validation or change notification.
                if ( this.autoSize == value )
                    return;

                // Rejects values outside the AutoSize enum before the field changes.
                Utilities.ValidateEnum( "AutoSize", typeof( AutoSize ), value );

                this.autoSize = value;

                this.NotifyPropChange( PropertyIds.AutoSize );
            }
        }

        /// <summary>   
        /// Controls the file buffer that the report uses during report generation. 
        /// </summary>
        /// <remarks>
        /// <p class="body">The <b>FileBuffer</b> specifies the name of the file buffer that will be used
        /// during the report creation process. If it is not set, a temporary file is used.</p>
        /// <p class="body">The <see cref="UseFileBuffer"/> property must be true in order for the <b>FileBuffer</b> to be used.</p>
        /// </remarks>
        [LocalizedCategory("LC_Behaviour")]
        [LocalizedDescription("LD_UltraGridDocumentExporter_P_FileBuffer")]
        [DefaultValue( null )]
        public string FileBuffer
        {
            get { return this.fileBuffer; }
            set
            {
                // The comparison ignores case, so changing only the letter case of the path raises
                // no notification; two null values also compare equal.
                if ( string.Compare( this.fileBuffer, value, true ) == 0 )
                    return;

                this.fileBuffer = value;

                this.NotifyPropChange( PropertyIds.FileBuffer );
            }
        }

        /// <summary>
        /// Controls the compression used on any images explicitly exported by the exporter. 
        /// </summary>
        [LocalizedCategory("LC_Behaviour")]
        [LocalizedDescription("LD_UltraGridDocumentExporter_P_ImageCompressorType")]
        [DefaultValue( ImageCompressorType.Flate )]
        public ImageCompressorType ImageCompressorType
        {
            get { return this.imageCompressorType; }
            set
            {
                if ( this.imageCompressorType == value )
                    return;

                // Validation happens after the equality check, so setting the current value never
                // throws.
                Utilities.ValidateEnum( "ImageCompressorType", typeof( ImageCompressorType ), value );

                this.imageCompressorType = value;

                this.NotifyPropChange( PropertyIds.ImageCompressorType );
            }
        }

        /// <summary>
        /// Specifies the color used as the transparent color of exported images.
        /// </summary>
        /// <remarks>
        /// <para class="body">
        /// The color must be opaque (an Alpha of 255) or empty.
        /// </para>
        /// </remarks>
        [LocalizedDescription("LD_UltraGridDocumentExporter_P_ImageTransparentMapColor")]
        [LocalizedCategory("LC_Behaviour")]		
        public Color ImageTransparentMapColor
        {
            get { return this.imageTransparentMapColor; }
            set
            {
                if ( this.imageTransparentMapColor == value )
                    return;

                // Only fully opaque colors or Color.Empty are accepted. Example: alpha 255 is
                // stored, alpha 128 throws ArgumentOutOfRangeException.
                if (!(value.A == 255 || value.IsEmpty))
				{
                    throw new ArgumentOutOfRangeException( "ImageTransparentMapColor", SR.GetString("LE_ImageTransparentMapColor_OutOfRange") );
				}

                this.imageTransparentMapColor = value;

                this.NotifyPropChange( PropertyIds.ImageTransparentMapColor );
            }
        }

        /// <summary>
        /// Returns true if <see cref="ImageTransparentMapColor"/> should be serialized; otherwise, false. 
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        protected bool ShouldSerializeImageTransparentMapColor()
        {
            // Empty means no transparent mapping, which is also what
            // ImageTransparentMapColorResolved treats as absent.
            return !this.imageTransparentMapColor.IsEmpty;
        }

        /// <summary>
        /// Reset the <see cref="ImageTransparentMapColor"/> to its default value.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetImageTransparentMapColor()
        {
            this.ImageTransparentMapColor = Color.Empty;
        }

        /// <summary>
        /// Controls the top, bottom, left, and right margins for the target document paper.
        /// </summary>
        /// <remarks>
        /// <p class="body">The <b>Margins</b> property is used to control the margins for the target document paper size. This attribute
        /// accepts values of type <see cref="Infragistics.Documents.Report.PageMargins"/>. The default is <b>PageMargins.Narrow</b>.</p>
        /// </remarks>
        [LocalizedCategory("LC_Behaviour")]
        [LocalizedDescription("LD_UltraGridDocumentExporter_P_TargetPaperMargins")]
        public Infragistics.Documents.Report.PageMargins Margins
        {
            get { return this.margins; }
            set
            {
                // Reference comparison: assigning a different instance with equal values still
                // replaces the field and notifies.
                if ( object.ReferenceEquals( this.margins, value ) )
                    return;

                this.margins = value;

                this.NotifyPropChange( PropertyIds.Margins );
            }
        }

        /// <summary>
        /// Returns true if <see cref="Margins"/> should be serialized; otherwise, false. 
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        protected bool ShouldSerializeMargins()
        {
            // Serialization is skipped only for the exact static Narrow instance; an equal but
            // separate instance is serialized.
            return !object.ReferenceEquals( this.margins, Infragistics.Documents.Report.PageMargins.Narrow );
        }

        /// <summary>
        /// Reset the <see cref="Margins"/> to its default value.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetMargins()
        {
            this.Margins = Infragistics.Documents.Report.PageMargins.Narrow;
        }

        /// <summary>
        /// Controls the page orientation setting for the report.
        /// </summary>
        /// <remarks>
        /// <p class="body">The <b>PageOrientation</b> property determines if the document is oriented using landscape or portrait orientation. To apply
        /// the landscape orientation, set this property to <see cref="Infragistics.Documents.Report.PageOrientation.Landscape"/>; otherwise, to apply the portrait
        /// orientation, set this property to <see cref="Infragistics.Documents.Report.PageOrientation.Portrait"/>.</p>
        /// </remarks>
        [LocalizedCategory("LC_Behaviour")]
        [LocalizedDescription("LD_UltraGridDocumentExporter_P_TargetPaperOrientation")]
        [DefaultValue( Infragistics.Documents.Report.PageOrientation.Portrait )]
        public Infragistics.Documents.Report.PageOrientation TargetPaperOrientation
        {
            get { return this.targetPaperOrientation; }
            set
            {
                if ( this.targetPaperOrientation == value )
                    return;

                // Any value outside the PageOrientation enum throws before the field changes.
                Utilities.ValidateEnum( "TargetPaperOrientation", typeof( Infragistics.Documents.Report.PageOrientation ),
                    value );

                this.targetPaperOrientation = value;

                this.NotifyPropChange( PropertyIds.TargetPaperOrientation );
            }
        }

        /// <summary>
        /// Controls the page size for the report.
        /// </summary>
        /// <remarks>
        /// <p class="body">The <b>TargetPaperSize</b> property is used to control the size of the page on which the output report document is based. This attribute
        /// accepts values of type <see cref="Infragistics.Documents.Report.PageSize"/>. The default is <b>PageSizes.Letter</b>.</p>
        /// </remarks>
        [LocalizedCategory("LC_Behaviour")]
        [LocalizedDescription("LD_UltraGridDocumentExporter_P_TargetPaperSize")]
        public Infragistics.Documents.Report.PageSize TargetPaperSize
        {
            get { return this.targetPaperSize; }
            set
            {
                // Reference comparison, as with Margins; the resolved page size is computed later
                // by GetTargetPaperSizeResolved.
                if ( object.ReferenceEquals( this.targetPaperSize, value ) )
                    return;

                this.targetPaperSize = value;

                this.NotifyPropChange( PropertyIds.TargetPaperSize );
            }
        }

        /// <summary>
        /// Returns true if <see cref="TargetPaperSize"/> should be serialized; otherwise, false. 
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        protected bool ShouldSerializeTargetPaperSize()
        {
            // Only the exact static Letter instance counts as the default.
            return !object.ReferenceEquals( this.targetPaperSize, Infragistics.Documents.Report.PageSizes.Letter );
        }

        /// <summary>
        /// Reset the <see cref="TargetPaperSize"/> to its default value.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetTargetPaperSize()
        {
            this.TargetPaperSize = Infragistics.Documents.Report.PageSizes.Letter;
        }

        /// <summary>
        /// Controls if a file buffer is used while the report generates.
        /// </summary>
        [LocalizedCategory("LC_Behaviour")]
        [LocalizedDescription("LD_UltraGridDocumentExporter_P_UseFileBuffer")]
        [DefaultValue( true )]
        public bool UseFileBuffer
        {
            get { return this.useFileBuffer; }
            set
            {
                if ( this.useFileBuffer == value )
                    return;

                this.useFileBuffer = value;

                this.NotifyPropChange( PropertyIds.UseFileBuffer );
            }
        }

        /// <summary>
        /// Column auto-sizing is on for SizeColumnsToContent and SizeColumnsAndRowsToContent;
        /// PrepareLayoutBeforeBeginExport reads it.
        /// </summary>
        private bool AutoSizeColumns { get { return this.AutoSize == AutoSize.SizeColumnsAndRowsToContent || this.AutoSize == AutoSize.SizeColumnsToContent; } }

        /// <summary>
        /// Row auto-sizing is on for SizeRowsToContent and SizeColumnsAndRowsToContent; it switches
        /// ProcessGridRowInternal between measuring rows and copying on-screen heights.
        /// </summary>
        private bool AutoSizeRows { get { return this.AutoSize == AutoSize.SizeColumnsAndRowsToContent || this.AutoSize == AutoSize.SizeRowsToContent; } }

        /// <summary>
        /// Converts the transparent color into the report library's Color, or null when none is
        /// set; callers treat null as no transparency.
        /// </summary>
        internal Infragistics.Documents.Graphics.Color ImageTransparentMapColorResolved
        {
            get
            {
                if ( ShouldSerializeImageTransparentMapColor() )
                    return new Infragistics.Documents.Graphics.Color( this.ImageTransparentMapColor );

                return null;
            }
        }

        /// <summary>
        /// Returns the report currently being exported.
        /// </summary>
        [Browsable(false)]
        [Obsolete("This property is obsolete. Get the report through the Event Args of any export event, instead.")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Infragistics.Documents.Report.Report Report
        {
            // The setter ignores its value; the getter returns the report only during an export.
            get { return this.report; }
            set { }
        }

        /// <summary>
        /// Displays the About dialog at design time.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [MergableProperty(false)]
        [LocalizedCategory("LC_Design")]
        [ParenthesizePropertyName(true)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Editor(typeof(AboutDialogEditor), typeof(UITypeEditor))]
        [DesignOnly(true)]
        [LocalizedDescription("LD_MenuItemInfo_P_About")]
        public object About
        {
            // Always null; the property exists so the designer can show the About dialog editor.
            get { return null; }
        }

        UltraLicense IUltraLicensedComponent.License
        {
            get { return this.license; }
        }

        #endregion //Public Properties

        #region Events

        /// <summary>Occurs before the export begins.</summary>
        [LocalizedDescription("LDR_UltraGridDocumentExporter_E_BeginExport")]
        public event EventHandler<BeginExportEventArgs> BeginExport;

        /// <summary>Occurs when a row is initialized for export.</summary>
        [LocalizedDescription("LDR_UltraGridDocumentExporter_E_InitializeRow")]
        public event EventHandler<DocumentExportInitializeRowEventArgs> InitializeRow;

        /// <summary>Occurs after the export ends.</summary>
        [LocalizedDescription("LDR_UltraGridDocumentExporter_E_EndExport")]
        public event EventHandler<EndExportEventArgs> EndExport;

        /// <summary>Occurs before a header row is exported.</summary>
        [LocalizedDescription("LDR_UltraGridDocumentExporter_E_HeaderRowExporting")]
        public event EventHandler<HeaderRowExportingEventArgs> HeaderRowExporting;

        /// <summary>Occurs before a row is exported.</summary>
        [LocalizedDescription("LDR_UltraGridDocumentExporter_E_RowExporting")]
        public event EventHandler<RowExportingEventArgs> RowExporting;

        /// <summary>Occurs before a summary row is exported.</summary>
        [LocalizedDescription("LDR_UltraGridDocumentExporter_E_SummaryRowExporting")]
        public event EventHandler<SummaryRowExportingEventArgs> SummaryRowExporting;

        /// <summary>Occurs after a header row is exported.</summary>
        [LocalizedDescription("LDR_UltraGridDocumentExporter_E_HeaderRowExported")]
        public event EventHandler<HeaderRowExportedEventArgs> HeaderRowExported;

        /// <summary>Occurs after a row is exported.</summary>
        [LocalizedDescription("LDR_UltraGridDocumentExporter_E_RowExported")]
        public event EventHandler<RowExportedEventArgs> RowExported;

        /// <summary>Occurs after a summary row is exported.</summary>
        [LocalizedDescription("LDR_UltraGridDocumentExporter_E_SummaryRowExported")]
        public event EventHandler<SummaryRowExportedEventArgs> SummaryRowExported;

        /// <summary>Occurs before a cell is exported.</summary>
        [LocalizedDescription("LDR_UltraGridDocumentExporter_E_CellExporting")]
        public event EventHandler<CellExportingEventArgs> CellExporting;

        /// <summary>Occurs before a header cell is exported.</summary>
        [LocalizedDescription("LDR_UltraGridDocumentExporter_E_HeaderCellExporting")]
        public event EventHandler<HeaderCellExportingEventArgs> HeaderCellExporting;

        /// <summary>Occurs before a summary cell is exported.</summary>
        [LocalizedDescription("LDR_UltraGridDocumentExporter_E_SummaryCellExporting")]
        public event EventHandler<SummaryCellExportingEventArgs> SummaryCellExporting;

        /// <summary>Occurs after a cell is exported.</summary>
        [LocalizedDescription("LDR_UltraGridDocumentExporter_E_CellExported")]
        public event EventHandler<CellExportedEventArgs> CellExported;

        /// <summary>Occurs after a header cell is exported.</summary>
        [LocalizedDescription("LDR_UltraGridDocumentExporter_E_HeaderCellExported")]
        public event EventHandler<HeaderCellExportedEventArgs> HeaderCellExported;

        /// <summary>Occurs after a summary cell is exported.</summary>
        [LocalizedDescription("LDR_UltraGridDocumentExporter_E_SummaryCellExported")]
        public event EventHandler<SummaryCellExportedEventArgs> SummaryCellExported;

        /// <summary>Raises the <see cref="BeginExport"/> event.</summary>
        protected virtual void OnBeginExport( BeginExportEventArgs e )
        {
            // Handlers run synchronously, so any flags they set on the args are visible to the
            // caller right after this returns.
            if ( this.BeginExport != null )
                this.BeginExport( this, e );
        }

        /// <summary>Raises the <see cref="InitializeRow"/> event.</summary>
        protected virtual void OnInitializeRow( DocumentExportInitializeRowEventArgs e )
        {
            // The caller reads SkipRow and TerminateExport from these args after the handlers
            // return.
            if ( this.InitializeRow != null )
                this.InitializeRow( this, e );
        }

        /// <summary>Raises the <see cref="EndExport"/> event.</summary>
        protected virtual void OnEndExport( EndExportEventArgs e )
        {
            if ( this.EndExport != null )
                this.EndExport( this, e );
        }

        /// <summary>Raises the <see cref="HeaderRowExporting"/> event.</summary>
        protected virtual void OnHeaderRowExporting( HeaderRowExportingEventArgs e )
        {
            if ( this.HeaderRowExporting != null )
                this.HeaderRowExporting( this, e );
        }

        /// <summary>Raises the <see cref="RowExporting"/> event.</summary>
        protected virtual void OnRowExporting( RowExportingEventArgs e )
        {
            // ExportGroupByRow and ExportNormalRow stop before creating any report content when a
            // handler sets Cancel.
            if ( this.RowExporting != null )
                this.RowExporting( this, e );
        }

        /// <summary>Raises the <see cref="SummaryRowExporting"/> event.</summary>
        protected virtual void OnSummaryRowExporting( SummaryRowExportingEventArgs e )
        {
            if ( this.SummaryRowExporting != null )
                this.SummaryRowExporting( this, e );
        }

        /// <summary>Raises the <see cref="HeaderRowExported"/> event.</summary>
        protected virtual void OnHeaderRowExported( HeaderRowExportedEventArgs e )
        {
            if ( this.HeaderRowExported != null )
                this.HeaderRowExported( this, e );
        }

        /// <summary>Raises the <see cref="RowExported"/> event.</summary>
        protected virtual void OnRowExported( RowExportedEventArgs e )
        {
            if ( this.RowExported != null )
                this.RowExported( this, e );
        }

        /// <summary>Raises the <see cref="SummaryRowExported"/> event.</summary>
        protected virtual void OnSummaryRowExported( SummaryRowExportedEventArgs e )
        {
            if ( this.SummaryRowExported != null )
                this.SummaryRowExported( this, e );
        }

        /// <summary>Raises the <see cref="CellExporting"/> event.</summary>
        protected virtual void OnCellExporting( CellExportingEventArgs e )
        {
            if ( this.CellExporting != null )
                this.CellExporting( this, e );
        }

        /// <summary>Raises the <see cref="HeaderCellExporting"/> event.</summary>
        protected virtual void OnHeaderCellExporting( HeaderCellExportingEventArgs e )
        {
            if ( this.HeaderCellExporting != null )
                this.HeaderCellExporting( this, e );
        }

        /// <summary>Raises the <see cref="SummaryCellExporting"/> event.</summary>
        protected virtual void OnSummaryCellExporting( SummaryCellExportingEventArgs e )
        {
            if ( this.SummaryCellExporting != null )
                this.SummaryCellExporting( this, e );
        }

        /// <summary>Raises the <see cref="CellExported"/> event.</summary>
        protected virtual void OnCellExported( CellExportedEventArgs e )
        {
            if ( this.CellExported != null )
                this.CellExported( this, e );
        }

        /// <summary>Raises the <see cref="HeaderCellExported"/> event.</summary>
        protected virtual void OnHeaderCellExported( HeaderCellExportedEventArgs e )
        {
            if ( this.HeaderCellExported != null )
                this.HeaderCellExported( this, e );
        }

        /// <summary>Raises the <see cref="SummaryCellExported"/> event.</summary>
        protected virtual void OnSummaryCellExported( SummaryCellExportedEventArgs e )
        {
            if ( this.SummaryCellExported != null )
                this.SummaryCellExported( this, e );
        }

        #endregion //Events
                
        #region Private/Internal Methods

        #region Appearance

        /// <summary>
        /// Each ApplyAppearance overload wraps its report object in a wrapper exposing Background
        /// and Borders so ApplyAppearanceHelper can style any of them the same way.
        /// </summary>
        private void ApplyAppearance( IGridCell reportGridCell, ref AppearanceData appData, UIElementBorderStyle borderStyle, bool drawEnabled )
        {
            this.ApplyAppearanceHelper( new GridCellWrapper( reportGridCell ), ref appData, borderStyle, drawEnabled );
        }

        private void ApplyAppearance( IGrid reportGrid, ref AppearanceData appData, UIElementBorderStyle borderStyle, bool drawEnabled )
        {
            this.ApplyAppearanceHelper( new GridWrapper( reportGrid ), ref appData, borderStyle, drawEnabled );
        }

        private void ApplyAppearance( ITable reportTable, ref AppearanceData appData, UIElementBorderStyle borderStyle, bool drawEnabled )
        {
            this.ApplyAppearanceHelper( new TableWrapper( reportTable ), ref appData, borderStyle, drawEnabled );
        }

        private void ApplyAppearance( ITableCell reportTableCell, ref AppearanceData appData, UIElementBorderStyle borderStyle, bool drawEnabled )
        {
            this.ApplyAppearanceHelper( new TableCellWrapper( reportTableCell ), ref appData, borderStyle, drawEnabled );
        }

        private void ApplyAppearance( Infragistics.Documents.Report.Band.IBand band, ref AppearanceData appData, UIElementBorderStyle borderStyle, bool drawEnabled )
        {
            this.ApplyAppearanceHelper( new BandWrapper( band ), ref appData, borderStyle, drawEnabled );
        }

        /// <summary>
        /// Background and borders are chosen independently. A background image combines with the
        /// brush into one Background; otherwise a brush alone gives a cached background; with
        /// neither, the background is left unset.
        /// </summary>
        private void ApplyAppearanceHelper( BackgroundObjectWrapper backgroundObjectWrapper, ref AppearanceData appData, UIElementBorderStyle borderStyle, bool drawEnabled )
        {
            // The brush follows the enabled or disabled colors chosen by drawEnabled.
            Infragistics.Documents.Graphics.Brush reportBackgroundBrush = this.GraphicsCache.GetBrush( ref appData, true, drawEnabled );
            // The image drawing gets the compressor type and transparent color so background
            // images are encoded like other exported images.
            IDrawing backgroundImageDrawing = appData.GetImageBackground( drawEnabled ) != null ? new ImageBackgroundDrawing( ref appData, this.ImageCompressorType, this.ImageTransparentMapColorResolved, drawEnabled ) : null;
            if ( backgroundImageDrawing != null )
                backgroundObjectWrapper.Background = new Background( reportBackgroundBrush, backgroundImageDrawing );
            else if ( reportBackgroundBrush != null )
                backgroundObjectWrapper.Background = this.GraphicsCache.GetBackground( reportBackgroundBrush );

            // Borders are skipped for style None, for a border color with zero alpha and for a
            // BorderAlpha of Transparent; a null pen from the cache also leaves borders unset.
            if ( borderStyle != UIElementBorderStyle.None )
            {
                Color color = appData.BorderColor;
                // transparent border - do not draw border
                if ( color.A > 0 && Alpha.Transparent != appData.BorderAlpha )
                {
                    Infragistics.Documents.Graphics.Pen pen = GraphicsCache.GetPen( appData.BorderColor, borderStyle );
                    if ( pen != null )
                    {
                        backgroundObjectWrapper.Borders = GraphicsCache.GetBorders( pen );
                    }
                }
            }
        }
        #endregion //Appearance

        #region Create Report Objects

        /// <summary>
        /// Widens the page when the widest band plus margins does not fit, scaling the height by
        /// the same ratio. Example: paper 600 wide by 800 high and an ideal width of 900 gives
        /// ratio 1.5 and a 900 by 1200 page; an ideal width of 500 keeps the paper size.
        /// </summary>
        private Infragistics.Documents.Report.PageSize CalculateIdealPageSize( UltraGridLayout exportLayout, UltraGridExporterHelper helper )
        {
            int largestExtentIncludingLabels = 0;

            largestExtentIncludingLabels = CalculateLargestBandExtent( exportLayout );

            Infragistics.Documents.Report.PageSize paperSize = this.GetTargetPaperSizeResolved();
            float idealWidth = Utilities.PixelsToPoints( largestExtentIncludingLabels, true );
            // Uses the section's margins, which BeginExportInternal copied from Margins and
            // BeginExport handlers may have changed.
            idealWidth += ( helper.Section.PageMargins.Left + helper.Section.PageMargins.Right );

            Infragistics.Documents.Report.PageSize idealReportSize;
            if ( idealWidth <= paperSize.Width )
            {
                idealReportSize = paperSize;
            }
            else
            {
                float expansionRatio = idealWidth / paperSize.Width;
                idealReportSize = new Infragistics.Documents.Report.PageSize( idealWidth, paperSize.Height * expansionRatio );
            }

            return idealReportSize;
        }

        /// <summary>
        /// Returns the largest right edge of the pre-row area over all visible bands. Example: a
        /// band at origin 40 with extent 500 gives 540; hidden bands are ignored, and with none
        /// visible the result is 0.
        /// </summary>
        private static int CalculateLargestBandExtent( UltraGridLayout exportLayout )
        {
            int largestExtent = 0;

            foreach ( UltraGridBand band in exportLayout.Bands )
            {
                if ( band.HiddenResolved )
                    continue;

                int bandExtent = band.GetExtent( BandOrigin.PreRowArea ) + band.GetOrigin( BandOrigin.PreRowArea );
                largestExtent = Math.Max( largestExtent, bandExtent );
            }

            return largestExtent;
        }

        /// <summary>
        /// Called from finally blocks; a report without a buffer is left alone.
        /// </summary>
        private void CloseFileBuffer ( Infragistics.Documents.Report.Report report )
        {
            if ( null != report.FileBuffer )
                report.FileBuffer.Close();
        }

        /// <summary>
        /// Adds the section's single band, styles it with the layout appearance and fixes its width
        /// to the widest band extent.
        /// </summary>
        private Infragistics.Documents.Report.Band.IBand CreateReportBand( UltraGridExporterHelper ultraGridExporterHelper, UltraGridLayout exportLayout )
        {
            ISection reportSection = ultraGridExporterHelper.Section;
            Infragistics.Documents.Report.Band.IBand reportBand = reportSection.AddBand();

            AppearanceData appData = this.GetResolvedLayoutAppearance( exportLayout );
            // remove alpha values from colors
            appData.BackColor = Utilities.GetOpaqueColor( appData.BackColor );
            // Both gradient colors are made opaque so the band background carries no alpha.
            appData.BackColor2 = Utilities.GetOpaqueColor( appData.BackColor2 );
            this.ApplyAppearance( reportBand, ref appData, UIElementBorderStyle.None, true );         
            
            // The same extent CalculateIdealPageSize uses, so the band width matches the page
            // width minus margins when the page was widened.
            int largestExtentIncludingLabels = CalculateLargestBandExtent( exportLayout );
            float fixedWidth = Utilities.PixelsToPoints( largestExtentIncludingLabels, true );
            reportBand.Width = this.GraphicsCache.GetFixedWidth( fixedWidth );

            return reportBand;
        }        

        /// <summary>
        /// Adds a cell to the grid row at the header info's OriginY with its column and row spans,
        /// and fixes its height to the sum of the spanned rows. Example: OriginY 1 and SpanY 2 adds
        /// the cell to row 1 with the heights of rows 1 and 2 added together.
        /// </summary>
        private IGridCell CreateReportCell( List<Infragistics.Documents.Report.Grid.IGridRow> reportRows, ExportCache.DocumentHeaderInfo documentColumnInfo )
        {
            Infragistics.Documents.Report.Grid.IGridRow reportRow = reportRows[ documentColumnInfo.OriginY ];
            Infragistics.Documents.Report.Grid.IGridCell reportCell = reportRow.AddCell();

            reportCell.ColSpan = documentColumnInfo.SpanX;
            reportCell.RowSpan = documentColumnInfo.SpanY;

            float fixedHeight = 0;

            // The cast requires each spanned row to have a FixedHeight, which CreateRowsAndColumns
            // assigns to every row it creates.
            for ( int rowIndex = documentColumnInfo.OriginY; rowIndex < documentColumnInfo.OriginY + documentColumnInfo.SpanY; rowIndex++ )
            {
                fixedHeight += ( (Infragistics.Documents.Report.FixedHeight)reportRows[ rowIndex ].Height ).Value;
            }

            reportCell.Height = this.GraphicsCache.GetFixedHeight( fixedHeight );

            return reportCell;
        }

        private Infragistics.Documents.Report.Grid.IGrid CreateReportGrid( ExportCache.DocumentBandInfo documentBandInfo, Infragistics.Documents.Report.Table.ITable table )
        {
            return this.CreateReportGrid( documentBandInfo.BandWidth, table );
        }

        /// <summary>
        /// Builds table row, then table cell, then grid, so each exported row or header block is
        /// one grid inside one table row.
        /// </summary>
        private Infragistics.Documents.Report.Grid.IGrid CreateReportGrid( int bandWidth, Infragistics.Documents.Report.Table.ITable table )
        {
            //Create a ITableRow on the ITable we got in. This row will contain
            //our cell with the exact number of columns and
            //rows to display the table
            Infragistics.Documents.Report.Table.ITableRow tableRow = table.AddRow();

            //Create the cell within the table row.
            Infragistics.Documents.Report.Table.ITableCell tableCell = tableRow.AddCell();

            //Now create the grid within the table cell. This object
            //will be manually laid out with Cells and Rows
            Infragistics.Documents.Report.Grid.IGrid grid = tableCell.AddGrid();

            //Set the width of our grid to the size of our current band. The
            //Height will be set by the last rows to go into the grid
            grid.Width = this.GraphicsCache.GetFixedWidth( Utilities.PixelsToPoints( bandWidth, true ) );

            return grid;
        }

        /// <summary>
        /// Requires the helper's Band to be set, which InitializeSection does immediately before
        /// calling this.
        /// </summary>
        private Infragistics.Documents.Report.Tree.ITree CreateReportTree( UltraGridExporterHelper ultraGridExporterHelper )
        {
            //Hierarchical data is laid out in a tree added to the band
            Infragistics.Documents.Report.Band.IBand band = ultraGridExporterHelper.Band;
            Infragistics.Documents.Report.Tree.ITree tree = band.AddTree();

            return tree;
        }

        /// <summary>
        /// The new node gets connector lines only when the layout's row connector color and style
        /// yield a pen.
        /// </summary>
        private INode CreateReportNode( INode parentNode, UltraGridBand band  )
        {
            //Add a child node that connects child records to their parents
            //with lines and adds no spacing in between child tables
            INode node = parentNode.AddNode();

            UltraGridLayout layout = band.Layout;

            Infragistics.Documents.Graphics.Pen lineStyle = this.GraphicsCache.GetPen( layout.RowConnectorColorResolved, layout.RowConnectorStyleResolved );

            //assign pen to our node object
            if ( lineStyle != null )
                node.Lines = new Lines( lineStyle );

            // Zero interval keeps sibling child tables together; vertical spacing is added
            // separately through caption paddings.
            node.Interval = 0;
            
            return node;
        }

        /// <summary>
        /// The table lives in the node caption, and column headers go into its repeating header
        /// when ShouldIslandShowColumnHeaders allows.
        /// </summary>
        private ITable CreateReportTable( INode node, UltraGridBand band, RowsCollection rows )
        {
            ICaption caption = node.Caption;
            ITable table = caption.AddTable();
            
            //Add a header that describes the columns when the island shows one
            if ( this.ShouldIslandShowColumnHeaders( rows ) )
            {
                this.ExportHeaderRow( band, table );
            }

            return table;
        }

        private List<Infragistics.Documents.Report.Grid.IGridRow> CreateRowsAndColumnsForRow( ExportCache.DocumentBandInfo documentBandInfo, UltraGridRow row, Infragistics.Documents.Report.Grid.IGrid reportRowGrid )
        {
            return this.CreateRowsAndColumnsForRow( documentBandInfo, row, reportRowGrid, 0 );
        }

        private List<Infragistics.Documents.Report.Grid.IGridRow> CreateRowsAndColumnsForRow( ExportCache.DocumentBandInfo documentBandInfo, UltraGridRow row, Infragistics.Documents.Report.Grid.IGrid reportRowGrid, int indent )
        {
            return this.CreateRowsAndColumnsForRow( documentBandInfo, row, reportRowGrid, indent, 0 );
        }
        
        /// <summary>
        /// Row edge positions come from the export cache for this specific row, so row-layout bands
        /// with different row heights get matching grid rows.
        /// </summary>
        private List<Infragistics.Documents.Report.Grid.IGridRow> CreateRowsAndColumnsForRow( ExportCache.DocumentBandInfo documentBandInfo, UltraGridRow row, Infragistics.Documents.Report.Grid.IGrid reportRowGrid, int indent, int leftOfLeftMostSummary )
        {
            int[] rowDims = this.GridExportCache.GetRowDimsForRow( row );

            return this.CreateRowsAndColumns( documentBandInfo, rowDims, reportRowGrid, row, indent, leftOfLeftMostSummary );
        }

        private List<Infragistics.Documents.Report.Grid.IGridRow> CreateRowsAndColumnsForHeader( ExportCache.DocumentBandInfo documentBandInfo, Infragistics.Documents.Report.Grid.IGrid reportRowGrid )
        {
            int[] rowDims = this.GridExportCache.GetRowDimsForHeader( documentBandInfo.Band );

            // Header grids are indented by the band's group-by connector extent.
            return this.CreateRowsAndColumns( documentBandInfo, rowDims, reportRowGrid, null, documentBandInfo.GroupByConnectorsExtent );
        }

        private List<Infragistics.Documents.Report.Grid.IGridRow> CreateRowsAndColumns( ExportCache.DocumentBandInfo documentBandInfo, int[] rowDims, Infragistics.Documents.Report.Grid.IGrid reportRowGrid  )
        {
            return this.CreateRowsAndColumns( documentBandInfo, rowDims, reportRowGrid, null, 0 );
        }

        private List<Infragistics.Documents.Report.Grid.IGridRow> CreateRowsAndColumns( ExportCache.DocumentBandInfo documentBandInfo, int[] rowDims, Infragistics.Documents.Report.Grid.IGrid reportRowGrid, UltraGridRow row, int indent )
        {
            return this.CreateRowsAndColumns( documentBandInfo, rowDims, reportRowGrid, row, indent, 0 );
        }

        /// <summary>
        /// Adds one grid row per pair of consecutive row edges and one grid column per pair of
        /// column edges, and returns only the rows. Example: rowDims {0, 20, 45} creates two rows
        /// 20 and 25 pixels tall before conversion to points.
        /// </summary>
        private List<Infragistics.Documents.Report.Grid.IGridRow> CreateRowsAndColumns( ExportCache.DocumentBandInfo documentBandInfo, int[] rowDims, Infragistics.Documents.Report.Grid.IGrid reportRowGrid, UltraGridRow row, int indent, int leftOfLeftMostSummary )
        {
            int rowCount = rowDims.Length - 1;
            List<Infragistics.Documents.Report.Grid.IGridRow> rows = new List<Infragistics.Documents.Report.Grid.IGridRow>( rowCount );
            for ( int i = 0; i < rowCount; i++ )
            {
                // create rows - one for each pair of dim edges
                Infragistics.Documents.Report.Grid.IGridRow reportRowGridRow = reportRowGrid.AddRow();
                int height = rowDims[i+1] - rowDims[i];
                float heightInPoints = Utilities.PixelsToPoints( height, false );
                reportRowGridRow.Height = this.GraphicsCache.GetFixedHeight( heightInPoints );
                rows.Add( reportRowGridRow );
            }

            #region Add Columns

            // When indenting, work on a copy of the col dims so the cached values are not changed.
            int[] colDimsToUse = documentBandInfo.ColDims;
            // The cached ColDims array is cloned before shifting so later rows of the band still
            // see the original edges.
            if ( colDimsToUse != null && indent > 0 )
            {
                colDimsToUse = (int[])documentBandInfo.ColDims.Clone();

                // The 0th edge is not changeable, so we don't do anything with it.
                for ( int i = 1; i < colDimsToUse.Length; i++ )
                {
                    // Edges to the left of the left most summary are collapsed.
                    if ( colDimsToUse[i] < leftOfLeftMostSummary )
                    {
                        // Edges left of the left-most summary collapse to 0. Example: ColDims {0,
                        // 30, 80, 150}, leftOfLeftMostSummary 50 and indent 10 become {0, 0, 40,
                        // 110}, giving widths 0, 40 and 70.
                        colDimsToUse[i] = 0;
                        continue;
                    }

                    // Shift the other edges by the left most summary and apply the indent.
                    colDimsToUse[i] -= leftOfLeftMostSummary;
                    colDimsToUse[i] += indent;
                }
            }

            // Without column edges the grid gets rows but no columns.
            int colCount = colDimsToUse == null ? 0 : colDimsToUse.Length - 1;
            List<Infragistics.Documents.Report.Grid.IGridColumn> cols = new List<Infragistics.Documents.Report.Grid.IGridColumn>( colCount );
            for ( int i = 0; i < colCount; ++i )
            {
                Infragistics.Documents.Report.Grid.IGridColumn column = reportRowGrid.AddColumn();
                // Use our local variable since it may have had the indent applied.
                int width = colDimsToUse[i + 1] - colDimsToUse[i];

                float widthInPoints = Utilities.PixelsToPoints( width, true );
                column.Width = this.GraphicsCache.GetFixedWidth( widthInPoints );
            }
            #endregion // Add Columns

            return rows;
        }

        #endregion //Create Report Objects

        #region Dispose

        /// <summary>
        /// Null-safe and idempotent, so it can run after every export and again in Dispose.
        /// </summary>
        private void DisposeExportCache()
        {
            if ( gridExportCache != null )
            {
                gridExportCache.Dispose();
                gridExportCache = null;
            }
        }

        private void DisposeGraphicsCache()
        {
            // Clearing the report here ties its lifetime to the graphics cache, so
            // ExportImageToCell needs a new Export call to reach a report again.
            report = null;
            if ( graphicsCache != null )
            {
                graphicsCache.Dispose();
                graphicsCache = null;
            }
        }

        #endregion //Dispose

        #region Export

        /// <summary>
        /// Exports a grid row into the table of its record object.
        /// </summary>
        /// <param name="row">The grid row to export.</param>
        /// <param name="table">Represents the table for our current record object</param>
        private void ExportRow( UltraGridRow row, Infragistics.Documents.Report.Table.ITable table )
        {
            #region Check for Summary Rows

            // Check for and handle summary rows separately
            if ( row.IsSummaryRow )
            {
                // Summary rows are handled first, then group-by rows; any other row takes the
                // normal path.
                ExportSummaryRow( (UltraGridSummaryRow)row, table );
                return;
            }
            #endregion

            #region Check For GroupBy Rows

            // Check for and handle group by rows separately
            if ( row.IsGroupByRow )
            {
                this.ExportGroupByRow( (UltraGridGroupByRow)row, table );
                return;
            }
            #endregion

            this.ExportNormalRow( row, table );                     
        }

        /// <summary>
        /// Collects headers of visible bands placed FixedOnTop into a tree in the report band's
        /// repeating header, so they reprint on every page. Bands whose row-layout labels sit with
        /// cell data or whose column headers are hidden are skipped, matching the bands
        /// ShouldIslandShowColumnHeaders excludes from islands.
        /// </summary>
        private void ExportFixedHeadersOnTop( Infragistics.Documents.Report.Band.IBand reportBand, UltraGridLayout exportLayout )
        {
            ITree headerTree = null;
            INode node = null;

            foreach ( UltraGridBand band in exportLayout.Bands )
            {
                if ( band.HiddenResolved )
                    continue;

                bool labelsWithCellData = band.UseRowLayout && band.RowLayoutLabelStyle == RowLayoutLabelStyle.WithCellData;
                if ( labelsWithCellData || band.HeaderPlacementResolved != HeaderPlacement.FixedOnTop || !band.ColHeadersVisible )
                    continue;

                // The fixed headers are placed in a tree in the repeating band header
                if ( headerTree == null )
                {
                    // The tree is created only when the first eligible band is found; with none,
                    // the band header stays empty.
                    headerTree = reportBand.Header.AddTree();
                    reportBand.Header.Repeat = true;
                    node = headerTree.Root;
                    node.Indent = 0;
                    node.Interval = 0;
                }

                // Each band's node is created under the previous band's node, so headers of later
                // bands nest inside earlier ones.
                node = this.CreateReportNode( node, band );

                // Indent adds one group-by indentation per group-by column and, when any exist,
                // the band indent a second time. Example: band indent 20 and two group-by columns
                // at 15 give 20 + 30 + 20 = 70 pixels.
                int bandIndent = this.GetBandIndentInPixels( band );
                int indent = bandIndent;
                bool hasGroupByColumns = false;
                foreach ( UltraGridColumn column in band.SortedColumns )
                {
                    if ( column.IsGroupByColumn )
                    {
                        indent += band.IndentationGroupByRowResolved;
                        hasGroupByColumns = true;
                    }
                }

                if ( hasGroupByColumns )
                    indent += bandIndent;

                node.Indent = Utilities.PixelsToPoints( indent, true );

                // Cancelling skips this band's header table, but its node is already in the tree.
                HeaderRowExportingEventArgs args = new HeaderRowExportingEventArgs( band, true, node, null );
                this.OnHeaderRowExporting( args );
                if ( !args.Cancel )
                {
                    ITable headerTable = node.Caption.AddTable();
                    this.ExportHeaderRowHelper( band, headerTable );
                    this.OnHeaderRowExported( new HeaderRowExportedEventArgs( band, true, node, null, headerTable ) );
                }
            }
        }

        /// <summary>
        /// Renders a group-by row as a bordered table holding its description and, depending on the
        /// summary display style, its summaries either inline with the text or in a separate column
        /// grid.
        /// </summary>
        private void ExportGroupByRow( UltraGridGroupByRow row, Infragistics.Documents.Report.Table.ITable table )
        {
            RowExportingEventArgs args = new RowExportingEventArgs( row, table );
            this.OnRowExporting( args );
            if ( args.Cancel )
                return;

            UltraGridBand band = row.Band;
            // The band info fetched here is not used further in this method.
            ExportCache.DocumentBandInfo documentBandInfo = this.GridExportCache.GetDocumentBandInfo( band, ExportCache.PlaceholderType.Values );

            // add a table row to host the cells
            ITableRow outerTableRow = table.AddRow();

            // add a table cell to host the table
            ITableCell outerTableCell = outerTableRow.AddCell();

            // add a table
            ITable outerTable = outerTableCell.AddTable();

            // Resolve the GroupByRow appearance
            AppearanceData appData = new AppearanceData();
            // Spells out the same flags as ReportRelevantPropFlags.
            AppearancePropFlags flags =
                AppearancePropFlags.BackColor
                | AppearancePropFlags.ForeColor
                | AppearancePropFlags.BorderColor
                | AppearancePropFlags.FontName
                | AppearancePropFlags.TextHAlign
                | AppearancePropFlags.TextVAlign
                | AppearancePropFlags.ImageHAlign
                | AppearancePropFlags.ImageVAlign
                | AppearancePropFlags.Image
                | AppearancePropFlags.ImageBackgroundStyle
                | AppearancePropFlags.ImageBackground
                | AppearancePropFlags.BorderAlpha
                | AppearancePropFlags.ForeColorDisabled
                | AppearancePropFlags.BackColorDisabled
                | AppearancePropFlags.FontBold
                | AppearancePropFlags.FontItalic
                | AppearancePropFlags.FontUnderline
                | AppearancePropFlags.FontStrikeout
                | AppearancePropFlags.FontSize
                | AppearancePropFlags.BackColor2
                | AppearancePropFlags.BackColorDisabled2
                | AppearancePropFlags.BackGradientStyle
                | AppearancePropFlags.BackHatchStyle
                | AppearancePropFlags.ImageBackgroundStretchMargins
                | AppearancePropFlags.ImageBackgroundDisabled;

            row.ResolveAppearance( ref appData, flags );
            UIElementBorderStyle borderStyle = UIElementBorderStyle.Solid;
            // A disabled row draws with disabled colors; its border is always Solid regardless of
            // grid settings.
            bool drawEnabled = row.Activation != Activation.Disabled;
            this.ApplyAppearance( outerTable, ref appData, borderStyle, drawEnabled );

            // The summary row may be null when the group has no summary context, and that is
            // checked only on the wrapped path.
            UltraGridSummaryRow summaryRow = UltraGridSummaryRow.GetInGroupByRowSummaryContext( row );

            //Use the summaries in the description when they are wrapped with the text
            bool useSummaries = Utilities.ShouldSummariesBeWrapped( row, summaryRow );

            // When summaries are wrapped with the description, the text holds them; summary cells
            // are also added unless the display style is Text.
            if ( useSummaries )
            {
                ITableRow outerTableRow2 = outerTable.AddRow();
                ITableCell outerTableCell2 = outerTableRow2.AddCell();
                Infragistics.Documents.Report.Text.IText text = outerTableCell2.AddText();
                text.Style = this.GraphicsCache.GetStyle( ref appData, row.Band.Layout.Grid.Font, true );
                text.AddContent( row.DescriptionWithSummaries );

                //also export the summaries for the row - but only if the display style is not Text
                if ( GroupBySummaryDisplayStyle.Text != band.GroupBySummaryDisplayStyleResolved && summaryRow != null )
                    this.ExportSummaryRow( summaryRow, outerTable, row );                
            }
            else
            {
                // Otherwise a two-column grid puts the description in a first column as wide as
                // the space left of the left-most summary and the summaries in the second.
                int leftOfLeftMostSummary = band.Summaries.GetLeftOfLeftMostSummary( summaryRow );

                RowsCollection rowsCollection = summaryRow.ParentCollection;
                SummaryValuesCollection summaryValues = rowsCollection.SummaryValues;
                int footerHeight = summaryValues.GetFixedFooterAreaHeight( summaryRow );
                bool anyFixedSummaries = footerHeight > 0;

                // Example: leftOfLeftMostSummary 120 with fixed summaries and a group-by indent of
                // 30 gives a 150 px first column; without fixed summaries it stays 120.
                int indentFromLeftMostCell = leftOfLeftMostSummary;
                if ( anyFixedSummaries )
                {
                    int indentOfGroupByRow = row == null ?
                         band.CalcGroupBySummariesIndent( summaryRow.ParentCollection )
                        : band.CalcGroupBySummariesIndent( row.ParentCollection );

                    indentFromLeftMostCell = indentFromLeftMostCell + indentOfGroupByRow;
                }

                float firstColumnWidth = Utilities.PixelsToPoints( indentFromLeftMostCell, true );

                ITableRow outerTableRow2 = outerTable.AddRow();
                ITableCell outerTableCell2 = outerTableRow2.AddCell();
                Infragistics.Documents.Report.Grid.IGrid descriptionColumnGrid = outerTableCell2.AddGrid();
                Infragistics.Documents.Report.Grid.IGridColumn descriptionColumn = descriptionColumnGrid.AddColumn();
                // Only the description column gets a fixed width; the second column is added
                // without one.
                descriptionColumn.Width = new Infragistics.Documents.Report.FixedWidth( firstColumnWidth );
                descriptionColumnGrid.AddColumn();
                Infragistics.Documents.Report.Grid.IGridRow descriptionColumnGridRow = descriptionColumnGrid.AddRow();
                Infragistics.Documents.Report.Grid.IGridCell descriptionColumnGridCell = descriptionColumnGridRow.AddCell();
                Infragistics.Documents.Report.Text.IText descriptionColumnText = descriptionColumnGridCell.AddText();
                descriptionColumnText.Style = this.GraphicsCache.GetStyle( ref appData, row.Band.Layout.Grid.Font, true );
                descriptionColumnText.AddContent( row.DescriptionWithSummaries );

                Infragistics.Documents.Report.Grid.IGridCell summeryColumnGridCell = descriptionColumnGridRow.AddCell();
                outerTable = summeryColumnGridCell.AddTable();
                // outerTable is reassigned to the nested summary table, so RowExported below
                // reports that table, not the bordered one.
                this.ExportSummaryRow( summaryRow, outerTable, row, leftOfLeftMostSummary );                
            }

            this.OnRowExported( new RowExportedEventArgs( row, table, outerTable ) );
        }

        /// <summary>
        /// Renders a data row as its own table with KeepSolid so it is not split across pages,
        /// filled by a grid built from the band's cached layout.
        /// </summary>
        private void ExportNormalRow( UltraGridRow row, Infragistics.Documents.Report.Table.ITable table )
        {
            RowExportingEventArgs args = new RowExportingEventArgs( row, table );
            this.OnRowExporting( args );
            if ( args.Cancel )
                return;

            // Chooses which cached placeholder layout to use for the row.
            ExportCache.PlaceholderType placeholderType = row.IsSummaryRow ? ExportCache.PlaceholderType.Summaries : ExportCache.PlaceholderType.Values;
            UltraGridBand band = row.Band;

            // add a table row, a cell and a table that hosts the row
            ITableRow outerTableRow = table.AddRow();
            ITableCell outerTableCell = outerTableRow.AddCell();
            ITable outerTable = outerTableCell.AddTable();
            outerTable.KeepSolid = true;

            ExportCache.DocumentBandInfo documentBandInfo = this.GridExportCache.GetDocumentBandInfo( band, placeholderType );
            Infragistics.Documents.Report.Grid.IGrid reportRowGrid = this.CreateReportGrid( documentBandInfo, outerTable );

            AppearanceData appData = new AppearanceData();
            // Row-level appearance goes on the whole grid; individual cells override it in
            // ExportNormalCell.
            AppearancePropFlags flags = ReportRelevantPropFlags;
            row.ResolveAppearance( ref appData, flags );
            UIElementBorderStyle borderStyle = row.BorderStyleCellResolved;
            bool drawEnabled = row.Activation != Activation.Disabled;
            this.ApplyAppearance( reportRowGrid, ref appData, borderStyle, drawEnabled );

            // Grid rows and columns are created before any cell because CreateReportCell indexes
            // into these rows.
            List<Infragistics.Documents.Report.Grid.IGridRow> reportRows = this.CreateRowsAndColumnsForRow( documentBandInfo, row, reportRowGrid );

            // Each header info entry becomes exactly one cell, according to its type.
            foreach ( ExportCache.DocumentHeaderInfo documentColumnInfo in documentBandInfo )
            {
                UltraGridColumn gridColumn = documentColumnInfo.Column;

                switch ( documentColumnInfo.DocumentHeaderInfoType )
                {
                    case ExportCache.DocumentHeaderInfoType.Cell:
                        this.ExportNormalCell( row, gridColumn, reportRows, documentColumnInfo );
                        break;

                    case ExportCache.DocumentHeaderInfoType.Header:
                        this.ExportHeaderCell( documentColumnInfo.Header, reportRows, documentBandInfo, documentColumnInfo );
                        break;

                    // Blank entries still get a cell so the following cells keep their grid
                    // positions.
                    case ExportCache.DocumentHeaderInfoType.Blank:
                        this.CreateReportCell( reportRows, documentColumnInfo );
                        break;

                    case ExportCache.DocumentHeaderInfoType.Summary:
                        this.ExportSummaryCell( row as UltraGridSummaryRow, gridColumn, reportRows, documentColumnInfo );
                        break;
                }
            }

            // Export the auto preview area below the row
            if ( band.AutoPreviewEnabled && band.AutoPreviewField != null )
            {
                ITableRow previewRow = outerTable.AddRow();
                ITableCell previewCell = previewRow.AddCell();

                // The auto-preview area is a separate row below the grid with the row's preview
                // height and its own preview appearance.
                int previewHeight = row.AutoPreviewHeight;
                float previewHeightInPoints = Utilities.PixelsToPoints( previewHeight, false );
                previewRow.Height = this.GraphicsCache.GetFixedHeight( previewHeightInPoints );
                previewCell.Height = previewRow.Height;

                appData = new AppearanceData();
                flags = ReportRelevantPropFlags;
                // The extra true argument resolves the auto-preview appearance rather than the
                // row's normal one.
                row.ResolveAppearance( ref appData, flags, true );
                borderStyle = row.BorderStyleCellResolved;
                this.ApplyAppearance( previewCell, ref appData, borderStyle, true );

                UltraGridBase grid = band.Layout.Grid;
                System.Drawing.Font baseFont = grid.Font;
                System.Drawing.Image previewImage = null;
                // The preview shows the row's Description with no image, always drawn as enabled.
                this.ExportImageAndTextToCell( new TableCellWrapper( previewCell ), ref appData, previewImage, baseFont, null, null, row.Description, System.Drawing.Size.Empty );
            }

            this.OnRowExported( new RowExportedEventArgs( row, table, outerTable ) );
        }

        /// <summary>
        /// Exports one data cell: creates the cell, raises CellExporting, applies the cell
        /// appearance, then writes the value and any image sized to the cell.
        /// </summary>
        private void ExportNormalCell( UltraGridRow gridRow, UltraGridColumn gridColumn, List<Infragistics.Documents.Report.Grid.IGridRow> reportRows, ExportCache.DocumentHeaderInfo documentColumnInfo )
        {
            // The cell is created before the event so handlers receive it; cancelling leaves an
            // empty placeholder cell in the grid.
            Infragistics.Documents.Report.Grid.IGridCell gridCell = this.CreateReportCell( reportRows, documentColumnInfo );

            CellExportingEventArgs args = new CellExportingEventArgs( gridRow, gridColumn, gridCell );
            this.OnCellExporting( args );
            if ( args.Cancel )
                return;

            AppearanceData appData = new AppearanceData();
            AppearancePropFlags flags = ReportRelevantPropFlags;
            gridRow.ResolveCellAppearance( gridColumn, ref appData, flags );

            UIElementBorderStyle borderStyle = gridRow.BorderStyleCellResolved;
            // Cell activation, not row activation, decides enabled or disabled colors here.
            bool drawEnabled = gridRow.GetCellActivationResolved( gridColumn ) != Activation.Disabled;
            this.ApplyAppearance( gridCell, ref appData, borderStyle, drawEnabled );

            // A value set by a CellExporting handler replaces the grid's cell value.
            object exportValue = this.GetCellExportValue( gridRow, gridColumn, args );

            UltraGridBase grid = gridRow.Band.Layout.Grid;
            System.Drawing.Image cellImage = appData.GetImage( grid.ImageList );

            // Column width always comes from the Values placeholder layout of the column's band.
            ExportCache.DocumentBandInfo documentBandInfo = this.GridExportCache.GetDocumentBandInfo( gridColumn.Band, ExportCache.PlaceholderType.Values );
            int columnWidth = documentBandInfo.GetColumnWidth( documentColumnInfo );
            System.Drawing.Size cellSize;

            // The cell size in pixels is used to scale images and editor renderings; it stays
            // empty when the cell has no fixed height, which turns scaling off.
            Infragistics.Documents.Report.FixedHeight fixedHeight = gridCell.Height as Infragistics.Documents.Report.FixedHeight;

            if ( null != fixedHeight )
            {
                float height = fixedHeight.Value;
                int cellHeight = (int)System.Math.Round( Utilities.PointsToPixels( height, false ) );
                cellSize = new System.Drawing.Size( columnWidth, cellHeight );
            }
            else
                cellSize = System.Drawing.Size.Empty;

            this.ExportImageAndTextToCell( gridCell, ref appData, cellImage, grid.Font, gridRow, gridColumn, exportValue, cellSize );

            this.OnCellExported( new CellExportedEventArgs( gridRow, gridColumn, gridCell ) );
        }

        /// <summary>
        /// Puts the band's header into the table's repeating header so it reprints on every page
        /// the table spans.
        /// </summary>
        private void ExportHeaderRow( UltraGridBand band, Infragistics.Documents.Report.Table.ITable table )
        {
            // Cancelling leaves the table without a header and without Repeat set.
            HeaderRowExportingEventArgs args = new HeaderRowExportingEventArgs( band, false, null, table.Header );
            this.OnHeaderRowExporting( args );
            if ( args.Cancel )
                return;

            table.Header.Repeat = true;

            ITableCell outerTableCell = table.Header.AddCell();
            ITable outerTable = outerTableCell.AddTable();
            this.ExportHeaderRowHelper( band, outerTable );
            this.OnHeaderRowExported( new HeaderRowExportedEventArgs( band, false, null, table.Header, outerTable ) );

        }

        private void ExportFreeFormSummaryCell( UIElementBorderStyle borderStyle, System.Drawing.Font baseFont,
            System.Windows.Forms.ImageList imageList, SummaryValue summaryValue,
            Infragistics.Documents.Report.Grid.IGridRow freeFormSummaryRow,
            UltraGridSummaryRow summaryRow, UltraGridGroupByRow groupByRow )
        {
            // A cell is added even for a null summary so the left, center and right columns stay
            // aligned.
            Infragistics.Documents.Report.Grid.IGridCell freeFormFooterAreaCell = freeFormSummaryRow.AddCell();
            if ( summaryValue != null )
            {
                AppearanceData appData = new AppearanceData();
                AppearancePropFlags flags =
                    AppearancePropFlags.BackColor
                    | AppearancePropFlags.ForeColor
                    | AppearancePropFlags.BorderColor
                    | AppearancePropFlags.FontName
                    | AppearancePropFlags.TextHAlign
                    | AppearancePropFlags.TextVAlign
                    | AppearancePropFlags.ImageHAlign
                    | AppearancePropFlags.ImageVAlign
                    | AppearancePropFlags.Image
                    | AppearancePropFlags.ImageBackgroundStyle
                    | AppearancePropFlags.ImageBackground
                    | AppearancePropFlags.BorderAlpha
                    | AppearancePropFlags.ForeColorDisabled
                    | AppearancePropFlags.BackColorDisabled
                    | AppearancePropFlags.FontBold
                    | AppearancePropFlags.FontItalic
                    | AppearancePropFlags.FontUnderline
                    | AppearancePropFlags.FontStrikeout
                    | AppearancePropFlags.FontSize
                    | AppearancePropFlags.BackColor2
                    | AppearancePropFlags.BackColorDisabled2
                    | AppearancePropFlags.BackGradientStyle
                    | AppearancePropFlags.BackHatchStyle
                    | AppearancePropFlags.ImageBackgroundStretchMargins
                    | AppearancePropFlags.ImageBackgroundDisabled;
                // flags is passed by reference; whatever remains non-zero afterwards is filled
                // from the group-by row's appearance.
                summaryValue.ResolveAppearance( summaryRow, ref appData, ref flags );

                if ( groupByRow != null )
                {
                    if ( flags != 0 )
                        groupByRow.ResolveAppearance( ref appData, flags );
                }

                this.ApplyAppearance( freeFormFooterAreaCell, ref appData, borderStyle, true );

                string summaryValueText = summaryValue.SummaryText;
                System.Drawing.Image summaryValueImage = null;

                // The cell takes its row's height so text alignment works within the free-form
                // line.
                freeFormFooterAreaCell.Height = freeFormSummaryRow.Height;
                this.ExportImageAndTextToCell( new GridCellWrapper( freeFormFooterAreaCell ), ref appData, summaryValueImage, baseFont, null, null, summaryValueText, System.Drawing.Size.Empty );
            }
        }

        private void ExportHeaderCell( HeaderBase gridColumnHeader, List<Infragistics.Documents.Report.Grid.IGridRow> reportRows, 
                                       ExportCache.DocumentBandInfo documentBandInfo, ExportCache.DocumentHeaderInfo documentColumnInfo )
        {
            // Created before HeaderCellExporting so handlers receive the grid cell; a cancelled
            // header leaves it empty.
            Infragistics.Documents.Report.Grid.IGridCell gridCell = this.CreateReportCell( reportRows, documentColumnInfo );

            // fire header cell exporting event
            HeaderCellExportingEventArgs e = new HeaderCellExportingEventArgs( 
                                                                 gridColumnHeader, 
                                                                 HeaderTypes.ColumnHeader, 
                                                                 gridCell,
                                                                 null,
                                                                 null );
            this.OnHeaderCellExporting( e );

            if ( e.Cancel )
                return;

            AppearanceData appData = new AppearanceData();
            AppearancePropFlags flags =
                AppearancePropFlags.BackColor
                | AppearancePropFlags.ForeColor
                | AppearancePropFlags.BorderColor
                | AppearancePropFlags.FontName
                | AppearancePropFlags.TextHAlign
                | AppearancePropFlags.TextVAlign
                | AppearancePropFlags.ImageHAlign
                | AppearancePropFlags.ImageVAlign
                | AppearancePropFlags.Image
                | AppearancePropFlags.ImageBackgroundStyle
                | AppearancePropFlags.ImageBackground
                | AppearancePropFlags.BorderAlpha
                | AppearancePropFlags.ForeColorDisabled
                | AppearancePropFlags.BackColorDisabled
                | AppearancePropFlags.FontBold
                | AppearancePropFlags.FontItalic
                | AppearancePropFlags.FontUnderline
                | AppearancePropFlags.FontStrikeout
                | AppearancePropFlags.FontSize
                | AppearancePropFlags.BackColor2
                | AppearancePropFlags.BackColorDisabled2
                | AppearancePropFlags.BackGradientStyle
                | AppearancePropFlags.BackHatchStyle
                | AppearancePropFlags.ImageBackgroundStretchMargins
                | AppearancePropFlags.ImageBackgroundDisabled;
            gridColumnHeader.ResolveAppearance( ref appData, flags );

            // Column header cells use the band's header border style, unlike band and group
            // captions, which use Solid.
            UIElementBorderStyle header_drawborder = gridColumnHeader.Band.BorderStyleHeaderResolved;
            this.ApplyAppearance( gridCell, ref appData, header_drawborder, true );

            UltraGridBand band = gridColumnHeader.Band;
            UltraGridBase grid = band.Layout.Grid;
            System.Drawing.Font baseFont = grid.Font;
            System.Windows.Forms.ImageList imageList = grid.ImageList;
            System.Drawing.Image headerImage = appData.GetImage( imageList );

            int columnWidth = documentBandInfo.GetColumnWidth( documentColumnInfo );
            System.Drawing.Size cellSize;

            Infragistics.Documents.Report.FixedHeight fixedHeight = gridCell.Height as Infragistics.Documents.Report.FixedHeight;

            if ( null != fixedHeight )
            {
                float height = fixedHeight.Value;
                int cellHeight = (int)System.Math.Round( Utilities.PointsToPixels( height, false ) );
                cellSize = new System.Drawing.Size( columnWidth, cellHeight );
            }
            else
                cellSize = System.Drawing.Size.Empty;

            // The header's resolved text orientation is passed so rotated or vertical captions are
            // drawn accordingly.
            this.ExportImageAndTextToCell( new GridCellWrapper( gridCell ), ref appData, headerImage, baseFont, null, gridColumnHeader.Column, gridColumnHeader.Caption, cellSize, gridColumnHeader.TextOrientationResolved );

            // fire header cell exported event
            OnHeaderCellExported( new HeaderCellExportedEventArgs( gridColumnHeader, 
                                                                 HeaderTypes.ColumnHeader, 
                                                                 gridCell,
                                                                 null,
                                                                 null ) );
        }

        /// <summary>
        /// Builds a complete header block in headerTable: an optional band caption row, an optional
        /// group header row, then a grid of column headers, all at the band width.
        /// </summary>
        private void ExportHeaderRowHelper( UltraGridBand band, Infragistics.Documents.Report.Table.ITable headerTable )
        {
            // Generate maximum number of cells required by the row
            ExportCache.DocumentBandInfo documentBandInfo = this.GridExportCache.GetDocumentBandInfo( band, ExportCache.PlaceholderType.ColumnHeaders );

            headerTable.Width = this.GraphicsCache.GetFixedWidth( Utilities.PixelsToPoints( documentBandInfo.BandWidth, true ) );

            //--BEGIN-- band caption

            Infragistics.Documents.Report.Table.ITableRow tableRow;
            // Shared by the band caption and group header sections below.
            Infragistics.Documents.Report.Table.ITableCell tableCell;

            //Add the band header if one is specified.
            if ( band.HeaderVisible )
            {
                tableRow = headerTable.AddRow();
                tableCell = tableRow.AddCell();

                // fire header cell exporting event
                HeaderCellExportingEventArgs e = new HeaderCellExportingEventArgs( 
                                                                     band.Header, 
                                                                     HeaderTypes.BandHeader, 
                                                                     null,
                                                                     null,
                                                                     tableCell );
                this.OnHeaderCellExporting( e );

                if ( !e.Cancel )
                {
                    AppearanceData appData = new AppearanceData();

                    AppearancePropFlags flags =
                        AppearancePropFlags.BackColor
                        | AppearancePropFlags.ForeColor
                        | AppearancePropFlags.BorderColor
                        | AppearancePropFlags.FontName
                        | AppearancePropFlags.TextHAlign
                        | AppearancePropFlags.TextVAlign
                        | AppearancePropFlags.ImageHAlign
                        | AppearancePropFlags.ImageVAlign
                        | AppearancePropFlags.Image
                        | AppearancePropFlags.ImageBackgroundStyle
                        | AppearancePropFlags.ImageBackground
                        | AppearancePropFlags.BorderAlpha
                        | AppearancePropFlags.ForeColorDisabled
                        | AppearancePropFlags.BackColorDisabled
                        | AppearancePropFlags.FontBold
                        | AppearancePropFlags.FontItalic
                        | AppearancePropFlags.FontUnderline
                        | AppearancePropFlags.FontStrikeout
                        | AppearancePropFlags.FontSize
                        | AppearancePropFlags.BackColor2
                        | AppearancePropFlags.BackColorDisabled2
                        | AppearancePropFlags.BackGradientStyle
                        | AppearancePropFlags.BackHatchStyle
                        | AppearancePropFlags.ImageBackgroundStretchMargins
                        | AppearancePropFlags.ImageBackgroundDisabled;
                    band.Header.ResolveAppearance( ref appData, flags );

                    UIElementBorderStyle headerBorder = UIElementBorderStyle.Solid;
                    this.ApplyAppearance( tableCell, ref appData, headerBorder, true );

                    //this will always be fixed because you can't set it
                    int height = band.Header.Height;
                    // The caption row height comes from band.Header.Height converted as a vertical
                    // distance.
                    float heightInPoints = Utilities.PixelsToPoints( height, false );

                    tableRow.Height = this.GraphicsCache.GetFixedHeight( heightInPoints );
                    tableCell.Height = tableRow.Height;

                    UltraGridBase grid = band.Layout.Grid;
                    System.Drawing.Font baseFont = grid.Font;
                    System.Windows.Forms.ImageList imageList = grid.ImageList;
                    System.Drawing.Image headerImage = appData.GetImage( imageList );

                    // The cell size is given in pixels because ExportImageAndTextToCell scales
                    // images in pixels.
                    System.Drawing.Size cellSize = new System.Drawing.Size( documentBandInfo.BandWidth, height );

                    this.ExportImageAndTextToCell( new TableCellWrapper( tableCell ), ref appData, headerImage, baseFont, null, null, band.Header.Caption, cellSize, band.Header.TextOrientationResolved );

                    // fire header cell exported event
                    OnHeaderCellExported( new HeaderCellExportedEventArgs( 
                                                                         band.Header, 
                                                                         HeaderTypes.BandHeader, 
                                                                         null,
                                                                         null,
                                                                         tableCell ) );
                }
            }

            //Add the group headers
            if ( band.GroupHeadersVisible && documentBandInfo.HasGroups && !band.UseRowLayout )
            {
                // Group headers are skipped for row-layout bands, which have no group row.
                tableRow = headerTable.AddRow();

                foreach ( UltraGridGroup gridGroup in documentBandInfo.GroupList )
                {
                    tableCell = tableRow.AddCell();

                    // Each group cell gets the group's width so the group captions line up with
                    // their columns below.
                    int groupWidth = gridGroup.Width;
                    float groupWidthInPoints = Utilities.PixelsToPoints( groupWidth, true );

                    tableCell.Width = this.GraphicsCache.GetFixedWidth( groupWidthInPoints );

                    // fire header cell exporting event
                    HeaderCellExportingEventArgs e = new HeaderCellExportingEventArgs( 
                                                                         gridGroup.Header, 
                                                                         HeaderTypes.GroupHeader, 
                                                                         null,
                                                                         tableCell,
                                                                         null );
                    this.OnHeaderCellExporting( e );

                    if ( !e.Cancel )
                    {

                        AppearanceData appData = new AppearanceData();
                        AppearancePropFlags flags =
                            AppearancePropFlags.BackColor
                            | AppearancePropFlags.ForeColor
                            | AppearancePropFlags.BorderColor
                            | AppearancePropFlags.FontName
                            | AppearancePropFlags.TextHAlign
                            | AppearancePropFlags.TextVAlign
                            | AppearancePropFlags.ImageHAlign
                            | AppearancePropFlags.ImageVAlign
                            | AppearancePropFlags.Image
                            | AppearancePropFlags.ImageBackgroundStyle
                            | AppearancePropFlags.ImageBackground
                            | AppearancePropFlags.BorderAlpha
                            | AppearancePropFlags.ForeColorDisabled
                            | AppearancePropFlags.BackColorDisabled
                            | AppearancePropFlags.FontBold
                            | AppearancePropFlags.FontItalic
                            | AppearancePropFlags.FontUnderline
                            | AppearancePropFlags.FontStrikeout
                            | AppearancePropFlags.FontSize
                            | AppearancePropFlags.BackColor2
                            | AppearancePropFlags.BackColorDisabled2
                            | AppearancePropFlags.BackGradientStyle
                            | AppearancePropFlags.BackHatchStyle
                            | AppearancePropFlags.ImageBackgroundStretchMargins
                            | AppearancePropFlags.ImageBackgroundDisabled;
                        gridGroup.Header.ResolveAppearance( ref appData, flags );

                        UIElementBorderStyle header_drawborder = UIElementBorderStyle.Solid;
                        this.ApplyAppearance( tableCell, ref appData, header_drawborder, true );

                        // this will always be fixed because you can't set it
                        int columnHeight = gridGroup.Header.Height;
                        float heightInPoints = Utilities.PixelsToPoints( columnHeight, false );

                        // Every group cell sets the shared row height again, so the last group's
                        // header height wins.
                        tableRow.Height = this.GraphicsCache.GetFixedHeight( heightInPoints );
                        tableCell.Height = tableRow.Height;

                        UltraGridBase grid = gridGroup.Band.Layout.Grid;
                        System.Drawing.Font baseFont = grid.Font;
                        System.Windows.Forms.ImageList imageList = grid.ImageList;
                        System.Drawing.Image headerImage = appData.GetImage( imageList );

                        System.Drawing.Size cellSize = new System.Drawing.Size( groupWidth, columnHeight );

                        this.ExportImageAndTextToCell( new TableCellWrapper( tableCell ), ref appData, headerImage, baseFont, null, null, gridGroup.Header.Caption, cellSize, gridGroup.Header.TextOrientationResolved );

                        // fire header cell exported event
                        OnHeaderCellExported( new HeaderCellExportedEventArgs( 
                                                                             gridGroup.Header, 
                                                                             HeaderTypes.GroupHeader, 
                                                                             null,
                                                                             tableCell,
                                                                             null ) );

                    }
                }

            }
            //--END-- group captions

            //--BEGIN-- column headers

            Infragistics.Documents.Report.Grid.IGrid reportRowGrid = this.CreateReportGrid( documentBandInfo, headerTable );

            // The column header grid takes the band header's appearance with the band's header
            // border style as a backdrop for the header cells.
            AppearanceData headerGridAppData = new AppearanceData();
            AppearancePropFlags headerGridFlags =
                AppearancePropFlags.BackColor
                | AppearancePropFlags.ForeColor
                | AppearancePropFlags.BorderColor
                | AppearancePropFlags.FontName
                | AppearancePropFlags.TextHAlign
                | AppearancePropFlags.TextVAlign
                | AppearancePropFlags.ImageHAlign
                | AppearancePropFlags.ImageVAlign
                | AppearancePropFlags.Image
                | AppearancePropFlags.ImageBackgroundStyle
                | AppearancePropFlags.ImageBackground
                | AppearancePropFlags.BorderAlpha
                | AppearancePropFlags.ForeColorDisabled
                | AppearancePropFlags.BackColorDisabled
                | AppearancePropFlags.FontBold
                | AppearancePropFlags.FontItalic
                | AppearancePropFlags.FontUnderline
                | AppearancePropFlags.FontStrikeout
                | AppearancePropFlags.FontSize
                | AppearancePropFlags.BackColor2
                | AppearancePropFlags.BackColorDisabled2
                | AppearancePropFlags.BackGradientStyle
                | AppearancePropFlags.BackHatchStyle
                | AppearancePropFlags.ImageBackgroundStretchMargins
                | AppearancePropFlags.ImageBackgroundDisabled;
            band.Header.ResolveAppearance( ref headerGridAppData, headerGridFlags );

            UIElementBorderStyle headerGridBorderStyle = band.BorderStyleHeaderResolved;
            this.ApplyAppearance( reportRowGrid, ref headerGridAppData, headerGridBorderStyle, true );

            // The grid overload fills the header grid using the same ColumnHeaders placeholder
            // layout.
            this.ExportHeaderRowHelper( band, reportRowGrid );
            //--END-- column headers
        }

        private void ExportHeaderRowHelper( UltraGridBand band, Infragistics.Documents.Report.Grid.IGrid reportRowGrid )
        {
            ExportCache.DocumentBandInfo documentBandInfo = this.GridExportCache.GetDocumentBandInfo( band, ExportCache.PlaceholderType.ColumnHeaders );

            // Rows and columns are created with the group-by connector indent before cells are
            // placed.
            List<Infragistics.Documents.Report.Grid.IGridRow> rows = this.CreateRowsAndColumnsForHeader( documentBandInfo, reportRowGrid );

            foreach ( ExportCache.DocumentHeaderInfo documentColumnInfo in documentBandInfo )
            {
                ExportCache.DocumentHeaderInfoType documentHeaderInfoType = documentColumnInfo.DocumentHeaderInfoType;

                switch ( documentHeaderInfoType )
                {
                    case ExportCache.DocumentHeaderInfoType.Cell:
                        // not applicable to headers
                        Debug.Assert( false, "DocumentCellInfo type encountered during header export!" );
                        break;

                    case ExportCache.DocumentHeaderInfoType.Header:
                        HeaderBase gridColumnHeader = documentColumnInfo.Header;
                        this.ExportHeaderCell( gridColumnHeader, rows, documentBandInfo, documentColumnInfo );
                        break;

                    // Blank entries keep grid positions filled; the created cell is not used
                    // further.
                    case ExportCache.DocumentHeaderInfoType.Blank:
                        Infragistics.Documents.Report.Grid.IGridCell reportGridCell = this.CreateReportCell( rows, documentColumnInfo );
                        break;

                    case ExportCache.DocumentHeaderInfoType.Summary:
                        // not applicable to headers
                        Debug.Assert( false, "DocumentSummaryInfo type encountered during header export!" );
                        break;
                }
            }
        }

        private void ExportImageAndTextToCell( Infragistics.Documents.Report.Grid.IGridCell reportCell, ref AppearanceData appData, System.Drawing.Image image, System.Drawing.Font baseFont, UltraGridRow gridRow, UltraGridColumn gridColumn, object exportValue, System.Drawing.Size cellSize )
        {
            this.ExportImageAndTextToCell( new GridCellWrapper( reportCell ), ref appData, image, baseFont, gridRow, gridColumn, exportValue, cellSize );
        }

        private void ExportImageAndTextToCell( Infragistics.Documents.Report.Table.ITableCell reportCell, ref AppearanceData appData, System.Drawing.Image image, System.Drawing.Font baseFont, UltraGridRow gridRow, UltraGridColumn gridColumn, object exportValue, System.Drawing.Size cellSize )
        {
            this.ExportImageAndTextToCell( new TableCellWrapper( reportCell ), ref appData, image, baseFont, gridRow, gridColumn, exportValue, cellSize );
        }

        private void ExportImageAndTextToCell( CellWrapper reportCell, ref AppearanceData appData, System.Drawing.Image image, System.Drawing.Font baseFont, UltraGridRow gridRow, UltraGridColumn gridColumn, object exportValue, System.Drawing.Size cellSize )
        {
            this.ExportImageAndTextToCell( reportCell, ref appData, image, baseFont, gridRow, gridColumn, exportValue, cellSize, null );
        }

        /// <summary>
        /// Decides whether a cell shows text, an image, both or neither, builds a nested grid when
        /// both are present, and then writes text and image into their target cells. Text counts as
        /// present only when exportValue is non-null and its string is non-empty.
        /// </summary>
        private void ExportImageAndTextToCell( CellWrapper reportCell, ref AppearanceData appData, System.Drawing.Image image, System.Drawing.Font baseFont, UltraGridRow gridRow, UltraGridColumn gridColumn, object exportValue, System.Drawing.Size cellSize, TextOrientationInfo textOrientation )
        {
            bool hasText = ( null != exportValue && exportValue.ToString().Length > 0 );
            bool hasImage = ( null != image );

            // Left and top are the defaults when only one kind of content is present or neither.
            Infragistics.Documents.Report.Alignment textHAlign = Infragistics.Documents.Report.Alignment.Left;
            Infragistics.Documents.Report.Alignment textVAlign = Infragistics.Documents.Report.Alignment.Top;
            Infragistics.Documents.Report.Alignment imageHAlign = Infragistics.Documents.Report.Alignment.Left;
            Infragistics.Documents.Report.Alignment imageVAlign = Infragistics.Documents.Report.Alignment.Top;

            CellWrapper textCell = null;
            CellWrapper imageCell = null;

            #region SCALING Measurements / Preemptive Work

            // scale image to fit cell
            if ( hasImage && cellSize.Width != 0 && cellSize.Height != 0 )
            {
                // Images are scaled to the cell only when both dimensions are known.
                image = Utilities.GetScaledImage( image, cellSize, true, false );
            }

            #endregion //SCALING

            #region Hosting Text and Image

            //hosting both image and text
            if ( hasText && hasImage )
            {
                //Set up alignments for the image and the text
                textHAlign = Utilities.GetAlignment( appData.TextHAlign );
                textVAlign = Utilities.GetAlignment( appData.TextVAlign );
                imageHAlign = Utilities.GetAlignment( appData.ImageHAlign );
                imageVAlign = Utilities.GetAlignment( appData.ImageVAlign );

                // GetTextPlacement decides whether text goes left, right, above or below the
                // image.
                TextPlacement textPlacement = this.GetTextPlacement( ref appData );

                bool useHorizontalLayout = textPlacement == TextPlacement.LeftOfImage || textPlacement == TextPlacement.RightOfImage;

                // create a grid
                Infragistics.Documents.Report.Grid.IGrid gridObjectForTextAndImage = reportCell.AddGrid();
                // The nested grid takes the full cell width and, when the cell height is fixed,
                // the full cell height.
                gridObjectForTextAndImage.Width = Infragistics.Documents.Report.MaxWidth.Instance;

                // If the cell has a fixed height, then the grid consumes that height
                Infragistics.Documents.Report.FixedHeight fixedCellHeight = reportCell.GetHeight() as Infragistics.Documents.Report.FixedHeight;

                if ( null != fixedCellHeight )
                    gridObjectForTextAndImage.Height = fixedCellHeight;

                if ( useHorizontalLayout )
                {
                    // common height, fixed image width
                    int imageWidth = image.Width;
                    float fixedWidth = Utilities.PixelsToPoints( imageWidth, true );

                    // In both horizontal cases the column given the image's fixed width is the one
                    // whose cell holds the image; the variable names only reflect column position.
                    Infragistics.Documents.Report.Grid.IGridColumn textColumn = gridObjectForTextAndImage.AddColumn();
                    Infragistics.Documents.Report.Grid.IGridColumn imageColumn = gridObjectForTextAndImage.AddColumn();

                    Infragistics.Documents.Report.Grid.IGridRow commonRow = gridObjectForTextAndImage.AddRow();
                    commonRow.Height = Infragistics.Documents.Report.MaxHeight.Instance;

                    if ( textPlacement == TextPlacement.RightOfImage )
                    {
                        textColumn.Width = this.GraphicsCache.GetFixedWidth( fixedWidth );
                        imageCell = new GridCellWrapper( commonRow.AddCell() );
                        textCell = new GridCellWrapper( commonRow.AddCell() );
                    }
                    else
                    {
                        imageColumn.Width = this.GraphicsCache.GetFixedWidth( fixedWidth );
                        textCell = new GridCellWrapper( commonRow.AddCell() );
                        imageCell = new GridCellWrapper( commonRow.AddCell() );
                    }
                }
                else
                {
                    // common width, fixed image height
                    int imageHeight = image.Height;
                    // Vertical layouts fix one row to the image height and, with a fixed cell
                    // height, give the other row the remainder. Example: a 40-point cell with a
                    // 16-point image leaves 24 points for the text row.
                    float imageFixedHeight = Utilities.PixelsToPoints( imageHeight, false );

                    gridObjectForTextAndImage.AddColumn();

                    Infragistics.Documents.Report.Grid.IGridRow topRow = gridObjectForTextAndImage.AddRow();
                    Infragistics.Documents.Report.Grid.IGridRow bottomRow = gridObjectForTextAndImage.AddRow();

                    if ( textPlacement == TextPlacement.BelowImage )
                    {
                        topRow.Height = this.GraphicsCache.GetFixedHeight( imageFixedHeight );

                        if ( null != fixedCellHeight )
                        {
                            float remainingHeight = fixedCellHeight.Value - imageFixedHeight;
                            bottomRow.Height = this.GraphicsCache.GetFixedHeight( remainingHeight );
                        }

                        imageCell = new GridCellWrapper( topRow.AddCell() );
                        textCell = new GridCellWrapper( bottomRow.AddCell() );
                    }
                    else
                    {
                        bottomRow.Height = this.GraphicsCache.GetFixedHeight( imageFixedHeight );

                        if ( null != fixedCellHeight )
                        {
                            float remainingHeight = fixedCellHeight.Value - imageFixedHeight;
                            topRow.Height = this.GraphicsCache.GetFixedHeight( remainingHeight );
                        }

                        textCell = new GridCellWrapper( topRow.AddCell() );
                        imageCell = new GridCellWrapper( bottomRow.AddCell() );
                    }
                }
            }
            else if ( hasText )
            {
                //Set up alignments for the text
                textHAlign = Utilities.GetAlignment( appData.TextHAlign );
                textVAlign = Utilities.GetAlignment( appData.TextVAlign );
                // Text alone is written straight into the cell with no nested grid.
                textCell = reportCell;
            }
            else if ( hasImage )
            {
                // setup for an image container
                imageHAlign = Utilities.GetAlignment( appData.ImageHAlign );
                imageVAlign = Utilities.GetAlignment( appData.ImageVAlign );
                imageCell = reportCell;
            }
            else
            {
                // An empty cell gets a single space so it still holds content.
                Infragistics.Documents.Report.Text.IText reportText = reportCell.AddText();
                reportText.AddContent( " " );
            }
            #endregion // Hosting Text and Image            

            #region UltraGrid Context Text/Cell

            // textCell is set only when hasText is true, so ExportTextToCell receives a non-null
            // value.
            if ( null != textCell )
            {
                //Export text and related alignment.
                this.ExportTextToCell( ref appData, baseFont, gridRow, gridColumn, ref textHAlign, ref textVAlign, textCell, exportValue, cellSize, textOrientation );
            }

            #endregion UltraGrid Cell/Text

            #region Exporting Images

            // put the image in the last
            this.ExportImageToCell( image, imageHAlign, imageVAlign, imageCell );

            #endregion Exporting Images
        }

        /// <summary>
        /// Converts a drawing image into a report image with the configured compressor and
        /// transparent color, attaching it to the report's file buffer when one exists.
        /// </summary>
        private void ExportImageToCell( System.Drawing.Image image, Infragistics.Documents.Report.Alignment imageHAlign, Infragistics.Documents.Report.Alignment imageVAlign, CellWrapper reportImageCell )
        {
            if ( null == reportImageCell )
                return;

            reportImageCell.Alignment = this.GraphicsCache.GetContentAlignment( imageHAlign, imageVAlign );

            Infragistics.Documents.Graphics.Color transparentColor = ImageTransparentMapColorResolved;
            Infragistics.Documents.Graphics.Image converterImage = new Infragistics.Documents.Graphics.Image( image, transparentColor);

			converterImage.Preferences.Compressor = Utilities.GetImageCompressor(this.ImageCompressorType);

            // Reads the report field, so this runs only while Export(grid, section) has it set.
            if ( null != report.FileBuffer )
                converterImage.Attach( report.FileBuffer );

            Infragistics.Documents.Report.IImage reportImage = reportImageCell.AddImage( converterImage );

            // The transparent color is also set on the placed image, in hex form.
            if ( null != transparentColor )
            {
                reportImage.SetTransparentColor( transparentColor.ToHex() );
            }
        }            

        /// <summary>
        /// Draws a checkbox for CheckEditor cells and returns true; any other editor returns false
        /// so the next handler in ExportTextToCell can try.
        /// </summary>
        private bool ExportCheckEditorToCell( UltraGridRow gridRow, UltraGridColumn gridColumn, ref Infragistics.Documents.Report.Alignment textHAlign, ref Infragistics.Documents.Report.Alignment textVAlign, CellWrapper reportTextCell, EmbeddableEditorBase editor, object exportValue )
        {
            if ( !(editor is CheckEditor) )
                return false;

            CheckEditor checkEditor = (CheckEditor)editor;
            // The checkbox alignment from CheckAlign overwrites the caller's text alignment
            // through the ref parameters.
            Utilities.GetAlignment( checkEditor.CheckAlign, out textHAlign, out textVAlign );
            reportTextCell.Alignment = this.GraphicsCache.GetContentAlignment( textHAlign, textVAlign );
				
 			// A fixed 13 by 13 pixel canvas is used, converted horizontally and vertically.
 			float checkBoxWidthPoints = Utilities.PixelsToPoints( 13, true );
            float checkBoxHeightPoints = Utilities.PixelsToPoints( 13, false );
            Infragistics.Documents.Report.ICanvas drc = reportTextCell.AddCanvas();
            drc.Width = this.GraphicsCache.GetFixedWidth( checkBoxWidthPoints );
            drc.Height = this.GraphicsCache.GetFixedHeight( checkBoxHeightPoints );

            // The editor derives the check state from the export value using the cell's owner
            // information.
            CheckState checkState = GetCheckState(gridRow, gridColumn, exportValue );
            Utilities.DrawCheckbox( drc, checkState );

            return true;
        }

        /// <summary>
        /// Renders a ControlContainerEditor as an image; a null image returns false so the cell
        /// falls back to plain text.
        /// </summary>
        private bool ExportControlContainerEditorToCell( UltraGridRow gridRow, UltraGridColumn gridColumn, ref AppearanceData appData, CellWrapper reportTextCell, EmbeddableEditorBase editor, object exportValue, System.Drawing.Size cellSize )
        {
            if ( !( editor is ControlContainerEditor ) )
                return false;

            System.Drawing.Image ccImage = this.GetControlContainerEditorImage( cellSize, gridRow, gridColumn, exportValue );
            
            if ( ccImage == null )
                return false;
            
            Infragistics.Documents.Report.Alignment imgHAlign = Utilities.GetAlignment( appData.ImageHAlign );
            Infragistics.Documents.Report.Alignment imgVAlign = Utilities.GetAlignment( appData.ImageVAlign );
            ExportImageToCell( ccImage, imgHAlign, imgVAlign, reportTextCell );

            return true;
        }

        /// <summary>
        /// Handles EmbeddableImageRenderer cells and returns true even when there is no image, so
        /// such a cell then shows nothing.
        /// </summary>
        private bool ExportImageRendererToCell( UltraGridRow gridRow, UltraGridColumn gridColumn, ref AppearanceData appData, CellWrapper reportTextCell, EmbeddableEditorBase editor, object exportValue, System.Drawing.Size cellSize )
        {
            if ( !( editor is EmbeddableImageRenderer ) )
                return false;

            EmbeddableImageRenderer imgRenderer = (EmbeddableImageRenderer)editor;
            System.Drawing.Image circleImage = ExportCache.GetImageRendererImage( gridRow, gridColumn, exportValue );

            if (circleImage != null)
            {
                // No scaling when ScaleImage is Never or the cell size is unknown; only Always
                // forces scaling, and other values pass false for that flag.
                if ( imgRenderer.ScaleImage != ScaleImage.Never && cellSize.Width != 0 && cellSize.Height != 0 )
                {
                    bool maintainAspectRatio = imgRenderer.MaintainAspectRatio;
                    bool scale = imgRenderer.ScaleImage == ScaleImage.Always;
                    circleImage = Utilities.GetScaledImage( circleImage, cellSize, maintainAspectRatio, scale );
                }

                Infragistics.Documents.Report.Alignment imgHAlign = Utilities.GetAlignment( appData.ImageHAlign );
                Infragistics.Documents.Report.Alignment imgVAlign = Utilities.GetAlignment( appData.ImageVAlign );
                ExportImageToCell( circleImage, imgHAlign, imgVAlign, reportTextCell );
            }

            return true;
        }

        /// <summary>
        /// Builds formatted link text into the cell; it applies only to grid cells, so table cells
        /// with this editor fall back to plain text.
        /// </summary>
        private bool ExportFormattedTextToCell( UltraGridRow gridRow, UltraGridColumn gridColumn, CellWrapper reportTextCell, EmbeddableEditorBase editor, System.Drawing.Font baseFont, ref AppearanceData appearanceData, object exportValue )
        {
            if ( !( editor is FormattedLinkLabel.FormattedLinkEditor) )
                return false;

            Infragistics.Documents.Report.Grid.IGridCell reportGridCell = reportTextCell.WrappedObject as Infragistics.Documents.Report.Grid.IGridCell;
            
            if ( reportGridCell == null )
                return false;

            // Uses the column's resolved cell size rather than the cellSize passed into
            // ExportTextToCell.
            System.Drawing.Size size = new System.Drawing.Size( gridColumn.CellSizeResolved.Width, gridColumn.CellSizeResolved.Height ); 
            string docStr = exportValue == null ? null : exportValue.ToString();
            Utilities.BuildFormattedText( docStr, 
                size, baseFont, ref appearanceData, ref reportGridCell );

            return true;
        }

        /// <summary>
        /// Tries the editor-specific exporters in a fixed order (checkbox, image renderer,
        /// formatted text, control container) and stops at the first that returns true; otherwise
        /// writes plain text, rotated or vertical when the orientation requires it.
        /// </summary>
        private void ExportTextToCell( ref AppearanceData appData, System.Drawing.Font baseFont, UltraGridRow gridRow, UltraGridColumn gridColumn, ref Infragistics.Documents.Report.Alignment textHAlign, ref Infragistics.Documents.Report.Alignment textVAlign, CellWrapper reportTextCell, object exportValue, System.Drawing.Size cellSize, TextOrientationInfo textOrientation )
        {
            if ( null == reportTextCell )
                return;

            // No editor is resolved for summary rows or when row or column is missing, so those
            // cells go straight to plain text.
            EmbeddableEditorBase editor = gridRow == null || gridColumn == null || gridRow.IsSummaryRow ? null : gridRow.GetEditorResolved( gridColumn );

            bool bFinished = ExportCheckEditorToCell( gridRow, gridColumn, ref textHAlign, ref textVAlign, reportTextCell, editor, exportValue );

            if ( bFinished )
                return;

            bFinished = ExportImageRendererToCell( gridRow, gridColumn, ref appData, reportTextCell, editor, exportValue, cellSize );

            if ( bFinished )
                return;

            bFinished = ExportFormattedTextToCell( gridRow, gridColumn, reportTextCell, editor, baseFont, ref appData, exportValue );

            if ( bFinished )
                return;

            bFinished = ExportControlContainerEditorToCell( gridRow, gridColumn, ref appData, reportTextCell, editor, exportValue, cellSize );

            if ( bFinished )
                return;

            // With an editor the column formats the value; without one the value's own string is
            // used.
            string text = editor != null ?
                gridColumn.GetCellText( gridRow, exportValue ) :
                exportValue.ToString();

            // Missing rows count as enabled; summary text also always uses enabled colors.
            bool isEnabled = gridRow == null ? true : gridRow.GetCellActivationResolved( gridColumn ) != Activation.Disabled;

            // Always use enabled colors for summary text
            if ( gridRow is UltraGridSummaryRow )
                isEnabled = true;

            Infragistics.Documents.Report.Text.Style style = this.GraphicsCache.GetStyle( ref appData, baseFont, isEnabled );

            Infragistics.Documents.Report.Text.IText reportText;

            // A null orientation or Horizontal takes the plain text path below.
            if ( textOrientation != null && !textOrientation.Equals( TextOrientationInfo.Horizontal ) )
            {
                using ( System.Drawing.SolidBrush fontBrush = Utilities.GetFontColorBrush( ref appData, isEnabled, style ) )
                {
                    // The string format maps the text alignment so rotated or vertical text is
                    // positioned inside the cell bounds.
                    var format = System.Drawing.StringFormat.GenericDefault;
                    format.Alignment = Utilities.AlignmentToStringAlignment( textHAlign );
                    format.LineAlignment = Utilities.AlignmentToStringAlignment( textVAlign );

                    DrawStringParameters drawStringParams = new DrawStringParameters(
                        /* graphicsParam  */      null,
                        /* text           */      text,
                        /* font           */      style.Font.ToNative(),
                        /* brush          */      fontBrush,
                        /* rectF          */      new System.Drawing.RectangleF( System.Drawing.PointF.Empty,
                            Utilities.PixelsToPoints( (System.Drawing.SizeF)cellSize ) ),
                        /* stringFormat   */      format,
                        /* flags          */      GdiDrawStringFlags.GDIPlus,
                        /* textOrientation*/      textOrientation
                        );

                    // Vertical flow is drawn directly onto a canvas through its Graphics; the
                    // method returns without a Text object.
                    if ( textOrientation.FlowDirection == TextFlowDirection.Vertical )
                    {
                        // render vertical text within a canvas object
                        Infragistics.Documents.Report.ICanvas canvas = reportTextCell.AddCanvas();

                        using ( System.Drawing.Graphics canvasGraphics = canvas.CreateGraphics() )
                        {
                            drawStringParams.Graphics = canvasGraphics;

                            DrawUtility.DrawString( ref drawStringParams );
                        }

                        return;
                    }

                    // Rotated text is measured with the cache's measuring Graphics to get the
                    // rotated origin and size.
                    drawStringParams.Graphics = this.GraphicsCache.GraphicsForStringMeasuring;

                    System.Drawing.SizeF maxTextSizeInPoints;
                    System.Drawing.SizeF totalTextAreaSizeInPoints;
                    System.Drawing.RectangleF textBoundsF;
                    System.Drawing.SizeF textSizeF;
                    System.Drawing.PointF[] rotatedPoints;

                    DrawUtility.GetRotatedTextInfo( ref drawStringParams, out maxTextSizeInPoints, out totalTextAreaSizeInPoints, out textBoundsF, out textSizeF, out rotatedPoints );

                    Infragistics.Documents.Report.ISite site = reportTextCell.AddSite();

                    // Example: a 90-degree orientation becomes a 270-degree angle, because the
                    // site rotates in the opposite direction.
                    int angle = 360 - textOrientation.Degrees; // adjust degrees for counter clockwise rotation

                    reportText = site.AddText( rotatedPoints[ 0 ].X, rotatedPoints[ 0 ].Y, angle );

                    reportText.Height = new Infragistics.Documents.Report.FixedHeight( textSizeF.Height );
                    reportText.Width = new Infragistics.Documents.Report.FixedWidth( textSizeF.Width );
                }
            }
            else
            {
                // Plain text takes the cell height through the wrapper's GetHeight.
                reportText = reportTextCell.AddText();
                reportText.Height = reportTextCell.GetHeight(); // use caching version
            }

            reportText.Style = style;
            reportText.Alignment = this.GraphicsCache.GetTextAlignment( textHAlign, textVAlign );
            reportText.AddContent( text );
        }

        private int GetBandIndentInPixels( UltraGridBand band )
        {
            // The band indent is the pre-row extent minus the row selector extent, both in pixels.
            return band.GetExtent( BandOrigin.PreRowArea ) - band.GetExtent( BandOrigin.RowSelector );
        }

        private float GetBandIndentInPoints( UltraGridBand band )
        {
            return Utilities.PixelsToPoints ( this.GetBandIndentInPixels( band ), true ); 
        }

        private object GetCellExportValue( UltraGridRow gridRow, UltraGridColumn gridColumn, CellExportingEventArgs args )
        {
            object exportValue;
            // A value set by a handler wins; otherwise a non-summary row returns its raw cell
            // value.
            if ( false == args.IsExportValueSet )
            {
                if ( !gridRow.IsSummaryRow )
                {
                    exportValue = gridRow.GetCellValue( gridColumn );
                }
                else
                {
                    Debug.Assert( false, "This shouldn't happen!" );

                    // For summary rows the first summary for the column at index 0 is used, or
                    // null when none exists.
                    SummaryValue summaryValue = gridRow.ParentCollection.SummaryValues.
                                        GetSummaryValueFromPosition( SummaryPosition.UseSummaryPositionColumn, gridColumn, 0 );

                    exportValue = summaryValue == null ? null : summaryValue.SummaryText;
                }
            }
            else
                exportValue = args.ExportValue;

            return exportValue;
        }

        private CheckState GetCheckState( UltraGridRow gridRow, UltraGridColumn gridColumn, object exportValue )
        {
            CheckEditor editor = gridRow.GetEditorResolved( gridColumn ) as CheckEditor;

            // Anything but a CheckEditor yields Indeterminate.
            if ( editor == null )
                return CheckState.Indeterminate;

            EmbeddableEditorOwnerBase owner;
            object ownerContext;
            ExportCache.GetOwnerInfo( gridRow, gridColumn, out owner, out ownerContext );

            return editor.GetOwnerCheckState( exportValue, owner, ownerContext );
        }

        private System.Drawing.Image GetControlContainerEditorImage( System.Drawing.Size imageSize, UltraGridRow gridRow, UltraGridColumn gridColumn, object exportValue )
        {
            ControlContainerEditor editor = gridRow.GetEditorResolved( gridColumn ) as ControlContainerEditor;

            if ( editor == null )
                return null;

            EmbeddableEditorOwnerBase owner;
            object ownerContext;
            ExportCache.GetOwnerInfo( gridRow, gridColumn, out owner, out ownerContext );

            return editor.GetRendererImage( imageSize, owner, ownerContext, null );
        }

        private string GetFileBufferFileName()
        {
            // Returns null when buffering is off, the explicit FileBuffer when set and non-empty,
            // or otherwise a new temporary file name.
            if ( !this.UseFileBuffer )
                return null;

            if ( this.FileBuffer != null && this.FileBuffer.Length > 0 )
                return this.FileBuffer;

            string tempFileName;

            try
            {
                // The environment permission is asserted so Path.GetTempFileName can read the temp
                // path; IOException and SecurityException both yield null, and the export then
                // runs without a buffer.
                EnvironmentPermission fileReadPermission = new EnvironmentPermission(PermissionState.Unrestricted);
                fileReadPermission.Assert();
                
                tempFileName = Path.GetTempFileName();
            }
            catch ( IOException )
            {
                tempFileName = null;
            }
            catch ( SecurityException )
            {
                tempFileName = null;
            }

            return tempFileName;
        }

        private int GetMaxHierarchyLevel( UltraGridLayout layout )
        {
            int maxLevel = 0;

            foreach ( UltraGridBand band in layout.Bands )
            {
                // Example: bands with three and two columns give (1 + 3) + (1 + 2) = 7.
                maxLevel += 1 + band.Columns.Count;
            }

            return maxLevel;
        }

        private AppearanceData GetResolvedLayoutAppearance( UltraGridLayout exportLayout )
        {
            AppearanceData appData = new AppearanceData();
            AppearancePropFlags flags =
                AppearancePropFlags.BackColor
                | AppearancePropFlags.ForeColor
                | AppearancePropFlags.BorderColor
                | AppearancePropFlags.FontName
                | AppearancePropFlags.TextHAlign
                | AppearancePropFlags.TextVAlign
                | AppearancePropFlags.ImageHAlign
                | AppearancePropFlags.ImageVAlign
                | AppearancePropFlags.Image
                | AppearancePropFlags.ImageBackgroundStyle
                | AppearancePropFlags.ImageBackground
                | AppearancePropFlags.BorderAlpha
                | AppearancePropFlags.ForeColorDisabled
                | AppearancePropFlags.BackColorDisabled
                | AppearancePropFlags.FontBold
                | AppearancePropFlags.FontItalic
                | AppearancePropFlags.FontUnderline
                | AppearancePropFlags.FontStrikeout
                | AppearancePropFlags.FontSize
                | AppearancePropFlags.BackColor2
                | AppearancePropFlags.BackColorDisabled2
                | AppearancePropFlags.BackGradientStyle
                | AppearancePropFlags.BackHatchStyle
                | AppearancePropFlags.ImageBackgroundStretchMargins
                | AppearancePropFlags.ImageBackgroundDisabled;
            // Resolves the layout's own appearance, used only as the report band background.
            exportLayout.ResolveLayoutAppearance( ref appData, ref flags, false );
            return appData;
        }

        /// <summary>
        /// Derives where text sits relative to an image from the resolved alignments. Defaults:
        /// image Left and Middle, text Left and Top. If either is centered horizontally, the
        /// vertical values decide between above and below; otherwise the horizontal values decide,
        /// comparing them by their declared enum order.
        /// </summary>
        private TextPlacement GetTextPlacement( ref AppearanceData appData )
        {
            HAlign imageHAlign = appData.ImageHAlign != HAlign.Default ? appData.ImageHAlign : HAlign.Left;
            VAlign imageVAlign = appData.ImageVAlign != VAlign.Default ? appData.ImageVAlign : VAlign.Middle;

            HAlign textHAlign = appData.TextHAlign != HAlign.Default ? appData.TextHAlign : HAlign.Left;
            VAlign textVAlign = appData.TextVAlign != VAlign.Default ? appData.TextVAlign : VAlign.Top;

            //Follow the rules for determining placement
            if ( imageHAlign == HAlign.Center || textHAlign == HAlign.Center )
            {
                if ( textVAlign < imageVAlign )
                    return TextPlacement.AboveImage;
                else
                    return TextPlacement.BelowImage;
            }

            // Equal horizontal alignments: both Right puts text left of the image, any other
            // shared value puts it right.
            if ( textHAlign == imageHAlign )
            {
                if ( textHAlign == HAlign.Right )
                    return TextPlacement.LeftOfImage;
                else
                    return TextPlacement.RightOfImage;
            }

            if ( textHAlign < imageHAlign )
                return TextPlacement.LeftOfImage;
            else
                return TextPlacement.RightOfImage;
        }

        private void InitializeFileBuffer( Infragistics.Documents.Report.Report report )
        {
            string fileBufferFileName =  this.GetFileBufferFileName();

            // A null or empty name leaves the report with no file buffer.
            if ( fileBufferFileName != null && fileBufferFileName.Length > 0 )
                report.FileBuffer = new Infragistics.Documents.Utils.FileBuffer( fileBufferFileName );
            else
                report.FileBuffer = null;
        }

        // initialize the section with a band, the fixed headers and the tree
        private void InitializeSection( UltraGridExporterHelper ultraGridExporterHelper, UltraGridLayout exportLayout )
        {
            // The page size is set first so it reflects the final margins; the band, fixed headers
            // and tree follow in the order they must exist.
            ultraGridExporterHelper.Section.PageSize = this.CalculateIdealPageSize( exportLayout, ultraGridExporterHelper );

            ultraGridExporterHelper.Band = this.CreateReportBand( ultraGridExporterHelper, exportLayout );
            // Fixed headers go into the band header before the data tree is added to the band.
            this.ExportFixedHeadersOnTop( ultraGridExporterHelper.Band, exportLayout );

            ultraGridExporterHelper.Tree = this.CreateReportTree( ultraGridExporterHelper );
            INode node = ultraGridExporterHelper.Tree.Root;
            node.Indent = 0;
            node.Interval = 0;

            // Only one component of the paddings is non-zero, the layout's InterBandSpacing
            // converted as a vertical distance.
            this.interBandSpacingPaddings = new Infragistics.Documents.Report.Paddings( 0, 0, Utilities.PixelsToPoints( exportLayout.InterBandSpacing, false ), 0 );
        }

        // Modify exportLayout properties that could affect the data retrieval
        // or the visual presentation of the data
        private void PrepareLayoutBeforeBeginExport( UltraGridLayout exportLayout )
        {
            // Cell and row border styles are reset to their defaults on the export layout.
            exportLayout.Override.ResetBorderStyleCell();
            exportLayout.Override.ResetBorderStyleRow();

            if ( this.AutoSizeColumns )
            {
                foreach ( UltraGridBand band in exportLayout.Bands )
                {
                    if ( band.Hidden )
                        continue;

                    foreach ( UltraGridColumn gridColumn in band.Columns )
                    {
                        // Chaptered columns and multi-line columns are not auto-resized.
                        if ( gridColumn.IsChaptered || gridColumn.CellMultiLineResolved == DefaultableBoolean.True )
                            continue;

                        gridColumn.PerformAutoResize( PerformAutoSizeType.AllRowsInBand );
                    }
                }
            }
        }

        // Modify exportLayout properties that could affect the data retrieval
        // or the visual presentation of the data
        private void PrepareLayoutAfterBeginExport( UltraGridLayout exportLayout )
        {
            // Horizontal band view is converted to vertical; other view styles are kept.
            if ( exportLayout.ViewStyleBand == ViewStyleBand.Horizontal )
                exportLayout.ViewStyleBand = ViewStyleBand.Vertical;

            // These settings are forced after BeginExport, so handler changes to them do not
            // survive.
            exportLayout.AutoFitStyle = AutoFitStyle.None;
            exportLayout.Override.AllowRowFiltering = DefaultableBoolean.False;
            exportLayout.Override.ExpansionIndicator = ShowExpansionIndicator.Never;
            exportLayout.Override.RowSelectors = DefaultableBoolean.False;

            foreach ( UltraGridBand band in exportLayout.Bands )
            {
                band.CardView = false;

                band.Override.AllowRowFiltering = DefaultableBoolean.False;
                band.Override.ExpansionIndicator = ShowExpansionIndicator.Never;

                // Row-layout bands get their label and cell insets reset so content is not offset.
                bool hasRowLayout = band.UseRowLayout == true;

                foreach ( UltraGridColumn gridColumn in band.Columns )
                {
                    // disable scrolling for a column
                    gridColumn.Header.ExclusiveColScrollRegion = null;

                    // Reset the insets so that the cell data is not offset in the export
                    if ( hasRowLayout )
                    {
                        gridColumn.RowLayoutColumnInfo.LabelInsets.Reset();
                        gridColumn.RowLayoutColumnInfo.CellInsets.Reset();
                    }
                }

                // Row sizing is set to AutoFree only when rows auto-size.
                if ( this.AutoSizeRows )
                    band.Override.RowSizing = RowSizing.AutoFree;
                
                band.Override.RowSelectors = DefaultableBoolean.False;
            }

            //Ensure that all renderers verify any contained UIElements
            exportLayout.UIElement.VerifyChildElements( true );
        }

        /// <summary>
        /// Decides whether a row island gets its own header: never for group-by islands, hidden
        /// column headers, FixedOnTop placement or row-layout labels with cell data;
        /// OncePerRowIsland adds one only when the cache reports none yet; any other placement
        /// always adds one.
        /// </summary>
        private bool ShouldIslandShowColumnHeaders( RowsCollection rows )
        {
            if ( rows.IsGroupByRows )
                return false;

            UltraGridBand band = rows.Band;
            if ( !band.ColHeadersVisible )
                return false;

            UltraGridLayout layout = band.Layout;

            // FixedOnTop headers are exported once by ExportFixedHeadersOnTop, so islands skip
            // them.
            if ( band.HeaderPlacementResolved == HeaderPlacement.FixedOnTop )
                return false;

            if ( band.UseRowLayout && band.RowLayoutLabelStyle == RowLayoutLabelStyle.WithCellData )
                return false;

            // When the header is displayed once per island, only add it to islands
            // that don't already have one
            if ( band.HeaderPlacementResolved == HeaderPlacement.OncePerRowIsland )
                return !( this.GridExportCache.DoesIslandHaveHeader( rows ) );
            else 
                return true;
        }
        #endregion //Export       

        #region ExportSummaryCell

        /// <summary>
        /// Summary cells of a normal row are exported without a group-by row to fall back on for
        /// appearance.
        /// </summary>
        private void ExportSummaryCell( UltraGridSummaryRow summaryRow, UltraGridColumn gridColumn, List<Infragistics.Documents.Report.Grid.IGridRow> reportRows, ExportCache.DocumentHeaderInfo documentColumnInfo )
        {
            this.ExportSummaryCell( summaryRow, gridColumn, reportRows, documentColumnInfo, null );
        }

        /// <summary>
        /// Puts every summary assigned to this column into a one-column grid inside the cell, one
        /// row per summary, raising exporting and exported events for each.
        /// </summary>
        private void ExportSummaryCell( UltraGridSummaryRow summaryRow, UltraGridColumn gridColumn, List<Infragistics.Documents.Report.Grid.IGridRow> reportRows, ExportCache.DocumentHeaderInfo documentColumnInfo, UltraGridGroupByRow groupByRow )
        {
            // The cell is created before the null check so the grid layout stays complete even
            // without a summary row.
            Infragistics.Documents.Report.Grid.IGridCell reportGridCell = this.CreateReportCell( reportRows, documentColumnInfo );

            if ( summaryRow == null )
                return;

            Infragistics.Documents.Report.Grid.IGrid summaryGrid = null;
            SummaryValuesCollection summaryValues = summaryRow.ParentCollection.SummaryValues;
            int summaryIndex = 0;
            SummaryValue summaryValue;

            // Indexes run 0, 1, 2 and so on until the lookup returns null; the first null ends the
            // loop.
            do
            {
                summaryValue = summaryValues.GetSummaryValueFromPosition( SummaryPosition.UseSummaryPositionColumn, gridColumn, summaryIndex, summaryRow );

                if ( summaryValue != null )
                {
                    // each summary in the cell gets its own row of a nested grid
                    if ( summaryGrid == null )
                    {
                        // The nested grid is created only when the first summary exists and takes
                        // the height of the cell's parent row.
                        summaryGrid = reportGridCell.AddGrid();
                        summaryGrid.Height = reportGridCell.Parent.Height;
                        summaryGrid.AddColumn();
                    }

                    Infragistics.Documents.Report.Grid.IGridRow summaryGridRow = summaryGrid.AddRow();
                    Infragistics.Documents.Report.Grid.IGridCell summaryGridCell = summaryGridRow.AddCell();

                    // Cancelling leaves the nested row and cell empty but still advances the
                    // index.
                    SummaryCellExportingEventArgs args = new SummaryCellExportingEventArgs( summaryValue, summaryIndex, summaryGridCell );
                    this.OnSummaryCellExporting( args );

                    if ( !args.Cancel )
                    {
                        AppearanceData appData = new AppearanceData();
                        AppearancePropFlags flags = ReportRelevantPropFlags;
                        // Flags left after the summary's own resolution are filled from the
                        // group-by row when one is given.
                        summaryValue.ResolveAppearance( summaryRow, ref appData, ref flags );

                        if ( groupByRow != null && flags != 0 )
                            groupByRow.ResolveAppearance( ref appData, flags );

                        UIElementBorderStyle borderStyle = summaryRow.Band.BorderStyleSummaryValueResolved;
                        this.ApplyAppearance( summaryGridCell, ref appData, borderStyle, true );

                        UltraGridBand band = summaryRow.Band;
                        UltraGridBase grid = band.Layout.Grid;
                        string summaryText = summaryValue.SummaryText;
                        System.Drawing.Image summaryImage = null;

                        int lineHeight;
                        if ( band.UseRowLayout )
                        {
                            // Row-layout bands take each summary line height from the grid's
                            // design info; others use the collection's fixed line height.
                            IGridDesignInfo designInfo = band.Layout.Grid;
                            lineHeight = designInfo.GetSummaryHeight( documentColumnInfo.LayoutItem, summaryIndex );
                        }
                        else
                        {
                            lineHeight = summaryValues.GetFixedSummaryLineHeight( summaryIndex, summaryRow );
                        }

                        float lineHeightInPoints = Utilities.PixelsToPoints( lineHeight, false );
                        summaryGridCell.Height = this.GraphicsCache.GetFixedHeight( lineHeightInPoints );

                        this.ExportImageAndTextToCell( summaryGridCell, ref appData, summaryImage, grid.Font, summaryRow, gridColumn, summaryText, System.Drawing.Size.Empty );

                        this.OnSummaryCellExported( new SummaryCellExportedEventArgs( summaryValue, summaryIndex, summaryGridCell ) );
                    }

                    ++summaryIndex;
                }
            }
            while ( summaryValue != null );
        }

        #endregion ExportSummaryCell

        #region ExportSummaryRow
        /// <summary>
        /// The overloads default the group-by row to null and leftOfLeftMostSummary to 0.
        /// </summary>
        private void ExportSummaryRow(UltraGridSummaryRow summaryRow, 
                                     Infragistics.Documents.Report.Table.ITable table)
        {
            this.ExportSummaryRow(summaryRow, table, null);            
        }
        
        private void ExportSummaryRow(UltraGridSummaryRow summaryRow, 
                                      Infragistics.Documents.Report.Table.ITable table,
                                      UltraGridGroupByRow groupByRow)
        {
            this.ExportSummaryRow(summaryRow, table, groupByRow, 0);            
        }

        /// <summary>
        /// Builds a summary row as a table sized to the band width plus the group-by summary
        /// indent, then adds up to three parts: a caption row, a fixed footer grid for
        /// column-aligned summaries, and a free-form footer with left, center and right summaries.
        /// Each part is added only when its area height is greater than zero.
        /// </summary>
        private void ExportSummaryRow(UltraGridSummaryRow summaryRow, 
                                     Infragistics.Documents.Report.Table.ITable table, 
                                     UltraGridGroupByRow groupByRow, 
                                     int leftOfLeftMostSummary)
        {
            SummaryRowExportingEventArgs args = new SummaryRowExportingEventArgs(summaryRow, table);
            this.OnSummaryRowExporting(args);
            if (args.Cancel)
                return;

            UltraGridBand band = summaryRow.Band;
            
            UltraGridBase grid = band.Layout.Grid;
            System.Drawing.Font baseFont = grid.Font;
            System.Windows.Forms.ImageList imageList = grid.ImageList;

            RowsCollection rowsCollection = summaryRow.ParentCollection;
            // The band info comes from the summary row, so the fixed footer uses the summary
            // layout of its band.
            ExportCache.DocumentBandInfo documentBandInfo = this.GridExportCache.GetDocumentBandInfo(summaryRow);

            SummaryValuesCollection summaryValues = rowsCollection.SummaryValues;
            int captionAreaHeight = summaryValues.GetCaptionAreaHeight(summaryRow);
            bool anyCaptions = captionAreaHeight > 0;
            int footerHeight = summaryValues.GetFixedFooterAreaHeight(summaryRow);
            bool anyFixedSummaries = footerHeight > 0;
            int freeFormFooterAreaHeight = summaryValues.GetFreeFormFooterAreaHeight(summaryRow);
            bool anyFreeFormFooterSummaries = freeFormFooterAreaHeight > 0;
            
                // add a table row to host the cells
                Infragistics.Documents.Report.Table.ITableRow outerTableRow = table.AddRow();

                // add a table cell to host the table
                Infragistics.Documents.Report.Table.ITableCell outerTableCell = outerTableRow.AddCell();

                // add a table
                Infragistics.Documents.Report.Table.ITable outerTable = outerTableCell.AddTable();

                // get summary indentations
                int summaryIndent;
                // The indent comes from the group-by row's collection when one is given, otherwise
                // from the summary row's own collection.
                if ( groupByRow == null )
                    summaryIndent = band.CalcGroupBySummariesIndent( rowsCollection );
                else
                    summaryIndent = band.CalcGroupBySummariesIndent( groupByRow.ParentCollection );

                // adjust width accordingly
                int tableWidth = documentBandInfo.BandWidth + summaryIndent;
                Infragistics.Documents.Report.FixedWidth fixedWidth = this.GraphicsCache.GetFixedWidth( Utilities.PixelsToPoints( tableWidth, true ) );
                outerTable.Width = fixedWidth;
                // The table height is fixed to the summary row height.
                outerTable.Height = this.GraphicsCache.GetFixedHeight(Utilities.PixelsToPoints( summaryRow.Height, false ));

                AppearanceData appData = new AppearanceData();

                AppearancePropFlags flags = 
                    AppearancePropFlags.BackColor
                    | AppearancePropFlags.ForeColor
                    | AppearancePropFlags.BorderColor
                    | AppearancePropFlags.FontName
                    | AppearancePropFlags.TextHAlign
                    | AppearancePropFlags.TextVAlign
                    | AppearancePropFlags.ImageHAlign
                    | AppearancePropFlags.ImageVAlign
                    | AppearancePropFlags.Image
                    | AppearancePropFlags.ImageBackgroundStyle
                    | AppearancePropFlags.ImageBackground
                    | AppearancePropFlags.BorderAlpha
                    | AppearancePropFlags.ForeColorDisabled
                    | AppearancePropFlags.BackColorDisabled
                    | AppearancePropFlags.FontBold
                    | AppearancePropFlags.FontItalic
                    | AppearancePropFlags.FontUnderline
                    | AppearancePropFlags.FontStrikeout
                    | AppearancePropFlags.FontSize
                    | AppearancePropFlags.BackColor2
                    | AppearancePropFlags.BackColorDisabled2
                    | AppearancePropFlags.BackGradientStyle
                    | AppearancePropFlags.BackHatchStyle
                    | AppearancePropFlags.ImageBackgroundStretchMargins
                    | AppearancePropFlags.ImageBackgroundDisabled;

                // Props resolved here have their own disabled state resolution:
                summaryValues.ResolveSummaryFooterAppearance( summaryRow, ref appData, ref flags);

                // The summary row's cell border style is used for the outer table, the caption and
                // free-form cells.
                UIElementBorderStyle drawBorder = summaryRow.BorderStyleCellResolved;
                
                this.ApplyAppearance( outerTable, ref appData, drawBorder, true);

                if (anyCaptions)
                {
                    // Add a table row to host the caption row - non-summary data row
                    Infragistics.Documents.Report.Table.ITableRow outerTableCaptionRow = outerTable.AddRow();

                    float captionAreaHeightInPoints = Utilities.PixelsToPoints( captionAreaHeight, false );
                    outerTableCaptionRow.Height = this.GraphicsCache.GetFixedHeight( captionAreaHeightInPoints );

                    // Add a cell to host the text for the caption
                    Infragistics.Documents.Report.Table.ITableCell outerTableCaptionCell = outerTableCaptionRow.AddCell();

                    // The caption appearance is resolved on its own
                    appData = new AppearanceData();
                    // The caption appearance is resolved separately from the footer, starting from
                    // a fresh AppearanceData.
                    flags = ReportRelevantPropFlags;
                    summaryValues.ResolveSummaryFooterCaptionAppearance( ref appData, ref flags );

                    this.ApplyAppearance( outerTableCaptionCell, ref appData, drawBorder, true);

                    // Export caption text and image
                    string captionStr = summaryValues.SummaryFooterCaptionResolved;
                    System.Drawing.Image captionImage = appData.GetImage( imageList );
                    System.Drawing.Size cellSize = new System.Drawing.Size( documentBandInfo.BandWidth, captionAreaHeight );

                    // The caption text is SummaryFooterCaptionResolved, sized to the band width
                    // and caption height.
                    this.ExportImageAndTextToCell( new TableCellWrapper( outerTableCaptionCell ), ref appData, captionImage, baseFont, null, null, captionStr, cellSize );
                }
                
               
                if ( anyFixedSummaries )
                {
                    // Fixed Grid
                    Infragistics.Documents.Report.Grid.IGrid fixedFooterAreaGrid = this.CreateReportGrid(tableWidth, outerTable);
                    fixedFooterAreaGrid.Height = this.GraphicsCache.GetFixedHeight(
                        Utilities.PixelsToPoints(
                        summaryValues.GetFixedFooterAreaHeight(summaryRow), false));

                    // A positive left-most summary offset is shifted by the summary indent so
                    // column edges match the indented table. Example: 120 with indent 30 becomes
                    // 150; 0 stays 0.
                    int leftMostSummaryIndentation = leftOfLeftMostSummary;
                    if (leftMostSummaryIndentation > 0)
                        leftMostSummaryIndentation = leftMostSummaryIndentation + summaryIndent;

                    // The fixed footer grid gets column edges shifted by the summary indent and
                    // collapsed left of the left-most summary.
                    List<Infragistics.Documents.Report.Grid.IGridRow> reportRows = this.CreateRowsAndColumnsForRow(documentBandInfo, summaryRow, fixedFooterAreaGrid, summaryIndent, leftMostSummaryIndentation);               

                    // Headers, blanks and summaries each get a cell so the footer grid keeps the
                    // band's column positions.
                    foreach (ExportCache.DocumentHeaderInfo documentHeaderInfo in documentBandInfo)
                    {
                        UltraGridColumn gridColumn = documentHeaderInfo.Column;

                        ExportCache.DocumentHeaderInfoType documentHeaderInfoType = documentHeaderInfo.DocumentHeaderInfoType;

                        switch (documentHeaderInfoType)
                        {                      
                            case ExportCache.DocumentHeaderInfoType.Cell:
                                // not applicable to summary rows
                                Debug.Assert(false, "DocumentCellInfo type encountered during summary export!");
                                break;

                            case ExportCache.DocumentHeaderInfoType.Header:

                                HeaderBase gridColumnHeader = documentHeaderInfo.Header;
                                this.ExportHeaderCell(gridColumnHeader, reportRows, documentBandInfo, documentHeaderInfo);
                                break;

                            case ExportCache.DocumentHeaderInfoType.Blank:
                                CreateReportCell(reportRows, documentHeaderInfo);
                                break;

                            case ExportCache.DocumentHeaderInfoType.Summary:
                                this.ExportSummaryCell(summaryRow, gridColumn, reportRows, documentHeaderInfo, groupByRow);
                                break;
                        }
                    }
                    
                }

                // FreeForm Footer Block - an indent column and three columns over the band's width
                if (anyFreeFormFooterSummaries)
                {
                    Infragistics.Documents.Report.Table.ITableRow freeFormFooterAreaTableRow = outerTable.AddRow();
                    Infragistics.Documents.Report.Table.ITableCell freeFormFooterAreaTableCell = freeFormFooterAreaTableRow.AddCell();

                    // rows and cols are fixed, column widths are fixed
                    Infragistics.Documents.Report.Grid.IGrid gridHostFreeFormFooterColumns = freeFormFooterAreaTableCell.AddGrid();
                    gridHostFreeFormFooterColumns.Width = outerTable.Width;

                    // Define the Column Layout of the FreeForm Region
                    int summaryWidth = tableWidth - summaryIndent;
                    // The summary width is split into thirds with integer division, so up to two
                    // pixels are dropped before conversion.
                    float oneThirdColumnWidthInPoints = Utilities.PixelsToPoints( summaryWidth / 3, true );
                    float summaryIndentInPoints = Utilities.PixelsToPoints( summaryIndent, true );

                    float leftOfLeftMostSummaryInPoints;
                    if ( leftOfLeftMostSummary <= 0 )
                        leftOfLeftMostSummaryInPoints = 0.0f;
                    else
                        leftOfLeftMostSummaryInPoints = Utilities.PixelsToPoints( leftOfLeftMostSummary - summaryIndent, true );

                    // When the indent is zero and leftOfLeftMostSummary is 0, the indent column is
                    // 0 wide, the left column takes a full third, and the center and right columns
                    // also take a third each.
                    float indentColWidth = Math.Max( summaryIndentInPoints - leftOfLeftMostSummary, 0.0f );

                    float leftColWidth = indentColWidth > 0.0f ? oneThirdColumnWidthInPoints : Math.Max( oneThirdColumnWidthInPoints - leftOfLeftMostSummaryInPoints, 0.0f );

                    float centerColWidth = leftColWidth > 0.0f ? oneThirdColumnWidthInPoints : Math.Max( oneThirdColumnWidthInPoints * 2 - leftOfLeftMostSummaryInPoints, 0.0f );

                    float rightColWidth = centerColWidth > 0.0f ? oneThirdColumnWidthInPoints : oneThirdColumnWidthInPoints * 3 - leftOfLeftMostSummaryInPoints;

                    Infragistics.Documents.Report.Grid.IGridColumn indentFreeFormFooterAreaGridColumn = gridHostFreeFormFooterColumns.AddColumn();
                    Infragistics.Documents.Report.Grid.IGridColumn leftFreeFormFooterAreaGridColumn = gridHostFreeFormFooterColumns.AddColumn();
                    Infragistics.Documents.Report.Grid.IGridColumn centerFreeFormFooterAreaGridColumn = gridHostFreeFormFooterColumns.AddColumn();
                    Infragistics.Documents.Report.Grid.IGridColumn rightFreeFormFooterAreaGridColumn = gridHostFreeFormFooterColumns.AddColumn();

                    indentFreeFormFooterAreaGridColumn.Width = this.GraphicsCache.GetFixedWidth(indentColWidth);
                    leftFreeFormFooterAreaGridColumn.Width = this.GraphicsCache.GetFixedWidth(leftColWidth);
                    centerFreeFormFooterAreaGridColumn.Width = this.GraphicsCache.GetFixedWidth(centerColWidth);
                    rightFreeFormFooterAreaGridColumn.Width = this.GraphicsCache.GetFixedWidth( rightColWidth);
                    
                    // Iterate through summaries and insert them into their respective region/cell of the grid
                    int indexShift = 0;

                    // Each pass looks up the summary at the same index for each of the three
                    // positions; the loop continues while any of them exists.
                    SummaryValue leftSummary = summaryValues.GetSummaryValueFromPosition( SummaryPosition.Left, null, indexShift, summaryRow );
                    SummaryValue centerSummary = summaryValues.GetSummaryValueFromPosition( SummaryPosition.Center, null, indexShift, summaryRow );
                    SummaryValue rightSummary = summaryValues.GetSummaryValueFromPosition( SummaryPosition.Right, null, indexShift, summaryRow );

                    while ( leftSummary != null || centerSummary != null || rightSummary != null )
                    {
                        Infragistics.Documents.Report.Grid.IGridRow freeFormSummaryRow = gridHostFreeFormFooterColumns.AddRow();

                        // Each free-form line gets its own height from the collection.
                        int lineHeight = summaryValues.GetFreeFormSummaryLineHeight( indexShift, summaryRow );

                        float lineHeightInPoints = Utilities.PixelsToPoints( lineHeight, false );
                        freeFormSummaryRow.Height = this.GraphicsCache.GetFixedHeight( lineHeightInPoints );

                        // the 1st cell in the row is the empty indent cell
                        freeFormSummaryRow.AddCell();

                        // The three position cells follow the empty indent cell; a missing summary
                        // still adds an empty cell.
                        ExportFreeFormSummaryCell( drawBorder, baseFont, imageList, leftSummary, freeFormSummaryRow, summaryRow, groupByRow );
                        ExportFreeFormSummaryCell( drawBorder, baseFont, imageList, centerSummary, freeFormSummaryRow, summaryRow, groupByRow );
                        ExportFreeFormSummaryCell( drawBorder, baseFont, imageList, rightSummary, freeFormSummaryRow, summaryRow, groupByRow );

                        ++indexShift;

                        leftSummary = summaryValues.GetSummaryValueFromPosition( SummaryPosition.Left, null, indexShift, summaryRow );
                        centerSummary = summaryValues.GetSummaryValueFromPosition( SummaryPosition.Center, null, indexShift, summaryRow );
                        rightSummary = summaryValues.GetSummaryValueFromPosition( SummaryPosition.Right, null, indexShift, summaryRow );
                    }
                }

                // After adding all summary cells, notify another message.
                this.OnSummaryRowExported(new SummaryRowExportedEventArgs(summaryRow, table, outerTable));
        }
        #endregion ExportSummaryRow

        #endregion //Private/Internal Methods
    }
}
