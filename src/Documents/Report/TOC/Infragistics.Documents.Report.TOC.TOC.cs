/*
 * Lays out a table of contents as a list of entries, each tied to a formatting level, inside one
 * fake composition per measured page. AddLevel and AddItem build the lists; Measure then walks the
 * items from _marker, so a call after ContentBreak continues where the previous page stopped.
 * Reset rewinds the marker and every item so the whole list can be measured again.
 */
using System;
using Infragistics.Documents.Report.Projection.TOC;
using Infragistics.Documents.Report.Text;
namespace Infragistics.Documents.Report.TOC {
internal class TOC : Element, ITOC {
#region Member Variables

private LevelCollection _levels;
private ItemCollection _items;

/// <summary>
/// Index of the first item not yet placed; it is advanced after each Layout or Flush pass and
/// cleared by Reset.
/// </summary>
private int _marker;

#endregion Member Variables
#region Constructor

public TOC(Report report) : base(report) {
	this._levels = new LevelCollection();
	this._items = new ItemCollection();
}
#endregion Constructor
#region Properties

public LevelCollection Levels {
	get { return this._levels; }
}
#endregion Properties
#region Methods

/// <summary>
/// Items are measured in the order they are added; the level is not checked against Levels.
/// </summary>
public Item AddItem(
Level level,Text.Text text) {
	Item item = new Item(this._report,level,text);
	this._items.Add(item);
	return item;
}
/// <summary>
/// The new level starts with the default text style, fresh indents and the dots leader.
/// </summary>
public ILevel AddLevel() {
	Level level = new Level();
	this._levels.Add(level);
	return level;
}
public override MeasureResult Measure(
Infragistics.Documents.Report.Projection.Composition composition,
Infragistics.Documents.Graphics.IGraphics graphics,
MeasureMode mode) {
	Infragistics.Documents.Report.Projection.Composition tecnical = null;

	while(true) {
		switch(this._state) {
			case MeasureState.Start: {
				this._freshBreak = false;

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
				// Only a negative residual breaks here; each item checks whether its own row fits.
				if(composition.ResidualHeight < 0.0F) {
					this._state = MeasureState.FreshBreak;
					return MeasureResult.BreakBefore;
				}
				this._state = MeasureState.Create;
			} continue;
			case MeasureState.Create: {
				// Items are measured into this fake composition, sized to all remaining space and
				// trimmed afterwards to what they used.
				tecnical = new Infragistics.Documents.Report.Projection.Composition();
				tecnical.Fake = true;
				tecnical.Parent = composition;
				tecnical.Left = composition.Scene.Left;
				tecnical.Top = composition.Scene.Top + composition.ActiveHeight;
				tecnical.Width = composition.Scene.Width;
				tecnical.Height = composition.ResidualHeight;
				tecnical.ResetScene();

				// Flush and MasterFlush both go to the Flush state, which places every remaining
				// item without fit checks.
				if(mode == MeasureMode.Normal) {
					this._state = MeasureState.Layout;
				} else {
					this._state = MeasureState.Flush;
				}
			} continue;
			case MeasureState.Layout: {
				bool breaked = false; int i = this._marker; int j = this._items.Count;
				// The local copy lets only the first item after a fresh break get the forced
				// placement.
				bool freshBreak = this._freshBreak;

				while(!breaked && i < j) {
					Item item = this._items[i];
					MeasureResult result = item.Measure(tecnical,graphics,MeasureMode.Normal);

					if(result != MeasureResult.Ok) {
						// On a fresh page, an item that still does not fit is flushed anyway so
						// the list always advances; if items remain, the page is then ended.
						if(freshBreak && result == MeasureResult.BreakBefore) {
							item.Measure(tecnical,graphics,MeasureMode.Flush);
							i++;
							if(i < j) {
								breaked = true;
							}
						} else if(this._marker == i && result == MeasureResult.BreakBefore) {
							this._state = MeasureState.FreshBreak;
							return MeasureResult.BreakBefore;
						} else {
							// A PageBreak result counts the item as placed before the page ends.
							if(result == MeasureResult.PageBreak) {
								i++;
							}
							breaked = true;
						}
					} else {
						i++;
						freshBreak = false;
					}
				}
				// Example: a fake composition of height 500 whose items used 180 has a residual of
				// 320, so its height drops to 180 and ActiveHeight grows by 180.
				if(tecnical.Content.Count != 0) {
					composition.Content.Add(tecnical);
					if(tecnical.ResidualHeight > 0.0F) {
						tecnical.Height -= tecnical.ResidualHeight;
					}
					composition.ActiveHeight += tecnical.Height;
				}
				this._marker = i;

				// ContentBreak with the state left at FreshBreak tells the caller to supply new
				// space and call again.
				if(breaked) {
					this._state = MeasureState.FreshBreak;
					return MeasureResult.ContentBreak;
				}

				this._state = MeasureState.End;
			} continue;
			case MeasureState.Flush: {
				int i = this._marker; int j = this._items.Count;
				// Each remaining item is forced in with MasterFlush, without any fit check.
				for(; i < j; i++) {
					Item item = this._items[i];
					item.Measure(tecnical,graphics,MeasureMode.MasterFlush);
				}
				// Unlike Layout, the composition is added even when no item was placed.
				composition.Content.Add(tecnical);
				if(tecnical.ResidualHeight > 0.0F) {
					tecnical.Height -= tecnical.ResidualHeight;
				}
				composition.ActiveHeight += tecnical.Height;
				this._marker = i;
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

public override void Process(
Visitor visitor) {
	visitor.Process(this);
	// Items are visited in list order between the enter and exit calls.
	foreach(Element element in this._items) {
		element.Process(visitor);
	}
	visitor.Exit(this);
}
/// <summary>
/// Rewinds every item and the marker, so the next Measure starts again from the first item.
/// </summary>
public override void Reset() {
	foreach(Element element in this._items) {
		element.Reset();
	}
	
	this._marker = 0;
	base.Reset();
}
public override ElementType Type {
	get { return ElementType.TOC; }
}
#endregion Visitor
}
}
