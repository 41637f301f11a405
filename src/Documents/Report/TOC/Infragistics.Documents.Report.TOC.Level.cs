/*
 * Holds the formatting shared by the table-of-contents items of one level: a text style whose font
 * sets row height, indents that pad each row, and a leader format that starts as dots.
 */
using System;
using Infragistics.Documents.Report.Text;
namespace Infragistics.Documents.Report.TOC {
internal class Level : ILevel {
#region Member Variables

private Style _style;
private Indents _indents;
private LeaderFormat _leader;

#endregion Member Variables
#region Constructor

public Level() {
	this._style = Infragistics.Documents.Report.Text.Text.DefaultStyle;
	this._indents = new Indents();
	this._leader = LeaderFormat.Dots;
}
#endregion Constructor
#region Properties

public LeaderFormat Leader {
	get { return this._leader; }
	set { this._leader = value; }
}
public Indents Indents {
	get { return this._indents; }
	// Null is rejected here and in Style because Item.Measure reads both without checking.
	set {
		if(value == null) {
			throw new ArgumentNullException();
		}
		this._indents = value;
	}
}
public Style Style {
	get { return this._style; }
	set {
		if(value == null) {
			throw new ArgumentNullException();
		}
		this._style = value;
	}
}
#endregion Properties
}
}
