/*
 * Contract for a text cell in a quick table: font, brush, alignment, border and spacing settings,
 * column span, indent, interval and its owning IQuickTableRow.
 */
using Infragistics.Documents.Graphics;

namespace Infragistics.Documents.Report.QuickTable
{
	[System.Runtime.InteropServices.ComVisible( true )]
	public interface ITextCell
	{
		Font Font { get; set; }
		Brush Brush { get; set; }
		
		ContentAlignment Alignment { get; set; }
		Borders Borders { get; set; }
		Margins Margins { get; set; }
		Paddings Paddings { get; set; }
		Background Background { get; set; }

		int ColSpan { get; set; }
		float Indent { get; set; }
		float Interval { get; set; }
		
		IQuickTableRow Parent { get; }
	}
}
