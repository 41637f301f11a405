namespace Infragistics.Win.UltraWinEditors
{
	using System;
	using System.Drawing;
	using System.Windows.Forms;

	using Infragistics.Win;
	using Infragistics.Win.UltraWinEditors;
	using Infragistics.Win.AppStyling;

	/// <summary>
	/// <see cref="UIElement"/> class used by the <see cref="UltraTrackBar"/>.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(true)]
	public class UltraTrackBarUIElement : ControlUIElementBase
	{
		/// <summary>
		/// Constructor for the <see cref="UltraTrackBarUIElement"/>.
		/// </summary>
		/// <param name="trackBar">The track bar.</param>
		public UltraTrackBarUIElement(UltraTrackBar trackBar)
			: base(trackBar, trackBar)
		{}

		/// <summary>
		/// Initializes the appearance for the element.
		/// </summary>
		/// <param name="appearance">The appearance.</param>
		/// <param name="requestedProps">Flags indicating which appearance properties need to be resolved.</param>
		protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			// The control resolves first, so the properties it supplies win over what the base
			// would fill in afterwards.
			this.TrackBarControl.ResolveAppearance(ref appearance, ref requestedProps);

			base.InitAppearance(ref appearance, ref requestedProps);
		}

		/// <summary>
		/// Positions the child elements by creating, reusing, or deleting as necessary.
		/// </summary>
		protected override void PositionChildElements()
		{
			// The old children are kept so the existing embeddable element can be reused rather
			// than rebuilt on every layout.
			UIElementsCollection existingChildElements = this.childElementsCollection;

			// Set the child element collection to null so a new collection
			// will be ccreated when we add ui elements to the array.
			//
			if ( this.childElementsCollection != null )
				this.childElementsCollection = null;

			// This is null on the first layout, and the editor then creates a new element.
			TrackBarEmbeddableUIElement embeddableUIElement = (TrackBarEmbeddableUIElement)UIElement.ExtractExistingElement(existingChildElements, typeof( TrackBarEmbeddableUIElement), true );
			EmbeddableUIElementBase textElement = this.TrackBarControl.TrackBarEditor.GetEmbeddableElement(
				this,
				this.TrackBarControl.OwnerInfo,
				this.TrackBarControl,
				false,
				false,
				false,
				embeddableUIElement);
			// The editor element fills the whole area inside the borders.
			textElement.Rect = this.RectInsideBorders;
			// Edit mode is entered only once. After that, the element stays live so the slider
			// reacts to input directly.
			if (!this.TrackBarControl.TrackBarEditor.IsInEditMode)
				this.TrackBarControl.TrackBarEditor.EnterEditMode(textElement);
			this.ChildElements.Add(textElement);
		}

		/// <summary>
		/// Sets the rectangle for the element. 
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// This property only determines the rectangle for the UI element. Changing the value of this property 
		/// does not affect the size of the actual control. 
		/// </p>
		/// </remarks>
		/// <remarks>
		/// <p class="note">
		/// <b>Note:</b> This is a read/write property.
		/// </p>
		/// </remarks>
		public override Rectangle Rect
		{
			get
			{
				return base.Rect;
			}
			set
			{
				base.Rect = value;

				// A new rectangle changes the child layout, so the children are positioned again
				// right away.
				this.VerifyChildElements(this.ControlElement, false);
			}
		}

		/// <summary>
		/// Gets the role for the element.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// Returns the element's name from the UIRole declaration which defines its appearance/styling characteristics.
		/// </p>
		/// </remarks>
		/// <remarks>
		/// <p class="note">
		/// <b>Note:</b> This is a read-only property.
		/// </p>
		/// </remarks>
		public override Infragistics.Win.AppStyling.UIRole UIRole
		{
			get
			{
				return StyleUtils.GetRole(
					this.GetComponentRole(),
					StyleUtils.Role.UltraTrackBar );
			}
		}

		/// <summary>
		/// Returns the control of the element as a <see cref="UltraTrackBar"/>.
		/// </summary>
		private UltraTrackBar TrackBarControl
		{
			get
			{
				// This is null if the element is hosted by any control other than an
				// UltraTrackBar.
				return this.Control as UltraTrackBar;
			}
		}
	}
}
