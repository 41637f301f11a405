/*
 * A grid cell element that holds an ordered list of child report elements and lays them out inside
 * its own child composition. The Add* methods append children, and that order is the layout order.
 * Measure is a resumable state machine: _state and _marker keep their values between calls. When
 * content does not fit, the cell returns BreakBefore or ContentBreak, and the next call resumes at
 * the first child not yet placed. GetBounds gives the children's widest min/max widths plus
 * horizontal insets. Reset and Process both recurse into the children.
 */
using System;
using System.Collections.Generic;
using Infragistics.Documents.Graphics;
using Infragistics.Documents.Report;
using Infragistics.Documents.Report.Band;
using Infragistics.Documents.Report.Flow;
using Infragistics.Documents.Report.Index;
using Infragistics.Documents.Report.List;
using Infragistics.Documents.Report.Projection;
using Infragistics.Documents.Report.QuickList;
using Infragistics.Documents.Report.QuickTable;
using Infragistics.Documents.Report.QuickText;
using Infragistics.Documents.Report.Table;
using Infragistics.Documents.Report.Text;
using Infragistics.Documents.Report.TOC;
using Infragistics.Documents.Report.Tree;

namespace Infragistics.Documents.Report.Grid
{
	internal class GridCell : Element, IGridCell
	{
		/// <summary>
		/// Both spans start at 1 and height starts as automatic. The row passed here is kept as Row
		/// and is separate from Parent, which only InitializeParent sets.
		/// </summary>
		public GridCell(Report report, GridRow row)
			: base(report)
		{

			this._row = row;
			this._colSpan = 1;
			this._rowSpan = 1;
			this._height = AutoHeight.Instance;
			this._content = new ElementCollection();
		}


		/// <summary>
		/// Set from outside before measuring. Measure uses it as the child composition's width, and
		/// Reset sets it back to 0.
		/// </summary>
		public float ActiveWidth
		{
			get
			{
				return this._activeWidth;
			}
			set
			{
				this._activeWidth = value;
			}
		}
		/// <summary>
		/// The getter creates an instance on first read so callers can change it in place; use
		/// AlignmentResolved to read without allocating.
		/// </summary>
		public ContentAlignment Alignment
		{
			get
			{
				if (this._alignment == null)
				{
					this._alignment = new ContentAlignment();
				}
				return this._alignment;
			}
			set
			{
				this._alignment = value;
			}
		}
		/// <summary>
		/// Falls back to one static default shared by every cell that has no alignment of its own.
		/// </summary>
		internal ContentAlignment AlignmentResolved
		{
			get
			{
				if (this._alignment == null)
				{
					return GridCell.DefaultAlignment;
				}
				return this._alignment;
			}
		}

		/// <summary>
		/// Created on first read. Measure passes the raw field, so the composition gets null if
		/// this getter was never used and nothing was set.
		/// </summary>
		public Background Background
		{
			get
			{
				if (this._background == null)
				{
					this._background = new Background();
				}
				return this._background;
			}
			set
			{
				this._background = value;
			}
		}
		/// <summary>
		/// The setter rejects null, but an unset value is still null in the field until the getter
		/// creates one.
		/// </summary>
		public Borders Borders
		{
			get
			{
				if (this._borders == null)
				{
					this._borders = new Borders();
				}
				return this._borders;
			}
			set
			{
				if (value == null)
				{
					throw new System.ArgumentNullException();
				}
				this._borders = value;
			}
		}
		/// <summary>
		/// Returns the static DefaultBorders when none are set, so GetBounds and Measure always
		/// have a Borders object to read.
		/// </summary>
		public Borders BordersResolved
		{
			get
			{
				if (this._borders == null)
				{
					return GridCell.DefaultBorders;
				}
				return this._borders;
			}
		}
		/// <summary>
		/// Must be at least 1; for example, 0 throws ArgumentOutOfRangeException.
		/// </summary>
		public int ColSpan
		{
			get
			{
				return this._colSpan;
			}
			set
			{
				if (value < 1)
				{
					throw new System.ArgumentOutOfRangeException(null, "[1, ...]");
				}
				this._colSpan = value;
			}
		}

		/// <summary>
		/// Never null. Its Type chooses how Measure computes the target height and whether the cell
		/// breaks before or shrinks.
		/// </summary>
		public Height Height
		{
			get
			{
				return this._height;
			}
			set
			{
				if (value == null)
				{
					throw new System.ArgumentNullException();
				}
				this._height = value;
			}
		}
		/// <summary>
		/// Created on first read. GetBounds reads the field directly, so unset paddings add nothing
		/// there.
		/// </summary>
		public Paddings Paddings
		{
			get
			{
				if (this._paddings == null)
				{
					this._paddings = new Paddings();
				}
				return this._paddings;
			}
			set
			{
				this._paddings = value;
			}
		}
		/// <summary>
		/// Null until InitializeParent is called.
		/// </summary>
		public IGridRow Parent
		{
			get
			{
				return this.parent;
			}
		}
		public GridRow Row
		{
			get
			{
				return this._row;
			}
		}
		public int RowSpan
		{
			get
			{
				return this._rowSpan;
			}
			set
			{
				if (value < 1)
				{
					throw new System.ArgumentOutOfRangeException(null, "[1, ...]");
				}
				this._rowSpan = value;
			}
		}

		/// <summary>
		/// Every Add method appends to _content, which is the order Measure places children. Most
		/// then make this cell the child's parent; AddGap, AddRule, AddStretcher, AddMetafile,
		/// AddDummy, AddPageBreak, AddCondition and the skipped index/TOC case do not.
		/// </summary>
		public IBand AddBand()
		{
			Infragistics.Documents.Report.Band.Band band = new Infragistics.Documents.Report.Band.Band(this._report);

			this._content.Add(band);
			band.InitializeParent(this);
			return band;
		}

		public ICanvas AddCanvas()
		{
			Canvas canvas = new Canvas(this._report);
			this._content.Add(canvas);
			canvas.InitializeParent(this);
			return canvas;
		}
		public IChain AddChain()
		{
			Chain chain = new Chain(this._report);
			this._content.Add(chain);
			chain.InitializeParent(this);
			return chain;
		}
		/// <summary>
		/// The container must really be a Container, or the cast throws. The condition is
		/// registered with that container and also placed in this cell's content.
		/// </summary>
		public ICondition AddCondition(IContainer container, bool fit)
		{
			if (container == null)
			{
				throw new ArgumentNullException("container");
			}
			Container container2 = (Container)container;
			Condition condition = new Condition(this._report, container2, fit);
			container2.Conditions.Add(condition);
			this._content.Add(condition);
			return condition;
		}
		public IContainer AddContainer(string name)
		{
			if (name == null)
			{
				throw new ArgumentNullException("name");
			}
			Container container = new Container(this._report, name);
			this._content.Add(container);
			container.InitializeParent(this);
			return container;
		}
		public void AddDummy()
		{
			this._content.Add(new Dummy(this._report));
		}
		public IFlow AddFlow()
		{
			Infragistics.Documents.Report.Flow.Flow flow = new Infragistics.Documents.Report.Flow.Flow(this._report);
			this._content.Add(flow);
			flow.InitializeParent(this);
			return flow;
		}
		public IGap AddGap()
		{
			Gap gap = new Gap(this._report);
			this._content.Add(gap);
			return gap;
		}
		public IGrid AddGrid()
		{
			Infragistics.Documents.Report.Grid.Grid grid = new Infragistics.Documents.Report.Grid.Grid(this._report);
			this._content.Add(grid);
			grid.InitializeParent(this);
			return grid;
		}
		public IGroup AddGroup()
		{
			Group group = new Group(this._report);
			this._content.Add(group);
			group.InitializeParent(this);
			return group;
		}

		/// <summary>
		/// The report holds only one index. Only the first call adds it here and registers it;
		/// later calls return a fresh Index that is neither in the content nor on the report.
		/// </summary>
		public IIndex AddIndex()
		{
			Infragistics.Documents.Report.Index.Index index = new Infragistics.Documents.Report.Index.Index(this._report);
			if (this._report.Index == null)
			{
				this._content.Add(index);
				this._report.Index = index;
			}
			return index;
		}
		public IList AddList()
		{
			Infragistics.Documents.Report.List.List list = new Infragistics.Documents.Report.List.List(this._report);
			this._content.Add(list);
			list.InitializeParent(this);
			return list;
		}
		public void AddPageBreak()
		{
			this._content.Add(new PageBreak(this._report));
		}
		public IQuickImage AddQuickImage(Infragistics.Documents.Graphics.Image image)
		{
			if (image == null)
			{
				throw new ArgumentNullException("image");
			}
			QuickImage quickImage = new QuickImage(this._report, image);
			this._content.Add(quickImage);
			quickImage.InitializeParent(this);
			return quickImage;
		}
		public IQuickList AddQuickList()
		{
			Infragistics.Documents.Report.QuickList.QuickList list = new Infragistics.Documents.Report.QuickList.QuickList(this._report);
			this._content.Add(list);
			list.InitializeParent(this);
			return list;
		}
		public IQuickTable AddQuickTable()
		{
			Infragistics.Documents.Report.QuickTable.QuickTable table = new Infragistics.Documents.Report.QuickTable.QuickTable(this._report);
			this._content.Add(table);
			table.InitializeParent(this);
			return table;
		}
		public IQuickText AddQuickText(string text)
		{
			if (text == null)
			{
				throw new ArgumentNullException("text");
			}
			Infragistics.Documents.Report.QuickText.QuickText quickText = new Infragistics.Documents.Report.QuickText.QuickText(this._report, text);
			this._content.Add(quickText);
			quickText.InitializeParent(this);
			return quickText;
		}
		public IImage AddImage(Infragistics.Documents.Graphics.Image image)
		{
			if (image == null)
			{
				throw new ArgumentNullException("image");
			}
			Image image2 = new Image(this._report, image);
			this._content.Add(image2);
			image2.InitializeParent(this);
			return image2;
		}
		public IMetafile AddMetafile(Infragistics.Documents.Graphics.Metafile metafile)
		{
			if (metafile == null)
			{
				throw new ArgumentNullException("metafile");
			}
			Metafile metafile2 = new Metafile(this._report, metafile);
			this._content.Add(metafile2);
			return metafile2;
		}
		public IRotator AddRotator()
		{
			Rotator rotator = new Rotator(this._report);
			this._content.Add(rotator);
			rotator.InitializeParent(this);
			return rotator;
		}
		public IRule AddRule()
		{
			Rule rule = new Rule(this._report);
			this._content.Add(rule);
			return rule;
		}
		public ISite AddSite()
		{
			Site site = new Site(this._report);
			this._content.Add(site);
			site.InitializeParent(this);
			return site;
		}
		public IStretcher AddStretcher()
		{
			Stretcher stretcher = new Stretcher(this._report);
			this._content.Add(stretcher);
			return stretcher;
		}
		public ITable AddTable()
		{
			Infragistics.Documents.Report.Table.Table table = new Infragistics.Documents.Report.Table.Table(this._report);
			this._content.Add(table);
			table.InitializeParent(this);
			return table;
		}

		public IText AddText()
		{
			Infragistics.Documents.Report.Text.Text text = new Infragistics.Documents.Report.Text.Text(this._report);
			this._content.Add(text);
			text.InitializeParent(this);
			return text;
		}
		/// <summary>
		/// Same single-instance rule as AddIndex: after the report has a TOC, the returned TOC is
		/// not added anywhere.
		/// </summary>
		public ITOC AddTOC()
		{
			Infragistics.Documents.Report.TOC.TOC toc = new Infragistics.Documents.Report.TOC.TOC(this._report);
			if (this._report.TOC == null)
			{
				this._content.Add(toc);
				this._report.TOC = toc;
			}
			return toc;
		}
		public ITree AddTree()
		{
			Infragistics.Documents.Report.Tree.Tree tree = new Infragistics.Documents.Report.Tree.Tree(this._report);
			this._content.Add(tree);
			tree.InitializeParent(this);
			return tree;
		}
		/// <summary>
		/// Rejects null. Until this is called, Parent returns null.
		/// </summary>
		public void InitializeParent(IGridRow parent)
		{
			if (parent == null)
			{
				throw new System.ArgumentNullException("parent");
			}
			this.parent = parent;
		}
		/// <summary>
		/// Takes the largest Min and the largest Max of the children separately, then adds
		/// horizontal insets. Example: children (20,50) and (30,40) give (30,50). Paddings 2+3 and
		/// border pens 1 and 2 add 5+0.5+1=6.5, giving (36.5,56.5). With no children the result is
		/// just the insets.
		/// </summary>
		public override Infragistics.Documents.Report.Bounds GetBounds(Infragistics.Documents.Report.Projection.Composition composition, Infragistics.Documents.Graphics.IGraphics graphics)
		{
			float largestMin = 0f;
			float largestMax = 0f;
			foreach (Infragistics.Documents.Report.Element current in this._content)
			{
				Bounds bounds = current.GetBounds(composition, graphics);
				if (largestMin < bounds.Min)
				{
					largestMin = bounds.Min;
				}
				if (largestMax < bounds.Max)
				{
					largestMax = bounds.Max;
				}
			}
			float horizontalInsets = 0f;
			if (this._paddings != null)
			{
				horizontalInsets = this._paddings.Left + this._paddings.Right;
			}
			// Only half of each side border's pen width counts toward the width.
			if (this.BordersResolved.HasLeft && this.BordersResolved.Left.Pen != null)
			{
				horizontalInsets += this.BordersResolved.Left.Pen.Width / 2f;
			}
			if (this.BordersResolved.HasRight && this.BordersResolved.Right.Pen != null)
			{
				horizontalInsets += this.BordersResolved.Right.Pen.Width / 2f;
			}
			return new Bounds(largestMin + horizontalInsets, largestMax + horizontalInsets);
		}
		/// <summary>
		/// Resumes from the saved _state on each call. It returns BreakBefore or ContentBreak with
		/// state set to FreshBreak, or Ok after all children are placed.
		/// </summary>
		public override Infragistics.Documents.Report.MeasureResult Measure(Infragistics.Documents.Report.Projection.Composition composition, Infragistics.Documents.Graphics.IGraphics graphics, Infragistics.Documents.Report.MeasureMode mode)
		{
			Infragistics.Documents.Report.Projection.Composition cellComposition = null;
			float targetHeight = 0f;
			// Fixed uses its value. Relative is a percentage of the remaining scene height (25 on
			// 400 gives 100), then the optional constraint. Max and Auto take all remaining
			// height.
			switch (this._height.Type)
			{
				case HeightType.Fixed:
					targetHeight = ((FixedHeight)this._height).Value;
					break;
				case HeightType.Relative:
					{
						RelativeHeight relativeHeight = (RelativeHeight)this._height;
						targetHeight = composition.Scene.Height * relativeHeight.Value / 100f;
						Constraint constraint = relativeHeight.Constraint;
						if (constraint != null)
						{
							targetHeight = constraint.Apply(targetHeight);
						}
						break;
					}
				case HeightType.Max:
				case HeightType.Auto:
					targetHeight = composition.Scene.Height;
					break;
			}
			// Negative results (for example from a constraint) are clamped so the composition
			// height is never below 0.
			if (targetHeight < 0f)
			{
				targetHeight = 0f;
			}
			// States chain with continue until one returns, so a single call can pass through
			// several states.
			while (true)
			{
				switch (this._state)
				{
					// Normal mode first checks whether the cell fits; Flush and MasterFlush skip
					// the check and go straight to placing.
					case MeasureState.Start:
						this._freshBreak = false;
						switch (mode)
						{
							case MeasureMode.Normal:
								this._state = MeasureState.CheckOffset;
								continue;
							case MeasureMode.Flush:
							case MeasureMode.MasterFlush:
								this._state = MeasureState.Create;
								continue;
							default:
								continue;
						}
					// Same routing as Start, but it records that this pass comes right after a
					// break. Layout then forces a child that refuses on the fresh page.
					case MeasureState.FreshBreak:
						this._freshBreak = true;
						switch (mode)
						{
							case MeasureMode.Normal:
								this._state = MeasureState.CheckOffset;
								continue;
							case MeasureMode.Flush:
							case MeasureMode.MasterFlush:
								this._state = MeasureState.Create;
								continue;
							default:
								continue;
						}
					// Auto needs 0 here, so it never breaks at this step. A fixed 100 with 80
					// remaining returns BreakBefore and retries from FreshBreak.
					case MeasureState.CheckOffset:
						{
							float requiredHeight = 0f;
							if (this._height.Type != HeightType.Auto)
							{
								requiredHeight += targetHeight;
							}
							if (composition.Scene.Height < requiredHeight)
							{
								this._state = MeasureState.FreshBreak;
								return Infragistics.Documents.Report.MeasureResult.BreakBefore;
							}
							this._state = MeasureState.Create;
							continue;
						}
					// A new child composition is built on each pass. It sits at the parent scene's
					// top-left with the active width and the target height.
					case MeasureState.Create:
						cellComposition = new Infragistics.Documents.Report.Projection.Composition();
						cellComposition.Parent = composition;
						cellComposition.Left = composition.Scene.Left;
						cellComposition.Top = composition.Scene.Top;
						cellComposition.Width = this._activeWidth;
						cellComposition.Height = targetHeight;
						cellComposition.Borders = this.BordersResolved;
						cellComposition.Paddings = this._paddings;
						cellComposition.Background = this._background;
						cellComposition.ResetScene();
						// Only Normal mode with Auto height uses break-aware Layout. Every other
						// case goes to Flush, which places all remaining children without
						// breaking.
						if (mode != MeasureMode.Normal || this._height.Type != HeightType.Auto)
						{
							this._state = MeasureState.Flush;
							continue;
						}
						this._state = MeasureState.Layout;
						continue;
					// Measures children starting at _marker; each Ok moves to the next one and
					// clears the fresh-page flag.
					case MeasureState.Layout:
						{
							bool contentBreak = false;
							int index = this._marker;
							int count = this._content.Count;
							bool freshPage = this._freshBreak;
							while (!contentBreak && index < count)
							{
								Infragistics.Documents.Report.Element element = this._content[index];
								Infragistics.Documents.Report.MeasureResult measureResult = element.Measure(cellComposition, graphics, MeasureMode.Normal);
								if (measureResult != Infragistics.Documents.Report.MeasureResult.Ok)
								{
									// On a fresh page, a child that still refuses is forced with
									// Flush so the cell makes progress. If more children follow,
									// this pass ends as a content break.
									if (freshPage && measureResult == Infragistics.Documents.Report.MeasureResult.BreakBefore)
									{
										element.Measure(cellComposition, graphics, MeasureMode.Flush);
										index++;
										if (index < count)
										{
											contentBreak = true;
										}
									}
									else
									{
										// The first child of this pass refuses on a non-fresh
										// page. The whole cell breaks before, nothing is added to
										// the composition, and _marker stays.
										if (this._marker == index && measureResult == Infragistics.Documents.Report.MeasureResult.BreakBefore)
										{
											this._state = MeasureState.FreshBreak;
											return Infragistics.Documents.Report.MeasureResult.BreakBefore ;
										}
										// A PageBreak child counts as done and is skipped next
										// time. Any other refusal keeps the index so that child
										// resumes on the next pass.
										if (measureResult == Infragistics.Documents.Report.MeasureResult.PageBreak)
										{
											index++;
										}
										contentBreak = true;
									}
								}
								else
								{
									index++;
									freshPage = false;
								}
							}

							// The partial composition is kept even when a content break follows.
							composition.Content.Add(cellComposition);

							// Shrinks to the used height; for example, height 400 with 150 left
							// over becomes 250.
							if (cellComposition.ResidualHeight > 0f)
							{
								cellComposition.Height -= cellComposition.ResidualHeight;
							}
							if (cellComposition.Content.Count == 0)
							{
								cellComposition.Empty = true;
							}
							// Saves where to resume. With 3 children and a ContentBreak on child
							// 1, _marker becomes 1 and the next call starts there.
							this._marker = index;
							if (contentBreak)
							{
								this._state = MeasureState.FreshBreak;
								return Infragistics.Documents.Report.MeasureResult.ContentBreak;
							}
							this._state = MeasureState.End;
							continue;
						}
					// Measures every remaining child with MasterFlush, ignoring results, so
					// _marker ends at the child count.
					case MeasureState.Flush:
						{
							int marker;
							for (marker = this._marker; marker < this._content.Count; marker++)
							{
								Infragistics.Documents.Report.Element element2 = this._content[marker];
								element2.Measure(cellComposition, graphics, MeasureMode.MasterFlush);
							}
							composition.Content.Add(cellComposition);
							// Only Auto height shrinks to its content; Fixed, Relative and Max
							// keep the target height.
							if (this._height.Type == HeightType.Auto && cellComposition.ResidualHeight > 0f)
							{
								cellComposition.Height -= cellComposition.ResidualHeight;
							}
							if (cellComposition.Content.Count == 0)
							{
								cellComposition.Empty = true;
							}
							this._marker = marker;
							this._state = MeasureState.End;
							continue;
						}
					case MeasureState.End:
						return Infragistics.Documents.Report.MeasureResult.Ok;
					default:
						continue;
				}
			}
		}
		/// <summary>
		/// Visits the cell before its children and exits after them, in content order.
		/// </summary>
		public override void Process(Visitor visitor)
		{
			visitor.Process(this);
			foreach (Infragistics.Documents.Report.Element current in this._content)
			{
				current.Process(visitor);
			}
			visitor.Exit(this);
		}
		/// <summary>
		/// Children are reset first, then this cell's width and resume index, then the base state.
		/// </summary>
		public override void Reset()
		{
			foreach (Infragistics.Documents.Report.Element current in this._content)
			{
				current.Reset();
			}
			this._activeWidth = 0f;
			this._marker = 0;
			base.Reset();
		}
		public override ElementType Type
		{
			get
			{
				return ElementType.GridCell;
			}
		}
		/// <summary>
		/// Static defaults shared by all cells; the *Resolved getters return them when a cell has
		/// no value of its own.
		/// </summary>
		private static Borders DefaultBorders = new Borders();
		private static ContentAlignment DefaultAlignment = new ContentAlignment();
		private GridRow _row;
		private ContentAlignment _alignment;
		private int _colSpan;
		private int _rowSpan;
		private Height _height;
		private Borders _borders;
		private Paddings _paddings;
		private Background _background;
		/// <summary>
		/// Children in insertion order, which is the layout and visit order.
		/// </summary>
		private ElementCollection _content;
		private float _activeWidth;
		/// <summary>
		/// Index of the first child not yet placed, kept across Measure calls.
		/// </summary>
		private int _marker;
		private IGridRow parent;
	}
}
