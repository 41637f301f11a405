using System;
using Infragistics.Documents.Report;
using Infragistics.Documents.Report.Band;
using Infragistics.Documents.Report.Index;
using Infragistics.Documents.Report.List;
using Infragistics.Documents.Report.Projection;
using Infragistics.Documents.Report.QuickList;
using Infragistics.Documents.Report.QuickTable;
using Infragistics.Documents.Report.QuickText;
using Infragistics.Documents.Report.Table;
using Infragistics.Documents.Report.TOC;
using Infragistics.Documents.Report.Text;
using Infragistics.Documents.Report.Tree;
namespace Infragistics.Documents.Report.List {
	
	/// <summary>
	/// Represents a list item.
	/// </summary>
	internal class ListItem : Element, IListItem {
		
		/// <summary>
		/// List the item belongs to.
		/// </summary>
		private List _list;
		
		/// <summary>
		/// Content of the list item.
		/// </summary>
		private ElementCollection _content;
		
		/// <summary>
		/// Marker indicating whether the element should be presented in full on a single page or it can be split between pages.
		/// </summary>
		private bool _keepSolid;
		
		/// <summary>
		/// Marker indicating whether there should be a page break after this column.
		/// </summary>
		private bool _keepWithNext;
		
		/// <summary>
		/// Index of the list item.
		/// </summary>
		private int _index;
		
		/// <summary>
		/// Marker indicating whether to show bullet or not.
		/// </summary>
		private bool _showBullet;
		
		/// <summary>
		/// Marker.
		/// </summary>
		private int _marker;
		
		/// <summary>
		/// Constructs a new list item.
		/// </summary>
		public ListItem(Report report, List list) : 
				base(report) {
			// The list is stored without a null check; Parent returns it unchanged.
			this._list = list;
			this._content = new ElementCollection();
			// The bullet is shown only on the first non-empty piece of the item; the flag goes
			// false after that and Reset turns it back on.
			this._showBullet = true;
		}
		
		/// <summary>
		/// Gets or sets the flag for keeping all items in one column or not.
		/// </summary>
		public bool KeepSolid {
			get {
				return this._keepSolid;
			}
			set {
				this._keepSolid = value;
			}
		}
		
		/// <summary>
		/// Gets or sets the flag for keeping all items on one page or not.
		/// </summary>
		public bool KeepWithNext {
			get {
				return this._keepWithNext;
			}
			set {
				this._keepWithNext = value;
			}
		}
		
		/// <summary>
		/// Gets or sets index of the list item.
		/// </summary>
		public int Index {
			get {
				return this._index;
			}
			set {
				this._index = value;
			}
		}
		
		/// <summary>
		/// Gets the list this item belongs to.
		/// </summary>
		public List List {
			get {
				return this._list;
			}
		}
		
		/// <summary>
		/// Gets the parent of this list item.
		/// </summary>
		public IList Parent {
			get {
				return this.List;
			}
		}
		
		/// <summary>
		/// Creates a new band and adds it to the list item.
		/// </summary>
		/// <returns>Returns initialized band.</returns>
		public Infragistics.Documents.Report.Band.IBand AddBand() {
			Infragistics.Documents.Report.Band.Band band = new Infragistics.Documents.Report.Band.Band(this._report);
			this._content.Add(band);
			band.InitializeParent(this);
			return band;
		}
		
		/// <summary>
		/// Creates a new canvas and adds it to the list item.
		/// </summary>
		/// <returns>Returns initialized canvas.</returns>
		public ICanvas AddCanvas() {
			Canvas canvas = new Canvas(this._report);
			this._content.Add(canvas);
			canvas.InitializeParent(this);
			return canvas;
		}
		
		/// <summary>
		/// Creates a new chain and adds it to the list item.
		/// </summary>
		/// <returns>Returns initialized chain.</returns>
		public IChain AddChain() {
			Chain chain = new Chain(this._report);
			this._content.Add(chain);
			chain.InitializeParent(this);
			return chain;
		}
		
		/// <summary>
		/// Creates a new condition and adds it to the list item.
		/// </summary>
		/// <param name="container">Container to apply the condition to.</param>
		/// <param name="fit">Indicates that the measurement of the container should be a fit one.</param>
		/// <returns>Returns created condition.</returns>
		public ICondition AddCondition(IContainer container, bool fit) {
			if (container == null) {
				throw new System.ArgumentNullException("container");
			}
			Container cont = ((Container)(container));
			Condition condition = new Condition(this._report, cont, fit);
			// The condition is registered both with the container and in this item's content, so
			// it is measured in order with the other children.
			cont.Conditions.Add(condition);
			this._content.Add(condition);
			return condition;
		}
		
		/// <summary>
		/// Creates a new container and adds it to the list item.
		/// </summary>
		/// <param name="name">Name of the container.</param>
		/// <returns>Returns initialized container.</returns>
		public IContainer AddContainer(string name) {
			if (name == null) {
				throw new System.ArgumentNullException("name");
			}
			Container container = new Container(this._report, name);
			this._content.Add(container);
			container.InitializeParent(this);
			return container;
		}
		
		/// <summary>
		/// Creates a new dummy and adds it to the list item.
		/// </summary>
		public void AddDummy() {
			this._content.Add(new Dummy(this._report));
		}
		
		/// <summary>
		/// Creates a new flow and adds it to the list item.
		/// </summary>
		/// <returns>Returns initialized flow.</returns>
		public Infragistics.Documents.Report.Flow.IFlow AddFlow() {
			Infragistics.Documents.Report.Flow.Flow flow = new Infragistics.Documents.Report.Flow.Flow(this._report);
			this._content.Add(flow);
			flow.InitializeParent(this);
			return flow;
		}
		
		/// <summary>
		/// Creates a new gap and adds it to the list item.
		/// </summary>
		/// <returns>Returns initialized gap.</returns>
		public IGap AddGap() {
			// Gaps, rules, stretchers and metafiles are added without InitializeParent, unlike
			// most other children.
			Gap gap = new Gap(this._report);
			this._content.Add(gap);
			return gap;
		}
		
		/// <summary>
		/// Creates a new grid and adds it to the list item.
		/// </summary>
		/// <returns>Returns initialized grid.</returns>
		public Infragistics.Documents.Report.Grid.IGrid AddGrid() {
			Infragistics.Documents.Report.Grid.Grid grid = new Infragistics.Documents.Report.Grid.Grid(this._report);
			this._content.Add(grid);
			grid.InitializeParent(this);
			return grid;
		}
		
		/// <summary>
		/// Creates a new group and adds it to the list item.
		/// </summary>
		/// <returns>Returns initialized group.</returns>
		public IGroup AddGroup() {
			Group group = new Group(this._report);
			this._content.Add(group);
			group.InitializeParent(this);
			return group;
		}
		
		/// <summary>
		/// Creates a new image and adds it to the list item.
		/// </summary>
		/// <returns>Returns initialized image.</returns>
		public IImage AddImage(Infragistics.Documents.Graphics.Image image) {
			if (image == null) {
				throw new System.ArgumentNullException("image");
			}
			Image img = new Image(this._report, image);
			this._content.Add(img);
			img.InitializeParent(this);
			return img;
		}
		
		/// <summary>
		/// Creates a new index and adds it to the list item.
		/// </summary>
		/// <returns>Returns initialized index.</returns>
		public Infragistics.Documents.Report.Index.IIndex AddIndex() {
			Infragistics.Documents.Report.Index.Index index = new Infragistics.Documents.Report.Index.Index(this._report);
			// The report holds only one index: a later call returns a new index that is never
			// added or attached to the report.
			if (this._report.Index == null) {
				this._content.Add(index);
				this._report.Index = index;
			}
			return index;
		}
		
		/// <summary>
		/// Creates a new inner list and adds it to the list item.
		/// </summary>
		/// <returns>Returns initialized list.</returns>
		public IList AddList() {
			List list = new List(this._report);
			this._content.Add(list);
			list.InitializeParent(this);
			return list;
		}
		
		/// <summary>
		/// Creates a new metafile and adds it to the list item.
		/// </summary>
		/// <returns>Returns initialized metafile.</returns>
		public IMetafile AddMetafile(Infragistics.Documents.Graphics.Metafile metafile) {
			if (metafile == null) {
				throw new System.ArgumentNullException("metafile");
			}
			Metafile mf = new Metafile(this._report, metafile);
			this._content.Add(mf);
			return mf;
		}
		
		/// <summary>
		/// Creates a new quick image and adds it to the list item.
		/// </summary>
		/// <returns>Returns initialized quick image.</returns>
		public IQuickImage AddQuickImage(Infragistics.Documents.Graphics.Image image) {
			if (image == null) {
				throw new System.ArgumentNullException("image");
			}
			QuickImage qi = new QuickImage(this._report, image);
			this._content.Add(qi);
			qi.InitializeParent(this);
			return qi;
		}
		
		/// <summary>
		/// Creates a new quick list and adds it to the list item.
		/// </summary>
		/// <returns>Returns initialized quick list.</returns>
		public Infragistics.Documents.Report.QuickList.IQuickList AddQuickList() {
			Infragistics.Documents.Report.QuickList.QuickList quickList = new Infragistics.Documents.Report.QuickList.QuickList(this._report);
			this._content.Add(quickList);
			quickList.InitializeParent(this);
			return quickList;
		}
		
		/// <summary>
		/// Creates a new quick table and adds it to the list item.
		/// </summary>
		/// <returns>Returns initialized quick table.</returns>
		public Infragistics.Documents.Report.QuickTable.IQuickTable AddQuickTable() {
			Infragistics.Documents.Report.QuickTable.QuickTable quickTable = new Infragistics.Documents.Report.QuickTable.QuickTable(this._report);
			this._content.Add(quickTable);
			quickTable.InitializeParent(this);
			return quickTable;
		}
		
		/// <summary>
		/// Creates a new quick text and adds it to the list item.
		/// </summary>
		/// <param name="text">Text to put in.</param>
		/// <returns>Returns initialized quick text.</returns>
		public Infragistics.Documents.Report.QuickText.IQuickText AddQuickText(string text) {
			if (text == null) {
				throw new System.ArgumentNullException("text");
			}
			Infragistics.Documents.Report.QuickText.QuickText quickText = new Infragistics.Documents.Report.QuickText.QuickText(this._report, text);
			this._content.Add(quickText);
			quickText.InitializeParent(this);
			return quickText;
		}
		
		/// <summary>
		/// Creates a new page break and adds it to the markup.
		/// </summary>
		public void AddPageBreak() {
			this._content.Add(new PageBreak(this._report));
		}
		
		/// <summary>
		/// Creates a new rotator and adds it to the list item.
		/// </summary>
		/// <returns>Returns initialized rotator.</returns>
		public IRotator AddRotator() {
			Rotator rotator = new Rotator(this._report);
			this._content.Add(rotator);
			rotator.InitializeParent(this);
			return rotator;
		}
		
		/// <summary>
		/// Creates a new rule and adds it to the list item.
		/// </summary>
		/// <returns>Returns initialized rule.</returns>
		public IRule AddRule() {
			Rule rule = new Rule(this._report);
			this._content.Add(rule);
			return rule;
		}
		
		/// <summary>
		/// Creates a new site and adds it to the list item.
		/// </summary>
		/// <returns>Returns initialized site.</returns>
		public ISite AddSite() {
			Site site = new Site(this._report);
			this._content.Add(site);
			site.InitializeParent(this);
			return site;
		}
		
		/// <summary>
		/// Creates a new stretcher and adds it to the list item.
		/// </summary>
		/// <returns>Returns initialized stretcher.</returns>
		public IStretcher AddStretcher() {
			Stretcher stretcher = new Stretcher(this._report);
			this._content.Add(stretcher);
			return stretcher;
		}
		
		/// <summary>
		/// Creates a new table and adds it to the list item.
		/// </summary>
		/// <returns>Returns initialized table.</returns>
		public Infragistics.Documents.Report.Table.ITable AddTable() {
			Infragistics.Documents.Report.Table.Table table = new Infragistics.Documents.Report.Table.Table(this._report);
			this._content.Add(table);
			table.InitializeParent(this);
			return table;
		}
		
		/// <summary>
		/// Creates a new text and adds it to the list item.
		/// </summary>
		/// <returns>Returns initialized text.</returns>
		public Infragistics.Documents.Report.Text.IText AddText() {
			Infragistics.Documents.Report.Text.Text text = new Infragistics.Documents.Report.Text.Text(this._report);
			this._content.Add(text);
			text.InitializeParent(this);
			return text;
		}
		
		/// <summary>
		/// Creates a new TOC and adds it to the list item.
		/// </summary>
		/// <returns>Returns initialized TOC.</returns>
		public Infragistics.Documents.Report.TOC.ITOC AddTOC() {
			Infragistics.Documents.Report.TOC.TOC toc = new Infragistics.Documents.Report.TOC.TOC(this._report);
			// Same single-instance rule as AddIndex: only the first TOC is added to the content.
			if (this._report.TOC == null) {
				this._content.Add(toc);
				this._report.TOC = toc;
			}
			return toc;
		}
		
		/// <summary>
		/// Creates a new tree and adds it to the list item.
		/// </summary>
		/// <returns>Returns initialized tree.</returns>
		public Infragistics.Documents.Report.Tree.ITree AddTree() {
			Infragistics.Documents.Report.Tree.Tree tree = new Infragistics.Documents.Report.Tree.Tree(this._report);
			this._content.Add(tree);
			tree.InitializeParent(this);
			return tree;
		}
		
		/// <summary>
		/// Estimates bounds of the element.
		/// </summary>
		/// <returns>Bounds of the element.</returns>
		public override Bounds GetBounds(Composition composition, Infragistics.Documents.Graphics.IGraphics graphics) {
			// Each value is the largest across all children, not a sum; an item without children
			// gives 0 and 0.
			float min = 0;
			float max = 0;
			foreach	(Element element in this._content) {
				Bounds bounds = element.GetBounds(composition, graphics);
				if (min < bounds.Min) {
					min = bounds.Min;
				}
				if (max < bounds.Max) {
					max = bounds.Max;
				}
			}
			return new Bounds(min, max);
		}
		
		/// <summary>
		/// Measures the element and either fits it into currently existing page or splits the element between this and the next page.
		/// </summary>
		/// <param name="composition">Area to measure in.</param>
		/// <param name="graphics">Graphics to measure with.</param>
		/// <param name="mode">Measurement mode.</param>
		public override MeasureResult Measure(Composition composition, Infragistics.Documents.Graphics.IGraphics graphics, MeasureMode mode) {
			Infragistics.Documents.Report.Projection.List.ItemComposition item = null;
			for (; ; ) {
				switch (this._state) {
					case MeasureState.Start:
						this._freshBreak = false;
						switch (mode) {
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
						switch (mode) {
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
						// Negative residual height means the page is already overrun, so the whole
						// item moves to the next page before anything is laid out.
						if (composition.ResidualHeight < 0) {
							this._state = MeasureState.FreshBreak;
							return MeasureResult.BreakBefore;
						}
						else {
							this._state = MeasureState.Create;
						}
						break;
					case MeasureState.Create:
						item = new Infragistics.Documents.Report.Projection.List.ItemComposition(this);
						item.Parent = composition;
						item.Left = composition.Scene.Left;
						item.Top = composition.Scene.Top+composition.ActiveHeight;
						item.Width = composition.Scene.Width;
						// The item starts with all the space left and is shrunk to what its
						// content used once layout is done.
						item.Height = composition.ResidualHeight;
						item.ResetScene();
						// Flush modes skip the layout checks and force all remaining content in.
						if (mode == MeasureMode.Normal) {
							this._state = MeasureState.Layout;
						}
						else {
							this._state = MeasureState.Flush;
						}
						break;
					case MeasureState.Layout:
						bool broken = false;
						// The marker is the first child not yet placed, so after a break layout
						// carries on on the next page from where it stopped.
						int index = this._marker;
						int end = this._content.Count;
						// A solid item either fits whole on this page or is moved whole, unless it
						// already starts on a fresh page.
						if (this._keepSolid) {
							while (!broken && (index < end)) {
								Element element = this._content[index];
								MeasureResult result = element.Measure(item, graphics, MeasureMode.Normal);
								if ((result == MeasureResult.BreakBefore) || (result == MeasureResult.ContentBreak)) {
									// Not yet on a fresh page: children placed so far are rolled
									// back and the whole item moves to the next page.
									if (!this._freshBreak) {
										//Resets all content back...
										for (int position = this._marker; (position <= index); position++) {
											element = this._content[position];
											element.Reset();
										}
										this._state = MeasureState.FreshBreak;
										return MeasureResult.BreakBefore;
									}
									// On a fresh page the first child still does not fit, so it
									// is flushed onto the page and layout moves forward.
									if (((this._marker == index) && (result == MeasureResult.BreakBefore))) {
										element.Measure(item, graphics, MeasureMode.Flush);
										index = (index+1);
										continue;
									}
									//Breaks the content loop...
									broken = true;
								}
								else if (result == MeasureResult.Ok) {
									index = (index+1);
								}
								else if (result == MeasureResult.PageBreak) {
									index = (index+1);
								}
							}
						}
						else {
							// True only until the first child fits; only a child at the top of a
							// fresh page is forced in.
							bool freshi = this._freshBreak;
							while (!broken && (index < end)) {
								Element element = this._content[index];
								MeasureResult result = element.Measure(item, graphics, MeasureMode.Normal);
								if (result == MeasureResult.Ok) {
									index = (index+1);
									freshi = false;
								}
								else {
									// A child that does not fit even on an empty page is flushed
									// onto it so layout always moves forward instead of breaking
									// forever.
									if (freshi && (result == MeasureResult.BreakBefore)) {
										element.Measure(item, graphics, MeasureMode.Flush);
										index = (index+1);
										if (index < end) {
											broken = true;
										}
									}
									else {
										// Nothing has been placed on this page yet, so the item
										// breaks before itself rather than leaving an empty piece.
										if ((this._marker == index) && (result == MeasureResult.BreakBefore)) {
											this._state = MeasureState.FreshBreak;
											return MeasureResult.BreakBefore;
										}
										// The page break itself counts as used, so the next page
										// resumes after it.
										if ((result == MeasureResult.PageBreak)) {
											index = (index+1);
										}
										broken = true;
									}
								}
							}
						}
						// A piece with no placed content is not added, so it takes no height and
						// shows no bullet.
						bool empty = (item.Content.Count == 0);
						if (!empty) {
							composition.Content.Add(item);
							if ((this._showBullet && !item.Empty)) {
								item.ShowBullet = true;
								this._showBullet = false;
							}
							// Shrinks the item to the height used: a 500 high item with 320 left
							// over becomes 180.
							if (item.ResidualHeight > 0) {
								item.Height = item.Height-item.ResidualHeight;
							}
							composition.ActiveHeight = composition.ActiveHeight+item.Height;
						}
						// Saved before returning so the next call after ContentBreak resumes from
						// the first child that did not fit.
						this._marker = index;
						if (broken) {
							this._state = MeasureState.FreshBreak;
							return MeasureResult.ContentBreak;
						}
						else {
							this._state = MeasureState.End;
						}
						break;
					case MeasureState.Flush:
						int _index = this._marker;
						int _end = this._content.Count;
						// Master flush forces every remaining child in, whether or not it fits.
						for (; _index < _end; _index++) {
							Element element = this._content[_index];
							element.Measure(item, graphics, MeasureMode.MasterFlush);
						}
						composition.Content.Add(item);
						if ((this._showBullet && !item.Empty)) {
							item.ShowBullet = true;
							this._showBullet = false;
						}
						if (item.ResidualHeight > 0) {
							item.Height = item.Height-item.ResidualHeight;
						}
						// Unlike Layout, flush adds the item to the composition even when it is
						// empty.
						composition.ActiveHeight = composition.ActiveHeight+item.Height;
						this._marker = _index;
						this._state = MeasureState.End;
						break;
					case MeasureState.End:
						return MeasureResult.Ok;
				}
			}
		}
		
		/// <summary>
		/// Transfers the processing to the visitor object.
		/// </summary>
		/// <param name="visitor">Visitor object to transfer the processing to.</param>
		public override void Process(Visitor visitor) {
			visitor.Process(this);
			// Children are visited in the same order they were added and measured.
			foreach	(Element element in this._content) {
				element.Process(visitor);
			}
			visitor.Exit(this);
		}
		
		/// <summary>
		/// Resets the list item.
		/// </summary>
		public override void Reset() {
			// Children are reset first so that a new measuring pass starts again from the first
			// child and shows the bullet again.
			foreach	(Element element in this._content) {
				element.Reset();
			}
			this._showBullet = true;
			this._marker = 0;
			base.Reset();
		}
		
		/// <summary>
		/// Gets the type of the current element.
		/// </summary>
		public override ElementType Type {
			get {
				return ElementType.ListItem;
			}
		}
	}
}
