/*
 * Single-method contract; each AddLevel call returns an ILevel.
 */
namespace Infragistics.Documents.Report.TOC
{
	[System.Runtime.InteropServices.ComVisible( true )]
	public interface ITOC
	{
		ILevel AddLevel();
	}
}
