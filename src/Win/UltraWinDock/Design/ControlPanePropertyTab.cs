using System;
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace Infragistics.Win.UltraWinDock.Design
{
    #region ControlPanePropertyTab Class

	/// <summary>
	/// ControlPanePropertyTab
	/// </summary>
	[ComVisible(true)]
	public class ControlPanePropertyTab : System.Windows.Forms.Design.PropertyTab
    {
        #region SurrogatePropertyDescriptor Class
        
        /// <summary>
        /// Exposes a pane's properties under the hosted control in the property grid. Reads and
        /// writes go to the pane (propComponent), while ComponentType reports the control.
        /// </summary>
        private class SurrogatePropertyDescriptor : System.ComponentModel.PropertyDescriptor
        {
            #region Class Members

            #region Private Instance Members

            private PropertyDescriptor baseDescriptor;
			private object				component;
            private object              propComponent;
			#endregion Private Instance Members

            #endregion Class Members

            #region Constructors

            public
                SurrogatePropertyDescriptor(  object propComponent, object component,
                                              PropertyDescriptor baseDescriptor, Attribute[] attributes
                                           )
                : base(baseDescriptor.Name, attributes)
            {
                this.propComponent  = propComponent;
                this.component      = component;
                this.baseDescriptor = baseDescriptor;
            }

            #endregion Constructors

            #region Methods

            /// <summary>
            /// Returns whether the value of the given component's property can be reset.
            /// </summary>
            /// <param name="component">Component to check.</param>
            /// <returns>True if the value can be reset.</returns>
            public override bool CanResetValue(object component)
            {
                return this.baseDescriptor.CanResetValue( this.propComponent );
            }

            /// <summary>
            /// Returns Type of the property's owning component.
            /// </summary>
            public override Type ComponentType
            {
                get
                {
                    return this.component.GetType();
                }
            }

            /// <summary>
            /// Returns the current value of the property on a component.
            /// </summary>
            /// <param name="component">Component to read.</param>
            /// <returns>The property value.</returns>
            public override object GetValue( object component )
            {
                return this.baseDescriptor.GetValue( this.propComponent );
            }

            /// <summary>
            /// Returns whether this property is read-only.
            /// </summary>
            public override bool IsReadOnly
            {
                get
                {
                    return this.baseDescriptor.IsReadOnly;
                }
            }

            /// <summary>
            /// Returns the type of the property.
            /// </summary>
            public override Type PropertyType
            {
                get
                {
                    return this.baseDescriptor.PropertyType;
                }
            }

            /// <summary>
            /// Resets the value of this property on a component to its default value.
            /// </summary>
            /// <param name="component">Component to reset.</param>
            public override void ResetValue(object component)
            {
                this.baseDescriptor.ResetValue( this.propComponent );
            }

            /// <summary>
            /// Sets the value of this property on a component.
            /// </summary>
            /// <param name="component">Component to set.</param>
            /// <param name="value">New value.</param>
            public override void SetValue(object component, object value)
            {
                this.baseDescriptor.SetValue( this.propComponent, value );
            }

            /// <summary>
            /// Returns whether the value of this property needs to be persisted.
            /// </summary>
            /// <param name="component">Component whose value needs to be determined.</param>
            /// <returns>True if persistence is needed</returns>
            public override bool ShouldSerializeValue(object component)
            {
                return this.baseDescriptor.ShouldSerializeValue( this.propComponent );
            }

            #endregion Methods
        }

        #endregion SurrogatePropertyDescriptor Class

		#region Class Members

		#region Private Instance Members

        private System.Drawing.Bitmap bitmap;
        private IServiceProvider      provider;

        #endregion Private Instance Members

		#endregion Class Members

		#region Constructors

        /// <summary>
        /// constructors
        /// </summary>
        public ControlPanePropertyTab()
        {
            // load the bitmap in the constructor
            this.bitmap = this.GetPropertyPageImage();
        }

        /// <summary>
        /// Constructors
        /// </summary>
        public ControlPanePropertyTab( IServiceProvider provider ) : this()
        {
            this.provider   = provider;
        }

		#endregion Constructors

		#region Methods

        #region Public

        /// <summary>
        /// Returns whether the tab can extend the given object.
        /// </summary>
        /// <param name="extendee">Object to check.</param>
        /// <returns>True if the object is a control held by a dock manager pane.</returns>
		public override bool CanExtend(object extendee)
		{
			// The tab appears only for controls that a dock manager in the current designer
			// container hosts in a pane.
			Control control = extendee as Control;

			if ( control == null )
				return false;
		
			UltraDockManager dockMgr = this.DockManager;
			if ( dockMgr == null )
				return false;

			return ( dockMgr.PaneFromControl( control ) != null );
		}

		/// <summary>
		/// Disposes of the object.
		/// </summary>
		/// <param name="disposing">True when called from Dispose.</param>
		protected override void Dispose(bool disposing)
		{
			// dispose the tab image
			if (disposing && this.bitmap != null)
			{
				this.bitmap.Dispose();
				this.bitmap = null;
			}
			
			base.Dispose(disposing);
		}


        /// <summary>
        /// Returns the Properies for the given object
        /// </summary>
        /// <param name="component">Component</param>
        /// <param name="attributes">Attributes</param>
        /// <returns>Filtered PropertyDescriptorCollection</returns>
		public override PropertyDescriptorCollection GetProperties(object component, Attribute[] attributes)
        {
            // Delegates with no context, so both overloads filter the same way.
            return this.GetProperties(null, component, attributes);
        }


        /// <summary>
        /// Returns the Properies for the given object
        /// </summary>
        /// <param name="context">Context for instance, if any.</param>
        /// <param name="component">Component</param>
        /// <param name="attributes">Attributes</param>
        /// <returns>Filtered PropertyDescriptorCollection</returns>
        public override PropertyDescriptorCollection GetProperties( ITypeDescriptorContext context, 
                                                                    object component, 
                                                                    Attribute[] attributes
                                                                  )
        {
            UltraDockManager manager = this.DockManager;

            DockableControlPane pane = manager != null ? manager.PaneFromControl( component as Control ) : null;
            if ( manager == null || pane == null )
            {
                // For a control that has no pane, the tab shows nothing. Non-control objects get
                // their ordinary converter or reflected properties.
                if ( component is System.Windows.Forms.Control )
                    return null;

                TypeConverter converter;
                converter = TypeDescriptor.GetConverter( component );
                if ( converter != null )
                {
                    return converter.GetProperties( context, component, attributes );
                }
                else
                {
                    return TypeDescriptor.GetProperties( component, attributes );
                }
            }

			// Don't do anything with the inherited panes.
			if ( manager.IsInheritedPane( pane ) )
				return null;

            // The pane's own converter supplies its properties so any filtering or custom
            // descriptors it defines are kept.
            TypeConverter cpConverter = TypeDescriptor.GetConverter( pane );
            PropertyDescriptorCollection paneCollection = cpConverter.GetProperties( null, pane, attributes );

            ArrayList              propertyList          = new ArrayList();
            foreach ( PropertyDescriptor propDescriptor in paneCollection )
            {
                // we are suppressing the 'Control' property
                if ( propDescriptor.Name == "Control" ) continue;

                AttributeCollection members = propDescriptor.Attributes;
                Attribute[]         list    = new Attribute[members.Count];

                // copy the members to the list
                members.CopyTo(list, 0);

                SurrogatePropertyDescriptor surrogateDescriptor = new SurrogatePropertyDescriptor( pane, 
                                                                                                   component, 
                                                                                                   propDescriptor, 
                                                                                                   list
                                                                                                 );
                propertyList.Add(surrogateDescriptor);
            }//end foreach

            PropertyDescriptor[] properties = (PropertyDescriptor[])propertyList.ToArray(typeof(PropertyDescriptor));
            PropertyDescriptorCollection collection = new PropertyDescriptorCollection( properties );

            return collection;
        }

        /// <summary>
        /// Returns the Image to be used when displaying the tab
        /// </summary>
        public override System.Drawing.Bitmap Bitmap
        {
            get 
            {
                return this.bitmap; 
            }
        }

        /// <summary>
        /// Returns the name to be used when displaying the tab.
        /// </summary>
        public override string TabName
        {
            get
            {
                return Infragistics.Shared.SR.GetString( "ControlPanePropertyTabName" );
            }
        }

        #endregion Public

        #region Private

        private System.Drawing.Bitmap GetPropertyPageImage()
        {
            // load the image for the property tab from the embedded assembly resource
            System.IO.Stream stream = typeof( UltraDockManager ).Module.Assembly.GetManifestResourceStream( typeof( UltraDockManager ), "ToolboxBitmaps.CLR2.UltraDockManager.bmp" );

            // and return it
            return System.Drawing.Image.FromStream( stream ) as System.Drawing.Bitmap;
        }

        private IDesignerHost DesignerHost
        {
            get 
            {
                // if there is no service provider available we cannot get the desingerhost
                if ( this.provider == null )
                    return null;

                return this.provider.GetService( typeof( IDesignerHost ) ) as IDesignerHost;                    
            }
        }

        /// <summary>
        /// Returns the first UltraDockManager in the designer container. Null when there is no
        /// provider, host or container, so every caller must check for null.
        /// </summary>
        private UltraDockManager DockManager
        {
            get
            {
                // if we do not have the design host yet, return null
                IDesignerHost dh = this.DesignerHost;
                if ( dh == null )
                    return null;

                // use the DH to fetch the container which in turn provides access to component list
                if ( dh.Container == null )
                    return null;

                // enumerate the components and return the UltraDockManager if found
                foreach ( object component in dh.Container.Components )
                {
                    if ( component is UltraDockManager )
                        return (UltraDockManager)component;
                }//end of foreach

                // fall thru - just in case
                return null;
            }//end of get
        }

        #endregion Private
        #endregion Methods
    }

	#endregion ControlPanePropertyTab Class

}
