/*
 * A block element that keeps an ordered list of child elements and lays them out top to bottom
 * inside its own sub-composition. Each Add method builds a child for the same report and appends
 * it to that list, and most also make this container the child's parent. Measure is a resumable
 * state machine: _state and _marker survive between calls, so after a break the next call carries
 * on from the first child not yet placed. Reset rewinds that progress, deactivates conditions and
 * resets the children. Process walks the tree for visitors.
 */
using System;
using Infragistics.Documents.Graphics;
using Infragistics.Documents.Report.Band;
using Infragistics.Documents.Report.Grid;
using Infragistics.Documents.Report.Index;
using Infragistics.Documents.Report.IO.XML;
using Infragistics.Documents.Report.Table;
using Infragistics.Documents.Report.TOC;
using Infragistics.Documents.Report.Projection;
namespace Infragistics.Documents.Report
{
	internal class Container : DecoratedBlock, IContainer
	{
		private string _name;
		private ContentAlignment _alignment;
		/// <summary>
		/// Filled by another container's AddCondition; Measure activates these conditions after
		/// layout, depending on whether the content broke.
		/// </summary>
		private ConditionCollection _conditions;
		private ElementCollection _content;
		/// <summary>
		/// Index into _content of the first child not yet fully placed; Layout and Flush start here
		/// and store where they stopped, and Reset sets it back to 0.
		/// </summary>
		private int _marker;
		private object parent;
		/// <summary>
		/// Fallback returned by AlignmentResolved when no alignment is set, so layout can read an
		/// alignment without storing a new instance the way the Alignment getter does.
		/// </summary>
		private static ContentAlignment DefaultAlignment = new ContentAlignment();
		/// <summary>
		/// Reading this getter when nothing is set creates and stores a default alignment, which is
		/// a side effect; layout code reads AlignmentResolved instead.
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
		internal ContentAlignment AlignmentResolved
		{
			get
			{
				if (this._alignment == null)
				{
					return Container.DefaultAlignment;
				}
				return this._alignment;
			}
		}
		public ConditionCollection Conditions
		{
			get
			{
				return this._conditions;
			}
		}
		public override ElementType Type
		{
			get
			{
				return ElementType.Container;
			}
		}
		public string Name
		{
			get
			{
				return this._name;
			}
		}
		public object Parent
		{
			get
			{
				return this.parent;
			}
		}
		/// <summary>
		/// The name is not null-checked here; AddContainer does that check before calling this
		/// constructor.
		/// </summary>
		public Container(Infragistics.Documents.Report.Report report, string name) : base(report)
		{
			this._name = name;
			this._conditions = new ConditionCollection();
			this._content = new ElementCollection();
		}
		/// <summary>
		/// The Add methods share one pattern: build the child with this container's report, append
		/// it to _content, then call InitializeParent. Call order is the top-to-bottom order that
		/// Measure uses.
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
		/// The new Condition is registered on the target container's Conditions, so that
		/// container's Measure will activate it, and it is also placed in this container's content.
		/// The argument is cast to Container, so any other IContainer implementation throws
		/// InvalidCastException.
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
		public Infragistics.Documents.Report.Flow.IFlow AddFlow()
		{
			Infragistics.Documents.Report.Flow.Flow flow = new Infragistics.Documents.Report.Flow.Flow(this._report);
			this._content.Add(flow);
			flow.InitializeParent(this);
			return flow;
		}
		/// <summary>
		/// Gap, Metafile, PageBreak, Rule, Stretcher and Condition children are appended without a
		/// call to InitializeParent.
		/// </summary>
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
		public Infragistics.Documents.Report.List.IList AddList()
		{
			Infragistics.Documents.Report.List.List list = new Infragistics.Documents.Report.List.List(this._report);
			this._content.Add(list);
			list.InitializeParent(this);
			return list;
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
		public Infragistics.Documents.Report.QuickList.IQuickList AddQuickList()
		{
			Infragistics.Documents.Report.QuickList.QuickList quickList = new Infragistics.Documents.Report.QuickList.QuickList(this._report);
			this._content.Add(quickList);
			quickList.InitializeParent(this);
			return quickList;
		}
		public Infragistics.Documents.Report.QuickTable.IQuickTable AddQuickTable()
		{
			Infragistics.Documents.Report.QuickTable.QuickTable quickTable = new Infragistics.Documents.Report.QuickTable.QuickTable(this._report);
			this._content.Add(quickTable);
			quickTable.InitializeParent(this);
			return quickTable;
		}
		public Infragistics.Documents.Report.QuickText.IQuickText AddQuickText(string text)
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
		public Infragistics.Documents.Report.Text.IText AddText()
		{
			Infragistics.Documents.Report.Text.Text text = new Infragistics.Documents.Report.Text.Text(this._report);
			this._content.Add(text);
			text.InitializeParent(this);
			return text;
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
		/// <summary>
		/// Only the first Index for the report is put into content and recorded on the report. A
		/// later call still returns a new Index, but it is neither stored nor added to any content.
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
		public void AddPageBreak()
		{
			this._content.Add(new PageBreak(this._report));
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
		/// <summary>
		/// Works like AddIndex: only the first TOC of the report is added and recorded, and later
		/// calls return an unattached TOC.
		/// </summary>
		public Infragistics.Documents.Report.TOC.ITOC AddTOC()
		{
			Infragistics.Documents.Report.TOC.TOC tOC = new Infragistics.Documents.Report.TOC.TOC(this._report);
			if (this._report.TOC == null)
			{
				this._content.Add(tOC);
				this._report.TOC = tOC;
			}
			return tOC;
		}
		public Infragistics.Documents.Report.Tree.ITree AddTree()
		{
			Infragistics.Documents.Report.Tree.Tree tree = new Infragistics.Documents.Report.Tree.Tree(this._report);
			this._content.Add(tree);
			tree.InitializeParent(this);
			return tree;
		}
		public void InitializeParent(object parent)
		{
			if (parent == null)
			{
				throw new ArgumentNullException("parent");
			}
			this.parent = parent;
		}
		/// <summary>
		/// Each of the file, stream and text-reader overloads wraps its source in an XmlTextReader,
		/// delegates to the XmlTextReader overload and closes the wrapper afterwards.
		/// </summary>
		public void Load(string fileName)
		{
			System.Xml.XmlTextReader xmlTextReader = new System.Xml.XmlTextReader(fileName);
			this.Load(xmlTextReader);
			xmlTextReader.Close();
		}
		public void Load(System.IO.Stream stream)
		{
			System.Xml.XmlTextReader xmlTextReader = new System.Xml.XmlTextReader(stream);
			this.Load(xmlTextReader);
			xmlTextReader.Close();
		}
		public void Load(System.IO.TextReader reader)
		{
			System.Xml.XmlTextReader xmlTextReader = new System.Xml.XmlTextReader(reader);
			this.Load(xmlTextReader);
			xmlTextReader.Close();
		}
		public void Load(System.Xml.XmlTextReader reader)
		{
			// The XML Reader receives both the report and this container, then reads from the
			// given reader.
			Infragistics.Documents.Report.IO.XML.Reader reader2 = new Infragistics.Documents.Report.IO.XML.Reader(this._report, this);
			reader2.Read(reader);
		}
		/// <summary>
		/// Returns the smallest and largest width this container can take, including its horizontal
		/// margins, which Measure uses when the width is Auto.
		/// </summary>
		public override Bounds GetBounds(Composition composition, Infragistics.Documents.Graphics.IGraphics graphics)
		{
			float min = 0f;
			float max = 0f;
			float margins;
			if (this._margins == null)
			{
				margins = 0f;
			}
			else
			{
				margins = this._margins.Left + this._margins.Right;
			}
			float extra = margins;
			// Fixed gives min equal to max. Relative and Max leave min at 0 before the margins are
			// added back. Auto takes the widest child bounds.
			switch (this._width.Type)
			{
			case WidthType.Fixed:
			{
				min = ((FixedWidth)this._width).Value;
				max = min;
				break;
			}
			// Example: scene width 500, margins 10 and 10, relative 50: max = (500 - 20) * 0.5 =
			// 240 and min = 0, so the result after adding the margins is (20, 260). The constraint
			// is applied to both ends.
			case WidthType.Relative:
			{
				RelativeWidth relativeWidth = (RelativeWidth)this._width;
				max = composition.Scene.Width - extra;
				max *= relativeWidth.Value / 100f;
				if (relativeWidth.Constraint != null)
				{
					min = relativeWidth.Constraint.Apply(min);
					max = relativeWidth.Constraint.Apply(max);
				}
				break;
			}
			case WidthType.Max:
			{
				max = composition.Scene.Width - extra;
				break;
			}
			// Auto uses the largest child Min and the largest child Max, which need not come from
			// the same child. It then adds paddings and half of each side's border pen width to
			// the margins already in extra.
			case WidthType.Auto:
			{
				foreach (Element current in this._content)
				{
					Bounds bounds = current.GetBounds(composition, graphics);
					if (min < bounds.Min)
					{
						min = bounds.Min;
					}
					if (max < bounds.Max)
					{
						max = bounds.Max;
					}
				}
				if (this._paddings != null)
				{
					extra += this._paddings.Left + this._paddings.Right;
				}
				if (this.BordersResolved.HasLeft && this.BordersResolved.Left.Pen != null)
				{
					extra += this.BordersResolved.Left.Pen.Width / 2f;
				}
				if (this.BordersResolved.HasRight && this.BordersResolved.Right.Pen != null)
				{
					extra += this.BordersResolved.Right.Pen.Width / 2f;
				}
				break;
			}
			}
			return new Bounds(min + extra, max + extra);
		}
		/// <summary>
		/// Measure first works out the area's width and height from the width and height settings,
		/// then runs the state machine that places the children into a new area inside composition.
		/// </summary>
		public override MeasureResult Measure(Composition composition, Infragistics.Documents.Graphics.IGraphics graphics, MeasureMode mode)
		{
			Composition area = null;
			float width = 0f;
			switch (this._width.Type)
			{
			case WidthType.Fixed:
			{
				width = ((FixedWidth)this._width).Value;
				break;
			}
			case WidthType.Relative:
			{
				RelativeWidth relativeWidth = (RelativeWidth)this._width;
				width = composition.Scene.Width;
				if (this._margins != null)
				{
					width -= this._margins.Left + this._margins.Right;
				}
				width *= relativeWidth.Value / 100f;
				if (relativeWidth.Constraint != null)
				{
					width = relativeWidth.Constraint.Apply(width);
				}
				break;
			}
			case WidthType.Max:
			{
				width = composition.Scene.Width;
				if (this._margins != null)
				{
					width -= this._margins.Left + this._margins.Right;
				}
				break;
			}
			// The bounds include the margins, so after Fit sizes them against the scene width, the
			// margins are taken off again to get the inner width.
			case WidthType.Auto:
			{
				width = this.GetBounds(composition, graphics).Fit(composition.Scene.Width);
				if (this._margins != null)
				{
					width -= this._margins.Left + this._margins.Right;
				}
				break;
			}
			}
			// Margins larger than the available space would make the width negative, so it is
			// clamped to 0.
			if (width < 0f)
			{
				width = 0f;
			}
			// This value is kept only when the height is Auto in MasterFlush mode, the one case
			// below that assigns nothing.
			float height = 65535f;
			switch (this._height.Type)
			{
			case HeightType.Fixed:
			{
				height = ((FixedHeight)this._height).Value;
				break;
			}
			case HeightType.Relative:
			{
				RelativeHeight relativeHeight = (RelativeHeight)this._height;
				// Relative height is a percentage of the space still free in the parent. Example:
				// residual 400, margins 10 and 10, relative 50 gives (400 - 20) * 0.5 = 190.
				height = composition.ResidualHeight;
				if (this._margins != null)
				{
					height -= this._margins.Top + this._margins.Bottom;
				}
				height *= relativeHeight.Value / 100f;
				if (relativeHeight.Constraint != null)
				{
					height = relativeHeight.Constraint.Apply(height);
				}
				break;
			}
			case HeightType.Max:
			{
				height = composition.ResidualHeight;
				if (this._margins != null)
				{
					height -= this._margins.Top + this._margins.Bottom;
				}
				break;
			}
			case HeightType.Auto:
			{
				if (mode != MeasureMode.MasterFlush)
				{
					height = composition.ResidualHeight;
					if (this._margins != null)
					{
						height -= this._margins.Top + this._margins.Bottom;
					}
				}
				break;
			}
			}
			if (height < 0f)
			{
				height = 0f;
			}
			// Each case sets _state and either continues the loop or returns. Because _state is a
			// field, a call that returns BreakBefore or ContentBreak leaves it at FreshBreak, and
			// the next call resumes there.
			while (true)
			{
				switch (this._state)
				{
				// Start and FreshBreak differ only in _freshBreak. Normal mode checks the space
				// first. Flush creates an area only while residual height remains, otherwise it
				// ends. MasterFlush always creates an area.
				case MeasureState.Start:
				{
					this._freshBreak = false;
					switch (mode)
					{
					case MeasureMode.Normal:
						this._state = MeasureState.CheckOffset;
						continue;
					case MeasureMode.Flush:
						if (composition.ResidualHeight > 0f)
						{
							this._state = MeasureState.Create;
							continue;
						}
						this._state = MeasureState.End;
						continue;
					case MeasureMode.MasterFlush:
						this._state = MeasureState.Create;
						continue;
					default:
						continue;
					}
				}
				case MeasureState.FreshBreak:
				{
					this._freshBreak = true;
					switch (mode)
					{
					case MeasureMode.Normal:
						this._state = MeasureState.CheckOffset;
						continue;
					case MeasureMode.Flush:
						if (composition.ResidualHeight > 0f)
						{
							this._state = MeasureState.Create;
							continue;
						}
						this._state = MeasureState.End;
						continue;
					case MeasureMode.MasterFlush:
						this._state = MeasureState.Create;
						continue;
					default:
						continue;
					}
				}
				// The space needed is the vertical margins plus the height, except for Auto, which
				// counts only the margins. Example: margins 5 and 5, fixed height 100, residual
				// 80: 80 < 110, so it returns BreakBefore and leaves _state at FreshBreak.
				case MeasureState.CheckOffset:
				{
					float verticalMargins;
					if (this._margins == null)
					{
						verticalMargins = 0f;
					}
					else
					{
						verticalMargins = this._margins.Top + this._margins.Bottom;
					}
					float required = verticalMargins;
					if (this._height.Type != HeightType.Auto)
					{
						required += height;
					}
					if (composition.ResidualHeight < required)
					{
						this._state = MeasureState.FreshBreak;
						return MeasureResult.BreakBefore;
					}
					this._state = MeasureState.Create;
					continue;
				}
				// The area is placed below the height the parent has already used (ActiveHeight),
				// offset by the margins. Normal mode with Auto height lays children out one by
				// one; every other case goes to Flush, which forces all remaining children in.
				case MeasureState.Create:
				{
					area = new Composition();
					area.Parent = composition;
					if (this._margins != null)
					{
						area.Left = composition.Scene.Left + this._margins.Left;
						area.Top = composition.Scene.Top + composition.ActiveHeight + this._margins.Top;
					}
					else
					{
						area.Left = composition.Scene.Left;
						area.Top = composition.Scene.Top + composition.ActiveHeight;
					}
					area.Width = width;
					area.Height = height;
					area.Borders = this.BordersResolved;
					area.Margins = this._margins;
					area.Paddings = this._paddings;
					area.Background = this._background;
					area.ResetScene();
					if (mode != MeasureMode.Normal || this._height.Type != HeightType.Auto)
					{
						this._state = MeasureState.Flush;
						continue;
					}
					this._state = MeasureState.Layout;
					continue;
				}
				// Children are measured in Normal mode from _marker onward; each Ok advances index
				// and clears freshBreak.
				case MeasureState.Layout:
				{
					bool broken = false;
					bool freshBreak = this._freshBreak;
					int index = this._marker;
					int count = this._content.Count;
					while (!broken && index < count)
					{
						Element element = this._content[index];
						MeasureResult measureResult = element.Measure(area, graphics, MeasureMode.Normal);
						if (measureResult == MeasureResult.Ok)
						{
							index++;
							freshBreak = false;
						}
						else if (freshBreak && measureResult == MeasureResult.BreakBefore)
						{
							element.Measure(area, graphics, MeasureMode.Flush);
							index++;
							if (index < count)
							{
								broken = true;
							}
						}
						else
						{
							// The very first child of this call breaking before means the whole
							// container breaks before, with _marker unchanged. A PageBreak result
							// consumes that child before stopping.
							if (this._marker == index && measureResult == MeasureResult.BreakBefore)
							{
								this._state = MeasureState.FreshBreak;
								return MeasureResult.BreakBefore;
							}
							if (measureResult == MeasureResult.PageBreak)
							{
								index++;
							}
							broken = true;
						}
					}
					// Without conditions, a non-empty area is committed. It is shrunk to what was
					// used (height 300 with residual 120 becomes 180), the parent's ActiveHeight
					// grows by that plus the vertical margins, and the area is aligned. An empty
					// area is dropped, but _marker still advances.
					if (this._conditions.Count == 0)
					{
						bool empty = area.Content.Count == 0;
						if (!empty)
						{
							composition.Content.Add(area);
							if (area.ResidualHeight > 0f)
							{
								area.Height -= area.ResidualHeight;
								area.ResetScene();
							}
							composition.ActiveHeight += area.Height;
							if (this._margins != null)
							{
								composition.ActiveHeight += this._margins.Top + this._margins.Bottom;
							}
							Composition.AlignHorizontal(area, this.AlignmentResolved, Layout.Vertical);
							Composition.AlignVertical(area, this.AlignmentResolved, Layout.Vertical);
						}
						this._marker = index;
						// When layout stopped early, ContentBreak is returned and _state is set to
						// FreshBreak, so the next call continues from the saved _marker in a new
						// area.
						if (broken)
						{
							this._state = MeasureState.FreshBreak;
							return MeasureResult.ContentBreak;
						}
					}
					else
					{
						// With conditions, the area is committed and _marker advanced only when
						// all content fitted. A broken area is discarded and _marker stays put,
						// and the method still ends with Ok rather than ContentBreak.
						if (!broken)
						{
							bool empty = area.Content.Count == 0;
							if (!empty)
							{
								composition.Content.Add(area);
								if (area.ResidualHeight > 0f)
								{
									area.Height -= area.ResidualHeight;
									area.ResetScene();
								}
								composition.ActiveHeight += area.Height;
								if (this._margins != null)
								{
									composition.ActiveHeight += this._margins.Top + this._margins.Bottom;
								}
								Composition.AlignHorizontal(area, this.AlignmentResolved, Layout.Vertical);
								Composition.AlignVertical(area, this.AlignmentResolved, Layout.Vertical);
							}
							this._marker = index;
						}
						// A condition is activated when its Fit differs from broken. Fit true
						// conditions fire when everything fitted, Fit false ones fire when the
						// content broke.
						foreach (Condition current in this._conditions)
						{
							if (current.Fit != broken)
							{
								current.Active = true;
							}
						}
					}
					this._state = MeasureState.End;
					continue;
				}
				// Every remaining child is measured in MasterFlush mode and its result ignored.
				// The area is always added, is shrunk only for Auto height, _marker ends at the
				// child count, and Fit conditions are activated.
				case MeasureState.Flush:
				{
					int count2 = this._content.Count;
					int index2 = this._marker;
					for (; index2 < count2; index2++)
					{
						Element element2 = this._content[index2];
						element2.Measure(area, graphics, MeasureMode.MasterFlush);
					}
					composition.Content.Add(area);
					if (this._height.Type == HeightType.Auto && area.ResidualHeight > 0f)
					{
						area.Height -= area.ResidualHeight;
						area.ResetScene();
					}
					composition.ActiveHeight += area.Height;
					if (this._margins != null)
					{
						composition.ActiveHeight += this._margins.Top + this._margins.Bottom;
					}
					Composition.AlignHorizontal(area, this.AlignmentResolved, Layout.Vertical);
					Composition.AlignVertical(area, this.AlignmentResolved, Layout.Vertical);
					this._marker = index2;
					foreach (Condition current2 in this._conditions)
					{
						if (current2.Fit)
						{
							current2.Active = true;
						}
					}
					this._state = MeasureState.End;
					continue;
				}
				// _state is left at End, so a later Measure call returns Ok at once without laying
				// anything out, unless _state has changed in between.
				case MeasureState.End:
				{
					return MeasureResult.Ok;
				}
				default:
				{
					continue;
				}
				}
			}
		}
		/// <summary>
		/// The visitor sees the container first, then each child in content order, then Exit, so
		/// visitors can track nesting depth-first.
		/// </summary>
		public override void Process(Visitor visitor)
		{
			visitor.Process(this);
			foreach (Element current in this._content)
			{
				current.Process(visitor);
			}
			visitor.Exit(this);
		}
		/// <summary>
		/// Conditions are deactivated and every child reset before _marker returns to 0, so the
		/// next Measure starts from the first child with no stale activations.
		/// </summary>
		public override void Reset()
		{
			foreach (Condition current in this._conditions)
			{
				current.Active = false;
			}
			foreach (Element current2 in this._content)
			{
				current2.Reset();
			}
			this._marker = 0;
			base.Reset();
		}
	}
}
