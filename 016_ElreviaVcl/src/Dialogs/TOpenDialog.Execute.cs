using System;
using System.Runtime.InteropServices;
using Elrevia.Vcl.CommDlg;

namespace Elrevia.Vcl.Dialogs
{
	public partial class TOpenDialog
	{
		/// <summary>
		/// Shows the open (or, for TSaveDialog, save) dialog owned by ParentWnd. The Filter's
		/// "|"-separated pairs become the dialog's null-separated list, each set option adds its
		/// flag (Unit.OpenOptionFlags; ofOldStyleDialog turns the Explorer style off), and the file
		/// buffer starts with FileName, with room for many names when ofAllowMultiSelect is set.
		/// When the user accepts, FileName, Files, FilterIndex and the options the dialog reports
		/// back (ofReadOnly, ofExtensionDifferent) are read from it.
		/// </summary>
		public override bool Execute([Elrevia.Vcl.Windows.HWND] uint ParentWnd)
		{
			bool Result;
			tagOFN OpenFileName = default;
			int MaxFile = (FOptions & TOpenOptions.ofAllowMultiSelect) != 0 ? 0xFFFF : 260;
			IntPtr Buffer = Marshal.AllocHGlobal((MaxFile + 2) * Marshal.SystemDefaultCharSize);
			IntPtr ptr = IntPtr.Zero;
			try
			{
				Marshal.Copy(new byte[(MaxFile + 2) * Marshal.SystemDefaultCharSize], 0, Buffer, (MaxFile + 2) * Marshal.SystemDefaultCharSize);
				Unit.WriteString(Buffer, FileName);
				FFiles.Clear();
				OpenFileName.lStructSize = (uint)Marshal.SizeOf(typeof(tagOFN));
				OpenFileName.hWndOwner = ParentWnd;
				OpenFileName.hInstance = (int)Elrevia.Vcl.WinUtils.Unit.HInstance();
				OpenFileName.lpstrFilter = FilterToNullSeparated(Filter);
				OpenFileName.nFilterIndex = (uint)FFilterIndex;
				OpenFileName.lpstrFile = Buffer;
				OpenFileName.nMaxFile = (uint)MaxFile;
				OpenFileName.lpstrInitialDir = (InitialDir?.Length ?? 0) == 0 && Unit.ForceCurrentDirectory ? "." : InitialDir;
				OpenFileName.lpstrTitle = Title;
				OpenFileName.lpstrDefExt = DefaultExt;
				OpenFileName.Flags = DialogFlags(FOptions);
				OpenFileName.FlagsEx = (FOptionsEx & TOpenOptionsEx.ofExNoPlacesBar) != 0 ? Unit.OpenOptionExFlags[0] : 0;
				OpenFileName.lpfnHook = FHookProc;
				ptr = Marshal.AllocHGlobal((int)OpenFileName.lStructSize);
				Marshal.StructureToPtr(OpenFileName, ptr, false);
				Result = (int)TaskModalDialog(ptr) != 0;
				if (Result)
				{
					OpenFileName = (tagOFN)Marshal.PtrToStructure(ptr, typeof(tagOFN));
					GetFileNames(ref OpenFileName);
					FFilterIndex = (int)OpenFileName.nFilterIndex;
					FOptions = ReturnedOptions(FOptions, OpenFileName.Flags);
				}
			}
			finally
			{
				if (ptr != IntPtr.Zero)
				{
					Marshal.DestroyStructure(ptr, typeof(tagOFN));
					Marshal.FreeHGlobal(ptr);
				}
				Marshal.FreeHGlobal(Buffer);
			}
			return Result;
		}

		/// <summary>
		/// The dialog's flags for Options: the hook, and each set option's flag in
		/// Unit.OpenOptionFlags; the Explorer style unless ofOldStyleDialog is set.
		/// </summary>
		internal static uint DialogFlags(TOpenOptions Options)
		{
			uint Flags = Elrevia.Vcl.CommDlg.Unit.OFN_ENABLEHOOK;
			for (int Option = 0; Option < Unit.OpenOptionFlags.Length; Option++)
				if (((uint)Options & (1u << Option)) != 0)
					Flags |= Unit.OpenOptionFlags[Option];
			return Flags ^ Elrevia.Vcl.CommDlg.Unit.OFN_EXPLORER;
		}

		/// <summary>Options with ofReadOnly and ofExtensionDifferent as the dialog's Flags report them.</summary>
		internal static TOpenOptions ReturnedOptions(TOpenOptions Options, uint Flags)
		{
			const TOpenOptions Returned = TOpenOptions.ofReadOnly | TOpenOptions.ofExtensionDifferent;
			Options &= ~Returned;
			for (int Option = 0; Option < Unit.OpenOptionFlags.Length; Option++)
				if ((Returned & (TOpenOptions)(1u << Option)) != 0 && (Flags & Unit.OpenOptionFlags[Option]) != 0)
					Options |= (TOpenOptions)(1u << Option);
			return Options;
		}
	}
}

namespace Elrevia.Vcl.Dialogs
{
	/// <summary>The open dialog's state that its members use under hashed names and no file declared.</summary>
	public partial class TOpenDialog
	{
		internal string asz;   // FileName
		internal string asy;   // InitialDir
		internal string asv;   // Filter
		internal string d;     // DefaultExt
		internal string c;     // Title
		internal int asx;      // the filter index the last type change reported
		internal Elrevia.Vcl.Classes.TNotifyEvent atc;   // OnSelectionChange
		internal Elrevia.Vcl.Classes.TNotifyEvent atd;   // OnFolderChange
		internal Elrevia.Vcl.Classes.TNotifyEvent ate;   // OnTypeChange
		internal Elrevia.Vcl.Forms.TCloseQueryEvent atf; // OnCanClose
		internal TIncludeItemEvent atg;                  // OnIncludeItem

		partial class ka { public static ka cox; }
	}

	public partial class TSaveDialog
	{
		partial class kb { public static kb coy; }
	}

	public partial class TColorDialog
	{
		partial class kc { public static kc coz; }
	}
}
