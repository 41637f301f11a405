/*
 * Wraps the pen for a tree node's lines; TreeNodePattern.Apply gives every node it reaches the
 * same Lines object, so they share it.
 */
using System.Runtime.InteropServices;
using Infragistics.Documents.Graphics;
namespace Infragistics.Documents.Report.Tree {
[ComVisible(true)]
public class Lines {
#region Member Variables

private Pen _pen;

#endregion Member Variables
#region Constructor

public Lines() {
}
public Lines(
Pen pen) {
	this._pen = pen;
}
#endregion Constructor
#region Properties

public Pen Pen {
	get { return this._pen; }
	set { this._pen = value; }
}
#endregion Properties
}
}
