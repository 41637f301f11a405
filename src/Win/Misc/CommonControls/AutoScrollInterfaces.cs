namespace Infragistics.Win.Misc.CommonControls
{
    using System.Drawing;
    using System.Security.Permissions;
    using System.Windows.Forms;
    using Infragistics.Shared;
    using Infragistics.Win;
    using Infragistics.Win.UltraWinScrollBar;

    /// <summary>
    /// Internal hooks through which an auto-scroll container calls into a panel's scrolling and
    /// message handling.
    /// </summary>
    internal interface IAutoScrollContainerPanelUnsafe
    {
        /// <summary>
        /// Turns the form-level scroll bar adjustment on or off.
        /// </summary>
        void InternalAdjustFormScrollbars(bool enable);
        /// <summary>
        /// Returns the scroll position that brings the given control into view.
        /// </summary>
        Point InternalScrollToControl(Control activeControl);
        /// <summary>
        /// The message is passed by reference, so an implementation may change it before the caller
        /// sees it again.
        /// </summary>
        void InternalWndProc(ref Message m);

    }

    /// <summary>
    /// Lets shared scrolling code treat any control that supports auto-scrolling in the same way,
    /// without a common base class.
    /// </summary>
    internal interface IAutoScrollControl
    {
        /// <summary>
        /// Marks the control's element as needing to be rebuilt, for example after a scroll setting
        /// changes.
        /// </summary>
        void DirtyControlElement();

        // instead of adding an AutoScroll property to UltraControlBase that will be
        // overriden in every instantiatable subclass of UltraControlBase since we
        // will not add AutoScroll to the Infragistics.Win assembly just use an
        // interface to expose the behavior that all the user controls expose 
        // that we will need
        bool AutoScroll { get; set; }
        /// <summary>
        /// Works together with AutoScroll to decide whether the control grows to fit its content or
        /// scrolls it.
        /// </summary>
        AutoSizeMode AutoSizeMode { get; set; }
        
        /// <summary>
        /// The underlying Windows Forms control that the scrolling code acts on.
        /// </summary>
        Control Control { get; }

        // This causes the scrollling logic to be more complicated since now it needs
        // to call into code that has more awareness of what areas can be scrolled
        // independently.
        //
        bool HasMultipleScrollRegions { get; }

        // Is false when using system scrollbars in the v1 way
        //
        bool HasScrollBarLook { get; }

        /// <summary>
        /// Read only when HasScrollBarLook is true.
        /// </summary>
        ScrollBarLook ScrollBarLook { get; }

        string Name { get;  }

        /// <summary>
        /// Scroll bar placement and scroll direction follow this setting.
        /// </summary>
        RightToLeft RightToLeft { get; }
    }

}
