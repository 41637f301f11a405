// Stand-in for the editor controls of the absent Infragistics.Win.UltraWinEditors library that the program
// and the present editor files use: UltraTextEditor, UltraComboEditor, UltraColorPicker, UltraPictureBox,
// UltraOptionSet, UltraCheckEditor, UltraTrackBar, UltraDateTimeEditor and UltraCalculator. Each does the
// plain job its callers ask for.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win.UltraWinEditors
{
	internal static class EditorUtilities
	{
		internal static bool FocusControl(Control control) { return control.CanFocus && control.Focus(); }
	}

	/// <summary>A text box: the text is edited in place when the control has the focus.</summary>
	[ToolboxItem(true)]
	[Designer(typeof(TextEditorControlBaseDesigner))]
	public class UltraTextEditor : TextEditorControlBase
	{
		protected override ControlUIElementBase ControlUIElement
		{
			get { if (this.mainElement == null || this.mainElement.Disposed) this.mainElement = new TextEditorControlUIElement(this); return this.mainElement; }
		}
		[DefaultValue(false)]
		public bool Multiline { get; set; }
		[DefaultValue(char.MinValue)]
		public char PasswordChar { get; set; }
		protected override Size DefaultSize { get { return new Size(100, 21); } }
	}

	/// <summary>A combo box whose list is a ValueList; picking an item sets the value and the text.</summary>
	[ToolboxItem(true)]
	[Designer(typeof(UltraComboEditorDesigner))]
	public class UltraComboEditor : EditorWithTextDropDownControlBase
	{
		protected override EditorWithText CreateEditorWithText() { return new EditorWithCombo(this.OwnerInfo); }
		protected override EditorWithText CreateEditorWithText(EmbeddableEditorOwnerBase owner) { return new EditorWithCombo(owner); }
		public EditorWithCombo EditorWithCombo { get { return this.ControlEditor as EditorWithCombo; } }
		public EditorWithCombo EditorWithComboCopy { get { return this.ProvidedEditor as EditorWithCombo; } }
		public virtual ValueList ValueList { get { return this.EditorWithCombo.ValueList; } }
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public virtual ValueListItemsCollection Items { get { return this.ValueList.ValueListItems; } }
		protected virtual bool ShouldSerializeItems() { return this.Items.Count > 0; }
		public virtual void ResetItems() { this.Items.Clear(); }
		public virtual void RefreshList() { }
		public virtual int FindString(string s) { return FindString(s, 0); }
		public virtual int FindString(string s, int startIndex)
		{
			for (int i = Math.Max(0, startIndex); i < this.Items.Count; i++)
				if (this.Items[i].DisplayText.StartsWith(s, StringComparison.CurrentCultureIgnoreCase)) return i;
			return -1;
		}
		public virtual int FindStringExact(string s) { return FindStringExact(s, 0); }
		public virtual int FindStringExact(string s, int startIndex) { int i = startIndex; this.ValueList.GetValue(s, ref i); return i; }
		/// <summary>
		/// ValueMember, DisplayMember, DataMember and DataSource are only stored in this stub and
		/// nothing reads them, so the Items list is never filled from a data source, unlike the
		/// library control, which builds its list from the bound data and these member names.
		/// </summary>
		public string ValueMember { get; set; }
		public string DisplayMember { get; set; }
		public string DataMember { get; set; }
		public object DataSource { get; set; }
		public int SelectedIndex { get { return this.ValueList.SelectedIndex; } set { this.ValueList.SelectedIndex = value; ValueListItem i = this.ValueList.SelectedItem; if (i != null) this.Text = i.DisplayText; } }
		public ValueListItem SelectedItem { get { return this.ValueList.SelectedItem; } }
		internal protected virtual int DefaultDropDownListWidth { get { return 0; } }
		internal protected virtual bool DefaultHasMRUList { get { return false; } }
		internal protected virtual int DefaultMaxMRUItems { get { return 0; } }
		internal protected virtual int DefaultMaxDropDownItems { get { return 8; } }
		internal protected virtual void SynchronizeEditorProperties() { this.EditorWithCombo.MaxDropDownItems = this.DefaultMaxDropDownItems; this.EditorWithCombo.DropDownListWidth = this.DefaultDropDownListWidth; }
		protected void ApplyCheckedListSettings(ValueList valueList) { }
		/// <summary>
		/// This event is declared but never raised in this stub; the library control raises it as
		/// items are created from a bound data source.
		/// </summary>
		public event InitializeDataItemHandler InitializeDataItem;

		protected override void OnHandleCreated(EventArgs e) { this.SynchronizeEditorProperties(); base.OnHandleCreated(e); }
		protected override void OnSelectionChanged(EventArgs args) { this.CommitEditText(); base.OnSelectionChanged(args); }
	}

	/// <summary>A colour box: shows its colour and opens a ColorDialog from its drop-down button.</summary>
	[ToolboxItem(true)]
	[DefaultEvent("ColorChanged")]
	[Designer(typeof(UltraColorPickerDesigner))]
	public class UltraColorPicker : UltraControlBase
	{
		private Color color = Color.Black;
		private ColorPickerControlUIElement element;

		public UltraColorPicker() { this.SetStyle(ControlStyles.Selectable, true); }

		protected override ControlUIElementBase ControlUIElement { get { if (element == null || element.Disposed) element = new ColorPickerControlUIElement(this); return element; } }

		public event EventHandler ColorChanged;
		public Color DefaultColor { get; set; } = Color.Black;

		public Color Color
		{
			get { return color; }
			set { if (color == value) return; color = value; base.Text = value.IsNamedColor ? value.Name : ColorTranslator.ToHtml(value); this.ControlUIElement.DirtyChildElements(true); this.OnColorChanged(EventArgs.Empty); }
		}
		protected virtual void OnColorChanged(EventArgs e) { EventHandler h = ColorChanged; if (h != null) h(this, e); }

		/// <summary>Shows a colour dialog; the chosen colour becomes the Color.</summary>
		public bool DropDown()
		{
			// In this stub the drop-down is a modal ColorDialog, unlike the library control, which
			// opens a drop-down colour palette under the box. DropDown returns only after the
			// dialog closes, and it returns false and leaves Color unchanged when the dialog is
			// cancelled.
			using (ColorDialog dlg = new ColorDialog())
			{
				dlg.Color = this.color; dlg.FullOpen = true;
				if (dlg.ShowDialog(this.FindForm()) != DialogResult.OK) return false;
				this.Color = dlg.Color;
				return true;
			}
		}

		protected override Size DefaultSize { get { return new Size(144, 21); } }

		private class ColorPickerControlUIElement : ControlUIElementBase
		{
			public ColorPickerControlUIElement(UltraColorPicker picker) : base(picker, picker) { }
			private UltraColorPicker Picker { get { return (UltraColorPicker)this.Control; } }
			public override UIElementBorderStyle BorderStyle { get { return UIElementBorderStyle.Solid; } }
			protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
			{
				this.Picker.ResolveAppearance(ref appearance, ref requestedProps);
				if ((requestedProps & AppearancePropFlags.BorderColor) != 0) { appearance.BorderColor = SystemColors.ControlDark; requestedProps &= ~AppearancePropFlags.BorderColor; }
			}
			protected override void DrawForeground(ref UIElementDrawParams drawParams)
			{
				Rectangle r = this.RectInsideBorders;
				int bw = SystemInformation.VerticalScrollBarWidth;
				Rectangle swatch = new Rectangle(r.X + 2, r.Y + 2, Math.Max(0, Math.Min(r.Height - 4, 24)), Math.Max(0, r.Height - 4));
				using (SolidBrush b = new SolidBrush(this.Picker.Color)) drawParams.Graphics.FillRectangle(b, swatch);
				drawParams.Graphics.DrawRectangle(SystemPens.ControlDark, swatch);
				Rectangle text = new Rectangle(swatch.Right + 4, r.Y, Math.Max(0, r.Width - swatch.Width - bw - 8), r.Height);
				drawParams.AppearanceData.TextHAlign = HAlign.Left;
				drawParams.DrawString(text, this.Picker.Text, false);
				Rectangle button = new Rectangle(r.Right - bw, r.Y, bw, r.Height);
				ControlPaint.DrawComboButton(drawParams.Graphics, button, ButtonState.Normal);
			}
			protected internal override void OnClick() { this.Picker.DropDown(); }
		}
	}

	/// <summary>A picture box that draws its Image (or the appearance's image) centred, with the appearance's back colour and border.</summary>
	[ToolboxItem(true)]
	public class UltraPictureBox : UltraControlBase
	{
		private object image;
		private PictureBoxControlUIElement element;

		protected override ControlUIElementBase ControlUIElement { get { if (element == null || element.Disposed) element = new PictureBoxControlUIElement(this); return element; } }

		[DefaultValue(null)]
		public object Image { get { return image; } set { image = value; this.Invalidate(); } }
		public Color BorderShadowColor { get; set; }
		[DefaultValue(UIElementBorderStyle.Default)]
		public UIElementBorderStyle BorderStyle { get; set; }
		public bool AutoSize { get; set; }

		private class PictureBoxControlUIElement : ControlUIElementBase
		{
			public PictureBoxControlUIElement(UltraPictureBox box) : base(box, box) { }
			private UltraPictureBox Box { get { return (UltraPictureBox)this.Control; } }
			public override UIElementBorderStyle BorderStyle { get { return this.Box.BorderStyle == UIElementBorderStyle.Default ? UIElementBorderStyle.None : this.Box.BorderStyle; } }
			protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps) { this.Box.ResolveAppearance(ref appearance, ref requestedProps); }
			protected override void DrawImage(ref UIElementDrawParams drawParams)
			{
				Image img = this.Box.Image as Image ?? drawParams.AppearanceData.GetImage(null);
				if (img == null) return;
				Rectangle r = this.RectInsideBorders;
				drawParams.Graphics.DrawImage(img, DrawUtilityStandIn.AlignImage(r, img.Size, drawParams.AppearanceData.ImageHAlign, drawParams.AppearanceData.ImageVAlign));
			}
		}
	}

	/// <summary>The editor of an option set: it has no text box; its element draws the items as radio buttons.</summary>
	public class OptionSetEditor : EmbeddableEditorBase
	{
		public OptionSetEditor(EmbeddableEditorOwnerBase owner) : base(owner) { }
		protected override bool UsesTextBox { get { return false; } }
		public bool IsEnteringEditMode { get { return false; } }
		protected override Type ElementType { get { return typeof(OptionSetEmbeddableUIElement); } }
		protected override EmbeddableUIElementBase CreateElement(UIElement parent, EmbeddableEditorOwnerBase owner, object ownerContext, bool includeEditElements, bool reserveSpaceForEditElements, bool drawOuterBorders)
		{ return new OptionSetEmbeddableUIElement(parent, owner, this, ownerContext); }
	}

	/// <summary>Draws the items of an option set as radio buttons, one per row; clicking an item checks it.</summary>
	public class OptionSetEmbeddableUIElement : EmbeddableUIElementBase
	{
		public OptionSetEmbeddableUIElement(UIElement parent, EmbeddableEditorOwnerBase owner, EmbeddableEditorBase editor, object ownerContext) : base(parent, owner, editor, ownerContext) { }

		private UltraOptionSet OptionSet { get { return this.Control as UltraOptionSet; } }

		internal Rectangle ItemRect(int index, int count)
		{
			Rectangle r = this.Rect;
			int h = count == 0 ? r.Height : Math.Max(1, r.Height / count);
			return new Rectangle(r.X, r.Y + index * h, r.Width, h);
		}

		protected override void DrawForeground(ref UIElementDrawParams drawParams)
		{
			UltraOptionSet set = this.OptionSet;
			if (set == null) return;
			int n = set.Items.Count;
			for (int i = 0; i < n; i++)
			{
				Rectangle r = ItemRect(i, n);
				int g = Math.Min(13, r.Height);
				ControlPaint.DrawRadioButton(drawParams.Graphics, new Rectangle(r.X + 2, r.Y + (r.Height - g) / 2, g, g), i == set.CheckedIndex ? ButtonState.Checked : ButtonState.Normal);
				drawParams.AppearanceData.TextHAlign = HAlign.Left;
				drawParams.DrawString(new Rectangle(r.X + g + 6, r.Y, Math.Max(0, r.Width - g - 6), r.Height), set.Items[i].DisplayText, false);
			}
		}

		protected override bool OnMouseDown(MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement)
		{
			UltraOptionSet set = this.OptionSet;
			if (set == null || e.Button != MouseButtons.Left) return false;
			for (int i = 0; i < set.Items.Count; i++)
				if (ItemRect(i, set.Items.Count).Contains(e.Location)) { set.CheckedIndex = i; return true; }
			return false;
		}
	}

	/// <summary>A set of option (radio) items of which one is checked.</summary>
	[ToolboxItem(true)]
	[DefaultEvent("ValueChanged")]
	[Designer(typeof(UltraOptionSetControlDesigner))]
	public class UltraOptionSet : UltraControlBase
	{
		private readonly ValueList valueList = new ValueList();
		private UltraOptionSetUIElement element;
		private UltraOptionSetControlOwnerInfo ownerInfo;
		private OptionSetEditor editor;
		private Infragistics.Win.Appearance itemAppearance;

		public UltraOptionSet() { this.SetStyle(ControlStyles.Selectable, true); }

		protected override ControlUIElementBase ControlUIElement { get { if (element == null || element.Disposed) element = new UltraOptionSetUIElement(this); return element; } }
		internal UltraOptionSetControlOwnerInfo OwnerInfo { get { if (ownerInfo == null) ownerInfo = new UltraOptionSetControlOwnerInfo(this); return ownerInfo; } }
		internal OptionSetEditor OptionSetEditor { get { if (editor == null) editor = new OptionSetEditor(this.OwnerInfo); return editor; } }
		public EmbeddableEditorBase Editor { get { return this.OptionSetEditor; } }

		public ValueList ValueList { get { return valueList; } }
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public ValueListItemsCollection Items { get { return valueList.ValueListItems; } }

		public event EventHandler ValueChanged;

		/// <summary>Index of the checked item, or -1.</summary>
		[DefaultValue(-1)]
		public int CheckedIndex
		{
			get { return valueList.SelectedIndex; }
			set
			{
				if (value < -1 || value >= this.Items.Count) throw new ArgumentOutOfRangeException("value");
				if (valueList.SelectedIndex == value) return;
				valueList.SelectedIndex = value;
				this.Invalidate();
				EventHandler h = ValueChanged; if (h != null) h(this, EventArgs.Empty);
			}
		}
		public ValueListItem CheckedItem { get { return valueList.SelectedItem; } set { this.CheckedIndex = value == null ? -1 : this.Items.IndexOf(value); } }
		public object Value { get { ValueListItem i = this.CheckedItem; return i == null ? null : i.DataValue; } set { ValueListItem i = valueList.FindByDataValue(value); this.CheckedIndex = i == null ? -1 : i.Index; } }

		public Infragistics.Win.Appearance ItemAppearance { get { if (itemAppearance == null) itemAppearance = new Infragistics.Win.Appearance(); return itemAppearance; } set { itemAppearance = value; } }
		internal void ResolveItemAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps) { if (itemAppearance != null) itemAppearance.MergeData(ref appearance, ref requestedProps); }
		[DefaultValue(UIElementBorderStyle.Default)]
		public UIElementBorderStyle BorderStyle { get; set; }
		internal UIElementBorderStyle BorderStyleResolved { get { return BorderStyle == UIElementBorderStyle.Default ? UIElementBorderStyle.None : BorderStyle; } }
		public Color BackColorInternal { get { return this.BackColor; } set { this.BackColor = value; } }
		internal void OnEditorAccessibleEventOccurred(AccessibleEvents eventId) { this.AccessibilityNotifyClients(eventId, -1); }
		internal bool IsDesignMode { get { return this.DesignMode; } }
		internal GlyphInfoBase GlyphInfoResolved { get { return null; } }
		internal Color ImageTransparentColorResolved { get { return Color.Empty; } }
		internal bool ShouldShowKeyboardCues { get { return this.ShowKeyboardCues; } }
		[DefaultValue(true)]
		public bool UseMnemonics { get; set; } = true;
		/// <summary>
		/// As on the combo editor, these binding properties are only stored in this stub and never
		/// fill Items, unlike the library control, which can build its option items from a bound
		/// data source.
		/// </summary>
		public object DataSource { get; set; }
		public string ValueMember { get; set; }
		public string DisplayMember { get; set; }

		protected override void OnKeyDown(KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Down && this.CheckedIndex < this.Items.Count - 1) { this.CheckedIndex++; e.Handled = true; }
			else if (e.KeyCode == Keys.Up && this.CheckedIndex > 0) { this.CheckedIndex--; e.Handled = true; }
			base.OnKeyDown(e);
		}
	}


	/// <summary>A check box.</summary>
	[ToolboxItem(true)]
	[Designer(typeof(UltraCheckEditorDesigner))]
	public class UltraCheckEditor : UltraControlBase
	{
		private CheckState checkState;
		private CheckEditor editor;
		private CheckControlOwnerInfo ownerInfo;
		private Infragistics.Win.Appearance checkedAppearance, hotTrackingAppearance;
		private CheckEditorControlUIElement element;

		protected override ControlUIElementBase ControlUIElement { get { if (element == null || element.Disposed) element = new CheckEditorControlUIElement(this); return element; } }
		internal CheckControlOwnerInfo OwnerInfo { get { if (ownerInfo == null) ownerInfo = new CheckControlOwnerInfo(this); return ownerInfo; } }
		internal CheckEditor CheckEditor { get { if (editor == null) editor = new CheckEditor(this.OwnerInfo); return editor; } }
		public EmbeddableEditorBase Editor { get { return this.CheckEditor; } }
		public event EventHandler CheckedChanged;
		public CheckState CheckState { get { return checkState; } set { if (checkState == value) return; checkState = value; this.Invalidate(); EventHandler h = CheckedChanged; if (h != null) h(this, EventArgs.Empty); } }
		public bool Checked { get { return checkState == CheckState.Checked; } set { this.CheckState = value ? CheckState.Checked : CheckState.Unchecked; } }
		public Infragistics.Win.Appearance CheckedAppearance { get { if (checkedAppearance == null) checkedAppearance = new Infragistics.Win.Appearance(); return checkedAppearance; } }
		public Infragistics.Win.Appearance HotTrackingAppearance { get { if (hotTrackingAppearance == null) hotTrackingAppearance = new Infragistics.Win.Appearance(); return hotTrackingAppearance; } }
		public bool HasHotTrackingAppearance { get { return hotTrackingAppearance != null; } }
		/// <summary>
		/// Only CheckedAppearance is merged here, and only for the Checked state.
		/// HotTrackingAppearance is created on demand but never applied in this stub, unlike the
		/// library control, which uses it while the mouse is over the check box.
		/// </summary>
		public void ResolveAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps, CheckState state)
		{
			if (state == CheckState.Checked && checkedAppearance != null) checkedAppearance.MergeData(ref appearance, ref requestedProps);
			this.ResolveAppearance(ref appearance, ref requestedProps);
		}
		internal bool IsDesignMode { get { return this.DesignMode; } }
		internal bool IsEnteringEditMode { get { return false; } }
		internal GlyphInfoBase GlyphInfoResolved { get { return null; } }
		internal Color ImageTransparentColorResolved { get { return Color.Empty; } }
		internal bool ShouldShowKeyboardCues { get { return this.ShowKeyboardCues; } }
		internal UIElementButtonStyle ButtonStyleResolved { get { return UIElementButtonStyle.Button3D; } }
		internal void OnEditorAccessibleEventOccurred(AccessibleEvents eventId) { this.AccessibilityNotifyClients(eventId, -1); }
		public bool UseMnemonics { get; set; } = true;
		public bool AutoSize { get; set; }

		private class CheckEditorControlUIElement : ControlUIElementBase
		{
			public CheckEditorControlUIElement(UltraCheckEditor c) : base(c, c) { }
			private UltraCheckEditor Check { get { return (UltraCheckEditor)this.Control; } }
			protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps) { this.Check.ResolveAppearance(ref appearance, ref requestedProps, this.Check.CheckState); }
			protected override void DrawForeground(ref UIElementDrawParams drawParams)
			{
				Rectangle r = this.Rect; int g = Math.Min(13, r.Height);
				ControlPaint.DrawCheckBox(drawParams.Graphics, new Rectangle(r.X + 1, r.Y + (r.Height - g) / 2, g, g), this.Check.Checked ? ButtonState.Checked : ButtonState.Normal);
				drawParams.AppearanceData.TextHAlign = HAlign.Left;
				drawParams.DrawString(new Rectangle(r.X + g + 5, r.Y, Math.Max(0, r.Width - g - 5), r.Height), this.Check.Text, false);
			}
			protected internal override void OnClick() { this.Check.Checked = !this.Check.Checked; }
		}
	}

	/// <summary>The editor of a track bar (no text box).</summary>
	public class TrackBarEditor : EmbeddableEditorBase
	{
		public TrackBarEditor(EmbeddableEditorOwnerBase owner) : base(owner) { }
		protected override bool UsesTextBox { get { return false; } }
	}

	/// <summary>A track bar holding an integer between MinValue and MaxValue.</summary>
	[ToolboxItem(true)]
	[Designer(typeof(UltraTrackBarDesigner))]
	public class UltraTrackBar : UltraControlBase
	{
		private int value, minValue, maxValue = 10;
		private TrackBarEditor editor;
		private UltraTrackBarOwnerInfo ownerInfo;
		private UltraTrackBarUIElement element;

		protected override ControlUIElementBase ControlUIElement { get { if (element == null || element.Disposed) element = new UltraTrackBarUIElement(this); return element; } }
		internal UltraTrackBarOwnerInfo OwnerInfo { get { if (ownerInfo == null) ownerInfo = new UltraTrackBarOwnerInfo(this); return ownerInfo; } }
		internal TrackBarEditor TrackBarEditor { get { if (editor == null) editor = new TrackBarEditor(this.OwnerInfo); return editor; } }
		public EmbeddableEditorBase Editor { get { return this.TrackBarEditor; } }
		public event EventHandler ValueChanged;
		public int Value { get { return value; } set { value = Math.Max(minValue, Math.Min(maxValue, value)); if (this.value == value) return; this.value = value; this.Invalidate(); EventHandler h = ValueChanged; if (h != null) h(this, EventArgs.Empty); } }
		internal object ValueObject { get { return value; } }
		public int MinValue { get { return minValue; } set { minValue = value; } }
		public int MaxValue { get { return maxValue; } set { maxValue = value; } }
		public Orientation Orientation { get; set; }
		public bool AutoSize { get; set; }
		public new Size Padding { get; set; }
		internal bool IsDesignMode { get { return this.DesignMode; } }
		internal UIElementButtonStyle ButtonStyleResolved { get { return UIElementButtonStyle.Button3D; } }
	}

	/// <summary>The editor of a date: text parsed as a DateTime.</summary>
	public class DateTimeEditor : EditorWithText
	{
		public DateTimeEditor(EmbeddableEditorOwnerBase owner) : base(owner) { }
		protected override Type ElementType { get { return typeof(DateTimeEditorUIElement); } }
		protected override EmbeddableUIElementBase CreateElement(UIElement parent, EmbeddableEditorOwnerBase owner, object ownerContext, bool includeEditElements, bool reserveSpaceForEditElements, bool drawOuterBorders)
		{ return new DateTimeEditorUIElement(parent, owner, this, ownerContext, includeEditElements, reserveSpaceForEditElements, drawOuterBorders, false); }
		protected override bool TryParse(string text, out object result)
		{
			DateTime d; bool ok = DateTime.TryParse(text, out d); result = ok ? (object)d : null; return ok || text.Length == 0;
		}
	}

	/// <summary>A date editor: the text is parsed as a date when the control is left.</summary>
	[ToolboxItem(true)]
	[Designer(typeof(UltraDateTimeEditorDesigner))]
	public class UltraDateTimeEditor : UltraWinEditorMaskedControlBase, IEditType
	{
		private object value = DateTime.Today;

		protected override ControlUIElementBase ControlUIElement { get { if (this.mainElement == null || this.mainElement.Disposed) this.mainElement = new UltraDateTimeEditorUIElement(this); return this.mainElement; } }
		public new UltraDateTimeEditorUIElement UIElement { get { return (UltraDateTimeEditorUIElement)this.ControlUIElement; } }
		// the date editor's owner reads the editor when it is made, so the editor is made first, without an owner
		protected override EmbeddableEditorBase CreateEditor() { return new DateTimeEditor(null); }
		protected override EmbeddableEditorOwnerBase CreateOwner() { return new DateTimeEditorOwner(this); }
		public DateTimeEditor DateTimeEditor { get { return (DateTimeEditor)this.ControlEditor; } }
		internal protected override object GetEditorValue() { return this.value; }
		Type IEditType.EditType { get { return typeof(DateTime); } }
		public override object Value { get { return value; } set { this.value = value; this.ControlUIElement.DirtyChildElements(true); this.FireValueChanged(EventArgs.Empty); } }
		public DateTime DateTime { get { return value is DateTime ? (DateTime)value : DateTime.MinValue; } set { this.Value = value; } }
		public DateTime MinDate { get; set; } = DateTime.MinValue;
		public DateTime MaxDate { get; set; } = DateTime.MaxValue;
		public string NullText { get; set; }
		public ButtonDisplayStyle DropDownButtonDisplayStyle { get; set; }
		internal UIElementButtonStyle ButtonStyleResolved { get { return UIElementButtonStyle.Button3D; } }
		internal bool InternalIsInputKey(Keys keyData) { return this.IsInputKey(keyData); }
		public void ResolveButtonAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps) { }
		public void ResolveDropDownAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps) { }
	}
}

namespace Infragistics.Win.UltraWinEditors.UltraWinCalc
{
	/// <summary>A calculator control (plain: its appearances only).</summary>
	[ToolboxItem(true)]
	[Designer(typeof(UltraCalculatorDesigner))]
	public class UltraCalculator : UltraControlBase
	{
		/// <summary>
		/// This stub keeps only the appearance and an element that draws no keypad, so it neither
		/// shows buttons nor calculates, unlike the library calculator control.
		/// </summary>
		private Infragistics.Win.Appearance editAppearance;
		private CalculatorUIElement element;
		protected override ControlUIElementBase ControlUIElement { get { if (element == null || element.Disposed) element = new CalculatorUIElement(this); return element; } }
		public Infragistics.Win.Appearance EditAppearance { get { if (editAppearance == null) editAppearance = new Infragistics.Win.Appearance(); return editAppearance; } }
		private class CalculatorUIElement : ControlUIElementBase { public CalculatorUIElement(UltraCalculator c) : base(c, c) { } }
	}
}
