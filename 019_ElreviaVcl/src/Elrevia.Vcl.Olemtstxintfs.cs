/*
 * Declares managed views of native COM interfaces for transactions and table definitions, so .NET
 * code can call native providers through their vtables. Most interfaces come in two forms under
 * one GUID. The plain form keeps each HRESULT as an int return. The SC form drops PreserveSig, so
 * the runtime turns a failing HRESULT into an exception. Casting one native object to either form
 * works, because the cast queries the same GUID. Calls bind by slot, so the method order in each
 * declaration must match the native interface.
 */
using Elrevia.Delphi;
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Elrevia.Vcl
{
    /// <summary>
    /// This is the options object used by ITransactionJoin and ITransactionLocal. Both methods take
    /// XACTOPT by ref, so the caller supplies the struct and GetOptions fills it in place.
    /// </summary>
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    [System.Runtime.InteropServices.Guid("3A6AD9E0-23B9-11CF-AD60-00AA00A74CCD")]
    [Elrevia.Delphi.TUnitName("Elrevia.Vcl.OleDB")]
    public interface ITransactionOptions
    {
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int SetOptions(ref XACTOPT pOptions);
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int GetOptions(ref XACTOPT pOptions);
    }

    /// <summary>
    /// This is the throwing form of ITransactionOptions. Its two methods keep the same order,
    /// because both declarations map onto one native vtable.
    /// </summary>
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.Guid("3A6AD9E0-23B9-11CF-AD60-00AA00A74CCD")]
    [System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    [Elrevia.Delphi.TUnitName("Elrevia.Vcl.OleDB")]
    public interface ITransactionOptionsSC
    {
        void SetOptions(ref XACTOPT pOptions);
        void GetOptions(ref XACTOPT pOptions);
    }

    /// <summary>
    /// The Commit and Abort flags pass as raw integers and LongBool values with no checks on the
    /// managed side. Their meaning belongs to the native transaction.
    /// </summary>
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.Guid("0FB15084-AF41-11CE-BD2B-204C4F4F5020")]
    [System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    [Elrevia.Delphi.TUnitName("Elrevia.Vcl.OleDB")]
    public interface ITransaction
    {
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int Commit(LongBool fRetaining, uint grfTC, uint grfRM);
        /// <summary>
        /// pboidReason is a raw pointer. IntPtr.Zero sends a null pointer. Any other value must
        /// point to memory the caller keeps valid until the call returns.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int Abort(IntPtr pboidReason, LongBool fRetaining, LongBool fAsync);
        /// <summary>
        /// The XACTTRANSINFO written through the out parameter is only meaningful when the returned
        /// HRESULT indicates success.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int GetTransactionInfo(out XACTTRANSINFO pinfo);
    }

    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.Guid("0FB15084-AF41-11CE-BD2B-204C4F4F5020")]
    [System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    [Elrevia.Delphi.TUnitName("Elrevia.Vcl.OleDB")]
    public interface ITransactionSC
    {
        void Commit(LongBool fRetaining, uint grfTC, uint grfRM);
        void Abort(IntPtr pboidReason, LongBool fRetaining, LongBool fAsync);
        void GetTransactionInfo(out XACTTRANSINFO pinfo);
    }

    /// <summary>
    /// Returns the ITransaction for the given level through an out parameter marshalled as an
    /// interface. The runtime wraps the returned pointer in a managed object that the caller then
    /// holds.
    /// </summary>
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.Guid("0C733A60-2A1C-11CE-ADE5-00AA0044773D")]
    [System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    [Elrevia.Delphi.TUnitName("Elrevia.Vcl.OleDB")]
    public interface ITransactionObject
    {
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int GetTransactionObject(uint ulTransactionLevel, [MarshalAs(UnmanagedType.Interface)] out ITransaction ppTransactionObject);
    }

    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    [System.Runtime.InteropServices.Guid("0C733A5E-2A1C-11CE-ADE5-00AA0044773D")]
    [Elrevia.Delphi.TUnitName("Elrevia.Vcl.OleDB")]
    public interface ITransactionJoin
    {
        /// <summary>
        /// The options object returned here can be filled through SetOptions and then passed back
        /// as pOtherOptions to JoinTransaction.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int GetOptionsObject([MarshalAs(UnmanagedType.Interface)] out ITransactionOptions ppOptions);
        /// <summary>
        /// pOtherOptions is passed as the interface itself, so the native side gets the interface
        /// pointer.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int JoinTransaction([In, MarshalAs(UnmanagedType.IUnknown)] object punkTransactionCoord, int isoLevel, uint isoFlags, [In, MarshalAs(UnmanagedType.Interface)] ITransactionOptions pOtherOptions);
    }

    /// <summary>
    /// The three ITransaction methods come first, in the same order, before this interface's own
    /// two. A managed ComImport interface cannot inherit slots from another, so this flat list is
    /// what keeps GetOptionsObject and StartTransaction at their native positions. Reordering or
    /// removing any of the first three shifts every later call into the wrong slot.
    /// </summary>
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.Guid("0C733A5F-2A1C-11CE-ADE5-00AA0044773D")]
    [System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    [Elrevia.Delphi.TUnitName("Elrevia.Vcl.OleDB")]
    public interface ITransactionLocal
    {
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int Commit(LongBool fRetaining, uint grfTC, uint grfRM);
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int Abort(IntPtr pboidReason, LongBool fRetaining, LongBool fAsync);
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int GetTransactionInfo(out XACTTRANSINFO pinfo);
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int GetOptionsObject([MarshalAs(UnmanagedType.Interface)] out ITransactionOptions ppOptions);
        /// <summary>
        /// pulTransactionLevel is a raw pointer through which the native side writes the new level.
        /// IntPtr.Zero sends a null pointer. Otherwise it must point to writable memory the caller
        /// owns for the duration of the call.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int StartTransaction(int isoLevel, uint isoFlags, [In, MarshalAs(UnmanagedType.Interface)] ITransactionOptions pOtherOptions, IntPtr pulTransactionLevel);
    }

    /// <summary>
    /// Shares ITransactionLocal's GUID and slot order. Each of its five methods throws on a failing
    /// HRESULT instead of returning it.
    /// </summary>
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.Guid("0C733A5F-2A1C-11CE-ADE5-00AA0044773D")]
    [System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    [Elrevia.Delphi.TUnitName("Elrevia.Vcl.OleDB")]
    public interface ITransactionLocalSC
    {
        void Commit(LongBool fRetaining, uint grfTC, uint grfRM);
        void Abort(IntPtr pboidReason, LongBool fRetaining, LongBool fAsync);
        void GetTransactionInfo(out XACTTRANSINFO pinfo);
        void GetOptionsObject([MarshalAs(UnmanagedType.Interface)] out ITransactionOptions ppOptions);
        void StartTransaction(int isoLevel, uint isoFlags, [In, MarshalAs(UnmanagedType.Interface)] ITransactionOptions pOtherOptions, IntPtr pulTransactionLevel);
    }

    /// <summary>
    /// Each notification carries the outcome's own HRESULT in the hr argument, separate from the
    /// HRESULT the method itself returns.
    /// </summary>
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.Guid("3A6AD9E2-23B9-11CF-AD60-00AA00A74CCD")]
    [System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    [Elrevia.Delphi.TUnitName("Elrevia.Vcl.OleDB")]
    public interface ITransactionOutcomeEvents
    {
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int Committed(LongBool fRetaining, IntPtr pNewUOW, [HRESULT] int hr);
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int Aborted(IntPtr pboidReason, LongBool fRetaining, IntPtr pNewUOW, [HRESULT] int hr);
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int HeuristicDecision(uint dwDecision, IntPtr pboidReason, [HRESULT] int hr);
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int Indoubt();
    }

    /// <summary>
    /// Only Indoubt keeps PreserveSig, so its HRESULT comes back as an int. A failing HRESULT from
    /// Committed, Aborted or HeuristicDecision is thrown instead.
    /// </summary>
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.Guid("3A6AD9E2-23B9-11CF-AD60-00AA00A74CCD")]
    [System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    [Elrevia.Delphi.TUnitName("Elrevia.Vcl.OleDB")]
    public interface ITransactionOutcomeEventsSC
    {
        void Committed(LongBool fRetaining, IntPtr pNewUOW, [HRESULT] int hr);
        void Aborted(IntPtr pboidReason, LongBool fRetaining, IntPtr pNewUOW, [HRESULT] int hr);
        void HeuristicDecision(uint dwDecision, IntPtr pboidReason, [HRESULT] int hr);
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int Indoubt();
    }

    /// <summary>
    /// Table and column IDs travel as DBID structs by ref, so the native side receives pointers to
    /// the caller's own copies.
    /// </summary>
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    [Elrevia.Delphi.TUnitName("Elrevia.Vcl.OleDB")]
    [System.Runtime.InteropServices.Guid("0C733A86-2A1C-11CE-ADE5-00AA0044773D")]
    public interface ITableDefinition
    {
        /// <summary>
        /// Most arguments are raw pointers. rgColumnDescs and rgPropertySets point to caller-built
        /// arrays whose lengths are cColumnDescs and cPropertySets. IntPtr.Zero in pTableID or
        /// ppTableID sends null. riid is marshalled as a pointer to the GUID, and the created
        /// rowset comes back in ppRowset as an IUnknown-based object.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int CreateTable([In, MarshalAs(UnmanagedType.IUnknown)] object punkOuter, IntPtr pTableID, uint cColumnDescs, IntPtr rgColumnDescs, [MarshalAs(UnmanagedType.LPStruct)] Guid riid, uint cPropertySets, IntPtr rgPropertySets, IntPtr ppTableID, [MarshalAs(UnmanagedType.IUnknown)] ref object ppRowset);
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int DropTable(ref DBID pTableID);
        /// <summary>
        /// ppColumnID is a raw pointer through which the native side can write the new column's ID.
        /// IntPtr.Zero sends a null pointer instead.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int AddColumn(ref DBID pTableID, ref DBCOLUMNDESC pColumnDesc, IntPtr ppColumnID);
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int DropColumn(ref DBID pTableID, ref DBID pColumnID);
    }

    /// <summary>
    /// This is the throwing form of ITableDefinition, with the same GUID and slot order. Arguments
    /// are marshalled exactly as in the plain form.
    /// </summary>
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.Guid("0C733A86-2A1C-11CE-ADE5-00AA0044773D")]
    [System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    [Elrevia.Delphi.TUnitName("Elrevia.Vcl.OleDB")]
    public interface ITableDefinitionSC
    {
        void CreateTable([In, MarshalAs(UnmanagedType.IUnknown)] object punkOuter, IntPtr pTableID, uint cColumnDescs, IntPtr rgColumnDescs, [MarshalAs(UnmanagedType.LPStruct)] Guid riid, uint cPropertySets, IntPtr rgPropertySets, IntPtr ppTableID, [MarshalAs(UnmanagedType.IUnknown)] ref object ppRowset);
        void DropTable(ref DBID pTableID);
        void AddColumn(ref DBID pTableID, ref DBCOLUMNDESC pColumnDesc, IntPtr ppColumnID);
        void DropColumn(ref DBID pTableID, ref DBID pColumnID);
    }
}
