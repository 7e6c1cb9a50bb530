/*
 * Shows the current directory as an owner-drawn list: the drive root first, then each ancestor
 * folder, then the current folder, then its subfolders in sorted order. Each row's bitmap object
 * (opened, current or closed folder) marks its role, and GetItemPath, DrawItem and DisplayCase
 * read that role back. Setting Directory or Drive changes the process working directory, then
 * rebuilds the list through BuildList. Change then pushes the new path to a linked file list box
 * and caption label and raises OnChange. FreeNotification and Notification clear those links when
 * a linked component is removed.
 */
namespace Elrevia.Vcl.FileCtrl
{
    using Elrevia.Delphi;
    using Elrevia.Vcl.Classes;
    using System;
    using System.ComponentModel;
    using System.Reflection;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Security.Permissions;
    using Elrevia.Vcl.Units;
    using Elrevia.Delphi.Units;
    using Elrevia.Vcl.Controls;
    using Elrevia.Vcl.Graphics;
    using Elrevia.Vcl.StdCtrls;
    using Elrevia.Vcl.Controls;
    using Elrevia.Vcl.Messages;
    using Elrevia.Vcl.Types;
    using Elrevia.Vcl.Menus;

    [Elrevia.Delphi.TUnitName("Elrevia.Vcl.FileCtrl"), SecurityPermission(SecurityAction.Demand, Unrestricted = true)]
    public partial class TDirectoryListBox : TCustomListBox
    {
        /// <summary>
        /// Full path of the shown directory as read back by GetDir; Drive reads its first
        /// character.
        /// </summary>
        protected internal string FDirectory;
        /// <summary>
        /// Both case flags are refreshed from the volume's flags on every BuildList; they drive
        /// DisplayCase and FileCompareText.
        /// </summary>
        internal bool FCaseSensitive;
        internal TDriveComboBox FDriveCombo;
        internal TFileListBox FFileList;
        internal TLabel FDirLabel;
        /// <summary>
        /// Set while SetDirectory switches drives so DriveChange skips its own rebuild and Change;
        /// SetDir then does a single rebuild.
        /// </summary>
        internal bool FInSetDir;
        internal bool FPreserveCase;
        protected internal TNotifyEvent FOnChange;
        /// <summary>
        /// The three bitmaps double as row tags stored in Items.Objects, so the rows are told apart
        /// by reference equality with these fields.
        /// </summary>
        protected internal TBitmap ClosedBMP;
        protected internal TBitmap OpenedBMP;
        protected internal TBitmap CurrentBMP;

        /// <summary>
        /// ReadBitmaps must run before ResetItemHeight, which reads OpenedBMP.Height. The list
        /// stays unsorted because BuildList's row order (root, ancestors, current, subfolders)
        /// carries meaning.
        /// </summary>
        public TDirectoryListBox(Component AOwner) : base(AOwner)
        {
            this.Width = 145;
            this.Style = TListBoxStyle.lbOwnerDrawFixed;
            this.Sorted = false;
            this.ReadBitmaps();
            // Starts from the working directory of the current drive.
            Elrevia.Delphi.Units.System.GetDir(0, ref this.FDirectory);
            this.ResetItemHeight();
        }

        /// <summary>
        /// Empty input or a path equal to the current one (by the volume's case rule) is ignored.
        /// When the drive letter differs, the drive is switched first, either through the linked
        /// drive combo or DriveChange, while FInSetDir suppresses their rebuild. SetDir then
        /// changes to the path and rebuilds once.
        /// </summary>
        internal virtual void SetDirectory([In] string NewDirectory)
        {
            string ADir = null, APath = null;
            char ADrive = '\0';
            if (!string.IsNullOrEmpty(NewDirectory) && this.FileCompareText(NewDirectory, this.Directory) != 0)
            {
                Unit.ProcessPath(NewDirectory, ref ADrive, ref APath, ref ADir);
                try
                {
                    if (this.Drive != ADrive)
                    {
                        this.FInSetDir = true;
                        if (this.FDriveCombo != null)
                            this.FDriveCombo.Drive = ADrive;
                        else
                            this.DriveChange(ADrive);
                    }
                }
                finally
                {
                    // Cleared in finally so an I/O error raised during the drive switch does not
                    // leave later drive changes silenced.
                    this.FInSetDir = false;
                }
                this.SetDir(APath);
            }
        }

        internal string GetDirectory()
        {
            return this.FDirectory;
        }

        /// <summary>
        /// Assumes FDirectory is non-empty and begins with the drive letter.
        /// </summary>
        internal char GetDrive()
        {
            return this.FDirectory[0];
        }

        /// <summary>
        /// Compared case-insensitively, so 'd' and 'D' count as the same drive. A new drive becomes
        /// a path such as "D:", and SetDirectory resolves it.
        /// </summary>
        internal void SetDrive(char Value)
        {
            if (Elrevia.Delphi.Units.System.UpCase(Value) != Elrevia.Delphi.Units.System.UpCase(this.Drive))
                this.SetDirectory(SysUtils.Format("%s:", new object[] { Value }));
        }

        /// <summary>
        /// Reached directly or through the drive combo. A nonzero letter makes that drive's current
        /// directory the working one, and GetDir reloads FDirectory from it. Outside SetDirectory
        /// the list is rebuilt and Change fires.
        /// </summary>
        internal void DriveChange(char NewDrive)
        {
            if (Elrevia.Delphi.Units.System.UpCase(NewDrive) != Elrevia.Delphi.Units.System.UpCase(this.Drive))
            {
                if (NewDrive != '\0')
                {
                    Elrevia.Delphi.Units.System.ChDir(Elrevia.Delphi.Units.System.__n52585a4b315c98648166f32b(NewDrive) + ":");
                    Elrevia.Delphi.Units.System.IOCheck();
                    Elrevia.Delphi.Units.System.GetDir(0, ref this.FDirectory);
                }
                if (!this.FInSetDir)
                {
                    this.BuildList();
                    this.Change();
                }
            }
        }

        /// <summary>
        /// Changing first to FDirectory (when it still exists) makes a relative NewDirectory
        /// resolve against the shown directory rather than whatever the process working directory
        /// is. Reading back with GetDir stores the resulting full path.
        /// </summary>
        internal void SetDir([In] string NewDirectory)
        {
            if (Unit.DirectoryExists(this.FDirectory))
            {
                Elrevia.Delphi.Units.System.ChDir(this.FDirectory);
                Elrevia.Delphi.Units.System.IOCheck();
            }
            Elrevia.Delphi.Units.System.ChDir(NewDirectory);
            Elrevia.Delphi.Units.System.IOCheck();
            Elrevia.Delphi.Units.System.GetDir(0, ref this.FDirectory);
            this.BuildList();
            this.Change();
        }

        /// <summary>
        /// Keeps a two-way link: the old file list loses its back-reference before the new one
        /// gains it. FreeNotification makes Notification clear the field if that list is removed.
        /// </summary>
        internal void SetFileListBox(TFileListBox Value)
        {
            if (this.FFileList != null)
                this.FFileList.FDirList = null;
            this.FFileList = Value;
            if (this.FFileList != null)
            {
                this.FFileList.FDirList = this;
                this.FFileList.FreeNotification(this);
            }
        }

        /// <summary>
        /// Unlike the file list, the label gets no back-reference; it is only written to by
        /// SetDirLabelCaption.
        /// </summary>
        internal void SetDirLabel(TLabel Value)
        {            
            this.FDirLabel = Value;
            if (Value != null)
                Value.FreeNotification(this);
            this.SetDirLabelCaption();
        }

        /// <summary>
        /// The path is shortened by MinimizeName to fit the label's own width, or this list box's
        /// width when the label auto-sizes.
        /// </summary>
        internal void SetDirLabelCaption()
        {
            if (this.FDirLabel != null)
            {
                int width = this.Width;
                if (!this.FDirLabel.AutoSize)
                    width = this.FDirLabel.Width;
                this.FDirLabel.Caption = Unit.MinimizeName(this.Directory, this.FDirLabel.Canvas, width);
            }
        }

        /// <summary>
        /// Rows are at least one pixel taller than the folder bitmap, even with a small font.
        /// </summary>
        internal void ResetItemHeight()
        {
            int itemHeight = Unit.GetItemHeight(this.Font);
            if (itemHeight < (this.OpenedBMP.Height + 1))
                itemHeight = this.OpenedBMP.Height + 1;
            this.ItemHeight = itemHeight;
        }

        /// <summary>
        /// Bound to its message by the MessageMethod attribute; after the base handling, row height
        /// is recomputed for the new font.
        /// </summary>
        [MessageMethod(0xb00e)]
        public virtual void CMFontChanged(ref TMessage Message)
        {
            base.CMFontChanged(ref Message);
            this.ResetItemHeight();
        }

        /// <summary>
        /// Order: the file list is pointed at the new directory first, then the label caption is
        /// refreshed, then the OnChange handler runs.
        /// </summary>
        protected internal virtual void Change()
        {
            if (this.FFileList != null)
                this.FFileList.SetDirectory(this.Directory);
            this.SetDirLabelCaption();
            if (this.FOnChange != null)
                this.FOnChange(this);
        }

        /// <summary>
        /// Double-clicking a row navigates to that row's path.
        /// </summary>
        protected override void DblClick()
        {
            base.DblClick();
            this.OpenCurrent();
        }

        /// <summary>
        /// Each bitmap is loaded by resource name from this assembly.
        /// </summary>
        protected internal virtual void ReadBitmaps()
        {
            this.OpenedBMP = new TBitmap();
            this.ClosedBMP = new TBitmap();
            this.CurrentBMP = new TBitmap();
            Assembly ASM = Assembly.GetExecutingAssembly();
            this.OpenedBMP.LoadFromResourceName("OPENFOLDER", "Elrevia.Vcl.FileCtrl", ASM, null);       
            this.ClosedBMP.LoadFromResourceName("CLOSEDFOLDER", "Elrevia.Vcl.FileCtrl", ASM, null);
            this.CurrentBMP.LoadFromResourceName("CURRENTFOLDER", "Elrevia.Vcl.FileCtrl", ASM, null);
        }

        /// <summary>
        /// The list is built once the window exists, and the selection is placed by the backslash
        /// count of Directory.
        /// </summary>
        protected override void CreateWnd()
        {
            base.CreateWnd();
            this.BuildList();
            this.ItemIndex = Unit.CountBackslashes(this.Directory);
        }

        /// <summary>
        /// Indent grows 4 pixels per row index (row 2 gets 2*4+2 = 10). Subfolder rows share one
        /// indent one level deeper than the current folder: with two backslashes in Directory that
        /// is (2+1)*4+2 = 14. Text starts 4 pixels past the bitmap, or 16 pixels in when a row has
        /// no bitmap.
        /// </summary>
        protected override void DrawItem(int Index, TRect Rect, Elrevia.Vcl.Windows.TOwnerDrawState State)
        {
            TBitmap item;
            TCanvas canvas = this.Canvas;
            canvas.FillRect(Rect);
            int x = 0x10;
            int indent = (Index << 2) + 2;
            item = this.Items.get_Objects(Index) as TBitmap;
            if (item != null)
            {
                if (object.Equals(item, this.ClosedBMP))
                    indent = (Unit.CountBackslashes(this.Directory) + 1 << 2) + 2;
                x = item.Width;
                // The bitmap is centered vertically in the row. Its bottom-left pixel colour is
                // passed to BrushCopy as the colour to treat as transparent.
                canvas.BrushCopy(Elrevia.Vcl.Types.Unit.Bounds(Rect.Left + indent, (Rect.Top + Rect.Bottom - item.Height) / 2, item.Width, item.Height),
                    item, Elrevia.Vcl.Types.Unit.Bounds(0, 0, item.Width, item.Height), item.Canvas[0, item.Height - 1]);
            }
            // Text goes through DisplayCase so volumes without case preservation show lower-case
            // names.
            canvas.TextOut(Rect.Left + x + indent + 4, Rect.Top, this.DisplayCase(this.Items.get_Strings(Index)));
        }

        /// <summary>
        /// Lower-cases only when the volume neither preserves nor distinguishes case.
        /// </summary>
        public string DisplayCase([In] string S)
        {
            if (this.FPreserveCase || this.FCaseSensitive)
                return S;
            return SysUtils.AnsiLowerCase(S);
        }

        /// <summary>
        /// Returns 0 for equal paths: an exact comparison on case-sensitive volumes, otherwise a
        /// file-name comparison that ignores case.
        /// </summary>
        public int FileCompareText([In] string A, [In] string B)
        {
            if (this.FCaseSensitive)
                return SysUtils.AnsiCompareStr(A, B);
            return SysUtils.AnsiCompareFileName(A, B);
        }

        /// <summary>
        /// Rebuilds a full path from a row, using its bitmap tag. Row 0 gives the drive root,
        /// closed rows join their name onto Directory, and the current row gives Directory itself.
        /// Any other row is an ancestor. An index at or beyond Count yields an empty string.
        /// </summary>
        public string GetItemPath(int Index)
        {
            string dir;
            TBitmap bitmap;
            string str = "";
            if (Index < this.Items.Count)
            {
                int num2, num3;
                dir = this.Directory;
                bitmap = this.Items.get_Objects(Index) as TBitmap;
                if (Index == 0)
                    str = SysUtils.ExtractFileDrive(dir) + @"\";
                else if (object.Equals(bitmap, this.ClosedBMP))
                    str = Unit.JoinPath(dir, this.Items.get_Strings(Index));
                else if (object.Equals(bitmap, this.CurrentBMP))
                    str = dir;
                else
                {
                    // Ancestor case: after stripping the drive, num2 walks to the (Index+1)th
                    // backslash. For "C:\Windows\System32" and Index 1, dir becomes
                    // "\Windows\System32" and the second backslash is at 9. Copy(dir,1,8) gives
                    // "\Windows", so the result is "C:\Windows".
                    num2 = 0;
                    num3 = 0;
                    Elrevia.Delphi.Units.System.Delete(ref dir, 1, SysUtils.ExtractFileDrive(dir)?.Length ?? 0);
                    while (num3 != (Index + 1))
                    {
                        num2++;
                        // Stops at the end of the string if fewer backslashes exist than
                        // requested.
                        if (num2 > (dir?.Length ?? 0))
                            break;
                        if (dir[num2 - 1] == '\\')
                            num3++;
                    }
                    str = SysUtils.ExtractFileDrive(this.Directory) + Elrevia.Delphi.Units.System.Copy(dir, 1, num2 - 1);
                }
            }
            return str;
        }

        /// <summary>
        /// Assigning Directory goes through SetDirectory, so choosing the current row is a no-op.
        /// </summary>
        public void OpenCurrent()
        {
            this.Directory = this.GetItemPath(this.ItemIndex);
        }

        /// <summary>
        /// Adds the bare names of all subdirectories of ParentDirectory to DirectoryList and
        /// returns how many were added. The "." and ".." entries and anything without the directory
        /// attribute (0x10) are skipped.
        /// </summary>
        protected internal int ReadDirectoryNames([In] string ParentDirectory, TStringList DirectoryList)
        {
            int num;
            int num2 = 0;
            Elrevia.Vcl.SysUtils.TSearchRec F = new Elrevia.Vcl.SysUtils.TSearchRec();
            num = SysUtils.FindFirst(Unit.JoinPath(ParentDirectory, "*.*"), 0x10, ref F);
            try
            {
                if (num == 0)
                {
                    do
                    {
                        if ((((F.Attr & 0x10) == 0x10) && (Elrevia.Delphi.Units.System.CompareStr(F.Name, ".") != 0)) && (Elrevia.Delphi.Units.System.CompareStr(F.Name, "..") != 0))
                        {
                            DirectoryList.Add(F.Name);
                            num2++;
                        }
                        num = SysUtils.FindNext(ref F);
                    }
                    while (num == 0);
                }
            }
            finally
            {
                // Runs even when FindFirst found nothing, releasing the search record in every
                // case.
                SysUtils.FindClose(ref F);
            }
            return num2;
        }

        /// <summary>
        /// Re-reads the directory contents and pushes the result to linked controls and OnChange.
        /// </summary>
        public void Update()
        {
            this.BuildList();
            this.Change();
        }

        /// <summary>
        /// Rebuilds every row between BeginUpdate and EndUpdate and records the current folder's
        /// row as index, then selects it. The volume flags from GetVolumeInformation set the case
        /// rules first: bit 1 means case-sensitive search, bit 2 preserved names. The case rules
        /// must be set before any row is drawn or compared.
        /// </summary>
        protected internal virtual void BuildList()
        {
            int num;
            TStringList list;
            int num3;
            string org, src;
            int num7, num5;
            uint flags, maxNameLength;
            int index, i;
            try
            {
                base.Items.BeginUpdate();
                base.Items.Clear();
                num5 = 0;
                string rootPathName = SysUtils.ExtractFileDrive(this.Directory) + @"\";
                Windows.GetVolumeInformation(rootPathName, null, 0, IntPtr.Zero, out maxNameLength, out flags, null, 0);
                this.FPreserveCase = (flags & 3) != 0;
                this.FCaseSensitive = (flags & 1) != 0;
                // A drive part starting with two backslashes is a network share. Its root goes in
                // as one opened row, and only the remainder of Directory is split below.
                if ((rootPathName.Length >= 2) && (rootPathName[1] == '\\'))
                {
                    this.Items.AddObject(rootPathName, this.OpenedBMP);
                    num5++;
                    org = this.Directory;
                    num7 = rootPathName.Length + 1;
                    src = this.Directory;
                    org = Elrevia.Delphi.Units.System.Copy(org, num7, src?.Length ?? 0);
                }
                else
                    org = this.Directory;
                if ((org?.Length ?? 0) > 0)
                {
                    // A path ending in a backslash is a bare root; it becomes a single current row
                    // with no ancestors.
                    if (org[org.Length - 1] != '\\')
                    {
                        num3 = SysUtils.AnsiPos(@"\", org);
                        if (num3 != 0)
                        {
                            // Splits off one segment per backslash. For "C:\Windows\System32" this
                            // adds "C:\" (the first segment gets its backslash back while num5 is
                            // 0), then "Windows", leaving "System32" for the current row at index
                            // 2.
                            do
                            {
                                src = Elrevia.Delphi.Units.System.Copy(org, 1, num3 - 1);
                                if (num5 == 0)
                                    src = src + @"\";
                                Elrevia.Delphi.Units.System.Delete(ref org, 1, num3);
                                this.Items.AddObject(src, this.OpenedBMP);
                                num5++;
                                num3 = SysUtils.AnsiPos(@"\", org);
                            }
                            while (num3 != 0);
                        }
                    }
                    this.Items.AddObject(org, this.CurrentBMP);
                }
                // The last row added so far is the current folder; subfolders follow it.
                index = this.Items.Count - 1;
                list = new TStringList();
                try
                {
                    // A sorted string list puts subfolders in alphabetical order before they are
                    // copied in.
                    list.Sorted = true;
                    this.ReadDirectoryNames(this.Directory, list);
                    i = 0;
                    num = list.Count - 1;
                    if (num >= 0)
                    {
                        num++;
                        do
                        {
                            this.Items.AddObject(list.get_Strings(i), this.ClosedBMP);
                            i++;
                        }
                        while (i != num);
                    }
                }
                finally
                {
                    list.Free();
                }
            }
            finally
            {
                base.Items.EndUpdate();
            }
            // Without a window handle the selection is left to CreateWnd.
            if (this.HandleAllocated())
                this.ItemIndex = index;
        }

        /// <summary>
        /// Pressing Enter opens the selected row, like a double-click.
        /// </summary>
        protected override void KeyPress(ref char Key)
        {
            base.KeyPress(ref Key);
            if (Key == '\r')
                this.OpenCurrent();
        }

        /// <summary>
        /// Drops the reference to any linked file list, drive combo or label that is being removed
        /// so none is used after it is freed.
        /// </summary>
        protected override void Notification(Component AComponent, TOperation Operation)
        {
            base.Notification(AComponent, Operation);
            if (Operation == TOperation.opRemove)
            {
                if (object.Equals(AComponent, this.FFileList))
                    this.FFileList = null;
                else if (object.Equals(AComponent, this.FDriveCombo))
                    this.FDriveCombo = null;
                else if (object.Equals(AComponent, this.FDirLabel))
                    this.FDirLabel = null;
            }
        }

        /// <summary>
        /// Frees the three bitmaps before the base disposal. Disposed_ makes a repeated call do
        /// nothing.
        /// </summary>
        public override void Dispose()
        {
            if (!this.Disposed_)
            {
                object o = this.ClosedBMP;
                SysUtils.FreeAndNil(ref o);
                this.ClosedBMP = o as TBitmap;
                object obj3 = this.OpenedBMP;
                SysUtils.FreeAndNil(ref obj3);
                this.OpenedBMP = obj3 as TBitmap;
                object obj4 = this.CurrentBMP;
                SysUtils.FreeAndNil(ref obj4);
                this.CurrentBMP = obj4 as TBitmap;
                base.Dispose();
                this.Disposed_ = true;
            }
        }

        /// <summary>
        /// Reading uses the first character of Directory; writing goes through SetDrive and so
        /// changes the working directory.
        /// </summary>
        [Browsable(false)]
        public char Drive
        {
            get
            {
                return this.GetDrive();
            }
            set
            {
                this.SetDrive(value);
            }
        }

        /// <summary>
        /// Setting changes the process working directory, rebuilds the list and fires Change.
        /// </summary>
        [Browsable(false)]
        public string Directory
        {
            get
            {
                return this.GetDirectory();
            }
            [param: In]
            set
            {
                this.SetDirectory(value);
            }
        }

        /// <summary>
        /// Read-only; valid after BuildList has queried the volume.
        /// </summary>
        [Browsable(false)]
        public bool PreserveCase
        {
            get
            {
                return this.FPreserveCase;
            }
        }

        [Browsable(false)]
        public bool CaseSensitive
        {
            get
            {
                return this.FCaseSensitive;
            }
        }

        /// <summary>
        /// The properties and accessor pairs from here down republish inherited members unchanged,
        /// adding only designer attributes.
        /// </summary>
        [DefaultValue((short) 0), Browsable(true)]
        public TAlign Align
        {
            get
            {
                return base.Align;
            }
            set
            {
                base.Align = value;
            }
        }

        public TAnchors get_Anchors()
        {
            return base.Anchors;
        }

        public void set_Anchors(TAnchors Value)
        {
            base.Anchors = Value;
        }

        public bool stored_Anchors()
        {
            return base.stored_Anchors();
        }

        [Browsable(true), DefaultValue((short) -1)]
        public bool AutoComplete
        {
            get
            {
                return base.AutoComplete;
            }
            set
            {
                base.AutoComplete = value;
            }
        }

        [DefaultValue((short) 15), Browsable(true)]
        public TBevelEdges BevelEdges
        {
            get
            {
                return base.BevelEdges;
            }
            [param: In]
            set
            {
                base.BevelEdges = value;
            }
        }

        [DefaultValue((short) 2), Browsable(true)]
        public TBevelCut BevelInner
        {
            get
            {
                return base.BevelInner;
            }
            [param: In]
            set
            {
                base.BevelInner = value;
            }
        }

        [DefaultValue((short) 0), Browsable(true)]
        public TBevelKind BevelKind
        {
            get
            {
                return base.BevelKind;
            }
            [param: In]
            set
            {
                base.BevelKind = value;
            }
        }

        [Browsable(true), DefaultValue((short) 1)]
        public TBevelCut BevelOuter
        {
            get
            {
                return base.BevelOuter;
            }
            [param: In]
            set
            {
                base.BevelOuter = value;
            }
        }

        public TColor get_Color()
        {
            return base.Color;
        }

        public void set_Color(TColor Value)
        {
            base.Color = Value;
        }

        public bool stored_Color()
        {
            return base.stored_Color();
        }

        [Browsable(true), DefaultValue(0)]
        public int Columns
        {
            get
            {
                return base.Columns;
            }
            set
            {
                base.Columns = value;
            }
        }

        [Browsable(true)]
        public TSizeConstraints Constraints
        {
            get
            {
                return base.Constraints;
            }
            [param: In]
            set
            {
                base.Constraints = value;
            }
        }

        public bool get_Ctl3D()
        {
            return base.Ctl3D;
        }

        public void set_Ctl3D(bool Value)
        {
            base.Ctl3D = Value;
        }

        public bool stored_Ctl3D()
        {
            return base.stored_Ctl3D();
        }

        /// <summary>
        /// Linked label whose caption tracks Directory.
        /// </summary>
        [Browsable(true)]
        public TLabel DirLabel
        {
            get
            {
                return this.FDirLabel;
            }
            set
            {
                this.SetDirLabel(value);
            }
        }

        [DefaultValue((short) -12), Browsable(true)]
        public TCursor DragCursor
        {
            get
            {
                return base.DragCursor;
            }
            set
            {
                base.DragCursor = value;
            }
        }

        [DefaultValue((short) 0), Browsable(true)]
        public TDragMode DragMode
        {
            get
            {
                return base.DragMode;
            }
            set
            {
                base.DragMode = value;
            }
        }

        public bool get_Enabled()
        {
            return base.Enabled;
        }

        public void set_Enabled(bool Value)
        {
            base.Enabled = Value;
        }

        public bool stored_Enabled()
        {
            return base.stored_Enabled();
        }

        /// <summary>
        /// Linked file list whose directory follows this control through Change.
        /// </summary>
        [Browsable(true)]
        public TFileListBox FileList
        {
            get
            {
                return this.FFileList;
            }
            set
            {
                this.SetFileListBox(value);
            }
        }

        public TFont get_Font()
        {
            return base.Font;
        }

        public void set_Font(TFont Value)
        {
            base.Font = Value;
        }

        public bool stored_Font()
        {
            return base.stored_Font();
        }

        [DefaultValue((short) 3), Browsable(true)]
        public TImeMode ImeMode
        {
            get
            {
                return base.ImeMode;
            }
            set
            {
                base.ImeMode = value;
            }
        }

        [Browsable(true), TImeName]
        public string ImeName
        {
            [return: TImeName]
            get
            {
                return base.ImeName;
            }
            [param: TImeName]
            set
            {
                base.ImeName = value;
            }
        }

        [Browsable(true), DefaultValue((short) 0)]
        public bool IntegralHeight
        {
            get
            {
                return base.IntegralHeight;
            }
            set
            {
                base.IntegralHeight = value;
            }
        }

        [Browsable(true)]
        public int ItemHeight
        {
            get
            {
                return base.ItemHeight;
            }
            set
            {
                base.ItemHeight = value;
            }
        }

        [Browsable(true), DefaultValue((short) 0)]
        public bool ParentColor
        {
            get
            {
                return base.ParentColor;
            }
            set
            {
                base.ParentColor = value;
            }
        }

        [DefaultValue((short) -1), Browsable(true)]
        public bool ParentCtl3D
        {
            get
            {
                return base.ParentCtl3D;
            }
            set
            {
                base.ParentCtl3D = value;
            }
        }

        [Browsable(true), DefaultValue((short) -1)]
        public bool ParentFont
        {
            get
            {
                return base.ParentFont;
            }
            set
            {
                base.ParentFont = value;
            }
        }

        [Browsable(true), DefaultValue((short) -1)]
        public bool ParentShowHint
        {
            get
            {
                return base.ParentShowHint;
            }
            set
            {
                base.ParentShowHint = value;
            }
        }

        [Browsable(true)]
        public TPopupMenu PopupMenu
        {
            get
            {
                return base.PopupMenu;
            }
            set
            {
                base.PopupMenu = value;
            }
        }

        public bool get_ShowHint()
        {
            return base.ShowHint;
        }

        public void set_ShowHint(bool Value)
        {
            base.ShowHint = Value;
        }

        public bool stored_ShowHint()
        {
            return base.stored_ShowHint();
        }

        [Browsable(true), DefaultValue((short) -1)]
        public TTabOrder TabOrder
        {
            get
            {
                return base.TabOrder;
            }
            set
            {
                base.TabOrder = value;
            }
        }

        [DefaultValue((short) -1), Browsable(true)]
        public bool TabStop
        {
            get
            {
                return base.TabStop;
            }
            set
            {
                base.TabStop = value;
            }
        }

        public bool get_Visible()
        {
            return base.Visible;
        }

        public void set_Visible(bool Value)
        {
            base.Visible = Value;
        }

        public bool stored_Visible()
        {
            return base.stored_Visible();
        }

        /// <summary>
        /// Synchronized accessors lock on the instance while reading or writing the handler field.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public TNotifyEvent get_OnChange()
        {
            return this.FOnChange;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnChange(TNotifyEvent Value)
        {
            this.FOnChange = Value;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public TNotifyEvent get_OnClick()
        {
            return base.get_OnClick();
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnClick(TNotifyEvent Value)
        {
            base.set_OnClick(Value);
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public bool stored_OnClick()
        {
            return base.stored_OnClick();
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public TContextPopupEvent get_OnContextPopup()
        {
            return base.get_OnContextPopup();
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnContextPopup(TContextPopupEvent Value)
        {
            base.set_OnContextPopup(Value);
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public TNotifyEvent get_OnDblClick()
        {
            return base.get_OnDblClick();
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnDblClick(TNotifyEvent Value)
        {
            base.set_OnDblClick(Value);
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public TDragDropEvent get_OnDragDrop()
        {
            return base.get_OnDragDrop();
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnDragDrop(TDragDropEvent Value)
        {
            base.set_OnDragDrop(Value);
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public TDragOverEvent get_OnDragOver()
        {
            return base.get_OnDragOver();
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnDragOver(TDragOverEvent Value)
        {
            base.set_OnDragOver(Value);
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public TEndDragEvent get_OnEndDrag()
        {
            return base.get_OnEndDrag();
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnEndDrag(TEndDragEvent Value)
        {
            base.set_OnEndDrag(Value);
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public TNotifyEvent get_OnEnter()
        {
            return base.get_OnEnter();
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnEnter(TNotifyEvent Value)
        {
            base.set_OnEnter(Value);
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public TNotifyEvent get_OnExit()
        {
            return base.get_OnExit();
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnExit(TNotifyEvent Value)
        {
            base.set_OnExit(Value);
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public TKeyEvent get_OnKeyDown()
        {
            return base.get_OnKeyDown();
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnKeyDown(TKeyEvent Value)
        {
            base.set_OnKeyDown(Value);
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public TKeyPressEvent get_OnKeyPress()
        {
            return base.get_OnKeyPress();
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnKeyPress(TKeyPressEvent Value)
        {
            base.set_OnKeyPress(Value);
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public TKeyEvent get_OnKeyUp()
        {
            return base.get_OnKeyUp();
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnKeyUp(TKeyEvent Value)
        {
            base.set_OnKeyUp(Value);
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public TMouseActivateEvent get_OnMouseActivate()
        {
            return base.get_OnMouseActivate();
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnMouseActivate(TMouseActivateEvent Value)
        {
            base.set_OnMouseActivate(Value);
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public TMouseEvent get_OnMouseDown()
        {
            return base.get_OnMouseDown();
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnMouseDown(TMouseEvent Value)
        {
            base.set_OnMouseDown(Value);
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public TNotifyEvent get_OnMouseEnter()
        {
            return base.get_OnMouseEnter();
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnMouseEnter(TNotifyEvent Value)
        {
            base.set_OnMouseEnter(Value);
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public TNotifyEvent get_OnMouseLeave()
        {
            return base.get_OnMouseLeave();
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnMouseLeave(TNotifyEvent Value)
        {
            base.set_OnMouseLeave(Value);
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public TMouseMoveEvent get_OnMouseMove()
        {
            return base.get_OnMouseMove();
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnMouseMove(TMouseMoveEvent Value)
        {
            base.set_OnMouseMove(Value);
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public TMouseEvent get_OnMouseUp()
        {
            return base.get_OnMouseUp();
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnMouseUp(TMouseEvent Value)
        {
            base.set_OnMouseUp(Value);
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public TStartDragEvent get_OnStartDrag()
        {
            return base.get_OnStartDrag();
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnStartDrag(TStartDragEvent Value)
        {
            base.set_OnStartDrag(Value);
        }

        /// <summary>
        /// Adding a handler replaces the single stored OnChange handler rather than combining it
        /// with an earlier one.
        /// </summary>
        public event TNotifyEvent OnChange
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this.set_OnChange(value);
            }
            remove
            {
            }
        }
    }
}
