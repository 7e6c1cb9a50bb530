/*
 * Declares the user32 imports for painting a window, for attaching numeric properties to it, and
 * for confining or freeing the cursor. BeginPaint and EndPaint must be paired on the same
 * tagPAINTSTRUCT, which BeginPaint fills and EndPaint reads back.
 */
using System;
using System.Runtime.InteropServices;
using System.Security;
using Elrevia.Delphi;
using Elrevia.Vcl.Types;

namespace Elrevia.Vcl.Windows
{
    /// <summary>
    /// The user32 calls of painting, window properties and the cursor clip that the controls (016)
    /// and the design surface (036) make through this unit.
    /// </summary>
    public partial class Unit
    {
        public const int GRAY_BRUSH = 2;

        /// <summary>
        /// SuppressUnmanagedCodeSecurity skips the security stack walk on each call to these two
        /// imports.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "BeginPaint")]
        [SuppressUnmanagedCodeSecurity()]
        [return: HDC]
        public static extern uint BeginPaint([HWND] uint hWnd, out tagPAINTSTRUCT lpPaint);

        [DllImport("user32.dll", EntryPoint = "EndPaint")]
        [SuppressUnmanagedCodeSecurity()]
        public static extern LongBool EndPaint([HWND] uint hWnd, ref tagPAINTSTRUCT lpPaint);

        /// <summary>
        /// lpString is an int, so the property is named by an atom rather than a string. RemoveProp
        /// returns the data that was stored.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "SetProp", CharSet = CharSet.Auto, SetLastError = true)]
        public static extern LongBool SetProp([HWND] uint hWnd, int lpString, int hData);

        [DllImport("user32.dll", EntryPoint = "RemoveProp", CharSet = CharSet.Auto, SetLastError = true)]
        public static extern int RemoveProp([HWND] uint hWnd, int lpString);

        [DllImport("user32.dll", EntryPoint = "ClipCursor", SetLastError = true)]
        public static extern LongBool ClipCursor(ref TRect lpRect);

        /// <summary>
        /// Passing IntPtr.Zero lets the cursor move over the whole screen again.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "ClipCursor", SetLastError = true)]
        public static extern LongBool ClipCursor(IntPtr lpRect);

        [DllImport("user32.dll", EntryPoint = "PtInRect")]
        public static extern LongBool PtInRect(ref TRect lprc, TPoint pt);
    }
}
