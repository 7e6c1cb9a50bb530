/*
 * Wraps the Windows Open, Save and Color common dialogs as components. When ExplorerHook receives
 * WM_INITDIALOG it stores the dialog handle in FHandle and subclasses the window. From then on
 * WndProc turns CDN notifications into the OnCanClose, OnSelectionChange, OnFolderChange,
 * OnTypeChange and OnIncludeItem events, and the FileName and FilterIndex getters read live values
 * from the window. On CDN_FILEOK the returned file buffer is split into Files and FileName, the
 * close handler runs, and Files is cleared again. TSaveDialog inherits all of this and only
 * launches GetSaveFileName instead. TColorDialog marshals a CHOOSECOLOR structure and a 16-entry
 * custom color array to unmanaged memory, then copies the chosen color and the custom colors back.
 */
using Elrevia.Delphi;
using Elrevia.Delphi.System;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.CommDlg;
using Elrevia.Vcl.Controls;
using Elrevia.Vcl.Forms;
using Elrevia.Vcl.Graphics;
using Elrevia.Vcl.Messages;
using Elrevia.Vcl.StdCtrls;
using Elrevia.Vcl.Windows;
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Elrevia.Vcl.Dialogs {
	/// <summary>The open dialog box.</summary>
	public partial class TOpenDialog : Elrevia.Vcl.Dialogs.TCommonDialog {
		/// <summary>
		/// Owned by the dialog and freed in Dispose; the HistoryList setter copies into it with
		/// Assign, so callers never replace this list object.
		/// </summary>
		private Elrevia.Vcl.Classes.TStrings FHistoryList;
		private TOpenOptions FOptions;
		private TOpenOptionsEx FOptionsEx ;
		/// <summary>
		/// Filled from the dialog's file buffer by GetFileNames during CDN_FILEOK, cleared by
		/// CanClose once the close handler has run, and freed in Dispose.
		/// </summary>
		private Elrevia.Vcl.Classes.TStringList FFiles;
		private TFileEditStyle FFileEditStyle ;
		/// <summary>
		/// Filter index used while no dialog window exists; once FHandle is nonzero, GetFilterIndex
		/// reports asx instead, which WndProc updates on CDN_TYPECHANGE.
		/// </summary>
		private int FFilterIndex ;
		/// <summary>
		/// Holds the delegate for ExplorerHook, assigned in the constructor, so that delegate stays
		/// reachable for as long as this dialog object is.
		/// </summary>
		private Elrevia.Vcl.CommDlg.TFNCommDlgHook FHookProc ;
		/// <summary>
		/// Consumes a FileEditStyle identifier from a stream and discards it; DefineProperties
		/// registers it with no writer, so the value is read but never written back.
		/// </summary>
		internal void ReadFileEditStyle(Elrevia.Vcl.Classes.TReader Reader) => Reader.ReadIdent();

		internal void SetHistoryList(Elrevia.Vcl.Classes.TStrings Value) => FHistoryList.Assign(Value);

		/// <summary>
		/// Drops one trailing path delimiter unless the character before it is a colon, so a drive
		/// root keeps its delimiter. Positions are 1-based: for "C:\Temp\" P is 8, the final
		/// backslash; position 7 is 'p', not ':', so P becomes 7 and "C:\Temp" is stored. For "C:\"
		/// position 2 is ':', so all three characters are kept.
		/// </summary>
		internal void SetInitialDir(string Value) {
			int P = Value?.Length ?? 0;
			if (P > 1
					&& Elrevia.Vcl.Units.SysUtils.IsPathDelimiter(Value, P)
					&& ! Elrevia.Vcl.Units.SysUtils.IsDelimiter(":", Value, P - 1)) {
				P--;
			}
			asy = (Elrevia.Delphi.Units.System.Copy(Value, 1, P));
		}

		/// <summary>
		/// While the window exists and new-style controls are on, this asks the parent window for
		/// the current path with CDM_GETFILEPATH into a 260-character buffer and cuts the text at
		/// the first null. Otherwise it returns the stored asz. If no null is found, the text is
		/// returned as received.
		/// </summary>
		[return: Elrevia.Vcl.SysUtils.TFileName]
		internal string GetFileName() {
			string Result = default;
			int P = default;
			if (Elrevia.Vcl.Controls.Unit.NewStyleControls && (FHandle != 0U)) {
				Elrevia.Vcl.Messages.Unit.SendGetTextMessage(Elrevia.Vcl.Windows.Unit.GetParent(FHandle), Elrevia.Vcl.CommDlg.Unit.CDM_GETFILEPATH, 260, ref Result, 260, false);
				// Pos is 1-based, so a null found at position 12 leaves the 11 characters before
				// it.
				P = Elrevia.Delphi.Units.System.Pos("\0", Result);
				if (P > 0) {
					return Elrevia.Delphi.Units.System.Copy(Result, 1, P - 1);
				}
			} else {
				return asz;
			}
			return Result;
		}

		/// <summary>
		/// Reads asx while the window is live, because the user can switch filters there. The
		/// FilterIndex setter writes only FFilterIndex, so a value set while FHandle is nonzero is
		/// not what this getter reports.
		/// </summary>
		internal int GetFilterIndex() {
			if (FHandle != 0U) {
				return asx;
			} else {
				return FFilterIndex;
			}
		}

		/// <summary>Called when the dialog box is closing, allows event handlers to keep the dialog box open.</summary>
		protected internal bool CanClose(ref Elrevia.Vcl.CommDlg.tagOFN OpenFileName) {
			bool Result;
			// GetFileNames must run first so an OnCanClose handler can read Files and FileName for
			// the name being accepted.
			GetFileNames(ref OpenFileName);
			Result = DoCanClose();
			// Clearing afterwards keeps Files from growing when CDN_FILEOK arrives again after a
			// handler refused to close.
			FFiles.Clear();
			return Result;
		}

		/// <summary>Calls the OnCanClose event.</summary>
		protected internal virtual bool DoCanClose() {
			bool Result;
			// Defaults to allowing the close; a handler sets the flag to false to keep the dialog
			// open.
			Result = true;
			if (atf != null) {
				atf(this, ref Result);
			}
			return Result;
		}

		/// <summary>
		/// Runs the system open-file dialog on the prepared structure; TSaveDialog overrides only
		/// this call.
		/// </summary>
		protected internal override  Elrevia.Delphi.LongBool LaunchDialog(nint DialogData) => Elrevia.Vcl.CommDlg.Unit.GetOpenFileName(DialogData);

		/// <summary>Called when a file is selected in the Windows Explorer dialog box. Triggers the OnSelectionChange event handler.</summary>
		protected internal virtual void DoSelectionChange() {
			// DoSelectionChange, DoFolderChange and DoTypeChange forward to their single handler
			// only when one is set; WndProc calls them for CDN_SELCHANGE, CDN_FOLDERCHANGE and
			// CDN_TYPECHANGE.
			if (atc != null) {
				atc(this);
			}
		}

		/// <summary>Called when the directory changed. Triggers the OnFolderChange event handler.</summary>
		protected internal virtual void DoFolderChange() {
			if (atd != null) {
				atd(this);
			}
		}

		/// <summary>Called when the selected file type filter changes. Triggers the OnTypeChange event handler.</summary>
		protected internal virtual void DoTypeChange() {
			if (ate != null) {
				ate(this);
			}
		}

		/// <summary>Called for each item before it is listed. Triggers the OnIncludeItem event handler.</summary>
		protected internal virtual void DoIncludeItem(
				[In]
				[TOFNotifyEx]
				Elrevia.Vcl.CommDlg._OFNOTIFYEX OFN,
				ref bool Include) {
			// Include arrives as true from WndProc; a handler clears it to hide the item.
			if (atg != null) {
				atg(OFN, ref Include);
			}
		}

		/// <summary>Declares properties to be streamed.</summary>
		protected internal override void DefineProperties(Elrevia.Vcl.Classes.TFiler Filer) {
			base.DefineProperties(Filer);
			Filer.DefineProperty("FileEditStyle", ReadFileEditStyle, null, false);
		}

		/// <summary>Fills the file name and the list of selected files from the dialog data.</summary>
		protected internal void GetFileNames(ref Elrevia.Vcl.CommDlg.tagOFN OpenFileName) {
			// The separator decides how ExtractFileNames splits the buffer. Names are split on
			// nulls, except with multi-select under the old-style dialog or without new-style
			// controls, where they are split on spaces.
			ca FS = default;
			FS.Separator = '\0';
			if ((FOptions & TOpenOptions.ofAllowMultiSelect) != 0) {
				if (((FOptions & TOpenOptions.ofOldStyleDialog) != 0)
						|| ! Elrevia.Vcl.Controls.Unit.NewStyleControls) {
					FS.Separator = ' ';
				}
			}
			if ((FOptions & TOpenOptions.ofAllowMultiSelect) != 0) {
				// MaxLen is in bytes: nMaxFile characters times the system character size, so 260
				// characters with 2-byte characters gives 520. FileName then takes the first entry
				// added to Files.
				ExtractFileNames(this, ref FS, OpenFileName.lpstrFile, (int)OpenFileName.nMaxFile * Marshal.SystemDefaultCharSize);
				asz = FFiles.get_Strings(0);
			} else {
				// With single selection the buffer holds one null-terminated path, stored both as
				// FileName and as the only entry of Files.
				asz = Marshal.PtrToStringAuto(OpenFileName.lpstrFile);
				FFiles.Add(asz);
			}
		}

		/// <summary>Determines, in dialog-box client coordinates, the area the dialog box will not cover.</summary>
		protected internal virtual Elrevia.Vcl.Types.TRect GetStaticRect() {
			Elrevia.Vcl.Types.TRect Result;
			// Explorer-style dialogs report the rectangle of the stc32 placeholder control,
			// converted from screen to dialog client coordinates. The old-style dialog reports its
			// whole client area, and EmptyRect is returned before a window handle exists.
			if (FHandle != 0U) {
				if ((Options & TOpenOptions.ofOldStyleDialog) == 0) {
					Elrevia.Vcl.Windows.Unit.GetWindowRect(Elrevia.Vcl.Windows.Unit.GetDlgItem(FHandle, Elrevia.Vcl.Units.Dlgs.stc32), out Result);
					// A source window of 0 maps from screen coordinates, and the count 2 converts
					// both corners of the rectangle.
					Elrevia.Vcl.Windows.Unit.MapWindowPoints(0U, FHandle, ref Result, 2U);
				} else {
					Elrevia.Vcl.Windows.Unit.GetClientRect(FHandle, out Result);
				}
			} else {
				Result = Elrevia.Vcl.Types.Unit.EmptyRect;
			}
			return Result;
		}

		protected internal override void WndProc(ref Elrevia.Vcl.Messages.TMessage Message) {
			int NewIndex;
			bool Include;

			{
				// Starts at 0 so that only the notifications handled below return a non-zero
				// result.
				Message.Result = 0;
				// For the Explorer-style dialog, WM_INITDIALOG returns here without reaching
				// base.WndProc.
				if ((Message.Msg == Elrevia.Vcl.Windows.Unit.WM_INITDIALOG)
						&& ((Options & TOpenOptions.ofOldStyleDialog) == 0)) {
					return;
				}
				if (Message.Msg == Elrevia.Vcl.Windows.Unit.WM_NOTIFY) {
					// Only the header code is needed to choose the case; the full tagOFN or
					// _OFNOTIFYEX is marshalled just in the cases that use it.
					var OFN1 = (Elrevia.Vcl.CommDlg._OFNOTIFY)Marshal.PtrToStructure((IntPtr)Message.LParam, typeof(Elrevia.Vcl.CommDlg._OFNOTIFY));
					Elrevia.Vcl.CommDlg.tagOFN _OpenFileName;
					Elrevia.Vcl.CommDlg._OFNOTIFYEX OFN;
					switch (OFN1.hdr.code) {
						case Elrevia.Vcl.CommDlg.Unit.CDN_FILEOK :
							_OpenFileName = (Elrevia.Vcl.CommDlg.tagOFN)Marshal.PtrToStructure(OFN1.lpOFN, typeof(Elrevia.Vcl.CommDlg.tagOFN));
							// Refusing the close sets result 1 and also stores it with
							// SetWindowLong at index 0, the dialog's message result slot, which
							// keeps the dialog open with the entered name. base.WndProc is skipped
							// for this case.
							if (! CanClose(ref _OpenFileName)) {
								Message.Result = 1;
								Elrevia.Vcl.Windows.Unit.SetWindowLong(Handle, 0, Message.Result);
								return;
							}
							break;
						case Elrevia.Vcl.CommDlg.Unit.CDN_INITDONE :
							DoShow();
							break;
						case Elrevia.Vcl.CommDlg.Unit.CDN_SELCHANGE :
							DoSelectionChange();
							break;
						case Elrevia.Vcl.CommDlg.Unit.CDN_FOLDERCHANGE :
							DoFolderChange();
							break;
						case Elrevia.Vcl.CommDlg.Unit.CDN_TYPECHANGE :
							_OpenFileName = (Elrevia.Vcl.CommDlg.tagOFN)Marshal.PtrToStructure(OFN1.lpOFN, typeof(Elrevia.Vcl.CommDlg.tagOFN));
							NewIndex = (int)_OpenFileName.nFilterIndex;
							// OnTypeChange fires only when the index differs from asx. If the
							// notification reports 2 while asx is 2, nothing happens; if it
							// reports 3, asx becomes 3 first, so the handler reads FilterIndex as
							// 3.
							if (NewIndex == asx) {
								break;
							}
							asx = NewIndex;
							DoTypeChange();
							break;
						case Elrevia.Vcl.CommDlg.Unit.CDN_INCLUDEITEM :
							// A zero LParam carries no item, so the result stays 0.
							if (Message.LParam != 0) {
								OFN = (Elrevia.Vcl.CommDlg._OFNOTIFYEX)Marshal.PtrToStructure((IntPtr)Message.LParam, typeof(Elrevia.Vcl.CommDlg._OFNOTIFYEX));
								Include = true;
								DoIncludeItem(OFN, ref Include);
								// 1 keeps the item in the listing and 0 hides it.
								Message.Result = Include ? 1 : 0;
							}
							break;
					}
				}
				// Every message that did not return early, including the notifications handled
				// above, reaches the base procedure here.
				base.WndProc(ref Message);
			}
		}

		/// <summary>Creates an instance of TOpenDialog.</summary>
		public TOpenDialog(Component AOwner)
		: base(AOwner) {
			FHistoryList = new Elrevia.Vcl.Classes.TStringList();
			FOptions = TOpenOptions.ofHideReadOnly | TOpenOptions.ofEnableSizing;
			FOptionsEx = default(TOpenOptionsEx);
			FFiles = new Elrevia.Vcl.Classes.TStringList();
			// Filter indexes start at 1, the first description and pattern pair.
			FFilterIndex = 1;
			FFileEditStyle = TFileEditStyle.fsEdit;
			FHookProc = this.ExplorerHook;
		}

		public override void Dispose() {
			// Disposed_ keeps a second call from freeing the lists twice.
			if (! Disposed_) {
				FFiles.Free();
				FHistoryList.Free();
				base.Dispose();
				Disposed_ = true;
			}
		}

		/// <summary>Dialog hook procedure for the Explorer-style dialog box.</summary>
		public uint ExplorerHook(
				[Elrevia.Vcl.Windows .HWND]
				uint Wnd,
				uint Msg,
				int WParam,
				int LParam) {
			uint Result;
			Result = 0;
			if (Msg == Elrevia.Vcl.Windows.Unit.WM_INITDIALOG) {
				// Storing Wnd in FHandle switches GetFileName, GetFilterIndex and GetStaticRect to
				// querying the live dialog.
				FHandle = Wnd;
				// Subclasses the dialog window with this component's window procedure, keeps the
				// previous procedure in FPrevWndProc, and forwards WM_INITDIALOG to the new one.
				FPrevWndProc = Elrevia.Vcl.Windows.Unit.SetWindowLong(Wnd, Elrevia.Vcl.Windows.Unit.GWL_WNDPROC, Unit_WndProcPtr);
				Elrevia.Vcl.Windows.Unit.CallWindowProc(Unit_WndProcPtr, Wnd, Msg, WParam, LParam);
			} else if (Msg == Elrevia.Vcl.Windows.Unit.WM_NOTIFY) {
				var header = (Elrevia.Vcl.Windows.tagNMHDR)Marshal.PtrToStructure((IntPtr)LParam, typeof(Elrevia.Vcl.Windows.tagNMHDR));
				// At CDN_INITDONE the window returned for GWL_HWNDPARENT is centered. The hook
				// returns 0 for every message.
				if (header.code == Elrevia.Vcl.CommDlg.Unit.CDN_INITDONE) {
					Unit.CenterWindow((uint)Elrevia.Vcl.Windows.Unit.GetWindowLong(Wnd, Elrevia.Vcl.Windows.Unit.GWL_HWNDPARENT));
				}
			}
			return Result;
		}

		/// <summary>Determines how files are to be edited in the Windows Explorer open dialog box style. </summary>
		[Browsable(false)]
		public TFileEditStyle FileEditStyle { get => FFileEditStyle; set => FFileEditStyle = value; }

		/// <summary>Contains the names of all selected files.</summary>
		[Browsable(false)]
		public Elrevia.Vcl.Classes.TStrings Files => FFiles;

		/// <summary>Contains the names of the last files selected.</summary>
		[Browsable(false)]
		public Elrevia.Vcl.Classes.TStrings HistoryList { get => FHistoryList; set => SetHistoryList(value); }

		/// <summary>Specifies the extension to use for the selected file name if none is supplied by the user.</summary>
		[Browsable(true)]
		public string DefaultExt { get => d; set => d = value; }

		/// <summary>Contains the path and name of the file to open,</summary>
		[Elrevia.Vcl.SysUtils.TFileName]
		[Browsable(true)]
		public string FileName { [return: Elrevia.Vcl.SysUtils.TFileName]get => GetFileName(); [param: Elrevia.Vcl.SysUtils.TFileName]set => asz = value; }

		/// <summary>File filter specifications for the types of files to view.</summary>
		[Browsable(true)]
		public string Filter { get => asv; set => asv = value; }

		/// <summary>Current selected filter in the Filter property.</summary>
		[DefaultValue(1)]
		[Browsable(true)]
		public int FilterIndex { get => GetFilterIndex(); set => FFilterIndex = value; }

		/// <summary>Directory shown when the dialog box opens.</summary>
		[Browsable(true)]
		public string InitialDir {
			get {
				return asy;
			}
			[param: In]
			set => SetInitialDir(value);
		}

		/// <summary>Options to use with the Windows Explorer dialog box.</summary>
		[DefaultValue(524292)]
		[Browsable(true)]
		public TOpenOptions Options { get => FOptions; set => FOptions = value; }

		/// <summary>Specify open options in the Windows Explorer open dialog box.</summary>
		[Browsable(true)]
		[DefaultValue((short)(0))]
		public TOpenOptionsEx OptionsEx { get => FOptionsEx; set => FOptionsEx = value; }

		/// <summary>Used to set a title for the dialog box.</summary>
		[Browsable(true)]
		public string Title { get => c; set => c = value; }

		/// <summary>
		/// Each event keeps a single handler: add replaces any handler already set, and remove
		/// clears it only when given the same reference. The accessors are synchronized on the
		/// instance.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public Elrevia.Vcl.Forms.TCloseQueryEvent get_OnCanClose() => atf;

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnCanClose(Elrevia.Vcl.Forms.TCloseQueryEvent Value) => atf = Value;

		/// <summary>Occurs when the open dialog box closes, but before it returns control to the application.</summary>
		public event Elrevia.Vcl.Forms.TCloseQueryEvent OnCanClose { [MethodImpl(MethodImplOptions.Synchronized)]
add => set_OnCanClose(value); [MethodImpl(MethodImplOptions.Synchronized)]
 remove { if (ReferenceEquals(get_OnCanClose(), value)) { set_OnCanClose(null); } } }

		/// <summary>
		/// Same single-handler pattern; DoFolderChange reads this field.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public Elrevia.Vcl.Classes.TNotifyEvent get_OnFolderChange() => atd;

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnFolderChange(Elrevia.Vcl.Classes.TNotifyEvent Value) => atd = Value;

		/// <summary>Occurs when the current directory changes.</summary>
		public event Elrevia.Vcl.Classes.TNotifyEvent OnFolderChange { [MethodImpl(MethodImplOptions.Synchronized)]
add => set_OnFolderChange(value); [MethodImpl(MethodImplOptions.Synchronized)]
 remove { if (ReferenceEquals(get_OnFolderChange(), value)) { set_OnFolderChange(null); } } }

		/// <summary>
		/// Same single-handler pattern; DoSelectionChange reads this field.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public Elrevia.Vcl.Classes.TNotifyEvent get_OnSelectionChange() => atc;

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnSelectionChange(Elrevia.Vcl.Classes.TNotifyEvent Value) => atc = Value;

		/// <summary>Occurs when the selected file changes.</summary>
		public event Elrevia.Vcl.Classes.TNotifyEvent OnSelectionChange { [MethodImpl(MethodImplOptions.Synchronized)]
add => set_OnSelectionChange(value); [MethodImpl(MethodImplOptions.Synchronized)]
 remove { if (ReferenceEquals(get_OnSelectionChange(), value)) { set_OnSelectionChange(null); } } }

		/// <summary>
		/// Same single-handler pattern; DoTypeChange reads this field, and WndProc calls it only
		/// after a real index change.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public Elrevia.Vcl.Classes.TNotifyEvent get_OnTypeChange() => ate;

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnTypeChange(Elrevia.Vcl.Classes.TNotifyEvent Value) => ate = Value;

		/// <summary>Occurs when the user selects another item in the Files of type edit box.</summary>
		public event Elrevia.Vcl.Classes.TNotifyEvent OnTypeChange { [MethodImpl(MethodImplOptions.Synchronized)]
add => set_OnTypeChange(value); [MethodImpl(MethodImplOptions.Synchronized)]
 remove { if (ReferenceEquals(get_OnTypeChange(), value)) { set_OnTypeChange(null); } } }

		/// <summary>
		/// Same single-handler pattern; DoIncludeItem reads this field for every CDN_INCLUDEITEM
		/// with a non-zero LParam.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public TIncludeItemEvent get_OnIncludeItem() => atg;

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnIncludeItem(TIncludeItemEvent Value) => atg = Value;

		/// <summary>Occurs before an item is listed in the dialog box.</summary>
		public event TIncludeItemEvent OnIncludeItem { [MethodImpl(MethodImplOptions.Synchronized)]
add => set_OnIncludeItem(value); [MethodImpl(MethodImplOptions.Synchronized)]
 remove { if (ReferenceEquals(get_OnIncludeItem(), value)) { set_OnIncludeItem(null); } } }

		/// <summary>
		/// Runs Unit's static constructor before TOpenDialog is first used.
		/// </summary>
		static TOpenDialog() => RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);

		/// <summary>
		/// Reads characters from byte offset Start until the separator, a null or MaxLen, and
		/// returns the offset just past the separator. An empty token makes the return value
		/// MaxLen, so every later read yields an empty name and the list ends. With 2-byte
		/// characters, reading "C:\d" and a null from offset 0 gives Name "C:\d" and returns 10.
		/// </summary>
		private static int ReadNextFileName(
				[System.Runtime.InteropServices.In]
				ref ca FS,
				nint Buffer,
				int Start,
				int MaxLen,
				[Elrevia.Vcl.SysUtils.TFileName]
				ref string Name) {
			int P;
			char C;
			Name = "";
			P = Start;
			while (P < MaxLen) {
				// Characters are one or two bytes wide depending on the system character size,
				// matching the step that advances P.
				if (Marshal.SystemDefaultCharSize == 1) {
					C = (char)Marshal.ReadByte(Buffer, P);
				} else {
					C = (char)Marshal.ReadInt16(Buffer, P);
				}
				if ((C == FS.Separator) || (C == '\0')) {
					if (P == Start) {
						P = MaxLen;
					} else {
						P += Marshal.SystemDefaultCharSize;
					}
					break;
				}
				Name += C;
				P += Marshal.SystemDefaultCharSize;
			}
			return P;
		}

		/// <summary>
		/// The first token is the directory, or the full path when only one file was picked; later
		/// tokens are names joined to that directory. With a null separator, "C:\d", null, "a.txt",
		/// null, "b.txt" and two nulls yields C:\d\a.txt and C:\d\b.txt.
		/// </summary>
		private static void ExtractFileNames(
				[System.Runtime.InteropServices.In]
				TOpenDialog Self,
				[System.Runtime.InteropServices.In]
				ref ca FS,
				nint Buffer,
				int MaxLen) {
			int P = 0;
			string DirName = default;
			string Name = default;
			P = ReadNextFileName(ref FS, Buffer, P, MaxLen, ref DirName);
			P = ReadNextFileName(ref FS, Buffer, P, MaxLen, ref Name);
			// Reaching the else branch implies DirName is non-empty: an empty first token moves P
			// to MaxLen, which makes Name empty too, so indexing DirName's last character stays in
			// range.
			if (string.IsNullOrEmpty(Name)) {
				Self.FFiles.Add(DirName);
			} else {
				if (DirName[DirName.Length - 1] != '\\') {
					DirName += "\\";
				}
				do {
					// Names that start with a backslash, or that are longer than three characters
					// and begin with a drive letter, colon and backslash, are kept as given; all
					// others get DirName in front.
					if ((Name[0] != '\\')
							&& ((Name.Length <= 3) || (Name[1] != ':') || (Name[2] != '\\'))) {
						Name = DirName + Name;
					}
					Self.FFiles.Add(Name);
					P = ReadNextFileName(ref FS, Buffer, P, MaxLen, ref Name);
				} while (! string.IsNullOrEmpty(Name));
			}
		}

		/// <summary>
		/// Turns a pipe-separated filter into a null-separated list ending in an extra null.
		/// "Text|*.txt" becomes Text, null, *.txt, null, null; a null or empty filter gives a
		/// single null.
		/// </summary>
		private static string FilterToNullSeparated(
				[System.Runtime.InteropServices.In]
				string Filter) {
			int P;
			string Result = "";
			if (! string.IsNullOrEmpty(Filter)) {
				Result = Filter + "\0";
				P = Result.IndexOf('|');
				while (P >= 0) {
					Result = Result.Remove(P, 1).Insert(P, "\0");
					// Searching from P + 1 skips the null just inserted at P.
					P = Result.IndexOf('|', P + 1);
				}
			}
			Result += "\0";
			return Result;
		}

		[CLSCompliant(false)]
		[ComVisible(false)]
		public partial class ka : Elrevia.Vcl.Dialogs.TCommonDialog.iw {
			/// <summary>
			/// Records TOpenDialog's type handle and links FClassParent to iw.cnt.
			/// </summary>
			public ka()
			: base() {
				FInstanceTypeHandle = typeof(TOpenDialog).TypeHandle;
				FClassParent = iw.cnt;
			}

			/// <summary>
			/// Creates the shared instance kept in cox, then forces TOpenDialog's static
			/// constructor to run.
			/// </summary>
			static ka() {
				cox = new ka();
				RuntimeHelpers.RunClassConstructor(typeof(TOpenDialog).TypeHandle);
			}

			/// <summary>
			/// Builds a TOpenDialog for the given owner.
			/// </summary>
			public override object __n44d8890f883820620ec58307(
					System.ComponentModel.Component AOwner) => new TOpenDialog(AOwner);
		}
	}

	/// <summary>The save dialog box allows the user to select drive, directory, and file name to use when saving a file.</summary>
	public partial class TSaveDialog : TOpenDialog {
		/// <summary>
		/// The only behavior TSaveDialog changes; all other handling is inherited from TOpenDialog.
		/// </summary>
		protected internal override Elrevia.Delphi.LongBool LaunchDialog(nint DialogData) => Elrevia.Vcl.CommDlg.Unit.GetSaveFileName(DialogData);

		static TSaveDialog() => RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);


		public TSaveDialog(Component AOwner)
		: base(AOwner) {
		}

		[CLSCompliant(false)]
		[ComVisible(false)]
		public partial class kb : TOpenDialog.ka {
			public kb()
			: base() {
				FInstanceTypeHandle = typeof(TSaveDialog).TypeHandle;
				// Chains to TOpenDialog.ka.cox, so TSaveDialog's parent here is the instance built
				// by ka's static constructor rather than iw.cnt.
				FClassParent = TOpenDialog.ka.cox;
			}

			static kb() {
				// Stores the shared instance in coy, then runs TSaveDialog's static constructor.
				coy = new kb();
				RuntimeHelpers.RunClassConstructor(typeof(TSaveDialog).TypeHandle);
			}

			/// <summary>
			/// Builds a TSaveDialog for the given owner.
			/// </summary>
			public override object __n44d8890f883820620ec58307(
					System.ComponentModel.Component AOwner) => new TSaveDialog(AOwner);
		}
	}

	/// <summary>The color dialog box allows the user to select colors.</summary>
	public partial class TColorDialog : TCommonDialog {
		private Elrevia.Vcl.Graphics.TColor FColor ;
		private TColorDialogOptions FOptions ;
		/// <summary>
		/// Holds entries named ColorA to ColorP whose values are hex color text; InitCustomColors
		/// and ReadCustomColors convert them to and from the unmanaged array.
		/// </summary>
		private Elrevia.Vcl.Classes.TStringList FCustomColors ;
		/// <summary>
		/// Copies entries with Assign so the owned list object stays the one freed in Dispose.
		/// </summary>
		internal void SetCustomColors(Elrevia.Vcl.Classes.TStrings value) => FCustomColors.Assign(value);

		protected internal override  Elrevia.Delphi.LongBool LaunchDialog(nint DialogData) => Elrevia.Vcl.CommDlg.Unit.ChooseColor(DialogData);

		public TColorDialog(Component AOwner)
		: base(AOwner) => FCustomColors = new Elrevia.Vcl.Classes.TStringList();

		public override void Dispose() {
			if (! Disposed_) {
				FCustomColors.Free();
				base.Dispose();
				Disposed_ = true;
			}
		}

		/// <summary>Runs the dialog box.</summary>
		public override bool Execute(
				[Elrevia.Vcl.Windows .HWND]
				uint ParentWnd) {
			bool Result;
			cc FCC = default;
			TColorDialogOption Count;
			TRedirectorWindow ColorWnd;
			nint ptr = 0;
			Elrevia.Vcl.CommDlg.tagCHOOSECOLOR ColorDlg = default;
			// Allocates the 16-entry unmanaged array that lpCustColors points to; the outer
			// finally frees it even if the dialog throws.
			InitCustomColors(this, ref FCC);
			try {
				ColorDlg.lStructSize = (uint)Marshal.SizeOf(ColorDlg.GetType());
				ColorDlg.hInstance = (uint)Elrevia.Vcl.WinUtils.Unit.HInstance();
				// CC_RGBINIT below makes the dialog open on this color.
				ColorDlg.rgbResult = (uint)Elrevia.Vcl.Graphics.Unit.ColorToRGB(FColor);
				ColorDlg.lpCustColors = FCC.CustomColorsArray;
				ColorDlg.lCustData = 0;
				ColorDlg.Flags = Elrevia.Vcl.CommDlg.Unit.CC_RGBINIT | Elrevia.Vcl.CommDlg.Unit.CC_ENABLEHOOK;
				// Each option from cdFullOpen to cdAnyColor is tested as the bit at its ordinal in
				// the low byte of FOptions. A set bit ORs in the matching ColorOptionFlags entry.
				for (Count = TColorDialogOption.cdFullOpen; Count <= TColorDialogOption.cdAnyColor; Count++) {
					if ((((byte)FOptions) & (1 << (int)Count)) != 0) {
						ColorDlg.Flags |= Unit.ColorOptionFlags[(int)Count];
					}
				}
				ColorDlg.lpTemplateName = Template;
				// A template name only takes effect with CC_ENABLETEMPLATE, and its resource
				// module replaces HInstance when FTemplateModule is set.
				if ((Template?.Length ?? 0) > 0) {
					ColorDlg.Flags |= Elrevia.Vcl.CommDlg.Unit.CC_ENABLETEMPLATE;
					if (FTemplateModule != 0) {
						ColorDlg.hInstance = (uint)FTemplateModule;
					}
				}
				ColorDlg.lpfnHook = Unit_CommDlgHookProc;
				// A new redirector window becomes the dialog's owner and carries this dialog and
				// the caller's ParentWnd.
				Unit_DefaultParent = new Elrevia.Vcl.Dialogs.TRedirectorWindow(null);
				ColorWnd = Unit_DefaultParent as TRedirectorWindow;
				ColorWnd.FCommonDialog = this;
				ColorWnd.FParentWnd = (int)ParentWnd;
				ColorDlg.hWndOwner = Unit_DefaultParent.Handle;
				// The structure is copied to unmanaged memory so that the dialog's writes, such as
				// rgbResult, can be read back.
				ptr = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(Elrevia.Vcl.CommDlg.tagCHOOSECOLOR)));
				try {
					Marshal.StructureToPtr(ColorDlg, ptr, false);
					Result = (int)TaskModalDialog(ptr) != 0;
					if (Result) {
						// The color and custom colors are copied back only on success, so a
						// cancelled dialog leaves Color and CustomColors unchanged.
						ColorDlg = (Elrevia.Vcl.CommDlg.tagCHOOSECOLOR)Marshal.PtrToStructure(ptr, typeof(Elrevia.Vcl.CommDlg.tagCHOOSECOLOR));
						FColor = (TColor)(int)ColorDlg.rgbResult;
						ReadCustomColors(this, ref FCC);
					}
				} finally {
					// DestroyStructure releases any marshalled fields inside the block before
					// FreeHGlobal releases the block itself.
					Marshal.DestroyStructure(ptr, typeof(Elrevia.Vcl.CommDlg.tagCHOOSECOLOR));
					Marshal.FreeHGlobal(ptr);
				}
			} finally {
				FreeCustomColors(ref FCC);
			}
			return Result;
		}

		/// <summary>Default color selection for the dialog box.</summary>
		[DefaultValue(0)]
		[Browsable(true)]
		public TColor Color { get => FColor; set => FColor = value; }

		/// <summary>Determines whether the dialog box uses the 3-dimensional look.</summary>
		[DefaultValue((short)(- 1))]
		[Browsable(true)]
		public bool Ctl3D { get => base.Ctl3D; set => base.Ctl3D = value; }

		/// <summary>Contains the list of custom colors displayed in the dialog box.</summary>
		[Browsable(true)]
		public Elrevia.Vcl.Classes.TStrings CustomColors { get => FCustomColors; set => SetCustomColors(value); }

		/// <summary>The Options determines various behaviors of the color dialog box.</summary>
		[Browsable(true)]
		[DefaultValue((short)(0))]
		public TColorDialogOptions Options { get => FOptions; set => FOptions = value; }




		static TColorDialog() => RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);

		/// <summary>
		/// Writes all 16 array entries back as ColorA to ColorP, each zero-padded to at least six
		/// hex digits, so a value of 255 gets four leading zeros.
		/// </summary>
		private static void ReadCustomColors(
				[System.Runtime.InteropServices.In]
				TColorDialog Self,
				[System.Runtime.InteropServices.In]
				ref cc FC) {
			int I = default;
			do {
				// I << 2 is the byte offset of entry I: entry 15 starts at byte 60.
				var _CustomColor = Marshal.ReadInt32(FC.CustomColorsArray, I << 2);
				Self.FCustomColors.set_Values("Color" + (char)('A' + I), Elrevia.Vcl.Units.SysUtils.Format("%.6x", new object[] { _CustomColor }));
				I++;
			} while (I != 16);
		}

		private static void InitCustomColors(
				[System.Runtime.InteropServices.In]
				TColorDialog Self,
				[System.Runtime.InteropServices.In]
				ref cc FC) {
			int I;
			string S;
			// 8 << 3 is 64 bytes, room for 16 four-byte entries at offsets 0 to 60.
			FC.CustomColorsArray = Marshal.AllocHGlobal(8 << 3);
			I = 0;
			do {
				S = Self.FCustomColors.get_Values("Color" + (char)('A' + I));
				if ((S?.Length ?? 0) > 0) {
					// The $ prefix makes StrToInt read the stored text as hexadecimal, matching
					// the format ReadCustomColors writes.
					Marshal.WriteInt32(FC.CustomColorsArray, I << 2, Elrevia.Vcl.Units.SysUtils.StrToInt("$" + S));
				} else {
					// Missing or empty entries are passed to the dialog as -1.
					Marshal.WriteInt32(FC.CustomColorsArray, I << 2, - 1);
				}
				I++;
			} while (I != 16);
		}

		/// <summary>
		/// Releases the array from InitCustomColors; Execute calls this in its outer finally.
		/// </summary>
		private static void FreeCustomColors(
				[System.Runtime.InteropServices.In]
				ref cc FC) => Marshal.FreeHGlobal(FC.CustomColorsArray);

		[CLSCompliant(false)]
		[ComVisible(false)]
		public partial class kc : Elrevia.Vcl.Dialogs.TCommonDialog.iw {
			public kc()
			: base() {
				// Same pattern as ka: records TColorDialog's type handle and links FClassParent to
				// iw.cnt.
				FInstanceTypeHandle = typeof(TColorDialog).TypeHandle;
				FClassParent = iw.cnt;
			}

			static kc() {
				// Stores the shared instance in coz, then runs TColorDialog's static constructor.
				coz = new kc();
				RuntimeHelpers.RunClassConstructor(typeof(TColorDialog).TypeHandle);
			}

			/// <summary>
			/// Builds a TColorDialog for the given owner.
			/// </summary>
			public override object __n44d8890f883820620ec58307(
					System.ComponentModel.Component AOwner) => new TColorDialog(AOwner);
		}
	}
}
