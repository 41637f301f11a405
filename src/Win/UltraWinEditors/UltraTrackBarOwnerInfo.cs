namespace Infragistics.Win.UltraWinEditors
{
	using System.Drawing;
	using Infragistics.Win.UltraWinEditors;
	using Infragistics.Win;

	/// <summary>
	/// Owner info that uses a track bar.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(true)]
	public class UltraTrackBarOwnerInfo : EmbeddableEditorOwnerBase
	{
		/// <summary>
		/// Every member answers from this one track bar, and ownerContext is never read.
		/// </summary>
		private UltraTrackBar trackBar;

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="trackBar">The track bar.</param>
		public UltraTrackBarOwnerInfo(UltraTrackBar trackBar)
		{
			this.trackBar = trackBar;
		}

		/// <summary>
		/// Whether we are in design mode.
		/// </summary>
		public override bool DesignMode
		{
			get
			{
				// Design mode comes from the track bar itself rather than from this owner.
				return this.trackBar.IsDesignMode;
			}
		}

		/// <summary>
		/// Gets the button style for the track bar.
		/// </summary>
		/// <param name="ownerContext">Must be row, cell, or column.</param>
		/// <param name="buttonStyle">The button style for the track bar.</param>
		/// <returns>True if button style is available; otherwise false.</returns>
		public override bool GetButtonStyle(object ownerContext, out UIElementButtonStyle buttonStyle)
		{
			// Always reports a style, so the editor uses the control's resolved button style.
			buttonStyle = this.trackBar.ButtonStyleResolved;

			return true;
		}

		/// <summary>
		/// Gets the control associated with the track bar.
		/// </summary>
		/// <param name="ownerContext">The owner context.</param>
		/// <returns>The track bar.</returns>
		public override System.Windows.Forms.Control GetControl(object ownerContext)
		{
			return this.trackBar;
		}

		/// <summary>
		/// Gets the data type for the track bar.
		/// </summary>
		/// <param name="ownerContext">Must be row, cell, or column.</param>
		/// <returns>The data type, which is <see cref="System.Int32"/>.</returns>
		public override System.Type GetDataType(object ownerContext)
		{
			// The value type is always int, matching the whole-number range between MinValue and
			// MaxValue.
			return typeof(int);
		}

		/// <summary>
		/// Gets the editor for the track bar.
		/// </summary>
		/// <param name="ownerContext">Must be row, cell, or column.</param>
		/// <returns>The editor.</returns>
		public override EmbeddableEditorBase GetEditor(object ownerContext)
		{
			return this.trackBar.Editor;
		}

		/// <summary>
		/// Gets the editor element from the track bar's UI element.
		/// </summary>
		/// <param name="ownerContext">Must be row, cell, or column.</param>
		/// <returns>The editor element.</returns>
		public override EmbeddableUIElementBase GetEditorElement(object ownerContext)
		{
			UIElement mainUIElement = ((IUltraControlElement)this.trackBar).MainUIElement;

			// There is no element tree yet, so there is no editor element to return.
			if (mainUIElement == null)
				return null;

			// Returns the first descendant of the embeddable type, or null if none exists.
			return mainUIElement.GetDescendant(typeof(EmbeddableUIElementBase)) as EmbeddableUIElementBase;
		}

		/// <summary>
		/// Gets the maximum value for the track bar.
		/// </summary>
		/// <param name="ownerContext">Must be row, cell, or column.</param>
		/// <returns>The maximum value.</returns>
		public override object GetMaxValue(object ownerContext)
		{
			// Boxed int. No check that it is at least MinValue.
			return this.trackBar.MaxValue;
		}

		/// <summary>
		/// Gets the minimum value for the track bar.
		/// </summary>
		/// <param name="ownerContext">Must be row, cell, or column.</param>
		/// <returns>The minimum value.</returns>
		public override object GetMinValue(object ownerContext)
		{
			return this.trackBar.MinValue;
		}

		/// <summary>
		/// Gets the padding for the track bar.
		/// </summary>
		/// <param name="ownerContext">Must be row, cell, or column.</param>
		/// <param name="padding">The padding.</param>
		/// <returns>True if the padding is available; otherwise false.</returns>
		public override bool GetPadding(object ownerContext, out Size padding)
		{
			// Padding is always reported as available, even when it is empty.
			padding = this.trackBar.Padding;

			return true;
		}

		/// <summary>
		/// Gets the value of the track bar.
		/// </summary>
		/// <param name="ownerContext">Must be row, cell, or column.</param>
		/// <returns>The value associated with the track bar.</returns>
		public override object GetValue(object ownerContext)
		{
			// The untyped value is passed on as it is, which may include null.
			return this.trackBar.ValueObject;
		}

		/// <summary>
		/// Returns a whether the value for the track bar is to be displayed with the vertical axis.
		/// </summary>
		/// <param name="ownerContext">Must be row, cell, or column.</param>
		/// <returns>Returns true if the track bar is vertical; otherwise false.</returns>
		public override bool IsVertical(object ownerContext)
		{
			return this.trackBar.Orientation == System.Windows.Forms.Orientation.Vertical;
		}

		/// <summary>
		/// Resolves the appearance for the track bar.
		/// </summary>
		/// <param name="ownerContext">Must be row, cell, or column.</param>
		/// <param name="appearance">The appearance object.</param>
		/// <param name="requestedProps">Flags indicating which appearance properties need to be resolved.</param>
		/// <param name="area">The area of the editor being resolved.</param>
		/// <param name="hotTracking">Whether the element is hot tracked.</param>
		/// <param name="customArea">The custom area name.</param>
		/// <returns>True if the appearance is resolved; otherwise false.</returns>
		public override bool ResolveAppearance(object ownerContext, ref AppearanceData appearance, ref AppearancePropFlags requestedProps, EmbeddableEditorArea area, bool hotTracking, string customArea)
		{
			// Only the Text area takes its appearance from the control. Other areas return false
			// and leave the appearance and flags untouched.
			if (area == EmbeddableEditorArea.Text)
			{
				this.trackBar.ResolveAppearance(ref appearance, ref requestedProps);
				return true;
			}
			return false;
		}
    }
}
