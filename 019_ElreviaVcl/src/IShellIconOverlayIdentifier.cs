/*
 * Declares an icon overlay handler interface that answers for a path, describes its overlay icon
 * and reports a priority. Every method returns the raw HRESULT, so distinct success codes stay
 * visible to the caller.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Elrevia.Delphi;

namespace Elrevia.Vcl
{
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("0C6C4200-C589-11D0-999A-00C04FD655E1")]
    [TUnitNameAttribute("Elrevia.Vcl.ShlObj")]
    public interface IShellIconOverlayIdentifier
    {
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int IsMemberOf([MarshalAs(UnmanagedType.LPWStr)] String pwszPath, UInt32 dwAttrib);
        /// <summary>
        /// pwszIconFile is a caller-allocated native buffer whose capacity in characters is cchMax;
        /// pIndex and pdwFlags are ref, so the callee writes its results into the caller's
        /// variables.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int GetOverlayInfo(IntPtr pwszIconFile, int cchMax, ref Int32 pIndex, ref UInt32 pdwFlags);
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int GetPriority(out Int32 pIPriority);
    }
}
