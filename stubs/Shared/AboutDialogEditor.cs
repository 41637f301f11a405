// Stand-in for Infragistics.Shared.AboutDialogEditor of the absent framework: the designer's editor for the "About"
// property of a component; it edits nothing.
namespace Infragistics.Shared
{
	public class AboutDialogEditor : System.Drawing.Design.UITypeEditor
	{
	}
}
