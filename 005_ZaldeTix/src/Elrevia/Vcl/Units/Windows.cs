/*
 * Declares P/Invoke bindings to kernel32 for loading a native library, looking up an exported
 * function by name and unloading the library. It also wraps the last error code as a uint. The
 * imports set SetLastError, so the Win32 error stays readable after a failed call.
 */
using System;
using System.Runtime.InteropServices;
using System.Security;

namespace Elrevia.Vcl.Units
{
  sealed class Windows
  {
    #region From "kernel32.dll"
    
    [DllImport("kernel32.dll", EntryPoint = "FreeLibrary", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, CharSet = System.Runtime.InteropServices.CharSet.Ansi, SetLastError = true), SuppressUnmanagedCodeSecurity]
    internal static extern Elrevia.Delphi.LongBool FreeLibrary([Elrevia.Vcl.THandleAttribute()] IntPtr hLibModule);

    
    [DllImport("kernel32.dll", EntryPoint = "GetProcAddress", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, CharSet = System.Runtime.InteropServices.CharSet.Ansi, SetLastError = true), SuppressUnmanagedCodeSecurity]
    internal static extern IntPtr GetProcAddress([Elrevia.Vcl.THandleAttribute()] IntPtr hModule, string lpProcName);

    
    /// <summary>
    /// CharSet.Auto lets the runtime choose the ANSI or wide entry point for the library path.
    /// GetProcAddress stays Ansi because export names are looked up as single-byte strings.
    /// </summary>
    [DllImport("kernel32.dll", EntryPoint = "LoadLibrary", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, CharSet = System.Runtime.InteropServices.CharSet.Auto, SetLastError = true), SuppressUnmanagedCodeSecurity]
    [return: Elrevia.Vcl.THandleAttribute()]
    internal static extern IntPtr LoadLibrary(string lpLibFileName);


    #endregion


    #region From "Elrevia.Vcl.Windows.pas"
    /// <summary>
    /// Casts the runtime's last-error value to uint.
    /// </summary>
    internal static uint GetLastError() { uint Result; Result = (uint)Elrevia.Delphi.Units.System.GetLastError(); return Result; }

    #endregion
  }
}
