/*
 * Contract for a quick-text block's font, brush, alignment, margins, indent, interval and keep
 * flag; Parent is typed object, so callers must cast it.
 */
using Infragistics.Documents.Graphics;

namespace Infragistics.Documents.Report.QuickText
{
	[System.Runtime.InteropServices.ComVisible( true )]
	public interface IQuickText
	{
		Font Font { get; set; }
		Brush Brush { get; set; }
		
		TextAlignment Alignment { get; set; }
		Margins Margins { get; set; }
		
		float Indent { get; set; }
		float Interval { get; set; }
		bool KeepSolid { get; set; }

		object Parent { get; }
	}
}
