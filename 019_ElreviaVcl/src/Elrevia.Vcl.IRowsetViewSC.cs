/*
 * Uses the same GUID, slots and marshalling as IRowsetView, but failing HRESULTs throw. ppView
 * arrives as a runtime-wrapped object that can be cast to the interface named by riid.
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
    public interface IRowsetViewSC
    {
        void CreateView([In, MarshalAs(UnmanagedType.IUnknown)] object punkOuter, [MarshalAs(UnmanagedType.LPStruct)] Guid riid, [MarshalAs(UnmanagedType.IUnknown)] out object ppView);
        void GetView(uint HCHAPTER, [MarshalAs(UnmanagedType.LPStruct)] Guid riid, out uint phChapterSource, [MarshalAs(UnmanagedType.IUnknown)] out object ppView);
    }
}
