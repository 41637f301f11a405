/**
	 * This file contains miscellaneous constants, enums and utility methods that are not specific to any class.
	 */

#region Using directives

using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.Serialization.Formatters;
using Infragistics.Shared;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Security;
using Infragistics.Win;
using Infragistics.Win.Layout;
using Infragistics.Shared.Serialization;
using System.Security.Permissions;
using System.Windows.Forms;
using System.ComponentModel;

#endregion Using directives

namespace Infragistics.Win.UltraWinDock
{
	/// <summary>
	/// Miscellaneous utility methods.
	/// </summary>
	[ComVisible(true)]
	public class Utilities
	{
		
		/// <summary>
		/// Private so the class is only used through its static members and is never instantiated.
		/// </summary>
		private Utilities ( )
		{
		}

		/// <summary>
		/// Returns null when the assert itself is refused, so callers must treat null as "no
		/// managed control" rather than an error.
		/// </summary>
		internal static System.Windows.Forms.Control ControlFromHandle( IntPtr handle )
		{
			try
			{
				// Without elevated window permissions Control.FromHandle can return incorrect
				// results, for example after calling
				// System.Runtime.Remoting.RemotingConfiguration.Configure(...), so the
				// permissions are asserted here.
				//
				new System.Security.Permissions.UIPermission( System.Security.Permissions.UIPermissionWindow.AllWindows ).Assert( );
				return System.Windows.Forms.Control.FromHandle( handle );
			}
			catch ( SecurityException ) { }

			// Reached only when the permission assert throws a SecurityException.
			return null;
		}
		
		/// <summary>
		/// Utility function that draws lines with a Mac 9 style look, the lines are rendered at 
		/// alternating shades of light and dark with a  pixel offset between each line. The width or 
		/// height of the line is two pixels when drawn horizontally or vertically respectively.
		/// For example, if a horizontal line is drawn of width 30 it will consist of 15 light lines
		/// and 15 dark lines alternating in shade.
		/// </summary>
		/// <param name="g">Graphics object to draw with.</param>
		/// <param name="rect">Rectangle encapsulating the bounds of the line.</param>
		/// <param name="baseColor">Base color used for determining the shades of lines.</param>
		/// <param name="vertical">Whether to draw a vertical line, false draws a horizontal line.</param>
		public static void DrawMac9Lines( Graphics g, Rectangle rect, Color baseColor, bool vertical )
		{
			// An empty rectangle draws nothing; with width or height 0 the line endpoints below
			// would invert.
			if ( rect.Width == 0 || rect.Height == 0 )
				return;
			
			Pen lightPen  = new Pen( DrawUtility.LightLight( baseColor ));
			Pen darkPen		= new Pen( DrawUtility.DarkDark( baseColor ));

			// Lines run across the short axis: vertical draws columns from Left to Right,
			// horizontal draws rows from Top to Bottom.
			int		start			= vertical ? rect.Left : rect.Top;
			int		end				= vertical ? rect.Right : rect.Bottom;
			
			// we only add offset to odd sized shapes to make it easier to draw even sized shapes.
			// Otherwise we need to shorten the odd sized shapes by 1 when drawing.
			if ( ((end - start) % 2) != 0 )
			{
				// An odd span drops its last row or column so light and dark lines always come in
				// pairs, e.g. a span of 7 draws 6 lines.
				end -= 1;
			}
			
			// Respect the incoming rectangle and draw the pattern based on it.
			//
			int offset		= start % 2; 
						
			// Parity is taken from the absolute coordinate, so the first line is always light
			// whether start is odd or even.
			for ( int i = start; i < end; i++ )
			{
				bool  even	= ((i % 2) == offset);
				Pen   pen		= even ? lightPen : darkPen;
				if ( vertical ) 
				{
					// Dark lines are shifted one pixel along the line and light lines end two
					// pixels early, which gives the staggered pair look.
					if ( ! even ) 
					{
						g.DrawLine( pen, i, rect.Top + 1, i, rect.Bottom - 1 );
					} 
					else 
					{
						g.DrawLine( pen, i, rect.Top, i, rect.Bottom - 2 );
					}
				} 
				else 
				{
					if ( ! even ) 
					{
						g.DrawLine( pen, rect.Left + 1, i, rect.Right - 1, i );
					} 
					else 
					{
						g.DrawLine( pen, rect.Left, i, rect.Right - 2, i );
					}
				}
			}
			// The pens are not disposed if DrawLine throws, since there is no try/finally.
			lightPen.Dispose( );
			darkPen.Dispose( );
		}

		/// <summary>
		/// Utility function that draws a grip handle with VC6 style using the specified graphics, 
		/// rectangle and color.
		/// </summary>
		/// <param name="g">Graphics object to draw with.</param>
		/// <param name="rect">Rectangle object encapsulating the bounds of the handle.</param>
		/// <param name="baseColor">Base color used for determining the shades of lines.</param>
		/// <param name="vertical">Whether to draw vertical grip lines, false draws horizontal ones.</param>
		public static void DrawVC6Lines( Graphics g, Rectangle rect, Color baseColor, bool vertical )
		{
			// An empty rectangle is skipped before the shrink below, which would otherwise make
			// the size negative.
			if ( rect.Width == 0 || rect.Height == 0 )
				return;

			// Adjust rect to calculate even center in 6x6
			rect.Width	-= 1;
			// Shrinking by one makes Right and Bottom the last drawable pixel, because DrawLine
			// includes both endpoints.
			rect.Height -= 1;
            
			// Two 2-pixel-wide grips spaced around the center need at least 7 pixels on the cross
			// axis, so smaller handles draw nothing.
			if ( ( ! vertical && rect.Height < 7 ) || ( vertical && rect.Width < 7 ) )
			{
				return;
			}

			Rectangle gripRect;
			if ( vertical )
			{
                gripRect = new Rectangle( rect.Left, rect.Top, 2, rect.Height );
			}
			else
			{
                gripRect = new Rectangle( rect.Left, rect.Top, rect.Width, 2 );
			}

			// Worked example: Left 10 and adjusted Width 9 give center 14, so the grips start at
			// 11 and at 15.
			int center = vertical ? (rect.Left  + rect.Width  / 2) : 
									(rect.Top + rect.Height / 2);
			if ( vertical )
				gripRect.X = center - 3;
			else
				gripRect.Y = center - 3;

			// The grip uses Dark, not DarkDark, for its shadow edges, which keeps it lighter than
			// the Mac 9 lines.
			Pen lightPen	= new Pen( DrawUtility.LightLight( baseColor ) );
			Pen darkPen		= new Pen( DrawUtility.Dark( baseColor ) );

			// Each grip is a tiny raised box: light on the left and top edges, dark on the right
			// and bottom edges.
			g.DrawLine( lightPen,	gripRect.Left,	gripRect.Top, 		gripRect.Left,	gripRect.Bottom );
			g.DrawLine( darkPen,	gripRect.Right,	gripRect.Top, 		gripRect.Right,	gripRect.Bottom );
			g.DrawLine( lightPen,	gripRect.Left,	gripRect.Top, 		gripRect.Right,	gripRect.Top );
			g.DrawLine( darkPen,	gripRect.Left,	gripRect.Bottom, 	gripRect.Right,	gripRect.Bottom );

			// The second grip starts one pixel past the center, leaving a one-pixel gap after the
			// first grip, which ends at center - 1.
			if ( vertical )
				gripRect.X = center + 1;
			else
				gripRect.Y = center + 1;

			g.DrawLine( lightPen,	gripRect.Left,	gripRect.Top, 		gripRect.Left,	gripRect.Bottom );
			g.DrawLine( darkPen,	gripRect.Right,	gripRect.Top, 		gripRect.Right,	gripRect.Bottom );
			g.DrawLine( lightPen,	gripRect.Left,	gripRect.Top, 		gripRect.Right,	gripRect.Top );
			g.DrawLine( darkPen,	gripRect.Left,	gripRect.Bottom, 	gripRect.Right,	gripRect.Bottom );

			lightPen.Dispose( );
			darkPen.Dispose( );
		}

		/// <summary>
		/// True only when running on a version 1 runtime; the value is read once, when the class is
		/// initialized.
		/// </summary>
		internal static readonly bool IsClr1 = Environment.Version.Major == 1;

		#region TabManagerChangeType

		// Indicates what needs to be updated on the tab manager when a property changes.
		// Only dirty the metrics of the tab manager when a property changes that affects
		// them; otherwise simply invalidate. Collection indicates that the tab items need
		// to be added or removed from the tab manager.
		//
		[ Flags ]
		internal enum TabManagerChangeType
		{
			/// <summary>
			/// These are bit flags, so callers combine values with | and test them with &amp;.
			/// </summary>
			None			= 0,
			Collection		= 1 << 0,
			AllMetrics		= 1 << 1,
			Invalidate		= 1 << 2,
			Font			= 1 << 3,
            PropertyCache   = 1 << 4,
		}

		/// <summary>
		/// Maps a changed property to the tab manager work it needs. Properties not listed fall
		/// through to None.
		/// </summary>
		internal static TabManagerChangeType GetTabChangeType( PropertyIds property )
		{
			switch ( property )
			{
				case PropertyIds.TabLocation:
				case PropertyIds.TabSizing:
				case PropertyIds.CaptionLocation:
					return TabManagerChangeType.AllMetrics
							| TabManagerChangeType.Invalidate;
				
				case PropertyIds.TabAppearance:
				case PropertyIds.ActiveTabAppearance:
				case PropertyIds.HotTrackingTabAppearance:
				case PropertyIds.SelectedTabAppearance:
					return TabManagerChangeType.AllMetrics
							| TabManagerChangeType.Invalidate
							| TabManagerChangeType.Font;

				case PropertyIds.TabAreaAppearance:
					return TabManagerChangeType.Invalidate;

				// These properties need no tab manager update at all, so they return None on
				// purpose and are listed to make that explicit.
				case PropertyIds.TabViewStyle:
				case PropertyIds.Indent:
				case PropertyIds.ShowCloseButton:
					return TabManagerChangeType.None;

				case PropertyIds.ShowPinButton:
				case PropertyIds.ShowAutoHideButton:
				case PropertyIds.ShowCaption:
				case PropertyIds.ShowPaneNavigationDropDown:
					return TabManagerChangeType.AllMetrics
							| TabManagerChangeType.Invalidate;

                case PropertyIds.ShowTooltips:
                    return TabManagerChangeType.Invalidate;

				case PropertyIds.Collapsed:
					return TabManagerChangeType.AllMetrics
						| TabManagerChangeType.Invalidate;

				// Collection of tab items need to change as well
				// 
				case PropertyIds.Panes:
					// A change to the Panes collection adds or removes tab items but leaves the
					// metrics alone.
					return TabManagerChangeType.Collection
						| TabManagerChangeType.Invalidate;
			}

			return TabManagerChangeType.None;
		}

		/// <summary>
		/// Handles nested changes. Settings and collection sources are unwrapped through their
		/// Trigger chain until a PropertyIds change is found.
		/// </summary>
		internal static TabManagerChangeType GetTabChangeType( PropertyIds propertyChanged,
			Infragistics.Shared.PropChangeInfo propChangeInfo )
		{
			if ( null == propChangeInfo )
				return TabManagerChangeType.None;

			// We need to handle property changes to the sub objects and recursively get
			// their changed property types.
			//
			if ( propChangeInfo.Source is PaneSettings
				|| propChangeInfo.Source is GroupSettings
				|| propChangeInfo.Source is Infragistics.Win.UltraWinDock.DockAreasCollection
				|| propChangeInfo.Source is Infragistics.Win.UltraWinDock.DockablePanesCollection )
			{
				// A sub-object change that has no PropertyIds id cannot be classified and is
				// ignored.
				if ( null == propChangeInfo.PropId || ! ( propChangeInfo.PropId is PropertyIds ) )
					return TabManagerChangeType.None;

				PropertyIds autoHidePanePropId = (PropertyIds)propChangeInfo.PropId;
				// Recursion ends when a link in the chain has no Trigger, or when its source
				// matches neither branch, which returns None.
				return null != propChangeInfo.Trigger 
					?				// recurse
					Utilities.GetTabChangeType( autoHidePanePropId, propChangeInfo.Trigger ) 
					:				// no need to recurse
					Utilities.GetTabChangeType( autoHidePanePropId );
			}
			else if ( propChangeInfo.Source is AppearanceBase )
			{
				// For appearance sources the outer property decides whether the tab appearance
				// rules apply; any other property is classified on its own.
				switch ( propertyChanged )
				{
					case PropertyIds.TabAppearance:
					case PropertyIds.ActiveTabAppearance:
					case PropertyIds.HotTrackingTabAppearance:
					case PropertyIds.SelectedTabAppearance:
					{
						// A font change alters text size, so the tab metrics and the cached font
						// must both be refreshed.
						if ( Utilities.IsFontDataChange( propChangeInfo ) )
							return TabManagerChangeType.AllMetrics
								| TabManagerChangeType.Invalidate
								| TabManagerChangeType.Font;	
					
						// Image related appearance changes affect the metrics.
						//
						if ( propChangeInfo.PropId is AppearancePropIds )
						{
							// Image changes can alter tab size, so they dirty the metrics; a whole
							// Appearance object being replaced is treated the same way.
							switch ( (AppearancePropIds)propChangeInfo.PropId )
							{
								case AppearancePropIds.Image:
								case AppearancePropIds.ImageAlpha:
								case AppearancePropIds.ImageBackground:
								case AppearancePropIds.ImageBackgroundAlpha:
								case AppearancePropIds.ImageBackgroundStyle:
								case AppearancePropIds.ImageHAlign:
								case AppearancePropIds.ImageVAlign:
								case AppearancePropIds.Appearance:
									return TabManagerChangeType.AllMetrics | TabManagerChangeType.Invalidate;
							}
						}

						// For other appearance properties, for instance the forecolor or
						// backcolor, simply invalidate.
						//
						return TabManagerChangeType.Invalidate;
					}
					default:
						return Utilities.GetTabChangeType( propertyChanged );
				}		
			}

			return TabManagerChangeType.None;
		}

		/// <summary>
		/// Walks nested appearance triggers to the deepest change and reports whether it touches
		/// font data.
		/// </summary>
		private static bool IsFontDataChange( PropChangeInfo propChangeInfo )
		{
			if ( null == propChangeInfo )
				return false;
			else if ( propChangeInfo.PropId is FontDataPropIds )
				return true;
			else if ( propChangeInfo.Source is AppearanceBase 
				&& null != propChangeInfo.Trigger )
				return IsFontDataChange( propChangeInfo.Trigger );
			else if ( propChangeInfo.PropId is AppearancePropIds )
			{
				switch ( (AppearancePropIds)propChangeInfo.PropId )
				{
					case AppearancePropIds.FontData:
					case AppearancePropIds.Appearance:
						return true;
				}
			}

			return false;
		}

		#endregion // TabManagerChangeType

		#region IsWindowVisible	

		/// <summary>
		/// Prefers the managed Visible value, which can differ from the native style bit while the
		/// parent is hidden.
		/// </summary>
		internal static bool IsWindowVisible( IntPtr hwnd  )
		{
			// If Control object is available in our hash table then just get
			// the visibility off the control.
			//
			Control ctl = Utilities.ControlFromHandle( hwnd );
			if ( null != ctl )
				return ctl.Visible;

			// We may have created the window manually using CreateWindowEx call. In
			// that case, look at the Windows style bits and check if the window has
			// the WS_VISIBLE style.
			//
			IntPtr style = NativeWindowMethods.GetWindowLong( hwnd,  NativeWindowMethods.GWL_STYLE );
			// Falls back to the native WS_VISIBLE style bit for windows that have no managed
			// Control wrapper.
			if ( ! NativeWindowMethods.AreBitsPresent( style, 
				NativeWindowMethods.WS_VISIBLE ) )
				return false;

			return true;			
		}

		#endregion // IsWindowVisible

		#region PositionDialogButtons
			
		internal static void PositionDialogButtons( string buttonSizeResource, Button[] buttons )
		{
			// The buttonSizeResource argument is not used; the size always comes from the
			// DockControlsFormButtonSize resource.
			Size buttonSize = (Size)Shared.SR.GetObject( "DockControlsFormButtonSize" );
			
			PositionDialogButtons( buttonSize, buttons );
		}

		internal static void PositionDialogButtons( Size size, Button[] buttons )
		{
			// A null or empty array is left untouched.
			if ( null == buttons || 0 == buttons.Length )
				return;

			// position backward from the button that is furthest on the right
			Point offset = Point.Empty;

			// The anchor is the rightmost Right and the lowest Top across all the buttons, so the
			// row lines up at the bottom-right.
			foreach ( Button button in buttons )
			{
				if ( button.Right > offset.X )
					offset.X = button.Right;

				if ( button.Top > offset.Y )
					offset.Y = button.Top;
			}

			// Buttons are laid out right to left in array order, so buttons[0] ends up rightmost.
			// Example: anchor 300 and width 75 put the buttons at X 225, 150, and so on.
			for ( int i = 0; i < buttons.Length; i++ )
			{
				Button button = buttons[i];

				button.Size = size;
				offset.Offset( -size.Width, 0 );
				button.Location = offset;
			}
		}

		#endregion // PositionDialogButtons

		#region [Try]ActivateForm

		
		/// <summary>
		/// Falls back to native activation when Form.Activate is denied by security. The fallback
		/// is skipped for hidden forms or forms with no handle.
		/// </summary>
		internal static void ActivateForm( Form form )
		{
			try
			{
				form.Activate( );
			}
			catch ( System.Security.SecurityException )
			{
				if ( false == form.Visible || false == form.IsHandleCreated )
					return;

				if ( form.IsMdiChild )
				{					
					// An MDI child is activated through its MdiClient parent with WM_MDIACTIVATE,
					// not made the foreground window.
					MdiClient mdiClient = Utilities.GetParent( form ) as MdiClient;

					if ( null != mdiClient )
					{
						try
						{
							NativeWindowMethods.SendMessageApi( mdiClient.Handle, NativeWindowMethods.WM_MDIACTIVATE, form.Handle, IntPtr.Zero );
						}
						catch ( SecurityException )
						{
						}
					}
				}
				else
				{
					try
					{
						NativeWindowMethods.SetForegroundWindowApi( form.Handle );
					}
					catch ( SecurityException )
					{
					}
				}
			}
		}

		internal static Form ActiveForm
		{
			get
			{
				try
				{
					new System.Security.Permissions.UIPermission( System.Security.Permissions.UIPermissionWindow.AllWindows ).Assert( );
					return Form.ActiveForm;
				}
				catch ( SecurityException )
				{
				}
					
				return null;
			}
		}
		

		#endregion // [Try]ActivateForm

		#region FindForm

		
		internal static Form FindForm( Control control )
		{
			try
			{
				new System.Security.Permissions.UIPermission( System.Security.Permissions.UIPermissionWindow.AllWindows ).Assert( );
				return control.FindForm( );
			}
			catch ( System.Security.SecurityException )
			{
			}

			return null;
		}

		#endregion // FindForm

		#region JoinDeserializedPanes

		/// <summary>
		/// Adds the panes a formatter restored into a pane collection to its <paramref name="list"/>
		/// (each once, hooked to <paramref name="handler"/>), then forgets them.
		/// </summary>
		internal static void JoinDeserializedPanes<T>( ref T[] panes, System.Collections.IList list, SubObjectPropChangeEventHandler handler ) where T : DockablePaneBase
		{
			if ( panes == null )
				return;

			T[] restored = panes;
			panes = null;
			foreach ( T pane in restored )
			{
				if ( pane != null && !list.Contains( pane ) )
				{
					list.Add( pane );
					pane.SubObjectPropChanged += handler;
				}
			}
		}

		#endregion // JoinDeserializedPanes

		#region ScreenFromRectangle

		/// <summary>The screen that holds the largest part of <paramref name="rect"/>.</summary>
		internal static Screen ScreenFromRectangle( Rectangle rect )
		{
			return Screen.FromRectangle( rect );
		}

		#endregion // ScreenFromRectangle

		#region Add/RemoveMessageFilter

		/// <summary>Adds a message filter to the application's message pump.</summary>
		internal static void AddMessageFilter( IMessageFilter filter )
		{
			Application.AddMessageFilter( filter );
		}

		/// <summary>Removes a message filter added by AddMessageFilter.</summary>
		internal static void RemoveMessageFilter( IMessageFilter filter )
		{
			Application.RemoveMessageFilter( filter );
		}

		#endregion // Add/RemoveMessageFilter

		#region GetLocalizedShortcutString

		/// <summary>The shortcut as the keys to press, such as "Ctrl+S", in the modifier names of the current culture.</summary>
		internal static string GetLocalizedShortcutString( Shortcut shortcut )
		{
			return TypeDescriptor.GetConverter( typeof( Keys ) ).ConvertToString( (Keys)shortcut );
		}

		#endregion // GetLocalizedShortcutString

		#region CreateSolidBrush

		/// <summary>A new brush of <paramref name="color"/>; the caller disposes it.</summary>
		internal static SolidBrush CreateSolidBrush( Color color )
		{
			return new SolidBrush( color );
		}

		#endregion // CreateSolidBrush

		#region StripMnemonics

		/// <summary>The text without its mnemonic markers: a single '&amp;' is dropped, "&amp;&amp;" becomes '&amp;'.</summary>
		internal static string StripMnemonics( string text )
		{
			if ( text == null || text.IndexOf( '&' ) < 0 )
				return text;

			System.Text.StringBuilder sb = new System.Text.StringBuilder( text.Length );
			for ( int i = 0; i < text.Length; i++ )
			{
				if ( text[i] == '&' )
				{
					if ( i + 1 < text.Length && text[i + 1] == '&' )
					{
						sb.Append( '&' );
						i++;
					}
					continue;
				}
				sb.Append( text[i] );
			}
			return sb.ToString( );
		}

		#endregion // StripMnemonics

		#region IsFormOrOwnedFormActive

		/// <summary>
		/// Whether the active form is <paramref name="form"/>, a form it owns (at any depth), or
		/// one of <paramref name="otherForms"/>.
		/// </summary>
		internal static bool IsFormOrOwnedFormActive( Form form, System.Collections.IList otherForms )
		{
			Form active = Utilities.ActiveForm;
			if ( active == null )
				return false;

			if ( otherForms != null && otherForms.Contains( active ) )
				return true;

			for ( Form f = active; f != null; f = Utilities.GetOwner( f ) )
			{
				if ( f == form )
					return true;
			}

			return false;
		}

		#endregion // IsFormOrOwnedFormActive

		#region FocusControl

		
		/// <summary>
		/// Tries Control.Focus first, then the native SetFocus. The result is whatever Focused
		/// reports afterward, not whether either call succeeded.
		/// </summary>
		internal static bool FocusControl( Control control )
		{
			try
			{
				return control.Focus( );
			}
			catch ( SecurityException )
			{
				try
				{
					if ( control.CanFocus )
						NativeWindowMethods.SetFocusApi( control.Handle );
				}
				catch ( SecurityException )
				{
				}
			}

			return control.Focused;
		}

		#endregion // FocusControl

		#region GetContainerControl

		
		internal static IContainerControl GetContainerControl( Control control )
		{
			try
			{
				new System.Security.Permissions.UIPermission( System.Security.Permissions.UIPermissionWindow.AllWindows ).Assert( );
				return control.GetContainerControl( );
			}
			catch ( System.Security.SecurityException )
			{
			}

			return null;
		}

		#endregion // GetContainerControl

		#region GetOwner

		internal static Form GetOwner( Form form )
		{
			try
			{
				new System.Security.Permissions.UIPermission( System.Security.Permissions.UIPermissionWindow.AllWindows ).Assert( );
				return form.Owner;
			}
			catch ( System.Security.SecurityException )
			{
			}

			return null;
		}

		#endregion // GetOwner

		#region GetParent

		
		internal static Control GetParent( Control control )
		{
			if ( control == null )
				return null;

			try
			{
				new System.Security.Permissions.UIPermission( System.Security.Permissions.UIPermissionWindow.AllWindows ).Assert( );
				return control.Parent;
			}
			catch ( System.Security.SecurityException )
			{
			}

			return null;
		}

		#endregion // GetParent

		#region SetActiveControl

		
		internal static void SetActiveControl( System.Windows.Forms.IContainerControl container, Control activeControl )
		{
			try
			{
				container.ActiveControl = activeControl;
			}
			catch ( System.Security.SecurityException )
			{
			}
		}

		#endregion // SetActiveControl

		#region SetCursorPosition

		
		internal static void SetCursorPosition( Point screenPosition )
		{
			try
			{
				// Only when the managed setter is denied is the native API used; a second denial
				// is swallowed and the cursor stays where it was.
				System.Windows.Forms.Cursor.Position = screenPosition;
			}
			catch ( SecurityException )
			{
				try
				{
					NativeWindowMethods.SetCursorPosApi( screenPosition );
				}
				catch ( SecurityException )
				{
				}
			}
		}

		#endregion // SetCursorPosition

		#region VerifyPermission

		// Verifies whether we are running with appropriate permissions. This is useful
		// if we are running in partial trust.
		// 
		internal static void VerifyPermission( System.Security.IStackWalk permission )
		{
			// Asserts and then demands in a separate frame, so the demand succeeds only if this
			// assembly holds the permission; otherwise a SecurityException goes to the caller.
			permission.Assert( );
			VerifyPermissionHelper( permission );
		}

		// Works around the bridge issue which causes the inner helper method to be
		// executed without any restrictions, effectively causing the Assert to have no
		// effect.
		//
		private static void VerifyPermissionHelper( System.Security.IStackWalk permission )
		{
			permission.Demand( );
		}

		#endregion // VerifyPermission

		#region GetWeakReferenceTarget

		/// <summary>
		/// Returns null for a null or dead reference. The IsAlive check can still race with
		/// collection, so callers must also handle a null Target.
		/// </summary>
		internal static object GetWeakReferenceTarget( WeakReference weakRef )
		{
			try
			{
				if ( null == weakRef || ! weakRef.IsAlive )
					return null;

				return weakRef.Target;
			}
			catch ( InvalidOperationException )
			{
				return null;
			}
		}

		#endregion // GetWeakReferenceTarget	
    
		#region GetClientAreaOffset

		/// <summary>
		/// The result is the offset from the form's outer top-left corner to its client origin,
		/// e.g. the border and caption size. For a child form, Bounds is in parent coordinates, so
		/// it is converted to screen coordinates first.
		/// </summary>
		internal static Point GetClientAreaOffset( Form form )
		{
			Rectangle bounds = form.Bounds;
			Point point = bounds.Location;
			Control parent = Utilities.GetParent( form );			
			Point screenPoint = null != parent ? parent.PointToScreen( point ) : point;
			Point formClientPoint = form.PointToScreen( form.ClientRectangle.Location );
			return new Point( formClientPoint.X - screenPoint.X, formClientPoint.Y - screenPoint.Y );
		}	
    
		#endregion // GetClientAreaOffset

        
		#region CreateImageFromResource

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Reliability", "CA2000:DisposeObjectsBeforeLosingScope")]
        internal static Bitmap CreateImageFromResource(string imageResourceName)
		{
			// Returns null when the resource is missing or cannot be decoded. The stream is not
			// disposed, because Image.FromStream needs it open for the bitmap's lifetime.
			Bitmap img = null;
            Stream stream = null;
			
			try
			{
                Assembly assembly = typeof(UltraDockManager).Module.Assembly;

                stream = assembly.GetManifestResourceStream(typeof(UltraDockManager), imageResourceName);

                if (stream != null)
                {
                    // An image that is not a Bitmap also yields null.
                    img = Image.FromStream(stream, true) as Bitmap;
                }
			}
			catch (Exception)
			{
                img = null;
            }

            return img;
		}
		#endregion //CreateImageFromResource
    
}
}
