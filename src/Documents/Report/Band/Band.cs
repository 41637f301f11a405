/*
 * Lays out a vertical band: a list of child report elements framed by an optional header, footer
 * and divider, which can be split over several pages. The Add methods create each child for the
 * shared report and append it to the content list, and most of them also record the band as the
 * child's parent. GetBounds reports the narrowest and widest width the band accepts, and Measure
 * uses it when the width is Auto. Measure is a resumable state machine. Each call places as many
 * children as fit into one new composition, stores the next child index in _marker and returns a
 * break result so the caller can call again on new space, until it returns Ok. Reset clears that
 * progress so the band can be measured again from its first child.
 */
using System;
using System.Collections.Generic;

using Infragistics.Documents.Graphics;
using Infragistics.Documents.Report.Flow;
using Infragistics.Documents.Report.Grid;
using Infragistics.Documents.Report.List;
using Infragistics.Documents.Report.Index;
using Infragistics.Documents.Report.QuickList;
using Infragistics.Documents.Report.QuickTable;
using Infragistics.Documents.Report.QuickText;
using Infragistics.Documents.Report.Table;
using Infragistics.Documents.Report.Text;
using Infragistics.Documents.Report.TOC;
using Infragistics.Documents.Report.Tree;

namespace Infragistics.Documents.Report.Band
{
    /// <summary>
    /// Implements IBand on top of DecoratedBlock. The inherited margins, paddings, borders,
    /// background, width, height, panel and measure-state fields are read throughout GetBounds and
    /// Measure.
    /// </summary>
    internal class Band : DecoratedBlock, IBand

    {
        #region Constructors

        /// <summary>
        /// Every band gets its own empty content list and its own header, footer and divider, all
        /// tied to the same report. None of these is null after construction, and Measure and
        /// Process dereference them without checks.
        /// </summary>
        public Band( Report report )
            : base( report )
        {
            _content = new ElementCollection();
            _header = new BandHeader( _report );
            _footer = new BandFooter( _report );
            _divider = new BandDivider( _report );
        }

        #endregion

        #region Members

        /// <summary>
        /// Shared fallback that AlignmentResolved returns when no alignment has been set, so
        /// reading the effective alignment does not allocate an instance per band.
        /// </summary>
        private static ContentAlignment DefaultAlignment = new ContentAlignment();

        #endregion

        #region IBand Members

        /// <summary>
        /// The getter creates an alignment on first read, so merely reading this property gives the
        /// band its own instance. Assigning null makes AlignmentResolved fall back to the shared
        /// default again.
        /// </summary>
        public ContentAlignment Alignment
        {
            get
            {
                if( _alignment == null )
                {
                    _alignment = new ContentAlignment();
                }
                return _alignment;
            }
            set
            {
                _alignment = value;
            }
        }

        /// <summary>
        /// Measure reads this one for both horizontal and vertical alignment of the content area.
        /// Unlike Alignment, it never allocates and returns DefaultAlignment when nothing was set.
        /// </summary>
        internal ContentAlignment AlignmentResolved
        {
            get
            {
                if( _alignment == null )
                {
                    return DefaultAlignment;
                }
                return _alignment;
            }
        }


        private ContentAlignment _alignment;

        /// <summary>
        /// A nested band is measured like any other child through its own Measure state machine; it
        /// shares this band's report and records this band as its parent.
        /// </summary>
        public IBand AddBand()
        {
            Band band = new Band( _report );
            _content.Add( band );
            band.InitializeParent( this );
            return band;
        }

        public ICanvas AddCanvas()
        {
            Canvas canvas = new Canvas( _report );
            _content.Add( canvas );
            canvas.InitializeParent( this );
            return canvas;
        }

        public IChain AddChain()
        {
            Chain chain = new Chain( _report );
            _content.Add( chain );
            chain.InitializeParent( this );
            return chain;
        }

        /// <summary>
        /// The interface argument is cast straight to the concrete Container type, so only
        /// Container instances work here. The condition is registered in the container's Conditions
        /// and appended to this band's content, but it gets no parent. A null container throws
        /// before the cast.
        /// </summary>
        public ICondition AddCondition( IContainer container,
            bool fit )
        {
            if( container == null )
            {
                throw new ArgumentNullException( "container" );
            }
            Container containerX = ( Container )container;
            Condition condition = new Condition( _report, containerX, fit );
            containerX.Conditions.Add( condition );
            _content.Add( condition );
            return condition;
        }


        /// <summary>
        /// A null name throws; any other string, including an empty one, is passed to the container
        /// unchanged.
        /// </summary>
        public IContainer AddContainer( string name )
        {
            if( name == null )
            {
                throw new ArgumentNullException( "name" );
            }
            Container container = new Container( _report,
                name );
            _content.Add( container );
            container.InitializeParent( this );
            return container;
        }

        /// <summary>
        /// Appends a Dummy element without returning it and without setting its parent, so callers
        /// cannot configure it afterwards.
        /// </summary>
        public void AddDummy()
        {
            _content.Add( new Dummy( _report ) );
        }

        public IFlow AddFlow()
        {
            Infragistics.Documents.Report.Flow.Flow flow = new Infragistics.Documents.Report.Flow.Flow( _report );
            _content.Add( flow );
            flow.InitializeParent( this );
            return flow;
        }

        /// <summary>
        /// Gap, like Metafile, Rule and Stretcher below, is appended without InitializeParent,
        /// unlike most other children.
        /// </summary>
        public IGap AddGap()
        {
            Gap gap = new Gap( _report );
            _content.Add( gap );
            return gap;
        }


        public IGrid AddGrid()
        {
            Infragistics.Documents.Report.Grid.Grid grid = new Infragistics.Documents.Report.Grid.Grid( _report );
            _content.Add( grid );
            grid.InitializeParent( this );
            return grid;
        }

        public IGroup AddGroup()
        {
            Group group = new Group( _report );
            _content.Add( group );
            group.InitializeParent( this );
            return group;
        }

        public IImage AddImage( Infragistics.Documents.Graphics.Image image )
        {
            if( image == null )
            {
                throw new ArgumentNullException( "image" );
            }
            Image imageX = new Image( _report, image );
            _content.Add( imageX );
            imageX.InitializeParent( this );
            return imageX;
        }


        /// <summary>
        /// A report gets at most one index placed through this method. If the report already has
        /// one, the new index is still returned, but it is not added to this band's content, so
        /// this band neither measures nor visits it.
        /// </summary>
        public IIndex AddIndex()
        {
            Infragistics.Documents.Report.Index.Index index = new Infragistics.Documents.Report.Index.Index( _report );
            // The report-wide slot is filled only when it is empty, so the first band that calls
            // this owns the placed index.
            if( _report.Index == null )
            {
                _content.Add( index );
                _report.Index = index;
            }
            return index;
        }

        public IList AddList()
        {
            Infragistics.Documents.Report.List.List list = new Infragistics.Documents.Report.List.List( _report );
            _content.Add( list );
            list.InitializeParent( this );
            return list;
        }


        /// <summary>
        /// Null input throws; the graphics metafile is wrapped in a report element and appended
        /// without a parent.
        /// </summary>
        public IMetafile AddMetafile( Infragistics.Documents.Graphics.Metafile metafile )
        {
            if( metafile == null )
            {
                throw new ArgumentNullException( "metafile" );
            }
            Metafile metafileX = new Metafile( _report, metafile );
            _content.Add( metafileX );
            return metafileX;
        }

        public IQuickImage AddQuickImage( Infragistics.Documents.Graphics.Image image )
        {
            if( image == null )
            {
                throw new ArgumentNullException( "image" );
            }
            QuickImage imageX = new QuickImage( _report, image );
            _content.Add( imageX );
            imageX.InitializeParent( this );
            return imageX;
        }

        public IQuickList AddQuickList()
        {
            Infragistics.Documents.Report.QuickList.QuickList quickList = new Infragistics.Documents.Report.QuickList.QuickList( _report );
            _content.Add( quickList );
            quickList.InitializeParent( this );
            return quickList;
        }

        public IQuickTable AddQuickTable()
        {
            Infragistics.Documents.Report.QuickTable.QuickTable quickTable = new Infragistics.Documents.Report.QuickTable.QuickTable( _report );
            _content.Add( quickTable );
            quickTable.InitializeParent( this );
            return quickTable;
        }


        public IQuickText AddQuickText( string text )
        {
            if( text == null )
            {
                throw new ArgumentNullException( "text" );
            }
            Infragistics.Documents.Report.QuickText.QuickText quickText = new Infragistics.Documents.Report.QuickText.QuickText( _report, text );
            _content.Add( quickText );
            quickText.InitializeParent( this );
            return quickText;
        }

        /// <summary>
        /// Appends a PageBreak element without returning it. The Layout state of Measure decides
        /// what a PageBreak result from a child does to the current pass.
        /// </summary>
        public void AddPageBreak()
        {
            _content.Add( new PageBreak( _report ) );
        }

        public IRotator AddRotator()
        {
            Rotator rotator = new Rotator( _report );
            _content.Add( rotator );
            rotator.InitializeParent( this );
            return rotator;
        }

        public IRule AddRule()
        {
            Rule rule = new Rule( _report );
            _content.Add( rule );
            return rule;
        }

        public ISite AddSite()
        {
            Site site = new Site( _report );
            _content.Add( site );
            site.InitializeParent( this );
            return site;
        }

        public IStretcher AddStretcher()
        {
            Stretcher stretcher = new Stretcher( _report );
            _content.Add( stretcher );
            return stretcher;
        }


        public ITable AddTable()
        {
            Infragistics.Documents.Report.Table.Table table = new Infragistics.Documents.Report.Table.Table( _report );
            _content.Add( table );
            table.InitializeParent( this );
            return table;
        }

        public IText AddText()
        {
            Infragistics.Documents.Report.Text.Text text = new Infragistics.Documents.Report.Text.Text( _report );
            _content.Add( text );
            text.InitializeParent( this );
            return text;
        }

        /// <summary>
        /// Works like AddIndex: only the first TOC per report is placed and stored on the report,
        /// and later calls return an unplaced TOC.
        /// </summary>
        public ITOC AddTOC()
        {
            Infragistics.Documents.Report.TOC.TOC toc = new Infragistics.Documents.Report.TOC.TOC( _report );
            if( _report.TOC == null )
            {
                _content.Add( toc );
                _report.TOC = toc;
            }
            return toc;
        }

        public ITree AddTree()
        {
            Infragistics.Documents.Report.Tree.Tree tree = new Infragistics.Documents.Report.Tree.Tree( _report );
            _content.Add( tree );
            tree.InitializeParent( this );
            return tree;
        }

        /// <summary>
        /// Returns the narrowest and widest outer width, both including the horizontal margins.
        /// Example for Relative width 50, scene width 500 and margins 10 and 10: offset is 20, max
        /// is (500 - 20) * 50 / 100 = 240, min stays 0 unless the constraint changes it, and the
        /// result is Bounds(20, 260).
        /// </summary>
        public override Bounds GetBounds( Infragistics.Documents.Report.Projection.Composition composition,
            IGraphics graphics )
        {
            float min = 0;
            float max = 0;
            // offset starts as left plus right margin and is added to both ends at the end, so
            // each branch works in widths inside the margins. An unknown width type returns offset
            // for both ends.
            float offset = _margins == null ? 0 : _margins.Left + _margins.Right;
            switch( _width.Type )
            {
                case WidthType.Fixed:
                    {
                        FixedWidth width = ( FixedWidth )_width;
                        // A fixed width is both the minimum and the maximum; the margins are still
                        // added on top.
                        min = width.Value;
                        max = min;
                        break;
                    }
                case WidthType.Relative:
                    {
                        RelativeWidth width = ( RelativeWidth )_width;
                        max = composition.Scene.Width - offset;
                        max *= width.Value / 100;
                        // The constraint is applied to both ends. min starts at 0 here, so only
                        // Apply can move it.
                        if( width.Constraint != null )
                        {
                            min = width.Constraint.Apply( min );
                            max = width.Constraint.Apply( max );
                        }
                        break;
                    }
                case WidthType.Max:
                    {
                        // Max width fills the scene. After the margins are added back, max equals
                        // the scene width and min equals the margins alone.
                        max = composition.Scene.Width - offset;
                        break;
                    }
                case WidthType.Auto:
                    {
                        Bounds bounds;
                        Width old;
                        // Each non-empty header, footer and divider is measured with its width
                        // temporarily switched to AutoWidth and then restored, so its bounds come
                        // from its auto width rather than its configured one. The band keeps the
                        // largest min and the largest max seen across these parts and all content
                        // elements.
                        Width cache = AutoWidth.Instance;
                        if( _header.Content.Count > 0 )
                        {
                            old = _header.Width;
                            _header.Width = cache;
                            bounds = _header.GetBounds( composition, graphics );
                            if( min < bounds.Min )
                            {
                                min = bounds.Min;
                            }
                            if( max < bounds.Max )
                            {
                                max = bounds.Max;
                            }
                            _header.Width = old;
                        }
                        if( _footer.Content.Count > 0 )
                        {
                            old = _footer.Width;
                            _footer.Width = cache;
                            bounds = _footer.GetBounds( composition, graphics );
                            if( min < bounds.Min )
                            {
                                min = bounds.Min;
                            }
                            if( max < bounds.Max )
                            {
                                max = bounds.Max;
                            }
                            _footer.Width = old;
                        }
                        if( _divider.Content.Count > 0 )
                        {
                            old = _divider.Width;
                            _divider.Width = cache;
                            bounds = _divider.GetBounds( composition, graphics );
                            if( min < bounds.Min )
                            {
                                min = bounds.Min;
                            }
                            if( max < bounds.Max )
                            {
                                max = bounds.Max;
                            }
                            _divider.Width = old;
                        }
                        // Content elements are measured with their own width settings and are not
                        // switched to auto.
                        foreach( Element element in _content )
                        {
                            bounds = element.GetBounds( composition, graphics );
                            if( min < bounds.Min )
                            {
                                min = bounds.Min;
                            }
                            if( max < bounds.Max )
                            {
                                max = bounds.Max;
                            }
                        }
                        // Only the Auto branch also counts paddings and half of each present left
                        // and right border pen. Example: margins 5 and 5, paddings 2 and 2, and
                        // 1-wide pens on both sides give offset 10 + 4 + 0.5 + 0.5 = 15.
                        if( _paddings != null )
                            offset += _paddings.Left + _paddings.Right;
                        if( BordersResolved.HasLeft && BordersResolved.Left.Pen != null )
                            offset += BordersResolved.Left.Pen.Width / 2f;
                        if( BordersResolved.HasRight && BordersResolved.Right.Pen != null )
                            offset += BordersResolved.Right.Pen.Width / 2f;
                        break;
                    }
            }
            // An auto band with no content and no header, footer or divider returns just offset
            // for both ends.
            return new Bounds( min + offset, max + offset );
        }


        /// <summary>
        /// When true, Layout keeps the band together. If any child breaks while the band is not on
        /// fresh space, every child of the pass is reset and the whole band asks to move to the
        /// next page.
        /// </summary>
        private bool _keepSolid;

        /// <summary>
        /// Resumable layout; _state, _marker and _bodyCounter persist between calls. After
        /// BreakBefore or ContentBreak the caller calls again with new space, and the FreshBreak
        /// state tells that pass it starts fresh. Each pass that places anything adds one box to
        /// composition.Content, holding header, content, divider and footer as they apply. The
        /// method returns Ok once every child is placed.
        /// </summary>
        public override MeasureResult Measure(
            Infragistics.Documents.Report.Projection.Composition composition,
            IGraphics graphics,
            MeasureMode mode )
        {
            // parentX is the band's outer box, content holds the children, and headerX, footerX
            // and dividerX are measured as Fake compositions. Layout and Flush are entered only
            // from Create within the same call, so these locals are set before those states read
            // them.
            Infragistics.Documents.Report.Projection.Composition parentX = null;
            Infragistics.Documents.Report.Projection.Composition content = null;
            Infragistics.Documents.Report.Projection.Composition headerX = null;
            Infragistics.Documents.Report.Projection.Composition footerX = null;
            Infragistics.Documents.Report.Projection.Composition dividerX = null;
            // implicitWidth is the outer box width inside the margins. Example: Relative 50 with
            // scene width 400 and margins 10 and 10 gives (400 - 20) * 0.5 = 190 before any
            // constraint.
            float implicitWidth = 0;
            switch( _width.Type )
            {
                case WidthType.Fixed:
                    {
                        FixedWidth width = ( FixedWidth )_width;
                        implicitWidth = width.Value;
                        break;
                    }
                case WidthType.Relative:
                    {
                        RelativeWidth width = ( RelativeWidth )_width;
                        implicitWidth = composition.Scene.Width;
                        if( _margins != null )
                            implicitWidth -= _margins.Left + _margins.Right;
                        implicitWidth *= width.Value / 100;
                        if( width.Constraint != null )
                        {
                            implicitWidth = width.Constraint.Apply( implicitWidth );
                        }
                        break;
                    }
                case WidthType.Max:
                    {
                        implicitWidth = composition.Scene.Width;
                        if( _margins != null )
                        {
                            implicitWidth -= _margins.Left + _margins.Right;
                        }
                        break;
                    }
                case WidthType.Auto:
                    {
                        // GetBounds includes the margins, so after Bounds.Fit against the scene
                        // width the margins are subtracted again to match the other branches.
                        implicitWidth = GetBounds( composition,
                            graphics ).Fit( composition.Scene.Width );
                        if( _margins != null )
                        {
                            implicitWidth -= _margins.Left + _margins.Right;
                        }
                        break;
                    }
            }
            // Margins wider than the scene, or a negative result from another branch, are clamped
            // to zero width.
            if( implicitWidth < 0 )
            {
                implicitWidth = 0;
            }
            // Starts at 65535f, which is kept when no branch below replaces it, as for an Auto
            // height under MasterFlush.
            float implicitHeight = 65535f;
            switch( _height.Type )
            {
                case HeightType.Fixed:
                    {
                        FixedHeight height = ( FixedHeight )_height;
                        implicitHeight = height.Value;
                        break;
                    }
                case HeightType.Relative:
                    {
                        RelativeHeight height = ( RelativeHeight )_height;
                        // Relative height takes a share of the space still free in the parent
                        // (ResidualHeight), not of the full scene. Example: residual 300, margins
                        // 10 and 10, value 50 gives (300 - 20) * 0.5 = 140.
                        implicitHeight = composition.ResidualHeight;
                        if( _margins != null )
                        {
                            implicitHeight -= _margins.Top + _margins.Bottom;
                        }
                        implicitHeight *= height.Value / 100;
                        if( height.Constraint != null )
                        {
                            implicitHeight = height.Constraint.Apply( implicitHeight );
                        }
                        break;
                    }
                case HeightType.Max:
                    {
                        implicitHeight = composition.ResidualHeight;
                        if( _margins != null )
                        {
                            implicitHeight -= _margins.Top + _margins.Bottom;
                        }
                        break;
                    }
                case HeightType.Auto:
                    {
                        // Under Normal and Flush an auto band is first given all remaining space;
                        // Layout and Flush later trim the box to what was used.
                        if( mode != MeasureMode.MasterFlush )
                        {
                            implicitHeight = composition.ResidualHeight;
                            if( _margins != null )
                            {
                                implicitHeight -= _margins.Top + _margins.Bottom;
                            }
                        }
                        break;
                    }
            }
            // Top and bottom margins taller than the residual space would give a negative height,
            // so the height is clamped to zero.
            if( implicitHeight < 0 )
            {
                implicitHeight = 0;
            }
            // Each state either sets the next state and loops, or returns. Only CheckOffset,
            // Layout and End return, so one call runs from Start or FreshBreak through to a
            // result.
            while( true )
            {
                switch( _state )
                {
                    // Start marks that the band is not on fresh space. Flush with no residual
                    // height ends without adding anything, while MasterFlush always creates a box,
                    // even with no room.
                    case MeasureState.Start:
                        {
                            _freshBreak = false;
                            switch( mode )
                            {
                                case MeasureMode.Normal:
                                    {
                                        _state = MeasureState.CheckOffset;
                                        break;
                                    }
                                case MeasureMode.Flush:
                                    {
                                        if( composition.ResidualHeight > 0 )
                                        {
                                            _state = MeasureState.Create;
                                        }
                                        else
                                        {
                                            _state = MeasureState.End;
                                        }
                                        break;
                                    }
                                case MeasureMode.MasterFlush:
                                    {
                                        _state = MeasureState.Create;
                                        break;
                                    }
                            }
                            break;
                        }
                    // Reached on the call after this band returned a break. _freshBreak lets
                    // Layout force a child that still does not fit, instead of breaking again.
                    case MeasureState.FreshBreak:
                        {
                            _freshBreak = true;
                            switch( mode )
                            {
                                case MeasureMode.Normal:
                                    {
                                        _state = MeasureState.CheckOffset;
                                        break;
                                    }
                                case MeasureMode.Flush:
                                    {
                                        if( composition.ResidualHeight > 0 )
                                        {
                                            _state = MeasureState.Create;
                                        }
                                        else
                                        {
                                            _state = MeasureState.End;
                                        }
                                        break;
                                    }
                                case MeasureMode.MasterFlush:
                                    {
                                        _state = MeasureState.Create;
                                        break;
                                    }
                            }
                            break;
                        }
                    case MeasureState.CheckOffset:
                        {
                            // Requires room for at least the vertical margins, plus the height
                            // when it is not Auto. Example: margins 5 and 5, fixed height 100,
                            // residual 80: offset is 110, so the band breaks before itself and
                            // resumes as FreshBreak.
                            float offset = _margins == null ? 0 :
                                _margins.Top + _margins.Bottom;
                            if( _height.Type != HeightType.Auto )
                            {
                                offset += implicitHeight;
                            }
                            if( composition.ResidualHeight < offset )
                            {
                                _state = MeasureState.FreshBreak;
                                return MeasureResult.BreakBefore;
                            }
                            _state = MeasureState.Create;
                            break;
                        }
                    case MeasureState.Create:
                        {
                            // The outer box takes the resolved borders and the band's margins,
                            // paddings and background, and it starts at the parent scene's origin.
                            parentX = new Infragistics.Documents.Report.Projection.Composition();
                            parentX.Parent = composition;

                            parentX.Left = composition.Scene.Left;
                            parentX.Top = composition.Scene.Top;
                            parentX.Width = implicitWidth;
                            parentX.Height = implicitHeight;
                            parentX.Borders = base.BordersResolved;
                            parentX.Margins = _margins;
                            parentX.Paddings = _paddings;
                            parentX.Background = _background;
                            {
                                // Without a panel, the box is stacked below what the parent
                                // already holds (ActiveHeight) and shifted in by the left and top
                                // margins. With a panel, position and rotation come from the
                                // panel's attached Left, Top and Angle values, each defaulting to
                                // 0, and ActiveHeight is ignored.
                                if( _panel == null )
                                {
                                    if( _margins != null )
                                    {
                                        parentX.Left += _margins.Left;
                                        parentX.Top += composition.ActiveHeight + _margins.Top;
                                    }
                                    else
                                    {
                                        parentX.Top += composition.ActiveHeight;
                                    }
                                }
                                else
                                {
                                    PropertyCollection attaches =
                                        _panel.AttachedProperties[this];
                                    parentX.Left += attaches.GetValue( "Left", 0f );
                                    parentX.Top += attaches.GetValue( "Top", 0f );
                                    parentX.RotationAngle = attaches.GetValue( "Angle", 0f );
                                }
                            }
                            parentX.ResetScene();
                            // Normal mode with Auto height lays children out one by one and may
                            // break; every other combination flushes all remaining children into
                            // this one box. The state is set here, before the footer and divider
                            // checks, because both checks read it.
                            if( mode == MeasureMode.Normal && _height.Type == HeightType.Auto )
                            {
                                _state = MeasureState.Layout;
                            }
                            else
                            {
                                _state = MeasureState.Flush;
                            }
                            // content starts as the whole inner scene of the box; header, footer
                            // and divider heights are taken from it before its scene is reset.
                            content = new Infragistics.Documents.Report.Projection.Composition();
                            content.Parent = parentX;
                            content.Left = parentX.Scene.Left;
                            content.Top = parentX.Scene.Top;
                            content.Width = parentX.Scene.Width;
                            content.Height = parentX.Scene.Height;

                            if( _header.Content.Count > 0 )
                            {
                                // A non-repeating header appears only on the first body, while
                                // _bodyCounter is still 0. It is measured in a Fake composition
                                // with MasterFlush over the full box and then trimmed to the
                                // height it used. Example: box 500 high, header residual 470, so
                                // the header is 30 and content drops to 470.
                                if( _header.Repeat || _bodyCounter == 0 )
                                {
                                    headerX = new Infragistics.Documents.Report.Projection.Composition();
                                    headerX.Parent = parentX;
                                    headerX.Fake = true;
                                    headerX.Left = parentX.Scene.Left;
                                    headerX.Top = parentX.Scene.Top;
                                    headerX.Width = parentX.Scene.Width;
                                    headerX.Height = parentX.Scene.Height;
                                    headerX.ResetScene();
                                    _header.Reset();
                                    _header.Measure( headerX,
                                        graphics,
                                        MeasureMode.MasterFlush );
                                    if( headerX.ResidualHeight > 0 )
                                    {
                                        headerX.Height -= headerX.ResidualHeight;
                                    }
                                    content.Height -= headerX.Height;
                                }
                            }
                            if( _footer.Content.Count > 0 )
                            {
                                // A repeating footer is reserved for every body. A non-repeating
                                // one is reserved here only when flushing, because in Layout it is
                                // measured just before the last child.
                                if( _footer.Repeat || _state == MeasureState.Flush )
                                {
                                    footerX = new Infragistics.Documents.Report.Projection.Composition();
                                    footerX.Parent = parentX;
                                    footerX.Fake = true;
                                    footerX.Left = parentX.Scene.Left;
                                    footerX.Top = parentX.Scene.Top;
                                    footerX.Width = parentX.Scene.Width;
                                    footerX.Height = parentX.Scene.Height;
                                    footerX.ResetScene();
                                    _footer.Reset();
                                    _footer.Measure( footerX,
                                        graphics,
                                        MeasureMode.MasterFlush );
                                    if( footerX.ResidualHeight > 0 )
                                    {
                                        footerX.Height -= footerX.ResidualHeight;
                                    }
                                    content.Height -= footerX.Height;
                                }
                            }
                            // A divider is reserved only in Layout, where a body can end with a
                            // content break, which is the only case in which it is drawn.
                            if( _divider.Content.Count > 0 &&
                                _state == MeasureState.Layout )
                            {
                                dividerX = new Infragistics.Documents.Report.Projection.Composition();
                                dividerX.Parent = parentX;
                                dividerX.Fake = true;
                                dividerX.Left = parentX.Scene.Left;
                                dividerX.Top = parentX.Scene.Top;
                                dividerX.Width = parentX.Scene.Width;
                                dividerX.Height = parentX.Scene.Height;
                                dividerX.ResetScene();
                                _divider.Reset();
                                _divider.Measure( dividerX,
                                    graphics,
                                    MeasureMode.MasterFlush );
                                if( dividerX.ResidualHeight > 0 )
                                {
                                    dividerX.Height -= dividerX.ResidualHeight;
                                }
                                content.Height -= dividerX.Height;
                            }
                            // The scene is reset only after every reservation has been subtracted
                            // from Height.
                            content.ResetScene();
                            break;
                        }
                    case MeasureState.Layout:
                        {
                            // marker walks the children from _marker, the first child not yet
                            // finished, and is saved back to _marker after the pass.
                            bool contentBreak = false;
                            int marker = _marker;
                            int count = _content.Count;
                            if( _keepSolid )
                            {
                                while( !contentBreak && marker < count )
                                {
                                    Element element = _content[marker];
                                    {
                                        // Before the last child, a non-repeating footer is
                                        // measured and its height removed from both content.Height
                                        // and content.Scene.Height, each clamped to 0, so the last
                                        // child leaves room for it. Only the pass that reaches the
                                        // last child does this.
                                        if( marker == count - 1 &&
                                            _footer.Content.Count > 0 &&
                                            _footer.Repeat == false )
                                        {
                                            footerX = new Infragistics.Documents.Report.Projection.Composition();
                                            footerX.Parent = parentX;
                                            footerX.Fake = true;
                                            footerX.Left = parentX.Scene.Left;
                                            footerX.Top = parentX.Scene.Top;
                                            footerX.Width = parentX.Scene.Width;
                                            footerX.Height = parentX.Scene.Height;
                                            footerX.ResetScene();
                                            _footer.Reset();
                                            _footer.Measure( footerX,
                                                graphics,
                                                MeasureMode.MasterFlush );
                                            if( footerX.ResidualHeight > 0 )
                                            {
                                                footerX.Height -= footerX.ResidualHeight;
                                            }
                                            content.Height -= footerX.Height;
                                            content.Scene.Height -= footerX.Height;
                                            if( content.Height < 0 )
                                            {
                                                content.Height = 0;
                                            }
                                            if( content.Scene.Height < 0 )
                                            {
                                                content.Scene.Height = 0;
                                            }
                                        }
                                        // Children are always measured in Normal mode here, so
                                        // each can report that it needs a break.
                                        MeasureResult test = element.Measure(
                                            content,
                                            graphics,
                                            MeasureMode.Normal );
                                        // If a child breaks while the band is not on fresh space,
                                        // every child from _marker through the current one is
                                        // reset and the band asks to move. Nothing has been added
                                        // to the parent yet, so no partial body remains. On fresh
                                        // space, a first child that still breaks before itself
                                        // repeats the request; any other break ends the pass and
                                        // keeps what fitted.
                                        if( test == MeasureResult.BreakBefore ||
                                            test == MeasureResult.ContentBreak )
                                        {
                                            if( _freshBreak == false )
                                            {
                                                for( int i = _marker; i <= marker; i++ )
                                                {
                                                    element = _content[i];
                                                    element.Reset();
                                                }
                                                _state = MeasureState.FreshBreak;
                                                return MeasureResult.BreakBefore;
                                            }
                                            else
                                            {
                                                if( _marker == marker &&
                                                    test == MeasureResult.BreakBefore )
                                                {
                                                    _state = MeasureState.FreshBreak;
                                                    return MeasureResult.BreakBefore;
                                                }
                                                contentBreak = true;
                                            }
                                            break;
                                        }
                                        // Ok and PageBreak both advance to the next child without
                                        // ending the pass. A child that broke keeps its index and
                                        // resumes on the next call.
                                        if( test == MeasureResult.Ok ||
                                            test == MeasureResult.PageBreak )
                                        {
                                            marker++;
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // freshPage is true only for the first child of a pass that began
                                // on fresh space, and it is cleared once a child returns Ok.
                                bool freshPage = _freshBreak;
                                {
                                    while( !contentBreak && marker < count )

                                    {
                                        Element element = _content[marker];
                                        {
                                            if( marker == count - 1 &&
                                                _footer.Content.Count > 0 &&
                                                _footer.Repeat == false )
                                            {
                                                footerX = new Infragistics.Documents.Report.Projection.Composition();
                                                footerX.Parent = parentX;
                                                footerX.Fake = true;
                                                footerX.Left = parentX.Scene.Left;
                                                footerX.Top = parentX.Scene.Top;
                                                footerX.Width = parentX.Scene.Width;
                                                footerX.Height = parentX.Scene.Height;
                                                footerX.ResetScene();
                                                _footer.Reset();
                                                _footer.Measure( footerX,
                                                    graphics,
                                                    MeasureMode.MasterFlush );
                                                if( footerX.ResidualHeight > 0 )
                                                {
                                                    footerX.Height -= footerX.ResidualHeight;
                                                }
                                                content.Height -= footerX.Height;
                                                content.Scene.Height -= footerX.Height;
                                                if( content.Height < 0 )
                                                {
                                                    content.Height = 0;
                                                }
                                                if( content.Scene.Height < 0 )
                                                {
                                                    content.Scene.Height = 0;
                                                }
                                            }
                                            MeasureResult test = element.Measure(
                                                content,
                                                graphics,
                                                MeasureMode.Normal );
                                            if( test != MeasureResult.Ok )
                                            {
                                                // The first child on fresh space still asks to break
                                                // before itself, so it is measured again in Flush
                                                // mode and placed here instead. The pass then ends
                                                // with a content break if more children remain.
                                                if( freshPage == true &&
                                                    test == MeasureResult.BreakBefore )
                                                {
                                                    element.Measure( content,
                                                        graphics,
                                                        MeasureMode.Flush );
                                                    marker++;
                                                    if( marker < count )
                                                    {
                                                        contentBreak = true;
                                                    }
                                                }
                                                else
                                                {
                                                    // When the first child of the pass breaks before
                                                    // itself on non-fresh space, none of the band has
                                                    // been placed, so the whole band asks to move. A
                                                    // PageBreak result counts its child as done. Any
                                                    // other result ends the pass, and a ContentBreak
                                                    // child keeps its index to continue later.
                                                    if( _marker == marker &&
                                                        test == MeasureResult.BreakBefore )
                                                    {
                                                        _state = MeasureState.FreshBreak;
                                                        return MeasureResult.BreakBefore;
                                                    }
                                                    if( test == MeasureResult.PageBreak )
                                                    {
                                                        marker++;
                                                    }
                                                    contentBreak = true;
                                                }
                                                break;
                                            }
                                            marker++;
                                            freshPage = false;
                                        }
                                    }
                                }
                            }
                            // A pass that placed nothing adds no box, leaves _bodyCounter
                            // unchanged and does not advance the parent's ActiveHeight, but it
                            // still saves marker and may return ContentBreak.
                            bool empty = content.Content.Count == 0;
                            if( !empty )
                            {
                                composition.Content.Add( parentX );
                                // _bodyCounter counts the bodies emitted since Reset; the header
                                // check in Create reads it.
                                _bodyCounter++;
                                // The parts are stacked top to bottom by adding each height to
                                // parentX.ActiveHeight: header, content, inner divider, footer,
                                // outer divider.
                                if( headerX != null )
                                {
                                    parentX.Content.Add( headerX );
                                    headerX.Parent = parentX;
                                    headerX.Top = parentX.Scene.Top +
                                        parentX.ActiveHeight;
                                    parentX.ActiveHeight += headerX.Height;
                                }
                                parentX.Content.Add( content );
                                content.Parent = parentX;
                                // Without Stretch, content shrinks to what its children used. With
                                // Stretch it keeps its reserved height, and when the pass finished
                                // without a break, the unused divider reservation is given back to
                                // content.
                                if( _stretch == false )
                                {
                                    if( content.ResidualHeight > 0 )
                                    {
                                        content.Height -= content.ResidualHeight;
                                    }
                                }
                                else
                                {
                                    if( dividerX != null )
                                    {
                                        if( contentBreak == false )
                                        {
                                            content.Height += dividerX.Height;
                                        }
                                    }
                                }
                                content.Top = parentX.Scene.Top + parentX.ActiveHeight;
                                parentX.ActiveHeight += content.Height;
                                content.ResetScene();
                                // The content is aligned only after its Top and scene are final,
                                // using the resolved alignment with vertical layout.
                                Infragistics.Documents.Report.Projection.Composition.AlignHorizontal( content,
                                    AlignmentResolved,
                                    Layout.Vertical );
                                Infragistics.Documents.Report.Projection.Composition.AlignVertical( content,
                                    AlignmentResolved,
                                    Layout.Vertical );
                                // The divider is drawn only after a body that ends with a content
                                // break. Inner places it above the footer; otherwise it goes below
                                // the footer.
                                if( _divider.Inner && dividerX != null && contentBreak == true )
                                {
                                    parentX.Content.Add( dividerX );
                                    dividerX.Parent = parentX;
                                    dividerX.Top = parentX.Scene.Top +
                                        parentX.ActiveHeight;
                                    parentX.ActiveHeight += dividerX.Height;
                                }
                                if( footerX != null )
                                {
                                    // A repeating footer follows every body, and a non-repeating
                                    // one follows only the body that finished the children.
                                    // footerX is built before the last child is measured, so a
                                    // pass that reaches that child but then breaks still omits the
                                    // footer.
                                    if( _footer.Repeat || contentBreak == false )
                                    {
                                        parentX.Content.Add( footerX );
                                        footerX.Parent = parentX;
                                        footerX.Top = parentX.Scene.Top +
                                            parentX.ActiveHeight;
                                        parentX.ActiveHeight += footerX.Height;
                                    }
                                }
                                if( _divider.Inner == false && dividerX != null && contentBreak == true )
                                {
                                    parentX.Content.Add( dividerX );
                                    dividerX.Parent = parentX;
                                    dividerX.Top = parentX.Scene.Top +
                                        parentX.ActiveHeight;
                                    parentX.ActiveHeight += dividerX.Height;
                                }
                                // The outer box shrinks to what was stacked in it.
                                if( parentX.ResidualHeight > 0 )
                                {
                                    parentX.Height -= parentX.ResidualHeight;
                                }
                                {
                                    // Only bands without a panel advance the parent's
                                    // ActiveHeight, by the box height plus the vertical margins;
                                    // panel-placed bands leave it unchanged.
                                    if( _panel == null )
                                    {
                                        composition.ActiveHeight += parentX.Height;
                                        if( _margins != null )
                                        {
                                            composition.ActiveHeight += _margins.Top + _margins.Bottom;
                                        }
                                    }
                                }
                            }
                            // The next pass starts from marker. After a content break the state
                            // becomes FreshBreak, so the following call treats its space as fresh.
                            _marker = marker;
                            if( contentBreak )
                            {
                                _state = MeasureState.FreshBreak;
                                return MeasureResult.ContentBreak;
                            }
                            _state = MeasureState.End;
                            break;
                        }
                    // Puts every remaining child into this one body with MasterFlush and no break
                    // checks. The box is added to the parent even when nothing fits.
                    case MeasureState.Flush:
                        {
                            int count = _content.Count;
                            for( int i = _marker; i < count; i++ )
                            {
                                Element element = ( Element )_content[i];
                                element.Measure( content,
                                    graphics,
                                    MeasureMode.MasterFlush );
                            }
                            composition.Content.Add( parentX );
                            _bodyCounter++;
                            if( headerX != null )
                            {
                                parentX.Content.Add( headerX );
                                headerX.Parent = parentX;
                                headerX.Top = parentX.Scene.Top + parentX.ActiveHeight;
                                parentX.ActiveHeight += headerX.Height;
                            }
                            // Auto height trims content to what it used. Fixed, Relative and Max
                            // heights let content take parentX.ResidualHeight left after the
                            // header, minus the footer height.
                            if( _height.Type == HeightType.Auto )
                            {
                                if( content.ResidualHeight > 0 )
                                {
                                    content.Height -= content.ResidualHeight;
                                }
                            }
                            else
                            {
                                if( footerX != null )
                                {
                                    content.Height = parentX.ResidualHeight - footerX.Height;
                                }
                                else
                                {
                                    content.Height = parentX.ResidualHeight;
                                }
                            }
                            // Content with no positive height is not added, but the footer still
                            // is.
                            if( content.Height > 0 )
                            {
                                parentX.Content.Add( content );
                                content.Parent = parentX;
                                content.Top = parentX.Scene.Top + parentX.ActiveHeight;
                                parentX.ActiveHeight += content.Height;
                                content.ResetScene();
                                Infragistics.Documents.Report.Projection.Composition.AlignHorizontal( content,
                                    AlignmentResolved,
                                    Layout.Vertical );
                                Infragistics.Documents.Report.Projection.Composition.AlignVertical( content,
                                    AlignmentResolved,
                                    Layout.Vertical );
                            }
                            if( footerX != null )
                            {
                                parentX.Content.Add( footerX );
                                footerX.Parent = parentX;
                                footerX.Top = parentX.Scene.Top + parentX.ActiveHeight;
                                parentX.ActiveHeight += footerX.Height;
                            }
                            if( _height.Type == HeightType.Auto )
                            {
                                if( parentX.ResidualHeight > 0 )
                                {
                                    parentX.Height -= parentX.ResidualHeight;
                                }
                            }
                            if( _panel == null )
                            {
                                composition.ActiveHeight += parentX.Height;
                                if( _margins != null )
                                {
                                    composition.ActiveHeight += _margins.Top +
                                        _margins.Bottom;
                                }
                            }
                            // _marker moves past the last child, so any later Layout or Flush pass
                            // finds nothing left to place.
                            _marker = count;
                            _state = MeasureState.End;
                            break;
                        }
                    // Returns Ok on this call and on every later call while _state stays End.
                    case MeasureState.End:
                        {
                            return MeasureResult.Ok;
                        }
                }
            }
        }

        /// <summary>
        /// Visits the band first, then header, footer and divider, then each child in order, and
        /// closes with Exit, so the visitor sees all parts between the band's Process and Exit
        /// calls.
        /// </summary>
        public override void Process( Visitor visitor )
        {
            visitor.Process( this );
            _header.Process( visitor );
            _footer.Process( visitor );
            _divider.Process( visitor );
            foreach( Element element in _content )
            {
                element.Process( visitor );
            }
            visitor.Exit( this );
        }


        /// <summary>
        /// Clears progress so Measure starts again from the first child and shows a non-repeating
        /// header again. Header, footer and divider are not reset here; Create resets them before
        /// each measurement.
        /// </summary>
        public override void Reset()
        {
            foreach( Element element in _content )
            {
                element.Reset();
            }

            _bodyCounter = 0;
            _marker = 0;
            base.Reset();
        }


        public IBandDivider Divider
        {
            get
            {
                return _divider;
            }
        }

        public IBandFooter Footer
        {
            get
            {
                return _footer;
            }
        }

        public IBandHeader Header
        {
            get
            {
                return _header;
            }
        }

        /// <summary>
        /// Read in Layout to choose between keeping the children together and letting them split
        /// across pages.
        /// </summary>
        public bool KeepSolid
        {
            get
            {
                return _keepSolid;
            }
            set
            {
                _keepSolid = value;
            }
        }


        public override ElementType Type
        {
            get
            {
                return ElementType.Band;
            }
        }

        /// <summary>
        /// Number of bodies emitted since Reset; 0 means the next body is the first and gets a
        /// non-repeating header.
        /// </summary>
        private int _bodyCounter;

        private BandHeader _header;

        private BandFooter _footer;

        private BandDivider _divider;

        /// <summary>
        /// Index of the first child not yet fully placed. It is changed only by Layout, Flush and
        /// Reset.
        /// </summary>
        private int _marker;

        /// <summary>
        /// Typed as object and null until InitializeParent is called.
        /// </summary>
        public object Parent
        {
            get
            {
                return parent;
            }
        }

        private object parent;
        /// <summary>
        /// A null argument throws, so this method can replace the parent but never clear it.
        /// </summary>
        public void InitializeParent( object parent )
        {
            if( parent == null )
            {
                throw new ArgumentNullException( "parent" );
            }
            this.parent = parent;
        }


        /// <summary>
        /// Children in the order they were added, which is also their layout and visit order.
        /// </summary>
        private ElementCollection _content;

        /// <summary>
        /// Read only in Layout. When true, the content area keeps its full reserved height instead
        /// of shrinking to fit.
        /// </summary>
        private bool _stretch;

        public bool Stretch
        {
            get
            {
                return _stretch;
            }
            set
            {
                _stretch = value;
            }
        }

        #endregion
    }
}
