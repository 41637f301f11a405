// Stand-ins for framework types that the docking code (src/Win/UltraWinDock) builds on: the component that
// manages controls on a host form, the container-control base that draws a main element and routes the mouse,
// the message-receiver and docking-area interfaces, margins, key-hook arguments, the context menu, the
// application-settings base and the serialization binder.
using System;
using System.ComponentModel;
using System.Configuration;
using System.Drawing;
using System.Runtime.Serialization;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win
{
	public interface IImageListProvider { ImageList ImageList { get; } }

	public interface IReceiveMouseMessage
	{
		void MouseDown(MouseEventArgs e);
		void MouseMove(MouseEventArgs e);
		void MouseUp(MouseEventArgs e);
		void DoubleClick(MouseEventArgs e);
	}

	public interface IReceiveKeyMessage
	{
		void KeyDown(KeyEventArgs e);
		void KeyUp(KeyEventArgs e);
	}

	public enum DockingAreaPosition { Front = 0, Middle, Back }

	public interface IDockingArea { int PriorityLevel { get; } }

	public interface IDockingAreaEx : IDockingArea, Infragistics.Win.Layout.ILayoutItem { DockingAreaPosition Position { get; } }

	public enum BorderEdge { None = 0, Left, Top, Right, Bottom, TopLeft, TopRight, BottomLeft, BottomRight }

	/// <summary>Widths kept free on each side.</summary>
	public struct Margins
	{
		public int Left, Right, Top, Bottom;
		public Margins(int left, int right, int top, int bottom) { Left = left; Right = right; Top = top; Bottom = bottom; }
		public void Inflate(UIElementBorderWidths widths, Border3DSide sides)
		{
			if ((sides & Border3DSide.Left) != 0) Left += widths.Left;
			if ((sides & Border3DSide.Right) != 0) Right += widths.Right;
			if ((sides & Border3DSide.Top) != 0) Top += widths.Top;
			if ((sides & Border3DSide.Bottom) != 0) Bottom += widths.Bottom;
		}
	}

	/// <summary>The window message of a hooked key.</summary>
	public enum KeyEventType { WM_KEYDOWN = 0x100, WM_KEYUP = 0x101, WM_SYSKEYDOWN = 0x104, WM_SYSKEYUP = 0x105 }

	/// <summary>The key messages by their plain names.</summary>
	public static class KeyHookEventType
	{
		public const KeyEventType KeyDown = KeyEventType.WM_KEYDOWN;
		public const KeyEventType KeyUp = KeyEventType.WM_KEYUP;
	}

	public enum KeyHookCode { HC_ACTION = 0, HC_NOREMOVE = 3 }

	/// <summary>A key message seen by a keyboard hook.</summary>
	public class KeyHookEventArgs : KeyEventArgs
	{
		/// <summary>
		/// HookCode is always HC_ACTION in this stub, because a message filter gets no hook code; a
		/// Windows keyboard hook passes its own code, which can also be HC_NOREMOVE.
		/// </summary>
		public KeyHookEventArgs(Keys keyData, KeyEventType eventType) : base(keyData) { EventType = eventType; HookCode = KeyHookCode.HC_ACTION; }
		public KeyEventType EventType { get; private set; }
		public KeyHookCode HookCode { get; private set; }
	}

	public delegate void KeyHookEventHandler(object sender, KeyHookEventArgs e);

	/// <summary>
	/// Reports the keys pressed in this application's windows: a message filter turns key messages into
	/// KeyHook events while someone listens.
	/// </summary>
	public static class KeyboardHookManager
	{
		private static KeyHookEventHandler keyHook;
		private static readonly Filter filter = new Filter();
		public static event KeyHookEventHandler KeyHook
		{
			add { bool first = keyHook == null; keyHook += value; if (first && keyHook != null) Application.AddMessageFilter(filter); }
			remove { keyHook -= value; if (keyHook == null) Application.RemoveMessageFilter(filter); }
		}
		private class Filter : IMessageFilter
		{
			public bool PreFilterMessage(ref Message m)
			{
				KeyHookEventHandler h = keyHook;
				if (h == null || (m.Msg != (int)KeyEventType.WM_KEYDOWN && m.Msg != (int)KeyEventType.WM_KEYUP && m.Msg != (int)KeyEventType.WM_SYSKEYDOWN && m.Msg != (int)KeyEventType.WM_SYSKEYUP)) return false;
				KeyHookEventArgs e = new KeyHookEventArgs((Keys)(int)m.WParam | Control.ModifierKeys, (KeyEventType)m.Msg);
				h(null, e);
				return e.Handled;
			}
		}
	}

	/// <summary>A control a dock manager can dock, and whether it allows it.</summary>
	public interface IDockableControl { bool AllowDocking { get; } }

	/// <summary>A tooltip window for a control.</summary>
	public class ToolTip : IDisposable
	{
		private readonly Control control;
		private readonly System.Windows.Forms.ToolTip tip = new System.Windows.Forms.ToolTip();
		public ToolTip(Control control) : this(control, null) { }
		public ToolTip(Control control, ComponentRole componentRole) { this.control = control; }
		public string ToolTipText { get; set; }
		public string ToolTipTitle { get; set; }
		public void Show() { if (control != null && control.IsHandleCreated) { Point p = control.PointToClient(Control.MousePosition); tip.Show(this.ToolTipText ?? string.Empty, control, p.X, p.Y + 20, 5000); } }
		public void Hide() { if (control != null && control.IsHandleCreated) tip.Hide(control); }
		public void Dispose() { tip.Dispose(); }
	}

	/// <summary>The colours of an Office / Visual Studio look; the base holds plain system-like colours.</summary>
	public class MicrosoftColorTable
	{
		public virtual Color ToolBorder { get { return SystemColors.ControlDark; } }
		public virtual Color ToolbarGradientLight { get { return SystemColors.ControlLightLight; } }
		public virtual Color ToolbarGradientDark { get { return SystemColors.Control; } }
		public virtual Color HighlightMouseDownGradientLight { get { return Color.FromArgb(254, 128, 62); } }
		public virtual Color HighlightMouseDownGradientDark { get { return Color.FromArgb(255, 223, 154); } }
		public virtual Color HighlightNotPressedGradientLight { get { return Color.FromArgb(255, 255, 220); } }
		public virtual Color HighlightNotPressedGradientDark { get { return Color.FromArgb(247, 192, 91); } }
		public virtual Color OutlookNavPaneLabelItemGradientLight { get { return SystemColors.ControlLightLight; } }
		public virtual Color OutlookNavPaneSelectedGroupHeaderGradientLight { get { return Color.FromArgb(255, 255, 220); } }
		public virtual Color OutlookNavPaneSelectedGroupHeaderGradientDark { get { return Color.FromArgb(247, 192, 91); } }
		public virtual Color HighlightPopupMenuItem { get { return Color.FromArgb(193, 210, 238); } }
		public virtual Color ToolboxItemHotTrackingBackColor { get { return Color.FromArgb(193, 210, 238); } }
		public virtual Color ToolboxItemHotTrackingAndCheckedBackColor { get { return Color.FromArgb(152, 181, 226); } }
		public virtual Color DockManagerTabAreaGradientLight { get { return SystemColors.ControlLightLight; } }
		public virtual Color DockManagerTabAreaGradientDark { get { return SystemColors.Control; } }
		public virtual Color DockManagerTabGradientLight { get { return SystemColors.ControlLightLight; } }
		public virtual Color DockManagerTabGradientDark { get { return SystemColors.Control; } }
		public virtual Color DockManagerTabBorder { get { return SystemColors.ControlDark; } }
		public virtual Color DockManagerCaptionActiveGradientLight { get { return SystemColors.GradientActiveCaption; } }
		public virtual Color DockManagerCaptionActiveGradientDark { get { return SystemColors.ActiveCaption; } }
		public virtual Color DockManagerCaptionInactiveGradientLight { get { return SystemColors.GradientInactiveCaption; } }
		public virtual Color DockManagerCaptionInactiveGradientDark { get { return SystemColors.InactiveCaption; } }
		public virtual Color DockManagerCaptionTextActive { get { return SystemColors.ActiveCaptionText; } }
		public virtual Color DockManagerCaptionTextInactive { get { return SystemColors.InactiveCaptionText; } }
		public virtual Color DockManagerCaptionButtonActive { get { return Color.FromArgb(193, 210, 238); } }
		public virtual Color DockManagerCaptionButtonActiveBorder { get { return Color.FromArgb(49, 106, 197); } }
		public virtual Color DockManagerActiveCaptionButtonActive { get { return Color.FromArgb(193, 210, 238); } }
		public virtual Color DockManagerActiveCaptionButtonActiveBorder { get { return Color.FromArgb(49, 106, 197); } }
		public virtual Color DockManagerActiveCaptionButtonPressed { get { return Color.FromArgb(152, 181, 226); } }
		public virtual Color DockManagerActiveCaptionButtonPressedBorder { get { return Color.FromArgb(49, 106, 197); } }
	}

	/// <summary>Office 2003 colours.</summary>
	public sealed class Office2003ColorTable : MicrosoftColorTable
	{
		private static Office2003ColorTable colors;
		private Office2003ColorTable() { }
		public static Office2003ColorTable Colors { get { if (colors == null) colors = new Office2003ColorTable(); return colors; } }
		public override Color ToolbarGradientLight { get { return Color.FromArgb(221, 236, 254); } }
		public override Color ToolbarGradientDark { get { return Color.FromArgb(129, 169, 226); } }
		public override Color ToolBorder { get { return Color.FromArgb(59, 97, 156); } }
	}

	/// <summary>Visual Studio 2008 colours.</summary>
	public sealed class VisualStudio2008ColorTable : MicrosoftColorTable
	{
		private static VisualStudio2008ColorTable colors;
		private VisualStudio2008ColorTable() { }
		public static VisualStudio2008ColorTable Colors { get { if (colors == null) colors = new VisualStudio2008ColorTable(); return colors; } }
		public override Color ToolbarGradientLight { get { return Color.FromArgb(250, 250, 253); } }
		public override Color ToolbarGradientDark { get { return Color.FromArgb(196, 203, 219); } }
	}

	/// <summary>Draws a drop shadow under a window (none here: the window shows without one).</summary>
	public class ShadowManager : IDisposable
	{
		public ShadowManager(Control owner, Rectangle bounds) { }
		public void Show(Rectangle bounds) { }
		public void Show() { }
		public void Hide() { }
		public void Dispose() { }
	}

	/// <summary>Application settings kept per component and key.</summary>
	public abstract class UltraApplicationSettingsBase : ApplicationSettingsBase
	{
		protected UltraApplicationSettingsBase(IComponent owner, string settingsKey) : base(owner, settingsKey) { }
	}

	/// <summary>A text editor component.</summary>
	public class TextEditor : EditorWithText
	{
		public TextEditor() { }
		public TextEditor(EmbeddableEditorOwnerBase owner) : base(owner) { }
	}

	/// <summary>
	/// Base of the components that manage controls on a host form (the dock manager): it keeps the host, raises
	/// property-change notices and offers the control's draw and creation filters to its elements.
	/// </summary>
	public abstract class UltraComponentControlManagerBase : UltraComponentBase, IUltraControl
	{
		private ContainerControl hostControl;
		private bool initialized;

		protected UltraComponentControlManagerBase() { this.SubObjectPropChangeHandler = new SubObjectPropChangeEventHandler(this.OnSubObjectPropChanged); }
		protected UltraComponentControlManagerBase(IContainer container) : this() { if (container != null) container.Add(this); }

		protected SubObjectPropChangeEventHandler SubObjectPropChangeHandler { get; private set; }

		/// <summary>The form or container the managed controls sit on; managed controls added to it get this manager as their Owner.</summary>
		[DefaultValue(null)]
		public virtual ContainerControl HostControl
		{
			get { return hostControl; }
			set
			{
				if (hostControl == value) return;
				if (hostControl != null) hostControl.ControlAdded -= this.OnHostControlAdded;
				hostControl = value;
				if (hostControl != null)
				{
					hostControl.ControlAdded += this.OnHostControlAdded;
					foreach (Control c in hostControl.Controls) this.AdoptControl(c);
				}
			}
		}
		private void OnHostControlAdded(object sender, ControlEventArgs e) { this.AdoptControl(e.Control); }
		internal void AdoptControl(Control c)
		{
			ManagedContainerControlBase m = c as ManagedContainerControlBase;
			if (m == null || m.Owner != null) return;
			m.Owner = this;
			this.ManagedControlInitialized(c);
		}

		private bool visible = true, enabled = true;
		private int updating;
		private Cursor cursor;
		/// <summary>Shows or hides the managed controls.</summary>
		[DefaultValue(true)]
		public bool Visible { get { return visible; } set { if (visible == value) return; visible = value; this.ChangeControlsVisibleState(); } }
		/// <summary>Enables or disables the managed controls.</summary>
		[DefaultValue(true)]
		public bool Enabled { get { return enabled; } set { if (enabled == value) return; enabled = value; this.ChangeControlsEnabledState(); } }
		public bool IsUpdating { get { return updating > 0; } }
		public void BeginUpdate() { updating++; }
		public void EndUpdate() { if (updating > 0 && --updating == 0) { this.DirtyChildElements(); this.InvalidateControls(); } }
		public AlphaBlendMode AlphaBlendMode { get; set; }
		public Cursor Cursor { get { return cursor; } set { cursor = value; this.InvalidateControls(); } }
		public bool ShouldSerializeCursor() { return cursor != null; }
		public void ResetCursor() { cursor = null; }
		[DefaultValue(DefaultableBoolean.Default)]
		public DefaultableBoolean UseOsThemes { get; set; }
		public bool UseOsThemesResolved { get { return this.UseOsThemes != DefaultableBoolean.False; } }
		public bool UseFlatModeResolved { get { return this.UseFlatMode == DefaultableBoolean.True; } }
		/// <summary>Tells the designer the component changed (no designer host here, so nothing to tell).</summary>
		protected void NotifyDesignEnvironmentOfChange()
		{
			System.ComponentModel.Design.IComponentChangeService svc = this.Site == null ? null : this.Site.GetService(typeof(System.ComponentModel.Design.IComponentChangeService)) as System.ComponentModel.Design.IComponentChangeService;
			if (svc != null) svc.OnComponentChanged(this, null, null, null);
		}
		protected virtual void OnHostFormTextChanged(object sender, EventArgs e) { }
		public bool IsInitialized { get { return initialized; } }
		public override void EndInit() { base.EndInit(); if (!this.IsInitializing) initialized = true; }
		public bool IsDesignMode { get { return this.DesignMode; } }

		public IUIElementDrawFilter DrawFilter { get; set; }
		public IUIElementCreationFilter CreationFilter { get; set; }
		public DefaultableBoolean UseFlatMode { get; set; }
		public virtual bool IsFlatMode { get { return this.UseFlatMode == DefaultableBoolean.True; } }

		protected virtual void ChangeControlsVisibleState() { }
		protected virtual void ChangeControlsEnabledState() { }
		protected virtual void DirtyChildElements() { }
		protected virtual void InvalidateControls() { }
		protected internal virtual void ManagedControlInitialized(Control control) { }
		protected virtual void OnPropertyChanged(PropertyChangedEventArgs e) { }
		protected virtual void OnMouseEnterElement(UIElementEventArgs e) { }
		protected virtual void OnMouseLeaveElement(UIElementEventArgs e) { }
		internal void FireMouseEnterElement(UIElementEventArgs e) { this.OnMouseEnterElement(e); }
		internal void FireMouseLeaveElement(UIElementEventArgs e) { this.OnMouseLeaveElement(e); }

		protected override void NotifyPropChange(Enum propId, PropChangeInfo trigger)
		{
			base.NotifyPropChange(propId, trigger);
			this.OnPropertyChanged(new PropertyChangedEventArgs(new PropChangeInfo(this, propId, trigger)));
		}
	}

	/// <summary>Base of the container controls a manager owns: it paints its main element and routes the mouse to it.</summary>
	[ToolboxItem(false)]
	public abstract class ManagedContainerControlBase : ContainerControl, IUltraControlElement
	{
		private UltraComponentControlManagerBase owner;

		protected ManagedContainerControlBase()
		{
			this.SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
			this.SubObjectPropChangeHandler = new SubObjectPropChangeEventHandler(this.OnSubObjectPropChanged);
		}

		/// <summary>The manager of this control: set when it lands on the manager's host, or taken from a managed parent.</summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public UltraComponentControlManagerBase Owner { get { return owner; } set { if (owner == value) return; owner = value; this.OwnerChanged(); } }
		protected SubObjectPropChangeEventHandler SubObjectPropChangeHandler { get; private set; }
		ControlUIElementBase IUltraControlElement.MainUIElement { get { return this.ControlUIElement; } }

		protected override void OnParentChanged(EventArgs e)
		{
			base.OnParentChanged(e);
			if (owner != null) return;
			for (Control p = this.Parent; p != null; p = p.Parent)
			{
				ManagedContainerControlBase m = p as ManagedContainerControlBase;
				if (m != null && m.Owner != null) { m.Owner.AdoptControl(this); return; }
			}
		}

		protected virtual ControlUIElementBase ControlUIElement { get { return null; } }
		protected virtual void OnSubObjectPropChanged(PropChangeInfo propChange) { this.Invalidate(); }
		protected virtual void OwnerChanged() { }

		protected override void OnPaint(PaintEventArgs e) { ControlUIElementBase m = this.ControlUIElement; if (m != null) m.Draw(e.Graphics, e.ClipRectangle); base.OnPaint(e); }
		protected override void OnMouseMove(MouseEventArgs e) { ControlUIElementBase m = this.ControlUIElement; if (m != null) m.ProcessMouseMove(e); base.OnMouseMove(e); }
		protected override void OnMouseLeave(EventArgs e) { ControlUIElementBase m = this.ControlUIElement; if (m != null) m.ProcessMouseLeave(); base.OnMouseLeave(e); }
		protected override void OnMouseDown(MouseEventArgs e) { ControlUIElementBase m = this.ControlUIElement; if (m != null) m.ProcessMouseDown(e); base.OnMouseDown(e); }
		protected override void OnMouseUp(MouseEventArgs e) { ControlUIElementBase m = this.ControlUIElement; if (m != null) m.ProcessMouseUp(e); base.OnMouseUp(e); }
		protected override void OnMouseClick(MouseEventArgs e) { ControlUIElementBase m = this.ControlUIElement; if (m != null) m.ProcessClick(e.Location); base.OnMouseClick(e); }
		protected override void OnMouseDoubleClick(MouseEventArgs e) { ControlUIElementBase m = this.ControlUIElement; if (m != null) m.ProcessDoubleClick(e.Location); base.OnMouseDoubleClick(e); }
	}
}

namespace Infragistics.Win.IGControls
{
	public enum MenuStyle { Default = 0, OfficeXP, Office2003, VisualStudio2005, Office2007, VisualStudio2008 }

	/// <summary>A context menu with a style.</summary>
	public class IGContextMenu : ContextMenu
	{
		public MenuStyle Style { get; set; }
	}
}

namespace Infragistics.Win.Serialization
{
	/// <summary>Maps saved type names to loaded types.</summary>
	public class Binder : SerializationBinder
	{
		public override Type BindToType(string assemblyName, string typeName)
		{
			return Type.GetType(typeName + ", " + assemblyName, false);
		}
	}
}

namespace Infragistics.Win.AppStyling
{
	/// <summary>Whether a style value comes before, with or after the control's own value.</summary>
	public struct ResolutionOrderInfo
	{
		public bool UseStyleBefore, UseControlInfo, UseStyleAfter;
		public ResolutionOrderInfo(ResolutionOrder order)
		{
			UseControlInfo = order != ResolutionOrder.ApplicationOnly;
			UseStyleBefore = order == ResolutionOrder.ApplicationOnly || order == ResolutionOrder.ApplicationThenControl || order == ResolutionOrder.Default;
			UseStyleAfter = order == ResolutionOrder.ControlThenApplication;
		}
	}

	/// <summary>Resolves a value from the style and the control.</summary>
	public static class StyleUtilities
	{
		/// <summary>
		/// In this stub the order argument is ignored: a non-null control value that differs from
		/// defaultValue always wins, then such a style value, then resolvedDefault. For example,
		/// with ApplicationThenControl, which ResolutionOrderInfo above treats as style first, a
		/// set control value still beats a set style value here.
		/// </summary>
		public static object CalculateResolvedValue(ResolutionOrder order, object styleValue, object controlValue, object defaultValue, object resolvedDefault)
		{
			if (controlValue != null && !Equals(controlValue, defaultValue)) return controlValue;
			if (styleValue != null && !Equals(styleValue, defaultValue)) return styleValue;
			return resolvedDefault;
		}
	}
}
