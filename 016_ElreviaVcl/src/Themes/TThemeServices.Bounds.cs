/*
 * Accepts the clipping rectangle by value for callers that hold a TRect. It copies Bounds into a
 * block of unmanaged memory, hands that pointer to the IntPtr-taking DrawParentBackground
 * overload, and returns that overload's result.
 */
using System;
using System.Runtime.InteropServices;
using Elrevia.Vcl.Types;

namespace Elrevia.Vcl.Themes
{
    public partial class TThemeServices
    {
        /// <summary>Paints the parent's background under a child window into DC within Bounds only.</summary>
        public bool DrawParentBackground([Elrevia.Vcl.Windows.HWND] uint Window, [Elrevia.Vcl.Windows.HDC] uint Target, IntPtr Details, bool OnlyIfTransparent, TRect Bounds)
        {
            IntPtr R = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(TRect)));
            try
            {
                Marshal.StructureToPtr(Bounds, R, false);
                return DrawParentBackground(Window, Target, R, OnlyIfTransparent);
            }
            finally
            {
                // This runs even if the inner call throws, so the pointer is valid only for the
                // length of that call.
                Marshal.FreeHGlobal(R);
            }
        }
    }
}
