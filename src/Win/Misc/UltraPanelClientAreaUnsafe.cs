using System.Windows.Forms;
using Infragistics.Win.Misc.CommonControls;
using System.Drawing;
using Infragistics.Win.UltraWinScrollBar;

namespace Infragistics.Win.Misc
{
    /// <summary>
    /// UltraPanelClientArea unsafe handling
    /// </summary>
    /// <remarks>
    /// <p class="body">This class provides the unsafe code behavior of the UltraPanelClientArea. If full trust is active 
    /// this class is created in the place of the UltraPanelClientArea and provides the full unsafe behavior used in the components. This means
    /// overriding all the Win32 methods for customizing the scrollbar and handling the appropriate window messages.
    /// </p>
    /// <p class="body">If the component is running in partial trust the UltraPanelClientArea is used which does not perform any unsafe behavior.</p>
    /// </remarks>
    internal class UltraPanelClientAreaUnsafe : UltraPanelClientArea, IAutoScrollContainerPanelUnsafe
    {
        /// <summary>
        /// Created on first use by UnsafeHelper.
        /// </summary>
        private AutoScrollContainerPanelUnsafeHelper unsafeHelper = null;

        internal UltraPanelClientAreaUnsafe( UltraPanel panel )
            : base( panel )
        {
        }

        /// <summary>
        /// Called to enable or disable the auto scroll bars of the form
        /// </summary>
        /// <param name="enable">Specifies whether to show or hide the scroll bars</param>
        protected override void AdjustFormScrollbars(bool enable)
        {
            // Every override here hands its work to the helper. The helper reaches default
            // behavior only through the IAutoScrollContainerPanelUnsafe members.
            this.UnsafeHelper.AdjustFormScrollbars( enable );
        }


        /// <summary>
        /// overidden.
        /// </summary>
        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams createParams = base.CreateParams;
                // The helper edits the same CreateParams instance the base returned.
                this.UnsafeHelper.UpdateCreateParams( createParams );

                return createParams;
            }
        }

        /// <summary>
        /// Initialize the ScrollBarInfo property for the panel.
        /// </summary>
        /// <param name="vertical"></param>
        /// <param name="scrollBarInfo"></param>
        internal override void InitializeScrollInfo(bool vertical, ScrollBarInfo scrollBarInfo)
        {
            this.UnsafeHelper.InitializeScrollInfo( vertical, scrollBarInfo );
        }

        /// <summary>
        /// overridden.
        /// </summary>
        internal override bool IsFullTrust
        {
            // Always true for this variant, which does the native scrollbar handling.
            get { return true; }
        }

        /// <summary>
        /// Scrolls to the active control 
        /// </summary>
        /// <param name="activeControl"></param>
        /// <returns></returns>
        protected override Point ScrollToControl( Control activeControl )
        {
            return this.UnsafeHelper.ScrollToControl( activeControl );
        }

        /// <summary>
        /// Update the scroll bar info.
        /// </summary>
        /// <param name="e"></param>
        /// <param name="vertical"></param>
        /// <param name="scrollBarInfo"></param>
        internal override void UpdateScrollInfo(ScrollEventArgs e, bool vertical, ScrollBarInfo scrollBarInfo)
        {
            this.UnsafeHelper.UpdateScrollInfo( e, vertical, scrollBarInfo );
        }

        /// <summary>
        /// overridden. Does the work of controlling the scrollbars of the control.
        /// </summary>
        /// <param name="m"></param>
        protected override void WndProc(ref Message m)
        {
            // Every message goes to the helper. A message gets default Control processing only if
            // the helper passes it on to InternalWndProc.
            this.UnsafeHelper.WndProc(ref m );
        }
		
		#region IAutoScrollContainerPanelUnsafe Members

		/// <summary>
		/// The explicit interface members call base directly. Calling the overrides instead would
		/// route back into the helper and recurse.
		/// </summary>
		void IAutoScrollContainerPanelUnsafe.InternalAdjustFormScrollbars( bool enable )
		{
			base.AdjustFormScrollbars( enable );
		}

		Point IAutoScrollContainerPanelUnsafe.InternalScrollToControl( Control activeControl )
		{
			return base.ScrollToControl( activeControl );
		}

		void IAutoScrollContainerPanelUnsafe.InternalWndProc( ref Message m )
		{
			base.WndProc( ref m );
		}

        /// <summary>
        /// Unsafe/safe helper to get the AutoScrollContainerPanelUnsafeHelper.
        /// </summary>
        private AutoScrollContainerPanelUnsafeHelper UnsafeHelper
        {
            get
            {
                // The control is passed twice: once as the control and once as the interface that
                // exposes its base behavior.
                if ( this.unsafeHelper == null )
                    this.unsafeHelper = new AutoScrollContainerPanelUnsafeHelper( this, this );

                return this.unsafeHelper;
            }
        }

        #endregion
    }
}
