/*
 * Lets managed code call Windows Shell objects for folders, icons, overlay handlers, shortcuts,
 * property sheet extensions and folder views, or be called by them, through COM interfaces that
 * derive from IUnknown and carry their interface IDs. Every method keeps PreserveSig, so the raw
 * HRESULT comes back as an int that the caller must test instead of receiving an exception. Item
 * identifier lists travel as IntPtr, so their allocation and freeing stay with the caller.
 * Interfaces requested by IID come back as object and must be cast to the type named by the IID.
 * Each declaration's member order is its vtable order, so reordering, inserting or removing a
 * member makes calls land in the wrong slot.
 */
using System;
using Elrevia.Delphi;
using Elrevia.Delphi.System;
using Elrevia.Vcl.CommCtrl;
using Elrevia.Vcl.Windows;
namespace Elrevia.Vcl.ShlObj
{
	/// <summary>
	/// A folder in the Shell namespace: callers parse names into identifier lists relative to it,
	/// list its children with EnumObjects, and reach subfolders through BindToObject.
	/// </summary>
	[System.Runtime.InteropServices.ComImport, System.Runtime.InteropServices.GuidAttribute("000214E6-0000-0000-C000-000000000046")]
	[System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
	public interface IShellFolder  // Interface
	{
		/// <summary>
		/// On success ppidl receives a Shell-allocated identifier list relative to this folder,
		/// which the caller frees with CoTaskMemFree. pchEaten reports how many characters were
		/// parsed. dwAttributes goes in as the attribute bits to query and comes back holding those
		/// that apply.
		/// </summary>
		[System.Runtime.InteropServices.PreserveSigAttribute()]
		[return: Elrevia.Vcl.Windows.HRESULT]
		int ParseDisplayName([Elrevia.Vcl.Windows.HWND]uint hwndOwner, IntPtr pbcReserved, string lpszDisplayName, out uint pchEaten, out IntPtr ppidl, ref uint dwAttributes);

		/// <summary>
		/// grfFlags chooses which children are listed, such as folders, non-folders or hidden
		/// items. The Shell may return S_FALSE with no enumerator when there is nothing to list, so
		/// test the HRESULT before using EnumIDList.
		/// </summary>
		[System.Runtime.InteropServices.PreserveSigAttribute()]
		[return: Elrevia.Vcl.Windows.HRESULT]
		int EnumObjects([Elrevia.Vcl.Windows.HWND]uint hwndOwner, uint grfFlags, out IEnumIDList EnumIDList);

		/// <summary>
		/// LPStruct passes riid as a pointer to the GUID, which matches the native REFIID. ppvOut
		/// comes back as the object for the interface named by riid and must be cast to that type.
		/// </summary>
		[System.Runtime.InteropServices.PreserveSigAttribute()]
		[return: Elrevia.Vcl.Windows.HRESULT]
		int BindToObject(IntPtr pidl, IntPtr pbcReserved, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPStruct)]System.Guid riid, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]out object ppvOut);

		[System.Runtime.InteropServices.PreserveSigAttribute()]
		[return: Elrevia.Vcl.Windows.HRESULT]
		int BindToStorage(IntPtr pidl, IntPtr pbcReserved, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPStruct)]System.Guid riid, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]out object ppvObj);

		/// <summary>
		/// The comparison result sits in the low 16 bits of the returned HRESULT, read as a signed
		/// short. For example, 0x0000FFFF gives -1, so pidl1 sorts before pidl2. Zero means they
		/// are equal, and a positive value means pidl1 sorts after pidl2.
		/// </summary>
		[System.Runtime.InteropServices.PreserveSigAttribute()]
		[return: Elrevia.Vcl.Windows.HRESULT]
		int CompareIDs(int lParam, IntPtr pidl1, IntPtr pidl2);

		/// <summary>
		/// Asking with the IShellView IID yields the view object that CreateViewWindow later places
		/// inside a browser. hwndOwner owns any UI the folder shows.
		/// </summary>
		[System.Runtime.InteropServices.PreserveSigAttribute()]
		[return: Elrevia.Vcl.Windows.HRESULT]
		int CreateViewObject([Elrevia.Vcl.Windows.HWND]uint hwndOwner, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPStruct)]System.Guid riid, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]out object ppvOut);

		/// <summary>
		/// apidl is passed by reference, so the callee receives the address of the first item
		/// pointer and reads cidl pointers from there. With more than one item, those pointers must
		/// lie next to each other in memory. rgfInOut goes in as the attributes to query and comes
		/// back with only those shared by all items.
		/// </summary>
		[System.Runtime.InteropServices.PreserveSigAttribute()]
		[return: Elrevia.Vcl.Windows.HRESULT]
		int GetAttributesOf(uint cidl, ref IntPtr apidl, ref uint rgfInOut);

		/// <summary>
		/// The same rule holds here: cidl pointers must lie next to each other starting at apidl.
		/// prgfInOut is reserved, so callers pass IntPtr.Zero.
		/// </summary>
		[System.Runtime.InteropServices.PreserveSigAttribute()]
		[return: Elrevia.Vcl.Windows.HRESULT]
		int GetUIObjectOf([Elrevia.Vcl.Windows.HWND]uint hwndOwner, uint cidl, ref IntPtr apidl, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPStruct)]System.Guid riid, IntPtr prgfInOut, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]out object ppvOut);

		/// <summary>
		/// uFlags choose which form of the name is wanted. The name comes back in lpName in one of
		/// several storage forms, so read it through a conversion such as StrRetToBuf rather than
		/// assuming a plain string.
		/// </summary>
		[System.Runtime.InteropServices.PreserveSigAttribute()]
		[return: Elrevia.Vcl.Windows.HRESULT]
		int GetDisplayNameOf(IntPtr pidl, uint uFlags, ref _STRRET lpName);

		/// <summary>
		/// A rename changes the item's identifier. On success ppidlOut receives the new list, which
		/// replaces pidl for later calls and is freed by the caller.
		/// </summary>
		[System.Runtime.InteropServices.PreserveSigAttribute()]
		[return: Elrevia.Vcl.Windows.HRESULT]
		int SetNameOf([Elrevia.Vcl.Windows.HWND]uint hwndOwner, IntPtr pidl, string lpszName, uint uFlags, ref IntPtr ppidlOut);
	}

	/// <summary>
	/// COM interop does not lay out vtables across inherited interfaces, so every IShellFolder
	/// member is repeated here first, in the same order, and the extra members follow in their own
	/// slots.
	/// </summary>
	[System.Runtime.InteropServices.ComImport, System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown), System.Runtime.InteropServices.GuidAttribute("93F2F68C-1D1B-11D3-A30E-00C04F79ABD1")]
	public interface IShellFolder2  // Interface
	{
		[System.Runtime.InteropServices.PreserveSigAttribute()]
		[return: Elrevia.Vcl.Windows.HRESULT]
		int ParseDisplayName([Elrevia.Vcl.Windows.HWND]uint hwndOwner, IntPtr pbcReserved, string lpszDisplayName, out uint pchEaten, out IntPtr ppidl, ref uint dwAttributes);

		[System.Runtime.InteropServices.PreserveSigAttribute()]
		[return: Elrevia.Vcl.Windows.HRESULT]
		int EnumObjects([Elrevia.Vcl.Windows.HWND]uint hwndOwner, uint grfFlags, out IEnumIDList EnumIDList);

		[System.Runtime.InteropServices.PreserveSigAttribute()]
		[return: Elrevia.Vcl.Windows.HRESULT]
		int BindToObject(IntPtr pidl, IntPtr pbcReserved, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPStruct)]System.Guid riid, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]out object ppvOut);

		[System.Runtime.InteropServices.PreserveSigAttribute()]
		[return: Elrevia.Vcl.Windows.HRESULT]
		int BindToStorage(IntPtr pidl, IntPtr pbcReserved, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPStruct)]System.Guid riid, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]out object ppvObj);

		[System.Runtime.InteropServices.PreserveSigAttribute()]
		[return: Elrevia.Vcl.Windows.HRESULT]
		int CompareIDs(int lParam, IntPtr pidl1, IntPtr pidl2);

		[System.Runtime.InteropServices.PreserveSigAttribute()]
		[return: Elrevia.Vcl.Windows.HRESULT]
		int CreateViewObject([Elrevia.Vcl.Windows.HWND]uint hwndOwner, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPStruct)]System.Guid riid, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]out object ppvOut);

		[System.Runtime.InteropServices.PreserveSigAttribute()]
		[return: Elrevia.Vcl.Windows.HRESULT]
		int GetAttributesOf(uint cidl, ref IntPtr apidl, ref uint rgfInOut);

		[System.Runtime.InteropServices.PreserveSigAttribute()]
		[return: Elrevia.Vcl.Windows.HRESULT]
		int GetUIObjectOf([Elrevia.Vcl.Windows.HWND]uint hwndOwner, uint cidl, ref IntPtr apidl, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPStruct)]System.Guid riid, IntPtr prgfInOut, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]out object ppvOut);

		[System.Runtime.InteropServices.PreserveSigAttribute()]
		[return: Elrevia.Vcl.Windows.HRESULT]
		int GetDisplayNameOf(IntPtr pidl, uint uFlags, ref _STRRET lpName);

		[System.Runtime.InteropServices.PreserveSigAttribute()]
		[return: Elrevia.Vcl.Windows.HRESULT]
		int SetNameOf([Elrevia.Vcl.Windows.HWND]uint hwndOwner, IntPtr pidl, string lpszName, uint uFlags, ref IntPtr ppidlOut);

		[System.Runtime.InteropServices.PreserveSigAttribute()]
		[return: Elrevia.Vcl.Windows.HRESULT]
		int GetDefaultSearchGUID(out System.Guid pguid);

		[System.Runtime.InteropServices.PreserveSigAttribute()]
		[return: Elrevia.Vcl.Windows.HRESULT]
		int EnumSearches(out IEnumExtraSearch ppEnum);

		/// <summary>
		/// dwRes is reserved and passed as zero. pSort and pDisplay receive the indexes of the
		/// default sort column and the default display column.
		/// </summary>
		[System.Runtime.InteropServices.PreserveSigAttribute()]
		[return: Elrevia.Vcl.Windows.HRESULT]
		int GetDefaultColumn(uint dwRes, ref uint pSort, ref uint pDisplay);

		/// <summary>
		/// pcsFlags receives the column's state bits, such as its data type and whether it is shown
		/// by default.
		/// </summary>
		[System.Runtime.InteropServices.PreserveSigAttribute()]
		[return: Elrevia.Vcl.Windows.HRESULT]
		int GetDefaultColumnState(uint iColumn, ref uint pcsFlags);

		/// <summary>
		/// pscid is marked In and passed by address, as the native call expects. An object
		/// parameter with no MarshalAs is marshaled as a VARIANT, so pv comes back as the matching
		/// managed value.
		/// </summary>
		[System.Runtime.InteropServices.PreserveSigAttribute()]
		[return: Elrevia.Vcl.Windows.HRESULT]
		int GetDetailsEx(IntPtr pidl, [System.Runtime.InteropServices.In]ref SHCOLUMNID pscid, out object pv);

		/// <summary>
		/// A null pidl asks for the column header instead of an item's value. An iColumn past the
		/// last column fails, so callers count columns by raising iColumn until the call fails.
		/// </summary>
		[System.Runtime.InteropServices.PreserveSigAttribute()]
		[return: Elrevia.Vcl.Windows.HRESULT]
		int GetDetailsOf(IntPtr pidl, uint iColumn, ref _SHELLDETAILS psd);

		/// <summary>
		/// Turns a property name into the column identifier that GetDetailsEx takes.
		/// </summary>
		[System.Runtime.InteropServices.PreserveSigAttribute()]
		[return: Elrevia.Vcl.Windows.HRESULT]
		int MapNameToSCID(string pwszName, ref SHCOLUMNID pscid);
	}

	[System.Runtime.InteropServices.ComImport, System.Runtime.InteropServices.GuidAttribute("000214E5-0000-0000-C000-000000000046")]
	[System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
	public interface IShellIcon  // Interface
	{
		/// <summary>
		/// IconIndex is an index into the system image list. S_FALSE tells the caller to find the
		/// icon in the usual way instead.
		/// </summary>
		[System.Runtime.InteropServices.PreserveSigAttribute()]
		[return: Elrevia.Vcl.Windows.HRESULT]
		int GetIconOf(IntPtr pidl, uint flags, out int IconIndex);
	}

	[System.Runtime.InteropServices.ComImport, System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown), System.Runtime.InteropServices.GuidAttribute("7D688A70-C613-11D0-999B-00C04FD655E1")]
	public interface IShellIconOverlay  // Interface
	{
		/// <summary>
		/// pIndex receives an overlay index, while GetOverlayIconIndex returns the matching
		/// image-list index for the overlay icon.
		/// </summary>
		[System.Runtime.InteropServices.PreserveSigAttribute()]
		[return: Elrevia.Vcl.Windows.HRESULT]
		int GetOverlayIndex(IntPtr pidl, out int pIndex);

		[System.Runtime.InteropServices.PreserveSigAttribute()]
		[return: Elrevia.Vcl.Windows.HRESULT]
		int GetOverlayIconIndex(IntPtr pidl, out int pIconIndex);
	}

	/// <summary>
	/// Implemented by overlay handlers. The Shell asks each handler whether a path gets its
	/// overlay, and which icon and priority it uses.
	/// </summary>
	[System.Runtime.InteropServices.ComImport, System.Runtime.InteropServices.GuidAttribute("0C6C4200-C589-11D0-999A-00C04FD655E1")]
	[System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
	public interface IShellIconOverlayIdentifier  // Interface
	{
		/// <summary>
		/// Return S_OK to draw this handler's overlay on the file at pwszPath, or S_FALSE to leave
		/// it off.
		/// </summary>
		[System.Runtime.InteropServices.PreserveSigAttribute()]
		[return: Elrevia.Vcl.Windows.HRESULT]
		int IsMemberOf([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPWStr)]string pwszPath, uint dwAttrib);

		/// <summary>
		/// pwszIconFile is a buffer of cchMax wide characters that the handler fills with the icon
		/// file path. pIndex and pdwFlags tell the Shell which entry to use and which fields are
		/// valid.
		/// </summary>
		[System.Runtime.InteropServices.PreserveSigAttribute()]
		[return: Elrevia.Vcl.Windows.HRESULT]
		int GetOverlayInfo(IntPtr pwszIconFile, int cchMax, ref int pIndex, ref uint pdwFlags);

		/// <summary>
		/// pIPriority is from 0 to 100, and 0 is the highest. The Shell uses it when several
		/// handlers claim the same file.
		/// </summary>
		[System.Runtime.InteropServices.PreserveSigAttribute()]
		[return: Elrevia.Vcl.Windows.HRESULT]
		int GetPriority(out int pIPriority);
	}

	/// <summary>
	/// The ANSI form of the shortcut interface. Its slots match IShellLinkW, but its strings are
	/// single-byte and marshaled as LPStr.
	/// </summary>
	[System.Runtime.InteropServices.ComImport, System.Runtime.InteropServices.GuidAttribute("000214EE-0000-0000-C000-000000000046")]
	[System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
	public interface IShellLinkA  // Interface
	{
		/// <summary>
		/// pszFile is an unmanaged buffer the caller allocates for cchMaxPath characters. Here each
		/// character is one byte, so a MAX_PATH of 260 needs 260 bytes.
		/// </summary>
		[System.Runtime.InteropServices.PreserveSigAttribute()]
		[return: Elrevia.Vcl.Windows.HRESULT]
		int GetPath(IntPtr pszFile, int cchMaxPath, ref _WIN32_FIND_DATA pfd, uint fFlags);

		/// <summary>
		/// The returned identifier list belongs to the caller, who frees it with CoTaskMemFree.
		/// </summary>
		[System.Runtime.InteropServices.PreserveSigAttribute()]
		[return: Elrevia.Vcl.Windows.HRESULT]
		int GetIDList(ref IntPtr ppidl);

		[System.Runtime.InteropServices.PreserveSigAttribute()]
		[return: Elrevia.Vcl.Windows.HRESULT]
		int SetIDList(IntPtr pidl);

		[System.Runtime.InteropServices.PreserveSigAttribute()]
		[return: Elrevia.Vcl.Windows.HRESULT]
		int GetDescription(IntPtr pszName, int cchMaxName);

		[System.Runtime.InteropServices.PreserveSigAttribute()]
		[return: Elrevia.Vcl.Windows.HRESULT]
		int SetDescription([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPStr)]string pszName);

		[System.Runtime.InteropServices.PreserveSigAttribute()]
		[return: Elrevia.Vcl.Windows.HRESULT]
		int GetWorkingDirectory(IntPtr pszDir, int cchMaxPath);

		[System.Runtime.InteropServices.PreserveSigAttribute()]
		[return: Elrevia.Vcl.Windows.HRESULT]
		int SetWorkingDirectory([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPStr)]string pszDir);

		[System.Runtime.InteropServices.PreserveSigAttribute()]
		[return: Elrevia.Vcl.Windows.HRESULT]
		int GetArguments(IntPtr pszArgs, int cchMaxPath);

		[System.Runtime.InteropServices.PreserveSigAttribute()]
		[return: Elrevia.Vcl.Windows.HRESULT]
		int SetArguments([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPStr)]string pszArgs);

		/// <summary>
		/// The low byte holds the virtual key code and the high byte the modifier flags.
		/// </summary>
		[System.Runtime.InteropServices.PreserveSigAttribute()]
		[return: Elrevia.Vcl.Windows.HRESULT]
		int GetHotkey(ref ushort pwHotkey);

		[System.Runtime.InteropServices.PreserveSigAttribute()]
		[return: Elrevia.Vcl.Windows.HRESULT]
		int SetHotkey(ushort wHotkey);

		[System.Runtime.InteropServices.PreserveSigAttribute()]
		[return: Elrevia.Vcl.Windows.HRESULT]
		int GetShowCmd(out int piShowCmd);

		[System.Runtime.InteropServices.PreserveSigAttribute()]
		[return: Elrevia.Vcl.Windows.HRESULT]
		int SetShowCmd(int iShowCmd);

		[System.Runtime.InteropServices.PreserveSigAttribute()]
		[return: Elrevia.Vcl.Windows.HRESULT]
		int GetIconLocation(IntPtr pszIconPath, int cchIconPath, out int piIcon);

		[System.Runtime.InteropServices.PreserveSigAttribute()]
		[return: Elrevia.Vcl.Windows.HRESULT]
		int SetIconLocation([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPStr)]string pszIconPath, int iIcon);

		/// <summary>
		/// dwReserved is passed as zero. The stored relative path helps Resolve find the target
		/// when the shortcut and target have moved together.
		/// </summary>
		[System.Runtime.InteropServices.PreserveSigAttribute()]
		[return: Elrevia.Vcl.Windows.HRESULT]
		int SetRelativePath([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPStr)]string pszPathRel, uint dwReserved);

		/// <summary>
		/// fFlags decide whether Resolve may show UI, owned by Wnd, while it searches for a target
		/// that has moved.
		/// </summary>
		[System.Runtime.InteropServices.PreserveSigAttribute()]
		[return: Elrevia.Vcl.Windows.HRESULT]
		int Resolve([Elrevia.Vcl.Windows.HWND]uint Wnd, uint fFlags);

		[System.Runtime.InteropServices.PreserveSigAttribute()]
		[return: Elrevia.Vcl.Windows.HRESULT]
		int SetPath([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPStr)]string pszFile);
	}

	/// <summary>
	/// The wide-character form of the shortcut interface, with strings marshaled as UTF-16 LPWStr.
	/// </summary>
	[System.Runtime.InteropServices.ComImport, System.Runtime.InteropServices.GuidAttribute("000214F9-0000-0000-C000-000000000046")]
	[System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
	public interface IShellLinkW  // Interface
	{
		/// <summary>
		/// cchMaxPath counts UTF-16 characters, so a MAX_PATH of 260 needs a buffer of 520 bytes.
		/// </summary>
		[System.Runtime.InteropServices.PreserveSigAttribute()]
		[return: Elrevia.Vcl.Windows.HRESULT]
		int GetPath(IntPtr pszFile, int cchMaxPath, ref _WIN32_FIND_DATA pfd, uint fFlags);

		[System.Runtime.InteropServices.PreserveSigAttribute()]
		[return: Elrevia.Vcl.Windows.HRESULT]
		int GetIDList(ref IntPtr ppidl);

		[System.Runtime.InteropServices.PreserveSigAttribute()]
		[return: Elrevia.Vcl.Windows.HRESULT]
		int SetIDList(IntPtr pidl);

		[System.Runtime.InteropServices.PreserveSigAttribute()]
		[return: Elrevia.Vcl.Windows.HRESULT]
		int GetDescription(IntPtr pszName, int cchMaxName);

		[System.Runtime.InteropServices.PreserveSigAttribute()]
		[return: Elrevia.Vcl.Windows.HRESULT]
		int SetDescription([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPWStr)]string pszName);

		[System.Runtime.InteropServices.PreserveSigAttribute()]
		[return: Elrevia.Vcl.Windows.HRESULT]
		int GetWorkingDirectory(IntPtr pszDir, int cchMaxPath);

		[System.Runtime.InteropServices.PreserveSigAttribute()]
		[return: Elrevia.Vcl.Windows.HRESULT]
		int SetWorkingDirectory([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPWStr)]string pszDir);

		[System.Runtime.InteropServices.PreserveSigAttribute()]
		[return: Elrevia.Vcl.Windows.HRESULT]
		int GetArguments(IntPtr pszArgs, int cchMaxPath);

		[System.Runtime.InteropServices.PreserveSigAttribute()]
		[return: Elrevia.Vcl.Windows.HRESULT]
		int SetArguments([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPWStr)]string pszArgs);

		[System.Runtime.InteropServices.PreserveSigAttribute()]
		[return: Elrevia.Vcl.Windows.HRESULT]
		int GetHotkey(ref ushort pwHotkey);

		[System.Runtime.InteropServices.PreserveSigAttribute()]
		[return: Elrevia.Vcl.Windows.HRESULT]
		int SetHotkey(ushort wHotkey);

		[System.Runtime.InteropServices.PreserveSigAttribute()]
		[return: Elrevia.Vcl.Windows.HRESULT]
		int GetShowCmd(out int piShowCmd);

		[System.Runtime.InteropServices.PreserveSigAttribute()]
		[return: Elrevia.Vcl.Windows.HRESULT]
		int SetShowCmd(int iShowCmd);

		[System.Runtime.InteropServices.PreserveSigAttribute()]
		[return: Elrevia.Vcl.Windows.HRESULT]
		int GetIconLocation(IntPtr pszIconPath, int cchIconPath, out int piIcon);

		[System.Runtime.InteropServices.PreserveSigAttribute()]
		[return: Elrevia.Vcl.Windows.HRESULT]
		int SetIconLocation([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPWStr)]string pszIconPath, int iIcon);

		[System.Runtime.InteropServices.PreserveSigAttribute()]
		[return: Elrevia.Vcl.Windows.HRESULT]
		int SetRelativePath([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPWStr)]string pszPathRel, uint dwReserved);

		[System.Runtime.InteropServices.PreserveSigAttribute()]
		[return: Elrevia.Vcl.Windows.HRESULT]
		int Resolve([Elrevia.Vcl.Windows.HWND]uint Wnd, uint fFlags);

		[System.Runtime.InteropServices.PreserveSigAttribute()]
		[return: Elrevia.Vcl.Windows.HRESULT]
		int SetPath([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPWStr)]string pszFile);
	}

	/// <summary>
	/// Implemented by property sheet handlers. The Shell asks them to add pages to an object's
	/// Properties dialog, or to replace pages.
	/// </summary>
	[System.Runtime.InteropServices.ComImport, System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown), System.Runtime.InteropServices.GuidAttribute("000214E9-0000-0000-C000-000000000046")]
	public interface IShellPropSheetExt  // Interface
	{
		/// <summary>
		/// Each page is handed to lpfnAddPage, and lParam must be passed back unchanged with every
		/// call to that callback.
		/// </summary>
		[System.Runtime.InteropServices.PreserveSigAttribute()]
		[return: Elrevia.Vcl.Windows.HRESULT]
		int AddPages(LPFNADDPROPSHEETPAGE lpfnAddPage, int lParam);

		[System.Runtime.InteropServices.PreserveSigAttribute()]
		[return: Elrevia.Vcl.Windows.HRESULT]
		int ReplacePage(uint uPageID, LPFNADDPROPSHEETPAGE lpfnReplaceWith, int lParam);
	}

	/// <summary>
	/// The view shown inside a Shell browser. GetWindow and ContextSensitiveHelp come first because
	/// they fill the IOleWindow slots that every view starts with.
	/// </summary>
	[System.Runtime.InteropServices.ComImport, System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown), System.Runtime.InteropServices.GuidAttribute("000214E3-0000-0000-C000-000000000046")]
	public interface IShellView  // Interface
	{
		[System.Runtime.InteropServices.PreserveSigAttribute()]
		[return: Elrevia.Vcl.Windows.HRESULT]
		int GetWindow([Elrevia.Vcl.Windows.HWND]out uint wnd);

		[System.Runtime.InteropServices.PreserveSigAttribute()]
		[return: Elrevia.Vcl.Windows.HRESULT]
		int ContextSensitiveHelp(LongBool fEnterMode);

		/// <summary>
		/// Return S_OK when the view consumed the keystroke, so the browser skips its own handling
		/// of Msg.
		/// </summary>
		[System.Runtime.InteropServices.PreserveSigAttribute()]
		[return: Elrevia.Vcl.Windows.HRESULT]
		int TranslateAccelerator(ref tagMSG Msg);

		[System.Runtime.InteropServices.PreserveSigAttribute()]
		[return: Elrevia.Vcl.Windows.HRESULT]
		int EnableModeless(bool Enable);

		[System.Runtime.InteropServices.PreserveSigAttribute()]
		[return: Elrevia.Vcl.Windows.HRESULT]
		int UIActivate(uint State);

		[System.Runtime.InteropServices.PreserveSigAttribute()]
		[return: Elrevia.Vcl.Windows.HRESULT]
		int Refresh();

		/// <summary>
		/// PrevView may be null. Rect places the new window in the browser's client area, and Wnd
		/// receives the handle. Call DestroyViewWindow before the view is released.
		/// </summary>
		[System.Runtime.InteropServices.PreserveSigAttribute()]
		[return: Elrevia.Vcl.Windows.HRESULT]
		int CreateViewWindow(IShellView PrevView, ref FOLDERSETTINGS FolderSettings, IShellBrowser ShellBrowser, ref Elrevia.Vcl.Types.TRect Rect, [Elrevia.Vcl.Windows.HWND]out uint Wnd);

		[System.Runtime.InteropServices.PreserveSigAttribute()]
		[return: Elrevia.Vcl.Windows.HRESULT]
		int DestroyViewWindow();

		[System.Runtime.InteropServices.PreserveSigAttribute()]
		[return: Elrevia.Vcl.Windows.HRESULT]
		int GetCurrentInfo(out FOLDERSETTINGS FolderSettings);

		[System.Runtime.InteropServices.PreserveSigAttribute()]
		[return: Elrevia.Vcl.Windows.HRESULT]
		int AddPropertySheetPages(uint Reseved, LPFNADDPROPSHEETPAGE lpfnAddPage, int lParam);

		[System.Runtime.InteropServices.PreserveSigAttribute()]
		[return: Elrevia.Vcl.Windows.HRESULT]
		int SaveViewState();

		[System.Runtime.InteropServices.PreserveSigAttribute()]
		[return: Elrevia.Vcl.Windows.HRESULT]
		int SelectItem(IntPtr pidl, uint flags);

		/// <summary>
		/// Item is a set of flags choosing the background, the selection or all items. IPtr comes
		/// back as the interface named by iid and must be cast to that type.
		/// </summary>
		[System.Runtime.InteropServices.PreserveSigAttribute()]
		[return: Elrevia.Vcl.Windows.HRESULT]
		int GetItemObject(uint Item, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPStruct)]System.Guid iid, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]out object IPtr);
	}

}
