/*
 * Declares the user32 CallWindowProc entry point, which passes a message to the window procedure
 * at p0. SuppressUnmanagedCodeSecurity skips the security stack walk on each call.
 */
namespace Elrevia.Vcl.Controls
{
    using System;
    using System.Runtime.InteropServices;
    using System.Security;
    
    
    public partial class Unit
    {
        
        [DllImport("user32.dll", CharSet=CharSet.Auto, EntryPoint="CallWindowProc")]
        [SuppressUnmanagedCodeSecurity()]
        internal static extern int CallWindowProc(IntPtr p0, [Elrevia.Vcl.Windows.HWND()] uint p1, uint p2, int p3, int p4);
    }
}
