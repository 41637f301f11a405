#region Using directives

using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Design;
using System.ComponentModel;
using System.Runtime.InteropServices;

using Infragistics.Win;


#endregion

namespace Infragistics.Win.UltraWinDock
{
	#region AfterNavigatorClosedEventArgs Class

	/// <summary>
	/// Provides data for the <see cref="UltraDockManager.AfterNavigatorClosed"/> event.
	/// </summary>
	/// <seealso cref="UltraDockManager.AfterNavigatorClosed"/>
	[ComVisible(true)]
	public class AfterNavigatorClosedEventArgs : EventArgs
	{
		#region Member Variables

		/// <summary>
		/// One shared instance serves every raise of the event, since the args carry no data.
		/// </summary>
		private static AfterNavigatorClosedEventArgs instance;


		#endregion // Member Variables

		#region Constructor

		private AfterNavigatorClosedEventArgs() { }

		#endregion // Constructor

		#region Instance

		internal static AfterNavigatorClosedEventArgs Instance
		{
			get
			{
				// Created lazily on first use and reused afterwards.
				if (instance == null)
				{
					instance = new AfterNavigatorClosedEventArgs();
				}
				return instance;
			}
		}

		#endregion // Instance
	}

	#endregion // AfterNavigatorClosedEventArgs Class

	#region BeforeNavigatorDisplayedEventArgs Class

	/// <summary>
	/// Provides data for the <see cref="UltraDockManager.BeforeNavigatorDisplayed"/> event.
	/// </summary>
	/// <seealso cref="UltraDockManager.BeforeNavigatorDisplayed"/>
	[ComVisible(true)]
	public class BeforeNavigatorDisplayedEventArgs : CancelEventArgs
	{
		#region Constructor

		/// <summary>
		/// Initializes a new instance of the <see cref="BeforeNavigatorDisplayedEventArgs"/> class.
		/// </summary>
		public BeforeNavigatorDisplayedEventArgs() { }

		#endregion Constructor
	}

	#endregion // BeforeNavigatorDisplayedEventArgs Class

	#region InitializeNavigatorItemEventArgs Class

	/// <summary>
	/// Provides data for the <see cref="UltraDockManager.InitializeNavigatorItem"/> event.
	/// </summary>
	/// <seealso cref="UltraDockManager.InitializeNavigatorItem"/>
	[ComVisible(true)]
	public class InitializeNavigatorItemEventArgs : EventArgs
	{
		#region Constructor
		/// <summary>
		/// The item is kept rather than copied, so setters here change the list item itself.
		/// </summary>
		internal InitializeNavigatorItemEventArgs(ValueListItem item, bool isMdiChild)
		{
			this.item = item;
			this.isMdiChild = isMdiChild;
		}
		#endregion // Constructor

		#region Public Properties

		/// <summary>
		/// Gets/sets the display text of the item.
		/// </summary>
		/// <remarks>
		/// <p class="body">The <b>DisplayText</b> property specifies the textual label of the 
		/// item being initialized or re-initialized.</p>
		/// </remarks>
		public string DisplayText
		{
			get { return item.DisplayText; }
			set { item.DisplayText = value; }
		}

		/// <summary>
		/// Gets whether the item is for an MdiChild.
		/// </summary>
		/// <remarks>
		/// <p class="body">If the <b>IsMdiChild</b> property returns true, the item represents 
		/// an mdi child, ie. the <see cref="System.Windows.Forms.Form"/> for the tab returned by 
		/// the <see cref="MdiChild"/> property has <see cref="System.Windows.Forms.Form.MdiParent"/> 
		/// not <b>null</b>.</p>
		/// </remarks>
		public bool IsMdiChild
		{
			get { return isMdiChild; }
		}

		/// <summary>
		/// Returns an <see cref="AppearanceBase"/> object that is used to format the item in the <see cref="UltraDockManager.NavigatorSettings"/> object, if specified.
		/// </summary>
		/// <remarks>
		/// Key members of the AppearanceBase class include: <b>BackColor</b>, <b>FontData</b>, and <b>ForeColor</b>.
		/// </remarks>
		/// <see cref="AppearanceBase"/>
		/// <seealso cref="UltraDockManager.NavigatorSettings"/>
		/// <seealso cref="NavigatorSettings.ItemAppearance"/>
		public Infragistics.Win.AppearanceBase ItemAppearance
		{
			get { return item.Appearance; }
		}

		/// <summary>
		/// Gets the MdiChild <see cref="System.Windows.Forms.Form"/> that is the base for the tab or null.
		/// </summary>
		/// <remarks>
		/// <p class="body">If the <see cref="IsMdiChild"/> property returns true, this property will 
		/// return the <see cref="System.Windows.Forms.Form"/> object for the tab. If the 
		/// <see cref="IsMdiChild"/> property returns false, this property returns 
		/// a null reference (<b>Nothing</b> in VB.Net).</p>
		/// </remarks>
		public Form MdiChild
		{
			// DataValue holds either an mdi child Form or a pane, so exactly one of MdiChild and
			// Pane can be non-null for a given item.
			get { return item.DataValue as Form; }
		}

		/// <summary>
		/// Gets the Pane being used to create the item.
		/// </summary>
		/// <remarks>
		/// <p class="body">The <b>Pane</b> property returns the DockablePaneBase-derived object 
		/// (<see cref="DockableControlPane"/> or <see cref="DocumentPane"/>) that this item represents.</p>
		/// </remarks>
		/// <seealso cref="DockableControlPane"/>
		/// <seealso cref="DocumentPane"/>
		/// <seealso cref="InitializeNavigatorItemEventArgs.MdiChild"/>
		public DockablePaneBase Pane
		{
			get { return item.DataValue as DockablePaneBase; }
		}

		#endregion // Public Properties

		#region Private Members

		private ValueListItem item;
		private bool isMdiChild;

		#endregion // Private Members
	}

	#endregion // InitializeNavigatorItemEventArgs Class

	#region InitializeNavigatorItemDescriptionEventArgs Class

	/// <summary>
	/// Provides data for the <see cref="UltraDockManager.InitializeNavigatorItemDescription"/> event.
	/// </summary>
	/// <seealso cref="UltraDockManager.InitializeNavigatorItemDescription"/>
	[ComVisible(true)]
public class InitializeNavigatorItemDescriptionEventArgs : EventArgs
{
	#region Constructor
	/// <summary>
	/// The text properties below read and write the NavigatorItemDescriptionInfo stored in
	/// item.Tag. They require Tag to hold one when the args are built, because the cast leaves the
	/// field null otherwise.
	/// </summary>
	internal InitializeNavigatorItemDescriptionEventArgs( ValueListItem item, bool isMdiChild )
	{
		this.item = item;
		this.isMdiChild = isMdiChild;
		this.navigatorItemDescriptionInfo = item.Tag as NavigatorItemDescriptionInfo;
	}
	#endregion // Constructor

	#region Public Properties

    /// <summary>
    /// Gets/sets the text that displayed in the body of the item's description.
    /// </summary>
    /// <remarks>
    /// <p class="body">The <b>BodyText</b> property specifies the text that should appear in the 
    /// body of the item's description (ie. immediately under the <see cref="HeaderText"/>). By default NOT set.</p>
    /// </remarks>
    /// <seealso cref="BodyText2"/>
    /// <seealso cref="HeaderText"/>
    public string BodyText
    {
        // Writes go to the shared description info, which the description box reads when it lays
        // out its children.
        get { return this.navigatorItemDescriptionInfo.BodyText; }
        set { this.navigatorItemDescriptionInfo.BodyText = value; }
    }

    /// <summary>
    /// Gets/sets the text to display in the second body of the item's description. 
    /// </summary>
    /// <remarks>
    /// <p class="body">The <b>BodyText2</b> property specifies the text that should appear in the 
    /// second body of the item's description (ie. underneath the <see cref="BodyText"/>). By default NOT set.</p>
    /// </remarks>
    /// <seealso cref="BodyText"/>
    /// <seealso cref="HeaderText"/>
    public string BodyText2
    {
        get { return this.navigatorItemDescriptionInfo.BodyText2; }
        set { this.navigatorItemDescriptionInfo.BodyText2 = value; }
    }

    /// <summary>
    /// Gets/sets the header portion of an item's description. 
    /// </summary>
    /// <remarks>
    /// <p class="body">The <b>HeaderText</b> property specifies the text that should appear in 
    /// the header of the item's description. By default, this contains the text that would normally 
    /// appear in the "webtab" (ie. <see cref="InitializeNavigatorItemEventArgs.DisplayText"/>).</p>
    /// </remarks>
    /// <seealso cref="BodyText"/>
    /// <seealso cref="BodyText2"/>
    public string HeaderText
    {
        get { return this.navigatorItemDescriptionInfo.HeaderText; }
        set { this.navigatorItemDescriptionInfo.HeaderText = value; }
    }

	/// <summary>
	/// Gets whether the item is for an MdiChild.
	/// </summary>
	/// <remarks>
	/// <p class="body">If the <b>IsMdiChild</b> property returns true, the item represents 
	/// an mdi child, ie. the <see cref="System.Windows.Forms.Form"/> for the tab returned by 
	/// the <see cref="MdiChild"/> property has <see cref="System.Windows.Forms.Form.MdiParent"/> 
	/// not <b>null</b>.</p>
	/// </remarks>
	public bool IsMdiChild
	{
		get { return this.isMdiChild; }
	}
	
	/// <summary>
	/// Gets the MdiChild <see cref="System.Windows.Forms.Form"/> that is the base for the tab or null.
	/// </summary>
	/// <remarks>
	/// <p class="body">If the <see cref="IsMdiChild"/> property returns true, this property will 
	/// return the <see cref="System.Windows.Forms.Form"/> object for the tab. If the 
	/// <see cref="IsMdiChild"/> property returns false, this property returns 
	/// a null reference (<b>Nothing</b> in VB.Net).</p>
	/// </remarks>
	/// <seealso cref="InitializeNavigatorItemEventArgs.IsMdiChild"/>
	/// <seealso cref="InitializeNavigatorItemEventArgs.MdiChild"/>
	public Form MdiChild
	{
		get { return this.item.DataValue as Form; }
	}

	/// <summary>
	/// Gets the Pane being used to create the item.
	/// </summary>
	/// <remarks>
	/// <p class="body">The <b>Pane</b> property returns the DockablePaneBase-derived object 
	/// (<see cref="DockableControlPane"/> or <see cref="DocumentPane"/>) that this item represents.</p>
	/// </remarks>
	/// <seealso cref="DockableControlPane"/>
	/// <seealso cref="DocumentPane"/>
	/// <seealso cref="InitializeNavigatorItemEventArgs.MdiChild"/>
	public DockablePaneBase Pane
	{
		get { return this.item.DataValue as DockablePaneBase; }
	}

	#endregion // Public Properties

	#region Private Members

	private ValueListItem item;
	private bool isMdiChild;
	private NavigatorItemDescriptionInfo navigatorItemDescriptionInfo;

	#endregion // Private Members
}
	
	#endregion // InitializeNavigatorItemDescriptionEventArgs Class

	#region NavigatorDescriptionBox Class

	/// <summary>
	/// A non-focusable panel in the navigator form that shows the selected item's header and two
	/// body texts.
	/// </summary>
	internal class NavigatorDescriptionBox : UltraControlBase
	{
		#region Member Variables

		private NavigatorDescriptionBoxUIElement controlUIElement = null;
		private NavigatorForm navigatorForm;

		#endregion // Member Variables

		#region Constructor

		public NavigatorDescriptionBox(NavigatorForm navigatorForm)
		{
			this.navigatorForm = navigatorForm;

			// The box is display only. Keeping it out of tab order and selection leaves keyboard
			// focus on the navigator's item list.
			this.TabStop = false;
			this.SetStyle(ControlStyles.Selectable, false);

			// Child elements are built from the selected item, so they must be rebuilt whenever
			// the selection moves.
			this.navigatorForm.SelectedIndexChanged += new EventHandler(this.navigatorForm_SelectedIndexChanged);

			// Windows Forms only accepts a transparent BackColor once this style is enabled, so
			// this line must come before the assignment below.
			this.SetStyle( ControlStyles.SupportsTransparentBackColor, true );
			this.BackColor = Color.Transparent;
		}

		#endregion // Constructor

		#region UltraControlBase Overrides

		/// <summary>
		/// The <see cref="UIElement"/>&nbsp;that is currently displaying the control
		/// </summary>
		protected override ControlUIElementBase ControlUIElement
		{
			get
			{
				if (null == this.controlUIElement)
					this.controlUIElement = new NavigatorDescriptionBoxUIElement(this);

				return this.controlUIElement;
			}
		}

		#endregion // UltraControlBase Overrides

		#region DockManager

		/// <summary>
		/// Returns the dock manager of the owning navigator form.
		/// </summary>
		public UltraDockManager DockManager
		{
			get { return this.navigatorForm.DockManager; }
		}

		#endregion DockManager

		#region NavigatorForm

		/// <summary>
		/// Returns the navigator form that owns the control.
		/// </summary>
		public NavigatorForm NavigatorForm
		{
			get { return this.navigatorForm; }
		}

		#endregion NavigatorForm

		#region ControlUIElement

		/// <summary>
		/// Returns the <see cref="NavigatorDescriptionBoxUIElement"/> for the control.
		/// </summary>
		public NavigatorDescriptionBoxUIElement UIElement
		{
			get { return this.ControlUIElement as NavigatorDescriptionBoxUIElement; }
		}

		#endregion //ControlUIElement

		#region Resolvers

		/// <summary>
		/// Resolution order: the style before control settings, or after them, as orderInfo says.
		/// Then the specific description area appearance is merged, then the general navigator
		/// appearance limited to non-background properties. Last, fallbacks fill whatever is still
		/// unset.
		/// </summary>
		internal void ResolveAppearance(ref Infragistics.Win.AppearanceData appearance, ref Infragistics.Win.AppearancePropFlags requestedProps)
		{
			Infragistics.Win.AppStyling.ResolutionOrderInfo orderInfo;
			Infragistics.Win.AppStyling.UIRole role = StyleUtils.GetRole( this.DockManager, StyleUtils.Role.NavigatorItemDescArea, out orderInfo );
			NavigatorSettings navigatorSettings = this.navigatorForm.NavigatorSettings;

			// A style applied before control info wins over the navigator settings, because
			// merging only fills properties still requested.
			if ( orderInfo.UseStyleBefore )
				role.ResolveAppearance( ref appearance, ref requestedProps, Infragistics.Win.AppStyling.RoleState.Normal );

			if ( orderInfo.UseControlInfo )
			{
				// first pass the specific appearance, then the group
				//
				if ( navigatorSettings.ItemDescriptionAreaAppearance != null )
                    navigatorSettings.ItemDescriptionAreaAppearance.MergeData(ref appearance, ref requestedProps);


				// note - the appearance object on the navigatorSettings object only uses the colors and borders.
				// Since the description box doesn't support gradients, or backgorund images, we need to 
				// preserve the colors and back color style on the appearance object.
				Infragistics.Win.AppearancePropFlags backPropFlags = requestedProps & 
					( AppearancePropFlags.BackColor | 
					  AppearancePropFlags.ImageBackground | 
					  AppearancePropFlags.BackColor2 | 
					  AppearancePropFlags.BackGradientStyle );

				requestedProps = requestedProps & ~backPropFlags;

				if ( navigatorSettings.Appearance != null )
					navigatorSettings.Appearance.MergeData( ref appearance, ref requestedProps );
					

				// The masked flags are restored so a later style pass or the transparent fallback
				// below can still resolve them.
				requestedProps = requestedProps | backPropFlags;
			}

			if (orderInfo.UseStyleAfter)
				role.ResolveAppearance(ref appearance, ref requestedProps, Infragistics.Win.AppStyling.RoleState.Normal);

			// at this point we are representing a panel.
			// back colors that have not been set are transparent
			if ( ( requestedProps & AppearancePropFlags.BackColor ) > 0 &&
				!appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor ) )
			{
				appearance.BackColor = Color.Transparent;
				requestedProps = requestedProps & ~AppearancePropFlags.BackColor;
			}

			if ( ( requestedProps & AppearancePropFlags.BackColor2 ) > 0 &&
				!appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor2 ) )
			{
				appearance.BackColor2 = Color.Transparent;
				requestedProps = requestedProps & ~AppearancePropFlags.BackColor2;
			}

			// With no border color from settings or style, the border matches the navigator form's
			// own border.
			if ( ( requestedProps & AppearancePropFlags.BorderColor ) > 0 &&
				!appearance.HasPropertyBeenSet( AppearancePropFlags.BorderColor ) )
			{
				appearance.BorderColor = this.navigatorForm.BorderColor;
				requestedProps = requestedProps & ~AppearancePropFlags.BorderColor;
			}
		}

		#endregion Resolvers

		#region Events

		/// <summary>
		/// Dirtying the children makes PositionChildElements run again on the next layout, so the
		/// new selection's text is shown.
		/// </summary>
		private void navigatorForm_SelectedIndexChanged(object sender, EventArgs e)
		{
			this.ControlUIElement.DirtyChildElements();
		}

		#endregion
	}

	#endregion NavigatorDescriptionBox Class

	#region NavigatorDescriptionBoxImageAndTextUIElement Class

	/// <summary>
	/// One text block of the description box: header, body or second body, chosen by
	/// descriptionType.
	/// </summary>
	internal class NavigatorDescriptionBoxImageAndTextUIElement : ImageAndTextUIElementEx
	{
		#region Member Variables

		private NavigatorDescriptionType descriptionType;

		#endregion //Member Variables

		#region Constructor

		public NavigatorDescriptionBoxImageAndTextUIElement(UIElement parent, NavigatorDescriptionType descriptionType, Image image, string text)	: base(parent)
		{
			this.descriptionType = descriptionType;
			this.Text = text;
			this.Image = image;
			// Wrapping and multiline let long description text fill the height assigned by the
			// parent instead of being cut to one line.
			this.WrapText = true;
			this.MultiLine = true;
			this.DrawsBackColor = true;
		}

		#endregion Constructor

		#region NavigatorForm

		private NavigatorForm NavigatorForm
		{
			// The element may be hosted in either a NavigatorDescriptionBox or a NavigatorPanel.
			// The result is null when the control is neither.
			get 
			{ 
				Control control = this.Control;
				NavigatorDescriptionBox box = control as NavigatorDescriptionBox;
				if (box!=null)
					return box.NavigatorForm; 

				NavigatorPanel panel = control as NavigatorPanel;
				if (panel!=null)
					return panel.NavigatorForm; 

				return null;
			}
		}

		#endregion NavigatorForm

		#region InitAppearance

		/// <summary>
		/// Resolves the appearance of the element from the navigator's item description settings.
		/// </summary>
		/// <param name="appearance"></param>
		/// <param name="requestedProps"></param>
		protected override void InitAppearance(ref Infragistics.Win.AppearanceData appearance, ref Infragistics.Win.AppearancePropFlags requestedProps)
		{
			// Navigator resolution runs before the base so that the description settings for this
			// text type are merged first and take precedence.
			this.NavigatorForm.ResolveItemDescriptionAppearance(ref appearance, ref requestedProps, this.descriptionType);

			base.InitAppearance (ref appearance, ref requestedProps);
		}

		#endregion InitAppearance

		#region UIRole

		/// <summary>
		/// Returns the ui role for this element
		/// </summary>
		public override Infragistics.Win.AppStyling.UIRole UIRole
		{
			get
			{
				UltraDockManager manager = this.NavigatorForm.DockManager;

				// Each description type maps to its own style role, so header and body texts can
				// be styled separately.
				StyleUtils.Role role = Infragistics.Win.UltraWinDock.NavigatorForm.DescriptionTypeToStyleRole(this.descriptionType);

				if ( manager == null )
					return null;

				return StyleUtils.GetRole( manager, role );
			}
		}

		#endregion UIRole
	}

	#endregion NavigatorDescriptionBoxImageAndTextUIElement Class

	#region NavigatorDescriptionBoxUIElement Class

	/// <summary>
	/// Root element of the description box. It lays out the header and two body elements top to
	/// bottom inside an inset area.
	/// </summary>
	internal class NavigatorDescriptionBoxUIElement : ControlUIElementBase
	{
		private const int OUTER_LABEL_PADDING = 6;
		private const int INNER_HEADER_PADDING = 2;

		#region Constructor
		public NavigatorDescriptionBoxUIElement(NavigatorDescriptionBox control) : base(control, control.DockManager)
		{
		}
		#endregion //Constructor

		#region DrawBorders

		/// <summary>
		/// Draw the border of the element
		/// </summary>
		/// <param name="drawParams"></param>
		protected override void DrawBorders(ref UIElementDrawParams drawParams)
		{
			// The solid border is drawn one pixel outside RectInsideBorders, in the 7-pixel margin
			// that property reserves.
			drawParams.DrawBorders(UIElementBorderStyle.Solid, Border3DSide.All, Rectangle.Inflate(this.RectInsideBorders, 1, 1));

			base.DrawBorders (ref drawParams);
		}

		#endregion DrawBorders

		#region InitAppearance

		/// <summary>
		/// Resolves the appearance of the element from the owning description box.
		/// </summary>
		/// <param name="appearance"></param>
		/// <param name="requestedProps"></param>
		protected override void InitAppearance(ref Infragistics.Win.AppearanceData appearance, ref Infragistics.Win.AppearancePropFlags requestedProps)
		{
			this.DescriptionBox.ResolveAppearance(ref appearance, ref requestedProps);
			
			base.InitAppearance (ref appearance, ref requestedProps);
		}

		#endregion InitAppearance

		#region PositionChildElements

		protected override void PositionChildElements()
		{
			// Children are rebuilt from scratch on every layout pass, not reused.
			this.ChildElements.Clear();

			NavigatorForm navigatorForm = this.DescriptionBox.NavigatorForm;
			NavigatorItemDescriptionInfo info = navigatorForm.SelectedItemDescriptionInfo;
			// With no selected item the box is left empty and shows only its background and
			// border.
			if (info==null)
				return;

			// initialize the rects of the children
			Rectangle rectInsideBorders = Rectangle.Inflate( this.RectInsideBorders, -6, -6 );

			NavigatorDescriptionBoxImageAndTextUIElement headerUIElement = new NavigatorDescriptionBoxImageAndTextUIElement(this, NavigatorDescriptionType.Header, navigatorForm.ImageForHeaderText, info.HeaderText );
            // Only the font is resolved here, and only to measure the header's height before the
            // element itself is drawn.
            AppearanceData appData = new AppearanceData();
            AppearancePropFlags requestedProps = AppearancePropFlags.FontData;
            this.DescriptionBox.NavigatorForm.ResolveItemDescriptionAppearance(ref appData, ref requestedProps, NavigatorDescriptionType.Header);
            Font headerFont = appData.CreateFont(this.DescriptionBox.Font);
            // A font created from the appearance belongs to this method and is disposed after
            // measuring. The control's own font is used as a fallback and is never disposed here.
            bool headerFontDispose = headerFont != null;
            if (!headerFontDispose)
                headerFont = this.DescriptionBox.Font;
            // Header height is the font height plus 2 pixels above and below. A 13-pixel font
            // gives 17.
            int headerTextHeight = headerFont.Height + INNER_HEADER_PADDING * 2;
            if (headerFontDispose)
                headerFont.Dispose();

            headerUIElement.Rect = new Rectangle(rectInsideBorders.Location, new Size(rectInsideBorders.Width, headerTextHeight));
			this.ChildElements.Add(headerUIElement);

			// the body text1
			NavigatorDescriptionBoxImageAndTextUIElement body1UIElement = new NavigatorDescriptionBoxImageAndTextUIElement(this, NavigatorDescriptionType.Body, null, info.BodyText );

			// Body one gets half of the height left below the header, rounded down by integer
			// division.
			int body1Height = (rectInsideBorders.Height - headerTextHeight)/2;
			body1UIElement.Rect = new Rectangle( new Point( headerUIElement.Rect.Left,  headerUIElement.Rect.Bottom ) , new Size( rectInsideBorders.Width, body1Height ) );
			this.ChildElements.Add(body1UIElement);

			// the body text2
			NavigatorDescriptionBoxImageAndTextUIElement body2UIElement = new NavigatorDescriptionBoxImageAndTextUIElement(this, NavigatorDescriptionType.Body2, null, info.BodyText2 );

			// Body two takes everything that remains, so the odd pixel lands here and the three
			// heights always add up to the inset height. Example: 174 - 17 = 157, body one 78,
			// body two 79.
			int body2Height = rectInsideBorders.Height - (headerTextHeight+body1Height);
			body2UIElement.Rect = new Rectangle( new Point( body1UIElement.Rect.Left,  body1UIElement.Rect.Bottom ) ,  new Size( rectInsideBorders.Width, body2Height ) );
			this.ChildElements.Add(body2UIElement);
		}

		#endregion PositionChildElements

		#region RectInsideBorders

		/// <summary>
		/// The rectangle inside the control's borders
		/// </summary>
		public override Rectangle RectInsideBorders
		{
			get
			{
				// Reserves 7 pixels on each side for the border drawn in DrawBorders.
				return Rectangle.Inflate( this.Rect, -7, -7 );
			}
		}

		#endregion RectInsideBorders

		#region UIRole

		public override Infragistics.Win.AppStyling.UIRole UIRole
		{
			get
			{
				UltraDockManager manager = this.DescriptionBox.DockManager;

				if ( manager == null )
					return null;

				// Returns no role when the box has no dock manager, so no style is applied.
				return StyleUtils.GetRole( manager, StyleUtils.Role.NavigatorItemDescArea );
			}
		}

		#endregion UIRole

		#region Private Vars

		#region DescriptionBox

		/// <summary>
		/// Null when the element is hosted by any other control type.
		/// </summary>
		private NavigatorDescriptionBox DescriptionBox
		{
			get { return this.Control as NavigatorDescriptionBox; }
		}

		#endregion DescriptionBox

		#endregion Private Vars
	}

	#endregion NavigatorDescriptionBoxUIElement Class
}
