/*
 * Declares a COM interface for reading and writing raw bytes in sequence, bound to native code by
 * the IID in its Guid attribute. Both methods keep PreserveSig, so the raw HRESULT comes back as
 * an int instead of being turned into an exception.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Elrevia.Delphi;

namespace Elrevia.Vcl
{
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("0C733A30-2A1C-11CE-ADE5-00AA0044773D")]
    [TUnitNameAttribute("Elrevia.Vcl.ActiveX")]
    public interface ISequentialStream
    {
        /// <summary>
        /// The marshaler takes cb as the array length, so cb must not exceed pv.Length; pcbRead is
        /// a raw pointer, so the caller supplies the memory that receives the count.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int Read([Out, MarshalAs(UnmanagedType.LPArray, SizeParamIndex=1)] Byte[] pv, int cb, IntPtr pcbRead);
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int Write([In, MarshalAs(UnmanagedType.LPArray, SizeParamIndex=1)] Byte[] pv, int cb, IntPtr pcbWritten);
    }
}
