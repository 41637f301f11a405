// Stand-in for the shared designer base of the absent control framework's components: the plain
// System.ComponentModel.Design.ComponentDesigner (its host, the Visual Studio designer, is absent here).
using System.ComponentModel.Design;

namespace Infragistics.Shared
{
	/// <summary>Designer of a component.</summary>
	public class UltraComponentDesigner : ComponentDesigner
	{
	}
}
