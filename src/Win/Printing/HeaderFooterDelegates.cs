namespace Infragistics.Win.Printing
{
	using System.Runtime.InteropServices;

	/// <summary>
	/// A delegate used by events related to printing headers and footers in the <see cref="UltraPrintDocument"/> component.
	/// </summary>
	[ComVisible(true)]
	public delegate void HeaderFooterPrintedEventHandler(object sender, HeaderFooterPrintedEventArgs e);

	/// <summary>
	/// A delegate used by events related to printing headers and footers in the <see cref="UltraPrintDocument"/> component.
	/// </summary>
	[ComVisible(true)]
	public delegate void HeaderFooterPrintingEventHandler(object sender, HeaderFooterPrintingEventArgs e);
}
