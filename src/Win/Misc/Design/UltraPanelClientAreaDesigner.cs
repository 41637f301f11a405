using System;
using System.ComponentModel.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Windows.Forms.Design.Behavior;
using System.ComponentModel;
using System.Drawing;
using System.Security.Permissions;

namespace Infragistics.Win.Misc.Design
{
	/// <summary>
	/// Designer for the client area of the UltraPanel.
	/// </summary>
	[PermissionSet(SecurityAction.InheritanceDemand, Name="FullTrust") ]
	[PermissionSet(SecurityAction.LinkDemand, Name="FullTrust") ]
	internal class UltraPanelClientAreaDesigner : ScrollableControlDesigner
	{
		private UltraPanelClientArea clientArea;
		private IDesignerHost designerHost;
		private UltraPanelDesigner ownerDesigner;
		/// <summary>
		/// True only during OnDragEnter, so a drag keeps the client area selected instead of the
		/// panel.
		/// </summary>
		private bool preventSelectionReplacement = false;

		/// <summary>
		/// The client area may only sit under the panel's designer.
		/// </summary>
		public override bool CanBeParentedTo(IDesigner parentDesigner)
		{
			return parentDesigner is UltraPanelDesigner;
		}
		protected override void Dispose(bool disposing)
		{
			// Unhooks the handler attached in Initialize.
			ISelectionService svc = (ISelectionService)GetService(typeof(ISelectionService));

			if ( svc != null )
				svc.SelectionChanged -= new EventHandler(OnSelectionChanged);

			base.Dispose (disposing);
		}
		public override void DoDefaultAction()
		{
			// Defers to the panel designer, so the panel's default action and glyphs are used for
			// the client area.
			ownerDesigner.DoDefaultAction();
		}
		public override GlyphCollection GetGlyphs(GlyphSelectionType selectionType)
		{
			return ownerDesigner.GetGlyphs(selectionType);
		}
		protected override InheritanceAttribute InheritanceAttribute
		{
			get
			{
				// Takes the attribute from the parent, so the client area reports the same
				// inheritance level as its panel.
				if ( this.clientArea != null && this.clientArea.Parent != null )
					return (InheritanceAttribute) TypeDescriptor.GetAttributes(this.clientArea.Parent)[typeof(InheritanceAttribute)];
				else
					return base.InheritanceAttribute;
			}
		}
		public override void Initialize(IComponent component)
		{
			this.clientArea = component as UltraPanelClientArea;
			// True only while base.Initialize runs.
			this.clientArea.InitializingDesigner = true;
			base.Initialize (component);
			this.clientArea.InitializingDesigner = false;

			this.designerHost = (IDesignerHost)component.Site.GetService( typeof(IDesignerHost) );
			this.ownerDesigner = (UltraPanelDesigner)this.designerHost.GetDesigner( this.clientArea.OwnerPanel );

			PropertyDescriptor lockedProperty = TypeDescriptor.GetProperties(component)["Locked"];
			// Locked is set here and removed from the grid in PreFilterProperties, so it cannot be
			// changed from the designer.
			if (lockedProperty != null && this.clientArea.Parent is UltraPanel)
			{
				lockedProperty.SetValue(component, true);
			}

			// we need to select the panel
			// whenever the client area is selected
			//
			ISelectionService ss = (ISelectionService)this.GetService( typeof(ISelectionService) );

			if (ss != null)
				ss.SelectionChanged += new EventHandler( this.OnSelectionChanged );
			
		}
		protected override void OnDragEnter(DragEventArgs de)
		{
			// Stops OnSelectionChanged from swapping the client area for the panel while a drag
			// enters.
			this.preventSelectionReplacement = true;
			base.OnDragEnter (de);
			this.preventSelectionReplacement = false;
		}
		protected override void OnPaintAdornments(PaintEventArgs pe)
		{
			Point orig = this.Control.Location;
			// Negating the location moves the border into panel coordinates. A client area at
			// (1,1) draws it from (-1,-1), so it lines up with the panel's outline.
			this.ownerDesigner.DrawBorder(pe, new Point(orig.X * -1, orig.Y * -1));
			base.OnPaintAdornments (pe);
		}
		protected override void PreFilterProperties(System.Collections.IDictionary properties)
		{
			base.PreFilterProperties (properties);
			properties.Remove("Modifiers");
			properties.Remove("Locked");
			properties.Remove("GenerateMember");
		}
		public override SelectionRules SelectionRules
		{
			get
			{
				// The client area cannot be moved or resized on its own.
				return SelectionRules.Locked;
			}
		}
		/// <summary>
		/// These expose protected base members to UltraPanelDesigner, which forwards hit tests and
		/// drops here.
		/// </summary>
		internal bool InternalGetHitTest(Point point)
		{
			return base.GetHitTest(point);
		}
		internal void InternalOnDragDrop(DragEventArgs de)
		{
			base.OnDragDrop(de);
		}

		#region OnSelectionChanged

		/// <summary>
		/// Invoked when the selected component changes in the design environment.
		/// </summary>
		/// <param name="sender">The event originator.</param>
		/// <param name="e">The event parameters.</param>
		private void OnSelectionChanged(object sender, EventArgs e)
		{
			
			// there are a few circumstances where we want
			// to just let the clientarea be selected, e.g. while dragging onto the client area
			if (this.preventSelectionReplacement)
				return;

			ISelectionService ss = (ISelectionService)this.GetService( typeof(ISelectionService) );

			// Copied so the list can be edited and then handed back through SetSelectedComponents.
			System.Collections.ArrayList selectedComponents = new System.Collections.ArrayList(ss.GetSelectedComponents() as System.Collections.ICollection);

			// Get the index to the client area and its owner within the selected components collection

			int objectIndex = -1;

			int ownerIndex = -1;

			for (int i = 0; i < selectedComponents.Count; i++)
			{
				if (selectedComponents[i] == this.clientArea)

					objectIndex = i;

				if (selectedComponents[i] == this.clientArea.Owner)

					ownerIndex = i;
			}

			// Return if the client area was not in the selection list

			if (objectIndex < 0)

				return;

			// Replace the clientarea with its owner while preserving the original index, to keep
			// mimimize the affect on the selection order

			if (ownerIndex < 0)

				selectedComponents[objectIndex] = this.clientArea.Owner;

			else
			{
				// The owner is already selected, so only the client area is removed from the collection

				selectedComponents.RemoveAt(objectIndex);

			}

			// Update the selected components with the new collection

			ss.SetSelectedComponents(selectedComponents, SelectionTypes.Replace);

		}

		#endregion // OnSelectionChanged

	}
}
