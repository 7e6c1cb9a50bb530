/*
 * Declares the shell32 calls used to pick a folder and turn the result into a file system path,
 * plus the getters for the shell allocator and the desktop folder. A typical flow passes a filled
 * _browseinfo to SHBrowseForFolder and hands the returned item ID list to SHGetPathFromIDList with
 * an unmanaged buffer. The list is then freed through the IMalloc that SHGetMalloc returns. The
 * class constructor runs its dependent units' class constructors before InitializeShlObj.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;
using Elrevia.Delphi;

namespace Elrevia.Vcl.Units
{
	internal sealed class ShlObj
	{
		private static class BrowseInfoAliases
		{
			private static Elrevia.Vcl.ShlObj._browseinfo TBrowseInfo;
			private static Elrevia.Vcl.ShlObj._browseinfo BROWSEINFO;
		}

		/// <summary>
		/// Returns IntPtr.Zero when the dialog is cancelled; otherwise it returns an item ID list
		/// allocated by the shell.
		/// </summary>
		[DllImport("shell32.dll", EntryPoint="SHBrowseForFolder", CharSet=CharSet.Auto, SetLastError=true), SuppressUnmanagedCodeSecurity()]
		internal extern static IntPtr SHBrowseForFolder(ref Elrevia.Vcl.ShlObj._browseinfo lpbi);

		[DllImport("shell32.dll", EntryPoint="SHGetDesktopFolder", CharSet=CharSet.Ansi, SetLastError=true), SuppressUnmanagedCodeSecurity()]
		[return: Elrevia.Vcl.Windows.HRESULT()]
		internal extern static int SHGetDesktopFolder(ref Elrevia.Vcl.ShlObj.IShellFolder ppshf);

		[DllImport("shell32.dll", EntryPoint="SHGetMalloc", CharSet=CharSet.Ansi, SetLastError=true), SuppressUnmanagedCodeSecurity()]
		[return: Elrevia.Vcl.Windows.HRESULT()]
		internal extern static int SHGetMalloc(ref Elrevia.Vcl.ActiveX.IMalloc ppMalloc);

		/// <summary>
		/// pszPath must point to an unmanaged buffer of at least MAX_PATH (260) characters, which
		/// is 520 bytes with the Unicode export. A false result means the item has no file system
		/// path.
		/// </summary>
		[DllImport("shell32.dll", EntryPoint="SHGetPathFromIDList", CharSet=CharSet.Auto, SetLastError=true), SuppressUnmanagedCodeSecurity()]
		internal extern static LongBool SHGetPathFromIDList(IntPtr pidl, IntPtr pszPath);

		static ShlObj()
		{
			RuntimeHelpers.RunClassConstructor(typeof(ShlObj).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Windows.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.ActiveX.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.CommCtrl.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.ShellAPI.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Messages.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.WinInet.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.UrlMon.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Types.Unit).TypeHandle);
			Elrevia.Vcl.Units.ShlObj.InitializeShlObj();
		}

		internal static void InitializeShlObj()
		{

		}
	}

}
