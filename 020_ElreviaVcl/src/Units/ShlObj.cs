using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;
using Elrevia.Delphi;

namespace Elrevia.Vcl.Units
{
	internal sealed class ShlObj
	{
		/// <summary>
		/// Both field names are aliases of the same browse-info type.
		/// </summary>
		private static class BrowseInfoAliases
		{
			private static Elrevia.Vcl._browseinfo TBrowseInfo;
			private static Elrevia.Vcl._browseinfo BROWSEINFO;
		}

		/// <summary>
		/// Returns an item ID list that the caller must free through the shell allocator from
		/// SHGetMalloc. IntPtr.Zero means the dialog was cancelled.
		/// </summary>
		[DllImport("shell32.dll", EntryPoint="SHBrowseForFolder", CharSet=CharSet.Auto, SetLastError=true), SuppressUnmanagedCodeSecurity()]
		internal extern static IntPtr SHBrowseForFolder(ref Elrevia.Vcl._browseinfo lpbi);

		[DllImport("shell32.dll", EntryPoint="SHGetDesktopFolder", CharSet=CharSet.Ansi, SetLastError=true), SuppressUnmanagedCodeSecurity()]
		[return: HRESULT()]
		internal extern static int SHGetDesktopFolder(ref Elrevia.Vcl.IShellFolder ppshf);

		[DllImport("shell32.dll", EntryPoint="SHGetMalloc", CharSet=CharSet.Ansi, SetLastError=true), SuppressUnmanagedCodeSecurity()]
		[return: HRESULT()]
		internal extern static int SHGetMalloc(ref Elrevia.Vcl.IMalloc ppMalloc);

		/// <summary>
		/// pszPath must point to a buffer of at least MAX_PATH characters. The call fails for items
		/// that are not file-system paths.
		/// </summary>
		[DllImport("shell32.dll", EntryPoint="SHGetPathFromIDList", CharSet=CharSet.Auto, SetLastError=true), SuppressUnmanagedCodeSecurity()]
		internal extern static LongBool SHGetPathFromIDList(IntPtr pidl, IntPtr pszPath);

		static ShlObj()
		{
			// All ten dependencies start, in the order listed, before InitializeShlObj runs. This
			// includes WinInet and UrlMon, which themselves depend on Windows.
			RuntimeHelpers.RunClassConstructor(typeof(ShlObj).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Windows).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(ActiveX).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(CommCtrl).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(ShellAPI).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Messages).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(WinInet).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(UrlMon).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Types).TypeHandle);
			Elrevia.Vcl.Units.ShlObj.InitializeShlObj();
		}

		internal static void InitializeShlObj()
		{

		}
	}

}
