// Stand-in for the tab control of the absent Infragistics.Win.UltraWinTabControl library: UltraTabControl draws
// a strip of UltraTab headers and shows the UltraTabPageControl of the selected tab; clicking a header switches
// pages. The shared controls page is shown on every page.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinTabControl
{
	public class ActiveTabChangedEventArgs : EventArgs { public ActiveTabChangedEventArgs(UltraTab tab) { Tab = tab; } public UltraTab Tab { get; private set; } }
	public class ActiveTabChangingEventArgs : CancelEventArgs { public ActiveTabChangingEventArgs(UltraTab tab) { Tab = tab; } public UltraTab Tab { get; private set; } }
	public class SelectedTabChangedEventArgs : EventArgs { public SelectedTabChangedEventArgs(UltraTab previous, UltraTab tab) { PreviousSelectedTab = previous; Tab = tab; } public UltraTab Tab { get; private set; } public UltraTab PreviousSelectedTab { get; private set; } }
	public class SelectedTabChangingEventArgs : CancelEventArgs { public SelectedTabChangingEventArgs(UltraTab tab) { Tab = tab; } public UltraTab Tab { get; private set; } }
	public class PerformedActionEventArgs : EventArgs { }
	public class PerformingActionEventArgs : CancelEventArgs { }
	public class TabClosedEventArgs : EventArgs { public TabClosedEventArgs(UltraTab tab) { Tab = tab; } public UltraTab Tab { get; private set; } }
	public class TabClosingEventArgs : CancelEventArgs { public TabClosingEventArgs(UltraTab tab) { Tab = tab; } public UltraTab Tab { get; private set; } }
	public class TabDataInitializedEventArgs : EventArgs { }
	public class TabMovedEventArgs : EventArgs { }
	public class TabMovingEventArgs : CancelEventArgs { }
	public class TabPageResizedEventArgs : EventArgs { }

	/// <summary>One tab: its header text and its page.</summary>
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class UltraTab
	{
		private string text = string.Empty;
		private bool visible = true;
		private UltraTabPageControl tabPage;
		private Infragistics.Win.Appearance appearance;

		public UltraTab() { }
		public UltraTab(string key, string text) { Key = key; this.text = text; }

		public string Key { get; set; }
		public string Text { get { return text; } set { text = value ?? string.Empty; Changed(); } }
		public bool Visible { get { return visible; } set { visible = value; if (!value && TabControl != null && TabControl.SelectedTab == this) TabControl.SelectFirstVisible(); Changed(); } }
		public bool Enabled { get; set; } = true;
		public object Tag { get; set; }
		public string ToolTipText { get; set; }
		public Infragistics.Win.Appearance Appearance { get { if (appearance == null) appearance = new Infragistics.Win.Appearance(); return appearance; } set { appearance = value; } }
		private Infragistics.Win.Appearance activeAppearance, selectedAppearance, clientAreaAppearance;
		/// <summary>Merged over Appearance while the tab is the selected one.</summary>
		public Infragistics.Win.Appearance ActiveAppearance { get { if (activeAppearance == null) activeAppearance = new Infragistics.Win.Appearance(); return activeAppearance; } set { activeAppearance = value; } }
		public Infragistics.Win.Appearance SelectedAppearance { get { if (selectedAppearance == null) selectedAppearance = new Infragistics.Win.Appearance(); return selectedAppearance; } set { selectedAppearance = value; } }
		/// <summary>The page's background.</summary>
		public Infragistics.Win.Appearance ClientAreaAppearance { get { if (clientAreaAppearance == null) clientAreaAppearance = new Infragistics.Win.Appearance(); return clientAreaAppearance; } set { clientAreaAppearance = value; if (tabPage != null && value != null && value.HasPropertyBeenSet(AppearancePropFlags.BackColor)) tabPage.BackColor = value.BackColor; } }
		internal void MergeStateAppearance(ref AppearanceData data, ref AppearancePropFlags flags)
		{
			if (this.Selected) { if (activeAppearance != null) activeAppearance.MergeData(ref data, ref flags); if (selectedAppearance != null) selectedAppearance.MergeData(ref data, ref flags); }
			if (appearance != null) appearance.MergeData(ref data, ref flags);
		}
		/// <summary>Header width in pixels; 0 sizes the header to its text.</summary>
		public int FixedWidth { get; set; }
		public UltraTabPageControl TabPage { get { return tabPage; } set { tabPage = value; if (value != null) { value.Tab = this; if (clientAreaAppearance != null && clientAreaAppearance.HasPropertyBeenSet(AppearancePropFlags.BackColor)) value.BackColor = clientAreaAppearance.BackColor; } Changed(); } }
		public UltraTabControlBase TabControl { get; internal set; }
		public int Index { get { return TabControl == null ? -1 : TabControl.Tabs.IndexOf(this); } }
		public bool Selected { get { return TabControl != null && TabControl.SelectedTab == this; } set { if (value && TabControl != null) TabControl.SelectedTab = this; } }
		public bool Active { get { return Selected; } }
		internal Rectangle HeaderRect { get; set; }
		private void Changed() { if (TabControl != null) TabControl.LayoutTabs(); }
	}

	/// <summary>The tabs of a tab control.</summary>
	public class UltraTabsCollection : IEnumerable
	{
		private readonly List<UltraTab> tabs = new List<UltraTab>();
		private readonly UltraTabControlBase owner;
		internal UltraTabsCollection(UltraTabControlBase owner) { this.owner = owner; }
		public int Count { get { return tabs.Count; } }
		public UltraTab this[int index] { get { return tabs[index]; } }
		public UltraTab this[string key] { get { return tabs.Find(t => t.Key == key); } }
		public UltraTab Add(string key, string text) { UltraTab t = new UltraTab(key, text); Add(t); return t; }
		public UltraTab Add(string key) { return Add(key, key); }
		public int Add(UltraTab tab) { tab.TabControl = owner; tabs.Add(tab); owner.OnTabsChanged(); return tabs.Count - 1; }
		public void AddRange(UltraTab[] range) { foreach (UltraTab t in range) { t.TabControl = owner; tabs.Add(t); } owner.OnTabsChanged(); }
		public void Remove(UltraTab tab) { tabs.Remove(tab); tab.TabControl = null; owner.OnTabsChanged(); }
		public void Clear() { foreach (UltraTab t in tabs) t.TabControl = null; tabs.Clear(); owner.OnTabsChanged(); }
		public int IndexOf(UltraTab tab) { return tabs.IndexOf(tab); }
		public bool Contains(UltraTab tab) { return tabs.Contains(tab); }
		public IEnumerator GetEnumerator() { return tabs.GetEnumerator(); }
	}

	/// <summary>The page of a tab.</summary>
	[ToolboxItem(false)]
	[Designer(typeof(Infragistics.Win.UltraWinTabControl.Design.UltraTabPageControlDesigner))]
	public class UltraTabPageControl : Panel
	{
		public UltraTabPageControl() { this.SetStyle(ControlStyles.SupportsTransparentBackColor, true); }
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public UltraTab Tab { get; internal set; }
		public UltraTabControlBase TabControl { get { return this.Parent as UltraTabControlBase; } }
	}

	/// <summary>Base of the tab controls: a tab strip above the page area.</summary>
	[ToolboxItem(false)]
	public abstract class UltraTabControlBase : UltraControlBase
	{
		private readonly UltraTabsCollection tabs;
		private UltraTab selectedTab;
		private UltraTabSharedControlsPage sharedControlsPage;
		private TabStripUIElement element;
		internal const int HeaderHeight = 21;

		protected UltraTabControlBase()
		{
			this.tabs = new UltraTabsCollection(this);
			this.SetStyle(ControlStyles.ContainerControl | ControlStyles.Selectable, true);
		}

		protected override ControlUIElementBase ControlUIElement { get { if (element == null || element.Disposed) element = new TabStripUIElement(this); return element; } }

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public UltraTabsCollection Tabs { get { return tabs; } }
		private readonly DesignTimeVerbCollection designTimeVerbs = new DesignTimeVerbCollection();
		public DesignTimeVerbCollection DesignTimeVerbs { get { return designTimeVerbs; } }
		public bool Design { get { return this.DesignMode; } }

		public event SelectedTabChangingEventHandler SelectedTabChanging;
		public event SelectedTabChangedEventHandler SelectedTabChanged;
		public event ActiveTabChangedEventHandler ActiveTabChanged;

		/// <summary>The selected tab; selecting one shows its page and hides the others.</summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public UltraTab SelectedTab
		{
			get { return selectedTab; }
			set
			{
				if (value == selectedTab) return;
				if (value != null && (value.TabControl != this || !value.Visible)) return;
				SelectedTabChangingEventArgs changing = new SelectedTabChangingEventArgs(value);
				SelectedTabChangingEventHandler h1 = SelectedTabChanging; if (h1 != null) h1(this, changing);
				if (changing.Cancel) return;
				UltraTab previous = selectedTab;
				selectedTab = value;
				this.ShowSelectedPage();
				this.ControlUIElement.DirtyChildElements(true);
				SelectedTabChangedEventHandler h2 = SelectedTabChanged; if (h2 != null) h2(this, new SelectedTabChangedEventArgs(previous, value));
				ActiveTabChangedEventHandler h3 = ActiveTabChanged; if (h3 != null) h3(this, new ActiveTabChangedEventArgs(value));
			}
		}
		/// <summary>
		/// In this stub ActiveTab is only another name for SelectedTab, and ActiveTabChanged fires
		/// on each selection change; in the library the active tab is the one with input focus and
		/// can differ from the selected tab whose page is shown.
		/// </summary>
		public UltraTab ActiveTab { get { return this.SelectedTab; } set { this.SelectedTab = value; } }

		[DefaultValue(null)]
		public UltraTabSharedControlsPage SharedControlsPage { get { return sharedControlsPage; } set { sharedControlsPage = value; this.ShowSelectedPage(); } }

		/// <summary>The area under the tab strip.</summary>
		public override Rectangle DisplayRectangle
		{
			get { Rectangle r = this.ClientRectangle; return new Rectangle(r.X + 2, r.Y + HeaderHeight, Math.Max(0, r.Width - 4), Math.Max(0, r.Height - HeaderHeight - 2)); }
		}

		internal void OnTabsChanged() { if (selectedTab == null || selectedTab.TabControl != this) SelectFirstVisible(); LayoutTabs(); }
		internal void SelectFirstVisible() { foreach (UltraTab t in tabs) if (t.Visible) { this.SelectedTab = t; return; } this.SelectedTab = null; }
		internal void LayoutTabs() { this.ShowSelectedPage(); if (this.ControlUIElement != null) this.ControlUIElement.DirtyChildElements(true); }

		private void ShowSelectedPage()
		{
			Rectangle area = this.DisplayRectangle;
			foreach (UltraTab t in tabs)
			{
				UltraTabPageControl page = t.TabPage;
				if (page == null) continue;
				if (page.Parent != this && !(page is UltraTabSharedControlsPage)) this.Controls.Add(page);
				bool show = t == selectedTab;
				if (show) { page.Bounds = area; page.Visible = true; page.BringToFront(); }
				else page.Visible = false;
			}
			if (sharedControlsPage != null)
			{
				Control host = selectedTab != null && selectedTab.TabPage != null ? (Control)selectedTab.TabPage : this;
				if (sharedControlsPage.Parent != host) host.Controls.Add(sharedControlsPage);
				sharedControlsPage.Bounds = host == this ? area : host.ClientRectangle;
				sharedControlsPage.BackColor = Color.Transparent;
				sharedControlsPage.Visible = true;
				sharedControlsPage.SendToBack();
			}
		}

		protected override void OnControlAdded(ControlEventArgs e)
		{
			base.OnControlAdded(e);
			if (e.Control is UltraTabPageControl && !(e.Control is UltraTabSharedControlsPage))
			{
				UltraTabPageControl page = (UltraTabPageControl)e.Control;
				page.Visible = page.Tab != null && page.Tab == selectedTab;
			}
		}

		protected override void OnResize(EventArgs e) { base.OnResize(e); this.ShowSelectedPage(); }
		public override void EndInit() { base.EndInit(); this.OnTabsChanged(); }

		protected override void OnKeyDown(KeyEventArgs e)
		{
			if (e.Control && e.KeyCode == Keys.Tab) { this.SelectNext(!e.Shift); e.Handled = true; }
			base.OnKeyDown(e);
		}

		private void SelectNext(bool forward)
		{
			if (tabs.Count == 0) return;
			int i = selectedTab == null ? -1 : tabs.IndexOf(selectedTab);
			for (int n = 0; n < tabs.Count; n++)
			{
				i = (i + (forward ? 1 : -1) + tabs.Count) % tabs.Count;
				if (tabs[i].Visible && tabs[i].Enabled) { this.SelectedTab = tabs[i]; return; }
			}
		}

		/// <summary>The tab strip element: one header per visible tab; a click on a header selects its tab.</summary>
		private class TabStripUIElement : ControlUIElementBase
		{
			public TabStripUIElement(UltraTabControlBase control) : base(control, control) { }
			private UltraTabControlBase TabControl { get { return (UltraTabControlBase)this.Control; } }

			protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps) { this.TabControl.ResolveAppearance(ref appearance, ref requestedProps); }

			protected override void PositionChildElements()
			{
				this.ChildElements.Clear();
				int x = 2;
				using (Graphics g = this.Control.CreateGraphics())
					foreach (UltraTab t in this.TabControl.Tabs)
					{
						if (!t.Visible) { t.HeaderRect = Rectangle.Empty; continue; }
						int w = t.FixedWidth > 0 ? t.FixedWidth : (int)Math.Ceiling(g.MeasureString(t.Text, this.Control.Font).Width) + 16;
						t.HeaderRect = new Rectangle(x, 2, w, HeaderHeight - 2);
						TabHeaderUIElement h = new TabHeaderUIElement(this, t);
						h.Rect = t.HeaderRect;
						this.ChildElements.Add(h);
						x += w;
					}
			}

			protected override void DrawBorders(ref UIElementDrawParams drawParams)
			{
				Rectangle r = this.Rect;
				drawParams.Graphics.DrawRectangle(SystemPens.ControlDark, r.X, r.Y + HeaderHeight - 1, r.Width - 1, r.Height - HeaderHeight);
			}
		}

		private class TabHeaderUIElement : UIElement
		{
			public TabHeaderUIElement(UIElement parent, UltraTab tab) : base(parent, tab) { }
			private UltraTab Tab { get { return (UltraTab)this.PrimaryContext; } }
			protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
			{
				this.Tab.MergeStateAppearance(ref appearance, ref requestedProps);
				if ((requestedProps & AppearancePropFlags.BackColor) != 0) { appearance.BackColor = this.Tab.Selected ? SystemColors.Window : SystemColors.Control; requestedProps &= ~AppearancePropFlags.BackColor; }
				base.InitAppearance(ref appearance, ref requestedProps);
			}
			public override UIElementBorderStyle BorderStyle { get { return UIElementBorderStyle.Solid; } }
			public override Border3DSide BorderSides { get { return this.Tab.Selected ? Border3DSide.Left | Border3DSide.Top | Border3DSide.Right : Border3DSide.All; } }
			protected override void DrawForeground(ref UIElementDrawParams drawParams)
			{
				drawParams.AppearanceData.TextHAlign = HAlign.Center;
				drawParams.DrawString(this.Rect, this.Tab.Text, false);
			}
			protected override bool OnMouseDown(MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement)
			{
				if (e.Button != MouseButtons.Left || !this.Tab.Enabled) return false;
				this.Tab.TabControl.SelectedTab = this.Tab;
				return true;
			}
		}
	}

	/// <summary>The design-time verbs of a tab control (no designer host here, so they stay as added).</summary>
	public class DesignTimeVerbCollection : DesignerVerbCollection
	{
		public void AddVerbs(DesignerVerbCollection verbs) { }
		public void SetVerbsEnabledStatus() { }
	}

	/// <summary>A tab strip without pages.</summary>
	[ToolboxItem(true)]
	public class UltraTabStripControl : UltraTabControlBase
	{
	}

	/// <summary>A tab control.</summary>
	[ToolboxItem(true)]
	[DefaultEvent("SelectedTabChanged")]
	public class UltraTabControl : UltraTabControlBase
	{
		/// <summary>
		/// Style and ViewStyle are only stored here and nothing reads them when the strip is drawn,
		/// whereas the library draws its tabs differently for each style.
		/// </summary>
		[DefaultValue(UltraTabControlStyle.Default)]
		public UltraTabControlStyle Style { get; set; }
		[DefaultValue(ViewStyle.Default)]
		public ViewStyle ViewStyle { get; set; }
		protected override Size DefaultSize { get { return new Size(200, 100); } }
	}
}
