// Stand-in for the CustomBorderForm class of the skinned-window-frame library that MainForm's
// frame (LonghornForm) is built on; that library is not in the tree. This plain version makes the
// window borderless, keeps the frame area free through Padding, and paints the frame images, the
// title and the caption buttons itself. The buttons raise settings, help (Form.HelpButtonClicked),
// minimise, maximise/restore and close; the title bar moves the window, its double-click and the
// maximise button toggle the maximised state, and the bottom-right corner resizes it.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace NWApp
{
    /// <summary>
    /// Paints the whole window in OnPaint: a gradient title band and solid side and bottom edges,
    /// an optional tiled or nine-slice frame image, the icon, a shadowed title, and then the
    /// caption buttons. The caption buttons are laid out right to left from the client width, using
    /// each style's size (at least 16 pixels square) and margins. The mouse handlers track which
    /// button is hovered or pressed and whether the window is being moved or resized. A button acts
    /// only if the mouse is released over the same button it was pressed on, and dragging or
    /// corner-resizing starts only while the window state is Normal.
    /// </summary>
    public class CustomBorderForm : Form
    {
        private enum CaptionButtonKind { None, Settings, Help, Minimize, Maximize, Close }

        private const int GripSize = 10;

        private FormStyle formStyle = new FormStyle();
        private bool hideHelpButton;
        private bool nonClientAreaDoubleBuffering;

        protected int titleOffset;
        protected string windowTitle;

        private CaptionButtonKind hoverButton = CaptionButtonKind.None;
        private CaptionButtonKind pressedButton = CaptionButtonKind.None;
        private bool moving;
        private bool resizing;
        private Point mouseDownScreen;
        private Rectangle boundsAtMouseDown;

        public event EventHandler SettingsButtonClicked;

        public CustomBorderForm()
        {
            FormBorderStyle = FormBorderStyle.None;
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint, true);
            Padding = formStyle.ClientAreaPadding;
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public FormStyle FormStyle
        {
            get { return formStyle; }
            set
            {
                formStyle = value ?? new FormStyle();
                Padding = formStyle.ClientAreaPadding;
                Invalidate();
            }
        }

        public bool HideHelpButton
        {
            get { return hideHelpButton; }
            set { hideHelpButton = value; Invalidate(); }
        }

        public bool NonClientAreaDoubleBuffering
        {
            get { return nonClientAreaDoubleBuffering; }
            set { nonClientAreaDoubleBuffering = value; }
        }

        /// <summary>
        /// Shows the program's help; the frame's help button raises HelpButtonClicked, whose
        /// handlers call this.
        /// </summary>
        protected virtual void ShowHelp()
        {
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            Invalidate(new Rectangle(0, 0, Width, Math.Max(1, formStyle.ClientAreaPadding.Top)));
        }

        protected override void OnActivated(EventArgs e)
        {
            base.OnActivated(e);
            Invalidate();
        }

        protected override void OnDeactivate(EventArgs e)
        {
            base.OnDeactivate(e);
            Invalidate();
        }

        #region Layout of the caption buttons

        private FormStyle.CaptionButton StyleOf(CaptionButtonKind kind)
        {
            switch (kind)
            {
                case CaptionButtonKind.Settings: return formStyle.SettingsButton;
                case CaptionButtonKind.Help: return formStyle.HelpButton;
                case CaptionButtonKind.Minimize: return formStyle.MinimizeButton;
                case CaptionButtonKind.Maximize: return WindowState == FormWindowState.Maximized ? formStyle.RestoreButton : formStyle.MaximizeButton;
                case CaptionButtonKind.Close: return formStyle.CloseButton;
            }
            return null;
        }

        private CaptionButtonKind[] VisibleButtons()
        {
            // From the right edge leftwards.
            if (hideHelpButton)
                return new CaptionButtonKind[] { CaptionButtonKind.Close, CaptionButtonKind.Maximize, CaptionButtonKind.Minimize, CaptionButtonKind.Settings };
            return new CaptionButtonKind[] { CaptionButtonKind.Close, CaptionButtonKind.Maximize, CaptionButtonKind.Minimize, CaptionButtonKind.Help, CaptionButtonKind.Settings };
        }

        private Rectangle ButtonBounds(CaptionButtonKind kind)
        {
            int right = ClientSize.Width;
            foreach (CaptionButtonKind k in VisibleButtons())
            {
                FormStyle.CaptionButton style = StyleOf(k);
                Size size = new Size(Math.Max(style.Size.Width, 16), Math.Max(style.Size.Height, 16));
                right -= style.Margin.Right;
                Rectangle r = new Rectangle(right - size.Width, style.Margin.Top, size.Width, size.Height);
                if (k == kind)
                    return r;
                right = r.Left - style.Margin.Left;
            }
            return Rectangle.Empty;
        }

        private CaptionButtonKind ButtonAt(Point p)
        {
            foreach (CaptionButtonKind k in VisibleButtons())
            {
                if (ButtonBounds(k).Contains(p))
                    return k;
            }
            return CaptionButtonKind.None;
        }

        #endregion

        #region Painting

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            Padding frame = formStyle.ClientAreaPadding;
            Rectangle all = new Rectangle(0, 0, ClientSize.Width, ClientSize.Height);

            using (LinearGradientBrush b = new LinearGradientBrush(new Rectangle(0, 0, Math.Max(1, all.Width), Math.Max(1, frame.Top)),
                   Color.FromArgb(72, 72, 72), Color.FromArgb(24, 24, 24), LinearGradientMode.Vertical))
            {
                g.FillRectangle(b, 0, 0, all.Width, frame.Top);
            }
            using (SolidBrush b = new SolidBrush(Color.FromArgb(24, 24, 24)))
            {
                g.FillRectangle(b, 0, frame.Top, frame.Left, all.Height - frame.Top);
                g.FillRectangle(b, all.Width - frame.Right, frame.Top, frame.Right, all.Height - frame.Top);
                g.FillRectangle(b, 0, all.Height - frame.Bottom, all.Width, frame.Bottom);
            }

            FormStyle.FrameState state = (Form.ActiveForm != this && formStyle.DisplayState.Image != null) ? formStyle.DisplayState : formStyle.NormalState;
            if (state.Image != null)
                DrawFrameImage(g, state, all, frame);

            if (Icon != null && ShowIcon)
            {
                try
                {
                    g.DrawIcon(Icon, new Rectangle(formStyle.IconPadding.Left, formStyle.IconPadding.Top, 16, 16));
                }
                catch (Exception)
                {
                }
            }

            string title = windowTitle ?? Text;
            if (!String.IsNullOrEmpty(title))
            {
                Font font = formStyle.TitleFont ?? Font;
                int x = 24 + titleOffset;
                int y = Math.Max(0, (Math.Min(frame.Top, 40) - font.Height) / 2);
                using (SolidBrush shadow = new SolidBrush(formStyle.TitleShadowColor))
                using (SolidBrush fore = new SolidBrush(formStyle.TitleColor))
                {
                    g.DrawString(title, font, shadow, x + 1, y + 1);
                    g.DrawString(title, font, fore, x, y);
                }
            }

            foreach (CaptionButtonKind k in VisibleButtons())
                DrawCaptionButton(g, k);
        }

        private void DrawFrameImage(Graphics g, FormStyle.FrameState state, Rectangle all, Padding frame)
        {
            if (state.SizeMode == ImageSizeMode.Tiled)
            {
                // The top area carries the image; the client area below it is the form's own.
                using (TextureBrush brush = new TextureBrush(state.Image, WrapMode.Tile))
                {
                    g.FillRectangle(brush, 0, 0, all.Width, Math.Max(frame.Top, Math.Min(state.Image.Height, all.Height)));
                }
                return;
            }

            Padding m = state.StretchMargins;
            Image img = state.Image;
            int w = img.Width, h = img.Height;
            int l = Math.Min(m.Left, w), r = Math.Min(m.Right, w - l), t = Math.Min(m.Top, h), b = Math.Min(m.Bottom, h - t);
            Rectangle[] src = { new Rectangle(0, 0, l, t), new Rectangle(l, 0, w - l - r, t), new Rectangle(w - r, 0, r, t),
                                new Rectangle(0, t, l, h - t - b), new Rectangle(l, t, w - l - r, h - t - b), new Rectangle(w - r, t, r, h - t - b),
                                new Rectangle(0, h - b, l, b), new Rectangle(l, h - b, w - l - r, b), new Rectangle(w - r, h - b, r, b) };
            int W = all.Width, H = all.Height;
            Rectangle[] dst = { new Rectangle(0, 0, l, t), new Rectangle(l, 0, W - l - r, t), new Rectangle(W - r, 0, r, t),
                                new Rectangle(0, t, l, H - t - b), Rectangle.Empty, new Rectangle(W - r, t, r, H - t - b),
                                new Rectangle(0, H - b, l, b), new Rectangle(l, H - b, W - l - r, b), new Rectangle(W - r, H - b, r, b) };
            for (int i = 0; i < 9; i++)
            {
                if (dst[i].Width > 0 && dst[i].Height > 0 && src[i].Width > 0 && src[i].Height > 0)
                    g.DrawImage(img, dst[i], src[i], GraphicsUnit.Pixel);
            }
        }

        private void DrawCaptionButton(Graphics g, CaptionButtonKind kind)
        {
            FormStyle.CaptionButton style = StyleOf(kind);
            Rectangle r = ButtonBounds(kind);
            Image img = style.NormalState.Image;
            if (!Enabled && style.DisabledState.Image != null)
                img = style.DisabledState.Image;
            else if (pressedButton == kind && hoverButton == kind && style.ActiveState.Image != null)
                img = style.ActiveState.Image;
            else if (hoverButton == kind && style.HoverState.Image != null)
                img = style.HoverState.Image;
            if (img != null)
                g.DrawImage(img, r);

            // A plain glyph, so the button reads the same whatever its images hold.
            Color c = hoverButton == kind ? Color.White : Color.FromArgb(192, 192, 192);
            using (Pen pen = new Pen(c, 1.5f))
            {
                Rectangle i = Rectangle.Inflate(r, -4, -4);
                switch (kind)
                {
                    case CaptionButtonKind.Close:
                        g.DrawLine(pen, i.Left, i.Top, i.Right, i.Bottom);
                        g.DrawLine(pen, i.Left, i.Bottom, i.Right, i.Top);
                        break;
                    case CaptionButtonKind.Maximize:
                        g.DrawRectangle(pen, i);
                        if (WindowState == FormWindowState.Maximized)
                            g.DrawRectangle(pen, i.Left + 2, i.Top + 2, i.Width - 4, i.Height - 4);
                        break;
                    case CaptionButtonKind.Minimize:
                        g.DrawLine(pen, i.Left, i.Bottom, i.Right, i.Bottom);
                        break;
                    case CaptionButtonKind.Help:
                        using (Font f = new Font(FontFamily.GenericSansSerif, 8f, FontStyle.Bold))
                        using (SolidBrush br = new SolidBrush(c))
                            g.DrawString("?", f, br, r.Left + 3, r.Top + 1);
                        break;
                    case CaptionButtonKind.Settings:
                        g.DrawEllipse(pen, i);
                        break;
                }
            }
        }

        #endregion

        #region Mouse

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (moving)
            {
                Point p = Cursor.Position;
                Location = new Point(boundsAtMouseDown.X + p.X - mouseDownScreen.X, boundsAtMouseDown.Y + p.Y - mouseDownScreen.Y);
                return;
            }
            if (resizing)
            {
                Point p = Cursor.Position;
                Size = new Size(Math.Max(MinimumSize.Width, boundsAtMouseDown.Width + p.X - mouseDownScreen.X),
                                Math.Max(MinimumSize.Height, boundsAtMouseDown.Height + p.Y - mouseDownScreen.Y));
                return;
            }
            CaptionButtonKind over = ButtonAt(e.Location);
            if (over != hoverButton)
            {
                hoverButton = over;
                Invalidate(new Rectangle(0, 0, Width, Math.Max(1, formStyle.ClientAreaPadding.Top)));
            }
            Cursor = InGrip(e.Location) ? Cursors.SizeNWSE : Cursors.Default;
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            if (hoverButton != CaptionButtonKind.None)
            {
                hoverButton = CaptionButtonKind.None;
                Invalidate();
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (e.Button != MouseButtons.Left)
                return;
            pressedButton = ButtonAt(e.Location);
            if (pressedButton != CaptionButtonKind.None)
            {
                Invalidate();
                return;
            }
            mouseDownScreen = Cursor.Position;
            boundsAtMouseDown = Bounds;
            if (InGrip(e.Location) && WindowState == FormWindowState.Normal)
                resizing = true;
            else if (e.Y < formStyle.ClientAreaPadding.Top && WindowState == FormWindowState.Normal)
                moving = true;
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            moving = resizing = false;
            CaptionButtonKind pressed = pressedButton;
            pressedButton = CaptionButtonKind.None;
            if (pressed != CaptionButtonKind.None && pressed == ButtonAt(e.Location))
                OnCaptionButton(pressed);
            Invalidate();
        }

        protected override void OnMouseDoubleClick(MouseEventArgs e)
        {
            base.OnMouseDoubleClick(e);
            if (e.Y < formStyle.ClientAreaPadding.Top && ButtonAt(e.Location) == CaptionButtonKind.None)
                ToggleMaximized();
        }

        private bool InGrip(Point p)
        {
            return p.X >= ClientSize.Width - GripSize && p.Y >= ClientSize.Height - GripSize;
        }

        private void ToggleMaximized()
        {
            WindowState = WindowState == FormWindowState.Maximized ? FormWindowState.Normal : FormWindowState.Maximized;
            Invalidate();
        }

        private void OnCaptionButton(CaptionButtonKind kind)
        {
            switch (kind)
            {
                case CaptionButtonKind.Close:
                    Close();
                    break;
                case CaptionButtonKind.Maximize:
                    ToggleMaximized();
                    break;
                case CaptionButtonKind.Minimize:
                    WindowState = FormWindowState.Minimized;
                    break;
                case CaptionButtonKind.Help:
                    OnHelpButtonClicked(new CancelEventArgs());
                    break;
                case CaptionButtonKind.Settings:
                    if (SettingsButtonClicked != null)
                        SettingsButtonClicked(this, EventArgs.Empty);
                    break;
            }
        }

        #endregion
    }
}
