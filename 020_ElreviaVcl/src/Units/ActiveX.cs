/*
 * Declares the COM initialization entry points from ole32.dll and, through its static constructor,
 * runs the setup of the units it depends on. CoInitializeEx reports an HRESULT as an int.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;
namespace Elrevia.Vcl.Units {
  internal sealed class ActiveX {
    [DllImport("ole32.dll", EntryPoint = "CoInitializeEx", CharSet = CharSet.Unicode)]
    [SuppressUnmanagedCodeSecurity]
    [return: Elrevia.Vcl.Windows.HRESULT]
    internal static extern int CoInitializeEx(IntPtr pvReserved, int coInit);

    [DllImport("ole32.dll", EntryPoint = "CoUninitialize", CharSet = CharSet.Unicode)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void CoUninitialize();

    static ActiveX() {
      // Base, message, Windows and type units are initialized before InitializeOle runs.
      RuntimeHelpers.RunClassConstructor(typeof(ActiveX).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Messages.Unit).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Windows).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Types.Unit).TypeHandle);
      InitializeOle();
    }
    internal static void InitializeOle() {
    }

    private sealed class SafeArrayHolder {
      private IntPtr PSafeArray;
    }
  }
}
