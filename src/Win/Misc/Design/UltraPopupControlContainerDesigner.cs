using System.Text;
using System.ComponentModel;
using System.Security;
using System.Security.Permissions;

using System.Reflection;
using System.ComponentModel.Design;
using System.Windows.Forms;
using System.ComponentModel.Design.Serialization;

namespace Infragistics.Win.Misc.Design
{
    /// <summary>
    /// Component designer used for the UltraPopupControlContainer
    /// </summary>
    [ PermissionSet( SecurityAction.LinkDemand, Name = "FullTrust" ) ]
    [ PermissionSet( SecurityAction.InheritanceDemand, Name = "FullTrust" ) ]
    [System.Runtime.InteropServices.ComVisible(true)]
    public class UltraPopupControlContainerDesigner : 
        Shared.UltraComponentDesigner
    {
        #region Private Vars

            private DesignerActionListCollection actionLists;

        #endregion

        #region Constructor

            /// <summary>
            /// Component designer used for the UltraPopupControlContainer
            /// </summary>
            public UltraPopupControlContainerDesigner()
            {
            }

        #endregion

        #region Base Class Overrides

            #region Initialize

            /// <summary>
            /// Called to initalize the component
            /// </summary>
            /// <param name="component"></param>
            public override void Initialize(IComponent component)
            {
                base.Initialize (component);

                // Subscribing here and unsubscribing in Dispose keeps the service from holding a
                // reference to a disposed designer.
                this.HookComponentChangeService();
            }

            #endregion
        
            #region Dispose
            /// <summary>
            /// Disposes this object.
            /// </summary>
            /// <param name="disposing"></param>
            protected override void Dispose(bool disposing)
            {
                if ( disposing )
                    this.UnhookComponentChangeService();

                base.Dispose(disposing);
            }
            #endregion

        #endregion

        #region Methods

            #region HookComponentChangeService

        private void HookComponentChangeService()
        {
            IComponentChangeService changeService = this.GetService( typeof( IComponentChangeService ) ) as IComponentChangeService;
            if ( changeService != null )
            {
                // deal with the component being deleted from the container
                changeService.ComponentRemoving += new ComponentEventHandler(this.OnComponentRemoving);
            }
        }

            #endregion

            #region UnhookComponentChangeService

        private void UnhookComponentChangeService()
        {
            IComponentChangeService changeService = this.GetService( typeof( IComponentChangeService ) ) as IComponentChangeService;
            if ( changeService != null )
            {
                // deal with the component being deleted from the container
                changeService.ComponentRemoving -= new ComponentEventHandler(this.OnComponentRemoving);
            }
        }

            #endregion

            #region OnComponentRemoving

        private void OnComponentRemoving(object sender, ComponentEventArgs e)
        {
            // Clears PopupControl when its control is deleted in the designer, so the container
            // does not keep a reference to a removed component.
            UltraPopupControlContainer container = this.Component as UltraPopupControlContainer;

            //See if it was the popup control that was removed
            if (container.PopupControl == e.Component)
            {
                // Clear the PopupControl, through its property descriptor when available.
                PropertyDescriptor prop = TypeDescriptor.GetProperties( container )["PopupControl"];
                if (null != prop)
                    prop.SetValue( container, null );
                else
                    container.PopupControl = null;
            }            
        }

            #endregion //OnComponentRemoving

        #endregion //Methods

        #region ActionLists

		/// <summary>
		/// Exposes the ActionLists supported by this designer.
		/// </summary>
		/// <seealso cref="DesignerActionList"/>
		public override DesignerActionListCollection ActionLists
		{
			get
			{
				// Create the action list collection the first time it's called.
				if (this.actionLists == null)
				{
					this.actionLists = new DesignerActionListCollection();

					// Create a UltraPopupControlContainerActionList.
					this.actionLists.Add( new UltraPopupControlContainerActionList( this.Component as UltraPopupControlContainer ) );

                }
                
				// Return the action list collection.
				return this.actionLists;
			}
		}

        #region UltraPopupControlContainerActionList Class
        
        #region UltraPopupControlContainerActionList

        /// <summary>
        /// Supports designtime gestures for the specified control.
        /// </summary>
        [ PermissionSet( SecurityAction.LinkDemand, Name = "FullTrust" ) ]
        [ PermissionSet( SecurityAction.InheritanceDemand, Name = "FullTrust" ) ]
        public class UltraPopupControlContainerActionList : Infragistics.Win.Design.UltraActionListBase<UltraPopupControlContainer>
        {
            #region Constructor

            /// <summary>
            /// Supports designtime gestures for the specified UltraPopupControlContainer.
            /// </summary>
            /// <param name="product">The UltraPopupControlContainer to be controlled.</param>
            public UltraPopupControlContainerActionList( UltraPopupControlContainer product )
                : base( product )
            { 
            }

            #endregion //Constructor

            #region Base Class Overrides

            #region CreateActionItems

            /// <summary>
            /// Called when the action items should be created.
            /// </summary>
            /// <param name="actionItems">The collection to add the items to.</param>
            protected override void CreateActionItems( DesignerActionItemCollection actionItems )
            {
                this.AddActionPropertyItem( actionItems, "PopupControl", Shared.SR.GetString( "UltraPopupControlContainerActionList_P_PopupControl_DisplayName" ), "PopupControl" );
            }

            #endregion //CreateActionItems

            #endregion //Base Class Overrides

            #region Properties

            #region PopupControl

            /// <summary>
            /// Exposes the PopupControl that will be retrieved/changed.
            /// </summary>
            [TypeConverter(typeof(UltraPopupControlContainer.PopupControlConverter))]
            public Control PopupControl
            {
                get { return this.GetReferenceTypeValue<Control>("PopupControl"); }
                // Setting through the action list routes the change through the designer rather
                // than assigning it directly.
                set { this.SetValue( "PopupControl", value ); }
            }

            #endregion //PopupControl

            #endregion //Properties
        }

        #endregion //UltraPopupControlContainerActionList

        #endregion //UltraPopupControlContainerActionList Class

        #endregion //ActionLists
    }
}
