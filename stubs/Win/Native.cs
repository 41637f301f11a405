// Stand-in for the Win32 interop helpers of the absent control framework (NativeWindowMethods,
// NativeWindowMessages): the message numbers and the few user32 calls the present files make.
using System;
using System.Drawing;
using System.Runtime.InteropServices;

namespace Infragistics.Win
{
	public partial class DrawUtility
	{
		internal static class NativeWindowMethods
		{
			[StructLayout(LayoutKind.Sequential)]
			internal struct RECT
			{
				public int left, top, right, bottom;
				public RECT(int left, int top, int right, int bottom) { this.left = left; this.top = top; this.right = right; this.bottom = bottom; }
				public static RECT FromRectangle(Rectangle r) { return new RECT(r.Left, r.Top, r.Right, r.Bottom); }
			}

			[Flags]
			internal enum ScrollWindowExEnum { SW_SCROLLCHILDREN = 0x1, SW_INVALIDATE = 0x2, SW_ERASE = 0x4, SW_SMOOTHSCROLL = 0x10 }

			[DllImport("user32.dll", EntryPoint = "ScrollWindowEx")]
			internal static extern int ScrollWindowExApi(IntPtr hWnd, int dx, int dy, ref RECT prcScroll, ref RECT prcClip, IntPtr hrgnUpdate, ref RECT prcUpdate, int flags);

			[DllImport("user32.dll", EntryPoint = "SetCursorPos")]
			private static extern bool SetCursorPos(int x, int y);
			internal static bool SetCursorPosApi(Point p) { return SetCursorPos(p.X, p.Y); }

			[DllImport("user32.dll", EntryPoint = "SetFocus")]
			internal static extern IntPtr SetFocusApi(IntPtr hWnd);
		}
	}

	internal static class NativeWindowMessages
	{
		internal const int WM_RBUTTONDOWN = 0x0204;
		internal const int WM_RBUTTONUP = 0x0205;
		internal const int WM_NCHITTEST = 0x0084;
	}
}

namespace Infragistics.Win.Misc.CommonControls
{
	internal static class NativeWindowMethods
	{
		internal const int WM_NCHITTEST = 0x0084;
		internal const int WM_HSCROLL = 0x0114;
		internal const int WM_VSCROLL = 0x0115;
		internal const int HTHSCROLL = 6;
		internal const int HTVSCROLL = 7;

		[DllImport("user32.dll")]
		internal static extern IntPtr SendMessage(IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam);

		[DllImport("user32.dll", EntryPoint = "SetCursorPos")]
		private static extern bool SetCursorPos(int x, int y);
		internal static bool SetCursorPosApi(System.Drawing.Point p) { return SetCursorPos(p.X, p.Y); }

		[DllImport("user32.dll", EntryPoint = "SetFocus")]
		internal static extern IntPtr SetFocusApi(IntPtr hWnd);
	}
}
