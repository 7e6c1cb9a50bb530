/*
 * Declares two methods that return a COM object marshalled as IUnknown. riid is passed as a
 * pointer to a GUID through LPStruct, and PreserveSig keeps each HRESULT as an int return.
 */
using System;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl;

namespace Elrevia.Vcl
{
    [TUnitName("Elrevia.Vcl.OleDB")]
    [Guid("0C733A99-2A1C-11CE-ADE5-00AA0044773D")]
    [ComImport, InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IRowsetView
    {
        [PreserveSig]
        int CreateView([In, MarshalAs(UnmanagedType.IUnknown)] object punkOuter, [MarshalAs(UnmanagedType.LPStruct)] Guid riid, [MarshalAs(UnmanagedType.IUnknown)] out object ppView);
        [PreserveSig]
        int GetView(uint HCHAPTER, [MarshalAs(UnmanagedType.LPStruct)] Guid riid, out uint phChapterSource, [MarshalAs(UnmanagedType.IUnknown)] out object ppView);
    }
}
