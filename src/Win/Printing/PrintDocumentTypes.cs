namespace Infragistics.Win.Printing
{
    using System.Drawing.Design;
    using System.Drawing.Drawing2D;
    using System.Runtime.InteropServices;
    using System.Drawing.Printing;
    using System.Windows.Forms;
    using Infragistics.Shared;

	/// <summary>
	/// A delegate used by events related to printing pages in the <see cref="UltraPrintDocument"/> component.
	/// </summary>
	[ComVisible(true)]
	public delegate void PageBodyPrintedEventHandler(object sender, PageBodyPrintedEventArgs e);

	/// <summary>
	/// A delegate used by events related to printing pages in the <see cref="UltraPrintDocument"/> component.
	/// </summary>
	[ComVisible(true)]
	public delegate void PageBodyPrintingEventHandler(object sender, PageBodyPrintingEventArgs e);

	/// <summary>
	/// A delegate used by events related to printing a page in the <see cref="UltraPrintDocument"/> component.
	/// </summary>
	[ComVisible(true)]
	public delegate void PagePrintedEventHandler(object sender, PagePrintedEventArgs e);

	/// <summary>
	/// A delegate used by events related to printing a page in the <see cref="UltraPrintDocument"/> component.
	/// </summary>
	[ComVisible(true)]
	public delegate void PagePrintingEventHandler(object sender, PagePrintingEventArgs e);

	/// <summary>
	/// Identifies the properties of the <see cref="UltraPrintDocument"/> component.
	/// </summary>
	[ComVisible(true)]
	public enum UltraPrintDocumentPropertyIds
	{
		/// <summary>
		/// The appearance.
		/// </summary>
		Appearance = 0,
		/// <summary>
		/// The border style.
		/// </summary>
		BorderStyle = 1,
		/// <summary>
		/// The border sides.
		/// </summary>
		BorderSides = 2,
		/// <summary>
		/// The padding.
		/// </summary>
		Padding = 3,
		/// <summary>
		/// The margins.
		/// </summary>
		Margins = 4,
		/// <summary>
		/// The left aligned text.
		/// </summary>
		TextLeft = 5,
		/// <summary>
		/// The right aligned text.
		/// </summary>
		TextRight = 6,
		/// <summary>
		/// The centered text.
		/// </summary>
		TextCenter = 7,
		/// <summary>
		/// Whether the text is reversed on even pages.
		/// </summary>
		ReverseTextOnEvenPages = 8,
		/// <summary>
		/// The page section.
		/// </summary>
		Page = 9,
		/// <summary>
		/// The page body section.
		/// </summary>
		PageBody = 10,
		/// <summary>
		/// The footer section.
		/// </summary>
		Footer = 11,
		/// <summary>
		/// The header section.
		/// </summary>
		Header = 12,
		/// <summary>
		/// The print color style.
		/// </summary>
		PrintColorStyle = 13,
	}
}
