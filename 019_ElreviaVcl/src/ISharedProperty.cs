/*
 * Declares a dispatch-based COM interface that holds one value, read and written as a
 * variant-typed object through its Value property.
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
    [Guid("2A005C01-A5DE-11CF-9E66-00AA00A3F464")]
    [TUnitNameAttribute("Elrevia.Vcl.Mtx")]
    public interface ISharedProperty
    {
        /// <summary>
        /// Browsable(false) only hides Value from designer property grids and has no effect on COM
        /// calls.
        /// </summary>
        [OleVariant]
        [Browsable(false)]
        Object Value {
            [return: OleVariant]
            get;            [param: OleVariant]
            set;
        }
    }
}
