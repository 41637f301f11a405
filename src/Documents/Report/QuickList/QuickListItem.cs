/*
 * Measures one list item as a resumable state machine. The first call composes the item's text
 * into units using the list's font. Each call then lays as many of those units as fit into a new
 * text area and appends that area to the parent composition. When space runs out, Measure returns
 * BreakBefore or ContentBreak and leaves the state at FreshBreak, so the next call continues from
 * the saved unit marker in a new area. The bullet or number is attached only to the first area
 * that has content. Reset clears the cached units, the marker and the bullet flag for a new pass.
 */
namespace Infragistics.Documents.Report.QuickList
{
	using System;
	using System.Collections.Generic;
	using Infragistics.Documents.Graphics;
	using Infragistics.Documents.Report.Projection;
	using Infragistics.Documents.Report.Projection.QuickText;
	using Infragistics.Documents.Report.QuickText;
	using Infragistics.Documents.Utils;

	internal class QuickListItem : Element, IQuickListItem
	{
		private QuickList _list;
		private string _content;
		private bool _keepSolid;
		private bool _keepWithNext;
		/// <summary>
		/// Zero-based position of the item; numbered lists print this value plus one.
		/// </summary>
		private int _index;
		/// <summary>
		/// Stays true until an area with content takes the bullet, so an item split over several
		/// areas shows it only once.
		/// </summary>
		private bool _showBullet;
		/// <summary>
		/// Composed text units, cached from the Start state until End or Reset so that a split item
		/// is not recomposed on every call.
		/// </summary>
		private UnitCollection _units;
		/// <summary>
		/// Unit position where the next area resumes composing; it is saved only after an area has
		/// been placed.
		/// </summary>
		private int _marker;

		public QuickListItem(Report report, QuickList list, string content) : base(report)
		{
			this._list = list;
			this._content = content;
			this._showBullet = true;
		}

		public string Content
		{
			get
			{
				return this._content;
			}
		}

		public int Index
		{
			get
			{
				return this._index;
			}
			set
			{
				this._index = value;
			}
		}

		public bool KeepSolid
		{
			get
			{
				return this._keepSolid;
			}
			set
			{
				this._keepSolid = value;
			}
		}

		public bool KeepWithNext
		{
			get
			{
				return this._keepWithNext;
			}
			set
			{
				this._keepWithNext = value;
			}
		}

		public QuickList List
		{
			get
			{
				return this._list;
			}
		}

		public IQuickList Parent
		{
			get
			{
				return this.List;
			}
		}

		public override MeasureResult Measure(Composition composition, IGraphics graphics, MeasureMode mode)
		{
			QuickTextComposition area = null;

			// The font is set first because both unit composition and the indent width
			// measurements read it from graphics.
			graphics.Font = this._list.Font;
			graphics.CharSpacing = 0f;

			while (true)
			{
				switch (this._state)
				{
					case MeasureState.Start:
						this._freshBreak = false;

						switch (mode)
						{
							case MeasureMode.Normal:
								this._state = MeasureState.CheckOffset;
								break;
							case MeasureMode.Flush:
							case MeasureMode.MasterFlush:
								this._state = MeasureState.Create;
								break;
						}

						// Units are built only on the first entry; resuming through FreshBreak
						// keeps the cached ones.
						if (this._units == null)
						{
							this._units = Infragistics.Documents.Report.QuickText.QuickText.ComposeUnits(this._content, graphics);
						}
						break;
					case MeasureState.FreshBreak:
						this._freshBreak = true;

						switch (mode)
						{
							case MeasureMode.Normal:
								this._state = MeasureState.CheckOffset;
								break;
							case MeasureMode.Flush:
							case MeasureMode.MasterFlush:
								this._state = MeasureState.Create;
								break;
						}
						break;
					case MeasureState.CheckOffset:
						// A negative residual height means the parent is already overfilled, so
						// the whole item moves to the next area before anything is created.
						if (composition.ResidualHeight < 0f)
						{
							this._state = MeasureState.FreshBreak;
							return MeasureResult.BreakBefore;
						}

						this._state = MeasureState.Create;
						break;
					case MeasureState.Create:
						// The area starts at the parent's current fill line (Scene.Top plus
						// ActiveHeight) and may use all the remaining height; it is trimmed after
						// layout.
						area = new QuickTextComposition(this._list.Font, this._list.Brush);
						area.Fake = true;
						area.Parent = composition;
						area.Left = composition.Scene.Left;
						area.Top = composition.Scene.Top + composition.ActiveHeight;
						area.Width = composition.Scene.Width;
						area.Height = composition.ResidualHeight;

						if (this._list.Numbered)
						{
							area.Number = this._index + 1;

							CharBuffer indent = new CharBuffer();

							// The indent reserves one '0' per decimal digit of the item count,
							// plus a dot: for 12 items the loop adds two zeros, giving "00.", and
							// for zero items only "." is measured.
							int capacity = this._list.Items.Count;

							while (capacity > 0)
							{
								indent.Add('0');
								capacity /= 10;
							}

							indent.Add('.');

							area.OffsetX = graphics.FontMetrics.Height + graphics.GetStringWidth(indent.ToString());
						}
						else
						{
							// Bulleted lists indent by the font height plus the width of the
							// bullet glyph.
							area.OffsetX = graphics.FontMetrics.Height + graphics.GetCharWidth('●');
						}

						area.ResetScene();

						// Flush modes skip the fit checks and compose everything in the Flush
						// state.
						if (mode == MeasureMode.Normal)
						{
							this._state = MeasureState.Layout;
						}
						else
						{
							this._state = MeasureState.Flush;
						}
						break;
					case MeasureState.Layout:
						{
							bool contentBreak = false;

							int marker = this._marker;

							// A solid item may not split. A content break in an area the item did
							// not start fresh in becomes BreakBefore, so the whole item moves on;
							// in a fresh area the split is accepted.
							if (this._keepSolid)
							{
								MeasureResult result = Infragistics.Documents.Report.QuickText.QuickText.ComposeBody(area, graphics, this._units, 0f, 0f, ref marker, false);

								if (result == MeasureResult.BreakBefore)
								{
									this._state = MeasureState.FreshBreak;
									return MeasureResult.BreakBefore;
								}
								else if (result == MeasureResult.ContentBreak)
								{
									if (!this._freshBreak)
									{
										this._state = MeasureState.FreshBreak;
										return MeasureResult.BreakBefore;
									}
									contentBreak = true;
								}
							}
							else
							{
								MeasureResult result = Infragistics.Documents.Report.QuickText.QuickText.ComposeBody(area, graphics, this._units, 0f, 0f, ref marker, false);

								if (result != MeasureResult.Ok)
								{
									// The item is already at the top of a fresh area and still
									// does not fit. The partial lines are discarded and the units
									// are composed again with the force flag, so the item is
									// placed instead of breaking again.
									if (this._freshBreak && result == MeasureResult.BreakBefore)
									{
										area.Lines.Clear();
										Infragistics.Documents.Report.QuickText.QuickText.ComposeBody(area, graphics, this._units, 0f, 0f, ref marker, true);
									}
									else if (result == MeasureResult.BreakBefore)
									{
										this._state = MeasureState.FreshBreak;
										return MeasureResult.BreakBefore;
									}
									else
									{
										// On ContentBreak the lines that fit are kept, and the
										// rest continues from the updated marker on the next call.
										contentBreak = true;
									}
								}
							}

							composition.Content.Add(area);

							// The bullet goes on the first area that received content, and only
							// once.
							if (this._showBullet && !area.Empty)
							{
								area.ShowBullet = true;

								this._showBullet = false;
							}

							// The area is trimmed to the height actually used, so the parent's
							// ActiveHeight grows by that amount and the next element starts
							// directly below.
							if (area.ResidualHeight > 0f)
							{
								area.Height -= area.ResidualHeight;
							}
							area.ResetScene();

							composition.ActiveHeight = composition.ActiveHeight + area.Height;

							// When the report has a file buffer, the area is attached to it once
							// its size is final.
							if (this._report.FileBuffer != null)
							{
								area.Attach(this._report.FileBuffer);
							}

							// Saved only after placement, so a BreakBefore return leaves the
							// marker where it was.
							this._marker = marker;

							if (contentBreak)
							{
								this._state = MeasureState.FreshBreak;
								return MeasureResult.ContentBreak;
							}
							else
							{
								this._state = MeasureState.End;
							}

							continue;
						}
					case MeasureState.Flush:
						{
							int marker = this._marker;

							// Composes all remaining units with force set, without checking
							// whether they fit.
							Infragistics.Documents.Report.QuickText.QuickText.ComposeBody(area, graphics, this._units, 0f, 0f, ref marker, true);

							composition.Content.Add(area);

							if (this._showBullet && !area.Empty)
							{
								area.ShowBullet = true;

								this._showBullet = false;
							}

							if (area.ResidualHeight > 0f)
							{
								area.Height -= area.ResidualHeight;
							}
							area.ResetScene();

							composition.ActiveHeight = composition.ActiveHeight + area.Height;

							this._marker = marker;

							if (this._report.FileBuffer != null)
							{
								area.Attach(this._report.FileBuffer);
							}

							this._state = MeasureState.End;

							continue;
						}
					case MeasureState.End:
						// The cached units are released once the item is fully placed.
						this._units = null;

						return MeasureResult.Ok;
				}
			}
		}

		/// <summary>
		/// A leaf element: the visitor enters and leaves it and has no children to visit.
		/// </summary>
		public override void Process(Visitor visitor)
		{
			visitor.Process(this);
			visitor.Exit(this);
		}

		/// <summary>
		/// Restores the first-pass state so the item can be measured again from its start, with its
		/// bullet.
		/// </summary>
		public override void Reset()
		{
			this._showBullet = true;
			this._units = null;
			this._marker = 0;

			base.Reset();
		}

		public override ElementType Type
		{
			get
			{
				return ElementType.QuickListItem;
			}
		}
	}
}
