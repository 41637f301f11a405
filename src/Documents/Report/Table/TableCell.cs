/*
 * A table cell element holds a list of child elements, created and appended through its Add
 * methods, and lays them out inside a single child composition. GetBounds reports the cell's
 * minimum and maximum width from its Width setting and margins; for automatic width it also uses
 * its children, padding and borders. Measure then builds a composition as wide as ActiveWidth,
 * which is set from outside, and fills it. Measure is a resumable state machine: after a break it
 * returns to the caller, and the next call continues from the first element not yet laid out,
 * until Reset clears that progress.
 */
using System;
using System.Collections.Generic;
using Infragistics.Documents.Graphics;
using Infragistics.Documents.Report.Band;
using Infragistics.Documents.Report.Flow;
using Infragistics.Documents.Report.Grid;
using Infragistics.Documents.Report.Index;
using Infragistics.Documents.Report.List;
using Infragistics.Documents.Report.Projection;
using Infragistics.Documents.Report.QuickList;
using Infragistics.Documents.Report.QuickTable;
using Infragistics.Documents.Report.QuickText;
using Infragistics.Documents.Report.Text;
using Infragistics.Documents.Report.TOC;
using Infragistics.Documents.Report.Tree;

namespace Infragistics.Documents.Report.Table
{
    internal class TableCell : Element, ITableCell
    {
        // static
        private static HorizontalMargins DefaultMargins = new HorizontalMargins();
        /// <summary>
        /// These three shared defaults are returned by the Resolved getters when the cell has no
        /// value of its own, so reading them creates no per-cell object; a change made through one
        /// would reach every cell that relies on it.
        /// </summary>
        private static Borders DefaultBorders = new Borders();
        private static ContentAlignment DefaultAlignment = new ContentAlignment();

        // instance
        private TableRow _row;

        /// <summary>
        /// Alignment, background, borders, margins and paddings stay null until they are set or
        /// their public getter creates an empty instance; layout reads borders and margins through
        /// the Resolved getters and passes null paddings and background on unchanged.
        /// </summary>
        private ContentAlignment _alignment;
        private Width _width;
        private Height _height;
        private Borders _borders;
        private HorizontalMargins _margins;
        private Paddings _paddings;
        private Background _background;

        /// <summary>
        /// Child elements in insertion order; Measure lays them out by index.
        /// </summary>
        private ElementCollection _content;

        /// <summary>
        /// The width given to the content composition in Measure; it is only set through
        /// ActiveWidth and returns to 0 on Reset.
        /// </summary>
        private float _activeWidth;
        /// <summary>
        /// Index of the first child not yet fully laid out, so Measure resumes there after a break;
        /// Reset sets it back to 0.
        /// </summary>
        private int _marker;

        /// <summary>
        /// Set only by InitializeParent, so Parent stays null until that is called, separately from
        /// the TableRow passed to the constructor.
        /// </summary>
        private ITableRow parent;

        /// <summary>
        /// The cell is bound to the row it is created for; width defaults to the maximum available
        /// and height to automatic.
        /// </summary>
        public TableCell(Report report, TableRow row)
            : base(report)
        {
            _row = row;

            _content = new ElementCollection();
            _width = MaxWidth.Instance;
            _height = AutoHeight.Instance;
        }

        public float ActiveWidth
        {
            get
            {
                return _activeWidth;
            }
            set
            {
                _activeWidth = value;
            }
        }

        public ContentAlignment Alignment
        {
            get
            {
                if (_alignment == null)
                {
                    _alignment = new ContentAlignment();
                }

                return _alignment;
            }
            // As with Background, Paddings and Margins, null is accepted here; the public getter
            // then creates a new empty instance, while AlignmentResolved returns the shared
            // default.
            set
            {
                _alignment = value;
            }
        }

        internal ContentAlignment AlignmentResolved
        {
            get
            {
                if (_alignment == null)
                {
                    return DefaultAlignment;
                }

                return _alignment;
            }
        }

        public Background Background
        {
            get
            {
                if (_background == null)
                {
                    _background = new Background();
                }

                return _background;
            }
            set
            {
                _background = value;
            }
        }

        public Borders Borders
        {
            get
            {
                if (_borders == null)
                {
                    _borders = new Borders();
                }

                return _borders;
            }

            // Unlike the alignment, background, padding and margin setters, this one rejects null.
            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException();
                }

                _borders = value;
            }
        }

        internal Borders BordersResolved
        {
            get
            {
                if (_borders == null)
                {
                    return DefaultBorders;
                }

                return _borders;
            }
        }

        public Height Height
        {
            get
            {
                return _height;
            }

            // Height and Width always hold a value, so Measure and GetBounds can switch on their
            // type without a null check.
            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException();
                }

                _height = value;
            }
        }

        public Paddings Paddings
        {
            get
            {
                if (_paddings == null)
                {
                    _paddings = new Paddings();
                }

                return _paddings;
            }
            set
            {
                _paddings = value;
            }
        }

        public ITableRow Parent
        {
            get
            {
                return this.parent;
            }
        }

        public TableRow Row
        {
            get
            {
                return _row;
            }
        }

        public HorizontalMargins Margins
        {
            get
            {
                if (_margins == null)
                {
                    _margins = new HorizontalMargins();
                }

                return _margins;
            }

            set
            {
                _margins = value;
            }
        }

        internal HorizontalMargins MarginsResolved
        {
            get
            {
                if (_margins == null)
                {
                    return DefaultMargins;
                }

                return _margins;
            }
        }

        public Width Width
        {
            get
            {
                return _width;
            }

            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException();
                }

                _width = value;
            }
        }

        /// <summary>
        /// Each Add method creates its element for this cell's report, appends it to the content in
        /// call order and returns it; most also make this cell the element's parent.
        /// </summary>
        public IBand AddBand()
        {
            Band.Band band = new Band.Band(_report);

            _content.Add(band);

            band.InitializeParent(this); // set parent

            return band;
        }

        public ICanvas AddCanvas()
        {
            Canvas canvas = new Canvas(_report);

            _content.Add(canvas);

            canvas.InitializeParent(this); // set parent

            return canvas;
        }

        public IChain AddChain()
        {
            Chain chain = new Chain(_report);

            _content.Add(chain);

            chain.InitializeParent(this); // set parent

            return chain;
        }

        /// <summary>
        /// The container must be the library's own Container type, because the cast fails for any
        /// other implementation; the condition is recorded both in that container's conditions and
        /// in this cell's content, and no parent is set on it.
        /// </summary>
        public ICondition AddCondition(IContainer container, bool fit)
        {
            if (container == null)
            {
                throw new ArgumentNullException("container");
            }

            Container con = (Container)container;

            Condition condition = new Condition(_report, con, fit);

            con.Conditions.Add(condition);

            _content.Add(condition);

            return condition;
        }

        public IContainer AddContainer(string name)
        {
            if (name == null)
            {
                throw new ArgumentNullException("name");
            }

            Container container = new Container(_report, name);

            _content.Add(container);

            container.InitializeParent(this); // set parent

            return container;
        }

        /// <summary>
        /// Like the page break, gap, metafile, rule and stretcher, the dummy element is appended
        /// without being given this cell as its parent.
        /// </summary>
        public void AddDummy()
        {
            _content.Add(new Dummy(_report));
        }

        public IFlow AddFlow()
        {
            Flow.Flow flow = new Flow.Flow(_report);

            _content.Add(flow);

            flow.InitializeParent(this); // set parent

            return flow;
        }

        public IGap AddGap()
        {
            Gap gap = new Gap(_report);

            _content.Add(gap);

            return gap;
        }

        public IGrid AddGrid()
        {
            Grid.Grid grid = new Grid.Grid(_report);

            _content.Add(grid);

            grid.InitializeParent(this); // set parent

            return grid;
        }

        public IGroup AddGroup()
        {
            Group group = new Group(_report);

            _content.Add(group);

            group.InitializeParent(this); // set parent

            return group;
        }

        public IImage AddImage(Infragistics.Documents.Graphics.Image image)
        {
            if (image == null)
            {
                throw new ArgumentNullException("image");
            }

            Image images = new Image(_report, image);

            _content.Add(images);

            images.InitializeParent(this); // set parent

            return images;
        }

        /// <summary>
        /// A new index is returned on every call, but it is placed in this cell and registered on
        /// the report only when the report has none yet; otherwise the returned object belongs to
        /// no content list.
        /// </summary>
        public IIndex AddIndex()
        {
            Index.Index index = new Index.Index(_report);

            if (_report.Index == null)
            {
                _content.Add(index);

                _report.Index = index; // report index
            }

            return index;
        }

        public IList AddList()
        {
            List.List list = new List.List(_report);

            _content.Add(list);

            list.InitializeParent(this); // set parent

            return list;
        }

        public IMetafile AddMetafile(Infragistics.Documents.Graphics.Metafile metafile)
        {
            if (metafile == null)
            {
                throw new ArgumentNullException("metafile");
            }

            Metafile meta = new Metafile(_report, metafile);

            _content.Add(meta);

            return meta;
        }

        public void AddPageBreak()
        {
            _content.Add(new PageBreak(_report));
        }

        public IQuickImage AddQuickImage(Infragistics.Documents.Graphics.Image image)
        {
            if (image == null)
            {
                throw new ArgumentNullException("image");
            }

            QuickImage qi = new QuickImage(_report, image);

            _content.Add(qi);

            qi.InitializeParent(this); // set parent

            return qi;
        }

        public IQuickList AddQuickList()
        {
            QuickList.QuickList quickList = new QuickList.QuickList(_report);

            _content.Add(quickList);

            quickList.InitializeParent(this); // set parent

            return quickList;
        }

        public IQuickTable AddQuickTable()
        {
            QuickTable.QuickTable quickTable = new QuickTable.QuickTable(_report);

            _content.Add(quickTable);

            quickTable.InitializeParent(this); // set parent

            return quickTable;
        }

        public IQuickText AddQuickText(string text)
        {
            if (text == null)
            {
                throw new ArgumentNullException("text");
            }

            QuickText.QuickText quickText = new QuickText.QuickText(_report, text);

            _content.Add(quickText);

            quickText.InitializeParent(this); // set parent

            return quickText;
        }

        public IRotator AddRotator()
        {
            Rotator rotator = new Rotator(_report);

            _content.Add(rotator);

            rotator.InitializeParent(this); // set parent

            return rotator;
        }

        public IRule AddRule()
        {
            Rule rule = new Rule(_report);

            _content.Add(rule);

            return rule;
        }

        public ISite AddSite()
        {
            Site site = new Site(_report);

            _content.Add(site);

            site.InitializeParent(this); // set parent

            return site;
        }

        public IStretcher AddStretcher()
        {
            Stretcher stretcher = new Stretcher(_report);

            _content.Add(stretcher);

            return stretcher;
        }

        public ITable AddTable()
        {
            Table table = new Table(_report);

            _content.Add(table);

            table.InitializeParent(this);

            return table;
        }

        public IText AddText()
        {
            Text.Text text = new Text.Text(_report);

            _content.Add(text);

            text.InitializeParent(this);

            return text;
        }

        /// <summary>
        /// The same rule as in AddIndex applies to the report's single TOC.
        /// </summary>
        public ITOC AddTOC()
        {
            TOC.TOC toc = new TOC.TOC(_report);

            if (_report.TOC == null)
            {
                _content.Add(toc);

                _report.TOC = toc; // report TOC
            }

            return toc;
        }

        public ITree AddTree()
        {
            Tree.Tree tree = new Tree.Tree(_report);

            _content.Add(tree);

            tree.InitializeParent(this);

            return tree;
        }

        /// <summary>
        /// The parent must not be null.
        /// </summary>
        public void InitializeParent(ITableRow parent)
        {
            if (parent == null)
            {
                throw new ArgumentNullException("parent");
            }

            this.parent = parent;
        }

        /// <summary>
        /// Returns the cell's minimum and maximum widths with the horizontal margins added on top,
        /// whatever the width type.
        /// </summary>
        public override Bounds GetBounds(Composition composition, IGraphics graphics)
        {
            float min = 0, max = 0;

            float hMargin = MarginsResolved.Left + MarginsResolved.Right;

            switch (_width.Type)
            {
                // A fixed width sets both bounds; a value of 100 with margins of 5 and 5 gives
                // (110, 110).
                case WidthType.Fixed:
                    {
                        min = ((FixedWidth)_width).Value;
                        max = min;

                        break;
                    }
                case WidthType.Relative:
                    {
                        RelativeWidth width = (RelativeWidth)_width;

                        // Example: a 500-wide scene, margins of 10 and 10 and a value of 50 give a
                        // maximum of (500 - 20) * 0.5 = 240 and bounds of (20, 260); the minimum
                        // stays 0 before the constraint.
                        max = composition.Scene.Width - hMargin;
                        max *= width.Value / 100f;

                        if (width.Constraint != null)
                        {
                            // The constraint is applied to both bounds, so it can raise the
                            // minimum above zero.
                            min = width.Constraint.Apply(min);
                            max = width.Constraint.Apply(max);
                        }

                        break;
                    }
                case WidthType.Max:
                    {
                        // The maximum takes all the width the margins leave and the minimum stays
                        // 0, so the returned maximum equals the scene width.
                        max = composition.Scene.Width - hMargin;

                        break;
                    }
                case WidthType.Auto:
                    {
                        // The content bounds are the widest minimum and the widest maximum among
                        // the children; an empty cell gives 0 and 0.
                        foreach (Element element in _content)
                        {
                            Bounds bounds = element.GetBounds(composition, graphics);

                            if (min < bounds.Min)
                            {
                                min = bounds.Min;
                            }

                            if (max < bounds.Max)
                            {
                                max = bounds.Max;
                            }
                        }

                        // Only for automatic width are paddings and half of each present border
                        // pen added, on top of the margins; e.g. margins of 20 in all, paddings of
                        // 4 and 4, and 1-wide pens on both sides make hMargin 29.
                        if (_paddings != null)
                        {
                            hMargin = hMargin + _paddings.Left + _paddings.Right;
                        }

                        if (BordersResolved.HasLeft && BordersResolved.Left.Pen != null)
                        {
                            hMargin = hMargin + BordersResolved.Left.Pen.Width / 2f;
                        }

                        if (BordersResolved.HasRight && BordersResolved.Right.Pen != null)
                        {
                            hMargin = hMargin + BordersResolved.Right.Pen.Width / 2f;
                        }

                        break;
                    }
            }

            return new Bounds(min + hMargin, max + hMargin);
        }

        /// <summary>
        /// Lays the content into a new composition added to the given one, returning Ok when done,
        /// BreakBefore when the cell should start in the next area, or ContentBreak when part of
        /// the content has to continue there.
        /// </summary>
        public override MeasureResult Measure(Composition composition, IGraphics graphics, MeasureMode mode)
        {
            Composition content = null;

            // Locals.
            float elementHeight = 0;

            // Check height.
            switch (_height.Type)
            {
                case HeightType.Fixed:
                    {
                        elementHeight = ((FixedHeight)_height).Value;

                        break;
                    }
                case HeightType.Relative:
                    {
                        RelativeHeight height = (RelativeHeight)_height;

                        // A relative height is a percentage of the scene height, e.g. 25 of a
                        // 300-high scene is 75, before the constraint applies.
                        elementHeight = composition.Scene.Height * height.Value / 100f;

                        if (height.Constraint != null)
                        {
                            elementHeight = height.Constraint.Apply(elementHeight);
                        }

                        break;
                    }
                case HeightType.Max:
                case HeightType.Auto:
                    {
                        // Max and Auto heights start from all the remaining scene height; an
                        // automatic height is trimmed after layout.
                        elementHeight = composition.Scene.Height;

                        break;
                    }
            }

            // Fix height.
            if (elementHeight < 0)
            {
                // A negative result is clamped to zero.
                elementHeight = 0;
            }

            // Measure content.
            while (true)
            {
                // _state and _freshBreak persist between calls, which lets a cell that is split
                // over several areas resume where it stopped.
                switch (_state)
                {
                    case MeasureState.Start:
                        {
                            // A first call does not follow a break; Normal mode checks the space
                            // first, while both flush modes go straight to placing all content.
                            _freshBreak = false;

                            switch (mode)
                            {
                                case MeasureMode.Normal:
                                    {
                                        _state = MeasureState.CheckOffset;

                                        break;
                                    }
                                case MeasureMode.Flush:
                                case MeasureMode.MasterFlush:
                                    {
                                        _state = MeasureState.Create;

                                        break;
                                    }
                            }

                            break;
                        }
                    case MeasureState.FreshBreak:
                        {
                            // Marks that this call starts in a new area after the cell broke,
                            // which changes how Layout handles a child that does not fit.
                            _freshBreak = true;

                            switch (mode)
                            {
                                case MeasureMode.Normal:
                                    {
                                        _state = MeasureState.CheckOffset;

                                        break;
                                    }
                                case MeasureMode.Flush:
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
                            float offset = 0;

                            // An automatic height needs no room in advance, so only fixed,
                            // relative and max heights can cause a break here; a max height equals
                            // the scene height and always fits.
                            if (_height.Type != HeightType.Auto)
                            {
                                offset = offset + elementHeight;
                            }

                            if (composition.Scene.Height < offset)
                            {
                                // Nothing is added to the composition, and the next call begins
                                // from the FreshBreak state.
                                _state = MeasureState.FreshBreak;

                                return MeasureResult.BreakBefore;
                            }

                            _state = MeasureState.Create;

                            break;
                        }
                    case MeasureState.Create:
                        {
                            content = new Composition();
                            content.Parent = composition;
                            content.Left = composition.Scene.Left + MarginsResolved.Left;
                            content.Top = composition.Scene.Top;
                            content.Width = _activeWidth;
                            content.Height = elementHeight;
                            content.Borders = BordersResolved;

                            // Margins are set on the composition only when at least one side is
                            // positive.
                            if (MarginsResolved.Left > 0 || MarginsResolved.Right > 0)
                            {
                                content.Margins = new Margins(MarginsResolved.Left, MarginsResolved.Right, 0, 0);
                            }

                            content.Paddings = _paddings;
                            content.Background = _background;

                            content.ResetScene();

                            // Only an automatic height in Normal mode lays out content with
                            // breaks; fixed, relative and max heights, and both flush modes, place
                            // all remaining content at once.
                            if (mode == MeasureMode.Normal && _height.Type == HeightType.Auto)
                            {
                                _state = MeasureState.Layout;
                            }
                            else
                            {
                                _state = MeasureState.Flush;
                            }

                            break;
                        }
                    case MeasureState.Layout:
                        {
                            bool abort = false;

                            // Layout starts at _marker, so a continued cell does not repeat
                            // children that were already placed.
                            int i = _marker, count = _content.Count;

                            bool freshBreak = _freshBreak;

                            while (!abort && i < count)
                            {
                                Element element = _content[i];

                                MeasureResult result = element.Measure(content, graphics, MeasureMode.Normal);

                                if (result != MeasureResult.Ok)
                                {
                                    // In a fresh area, a child that still does not fit at the
                                    // start is forced in with Flush and stepped past, since
                                    // breaking again would give it no more room; the cell then
                                    // breaks if more children remain.
                                    if (freshBreak && result == MeasureResult.BreakBefore)
                                    {
                                        element.Measure(content, graphics, MeasureMode.Flush);

                                        i++;

                                        if (i < count)
                                        {
                                            abort = true;
                                        }

                                        continue;
                                    }

                                    // When the first child to place does not fit and this is not a
                                    // fresh area, the cell places nothing and asks to start in the
                                    // next area; the new content composition is dropped.
                                    if (_marker == i && result == MeasureResult.BreakBefore)
                                    {
                                        _state = MeasureState.FreshBreak;

                                        return MeasureResult.BreakBefore;
                                    }

                                    // A page-break result is stepped over, so the next call starts
                                    // after that child; any other non-Ok result leaves the marker
                                    // on the child so it is measured again.
                                    if (result == MeasureResult.PageBreak)
                                    {
                                        i++;
                                    }

                                    abort = true;
                                }
                                else
                                {
                                    i++;

                                    freshBreak = false;
                                }
                            }

                            // The composition is added even when layout stopped early, holding the
                            // children placed so far.
                            composition.Content.Add(content);

                            // The automatic height shrinks the composition by the space its
                            // children left unused.
                            if (content.ResidualHeight > 0)
                            {
                                content.Height = content.Height - content.ResidualHeight;
                            }

                            // An empty composition is flagged rather than removed.
                            if (content.Content.Count == 0)
                            {
                                content.Empty = true;
                            }

                            _marker = i;

                            if (abort)
                            {
                                _state = MeasureState.FreshBreak;

                                // The next call resumes at _marker in the FreshBreak state.
                                return MeasureResult.ContentBreak;
                            }

                            _state = MeasureState.End;

                            break;
                        }
                    case MeasureState.Flush:
                        {
                            // Every remaining child is measured in MasterFlush mode and its result
                            // is ignored, so this state never breaks.
                            int i = _marker, count = _content.Count;

                            while (i < count)
                            {
                                Element element = _content[i];

                                element.Measure(content, graphics, MeasureMode.MasterFlush);

                                i++;
                            }

                            composition.Content.Add(content);

                            // Only an automatic height shrinks to the used space; other heights
                            // keep the size computed above.
                            if (_height.Type == HeightType.Auto)
                            {
                                if (content.ResidualHeight > 0)
                                {
                                    content.Height = content.Height - content.ResidualHeight;
                                }
                            }

                            if (content.Content.Count == 0)
                            {
                                content.Empty = true;
                            }

                            _marker = i;

                            _state = MeasureState.End;

                            break;
                        }
                    case MeasureState.End:
                        {
                            // While the state stays End, further calls return Ok at once and add
                            // no composition.
                            return MeasureResult.Ok;
                        }
                }
            }
        }

        public override void Process(Visitor visitor)
        {
            // The visitor sees the cell before its children and is told of the exit after them.
            visitor.Process(this);

            foreach (Element element in _content)
            {
                element.Process(visitor);
            }

            visitor.Exit(this);
        }

        /// <summary>
        /// Children are reset before the cell's own progress is cleared, so a new measuring pass
        /// starts from the first child.
        /// </summary>
        public override void Reset()
        {
            foreach (Element element in _content)
            {
                element.Reset();
            }

            _activeWidth = 0;
            _marker = 0;

            base.Reset();
        }

        public override ElementType Type
        {
            get
            {
                return ElementType.TableCell;
            }
        }
    }
}
