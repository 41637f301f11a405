// Stand-in for the shared enums of the absent Infragistics.Win control framework
// (DefaultableBoolean, alignment, gradient, border and button styles, ...): only the values callers name.
using System;

namespace Infragistics.Win
{
	public enum DefaultableBoolean { Default = 0, True = 1, False = 2 }

	public enum HAlign { Default = 0, Left = 1, Center = 2, Right = 3 }

	public enum VAlign { Default = 0, Top = 1, Middle = 2, Bottom = 3 }

	public enum Alpha { Default = 0, Opaque, Transparent, UseAlphaLevel }

	public enum GradientStyle
	{
		Default = 0, None, Vertical, Horizontal, BackwardDiagonal, ForwardDiagonal, Elliptical, Rectangular, Circular,
		VerticalBump, HorizontalBump, Raise,
		GlassTop20, GlassTop37, GlassTop50, GlassTop20Bright, GlassTop37Bright, GlassTop50Bright,
		GlassBottom20, GlassBottom37, GlassBottom50, GlassBottom20Bright, GlassBottom37Bright, GlassBottom50Bright,
		GlassLeft20, GlassLeft37, GlassLeft50, GlassLeft20Bright, GlassLeft37Bright, GlassLeft50Bright,
		GlassRight20, GlassRight37, GlassRight50, GlassRight20Bright, GlassRight37Bright, GlassRight50Bright,
		HorizontalWithGlassTop50, HorizontalWithGlassBottom50, VerticalWithGlassLeft50, VerticalWithGlassRight50,
	}

	public enum UIElementBorderStyle
	{
		Default = 0, None, Solid, Inset, Raised, InsetSoft, RaisedSoft, Dotted, Dashed, Etched, Rounded1, Rounded1Etched,
		Rounded3, Rounded4, Rounded4Thick, TwoColor, WindowsVista, Flat,
	}

	public enum UIElementButtonStyle
	{
		Default = 0, Button, Button3D, Button3DOldStyle, ButtonSoft, ButtonSoftExtended, Flat, FlatBorderless, Borderless,
		Popup, PopupBorderless, PopupSoft, PopupSoftBorderless, Office2003ToolbarButton, Office2007RibbonButton,
		Office2007ScrollbarButton, OfficeXPToolbarButton, VisualStudio2005Button, WindowsVistaButton, WindowsVistaToolbarButton,
		WindowsXPCommandButton, Office2003,
	}

	[Flags]
	public enum UIElementButtonState
	{
		Normal = 0, MouseOver = 1, MouseDown = 2, MouseDownAndOver = 3, Pressed = 4, HotTracked = 8, Selected = 16, Inactive = 32,
	}

	public enum ImageBackgroundStyle { Default = 0, Centered, Stretched, Tiled }

	public enum TextRenderingMode { Default = 0, GDI, GDIPlus }

	public enum TextTrimming { Default = 0, None, Character, Word, EllipsisCharacter, EllipsisWord, EllipsisPath }

	public enum ToolTipImage { Default = 0, None, Info, Warning, Error, Custom }

	public enum ToolTipDisplayStyle { Default = 0, Standard, BalloonTip, Office2007 }

	public enum ToolTipTextStyle { Default = 0, Raw, Formatted }

	public enum AutoCompleteMode { Default = 0, None, Append, Suggest, SuggestAppend }

	public enum AlphaBlendMode { Standard = 0, Optimized, Disabled }

	public enum ColorRenderMode { Default = 0, Standard, Monochrome, GrayScale }

	public enum ButtonAlignment { Left = 0, Right }

	public enum ButtonDisplayStyle { Always = 0, OnMouseEnter, OnMouseHover, OnFocus, OnMouseEnterOrFocus, Never }

	public enum DropDownListAlignment { Left = 0, Center, Right }

	public enum EmbeddableElementDisplayStyle { Default = 0, Standard, Office2003, Office2007, VisualStudio2005, WindowsVista }

	public enum GlyphType { Button = 0, CheckBoxUnchecked, CheckBoxChecked, CheckBoxIndeterminate, RadioButton, RadioButtonChecked }

	public enum EmbeddableEditorArea { Editor = 0, Text, Button, DropDown, Custom }

	public enum MsTheme { None = 0, Classic, Luna, Aero }

	public enum HeaderStyle { Default = 0, Standard, XPThemed, WindowsXPCommand, WindowsVista }

	public enum DropDownStyle { Default = 0, DropDown, DropDownList }

	public enum EditCheckStyle { Default = 0, Check, Custom }
}
