/*
 * Implements a container block that holds an ordered list of child elements, creates them through
 * its Add methods, and lays them out either stacked vertically or side by side in a row. GetBounds
 * reports the minimum and maximum width the group can take, and Measure is a resumable state
 * machine that places children into a new Composition inside the parent one. Measure returns
 * BreakBefore or ContentBreak when content must continue in a later area and Ok when the group is
 * done. The _marker field records the first child not yet placed in vertical layout, so repeated
 * Measure calls continue where the last stopped; Reset clears it and resets every child.
 */
using System;
using System.Collections.Generic;
using Infragistics.Documents.Report.Projection;

namespace Infragistics.Documents.Report
{
    #region Class: Group

    internal class Group : DecoratedBlock, IGroup
    {
        #region Declarations

        /// <summary>
        /// Vertical by default (set in the constructor); decides whether GetBounds and Measure
        /// stack children or place them in a row.
        /// </summary>
        protected Layout _layout;

        /// <summary>
        /// Null until the Alignment getter first runs; AlignmentResolved reads it without creating
        /// one.
        /// </summary>
        protected ContentAlignment _alignment;

        /// <summary>
        /// Children in the order they were added; this order is both the layout order and the
        /// visiting order.
        /// </summary>
        protected ElementCollection _content;

        /// <summary>
        /// When true, vertical layout rewinds and restarts the group after a break instead of
        /// splitting it, and horizontal layout treats a content break from any column as a break
        /// before the whole row, unless the attempt already follows a break.
        /// </summary>
        protected bool _keepSolid;

        /// <summary>
        /// Index of the next child to measure in vertical layout; advanced after each Layout or
        /// Flush pass and set back to 0 by Reset.
        /// </summary>
        protected int _marker;

        #endregion


        #region Constructors

        public Group(Report report)
            : base(report)
        {
            _layout = Layout.Vertical;
            _content = new ElementCollection();
        }

        #endregion


        #region Properties

        /// <summary>
        /// Lazily creates an alignment so callers can set its members directly; because the new
        /// instance is stored, reading this property once makes AlignmentResolved return it instead
        /// of the shared default.
        /// </summary>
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

            set { _alignment = value; }
        }

        /// <summary>
        /// Used by Measure so that layout never allocates an alignment; when none was set, the
        /// static DefaultAlignment instance is returned.
        /// </summary>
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

        public ElementCollection Content
        {
            get { return _content; }
        }

        public bool KeepSolid
        {
            get { return _keepSolid; }
            set { _keepSolid = value; }
        }

        public Layout Layout
        {
            get { return _layout; }
            set { _layout = value; }
        }

        /// <summary>
        /// Stays null until InitializeParent is called.
        /// </summary>
        public object Parent
        {
            get { return parent; }
        }

        private object parent;

        #endregion


        #region Methods

        #region Content Factory

        /// <summary>
        /// Each Add method creates the element for this group's report and appends it to _content;
        /// most also call InitializeParent(this), but conditions, dummies, gaps, indexes,
        /// metafiles, page breaks, rules, stretchers and TOCs are appended without it.
        /// </summary>
        public Band.IBand AddBand()
        {
            Band.Band band = new Band.Band(_report);
            _content.Add(band);
            band.InitializeParent(this);
            return band;
        }

        public ICanvas AddCanvas()
        {
            Canvas canvas = new Canvas(_report);
            _content.Add(canvas);
            canvas.InitializeParent(this);
            return canvas;
        }

        public IChain AddChain()
        {
            Chain chain = new Chain(_report);
            _content.Add(chain);
            chain.InitializeParent(this);
            return chain;
        }

        /// <summary>
        /// A condition is tied to an existing container: it is registered in that container's
        /// Conditions and also appended here. The cast requires the concrete Container type, so any
        /// other IContainer implementation throws InvalidCastException before anything is added.
        /// </summary>
        public ICondition AddCondition(IContainer container, bool fit)
        {
            if (container == null)
            {
                throw new ArgumentNullException("container");
            }

            Container ocont = (Container)container;

            Condition condition = new Condition(_report, ocont, fit);
            ocont.Conditions.Add(condition);
            _content.Add(condition);

            return condition;
        }

        /// <summary>
        /// A null name is rejected before anything is created, so a failed call leaves _content
        /// unchanged.
        /// </summary>
        public IContainer AddContainer(string name)
        {
            if (name == null)
            {
                throw new ArgumentNullException("name");
            }

            Container container = new Container(_report, name);
            _content.Add(container);
            container.InitializeParent(this);
            return container;
        }

        public void AddDummy()
        {
            _content.Add(new Dummy(_report));
        }

        public Flow.IFlow AddFlow()
        {
            Flow.Flow flow = new Flow.Flow(_report);
            _content.Add(flow);
            flow.InitializeParent(this);
            return flow;
        }

        public IGap AddGap()
        {
            Gap gap = new Gap(_report);
            _content.Add(gap);
            return gap;
        }

        public Grid.IGrid AddGrid()
        {
            Grid.Grid grid = new Grid.Grid(_report);
            _content.Add(grid);
            grid.InitializeParent(this);
            return grid;
        }

        public IGroup AddGroup()
        {
            Group group = new Group(_report);
            _content.Add(group);
            group.InitializeParent(this);
            return group;
        }

        public IImage AddImage(Infragistics.Documents.Graphics.Image image)
        {
            if (image == null)
            {
                throw new ArgumentNullException("image");
            }

            Image oImage = new Image(_report, image);
            _content.Add(oImage);
            oImage.InitializeParent(this);
            return oImage;
        }

        /// <summary>
        /// Only the first index of a report is added here and stored on the report; later calls
        /// still return a new Index, but it is neither placed in this group nor stored on the
        /// report.
        /// </summary>
        public Index.IIndex AddIndex()
        {
            Index.Index index = new Index.Index(_report);

            if (_report.Index == null)
            {
                _content.Add(index);
                _report.Index = index;
            }

            return index;
        }

        public List.IList AddList()
        {
            List.List list = new List.List(_report);
            _content.Add(list);
            list.InitializeParent(this);
            return list;
        }

        public IMetafile AddMetafile(Graphics.Metafile metafile)
        {
            if (metafile == null)
            {
                throw new ArgumentNullException("metafile");
            }

            Metafile oMetafile = new Metafile(_report, metafile);
            _content.Add(oMetafile);

            return oMetafile;
        }

        public IQuickImage AddQuickImage(Infragistics.Documents.Graphics.Image image)
        {
            if (image == null)
            {
                throw new ArgumentNullException("image");
            }

            QuickImage qckImage = new QuickImage(_report, image);
            _content.Add(qckImage);
            qckImage.InitializeParent(this);
            return qckImage;
        }

        public QuickList.IQuickList AddQuickList()
        {
            QuickList.QuickList qckList = new QuickList.QuickList(_report);
            _content.Add(qckList);
            qckList.InitializeParent(this);
            return qckList;
        }

        public QuickTable.IQuickTable AddQuickTable()
        {
            QuickTable.QuickTable qckTable = new QuickTable.QuickTable(_report);
            _content.Add(qckTable);
            qckTable.InitializeParent(this);
            return qckTable;
        }

        public QuickText.IQuickText AddQuickText(string text)
        {
            if (text == null)
            {
                throw new ArgumentNullException("text");
            }

            QuickText.QuickText qckText = new QuickText.QuickText(_report, text);
            _content.Add(qckText);
            qckText.InitializeParent(this);
            return qckText;
        }

        public void AddPageBreak()
        {
            _content.Add(new PageBreak(_report));
        }

        public IRotator AddRotator()
        {
            Rotator rotator = new Rotator(_report);
            _content.Add(rotator);
            rotator.InitializeParent(this);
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
            site.InitializeParent(this);
            return site;
        }

        public IStretcher AddStretcher()
        {
            Stretcher str = new Stretcher(_report);
            _content.Add(str);
            return str;
        }

        public Table.ITable AddTable()
        {
            Table.Table table = new Table.Table(_report);
            _content.Add(table);
            table.InitializeParent(this);
            return table;
        }

        public Text.IText AddText()
        {
            Infragistics.Documents.Report.Text.Text text = new Infragistics.Documents.Report.Text.Text(_report);
            _content.Add(text);
            text.InitializeParent(this);
            return text;
        }

        /// <summary>
        /// As with AddIndex, only the first TOC of a report is added and stored; later calls return
        /// a TOC that is attached to nothing.
        /// </summary>
        public TOC.ITOC AddTOC()
        {
            TOC.TOC toc = new TOC.TOC(_report);

            if (_report.TOC == null)
            {
                _content.Add(toc);
                _report.TOC = toc;
            }

            return toc;
        }

        public Tree.ITree AddTree()
        {
            Tree.Tree tree = new Tree.Tree(_report);
            _content.Add(tree);
            tree.InitializeParent(this);
            return tree;
        }

        #endregion


        /// <summary>
        /// Rejects null, so a parent once set can be replaced through this method but never
        /// cleared.
        /// </summary>
        public void InitializeParent(object parent)
        {
            if (parent == null)
            {
                throw new ArgumentNullException("parent");
            }

            this.parent = parent;
        }

        /// <summary>
        /// Returns the width range the group can occupy, with its horizontal margins (com) added to
        /// both ends. Fixed gives min = max = the value; Relative takes a percentage of the scene
        /// width less margins as max, with min starting at 0; Max uses the scene width less margins
        /// as max with min 0; Auto derives both from the children.
        /// </summary>
        public override Bounds GetBounds(Infragistics.Documents.Report.Projection.Composition composition, Graphics.IGraphics graphics)
        {
            float min = 0f, max = 0f;
            float com = _margins == null ? 0f : _margins.Left + _margins.Right;

            switch (_width.Type)
            {
                case WidthType.Fixed:
                    min = ((FixedWidth)_width).Value;
                    max = min;
                    break;

                case WidthType.Relative:
                    RelativeWidth relwidth = (RelativeWidth)_width;
                    // Example: scene width 500, margins 10 and 10, value 50 gives max = (500 - 20)
                    // * 0.5 = 240, returned as 260 once com is added back.
                    max = composition.Scene.Width - com;
                    max *= relwidth.Value / 100f;
                    if (relwidth.Constraint != null)
                    {
                        // The constraint is applied to both ends, with min starting from 0.
                        min = relwidth.Constraint.Apply(min);
                        max = relwidth.Constraint.Apply(max);
                    }

                    break;

                case WidthType.Max:
                    max = composition.Scene.Width - com;
                    break;

                case WidthType.Auto:
                    // Vertical layout: the group is as wide as its widest child, so min and max
                    // are each the largest child minimum and maximum, taken independently.
                    if (_layout == Layout.Vertical)
                    {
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
                    }
                    else
                    {
                        // Horizontal layout: children sit side by side, so their minimums and
                        // maximums are summed; children with bounds (50, 100) and (30, 80) give
                        // (80, 180).
                        foreach (Element element in _content)
                        {
                            Bounds bounds = element.GetBounds(composition, graphics);
                            min += bounds.Min;
                            max += bounds.Max;
                        }
                    }

                    // Only Auto adds paddings and half of each left and right border pen width, on
                    // top of the margins already in com.
                    if (_paddings != null)
                    {
                        com += _paddings.Left + _paddings.Right;
                    }

                    if (BordersResolved.HasLeft && BordersResolved.Left.Pen != null)
                    {
                        com += BordersResolved.Left.Pen.Width / 2f;
                    }

                    if (BordersResolved.HasRight && BordersResolved.Right.Pen != null)
                    {
                        com += BordersResolved.Right.Pen.Width / 2f;
                    }
                    break;
            }

            // For an Auto group with no children the result is just margins, paddings and half
            // border widths on both ends.
            return new Bounds(min + com, max + com);
        }

        /// <summary>
        /// Called repeatedly by the parent for the same group; each call resumes from _state and
        /// _marker. It first computes the size of the area to create, then runs the state loop
        /// until a state returns: BreakBefore means nothing of the group was placed and it should
        /// be retried after a break, ContentBreak means part was placed and the rest follows after
        /// a break, and Ok means the group is finished.
        /// </summary>
        public override MeasureResult Measure(Infragistics.Documents.Report.Projection.Composition composition, Graphics.IGraphics graphics, MeasureMode mode)
        {
            Composition result = null;

            float width = 0f;

            switch (_width.Type)
            {
                case WidthType.Fixed:
                    width = ((FixedWidth)_width).Value;
                    break;

                // Relative width is a percentage of the scene width left after this group's
                // margins; a scene 400 wide, margins 20 and 20, value 25 gives (400 - 40) * 0.25 =
                // 90 before the constraint.
                case WidthType.Relative:
                    RelativeWidth relwidth = (RelativeWidth)_width;
                    width = composition.Scene.Width;

                    if (_margins != null)
                    {
                        width -= _margins.Left + _margins.Right;
                    }

                    width *= relwidth.Value / 100f;

                    if (relwidth.Constraint != null)
                    {
                        width = relwidth.Constraint.Apply(width);
                    }
                    break;

                case WidthType.Max:
                    width = composition.Scene.Width;

                    if (_margins != null)
                    {
                        width -= _margins.Left + _margins.Right;
                    }
                    break;

                // GetBounds includes the margins, so they are subtracted again after fitting the
                // bounds to the scene width to get the area's own width.
                case WidthType.Auto:
                    width = GetBounds(composition, graphics).Fit(composition.Scene.Width);

                    if (_margins != null)
                    {
                        width -= _margins.Left + _margins.Right;
                    }
                    break;
            }

            // Clamps so that margins wider than the scene cannot produce a negative width.
            if (width < 0)
            {
                width = 0f;
            }


            // Starting height; Auto height in MasterFlush mode keeps this value instead of the
            // remaining height.
            float height = 65535;

            switch (_height.Type)
            {
                case HeightType.Fixed:
                    height = ((FixedHeight)_height).Value;
                    break;

                // Relative height is a percentage of the parent's remaining height less vertical
                // margins; residual 600, margins totalling 50 and value 50 give (600 - 50) * 0.5 =
                // 275.
                case HeightType.Relative:
                    RelativeHeight relheight = (RelativeHeight)_height;
                    height = composition.ResidualHeight;

                    if (_margins != null)
                    {
                        height -= _margins.Top + _margins.Bottom;
                    }

                    height *= relheight.Value / 100f;

                    if (relheight.Constraint != null)
                    {
                        height = relheight.Constraint.Apply(height);
                    }
                    break;

                case HeightType.Max:
                    height = composition.ResidualHeight;

                    if (_margins != null)
                    {
                        height -= _margins.Top + _margins.Bottom;
                    }
                    break;

                // Auto height starts as all remaining height less margins; vertical layout later
                // trims it back to what the children used.
                case HeightType.Auto:
                    if (mode != MeasureMode.MasterFlush)
                    {
                        height = composition.ResidualHeight;

                        if (_margins != null)
                        {
                            height -= _margins.Top + _margins.Bottom;
                        }
                    }
                    break;
            }

            // Clamps so that margins taller than the remaining height cannot produce a negative
            // height.
            if (height < 0)
            {
                height = 0f;
            }

            // Each state sets the next _state and either breaks to run it at once or returns;
            // because _state persists between calls, a returned break resumes at FreshBreak on the
            // next call.
            while (true)
            {
                switch (_state)
                {
                    // Start and FreshBreak route by mode in the same way and differ only in
                    // _freshBreak, which tells the layout states whether this attempt already
                    // follows a break.
                    case MeasureState.Start:
                        _freshBreak = false;

                        switch (mode)
                        {
                            case MeasureMode.Normal:
                                _state = MeasureState.CheckOffset;
                                break;

                            // Flush creates an area only while the parent has height left; with
                            // none, the group goes straight to End and returns Ok without placing
                            // anything.
                            case MeasureMode.Flush:
                                if (composition.ResidualHeight > 0f)
                                {
                                    _state = MeasureState.Create;
                                }
                                else
                                {
                                    _state = MeasureState.End;
                                }
                                break;

                            // MasterFlush always creates an area, even with no height left.
                            case MeasureMode.MasterFlush:
                                _state = MeasureState.Create;
                                break;
                        }
                        break;

                    case MeasureState.FreshBreak:
                        _freshBreak = true;

                        switch (mode)
                        {
                            case MeasureMode.Normal:
                                _state = MeasureState.CheckOffset;
                                break;

                            case MeasureMode.Flush:
                                if (composition.ResidualHeight > 0f)
                                {
                                    _state = MeasureState.Create;
                                }
                                else
                                {
                                    _state = MeasureState.End;
                                }
                                break;

                            case MeasureMode.MasterFlush:
                                _state = MeasureState.Create;
                                break;
                        }
                        break;

                    // Normal mode checks that the vertical margins, plus the height for non-Auto
                    // sizes, fit in what remains; residual 100 with margins 10 and 10 and a fixed
                    // height of 90 needs 110, so BreakBefore is returned.
                    case MeasureState.CheckOffset:
                        float side = _margins == null ? 0f : _margins.Top + _margins.Bottom;

                        if (_height.Type != HeightType.Auto)
                        {
                            side += height;
                        }

                        if (composition.ResidualHeight < side)
                        {
                            _state = MeasureState.FreshBreak;
                            return MeasureResult.BreakBefore;
                        }

                        _state = MeasureState.Create;
                        break;

                    // Creates the child area at the parent's scene origin with the computed size
                    // and this group's borders, margins, paddings and background.
                    case MeasureState.Create:
                        result = new Composition();

                        result.Parent = composition;
                        result.Left = composition.Scene.Left;
                        result.Top = composition.Scene.Top;
                        result.Width = width;
                        result.Height = height;

                        result.Borders = BordersResolved;
                        result.Margins = _margins;
                        result.Paddings = _paddings;
                        result.Background = _background;

                        // Without a panel the area goes below what the parent has already used
                        // (ActiveHeight), shifted by the margins; inside a panel, its position and
                        // rotation come from the Left, Top and Angle values attached to this
                        // group, each defaulting to 0.
                        if (_panel == null)
                        {
                            if (_margins != null)
                            {
                                result.Left += _margins.Left;
                                result.Top += composition.ActiveHeight + _margins.Top;
                            }
                            else
                            {
                                result.Top += composition.ActiveHeight;
                            }
                        }
                        else
                        {
                            PropertyCollection props = _panel.AttachedProperties[this];

                            result.Left += props.GetValue("Left", 0f);
                            result.Top += props.GetValue("Top", 0f);
                            result.RotationAngle = props.GetValue("Angle", 0f);
                        }

                        result.ResetScene();

                        // Only Normal mode with Auto height runs the Layout state, which can
                        // break; Flush, MasterFlush and non-Auto heights place the remaining
                        // children in the Flush state, which never returns a break.
                        if (mode == MeasureMode.Normal && _height.Type == HeightType.Auto)
                        {
                            _state = MeasureState.Layout;
                        }
                        else
                        {
                            _state = MeasureState.Flush;
                        }
                        break;

                    case MeasureState.Layout:
                        // Vertical layout measures children in Normal mode, one after another from
                        // _marker, into the new area.
                        if (_layout == Layout.Vertical)
                        {
                            bool stop = false;

                            int ord = _marker;
                            int cnt = _content.Count;

                            // On the first break from any child, unless this attempt follows a
                            // break, every child measured in this pass is Reset and the group
                            // returns BreakBefore, so the next call restarts at the same _marker
                            // in a new area.
                            if (_keepSolid)
                            {
                                while (!stop && ord < cnt)
                                {
                                    Element element = _content[ord];
                                    MeasureResult codepre = element.Measure(result, graphics, MeasureMode.Normal);

                                    switch (codepre)
                                    {
                                        case MeasureResult.BreakBefore:
                                        case MeasureResult.ContentBreak:
                                            if (!_freshBreak)
                                            {
                                                for (int idx = _marker; idx <= ord; idx++)
                                                {
                                                    element = _content[idx];
                                                    element.Reset();
                                                }

                                                _state = MeasureState.FreshBreak;
                                                return MeasureResult.BreakBefore;
                                            }
                                            else if (_marker == ord && codepre == MeasureResult.BreakBefore)
                                            {
                                                _state = MeasureState.FreshBreak;
                                                return MeasureResult.BreakBefore;
                                            }
                                            else
                                            {
                                                stop = true;
                                            }
                                            break;

                                        // In this keep-solid pass a PageBreak result does not stop
                                        // measuring; the next child follows.
                                        case MeasureResult.Ok:
                                        case MeasureResult.PageBreak:
                                            ord++;
                                            break;
                                    }
                                }
                            }
                            else
                            {
                                // fresh stays true only until a child returns Ok, so the forced
                                // flush below applies only to children met before anything else
                                // was placed in this area.
                                bool fresh = _freshBreak;

                                while (!stop && ord < cnt)
                                {
                                    Element element = _content[ord];
                                    MeasureResult codepre = element.Measure(result, graphics, MeasureMode.Normal);

                                    if (codepre != MeasureResult.Ok)
                                    {
                                        // A child that returns BreakBefore at the top of a fresh
                                        // area is flushed into it anyway, so the layout always
                                        // advances; if children remain, the pass stops so they
                                        // continue after a break.
                                        if (fresh && codepre == MeasureResult.BreakBefore)
                                        {
                                            element.Measure(result, graphics, MeasureMode.Flush);
                                            ord++;

                                            if (ord < cnt)
                                            {
                                                stop = true;
                                            }
                                        }
                                        else
                                        {
                                            // Otherwise, when the first child of this pass breaks
                                            // before, nothing was placed and the whole group
                                            // returns BreakBefore.
                                            if (_marker == ord && codepre == MeasureResult.BreakBefore)
                                            {
                                                _state = MeasureState.FreshBreak;
                                                return MeasureResult.BreakBefore;
                                            }

                                            // A PageBreak child counts as done, so the next pass
                                            // starts after it; for other breaks ord stays on the
                                            // child so it resumes there.
                                            if (codepre == MeasureResult.PageBreak)
                                            {
                                                ord++;
                                            }

                                            stop = true;
                                        }
                                    }
                                    else
                                    {
                                        ord++;
                                        fresh = false;
                                    }
                                }
                            }

                            // An area with no content is not added to the parent and takes none of
                            // its height.
                            bool empty = result.Content.Count == 0;

                            if (!empty)
                            {
                                composition.Content.Add(result);

                                // Auto height began as all remaining height, so it is cut by the
                                // residual; a height of 500 with 320 residual becomes 180.
                                if (result.ResidualHeight > 0)
                                {
                                    result.Height = result.Height - result.ResidualHeight;
                                    result.ResetScene();
                                }

                                // Only a group outside a panel advances the parent's ActiveHeight,
                                // by the area height plus its vertical margins; panel placement
                                // leaves it unchanged.
                                if (_panel == null)
                                {
                                    composition.ActiveHeight += result.Height;

                                    if (_margins != null)
                                    {
                                        composition.ActiveHeight += _margins.Top + _margins.Bottom;
                                    }
                                }

                                Composition.AlignHorizontal(result, AlignmentResolved, Layout.Vertical);
                                Composition.AlignVertical(result, AlignmentResolved, Layout.Vertical);
                            }

                            // Saves progress so the next call continues with the first unfinished
                            // child.
                            _marker = ord;

                            // A stopped pass returns ContentBreak with state FreshBreak, so the
                            // next call creates a new area and continues from _marker.
                            if (stop)
                            {
                                _state = MeasureState.FreshBreak;
                                return MeasureResult.ContentBreak;
                            }

                            _state = MeasureState.End;
                        }
                        else
                        {
                            // Horizontal layout gives each child its own column in a row; the pass
                            // always starts at index 0 and skips measuring children that report
                            // Measured.
                            bool stop = false;
                            // In this branch cnt flags that some child returned ContentBreak; that
                            // does not stop the row.
                            bool cnt = false;

                            // min tracks the tallest column including its vertical margins; empty
                            // stays true until some column adds a non-empty area.
                            float min = 0f;
                            bool empty = true;

                            int idx = 0;
                            int itm = _content.Count;

                            while (!stop && idx < itm)
                            {
                                #region Item

                                Element element = _content[idx];

                                // skip page breaks
                                if (element.Type == ElementType.PageBreak)
                                {
                                    idx++;
                                    continue;
                                }

                                IBlock block = null;

                                if (element is IBlock)
                                {
                                    block = (IBlock)element;
                                }

                                // Column width for a block is its bounds fitted to the group width
                                // less its own side margins; other elements get width 0 unless
                                // their measured area gives a width.
                                float wd = 0f;

                                if (block != null)
                                {
                                    wd = block.GetBounds(result, graphics).Fit(width) - block.MarginsResolved.Left - block.MarginsResolved.Right;
                                }

                                bool measure = true;

                                // A column takes the width and height of the last area the child
                                // added, if that area is not empty; when the child added nothing,
                                // stopped the row or was already measured, a placeholder Area of
                                // the computed width is added instead.
                                if (!element.Measured)
                                {
                                    int before = result.Content.Count;
                                    MeasureResult codepre = element.Measure(result, graphics, MeasureMode.Normal);

                                    switch (codepre)
                                    {
                                        case MeasureResult.BreakBefore:
                                            stop = true;
                                            break;

                                        case MeasureResult.ContentBreak:
                                            cnt = true;
                                            break;
                                    }

                                    if (!stop && before < result.Content.Count)
                                    {
                                        Infragistics.Documents.Report.Projection.Area area = result.Content[result.Content.Count - 1];

                                        if (!area.Empty)
                                        {
                                            wd = area.Width;

                                            // An area 120 high with margins 5 and 5 gives 130,
                                            // which is kept if it exceeds the tallest column so
                                            // far.
                                            float ghi = area.Height + area.MarginsResolved.Top + area.MarginsResolved.Bottom;

                                            if (min < ghi)
                                            {
                                                min = ghi;
                                            }

                                            empty = false;
                                        }

                                        measure = false;
                                    }
                                }

                                if (measure)
                                {
                                    Area sub = new Area();

                                    sub.Left = result.Scene.Left;
                                    sub.Top = result.Scene.Top;
                                    sub.Width = wd;

                                    if (block != null)
                                    {
                                        sub.Left += block.MarginsResolved.Left;
                                        sub.Top += block.MarginsResolved.Top;
                                        sub.Margins = block.MarginsResolved;
                                    }

                                    result.Content.Add(sub);
                                    sub.Parent = result;
                                }

                                // Moves the scene's left edge past the column and the block
                                // margins so the next child starts to its right; ActiveHeight is
                                // cleared because every column starts at the top.
                                result.Scene.Left += wd;

                                if (block != null)
                                {
                                    result.Scene.Left += block.MarginsResolved.Left + block.MarginsResolved.Right;
                                }

                                result.ActiveHeight = 0f;
                                idx++;

                                #endregion
                            }

                            // With KeepSolid, a ContentBreak from any column outside a fresh
                            // attempt is handled like a BreakBefore so that the row is not split.
                            if (!_freshBreak && _keepSolid && cnt)
                            {
                                stop = true;
                            }

                            // Breaking discards the whole row: Reset clears every child and
                            // _marker, and the area's content is emptied. Outside a fresh attempt
                            // the group returns BreakBefore; after one, it moves to Flush and
                            // places the row there.
                            if (stop)
                            {
                                Reset();
                                result.Content.Clear();
                                result.ResetScene();

                                if (!_freshBreak)
                                {
                                    _state = MeasureState.FreshBreak;
                                    return MeasureResult.BreakBefore;
                                }

                                _state = MeasureState.Flush;
                                continue;
                            }

                            // Row height is the tallest column plus paddings and half of each top
                            // and bottom border pen width.
                            if (!empty)
                            {
                                if (_paddings != null)
                                {
                                    min += _paddings.Top + _paddings.Bottom;
                                }

                                if (BordersResolved.HasTop && BordersResolved.Top.Pen != null)
                                {
                                    min += BordersResolved.Top.Pen.Width / 2f;
                                }

                                if (BordersResolved.HasBottom && BordersResolved.Bottom.Pen != null)
                                {
                                    min += BordersResolved.Bottom.Pen.Width / 2f;
                                }

                                result.Height = min;
                                result.ResetScene();

                                composition.Content.Add(result);

                                if (_panel == null)
                                {
                                    composition.ActiveHeight += result.Height;

                                    if (_margins != null)
                                    {
                                        composition.ActiveHeight += _margins.Top + _margins.Bottom;
                                    }
                                }

                                Composition.AlignHorizontal(result, AlignmentResolved, Layout.Horizontal);
                                Composition.AlignVertical(result, AlignmentResolved, Layout.Horizontal);
                            }

                            // Some column has more to place, so the group returns ContentBreak;
                            // the next call rebuilds the row from index 0, skipping children that
                            // report Measured.
                            if (cnt)
                            {
                                _state = MeasureState.FreshBreak;
                                return MeasureResult.ContentBreak;
                            }

                            _state = MeasureState.End;
                        }
                        break;

                    case MeasureState.Flush:
                        #region Backup

                        // Vertical flush measures every child from _marker in MasterFlush mode and
                        // ignores the results, so this state never breaks; unlike Layout, the area
                        // is added even when it has no content.
                        if (_layout == Layout.Vertical)
                        {
                            int ord = _marker;
                            int cnt = _content.Count;

                            for (; ord < cnt; ord++)
                            {
                                Element element = _content[ord];
                                element.Measure(result, graphics, MeasureMode.MasterFlush);
                            }

                            composition.Content.Add(result);

                            // Only Auto height is trimmed to what the children used; other heights
                            // keep their computed size.
                            if (_height.Type == HeightType.Auto && result.ResidualHeight > 0)
                            {
                                result.Height = result.Height - result.ResidualHeight;
                                result.ResetScene();
                            }

                            if (_panel == null)
                            {
                                composition.ActiveHeight += result.Height;

                                if (_margins != null)
                                {
                                    composition.ActiveHeight += _margins.Top + _margins.Bottom;
                                }
                            }

                            Composition.AlignHorizontal(result, AlignmentResolved, Layout.Vertical);
                            Composition.AlignVertical(result, AlignmentResolved, Layout.Vertical);

                            // _marker ends at the content count, so no child remains for a later
                            // pass until Reset.
                            _marker = ord;
                        }
                        else
                        {
                            // Horizontal flush follows the same column steps as horizontal layout,
                            // but measures in MasterFlush mode and ignores the results.
                            float min = 0f;
                            bool empty = true;

                            int idx = 0;
                            int itm = _content.Count;

                            while (idx < itm)
                            {
                                #region Item

                                Element element = _content[idx];

                                // skip page breaks
                                if (element.Type == ElementType.PageBreak)
                                {
                                    idx++;
                                    continue;
                                }

                                IBlock block = null;

                                if (element is IBlock)
                                {
                                    block = (IBlock)element;
                                }

                                float wd = 0f;

                                if (block != null)
                                {
                                    wd = block.GetBounds(result, graphics).Fit(width) - block.MarginsResolved.Left - block.MarginsResolved.Right;
                                }

                                bool measure = true;

                                if (!element.Measured)
                                {
                                    int cnt = result.Content.Count;
                                    element.Measure(result, graphics, MeasureMode.MasterFlush);
                                    int cnt2 = result.Content.Count;

                                    if (cnt < cnt2)
                                    {
                                        Infragistics.Documents.Report.Projection.Area area = result.Content[result.Content.Count - 1];

                                        if (!area.Empty)
                                        {
                                            wd = area.Width;

                                            float ghi = area.Height + area.MarginsResolved.Top + area.MarginsResolved.Bottom;

                                            if (min < ghi)
                                            {
                                                min = ghi;
                                            }

                                            empty = false;
                                        }

                                        measure = false;
                                    }
                                }

                                if (measure)
                                {
                                    Area sub = new Area();

                                    sub.Left = result.Scene.Left;
                                    sub.Top = result.Scene.Top;
                                    sub.Width = wd;

                                    if (block != null)
                                    {
                                        sub.Left += block.MarginsResolved.Left;
                                        sub.Top += block.MarginsResolved.Top;
                                        sub.Margins = block.MarginsResolved;
                                    }

                                    result.Content.Add(sub);
                                    sub.Parent = result;
                                }

                                result.Scene.Left += wd;

                                if (block != null)
                                {
                                    result.Scene.Left += block.MarginsResolved.Left + block.MarginsResolved.Right;
                                }

                                result.ActiveHeight = 0f;
                                idx++;

                                #endregion
                            }

                            if (!empty)
                            {
                                // A non-Auto height is used as is; only an Auto height is built
                                // from the tallest column, paddings and half border widths.
                                if (_height.Type != HeightType.Auto)
                                {
                                    min = height;
                                }
                                else
                                {
                                    if (_paddings != null)
                                    {
                                        min += _paddings.Top + _paddings.Bottom;
                                    }

                                    if (BordersResolved.HasTop && BordersResolved.Top.Pen != null)
                                    {
                                        min += BordersResolved.Top.Pen.Width / 2f;
                                    }

                                    if (BordersResolved.HasBottom && BordersResolved.Bottom.Pen != null)
                                    {
                                        min += BordersResolved.Bottom.Pen.Width / 2f;
                                    }
                                }

                                result.Height = min;
                                result.ResetScene();

                                composition.Content.Add(result);

                                if (_panel == null)
                                {
                                    composition.ActiveHeight += result.Height;

                                    if (_margins != null)
                                    {
                                        composition.ActiveHeight += _margins.Top + _margins.Bottom;
                                    }
                                }

                                Composition.AlignHorizontal(result, AlignmentResolved, Layout.Horizontal);
                                Composition.AlignVertical(result, AlignmentResolved, Layout.Horizontal);
                            }
                        }
                        #endregion

                        _state = MeasureState.End;
                        break;

                    // End leaves _state unchanged, so every later call returns Ok at once until
                    // _state changes.
                    case MeasureState.End:
                        return MeasureResult.Ok;
                }
            }
        }

        /// <summary>
        /// Visits this group, then every child in content order, then calls Exit.
        /// </summary>
        public override void Process(Visitor visitor)
        {
            visitor.Process(this);

            foreach (Element element in _content)
            {
                element.Process(visitor);
            }

            visitor.Exit(this);
        }

        /// <summary>
        /// Resets each child and rewinds _marker to 0 before the base reset, so the next Measure
        /// lays out the group again from its first child.
        /// </summary>
        public override void Reset()
        {
            foreach (Element element in _content)
            {
                element.Reset();
            }

            _marker = 0;

            base.Reset();
        }

        #endregion


        #region Overrides

        public override ElementType Type
        {
            get { return ElementType.Group; }
        }

        #endregion


        #region Fields

        /// <summary>
        /// Shared by every group with no alignment of its own; AlignmentResolved returns this same
        /// instance, so a change to it affects all such groups.
        /// </summary>
        private static ContentAlignment DefaultAlignment = new ContentAlignment();

        #endregion
    }

    #endregion
}
