using System;
using System.Collections.Generic;

using Infragistics.Documents.Graphics;
using Infragistics.Documents.Report.Projection;

namespace Infragistics.Documents.Report.QuickTable
{
	/// <summary>
	/// Table block that measures itself as a state machine across calls; _marker holds the index of
	/// the first row not yet placed, and _bodyCounter counts table parts already emitted, so a
	/// header without Repeat is only laid out in the first part.
	/// </summary>
	internal class QuickTable : DecoratedBlock, IQuickTable
	{
		private QuickTableHeader _header;
		private QuickTableFooter _footer;
		private QuickTableDivider _divider;
		private List<Single> _columns;
		private QuickTableRowCollection _rows;
		private Boolean _keepSolid;
		private Boolean _stretch;
		private Int32 _bodyCounter;
		private Int32 _marker;
		private Object parent;

		public QuickTable(Report report)
			: base(report)
		{
			this._header = new QuickTableHeader(this._report, this);
			this._footer = new QuickTableFooter(this._report, this);
			this._divider = new QuickTableDivider(this._report, this);
			this._columns = new List<Single>();
			this._rows = new QuickTableRowCollection();
		}

		public List<Single> Columns
		{
			get { return this._columns; }
		}

#region IQuickTable Members

		public IQuickTableDivider Divider
		{
			get { return this._divider; }
		}

		public IQuickTableFooter Footer
		{
			get { return this._footer; }
		}

		public IQuickTableHeader Header
		{
			get { return this._header; }
		}

		public Boolean KeepSolid
		{
			get { return this._keepSolid; }
			set { this._keepSolid = value; }
		}

		public Object Parent
		{
			get { return this.parent; }
		}
		public Boolean Stretch
		{
			get { return this._stretch; }
			set { this._stretch = value; }
		}

		public void AddColumn(Single width)
		{
			this._columns.Add(width);
		}

		public IQuickTableRow AddRow()
		{
			QuickTableRow row = new QuickTableRow(this._report, this);
			this._rows.Add(row);

			return row;
		}

		public void InitializeParent(Object parent)
		{
			if (parent == null)
				throw new ArgumentNullException("parent");

			this.parent = parent;
		}

#endregion

		/// <summary>
		/// Both min and max are the same natural width: horizontal margins, paddings, the sum of
		/// column widths, plus half of each side border pen. Example: margins 5+5, columns 100 and
		/// 50, left and right pens 2 wide give 5+5+150+1+1 = 162.
		/// </summary>
		public override Bounds GetBounds(Composition composition, IGraphics graphics)
		{
			Single max = 0f;
			if (this._margins != null)
				max += this._margins.Left + this._margins.Right;

			if (this._paddings != null)
				max += this._paddings.Left + this._paddings.Right;

			// columns
			foreach (Single w in this._columns)
				max += w;

			// borders
			if (this.BordersResolved.HasLeft && this.BordersResolved.Left.Pen != null)
				max += this.BordersResolved.Left.Pen.Width / 2.0f;

			if (this.BordersResolved.HasRight && this.BordersResolved.Right.Pen != null)
				max += this.BordersResolved.Right.Pen.Width / 2.0f;

			return new Bounds(max, max);
		}

		/// <summary>
		/// Re-entered after each break with _state carried over; returns BreakBefore or
		/// ContentBreak to ask the caller for a new area, and Ok once every row from _marker on has
		/// been placed.
		/// </summary>
		public override MeasureResult Measure(Composition composition, IGraphics graphics, MeasureMode mode)
		{
			Composition area = null;
			Composition bodyComposition = null;
			Composition headerComposition = null;
			Composition footerComposition = null;
			Composition dividerComposition = null;

			while (true)
			{
				switch (this._state)
				{
					case MeasureState.Start:
						{
							// v2.65.3
							this._freshBreak = false;
							switch (mode)
							{
								case MeasureMode.Normal:
									this._state = MeasureState.CheckOffset;
									break;

								// In Flush mode a part is only produced while the composition
								// still has height left; with none the table ends without output.
								case MeasureMode.Flush:
									if (composition.ResidualHeight > 0.0f)
										this._state = MeasureState.Create;
									else
										this._state = MeasureState.End;
									break;

								case MeasureMode.MasterFlush:
									this._state = MeasureState.Create;
									break;
							}
							break;
						}

					// v2.65.3
					case MeasureState.FreshBreak:
						{
							this._freshBreak = true;
							switch (mode)
							{
								case MeasureMode.Normal:
									this._state = MeasureState.CheckOffset;
									break;

								case MeasureMode.Flush:
									if (composition.ResidualHeight > 0.0f)
										this._state = MeasureState.Create;
									else
										this._state = MeasureState.End;
									break;

								case MeasureMode.MasterFlush:
									this._state = MeasureState.Create;
									break;
							}
							break;
						}

					case MeasureState.CheckOffset:
						{
							// Despite its name this is the vertical margin sum only; if even the
							// margins do not fit, break before drawing anything.
							Single headerHeight = this._margins == null ? 0.0f : this._margins.Top + this._margins.Bottom;
							if (composition.ResidualHeight < headerHeight)
							{
								this._state = MeasureState.FreshBreak; // v2.65.3
								return MeasureResult.BreakBefore;
							}

							this._state = MeasureState.Create;
							break;
						}

					case MeasureState.Create:
						{
							area = new Infragistics.Documents.Report.Projection.Composition();
							area.Parent = composition;

							// we need to consider margins
							if (this._margins != null)
							{
								area.Left = composition.Scene.Left + this._margins.Left;
								area.Top = composition.Scene.Top + composition.ActiveHeight + this._margins.Top;
								// Width comes from GetBounds, which already includes margins, so
								// they are taken back out here; height is whatever is left in the
								// parent.
								area.Width = this.GetBounds(composition, graphics).Max - this._margins.Left - this._margins.Right;
								area.Height = composition.ResidualHeight - this._margins.Top - this._margins.Bottom;
							}
							else
							{
								area.Left = composition.Scene.Left;
								area.Top = composition.Scene.Top + composition.ActiveHeight;
								area.Width = this.GetBounds(composition, graphics).Max;
								area.Height = composition.ResidualHeight;
							}

							area.Borders = this.BordersResolved;
							area.Margins = this._margins;
							area.Paddings = this._paddings;
							area.Background = this._background;
							area.ResetScene();

							bodyComposition = new Infragistics.Documents.Report.Projection.Composition();
							bodyComposition.Parent = area;

							bodyComposition.Left = area.Scene.Left;
							bodyComposition.Top = area.Scene.Top;
							bodyComposition.Width = area.Scene.Width;
							bodyComposition.Height = area.Scene.Height;

							// The state is chosen before the header, footer and divider are sized
							// because the footer and divider checks below read it.
							if (mode == MeasureMode.Normal)
								this._state = MeasureState.Layout;
							else
								this._state = MeasureState.Flush;

							if (this._header.Cells.Count > 0)
							{
								if (this._header.Repeat || this._bodyCounter == 0)
								{
									// create header-sized composition
									headerComposition = new Infragistics.Documents.Report.Projection.Composition();
									headerComposition.Parent = area;
									// Header, footer and divider are first measured in Fake
									// compositions only to learn their heights; each height is
									// subtracted from the body so rows are laid out in the space
									// that remains.
									headerComposition.Fake = true;

									headerComposition.Left = area.Scene.Left;
									headerComposition.Top = area.Scene.Top;
									headerComposition.Width = area.Scene.Width;
									headerComposition.Height = area.Scene.Height;
									headerComposition.ResetScene();

									// measure row to update its height
									this._header.Reset();
									this._header.Measure(headerComposition, graphics, MeasureMode.MasterFlush);
									headerComposition.Height = this._header.ActiveHeight;
									bodyComposition.Height -= headerComposition.Height;
								}
							}
							if (this._footer.Cells.Count > 0)
							{
								// A footer without Repeat is reserved here only when flushing; in
								// Layout it is reserved when the last row is reached.
								if (this._footer.Repeat || this._state == MeasureState.Flush)
								{
									// create footer-sized composition
									footerComposition = new Infragistics.Documents.Report.Projection.Composition();
									footerComposition.Parent = area;
									footerComposition.Fake = true;

									footerComposition.Left = area.Scene.Left;
									footerComposition.Top = area.Scene.Top;
									footerComposition.Width = area.Scene.Width;
									footerComposition.Height = area.Scene.Height;
									footerComposition.ResetScene();

									// measure row to update its height
									this._footer.Reset();
									this._footer.Measure(footerComposition, graphics, MeasureMode.MasterFlush);
									footerComposition.Height = this._footer.ActiveHeight;
									bodyComposition.Height -= footerComposition.Height;
								}
							}
							// The divider is reserved only in Layout, since a flush places every
							// remaining row and never ends with a break.
							if (this._divider.Cells.Count > 0 && this._state == MeasureState.Layout)
							{
								// create divider-sized composition
								dividerComposition = new Infragistics.Documents.Report.Projection.Composition();
								dividerComposition.Parent = area;
								dividerComposition.Fake = true;

								dividerComposition.Left = area.Scene.Left;
								dividerComposition.Top = area.Scene.Top;
								dividerComposition.Width = area.Scene.Width;
								dividerComposition.Height = area.Scene.Height;
								dividerComposition.ResetScene();

								// measure row to update its height
								this._divider.Reset();
								this._divider.Measure(dividerComposition, graphics, MeasureMode.MasterFlush);
								dividerComposition.Height = this._divider.ActiveHeight;
								bodyComposition.Height -= dividerComposition.Height;
							}

							bodyComposition.ResetScene();
							break;
						}

					case MeasureState.Layout:
						{
							Boolean breaker = false;
							QuickTableRow lastRow = null;

							// starting row index
							Int32 i = this._marker;

							// v2.03 apm-1-2 optimization - cache numbers of rows
							Int32 n = this._rows.Count;

							// so far so good, we don't know if we break or not at this point, but we already have
							// body and stuffs, so we generate content accordingly
							if (this._keepSolid)
							{
								// KEEP_SOLID MODE

								while (!breaker && i < n)
								{
									// get row
									QuickTableRow row = this._rows[i];

									// check if we're rendering last row
									if (i == n - 1 && this._footer.Cells.Count > 0 && !this._footer.Repeat)
									{
										// create footer-sized composition
										footerComposition = new Infragistics.Documents.Report.Projection.Composition();
										footerComposition.Parent = area;
										footerComposition.Fake = true;

										footerComposition.Left = area.Scene.Left;
										footerComposition.Top = area.Scene.Top;
										footerComposition.Width = area.Scene.Width;
										footerComposition.Height = area.Scene.Height;
										footerComposition.ResetScene();

										// measure row to update its height
										this._footer.Reset();
										this._footer.Measure(footerComposition, graphics, MeasureMode.MasterFlush);
										footerComposition.Height = this._footer.ActiveHeight;
										bodyComposition.Height -= footerComposition.Height;
										// The scene height is lowered along with the height
										// because the body scene was already reset; both are
										// clamped at zero when the footer is taller than the space
										// left.
										bodyComposition.Scene.Height -= footerComposition.Height;

										// why that check?!
										if (bodyComposition.Height < 0.0f)
											bodyComposition.Height = 0.0f;

										if (bodyComposition.Scene.Height < 0.0f)
											bodyComposition.Scene.Height = 0.0f;
									}

									// attempt to measure row
									MeasureResult result = row.Measure(bodyComposition, graphics, MeasureMode.Normal);

									// we need to remember row which fit ourselves (exclude BreakBefore rows) to shorten them
									// so we finally have all the content on one page
									if (result != MeasureResult.BreakBefore)
										lastRow = row;

									// don't bother doing another iteration if measure result was ContentBreak
									if (result == MeasureResult.BreakBefore || result == MeasureResult.ContentBreak)
									{
										// v2.65.3
										if (!this._freshBreak)
										{
											for (Int32 a = this._marker; a <= i; a++)
											{
												row = this._rows[a];
												row.Reset();
											}

											this._state = MeasureState.FreshBreak;
											return MeasureResult.BreakBefore;
										}

										// Even on a fresh area the first row does not fit, so
										// break again rather than emit an empty part.
										if (this._marker == i && result == MeasureResult.BreakBefore)
										{
											this._state = MeasureState.FreshBreak;
											return MeasureResult.BreakBefore;
										}

										breaker = true;
									}
									else if (result == MeasureResult.Ok)
									{
										// we measured OK, move to next
										i++;
									}
								}
							}
							else
							{
								// BREAK ABILITY MODE
								Boolean first = this._freshBreak;
								Int32 step = -1;

								while (!breaker && i < n)
								{
									// get row
									QuickTableRow row = this._rows[i];

									// check if we're rendering last row
									if (i == n - 1 && this._footer.Cells.Count > 0 && !this._footer.Repeat)
									{
										// create footer-sized composition
										footerComposition = new Infragistics.Documents.Report.Projection.Composition();
										footerComposition.Parent = area;
										footerComposition.Fake = true;

										footerComposition.Left = area.Scene.Left;
										footerComposition.Top = area.Scene.Top;
										footerComposition.Width = area.Scene.Width;
										footerComposition.Height = area.Scene.Height;
										footerComposition.ResetScene();

										// measure row to update its height
										this._footer.Reset();
										this._footer.Measure(footerComposition, graphics, MeasureMode.MasterFlush);
										footerComposition.Height = this._footer.ActiveHeight;
										bodyComposition.Height -= footerComposition.Height;
										bodyComposition.Scene.Height -= footerComposition.Height;

										// why that check?!
										if (bodyComposition.Height < 0.0f)
											bodyComposition.Height = 0.0f;

										if (bodyComposition.Scene.Height < 0.0f)
											bodyComposition.Scene.Height = 0.0f;
									}

									// step marks where a run of KeepWithNext rows begins and the
									// body is marked there, so a break inside the run can roll
									// back to keep the run together; this is not done on a fresh
									// area.
									if (!first && row.KeepWithNext && step == -1)
									{
										step = i;
										bodyComposition.Mark();
									}

									// attempt to measure row
									MeasureResult result = row.Measure(bodyComposition, graphics, MeasureMode.Normal);

									// we need to remember row which fit ourselves (exclude BreakBefore rows) to shorten them
									// so we finally have all the content on one page
									if (result != MeasureResult.BreakBefore)
										lastRow = row;

									// don't bother doing another iteration if measure result was ContentBreak
									if (result != MeasureResult.Ok)
									{
										if (first && result == MeasureResult.BreakBefore)
										{
											// v2.04 -- render row anyway
											row.Measure(bodyComposition, graphics, MeasureMode.Flush);

											// rollout
											step = -1;

											// update marker
											i++;

											// avoid empty elements
											if (i < n)
												breaker = true;
										}
										else
										{
											// The first row tried in a non-fresh area does not
											// fit, so the whole table moves to the next area.
											if (this._marker == i && result == MeasureResult.BreakBefore)
											{
												this._state = MeasureState.FreshBreak; // v2.65.3
												return MeasureResult.BreakBefore;
											}

											if (result == MeasureResult.BreakBefore || result == MeasureResult.ContentBreak)
											{
												if (step >= 0)
												{
													if (row.KeepWithNext || result == MeasureResult.BreakBefore)
													{
														// rollback bodyComposition
														bodyComposition.Rollback();

														// next step
														for (Int32 a = step; a <= i; a++)
														{
															row = this._rows[a];
															row.Reset();
														}

														// update i
														i = step;

														// no rollback 'row' after loop
														step = -1;

														// lastRow
														if (i > 0)
															lastRow = this._rows[i - 1];
														else
															lastRow = null;
													}
												}
											}
											else
												step = -1;

											// add content break for row
											breaker = true;
										}
									}
									else
									{
										// we measured OK, move to next.
										i++;

										// first row no onger
										first = false;
									}

									// A row without KeepWithNext closes the run, so a later break
									// cannot roll back past it.
									if (!row.KeepWithNext)
										step = -1;
								}
							}

							// if we have nothing to draw in this step composition
							// we just do one more iteration because working area(s) might be
							// not big enough to fit at least one row
							Boolean needAnotherIteration = bodyComposition.Content.Count == 0;

							// ok, it's enough, let's flush stuff we have now
							if (!needAnotherIteration)
							{
								composition.Content.Add(area);
								this._bodyCounter++;

								// header might be null
								if (headerComposition != null)
								{
									area.Content.Add(headerComposition);
									headerComposition.Parent = area;
									headerComposition.Top = area.Scene.Top + area.ActiveHeight;
									area.ActiveHeight += headerComposition.Height;
								}

								// do the dirty work
								area.Content.Add(bodyComposition);
								bodyComposition.Parent = area;

								// let's see if we're breaking or not
								if (this._stretch == false)
								{
									// just ignore
									if (bodyComposition.ResidualHeight > 0.0f)
										bodyComposition.Height -= bodyComposition.ResidualHeight;
								}
								else
								{
									// we need to stretch cells -- if we're not breaking we might include divider height
									if (lastRow != null)
									{
										if (dividerComposition != null && !breaker)
										{
											bodyComposition.Height += dividerComposition.Height;
											bodyComposition.Scene.Height += dividerComposition.Height;
										}

										lastRow.Stretch(bodyComposition);
									}
								}

								bodyComposition.Top = area.Scene.Top + area.ActiveHeight;
								area.ActiveHeight += bodyComposition.Height;

								// something changed, let's reset this
								bodyComposition.ResetScene();

								// inner divider
								if (this._divider.Inner && dividerComposition != null && breaker)
								{
									area.Content.Add(dividerComposition);
									dividerComposition.Parent = area;
									dividerComposition.Top = area.Scene.Top + area.ActiveHeight;
									area.ActiveHeight += dividerComposition.Height;
								}

								// and then ... might be null
								if (footerComposition != null)
								{
									// footer might not fit
									if (this._footer.Repeat || !breaker)
									{

										area.Content.Add(footerComposition);
										footerComposition.Parent = area;
										footerComposition.Top = area.Scene.Top + area.ActiveHeight;
										area.ActiveHeight += footerComposition.Height;
									}
								}

								// classic divider
								if (this._divider.Inner == false && dividerComposition != null && breaker)
								{
									area.Content.Add(dividerComposition);
									dividerComposition.Parent = area;
									dividerComposition.Top = area.Scene.Top + area.ActiveHeight;
									area.ActiveHeight += dividerComposition.Height;
								}

								if (area.ResidualHeight > 0)
									area.Height -= area.ResidualHeight;

								// add activeHeight of composition
								if (this._panel == null)
								{
									composition.ActiveHeight += area.Height;

									if (this._margins != null)
										composition.ActiveHeight += this._margins.Top + this._margins.Bottom;
								}
							}

							// process marker value
							this._marker = i;

							if (breaker)
							{
								this._state = MeasureState.FreshBreak; // v2.65.3
								return MeasureResult.ContentBreak;
							}

							this._state = MeasureState.End;
							break;
						}

					case MeasureState.Flush:
						{
							// this is not so simple - we need to prepare everything properly
							// we piggyback code of first measuring step and optimize as much as we can later
							// (flush loop and code of first MeasureState.Layout step are very, very similar)

							Int32 i = this._marker;
							// In Flush every remaining row is measured with MasterFlush, so the
							// rest of the table is forced into this one area.
							for (Int32 n = this._rows.Count; i < n; i++)
							{
								QuickTableRow row = this._rows[i];

								row.Measure(bodyComposition, graphics, MeasureMode.MasterFlush);
							}

							// add content to parent
							composition.Content.Add(area);
							this._bodyCounter++;

							// header might be null
							if (headerComposition != null)
							{
								area.Content.Add(headerComposition);
								headerComposition.Parent = area;
								headerComposition.Top = area.Scene.Top + area.ActiveHeight;
								area.ActiveHeight += headerComposition.Height;
							}

							// With auto height the body shrinks to its content; otherwise it fills
							// what the area has left after the footer.
							if (this._height.Type == HeightType.Auto)
							{
								if (bodyComposition.ResidualHeight > 0.0f)
									bodyComposition.Height -= bodyComposition.ResidualHeight;
							}
							else
							{
								if (footerComposition != null)
									bodyComposition.Height = area.ResidualHeight - footerComposition.Height;
								else
									bodyComposition.Height = area.ResidualHeight;
							}

							// according to top sample
							if (bodyComposition.Height > 0.0f)
							{
								area.Content.Add(bodyComposition);
								bodyComposition.Parent = area;
								bodyComposition.Top = area.Scene.Top + area.ActiveHeight;
								area.ActiveHeight += bodyComposition.Height;

								// we changed the scene, so we need to reset it
								bodyComposition.ResetScene();
							}

							// and then ...
							if (footerComposition != null)
							{
								area.Content.Add(footerComposition);
								footerComposition.Parent = area;
								footerComposition.Top = area.Scene.Top + area.ActiveHeight;
								area.ActiveHeight += footerComposition.Height;
							}

							if (this._height.Type == HeightType.Auto)
							{
								// add some height if required
								if (area.ResidualHeight > 0)
									area.Height -= area.ResidualHeight;
							}

							// add activeHeight of composition
							if (this._panel == null)
							{
								composition.ActiveHeight += area.Height;

								if (this._margins != null)
									composition.ActiveHeight += this._margins.Top + this._margins.Bottom;
							}

							this._marker = i;
							this._state = MeasureState.End;
							break;
						}

					case MeasureState.End:
						{
							// everything's drawn
							return MeasureResult.Ok;
						}
				}
			}
		}

		/// <summary>
		/// The visitor sees the table, then header, footer, divider and rows in that order, then
		/// Exit for the table.
		/// </summary>
		public override void Process(Visitor visitor)
		{
			// only visitor process - no strokes whatsoever
			visitor.Process(this);


			this._header.Process(visitor);
			this._footer.Process(visitor);
			this._divider.Process(visitor);

			foreach (QuickTableRow row in this._rows)
				row.Process(visitor);

			visitor.Exit(this);
		}

		/// <summary>
		/// Rows are reset and the marker and part count cleared so the next measure starts from the
		/// first row with the header not repeated.
		/// </summary>
		public override void Reset()
		{
			foreach (QuickTableRow row in this._rows)
				row.Reset();

			this._bodyCounter = 0;
			this._marker = 0;

			base.Reset();
		}

		public override ElementType Type
		{
			get { return ElementType.QuickTable; }
		}
	}

	internal class QuickTableRowCollection : List<QuickTableRow>
	{
	}
}
