/*
 * Ordered list of a node's children; AddNode appends to it, and Measure places the children in
 * this order.
 */
using System.Collections.Generic;
namespace Infragistics.Documents.Report.Tree {
internal class NodeCollection : List<Node> {

#region Member Variables
#endregion Member Variables
#region Constructor

public NodeCollection() {
}
#endregion Constructor
#region Methods
#endregion Methods
}
}
