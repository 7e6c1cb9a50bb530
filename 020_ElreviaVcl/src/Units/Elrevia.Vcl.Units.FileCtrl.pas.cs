/*
 * Path, volume and directory-picking helpers for file-selection controls. MinimizeName shortens a
 * path to fit a canvas width by calling CutFirstDirectory in a loop, and each pass replaces the
 * first remaining directory with "...\". NetworkVolume labels a drive by its mapped network name
 * and falls back to VolumeID's bracketed volume label. GetItemHeight measures a font's line height
 * and DirLevel counts a path's backslashes. The two SelectDirectory overloads show either a scaled
 * DirectoryPickerForm or the shell folder browser, and they write the chosen path back through the
 * ref argument only when the user accepts.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using Elrevia.Delphi;
using Elrevia.Vcl;
using Elrevia.Vcl.SysUtils;
using Elrevia.Vcl.Graphics;
using Elrevia.Vcl.Controls;

namespace Elrevia.Vcl.Units
{
    public sealed class FileCtrl
    {
        public const byte WNTYPE_DRIVE = 1;
        /// <summary>
        /// Filled by the static constructor with seven entries, the same count as TFileAttr has
        /// members; the last entry is 0.
        /// </summary>
        internal static readonly ushort[] Attributes;

        /// <summary>
        /// Bits for the shell browse dialog's ulFlags field, combined by the shell SelectDirectory
        /// overload from its TSelectDirExtOpts options.
        /// </summary>
        private const uint BIF_RETURNONLYFSDIRS = 0x0001;
        private const uint BIF_EDITBOX = 0x0010;
        private const uint BIF_VALIDATE = 0x0020;
        private const uint BIF_NEWDIALOGSTYLE = 0x0040;
        private const uint BIF_NONEWFOLDERBUTTON = 0x0200;
        private const uint BIF_BROWSEINCLUDEFILES = 0x4000;
        private const uint BIF_SHAREABLE = 0x8000;
        /// <summary>
        /// The apartment model passed to CoInitializeEx, and the HRESULT reporting that the thread
        /// is already set up for a different model; on that result the new dialog style is switched
        /// off.
        /// </summary>
        private const int COINIT_APARTMENTTHREADED = 2;
        private const int RPC_E_CHANGED_MODE = unchecked((int) 0x80010106);

        /// <summary>
        /// Fills Attributes before InitializeUnit runs, so the table is ready when the class is
        /// first used.
        /// </summary>
        static FileCtrl()
        {
            Attributes = new ushort[] { 1, 2, 4, 8, 16, 32, 0 };
            InitializeUnit();
        }

        /// <summary>
        /// Joins a directory and a name with exactly one backslash: ("C:\Dir", "a.txt") gives
        /// "C:\Dir\a.txt", and ("C:\", "a.txt") gives "C:\a.txt". Path must be non-empty, because
        /// its last character is indexed.
        /// </summary>
        internal static string SlashSep([In] string Path, [In] string S)
        {
            string Result;
            if (Path[(Path?.Length ?? 0) - 1] != '\\')
            {
                Result = Path + "\\" + S;
            }
            else
            {
                Result = Path + S;
            }
            return Result;
        }

        /// <summary>
        /// Drops the first directory of a path, marks the cut with "...\" and keeps any leading
        /// backslash. Traced: "\Windows\System\" becomes "\...\System\", and that becomes "\...\".
        /// A lone backslash becomes empty. S must be non-empty, because S[0] is read.
        /// </summary>
        internal static void CutFirstDirectory([TFileName] ref string S)
        {
            int P;
            bool UNC;
            if (S == "\\")
            {
                S = "";
            }
            else
            {
                UNC = false;
                if (S[0] == '\\')
                {
                    UNC = true;
                    S = S.Substring(1);
                }
                // Skips the four-character "...\" marker left by an earlier cut; Math.Min keeps
                // Substring in range for shorter strings.
                if (S[0] == '.')
                {
                    S = S.Substring(Math.Min(4, S.Length));
                }
                // AnsiPos is 1-based and returns 0 when nothing is found, so Substring(P) starts
                // just after the first backslash and drops it together with the directory name
                // before it.
                P = SysUtils.AnsiPos("\\", S);
                if (P != 0)
                {
                    S = S.Substring(P);
                    S = "...\\" + S;
                }
                else
                {
                    // With no backslash left, only a final name remained, so S is emptied, or
                    // becomes a single backslash for a rooted path.
                    S = "";
                }
                if (UNC)
                {
                    S = "\\" + S;
                }
            }
        }

        /// <summary>
        /// Returns Filename unchanged when its text width already fits within MaxLen. Otherwise
        /// each pass shortens the directory part by one level, and then the drive is dropped, until
        /// the text fits or only the name is left. The name is never cut, so the result can still
        /// be wider than MaxLen. Traced for "C:\Windows\System\file.txt": "C:\...\System\file.txt",
        /// then "C:\...\file.txt", then "...\file.txt", then "file.txt".
        /// </summary>
        [return: TFileName]
        public static string MinimizeName([In] [TFileName] string Filename, TCanvas Canvas, int MaxLen)
        {
            string Drive;
            string Dir;
            string Name;
            Dir = SysUtils.ExtractFilePath(Filename);
            Name = SysUtils.ExtractFileName(Filename);
            // A colon as the second character marks a drive prefix such as "C:", which is kept
            // apart so the directory cuts never touch it.
            if ((Dir?.Length ?? 0) >= 2 && Dir[1] == ':')
            {
                Drive = Dir.Substring(0, 2);
                Dir = Dir.Substring(2);
            }
            else
            {
                Drive = "";
            }
            while ((!string.IsNullOrEmpty(Dir) || !string.IsNullOrEmpty(Drive)) && Canvas.TextWidth(Filename) > MaxLen)
            {
                // Once the directory is down to "\...\", the drive is dropped too and the rooted
                // marker becomes the relative "...\".
                if (Dir == "\\...\\")
                {
                    Drive = "";
                    Dir = "...\\";
                }
                else
                {
                    // With no directory left, dropping the drive is the last shortening step and
                    // ends the loop.
                    if (string.IsNullOrEmpty(Dir))
                    {
                        Drive = "";
                    }
                    else
                    {
                        CutFirstDirectory(ref Dir);
                    }
                }
                Filename = Drive + Dir + Name;
            }

            return Filename;
        }

        /// <summary>
        /// Returns the drive's volume label in square brackets, or "[]" when GetVolumeInformation
        /// fails. The label's case follows DriveChar, so 'C' gives upper case and 'c' gives lower
        /// case.
        /// </summary>
        internal static string VolumeID(char DriveChar)
        {
            string Result;
            StringBuilder SerialNumber;
            int SaveErrMode;
            // Changes the process error mode only for the volume query; the finally block restores
            // the saved mode even if the call throws.
            SaveErrMode = (int) Windows.SetErrorMode(1u);
            try
            {
                SerialNumber = new StringBuilder(260);
                uint VNSize, FileSysFlags;
                if (Windows.GetVolumeInformation(DriveChar + ":\\", SerialNumber, (uint) SerialNumber.Capacity, IntPtr.Zero, out VNSize, out FileSysFlags, null, 0u) != (LongBool) 0)
                {
                    Result = SerialNumber.ToString();
                }
                else
                {
                    Result = "";
                }
                // Letters below 'a' are upper case, so the case of the drive letter picks the case
                // of the label.
                if (DriveChar < 'a')
                {
                    Result = SysUtils.AnsiUpperCaseFileName(Result);
                }
                else
                {
                    Result = SysUtils.AnsiLowerCaseFileName(Result);
                }
                Result = SysUtils.Format("[%s]", new object[] { Result });
            }
            finally
            {
                Windows.SetErrorMode((uint) SaveErrMode);
            }

            return Result;
        }

        /// <summary>
        /// For a mapped network drive, returns the remote name from WNetGetConnection (zero means
        /// success), with its case following DriveChar. Any other drive gets VolumeID's label, so
        /// only the fallback result is bracketed.
        /// </summary>
        internal static string NetworkVolume(char DriveChar)
        {
            string Result;
            StringBuilder Buffer = new StringBuilder(260);
            uint BufSize = (uint) Buffer.Capacity;
            // The drive letter is upper-cased and followed by a colon to form a name such as "C:".
            string DriveName = new string(new char[] { Elrevia.Delphi.Units.System.UpCase(DriveChar), ':', '\0' });
            if (Windows.WNetGetConnection(DriveName, Buffer, ref BufSize) == 0u)
            {
                Result = Buffer.ToString();
                if (DriveChar < 'a')
                {
                    Result = SysUtils.AnsiUpperCaseFileName(Result);
                }
                else
                {
                    Result = SysUtils.AnsiLowerCaseFileName(Result);
                }
            }
            else
            {
                Result = VolumeID(DriveChar);
            }
            return Result;
        }

        /// <summary>
        /// Measures a font's text height on the screen device context. The font is selected in and
        /// the metrics are read, then the previous object is selected back before the DC is
        /// released, so the shared screen DC is returned unchanged.
        /// </summary>
        internal static int GetItemHeight(TFont Font)
        {
            int result;
            IntPtr DC;
            IntPtr SaveFont;
            tagTEXTMETRIC Metrics;
            DC = Windows.GetDC(IntPtr.Zero);
            SaveFont = Windows.SelectObject(DC, Font.Handle);
            Windows.GetTextMetrics(DC, out Metrics);
            Windows.SelectObject(DC, SaveFont);
            Windows.ReleaseDC(IntPtr.Zero, DC);
            result = Metrics.tmHeight;

            return result;
        }

        /// <summary>
        /// Counts the backslashes in PathName. result holds the 0-based index of the latest hit,
        /// and PosEx restarts one character past it at 1-based position result + 2. Traced for
        /// "C:\A\B": hits at 2 and 4, then none, giving 2. When a hit is the final character the
        /// loop ends without calling PosEx, so "C:\A\" also gives 2.
        /// </summary>
        internal static int DirLevel([In] string PathName)
        {
            int result;
            int L, Ln;
            L = 0;
            Ln = (PathName?.Length ?? 0);
            result = Elrevia.Delphi.Units.System.Pos("\\", PathName) - 1;
            if (result >= 0)
            {
                do
                {
                    L++;
                    if (result < Ln - 1)
                    {
                        result = StrUtils.PosEx("\\", PathName, result + 2) - 1;
                    }
                    else
                    {
                        result = -1;
                    }
                } while (result >= 0);
            }
            return L;
        }

        /// <summary>
        /// Shows the form-based directory picker, owned by the application. Directory is written
        /// back only when ShowModal returns 1. sdPerformCreate then creates the chosen path, and
        /// the result of ForceDirectories is ignored. The form is freed in finally on every path.
        /// </summary>
        [System.Security.Permissions.SecurityPermissionAttribute(System.Security.Permissions.SecurityAction.Demand, Unrestricted = true)]
        public static bool SelectDirectory(ref string Directory, TSelectDirOpts Options, int HelpCtx)
        {
            bool result;
            DirectoryPickerForm Dialog;
            result = false;
            Dialog = new DirectoryPickerForm((Component) Forms.Application);
            try
            {
                Dialog.Directory = Directory;
                Dialog.AllowCreate = ((Options & TSelectDirOpts.sdAllowCreate) != 0);
                Dialog.Prompt = ((Options & TSelectDirOpts.sdPrompt) != 0);
                // Scaling by PixelsPerInch/96 enlarges the form, for example 1.25 times at 120
                // DPI, so it is recentred on the screen afterwards.
                if (Forms.Screen.PixelsPerInch != 96)
                {
                    Dialog.ScaleBy(Forms.Screen.PixelsPerInch, 96);
                    Dialog.FileList.ParentFont = true;
                    Dialog.Left = Forms.Screen.Width / 2 - Dialog.Width / 2;
                    Dialog.Top = Forms.Screen.Height / 2 - Dialog.Height / 2;
                    Dialog.FileList.Font.Color = unchecked((TColor) (-16777199));
                }
                // Without a help context the Help button is hidden and the other two buttons shift
                // right: OK takes Cancel's old position, then Cancel takes Help's. Reversing the
                // two assignments would put both buttons in the same place.
                if (HelpCtx == 0)
                {
                    Dialog.HelpButton.Visible = false;
                    Dialog.OKButton.Left = Dialog.CancelButton.Left;
                    Dialog.CancelButton.Left = Dialog.HelpButton.Left;
                }
                else
                {
                    Dialog.HelpContext = (THelpContext) HelpCtx;
                }
                result = Dialog.ShowModal() == 1;
                if (result)
                {
                    Directory = Dialog.Directory;
                    if ((Options & TSelectDirOpts.sdPerformCreate) != 0)
                    {
                        ForceDirectories(Directory);
                    }
                }
            }
            finally
            {
                Dialog.Free();
            }

            return result;
        }

        /// <summary>
        /// Shows the shell folder browser. A Directory that does not exist is cleared first, and
        /// the callback state receives it as the starting selection. A non-empty Root is parsed
        /// into an item ID list that becomes the tree's root. When the shell allocator cannot be
        /// obtained, nothing is shown and the method returns false.
        /// </summary>
        [System.Security.Permissions.SecurityPermissionAttribute(System.Security.Permissions.SecurityAction.Demand, UnmanagedCode = true)]
        public static bool SelectDirectory([In] string Caption, [In] string Root, ref string Directory, TSelectDirExtOpts Options = TSelectDirExtOpts.sdNewUI, TWinControl Parent = null)
        {
            bool result = false;
            _browseinfo WindowInfo = default;
            IMalloc Alloc = default;
            IShellFolder DeskTopFolder = default;
            uint Eaten, Attribs = default;
            uint SaveErrMode;
            object WasDisabled;
            int CoInitResult;

            if (!DirectoryExists(Directory))
            {
                Directory = "";
            }
            if (ShlObj.SHGetMalloc(ref Alloc) == 0 && Alloc != null)
            {
                IntPtr DisplayName = Marshal.AllocHGlobal(260 * sizeof(char));
                try
                {
                    IntPtr EatenPIDL = IntPtr.Zero;
                    if ((Root?.Length ?? 0) != 0)
                    {
                        ShlObj.SHGetDesktopFolder(ref DeskTopFolder);
                        DeskTopFolder.ParseDisplayName(Forms.Application.Handle, IntPtr.Zero, Root, out Eaten, out EatenPIDL, ref Attribs);
                    }
                    // The dialog is owned by Parent only when Parent's window handle already
                    // exists; otherwise the application window owns it.
                    if (!(Parent?.HandleAllocated() == true))
                    {
                        WindowInfo.hwndOwner = Forms.Application.Handle;
                    }
                    else
                    {
                        WindowInfo.hwndOwner = Parent.Handle;
                    }
                    WindowInfo.pidlRoot = EatenPIDL;
                    WindowInfo.pszDisplayName = DisplayName;
                    WindowInfo.lpszTitle = Caption;
                    // BIF_RETURNONLYFSDIRS is always set. The options add the new-style UI, edit
                    // box, shares, files and validation, and the new-folder button is suppressed
                    // unless sdNewFolder is given.
                    WindowInfo.ulFlags = BIF_RETURNONLYFSDIRS;
                    if ((Options & TSelectDirExtOpts.sdNewUI) != 0)
                    {
                        WindowInfo.ulFlags |= BIF_NEWDIALOGSTYLE;
                    }
                    if ((Options & TSelectDirExtOpts.sdNewFolder) == 0)
                    {
                        WindowInfo.ulFlags |= BIF_NONEWFOLDERBUTTON;
                    }
                    if ((Options & TSelectDirExtOpts.sdShowEdit) != 0)
                    {
                        WindowInfo.ulFlags |= BIF_EDITBOX;
                    }
                    if ((Options & TSelectDirExtOpts.sdShowShares) != 0)
                    {
                        WindowInfo.ulFlags |= BIF_SHAREABLE;
                    }
                    if ((Options & TSelectDirExtOpts.sdShowFiles) != 0)
                    {
                        WindowInfo.ulFlags |= BIF_BROWSEINCLUDEFILES;
                    }
                    if ((Options & TSelectDirExtOpts.sdValidateDir) != 0)
                    {
                        WindowInfo.ulFlags |= BIF_VALIDATE;
                    }
                    // The callback object carries the starting directory, so lParam stays zero. It
                    // is freed after the dialog returns, even when an exception is thrown.
                    BrowseCallbackState Callbacks = new BrowseCallbackState(Directory);
                    IntPtr Folder;
                    try
                    {
                        WindowInfo.lpfn = new BFFCALLBACK(Callbacks.SelectDirCB);
                        WindowInfo.lParam = IntPtr.Zero;
                        if ((Options & TSelectDirExtOpts.sdNewUI) != 0)
                        {
                            // The new dialog style needs an apartment-threaded COM thread. If the
                            // thread already uses another model, the flag is removed and the older
                            // dialog is shown instead.
                            CoInitResult = ActiveX.CoInitializeEx(IntPtr.Zero, COINIT_APARTMENTTHREADED);
                            if (CoInitResult == RPC_E_CHANGED_MODE)
                            {
                                WindowInfo.ulFlags &= ~BIF_NEWDIALOGSTYLE;
                            }
                        }
                        try
                        {
                            // Other task windows are disabled, and the error mode changed, only
                            // while the modal browse runs; the finally block restores both in
                            // reverse order.
                            WasDisabled = Forms.DisableTaskWindows(IntPtr.Zero);
                            SaveErrMode = Windows.SetErrorMode(1u);
                            try
                            {
                                Folder = ShlObj.SHBrowseForFolder(ref WindowInfo);
                            }
                            finally
                            {
                                Windows.SetErrorMode(SaveErrMode);
                                Forms.EnableTaskWindows(WasDisabled);
                            }
                        }
                        finally
                        {
                            // CoUninitialize pairs with the CoInitializeEx call above and is
                            // skipped unless the thread is a single-threaded apartment.
                            if ((Options & TSelectDirExtOpts.sdNewUI) != 0 && Thread.CurrentThread.ApartmentState == ApartmentState.STA)
                            {
                                ActiveX.CoUninitialize();
                            }
                        }
                    }
                    finally
                    {
                        Callbacks.Free();
                    }
                    // A zero item ID list means the user cancelled. Directory then keeps its
                    // value, or stays cleared if it did not exist.
                    result = Folder != IntPtr.Zero;
                    if (result)
                    {
                        // The path is copied into the 260-character DisplayName buffer, and then
                        // the returned item ID list is freed with the shell allocator.
                        ShlObj.SHGetPathFromIDList(Folder, DisplayName);
                        Alloc.Free(Folder);
                        Directory = Marshal.PtrToStringAuto(DisplayName);
                    }
                }
                finally
                {
                    Marshal.FreeHGlobal(DisplayName);
                }
            }
            return result;
        }

        /// <summary>
        /// Thin wrapper that returns the result of SysUtils.DirectoryExists.
        /// </summary>
        public static bool DirectoryExists([In] string Name)
        {
            bool result;
            result = SysUtils.DirectoryExists(Name);

            return result;
        }

        /// <summary>
        /// Thin wrapper that returns the result of SysUtils.ForceDirectories.
        /// </summary>
        public static bool ForceDirectories([In] string Dir)
        {
            bool result;
            result = SysUtils.ForceDirectories(Dir);

            return result;
        }

        /// <summary>
        /// Empty; the static constructor calls it once.
        /// </summary>
        public static void InitializeUnit()
        {
        }
    }
}

namespace Elrevia.Vcl
{
    /// <summary>
    /// Drive kinds stored in one byte, numbered 0 to 6.
    /// </summary>
    [TUnitName("Elrevia.Vcl.FileCtrl")]
    public enum TDriveType : byte
    {
        dtUnknown = 0,
        dtNoDrive = 1,
        dtFloppy = 2,
        dtFixed = 3,
        dtNetwork = 4,
        dtCDROM = 5,
        dtRAM = 6,
    }

    /// <summary>
    /// Attribute kinds as ordinals 0 to 6, not as bit values; the seven members match the seven
    /// entries of Attributes.
    /// </summary>
    [TUnitName("Elrevia.Vcl.FileCtrl")]
    public enum TFileAttr : byte
    {
        ftReadOnly = 0,
        ftHidden = 1,
        ftSystem = 2,
        ftVolumeID = 3,
        ftDirectory = 4,
        ftArchive = 5,
        ftNormal = 6,
    }
}
