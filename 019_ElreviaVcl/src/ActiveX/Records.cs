using System;
using System.Runtime.InteropServices;

namespace Elrevia.Vcl.ActiveX
{
    // The ActiveX unit's records that CoCreateInstanceEx names, laid out as the COM headers
    // declare them.

    [StructLayout(LayoutKind.Sequential)]
    public struct _COSERVERINFO
    {
        public uint dwReserved1;
        [MarshalAs(UnmanagedType.LPWStr)]
        public string pwszName;
        public IntPtr pAuthInfo;
        public uint dwReserved2;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct tagMULTI_QI
    {
        public IntPtr pIID;
        [MarshalAs(UnmanagedType.IUnknown)]
        public object pItf;
        public int hr;
    }
}
