// Stand-in for the UI element tree of the absent Infragistics.Win control framework: UIElement keeps its
// rectangle, parent and child elements, draws its resolved appearance (back colour, gradient, border, image,
// text) with GDI+ and hit-tests the mouse; ControlUIElementBase is the main element a control owns.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win
{
	public delegate void UIElementEventHandler(object sender, UIElementEventArgs e);

	public class UIElementEventArgs : EventArgs
	{
		public UIElementEventArgs(UIElement element) { this.Element = element; }
		public UIElement Element { get; private set; }
	}

	/// <summary>Border widths of an element's sides.</summary>
	public struct UIElementBorderWidths
	{
		public int Left, Top, Right, Bottom;
		public UIElementBorderWidths(int left, int top, int right, int bottom) { Left = left; Top = top; Right = right; Bottom = bottom; }
	}

	/// <summary>How far an adjustable element (a splitter) may be dragged.</summary>
	public struct UIElementAdjustmentRangeParams
	{
		public int maxDeltaLeft, maxDeltaRight, maxDeltaUp, maxDeltaDown;
		public Rectangle leftRightAdjustmentBar, upDownAdjustmentBar;
	}

	/// <summary>Mouse message data handed to an element before the default handling.</summary>
	public struct MouseMessageInfo
	{
		public MouseButtons Button; public MouseButtons Buttons { get { return Button; } } public int X, Y, Clicks; public MouseEventArgs MouseArgs;
		public MouseMessageInfo(MouseEventArgs e) { Button = e.Button; X = e.X; Y = e.Y; Clicks = e.Clicks; MouseArgs = e; }
		public Point Location { get { return new Point(X, Y); } }
	}

	/// <summary>The child elements of an element.</summary>
	public class UIElementsCollection : IList
	{
		int IList.Add(object value) { Add((UIElement)value); return list.Count - 1; }
		bool IList.Contains(object value) { return list.Contains(value as UIElement); }
		int IList.IndexOf(object value) { return list.IndexOf(value as UIElement); }
		void IList.Insert(int index, object value) { list.Insert(index, (UIElement)value); }
		void IList.Remove(object value) { list.Remove(value as UIElement); }
		bool IList.IsFixedSize { get { return false; } }
		bool IList.IsReadOnly { get { return false; } }
		object IList.this[int index] { get { return list[index]; } set { list[index] = (UIElement)value; } }
		void ICollection.CopyTo(Array array, int index) { ((ICollection)list).CopyTo(array, index); }
		bool ICollection.IsSynchronized { get { return false; } }
		object ICollection.SyncRoot { get { return this; } }
		private readonly List<UIElement> list = new List<UIElement>();
		public int Count { get { return list.Count; } }
		public UIElement this[int index] { get { return list[index]; } }
		public void Add(UIElement element) { list.Add(element); }
		public void Insert(int index, UIElement element) { list.Insert(index, element); }
		public bool Remove(UIElement element) { return list.Remove(element); }
		public void RemoveAt(int index) { list.RemoveAt(index); }
		public void Clear() { list.Clear(); }
		public bool Contains(UIElement element) { return list.Contains(element); }
		public int IndexOf(UIElement element) { return list.IndexOf(element); }
		public IEnumerator GetEnumerator() { return list.GetEnumerator(); }
		public UIElement[] ToArray() { return list.ToArray(); }
		public void DisposeElements() { foreach (UIElement e in list) e.Dispose(); list.Clear(); }
	}

	/// <summary>The values an element draws with.</summary>
	public struct UIElementDrawParams
	{
		public Graphics Graphics;
		public UIElement Element;
		public AppearanceData AppearanceData;
		public Rectangle InvalidRect;
		public Rectangle ElementDrawingRect;
		public Color BackColor { get { return AppearanceData.BackColor; } }
		public Color ForeColor { get { return AppearanceData.ForeColor; } }
		public Color BorderColor { get { return AppearanceData.BorderColor; } }
		public Font Font { get { return Element == null ? Control.DefaultFont : Element.Font; } }
		/// <summary>
		/// This stub always reports no themes, and GetAlphaBlendColor returns the colour unchanged,
		/// whereas the library blends it with the alpha level of the element being drawn.
		/// </summary>
		public bool UsesThemes { get { return false; } }
		public Color GetAlphaBlendColor(Color color) { return color; }
		public Brush CreateSolidBrush(Color color) { return new SolidBrush(color); }
		public DrawCache DrawCache;

		public UIElementDrawParams(UIElement element, DrawCache drawCache, Rectangle invalidRect, ref AppearanceData appearance, bool b1, bool b2, bool b3)
		{
			this.Element = element; this.DrawCache = drawCache; this.Graphics = drawCache == null ? null : drawCache.Graphics;
			this.AppearanceData = appearance; this.InvalidRect = invalidRect; this.ElementDrawingRect = element == null ? invalidRect : element.Rect;
		}
		public AlphaBlendMode AlphaBlendMode { get { return AlphaBlendMode.Standard; } }

		public void DrawBorders(UIElementBorderStyle style, Border3DSide sides) { DrawBorders(style, sides, ElementDrawingRect); }
		public void DrawBorders(UIElementBorderStyle style, Border3DSide sides, Rectangle rect)
		{
			DrawUtilityStandIn.DrawBorder(this.Graphics, rect, style, sides, AppearanceData.HasPropertyBeenSet(AppearancePropFlags.BorderColor) ? AppearanceData.BorderColor : SystemColors.ControlDark);
		}
		public void DrawBackColor(Rectangle rect) { DrawUtilityStandIn.FillBack(this.Graphics, rect, ref AppearanceData); }
		public void DrawBackColor(ref AppearanceData appearance, Rectangle rect, Rectangle invalidRect, bool enabled) { DrawUtilityStandIn.FillBack(this.Graphics, rect, ref appearance); }
		public void DrawImageBackground(ref AppearanceData appearance, Rectangle rect, Rectangle invalidRect, bool enabled)
		{
			Image img = appearance.ImageBackground;
			if (img == null) return;
			if (appearance.ImageBackgroundStyle == ImageBackgroundStyle.Tiled) { using (TextureBrush b = new TextureBrush(img)) this.Graphics.FillRectangle(b, rect); }
			else if (appearance.ImageBackgroundStyle == ImageBackgroundStyle.Centered) this.Graphics.DrawImage(img, DrawUtilityStandIn.AlignImage(rect, img.Size, HAlign.Center, VAlign.Middle));
			else this.Graphics.DrawImage(img, rect);
		}
		public void DrawImage(Image image, Rectangle rect, bool scale) { if (image != null) Graphics.DrawImage(image, rect); }
		public void DrawString(Rectangle rect, string text, bool wrap) { DrawUtilityStandIn.DrawText(this.Graphics, rect, text, this.Font, ref AppearanceData, wrap); }
	}

	/// <summary>A rectangle on a control that draws itself and reacts to the mouse; elements form a tree.</summary>
	public abstract class UIElement : IDisposable
	{
		private UIElement parent;
		protected UIElementsCollection childElementsCollection;
		private Rectangle rect;
		private bool childElementsDirty = true;
		private bool disposed;
		private object primaryContext;
		protected bool enabled = true;

		protected UIElement(UIElement parent) { this.parent = parent; }
		protected UIElement(UIElement parent, object primaryContext) { this.parent = parent; this.primaryContext = primaryContext; }

		public UIElement Parent { get { return parent; } set { parent = value; } }
		public object PrimaryContext { get { return primaryContext; } set { primaryContext = value; } }
		public UIElementsCollection ChildElements { get { if (childElementsCollection == null) childElementsCollection = new UIElementsCollection(); return childElementsCollection; } }
		public bool HasChildElements { get { return childElementsCollection != null && childElementsCollection.Count > 0; } }
		public virtual Rectangle Rect { get { return rect; } set { if (rect != value) { rect = value; childElementsDirty = true; } } }
		public virtual Rectangle RectInsideBorders
		{
			get
			{
				Rectangle r = this.Rect;
				if (this.BorderStyle == UIElementBorderStyle.None) return r;
				UIElementBorderWidths w = this.BorderWidths;
				return new Rectangle(r.X + w.Left, r.Y + w.Top, Math.Max(0, r.Width - w.Left - w.Right), Math.Max(0, r.Height - w.Top - w.Bottom));
			}
		}
		public UIElementBorderWidths BorderWidths { get { return this.GetBorderWidths(this.BorderStyle, this.BorderSides); } }
		public virtual UIElementBorderStyle BorderStyle { get { return UIElementBorderStyle.None; } set { } }
		public virtual Border3DSide BorderSides { get { return Border3DSide.All; } }
		public virtual bool Enabled { get { return enabled && (parent == null || parent.Enabled); } set { enabled = value; } }
		protected virtual bool ClipChildren { get { return false; } }
		protected virtual bool ClipSelf { get { return false; } }
		public virtual bool IsElementDrawn { get { return true; } }
		protected virtual Rectangle ClipRectChildren { get { return this.RectInsideBorders; } }
		/// <summary>The region the element covers (a new Region the caller disposes).</summary>
		public virtual Region Region { get { return new Region(this.Rect); } }
		public virtual bool IsPointActive(Point point) { return true; }
		public virtual UIRole UIRole { get { return null; } }
		public virtual Cursor Cursor { get { return null; } }
		public virtual IToolTipItem ToolTipItem { get { return null; } set { } }
		public virtual UIElementButtonStyle ButtonStyle { get { return UIElementButtonStyle.Default; } }
		protected virtual bool WantsMouseHoverNotification { get { return false; } }
		public bool Disposed { get { return disposed; } }
		public bool IsDrawing { get; private set; }

		/// <summary>The control this element draws on.</summary>
		public virtual Control Control { get { return parent == null ? null : parent.Control; } }
		public virtual ControlUIElementBase ControlElement { get { return parent == null ? this as ControlUIElementBase : parent.ControlElement; } }
		public virtual Font Font { get { Control c = this.Control; return c != null ? c.Font : Control.DefaultFont; } }

		public void Offset(int x, int y) { Offset(x, y, true); }
		public virtual void Offset(int x, int y, bool recursive)
		{
			rect.Offset(x, y);
			if (recursive && childElementsCollection != null) foreach (UIElement e in childElementsCollection) e.Offset(x, y, true);
		}

		public object GetContext(Type type) { return GetContext(type, true); }
		public virtual object GetContext(Type type, bool checkParentElementContexts)
		{
			for (UIElement e = this; e != null; e = checkParentElementContexts ? e.parent : null)
			{
				if (e.primaryContext != null && (type == null || type.IsInstanceOfType(e.primaryContext))) return e.primaryContext;
				if (!checkParentElementContexts) break;
			}
			return null;
		}
		public object GetContext() { return this.primaryContext; }

		public UIElement GetAncestor(Type type)
		{
			for (UIElement e = this.parent; e != null; e = e.parent) if (type.IsInstanceOfType(e)) return e;
			return null;
		}

		public UIElement GetDescendant(Type type) { return GetDescendant(type, null); }
		public UIElement GetDescendant(Type type, object context)
		{
			if (childElementsCollection == null) return null;
			foreach (UIElement e in childElementsCollection)
				if (type.IsInstanceOfType(e) && (context == null || Equals(e.primaryContext, context))) return e;
			foreach (UIElement e in childElementsCollection) { UIElement d = e.GetDescendant(type, context); if (d != null) return d; }
			return null;
		}

		/// <summary>The deepest element whose rectangle holds the point.</summary>
		public virtual UIElement ElementFromPoint(Point point)
		{
			if (!this.Rect.Contains(point) || !this.IsPointActive(point)) return null;
			this.VerifyChildElements();
			if (childElementsCollection != null)
				for (int i = childElementsCollection.Count - 1; i >= 0; i--)
				{
					UIElement hit = childElementsCollection[i].ElementFromPoint(point);
					if (hit != null) return hit;
				}
			return this;
		}

		public static UIElement ExtractExistingElement(IList elements, Type type, bool remove, object context)
		{
			if (elements == null) return null;
			for (int i = 0; i < elements.Count; i++)
			{
				UIElement e = elements[i] as UIElement;
				if (e != null && e.GetType() == type && Equals(e.PrimaryContext, context)) { if (remove) elements.RemoveAt(i); return e; }
			}
			return null;
		}

		public static UIElement ExtractExistingElement(IList elements, Type type, bool remove)
		{
			if (elements == null) return null;
			for (int i = 0; i < elements.Count; i++)
			{
				UIElement e = elements[i] as UIElement;
				if (e != null && e.GetType() == type) { if (remove) elements.RemoveAt(i); return e; }
			}
			return null;
		}

		public bool HasContext(object context, bool checkParentElementContexts)
		{
			for (UIElement e = this; e != null; e = checkParentElementContexts ? e.parent : null)
				if (Equals(e.primaryContext, context)) return true;
			return false;
		}

		/// <summary>The working area of the screen that holds the rectangle.</summary>
		public static Rectangle GetDeskTopWorkArea(Rectangle rect) { return Screen.FromRectangle(rect).WorkingArea; }

		/// <summary>The deepest element at the point; with ignoreDisabled false, disabled elements count too.</summary>
		public UIElement ElementFromPoint(Point point, bool ignoreDisabled) { return this.ElementFromPoint(point); }

		/// <summary>Moves the element under another parent.</summary>
		public void SetParent(UIElement newParent) { this.parent = newParent; }

		protected virtual void PositionChildElements() { }

		public void DirtyChildElements() { DirtyChildElements(true); }
		public virtual void DirtyChildElements(bool invalidate) { childElementsDirty = true; if (invalidate) Invalidate(); }
		public bool ChildElementsDirty { get { return childElementsDirty; } }
		public void VerifyChildElements() { VerifyChildElements(false); }

		public void VerifyChildElements(bool recursive) { VerifyChildElements(this.ControlElement, recursive); }
		protected internal virtual void VerifyChildElements(ControlUIElementBase controlElement, bool recursive)
		{
			if (childElementsDirty) { childElementsDirty = false; PositionChildElements(); }
			if (recursive && childElementsCollection != null) foreach (UIElement e in new ArrayList(childElementsCollection)) e.VerifyChildElements(controlElement, true);
		}

		public virtual void Invalidate() { Invalidate(true); }
		public virtual void Invalidate(bool invalidateChildren) { Control c = this.Control; if (c != null && !c.IsDisposed) c.Invalidate(this.Rect, invalidateChildren); }
		public void Refresh() { Control c = this.Control; if (c != null) c.Update(); }

		/// <summary>Fills in the appearance this element draws with.</summary>
		protected virtual void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			if (parent != null) parent.InitAppearance(ref appearance, ref requestedProps);
		}

		public void ResolveAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps) { InitAppearance(ref appearance, ref requestedProps); }
		public void ResolveAppearance(ref AppearanceData appearance, AppearancePropFlags requestedProps) { InitAppearance(ref appearance, ref requestedProps); }

		/// <summary>Draws the element and its children on <paramref name="g"/>.</summary>
		public virtual void Draw(Graphics g, Rectangle invalidRect, bool doubleBuffer, AlphaBlendMode alphaBlendMode)
		{
			this.VerifyChildElements();
			if (this.Rect.Width <= 0 || this.Rect.Height <= 0 || !this.Rect.IntersectsWith(invalidRect)) return;
			UIElementDrawParams dp = new UIElementDrawParams();
			dp.Graphics = g; dp.Element = this; dp.InvalidRect = invalidRect; dp.ElementDrawingRect = this.Rect;
			AppearancePropFlags flags = AppearancePropFlags.AllRender;
			this.InitAppearance(ref dp.AppearanceData, ref flags);
			this.IsDrawing = true;
			try
			{
				ControlUIElementBase ce = this.ControlElement;
				IUIElementDrawFilter filter = ce == null ? null : ce.DrawFilter;
				DrawPhase phases = filter != null ? filter.GetPhasesToFilter(ref dp) : DrawPhase.None;
				if (!Filtered(filter, phases, DrawPhase.BeforeDrawElement, ref dp))
				{
					if (!this.DrawTheme(ref dp))
					{
						if (!Filtered(filter, phases, DrawPhase.BeforeDrawBackColor, ref dp)) this.DrawBackColor(ref dp);
						if (!Filtered(filter, phases, DrawPhase.BeforeDrawImageBackground, ref dp)) this.DrawImageBackground(ref dp);
						if (!Filtered(filter, phases, DrawPhase.BeforeDrawBorders, ref dp)) this.DrawBorders(ref dp);
					}
					if (!Filtered(filter, phases, DrawPhase.BeforeDrawImage, ref dp)) this.DrawImage(ref dp);
					if (!Filtered(filter, phases, DrawPhase.BeforeDrawForeground, ref dp)) this.DrawForeground(ref dp);
					if (!Filtered(filter, phases, DrawPhase.BeforeDrawChildElements, ref dp)) this.DrawChildElements(ref dp);
					if (this.ShouldDrawFocus && !Filtered(filter, phases, DrawPhase.BeforeDrawFocus, ref dp)) this.DrawFocus(ref dp);
					Filtered(filter, phases, DrawPhase.AfterDrawElement, ref dp);
				}
			}
			finally { this.IsDrawing = false; }
		}

		private static bool Filtered(IUIElementDrawFilter filter, DrawPhase phases, DrawPhase phase, ref UIElementDrawParams dp)
		{
			return filter != null && (phases & phase) != 0 && filter.DrawElement(phase, ref dp);
		}


		protected virtual bool DrawTheme(ref UIElementDrawParams drawParams) { return false; }
		protected virtual void DrawBackColor(ref UIElementDrawParams drawParams) { DrawUtilityStandIn.FillBack(drawParams.Graphics, this.Rect, ref drawParams.AppearanceData); }
		protected virtual void DrawImageBackground(ref UIElementDrawParams drawParams)
		{
			Image img = drawParams.AppearanceData.ImageBackground;
			if (img == null) return;
			Rectangle r = this.RectInsideBorders;
			switch (drawParams.AppearanceData.ImageBackgroundStyle)
			{
				case ImageBackgroundStyle.Centered: drawParams.Graphics.DrawImage(img, new Rectangle(r.X + (r.Width - img.Width) / 2, r.Y + (r.Height - img.Height) / 2, img.Width, img.Height)); break;
				case ImageBackgroundStyle.Tiled: using (TextureBrush b = new TextureBrush(img)) drawParams.Graphics.FillRectangle(b, r); break;
				default: drawParams.Graphics.DrawImage(img, r); break;
			}
		}
		protected virtual void DrawBorders(ref UIElementDrawParams drawParams)
		{
			if (this.BorderStyle != UIElementBorderStyle.None && this.BorderStyle != UIElementBorderStyle.Default) drawParams.DrawBorders(this.BorderStyle, this.BorderSides, this.Rect);
		}
		protected virtual void DrawImage(ref UIElementDrawParams drawParams) { }
		protected virtual void DrawForeground(ref UIElementDrawParams drawParams) { }
		protected virtual bool ShouldDrawFocus { get { return false; } }
		protected virtual void DrawFocus(ref UIElementDrawParams drawParams) { ControlPaint.DrawFocusRectangle(drawParams.Graphics, Rectangle.Inflate(this.RectInsideBorders, -1, -1)); }
		protected virtual void DrawChildElements(ref UIElementDrawParams drawParams)
		{
			if (childElementsCollection == null) return;
			foreach (UIElement e in childElementsCollection.ToArray()) e.Draw(drawParams.Graphics, drawParams.InvalidRect, false, AlphaBlendMode.Standard);
		}

		// mouse routing; the control element calls these on the element under the mouse
		protected virtual bool OnPreMouseDown(ref MouseMessageInfo msgInfo) { return false; }
		internal bool CallPreMouseDown(ref MouseMessageInfo msgInfo) { return OnPreMouseDown(ref msgInfo); }
		protected virtual bool OnMouseDown(MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement) { return false; }
		internal bool CallMouseDown(MouseEventArgs e, ref UIElement capture) { return OnMouseDown(e, false, ref capture); }
		protected virtual bool OnMouseUp(MouseEventArgs e) { return false; }
		internal bool CallMouseUp(MouseEventArgs e) { return OnMouseUp(e); }
		protected virtual void OnMouseMove(MouseEventArgs e) { }
		internal void CallMouseMove(MouseEventArgs e) { OnMouseMove(e); }
		protected internal virtual void OnMouseEnter() { }
		protected internal virtual void OnMouseLeave() { }
		protected internal virtual void OnMouseHover() { }
		protected internal virtual void OnClick() { }
		protected internal virtual void OnDoubleClick(bool adjustableArea) { }
		internal bool CallDoubleClick() { OnDoubleClick(false); return true; }
		protected virtual void OnCaptureAborted() { }
		/// <summary>A key pressed while the mouse rests on the element (or one of its children); true when handled.</summary>
		protected internal virtual bool OnKeyDown(KeyEventArgs e) { return false; }
		protected internal virtual bool OnKeyUp(KeyEventArgs e) { return false; }
		internal void CallCaptureAborted() { OnCaptureAborted(); }
		public virtual bool Adjustable { get { return false; } }
		public virtual bool PointInAdjustableArea(Point point) { return this.Adjustable && this.Rect.Contains(point); }
		public virtual Cursor GetAdjustableCursor(Point point) { return null; }
		public virtual void GetAdjustmentRange(Point point, out UIElementAdjustmentRangeParams range) { range = new UIElementAdjustmentRangeParams(); }
		public virtual void ApplyAdjustment(Point delta) { }
		public virtual void OnElementAdjustmentAborted() { }
		public virtual UIElementBorderWidths GetBorderWidths(UIElementBorderStyle style, Border3DSide sides)
		{
			int w = DrawUtilityStandIn.BorderWidth(style);
			return new UIElementBorderWidths((sides & Border3DSide.Left) != 0 ? w : 0, (sides & Border3DSide.Top) != 0 ? w : 0, (sides & Border3DSide.Right) != 0 ? w : 0, (sides & Border3DSide.Bottom) != 0 ? w : 0);
		}

		/// <summary>The accessible object of the deepest element at the point (client coordinates of the control from screen x,y).</summary>
		public AccessibleObject HitTest(int x, int y)
		{
			Control c = this.Control;
			if (c == null) return null;
			UIElement e = this.ElementFromPoint(c.PointToClient(new Point(x, y)));
			return e == null ? null : e.AccessibilityInstance;
		}
		public virtual AccessibleObject AccessibilityInstance { get { Control c = this.Control; return c == null ? null : c.AccessibilityObject; } }
		public ComponentRole GetComponentRole() { ControlUIElementBase ce = this.ControlElement; UltraControlBase u = ce == null ? null : ce.Control as UltraControlBase; return u == null ? null : u.ComponentRole; }

		/// <summary>True while this element has the mouse captured.</summary>
		protected bool HasCapture { get { ControlUIElementBase c = this.ControlElement; return c != null && c.ElementWithMouseCapture == this; } }

		public bool IsMouseOver { get { ControlUIElementBase c = this.ControlElement; return c != null && c.LastElementEntered != null && (c.LastElementEntered == this || c.LastElementEntered.IsDescendantOf(this)); } }
		public bool IsDescendantOf(UIElement ancestor) { for (UIElement e = parent; e != null; e = e.parent) if (e == ancestor) return true; return false; }

		public void Dispose() { if (disposed) return; disposed = true; OnDispose(); if (childElementsCollection != null) childElementsCollection.DisposeElements(); }
		protected virtual void OnDispose() { }
	}

	/// <summary>Element that paints an image.</summary>
	public class ImageUIElement : ImageUIElementBase
	{
		public ImageUIElement(UIElement parent, Image image) : base(parent) { this.Image = image; }
	}

	/// <summary>Element that paints a text with the resolved fore colour and alignment.</summary>
	public class TextUIElement : UIElement
	{
		private string text;
		public TextUIElement(UIElement parent, string text) : base(parent) { this.text = text; }
		public virtual string Text { get { return text; } set { text = value; } }
		public bool WrapText { get; set; }
		protected override void DrawForeground(ref UIElementDrawParams drawParams) { drawParams.DrawString(this.Rect, this.Text, WrapText); }
	}

	/// <summary>Element that fills its rectangle with the resolved back colour and draws its border.</summary>
	public class BorderlessBackgroundUIElement : UIElement
	{
		public BorderlessBackgroundUIElement(UIElement parent) : base(parent) { }
	}

	/// <summary>The main element of a control: it lays out and paints the element tree and routes mouse input to it.</summary>
	public abstract class ControlUIElementBase : UIElement
	{
		private readonly Control control;
		private UIElement lastElementEntered;
		private UIElement captureElement;

		protected ControlUIElementBase(Control control, IUltraControl ultraControl) : base(null, control)
		{
			this.control = control;
			this.UltraControl = ultraControl;
		}
		protected ControlUIElementBase(Control control) : this(control, control as IUltraControl) { }

		public IUltraControl UltraControl { get; private set; }
		public override Control Control { get { return control; } }
		public override ControlUIElementBase ControlElement { get { return this; } }
		public UIElement LastElementEntered { get { return lastElementEntered; } }
		public UIElement ElementWithMouseCapture { get { return captureElement; } }
		public bool ElementsChanged { get { return this.ChildElementsDirty; } }
		public Cursor CurrentCursor { get { UIElement e = lastElementEntered; while (e != null) { Cursor c = e.Cursor; if (c != null) return c; e = e.Parent; } return null; } }
		public void TerminateCapture() { this.CancelCapture(); }
		public virtual bool IsPrint { get { return false; } }
		public IUIElementDrawFilter DrawFilter { get { IUltraControl u = UltraControl; return u == null ? null : u.DrawFilter; } }
		public IUIElementCreationFilter CreationFilter { get { IUltraControl u = UltraControl; return u == null ? null : u.CreationFilter; } }
		public override Font Font { get { return control.Font; } }

		protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			if ((requestedProps & AppearancePropFlags.BackColor) != 0) { appearance.BackColor = control.BackColor; requestedProps &= ~AppearancePropFlags.BackColor; }
			if ((requestedProps & AppearancePropFlags.ForeColor) != 0) { appearance.ForeColor = control.ForeColor; requestedProps &= ~AppearancePropFlags.ForeColor; }
		}

		protected internal override void VerifyChildElements(ControlUIElementBase controlElement, bool recursive)
		{
			if (this.Rect != control.ClientRectangle) this.Rect = control.ClientRectangle;
			IUIElementCreationFilter f = this.CreationFilter;
			if (f != null && this.ChildElementsDirty) { if (!f.BeforeCreateChildElements(this)) { base.VerifyChildElements(controlElement, recursive); f.AfterCreateChildElements(this); } }
			else base.VerifyChildElements(controlElement, recursive);
		}

		/// <summary>Paints the whole tree; a control calls it from OnPaint.</summary>
		public void Draw(Graphics g, Rectangle invalidRect) { this.VerifyChildElements(true); this.Draw(g, invalidRect, false, AlphaBlendMode.Standard); }

		public void ProcessMouseMove(MouseEventArgs e)
		{
			if (captureElement != null) { captureElement.CallMouseMove(e); return; }
			UIElement hit = this.ElementFromPoint(new Point(e.X, e.Y));
			if (hit != lastElementEntered)
			{
				UIElement old = lastElementEntered; lastElementEntered = hit;
				if (old != null) old.OnMouseLeave();
				if (hit != null) hit.OnMouseEnter();
			}
			if (hit != null) hit.CallMouseMove(e);
		}
		public void ProcessMouseLeave() { UIElement old = lastElementEntered; lastElementEntered = null; if (old != null) old.OnMouseLeave(); }
		public void ProcessMouseHover() { if (lastElementEntered != null) lastElementEntered.OnMouseHover(); }
		public bool ProcessMouseDown(MouseEventArgs e)
		{
			UIElement hit = this.ElementFromPoint(new Point(e.X, e.Y));
			MouseMessageInfo info = new MouseMessageInfo(e);
			for (UIElement el = hit; el != null; el = el.Parent) if (el.CallPreMouseDown(ref info)) return true;
			for (UIElement el = hit; el != null; el = el.Parent)
			{
				UIElement capture = null;
				if (el.CallMouseDown(e, ref capture)) { captureElement = capture; return true; }
			}
			return false;
		}
		public bool ProcessMouseUp(MouseEventArgs e)
		{
			UIElement cap = captureElement; captureElement = null;
			if (cap != null) return cap.CallMouseUp(e);
			UIElement hit = this.ElementFromPoint(new Point(e.X, e.Y));
			for (UIElement el = hit; el != null; el = el.Parent) if (el.CallMouseUp(e)) return true;
			return false;
		}
		public void ProcessClick(Point point)
		{
			UIElement hit = this.ElementFromPoint(point);
			if (hit != null) hit.OnClick();
		}
		public void ProcessDoubleClick(Point point)
		{
			for (UIElement el = this.ElementFromPoint(point); el != null; el = el.Parent) if (el.CallDoubleClick()) return;
		}
		public void CaptureMouseForElement(UIElement element) { captureElement = element; if (control.IsHandleCreated) control.Capture = element != null; }
		/// <summary>Hands a key to the element under the mouse, then to its ancestors, until one handles it.</summary>
		public void ProcessKeyDown(KeyEventArgs e)
		{
			for (UIElement el = lastElementEntered ?? this; el != null && !e.Handled; el = el.Parent) if (el.OnKeyDown(e)) e.Handled = true;
		}
		public void ProcessKeyUp(KeyEventArgs e)
		{
			for (UIElement el = lastElementEntered ?? this; el != null && !e.Handled; el = el.Parent) if (el.OnKeyUp(e)) e.Handled = true;
		}
		public void CancelCapture() { UIElement cap = captureElement; captureElement = null; if (cap != null) cap.CallCaptureAborted(); }
	}
}
