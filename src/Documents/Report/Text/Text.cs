/*
 * Collects a text block's content as a list of atoms and lays it out into TextComposition cells
 * that can span several pages. The atoms are characters, images, date/time, page numbers, merge
 * codes, leaders and targets. The Add methods only append atoms. Measure runs a state machine that
 * turns the atoms into measured units through ComposeUnits, fills a cell line by line with
 * ComposeBody, and then positions the lines with Align. _marker holds the next unit index and the
 * count of lines already laid out, so a call that returns BreakBefore or ContentBreak can be made
 * again on a fresh page and resume where it stopped. _units is built once per layout run and
 * dropped at End or Reset, while _frames carries floating frames that were not yet placed from one
 * cell to the next.
 */
using System;
using Infragistics.Documents;
using Infragistics.Documents.Report;
using Infragistics.Documents.Report.Projection;
using Infragistics.Documents.Report.Projection.Text;
using Infragistics.Documents.Report.Targets;
using Infragistics.Documents.Report.Text.Atoms;
using Infragistics.Documents.Report.Text.Blocks;
using Infragistics.Documents.Graphics;
using Infragistics.Documents.Utils;

namespace Infragistics.Documents.Report.Text
{
  using Image = Infragistics.Documents.Graphics.Image;

  /// <summary>
  /// Represents a Text component.
  /// </summary>
  internal class Text : DecoratedBlock, IText
  {

    #region Constructor

    /// <summary>
    /// Creates an instance of the <see cref="Text"/> class.
    /// </summary>
    /// <param name="report">
    /// The base report with which the component will be associated.
    /// </param>
    public Text(Report report)
      : base(report)
    {
      // The heading defaults to Normal, and the atom list exists from construction so every Add
      // method can append without a null check.
      this._heading = TextHeading.Normal;
      this._atoms = new AtomCollection();

      this._frames = new FrameCollection();
      this._marker = new Marker();
    }

    #endregion Constructor

    #region Methods

    /// <summary>
    /// Adds a <b>Char</b>.
    /// </summary>
    /// <param name="ch">The character.</param>
    public void AddContent(char ch)
    {
      // Every single-character overload funnels into the three-argument form; StyleResolved
      // returns the shared default style when no private style exists, so nothing is allocated
      // here.
      this.AddContent(ch, this.StyleResolved, null);
    }

    /// <summary>
    /// Adds <b>Char</b>, using the provided <b>Style</b>.
    /// </summary>
    /// <param name="ch">The character.</param>
    /// <param name="style">The text style.</param>
    public void AddContent(char ch, Style style)
    {
      this.AddContent(ch, style, null);
    }

    /// <summary>
    /// Adds <b>Char</b>, with the provided <b>Hyperlink</b>.
    /// </summary>
    /// <param name="ch">The character.</param>
    /// <param name="hyperlink">The hyperlink.</param>
    public void AddContent(char ch, Hyperlink hyperlink)
    {
      this.AddContent(ch, this.StyleResolved, hyperlink);
    }

    /// <summary>
    /// Adds <b>Char</b>, using the provided <b>Style</b> and with the provided <b>Hyperlink</b>.
    /// </summary>
    /// <param name="ch">The character.</param>
    /// <param name="style">The text style.</param>
    /// <param name="hyperlink">The hyperlink.</param>
    public void AddContent(char ch, Style style, Hyperlink hyperlink)
    {
      // A null style falls back to the resolved style, so every Char atom carries a non-null style
      // that ComposeUnits can read fonts and variants from.
      if (style == null)
        style = this.StyleResolved;

      // Exactly one atom is added and the character is stored as given, so a '\n' passed here is
      // not converted and later becomes its own end-of-line separator.
      this._atoms.Add(new Atoms.Char(ch, style, hyperlink));
    }

    /// <summary>
    /// Adds a text string, using the current styles.
    /// </summary>
    /// <param name="text">The text.</param>
    public void AddContent(char[] text)
    {
      // The char[] overloads build a string and go through the string path, so they share its CRLF
      // handling and per-character atom creation.
      this.AddContent(new String(text));
    }

    /// <summary>
    /// Adds <b>Char</b>s, using the provided <b>Style</b>.
    /// </summary>
    /// <param name="text">The text.</param>
    /// <param name="style">The text style.</param>
    public void AddContent(char[] text, Style style)
    {
      // Passing a null style here is allowed; the string overload replaces it with StyleResolved.
      this.AddContent(new String(text), style, null);
    }

    /// <summary>
    /// Adds <b>Char</b>s, with the provided <b>Hyperlink</b>.
    /// </summary>
    /// <param name="text">The text.</param>
    /// <param name="hyperlink">The hyperlink.</param>
    public void AddContent(char[] text, Hyperlink hyperlink)
    {
      // The resolved style is passed explicitly, so the atoms refer to the shared default style
      // when the component has no style of its own.
      this.AddContent(new String(text), this.StyleResolved, hyperlink);
    }

    /// <summary>
    /// Adds <b>Char</b>s, using the provided <b>Style</b> and with the provided <b>Hyperlink</b>.
    /// </summary>
    /// <param name="text">The text.</param>
    /// <param name="style">The text style.</param>
    /// <param name="hyperlink">The hyperlink.</param>
    public void AddContent(char[] text, Style style, Hyperlink hyperlink)
    {
      this.AddContent(new String(text), style, hyperlink);
    }

    /// <summary>
    /// Adds a text string, using the current styles.
    /// </summary>
    /// <param name="text">The text.</param>
    public void AddContent(string text)
    {
      // Uses the resolved style and no hyperlink; all string and char[] overloads end in the
      // four-argument string method.
      this.AddContent(text, this.StyleResolved, null);
    }

    /// <summary>
    /// Adds a text string, using the provided <b>Style</b>.
    /// </summary>
    /// <param name="text">The text.</param>
    /// <param name="style">The text style.</param>
    public void AddContent(string text, Style style)
    {
      this.AddContent(text, style, null);
    }

    /// <summary>
    /// Adds a text string, with the provided <b>Hyperlink</b>.
    /// </summary>
    /// <param name="text">The text.</param>
    /// <param name="hyperlink">The hyperlink.</param>
    public void AddContent(string text, Hyperlink hyperlink)
    {
      this.AddContent(text, this.StyleResolved, hyperlink);
    }

    /// <summary>
    /// Adds a text string, using the provided <b>Style</b> and with the provided <b>Hyperlink</b>.
    /// </summary>
    /// <param name="text">The text.</param>
    /// <param name="style">The text style.</param>
    /// <param name="hyperlink">The hyperlink.</param>
    public void AddContent(string text, Style style, Hyperlink hyperlink)
    {
      // Null text throws, while an empty string is accepted and adds no atoms because the loop
      // below has nothing to visit.
      if (text == null)
        throw new ArgumentNullException("text");

      if (style == null)
        style = this.StyleResolved;

      // Turning each CRLF pair into one '\r' means a Windows line break yields a single
      // end-of-line separator rather than two; for example "a\r\nb" becomes the atoms 'a', '\r',
      // 'b'.
      text = text.Replace("\r\n", "\r"); // for embedded line breaks

      // Each character of the returned array becomes its own Char atom, and all of them share the
      // same style and hyperlink instances.
      char[] chars = Utilities.GetUnicodeSafeCharArray(text);
      foreach (char ch in chars)
        this._atoms.Add(new Atoms.Char(ch, style, hyperlink));
    }

    /// <summary>
    /// Adds an <b>Image</b>.
    /// </summary>
    /// <param name="image">The image.</param>
    public void AddContent(Image image)
    {
      // The image overloads fill in defaults: no size (use the image's own size), no indents,
      // Bottom alignment and no hyperlink.
      this.AddContent(image, null, null, ImageAlignment.Bottom, null);
    }

    /// <summary>
    /// Adds an <b>Image</b>, with the provided <b>Size</b>.
    /// </summary>
    /// <param name="image">The image.</param>
    /// <param name="size">The image size.</param>
    public void AddContent(Image image, Size size)
    {
      this.AddContent(image, size, null, ImageAlignment.Bottom, null);
    }

    /// <summary>
    /// Adds an <b>Image</b>, with the provided <b>Indents</b>.
    /// </summary>
    /// <param name="image">The image.</param>
    /// <param name="indents">The image indents.</param>
    public void AddContent(Image image, Infragistics.Documents.Report.Indents indents)
    {
      // Indents are added to the image size when ComposeUnits sizes the unit, so they enlarge the
      // space the image takes on the line.
      this.AddContent(image, null, indents, ImageAlignment.Bottom, null);
    }

    /// <summary>
    /// Adds an <b>Image</b>, with the provided <b>ImageAlignment</b>.
    /// </summary>
    /// <param name="image">The image.</param>
    /// <param name="alignment">The image alignment.</param>
    public void AddContent(Image image, ImageAlignment alignment)
    {
      // Left or Right alignment turns the image into a floating frame beside the text; Top, Middle
      // and Bottom keep it inline on a line.
      this.AddContent(image, null, null, alignment, null);
    }

    /// <summary>
    /// Adds an <b>Image</b>, with the provided <b>Indents</b> and <b>ImageAlignment</b>.
    /// </summary>
    /// <param name="image">The image.</param>
    /// <param name="indents">The image indents.</param>
    /// <param name="alignment">The image alignment.</param>
    public void AddContent(Image image, Infragistics.Documents.Report.Indents indents, ImageAlignment alignment)
    {
      this.AddContent(image, null, indents, alignment, null);
    }

    /// <summary>
    /// Adds an <b>Image</b>, with the provided <b>Size</b> and <b>ImageAlignment</b>.
    /// </summary>
    /// <param name="image">The image.</param>
    /// <param name="size">The image size.</param>
    /// <param name="alignment">The image alignment.</param>
    public void AddContent(Image image, Size size, ImageAlignment alignment)
    {
      this.AddContent(image, size, null, alignment, null);
    }

    /// <summary>
    /// Adds an <b>Image</b>, with the provided <b>Size</b>, <b>Indents</b> and <b>ImageAlignment</b>.
    /// </summary>
    /// <param name="image">The image.</param>
    /// <param name="size">The image size.</param>
    /// <param name="indents">The image indents.</param>
    /// <param name="alignment">The image alignment.</param>
    public void AddContent(Image image, Size size, Infragistics.Documents.Report.Indents indents, ImageAlignment alignment)
    {
      this.AddContent(image, size, indents, alignment, null);
    }

    /// <summary>
    /// Adds an <b>Image</b>, with the provided <b>Size</b>, <b>ImageAlignment</b> and <b>Hyperlink</b>.
    /// </summary>
    /// <param name="image">The image.</param>
    /// <param name="size">The image size.</param>
    /// <param name="alignment">The image alignment.</param>
    /// <param name="hyperlink">The hyperlink.</param>
    public void AddContent(Image image, Size size, ImageAlignment alignment, Hyperlink hyperlink)
    {
      this.AddContent(image, size, null, alignment, hyperlink);
    }
        
    /// <summary>
    /// Adds an <b>Image</b>, with the provided <b>Size</b>, <b>Indents</b>, <b>ImageAlignment</b> and <b>Hyperlink</b>.
    /// </summary>
    /// <param name="image">The image.</param>
    /// <param name="size">The image size.</param>
    /// <param name="indents">The image indents.</param>
    /// <param name="alignment">The image alignment.</param>
    /// <param name="hyperlink">The hyperlink.</param>
    public void AddContent(Image image, Size size, Infragistics.Documents.Report.Indents indents, ImageAlignment alignment, Hyperlink hyperlink)
    {
      // A null image throws at once, because its pixel size is needed below whenever no size is
      // given.
      if (image == null)
        throw new ArgumentNullException("image");

      // Without a size, the image's pixel width and height are converted to points, so the layout
      // works in the same units as the text metrics.
      if (size == null)
        size = new Size(Converter.PixelsToPoints(image.Width), Converter.PixelsToPoints(image.Height));

      // A fresh Indents object replaces null, so ComposeUnits can add Left, Right, Top and Bottom
      // to the size without checking for null.
      if (indents == null)
        indents = new Infragistics.Documents.Report.Indents();

      // The alignment is stored on the atom; ComposeUnits later decides from it whether the image
      // becomes an ImageFrame or an inline Blocks.Image.
      this._atoms.Add(new Atoms.Image(image, size, indents, alignment, hyperlink));
    }

    /// <summary>
    /// Adds a <b>DateTime</b>, using the provided <b>DateTime</b> format.
    /// </summary>
    /// <param name="format">The <b>DateTime</b> format.</param>
    public void AddDateTime(string format)
    {
      // The date/time overloads all end in the three-argument form, which keeps only the format
      // and resolves the text during layout.
      this.AddDateTime(format, this.StyleResolved, null);
    }

    /// <summary>
    /// Adds a <b>DateTime</b>, using the provided <b>DateTime</b> format and <b>Style</b>.
    /// </summary>
    /// <param name="format">The <b>DateTime</b> format.</param>
    /// <param name="style">The text style.</param>
    public void AddDateTime(string format, Style style)
    {
      this.AddDateTime(format, style, null);
    }

    /// <summary>
    /// Adds a <b>DateTime</b>, using the provided <b>DateTime</b> format and <b>Hyperlink</b>.
    /// </summary>
    /// <param name="format">The <b>DateTime</b> format.</param>
    /// <param name="hyperlink">The hyperlink.</param>
    public void AddDateTime(string format, Hyperlink hyperlink)
    {
      this.AddDateTime(format, this.StyleResolved, hyperlink);
    }

    /// <summary>
    /// Adds a <b>DateTime</b>, using the provided <b>DateTime</b> format, <b>Style</b> and <b>Hyperlink</b>.
    /// </summary>
    /// <param name="format">The <b>DateTime</b> format.</param>
    /// <param name="style">The text style.</param>
    /// <param name="hyperlink">The hyperlink.</param>
    public void AddDateTime(string format, Style style, Hyperlink hyperlink)
    {
      // Only the style is defaulted; the format is stored as given and is used with DateTime.Now
      // each time units are composed, so the text reflects layout time rather than the time of
      // this call.
      if (style == null)
        style = this.StyleResolved;

      this._atoms.Add(new Atoms.DateTime(format, style, hyperlink));
    }

    /// <summary>
    /// Adds a <b>Leader</b>, using the provided <b>LeaderFormat</b>.
    /// </summary>
    /// <param name="format"></param>
    public void AddLeader(LeaderFormat format)
    {
      // The leader overloads use the resolved style unless one is given; the leader's glyph is
      // chosen from the format in ComposeUnits.
      this.AddLeader(format, this.StyleResolved, null);
    }

    /// <summary>
    /// Adds a <b>Leader</b>, using the provided <b>LeaderFormat</b> and <b>Style</b>.
    /// </summary>
    /// <param name="format">The leader format</param>
    /// <param name="style">The leader style</param>
    public void AddLeader(LeaderFormat format, Style style)
    {
      this.AddLeader(format, style, null);
    }

    /// <summary>
    /// Adds a <b>Leader</b>, using the provided <b>LeaderFormat</b> and <b>Hyperlink</b>.
    /// </summary>
    /// <param name="format">The leader format</param>
    /// <param name="hyperlink">The hyperlink</param>
    public void AddLeader(LeaderFormat format, Hyperlink hyperlink)
    {
      this.AddLeader(format, this.StyleResolved, hyperlink);
    }

    /// <summary>
    /// Adds a <b>Leader</b>, using the provided <b>LeaderFormat</b>, <b>Style</b> and <b>Hyperlink</b>.
    /// </summary>
    /// <param name="format">The leader format</param>
    /// <param name="style">The leader style</param>
    /// <param name="hyperlink">The hyperlink</param>
    public void AddLeader(LeaderFormat format, Style style, Hyperlink hyperlink)
    {
      // A null style falls back to StyleResolved, the same rule the other Add methods follow.
      if (style == null)
        style = this.StyleResolved;

      // A Leader atom becomes a Blocks.Leader unit, which ComposeBody stretches to fill the rest
      // of its line.
      this._atoms.Add(new Atoms.Leader(format, style, hyperlink));
    }

    /// <summary>
    /// Adds a line break.
    /// </summary>
    public void AddLineBreak()
    {
      // A line break is just a '\r' Char atom in the resolved style; ComposeUnits maps '\r' to an
      // end-of-line separator.
      this._atoms.Add(new Atoms.Char('\r', this.StyleResolved, null));
    }

    /// <summary>
    /// Adds a <b>MergeCode</b>.
    /// </summary>
    /// <param name="name">The mege-code name.</param>
    public void AddMergeCode(string name)
    {
      // The merge-code overloads keep only the name; its text is requested from the report's
      // Callback each time units are composed.
      this.AddMergeCode(name, this.StyleResolved, null);
    }

    /// <summary>
    /// Adds a <b>MergeCode</b>, using the provided style.
    /// </summary>
    /// <param name="name">The merge-code name.</param>
    /// <param name="style">The text style.</param>
    public void AddMergeCode(string name, Style style)
    {
      this.AddMergeCode(name, style, null);
    }

    /// <summary>
    /// Adds a <b>MergeCode</b>, using the provided hyperlink.
    /// </summary>
    /// <param name="name">The merge-code name.</param>
    /// <param name="hyperlink">The hyperlink.</param>
    public void AddMergeCode(string name, Hyperlink hyperlink)
    {
      this.AddMergeCode(name, this.StyleResolved, hyperlink);
    }

    /// <summary>
    /// Adds a <b>MergeCode</b>, using the provided style and hyperlink.
    /// </summary>
    /// <param name="name">The merge-code name.</param>
    /// <param name="style">The text style.</param>
    /// <param name="hyperlink">The hyperlink.</param>
    public void AddMergeCode(string name, Style style, Hyperlink hyperlink)
    {
      // A null name throws here, because the name is later passed to the report callback to look
      // up the replacement text.
      if (name == null)
        throw new ArgumentNullException("name");

      if (style == null)
        style = this.StyleResolved;

      // If the report has no Callback, or the callback returns null, this atom produces no text in
      // ComposeUnits.
      this._atoms.Add(new MergeCode(name, style, hyperlink));
    }

    /// <summary>
    /// Adds a <b>PageNumber</b>, using the provided number format.
    /// </summary>
    /// <param name="format">The number format.</param>
    public void AddPageNumber(PageNumberFormat format)
    {
      // The page-number overloads store only the format; the number itself is formatted for the
      // page of the composition being measured.
      this.AddPageNumber(format, this.StyleResolved, null);
    }

    /// <summary>
    /// Adds a <b>PageNumber</b>, using the provided number format and style.
    /// </summary>
    /// <param name="format">The number format.</param>
    /// <param name="style">The text style.</param>
    public void AddPageNumber(PageNumberFormat format, Style style)
    {
      this.AddPageNumber(format, style, null);
    }

    /// <summary>
    /// Adds a <b>PageNumber</b>, using the provided number format and hyperlink.
    /// </summary>
    /// <param name="format">The number format.</param>
    /// <param name="hyperlink">The hyperlink.</param>
    public void AddPageNumber(PageNumberFormat format, Hyperlink hyperlink)
    {
      this.AddPageNumber(format, this.StyleResolved, hyperlink);
    }

    /// <summary>
    /// Adds a <b>PageNumber</b>, using the provided number format, style and hyperlink.
    /// </summary>
    /// <param name="format">The number format.</param>
    /// <param name="style">The text style.</param>
    /// <param name="hyperlink">The hyperlink.</param>
    public void AddPageNumber(PageNumberFormat format, Style style, Hyperlink hyperlink)
    {
      if (style == null)
        style = this.StyleResolved;

      // Because the text is formatted during ComposeUnits, the same atom can show different
      // numbers in different compositions.
      this._atoms.Add(new PageNumber(format, style, hyperlink));
    }

    /// <summary>
    /// Adds a rich text string.
    /// </summary>
    /// <param name="text">The rich text.</param>
    public void AddRichContent(char[] text)
    {
      // The rich-content overloads default normalize to false, which per its parameter
      // documentation keeps trailing space.
      this.AddRichContent(new String(text), false);
    }

    /// <summary>
    /// Adds a rich text string.
    /// </summary>
    /// <param name="text">The rich text.</param>
    public void AddRichContent(string text)
    {
      // Delegates with normalize false, like the char[] overload above.
      this.AddRichContent(text, false);
    }

    /// <summary>
    /// Adds a rich text string.
    /// </summary>
    /// <param name="text">The rich text.</param>
    /// <param name="normalize">
    /// Indicates whether trailing space is to be removed from the output rich text.
    /// </param>
    public void AddRichContent(char[] text, bool normalize)
    {
      // Converts the characters to a string so the null check and reading happen in one place.
      this.AddRichContent(new String(text), normalize);
    }

    /// <summary>
    /// Adds a rich text string.
    /// </summary>
    /// <param name="text">The rich text.</param>
    /// <param name="normalize">
    /// Indicates whether trailing space is to be removed from the output rich text.
    /// </param>
    public void AddRichContent(string text, bool normalize)
    {
      // Only null is rejected; an empty string is still handed to the reader.
      if ( text == null )
        throw new ArgumentNullException("text");

      // A single static reader is shared by every Text instance and receives this component as the
      // target of the parsed content.
      _htmlReader.Read(this, text, normalize);
    }

    /// <summary>
    /// Adds a <b>Target</b>.
    /// </summary>
    /// <param name="name">The target name.</param>
    public void AddTarget(string name)
    {
      this.AddTarget(name, null);
    }

    /// <summary>
    /// Adds a <b>Target</b> with the specified caption.
    /// </summary>
    /// <param name="name">The target name.</param>
    /// <param name="caption">The target caption.</param>
    public void AddTarget(string name, string caption)
    {
      // A null name throws before anything is added, so the atom list and the report's target
      // registry stay in step.
      if (name == null)
        throw new ArgumentNullException("name");

      // The same ReportTarget object is stored in the atom and registered with the report under
      // its name; Align later fills in its destination page and Y position once the text is laid
      // out.
      ReportTarget target = new ReportTarget(name, caption);
      this._atoms.Add(new Atoms.Target(target));
      this._report.AddTarget(name, target);
    }

    /// <summary>
    /// Applies a text pattern.
    /// </summary>
    /// <param name="pattern">The pattern.</param>
    public void ApplyPattern(TextPattern pattern)
    {
      // The pattern is stored even when null, and Apply runs only for a non-null pattern; storing
      // null does not undo what an earlier pattern applied.
      this._pattern = pattern;
      if (this._pattern != null)
        this._pattern.Apply(this);
    }

    /// <summary>
    /// Clears the content of the component.
    /// </summary>
    public void Clear()
    {
      // Clearing removes the atoms; layout state is reset only when the last Measure run has
      // reached End.
      this._atoms.Clear();

      if (this._state == MeasureState.End)
        this.Reset();
    }

    /// <summary>
    /// Initializes the component parent.
    /// </summary>
    /// <param name="parent">The parent.</param>
    public void InitializeParent(object parent)
    {
      // Null is rejected, so Parent returns null only before this method has been called.
      if (parent == null)
        throw new ArgumentNullException("parent");

      this.parent = parent;
    }

    /// <summary>
    /// Gets the destination.
    /// </summary>
    /// <returns>The destination.</returns>
    public Destination GetDestination()
    {
      // The destination points at the top of the first cell produced by Measure, at X 0; it needs
      // Measure to have added a cell first, because _firstBody is null before that and after
      // Reset.
      return new Destination(this._firstBody.Page, 0, this._firstBody.ClientToView(0,0).Y + this._firstBody.Scene.Top);
    }

    /// <summary>
    /// Gets the bounds.
    /// </summary>
    public override Bounds GetBounds(Composition composition, IGraphics graphics)
    {
      // In the Auto case, width collects the widest single unit and height collects the widest run
      // of units between end-of-line separators; the other cases set them directly.
      float width = 0;
      float height = 0;

      // The offset starts as the horizontal margins and is added to both values at the end.
      float offset = this._margins == null ? 0 : this._margins.Left + this._margins.Right;

      switch (this._width.Type)
      {
        case WidthType.Fixed:
          // A fixed width gives both values the same number, so the two bounds coincide.
          width = ((FixedWidth)this._width).Value;
          height = width;
          break;

        case WidthType.Relative:
          RelativeWidth rw = (RelativeWidth)this._width;

          // The relative share is taken of the scene width less the margins; for a scene of 500,
          // margins 20 and 20 and a value of 50, this gives (500 - 40) * 0.5 = 230.
          height = composition.Scene.Width - offset;
          height = height * (rw.Value / 100f);

          if (rw.Constraint != null)
          {
            // The constraint is applied to both values; width is still 0 here, so its result
            // depends only on the constraint.
            width = rw.Constraint.Apply(width);
            height = rw.Constraint.Apply(height);
          }
          break;

        case WidthType.Max:
          // Max asks for the full scene width less the margins in the second value and leaves the
          // first at 0.
          height = composition.Scene.Width - offset;
          break;

        case WidthType.Auto:
          // The cached units are reused by Measure's Start state, which skips ComposeUnits when
          // _units is already set.
          if (this._units == null) // for first measure
            this._units = ComposeUnits(this, composition, graphics);

          float maxCharWidth = 0;
          float sumWordWidth = 0;

          // Each end-of-line separator closes a line: the line's widest unit and total width are
          // compared with the running maxima, then both counters restart. For unit widths 10, 4,
          // 20, then EOL, then 15, the result is width 20 and height 34.
          foreach (Unit unit in this._units)
          {
            UnitType type = unit.Type;

            if (type == UnitType.Separator && ((ISeparator)unit).Type == SeparatorType.EOL)
            {
              if (width < maxCharWidth)
                width = maxCharWidth;

              if (height < sumWordWidth)
                height = sumWordWidth;

              maxCharWidth = 0;
              sumWordWidth = 0;
            }
            else
            {
              float unitwidth = unit.Width;

              if (maxCharWidth < unitwidth)
                maxCharWidth = unitwidth;

              sumWordWidth += unitwidth;
            }
          }

          // The last line has no closing separator, so its counters are compared here after the
          // loop.
          if (width < maxCharWidth)
            width = maxCharWidth;
          if (height < sumWordWidth)
            height = sumWordWidth;

          // For Auto width only, the offset also includes the horizontal paddings and half of each
          // left and right border pen width.
          if (this._paddings != null)
            offset += this._paddings.Left + this._paddings.Right;
          if (this.BordersResolved.HasLeft && this.BordersResolved.Left.Pen != null)
            offset += this.BordersResolved.Left.Pen.Width / 2f;
          if (this.BordersResolved.HasRight && this.BordersResolved.Right.Pen != null)
            offset += this.BordersResolved.Right.Pen.Width / 2f;

          // The natural width is capped so that, once the offset is added back, it does not exceed
          // the scene width.
          if (height > composition.Scene.Width - offset)
            height = composition.Scene.Width - offset;
          break;
      }

      // Both values are rounded up; for example a width of 33.2 with an offset of 40 gives 74.
      return new Bounds( (float)Math.Ceiling(width + offset),(float)Math.Ceiling(height + offset) );
    }

    /// <summary>
    /// Measures the component.
    /// </summary>
    /// <param name="composition">The composition to measure against.</param>
    /// <param name="graphics">The graphics to use for the measurements.</param>
    /// <param name="mode">The measure mode.</param>
    /// <returns>The measure result.</returns>
    public override MeasureResult Measure(Composition composition, IGraphics graphics, MeasureMode mode)
    {
      // The cell is created in the Create state and used in Layout or Flush within the same call;
      // every return leaves the state at FreshBreak or End, so those two states are always reached
      // through Create.
      TextComposition cell = null;

      float cellwidth = 0;
      // The cell width is worked out again on every call, because the scene width can differ from
      // page to page.
      switch (this._width.Type)
      {
        case WidthType.Fixed:
          cellwidth = ((FixedWidth)this._width).Value;
          break;

        case WidthType.Relative:
          RelativeWidth rw = (RelativeWidth)this._width;

          // Relative width uses the scene width minus the margins, scaled by the percentage, then
          // passed through the constraint when there is one.
          cellwidth = composition.Scene.Width;
          if (this._margins != null)
            cellwidth -= this._margins.Left + this._margins.Right;
          cellwidth *= rw.Value / 100f;

          if (rw.Constraint != null)
            cellwidth = rw.Constraint.Apply(cellwidth);
          break;

        case WidthType.Max:
          cellwidth = composition.Scene.Width;
          if (this._margins != null)
            cellwidth -= this._margins.Left + this._margins.Right;
          break;

        case WidthType.Auto:
          // The Auto width comes from GetBounds fitted to the scene width; GetBounds already added
          // the margins, so they are taken off again here.
          cellwidth = this.GetBounds(composition, graphics).Fit(composition.Scene.Width);

          if (this._margins != null)
            cellwidth -= this._margins.Left + this._margins.Right;
          break;
      }

      // A negative width, for example when the margins are wider than the scene, is clamped to 0.
      if (cellwidth < 0)
        cellwidth = 0;



      // This starting value stays in effect only for Auto height in MasterFlush mode; every other
      // case below replaces it.
      float cellheight = 0x0000FFFF;

      switch (this._height.Type)
      {
        case HeightType.Fixed:
          cellheight = ((FixedHeight)this._height).Value;
          break;

        case HeightType.Relative:
          RelativeHeight rh = (RelativeHeight)this._height;

          // Relative height is a share of the composition's residual height after the vertical
          // margins, then passed through the constraint.
          cellheight = composition.ResidualHeight;
          if (this._margins != null)
            cellheight -= this._margins.Top + this._margins.Bottom;
          cellheight *= rh.Value / 100f;

          if (rh.Constraint != null)
            cellheight = rh.Constraint.Apply(cellheight);
          break;

        case HeightType.Max:
          cellheight = composition.ResidualHeight;
          if (this._margins != null)
            cellheight -= this._margins.Top + this._margins.Bottom;
          break;

        case HeightType.Auto:
          // In MasterFlush mode an Auto-height cell keeps the starting value instead of being
          // limited by the residual height.
          if (mode != MeasureMode.MasterFlush)
          {
            cellheight = composition.ResidualHeight;
            if (this._margins != null)
              cellheight -= this._margins.Top + this._margins.Bottom;
          }
          break;
      }

      // Margins taller than the remaining space can make the height negative, so it is clamped to
      // 0.
      if (cellheight < 0)
        cellheight = 0;

      // Each state either moves to the next state and continues, or returns a result to the
      // caller; the loop itself never ends on its own.
      for (; ; )
      {
        switch (this._state)
        {
          case MeasureState.Start:
            // _freshBreak stays false on the first pass and becomes true after a break, which lets
            // Layout force content into the new cell instead of breaking again forever.
            this._freshBreak = false;

            switch (mode)
            {
              case MeasureMode.Normal:
                this._state = MeasureState.CheckOffset;
                break;
              case MeasureMode.Flush:
                // A flush with no residual height left ends at once and produces no cell.
                if (composition.ResidualHeight > 0)
                  this._state = MeasureState.Create;
                else
                  this._state = MeasureState.End;
                break;
              case MeasureMode.MasterFlush:
                this._state = MeasureState.Create;
                break;
            }

            // Jumping to End also skips composing units, since nothing will be laid out.
            if (this._state == MeasureState.End)
              continue;

            if (this._units != null) // for flushing from unpaginated state in interactive mode
              continue;



            // Units are built from the atoms at the start of each layout run, so merge codes,
            // dates and page numbers are resolved for this composition.
            this._units = ComposeUnits(this, composition, graphics);
            continue;

          case MeasureState.FreshBreak:
            // This state is entered after a BreakBefore or ContentBreak and picks the next state
            // by mode, just as Start does, but it keeps the already composed units.
            this._freshBreak = true;

            switch (mode)
            {
              case MeasureMode.Normal:
                this._state = MeasureState.CheckOffset;
                continue;
              case MeasureMode.Flush:
                if (composition.ResidualHeight > 0)
                  this._state = MeasureState.Create;
                else
                  this._state = MeasureState.End;
                continue;
              case MeasureMode.MasterFlush:
                this._state = MeasureState.Create;
                continue;
            }

            continue;

          case MeasureState.CheckOffset:
            {
              // The space needed up front is the vertical margins plus the cell height, except for
              // Auto height where only the margins count. For margins 5 and 5, a fixed height of
              // 100 and 90 left, 110 > 90 returns BreakBefore.
              float offset = this._margins == null ? 0 : this._margins.Top + this._margins.Bottom;

              if (this._height.Type != HeightType.Auto)
                  offset += cellheight;

              if (composition.ResidualHeight < offset)
              {
                this._state = MeasureState.FreshBreak;

                return MeasureResult.BreakBefore;
              }

              this._state = MeasureState.Create;
              continue;
            }

          case MeasureState.Create:
            // A new cell is created for every pass, so a text that spans pages yields one
            // TextComposition per page.
            cell = new TextComposition(this);

            cell.Parent = composition;

            cell.Left = composition.Scene.Left;
            cell.Top  = composition.Scene.Top;

            cell.Width  = cellwidth;
            cell.Height = cellheight;
            
            // Margins, paddings and background are shared with the cell by reference, and the
            // borders come from the resolved borders.
            cell.Margins  = this._margins;
            cell.Borders  = this.BordersResolved;
            cell.Paddings = this._paddings;
            cell.Background = _background;

            // This is the line index at which this cell starts; Layout and Flush set it again from
            // their working marker.
            cell.FirstLineIndex = this._marker.LineIndex;

            // Without a panel the cell goes below the content already in the composition, at
            // ActiveHeight. Inside a panel the position and rotation come from the attached Left,
            // Top and Angle properties, each defaulting to 0.
            if (this._panel == null)
            {
              if (this._margins != null)
              {
                cell.Left += this._margins.Left;
                cell.Top  += composition.ActiveHeight + this._margins.Top;
              }
              else
                cell.Top += composition.ActiveHeight;
            }
            else
            {
              PropertyCollection pc = this._panel.AttachedProperties[this];

              cell.Left += pc.GetValue("Left", 0f);
              cell.Top += pc.GetValue("Top", 0f);
              cell.RotationAngle = pc.GetValue("Angle", 0f);
            }

            // Called once the cell's position and size are assigned, and called again after the
            // height is trimmed in Layout and Flush.
            cell.ResetScene();

            // Only Normal mode with Auto height goes to Layout, which may break across pages;
            // fixed, relative and max heights and the flush modes go to Flush, which forces the
            // remaining units into this cell.
            if (mode == MeasureMode.Normal && this._height.Type == HeightType.Auto)
              this._state = MeasureState.Layout;
            else
              this._state = MeasureState.Flush;
            continue;

          case MeasureState.Layout:

            // A working copy of the marker is used so that _marker moves forward only once a cell
            // is accepted; an early BreakBefore return leaves it where it was.
            Marker marker = new Marker(this._marker.UnitIndex, this._marker.LineIndex);

            bool breaked = false;

            // With KeepSolid, a cell that cannot hold all the remaining content is rejected on the
            // first pass with BreakBefore, so the whole text moves on; on the fresh pass,
            // BreakBefore is retried in flush mode and ContentBreak is accepted.
            if (this._keepSolid)
            {
              MeasureResult result = ComposeBody(cell, graphics, this._units, this._frames, this.IndentsResolved, this.TabsResolved, this._interval, marker, false);
              if (result == MeasureResult.BreakBefore)
              {
                if (this._freshBreak)
                {
                  // Lines from the failed attempt are removed before composing again in flush
                  // mode, which ignores the height limit.
                  cell.Lines.Clear();
                  ComposeBody(cell, graphics, this._units, this._frames, this.IndentsResolved, this.TabsResolved, this._interval, marker, true);
                }
                else
                {
                  this._state = MeasureState.FreshBreak;
                  return MeasureResult.BreakBefore;
                }
              }
              else if (result == MeasureResult.ContentBreak)
              {
                if (!this._freshBreak)
                {
                  this._state = MeasureState.FreshBreak;
                  return MeasureResult.BreakBefore;
                }
                breaked = true;
              }
            }
            else
            {
              // Without KeepSolid a partial cell is accepted: only BreakBefore on a first pass is
              // sent back to the caller, and any other non-Ok result marks the cell as broken.
              MeasureResult result = ComposeBody(cell, graphics, this._units, this._frames, this.IndentsResolved, this.TabsResolved, this._interval, marker, false);
              if (result != MeasureResult.Ok)
              {
                if (this._freshBreak && result == MeasureResult.BreakBefore)
                {
                  cell.Lines.Clear();
                  ComposeBody(cell, graphics, this._units, this._frames, this.IndentsResolved, this.TabsResolved, this._interval, marker, true);
                }
                else
                {
                  if (result == MeasureResult.BreakBefore)
                  {
                    this._state = MeasureState.FreshBreak;
                    return MeasureResult.BreakBefore;
                  }
                  breaked = true;
                }
              }
            }

            // The accepted cell joins the composition's content, and the first one ever accepted
            // becomes the anchor that GetDestination uses.
            composition.Content.Add(cell);
            if (this._firstBody == null)
              this._firstBody = cell;

            // The line index advances by the number of lines in this cell; for example a marker at
            // 12 with 5 lines gives 17.
            cell.FirstLineIndex = marker.LineIndex;
            marker.LineIndex += cell.Lines.Count;

            // An Auto-height cell is shrunk to its content, so the unused residual height is not
            // left as empty space.
            if (cell.ResidualHeight > 0)
              cell.Height = cell.Height - cell.ResidualHeight;

            cell.ResetScene();


            // firstunit makes Align apply the first-line indent only in the cell holding the start
            // of the text, and lastunit keeps the text's very last line out of justification.
            bool firstunit = this._marker.UnitIndex == 0;
            bool lastunit = marker.UnitIndex == this._units.Count;

            Align(cell, this.IndentsResolved, this._interval, this.AlignmentResolved, firstunit, lastunit);

            // Cells in a panel are positioned absolutely, so only cells outside a panel push later
            // content down.
            if (this._panel == null)
            {
              composition.ActiveHeight += cell.Height;
              if (this._margins != null)
                composition.ActiveHeight += this._margins.Top + this._margins.Bottom;
            }

            // Attaching happens after Align, so whatever the file buffer receives sees the final
            // line positions.
            if (this._report.FileBuffer != null)
              cell.Attach(this._report.FileBuffer);

            // Committing the working marker here is what makes the next call resume with the first
            // unit that did not fit.
            this._marker = marker;

            // A broken cell returns ContentBreak with the state set to FreshBreak, so the next
            // call continues the text in a new cell.
            if (breaked)
            {
              this._state = MeasureState.FreshBreak;
              return MeasureResult.ContentBreak;
            }

            this._state = MeasureState.End;
            continue;

          case MeasureState.Flush:

            // Flush composes with the flush flag set, so every remaining unit is placed regardless
            // of the cell height.
            Marker m = new Marker(this._marker.UnitIndex, this._marker.LineIndex);

            ComposeBody(cell, graphics, this._units, this._frames, this.IndentsResolved, this.TabsResolved, this._interval, m, true);

            composition.Content.Add(cell);
            if (this._firstBody == null)
              this._firstBody = cell;

            cell.FirstLineIndex = m.LineIndex;
            m.LineIndex += cell.Lines.Count;

            // Only Auto-height cells are shrunk; fixed, relative and max heights keep their
            // computed size even when the text is shorter.
            if ( this._height.Type == HeightType.Auto && cell.ResidualHeight > 0 )
              cell.Height = cell.Height - cell.ResidualHeight;

            cell.ResetScene();

            // The same first and last rules as in Layout decide the first-line indent and whether
            // the last line is left out of justification.
            bool firstunit2 = this._marker.UnitIndex == 0;
            bool lastunit2 = m.UnitIndex == this._units.Count;

            Align(cell, this.IndentsResolved, this._interval, this.AlignmentResolved, firstunit2, lastunit2);

            if (this._panel == null)
            {
              composition.ActiveHeight += cell.Height;
              if (this._margins != null)
                composition.ActiveHeight += this._margins.Top + this._margins.Bottom;
            }

            this._marker = m;

            if (this._report.FileBuffer != null)
              cell.Attach(this._report.FileBuffer);

            this._state = MeasureState.End;
            continue;

          case MeasureState.End:
            // The last line number counts every line laid out since the last Reset; for example
            // First 1 and a marker line index of 17 give 17.
            if (this._lineNumbering != null)
            {
              this._firstLineNumber = this._lineNumbering.First;
              this._lastLineNumber = this._firstLineNumber + this._marker.LineIndex - 1;
            }
            // The units are dropped so that the next layout run composes them again from the
            // atoms.
            this._units = null;
            return MeasureResult.Ok;
        }
      }
    }

    /// <summary>
    /// Processes the component by a visitor.
    /// </summary>
    /// <param name="visitor">The visitor.</param>
    public override void Process(Visitor visitor)
    {
      // The visitor sees the component and then its exit, with no child components visited between
      // them.
      visitor.Process(this);
      visitor.Exit(this);
    }

    /// <summary>
    /// Resets the component to start all over, if necessary.
    /// </summary>
    public override void Reset()
    {
      // Reset drops the cached units, pending frames, the first cell and the marker before the
      // base reset, so the next Measure starts from the first atom.
      this._units = null;
      this._frames.Clear();

      this._firstBody = null;

      this._marker.Reset();

      base.Reset();
    }
#endregion Methods

    #region Properties

    /// <summary>
    /// The shared default style, Arial 12 in black, used whenever a text has no style of its own;
    /// it is static, so every Text instance sees the same object.
    /// </summary>
    public static Style DefaultStyle
    {
      get
      {
        return Text._defaultStyle;
      }
    }

    /// <summary>
    /// Gets or sets the text alignment.
    /// </summary>
    public TextAlignment Alignment
    {
      // The getter creates a private alignment on first use so that callers can change it without
      // touching the shared default; the setter rejects null.
      get
      {
        if (this._alignment == null)
          this._alignment = new TextAlignment();
        return this._alignment;
      }
      set
      {
        if (value == null)
          throw new ArgumentNullException();
        this._alignment = value;
      }
    }

    /// <summary>
    /// Layout reads this property, which returns the shared static default instead of allocating
    /// when no alignment was ever requested.
    /// </summary>
    internal TextAlignment AlignmentResolved
    {
      get
      {
        if (this._alignment == null)
          return Text.DefaultAlignment;
        return this._alignment;
      }
    }

    /// <summary>
    /// Gets the collection of text atoms.
    /// </summary>
    public AtomCollection Atoms
    {
      // The live atom list; adding to it directly bypasses the null-style defaulting that the Add
      // methods perform.
      get
      {
        return this._atoms;
      }
    }

    /// <summary>
    /// Gets or sets the text caption.
    /// </summary>
    public string Caption
    {
      set
      {
        this._caption = value;
      }
      get
      {
        return this._caption;
      }
    }

    /// <summary>
    /// Gets or sets the first letter attributes.
    /// </summary>
    public FirstLetter FirstLetter
    {
      // When set, the first atom, if it is a character, is laid out as a CharFrame sized by this
      // style and its indents instead of as part of a word.
      get
      {
        return this._firstLetter;
      }
      set
      {
        this._firstLetter = value;
      }
    }

    /// <summary>
    /// Gets or sets the text heading.
    /// </summary>
    public TextHeading Heading
    {
      get
      {
        return this._heading;
      }
      set
      {
        this._heading = value;
      }
    }

    /// <summary>
    /// Gets or sets the text indents.
    /// </summary>
    public Indents Indents
    {
      get
      {
        // Created lazily like Alignment; unlike Alignment, the setter accepts null, which makes
        // IndentsResolved fall back to the shared default.
        if (this._indents == null)
          this._indents = new Indents();
        return this._indents;
      }
      set
      {
        this._indents = value;
      }
    }

    /// <summary>
    /// Layout uses this property so that an unset indent never allocates a new object.
    /// </summary>
    internal Indents IndentsResolved
    {
      get
      {
        if (this._indents == null)
          return Text.DefaultIndents;
        return this._indents;
      }
    }

    /// <summary>
    /// Gets or sets the text interval.
    /// </summary>
    public float Interval
    {
      // The extra vertical space added after each line in ComposeBody and between line tops in
      // Align.
      get
      {
        return this._interval;
      }
      set
      {
        this._interval = value;
      }
    }

    /// <summary>
    /// Gets or sets a value indicating whether the text should be kept solid.
    /// </summary>
    public bool KeepSolid
    {
      // When true, Layout moves the whole text to a fresh cell instead of splitting it on the
      // first pass.
      get
      {
        return this._keepSolid;
      }
      set
      {
        this._keepSolid = value;
      }
    }

    /// <summary>
    /// Gets the last line number that is marked by the component.
    /// </summary>
    public int LastLineNumber
    {
      // Meaningful only after Measure has reached End with LineNumbering set; otherwise it keeps
      // its last value.
      get
      {
        return this._lastLineNumber;
      }
    }

    /// <summary>
    /// Gets or sets the text line numbering.
    /// </summary>
    public TextLineNumbering LineNumbering
    {
      get
      {
        return this._lineNumbering;
      }
      set
      {
        this._lineNumbering = value;
      }
    }

    /// <summary>
    /// Gets the text parent.
    /// </summary>
    public object Parent
    {
      // Returns whatever InitializeParent stored, or null if it was never called.
      get
      {
        return this.parent;
      }
    }

    /// <summary>
    /// The pattern most recently passed to ApplyPattern, including null.
    /// </summary>
    public TextPattern Pattern
    {
      get
      {
        return this._pattern;
      }
    }

    /// <summary>
    /// Gets or sets the text style.
    /// </summary>
    public Style Style
    {
      // On first read the default style is cloned, so changes made through this property never
      // alter the shared static default.
      get
      {
        if (this._style == null)
          this._style = Text._defaultStyle.Clone();
        return this._style;
      }
      set
      {
        this._style = value;
      }
    }

    /// <summary>
    /// Returns the shared default without cloning when no private style exists; this is the style
    /// the Add methods use by default.
    /// </summary>
    public Style StyleResolved
    {
      get
      {
        if (this._style == null)
          return Text._defaultStyle;
        return this._style;
      }
    }

    /// <summary>
    /// Gets or sets the tabs.
    /// </summary>
    public Tabs Tabs
    {
      // Created lazily on read, and null is rejected on write.
      get
      {
        if (this._tabs == null)
          this._tabs = new Tabs();
        return this._tabs;
      }
      set
      {
        if (value == null)
          throw new ArgumentNullException();
        this._tabs = value;
      }
    }

    /// <summary>
    /// Returns the shared default tab set when none was created, which keeps ComposeBody's tab
    /// lookup free of null checks.
    /// </summary>
    internal Tabs TabsResolved
    {
      get
      {
        if (this._tabs == null)
          return Text.DefaultTabs;
        return this._tabs;
      }
    }

    /// <summary>
    /// Gets the text component type.
    /// </summary>
    public override ElementType Type
    {
      get
      {
        return ElementType.Text;
      }
    }

#endregion Properties

    #region Fields

    private static Style _defaultStyle = new Style(new Font("Arial", 12), new SolidColorBrush(Colors.Black));
    /// <summary>
    /// A single reader is shared by every Text instance and is used by all the AddRichContent
    /// overloads.
    /// </summary>
    private static HTMLReader _htmlReader = new HTMLReader();

    private Style _style;
    private TextHeading _heading;
    private string _caption;
    private TextAlignment _alignment;
    private float _interval;
    private Indents _indents;
    private Tabs _tabs;
    private TextLineNumbering _lineNumbering;
    /// <summary>
    /// Both line numbers are set only in Measure's End state, and only when LineNumbering is not
    /// null.
    /// </summary>
    private int _firstLineNumber;
    private int _lastLineNumber;
    private FirstLetter _firstLetter;
    private bool _keepSolid;
    private TextPattern _pattern;

    private AtomCollection _atoms;

    /// <summary>
    /// The measured units for the current layout run, built in Start or by GetBounds for Auto
    /// width, and cleared at End and Reset; ComposeBody replaces split words in place inside it.
    /// </summary>
    private UnitCollection _units;
    /// <summary>
    /// Frames that were not placed yet, carried from one cell to the next; ComposeBody removes each
    /// frame it places and adds back frames it had to postpone.
    /// </summary>
    private FrameCollection _frames;

    /// <summary>
    /// The first cell ever accepted, used by GetDestination; cleared by Reset.
    /// </summary>
    private TextComposition _firstBody;

    /// <summary>
    /// The committed layout position, updated only when a cell is accepted.
    /// </summary>
    private Marker _marker;

    /// <summary>
    /// Shared fallback objects returned by the Resolved properties when the instance has none of
    /// its own.
    /// </summary>
    private static Indents DefaultIndents = new Indents();
    private static Tabs DefaultTabs = new Tabs();
    private static TextAlignment DefaultAlignment = new TextAlignment();

    private object parent;

    #endregion Fields

    #region Class 'Marker'

    /// <summary>
    /// A layout position: UnitIndex is the next unit to place and LineIndex counts the lines
    /// already laid out.
    /// </summary>
    private class Marker
    {
      #region Constructor

      public Marker()
      {
      }

      /// <summary>
      /// Used by Layout and Flush to copy the committed position into a working marker.
      /// </summary>
      public Marker(int unitIndex, int lineIndex)
      {
        this._unitIndex = unitIndex;
        this._lineIndex = lineIndex;
      }

      #endregion Constructor

      #region Methods

      /// <summary>
      /// Returns the marker to the start of the text, which also makes ComposeBody apply the
      /// first-line indent again.
      /// </summary>
      public void Reset()
      {
        this._unitIndex = 0;
        this._lineIndex = 0;
      }
      #endregion Methods

      #region Properties

      public int LineIndex
      {
        get
        {
          return this._lineIndex;
        }
        set
        {
          this._lineIndex = value;
        }
      }

      public int UnitIndex
      {
        get
        {
          return this._unitIndex;
        }
        set
        {
          this._unitIndex = value;
        }
      }

      #endregion Properties

      #region Fields

      private int _unitIndex;
      private int _lineIndex;

      #endregion Fields

    }

    #endregion Class 'Marker'

    #region Utility methods

    /// <summary>
    /// Merges the inline images gathered for one line into its ascent and height, sets each image's
    /// vertical offset inside the line, and clears the list so the next line starts empty.
    /// </summary>
    private static void AdjustLine(Line line, ImageCollection images)
    {
      if (images.Count == 0)
        return;

      float imageHeight = 0;
      float imageAscent = 0;

      // The tallest image sets the height of the image block.
      foreach (Blocks.Image image in images)
      {
        if (imageHeight < image.Height)
          imageHeight = image.Height;
      }

      // When every image is shorter than the text ascent, the block takes the text ascent as both
      // its height and its ascent.
      if (imageHeight < line.Ascent)
      {
        imageHeight = line.Ascent;
        imageAscent = line.Ascent;
      }
      else
      {
        // Otherwise each image's alignment suggests an ascent and the largest wins; for a block 40
        // high and a text ascent of 10, Middle gives (40 + 10) / 2 = 25, Bottom gives 40, and Top
        // adds nothing.
        foreach (Blocks.Image image in images)
        {
          float ascent = 0;

          switch (image.Alignment)
          {
            case ImageAlignment.Middle: ascent = (imageHeight + line.Ascent) / 2; break;
            case ImageAlignment.Bottom: ascent = imageHeight; break;
          }

          if (imageAscent < ascent)
            imageAscent = ascent;
        }
      }


      // The text descent is saved before any change, so the text below the baseline keeps its
      // room.
      float line_descent = line.Height - line.Ascent;

      if (line.Ascent < imageAscent)
        line.Ascent = imageAscent;

      if (line.Height < imageHeight)
        line.Height = imageHeight;


      if (line.Ascent + line_descent > line.Height)
        line.Height = line.Ascent + line_descent;

      // An image's Ascent becomes its offset from the top of the block: 0 for Top, centred for
      // Middle, pushed down for Bottom. For a block of 40 and an image of 20 these are 0, 10 and
      // 20, and negative values are clamped to 0.
      foreach (Blocks.Image image in images)
      {
        switch (image.Alignment)
        {
          case ImageAlignment.Top: image.Ascent = 0; break;
          case ImageAlignment.Middle: image.Ascent = (imageHeight - image.Height) / 2; break;
          case ImageAlignment.Bottom: image.Ascent = imageHeight - image.Height; break;
        }

        if (image.Ascent < 0)
          image.Ascent = 0;
      }
      images.Clear();
    }

    /// <summary>
    /// Sets each line's horizontal indent for the chosen alignment, spreads justification space
    /// over units, shifts lines clear of left frames, fixes target destinations, and offsets the
    /// body vertically.
    /// </summary>
    private static void Align(TextComposition body, Indents indents, float interval, TextAlignment alignment, bool first,  bool last)
    {
      // A cell that starts with a Special frame does not receive the first-line indent.
      if (body.Frames.Count > 0 && ((IFrame)body.Frames[0]).Type == FrameType.Special)
        first = false;

      // Extra widths are cleared first, so aligning the same cell again does not add justification
      // twice.
      foreach (Line line in body.Lines)
        foreach (Unit unit in line.Units)
          unit.ExtraWidth = 0;

      // maxIndent is the width available between the left and right indents.
      float maxIndent = body.Scene.Width - indents.Left - indents.Right;

      switch (alignment.Horizontal)
      {
        case Infragistics.Documents.Report.Alignment.Left:

          foreach (Line line in body.Lines)
          {
            line.Indent = indents.Left;
            if (first)
            {
              line.Indent += indents.First;
              first = false;
            }
          }
          break;

        case Infragistics.Documents.Report.Alignment.Center:

          foreach (Line line in body.Lines)
          {
            // Centre alignment: with a width of 400, indents of 20 and 20 and a line of 300, the
            // indent is (360 - 300) / 2 + 20 = 50.
            line.Indent = (maxIndent - line.ActiveWidth) / 2 + indents.Left;
            if (first)
            {
              line.Indent += indents.First;
              first = false;
            }
          }
          break;

        case Infragistics.Documents.Report.Alignment.Right:

          foreach (Line line in body.Lines)
          {
            // Right alignment puts the line's end on the right indent; with the same numbers the
            // indent is 360 - 300 + 20 = 80.
            line.Indent = maxIndent - line.ActiveWidth + indents.Left;
            if (first)
            {
              line.Indent += indents.First;
              first = false;
            }
          }
          break;

        case Infragistics.Documents.Report.Alignment.Justify:

          // lineCount counts down, so it reaches 0 on the body's last line.
          int lineCount = body.Lines.Count;

          foreach (Line line in body.Lines)
          {
            lineCount--;

            // Lines ended by an explicit break have Wrapped set in ComposeBody and are
            // left-aligned rather than stretched.
            if (line.Wrapped)
            {
              line.Indent = indents.Left;
              if (first)
              {
                line.Indent += indents.First;
                first = false;
              }
            }
            else
            {
              // The final line of the whole text, in the cell holding the last unit, is
              // left-aligned too.
              if (last && lineCount == 0)
              {
                line.Indent = indents.Left;
                if (first)
                {
                  line.Indent += indents.First;
                  first = false;
                }
              }
              else
              {
                UnitCollection units = line.Units;

                // After a tab only the units after the last tab are stretched, so tabbed columns
                // stay where they are.
                if (line.LastTabIndex != -1)
                {
                  int index = line.LastTabIndex + 1;
                  int count = line.ActiveCount - 1;

                  if (count - index > 0)
                  {
                    // The gap is shared over the units between the tab and the last active unit;
                    // for maxIndent 360, ActiveWidth 330 and three such units, each gets 10.
                    float delta = (maxIndent - line.ActiveWidth) / (count - index);

                    for (; index < count; index++)
                    {
                      Unit unit = units[index];
                      unit.ExtraWidth = delta;
                    }
                  }
                }
                else
                {
                  // ActiveCount leaves out trailing separators, so the gap goes to the ActiveCount
                  // - 1 units before the last active one; for a gap of 30 and ActiveCount 4, each
                  // of units 0 to 2 gets 10.
                  int count = line.ActiveCount - 1;

                  if (count > 0)
                  {
                    float delta = (maxIndent - line.ActiveWidth) / count;

                    for (int i = 0; i < count; i++)
                    {
                      Unit unit = units[i];
                      unit.ExtraWidth = delta;
                    }
                  }
                }

                line.Indent = indents.Left;
                if (first)
                {
                  line.Indent += indents.First;
                  first = false;
                }
              }
            }
          }
          break;
      }

      // bias is the body's top edge in page coordinates, so that a target's Y is a page position.
      float bias = body.ClientToView(0,0).Y + body.Scene.Top;
      ProjectionPage page = body.Page;
      float top = 0;

      foreach (Line line in body.Lines)
      {
        // Each line moves right by the widest left frame covering its top, which keeps text clear
        // of frames floating on the left.
        line.Indent += GetLeftIndent(body.Frames, top);

        foreach (Blocks.Target target in line.Targets)
        {
          target.Destination.Page = page;
          target.Destination.Y = bias + top;
        }

        top += line.Height + interval;
      }


      // The vertical alignment moves the whole body within any height that is left over: half of
      // it for Middle, all of it for Bottom, and none for Top.
      switch (alignment.Vertical)
      {
        case Infragistics.Documents.Report.Alignment.Top:
          break;

        case Infragistics.Documents.Report.Alignment.Middle:
          body.OffsetY = body.ResidualHeight / 2;
          break;

        case Infragistics.Documents.Report.Alignment.Bottom:
          body.OffsetY = body.ResidualHeight;
          break;
      }
    }

    /// <summary>
    /// Places units from marker.UnitIndex into body as lines. It returns Ok when all units are
    /// placed, BreakBefore when nothing could be placed yet, and ContentBreak when some lines were
    /// placed. When flush is true the height limits are ignored. It changes units by splitting
    /// words, changes frames by placing and postponing them, and moves marker.UnitIndex forward.
    /// </summary>
    private static MeasureResult ComposeBody(TextComposition body, IGraphics graphics, UnitCollection units, FrameCollection frames, Indents indents, Tabs tabs, float interval, Marker marker, bool flush)
    {
      const int Empty = 0;

      // maxWidth is the line width between the indents; frame widths are counted into line.Width
      // instead of being taken off this value.
      float maxWidth = body.Scene.Width - indents.Left - indents.Right;

      Line line = new Line();

      ImageCollection images = new ImageCollection();

      FrameCollection temp = new FrameCollection();

      // countAct counts the units added to the current line; countStd records where the justified
      // run ends, so that ActiveCount = countStd + 1 leaves out trailing separators. For "a", " ",
      // "b", " " it ends at 2, so ActiveCount is 3.
      int countStd = 0;
      int countAct = 0;

      // first is true until a content unit is seen; prune stays true while nothing has been
      // committed, which is when a height failure returns BreakBefore instead of ContentBreak.
      bool first = true;
      bool prune = true;

      // The first-line indent is added only when the text starts at its very first unit.
      if (marker.UnitIndex == 0)
        line.Width += indents.First;
      else
        first = false;

      line.ActiveWidth = line.Width;


      float leftOffset = 0;
      float rightOffset = 0;

      // A frame postponed from an earlier cell is placed at the top of this one if it fits, or
      // always when flushing, and its width is counted into the first line.
      if (frames.Count > 0)
      {
        Frame frame = frames[0];

        if (flush || frame.Height <= body.ResidualHeight)
        {
          if (frame.Alignment == FrameAlignment.Left)
          {
            frame.Y = leftOffset;
            leftOffset += frame.Height;
          }
          else
          {
            frame.Y = rightOffset;
            rightOffset += frame.Height;
          }

          body.Frames.Add(frame);

          prune = false;

          frames.RemoveAt(0);

          line.Width += frame.Width;
          line.ActiveWidth = line.Width;
        }
      }


      int unitIndex = marker.UnitIndex;
      int unitsCount = units.Count;

      while (unitIndex < unitsCount)
      {
        Unit unit = units[unitIndex];
        unit.Reset();

        // Targets take no width; they ride on the current line so that Align can give them its
        // position.
        if (unit.Type == UnitType.Target)
        {
          line.Targets.Add((Blocks.Target)unit);
          unitIndex++;
          continue;
        }


        // A frame met before any content is placed at once beside the first line; later frames
        // wait in temp until the current line is committed and then join the pending list.
        if (unit.Type == UnitType.Frame)
        {
          Frame frame = (Frame)unit;

          if (first)
          {
            // A leading frame taller than the space left sends the whole text to the next cell
            // unless flushing.
            if (!flush && body.ResidualHeight < frame.Height)
              return MeasureResult.BreakBefore;

            if (marker.UnitIndex == 0)
              line.Width -= indents.First; // just for the sake of simplicity

            line.Width += frame.Width;
            line.ActiveWidth = line.Width;

            if (frame.Alignment == FrameAlignment.Left)
              leftOffset += frame.Height;
            else
              rightOffset += frame.Height;

            body.Frames.Add(frame);

            prune = false;

            marker.UnitIndex = 1;
          }
          else
            temp.Add(frame);

          first = false;

          unitIndex++;
          continue;
        }

        first = false;


        // The unit's width is added before the overflow test and taken back if it does not fit.
        line.Width += unit.Width;


        // Separators never cause a wrap, so trailing spaces may run past maxWidth without moving
        // to the next line.
        if (unit.Type != UnitType.Separator)
        {
          if (line.Width > maxWidth)
          {
            line.Width -= unit.Width;

            bool complete = false;

            // A unit is split only when the line is still empty or the unit is wider than a whole
            // line; otherwise it moves whole to the next line.
            if (countAct <= Empty || unit.Width > maxWidth)
            {
              if (unit.Type == UnitType.Word || unit.Type == UnitType.MixedWord)
              {
                Word wordStart = (Word)unit;
                Word wordEnd = null;
                Word word = null;

                if (unit.Type == UnitType.Word)
                {
                  word = new Word(wordStart.Style, wordStart.Hyperlink);
                  wordEnd = new Word(wordStart.Style, wordStart.Hyperlink);
                  // The remaining width is the limit, and an empty line forces at least one
                  // character into the head so the layout always advances.
                  SplitWord(graphics, wordStart, word, wordEnd, maxWidth - line.Width, countAct <= Empty);
                }
                else
                {
                  word = new MixedWord(wordStart.Style, wordStart.Hyperlink);
                  wordEnd = new MixedWord(wordStart.Style, wordStart.Hyperlink);
                  SplitWord(graphics, (MixedWord)wordStart, (MixedWord)word, (MixedWord)wordEnd, maxWidth - line.Width, countAct <= Empty);
                }

                // A non-empty head ends the current line and becomes part of its justified run.
                if (word.Width > 0)
                {
                  word.Height = wordStart.Height;
                  word.Ascent = wordStart.Ascent;
                  line.Units.Add(word);

                  line.Width += word.Width;
                  line.ActiveWidth = line.Width;

                  if (line.Height < word.Height)
                    line.Height = word.Height;
                  if (line.Ascent < word.Ascent)
                    line.Ascent = word.Ascent;

                  countStd = countAct;
                }

                // The original unit is replaced by the head and the tail is inserted after it; for
                // example "abcdefgh" with room for five characters becomes "abcde" then "fgh", and
                // unitsCount grows by one.
                units.RemoveAt(unitIndex);
                units.Insert(unitIndex, word);

                if (wordEnd.Width > 0)
                {
                  wordEnd.Height = wordStart.Height;
                  wordEnd.Ascent = wordStart.Ascent;
                  units.Insert(unitIndex + 1, wordEnd);

                  unitsCount++;
                }

                complete = true;
              }
            }

            // The line is closed at this point, and the inline images on it are folded into its
            // metrics before the height test.
            line.ActiveCount = countStd + 1;

            AdjustLine(line, images);

            // A line taller than the space left ends this cell: with nothing committed yet the
            // result is BreakBefore, otherwise ContentBreak.
            if (!flush && body.ResidualHeight < line.Height)
            {
              if (complete)
              {
                units.RemoveAt(unitIndex);
                units.RemoveAt(unitIndex);
                units.Insert(unitIndex, unit);
              }

              if (prune)
                return MeasureResult.BreakBefore;
              else
              {
                // The reported height is raised to the bottom of the floating frames, so a frame
                // taller than the text is still counted.
                float limit = body.ActiveHeight;
                if (limit < leftOffset)
                  limit = leftOffset;
                if (limit < rightOffset)
                  limit = rightOffset;

                body.ActiveHeight = limit;

                return MeasureResult.ContentBreak;
              }
            }

            // Committing a line adds its height plus the interval and clears prune, so any later
            // failure in this cell is a ContentBreak.
            body.ActiveHeight += line.Height + interval;
            body.Lines.Add(line);
            prune = false;

            // Frames postponed while this line was built become pending now, in their original
            // order.
            foreach (Frame frame in temp)
              frames.Add(frame);

            temp.Clear();

            // Each frame column starts no higher than the text, so a new frame is placed below
            // what is already laid out.
            float height = body.ActiveHeight;
            if (leftOffset < height)
              leftOffset = height;
            if (rightOffset < height)
              rightOffset = height;

            // The next pending frame is tried against its own column. ActiveHeight is set to that
            // column's offset for the ResidualHeight test and restored afterwards.
            if (frames.Count > 0)
            {
              Frame frame = frames[0];

              if (frame.Alignment == FrameAlignment.Left)
              {
                body.ActiveHeight = leftOffset;

                if (flush || frame.Height <= body.ResidualHeight)
                {
                  frame.Y = leftOffset;
                  body.Frames.Add(frame);

                  prune = false;
                  leftOffset += frame.Height;
                  frames.RemoveAt(0);
                }
              }
              else
              {
                body.ActiveHeight = rightOffset;

                if (flush || frame.Height <= body.ResidualHeight)
                {
                  frame.Y = rightOffset;
                  body.Frames.Add(frame);

                  prune = false;
                  rightOffset += frame.Height;
                  frames.RemoveAt(0);
                }
              }
            }

            body.ActiveHeight = height;

            line = new Line();
            countStd = Empty;
            countAct = Empty;

            // The new line starts with the width of the frames that overlap the current height.
            line.Width = GetTotalIndent(body.Frames, body.ActiveHeight);

            // After a split the head has already ended the line, so the next unit visited is the
            // tail.
            if (complete)
            {
              line.ActiveWidth = line.Width;

              unitIndex++;

              marker.UnitIndex = unitIndex;

              continue;
            }

            // A leader starting a new line fills all of the width that is left.
            if (unit.Type == UnitType.Leader)
            {
              unit.Width = maxWidth - line.Width;
              line.Width = maxWidth;
            }
            else
            {
              // When frames make the new line too narrow for the word, the loop visits the same
              // unit again on the empty line, where it can be split.
              if (line.Width + unit.Width > maxWidth)
              {
                  if (unit.Type == UnitType.Word || unit.Type == UnitType.MixedWord)
                  {
                    line.ActiveWidth = line.Width;
                    marker.UnitIndex = unitIndex - 1;
                    continue;
                  }
              }

              line.Width += unit.Width;
            }

            line.ActiveWidth = line.Width;

            marker.UnitIndex = unitIndex;
          }
          else
          {
            // A leader that fits stretches to the right edge, so anything after it on the same
            // line overflows.
            if (unit.Type == UnitType.Leader)
            {
              line.Width -= unit.Width;
              unit.Width = maxWidth - line.Width;
              line.Width = maxWidth;
            }

            line.ActiveWidth = line.Width;

            // A fitting non-separator moves the end of the justified run up to itself.
            countStd = countAct;
          }
        }

        // Inline images do not raise the line height directly; AdjustLine handles them once the
        // line closes.
        if (unit.Type == UnitType.Image)
          images.Add((Blocks.Image)unit);
        else
        {
          if (line.Height < unit.Height)
            line.Height = unit.Height;
          if (line.Ascent < unit.Ascent)
            line.Ascent = unit.Ascent;
        }

        line.Units.Add(unit);
        countAct++;

        if (unit.Type == UnitType.Separator)
        {
          bool lineEnds = false;

          switch (((ISeparator)unit).Type)
          {
            case SeparatorType.Tab:
              {
                // The tab width is the distance from the current line width to the next tab stop,
                // with the right frame indent included; with no frames, a line width of 50 and a
                // stop at 72 give a tab 22 wide.
                float totalIndent = GetRightIndent(body.Frames, body.ActiveHeight);

                Tab tab = tabs.GetTab(line.Width - totalIndent);
                totalIndent += tab.Offset;
                ((TabSeparator)unit).Leader = tab.Leader;

                // A tab stop past the right edge ends the line when other units come before the
                // tab. Stepping unitIndex back makes the tab the first unit of the next line.
                if (totalIndent > maxWidth)
                {
                  if (countAct > 1)
                  {
                    line.Units.RemoveAt(line.Units.Count - 1);

                    lineEnds = true;

                    unitIndex--;

                    break;
                  }

                  // A tab alone on the line fills the rest of it.
                  unit.Width = maxWidth - line.Width;
                  line.Width = maxWidth;
                  line.ActiveWidth = line.Width;

                  countStd = countAct - 1;
                }
                else
                {
                  unit.Width = totalIndent - line.Width;
                  line.Width += unit.Width;
                  line.ActiveWidth = line.Width;

                  countStd = countAct - 1;
                }

                // The position of the last tab tells Align's justification where stretching may
                // begin.
                if (!lineEnds)
                  line.LastTabIndex = countAct - 1;

                break;
              }

            case SeparatorType.EOL:
              {
                // An explicit line break marks the line as Wrapped, which keeps it out of
                // justification.
                line.Wrapped = true;
                lineEnds = true;
                break;
              }
          }

          if (lineEnds)
          {
            line.ActiveCount = countStd + 1;

            // Closing the line folds in its images and then applies the same height test as an
            // overflow.
            AdjustLine(line, images);

            if (!flush && body.ResidualHeight < line.Height)
            {
              if (prune)
                return MeasureResult.BreakBefore;
              else
              {
                float limit = body.ActiveHeight;
                if (limit < leftOffset)
                  limit = leftOffset;
                if (limit < rightOffset)
                  limit = rightOffset;

                body.ActiveHeight = limit;

                return MeasureResult.ContentBreak;
              }
            }

            body.ActiveHeight += line.Height;
            // No interval is added after the text's last unit, so a trailing break adds no extra
            // space.
            if (unitIndex < unitsCount - 1)
              body.ActiveHeight += interval;
            body.Lines.Add(line);

            prune = false;

            foreach (Frame frame in temp)
              frames.Add(frame);

            temp.Clear();

            float height = body.ActiveHeight;
            if (leftOffset < height)
              leftOffset = height;
            if (rightOffset < height)
              rightOffset = height;

            if (frames.Count > 0)
            {
              Frame frame = frames[0];

              if (frame.Alignment == FrameAlignment.Left)
              {
                body.ActiveHeight = leftOffset;

                // At an explicit break a pending frame is placed only when it fits the residual
                // height.
                if (frame.Height <= body.ResidualHeight)
                {
                  frame.Y = leftOffset;
                  body.Frames.Add(frame);

                  prune = false;
                  leftOffset += frame.Height;
                  frames.RemoveAt(0);
                }
              }
              else
              {
                body.ActiveHeight = rightOffset;

                if (frame.Height <= body.ResidualHeight)
                {
                  frame.Y = rightOffset;
                  body.Frames.Add(frame);

                  prune = false;
                  rightOffset += frame.Height;
                  frames.RemoveAt(0);
                }
              }
            }

            body.ActiveHeight = height;

            line = new Line();
            line.Width = GetTotalIndent(body.Frames, body.ActiveHeight);
            line.ActiveWidth = line.Width;

            // The committed position moves past the separator, so a later break resumes on the
            // following unit.
            marker.UnitIndex = unitIndex + 1;

            countStd = Empty;
            countAct = Empty;
          }
        }

        unitIndex++;
      }
      // while (unitIndex < unitsCount)


      if (line.Units.Count > 0 || line.Targets.Count > 0)
      {
        // A last line without a closing separator is committed here, provided it holds units or
        // targets.
        line.ActiveCount = countStd + 1;

        AdjustLine(line, images);

        if (!flush && body.ResidualHeight < line.Height)
        {
          if (prune)
            return MeasureResult.BreakBefore;
          else
          {
            float limit = body.ActiveHeight;
            if (limit < leftOffset)
              limit = leftOffset;
            if (limit < rightOffset)
              limit = rightOffset;

            body.ActiveHeight = limit;

            return MeasureResult.ContentBreak;
          }
        }

        body.ActiveHeight += line.Height;
        body.Lines.Add(line);

        prune = false;
      }

      // Here unitIndex equals the unit count, which Measure uses to see that the last unit has
      // been placed.
      marker.UnitIndex = unitIndex;


      // Frames still waiting in temp become pending, so they are placed below the text or carried
      // to the next cell.
      if (temp.Count > 0)
      {
        foreach (Frame frame in temp)
          frames.Add(frame);

        temp.Clear();
      }

      // Remaining frames are stacked below the text, and each column starts at the tallest of the
      // text and the two frame columns.
      float maxHeight = body.ActiveHeight;

      if (frames.Count > 0)
      {
        if (maxHeight < leftOffset)
          maxHeight = leftOffset;

        if (maxHeight < rightOffset)
          maxHeight = rightOffset;

        leftOffset = maxHeight;
        rightOffset = maxHeight;

        while (frames.Count > 0)
        {
          Frame frame = frames[0];

          if (frame.Alignment == FrameAlignment.Left)
          {
            body.ActiveHeight = leftOffset;

            // A frame that does not fit breaks the cell; it stays in the pending list for the next
            // cell.
            if (!flush && body.ResidualHeight < frame.Height)
            {
              if (prune)
                return MeasureResult.BreakBefore;

              return MeasureResult.ContentBreak;
            }

            frame.Y = leftOffset;
            body.Frames.Add(frame);

            prune = false;
            leftOffset += frame.Height;
            frames.RemoveAt(0);
          }
          else
          {
            body.ActiveHeight = rightOffset;

            if (!flush && body.ResidualHeight < frame.Height)
            {
              if (prune)
                return MeasureResult.BreakBefore;

              return MeasureResult.ContentBreak;
            }

            frame.Y = rightOffset;
            body.Frames.Add(frame);

            prune = false;
            rightOffset += frame.Height;
            frames.RemoveAt(0);
          }
        }
      }

      // The final ActiveHeight covers the text and both frame columns.
      if (maxHeight < leftOffset)
        maxHeight = leftOffset;

      if (maxHeight < rightOffset)
        maxHeight = rightOffset;

      body.ActiveHeight = maxHeight;

      return MeasureResult.Ok;
    }

    /// <summary>
    /// Turns the atoms into measured units. Non-character atoms first become characters: merge
    /// codes through the callback, dates from DateTime.Now, page numbers from the composition's
    /// page, and leaders as a glyph. The characters are then grouped into words between separators,
    /// and a change of style or hyperlink inside a word turns it into a MixedWord made of bricks.
    /// </summary>
    private static UnitCollection ComposeUnits(Text text, Composition composition, IGraphics graphics)
    {
      UnitCollection units = new UnitCollection();

      char[] ch = null;

      Style style = DefaultStyle;
      Hyperlink hyperlink = null;

      Style lastStyle = null;
      Style lowerStyle = null;
      Style upperStyle = null;

      Hyperlink lastHyperlink = null;

      float offset = 0;
      float height = 0;
      float ascent = 0;

      Word lastWord = null;
      MixedWord lastMixedWord = null;
      MixedWord.Brick brick = null;

      // first is true only while the first atom is handled, which is the only time FirstLetter
      // applies.
      bool first = true;

      foreach (Atom atom in text.Atoms)
      {
        switch (atom.Type)
        {
          case AtomType.Char:
            {
              Atoms.Char chr = (Atoms.Char)atom;

              // When FirstLetter is set, the first character becomes a CharFrame sized by the
              // first-letter font plus its indents; the switch ends here with ch still null, so
              // the character is not added to a word.
              if (first)
              {
                FirstLetter fl = text.FirstLetter;

                if (fl != null)
                {
                  graphics.Font = fl.Style.Font;

                  CharFrame frame = new CharFrame(fl.Style, chr.Hyperlink, chr.Value, fl.Indents);
                  frame.Width = graphics.GetCharWidth(frame.Value) + fl.Indents.Left + fl.Indents.Right;
                  frame.Height = graphics.FontMetrics.Height + fl.Indents.Top + fl.Indents.Bottom;
                  units.Add(frame);

                  lastStyle = null;
                  lastHyperlink = null;
                  lastWord = null;
                  break;
                }
              }

              // A character atom yields one character, which is measured with its own style and
              // hyperlink.
              ch = new char[] { chr.Value };

              style = chr.Style;
              hyperlink = chr.Hyperlink;
            }
            break;

          case AtomType.Image:
            {
              Atoms.Image i = (Atoms.Image)atom;

              // Left and right images become floating frames; every other alignment gives an
              // inline image unit whose width and height include the indents.
              if (i.Alignment == ImageAlignment.Left || i.Alignment == ImageAlignment.Right)
              {
                ImageFrame frame;

                if (i.Alignment == ImageAlignment.Left)
                {
                  frame = new ImageFrame(i.Hyperlink, i.Value, i.Indents, FrameAlignment.Left);
                }
                else
                {
                  frame = new ImageFrame(i.Hyperlink, i.Value, i.Indents, FrameAlignment.Right);
                }


                frame.Width = i.Size.Width + i.Indents.Left + i.Indents.Right;
                frame.Height = i.Size.Height + i.Indents.Top + i.Indents.Bottom;

                units.Add(frame);
              }
              else
              {
                Unit unit;

                unit = new Blocks.Image(i.Hyperlink, i.Value, i.Indents, i.Alignment);

                unit.Width = i.Size.Width + i.Indents.Left + i.Indents.Right;
                unit.Height = i.Size.Height + i.Indents.Top + i.Indents.Bottom;

                units.Add(unit);
              }

              // Resetting lastStyle, lastHyperlink and lastWord after a non-text unit forces the
              // next characters to reload the font and start a new word.
              lastStyle = null;
              lastHyperlink = null;
              lastWord = null;
            }
            break;

          case AtomType.MergeCode:
            {
              MergeCode mc = (MergeCode)atom;

              // With no Callback, or a null reply, ch stays null and the merge code adds no units.
              if (text.Report.Callback != null)
              {
                string chars = text.Report.Callback.OnMergeCode(mc.Name);
                if (chars != null)
                {
                  chars = chars.Replace("\r\n", "\r"); // for line breaks embedded in MergeCodes
                  ch = chars.ToCharArray();
                }
              }

              style = mc.Style;
              hyperlink = mc.Hyperlink;
            }
            break;

          case AtomType.DateTime:
            {
              Atoms.DateTime dt = (Atoms.DateTime)atom;

              // The date text is formatted from the current time with the stored format, so each
              // composition can show a different value.
              ch = System.DateTime.Now.ToString(dt.Format).ToCharArray();
              style = dt.Style;
              hyperlink = dt.Hyperlink;
            }
            break;

          case AtomType.PageNumber:
            {
              PageNumber pn = (PageNumber)atom;

              // The number comes from the page of the composition being measured.
              ch = composition.Page.FormattedNumber(pn.Format, "{0}").ToCharArray();
              style = pn.Style;
              hyperlink = pn.Hyperlink;
            }
            break;

          case AtomType.Leader:
            {
              Atoms.Leader leader = (Atoms.Leader)atom;

              // The leader glyph is '.', '-', '_' or a space according to the format.
              ch = new char[1];
              switch (leader.Format)
              {
                case LeaderFormat.Dots: ch[0] = '.'; break;
                case LeaderFormat.Dashes: ch[0] = '-'; break;
                case LeaderFormat.Lines: ch[0] = '_'; break;
                case LeaderFormat.Spaces: ch[0] = ' '; break;
              }

              style = leader.Style;
              hyperlink = leader.Hyperlink;
            }
            break;

          case AtomType.Target:
            {
              Atoms.Target target = (Atoms.Target)atom;

              // The target unit carries the destination object shared with the report's target, so
              // Align's changes reach it.
              units.Add(new Blocks.Target(target.Value.Destination));

              lastStyle = null;
              lastHyperlink = null;
              lastWord = null;

              break;
            }
        }

        // From here on, the characters from any text-producing atom are measured and grouped.
        if (ch != null)
        {
          bool styleChanged = false; // style changed
          // A style change reloads the font and character spacing and refreshes ascent, descent
          // and height from the font metrics.
          if (lastStyle != style)
          {
            lastStyle = style;

            styleChanged = true;

            graphics.Font = lastStyle.Font;
            graphics.CharSpacing = lastStyle.CharSpacing;
            FontMetrics metrics = graphics.FontMetrics;

            ascent = metrics.Ascent;
            offset = metrics.Descent;
            height = metrics.Height;

            // For subscript and superscript, the metrics come from Font, and the graphics font
            // then switches to GetFont() for character widths; subscript's ascent becomes that
            // font's height minus Font's descent.
            if (lastStyle.FontVariant == FontVariant.Subscript || lastStyle.FontVariant == FontVariant.Superscript)
            {
              graphics.Font = lastStyle.GetFont();

              if (lastStyle.FontVariant == FontVariant.Subscript)
                ascent = graphics.FontMetrics.Height - offset;
            }
          }

          bool hyperlinkChanged = false; // hyperlink changed
          if (lastHyperlink != hyperlink)
          {
            lastHyperlink = hyperlink;

            hyperlinkChanged = true;
          }

          // A leader becomes one unit measured from a single glyph; ComposeBody later stretches it
          // to fill its line.
          if (atom.Type == AtomType.Leader)
          {
            char ch0 = ch[0];
            float cw = graphics.GetCharWidth(ch0);

            Blocks.Leader leader = new Blocks.Leader(lastStyle, lastHyperlink, ch0, cw);
            leader.FixedWidth = cw * 3; // 3 characters
            leader.Height = height;
            leader.Ascent = ascent;
            units.Add(leader);

            lastWord = null;
          }
          else
          {
            // For SmallCaps, lowercase letters are uppercased and drawn with upperStyle, built
            // from GetFont(), while other characters use lowerStyle, built from Font. cap records
            // which of the two is active, so "Hello" becomes one MixedWord with two bricks.
            bool cap = true;

            if (lastStyle.FontVariant == FontVariant.SmallCaps)
            {
              lowerStyle = new Style(lastStyle.Font, lastStyle.Brush);
              lowerStyle.CharSpacing = lastStyle.CharSpacing;
              lowerStyle.WordSpacing = lastStyle.WordSpacing;

              upperStyle = new Style(lastStyle.GetFont(), lastStyle.Brush);
              upperStyle.CharSpacing = lastStyle.CharSpacing;
              upperStyle.WordSpacing = lastStyle.WordSpacing;

              lastStyle = lowerStyle;
            }

            int count = ch.Length;

            for (int i = 0; i < count; i++)
            {
              char chr = ch[i];

              // AllCaps is read from the atom's style, so every character is uppercased in the
              // same font.
              if (style.FontVariant == FontVariant.AllCaps)
                chr = char.ToUpper(chr);
              else if (style.FontVariant == FontVariant.SmallCaps)
              {
                if (char.IsLower(chr))
                {
                  chr = char.ToUpper(chr);

                  if (cap)
                  {
                    lastStyle = upperStyle;
                    styleChanged = true;

                    cap = false;
                  }
                }
                else if (!cap)
                {
                  lastStyle = lowerStyle;
                  styleChanged = true;

                  cap = true;
                }

                // After a small-caps switch the font and metrics are reloaded, so the width below
                // is measured in the right font.
                if (styleChanged)
                {
                  graphics.Font = lastStyle.Font;
                  graphics.CharSpacing = lastStyle.CharSpacing;
                  FontMetrics metrics = graphics.FontMetrics;

                  ascent = metrics.Ascent;
                  offset = metrics.Descent;
                  height = metrics.Height;
                }
              }

              float charwidth = graphics.GetCharWidth(chr);

              Separator separator = null;

              // Tab, carriage return, line feed and space become separators; every other character
              // joins the current word.
              switch (chr)
              {
                case '\t': separator = new TabSeparator(lastStyle, lastHyperlink); break;
                case '\r':
                case '\n': separator = new EOLSeparator(lastStyle, lastHyperlink); separator.Width = 10; break; // dummy width
                case ' ':
                  {
                    separator = new SpaceSeparator(lastStyle, lastHyperlink);
                    // A non-zero WordSpacing replaces the measured width of a space.
                    if (lastStyle.WordSpacing != 0)
                      separator.Width = lastStyle.WordSpacing;
                    else
                      separator.Width = charwidth;

                    break;
                  }
              }

              if (separator != null)
              {
                separator.Height = height;
                separator.Ascent = ascent;

                units.Add(separator);

                lastWord = null;
              }
              else
              {
                // A new word starts after a separator or a non-text unit; a style or hyperlink
                // change inside a word turns it into a MixedWord instead.
                if (lastWord == null || styleChanged || hyperlinkChanged)
                {
                  if (lastWord == null)
                  {
                    lastWord = new Word(lastStyle, lastHyperlink);
                    units.Add(lastWord);
                  }
                  else
                  {
                    // A plain Word is converted by copying its text into a first brick and
                    // swapping it for the last unit in the list; this relies on lastWord always
                    // being the unit added last, which every path that adds another unit keeps
                    // true by clearing lastWord.
                    if (lastWord.Type == UnitType.Word)
                    {
                      lastMixedWord = new MixedWord(lastWord.Style, lastWord.Hyperlink, lastWord.Text);
                      lastMixedWord.Width = lastWord.Width;
                      lastMixedWord.Height = lastWord.Height;
                      lastMixedWord.Ascent = lastWord.Ascent;

                      brick = new MixedWord.Brick(lastWord.Style, lastWord.Hyperlink, lastWord.Text.Clone());
                      brick.Width = lastWord.Width;
                      brick.Height = lastWord.Height;
                      brick.Ascent = lastWord.Ascent;
                      lastMixedWord.Bricks.Add(brick);

                      units.RemoveAt(units.Count - 1);
                      units.Add(lastMixedWord);
                    }
                    else
                    {
                      lastMixedWord = (MixedWord)lastWord;
                    }

                    // Each new style or hyperlink run inside a MixedWord gets its own brick, which
                    // collects the characters that follow.
                    brick = new MixedWord.Brick(lastStyle, lastHyperlink);
                    brick.Height = height;
                    brick.Ascent = ascent;

                    lastMixedWord.Bricks.Add(brick);

                    lastWord = lastMixedWord;
                  }

                  if (lastWord.Ascent < ascent)
                    lastWord.Ascent = ascent;

                  if (lastWord.Height < height)
                    lastWord.Height = height;
                }

                // The word keeps all its characters, and for a MixedWord the current brick keeps
                // the same characters again so each brick can be drawn in its own style.
                lastWord.Width += charwidth;
                lastWord.Text.Add(chr);

                if (lastWord.Type == UnitType.MixedWord)
                {
                  brick.Width += charwidth;
                  brick.Text.Add(chr);
                }
              }

              // The flags are cleared so that only the first character of a run creates a new
              // brick.
              styleChanged = false;
              hyperlinkChanged = false;
            }
          }

          ch = null;
        }

        first = false;
      }

      return units;
    }

    /// <summary>
    /// Returns the width of the widest left frame whose span from Y up to Y + Height contains y;
    /// for a frame at Y 0, 50 high and 80 wide, y = 49 gives 80 and y = 50 gives 0.
    /// </summary>
    private static float GetLeftIndent(FrameCollection frames, float y)
    {
      float indent = 0;

      foreach (Frame frame in frames)
      {
        if (frame.Alignment == FrameAlignment.Left && y >= frame.Y && y < frame.Y + frame.Height && indent < (float)frame.Width)
          indent = frame.Width;
      }

      return indent;
    }

    /// <summary>
    /// The same test as GetLeftIndent, for frames aligned to the right.
    /// </summary>
    private static float GetRightIndent(FrameCollection frames, float y)
    {
      float indent = 0;

      foreach (Frame frame in frames)
      {
        if (frame.Alignment == FrameAlignment.Right && y >= frame.Y && y < frame.Y + frame.Height && indent < (float)frame.Width)
          indent = frame.Width;
      }

      return indent;
    }

    /// <summary>
    /// Adds the widest left and the widest right frame covering y; ComposeBody uses this as the
    /// starting width of a new line.
    /// </summary>
    private static float GetTotalIndent(FrameCollection frames, float y)
    {
      float lIndent = 0, rIndent = 0;

      foreach (Frame frame in frames)
      {
        if (y >= frame.Y && y < frame.Y + frame.Height)
        {
          if (frame.Alignment == FrameAlignment.Left)
          {
            if (lIndent < (float)frame.Width)
              lIndent = frame.Width;
          }
          else
          {
            if (rIndent < (float)frame.Width)
              rIndent = frame.Width;
          }
        }
      }

      return lIndent + rIndent;
    }

    /// <summary>
    /// Splits the word given as word into the head wordStart and the tail wordEnd. Characters go to
    /// the head while their running width fits, with first forcing at least one. After the first
    /// character that does not fit, all the rest go to the tail. With characters 8 wide and a limit
    /// of 20, "abcd" splits into "ab" and "cd".
    /// </summary>
    private static void SplitWord(IGraphics graphics, Word word, Word wordStart, Word wordEnd, float width, bool first)
    {
      // Widths are measured with the style's GetFont() and character spacing.
      graphics.Font = word.Style.GetFont();
      graphics.CharSpacing = word.Style.CharSpacing;

      bool fitting = true;

      float fl = 0;

      foreach (char ch in word.Text)
      {
        float cw = graphics.GetCharWidth(ch);

        if (fitting)
        {
          fl += cw;

          if (fl <= width || first)
          {
            wordStart.Text.Add(ch);
            wordStart.Width = fl;

            first = false;
          }
          else
            fitting = false;
        }

        if (!fitting)
        {
          wordEnd.Text.Add(ch);
          wordEnd.Width += cw;
        }
      }
    }

    /// <summary>
    /// Whole bricks go to the head while they fit. The first brick that does not fit is split
    /// character by character into the new bricks bs and be, and every later brick goes whole to
    /// the tail.
    /// </summary>
    private static void SplitWord(IGraphics graphics, MixedWord word, MixedWord wordStart, MixedWord wordEnd, float width, bool first)
    {
      bool fitting = true;

      float pc = 0;

      foreach (MixedWord.Brick brick in word.Bricks)
      {
        if (fitting)
        {
          if (pc + brick.Width <= width)
          {
            pc += brick.Width;

            wordStart.Bricks.Add(brick);

            wordStart.Text.Add(brick.Text);
            wordStart.Width = pc;

            if (wordStart.Height < brick.Height)
              wordStart.Height = brick.Height;
            if (wordStart.Ascent < brick.Ascent)
              wordStart.Ascent = brick.Ascent;

            first = false;
          }
          else
          {
            // The font is switched to the brick's own style so that the character widths match
            // that brick.
            graphics.Font = brick.Style.GetFont();
            graphics.CharSpacing = brick.Style.CharSpacing;

            MixedWord.Brick bs = new MixedWord.Brick(brick.Style, brick.Hyperlink);
            bs.Height = brick.Height;
            bs.Ascent = brick.Ascent;
            wordStart.Bricks.Add(bs);

            MixedWord.Brick be = new MixedWord.Brick(brick.Style, brick.Hyperlink);
            be.Height = brick.Height;
            be.Ascent = brick.Ascent;
            wordEnd.Bricks.Add(be);

            foreach (char ch in brick.Text)
            {
              float cw = graphics.GetCharWidth(ch);

              if (fitting)
              {
                pc += cw;

                if (pc <= width || first)
                {
                  wordStart.Text.Add(ch);
                  wordStart.Width = pc;

                  bs.Text.Add(ch);
                  bs.Width += cw;

                  first = false;
                }
                else
                  fitting = false;
              }

              if (!fitting)
              {
                wordEnd.Text.Add(ch);
                wordEnd.Width += cw;

                be.Text.Add(ch);
                be.Width += cw;
              }
            }

            // The head and tail take the larger height and ascent of their split halves.
            if (wordStart.Height < bs.Height)
              wordStart.Height = bs.Height;
            if (wordStart.Ascent < bs.Ascent)
              wordStart.Ascent = bs.Ascent;

            if (wordEnd.Height < be.Height)
              wordEnd.Height = be.Height;
            if (wordEnd.Ascent < be.Ascent)
              wordEnd.Ascent = be.Ascent;

            // After the split brick, fitting stays false, so all later bricks go whole to the
            // tail.
            fitting = false;
          }
        }
        else
        {
          wordEnd.Bricks.Add(brick);
          wordEnd.Text.Add(brick.Text);
          wordEnd.Width += brick.Width;

          if (wordEnd.Ascent < brick.Ascent)
            wordEnd.Ascent = brick.Ascent;
          if (wordEnd.Height < brick.Height)
            wordEnd.Height = brick.Height;
        }
      }
    }

    #endregion Utility methods

  }
}
