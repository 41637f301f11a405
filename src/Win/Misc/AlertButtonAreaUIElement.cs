namespace Infragistics.Win.Misc
{
	using System.Drawing;
	using System.Runtime.InteropServices;

    
    /// <summary>
    /// Represents an element in an <see cref="UltraDesktopAlert"/> that is used to
    /// display the buttons horizontally.
    /// </summary>
    [ComVisible(true)]
    public class AlertButtonAreaUIElement : DesktopAlertUIElementBase
	{
		#region Constructor

		/// <summary>
		/// Creates a new instance of the <see cref="AlertButtonAreaUIElement"/> class.
		/// </summary>
		/// <param name="parentElement">Reference to the parent element.</param>
		public AlertButtonAreaUIElement( UIElement parentElement ) : base( parentElement )
		{
        }

		#endregion // Constructor

        #region Base Class Overrides


        #region InitAppearance

        /// <summary>
        /// Called to resolve the appearance of the element
		/// </summary>
		/// <param name="appearance">Structure that is filled with the appearance of the element.</param>
		/// <param name="requestedProps">Identifies the properties that need to be resolved.</param>
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
		}

		#endregion // InitAppearance

		#region PositionChildElements

		/// <summary>
		/// Positions child order elements
		/// </summary>
		protected override void PositionChildElements()
		{
			// Without window info there are no metrics or visible buttons to lay out, so any
			// existing children are left as they were.
			UltraDesktopAlertWindowInfo windowInfo = this.WindowInfo;
			if ( windowInfo == null )
				return;

			UltraDesktopAlert alert = this.DesktopAlert;
			UIElementsCollection childElements = this.ChildElements;

			// Start with a clean slate.
			this.childElementsCollection = null;

			// Get a reference to the resolved metrics.
			UltraWinDesktopAlert.DesktopAlertMetricsBase metrics = windowInfo.Metrics;

			// Get a copy of our rectangle.
			Rectangle rect = this.RectInsideBorders;
			// elementRect starts at the top-left of the inner area and is moved right once per
			// button, while rect stays fixed as the right-hand limit.
			Rectangle elementRect = rect;

            // Position the elements horizontally.
            Size buttonSize = metrics.ButtonSize;
			int spacing = metrics.InterButtonSpacing;
			
			DesktopAlertButtonsCollectionBase buttons = windowInfo.VisibleAlertButtons;

			// An empty VisibleAlertButtons collection leaves the area with no children, because
			// the collection was already cleared above.
			for ( int i = 0; i < buttons.Count; i++ )
			{
				UltraDesktopAlertButton button = buttons[i];
				
				// Set the size of the rectangle for this element.
				elementRect.Size = buttonSize;

				// Reusing an element taken from the old children keeps its hot-tracked and pressed
				// state across layouts; only its button is swapped through Initialize.
				AlertButtonUIElement elem = UIElement.ExtractExistingElement( childElements, typeof( AlertButtonUIElement ), true ) as AlertButtonUIElement;

				if ( elem != null )
					elem.Initialize( button );
				else
					elem = new AlertButtonUIElement( this, button );


				elem.Rect = elementRect;
				
				// Buttons are added in collection order, so the first visible button ends up
				// leftmost.
				this.ChildElements.Add( elem );

				// Adjust the offset for the next button.
                elementRect.X += elementRect.Width + spacing;

				// Make sure we don't fall off the end.
				if ( elementRect.X + buttonSize.Width > rect.Right )
					return;
			}

			// For example, with a 100-wide area, 20-wide buttons and spacing 4, buttons sit at X
			// 0, 24, 48 and 72; the next X of 96 plus 20 passes 100, so layout stops after four
			// buttons.
			return;

		}

		#endregion // PositionChildElements

        #endregion // Base Class Overrides

	}
}
