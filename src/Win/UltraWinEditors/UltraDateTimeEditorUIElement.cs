using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinEditors
{
	/// <summary>
	/// Element used to display an UltraDateTimeEditor. 
	/// </summary>
	/// <seealso cref="UltraDateTimeEditor"/>
	/// <seealso cref="DateTimeEditorUIElement"/>
	[System.Runtime.InteropServices.ComVisibleAttribute(true)]
	public class UltraDateTimeEditorUIElement : ControlUIElementBase
	{
		private bool mouseOver;

		/// <summary>
		/// Initializes a new <b>UltraDateTimeEditorUIElement</b>
		/// </summary>
		/// <param name="ultraDateTimeEditor">The <see cref="UltraDateTimeEditor"/> whose activity this element will represent.</param>
		public UltraDateTimeEditorUIElement(UltraDateTimeEditor ultraDateTimeEditor) : base(ultraDateTimeEditor, ultraDateTimeEditor)
		{
		}

		/// <summary>
		/// Repositions child elements.
		/// </summary>
		protected override void PositionChildElements()
		{
			UltraDateTimeEditor control = this.Control as UltraDateTimeEditor;

			// The current children are detached so a new collection is built. The existing editor
			// element is pulled out of them for reuse.
			UIElementsCollection existingElements = this.childElementsCollection;
			this.childElementsCollection = null;

			// obtain any existing element we have since we can reuse it in the child collection
			DateTimeEditorUIElement element = (DateTimeEditorUIElement)UIElement.ExtractExistingElement(
				existingElements, typeof(DateTimeEditorUIElement), true);

				// This runs on every layout, whatever the indentation suggests. Passing the
				// extracted element lets the editor reuse it rather than create a new one.
				element = control.DateTimeEditor.GetEmbeddableElement(this, control.Owner, control, 
					true, false, true, element) as DateTimeEditorUIElement;          

				// The editor fills the area inside borders. This element draws no border of its
				// own.
				element.Rect = this.RectInsideBorders;
					this.ChildElements.Add( element );
		}

		/// <summary>
		/// ResolveAppearance method (Inherited from UIElement)
		/// </summary>
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			UltraDateTimeEditor control = (UltraDateTimeEditor) this.Control;
			control.ResolveAppearance( ref appearance, ref requestedProps );
			base.InitAppearance( ref appearance, ref requestedProps );
		}


		/// <summary>
		/// OnPreMouseDown method (Inherited from UIElement)
		/// </summary>
		protected override bool OnPreMouseDown(ref MouseMessageInfo msgInfo)
		{
			DateTimeEditorUIElement editorElement = this.GetDescendant(typeof(DateTimeEditorUIElement)) as DateTimeEditorUIElement;

			// A mouse down enters edit mode before any other processing and tells the owner.
			// Returning false lets the control continue handling the message.
			if (editorElement != null && !editorElement.Editor.IsInEditMode)
			{
				editorElement.Editor.EnterEditMode(editorElement);
				editorElement.Owner.OnEnterEditor(editorElement.Editor);
			}

			    // if the element is already there we should let the control do its thing
			    //
			    return false;
		}

		/// <summary>
		/// OnMouseEnter method (Inherited from UIElement)
		/// </summary>
		protected internal override void OnMouseEnter()
		{
			// mouseOver is only read when no embeddable child element exists.
			this.mouseOver = true;
			
			UltraDateTimeEditor control = (UltraDateTimeEditor)this.Control;

			// Children are dirtied only when button visibility depends on hover or the control is
			// always in edit mode. This avoids needless relayout.
			if (control.DropDownButtonDisplayStyle == ButtonDisplayStyle.OnMouseEnter ||
				control.SpinButtonDisplayStyle == ButtonDisplayStyle.OnMouseEnter || 
				control.AlwaysInEditMode == true)
				this.DirtyChildElements();

			base.OnMouseEnter();
		}

		/// <summary>
		/// OnMouseLeave method (Inherited from UIElement)
		/// </summary>
		protected internal override void OnMouseLeave()
		{
			this.mouseOver = false;

			UltraDateTimeEditor control = (UltraDateTimeEditor)this.Control;

			if (control.DropDownButtonDisplayStyle == ButtonDisplayStyle.OnMouseEnter ||
				control.SpinButtonDisplayStyle == ButtonDisplayStyle.OnMouseEnter || 
				control.AlwaysInEditMode == true)
				this.DirtyChildElements();

			base.OnMouseLeave();
		}

		/// <summary>
		/// BorderStyle method (Inherited from UIElement)
		/// </summary>
		public override Infragistics.Win.UIElementBorderStyle BorderStyle
		{
			get{ return UIElementBorderStyle.None;}
		}

		/// <summary>
		/// BorderSides method (Inherited from UIElement)
		/// </summary>
		public override Border3DSide BorderSides
		{
			get{ return Border3DSide.All;}
		}

		/// <summary>
		/// Returns a boolean that indicates whether or not the dropdown button should
		/// be displayed.
		/// </summary>
		internal bool ShouldDisplayDropdown
		{
			get
			{
				UltraDateTimeEditor control = (UltraDateTimeEditor)this.Control;

				// OnMouseEnter shows the button when hovered, when editing, or always at design
				// time. Any other style value yields false.
				if( control.DropDownButtonDisplayStyle == ButtonDisplayStyle.Always )
				{
					return true;
				}
				else if (control.DropDownButtonDisplayStyle == ButtonDisplayStyle.Never)
				{
					return false;
				}
				else if(control.DropDownButtonDisplayStyle == ButtonDisplayStyle.OnMouseEnter)
				{
					if(this.IsMouseOverElement || control.DateTimeEditor.IsInEditMode)
						return true;
					else
						return control.IsDesignMode;
				}
				
				return false;
			}
		}

		/// <summary>
		/// Returns a boolean that indicates whether or not the spin buttons should
		/// be displayed.
		/// </summary>
		internal bool ShouldDisplaySpinButtons
		{
			get
			{
				UltraDateTimeEditor control = (UltraDateTimeEditor)this.Control;

				// These are the same rules as ShouldDisplayDropdown, applied to
				// SpinButtonDisplayStyle.
				if (control.SpinButtonDisplayStyle == ButtonDisplayStyle.Always)
				{
					return true;
				}
				else if (control.SpinButtonDisplayStyle == ButtonDisplayStyle.Never)
				{
					return false;
				}
				else if (control.SpinButtonDisplayStyle == ButtonDisplayStyle.OnMouseEnter)
				{
					if (this.IsMouseOverElement || control.DateTimeEditor.IsInEditMode)
						return true;
					else
						return control.IsDesignMode;
				}
				return false;
			}
		}

		/// <summary>
		/// Returns the UIRole that should be used for resolving appearances on the 
		/// element.
		/// </summary>
		public override Infragistics.Win.AppStyling.UIRole UIRole 
		{
			get { return StyleUtils.GetRole(this.GetComponentRole(), StyleUtils.Role.UltraDateTimeEditor ); }
		}

		/// <summary>
		/// Returns a boolean indicating if the mouse is over the container or it's child element.
		/// </summary>
		internal bool IsMouseOverElement
		{
			get 
			{
				// When an embeddable child exists, its hot-tracking state is used. The element's
				// own mouseOver flag is the fallback.
				if ( this.EmbeddableElement != null )
					return this.EmbeddableElement.IsHotTracking;
				
				return mouseOver;
			}
		}

		internal EmbeddableUIElementBase EmbeddableElement
		{
			get 
			{
				// This is searched on every access, not cached. It is null until child elements
				// have been positioned.
				EmbeddableUIElementBase element		= this.GetDescendant( typeof( EmbeddableUIElementBase ) ) as EmbeddableUIElementBase;

				return element;
			}
		}

		#region DrawBackColor
		
		/// <summary>
		/// Draws the background of the control.
		/// </summary>
		/// <param name="drawParams">Drawing parameters.</param>
		protected override void DrawBackColor(ref UIElementDrawParams drawParams)
		{
			// Background is drawn by the embeddable editor elements.
		}		
		#endregion //DrawBackColor

	}
}
