/*
 * Gives the Elrevia VCL units access to kernel32 library loading. LoadLibrary returns a module
 * handle, GetProcAddress finds an export in that handle, and FreeLibrary releases it. Failures are
 * reported through GetLastError, which delegates to the Delphi System unit. The imports set
 * SetLastError so the failing call's error code is kept.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Security;
using Elrevia.Delphi;
using Elrevia.Delphi.Units;

namespace Elrevia.Vcl.Units
{
    sealed class Windows
    {
		static Windows()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Windows).TypeHandle);
			// Runs the static constructors of the System and Types units before initialization, so
			// their setup is finished first.
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Types).TypeHandle);
			initialization();
		}
        internal static void initialization()
        {
        }
        [DllImport("kernel32.dll", EntryPoint="LoadLibrary", CharSet=CharSet.Auto, SetLastError=true), SuppressUnmanagedCodeSecurity]
		[return: THandle]
        internal extern static IntPtr LoadLibrary(string lpLibFileName);
        /// <summary>
        /// kernel32's GetProcAddress takes only an ANSI export name, so CharSet.Ansi is used here.
        /// </summary>
        [DllImport("kernel32.dll", EntryPoint="GetProcAddress", CharSet=CharSet.Ansi, SetLastError=true), SuppressUnmanagedCodeSecurity]
        internal extern static IntPtr GetProcAddress([THandle] IntPtr hModule, string lpProcName);
        internal static uint GetLastError()
        {
            // Converts the error code returned by the System unit to uint.
            uint result = (uint)(Elrevia.Delphi.Units.System.GetLastError());
            return result;
        }
        [DllImport("kernel32.dll", EntryPoint="FreeLibrary", CharSet=CharSet.Ansi, SetLastError=true), SuppressUnmanagedCodeSecurity]
        internal extern static LongBool FreeLibrary([THandle] IntPtr hLibModule);
        private class m
        {
            LongBool BOOL;
            IntPtr LPCWSTR;
            IntPtr PSID;
            IntPtr PSECURITY_DESCRIPTOR;
            IntPtr FARPROC;
            IntPtr TFarProc;
            IntPtr PROC_22;
            IntPtr ENUMRESTYPEPROC;
            IntPtr ENUMRESNAMEPROC;
            IntPtr ENUMRESLANGPROC;
            IntPtr TWinTrustSubject;
            IntPtr HDEVNOTIFY;
        }
    }
}
