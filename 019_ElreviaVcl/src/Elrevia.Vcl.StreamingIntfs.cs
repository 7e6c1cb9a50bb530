/*
 * Declares the COM error-info and stream interfaces used for native calls, plus a managed
 * persistence interface. ISupportErrorInfo and IStream bind by vtable slot and return each HRESULT
 * as an int, so callers check every result themselves. IStreamPersist is not a COM import. It is
 * an ordinary managed interface for loading from and saving to a TStream.
 */
using Elrevia.Delphi;
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Elrevia.Vcl
{
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    [System.Runtime.InteropServices.Guid("DF0B3D60-548F-101B-8E65-08002B2BD119")]
    [Elrevia.Delphi.TUnitName("Elrevia.Vcl.ActiveX")]
    public interface ISupportErrorInfo
    {
        /// <summary>
        /// The iid is marshalled as a pointer to the caller's GUID. The returned HRESULT tells
        /// whether error information is supported for that interface.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int InterfaceSupportsErrorInfo([MarshalAs(UnmanagedType.LPStruct)] Guid iid);
    }

    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    [System.Runtime.InteropServices.Guid("0000000C-0000-0000-C000-000000000046")]
    [Elrevia.Delphi.TUnitName("Elrevia.Vcl.ActiveX")]
    public interface IStream
    {
        /// <summary>
        /// With SizeParamIndex 1, the marshaller takes cb as the element count of pv, so cb is
        /// expected to stay within pv.Length. pcbRead is a raw pointer that receives the count
        /// actually read, or IntPtr.Zero to send null.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int Read([Out, MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 1)] byte[] pv, int cb, IntPtr pcbRead);
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int Write([In, MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 1)] byte[] pv, int cb, IntPtr pcbWritten);
        /// <summary>
        /// dwOrigin picks the base that the 64-bit dlibMove is added to. libNewPosition is a raw
        /// pointer for the resulting position, and IntPtr.Zero sends null.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int Seek(long dlibMove, int dwOrigin, IntPtr libNewPosition);
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int SetSize(long libNewSize);
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int CopyTo(IStream stm, long cb, IntPtr cbRead, IntPtr cbWritten);
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int Commit(int grfCommitFlags);
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int Revert();
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int LockRegion(long libOffset, long cb, int dwLockType);
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int UnlockRegion(long libOffset, long cb, int dwLockType);
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int Stat(out tagSTATSTG statstg, int grfStatFlag);
        /// <summary>
        /// Returns a second stream over the same data with its own seek position, wrapped by the
        /// runtime as a managed IStream.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int Clone(out IStream stm);
    }

    [System.Runtime.InteropServices.Guid("B8CD12A3-267A-11D4-83DA-00C04F60B2DD")]
    [Elrevia.Delphi.TUnitName("Elrevia.Vcl.Classes")]
    public interface IStreamPersist
    {
        void LoadFromStream(TStream Stream);
        void SaveToStream(TStream Stream);
    }
}
