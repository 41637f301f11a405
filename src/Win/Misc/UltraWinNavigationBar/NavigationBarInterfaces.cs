/*
 * Two internal contracts: one lets owned objects reach their navigation bar control, the other
 * exposes state and actions for accessibility.
 */
namespace Infragistics.Win.Misc.UltraWinNavigationBar
{
    internal interface ISubObjectOwner
    {
        UltraNavigationBar Control { get; }
        /// <summary>
        /// Marks the cached location text button metrics as dirty so they are recalculated.
        /// </summary>
        void DirtyLocationTextButtonMetrics();
    }

    internal interface IAccessibleEntity
    {
        bool Focused { get; }
        bool Visible { get; }
        bool Expanded { get; }
        bool Collapsed { get; }
        bool Pressed { get; }
        bool HotTracked { get; }
        System.Windows.Forms.AccessibleRole AccessibleRole { get; }
        string Name { get; }
        string DisplayName { get; }
        string Description { get; }
        string DefaultAction { get; }
        void DoDefaultAction();
    }

}
