/*
 * Mirrors ISecurityInfo under the same GUID and order, but failures throw. GetCurrentTrustee takes
 * ppTrustee as a plain IntPtr, so the caller supplies the address to be written.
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
    public interface ISecurityInfoSC
    {
        void GetCurrentTrustee(IntPtr ppTrustee);
        void GetObjectTypes(out uint cObjectTypes, out IntPtr rgObjectTypes);
        void GetPermissions(Guid ObjectType, out uint pPermissions);
    }
}
