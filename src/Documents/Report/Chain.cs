/*
 * Holds an ordered list of report elements and lays them out one after another into the same
 * composition, resuming across page breaks. Each Add method creates an element bound to the
 * chain's report and appends it to Content. Most of them also make the chain the element's parent.
 * Measure walks Content starting at _marker, which survives between calls, so after a break the
 * next call continues at the same child. Reset rewinds _marker and every child and must run before
 * a new layout pass. Process hands the chain, then each child in order, to a visitor, whatever the
 * measuring progress.
 */
using System;
using Infragistics.Documents.Graphics;
using Infragistics.Documents.Report.Band;
using Infragistics.Documents.Report.Grid;
using Infragistics.Documents.Report.Index;
using Infragistics.Documents.Report.Table;
using Infragistics.Documents.Report.TOC;
using Infragistics.Documents.Report.Projection;

namespace Infragistics.Documents.Report
{
	/// <summary>
	/// A run of elements laid out one after another straight into the composition it is given, so
	/// each child may continue its body (text, tables...) on the next pages. Measure resumes at the
	/// child that asked for the break.
	/// </summary>
	internal class Chain : Element, IChain
	{
		/// <summary>
		/// Children in the order they were added, which is also the order they are measured and
		/// visited.
		/// </summary>
		private ElementCollection _content;
		/// <summary>
		/// Index of the child Measure will call next. It only grows during measuring and goes back
		/// to 0 on Reset.
		/// </summary>
		private int _marker;
		/// <summary>
		/// Owner set once through InitializeParent. It stays null until then.
		/// </summary>
		private object parent;

		public Chain(Infragistics.Documents.Report.Report report) : base(report)
		{
			this._content = new ElementCollection();
		}

		public ElementCollection Content
		{
			get { return this._content; }
		}

		public object Parent
		{
			get { return this.parent; }
		}

		public override ElementType Type
		{
			get { return ElementType.Chain; }
		}

		public void InitializeParent(object parent)
		{
			if (parent == null)
			{
				throw new ArgumentNullException("parent");
			}
			this.parent = parent;
		}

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

		/// <summary>
		/// The condition is registered both in the container's Conditions and in this chain's
		/// content. It gets no parent.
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
		/// Gaps, metafiles, rules and stretchers are appended without InitializeParent, so they
		/// never learn their parent from the chain.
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
		/// Only the first index added anywhere in the report is placed in this chain and recorded
		/// on the report. Later calls return a new index that is in neither.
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
		/// Same rule as AddIndex: only the first TOC of the report goes into the content and onto
		/// the report.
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


		/// <summary>
		/// Measures the children in order from the one the last call stopped at. A child that
		/// does not finish returns its result, and the next call on the following page resumes it.
		/// </summary>
		public override MeasureResult Measure(Composition composition, IGraphics graphics, MeasureMode mode)
		{
			// For example, with three children where the second returns a break on page one,
			// _marker stays 1. The next call on page two measures the second child again, and it
			// continues from its own saved state. Once it returns Ok, measuring moves on to the
			// third child.
			while (this._marker < this._content.Count)
			{
				MeasureResult result = this._content[this._marker].Measure(composition, graphics, mode);
				if (result != MeasureResult.Ok)
				{
					// _marker is not advanced, so the unfinished child is resumed rather than
					// skipped.
					return result;
				}
				this._marker++;
			}
			// Reached at once for an empty chain, and on every call after all children are done,
			// until Reset.
			return MeasureResult.Ok;
		}

		public override void Process(Visitor visitor)
		{
			visitor.Process(this);
			// Every child is visited, including ones not yet measured.
			foreach (Element current in this._content)
			{
				current.Process(visitor);
			}
			visitor.Exit(this);
		}

		public override void Reset()
		{
			// Clears the chain's own state before rewinding the marker and the children, so the
			// next Measure starts from the first child with fresh state.
			base.Reset();
			this._marker = 0;
			foreach (Element current in this._content)
			{
				current.Reset();
			}
		}
	}
}
