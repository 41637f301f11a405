/*
 * Lays one row of quick-table cells side by side into a composition. Measure computes a target
 * height from Height, then advances _state across calls. In Normal mode an Auto-height row checks
 * for space, lays its cells out and may ask for a break, while Flush modes and non-Auto heights
 * take a forced pass. Each pass gives every cell one Area in composition.Content, takes each
 * cell's width from the table columns by ColSpan, and stretches all the areas to one row height.
 */
using System;

using Infragistics.Documents.Report.Projection;
using Infragistics.Documents.Graphics;



namespace Infragistics.Documents.Report.QuickTable
{
	internal class QuickTableRow : Element, IQuickTableRow
	{
		#region fields
		
		// protected fields
		protected QuickTable	_table;
		/// <summary>
		/// Never null: it starts as AutoHeight.Instance and the setter throws on null, so Measure
		/// can read _height.Type without a check.
		/// </summary>
		protected Height		_height;
		protected QuickTableCellCollection _cells;
		protected bool			_keepSolid;
		protected bool			_keepWithNext;
		/// <summary>
		/// Height the row took in its last Measure pass (the tallest cell, or the computed height
		/// for non-Auto rows); Reset sets it back to 0.
		/// </summary>
		protected float			_activeHeight;
		#endregion

		#region constructors

		public QuickTableRow( Report report, QuickTable table ) : base( report )
		{
			_table = table;
			_height = AutoHeight.Instance;
			_cells = new QuickTableCellCollection( );
		}

		#endregion //constructors

		#region IQuickTableRow (public properties)

		public float ActiveHeight
		{
			get
			{
				return _activeHeight;
			}
		}
		public QuickTableCellCollection Cells
		{
			get
			{
				return _cells;
			}
		}
		public Height Height
		{
			get
			{
				return _height;
			}
			set
			{
				if ( value == null )
				{
					throw new ArgumentNullException( );
				}
				else
				{
					_height = value;
				}
			}
		}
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
		public bool KeepWithNext
		{
			get
			{
				return _keepWithNext;
			}
			set
			{
				_keepWithNext = value;
			}
		}
		public IQuickTable Parent
		{
			get
			{
				return this.Table;
			}
		}
		public QuickTable Table
		{
			get
			{
				return _table;
			}
		}
		
		#endregion

		#region IQuickTableRow (public methods)

		/// <summary>
		/// The cell is appended before InitializeParent, and its position in Cells decides which
		/// table columns it gets in Measure.
		/// </summary>
		public IContainerCell AddCell( )
		{
			ContainerCell cell = new ContainerCell( _report );
			_cells.Add( cell );
			cell.InitializeParent( this );
			return cell;
		}
		public ITextCell AddCell( string text )
		{
			if ( text == null )
			{
				throw new ArgumentNullException( "text" );
			}
			else
			{
				TextCell cell = new TextCell( _report, text );
				_cells.Add( cell );
				cell.InitializeParent( this );
				return cell;
			}
		}
		public IImageCell AddCell( Infragistics.Documents.Graphics.Image image )
		{
			if ( image == null )
			{
				throw new ArgumentNullException( "image" );
			}
			else
			{
				ImageCell cell = new ImageCell( _report, image );
				_cells.Add( cell );
				cell.InitializeParent( this );
				return cell;
			}
		}

		#endregion

		#region Group (public methods)

		/// <summary>
		/// Pairs the last Cells.Count areas in composition.Content with the cells in order and
		/// extends each one to the scene bottom. Example: scene Top 100 and Height 50 give a bottom
		/// of 150, so an area at Top 120 with bottom margin 5 gets Height 25.
		/// </summary>
		public void Stretch( Composition composition )
		{
			float bottom = composition.Scene.Top + composition.Scene.Height;
			int base_ = composition.Content.Count - _cells.Count;
			foreach ( QuickTableCell cell in _cells )
			{
				Area area =
					composition.Content[base_];
				area.Height =
					bottom - area.Top - area.MarginsResolved.Bottom;
				area.ResetScene( );
				cell.Align( area );
				base_++;
			}
		}

		#endregion //Group (public methods)

		#region Group (public methods)

		public override MeasureResult Measure( Infragistics.Documents.Report.Projection.Composition composition, Infragistics.Documents.Graphics.IGraphics graphics, MeasureMode mode )
		{
			// Measure row height
			//
			float height = 0;
			// Auto leaves height at 0. Relative takes a percentage of the residual height, e.g.
			// Value 25 of 400 gives 100, and then applies any constraint.
			switch ( _height.Type )
			{
				case HeightType.Fixed:
					height = ( (FixedHeight) _height ).Value;
					break;
				case HeightType.Relative:
					RelativeHeight relHeight =
						( (RelativeHeight) _height );
					height =
						composition.ResidualHeight * relHeight.Value / 100;
					if ( relHeight.Constraint != null )
					{
						height =
							relHeight.Constraint.Apply( height );
					}
					break;
				case HeightType.Max:
					height = composition.ResidualHeight;
					break;
			}

			if ( height < 0 )
				height = 0;

			// Each state sets the next one, and the loop only leaves through a return; _state
			// persists between calls, so a row that returned a break resumes at FreshBreak.
			while ( true )
			{
				switch ( _state )
				{
					// A first attempt clears _freshBreak. Normal mode checks for space first,
					// while Flush and MasterFlush skip the check and place the row.
					case MeasureState.Start:
						_freshBreak = false;
						switch ( mode )
						{
							case MeasureMode.Normal:
								_state = MeasureState.CheckOffset;
								break;
							case MeasureMode.Flush:
							case MeasureMode.MasterFlush:
								_state = MeasureState.Create;
								break;
						}
						break;
					// Routes like Start, but marks that the row has already broken once, so a
					// later hold-up in Layout flushes the row instead of asking for another break.
					case MeasureState.FreshBreak:
						_freshBreak = true;
						switch ( mode )
						{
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
						// Auto rows count as 0 here and always pass; other rows break before when
						// the residual space is less than their computed height.
						float sceneHeight = 0;
						if ( _height.Type != HeightType.Auto )
						{
							sceneHeight += height;
						}
						if ( composition.ResidualHeight
							< sceneHeight )
						{
							_state = MeasureState.FreshBreak;
							return MeasureResult.BreakBefore;
						}
						else
						{
							_state = MeasureState.Create;
						}
						break;
					case MeasureState.Create:
						// The scene is saved, moved below the height already used and given the
						// residual height; every exit from Layout and Flush calls RestoreScene to
						// undo this.
						composition.SaveScene( );
						composition.Scene.Top += composition.ActiveHeight;
						composition.Scene.Height = composition.ResidualHeight;
						// Only an Auto row in Normal mode is laid out with possible breaks;
						// everything else goes through Flush.
						if ( mode == MeasureMode.Normal &&
							_height.Type == HeightType.Auto )
						{
							_state = MeasureState.Layout;
						}
						else
						{
							_state = MeasureState.Flush;
						}
						break;
					case MeasureState.Layout:
						{
							// Index where this row's areas start, used to remove them on hold-up
							// or when all cells are empty, and to pair areas with cells when
							// stretching.
							int contentCount = composition.Content.Count;
							// Hold up
							// 
							bool holdUp = false;
							bool breakBefore = false;
							float maxCellHeight = 0;
							bool empty = true;

							//process each cell
							int i = 0, count = _table.Columns.Count;
							// i walks the table columns across all cells, so each cell takes the
							// next ColSpan columns.
							int cellIndex = 0, cellsCount = _cells.Count;
							for ( ;
								!holdUp && cellIndex <
								cellsCount; cellIndex++ )
							{
								QuickTableCell cell = _cells[cellIndex];
								if ( !cell.Measured )
								{
									float width = 0;
									int pos = 0;
									// Example: with columns 50, 60 and 70, a first cell with
									// ColSpan 2 gets width 110 and leaves i = 2; a second cell
									// with ColSpan 2 gets only 70, because the loop stops at the
									// last column.
									for ( int j = cell.ColSpan; pos < j; pos++ )
									{
										if ( i == count )
											break;

										width += _table.Columns[i];
										i++;
									}
									cell.ActiveWidth = width;

									MeasureResult cellResult =
										cell.Measure( composition,
										graphics, MeasureMode.Normal );
									// ContentBreak ends the cell loop and rolls the row back;
									// BreakBefore is only recorded, and the remaining cells are
									// still measured.
									switch ( cellResult )
									{
										case MeasureResult.ContentBreak:
											holdUp = true;
											break;
										case MeasureResult.BreakBefore:
											breakBefore = true;
											break;
									}

									if ( !holdUp )
									{
										// The last area in Content is taken as this cell's area,
										// and its height plus both margins competes for the row
										// height.
										Area area =
											composition.Content[
											composition.Content.Count - 1];
										if ( !area.Empty )
										{
											float cellHeight =
												area.Height
												+ area.MarginsResolved.Top
												+ area.MarginsResolved.Bottom;
											if ( maxCellHeight < cellHeight )
											{
												maxCellHeight = cellHeight;
											}
											empty = false;
										}
									}
								}
								else
								{
									// An already measured cell still skips its columns and gets a
									// positioned but empty Area, so the stretch loop can pair
									// areas and cells one-to-one.
									i += cell.ColSpan;

									// Just add scene to the cell
									Area area = new Area( );
									area.Left = composition.Scene.Left + cell.MarginsResolved.Left;
									area.Top = composition.Scene.Top + cell.MarginsResolved.Top;
									area.Width = cell.ActiveWidth
										- cell.MarginsResolved.Left
										- cell.MarginsResolved.Right;
									area.Borders = cell.BordersResolved;
									area.Margins = cell.MarginsResolved;
									area.Paddings = cell.Paddings;
									area.Background = cell.Background;
									// Add empty area to composition
									composition.Content.Add( area );
									area.Parent = composition;
								}
								// Moves the scene right past this cell so the next cell starts
								// where this one ends.
								composition.Scene.Left
									+= cell.ActiveWidth;
							}
							//if has breaks and keepSolid - try to break page
							if ( !_freshBreak &&
								_keepSolid && breakBefore )
							{
								holdUp = true;
							}
							if ( holdUp )
							{
								// Cells are reset and this row's areas removed so the next attempt
								// starts clean; after a fresh break, a second hold-up flushes the
								// row rather than breaking again.
								Reset( );
								composition.Content.RemoveRange
									( contentCount,
									composition.Content.Count - contentCount );
								composition.RestoreScene( );
								if ( !_freshBreak )
								{
									_state = MeasureState.FreshBreak;
									return MeasureResult.BreakBefore;
								}
								else
								{
									_state = MeasureState.Flush;
								}
							}
							else
							{
								// With no non-empty cell the row adds no areas and leaves
								// ActiveHeight unchanged, and _activeHeight becomes 0.
								if ( empty )
								{
									composition.Content.RemoveRange
										( contentCount,
										composition.Content.Count - contentCount );
								}
								else
								{
									//stretch layouts
									for ( cellIndex = contentCount, cellsCount = composition.Content.Count;
										cellIndex < cellsCount; cellIndex++ )
									{
										QuickTableCell cell = _cells[cellIndex - contentCount];
										Area area = composition.Content[cellIndex];

										// Example: a tallest cell of 40 with margins 3 and 2 gives
										// an area height of 35, so all cells share one outer
										// height.
										area.Height = maxCellHeight
											- area.MarginsResolved.Top
											- area.MarginsResolved.Bottom;
										area.ResetScene( );
										cell.Align( area );
									}
									composition.ActiveHeight
										+= maxCellHeight;
								}
								_activeHeight = maxCellHeight;
								composition.RestoreScene( );
								// Without KeepSolid the row is still placed, but a cell's break
								// request is passed up as ContentBreak, and the next call restarts
								// from FreshBreak.
								if ( breakBefore )
								{
									_state = MeasureState.FreshBreak;
									return MeasureResult.ContentBreak;
								}
								else
								{
									_state = MeasureState.End;
								}
							}
						}
						break;
					case MeasureState.Flush:
						{
							// Forced pass: cells are measured in MasterFlush and their results are
							// ignored, so this state never returns a break.
							int contentCount = composition.Content.Count;
							float maxCellHeight = 0;
							bool empty = true;
							//process each cell
							int i = 0, count = _table.Columns.Count;
							for ( int cellIndex = 0, cellsCount = _cells.Count; cellIndex < cellsCount; cellIndex++ )
							{
								QuickTableCell cell = _cells[cellIndex];
								// Stays true when a cell is already measured or its Measure added
								// no area, so a placeholder is added and each cell still owns
								// exactly one area.
								bool added = true;
								if ( !cell.Measured )
								{
									//measure each cell
									float width = 0;
									int pos = 0;
									for ( int j = cell.ColSpan; pos < j; pos++ )
									{
										if ( i == count )
											break;

										width += _table.Columns[i];
										i++;
									}
									cell.ActiveWidth = width;
									
									int contentCount2 = composition.Content.Count;
									cell.Measure( composition,
										graphics, MeasureMode.MasterFlush );

									int contentCount3 = composition.Content.Count;
									if ( contentCount2 < contentCount3 )
									{
										Area area =
											composition.Content[
											composition.Content.Count - 1];
										if ( !area.Empty )
										{
											float cellHeight =
												area.Height
												+ area.MarginsResolved.Top
												+ area.MarginsResolved.Bottom;
											if ( maxCellHeight < cellHeight )
											{
												maxCellHeight = cellHeight;
											}
											empty = false;
										}
										added = false;
									}
								}
								else
								{
                                    i += cell.ColSpan;
								}
								//area added to composition content
								if ( added )
								{
									// Just add scene to the cell
									Area area = new Area( );
									area.Left = composition.Scene.Left + cell.MarginsResolved.Left;
									area.Top = composition.Scene.Top + cell.MarginsResolved.Top;
									area.Width = cell.ActiveWidth
										- cell.MarginsResolved.Left
										- cell.MarginsResolved.Right;
									area.Borders = cell.BordersResolved;
									area.Margins = cell.MarginsResolved;
									area.Paddings = cell.Paddings;
									area.Background = cell.Background;
									// Add empty area to composition
									composition.Content.Add( area );
									area.Parent = composition;
								}
								composition.Scene.Left
									+= cell.ActiveWidth;
							}
							if ( empty )
							{
								composition.Content.RemoveRange
									( contentCount,
									composition.Content.Count - contentCount );
							}
							else
							{
								//stretch layouts
								if ( _height.Type != HeightType.Auto )
								{
									maxCellHeight = height;
								}
								for ( int cellIndex = contentCount, cellsCount = composition.Content.Count;
									cellIndex < cellsCount; cellIndex++ )
								{
									QuickTableCell cell = _cells[cellIndex - contentCount];
									Area area = composition.Content[cellIndex];

									area.Height = maxCellHeight
										- area.MarginsResolved.Top
										- area.MarginsResolved.Bottom;
									area.ResetScene( );
									cell.Align( area );
								}
								composition.ActiveHeight
									+= maxCellHeight;
							}
							_activeHeight = maxCellHeight;
							composition.RestoreScene( );
							_state = MeasureState.End;
						}
						break;
					// Later calls keep returning Ok while _state stays End.
					case MeasureState.End:
						return MeasureResult.Ok;
				}
			}
		}

		public override void Process( Visitor visitor )
		{
			visitor.Process( this );
			foreach ( QuickTableCell cell in _cells )
			{
				cell.Process( visitor );
			}
			visitor.Exit( this );
		}

		/// <summary>
		/// Cells are reset before the row clears its own height and calls the base reset.
		/// </summary>
		public override void Reset( )
		{
			foreach ( QuickTableCell cell in _cells )
			{
				cell.Reset( );
			}
			_activeHeight = 0;
			base.Reset( );
		}

		public override ElementType Type
		{
			get
			{
				return ElementType.QuickTableRow;
			}
		}

		#endregion //Group (public methods)
	}
}
