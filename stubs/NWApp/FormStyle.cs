// Stand-in for the FormStyle class of the skinned-window-frame library that MainForm's frame
// (LonghornForm) is built on; that library is not in the tree.
using System.Drawing;
using System.Windows.Forms;

namespace NWApp
{
    /// <summary>
    /// The look of a CustomBorderForm: frame images, caption buttons, title and paddings.
    /// </summary>
    public class FormStyle
    {
        /// <summary>
        /// A frame image and how it fills the frame.
        /// </summary>
        public class FrameState
        {
            public Image Image;
            public ImageSizeMode SizeMode = ImageSizeMode.Stretched;
            public Padding StretchMargins = Padding.Empty;
        }

        /// <summary>
        /// The image of one caption button state.
        /// </summary>
        public class ButtonState
        {
            public Image Image;
        }

        /// <summary>
        /// A caption button: its size, its margin (Top from the window top, Right to the next
        /// button or the window edge) and an image per state.
        /// </summary>
        public class CaptionButton
        {
            public Size Size = new Size(16, 16);
            public Padding Margin = Padding.Empty;
            public ButtonState NormalState = new ButtonState();
            public ButtonState DisabledState = new ButtonState();
            public ButtonState ActiveState = new ButtonState();
            public ButtonState HoverState = new ButtonState();
        }

        public FrameState NormalState = new FrameState();
        public FrameState DisplayState = new FrameState();

        public CaptionButton SettingsButton = new CaptionButton();
        public CaptionButton HelpButton = new CaptionButton();
        public CaptionButton CloseButton = new CaptionButton();
        public CaptionButton MaximizeButton = new CaptionButton();
        public CaptionButton MinimizeButton = new CaptionButton();
        public CaptionButton RestoreButton = new CaptionButton();

        public Color TitleColor = Color.White;
        public Color TitleShadowColor = Color.Black;
        public Font TitleFont = SystemFonts.CaptionFont;
        public Padding ClientAreaPadding = new Padding(1, 24, 1, 1);
        public Padding IconPadding = Padding.Empty;
    }
}
