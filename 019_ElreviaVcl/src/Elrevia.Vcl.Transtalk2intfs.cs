/*
 * Declares two COM views of a transaction context that creates objects inside a transaction and
 * then commits or aborts it. ITransactionContext is dispatch-based, so a failing call throws.
 * ITransactionContextEx binds by vtable slot and returns each HRESULT as an int.
 */
using Elrevia.Delphi;
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Elrevia.Vcl
{
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIDispatch)]
    [System.Runtime.InteropServices.Guid("7999FC21-D3C6-11CF-ACAB-00A024A55AEF")]
    [Elrevia.Delphi.TUnitName("Elrevia.Vcl.Mtx")]
    public interface ITransactionContext
    {
        /// <summary>
        /// The program ID is passed by ref, and the new object comes back as an OLE variant typed
        /// as object.
        /// </summary>
        [return: OleVariant]
        object CreateInstance([In] ref string pszProgId);
        void Commit();
        void Abort();
    }

    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    [System.Runtime.InteropServices.Guid("7999FC22-D3C6-11CF-ACAB-00A024A55AEF")]
    [Elrevia.Delphi.TUnitName("Elrevia.Vcl.Mtx")]
    public interface ITransactionContextEx
    {
        /// <summary>
        /// cid names the class to create and rid the requested interface, both marshalled as
        /// pointers to GUIDs. pv is meaningful only when the returned HRESULT signals success.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int CreateInstance([MarshalAs(UnmanagedType.LPStruct)] Guid cid, [MarshalAs(UnmanagedType.LPStruct)] Guid rid, [MarshalAs(UnmanagedType.Interface)] out object pv);
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int Commit();
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int Abort();
    }
}
