namespace Infragistics.Win.UltraWinDock
{
	using System.ComponentModel;
	using System.Windows.Forms;

	/// <summary>
	/// The MDI child form a control pane whose IsMdiChild is true is shown in: it holds the pane's
	/// window, shows the pane's text, and closing it closes the pane (the form stays for reuse).
	/// </summary>
	internal class MdiChildFormBase : Form
	{
		private readonly DockableControlPane pane;
		private readonly UltraDockManager manager;

		internal MdiChildFormBase(DockableControlPane pane, UltraDockManager manager)
		{
			this.pane = pane;
			this.manager = manager;
			if (pane != null)
				this.Text = pane.Text;
		}

		/// <summary>The pane shown in the form.</summary>
		internal DockableControlPane Pane { get { return this.pane; } }

		protected override void OnClosing(CancelEventArgs e)
		{
			base.OnClosing(e);
			if (e.Cancel || this.pane == null || this.manager == null || this.manager.IsDisposing)
				return;
			e.Cancel = true;
			this.pane.Close();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.manager != null)
				this.manager.OnMdiChildDisposed(this);
			base.Dispose(disposing);
		}
	}

	/// <summary>The MDI child form created where unmanaged code may run (see CreateMdiChildForm).</summary>
	internal class MdiChildForm : MdiChildFormBase
	{
		internal MdiChildForm(DockableControlPane pane, UltraDockManager manager) : base(pane, manager)
		{
		}
	}
}
