/*
 * Lists named color schemes, plus a value that follows the operating system setting.
 */
using System.Windows.Forms;
using Infragistics.Win;
using System.Security.Permissions;

namespace Infragistics.Win.Misc
{
    internal enum VistaColorization
    {
        Default,
        Graphite,
        Blue,
        Teal,
        Red,
        Orange,
        Pink,
        Frost,
        UseOsSetting,
    }
}
