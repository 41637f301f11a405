/*
 * One level returned by ITOC.AddLevel, with settable Style, Indents and Leader, a LeaderFormat.
 */
using Infragistics.Documents.Report.Text;

namespace Infragistics.Documents.Report.TOC
{
	[System.Runtime.InteropServices.ComVisible( true )]
	public interface ILevel
	{
		Style Style { get; set; }
		Indents Indents { get; set; }
		LeaderFormat Leader { get; set; }
	}
}
