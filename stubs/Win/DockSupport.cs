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
	}

	public interface IReceiveKeyMessage
	{
		void KeyDown(KeyEventArgs e);
		void KeyUp(KeyEventArgs e);
	}

	public enum DockingAreaPosition { Front = 0, Middle, Back }

	public interface IDockingArea { int PriorityLevel { get; } }

	public interface IDockingAreaEx : IDockingArea { DockingAreaPosition Position { get; } }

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

	public enum KeyHookEventType { KeyDown = 0, KeyUp }

	/// <summary>A key message seen by a keyboard hook.</summary>
	public class KeyHookEventArgs : KeyEventArgs
	{
		public KeyHookEventArgs(Keys keyData, KeyHookEventType eventType) : base(keyData) { EventType = eventType; }
		public KeyHookEventType EventType { get; private set; }
	}

	/// <summary>Office-like colours.</summary>
	public static class MicrosoftColorTable
	{
		public static Color ControlBorder { get { return SystemColors.ControlDark; } }
	}

	/// <summary>Draws a drop shadow under a window (none here: the window shows without one).</summary>
	public class ShadowManager : IDisposable
	{
		public ShadowManager(Control owner, Rectangle bounds) { }
		public void Show(Rectangle bounds) { }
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

		[DefaultValue(null)]
		public virtual ContainerControl HostControl { get { return hostControl; } set { hostControl = value; } }
		public bool IsInitialized { get { return initialized; } }
		public override void EndInit() { base.EndInit(); if (!this.IsInitializing) initialized = true; }
		public bool IsDesignMode { get { return this.DesignMode; } }

		public IUIElementDrawFilter DrawFilter { get; set; }
		public IUIElementCreationFilter CreationFilter { get; set; }
		public bool UseFlatMode { get; set; }
		public virtual bool IsFlatMode { get { return this.UseFlatMode; } }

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
	public abstract class ManagedContainerControlBase : ContainerControl
	{
		protected ManagedContainerControlBase()
		{
			this.SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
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
	public enum MenuStyle { Default = 0, Office2003, VisualStudio2005, Office2007 }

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

namespace Infragistics.Win.UltraWinTabbedMdi { internal static class TabbedMdiNamespaceMarker { } }

namespace Infragistics.Win.Design.TypeEditors { internal static class TypeEditorsNamespaceMarker { } }

namespace Infragistics.Win.Design.DesignerCommon { internal static class DesignerCommonNamespaceMarker { } }

namespace Infragistics.Win.AppStyling
{
	/// <summary>Whether a style value comes before, with or after the control's own value.</summary>
	public struct ResolutionOrderInfo
	{
		public bool UseStyleBefore, UseControlInfo, UseStyleAfter;
	}

	/// <summary>Resolves a value from the style and the control.</summary>
	public static class StyleUtilities
	{
		public static object CalculateResolvedValue(ResolutionOrder order, object styleValue, object controlValue, object defaultValue, object resolvedDefault)
		{
			if (controlValue != null && !Equals(controlValue, defaultValue)) return controlValue;
			if (styleValue != null && !Equals(styleValue, defaultValue)) return styleValue;
			return resolvedDefault;
		}
	}
}
