/*
 * Declares COM interop bindings for shell interfaces, so managed code can call them through native
 * vtables or implement them for native callers. Each interface is matched to its native
 * counterpart by the GUID in its attribute. The runtime lays out its slots after the IUnknown
 * methods, in the exact order the methods are written. Every method keeps PreserveSig, so a
 * failure comes back as an int HRESULT that the caller must check, not as a thrown exception.
 * Interfaces that extend another native interface redeclare the base methods first, because C#
 * interface inheritance adds no vtable slots to a ComImport interface.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Vcl.Windows;
namespace Elrevia.Vcl.ShlObj
{
    /// <summary>
    /// The first five methods repeat the docking-window set below in the same order, so GetBandInfo
    /// lands in the sixth slot after IUnknown. Inserting or reordering any method shifts every
    /// later slot and sends calls to the wrong native function.
    /// </summary>
    [Guid("EB0FE172-1A3A-11D0-89B3-00A0C90A90AC"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [ComImport]
    public interface IDeskBand
    {
        /// <summary>
        /// Read wnd only after the returned HRESULT shows success; on failure the out value carries
        /// no meaning.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int GetWindow([HWND] out uint wnd);
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int ContextSensitiveHelp(Elrevia.Delphi.LongBool fEnterMode);
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int ShowDW(Elrevia.Delphi.LongBool fShow);
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int CloseDW(uint dwReserved);
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int ResizeBorderDW(ref Elrevia.Vcl.Types.TRect prcBorder, [MarshalAs(UnmanagedType.IUnknown)] object punkToolbarSite, Elrevia.Delphi.LongBool fReserved);
        /// <summary>
        /// Because pdbi is passed by ref, the marshaler passes a pointer to the caller's structure,
        /// so the band can read fields the caller set and write the rest back into the same
        /// instance.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int GetBandInfo(uint dwBandID, uint dwViewMode, ref DESKBANDINFO pdbi);
    }
    /// <summary>
    /// GetWindow and ContextSensitiveHelp come first so that ShowDW, CloseDW and ResizeBorderDW
    /// keep the slot positions the native side expects.
    /// </summary>
    [Guid("012dd920-7b26-11d0-8ca9-00a0c92dbfe8"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [ComImport]
    public interface IDockingWindow
    {
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int GetWindow([HWND] out uint wnd);
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int ContextSensitiveHelp(Elrevia.Delphi.LongBool fEnterMode);
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int ShowDW(Elrevia.Delphi.LongBool fShow);
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int CloseDW(uint dwReserved);
        /// <summary>
        /// The rectangle goes by reference, so the callee sees and may change the caller's copy.
        /// The site crosses as a plain IUnknown, and the callee must query it for any richer
        /// interface.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int ResizeBorderDW(ref Elrevia.Vcl.Types.TRect prcBorder, [MarshalAs(UnmanagedType.IUnknown)] object punkToolbarSite, Elrevia.Delphi.LongBool fReserved);
    }
    /// <summary>
    /// The two window methods lead for the same slot-order reason as in the other docking
    /// interfaces, and the toolbar methods follow them.
    /// </summary>
    [Guid("47d2657a-7b27-11d0-8ca9-00a0c92dbfe8"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [ComImport]
    public interface IDockingWindowFrame
    {
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int GetWindow([HWND] out uint wnd);
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int ContextSensitiveHelp(Elrevia.Delphi.LongBool fEnterMode);
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int AddToolbar([MarshalAs(UnmanagedType.IUnknown)] object punkSrc, string pwszItem, uint dwAddFlags);
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int RemoveToolbar([MarshalAs(UnmanagedType.IUnknown)] object punkSrc, uint dwRemoveFlags);
        /// <summary>
        /// MarshalAs LPStruct sends riid as a pointer to the GUID. ppvObj receives the object as
        /// the interface named by riid, so the caller casts it to the type whose GUID it passed.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int FindToolbar(string pwszItem, [MarshalAs(UnmanagedType.LPStruct)] Guid riid, [MarshalAs(UnmanagedType.Interface)] out object ppvObj);
    }
    [Guid("2a342fc2-7b26-11d0-8ca9-00a0c92dbfe8"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [ComImport]
    public interface IDockingWindowSite
    {
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int GetWindow([HWND] out uint wnd);
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int ContextSensitiveHelp(Elrevia.Delphi.LongBool fEnterMode);
        /// <summary>
        /// punkObj tells the site which docked object is asking, and the border rectangle comes
        /// back through the ref parameter.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int GetBorderDW([MarshalAs(UnmanagedType.IUnknown)] object punkObj, ref Elrevia.Vcl.Types.TRect prcBorder);
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int RequestBorderSpaceDW([MarshalAs(UnmanagedType.IUnknown)] object punkObj, ref Elrevia.Vcl.Types.TRect pbw);
        /// <summary>
        /// Like RequestBorderSpaceDW, this takes the rectangle by ref, so the site works on the
        /// caller's own structure rather than on a copy.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int SetBorderSpaceDW([MarshalAs(UnmanagedType.IUnknown)] object punkObj, ref Elrevia.Vcl.Types.TRect pbw);
    }
    /// <summary>
    /// Follows the usual COM enumerator shape of Next, Skip, Reset and Clone, with tagExtraSearch
    /// as the element type.
    /// </summary>
    [Guid("0E700BE1-9DB6-11D1-A1CE-00C04FD75D13"), ComImport, InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IEnumExtraSearch
    {
        /// <summary>
        /// SizeParamIndex=0 makes celt the array length for marshaling, and Out copies the filled
        /// elements back. rgelt must hold at least celt entries, and only the first pceltFetched
        /// are valid. For example, asking for 10 near the end may yield 3.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int Next(uint celt, [MarshalAs(UnmanagedType.LPArray, SizeParamIndex=0), Out] tagExtraSearch[] rgelt, out uint pceltFetched);
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int Skip(uint celt);
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int Reset();
        /// <summary>
        /// The clone is a separate enumerator, so calling Next or Reset on one leaves the other's
        /// position alone.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int Clone(out IEnumExtraSearch ppEnum);
    }
    [Guid("000214F2-0000-0000-C000-000000000046"), ComImport, InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IEnumIDList
    {
        /// <summary>
        /// Each element comes back as a raw IntPtr to an item ID list. The marshaler copies only
        /// the pointer values and never releases what they point to, so the caller handles their
        /// lifetime.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int Next(uint celt, [MarshalAs(UnmanagedType.LPArray, SizeParamIndex=0), Out] IntPtr[] rgelt, out uint pceltFetched);
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int Skip(uint celt);
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int Reset();
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int Clone(out IEnumIDList ppenum);
    }
    /// <summary>
    /// ANSI and Unicode variants share one layout but for the file name, ANSI text here, and
    /// the GUID tells them apart.
    /// </summary>
    [Guid("000214EB-0000-0000-C000-000000000046"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown), ComImport]
    public interface IExtractIconA
    {
        /// <summary>
        /// szIconFile is an unmanaged buffer that the caller allocates, and cchMax is its capacity
        /// in characters. With this ANSI interface, a 100-character buffer is 100 bytes.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int GetIconLocation(uint uFlags, IntPtr szIconFile, uint cchMax, out int piIndex, out uint pwFlags);
        /// <summary>
        /// LPStr sends pszFile as a null-terminated ANSI copy. Both icon handles arrive through out
        /// parameters and are meaningful only on success.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int Extract([MarshalAs(UnmanagedType.LPStr)] string pszFile, uint nIconIndex, [HICON] out uint phiconLarge, [HICON] out uint phiconSmall, uint nIconSize);
    }
    [Guid("000214FA-0000-0000-C000-000000000046"), ComImport, InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IExtractIconW
    {
        /// <summary>
        /// Same slot order as the ANSI version, but the buffer holds two-byte characters, so cchMax
        /// of 100 needs 200 bytes.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int GetIconLocation(uint uFlags, IntPtr szIconFile, uint cchMax, out int piIndex, out uint pwFlags);
        /// <summary>
        /// LPTStr marshals pszFile in the platform's default character set, not fixed ANSI as in
        /// the ANSI variant.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int Extract([MarshalAs(UnmanagedType.LPTStr)] string pszFile, uint nIconIndex, [HICON] out uint phiconLarge, [HICON] out uint phiconSmall, uint nIconSize);
    }
    [Guid("000214F0-0000-0000-C000-000000000046"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown), ComImport]
    public interface IFileViewerA
    {
        /// <summary>
        /// The site crosses as a typed interface pointer, so the viewer can call SetPinnedWindow
        /// and GetPinnedWindow on it directly.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int ShowInitialize(IFileViewerSite fsi);
        /// <summary>
        /// FVSHOWINFO goes by reference, so values the viewer writes into it are visible to the
        /// caller after the call.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int Show(ref FVSHOWINFO pvsi);
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int PrintTo(IntPtr pszDriver, Elrevia.Delphi.LongBool fSuppressUI);
    }
    /// <summary>
    /// Both methods exchange a window handle carried as uint.
    /// </summary>
    [ComImport, InterfaceType(ComInterfaceType.InterfaceIsIUnknown), Guid("000214F3-0000-0000-C000-000000000046")]
    public interface IFileViewerSite
    {
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int SetPinnedWindow([HWND] uint Wnd);
        /// <summary>
        /// Wnd is by ref, not out, so the caller must initialize it before the call; the callee may
        /// overwrite it.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int GetPinnedWindow([HWND] ref uint Wnd);
    }
    /// <summary>
    /// Method layout is identical to the ANSI viewer, and only the GUID selects which one the
    /// native object answers to.
    /// </summary>
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown), Guid("000214F8-0000-0000-C000-000000000046"), ComImport]
    public interface IFileViewerW
    {
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int ShowInitialize(IFileViewerSite fsi);
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int Show(ref FVSHOWINFO pvsi);
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int PrintTo(IntPtr pszDriver, Elrevia.Delphi.LongBool fSuppressUI);
    }
    [ComImport, Guid("68284faa-6a48-11d0-8c78-00c04fd918b4"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IInputObject
    {
        /// <summary>
        /// The message is passed by reference, so the native side gets a pointer to the caller's
        /// tagMSG.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int UIActivateIO(Elrevia.Delphi.LongBool fActivate, ref Elrevia.Vcl.Windows.tagMSG lpMsg);
        /// <summary>
        /// There is no out parameter; the answer is carried solely by the returned HRESULT.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int HasFocusIO();
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int TranslateAcceleratorIO(ref Elrevia.Vcl.Windows.tagMSG lpMsg);
    }
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown), Guid("f1db8392-7331-11d0-8c99-00a0c92dbfe8"), ComImport]
    public interface IInputObjectSite
    {
        /// <summary>
        /// punkObj identifies the object whose focus changed, and fSetFocus tells whether it gained
        /// or lost focus.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int OnFocusChangeIS([MarshalAs(UnmanagedType.IUnknown)] object punkObj, Elrevia.Delphi.LongBool fSetFocus);
    }
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown), ComImport, Guid("000214E1-0000-0000-C000-000000000046")]
    public interface INewShortcutHookA
    {
        /// <summary>
        /// LPStr sends the referent as an ANSI copy, while the getters below write into caller
        /// buffers.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int SetReferent([MarshalAs(UnmanagedType.LPStr)] string pcszReferent, [HWND] uint Wnd);
        /// <summary>
        /// pcszReferent is caller-allocated memory, and cchReferent is its size in characters. The
        /// same buffer-and-count pattern holds for GetFolder, GetName and GetExtension.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int GetReferent(IntPtr pcszReferent, int cchReferent);
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int SetFolder([MarshalAs(UnmanagedType.LPStr)] string pcszFolder, [HWND] uint Wnd);
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int GetFolder(IntPtr pcszFolder, int cchFolder);
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int GetName(IntPtr pcszName, int cchName);
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int GetExtension(IntPtr pcszExtension, int cchExtension);
    }
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown), ComImport, Guid("000214F7-0000-0000-C000-000000000046")]
    public interface INewShortcutHookW
    {
        /// <summary>
        /// LPTStr here replaces the ANSI LPStr of the other hook, so setter strings use the
        /// platform's default character set; the getter buffers keep the same count convention.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int SetReferent([MarshalAs(UnmanagedType.LPTStr)] string pcszReferent, [HWND] uint Wnd);
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int GetReferent(IntPtr pcszReferent, int cchReferent);
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int SetFolder([MarshalAs(UnmanagedType.LPTStr)] string pcszFolder, [HWND] uint Wnd);
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int GetFolder(IntPtr pcszFolder, int cchFolder);
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int GetName(IntPtr pcszName, int cchName);
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int GetExtension(IntPtr pcszExtension, int cchExtension);
    }
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown), ComImport, Guid("000214EA-0000-0000-C000-000000000046")]
    public interface IPersistFolder
    {
        /// <summary>
        /// GetClassID takes the first slot ahead of Initialize, keeping the base layout the native
        /// side expects.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int GetClassID(out Guid classID);
        /// <summary>
        /// pidl is a raw pointer that is passed through unmarshaled.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int Initialize(IntPtr pidl);
    }
    [Guid("1AC3D9F0-175C-11d1-95BE-00609797EA4F"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown), ComImport]
    public interface IPersistFolder2
    {
        /// <summary>
        /// Both IPersistFolder methods are repeated in the same order so GetCurFolder lands in the
        /// third slot.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int GetClassID(out Guid classID);
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int Initialize(IntPtr pidl);
        /// <summary>
        /// pidl is by ref, so a pointer value written by the folder reaches the caller in this
        /// IntPtr.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int GetCurFolder(ref IntPtr pidl);
    }
    [Guid("00021500-0000-0000-C000-000000000046"), ComImport, InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IQueryInfo
    {
        /// <summary>
        /// ppwszTip is a raw IntPtr, so the marshaler converts nothing; the caller must read
        /// whatever the native side writes there.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int GetInfoTip(uint dwFlags, IntPtr ppwszTip);
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int GetInfoFlags(out uint pdwFlags);
    }
    [Guid("000214E2-0000-0000-C000-000000000046"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown), ComImport]
    public interface IShellBrowser
    {
        /// <summary>
        /// GetWindow and ContextSensitiveHelp open the slot list here too, ahead of the browser's
        /// own menu, status and navigation methods.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int GetWindow([HWND] out uint wnd);
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int ContextSensitiveHelp(Elrevia.Delphi.LongBool fEnterMode);
        /// <summary>
        /// The widths structure is out only, so the browser fills it completely and the caller's
        /// prior contents are not sent.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int InsertMenusSB([HMENU] uint hMenuShared, out Elrevia.Vcl.ActiveX.tagOleMenuGroupWidths MenuWidths);
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int SetMenuSB([HMENU] uint hMenuShared, int hOleMenuReserved, [HWND] uint hwndActiveObject);
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int RemoveMenusSB([HMENU] uint hMenuShared);
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int SetStatusTextSB(IntPtr StatusText);
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int EnableModelessSB(Elrevia.Delphi.LongBool Enable);
        /// <summary>
        /// Msg is passed by reference, and ID is carried as a 16-bit value.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int TranslateAcceleratorSB(ref tagMSG Msg, ushort ID);
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int BrowseObject(IntPtr pidl, uint flags);
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int GetViewStateStream(uint Mode, out UCOMIStream Stream);
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int GetControlWindow(uint ID, [HWND] out uint Wnd);
        /// <summary>
        /// Rslt is by ref, so the message result is written back into the caller's variable.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int SendControlMsg(uint ID, uint Msg, int wParm, int lParm, ref int Rslt);
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int QueryActiveShellView(ref IShellView ShellView);
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int OnViewWindowActive(ref IShellView ShellView);
        /// <summary>
        /// TBButton points to native memory holding nButtons entries; no array marshaling happens,
        /// so the caller keeps that memory valid during the call.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int SetToolbarItems(IntPtr TBButton, uint nButtons, uint uFlags);
    }
    [Guid("D82BE2B1-5764-11D0-A96E-00C04FD705A2"), ComImport, InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IShellChangeNotify
    {
        /// <summary>
        /// Both item ID lists go by ref, so the callee receives pointers to the caller's structures
        /// rather than copies.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int OnChange(int lEvent, ref _ITEMIDLIST pidl1, ref _ITEMIDLIST pidl2);
    }
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown), Guid("000214EC-0000-0000-C000-000000000046"), ComImport]
    public interface IShellDetails
    {
        /// <summary>
        /// pDetails is filled in place through the ref pointer for the given column of the item
        /// pidl.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int GetDetailsOf(IntPtr pidl, uint iColumn, ref _SHELLDETAILS pDetails);
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int ColumnClick(uint iColumn);
    }
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown), ComImport, Guid("000214F5-0000-0000-C000-000000000046")]
    public interface IShellExecuteHookA
    {
        /// <summary>
        /// The ANSI and Unicode hooks take the same structure by ref, and only the interface GUID
        /// tells them apart.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int Execute(ref Elrevia.Vcl.ShellAPI._SHELLEXECUTEINFO ShellExecuteInfo);
    }
    [Guid("000214FB-0000-0000-C000-000000000046"), ComImport, InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IShellExecuteHookW
    {
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int Execute(ref Elrevia.Vcl.ShellAPI._SHELLEXECUTEINFO ShellExecuteInfo);
    }
    [Guid("000214E8-0000-0000-C000-000000000046"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown), ComImport]
    public interface IShellExtInit
    {
        /// <summary>
        /// pidlFolder is raw and lpdobj arrives as a typed data object; the key handle is carried
        /// as uint.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int Initialize(IntPtr pidlFolder, Elrevia.Vcl.ActiveX.IDataObject lpdobj, [HKEY] uint hKeyProgID);
    }
}
