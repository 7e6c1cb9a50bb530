/*
 * Declares entry points into comdlg32.dll for the Windows common dialogs: file open and save,
 * color, find and replace, font, print and page setup. Callers pass a pointer to a native dialog
 * structure they have filled in. The static constructor makes the runtime, Windows, message and
 * type units initialize before any of these calls.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;
using Elrevia.Vcl;

using Elrevia.Delphi;

namespace Elrevia.Vcl.Units
{
	internal sealed class CommDlg
	{
		/// <summary>
		/// CharSet.Auto selects the Unicode entry point on current Windows, and SetLastError keeps
		/// the native error code for Marshal.GetLastWin32Error.
		/// </summary>
		[DllImport("comdlg32.dll", CharSet=CharSet.Auto, SetLastError=true), SuppressUnmanagedCodeSecurity]
		internal static extern LongBool GetOpenFileName(IntPtr OpenFile);
		[DllImport("comdlg32.dll", CharSet=CharSet.Auto, SetLastError=true), SuppressUnmanagedCodeSecurity]
		internal static extern LongBool GetSaveFileName(IntPtr OpenFile);
		[DllImport("comdlg32.dll", CharSet=CharSet.Auto, SetLastError=true), SuppressUnmanagedCodeSecurity]
		internal static extern LongBool ChooseColor(IntPtr CC);
		/// <summary>
		/// Returns the handle of a modeless dialog window rather than a success flag, and the
		/// return value is marked as a handle.
		/// </summary>
		[DllImport("comdlg32.dll", CharSet=CharSet.Auto, SetLastError=true), SuppressUnmanagedCodeSecurity]
		[return : THandle]
		internal static extern IntPtr FindText(IntPtr FindReplace);
		[DllImport("comdlg32.dll", CharSet=CharSet.Auto, SetLastError=true), SuppressUnmanagedCodeSecurity]
		[return : THandle]
		internal static extern IntPtr ReplaceText(IntPtr FindReplace);
		[DllImport("comdlg32.dll", CharSet=CharSet.Auto, SetLastError=true), SuppressUnmanagedCodeSecurity]
		internal static extern LongBool ChooseFont(IntPtr ChooseFont);
		[DllImport("comdlg32.dll", CharSet=CharSet.Auto, SetLastError=true), SuppressUnmanagedCodeSecurity]
		internal static extern LongBool PrintDlg(IntPtr lpPrintDlg);
		/// <summary>
		/// This overload marshals a managed tagPSD by reference; the IntPtr overload below takes a
		/// block the caller allocated.
		/// </summary>
		[DllImport("comdlg32.dll", CharSet=CharSet.Auto, SetLastError=true), SuppressUnmanagedCodeSecurity]
		internal static extern LongBool PageSetupDlg(ref tagPSD PgSetupDialog);
		[DllImport("comdlg32.dll", CharSet=CharSet.Auto, SetLastError=true), SuppressUnmanagedCodeSecurity]
		internal static extern LongBool PageSetupDlg(IntPtr PgSetupDialog);
		static CommDlg()
		{
			// When this class constructor is already running on this thread, the call returns at
			// once, and the dependency units then initialize in the listed order.
			RuntimeHelpers.RunClassConstructor(typeof(CommDlg).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Windows).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Messages).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Types).TypeHandle);
			InitializeDependencies();
		}
		internal static void InitializeDependencies()
		{
		}
		/// <summary>
		/// Holds one field of each dialog structure type, with some types appearing under two
		/// names.
		/// </summary>
		private sealed class DialogStructs
		{
			private tagOFN TOpenFilename;
			private tagOFN OPENFILENAME;
			private OpenFileNotify TOFNotify;
			private OpenFileNotify OFNOTIFY;
			private OpenFileNotifyEx TOFNotifyEx;
			private OpenFileNotifyEx OFNOTIFYEX;
			private tagCHOOSECOLOR TChooseColor;
			private tagFINDREPLACE TFindReplace;
			private tagFINDREPLACE FINDREPLACE;
			private tagCHOOSEFONT TChooseFont;
			private tagPD TPrintDlg;
			private tagDEVNAMES TDevNames;
			private tagDEVNAMES DEVNAMES;
			private tagPSD TPageSetupDlg;
		}
	}
}
