/*
 * Lays out the child elements of a navigator panel according to the panel's role. A header panel
 * gets an optional icon on its right edge, scaled to the panel's height, then a one-line header
 * text box as tall as the header font plus padding, then a wrapping body text box that fills the
 * remaining height. A footer panel gets a single non-wrapping box holding the second body text.
 * Both layouts rebuild the child list from scratch and leave it empty when the navigator form has
 * no selected item description. Appearance is resolved through the panel before the base class.
 */
using System.Drawing;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win.UltraWinDock
{
    internal class NavigatorPanelUIElement : ControlUIElementBase
    {
		/// <summary>
		/// Inset taken from every side of the area inside the borders before the text boxes are
		/// placed; for example a 200x100 inner area becomes 188x88.
		/// </summary>
		private const int OUTER_LABEL_PADDING = 6;
		/// <summary>
		/// Added both above and below the header font height to get the header box height.
		/// </summary>
		private const int INNER_HEADER_PADDING = 2;

		public NavigatorPanelUIElement( NavigatorPanel navPanel, IUltraControl ultraControl )
			: base( navPanel, ultraControl )
        {
        }
        
        protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
        {
            // The panel resolves its appearance before the base class does.
            this.NavigatorPanel.ResolveAppearance( ref appearance, ref requestedProps );
            base.InitAppearance( ref appearance, ref requestedProps );
        }
		protected override void PositionChildElements()
		{
            Infragistics.Win.UltraWinDock.StyleUtils.Role role = this.NavigatorPanel.Role;
            // Roles other than header and footer leave the child elements exactly as they were.
            switch ( role )
			{
				case StyleUtils.Role.NavigatorPanelHeader:
					this.PositionChildElementsHeader();
					break;
				case StyleUtils.Role.NavigatorPanelFooter:
					this.PositionChildElementsFooter();
					break;
			}
		}
        public override UIRole UIRole
        {
            get { return this.NavigatorPanel.UIRole; }
        }

        private void PositionChildElementsFooter()
        {
		    // Clearing first removes children from the previous layout, so a missing description
		    // leaves the footer empty rather than stale.
		    this.ChildElements.Clear();
            NavigatorItemDescriptionInfo descriptionInfo = this.NavigatorPanel.NavigatorForm.SelectedItemDescriptionInfo;
            if ( descriptionInfo == null )
				return;

			// The single footer box takes the whole padded area.
			Rectangle totalRect = Rectangle.Inflate( this.RectInsideBorders, -OUTER_LABEL_PADDING, -OUTER_LABEL_PADDING );

            NavigatorDescriptionBoxImageAndTextUIElement boxElement = new NavigatorDescriptionBoxImageAndTextUIElement( this, NavigatorDescriptionType.Body2, null, descriptionInfo.BodyText2 );
			boxElement.WrapText = false;
			boxElement.Rect = totalRect;
			this.ChildElements.Add( boxElement );
		}

		private void PositionChildElementsHeader()
        {
			this.ChildElements.Clear();
            NavigatorForm form = this.NavigatorPanel.NavigatorForm;
            NavigatorItemDescriptionInfo descriptionInfo = form.SelectedItemDescriptionInfo;
            if ( descriptionInfo == null )
                return;

			AppearanceData appData = new AppearanceData();
            // Only the image is requested here; the header text appearance is resolved separately
            // below.
            AppearancePropFlags requestedProps = AppearancePropFlags.Image;
            this.InitAppearance( ref appData, ref requestedProps );
            if ( appData.Image != null )
            {
                // The resolved image value is turned into an actual image with the help of the
                // dock manager's image list.
                Image icon = appData.GetImage( this.NavigatorPanel.NavigatorForm.DockManager.ImageList );
                if (icon != null)
                {
                    ImageUIElement iconElement = new ImageUIElement( this, icon );
                    iconElement.Scaled = true;

                    Rectangle origRect = this.Rect;
                    // The icon keeps its aspect ratio at the full panel height; for example a
                    // 32x32 icon in a 40-pixel-high panel gives a ratio of 1.25, so it fills the
                    // rightmost 40x40 pixels. This uses the outer rect, not the padded one.
                    float ratio = origRect.Height / (float)icon.Height;
                    Rectangle rectIcon = Rectangle.FromLTRB( origRect.Right -(int)(icon.Width * ratio), origRect.Top, origRect.Right, origRect.Bottom);
                    iconElement.Rect = rectIcon;
                    this.ChildElements.Add( iconElement );
                }
            }

            // The text boxes are placed independently of the icon, so they can extend under it.
            Rectangle totalRect = Rectangle.Inflate( this.RectInsideBorders, -OUTER_LABEL_PADDING, -OUTER_LABEL_PADDING );

            #region Header

			NavigatorDescriptionBoxImageAndTextUIElement headerElement = new NavigatorDescriptionBoxImageAndTextUIElement(this, NavigatorDescriptionType.Header, form.ImageForHeaderText, descriptionInfo.HeaderText);

			AppearanceData appearanceForHeader;
			appearanceForHeader = new AppearanceData();
			AppearancePropFlags appearanceFlags = AppearancePropFlags.FontData;
            form.ResolveItemDescriptionAppearance(ref appearanceForHeader, ref appearanceFlags, NavigatorDescriptionType.Header);
            // A null result means no font data was resolved; the control's own font is then used
            // and must not be disposed, since this code does not own it.
            Font headerFont = appearanceForHeader.CreateFont(this.Control.Font);
            bool isHeaderFontDisposable = true;
            if (headerFont == null)
            {
                isHeaderFontDisposable = false;
                headerFont = this.Control.Font;
            }

			// For example, a font height of 16 gives a header box 20 pixels high.
			int heightForHeader = INNER_HEADER_PADDING + headerFont.Height + INNER_HEADER_PADDING;

            if (isHeaderFontDisposable)
            {
                // Only the height is needed, so a font created here is released immediately.
                headerFont.Dispose();
            }
            
            headerElement.WrapText = false;
            headerElement.Rect = new Rectangle(totalRect.Location, new Size(totalRect.Width, heightForHeader));
			this.ChildElements.Add( headerElement );

			#endregion //Header

			#region Body

			NavigatorDescriptionBoxImageAndTextUIElement bodyElement = new NavigatorDescriptionBoxImageAndTextUIElement( this, NavigatorDescriptionType.Body, null, descriptionInfo.BodyText );
			// The body gets whatever height the header leaves; for example 88 - 20 = 68.
			int bodyHeight = totalRect.Height - heightForHeader;
			bodyElement.WrapText = true;
			// Starts right at the header's bottom edge, so the two boxes stack without a gap.
			bodyElement.Rect = new Rectangle( new Point(headerElement.Rect.Left, headerElement.Rect.Bottom), new Size(totalRect.Width, bodyHeight) );
			this.ChildElements.Add( bodyElement );

			#endregion //Body
        }

        /// <summary>
        /// Null when the hosting control is not a NavigatorPanel.
        /// </summary>
        private NavigatorPanel NavigatorPanel { get { return this.Control as NavigatorPanel; } }
    }
}
