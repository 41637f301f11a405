// Stand-in for the control and component bases of the absent Infragistics.Win control framework:
// UltraControlBase creates its main UI element, lays it out and paints it in OnPaint and routes mouse and
// key input to it; UltraComponentBase is the plain component base; plus the draw/creation filter interfaces.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win
{
	[Flags]
	public enum DrawPhase
	{
		None = 0, BeforeDrawElement = 1, BeforeDrawBackColor = 2, AfterDrawBackColor = 4, BeforeDrawImageBackground = 8,
		AfterDrawImageBackground = 16, BeforeDrawBorders = 32, AfterDrawBorders = 64, BeforeDrawImage = 128, AfterDrawImage = 256,
		BeforeDrawForeground = 512, AfterDrawForeground = 1024, BeforeDrawChildElements = 2048, AfterDrawChildElements = 4096,
		BeforeDrawFocus = 8192, AfterDrawFocus = 16384, AfterDrawElement = 32768, BeforeDrawTheme = 65536, AfterDrawTheme = 131072,
	}

	/// <summary>Lets the program draw parts of elements itself.</summary>
	public interface IUIElementDrawFilter
	{
		DrawPhase GetPhasesToFilter(ref UIElementDrawParams drawParams);
		bool DrawElement(DrawPhase drawPhase, ref UIElementDrawParams drawParams);
	}

	/// <summary>Lets the program change the child elements an element creates.</summary>
	public interface IUIElementCreationFilter
	{
		void AfterCreateChildElements(UIElement parent);
		bool BeforeCreateChildElements(UIElement parent);
	}

	/// <summary>What a control offers its elements.</summary>
	public interface IUltraControl
	{
		IUIElementDrawFilter DrawFilter { get; }
		IUIElementCreationFilter CreationFilter { get; }
		bool IsFlatMode { get; }
	}

	/// <summary>A control that owns a main UI element.</summary>
	public interface IUltraControlElement
	{
		ControlUIElementBase MainUIElement { get; }
	}

	/// <summary>Text and title of a tooltip an element shows.</summary>
	public interface IToolTipItem
	{
		ToolTipInfo GetToolTipInfo(Point mousePosition, UIElement element, UIElement previousToolTipElement, ToolTipInfo toolTipInfoDefault);
	}

	/// <summary>Tooltip text and title.</summary>
	public class ToolTipInfo
	{
		public DefaultableBoolean ShowWhenOwningFormInactive { get; set; }
		public ToolTipDisplayStyle DisplayStyle { get; set; }
		public string ToolTipText { get; set; }
		public string ToolTipTitle { get; set; }
		public ToolTipImage ToolTipImage { get; set; }
	}

	/// <summary>An integer that can also be "not set".</summary>
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public struct DefaultableInteger
	{
		private readonly int value; private readonly bool isDefault;
		public DefaultableInteger(int value) { this.value = value; this.isDefault = false; }
		private DefaultableInteger(bool def) { this.value = 0; this.isDefault = def; }
		public static DefaultableInteger Default { get { return new DefaultableInteger(true); } }
		public bool IsDefault { get { return isDefault; } }
		public int Value { get { return value; } }
	}

	/// <summary>
	/// Base of the framework's controls: it owns the main UI element (<see cref="ControlUIElement"/>), lays the
	/// element tree out and paints it in OnPaint, routes the mouse to the element under it, and raises
	/// property-change notices.
	/// </summary>
	[ToolboxItem(false)]
	public abstract class UltraControlBase : Control, IUltraControl, IUltraControlElement, ISupportInitialize
	{
		private IUIElementDrawFilter drawFilter;
		private IUIElementCreationFilter creationFilter;
		private ComponentRole componentRole;
		private int initializing;
		private Infragistics.Win.Appearance appearance;

		protected UltraControlBase()
		{
			this.SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint | ControlStyles.SupportsTransparentBackColor, true);
		}

		/// <summary>The main element; a control creates it on first use.</summary>
		protected abstract ControlUIElementBase ControlUIElement { get; }
		public ControlUIElementBase UIElement { get { return this.ControlUIElement; } }
		ControlUIElementBase IUltraControlElement.MainUIElement { get { return this.ControlUIElement; } }

		[DefaultValue(null), Browsable(false)]
		public IUIElementDrawFilter DrawFilter { get { return drawFilter; } set { drawFilter = value; this.Invalidate(); } }
		[DefaultValue(null), Browsable(false)]
		public IUIElementCreationFilter CreationFilter { get { return creationFilter; } set { creationFilter = value; if (this.ControlUIElement != null) this.ControlUIElement.DirtyChildElements(true); } }

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public virtual Infragistics.Win.Appearance Appearance
		{
			get { if (appearance == null) { appearance = new Infragistics.Win.Appearance(); appearance.SubObjectPropChanged += this.OnSubObjectPropChanged; } return appearance; }
			set { if (appearance != null) appearance.SubObjectPropChanged -= this.OnSubObjectPropChanged; appearance = value; if (value != null) value.SubObjectPropChanged += this.OnSubObjectPropChanged; this.Invalidate(); }
		}
		public bool HasAppearance { get { return appearance != null; } }
		public bool ShouldSerializeAppearance() { return appearance != null && appearance.ShouldSerialize(); }
		public void ResetAppearance() { if (appearance != null) appearance.Reset(); }

		[DefaultValue(true)]
		public bool UseAppStyling { get; set; } = true;
		[DefaultValue(DefaultableBoolean.Default)]
		public DefaultableBoolean UseOsThemes { get; set; }
		[DefaultValue(DefaultableBoolean.Default)]
		public DefaultableBoolean UseFlatMode { get; set; }
		[DefaultValue(TextRenderingMode.Default)]
		public TextRenderingMode TextRenderingMode { get; set; }
		/// <summary>
		/// In this stub SupportThemes is fixed at false, so nothing that reads it ever takes a
		/// themed path; in the library it reports whether operating-system visual themes can be
		/// used.
		/// </summary>
		public bool SupportThemes { get { return false; } }
		public virtual bool IsFlatMode { get { return this.UseFlatMode == DefaultableBoolean.True; } }
		internal static bool IsUpdatingHelper(Control control) { return false; }
		/// <summary>
		/// In this stub MainRole is always null, so no application-style role applies to the main
		/// element; in the library it gives the styling role of the control's main element.
		/// </summary>
		public UIRole MainRole { get { return null; } }

		/// <summary>The styling role; created on first use.</summary>
		public ComponentRole ComponentRole { get { if (componentRole == null) componentRole = this.CreateComponentRole(); return componentRole; } }
		protected virtual ComponentRole CreateComponentRole() { return null; }
		internal ComponentRole GetComponentRole() { return this.ComponentRole; }
		public virtual void OnAppStyleChanged() { this.Invalidate(); }

		public bool IsInitializing { get { return initializing > 0; } }
		public virtual void BeginInit() { initializing++; }
		public virtual void EndInit() { if (initializing > 0) initializing--; }

		/// <summary>Raised when a property of the control or of one of its sub-objects changes.</summary>
		public event PropertyChangedEventHandler PropertyChanged;
		protected virtual void NotifyPropChange(Enum propId) { NotifyPropChange(propId, null); }
		protected virtual void NotifyPropChange(Enum propId, PropChangeInfo trigger)
		{
			PropertyChangedEventHandler h = this.PropertyChanged;
			if (h != null) h(this, new PropertyChangedEventArgs(new PropChangeInfo(this, propId, trigger)));
		}
		protected virtual void OnSubObjectPropChanged(PropChangeInfo propChange)
		{
			if (this.ControlUIElement != null) this.ControlUIElement.DirtyChildElements(true);
			this.Invalidate();
		}

		/// <summary>Resolves the control's appearance: its Appearance, then its colours.</summary>
		public virtual void ResolveAppearance(ref AppearanceData appData, ref AppearancePropFlags requestedProps)
		{
			if (appearance != null) appearance.MergeData(ref appData, ref requestedProps);
			if ((requestedProps & AppearancePropFlags.BackColor) != 0) { appData.BackColor = this.BackColor; requestedProps &= ~AppearancePropFlags.BackColor; }
			if ((requestedProps & AppearancePropFlags.ForeColor) != 0) { appData.ForeColor = this.ForeColor; requestedProps &= ~AppearancePropFlags.ForeColor; }
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			ControlUIElementBase main = this.ControlUIElement;
			if (main != null) main.Draw(e.Graphics, e.ClipRectangle);
			base.OnPaint(e);
		}

		protected override void OnResize(EventArgs e)
		{
			ControlUIElementBase main = this.ControlUIElement;
			if (main != null) { main.Rect = this.ClientRectangle; main.DirtyChildElements(true); }
			base.OnResize(e);
		}

		protected override void OnMouseMove(MouseEventArgs e) { ControlUIElementBase main = this.ControlUIElement; if (main != null) main.ProcessMouseMove(e); base.OnMouseMove(e); }
		protected override void OnMouseLeave(EventArgs e) { ControlUIElementBase main = this.ControlUIElement; if (main != null) main.ProcessMouseLeave(); base.OnMouseLeave(e); }
		protected override void OnMouseHover(EventArgs e) { ControlUIElementBase main = this.ControlUIElement; if (main != null) main.ProcessMouseHover(); base.OnMouseHover(e); }
		protected override void OnMouseDown(MouseEventArgs e) { ControlUIElementBase main = this.ControlUIElement; if (main != null) main.ProcessMouseDown(e); base.OnMouseDown(e); }
		protected override void OnMouseUp(MouseEventArgs e) { ControlUIElementBase main = this.ControlUIElement; if (main != null) main.ProcessMouseUp(e); base.OnMouseUp(e); }
		protected override void OnMouseClick(MouseEventArgs e) { ControlUIElementBase main = this.ControlUIElement; if (main != null) main.ProcessClick(e.Location); base.OnMouseClick(e); }
		protected override void OnMouseDoubleClick(MouseEventArgs e) { ControlUIElementBase main = this.ControlUIElement; if (main != null) main.ProcessDoubleClick(e.Location); base.OnMouseDoubleClick(e); }
		protected override void OnKeyDown(KeyEventArgs e) { ControlUIElementBase main = this.ControlUIElement; if (main != null) main.ProcessKeyDown(e); base.OnKeyDown(e); }
		protected override void OnKeyUp(KeyEventArgs e) { ControlUIElementBase main = this.ControlUIElement; if (main != null) main.ProcessKeyUp(e); base.OnKeyUp(e); }

		internal void AccessibilityNotifyClientsInternal(AccessibleEvents accEvent, int childID) { this.AccessibilityNotifyClients(accEvent, childID); }

		/// <summary>Accessible object of an UltraControlBase.</summary>
		public class UltraControlAccessibleObject : Control.ControlAccessibleObject
		{
			public UltraControlAccessibleObject(UltraControlBase owner) : base(owner) { }
			/// <summary>The accessible object of the child control at the screen point, if any.</summary>
			protected AccessibleObject GetChildControlAccessibleObject(int x, int y)
			{
				Control owner = this.Owner;
				Control child = owner.GetChildAtPoint(owner.PointToClient(new Point(x, y)));
				return child == null ? null : child.AccessibilityObject;
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				ControlUIElementBase main = this.ControlUIElement;
				if (main != null) main.Dispose();
			}
			base.Dispose(disposing);
		}
	}

	/// <summary>The property-change notice a control raises.</summary>
	public class PropertyChangedEventArgs : EventArgs
	{
		public PropertyChangedEventArgs(PropChangeInfo changeInfo) { this.ChangeInfo = changeInfo; }
		public PropChangeInfo ChangeInfo { get; private set; }
	}

	public delegate void PropertyChangedEventHandler(object sender, PropertyChangedEventArgs e);

	/// <summary>Base of the framework's components (no visual part).</summary>
	[ToolboxItem(false)]
	public abstract class UltraComponentBase : Component, ISupportInitialize
	{
		private int initializing;
		private ComponentRole componentRole;

		public bool IsInitializing { get { return initializing > 0; } }
		public virtual void BeginInit() { initializing++; }
		public virtual void EndInit() { if (initializing > 0) initializing--; }
		public ComponentRole ComponentRole { get { if (componentRole == null) componentRole = this.CreateComponentRole(); return componentRole; } }
		protected virtual ComponentRole CreateComponentRole() { return null; }
		public virtual void OnAppStyleChanged() { }
		protected new bool DesignMode { get { return base.DesignMode; } }

		public event PropertyChangedEventHandler PropertyChanged;
		protected virtual void NotifyPropChange(Enum propId) { NotifyPropChange(propId, null); }
		protected virtual void NotifyPropChange(Enum propId, PropChangeInfo trigger)
		{
			PropertyChangedEventHandler h = this.PropertyChanged;
			if (h != null) h(this, new PropertyChangedEventArgs(new PropChangeInfo(this, propId, trigger)));
		}
		protected virtual void OnSubObjectPropChanged(PropChangeInfo propChange) { }
	}
}
