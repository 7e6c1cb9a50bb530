/*
 * Implements a drive-picker combo box that lists the machine's logical drives, each with a type
 * icon and, for most types, a volume name, and tracks the chosen drive letter. The constructor
 * loads the five icon bitmaps, takes the starting drive from the current directory and sizes the
 * rows. CreateWnd fills the list through BuildList and reselects that drive, and DrawItem paints
 * each row from the bitmap stored as the item's object. A click or a Drive assignment goes through
 * SetDrive, which selects the matching row, passes the letter to any linked TDirectoryListBox and
 * fires Change. TextCase rebuilds the list so every letter follows the new case.
 */
using System;
using System.Runtime;
using System.Runtime.InteropServices;
using System.Runtime.Versioning;
using Elrevia.Delphi;
using Elrevia.Delphi.Units;
using Elrevia.Vcl;

namespace Elrevia.Vcl
{
    [Elrevia.Delphi.TUnitName("Elrevia.Vcl.FileCtrl")]
    [System.Security.Permissions.SecurityPermissionAttribute(System.Security.Permissions.SecurityAction.Demand, Unrestricted = true)]
    public partial class TDriveComboBox : TCustomComboBox
    {
        /// <summary>
        /// Linked directory list, or null; SetDirListBox keeps it two-way by also setting the
        /// list's FDriveCombo back-pointer, and Notification clears it when that list is removed.
        /// </summary>
        internal TDirectoryListBox FDirList;
        /// <summary>
        /// Current drive letter, cased to follow TextCase by SetDrive, or '\0' when there is no
        /// drive letter (for example, when the current directory started with a backslash at
        /// construction).
        /// </summary>
        internal System.Char FDrive;
        /// <summary>
        /// Backing field for TextCase; BuildList and SetDrive read it through the property to
        /// decide the case of every letter they produce.
        /// </summary>
        internal Elrevia.Vcl.TTextCase FTextCase;
        /// <summary>
        /// Order matters here: the bitmaps must exist before ResetItemHeight reads
        /// FloppyBMP.Height, and FDrive is only stored, because the list is not filled and nothing
        /// is selected until CreateWnd runs.
        /// </summary>
        public TDriveComboBox(System.ComponentModel.Component AOwner) : base(AOwner)
        {
            // Owner-draw fixed style is what routes row painting to the DrawItem override, with
            // every row using the single height set by ResetItemHeight.
            this.Style = Elrevia.Vcl.TComboBoxStyle.csOwnerDrawFixed;
            this.ReadBitmaps();
            System.String drivePath = default(System.String);
            // Drive 0 asks for the current directory of the current drive; only its first
            // character is kept, so "C:\Work" gives 'C'.
            Elrevia.Delphi.Units.System.GetDir(0, ref drivePath);
            this.FDrive = drivePath[0];
            // A path starting with a backslash has no drive letter in front, so FDrive becomes
            // '\0' instead of holding the backslash.
            if (this.FDrive == '\\')
            {
                this.FDrive = '\0';
            }

            // Must come after ReadBitmaps; ResetItemHeight raises the row height to the floppy
            // icon's height, which needs the loaded bitmap.
            this.ResetItemHeight();
        }

        /// <summary>
        /// Icons shared by every item of a given drive type; BuildList stores these same instances
        /// as item objects, so they belong to the control and are freed only in Destroy.
        /// </summary>
        protected internal Elrevia.Vcl.TBitmap FloppyBMP;
        protected internal Elrevia.Vcl.TBitmap FixedBMP;
        protected internal Elrevia.Vcl.TBitmap NetworkBMP;
        protected internal Elrevia.Vcl.TBitmap CDROMBMP;
        protected internal Elrevia.Vcl.TBitmap RAMBMP;
        /// <summary>
        /// Returns the stored letter unchanged; it may be '\0' and its case follows TextCase at the
        /// time it was last set.
        /// </summary>
        internal System.Char GetDrive()
        {
            System.Char _result = default(System.Char);
            _result = this.FDrive;
            return _result;
        }

        /// <summary>
        /// Before relinking, the old list's back-pointer is cleared so it no longer refers to this
        /// combo. FreeNotification on the new list makes Notification run here when that list is
        /// removed, which nulls FDirList. Passing null just unlinks; passing the list already
        /// linked unlinks and relinks it with no other effect.
        /// </summary>
        internal void SetDirListBox(Elrevia.Vcl.TDirectoryListBox Value)
        {
            if (this.FDirList != null)
            {
                this.FDirList.FDriveCombo = null;
            }

            this.FDirList = Value;
            if (this.FDirList != null)
            {
                this.FDirList.FDriveCombo = this;
                // Without this registration, a destroyed directory list would stay in FDirList and
                // the next SetDrive would call DriveChange on it.
                this.FDirList.FreeNotification(this);
            }
        }

        /// <summary>
        /// Runs on the font-changed message: the base handler applies the font first, so
        /// ResetItemHeight measures the new one.
        /// </summary>
        [Elrevia.Delphi.MessageMethodAttribute(45070)]
        public virtual void CMFontChanged(ref Elrevia.Vcl.TMessage Message)
        {
            base.CMFontChanged(ref Message);
            this.ResetItemHeight();
            // Recreating the window routes back through CreateWnd, which rebuilds the list and
            // reselects FDrive under the new item height.
            this.RecreateWnd();
        }

        /// <summary>
        /// Changes the current drive, selects its row, tells the linked directory list and fires
        /// Change. Work is skipped only when a row is already selected and the new letter equals
        /// FDrive ignoring case, so assigning 'C' while 'c' is selected does nothing, not even a
        /// recase.
        /// </summary>
        internal void SetDrive(System.Char NewDrive)
        {
            System.Int32 I = default(System.Int32);
            // The ItemIndex < 0 test lets a call with the same letter still run when no row is
            // selected, which is how CreateWnd and SetTextCase restore the selection after
            // BuildList.
            if (this.ItemIndex < 0 || Elrevia.Delphi.Units.System.UpCase(NewDrive) != Elrevia.Delphi.Units.System.UpCase(this.FDrive))
            {
                // '\0' means "no drive": the selection is cleared, but the directory list and
                // Change below are still notified.
                if (NewDrive == '\0')
                {
                    this.FDrive = NewDrive;
                    this.ItemIndex = -1;
                }
                else
                {
                    // The letter is stored in the same case BuildList gave the items, so Drive and
                    // the item texts agree.
                    if (this.TextCase == Elrevia.Vcl.TTextCase.tcUpperCase)
                    {
                        this.FDrive = Elrevia.Delphi.Units.System.UpCase(NewDrive);
                    }
                    else
                    {
                        // Lowercase comes from upcasing and adding 32: 'C' is 67, plus 32 gives
                        // 99, which is 'c'.
                        this.FDrive = (System.Char)(Elrevia.Delphi.Units.System.UpCase(NewDrive) + 32);
                    }

                    // Finds the first row whose text starts with the letter, compared ignoring
                    // case, followed by ':'. Item texts are "c:" or "c: Name", so index 1 always
                    // exists. If no row matches, ItemIndex is left as it was.
                    for (I = 0; I <= (this.Items.Count - 1); ++I)
                    {
                        if (Elrevia.Delphi.Units.System.UpCase(this.Items.get_Strings(I)[0]) == Elrevia.Delphi.Units.System.UpCase(this.FDrive) && this.Items.get_Strings(I)[1] == ':')
                        {
                            this.ItemIndex = I;
                            break;
                        }
                    }
                }

                // Passes the new letter through the Drive property, so the directory list receives
                // the same cased value that was just stored.
                if (this.FDirList != null)
                {
                    this.FDirList.DriveChange(this.Drive);
                }

                // Fires after the selection and the directory list are both updated, so OnChange
                // handlers see a consistent state.
                this.Change();
            }
        }

        /// <summary>
        /// Rebuilds every item in the new case and restores the previous drive. FDrive is saved
        /// first because BuildList only rebuilds the items; SetDrive then recases the saved letter
        /// and searches the new list for its row.
        /// </summary>
        internal void SetTextCase(Elrevia.Vcl.TTextCase NewTextCase)
        {
            System.Char Save = default(System.Char);
            this.FTextCase = NewTextCase;
            Save = this.FDrive;
            this.BuildList();
            this.SetDrive(Save);
        }

        /// <summary>
        /// Loads the five drive-type icons from named resources of the executing assembly. A fresh
        /// TBitmap is created for each field, so calling this again replaces the fields without
        /// freeing the earlier bitmaps.
        /// </summary>
        internal void ReadBitmaps()
        {
            this.FloppyBMP = new Elrevia.Vcl.TBitmap();
            this.FixedBMP = new Elrevia.Vcl.TBitmap();
            this.NetworkBMP = new Elrevia.Vcl.TBitmap();
            this.CDROMBMP = new Elrevia.Vcl.TBitmap();
            this.RAMBMP = new Elrevia.Vcl.TBitmap();
            System.Reflection.Assembly asm = System.Reflection.Assembly.GetExecutingAssembly();
            this.FloppyBMP.LoadFromResourceName("FLOPPY", "Elrevia.Vcl.FileCtrl", asm, null);
            this.FixedBMP.LoadFromResourceName("HARD", "Elrevia.Vcl.FileCtrl", asm, null);
            this.NetworkBMP.LoadFromResourceName("NETWORK", "Elrevia.Vcl.FileCtrl", asm, null);
            this.CDROMBMP.LoadFromResourceName("CDROM", "Elrevia.Vcl.FileCtrl", asm, null);
            this.RAMBMP.LoadFromResourceName("RAM", "Elrevia.Vcl.FileCtrl", asm, null);
        }

        /// <summary>
        /// Sets the fixed row height to the larger of the font-derived height and the floppy icon
        /// height, e.g. a font giving 13 with a 16-pixel icon yields 16. Only the floppy bitmap is
        /// measured, so the other icons are assumed to fit within that height.
        /// </summary>
        internal void ResetItemHeight()
        {
            System.Int32 I = default(System.Int32);
            I = Elrevia.Vcl.Units.FileCtrl.GetItemHeight(this.Font);
            if (I < this.FloppyBMP.Height)
            {
                I = this.FloppyBMP.Height;
            }

            this.ItemHeight = I;
        }

        /// <summary>
        /// Each new window gets a freshly built list; SetDrive(FDrive) then selects the stored
        /// drive, because a call that finds nothing selected goes past its guard even when the
        /// letter is unchanged.
        /// </summary>
        protected internal override void CreateWnd()
        {
            base.CreateWnd();
            this.BuildList();
            this.SetDrive(this.FDrive);
        }

        /// <summary>
        /// Paints one row: clears the background, draws the item's bitmap 2 pixels from the left,
        /// centred vertically, then the item text to its right. Items without a TBitmap object get
        /// no icon but keep a 16-pixel gap, so their text lines up with the rows that have one.
        /// </summary>
        protected internal override void DrawItem(System.Int32 Index, Elrevia.Vcl.TRect Rect, Elrevia.Vcl.TOwnerDrawState State)
        {
            Elrevia.Vcl.TBitmap Bitmap = default(Elrevia.Vcl.TBitmap);
            System.Int32 IconWidth = default(System.Int32);
            Elrevia.Vcl.TCanvas TargetCanvas = default(Elrevia.Vcl.TCanvas);
            TargetCanvas = this.Canvas;
            TargetCanvas.FillRect(Rect);
            IconWidth = 16;
            // The object was attached by BuildList through AddObject; the "as" cast yields null
            // for anything that is not a TBitmap.
            Bitmap = (this.Items.get_Objects(Index) as Elrevia.Vcl.TBitmap);
            if (Bitmap != null)
            {
                IconWidth = Bitmap.Width;
                // Vertical centring: with Top 0, Bottom 20 and a 16-pixel-high icon, y is (0 + 20
                // - 16) / 2 = 2. The bitmap's bottom-left pixel is passed as the colour BrushCopy
                // treats as transparent, so the icon's background takes on the row's fill.
                TargetCanvas.BrushCopy(Elrevia.Vcl.Units.Types.Bounds(Rect.Left + 2, (Rect.Top + Rect.Bottom - Bitmap.Height) / 2, Bitmap.Width, Bitmap.Height), Bitmap, Elrevia.Vcl.Units.Types.Bounds(0, 0, Bitmap.Width, Bitmap.Height), Bitmap.Canvas.get_Pixels(0, Bitmap.Height - 1));
            }

            // Text starts IconWidth + 6 to the right: 2 pixels of margin before the icon plus 4
            // after it, so a 16-pixel icon puts the text 22 pixels in.
            Rect.Left = Rect.Left + IconWidth + 6;
            Elrevia.Vcl.Units.Windows.DrawText(this.Canvas.Handle, this.Items.get_Strings(Index), -1, ref Rect, 2084u);
        }

        /// <summary>
        /// After the base click handling, a selected row's first character goes through the Drive
        /// setter, so a user pick updates FDrive, the directory list and Change exactly as a code
        /// assignment would.
        /// </summary>
        protected internal override void Click()
        {
            base.Click();
            if (this.ItemIndex >= 0)
            {
                this.Drive = this.Items.get_Strings(this.ItemIndex)[0];
            }
        }

        /// <summary>
        /// Clears the items and adds one row per present drive of a known type, in drive-letter
        /// order, each carrying its type's bitmap as the item object. Drive types outside the five
        /// handled cases add no row. Floppy rows show only the letter and colon; every other
        /// handled type adds its volume or network name after it.
        /// </summary>
        protected internal virtual void BuildList()
        {
            System.UInt32 Drives = default(System.UInt32);
            System.UInt32 DriveBits = default(System.UInt32);
            System.Int32 I = default(System.Int32);
            Elrevia.Vcl.TDriveType DriveType = default(Elrevia.Vcl.TDriveType);
            Elrevia.Vcl.DriveLetterRecord D = default(Elrevia.Vcl.DriveLetterRecord);
            this.Clear();
            // The returned mask has one bit per drive letter, bit 0 for A; a mask of 12 (binary
            // 1100) means only C and D exist.
            Drives = Elrevia.Vcl.Units.Windows.GetLogicalDrives();
            DriveBits = 1;
            for (I = 0; I <= 25; ++I)
            {
                if ((DriveBits & Drives) == 0)
                {
                    DriveBits <<= 1;
                    continue;
                }

                DriveBits <<= 1;
                // I + 97 gives lowercase letters: 0 is 'a', 2 is 'c'. The drive type is queried
                // with this lowercase letter before any recasing.
                D.DriveChar = (System.Char)(I + 97);
                // The type is read from the drive root, the letter followed by ":\".
                DriveType = (Elrevia.Vcl.TDriveType)Elrevia.Vcl.Units.Windows.GetDriveType(Elrevia.Delphi.Units.System.__n52585a4b315c98648166f32b(D.DriveChar) + ":\\");
                // Recasing happens before the switch, so the item text and the letter given to
                // VolumeID and NetworkVolume both use the TextCase setting.
                if (this.TextCase == Elrevia.Vcl.TTextCase.tcUpperCase)
                {
                    D.DriveChar = Elrevia.Delphi.Units.System.UpCase(D.DriveChar);
                }

                switch (DriveType)
                {
                    case Elrevia.Vcl.TDriveType.dtFloppy:
                        this.Items.AddObject(Elrevia.Delphi.Units.System.__n52585a4b315c98648166f32b(D.DriveChar) + ":", this.FloppyBMP);
                        break;
                    case Elrevia.Vcl.TDriveType.dtFixed:
                        AddVolumeItem(ref D, this, Elrevia.Vcl.Units.FileCtrl.VolumeID(D.DriveChar), this.FixedBMP);
                        break;
                    case Elrevia.Vcl.TDriveType.dtNetwork:
                        AddVolumeItem(ref D, this, Elrevia.Vcl.Units.FileCtrl.NetworkVolume(D.DriveChar), this.NetworkBMP);
                        break;
                    case Elrevia.Vcl.TDriveType.dtCDROM:
                        AddVolumeItem(ref D, this, Elrevia.Vcl.Units.FileCtrl.VolumeID(D.DriveChar), this.CDROMBMP);
                        break;
                    case Elrevia.Vcl.TDriveType.dtRAM:
                        AddVolumeItem(ref D, this, Elrevia.Vcl.Units.FileCtrl.VolumeID(D.DriveChar), this.RAMBMP);
                        break;
                }
            }
        }

        /// <summary>
        /// Pairs with the FreeNotification call in SetDirListBox: once the linked directory list is
        /// removed, the reference is dropped so SetDrive stops calling into it.
        /// </summary>
        protected internal override void Notification(System.ComponentModel.Component AComponent, Elrevia.Vcl.TOperation Operation)
        {
            base.Notification(AComponent, Operation);
            if (Operation == Elrevia.Vcl.TOperation.opRemove && System.Object.Equals(AComponent, this.FDirList))
            {
                this.FDirList = null;
            }
        }

        /// <summary>
        /// Frees the five shared icons before the base teardown. The Disposed_ flag makes repeated
        /// calls do nothing, so the bitmaps are never freed twice.
        /// </summary>
        public override void Destroy()
        {
            if (!this.Disposed_)
            {
                this.FloppyBMP.Free();
                this.FixedBMP.Free();
                this.NetworkBMP.Free();
                this.CDROMBMP.Free();
                this.RAMBMP.Free();
                base.Destroy();
                this.Disposed_ = true;
            }
        }

        /// <summary>
        /// Re-exposes the base Text unchanged but hides it from the designer with Browsable(false).
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        [Elrevia.Vcl.TCaption]
        public System.String Text
        {
            [return: Elrevia.Vcl.TCaption]
            get
            {
                System.String _result = default(System.String);
                _result = base.Text;
                return _result;
            }

            [param: System.Runtime.InteropServices.In]
            [param: Elrevia.Vcl.TCaption]
            set
            {
                base.Text = value;
            }

        }

        /// <summary>
        /// Current drive letter, hidden from the designer. Reading returns FDrive as stored;
        /// writing goes through SetDrive, so assigning a letter equal to the current one (ignoring
        /// case) while a row is selected changes nothing and fires no Change.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public System.Char Drive
        {
            get
            {
                System.Char _result = default(System.Char);
                _result = this.GetDrive();
                return _result;
            }

            set
            {
                this.SetDrive(value);
            }

        }

        /// <summary>
        /// This and the following redeclared properties only forward to the inherited member; the
        /// "new" declarations let the attributes on them mark each as browsable and give the
        /// designer its default value.
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.DefaultValue(((System.Int16)(0)))]
        public new Elrevia.Vcl.TAlign Align
        {
            get
            {
                Elrevia.Vcl.TAlign _result = default(Elrevia.Vcl.TAlign);
                _result = base.Align;
                return _result;
            }

            set
            {
                base.Align = value;
            }

        }

        /// <summary>
        /// Plain forwarding accessor pairs like this one read and write the inherited property with
        /// no extra logic.
        /// </summary>
        public Elrevia.Vcl.TAnchors get_Anchors()
        {
            Elrevia.Vcl.TAnchors _result = default(Elrevia.Vcl.TAnchors);
            _result = base.Anchors;
            return _result;
        }

        public void set_Anchors(Elrevia.Vcl.TAnchors Value)
        {
            base.Anchors = Value;
        }

        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.DefaultValue(((System.Int16)(-1)))]
        public new System.Boolean AutoComplete
        {
            get
            {
                System.Boolean _result = default(System.Boolean);
                _result = base.AutoComplete;
                return _result;
            }

            set
            {
                base.AutoComplete = value;
            }

        }

        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.DefaultValue(((System.Int16)(0)))]
        public new System.Boolean AutoDropDown
        {
            get
            {
                System.Boolean _result = default(System.Boolean);
                _result = base.AutoDropDown;
                return _result;
            }

            set
            {
                base.AutoDropDown = value;
            }

        }

        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.DefaultValue(((System.Int16)(15)))]
        public new Elrevia.Vcl.TBevelEdges BevelEdges
        {
            get
            {
                Elrevia.Vcl.TBevelEdges _result = default(Elrevia.Vcl.TBevelEdges);
                _result = base.BevelEdges;
                return _result;
            }

            [param: System.Runtime.InteropServices.In]
            set
            {
                base.BevelEdges = value;
            }

        }

        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.DefaultValue(((System.Int16)(2)))]
        public new Elrevia.Vcl.TBevelCut BevelInner
        {
            get
            {
                Elrevia.Vcl.TBevelCut _result = default(Elrevia.Vcl.TBevelCut);
                _result = base.BevelInner;
                return _result;
            }

            [param: System.Runtime.InteropServices.In]
            set
            {
                base.BevelInner = value;
            }

        }

        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.DefaultValue(((System.Int16)(0)))]
        public new Elrevia.Vcl.TBevelKind BevelKind
        {
            get
            {
                Elrevia.Vcl.TBevelKind _result = default(Elrevia.Vcl.TBevelKind);
                _result = base.BevelKind;
                return _result;
            }

            [param: System.Runtime.InteropServices.In]
            set
            {
                base.BevelKind = value;
            }

        }

        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.DefaultValue(((System.Int16)(1)))]
        public new Elrevia.Vcl.TBevelCut BevelOuter
        {
            get
            {
                Elrevia.Vcl.TBevelCut _result = default(Elrevia.Vcl.TBevelCut);
                _result = base.BevelOuter;
                return _result;
            }

            [param: System.Runtime.InteropServices.In]
            set
            {
                base.BevelOuter = value;
            }

        }

        public Elrevia.Vcl.TColor get_Color()
        {
            Elrevia.Vcl.TColor _result = default(Elrevia.Vcl.TColor);
            _result = base.Color;
            return _result;
        }

        public void set_Color(Elrevia.Vcl.TColor Value)
        {
            base.Color = Value;
        }

        [System.ComponentModel.Browsable(true)]
        public new Elrevia.Vcl.TSizeConstraints Constraints
        {
            get
            {
                Elrevia.Vcl.TSizeConstraints _result = default(Elrevia.Vcl.TSizeConstraints);
                _result = base.Constraints;
                return _result;
            }

            [param: System.Runtime.InteropServices.In]
            set
            {
                base.Constraints = value;
            }

        }

        public System.Boolean get_Ctl3D()
        {
            System.Boolean _result = default(System.Boolean);
            _result = base.Ctl3D;
            return _result;
        }

        public void set_Ctl3D(System.Boolean Value)
        {
            base.Ctl3D = Value;
        }

        /// <summary>
        /// Setting links the combo and the list both ways through SetDirListBox; reading returns
        /// the current link, which becomes null automatically when the list is removed.
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        public Elrevia.Vcl.TDirectoryListBox DirList
        {
            get
            {
                Elrevia.Vcl.TDirectoryListBox _result = default(Elrevia.Vcl.TDirectoryListBox);
                _result = this.FDirList;
                return _result;
            }

            set
            {
                this.SetDirListBox(value);
            }

        }

        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.DefaultValue(((System.Int16)(0)))]
        public new Elrevia.Vcl.TDragMode DragMode
        {
            get
            {
                Elrevia.Vcl.TDragMode _result = default(Elrevia.Vcl.TDragMode);
                _result = base.DragMode;
                return _result;
            }

            set
            {
                base.DragMode = value;
            }

        }

        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.DefaultValue(((System.Int16)(-12)))]
        public new Elrevia.Vcl.TCursor DragCursor
        {
            get
            {
                Elrevia.Vcl.TCursor _result = default(Elrevia.Vcl.TCursor);
                _result = base.DragCursor;
                return _result;
            }

            set
            {
                base.DragCursor = value;
            }

        }

        public System.Boolean get_Enabled()
        {
            System.Boolean _result = default(System.Boolean);
            _result = base.Enabled;
            return _result;
        }

        public void set_Enabled(System.Boolean Value)
        {
            base.Enabled = Value;
        }

        public Elrevia.Vcl.TFont get_Font()
        {
            Elrevia.Vcl.TFont _result = default(Elrevia.Vcl.TFont);
            _result = base.Font;
            return _result;
        }

        public void set_Font(Elrevia.Vcl.TFont Value)
        {
            base.Font = Value;
        }

        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.DefaultValue(((System.Int16)(3)))]
        public new Elrevia.Vcl.TImeMode ImeMode
        {
            get
            {
                Elrevia.Vcl.TImeMode _result = default(Elrevia.Vcl.TImeMode);
                _result = base.ImeMode;
                return _result;
            }

            set
            {
                base.ImeMode = value;
            }

        }

        [Elrevia.Vcl.TImeName]
        [System.ComponentModel.Browsable(true)]
        public new System.String ImeName
        {
            [return: Elrevia.Vcl.TImeName]
            get
            {
                System.String _result = default(System.String);
                _result = base.ImeName;
                return _result;
            }

            [param: Elrevia.Vcl.TImeName]
            set
            {
                base.ImeName = value;
            }

        }

        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.DefaultValue(((System.Int16)(0)))]
        public new System.Boolean ParentColor
        {
            get
            {
                System.Boolean _result = default(System.Boolean);
                _result = base.ParentColor;
                return _result;
            }

            set
            {
                base.ParentColor = value;
            }

        }

        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.DefaultValue(((System.Int16)(-1)))]
        public new System.Boolean ParentCtl3D
        {
            get
            {
                System.Boolean _result = default(System.Boolean);
                _result = base.ParentCtl3D;
                return _result;
            }

            set
            {
                base.ParentCtl3D = value;
            }

        }

        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.DefaultValue(((System.Int16)(-1)))]
        public new System.Boolean ParentFont
        {
            get
            {
                System.Boolean _result = default(System.Boolean);
                _result = base.ParentFont;
                return _result;
            }

            set
            {
                base.ParentFont = value;
            }

        }

        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.DefaultValue(((System.Int16)(-1)))]
        public new System.Boolean ParentShowHint
        {
            get
            {
                System.Boolean _result = default(System.Boolean);
                _result = base.ParentShowHint;
                return _result;
            }

            set
            {
                base.ParentShowHint = value;
            }

        }

        [System.ComponentModel.Browsable(true)]
        public new Elrevia.Vcl.TPopupMenu PopupMenu
        {
            get
            {
                Elrevia.Vcl.TPopupMenu _result = default(Elrevia.Vcl.TPopupMenu);
                _result = base.PopupMenu;
                return _result;
            }

            set
            {
                base.PopupMenu = value;
            }

        }

        public System.Boolean get_ShowHint()
        {
            System.Boolean _result = default(System.Boolean);
            _result = base.ShowHint;
            return _result;
        }

        public void set_ShowHint(System.Boolean Value)
        {
            base.ShowHint = Value;
        }

        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.DefaultValue(((System.Int16)(-1)))]
        public new Elrevia.Vcl.TTabOrder TabOrder
        {
            get
            {
                Elrevia.Vcl.TTabOrder _result = default(Elrevia.Vcl.TTabOrder);
                _result = base.TabOrder;
                return _result;
            }

            set
            {
                base.TabOrder = value;
            }

        }

        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.DefaultValue(((System.Int16)(-1)))]
        public new System.Boolean TabStop
        {
            get
            {
                System.Boolean _result = default(System.Boolean);
                _result = base.TabStop;
                return _result;
            }

            set
            {
                base.TabStop = value;
            }

        }

        /// <summary>
        /// Setting this rebuilds the whole list and recases FDrive through SetTextCase, even when
        /// the value is unchanged.
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.DefaultValue(((System.Int16)(0)))]
        public Elrevia.Vcl.TTextCase TextCase
        {
            get
            {
                Elrevia.Vcl.TTextCase _result = default(Elrevia.Vcl.TTextCase);
                _result = this.FTextCase;
                return _result;
            }

            set
            {
                this.SetTextCase(value);
            }

        }

        public System.Boolean get_Visible()
        {
            System.Boolean _result = default(System.Boolean);
            _result = base.Visible;
            return _result;
        }

        public void set_Visible(System.Boolean Value)
        {
            base.Visible = Value;
        }

        /// <summary>
        /// The event accessors below forward to the inherited events;
        /// MethodImplOptions.Synchronized makes each call hold a lock on this instance while it
        /// runs.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public Elrevia.Vcl.TNotifyEvent get_OnChange()
        {
            Elrevia.Vcl.TNotifyEvent _result = default(Elrevia.Vcl.TNotifyEvent);
            _result = base.OnChange;
            return _result;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void set_OnChange(Elrevia.Vcl.TNotifyEvent Value)
        {
            base.OnChange = Value;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public Elrevia.Vcl.TNotifyEvent get_OnClick()
        {
            Elrevia.Vcl.TNotifyEvent _result = default(Elrevia.Vcl.TNotifyEvent);
            _result = base.OnClick;
            return _result;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void set_OnClick(Elrevia.Vcl.TNotifyEvent Value)
        {
            base.OnClick = Value;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public Elrevia.Vcl.TContextPopupEvent get_OnContextPopup()
        {
            Elrevia.Vcl.TContextPopupEvent _result = default(Elrevia.Vcl.TContextPopupEvent);
            _result = base.OnContextPopup;
            return _result;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void set_OnContextPopup(Elrevia.Vcl.TContextPopupEvent Value)
        {
            base.OnContextPopup = Value;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public Elrevia.Vcl.TNotifyEvent get_OnDblClick()
        {
            Elrevia.Vcl.TNotifyEvent _result = default(Elrevia.Vcl.TNotifyEvent);
            _result = base.OnDblClick;
            return _result;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void set_OnDblClick(Elrevia.Vcl.TNotifyEvent Value)
        {
            base.OnDblClick = Value;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public Elrevia.Vcl.TDragDropEvent get_OnDragDrop()
        {
            Elrevia.Vcl.TDragDropEvent _result = default(Elrevia.Vcl.TDragDropEvent);
            _result = base.OnDragDrop;
            return _result;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void set_OnDragDrop(Elrevia.Vcl.TDragDropEvent Value)
        {
            base.OnDragDrop = Value;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public Elrevia.Vcl.TDragOverEvent get_OnDragOver()
        {
            Elrevia.Vcl.TDragOverEvent _result = default(Elrevia.Vcl.TDragOverEvent);
            _result = base.OnDragOver;
            return _result;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void set_OnDragOver(Elrevia.Vcl.TDragOverEvent Value)
        {
            base.OnDragOver = Value;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public Elrevia.Vcl.TNotifyEvent get_OnDropDown()
        {
            Elrevia.Vcl.TNotifyEvent _result = default(Elrevia.Vcl.TNotifyEvent);
            _result = base.OnDropDown;
            return _result;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void set_OnDropDown(Elrevia.Vcl.TNotifyEvent Value)
        {
            base.OnDropDown = Value;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public Elrevia.Vcl.TEndDragEvent get_OnEndDrag()
        {
            Elrevia.Vcl.TEndDragEvent _result = default(Elrevia.Vcl.TEndDragEvent);
            _result = base.OnEndDrag;
            return _result;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void set_OnEndDrag(Elrevia.Vcl.TEndDragEvent Value)
        {
            base.OnEndDrag = Value;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public Elrevia.Vcl.TNotifyEvent get_OnEnter()
        {
            Elrevia.Vcl.TNotifyEvent _result = default(Elrevia.Vcl.TNotifyEvent);
            _result = base.OnEnter;
            return _result;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void set_OnEnter(Elrevia.Vcl.TNotifyEvent Value)
        {
            base.OnEnter = Value;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public Elrevia.Vcl.TNotifyEvent get_OnExit()
        {
            Elrevia.Vcl.TNotifyEvent _result = default(Elrevia.Vcl.TNotifyEvent);
            _result = base.OnExit;
            return _result;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void set_OnExit(Elrevia.Vcl.TNotifyEvent Value)
        {
            base.OnExit = Value;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public Elrevia.Vcl.TKeyEvent get_OnKeyDown()
        {
            Elrevia.Vcl.TKeyEvent _result = default(Elrevia.Vcl.TKeyEvent);
            _result = base.OnKeyDown;
            return _result;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void set_OnKeyDown(Elrevia.Vcl.TKeyEvent Value)
        {
            base.OnKeyDown = Value;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public Elrevia.Vcl.TKeyPressEvent get_OnKeyPress()
        {
            Elrevia.Vcl.TKeyPressEvent _result = default(Elrevia.Vcl.TKeyPressEvent);
            _result = base.OnKeyPress;
            return _result;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void set_OnKeyPress(Elrevia.Vcl.TKeyPressEvent Value)
        {
            base.OnKeyPress = Value;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public Elrevia.Vcl.TKeyEvent get_OnKeyUp()
        {
            Elrevia.Vcl.TKeyEvent _result = default(Elrevia.Vcl.TKeyEvent);
            _result = base.OnKeyUp;
            return _result;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void set_OnKeyUp(Elrevia.Vcl.TKeyEvent Value)
        {
            base.OnKeyUp = Value;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public Elrevia.Vcl.TNotifyEvent get_OnMouseEnter()
        {
            Elrevia.Vcl.TNotifyEvent _result = default(Elrevia.Vcl.TNotifyEvent);
            _result = base.OnMouseEnter;
            return _result;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void set_OnMouseEnter(Elrevia.Vcl.TNotifyEvent Value)
        {
            base.OnMouseEnter = Value;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public Elrevia.Vcl.TNotifyEvent get_OnMouseLeave()
        {
            Elrevia.Vcl.TNotifyEvent _result = default(Elrevia.Vcl.TNotifyEvent);
            _result = base.OnMouseLeave;
            return _result;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void set_OnMouseLeave(Elrevia.Vcl.TNotifyEvent Value)
        {
            base.OnMouseLeave = Value;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public Elrevia.Vcl.TStartDragEvent get_OnStartDrag()
        {
            Elrevia.Vcl.TStartDragEvent _result = default(Elrevia.Vcl.TStartDragEvent);
            _result = base.OnStartDrag;
            return _result;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void set_OnStartDrag(Elrevia.Vcl.TStartDragEvent Value)
        {
            base.OnStartDrag = Value;
        }

        /// <summary>
        /// These stored_ methods hand the inherited decision on whether to save each property value
        /// straight back.
        /// </summary>
        public new System.Boolean stored_Anchors()
        {
            System.Boolean _result = default(System.Boolean);
            _result = base.stored_Anchors();
            return _result;
        }

        public new System.Boolean stored_Color()
        {
            System.Boolean _result = default(System.Boolean);
            _result = base.stored_Color();
            return _result;
        }

        public new System.Boolean stored_Ctl3D()
        {
            System.Boolean _result = default(System.Boolean);
            _result = base.stored_Ctl3D();
            return _result;
        }

        public new System.Boolean stored_Enabled()
        {
            System.Boolean _result = default(System.Boolean);
            _result = base.stored_Enabled();
            return _result;
        }

        public new System.Boolean stored_Font()
        {
            System.Boolean _result = default(System.Boolean);
            _result = base.stored_Font();
            return _result;
        }

        public new System.Boolean stored_ShowHint()
        {
            System.Boolean _result = default(System.Boolean);
            _result = base.stored_ShowHint();
            return _result;
        }

        public new System.Boolean stored_Visible()
        {
            System.Boolean _result = default(System.Boolean);
            _result = base.stored_Visible();
            return _result;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public new System.Boolean stored_OnClick()
        {
            System.Boolean _result = default(System.Boolean);
            _result = base.stored_OnClick();
            return _result;
        }

        /// <summary>
        /// Forces the FileCtrl unit's static initialization to run before any instance is built, so
        /// GetItemHeight, VolumeID and NetworkVolume work on initialized state.
        /// </summary>
        static TDriveComboBox()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.FileCtrl).TypeHandle);
        }

        /// <summary>
        /// Adds one row whose text is the drive letter, a colon, a space and the name, with Obj as
        /// the row's bitmap; letter 'c' with name "DATA" gives "c: DATA". An empty name still
        /// leaves the trailing space.
        /// </summary>
        private static void AddVolumeItem([System.Runtime.InteropServices.In] ref Elrevia.Vcl.DriveLetterRecord D, [System.Runtime.InteropServices.In] Elrevia.Vcl.TDriveComboBox Self, [System.Runtime.InteropServices.In] System.String VolName, System.Object Obj)
        {
            Self.Items.AddObject(Elrevia.Vcl.Units.SysUtils.Format("%s: %s", new System.Object[] { D.DriveChar, VolName }), Obj);
        }

    }

}
