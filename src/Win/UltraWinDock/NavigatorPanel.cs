/*
 * Hosts one area of the navigator form (header, footer or main area) as a control whose look
 * depends on the style role given at construction. Appearance is built from the application style,
 * then the dock manager's NavigatorSettings, then built-in defaults for the resolved navigator
 * style. A static overload lets callers resolve a role's appearance without a panel instance. The
 * panel listens to the form's SelectedIndexChanged and dirties its elements so they are rebuilt
 * after each selection change. In Visual Studio 2008 style dialogs, the header and footer get
 * rounded top or bottom corners once their handle exists.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Security;
using Infragistics.Win;
using Infragistics.Win.AppStyling;
using Infragistics.Shared;
using System.Diagnostics.CodeAnalysis;


namespace Infragistics.Win.UltraWinDock
{
	/// <summary>
	/// A control for one area of the navigator form; the role passed at construction chooses its
	/// appearance sources and corner shape.
	/// </summary>
	internal class NavigatorPanel : UltraControlBase
	{
		#region Infragistics Source Cleanup (Region)

		#region Fields

		private NavigatorPanelUIElement controlUIElement;
		private NavigatorForm navigatorForm;
		private StyleUtils.Role role;

		#endregion // Fields

		#region Constructor

		public NavigatorPanel( NavigatorForm navigatorForm, StyleUtils.Role role )
		{
			this.navigatorForm = navigatorForm;
			this.role = role;
			// Subscribes at construction so every selection change on the form triggers a rebuild
			// of this panel's elements.
			this.navigatorForm.SelectedIndexChanged += new EventHandler( this.navigatorForm_SelectedIndexChanged );
		}

		#endregion // Constructor

		#region Properties


		#region ControlUIElement

		protected override ControlUIElementBase ControlUIElement
		{
			get
			{
				// The UI element is created lazily on first access and reused after that.
				if ( this.controlUIElement == null )
					this.controlUIElement = new NavigatorPanelUIElement( this, this.navigatorForm.DockManager );

				return this.controlUIElement;
			}
		}

		#endregion // ControlUIElement


		#region NavigatorForm

		public NavigatorForm NavigatorForm
		{
			get { return this.navigatorForm; }
		}

		#endregion // NavigatorForm

		#endregion // Properties
		#endregion Infragistics Source Cleanup (Region)

		#region Methods

		protected override void CreateHandle( )
		{
			base.CreateHandle( );

			// Rounded corners apply only to Visual Studio 2008 style dialogs; other styles keep
			// the rectangular window.
			if ( false == this.navigatorForm.NavigatorSettings.IsVisualStudio2008StyleDialog )
				return;

			// The region is built from ClientRectangle once the handle exists. A SecurityException
			// while setting it is ignored, leaving the panel rectangular. Roles other than header
			// and footer get no region.
			try
			{
				switch ( this.role )
				{
					case StyleUtils.Role.NavigatorFooter:
						this.Region = DrawUtility.CreateBorderRegion( this.ClientRectangle, UIElementBorderStyle.Rounded4, Infragistics.Shared.Corners.Bottom );
						break;
					case StyleUtils.Role.NavigatorHeader:
						this.Region = DrawUtility.CreateBorderRegion( this.ClientRectangle, UIElementBorderStyle.Rounded4, Infragistics.Shared.Corners.Top );
						break;
				}
			}
			catch ( SecurityException )
			{ }
		}

		#region ResolveAppearance

		internal void ResolveAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			NavigatorPanel.ResolveAppearance( ref appearance, ref requestedProps, this.navigatorForm.DockManager, this.role );
		}

		/// <summary>
		/// Resolves in a fixed order: the style's appearance when the resolution order puts the
		/// style first, then the NavigatorSettings appearances for the role, then the style when it
		/// comes last, and finally the built-in defaults.
		/// </summary>
		internal static void ResolveAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps, UltraDockManager dockManager, StyleUtils.Role role )
		{
			ResolutionOrderInfo orderInfo;
			UIRole element = StyleUtils.GetRole( dockManager, role, out orderInfo );

			if ( orderInfo.UseStyleBefore )
				element.ResolveAppearance( ref appearance, ref requestedProps, RoleState.Normal );

			if ( orderInfo.UseControlInfo )
			{
				NavigatorSettings settings = dockManager.NavigatorSettings;

				switch ( role )
				{
					// For the footer and header, the area's own appearance is merged before the
					// shared item description area appearance.
					case StyleUtils.Role.NavigatorFooter:
						if ( settings.HasFooterAreaAppearance )
							settings.FooterAreaAppearance.MergeData( ref appearance, ref requestedProps );

						if ( settings.HasItemDescriptionAreaAppearance )
							settings.ItemDescriptionAreaAppearance.MergeData( ref appearance, ref requestedProps );

						break;
					case StyleUtils.Role.NavigatorHeader:
						if ( settings.HasHeaderAreaAppearance )
							settings.HeaderAreaAppearance.MergeData( ref appearance, ref requestedProps );

						if ( settings.HasItemDescriptionAreaAppearance )
							settings.ItemDescriptionAreaAppearance.MergeData( ref appearance, ref requestedProps );

						break;
					case StyleUtils.Role.Navigator:
						if ( settings.HasAppearance )
							settings.Appearance.MergeData( ref appearance, ref requestedProps );
						break;
				}
			}

			if ( orderInfo.UseStyleAfter )
				element.ResolveAppearance( ref appearance, ref requestedProps, RoleState.Normal );

			// Defaults run last and only fill properties that are still requested and not yet set.
			NavigatorPanel.ResolveAppearanceDefaults( ref appearance, ref requestedProps, dockManager, role );
		}

		private static void ResolveAppearanceDefaults( ref AppearanceData appearance, ref AppearancePropFlags requestedProps, UltraDockManager dockManager, StyleUtils.Role role )
		{
			// Any style not listed falls through to the VisualStudio2005 defaults; both VS2008
			// styles share one set of defaults.
			switch ( dockManager.NavigatorSettings.NavigatorStyleResolved )
			{
				default:
				case NavigatorStyle.VisualStudio2005:
					switch ( role )
					{
						case StyleUtils.Role.NavigatorFooter:
							NavigatorPanel.ResolveAppearanceDefaultsNavigatorDialogFooterVS2005( ref appearance, ref requestedProps );
							break;
						case StyleUtils.Role.NavigatorHeader:
							NavigatorPanel.ResolveAppearanceDefaultsNavigatorDialogHeaderVS2005( ref appearance, ref requestedProps );
							break;
						default:
							NavigatorPanel.ResolveAppearanceDefaultsNavigatorDialogVS2005( ref appearance, ref requestedProps );
							break;
					}

					break;
				case NavigatorStyle.VisualStudio2008Vista:
				case NavigatorStyle.VisualStudio2008Blue:
					switch ( role )
					{
						case StyleUtils.Role.NavigatorFooter:
							NavigatorPanel.ResolveAppearanceDefaultsNavigatorDialogFooterVS2008( ref appearance, ref requestedProps );
							break;
						case StyleUtils.Role.NavigatorHeader:
							NavigatorPanel.ResolveAppearanceDefaultsNavigatorDialogHeaderVS2008( ref appearance, ref requestedProps );
							break;
						default:
							NavigatorPanel.ResolveAppearanceDefaultsNavigatorDialogVS2008( ref appearance, ref requestedProps );
							break;
					}
					break;
			}
		}

		private static void ResolveAppearanceDefaultsNavigatorDialogFooterVS2005( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			bool wasBackColorRequested = ( requestedProps & AppearancePropFlags.BackColor ) != 0;

			// A value is only supplied when it was requested and not set by an earlier source; the
			// flag is then cleared so later resolvers do not overwrite it. The other default
			// methods follow the same pattern.
			if ( wasBackColorRequested && !appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor ) )
			{
				appearance.BackColor = SystemColors.ControlLightLight;
				requestedProps &= ~AppearancePropFlags.BackColor;
			}
		}

		private static void ResolveAppearanceDefaultsNavigatorDialogFooterVS2008( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			bool wasBackColorRequested = ( requestedProps & AppearancePropFlags.BackColor ) != 0;

			if ( wasBackColorRequested && !appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor ) )
			{
				appearance.BackColor = Color.FromArgb( 238, 245, 250 );
				requestedProps &= ~AppearancePropFlags.BackColor;
			}
		}

		private static void ResolveAppearanceDefaultsNavigatorDialogHeaderVS2005( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			bool wasBackColorRequested = ( requestedProps & AppearancePropFlags.BackColor ) != 0;

			if ( wasBackColorRequested && !appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor ) )
			{
				appearance.BackColor = SystemColors.ControlDarkDark;
				requestedProps &= ~AppearancePropFlags.BackColor;
			}
		}

		private static void ResolveAppearanceDefaultsNavigatorDialogHeaderVS2008( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			bool wasBackColorRequested = ( requestedProps & AppearancePropFlags.BackColor ) != 0;

			if ( wasBackColorRequested && !appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor ) )
			{
				appearance.BackColor = Color.FromArgb( 13, 82, 143 );
				requestedProps &= ~AppearancePropFlags.BackColor;
			}

			bool wasImageRequested = ( requestedProps & AppearancePropFlags.Image ) != 0;

			if ( wasImageRequested && !appearance.HasPropertyBeenSet( AppearancePropFlags.Image ) )
			{
				// The VS2008 header's default image is loaded from an embedded resource each time
				// the image is still requested.
				appearance.Image = Utilities.CreateImageFromResource( "Graphics.NavigatorDialog_VS2008_HeaderImage.png" );

				requestedProps &= ~AppearancePropFlags.Image;
			}
		}

		private static void ResolveAppearanceDefaultsNavigatorDialogVS2005( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			bool wasBackColorRequested = ( requestedProps & AppearancePropFlags.BackColor ) != 0;

			if ( wasBackColorRequested && !appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor ) )
			{
				appearance.BackColor = SystemColors.Control;
				requestedProps &= ~AppearancePropFlags.BackColor;
			}
		}

		/// <summary>
		/// The VS2008 main area defaults to a vertical gradient from white to a light blue, with
		/// each of the three properties defaulted independently.
		/// </summary>
		private static void ResolveAppearanceDefaultsNavigatorDialogVS2008( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			bool wasBackColorRequested = ( requestedProps & AppearancePropFlags.BackColor ) != 0;

			if ( wasBackColorRequested && !appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor ) )
			{
				appearance.BackColor = Color.FromArgb( 255, 255, 255 );
				requestedProps &= ~AppearancePropFlags.BackColor;
			}

			bool wasBackColor2Requested = ( requestedProps & AppearancePropFlags.BackColor2 ) != 0;

			if ( wasBackColor2Requested && !appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor2 ) )
			{
				appearance.BackColor2 = Color.FromArgb( 202, 224, 241 );
				requestedProps &= ~AppearancePropFlags.BackColor2;
			}

			bool wasBackGradientStyleRequested = ( requestedProps & AppearancePropFlags.BackGradientStyle ) != 0;

			if ( wasBackGradientStyleRequested && !appearance.HasPropertyBeenSet( AppearancePropFlags.BackGradientStyle ) )
			{
				appearance.BackGradientStyle = GradientStyle.Vertical;
				requestedProps &= ~AppearancePropFlags.BackGradientStyle;
			}
		}

		#endregion // ResolveAppearance

		#endregion // Methods

		#region Infragistics Source Cleanup (Region)

		#region Properties


		#region Role

		internal StyleUtils.Role Role
		{
			get { return this.role; }
		}

		#endregion // Role


		#region UIRole

		internal UIRole UIRole
		{
			// The role is looked up on every read rather than cached.
			get { return StyleUtils.GetRole( this.navigatorForm.DockManager, this.role ); }
		}

		#endregion // UIRole

		#endregion // Properties
		#endregion Infragistics Source Cleanup (Region)

		#region Methods


		#region EventHandlers


		#region navigatorForm_SelectedIndexChanged

		private void navigatorForm_SelectedIndexChanged( object sender, EventArgs e )
		{
			// Marks the child elements dirty so they are repositioned against the new selection
			// before the next paint.
			this.ControlUIElement.DirtyChildElements( );
		}

		#endregion // navigatorForm_SelectedIndexChanged

		#endregion // EventHandlers

		#endregion // Methods
	}
}
