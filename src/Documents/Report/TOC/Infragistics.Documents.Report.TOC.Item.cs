/*
 * Measures one table-of-contents entry as a single row whose height is the level font's line
 * height plus the level's top and bottom indents. Measure is a state machine kept in the inherited
 * _state field, so a call that returns BreakBefore leaves the state at FreshBreak and the next
 * call resumes there. A placed row becomes an ItemArea appended to the composition, and the
 * composition's ActiveHeight is advanced by the row height.
 */
using System;
using System.Diagnostics;
using Infragistics.Documents.Graphics;
using Infragistics.Documents.Report.Projection.TOC;
namespace Infragistics.Documents.Report.TOC {
internal class Item : Element {
#region Member Variables

private Level _level;
private Infragistics.Documents.Report.Text.Text _text;

#endregion Member Variables
#region Constructor

public Item(
Report report,Level level,Infragistics.Documents.Report.Text.Text text) : base(report) {
	this._level = level;
	this._text = text;
}
#endregion Constructor
#region Properties

public Level Level {
	get { return this._level; }
}
public Infragistics.Documents.Report.Text.Text Text {
	get { return this._text; }
}
#endregion Properties
#region Methods

public override MeasureResult Measure(
Infragistics.Documents.Report.Projection.Composition composition,
Infragistics.Documents.Graphics.IGraphics graphics,MeasureMode mode) {
	ItemArea item = null;

	// The font is set on the shared graphics object before FontMetrics is read, so the height
	// reflects this level's style.
	graphics.Font = this._level.Style.Font;
	// Example: a font height of 12 with a top indent of 2 and a bottom indent of 3 gives a row
	// height of 17.
	float height = 
	graphics.FontMetrics.Height
	+ this._level.Indents.Top + this._level.Indents.Bottom;

	while(true) {
		// Each case sets the next state and continues the loop; only the BreakBefore and Ok
		// returns leave the method.
		switch(this._state) {
			case MeasureState.Start: {
				this._freshBreak = false;

				switch(mode) {
					case MeasureMode.Normal: {
						this._state = MeasureState.CheckOffset;
					} continue;
					// In Flush the row is placed without the fit check whenever any space remains,
					// and skipped only when nothing is left; MasterFlush always places it.
					case MeasureMode.Flush: {
						if(composition.ResidualHeight > 0.0F) {
							this._state = MeasureState.Create;
						} else {
							this._state = MeasureState.End;
						}
					} continue;
					case MeasureMode.MasterFlush: {
						this._state = MeasureState.Create;
					} continue;
				}
			} continue;
			case MeasureState.FreshBreak: {
				this._freshBreak = true;

				switch(mode) {
					case MeasureMode.Normal: {
						this._state = MeasureState.CheckOffset;
					} continue;
					case MeasureMode.Flush: {
						if(composition.ResidualHeight > 0.0F) {
							this._state = MeasureState.Create;
						} else {
							this._state = MeasureState.End;
						}
					} continue;
					case MeasureMode.MasterFlush: {
						this._state = MeasureState.Create;
					} continue;
				}
			} continue;
			case MeasureState.CheckOffset: {
				// With 17 needed and 15 remaining, the row breaks before itself and the caller
				// must retry; the retry starts in FreshBreak.
				if(composition.ResidualHeight < height) {
					this._state = MeasureState.FreshBreak;
					return MeasureResult.BreakBefore;
				}

				this._state = MeasureState.Create;
			} continue;
			case MeasureState.Create: {
				item = new ItemArea(this);
				item.Parent = composition;
				item.Left = composition.Scene.Left;
				// The row starts just below what the composition has already filled and spans the
				// full scene width.
				item.Top = composition.Scene.Top + composition.ActiveHeight;
				item.Width = composition.Scene.Width;
				item.Height = height;
				// Level indents become paddings, so the text is inset inside the row by the same
				// amounts that were added to the height.
				item.Paddings = new Paddings(
				this._level.Indents.Left,this._level.Indents.Right,
				this._level.Indents.Top,this._level.Indents.Bottom);
				item.ResetScene();

				this._state = MeasureState.Layout;
			} continue;
			case MeasureState.Layout: {
				// Adding the area and advancing ActiveHeight by the row height places the next row
				// beneath this one.
				composition.Content.Add(item);
				composition.ActiveHeight += height;
				this._state = MeasureState.End;
			} continue;
			case MeasureState.End: {
				return MeasureResult.Ok;
			}
		}
	}
}

#endregion Methods
#region Visitor

/// <summary>
/// Items have no children, so the visitor gets only the enter and exit calls.
/// </summary>
public override void Process(
Visitor visitor) {
	visitor.Process(this);
	visitor.Exit(this);
}
public override ElementType Type {
	get { return ElementType.TOCItem; }
}
#endregion Visitor
}
}
