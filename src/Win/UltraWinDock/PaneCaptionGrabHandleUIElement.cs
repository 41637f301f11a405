namespace Infragistics.Win.UltraWinDock
{ 
	using System;
	using System.Drawing;
	using System.Windows.Forms;
	using System.Runtime.InteropServices;

    using Infragistics.Win;
	using Infragistics.Shared;
	using Infragistics.Win.AppStyling;

	/// <summary>
	/// Represents the PaneCaption GrabHandle portion of a layout.
	/// </summary>
	[ ComVisible(true) ]
	public class PaneCaptionGrabHandleUIElement : UIElement
	{	
		// The pre and post grab handle offsets are used to remove the extent
		// the grab handle with a blank area when finding the pane caption
		// text's bounding rect. This prevents the text from being given too
		// much space when it's not going to be able to use it. This is 
		// especially important when auto-sizeing a float pane's display size.
		internal const int PreGrabHandleOffset = 3;
		/// <summary>
		/// Together with the pre and post offsets this reserves 3 + 3 + 3 = 9 pixels of caption
		/// length for the grab handle.
		/// </summary>
		internal const int DefaultGrabHandleExtent = 3;
		internal const int PostGrabHandleOffset = 3;
		private DockablePaneBase pane;
		private bool isVertical;

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="parent">parent UIElement</param>
		/// <param name="pane">The 'owning' ExtendedDockablePane.</param>
		public PaneCaptionGrabHandleUIElement(UIElement parent, DockablePaneBase pane) : base(parent)
		{
			// Construction goes through Initialize so a null pane is rejected here too, and the
			// orientation is read once.
			this.Initialize(pane);
		}

		/// <summary>
		/// Initialization routine for the owning pane. This can
		/// be called again if for some reason we need to switch
		/// which pane this ui element is associated with.
		/// </summary>
		public void Initialize(DockablePaneBase pane)
		{
			if (pane == null)
				throw new ArgumentNullException();

			this.pane = pane;
			Location loc = pane.CaptionLocation;
			// Orientation is captured now; if the pane's CaptionLocation changes later, Initialize
			// must be called again or the role and the drawing stay on the old axis.
			this.isVertical = loc == Location.Left || loc == Location.Right;
		}

		/// <summary>
		/// The current cursor for this UIElement.
		/// </summary>
		public override Cursor Cursor 
		{ 
			get 
			{ 
				// Only an explicit False falls back to the base cursor; Default and True both show
				// the move cursor.
				if (pane.SettingsResolved.AllowDragging == DefaultableBoolean.False)
					return base.Cursor; 
				else
					return Cursors.SizeAll;
			}
		}

        /// <summary>
        /// Gets the UI Role used by the element, if any is available.
        /// </summary>        
        /// <remarks>
        /// <para class="note"><b>Note:</b> this can also
        /// be set by overridding the <see cref="UIElement.ResolveUIRole"/> method.</para>
        /// </remarks>
        /// <seealso cref="UIElement.ResolveUIRole"/>
        public override UIRole UIRole
        {
            get
            {
                return StyleUtils.GetRole(this.pane, 
                    this.isVertical ? StyleUtils.Role.CaptionGrabHandleVertical : StyleUtils.Role.CaptionGrabHandleHorizontal);
            }
        }
		/// <summary>
		/// Abstract implementation.
		/// Subclasses will implement this routine to provide UIElement look.
		/// Typically called by Draw() after the Background has been drawn.		
		/// </summary>
		protected override void DrawForeground( ref UIElementDrawParams drawParams )
		{
			// The pane null check guards a subclass path; any style other than NoGlyph draws the
			// square pattern.
			if ( this.pane != null && this.pane.SettingsResolved.GrabHandleStyle != CaptionGrabHandleStyle.NoGlyph )
				this.DrawGrabHandleStyleOffice2003( drawParams );
		}

		/// <summary>
		/// Abstract implementation.
		/// Subclasses will implement this routine to provide UIElement look.
		/// Generally called by a UIElement drawing routine before rendering itself.
		/// </summary>
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			if ( this.pane != null )
				this.pane.SettingsResolved.ResolveCaptionGrabHandleAppearance( ref appearance, ref requestedProps );            
		}

		/// <summary>
		/// Paints the pane caption's grab handle in Office2003 style (series of small
		/// squares).
		/// </summary>
		/// <param name="drawParams">Information about drawing</param>
		private void DrawGrabHandleStyleOffice2003( UIElementDrawParams drawParams )
		{
			Rectangle rectWork = this.RectInsideBorders;
			Brush darkSquare = Utilities.CreateSolidBrush( Office2003Colors.GrabHandleDarkSquare );
			Brush lightSquare = Brushes.White;
			// Left at zero, so the squares start at the inner border rather than after the
			// pre-grab-handle offset.
			int preGrabHandleOffset = 0;
			int x = rectWork.X, y = rectWork.Y;

			if (this.isVertical) 
			{
                // Change the location of squares to make them look more appealing.
                //
				y += preGrabHandleOffset;
				// A vertical caption runs the handle along the x axis, starting 4 pixels in.
				x += 4;

				// loop from between the grab handle's pre/post offset
				do
				{
					// The white square is drawn first, offset by one pixel, so the dark square
					// painted over it leaves a light edge on its right and bottom.
					drawParams.Graphics.FillRectangle( lightSquare, x + 1, y + 1, 2, 2 );
					drawParams.Graphics.FillRectangle( darkSquare,  x,     y,     2, 2 );
					// Squares repeat every 4 pixels. With Right at 30 and x starting at 4, squares
					// fall at 4, 8, ..., 24; 28 fails the test against 25.
					x += 4;
				} while ( x <= rectWork.Right - 5 );
			}
			else
			{
                // Change the location of squares to make them look more appealing.
                //
				x += preGrabHandleOffset;
				// A horizontal caption runs the handle down the y axis, again starting 4 pixels
				// in.
				y += 4;

				// loop from between the grab handle's pre/post offset
				do
				{
					// do-while always paints at least one square, even when the rect is shorter
					// than one step.
					drawParams.Graphics.FillRectangle( lightSquare, x + 1, y + 1, 2, 2 );
					drawParams.Graphics.FillRectangle( darkSquare,  x,     y,     2, 2 );
					y += 4;
				} while ( y <= rectWork.Bottom - 5 );
			}        

			// free appropriate resources
			darkSquare.Dispose();
		}
	}
}
