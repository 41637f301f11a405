namespace Infragistics.Win.UltraWinGrid
{
	using Infragistics.Win;


	/// <summary>
	/// UIElement used for drawing the Empty Row selector, sub class from row selector element
	/// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    public class EmptyRowSelectorUIElement : RowSelectorUIElementBase
	{
		/// <summary>
		/// Creates a new instance of the UIElement used to draw the row selectors
		/// for a grid band.
		/// </summary>
		/// <param name="parent">The parent element</param>
		public EmptyRowSelectorUIElement( UIElement parent )
			: base( parent )
		{
		}

	}
}
