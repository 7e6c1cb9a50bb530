/*
 * Declares a COM interface whose string parameters marshal as UTF-16 LPWStr. It is imported with
 * InterfaceIsIUnknown, so the runtime calls each method by its vtable slot in declaration order,
 * and the member order must stay as written. Each method carries PreserveSig and returns its
 * HRESULT as an int, so failures arrive as negative values instead of exceptions.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;

namespace Elrevia.Vcl
{
	[ComImport]
	[TUnitName("Elrevia.Vcl.ShlObj")]
	[Guid("000214F9-0000-0000-C000-000000000046")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IShellLinkW
	{
		/// <summary>
		/// The caller allocates pszFile and reads the text back itself. Sized for UTF-16 at two
		/// bytes per character, a cchMaxPath of 100 needs a 200-byte buffer.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig)]
		[return: HRESULT]
		int GetPath(IntPtr pszFile, int cchMaxPath, ref _WIN32_FIND_DATA pfd, uint fFlags);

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
		int SetDescription([MarshalAs(UnmanagedType.LPWStr)] string pszName);

		[MethodImpl(MethodImplOptions.PreserveSig)]
		[return: HRESULT]
		int GetWorkingDirectory(IntPtr pszDir, int cchMaxPath);

		[MethodImpl(MethodImplOptions.PreserveSig)]
		[return: HRESULT]
		int SetWorkingDirectory([MarshalAs(UnmanagedType.LPWStr)] string pszDir);

		[MethodImpl(MethodImplOptions.PreserveSig)]
		[return: HRESULT]
		int GetArguments(IntPtr pszArgs, int cchMaxPath);

		[MethodImpl(MethodImplOptions.PreserveSig)]
		[return: HRESULT]
		int SetArguments([MarshalAs(UnmanagedType.LPWStr)] string pszArgs);

		/// <summary>
		/// GetHotkey uses ref, so the current value of pwHotkey is also passed in, unlike the out
		/// parameters of GetShowCmd and GetIconLocation.
		/// </summary>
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

		/// <summary>
		/// The callee writes piIcon as an out value, while the icon path comes back in the caller's
		/// buffer, as with GetPath.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig)]
		[return: HRESULT]
		int GetIconLocation(IntPtr pszIconPath, int cchIconPath, out int piIcon);

		[MethodImpl(MethodImplOptions.PreserveSig)]
		[return: HRESULT]
		int SetIconLocation([MarshalAs(UnmanagedType.LPWStr)] string pszIconPath, int iIcon);

		[MethodImpl(MethodImplOptions.PreserveSig)]
		[return: HRESULT]
		int SetRelativePath([MarshalAs(UnmanagedType.LPWStr)] string pszPathRel, uint dwReserved);

		[MethodImpl(MethodImplOptions.PreserveSig)]
		[return: HRESULT]
		int Resolve([THandle] IntPtr Wnd, uint fFlags);

		[MethodImpl(MethodImplOptions.PreserveSig)]
		[return: HRESULT]
		int SetPath([MarshalAs(UnmanagedType.LPWStr)] string pszFile);
	}
}
