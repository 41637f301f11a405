/*
 * Builds a borderless, topmost popup that shows dockable panes and MDI child forms in up to two
 * NavigatorList controls, so the user can move between them by keyboard and activate one. The
 * constructor moves the caller's ValueList items into new lists and lays them out side by side
 * under header labels. It can add a preview panel, a description box or header and footer panels,
 * then sizes the form to fit the screen. Once the handle exists, an initial selection is posted
 * asynchronously, and list selection and activation are raised again as the form's own events. The
 * form closes itself on deactivation, on any key that is not a navigation key, or when Ctrl is
 * released and requireCtrlKeyDown is set.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.ComponentModel;
using System.Windows.Forms;
using System.ComponentModel.Design;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinDock
{
	/// <summary>
	/// Summary description for NavigatorForm.
	/// </summary>
	internal class NavigatorForm : Form, IOwnedForm
	{
		#region Constants

		/// <summary>
		/// Used as the DockPadding on every side, added around the computed size by Inflate, and
		/// subtracted twice from the height in ConstrainingSize.
		/// </summary>
		private const int BORDER_WIDTH = 1;

		/// <summary>
		/// Added above and below the font height of each header label; a font height of 13 gives a
		/// label height of 13 + 3 * 2 = 19.
		/// </summary>
		private const int INNER_LABEL_PADDING = 3;

		/// <summary>
		/// Has the same Rounded4 value that OnHandleCreated passes when it builds the rounded
		/// window region.
		/// </summary>
		internal const UIElementBorderStyle VS2008FormBorderStyle = UIElementBorderStyle.Rounded4;

		#endregion // Constants

		#region Private Variables
		/// <summary>
		/// Source of NavigatorSettings, style roles, ImageList and the host control; the properties
		/// that read NavigatorSettings dereference it, so the form needs the full constructor.
		/// </summary>
		private UltraDockManager dockManager;
		private System.ComponentModel.Container components;
		/// <summary>
		/// Read only by SetInitialSelectedIndexAsync, and only when no active pane is listed, to
		/// choose which MDI list entry starts selected.
		/// </summary>
		private Form activeMdiChild;
		/// <summary>
		/// When set and a pane list exists, SetInitialSelectedIndexAsync selects this pane's entry
		/// first.
		/// </summary>
		private DockablePaneBase activePane;
		/// <summary>
		/// Holds the constructor's style only for the five values its switch lists; any other value
		/// leaves the field at the enum's default.
		/// </summary>
		private UIElementButtonStyle buttonStyle;
		/// <summary>
		/// Created lazily by ControlElement and reused on each paint.
		/// </summary>
		private NavigatorFormUIElement controlElement;
		private NavigatorDescriptionBox descriptionBox;
		private NavigatorPanel footerPanel;
		private NavigatorLabel headerLabelMdi;
		private NavigatorLabel headerLabelPane;
		private NavigatorPanel headerPanel;
		/// <summary>
		/// Top-docked transparent strip that holds both header labels. CalculateFormSize leaves it
		/// out of the bounding box and adds its height separately.
		/// </summary>
		private System.Windows.Forms.Panel listHeaderLabelPanel;
		private NavigatorPanel mainAreaPanel;
		/// <summary>
		/// Null when no MDI children were passed in; HasMdiList and most layout branches test this.
		/// </summary>
		private NavigatorList navListMdi;
		/// <summary>
		/// Null when no panes were passed in; HasPaneList tests this.
		/// </summary>
		private NavigatorList navListPanes;
		private NavigatorPreviewPanel previewPanel;
		/// <summary>
		/// When true, OnKeyUp activates the current item and closes the form as soon as Control is
		/// no longer part of a released key's data.
		/// </summary>
		private bool requireCtrlKeyDown;
		private ShadowManager shadowManager;
		/// <summary>
		/// When true, the MDI fallback in SetInitialSelectedIndexAsync starts on the last item
		/// instead of the second one.
		/// </summary>
		private bool wasShiftKeyDownInitially;
		#endregion Private Variables

		#region Public Events

		/// <summary>
		/// Raised only for non-negative list selections; deselection to -1 is filtered out in
		/// OnNavigatorListSelectedIndexChanged.
		/// </summary>
		public event EventHandler SelectedIndexChanged;
		
		/// <summary>
		/// Raised when a list reports activation, and also from OnKeyUp when Ctrl is released in
		/// requireCtrlKeyDown mode.
		/// </summary>
		public event EventHandler SelectedItemActivated;

		#endregion Public Events

		#region Constructor (s)
		/// <summary>
		/// Runs only the designer setup, leaving dockManager null.
		/// </summary>
		public NavigatorForm()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Stores the state, builds and sizes all child controls through LoadControls, then adds
		/// the border padding and the shadow.
		/// </summary>
		public NavigatorForm( UltraDockManager dockManager, bool requireCtrlKeyDown,
			ValueList panes, ValueList mdiChildren, NavigatorSettings navSettings,
			DockablePaneBase activePane, Form activeMdiChild, UIElementButtonStyle buttonStyle, bool isShiftKeyDown ) :
			this()
		{
			this.dockManager = dockManager;
			this.requireCtrlKeyDown = requireCtrlKeyDown;
			this.activeMdiChild = activeMdiChild;
			this.activePane = activePane;

            // Default and Borderless are stored here, but ButtonStyleItem and
            // ButtonStyleScrollButton map both to Flat when they compute a fallback.
            switch ( buttonStyle )
            {
                case UIElementButtonStyle.Default:
                case UIElementButtonStyle.Office2003ToolbarButton:
                case UIElementButtonStyle.VisualStudio2005Button:
                case UIElementButtonStyle.Office2007RibbonButton:
                case UIElementButtonStyle.Borderless:
                    this.buttonStyle = buttonStyle;
                    break;
            }

			// Must follow the dockManager assignment above, because label and font-height
			// calculations inside LoadControls read dockManager and its NavigatorSettings.
			this.LoadControls( panes, mdiChildren, navSettings );

			// Only read later, by SetInitialSelectedIndexAsync, which runs after the handle is
			// created, so assigning it after layout is enough.
			wasShiftKeyDownInitially = isShiftKeyDown;

			// A one-pixel padding leaves a ring of the form's own surface around the docked
			// panels, and OnPaint fills that ring by drawing ControlElement.
			this.DockPadding.All = BORDER_WIDTH;

			// Show a nice shadow border
			shadowManager = new ShadowManager( this, Rectangle.Empty );
		}
		#endregion Constructor (s)

		#region Dispose
		/// <summary>
		/// Disposes the designer container and the shadow only when called with disposing true.
		/// Nulling shadowManager means a repeated call does not dispose it again.
		/// </summary>
		protected override void Dispose ( bool disposing )
		{
			if ( disposing )
			{
				if(components != null)
					components.Dispose();

				if ( shadowManager != null )
				{
					shadowManager.Dispose();
					shadowManager = null;
				}
			}
			base.Dispose( disposing );
		}
		#endregion Dispose

		#region Windows Form Designer generated code
		/// <summary>
		/// Borderless, hidden from the taskbar, manually positioned and topmost. KeyPreview lets
		/// the form's OnKeyUp see key releases while a list has focus.
		/// </summary>
		private void InitializeComponent()
		{
			// 
			// NavigatorForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size( 5, 13 );
			this.ClientSize = new System.Drawing.Size( 292, 266 );
			this.ControlBox = false;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.KeyPreview = true;
			this.Name = "NavigatorForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "NavigatorForm";
			this.TopMost = true;
		}
		#endregion Windows Form Designer generated code

		#region OnDeactivate
		/// <summary>
		/// When a handle exists, closing is posted with BeginInvoke, so Close runs after the
		/// deactivation message has been handled. CloseFormHelper checks again whether the form was
		/// disposed in the meantime.
		/// </summary>
		protected override void OnDeactivate( EventArgs e )
		{
			base.OnDeactivate( e );
			if ( this.IsHandleCreated )
				this.BeginInvoke( new MethodInvoker( this.CloseFormHelper ) );
			else
				this.Close();
		}
		#endregion OnDeactivate

		#region OnHandleCreated
		/// <summary>
		/// Rounds the window region in the VisualStudio2008 style, then posts the initial selection
		/// so it runs after the form has painted.
		/// </summary>
		protected override void OnHandleCreated ( EventArgs e )
		{
			base.OnHandleCreated( e );

            // The region is built from the size at handle creation. A SecurityException is
            // ignored, so the window stays rectangular in that case.
            if (this.NavigatorSettings.IsVisualStudio2008StyleDialog)
            {
                try
                {
                    Rectangle bounds = new Rectangle(Point.Empty, this.Size);
                    this.Region = DrawUtility.CreateBorderRegion(bounds, UIElementBorderStyle.Rounded4);
                }
                catch (System.Security.SecurityException)
                {
                    // in low trust environments we cannot set the region
                }
            }

			// We need to first show the dialog then activate the list control to avoid flickering.
			// 
			base.BeginInvoke( new MethodInvoker( this.SetInitialSelectedIndexAsync ) );
		}		
		#endregion OnHandleCreated

		#region OnKeyUp
		/// <summary>
		/// Because KeyPreview is on, this sees key releases from the focused list. In
		/// requireCtrlKeyDown mode any key-up whose KeyData lacks the Control modifier, such as the
		/// release of Ctrl itself, fires activation and closes the form. Otherwise it does nothing
		/// extra.
		/// </summary>
		protected override void OnKeyUp(KeyEventArgs e)
		{
			base.OnKeyUp (e);

			if ( false == this.requireCtrlKeyDown )
				return;

			if ( Keys.Control != ( e.KeyData & Keys.Control ) )
			{
				this.FireSelectedItemActivated();

				this.Close( );
			}
		}
		#endregion OnKeyUp

		#region OnPaint
		/// <summary>
		/// ControlElement's rectangle is reset to the client area on every paint, so size changes
		/// since the last paint are picked up before drawing inside the clip rectangle.
		/// </summary>
		protected override void OnPaint( PaintEventArgs e )
		{
			base.OnPaint( e );

			this.ControlElement.Rect = this.ClientRectangle;
			this.ControlElement.Draw( e.Graphics, e.ClipRectangle, true, AlphaBlendMode.Optimized  );
		}
		#endregion OnPaint

		#region OnShown
		/// <summary>
		/// Shows the shadow created in the constructor before the base raises Shown.
		/// </summary>
		protected override void OnShown( EventArgs e )
		{	
			// Don't call SetInitialSelectedIndex here. It will not show the label text
			// right when the dialog is shown. Soon as you hit the down arrow key on it then
			// the initial item's text becomes visible. This is probably because the list control
			// initially needs to receive paint before it can display the label text correctly.
			// We need to do this in OnHandleCreated.
			// 

			// Initialize the shadow
			this.shadowManager.Show();

			base.OnShown (e);
		}
		#endregion OnShown

		#region CalculateFormSize

		/// <summary>
		/// Returns the outer form size needed for the layout. It takes the bounding box of the
		/// lists in mainAreaPanel, adds the heights of the stacked panels, grows it for the
		/// preview, and adds the border. Example: a pane list at (0,19) of 200x150 and an MDI list
		/// at (200,19) of 180x150 give top 19 and bottom 169. The 19-pixel label strip makes bottom
		/// 188, and Inflate(1,1) yields 382x171.
		/// </summary>
		private System.Drawing.Size CalculateFormSize( bool constrained )
		{
			int left = int.MaxValue, top = int.MaxValue,
				right = int.MinValue, bottom = int.MinValue;

			// Header and footer panels are children of the form, not of mainAreaPanel, so they
			// never enter this loop and are added below.
			foreach( Control ctrl in mainAreaPanel.Controls )
			{
				if ( ctrl is NavigatorDescriptionBox ||
					ctrl is NavigatorPreviewPanel ||
					ctrl == this.listHeaderLabelPanel )
					continue;

				if ( ctrl.Left < left )
					left = ctrl.Left;
				if ( ctrl.Top < top )
					top = ctrl.Top;

				if ( ctrl.Right > right )
					right = ctrl.Right;
				if ( ctrl.Bottom > bottom )
					bottom = ctrl.Bottom;
			}

			// The lists sit below the label strip, so their box starts at the strip's height and
			// the strip itself must be added back to reach the true bottom.
			if ( null != this.listHeaderLabelPanel )
				bottom = bottom + this.listHeaderLabelPanel.Height;

			if ( this.HasDescriptionBox )
				bottom = bottom + this.descriptionBox.Height;

			if ( null != this.footerPanel )
				bottom = bottom + this.footerPanel.Height;

			if ( null != this.headerPanel )
				bottom = bottom + this.headerPanel.Height;

			// The 213-pixel width set in LoadControls is added to the right edge. The height is
			// raised so the preview area gets at least 210 pixels plus all stacked panels.
			if ( null != this.previewPanel )
			{
				// When the preview panel is present then make the height of the
				// form to accomodate the preview comfortably, with extra room for
				// the description and caption text.
				// 
				int heightNeeded = 210;

				if ( null != this.descriptionBox )
					heightNeeded += this.descriptionBox.Height;
				if ( null != this.footerPanel )
					heightNeeded += this.footerPanel.Height;
				if ( null != this.headerPanel )
					heightNeeded += this.headerPanel.Height;
				if ( null != this.listHeaderLabelPanel )
					heightNeeded += this.listHeaderLabelPanel.Height;

				// With top 19, a 19-pixel label strip and no other panels, heightNeeded is 229, so
				// bottom becomes at least 248.
				bottom = Math.Max( bottom, top + heightNeeded );

				right = right + this.previewPanel.Width;
			}

			Rectangle rect = Rectangle.FromLTRB( left, top, right, bottom );
			rect.Inflate( BORDER_WIDTH, BORDER_WIDTH );

			// The unconstrained size is used as the reference for how much width the screen takes
			// away.
			if ( false == constrained )
				return rect.Size;

			// Rectangle.Intersect returns an empty rectangle when the two do not overlap, so the
			// size returned in that case is zero.
			Rectangle screenBounds = Infragistics.Win.Utilities.ScreenFromRectangle(this.DesktopBounds).Bounds;
			Rectangle intersection = Rectangle.Intersect( screenBounds, rect );

			return intersection.Size;
		}

		#endregion CalculateFormSize

		#region CloseFormHelper
		/// <summary>
		/// Target of the posted close from OnDeactivate; skipping disposed or disposing forms keeps
		/// Close from running on a torn-down form.
		/// </summary>
		private void CloseFormHelper()
		{
			if ( false == this.IsDisposed && false == this.Disposing )
				this.Close();
		}
		#endregion CloseFormHelper

		#region CreateDescriptionBox
		/// <summary>
		/// The height is the three description font heights plus 60; with fonts of 15, 13 and 13 it
		/// is 101.
		/// </summary>
		private NavigatorDescriptionBox CreateDescriptionBox()
		{
			NavigatorDescriptionBox descBox = new NavigatorDescriptionBox( this );
			descBox.Height = this.GetItemDescriptionFontHeight( NavigatorDescriptionType.Header ) +
				this.GetItemDescriptionFontHeight( NavigatorDescriptionType.Body ) + 
				this.GetItemDescriptionFontHeight( NavigatorDescriptionType.Body2 ) + 60;

			return descBox;
		}
		#endregion CreateDescriptionBox

		#region CreateFooterPanel
		/// <summary>
		/// The height is the Body2 font height plus 16, so 29 for a 13-pixel font; LoadControls
		/// docks it to the bottom of the form itself.
		/// </summary>
		private NavigatorPanel CreateFooterPanel()
		{
			NavigatorPanel retVal = new NavigatorPanel( this, StyleUtils.Role.NavigatorDialogFooter );
			retVal.Dock = DockStyle.Bottom;
			retVal.Height = this.GetItemDescriptionFontHeight( NavigatorDescriptionType.Body2 ) + 16;

			return retVal;
		}
		#endregion CreateFooterPanel

		#region CreateHeaderLabel
		/// <summary>
		/// The label's height comes from the font its own appearance resolves. A font created for
		/// this is disposed after measuring; when CreateFont returns null, the form's font is used
		/// and left undisposed.
		/// </summary>
		private NavigatorLabel CreateHeaderLabel( string caption, bool bold )
		{
			NavigatorLabel retVal = new NavigatorLabel( this.dockManager, caption );

			AppearanceData appData = new AppearanceData();
			AppearancePropFlags requestedProps = AppearancePropFlags.FontData;

			if (null != retVal)
			{
				retVal.ResolveAppearance(ref appData, ref requestedProps);
                
				// Now that we resolve the settings, compute the height using the default label font.
				// Otherwise we end up with extra space that will appear as BackColor. The Image from
				// the Button role's Appearance won't be used by the control element here.
				//
                Font labelFont = appData.CreateFont(this.Font);
                bool createdFont = null != labelFont;
                if (!createdFont)
                    labelFont = this.Font;

                retVal.Height = labelFont.Height + INNER_LABEL_PADDING * 2;

                if (createdFont)
                    labelFont.Dispose();
            }

			return retVal;
		}
		#endregion CreateHeaderLabel

		#region CreateHeaderPanel

		/// <summary>
		/// The height is the Header font height plus the Body font height plus 30, for example 15 +
		/// 13 + 30 = 58.
		/// </summary>
		private NavigatorPanel CreateHeaderPanel()
		{
			NavigatorPanel retVal = new NavigatorPanel( this, StyleUtils.Role.NavigatorDialogHeader );
			retVal.Dock = DockStyle.Top;
			retVal.Height = this.GetItemDescriptionFontHeight( NavigatorDescriptionType.Header ) +
				this.GetItemDescriptionFontHeight( NavigatorDescriptionType.Body ) + 30;

			return retVal;
		}

		#endregion CreateHeaderPanel

		#region CreateNavigatorList

		/// <summary>
		/// Moves the items out of the given ValueList into the new list, so the caller's list is
		/// empty afterwards. The list starts at an oversized size for LoadControls' AutoFit, and
		/// its key, selection and activation events are routed to this form.
		/// </summary>
		private NavigatorList CreateNavigatorList( ValueList items, int maxColumns, int maxItemsPerColumn )
		{
			NavigatorList navList = new NavigatorList( this, maxColumns, maxItemsPerColumn );

			// All is read into an array before Clear, so the loop walks a snapshot rather than the
			// collection that is being emptied.
			object[] allItems = items.ValueListItems.All;
			items.ValueListItems.Clear( );
			foreach ( ValueListItem item in allItems )
				navList.Items.ValueListItems.Add( item );
			
			// Trying to get Preview to size properly vertically and horiz. 
			// Min panel size is set after AutoFit.
			navList.Size = new Size( 9999, 9999 );

			// Lets OnNavigatorListKeyDown close the form on keys the list does not use.
			navList.KeyDown += new KeyEventHandler( this.OnNavigatorListKeyDown );
			navList.SelectedIndexChanged += new EventHandler( this.OnNavigatorListSelectedIndexChanged );
			navList.SelectedItemActivated += new EventHandler( this.OnNavigatorListSelectedItemActivated );

			return navList;
		}
		#endregion CreateNavigatorList

		#region DescriptionTypeToStyleRole

		/// <summary>
		/// Header and Body2 map to their own roles, and every other value, Body included, maps to
		/// the Body role.
		/// </summary>
		internal static StyleUtils.Role DescriptionTypeToStyleRole( NavigatorDescriptionType descriptionType )
		{
			switch ( descriptionType )
			{
				case NavigatorDescriptionType.Header:
					return StyleUtils.Role.NavigatorItemDescHeader;
				case NavigatorDescriptionType.Body2:
					return StyleUtils.Role.NavigatorItemDescBody2;
				default:
					return StyleUtils.Role.NavigatorItemDescBody;
			}

		}

		#endregion DescriptionTypeToStyleRole

		#region FireSelectedIndexChanged
		/// <summary>
		/// Does nothing when there are no subscribers; the sender is always the form, not the list.
		/// </summary>
		private void FireSelectedIndexChanged()
		{
			if ( null != this.SelectedIndexChanged )
				this.SelectedIndexChanged( this, EventArgs.Empty );
		}
		#endregion FireSelectedIndexChanged

		#region FireSelectedItemActivated
		private void FireSelectedItemActivated()
		{
			if ( null != this.SelectedItemActivated )
				this.SelectedItemActivated( this, EventArgs.Empty );
		}
		#endregion FireSelectedItemActivated

		#region GetItemDescriptionFontHeight

		/// <summary>
		/// Resolves only font data for the given description type and returns its pixel height.
		/// When no font can be created, the form's font is measured and is not disposed. The
		/// finally block disposes a created font even after its height has been read for the return
		/// value.
		/// </summary>
		private int GetItemDescriptionFontHeight( NavigatorDescriptionType descriptionType )
		{
			AppearanceData adTemp = new AppearanceData( );
			AppearancePropFlags requestedPropsTemp = AppearancePropFlags.FontData;
			this.ResolveItemDescriptionAppearance( ref adTemp, ref requestedPropsTemp, descriptionType );

			// Create a font first and then use that to get the font height.
			//
			Font fnt = adTemp.CreateFont( this.Font );
			bool disposeFont = true;

			try
			{
				if ( null == fnt )
				{
					fnt = this.Font;
					disposeFont = false;
				}

				return fnt.Height;
			}
			finally
			{
				if ( disposeFont )
					fnt.Dispose( );
			}
		}

		#endregion GetItemDescriptionFontHeight

		#region GetItemIndexFromMdiChild

		/// <summary>
		/// A linear scan comparing DataValue with == on object, which is reference equality. It
		/// returns -1 when there is no MDI list or no match, and that value goes straight into
		/// SelectedIndex.
		/// </summary>
		private int GetItemIndexFromMdiChild( Form mdiChild )
		{
			if ( this.HasMdiList )
			{
				for ( int i = 0; i < this.navListMdi.ItemCount; i++ )
				{
					if ( this.navListMdi.Items.ValueListItems[i].DataValue == mdiChild )
						return i;
				}
			}

			// Not found. 
			return -1;
		}
		#endregion GetItemIndexFromMdiChild

		#region GetItemIndexFromPane

		/// <summary>
		/// Same reference-equality scan over the pane list. A pane that is not listed gives -1,
		/// which leaves the pane list with nothing selected.
		/// </summary>
		private int GetItemIndexFromPane( DockablePaneBase pane )
		{
			if ( this.HasPaneList )
			{
				for ( int i = 0; i < this.navListPanes.ItemCount; i++ )
				{
					if ( this.navListPanes.Items.ValueListItems[i].DataValue == pane )
						return i;
				}
			}

			// Not found. 
			return -1;
		}
		#endregion GetItemIndexFromPane

		#region GetNavigatorListFromItem

		/// <summary>
		/// Identifies the owning list by comparing the item's ValueList with each list's Items; it
		/// returns null for an item from neither list.
		/// </summary>
		private NavigatorList GetNavigatorListFromItem( ValueListItem item )
		{
			if ( null != this.navListMdi && this.navListMdi.Items == item.ValueList )
				return this.navListMdi;
			else if ( null != this.navListPanes && this.navListPanes.Items == item.ValueList )
				return this.navListPanes;
			else
				return null;
		}

		#endregion GetNavigatorListFromItem

		#region LoadControls
		/// <summary>
		/// Creates the panels and lists in dependency order, positions the lists left to right,
		/// narrows a list if the screen is too small, and sets the final form size. With no items
		/// in either input, it stops before any sizing, and the form keeps its designer size of
		/// 292x266.
		/// </summary>
		private void LoadControls( ValueList panes, ValueList mdiChildren,
			NavigatorSettings navSettings )
		{
			// mainAreaPanel fills the form inside the border padding; every list, the preview and
			// the description box go inside it.
			this.mainAreaPanel = new NavigatorPanel( this, StyleUtils.Role.NavigatorDialog );
			this.mainAreaPanel.Dock = DockStyle.Fill;
			this.Controls.Add( this.mainAreaPanel );

			// The header label strip is added before any list, then sized below to the taller of
			// the two labels.
			this.listHeaderLabelPanel = new System.Windows.Forms.Panel( );
			this.listHeaderLabelPanel.Dock = DockStyle.Top;
			this.listHeaderLabelPanel.BackColor = Color.Transparent;
			this.mainAreaPanel.Controls.Add( this.listHeaderLabelPanel );

			// A list and its label are created only when its source has items, so either list can
			// be absent and later code checks HasPaneList or HasMdiList.
			if ( null != panes && panes.ValueListItems.Count > 0 )
			{
				this.navListPanes = this.CreateNavigatorList( panes, navSettings.PaneListMaxColumns, 
                    navSettings.MaxItemsPerColumn );
				this.navListPanes.Name = "Panes NavigatorList";
				this.mainAreaPanel.Controls.Add( this.navListPanes );

				this.headerLabelPane = this.CreateHeaderLabel( navSettings.PaneListCaption, true );
				this.listHeaderLabelPanel.Controls.Add( this.headerLabelPane );
			}
			
			if ( null != mdiChildren && mdiChildren.ValueListItems.Count > 0 )
			{
				this.navListMdi = this.CreateNavigatorList( mdiChildren, navSettings.MdiListMaxColumns, 
                    navSettings.MaxItemsPerColumn );
				this.navListMdi.Name = "MDI Children NavigatorList";
				this.mainAreaPanel.Controls.Add( this.navListMdi );

				this.headerLabelMdi = this.CreateHeaderLabel( navSettings.MdiListCaption, true );
				this.listHeaderLabelPanel.Controls.Add( this.headerLabelMdi );
			}

			if ( ! this.HasMdiList && ! this.HasPaneList )
				return;

			// The strip takes the taller label's height; labels of 19 and 21 pixels give a
			// 21-pixel strip.
			int headerLabelHeight	= null == this.headerLabelPane	? 0 : headerLabelPane.Height;
			int mdiHeaderLabelHeight= null == this.headerLabelMdi	? 0 : headerLabelMdi.Height;
			int h = Math.Max( headerLabelHeight, mdiHeaderLabelHeight );
			this.listHeaderLabelPanel.Height = h;


			// We have to create the preview panel first because both the header
			// and the description panels need reference to it.
			//

			// Preview Panel
			if ( navSettings.IsPreviewVisibleResolved )
			{
				// BringToFront changes the z-order, which WinForms uses to decide the order in
				// which docked siblings claim space in mainAreaPanel.
				this.previewPanel = new NavigatorPreviewPanel( this );
				this.previewPanel.Dock = DockStyle.Right;
				this.previewPanel.Width = 213;
				this.mainAreaPanel.Controls.Add( this.previewPanel );
				this.previewPanel.BringToFront( );
			}

			// BelowList docks a description box at the bottom of mainAreaPanel. HeaderAndFooter
			// docks the footer and header on the form itself. Any other location adds neither.
			switch ( navSettings.ItemDescriptionLocationResolved )
			{
				case NavigatorItemDescriptionLocation.BelowList:
					this.descriptionBox = this.CreateDescriptionBox( );
					this.descriptionBox.Dock = DockStyle.Bottom;
					this.descriptionBox.Name = "Description Box";
					this.mainAreaPanel.Controls.Add( this.descriptionBox );
					break;

				case NavigatorItemDescriptionLocation.HeaderAndFooter:
					this.footerPanel = this.CreateFooterPanel( );
					this.Controls.Add( this.footerPanel );

					this.headerPanel = this.CreateHeaderPanel( );
					this.Controls.Add( this.headerPanel );
					break;
			}

			// Make sure the form is not too big for the screen and they can see
			// list caption labels as well as the outermost items fully.
			// 
			this.DesktopBounds = Infragistics.Win.Utilities.ScreenFromRectangle(this.DesktopBounds).Bounds;

			// Labels start at the top-left and lists start just below the label strip. Each list
			// moves the next start point right by its width, so a 200-pixel-wide pane list puts
			// the MDI list at x 200.
			Point topLeftPoint		= Point.Empty;
			Point listPoint			= topLeftPoint;

			listPoint.Offset( 0, this.listHeaderLabelPanel.Height );

			Size autoFitSize;

			if ( this.HasPaneList )
			{
				this.navListPanes.Location = listPoint;
				// AutoFit sizes the pane list to its items; its returned width sets where the MDI
				// list begins.
				autoFitSize = this.navListPanes.AutoFit();

				listPoint.Offset( autoFitSize.Width, 0 );
				
				this.headerLabelPane.Location = topLeftPoint;
				
				// Since we don't use the preffered width to resize the form anymore so
				// use the actual list width.
				//
				this.headerLabelPane.Width = this.navListPanes.Width;
				topLeftPoint.Offset( this.headerLabelPane.Width, 0 );
			}

			if ( this.HasMdiList )
			{
				this.navListMdi.Location = listPoint;
				this.navListMdi.AutoFit();

				this.headerLabelMdi.Location = topLeftPoint;

				// Since we don't use the preffered width to resize the form anymore so
				// use the actual list width.
				//
				this.headerLabelMdi.Width = this.navListMdi.Width;
			}

			// MinimumSize is set to 1x1 before the size calculation below.
			this.MinimumSize = new Size( 1, 1 );

			// Make sure the form area inside its borders is of a proper size.
			// 
			Size idealFormSize = this.CalculateFormSize( false );
			Size constrainedFormSize = this.CalculateFormSize( true );
			int diff = idealFormSize.Width - constrainedFormSize.Width;

			if ( 0 < diff )
			{
				if ( this.HasMdiList )
				{
					this.navListMdi.Width = this.navListMdi.Width - diff;
					this.navListMdi.AutoFit( true );
					this.headerLabelMdi.Width = this.navListMdi.Width;
				}
				else
				{
					this.navListPanes.Width = this.navListPanes.Width - diff;
					this.navListPanes.AutoFit( true );
					this.headerLabelPane.Width = this.navListPanes.Width;
				}
			}

			// Make sure the form shows the largest height possible given the screen dimensions.
			// Also make sure the form is not too small.
			// 
			this.Size = this.CalculateFormSize( true );

			// Line up heights of the navigator lists so we don't have any gaps between them.
			if ( this.navListPanes != null && this.navListMdi != null &&
				this.navListPanes.Height != this.navListMdi.Height )
			{
				if ( this.navListPanes.Height < this.navListMdi.Height )
					this.navListPanes.Height = this.navListMdi.Height;
				else
					this.navListMdi.Height = this.navListPanes.Height;
			}
		}
		#endregion LoadControls

		#region OnNavigatorListKeyDown
		/// <summary>
		/// Return is left for the list, which reports activation through SelectedItemActivated;
		/// keys listed here keep the form open, and any other key closes it without activating.
		/// </summary>
		private void OnNavigatorListKeyDown( object sender, KeyEventArgs e )
		{
			// Any key other than navigation, Return, Shift, Control or Tab closes the popup without
			// activating anything.
			if ( e.KeyCode != Keys.Up	 &&
				e.KeyCode != Keys.Down   &&
				e.KeyCode != Keys.Left   &&
				e.KeyCode != Keys.Right  &&
				e.KeyCode != Keys.Return &&
				e.KeyCode != Keys.ShiftKey &&
				e.KeyCode != Keys.ControlKey &&
				e.KeyCode != Keys.Tab )
			{
				this.Close();
			}
		}
		#endregion OnNavigatorListKeyDown

		#region OnNavigatorListSelectedIndexChanged
		/// <summary>
		/// Deselections to -1, such as those DeactivateList makes when focus moves between lists,
		/// are ignored, so subscribers only see real selections. Update repaints synchronously
		/// right after the event.
		/// </summary>
		private void OnNavigatorListSelectedIndexChanged( object sender, EventArgs e )
		{
			NavigatorList nl = sender as NavigatorList;
			if ( nl.SelectedIndex < 0 )
				return;

			this.FireSelectedIndexChanged();

			// Since we're not using "registered" appearances, we need to update the navigator list
			// items areas.
			// 
			this.Update(); // Update this form and all its controls.
		}
		#endregion OnNavigatorListSelectedIndexChanged

		#region OnNavigatorListSelectedItemActivated
		/// <summary>
		/// Re-raises the list's activation with the form as the sender.
		/// </summary>
		private void OnNavigatorListSelectedItemActivated( object sender, EventArgs e )
		{
			this.FireSelectedItemActivated();
		}
		#endregion OnNavigatorListSelectedItemActivated

		#region ResolveItemDescriptionAppearance

		/// <summary>
		/// Resolves appearance for one description part in layers: the description role and the
		/// header or body settings, then the header or footer area in HeaderAndFooter mode, then
		/// the item description area and the general Appearance, and finally hard-coded defaults.
		/// The same appearance and flags flow through every layer, and each default applies only if
		/// its property is still requested and unset.
		/// </summary>
		internal void ResolveItemDescriptionAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps, NavigatorDescriptionType descriptionType )
		{
			// ----------------------------------------------------------------------------
			bool isHeader = NavigatorDescriptionType.Header == descriptionType;

			NavigatorSettings navSettings = this.NavigatorSettings;

			AppStyling.ResolutionOrderInfo resolutionOrder;
			// Every before, control and after triple below is copied from this one
			// resolutionOrder, so all layers follow the description role's order.
			AppStyling.UIRole itemDescriptionRole = StyleUtils.GetRole( this.DockManager, DescriptionTypeToStyleRole( descriptionType ), out resolutionOrder );
			AppStyling.UIRole itemDescAreaRole = StyleUtils.GetRole( this.DockManager, StyleUtils.Role.NavigatorItemDescArea );
			AppStyling.UIRole footerRole = StyleUtils.GetRole( this.DockManager, StyleUtils.Role.NavigatorDialogFooter );
			AppStyling.UIRole headerRole = StyleUtils.GetRole( this.DockManager, StyleUtils.Role.NavigatorDialogHeader );

			// Could have used these 'if' statements inline, but it would have taken up 
			// more horizontal space which is limited due to 80 character limit.
			bool useDescRoleBefore, useControlInfoDesc, useDescRoleAfter;
			bool useAreaRoleBefore, useControlInfoArea, useAreaRoleAfter;
			bool useFooterRoleBefore, useControlInfoFooter, useFooterRoleAfter;
			bool useHeaderRoleBefore, useControlInfoHeader, useHeaderRoleAfter;

			useDescRoleBefore = resolutionOrder.UseStyleBefore;
			useControlInfoDesc= resolutionOrder.UseControlInfo;
			useDescRoleAfter = resolutionOrder.UseStyleAfter;

			useAreaRoleBefore = resolutionOrder.UseStyleBefore;
			useControlInfoArea= resolutionOrder.UseControlInfo;
			useAreaRoleAfter = resolutionOrder.UseStyleAfter;

			useFooterRoleBefore = resolutionOrder.UseStyleBefore;
			useControlInfoFooter= resolutionOrder.UseControlInfo;
			useFooterRoleAfter = resolutionOrder.UseStyleAfter;

			useHeaderRoleBefore = resolutionOrder.UseStyleBefore;
			useControlInfoHeader= resolutionOrder.UseControlInfo;
			useHeaderRoleAfter = resolutionOrder.UseStyleAfter;

			if ( useDescRoleBefore )
				itemDescriptionRole.ResolveAppearance( ref appearance, ref requestedProps, AppStyling.RoleState.Normal );

			if ( useControlInfoDesc )
			{
				if ( isHeader )
				{
					if ( navSettings.ItemDescriptionHeaderAppearance != null )
						navSettings.ItemDescriptionHeaderAppearance.MergeData( ref appearance, ref requestedProps );
				}
				else
				{
					if ( navSettings.ItemDescriptionBodyAppearance != null )
						navSettings.ItemDescriptionBodyAppearance.MergeData( ref appearance, ref requestedProps );
				}
			}
			
			if ( useDescRoleAfter )
				itemDescriptionRole.ResolveAppearance( ref appearance, ref requestedProps, AppStyling.RoleState.Normal );
			// ----------------------------------------------------------------------------

			// Save the back color so we don't overwrite it by the Appearance property
			// of the footer.
			//
			AppearancePropFlags savedBackColorProps = requestedProps & 
				( AppearancePropFlags.BackColor	| AppearancePropFlags.ImageBackground | 
				  AppearancePropFlags.BackColor2 | AppearancePropFlags.BackGradientStyle );
			requestedProps &= ~savedBackColorProps;

			// In HeaderAndFooter mode, Header and Body text takes the header panel's appearance
			// and Body2 takes the footer's, matching where each is drawn.
			if ( navSettings.ItemDescriptionLocationResolved == NavigatorItemDescriptionLocation.HeaderAndFooter )
			{
				switch ( descriptionType )
				{
					case NavigatorDescriptionType.Header:
					case NavigatorDescriptionType.Body:
						// ----------------------------------------------------------------------------
						if ( useHeaderRoleBefore )
							headerRole.ResolveAppearance( ref appearance, ref requestedProps, AppStyling.RoleState.Normal );

						if ( useControlInfoHeader && navSettings.HasHeaderAreaAppearance )
							navSettings.HeaderAreaAppearance.MergeData( ref appearance, ref requestedProps );

						if ( useHeaderRoleAfter )
							headerRole.ResolveAppearance( ref appearance, ref requestedProps, AppStyling.RoleState.Normal );
						// ----------------------------------------------------------------------------
						break;
					case NavigatorDescriptionType.Body2:
						// ----------------------------------------------------------------------------
						if ( useFooterRoleBefore )
							footerRole.ResolveAppearance( ref appearance, ref requestedProps, AppStyling.RoleState.Normal );

						if ( useControlInfoFooter && navSettings.HasFooterAreaAppearance )
							navSettings.FooterAreaAppearance.MergeData( ref appearance, ref requestedProps );

						if ( useFooterRoleAfter )
							footerRole.ResolveAppearance( ref appearance, ref requestedProps, AppStyling.RoleState.Normal );
						// ----------------------------------------------------------------------------
						break;
				}
			}

			// ----------------------------------------------------------------------------
			if ( useAreaRoleBefore )
				itemDescAreaRole.ResolveAppearance( ref appearance, ref requestedProps, AppStyling.RoleState.Normal );

			if ( useControlInfoArea )
			{
				if ( navSettings.ItemDescriptionAreaAppearance != null )
					navSettings.ItemDescriptionAreaAppearance.MergeData( ref appearance, ref requestedProps );

				if ( navSettings.Appearance != null )
					navSettings.Appearance.MergeData( ref appearance, ref requestedProps );
			}

			if ( useAreaRoleAfter )
				itemDescAreaRole.ResolveAppearance( ref appearance, ref requestedProps, AppStyling.RoleState.Normal );
			// ----------------------------------------------------------------------------

			requestedProps |= savedBackColorProps;

			// Trimming defaults to an ellipsis and vertical alignment defaults to middle. Each
			// default clears its flag so nothing later treats the property as still needed.
			if ( 0 != ( requestedProps & AppearancePropFlags.TextTrimming ) 
				&& false == appearance.HasPropertyBeenSet( AppearancePropFlags.TextTrimming ) )
			{
				appearance.TextTrimming = TextTrimming.EllipsisCharacter;
				requestedProps &= ~AppearancePropFlags.TextTrimming;
			}

			if ( 0 != ( requestedProps & AppearancePropFlags.TextVAlign ) 
				&& false == appearance.HasPropertyBeenSet( AppearancePropFlags.TextVAlign ) )
			{
				appearance.TextVAlign = VAlign.Middle;
				requestedProps &= ~AppearancePropFlags.TextVAlign;
			}

			if ( 0 != ( requestedProps & AppearancePropFlags.FontBold ) 
				&& false == appearance.HasPropertyBeenSet( AppearancePropFlags.FontBold ) )
			{
				// Only the Header part defaults to bold; Body and Body2 default to not bold.
				appearance.FontData.Bold = isHeader ? DefaultableBoolean.True : DefaultableBoolean.False;
				requestedProps &= ~AppearancePropFlags.FontBold;
			}

			if ( 0 != ( requestedProps & AppearancePropFlags.ForeColor ) 
				&& false == appearance.HasPropertyBeenSet( AppearancePropFlags.ForeColor ) 
				&& isHeader 
				&& NavigatorItemDescriptionLocation.HeaderAndFooter == this.NavigatorSettings.ItemDescriptionLocationResolved 
				&& this.NavigatorSettings.IsVisualStudio2008StyleDialog ) // otherwise forecolor is pushed into navigator settings.appearance
			{
				// White text is the default only for the header text of a HeaderAndFooter dialog
				// in the VisualStudio2008 style.
				appearance.ForeColor = Color.White;
				requestedProps &= ~AppearancePropFlags.ForeColor;
			}

			// Unset back colors default to Transparent, so the panel behind the text shows
			// through.
			if ( 0 != ( requestedProps & AppearancePropFlags.BackColor ) 
				&& false == appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor ) )
			{
				appearance.BackColor = Color.Transparent;
				requestedProps &= ~AppearancePropFlags.BackColor;
			}
			if ( 0 != ( requestedProps & AppearancePropFlags.BackColor2 ) 
				&& false == appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor2 ) )
			{
				appearance.BackColor2 = Color.Transparent;
				requestedProps &= ~AppearancePropFlags.BackColor2;
			}
		}
		#endregion ResolveItemDescriptionAppearance

		#region SetInitialSelectedIndexAsync
		// We need to first show the dialog then activate the list control to avoid flickering.
		// 
		private void SetInitialSelectedIndexAsync( )
		{
			// Priority order: the active pane's entry, then the MDI fallback, then the first pane,
			// then the first MDI item. The pane branch can select -1 when the active pane is not
			// in the list.
			if ( null != this.activePane && this.HasPaneList )
			{
				Infragistics.Win.Utilities.FocusControl( navListPanes );
				this.navListPanes.SelectedIndex = this.GetItemIndexFromPane( activePane );
			}
			else if ( null != this.activeMdiChild && this.HasMdiList )
			{
				Infragistics.Win.Utilities.FocusControl( navListMdi );

				// The MDI child itself is not looked up here. With 5 items and Shift up, index 1
				// is chosen; with Shift down, index 4. A single item gives index 0 when Shift is
				// up and 0 when it is down.
				int selIdx = 0;
				int itemCount = this.navListMdi.Items.ValueListItems.Count;
				if ( false == this.wasShiftKeyDownInitially )
				{
					if (itemCount >= 2)
						selIdx = 1;
				}
				else
				{
					selIdx = itemCount - 1;
				}

				this.navListMdi.SelectedIndex = selIdx;
			}
			else if ( this.HasPaneList )
			{
				// This is needed because sometimes we may not get OnGotFocus on the list.
				// When the select last active MDI child sorting mode is on.
				//
				Infragistics.Win.Utilities.FocusControl( navListPanes );
				this.navListPanes.SelectedIndex = 0;
			}
			else if ( this.HasMdiList )
			{
				// This is needed because sometimes we may not get OnGotFocus on the list.
				// When the select last active MDI child sorting mode is on.
				//
				Infragistics.Win.Utilities.FocusControl( navListMdi );				
				this.navListMdi.SelectedIndex = 0;
			}
		}
		#endregion // SetInitialSelectedIndexAsync

		#region Properties

		#region ButtonStyle
		/// <summary>
		/// Returns the stored constructor style unchanged; the resolved styles come from
		/// ButtonStyleItem and ButtonStyleScrollButton.
		/// </summary>
		public UIElementButtonStyle ButtonStyle
		{
			get
			{
				return this.buttonStyle;
			}
		}
		#endregion ButtonStyle

		#region ControlElement
		/// <summary>
		/// Created lazily on first use, so OnPaint creates it the first time the form paints and
		/// reuses it afterwards.
		/// </summary>
		internal NavigatorFormUIElement ControlElement
		{
			get
			{
				if ( null == this.controlElement )
					this.controlElement = new NavigatorFormUIElement( this, this.dockManager );

				return this.controlElement;
			}
		}
		#endregion ControlElement

		#region HasDescriptionBox
		public bool HasDescriptionBox
		{
			get
			{
				return this.descriptionBox != null;
			}
		}
		#endregion HasDescriptionBox

		#region HasMdiList
		public bool HasMdiList
		{
			get
			{
				return this.navListMdi != null;
			}
		}
		#endregion HasMdiList

		#region HasPaneList
		public bool HasPaneList
		{
			get
			{
				return this.navListPanes != null;
			}
		}
		#endregion HasPaneList

		#region ImageForHeaderText

		/// <summary>
		/// Returns null when header icons are off, nothing is selected, the item's list cannot be
		/// found, the index is negative, or no image resolves. Otherwise the item's resolved image
		/// is taken through the dock manager's ImageList.
		/// </summary>
		internal System.Drawing.Image ImageForHeaderText
		{
			get
			{
				if ( ! this.NavigatorSettings.IsItemIconVisibleInHeaderResolved )
					return null;

				ValueListItem selItem = this.SelectedItem;
				if ( null == selItem )
					return null;

				NavigatorList nl = this.GetNavigatorListFromItem( selItem );
				if ( null == nl )
					return null;

				int index = nl.Items.ValueListItems.IndexOf( selItem );
				if ( index < 0 )
					return null;

				AppearanceData appData = new AppearanceData( );
				AppearancePropFlags requestedProps = AppearancePropFlags.Image;
				nl.ResolveItemAppearance( ref appData, ref requestedProps, index, false );

				if ( null == appData.Image )
					return null;

				return appData.GetImage( this.DockManager.ImageList );
			}
		}

		#endregion ImageForHeaderText

		#region SelectedItem
		/// <summary>
		/// Only a focused list counts, so a list that keeps a selected index while the other list
		/// has focus reports nothing. The pane list is checked first.
		/// </summary>
		public ValueListItem SelectedItem
		{
			get
			{
				if ( this.HasPaneList &&
					 this.navListPanes.Focused &&
					 this.navListPanes.SelectedIndex > -1 )
				{
					return this.navListPanes.SelectedItem;
				}
				else if ( this.HasMdiList &&
					this.navListMdi.Focused &&
					this.navListMdi.SelectedIndex > -1 )
				{
					return this.navListMdi.SelectedItem;
				}
				else
				{
					return null;
				}
			}
		}
		#endregion SelectedItem

		#region IsSelectedItemInPaneList
		/// <summary>
		/// Also returns true when nothing is selected, so callers get true both for a pane
		/// selection and for no selection.
		/// </summary>
		public bool IsSelectedItemInPaneList
		{
			get
			{
				ValueListItem selItem = this.SelectedItem;

				if ( null == selItem )
					return true;

				if ( this.HasPaneList && this.navListPanes.Items.ValueListItems.Contains( selItem ) )
					return true;

				return false;
			}
		}
		#endregion IsSelectedItemInPaneList

		#region NavigatorListCount
		/// <summary>
		/// Ranges from 0 to 2, one for each list that was created.
		/// </summary>
		internal int NavigatorListCount
		{
			get
			{
				int count = 0;
				if ( null != this.navListMdi )
					count++;
				if ( null != this.navListPanes )
					count++;

				return count;
			}
		}
		#endregion NavigatorListCount

		#region NavigatorSettings
		/// <summary>
		/// Read from the dock manager on every access, not cached, so a null dockManager fails
		/// here.
		/// </summary>
		internal NavigatorSettings NavigatorSettings
		{
			get
			{
				return this.dockManager.NavigatorSettings;
			}
		}
		#endregion NavigatorSettings

		#region SelectedItemDescriptionInfo
		/// <summary>
		/// Null when nothing is selected or when the item's Tag is not a
		/// NavigatorItemDescriptionInfo.
		/// </summary>
		internal NavigatorItemDescriptionInfo SelectedItemDescriptionInfo
		{
			get
			{
				ValueListItem selItem = this.SelectedItem;

				if ( null == selItem )
					return null;

				return  selItem.Tag as NavigatorItemDescriptionInfo;

			}
		}
		#endregion SelectedItemDescriptionInfo

		#region BorderColor

		/// <summary>
		/// Returns the border color to use when drawing navigator dialog form. Also used
		/// by NavigatorList.
		/// </summary>
		public Color BorderColor
		{
			// Precedence: an explicit Appearance.BorderColor, then the Office2003ToolbarButton
			// colors, then a color per resolved navigator style, and otherwise the
			// VisualStudio2005 tool border color.
			get
			{
				NavigatorSettings ns = this.NavigatorSettings;

				// Set border color based on Appearance.BorderColor
				if (ns.HasAppearance && !ns.Appearance.BorderColor.IsEmpty)
					return ns.Appearance.BorderColor;

				if ( this.ButtonStyle == UIElementButtonStyle.Office2003ToolbarButton )
					return Office2003ColorTable.Colors.ToolBorder;

				switch ( ns.NavigatorStyleResolved )
				{
					case NavigatorStyle.VSNetTaskList:
						return VisualStudio2005ColorTable.Colors.ToolBorder;

					case NavigatorStyle.VSNetTaskListXP:
						return SystemColors.Control;

					case NavigatorStyle.VisualStudio2008:
						return Color.FromArgb(110, 150, 213);
				}

				return VisualStudio2005ColorTable.Colors.ToolBorder;
			}
		}

		#endregion BorderColor

		#region ConstrainingSize

		/// <summary>
		/// Only the height is reduced; the width stays the full form width. A 400x300 form with a
		/// 19-pixel label strip and a 101-pixel description box gives 300 - 2 - 19 - 101 = 178.
		/// </summary>
		public Size ConstrainingSize
		{
			get
			{
				Size retVal = this.Size;

				// This is basically the full size of the dialog (also set as its MaximumSize)
				// minus all the heights of panels and such.
				// 
				retVal.Height = retVal.Height - 
					BORDER_WIDTH * 2;

				if ( null != this.listHeaderLabelPanel )
					retVal.Height = retVal.Height - this.listHeaderLabelPanel.Height;
				if ( this.HasDescriptionBox )
					retVal.Height = retVal.Height - this.descriptionBox.Height;
				if ( null != this.footerPanel )
					retVal.Height = retVal.Height - this.footerPanel.Height;
				if ( null != this.headerPanel )
					retVal.Height = retVal.Height - this.headerPanel.Height;

				return retVal;
			}
		}

		#endregion ConstrainingSize

		#endregion Properties

		#region Methods

		#region DeactivateList

		/// <summary>
		/// Moves focus from the given list to the other one, picks that list's selection from the
		/// key that left the first list, then clears the first list's selection to -1. It does
		/// nothing when the other list is missing. Left and Right map the current visible index
		/// across with a direction flag, Up selects the last item and Down selects the first. Any
		/// other key keeps the other list's existing selection.
		/// </summary>
		public void DeactivateList( NavigatorList navList, Keys lastNonInputKey )
		{
			if ( navList == this.navListMdi )
			{
				if ( null == this.navListPanes )
					return;

				Infragistics.Win.Utilities.FocusControl( navListPanes );

				switch ( lastNonInputKey )
				{
					case Keys.Left:
						if ( this.HasMdiList )
						{
							int visibleIndex = this.navListMdi.SelectedItemVisibleIndex;
							this.navListPanes.SetSelectedIndexFromVisibleIndex( visibleIndex, false );
						}
						break;

					case Keys.Up:
						this.navListPanes.SelectedIndex = this.navListPanes.ItemCount - 1;
						break;

					case Keys.Right:
						if ( this.HasMdiList )
						{
							int visibleIndex = this.navListMdi.SelectedItemVisibleIndex;
							this.navListPanes.SetSelectedIndexFromVisibleIndex( visibleIndex, true );
						}
						break;

					case Keys.Down:
						this.navListPanes.SelectedIndex = 0;
						break;
				}

				// Then deactivate the current list by removing the selection.
				// 
				this.navListMdi.SelectedIndex = -1;
			}
			else
			{
				if ( null == this.navListMdi )
					return;

				Infragistics.Win.Utilities.FocusControl( navListMdi );

				switch ( lastNonInputKey )
				{
					case Keys.Left:
						if ( this.HasPaneList )
						{
							int visibleIndex = this.navListPanes.SelectedItemVisibleIndex;
							this.navListMdi.SetSelectedIndexFromVisibleIndex( visibleIndex, false );
						}
						break;

					case Keys.Up:
						this.navListMdi.SelectedIndex = this.navListMdi.ItemCount - 1;
						break;

					case Keys.Right:
						if ( this.HasPaneList )
						{
							int visibleIndex = this.navListPanes.SelectedItemVisibleIndex;
							this.navListMdi.SetSelectedIndexFromVisibleIndex( visibleIndex, true );
						}
						break;

					case Keys.Down:
						this.navListMdi.SelectedIndex = 0;
						break;
				}

				// Then deactivate the current list by removing the selection.
				// 
				this.navListPanes.SelectedIndex = -1;
			}
		}

		#endregion DeactivateList

        #endregion // Methods

        #region Infragistics.Win.UltraWinDock.IOwnedForm Members

        /// <summary>
        /// Exposes the dock manager passed to the constructor; it is null only after the
        /// parameterless constructor.
        /// </summary>
        public UltraDockManager DockManager
        {
            get
            {
                return this.dockManager;
            }
        }
        
        /// <summary>
        /// The owner reported through IOwnedForm is the dock manager's host control, or null when
        /// there is no dock manager.
        /// </summary>
        System.Windows.Forms.Control IOwnedForm.Owner
        {
            get
            {
                if (dockManager != null)
                    return dockManager.HostControl;

                return null;
            }
        }
		#endregion

		#region ButtonStyleScrollButton

        /// <summary>
        /// Gets the <b>resolved</b> button style to use to render the navigation (&gt;) buttons in the navigator dialog.
        /// </summary>
        /// <remarks>
        /// <p class="body">You can use this property to determine the button style to render the scroll (navigation) buttons in the navigator form. This is 
        /// the button that has the '&gt;' glyph. </p>
        /// <seealso cref="ButtonStyleItem"/>
        /// </remarks>
		public UIElementButtonStyle ButtonStyleScrollButton
		{
			// Checks the dock manager's cache first. On a miss, it computes a fallback: the three
			// listed styles keep the form's style and every other style becomes Flat.
			// CacheButtonStylePropertyValue then stores and returns the value for later calls.
			get
			{
                object value;
                if (!StyleUtils.GetCachedPropertyVal(this.dockManager, StyleUtils.CachedProperty.ButtonStyleNavigatorScrollButton, out value))
                {

                    UIElementButtonStyle defaultStyle;
                    switch (this.buttonStyle)
                    {
                        case UIElementButtonStyle.VisualStudio2005Button:
                        case UIElementButtonStyle.Office2003ToolbarButton:
                        case UIElementButtonStyle.Office2007RibbonButton:
                            defaultStyle = this.buttonStyle;
                            break;
                        default:
                            defaultStyle = UIElementButtonStyle.Flat;
                            break;
                    }

                    value = StyleUtils.CacheButtonStylePropertyValue(
                        this.dockManager,
                        StyleUtils.CachedProperty.ButtonStyleNavigatorScrollButton,
                        StyleUtils.Role.NavigatorScrollButtonItem, 
                        UIElementButtonStyle.Default,           // Default button type this is falling back to
                        defaultStyle                            // Fallback button type for the button style
                        );
                }

                return (UIElementButtonStyle)value;
			}
		}

		#endregion // ButtonStyleScrollButton

		#region ButtonStyleItem

        /// <summary>
        /// Gets the <b>resolved</b> button style to use to render navigator item buttons in the navigator dialog.
        /// </summary>
        /// <remarks>
        /// <p class="body">You can use this property to determine the button style to render navigator list items in the navigation form. 
        /// Each item in a navigator list (selectable button, with icon and caption) will have this style.</p>
        /// <seealso cref="ButtonStyleScrollButton"/>
        /// </remarks>
		public UIElementButtonStyle ButtonStyleItem
		{
			// Same scheme as ButtonStyleScrollButton but with its own cache key and the
			// NavigatorItem role, so the two styles resolve and cache separately.
			get
			{
                object value;
                if (!StyleUtils.GetCachedPropertyVal(this.dockManager, StyleUtils.CachedProperty.ButtonStyleNavigatorItem, out value))
                {

                    UIElementButtonStyle defaultStyle;
                    switch (this.buttonStyle)
                    {
                        case UIElementButtonStyle.VisualStudio2005Button:
                        case UIElementButtonStyle.Office2003ToolbarButton:
                        case UIElementButtonStyle.Office2007RibbonButton:
                            defaultStyle = this.buttonStyle;
                            break;
                        default:
                            defaultStyle = UIElementButtonStyle.Flat;
                            break;
                    }

                    value = StyleUtils.CacheButtonStylePropertyValue(
                        this.dockManager,
                        StyleUtils.CachedProperty.ButtonStyleNavigatorItem,
                        StyleUtils.Role.NavigatorItem,
                        UIElementButtonStyle.Default,
                        defaultStyle);
                }

                return (UIElementButtonStyle)value;
			}
		}

        #endregion // ButtonStyleItem
	}
}
