using System.Windows.Forms;

namespace NWApp
{
    /// <summary>
    /// Base of the views shown in the main window's content area. MainForm calls
    /// HandleLogUpdate on the active view after a monthly log was added or changed.
    /// </summary>
    public class BaseDetailUC : UserControl
    {
        public BaseDetailUC()
        {
        }

        public virtual void HandleLogUpdate()
        {
        }
    }

    /// <summary>
    /// A view with nothing to show.
    /// </summary>
    public class Empty_UC : BaseDetailUC
    {
        public Empty_UC()
        {
            BackColor = System.Drawing.Color.Transparent;
        }
    }
}
