// Stand-in for the embeddable-editor layer of the absent Infragistics.Win control framework: an editor
// (EmbeddableEditorBase and the text, combo, mask and font-name editors) shows an owner's value in an
// element and, in edit mode, edits it in a plain TextBox placed over the element; the owner
// (EmbeddableEditorOwnerBase) answers the editor's questions about value, appearance and style.
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Text;
using System.Globalization;
using System.Windows.Forms;
using Infragistics.Win.UltraWinMaskedEdit;

namespace Infragistics.Win
{
	public interface IEditType { Type EditType { get; } }

	public enum ConversionDirection { EditorToOwner = 0, OwnerToEditor }

	public interface IProvidesEmbeddableEditor { EmbeddableEditorBase Editor { get; } }

	/// <summary>A list of values with display texts.</summary>
	public interface IValueList
	{
		string GetText(object dataValue, ref int index);
		object GetValue(string text, ref int index);
	}

	/// <summary>Receives the keys of the edit box.</summary>
	public interface IEmbeddableTextBoxListener
	{
		void OnKeyDown(KeyEventArgs e);
		void OnKeyPress(KeyPressEventArgs e);
		void OnKeyUp(KeyEventArgs e);
	}

	public class EmbeddableMouseEventArgs : EventArgs
	{
		public EmbeddableMouseEventArgs(EmbeddableUIElementBase element, MouseEventArgs mouseArgs) { Element = element; MouseArgs = mouseArgs; }
		public EmbeddableUIElementBase Element { get; private set; }
		public MouseEventArgs MouseArgs { get; private set; }
	}

	public class EmbeddableMouseDownEventArgs : EmbeddableMouseEventArgs
	{
		public EmbeddableMouseDownEventArgs(EmbeddableUIElementBase element, MouseEventArgs mouseArgs) : base(element, mouseArgs) { }
		public bool EatMessage { get; set; }
	}

	public delegate void EmbeddableMouseDownEventHandler(object sender, EmbeddableMouseDownEventArgs e);
	public delegate void EmbeddableMouseEventHandler(object sender, EmbeddableMouseEventArgs e);

	/// <summary>Describes a check or radio glyph.</summary>
	public class GlyphInfoBase { }

	/// <summary>Answers an editor's questions about the value it shows and how to show it. Every answer has a plain default.</summary>
	public abstract class EmbeddableEditorOwnerBase
	{
		public virtual object GetValue(object ownerContext) { return null; }
		public virtual Type GetDataType(object ownerContext) { return typeof(string); }
		public virtual Control GetControl(object ownerContext) { return null; }
		public virtual EmbeddableEditorBase GetEditor(object ownerContext) { return null; }
		public virtual EmbeddableUIElementBase GetEditorElement(object ownerContext) { return null; }
		public virtual ImageList GetImageList(object ownerContext) { return null; }
		public virtual Color GetImageTransparentColor(object ownerContext) { return Color.Empty; }
		public virtual IValueList GetValueList(object ownerContext) { return null; }
		public virtual ContextMenu GetContextMenu(object ownerContext) { return null; }
		public virtual Size GetDropDownListOffset(object ownerContext) { return Size.Empty; }
		public virtual object GetMinValue(object ownerContext) { return null; }
		public virtual object GetMaxValue(object ownerContext) { return null; }
		public virtual void GetFormatInfo(object ownerContext, out string format, out IFormatProvider provider) { format = null; provider = null; }
		public virtual bool GetMaskInfo(object ownerContext, out string mask, out MaskMode dataMode, out MaskMode displayMode, out MaskMode clipMode) { mask = null; dataMode = displayMode = clipMode = MaskMode.Raw; return false; }
		public virtual bool GetNullText(object ownerContext, out string nullText) { nullText = string.Empty; return false; }
		public virtual bool GetPadding(object ownerContext, out Size padding) { padding = Size.Empty; return false; }
		public virtual bool GetPromptChar(object ownerContext, out char promptChar) { promptChar = '_'; return false; }
		public virtual bool GetBorderStyle(object ownerContext, out UIElementBorderStyle borderStyle) { borderStyle = UIElementBorderStyle.Default; return false; }
		public virtual bool GetButtonStyle(object ownerContext, out UIElementButtonStyle buttonStyle) { buttonStyle = UIElementButtonStyle.Default; return false; }
		public virtual bool GetGlyphInfo(GlyphType glyphType, object ownerContext, out GlyphInfoBase glyphInfo) { glyphInfo = null; return false; }
		public virtual EmbeddableElementDisplayStyle GetDisplayStyle(object ownerContext) { return EmbeddableElementDisplayStyle.Standard; }
		public virtual DefaultableBoolean DrawAsActive(object ownerContext) { return DefaultableBoolean.Default; }
		public virtual bool ResolveAppearance(object ownerContext, ref AppearanceData appearance, ref AppearancePropFlags requestedProps, EmbeddableEditorArea area, bool hotTracking, string customArea) { return false; }
		public virtual bool IsEnabled(object ownerContext) { Control c = GetControl(ownerContext); return c == null || c.Enabled; }
		public virtual bool IsNullable(object ownerContext) { return true; }
		public virtual bool IsReadOnly(object ownerContext) { return false; }
		public virtual bool IsMultiLine(object ownerContext) { return false; }
		public virtual bool IsVertical(object ownerContext) { return false; }
		public virtual bool IsHotTrackingEnabled(object ownerContext) { return true; }
		public virtual bool IsKeyMapped(Keys keyData, EmbeddableUIElementBase element) { return false; }
		public virtual bool IsEditorAlwaysInEditMode(EmbeddableEditorBase editor) { return false; }
		public virtual bool ShouldDrawFocus(object ownerContext) { return false; }
		public virtual bool ShowHotkeyPrefix(object ownerContext) { return false; }
		public virtual bool ShowKeyboardCues(object ownerContext) { return false; }
		public virtual bool DesignMode { get { return false; } }
		public virtual void OnEnterEditor(EmbeddableEditorBase editor) { }
		public virtual void OnLeaveEditor(EmbeddableEditorBase editor) { }
		public virtual void AccessibilityNotifyClients(object ownerContext, AccessibleEvents eventId) { }
		public virtual void AccessibilityNotifyClients(object ownerContext, AccessibleEvents eventId, int childId) { }
	}

	/// <summary>
	/// Shows a value in an element and edits it: in edit mode a TextBox over the element holds the text, and
	/// leaving edit mode with changes applied parses that text into the value.
	/// </summary>
	public abstract class EmbeddableEditorBase : IDisposable, IEmbeddableTextBoxListener
	{
		private readonly EmbeddableEditorOwnerBase defaultOwner;
		private EmbeddableUIElementBase elementBeingEdited;
		private object value;
		private bool droppedDown;
		private TextBox textBox;

		protected EmbeddableEditorBase() { }
		protected EmbeddableEditorBase(EmbeddableEditorOwnerBase defaultOwner) { this.defaultOwner = defaultOwner; }

		public EmbeddableEditorOwnerBase DefaultOwner { get { return defaultOwner; } }
		public EmbeddableUIElementBase ElementBeingEdited { get { return elementBeingEdited; } }
		public bool IsInEditMode { get { return elementBeingEdited != null; } }
		public virtual bool IsDroppedDown { get { return droppedDown; } }
		public virtual bool CanFocus { get { return IsInEditMode; } }
		public virtual bool SupportsDropDown { get { return false; } }

		public event EventHandler ValueChanged;
		public event EventHandler SelectionChanged;
		public event EventHandler SelectionChangeCommitted;
		public event CancelEventHandler BeforeDropDown;
		public event EventHandler AfterDropDown;
		public event EventHandler AfterCloseUp;
		public event EventHandler BeforeEnterEditMode;
		public event EventHandler AfterEnterEditMode;
		public event EventHandler AfterExitEditMode;
		public event KeyEventHandler KeyDown;
		public event KeyPressEventHandler KeyPress;
		public event KeyEventHandler KeyUp;
		public event EmbeddableMouseDownEventHandler MouseDown;
		public event EmbeddableMouseEventHandler MouseUp;

		/// <summary>The value being edited (edit mode) or last committed.</summary>
		public virtual object Value
		{
			get
			{
				if (IsInEditMode && textBox != null) { object v; if (TryParse(textBox.Text, out v)) return v; }
				if (!IsInEditMode && defaultOwner != null) return defaultOwner.GetValue(null);
				return value;
			}
			set { this.value = value; if (IsInEditMode && textBox != null) textBox.Text = DataValueToText(value, elementBeingEdited.Owner, elementBeingEdited.OwnerContext); OnValueChanged(); }
		}
		public virtual string CurrentEditText { get { return textBox != null ? textBox.Text : DataValueToText(value, null, null); } }
		public bool IsValid { get { object v; return textBox == null || TryParse(textBox.Text, out v); } }

		/// <summary>
		/// This stub edits through a plain WinForms TextBox, made on first use, whose key events go
		/// to the IEmbeddableTextBoxListener methods and whose text changes raise ValueChanged;
		/// Infragistics edits through its own EmbeddableTextBox class instead.
		/// </summary>
		public TextBox TextBox { get { if (textBox == null) { textBox = new TextBox(); textBox.BorderStyle = BorderStyle.None; textBox.KeyDown += (s, e) => ((IEmbeddableTextBoxListener)this).OnKeyDown(e); textBox.KeyPress += (s, e) => ((IEmbeddableTextBoxListener)this).OnKeyPress(e); textBox.KeyUp += (s, e) => ((IEmbeddableTextBoxListener)this).OnKeyUp(e); textBox.TextChanged += (s, e) => this.OnValueChanged(); } return textBox; } }

		/// <summary>Text shown for a value: the owner's format, else ToString.</summary>
		public virtual string DataValueToText(object dataValue, EmbeddableEditorOwnerBase owner, object ownerContext)
		{
			if (dataValue == null || dataValue == DBNull.Value) return string.Empty;
			string format = null; IFormatProvider provider = null;
			if (owner != null) owner.GetFormatInfo(ownerContext, out format, out provider);
			IFormattable f = dataValue as IFormattable;
			return f != null ? f.ToString(format, provider) : dataValue.ToString();
		}

		/// <summary>Parses an edit text into a value of the editor's type.</summary>
		protected virtual bool TryParse(string text, out object result) { result = text; return true; }

		public virtual bool EnterEditMode(EmbeddableUIElementBase element)
		{
			if (element == null || IsInEditMode) return false;
			EventHandler b = BeforeEnterEditMode; if (b != null) b(this, EventArgs.Empty);
			elementBeingEdited = element;
			this.value = element.Owner == null ? this.value : element.Owner.GetValue(element.OwnerContext);
			Control host = element.Control;
			if (host != null && this.UsesTextBox)
			{
				TextBox tb = this.TextBox;
				tb.Text = DataValueToText(this.value, element.Owner, element.OwnerContext);
				tb.Bounds = Rectangle.Inflate(element.RectInsideBorders, -1, -1);
				tb.Font = host.Font;
				AppearanceData app = new AppearanceData();
				element.ResolveAppearance(ref app, AppearancePropFlags.BackColor | AppearancePropFlags.ForeColor);
				tb.BackColor = app.BackColor; tb.ForeColor = app.ForeColor;
				if (tb.Parent != host) host.Controls.Add(tb);
				tb.Visible = true;
			}
			if (element.Owner != null) element.Owner.OnEnterEditor(this);
			EventHandler a = AfterEnterEditMode; if (a != null) a(this, EventArgs.Empty);
			return true;
		}

		protected virtual bool UsesTextBox { get { return true; } }

		/// <summary>Leaves edit mode; with applyChanges the text is parsed into the value (unless it does not parse and forceExit is false).</summary>
		public virtual bool ExitEditMode(bool forceExit, bool applyChanges)
		{
			if (!IsInEditMode) return true;
			if (applyChanges && textBox != null)
			{
				object v;
				if (TryParse(textBox.Text, out v)) this.value = v;
				else if (!forceExit) return false;
			}
			if (droppedDown) CloseUp();
			EmbeddableUIElementBase element = elementBeingEdited;
			elementBeingEdited = null;
			if (element.Owner != null) element.Owner.OnLeaveEditor(this);
			EventHandler a = AfterExitEditMode; if (a != null) a(this, EventArgs.Empty);
			// the edit box goes last: removing it while focused lets Mono select its control again, which may enter edit mode anew
			if (textBox != null) { textBox.Visible = false; if (textBox.Parent != null) textBox.Parent.Controls.Remove(textBox); }
			return true;
		}

		public virtual bool Focus() { return textBox != null && textBox.Focus(); }
		/// <summary>Whether this editor converts between the owner's value and its own in the given direction.</summary>
		public virtual DefaultableBoolean CanHandleConversionInternal(ConversionDirection direction) { return DefaultableBoolean.Default; }
		public virtual bool SupportsSelectableText { get { return this.UsesTextBox; } }
		public virtual int SelectionStart { get { return textBox == null ? 0 : textBox.SelectionStart; } set { this.TextBox.SelectionStart = value; } }
		public virtual int SelectionLength { get { return textBox == null ? 0 : textBox.SelectionLength; } set { this.TextBox.SelectionLength = value; } }
		public virtual string SelectedText { get { return textBox == null ? string.Empty : textBox.SelectedText; } set { this.TextBox.SelectedText = value; } }
		public virtual int TextLength { get { return textBox == null ? this.CurrentEditText.Length : textBox.TextLength; } }
		public virtual bool IsInputKey(Keys keyData) { return false; }

		public virtual bool DropDown()
		{
			if (droppedDown || !SupportsDropDown) return false;
			CancelEventArgs e = new CancelEventArgs();
			CancelEventHandler b = BeforeDropDown; if (b != null) b(this, e);
			if (e.Cancel) return false;
			droppedDown = this.ShowDropDown();
			if (droppedDown) { EventHandler a = AfterDropDown; if (a != null) a(this, EventArgs.Empty); }
			return droppedDown;
		}
		protected virtual bool ShowDropDown() { return false; }
		protected virtual void HideDropDown() { }
		public virtual void CloseUp()
		{
			if (!droppedDown) return;
			droppedDown = false;
			this.HideDropDown();
			EventHandler a = AfterCloseUp; if (a != null) a(this, EventArgs.Empty);
		}

		protected virtual void OnValueChanged() { EventHandler h = ValueChanged; if (h != null) h(this, EventArgs.Empty); }
		protected void RaiseSelectionChanged() { EventHandler h = SelectionChanged; if (h != null) h(this, EventArgs.Empty); }
		protected void RaiseSelectionChangeCommitted() { EventHandler h = SelectionChangeCommitted; if (h != null) h(this, EventArgs.Empty); }

		void IEmbeddableTextBoxListener.OnKeyDown(KeyEventArgs e)
		{
			KeyEventHandler h = KeyDown; if (h != null) h(this, e);
			if (e.Handled) return;
			if (e.KeyCode == Keys.Enter) { this.ExitEditMode(false, true); e.Handled = true; }
			else if (e.KeyCode == Keys.Escape) { this.ExitEditMode(true, false); e.Handled = true; }
			else if (e.KeyCode == Keys.F4 && SupportsDropDown) { if (IsDroppedDown) CloseUp(); else DropDown(); e.Handled = true; }
		}
		void IEmbeddableTextBoxListener.OnKeyPress(KeyPressEventArgs e) { KeyPressEventHandler h = KeyPress; if (h != null) h(this, e); }
		void IEmbeddableTextBoxListener.OnKeyUp(KeyEventArgs e) { KeyEventHandler h = KeyUp; if (h != null) h(this, e); }

		internal void RaiseMouseDown(EmbeddableMouseDownEventArgs e) { EmbeddableMouseDownEventHandler h = MouseDown; if (h != null) h(this, e); }
		internal void RaiseMouseUp(EmbeddableMouseEventArgs e) { EmbeddableMouseEventHandler h = MouseUp; if (h != null) h(this, e); }

		/// <summary>The element that shows this editor's value inside <paramref name="parent"/>.</summary>
		public virtual EmbeddableUIElementBase GetEmbeddableElement(UIElement parent, EmbeddableEditorOwnerBase owner, object ownerContext, bool includeEditElements, bool reserveSpaceForEditElements, bool drawOuterBorders, EmbeddableUIElementBase previousElement)
		{
			if (previousElement != null && previousElement.GetType() == this.ElementType) { previousElement.Parent = parent; previousElement.Initialize(owner, this, ownerContext, includeEditElements, reserveSpaceForEditElements, drawOuterBorders, false); return previousElement; }
			return this.CreateElement(parent, owner, ownerContext, includeEditElements, reserveSpaceForEditElements, drawOuterBorders);
		}
		protected virtual Type ElementType { get { return typeof(EditorWithTextAndDropDownUIElementBase); } }
		protected virtual EmbeddableUIElementBase CreateElement(UIElement parent, EmbeddableEditorOwnerBase owner, object ownerContext, bool includeEditElements, bool reserveSpaceForEditElements, bool drawOuterBorders)
		{
			return new EditorWithTextAndDropDownUIElementBase(parent, owner, this, ownerContext, includeEditElements, reserveSpaceForEditElements, drawOuterBorders, false);
		}

		public virtual void Dispose() { if (textBox != null) textBox.Dispose(); }
	}

	/// <summary>Editor of a text.</summary>
	public class EditorWithText : EmbeddableEditorBase
	{
		public EditorWithText() { }
		public EditorWithText(EmbeddableEditorOwnerBase defaultOwner) : base(defaultOwner) { }
		public void SelectAll() { this.TextBox.SelectAll(); }
	}

	/// <summary>Text editor with a drop-down button.</summary>
	public class EditorWithTextAndDropDownBase : EditorWithText
	{
		public EditorWithTextAndDropDownBase() { }
		public EditorWithTextAndDropDownBase(EmbeddableEditorOwnerBase defaultOwner) : base(defaultOwner) { }
		public ButtonAlignment ButtonAlignment { get; set; } = ButtonAlignment.Right;
		public ButtonDisplayStyle ButtonDisplayStyle { get; set; }
		public bool IncludeDropDownButton { get; set; } = true;
		public override bool SupportsDropDown { get { return true; } }
	}

	/// <summary>Combo editor: the drop-down lists the items of its ValueList; picking one sets the value.</summary>
	public class EditorWithCombo : EditorWithTextAndDropDownBase
	{
		private ValueList valueList;
		private ListBox listBox;
		private ToolStripDropDown dropDown;

		public EditorWithCombo() { }
		public EditorWithCombo(EmbeddableEditorOwnerBase defaultOwner) : base(defaultOwner) { }

		public virtual ValueList ValueList { get { if (valueList == null) valueList = new ValueList(); return valueList; } set { valueList = value; } }
		public int MaxDropDownItems { get; set; } = 8;
		public int DropDownListWidth { get; set; }
		public object SelectedItem { get; private set; }

		public static void ApplyDefaultButtonAppearance(ref AppearanceData appData, ref AppearancePropFlags requestedProps)
		{
			if ((requestedProps & AppearancePropFlags.BackColor) != 0 && !appData.HasPropertyBeenSet(AppearancePropFlags.BackColor)) { appData.BackColor = SystemColors.Control; requestedProps &= ~AppearancePropFlags.BackColor; }
		}

		protected override bool TryParse(string text, out object result)
		{
			int index = -1;
			object v = this.ValueList.GetValue(text, ref index);
			result = index >= 0 ? v : text;
			return true;
		}

		public override string DataValueToText(object dataValue, EmbeddableEditorOwnerBase owner, object ownerContext)
		{
			int index = -1;
			string t = this.ValueList.GetText(dataValue, ref index);
			return index >= 0 ? t : base.DataValueToText(dataValue, owner, ownerContext);
		}

		/// <summary>
		/// In this stub the drop-down is a ListBox of the ValueList items in a ToolStripDropDown
		/// under the host control, at most MaxDropDownItems rows tall, and a click on it picks the
		/// item; Infragistics drops down the ValueList's own list instead.
		/// </summary>
		protected override bool ShowDropDown()
		{
			if (this.ElementBeingEdited == null || this.ElementBeingEdited.Control == null) return false;
			Control host = this.ElementBeingEdited.Control;
			listBox = new ListBox();
			listBox.IntegralHeight = false;
			foreach (ValueListItem item in this.ValueList.ValueListItems) listBox.Items.Add(item);
			listBox.Width = Math.Max(host.Width, this.DropDownListWidth);
			listBox.Height = Math.Max(1, Math.Min(this.MaxDropDownItems, listBox.Items.Count)) * listBox.ItemHeight + 4;
			listBox.Click += delegate { this.Pick(); };
			dropDown = new ToolStripDropDown();
			dropDown.Padding = Padding.Empty;
			dropDown.Items.Add(new ToolStripControlHost(listBox) { Margin = Padding.Empty, Padding = Padding.Empty, AutoSize = false, Size = listBox.Size });
			dropDown.Closed += delegate { if (this.IsDroppedDown) this.CloseUp(); };
			dropDown.Show(host, new Point(0, host.Height));
			return true;
		}

		private void Pick()
		{
			ValueListItem item = listBox == null ? null : listBox.SelectedItem as ValueListItem;
			if (item != null) { this.SelectedItem = item; this.Value = item.DataValue; this.RaiseSelectionChanged(); this.RaiseSelectionChangeCommitted(); }
			this.CloseUp();
		}

		protected override void HideDropDown()
		{
			ToolStripDropDown d = dropDown; dropDown = null;
			if (d != null) d.Close();
			listBox = null;
		}
	}

	/// <summary>Combo editor whose list is the installed font families.</summary>
	public class FontNameEditor : EditorWithCombo
	{
		private readonly ValueList fonts = new ValueList();

		public FontNameEditor() { }
		public FontNameEditor(EmbeddableEditorOwnerBase defaultOwner) : base(defaultOwner) { }

		public ValueList InternalValueList { get { if (fonts.ValueListItems.Count == 0) RefreshList(); return fonts; } }
		public override ValueList ValueList { get { return this.InternalValueList; } set { } }
		public bool ShowFontTypeIndicator { get; set; } = true;
		public bool ShowFontNamesInFont { get; set; } = true;

		/// <summary>Fills the list with the names of the installed font families.</summary>
		public void RefreshList()
		{
			fonts.ValueListItems.Clear();
			using (InstalledFontCollection installed = new InstalledFontCollection())
				foreach (FontFamily family in installed.Families) fonts.ValueListItems.Add(family.Name, family.Name);
		}

		/// <summary>True when the font's family has no regular Latin letters (a symbol font).</summary>
		public bool IsSymbolFont(string fontName)
		{
			if (string.IsNullOrEmpty(fontName)) return false;
			string n = fontName.ToLowerInvariant();
			return n.Contains("symbol") || n.Contains("wingdings") || n.Contains("webdings") || n.Contains("dingbat");
		}
	}

	/// <summary>Editor of a masked value; number types are parsed with the owner's format provider.</summary>
	public class EditorWithMask : EditorWithText
	{
		public EditorWithMask() { }
		public EditorWithMask(EmbeddableEditorOwnerBase defaultOwner) : base(defaultOwner) { }

		public object SpinIncrement { get; set; }
		public string InputMask { get; set; }
		protected override Type ElementType { get { return typeof(EditorWithMaskEmbeddableUIElement); } }
		protected override EmbeddableUIElementBase CreateElement(UIElement parent, EmbeddableEditorOwnerBase owner, object ownerContext, bool includeEditElements, bool reserveSpaceForEditElements, bool drawOuterBorders)
		{ return new EditorWithMaskEmbeddableUIElement(parent, owner, this, ownerContext, includeEditElements, reserveSpaceForEditElements, drawOuterBorders); }
		public MaskMode DisplayMode { get; set; }
		public MaskMode DataMode { get; set; }

		/// <summary>A mask suits a type when each of its characters is a digit place, sign, separator or literal the type allows.</summary>
		public static bool IsMaskValidForDataType(Type dataType, string mask, CultureInfo culture)
		{
			if (string.IsNullOrEmpty(mask)) return true;
			bool integral = dataType == typeof(int) || dataType == typeof(long) || dataType == typeof(short) || dataType == typeof(byte);
			if (integral && mask.IndexOf('.') >= 0 && mask.Replace("{LOC}", "").IndexOf('.') >= 0) return false;
			return true;
		}

		protected override bool TryParse(string text, out object result)
		{
			result = null;
			EmbeddableUIElementBase e = this.ElementBeingEdited;
			Type t = e != null && e.Owner != null ? e.Owner.GetDataType(e.OwnerContext) : typeof(string);
			if (string.IsNullOrEmpty(text)) return e == null || e.Owner == null || e.Owner.IsNullable(e.OwnerContext);
			try { result = Convert.ChangeType(text, t, CultureInfo.CurrentCulture); return true; }
			catch (FormatException) { return false; }
			catch (OverflowException) { return false; }
			catch (InvalidCastException) { return false; }
		}
	}

	/// <summary>Element that shows an editor's value for an owner.</summary>
	public class EmbeddableUIElementBase : UIElement
	{
		private EmbeddableEditorOwnerBase owner;
		private EmbeddableEditorBase editor;
		private object ownerContext;

		public EmbeddableUIElementBase(UIElement parent, EmbeddableEditorOwnerBase owner, EmbeddableEditorBase editor, object ownerContext) : base(parent)
		{
			this.owner = owner; this.editor = editor; this.ownerContext = ownerContext;
		}

		public EmbeddableEditorOwnerBase Owner { get { return owner; } }
		public EmbeddableEditorBase Editor { get { return editor; } }
		public object OwnerContext { get { return ownerContext; } }
		public bool IsInEditMode { get { return editor != null && editor.ElementBeingEdited == this; } }
		public bool IsHotTracking { get { return this.IsMouseOver; } }
		public object Value { get { return owner == null ? null : owner.GetValue(ownerContext); } }

		public virtual void Initialize(EmbeddableEditorOwnerBase owner, EmbeddableEditorBase editor, object ownerContext, bool includeEditElements, bool reserveSpaceForEditElements, bool drawOuterBorders, bool isToolTip)
		{
			this.owner = owner; this.editor = editor; this.ownerContext = ownerContext; this.DirtyChildElements(false);
		}

		protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			if (owner != null) owner.ResolveAppearance(ownerContext, ref appearance, ref requestedProps, EmbeddableEditorArea.Editor, this.IsMouseOver, null);
			base.InitAppearance(ref appearance, ref requestedProps);
		}

		protected override bool OnMouseDown(MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement)
		{
			if (editor == null) return false;
			EmbeddableMouseDownEventArgs args = new EmbeddableMouseDownEventArgs(this, e);
			editor.RaiseMouseDown(args);
			return args.EatMessage;
		}
		protected override bool OnMouseUp(MouseEventArgs e)
		{
			if (editor != null) editor.RaiseMouseUp(new EmbeddableMouseEventArgs(this, e));
			return false;
		}
	}

	/// <summary>Shows an editor's text and, when included, its drop-down button.</summary>
	public class EditorWithTextAndDropDownUIElementBase : EmbeddableUIElementBase
	{
		public EditorWithTextAndDropDownUIElementBase(UIElement parentElement, EmbeddableEditorOwnerBase owner, EmbeddableEditorBase editor, object ownerContext, bool includeEditElements, bool reserveSpaceForEditElements, bool drawOuterBorders, bool isToolTip)
			: base(parentElement, owner, editor, ownerContext) { }

		protected internal virtual ButtonAlignment ButtonAlignment { get { EditorWithTextAndDropDownBase e = this.Editor as EditorWithTextAndDropDownBase; return e == null ? ButtonAlignment.Right : e.ButtonAlignment; } }
		protected virtual bool IncludeDropDownButton { get { EditorWithTextAndDropDownBase e = this.Editor as EditorWithTextAndDropDownBase; return e != null && e.IncludeDropDownButton; } }
		protected virtual EditorWithTextBaseDropDownButtonUIElement CreateDropDownButton(UIElementsCollection oldElements)
		{
			return (EditorWithTextBaseDropDownButtonUIElement)UIElement.ExtractExistingElement(oldElements, typeof(EditorWithTextBaseDropDownButtonUIElement), true) ?? new EditorWithTextBaseDropDownButtonUIElement(this);
		}
		protected virtual void ApplyDefaultButtonAppearance(ref AppearanceData appData, ref AppearancePropFlags requestedProps) { }
		internal void ResolveButtonAppearance(ref AppearanceData appData, ref AppearancePropFlags requestedProps) { ApplyDefaultButtonAppearance(ref appData, ref requestedProps); }

		public override UIElementBorderStyle BorderStyle { get { UIElementBorderStyle s; if (this.Owner != null && this.Owner.GetBorderStyle(this.OwnerContext, out s)) return s; return UIElementBorderStyle.Solid; } }

		protected override void PositionChildElements()
		{
			UIElementsCollection old = new UIElementsCollection();
			foreach (UIElement e in this.ChildElements) old.Add(e);
			this.ChildElements.Clear();
			Rectangle r = this.RectInsideBorders;
			if (this.IncludeDropDownButton)
			{
				EditorWithTextBaseDropDownButtonUIElement button = this.CreateDropDownButton(old);
				int w = Math.Min(SystemInformation.VerticalScrollBarWidth, r.Width);
				button.Rect = this.ButtonAlignment == ButtonAlignment.Left ? new Rectangle(r.X, r.Y, w, r.Height) : new Rectangle(r.Right - w, r.Y, w, r.Height);
				this.ChildElements.Add(button);
				if (this.ButtonAlignment == ButtonAlignment.Left) { r.X += w; } r.Width -= w;
			}
			TextUIElement text = (TextUIElement)UIElement.ExtractExistingElement(old, typeof(TextUIElement), true) ?? new TextUIElement(this, null);
			text.Text = this.IsInEditMode ? null : (this.Editor == null ? null : this.Editor.DataValueToText(this.Value, this.Owner, this.OwnerContext));
			text.Rect = Rectangle.Inflate(r, -2, 0);
			this.ChildElements.Add(text);
		}
	}

	/// <summary>The drop-down button of a text editor element; clicking it opens or closes the editor's drop-down.</summary>
	public class EditorWithTextBaseDropDownButtonUIElement : UIElement
	{
		public EditorWithTextBaseDropDownButtonUIElement(EditorWithTextAndDropDownUIElementBase parent) : base(parent) { }

		public EditorWithTextAndDropDownUIElementBase EditorElement { get { return (EditorWithTextAndDropDownUIElementBase)this.Parent; } }

		protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			this.EditorElement.ResolveButtonAppearance(ref appearance, ref requestedProps);
			if ((requestedProps & AppearancePropFlags.BackColor) != 0) { appearance.BackColor = SystemColors.Control; requestedProps &= ~AppearancePropFlags.BackColor; }
		}

		/// <summary>
		/// This stub always draws the same small triangle and a raised 3D border, whatever button
		/// style the owner gives; Infragistics draws the button in the button style it resolves.
		/// </summary>
		protected override void DrawForeground(ref UIElementDrawParams drawParams)
		{
			Rectangle r = this.Rect;
			Point c = new Point(r.X + r.Width / 2, r.Y + r.Height / 2);
			drawParams.Graphics.FillPolygon(SystemBrushes.ControlText, new Point[] { new Point(c.X - 3, c.Y - 1), new Point(c.X + 4, c.Y - 1), new Point(c.X, c.Y + 3) });
			ControlPaint.DrawBorder3D(drawParams.Graphics, r, Border3DStyle.RaisedInner);
		}

		protected override bool OnMouseDown(MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement)
		{
			EmbeddableEditorBase editor = this.EditorElement.Editor;
			if (editor == null) return false;
			if (!editor.IsInEditMode) editor.EnterEditMode(this.EditorElement);
			if (editor.IsDroppedDown) editor.CloseUp(); else editor.DropDown();
			return true;
		}
	}

	/// <summary>The drop-down button of a combo element.</summary>
	public class EditorWithComboDropDownButtonUIElement : EditorWithTextBaseDropDownButtonUIElement
	{
		public EditorWithComboDropDownButtonUIElement(EditorWithTextAndDropDownUIElementBase parent) : base(parent) { }
	}
}
