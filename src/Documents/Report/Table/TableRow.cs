/*
 * Lays out one table row inside a Composition, placing its cells side by side at one shared
 * height. Measure is a resumable state machine driven by the inherited _state and _freshBreak
 * fields. It returns BreakBefore when the row should start in a new area, ContentBreak when cell
 * content runs past the area, and Ok when the row is placed; the caller calls it again after a
 * break. Fixed-width cells take their set width, and the other cells split the remaining width in
 * proportion to their maximum bounds. Stretch extends the row's areas down to the scene bottom,
 * and Reset clears row and cell progress.
 */
using System;
using Infragistics.Documents.Report;
using Infragistics.Documents.Report.Projection;
using Infragistics.Documents.Graphics;
namespace Infragistics.Documents.Report.Table
{
    internal class TableRow : Element, ITableRow
    {
        /// <summary>
        /// Set only through InitializeParent. The constructor stores the table in _table and leaves
        /// this null.
        /// </summary>
        private ITable parent;
        protected Table _table;
        protected Height _height;
        protected VerticalMargins _margins;
        protected TableCellCollection _cells;
        protected bool _keepSolid;
        protected bool _keepWithNext;
        /// <summary>
        /// _fw is the sum of the maximum bounds of fixed-width cells, _sw the same sum for all
        /// other cells, and _dw the scene width left after the fixed cells, never below zero. All
        /// three are set in the Create state and used to size flexible cells.
        /// </summary>
        protected float _fw;
        protected float _dw;
        protected float _sw;
        /// <summary>
        /// The tallest cell area height from the last layout or flush pass, excluding row margins.
        /// Reset sets it back to zero.
        /// </summary>
        protected float _activeHeight;
        /// <summary>
        /// Returned by MarginsResolved when no margins were set, so reading resolved margins does
        /// not create a new object each time.
        /// </summary>
        private static VerticalMargins DefaultMargins = new VerticalMargins();
        public TableRow(Report report, Table table) : base(report)
        {
            _table = table;
            // Rows start at automatic height, which Measure sizes to the tallest cell rather than
            // to a set value.
            _height = AutoHeight.Instance;
            _cells = new TableCellCollection();
        }
        public float ActiveHeight
        {
            get { return _activeHeight; }
        }
        public TableCellCollection Cells
        {
            get { return _cells; }
        }
        public Height Height
        {
            get { return _height; }
            set {
                if (value == null) {
                    throw new ArgumentNullException();
                }
                _height = value; }
        }
        public bool KeepSolid
        {
            get { return _keepSolid; }
            set { _keepSolid = value; }
        }
        public bool KeepWithNext
        {
            get { return _keepWithNext; }
            set { _keepWithNext = value; }
        }
        public ITable Parent
        {
            get { return parent; }
        }
        public VerticalMargins Margins
        {
            get {
                // Reading Margins creates and keeps an instance. Layout code reads MarginsResolved
                // instead, so unset margins stay unset.
                if (_margins == null) {
                    _margins = new VerticalMargins();
                }
                return _margins; }
            set {
                if (value == null) {
                    throw new ArgumentNullException();
                }
                _margins = value; }
        }
        internal VerticalMargins MarginsResolved
        {
            get {
                if (_margins == null) {
                    return DefaultMargins;
                }
                return _margins; }
        }
        public Table Table
        {
            get { return _table; }
        }
        /// <summary>
        /// The pattern is applied before the cell joins the collection. The virtual ApplyPattern
        /// lets header, footer and divider rows choose their own cell pattern.
        /// </summary>
        public ITableCell AddCell()
        {
            TableCell cell = new TableCell(_report, this);
            ApplyPattern(cell);
            _cells.Add(cell);
            cell.InitializeParent(this);
            return cell;
        }
        public void InitializeParent(ITable parent)
        {
            if (parent == null) {
                throw new ArgumentNullException("parent");
            }
            this.parent = parent;
        }
        /// <summary>
        /// Treats the composition's last _cells.Count content areas as this row's, one per cell in
        /// order. Each area is stretched to the scene bottom: with a scene top of 100 and a height
        /// of 500 the bottom is 600, so an area at top 550 gets height 50.
        /// </summary>
        public void Stretch(Composition composition)
        {
            float bottom = composition.Scene.Top + composition.Scene.Height;
            int count = composition.Content.Count - _cells.Count;
            foreach (TableCell cell in _cells) {
                Area area = composition.Content[count];
                area.Height = bottom - area.Top;
                // Compositions are realigned after the height change so their content follows the
                // cell's alignment within the new height.
                if (area is Composition) {
                    area.ResetScene();
                    Composition area_ = (Composition)(object)area;
                    Composition.AlignHorizontal(area_, cell.AlignmentResolved, Layout.Vertical);
                    Composition.AlignVertical(area_, cell.AlignmentResolved, Layout.Vertical);
                }
                ++count;
            }
        }
        protected virtual void ApplyPattern(ITableCell cell)
        {
            if (_table.Pattern != null) {
                _table.Pattern.Row.Cell.Apply(cell);
            }
        }
        /// <summary>
        /// Cells sit side by side, so the row's minimum and maximum widths are the sums of the
        /// cells' values. A row with no cells gives 0 and 0.
        /// </summary>
        public override Bounds GetBounds(Composition composition, IGraphics graphics)
        {
            float min = 0;
            float max = 0;
            foreach (TableCell cell in _cells) {
                Bounds bounds = cell.GetBounds(composition, graphics);
                min = min + bounds.Min;
                max = max + bounds.Max;
            }
            return new Bounds(min, max);
        }
        public override MeasureResult Measure(Composition composition, IGraphics graphics, MeasureMode mode)
        {
            // Target height for non-automatic rows, measured inside the row's vertical margins;
            // Auto leaves it at 0. Example for Relative 50 with 600 residual and margins of 10 and
            // 10: (600 - 20) * 0.5 = 290, then clipped by any constraint.
            float height = 0;
            switch (_height.Type) {
            case HeightType.Fixed:
                height = ((FixedHeight)(object)_height).Value;
                break;
            case HeightType.Relative:
                RelativeHeight relativeHeight = (RelativeHeight)(object)_height;
                height = composition.ResidualHeight - MarginsResolved.Top - MarginsResolved.Bottom;
                height = height * (relativeHeight.Value / 100f);
                if (relativeHeight.Constraint != null) {
                    height = relativeHeight.Constraint.Apply(height);
                }
                break;
            case HeightType.Max:
                height = composition.ResidualHeight - MarginsResolved.Top - MarginsResolved.Bottom;
                break;
            }
            // Margins larger than the residual space would give a negative height, so it is
            // clamped to 0.
            if (height < 0) {
                height = 0;
            }
            // States run until one returns. _state persists between calls, so a call after
            // BreakBefore or ContentBreak resumes at FreshBreak rather than Start.
            while (true) {
                switch (_state) {
                case MeasureState.Start:
                    // Start is a first attempt. FreshBreak marks a retry after the caller has
                    // broken, and that flag later decides how breaks are handled.
                    _freshBreak = false;
                    switch (mode) {
                    case MeasureMode.Normal:
                        _state = MeasureState.CheckOffset;
                        break;
                    case MeasureMode.Flush:
                    // Flush modes skip the space check and place the row however much room is
                    // left.
                    case MeasureMode.MasterFlush:
                        _state = MeasureState.Create;
                        break;
                    }
                    break;
                case MeasureState.FreshBreak:
                    _freshBreak = true;
                    switch (mode) {
                    case MeasureMode.Normal:
                        _state = MeasureState.CheckOffset;
                        break;
                    case MeasureMode.Flush:
                    case MeasureMode.MasterFlush:
                        _state = MeasureState.Create;
                        break;
                    }
                    break;
                case MeasureState.CheckOffset:
                    // The room needed is the row's margins, plus the target height unless the
                    // height is automatic, because an automatic row learns its height only from
                    // layout.
                    float residual = MarginsResolved.Top + MarginsResolved.Bottom;
                    if (_height.Type != HeightType.Auto) {
                        residual = residual + height;
                    }
                    if (composition.ResidualHeight < residual) {
                        _state = MeasureState.FreshBreak;
                        // The state is left at FreshBreak, so the next call, made in the new area,
                        // is handled as a retry.
                        return MeasureResult.BreakBefore;
                    }
                    _state = MeasureState.Create;
                    break;
                case MeasureState.Create:
                    // The scene is saved so that Layout or Flush can undo the row's sub-scene with
                    // RestoreScene. Its top moves below the height already used, plus the top
                    // margin.
                    composition.SaveScene();
                    composition.Scene.Top = composition.Scene.Top + (composition.ActiveHeight + MarginsResolved.Top);
                    composition.Scene.Height = composition.ResidualHeight - MarginsResolved.Top - MarginsResolved.Bottom;
                    _fw = 0;
                    _sw = 0;
                    // Fixed cells add their GetBounds maximum to _fw. All other cells add theirs
                    // to _sw, the total that later divides _dw.
                    foreach (TableCell cell in _cells) {
                        switch (cell.Width.Type) {
                        case WidthType.Fixed:
                            _fw = _fw + cell.GetBounds(composition, graphics).Max;
                            break;
                        case WidthType.Relative:
                        case WidthType.Max:
                        case WidthType.Auto:
                            _sw = _sw + cell.GetBounds(composition, graphics).Max;
                            break;
                        }
                    }
                    // Example: a scene width of 500 and one fixed cell with maximum 100 give _fw
                    // 100 and _dw 400.
                    _dw = composition.Scene.Width - _fw;
                    if (_dw < 0) {
                        _dw = 0;
                    }
                    // Only automatic-height rows in Normal mode go through Layout, where breaking
                    // is possible. Rows with a set height, and all flush modes, go straight to
                    // Flush.
                    if (mode == MeasureMode.Normal && _height.Type == HeightType.Auto) {
                        _state = MeasureState.Layout;
                    } else {
                        _state = MeasureState.Flush;
                    }
                    break;
                case MeasureState.Layout:
                    // count marks where this row's areas start in the composition content, so they
                    // can be removed or resized as a group.
                    int count = composition.Content.Count;
                    bool doBreak = false;
                    bool breakRow = false;
                    float layoutDepth = 0;
                    bool layoutEmpty = true;
                    for (int cellIndex = 0, cells = _cells.Count; !doBreak && cellIndex < cells; ++cellIndex) {
                        TableCell cell = (TableCell)_cells[cellIndex];
                        if (!cell.Measured) {
                            switch (cell.Width.Type) {
                            case WidthType.Fixed:
                                cell.ActiveWidth = ((FixedWidth)(object)cell.Width).Value;
                                break;
                            case WidthType.Relative:
                            case WidthType.Max:
                            case WidthType.Auto:
                                // A flexible cell gets its share of _dw by maximum bounds, minus
                                // its horizontal margins. With _dw 400 and flexible maxima of 150
                                // and 50 (_sw 200), the cells get 300 and 100 before margins. When
                                // _sw is 0 the width is left unchanged.
                                if (_sw > 0) {
                                    cell.ActiveWidth = cell.GetBounds(composition, graphics).Max * _dw / _sw - cell.MarginsResolved.Left - cell.MarginsResolved.Right;
                                }
                                break;
                            }
                            MeasureResult returnStatus = cell.Measure(composition, graphics, MeasureMode.Normal);
                            switch (returnStatus) {
                            // BreakBefore ends the loop at once. ContentBreak lets the remaining
                            // cells still be laid out, so the row is completed in this area.
                            case MeasureResult.BreakBefore:
                                doBreak = true;
                                break;
                            case MeasureResult.ContentBreak:
                                breakRow = true;
                                break;
                            }
                            if (!doBreak) {
                                // The newest content area is taken as this cell's result. Only
                                // non-empty areas count toward the row depth.
                                Area area = composition.Content[composition.Content.Count - 1];
                                if (!area.Empty) {
                                    float height_ = area.Height;
                                    if (layoutDepth < height_) {
                                        layoutDepth = height_;
                                    }
                                    layoutEmpty = false;
                                }
                            }
                        } else {
                            // A cell already Measured gets an empty area with its frame. This
                            // keeps one area per cell, so the index pairing below still holds.
                            Area area = new Area();
                            area.Left = composition.Scene.Left + cell.MarginsResolved.Left;
                            area.Top = composition.Scene.Top;
                            area.Width = cell.ActiveWidth;
                            area.Borders = cell.BordersResolved;
                            if (cell.MarginsResolved.Left > 0 || cell.MarginsResolved.Right > 0) {
                                area.Margins = new Margins(cell.MarginsResolved.Left, cell.MarginsResolved.Right, 0, 0);
                            }
                            area.Paddings = cell.Paddings;
                            area.Background = cell.Background;
                            composition.Content.Add(area);
                            area.Parent = composition;
                        }
                        // Moving Scene.Left by the width plus both margins places the next cell to
                        // the right. RestoreScene later puts the left edge back.
                        composition.Scene.Left = composition.Scene.Left + (cell.ActiveWidth + cell.MarginsResolved.Left + cell.MarginsResolved.Right);
                    }
                    // On a first attempt, a KeepSolid row whose content would break is moved whole
                    // instead. After a fresh break, the content break is allowed.
                    if (!_freshBreak && _keepSolid) {
                        if (breakRow) {
                            doBreak = true;
                        }
                    }
                    if (doBreak) {
                        // Cell progress and _activeHeight are cleared and the row's areas removed,
                        // so the retry starts from nothing.
                        Reset();
                        composition.Content.RemoveRange(count, composition.Content.Count - count);
                        composition.RestoreScene();
                        // A first failure asks the caller to break before the row. A failure after
                        // a fresh break instead rebuilds the sub-scene and moves to Flush, which
                        // places the row without breaking.
                        if (!_freshBreak) {
                            _state = MeasureState.FreshBreak;
                            return MeasureResult.BreakBefore;
                        } else {
                            composition.SaveScene();
                            composition.Scene.Top = composition.Scene.Top + (composition.ActiveHeight + MarginsResolved.Top);
                            composition.Scene.Height = composition.ResidualHeight - MarginsResolved.Top - MarginsResolved.Bottom;
                            _state = MeasureState.Flush;
                        }
                        break;
                    }
                    // If no cell produced content, the row's areas are dropped and ActiveHeight
                    // does not grow.
                    if (layoutEmpty) {
                        composition.Content.RemoveRange(count, composition.Content.Count - count);
                    } else {
                        // Every area, placeholders included, gets the tallest cell's height so the
                        // row's cells line up. The area index minus count gives the cell index.
                        for (int index = count, endIndex = composition.Content.Count; index < endIndex; ++index) {
                            TableCell cell = _cells[index - count];
                            Area area = composition.Content[index];
                            area.Height = layoutDepth;
                            if (area is Composition) {
                                area.ResetScene();
                                Composition area_ = (Composition)(object)area;
                                Composition.AlignHorizontal(area_, cell.AlignmentResolved, Layout.Vertical);
                                Composition.AlignVertical(area_, cell.AlignmentResolved, Layout.Vertical);
                            }
                        }
                        // The row takes its depth plus both vertical margins from the
                        // composition's height.
                        composition.ActiveHeight = composition.ActiveHeight + (layoutDepth + MarginsResolved.Top + MarginsResolved.Bottom);
                    }
                    _activeHeight = layoutDepth;
                    composition.RestoreScene();
                    // The state stays at FreshBreak, so the next call continues the row's
                    // remaining content in the new area.
                    if (breakRow) {
                        _state = MeasureState.FreshBreak;
                        return MeasureResult.ContentBreak;
                    }
                    _state = MeasureState.End;
                    break;
                // Places every cell in MasterFlush mode without checking for breaks, then ends in
                // End, which returns Ok.
                case MeasureState.Flush:
                    int count_ = composition.Content.Count;
                    float flushDepth = 0;
                    bool flushEmpty = true;
                    for (int cellIndex = 0, cells = _cells.Count; cellIndex < cells; ++cellIndex) {
                        TableCell cell = (TableCell)_cells[cellIndex];
                        bool newArea = true;
                        if (!cell.Measured) {
                            switch (cell.Width.Type) {
                            case WidthType.Fixed:
                                cell.ActiveWidth = ((FixedWidth)(object)cell.Width).Value;
                                break;
                            case WidthType.Relative:
                            case WidthType.Max:
                            case WidthType.Auto:
                                if (_sw > 0) {
                                    cell.ActiveWidth = cell.GetBounds(composition, graphics).Max * _dw / _sw - cell.MarginsResolved.Left - cell.MarginsResolved.Right;
                                }
                                break;
                            }
                            // Comparing the content counts before and after tells whether the cell
                            // added an area. If it did not, a placeholder is added below.
                            int count__ = composition.Content.Count;
                            cell.Measure(composition, graphics, MeasureMode.MasterFlush);
                            int count___ = composition.Content.Count;
                            if (count__ < count___) {
                                Area area = composition.Content[composition.Content.Count - 1];
                                if (!area.Empty) {
                                    float height_ = area.Height;
                                    if (flushDepth < height_) {
                                        flushDepth = height_;
                                    }
                                    flushEmpty = false;
                                }
                                newArea = false;
                            }
                        }
                        if (newArea) {
                            Area area = new Area();
                            area.Left = composition.Scene.Left + cell.MarginsResolved.Left;
                            area.Top = composition.Scene.Top;
                            area.Width = cell.ActiveWidth;
                            area.Borders = cell.BordersResolved;
                            if (cell.MarginsResolved.Left > 0 || cell.MarginsResolved.Right > 0) {
                                area.Margins = new Margins(cell.MarginsResolved.Left, cell.MarginsResolved.Right, 0, 0);
                            }
                            area.Paddings = cell.Paddings;
                            area.Background = cell.Background;
                            composition.Content.Add(area);
                            area.Parent = composition;
                        }
                        composition.Scene.Left = composition.Scene.Left + (cell.ActiveWidth + cell.MarginsResolved.Left + cell.MarginsResolved.Right);
                    }
                    if (flushEmpty) {
                        composition.Content.RemoveRange(count_, composition.Content.Count - count_);
                    } else {
                        // A Fixed, Relative or Max row uses its target height instead of the
                        // content depth, even when the content is taller or shorter.
                        if (_height.Type != HeightType.Auto) {
                            flushDepth = height;
                        }
                        for (int index = count_, endIndex = composition.Content.Count; index < endIndex; ++index) {
                            TableCell cell = _cells[index - count_];
                            Area area = composition.Content[index];
                            area.Height = flushDepth;
                            if (area is Composition) {
                                area.ResetScene();
                                Composition area_ = (Composition)(object)area;
                                Composition.AlignHorizontal(area_, cell.AlignmentResolved, Layout.Vertical);
                                Composition.AlignVertical(area_, cell.AlignmentResolved, Layout.Vertical);
                            }
                        }
                        composition.ActiveHeight = composition.ActiveHeight + (flushDepth + MarginsResolved.Top + MarginsResolved.Bottom);
                    }
                    _activeHeight = flushDepth;
                    composition.RestoreScene();
                    _state = MeasureState.End;
                    break;
                // End keeps returning Ok on later calls for as long as _state stays End.
                case MeasureState.End:
                    return MeasureResult.Ok;
                }
            }
        }
        /// <summary>
        /// The visitor gets Process for the row, then each cell in collection order, then Exit.
        /// </summary>
        public override void Process(Visitor visitor)
        {
            visitor.Process(this);
            foreach (TableCell cell in _cells) {
                cell.Process(visitor);
            }
            visitor.Exit(this);
        }
        /// <summary>
        /// Cells are reset first, then the row's _activeHeight, then the base element.
        /// </summary>
        public override void Reset()
        {
            foreach (TableCell cell in _cells) {
                cell.Reset();
            }
            _activeHeight = 0;
            base.Reset();
        }
        public override ElementType Type
        {
            get { return ElementType.TableRow; }
        }
    }
}
