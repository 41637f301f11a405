using System;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinEditors
{
    /// <summary>
    /// EmbeddableEditorOwnerBase class for the UltraCheckEditor.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
	public class CheckControlOwnerInfo : EmbeddableEditorOwnerBase
	{
		#region Private Vars

		/// <summary>
		/// Every owner query is answered from this one control. The ownerContext arguments are
		/// never consulted.
		/// </summary>
		private UltraCheckEditor  ultraCheckEditor = null;

		#endregion Private Vars

		#region Constructor
		/// <summary>
		///	Constructor.
		/// </summary>
		/// <param name="checkEditor">The check editor passed in to the constructor.</param>
		public CheckControlOwnerInfo( UltraCheckEditor checkEditor )
		{
			// The control is not checked for null. Every member except ShowKeyboardCues
			// dereferences it.
			this.ultraCheckEditor = checkEditor;
		}

		#endregion Constructor

		#region EmbeddableEditorOwnerBase OverRides

		/// <summary>
		///	Determining of the control is in DesignModeProperty set.
		/// </summary>
		/// <remarks>
		/// <para class="note"><b>Note: </b>This property is overridden.</para>
		/// </remarks>
		public override bool DesignMode	{ get { return this.CheckControl.IsDesignMode; } }

		/// <summary>
		///	GetControl override.
		/// </summary>
		/// <param name="ownerContext">The current owner context object.</param>
		/// <returns>Returns the check box (Checkbox) control.</returns>
		public override Control GetControl( Object ownerContext)
		{
			return this.CheckControl;
		}
	
		/// <summary>
		///	GetDataType override.
		/// </summary>
		/// <param name="ownerContext">The current owner context object.</param>
		/// <returns>Returns the Boolean type, as this is your data type.</returns>
		public override Type GetDataType( Object ownerContext)
		{
			// The type is reported as Boolean, although GetValue outside edit mode returns a
			// CheckState.
			return typeof( System.Boolean );
		}
		
		/// <summary>
		///	GetFormatInfo override.
		/// </summary>
		/// <param name="ownerContext">The current owner context object.</param>
		/// <param name="format">The formatting to be used; if none is provided a null is passed.</param>
		/// <param name="provider">The object providing formatting details; if not specified, a default null is passed.</param>
		public override void GetFormatInfo( Object ownerContext, out String format, out IFormatProvider provider )
		{
			// Neither a format string nor a format provider is supplied for the value.
			format = null;
			provider = null;
		}
	
		/// <summary>
		///	GetValue override.
		/// </summary>
		/// <param name="ownerContext">The current owner context object.</param>
		/// <returns>Returns the editor's value while it is in edit mode; otherwise the <see cref="UltraCheckEditor.CheckState"/> value of the check box.</returns>
		public override object GetValue( Object ownerContext)
		{
			// While the control is still entering edit mode, the control's CheckState is reported
			// rather than the editor's Value.
			if ( this.CheckControl.CheckEditor.IsInEditMode &&
				!this.CheckControl.IsEnteringEditMode )
				return this.CheckControl.CheckEditor.Value;
			
			return this.CheckControl.CheckState;
		}
	
		/// <summary>
		///	IsEnabled override.
		/// </summary>
		/// <param name="ownerContext">The current owner context object.</param>
		/// <returns>Indicates whether the check box is currently enabled (if set to "True"), or not (if set to "False").</returns>
		public override bool IsEnabled( Object ownerContext)
		{
			return this.CheckControl.Enabled;
		}
		
		/// <summary>
		///	ResolveAppearance override.
		/// </summary>
		/// <param name="ownerContext">The current owner context object.</param>
		/// <param name="appearance">The appearance object.</param>
		/// <param name="requestedProps">The properties requested.</param>
		/// <param name="area">The area in which to resolve the appearance.</param>
		/// <param name="hotTracking">Indicates whether to use the hot-tracking version.</param>
		/// <param name="customArea">The name of the area to resolve.</param>
		/// <returns>Returns "true" during normal use. This allows the designer to specify if the requested appearance property should have been resolved.</returns>
		public override bool ResolveAppearance( object ownerContext, ref AppearanceData appearance, ref AppearancePropFlags requestedProps, EmbeddableEditorArea area, bool hotTracking, string customArea )
		{

			// This merge runs before the control resolves its own appearance, so hot-tracking data
			// is applied first for the requested properties.
			if( hotTracking && this.CheckControl.HasHotTrackingAppearance )
				this.CheckControl.HotTrackingAppearance.MergeData( ref appearance, ref requestedProps );

			if ( area == EmbeddableEditorArea.Custom )
			{
				// For the Custom area, customArea must be a CheckState member name such as
				// "Checked". Enum.Parse is case-sensitive here. It throws ArgumentException for
				// any other text and ArgumentNullException for null.
				CheckState checkState = (CheckState)Enum.Parse( typeof( System.Windows.Forms.CheckState ), customArea );
				
				this.CheckControl.ResolveAppearance( ref appearance, ref requestedProps, checkState  );
				return true;
			}

			this.CheckControl.ResolveAppearance( ref appearance, ref requestedProps );
			return true;
		}

		/// <summary>
		///	ShouldDrawFocus override.
		/// </summary>
		/// <param name="ownerContext">The current owner context object.</param>
		/// <returns>Returns "true" as a default, allowing a focus rectangle to be drawn around the check box location, when needed.</returns>
		public override bool ShouldDrawFocus( Object ownerContext)
		{
			return true;
		}
	
		/// <summary>
		///	IsNullable override.
		/// </summary>
		/// <param name="ownerContext">The current owner context object.</param>
		/// <returns>Returns a Boolean value. Since check boxes are "tri-state", that is <c>Check State</c> can have three values: "Checked", "Unchecked" or "Indeterminate". Therefore, only a "true" value is returned, as the check box can be nullable.</returns>
		public override bool IsNullable( Object ownerContext )
		{
			// Check states include Indeterminate, so null values are always accepted.
			return true;
		}	
		
		#endregion EmbeddableEditorOwnerBase OverRides

		#region ShowHotkeyPrefix

		/// <summary>
		///	ShowHotkeyPrefix override.
		/// </summary>
		/// <param name="ownerContext">The current owner context object.</param>
		/// <returns>Determines whether the shortcut key will underline (Boolean True) or not (Boolean False) the shortcut text, which is denoted by an ampersand (&amp;). The value of UseMnemonic will override the value from ShowKeyboardCues.</returns>
		public override bool ShowHotkeyPrefix(object ownerContext)
		{
			return this.CheckControl.UseMnemonics;
		}
		#endregion ShowHotkeyPrefix

		#region GetGlyphInfo

		/// <summary>
		///	GetGlyphInfo override.
		/// </summary>
		/// <param name="glyphType">Type of the glyph.</param>
		/// <param name="ownerContext">The current owner context object.</param>
		/// <param name="glyphInfo">The glyph info.</param>
		/// <returns>If true is returned, then we assume that the caller should not try to resolve the glyph.</returns>
		public override bool GetGlyphInfo( GlyphType glyphType, object ownerContext, out GlyphInfoBase glyphInfo )
		{
			// Only the Button glyph comes from the control. If the resolved glyph is null, or the
			// glyph is of any other type, base resolution decides.
			if ( glyphType == GlyphType.Button )
			{
				glyphInfo = this.CheckControl.GlyphInfoResolved;
				if ( glyphInfo != null )
					return true;
			}

			return base.GetGlyphInfo( glyphType, ownerContext, out glyphInfo );
		}
		#endregion //GetGlyphInfo

		#region ShowKeyboardCues

		/// <summary>
		///	ShowKeyboardCues override.
		/// </summary>
		/// <param name="ownerContext">The current owner context object.</param>
		/// <returns>Indicates whether keyboard shortcuts are active.</returns>
		public override bool ShowKeyboardCues( Object ownerContext )
		{
			// This is the only member that guards against a missing control.
			if ( null != this.CheckControl )
				return this.CheckControl.ShouldShowKeyboardCues;

			return base.ShowKeyboardCues( ownerContext );
		}

		#endregion //ShowKeyboardCues
		
		// Added to allow user to ask the ultra check for 
		// the control it represents.
		//
		#region CheckControl Property

		private UltraCheckEditor CheckControl
		{
			get 
			{ 
				return this.ultraCheckEditor; 
			}
		}

		#endregion CheckControl Property

		#region GetEditor

		/// <summary>
		///	GetEditor override.
		/// </summary>
		/// <param name="ownerContext">The current owner context object.</param>
		/// <returns>Returns an EmbeddableEditorBase type object representing the editor you use to work with the data in the associated item. For many common types, such as string, int, or decimal, the VarEditor object supports all of the necessary editing and display functions, so you do not need to set up a new editor. </returns>
		public override EmbeddableEditorBase GetEditor(object ownerContext)
		{
			return CheckControl.Editor;		
		}
		#endregion //GetEditor

		/// <summary>
		/// Returns the color in the displayed image that should be treated as transparent.
		/// </summary>
		/// <param name="ownerContext">The current context for which the color is being requested.</param>
		/// <returns>The color to be handled as transparent.</returns>
		public override Color GetImageTransparentColor(object ownerContext)
		{
			return this.CheckControl.ImageTransparentColorResolved;
		}

		/// <summary>
		/// Returns the embeddable editor element instance.
		/// </summary>
		/// <param name="ownerContext">The current owner context object.</param>
		/// <returns>The ui element whos close button and buttons connector will be 
		/// used to facilitate functions provided by each ui element. ie. the 
		/// setting of transparent color will be applied to the image(s) used in 
		/// close button and buttons connector.</returns>
		public override EmbeddableUIElementBase GetEditorElement(object ownerContext)
		{
			UIElement ultraCheckElement = CheckControl.UIElement;

			if (null == ultraCheckElement)
				return null;

			// This returns the first EmbeddableUIElementBase under the control's element. It
			// returns null when the control has no UI element yet.
			return ultraCheckElement.GetDescendant(typeof(EmbeddableUIElementBase)) as EmbeddableUIElementBase;
		}

		public override bool GetButtonStyle( object ownerContext, out UIElementButtonStyle buttonStyle )
		{
			// This always returns true, so the caller uses the control's resolved style instead of
			// resolving its own.
			buttonStyle = this.ultraCheckEditor.ButtonStyleResolved;
			return true;
		}

		/// <summary>
		/// Triggers our impmentation of IAccessible to report the specified event.
		/// </summary>
		/// <param name="ownerContext">The current owner context object.</param>
		public override void AccessibilityNotifyClients( object ownerContext,
														 System.Windows.Forms.AccessibleEvents eventId )
		{
			// The event is forwarded to the control, which reports it through its own
			// accessibility implementation.
			this.ultraCheckEditor.OnEditorAccessibleEventOccurred( eventId );
		}
	}
}
