/*
 * Models one row of a report grid: it owns the row's cells, applies the grid's cell pattern as
 * cells are added, feeds column width limits into a BoundsManager, and measures itself onto a page
 * composition. AdjustBounds and Measure both walk the grid's columns in step with the row's own
 * cells. A column whose manager entry still has a positive SkipCounter is handed to the cell that
 * entry holds, which is how cells spanning down from rows above are carried along. Measure is a
 * resumable state machine kept in _state across calls: it returns BreakBefore or ContentBreak to
 * ask the caller for a new page, and the next call enters the FreshBreak state so it knows it
 * starts at the top. Layout handles auto-height rows in normal mode, and Flush handles set heights
 * and forced output. When the row is kept, both paths commit new span entries per column to the
 * shared SpanManager and stretch the cell areas to a common bottom.
 */
namespace Infragistics.Documents.Report.Grid
{
    using Infragistics.Documents.Graphics;
    using Infragistics.Documents.Report.Projection;
    using Infragistics.Documents.Report;

    #region Doc

    // <summary>
    // Represents a row in a <see cref="Grid"/>.
    // </summary>
    // <notes>
    // <para>
    // Cells (<see cref="IGridCell"/>) are added to a row with <see cref="GridRow.AddCell()"/>. 
    // If the grid defines a pattern, it is applied to each added cell.
    // You can access and read some properties from the attached cells, if necessary.
    // </para>
    // <para>
    // With that, you can define the appearance of a row of a <see cref="Grid"/>. 
    // By default, the height of the row is determined by the biggest cell (<see cref="AutoHeight"/>). 
    // Instead, you can set a concrete height in points (<see cref="FixedHeight"/>), 
    // a relative height in percent (<see cref="RelativeHeight"/>), 
    // or <see cref="MaxHeight"/>.
    // </para>
    // <para>
    // <b>Inheritance Hierarchies</b>
    // </para>
    // <para>
    // <see cref="Object"/><br />
    // &#160;&#160;&#160;&#160;&#160;&#160;&#160;&#160;<see cref="Element"/><br />
    // &#160;&#160;&#160;&#160;&#160;&#160;&#160;&#160;&#160;&#160;&#160;&#160;<b>Infragistics.Documents.Report.Grid.GridRow</b><br />
    // &#160;&#160;&#160;&#160;&#160;&#160;&#160;&#160;&#160;&#160;&#160;&#160;&#160;&#160;&#160;&#160;<see cref="GridFooter"/><br />
    // &#160;&#160;&#160;&#160;&#160;&#160;&#160;&#160;&#160;&#160;&#160;&#160;&#160;&#160;&#160;&#160;<see cref="GridDivider"/><br />
    // </para>
    // </notes>
    // <seealso cref="Grid"/>
    // <seealso cref="IGridRow"/>
    // <seealso cref="GridCell"/>
    // <seealso cref="Height"/>
    // <seealso cref="AutoHeight"/>
    // <seealso cref="FixedHeight"/>
    // <seealso cref="RelativeHeight"/>
    // <seealso cref="MaxHeight"/>

    #endregion Doc

    internal class GridRow : Element, IGridRow
    {
        #region Constructors

        // <summary>
        // Initializes a new instance of the <see cref="GridRow"/> class with the given parameter.
        // </summary>
        // <param name="report">The report (<see cref="Report"/>) that the row references.</param>
        // <param name="grid">The grid (<see cref="Grid"/>) that the row references.</param>
        public GridRow(Report report, Grid grid)
            : base(report)
        {
            // _grid supplies the Columns that AdjustBounds and Measure walk and the Pattern that
            // ApplyPattern reads, so every later step depends on it.
            _grid = grid;
            // Auto height is the default, so a normal-mode Measure goes through Layout and sizes
            // the row from its cells unless Height is set to another kind.
            _height = AutoHeight.Instance;
            // The collection starts empty. With no own cells, AdjustBounds and Measure use only
            // cells still spanning down from rows above, and stop at the first column that has
            // none.
            _cells = new GridCellCollection();
        }

        #endregion Constructors

        #region Public

        // <summary>
        // Gets the actual height of the row.
        // </summary>
        public float ActiveHeight
        {
            // Zero until Measure has run and after Reset. Layout sets it only when some cell
            // placed non-empty content; Flush always sets it to the final bottom height.
            get
            {
                return _activeHeight;
            }
        }

        // <summary>
        // Gets the cells (<see cref="GridCellCollection"/>) of the row.
        // </summary>
        public GridCellCollection Cells
        {
            get
            {
                // The live collection is returned. Adding a cell through it directly skips the
                // pattern and parent set-up that AddCell performs.
                return _cells;
            }
        }

        // <summary>
        // Gets the grid (<see cref="Grid"/>) of the row.
        // </summary>
        public Grid Grid
        {
            get
            {
                // The grid given to the constructor, fixed for the row's life; it is separate from
                // Parent, which is set only by InitializeParent.
                return _grid;
            }
        }

        // <summary>
        // Gets or sets the height (<see cref="Height"/>) of the row.
        // </summary>
        // <notes>The default setting automatically fits the row to its content 
        // and is represented by <see cref="AutoHeight.Instance"/>. 
        // A concrete height in points is represented by an instance of <see cref="FixedHeight"/>, 
        // and a relative height in percent by an instance of<see cref="RelativeHeight"/>.</notes>
        // <exceptions cref="System.ArgumentNullException">
        // <paramref name="value"/> is null.
        // </exceptions>
        public Height Height
        {

            get
            {
                return _height;
            }

            set
            {
                // Null is refused because Measure switches on _height.Type without a null check;
                // AutoHeight.Instance stands for the content-fitted case instead.
                if (value == null)
                {
                    throw new System.ArgumentNullException();
                }

                _height = value;
            }
        }

        // <summary>
        // Gets or sets a value indicating whether the row is kept in one piece.
        // </summary>
        // <notes>If this property evaluates to true and a cell's content would be split, 
        // the whole row is moved to the next page instead.</notes>
        public bool KeepSolid
        {
            get
            {
                return _keepSolid;
            }

            // Read by Layout: when a cell reports a content break and the row is not already at
            // the top after a fresh break, the row is rolled back and BreakBefore is returned, so
            // the row moves whole.
            set
            {
                _keepSolid = value;
            }
        }

        // <summary>
        // Gets or sets a value indicating whether the row must be placed on the same page as the following one.
        // </summary>
        public bool KeepWithNext
        {
            get
            {
                return _keepWithNext;
            }

            // Stored only; nothing in this class reads it.
            set
            {
                _keepWithNext = value;
            }
        }

        // <summary>
        // Gets the parent element (grid, <see cref="IGrid"/>).
        // </summary>
        public IGrid Parent
        {
            get
            {
                // Null until InitializeParent has run.
                return parent;
            }
        }

        // <summary>
        // Gets or sets the vertical margins (<see cref="VerticalMargins"/>) of the row.
        // </summary>
        public VerticalMargins Margins
        {
            get
            {
                // The getter allocates on first read so callers can set Top or Bottom straight on
                // the result. Merely reading Margins therefore stops MarginsResolved from falling
                // back to the shared defaults.
                if (_margins == null)
                {
                    _margins = new VerticalMargins();
                }

                return _margins;
            }
            set
            {
                // Null is accepted here and makes MarginsResolved fall back to the shared defaults
                // again; the next read of Margins allocates a fresh instance.
                _margins = value;
            }
        }

        // <summary>
        // Gets the vertical margins (<see cref="VerticalMargins"/>) with consideration to the defaults of the row.
        // </summary>
        internal VerticalMargins MarginsResolved
        {
            get
            {
                // Without own margins the static DefaultMargins is returned, one instance shared
                // by every row without margins, so changes made through it reach all such rows.
                // Measure reads this many times without allocating.
                if (_margins == null)
                {
                    return DefaultMargins;
                }

                return _margins;
            }
        }

        #endregion Public

        #region Typed Public

        // <summary>
        // Adds a cell (<see cref="IGridCell"/>) to the row.
        // </summary>
        public IGridCell AddCell()
        {
            // The cell is built with the report and this row. ApplyPattern runs before the cell
            // joins the collection, and GridDivider overrides it to use the divider pattern
            // instead of the row pattern.
            GridCell cell = new GridCell(_report, this);
            ApplyPattern(cell);
            _cells.Add(cell);
            // The parent link is set last, after the cell is already in _cells.
            cell.InitializeParent(this);
            return cell;
        }

        #endregion Typed Public

        #region Internal

        // <summary>
        // Adjusts the bounds according to the cells for the column widths.
        // </summary>
        public void AdjustBounds(Infragistics.Documents.Report.Projection.Composition composition, Infragistics.Documents.Graphics.IGraphics graphics, BoundsManager boundsManager)
        {
            // Walks columns left to right, pairing each with the next own cell or a cell from an
            // earlier row that still spans down, and raises that column's Min and Max in
            // boundsManager. Entries only ever grow, so after all rows have run they hold the
            // widest demand per column. Both limits include the column's margins, so they are
            // outer widths.
            GridColumnCollection columns = _grid.Columns;
            int cells = 0;
            int cellsCount = _cells.Count;
            int cols = 0;
            int colsCount = columns.Count;

            while (cols < colsCount)
            {
                GridCell cell = null;
                GridColumn col = columns[cols];
                // The per-column entry is shared across rows: it is read here to see whether a
                // cell above still occupies the column, and it is written further down.
                BoundsManager.Entry span = boundsManager[cols];
                int colSpan = 1;
                int rowSpan = 1;

                // A column is taken over by the earlier cell while its SkipCounter is positive,
                // and also once this row's own cells are used up, so a short row is filled from
                // entries left by rows above. With no such cell the walk stops and the remaining
                // columns keep their limits.
                if (span.SkipCounter > 0 || cells >= cellsCount)
                {
                    cell = span.Cell;

                    if (cell == null)
                    {
                        break;
                    }

                    colSpan = cell.ColSpan;
                    // The row count comes from the entry, not from the cell, so the write further
                    // down stores the same value back.
                    rowSpan = span.SkipCounter;
                }
                else
                {
                    if (cells >= cellsCount)
                    {
                        break;
                    }

                    // Own cells are consumed in order, one per starting column; a cell spanning n
                    // columns uses one index but covers n columns.
                    cell = _cells[cells];
                    colSpan = cell.ColSpan;
                    rowSpan = cell.RowSpan;
                    cells++;
                }

                // A single-column cell sets its column's limits directly; a wider cell goes to the
                // else branch, which shares its width among the spanned columns.
                if (colSpan == 1)
                {
                    float min = 0;
                    float max = 0;

                    // Get margins resolved.
                    float margins = col.MarginsResolved.Left + col.MarginsResolved.Right;

                    // Get constraints...
                    switch (col.Width.Type)
                    {
                        // A fixed width pins both limits to the same value.
                        case WidthType.Fixed:
                            min = ((FixedWidth)col.Width).Value;
                            max = min;
                            break;
                        case WidthType.Relative:
                            {
                                // Relative width is a percentage of the scene width less this
                                // column's margins. Min starts at 0, and the optional constraint
                                // is applied to both limits.
                                RelativeWidth tmp = (RelativeWidth)col.Width;
                                max = composition.Scene.Width - margins;
                                max = max * (tmp.Value / 100);

                                if (tmp.Constraint != null)
                                {
                                    min = tmp.Constraint.Apply(min);
                                    max = tmp.Constraint.Apply(max);
                                }
                            }
                            break;
                        // A max-width column may grow to the full scene width less its margins;
                        // its min is only the margins added below.
                        case WidthType.Max:
                            max = composition.Scene.Width - margins;
                            break;
                        case WidthType.Auto:
                            // Only auto columns measure the cell itself; GetBounds yields the
                            // content's narrowest and widest width.
                            Bounds bounds = cell.GetBounds(composition, graphics);
                            min = bounds.Min;
                            max = bounds.Max;
                            break;
                    }

                    // Adding the margins resolved again - max also.
                    min += margins;
                    // Both limits now include both margins: a fixed 100 column with 4 + 4 margins
                    // records 108 for min and max.
                    max += margins;

                    // The entry now remembers which cell occupies the column and for how many
                    // rows; following rows read this at the top of the loop.
                    span.SkipCounter = rowSpan;
                    span.Cell = cell;

                    // Min and Max only grow, so the column keeps the largest demand seen over all
                    // rows.
                    if (span.Min < min)
                    {
                        span.Min = min;
                    }

                    if (span.Max < max)
                    {
                        span.Max = max;
                    }

                    cols++;
                }
                else
                {
                    // For a cell spanning several columns, a first pass adds up in emax what the
                    // non-auto columns in the span already claim and counts the auto columns.
                    // Whatever the cell's widest bound needs beyond that is split evenly over the
                    // auto columns.
                    float emax = 0;
                    float same = 0;
                    float autoWidth = 0;
                    int spanIndex = 0;
                    int spanCols = cols;
                    int spanAuto = 0;

                    // The span is cut at the last grid column, so a ColSpan that runs past the
                    // grid covers only the columns that exist.
                    while (spanIndex < colSpan && spanCols < colsCount)
                    {
                        col = columns[spanCols];

                        float margins = col.MarginsResolved.Left + col.MarginsResolved.Right;

                        switch (col.Width.Type)
                        {
                            case WidthType.Fixed:
                                // A fixed column contributes its width plus both margins.
                                emax += ((FixedWidth)col.Width).Value + margins;
                                break;
                            case WidthType.Relative:
                                {
                                    RelativeWidth tmp = ((RelativeWidth)col.Width);
                                    // Without a constraint, a 500 wide scene, 5 + 5 margins and a
                                    // value of 20 give 490 * 20 / 100 = 98, so emax grows by 98 +
                                    // 10 = 108.
                                    float max = (composition.Scene.Width - margins) * tmp.Value / 100;

                                    if (tmp.Constraint != null)
                                    {
                                        max = tmp.Constraint.Apply(max);
                                    }

                                    emax += max + margins;
                                }
                                break;
                            case WidthType.Max:
                                // A max column counts as the full scene width toward emax.
                                emax += +composition.Scene.Width;
                                break;
                            case WidthType.Auto:
                                // Auto columns are only counted here; their share comes from the
                                // division below.
                                spanAuto++;

                                // This is our thesis: If one of the auto-sizing 
                                // columns has margins, they will only be added to 
                                // the first or the last, if the cell's spans 
                                // overlay to it.
                                if (spanIndex == 0)
                                {
                                    same += col.MarginsResolved.Left;
                                }

                                if (spanIndex == colSpan - 1)
                                {
                                    same += col.MarginsResolved.Right;
                                }

                                break;
                        }

                        spanCols++;
                        spanIndex++;
                    }

                    // Avoid devide by zero.
                    if (spanAuto > 0)
                    {
                        // A cell whose widest bound is 300 spans a fixed 100 column with 5 + 5
                        // margins and two auto columns, the last with a right margin of 5. Then
                        // emax is 110, same is 5, and each auto column gets (300 + 5 - 110) / 2 =
                        // 97.5.
                        autoWidth = (cell.GetBounds(composition, graphics).Max + same - emax) / spanAuto;
                    }

                    // If the non-auto columns already cover the cell, the share would be negative,
                    // so it is held at zero and the auto columns gain nothing from this cell.
                    if (autoWidth < 0)
                    {
                        autoWidth = 0;
                    }

                    // The second pass walks the same columns again, this time advancing cols
                    // itself, so the outer loop resumes after the span.
                    spanIndex = 0;

                    while (spanIndex < colSpan && cols < colsCount)
                    {
                        col = columns[cols];
                        // Every spanned column has its own entry updated, all pointing at the same
                        // cell and row count.
                        span = boundsManager[cols];

                        float min = 0;
                        float max = 0;

                        // Get margins resolved.
                        float margins = col.MarginsResolved.Left + col.MarginsResolved.Right;

                        // Get constraints...
                        switch (col.Width.Type)
                        {
                            case WidthType.Fixed:
                                min = ((FixedWidth)col.Width).Value;
                                max = min;
                                break;
                            case WidthType.Relative:
                                {
                                    // Same rules as the single-column case: a percentage of the
                                    // scene width less margins, with the constraint applied to
                                    // both limits.
                                    RelativeWidth tmp = (RelativeWidth)col.Width;
                                    max = composition.Scene.Width - margins;
                                    max = max * (tmp.Value / 100);

                                    if (tmp.Constraint != null)
                                    {
                                        min = tmp.Constraint.Apply(min);
                                        max = tmp.Constraint.Apply(max);
                                    }
                                }
                                break;
                            case WidthType.Max:
                                max = composition.Scene.Width - margins;
                                break;
                            case WidthType.Auto:
                                // Subtracting the margins here and adding them back below makes an
                                // auto column's recorded max exactly autoWidth (97.5 in the
                                // example above), while its min is only its margins.
                                max = autoWidth - margins;
                                break;
                        }

                        // Adding the margins resolved again - max also.
                        min += margins;
                        max += margins;

                        span.SkipCounter = rowSpan;
                        span.Cell = cell;

                        // As in the single-column case, the limits only grow.
                        if (span.Min < min)
                        {
                            span.Min = min;
                        }

                        if (span.Max < max)
                        {
                            span.Max = max;
                        }

                        cols++;
                        spanIndex++;
                    }
                }
            }
        }

        public void InitializeParent(IGrid parent)
        {
            // A null parent is refused, so once set, Parent stays non-null.
            if (parent == null)
            {
                throw new System.ArgumentNullException("parent");
            }

            this.parent = parent;
        }

        #endregion Internal

        #region Typed Internal

        // <summary>
        // Measures the row.
        // </summary>
        public MeasureResult Measure(Composition composition, IGraphics graphics, MeasureMode mode, SpanManager spanManager)
        {
            // This is the target height for non-auto rows; it stays 0 for auto rows, which are
            // sized from their cells. It is worked out again on every call, so after a page break
            // Relative and Max follow the space left on the new page.
            float height = 0;

            switch (_height.Type)
            {
                case HeightType.Fixed:
                    height = ((FixedHeight)_height).Value;
                    break;
                case HeightType.Relative:
                    {
                        // Relative height is a percentage of the height left in the composition
                        // after the row's top and bottom margins, then bounded by the optional
                        // constraint.
                        RelativeHeight tmp = (RelativeHeight)_height;
                        height = composition.ResidualHeight - MarginsResolved.Top - MarginsResolved.Bottom;
                        height = height * (tmp.Value / 100);

                        if (tmp.Constraint != null)
                        {
                            height = tmp.Constraint.Apply(height);
                        }
                    }
                    break;
                case HeightType.Max:
                    // Max takes all remaining height between the margins.
                    height = composition.ResidualHeight - MarginsResolved.Top - MarginsResolved.Bottom;
                    break;
            }

            // A residual smaller than the margins would give a negative height, so it is held at
            // zero.
            if (height < 0)
            {
                height = 0;
            }

            // The loop re-enters the switch through continue after every state change and leaves
            // only by returning. Because _state persists between calls, a row broken across pages
            // resumes where it stopped.
            for (;;)
                switch (_state)
                {
                    #region case

                    case MeasureState.Start:
                        // A plain start clears _freshBreak: the row is not known to sit at the top
                        // of a new page, so breaking before it can still gain space.
                        _freshBreak = false;

                        // Normal mode first checks that the row fits; the flush modes skip the
                        // check and go straight to placement.
                        switch (mode)
                        {
                            case MeasureMode.Normal:
                                _state = MeasureState.CheckOffset;
                                continue;
                            case MeasureMode.Flush:
                            case MeasureMode.MasterFlush:
                                _state = MeasureState.Create;
                                continue;
                        }

                        // Not really since all Measure modes are covered above.
                        continue;
                    #endregion
                    #region case

                    case MeasureState.FreshBreak:
                        // This state is entered after this method returned a break and the caller
                        // moved on. _freshBreak tells the later steps that breaking again would
                        // gain no space.
                        _freshBreak = true;

                        switch (mode)
                        {
                            case MeasureMode.Normal:
                                _state = MeasureState.CheckOffset;
                                continue;
                            case MeasureMode.Flush:
                            case MeasureMode.MasterFlush:
                                _state = MeasureState.Create;
                                continue;
                        }

                        // Not really since all Measure modes are covered above.
                        continue;
                    #endregion
                    #region case

                    case MeasureState.CheckOffset:
                        // The space needed up front is the vertical margins plus the target height
                        // when it is not auto. A fixed 15 row with 5 + 5 margins needs 25, so with
                        // 20 left it asks for a break; auto rows only check their margins here.
                        float check = MarginsResolved.Top + MarginsResolved.Bottom;

                        if (_height.Type != HeightType.Auto)
                        {
                            check += height;
                        }

                        if (composition.ResidualHeight < check)
                        {
                            // Returning BreakBefore with the state set to FreshBreak makes the
                            // next call take the same route with _freshBreak set.
                            _state = MeasureState.FreshBreak;
                            return MeasureResult.BreakBefore;
                        }

                        _state = MeasureState.Create;
                        continue;
                    #endregion
                    #region case

                    case MeasureState.Create:
                        {
                            // The scene is saved before it is moved to the row's position, so it
                            // can be restored after the cells are placed.
                            composition.SaveScene();
                            Scene scene = composition.Scene;

                            // The row starts below the height the composition has already used,
                            // plus its own top margin.
                            scene.Top = (scene.Top + (composition.ActiveHeight + MarginsResolved.Top));
                            // The scene height becomes what remains after both margins, which is
                            // the space the cells may fill.
                            composition.Scene.Height = composition.ResidualHeight - MarginsResolved.Top - MarginsResolved.Bottom;
                            // Only auto-height rows in normal mode take Layout, which lets cells
                            // break across pages. Fixed, relative and max rows, and every flush
                            // call, go to Flush.
                            if (mode == MeasureMode.Normal && _height.Type == HeightType.Auto)
                            {
                                _state = MeasureState.Layout;
                            }
                            else
                            {
                                _state = MeasureState.Flush;
                            }
                        }
                        continue;
                    #endregion
                    #region case

                    case MeasureState.Layout:
                        {
                            // The content count is noted so that everything this pass adds can be
                            // removed if the row has to be redone.
                            int content = composition.Content.Count;
                            // layout means the row must be rolled back, measure means some cell
                            // still has content for the next page, and finished means no cell
                            // placed anything non-empty.
                            bool layout = false;
                            bool measure = false;
                            bool finished = true;
                            int cells = 0;
                            int cellsCount = _cells.Count;
                            GridColumnCollection columns = _grid.Columns;
                            int cols = 0;
                            int colsCount = columns.Count;
                            // New span entries for this row are collected per column and copied
                            // into the shared manager only if the row keeps content.
                            SpanManager.Entry[] spanManagerEx = new SpanManager.Entry[colsCount];
                            #region while

                            // The walk stops early once a cell asks for a break before it, since
                            // the whole row is then redone.
                            while (!layout && cols < colsCount)
                            {
                                GridColumn col = null;
                                SpanManager.Entry span = null;
                                GridCell cell = null;
                                Area area = null;
                                int colSpan = 1;
                                int rowSpan = 1;
                                bool rowSpanAdjust = false;

                                // Without a span manager, every column takes this row's own cells.
                                if (spanManager != null)
                                {
                                    span = spanManager[cols];
                                }

                                #region if

                                // A column still held by a cell from a row above, or any column
                                // after this row's cells run out, is handled by the entry's cell.
                                if (span != null && (span.SkipCounter > 0 || cells >= cellsCount))
                                {
                                    cell = span.Cell;

                                    if (cell == null)
                                    {
                                        break;
                                    }

                                    colSpan = cell.ColSpan;
                                    rowSpan = span.SkipCounter;

                                    // A cell from above in its last spanned row that has not
                                    // finished, with no fresh break, still has content left, so
                                    // the row as a whole reports a content break.
                                    if (!cell.Measured && !spanManager.FreshBreak && span.SkipCounter == 1)
                                    {
                                        measure = true;
                                    }

                                    // A finished cell, or any such cell when a break lies ahead,
                                    // is not measured again; its existing area is reused and later
                                    // stretched to this row's bottom.
                                    if ((cell.Measured && !spanManager.FreshBreak) || spanManager.BreakAhead)
                                    {
                                        rowSpanAdjust = true;
                                        area = span.Area;
                                    }
                                }
                                else
                                {
                                    if (cells >= cellsCount)
                                    {
                                        break;
                                    }

                                    cell = _cells[cells];
                                    colSpan = cell.ColSpan;
                                    rowSpan = cell.RowSpan;
                                    cells++;
                                }

                                #endregion
                                // span is reset so it can track the cell's first new entry, the
                                // one that will carry its area.
                                span = null;
                                float width = 0;
                                #region for

                                // Besides summing the width, this loop advances cols past every
                                // column the cell covers.
                                for (int temp = 0; temp < colSpan && cols < colsCount; cols++, temp++)
                                {
                                    col = columns[cols];

                                    // Every spanned column gets an entry, but only the first one
                                    // receives the area, so the height loops below touch each cell
                                    // once.
                                    if (span == null)
                                    {
                                        span = new SpanManager.Entry(rowSpan, cell, null);
                                        spanManagerEx[cols] = span;
                                    }
                                    else
                                    {
                                        spanManagerEx[cols] = new SpanManager.Entry(rowSpan, cell, null);
                                    }

                                    if (temp == 0)
                                    {
                                        Scene scene = composition.Scene;

                                        // The scene moves right by the first column's left margin,
                                        // where the cell's content begins.
                                        scene.Left = (scene.Left + col.MarginsResolved.Left);
                                    }

                                    // Two spanned columns of active width 100 and 80, each with 4
                                    // + 4 margins, give 100 + 4 + 4 + 80 = 188. The inner margins
                                    // join the cell, while the outer ones stay outside it.
                                    width += col.ActiveWidth;

                                    if (temp < colSpan - 1)
                                    {
                                        width += col.MarginsResolved.Right;
                                    }

                                    if (temp > 0)
                                    {
                                        width += col.MarginsResolved.Left;
                                    }
                                }
                                #endregion for

                                #region if

                                // Cells marked rowSpanAdjust add no content here.
                                if (!rowSpanAdjust)
                                {
                                    #region if

                                    if (!cell.Measured)
                                    {
                                        // The cell is laid out at the combined width of its
                                        // spanned columns.
                                        cell.ActiveWidth = width;

                                        switch (cell.Measure(composition, graphics, MeasureMode.Normal))
                                        {
                                            // A cell that cannot start on this page forces the
                                            // whole row to be redone.
                                            case MeasureResult.BreakBefore:
                                                layout = true;
                                                break;
                                            // A cell that overflowed leaves content for the next
                                            // page.
                                            case MeasureResult.ContentBreak:
                                                measure = true;
                                                break;
                                        }

                                        if (!layout)
                                        {
                                            // The area the cell just added is the last item in the
                                            // content.
                                            area = composition.Content[composition.Content.Count - 1];

                                            // Any non-empty area means the row placed content, so
                                            // the row is kept.
                                            if (!area.Empty)
                                            {
                                                finished = false;
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // An already finished cell gets an empty area carrying its
                                        // borders, paddings and background, so the cell's frame
                                        // still occupies this row.
                                        area = new Area();
                                        area.Left = composition.Scene.Left;
                                        area.Top = composition.Scene.Top;
                                        area.Width = cell.ActiveWidth;
                                        area.Borders = cell.BordersResolved;
                                        area.Paddings = cell.Paddings;
                                        area.Background = cell.Background;
                                        composition.Content.Add(area);
                                        area.Parent = composition;
                                    }

                                    #endregion
                                }

                                #endregion
                                #region if

                                if (span != null)
                                {
                                    // Only the first entry of the cell receives the area.
                                    span.Area = (area);
                                }
                                #endregion

                                {
                                    Scene scene = composition.Scene;

                                    // The scene advances past the cell's width and the right
                                    // margin of the last spanned column, to where the next cell
                                    // starts.
                                    scene.Left = (scene.Left + (cell.ActiveWidth + col.MarginsResolved.Right));
                                }
                            }
                            #endregion while

                            #region if

                            // For a KeepSolid row, a split is turned into a full rollback, unless
                            // the row already starts on a fresh page where breaking would not
                            // help.
                            if (!_freshBreak && _keepSolid && measure)
                            {
                                layout = true;
                            }
                            #endregion
                            #region if

                            // If cells have more content but nothing non-empty fit here, the row
                            // breaks before itself rather than leaving an empty piece behind.
                            if (finished && measure)
                            {
                                layout = true;
                            }
                            #endregion
                            #region if
                            {
                                if (layout)
                                {
                                    // The rollback resets the cells, removes everything added
                                    // since the pass began and restores the scene, so the next
                                    // attempt starts clean.
                                    Reset();
                                    composition.Content.RemoveRange(content, composition.Content.Count - content);
                                    composition.RestoreScene();

                                    // The first failure asks for a new page. After a fresh break,
                                    // another break would not help, so the row is forced out
                                    // through Flush instead.
                                    if (!_freshBreak)
                                    {
                                        _state = MeasureState.FreshBreak;
                                        return MeasureResult.BreakBefore;
                                    }
                                    else
                                    {
                                        _state = MeasureState.Flush;
                                        continue;
                                    }
                                }
                            }
                            #endregion

                            #region if

                            if (finished)
                            {
                                // Only empty areas were added, so they are dropped and the span
                                // manager is left as it was.
                                composition.Content.RemoveRange(content, composition.Content.Count - content);
                            }
                            else if (spanManager != null)
                            {
                                cols = 0;

                                foreach (SpanManager.Entry span in spanManagerEx)
                                {
                                    #region if

                                    if (span != null)
                                    {
                                        // Entries are copied only for columns this row touched, so
                                        // other columns keep their earlier state.
                                        spanManager[cols] = span;
                                    }
                                    #endregion

                                    cols++;
                                }
                            }
                            if (!finished)
                            {
                                // The row's bottom is the lowest bottom among its cells' areas.
                                float pos = composition.Scene.Top;

                                foreach (SpanManager.Entry span in spanManagerEx)
                                {
                                    if (span != null && span.Cell != null && span.Area != null)
                                    {
                                        Area area = span.Area;
                                        float cellCheck = area.Top + area.Height;

                                        if (pos < cellCheck)
                                        {
                                            pos = cellCheck;
                                        }
                                    }
                                }

                                foreach (SpanManager.Entry span in spanManagerEx)
                                {
                                    if (span != null && span.Cell != null && span.Area != null)
                                    {
                                        GridCell cell = span.Cell;
                                        Area area = span.Area;
                                        // Each area is stretched to the common bottom so all cells
                                        // of the row end on the same line, and compositions
                                        // realign their content within the new height.
                                        area.Height = (pos - area.Top);

                                        if (area is Composition)
                                        {
                                            area.ResetScene();
                                            Composition.AlignHorizontal((Composition)area, cell.AlignmentResolved, Layout.Vertical);
                                            Composition.AlignVertical((Composition)area, cell.AlignmentResolved, Layout.Vertical);
                                        }
                                    }
                                }

                                // _activeHeight is the row height without margins; this path
                                // leaves composition.ActiveHeight unchanged.
                                _activeHeight = pos - composition.Scene.Top;
                            }

                            #endregion
                            // This restores the scene saved at Create.
                            composition.RestoreScene();

                            // With content still pending, the row returns ContentBreak and
                            // continues from the FreshBreak state on the next call.
                            if (measure)
                            {
                                _state = MeasureState.FreshBreak;
                                return MeasureResult.ContentBreak;
                            }
                        }
                        {
                            _state = MeasureState.End;
                        }

                        continue;
                    #endregion
                    #region case

                    case MeasureState.Flush:
                        {
                            int content = composition.Content.Count;
                            bool finished = true;
                            // bottomHeight collects the tallest area among single-row cells;
                            // multi-row cells do not set the row height on this path.
                            float bottomHeight = 0;
                            int cells = 0;
                            int cellsCount = _cells.Count;
                            GridColumnCollection columns = _grid.Columns;
                            int cols = 0;
                            int colsCount = columns.Count;
                            SpanManager.Entry[] spanManagerEx = new SpanManager.Entry[colsCount];
                            #region while

                            while (cols < colsCount)
                            {
                                GridColumn col = null;
                                SpanManager.Entry span = null;
                                GridCell cell = null;
                                Area area = null;
                                int colSpan = 1;
                                int rowSpan = 1;
                                // Here layout means that the cell's existing area is reused
                                // instead of laying the cell out again.
                                bool layout = false;

                                if (spanManager != null)
                                {
                                    span = spanManager[cols];
                                }

                                #region if

                                if (span != null && (span.SkipCounter > 0 || cells >= cellsCount))
                                {
                                    cell = span.Cell;

                                    if (cell == null)
                                    {
                                        break;
                                    }

                                    colSpan = cell.ColSpan;
                                    rowSpan = span.SkipCounter;

                                    // In MasterFlush every cell continuing from above keeps its
                                    // area. Otherwise it keeps its area when it is measured and
                                    // there was no fresh break, or when a break lies ahead.
                                    if (!(mode != MeasureMode.MasterFlush && (!cell.Measured || spanManager.FreshBreak) && !spanManager.BreakAhead))
                                    {
                                        layout = true;
                                        area = span.Area;
                                    }
                                }
                                else
                                {
                                    if (cells >= cellsCount)
                                    {
                                        break;
                                    }

                                    cell = _cells[cells];
                                    colSpan = cell.ColSpan;
                                    rowSpan = cell.RowSpan;
                                    cells++;
                                }
                                #endregion

                                span = null;
                                float width = 0;
                                #region for

                                for (int temp = 0; temp < colSpan && cols < colsCount; cols++, temp++)
                                {
                                    col = columns[cols];

                                    if (span == null)
                                    {
                                        span = new SpanManager.Entry(rowSpan, cell, null);
                                        spanManagerEx[cols] = span;
                                    }
                                    else
                                    {
                                        spanManagerEx[cols] = new SpanManager.Entry(rowSpan, cell, null);
                                    }

                                    if (temp == 0)
                                    {
                                        Scene scene = composition.Scene;

                                        scene.Left = (scene.Left + col.MarginsResolved.Left);
                                    }

                                    width += col.ActiveWidth;

                                    if (temp < colSpan - 1)
                                    {
                                        width += col.MarginsResolved.Right;
                                    }

                                    if (temp > 0)
                                    {
                                        width += col.MarginsResolved.Left;
                                    }
                                }
                                #endregion for

                                #region if

                                if (!layout)
                                {
                                    bool create = true;
                                    #region if

                                    if (!cell.Measured)
                                    {
                                        cell.ActiveWidth = width;
                                        // Counting content before and after the call tells whether
                                        // the cell added an area at all.
                                        int currentContent = composition.Content.Count;

                                        // MasterFlush, or a single-row cell, forces the cell out
                                        // completely. A multi-row cell in a plain flush is
                                        // measured normally so it can carry on into the rows it
                                        // spans.
                                        if (mode == MeasureMode.MasterFlush || cell.RowSpan == 1)
                                        {
                                            cell.Measure(composition, graphics, MeasureMode.MasterFlush);
                                        }
                                        else
                                        {
                                            cell.Measure(composition, graphics, MeasureMode.Normal);
                                        }

                                        int currentContent2 = composition.Content.Count;
                                        #region if

                                        // If the cell added content, its last area is used;
                                        // otherwise a placeholder area is created below.
                                        if (currentContent < currentContent2)
                                        {
                                            area = composition.Content[composition.Content.Count - 1];

                                            if (!area.Empty)
                                            {
                                                // Only single-row cells set the flush height.
                                                if (cell.RowSpan == 1)
                                                {
                                                    float areaHeight = area.Height;

                                                    if (bottomHeight < areaHeight)
                                                    {
                                                        bottomHeight = areaHeight;
                                                    }
                                                }

                                                finished = false;
                                            }
                                            create = false;
                                        }

                                        #endregion
                                    }

                                    #endregion
                                    #region if

                                    // This placeholder keeps the borders, paddings and background
                                    // of a cell that added no area.
                                    if (create)
                                    {
                                        area = new Area();
                                        area.Left = composition.Scene.Left;
                                        area.Top = composition.Scene.Top;
                                        area.Width = cell.ActiveWidth;
                                        area.Borders = cell.BordersResolved;
                                        area.Paddings = cell.Paddings;
                                        area.Background = cell.Background;
                                        composition.Content.Add(area);
                                        area.Parent = composition;
                                    }

                                    #endregion
                                }

                                #endregion
                                #region if

                                if (span != null)
                                {
                                    span.Area = (area);
                                }
                                #endregion

                                {
                                    Scene scene = composition.Scene;

                                    scene.Left = (scene.Left + (cell.ActiveWidth + col.MarginsResolved.Right));
                                }
                            }
                            #endregion while

                            #region if

                            // Outside MasterFlush, a row that placed nothing is rolled back. At
                            // the top of a fresh page it then ends with Ok and no content;
                            // otherwise it asks for a new page first.
                            if (mode != MeasureMode.MasterFlush && finished)
                            {
                                Reset();
                                composition.Content.RemoveRange(content, composition.Content.Count - content);
                                composition.RestoreScene();
                                if (_freshBreak)
                                {
                                    _state = MeasureState.End;
                                    continue;
                                }

                                _state = MeasureState.FreshBreak;
                                return MeasureResult.BreakBefore;
                            }
                            #endregion

                            #region if

                            // Once the row is kept, its entries are committed to the shared
                            // manager.
                            if (spanManager != null)
                            {
                                cols = 0;

                                foreach (SpanManager.Entry span in spanManagerEx)
                                {
                                    #region if

                                    if (span != null)
                                    {
                                        spanManager[cols] = span;
                                    }
                                    #endregion

                                    cols++;
                                }
                            }
                            #endregion

                            #region if

                            // A set height replaces the tallest-cell height, so the row height is
                            // the target regardless of the cells' areas.
                            if (_height.Type != HeightType.Auto)
                            {
                                bottomHeight = height;
                            }
                            #endregion

                            float pos = composition.Scene.Top + bottomHeight;

                            #region if

                            // MasterFlush also lets cells ending in this row push the bottom down:
                            // every such cell in auto rows, but only multi-row cells otherwise,
                            // since single-row cells of a set-height row take the target.
                            if (mode == MeasureMode.MasterFlush)
                            {
                                foreach (SpanManager.Entry span in spanManagerEx)
                                {
                                    #region if

                                    if (span != null && span.Cell != null && span.Area != null)
                                    {
                                        #region if

                                        if (_height.Type == HeightType.Auto || _height.Type != HeightType.Auto && span.Cell.RowSpan > 1)
                                        {
                                            #region if

                                            // SkipCounter 1 marks a cell in its last spanned row.
                                            if (span.SkipCounter == 1)
                                            {
                                                Area area = span.Area;
                                                float cellCheck = area.Top + area.Height;

                                                if (pos < cellCheck)
                                                {
                                                    pos = cellCheck;
                                                }
                                            }
                                            #endregion
                                        }

                                        #endregion
                                    }
                                    #endregion
                                }

                                // bottomHeight becomes the row height measured from the scene top.
                                bottomHeight = pos - composition.Scene.Top;
                            }

                            #endregion

                            foreach (SpanManager.Entry span in spanManagerEx)
                            {
                                #region if

                                if (span != null && span.Cell != null && span.Area != null)
                                {
                                    #region if

                                    // Areas are stretched for single-row cells, and in MasterFlush
                                    // also for multi-row cells ending here. Multi-row cells that
                                    // continue below keep their height.
                                    if (mode == MeasureMode.MasterFlush && span.SkipCounter == 1 || span.Cell.RowSpan == 1)
                                    {
                                        GridCell cell = span.Cell;
                                        Area area = span.Area;
                                        area.Height = (pos - area.Top);
                                        if (area is Composition)
                                        {
                                            area.ResetScene();
                                            Composition.AlignHorizontal((Composition)area, cell.AlignmentResolved, Layout.Vertical);
                                            Composition.AlignVertical((Composition)area, cell.AlignmentResolved, Layout.Vertical);
                                        }
                                    }
                                    #endregion
                                }
                                #endregion
                            }

                            #region if

                            if (mode == MeasureMode.MasterFlush)
                            {
                                // Only MasterFlush advances the composition's used height, by the
                                // row plus its margins: a 30 high row with 2 + 3 margins adds 35,
                                // so the next row's Create starts below it.
                                composition.ActiveHeight = composition.ActiveHeight + (bottomHeight + MarginsResolved.Top + MarginsResolved.Bottom);
                            }
                            #endregion

                            // As in Layout, the recorded row height excludes margins.
                            _activeHeight = bottomHeight;
                            composition.RestoreScene();
                        }
                        {
                            _state = MeasureState.End;
                        }
                        continue;
                    #endregion
                    #region case

                    case MeasureState.End:
                        // Ok is returned with the state set to Create, so a later call with no
                        // state change goes straight to placement and skips the Start checks.
                        _state = MeasureState.Create;
                        return MeasureResult.Ok;
                    #endregion


                    #region default

                    default:
                        continue;
                    #endregion
                }
        }

        #endregion Typed Internal

        #region Protected

        // <summary>
        // Applies possibly defined patterns to the attached cell.
        // </summary>
        protected virtual void ApplyPattern(IGridCell cell)
        {
            // Regular rows take the grid pattern's row cell settings; without a pattern the cell
            // is left as created.
            if (_grid.Pattern != null)
            {
                _grid.Pattern.Row.Cell.Apply(cell);
            }
        }

        #endregion Protected

        #region Base Class Overrides

        // <summary>
        // Measures the element.
        // </summary>
        public override MeasureResult Measure(Composition composition, IGraphics graphics, MeasureMode mode)
        {
            // With no span manager, no cells from rows above are considered, and the walk stops
            // once this row's own cells run out.
            return Measure(composition, graphics, mode, null);
        }

        // <summary>
        // Processes the element with the specified <see cref="Visitor"/> object.
        // </summary>
        public override void Process(Visitor visitor)
        {
            // The visitor sees the row before its cells and Exit after them, so it can bracket the
            // cells with the row.
            visitor.Process(this);

            foreach (GridCell item in _cells)
            {
                item.Process(visitor);
            }
            
            visitor.Exit(this);
        }

        // <summary>
        // Resets the element to its initial state.
        // </summary>
        public override void Reset()
        {
            // Cells are reset along with the row, which lets Measure discard a partial layout and
            // measure the cells again.
            foreach (GridCell item in _cells)
            {
                item.Reset();
            }

            _activeHeight = 0;
            base.Reset();
        }

        // <summary>
        // Represents the instance of the implementing class as an enumerated 
        // constant value.
        // </summary>
        public override ElementType Type
        {
            get
            {
                // GridDivider and GridFooter override this with their own kinds.
                return ElementType.GridRow;
            }
        }

        #endregion Base Class Overrides

        #region Private Members

        /// <summary>
        /// This is the shared fallback returned by MarginsResolved, a single instance for every row
        /// without own margins.
        /// </summary>
        private static VerticalMargins DefaultMargins = new VerticalMargins();

        #endregion Private Members

        #region Internal Members

        // <summary>
        // The parent grid.
        // </summary>
        protected Grid _grid;

        // <summary>
        // The height of the row.
        // </summary>
        protected Height _height;

        // <summary>
        // The cells of the row.
        // </summary>
        protected GridCellCollection _cells;

        // <summary>
        // The command whether the element is kept in one piece.
        // </summary>
        protected bool _keepSolid;

        // <summary>
        // The command whether the element must be on the same page as its following one.
        // </summary>
        protected bool _keepWithNext;

        // <summary>
        // The active height.
        // </summary>
        protected float _activeHeight;

        #endregion Internal Members

        #region Private Members
        
        /// <summary>
        /// Set only by InitializeParent, and returned by Parent.
        /// </summary>
        private IGrid parent;
        /// <summary>
        /// Null until it is assigned or the Margins getter is read; while null, MarginsResolved
        /// uses DefaultMargins.
        /// </summary>
        private VerticalMargins _margins;
        
        #endregion Private Members
    }
}
