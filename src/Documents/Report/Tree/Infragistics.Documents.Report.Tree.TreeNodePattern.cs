/*
 * Holds node settings and a caption pattern; Apply copies them onto a node and then, recursively,
 * onto every descendant.
 */
using System;
using System.Runtime.InteropServices;
namespace Infragistics.Documents.Report.Tree {
[ComVisible(true)]
public class TreeNodePattern {
#region Member Variables

private TreeCaptionPattern _caption;
private float _indent;
private float _interval;
private Lines _lines;

#endregion Member Variables
#region Constructor

public TreeNodePattern() {
	this._caption = new TreeCaptionPattern();
	this._indent = 10.0F;
	this._interval = 5.0F;
	this._lines = new Lines();
}
#endregion Constructor
#region Properties

public TreeCaptionPattern Caption {
	get { return this._caption; }
}
public float Indent {
	get { return this._indent; }
	set { this._indent = value; }
}
public float Interval {
	get { return this._interval; }
	set { this._interval = value; }
}
public Lines Lines {
	get { return this._lines; }
	set {
		if(value == null) {
			throw new ArgumentNullException();
		}
		this._lines = value;
	}
}
#endregion Properties
#region Methods

public void Apply(
INode node) {
	if(node == null) {
		throw new ArgumentNullException("node");
	}
	// The node must be a Node, since its children are reached through that cast. Every node
	// receives the same Lines object, so changing its pen later affects all of them.
	this._caption.Apply(node.Caption);
	node.Indent = this._indent;
	node.Interval = this._interval;
	node.Lines = this._lines;
	foreach(Node child in ((Node)node).Nodes) {
		this.Apply(child);
	}
}
#endregion Methods
}
}
