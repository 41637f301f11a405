using Infragistics.Win;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace Infragistics.Win.Misc
{
    /// <summary>
    /// Represents a UltraPanelClientArea UIElement
    /// </summary>
    [ComVisible(true) ]
    public class UltraPanelClientAreaUIElement : Infragistics.Win.ControlUIElementBase
    {

        /// <summary>
        /// Kept so that appearance, drawing and role lookups can reach the owning panel through the
        /// client area.
        /// </summary>
        private UltraPanelClientArea clientArea;

	/// <summary>
	/// Initializes a new instance of the UltraPanelClientAreaUIElement
	/// </summary>
	/// <param name="clientArea"></param>
        public UltraPanelClientAreaUIElement(UltraPanelClientArea clientArea) 
            : base( clientArea, clientArea.OwnerPanel )
        {
            // The base constructor already reads clientArea.OwnerPanel, so the client area must be
            // attached to its panel before this element is built.
            this.clientArea = clientArea;
        }

        /// <summary>
        /// Method exposed so that the control can provide its own value for the requested properties
        /// </summary>
        /// <param name="appearance">Current appearance settings</param>
        /// <param name="requestedProps">Requested Appearances settings.</param>
        protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            // The panel's appearance is applied before the base defaults, so the panel's settings
            // take precedence for the client area.
            this.clientArea.OwnerPanel.ResolveAppearance( ref appearance, ref requestedProps );
            // The base call fills in whatever the panel left requested.
            base.InitAppearance (ref appearance, ref requestedProps);
        }

        /// <summary>
        /// Internal method called by the drawing code when drawing the background color of the element.
        /// This method is invoked when drawing the background of child elements.
        /// </summary>
        /// <param name="drawParams"></param>
        protected override void DrawBackColor(ref UIElementDrawParams drawParams)
        {
			// When the gradient is element aligned we need to
			// pass the display area of the client area as the
			// rectangle, so the gradient follows the scroll position
			//
			if (drawParams.AppearanceData.BackGradientAlignment == Infragistics.Win.GradientAlignment.Element)				
                drawParams.DrawBackColor(ref drawParams.AppearanceData, 
                                        this.clientArea.DisplayRectangle,
                                        drawParams.InvalidRect, this.Enabled );
			else
                base.DrawBackColor( ref drawParams );
        }

        /// <summary>
        /// Internal method called by the drawing code when drawing the image background of the element.
        /// This method is invoked when drawing the image background of child elements.
        /// </summary>
        /// <param name="drawParams"></param>
        protected override void DrawImageBackground(ref UIElementDrawParams drawParams)
        {
			// When the image background uses the default origin we need to
			// pass the display area of the client area as the
			// rectangle, so the image follows the scroll position
			//
			if (drawParams.AppearanceData.ImageBackgroundOrigin == default(ImageBackgroundOrigin))				
				drawParams.DrawImageBackground( ref drawParams.AppearanceData, 
                                                this.clientArea.DisplayRectangle,
                                                drawParams.InvalidRect  , this.Enabled );
			else
                base.DrawImageBackground( ref drawParams );
        }


        #region IThemableUIElement implementation
        /// <summary>
        /// Provides access to the <see cref="UIRole"/> associated with this element.
        /// </summary>
        /// <remarks>
        /// <p class="body">This property is use to provide the role of the ui element. When a role is specified the appearance for the role
        /// is resolved from the UIRoleResovler used by the AppStyling care of the associated control. There are 
        /// extension methods on the UIElement that allow for easier setting of the associated role.</p>
        /// <seealso cref="IThemableUIElement"/>
        /// <seealso cref="AppStyling.UIRole"/>
        /// <seealso cref="AppStyling.RoleResolverBase"/>
        /// </remarks>
        public override Infragistics.Win.AppStyling.UIRole UIRole
        {
            // Shares the panel's main role, so application styling resolves the client area with
            // the same role as the panel itself.
            get { return this.clientArea.OwnerPanel.MainRole; }
        }
        #endregion //IThemableUIElement implementation
    }

}
