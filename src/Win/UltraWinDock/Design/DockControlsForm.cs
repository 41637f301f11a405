/*
 * Shows a fixed-size modal dialog with two drop-down lists, one for the side of a new dock area
 * and one for how its panes are arranged, preselected to DockedLeft and TabGroup.
 * ProcessDockRequest reads both selections, so it only makes sense after the user has chosen. It
 * keeps the given components that are controls not yet held in a control pane of the manager and
 * docks them all in one DockControls call.
 */
namespace Infragistics.Win.UltraWinDock.Design
{
	using System;
	using System.Collections;
	using System.Drawing;
	using System.Windows.Forms;

	/// <summary>
	/// The designer's "dock controls" dialog: picks the side and the child pane style a new dock
	/// area gets, and ProcessDockRequest docks the selected controls in it.
	/// </summary>
	internal class DockControlsForm : Form
	{
		private readonly UltraDockManager manager;
		private readonly ICollection components;
		private readonly ComboBox locationCombo = new ComboBox();
		private readonly ComboBox styleCombo = new ComboBox();

		internal DockControlsForm(UltraDockManager manager, ICollection components)
		{
			this.manager = manager;
			this.components = components;

			this.Text = SR.GetString("DockControlsFormCaption");
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MinimizeBox = this.MaximizeBox = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.ClientSize = new Size(240, 110);

			this.locationCombo.DropDownStyle = ComboBoxStyle.DropDownList;
			this.locationCombo.SetBounds(10, 10, 220, 21);
			// Floating and DockedFloating share a value, so Enum.GetValues yields it twice; the
			// Contains check leaves one entry.
			foreach (DockedLocation location in Enum.GetValues(typeof(DockedLocation)))
				if (!this.locationCombo.Items.Contains(location))
					this.locationCombo.Items.Add(location);
			this.locationCombo.SelectedItem = DockedLocation.DockedLeft;

			this.styleCombo.DropDownStyle = ComboBoxStyle.DropDownList;
			this.styleCombo.SetBounds(10, 40, 220, 21);
			foreach (ChildPaneStyle style in Enum.GetValues(typeof(ChildPaneStyle)))
				this.styleCombo.Items.Add(style);
			this.styleCombo.SelectedItem = ChildPaneStyle.TabGroup;

			// Setting DialogResult on each button closes the modal dialog with that result when it
			// is clicked.
			Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK };
			ok.SetBounds(74, 75, 75, 23);
			Button cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
			cancel.SetBounds(155, 75, 75, 23);

			this.Controls.AddRange(new Control[] { this.locationCombo, this.styleCombo, ok, cancel });
			this.AcceptButton = ok;
			this.CancelButton = cancel;
		}

		/// <summary>Docks the selected controls in a new dock area on the chosen side, in the chosen style.</summary>
		internal void ProcessDockRequest()
		{
			ArrayList controls = new ArrayList();
			foreach (object component in this.components)
			{
				Control control = component as Control;
				if (control != null && !this.manager.ControlPanes.Contains(control))
					controls.Add(control);
			}

			// With no control left, DockControls is not called and the layout stays unchanged.
			if (controls.Count > 0)
				this.manager.DockControls((Control[])controls.ToArray(typeof(Control)),
					(DockedLocation)this.locationCombo.SelectedItem, (ChildPaneStyle)this.styleCombo.SelectedItem);
		}
	}
}
