using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Drawing;
using System.Drawing.Design;
using System.Security.Permissions;
using Infragistics.Shared;
using Infragistics.Win.Design;

namespace Infragistics.Win.Misc.Design
{
	/// <summary>
	/// Control Designer for the UltraPanel
	/// </summary>
	[PermissionSet(SecurityAction.InheritanceDemand, Name="FullTrust") ]
	[PermissionSet(SecurityAction.LinkDemand, Name="FullTrust") ]
	internal class UltraPanelDesigner : UltraParentControlDesigner
	{
		#region Private Variables
        
		/// <summary>
		/// Built once, on the first read of ActionLists.
		/// </summary>
		private DesignerActionListCollection actionLists;
		private UltraPanelClientAreaDesigner clientAreaDesigner;
		private IDesignerHost designerHost;
		private UltraPanel panel;

		#endregion // Private Variables

		#region Properties

		#region ActionLists

        /// <summary>
        /// Overridden.
        /// </summary>
        public override DesignerActionListCollection ActionLists 
        { 
            get 
            {
                if (this.actionLists == null)
                {
                    this.actionLists = new DesignerActionListCollection();
                    this.actionLists.Add(new UltraPanelActionList(this.panel));
                }
                
                return this.actionLists; 
            }
        }

		#endregion // ActionLists

		#region BorderColor

		/// <summary>
		/// Returns a color that contrasts with the back color of the panel.
		/// </summary>
		private Color BorderColor
		{
			get
			{
				Color backColor = this.Control.BackColor;

				// Example: black has brightness 0 and gets a lighter border, while white has 1 and
				// gets a darker one, so the dashed outline stays visible.
				if (backColor.GetBrightness() < 0.5)
					return ControlPaint.Light(backColor);

				return ControlPaint.Dark(backColor);
			}
		}

		#endregion // BorderColor

		#endregion // Properties

		#region Methods

		#region CanParent

		/// <summary>
		/// Returns true
		/// </summary>
		/// <param name="control"></param>
		/// <returns></returns>
		public override bool CanParent(Control control)
		{
			// Any control is accepted. GetParentForComponent sends it to the client area.
			return true;
		}

		#endregion // CanParent

        #region CreateToolCore

        /// <summary>
		/// Creates the tool in the client area instead of the panel itself
		/// </summary>
		protected override System.ComponentModel.IComponent[] CreateToolCore(ToolboxItem tool, int x, int y, int width, int height, bool hasLocation, bool hasSize)
		{
			// The tool is created through the client area's designer and null is returned, so
			// nothing is added to the panel itself. If that designer is not available yet, no tool
			// is created.
			this.VerifyClientAreaDesigner();
			
			if (this.clientAreaDesigner != null)
				ParentControlDesigner.InvokeCreateTool(this.clientAreaDesigner, tool);

			return null;
		}

        #endregion // CreateToolCore

		#region DrawBorder

		internal void DrawBorder(PaintEventArgs pe, Point borderOrigin)
		{
			// The dashed outline is drawn only when the panel shows no border of its own.
			if (this.panel.BorderStyleResolved != UIElementBorderStyle.None)
				return;

			using(Pen p = new Pen(this.BorderColor))
			{
				p.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
				Rectangle rect = new Rectangle(borderOrigin, this.Control.ClientSize);
				// DrawRectangle covers Width+1 by Height+1 pixels. A 100x50 client size therefore
				// becomes a 99x49 rectangle to stay inside the control.
				rect.Width --;
				rect.Height --;
				pe.Graphics.DrawRectangle(p, rect);
			}
		}

		#endregion // DrawBorder

        #region GetHitTest

        /// <summary>
		/// Invoked by the designer's container when gets mouse action, figures out whether 
		/// the designer or the client area should handle it
		/// </summary>
		/// <param name="point">mouse click point.</param>
		/// <returns>true if designer should handle the mouse action, false if not.</returns>
		protected override bool GetHitTest(Point point)
		{
			bool mouseIsOver = base.GetHitTest(point);

			if (mouseIsOver)
				return true;

			// With custom scrollbars off, a point that the client area's designer claims also
			// counts as handled here.
			if ( this.panel.ShouldDisplayCustomScrollbars == false )
			{
				// verify the clientAreaDesigner
				this.VerifyClientAreaDesigner();

				if (this.clientAreaDesigner != null && this.clientAreaDesigner.InternalGetHitTest(point))
					return true;
			}

			return false;
		}

        #endregion // GetHitTest

		#region GetParentForComponent

		/// <summary>
		/// Overridden.  Gets the parent container for objects dragged from the Toolbox.
		/// </summary>
		/// <param name="component"></param>
		/// <returns></returns>
		protected override Control GetParentForComponent(IComponent component)
		{
			// Toolbox drops are always parented to the client area, never to the panel directly.
			return panel.ClientArea;
		}

		#endregion // GetParentForComponent

		#region Initialize

		/// <summary>
        /// Overridden. Initializes the designer.
        /// </summary>
        /// <param name="component"></param>
		public override void Initialize(IComponent component)
		{
			base.Initialize (component);

			this.designerHost = (IDesignerHost)component.Site.GetService( typeof(IDesignerHost) );

			// VerifyClientAreaDesigner runs before EnableDesignMode, so the cached designer can
			// still be null here. Later calls retry, because the guard only skips when the field
			// is non-null.
			this.panel = component as UltraPanel;

			// Get the clientAreaDesigner
			this.VerifyClientAreaDesigner();
	
			// Enable design mode for the client area.
			this.EnableDesignMode(panel.ClientArea, "ClientArea");


		}

		#endregion // Initialize

		#region OnDragDrop

		/// <summary>
		/// Overridden.  Perform drop onto the UltraPanel
		/// </summary>
		/// <param name="de"></param>
		protected override void OnDragDrop(DragEventArgs de)
		{
			
			this.VerifyClientAreaDesigner();
				
			// Drops are performed by the client area's designer, so dropped controls land in the
			// client area.
			if (this.clientAreaDesigner != null)
				this.clientAreaDesigner.InternalOnDragDrop(de);
		}

		#endregion // OnDragDrop

		#region OnPaintAdornments

		/// <summary>
		/// Performs the custom drawing for the panel.
		/// </summary>
		/// <param name="pe"></param>
		protected override void OnPaintAdornments(PaintEventArgs pe)
		{
			// Drawn at the panel's own origin. The client area designer draws the same outline
			// shifted by its location.
			this.DrawBorder(pe, Point.Empty);
			base.OnPaintAdornments (pe);
		}

		#endregion // OnPaintAdornments

		#region VerifyClientAreaDesigner

		/// <summary>
		/// Ensures that the client area designer is initialized
		/// </summary>
		private void VerifyClientAreaDesigner()
		{
			if ( this.clientAreaDesigner != null )
				return;

			// IDesignerHost.GetDesigner returns null when the client area has no designer yet, so
			// callers check for null.
			this.clientAreaDesigner = (UltraPanelClientAreaDesigner)this.designerHost.GetDesigner( this.panel.ClientArea);
		}

		#endregion // VerifyClientAreaDesigner

		#endregion // Methods

		#region Helper Classes

		#region UltraPanelActionList Class

		/// <summary>
		/// Action list for the UltraPanel.
		/// </summary>
		[PermissionSet(SecurityAction.InheritanceDemand, Name="FullTrust") ]
		[PermissionSet(SecurityAction.LinkDemand, Name="FullTrust") ]
		public class UltraPanelActionList : UltraActionListBase<UltraPanel>
		{
			/// <summary>
			/// Initializes a new instance of the UltraPanelActionList class.
			/// </summary>
			public UltraPanelActionList(UltraPanel product) : base(product) { }

			#region Overrides

			/// <summary>
			/// Creates the action items for the UltraPanel
			/// </summary>
			protected override void CreateActionItems(DesignerActionItemCollection actionItems)
			{
				// The label names the next action: the undock text when the panel is already Fill,
				// otherwise the dock text.
				string displayName = (this.Product.Dock != DockStyle.Fill)
					? SR.GetString("UltraPanelActionList_M_ChangeDock_DisplayName_Dock")
					: SR.GetString("UltraPanelActionList_M_ChangeDock_DisplayName_Undock");

				AddActionMethodItem(actionItems, this, "ChangeDock", displayName, null, null);
				
				
			}

			#endregion // Overrides

			#region Methods

			#region ChangeDock

			/// <summary>
			/// Toggles the dock style of the panel between Fill and None
			/// </summary>
			public void ChangeDock()
			{
				// Read and written through the property descriptor, so the designer sees the
				// change as a normal property edit.
				DockStyle dock = (DockStyle)this.GetPropertyDescriptor( "Dock" ).GetValue(this.Product);

				DockStyle newDock = (dock != DockStyle.Fill) ? DockStyle.Fill : DockStyle.None;

				this.GetPropertyDescriptor( "Dock" ).SetValue( this.Product, newDock );
				// Refreshed so the smart tag label switches between the dock and undock text.
				this.RefreshSmartTagPanel();
			}

			#endregion // ChangeDock

			#endregion // Methods
		}

		#endregion // UltraPanelActionList Class

		#endregion // Helper Classes
	}
}
