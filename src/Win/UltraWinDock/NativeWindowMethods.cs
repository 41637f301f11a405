namespace Infragistics.Win.UltraWinDock
{
	using System;
	using System.Drawing;
	using System.Runtime.InteropServices;
	using System.Windows.Forms;

	/// <summary>
	/// The window-system calls of this part. Where WinForms offers the same thing it is used;
	/// the rest go to user32, and where that library is absent (Mono off Windows) they do nothing
	/// and report what a window without the feature would.
	/// </summary>
	internal static class NativeWindowMethods
	{
		#region Constants

		internal const int GWL_STYLE = -16;
		internal const int WS_VISIBLE = 0x10000000;
		internal const int WM_SETREDRAW = 0x000B;
		internal const int WM_ACTIVATEAPP = 0x001C;
		internal const int WM_MOUSEACTIVATE = 0x0021;
		internal const int WM_GETMINMAXINFO = 0x0024;
		internal const int WM_MDIACTIVATE = 0x0222;
		internal const int WS_EX_LAYERED = 0x00080000;
		internal const byte AC_SRC_OVER = 0x00;
		internal const byte AC_SRC_ALPHA = 0x01;
		internal const int ULW_ALPHA = 0x00000002;

		#endregion // Constants

		#region Structures

		[StructLayout(LayoutKind.Sequential)]
		internal struct POINT
		{
			public int x;
			public int y;

			public POINT(int x, int y)
			{
				this.x = x;
				this.y = y;
			}

			public static POINT FromPoint(Point point)
			{
				return new POINT(point.X, point.Y);
			}
		}

		[StructLayout(LayoutKind.Sequential)]
		internal struct SIZE
		{
			public int cx;
			public int cy;

			public static SIZE FromSize(Size size)
			{
				SIZE result = new SIZE();
				result.cx = size.Width;
				result.cy = size.Height;
				return result;
			}
		}

		[StructLayout(LayoutKind.Sequential, Pack = 1)]
		internal struct BLENDFUNCTION
		{
			public byte BlendOp;
			public byte BlendFlags;
			public byte SourceConstantAlpha;
			public byte AlphaFormat;
		}

		[StructLayout(LayoutKind.Sequential)]
		internal struct MINMAXINFO
		{
			public POINT ptReserved;
			public POINT ptMaxSize;
			public POINT ptMaxPosition;
			public POINT ptMinTrackSize;
			public POINT ptMaxTrackSize;
		}

		/// <summary>How DrawReversibleFrame draws the frame.</summary>
		internal enum DrawReversibleFrameFlags
		{
			Solid,
			Dotted,
		}

		#endregion // Structures

		#region user32

		[DllImport("user32.dll", EntryPoint = "GetWindowLong")]
		private static extern IntPtr GetWindowLongNative(IntPtr hWnd, int nIndex);

		[DllImport("user32.dll", EntryPoint = "GetWindow")]
		private static extern IntPtr GetWindowNative(IntPtr hWnd, uint uCmd);

		[DllImport("user32.dll", EntryPoint = "GetParent")]
		private static extern IntPtr GetParentNative(IntPtr hWnd);

		[DllImport("user32.dll", EntryPoint = "SendMessage")]
		private static extern IntPtr SendMessageNative(IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam);

		[DllImport("user32.dll", EntryPoint = "SetForegroundWindow")]
		private static extern bool SetForegroundWindowNative(IntPtr hWnd);

		[DllImport("user32.dll", EntryPoint = "SetFocus")]
		private static extern IntPtr SetFocusNative(IntPtr hWnd);

		[DllImport("user32.dll", EntryPoint = "GetDC")]
		private static extern IntPtr GetDCNative(IntPtr hWnd);

		[DllImport("user32.dll", EntryPoint = "ReleaseDC")]
		private static extern int ReleaseDCNative(IntPtr hWnd, IntPtr hDC);

		[DllImport("user32.dll", EntryPoint = "UpdateLayeredWindow")]
		private static extern bool UpdateLayeredWindowNative(IntPtr hwnd, IntPtr hdcDst, ref POINT pptDst, ref SIZE psize, IntPtr hdcSrc, ref POINT pptSrc, int crKey, ref BLENDFUNCTION pblend, int dwFlags);

		[DllImport("gdi32.dll", EntryPoint = "CreateCompatibleDC")]
		private static extern IntPtr CreateCompatibleDCNative(IntPtr hDC);

		[DllImport("gdi32.dll", EntryPoint = "SelectObject")]
		private static extern IntPtr SelectObjectNative(IntPtr hDC, IntPtr hObject);

		[DllImport("gdi32.dll", EntryPoint = "DeleteObject")]
		private static extern bool DeleteObjectNative(IntPtr hObject);

		[DllImport("gdi32.dll", EntryPoint = "DeleteDC")]
		private static extern bool DeleteDCNative(IntPtr hDC);

		// The user32 calls fail with these where the library or the entry point is absent.
		private static bool IsMissingNative(Exception e)
		{
			return e is DllNotFoundException || e is EntryPointNotFoundException;
		}

		/// <summary>The window style bits (or another window long) of <paramref name="hwnd"/>; zero when they can't be read.</summary>
		internal static IntPtr GetWindowLong(IntPtr hwnd, int index)
		{
			try { return GetWindowLongNative(hwnd, index); }
			catch (Exception e) when (IsMissingNative(e)) { return IntPtr.Zero; }
		}

		/// <summary>The window related to <paramref name="hwnd"/> (GW_* relation); zero when there is none or it can't be found.</summary>
		internal static IntPtr GetWindow(IntPtr hwnd, uint relation)
		{
			try { return GetWindowNative(hwnd, relation); }
			catch (Exception e) when (IsMissingNative(e)) { return IntPtr.Zero; }
		}

		/// <summary>The parent window of <paramref name="hwnd"/>.</summary>
		internal static IntPtr GetParentApi(IntPtr hwnd)
		{
			Control control = Control.FromHandle(hwnd);
			if (control != null)
				return control.Parent != null && control.Parent.IsHandleCreated ? control.Parent.Handle : IntPtr.Zero;
			try { return GetParentNative(hwnd); }
			catch (Exception e) when (IsMissingNative(e)) { return IntPtr.Zero; }
		}

		internal static IntPtr SendMessageApi(IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam)
		{
			try { return SendMessageNative(hwnd, msg, wParam, lParam); }
			catch (Exception e) when (IsMissingNative(e)) { return IntPtr.Zero; }
		}

		internal static bool SetForegroundWindowApi(IntPtr hwnd)
		{
			try { return SetForegroundWindowNative(hwnd); }
			catch (Exception e) when (IsMissingNative(e)) { return false; }
		}

		internal static void SetFocusApi(IntPtr hwnd)
		{
			try { SetFocusNative(hwnd); }
			catch (Exception e) when (IsMissingNative(e)) { }
		}

		/// <summary>The screen's device context; zero where there is none to be had.</summary>
		internal static IntPtr GetDC(IntPtr hwnd)
		{
			try { return GetDCNative(hwnd); }
			catch (Exception e) when (IsMissingNative(e)) { return IntPtr.Zero; }
		}

		internal static void ReleaseDC(IntPtr hwnd, IntPtr dc)
		{
			try { ReleaseDCNative(hwnd, dc); }
			catch (Exception e) when (IsMissingNative(e)) { }
		}

		internal static IntPtr CreateCompatibleDC(IntPtr dc)
		{
			try { return CreateCompatibleDCNative(dc); }
			catch (Exception e) when (IsMissingNative(e)) { return IntPtr.Zero; }
		}

		internal static IntPtr SelectObject(IntPtr dc, IntPtr obj)
		{
			try { return SelectObjectNative(dc, obj); }
			catch (Exception e) when (IsMissingNative(e)) { return IntPtr.Zero; }
		}

		internal static void DeleteObject(IntPtr obj)
		{
			try { DeleteObjectNative(obj); }
			catch (Exception e) when (IsMissingNative(e)) { }
		}

		internal static void DeleteDC(IntPtr dc)
		{
			try { DeleteDCNative(dc); }
			catch (Exception e) when (IsMissingNative(e)) { }
		}

		/// <summary>
		/// Shows the bitmap selected into <paramref name="memDC"/> as the layered window's image.
		/// Where user32 is absent the window keeps what it paints itself.
		/// </summary>
		internal static bool UpdateLayeredWindow(IntPtr hwnd, IntPtr dc, ref POINT windowPoint, ref SIZE windowSize, IntPtr memDC, ref POINT srcPoint, int key, ref BLENDFUNCTION blend, int flags)
		{
			try { return UpdateLayeredWindowNative(hwnd, dc, ref windowPoint, ref windowSize, memDC, ref srcPoint, key, ref blend, flags); }
			catch (Exception e) when (IsMissingNative(e)) { return false; }
		}

		#endregion // user32

		#region Helpers

		/// <summary>Whether every bit of <paramref name="bits"/> is set in <paramref name="value"/>.</summary>
		internal static bool AreBitsPresent(IntPtr value, int bits)
		{
			return ((long)value & bits) == bits;
		}

		/// <summary>Moves the mouse pointer to <paramref name="screenPosition"/>.</summary>
		internal static void SetCursorPosApi(Point screenPosition)
		{
			Cursor.Position = screenPosition;
		}

		/// <summary>
		/// Turns the painting of <paramref name="control"/> off or on (WM_SETREDRAW); turning it
		/// on can repaint. Returns whether the message went through.
		/// </summary>
		internal static bool SetRedraw(Control control, bool redraw, bool invalidate)
		{
			if (control == null || !control.IsHandleCreated)
				return false;
			try
			{
				SendMessageNative(control.Handle, WM_SETREDRAW, redraw ? (IntPtr)1 : IntPtr.Zero, IntPtr.Zero);
			}
			catch (Exception e) when (IsMissingNative(e))
			{
				return false;
			}
			if (redraw && invalidate)
				control.Invalidate(true);
			return true;
		}

		/// <summary>Asks <paramref name="form"/> to close, as the system menu's Close does.</summary>
		internal static void CloseForm(Form form)
		{
			form.Close();
		}

		/// <summary>Switches the tooltips of a tree view off and on again, so a stale tip goes away.</summary>
		internal static void ResetTreeTooltips(TreeView tree)
		{
			if (tree == null || !tree.IsHandleCreated || !tree.ShowNodeToolTips)
				return;
			tree.ShowNodeToolTips = false;
			tree.ShowNodeToolTips = true;
		}

		/// <summary>Inverts <paramref name="rect"/> (screen coordinates) on the screen, as a splitter bar being dragged.</summary>
		internal static void FillReversibleFrame(Rectangle rect, Control parent)
		{
			ControlPaint.FillReversibleRectangle(rect, parent != null ? parent.BackColor : SystemColors.Control);
		}

		/// <summary>Erases the frame at <paramref name="oldRect"/> and draws one at <paramref name="newRect"/> (screen coordinates); an empty rectangle is skipped.</summary>
		internal static void DrawReversibleFrame(Rectangle newRect, DrawReversibleFrameFlags flags, Rectangle oldRect)
		{
			FrameStyle style = flags == DrawReversibleFrameFlags.Dotted ? FrameStyle.Dashed : FrameStyle.Thick;
			if (!oldRect.IsEmpty)
				ControlPaint.DrawReversibleFrame(oldRect, SystemColors.Control, style);
			if (!newRect.IsEmpty)
				ControlPaint.DrawReversibleFrame(newRect, SystemColors.Control, style);
		}

		/// <summary>The second colour of an active caption's gradient.</summary>
		internal static Color ActiveCaptionGradient { get { return SystemColors.GradientActiveCaption; } }

		/// <summary>The second colour of an inactive caption's gradient.</summary>
		internal static Color InactiveCaptionGradient { get { return SystemColors.GradientInactiveCaption; } }

		#endregion // Helpers
	}
}
