using System;
using System.ComponentModel.Design;
using System.Collections;
using System.Security.Permissions;
using System.Windows.Forms;
using System.Windows.Forms.Design;

using System.Diagnostics.CodeAnalysis;
using Infragistics.Win.Design;


namespace Infragistics.Win.UltraWinTabControl.Design
{
	/// <summary>
	/// Control designer for the <see cref="UltraTabPageControl"/>.
	/// </summary>
	[ PermissionSet( SecurityAction.LinkDemand, Name = "FullTrust" ) ]
	[ PermissionSet( SecurityAction.InheritanceDemand, Name = "FullTrust" ) ]
	[ System.Runtime.InteropServices.ComVisible(false) ]
	public class UltraTabPageControlDesigner : UltraScrollableControlDesigner
	{
		#region Instance Fields
		/// <summary>
		/// Set once the tab control's verbs are merged into the base verb collection, so repeated
		/// Verbs reads do not add them again.
		/// </summary>
		private bool customVerbsAdded = false;
		private ISelectionService iss = null;
		private DesignerActionListCollection actionLists = null;

		#endregion // Instance Fields

		#region Sub-Class Methods

		#region CanBeParentedTo

		/// <summary>
		/// Returns whether this control designer can be parented to the specified parent designer.
		/// </summary>
		/// <param name="parentDesigner">The designer of the parent control.</param>
		/// <returns>True if the control associated with this designer can be parented to the control associated with the parentDesigner, false if it cannot be.</returns>
		public override bool CanBeParentedTo(IDesigner parentDesigner)
		{
			// A page may only sit directly on a tab control; a null designer or any other parent
			// is refused.
			if ( parentDesigner == null || ! (parentDesigner.Component is UltraTabControlBase ) )
				return false;

			return true;
		}

		#endregion // CanBeParentedTo

		#region CanParent

		/// <summary>
		/// Returns whether this control designer can be parented to the control represented by the specified control designer. 
		/// </summary>
		/// <param name="controlDesigner">The designer for the control.</param>
		/// <returns>True if the control represented by this designer can parent the control represented by the specified designer, false if it cannot be parented.</returns>
		public override bool CanParent( ControlDesigner controlDesigner )
		{
			// Pages cannot nest, so another page designer is never accepted as a child.
			return ! ( controlDesigner is UltraTabPageControlDesigner );
		}

		#endregion // CanParent

		#region CanParent

		/// <summary>
		/// Returns whether this control designer can be parented to the control represented by the specified control. 
		/// </summary>
		/// <param name="control">Control to check.</param>
		/// <returns>True if the control can be parented, false otherwise.</returns>
		public override bool CanParent( Control control )
		{
			return ! ( control is UltraTabPageControl );
		}

		#endregion // CanParent

		#region Dispose
		/// <summary>
		/// Releases the resources used by the designer
		/// </summary>
		/// <param name="disposing">True if called by Dispose(); otherwise false if called from the finalizer.</param>
		protected override void Dispose( bool disposing )
		{
			// Unhook only on explicit disposal, while the selection service reference is still
			// held.
			if ( disposing && null != this.iss )
			{
				this.iss.SelectionChanged -= new EventHandler( this.OnSelectionChanged );
				this.iss = null;
			}

			base.Dispose ( disposing );
		}
		#endregion // Dispose

		#region Initialize
		/// <summary>
		/// Called when the control designer is initialized.
		/// </summary>
		/// <param name="component">Component to associate the designer with.</param>
		public override void Initialize( System.ComponentModel.IComponent component)
		{
			base.Initialize ( component );

			// The selection handler is attached at most once, and only for tab page controls.
			if ( null == this.iss && component is UltraTabPageControl )
			{
				this.iss = (ISelectionService)this.GetService( typeof( ISelectionService ) );

				if ( null != this.iss )
					this.iss.SelectionChanged += new EventHandler( this.OnSelectionChanged );
			}
		}
		#endregion // Initialize

		#region OnMouseHover
		/// <summary>
		/// Called when the mouse pointer rests on the control.
		/// </summary>
		protected override void OnMouseHover()
		{
		}
		#endregion // OnMouseHover
		#endregion	// Sub-Class Methods

		#region Properties

		#region SelectionRules

		/// <summary>
		/// Returns a value indicating the rules that determine if the associated control can be moved or resized.
		/// </summary>
		public override System.Windows.Forms.Design.SelectionRules SelectionRules
		{
			get
			{
				SelectionRules rules = base.SelectionRules;

				// Clearing move and all four resize flags and adding Locked keeps the page's
				// bounds fixed to the tab control's client area.
				rules = rules & ~( SelectionRules.Moveable | SelectionRules.RightSizeable | SelectionRules.LeftSizeable | SelectionRules.TopSizeable | SelectionRules.BottomSizeable );

				rules |= SelectionRules.Locked;

				return rules;
			}
		}

		#endregion // SelectionRules

		#region TargetControl

		/// <summary>
		/// The control that should receive the regular moved, resized, etc. messages.
		/// </summary>
		/// <seealso cref="TargetControl"/>
		public override Control TargetControl
		{
			get
			{
				UltraTabPageControl tabPageControl = this.Control as UltraTabPageControl;
				// Move and resize messages go to the owning tab control when there is one;
				// otherwise the page handles them itself.
				if ( null != tabPageControl && null != tabPageControl.TabControl )
					return tabPageControl.TabControl;

				return tabPageControl;
			}
		}

		#endregion // TargetControl

		#region Verbs

		/// <summary>
		/// Retrieves the list of verbs available in the floating bar menu in the Form Editor.
		/// </summary>
		public override DesignerVerbCollection Verbs
		{
			get
			{
				DesignerVerbCollection verbs = base.Verbs;

				UltraTabControlBase ultraTabControl = this.TabControl;
				if ( null != ultraTabControl )
				{
					// Verbs are merged only the first time a non-null collection is seen, but
					// their enabled state is refreshed on every read.
					if ( ! this.customVerbsAdded && null != verbs )
					{
						ultraTabControl.DesignTimeVerbs.AddVerbs( verbs );
						this.customVerbsAdded = true;
					}

					ultraTabControl.DesignTimeVerbs.SetVerbsEnabledStatus( );
				}

				return verbs;
			}
		}

		#endregion // Verbs
 		#region TabControl & TabPage

		private UltraTabControlBase TabControl
		{
			get
			{
				UltraTabPageControl tabPageControl = this.TabPageControl;
				return null != tabPageControl ? tabPageControl.TabControl : null;
			}
		}

		private UltraTabPageControl TabPageControl
		{
			get
			{
				return this.Control as UltraTabPageControl;
			}
		}

		#endregion // TabControl & TabPage

		#region ActionLists

		/// <summary>
		/// Gets a collection of DesignerActionList objects.
		/// </summary>
		public override DesignerActionListCollection ActionLists
		{
			get
			{
				if (this.actionLists == null)
				{
					#region Moved

					// Built lazily once and cached for the designer's lifetime.
					this.actionLists = new DesignerActionListCollection();

					this.actionLists.Add( new DesignerActionList( this.Control ) );

					#endregion // Moved
				}
				
				return this.actionLists;

			}
		}

		#endregion // ActionLists

		#endregion // Properties

		#region Methods

		#region OnSelectionChanged

		private void OnSelectionChanged( object sender, EventArgs e )
		{
			// Strip controls are skipped, as is a page with no owning tab control or one that has
			// been disposed.
			if ( null == this.TabPageControl || null == this.TabControl || this.TabControl.IsDisposed || this.TabControl is UltraTabStripControl )
				return;
			
			if ( null != this.iss )
			{
				// Two passes over the selection: a direct hit on this page wins before any
				// descendant check, and either one brings this page's tab to the front.
				ICollection selectedComps = this.iss.GetSelectedComponents( );
					
                foreach (object currentSelectedObject in selectedComps)
				{
                    if (currentSelectedObject == this.TabPageControl)
                    {
                        this.TabControl.SelectedTab = this.TabPageControl.Tab;
                        return;
                    }
				}

                foreach (object currentSelectedObject in selectedComps)
				{
                    Control currentSelectedControl = currentSelectedObject as Control;
                    while (currentSelectedControl != null)
                    {
                        // Walks up the parent chain so a control nested at any depth inside this
                        // page also brings its tab forward.
                        if (currentSelectedControl.Parent == this.Control)
                        {
                            this.TabControl.SelectedTab = this.TabPageControl.Tab;
                            return;
                        }

                        currentSelectedControl = currentSelectedControl.Parent;
                    }
				}
			}
		}

		#endregion // OnSelectionChanged

		#endregion // Methods

	}
}
