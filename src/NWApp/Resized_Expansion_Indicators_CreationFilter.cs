namespace NWApp {
    
    
    /// <summary>
    /// Enlarges the expansion indicators of the grid's group-by rows.
    /// </summary>
    public class Resized_Expansion_Indicators_CreationFilter : Infragistics.Win.IUIElementCreationFilter {
        
        /// <summary>
        /// Size of the expansion indicator.
        /// </summary>
        private const int ExpansionIndicatorSize = 25;
        
        /// <summary>
        /// Let the standard element creation proceed.
        /// </summary>
        /// <param name="parent">Parent element to be created.</param>
        /// <returns>False.</returns>
        public bool BeforeCreateChildElements(Infragistics.Win.UIElement parent) {
            // Returning false lets the grid create the child elements itself, so the indicator
            // exists for the resize afterwards.
            return false;
        }
        
        /// <summary>
        /// After element creation, supply our own size on the expansion indicator.
        /// </summary>
        /// <param name="parent">Parent element that has been created.</param>
        public void AfterCreateChildElements(Infragistics.Win.UIElement parent) {
            // We are only interested in the GroupByRow element.
            if ((parent is Infragistics.Win.UltraWinGrid.GroupByRowUIElement) ) {
                // Find its expansion indicator.
                Infragistics.Win.UltraWinGrid.GroupByRowExpansionIndicatorUIElement indicator = ((Infragistics.Win.UltraWinGrid.GroupByRowExpansionIndicatorUIElement)(parent.GetDescendant(typeof(Infragistics.Win.UltraWinGrid.GroupByRowExpansionIndicatorUIElement))));
                // if it does not have one, exit.
                if ((indicator == null)) {
                    return;
                }
                // Shift it left and up so it stays centered, but not past the left edge.
                int indicatorSize = ExpansionIndicatorSize;
                System.Drawing.Rectangle widthRect = indicator.Rect;
                // Half the growth in width; e.g. a 9-pixel indicator grown to 25 gives cx = (25 -
                // 9) / 2 = 8, so moving the corner back 8 keeps the centre in place. A wider
                // indicator makes cx negative and shifts it the other way.
                int cx = ((indicatorSize - widthRect.Width) 
                            / 2);
                System.Drawing.Rectangle leftRect = indicator.Rect;
                int left = (leftRect.X - cx);
                // Clamping keeps the indicator at least 2 pixels from the left edge, so near the
                // edge it is no longer exactly centred horizontally.
                if ((left < 2)) {
                    left = 2;
                }
                System.Drawing.Rectangle topRect = indicator.Rect;
                // The vertical shift reuses cx, which keeps the centre only when the indicator's
                // height equals its width.
                int top = (topRect.Y - cx);
                // Then reset its size.
                indicator.Rect = new System.Drawing.Rectangle(left, top, ExpansionIndicatorSize, ExpansionIndicatorSize);
            }
        }
    }
}
