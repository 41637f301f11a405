/*
 * Lays out one node of a tree: its caption first, then its child nodes, with the children shifted
 * right by the indent and separated by the interval. Measure builds a NodeComposition for each
 * page and walks _content from _marker, so after a ContentBreak the next call continues with the
 * first element not yet placed. Update records the line end points once the caption is in and
 * indents the scene for the children. With KeepSolid the node moves whole to new space rather than
 * split, unless it already starts on fresh space. Reset drops the cached content list and the
 * marker for a fresh pass.
 */
using System;
using Infragistics.Documents.Graphics;
using Infragistics.Documents.Report.Projection;
using Infragistics.Documents.Report.Projection.Tree;
namespace Infragistics.Documents.Report.Tree {
internal class Node : Element, INode {
#region Member Variables

private Tree _tree;
private Caption _caption;
private float _indent;
private float _interval;
private Lines _lines;
private bool _keepSolid;
private NodeCollection _nodes;
/// <summary>
/// Built on the first Create: index 0 is the caption and index k is child k-1, so content and child
/// indexes differ by one.
/// </summary>
private ElementCollection _content;

/// <summary>
/// Index into _content of the first element not yet placed; a nonzero value means the caption went
/// on an earlier page.
/// </summary>
private int _marker;

/// <summary>
/// Set through InitializeParent; AddNode passes the node that owns the new child.
/// </summary>
private object parent;

#endregion Member Variables
#region Constructor

public Node(
Report report,Tree tree) : base(report) {
	this._tree = tree;
	this._caption = new Caption(this._report,this);
	// These defaults of 10 and 5 match TreeNodePattern's defaults.
	this._indent = 10.0F;
	this._interval = 5.0F;
	this._lines = new Lines();
	this._nodes = new NodeCollection();
}
#endregion Constructor
#region Properties

public ICaption Caption {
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
public bool KeepSolid {
	get { return this._keepSolid; }
	set { this._keepSolid = value; }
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
public NodeCollection Nodes {
	get { return this._nodes; }
}
public object Parent {
	get { return this.parent; }
}
public Tree Tree {
	get { return this._tree; }
}
#endregion Properties
#region Methods

/// <summary>
/// The tree's pattern is applied before the node joins the list; the new node has no children yet,
/// so only its own settings and caption change.
/// </summary>
public INode AddNode() {
	Node node = new Node(this._report,this._tree);
	if(this._tree.Pattern != null) {
		this._tree.Pattern.Node.Apply(node);
	}
	this._nodes.Add(node);
	node.InitializeParent(this);
	return node;
}
public void InitializeParent(object parent) {
	if(parent == null) {
		throw new ArgumentNullException("parent");
	}
	this.parent = parent;
}
#region GetBounds

/// <summary>
/// Min and max are each the largest value over the caption and the indented children. Example:
/// caption bounds (30, 80) and one child at (40, 60) with indent 10 make the child (50, 70), so the
/// result is (50, 80).
/// </summary>
public override Bounds GetBounds(
Infragistics.Documents.Report.Projection.Composition composition,
Infragistics.Documents.Graphics.IGraphics graphics) {
	float min = 0.0F;
	float max = 0.0F;
	float border = 0.0F;

	// NOTE: Do Not Calculate Borders Yet!
	Bounds bounds = this._caption.GetBounds(composition,graphics);
	min = bounds.Min;
	max = bounds.Max;
	// NOTE: Do Not Calculate Borders Yet!

	foreach(Node node in this._nodes) {
		bounds = node.GetBounds(composition,graphics);
		bounds.Min += this._indent;
		bounds.Max += this._indent;

		if(min < bounds.Min) {
			min = bounds.Min;
		}
		if(max < bounds.Max) {
			max = bounds.Max;
		}
	}

	return new Bounds(min + border,max + border);
}
#endregion GetBounds
public override MeasureResult Measure(
Projection.Composition composition,
Infragistics.Documents.Graphics.IGraphics graphics,MeasureMode mode) {
	NodeComposition body = null;

	while(true) {
		switch(this._state) {
			case MeasureState.Start: {
				this._freshBreak = false;

				switch(mode) {
					case MeasureMode.Normal: {
						this._state = MeasureState.CheckOffset;
					} continue;
					// Unlike Item and TOC, Flush here creates the body even when no space is left.
					case MeasureMode.Flush:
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
					case MeasureMode.Flush:
					case MeasureMode.MasterFlush: {
						this._state = MeasureState.Create;
					} continue;
				}
			} continue;
			case MeasureState.CheckOffset: {
				// Only a negative residual breaks here; the caption and the children check their
				// own fit.
				if(composition.ResidualHeight < 0.0F) {
					this._state = MeasureState.FreshBreak;
					return MeasureResult.BreakBefore;
				}

				this._state = MeasureState.Create;
			} continue;
			case MeasureState.Create: {
				body = new NodeComposition(this);
				body.Parent = composition;
				body.Left = composition.Scene.Left;
				body.Top = composition.Scene.Top + composition.ActiveHeight;
				body.Width = composition.Scene.Width;
				body.Height = composition.ResidualHeight;
				body.ResetScene();

				// The list is built once and kept across pages; children added later are included
				// only after Reset.
				if(this._content == null) {
					this._content = new ElementCollection();
					this._content.Add(this._caption);
					foreach(Node node in this._nodes) {
						this._content.Add(node);
					}
				}
				// Resuming after the caption was placed earlier, the line points go to the top of
				// this body and the scene is indented at once, with line B switched off. Example:
				// scene left 40, caption left margin 5 and indent 10 give PointB x 45, PointA x
				// 50, and a scene left of 55.
				if(this._marker > 0) {
					float x = body.Scene.Left + this._caption.MarginsResolved.Left;
					float y = body.Scene.Top + body.ActiveHeight;
					body.PointB = new Infragistics.Documents.Graphics.Point(x,y);
					x += this._indent / 2.0F;
					body.PointA = new Infragistics.Documents.Graphics.Point(x,y);

					body.SaveScene();
					body.Scene.Left += this._indent + this._caption.MarginsResolved.Left;
					body.Scene.Width -= this._indent + this._caption.MarginsResolved.Left;

					body.DrawLineB = false;
				}

				if(mode == MeasureMode.Normal) {
					this._state = MeasureState.Layout;
				} else {
					this._state = MeasureState.Flush;
				}
			} continue;
			case MeasureState.Layout: {
				bool breaked = false; int i = this._marker; int j = this._content.Count;

				if(this._keepSolid == true) {
					while(!breaked && i < j) {
						Element element = this._content[i];
						MeasureResult result = element.Measure(body,graphics,MeasureMode.Normal);

						if(result == MeasureResult.BreakBefore || result == MeasureResult.ContentBreak) {
							// Not yet on fresh space: every element tried from the marker through
							// the failing one is reset, and BreakBefore makes the whole node
							// restart on the next page.
							if(this._freshBreak == false) {
								for(int k = this._marker; k <= i; k++) {
									element = this._content[k];
									element.Reset();
								}

								this._state = MeasureState.FreshBreak;
								return MeasureResult.BreakBefore;
							}

							// Already on fresh space and the first element still fails, so the
							// break is passed up.
							if(this._marker == i && result == MeasureResult.BreakBefore) {
								this._state = MeasureState.FreshBreak;
								return MeasureResult.BreakBefore;
							}

							breaked = true;
						} else if(result == MeasureResult.Ok) {
							i++;
							// i becomes 1 right after the caption is placed, so Update takes the
							// line points from the caption's area and indents the scene for the
							// children.
							if(i == 1) {
								Update(body,this._lines,this._indent);
							}
							// The interval goes only between elements, not after the last one.
							if(i < j) {
								body.ActiveHeight += this._interval;
							}
						}
					}
				} else {
					bool freshBreak = this._freshBreak;

					while(!breaked && i < j) {
						Element element = this._content[i];
						MeasureResult result = element.Measure(body,graphics,MeasureMode.Normal);

						if(result != MeasureResult.Ok) {
							if(freshBreak && result == MeasureResult.BreakBefore) {  // NOTE: This Is Just Before Caption Of Node
								// Flushing forces the element in so the node advances on fresh
								// space; if elements remain, the page ends after it.
								element.Measure(body,graphics,MeasureMode.Flush);
								i++;
								if(i == 1) {
									Update(body,this._lines,this._indent);
								}
								if(i < j) {
									body.ActiveHeight += this._interval;
									breaked = true;
								}
							} else if(this._marker == i && result == MeasureResult.BreakBefore) {  // NOTE: This Is Just Before Nested Node
								this._state = MeasureState.FreshBreak;
								return MeasureResult.BreakBefore;
							} else {
								breaked = true;
							}
						} else {
							i++;
							if(i == 1) {
								Update(body,this._lines,this._indent);
							}
							if(i < j) {
								body.ActiveHeight += this._interval;
							}
							freshBreak = false;  // NOTE: Fresh Break Flag Gets Disables After First Measure
						}
					}
				}
				if(body.Content.Count != 0) {
					// With i at 0 the caption itself was split and no child is on this page, so
					// the points come from what was placed and lines A and C are hidden.
					if(i == 0) {
						Update(body,this._lines,this._indent);
						body.DrawLineA = false;
						body.DrawLineC = false;
					} else {
						if(breaked == true) {
							// Content index j-1 is the last child, nodes[i-1]; if its caption was
							// measured, line C is dropped.
							if(i == (j - 1)) {
								Node node = this._nodes[i - 1];
								if(((Element)node.Caption).Measured == true) {
									body.DrawLineC = false;
								}
							}
						} else {
							// All elements are placed, so line C is dropped after the last child.
							if(i == j) {
								body.DrawLineC = false;
							}
						}

						if(this._nodes.Count == 0) {
							body.DrawLineA = false;
							body.DrawLineC = false; // NOTE: Lines C May Be Removed By Earlier Condition As Well.
						}
					}

					// Undoes the scene shift saved by Update or by the resume branch before the
					// body is added to the parent.
					body.RestoreScene();

					composition.Content.Add(body);
					// The body was sized to all remaining space; trimming it by its residual
					// leaves only the height used.
					if(body.ResidualHeight > 0.0F) {
						body.Height -= body.ResidualHeight;
					}
					if(this._panel == null) {  // NOTE: In Panel Nodes Haven't Info About Composition Progress.
						composition.ActiveHeight += body.Height;
					}
				}
				// The marker is saved so the next call resumes at the first unplaced element.
				this._marker = i;

				if(breaked == true) {
					this._state = MeasureState.FreshBreak;
					return MeasureResult.ContentBreak;
				}

				this._state = MeasureState.End;
			} continue;
			case MeasureState.Flush: {
				// Every remaining element is forced in with MasterFlush, and line C is dropped
				// because this pass finishes the node.
				int i = this._marker; int j = this._content.Count;
				while(i < j) {
					Element element = this._content[i];
					element.Measure(body,graphics,MeasureMode.MasterFlush);
					i++;
					if(i == 1) {
						Update(body,this._lines,this._indent);
					}
					if(i < j) {
						body.ActiveHeight += this._interval;
					}
				}
				body.DrawLineC = false;
				if(this._nodes.Count == 0) {
					body.DrawLineA = false;
				}

				body.RestoreScene();

				composition.Content.Add(body);
				if(body.ResidualHeight > 0.0F) {
					body.Height -= body.ResidualHeight;
				}
				if(this._panel == null) {
					composition.ActiveHeight += body.Height;
				}
				this._marker = i;
				this._state = MeasureState.End;
			} continue;
			case MeasureState.End: {
				return MeasureResult.Ok;
			}
		}
	}
}
#region Update

/// <summary>
/// Takes the last placed area. Example: left 50, top 100, height 20 and indent 10 put PointB at
/// (50, 110), its vertical middle, and PointA at (55, 120), its bottom half an indent in; the scene
/// then moves right by 10 plus the area's left margin. The SaveScene here pairs with RestoreScene
/// in Measure.
/// </summary>
private static void Update(
NodeComposition body,Lines lines,float indent) {
	// NOTE: Update Lines For 'Areas'.
	// NOTE: If Composition Is Not Empty (Not Only RS an Not Only Indent)

	if(body.Content.Count > 0) {
		Infragistics.Documents.Report.Projection.Area area = body.Content[body.Content.Count - 1];
		float x = area.Left;
		float y = area.Top + (area.Height / 2.0F);
		body.PointB = new Infragistics.Documents.Graphics.Point(x,y);
		x = area.Left + (indent / 2.0F);
		y = area.Top + area.Height;
		body.PointA = new Infragistics.Documents.Graphics.Point(x,y);

		body.SaveScene();
		body.Scene.Left += indent + area.MarginsResolved.Left;
		body.Scene.Width -= indent + area.MarginsResolved.Left;
	}
}

#endregion Update
#endregion Methods
#region Visitor

public override void Process(
Visitor visitor) {
	visitor.Process(this);
	// The caption is visited before the children, matching the order of _content.
	this._caption.Process(visitor);
	foreach(Node node in this._nodes) {
		node.Process(visitor);
	}
	visitor.Exit(this);
}
public override void Reset() {
	this._caption.Reset();
	foreach(Node node in this._nodes) {
		node.Reset();
	}
	// Clearing the cached list lets the next Create rebuild it from the current caption and
	// children.
	this._content = null;
	this._marker = 0;
	base.Reset();
}
public override ElementType Type {
	get { return ElementType.TreeNode; }
}
#endregion Visitor
}
}
