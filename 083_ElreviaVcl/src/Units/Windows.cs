/*
 * Declares the user32 functions the VCL units call, as P/Invoke stubs. They take window handles as
 * uint marked with the HWND attribute and message parameters as int. SetWindowLong has two
 * declarations on one entry point: one passes an int value, and the other passes a TFNWndProc
 * delegate so a managed procedure can be installed. GetWindowLong returns the stored value as int.
 * The static constructor initializes the System and Types units before calling Initialize.
 */
using Elrevia.Delphi;
using Elrevia.Delphi.Units;
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Vcl;
using System.Security;

namespace Elrevia.Vcl.Units
{
    sealed class Windows
    {
        /// <summary>
        /// SetLastError lets callers read the Win32 error code afterwards through
        /// Marshal.GetLastWin32Error.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "CallWindowProc", CharSet = CharSet.Auto, SetLastError = true), SuppressUnmanagedCodeSecurity]
        internal static extern int CallWindowProc(IntPtr lpPrevWndFunc, [Elrevia.Vcl.Windows.HWND]uint hWnd, uint Msg, int wParam, int lParam);

        [DllImport("user32.dll", EntryPoint = "GetWindowLong", CharSet = CharSet.Auto, SetLastError = true), SuppressUnmanagedCodeSecurity]
        internal static extern int GetWindowLong([Elrevia.Vcl.Windows.HWND]uint hWnd, int nIndex);

        [DllImport("user32.dll", EntryPoint = "PostMessage", CharSet = CharSet.Auto, SetLastError = true), SuppressUnmanagedCodeSecurity]
        internal static extern LongBool PostMessage([Elrevia.Vcl.Windows.HWND]uint hWnd, uint Msg, int wParam, int lParam);

        /// <summary>
        /// With CharSet.Auto, the string is marshalled as Unicode and the wide entry point is
        /// chosen on current Windows.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "RegisterWindowMessage", CharSet = CharSet.Auto, SetLastError = true), SuppressUnmanagedCodeSecurity]
        internal static extern uint RegisterWindowMessage(string lpString);

        [DllImport("user32.dll", EntryPoint = "SendMessage", CharSet = CharSet.Auto, SetLastError = true), SuppressUnmanagedCodeSecurity]
        internal static extern int SendMessage([Elrevia.Vcl.Windows.HWND]uint hWnd, uint Msg, int wParam, int lParam);

        /// <summary>
        /// Takes no strings, so the Ansi setting has no effect on marshalling here.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "SetParent", CharSet = CharSet.Ansi, SetLastError = true), SuppressUnmanagedCodeSecurity]
        [return: Elrevia.Vcl.Windows.HWND]
        internal static extern uint SetParent([Elrevia.Vcl.Windows.HWND]uint hWndChild, [Elrevia.Vcl.Windows.HWND]uint hWndNewParent);

        [DllImport("user32.dll", EntryPoint = "SetWindowLong", CharSet = CharSet.Auto, SetLastError = true), SuppressUnmanagedCodeSecurity]
        internal static extern int SetWindowLong([Elrevia.Vcl.Windows.HWND]uint hWnd, int nIndex, int dwNewLong);

        /// <summary>
        /// This overload marshals the delegate as a function pointer. The delegate must stay
        /// referenced for as long as the window uses it, because the marshalled pointer does not
        /// keep it alive.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "SetWindowLong", CharSet = CharSet.Auto, SetLastError = true), SuppressUnmanagedCodeSecurity]
        internal static extern IntPtr SetWindowLong([Elrevia.Vcl.Windows.HWND]uint hWnd, int nIndex, Elrevia.Vcl.Windows.TFNWndProc dwNewLong);


        private class TypeReferences
        {
            private LongBool BOOL;
            private IntPtr PSID;
            private IntPtr PSECURITY_DESCRIPTOR;
            private IntPtr FARPROC;
            private IntPtr TFarProc;
            private IntPtr PROC_22;
            private IntPtr ENUMRESTYPEPROC;
            private IntPtr ENUMRESNAMEPROC;
            private IntPtr ENUMRESLANGPROC;
            private IntPtr TWinTrustSubject;
            private IntPtr HDEVNOTIFY;
        }

        static Windows()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Types.Unit).TypeHandle);

            Windows.Initialize();
        }

        internal static void Initialize()
        {
        }
    }
}
