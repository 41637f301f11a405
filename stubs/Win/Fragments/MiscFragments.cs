// Stand-ins for the Misc controls whose present files are only fragments (tile panel, grid-bag panel,
// desktop alert, navigation bar, validator, formatted link label, print preview) and the Misc styling helper:
// the plainest types their files call.
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.AppStyling;
using Infragistics.Win.AppStyling.Definitions;

namespace Infragistics.Win.Misc
{
	/// <summary>Role names of the Misc controls; no style library is loaded, so no role is found.</summary>
	internal static class StyleUtils
	{
		[Flags]
		internal enum ComponentType
		{
			UltraButton = 1, UltraDropDownButton = 2, UltraLabel = 4, UltraGroupBox = 8, UltraExpandableGroupBox = 16, UltraPanel = 32,
			UltraPopupControlContainer = 64, UltraGridBagLayoutPanel = 128, UltraFormattedLinkLabel = 256, UltraValidator = 512,
			UltraTilePanel = 1024, UltraPrintPreviewControl = 2048, All = 4095,
		}
		internal static string GetComponentName(ComponentType type) { return type.ToString(); }
		internal static Type GetComponentType(ComponentType type) { return typeof(Control); }
		internal static Type GetComponentEditorType(ComponentType type) { return null; }
		internal static string[] GetRoleNames(ComponentType type) { return new string[0]; }
		internal static object[] GetCustomProperties(ComponentType type) { return null; }
		internal static bool UseScrollbars(ComponentType type) { return false; }
		internal static bool UseToolTips(ComponentType type) { return false; }
		internal static object GetSupportedProperties(ComponentType type) { return null; }
		internal static string[] GetSortedRoleNamesForCaching() { return new string[0]; }
		internal static UIRoleDefinition[] GetRoleDefinitions(ComponentType type) { return new UIRoleDefinition[0]; }
	}

	public enum TileState { Normal = 0, Large, Minimized, Maximized }
	public enum TileOrientation { Default = 0, Horizontal, Vertical }
	public enum LargeTilePosition { Default = 0, Left, Top, Right, Bottom }
	public enum DesktopAlertButtonType { None = 0, AlertButton, CloseButton, DropDownButton, PinButton }
	[Flags]
	public enum ButtonUIState { Normal = 0, HotTracked = 1, Pressed = 2, Disabled = 4 }

	/// <summary>A tile of a tile panel: a panel showing one control.</summary>
	[ToolboxItem(false)]
	[Designer(typeof(Infragistics.Win.Misc.Design.UltraTileDesigner))]
	public class UltraTile : UltraPanel
	{
		public string Caption { get; set; }
		public Control Control { get; set; }
		public TileState State { get; set; }
		public UltraTilePanel Owner { get; internal set; }
		public UltraTileSettings SettingsResolved { get { return Owner == null ? new UltraTileSettings() : Owner.TileSettings; } }
		internal TileContainerPanel ParentTileContainer { get { return this.Parent as TileContainerPanel; } }
		internal bool PreventSyncOfControl { get; set; }
		internal void ResetPreventSyncOfControl() { PreventSyncOfControl = false; }
		internal void ResetPosition() { if (Owner != null) Owner.LayoutTiles(); }
	}

	/// <summary>The tiles of a tile panel.</summary>
	public class TileCollection : CollectionBase
	{
		public UltraTile this[int index] { get { return (UltraTile)this.List[index]; } }
		public int Add(UltraTile tile) { return this.List.Add(tile); }
		public void Remove(UltraTile tile) { this.List.Remove(tile); }
		public bool Contains(UltraTile tile) { return this.List.Contains(tile); }
	}

	/// <summary>Settings shared by the tiles.</summary>
	public class UltraTileSettings
	{
		public Size MaximumSize { get; set; }
		public bool ShowTileShadow { get; set; }
		public UIElementBorderStyle BorderStyle { get; set; } = UIElementBorderStyle.Solid;
	}

	/// <summary>The scrolling area that holds the tiles of one state.</summary>
	[ToolboxItem(false)]
	public class TileContainerPanel : AutoScrollContainerPanel
	{
		internal TileContainerPanel(UltraTilePanel owner) : base(owner) { this.AutoScroll = true; }
	}

	/// <summary>The layout item of a tile.</summary>
	public class TileLayoutItem : Infragistics.Win.Layout.ILayoutItem
	{
		public TileLayoutItem(UltraTile tile) { Tile = tile; }
		public UltraTile Tile { get; private set; }
		public Size PreferredSize { get { return Tile.Size; } }
		public Size MinimumSize { get { return UltraTilePanel.DefaultMinimumTileSize; } }
		public bool IsVisible { get { return Tile.Visible; } }
	}

	/// <summary>The layout item of an empty cell of a tile panel.</summary>
	public class EmptyTileAreaLayoutItem : Infragistics.Win.Layout.ILayoutItem
	{
		public bool IsDropArea { get; set; }
		public Size PreferredSize { get { return UltraTilePanel.DefaultMinimumTileSize; } }
		public Size MinimumSize { get { return UltraTilePanel.DefaultMinimumTileSize; } }
		public bool IsVisible { get { return true; } }
	}

	/// <summary>A panel of tiles laid out in rows.</summary>
	[ToolboxItem(true)]
	[Designer(typeof(Infragistics.Win.Misc.Design.UltraTilePanelDesigner))]
	public class UltraTilePanel : UltraControlBase, System.Runtime.Serialization.ISerializable
	{
		internal static readonly Size DefaultMinimumTileSize = new Size(50, 50);
		internal static readonly Color DefaultBackColorInternal = SystemColors.Control;
		private UltraTilePanelControlUIElement element;
		private readonly TileContainerPanel normal, large;
		private int updating;
		internal bool PreventDirtyOfControlElement;

		public UltraTilePanel() { normal = new TileContainerPanel(this); large = new TileContainerPanel(this); this.Controls.Add(normal); this.Controls.Add(large); large.Visible = false; }

		protected override ControlUIElementBase ControlUIElement { get { if (element == null || element.Disposed) element = new UltraTilePanelControlUIElement(this); return element; } }
		public TileCollection Tiles { get; } = new TileCollection();
		public UltraTileSettings TileSettings { get; } = new UltraTileSettings();
		public TileOrientation LargeTileOrientation { get; set; }
		public LargeTilePosition LargeTilePosition { get; set; }
		public int MaximumVisibleLargeTiles { get; set; } = 1;
		public UIElementBorderStyle BorderStyle { get; set; }
		internal UIElementBorderStyle BorderStyleResolved { get { return BorderStyle == UIElementBorderStyle.Default ? UIElementBorderStyle.None : BorderStyle; } }
		internal bool ShouldDisplayCustomScrollbars { get { return false; } }
		internal bool IsInModeChangeOperation { get { return false; } }
		internal TileContainerPanel TileContainerNormal { get { return normal; } }
		internal TileContainerPanel TileContainerLarge { get { return large; } }
		internal Rectangle DropAreaBounds { get; set; }
		internal ArrayList EmptyTileAreasBounds { get; } = new ArrayList();
		internal Size LogicalCellSize { get; set; }
		internal Type DefaultTileType { get { return typeof(UltraTile); } }

		internal TileContainerPanel GetTileContainer(TileState state) { return state == TileState.Large ? large : normal; }
		internal Rectangle GetContainerRectangle(TileState state) { return state == TileState.Large && large.Visible ? large.Bounds : this.DisplayRectangle; }
		internal void AreScrollBarsVisible(TileState state, out bool horizontal, out bool vertical) { TileContainerPanel c = GetTileContainer(state); horizontal = c.HorizontalScroll.Visible; vertical = c.VerticalScroll.Visible; }
		internal void SetTileBounds(UltraTile tile, Rectangle rect) { tile.Bounds = rect; }
		internal UltraTile CreateTile() { UltraTile t = new UltraTile(); t.Owner = this; this.Tiles.Add(t); normal.Controls.Add(t); this.LayoutTiles(); return t; }
		internal System.ComponentModel.Design.DesignerTransaction CreateTransaction(string description)
		{
			System.ComponentModel.Design.IDesignerHost host = this.Site == null ? null : this.Site.GetService(typeof(System.ComponentModel.Design.IDesignerHost)) as System.ComponentModel.Design.IDesignerHost;
			return host == null ? null : host.CreateTransaction(description);
		}
		public void BeginUpdate() { updating++; }
		public void EndUpdate() { if (updating > 0 && --updating == 0) this.LayoutTiles(); }

		/// <summary>Places the tiles in rows of equal cells in the normal container.</summary>
		internal void LayoutTiles()
		{
			// Every tile goes into one equal grid in the normal container, whatever its State.
			// LargeTileOrientation, LargeTilePosition and MaximumVisibleLargeTiles are never read.
			// The library's tile panel shows Large tiles in their own area. For example, 5 tiles
			// give cols = ceil(sqrt 5) = 3 and rows = (5 + 2) / 3 = 2. In a 300 by 200 client area
			// each cell is 100 by 100, and tile 4 lands at (100, 100).
			if (updating > 0) return;
			normal.Bounds = this.DisplayRectangle;
			int n = this.Tiles.Count; if (n == 0) return;
			int cols = (int)Math.Ceiling(Math.Sqrt(n)), rows = (n + cols - 1) / cols;
			Size cell = new Size(Math.Max(DefaultMinimumTileSize.Width, normal.ClientSize.Width / cols), Math.Max(DefaultMinimumTileSize.Height, normal.ClientSize.Height / rows));
			this.LogicalCellSize = cell;
			for (int i = 0; i < n; i++) SetTileBounds(this.Tiles[i], new Rectangle((i % cols) * cell.Width, (i / cols) * cell.Height, cell.Width, cell.Height));
		}

		protected override void OnResize(EventArgs e) { base.OnResize(e); this.LayoutTiles(); }

		internal void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
		{
			info.AddValue("TileCount", this.Tiles.Count);
		}
		void System.Runtime.Serialization.ISerializable.GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) { this.GetObjectData(info, context); }
	}

	/// <summary>A panel that lays its controls out on a grid-bag layout (cells by origin and span).</summary>
	[ToolboxItem(true)]
	[Designer(typeof(Infragistics.Win.Misc.Design.UltraGridBagLayoutPanelDesigner))]
	public class UltraGridBagLayoutPanel : Panel, Infragistics.Win.Layout.ILayoutContainer
	{
		private readonly GridBagLayoutManagerComponent component;
		public UltraGridBagLayoutPanel() { component = new GridBagLayoutManagerComponent(this); }
		/// <summary>
		/// ExpandToFitWidth and ExpandToFitHeight are stored but never passed to the layout
		/// manager, so this stub's layout never stretches items to fill the panel. The library's
		/// properties make the layout expand to the panel's width or height.
		/// </summary>
		public bool ExpandToFitWidth { get; set; }
		public bool ExpandToFitHeight { get; set; }
		public GridBagLayoutManagerComponent GridBagLayoutManagerComponent { get { return component; } }

		Rectangle Infragistics.Win.Layout.ILayoutContainer.GetBounds(object containerContext) { return this.DisplayRectangle; }
		void Infragistics.Win.Layout.ILayoutContainer.PositionItem(Infragistics.Win.Layout.ILayoutItem item, Rectangle rect, object containerContext)
		{
			ControlLayoutItem c = item as ControlLayoutItem;
			if (c != null && c.Control != null) c.Control.Bounds = rect;
		}

		protected override void OnControlAdded(ControlEventArgs e) { base.OnControlAdded(e); component.AddControlToList(e.Control); this.PerformLayout(); }
		protected override void OnControlRemoved(ControlEventArgs e) { base.OnControlRemoved(e); component.RemoveControl(e.Control); }
		protected override void OnLayout(LayoutEventArgs levent) { base.OnLayout(levent); component.GridBagLayoutManager.LayoutContainer(this, null); }

		/// <summary>Grows or shrinks an item's preferred size by the drag delta.</summary>
		internal void ResizeLayoutItem(Infragistics.Win.Layout.ILayoutItem item, Size size, Point delta)
		{
			ControlLayoutItem c = item as ControlLayoutItem;
			if (c == null) return;
			c.PreferredSize = new Size(Math.Max(1, size.Width + delta.X), Math.Max(1, size.Height + delta.Y));
			this.PerformLayout();
		}

		/// <summary>Tells the designer a property of a control changed (no designer host here).</summary>
		internal void SendDesignerChangeNotification(Control control, string propertyName, object oldValue, object newValue) { this.PerformLayout(); }
	}

	/// <summary>Keeps the layout items of a grid-bag panel's controls.</summary>
	public class GridBagLayoutManagerComponent
	{
		private readonly UltraGridBagLayoutPanel panel;
		private readonly Infragistics.Win.Layout.GridBagLayoutManager manager = new Infragistics.Win.Layout.GridBagLayoutManager();
		private readonly Hashtable items = new Hashtable();
		internal bool suspendAutoCreationOfConstraints;

		internal GridBagLayoutManagerComponent(UltraGridBagLayoutPanel panel) { this.panel = panel; }
		public Infragistics.Win.Layout.GridBagLayoutManager GridBagLayoutManager { get { return manager; } }
		public Infragistics.Win.Layout.ILayoutContainer LayoutContainerResolved { get { return panel; } }

		internal void AddControlToList(Control control)
		{
			if (control == null || items.ContainsKey(control) || suspendAutoCreationOfConstraints) return;
			ControlLayoutItem item = new ControlLayoutItem(control);
			items[control] = item;
			manager.LayoutItems.Add(item, item.Constraint);
		}
		internal void RemoveControl(Control control)
		{
			ControlLayoutItem item = items[control] as ControlLayoutItem;
			if (item == null) return;
			items.Remove(control);
			manager.LayoutItems.Remove(item);
		}
		internal ControlLayoutItem GetControlLayoutItem(Control control, bool create)
		{
			ControlLayoutItem item = items[control] as ControlLayoutItem;
			if (item == null && create) { AddControlToList(control); item = items[control] as ControlLayoutItem; }
			return item;
		}
	}

	/// <summary>The layout item of a control on a grid-bag panel.</summary>
	public class ControlLayoutItem : Infragistics.Win.Layout.ILayoutItem
	{
		private Size preferredSize, minimumSize;
		public ControlLayoutItem(Control control) { Control = control; Constraint = new Infragistics.Win.Layout.GridBagConstraint(); IncludeInLayout = true; }
		public Control Control { get; private set; }
		public Infragistics.Win.Layout.GridBagConstraint Constraint { get; set; }
		public bool IncludeInLayout { get; set; }
		public Size PreferredSize { get { return preferredSize.IsEmpty && Control != null ? Control.Size : preferredSize; } set { preferredSize = value; } }
		public Size MinimumSize { get { return minimumSize; } set { minimumSize = value; } }
		public bool IsVisible { get { return IncludeInLayout && (Control == null || Control.Visible || !Control.IsHandleCreated); } }
	}

	/// <summary>The element of a grid-bag panel.</summary>
	public class UltraGridBagLayoutPanelUIElement : UIElement
	{
		public UltraGridBagLayoutPanelUIElement(UIElement parent) : base(parent) { }
	}

	/// <summary>The desktop alert component: raises ButtonClick when an alert button is clicked.</summary>
	public class UltraDesktopAlert : UltraComponentBase
	{
		private readonly DesktopAlertAppearanceManager appearanceManager = new DesktopAlertAppearanceManager();
		internal DesktopAlertAppearanceManager AppearanceManager { get { return appearanceManager; } }
		internal UIElementButtonStyle ButtonStyleResolved { get { return UIElementButtonStyle.Flat; } }
		internal Size ButtonImageSizeResolved { get { return new Size(16, 16); } }
		public event EventHandler ButtonClick;
		internal void OnButtonClick(DesktopAlertButtonType type, UltraDesktopAlertButton button, UltraDesktopAlertWindowInfo windowInfo, Rectangle rect)
		{
			// Handlers get the clicked button as sender and EventArgs.Empty. The button type,
			// window info and rectangle passed in are ignored. The library's desktop alert passes
			// argument objects that describe the button and its alert window.
			EventHandler h = ButtonClick; if (h != null) h(button, EventArgs.Empty);
		}
	}

	/// <summary>Resolves the appearances of an alert's buttons.</summary>
	internal class DesktopAlertAppearanceManager
	{
		internal void ResolveAlertButtonAppearance(UltraDesktopAlertButton button, ref AppearanceData appearance, ref AppearancePropFlags requestedProps, ButtonUIState state)
		{
			if (button != null && button.HasAppearance) button.Appearance.MergeData(ref appearance, ref requestedProps);
		}
	}

	/// <summary>A button shown on an alert window.</summary>
	public class UltraDesktopAlertButton
	{
		private Infragistics.Win.Appearance appearance;
		public string Key { get; set; }
		public string ToolTipText { get; set; }
		public bool Visible { get; set; } = true;
		public Infragistics.Win.Appearance Appearance { get { if (appearance == null) appearance = new Infragistics.Win.Appearance(); return appearance; } set { appearance = value; } }
		public bool HasAppearance { get { return appearance != null; } }
	}

	/// <summary>The buttons of an alert.</summary>
	public class DesktopAlertButtonsCollectionBase : CollectionBase
	{
		public UltraDesktopAlertButton this[int index] { get { return (UltraDesktopAlertButton)this.List[index]; } }
		public int Add(UltraDesktopAlertButton button) { return this.List.Add(button); }
	}

	/// <summary>What an alert window shows.</summary>
	public class UltraDesktopAlertWindowInfo
	{
		public DesktopAlertButtonsCollectionBase VisibleAlertButtons { get; } = new DesktopAlertButtonsCollectionBase();
		internal Infragistics.Win.Misc.UltraWinDesktopAlert.DesktopAlertMetricsBase Metrics { get; } = new Infragistics.Win.Misc.UltraWinDesktopAlert.DesktopAlertMetricsBase();
		internal DesktopAlertPropertyCache DesktopAlertPropertyCache { get; } = new DesktopAlertPropertyCache();
	}

	/// <summary>Resolved settings of an alert.</summary>
	internal class DesktopAlertPropertyCache { internal bool IsOffice2007Style { get { return false; } } }

	/// <summary>The window of a desktop alert.</summary>
	public class UltraDesktopAlertWindow : Form
	{
		public UltraDesktopAlert DesktopAlert { get; set; }
		public UltraDesktopAlertWindowInfo WindowInfo { get; set; }
	}

	/// <summary>Base of the alert window elements.</summary>
	public abstract class DesktopAlertUIElementBase : UIElement
	{
		protected DesktopAlertUIElementBase(UIElement parent) : base(parent) { }
		private UltraDesktopAlertWindow Window { get { return this.Control as UltraDesktopAlertWindow; } }
		public UltraDesktopAlert DesktopAlert { get { UltraDesktopAlertWindow w = this.Window; return w == null ? null : w.DesktopAlert; } }
		public UltraDesktopAlertWindowInfo WindowInfo { get { UltraDesktopAlertWindow w = this.Window; return w == null ? null : w.WindowInfo; } }
	}

	/// <summary>Element that draws an image of a given size.</summary>
	public class DesktopAlertImageUIElementBase : UIElement
	{
		private Image image; private Size size;
		public DesktopAlertImageUIElementBase(UIElement parent, Image image, Size size) : base(parent) { this.image = image; this.size = size; }
		public void Initialize(Image image, Size size) { this.image = image; this.size = size; }
		protected override void DrawImage(ref UIElementDrawParams drawParams) { if (image != null) drawParams.Graphics.DrawImage(image, DrawUtilityStandIn.AlignImage(this.Rect, size, HAlign.Center, VAlign.Middle)); }
	}


}

namespace Infragistics.Win.Misc.UltraWinValidator
{
	/// <summary>The validator component.</summary>
	public class UltraValidator : UltraComponentBase { }
}

namespace Infragistics.Win.Misc.UltraWinNavigationBar
{
	/// <summary>The navigation bar control.</summary>
	[ToolboxItem(true)]
	public class UltraNavigationBar : Control { }

	/// <summary>Styling role of the navigation bar (no roles here).</summary>
	public class UltraNavigationBarRole
	{
		/// <summary>
		/// The role list is empty, so no navigation bar element can be styled. The library defines
		/// styling roles for the parts of the navigation bar.
		/// </summary>
		public static class Roles { public static readonly UIRoleDefinition[] UIRoleDefinitions = new UIRoleDefinition[0]; }
		public static ComponentRoleDefinition GetComponentRoleDefinition() { return new ComponentRoleDefinition("UltraNavigationBar", typeof(UltraNavigationBar)); }
	}
}

namespace Infragistics.Win.Misc.UltraWinDesktopAlert
{
	/// <summary>Sizes used to lay out an alert window.</summary>
	public class DesktopAlertMetricsBase
	{
		public Size ButtonSize { get { return new Size(20, 20); } }
		public int InterButtonSpacing { get { return 2; } }
	}

	/// <summary>Styling role of the desktop alert (no roles here).</summary>
	public class UltraDesktopAlertRole : ComponentRole
	{
		public UltraDesktopAlertRole(object component) : base(component, "UltraDesktopAlert") { }
		/// <summary>
		/// The role list is empty, so no part of the alert window can be styled by role. The
		/// library defines styling roles for the alert's elements.
		/// </summary>
		public static class Roles { public static readonly UIRoleDefinition[] UIRoleDefinitions = new UIRoleDefinition[0]; }
		public static ComponentRoleDefinition GetComponentRoleDefinition() { return new ComponentRoleDefinition("UltraDesktopAlert", typeof(UltraDesktopAlert)); }
		internal static UltraDesktopAlertApplicationStylingRole ToRoleId(DesktopAlertButtonType type) { return UltraDesktopAlertApplicationStylingRole.DesktopAlertButton; }
		public UIRole GetRole(int roleId) { return null; }
	}

	internal static class UltraDesktopAlertRoleInfo
	{
		internal static int ToInteger(UltraDesktopAlertApplicationStylingRole role) { return (int)role; }
	}
}

namespace Infragistics.Win.FormattedLinkLabel
{
	/// <summary>The formatted link label control.</summary>
	[ToolboxItem(true)]
	public class UltraFormattedLinkLabel : Infragistics.Win.Misc.ControlBase
	{
		private Infragistics.Win.Misc.LabelFallbackElement element;
		/// <summary>
		/// The control is drawn through a plain text element, so formatted text and links are not
		/// shown. The library's formatted link label parses and draws formatted text with clickable
		/// links.
		/// </summary>
		protected override ControlUIElementBase ControlUIElement { get { if (element == null || element.Disposed) element = new Infragistics.Win.Misc.LabelFallbackElement(this); return element; } }
	}
}

namespace Infragistics.Win.Misc
{
	/// <summary>Text element of the fragment controls.</summary>
	public class LabelFallbackElement : TextControlUIElement
	{
		public LabelFallbackElement(ControlBase control) : base(control) { }
	}
}

namespace Infragistics.Win.Printing
{
	/// <summary>Base of the print preview controls.</summary>
	[ToolboxItem(false)]
	public class UltraPrintPreviewControlBase : Infragistics.Win.Misc.ControlBase
	{
		private Infragistics.Win.Misc.LabelFallbackElement element;
		/// <summary>
		/// The control is drawn through a plain text element, so no page previews are rendered. The
		/// library's print preview controls draw the pages of a print document.
		/// </summary>
		protected override ControlUIElementBase ControlUIElement { get { if (element == null || element.Disposed) element = new Infragistics.Win.Misc.LabelFallbackElement(this); return element; } }
		internal new void OnAppStyleChanged() { base.OnAppStyleChanged(); }
	}
}

namespace Infragistics.Win.Misc.Design
{
	/// <summary>Designer of the panel that holds the tiles.</summary>
	public class TileContainerPanelDesigner : System.Windows.Forms.Design.ParentControlDesigner
	{
		internal void InternalOnDragEnter(DragEventArgs de) { this.OnDragEnter(de); }
		internal void InternalOnDragDrop(DragEventArgs de) { this.OnDragDrop(de); }
		internal void InternalOnDragLeave(DragEventArgs de) { this.OnDragLeave(de); }
		internal IComponent[] InternalCreateToolCore(System.Drawing.Design.ToolboxItem tool, int x, int y, int width, int height, bool hasLocation, bool hasSize)
		{ return this.CreateToolCore(tool, x, y, width, height, hasLocation, hasSize); }
	}

	/// <summary>Lists the controls of the form for a Control-typed property.</summary>
	public class ControlPropertyTypeConverter : ReferenceConverter
	{
		public ControlPropertyTypeConverter() : base(typeof(Control)) { }
	}
}

namespace Infragistics.Win.UltraWinEditors
{
	/// <summary>Designer of the combo editor.</summary>
	public class UltraComboEditorDesigner : TextEditorControlBaseDesigner { }
}

namespace Infragistics.Win.UltraWinProgressBar
{
	/// <summary>Percent ranges of a progress bar.</summary>
	public class PercentSettingsCollection : CollectionBase { }
}

namespace Infragistics.Win.UltraWinSpellChecker
{
	/// <summary>A context-menu entry offered by a spell-check target.</summary>
	public class MenuItemDefinition
	{
		public string Text { get; set; }
		public EventHandler Click { get; set; }
	}
}


namespace Infragistics.Win.UltraWinEditors
{
	/// <summary>A value that is not in an editor's list.</summary>
	public class ValidationErrorEventArgs : EventArgs
	{
		public bool RetainFocus { get; set; } = true;
		public object InvalidValue { get; set; }
	}
}
