// Stand-in for the Misc controls of the absent Infragistics.Win.Misc library that the program and the present
// Misc files use: UltraButton (clicks and shows its appearance's image), UltraLabel (shows its text),
// UltraPanel (with its ClientArea) and UltraGroupBox, plus their bases (ControlBase, UltraButtonBase) and the
// drop-down button's elements.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.AppStyling;
using Infragistics.Win.UltraWinScrollBar;

namespace Infragistics.Win.Misc
{
	public enum SplitButtonDisplayStyle { SplitButton = 0, DropDownButtonOnly }

	public enum GroupBoxBorderStyle { Default = 0, None, Rectangular3D, RectangularSolid, RectangularDouble, RectangularDoubleSolid, RectangularInset, RectangularSolidDouble, Header3D, HeaderSolid, HeaderDouble, HeaderDoubleSolid, ParallelSolid, ParallelInset, ParallelDouble, ParallelDoubleSolid }
	public enum GroupBoxViewStyle { Default = 0, Standard, XP, Office2000, Office2003, Office2007, VisualStudio2005 }
	public enum GroupBoxHeaderPosition { Default = 0, TopInsideBorder, TopOnBorder, TopOutsideBorder, BottomInsideBorder, BottomOnBorder, BottomOutsideBorder, LeftInsideBorder, LeftOnBorder, LeftOutsideBorder, RightInsideBorder, RightOnBorder, RightOutsideBorder }
	public enum GroupBoxCaptionAlignment { Default = 0, Near, Center, Far }
	public enum GroupBoxExpansionIndicator { Default = 0, None, Near, Far }

	/// <summary>Base of the text controls of this library (label, button): they paint their text and image through their main element.</summary>
	[ToolboxItem(false)]
	public abstract class ControlBase : UltraControlBase
	{
		private ImageList imageList;

		protected ControlBase() { this.SetStyle(ControlStyles.SupportsTransparentBackColor, true); }

		[DefaultValue(null)]
		public ImageList ImageList { get { return imageList; } set { imageList = value; this.Invalidate(); } }
		/// <summary>
		/// ImageTransparentColor and AutoSizeEx are only stored. Nothing here keys out that colour
		/// in the image or resizes the control, as the real properties do.
		/// </summary>
		public Color ImageTransparentColor { get; set; }
		public Size ImageSize { get; set; }
		public bool AutoSizeEx { get; set; }
		public bool WrapText { get; set; }

		[Browsable(true), EditorBrowsable(EditorBrowsableState.Always), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public override string Text { get { return base.Text; } set { base.Text = value; } }

		protected override void OnTextChanged(EventArgs e) { if (this.ControlUIElement != null) this.ControlUIElement.DirtyChildElements(true); base.OnTextChanged(e); }
		protected override void OnFontChanged(EventArgs e) { this.Invalidate(); base.OnFontChanged(e); }

		/// <summary>Width the text may use.</summary>
		protected virtual int CalculateWidthAvailable(int width) { return width; }

		/// <summary>
		/// Unlike the real label and button, which size themselves to wrapped text and their image,
		/// this ignores proposedSize, WrapText and any image. It measures Text as a single line and
		/// adds Padding plus a fixed 8 by 6 pixels, so a 60 by 13 text with no padding gives 68 by
		/// 19.
		/// </summary>
		protected virtual Size CalculatePreferredSize(Size proposedSize)
		{
			Size s = TextRenderer.MeasureText(this.Text ?? string.Empty, this.Font);
			return new Size(s.Width + this.Padding.Horizontal + 8, s.Height + this.Padding.Vertical + 6);
		}
		public override Size GetPreferredSize(Size proposedSize) { return this.CalculatePreferredSize(proposedSize); }

		public new void OnAppStyleChanged() { base.OnAppStyleChanged(); }
	}

	/// <summary>The main element of a label or button: draws back colour, border, image and text.</summary>
	public class TextControlUIElement : ControlUIElementBase
	{
		public TextControlUIElement(ControlBase control) : base(control, control) { }
		protected ControlBase Owner { get { return (ControlBase)this.Control; } }
		protected virtual Infragistics.Win.Appearance StateAppearance { get { return null; } }

		protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			Infragistics.Win.Appearance state = this.StateAppearance;
			if (state != null) state.MergeData(ref appearance, ref requestedProps);
			this.Owner.ResolveAppearance(ref appearance, ref requestedProps);
		}

		protected override void DrawImage(ref UIElementDrawParams drawParams)
		{
			Image img = drawParams.AppearanceData.GetImage(this.Owner.ImageList);
			if (img == null) return;
			Rectangle r = Rectangle.Inflate(this.RectInsideBorders, -2, -2);
			Size size = this.Owner.ImageSize.IsEmpty ? img.Size : this.Owner.ImageSize;
			HAlign h = drawParams.AppearanceData.ImageHAlign; VAlign v = drawParams.AppearanceData.ImageVAlign;
			if (h == HAlign.Default) h = string.IsNullOrEmpty(this.Owner.Text) ? HAlign.Center : HAlign.Left;
			drawParams.Graphics.DrawImage(img, DrawUtilityStandIn.AlignImage(r, size, h, v));
		}

		protected override void DrawForeground(ref UIElementDrawParams drawParams)
		{
			Rectangle r = Rectangle.Inflate(this.RectInsideBorders, -2, -1);
			Image img = drawParams.AppearanceData.GetImage(this.Owner.ImageList);
			if (img != null && (drawParams.AppearanceData.ImageHAlign == HAlign.Left || drawParams.AppearanceData.ImageHAlign == HAlign.Default)) { int w = (this.Owner.ImageSize.IsEmpty ? img.Width : this.Owner.ImageSize.Width) + 3; r.X += w; r.Width -= w; }
			if (!this.Owner.Enabled && !drawParams.AppearanceData.HasPropertyBeenSet(AppearancePropFlags.ForeColorDisabled)) drawParams.AppearanceData.ForeColor = SystemColors.GrayText;
			else if (!this.Owner.Enabled) drawParams.AppearanceData.ForeColor = drawParams.AppearanceData.ForeColorDisabled;
			drawParams.DrawString(r, this.Owner.Text, this.Owner.WrapText || this is LabelControlUIElement);
		}
	}

	/// <summary>The main element of a label.</summary>
	public class LabelControlUIElement : TextControlUIElement
	{
		public LabelControlUIElement(UltraLabel label) : base(label) { }
		public override UIElementBorderStyle BorderStyle { get { return ((UltraLabel)this.Control).BorderStyleInner; } }
	}

	/// <summary>A label: shows its text (and its appearance's image) with its appearance.</summary>
	[ToolboxItem(true)]
	[DefaultProperty("Text")]
	public class UltraLabel : ControlBase
	{
		private LabelControlUIElement element;
		public UltraLabel() { this.SetStyle(ControlStyles.Selectable, false); this.TabStop = false; }
		protected override ControlUIElementBase ControlUIElement { get { if (element == null || element.Disposed) element = new LabelControlUIElement(this); return element; } }
		[DefaultValue(UIElementBorderStyle.Default)]
		public UIElementBorderStyle BorderStyleOuter { get; set; }
		[DefaultValue(UIElementBorderStyle.Default)]
		public UIElementBorderStyle BorderStyleInner { get; set; }
		protected override Size DefaultSize { get { return new Size(100, 23); } }
	}

	/// <summary>Base of the buttons: tracks hot and pressed state, raises Click on a click or on Space/Enter, and closes a dialog with its DialogResult.</summary>
	[ToolboxItem(false)]
	public abstract class UltraButtonBase : ControlBase, IButtonControl
	{
		private Infragistics.Win.Appearance hotTrackAppearance, pressedAppearance;
		private bool isDefault;

		protected UltraButtonBase() { this.SetStyle(ControlStyles.Selectable | ControlStyles.StandardClick, true); }

		[DefaultValue(UIElementButtonStyle.Default)]
		public UIElementButtonStyle ButtonStyle { get; set; }
		[DefaultValue(true)]
		public bool ShowFocusRect { get; set; } = true;
		[DefaultValue(true)]
		public bool ShowOutline { get; set; } = true;
		[DefaultValue(DefaultableBoolean.Default)]
		public DefaultableBoolean UseHotTracking { get; set; }
		[DefaultValue(DialogResult.None)]
		public DialogResult DialogResult { get; set; }

		public Infragistics.Win.Appearance HotTrackAppearance { get { if (hotTrackAppearance == null) hotTrackAppearance = new Infragistics.Win.Appearance(); return hotTrackAppearance; } set { hotTrackAppearance = value; this.Invalidate(); } }
		public Infragistics.Win.Appearance PressedAppearance { get { if (pressedAppearance == null) pressedAppearance = new Infragistics.Win.Appearance(); return pressedAppearance; } set { pressedAppearance = value; this.Invalidate(); } }
		public bool HasHotTrackAppearance { get { return hotTrackAppearance != null; } }
		public bool HasPressedAppearance { get { return pressedAppearance != null; } }

		internal bool IsPressed { get; set; }
		internal bool IsHot { get; set; }

		/// <summary>Raises Click as a click of the button does.</summary>
		public void PerformClick() { if (this.CanSelect || this.Enabled) this.OnClick(EventArgs.Empty); }

		// Mono closes a modal form as soon as its DialogResult is set, so the result goes into the form's field for
		// the Click handlers (one may set it back to None to keep the dialog open) and is set after them.
		private static readonly System.Reflection.FieldInfo formDialogResult = typeof(Form).GetField("dialog_result", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);

		protected override void OnClick(EventArgs e)
		{
			Form form = this.DialogResult == DialogResult.None ? null : this.FindForm();
			if (form != null) formDialogResult.SetValue(form, this.DialogResult);
			base.OnClick(e);
			if (form != null && form.DialogResult != DialogResult.None) form.DialogResult = form.DialogResult;
		}

		void IButtonControl.NotifyDefault(bool value) { isDefault = value; this.Invalidate(); }

		protected virtual void ButtonKeyDown(KeyEventArgs e) { if (e.KeyCode == Keys.Space) { IsPressed = true; this.Invalidate(); } }
		protected virtual void ButtonKeyUp(KeyEventArgs e) { if (e.KeyCode == Keys.Space && IsPressed) { IsPressed = false; this.Invalidate(); } }
		protected override void OnKeyDown(KeyEventArgs e) { base.OnKeyDown(e); this.ButtonKeyDown(e); }
		protected override void OnKeyUp(KeyEventArgs e) { base.OnKeyUp(e); this.ButtonKeyUp(e); }
		protected override bool ProcessDialogKey(Keys keyData)
		{
			if (keyData == Keys.Enter && this.Focused) { this.PerformClick(); return true; }
			return base.ProcessDialogKey(keyData);
		}

		protected override void OnMouseEnter(EventArgs e) { IsHot = true; this.Invalidate(); base.OnMouseEnter(e); }
		protected override void OnMouseLeave(EventArgs e) { IsHot = false; IsPressed = false; this.Invalidate(); base.OnMouseLeave(e); }
		protected override void OnMouseDown(MouseEventArgs e) { if (e.Button == MouseButtons.Left) { IsPressed = true; this.Invalidate(); } base.OnMouseDown(e); }
		protected override void OnMouseUp(MouseEventArgs e) { IsPressed = false; this.Invalidate(); base.OnMouseUp(e); }
		protected override void OnGotFocus(EventArgs e) { this.Invalidate(); base.OnGotFocus(e); }
		protected override void OnLostFocus(EventArgs e) { this.Invalidate(); base.OnLostFocus(e); }
		protected override Size DefaultSize { get { return new Size(75, 23); } }
	}

	/// <summary>The main element of a button: picks the pressed or hot-track appearance first, then draws like a label with a button border.</summary>
	public class ButtonControlUIElement : TextControlUIElement
	{
		public ButtonControlUIElement(UltraButtonBase button) : base(button) { }
		private UltraButtonBase Button { get { return (UltraButtonBase)this.Control; } }
		protected override Infragistics.Win.Appearance StateAppearance
		{
			get
			{
				if (this.Button.IsPressed && this.Button.HasPressedAppearance) return this.Button.PressedAppearance;
				if (this.Button.IsHot && this.Button.UseHotTracking != DefaultableBoolean.False && this.Button.HasHotTrackAppearance) return this.Button.HotTrackAppearance;
				return null;
			}
		}
		protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			base.InitAppearance(ref appearance, ref requestedProps);
			if ((requestedProps & AppearancePropFlags.BackColor) != 0 && this.Button.BackColor == Control.DefaultBackColor) { appearance.BackColor = SystemColors.Control; requestedProps &= ~AppearancePropFlags.BackColor; }
			// a button centres its text and image unless its appearance says otherwise
			if (!appearance.HasPropertyBeenSet(AppearancePropFlags.TextHAlign)) appearance.TextHAlign = HAlign.Center;
		}
		protected override void DrawBorders(ref UIElementDrawParams drawParams)
		{
			// Styles not named below, such as the Office and themed looks, fall back to a plain
			// raised or sunken 3D border. The real button draws each style's own look.
			UIElementButtonStyle s = this.Button.ButtonStyle;
			if (s == UIElementButtonStyle.FlatBorderless || s == UIElementButtonStyle.Borderless || s == UIElementButtonStyle.PopupBorderless || s == UIElementButtonStyle.PopupSoftBorderless) return;
			if ((s == UIElementButtonStyle.Popup || s == UIElementButtonStyle.PopupSoft) && !this.Button.IsHot) return;
			if (s == UIElementButtonStyle.Flat || s == UIElementButtonStyle.Popup)
			{
				Color c = drawParams.AppearanceData.HasPropertyBeenSet(AppearancePropFlags.BorderColor) ? drawParams.AppearanceData.BorderColor : SystemColors.ControlDark;
				if (c.A > 0) drawParams.DrawBorders(UIElementBorderStyle.Solid, Border3DSide.All, this.Rect);
				return;
			}
			ControlPaint.DrawBorder3D(drawParams.Graphics, this.Rect, this.Button.IsPressed ? Border3DStyle.Sunken : Border3DStyle.Raised);
		}
		protected override bool ShouldDrawFocus { get { return this.Button.Focused && this.Button.ShowFocusRect; } }
	}

	/// <summary>A push button.</summary>
	[ToolboxItem(true)]
	[DefaultEvent("Click")]
	public class UltraButton : UltraButtonBase
	{
		private ButtonControlUIElement element;
		protected override ControlUIElementBase ControlUIElement { get { if (element == null || element.Disposed) element = new ButtonControlUIElement(this); return element; } }
	}

	/// <summary>A group box: a container with a border and a caption.</summary>
	[ToolboxItem(true)]
	[Designer(typeof(Infragistics.Win.Misc.Design.UltraGroupBoxDesigner))]
	public class UltraGroupBox : UltraControlBase
	{
		private GroupBoxUIElement element;
		private GroupBoxBorderStyle borderStyle;
		private Infragistics.Win.Appearance headerAppearance;

		public UltraGroupBox() { this.SetStyle(ControlStyles.ContainerControl | ControlStyles.SupportsTransparentBackColor, true); }
		protected override ControlUIElementBase ControlUIElement { get { if (element == null || element.Disposed) element = new GroupBoxUIElement(this); return element; } }
		public new GroupBoxUIElement UIElement { get { return (GroupBoxUIElement)this.ControlUIElement; } }
		[DefaultValue(GroupBoxBorderStyle.Default)]
		public GroupBoxBorderStyle BorderStyle { get { return borderStyle; } set { borderStyle = value; this.Invalidate(); } }
		/// <summary>
		/// ViewStyle, HeaderPosition and CaptionAlignment are only stored. The header element here
		/// is always placed at the top left, while the real group box places and styles its header
		/// by these properties.
		/// </summary>
		public GroupBoxViewStyle ViewStyle { get; set; }
		public GroupBoxHeaderPosition HeaderPosition { get; set; }
		public GroupBoxCaptionAlignment CaptionAlignment { get; set; }
		public Infragistics.Win.Appearance HeaderAppearance { get { if (headerAppearance == null) headerAppearance = new Infragistics.Win.Appearance(); return headerAppearance; } set { headerAppearance = value; } }
		[Browsable(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public override string Text { get { return base.Text; } set { base.Text = value; this.Invalidate(); } }
		internal new void OnAppStyleChanged() { base.OnAppStyleChanged(); }
		/// <summary>True when the header runs along the top or bottom.</summary>
		public bool HeaderIsHorizontal { get { GroupBoxHeaderPosition p = this.HeaderPosition; return p < GroupBoxHeaderPosition.LeftInsideBorder; } }
		public void ResolveHeaderAppearance(ref AppearanceData appData, ref AppearancePropFlags requestedProps)
		{
			if (headerAppearance != null) headerAppearance.MergeData(ref appData, ref requestedProps);
			this.ResolveAppearance(ref appData, ref requestedProps);
		}
		internal int HeaderHeight { get { return string.IsNullOrEmpty(this.Text) ? 0 : this.Font.Height + 2; } }
		public override Rectangle DisplayRectangle { get { Rectangle r = this.ClientRectangle; int top = Math.Max(this.HeaderHeight, 3); return new Rectangle(r.X + 3, r.Y + top, Math.Max(0, r.Width - 6), Math.Max(0, r.Height - top - 3)); } }
		protected override Size DefaultSize { get { return new Size(200, 110); } }
	}

	/// <summary>The main element of a group box: its border, and a header element holding the caption.</summary>
	public class GroupBoxUIElement : ControlUIElementBase
	{
		public GroupBoxUIElement(UltraGroupBox box) : base(box, box) { }
		private UltraGroupBox Box { get { return (UltraGroupBox)this.Control; } }
		public GroupBoxHeaderUIElement Header { get { return this.GetDescendant(typeof(GroupBoxHeaderUIElement)) as GroupBoxHeaderUIElement; } }
		public GroupBoxContentAreaUIElement ContentArea { get { return this.GetDescendant(typeof(GroupBoxContentAreaUIElement)) as GroupBoxContentAreaUIElement; } }
		protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps) { this.Box.ResolveAppearance(ref appearance, ref requestedProps); }
		protected override void PositionChildElements()
		{
			this.ChildElements.Clear();
			Rectangle r = this.Rect; int h = this.Box.HeaderHeight;
			GroupBoxContentAreaUIElement content = new GroupBoxContentAreaUIElement(this);
			content.Rect = new Rectangle(r.X, r.Y + h / 2, r.Width, Math.Max(0, r.Height - h / 2));
			this.ChildElements.Add(content);
			if (h > 0)
			{
				GroupBoxHeaderUIElement header = new GroupBoxHeaderUIElement(this);
				int w = TextRenderer.MeasureText(this.Box.Text, this.Box.Font).Width + 6;
				header.Rect = new Rectangle(r.X + 6, r.Y, Math.Min(w, Math.Max(0, r.Width - 12)), h);
				this.ChildElements.Add(header);
			}
		}
	}

	/// <summary>The bordered content area of a group box.</summary>
	public class GroupBoxContentAreaUIElement : UIElement
	{
		public GroupBoxContentAreaUIElement(UIElement parent) : base(parent) { }
		private UltraGroupBox Box { get { return (UltraGroupBox)this.Control; } }
		public UIElement BorderElem { get { return this; } }
		/// <summary>
		/// Every border style is drawn as one-pixel lines in the border colour, which is
		/// ControlDark unless set. Header styles get a top line, parallel styles a top and a bottom
		/// line, and all others a rectangle, so the 3D, inset and double looks of the real group
		/// box are not drawn.
		/// </summary>
		protected override void DrawBorders(ref UIElementDrawParams drawParams)
		{
			GroupBoxBorderStyle s = this.Box.BorderStyle;
			if (s == GroupBoxBorderStyle.None) return;
			Rectangle r = this.Rect;
			Color c = drawParams.AppearanceData.HasPropertyBeenSet(AppearancePropFlags.BorderColor) ? drawParams.AppearanceData.BorderColor : SystemColors.ControlDark;
			using (Pen p = new Pen(c))
			{
				if (s == GroupBoxBorderStyle.Header3D || s == GroupBoxBorderStyle.HeaderSolid || s == GroupBoxBorderStyle.HeaderDouble || s == GroupBoxBorderStyle.HeaderDoubleSolid)
					drawParams.Graphics.DrawLine(p, r.X, r.Y, r.Right - 1, r.Y);
				else if (s >= GroupBoxBorderStyle.ParallelSolid)
				{ drawParams.Graphics.DrawLine(p, r.X, r.Y, r.Right - 1, r.Y); drawParams.Graphics.DrawLine(p, r.X, r.Bottom - 1, r.Right - 1, r.Bottom - 1); }
				else drawParams.Graphics.DrawRectangle(p, r.X, r.Y, r.Width - 1, r.Height - 1);
			}
		}
	}

	/// <summary>A group box whose contents can be collapsed; its controls live in its Panel.</summary>
	[ToolboxItem(true)]
	[Designer(typeof(Infragistics.Win.Misc.Design.UltraExpandableGroupBoxDesigner))]
	public class UltraExpandableGroupBox : UltraGroupBox
	{
		private readonly UltraExpandableGroupBoxPanel panel = new UltraExpandableGroupBoxPanel();
		public UltraExpandableGroupBox() { panel.Dock = DockStyle.Fill; this.Controls.Add(panel); }
		public UltraExpandableGroupBoxPanel Panel { get { return panel; } }
		/// <summary>
		/// Expanded only shows or hides the docked panel. The group box keeps its own size,
		/// ExpandedSize and ExpansionIndicator are only stored, and no indicator is drawn, unlike
		/// the real control, which collapses to its header and expands back.
		/// </summary>
		public bool Expanded { get { return panel.Visible; } set { panel.Visible = value; } }
		public Size ExpandedSize { get; set; }
		public GroupBoxExpansionIndicator ExpansionIndicator { get; set; }
	}

	/// <summary>The panel of an expandable group box.</summary>
	[Designer(typeof(Infragistics.Win.Misc.Design.UltraExpandableGroupBoxPanelDesigner))]
	public class UltraExpandableGroupBoxPanel : Panel { }

	/// <summary>A panel whose controls live in its ClientArea, which scrolls when AutoScroll is set.</summary>
	[ToolboxItem(true)]
	[Designer(typeof(Infragistics.Win.Misc.Design.UltraPanelDesigner))]
	public class UltraPanel : UltraControlBase
	{
		private UltraPanelClientArea clientArea;
		private UltraPanelControlUIElement element;
		internal bool PreventDirtyOfControlElement;

		public UltraPanel()
		{
			this.SetStyle(ControlStyles.ContainerControl | ControlStyles.SupportsTransparentBackColor, true);
			this.clientArea = new UltraPanelClientArea(this);
			this.clientArea.BackColor = Color.Transparent;
			this.Controls.Add(this.clientArea);
		}

		protected override ControlUIElementBase ControlUIElement { get { if (element == null || element.Disposed) element = new UltraPanelControlUIElement(this); return element; } }
		internal ControlUIElementBase ControlUIElementInternal { get { return this.ControlUIElement; } }

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public UltraPanelClientArea ClientArea { get { return clientArea; } }

		[DefaultValue(UIElementBorderStyle.Default)]
		public UIElementBorderStyle BorderStyle { get { return borderStyle; } set { borderStyle = value; this.ControlUIElement.DirtyChildElements(true); } }
		private UIElementBorderStyle borderStyle;
		internal UIElementBorderStyle BorderStyleResolved { get { return borderStyle == UIElementBorderStyle.Default ? UIElementBorderStyle.None : borderStyle; } }
		internal bool ShouldDisplayCustomScrollbars { get { return false; } }
		internal AlphaBlendMode AlphaBlendMode { get { return AlphaBlendMode.Standard; } }

		[DefaultValue(false)]
		public bool AutoScroll { get { return clientArea.AutoScroll; } set { clientArea.AutoScroll = value; } }

		protected override void OnLayout(LayoutEventArgs levent)
		{
			base.OnLayout(levent);
			this.ControlUIElement.VerifyChildElements(true);
		}
		protected override void OnResize(EventArgs e) { base.OnResize(e); this.ControlUIElement.DirtyChildElements(true); this.ControlUIElement.VerifyChildElements(true); }

		internal void OnClickClient(EventArgs e) { this.OnClick(e); }
		internal void OnDoubleClickClient(EventArgs e) { this.OnDoubleClick(e); }
		internal void OnMouseClickClient(MouseEventArgs e) { this.OnMouseClick(Translate(e)); }
		internal void OnMouseDoubleClickClient(MouseEventArgs e) { this.OnMouseDoubleClick(Translate(e)); }
		internal void OnMouseDownClient(MouseEventArgs e) { this.OnMouseDown(Translate(e)); }
		internal void OnMouseUpClient(MouseEventArgs e) { this.OnMouseUp(Translate(e)); }
		internal void OnMouseMoveClient(MouseEventArgs e) { this.OnMouseMove(Translate(e)); }
		internal void OnMouseEnterClient(EventArgs e) { this.OnMouseEnter(e); }
		internal void OnMouseLeaveClient(EventArgs e) { this.OnMouseLeave(e); }
		internal void OnMouseHoverClient(EventArgs e) { this.OnMouseHover(e); }
		internal void OnPaintClient(PaintEventArgs e) { }
		internal new void OnScroll(ScrollEventArgs se) { EventHandler<ScrollEventArgs> h = Scroll; if (h != null) h(this, se); }
		public event EventHandler<ScrollEventArgs> Scroll;
		private MouseEventArgs Translate(MouseEventArgs e) { return new MouseEventArgs(e.Button, e.Clicks, e.X + clientArea.Left, e.Y + clientArea.Top, e.Delta); }

		protected override Size DefaultSize { get { return new Size(200, 100); } }
	}

	/// <summary>Element that shows a panel whose area can scroll; with no custom scroll bars it leaves the client rectangle as it is.</summary>
	public abstract class AutoScrollControlUIElement : ControlUIElementBase
	{
		protected AutoScrollControlUIElement(Control control, IUltraControl ultraControl) : base(control, ultraControl) { }
		protected void PositionScrollBars(AutoScrollContainerPanel container, ref Rectangle clientRect, bool verticalVisible, bool horizontalVisible, UIElementsCollection existingElements) { }
	}

	/// <summary>Who owns an auto-scroll container panel.</summary>
	public class AutoScrollContainerOwner
	{
		internal AutoScrollContainerOwner(Control control) { this.Control = control; }
		public Control Control { get; private set; }
	}

	/// <summary>The scrolling inner panel of a container control.</summary>
	[ToolboxItem(false)]
	public class AutoScrollContainerPanel : ScrollableControl
	{
		private readonly AutoScrollContainerOwner owner;
		internal bool InitializingDesigner;

		internal AutoScrollContainerPanel(Control ownerControl)
		{
			this.owner = new AutoScrollContainerOwner(ownerControl);
			this.SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint | ControlStyles.SupportsTransparentBackColor | ControlStyles.ContainerControl, true);
		}

		internal AutoScrollContainerOwner Owner { get { return owner; } }
		internal virtual void DirtyOwnerElement() { }
		internal virtual string ExceptionClassName { get { return this.GetType().Name; } }
		internal virtual string PanelName { get { return string.Empty; } }
		internal virtual bool IsFullTrust { get { return false; } }
		internal virtual void InitializeScrollInfo(bool vertical, ScrollBarInfo scrollBarInfo) { }
		internal virtual void UpdateScrollInfo(ScrollEventArgs e, bool vertical, ScrollBarInfo scrollBarInfo) { }
		internal bool IsVerticalScrollbarVisible { get { return this.VScroll; } }
		internal bool IsHorizontalScrollbarVisible { get { return this.HScroll; } }
		internal void InternalSetSize(Size size) { if (this.Size != size) this.Size = size; }
		internal void InternalSetLocation(Point location) { if (this.Location != location) this.Location = location; }
		protected override void OnControlAdded(ControlEventArgs e) { base.OnControlAdded(e); this.DirtyOwnerElement(); }
	}

	/// <summary>Lets the unsafe helper call the panel's base members.</summary>
	internal interface IAutoScrollContainerPanelUnsafe
	{
		void InternalAdjustFormScrollbars(bool enable);
		Point InternalScrollToControl(Control activeControl);
		void InternalWndProc(ref Message m);
	}

	/// <summary>Passes the panel's window handling straight to the base members.</summary>
	internal class AutoScrollContainerPanelUnsafeHelper
	{
		private readonly AutoScrollContainerPanel panel;
		private readonly IAutoScrollContainerPanelUnsafe unsafePanel;
		internal AutoScrollContainerPanelUnsafeHelper(AutoScrollContainerPanel panel, IAutoScrollContainerPanelUnsafe unsafePanel) { this.panel = panel; this.unsafePanel = unsafePanel; }
		internal void AdjustFormScrollbars(bool enable) { unsafePanel.InternalAdjustFormScrollbars(enable); }
		internal void UpdateCreateParams(CreateParams createParams) { }
		internal void InitializeScrollInfo(bool vertical, ScrollBarInfo scrollBarInfo) { }
		internal Point ScrollToControl(Control activeControl) { return unsafePanel.InternalScrollToControl(activeControl); }
		internal void UpdateScrollInfo(ScrollEventArgs e, bool vertical, ScrollBarInfo scrollBarInfo) { }
		internal void WndProc(ref Message m) { unsafePanel.InternalWndProc(ref m); }
	}

	/// <summary>The main element of a drop-down button: a button part and, in SplitButton style, a drop-down part.</summary>
	public class DropDownButtonControlUIElement : ButtonControlUIElement
	{
		public DropDownButtonControlUIElement(UltraDropDownButton button) : base(button) { }
		private UltraDropDownButton DropDownButton { get { return (UltraDropDownButton)this.Control; } }

		protected override void PositionChildElements()
		{
			SplitButtonUIElement split = UIElement.ExtractExistingElement(this.ChildElements, typeof(SplitButtonUIElement), true) as SplitButtonUIElement ?? new SplitButtonUIElement(this);
			this.ChildElements.Clear();
			Rectangle r = this.RectInsideBorders;
			int w = Math.Min(UltraDropDownButton.SplitButtonWidthDefault, r.Width);
			split.Rect = new Rectangle(r.Right - w, r.Y, w, r.Height);
			this.ChildElements.Add(split);
		}

		protected internal override void OnClick()
		{
			if (this.DropDownButton.HasSplitDropDownButton) this.DropDownButton.InvokeClick();
			else this.DropDownButton.DropDown();
		}
	}

	/// <summary>The arrow part of a drop-down button; pressing it opens or closes the popup.</summary>
	public class SplitButtonUIElement : UIElement
	{
		public SplitButtonUIElement(UIElement parent) : base(parent) { }
		public UIElementButtonState ButtonState { get; set; }
		public bool IsMouseDown { get { return (ButtonState & UIElementButtonState.MouseDown) != 0; } }
		public void Reset() { ButtonState = UIElementButtonState.Normal; }
		private UltraDropDownButton Button { get { return this.Control as UltraDropDownButton; } }

		protected override void DrawForeground(ref UIElementDrawParams drawParams)
		{
			Rectangle r = this.Rect;
			Point c = new Point(r.X + r.Width / 2, r.Y + r.Height / 2);
			drawParams.Graphics.FillPolygon(SystemBrushes.ControlText, new Point[] { new Point(c.X - 3, c.Y - 1), new Point(c.X + 4, c.Y - 1), new Point(c.X, c.Y + 3) });
			UltraDropDownButton b = this.Button;
			if (b != null && b.HasSplitDropDownButton) drawParams.Graphics.DrawLine(SystemPens.ControlDark, r.X, r.Y + 3, r.X, r.Bottom - 4);
		}

		protected override bool OnMouseDown(MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement)
		{
			UltraDropDownButton b = this.Button;
			if (b == null || e.Button != MouseButtons.Left) return false;
			if (b.IsDroppedDown) b.CloseUp(); else b.DropDown();
			return true;
		}

		/// <summary>Accessible object of the arrow part.</summary>
		public class SplitButtonUIElementAccessibleObject
		{
			/// <summary>
			/// The accessible object here is a plain AccessibleObject that is not tied to the
			/// element, so it reports none of the arrow part's name, bounds or state as the real
			/// one does.
			/// </summary>
			public SplitButtonUIElementAccessibleObject(SplitButtonUIElement element) { this.AccessibleObject = new AccessibleObject(); }
			public AccessibleObject AccessibleObject { get; private set; }
		}
	}

	/// <summary>The drop-down part of a split button.</summary>
	public class SplitButtonDropDownUIElement : UIElement
	{
		public SplitButtonDropDownUIElement(UIElement parent) : base(parent) { }
		public class SplitButtonDropDownUIElementAccessibleObject
		{
			public SplitButtonDropDownUIElementAccessibleObject(SplitButtonDropDownUIElement element) { this.AccessibleObject = new AccessibleObject(); }
			public AccessibleObject AccessibleObject { get; private set; }
		}
	}

	/// <summary>Something that can be shown as a popup.</summary>
	public interface IPopupItem
	{
		void Show(PopupInfo info);
		void Close();
		bool IsDisplayed { get; }
		Control SourceControl { get; }
		event EventHandler Closed;
	}

	/// <summary>Hands out popup items by key.</summary>
	public interface IPopupItemProvider
	{
		IPopupItem GetPopupItem(string key);
		string[] GetPopupList();
		string VerifyPopupItemKey(string key);
	}

	/// <summary>Where and for whom a popup is shown.</summary>
	public class PopupInfo
	{
		public PopupInfo(Control owner) { this.Owner = owner; }
		public Control Owner { get; private set; }
		public Point PreferredLocation { get; set; }
		public Rectangle ExclusionRect { get; set; }
		public Control SourceControl { get; set; }
		public bool AlignRight { get; set; }
		public DropDownPosition Position { get; set; }
	}
}

namespace Infragistics.Win
{
	public enum DropDownPosition { BelowExclusionRect = 0, AboveExclusionRect, LeftOfExclusionRect, RightOfExclusionRect }

	/// <summary>Shows a control as a drop-down (in a ToolStripDropDown) for an owner control and tells when it closes.</summary>
	public static class DropDownManager
	{
		private class Entry { public ToolStripDropDown DropDown; public EventHandler CloseUp; public Control Control; public Control OldParent; }
		private static readonly System.Collections.Generic.Dictionary<Control, Entry> open = new System.Collections.Generic.Dictionary<Control, Entry>();

		public enum ActivationChangeType { ActivateApp = 0, DeactivateApp, ActivateForm, DeactivateForm }
		public class ActivationChangedEventArgs : EventArgs
		{
			public ActivationChangedEventArgs(ActivationChangeType type) { Type = type; }
			public ActivationChangedEventArgs(ActivationChangeType type, IntPtr activated, IntPtr deactivated) { Type = type; HwndActivated = activated; HwndDeactivated = deactivated; }
			public ActivationChangeType Type { get; private set; }
			public IntPtr HwndActivated { get; private set; }
			public IntPtr HwndDeactivated { get; private set; }
		}
		public delegate void ActivationChangedEventHandler(object sender, ActivationChangedEventArgs e);
		/// <summary>
		/// Never raised in this stub, whereas the real manager raises it when the application or a
		/// form is activated or deactivated, as the ActivationChangeType values name.
		/// </summary>
		public static event ActivationChangedEventHandler ActivationChanged;

		/// <summary>
		/// exclusionRect and position are ignored here. The popup opens at preferredLocation, in
		/// the screen coordinates that ToolStripDropDown.Show takes, and is shifted left by its
		/// width when alignRight is set. The real manager uses the exclusion rectangle and the
		/// position to place the popup beside that rectangle on the chosen side.
		/// </summary>
		public static void DropDown(Control owner, Control dropDownControl, EventHandler dropDownHandler, EventHandler closeUpHandler, Rectangle exclusionRect, Size size, Point preferredLocation, bool alignRight, bool b1, bool b2, bool b3, DropDownPosition position, bool b4)
		{
			if (owner == null || dropDownControl == null) return;
			CloseDropDown(owner);
			Entry e = new Entry { Control = dropDownControl, CloseUp = closeUpHandler, OldParent = dropDownControl.Parent };
			ToolStripDropDown dd = new ToolStripDropDown();
			dd.Padding = Padding.Empty;
			dropDownControl.Size = size;
			dropDownControl.Visible = true;
			ToolStripControlHost host = new ToolStripControlHost(dropDownControl) { Margin = Padding.Empty, Padding = Padding.Empty, AutoSize = false, Size = size };
			dd.Items.Add(host);
			e.DropDown = dd;
			open[owner] = e;
			dd.Closed += delegate { Finish(owner, e); };
			Point location = alignRight ? new Point(preferredLocation.X - size.Width, preferredLocation.Y) : preferredLocation;
			dd.Show(location);
			if (dropDownHandler != null) dropDownHandler(owner, EventArgs.Empty);
		}

		private static void Finish(Control owner, Entry e)
		{
			Entry current;
			if (!open.TryGetValue(owner, out current) || current != e) return;
			open.Remove(owner);
			e.Control.Visible = false;
			if (e.DropDown.Items.Count > 0) ((ToolStripControlHost)e.DropDown.Items[0]).Control.Parent = null;
			if (e.OldParent != null && !e.OldParent.IsDisposed) e.OldParent.Controls.Add(e.Control);
			if (e.CloseUp != null) e.CloseUp(owner, EventArgs.Empty);
		}

		public static bool IsDroppedDown(Control owner) { return owner != null && open.ContainsKey(owner); }

		public static void CloseDropDown(Control owner)
		{
			Entry e;
			if (owner != null && open.TryGetValue(owner, out e)) { e.DropDown.Close(); Finish(owner, e); }
		}

		public static Control GetCurrentDropDownControl(Control owner)
		{
			if (owner != null) { Entry e; return open.TryGetValue(owner, out e) ? e.Control : null; }
			foreach (Entry e in open.Values) return e.Control;
			return null;
		}
	}
}

namespace Infragistics.Win.Misc
{
	public enum DropDownButtonPropertyIds { Style, PopupItem, RightAlignPopup }
	public enum PopupControlContainerPropertyIds { PopupControl }
}

namespace Infragistics.Win.Misc.UltraWinValidator
{
	internal static class ValidatorUtilities
	{
		/// <summary>Where the error icon goes for a control's bounds: just right of the control, vertically centred.</summary>
		internal static Point GetErrorImageBounds(UltraValidator validator, Rectangle controlBounds)
		{
			return new Point(controlBounds.Right + 2, controlBounds.Top + Math.Max(0, (controlBounds.Height - 16) / 2));
		}
	}
}
