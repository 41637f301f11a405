/*
 * Lays out a list of text items one after another inside a margin-inset area, with Interval points
 * between consecutive items. Measure is a resumable state machine: _state and _marker persist, so
 * after a ContentBreak the next call continues with the first unfinished item. Runs of items with
 * KeepWithNext are protected by marking the area before the run and rolling it back if the run
 * cannot finish; with KeepSolid set, the whole list is instead moved on with BreakBefore unless it
 * already starts in fresh space. Reset clears every item and the marker so items are measured
 * again from index 0.
 */
using System;

namespace Infragistics.Documents.Report.QuickList
{
   internal class QuickList : Block, IQuickList
   {
      #region Member Variables

      private Graphics.Font _font;
      private Graphics.Brush _brush;
      private bool _numbered;
      /// <summary>
      /// Space added between consecutive items only, never after the last; 5 by default.
      /// </summary>
      private float _interval;
      private QuickListItemCollection _items;
      /// <summary>
      /// When true, Layout tries to keep every remaining item together instead of splitting between
      /// items.
      /// </summary>
      private bool _keepSolid;

      /// <summary>
      /// Index of the first item not yet placed; Layout and Flush resume from it.
      /// </summary>
      private int _marker;

      private object parent;

      #endregion Member Variables

      #region Constructor

      /// <summary>
      /// Defaults: Arial in black, 5 between items, an empty item list, not numbered and not kept
      /// solid.
      /// </summary>
      public QuickList(Report report)
         : base(report)
      {
         _font = Graphics.Fonts.Arial;
         _brush = Graphics.Brushes.Black;
         _interval = 5f;
         _items = new QuickListItemCollection();
      }

      #endregion Constructor

      #region Methods

      public override MeasureResult Measure(Projection.Composition composition, Graphics.IGraphics graphics, MeasureMode mode)
      {
         Projection.Composition area = null;

         // The list font is set on the shared graphics with zero character spacing before any item
         // is measured.
         graphics.Font = _font;
         graphics.CharSpacing = 0f;

         while (true)
         {
            switch (_state)
            {
               case MeasureState.Start:
               {
                  _freshBreak = false;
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
                  // Only the vertical margins must fit here; whether any item fits is decided by
                  // the items in Layout. Strict less-than lets an exact fit through.
                  float offset = _margins == null ? 0f : (_margins.Top + _margins.Bottom);
                  if (composition.ResidualHeight < offset)
                  {
                     _state = MeasureState.FreshBreak;
                     return MeasureResult.BreakBefore;
                  }
                  _state = MeasureState.Create;
                  break;
               }
               case MeasureState.Create:
               {
                  // The area is inset by the margins: scene width 500 with margins 20 and 30 gives
                  // width 450, and the height is the parent's residual minus top and bottom
                  // margins.
                  area = new Projection.Composition();
                  area.Parent = composition;
                  area.Left = composition.Scene.Left;
                  area.Top = composition.Scene.Top + composition.ActiveHeight;
                  if (_margins != null)
                  {
                     area.Left += _margins.Left;
                     area.Top += _margins.Top;
                     area.Width = composition.Scene.Width - _margins.Left - _margins.Right;
                     area.Height = composition.ResidualHeight - _margins.Top - _margins.Bottom;
                  }
                  else
                  {
                     area.Width = composition.Scene.Width;
                     area.Height = composition.ResidualHeight;
                  }
                  area.Margins = _margins;
                  area.ResetScene();

                  if (mode == MeasureMode.Normal)
                     _state = MeasureState.Layout;
                  else
                     _state = MeasureState.Flush;
                  break;
               }
               case MeasureState.Layout:
               {
                  bool broken = false;

                  int marker = _marker;

                  int count = _items.Count;
                  if (_keepSolid == false)
                  {
                     // positionToMark holds the index of the first item of the current
                     // KeepWithNext run, or -1 when none is open.
                     bool freshBreak = _freshBreak;
                     int positionToMark = -1;
                     while (broken == false && marker < count)
                     {
                        QuickListItem item = _items[marker];
                        item.Index = marker;

                        // A run is only marked when the pass is not fresh, since rolling back to
                        // the top of fresh space could not help the run fit; Mark snapshots the
                        // area so Rollback can undo the run.
                        if (freshBreak == false && item.KeepWithNext && positionToMark == -1)
                        {
                           positionToMark = marker;
                           area.Mark();
                        }

                        MeasureResult status = item.Measure(area, graphics, MeasureMode.Normal);
                        if (status != MeasureResult.Ok)
                        {
                           // An item too tall even for fresh space is flushed in and skipped; the
                           // interval and a ContentBreak follow only when more items remain.
                           if (freshBreak && status == MeasureResult.BreakBefore)
                           {
                              item.Measure(area, graphics, MeasureMode.Flush);
                              positionToMark = -1;
                              ++marker;
                              if (marker < count)
                              {
                                 area.ActiveHeight += _interval;
                                 broken = true;
                              }
                           }
                           else
                           {
                              // A BreakBefore on the first item of this pass means nothing was
                              // placed, so the whole list moves on.
                              if (_marker == marker && status == MeasureResult.BreakBefore)
                              {
                                 _state = MeasureState.FreshBreak;
                                 return MeasureResult.BreakBefore;
                              }

                              if (status == MeasureResult.BreakBefore || status == MeasureResult.ContentBreak)
                              {
                                 // Rollback runs when a run is open and either the failing item
                                 // itself keeps with next or it could not start at all. Example:
                                 // items 2 and 3 keep with next and item 4 returns BreakBefore;
                                 // the area is rolled back to before item 2, items 2 to 4 are
                                 // reset, and the marker returns to 2 so they start together after
                                 // the break.
                                 if (positionToMark >= 0 && (item.KeepWithNext || status == MeasureResult.BreakBefore))
                                 {
                                    area.Rollback();

                                    for (int i = positionToMark; i <= marker; ++i)
                                    {
                                       item = _items[i];
                                       item.Reset();
                                    }

                                    marker = positionToMark;
                                    positionToMark = -1;
                                 }
                              }
                              else
                              {
                                 // Any other non-Ok result drops the open run and stops at this
                                 // item.
                                 positionToMark = -1;
                              }

                              broken = true;
                           }
                        }
                        else
                        {
                           // A placed item is followed by the interval unless it is last, and the
                           // pass stops being fresh.
                           ++marker;
                           if (marker < count)
                              area.ActiveHeight += _interval;
                           freshBreak = false;
                        }

                        // An item without KeepWithNext closes the run, so a later item starts a
                        // new one.
                        if (item.KeepWithNext == false)
                           positionToMark = -1;
                     }
                  }
                  else
                  {
                     // KeepSolid path: nothing is marked, since the whole area is simply discarded
                     // when the list must move.
                     while (broken == false && marker < count)
                     {
                        QuickListItem item = _items[marker];
                        item.Index = marker;

                        MeasureResult status = item.Measure(area, graphics, MeasureMode.Normal);
                        if (status != MeasureResult.Ok)
                        {
                           if (status == MeasureResult.BreakBefore || status == MeasureResult.ContentBreak)
                           {
                              // Not in fresh space: every item measured in this pass is reset and
                              // the list asks to start after a break, so none of it is left on
                              // this page.
                              if (_freshBreak == false)
                              {
                                 for (int i = _marker; i <= marker; ++i)
                                 {
                                    item = _items[i];
                                    item.Reset();
                                 }
                                 _state = MeasureState.FreshBreak;
                                 return MeasureResult.BreakBefore;
                              }
                              else
                              {
                                 // Already in fresh space the list cannot move again, so it is
                                 // split here, unless the first item of the pass itself cannot
                                 // start.
                                 if (_marker == marker && status == MeasureResult.BreakBefore)
                                 {
                                    _state = MeasureState.FreshBreak;
                                    return MeasureResult.BreakBefore;
                                 }
                                 broken = true;
                              }
                           }
                        }
                        else
                        {
                           ++marker;
                           if (marker < count)
                              area.ActiveHeight += _interval;
                        }
                     }
                  }

                  // An empty area is dropped. Otherwise it is trimmed to its used height and the
                  // margins are added back: height 400 with residual 150 and margins 10 and 10
                  // grows the parent by 270.
                  bool isEmpty = area.Content.Count == 0;
                  if (isEmpty == false)
                  {
                     composition.Content.Add(area);
                     if (area.ResidualHeight > 0f)
                        area.Height -= area.ResidualHeight;
                     composition.ActiveHeight += area.Height;
                     if (_margins != null)
                        composition.ActiveHeight += (_margins.Top + _margins.Bottom);
                  }

                  _marker = marker;

                  // The next call resumes as a fresh break from _marker.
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

                  int count = _items.Count;
                  // Flush forces every remaining item in with MasterFlush, spacing them by the
                  // interval, and attaches the area even when empty.
                  while (marker < count)
                  {
                     QuickListItem item = _items[marker];
                     item.Index = marker;

                     item.Measure(area, graphics, MeasureMode.MasterFlush);
                     ++marker;
                     if (marker < count)
                        area.ActiveHeight += _interval;
                  }

                  composition.Content.Add(area);
                  if (area.ResidualHeight > 0f)
                     area.Height -= area.ResidualHeight;
                  composition.ActiveHeight += area.Height;
                  if (_margins != null)
                     composition.ActiveHeight += (_margins.Top + _margins.Bottom);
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
      /// Visits the list, then each item in order, then Exit.
      /// </summary>
      public override void Process(Visitor visitor)
      {
         visitor.Process(this);
         foreach (QuickListItem item in _items)
         {
            item.Process(visitor);
         }
         visitor.Exit(this);
      }

      /// <summary>
      /// Items are reset before the marker is cleared, so a new Measure starts from the first item
      /// with clean item state.
      /// </summary>
      public override void Reset()
      {
         foreach (QuickListItem item in this._items)
         {
            item.Reset();
         }
         _marker = 0;
         base.Reset();
      }

      #endregion Methods

      #region Overrides

      public override ElementType Type
      {
         get
         {
            return ElementType.QuickList;
         }
      }

      #endregion Overrides

      #region IQuickList members

      public Graphics.Brush Brush
      {
         get
         {
            return _brush;
         }
         set
         {
            // Null throws ArgumentNullException without a parameter name; the same holds for Font.
            if (value == null)
               throw new ArgumentNullException();

            _brush = value;
         }
      }

      public Graphics.Font Font
      {
         get
         {
            return _font;
         }
         set
         {
            if (value == null)
               throw new ArgumentNullException();

            _font = value;
         }
      }

      public float Interval
      {
         get
         {
            return _interval;
         }
         set
         {
            // Not validated; the value is added to the area's ActiveHeight between items as it
            // stands.
            _interval = value;
         }
      }

      public QuickListItemCollection Items
      {
         get
         {
            // The live collection, not a copy, so items added or removed through it change what
            // Measure walks.
            return _items;
         }
      }

      public bool KeepSolid
      {
         get
         {
            return _keepSolid;
         }
         set
         {
            _keepSolid = value;
         }
      }

      public bool Numbered
      {
         get
         {
            return _numbered;
         }
         set
         {
            _numbered = value;
         }
      }

      public object Parent
      {
         get 
         { 
            return parent; 
         }
      }

      /// <summary>
      /// Each item is created with this list as its owner and appended after the existing ones;
      /// null text throws.
      /// </summary>
      public IQuickListItem AddItem(string text)
      {
         if (text == null)
            throw new ArgumentNullException("text");

         var child = new QuickListItem(_report, this, text);
         _items.Add(child);
         return child;
      }

      /// <summary>
      /// Stores the object later returned by Parent; null is rejected.
      /// </summary>
      public void InitializeParent(object parent)
      {
         if (parent == null)
            throw new ArgumentNullException("parent");

         this.parent = parent;
      }

      #endregion IQuickList members
   }
}
