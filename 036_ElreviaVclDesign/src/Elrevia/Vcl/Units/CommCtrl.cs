/*
 * Declares the comctl32 ImageList_Draw import for drawing one image from an image list onto a
 * device context. The static constructor first runs the class constructors of System, Types,
 * Windows, Messages, ActiveX and WinUtils, then calls the empty InitCommCtrl.
 */
namespace Elrevia.Vcl.Units
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Runtime;
    using System.Security;
    using global::Elrevia.Delphi;
    using global::Elrevia.Vcl;
    using global::Elrevia.Delphi.Units;

    internal sealed class CommCtrl
    {
        /// <summary>
        /// SetLastError makes the Win32 error code available through Marshal.GetLastWin32Error when
        /// the LongBool result is false.
        /// </summary>
        [DllImport("comctl32.dll", CharSet = CharSet.Ansi, SetLastError = true), SuppressUnmanagedCodeSecurity]
        internal static extern LongBool ImageList_Draw([THandle] IntPtr ImageList, int Index, [THandle] IntPtr Dest, int X, int Y, uint Style);

        static CommCtrl()
        {
            RuntimeHelpers.RunClassConstructor(typeof(global::Elrevia.Delphi.Units.System).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Types).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Windows).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Messages).TypeHandle);
            // Running ActiveX here also runs the types its own static constructor lists.
            RuntimeHelpers.RunClassConstructor(typeof(ActiveX).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(WinUtils).TypeHandle);
            InitCommCtrl();
        }

        internal static void InitCommCtrl()
        {
        }

    }

}
