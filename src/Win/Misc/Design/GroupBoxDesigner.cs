#region Using directives

using System;
using System.Collections;
using System.Text;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Reflection;
using System.Security.Permissions;
using System.Windows.Forms;
using Infragistics.Win.Design;
using Infragistics.Shared;
using Infragistics.Win;
using System.Windows.Forms.Design;
using System.Drawing.Design;

#endregion // Using directives

namespace Infragistics.Win.Misc.Design
{
	#region UltraGroupBoxDesigner Class

	/// <summary>
	/// Designer class for the UltraGroupBox.
	/// </summary>
	[PermissionSet( SecurityAction.LinkDemand, Name = "FullTrust" )]
	[PermissionSet( SecurityAction.InheritanceDemand, Name = "FullTrust" )]
	[System.Runtime.InteropServices.ComVisible( true )]
	public class UltraGroupBoxDesigner : UltraParentControlDesigner
	{
		#region GetTextBaseLine

		/// <summary>
		/// Overriden. Returns the text baseline of the control. Used for baseline alignment
		/// support. You can return DefaultableInteger.Default to indicate that the baseline 
		/// is equal to the height of the control.
		/// </summary>
		/// <returns>The text baseline of the control or DefaultableInteger.Default to indicate
		/// that the text baseline is equal to the height of the control.</returns>
		protected override DefaultableInteger GetTextBaseLine( )
		{
			UltraGroupBox gb = this.Control as UltraGroupBox;

			// With a vertical header the caption is not laid out along a horizontal baseline, so
			// the control height is reported instead.
			if ( ! gb.HeaderIsHorizontal )
				return DefaultableInteger.Default;

			ImageAndTextUIElementEx colorElement = gb.UIElement.GetDescendant( typeof(ImageAndTextUIElementEx) ) as ImageAndTextUIElementEx;
			// When the header text element is not present, the height fallback is used instead of
			// failing.
			if ( null == colorElement )
				return DefaultableInteger.Default;

			Rectangle textArea = colorElement.TextElement.TextArea;

			// GetTextFont always hands back a new font owned by the caller, so it is disposed
			// here.
			using ( Font font = this.GetTextFont( ) )
			{
				// The baseline is the text height plus the top of the text area. Example: a text
				// area top of 3 and a text height of 13 give 16. A result taller than the control
				// returns Default, which stands for the control's height.
				int baseline = Infragistics.Win.Utilities.GetTextHeight( this.Control, ContentAlignment.TopLeft, font );
				baseline += textArea.Top;

				return baseline > gb.Height ? DefaultableInteger.Default : new DefaultableInteger( baseline );
			}
		}

		// Made virtual so extenders could override this to substitute a different font
		protected virtual Font GetTextFont( )
		{
			UltraGroupBox gb = this.Control as UltraGroupBox;

			Font controlFont = gb.Font;
			AppearanceData appData = new AppearanceData( );

			AppearancePropFlags requestedProps = AppearancePropFlags.FontData;
			// Only the font part of the header appearance is resolved, because that is all the
			// baseline uses.
			gb.ResolveHeaderAppearance( ref appData, ref requestedProps );
			
			// Create a font using the appearance.  If null is returned, get a clone
			// of the control's text font.
			//
			Font textFont = appData.CreateFont( controlFont );

			// A clone is returned, so the caller's dispose never touches the control's own font.
			// Overrides must also return a font the caller may dispose.
			if ( null == textFont )
				textFont = controlFont.Clone( ) as Font;

			return textFont;
		}

		#endregion // GetTextBaseLine

		#region OnPaintAdornments

		// Overrode OnPaintAdornments method.
		//
		// --------------------------------------------------------------------------
		/// <summary>
		/// Occurs when the designer part of the control needs to be painted.
		/// </summary>
		/// <param name="pe">A PaintEventArgs that contains the event data.</param>
		protected override void OnPaintAdornments( PaintEventArgs pe )
		{
			UltraGroupBox gb = this.Control as UltraGroupBox;
			// Until the UI element and its header exist, the base adornments paint with the clip
			// unchanged.
			if ( null != gb && null != gb.UIElement && null != gb.UIElement.Header )
			{
				GroupBoxHeaderUIElement header = gb.UIElement.Header;
				// Graphics.Clip returns a copy of the clip. Changes take effect only once it is
				// assigned back, and the using block disposes the copy afterwards.
				using ( Region region = pe.Graphics.Clip )
				{
					// Exclude the header area and the content area border from the painting.
					//
					region.Exclude( header.Rect );

					// Exclude the content area border element as well from the adornment painting.
					// 
					if ( gb.UIElement.ContentArea != null && gb.UIElement.ContentArea.BorderElem != null )
					{
						using ( Region excludeRegion = gb.UIElement.ContentArea.BorderElem.Region )
						{
							// Removing the display rectangle from the border region leaves only
							// the border ring. That ring is then cut from the clip, so adornments
							// do not paint over the border.
							excludeRegion.Exclude( gb.DisplayRectangle );
							region.Exclude( excludeRegion );
						}
					}

					// Actually assign the region modifiec as above. If not, there is no way
					// to modify it.
					//
					pe.Graphics.Clip = region;
				}
			}

			base.OnPaintAdornments( pe );
		}
		// --------------------------------------------------------------------------
		#endregion // OnPaintAdornments

		#region DefaultControlLocation

		// Overrode DefaultControlLocation and made it return the location of the group box's
		// client rect so newly dropped user controls are placed within the client area and  
		// not overlapping the header.
		//
		/// <summary>
		/// Gets the default location for the control.
		/// </summary>
		protected override Point DefaultControlLocation
		{
			get
			{
				UltraGroupBox gb = this.Control as UltraGroupBox;
				if ( null == gb )
					return base.DefaultControlLocation;

				Rectangle bounds = gb.DisplayRectangle;
				return bounds.Location;
			}
		}

		#endregion // DefaultControlLocation	

		#region ActionLists

		private DesignerActionListCollection actionLists;

		/// <summary>
		/// Overriden. Retrieved the action list for this control's designer.
		/// </summary>
		public override DesignerActionListCollection ActionLists
		{
			get
			{
				if ( null == this.actionLists )
				{
					// The list is built once on first access and reused after that.
					this.actionLists = new DesignerActionListCollection( );
					this.actionLists.Add( new UltraGroupBoxActionList( this.Control as UltraGroupBox ) );
				} 

				return this.actionLists;
			}
		}

		#endregion // ActionLists

		#region UltraGroupBoxActionList Class

		/// <summary>
		/// The UltraGroupBox's ActionList.
		/// </summary>
		[PermissionSet( SecurityAction.LinkDemand, Name = "FullTrust" )]
		[PermissionSet( SecurityAction.InheritanceDemand, Name = "FullTrust" )]
		public class UltraGroupBoxActionList : UltraActionListBase<UltraGroupBox>
		{
			#region Constructor

			/// <summary>
			/// Constructor.
			/// </summary>
			/// <param name="product">Control owning the task list. Must be of type UltraGroupBox.</param>
			public UltraGroupBoxActionList( UltraGroupBox product )
				: base( product )
			{
			}

			#endregion //Constructor

			#region CreateActionItems

			/// <summary>
			/// Creates the action items.
			/// </summary>
			/// <param name="actionItems">Action Item collection to add items to.</param>
			protected override void CreateActionItems( DesignerActionItemCollection actionItems )
			{
				// Each name string must match a property of this action list and of the control,
				// because the properties below read and write the control by those names.
				AddActionPropertyItem( actionItems, "CaptionAlignment", SR.GetString( "UltraGroupBoxActionList_P_CaptionAlignment_DisplayName" ), "CaptionAlignment" );
				AddActionPropertyItem( actionItems, "HeaderPosition", SR.GetString( "UltraGroupBoxActionList_P_HeaderPosition_DisplayName" ), "HeaderPosition" );
				AddActionPropertyItem( actionItems, "Text", SR.GetString( "UltraGroupBoxActionList_P_Text_DisplayName" ), "Text" );
				AddActionPropertyItem( actionItems, "ViewStyle", SR.GetString( "UltraGroupBoxActionList_P_ViewStyle_DisplayName" ), "ViewStyle" );
			}

			#endregion //CreateActionItems

			#region Actions

			#region CaptionAlignment

			/// <summary>
			/// Gets/Sets the CaptionAlignment property
			/// </summary>
			public GroupBoxCaptionAlignment CaptionAlignment
			{
				get
				{
					return this.GetValueTypeValue<GroupBoxCaptionAlignment>("CaptionAlignment");
				}
				set
				{
					this.SetValue( "CaptionAlignment", value );
				}
			}

			#endregion //CaptionAlignment

			#region HeaderPosition

			/// <summary>
			/// Gets/Sets the HeaderPosition property
			/// </summary>
			public GroupBoxHeaderPosition HeaderPosition
			{
				get
				{
					return this.GetValueTypeValue<GroupBoxHeaderPosition>("HeaderPosition");
				}
				set
				{
					this.SetValue( "HeaderPosition", value );
				}
			}

			#endregion //HeaderPosition

			#region Text

			/// <summary>
			/// Gets/Sets the Text property
			/// </summary>
			public string Text
			{
				get
				{
					return this.GetReferenceTypeValue<string>("Text");
				}
				set
				{
					this.SetValue( "Text", value );
				}
			}

			#endregion //Text

			#region ViewStyle
			
			/// <summary>
			/// Gets/Sets the ViewStyle property
			/// </summary>
			public GroupBoxViewStyle ViewStyle
			{
				get
				{
					return this.GetValueTypeValue<GroupBoxViewStyle>("ViewStyle");
				}
				set
				{
					this.SetValue( "ViewStyle", value );
				}
			}

			#endregion //ViewStyle

			#endregion //Actions
		}

		#endregion //UltraGroupBoxActionList Class
	}
	
	#endregion // UltraGroupBoxDesigner Class

	#region UltraExpandableGroupBoxDesigner Class

	/// <summary>
	/// Designer class for the UltraExpandableGroupBox.
	/// </summary>
	[PermissionSet( SecurityAction.LinkDemand, Name = "FullTrust" )]
	[PermissionSet( SecurityAction.InheritanceDemand, Name = "FullTrust" )]
	[System.Runtime.InteropServices.ComVisible( true )]
	public class UltraExpandableGroupBoxDesigner : UltraGroupBoxDesigner
	{
		#region CanParent

		/// <summary>
		/// Indicates whether a component designed by this designer can be parented to the specified control.
		/// Used to automatically parent the specified control into the control when the control is dropped into the UltraExpandableGroupBoxPanel.
		/// </summary>
		/// <param name="control">Object against which autoparent rules are to apply</param>
		/// <returns>True if the control can be parented to the UltraExpandableGroupBoxPanel. False otherwise.</returns>
		public override bool CanParent( Control control )
		{
			// Only the panel may be parented straight into the expandable group box. Other dropped
			// tools reach it through CreateToolCore, which routes them to the panel.
			return control is UltraExpandableGroupBoxPanel;
		}

		#endregion // CanParent

		#region DefaultControlLocation

		// Also overrode DefaultControlLocation and implemented it the same as we did
		// for the UltraGroupBox's designer.
		//
		/// <summary>
		/// Gets the default location for the control.
		/// </summary>
		protected override Point DefaultControlLocation
		{
			get
			{
				UltraExpandableGroupBox gb = this.Control as UltraExpandableGroupBox;
				if ( null == gb || null == gb.Panel )
					return base.DefaultControlLocation;

				// New controls start at the panel's display origin, because the panel is the only
				// control CanParent accepts.
				Rectangle bounds = gb.Panel.DisplayRectangle;
				return bounds.Location;
			}
		}

		#endregion // DefaultControlLocation

		#region Initialize

		private IComponentChangeService componentChangeService;
		private ComponentEventHandler componentRemovingHandler;

		/// <summary>
		/// Called by the designer host to associate an IComponent and designer. The component may be pre-initialized from a specified IComponent instance.
		/// </summary>
		/// <param name="component">IComponent to associate with the designer to initialize from.</param>
		public override void Initialize( IComponent component )
		{
			// The handler is kept in a field so Dispose can remove the same delegate instance. If
			// there is no change service, Initialize returns before subscribing.
			this.componentChangeService = component.Site.GetService( typeof( IComponentChangeService ) ) as IComponentChangeService;
			if ( null == this.componentChangeService )
				return;

			this.componentRemovingHandler = new ComponentEventHandler(this.OnComponentRemoving);
			this.componentChangeService.ComponentRemoving += this.componentRemovingHandler;
			base.Initialize( component );
		}

		/// <summary>
		/// Releases the unmanaged resources used by the component and optionally releases the managed resources.
		/// </summary>
		/// <param name="disposing">true to release both managed and unmanaged resources; false to release only unmanaged resources.</param>
		protected override void Dispose( bool disposing )
		{
			// The handler is removed only when Initialize got far enough to add it.
			if ( disposing && null != this.componentChangeService && null != this.componentRemovingHandler )
				this.componentChangeService.ComponentRemoving -= this.componentRemovingHandler;

			base.Dispose( disposing );
		}

		#endregion // Initialize

		#region SelectionRules

		/// <summary>
		/// Returns the design time component rules for this control when this
		/// control's designer is associated with it.
		/// </summary>
		public override SelectionRules SelectionRules
		{
			get
			{
				UltraExpandableGroupBox groupBox = this.Control as UltraExpandableGroupBox;
				// When expanded, or when the control is not an expandable group box, the base
				// rules apply unchanged.
				if ( null == groupBox || groupBox.Expanded )
				{
					return base.SelectionRules;
				}

				// While collapsed, sizing is allowed only along the header. A horizontal header
				// allows the left and right edges, and a vertical header allows the top and bottom
				// edges.
				SelectionRules selectionRules = SelectionRules.Moveable | SelectionRules.Visible;

				if ( groupBox.HeaderIsHorizontal )
					selectionRules |= SelectionRules.LeftSizeable | SelectionRules.RightSizeable;
				else
					selectionRules |= SelectionRules.TopSizeable | SelectionRules.BottomSizeable;

				return selectionRules;
			}
		}

		#endregion // SelectionRules	

		#region OnComponentRemoving

		private void OnComponentRemoving( object sender, ComponentEventArgs e )
		{
			if ( !( e.Component is UltraExpandableGroupBoxPanel ) )
				return;

			// Only this group box's own panel is guarded. While the group box is being disposed,
			// its panel is let go with it, so that removal is not blocked.
			if ( null != this.Control && !this.Control.IsDisposed && !this.Control.Disposing && e.Component == ( ( UltraExpandableGroupBox )( this.Control ) ).Panel )
			{
				bool shouldThrow = true;

				ISelectionService selSvc = this.GetService( typeof( ISelectionService ) ) as ISelectionService;
				if ( null != selSvc )
				{
					bool panelAmongSelectedComponents = false;
					ICollection selection = selSvc.GetSelectedComponents( );
					foreach ( object comp in selection )
					{
						if ( e.Component == comp )
						{
							panelAmongSelectedComponents = true;
							break;
						}
					}

					// Removal is refused only when the panel itself is selected, so only a direct
					// delete of the panel fails. If there is no selection service, shouldThrow
					// stays true and the removal is always refused.
					shouldThrow = panelAmongSelectedComponents;
				}

				// ComponentRemoving is raised before the component is gone, so this exception
				// comes out of the remove call and stops it.
				if ( shouldThrow )
					throw new Exception( SR.GetString( "LE_UltraExpandableGroupBox_1" ) );
			}
		}

		#endregion // OnComponentRemoving	

		#region ActionLists

		private DesignerActionListCollection actionLists;

		/// <summary>
		/// Overriden. Retrieved the action list for this control's designer.
		/// </summary>
		public override DesignerActionListCollection ActionLists
		{
			get
			{
				if ( null == this.actionLists )
				{
					this.actionLists = new DesignerActionListCollection( );
					// This designer keeps its own cached list, so the plain group box list is
					// never shown for the expandable control.
					this.actionLists.Add( new UltraExpandableGroupBoxActionList( this.Control as UltraExpandableGroupBox ) );
				}

				return this.actionLists;
			}
		}

		#endregion // ActionLists

		#region UltraExpandableGroupBoxActionList Class

		/// <summary>
		/// The UltraExpandableGroupBox's ActionList.
		/// </summary>
		[PermissionSet( SecurityAction.LinkDemand, Name = "FullTrust" )]
		[PermissionSet( SecurityAction.InheritanceDemand, Name = "FullTrust" )]
		public class UltraExpandableGroupBoxActionList : UltraActionListBase<UltraExpandableGroupBox>
		{
			#region Constructor

			/// <summary>
			/// Constructor.
			/// </summary>
			/// <param name="product">Control owning the task list. Must be of type UltraExpandableGroupBox.</param>
			public UltraExpandableGroupBoxActionList( UltraExpandableGroupBox product )
				: base( product )
			{
			}

			#endregion //Constructor

			#region CreateActionItems

			/// <summary>
			/// Creates the action items.
			/// </summary>
			/// <param name="actionItems">Action Item collection to add items to.</param>
			protected override void CreateActionItems( DesignerActionItemCollection actionItems )
			{
				// Each name string must match a property of this action list and of the control.
				// The getters and setters below read and write the control by those same names.
				AddActionPropertyItem( actionItems, "CaptionAlignment", SR.GetString( "UltraExpandableGroupBoxActionList_P_CaptionAlignment_DisplayName" ), "CaptionAlignment" );
				AddActionPropertyItem( actionItems, "ExpansionIndicator", SR.GetString( "UltraExpandableGroupBoxActionList_P_ExpansionIndicator_DisplayName" ), "ExpansionIndicator" );
				AddActionPropertyItem( actionItems, "HeaderPosition", SR.GetString( "UltraExpandableGroupBoxActionList_P_HeaderPosition_DisplayName" ), "HeaderPosition" );
				AddActionPropertyItem( actionItems, "Text", SR.GetString( "UltraExpandableGroupBoxActionList_P_Text_DisplayName" ), "Text" );
				AddActionPropertyItem( actionItems, "ViewStyle", SR.GetString( "UltraExpandableGroupBoxActionList_P_ViewStyle_DisplayName" ), "ViewStyle" );
			}

			#endregion //CreateActionItems

			#region Actions

			#region CaptionAlignment

			/// <summary>
			/// Gets/Sets the CaptionAlignment property
			/// </summary>
			public GroupBoxCaptionAlignment CaptionAlignment
			{
				get
				{
					return this.GetValueTypeValue<GroupBoxCaptionAlignment>( "CaptionAlignment" );
				}
				set
				{
					this.SetValue( "CaptionAlignment", value );
				}
			}

			#endregion //CaptionAlignment

			#region ExpansionIndicator

			/// <summary>
			/// Gets/Sets the ExpansionIndicator property
			/// </summary>
			public GroupBoxExpansionIndicator ExpansionIndicator
			{
				get
				{
					return this.GetValueTypeValue<GroupBoxExpansionIndicator>( "ExpansionIndicator" );
				}
				set
				{
					this.SetValue( "ExpansionIndicator", value );
				}
			}

			#endregion //ExpansionIndicator

			#region HeaderPosition

			/// <summary>
			/// Gets/Sets the HeaderPosition property
			/// </summary>
			public GroupBoxHeaderPosition HeaderPosition
			{
				get
				{
					return this.GetValueTypeValue<GroupBoxHeaderPosition>( "HeaderPosition" );
				}
				set
				{
					this.SetValue( "HeaderPosition", value );
				}
			}

			#endregion //HeaderPosition

			#region Text

			/// <summary>
			/// Gets/Sets the Text property
			/// </summary>
			public string Text
			{
				get
				{
					return this.GetReferenceTypeValue<string>( "Text" );
				}
				set
				{
					this.SetValue( "Text", value );
				}
			}

			#endregion //Text

			#region ViewStyle

			/// <summary>
			/// Gets/Sets the ViewStyle property
			/// </summary>
			public GroupBoxViewStyle ViewStyle
			{
				get
				{
					return this.GetValueTypeValue<GroupBoxViewStyle>( "ViewStyle" );
				}
				set
				{
					this.SetValue( "ViewStyle", value );
				}
			}

			#endregion //ViewStyle

			#endregion //Actions
		}

		#endregion //UltraExpandableGroupBoxActionList Class

		#region CreateToolCore

		/// <summary>
		/// Overridden. <see cref="IToolboxUser.CreateToolCore"/>.
		/// </summary>
		/// <param name="tool">Item being dropped on the surface.</param>
		/// <param name="x">X pos of drop point.</param>
		/// <param name="y">Y pos of drop point.</param>
		/// <param name="width">Proposed width of the component.</param>
		/// <param name="height">Proposed height of the component.</param>
		/// <param name="hasLocation">Indicates whether x/y has been specified.</param>
		/// <param name="hasSize">Indicates whether width/height has been specific.</param>
		/// <returns>List of components created.</returns>
		/// <remarks>
		///	<p class="body">If a control gets dropped on the UltraExpandableGroupBox,
		/// then we want to parent that control under the UltraExpandableGroupBoxPanel.
		/// If the control is dropped on the UltraExpandableGroupBoxPanel, then
		/// the base implementation will get invoked which will take care of
		/// parenting.
		/// </p>
		/// </remarks>
		protected override IComponent[] CreateToolCore( ToolboxItem tool, int x, int y, int width, int height, bool hasLocation, bool hasSize )
		{
			// When the host, the panel and its designer are all present, the drop is always handed
			// to the panel's designer. In that case x, y, width and height are not passed on.
			IDesignerHost host = ( IDesignerHost )this.GetService( typeof( IDesignerHost ) );
			if ( null != host )
			{
				UltraExpandableGroupBox expandableGroupBox = this.Control as UltraExpandableGroupBox;

				Panel panel = expandableGroupBox.Panel;
				if ( null != panel )
				{
					// We want to delegate the CreateTool call to the designer of the 
					// UltraExpandableGroupBoxPanel because we want it to handle the
					// dropping of the control rather than handling it at our level.
					//
					// Essentially, we are invoking the CreateTool in a polymorphism 
					// fashion without explicitly knowing the exact type of the panel's
					// designer which might not be ours but it actually is since the designer
					// for this control is explicitly specified by us.
					//
					ParentControlDesigner pcd = host.GetDesigner( panel ) as ParentControlDesigner;
					if ( null != pcd )
					{
						// Invoke the CreateTool method on the designer of the UltraExpandableGroupBoxPanel
						// rather than calling the CreateTool of the base designer class.
						//
						ParentControlDesigner.InvokeCreateTool( pcd, tool );

						// Return null to prevent further processign of parenting the created
						// components.
						//
						return null;
					}
				}
			}

			// Without a host, panel or panel designer, the tool is created on the group box
			// itself.
			return base.CreateToolCore( tool, x, y, width, height, hasLocation, hasSize );
		}

		#endregion // CreateToolCore
	}

	#endregion // UltraExpandableGroupBoxDesigner Class

	#region UltraExpandableGroupBoxPanelDesigner Class

	/// <summary>
	/// Designer class for the UltraExpandableGroupBoxPanel.
	/// </summary>
	[PermissionSet( SecurityAction.LinkDemand, Name = "FullTrust" )]
	[PermissionSet( SecurityAction.InheritanceDemand, Name = "FullTrust" )]
	[System.Runtime.InteropServices.ComVisible( true )]
	public class UltraExpandableGroupBoxPanelDesigner : UltraParentControlDesigner
	{
		#region CanBeParentedTo

		/// <summary>
		/// Overridden to make sure this component can only be parented to the UltraExpandableGroupBox.
		/// </summary>
		/// <param name="parentDesigner">Designer that is attempting to parent this component.</param>
		/// <returns></returns>
		public override bool CanBeParentedTo( System.ComponentModel.Design.IDesigner parentDesigner )
		{
			// A null designer or any parent other than an UltraExpandableGroupBox is refused, so
			// the panel cannot be dragged into another container.
			if ( null == parentDesigner || !( parentDesigner.Component is UltraExpandableGroupBox ) )
				return false;

			return true;
		}

		#endregion // CanBeParentedTo

		#region GetHitTest

		/// <summary>
		/// Overridden to let the design-time framework know that the mouse is
		/// over the control when it is on the scroll bar.
		/// </summary>
		/// <param name="point"></param>
		/// <returns></returns>
		protected override bool GetHitTest( Point point )
		{
			// A hit the base designer already claims wins. The native test only adds the scroll
			// bar area on top of it.
			if ( base.GetHitTest( point ) )
				return true;

			UltraExpandableGroupBoxPanel expandPanel = (UltraExpandableGroupBoxPanel)this.Control;
			// SendMessage needs the window handle. Checking IsHandleCreated first keeps reading
			// Handle from creating one. Without AutoScroll the panel shows no scroll bars, so
			// there is nothing to test.
			if ( expandPanel.IsHandleCreated && expandPanel.AutoScroll )
			{
				// Packs the point as WM_NCHITTEST expects, Y in the high word and X in the low
				// word. Because & binds tighter than |, X is masked to 16 bits before the OR.
				// Example: (10, 20) gives 20 << 16 = 1310720, OR 10 = 1310730. The point given to
				// GetHitTest is in screen coordinates, which is what the message takes.
				int lParam = ( point.Y << 16 ) | point.X & 0xffff;
				int result = (int)CommonControls.NativeWindowMethods.SendMessage( expandPanel.Handle, CommonControls.NativeWindowMethods.WM_NCHITTEST, IntPtr.Zero, new IntPtr( lParam ) );
				switch ( result )
				{
					// Only the two scroll bar hit codes claim the mouse. Any other non-client
					// result falls through to false, so the designer keeps handling it.
					case CommonControls.NativeWindowMethods.HTVSCROLL:
					case CommonControls.NativeWindowMethods.HTHSCROLL:
						return true;
				}
			}

			return false;
		}

		#endregion // GetHitTest

		#region SelectionRules

		/// <summary>
		/// Returns the design time component rules for this control when this
		/// control's designer is associated with it.
		/// </summary>
		public override SelectionRules SelectionRules
		{
			get
			{
				// remove the sizing and SelectionRules.Moveable flags from the base designer returned SelectionRules
				//
				return base.SelectionRules & ~SelectionRules.AllSizeable & (~SelectionRules.Moveable);
			}
		}

		#endregion // SelectionRules

		#region WndProc

		/// <summary>
		/// Deliver messages to the control.
		/// </summary>
		/// <param name="m">The message.</param>
		/// <remarks>
		/// <p class="body">
		/// This is used to refresh the selection so that the selection only contains what was
		/// selected in the toolbox after the control is added to the tray or designer.
		/// </p>
		/// </remarks>
		protected override void WndProc(ref Message m)
		{
			// The base handles the message first, so the scroll position has already changed when
			// the selection is refreshed.
			base.WndProc( ref m );
			switch( m.Msg )
			{
				case CommonControls.NativeWindowMethods.WM_HSCROLL:
				case CommonControls.NativeWindowMethods.WM_VSCROLL:
                    {
                        // Use reflection to find the selection manager class since it is internal.
						//
						System.Type type = Assembly.GetAssembly( typeof( ScrollableControlDesigner ) ).GetType( "System.Windows.Forms.Design.Behavior.SelectionManager" );

						// Get the service.
						//
						if ( null != type )
						{
							object var = this.GetService( type );

							// Get the Refresh method.
							//
							if ( null != var )
							{
								MethodInfo info = type.GetMethod( "Refresh" );

								// Call the Refresh method.
								//
								info.Invoke( var, null );
							}
						}

						// Update paints the invalidated area right away, so the panel redraws
						// before the next scroll message arrives.
						this.Control.Invalidate();
						this.Control.Update();
                    }
                    break;
            }
        }

		#endregion // WndProc

		#region AddDefaultVerbs

		/// <summary>
		/// Indicates wether the designer should add default verbs or not.
		/// </summary>
		protected override bool AddDefaultVerbs
		{
			get
			{
				// Never add any default verbls to the context menu
				return false;
			}
		}

		#endregion // AddDefaultVerbs
	}

	#endregion // UltraExpandableGroupBoxPanelDesigner Class
}
