namespace Infragistics.Win.UltraWinDock
{
	#region Using directives

	using Infragistics.Shared.Serialization;
	
	using Infragistics.Win;
	using Infragistics.Win.Design;
	using System.Drawing;
	#endregion Using directives

	#region PaneCellUIElement

	/// <summary>
	/// Represents the element that encompasses a Pane control.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(true)]
	public class PaneUIElement : UIElement
	{
		// SingleTab => Caption and then Child controls.
		// SlidingWindow => SlidingButton element and then Child controls (don't include caption).
		//
		private PaneSlidingGroupUIElement slidingGroupElement;
		/// <summary>
		/// Child elements are created lazily by the properties below and reused on every layout
		/// pass.
		/// </summary>
		private PaneCaptionUIElement captionElement;
		private PaneControlAreaUIElement controlAreaElement;
		private DockablePaneBase pane;


		#region Constructor

		/// <summary>
		/// Initializes a new instance of the <see cref="PaneUIElement"/> class.
		/// </summary>
		/// <param name="parent">Parent <see cref="UIElement"/> for this element.</param>
		public PaneUIElement(UIElement parent) : base(parent)
		{
		}
		#endregion //Constructor

		#region Public Properties

		#region Public Read/Only Properties

		#region SlidingGroupElement

		/// <summary>
		/// Returns a reference to the <see cref="PaneSlidingGroupUIElement"/>
		/// </summary>
		private PaneSlidingGroupUIElement SlidingGroupElement
		{
			get
			{
				if ( null == this.slidingGroupElement )
					this.slidingGroupElement = new PaneSlidingGroupUIElement( this );

				return this.slidingGroupElement;
			}
		}
		#endregion //SlidingGroupElement

		#region CaptionElement

		/// <summary>
		/// Returns a reference to the <see cref="PaneCaptionUIElement"/>
		/// </summary>
		private PaneCaptionUIElement CaptionElement
		{
			get
			{
				if ( null == this.captionElement )
					this.captionElement = new PaneCaptionUIElement( this );

				return this.captionElement;
			}
		}
		#endregion //CaptionElement

		#region ControlAreaElement

		/// <summary>
		/// Returns a reference to the <see cref="PaneControlAreaUIElement"/>
		/// </summary>
		private PaneControlAreaUIElement ControlAreaElement
		{
			get
			{
				if ( null == this.controlAreaElement )
					this.controlAreaElement = new PaneControlAreaUIElement( this );

				return this.controlAreaElement;
			}
		}
		#endregion //ControlAreaElement

		#region Pane

		/// <summary>
		/// Returns the associated <see cref="DockablePaneBase"/> passed in the constructor
		/// </summary>
		public DockablePaneBase Pane
		{
			get { return this.pane; }
		}
		#endregion //Pane

		#region UIRole

		/// <summary>
		/// <para>Returns or sets the UIRole for the element.</para>
		///	<para><b>Note:</b> See <see cref="Infragistics.Win.AppStyling.RoleState"/> for a list of valid role states any UIElement can have.</para>
		///	<para><b>Requirements:</b> Role based colors (as per the role states and the UIElement.States) are only applicable to elements that are derived from <see cref="Infragistics.Win.LabelUIElementBase"/> or <see cref="ButtonUIElementBase"/>.</para>
		///	<para><b>Note:</b> For UIElements that are not derived from the above, only the core element states resolution (ie. disabled, mousehover, etc.) is supported via the existing appearance properties in the object model.</para>
		///	</summary>
		/// <remarks>
		/// <seealso cref="UIElement.ResolveUIRoleAppearance"/>
		/// <seealso cref="Infragistics.Win.AppStyling.UIRole"/>
		/// <seealso cref="Infragistics.Win.AppStyling.RoleState"/> 
		/// </remarks>
		public override Infragistics.Win.AppStyling.UIRole UIRole
		{
			get
			{
				if (this.Pane == null)
					return null;

				return this.Pane.UIRole;
			}
		}
		#endregion //UIRole

		#endregion //Public Read/Only Properties

		#endregion //Public Properties	
	
		#region Private Methods

		#region Initialize
		/// <summary>
		/// Initializes the element
		/// </summary>
		/// <param name="pane">A <see cref="DockablePaneBase"/> instance</param>
		internal void Initialize( DockablePaneBase pane )
		{
			this.pane = pane;
			// Setting the primary context lets child elements find this pane through GetContext.
			this.PrimaryContext = pane;
		}
		#endregion //Initialize
		
		#endregion //Private Methods

		#region Base Class Overrides

		#region PositionChildElements

		/// <summary>
		/// Resolve any needed properties and then position all the child elements.
		/// </summary>
		protected override void PositionChildElements()
		{
			//	Clear the elements when we start to position the child elements so
			//	keep in sync with the list.
			//
			this.ChildElements.Clear();

			DockablePaneBase pane = this.Pane;

			// ChildElements has already been cleared above, so an element with no pane or manager
			// draws no children.
			if (pane == null || pane.Manager == null)
				return;

			// Get the first work rect
			Rectangle workRect			= this.RectInsideBorders;

			// If the rect isn't big enough, just return
			if (workRect.Width <= 0 || workRect.Height <= 0) 
			{
				// hide the child controls since there
				// is no area for them to be displayed
				//
				pane.HideControls();
				// Controls are hidden because no control area is added when the rect is empty.
				return;
			}

			// save the workrect as the pane's display size
			//
			pane.DisplaySize = workRect.Size;

			// Do this last
			this.PositionPaneElements( workRect, pane, null );
		}
		#endregion //PositionChildElements

		#endregion //Base Class Overrides

		#region Methods
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1502:AvoidExcessiveComplexity", Justification = "Complexity is unavoidable with the dockmanager, there is no good way to avoid this.")] 
		#region PositionPaneElements

		private void PositionPaneElements(
			Rectangle workRect, 
			DockablePaneBase pane, 
			UIElementsCollection oldElements)
		{
			// With no caption the whole work rect goes to the control area.
			bool showCaption = pane.SettingsResolved.ShowCaption == DefaultableBoolean.True;

			if ( showCaption )
			{
				GroupSettingsResolved groupSettings = pane.ParentGroupSettingsResolved;

				bool slidingGroup = pane.PaneStyle == ChildPaneStyle.SlidingGroup;

				bool vertical;
				Location location;

				if ( slidingGroup )
				{
					vertical = pane.HasVerticalSlidingGroupButton;
					// Sliding group headers sit only at the left or top, never at the bottom or
					// right.
					location = vertical
						? Location.OutsideLeft
						: Location.OutsideTop;
				}
				else
				{
					location = pane.CaptionLocation;
					vertical = pane.HasVerticalCaption;
				}

				// Get the caption's height
				//
				Size captionSize;

				if ( slidingGroup )
					captionSize = pane.Metrics.SlidingGroupSize;
				else
					captionSize = pane.Metrics.CaptionSize;

				// Get the current appearance for the caption
				//
				AppearanceData data = new AppearanceData();
				// AllRender requests every render property, so the image can be read from the
				// resolved data.
				AppearancePropFlags propFlags = AppearancePropFlags.AllRender;
			
				if ( slidingGroup )
					pane.SettingsResolved.ResolveSlidingGroupAppearance( ref data, ref propFlags, false );
				else
					pane.SettingsResolved.ResolveCaptionAppearance( ref data, ref propFlags);

				Image img = data.GetImage(pane.Manager.ImageList);

				ImageAndTextUIElement imageTextElement;

				if ( slidingGroup )
				{
					this.SlidingGroupElement.Image = img;
					imageTextElement = this.SlidingGroupElement.ImageAndTextElement;
				}
				else
				{
					this.CaptionElement.ImageAndTextElement.Image = img;
					imageTextElement = this.CaptionElement.ImageAndTextElement;
				}

				imageTextElement.ImageElement.ColorMaps	= pane.Manager.GetImageColorMapTable (data.Image);

				Point pt;
				switch ( location )
				{
					case Location.OutsideTop:
					default:
						// The caption spans the full width. The content then starts below it; for
						// example, a 200-high rect with a 20-high caption leaves 180 from Y+20.
						// Unknown locations are treated as top.
						pt = workRect.Location;
						captionSize.Width = workRect.Width;

						// Update the workrect to fit the rest of the pane
						//
						workRect.Y = workRect.Y + captionSize.Height;
						workRect.Height = workRect.Height - captionSize.Height;

						break;
					case Location.OutsideBottom:
						// A bottom caption only shrinks the height, so the content keeps its
						// original Y.
						pt = new Point ( workRect.X, workRect.Bottom-captionSize.Height );
						captionSize.Width = workRect.Width;

						// Update the workrect to fit the rest of the pane
						//
						workRect.Height = workRect.Height - captionSize.Height;
						break;
					case Location.OutsideLeft:
						pt = workRect.Location;
						captionSize.Height = workRect.Height;

						// Update the workrect to fit the rest of the pane
						//
						workRect.Width = workRect.Width - captionSize.Width;
						// The width is reduced before X is moved; both use captionSize.Width, so
						// the order does not change the result.
						workRect.X = workRect.X + captionSize.Width;
						break;
					case Location.OutsideRight:
						pt = new Point ( workRect.Right-captionSize.Width, workRect.Y );
						captionSize.Height = workRect.Height;

						// Update the workrect to fit the rest of the pane
						//
						workRect.Width = workRect.Width - captionSize.Width;
						break;
				}
				
				if ( slidingGroup )
				{
					this.SlidingGroupElement.Vertical = vertical;
					this.SlidingGroupElement.RotateText = vertical;
					this.SlidingGroupElement.ImageAndTextElement.TranslateAlignments = true;
					this.SlidingGroupElement.UseTextPlacement = false;

					// Vertical images had to be resized so the text isn't clipped.
					//
					this.SlidingGroupElement.ScaledImageSize = pane.Manager.ImageSizeCaptionResolved;
					this.SlidingGroupElement.ScaleImage = pane.Manager.ScaleImages;
					
					this.SlidingGroupElement.Rect = new Rectangle ( pt, captionSize);
					
					// add the sliding group element
					//
					this.ChildElements.Add( this.SlidingGroupElement );
				}
				else
				{
					this.CaptionElement.ImageAndTextElement.Vertical = vertical;
					this.CaptionElement.ImageAndTextElement.RotateText = vertical;
					this.CaptionElement.ImageAndTextElement.TranslateAlignments = true;
					this.CaptionElement.ImageAndTextElement.UseTextPlacement = false;

					this.CaptionElement.Rect = new Rectangle ( pt, captionSize );

					// add the caption element
					//
					this.ChildElements.Add( this.CaptionElement );
				}
			}

			// The control area always gets whatever rect is left after the caption.
			this.ControlAreaElement.Rect = workRect;
			this.ChildElements.Add( this.ControlAreaElement );
		}
		#endregion //PositionPaneElements

		#endregion //Methods		
	}
	#endregion //PaneCellUIElement
}
