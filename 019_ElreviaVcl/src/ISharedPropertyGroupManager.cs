/*
 * Declares a dispatch-based manager that creates or looks up shared property groups by name and
 * exposes an enumerator over them.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Elrevia.Delphi;

namespace Elrevia.Vcl
{
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [Guid("2A005C0D-A5DE-11CF-9E66-00AA00A3F464")]
    [TUnitNameAttribute("Elrevia.Vcl.Mtx")]
    public interface ISharedPropertyGroupManager
    {
        /// <summary>
        /// LockMode and RelMode are passed by ref, so the callee can write back values that differ
        /// from the ones the caller supplied; read them again after the call.
        /// </summary>
        ISharedPropertyGroup CreatePropertyGroup([In] String Name, ref int LockMode, ref int RelMode, out WordBool fExists);
        [IndexerName("Group")]
        [Browsable(false)]
        ISharedPropertyGroup this[[In] String Name] { get; }
        /// <summary>
        /// _NewEnum is typed as object, so callers must cast it to the enumeration interface they
        /// expect.
        /// </summary>
        [Browsable(false)]
        Object _NewEnum { get; }
    }
}
