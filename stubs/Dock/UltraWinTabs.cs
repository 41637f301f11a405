// Stand-in for the tab layer of the absent control framework (Infragistics.Win.UltraWinTabs), which
// the dock manager draws its tab groups and unpinned tab strips with: the tab item and provider
// contracts, a tab manager that keeps the selected and first displayed tab and measures a strip of
// tabs, and the strip's UI elements (a row or column of tabs with their text; a click selects).
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinTabs
{
	public enum TabStyle
	{
		Default, Standard, Flat, Excel, PropertyPage, VisualStudio, VisualStudio2005, VisualStudioHotTracking,
		Office2003, Office2007Ribbon, Office2007RibbonTab, SharePoint, Web,
	}

	public enum TabSizing { Default, AutoSize, Fixed, Justified, SizeToFit, TabsPerRow, Compressed }

	[Flags]
	public enum TabState { Normal = 0, Hot = 1, Selected = 2, Active = 4 }

	public enum TabLocation { Top, Bottom, Left, Right }

	/// <summary>An item shown as a tab.</summary>
	public interface ITabItem
	{
		bool AllowMoving { get; }
		bool Enabled { get; }
		int FixedWidth { get; }
		bool HotTrack { get; }
		Size ImageSize { get; }
		int Index { get; }
		object Tag { get; set; }
		string Text { get; }
		string ToolTipText { get; }
		bool Visible { get; }
		void ResolveAppearance(TabState state, ref AppearanceData appearance, ref AppearancePropFlags requestedProps);
		AccessibleObject AccessibilityObject { get; }
	}

	/// <summary>What a tab strip is drawn from.</summary>
	public interface ITabProvider
	{
		TabStyle Style { get; }
		TabLocation TabLocation { get; }
	}

	/// <summary>A tabbed MDI manager of a form.</summary>
	public interface ITabbedMdiManager
	{
		bool Enabled { get; }
		string GetFormText(Form form);
		string GetFormToolTipText(Form form);
		Image GetFormImage(Form form);
	}

	/// <summary>Finds the tabbed MDI manager of an MDI parent form; the tree holds none.</summary>
	public static class MdiParentManager
	{
		public static ITabbedMdiManager GetTabbedMdiManager(Form form)
		{
			return null;
		}
	}

	/// <summary>Keeps the selection and the metrics of a strip of tabs.</summary>
	public abstract class TabManager : SubObjectBase, ITabProvider
	{
		public delegate void SelectedTabItemChangingEventHandler(object sender, SelectedTabItemChangingEventArgs e);
		public delegate void SelectedTabItemChangedEventHandler(object sender, SelectedTabItemChangedEventArgs e);

		public class SelectedTabItemChangingEventArgs : System.ComponentModel.CancelEventArgs
		{
			public SelectedTabItemChangingEventArgs(ITabItem tabItem) { this.TabItem = tabItem; }
			public ITabItem TabItem { get; private set; }
		}

		public class SelectedTabItemChangedEventArgs : EventArgs
		{
			public SelectedTabItemChangedEventArgs(ITabItem tabItem, ITabItem previousSelectedTabItem)
			{
				this.TabItem = tabItem;
				this.PreviousSelectedTabItem = previousSelectedTabItem;
			}
			public ITabItem TabItem { get; private set; }
			public ITabItem PreviousSelectedTabItem { get; private set; }
		}

		private ITabItem selectedTabItem;
		private ITabItem firstDisplayedTabItem;
		private Size availableSize;
		private int tabHeight = -1;
		private bool metricsDirty = true;
		private int[] tabExtents = new int[0];

		public event SelectedTabItemChangingEventHandler SelectedTabItemChanging;
		public event SelectedTabItemChangedEventHandler SelectedTabItemChanged;

		/// <summary>The items shown as tabs, in order.</summary>
		protected abstract IList TabItems { get; }

		/// <summary>The control the strip is drawn on, for its font.</summary>
		protected abstract Control Control { get; }

		public virtual TabStyle Style { get { return TabStyle.Default; } }

		public virtual TabLocation TabLocation { get { return TabLocation.Top; } }

		protected virtual Font Font
		{
			get { Control c = this.Control; return c != null ? c.Font : Control.DefaultFont; }
		}

		private bool IsVertical { get { return this.TabLocation == TabLocation.Left || this.TabLocation == TabLocation.Right; } }

		/// <summary>The selected tab; setting it raises SelectedTabItemChanging (cancelable) and SelectedTabItemChanged.</summary>
		public ITabItem SelectedTabItem
		{
			get { return this.selectedTabItem; }
			set
			{
				if (value == this.selectedTabItem)
					return;
				SelectedTabItemChangingEventArgs changing = new SelectedTabItemChangingEventArgs(value);
				if (this.SelectedTabItemChanging != null)
					this.SelectedTabItemChanging(this, changing);
				if (changing.Cancel)
					return;
				ITabItem previous = this.selectedTabItem;
				this.selectedTabItem = value;
				this.Dirty(false, false, true);
				this.OnSelectedTabItemChanged(previous);
				if (this.SelectedTabItemChanged != null)
					this.SelectedTabItemChanged(this, new SelectedTabItemChangedEventArgs(value, previous));
			}
		}

		/// <summary>The tab the strip starts with.</summary>
		public ITabItem FirstDisplayedTabItem
		{
			get
			{
				if (this.firstDisplayedTabItem != null && this.TabItems.Contains(this.firstDisplayedTabItem))
					return this.firstDisplayedTabItem;
				return this.FirstVisibleTabItem;
			}
			set { this.firstDisplayedTabItem = value; }
		}

		/// <summary>Called when the selected tab changed, before SelectedTabItemChanged is raised.</summary>
		protected virtual void OnSelectedTabItemChanged(ITabItem previous)
		{
		}

		/// <summary>Called when a tab is clicked (after it was selected).</summary>
		protected internal virtual void OnTabItemClick(ITabItem tabItem)
		{
		}

		/// <summary>Called when the mouse rests over a tab.</summary>
		protected internal virtual void OnTabItemHover(ITabItem tabItem)
		{
		}

		/// <summary>The first tab that is visible, or null.</summary>
		public ITabItem FirstVisibleTabItem
		{
			get
			{
				foreach (ITabItem item in this.TabItems)
					if (item.Visible)
						return item;
				return null;
			}
		}

		/// <summary>The room the strip may take.</summary>
		public Size AvailableSize
		{
			get { return this.availableSize; }
			set { if (this.availableSize != value) { this.availableSize = value; this.metricsDirty = true; } }
		}

		/// <summary>The thickness of the strip; -1 measures it from the font.</summary>
		public int TabHeight
		{
			get { return this.tabHeight; }
			set { if (this.tabHeight != value) { this.tabHeight = value; this.metricsDirty = true; } }
		}

		/// <summary>The thickness of the strip (across the tabs).</summary>
		public int GetRequiredExtent()
		{
			if (this.tabHeight >= 0)
				return this.tabHeight;
			return this.Font.Height + 6;
		}

		/// <summary>The size the visible tabs need laid end to end.</summary>
		public Size GetRequiredSize()
		{
			this.VerifyMetrics();
			int length = 0;
			foreach (int extent in this.tabExtents)
				length += extent;
			int thickness = this.GetRequiredExtent();
			return this.IsVertical ? new Size(thickness, length) : new Size(length, thickness);
		}

		/// <summary>The size of the strip in the available room: the full length, the required thickness.</summary>
		public Size TabAreaSize
		{
			get
			{
				int thickness = this.GetRequiredExtent();
				return this.IsVertical ? new Size(thickness, this.availableSize.Height) : new Size(this.availableSize.Width, thickness);
			}
		}

		private void VerifyMetrics()
		{
			if (!this.metricsDirty && this.tabExtents.Length == this.TabItems.Count)
				return;
			this.metricsDirty = false;
			this.tabExtents = new int[this.TabItems.Count];
			Font font = this.Font;
			for (int i = 0; i < this.tabExtents.Length; i++)
			{
				ITabItem item = (ITabItem)this.TabItems[i];
				if (!item.Visible)
					continue;
				int width = item.FixedWidth > 0 ? item.FixedWidth : TextRenderer.MeasureText(item.Text ?? string.Empty, font).Width + 12;
				if (!item.ImageSize.IsEmpty)
					width += item.ImageSize.Width + 3;
				this.tabExtents[i] = width;
			}
		}

		/// <summary>The rectangles of the visible tabs inside <paramref name="area"/>, from the first displayed tab on.</summary>
		internal Rectangle[] GetTabRects(Rectangle area, out ITabItem[] items)
		{
			this.VerifyMetrics();
			ArrayList rects = new ArrayList();
			ArrayList shown = new ArrayList();
			int start = this.FirstDisplayedTabItem == null ? 0 : Math.Max(0, this.TabItems.IndexOf(this.FirstDisplayedTabItem));
			int offset = 0;
			for (int i = start; i < this.TabItems.Count; i++)
			{
				int extent = this.tabExtents[i];
				if (extent == 0)
					continue;
				Rectangle r = this.IsVertical
					? new Rectangle(area.X, area.Y + offset, area.Width, extent)
					: new Rectangle(area.X + offset, area.Y, extent, area.Height);
				offset += extent;
				rects.Add(r);
				shown.Add(this.TabItems[i]);
			}
			items = (ITabItem[])shown.ToArray(typeof(ITabItem));
			return (Rectangle[])rects.ToArray(typeof(Rectangle));
		}

		/// <summary>Marks the metrics and/or the layout stale and/or repaints.</summary>
		public virtual void Dirty(bool metrics, bool layout, bool invalidate)
		{
			if (metrics || layout)
				this.metricsDirty = true;
			if (invalidate)
				this.OnInvalidate();
		}

		/// <summary>Marks one tab stale.</summary>
		public void DirtyTabItem(ITabItem item, bool metrics, bool layout, bool invalidate)
		{
			this.Dirty(metrics, layout, invalidate);
		}

		/// <summary>Repaints one tab.</summary>
		public void InvalidateTabItem(ITabItem item)
		{
			this.OnInvalidate();
		}

		/// <summary>Repaints the strip.</summary>
		protected virtual void OnInvalidate()
		{
			Control c = this.Control;
			if (c != null && !c.IsDisposed)
				c.Invalidate();
		}

		/// <summary>A new element that draws the strip.</summary>
		public UIElement CreateTabAreaUIElement(UIElement parent)
		{
			return new TabGroupUIElement(parent, this);
		}
	}

	/// <summary>Draws the tabs of a tab manager.</summary>
	public class TabGroupUIElement : UIElement
	{
		private readonly TabManager tabManager;

		public TabGroupUIElement(UIElement parent, TabManager tabManager) : base(parent, tabManager)
		{
			this.tabManager = tabManager;
		}

		public TabManager TabManager { get { return this.tabManager; } }

		protected override void PositionChildElements()
		{
			// One row holds the tabs.
			TabRowUIElement row = UIElement.ExtractExistingElement(this.ChildElements, typeof(TabRowUIElement), true) as TabRowUIElement;
			this.ChildElements.DisposeElements();
			if (row == null)
				row = new TabRowUIElement(this);
			row.Rect = this.Rect;
			this.ChildElements.Add(row);

			UIElementsCollection old = new UIElementsCollection();
			foreach (UIElement child in row.ChildElements)
				old.Add(child);
			row.ChildElements.Clear();
			ITabItem[] items;
			Rectangle[] rects = this.tabManager.GetTabRects(this.Rect, out items);
			for (int i = 0; i < items.Length; i++)
			{
				TabItemUIElement element = UIElement.ExtractExistingElement(old, typeof(TabItemUIElement), true, items[i]) as TabItemUIElement;
				if (element == null)
					element = new TabItemUIElement(row, items[i]);
				element.Rect = rects[i];
				row.ChildElements.Add(element);
			}
			old.DisposeElements();
		}
	}

	/// <summary>One tab: its text on the resolved colours; a click selects it.</summary>
	public class TabItemUIElement : UIElement
	{
		private readonly ITabItem tabItem;

		public TabItemUIElement(UIElement parent, ITabItem tabItem) : base(parent, tabItem)
		{
			this.tabItem = tabItem;
		}

		public ITabItem TabItem { get { return this.tabItem; } }

		private TabManager Manager { get { TabGroupUIElement g = this.GetAncestor(typeof(TabGroupUIElement)) as TabGroupUIElement; return g == null ? null : g.TabManager; } }

		protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			TabManager manager = this.Manager;
			TabState state = manager != null && manager.SelectedTabItem == this.tabItem ? TabState.Selected : TabState.Normal;
			this.tabItem.ResolveAppearance(state, ref appearance, ref requestedProps);
			base.InitAppearance(ref appearance, ref requestedProps);
		}

		protected override void DrawForeground(ref UIElementDrawParams drawParams)
		{
			TabManager manager = this.Manager;
			bool vertical = manager != null && (manager.TabLocation == TabLocation.Left || manager.TabLocation == TabLocation.Right);
			if (!vertical)
			{
				drawParams.DrawString(this.RectInsideBorders, this.tabItem.Text, false);
				return;
			}

			// Tabs along a left or right strip read from top to bottom: the text is drawn turned a
			// quarter turn clockwise about the tab's centre.
			Rectangle rect = this.RectInsideBorders;
			Graphics g = drawParams.Graphics;
			System.Drawing.Drawing2D.GraphicsState state = g.Save();
			try
			{
				g.TranslateTransform(rect.X + rect.Width / 2f, rect.Y + rect.Height / 2f);
				g.RotateTransform(90f);
				RectangleF turned = new RectangleF(-rect.Height / 2f, -rect.Width / 2f, rect.Height, rect.Width);
				using (StringFormat format = new StringFormat(StringFormatFlags.NoWrap))
				using (Brush brush = new SolidBrush(drawParams.ForeColor.IsEmpty ? SystemColors.ControlText : drawParams.ForeColor))
				{
					format.Alignment = StringAlignment.Center;
					format.LineAlignment = StringAlignment.Center;
					g.DrawString(this.tabItem.Text ?? string.Empty, drawParams.Font, brush, turned, format);
				}
			}
			finally
			{
				g.Restore(state);
			}
		}

		public override UIElementBorderStyle BorderStyle { get { return UIElementBorderStyle.Solid; } set { } }

		protected override bool OnMouseDown(MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement)
		{
			TabManager manager = this.Manager;
			if (manager == null || e.Button != MouseButtons.Left || !this.tabItem.Enabled)
				return false;
			manager.SelectedTabItem = this.tabItem;
			manager.OnTabItemClick(this.tabItem);
			return true;
		}

		protected override bool WantsMouseHoverNotification { get { return true; } }

		protected override void OnMouseHover()
		{
			TabManager manager = this.Manager;
			if (manager != null)
				manager.OnTabItemHover(this.tabItem);
		}
	}

	/// <summary>A row of tabs in a tab strip.</summary>
	public class TabRowUIElement : UIElement
	{
		public TabRowUIElement(UIElement parent) : base(parent) { }
	}

	/// <summary>A button on a tab strip.</summary>
	public class TabItemButtonUIElement : UIElement
	{
		public TabItemButtonUIElement(UIElement parent) : base(parent) { }
	}

	/// <summary>The close button of a tab strip.</summary>
	public class TabCloseButtonUIElement : TabItemButtonUIElement
	{
		public TabCloseButtonUIElement(UIElement parent) : base(parent) { }
	}

	/// <summary>A scroll button of a tab strip.</summary>
	public class TabScrollButtonUIElement : TabItemButtonUIElement
	{
		public TabScrollButtonUIElement(UIElement parent) : base(parent) { }
	}
}
