// Stand-in for the editor control bases of the absent Infragistics.Win.UltraWinEditors library
// (EditorButtonControlBase, TextEditorControlBase, UltraWinEditorMaskedControlBase, UltraNumericEditorBase):
// a control that shows its value through an embeddable editor element and edits it in place.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win.AppStyling;
using Infragistics.Win.UltraWinMaskedEdit;

namespace Infragistics.Win
{
	public enum PropertyIds { SpinIncrement, Value, Text, Appearance, MaskInput, FormatProvider, ReadOnly }
}

namespace Infragistics.Win.UltraWinEditors
{
	public enum NumericType { Integer = 0, Double, Decimal }

	public enum PropertyID
	{
		ButtonStyle, DropDownButtonAlignment, DropDownButtonDisplayStyle, DropDownStyle, MaxValue, MinValue, NullText, Nullable,
		NumericType, ShowFontNamesInFont, ShowFontTypeIndicator, Value, Color, CheckedIndex, Items, Text,
	}

	public delegate void InitializeDataItemHandler(object sender, EventArgs e);

	/// <summary>Type converter for mask strings (plain string conversion).</summary>
	public class MaskTypeConverter : StringConverter { }

	/// <summary>Editor of mask strings in the property grid (plain text).</summary>
	public class MaskUITypeEditor : System.Drawing.Design.UITypeEditor { }

	/// <summary>Editor of format providers in the property grid (plain).</summary>
	public class FormatProviderEditor : System.Drawing.Design.UITypeEditor { }

	/// <summary>Type converter for format providers: a culture name converts to its CultureInfo.</summary>
	public class FormatProviderTypeConverter : TypeConverter
	{
		public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType) { return sourceType == typeof(string) || base.CanConvertFrom(context, sourceType); }
		public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
		{
			string s = value as string;
			return s != null ? (s.Length == 0 ? null : CultureInfo.GetCultureInfo(s)) : base.ConvertFrom(context, culture, value);
		}
	}

	/// <summary>Styling role of the editor controls.</summary>
	public class WinEditorsControlRole : UltraControlRole
	{
		internal WinEditorsControlRole(UltraControlBase control, StyleUtils.ComponentType componentType) : base(control, componentType.ToString()) { this.ComponentType = componentType; }
		internal StyleUtils.ComponentType ComponentType { get; private set; }
	}

	/// <summary>Role lookup of the editor controls; no style library is loaded, so no role is found.</summary>
	internal static class StyleUtils
	{
		internal enum ComponentType { UltraNumericEditor, UltraFontNameEditor, UltraTextEditor, UltraComboEditor, UltraColorPicker, UltraCheckEditor, UltraOptionSet, UltraTrackBar, UltraDateTimeEditor, UltraCurrencyEditor, UltraCalculator }
		internal enum Role { UltraNumericEditor, UltraOptionSet, UltraTrackBar, UltraDateTimeEditor, UltraTextEditor }
		internal static UIRole GetRole(ComponentRole componentRole, Role role) { return componentRole == null ? null : componentRole.GetRole(role.ToString()); }
		internal static UIRole GetRole(UIRole role, Role mainRole) { return role; }
		internal static Role GetMainRole(ComponentType type) { Role r; return Enum.TryParse(type.ToString(), out r) ? r : Role.UltraTextEditor; }
		internal static Role GetMainRole(UltraControlBase control) { WinEditorsControlRole r = control.ComponentRole as WinEditorsControlRole; return r == null ? Role.UltraTextEditor : GetMainRole(r.ComponentType); }
		internal static UIElementButtonStyle GetResolvedButtonStyle(UltraControlBase control, Role role, UIElementButtonStyle style, UIElementButtonStyle defaultStyle)
		{
			return style != UIElementButtonStyle.Default ? style : defaultStyle;
		}
	}


	/// <summary>
	/// Base of the editor controls: the control owns an embeddable editor and an owner that answers for it; its
	/// main element hosts the editor's element, and focusing the control enters edit mode.
	/// </summary>
	public abstract class EditorButtonControlBase : UltraControlBase
	{
		protected ControlUIElementBase mainElement;
		private EmbeddableEditorBase internalEditor;
		private EmbeddableEditorBase externalEditor;
		private EmbeddableEditorOwnerBase ownerInfo;
		private ImageList imageList;
		private bool alwaysInEditMode;
		protected bool bypassMouseHandlingValue;
		protected bool dontEnterEditModeOnFocus;

		protected EditorButtonControlBase()
		{
			this.SetStyle(ControlStyles.Selectable, true);
			// the main element exists from the start: property setters of the derived controls dirty it
			ControlUIElementBase main = this.ControlUIElement;
		}

		/// <summary>The owner that answers the editor's questions for this control.</summary>
		public class EditorButtonOwnerInfo : EmbeddableEditorOwnerBase
		{
			private readonly EditorButtonControlBase control;
			public EditorButtonOwnerInfo(EditorButtonControlBase control) { this.control = control; }
			protected EditorButtonControlBase Control { get { return control; } }
			public override object GetValue(object ownerContext) { return control.GetEditorValue(); }
			public override Control GetControl(object ownerContext) { return control; }
			public override ImageList GetImageList(object ownerContext) { return control.ImageList; }
			public override bool IsEnabled(object ownerContext) { return control.Enabled; }
			public override bool ResolveAppearance(object ownerContext, ref AppearanceData appearance, ref AppearancePropFlags requestedProps, EmbeddableEditorArea area, bool hotTracking, string customArea)
			{
				control.ResolveAppearance(ref appearance, ref requestedProps);
				return true;
			}
			public override bool GetBorderStyle(object ownerContext, out UIElementBorderStyle borderStyle) { borderStyle = control.BorderStyleResolved; return true; }
			public override bool DesignMode { get { return control.IsDesignMode; } }
		}

		/// <summary>The editor this control uses; created on first use.</summary>
		public EmbeddableEditorBase Editor { get { return this.ControlEditor; } }
		public EmbeddableEditorBase ControlEditor { get { if (internalEditor == null) internalEditor = this.CreateEditor(); return internalEditor; } }
		public EmbeddableEditorBase InternalEditor { get { return this.ControlEditor; } }
		public EmbeddableEditorBase ExternalEditor { get { return externalEditor; } }
		public EmbeddableEditorBase ProvidedEditor { get { if (externalEditor == null) { EmbeddableEditorBase c = this.ControlEditor; externalEditor = this.CreateEditor(); } return externalEditor; } }
		public bool HasInternalEditor { get { return internalEditor != null; } }
		public bool HasExternalEditor { get { return externalEditor != null; } }
		protected abstract EmbeddableEditorBase CreateEditor();
		protected virtual EmbeddableEditorOwnerBase CreateOwner() { return new EditorButtonOwnerInfo(this); }
		public EmbeddableEditorOwnerBase OwnerInfo { get { if (ownerInfo == null) ownerInfo = this.CreateOwner(); return ownerInfo; } }
		internal protected virtual object GetEditorValue() { return this.Text; }

		[DefaultValue(null)]
		public ImageList ImageList { get { return imageList; } set { imageList = value; this.Invalidate(); } }
		[DefaultValue(false)]
		public bool AlwaysInEditMode { get { return alwaysInEditMode; } set { alwaysInEditMode = value; } }
		[DefaultValue(false)]
		public bool ReadOnly { get; set; }
		[DefaultValue(UIElementBorderStyle.Default)]
		public UIElementBorderStyle BorderStyle { get; set; }
		internal UIElementBorderStyle BorderStyleResolved { get { return BorderStyle == UIElementBorderStyle.Default ? UIElementBorderStyle.Solid : BorderStyle; } }
		[DefaultValue(EmbeddableElementDisplayStyle.Default)]
		public EmbeddableElementDisplayStyle DisplayStyle { get; set; }
		internal EmbeddableElementDisplayStyle DisplayStyleResolved { get { return DisplayStyle == EmbeddableElementDisplayStyle.Default ? EmbeddableElementDisplayStyle.Standard : DisplayStyle; } }
		/// <summary>
		/// Always gives Color.Empty in this stub and ignores ImageTransparentColor. In
		/// Infragistics, the colour set in ImageTransparentColor is drawn as transparent in the
		/// control's images.
		/// </summary>
		internal Color ImageTransparentColorResolved { get { return Color.Empty; } }
		public Color ImageTransparentColor { get; set; }
		internal bool IsDesignMode { get { return this.DesignMode; } }
		[DefaultValue(false)]
		public bool AutoSize { get; set; }
		public bool Modified { get; set; }

		internal ControlUIElementBase GetControlUIElement() { return this.ControlUIElement; }

		protected void ResolveRemainingFontSettings(ref AppearanceData appearance, ref AppearancePropFlags requestedProps) { }

		protected internal void SubObjectPropChangeHandler(PropChangeInfo propChange) { this.OnSubObjectPropChanged(propChange); }

		protected override void OnEnter(EventArgs e)
		{
			base.OnEnter(e);
			if (dontEnterEditModeOnFocus) return;
			this.ControlUIElement.VerifyChildElements(true);
			EmbeddableUIElementBase el = this.ControlUIElement.GetDescendant(typeof(EmbeddableUIElementBase)) as EmbeddableUIElementBase;
			if (el != null && !this.Editor.IsInEditMode) { this.Editor.EnterEditMode(el); this.Editor.Focus(); }
		}

		protected override void OnLeave(EventArgs e)
		{
			if (this.Editor.IsInEditMode && !this.AlwaysInEditMode) this.Editor.ExitEditMode(true, true);
			this.ControlUIElement.DirtyChildElements(true);
			base.OnLeave(e);
		}

		protected virtual void OnEditorKeyDown(KeyEventArgs args) { }

		internal static bool IsOnUserControl(Control control)
		{
			for (Control c = control.Parent; c != null; c = c.Parent) if (c is UserControl) return true;
			return false;
		}

		protected void SetFocusToNextControl(bool forward)
		{
			Control parent = this.Parent;
			if (parent != null) parent.SelectNextControl(this, forward, true, true, true);
		}

		public event EventHandler ValueChanged;
		/// <summary>Called when the value changed; raises ValueChanged.</summary>
		protected virtual void OnValueChanged(EventArgs args) { this.FireValueChanged(args); }
		/// <summary>Raises ValueChanged.</summary>
		protected internal void FireValueChanged(EventArgs args) { EventHandler h = ValueChanged; if (h != null) h(this, args); }

		protected override void Dispose(bool disposing)
		{
			if (disposing) { if (internalEditor != null) internalEditor.Dispose(); if (externalEditor != null) externalEditor.Dispose(); }
			base.Dispose(disposing);
		}
	}

	/// <summary>Base of the text-based editor controls: the value is the text.</summary>
	public abstract class TextEditorControlBase : EditorButtonControlBase
	{
		protected string textValue = string.Empty;

		[DefaultValue(false)]
		public bool Nullable { get; set; }
		[DefaultValue(32767)]
		public int MaxLength { get; set; } = 32767;
		public object DataFilter { get; set; }
		public IFormatProvider FormatProvider { get; set; }
		public string FormatString { get; set; }

		protected override EmbeddableEditorBase CreateEditor() { return this.HasInternalEditor ? this.CreateEditorWithText() : this.CreateEditorWithText(this.OwnerInfo); }
		protected virtual EditorWithText CreateEditorWithText() { return new EditorWithText(this.OwnerInfo); }
		protected virtual EditorWithText CreateEditorWithText(EmbeddableEditorOwnerBase owner) { return new EditorWithText(owner); }
		internal protected override object GetEditorValue() { return this.Text; }

		public virtual object Value { get { return this.Text; } set { this.Text = value == null ? string.Empty : value.ToString(); } }

		protected bool InternalGetValue(out object value) { value = null; return false; }
		protected bool InternalSetValue(object value) { return false; }
		/// <summary>Sets the text without raising ValueChanged.</summary>
		protected void SetText(string text) { this.settingText = true; try { base.Text = text; } finally { this.settingText = false; } }
		private bool settingText;

		/// <summary>The text; setting a different text raises ValueChanged.</summary>
		public override string Text
		{
			get { return base.Text; }
			set { if (base.Text == (value ?? string.Empty)) return; this.SetText(value); this.OnValueChanged(EventArgs.Empty); }
		}
		public EmbeddableEditorOwnerBase Owner { get { return this.OwnerInfo; } }
		internal static Form GetParentForm(Control control) { return control == null ? null : control.FindForm(); }

		protected override void OnTextChanged(EventArgs e)
		{
			this.textValue = base.Text;
			if (this.Editor.IsInEditMode) this.Editor.TextBox.Text = base.Text;
			if (this.ControlUIElement != null) this.ControlUIElement.DirtyChildElements(true);
			base.OnTextChanged(e);
		}

		internal void CommitEditText()
		{
			if (this.Editor.IsInEditMode) this.Text = this.Editor.CurrentEditText;
		}

		protected override void OnLeave(EventArgs e)
		{
			CommitEditText();
			base.OnLeave(e);
		}
	}

	/// <summary>Main element of a text-based editor control: one editor element filling the control.</summary>
	public class TextEditorControlUIElement : ControlUIElementBase
	{
		public TextEditorControlUIElement(EditorButtonControlBase control) : base(control, control) { }

		private EditorButtonControlBase EditorControl { get { return (EditorButtonControlBase)this.Control; } }

		protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			this.EditorControl.ResolveAppearance(ref appearance, ref requestedProps);
			base.InitAppearance(ref appearance, ref requestedProps);
		}

		protected override void PositionChildElements()
		{
			UIElementsCollection old = this.childElementsCollection;
			this.childElementsCollection = null;
			EmbeddableUIElementBase previous = null;
			if (old != null) foreach (UIElement e in old) if (e is EmbeddableUIElementBase) previous = (EmbeddableUIElementBase)e;
			EmbeddableUIElementBase el = this.EditorControl.Editor.GetEmbeddableElement(this, this.EditorControl.OwnerInfo, this.EditorControl, true, true, true, previous);
			el.Rect = this.Rect;
			this.ChildElements.Add(el);
		}

		protected override bool OnPreMouseDown(ref MouseMessageInfo msgInfo)
		{
			if (!this.Control.Focused) this.Control.Focus();
			return false;
		}
	}

	/// <summary>Base of the masked editor controls.</summary>
	public abstract class UltraWinEditorMaskedControlBase : TextEditorControlBase
	{
		private string maskInput;

		[DefaultValue(null)]
		public virtual string MaskInput { get { return maskInput; } set { maskInput = value; if (this.EditorWithMask != null) this.EditorWithMask.InputMask = value; } }
		public void ResetMaskInput() { maskInput = null; }
		[DefaultValue(MaskMode.Raw)]
		public MaskMode MaskDisplayMode { get; set; }
		[DefaultValue(MaskMode.Raw)]
		public MaskMode MaskDataMode { get; set; }
		[DefaultValue(MaskMode.Raw)]
		public MaskMode MaskClipMode { get; set; }
		[DefaultValue('_')]
		public char PromptChar { get; set; } = '_';
		[DefaultValue(ButtonDisplayStyle.Never)]
		public ButtonDisplayStyle SpinButtonDisplayStyle { get; set; } = ButtonDisplayStyle.Never;
		public void ResetEditorSpinButtonDisplayStyle() { }
		public object SpinIncrement { get; set; }

		protected override EditorWithText CreateEditorWithText() { return new EditorWithMask(this.OwnerInfo); }
		protected override EditorWithText CreateEditorWithText(EmbeddableEditorOwnerBase owner) { return new EditorWithMask(owner); }
		public EditorWithMask EditorWithMask { get { return this.Editor as EditorWithMask; } }
		public EditorWithMask EditorCopy { get { return this.ProvidedEditor as EditorWithMask; } }
		public EditorWithMask GetEditor() { return this.ControlEditor as EditorWithMask; }
	}

	/// <summary>Owner of a numeric editor control.</summary>
	public class NumericEditorOwnerBase : EditorButtonControlBase.EditorButtonOwnerInfo
	{
		protected UltraNumericEditorBase control;
		public NumericEditorOwnerBase(UltraNumericEditorBase control) : base(control) { this.control = control; }
		public override object GetValue(object ownerContext) { return control.GetValue(); }
		/// <summary>
		/// Reports int for every NumericType in this stub. In Infragistics, NumericType Double or
		/// Decimal makes the editor's values double or decimal.
		/// </summary>
		public override Type GetDataType(object ownerContext) { return typeof(int); }
		public override bool IsNullable(object ownerContext) { return control.GetNullable(); }
		public override bool GetNullText(object ownerContext, out string nullText) { nullText = control.GetNullText(); return true; }
		public override object GetMinValue(object ownerContext) { return control.InternalMinValue; }
		public override object GetMaxValue(object ownerContext) { return control.InternalMaxValue; }
		public override void GetFormatInfo(object ownerContext, out string format, out IFormatProvider provider) { format = control.FormatString; provider = control.FormatProvider; }
	}

	/// <summary>
	/// Base of the numeric editor controls. Text typed in edit mode is committed when the control leaves edit
	/// mode: it is parsed with <see cref="ConvertStringToNumericValue"/> and taken as the value only when
	/// <see cref="IsValueWithinMinMaxRange"/> accepts it; otherwise the previous value stays.
	/// </summary>
	public abstract class UltraNumericEditorBase : UltraWinEditorMaskedControlBase
	{
		protected object editorValue;
		protected NumericEditorOwnerBase embeddableOwner;
		protected bool isProcessingEditorValueChanged;
		protected bool selectAllInGotFocus;
		protected bool isMinValueExplicitlySet;

		protected UltraNumericEditorBase()
		{
			this.CreateEmbeddableEditorOwner();
			this.Editor.AfterExitEditMode += this.OnEditorAfterExitEditMode;
			this.Editor.KeyDown += this.OnEditorEnterKeyDown;
		}

		protected override ControlUIElementBase ControlUIElement
		{
			get { if (this.mainElement == null || this.mainElement.Disposed) this.mainElement = new UltraNumericEditorUIElement(this); return this.mainElement; }
		}

		protected override EmbeddableEditorOwnerBase CreateOwner() { return this.Owner; }
		internal protected abstract bool ConvertStringToNumericValue(string stringVal, out object objectValue);
		internal protected abstract bool IsValueWithinMinMaxRange(object val);
		internal protected abstract void CreateEmbeddableEditorOwner();
		internal protected abstract NumericEditorOwnerBase Owner { get; }
		internal protected abstract object InternalValue { get; set; }
		internal protected abstract object InternalMinValue { get; }
		internal protected abstract object InternalMaxValue { get; }
		protected internal abstract bool GetNullable();
		protected internal abstract string GetNullText();
		protected internal abstract object GetValue();
		internal protected override object GetEditorValue() { return this.GetValue(); }

		/// <summary>Takes <paramref name="text"/> as the value when it parses and is in range; returns whether it was taken.</summary>
		public bool CommitText(string text)
		{
			object v;
			try
			{
				if (string.IsNullOrEmpty(text) && this.GetNullable()) v = null;
				else if (!this.ConvertStringToNumericValue(text, out v)) return false;
			}
			catch (FormatException) { return false; }
			catch (OverflowException) { return false; }
			if (!this.IsValueWithinMinMaxRange(v)) return false;
			this.isProcessingEditorValueChanged = true;
			try { this.InternalValue = v; }
			finally { this.isProcessingEditorValueChanged = false; }
			return true;
		}

		private string pendingText;
		private void OnEditorAfterExitEditMode(object sender, EventArgs e)
		{
			string text = pendingText; pendingText = null;
			if (text != null) this.CommitText(text);
			if (this.ControlUIElement != null) this.ControlUIElement.DirtyChildElements(true);
		}

		protected override void OnLeave(EventArgs e)
		{
			if (this.Editor.IsInEditMode) { pendingText = this.Editor.CurrentEditText; this.Editor.ExitEditMode(true, false); }
			this.ControlUIElement.DirtyChildElements(true);
			base.OnLeave(e);
		}

		// Enter is taken from the editor's KeyDown, raised before the edit box's own Enter handling (Mono hands the edit box's keys to no ProcessCmdKey of this control).
		private void OnEditorEnterKeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Enter && this.Editor.IsInEditMode)
			{
				pendingText = this.Editor.CurrentEditText;
				this.Editor.ExitEditMode(true, false);
				e.Handled = true;
			}
		}
	}

	/// <summary>A numeric editor for currency values.</summary>
	public class UltraCurrencyEditor : UltraNumericEditor
	{
	}
}

namespace Infragistics.Win
{
	/// <summary>Element that shows a masked editor's value.</summary>
	public class EditorWithMaskEmbeddableUIElement : EditorWithTextAndDropDownUIElementBase
	{
		public EditorWithMaskEmbeddableUIElement(UIElement parent, EmbeddableEditorOwnerBase owner, EmbeddableEditorBase editor, object ownerContext, bool includeEditElements, bool reserveSpaceForEditElements, bool drawOuterBorders)
			: base(parent, owner, editor, ownerContext, includeEditElements, reserveSpaceForEditElements, drawOuterBorders, false) { }
		protected override bool IncludeDropDownButton { get { return false; } }
		public bool IsHotTracking { get { return this.IsMouseOver; } }
	}

}

namespace Infragistics.Win.UltraWinEditors
{
	/// <summary>Owner of a drop-down editor control (answers for the control's value list and text).</summary>
	public class EditorWithTextDropDownControlOwnerBase : EditorButtonControlBase.EditorButtonOwnerInfo
	{
		public EditorWithTextDropDownControlOwnerBase(EditorWithTextDropDownControlBase control) : base(control) { }
		public override object GetValue(object ownerContext) { return ((EditorWithTextDropDownControlBase)this.Control).Text; }
	}

	/// <summary>Main element of a drop-down editor control: one editor element (text and drop-down button) filling the control.</summary>
	public class EditorWithTextDropDownControlUIElementBase : TextEditorControlUIElement
	{
		public EditorWithTextDropDownControlUIElementBase(EditorWithTextDropDownControlBase control) : base(control) { }
	}
}
