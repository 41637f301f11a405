using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Design;
using System.Runtime.InteropServices;
using System.Security;

using Infragistics.Win;
using Infragistics.Win.UltraWinDock;
using Infragistics.Win.UltraWinDock.Design;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;



namespace Infragistics.Win.UltraWinDock
{
	/// <summary>
	/// Class that contains the content that is associated with a particular 
	/// <see cref="DockableControlPane"/> or <see cref="DockableGroupPane"/>. The 
	/// Pane and Title Bar are drawn outside of the <see cref="DockableWindow"/> 
	/// which represent the boundary location. 
	/// </summary>
	/// <remarks>
	/// <para class="body">
	/// In most cases, the <see cref="DockableWindow"/> is bound to an existing
	/// <b>UserControl</b> or <b>Form</b>. In the cases where there is no existing
	/// control to use, and you only need access to <see cref="DockableControlPane"/> 
	/// properties and methods, the <see cref="DockableWindow"/> may be instantiated 
	/// and bound to the appropriate DockableControlPane.
	/// </para>
	/// <para class="note"><b>Note: </b><see cref="DockableWindow"/> should not 
	/// be given focus and in normal usage cannot be selected.</para>
	/// </remarks>
	[ ToolboxItem(false), Designer(typeof(DockableWindowDesigner)) ]
	[ ComVisible(true) ]
	public class DockableWindow : DockControlBase
	{
		#region Member Variables

		private DockableWindowUIElement		controlElement;
		private DockableControlPane			pane;
        private string                      paneId;
		#endregion //Member Variables

		#region Constructor
        /// <summary>
		/// Creates an instance of a <see cref="DockableWindow"/>.
		/// </summary>
		public DockableWindow() 
		{
			this.UpdateStyles();
        }

        internal string PaneId
        {
            get { return paneId; }
            set { paneId = value; }
        }
		#endregion //Constructor

		#region Public Properties

		#region Pane
		/// <summary>
		/// Returns the associated <see cref="DockableControlPane"/>.
		/// </summary>
		/// <remarks>
		/// <p class="body">Property that returns the <see cref="DockableControlPane"/> 
		/// that is associated with the control. The <see cref="DockableControlPane"/> is the 
		/// element that contains all pane related information including 
		/// Title Bar. You can use the different methods on the <see cref="DockableControlPane"/>
		/// to perform operations.</p>
		/// </remarks>
		[ EditorBrowsable(EditorBrowsableState.Advanced) ]
		[ LocalizedDescription("LD_DockableWindow_P_Pane") ]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public DockableControlPane Pane
		{
			get
			{
				return this.ControlPane;
			}
		}		

		internal DockableControlPane ControlPane
		{
			get
			{
				return this.pane; 
			}
			set
			{
				// Assigning the same pane again returns early, so the change handler is never
				// hooked twice on one pane.
				if (this.pane == value)
					return;

				// Unhook from the outgoing pane before replacing it so that pane stops notifying
				// this window.
				if (this.pane != null)
					this.pane.SubObjectPropChanged -= new Infragistics.Shared.SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);

				this.pane = value;

				// The cached id follows the pane: a null pane clears it, otherwise it takes the
				// pane's internal id string.
				if (null == value)
					this.paneId = null;
				else
					this.paneId = this.pane.InternalIdString;

				// Hook only after the field is set, so the handler is attached to the new pane and
				// not the old one.
				if (this.ControlPane != null)
					this.pane.SubObjectPropChanged += new Infragistics.Shared.SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);

				// An element built earlier is re-pointed at the new pane; when none exists yet, it
				// picks the pane up on creation.
				if (this.controlElement != null)
					this.controlElement.Initialize(this.pane);
			}
		}

		#endregion //Pane

		#endregion //Public Properties

		#region Protected
		/// <summary>
		/// Used for styling and border resolution.
		/// </summary>
		protected override ControlUIElementBase ControlUIElement
		{
			get
			{
				// The element is built lazily and only once an owner exists; until then this
				// returns null.
				if (null == this.controlElement && null != this.Owner) 
				{
					// A non-dock-manager owner makes the cast yield null, and that null is what
					// the element receives.
					this.controlElement = new DockableWindowUIElement(this,this.Owner as UltraDockManager);
					this.controlElement.Initialize(this.ControlPane);
				}	

				return this.controlElement;
			}
		}

		/// <summary>
		/// Overriden.
		/// Returns the rectangle within the control where the user can display their
		/// content.
		/// </summary>
		public override Rectangle DisplayRectangle
		{
			get
			{
				Rectangle baseRectangle = base.DisplayRectangle;

				// Contents margins shrink the area on each side. Example: base 0,0,200x100 with
				// margins L4 R6 T2 B8 gives 4,2,190x90.
				if (this.Pane != null)
				{
					Margins contentsMargins	= this.Pane.ContentsMargins;
			
					baseRectangle.X += contentsMargins.Left;
					baseRectangle.Width  -= (contentsMargins.Left + contentsMargins.Right);

					baseRectangle.Y += contentsMargins.Top;
					baseRectangle.Height -= (contentsMargins.Top + contentsMargins.Bottom);
				}

				return baseRectangle;
			}
		}

		#region HasControlUIElement
		/// <summary>
		/// Indicates if there is an existing ControlElement.
		/// </summary>
		protected internal override bool HasControlUIElement
		{
			// The field is tested first so this check never builds the element through the lazy
			// getter.
			get { return null != this.controlElement && null != this.ControlUIElement; }
		}
		#endregion //HasControlUIElement
			
		#region OnSubObjectPropChanged
		/// <summary>
		/// Called when a sub object owned by the control has changed one one of
		/// its properties.
		/// </summary>
		/// <param name="propChange">Object detailing the specific property that was changed.</param>
		protected override void OnSubObjectPropChanged(PropChangeInfo propChange)
		{
			// Only an element that already exists is dirtied; a change never creates one.
			if (this.HasControlUIElement)
				this.ControlUIElement.DirtyChildElements(true);
		}
		#endregion //OnSubObjectPropChanged

		#region OnLayout

		/// <summary>
		/// Called after a new layout has been applied.
		/// </summary>
		/// <param name="levent"></param>
		protected override void OnLayout(LayoutEventArgs levent)
		{
		}
		#endregion //OnLayout

		#endregion //Protected
	}
}

namespace Infragistics.Win.UltraWinDock.Design
{
	#region DockableWindowDesigner	

	using Infragistics.Win.UltraWinDock.Design;
	using System.Security.Permissions;

	/// <summary>
	/// Designer for the <see cref="DockableWindow"/>.
	/// </summary>
	[ ComVisible(true) ]
	[ PermissionSet(SecurityAction.LinkDemand, Name="FullTrust") ]
	[ PermissionSet(SecurityAction.InheritanceDemand, Name="FullTrust") ]
	public class DockableWindowDesigner : DockableControlDesignerBase
	{
		/// <summary>
		/// Constructor.
		/// </summary>
		public DockableWindowDesigner ()
		{
		}

		/// <summary>
		/// true if can be placed on splitter bar.
		/// </summary>
		/// <param name="element">Element at point.</param>
		/// <param name="pt">Point in client coordinates.</param>
		/// <returns></returns>
		protected override bool IsPointActive (UIElement element, Point pt)
		{
			// Splitters, sliding groups and pane captions stay interactive at design time; other
			// points go to the designer.
			if ( element is PaneSplitterUIElement
				|| null != element.GetAncestor( typeof( PaneSlidingGroupUIElement ) )
				|| null != element.GetAncestor( typeof( PaneCaptionUIElement ) ) )
				return true;

			return false;
		}

		/// <summary>
		/// Specifies which objects designers are valid as a parent for this 
		/// designer's contro/component.
		/// </summary>
		/// <param name="parentDesigner">Designer of the proposed parent.</param>
		/// <returns></returns>
		public override bool CanBeParentedTo (IDesigner parentDesigner )
		{
			// With a designer supplied, only a docking area or an auto-hide control is accepted;
			// base logic handles only the null case.
			if ( null != parentDesigner )
			{
				Control parent = parentDesigner.Component as Control;

				// indicate if the parent is valid
				return parent is WindowDockingArea
					|| parent is AutoHideControl;
			}

			return base.CanBeParentedTo( parentDesigner );
		}

		/// <summary>
		/// Called when the associated component is set.
		/// </summary>
		/// <param name="component">The Component to associate with this 
		/// designer.</param>
		public override void Initialize (IComponent component)
		{
			base.Initialize( component );

			// Removing the hosted control from this window at design time also removes its pane;
			// Dispose unhooks this handler.
			this.Control.ControlRemoved += new ControlEventHandler(this.OnControlRemoved);
		}

		private void OnControlRemoved( object sender, ControlEventArgs e )
		{
			DockableControlPane pane = this.Pane;

			// Act only on a real design-time removal of this pane's own control, and not during
			// repositioning, disposal, unhooking, component initialization or while the removed
			// control is disposing.
			if ( null != pane &&
				false == pane.IsBeingRepositioned &&
				null != pane.Manager &&
				pane.Manager.IsDesignMode &&
				false == pane.Manager.IsDisposing &&
				false == pane.Manager.IsUnhooking &&
				false == pane.Manager.InitializingComponent &&
				pane.Container == this.Control &&
				pane.Control == e.Control &&
				false == e.Control.Disposing)
			{
				IDesignerHost host = this.DesignerHost;
				UltraDockManagerDesigner designer = null;
				UltraDockManager manager = this.DockManager;

				if ( null != host )
				{
					designer = host.GetDesigner( manager ) as UltraDockManagerDesigner;

					// A transaction with an empty description is left alone, and neither the
					// designer nor the manager is told.
					if ( host.InTransaction && host.TransactionDescription == string.Empty )
						return;
				}

				// The designer is told before the pane leaves the collection, while the pane is
				// still registered.
				if ( null != designer )
					designer.RemovingDockableControlPane( pane );

				manager.ControlPanes.Remove( pane );

				// Dock areas left empty by the removal are cleared after the pane is gone.
				manager.RemoveUnreferencedDockAreas();

				if ( null != designer )
					designer.UpdateGlobalVerbState();
			}
		}

		private IDesignerHost DesignerHost
		{
			get
			{
				return this.GetService(typeof(IDesignerHost)) as IDesignerHost;
			}
		}

		private DockableControlPane Pane
		{
			get
			{
				DockableWindow window = this.Control as DockableWindow; 
				return null != window ? window.Pane : null;
			}
		}

		/// <summary>
		/// Disposes the designer.
		/// </summary>
		/// <param name="disposing"></param>
		protected override void Dispose(bool disposing)
		{
			// Must unhook the same handler that Initialize attached.
			if ( disposing )
				this.Control.ControlRemoved -= new ControlEventHandler(this.OnControlRemoved);
				
			base.Dispose (disposing);
		}
	}
	#endregion DockableWindowDesigner
}
