/*
 * Declares three methods that return HRESULTs as ints. GetObjectTypes yields a count plus a raw
 * pointer to its array, and GetPermissions takes the object-type Guid by value.
 */
using System;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl;

namespace Elrevia.Vcl
{
    [TUnitName("Elrevia.Vcl.OleDB")]
    [Guid("0C733AA4-2A1C-11CE-ADE5-00AA0044773D")]
    [ComImport, InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ISecurityInfo
    {
        [PreserveSig]
        int GetCurrentTrustee(IntPtr ppTrustee);
        [PreserveSig]
        int GetObjectTypes(out uint cObjectTypes, out IntPtr rgObjectTypes);
        [PreserveSig]
        int GetPermissions(Guid ObjectType, out uint pPermissions);
    }
}
