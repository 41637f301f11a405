// Stand-in for element base classes of the absent control framework that derived elements of the present
// files build on: buttons (pressed state and click), image-and-text elements, image elements, scroll buttons
// and splitters.
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace Infragistics.Win
{
	public enum ScaleImage { Never = 0, OnlyWhenNeeded, Always }

	/// <summary>Base of the button elements: the mouse presses it, and a release over it clicks it.</summary>
	public abstract class ButtonUIElementBase : UIElement
	{
		protected ButtonUIElementBase(UIElement parent) : base(parent) { }
		protected ButtonUIElementBase(UIElement parent, object context) : base(parent, context) { }

		public UIElementButtonState ButtonState { get; set; }
		public event UIElementEventHandler Click;
		protected internal virtual bool CanClickButton { get { return this.Enabled; } }
		protected bool leftButtonDown;
		public bool IsMouseDown { get { return leftButtonDown; } }
		public bool IsPressed { get { return leftButtonDown && (ButtonState & UIElementButtonState.MouseOver) != 0; } }
		public bool IsHotTracked { get { return (ButtonState & UIElementButtonState.MouseOver) != 0; } }
		public bool IsChecked { get; set; }
		public virtual UIElementButtonType ButtonType { get { return UIElementButtonType.PushButton; } }
		protected void ResetButtonState() { leftButtonDown = false; ButtonState = UIElementButtonState.Normal; this.Invalidate(); }
		protected Rectangle RectInsideButtonBorders { get { return Rectangle.Inflate(this.RectInsideBorders, -1, -1); } }
		protected virtual Color DefaultBackColor { get { return SystemColors.Control; } }

		/// <summary>Called when the button is clicked; true when the click was handled.</summary>
		protected virtual bool ButtonClick() { this.OnClick(); return true; }
		protected virtual void InitializeDefaultAppearance(ref AppearanceData appearanceData, ref AppearancePropFlags requestedProps)
		{
			if ((requestedProps & AppearancePropFlags.BackColor) != 0 && !appearanceData.HasPropertyBeenSet(AppearancePropFlags.BackColor)) { appearanceData.BackColor = this.DefaultBackColor; requestedProps &= ~AppearancePropFlags.BackColor; }
		}
		protected virtual void OnControlFocus(ref ControlUIElementBase controlElement) { }

		protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			base.InitAppearance(ref appearance, ref requestedProps);
			this.InitializeDefaultAppearance(ref appearance, ref requestedProps);
		}

		protected internal override void OnClick()
		{
			UIElementEventHandler h = Click; if (h != null) h(this, new UIElementEventArgs(this));
		}

		protected override bool OnMouseDown(MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement)
		{
			if (e.Button != MouseButtons.Left || !this.CanClickButton) return false;
			leftButtonDown = true;
			ButtonState |= UIElementButtonState.MouseDown; captureMouseForElement = this; this.Invalidate();
			return true;
		}

		protected override bool OnMouseUp(MouseEventArgs e)
		{
			bool wasDown = (ButtonState & UIElementButtonState.MouseDown) != 0;
			leftButtonDown = false;
			ButtonState &= ~UIElementButtonState.MouseDown; this.Invalidate();
			if (wasDown && this.Rect.Contains(e.Location)) this.ButtonClick();
			return wasDown;
		}

		protected internal override void OnMouseEnter() { ButtonState |= UIElementButtonState.MouseOver; this.Invalidate(); }
		protected internal override void OnMouseLeave() { ButtonState &= ~UIElementButtonState.MouseOver; this.Invalidate(); }
	}

	/// <summary>Element that draws an image next to a text, with the alignments and rotation it is given.</summary>
	public class ImageAndTextUIElement : UIElement
	{
		private ImageUIElement imageElement;
		private TextUIElementBase textElement;
		private string text;
		public ImageAndTextUIElement(UIElement parent) : base(parent) { }
		public string Text { get { return text; } set { text = value; if (textElement != null) textElement.Text = value; } }
		public virtual Image Image { get; set; }
		public ScaleImage ScaleImage { get; set; }
		public Size ScaledImageSize { get; set; }
		public Size ImagePadding { get; set; }
		public HAlign ImageHAlign { get; set; }
		public VAlign ImageVAlign { get; set; }
		public HAlign TextHAlign { get; set; }
		public VAlign TextVAlign { get; set; }
		public bool Vertical { get; set; }
		public bool RotateText { get; set; }
		public bool UseTextPlacement { get; set; }
		public bool TranslateAlignments { get; set; }
		public System.Drawing.Text.HotkeyPrefix HotkeyPrefix { get; set; }
		public bool WrapText { get; set; }
		public bool MultiLine { get; set; }
		public bool DrawsBackColor { get; set; }
		/// <summary>The element holding the image.</summary>
		public ImageUIElement ImageElement { get { if (imageElement == null) imageElement = new ImageUIElement(this, null); return imageElement; } }
		/// <summary>The element holding the text (made on first use; it follows Text).</summary>
		public TextUIElementBase TextElement { get { if (textElement == null) textElement = new TextUIElementBase(this, text); return textElement; } }

		/// <summary>Size an image is drawn at: scaled down to fit (or always scaled) to the given size, keeping its shape.</summary>
		public static Size CalculateImageSize(Image image, ScaleImage scaleImage, Size size, bool b)
		{
			if (image == null) return Size.Empty;
			Size s = image.Size;
			bool scale = scaleImage == ScaleImage.Always || (scaleImage == ScaleImage.OnlyWhenNeeded && (s.Width > size.Width || s.Height > size.Height));
			if (!scale || s.Width == 0 || s.Height == 0 || size.Width <= 0 || size.Height <= 0) return s;
			double f = Math.Min((double)size.Width / s.Width, (double)size.Height / s.Height);
			return new Size(Math.Max(1, (int)(s.Width * f)), Math.Max(1, (int)(s.Height * f)));
		}

		/// <summary>Size of the text in the appearance's font (turned for vertical text).</summary>
		public static Size CalculateTextSize(string text, System.Drawing.Text.HotkeyPrefix hotkeyPrefix, bool vertical, Control control, ref AppearanceData appearance)
		{
			if (string.IsNullOrEmpty(text)) return Size.Empty;
			Font baseFont = control == null ? Control.DefaultFont : control.Font;
			Font own = appearance.CreateFont(baseFont);
			try
			{
				Size s = TextRenderer.MeasureText(text, own ?? baseFont);
				return vertical ? new Size(s.Height, s.Width) : s;
			}
			finally { if (own != null) own.Dispose(); }
		}

		/// <summary>Size of an image and a text side by side (stacked for vertical), plus padding and border.</summary>
		public static Size CalculateImageAndTextSize(Size imageSize, Size textSize, Size imagePadding, Size textPadding, Size extra, bool vertical, UIElementBorderStyle borderStyle, Border3DSide sides, ContentAlignment imageAlignment)
		{
			int b = 2 * DrawUtilityStandIn.BorderWidth(borderStyle);
			Size s = vertical
				? new Size(Math.Max(imageSize.Width, textSize.Width), imageSize.Height + textSize.Height + (imageSize.IsEmpty || textSize.IsEmpty ? 0 : 3))
				: new Size(imageSize.Width + textSize.Width + (imageSize.IsEmpty || textSize.IsEmpty ? 0 : 3), Math.Max(imageSize.Height, textSize.Height));
			return new Size(s.Width + imagePadding.Width + textPadding.Width + extra.Width + b, s.Height + imagePadding.Height + textPadding.Height + extra.Height + b);
		}

		/// <summary>As CalculateImageAndTextSize, for a button (its border is two pixels a side).</summary>
		public static Size CalculateButtonImageAndTextSize(Size imageSize, Size textSize, Size imagePadding, Size textPadding, Size extra, bool vertical, UIElementButtonStyle buttonStyle, UIElementButtonType buttonType, Border3DSide sides, ContentAlignment imageAlignment)
		{
			return CalculateImageAndTextSize(imageSize, textSize, imagePadding, textPadding, extra, vertical, UIElementBorderStyle.Raised, sides, imageAlignment);
		}

		protected override void DrawBackColor(ref UIElementDrawParams drawParams) { if (this.DrawsBackColor) base.DrawBackColor(ref drawParams); }

		protected override void DrawForeground(ref UIElementDrawParams drawParams)
		{
			Rectangle r = this.RectInsideBorders;
			Image img = this.Image ?? drawParams.AppearanceData.GetImage(null);
			if (img != null)
			{
				Size s = this.ScaledImageSize.IsEmpty ? CalculateImageSize(img, this.ScaleImage, new Size(r.Height, r.Height), false) : this.ScaledImageSize;
				drawParams.Graphics.DrawImage(img, new Rectangle(r.X + 1, r.Y + (r.Height - s.Height) / 2, s.Width, s.Height));
				r.X += s.Width + 3; r.Width -= s.Width + 3;
			}
			if (this.TextHAlign != HAlign.Default) drawParams.AppearanceData.TextHAlign = this.TextHAlign;
			if (this.TextVAlign != VAlign.Default) drawParams.AppearanceData.TextVAlign = this.TextVAlign;
			drawParams.DrawString(r, this.Text, this.WrapText || this.MultiLine);
		}
	}

	/// <summary>Image-and-text element with its own text element.</summary>
	public class ImageAndTextUIElementEx : ImageAndTextUIElement
	{
		public ImageAndTextUIElementEx(UIElement parent) : base(parent) { }
	}

	/// <summary>A button that shows an image and a text through its image-and-text element.</summary>
	public class ImageAndTextButtonUIElement : ButtonUIElementBase
	{
		private ImageAndTextUIElementEx imageAndText;
		public ImageAndTextButtonUIElement(UIElement parent) : base(parent) { }
		public ImageAndTextUIElementEx ImageAndTextElement { get { if (imageAndText == null) imageAndText = new ImageAndTextUIElementEx(this); return imageAndText; } }
		public string Text { get { return this.ImageAndTextElement.Text; } set { this.ImageAndTextElement.Text = value; } }
		public virtual Image Image { get { return this.ImageAndTextElement.Image; } set { this.ImageAndTextElement.Image = value; } }
		public ScaleImage ScaleImage { get { return this.ImageAndTextElement.ScaleImage; } set { this.ImageAndTextElement.ScaleImage = value; } }
		public Size ScaledImageSize { get { return this.ImageAndTextElement.ScaledImageSize; } set { this.ImageAndTextElement.ScaledImageSize = value; } }
		public bool Vertical { get { return this.ImageAndTextElement.Vertical; } set { this.ImageAndTextElement.Vertical = value; } }
		public bool RotateText { get { return this.ImageAndTextElement.RotateText; } set { this.ImageAndTextElement.RotateText = value; } }
		public bool UseTextPlacement { get { return this.ImageAndTextElement.UseTextPlacement; } set { this.ImageAndTextElement.UseTextPlacement = value; } }
		protected override void PositionChildElements()
		{
			this.ChildElements.Clear();
			this.ImageAndTextElement.Rect = this.RectInsideBorders;
			this.ChildElements.Add(this.ImageAndTextElement);
		}
	}

	/// <summary>Image-and-text button with extended settings.</summary>
	public class ImageAndTextButtonExUIElement : ImageAndTextButtonUIElement
	{
		public ImageAndTextButtonExUIElement(UIElement parent) : base(parent) { }
	}

	/// <summary>Element that draws one image.</summary>
	public class ImageUIElementBase : UIElement
	{
		public ImageUIElementBase(UIElement parent) : base(parent) { }
		public virtual Image Image { get; set; }
		/// <summary>Whether the image is drawn scaled to the element.</summary>
		public bool Scaled { get; set; }
		/// <summary>Colours swapped while drawing.</summary>
		public ColorMap[] ColorMaps { get; set; }
		protected virtual bool CanRenderDisabled { get { return true; } }
		protected virtual void AdjustImageDisplayRect(ref Rectangle displayRect) { }
		protected internal virtual ImageAttributes GetImageAttributes(ref UIElementDrawParams drawParams) { return null; }
		protected override void DrawImage(ref UIElementDrawParams drawParams)
		{
			Image img = this.Image;
			if (img == null) return;
			Rectangle r = this.Scaled ? this.Rect : DrawUtilityStandIn.AlignImage(this.Rect, img.Size, HAlign.Center, VAlign.Middle);
			this.AdjustImageDisplayRect(ref r);
			ImageAttributes a = this.GetImageAttributes(ref drawParams);
			if (a == null && this.ColorMaps != null) { a = new ImageAttributes(); a.SetRemapTable(this.ColorMaps); }
			if (a == null) drawParams.Graphics.DrawImage(img, r);
			else drawParams.Graphics.DrawImage(img, r, 0, 0, img.Width, img.Height, GraphicsUnit.Pixel, a);
		}
	}

	/// <summary>A scroll arrow button.</summary>
	public class ScrollButtonUIElement : ButtonUIElementBase
	{
		public ScrollButtonUIElement(UIElement parent, ScrollButton scrollButton) : base(parent) { this.ScrollButton = scrollButton; }
		public ScrollButton ScrollButton { get; private set; }
		public ScrollButton ScrollButtonType { get { return this.ScrollButton; } }
		protected override void DrawForeground(ref UIElementDrawParams drawParams)
		{
			ControlPaint.DrawScrollButton(drawParams.Graphics, this.Rect, this.ScrollButton, (this.ButtonState & UIElementButtonState.MouseDown) != 0 ? System.Windows.Forms.ButtonState.Pushed : System.Windows.Forms.ButtonState.Normal);
		}
	}

	/// <summary>A splitter bar that can be dragged.</summary>
	public class SplitterUIElement : UIElement
	{
		public SplitterUIElement(UIElement parent, bool vertical) : base(parent) { this.Vertical = vertical; }
		public bool Vertical { get; private set; }
		public override bool Adjustable { get { return true; } }
		public override Cursor GetAdjustableCursor(Point point) { return this.Vertical ? Cursors.VSplit : Cursors.HSplit; }
		/// <summary>A vertical bar is dragged left and right.</summary>
		protected bool SupportsLeftRightAdjustments { get { return this.Vertical; } }
		/// <summary>Draws the drag feedback over a rectangle (client coordinates).</summary>
		protected virtual void InvertRect(Rectangle rect) { Control c = this.Control; if (c != null) ControlPaint.FillReversibleRectangle(c.RectangleToScreen(rect), Color.Black); }
		protected virtual void InvertLine(Rectangle rect) { this.InvertRect(rect); }
	}
}

namespace Infragistics.Win
{
	/// <summary>Chooses how items are selected (no strategy is used here).</summary>
	public abstract class SelectionStrategyBase { }

	/// <summary>An object whose settings can be saved and loaded as presets.</summary>
	public interface ISupportPresets { }

	/// <summary>Shows a control inside a cell.</summary>
	public class ControlContainerEditor : EmbeddableEditorBase
	{
		public Control RenderingControl { get; set; }
		protected override bool UsesTextBox { get { return false; } }
		/// <summary>A picture of the rendering control at the given size (null when there is none).</summary>
		public Image GetRendererImage(Size size, EmbeddableEditorOwnerBase owner, object ownerContext, object reserved)
		{
			Control c = this.RenderingControl;
			if (c == null || size.Width <= 0 || size.Height <= 0) return null;
			Bitmap b = new Bitmap(size.Width, size.Height);
			c.Size = size;
			c.DrawToBitmap(b, new Rectangle(Point.Empty, size));
			return b;
		}
	}

	/// <summary>Shows an image value.</summary>
	public class EmbeddableImageRenderer : EmbeddableEditorBase
	{
		public ScaleImage ScaleImage { get; set; }
		public bool MaintainAspectRatio { get; set; } = true;
		protected override bool UsesTextBox { get { return false; } }
		/// <summary>The value as an image: an Image, or the bytes of one.</summary>
		public Image GetImage(object value, EmbeddableEditorOwnerBase owner, object ownerContext, out System.IO.Stream stream, out bool isDefaultImage)
		{
			stream = null; isDefaultImage = false;
			if (value is Image) return (Image)value;
			byte[] bytes = value as byte[];
			if (bytes == null) return null;
			stream = new System.IO.MemoryStream(bytes);
			try { return Image.FromStream(stream); } catch (ArgumentException) { return null; }
		}
	}

	/// <summary>The editor of a check box (no text box); a value converts to a check state.</summary>
	public class CheckEditor : EmbeddableEditorBase
	{
		public CheckEditor() { }
		public CheckEditor(EmbeddableEditorOwnerBase owner) : base(owner) { }
		public ContentAlignment CheckAlign { get; set; } = ContentAlignment.MiddleCenter;
		protected override bool UsesTextBox { get { return false; } }
		public CheckState GetOwnerCheckState(object value, EmbeddableEditorOwnerBase owner, object ownerContext)
		{
			if (value is CheckState) return (CheckState)value;
			if (value is bool) return (bool)value ? CheckState.Checked : CheckState.Unchecked;
			if (value == null || value == DBNull.Value) return CheckState.Indeterminate;
			bool b; return bool.TryParse(value.ToString(), out b) && b ? CheckState.Checked : CheckState.Unchecked;
		}
	}
}
