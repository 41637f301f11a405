using System.Drawing;
using Infragistics.Win.Misc.CommonControls;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win.Misc
{
	/// <summary>
	/// Ui element for the control.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(true)]
	public class UltraTilePanelControlUIElement : AutoScrollControlUIElement
	{
		#region Member Variables

		private UltraTilePanel tilePanel;

		#endregion Member Variables

		#region Constructor
		/// <summary>
		/// Constructs the control ui element.
		/// </summary>
		public UltraTilePanelControlUIElement( UltraTilePanel tilePanel )
			: base( tilePanel, tilePanel )
		{
			this.tilePanel = tilePanel;
		}
		#endregion Constructor

		#region Base Class Overrides
		/// <summary>
		/// Border style resolved.
		/// </summary>
		public override UIElementBorderStyle BorderStyle
		{
			get
			{
				return this.tilePanel.BorderStyleResolved;
			}
		}

		/// <summary>
		/// Override the drawing of the back color to add dropshadows after the back color is drawn.
		/// </summary>
		protected override void DrawBackColor( ref UIElementDrawParams drawParams )
		{
			// The base back color is painted first so the shadows drawn below sit on top of it
			// rather than being covered by it.
			base.DrawBackColor( ref drawParams );

			// draw shadows if we're in a mode change operation
			if ( !this.tilePanel.IsInModeChangeOperation )
				return;
			
			// Shadows are drawn only during a mode change; otherwise the method returns right
			// after the base painting.
			TileCollection tiles = this.tilePanel.Tiles;
			for ( int i = 0; i < tiles.Count; i++ )
			{
				UltraTile tile = tiles[ i ];
				if ( tile.Visible && tile.SettingsResolved.ShowTileShadow )
				{
					Rectangle tileBounds = tile.Bounds;
					// Tiles lying entirely outside the panel's client area are skipped, so no
					// shadow is drawn for scrolled-off tiles.
					if ( tileBounds.IntersectsWith( this.tilePanel.ClientRectangle ) )
						DrawUtility.DrawBorderShadow( drawParams.Graphics
													, drawParams.InvalidRect
													, tile.Bounds
													, Color.Black
													, 128
													, 0
													, 4 );									
				}
			}
		}
		/// <summary>
		/// Initializes the appearance for the UIElement.
		/// </summary>
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			this.tilePanel.ResolveAppearance( ref appearance, ref requestedProps );
			base.InitAppearance( ref appearance, ref requestedProps );
		}
		/// <summary>
		/// Positions the child elements of this element and its hierarchy.
		/// </summary>
		/// <remarks>
		/// When this method is called, the width and height of this element's <see cref="P:Infragistics.Win.UIElement.Rect">Rect</see> 
		/// is set along with its <see cref="P:Infragistics.Win.UIElement.ContentRect">ContentRect</see>. Therefore, it is possible to 
		/// directly access the child collection and get and set the width and height values of the child elements without first 
		/// having to call <see cref="M:Infragistics.Win.UIElement.InitializeChildElement(UIElement)">InitializeChildElement</see> on 
		/// the child element. However, to position child elements using the child element's Position property (such as Position.X and 
		/// Position.Y), InitializeChildElement must be called first.
		/// </remarks>
		/// <seealso cref="M:Infragistics.Win.UIElement.PositionChildElements"/>
		protected override void PositionChildElements()
		{
			// The current children are detached so that PositionScrollBars can reuse scroll bar
			// elements from the old collection; whatever is left in it afterwards is disposed in
			// the finally block.
			UIElementsCollection oldElements = this.childElementsCollection;
			this.childElementsCollection = null;
			try
			{
				// Both containers are processed against the same old collection, so the normal
				// container gets first pick of reusable elements.
				this.PositionContainerScrollbars( TileState.Normal, oldElements );
				this.PositionContainerScrollbars( TileState.Large, oldElements );
			}
			finally
			{
				if ( oldElements != null )
				{
					for ( int i = 0; i < oldElements.Count; ++i )
					{
						UIElement el = oldElements[ i ];
						if ( el != null )
							el.Dispose();
					}
				}
			}
		}
		/// <summary>
		/// The main role for the control.
		/// </summary>
		public override Infragistics.Win.AppStyling.UIRole UIRole
		{
			get
			{
				return this.tilePanel.MainRole;
			}
		}
		#endregion Base Class Overrides

		#region Private Methods
		private void PositionContainerScrollbars( TileState state, UIElementsCollection oldElements )
		{
			// get the client rectangle
			TileContainerPanel container = this.tilePanel.GetTileContainer( state );
			// Containers that are hidden or lack full trust get no size or location here.
			if ( !container.IsFullTrust || !container.Visible )
				return;

			Rectangle containerRectangle = this.tilePanel.GetContainerRectangle( state );
			// Without custom scroll bars the container is given the whole container rectangle,
			// both its size and its location.
			if ( !this.tilePanel.ShouldDisplayCustomScrollbars )
			{
				container.InternalSetSize( containerRectangle.Size );
				container.InternalSetLocation( containerRectangle.Location );
				return;
			}

			// The previous flag value is kept and restored in the finally block, so nested calls
			// and exceptions leave it as it was.
			bool oldPreventDirty = this.tilePanel.PreventDirtyOfControlElement;
			try
			{
				this.tilePanel.PreventDirtyOfControlElement = true;

				// get the scrollbars that are visible
				bool areHorizontalScrollBarsVisible;
				bool areVerticalScrollBarsVisible;
				this.tilePanel.AreScrollBarsVisible( state, out areHorizontalScrollBarsVisible, out areVerticalScrollBarsVisible );

				// position the horizontal and vertical scrollbars optimizing for reuse.
				PositionScrollBars( container, ref containerRectangle, areVerticalScrollBarsVisible, areHorizontalScrollBarsVisible, oldElements );
				// PositionScrollBars may shrink or move containerRectangle to make room for the
				// bars, so the location is applied only after that call.
				container.InternalSetLocation( containerRectangle.Location );
			}
			finally
			{
				this.tilePanel.PreventDirtyOfControlElement = oldPreventDirty;
			}
		}
		#endregion Private Methods
	}
}
