/*
 * Paints a thumbnail of the navigator form's currently selected item, which is either a dockable
 * pane or a form. On every paint it captures the item into a new bitmap, scales it to fit the
 * panel, draws it right-aligned over a drop shadow and then disposes it. The panel subscribes to
 * the form's SelectedIndexChanged event in its constructor so that a change of selection forces a
 * repaint. It unsubscribes in Dispose. Transparency and double buffering are set up so the
 * thumbnail and shadow draw over the parent's background.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using Infragistics.Win.Layout;
using System.Drawing.Drawing2D;
using System.Security.Permissions;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinDock
{
    internal class NavigatorPreviewPanel : Control
    {
        private NavigatorForm navigatorForm;

        private const int ShadowDepth = 5;
        private const int PaddingBottom = 5;
        private const int PaddingRight = 7;
        /// <summary>
        /// The preview is stretched toward this height, but never past the height actually
        /// available.
        /// </summary>
        private const int MinPreviewHeight = 200;

        internal const int MinPanelHeight = 210;
        internal const int PanelWidth = 213;

        public NavigatorPreviewPanel( NavigatorForm navigatorForm )
        {
            this.navigatorForm = navigatorForm;
            // Unsubscribed in Dispose; a removal with a new delegate matches because delegate
            // equality compares target and method.
            this.navigatorForm.SelectedIndexChanged += new EventHandler( OnNavigatorFormSelectedIndexChanged );
            this.DoubleBuffered = true;
            this.SetStyle( ControlStyles.SupportsTransparentBackColor, true );
            this.BackColor = Color.Transparent;
        }

        protected override void Dispose( bool disposing )
        {
            if ( disposing && this.navigatorForm != null )
            {
                this.navigatorForm.SelectedIndexChanged -= new EventHandler( OnNavigatorFormSelectedIndexChanged );
                this.navigatorForm = null;
            }
            base.Dispose( disposing );
        }

        protected override void OnPaint( PaintEventArgs e )
        {
            base.OnPaint( e );
            this.PaintSelectedItemPreview( e );
        }

        /// <summary>
        /// Returns null when nothing can be captured. Otherwise the caller owns the returned
        /// bitmap. The whole window, including the non-client area, is drawn first, and then only
        /// the client part is copied out.
        /// </summary>
        private static Bitmap GetFormPreviewImage( Form form )
        {
            if ( ! form.IsHandleCreated )
                return null;

            // A zero dimension here would make the Bitmap constructor throw.
            if ( form.Width == 0 || form.Height == 0 || form.ClientSize.Width == 0 || form.ClientSize.Height == 0 )
                return null;

            using ( Bitmap imageIncludingNCArea = new Bitmap( form.Width, form.Height, System.Drawing.Imaging.PixelFormat.Format24bppRgb ) )
            {
                form.DrawToBitmap( imageIncludingNCArea, new Rectangle( Point.Empty, imageIncludingNCArea.Size ) );
                Bitmap bmpClientArea = new Bitmap( form.ClientSize.Width, form.ClientSize.Height, System.Drawing.Imaging.PixelFormat.Format24bppRgb );
                using ( Graphics g = Graphics.FromImage( bmpClientArea ) )
                {
                    // Where the client area starts inside the full window image.
                    Point imageOffset = Utilities.GetClientAreaOffset( form );
                    g.DrawImage( imageIncludingNCArea, new Rectangle( Point.Empty, form.ClientSize ), new Rectangle( imageOffset, form.ClientSize ), GraphicsUnit.Pixel );
                }

                return bmpClientArea;
            }
        }

        private static Bitmap GetPanePreviewImage( DockableControlPane pane )
        {
            if ( ! pane.IsInitialized )
                return null;

            PaneUIElement paneElem = pane.Element;
            if ( paneElem == null )
                return null;

            Control ctlParent = paneElem.Control;
            if ( ctlParent == null )
                return null;

            Control paneControl = pane.Control;
            if ( ! paneControl.IsHandleCreated )
                return null;

            if ( paneControl.Width == 0 || paneControl.Height == 0 )
                return null;

            Bitmap image;

            // When the pane element draws no caption of its own, the control alone is enough to
            // capture.
            if ( pane.ContainsFloatingDockAreaCaption || pane.SettingsResolved.ShowCaption == DefaultableBoolean.False )
            {
                image = new Bitmap( paneControl.Width, paneControl.Height, System.Drawing.Imaging.PixelFormat.Format24bppRgb );
                paneControl.DrawToBitmap( image, new Rectangle( Point.Empty, paneControl.Size ) );
            }
            else
            {
                // Otherwise the whole pane element, including its caption, is rendered first. The
                // translation moves the element's top-left corner to the bitmap origin.
                image = new Bitmap( paneElem.Rect.Width, paneElem.Rect.Height, System.Drawing.Imaging.PixelFormat.Format24bppRgb );

                using ( Graphics g = Graphics.FromImage( image ) )
                {
                    Point renderingOrigin = new Point( -paneElem.Rect.Location.X, -paneElem.Rect.Location.Y );
                    g.RenderingOrigin = renderingOrigin;
                    g.TranslateTransform( renderingOrigin.X, renderingOrigin.Y );
                    pane.Element.Draw( g, pane.Element.Rect, false, AlphaBlendMode.Disabled );
                }

                Point loc1 = ctlParent.PointToScreen( paneElem.Rect.Location );
                Point loc2 = paneControl.PointToScreen( Point.Empty );
                // The control's position relative to the element; for example, an element at
                // screen (100,50) and a control at (102,72) give an offset of (2,22), where the
                // control's pixels are laid over the rendered element.
                Point offset = new Point( loc2.X - loc1.X, loc2.Y - loc1.Y );

                paneControl.DrawToBitmap( image, new Rectangle( offset, paneControl.Size ) );
            }

            return image;
        }

        private void PaintSelectedItemPreview( PaintEventArgs e )
        {
            // get the image to be displayed
            if ( this.navigatorForm == null )
                return;

            ValueListItem selectedItem = this.navigatorForm.SelectedItem;
            if ( selectedItem == null )
                return;

            // Any other DataValue type leaves image null, so nothing is painted.
            DockableControlPane pane = selectedItem.DataValue as DockableControlPane;
            Form form = selectedItem.DataValue as Form;
        
            Bitmap image = null;

            if ( pane != null )
            {
                image = GetPanePreviewImage( pane );
            }
            else if ( form != null )
            {
                image = GetFormPreviewImage( form );
            }

            if ( image == null )
                return;

            try
            {
                // Calculate the maximum stretching we are allowed to do
                int availHeight = this.Height - ShadowDepth - PaddingBottom;
                int minPrefHeight = Math.Min( MinPreviewHeight, availHeight );
                int availWidth = this.Width - ShadowDepth - PaddingRight;
                // The factor is capped at 1, so an image is never enlarged to fit the width.
                // Example: a 213x300 panel gives availWidth 201, availHeight 290 and minPrefHeight
                // 200. An 800x400 image first gets 0.25125, but 400 * 0.25125 is below 200, so the
                // factor becomes 0.5.
                float maxStretchFactor = Math.Min( 1f, (float)availWidth / (float)image.Width );
                if ( ( (float)image.Height * maxStretchFactor ) < minPrefHeight )
                {
                    maxStretchFactor = Math.Min( 1f, (float)minPrefHeight / (float)image.Height );
                }

                // Continuing the example, destHeight is min(290, 200) = 200 and destWidth is
                // min(201, 400) = 201, so the width is cropped.
                int destHeight = Math.Min( availHeight, (int)Math.Round( ( (float)image.Height * maxStretchFactor ), MidpointRounding.AwayFromZero ) );
                int destWidth = Math.Min( availWidth, (int)Math.Round( ( (float)image.Width * maxStretchFactor ), MidpointRounding.AwayFromZero ) );
                // Right-aligned inside the available width, leaving the reserved shadow and
                // padding space to its right.
                Rectangle destRect = new Rectangle( availWidth - destWidth, 0, destWidth, destHeight );
                // Maps the destination back through the factor, so a cropped side shows the
                // image's left or top part at the same scale; in the example this is 402x400.
                Rectangle srcRect = new Rectangle( 0, 0, (int)Math.Round( (float)destWidth / maxStretchFactor, MidpointRounding.AwayFromZero ), (int)Math.Round( (float)destHeight / maxStretchFactor, MidpointRounding.AwayFromZero ) );

                // Drawn before the image, so the image covers it; its depth is why ShadowDepth is
                // taken off the available width and height.
                DrawUtility.DrawBorderShadow( e.Graphics, e.ClipRectangle,
                    destRect,
                    Color.Black,
                    70,
                    0, ShadowDepth );

                e.Graphics.DrawImage( image, destRect, srcRect, GraphicsUnit.Pixel );
            }
            finally
            {
                // Each paint creates a fresh capture, so it is always released here, even if
                // drawing throws.
                image.Dispose();
            }
        }           
        
        private void OnNavigatorFormSelectedIndexChanged( object sender, EventArgs e )
        {
            // The next paint recaptures the newly selected item.
            this.Invalidate();
        }
    }
}
