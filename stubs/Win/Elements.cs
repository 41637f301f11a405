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
		protected override void DrawForeground(ref UIElementDrawParams drawParams) { drawParams.DrawString(this.TextArea, this.Text, false); }
	}

	/// <summary>The element of a text editor.</summary>
	public class EditorWithTextUIElement : EmbeddableUIElementBase
	{
		public EditorWithTextUIElement(UIElement parent, EmbeddableEditorOwnerBase owner, EmbeddableEditorBase editor, object ownerContext) : base(parent, owner, editor, ownerContext) { }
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
