/*
 * Lays out a plain string as wrapped, aligned lines inside a report's flow. The string is first
 * cut into word, space and line-break units measured with the current graphics font. Measure then
 * drives a small state machine that builds a QuickTextComposition over the space left in the
 * parent composition, fills it line by line through ComposeBody, positions the lines through
 * Align, and records how far it got as a unit index. When the text does not fit, Measure returns a
 * break result and resumes from that index on the next call. The unit list and the index are
 * therefore state shared between successive calls, until the End state or Reset clears the list.
 */
#region Using Directives
using System;

using Infragistics.Documents.Report.Projection;
using Infragistics.Documents.Report.Projection.QuickText;

using PColor = Infragistics.Documents.Graphics.Color;
using PBrush = Infragistics.Documents.Graphics.Brush;
using PFont = Infragistics.Documents.Graphics.Font;
using PFonts = Infragistics.Documents.Graphics.Fonts;
using PBrushes = Infragistics.Documents.Graphics.Brushes;
#endregion // Using Directives
namespace Infragistics.Documents.Report.QuickText
{
    /// <summary>
    /// Text block holding one string and its formatting. It takes part in the report's measuring
    /// and visiting passes through its overrides of Measure, Process, Reset and Type.
    /// </summary>
    internal class QuickText
        : Block, IQuickText
    {
        #region Member Variables

        /// <summary>
        /// Raw text, set once in the constructor and read-only afterwards; ComposeUnits turns it
        /// into units at the start of each measuring cycle.
        /// </summary>
        private string _content;
        /// <summary>
        /// Font used both to measure characters and to render the composition. It is assigned to
        /// the graphics before any width is read, and defaults to Arial.
        /// </summary>
        private PFont _font;
        /// <summary>
        /// Brush passed to every composition this block creates; defaults to black.
        /// </summary>
        private PBrush _brush;
        /// <summary>
        /// Horizontal and vertical alignment applied by Align; the setter keeps it non-null.
        /// </summary>
        private TextAlignment _alignment;
        /// <summary>
        /// Extra width added to the first line of the text, both when fitting units and when
        /// positioning lines.
        /// </summary>
        private float _indent;
        /// <summary>
        /// Vertical gap added between lines; vertical Justify replaces it with a computed gap.
        /// </summary>
        private float _interval;
        /// <summary>
        /// When true, Measure refuses to split the text across areas unless the text already stands
        /// at the top of a fresh area.
        /// </summary>
        private bool _keepSolid;
        /// <summary>
        /// Units of the current measuring cycle, null outside it. ComposeBody edits this list in
        /// place when it splits a word, so _marker indexes the list as edited.
        /// </summary>
        private UnitCollection _units;
        /// <summary>
        /// Index of the first unit not yet placed in any composition. It advances only after a
        /// composition has been added, and only Reset sets it back to zero.
        /// </summary>
        private int _marker;
        /// <summary>
        /// Owner object, null until InitializeParent sets it.
        /// </summary>
        private object parent;

        #endregion Member Variables

        #region Constructor

        /// <summary>
        /// Stores the text unmeasured. Font, brush and alignment get defaults so Measure never sees
        /// null values, while indent, interval and KeepSolid start at their zero values.
        /// </summary>
        public QuickText(Report report, string content)
            : base(report)
        {
            _font = PFonts.Arial;
            _brush = PBrushes.Black;
            _content = content;

            _alignment = new TextAlignment();
        }

        #endregion Constructor

        #region Properties

        #region Alignment

        /// <summary>
        /// Rejecting null here keeps Align free of null checks when it reads the horizontal and
        /// vertical parts.
        /// </summary>
        public TextAlignment Alignment
        {
            get { return _alignment; }
            set
            {
                if (value == null)
                    throw new ArgumentNullException();
                _alignment = value;
            }
        }

        #endregion Alignment

        #region Brush

        /// <summary>
        /// Null is rejected so each composition created in Measure gets a usable brush.
        /// </summary>
        public PBrush Brush
        {
            get { return _brush; }
            set
            {
                if (value == null)
                    throw new ArgumentNullException();
                _brush = value;
            }
        }

        #endregion Brush

        #region Content

        /// <summary>
        /// Read-only; the text can only be given through the constructor.
        /// </summary>
        public string Content
        {
            get { return _content; }
        }

        #endregion Content

        #region Font

        /// <summary>
        /// Null is rejected because Measure assigns this font to the graphics before measuring any
        /// character.
        /// </summary>
        public PFont Font
        {
            get { return _font; }
            set
            {
                if (value == null)
                    throw new ArgumentNullException();
                _font = value;
            }
        }

        #endregion Font

        #region Indent

        /// <summary>
        /// No range check; the value is added as is to the first line's used width in ComposeBody
        /// and to its offset in Align.
        /// </summary>
        public float Indent
        {
            get { return _indent; }
            set { _indent = value; }
        }

        #endregion Indent

        #region Interval

        /// <summary>
        /// No range check. ComposeBody adds it after lines, and Align copies it to the composition
        /// unless vertical Justify overrides it.
        /// </summary>
        public float Interval
        {
            get { return _interval; }
            set { _interval = value; }
        }

        #endregion Interval

        #region KeepSolid

        public bool KeepSolid
        {
            get { return _keepSolid; }
            set { _keepSolid = value; }
        }

        #endregion KeepSolid

        #region Parent

        /// <summary>
        /// Returns null until InitializeParent has run.
        /// </summary>
        public object Parent
        {
            get { return parent; }
        }

        #endregion Parent

        #endregion Properties

        #region Methods

        #region InitializeParent

        /// <summary>
        /// Throws ArgumentNullException for null; a later call replaces the earlier owner.
        /// </summary>
        public void InitializeParent(object parent)
        {
            if (parent == null)
                throw new ArgumentNullException("parent");

            this.parent = parent;
        }

        #endregion InitializeParent

        #region Measure

        /// <summary>
        /// Runs the state machine held in _state until a state returns. In Normal mode it checks
        /// the space left and may return BreakBefore (nothing placed, retry in a new area) or
        /// ContentBreak (part placed, rest follows). Flush places the remaining text without a
        /// height check only when the parent has height left, while MasterFlush always does. A
        /// break return leaves _state at FreshBreak so the next call knows it starts on a fresh
        /// area.
        /// </summary>
        public override MeasureResult Measure(Composition composition, Graphics.IGraphics graphics, MeasureMode mode)
        {
            QuickTextComposition result = null;
            // The font and zero character spacing must be set before ComposeUnits and ComposeBody
            // read character widths and font metrics.
            graphics.Font = _font;
            graphics.CharSpacing = 0;

            while (true)
            {
                switch (_state)
                {
                    // Start begins a cycle in which no break has happened yet.
                    case MeasureState.Start:
                        _freshBreak = false;

                        switch (mode)
                        {
                            case MeasureMode.Normal:
                                _state = MeasureState.CheckOffset;
                                break;
                            case MeasureMode.Flush:
                                // A flush with no room left goes straight to End, which discards
                                // the units and reports Ok without placing anything.
                                if (composition.ResidualHeight > 0)
                                    _state = MeasureState.Create;
                                else _state = MeasureState.End;
                                break;
                            case MeasureMode.MasterFlush:
                                _state = MeasureState.Create;
                                break;
                        }
                        if (_state == MeasureState.End)
                            continue;
                        // Units are built once per cycle; after a break the same list, with any
                        // split words, is reused.
                        if (_units == null)
                            _units = ComposeUnits(_content, graphics);
                        continue;

                    // Entered after this method returned a break. _freshBreak tells Layout that
                    // the text now starts at the top of a new area, so a further failure cannot be
                    // solved by breaking again.
                    case MeasureState.FreshBreak:
                        _freshBreak = true;

                        switch (mode)
                        {
                            case MeasureMode.Normal:
                                _state = MeasureState.CheckOffset;
                                continue;
                            case MeasureMode.Flush:
                                if (composition.ResidualHeight > 0)
                                    _state = MeasureState.Create;
                                else _state = MeasureState.End;
                                continue;
                            case MeasureMode.MasterFlush:
                                _state = MeasureState.Create;
                                continue;
                        }
                        break;

                    // Example: margins of top 5 and bottom 5 need 10 units of height; with
                    // ResidualHeight 8 the block asks for a break before itself without composing
                    // anything.
                    case MeasureState.CheckOffset:
                        float margins = (_margins == null ? 0 : _margins.Top + _margins.Bottom);
                        if (composition.ResidualHeight < margins)
                        {
                            _state = MeasureState.FreshBreak;
                            return MeasureResult.BreakBefore;
                        }
                        _state = MeasureState.Create;
                        continue;

                    // The composition fills the width of the parent scene and all of its remaining
                    // height, each shrunk by the margins; its height is trimmed after layout.
                    case MeasureState.Create:
                        result = new QuickTextComposition(_font, _brush);
                        result.Fake = true;
                        result.Parent = composition;

                        if (_margins != null)
                        {
                            result.Left = composition.Scene.Left + _margins.Left;
                            result.Top = composition.Scene.Top + composition.ActiveHeight + _margins.Top;
                            result.Width = composition.Scene.Width - _margins.Left - _margins.Right;
                            result.Height = composition.ResidualHeight - _margins.Top - _margins.Bottom;
                        }
                        else
                        {
                            result.Left = composition.Scene.Left;
                            result.Top = composition.Scene.Top + composition.ActiveHeight;
                            result.Width = composition.Scene.Width;
                            result.Height = composition.ResidualHeight;
                        }
                        result.Margins = _margins;
                        result.ResetScene();

                        // Normal mode lays out with height checks; the flush modes go to a state
                        // that places everything.
                        if (mode == MeasureMode.Normal)
                            _state = MeasureState.Layout;
                        else _state = MeasureState.Flush;

                        continue;

                    // ComposeBody works on a copy of _marker, so a rejected attempt leaves the
                    // committed position untouched.
                    case MeasureState.Layout:
                        bool second = false;
                        int marker = _marker;
                        // With KeepSolid, a ContentBreak in an area that is not fresh becomes
                        // BreakBefore, so the whole remainder moves to the next area. In a fresh
                        // area the partial result is kept, because moving again would not help.
                        if (_keepSolid)
                        {
                            MeasureResult result1 = ComposeBody(result, graphics, _units, _indent, _interval, ref marker, false);
                            // BreakBefore in a fresh area means not even one line fits there. The
                            // lines are cleared and the body is composed again with flush set,
                            // which forces the text in.
                            if (_freshBreak && result1 == MeasureResult.BreakBefore)
                            {
                                result.Lines.Clear();
                                ComposeBody(result, graphics, _units, _indent, _interval, ref marker, true);
                            }
                            else if (result1 == MeasureResult.BreakBefore)
                            {
                                _state = MeasureState.FreshBreak;
                                return MeasureResult.BreakBefore;
                            }
                            if (result1 == MeasureResult.ContentBreak)
                            {
                                if (_freshBreak == false)
                                {
                                    _state = MeasureState.FreshBreak;
                                    return MeasureResult.BreakBefore;
                                }
                                second = true;
                            }
                        }
                        else
                        {
                            // Without KeepSolid any partial fit is kept and the rest continues in
                            // the next area.
                            MeasureResult result2 = ComposeBody(result, graphics, _units, _indent, _interval, ref marker, false);
                            if (result2 != MeasureResult.Ok)
                            {
                                if (_freshBreak && result2 == MeasureResult.BreakBefore)
                                {
                                    result.Lines.Clear();
                                    ComposeBody(result, graphics, _units, _indent, _interval, ref marker, true);
                                }
                                else if (result2 == MeasureResult.BreakBefore)
                                {
                                    _state = MeasureState.FreshBreak;
                                    return MeasureResult.BreakBefore;
                                }
                                else second = true;
                            }
                        }
                        composition.Content.Add(result);

                        // Shrinking the height by the unused space makes the parent advance only
                        // by the height the lines take.
                        if (result.ResidualHeight > 0)
                            result.Height = result.Height - result.ResidualHeight;

                        result.ResetScene();

                        // first and last tell Align whether this composition holds the start of
                        // the text, which gets the indent, and its end, whose last line stays
                        // unjustified.
                        bool first = (_marker == 0);
                        bool last = (marker == _units.Count);
                        Align(result, _indent, _interval,
                            _alignment.Horizontal, _alignment.Vertical, first, last);

                        // The parent's used height grows by this composition plus its margins,
                        // which moves the next block down.
                        composition.ActiveHeight = composition.ActiveHeight + result.Height;

                        if (_margins != null)
                            composition.ActiveHeight = composition.ActiveHeight + (_margins.Top + _margins.Bottom);

                        if (_report.FileBuffer != null)
                            result.Attach(_report.FileBuffer);

                        // The position is committed only after the composition is in the parent,
                        // so an early return above loses no units.
                        _marker = marker;
                        // With text left over, return ContentBreak; the next call resumes from
                        // _marker through FreshBreak.
                        if (second)
                        {
                            _state = MeasureState.FreshBreak;
                            return MeasureResult.ContentBreak;
                        }
                        _state = MeasureState.End;
                        continue;

                    // Flush state: composes all remaining units without a height check, then adds,
                    // aligns and commits them as Layout does.
                    case MeasureState.Flush:
                        int marker1 = _marker;
                        ComposeBody(result, graphics, _units, _indent, _interval, ref marker1, true);
                        composition.Content.Add(result);
                        
                        if (result.ResidualHeight > 0)
                            result.Height = result.Height - result.ResidualHeight;

                        result.ResetScene();

                        bool first1 = (_marker == 0);
                        bool last1 = (marker1 == _units.Count);
                        Align(result, _indent, _interval,
                            _alignment.Horizontal, _alignment.Vertical, first1, last1);

                        composition.ActiveHeight = composition.ActiveHeight + result.Height;

                        if (_margins != null)
                            composition.ActiveHeight = composition.ActiveHeight + (_margins.Top + _margins.Bottom);

                        _marker = marker1;

                        if (_report.FileBuffer != null)
                            result.Attach(_report.FileBuffer);

                        _state = MeasureState.End;
                        continue;

                    // Dropping the units ends the cycle; _marker keeps its value until Reset.
                    case MeasureState.End:
                        _units = null;

                        return MeasureResult.Ok;
                }
            }
        }

        #endregion Measure

        #region Process

        /// <summary>
        /// The block has no children, so the visitor is entered and left immediately.
        /// </summary>
        public override void Process(Visitor visitor)
        {
            visitor.Process(this);
            visitor.Exit(this);
        }

        #endregion Process

        #region Reset

        /// <summary>
        /// Clears the cycle state so the next Measure rebuilds the units and starts again from the
        /// first one; base.Reset is called afterwards.
        /// </summary>
        public override void Reset()
        {
            _units = null;
            _marker = 0;
            base.Reset();
        }

        #endregion Reset

        #region Type

        public override ElementType Type
        {
            get { return ElementType.QuickText; }
        }

        #endregion Type

        #region Align

        /// <summary>
        /// Positions already composed lines horizontally through each line's Indent and the units'
        /// ExtraWidth, then sets the composition's line gap and vertical offset. first adds the
        /// indent to the first line only, and last keeps the final line of the whole text from
        /// being stretched.
        /// </summary>
        public static void Align(
            QuickTextComposition body,
            float indent, float interval,
            Alignment h, Alignment v,
            bool first, bool last)
        {
            // ExtraWidth from an earlier call is cleared first so that aligning again does not add
            // stretch on top of old stretch.
            foreach (Line line in body.Lines)
            {
                foreach (Unit unit in line.Units)
                {
                    unit.ExtraWidth = 0;
                }
            }
            float width = body.Scene.Width;
            switch (h)
            {
                case Infragistics.Documents.Report.Alignment.Left:
                    foreach (Line line in body.Lines)
                    {
                        line.Indent = 0;
                        if (first)
                        {
                            line.Indent += indent;
                            first = false;
                        }
                    }
                    break;

                case Infragistics.Documents.Report.Alignment.Center:
                    foreach (Line line in body.Lines)
                    {
                        // Example: a scene width of 200 and an active width of 120 give an indent
                        // of 40, leaving 40 free on each side.
                        line.Indent = (width - line.ActiveWidth) / 2;
                        if (first)
                        {
                            line.Indent += indent;
                            first = false;
                        }
                    }
                    break;

                case Infragistics.Documents.Report.Alignment.Right:
                    foreach (Line line in body.Lines)
                    {
                        // Pushes the line so that its used width ends at the right edge.
                        line.Indent = width - line.ActiveWidth;
                        if (first)
                        {
                            line.Indent += indent;
                            first = false;
                        }
                    }
                    break;

                // Lines ending in a line break (Wrapped) and the last line of the text keep
                // natural spacing; other lines get the free width spread over their active units.
                case Infragistics.Documents.Report.Alignment.Justify:
                    // segment counts down so that it reaches zero on the last line of this
                    // composition.
                    int segment = body.Lines.Count;
                    foreach (Line line in body.Lines)
                    {
                        segment--;
                        if (line.Wrapped == false)
                        {
                            if (last == false || segment != 0)
                            {
                                UnitCollection units = line.Units;
                                int count = line.ActiveCount - 1;
                                if (count > 0)
                                {
                                    // Example: width 200, active width 170 and ActiveCount 4 give
                                    // count 3, so each of the first three units gets 10 extra.
                                    // Trailing units past ActiveCount get none.
                                    float space = (width - line.ActiveWidth) / count;
                                    for (int i = 0; i < count; i++)
                                    {
                                        Unit unit = units[i];
                                        unit.ExtraWidth = space;
                                    }
                                }
                            }
                        }
                        line.Indent = 0;
                        if (first)
                        {
                            line.Indent += indent;
                            first = false;
                        }
                    }
                    break;
            }

            body.Interval = interval;
            switch (v)
            {
                // Vertical Justify spreads the lines over the full scene height. Example: height
                // 100, line height 20 and 3 lines give a gap of (100 − 60) / 2 = 20. With one line
                // the given interval stays.
                case Infragistics.Documents.Report.Alignment.Justify:
                    int count = body.Lines.Count;
                    if (count > 1)
                    { body.Interval = (body.Scene.Height - body.LineHeight * count) / (count - 1); }
                    break;
                case Infragistics.Documents.Report.Alignment.Top:
                    break;
                // Middle and Bottom shift the lines down by half or all of the composition's
                // residual height.
                case Infragistics.Documents.Report.Alignment.Middle:
                    body.OffsetY = body.ResidualHeight / 2;
                    break;
                case Infragistics.Documents.Report.Alignment.Bottom:
                    body.OffsetY = body.ResidualHeight;
                    break;
            }
        }

        #endregion Align

        #region ComposeBody

        /// <summary>
        /// Fits units from marker onward into lines no wider than the scene, adding the lines to
        /// body and their height to its ActiveHeight. Returns BreakBefore if not even the first
        /// line fits in the residual height, ContentBreak if some lines fit, and Ok once all units
        /// are placed; flush set skips the height check. marker advances as lines are committed and
        /// is set to units.Count on success.
        /// </summary>
        public static MeasureResult ComposeBody(
            QuickTextComposition body,
            Graphics.IGraphics graphics,
            UnitCollection units,
            float indent, float interval,
            ref int marker, bool flush)
        {
            float maxWidth = body.Scene.Width;

            Line line = new Line();

            float lineWidth = 0;
            // Every line gets the font's height, which is also stored on the body for Align.
            float lineHeight = graphics.FontMetrics.Height;
            body.LineHeight = lineHeight;

            int activeUnit = 0;
            int activeWord = 0;
            bool first = true;

            // Only the very start of the text carries the indent, counted as used width of the
            // first line.
            if (marker == 0)
                lineWidth += indent;
            line.ActiveWidth = lineWidth;

            for (int i = marker, count = units.Count; i < count; i++)
            {
                Unit unit = units[i];
                lineWidth += unit.Width;

                if (unit.Type == UnitType.Word)
                {
                    // Only an overflowing word ends the current line; spaces never do, so trailing
                    // spaces may run past the width.
                    if (lineWidth > maxWidth)
                    {
                        lineWidth -= unit.Width;

                        bool split = false;
                        // A word is split when it is the first unit of the line or is wider than a
                        // whole line; otherwise it moves whole to the next line.
                        if (activeUnit == 0 || unit.Width > maxWidth)
                        {
                            Word word1 = (Word)unit;
                            Word word = new Word();
                            Word word2 = new Word();

                            // On an empty line SplitWord forces at least one character onto it, so
                            // the loop always makes progress.
                            SplitWord(graphics, word1, word, word2, maxWidth - lineWidth, activeUnit == 0);

                            if (word.Width > 0)
                            {
                                line.Units.Add(word);
                                lineWidth += word.Width;
                                line.ActiveWidth = lineWidth;
                                activeWord = activeUnit;
                            }
                            // The list is edited in place: the head replaces the word and any tail
                            // follows it, and count grows so that the loop reaches the tail.
                            units.RemoveAt(i);
                            units.Insert(i, word);
                            if (word2.Width > 0)
                            {
                                units.Insert(i + 1, word2);
                                count++;
                            }

                            split = true;
                        }
                        // ActiveCount stops at the last word that fits, which leaves trailing
                        // spaces out of justification.
                        line.ActiveCount = activeWord + 1;

                        // Before the full line is committed its height is checked; on failure a
                        // split is undone, so the list holds the original word for the next
                        // attempt.
                        if (flush == false && body.ResidualHeight < lineHeight)
                        {
                            if (split)
                            {
                                units.RemoveAt(i);
                                units.RemoveAt(i);
                                units.Insert(i, unit);
                            }
                            if (first)
                                return MeasureResult.BreakBefore;
                            return MeasureResult.ContentBreak;
                        }
                        // A line ended by width always adds the interval after itself.
                        body.ActiveHeight = body.ActiveHeight + (lineHeight + interval);
                        body.Lines.Add(line);
                        first = false;
                        line = new Line();
                        lineWidth = 0;
                        activeUnit = 0;
                        activeWord = 0;
                        // After a split, the next iteration starts the new line with the tail.
                        if (split)
                        {
                            line.ActiveWidth = lineWidth;
                            marker = i + 1;
                            continue;
                        }
                        else
                        {
                            if (lineWidth + unit.Width > maxWidth)
                            {
                                line.ActiveWidth = lineWidth;
                                marker = i - 1;
                                i = i - 1;
                                continue;
                            }
                            else
                            {
                                // Otherwise the word starts the new line and is added below.
                                lineWidth += unit.Width;
                                line.ActiveWidth = lineWidth;
                                marker = i;
                            }
                        }
                    }
                    else
                    {
                        line.ActiveWidth = lineWidth;
                        activeWord = activeUnit;
                    }
                }
                line.Units.Add(unit);
                activeUnit++;

                // A line-break unit ends the line and marks it Wrapped, which Align uses to skip
                // justification.
                if (unit.Type == UnitType.EOL)
                {
                    line.Wrapped = true;
                    line.ActiveCount = activeWord + 1;

                    if (flush == false && body.ResidualHeight < lineHeight)
                    {
                        if (first)
                            return MeasureResult.BreakBefore;
                        return MeasureResult.ContentBreak;
                    }
                    body.ActiveHeight = body.ActiveHeight + lineHeight;
                    // The interval is added only when more units follow, so no gap trails the
                    // final break.
                    if (i < count - 1)
                        body.ActiveHeight = body.ActiveHeight + interval;
                    body.Lines.Add(line);
                    first = false;
                    line = new Line();
                    lineWidth = 0;
                    marker = i + 1;
                    activeUnit = 0;
                    activeWord = 0;
                }
            }
            // The remaining partial line gets the same height check; no interval follows it.
            if (line.Units.Count > 0)
            {
                line.ActiveCount = activeWord + 1;
                if (flush == false && body.ResidualHeight < lineHeight)
                {
                    if (first)
                        return MeasureResult.BreakBefore;
                    return MeasureResult.ContentBreak;
                }
                body.ActiveHeight = body.ActiveHeight + lineHeight;
                body.Lines.Add(line);
                first = false;
            }
            marker = units.Count;
            return MeasureResult.Ok;
        }

        #endregion ComposeBody

        #region ComposeUnits

        /// <summary>
        /// Cuts the text into units in order. Each tab or space becomes its own Space with that
        /// character's width, and each '\n' or '\r' becomes an EOL of fixed width 10, so "\r\n"
        /// gives two. Each run of other characters becomes one Word whose width is the sum of its
        /// characters' widths. Example: "ab c" gives Word(ab), Space, Word(c).
        /// </summary>
        public static UnitCollection ComposeUnits(string content, Graphics.IGraphics graphics)
        {
            UnitCollection result = new UnitCollection();

            Word word = null;
            for (int i = 0; i < content.Length; i++)
            {
                char character = content[i];
                float charWidth = graphics.GetCharWidth(character);

                switch (character)
                {
                    case '\t':
                    case ' ':
                        Space space = new Space();
                        space.Width = charWidth;
                        result.Add(space);
                        word = null;
                        break;
                    case '\n':
                    case '\r':
                        {
                            EOL eol = new EOL();
                            eol.Width = 10;
                            result.Add(eol);
                            word = null;
                            break;
                        }
                    default:
                        {
                            if (word == null)
                            {
                                word = new Word();
                                result.Add(word);
                            }
                            word.Width += charWidth;
                            word.Text.Add(character);
                            break;
                        }
                }
            }
            // Empty text yields one empty Word, so callers always get at least one unit.
            if (result.Count == 0)
            {
                result.Add(new Word());
                return result;
            }
            return result;
        }

        #endregion ComposeUnits

        #region SplitWord

        /// <summary>
        /// Divides the characters of word between two parts. wordStart takes characters while their
        /// running width stays within width; from the first character that does not fit, that
        /// character and all later ones go to wordEnd. first forces the first character into
        /// wordStart even if it is too wide. Example: character widths 4, 4, 4 and width 10 give a
        /// start of two characters (8) and an end of one (4).
        /// </summary>
        private static void SplitWord(Graphics.IGraphics graphics, Word word, Word wordStart, Word wordEnd, float width, bool first)
        {
            bool second = true;
            float splitWidth = 0;
            foreach (char character in word.Text)
            {
                float charWidth = graphics.GetCharWidth(character);
                if (second)
                {
                    splitWidth += charWidth;
                    if (splitWidth <= width || first)
                    {
                        wordStart.Text.Add(character);
                        wordStart.Width = splitWidth;

                        // The forcing applies to one character only.
                        first = false;
                    }
                    else second = false;
                }
                if (second == false)
                {
                    wordEnd.Text.Add(character);
                    wordEnd.Width += charWidth;
                }
            }
        }

        #endregion SplitWord

        #endregion Methods
    }
}
