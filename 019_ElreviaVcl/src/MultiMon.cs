/*
 * Declares the monitor enumeration callback. The rectangle goes by ref with InAttribute, so
 * marshalling copies it into the callback but not back out.
 */
namespace Elrevia.Vcl
{
    using System;
    using System.Runtime.InteropServices;
    using System.Security;
    using Elrevia.Delphi;
    using Elrevia.Delphi.System;
    using Elrevia.Vcl;
    
    [TUnitName("Elrevia.Vcl.MultiMon")]
    public delegate bool TMonitorEnumProc([THandle()] nint hm, [THandle()] nint dc, [System.Runtime.InteropServices.InAttribute()] ref TRect r, [THandle()] nint l);
}
