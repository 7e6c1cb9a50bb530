/*
 * Exception-raising twin of ICommandPrepare with the same GUID: a failing HRESULT throws instead
 * of being returned.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;

namespace Elrevia.Vcl {
    [ComImport, InterfaceType(ComInterfaceType.InterfaceIsIUnknown), Guid("0C733A26-2A1C-11CE-ADE5-00AA0044773D"), TUnitName("Elrevia.Vcl.OleDB")]
    public interface ICommandPrepareSC {
        void Prepare(uint cExpectedRuns);
        void Unprepare();
    }
}
