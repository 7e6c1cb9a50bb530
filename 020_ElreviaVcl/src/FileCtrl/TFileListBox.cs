/*
 * Shows the entries of one directory in an owner-drawn, sorted list box, filtered by a
 * semicolon-separated wildcard mask and by a set of file-attribute flags. Path text, whether from
 * Directory, FileName or Drive, goes through ApplyFilePath, which splits it into directory, mask
 * and file name and hands each to SetDirectory, SetMask or SetFileName. Each of those rereads the
 * listing through ReadFileNames or moves the selection, and both paths end in Change. Change keeps
 * FLastSel, the linked edit box and the OnChange handler in step with the selection. The listing
 * can only be read once a window handle exists, so CreateWnd performs the first read.
 */
namespace Elrevia.Vcl.FileCtrl
{
	using System;
	using System.ComponentModel;
	using System.Runtime.CompilerServices;
	using Elrevia.Vcl.Classes;
	using Elrevia.Vcl.StdCtrls;
	using Elrevia.Vcl.Messages;
	using Elrevia.Vcl.Graphics;
	using Elrevia.Vcl.Controls;
	using Elrevia.Vcl.Menus;

	public partial class TFileListBox : TCustomListBox
	{
		/// <summary>
		/// Standard list box message: it returns the index of the item whose text matches exactly,
		/// ignoring case, or -1 when no item matches.
		/// </summary>
		private const uint LB_FINDSTRINGEXACT = 0x01A2;

		/// <summary>
		/// Full path read back from the process current directory, not the text the caller passed;
		/// GetDrive treats its first character as the drive letter.
		/// </summary>
		protected internal string FDirectory;
		/// <summary>
		/// One or more wildcard patterns separated by ';', each searched in turn by ReadFileNames.
		/// </summary>
		protected internal string FMask;
		/// <summary>
		/// Bit set: each TFileAttr flag below ftNormal adds an attribute to the search, and
		/// ftNormal admits entries that have none of them.
		/// </summary>
		protected internal TFileType FFileType;
		protected internal TEdit FFileEdit;
		protected internal TDirectoryListBox FDirList;
		protected internal TFilterComboBox FFilterCombo;
		/// <summary>
		/// These three bitmaps are shared by reference as item objects; the items do not own them,
		/// and Dispose frees them.
		/// </summary>
		protected internal TBitmap ExeBMP;
		protected internal TBitmap DirBMP;
		protected internal TBitmap UnknownBMP;
		protected internal TNotifyEvent FOnChange;
		/// <summary>
		/// ItemIndex as of the last Change, -1 at start, so Click can skip notifications when the
		/// selection did not move.
		/// </summary>
		protected internal int FLastSel;
		protected internal bool FShowGlyphs;

		internal char GetDrive()
		{
			// Assumes a non-empty, drive-qualified path; for "C:\Temp" the result is 'C'.
			return FDirectory[0];
		}

		internal string GetSelectedFileName()
		{
			int index;
			string result;
			index = base.ItemIndex;
			// Yields "" when nothing is selected, the list is empty, or the item at ItemIndex is
			// not marked selected. Directory entries come back with their brackets, such as
			// "[sub]".
			if (index < 0 || base.Items.Count == 0 || !base.get_Selected(index))
			{
				result = "";
			}
			else
			{
				result = base.Items.get_Strings(index);
			}
			return result;
		}

		internal bool IsMaskStored()
		{
			// CompareStr is case-sensitive, so only the exact default "*.*" is left out of the
			// stored properties.
			return ((Elrevia.Delphi.Units.System.CompareStr("*.*", FMask) != 0));
		}

		internal void SetDrive(char value)
		{
			// The letters are compared case-insensitively, so switching from 'c' to 'C' does
			// nothing; a real change passes text such as "D:" through ApplyFilePath.
			if (Elrevia.Delphi.Units.System.UpCase(value) != Elrevia.Delphi.Units.System.UpCase(FDirectory[0]))
			{
				ApplyFilePath(Elrevia.Vcl.Units.SysUtils.Format("%s:", new object[] { value }));
			}
		}

		internal void SetFileEdit(TEdit value)
		{
			FFileEdit = value;
			if (FFileEdit != null)
			{
				// Registers for removal notice so Notification can clear FFileEdit before the edit
				// box is freed.
				FFileEdit.FreeNotification(this);
				if (Elrevia.Delphi.Units.System.CompareStr(GetSelectedFileName(), "") != 0)
				{
					FFileEdit.Text = GetSelectedFileName();
				}
				else
				{
					FFileEdit.Text = Mask;
				}
			}
		}

		internal void SetDirectory(string value)
		{
			if (Elrevia.Vcl.Units.SysUtils.CompareText(value, FDirectory) != 0)
			{
				// Changing into the old directory first makes a relative value resolve against the
				// listed directory rather than wherever the process currently is.
				if (Unit.DirectoryExists(FDirectory))
				{
					Elrevia.Delphi.Units.System.ChDir(FDirectory);
					Elrevia.Delphi.Units.System.IOCheck();
				}
				Elrevia.Delphi.Units.System.ChDir(value);
				Elrevia.Delphi.Units.System.IOCheck();
				// Reads back the now-current directory so FDirectory always holds the full path.
				Elrevia.Delphi.Units.System.GetDir((byte)0, ref FDirectory);
				ReadFileNames();
			}
		}

		internal void SetFileType(TFileType value)
		{
			if (value != FFileType)
			{
				FFileType = value;
				ReadFileNames();
			}
		}

		internal void SetMask(string value)
		{
			if (Elrevia.Delphi.Units.System.CompareStr(FMask, value) != 0)
			{
				FMask = value;
				ReadFileNames();
			}
		}

		internal void SetFileName(string value)
		{
			if (Elrevia.Vcl.Units.SysUtils.CompareText(value, GetSelectedFileName()) != 0)
			{
				// A name that is not found gives -1 and clears the selection. Change then runs in
				// either case, so the edit box and OnChange follow.
				base.ItemIndex = Elrevia.Vcl.Messages.Unit.SendTextMessage(base.Handle, LB_FINDSTRINGEXACT, 0, value);
				Change();
			}
		}

		internal void SetShowGlyphs(bool value)
		{
			if (FShowGlyphs != value)
			{
				FShowGlyphs = value;
				// ExeBMP's height plus one pixel is the minimum row height for glyphs; rows are
				// only grown here, never shrunk.
				if (FShowGlyphs && ItemHeight < ExeBMP.Height + 1)
				{
					ResetItemHeight();
				}
				Invalidate();
			}
		}

		internal void ResetItemHeight()
		{
			int height;
			// Starts from the font's height and raises it to ExeBMP.Height + 1 when glyphs are
			// shown. This needs ExeBMP to exist, so it must run after ReadBitmaps.
			height = Unit.GetItemHeight(Font);
			if (FShowGlyphs && height < ExeBMP.Height + 1)
			{
				height = ExeBMP.Height + 1;
			}
			ItemHeight = height;
		}

		public TFileListBox(System.ComponentModel.Component AOwner) : base(AOwner)
		{
			Width = 145;
			FFileType = TFileType.ftNormal;
			// Starts at the process current directory. No files are read here, because
			// ReadFileNames needs a window handle; CreateWnd does the first read.
			Elrevia.Delphi.Units.System.GetDir((byte)0, ref FDirectory);
			FMask = "*.*";
			MultiSelect = false;
			FLastSel = -1;
			ReadBitmaps();
			Sorted = true;
			// Owner-draw fixed style routes all painting through DrawItem.
			Style = TListBoxStyle.lbOwnerDrawFixed;
			ResetItemHeight();
		}

		public override void Dispose()
		{
			// The Disposed_ guard makes a second Dispose do nothing.
			if (!this.Disposed_)
			{
				// FreeAndNil takes an object by ref, so each bitmap goes through an object local,
				// and the nulled result is written back to the field.
				object exeBitmap = ExeBMP as object;
				Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref exeBitmap);
				ExeBMP = exeBitmap as TBitmap;
				object dirBitmap = DirBMP as object;
				Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref dirBitmap);
				DirBMP = dirBitmap as TBitmap;
				object unknownBitmap = UnknownBMP as object;
				Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref unknownBitmap);
				UnknownBMP = unknownBitmap as TBitmap;
				base.Dispose();
				this.Disposed_ = true;
			}
		}

		public void Update()
		{
			// Rereads the directory, so files created or deleted since the last read appear.
			ReadFileNames();
		}

		/// <summary>
		/// Accepts a directory, a mask, a file name, or a path that combines them. A wildcard file
		/// part such as "*.txt" becomes the mask, and a plain name is selected. Names that do not
		/// exist raise EInvalidOperation, formatted with the whole text.
		/// </summary>
		public virtual void ApplyFilePath(string EditText)
		{
			string dirPart = null;
			char drive = default(char);
			string filePart = null;
			string message = null;
			// Text equal to the current FileName (ignoring case), or empty text, changes nothing.
			if (Elrevia.Vcl.Units.SysUtils.CompareText(FileName, EditText) != 0)
			{
				if ((EditText == null ? 0 : EditText.Length) != 0)
				{
					Unit.ProcessPath(EditText, ref drive, ref dirPart, ref filePart);
					// With a linked directory list box, the full text goes to that box instead of
					// to SetDirectory.
					if (FDirList != null)
					{
						FDirList.Directory = EditText;
					}
					else
					{
						if (drive != 0)
						{
							SetDirectory(Elrevia.Vcl.Units.SysUtils.Format("%s:%s", new object[] { drive, dirPart }));
						}
						else
						{
							SetDirectory(dirPart);
						}
					}
					if (Elrevia.Delphi.Units.System.Pos("*", filePart) > 0 || Elrevia.Delphi.Units.System.Pos("?", filePart) > 0)
					{
						SetMask(filePart);
					}
					else
					{
						if ((filePart == null ? 0 : filePart.Length) > 0)
						{
							SetFileName(filePart);
							// The name is checked relative to the process current directory, which
							// SetDirectory leaves at FDirectory.
							if (Elrevia.Vcl.Units.SysUtils.FileExists(filePart))
							{
								// The file exists but was not matched, for example because the
								// mask hides it. The mask is narrowed to the name itself, and then
								// the name is selected from the reread list.
								if (Elrevia.Delphi.Units.System.CompareStr(GetSelectedFileName(), "") == 0)
								{
									SetMask(filePart);
									SetFileName(filePart);
								}
							}
							else
							{
								message = Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.RTLConsts.Unit), "Elrevia.Vcl.RTLConsts:SInvalidFileName");
								object[] args = new object[] {EditText};
								throw EInvalidOperation.CreateFmt(EInvalidOperation.__n2638342b4b50bc1af2eb73ee.Instance, message, args);
							}
						}
					}
				}
			}
		}

		[Browsable(false)]
		public char Drive
		{
			get { return GetDrive(); }
			set { SetDrive(value); }
		}

		[Browsable(false)]
		public string Directory
		{
			get { return FDirectory; }
			// Setting Directory goes through ApplyFilePath, so a value that ends in a file name or
			// a pattern also selects the file or sets the mask.
			set { ApplyFilePath(value); }
		}

		[Browsable(false)]
		public string FileName
		{
			get { return GetFilePath(); }
			// FileName reads back as the full path, but assigning it takes the same route as
			// Directory.
			set { ApplyFilePath(value); }
		}

		[Browsable(true), DefaultValue((short)0)]
		public new Elrevia.Vcl.Controls.TAlign Align
		{
			get { return base.Align; }
			set { base.Align = value; }
		}

		[SpecialName]
		public new Elrevia.Vcl.Controls.TAnchors get_Anchors()
		{ return base.Anchors; }

		[SpecialName]
		public new void set_Anchors(Elrevia.Vcl.Controls.TAnchors Value)
		{ base.Anchors = Value; }

		public new bool stored_Anchors() { return base.stored_Anchors(); }

		[DefaultValue((short)(-1)), Browsable(true)]
		public new bool AutoComplete
		{
			get { return base.AutoComplete; }
			set { base.AutoComplete = value; }
		}

		[Browsable(true), DefaultValue((short)15)]
		public new Elrevia.Vcl.Controls.TBevelEdges BevelEdges
		{
			get { return base.BevelEdges; }
			set { base.BevelEdges = value; }
		}

		[Browsable(true), DefaultValue((short)2)]
		public new Elrevia.Vcl.Controls.TBevelCut BevelInner
		{
			get { return base.BevelInner; }
			set { base.BevelInner = value; }
		}

		[Browsable(true), DefaultValue((short)0)]
		public new Elrevia.Vcl.Controls.TBevelKind BevelKind
		{
			get { return base.BevelKind; }
			set { base.BevelKind = value; }
		}

		[Browsable(true), DefaultValue((short)1)]
		public new Elrevia.Vcl.Controls.TBevelCut BevelOuter
		{
			get { return base.BevelOuter; }
			set { base.BevelOuter = value; }
		}

		[SpecialName]
		public new Elrevia.Vcl.Graphics.TColor get_Color()
		{ return base.Color; }

		[SpecialName]
		public new void set_Color(Elrevia.Vcl.Graphics.TColor Value)
		{ base.Color = Value; }

		public new bool stored_Color() { return base.stored_Color(); }

		[Browsable(true)]
		public new Elrevia.Vcl.Controls.TSizeConstraints Constraints
		{
			get { return base.Constraints; }
			set { base.Constraints = value; }
		}

		[SpecialName]
		public new bool get_Ctl3D()
		{ return base.Ctl3D; }

		[SpecialName]
		public new void set_Ctl3D(bool Value)
		{ base.Ctl3D = Value; }

		public new bool stored_Ctl3D() { return base.stored_Ctl3D(); }

		[Browsable(true), DefaultValue((short)(-12))]
		public new Elrevia.Vcl.Controls.TCursor DragCursor
		{
			get { return base.DragCursor; }
			set { base.DragCursor = value; }
		}

		[Browsable(true), DefaultValue((short)0)]
		public new Elrevia.Vcl.Controls.TDragMode DragMode
		{
			get { return base.DragMode; }
			set { base.DragMode = value; }
		}

		[SpecialName]
		public new bool get_Enabled()
		{ return base.Enabled; }

		[SpecialName]
		public new void set_Enabled(bool Value)
		{ base.Enabled = Value; }

		public new bool stored_Enabled() { return base.stored_Enabled(); }

		[DefaultValue((short)(-1)), Browsable(true)]
		public new bool ExtendedSelect
		{
			get { return base.ExtendedSelect; }
			set { base.ExtendedSelect = value; }
		}

		[Browsable(true)]
		public TEdit FileEdit
		{
			get { return FFileEdit; }
			set { SetFileEdit(value); }
		}

		[Browsable(true), DefaultValue((short)64)]
		public TFileType FileType
		{
			get { return FFileType; }
			set { SetFileType(value); }
		}

		[SpecialName]
		public new Elrevia.Vcl.Graphics.TFont get_Font()
		{ return base.Font; }

		[SpecialName]
		public new void set_Font(Elrevia.Vcl.Graphics.TFont Value)
		{ base.Font = Value; }

		public new bool stored_Font() { return base.stored_Font(); }

		[DefaultValue((short)3), Browsable(true)]
		public new Elrevia.Vcl.Controls.TImeMode ImeMode
		{
			get { return base.ImeMode; }
			set { base.ImeMode = value; }
		}

		[TImeName, Browsable(true)]
		public new string ImeName
		{
			get { return base.ImeName; }
			set { base.ImeName = value; }
		}

		[DefaultValue((short)0), Browsable(true)]
		public new bool IntegralHeight
		{
			get { return base.IntegralHeight; }
			set { base.IntegralHeight = value; }
		}

		[Browsable(true)]
		public new int ItemHeight
		{
			get { return base.ItemHeight; }
			set { base.ItemHeight = value; }
		}

		public string Mask
		{
			get { return FMask; }
			set { SetMask(value); }
		}

		/// <summary>
		/// Mask is persisted only when it differs from "*.*".
		/// </summary>
		public new bool stored_Mask() { return IsMaskStored(); }

		[DefaultValue((short)0), Browsable(true)]
		public new bool MultiSelect
		{
			get { return base.MultiSelect; }
			set { base.MultiSelect = value; }
		}

		[DefaultValue((short)0), Browsable(true)]
		public new bool ParentColor
		{
			get { return base.ParentColor; }
			set { base.ParentColor = value; }
		}

		[DefaultValue((short)(-1)), Browsable(true)]
		public new bool ParentCtl3D
		{
			get { return base.ParentCtl3D; }
			set { base.ParentCtl3D = value; }
		}

		[DefaultValue((short)(-1)), Browsable(true)]
		public new bool ParentFont
		{
			get { return base.ParentFont; }
			set { base.ParentFont = value; }
		}

		[DefaultValue((short)(-1)), Browsable(true)]
		public new bool ParentShowHint
		{
			get { return base.ParentShowHint; }
			set { base.ParentShowHint = value; }
		}

		[Browsable(true)]
		public new Elrevia.Vcl.Menus.TPopupMenu PopupMenu
		{
			get { return base.PopupMenu; }
			set { base.PopupMenu = value; }
		}

		[DefaultValue((short)0), Browsable(true)]
		public bool ShowGlyphs
		{
			get { return FShowGlyphs; }
			set { SetShowGlyphs(value); }
		}

		[SpecialName]
		public new bool get_ShowHint()
		{ return base.ShowHint; }

		[SpecialName]
		public new void set_ShowHint(bool Value)
		{ base.ShowHint = Value; }

		public new bool stored_ShowHint() { return base.stored_ShowHint(); }

		[DefaultValue((short)(-1)), Browsable(true)]
		public new Elrevia.Vcl.Controls.TTabOrder TabOrder
		{
			get { return base.TabOrder; }
			set { base.TabOrder = value; }
		}

		[DefaultValue((short)(-1)), Browsable(true)]
		public new bool TabStop
		{
			get { return base.TabStop; }
			set { base.TabStop = value; }
		}

		[SpecialName]
		public new bool get_Visible()
		{ return base.Visible; }

		[SpecialName]
		public new void set_Visible(bool Value)
		{ base.Visible = Value; }

		public new bool stored_Visible() { return base.stored_Visible(); }

		[MethodImpl(MethodImplOptions.Synchronized)]
		public TNotifyEvent get_OnChange()
		{ return FOnChange; }

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnChange(TNotifyEvent Value)
		{ FOnChange = Value; }

		/// <summary>
		/// Holds a single handler. Add replaces any handler already set, and remove clears it only
		/// when given that same handler.
		/// </summary>
		public new event TNotifyEvent OnChange {
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { set_OnChange(value); }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove {
				if (get_OnChange() == value)
				set_OnChange(null);
			}
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public new TNotifyEvent get_OnClick()
		{ return base.get_OnClick(); }

		[MethodImpl(MethodImplOptions.Synchronized)]
		public new void set_OnClick(TNotifyEvent Value)
		{ base.set_OnClick(Value); }

		[MethodImpl(MethodImplOptions.Synchronized)]
		public new bool stored_OnClick()
		{ return base.stored_OnClick(); }

		[MethodImpl(MethodImplOptions.Synchronized)]
		public new TContextPopupEvent get_OnContextPopup()
		{ return base.get_OnContextPopup(); }

		[MethodImpl(MethodImplOptions.Synchronized)]
		public new void set_OnContextPopup(TContextPopupEvent Value)
		{ base.set_OnContextPopup(Value); }

		[MethodImpl(MethodImplOptions.Synchronized)]
		public new TNotifyEvent get_OnDblClick()
		{ return base.get_OnDblClick(); }

		[MethodImpl(MethodImplOptions.Synchronized)]
		public new void set_OnDblClick(TNotifyEvent Value)
		{ base.set_OnDblClick(Value); }

		[MethodImpl(MethodImplOptions.Synchronized)]
		public new TDragDropEvent get_OnDragDrop()
		{ return base.get_OnDragDrop(); }

		[MethodImpl(MethodImplOptions.Synchronized)]
		public new void set_OnDragDrop(TDragDropEvent Value)
		{ base.set_OnDragDrop(Value); }

		[MethodImpl(MethodImplOptions.Synchronized)]
		public new TDragOverEvent get_OnDragOver()
		{ return base.get_OnDragOver(); }

		[MethodImpl(MethodImplOptions.Synchronized)]
		public new void set_OnDragOver(TDragOverEvent Value)
		{ base.set_OnDragOver(Value); }

		[MethodImpl(MethodImplOptions.Synchronized)]
		public new TEndDragEvent get_OnEndDrag()
		{ return base.get_OnEndDrag(); }

		[MethodImpl(MethodImplOptions.Synchronized)]
		public new void set_OnEndDrag(TEndDragEvent Value)
		{ base.set_OnEndDrag(Value); }

		[MethodImpl(MethodImplOptions.Synchronized)]
		public new TNotifyEvent get_OnEnter()
		{ return base.get_OnEnter(); }

		[MethodImpl(MethodImplOptions.Synchronized)]
		public new void set_OnEnter(TNotifyEvent Value)
		{ base.set_OnEnter(Value); }

		[MethodImpl(MethodImplOptions.Synchronized)]
		public new TNotifyEvent get_OnExit()
		{ return base.get_OnExit(); }

		[MethodImpl(MethodImplOptions.Synchronized)]
		public new void set_OnExit(TNotifyEvent Value)
		{ base.set_OnExit(Value); }

		[MethodImpl(MethodImplOptions.Synchronized)]
		public new TKeyEvent get_OnKeyDown()
		{ return base.get_OnKeyDown(); }

		[MethodImpl(MethodImplOptions.Synchronized)]
		public new void set_OnKeyDown(TKeyEvent Value)
		{ base.set_OnKeyDown(Value); }

		[MethodImpl(MethodImplOptions.Synchronized)]
		public new TKeyPressEvent get_OnKeyPress()
		{ return base.get_OnKeyPress(); }

		[MethodImpl(MethodImplOptions.Synchronized)]
		public new void set_OnKeyPress(TKeyPressEvent Value)
		{ base.set_OnKeyPress(Value); }

		[MethodImpl(MethodImplOptions.Synchronized)]
		public new TKeyEvent get_OnKeyUp()
		{ return base.get_OnKeyUp(); }

		[MethodImpl(MethodImplOptions.Synchronized)]
		public new void set_OnKeyUp(TKeyEvent Value)
		{ base.set_OnKeyUp(Value); }

		[MethodImpl(MethodImplOptions.Synchronized)]
		public new TMouseEvent get_OnMouseDown()
		{ return base.get_OnMouseDown(); }

		[MethodImpl(MethodImplOptions.Synchronized)]
		public new void set_OnMouseDown(TMouseEvent Value)
		{ base.set_OnMouseDown(Value); }

		[MethodImpl(MethodImplOptions.Synchronized)]
		public new TMouseMoveEvent get_OnMouseMove()
		{ return base.get_OnMouseMove(); }

		[MethodImpl(MethodImplOptions.Synchronized)]
		public new void set_OnMouseMove(TMouseMoveEvent Value)
		{ base.set_OnMouseMove(Value); }

		[MethodImpl(MethodImplOptions.Synchronized)]
		public new TMouseEvent get_OnMouseUp()
		{ return base.get_OnMouseUp(); }

		[MethodImpl(MethodImplOptions.Synchronized)]
		public new void set_OnMouseUp(TMouseEvent Value)
		{ base.set_OnMouseUp(Value); }

		[MethodImpl(MethodImplOptions.Synchronized)]
		public new TStartDragEvent get_OnStartDrag()
		{ return base.get_OnStartDrag(); }

		[MethodImpl(MethodImplOptions.Synchronized)]
		public new void set_OnStartDrag(TStartDragEvent Value)
		{ base.set_OnStartDrag(Value); }

		[Elrevia.Delphi.MessageMethod(0x0000B00E)]
		public virtual void CMFontChanged(ref TMessage Message)
		{
			base.CMFontChanged(ref Message);
			// The row height depends on the font, so it is recomputed after each font change.
			ResetItemHeight();
		}

		protected override void CreateWnd()
		{
			base.CreateWnd();
			// Called again each time the window is recreated, so the listing is reread whenever a
			// handle is newly made.
			ReadFileNames();
		}

		protected internal virtual void ReadBitmaps()
		{
			ExeBMP = new TBitmap();
			// Each bitmap's handle is loaded from this module's resources under the name given.
			ExeBMP.Handle = Elrevia.Vcl.Windows.Unit.LoadBitmap(Elrevia.Vcl.WinUtils.Unit.HInstance(), "EXECUTABLE");
			DirBMP = new TBitmap();
			DirBMP.Handle = Elrevia.Vcl.Windows.Unit.LoadBitmap(Elrevia.Vcl.WinUtils.Unit.HInstance(), "CLOSEDFOLDER");
			UnknownBMP = new TBitmap();
			UnknownBMP.Handle = Elrevia.Vcl.Windows.Unit.LoadBitmap(Elrevia.Vcl.WinUtils.Unit.HInstance(), "UNKNOWNFILE");
		}

		public override void Click()
		{
			base.Click();
			// Clicking the item that is already selected does not raise Change again.
			if (FLastSel != base.ItemIndex)
			{
				Change();
			}
		}

		protected internal virtual void Change()
		{
			// FLastSel is recorded first, so a Click on the same item afterwards is ignored.
			FLastSel = base.ItemIndex;
			if (FFileEdit != null)
			{
				string selected;
				selected = GetSelectedFileName();
				if ((selected == null ? 0 : selected.Length) == 0)
				{
					// With nothing selected, the edit box shows the mask. After a reread clears
					// the list, ItemIndex is -1, so the edit box shows the mask.
					FileEdit.Text = Mask;
				}
				else
				{
					FileEdit.Text = GetSelectedFileName();
				}
				FileEdit.SelectAll();
			}
			if (FOnChange != null)
			{
				FOnChange(this);
			}
		}

		/// <summary>
		/// Builds the attribute filter from FileType, changes into FDirectory, clears the list, and
		/// runs one FindFirst/FindNext search per mask pattern. It does nothing until a handle
		/// exists and finishes with Change.
		/// </summary>
		protected internal virtual void ReadFileNames()
		{
			int sepPos;
			int startPos;
			ushort attrs;

			attrs = 0;
			if (HandleAllocated())
			{
				TFileAttr attr;
				attr = TFileAttr.ftReadOnly;
				// Walks every flag from ftReadOnly up to but not including ftNormal, adding that
				// flag's attribute value when its bit is set in FileType. The < 8 test keeps the
				// shift within the byte.
				do
				{
					if (((byte)attr < 8 ? (byte)FileType&(1 << (int)attr) : 0) != 0)
					{
						attrs = (ushort)(attrs | Unit.FileAttributeValues[(int)(byte)attr]);
					}
					attr = (TFileAttr)((byte)attr+(byte)1);
				} while (!(attr == TFileAttr.ftNormal));


				// The mask patterns are relative, so the search runs in the process current
				// directory, which must first be set to FDirectory.
				Elrevia.Delphi.Units.System.ChDir(FDirectory);
				Elrevia.Delphi.Units.System.IOCheck();
				Clear();
				int index;
				TCursor savedCursor;
				index = 0;
				savedCursor = Elrevia.Vcl.Forms.Unit.Screen.Cursor;
				try
				{
					string part;
					Elrevia.Vcl.SysUtils.TSearchRec searchRec = default(Elrevia.Vcl.SysUtils.TSearchRec);
					TBitmap glyph;
					int maskLen;
					string mask;
					mask = FMask;
					maskLen = mask == null ? 0 : mask.Length;
					startPos = 0;
					do
					{
						// PosEx is 1-based, so subtracting one gives the 0-based position of ';',
						// or -1 when none is left. For "*.txt;*.doc", the first pass finds 5 and
						// copies "*.txt" (5 characters from position 1).
						sepPos = ((Elrevia.Vcl.StrUtils.Unit.PosEx(";", FMask, startPos + 1)) - 1);
						if (sepPos >= 0)
						{
							part = Elrevia.Delphi.Units.System.Copy(FMask, startPos + 1, sepPos - startPos);
						}
						else
						{
							// For the last pattern, maskLen is the longest possible length, and
							// Copy stops at the end of the string. For the example above, the copy
							// starts at position 7 and yields "*.doc".
							part = Elrevia.Delphi.Units.System.Copy(FMask, startPos + 1, maskLen);
						}
						if (Elrevia.Vcl.Units.SysUtils.FindFirst(part, (int)attrs, ref searchRec) == 0)
						{
							string ext;
							do
							{
								// An entry is listed when FileType includes ftNormal or the entry
								// has any attribute that was asked for.
								if ((FileType & TFileType.ftNormal) != 0 || (searchRec.Attr & attrs) != 0)
								{
									if ((searchRec.Attr & Elrevia.Vcl.Units.SysUtils.faDirectory) != 0)
									{
										// Directories are shown in brackets, and they only get
										// DirBMP if ShowGlyphs is on at read time. Turning glyphs
										// on later leaves them without one until the next read.
										index = base.Items.Add(("[" + searchRec.Name + "]"));
										if (ShowGlyphs)
										{
											base.Items.set_Objects(index, DirBMP);
										}
									}
									else
									{
										ext = Elrevia.Vcl.Units.SysUtils.LowerCase(Elrevia.Vcl.Units.SysUtils.ExtractFileExt(searchRec.Name));
										glyph = UnknownBMP;
										// The extension was lowercased, so ".EXE" also gets the
										// executable glyph. Every other file gets UnknownBMP.
										if (Elrevia.Delphi.Units.System.CompareStr(ext, ".exe") == 0 || Elrevia.Delphi.Units.System.CompareStr(ext, ".com") == 0 || Elrevia.Delphi.Units.System.CompareStr(ext, ".bat") == 0 || Elrevia.Delphi.Units.System.CompareStr(ext, ".pif") == 0)
										{
											glyph = ExeBMP;
										}
										index = base.Items.AddObject(searchRec.Name, glyph);
									}
								}
								// Sorted adds return the sorted position, and the hourglass is
								// shown once an add lands at index 100. The finally block restores
								// the saved cursor even when the search throws.
								if (index == 100)
								{
									Elrevia.Vcl.Forms.Unit.Screen.Cursor = TCursor.crHourGlass;
								}
							} while (Elrevia.Vcl.Units.SysUtils.FindNext(ref searchRec) == 0);
							Elrevia.Vcl.Units.SysUtils.FindClose(ref searchRec);
						}
						if (sepPos >= 0)
						{
							sepPos = sepPos + 1;
							// Steps past the ';'. A trailing ';' (sepPos reaching maskLen) ends
							// the loop instead of searching an empty pattern; for "*.txt;" the
							// next position is 6, which equals maskLen 6.
							if (sepPos >= maskLen)
							{
								sepPos = -1;
							}
						}
						startPos = sepPos;
					} while (startPos >= 0);
				}
				finally
				{
					Elrevia.Vcl.Forms.Unit.Screen.Cursor = savedCursor;
				}
				// The list was cleared, so the selection is gone. Change resets FLastSel and the
				// edit box, and it fires OnChange.
				Change();
			}
		}

		protected override void DrawItem(int Index, Elrevia.Vcl.Types.TRect Rect, Elrevia.Vcl.Windows.TOwnerDrawState State)
		{
			TBitmap bitmap;
			TCanvas canvas;
			int offset;
			canvas = base.Canvas;
			canvas.FillRect(Rect);
			offset = 2;
			if (ShowGlyphs)
			{
				// Items whose object is not a TBitmap are drawn as text only, 2 pixels from the
				// left edge.
				bitmap = base.Items.get_Objects(Index) as TBitmap;
				if (bitmap != null)
				{
					// The glyph is centred vertically and drawn with its bottom-left pixel's
					// colour as transparent. For a row from 0 to 18 and a glyph 16 high, the top
					// is (0 + 18 - 16) / 2 = 1.
					canvas.BrushCopy(Elrevia.Vcl.Types.Unit.Bounds(Rect.Left + 2, (Rect.Top + Rect.Bottom - bitmap.Height) / 2, bitmap.Width, bitmap.Height), bitmap, Elrevia.Vcl.Types.Unit.Bounds(0, 0, bitmap.Width, bitmap.Height), bitmap.Canvas[0, bitmap.Height - 1]);
					// Text starts 6 pixels past the glyph's width, for example at 22 for a
					// 16-pixel-wide glyph.
					offset = bitmap.Width + 6;
				}
			}
			canvas.TextOut(Rect.Left + offset, Rect.Top, base.Items.get_Strings(Index));
		}

		protected override void Notification(System.ComponentModel.Component AComponent, Elrevia.Vcl.Classes.TOperation Operation)
		{
			base.Notification(AComponent, Operation);
			// Drops the reference to any linked control being removed, so no freed component is
			// touched later.
			if (Operation == TOperation.opRemove)
			{
				if (object.Equals(AComponent, FFileEdit))
				{
					FFileEdit = null;
				}
				else
				{
					if (object.Equals(AComponent, FDirList))
					{
						FDirList = null;
					}
					else
					{
						if (object.Equals(AComponent, FFilterCombo))
						{
							FFilterCombo = null;
						}
					}
				}
			}
		}

		protected internal virtual string GetFilePath()
		{
			string result;
			result = "";
			if (Elrevia.Delphi.Units.System.CompareStr(GetSelectedFileName(), "") != 0)
			{
				// Joins FDirectory with the selected item's text; with no selection, the result
				// stays "".
				result = Unit.JoinPath(FDirectory, GetSelectedFileName());
			}
			return result;
		}
	}
}
