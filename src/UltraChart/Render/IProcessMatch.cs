/*
 * Takes a DrawInstruction and a match string and returns a DrawInstruction, with a reverse
 * counterpart that has the same signature.
 */
namespace Infragistics.UltraChart.Render
{
	/// <summary>
	/// Summary description for IProcessMatch.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(true)]
	public interface IProcessMatch
	{
		DrawInstruction Process(DrawInstruction d, string match);
		DrawInstruction ProcessReverse(DrawInstruction d, string match);
	}
}
