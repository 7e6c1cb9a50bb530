/*
 * Declares a two-method COM interface over IUnknown that returns HRESULT as int.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;

namespace Elrevia.Vcl {
    [ComImport, InterfaceType(ComInterfaceType.InterfaceIsIUnknown), Guid("b722bcca-4e68-101b-a2bc-00aa00404770"), TUnitName("Elrevia.Vcl.ActiveX")]
    public interface IContinueCallback {
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int Continue();

        /// <summary>
        /// PrintStatus is a raw 16-bit character pointer, so the call needs an unsafe context and
        /// no string marshaling takes place.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        unsafe int ContinuePrinting(int nCntPrinted, int nCurPage, char* PrintStatus);
    }
}
