namespace Infragistics.Win.UltraWinDock
{
	using System.Drawing;
	using System.Windows.Forms;

	/// <summary>A form the dock manager shows on top of its host control (navigator, docking indicators).</summary>
	internal interface IOwnedForm
	{
		/// <summary>The control the form belongs to: the dock manager's host control.</summary>
		Control Owner { get; }
	}

	/// <summary>A control that hosts a dock area (WindowDockingArea).</summary>
	internal interface IDockAreaContainer
	{
		/// <summary>Sizes the container for a dock area of <paramref name="newSize"/>.</summary>
		void UpdateSize(Size newSize);

		/// <summary>The dock area hosted.</summary>
		DockAreaPane DockAreaPane { get; }

		/// <summary>The hosting control.</summary>
		Control Host { get; }

		/// <summary>The dock manager the container belongs to.</summary>
		UltraDockManager Manager { get; }
	}

	/// <summary>How the dock state of a pane is about to change (BeforeDockChangeEventArgs.ChangeType).
	/// Nothing in the tree raises that event or names a value, so none is defined.</summary>
	public enum DockChangeType
	{
	}

	/// <summary>Orders the tabs of a group like the panes in the group's Panes collection.</summary>
	internal class TabPaneComparer : System.Collections.IComparer
	{
		public int Compare(object x, object y)
		{
			DockablePaneBase pane1 = x as DockablePaneBase;
			DockablePaneBase pane2 = y as DockablePaneBase;
			if (pane1 == pane2)
				return 0;
			if (pane1 == null)
				return -1;
			if (pane2 == null)
				return 1;
			return pane1.Index.CompareTo(pane2.Index);
		}
	}
}
