/*
 * Shares its GUID with ICommandPersist but drops PreserveSig. The same methods return void, and a
 * failing HRESULT is raised as an exception instead.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;

namespace Elrevia.Vcl {
    [ComImport, InterfaceType(ComInterfaceType.InterfaceIsIUnknown), Guid("0C733AA7-2A1C-11CE-ADE5-00AA0044773D"), TUnitName("Elrevia.Vcl.OleDB")]
    public interface ICommandPersistSC {
        void DeleteCommand(ref DBID pCommandID);
        void GetCurrentCommand(out IntPtr ppCommandID);
        void LoadCommand(ref DBID pCommandID, uint dwFlags);
        void SaveCommand(ref DBID pCommandID, uint dwFlags);
    }
}
