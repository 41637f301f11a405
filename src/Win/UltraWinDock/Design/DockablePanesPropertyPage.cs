namespace Infragistics.Win.UltraWinDock.Design
{
	using System.Windows.Forms;

	/// <summary>
	/// The property page of the dock manager's panes (the "DockablePanesPropertyPageTabCaption"
	/// page named on UltraDockManager): the control panes of the manager it is given, in a list, and
	/// the properties of the one selected.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(true)]
	public class DockablePanesPropertyPage : UserControl
	{
		private readonly ListBox paneList = new ListBox();
		private readonly PropertyGrid propertyGrid = new PropertyGrid();
		private UltraDockManager manager;

		public DockablePanesPropertyPage()
		{
			this.paneList.Dock = DockStyle.Left;
			this.paneList.Width = 150;
			this.paneList.SelectedIndexChanged += delegate { this.propertyGrid.SelectedObject = this.paneList.SelectedItem; };
			this.propertyGrid.Dock = DockStyle.Fill;
			this.Controls.Add(this.propertyGrid);
			this.Controls.Add(this.paneList);
		}

		/// <summary>The dock manager whose panes are shown.</summary>
		public UltraDockManager DockManager
		{
			get { return this.manager; }
			set
			{
				this.manager = value;
				this.paneList.Items.Clear();
				if (value != null)
					foreach (DockableControlPane pane in value.ControlPanes)
						this.paneList.Items.Add(pane);
			}
		}
	}
}
