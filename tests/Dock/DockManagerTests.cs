using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Infragistics.Win.UltraWinDock;
using Xunit;

namespace Tests.Dock
{
	public class DockManagerTests
	{
		// A shown form with a tree, a log and a list, and a dock manager hosted on it. As in
		// designer code, the tests dispose the manager before its form.
		static UltraDockManager Host(out Form form, out Control[] controls)
		{
			form = new Form { StartPosition = FormStartPosition.Manual, Location = new Point(0, 0), ClientSize = new Size(500, 380) };
			controls = new Control[] { new TreeView { Name = "tree" }, new TextBox { Name = "log", Multiline = true }, new ListBox { Name = "list" } };
			form.Controls.AddRange(controls);
			UltraDockManager manager = new UltraDockManager();
			manager.HostControl = form;
			form.Show();
			Application.DoEvents();
			return manager;
		}

		[Fact]
		public void DockControlsPutsTheControlInAPaneDockedOnTheGivenSide()
		{
			Form form; Control[] controls;
			UltraDockManager manager = Host(out form, out controls);
			using (form)
			using (manager)
			{
				DockAreaPane area = manager.DockControls(new[] { controls[0] }, DockedLocation.DockedLeft, ChildPaneStyle.TabGroup);
				Application.DoEvents();

				DockableControlPane pane = manager.PaneFromControl(controls[0]);
				Assert.NotNull(pane);
				Assert.Same(area, pane.DockAreaPane);
				Assert.Equal(DockedLocation.DockedLeft, area.DockedLocation);
				Assert.Equal(DockedState.Docked, pane.DockedState);
				Assert.NotSame(form, controls[0].Parent);
			}
		}

		[Fact]
		public void FloatMovesThePaneIntoAFloatingArea()
		{
			Form form; Control[] controls;
			UltraDockManager manager = Host(out form, out controls);
			using (form)
			using (manager)
			{
				manager.DockControls(new[] { controls[2] }, DockedLocation.DockedRight, ChildPaneStyle.TabGroup);
				DockableControlPane pane = manager.PaneFromControl(controls[2]);

				pane.Float();
				Application.DoEvents();

				Assert.Equal(DockedState.Floating, pane.DockedState);
				Assert.Equal(DockedLocation.Floating, pane.DockAreaPane.DockedLocation);
			}
		}

		[Fact]
		public void UnpinHidesThePaneInTheTabStripAndPinRestoresIt()
		{
			Form form; Control[] controls;
			UltraDockManager manager = Host(out form, out controls);
			using (form)
			using (manager)
			{
				manager.DockControls(new[] { controls[0] }, DockedLocation.DockedLeft, ChildPaneStyle.TabGroup);
				DockableControlPane pane = manager.PaneFromControl(controls[0]);

				pane.Unpin();
				Application.DoEvents();
				Assert.False(pane.Pinned);

				pane.Pin();
				Application.DoEvents();
				Assert.True(pane.Pinned);
				Assert.Equal(DockedLocation.DockedLeft, pane.DockAreaPane.DockedLocation);
			}
		}

		[Fact]
		public void LayoutSavedAsXmlLoadsIntoANewManagerWithThePanesInTheSamePlaces()
		{
			Form form, copy; Control[] controls, copied;
			UltraDockManager manager = Host(out form, out controls);
			UltraDockManager loaded = Host(out copy, out copied);
			using (form)
			using (copy)
			using (manager)
			using (loaded)
			{
				manager.DockControls(new[] { controls[0] }, DockedLocation.DockedLeft, ChildPaneStyle.TabGroup);
				manager.DockControls(new[] { controls[1] }, DockedLocation.DockedBottom, ChildPaneStyle.TabGroup);
				manager.DockControls(new[] { controls[2] }, DockedLocation.DockedRight, ChildPaneStyle.TabGroup);
				manager.PaneFromControl(controls[2]).Float();
				manager.PaneFromControl(controls[1]).Unpin();

				MemoryStream xml = new MemoryStream();
				manager.SaveAsXML(xml);
				xml.Position = 0;
				loaded.LoadFromXML(xml);
				Application.DoEvents();

				for (int i = 0; i < controls.Length; i++)
				{
					DockableControlPane before = manager.PaneFromControl(controls[i]);
					DockableControlPane after = loaded.PaneFromControl(copied[i]);
					Assert.NotNull(after);
					Assert.Equal(before.DockAreaPane.DockedLocation, after.DockAreaPane.DockedLocation);
					Assert.Equal(before.DockedState, after.DockedState);
					Assert.Equal(before.Pinned, after.Pinned);
				}
			}
		}

		[Fact]
		public void DockControlsRefusesAControlThatIsAlreadyDocked()
		{
			Form form; Control[] controls;
			UltraDockManager manager = Host(out form, out controls);
			using (form)
			using (manager)
			{
				manager.DockControls(new[] { controls[0] }, DockedLocation.DockedLeft, ChildPaneStyle.TabGroup);

				Assert.Throws<NotSupportedException>(() => manager.DockControls(new[] { controls[0] }, DockedLocation.DockedTop, ChildPaneStyle.TabGroup));
			}
		}

		[Fact]
		public void DockControlsNeedsAHostControl()
		{
			UltraDockManager manager = new UltraDockManager();

			Assert.Throws<InvalidOperationException>(() => manager.DockControls(new Control[] { new TreeView() }, DockedLocation.DockedLeft, ChildPaneStyle.TabGroup));
		}

		[Fact]
		public void AFloatingPaneCannotBeUnpinned()
		{
			Form form; Control[] controls;
			UltraDockManager manager = Host(out form, out controls);
			using (form)
			using (manager)
			{
				manager.DockControls(new[] { controls[2] }, DockedLocation.DockedRight, ChildPaneStyle.TabGroup);
				DockableControlPane pane = manager.PaneFromControl(controls[2]);
				pane.Float();

				Assert.Throws<NotSupportedException>(() => pane.Unpin());
			}
		}
	}
}
