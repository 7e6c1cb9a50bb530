/*
 * Declares a dispatch-based group of shared properties that can be reached by position or by name;
 * both create methods also return a flag through fExists.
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
    [Guid("2A005C07-A5DE-11CF-9E66-00AA00A3F464")]
    [TUnitNameAttribute("Elrevia.Vcl.Mtx")]
    public interface ISharedPropertyGroup
    {
        ISharedProperty CreatePropertyByPosition(int Index, out WordBool fExists);
        /// <summary>
        /// IndexerName makes this indexer's accessor get_PropertyByPosition; every indexer in a C#
        /// type must share one name, so lookup by name is declared below as a SpecialName method
        /// instead.
        /// </summary>
        [IndexerName("PropertyByPosition")]
        [Browsable(false)]
        ISharedProperty this[int Index] { get; }
        ISharedProperty CreateProperty([In] String Name, out WordBool fExists);
        [SpecialName]
        ISharedProperty get_PropertyByName([In] String Name);
    }
}
