/*
 * Lists the files of one directory in a sorted, owner-drawn list box, filtered by a
 * semicolon-separated mask and by file-attribute flags. Directory, mask and file type are held in
 * fields, and the setters that change them call ReadFileNames. ReadFileNames makes FDirectory the
 * process's current directory, enumerates each mask part with FindFirst/FindNext and refills the
 * items. It does nothing until a window handle exists, so CreateWnd triggers the first fill.
 * Change runs after a refill, after a click that moves the selection and after SetFileName; it
 * copies the selection or mask into an attached edit and raises OnChange. ApplyFilePath splits
 * typed text into drive, directory and mask or file name, then routes each part to the matching
 * setter.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Delphi.Units;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;

namespace Elrevia.Vcl
{
	[Elrevia.Delphi.TUnitName("Elrevia.Vcl.FileCtrl")]
	[System.Security.Permissions.SecurityPermissionAttribute(System.Security.Permissions.SecurityAction.Demand, Unrestricted=true)]
	public partial class TFileListBox : TCustomListBox
	{
		/// <summary>
		/// Directory being listed. The constructor and SetDirectory fill it through GetDir, so it
		/// holds the process's current directory as read back after a ChDir, not the raw text
		/// passed in.
		/// </summary>
		protected internal string FDirectory;
		/// <summary>
		/// One or more patterns separated by ';', for example "*.pas;*.dfm". ReadFileNames runs one
		/// FindFirst pass per pattern.
		/// </summary>
		protected internal string FMask;
		/// <summary>
		/// Flag set. Bits below ftNormal choose attribute bits for the search; ftNormal lets every
		/// found entry in regardless of its attributes.
		/// </summary>
		protected internal TFileType FFileType;
		/// <summary>
		/// Optional linked edit that Change keeps in step with the selection. It is cleared in
		/// Notification when that component is removed.
		/// </summary>
		protected internal TEdit FFileEdit;
		/// <summary>
		/// When set, ApplyFilePath hands directory changes to this control instead of calling
		/// SetDirectory. It is cleared in Notification on removal.
		/// </summary>
		protected internal TDirectoryListBox FDirList;
		protected internal TFilterComboBox FFilterCombo;
		/// <summary>
		/// Glyphs loaded by ReadBitmaps and freed in Destroy. Items keep these instances as their
		/// objects, so they must live as long as the items do.
		/// </summary>
		protected internal TBitmap ExeBMP;
		protected internal TBitmap DirBMP;
		protected internal TBitmap UnknownBMP;
		protected internal TNotifyEvent FOnChange;
		/// <summary>
		/// ItemIndex recorded by the last Change. Click compares against it so that clicking the
		/// already selected row does not raise OnChange again. It starts at -1.
		/// </summary>
		protected internal int FLastSel;
		/// <summary>
		/// ResetItemHeight and SetShowGlyphs read this to decide whether rows must be tall enough
		/// for ExeBMP. DrawItem and ReadFileNames read it to decide whether glyphs are drawn and
		/// attached.
		/// </summary>
		protected internal bool FShowGlyphs;

		[Elrevia.Delphi.MessageMethod((uint)Elrevia.Vcl.Units.Messages.CM_FONTCHANGED)]
		public virtual void CMFontChanged(ref TMessage Message)
		{
			// The inherited handler runs first so the new font is in place before ResetItemHeight
			// measures it.
			base.CMFontChanged(ref Message);
			this.ResetItemHeight();
		}

		internal string GetDirectory()
		{
			string result = this.FDirectory;
			return result;
		}

		internal char GetDrive()
		{
			// Returns the first character of the directory, such as 'C' for "C:\src". FDirectory
			// must be non-empty, because index 0 of an empty string throws.
			char result = this.FDirectory[0];
			return result;
		}

		internal string GetFileName()
		{
			string result;
			int Index;
			Index = this.ItemIndex;
			// Returns "" when nothing is selected, when the list is empty, or when ItemIndex
			// points at a row that is not in the selected state. Otherwise it returns the item
			// text, which for a directory entry includes its surrounding brackets.
			if ((Index < 0) || ((this.Items.Count == 0) || (!this.get_Selected(Index)))) 
			{
				result = "";
				return result;
			}

			result = this.Items.get_Strings(Index);
			return result;
		}

		internal bool IsMaskStored()
		{
			// The comparison is case-sensitive. A mask of "*.*" counts as the default and is not
			// stored; any other spelling, even "*.*" typed differently, is stored.
			bool result = Elrevia.Delphi.Units.System.CompareStr("*.*", this.FMask) != 0;
			return result;
		}

		internal void SetDrive(char Value)
		{
			// The drive letters are compared upper-cased, so 'c' against "C:\..." is no change.
			// Otherwise Value 'd' becomes the text "d:", and ApplyFilePath treats it like typed
			// input.
			if (Elrevia.Delphi.Units.System.UpCase(Value) != Elrevia.Delphi.Units.System.UpCase(this.FDirectory[0])) 
			{
				this.ApplyFilePath(Elrevia.Vcl.Units.SysUtils.Format("%s:", new object[] {Value}));
			}

		}

		internal void SetFileEdit(TEdit Value)
		{
			this.FFileEdit = Value;
			if (object.ReferenceEquals(this.FFileEdit, null) == false) 
			{
				((TControl) (this.FFileEdit)).FreeNotification(this);
				// The edit starts with the selected file name when there is one, and with the mask
				// otherwise. This is the same rule Change applies.
				if (Elrevia.Delphi.Units.System.CompareStr(this.GetFileName(), "") != 0) 
				{
					this.FFileEdit.Text = this.GetFileName();
				}
				else
				{
					this.FFileEdit.Text = this.get_Mask();
				}

			}

		}

		internal void SetDirectory([In]string NewDirectory)
		{
			// Compares as file names, so a directory that matches the current one by that
			// comparison causes neither a ChDir nor a reread.
			if (Elrevia.Vcl.Units.SysUtils.AnsiCompareFileName(NewDirectory, this.FDirectory) != 0) 
			{
				// The list's own directory is made current first, so a relative NewDirectory
				// resolves against it rather than against whatever was current before.
				if (Elrevia.Vcl.Units.FileCtrl.DirectoryExists(this.FDirectory)) 
				{
					Elrevia.Delphi.Units.System.ChDir(this.FDirectory);
					Elrevia.Delphi.Units.System.IOCheck();
				}

				Elrevia.Delphi.Units.System.ChDir(NewDirectory);
				Elrevia.Delphi.Units.System.IOCheck();
				// Reads the resulting current directory back into FDirectory, so a relative "sub"
				// is stored as a full path. ReadFileNames then lists that path.
				Elrevia.Delphi.Units.System.GetDir(0, ref this.FDirectory);
				this.ReadFileNames();
			}

		}

		internal void SetFileType(TFileType NewFileType)
		{
			// Only an actual change triggers a reread. Assigning the same flags is a no-op.
			if (NewFileType != this.FFileType) 
			{
				this.FFileType = NewFileType;
				this.ReadFileNames();
			}

		}

		internal void SetMask([In]string NewMask)
		{
			// Case-sensitive: changing only the letter case of the mask still rereads the list.
			if (Elrevia.Delphi.Units.System.CompareStr(this.FMask, NewMask) != 0) 
			{
				this.FMask = NewMask;
				this.ReadFileNames();
			}

		}

		internal void SetFileName([In]string NewFile)
		{
			// Nothing happens when NewFile already matches the current selection. Otherwise the
			// window is sent a text message carrying NewFile, its return value becomes ItemIndex,
			// and Change syncs the edit and raises OnChange.
			if (Elrevia.Vcl.Units.SysUtils.AnsiCompareFileName(NewFile, this.GetFileName()) != 0) 
			{
				this.ItemIndex = (int) Elrevia.Vcl.Units.Messages.SendTextMessage(this.Handle, 418, IntPtr.Zero, NewFile);
				this.Change();
			}

		}

		internal void SetShowGlyphs(bool Value)
		{
			bool b = true;
			if (this.FShowGlyphs != Value) 
			{
				this.FShowGlyphs = Value;
				// Rows are only enlarged, and only when glyphs are being turned on. Turning glyphs
				// off keeps the current ItemHeight. Invalidate repaints either way.
				if ((this.FShowGlyphs == b) && (this.ItemHeight < (this.ExeBMP.Height + 1))) 
				{
					this.ResetItemHeight();
				}

				this.Invalidate();
			}

		}

		internal void ResetItemHeight()
		{
			bool b = true;
			int Result;
			// Starts from the font's item height and raises it to ExeBMP.Height + 1 when glyphs
			// are shown. For example, a font height of 13 and a 16-pixel bitmap give 17. ExeBMP
			// must already exist, which is why the constructor calls ReadBitmaps first.
			Result = Elrevia.Vcl.Units.FileCtrl.GetItemHeight(this.get_Font());
			if ((this.FShowGlyphs == b) && (Result < (this.ExeBMP.Height + 1))) 
			{
				Result = this.ExeBMP.Height + 1;
			}

			this.ItemHeight = Result;
		}

		protected internal override void CreateWnd()
		{
			base.CreateWnd();
			// ReadFileNames skips all work while no handle is allocated, so the list is filled
			// here once the window exists. It is refilled each time the window is recreated.
			this.ReadFileNames();
		}

		protected internal virtual void ReadBitmaps()
		{
			IntPtr Module;
			// Loads three named bitmap resources from the module instance into fresh TBitmap
			// objects. ResetItemHeight, ReadFileNames and DrawItem all depend on these being
			// assigned.
			this.ExeBMP = new TBitmap();
			Module = Elrevia.Vcl.Units.WinUtils.HInstance();
			this.ExeBMP.Handle = Elrevia.Vcl.Units.Windows.LoadBitmap(Module, "EXECUTABLE");
			this.DirBMP = new TBitmap();
			this.DirBMP.Handle = Elrevia.Vcl.Units.Windows.LoadBitmap(Module, "CLOSEDFOLDER");
			this.UnknownBMP = new TBitmap();
			this.UnknownBMP.Handle = Elrevia.Vcl.Units.Windows.LoadBitmap(Module, "UNKNOWNFILE");
		}

		protected internal override void Click()
		{
			base.Click();
			// A click that leaves ItemIndex unchanged does not call Change.
			if (this.FLastSel != this.ItemIndex) 
			{
				this.Change();
			}

		}

		protected internal virtual void Change()
		{
			// Recorded before anything else so Click's comparison reflects this change even if an
			// OnChange handler raises.
			this.FLastSel = this.ItemIndex;
			if (object.ReferenceEquals(this.FileEdit, null) == false) 
			{
				string S;
				S = this.GetFileName();
				if ((S == null ? 0 : S.Length) == 0) 
				{
					this.FileEdit.Text = this.get_Mask();
				}
				else
				{
					this.FileEdit.Text = this.GetFileName();
				}

				// Selecting the whole edit text lets the next keystroke replace it.
				this.FileEdit.SelectAll();
			}

			if (object.ReferenceEquals(this.FOnChange, null) == false) 
			{
				this.FOnChange.Invoke(this);
			}

		}

		protected internal virtual void ReadFileNames()
		{
			int Pos;
			int StartPos;
			ushort Attrs = 0;
			TFileAttr FA;
			int I;
			string S;
			TSearchRec SR = default(TSearchRec);
			// Without a handle the list cannot hold items, so the whole refresh is skipped and
			// CreateWnd performs it later.
			if (this.HandleAllocated()) 
			{
				FA = TFileAttr.ftReadOnly;
				// Walks the attribute flags from ftReadOnly up to, but not including, ftNormal. It
				// ORs the Attributes table entry for each flag whose bit is set in FileType into
				// Attrs, which becomes the FindFirst attribute filter.
				do 
				{
					if (((byte) FA < 8) && ((((byte) this.FileType & (1 << (byte) FA)) != 0))) 
					{
						Attrs = (ushort) (Attrs | Elrevia.Vcl.Units.FileCtrl.Attributes[(int) (byte) FA]);
					}

					FA = (TFileAttr) (((byte) FA) + 1);
				}
				while ((FA != TFileAttr.ftNormal));
				// FindFirst is given mask parts without a directory, so the search runs in the
				// process's current directory. That is why FDirectory is made current here.
				Elrevia.Delphi.Units.System.ChDir(this.FDirectory);
				Elrevia.Delphi.Units.System.IOCheck();
				this.Clear();
				I = 0;
				// The cursor is saved before the try block, and the finally block always restores
				// it, even when a search raises.
				TCursor SaveCursor = Elrevia.Vcl.Units.Forms.Screen.Cursor;
				try 
				{
					string LMask;
					int LLMask;
					TBitmap Bitmap;
					string Mask;
					Mask = this.get_Mask();
					LLMask = Mask == null ? 0 : Mask.Length;
					StartPos = 0;
					do 
					{
						// PosEx returns a 1-based position, so subtracting 1 gives the 0-based
						// index of the next ';'. For "*.pas;*.dfm", the first pass finds ';' at 6,
						// Pos = 5, and Copy(mask, 1, 5) yields "*.pas".
						Pos = Elrevia.Vcl.Units.StrUtils.PosEx(";", this.get_Mask(), StartPos + 1) - 1;
						if (Pos >= 0) 
						{
							LMask = Elrevia.Delphi.Units.System.Copy(this.get_Mask(), StartPos + 1, Pos - StartPos);
						}
						else
						{
							// No further ';' remains, so the rest of the mask is taken. Copy stops
							// at the string's end even though LLMask may exceed what remains.
							LMask = Elrevia.Delphi.Units.System.Copy(this.get_Mask(), StartPos + 1, LLMask);
						}

						if (Elrevia.Vcl.Units.SysUtils.FindFirst(LMask, Attrs, ref SR) == 0) 
						{
							do 
							{
								// An entry is kept when FileType includes ftNormal, or when its
								// attributes share a bit with the Attrs filter.
								if (((this.FileType & TFileType.ftNormal) != 0) || (((SR.Attr & Attrs) != 0))) 
								{
									// Entries with bit 16 of their attributes set are listed as
									// "[name]". They receive DirBMP only when glyphs are on at
									// read time, so turning ShowGlyphs on later leaves them
									// without a glyph until the next reread.
									if ((SR.Attr & 16) != 0) 
									{
										I = this.Items.Add(Elrevia.Vcl.Units.SysUtils.Format("[%s]", new object[] {SR.Name}));
										if (this.ShowGlyphs) 
										{
											this.Items.set_Objects(I, this.DirBMP);
										}

									}
									else
									{
										// The extension is lower-cased, so "RUN.EXE" matches
										// ".exe". The four listed extensions get ExeBMP; every
										// other file gets UnknownBMP.
										S = Elrevia.Vcl.Units.SysUtils.AnsiLowerCase(Elrevia.Vcl.Units.SysUtils.ExtractFileExt(SR.Name));
										Bitmap = this.UnknownBMP;
										if ((Elrevia.Delphi.Units.System.CompareStr(S, ".exe") == 0) || ((Elrevia.Delphi.Units.System.CompareStr(S, ".com") == 0) || ((Elrevia.Delphi.Units.System.CompareStr(S, ".bat") == 0) || ((Elrevia.Delphi.Units.System.CompareStr(S, ".pif") == 0))))) 
										{
											Bitmap = this.ExeBMP;
										}

										I = this.Items.AddObject(SR.Name, Bitmap);
									}

								}

								if (I == 100) 
								{
									Elrevia.Vcl.Units.Forms.Screen.Cursor = unchecked((TCursor) (-11));
								}

							}
							while ((Elrevia.Vcl.Units.SysUtils.FindNext(ref SR) == 0));
							Elrevia.Vcl.Units.SysUtils.FindClose(ref SR);
						}

						// Moves Pos past the ';' so the next pass starts after it. For
						// "*.pas;*.dfm", Pos becomes 6 and the next Copy begins at character 7. A
						// ';' in the last position makes Pos reach LLMask, which ends the loop
						// instead of searching an empty pattern.
						if (Pos >= 0) 
						{
							Pos++;
							if (Pos >= LLMask) 
							{
								Pos = -1;
							}

						}

						StartPos = Pos;
					}
					while ((StartPos >= 0));
				}
				finally
				{
					Elrevia.Vcl.Units.Forms.Screen.Cursor = SaveCursor;
				}

				// Runs after every refill. The refill cleared the items, so the edit falls back to
				// showing the mask and OnChange fires.
				this.Change();
			}

		}

		protected internal override void DrawItem(int Index, TRect Rect, TOwnerDrawState State)
		{
			TBitmap Bitmap;
			int xOffset;
			TCanvas LCanvas;
			LCanvas = this.Canvas;
			LCanvas.FillRect(Rect);
			xOffset = 2;
			if (this.ShowGlyphs) 
			{
				Bitmap = this.Items.get_Objects(Index) as TBitmap;
				if (object.ReferenceEquals(Bitmap, null) == false) 
				{
					// The glyph is placed 2 pixels in from the left and centred vertically. For a
					// row from 0 to 17 and a 16-pixel bitmap, its top is (0 + 17 - 16) / 2 = 0.
					// BrushCopy treats the bitmap's bottom-left pixel colour as the colour to
					// replace.
					LCanvas.BrushCopy(Elrevia.Vcl.Units.Types.Bounds(Rect.Left + 2, (Rect.Top + Rect.Bottom - Bitmap.Height) / 2, Bitmap.Width, Bitmap.Height), Bitmap, Elrevia.Vcl.Units.Types.Bounds(0, 0, Bitmap.Width, Bitmap.Height), Bitmap.Canvas.get_Pixels(0, Bitmap.Height - 1));
					// The text starts 4 pixels past the glyph, for example at Left + 22 for a
					// 16-pixel-wide glyph. Rows without a bitmap object keep the offset of 2.
					xOffset = Bitmap.Width + 6;
				}

			}

			LCanvas.TextOut(Rect.Left + xOffset, Rect.Top, this.Items.get_Strings(Index));
		}

		protected internal override void Notification(System.ComponentModel.Component AComponent, TOperation Operation)
		{
			base.Notification(AComponent, Operation);
			// Each removed component is matched against the three linked references and the
			// matching one is nulled. This keeps Change and ApplyFilePath from reaching a
			// component that has been freed.
			if (Operation == TOperation.opRemove) 
			{
				if (object.Equals(AComponent, this.FFileEdit)) 
				{
					this.FFileEdit = null;
				}
				else if (object.Equals(AComponent, this.FDirList)) 
				{
					this.FDirList = null;
				}
				else if (object.Equals(AComponent, this.FFilterCombo)) 
				{
					this.FFilterCombo = null;
				}

			}

		}

		protected internal virtual string GetFilePath()
		{
			string result = "";
			if (Elrevia.Delphi.Units.System.CompareStr(this.GetFileName(), "") != 0) 
			{
				// Joins FDirectory and the selected item with SlashSep. When nothing is selected
				// the result is "", so FileName reads empty.
				result = Elrevia.Vcl.Units.FileCtrl.SlashSep(this.FDirectory, this.GetFileName());
			}

			return result;
		}

		public TFileListBox(System.ComponentModel.Component AOwner) : base(AOwner)
		{
			this.Width = 145;
			this.FFileType = TFileType.ftNormal;
			// The list starts in the process's current directory with mask "*.*". Items are not
			// read yet because no handle exists at this point.
			Elrevia.Delphi.Units.System.GetDir(0, ref this.FDirectory);
			this.FMask = "*.*";
			this.MultiSelect = false;
			this.FLastSel = -1;
			// Must come before ResetItemHeight, which reads ExeBMP.Height.
			this.ReadBitmaps();
			this.Sorted = true;
			// Fixed owner-draw makes the control call DrawItem for every row, which is how glyphs
			// and their offsets are painted.
			this.Style = TListBoxStyle.lbOwnerDrawFixed;
			this.ResetItemHeight();
		}

		public override void Destroy()
		{
			// The Disposed_ flag makes repeated Destroy calls do nothing. The bitmaps are freed
			// and their fields nulled before the inherited teardown runs.
			if (!this.Disposed_)
			{
				object exeObj;
				object dirObj;
				object unknownObj;
				exeObj = this.ExeBMP;
				Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref exeObj);
				this.ExeBMP = exeObj as Elrevia.Vcl.TBitmap;
				dirObj = this.DirBMP;
				Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref dirObj);
				this.DirBMP = dirObj as Elrevia.Vcl.TBitmap;
				unknownObj = this.UnknownBMP;
				Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref unknownObj);
				this.UnknownBMP = unknownObj as Elrevia.Vcl.TBitmap;
				base.Destroy();
				this.Disposed_ = true;
			}
		}

		public void Update()
		{
			// Rereads the current directory with the current mask and type, for example after
			// files change on disk.
			this.ReadFileNames();
		}

		public virtual void ApplyFilePath([In]string EditText)
		{
			string NewDir = null;
			string NewMask = null;
			char Drive = '\0';
			// Text equal to the current full FileName is ignored, as is empty text.
			if (Elrevia.Vcl.Units.SysUtils.AnsiCompareFileName(this.FileName, EditText) != 0) 
			{
				if ((EditText == null ? 0 : EditText.Length) != 0) 
				{
					// ProcessPath splits EditText into a drive letter, a directory and a trailing
					// mask or file name.
					Elrevia.Vcl.Units.FileCtrl.ProcessPath(EditText, ref Drive, ref NewDir, ref NewMask);
					if (object.ReferenceEquals(this.FDirList, null) == false) 
					{
						// With a directory list attached, the full text is passed to it and
						// SetDirectory is not called from here.
						this.FDirList.Directory = EditText;
					}
					else if (Drive != 0) 
					{
						// A drive letter is prefixed with its colon. For example, Drive 'D' and
						// NewDir "\work" give "D:\work".
						this.SetDirectory(Elrevia.Vcl.Units.SysUtils.Format("%s:%s", new object[] {Drive, NewDir}));
					}
					else
					{
						this.SetDirectory(NewDir);
					}

					// A last part that contains '*' or '?' is taken as the new mask, for example
					// "*.pas".
					if ((Elrevia.Delphi.Units.System.Pos("*", NewMask) > 0) || ((Elrevia.Delphi.Units.System.Pos("?", NewMask) > 0))) 
					{
						this.SetMask(NewMask);
					}
					else if ((NewMask == null ? 0 : NewMask.Length) > 0) 
					{
						// A plain name is selected first. If the file exists but no row was
						// selected, for instance because the mask hid it, the name itself becomes
						// the mask so the list shows just that file, and then it is selected.
						this.SetFileName(NewMask);
						if (Elrevia.Vcl.Units.SysUtils.FileExists(NewMask)) 
						{
							if (Elrevia.Delphi.Units.System.CompareStr(this.GetFileName(), "") == 0) 
							{
								this.SetMask(NewMask);
								this.SetFileName(NewMask);
							}

						}
						else
						{
							// A plain name that does not exist raises EInvalidOperation, formatted
							// with the full text that was entered.
							throw EInvalidOperation.CreateFmt(EInvalidOperation.__n2638342b4b50bc1af2eb73ee.Instance, Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Units.RTLConsts), "Elrevia.Vcl.RTLConsts:SInvalidFileName"), new object[] {EditText});
						}

					}

				}

			}

		}

		[Browsable(false)]
		public char Drive
		{
			get
			{
				char result;
				result = this.GetDrive();
				return result;
			}

			set
			{
				this.SetDrive(value);
			}
		}

		[Browsable(false)]
		public string Directory
		{
			get
			{
				string result;
				result = this.GetDirectory();
				return result;
			}

			[param: In]
			set
			{
				// Setting Directory goes through ApplyFilePath rather than SetDirectory, so the
				// text may also carry a mask or file name, and an attached directory list takes
				// part.
				this.ApplyFilePath(value);
			}
		}

		[Browsable(false)]
		public string FileName
		{
			get
			{
				string result;
				// Reading gives the full path of the selected file, while writing parses the value
				// as typed input. A value read back therefore differs from the bare item text.
				result = this.GetFilePath();
				return result;
			}

			[param: In]
			set
			{
				this.ApplyFilePath(value);
			}
		}

		[DefaultValue((short) 0)]
		[Browsable(true)]
		public TAlign Align
		{
			// From here on most properties forward to the inherited members, adding design-time
			// attributes.
			get
			{
				TAlign result;
				result = base.Align;
				return result;
			}

			set
			{
				base.Align = value;
			}
		}

		[SpecialName]
		public TAnchors get_Anchors()
		{
			TAnchors result;
			result = base.Anchors;
			return result;
		}

		[SpecialName]
		public void set_Anchors(TAnchors Value)
		{
			base.Anchors = Value;
		}

		public bool stored_Anchors()
		{
			bool result;
			result = base.stored_Anchors();
			return result;
		}

		[DefaultValue((short) (-1))]
		[Browsable(true)]
		public bool AutoComplete
		{
			get
			{
				bool result;
				result = base.AutoComplete;
				return result;
			}

			set
			{
				base.AutoComplete = value;
			}
		}

		[DefaultValue((short) 15)]
		[Browsable(true)]
		public TBevelEdges BevelEdges
		{
			get
			{
				TBevelEdges result;
				result = base.BevelEdges;
				return result;
			}

			[param: In]
			set
			{
				base.BevelEdges = value;
			}
		}

		[DefaultValue((short) 2)]
		[Browsable(true)]
		public TBevelCut BevelInner
		{
			get
			{
				TBevelCut result;
				result = base.BevelInner;
				return result;
			}

			[param: In]
			set
			{
				base.BevelInner = value;
			}
		}

		[DefaultValue((short) 0)]
		[Browsable(true)]
		public TBevelKind BevelKind
		{
			get
			{
				TBevelKind result;
				result = base.BevelKind;
				return result;
			}

			[param: In]
			set
			{
				base.BevelKind = value;
			}
		}

		[DefaultValue((short) 1)]
		[Browsable(true)]
		public TBevelCut BevelOuter
		{
			get
			{
				TBevelCut result;
				result = base.BevelOuter;
				return result;
			}

			[param: In]
			set
			{
				base.BevelOuter = value;
			}
		}

		[SpecialName]
		public TColor get_Color()
		{
			TColor result;
			result = base.Color;
			return result;
		}

		[SpecialName]
		public void set_Color(TColor Value)
		{
			base.Color = Value;
		}

		public bool stored_Color()
		{
			bool result;
			result = base.stored_Color();
			return result;
		}

		[Browsable(true)]
		public TSizeConstraints Constraints
		{
			get
			{
				TSizeConstraints result;
				result = base.Constraints;
				return result;
			}

			[param: In]
			set
			{
				base.Constraints = value;
			}
		}

		[SpecialName]
		public bool get_Ctl3D()
		{
			bool result;
			result = base.Ctl3D;
			return result;
		}

		[SpecialName]
		public void set_Ctl3D(bool Value)
		{
			base.Ctl3D = Value;
		}

		public bool stored_Ctl3D()
		{
			bool result;
			result = base.stored_Ctl3D();
			return result;
		}

		[DefaultValue((short) -12)]
		[Browsable(true)]
		public TCursor DragCursor
		{
			get
			{
				TCursor result;
				result = base.DragCursor;
				return result;
			}

			set
			{
				base.DragCursor = value;
			}
		}

		[DefaultValue((short) 0)]
		[Browsable(true)]
		public TDragMode DragMode
		{
			get
			{
				TDragMode result;
				result = base.DragMode;
				return result;
			}

			set
			{
				base.DragMode = value;
			}
		}

		[SpecialName]
		public bool get_Enabled()
		{
			bool result;
			result = base.Enabled;
			return result;
		}

		[SpecialName]
		public void set_Enabled(bool Value)
		{
			base.Enabled = Value;
		}

		public bool stored_Enabled()
		{
			bool result;
			result = base.stored_Enabled();
			return result;
		}

		[DefaultValue((short) (-1))]
		[Browsable(true)]
		public bool ExtendedSelect
		{
			get
			{
				bool result;
				result = base.ExtendedSelect;
				return result;
			}

			set
			{
				base.ExtendedSelect = value;
			}
		}

		[Browsable(true)]
		public TEdit FileEdit
		{
			get
			{
				TEdit result;
				result = this.FFileEdit;
				return result;
			}

			set
			{
				// SetFileEdit also registers for removal notices and fills the new edit with the
				// selection or mask.
				this.SetFileEdit(value);
			}
		}

		[DefaultValue((short) 64)]
		[Browsable(true)]
		public TFileType FileType
		{
			get
			{
				TFileType result;
				result = this.FFileType;
				return result;
			}

			set
			{
				// A different value triggers a full reread through SetFileType.
				this.SetFileType(value);
			}
		}

		[SpecialName]
		public TFont get_Font()
		{
			TFont result;
			result = base.Font;
			return result;
		}

		[SpecialName]
		public void set_Font(TFont Value)
		{
			base.Font = Value;
		}

		public bool stored_Font()
		{
			bool result;
			result = base.stored_Font();
			return result;
		}

		[DefaultValue((short) 3)]
		[Browsable(true)]
		public TImeMode ImeMode
		{
			get
			{
				TImeMode result;
				result = base.ImeMode;
				return result;
			}

			set
			{
				base.ImeMode = value;
			}
		}

		[Browsable(true)]
		[TImeName]
		public string ImeName
		{
			[return: TImeName]
			get
			{
				string result;
				result = base.ImeName;
				return result;
			}

			[param: TImeName]
			set
			{
				base.ImeName = value;
			}
		}

		[DefaultValue((short) 0)]
		[Browsable(true)]
		public bool IntegralHeight
		{
			get
			{
				bool result;
				result = base.IntegralHeight;
				return result;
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
				int result;
				result = base.ItemHeight;
				return result;
			}

			set
			{
				// ResetItemHeight writes this as well, and its value overrides earlier assignments
				// after font or glyph changes.
				base.ItemHeight = value;
			}
		}

		[SpecialName]
		public string get_Mask()
		{
			string result;
			result = this.FMask;
			return result;
		}

		[SpecialName]
		public void set_Mask([In]string NewMask)
		{
			// Goes through SetMask, so a changed mask rereads the list at once.
			this.SetMask(NewMask);
		}

		public bool stored_Mask()
		{
			bool result;
			// Lets design-time streaming skip the mask while it equals "*.*".
			result = this.IsMaskStored();
			return result;
		}

		[DefaultValue((short) 0)]
		[Browsable(true)]
		public bool MultiSelect
		{
			get
			{
				bool result;
				result = base.MultiSelect;
				return result;
			}

			set
			{
				base.MultiSelect = value;
			}
		}

		[DefaultValue((short) 0)]
		[Browsable(true)]
		public bool ParentColor
		{
			get
			{
				bool result;
				result = base.ParentColor;
				return result;
			}

			set
			{
				base.ParentColor = value;
			}
		}

		[DefaultValue((short) (-1))]
		[Browsable(true)]
		public bool ParentCtl3D
		{
			get
			{
				bool result;
				result = base.ParentCtl3D;
				return result;
			}

			set
			{
				base.ParentCtl3D = value;
			}
		}

		[DefaultValue((short) (-1))]
		[Browsable(true)]
		public bool ParentFont
		{
			get
			{
				bool result;
				result = base.ParentFont;
				return result;
			}

			set
			{
				base.ParentFont = value;
			}
		}

		[DefaultValue((short) (-1))]
		[Browsable(true)]
		public bool ParentShowHint
		{
			get
			{
				bool result;
				result = base.ParentShowHint;
				return result;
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
				TPopupMenu result;
				result = base.PopupMenu;
				return result;
			}

			set
			{
				base.PopupMenu = value;
			}
		}

		[DefaultValue((short) 0)]
		[Browsable(true)]
		public bool ShowGlyphs
		{
			get
			{
				bool result;
				result = this.FShowGlyphs;
				return result;
			}

			set
			{
				// SetShowGlyphs only enlarges rows and repaints. Glyphs for directory rows are
				// attached during ReadFileNames, so those rows need a reread to get them.
				this.SetShowGlyphs(value);
			}
		}

		[SpecialName]
		public bool get_ShowHint()
		{
			bool result;
			result = base.ShowHint;
			return result;
		}

		[SpecialName]
		public void set_ShowHint(bool Value)
		{
			base.ShowHint = Value;
		}

		public bool stored_ShowHint()
		{
			bool result;
			result = base.stored_ShowHint();
			return result;
		}

		[DefaultValue((short) (-1))]
		[Browsable(true)]
		public TTabOrder TabOrder
		{
			get
			{
				TTabOrder result;
				result = base.TabOrder;
				return result;
			}

			set
			{
				base.TabOrder = value;
			}
		}

		[DefaultValue((short) (-1))]
		[Browsable(true)]
		public bool TabStop
		{
			get
			{
				bool result;
				result = base.TabStop;
				return result;
			}

			set
			{
				base.TabStop = value;
			}
		}

		[SpecialName]
		public bool get_Visible()
		{
			bool result;
			result = base.Visible;
			return result;
		}

		[SpecialName]
		public void set_Visible(bool Value)
		{
			base.Visible = Value;
		}

		public bool stored_Visible()
		{
			bool result;
			result = base.stored_Visible();
			return result;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public TNotifyEvent get_OnChange()
		{
			TNotifyEvent result;
			result = this.FOnChange;
			return result;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnChange(TNotifyEvent Value)
		{
			this.FOnChange = Value;
		}

		public event Elrevia.Vcl.TNotifyEvent OnChange
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				// Holds a single handler. Adding a handler replaces any earlier one instead of
				// chaining them.
				this.set_OnChange(value);
			}

			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				// Clears the handler only when the handler being removed is the one currently
				// stored. Removing any other handler leaves it in place.
				if (object.Equals(this.FOnChange, value))
				{
					this.set_OnChange(null);
				}
			}

		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public TNotifyEvent get_OnClick()
		{
			TNotifyEvent result;
			result = base.OnClick;
			return result;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnClick(TNotifyEvent Value)
		{
			// The event accessors below forward to the inherited events. Each one is marked
			// synchronized like the OnChange accessors.
			base.OnClick = Value;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public bool stored_OnClick()
		{
			bool result;
			result = base.stored_OnClick();
			return result;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public TContextPopupEvent get_OnContextPopup()
		{
			TContextPopupEvent result;
			result = base.OnContextPopup;
			return result;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnContextPopup(TContextPopupEvent Value)
		{
			base.OnContextPopup = Value;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public TNotifyEvent get_OnDblClick()
		{
			TNotifyEvent result;
			result = base.OnDblClick;
			return result;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnDblClick(TNotifyEvent Value)
		{
			base.OnDblClick = Value;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public TDragDropEvent get_OnDragDrop()
		{
			TDragDropEvent result;
			result = base.OnDragDrop;
			return result;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnDragDrop(TDragDropEvent Value)
		{
			base.OnDragDrop = Value;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public TDragOverEvent get_OnDragOver()
		{
			TDragOverEvent result;
			result = base.OnDragOver;
			return result;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnDragOver(TDragOverEvent Value)
		{
			base.OnDragOver = Value;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public TEndDragEvent get_OnEndDrag()
		{
			TEndDragEvent result;
			result = base.OnEndDrag;
			return result;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnEndDrag(TEndDragEvent Value)
		{
			base.OnEndDrag = Value;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public TNotifyEvent get_OnEnter()
		{
			TNotifyEvent result;
			result = base.OnEnter;
			return result;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnEnter(TNotifyEvent Value)
		{
			base.OnEnter = Value;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public TNotifyEvent get_OnExit()
		{
			TNotifyEvent result;
			result = base.OnExit;
			return result;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnExit(TNotifyEvent Value)
		{
			base.OnExit = Value;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public TKeyEvent get_OnKeyDown()
		{
			TKeyEvent result;
			result = base.OnKeyDown;
			return result;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnKeyDown(TKeyEvent Value)
		{
			base.OnKeyDown = Value;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public TKeyPressEvent get_OnKeyPress()
		{
			TKeyPressEvent result;
			result = base.OnKeyPress;
			return result;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnKeyPress(TKeyPressEvent Value)
		{
			base.OnKeyPress = Value;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public TKeyEvent get_OnKeyUp()
		{
			TKeyEvent result;
			result = base.OnKeyUp;
			return result;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnKeyUp(TKeyEvent Value)
		{
			base.OnKeyUp = Value;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public TMouseActivateEvent get_OnMouseActivate()
		{
			TMouseActivateEvent result;
			result = base.OnMouseActivate;
			return result;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnMouseActivate(TMouseActivateEvent Value)
		{
			base.OnMouseActivate = Value;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public TMouseEvent get_OnMouseDown()
		{
			TMouseEvent result;
			result = base.OnMouseDown;
			return result;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnMouseDown(TMouseEvent Value)
		{
			base.OnMouseDown = Value;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public TNotifyEvent get_OnMouseEnter()
		{
			TNotifyEvent result;
			result = base.OnMouseEnter;
			return result;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnMouseEnter(TNotifyEvent Value)
		{
			base.OnMouseEnter = Value;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public TNotifyEvent get_OnMouseLeave()
		{
			TNotifyEvent result;
			result = base.OnMouseLeave;
			return result;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnMouseLeave(TNotifyEvent Value)
		{
			base.OnMouseLeave = Value;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public TMouseMoveEvent get_OnMouseMove()
		{
			TMouseMoveEvent result;
			result = base.OnMouseMove;
			return result;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnMouseMove(TMouseMoveEvent Value)
		{
			base.OnMouseMove = Value;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public TMouseEvent get_OnMouseUp()
		{
			TMouseEvent result;
			result = base.OnMouseUp;
			return result;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnMouseUp(TMouseEvent Value)
		{
			base.OnMouseUp = Value;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public TStartDragEvent get_OnStartDrag()
		{
			TStartDragEvent result;
			result = base.OnStartDrag;
			return result;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnStartDrag(TStartDragEvent Value)
		{
			// Drag-start handlers are stored on the base control like the other inherited events.
			base.OnStartDrag = Value;
		}
	}

}
