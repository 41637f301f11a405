namespace Infragistics.Win.UltraWinDock
{
	using System.Drawing;
	using System.Runtime.InteropServices;
	using System.Windows.Forms;
	using System.Collections;

	using Infragistics.Win;
	using Infragistics.Shared;
	using Infragistics.Win.UltraWinTabs;


    /// <summary>
    /// The UIElement instance managed by the <see cref="UnpinnedTabArea"/>
	/// </summary>
    [ComVisible(true)]
	public class UnpinnedTabAreaUIElement : ControlUIElementBase
	{
		/// <summary>
		/// Initializes a new <see cref="UnpinnedTabAreaUIElement"/>
		/// </summary>
		/// <param name="control">The associated <see cref="UnpinnedTabArea"/></param>
		/// <param name="dockManager">The associated <see cref="UltraDockManager"/></param>
        public UnpinnedTabAreaUIElement(UnpinnedTabArea control, UltraDockManager dockManager) : base(control, dockManager)
        {
        }

		/// <summary>
		/// Returns the associated <see cref="UltraDockManager"/>
		/// </summary>
        public UltraDockManager Manager { get { return this.UltraControl as UltraDockManager; } }

		/// <summary>
		/// Returns the <see cref="BorderStyle"/> for this element
		/// </summary>
        public override UIElementBorderStyle BorderStyle
        {
            get
            {
                UltraDockManager manager = this.Manager;
                if (manager == null)
                    return UIElementBorderStyle.None;

                return manager.BorderStyleUnpinnedTabAreaResolved;
            }
        }

        /// <summary>
        /// retrieves the <see cref="UnpinnedTabArea"/> that this element is associated with.
        /// </summary>
		public UnpinnedTabArea TabArea { get { return (UnpinnedTabArea)this.Control; } }

        /// <summary>
        /// Returns the <see cref="Infragistics.Win.AppStyling.UIRole"/> for this element.
        /// </summary>
		public override Infragistics.Win.AppStyling.UIRole UIRole { get { return StyleUtils.GetRole(this.TabArea); } }

	
		/// <summary>
		/// Initializes the <see cref="UIElement.Appearance"/>
		/// </summary>
		/// <param name="appearance">The appearance to be modified</param>
		/// <param name="requestedProps">Passed in by reference and indicates the properties whose values are being requested of the appearance</param>
		protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			// first let the manager resolve to its global value
			UltraDockManager manager = this.Manager;
			if ( null != manager )
				manager.ResolveUnpinnedTabAreaAppearance(ref appearance, ref requestedProps, this.TabArea );


			//call the base
			base.InitAppearance(ref appearance, ref requestedProps);
		}

		/// <summary>
		/// Positions the child elements of this element.
		/// </summary>
		protected override void PositionChildElements()
		{
			// The old children are kept so existing group elements can be reused through
			// ExtractExistingElement instead of being recreated.
			UIElementsCollection oldChildElements = this.ChildElements;
			this.childElementsCollection = null;

            Rectangle rect = this.RectInsideBorders;

            // Right and bottom strips shift the groups by ExtraSpace so the gap UpdateSize
            // reserved lies on the side next to the content.
            if (this.TabArea.Dock == DockStyle.Right)
                rect.Offset(UnpinnedTabArea.ExtraSpace, 0);
            else if (this.TabArea.Dock == DockStyle.Bottom)
                rect.Offset(0, UnpinnedTabArea.ExtraSpace);


			bool areaIsVertical	   = this.TabArea.IsVertical;
			Rectangle managerRect = this.Manager.InnerUnpinnedTabAreaBounds;

            // Groups start where the manager's inner unpinned area starts, shifted along the
            // strip's axis and shortened by the same amount. Example: manager area Top 30 and
            // control Top 10 give offset (0, 20).
            Point offset;
            if ( areaIsVertical )
                offset = new Point( 0, 
									managerRect.Top - this.Control.Top );
            else
                offset = new Point(managerRect.Left - this.Control.Left, 
									0 );

			if ( offset.IsEmpty == false )
			{
				rect.Offset( offset );
                rect.Width -= offset.X;
                rect.Height -= offset.Y;
			}

			foreach ( UnpinnedTabManager info in (IEnumerable)this.TabArea.TabGroups )
			{
                // Groups that no longer fit are not drawn.
                if ( rect.Width <= 0 || rect.Height <= 0 )
                    break;

                UIElement groupElement = UIElement.ExtractExistingElement( oldChildElements, typeof( TabGroupUIElement ), true, info ) as UIElement;
				// A reused element is thrown away if it belongs to a different tab manager.
				if ( groupElement == null || 
					(groupElement is TabGroupUIElement && ((TabGroupUIElement)groupElement).TabManager != info) )
					groupElement = info.CreateTabAreaUIElement( this );

				Size size = info.GetRequiredSize();

                info.AvailableSize = size;

                groupElement.Rect = new Rectangle(rect.Location, size);

                this.ChildElements.Add(groupElement);

				// Each following group starts InterGroupSpace (11) pixels after the previous one
				// along the strip.
				if ( areaIsVertical ) 
				{
                    rect.Y += size.Height + UnpinnedTabArea.InterGroupSpace;
                    rect.Height -= (size.Height + UnpinnedTabArea.InterGroupSpace);
				}
				else
				{
                    rect.X += size.Width + UnpinnedTabArea.InterGroupSpace;
                    rect.Width -= (size.Width + UnpinnedTabArea.InterGroupSpace);
				}
			}
		}
	}
}
