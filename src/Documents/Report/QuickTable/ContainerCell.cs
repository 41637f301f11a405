/*
 * A table cell that holds an ordered list of child elements and lays them out inside its margins.
 * Each Add method appends a new element to that list, and for most element kinds it also makes
 * this cell the element's parent; AddCondition additionally registers the condition on its
 * container. Measure is a resumable state machine. On each call it creates one inner composition
 * sized from the width assigned to the cell, measures the children starting from a saved marker,
 * and returns a break result when the area fills so that the next call continues in a new area.
 * Process and Reset walk the children in order.
 */
namespace Infragistics.Documents.Report.QuickTable
{
	using Infragistics.Documents.Graphics;
	using Infragistics.Documents.Report.Band;
	using Infragistics.Documents.Report.Projection;

	internal class ContainerCell : QuickTableCell, IContainerCell
	{
		/// <summary>
		/// Child elements, in both layout order and visit order.
		/// </summary>
		private ElementCollection _content;

		/// <summary>
		/// Index of the first child that has not been fully placed; Layout resumes from here and
		/// Reset returns it to zero.
		/// </summary>
		private int _marker;

		private IQuickTableRow parent;

		public ContainerCell(Report report) : base(report)
		{
			this._content = new ElementCollection();
		}

		public IQuickTableRow Parent
		{
			get
			{
				return parent;
			}
		}

		public IBand AddBand()
		{
			Band band = new Band(this._report);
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
		/// The container must be a Container instance or the cast throws. The condition is added to
		/// that container's Conditions and also to this cell's children.
		/// </summary>
		public ICondition AddCondition(IContainer container, bool fit)
		{
			if (container == null)
			{
				throw new System.ArgumentNullException("container");
			}
			Container parent = (Container)container;
			Condition condition = new Condition(this._report, parent, fit);
			parent.Conditions.Add(condition);
			this._content.Add(condition);
			return condition;
		}

		public IContainer AddContainer(string name)
		{
			if (name == null)
			{
				throw new System.ArgumentNullException("name");
			}
			Container container = new Container(this._report, name);
			this._content.Add(container);
			container.InitializeParent(this);
			return container;
		}

		/// <summary>
		/// Dummy, gap, metafile, page break, rule, stretcher and condition elements are added
		/// without an InitializeParent call.
		/// </summary>
		public void AddDummy()
		{
			this._content.Add(new Dummy(this._report));
		}

		public Infragistics.Documents.Report.Flow.IFlow AddFlow()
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

		public Infragistics.Documents.Report.Grid.IGrid AddGrid()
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

		public IImage AddImage(Infragistics.Documents.Graphics.Image image)
		{
			if (image == null)
			{
				throw new System.ArgumentNullException("image");
			}
			Infragistics.Documents.Report.Image element = new Infragistics.Documents.Report.Image(this._report, image);
			this._content.Add(element);
			element.InitializeParent(this);
			return element;
		}

		/// <summary>
		/// Only the report's first index is added and registered; if one already exists, the new
		/// Index is returned without being added to any content.
		/// </summary>
		public Infragistics.Documents.Report.Index.IIndex AddIndex()
		{
			Infragistics.Documents.Report.Index.Index index = new Infragistics.Documents.Report.Index.Index(this._report);
			if (this._report.Index == null)
			{
				this._content.Add(index);
				this._report.Index = index;
			}
			return index;
		}

		public Infragistics.Documents.Report.List.IList AddList()
		{
			Infragistics.Documents.Report.List.List list = new Infragistics.Documents.Report.List.List(this._report);
			this._content.Add(list);
			list.InitializeParent(this);
			return list;
		}

		public IMetafile AddMetafile(Infragistics.Documents.Graphics.Metafile metafile)
		{
			if (metafile == null)
			{
				throw new System.ArgumentNullException("metafile");
			}
			Infragistics.Documents.Report.Metafile element = new Infragistics.Documents.Report.Metafile(this._report, metafile);
			this._content.Add(element);
			return element;
		}

		public void AddPageBreak()
		{
			this._content.Add(new PageBreak(this._report));
		}

		public QuickList.IQuickList AddQuickList()
		{
			QuickList.QuickList list = new QuickList.QuickList(this._report);
			this._content.Add(list);
			list.InitializeParent(this);
			return list;
		}

		public IQuickImage AddQuickImage(Infragistics.Documents.Graphics.Image image)
		{
			if (image == null)
			{
				throw new System.ArgumentNullException("image");
			}
			QuickImage element = new QuickImage(this._report, image);
			this._content.Add(element);
			element.InitializeParent(this);
			return element;
		}

		public IQuickTable AddQuickTable()
		{
			QuickTable table = new QuickTable(this._report);
			this._content.Add(table);
			table.InitializeParent(this);
			return table;
		}

		public QuickText.IQuickText AddQuickText(string text)
		{
			if (text == null)
			{
				throw new System.ArgumentNullException("text");
			}
			Infragistics.Documents.Report.QuickText.QuickText element = new Infragistics.Documents.Report.QuickText.QuickText(this._report, text);
			this._content.Add(element);
			element.InitializeParent(this);
			return element;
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

		public Infragistics.Documents.Report.Table.ITable AddTable()
		{
			Infragistics.Documents.Report.Table.Table table = new Infragistics.Documents.Report.Table.Table(this._report);
			this._content.Add(table);
			table.InitializeParent(this);
			return table;
		}

		public Infragistics.Documents.Report.Text.IText AddText()
		{
			Infragistics.Documents.Report.Text.Text element = new Infragistics.Documents.Report.Text.Text(this._report);
			this._content.Add(element);
			element.InitializeParent(this);
			return element;
		}

		/// <summary>
		/// As with AddIndex, only the report's first TOC is added here and registered on the
		/// report.
		/// </summary>
		public Infragistics.Documents.Report.TOC.ITOC AddTOC()
		{
			Infragistics.Documents.Report.TOC.TOC toc = new Infragistics.Documents.Report.TOC.TOC(this._report);
			if (this._report.TOC == null)
			{
				this._content.Add(toc);
				this._report.TOC = toc;
			}
			return toc;
		}

		public Infragistics.Documents.Report.Tree.ITree AddTree()
		{
			Infragistics.Documents.Report.Tree.Tree tree = new Infragistics.Documents.Report.Tree.Tree(this._report);
			this._content.Add(tree);
			tree.InitializeParent(this);
			return tree;
		}

		/// <summary>
		/// Called by the owning row; a null row throws.
		/// </summary>
		public void InitializeParent(IQuickTableRow parent)
		{
			if (parent == null)
			{
				throw new System.ArgumentNullException("parent");
			}
			this.parent = parent;
		}

		/// <summary>
		/// Alignment applies only when the area is a Composition, and an unset alignment falls back
		/// to the shared default.
		/// </summary>
		public override void Align(Area area)
		{
			if (area is Composition)
			{
				Composition composition = (Composition)area;
				Composition.AlignHorizontal(composition, AlignmentResolved, Layout.Vertical);
				Composition.AlignVertical(composition, AlignmentResolved, Layout.Vertical);
			}
		}

		public override MeasureResult Measure(Composition composition, IGraphics graphics, MeasureMode mode)
		{
			Composition area = null;

			while (true)
			{
				switch (this._state)
				{
					case MeasureState.Start:
						this._freshBreak = false;

						switch (mode)
						{
							case MeasureMode.Normal:
								this._state = MeasureState.CheckOffset;
								break;
							case MeasureMode.Flush:
							case MeasureMode.MasterFlush:
								this._state = MeasureState.Create;
								break;
						}
						break;
					case MeasureState.FreshBreak:
						this._freshBreak = true;

						switch (mode)
						{
							case MeasureMode.Normal:
								this._state = MeasureState.CheckOffset;
								break;
							case MeasureMode.Flush:
							case MeasureMode.MasterFlush:
								this._state = MeasureState.Create;
								break;
						}
						break;
					case MeasureState.CheckOffset:
						{
							float height = MarginsResolved.Top + MarginsResolved.Bottom;

							// The cell needs at least its top plus bottom margins. For example,
							// with margins of 5 and 5, a scene 8 high fails and the cell asks to
							// start in the next area.
							if (composition.Scene.Height < height)
							{
								this._state = MeasureState.FreshBreak;
								return MeasureResult.BreakBefore;
							}

							this._state = MeasureState.Create;
							break;
						}
					case MeasureState.Create:
						area = new Composition();
						area.Parent = composition;
						// The inner area is inset by the margins. With an active width of 100 and
						// left and right margins of 5, it is 90 wide, and its height is the scene
						// height minus the top and bottom margins.
						area.Left = composition.Scene.Left + MarginsResolved.Left;
						area.Top = composition.Scene.Top + MarginsResolved.Top;
						area.Width = this._activeWidth - MarginsResolved.Left - MarginsResolved.Right;
						area.Height = composition.Scene.Height - MarginsResolved.Top - MarginsResolved.Bottom;
						area.Borders = BordersResolved;
						area.Margins = MarginsResolved;
						area.Paddings = this._paddings;
						area.Background = this._background;
						area.ResetScene();

						if (mode == MeasureMode.Normal)
						{
							this._state = MeasureState.Layout;
						}
						else
						{
							this._state = MeasureState.Flush;
						}
						break;
					case MeasureState.Layout:
						{
							bool contentBreak = false;

							int marker = this._marker;
							int size = _content.Count;
							// This is a local copy because only the first child measured in a
							// fresh area may be forced; the flag is cleared as soon as any child
							// fits.
							bool freshBreak = this._freshBreak;

							while (!contentBreak && marker < size)
							{
								Element element = _content[marker];

								MeasureResult result = element.Measure(area, graphics, MeasureMode.Normal);

								if (result != MeasureResult.Ok)
								{
									// A child that does not fit at the top of a fresh area is
									// flushed so that it is placed anyway; if more children
									// remain, the area ends with a content break.
									if (freshBreak && result == MeasureResult.BreakBefore)
									{
										element.Measure(area, graphics, MeasureMode.Flush);

										marker++;

										if (marker < size)
										{
											contentBreak = true;
										}
									}
									else
									{
										// BreakBefore before any child has completed in this call
										// moves the whole cell to the next area, and its
										// composition is not added.
										if (this._marker == marker && result == MeasureResult.BreakBefore)
										{
											this._state = MeasureState.FreshBreak;
											return MeasureResult.BreakBefore;
										}
										else if (result == MeasureResult.PageBreak)
										{
											// A page break element is stepped past, so the next
											// call starts after it.
											marker++;
										}
										// Other results, including BreakBefore after earlier
										// children fit, end this area. Except after a page break,
										// the marker stays on that child so it is measured again
										// in the next area.
										contentBreak = true;
									}
								}
								else
								{
									marker++;
									freshBreak = false;
								}
							}

							// The area is added even when it holds only part of the cell's
							// content.
							composition.Content.Add(area);

							// The area shrinks to the height its children used.
							if (area.ResidualHeight > 0f)
							{
								area.Height -= area.ResidualHeight;
							}

							// An area that received no children is flagged Empty.
							if (area.Content.Count == 0)
							{
								area.Empty = true;
							}

							this._marker = marker;

							if (contentBreak)
							{
								// FreshBreak sets _freshBreak for the next call, so the first
								// child in the next area may be forced if it does not fit.
								this._state = MeasureState.FreshBreak;
								return MeasureResult.ContentBreak;
							}
							else
							{
								this._state = MeasureState.End;
							}

							continue;
						}
					case MeasureState.Flush:
						{
							int marker = this._marker;
							int size = _content.Count;

							// Flush places every remaining child in MasterFlush mode, with no fit
							// or break checks.
							while (marker < size)
							{
								Element element = _content[marker];

								element.Measure(area, graphics, MeasureMode.MasterFlush);

								marker++;
							}

							composition.Content.Add(area);

							if (area.ResidualHeight > 0f)
							{
								area.Height -= area.ResidualHeight;
							}

							if (area.Content.Count == 0)
							{
								area.Empty = true;
							}

							this._marker = marker;

							this._state = MeasureState.End;

							continue;
						}
					case MeasureState.End:
						return MeasureResult.Ok;
				}
			}
		}

		/// <summary>
		/// Depth-first: the cell is entered, each child is visited in order, and then the cell is
		/// exited.
		/// </summary>
		public override void Process(Visitor visitor)
		{
			visitor.Process(this);

			foreach (Element element in _content)
			{
				element.Process(visitor);
			}

			visitor.Exit(this);
		}

		/// <summary>
		/// Resets every child and the marker so that a new measure pass starts from the first
		/// child.
		/// </summary>
		public override void Reset()
		{
			foreach (Element element in _content)
			{
				element.Reset();
			}

			this._marker = 0;

			base.Reset();
		}

		public override ElementType Type
		{
			get
			{
				return ElementType.QuickTableContainerCell;
			}
		}
	}
}
