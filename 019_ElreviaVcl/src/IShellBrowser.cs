/*
 * Declares the shell browser COM interface, which a shell view calls back into for its window,
 * shared menus, status text, toolbar, controls and navigation. The interface binds through
 * IUnknown vtable slots, so the runtime calls each method by its position. The declaration order
 * must therefore match the native interface exactly, and inserting or reordering a member sends
 * calls to the wrong slot. Every method keeps PreserveSig, so the raw HRESULT comes back as an
 * int.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Elrevia.Delphi;

namespace Elrevia.Vcl
{
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("000214E2-0000-0000-C000-000000000046")]
    [TUnitNameAttribute("Elrevia.Vcl.ShlObj")]
    public interface IShellBrowser
    {
        /// <summary>
        /// GetWindow and ContextSensitiveHelp come first because interop interfaces do not inherit
        /// vtable slots, so the base window methods are redeclared here at the start.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int GetWindow([THandle] out IntPtr wnd);
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int ContextSensitiveHelp(Elrevia.Delphi.LongBool fEnterMode);
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int InsertMenusSB([THandle] IntPtr hMenuShared, out Elrevia.Vcl.tagOleMenuGroupWidths MenuWidths);
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int SetMenuSB([THandle] IntPtr hMenuShared, [THandle] IntPtr hOleMenuReserved, [THandle] IntPtr hwndActiveObject);
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int RemoveMenusSB([THandle] IntPtr hMenuShared);
        /// <summary>
        /// StatusText is a raw pointer, so the caller must marshal the string to native memory and
        /// keep it alive until the call returns.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int SetStatusTextSB(IntPtr StatusText);
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int EnableModelessSB(Elrevia.Delphi.LongBool Enable);
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int TranslateAcceleratorSB(ref Elrevia.Vcl.tagMSG Msg, UInt16 ID);
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int BrowseObject(IntPtr pidl, UInt32 flags);
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int GetViewStateStream(UInt32 Mode, out Elrevia.Vcl.IStream Stream);
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int GetControlWindow(UInt32 ID, [THandle] out IntPtr Wnd);
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int SendControlMsg(UInt32 ID, UInt32 Msg, [THandle] IntPtr wParm, [THandle] IntPtr lParm, [THandle] ref IntPtr Rslt);
        /// <summary>
        /// ShellView is passed by ref rather than out, so the caller's current value is also
        /// marshaled in; pass null when only the result is wanted.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int QueryActiveShellView(ref Elrevia.Vcl.IShellView ShellView);
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int OnViewWindowActive(ref Elrevia.Vcl.IShellView ShellView);
        /// <summary>
        /// TBButton points at nButtons contiguous button structures; for three buttons, nButtons is
        /// 3 and TBButton is the address of the first structure.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int SetToolbarItems(IntPtr TBButton, UInt32 nButtons, UInt32 uFlags);
    }
}
