/*
 * A Windows Forms window in a custom-bordered style: it builds a FormStyle of skin images, button
 * images, margins and title colours, and on each resize clips the window to a shape with rounded
 * top corners. Both constructors route through CreateFormStyle. That method reads topAreaHeight
 * and clientBorderWidth, so those fields must hold their final values before it runs.
 */
using System;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.Drawing;
using System.Security.Permissions;

namespace NWApp
{
    public class LonghornForm: CustomBorderForm
    {
        /// <summary>
        /// Padding is a struct, so the values are copied when CreateFormStyle runs; setting this
        /// afterwards does not change margins or padding already stored in FormStyle.
        /// </summary>
        public int TopAreaHeight { get { return topAreaHeight; } set { topAreaHeight = value; } }
        int topAreaHeight = 69;

        int clientBorderWidth = 1;
 
        public LonghornForm()
        {
            FormStyle = CreateFormStyle(false);
        }

        /// <summary>
        /// The fields are assigned before CreateFormStyle because it builds StretchMargins and
        /// ClientAreaPadding from topAreaHeight. The caller's titleBarImage then replaces the
        /// default normal-state image.
        /// </summary>
        public LonghornForm(System.Drawing.Bitmap titleBarImage, bool showHelpButton, int toolBarHeight, string titleStr, int titleOffset)
        {
            this.titleOffset = titleOffset;
            topAreaHeight = toolBarHeight;
            windowTitle = titleStr;
            FormStyle = CreateFormStyle(!showHelpButton);
            FormStyle.NormalState.Image = titleBarImage;
            HideHelpButton = !showHelpButton;
        }

        /// <summary>
        /// The window region is rebuilt on every resize so that the clip shape tracks the new Width
        /// and Height.
        /// </summary>
        protected override void OnResize(EventArgs e)
        {
            Program.WR("LonghornForm:OnResize IN");
            base.OnResize(e);
            Program.WR("LonghornForm:OnResize OUT");
            int r = 11;
            GraphicsPath path = new GraphicsPath();

            // Arc in the 11x11 box at the origin, starting at its top point (-90°) and sweeping
            // 90° counterclockwise to its left point (0, 5.5). This rounds the top-left corner.
            path.AddArc(0, 0, r, r, -90, -90);

            // The lines run down the left edge, across the bottom and up the right edge to y = 11,
            // so the bottom corners stay square.
            path.AddLines(new Point[] { new Point(0, r),
                                        new Point(0, this.Height), 
                                        new Point(this.Width, this.Height),
                                        new Point(this.Width, r)});

            // Arc from the right point of the box at the top-right corner to its top point.
            // CloseFigure then joins that point to the start of the first arc, forming the top
            // edge.
            path.AddArc(this.Width - r, 0, r, r, 0, -90);
            path.CloseFigure();
            this.Region = new Region(path);
        }

        /// <summary>
        /// Also turns on non-client double buffering for the form as a side effect. With
        /// hideHelpBtn true, the help button's sizes and images are never set.
        /// </summary>
        private FormStyle CreateFormStyle(bool hideHelpBtn)
        {
            FormStyle formStyle = new FormStyle();

           int topOffsetButtons = 9;
           
            // Normal State
            formStyle.NormalState.Image = Properties.Resources.Title3_69;
            // The tiled title image keeps a fixed band of topAreaHeight at the top and 1 pixel on
            // the other sides. With the default of 69, that band is 69 pixels.
            formStyle.NormalState.SizeMode = ImageSizeMode.Tiled;
            formStyle.NormalState.StretchMargins = new Padding(clientBorderWidth, topAreaHeight, clientBorderWidth, clientBorderWidth);

            // Display State
            
            try
            {
                // Any exception from these assignments is caught, so the rest of the style is
                // still built even without this state's image.
                formStyle.DisplayState.Image = Properties.Resources.DisplayB_39;
                formStyle.DisplayState.SizeMode = ImageSizeMode.Stretched;
                formStyle.DisplayState.StretchMargins = new Padding(clientBorderWidth, topAreaHeight, clientBorderWidth, clientBorderWidth);
            }
            catch 
            {
                
            }

            // Setting Button
            formStyle.SettingsButton.Size = NWApp.Properties.Resources.Settings.Size;
            // Every button shares a top margin of 9. Only the right margins differ (5, 20, 9, 1),
            // and these set the gaps between the buttons.
            formStyle.SettingsButton.Margin = new Padding(1, topOffsetButtons, 5, 0);
            formStyle.SettingsButton.NormalState.Image = NWApp.Properties.Resources.Settings;
            formStyle.SettingsButton.DisabledState.Image = NWApp.Properties.Resources.Settings;
            formStyle.SettingsButton.ActiveState.Image = NWApp.Properties.Resources.SettingsP;
            formStyle.SettingsButton.HoverState.Image = NWApp.Properties.Resources.SettingsH;

            // Help Button
            if (!hideHelpBtn)
            {
                // The help button is sized from the Maximize image, not from the Help image.
                formStyle.HelpButton.Size = NWApp.Properties.Resources.Maximize.Size;
                formStyle.HelpButton.Margin = new Padding(1, topOffsetButtons, 20, 0);
                formStyle.HelpButton.NormalState.Image = NWApp.Properties.Resources.Help;
                formStyle.HelpButton.DisabledState.Image = NWApp.Properties.Resources.Help;
                formStyle.HelpButton.ActiveState.Image = NWApp.Properties.Resources.HelpPress;
                formStyle.HelpButton.HoverState.Image = NWApp.Properties.Resources.HelpHot;
            }

            // Close Button
            formStyle.CloseButton.Size = NWApp.Properties.Resources.Close.Size;
            formStyle.CloseButton.Margin = new Padding(1, topOffsetButtons, 9, 0);
            formStyle.CloseButton.NormalState.Image = NWApp.Properties.Resources.Close;
            formStyle.CloseButton.DisabledState.Image = NWApp.Properties.Resources.CloseDisabled;
            formStyle.CloseButton.ActiveState.Image = NWApp.Properties.Resources.ClosePressed;
            formStyle.CloseButton.HoverState.Image = NWApp.Properties.Resources.CloseHot;

            // Maximize Button
            formStyle.MaximizeButton.Size = NWApp.Properties.Resources.Maximize.Size;
            formStyle.MaximizeButton.Margin = new Padding(1, topOffsetButtons, 1, 0);
            formStyle.MaximizeButton.NormalState.Image = NWApp.Properties.Resources.Maximize;
            formStyle.MaximizeButton.DisabledState.Image = NWApp.Properties.Resources.MaximizeDisabled;
            formStyle.MaximizeButton.ActiveState.Image = NWApp.Properties.Resources.MaximizePressed;
            formStyle.MaximizeButton.HoverState.Image = NWApp.Properties.Resources.MaximizeHot;

            // Minimize Button
            formStyle.MinimizeButton.Size = NWApp.Properties.Resources.Minimize.Size;
            formStyle.MinimizeButton.Margin = new Padding(1, topOffsetButtons, 1, 0);
            formStyle.MinimizeButton.NormalState.Image = NWApp.Properties.Resources.Minimize;
            formStyle.MinimizeButton.DisabledState.Image = NWApp.Properties.Resources.MinimizeDisabled;
            formStyle.MinimizeButton.ActiveState.Image = NWApp.Properties.Resources.MinimizePressed;
            formStyle.MinimizeButton.HoverState.Image = NWApp.Properties.Resources.MinimizeHot;

            // Restore Button
            formStyle.RestoreButton.Size = NWApp.Properties.Resources.Restore.Size;
            formStyle.RestoreButton.Margin = new Padding(1, topOffsetButtons, 1, 0);
            formStyle.RestoreButton.NormalState.Image = NWApp.Properties.Resources.Restore;
            formStyle.RestoreButton.DisabledState.Image = NWApp.Properties.Resources.RestoreDisabled;
            formStyle.RestoreButton.ActiveState.Image = NWApp.Properties.Resources.RestorePressed;
            formStyle.RestoreButton.HoverState.Image = NWApp.Properties.Resources.RestoreHot;
            
            // Title and Box
            int titleColor = 192;
            // Opaque grey text (192,192,192) over an opaque black (0,0,0) shadow.
            formStyle.TitleColor = Color.FromArgb(255, titleColor, titleColor, titleColor);
            int titleShadowColor = 000;
            formStyle.TitleShadowColor = Color.FromArgb(255, titleShadowColor, titleShadowColor, titleShadowColor);
            formStyle.TitleFont = new Font("Arial", 12, FontStyle.Bold);
            // The client area starts below the topAreaHeight band and is inset 1 pixel on the
            // left, right and bottom, matching the stretch margins above.
            formStyle.ClientAreaPadding = new Padding(clientBorderWidth, topAreaHeight, clientBorderWidth, clientBorderWidth);
            formStyle.IconPadding = new Padding(3, 3, 0, 0);

            NonClientAreaDoubleBuffering = true;

            return formStyle;
        }

    }
}
