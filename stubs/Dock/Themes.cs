// Stand-in for the parts of the absent control framework that only the dock manager uses to pick
// its look: the operating-system theme drawing (XPThemes, ThemedWindow), the Office 2003/2007
// colour tables and the system colour names. No theme engine is loaded here: theme drawing reports
// that it drew nothing, so the callers draw their own look, and the colour tables take their
// colours from the system colours.
using System;
using System.Drawing;

namespace Infragistics.Win
{
	/// <summary>A system colour the theme can be asked for.</summary>
	public enum SystemColor
	{
		ActiveCaption,
		InactiveCaption,
		Control,
		ControlDark,
		ControlLight,
		ControlText,
		Window,
		WindowText,
	}

	/// <summary>The parts and states of a themed window.</summary>
	public static class ThemedWindow
	{
		public enum FramePart { Left, Right, Bottom }

		public enum SystemButtonType { Close, Maximize, Minimize, Restore }

		public enum WindowEnabledState { Active, Inactive, Disabled }

		public enum WindowState { Normal, Maximized, Minimized }
	}

	/// <summary>The operating-system theme; none is active in this build.</summary>
	public static class XPThemes
	{
		/// <summary>Whether the system supports themes: false, no theme engine is loaded.</summary>
		public static bool ThemesSupported { get { return false; } }

		/// <summary>Whether a theme is active: false.</summary>
		public static bool IsThemeActive { get { return false; } }

		/// <summary>Whether the application's controls are themed: false.</summary>
		public static bool AppControlsThemeThemed { get { return false; } }

		/// <summary>Window parts; nothing is drawn, so callers fall back to their own drawing.</summary>
		public static class Window
		{
			public static bool DrawWindowFrame(bool toolWindow, ThemedWindow.FramePart part, bool active, ref UIElementDrawParams drawParams, Rectangle rect, Rectangle invalidRect)
			{
				return false;
			}

			public static bool DrawWindowCaption(bool toolWindow, ThemedWindow.WindowState windowState, ThemedWindow.WindowEnabledState state, ref UIElementDrawParams drawParams, Rectangle rect, Rectangle invalidRect)
			{
				return false;
			}

			public static bool DrawWindowCaption(bool toolWindow, ThemedWindow.WindowState windowState, bool enabled, ref UIElementDrawParams drawParams, Rectangle rect, Rectangle invalidRect)
			{
				return false;
			}

			public static bool DrawButton(ThemedWindow.SystemButtonType buttonType, UIElementButtonState state, bool toolWindow, ref UIElementDrawParams drawParams, Rectangle rect, Rectangle invalidRect)
			{
				return false;
			}

			/// <summary>The theme's colour for <paramref name="color"/>: the system colour.</summary>
			public static Color GetThemeSystemColor(SystemColor color)
			{
				switch (color)
				{
					case SystemColor.ActiveCaption: return SystemColors.ActiveCaption;
					case SystemColor.InactiveCaption: return SystemColors.InactiveCaption;
					case SystemColor.ControlDark: return SystemColors.ControlDark;
					case SystemColor.ControlLight: return SystemColors.ControlLight;
					case SystemColor.ControlText: return SystemColors.ControlText;
					case SystemColor.Window: return SystemColors.Window;
					case SystemColor.WindowText: return SystemColors.WindowText;
				}
				return SystemColors.Control;
			}
		}

		/// <summary>Push buttons; nothing is drawn.</summary>
		public static class Button
		{
			public static bool DrawPushButton(ref UIElementDrawParams drawParams, Rectangle rect, Rectangle invalidRect, UIElementButtonState state, bool isDefault)
			{
				return false;
			}
		}

		/// <summary>Explorer parts; nothing is drawn.</summary>
		public static class Explorer
		{
			public static bool DrawPinButton(bool pinned, UIElementButtonState state, ref UIElementDrawParams drawParams, Rectangle rect, Rectangle invalidRect, bool enabled)
			{
				return false;
			}
		}
	}

	/// <summary>The Office 2003 colours the dock manager draws grab handles and floating captions with.</summary>
	public static class Office2003Colors
	{
		public static Color GrabHandleDarkSquare { get { return SystemColors.ControlDark; } }

		public static Color FloatingToolbarCaptionText { get { return SystemColors.ActiveCaptionText; } }
	}

	/// <summary>The Office 2007 colour schemes.</summary>
	public enum Office2007ColorScheme { Blue, Black, Silver }

	/// <summary>The Office 2007 colours, taken from the system colours.</summary>
	public static class Office2007ColorTable
	{
		private static readonly Office2007Colors colors = new Office2007Colors();

		/// <summary>Raised when the colour scheme changes; the scheme never changes here.</summary>
		public static event EventHandler ColorSchemeChanged { add { } remove { } }

		public static Office2007ColorScheme ColorSchemeResolved { get { return Office2007ColorScheme.Blue; } }

		public static Office2007Colors Colors { get { return colors; } }
	}

	/// <summary>The colours of the Office 2007 look that the dock manager uses.</summary>
	public class Office2007Colors
	{
		public Color DockManagerCaptionActiveGradientLight { get { return SystemColors.GradientActiveCaption; } }
		public Color DockManagerCaptionActiveGradientDark { get { return SystemColors.ActiveCaption; } }
		public Color DockManagerCaptionInactiveGradientLight { get { return SystemColors.GradientInactiveCaption; } }
		public Color DockManagerCaptionInactiveGradientDark { get { return SystemColors.InactiveCaption; } }
		public Color ScrollBarButtonHighlightBorderColor { get { return SystemColors.Highlight; } }
		public Color TabBorderColor { get { return SystemColors.ControlDark; } }
		public Color TabGlowBorderColor { get { return SystemColors.ControlLight; } }
		public Color TabHeaderAreaBackColor { get { return SystemColors.Control; } }
		public Color TabNonSelectedForeColor { get { return SystemColors.ControlText; } }
		public Color TabNonSelectedHotTrackedBackColor { get { return SystemColors.ControlLightLight; } }
		public Color TabNonSelectedHotTrackedBackColor2 { get { return SystemColors.ControlLight; } }
		public Color TabNonSelectedHotTrackedBorderColor { get { return SystemColors.ControlDark; } }
		public Color TabSelectedForeColor { get { return SystemColors.ControlText; } }
		public Color TabSelectedGradientLight { get { return SystemColors.Window; } }
		public Color TabSelectedGradientDark { get { return SystemColors.Control; } }
		public Color TabSelectedInnerBorderColor { get { return SystemColors.ControlLightLight; } }
	}
}
