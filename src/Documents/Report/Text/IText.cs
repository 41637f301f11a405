/*
 * Defines the members a flowing text block exposes: box layout properties, a family of Add methods
 * for content, and settings for the whole text such as alignment, indents, tabs and line
 * numbering. Most Add methods come in four forms: plain, with a Style, with a Hyperlink, or with
 * both.
 */
using System;
using Infragistics.Documents.Graphics;
using Infragistics.Documents.Report.Text.Atoms;
using Infragistics.Documents.Report.Text.Blocks;

namespace Infragistics.Documents.Report.Text
{
	using Image = Infragistics.Documents.Graphics.Image;

	/// <summary>
	/// Flowing rich text block: plain and styled content, images, hyperlinks, page numbers,
	/// date/time, merge codes, leaders and targets.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible( true )]
	public interface IText
	{
		/// <summary>
		/// These six box properties, from Width to Background, appear with the same types on ITree
		/// as well.
		/// </summary>
		Width Width { get; set; }
		Height Height { get; set; }
		Borders Borders { get; set; }
		Margins Margins { get; set; }
		Paddings Paddings { get; set; }
		Background Background { get; set; }
		/// <summary>
		/// This is get-only, unlike the settable Style property further down; the two are separate
		/// members.
		/// </summary>
		Style StyleResolved { get; }

		/// <summary>
		/// The size the text needs when laid out alone.
		/// </summary>
		Size Measure();
		/// <summary>
		/// Character content can be a single char, a char array or a string, each optionally with a
		/// Style, a Hyperlink or both.
		/// </summary>
		void AddContent(char ch);
		void AddContent(char ch, Style style);
		void AddContent(char ch, Hyperlink hyperlink);
		void AddContent(char ch, Style style, Hyperlink hyperlink);
		void AddContent(char[] text);
		void AddContent(char[] text, Style style);
		void AddContent(char[] text, Hyperlink hyperlink);
		void AddContent(char[] text, Style style, Hyperlink hyperlink);
		void AddContent(string text);
		void AddContent(string text, Style style);
		void AddContent(string text, Hyperlink hyperlink);
		void AddContent(string text, Style style, Hyperlink hyperlink);
		/// <summary>
		/// Image overloads combine an optional Size, Indents and ImageAlignment. A Hyperlink is
		/// accepted only in the two forms that also take a Size and an alignment.
		/// </summary>
		void AddContent(Image image);
		void AddContent(Image image, Size size);
		void AddContent(Image image, Infragistics.Documents.Report.Indents indents);
		void AddContent(Image image, ImageAlignment alignment);
		void AddContent(Image image, Infragistics.Documents.Report.Indents indents, ImageAlignment alignment);
		void AddContent(Image image, Size size, ImageAlignment alignment);
		void AddContent(Image image, Size size, Infragistics.Documents.Report.Indents indents, ImageAlignment alignment);
		void AddContent(Image image, Size size, ImageAlignment alignment, Hyperlink hyperlink);
		void AddContent(Image image, Size size, Infragistics.Documents.Report.Indents indents, ImageAlignment alignment, Hyperlink hyperlink);
		void AddDateTime(string format);
		void AddDateTime(string format, Style style);
		void AddDateTime(string format, Hyperlink hyperlink);
		void AddDateTime(string format, Style style, Hyperlink hyperlink);
		void AddLeader(LeaderFormat format);
		void AddLeader(LeaderFormat format, Style style);
		void AddLeader(LeaderFormat format, Hyperlink hyperlink);
		void AddLeader(LeaderFormat format, Style style, Hyperlink hyperlink);
		/// <summary>
		/// AddLineBreak, like AddTarget below, has no Style or Hyperlink overloads.
		/// </summary>
		void AddLineBreak();
		void AddMergeCode(string name);
		void AddMergeCode(string name, Style style);
		void AddMergeCode(string name, Hyperlink hyperlink);
		void AddMergeCode(string name, Style style, Hyperlink hyperlink);
		void AddPageNumber(PageNumberFormat format);
		void AddPageNumber(PageNumberFormat format, Style style);
		void AddPageNumber(PageNumberFormat format, Hyperlink hyperlink);
		void AddPageNumber(PageNumberFormat format, Style style, Hyperlink hyperlink);
		/// <summary>
		/// Rich content is given as a char array or a string; the normalize flag exists only in the
		/// two-argument forms.
		/// </summary>
		void AddRichContent(char[] text);
		void AddRichContent(string text);
		void AddRichContent(char[] text, bool normalize);
		void AddRichContent(string text, bool normalize);
		/// <summary>
		/// A target takes a name and an optional caption.
		/// </summary>
		void AddTarget(string name);
		void AddTarget(string name, string caption);
		/// <summary>
		/// Pattern below is get-only, and ApplyPattern is the only member here that accepts a
		/// TextPattern.
		/// </summary>
		void ApplyPattern(TextPattern pattern);
		void Clear();
		TextAlignment Alignment { get; set; }
		string Caption { get; set; }
		FirstLetter FirstLetter { get; set; }
		TextHeading Heading { get; set; }
		Indents Indents { get; set; }
		float Interval { get; set; }
		bool KeepSolid { get; set; }
		TextLineNumbering LineNumbering { get; set; }
		/// <summary>
		/// Parent is read-only and typed as object, so callers must cast it to use it.
		/// </summary>
		object Parent { get; }
		TextPattern Pattern { get; }
		Style Style { get; set; }
		Tabs Tabs { get; set; }
	}
}
