/*
 * Declares a grid edit delegate, a setting change delegate with a ref Result, and a layered window
 * delegate that uses interop types.
 */
using System;
using System.Security;
using Elrevia.Delphi;
using Elrevia.Delphi.System;

namespace Elrevia.Vcl
{
    [TUnitName("Elrevia.Vcl.Grids")]
    public delegate void TSetEditEvent(object Sender, int ACol, int ARow, string Value);

    /// <summary>
    /// Parameters mirror the Win32 SetLayeredWindowAttributes signature, with the window handle
    /// carried as an IntPtr marked THandle.
    /// </summary>
    [TUnitName("Elrevia.Vcl.Forms")]
    [SuppressUnmanagedCodeSecurity]
    public delegate bool TSetLayeredWindowAttributes([THandle] IntPtr Hwnd, uint crKey, byte bAlpha, uint dwFlags);

    [TUnitName("Elrevia.Vcl.Forms")]
    public delegate void TSettingChangeEvent(object Sender, int Flag, string Section, ref int Result);
}
