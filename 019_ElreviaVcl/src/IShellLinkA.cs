/*
 * Declares a COM interface that calls a native object through its vtable, with every string
 * parameter marshaled as an ANSI LPStr. It is imported with InterfaceIsIUnknown, so each method is
 * bound to a slot by its declaration order, and members must not be reordered, inserted or
 * removed. PreserveSig on all eighteen methods returns the HRESULT as an int rather than throwing,
 * so callers must test it themselves.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;

namespace Elrevia.Vcl
{
	[ComImport]
	[TUnitName("Elrevia.Vcl.ShlObj")]
	[Guid("000214EE-0000-0000-C000-000000000046")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IShellLinkA
	{
		/// <summary>
		/// pszFile is a raw buffer that the caller allocates and sizes with cchMaxPath. The
		/// marshaler copies nothing back, so after a success HRESULT the text must be read out of
		/// the buffer with an ANSI conversion. pfd is passed by ref, so a struct variable is needed
		/// even when its contents are not wanted.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig)]
		[return: HRESULT]
		int GetPath(IntPtr pszFile, int cchMaxPath, ref _WIN32_FIND_DATA pfd, uint fFlags);

		/// <summary>
		/// The runtime does not track the pointer written to ppidl, so releasing it is left to the
		/// calling code.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig)]
		[return: HRESULT]
		int GetIDList(ref IntPtr ppidl);

		[MethodImpl(MethodImplOptions.PreserveSig)]
		[return: HRESULT]
		int SetIDList(IntPtr pidl);

		[MethodImpl(MethodImplOptions.PreserveSig)]
		[return: HRESULT]
		int GetDescription(IntPtr pszName, int cchMaxName);

		[MethodImpl(MethodImplOptions.PreserveSig)]
		[return: HRESULT]
		int SetDescription([MarshalAs(UnmanagedType.LPStr)] string pszName);

		[MethodImpl(MethodImplOptions.PreserveSig)]
		[return: HRESULT]
		int GetWorkingDirectory(IntPtr pszDir, int cchMaxPath);

		[MethodImpl(MethodImplOptions.PreserveSig)]
		[return: HRESULT]
		int SetWorkingDirectory([MarshalAs(UnmanagedType.LPStr)] string pszDir);

		[MethodImpl(MethodImplOptions.PreserveSig)]
		[return: HRESULT]
		int GetArguments(IntPtr pszArgs, int cchMaxPath);

		[MethodImpl(MethodImplOptions.PreserveSig)]
		[return: HRESULT]
		int SetArguments([MarshalAs(UnmanagedType.LPStr)] string pszArgs);

		[MethodImpl(MethodImplOptions.PreserveSig)]
		[return: HRESULT]
		int GetHotkey(ref ushort pwHotkey);

		[MethodImpl(MethodImplOptions.PreserveSig)]
		[return: HRESULT]
		int SetHotkey(ushort wHotkey);

		[MethodImpl(MethodImplOptions.PreserveSig)]
		[return: HRESULT]
		int GetShowCmd(out int piShowCmd);

		[MethodImpl(MethodImplOptions.PreserveSig)]
		[return: HRESULT]
		int SetShowCmd(int iShowCmd);

		[MethodImpl(MethodImplOptions.PreserveSig)]
		[return: HRESULT]
		int GetIconLocation(IntPtr pszIconPath, int cchIconPath, out int piIcon);

		[MethodImpl(MethodImplOptions.PreserveSig)]
		[return: HRESULT]
		int SetIconLocation([MarshalAs(UnmanagedType.LPStr)] string pszIconPath, int iIcon);

		[MethodImpl(MethodImplOptions.PreserveSig)]
		[return: HRESULT]
		int SetRelativePath([MarshalAs(UnmanagedType.LPStr)] string pszPathRel, uint dwReserved);

		[MethodImpl(MethodImplOptions.PreserveSig)]
		[return: HRESULT]
		int Resolve([THandle] IntPtr Wnd, uint fFlags);

		[MethodImpl(MethodImplOptions.PreserveSig)]
		[return: HRESULT]
		int SetPath([MarshalAs(UnmanagedType.LPStr)] string pszFile);
	}
}
