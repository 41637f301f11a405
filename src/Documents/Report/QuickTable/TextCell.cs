/*
 * A table cell holding plain text. Measure splits the content into units once, then lays them out
 * into a QuickTextComposition, possibly over several calls when the text crosses breaks. _marker
 * counts the units already placed, so each call resumes where the last stopped and marks its
 * composition as First or Last. Align then positions the lines and, when the report has a file
 * buffer, moves them out of memory through Attach. Reset clears the units and the marker so the
 * text is laid out from the start.
 */
using System;
using Infragistics.Documents.Graphics;
using Infragistics.Documents.Report.Projection;
using Infragistics.Documents.Report.Projection.QuickText;
using Infragistics.Documents.Report.QuickText;

namespace Infragistics.Documents.Report.QuickTable
{
	internal class TextCell : QuickTableCell, ITextCell
	{
		string	_content;
		Font		_font;
		Brush		_brush;
		float		_indent;
		float _interval;

		/// <summary>
		/// Built lazily in the Start state and dropped again at End and in Reset.
		/// </summary>
		QuickText.UnitCollection _units;
		/// <summary>
		/// Index of the next unit to place; 0 means none has been placed yet.
		/// </summary>
		int	_marker;
		IQuickTableRow _parent;

		public		TextCell(Report report, string content) : base(report)
		{
			// Arial in black unless the setters replace them; both setters reject null.
			this._font = Graphics.Fonts.Arial;
			this._brush = Brushes.Black;
			this._content = content;
		}

		public Graphics.Brush	Brush
		{
			get
			{
				return this._brush;
			}
			set
			{
				if (value == null)
					throw new ArgumentNullException();
				this._brush = value;
			}
		}

		public string			Content
		{
			get { return this._content; }
		}

		public Graphics.Font		Font
		{
			get {	return this._font; }
			set
			{
				if (value == null)
					throw new ArgumentNullException();
				this._font = value;
			}
		}

		public float		Indent
		{
			get
			{
				return this._indent;
			}
			set
			{
				this._indent = value;
			}
		}

		public float Interval
		{
			get
			{
				return this._interval;
			}
			set
			{
				this._interval = value;
			}
		}

		public IQuickTableRow	Parent
		{
			get { return this._parent; }
		}

		public void InitializeParent(IQuickTableRow parent)
		{
			if (parent == null)
				throw new ArgumentNullException("parent");
			this._parent = parent;
		}

		public override void	Align(Area area)
		{
			if (area is QuickTextComposition)
			{
				QuickTextComposition qtComp = (QuickTextComposition) area;

				// Uses the First and Last flags that Measure stored on the composition.
				QuickText.QuickText.Align(qtComp, this._indent, this._interval, this.AlignmentResolved.Horizontal, this.AlignmentResolved.Vertical, qtComp.First, qtComp.Last);

				// Attach has to follow Align: once attached, Lines yields fresh copies decoded
				// from the buffer, so later alignment changes would be lost.
				if (this._report.FileBuffer != null)
					qtComp.Attach(this._report.FileBuffer);
			}
		}

		public override MeasureResult		Measure(Composition composition, Graphics.IGraphics graphics, MeasureMode mode)
		{
			QuickTextComposition qtComposition = null;

			graphics.Font = this._font;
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
						// Units are composed only on the first Start, using the font set above,
						// and survive break returns.
						if (this._units == null)
						{
							// Composition units
							this._units = QuickText.QuickText.ComposeUnits(this._content, graphics);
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
						float		height = this.MarginsResolved.Top + this.MarginsResolved.Bottom;
						// Only the vertical margins must fit; the text itself is tested during
						// layout.
						if (composition.Scene.Height < height)
						{
							this._state = MeasureState.FreshBreak;
							return MeasureResult.BreakBefore;
						}
						this._state = MeasureState.Create;
						break;
					case MeasureState.Create:
						// Create composition
						qtComposition = new QuickTextComposition(this._font, this._brush);
						qtComposition.Parent = composition;
						qtComposition.Left = composition.Scene.Left + this.MarginsResolved.Left;
						qtComposition.Top = composition.Scene.Top + this.MarginsResolved.Top;
						qtComposition.Width = this._activeWidth - this.MarginsResolved.Left - this.MarginsResolved.Right;
						qtComposition.Height = composition.Scene.Height - this.MarginsResolved.Top - this.MarginsResolved.Bottom;
						qtComposition.Borders = this._borders;
						qtComposition.Margins = this.MarginsResolved;
						qtComposition.Paddings = this._paddings;
						qtComposition.Background = this._background;
						qtComposition.ResetScene();

						// Check mode
						if (mode == MeasureMode.Normal)
							this._state = MeasureState.Layout;
						else
							this._state = MeasureState.Flush;
						break;
					case MeasureState.Layout:
						// Properties
						bool			lastFlush = false;

						// Layout
						int		markerTemp = this._marker;
						MeasureResult		layout = QuickText.QuickText.ComposeBody(qtComposition, graphics, this._units, this._indent, this._interval, ref markerTemp, false);
						if (layout != MeasureResult.Ok)
						{
							// After a fresh break the lines are cleared and laid out again with
							// the final argument true, so this call still places text instead of
							// breaking again.
							if (this._freshBreak && layout == MeasureResult.BreakBefore)
							{
								qtComposition.Lines.Clear();
								QuickText.QuickText.ComposeBody(qtComposition, graphics, this._units, this._indent, this._interval, ref markerTemp, true);
							}
							else
							{
								// Check result and end execution
								if (layout == MeasureResult.BreakBefore) 
								{
									this._state = MeasureState.FreshBreak;
									return MeasureResult.BreakBefore;
								}
								// For other results the part that fit is kept and ContentBreak is
								// returned; the next call continues from the updated marker.
								lastFlush = true;
							}
						}

						// Add composition
						composition.Content.Add(qtComposition);
						// Shrinks the composition by the height its lines left unused.
						if (qtComposition.ResidualHeight > 0)
							qtComposition.Height -= qtComposition.ResidualHeight;
						qtComposition.ResetScene();
						// First when this run began at unit 0; Last when the marker reached the
						// unit count, that is, every unit has been placed.
						qtComposition.First = this._marker == 0;
						qtComposition.Last = markerTemp == this._units.Count;

						this._marker = markerTemp;

						if (lastFlush)
						{
							// FreshBreak lets the next call continue the remaining text without
							// the margin check.
							this._state = MeasureState.FreshBreak;
							return MeasureResult.ContentBreak;
						}

						this._state = MeasureState.End;
						break;
					case MeasureState.Flush:
						// Relayout with infinite height
						int		marker = this._marker;

						QuickText.QuickText.ComposeBody(qtComposition, graphics, this._units, this._indent, this._interval, ref marker, true);

						// Add composition
						composition.Content.Add(qtComposition);
						if (qtComposition.ResidualHeight > 0)
							qtComposition.Height -= qtComposition.ResidualHeight;
						qtComposition.ResetScene();
						qtComposition.First = this._marker == 0;
						qtComposition.Last = marker == this._units.Count;

						this._marker = marker;

						this._state = MeasureState.End;
						break;
					case MeasureState.End:
						// Units are discarded once all text is placed; a later Measure recomposes
						// them.
						this._units = null;
						return MeasureResult.Ok;
				}
			}
		}

		public override void	Process(Visitor visitor)
		{
			visitor.Process(this);
			visitor.Exit(this);
		}

		public override void	Reset()
		{
			this._units = null;
			// Resetting the marker makes the next layout start from the first unit.
			this._marker = 0;
			base.Reset();
		}

		public override ElementType	Type
		{
			get	{ return ElementType.QuickTableTextCell; }
		}
	}
}
