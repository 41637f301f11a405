/*
 * Lays out a table of rows, with an optional header, footer and divider, into nested compositions,
 * splitting it across breaks. GetBounds reports the width range the table needs, and Measure uses
 * it for auto width. Measure then runs a state machine held in _state. The caller drives it by
 * calling Measure again after each BreakBefore or ContentBreak, and it resumes from the row index
 * kept in _marker until it returns Ok. Each emitted portion is an auxiliary composition holding
 * the header, the rows' composition, then the footer and divider in an order set by the divider's
 * Inner flag. Reset rewinds rows, _marker and _bodyCounter so layout can start over.
 */
using System;
using System.Diagnostics;

using Infragistics.Documents.Graphics;
using Infragistics.Documents.Report.Projection;

namespace Infragistics.Documents.Report.Table
{
	class Table : DecoratedBlock, ITable
	{
		#region Private Members

		/// <summary>
		/// Header, footer and divider stay null until their public getter first runs; the Has*
		/// properties test for them without creating them.
		/// </summary>
		private TableHeader _header;
		private TableFooter _footer;
		private TableDivider _divider;
		private TableRowCollection _rows;
		private bool _keepSolid;
		private bool _stretch;
		private TablePattern _pattern;
		/// <summary>
		/// Number of portions added to output since the last Reset; once it is nonzero, a header
		/// whose Repeat is false is no longer emitted.
		/// </summary>
		private int _bodyCounter;
		/// <summary>
		/// Index of the first row not yet laid out; each Measure pass starts from it and stores its
		/// stopping point back, and Reset sets it to 0.
		/// </summary>
		private int _marker;
		/// <summary>
		/// Null until InitializeParent sets it.
		/// </summary>
		private Object parent;

		#endregion

		#region Ctor

		public Table( Report report )
			:
			base( report )
		{
			_rows = new TableRowCollection();
		}

		#endregion

		#region Public Properties

		#region Divider

		/// <summary>
		/// Created on first read, so reading Divider is enough to make HasDivider true; it is
		/// measured and emitted only once it has cells.
		/// </summary>
		public ITableDivider Divider
		{
			get
			{
				if ( _divider == null )
					_divider = new TableDivider( _report, this );
				return _divider;
			}
		}

		#endregion

		#region Footer

		/// <summary>
		/// Created lazily like Divider; a footer whose Repeat is false is emitted only with the
		/// final portion of rows.
		/// </summary>
		public ITableFooter Footer
		{
			get
			{
				if ( _footer == null )
					_footer = new TableFooter( _report, this );
				return _footer;
			}
		}

		#endregion

		#region HasDivider

		internal bool HasDivider
		{
			get { return _divider != null; }
		}

		#endregion

		#region HasFooter

		internal bool HasFooter
		{
			get { return _footer != null; }
		}

		#endregion

		#region HasHeader

		internal bool HasHeader
		{
			get { return _header != null; }
		}

		#endregion

		#region Header

		/// <summary>
		/// Created lazily like Divider; a header whose Repeat is false is emitted only in the first
		/// portion.
		/// </summary>
		public ITableHeader Header
		{
			get
			{
				if ( _header == null )
					_header = new TableHeader( _report, this );
				return _header;
			}
		}

		#endregion

		#region KeepSolid

		/// <summary>
		/// When true and the area is not fresh, a row that fails to fit sends every row from
		/// _marker to a fresh area instead of splitting there; KeepWithNext is then not consulted.
		/// </summary>
		public bool KeepSolid
		{
			get { return _keepSolid; }
			set { _keepSolid = value; }
		}

		#endregion

		#region Parent

		public Object Parent
		{
            get { return this.parent; }
		}

		#endregion

		#region Pattern

		/// <summary>
		/// The pattern last passed to ApplyPattern, or null.
		/// </summary>
		public TablePattern Pattern
		{
			get { return _pattern; }
		}

		#endregion

		#region Rows

		/// <summary>
		/// Rows appended to this collection directly skip the pattern and InitializeParent steps
		/// that AddRow performs.
		/// </summary>
		public TableRowCollection Rows
		{
			get { return _rows; }
		}

		#endregion

		#region Stretch

		/// <summary>
		/// When false, the rows' composition shrinks to its content; when true, the last placed row
		/// is stretched to fill it.
		/// </summary>
		public bool Stretch
		{
			get { return _stretch; }
			set { _stretch = value; }
		}

		#endregion

		#endregion

		#region Public Methods

		#region AddRow

		public ITableRow AddRow()
		{
			// The pattern's row settings are applied before the row joins the table, and only to
			// rows added while a pattern is set.
			TableRow row = new TableRow( _report, this );
			if ( _pattern != null )
				_pattern.Row.Apply( row );
			_rows.Add( row );
			row.InitializeParent( this );
			return row;
		}

		#endregion

		#region ApplyPattern

		public void ApplyPattern( TablePattern pattern )
		{
			// A null pattern is stored too, which stops later AddRow calls from applying one;
			// Apply runs only for a non-null pattern.
			_pattern = pattern;
			if ( _pattern != null )
				_pattern.Apply( this );
		}

		#endregion

		#region InitializeParent

		public void InitializeParent( Object parent )
		{
			if ( parent == null )
				throw new ArgumentNullException( "parent" );
            this.parent = parent;
		}

		#endregion

		#endregion

		#region Internal Methods

		#region GetBounds

		/// <summary>
		/// Returns the narrowest and widest widths the table can use, each including horizontal
		/// margins. Fixed gives min = max = value. Max gives min 0 and max = scene width minus
		/// margins. Relative scales that max by the percentage and passes both values through the
		/// constraint. Example: scene 500, margins 10 and 10, 50% gives max 240 and a result of
		/// (20, 260).
		/// </summary>
		public override Bounds GetBounds( Composition composition,
			IGraphics graphics )
		{
			float min = 0f;
			float max = 0f;
			// pad starts as the left plus right margins; only the Auto case adds paddings and
			// borders to it.
			float pad = ( _margins == null ) ?
				0f : ( _margins.Left + _margins.Right );

			switch ( _width.Type )
			{
				case WidthType.Fixed:
				{
					min = ( (FixedWidth)_width ).Value;
					max = min;
				}
				break;

				case WidthType.Relative:
				{
					RelativeWidth rw = (RelativeWidth)_width;
					max = composition.Scene.Width - pad;
					max = max * ( rw.Value / 100f );
					if ( rw.Constraint != null )
					{
						min = rw.Constraint.Apply( min );
						max = rw.Constraint.Apply( max );
					}
				}
				break;

				case WidthType.Max:
				{
					max = composition.Scene.Width - pad;
				}
				break;

				case WidthType.Auto:
				{
					// Auto takes the largest min and the largest max over every section that has
					// cells and over every row, then adds paddings and half of each resolved left
					// and right border pen width.
					Bounds bounds = null;
					// The header's values are taken as the starting point; later sections and rows
					// only raise them.
					if ( this.HasHeader && _header.Cells.Count > 0 )
					{
						bounds = _header.GetBounds( composition, graphics );
						min = bounds.Min;
						max = bounds.Max;
					}
					if ( this.HasFooter && _footer.Cells.Count > 0 )
					{
						bounds = _footer.GetBounds( composition, graphics );
						if ( min < bounds.Min )
							min = bounds.Min;
						if ( max < bounds.Max )
							max = bounds.Max;
					}
					if ( this.HasDivider && _divider.Cells.Count > 0 )
					{
						bounds = _divider.GetBounds( composition, graphics );
						if ( min < bounds.Min )
							min = bounds.Min;
						if ( max < bounds.Max )
							max = bounds.Max;
					}
					foreach ( TableRow row in _rows )
					{
						bounds = row.GetBounds( composition, graphics );
						if ( min < bounds.Min )
							min = bounds.Min;
						if ( max < bounds.Max )
							max = bounds.Max;
					}
					if ( _paddings != null )
						pad = pad + ( _paddings.Left + _paddings.Right );

					if ( this.BordersResolved.HasLeft &&
						this.BordersResolved.Left.Pen != null )
					{
						pad = pad + ( this.BordersResolved.Left.Pen.Width / 2 );
					}

					if ( this.BordersResolved.HasRight &&
						this.BordersResolved.Right.Pen != null )
					{
						pad = pad + ( this.BordersResolved.Right.Pen.Width / 2 );
					}
				}
				break;
			}
			return new Bounds( min + pad, max + pad );
		}

		#endregion

		#region Measure

		/// <summary>
		/// Returns BreakBefore when nothing was placed and the table must start in a fresh area,
		/// ContentBreak when a portion was placed and rows remain, and Ok when done. Normal mode
		/// respects the available height, Flush places everything if any height remains, and
		/// MasterFlush places everything regardless.
		/// </summary>
		public override MeasureResult Measure( Composition composition,
			IGraphics graphics, MeasureMode mode )
		{
			Composition auxiliary = null;
			Composition table = null;
			Composition head = null;
			Composition foot = null;
			Composition divd = null;

			float width = 0f;
			// Kept as an effectively unbounded height only when Auto height is measured in
			// MasterFlush mode.
			float height = 65535f;

			switch ( _width.Type )
			{
				case WidthType.Fixed:
				{
					width = ( (FixedWidth)_width ).Value;
				}
				break;

				case WidthType.Relative:
				{
					RelativeWidth rw = (RelativeWidth)_width;
					width = composition.Scene.Width;
					if ( _margins != null )
						width = width - ( _margins.Left + _margins.Right );
					width = width * ( rw.Value / 100f );
					if ( rw.Constraint != null )
						width = rw.Constraint.Apply( width );
				}
				break;

				case WidthType.Max:
				{
					width = composition.Scene.Width;
					if ( _margins != null )
						width = width - ( _margins.Left + _margins.Right );
				}
				break;

				// GetBounds includes margins, so they are subtracted again after Fit against the
				// scene width.
				case WidthType.Auto:
				{
					width = this.GetBounds( composition, graphics ).
						Fit( composition.Scene.Width );
					if ( _margins != null )
						width = width - ( _margins.Left + _margins.Right );
				}
				break;
			}

			if ( width < 0f )
				width = 0f;

			switch ( _height.Type )
			{
				case HeightType.Fixed:
				{
					height = ( (FixedHeight)_height).Value;
				}
				break;

				// Example: residual 300, margins 10 and 10, 50% gives 140 before the constraint.
				case HeightType.Relative:
				{
					RelativeHeight rh = (RelativeHeight)_height;
					height = composition.ResidualHeight;
					if ( _margins != null )
						height = height - ( _margins.Top + _margins.Bottom );
					height = height * ( rh.Value / 100f );
					if ( rh.Constraint != null )
						height = rh.Constraint.Apply( height );
				}
				break;

				case HeightType.Max:
				{
					height = composition.ResidualHeight;
					if ( _margins != null )
						height = height - ( _margins.Top + _margins.Bottom );
				}
				break;

				// Outside MasterFlush, Auto height is capped by the remaining height minus the
				// vertical margins.
				case HeightType.Auto:
				{
					if ( mode != MeasureMode.MasterFlush )
					{
						height = composition.ResidualHeight;
						if ( _margins != null )
							height = height - ( _margins.Top + _margins.Bottom );
					}
				}
				break;
			}

			if ( height < 0 )
				height = 0;

			float needed = 0f;

			while ( true )
			{
				switch ( _state )
				{
					// Start and FreshBreak differ only in _freshBreak, which Layout reads to
					// decide whether a row that does not fit is forced in rather than deferred
					// again.
					case MeasureState.Start:
					{
						_freshBreak = false;
						switch ( mode )
						{
							case MeasureMode.Normal:
							{
								_state = MeasureState.CheckOffset;
							}
							break;

							// Flush with no height left goes straight to End and places nothing.
							case MeasureMode.Flush:
							{
								if ( composition.ResidualHeight > 0f )
									_state = MeasureState.Create;
								else
									_state = MeasureState.End;
							}
							break;

							case MeasureMode.MasterFlush:
							{
								_state = MeasureState.Create;
							}
							break;
						}
					}
					break;

					case MeasureState.FreshBreak:
					{
						_freshBreak = true;
						switch ( mode )
						{
							case MeasureMode.Normal:
							{
								_state = MeasureState.CheckOffset;
							}
							break;

							case MeasureMode.Flush:
							{
								if ( composition.ResidualHeight > 0f )
									_state = MeasureState.Create;
								else
									_state = MeasureState.End;
							}
							break;

							case MeasureMode.MasterFlush:
							{
								_state = MeasureState.Create;
							}
							break;
						}
					}
					break;

					// Example: margins 5 and 5 with fixed height 100 need 110; with 90 remaining,
					// the table asks for a break before itself.
					case MeasureState.CheckOffset:
					{
						needed = ( _margins == null ) ?
							0f : ( _margins.Top + _margins.Bottom );
						if ( _height.Type != HeightType.Auto )
							needed = needed + height;
						if ( composition.ResidualHeight < needed )
						{
							_state = MeasureState.FreshBreak;
							return MeasureResult.BreakBefore;
						}
						_state = MeasureState.Create;
					}
					break;

					case MeasureState.Create:
					{
						// auxiliary is the outer box carrying borders, margins, paddings and
						// background; table, built inside its scene, receives the rows.
						auxiliary = new Composition();
						auxiliary.Parent = composition;
						auxiliary.Left = composition.Scene.Left;
						auxiliary.Top = composition.Scene.Top;
						auxiliary.Width = width;
						auxiliary.Height = height;
						auxiliary.Borders = this.BordersResolved;
						auxiliary.Margins = _margins;
						auxiliary.Paddings = _paddings;
						auxiliary.Background = _background;

						// In normal flow the box starts below what the parent already used plus
						// the top margin; inside a panel, its position and rotation come from the
						// panel's attached Left, Top and Angle values, defaulting to 0.
						if ( _panel == null )
						{
							if ( _margins != null )
							{
								auxiliary.Left = auxiliary.Left + _margins.Left;
								auxiliary.Top = auxiliary.Top +
									( composition.ActiveHeight + _margins.Top );
							}
							else
							{
								auxiliary.Top = auxiliary.Top +
									composition.ActiveHeight;
							}
						}
						else
						{
							PropertyCollection attached = _panel.
								AttachedProperties[ this ];
							auxiliary.Left = auxiliary.Left +
								attached.GetValue( "Left", 0f );
							auxiliary.Top = auxiliary.Top +
								attached.GetValue( "Top", 0f );

							auxiliary.RotationAngle =
								attached.GetValue( "Angle", 0f );
						}

						auxiliary.ResetScene();
						table = new Composition();
						table.Parent = auxiliary;
						table.Left = auxiliary.Scene.Left;
						table.Top = auxiliary.Scene.Top;
						table.Width = auxiliary.Scene.Width;
						table.Height = auxiliary.Scene.Height;
						// Only Normal mode with Auto height paginates row by row; every other
						// combination goes to Flush and places all remaining rows.
						if ( mode == MeasureMode.Normal &&
							_height.Type == HeightType.Auto )
						{
							_state = MeasureState.Layout;
						}
						else
						{
							_state = MeasureState.Flush;
						}

						// Header, footer and divider are measured in throwaway compositions marked
						// Fake with MasterFlush. Their full height including margins is reserved
						// by shrinking the rows' area, and they are attached to the box later only
						// if the portion is kept.
						if ( this.HasHeader && _header.Cells.Count > 0 )
						{
							// A _bodyCounter of 0 means this is the first portion, the only one a
							// non-repeating header joins.
							if ( _header.Repeat || _bodyCounter == 0 )
							{
								head = new Composition();
								head.Parent = auxiliary;
								head.Fake = true;
								head.Left = auxiliary.Scene.Left;
								head.Top = auxiliary.Scene.Top;
								head.Width = auxiliary.Scene.Width;
								head.Height = auxiliary.Scene.Height;
								head.ResetScene();
								_header.Reset();
								_header.Measure( head, graphics,
									MeasureMode.MasterFlush );
								head.Height = _header.ActiveHeight +
									_header.MarginsResolved.Top +
									_header.MarginsResolved.Bottom;
								table.Height = table.Height - head.Height;
							}
						}

						if ( this.HasFooter && _footer.Cells.Count > 0 )
						{
							// A non-repeating footer is reserved here only for Flush; in Layout it
							// is reserved when the last row is reached.
							if ( _footer.Repeat || _state == MeasureState.Flush )
							{
								foot = new Composition();
								foot.Parent = auxiliary;
								foot.Fake = true;
								foot.Left = auxiliary.Scene.Left;
								foot.Top = auxiliary.Scene.Top;
								foot.Width = auxiliary.Scene.Width;
								foot.Height = auxiliary.Scene.Height;
								foot.ResetScene();
								_footer.Reset();
								_footer.Measure( foot, graphics,
									MeasureMode.MasterFlush );
								foot.Height = _footer.ActiveHeight +
									_footer.MarginsResolved.Top +
									_footer.MarginsResolved.Bottom;
								table.Height = table.Height - foot.Height;
							}
						}

						// The divider is reserved only for paginated layout, where a portion may
						// end before the last row.
						if ( this.HasDivider && _divider.Cells.Count > 0 &&
							_state == MeasureState.Layout )
						{
							divd = new Composition();
							divd.Parent = auxiliary;
							divd.Fake = true;
							divd.Left = auxiliary.Scene.Left;
							divd.Top = auxiliary.Scene.Top;
							divd.Width = auxiliary.Scene.Width;
							divd.Height = auxiliary.Scene.Height;
							divd.ResetScene();
							_divider.Reset();
							_divider.Measure( divd, graphics,
								MeasureMode.MasterFlush );
							divd.Height = _divider.ActiveHeight +
								_divider.MarginsResolved.Top +
								_divider.MarginsResolved.Bottom;
							table.Height = table.Height - divd.Height;
						}

						// Recomputes the rows' scene after the reserved heights were subtracted.
						table.ResetScene();
					}
					break;

					case MeasureState.Layout:
					{
						bool portion = false;
						TableRow last = null;
						// offset walks the rows from the saved _marker; last tracks the final row
						// that placed anything, for Stretch.
						int offset = _marker;
						int i_row = _rows.Count;

						if ( _keepSolid )
						{
							while ( portion == false && offset < i_row )
							{
								TableRow row = _rows[ offset ];

								// On reaching the last row, a non-repeating footer's height is
								// reserved now, shrinking both the height and the already-reset
								// scene, each clamped at 0.
								if ( offset == i_row - 1 && this.HasFooter &&
									_footer.Cells.Count > 0 &&
									_footer.Repeat == false )
								{
									foot = new Composition();
									foot.Parent = auxiliary;
									foot.Fake = true;
									foot.Left = auxiliary.Scene.Left;
									foot.Top = auxiliary.Scene.Top;
									foot.Width = auxiliary.Scene.Width;
									foot.Height = auxiliary.Scene.Height;
									foot.ResetScene();
									_footer.Reset();
									_footer.Measure( foot, graphics,
										MeasureMode.MasterFlush );
									foot.Height = _footer.ActiveHeight +
										_footer.MarginsResolved.Top +
										_footer.MarginsResolved.Bottom;
									table.Height = table.Height - foot.Height;
									table.Scene.Height = table.Scene.Height -
										foot.Height;
									if ( table.Height < 0 )
										table.Height = 0;
									if ( table.Scene.Height < 0 )
										table.Scene.Height = 0;
								}

								MeasureResult result = row.Measure(table,
									graphics, MeasureMode.Normal );

								if ( result != MeasureResult.BreakBefore )
									last = row;

								if ( result == MeasureResult.BreakBefore ||
									result == MeasureResult.ContentBreak )
								{
									// On a non-fresh area, every row tried in this portion is
									// reset and the whole remainder is deferred to a fresh area.
									if ( _freshBreak == false )
									{
										for ( int j = _marker;
											j <= offset; j++ )
										{
											row = _rows[ j ];
											row.Reset();
										}
										_state = MeasureState.FreshBreak;
										return MeasureResult.BreakBefore;
									}
									else
									{
										// The first row itself does not fit even on a fresh page,
										// so it is forced in with Flush and the table advances.
										if ( _marker == offset &&
											result == MeasureResult.BreakBefore )
										{
											row.Measure( table, graphics,
												MeasureMode.Flush );
											offset = offset + 1;
											if ( offset < i_row )
												portion = true;
										}
										else
											portion = true;
									}
								}
								else if ( result == MeasureResult.Ok )
								{
									offset = offset + 1;
								}
							}
						}
						else
						{
							// fresh stays true only until the first row fits, so only the leading
							// row of a fresh area can be forced in.
							bool fresh = _freshBreak;
							int begin = -1;

							while ( portion == false && offset < i_row )
							{
								TableRow row = _rows[ offset ];

								// Same last-row footer reservation as in the KeepSolid branch.
								if ( offset == i_row - 1 && this.HasFooter &&
									_footer.Cells.Count > 0 &&
									_footer.Repeat == false )
								{
									foot = new Composition();
									foot.Parent = auxiliary;
									foot.Fake = true;
									foot.Left = auxiliary.Scene.Left;
									foot.Top = auxiliary.Scene.Top;
									foot.Width = auxiliary.Scene.Width;
									foot.Height = auxiliary.Scene.Height;
									foot.ResetScene();
									_footer.Reset();
									_footer.Measure( foot, graphics,
										MeasureMode.MasterFlush );
									foot.Height = _footer.ActiveHeight +
										_footer.MarginsResolved.Top +
										_footer.MarginsResolved.Bottom;
									table.Height = table.Height - foot.Height;
									table.Scene.Height = table.Scene.Height -
										foot.Height;
									if ( table.Height < 0 )
										table.Height = 0;
									if ( table.Scene.Height < 0 )
										table.Scene.Height = 0;
								}

								// begin marks the first row of a KeepWithNext run, and table.Mark
								// saves the rows' composition so Rollback can remove that run if a
								// later row breaks.
								if ( fresh == false &&
									row.KeepWithNext && begin == -1 )
								{
									begin = offset;
									table.Mark();
								}

								MeasureResult result = row.Measure(
									table, graphics, MeasureMode.Normal );

								if ( result != MeasureResult.BreakBefore )
									last = row;

								if ( result != MeasureResult.Ok )
								{
									// On a fresh area, a row that will not fit at all is forced in
									// with Flush; the portion then ends if rows remain.
									if ( fresh == true &&
										result == MeasureResult.BreakBefore )
									{
										row.Measure( table, graphics,
											MeasureMode.Flush );
										begin = -1;
										offset = offset + 1;
										if ( offset < i_row )
											portion = true;
									}
									else
									{
										// If the first row of a non-fresh portion does not fit,
										// nothing was placed, so the table asks to break before
										// itself.
										if ( _marker == offset &&
											result == MeasureResult.BreakBefore )
										{
											_state = MeasureState.FreshBreak;
											return MeasureResult.BreakBefore;
										}

										if ( result == MeasureResult.BreakBefore ||
											result == MeasureResult.ContentBreak )
										{
											// Example: rows 3 and 4 keep with next and row 5
											// breaks before. The rows' composition rolls back,
											// rows 3 to 5 are reset, offset returns to 3 and last
											// becomes row 2, so the group moves to the next
											// portion together.
											if ( begin >= 0 && ( row.KeepWithNext ||
												result == MeasureResult.BreakBefore ) )
											{
												table.Rollback();
												for ( int j = begin;
													j <= offset; j++ )
												{
													row = _rows[ j ];
													row.Reset();
												}
												offset = begin;
												begin = -1;
												if ( offset > 0 )
													last = _rows[ offset - 1 ];
												else
													last = null;
											}
										}
										else
										{
											begin = -1;
										}
										portion = true;
									}
								}
								else
								{
									offset = offset + 1;
									fresh = false;
								}

								// Any row without KeepWithNext closes the current run.
								if ( row.KeepWithNext == false )
									begin = -1;
							}
						}

						// Nothing is emitted when no row placed content, which leaves _bodyCounter
						// unchanged so a non-repeating header can still join the next portion.
						if ( table.Content.Count > 0 )
						{
							composition.Content.Add( auxiliary );
							_bodyCounter++;

							if ( head != null )
							{
								auxiliary.Content.Add( head );
								head.Parent = auxiliary;
								head.Top = auxiliary.Scene.Top + auxiliary.ActiveHeight;
								auxiliary.ActiveHeight = auxiliary.ActiveHeight +
									head.Height;
							}

							auxiliary.Content.Add( table );
							table.Parent = auxiliary;

							// Without Stretch, the rows' composition shrinks to what the rows
							// used. With Stretch, on the final portion an unused divider's
							// reserved height is given back before the last placed row is
							// stretched to fill the area.
							if ( _stretch == false )
							{
								if ( table.ResidualHeight > 0 )
									table.Height = table.Height - table.ResidualHeight;
							}
							else if ( last != null )
							{
								if ( divd != null && portion == false )
								{
									table.Height = table.Height + divd.Height;
									table.Scene.Height = table.Scene.Height +
										divd.Height;
								}

								last.Stretch( table );
							}

							table.Top = auxiliary.Scene.Top + auxiliary.ActiveHeight;
							auxiliary.ActiveHeight = auxiliary.ActiveHeight + table.Height;
							table.ResetScene();

							// An Inner divider goes between the rows and the footer, and any other
							// divider goes after the footer; either one only when more rows
							// follow.
							if ( this.HasDivider && _divider.Inner &&
								divd != null && portion == true )
							{
								auxiliary.Content.Add( divd );
								divd.Parent = auxiliary;
								divd.Top = auxiliary.Scene.Top +
									auxiliary.ActiveHeight;
								auxiliary.ActiveHeight = auxiliary.ActiveHeight +
									divd.Height;
							}

							// A footer reserved in this pass is shown when it repeats or when this
							// is the final portion.
							if ( foot != null )
							{
								if ( ( this.HasFooter && _footer.Repeat ) ||
									portion == false )
								{
									auxiliary.Content.Add( foot );
									foot.Parent = auxiliary;
									foot.Top = auxiliary.Scene.Top +
										auxiliary.ActiveHeight;
									auxiliary.ActiveHeight =
										auxiliary.ActiveHeight + foot.Height;
								}
							}

							if ( !( this.HasDivider && _divider.Inner ) )
							{
								if ( divd != null && portion == true )
								{
									auxiliary.Content.Add( divd );
									divd.Parent = auxiliary;
									divd.Top = auxiliary.Scene.Top +
										auxiliary.ActiveHeight;
									auxiliary.ActiveHeight =
										auxiliary.ActiveHeight + divd.Height;
								}
							}
							
							// The box shrinks to its content; in normal flow it then advances the
							// parent's used height by its height plus the vertical margins, while
							// inside a panel the parent's used height is left alone.
							if ( auxiliary.ResidualHeight > 0 )
								auxiliary.Height = auxiliary.Height -
									auxiliary.ResidualHeight;

							if ( _panel == null )
							{
								composition.ActiveHeight = composition.ActiveHeight +
									auxiliary.Height;
								if ( _margins != null )
									composition.ActiveHeight =
										composition.ActiveHeight +
										( _margins.Top + _margins.Bottom );
							}
						}

						// Saves progress; the next call after a ContentBreak resumes from this row
						// in a fresh area.
						_marker = offset;

						if ( portion == true )
						{
							_state = MeasureState.FreshBreak;
							return MeasureResult.ContentBreak;
						}
						else
						{
							_state = MeasureState.End;
						}
					}
					break;

					case MeasureState.Flush:
					{
						// Flush places every remaining row with MasterFlush whether or not it
						// fits, and always emits the box.
						int offset = _marker;
						int i_row = _rows.Count;
						for ( ; offset < i_row; offset++ )
						{
							TableRow row = _rows[ offset ];
							row.Measure( table, graphics, MeasureMode.MasterFlush );
						}
						
						composition.Content.Add( auxiliary );
						_bodyCounter++;

						if ( head != null )
						{
							auxiliary.Content.Add( head );
							head.Parent = auxiliary;
							head.Top = auxiliary.Scene.Top + auxiliary.ActiveHeight;
							auxiliary.ActiveHeight = auxiliary.ActiveHeight +
								head.Height;
						}

						// Auto height shrinks to the rows' content, while other heights make the
						// rows fill the box minus the footer. Example: 200 left in the box with a
						// 30 footer gives rows 170.
						if ( _height.Type == HeightType.Auto )
						{
							if ( table.ResidualHeight > 0 )
								table.Height = table.Height - table.ResidualHeight;
						}
						else if ( foot != null )
						{
							table.Height = ( auxiliary.ResidualHeight ) - ( foot.Height );
						}
						else
						{
							table.Height = auxiliary.ResidualHeight;
						}

						// A rows' composition without positive height is not attached.
						if ( table.Height > 0f )
						{
							auxiliary.Content.Add( table );
							table.Parent = auxiliary;
							table.Top = auxiliary.Scene.Top + auxiliary.ActiveHeight;
							auxiliary.ActiveHeight = auxiliary.ActiveHeight +
								table.Height;
							table.ResetScene();
						}

						if ( foot != null )
						{
							auxiliary.Content.Add( foot );
							foot.Parent = auxiliary;
							foot.Top = auxiliary.Scene.Top + auxiliary.ActiveHeight;
							auxiliary.ActiveHeight = auxiliary.ActiveHeight +
								foot.Height;
						}

						// Only Auto height shrinks the box; fixed, relative and max heights keep
						// their size.
						if ( _height.Type == HeightType.Auto &&
							auxiliary.ResidualHeight > 0 )
						{
							auxiliary.Height = auxiliary.Height -
								auxiliary.ResidualHeight;
						}

						if ( _panel == null )
						{
							composition.ActiveHeight = composition.ActiveHeight +
								auxiliary.Height;
							if ( _margins != null )
								composition.ActiveHeight =
									composition.ActiveHeight +
									( _margins.Top + _margins.Bottom );
						}

						_marker = offset;
						_state = MeasureState.End;
					}
					break;

					// Returns Ok on every later call as well, until _state changes.
					case MeasureState.End:
					{
						return MeasureResult.Ok;
					}
				}
			}
		}

		#endregion

		#region Process

		public override void Process( Visitor visitor )
		{
			// The visitor sees the table first, then the header, footer and divider when they were
			// created, then each row in order, then Exit.
			visitor.Process( this );
			if ( this.HasHeader )
				_header.Process( visitor );
			if ( this.HasFooter )
				_footer.Process( visitor );
			if ( this.HasDivider )
				_divider.Process( visitor );
			foreach ( TableRow row in _rows )
				row.Process( visitor );
			visitor.Exit( this );
		}

		#endregion

		#region Reset

		public override void Reset()
		{
			// Rewinding _marker and _bodyCounter makes the next Measure start at the first row and
			// emit a non-repeating header again; base.Reset runs last.
			foreach ( TableRow row in _rows )
				row.Reset();
			_bodyCounter = 0;
			_marker = 0;

			base.Reset();
		}

		#endregion

		#region Type

		public override ElementType Type
		{
			get { return ElementType.Table; }
		}

		#endregion

		#endregion
	}
}
