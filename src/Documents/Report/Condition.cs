/*
 * Groups a list of child report elements behind an on/off switch: while Active is false, Measure
 * returns Ok at once and lays out nothing. The Add methods build each child with the same report,
 * append it to _content in call order and mostly set this condition as its parent; AddCondition
 * also lists the new condition in the given container's Conditions. Measure is a resumable state
 * machine whose _state and _marker survive between calls, so after a ContentBreak or BreakBefore
 * the next call continues with the first unfinished child. Process walks all children, and Reset
 * clears children, Active and the marker.
 */
using System;
using System.Collections.Generic;

namespace Infragistics.Documents.Report
{
   internal class Condition : Element, ICondition
   {
      #region Member Variables

      /// <summary>
      /// The container passed at creation; a condition built by AddCondition is also appended to
      /// that container's Conditions list.
      /// </summary>
      private Container _container;
      /// <summary>
      /// Only exposed through Fit; Measure in this class does not read it.
      /// </summary>
      private bool _fit;
      /// <summary>
      /// Starts false and is cleared by Reset; while false, Measure skips straight to End.
      /// </summary>
      private bool _active;

      /// <summary>
      /// Children in the order they were added; Measure and Process both walk them in that order.
      /// </summary>
      private ElementCollection _content;
      /// <summary>
      /// Index in _content of the first child not yet finished; Layout and Flush resume from it,
      /// and Reset sets it back to 0.
      /// </summary>
      private int _marker;

      #endregion Member Variables

      #region Constructor

      public Condition(Report report, Container container, bool fit)
         : base(report)
      {
         _container = container;
         _fit = fit;
         _content = new ElementCollection();
      }

      #endregion Constructor

      #region Properties

      public bool Active
      {
         get
         {
            return _active;
         }
         set
         {
            _active = value;
         }
      }

      public Container Container
      {
         get
         {
            return _container;
         }
      }

      public bool Fit
      {
         get
         {
            return _fit;
         }
      }

      #endregion Properties

      #region Methods

      #region IBand members

      /// <summary>
      /// Like most builders below: create the child with the shared report, append it so it is
      /// measured after earlier children, then set this condition as its parent before returning
      /// it.
      /// </summary>
      public Band.IBand AddBand()
      {
         var child = new Band.Band(_report);
         _content.Add(child);
         child.InitializeParent(this);
         return child;
      }

      #endregion IBand members

      #region ICanvas members

      public ICanvas AddCanvas()
      {
         Canvas child = new Canvas(_report);
         this._content.Add(child);
         child.InitializeParent(this);
         return child;
      }

      #endregion ICanvas members

      #region IChain members

      public IChain AddChain()
      {
         Chain child = new Chain(this._report);
         this._content.Add(child);
         child.InitializeParent(this);
         return child;
      }

      #endregion IChain members

      #region ICondition members

      /// <summary>
      /// The cast means any IContainer that is not a Container throws InvalidCastException. The new
      /// condition goes both into the container's Conditions and into this condition's own content,
      /// so it is measured here in order.
      /// </summary>
      public ICondition AddCondition(IContainer container, bool fit)
      {
         if (container == null)
            throw new ArgumentNullException("container");

         var castedContainer = (Container)container;
         var child = new Condition(_report, castedContainer, fit);
         castedContainer.Conditions.Add(child);
         _content.Add(child);

         return child;
      }

      #endregion ICondition members

      #region IContainer members

      public IContainer AddContainer(string name)
      {
         if (name == null)
            throw new ArgumentNullException("name");

         var child = new Container(_report, name);
         _content.Add(child);
         child.InitializeParent(this);
         return child;
      }

      #endregion IContainer members

      #region IFlow members

      public Flow.IFlow AddFlow()
      {
         var child = new Flow.Flow(_report);
         _content.Add(child);
         child.InitializeParent(this);
         return child;
      }

      #endregion IFlow members

      #region IGap members

      /// <summary>
      /// The gap is appended without an InitializeParent call, as are rules, stretchers, metafiles
      /// and page breaks below.
      /// </summary>
      public IGap AddGap()
      {
         Gap child = new Gap(_report);
         this._content.Add(child);
         return child;
      }

      #endregion IGap members

      #region IGrid members

      public Grid.IGrid AddGrid()
      {
         var child = new Grid.Grid(_report);
         _content.Add(child);
         child.InitializeParent(this);
         return child;
      }

      #endregion IGrid members

      #region IGroup members

      public IGroup AddGroup()
      {
         Group child = new Group(this._report);
         this._content.Add(child);
         child.InitializeParent(this);
         return child;
      }

      #endregion IGroup members

      #region IImage members

      public IImage AddImage(Graphics.Image image)
      {
         if (image == null)
            throw new ArgumentNullException("image");

         Image child = new Image(this._report, image);
         this._content.Add(child);
         child.InitializeParent(this);
         return child;
      }

      #endregion IImage members

      #region IIndex members

      /// <summary>
      /// A new Index is always created, but only the first one per report is appended and stored in
      /// Report.Index; later calls return an object that is neither laid out nor stored.
      /// </summary>
      public Index.IIndex AddIndex()
      {
         var child = new Index.Index(_report);
         if (_report.Index == null)
         {
            _content.Add(child);
            _report.Index = child;
         }
         return child;
      }

      #endregion IIndex members

      #region IList members

      public List.IList AddList()
      {
         var child = new List.List(_report);
         this._content.Add(child);
         child.InitializeParent(this);
         return child;
      }

      #endregion IList members

      #region IMetafile members

      public IMetafile AddMetafile(Graphics.Metafile metafile)
      {
         if (metafile == null)
            throw new ArgumentNullException("metafile");

         Metafile child = new Metafile(_report, metafile);
         _content.Add(child);

         return child;
      }

      #endregion IMetafile members

      #region IQuickImage members

      public IQuickImage AddQuickImage(Graphics.Image image)
      {
         if (image == null)
            throw new ArgumentNullException("image");

         QuickImage child = new QuickImage(this._report, image);
         this._content.Add(child);
         child.InitializeParent(this);
         return child;
      }

      #endregion IQuickImage members

      #region IQuickList members

      public QuickList.IQuickList AddQuickList()
      {
         var child = new QuickList.QuickList(_report);
         this._content.Add(child);
         child.InitializeParent(this);
         return child;
      }

      #endregion IQuickList members

      #region IQuickTable members

      public QuickTable.IQuickTable AddQuickTable()
      {
         var child = new QuickTable.QuickTable(_report);
         this._content.Add(child);
         child.InitializeParent(this);
         return child;
      }

      #endregion IQuickTable members

      #region IQuickText members

      public QuickText.IQuickText AddQuickText(string text)
      {
         if (text == null)
            throw new ArgumentNullException("text");

         var child = new QuickText.QuickText(_report, text);
         _content.Add(child);
         child.InitializeParent(this);
         return child;
      }

      #endregion IQuickText members

      #region IPageBreak members

      public void AddPageBreak()
      {
         _content.Add(new PageBreak(_report));
      }

      #endregion IPageBreak members

      #region IRotator members

      public IRotator AddRotator()
      {
         Rotator child = new Rotator(this._report);
         this._content.Add(child);
         child.InitializeParent(this);
         return child;
      }

      #endregion IRotator members

      #region IRule members

      public IRule AddRule()
      {
         Rule child = new Rule(this._report);
         this._content.Add(child);
         return child;
      }

      #endregion IRule members

      #region ISite members

      public ISite AddSite()
      {
         Site child = new Site(this._report);
         this._content.Add(child);
         child.InitializeParent(this);
         return child;
      }

      #endregion ISite members

      #region IStretcher members

      public IStretcher AddStretcher()
      {
         Stretcher child = new Stretcher(this._report);
         this._content.Add(child);
         return child;
      }

      #endregion IStretcher members

      #region ITable members

      public Table.ITable AddTable()
      {
         var child = new Table.Table(_report);
         this._content.Add(child);
         child.InitializeParent(this);
         return child;
      }

      #endregion ITable members

      #region IText members

      public Text.IText AddText()
      {
         var child = new Text.Text(_report);
         _content.Add(child);
         child.InitializeParent(this);
         return child;
      }

      #endregion IText members

      #region ITOC members

      /// <summary>
      /// Same rule as AddIndex: only the first table of contents per report is laid out and stored
      /// in Report.TOC.
      /// </summary>
      public TOC.ITOC AddTOC()
      {
         var child = new TOC.TOC(this._report);
         if (this._report.TOC == null)
         {
            this._content.Add(child);
            this._report.TOC = child;
         }
         return child;
      }

      #endregion ITOC members

      #region ITree members

      public Tree.ITree AddTree()
      {
         var child = new Tree.Tree(_report);
         this._content.Add(child);
         child.InitializeParent(this);
         return child;
      }

      #endregion ITree members

      /// <summary>
      /// Each call advances _state until a result is returned: Start and FreshBreak pick the path
      /// from mode, CheckOffset may defer the whole condition, Create builds a holding area, Layout
      /// or Flush fills it, and End returns Ok. Since the state is kept on the element, a call
      /// after ContentBreak resumes from FreshBreak with the remaining children.
      /// </summary>
      public override MeasureResult Measure(Projection.Composition composition, Graphics.IGraphics graphics, MeasureMode mode)
      {
         Projection.Composition area = null;

         // An inactive condition jumps to End and returns Ok without adding anything to the
         // composition or touching its children.
         if (_active == false)
         {
            _state = MeasureState.End;
         }

         while (true)
         {
            switch (_state)
            {
               case MeasureState.Start:
               {
                  _freshBreak = false;
                  // Normal checks space first; Flush only creates an area when height remains;
                  // MasterFlush always creates one.
                  switch (mode)
                  {
                  case MeasureMode.Normal:
                     {
                        _state = MeasureState.CheckOffset;
                        break;
                     }
                  case MeasureMode.Flush:
                     {
                        if (composition.ResidualHeight > 0f)
                           _state = MeasureState.Create;
                        else
                           _state = MeasureState.End;
                        break;
                     }
                  case MeasureMode.MasterFlush:
                     {
                        _state = MeasureState.Create;
                        break;
                     }
                  }
                  break;
               }
               case MeasureState.FreshBreak:
               {
                  // FreshBreak is entered after this condition itself returned a break, so the
                  // pass knows it starts in fresh space; Layout then forces its first child in
                  // rather than deferring it again.
                  _freshBreak = true;
                  switch (mode)
                  {
                  case MeasureMode.Normal:
                     {
                        _state = MeasureState.CheckOffset;
                        break;
                     }
                  case MeasureMode.Flush:
                     {
                        if (composition.ResidualHeight > 0f)
                           _state = MeasureState.Create;
                        else
                           _state = MeasureState.End;
                        break;
                     }
                  case MeasureMode.MasterFlush:
                     {
                        _state = MeasureState.Create;
                        break;
                     }
                  }
                  break;
               }
               case MeasureState.CheckOffset:
               {
                  // Only negative remaining height defers the condition; zero still goes on to
                  // Create, where the children report their own breaks.
                  if (composition.ResidualHeight < 0f)
                  {
                     _state = MeasureState.FreshBreak;
                     return MeasureResult.BreakBefore;
                  }
                  _state = MeasureState.Create;
                  break;
               }
               case MeasureState.Create:
               {
                  // The fake area spans the parent's scene width and starts below what the parent
                  // has already used; e.g. Scene.Top 50 and ActiveHeight 120 give Top 170, with
                  // height equal to the parent's residual height.
                  area = new Projection.Composition();
                  area.Fake = true;
                  area.Parent = composition;
                  area.Left = composition.Scene.Left;
                  area.Top = composition.Scene.Top + composition.ActiveHeight;
                  area.Width = composition.Scene.Width;
                  area.Height = composition.ResidualHeight;
                  area.ResetScene();

                  // Flush and MasterFlush skip Layout and push every remaining child through the
                  // Flush state.
                  if (mode == MeasureMode.Normal)
                     _state = MeasureState.Layout;
                  else
                     _state = MeasureState.Flush;
                  break;
               }
               case MeasureState.Layout:
               {
                  bool broken = false;

                  // Local copies let the loop compare its position with _marker to tell whether
                  // the failing child is the first of this pass; _marker is only written after the
                  // loop.
                  bool freshBreak = _freshBreak;
                  int marker = _marker;

                  int count = _content.Count;
                  while (broken == false && marker < count)
                  {
                     Element element = _content[marker];

                     MeasureResult status = element.Measure(area, graphics, MeasureMode.Normal);
                     if (status != MeasureResult.Ok)
                     {
                        // A child that does not fit even in fresh space is flushed into the area
                        // anyway and skipped, so it cannot cause an endless chain of breaks; a
                        // ContentBreak follows only if more children remain.
                        if (freshBreak && status == MeasureResult.BreakBefore)
                        {
                           element.Measure(area, graphics, MeasureMode.Flush);
                           ++marker;

                           // Fake content break only if there is something below.
                           if (marker < count)
                              broken = true;
                        }
                        else
                        {
                           // If the very first child of this pass asks to break before, nothing
                           // has been placed, so the whole condition is deferred with BreakBefore.
                           if (_marker == marker && status == MeasureResult.BreakBefore)
                           {
                              _state = MeasureState.FreshBreak;
                              return MeasureResult.BreakBefore;
                           }

                           // A page break child is passed over so the next call does not hit it
                           // again; any other failure keeps the marker on that child so it resumes
                           // there.
                           if (status == MeasureResult.PageBreak)
                              ++marker;

                           broken = true;
                        }
                     }
                     else
                     {
                        ++marker;
                        // Once one child is placed the pass is no longer fresh, so a later
                        // BreakBefore stops the pass instead of forcing placement.
                        freshBreak = false;
                     }
                  }

                  bool isEmpty = area.Content.Count == 0;
                  // An empty area is dropped. Otherwise it is trimmed to the height actually used,
                  // e.g. Height 300 with ResidualHeight 120 becomes 180, and that is added to the
                  // parent's ActiveHeight.
                  if (isEmpty == false)
                  {
                     composition.Content.Add(area);
                     if (area.ResidualHeight > 0f)
                        area.Height -= area.ResidualHeight;
                     composition.ActiveHeight += area.Height;
                  }

                  _marker = marker;

                  // ContentBreak tells the caller part of the content was placed; the state is set
                  // so the next call resumes as a fresh break.
                  if (broken)
                  {
                     _state = MeasureState.FreshBreak;
                     return MeasureResult.ContentBreak;
                  }

                  _state = MeasureState.End;
                  break;
               }
               case MeasureState.Flush:
               {
                  int marker = _marker;

                  int count = _content.Count;
                  // Every remaining child is measured in MasterFlush regardless of space, and the
                  // area is attached even when empty, unlike in Layout.
                  for (; marker < count; ++marker)
                  {
                     Element element = _content[marker];
                     element.Measure(area, graphics, MeasureMode.MasterFlush);
                  }

                  composition.Content.Add(area);
                  if (area.ResidualHeight > 0f)
                     area.Height -= area.ResidualHeight;
                  composition.ActiveHeight += area.Height;
                  _marker = marker;
                  _state = MeasureState.End;
                  break;
               }
               case MeasureState.End:
               {
                  return MeasureResult.Ok;
               }
            }
         }
      }

      /// <summary>
      /// The visitor sees the condition, then each child in added order, then Exit; this runs
      /// whether or not the condition is active.
      /// </summary>
      public override void Process(Visitor visitor)
      {
         visitor.Process(this);
         foreach (Element child in _content)
         {
            child.Process(visitor);
         }
         visitor.Exit(this);
      }

      public override void Reset()
      {
         // Children are reset before this condition's own state, and Active is cleared so it must
         // be set again before the next Measure lays anything out.
         foreach (Element element in _content)
         {
            element.Reset();
         }
         _active = false;
         _marker = 0;
         base.Reset();
      }

      #endregion Methods

      #region Overrides

      public override ElementType Type
      {
         get
         {
            return ElementType.Condition;
         }
      }

      #endregion Overrides
   }
}
