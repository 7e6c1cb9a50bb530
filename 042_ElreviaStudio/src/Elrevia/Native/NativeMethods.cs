using System;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace Elrevia.Native
{
	public class NativeMethods
	{
		public const int TRANSPARENT = 0x00000001;
		public const int OPAQUE = 0x00000002;

		public static bool TrackMouseEvent(Control control, bool activate)
		{
			TRACKMOUSEEVENT tme = new TRACKMOUSEEVENT();
			// The structure size depends on the pointer size of the process.
			tme.cbSize = Marshal.SizeOf(typeof(TRACKMOUSEEVENT));
			// -1 asks for the system default hover time.
			tme.dwHoverTime = -1;
			if (activate)
			{
				tme.dwFlags = TME.HOVER | TME.LEAVE | TME.NONCLIENT;
			}
			else
			{
				// Cancel still needs hwndTrack set so the request can be matched to the window.
				tme.dwFlags = TME.CANCEL;
			}

			tme.hwndTrack = control.Handle;

			return Win32.TrackMouseEvent(ref tme);
		}

		public static Rectangle GetWindowRect(Control control)
		{
			RECT rect = new RECT();
			Win32.GetWindowRect(control.Handle, out rect);
			return rect;
		}

		public static bool RedrawWindow(Control control, RDW flags)
		{
			// The rectangle is in client coordinates of the control itself.
			RECT rect = control.ClientRectangle;
			return Win32.RedrawWindow(control.Handle, ref rect, IntPtr.Zero, flags);
		}

		// Bug in framework...RedrawWindow never nulls out lprcUpdate
		public static bool xRedrawWindow(Control control)
		{
			return Win32.RedrawWindow(control.Handle, 0, 0, RDW.INVALIDATE | RDW.FRAME);			
		}

		// Translate a rectangle this controlss local coordinates to screen
 		public static Rectangle RectangleToScreen(Control control, Rectangle rect)
		{
			Rectangle windowRect = GetWindowRect(control);
			// Offsets from the window's outer top-left, including the frame, not the client area;
			// for example a window at 100,50 maps 10,10 to 110,60.
			rect.X += windowRect.Left;
			rect.Y += windowRect.Top;
			return rect;
						
		}

		// Translate a point from this controls local coordinates to non-client coordinates.
		// Returned values less the 0 are to the left of and above the clientArea
		public static Point PointToNonClient(Control control, Point pt)
		{
			// get screen topleft
			Rectangle windowRect = GetWindowRect(control);
			// A window at 100,50 maps screen point 90,60 to -10,10.
			pt.X -= windowRect.Left;
			pt.Y -= windowRect.Top;
			return pt;
		}

		public static void ShowWindow(Control control, SW showstate)
		{
			Win32.ShowWindow(control.Handle, showstate);
		}

		public static void ForceNcCalcSize(Control control)
		{
		}

		public static Control GetControlAtPoint(Point pt)
		{
			// Returns null when the window under the point is not a Windows Forms control.
			return Control.FromHandle(Win32.WindowFromPoint(pt.X, pt.Y));
		}

		// Gdi Methods
		public static void SetBkMode(IntPtr hdc, int mode)
		{
			Win32.SetBkMode(hdc, mode);
		}

		
		public static void SelectObject(IntPtr hdc, IntPtr handle)
		{
			Win32.SelectObject(hdc, handle);
		}

		public static void SetTextColor(IntPtr hdc, Color color)
		{		
			// GDI expects 0x00BBGGRR; pure red (255,0,0) becomes 0x000000FF.
			int newcolor = (color.B & 0xFF) << 16 |	(color.G & 0xFF) << 8 | color.R;
			Win32.SetTextColor(hdc, newcolor);
		}

		public static Size GetTextExtent(IntPtr hdc, string str)
		{
			SIZE size = new SIZE();
			Win32.GetTextExtentPoint32(hdc, str, str.Length, ref size);
			return new Size(size.cx, size.cy);
		}

		public static void ExtTextOut(IntPtr hdc, int x, int y, Rectangle clip, string str, IntPtr spacings)
		{
			RECT cliprect = new RECT();
			cliprect._top = clip.Top;
			cliprect._left = clip.Left;
			cliprect._bottom = clip.Bottom;
			cliprect._right = clip.Right;
			// 4 clips drawing to cliprect; the string length is taken in UTF-16 characters.
			Win32.ExtTextOut(hdc, x, y, 4, ref cliprect, str, str.Length, spacings);
		}

		public static int GetMaxCharWidth(IntPtr hdc)
		{
			TEXTMETRIC tm;
			// The result is not checked, so tm stays default and returns 0 if the call fails.
			Win32.GetTextMetrics(hdc, out tm);
			return tm.tmMaxCharWidth;
		}
	}
}
