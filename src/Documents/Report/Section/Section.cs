/*
 * Holds a report section's page settings and its ordered content, and lays that content out onto
 * projection pages. The Add methods build elements bound to the owning report and append them
 * either to the content list or to the header, footer, stationery or decoration lists. Measure
 * walks the content in order, opening pages through the static AddPage helper, which places
 * stationery, header, footer and decorations and returns the inner composition that elements fill.
 * When an element reports a break, a new page is opened and the same element is measured again
 * there.
 */
using System;

namespace Infragistics.Documents.Report.Section
{
	internal class Section : ISection
	{
		/// <summary>
		/// Shared fallbacks returned by the Resolved properties when the section has none of its
		/// own, so measuring reads defaults without creating and keeping objects the way the public
		/// getters do.
		/// </summary>
		private static Margins DefaultMargins = new Margins();
		private static Borders DefaultBorders = new Borders();
		private static ContentAlignment DefaultAlignment = new ContentAlignment();
		#region Member Variables

		private Report _report;
		private bool _flip;

		private PageSize _pageSize;
		private PageOrientation _pageOrientation;
		private ContentAlignment _pageAlignment;
		private Borders _pageBorders;
		private Margins _pageMargins;
		private Paddings _pagePaddings;
		private Background _pageBackground;
		private PageNumbering _pageNumbering;
		private SectionLineNumbering _lineNumbering;

		/// <summary>
		/// Headers, footers and stationery are picked per page by page index in AddPage;
		/// decorations are picked by their own InRange test.
		/// </summary>
		private SectionHeaderCollection _headers;
		private SectionFooterCollection _footers;
		private StationeryCollection _stationeries;

		private DecorationCollection _decorations;

		private ElementCollection _content;

		/// <summary>
		/// First numbers are set by the caller; the last numbers are computed by Measure and only
		/// reflect a completed pass.
		/// </summary>
		private int _firstPageNumber;
		private int _lastPageNumber;

		private int _firstLineNumber;
		private int _lastLineNumber;

		#endregion // Member Variables

		/// <summary>
		/// Defaults to the Letter size in portrait; alignment, borders, margins, paddings,
		/// background, page numbering and line numbering stay null until assigned or first read
		/// through a public getter.
		/// </summary>
		public Section(Report report)
		{
			_report = report;

			_pageSize = PageSizes.Letter;

			this._pageOrientation = PageOrientation.Portrait;

			_headers = new SectionHeaderCollection();
			_footers = new SectionFooterCollection();
			_stationeries = new StationeryCollection();

			_decorations = new DecorationCollection();

			_content = new ElementCollection();
		}

		#region ISection Members

		public DecorationCollection Decorations
		{
			get { return _decorations; }
		}

		public int FirstLineNumber
		{
			get { return _firstLineNumber; }
			set { _firstLineNumber = value; }
		}

		public int FirstPageNumber
		{
			get { return _firstPageNumber; }
			set { _firstPageNumber = value; }
		}

		public bool Flip
		{
			get { return _flip; }
			set { _flip = value; }
		}

		public int LastLineNumber
		{
			get { return _lastLineNumber; }
		}

		public int LastPageNumber
		{
			get { return _lastPageNumber; }
		}

		public SectionLineNumbering LineNumbering
		{
			get { return _lineNumbering; }
			set { _lineNumbering = value; }
		}

		/// <summary>
		/// Reading this getter creates and keeps an alignment object, so after any read the section
		/// no longer falls back to the shared DefaultAlignment.
		/// </summary>
		public ContentAlignment PageAlignment
		{
			get
			{
				if (_pageAlignment == null)
				{
					_pageAlignment = new ContentAlignment();
				}
				return _pageAlignment;
			}
			set { _pageAlignment = value; }
		}

		/// <summary>
		/// Used during measuring so a section that never set an alignment gets the shared default
		/// without one being stored on it.
		/// </summary>
		internal ContentAlignment PageAlignmentResolved
		{
			get
			{
				if (_pageAlignment == null)
				{
					return DefaultAlignment;
				}
				return _pageAlignment;
			}
		}

		public Background PageBackground
		{
			get
			{
				if (_pageBackground == null)
				{
					_pageBackground = new Background();
				}
				return _pageBackground;
			}
			set { _pageBackground = value; }
		}

		/// <summary>
		/// Like the other lazy getters, a read here stores a new Borders, which then replaces
		/// DefaultBorders in PageBordersResolved.
		/// </summary>
		public Borders PageBorders
		{
			get
			{
				if (_pageBorders == null)
				{
					_pageBorders = new Borders();
				}
				return _pageBorders;
			}
			set { _pageBorders = value; }
		}

		internal Borders PageBordersResolved
		{
			get
			{
				if (_pageBorders == null)
				{
					return DefaultBorders;
				}
				return _pageBorders;
			}
		}

		public PageNumbering PageNumbering
		{
			get
			{
				if (_pageNumbering == null)
				{
					_pageNumbering = new PageNumbering();
				}
				return _pageNumbering;
			}
			set { _pageNumbering = value; }
		}

		public PageOrientation PageOrientation
		{
			get { return _pageOrientation; }
			set { _pageOrientation = value; }
		}

		public Paddings PagePaddings
		{
			get
			{
				if (_pagePaddings == null)
				{
					_pagePaddings = new Paddings();
				}
				return _pagePaddings;
			}
			set { _pagePaddings = value; }
		}

		public PageSize PageSize
		{
			get { return _pageSize; }
			set
			{
				// Null is refused because Measure and AddPage() read Width and Height from this
				// value without checking it.
				if (value == null)
				{
					throw new ArgumentNullException();
				}
				_pageSize = value;
			}
		}

		/// <summary>
		/// A read stores a new Margins object, so afterwards PageMarginsResolved returns it instead
		/// of the shared default.
		/// </summary>
		public Margins PageMargins
		{
			get
			{
				if (_pageMargins == null)
				{
					_pageMargins = new Margins();
				}
				return _pageMargins;
			}
			set { _pageMargins = value; }
		}

		internal Margins PageMarginsResolved
		{
			get
			{
				if (_pageMargins == null)
				{
					return DefaultMargins;
				}
				return _pageMargins;
			}
		}
		public Report Parent
		{
			get { return this.Report; }
		}

		public Report Report
		{
			get { return _report; }
		}

		/// <summary>
		/// Each Add method builds its element for the owning report and appends it to content in
		/// call order, which is the order Measure lays elements out; most also call
		/// InitializeParent so the element is tied to this section.
		/// </summary>
		public Band.IBand AddBand()
		{
			Band.Band band = new Band.Band(_report);
			_content.Add(band);
			band.InitializeParent(this);
			return band;
		}

		public ICanvas AddCanvas()
		{
			Canvas canvas = new Canvas(_report);
			_content.Add(canvas);
			canvas.InitializeParent(this);
			return canvas;
		}

		public IChain AddChain()
		{
			Chain chain = new Chain(_report);
			_content.Add(chain);
			chain.InitializeParent(this);
			return chain;
		}

		/// <summary>
		/// The container must be the concrete Container type, since any other IContainer
		/// implementation fails the cast with InvalidCastException; the condition is registered
		/// both with the container and in the section's content.
		/// </summary>
		public ICondition AddCondition(IContainer container, bool fit)
		{
			if (container == null)
			{
				throw new ArgumentNullException("container");
			}
			Container container_ = (Container)container;
			Condition condition = new Condition(_report, container_, fit);
			container_.Conditions.Add(condition);
			_content.Add(condition);
			return condition;
		}

		public IContainer AddContainer(string name)
		{
			Container container = new Container(_report, name);
			_content.Add(container);
			container.InitializeParent(this);
			return container;
		}

		public IDecoration AddDecoration()
		{
			Decoration decoration = new Decoration(_report);
			_decorations.Add(decoration);
			return decoration;
		}

		public Flow.IFlow AddFlow()
		{
			Flow.Flow flow = new Flow.Flow(_report);
			_content.Add(flow);
			flow.InitializeParent(this);
			return flow;
		}

		public ISectionFooter AddFooter()
		{
			SectionFooter footer = new SectionFooter(_report);
			_footers.Add(footer);
			return footer;
		}

		public IGap AddGap()
		{
			Gap gap = new Gap(_report);
			_content.Add(gap);
			return gap;
		}

		public Grid.IGrid AddGrid()
		{
			Grid.Grid grid = new Grid.Grid(_report);
			_content.Add(grid);
			grid.InitializeParent(this);
			return grid;
		}

		public IGroup AddGroup()
		{
			Group group = new Group(_report);
			_content.Add(group);
			group.InitializeParent(this);
			return group;
		}

		public ISectionHeader AddHeader()
		{
			SectionHeader header = new SectionHeader(_report);
			_headers.Add(header);
			return header;
		}

		public IImage AddImage(Graphics.Image image)
		{
			if (image == null)
			{
				throw new ArgumentNullException("image");
			}
			Image image_ = new Image(_report, image);
			_content.Add(image_);
			image_.InitializeParent(this);
			return image_;
		}

		/// <summary>
		/// Only the report's first index is placed in content and registered on the report; when
		/// one already exists, a new Index is returned that is neither added nor registered.
		/// </summary>
		public Index.IIndex AddIndex()
		{
			Index.Index index = new Index.Index(_report);
			if (_report.Index == null)
			{
				_content.Add(index);
				_report.Index = index;
			}
			return index;
		}

		public List.IList AddList()
		{
			List.List list = new List.List(_report);
			_content.Add(list);
			list.InitializeParent(this);
			return list;
		}

		public IMetafile AddMetafile(Graphics.Metafile metafile)
		{
			if (metafile == null)
			{
				throw new ArgumentNullException("metafile");
			}
			Metafile metafile_ = new Metafile(_report, metafile);
			_content.Add(metafile_);
			return metafile_;
		}

		/// <summary>
		/// Uses the section's current page size; landscape orientation is applied later, when
		/// AddPage swaps the dimensions during measuring.
		/// </summary>
		public ISectionPage AddPage()
		{
			return this.AddPage(_pageSize.Width, _pageSize.Height);
		}

		public ISectionPage AddPage(PageSize size)
		{
			if (size == null)
			{
				throw new ArgumentNullException("size");
			}
			return this.AddPage(size.Width, size.Height);
		}

		/// <summary>
		/// The page keeps references to the section's current borders, margins, paddings and
		/// background, any of which may be null; later edits to those same objects show on the
		/// page, but assigning a new object to the section property afterwards does not.
		/// </summary>
		public ISectionPage AddPage(float width, float height)
		{
			if (width < 0)
			{
				throw new ArgumentOutOfRangeException("width", "[0.0, ...]");
			}
			if (height < 0)
			{
				throw new ArgumentOutOfRangeException("height", "[0.0, ...]");
			}
			SectionPage page = new SectionPage(_report);
			page.Width = width;
			page.Height = height;
			page.Borders = _pageBorders;
			page.Margins = _pageMargins;
			page.Paddings = _pagePaddings;
			page.Background = _pageBackground;
			_content.Add(page);
			return page;
		}

		public void AddPageBreak()
		{
			_content.Add(new PageBreak(_report));
		}

		public IQuickImage AddQuickImage(Graphics.Image image)
		{
			if (image == null)
			{
				throw new ArgumentNullException("image");
			}
			QuickImage quickImage = new QuickImage(_report, image);
			_content.Add(quickImage);
			quickImage.InitializeParent(this);
			return quickImage;
		}

		public QuickList.IQuickList AddQuickList()
		{
			QuickList.QuickList list = new QuickList.QuickList(_report);
			_content.Add(list);
			list.InitializeParent(this);
			return list;
		}

		public QuickTable.IQuickTable AddQuickTable()
		{
			QuickTable.QuickTable table = new QuickTable.QuickTable(_report);
			_content.Add(table);
			table.InitializeParent(this);
			return table;
		}

		public QuickText.IQuickText AddQuickText(string text)
		{
			if (text == null)
			{
				throw new ArgumentNullException("text");
			}
			QuickText.QuickText quickText = new QuickText.QuickText(_report, text);
			_content.Add(quickText);
			quickText.InitializeParent(this);
			return quickText;
		}

		public IRotator AddRotator()
		{
			Rotator rotator = new Rotator(_report);
			_content.Add(rotator);
			rotator.InitializeParent(this);
			return rotator;
		}

		public IRule AddRule()
		{
			Rule rule = new Rule(_report);
			_content.Add(rule);
			return rule;
		}

		public Segment.ISegment AddSegment()
		{
			Segment.Segment segment = new Segment.Segment(_report);
			_content.Add(segment);
			segment.InitializeParent(this);
			return segment;
		}

		public ISite AddSite()
		{
			Site site = new Site(_report);
			_content.Add(site);
			site.InitializeParent(this);
			return site;
		}

		/// <summary>
		/// Stationery, headers and footers go to their own lists, not to content; AddPage picks one
		/// of each per page by page index.
		/// </summary>
		public IStationery AddStationery()
		{
			Stationery stationery = new Stationery(_report);
			_stationeries.Add(stationery);
			return stationery;
		}

		public IStretcher AddStretcher()
		{
			Stretcher stretcher = new Stretcher(_report);
			_content.Add(stretcher);
			return stretcher;
		}

		public Table.ITable AddTable()
		{
			Table.Table table = new Table.Table(_report);
			_content.Add(table);
			table.InitializeParent(this);
			return table;
		}

		public Text.IText AddText()
		{
			Text.Text text = new Text.Text(_report);
			_content.Add(text);
			text.InitializeParent(this);
			return text;
		}

		/// <summary>
		/// As with AddIndex, only the first table of contents is placed in content and registered
		/// on the report.
		/// </summary>
		public Documents.Report.TOC.ITOC AddTOC()
		{
			Documents.Report.TOC.TOC toc = new Documents.Report.TOC.TOC(_report);
			if (_report.TOC == null)
			{
				_content.Add(toc);
				_report.TOC = toc;
			}
			return toc;
		}

		public Tree.ITree AddTree()
		{
			Tree.Tree tree = new Tree.Tree(_report);
			_content.Add(tree);
			tree.InitializeParent(this);
			return tree;
		}

		/// <summary>
		/// Lays out every content element in order, tracking page and line numbers so that
		/// LastPageNumber and LastLineNumber hold the final values afterwards. Default pages use
		/// the section's size, borders, margins, paddings and background, while explicit page
		/// elements bring their own.
		/// </summary>
		public void Measure(
			Projection.Projection projection,
			Graphics.IGraphics graphics)
		{
			// create context
			SectionHeaderCollection headers = new SectionHeaderCollection();
			// Copies are needed because AddPage appends repeating entries to the lists it
			// receives; working on copies keeps the section's own lists unchanged, so each pass
			// starts from the configured sequence.
			foreach (SectionHeader header in _headers)
			{
				headers.Add(header);
			}
			SectionFooterCollection footers = new SectionFooterCollection();
			foreach (SectionFooter footer in _footers)
			{
				footers.Add(footer);
			}
			StationeryCollection stationeries = new StationeryCollection();
			foreach (Stationery stationary in _stationeries)
			{
				stationeries.Add(stationary);
			}

			// prepare
			Projection.Composition composition = null;
			bool isPageOpen = false;
			int pageIndex = 0;

			// first page
			bool first = true;
			// If content starts with an explicit page, no default page is opened first, and the
			// counter is lowered by one so that the explicit page's increment lands on
			// FirstPageNumber; for example, FirstPageNumber 1 becomes 0 here and then 1 for that
			// page.
			if (_content.Count > 0)
			{
				Element element = _content[0];
				if (element.Type == ElementType.Page)
				{
					first = false;
				}
			}
			// AddPage stamps each page with LastPageNumber, so the counter is always advanced
			// before AddPage is called.
			_lastPageNumber = _firstPageNumber;
			_lastLineNumber = _firstLineNumber;
			if (first)
			{
				composition = AddPage(
					this,
					projection,
					graphics,
					headers,
					footers,
					stationeries,
					pageIndex,
					_pageSize.Width,
					_pageSize.Height,
					PageBordersResolved,
					PageMarginsResolved,
					_pagePaddings,
					_pageBackground,
					false);
				isPageOpen = true;
				++pageIndex;
			}
			else
			{
				--_lastPageNumber;
			}

			// process
			MeasureMode mode = MeasureMode.Normal;
			bool fresh = true;
			bool flush = false;

			int lineNumber = _firstLineNumber;
			int index = 0;
			int count = _content.Count;
			while (index < count)
			{
				Element element = _content[index];

				// Explicit page element: the open default page, if any, is aligned before it is
				// left, then a page is built from the element's own size, borders, margins,
				// paddings, background and blank flag.
				if (element.Type == ElementType.Page)
				{
					SectionPage page = (SectionPage)element;

					++_lastPageNumber;
					if (isPageOpen)
					{
						Projection.Composition.AlignHorizontal(
							composition,
							PageAlignmentResolved,
							Layout.Vertical);
						Projection.Composition.AlignVertical(
							composition,
							PageAlignmentResolved,
							Layout.Vertical);
					}

					composition = AddPage(
						this,
						projection,
						graphics,
						headers,
						footers,
						stationeries,
						pageIndex,
						page.Width,
						page.Height,
						page.Borders,
						page.Margins,
						page.Paddings,
						page.Background,
						page.Blank);
					// Explicit pages are never marked open and so are never aligned; the element
					// is measured in MasterFlush mode, which places its content on this page.
					isPageOpen = false;
					++pageIndex;

					element.Measure(composition, graphics, MeasureMode.MasterFlush);
					flush = true;
					++index;
				}
				else
				{
					// Any element that follows an explicit page starts on a new default page
					// rather than sharing the explicit one.
					if (flush)
					{
						++_lastPageNumber;
						if (isPageOpen)
						{
							Projection.Composition.AlignHorizontal(
								composition,
								PageAlignmentResolved,
								Layout.Vertical);
							Projection.Composition.AlignVertical(
								composition,
								PageAlignmentResolved,
								Layout.Vertical);
						}

						composition = AddPage(
							this,
							projection,
							graphics,
							headers,
							footers,
							stationeries,
							pageIndex,
							_pageSize.Width,
							_pageSize.Height,
							PageBordersResolved,
							PageMarginsResolved,
							_pagePaddings,
							_pageBackground,
							false);
						isPageOpen = true;
						++pageIndex;

						flush = false;
						fresh = true;
					}

					// Line numbering is applied again on every attempt with the same start,
					// because lineNumber only advances after a text measures Ok, so each retry of
					// a text gets the same First value.
					if (_lineNumbering != null && element.Type == ElementType.Text)
					{
						Text.Text text = (Text.Text)element;
						text.LineNumbering = new Text.TextLineNumbering();
						text.LineNumbering.First = lineNumber;
						text.LineNumbering.OffsetX = _lineNumbering.OffsetX;
						text.LineNumbering.OffsetY = _lineNumbering.OffsetY;
						text.LineNumbering.Style = _lineNumbering.Style;
					}

					MeasureResult result = element.Measure(composition, graphics, mode);
					// A non-Ok result means a page change: only PageBreak advances the index, so
					// any other result measures the same element again on the next page.
					if (result != MeasureResult.Ok)
					{
						if (result == MeasureResult.PageBreak)
						{
							++index;
						}

						mode = MeasureMode.Normal;
						// On a fresh page, where no element has completed yet, a BreakBefore is
						// answered by measuring the same element again on this page in Flush mode
						// instead of opening another page; any other break aligns and closes this
						// page and opens a new default one.
						if (fresh
							&& result == MeasureResult.BreakBefore)
						{
							mode = MeasureMode.Flush;
						}
						else
						{
							++_lastPageNumber;
							if (isPageOpen)
							{
								Projection.Composition.AlignHorizontal(
									composition,
									PageAlignmentResolved,
									Layout.Vertical);
								Projection.Composition.AlignVertical(
									composition,
									PageAlignmentResolved,
									Layout.Vertical);
							}

							composition = AddPage(
								this,
								projection,
								graphics,
								headers,
								footers,
								stationeries,
								pageIndex,
								_pageSize.Width,
								_pageSize.Height,
								PageBordersResolved,
								PageMarginsResolved,
								_pagePaddings,
								_pageBackground,
								false);
							isPageOpen = true;
							++pageIndex;
							fresh = true;
						}
					}
					else
					{
						++index;
						mode = MeasureMode.Normal;
						fresh = false;

						if (_lineNumbering != null && element.Type == ElementType.Text)
						{
							Text.Text text = (Text.Text)element;
							lineNumber = text.LastLineNumber + 1;
						}
					}
				}
			}
			// Aligns the final default page's content; an explicit page left last stays as laid
			// out.
			if (isPageOpen)
			{
				Projection.Composition.AlignHorizontal(
					composition,
					PageAlignmentResolved,
					Layout.Vertical);
				Projection.Composition.AlignVertical(
					composition,
					PageAlignmentResolved,
					Layout.Vertical);
			}

			// finalize
			_lastLineNumber = lineNumber - 1;
		}

		/// <summary>
		/// Resets only the content elements; headers, footers, stationery and decorations are reset
		/// inside AddPage right before each use.
		/// </summary>
		public void Reset()
		{
			foreach (Element element in _content)
			{
				element.Reset();
			}
		}

		#endregion

		/// <summary>
		/// Creates one projection page and returns the composition that ordinary content fills. The
		/// outer composition is the page less its margins; stationery, header and footer are
		/// measured into it unless the page is blank; the inner content composition is cut down by
		/// the header, footer and paddings; finally, every decoration in range gets its own
		/// full-page composition.
		/// </summary>
		private static Projection.Composition AddPage(
			Section section,
			Projection.Projection projection,
			Graphics.IGraphics graphics,
			SectionHeaderCollection headers,
			SectionFooterCollection footers,
			StationeryCollection stationeries,
			int pageIndex, float width, float height,
			Borders borders,
			Margins spacings, Paddings paddings,
			Background background,
			bool blank)
		{
			// rotate page?
			if (section.PageOrientation == PageOrientation.Landscape)
			{
				// Landscape swaps the given dimensions, so 600 by 800 becomes 800 by 600; explicit
				// page sizes are swapped too.
				float swap = width;
				width = height;
				height = swap;
			}
			Projection.ProjectionPage page = projection.AddPage(width, height);
			page.Section = section;
			page.RelativeIndex = pageIndex;
			// Number comes from the section's running counter, which Measure advances before each
			// call; RelativeIndex counts pages from zero within this pass.
			page.Number = section.LastPageNumber;

			// page started
			Projection.Composition composition = page.AddComposition();
			if (spacings != null)
			{
				// Margins reduce the usable size on both axes; for example, width 600 with left 50
				// and right 30 leaves 520.
				width = width - (spacings.Left + spacings.Right);
				height = height - (spacings.Top + spacings.Bottom);

				// With Flip set, the second, fourth and other even-numbered pages (odd pageIndex)
				// are offset by the right margin instead of the left, mirroring the layout; the
				// width shrinks the same either way.
				if (section.Flip
					&& ((pageIndex + 1) % 2) == 0)
				{
					composition.Left = spacings.Right;
				}
				else
				{
					composition.Left = spacings.Left;
				}
				composition.Top = spacings.Top;
			}
			else
			{
				composition.Left = 0;
				composition.Top = 0;
			}
			composition.Width = width;
			composition.Height = height;
			composition.ResetScene();

			// stationery
			Stationery stationery = null;
			// A repeating item appends itself to the list, so it is picked again one list length
			// later: headers A and B that both repeat give A, B, A, B, and so on, while if only A
			// repeats the pages go A, B, A, A. This is why Measure passes copies.
			if (!blank && pageIndex < stationeries.Count)
			{
				stationery = stationeries[pageIndex];
				if (stationery.Repeat)
				{
					stationeries.Add(stationery); // extend
				}

				// Reset before Measure so that one stationery object lays out from the start on
				// every page that uses it.
				stationery.Reset();
				stationery.Measure(composition, graphics, MeasureMode.MasterFlush);
			}

			// header
			SectionHeader header = null;
			if (!blank && pageIndex < headers.Count)
			{
				header = headers[pageIndex];
				if (header.Repeat)
				{
					headers.Add(header); // extend
				}

				// The header is measured into the top of the scene, limited to the header's
				// height.
				composition.Scene.Height = header.Height;

				header.Reset();
				header.Measure(composition, graphics, MeasureMode.MasterFlush);
			}

			// footer
			SectionFooter footer = null;
			if (!blank && pageIndex < footers.Count)
			{
				footer = footers[pageIndex];
				if (footer.Repeat)
				{
					footers.Add(footer); // extend
				}

				// The scene is reset and its top moved down by its height minus the footer height,
				// so the footer fills the bottom band; a 700-high scene with a 50-high footer puts
				// the footer 650 below the scene's top.
				composition.ResetScene();
				composition.Scene.Top += composition.Scene.Height - footer.Height;
				composition.Scene.Height = footer.Height;

				footer.Reset();
				footer.Measure(composition, graphics, MeasureMode.MasterFlush);
			}

			// borders
			composition.Borders = borders;
			composition.Background = background;

			// content
			composition.ResetScene();
			// The content area is a child of the page composition, sized to the margin-reduced
			// area, then pushed below the header, shortened by the footer and inset by the
			// paddings; for example, height 700, header 40, footer 30 and top and bottom padding
			// 10 each move Top down by 50 and leave a height of 610.
			Projection.Composition new_composition = new Projection.Composition();
			new_composition.Parent = composition;
			new_composition.Width = width;
			new_composition.Height = height;
			if (!blank && header != null)
			{
				new_composition.Top += header.Height;
				new_composition.Height -= header.Height;
			}
			if (!blank && footer != null)
			{
				new_composition.Height -= footer.Height;
			}
			if (paddings != null)
			{
				new_composition.Left += paddings.Left;
				new_composition.Top += paddings.Top;
				new_composition.Width -= paddings.Left + paddings.Right;
				new_composition.Height -= paddings.Top + paddings.Bottom;
			}
			new_composition.ResetScene();
			composition.Content.Add(new_composition);

			// decorations
			if (!blank)
			{
				// Decorations get the full page width and height with no margins; rear ones are
				// inserted at the front of the page's composition list, and others are appended
				// after.
				foreach (Decoration decoration in section.Decorations)
				{
					if (decoration.InRange(pageIndex))
					{
						Projection.Composition decoration_composition = new Projection.Composition();
						decoration_composition.Page = page;
						if (decoration.Rear)
						{
							page.Compositions.Insert(0, decoration_composition);
						}
						else
						{
							page.Compositions.Add(decoration_composition);
						}
						decoration_composition.Width = page.Width;
						decoration_composition.Height = page.Height;
						decoration_composition.ResetScene();

						decoration.Reset();
						decoration.Measure(decoration_composition, graphics, MeasureMode.MasterFlush);
					}
				}
			}

			// done
			return new_composition;
		}

		/// <summary>
		/// Visits the section, then its headers, footers, stationery, decorations and content in
		/// that order, and finally calls Exit, so the visitor sees every child between Process and
		/// Exit.
		/// </summary>
		internal void Process(Visitor visitor)
		{
			visitor.Process(this);

			foreach (SectionHeader header in _headers)
			{
				header.Process(visitor);
			}
			foreach (SectionFooter footer in _footers)
			{
				footer.Process(visitor);
			}
			foreach (Stationery stationery in _stationeries)
			{
				stationery.Process(visitor);
			}
			foreach (Decoration decoration in _decorations)
			{
				decoration.Process(visitor);
			}
			foreach (Element element in _content)
			{
				element.Process(visitor);
			}

			visitor.Exit(this);
		}
	}
}
