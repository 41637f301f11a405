/*
 * Start and End integer pair; IDecoration.AddRange returns this interface.
 */
namespace Infragistics.Documents.Report.Section
{
	[System.Runtime.InteropServices.ComVisible( true )]
	public interface IRange
	{
		int Start { get; set; }
		int End { get; set; }
	}
}
