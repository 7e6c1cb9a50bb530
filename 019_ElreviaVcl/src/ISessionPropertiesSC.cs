/*
 * Redeclares the session-properties interface under the same IID but without PreserveSig, so the
 * runtime turns a failing HRESULT into an exception and each method returns void instead of an
 * int.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Elrevia.Delphi;

namespace Elrevia.Vcl
{
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("0C733A85-2A1C-11CE-ADE5-00AA0044773D")]
    [TUnitNameAttribute("Elrevia.Vcl.OleDB")]
    public interface ISessionPropertiesSC
    {
        void GetProperties(UInt32 cPropertyIDSets, IntPtr rgPropertyIDSets, ref UInt32 pcPropertySets, out IntPtr prgPropertySets);
        void SetProperties(UInt32 cPropertySets, IntPtr rgPropertySets);
    }
}
