/*
 * Declares a shell callback interface that receives one change event code together with two item
 * ID lists, and returns the raw HRESULT.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Elrevia.Delphi;

namespace Elrevia.Vcl
{
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("D82BE2B1-5764-11D0-A96E-00C04FD705A2")]
    [TUnitNameAttribute("Elrevia.Vcl.ShlObj")]
    public interface IShellChangeNotify
    {
        /// <summary>
        /// pidl1 and pidl2 are passed by ref, so any change the callee makes to either structure
        /// comes back to the caller.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int OnChange(int lEvent, ref Elrevia.Vcl._ITEMIDLIST pidl1, ref Elrevia.Vcl._ITEMIDLIST pidl2);
    }
}
