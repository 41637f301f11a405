/*
 * Contract for one quick-table row: its height, two keep flags, three AddCell overloads chosen by
 * argument type, and a link back to its IQuickTable.
 */
using Infragistics.Documents.Graphics;

namespace Infragistics.Documents.Report.QuickTable
{
	[System.Runtime.InteropServices.ComVisible( true )]
	public interface IQuickTableRow
	{
		Height Height { get; set; }
				
		bool KeepSolid { get; set; }
		bool KeepWithNext { get; set; }

		IContainerCell AddCell();
		ITextCell AddCell( string text );
		IImageCell AddCell( Graphics.Image image );
		
		IQuickTable Parent { get; }
	}
}
