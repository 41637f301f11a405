/*
 * Lays out a table of columns and rows, with optional header, footer and divider bands, inside a
 * report composition, and splits it across breaks when it does not fit. Width is settled first:
 * column minimum and maximum widths are gathered into a BoundsManager by AdjustBounds, and for
 * Auto width they are summed by GetBounds. Measure then works out a height and runs a state
 * machine that builds a grid composition holding the header, a body container of rows, the divider
 * and the footer. _state, _marker, _bodyCounter and _spanManager survive between Measure calls, so
 * one grid can be measured piece by piece over several compositions until Reset clears them.
 * Process walks the same parts with a visitor.
 */
#region Using directives



using Infragistics.Documents.Report;
using Infragistics.Documents.Report.Projection;
using Infragistics.Documents.Graphics;
using System;
using System.Drawing;

using Infragistics.Documents.Report.Grid;

#endregion // Using directives

namespace Infragistics.Documents.Report.Grid
{
	/// <summary>
	/// Block element that lays out a table and keeps its measuring progress between Measure calls
	/// so that its rows can continue after a break.
	/// </summary>
	internal class Grid : DecoratedBlock
		, IGrid
	{
		#region Fields

		/// <summary>
		/// Header, footer and divider stay null until their public property is first read, and the
		/// Has* properties test these fields. Reading Header alone is therefore enough to make
		/// HasHeader true.
		/// </summary>
		private GridHeader				_header;
		private GridFooter				_footer;
		private GridDivider				_divider;
		private GridColumnCollection	_columns;
		private RowCollection			_rows;
		/// <summary>
		/// Chooses which branch of the Layout state runs. When it is true, a break that does not
		/// start on fresh space undoes every row placed in the current call and returns
		/// BreakBefore.
		/// </summary>
		private bool					_keepSolid;
		/// <summary>
		/// When true, the cells of the last placed row are stretched down to the bottom of the body
		/// container. When false, the container is shrunk to its content.
		/// </summary>
		private bool					_stretch;
		/// <summary>
		/// Set only by ApplyPattern. AddColumn and AddRow apply it to each new column or row before
		/// adding it.
		/// </summary>
		private GridPattern				_pattern;
		/// <summary>
		/// Created on the first pass through the Create state, sized to the column count at that
		/// moment, and kept across breaks until Reset sets it back to null.
		/// </summary>
		private SpanManager				_spanManager;
		/// <summary>
		/// Counts how many grid compositions have been added to a parent composition. A header that
		/// does not repeat is laid out only while this is 0.
		/// </summary>
		private int						_bodyCounter;
		/// <summary>
		/// Index of the first row that has not been placed yet. Each Layout or Flush pass starts at
		/// this row and stores the row it stopped at.
		/// </summary>
		private int						_marker;
		/// <summary>
		/// Set through InitializeParent and returned by Parent. It is never null once set.
		/// </summary>
		private object					parent;

		#endregion // Fields

		#region Constructors

		/// <summary>
		/// Starts with empty column and row collections. The header, footer, divider and pattern
		/// all stay null.
		/// </summary>
		public Grid(
			Report report
			)
			: base(
				report
			)
		{
			_columns = new GridColumnCollection();
			_rows = new RowCollection();
		} // Grid()

		#endregion // Constructors

		#region Properties

		#region Public

		public GridColumnCollection Columns
		{
			get
			{
				return _columns;
			} // get
		} // Columns

		/// <summary>
		/// Creates the divider on first access, so HasDivider becomes true even if no cells are
		/// ever added. AdjustBounds and Measure also check that Cells.Count &gt; 0 before they use
		/// it.
		/// </summary>
		public IGridDivider Divider
		{
			get
			{
				if (_divider == null)
					_divider = new GridDivider(_report, this);
				return _divider;
			} // get
		} // Divider

		public IGridFooter Footer
		{
			get
			{
				if (_footer == null)
					_footer = new GridFooter(_report, this);
				return _footer;
			} // get
		} // Footer

		public IGridHeader Header
		{
			get
			{
				if (_header == null)
					_header = new GridHeader(_report, this);
				return _header;
			} // get
		} // Header

		public bool KeepSolid
		{
			get
			{
				return _keepSolid;
			} // get
			set
			{
				_keepSolid = value;
			} // set
		} // KeepSolid

		public object Parent
		{
			get
			{
				return parent;
			} // get
		} // Parent

		/// <summary>
		/// Read-only here. It changes only through ApplyPattern.
		/// </summary>
		public GridPattern Pattern
		{
			get
			{
				return _pattern;
			} // get
		} // Pattern

		public RowCollection Rows
		{
			get
			{
				return _rows;
			} // get
		} // Rows

		public bool Stretch
		{
			get
			{
				return _stretch;
			} // get
			set
			{
				_stretch = value;
			} // set
		} // Stretch

		#endregion // Public

		#region Internal

		/// <summary>
		/// Unlike Divider, this does not create the band, so it can be used to test for one without
		/// side effects.
		/// </summary>
		internal bool HasDivider
		{
			get
			{
				return _divider != null;
			} // get
		} // HasDivider

		internal bool HasFooter
		{
			get
			{
				return _footer != null;
			} // get
		} // HasFooter

		internal bool HasHeader
		{
			get
			{
				return _header != null;
			} // get
		} // HasHeader

		#endregion // Internal

		#endregion // Properties

		#region Methods

		#region Private

		/// <summary>
		/// Feeds each band that has cells, and then every row in order, into one shared
		/// BoundsManager so that per-column minimum and maximum widths build up for the width stage
		/// of Measure and for GetBounds. The manager is Reset after each band and advanced with
		/// Next after each row, so the order here matters: bands first, then rows.
		/// </summary>
		private void AdjustBounds(
			Composition composition,
			IGraphics graphics,
			BoundsManager boundsManager
			)
		{
			if (HasHeader &&
				_header.Cells.Count > 0)
			{
				_header.AdjustBounds(
					composition,
					graphics,
					boundsManager
					);
				boundsManager.Reset();
			} // if

			if (HasFooter &&
				_footer.Cells.Count > 0)
			{
				_footer.AdjustBounds(
					composition,
					graphics,
					boundsManager
					);
				boundsManager.Reset();
			} // if

			if (HasDivider &&
				_divider.Cells.Count > 0)
			{
				_divider.AdjustBounds(
					composition,
					graphics,
					boundsManager
					);
				boundsManager.Reset();
			} // if

			foreach (GridRow row in _rows)
			{
				row.AdjustBounds(
					composition,
					graphics,
					boundsManager
					);
				boundsManager.Next();
			} // foreach
		} // AdjustBounds

		#endregion // Private

		#region Public

		/// <summary>
		/// The pattern's column style is applied before the column joins the collection and before
		/// its parent is set, so the new column is already styled when it is returned.
		/// </summary>
		public IGridColumn AddColumn(
			)
		{
			GridColumn column = new GridColumn(
				_report,
				this
				);
			if (_pattern != null)
			{
				_pattern.Column.Apply(
					column
					);
			} // if
			_columns.Add(
				column
				);
			column.InitializeParent(
				this
				);
			return column;
		} // AddColumn()

		/// <summary>
		/// Same order as AddColumn: the pattern's row style is applied, then the row is added and
		/// its parent is set.
		/// </summary>
		public IGridRow AddRow(
			)
		{
			GridRow row = new GridRow(
				_report,
				this
				);
			if (_pattern != null)
			{
				_pattern.Row.Apply(
					row
					);
			} // if
			_rows.Add(
				row
				);
			row.InitializeParent(
				this
				);
			return row;
		} // AddRow()

		/// <summary>
		/// Stores the pattern even when it is null. A null pattern stops styling of later columns
		/// and rows but does not undo styling already applied.
		/// </summary>
		public void ApplyPattern(
			GridPattern pattern
			)
		{
			_pattern = pattern;
			if (_pattern != null)
			{
				_pattern.Apply(
					this
					);
			} // if
		} // ApplyPattern()

		/// <summary>
		/// Throws ArgumentNullException on null, so Parent is never reset to null through this
		/// method.
		/// </summary>
		public void InitializeParent(
			object parent
			)
		{
			if (parent == null)
				throw new ArgumentNullException("parent");
			this.parent = parent;
		} // InitializeParent()

		/// <summary>
		/// Uses a fresh BoundsManager sized to the current column count, so each call measures the
		/// columns from scratch.
		/// </summary>
		public override Bounds GetBounds(
			Composition composition,
			IGraphics graphics
			)
		{
			return GetBounds(
				composition,
				graphics,
				new BoundsManager(
				_columns.Count
				));
		} // GetBounds()

		/// <summary>
		/// Returns the grid's minimum and maximum width, horizontal margins included. For example,
		/// a Fixed width of 200 with margins of 5 and 5 gives Bounds(210, 210). A Relative width of
		/// 50% in a 600-wide scene with margins of 10 and 10 gives (600 - 20) * 0.5 = 290, which
		/// becomes Bounds(20, 310). An unrecognised width type yields just the margins at both
		/// ends.
		/// </summary>
		private Bounds GetBounds(
			Composition composition,
			IGraphics graphics,
			BoundsManager boundsManager
			)
		{
			float minBound = 0;
			float maxBound = 0;
			// Starts as the horizontal margins. Auto width adds paddings and half border pen
			// widths to it, and the total is added to both the minimum and the maximum at the end.
			float boundFactor = _margins == null ? 0 : _margins.Left + _margins.Right;

			switch(_width.Type)
			{
				case WidthType.Fixed:
					minBound = ((FixedWidth)_width).Value;
					maxBound = minBound;
					break;
				case WidthType.Relative:
					RelativeWidth relativeWidth = (RelativeWidth)_width;
					maxBound = composition.Scene.Width - boundFactor;
					maxBound = maxBound * (relativeWidth.Value / 100);
					if (relativeWidth.Constraint != null)
					{
						// The constraint is applied to the minimum too, so a Relative width can
						// have a non-zero minimum only through its constraint.
						minBound = relativeWidth.Constraint.Apply(
							minBound
							);
						maxBound = relativeWidth.Constraint.Apply(
							maxBound
							);
					} // if
					break;
				// Max width keeps a minimum of 0, so the result is Bounds(margins, scene width).
				case WidthType.Max:
					maxBound = composition.Scene.Width - boundFactor;
					break;
				// Sums the per-column bounds collected by AdjustBounds. For example, columns with
				// min 30 and 40 and max 100 and 120, paddings of 4 and 4, and left and right pens
				// of width 2 give boundFactor 8 + 1 + 1 = 10, and so Bounds(80, 230) when margins
				// are 0.
				case WidthType.Auto:
					AdjustBounds(
						composition,
						graphics,
						boundsManager
						);
					for (int column = 0, columnCount = _columns.Count; column < columnCount; column++)
					{
						BoundsManager.Entry entry = boundsManager[column];
						minBound += entry.Min;
						maxBound += entry.Max;
					} // for
					if (_paddings != null)
					{
						boundFactor += _paddings.Left + _paddings.Right;
					} // if
					// Only half of each resolved left and right pen width is added. A side is
					// counted only when it exists and has a pen.
					if (BordersResolved.HasLeft &&
						BordersResolved.Left.Pen != null)
					{
						boundFactor += BordersResolved.Left.Pen.Width / 2;
					} // if
					if (BordersResolved.HasRight &&
						BordersResolved.Right.Pen != null)
					{
						boundFactor += BordersResolved.Right.Pen.Width / 2;
					} // if
					break;
				default:
					break;
			} // switch

			return new Bounds(
				minBound + boundFactor,
				maxBound + boundFactor
				);
		} // GetBounds()

		/// <summary>
		/// Lays out as much of the grid as fits into the composition and reports the outcome.
		/// BreakBefore means nothing was placed. ContentBreak means some rows were placed and more
		/// remain. Ok means the grid is finished. After a break the caller calls Measure again, and
		/// the method resumes from _state and _marker.
		/// </summary>
		public override MeasureResult Measure(
			Composition composition,
			IGraphics graphics,
			MeasureMode mode
			)
		{
			// These are created in the Create state and used by Layout and Flush within the same
			// call. Layout and Flush can only be reached through Create, so they are never null
			// when read there.
			Composition grid = null;
			Composition container = null;
			Composition headerComposition = null;
			Composition footerComposition = null;
			Composition dividerComposition = null;

			// Built anew on every call. The width stage fills it, and the column distribution in
			// Create reads it.
			BoundsManager boundsManager = new BoundsManager(
				_columns.Count
				);

			// stage 1 calculate width -------------------

			float width = 0;

			// Fixed, Relative and Max compute the width directly and then call AdjustBounds only
			// to fill the bounds manager. Auto gets both the width and the filled manager from
			// GetBounds. For example, Relative 50% in a 600-wide scene with margins of 10 and 10
			// gives (600 - 20) * 0.5 = 290.
			switch(_width.Type)
			{
				case WidthType.Fixed:
					width = ((FixedWidth)_width).Value;
					AdjustBounds(
						composition,
						graphics,
						boundsManager
						);
					break;
				case WidthType.Relative:
					RelativeWidth relativeWidth = (RelativeWidth)_width;
					width = composition.Scene.Width;
					if (_margins != null)
					{
						width -= (_margins.Left + _margins.Right);
					} // if
					width = width * (relativeWidth.Value / 100);
					if (relativeWidth.Constraint != null)
					{
						width = relativeWidth.Constraint.Apply(
							width
							);
					} // if
					AdjustBounds(
						composition,
						graphics,
						boundsManager
						);
					break;
				case WidthType.Max:
					width = composition.Scene.Width;
					if (_margins != null)
					{
						width -= (_margins.Left + _margins.Right);
					} // if
					AdjustBounds(
						composition,
						graphics,
						boundsManager
						);
					break;
				case WidthType.Auto:
					// GetBounds includes the horizontal margins, which is why they are subtracted
					// again after the fitted bounds are taken.
					width = GetBounds(
						composition,
						graphics,
						boundsManager
						).Fit(
						composition.Scene.Width
						);

					if (_margins != null)
					{
						width -= (_margins.Left + _margins.Right);
					} // if
					break;
				default:
					break;
			} // switch

			// Margins wider than the scene would leave a negative width, so it is clamped to 0.
			if (width < 0)
			{
				width = 0;
			} // if

			// stage 2 calculate height ------------------

			float height = 65535;

			// Relative, Max and Auto heights start from the composition's residual height less the
			// vertical margins. In MasterFlush mode an Auto height keeps its initial value, and so
			// does an unrecognised height type.
			switch (_height.Type)
			{
				case HeightType.Fixed:
					height = ((FixedHeight)_height).Value;
					break;
				case HeightType.Relative:
					RelativeHeight relativeHeight = (RelativeHeight)_height;
					height = composition.ResidualHeight;
					if (_margins != null)
					{
						height -= (_margins.Top + _margins.Bottom);
					} // if
					height = height * (relativeHeight.Value / 100);
					if (relativeHeight.Constraint != null)
					{
						height = relativeHeight.Constraint.Apply(
							height
							);
					} // if
					break;
				case HeightType.Max:
					height = composition.ResidualHeight;
					if (_margins != null)
					{
						height -= (_margins.Top + _margins.Bottom);
					} // if
					break;
				case HeightType.Auto:
					if (mode != MeasureMode.MasterFlush)
					{
						height = composition.ResidualHeight;
						if (_margins != null)
						{
							height -= (_margins.Top + _margins.Bottom);
						} // if
					} // if
					break;
				default:
					break;
			} // switch

			// Clamped for the same reason as the width: margins can exceed the residual height.
			if (height < 0)
			{
				height = 0;
			} // if

			// stage 3 layout ----------------------------

			while (true)
			switch(_state)
			{
				// Start and FreshBreak differ only in the _freshBreak flag, which records whether
				// this call begins right after a break. Normal mode first checks that the grid
				// fits, Flush mode creates only while residual height remains, and MasterFlush
				// always creates.
				case MeasureState.Start:
					_freshBreak = false;
					switch (mode)
					{
						case MeasureMode.Normal:
							_state = MeasureState.CheckOffset;
							continue;
						case MeasureMode.Flush:
							if (composition.ResidualHeight > 0)
							{
								_state = MeasureState.Create;
							}
							else
							{
								_state = MeasureState.End;
							} // else
							continue;
						case MeasureMode.MasterFlush:
							_state = MeasureState.Create;
							continue;
					} // switch
					break;
				// Entered on the call that follows a returned BreakBefore or ContentBreak.
				case MeasureState.FreshBreak:
					_freshBreak = true;
					switch (mode)
					{
						case MeasureMode.Normal:
							_state = MeasureState.CheckOffset;
							continue;
						case MeasureMode.Flush:
							if (composition.ResidualHeight > 0)
							{
								_state = MeasureState.Create;
							}
							else
							{
								_state = MeasureState.End;
							} // else
							continue;
						case MeasureMode.MasterFlush:
							_state = MeasureState.Create;
							continue;
					} // switch
					break;
				// The space needed is the vertical margins plus, for non-Auto heights, the
				// computed height. For example, margins of 5 and 5 with a Fixed height of 100 need
				// 110, so a residual of 80 returns BreakBefore and the next call re-enters through
				// FreshBreak.
				case MeasureState.CheckOffset:
					float offsetReserve = _margins == null ? 0 : _margins.Top + _margins.Bottom;
					float offsetHeight = offsetReserve;

					if (_height.Type != HeightType.Auto)
					{
						offsetHeight += height;
					} // if

					if (composition.ResidualHeight < offsetHeight)
					{
						_state = MeasureState.FreshBreak;
						return MeasureResult.BreakBefore;
					}
					else
					{
						_state = MeasureState.Create;
					} // if
					continue;
				// Builds the grid composition for this piece with the computed width and height
				// and the resolved borders, margins, paddings and background.
				case MeasureState.Create:
					grid = new Infragistics.Documents.Report.Projection.Composition();
					grid.Parent = composition;
					grid.Left = composition.Scene.Left;
					grid.Top = composition.Scene.Top;
					grid.Width = width;
					grid.Height = height;
					grid.Borders = BordersResolved;
					grid.Margins = _margins;
					grid.Paddings = _paddings;
					grid.Background = _background;

					// Outside a panel the grid is placed below what the composition already holds,
					// at ActiveHeight, and offset by its margins.
					if (_panel == null)
					{
						if (_margins != null)
						{
							grid.Left = grid.Left + _margins.Left;
							grid.Top = grid.Top + composition.ActiveHeight + _margins.Top;
						}
						else
						{
							grid.Top = grid.Top + composition.ActiveHeight;
						} // else
					}
					else
					{
						// Inside a panel the position and rotation come from the attached
						// properties Left, Top and Angle, each defaulting to 0.
						PropertyCollection properties = _panel.AttachedProperties[this];
						grid.Left = grid.Left + properties.GetValue(
							"Left",
							0f
							);
						grid.Top = grid.Top + properties.GetValue(
							"Top",
							0f
							);
						grid.RotationAngle = properties.GetValue(
							"Angle",
							0f
							);
					}  // if

					// Called after the geometry is set and before grid.Scene is read below.
					grid.ResetScene();

					// Created only once per measuring run, so span state carries over from one
					// piece to the next.
					if (_spanManager == null)
					{
						_spanManager = new SpanManager(
							_columns.Count
							);
					} // if

					// Distributes width among the columns. Fixed columns reserve their maximum
					// bound, and every other column shares what remains in proportion to its
					// maximum bound. For example, with a scene width of 500, Fixed A with max 100
					// and Auto columns B and C with max 150 and 50: the reserve is 100 and the
					// shared pool is 400, so B gets 150 * 400 / 200 = 300 and C gets 100, each
					// then reduced by its own margins.
					float reservedWidth = 0;
					float constantWidth = 0;
					int spanColumn = 0;
					foreach (GridColumn column in _columns)
					{
						BoundsManager.Entry spanBound = boundsManager[
							spanColumn
							];

						switch (column.Width.Type)
						{
							case WidthType.Fixed:
								reservedWidth += spanBound.Max;
								break;
							case WidthType.Relative:
							case WidthType.Max:
							case WidthType.Auto:
								constantWidth += spanBound.Max;
								break;
							default:
								break;
						} // switch
						spanColumn++;
					} // foreach

					// Clamped so that fixed columns wider than the grid cannot make shared columns
					// negative.
					float constantResidual = grid.Scene.Width - reservedWidth;
					if (constantResidual < 0)
					{
						constantResidual = 0;
					} // if

					spanColumn = 0;
					foreach (GridColumn column in _columns)
					{
						BoundsManager.Entry spanBound = boundsManager[
							spanColumn
							];

						switch (column.Width.Type)
						{
							case WidthType.Fixed:
								column.ActiveWidth = ((FixedWidth)column.Width).Value;
								break;
							case WidthType.Relative:
							case WidthType.Max:
							case WidthType.Auto:
								// When no shared column has a positive maximum, those columns keep
								// whatever ActiveWidth they already had.
								if (constantWidth > 0)
								{
									column.ActiveWidth = spanBound.Max * constantResidual / constantWidth;
									column.ActiveWidth -= column.MarginsResolved.Left;
									column.ActiveWidth -= column.MarginsResolved.Right;
								} // if
								break;
							default:
								break;
						} // switch
						spanColumn++;
					} // foreach

					// The body container starts with the grid scene's full size. Each band
					// reserved below subtracts its height from it.
					container = new Composition();
					container.Parent = grid;
					container.Left = grid.Scene.Left;
					container.Top = grid.Scene.Top;
					container.Width = grid.Scene.Width;
					container.Height = grid.Scene.Height;

					// Only Normal mode with Auto height lays out rows with break checks. Every
					// other case goes to Flush, which places all remaining rows at once.
					if (mode == MeasureMode.Normal &&
						_height.Type == HeightType.Auto)
					{
						_state = MeasureState.Layout;
					}
					else
					{
						_state = MeasureState.Flush;
					} // if

					// The header is measured in a Fake composition with MasterFlush to learn its
					// height, which is active height plus top and bottom margins. A header that
					// does not repeat is laid out only for the first body.
					if (HasHeader &&
						_header.Cells.Count > 0)
					{
						if (_header.Repeat ||
							_bodyCounter == 0)
						{
							headerComposition = new Composition();
							headerComposition.Parent = grid;
							headerComposition.Fake = true;
							headerComposition.Left = grid.Scene.Left;
							headerComposition.Top = grid.Scene.Top;
							headerComposition.Width = grid.Scene.Width;
							headerComposition.Height = grid.Scene.Height;
							headerComposition.ResetScene();
							_header.Reset();
							_header.Measure(
								headerComposition,
								graphics,
								MeasureMode.MasterFlush
								);
							headerComposition.Height = _header.ActiveHeight +
								_header.MarginsResolved.Top +
								_header.MarginsResolved.Bottom;
							container.Height -= headerComposition.Height;
						} // if
					} // if

					// A repeating footer is reserved on every piece, and any footer is reserved in
					// Flush. A footer that does not repeat is otherwise reserved inside Layout,
					// only when the last row is reached.
					if (HasFooter &&
						_footer.Cells.Count > 0)
					{
						if (_footer.Repeat ||
							_state == MeasureState.Flush)
						{
							footerComposition = new Composition();
							footerComposition.Parent = grid;
							footerComposition.Fake = true;
							footerComposition.Left = grid.Scene.Left;
							footerComposition.Top = grid.Scene.Top;
							footerComposition.Width = grid.Scene.Width;
							footerComposition.Height = grid.Scene.Height;
							footerComposition.ResetScene();
							_footer.Reset();
							_footer.Measure(
								footerComposition,
								graphics,
								MeasureMode.MasterFlush
								);
							footerComposition.Height = _footer.ActiveHeight +
								_footer.MarginsResolved.Top +
								_footer.MarginsResolved.Bottom;
							container.Height -= footerComposition.Height;
						} // if
					} // if

					// The divider is reserved only in the Layout state, because only that state
					// can end in a break.
					if (HasDivider &&
						_divider.Cells.Count > 0 &&
						_state == MeasureState.Layout)
					{
						dividerComposition = new Composition();
						dividerComposition.Parent = grid;
						dividerComposition.Fake = true;
						dividerComposition.Left = grid.Scene.Left;
						dividerComposition.Top = grid.Scene.Top;
						dividerComposition.Width = grid.Scene.Width;
						dividerComposition.Height = grid.Scene.Height;
						dividerComposition.ResetScene();
						_divider.Reset();
						_divider.Measure(
							dividerComposition,
							graphics,
							MeasureMode.MasterFlush
							);
						dividerComposition.Height = _divider.ActiveHeight +
							_divider.MarginsResolved.Top +
							_divider.MarginsResolved.Bottom;
						container.Height -= dividerComposition.Height;
					} // if

					container.ResetScene();

					continue;
				// Places rows from _marker. The span manager is marked first so that the rollbacks
				// below can restore its state at the start of this pass.
				case MeasureState.Layout:
					bool _break = false;
					bool _filled = false;
					int rowCounter = _marker;
					int rowCounterLimit = _rows.Count;
					int columnCounter = 0;
					int columnCounterLimit = _columns.Count;

					_spanManager.Mark();

					// KeepSolid branch. Placed rows are kept only when this call started on fresh
					// space after a break.
					if (_keepSolid)
					{
						while (!_break && rowCounter < rowCounterLimit)
						{
							GridRow row = _rows[rowCounter];

							// On the last row, a footer that does not repeat is measured and its
							// height is taken from both the container and its scene, each clamped
							// at 0.
							if (rowCounter == rowCounterLimit - 1 &&
								HasFooter &&
								_footer.Cells.Count > 0 &&
								!_footer.Repeat)
							{
								footerComposition = new Composition();
								footerComposition.Parent = grid;
								footerComposition.Fake = true;
								footerComposition.Left = grid.Scene.Left;
								footerComposition.Top = grid.Scene.Top;
								footerComposition.Width = grid.Scene.Width;
								footerComposition.Height = grid.Scene.Height;
								footerComposition.ResetScene();
								_footer.Reset();
								_footer.Measure(
									footerComposition,
									graphics,
									MeasureMode.MasterFlush
									);
								footerComposition.Height = _footer.ActiveHeight +
									_footer.MarginsResolved.Top +
									_footer.MarginsResolved.Bottom;
								container.Height -= footerComposition.Height; 

								Scene scene = container.Scene;
								scene.Height -= footerComposition.Height;
								if (container.Height < 0)
								{
									container.Height = 0;
								} // if
								if (container.Scene.Height < 0)
								{
									container.Scene.Height = 0;
								} // if
							} // if
			
							// Passing the span manager lets the row record its cells, their areas
							// and the pending row spans per column.
							MeasureResult rowResult = row.Measure(
								container,
								graphics,
								MeasureMode.Normal,
								_spanManager
								);

							// Cleared after the first row is measured, so only that row sees the
							// fresh-break flag.
							_spanManager.FreshBreak = false;

							if ((MeasureResult.BreakBefore == rowResult) ||
								(MeasureResult.ContentBreak == rowResult))
							{
								_break = true;
								_spanManager.BreakAhead = false;

								// When not on fresh space, every row from _marker through the
								// current one is reset and the span manager is rolled back, so the
								// whole set of rows moves to the next composition.
								if (!_freshBreak)
								{
									for (int markCounter = _marker; markCounter <= rowCounter; markCounter++)
									{
										row = _rows[markCounter];
										row.Reset();
									} // for

									_spanManager.Rollback();
									_spanManager.FreshBreak = true;
									_state = MeasureState.FreshBreak;
									return MeasureResult.BreakBefore;
								} // if

								// Even on fresh space, a first row that cannot start at all yields
								// BreakBefore again.
								if (_marker == rowCounter &&
									rowResult == MeasureResult.BreakBefore)
								{
									_spanManager.Rollback();
									_spanManager.FreshBreak = true;
									_state = MeasureState.FreshBreak;
									return MeasureResult.BreakBefore;
								} // if

								// After a row splits, the loop looks for a column whose span entry
								// has SkipCounter 1 and a cell not yet measured. If there is none,
								// the row counts as done, _break is cleared and the loop goes on
								// with BreakAhead set.
								if (MeasureResult.ContentBreak == rowResult)
								{
									columnCounter = 0;
									bool skipAhead = false;
									while (!skipAhead && columnCounter < columnCounterLimit)
									{
										SpanManager.Entry entryAhead = _spanManager[
											columnCounter
											];

										if (entryAhead.SkipCounter == 1)
										{
											GridCell skipCell = entryAhead.Cell;
											if (skipCell != null &&
												!skipCell.Measured)
											{
												skipAhead = true;
											} // if
										} // if
										columnCounter++;
									} // while

									if (!skipAhead)
									{
										rowCounter++;
										_break = false;
										_spanManager.BreakAhead = true;
										_spanManager.Next();
									} // if
								} // if

								// A non-null row Height sets _filled, which from then on makes
								// every cell area count toward the row bottom below.
								if (row.Height != null)
								{
									_filled = true;
								} // if
							}
							else if (MeasureResult.Ok == rowResult)
							{
								columnCounter = 0;
								bool skipAhead = false;
								while (!skipAhead && columnCounter < columnCounterLimit)
								{
									SpanManager.Entry entryAhead = _spanManager[
										columnCounter
										];
									// After a row fits, an unmeasured spanning cell with more than
									// one row left sets BreakAhead before the manager advances.
									if (entryAhead.SkipCounter > 1)
									{
										GridCell skipCell = entryAhead.Cell;
										if (skipCell != null &&
											!skipCell.Measured)
										{
											skipAhead = true;
										} // if
									} // if
									columnCounter++;
								} // while

								if (skipAhead)
								{
									_spanManager.BreakAhead = true;
								} // if

								rowCounter++;
								_spanManager.Next();
							} // else if

							// Works out the bottom of the row. It starts from the row's own extent
							// when the row has a height and nothing is filled yet, and is then
							// raised to the lowest bottom of the cell areas that start here, or of
							// all of them on a break. When the height is not filled, only cells
							// that span rows count.
							float gridHeight = 0;
							if (!_filled &&
								row.Height != null)
							{
								gridHeight = container.Scene.Top +
									container.ActiveHeight +
									row.MarginsResolved.Top +
									row.ActiveHeight;
							} // if

							bool filledHeight = _filled ||
								row.Height.Type == HeightType.Auto;

							columnCounter = 0;
							for (; columnCounter < columnCounterLimit; columnCounter++)
							{
								SpanManager.Entry entry = _spanManager[
									columnCounter
									];

								if (entry.Cell != null &&
									entry.Area != null)
								{
									if (
										(filledHeight) ||
										(
										!filledHeight &&
										entry.Cell.RowSpan > 1
										))
									{
										if (_break ||
											(entry.SkipCounter == 0))
										{
											Area cellArea = entry.Area;
											float cellHeight = cellArea.Top +
												cellArea.Height;
											if (gridHeight < cellHeight)
											{
												gridHeight = cellHeight;
											} // if
										} // if
									} // if
								} // if
							} // for

							// Stretches each counted cell area down to the common bottom, then
							// aligns its content. For example, with a bottom of 77, an area at top
							// 52 gets a height of 25.
							columnCounter = 0;
							for (; columnCounter < columnCounterLimit; columnCounter++)
							{
								SpanManager.Entry entry = _spanManager[
									columnCounter
									];

								if (entry.Cell != null &&
									entry.Area != null)
								{
									if (_break ||
										(entry.SkipCounter == 0))
									{
										GridCell cell = entry.Cell;
										Area cellArea = entry.Area;
										cellArea.Height = gridHeight - cellArea.Top;

										if (cellArea is Composition)
										{
											cellArea.ResetScene();
											Composition cellComposition = (Composition)cellArea;
											Composition.AlignHorizontal(
												cellComposition,
												cell.AlignmentResolved,
												Layout.Vertical
												);
											Composition.AlignVertical(
												cellComposition,
												cell.AlignmentResolved,
												Layout.Vertical
												);
										} // if
									} // if
								} // if
							} // for

							// Moves the container's active height to the row bottom plus the row's
							// bottom margin. For example, a bottom of 77, a scene top of 10 and a
							// margin of 2 give 69.
							container.ActiveHeight = gridHeight -
								container.Scene.Top +
								row.MarginsResolved.Bottom;
						} // while
					}
					else
					{
						// Branch without KeepSolid. freshBreak is a local copy that is cleared
						// once a row advances. breakMark holds the first row of the current run of
						// KeepWithNext rows, or -1 when there is no run.
						bool freshBreak = _freshBreak;
						int breakMark = -1;

						while (!_break && rowCounter < rowCounterLimit)
						{
							GridRow row = _rows[rowCounter];
			
							if (rowCounter == rowCounterLimit - 1 &&
								HasFooter &&
								_footer.Cells.Count > 0 &&
								!_footer.Repeat)
							{
								footerComposition = new Composition();
								footerComposition.Parent = grid;
								footerComposition.Fake = true;
								footerComposition.Left = grid.Scene.Left;
								footerComposition.Top = grid.Scene.Top;
								footerComposition.Width = grid.Scene.Width;
								footerComposition.Height = grid.Scene.Height;
								footerComposition.ResetScene();
								_footer.Reset();
								_footer.Measure(
									footerComposition,
									graphics,
									MeasureMode.MasterFlush
									);
								footerComposition.Height = _footer.ActiveHeight +
									_footer.MarginsResolved.Top +
									_footer.MarginsResolved.Bottom;
								container.Height -= footerComposition.Height; 

								Scene scene = container.Scene;
								scene.Height -= footerComposition.Height;
								if (container.Height < 0)
								{
									container.Height = 0;
								} // if
								if (container.Scene.Height < 0)
								{
									container.Scene.Height = 0;
								} // if
							} // if

							// A KeepWithNext run is marked only when this pass did not start on
							// fresh space, and the container and span manager are marked at its
							// first row so that it can be rolled back as a unit.
							if (!freshBreak)
							{
								if (row.KeepWithNext)
								{
									if (breakMark == -1)
									{
										breakMark = rowCounter;
										container.Mark();
										_spanManager.Mark();
									} // if
								} // if
							}  // if

							MeasureResult rowResult = row.Measure(
								container,
								graphics,
								MeasureMode.Normal,
								_spanManager
								);

							_spanManager.FreshBreak = false;

							if (rowResult != MeasureResult.Ok)
							{
								// When the first row on fresh space cannot start, it is measured
								// again in Flush mode to force it in. The pass then ends unless
								// that was the last row.
								if (freshBreak &&
									rowResult == MeasureResult.BreakBefore)
								{
									row.Measure(
										container,
										graphics,
										MeasureMode.Flush,
										_spanManager
										);
									breakMark = -1;
									rowCounter++;
									if (rowCounter < rowCounterLimit)
									{
										_break = true;
									} // if
								}
								else
								{
									// The first row of this call cannot start and the space is not
									// fresh, so nothing is placed and the whole grid returns
									// BreakBefore.
									if (_marker == rowCounter &&
										rowResult == MeasureResult.BreakBefore)
									{
										_spanManager.Rollback();
										_spanManager.FreshBreak = true;
										_spanManager.BreakAhead = false;

										_state = MeasureState.FreshBreak;
										return MeasureResult.BreakBefore;
									} // if

									bool rolledBack = false;

									if (rowResult == MeasureResult.BreakBefore ||
										rowResult == MeasureResult.ContentBreak)
									{
										// When a marked run is active, the container and span
										// manager are rolled back to the mark and the run's rows
										// are reset, so the run starts again in the next piece.
										if (breakMark >= 0 &&
											(row.KeepWithNext ||
											rowResult == MeasureResult.BreakBefore))
										{
											container.Rollback();
											_spanManager.Rollback();
											rolledBack = true;

											for (int markCounter = breakMark; markCounter <= rowCounter; markCounter++)
											{
												row = _rows[markCounter];
												row.Reset();
											} // for

											rowCounter = breakMark;
											breakMark = -1;
										} // if
									}
									else
									{
										// Any other non-Ok result drops the current run mark.
										breakMark = -1;
									} // else

									_break = true;
									_spanManager.BreakAhead = false;

									// A split row that was not rolled back gets the same
									// unmeasured-span check as the KeepSolid branch. If no span is
									// pending, layout continues with the next row.
									if (!rolledBack &&
										rowResult == MeasureResult.ContentBreak)
									{
										columnCounter = 0;
										bool skipAhead = false;
										while (!skipAhead && columnCounter < columnCounterLimit)
										{
											SpanManager.Entry entryAhead = _spanManager[
												columnCounter
												];

											if (entryAhead.SkipCounter == 1)
											{
												GridCell skipCell = entryAhead.Cell;
												if (skipCell != null &&
													!skipCell.Measured)
												{
													skipAhead = true;
												} // if
											} // if
											columnCounter++;
										} // while

										if (!skipAhead)
										{
											rowCounter++;
											freshBreak = false;
											_break = false;
											_spanManager.BreakAhead = true;
											_spanManager.Next();
										} // if
									} // if

									if (row.Height != null)
									{
										_filled = true;
									} // if
								} // if
							}
							else
							{
								columnCounter = 0;
								bool skipAhead = false;
								while (!skipAhead && columnCounter < columnCounterLimit)
								{
									SpanManager.Entry entryAhead = _spanManager[
										columnCounter
										];
									if (entryAhead.SkipCounter > 1)
									{
										GridCell skipCell = entryAhead.Cell;
										if (skipCell != null &&
											!skipCell.Measured)
										{
											skipAhead = true;
										} // if
									} // if
									columnCounter++;
								} // while

								if (skipAhead)
								{
									_spanManager.BreakAhead = true;
								} // if

								rowCounter++;
								freshBreak = false;
								_spanManager.Next();
							} // if

							// Same row-bottom computation as the KeepSolid branch, except that it
							// starts from the container's scene top.
							float gridHeight = container.Scene.Top;
							if (!_filled &&
								row.Height != null)
							{
								gridHeight += (container.ActiveHeight +
									row.ActiveHeight +
									row.MarginsResolved.Top);
							} // if

							bool filledHeight = _filled ||
								row.Height.Type == HeightType.Auto;

							columnCounter = 0;
							for (; columnCounter < columnCounterLimit; columnCounter++)
							{
								SpanManager.Entry entry = _spanManager[
									columnCounter
									];

								if (entry.Cell != null &&
									entry.Area != null)
								{
									if (
										(filledHeight) ||
										(
										!filledHeight &&
										entry.Cell.RowSpan > 1
										))
									{
										if (_break || 
											(entry.SkipCounter == 0))
										{
											Area cellArea = entry.Area;
											float cellHeight = cellArea.Top +
												cellArea.Height;
											if (gridHeight < cellHeight)
											{
												gridHeight = cellHeight;
											} // if
										} // if
									} // if
								} // if
							} // for

							columnCounter = 0;
							for (; columnCounter < columnCounterLimit; columnCounter++)
							{
								SpanManager.Entry entry = _spanManager[
									columnCounter
									];
			
								if (entry.Cell != null &&
									entry.Area != null)
								{
									if (_break ||
										(entry.SkipCounter == 0))
									{
										GridCell cell = entry.Cell;
										Area cellArea = entry.Area;
										cellArea.Height = gridHeight - cellArea.Top;

										if (cellArea is Composition)
										{
											cellArea.ResetScene();
											Composition.AlignHorizontal(
												(Composition)cellArea,
												cell.AlignmentResolved,
												Layout.Vertical
												);
											Composition.AlignVertical(
												(Composition)cellArea,
												cell.AlignmentResolved,
												Layout.Vertical
												);
										} // if
									} // if
								} // if
							} // for

							container.ActiveHeight = gridHeight -
								container.Scene.Top +
								row.MarginsResolved.Bottom;

							// A row without KeepWithNext ends the current run, so later breaks
							// cannot roll back past it.
							if (!row.KeepWithNext)
							{
								breakMark = -1;
							} // if
						} // while
					} // if

					// The grid is added only when at least one row produced content. Header, body,
					// divider and footer are then stacked downward by ActiveHeight in that order,
					// with the footer before a non-inner divider.
					if (container.Content.Count > 0)
					{
						composition.Content.Add(
							grid
							);
						_bodyCounter++;

						if (headerComposition != null)
						{
							grid.Content.Add(
								headerComposition
								);
							headerComposition.Parent = grid;
							headerComposition.Top = grid.Scene.Top + grid.ActiveHeight;
							grid.ActiveHeight = grid.ActiveHeight + headerComposition.Height;
						} // if

						grid.Content.Add(
							container
							);
						container.Parent = grid;

						// Without Stretch the container shrinks to its content. With Stretch, the
						// divider space is given back on the final piece and the last cells are
						// stretched to the container's bottom.
						if (!_stretch)
						{
							if (container.ResidualHeight > 0)
							{
								container.Height -= container.ResidualHeight;
							} // if
						}
						else
						{
							if (dividerComposition != null &&
								!_break)
							{
								container.Height += dividerComposition.Height;
								Scene scene = container.Scene;
								scene.Height += dividerComposition.Height;
							}  // if

							float endLimit = container.Scene.Top + container.Scene.Height;

							columnCounter = 0;
							for (; columnCounter < columnCounterLimit; columnCounter++)
							{
								SpanManager.Entry entry = _spanManager[
									columnCounter
									];

								if (entry.Cell != null &&
									entry.Area != null)
								{
									if (_break ||
										(entry.SkipCounter == 0))
									{
										GridCell cell = entry.Cell;
										Area cellArea = entry.Area;
										cellArea.Height = endLimit - cellArea.Top;

										if (cellArea is Composition)
										{
											cellArea.ResetScene();
											Composition.AlignHorizontal(
												(Composition)cellArea,
												cell.AlignmentResolved,
												Layout.Vertical
												);
											Composition.AlignVertical(
												(Composition)cellArea,
												cell.AlignmentResolved,
												Layout.Vertical
												);
										} // if
									} // if
								} // if
							} // for
						} // if

						container.Top = grid.Scene.Top + grid.ActiveHeight;
						grid.ActiveHeight = grid.ActiveHeight + container.Height;
						container.ResetScene();

						if (HasDivider &&
							_divider.Inner &&
							dividerComposition != null &&
							_break)
						{
							grid.Content.Add(
								dividerComposition
								);
							dividerComposition.Parent = grid;
							dividerComposition.Top = grid.Scene.Top + grid.ActiveHeight;
							grid.ActiveHeight = grid.ActiveHeight + dividerComposition.Height;
						} // if

						if (footerComposition != null)
						{
							// Reads as (HasFooter && _footer.Repeat) || !_break, so the footer is
							// shown on every piece when it repeats and otherwise only on the final
							// piece.
							if (HasFooter &&
								_footer.Repeat ||
								!_break)
							{
								grid.Content.Add(
									footerComposition
									);
								footerComposition.Parent = grid;
								footerComposition.Top = grid.Scene.Top + grid.ActiveHeight;
								grid.ActiveHeight = grid.ActiveHeight + footerComposition.Height;
							} // if
						} // if

						// A divider that is not inner follows the footer, and only on pieces that
						// end in a break.
						if (!HasDivider ||
							!_divider.Inner)
						{
							if (dividerComposition != null &&
								_break)
							{
								grid.Content.Add(
									dividerComposition
									);
								dividerComposition.Parent = grid;
								dividerComposition.Top = grid.Scene.Top + grid.ActiveHeight;
								grid.ActiveHeight = grid.ActiveHeight + dividerComposition.Height;
							} // if
						} // if

						// The grid shrinks to what was stacked into it.
						if (grid.ResidualHeight > 0)
						{
							grid.Height -= grid.ResidualHeight;
						} // if

						// Only grids outside a panel advance the parent composition, by the grid
						// height plus its vertical margins.
						if (_panel == null)
						{
							composition.ActiveHeight += grid.Height;
							if (_margins != null)
							{
								composition.ActiveHeight = composition.ActiveHeight +
									(_margins.Top +
									_margins.Bottom);
							} // if
						} // if
					} // if

					// Stored even when nothing was placed, so the next call resumes at this row.
					_marker = rowCounter;

					if (_break)
					{
						_spanManager.FreshBreak = true;
						_spanManager.BreakAhead = false;
						_state = MeasureState.FreshBreak;
						return MeasureResult.ContentBreak;
					} // if

					_state = MeasureState.End;
					continue;
				// Places every remaining row with MasterFlush and no break checks, then always
				// adds the grid to the composition.
				case MeasureState.Flush:
					int flushCounter = _marker;
					for (; flushCounter < _rows.Count; flushCounter++)
					{
						GridRow row = _rows[flushCounter];
						row.Measure(
							container,
							graphics,
							MeasureMode.MasterFlush,
							_spanManager
							);
						_spanManager.Next();
					} // for

					composition.Content.Add(
						grid
						);
					_bodyCounter++;

					if (headerComposition != null)
					{
						grid.Content.Add(
							headerComposition
							);
						headerComposition.Parent = grid;
						headerComposition.Top = grid.Scene.Top + grid.ActiveHeight;
						grid.ActiveHeight = grid.ActiveHeight + headerComposition.Height;
					} // if

					// With Auto height the container shrinks to its content. Otherwise it fills
					// the grid's residual height, less the footer.
					if (_height.Type == HeightType.Auto)
					{
						if (container.ResidualHeight > 0)
						{
							container.Height -= container.ResidualHeight;
						} // if
					}
					else
					{
						if (footerComposition != null)
						{
							container.Height = (grid.ResidualHeight -
								footerComposition.Height);
						}
						else
						{
							container.Height = grid.ResidualHeight;
						} // else
					} // if

					// A container with no positive height is left out, but the header and footer
					// are still stacked.
					if (container.Height > 0)
					{
						grid.Content.Add(
							container
							);
						container.Parent = grid;
						container.Top = grid.Scene.Top + grid.ActiveHeight;
						grid.ActiveHeight = grid.ActiveHeight + container.Height;
						container.ResetScene();
					} // if

					if (footerComposition != null)
					{
						grid.Content.Add(
							footerComposition
							);
						footerComposition.Parent = grid;
						footerComposition.Top = grid.Scene.Top + grid.ActiveHeight;
						grid.ActiveHeight = grid.ActiveHeight + footerComposition.Height;
					}	// if

					// Only an Auto height grid is shrunk here. Fixed, Relative and Max grids keep
					// their computed height.
					if (_height.Type == HeightType.Auto)
					{
						if (grid.ResidualHeight > 0)
						{
							grid.Height -= grid.ResidualHeight;
						} // if
					} // if

					if (_panel == null)
					{
						composition.ActiveHeight += grid.Height;
						if (_margins != null)
						{
							composition.ActiveHeight = composition.ActiveHeight +
								(_margins.Top +
								_margins.Bottom);
						} // if
					} // if

					// Equals the row count after the loop, so the grid is finished.
					_marker = flushCounter;
					_state = MeasureState.End;

					continue;
				// The state stays End, so further calls return Ok until Reset runs.
				case MeasureState.End:
					return MeasureResult.Ok;
			} // switch
		} // Measure()

		/// <summary>
		/// Visits the grid, then its columns, header, footer and divider, then its rows, and
		/// finally calls Exit. Bands that were never created are skipped.
		/// </summary>
		public override void Process(Visitor visitor)
		{
			visitor.Process(this);
			foreach (GridColumn column in _columns)
			{
				column.Process(
					visitor
					);
			} // foreach

			if (HasHeader)
			{
				_header.Process(
					visitor
					);
			} // if

			if (HasFooter)
			{
				_footer.Process(
					visitor
					);
			} // if

			if (HasDivider)
			{
				_divider.Process(
					visitor
					);
			} // if

			foreach (GridRow row in _rows)
			{
				row.Process(
					visitor
					);
			} // foreach
			visitor.Exit(this);
		} // Process()

		/// <summary>
		/// Clears all measuring progress on the columns, the rows and the grid itself, so that the
		/// next Measure starts from the first row with a new span manager before the base reset
		/// runs.
		/// </summary>
		public override void Reset()
		{
			foreach (GridColumn column in _columns)
			{
				column.Reset();
			} // foreach

			foreach (GridRow row in _rows)
			{
				row.Reset();
			} // foreach

			_spanManager = null;
			_bodyCounter = 0;
			_marker = 0;
			base.Reset();
		} // Reset()

		#endregion // Public

		#endregion // Methods

		#region Type

		public override ElementType Type
		{
			get
			{
				return ElementType.Grid;
			} // get
		} // Type

		#endregion // Type

	} // Grid
}
