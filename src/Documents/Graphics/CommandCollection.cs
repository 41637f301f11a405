/*
 * Holds path commands as an ordered generic list with no added behavior.
 */
namespace Infragistics.Documents.Graphics
{
	internal class CommandCollection : System.Collections.Generic.List<IPathCommand>
	{
		public CommandCollection()
		{
		}
	}
}
