/*
 * Lays out a list block of ListItem children on report pages. GetBounds reports the minimum and
 * maximum width the list can take. Measure is a resumable state machine that puts items into a
 * child Composition and returns BreakBefore or ContentBreak when the rest must go to a fresh area.
 * _state and _marker persist between calls, so the next call continues from the first unplaced
 * item. Reset rewinds the items and the marker, and ApplyPattern copies a ListPattern's values
 * onto the list.
 */
namespace Infragistics.Documents.Report.List {
	using System;
	using System.Collections.Generic;
	using Infragistics.Documents.Report.Projection;
	using Infragistics.Documents.Report.Projection.List;
	using Infragistics.Documents.Graphics;

	/// <exclude/>
	/// <published>false</published>
	internal class List : DecoratedBlock, IList {
		private Bullets _bullets;		
		private int _startNumber;
		private float _interval;
		private ItemCollection _items;			
		/// <summary>
		/// Selects the Layout branch in which a break on a non-fresh area resets every item placed
		/// in this call and moves the whole remainder on together.
		/// </summary>
		private bool _keepSolid;		
		private ListPattern _pattern;
		/// <summary>
		/// Index of the first item not yet laid out, saved at the end of Layout and Flush. Reset
		/// sets it back to 0.
		/// </summary>
		private int _marker;
		/// <summary>
		/// Assigned only through InitializeParent, which rejects null.
		/// </summary>
		private object parent;

		/// <summary>
		/// Uses the same defaults as ListPattern: start number 1, interval 5 and new bullets.
		/// </summary>
		public List(Report report) : base(report) {
			this._bullets = new Bullets();
			this._startNumber = 1;
			this._interval = 5;			
			this._items = new ItemCollection();			
		}

		public Bullets Bullets {
			get { return this._bullets; }
			set {
				if ( value == null ) {
					throw new ArgumentNullException();
				}
				this._bullets = value;
			}
		}

		public float Interval {
			get { return this._interval; }
			set { this._interval = value; } 
		}

		public bool KeepSolid {
			get { return this._keepSolid; }
			set { this._keepSolid = value; }
		}

		public object Parent {
			get { return parent; }
		}

		public ListPattern Pattern {
			get { return this._pattern; }
		}

		public int StartNumber {
			get { return this._startNumber; }
			set { this._startNumber = value; }
		}

		/// <summary>
		/// Appends a new item bound to this list. The item's Index is not set here; Measure and
		/// Layout set it from its position.
		/// </summary>
		public IListItem AddItem() {
			ListItem item = new ListItem(this._report, this);
			this._items.Add(item);
			return item;
		}

		/// <summary>
		/// The pattern is stored even when it is null. A null pattern only clears the reference and
		/// leaves the current values unchanged.
		/// </summary>
		public void ApplyPattern(ListPattern pattern) {
			this._pattern = pattern;
			
			if ( this._pattern != null ) {
				this._pattern.Apply(this);
			}
		}

		public void InitializeParent(object parent) {
			if ( parent == null ) {
				throw new ArgumentNullException("parent");
			}

			this.parent = parent;
		}

		/// <summary>
		/// Returns width bounds with horizontal margins added to both ends. Fixed gives min = max =
		/// value. Relative gives max = (scene width - margins) * Value / 100 and keeps min at 0
		/// unless a constraint changes it; for example, a scene of 500, margins of 10+10 and Value
		/// 100 give Bounds(20, 500). Max sets only max.
		/// </summary>
		public override Bounds GetBounds(Composition composition, IGraphics graphics) {
			float min = 0;
			float max = 0;

			float offsetX = (this._margins == null) ? 0 : this._margins.Left + this._margins.Right;
			WidthType widthType = this._width.Type;
			switch ( widthType ) {
				case WidthType.Fixed: {					
						min = ((FixedWidth) this._width).Value;						
						max = min;
						break;
					}
				case WidthType.Relative: {					
						RelativeWidth relativeWidth = (RelativeWidth) this._width;
						max = composition.Scene.Width - offsetX;
						max = max * (relativeWidth.Value / 100);
						if ( relativeWidth.Constraint != null )	{
							min = relativeWidth.Constraint.Apply(min);
							max = relativeWidth.Constraint.Apply(max);
						}
						break;
					}
				case WidthType.Max: {
						max = composition.Scene.Width - offsetX;
						break;
					}
				// Uses the widest item bounds and adds paddings, half of each side border pen, and
				// the bullet indent when there are items. For example, an item max of 200, margins
				// 10+10, paddings 5+5, pens of 2 and indent 15 give a max of 247.
				case WidthType.Auto: {					
						foreach ( ListItem item in this._items ) {
							Bounds bounds = item.GetBounds(composition, graphics);
							if ( min < bounds.Min ) {
								min = bounds.Min;
							}

							if ( max < bounds.Max ) {
								max = bounds.Max;
							}
						}

						if ( this._paddings != null ) {
							offsetX = offsetX + (this._paddings.Left + this._paddings.Right);
						}

						if ( this.BordersResolved.HasLeft && this.BordersResolved.Left.Pen != null ) {
							offsetX = offsetX + this.BordersResolved.Left.Pen.Width / 2;
						}

						if ( this.BordersResolved.HasRight && this.BordersResolved.Right.Pen != null ) {
							offsetX = offsetX + this.BordersResolved.Right.Pen.Width / 2;
						}

						if ( this._items.Count > 0 ) {
							offsetX = offsetX + this._bullets.Indent;
						}
						break; 
					}
			}

			return new Bounds(min + offsetX, max + offsetX);
		}

		/// <summary>
		/// Computes the block width and height first, then runs the state loop until a state
		/// returns a result. Widths subtract horizontal margins; the Auto width fits GetBounds,
		/// which already includes the margins, to the scene width before subtracting them.
		/// </summary>
		public override MeasureResult Measure(Composition composition, IGraphics graphics, MeasureMode mode) {			
			Composition block = null;
			float blockWidth = 0;
			WidthType widthType = this._width.Type;
			switch ( widthType ) {
				case WidthType.Fixed: {					
						blockWidth = ((FixedWidth) this._width).Value;
						break;
					}
				case WidthType.Relative: {					
						RelativeWidth relativeWidth = (RelativeWidth) this._width;
						blockWidth = composition.Scene.Width;

						if ( this._margins != null ) {
							blockWidth = blockWidth - (this._margins.Left + this._margins.Right);
						}

						blockWidth = blockWidth * (relativeWidth.Value / 100);

						if ( relativeWidth.Constraint != null )	{
							blockWidth = relativeWidth.Constraint.Apply(blockWidth);
						}
						break;
					}
				case WidthType.Max: {
						blockWidth = composition.Scene.Width;
						if ( this._margins != null ) {
							blockWidth = blockWidth - (this._margins.Left + this._margins.Right);
						}
						break; 
					}				
				case WidthType.Auto: {
						blockWidth = this.GetBounds(composition, graphics).Fit(composition.Scene.Width);
						if ( this._margins != null ) {
							blockWidth = blockWidth - (this._margins.Left + this._margins.Right);
						}
						break; 
					}
			}

			// Negative results from large margins are clamped to zero for both width and height.
			if ( blockWidth < 0 ) {
				blockWidth = 0;
			}

			// This value stays in place only for Auto height in MasterFlush mode, because that
			// branch skips the assignment.
			float blockHeight = 65535F;
			HeightType heightType = this._height.Type;
			switch ( heightType ) {
				case HeightType.Fixed: {					
						blockHeight = ((FixedHeight) this._height).Value;
						break;
					}
				case HeightType.Relative: {					
						RelativeHeight relativeHeight = (RelativeHeight) this._height;
						blockHeight = composition.ResidualHeight;
						if ( this._margins != null ) {
							blockHeight = blockHeight - (this._margins.Top + this._margins.Bottom);
						}

						blockHeight = blockHeight * (relativeHeight.Value / 100);

						if ( relativeHeight.Constraint != null ) {
							blockHeight = relativeHeight.Constraint.Apply(blockHeight);
						}
						break;
					}
				case HeightType.Max: {
						blockHeight = composition.ResidualHeight;
						if ( this._margins != null ) {
							blockHeight = blockHeight - (this._margins.Top + this._margins.Bottom);
						}
						break; 
					}				
				case HeightType.Auto: {
						if ( mode != MeasureMode.MasterFlush ) {
							blockHeight = composition.ResidualHeight;
							if ( this._margins != null ) {
								blockHeight = blockHeight - (this._margins.Top + this._margins.Bottom);
							}
						}
						break; 
					}
			}

			if ( blockHeight < 0 ) {
				blockHeight = 0;
			}

			while ( true ) {
				switch ( this._state ) {
					// Normal mode checks for room first. Flush mode creates a block only if the
					// area has residual height, and otherwise ends without adding anything.
					// MasterFlush always creates a block.
					case MeasureState.Start: {
							this._freshBreak = false;
							switch ( mode ) {
								case MeasureMode.Normal: {
										this._state = MeasureState.CheckOffset;
										break;
									}
								case MeasureMode.Flush: {
										if ( composition.ResidualHeight > 0 ) {
											this._state = MeasureState.Create;
										}
										else {
											this._state = MeasureState.End;
										}
										break;
									}
								case MeasureMode.MasterFlush: {
										this._state = MeasureState.Create;
										break;
									}
							}
							break;
						}

					// This state is reached on the call after a break was returned. Setting
					// _freshBreak tells Layout that the list now starts on a fresh area, where an
					// item that refuses may be forced in.
					case MeasureState.FreshBreak: {
							this._freshBreak = true;
							switch ( mode ) {
								case MeasureMode.Normal: {
										this._state = MeasureState.CheckOffset;
										break;
									}
								case MeasureMode.Flush: {
										if ( composition.ResidualHeight > 0 ) {
											this._state = MeasureState.Create;
										}
										else {
											this._state = MeasureState.End;
										}
										break;
									}
								case MeasureMode.MasterFlush: {
										this._state = MeasureState.Create;
										break;
									}
							}
							break;
						}

					// Requires room for the vertical margins, plus the full height for non-Auto
					// heights. For example, margins of 5+5, a Fixed height of 100 and a residual
					// of 90 need 110, so the method returns BreakBefore and the next call begins
					// at FreshBreak.
					case MeasureState.CheckOffset: {
							float minHeight = (this._margins == null) ? 0 : this._margins.Top + this._margins.Bottom;							
							if ( this._height.Type != HeightType.Auto ) {
								minHeight = minHeight + blockHeight;
							}

							if ( composition.ResidualHeight < minHeight ) {
								this._state = MeasureState.FreshBreak;
								return MeasureResult.BreakBefore;
							}

							this._state = MeasureState.Create;
							break;
						}

					// Places the child composition at the top-left of the scene. Without a panel,
					// it is pushed below the parent's active height and the margins. With a panel,
					// Left, Top and Angle come from the attached properties and default to 0.
					case MeasureState.Create: {						
							block = new Composition();
							block.Parent = composition;
							block.Left = composition.Scene.Left;
							block.Top = composition.Scene.Top;							
							block.Width = blockWidth;							
							block.Height = blockHeight;
							block.Borders = this.BordersResolved;
							block.Margins = this._margins;
							block.Paddings = this._paddings;
							block.Background = this._background;

							if ( this._panel == null ) {
								if ( this._margins != null )	{
									block.Left = block.Left + this._margins.Left;
									block.Top = block.Top + (composition.ActiveHeight + this._margins.Top);
								}
								else {
									block.Top = block.Top + composition.ActiveHeight;
								}
							}
							else {
								PropertyCollection properties = this._panel.AttachedProperties[this];
								block.Left = block.Left + properties.GetValue("Left", 0F);
								block.Top = block.Top + properties.GetValue("Top", 0F);
								block.RotationAngle = properties.GetValue("Angle", 0F);
							}

							block.ResetScene();							

							// Only Auto height in Normal mode can be split across areas. Fixed
							// heights and the flush modes place every remaining item in the Flush
							// state.
							if ( ( mode == MeasureMode.Normal ) && ( this._height.Type == HeightType.Auto ) ) {
								this._state = MeasureState.Layout;
							}
							else {
								this._state = MeasureState.Flush;
							}
							break;
						}

					// Measures items in order from _marker and adds the interval between items but
					// not after the last one.
					case MeasureState.Layout: {
							bool breaker = false;
							int start = this._marker;
							int end = this._items.Count;
							if ( this._keepSolid ) {
								while ( ( !breaker ) && ( start < end ) ) {
									ListItem item = this._items[start];
									item.Index = start;
									MeasureResult result = item.Measure(block, graphics, MeasureMode.Normal);
									switch ( result ) {
										case MeasureResult.BreakBefore:
										case MeasureResult.ContentBreak: {
												// Not on a fresh area: every item from _marker
												// through the current one is reset and the block is
												// discarded, so the whole remainder retries on the
												// next area.
												if ( this._freshBreak == false ) {
													for ( int index = this._marker; index <= start; index++ ) {
														item = this._items[index];
														item.Reset();
													}

													this._state = MeasureState.FreshBreak;
													return MeasureResult.BreakBefore;
												}
												else {
													// On a fresh page, if the very first item still
													// refuses, force it in with Flush so layout
													// progresses.
													if ( ( this._marker == start ) && ( result == MeasureResult.BreakBefore ) ) {
														item.Measure(block, graphics, MeasureMode.Flush);
														start++;
														if ( start < end ) {
															// The method signals a break only if items remain.
															// When the forced item was the last one, the loop
															// ends and Layout finishes at End.
															block.ActiveHeight = block.ActiveHeight + this._interval;
															breaker = true;
														}
														break;
													}

													// A later item, or a content break, on a fresh area
													// stops the loop here. The remaining items continue
													// after a ContentBreak.
													breaker = true;
												}
												break;
											}
										case MeasureResult.Ok: {
												start++;
												if ( start < end ) {
													block.ActiveHeight = block.ActiveHeight + this._interval;
												}
												break;
											}
									}
								}
							}
							else {
								// isBreak stays true only until the first item fits. marked holds
								// the first item of a KeepWithNext run, and block.Mark records a
								// point that Rollback can return to.
								bool isBreak = this._freshBreak;
								int marked = -1;
								while ( ( !breaker ) && ( start < end ) ) {
									ListItem item = this._items[start];
									item.Index = start;

									if ( ( !isBreak ) && ( item.KeepWithNext ) && ( marked == -1 ) ) {
										marked = start;
										block.Mark();
									}

									MeasureResult result = item.Measure(block, graphics, MeasureMode.Normal);
									if ( result == MeasureResult.Ok ) {
										start++;
										if ( start < end ) {
											block.ActiveHeight = block.ActiveHeight + this._interval;
										}

										isBreak = false;
									}
									else {
										// On a fresh area, the first item is forced in with Flush
										// so that layout always makes progress.
										if ( ( isBreak ) && ( result == MeasureResult.BreakBefore ) ) {
											item.Measure(block, graphics, MeasureMode.Flush);
											marked = -1;
											start++;
											if ( start < end ) {
												block.ActiveHeight = block.ActiveHeight + this._interval;
												breaker = true;
											}
										}
										else {
											// When the first item of this call refuses outright on
											// a non-fresh area, no block is added and the whole
											// list moves to the next area.
											if ( ( this._marker == start ) && ( result == MeasureResult.BreakBefore ) ) {
												this._state = MeasureState.FreshBreak;
												return MeasureResult.BreakBefore;
											}

											if ( ( result == MeasureResult.BreakBefore ) || ( result == MeasureResult.ContentBreak ) ) {
												// Rolls a KeepWithNext run back together. For
												// example, if item 2 has KeepWithNext and fits, and
												// item 3 returns BreakBefore, the block rolls back
												// to the mark, items 2 and 3 are reset, and the next
												// call starts at item 2.
												if ( ( marked >= 0 ) && ( ( item.KeepWithNext ) || ( result == MeasureResult.BreakBefore ) ) ) {
													block.Rollback();
													for ( int index = marked; index <= start; index++ ) {
														item = this._items[index];
														item.Reset();
													}

													start = marked;
													marked = -1;
												}
											}
											else {
												marked = -1;
											}

											breaker = true;
										}
										break;
									}

									// This point is reached only after an item fits. An item
									// without KeepWithNext ends the run.
									if ( !item.KeepWithNext ) {
										marked = -1;
									}
								}

							}
							
							// An empty block is not added. A non-empty block is shrunk by its
							// unused height, and outside a panel it advances the parent's active
							// height by its height plus the vertical margins.
							bool empty = ( block.Content.Count == 0 );
							if ( !empty ) {
								composition.Content.Add(block);
								if ( block.ResidualHeight > 0 ) {
									block.Height = block.Height - block.ResidualHeight;
								}

								if ( this._panel == null ) {
									composition.ActiveHeight = composition.ActiveHeight + block.Height;
									if ( this._margins != null ) {
										composition.ActiveHeight = composition.ActiveHeight + (this._margins.Top + this._margins.Bottom);
									}
								}
							}
							
							this._marker = start;
							if ( breaker ) {
								this._state = MeasureState.FreshBreak;
								return MeasureResult.ContentBreak;
							}
							else {
								this._state = MeasureState.End;
							}
							break;
						}

					// Puts every remaining item in with MasterFlush whether it fits or not. The
					// block is always added, and it is trimmed only for Auto height.
					case MeasureState.Flush: {
							int start = this._marker;
							int end = this._items.Count;
							while ( start < end ) {
								ListItem item = this._items[start];
								item.Index = start;								
								item.Measure(block, graphics, MeasureMode.MasterFlush);

								start++;
								if ( start < end ) {
									block.ActiveHeight = block.ActiveHeight + this._interval;
								}
							}

							composition.Content.Add(block);
							
							if ( ( this._height.Type == HeightType.Auto ) && ( block.ResidualHeight > 0 ) ) {
								block.Height = block.Height - block.ResidualHeight;
							}

							if ( this._panel == null ) {
								composition.ActiveHeight = composition.ActiveHeight + block.Height;
								if ( this._margins != null ) {
									composition.ActiveHeight = composition.ActiveHeight + (this._margins.Top + this._margins.Bottom);
								}
							}

							this._marker = start;
							this._state = MeasureState.End;							
							break;
						}

					// Returns Ok without doing any work for as long as the state stays at End.
					case MeasureState.End: {
							return MeasureResult.Ok;							
						}
				}
			}
		}

		/// <summary>
		/// The visitor enters the list, then visits each item in order, then exits the list.
		/// </summary>
		public override void Process(Visitor visitor) {
			visitor.Process(this);
			foreach ( ListItem item in this._items ) {
				item.Process(visitor);
			}

			visitor.Exit(this);
		}

		/// <summary>
		/// Rewinds every item and the marker so that the next Measure lays out from the first item.
		/// </summary>
		public override void Reset() {
			foreach ( ListItem item in this._items ) {
				item.Reset();
			}

			this._marker = 0;
			base.Reset();
		}

		public override ElementType Type {
			get { return ElementType.List; }
		}
	} 
}
