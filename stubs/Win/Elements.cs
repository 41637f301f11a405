// Stand-ins for UI element classes of the absent control framework that the present files look up in an
// element tree (GetDescendant(typeof(X))) or derive from: text, image-and-text, masked-edit, date, track-bar,
// option-button and calculator elements, the group-box header, and the draw cache.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win
{
	/// <summary>Element that draws a text; TextArea is where the text goes.</summary>
	public class TextUIElementBase : UIElement
	{
		public TextUIElementBase(UIElement parent, string text) : base(parent) { Text = text; }
		public virtual string Text { get; set; }
		public Rectangle TextArea { get { return this.RectInsideBorders; } }
		public bool TrackCharactersRendered { get; set; }
		/// <summary>How many characters of the text fit the last time it was drawn (all of them here).</summary>
		public int CharactersRendered { get { return this.Text == null ? 0 : this.Text.Length; } }
		protected override void DrawForeground(ref UIElementDrawParams drawParams) { drawParams.DrawString(this.TextArea, this.Text, false); }
	}

	/// <summary>The element of a text editor.</summary>
	public class EditorWithTextUIElement : EmbeddableUIElementBase
	{
		public EditorWithTextUIElement(UIElement parent, EmbeddableEditorOwnerBase owner, EmbeddableEditorBase editor, object ownerContext) : base(parent, owner, editor, ownerContext) { }
	}

	public enum UIElementButtonType { PushButton = 0, CheckBox, OptionButton, DropDown }

	/// <summary>Drawing state handed to elements: the graphics and the element being drawn.</summary>
	public class DrawCache : IDisposable
	{
		public DrawCache(Graphics graphics, UIElement element, AlphaBlendMode alphaBlendMode, bool b) { Graphics = graphics; Element = element; AlphaBlendMode = alphaBlendMode; }
		public Graphics Graphics { get; private set; }
		public UIElement Element { get; private set; }
		public AlphaBlendMode AlphaBlendMode { get; private set; }
		/// <summary>How far a button's content moves in a state: one pixel right and down while pressed.</summary>
		public static Size GetButtonImageOffset(UIElementButtonState state, UIElementButtonStyle style, UIElementButtonType type, bool b)
		{
			return (state & (UIElementButtonState.MouseDown | UIElementButtonState.Pressed)) != 0 && (state & UIElementButtonState.MouseOver) != 0 ? new Size(1, 1) : Size.Empty;
		}
		public void Dispose() { }
	}

	/// <summary>Helper that caches brushes and pens while drawing.</summary>
	public class TempDrawCache : IDisposable
	{
		public TempDrawCache(Graphics graphics, ColorRenderMode colorRenderMode) { Graphics = graphics; ColorRenderMode = colorRenderMode; }
		public Graphics Graphics { get; private set; }
		public ColorRenderMode ColorRenderMode { get; private set; }
		public void Dispose() { }
	}

	public partial class DrawUtility
	{
		public static Color Light(Color c) { return ControlPaint.Light(c); }
		public static Color LightLight(Color c) { return ControlPaint.LightLight(c); }
		public static Color Dark(Color c) { return ControlPaint.Dark(c); }
		public static Color DarkDark(Color c) { return ControlPaint.DarkDark(c); }

		public static Region CreateBorderRegion(Rectangle rect, UIElementBorderStyle style) { return CreateBorderRegion(rect, style, Infragistics.Shared.Corners.All); }
		/// <summary>The region of a rectangle with the rounded corners a rounded border style has.</summary>
		public static Region CreateBorderRegion(Rectangle rect, UIElementBorderStyle style, Infragistics.Shared.Corners corners)
		{
			int r = style == UIElementBorderStyle.Rounded4 || style == UIElementBorderStyle.Rounded4Thick ? 4 : style == UIElementBorderStyle.Rounded3 ? 3 : style == UIElementBorderStyle.Rounded1 || style == UIElementBorderStyle.Rounded1Etched ? 1 : 0;
			if (r == 0 || rect.Width < 2 * r || rect.Height < 2 * r) return new Region(rect);
			using (System.Drawing.Drawing2D.GraphicsPath p = new System.Drawing.Drawing2D.GraphicsPath())
			{
				int d = 2 * r;
				if ((corners & Infragistics.Shared.Corners.TopLeft) != 0) p.AddArc(rect.X, rect.Y, d, d, 180, 90); else p.AddLine(rect.X, rect.Y, rect.X, rect.Y);
				if ((corners & Infragistics.Shared.Corners.TopRight) != 0) p.AddArc(rect.Right - d, rect.Y, d, d, 270, 90); else p.AddLine(rect.Right, rect.Y, rect.Right, rect.Y);
				if ((corners & Infragistics.Shared.Corners.BottomRight) != 0) p.AddArc(rect.Right - d, rect.Bottom - d, d, d, 0, 90); else p.AddLine(rect.Right, rect.Bottom, rect.Right, rect.Bottom);
				if ((corners & Infragistics.Shared.Corners.BottomLeft) != 0) p.AddArc(rect.X, rect.Bottom - d, d, d, 90, 90); else p.AddLine(rect.X, rect.Bottom, rect.X, rect.Bottom);
				p.CloseFigure();
				return new Region(p);
			}
		}

		/// <summary>A copy of the part <paramref name="source"/> of the image scaled to <paramref name="size"/>.</summary>
		public static Image CreateScaledImage(Image image, Size size, Rectangle source)
		{
			if (image == null || size.Width <= 0 || size.Height <= 0) return null;
			Bitmap b = new Bitmap(size.Width, size.Height);
			using (Graphics g = Graphics.FromImage(b)) g.DrawImage(image, new Rectangle(Point.Empty, size), source, GraphicsUnit.Pixel);
			return b;
		}

		/// <summary>The text drawing to use for a control: GDI+ unless the control asks for GDI.</summary>
		public static GdiDrawStringFlags GetGdiDrawStringFlags(object control)
		{
			UltraControlBase c = control as UltraControlBase;
			return c != null && c.TextRenderingMode == TextRenderingMode.GDI ? GdiDrawStringFlags.None : GdiDrawStringFlags.GDIPlus;
		}

		/// <summary>Fills rect with the appearance's back colour or gradient.</summary>
		public static void DrawBackColor(Control control, Graphics graphics, ref AppearanceData appearanceData, Rectangle rect, Rectangle invalidRect, bool enabled, TempDrawCache drawCache, AlphaBlendMode alphaBlendMode, System.Drawing.Drawing2D.Blend blend)
		{
			DrawUtilityStandIn.FillBack(graphics, rect, ref appearanceData);
		}
	}
}

namespace Infragistics.Win.UltraWinMaskedEdit
{
	/// <summary>The element of a masked editor.</summary>
	public class MaskedEditUIElement : UIElement
	{
		public MaskedEditUIElement(UIElement parent) : base(parent) { }
	}
}

namespace Infragistics.Win.UltraWinEditors
{
	/// <summary>The element of a date editor.</summary>
	public class DateTimeEditorUIElement : EditorWithTextAndDropDownUIElementBase
	{
		public DateTimeEditorUIElement(UIElement parent, EmbeddableEditorOwnerBase owner, EmbeddableEditorBase editor, object ownerContext, bool includeEditElements, bool reserveSpaceForEditElements, bool drawOuterBorders, bool isToolTip)
			: base(parent, owner, editor, ownerContext, includeEditElements, reserveSpaceForEditElements, drawOuterBorders, isToolTip) { }
	}

	/// <summary>The element of a track bar editor: a track line and a thumb at the value's position.</summary>
	public class TrackBarEmbeddableUIElement : EmbeddableUIElementBase
	{
		public TrackBarEmbeddableUIElement(UIElement parent, EmbeddableEditorOwnerBase owner, EmbeddableEditorBase editor, object ownerContext) : base(parent, owner, editor, ownerContext) { }
		protected override void DrawForeground(ref UIElementDrawParams drawParams)
		{
			Rectangle r = this.Rect;
			object min = this.Owner == null ? null : this.Owner.GetMinValue(this.OwnerContext), max = this.Owner == null ? null : this.Owner.GetMaxValue(this.OwnerContext), v = this.Value;
			int lo = min is int ? (int)min : 0, hi = max is int ? (int)max : 10, val = v is int ? (int)v : lo;
			int y = r.Y + r.Height / 2;
			drawParams.Graphics.DrawLine(SystemPens.ControlDark, r.X + 4, y, r.Right - 5, y);
			int x = hi > lo ? r.X + 4 + (int)((long)(r.Width - 9) * (val - lo) / (hi - lo)) : r.X + 4;
			drawParams.Graphics.FillRectangle(SystemBrushes.ControlDarkDark, x - 3, y - 7, 7, 14);
		}
	}

	/// <summary>The radio button element of one option of an option set.</summary>
	public class OptionSetOptionButtonUIElement : UIElement
	{
		public OptionSetOptionButtonUIElement(UIElement parent, ValueListItem item) : base(parent, item) { }
		public ValueListItem Item { get { return this.PrimaryContext as ValueListItem; } }
	}
}

namespace Infragistics.Win.UltraWinEditors.UltraWinCalc
{
	/// <summary>The display element of a calculator.</summary>
	public class CalculatorTextUIElement : Infragistics.Win.TextUIElementBase
	{
		public CalculatorTextUIElement(UIElement parent, string text) : base(parent, text) { }
	}
}

namespace Infragistics.Win.Misc
{
	/// <summary>The header (caption) element of a group box.</summary>
	public class GroupBoxHeaderUIElement : UIElement
	{
		public GroupBoxHeaderUIElement(UIElement parent) : base(parent) { }
		public Rectangle TextRect { get { return this.RectInsideBorders; } }
		protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			UltraGroupBox box = this.Control as UltraGroupBox;
			if (box != null) box.ResolveHeaderAppearance(ref appearance, ref requestedProps); else base.InitAppearance(ref appearance, ref requestedProps);
		}
		protected override void DrawForeground(ref UIElementDrawParams drawParams)
		{
			Control c = this.Control;
			if (c == null) return;
			drawParams.AppearanceData.TextHAlign = HAlign.Left;
			drawParams.DrawString(this.Rect, c.Text, false);
		}
	}

	/// <summary>The list a designer drop-down shows; remembers whether an item was clicked.</summary>
	public class DropDownListBox : ListBox
	{
		public DropDownListBox(object[] items, object value, bool sorted)
		{
			this.BorderStyle = BorderStyle.None; this.IntegralHeight = false; this.Sorted = sorted;
			if (items != null) this.Items.AddRange(items);
			if (value != null) this.SelectedItem = value;
		}
		public bool WasItemClicked { get; private set; }
		protected override void OnClick(EventArgs e) { WasItemClicked = this.SelectedItem != null; base.OnClick(e); }
	}
}
