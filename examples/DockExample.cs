using System;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using Infragistics.Win.UltraWinDock;

namespace Examples
{
	internal static partial class Program
	{
		/// <summary>
		/// A form whose dock manager docks a tree on the left and a log at the bottom, floats a
		/// list, unpins the tree (it slides in from the left edge) and pins it back, then saves the
		/// layout as XML and loads it into a new manager on a second form with controls of the same
		/// names: the console shows both layouts, which match. Dragging a pane's caption on the first
		/// form shows the docking indicators. `--save out.png` takes a picture of the screen and
		/// `--exit` closes once everything is shown.
		/// </summary>
		static void DockExample(string[] args)
		{
			string savePath = Option(args, "--save");
			bool exit = savePath != null || Array.IndexOf(args, "--exit") >= 0;

			Form form;
			Control[] controls = DockForm("Dock: docked, floated, unpinned and pinned", new Point(20, 20), out form);
			UltraDockManager manager = new UltraDockManager();
			manager.HostControl = form;
			manager.DragWindowStyle = DragWindowStyle.OutlineWithIndicators;
			manager.DockControls(new Control[] { controls[0] }, DockedLocation.DockedLeft, ChildPaneStyle.TabGroup);
			manager.DockControls(new Control[] { controls[1] }, DockedLocation.DockedBottom, ChildPaneStyle.TabGroup);
			manager.DockControls(new Control[] { controls[2] }, DockedLocation.DockedRight, ChildPaneStyle.TabGroup);
			form.Show();
			Application.DoEvents();

			manager.PaneFromControl(controls[2]).Float();
			DockableControlPane tree = manager.PaneFromControl(controls[0]);
			tree.Unpin();
			Console.WriteLine("tree unpinned: pinned=" + tree.Pinned);
			Application.DoEvents();
			tree.Pin();
			Console.WriteLine("tree pinned again: pinned=" + tree.Pinned);
			Application.DoEvents();

			string first = Layout(manager, controls);
			Console.WriteLine("layout of the first manager:" + Environment.NewLine + first);

			MemoryStream xml = new MemoryStream();
			manager.SaveAsXML(xml);
			xml.Position = 0;

			Form copy;
			Control[] copied = DockForm("Dock: layout loaded from XML", new Point(560, 20), out copy);
			UltraDockManager loaded = new UltraDockManager();
			loaded.HostControl = copy;
			copy.Show();
			loaded.LoadFromXML(xml);
			Application.DoEvents();

			string second = Layout(loaded, copied);
			Console.WriteLine("layout of the manager loaded from XML:" + Environment.NewLine + second);
			Console.WriteLine(first == second ? "same panes in the same places" : "LAYOUTS DIFFER");

			if (savePath != null)
				SaveScreen(Rectangle.Union(form.Bounds, copy.Bounds), savePath);

			// As in designer code, each manager is disposed before its form.
			form.FormClosing += (s, e) => manager.Dispose();
			copy.FormClosing += (s, e) => loaded.Dispose();
			if (exit)
			{
				copy.Close();
				form.Close();
				return;
			}
			copy.FormClosed += (s, e) => form.Close();
			Application.Run(form);
		}

		// A form with a tree, a log and a list, named so a loaded layout finds them. It is an MDI
		// parent, so the pane menu offers Dockable (a pane shown as an MDI child) and no dock area
		// fills the form: each keeps its control's size.
		static Control[] DockForm(string text, Point location, out Form form)
		{
			form = new Form { Text = text, StartPosition = FormStartPosition.Manual, Location = location, ClientSize = new Size(520, 380), IsMdiContainer = true };
			TreeView tree = new TreeView { Name = "tree", Size = new Size(150, 200) };
			tree.Nodes.Add("Accounts").Nodes.Add("Savings");
			TextBox log = new TextBox { Name = "log", Multiline = true, Size = new Size(400, 80), Text = "Log" };
			ListBox list = new ListBox { Name = "list", Size = new Size(160, 120) };
			list.Items.AddRange(new object[] { "one", "two", "three" });
			Control[] controls = new Control[] { tree, log, list };
			form.Controls.AddRange(controls);
			return controls;
		}

		// Each pane: where it is docked, whether it floats and whether it is pinned.
		static string Layout(UltraDockManager manager, Control[] controls)
		{
			StringBuilder text = new StringBuilder();
			foreach (Control control in controls)
			{
				DockableControlPane pane = manager.PaneFromControl(control);
				string key = control.Name;
				if (pane == null)
				{
					text.AppendLine("  " + key + ": no pane");
					continue;
				}
				DockAreaPane area = pane.DockAreaPane;
				text.AppendLine("  " + key + ": " + (area == null ? "no dock area" : area.DockedLocation.ToString())
					+ ", " + pane.DockedState + ", pinned=" + pane.Pinned + ", control=" + (pane.Control == null ? "none" : pane.Control.Name));
			}
			return text.ToString();
		}
	}
}
