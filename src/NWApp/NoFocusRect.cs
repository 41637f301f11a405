using Infragistics.Win;

namespace NWApp
{
    /// <summary>
    /// Draw filter that keeps the grid from drawing the dotted focus rectangle.
    /// </summary>
    public class NoFocusRect : IUIElementDrawFilter
    {
        public DrawPhase GetPhasesToFilter(ref UIElementDrawParams drawParams)
        {
            return DrawPhase.BeforeDrawFocus;
        }

        public bool DrawElement(DrawPhase drawPhase, ref UIElementDrawParams drawParams)
        {
            // true: the focus rectangle is not drawn.
            return true;
        }
    }
}
