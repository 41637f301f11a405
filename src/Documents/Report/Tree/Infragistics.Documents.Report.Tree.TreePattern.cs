/*
 * Holds tree-level box settings plus a node pattern. Apply copies these settings onto a tree and
 * then, through TreeNodePattern, onto the root and its whole node hierarchy. Node.AddNode
 * reapplies only the node pattern to nodes added later.
 */
using System;
using System.Runtime.InteropServices;
namespace Infragistics.Documents.Report.Tree {
[ComVisible(true)]
public class TreePattern {
#region Member Variables

private Borders _borders;
private Margins _margins;
private Paddings _paddings;
private Background _background;
private TreeNodePattern _node;

#endregion Member Variables
#region Constructor

public TreePattern() {
	this._borders = new Borders();
	this._node = new TreeNodePattern();
}
#endregion Constructor
#region Properties

public Background Background {
	get {
		// Created on the first read, like the margins and paddings below, so Apply copies null for
		// any of these that was never read or set.
		if(this._background == null) {
			this._background = new Background();
		}
		return this._background;
	}
	set { this._background = value; }
}
public Borders Borders {
	get { return this._borders; }
	set {
		if(value == null) {
			throw new ArgumentNullException();
		}
		this._borders = value;
	}
}
public TreeNodePattern Node {
	get { return this._node; }
}
public Paddings Paddings {
	get {
		if(this._paddings == null) {
			this._paddings = new Paddings();
		}
		return this._paddings;
	}
	set { this._paddings = value; }
}
public Margins Margins {
	get {
		if(this._margins == null) {
			this._margins = new Margins();
		}
		return this._margins;
	}
	set { this._margins = value; }
}
#endregion Properties
#region Methods

public void Apply(
ITree tree) {
	// tree.Root must be a Node for the node pattern's cast on its children to succeed.
	if(tree == null) {
		throw new ArgumentNullException("tree");
	}
	tree.Borders = this._borders;
	tree.Margins = this._margins;
	tree.Paddings = this._paddings;
	tree.Background = this._background;
	this._node.Apply(tree.Root);
}
#endregion Methods
}
}
