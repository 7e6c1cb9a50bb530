/*
 * Declares a two-method COM interface in IUnknown slot order. Prepare and Unprepare both hand back
 * the raw HRESULT as int for the caller to test.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;

namespace Elrevia.Vcl {
    [ComImport, InterfaceType(ComInterfaceType.InterfaceIsIUnknown), Guid("0C733A26-2A1C-11CE-ADE5-00AA0044773D"), TUnitName("Elrevia.Vcl.OleDB")]
    public interface ICommandPrepare {
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int Prepare(uint cExpectedRuns);

        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int Unprepare();
    }
}
