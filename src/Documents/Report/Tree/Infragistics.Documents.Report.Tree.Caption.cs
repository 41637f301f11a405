/*
 * A tree node's caption: a group of content elements that keeps a link back to the node that
 * created it.
 */
using System;
namespace Infragistics.Documents.Report.Tree {
internal class Caption : Group, ICaption {
#region Member Variables

private Node _node;

#endregion Member Variables
#region Constructor

public Caption(
Report report,Node node) : base(report) {
	this._node = node;
}
#endregion Constructor
#region Properties

public Node Node {
	get { return this._node; }
}
#endregion Properties
#region Visitor

/// <summary>
/// Each content element is visited in order between the caption's own enter and exit calls.
/// </summary>
public override void Process(
Visitor visitor) {
	visitor.Process(this);
	foreach(Element element in base._content) {
		element.Process(visitor);
	}
	visitor.Exit(this);
}
public override ElementType Type {
	get { return ElementType.TreeCaption; }
}
#endregion Visitor
}
}
