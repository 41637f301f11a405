// Stand-in for the small parts of the absent control framework that only the dock manager uses:
// the registry of hosts whose docking areas are laid out by priority, the styled context-menu item,
// and the application-styling names and flags the dock manager's style information lists.
using System;
using System.Collections;
using System.Linq;
using System.Windows.Forms;

namespace Infragistics.Win
{
	/// <summary>Knows the controls that host docking areas and the layout priority of each area.</summary>
	public static class DockingAreaManager
	{
		private static readonly ArrayList parents = new ArrayList();

		/// <summary>Registers <paramref name="parent"/> as a host of docking areas.</summary>
		public static void RegisterDockingAreaParent(Control parent)
		{
			if (parent != null && !parents.Contains(parent))
			{
				parents.Add(parent);
				parent.Layout += OnParentLayout;
			}
		}

		/// <summary>Removes the registration of <paramref name="parent"/>.</summary>
		public static void UnregisterDockingAreaParent(Control parent)
		{
			parents.Remove(parent);
			parent.Layout -= OnParentLayout;
		}

		// Before the parent docks its children (from the last one to the first), its docked
		// children go to the end in priority order, so the areas of the highest priority take the
		// outer edges and a filling control gets what the others leave.
		private static void OnParentLayout(object sender, LayoutEventArgs e)
		{
			Control parent = (Control)sender;
			Control[] ordered = parent.Controls.Cast<Control>().Where(c => c.Dock != DockStyle.None).OrderBy(GetPriorityLevel).ToArray();
			int first = parent.Controls.Count - ordered.Length;
			for (int i = 0; i < ordered.Length; i++)
				if (parent.Controls[first + i] != ordered[i])
				{
					foreach (Control control in ordered)
						parent.Controls.SetChildIndex(control, parent.Controls.Count - 1);
					return;
				}
		}

		/// <summary>The layout priority of <paramref name="control"/>: its PriorityLevel when it is a docking area, else 0.</summary>
		public static int GetPriorityLevel(Control control)
		{
			IDockingArea area = control as IDockingArea;
			return area == null ? 0 : area.PriorityLevel;
		}
	}
}

namespace Infragistics.Win.IGControls
{
	/// <summary>An item of a styled context menu.</summary>
	public class IGMenuItem : MenuItem
	{
		public IGMenuItem()
		{
		}

		public IGMenuItem(string text) : base(text)
		{
		}
	}
}

namespace Infragistics.Win
{
	/// <summary>The kinds of spin buttons a component's roles may list.</summary>
	public enum SpinButtonTypes
	{
		NextOrPreviousItem,
		UpDown,
	}
}

namespace Infragistics.Win.AppStyling
{
	/// <summary>The names of the framework's shared roles.</summary>
	public static class UIRoleNames
	{
		public const string SpinButton = "SpinButton";

		/// <summary>The names of the roles of one kind of spin button.</summary>
		public static string[] GetSpinButtonRoles(SpinButtonTypes types)
		{
			return types == SpinButtonTypes.NextOrPreviousItem
				? new string[] { "SpinButtonNextItem", "SpinButtonPreviousItem" }
				: new string[] { "SpinButtonUp", "SpinButtonDown" };
		}
	}
}

namespace Infragistics.Win.AppStyling.Definitions
{
	/// <summary>The component properties a style library may set.</summary>
	[Flags]
	public enum SupportedComponentProperties
	{
		None = 0,
		ButtonStyle = 1,
		UseOsThemes = 2,
		UseFlatMode = 4,
		ResolutionOrder = 8,
	}
}
