/*
 * Loads and saves the dock manager's designer code by handing the CodeDOM work to the serializer
 * registered for UltraDockManager's base type, and adds steps around that call. On load, the
 * deserialized manager is kept in a field, and its InitializeComponent runs only when the
 * serialization manager raises SerializationComplete; the handler then detaches itself. On save,
 * dock areas are pruned and IsSerializing is held true while the base serializer writes code. Two
 * recursive helpers produce indented text trees of dock panes or of controls, with three spaces
 * per nesting level.
 */
namespace Infragistics.Win.UltraWinDock.Design
{
    using Infragistics.Shared;
    using Infragistics.Win;
    using System;
    using System.ComponentModel.Design.Serialization;
    using System.Runtime.InteropServices;
    using System.Security.Permissions;
    using System.Text;
    using System.Windows.Forms;

    [PermissionSet(SecurityAction.LinkDemand, Name="FullTrust"), PermissionSet(SecurityAction.InheritanceDemand, Name="FullTrust"), ComVisible(true)]
    public class DockManagerSerializer : CodeDomSerializer
    {
        /// <summary>
        /// Set by Deserialize and read later by the completion handler. It is null when the
        /// deserialized object is not an UltraDockManager, and then InitializeComponent is skipped.
        /// </summary>
        private UltraDockManager dockManager = null;

        public override object Deserialize(IDesignerSerializationManager manager, object codeObject)
        {
            // The actual CodeDOM reading is done by the serializer the manager supplies for the
            // base type, not for UltraDockManager itself.
            CodeDomSerializer serializer = (CodeDomSerializer) manager.GetSerializer(typeof(UltraDockManager).BaseType, typeof(CodeDomSerializer));
            object deserialized = serializer.Deserialize(manager, codeObject);
            // Waiting for SerializationComplete means InitializeComponent runs after the whole
            // deserialization pass, not just after this object's statements were read.
            manager.SerializationComplete += new EventHandler(this.OnSerializerDeserializationComplete);
            this.dockManager = deserialized as UltraDockManager;
            return deserialized;
        }

        private void OnSerializerDeserializationComplete(object sender, EventArgs e)
        {
            IDesignerSerializationManager manager = sender as IDesignerSerializationManager;
            if (this.dockManager != null)
            {
                this.dockManager.InitializeComponent();
            }
            // Detaching means a later session on the same serialization manager will not call
            // InitializeComponent again. Removing a fresh delegate works because delegate equality
            // compares the target and the method.
            manager.SerializationComplete -= new EventHandler(this.OnSerializerDeserializationComplete);
        }

        private string OutputDockAreaTree(DockAreasCollection dockAreas)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("Dockable Pane Tree:\r\n");
            foreach (DockAreaPane area in dockAreas)
            {
                this.AddChildPanes(area, sb, 1);
            }
            return sb.ToString();
        }

        private void AddChildPanes(DockablePaneBase parent, StringBuilder sb, int level)
        {
            // Top-level areas are passed level 1, so they are indented three spaces, their
            // children six, and so on.
            sb.Append(' ', level * 3);
            sb.Append(parent.ToString());
            sb.Append(Environment.NewLine);
            // Only group panes have children, so control panes end the recursion.
            DockableGroupPane pane = parent as DockableGroupPane;
            if (pane != null)
            {
                foreach (DockablePaneBase base2 in pane.Panes)
                {
                    this.AddChildPanes(base2, sb, level + 1);
                }
            }
        }

        private string OutputControlTree(Control root)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("Control Tree:\r\n");
            this.AddChildControls(root, sb, 1);
            return sb.ToString();
        }

        private void AddChildControls(Control parent, StringBuilder sb, int level)
        {
            sb.Append(' ', level * 3);
            sb.Append(parent.ToString());
            if (parent != null)
            {
                sb.Append(" - ");
                sb.Append(parent.Dock.ToString());
            }
            sb.Append(Environment.NewLine);
            foreach (Control control in parent.Controls)
            {
                this.AddChildControls(control, sb, level + 1);
            }
        }

        /// <summary>
        /// This handler does nothing except unsubscribe itself; it is the counterpart of the
        /// subscription made in Serialize.
        /// </summary>
        private void OnSerializerSerializationComplete(object sender, EventArgs e)
        {
            ((IDesignerSerializationManager) sender).SerializationComplete -= new EventHandler(this.OnSerializerSerializationComplete);
        }

        public override object Serialize(IDesignerSerializationManager manager, object value)
        {
            if (manager != null)
            {
                manager.ToString();
            }
            CodeDomSerializer serializer = (CodeDomSerializer) manager.GetSerializer(typeof(UltraDockManager).BaseType, typeof(CodeDomSerializer));
            UltraDockManager control = value as UltraDockManager;
            if (control != null)
            {
                // Pruning happens before the base serializer runs, so removed dock areas never
                // reach the generated code.
                control.RemoveUnreferencedDockAreas();
                // The flag is true only while the base serializer writes code, and it is cleared
                // right after that call returns.
                control.IsSerializing = true;
            }
            manager.SerializationComplete += new EventHandler(this.OnSerializerSerializationComplete);
            object serialized = serializer.Serialize(manager, value);
            if (control != null)
            {
                control.IsSerializing = false;
            }
            return serialized;
        }
    }
}
