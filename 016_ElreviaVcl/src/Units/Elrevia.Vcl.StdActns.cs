/*
 * Finds text in edit controls and selects the match. SearchEdit gets the text length, then the
 * text, and reads both through the rich-edit message path when the control is a TCustomRichEdit.
 * That path relies on SendWPStructMessage, which copies a managed struct into unmanaged memory so
 * it can go as a message's WParam. SearchBuf then finds the match, and the selection is moved onto
 * it. The static constructor runs Initialize once, before any member is first used.
 */
using System;
using System.Runtime.InteropServices;
using static Elrevia.Vcl.Units.Classes;
using static Elrevia.Vcl.Units.Controls;
using static Elrevia.Vcl.Units.Forms;
using static Elrevia.Vcl.Units.Windows;
using static Elrevia.Vcl.Units.ComCtrls;
using static Elrevia.Vcl.Units.Dialogs;
using static Elrevia.Vcl.Units.ImgList;
using static Elrevia.Vcl.Units.ActnList;
using static Elrevia.Vcl.Units.ActiveX;
using static Elrevia.Vcl.Units.Messages;
using static Elrevia.Vcl.Units.ShellAPI;
using static Elrevia.Vcl.Units.StdCtrls;
using static Elrevia.Vcl.Units.StrUtils;
using static Elrevia.Vcl.Units.Consts;
using static Elrevia.Vcl.Units.ShlObj;
using static Elrevia.Vcl.Units.RichEdit;
using static Elrevia.Vcl.Units.Types;
using static Elrevia.Vcl.Units.SysUtils;

namespace Elrevia.Vcl.Units {
	public sealed class StdActns {
		#region Classes
		/// <summary>
		/// Holds one private static field for each standard action type, browse option type and
		/// callback type, all grouped under one nested class.
		/// </summary>
		private static class StandardActionRegistry {
			#region Properties
			private static Elrevia.Vcl.THintAction THintAction;
			private static Elrevia.Vcl.TEditAction TEditAction;
			private static Elrevia.Vcl.TEditCut TEditCut;
			private static Elrevia.Vcl.TEditCopy TEditCopy;
			private static Elrevia.Vcl.TEditPaste TEditPaste;
			private static Elrevia.Vcl.TEditSelectAll TEditSelectAll;
			private static Elrevia.Vcl.TEditUndo TEditUndo;
			private static Elrevia.Vcl.TEditDelete TEditDelete;
			private static Elrevia.Vcl.TWindowAction TWindowAction;
			private static Elrevia.Vcl.TWindowClose TWindowClose;
			private static Elrevia.Vcl.TWindowCascade TWindowCascade;
			private static Elrevia.Vcl.TWindowTileHorizontal TWindowTileHorizontal;
			private static Elrevia.Vcl.TWindowTileVertical TWindowTileVertical;
			private static Elrevia.Vcl.TWindowMinimizeAll TWindowMinimizeAll;
			private static Elrevia.Vcl.TWindowArrange TWindowArrange;
			private static Elrevia.Vcl.THelpAction THelpAction;
			private static Elrevia.Vcl.THelpContents THelpContents;
			private static Elrevia.Vcl.THelpTopicSearch THelpTopicSearch;
			private static Elrevia.Vcl.THelpOnHelp THelpOnHelp;
			private static Elrevia.Vcl.THelpContextAction THelpContextAction;
			private static Elrevia.Vcl.TCommonDialogAction TCommonDialogAction;
			private static Elrevia.Vcl.TFileAction TFileAction;
			private static Elrevia.Vcl.TFileOpen TFileOpen;
			private static Elrevia.Vcl.TFileOpenWith TFileOpenWith;
			private static Elrevia.Vcl.TFileSaveAs TFileSaveAs;
			private static Elrevia.Vcl.TFilePrintSetup TFilePrintSetup;
			private static Elrevia.Vcl.TFilePageSetup TFilePageSetup;
			private static Elrevia.Vcl.TFileExit TFileExit;
			private static Elrevia.Vcl.TSearchAction TSearchAction;
			private static Elrevia.Vcl.TSearchFind TSearchFind;
			private static Elrevia.Vcl.TSearchReplace TSearchReplace;
			private static Elrevia.Vcl.TSearchFindFirst TSearchFindFirst;
			private static Elrevia.Vcl.TSearchFindNext TSearchFindNext;
			private static Elrevia.Vcl.TFontEdit TFontEdit;
			private static Elrevia.Vcl.TColorSelect TColorSelect;
			private static Elrevia.Vcl.TPrintDlg TPrintDlg;
			private static Elrevia.Vcl.TBrowseForFolderOption TBrowseForFolderOption;
			private static Elrevia.Vcl.TBrowseOptions TBrowseOptions;
			private static Elrevia.Vcl.TBrowseForFolderCallbackEvent TBrowseForFolderCallbackEvent;
			private static Elrevia.Vcl.TBrowseForFolder TBrowseForFolder;
			#endregion
		}
		#endregion

		#region Variables
		internal static readonly ushort[] DefaultFlags = new ushort[] { 1, 0 };
		#endregion

		/// <summary>
		/// Runs once per application domain, before the first access to any static member of
		/// StdActns.
		/// </summary>
		static StdActns() {
			Initialize();
		}

		#region Methods
		[return: THandle]
		internal static IntPtr SendWPStructMessage([THandle] IntPtr Handle, uint Msg, [In] object WParam, [THandle] IntPtr LParam) {
			IntPtr Result;
			var Data = Marshal.AllocHGlobal(Marshal.SizeOf(WParam.GetType()));
			try {
				Marshal.StructureToPtr(WParam, Data, false);
				Result = SendMessage(Handle, Msg, Data, LParam);
			} finally {
				// DestroyStructure runs before FreeHGlobal so that any memory the marshaled fields
				// own is released before the block holding them is freed.
				Marshal.DestroyStructure(Data, WParam.GetType());
				Marshal.FreeHGlobal(Data);
			}
			return Result;
		}
		internal static int RichEditTextLength(TCustomEdit EditControl) {
			int Result;
			GETTEXTLENGTHEX Struct;
			// Flags of zero with the Unicode code page ask the rich edit for a length counted in
			// UTF-16 characters.
			Struct.flags = 0;
			Struct.codepage = CP_UNICODE;
			Result = (int)SendWPStructMessage(EditControl.Handle, EM_GETTEXTLENGTHEX, Struct, IntPtr.Zero);
			return Result;
		}
		/// <summary>
		/// Size is a character count. Rich edits are read through EM_GETTEXTEX into a buffer of
		/// (Size + 1) * 2 bytes, because each UTF-16 character takes two bytes and the terminator
		/// needs room. For example, Size 11 gives 24 bytes. Other controls return Text, and Size is
		/// ignored.
		/// </summary>
		internal static void GetEditTextBuf(TCustomEdit EditControl, int Size, ref string Buffer) {
			if ((object)EditControl is TCustomRichEdit) {
				GETTEXTEX Struct;
				Struct.cb = (uint)((Size + 1) * 2);
				Struct.flags = 0;
				Struct.codepage = CP_UNICODE;
				Struct.lpDefaultChar = null;
				Struct.lpUsedDefChar = IntPtr.Zero;
				var lpData = Marshal.AllocHGlobal((int)Struct.cb);
				try {
					SendWPStructMessage(EditControl.Handle, EM_GETTEXTEX, Struct, lpData);
					Buffer = Marshal.PtrToStringUni(lpData);
				} finally {
					Marshal.FreeHGlobal(lpData);
				}
			} else {
				Buffer = EditControl.Text;
			}
		}
		// StdActns: Search/Replace functions
		internal static bool SearchEdit(TCustomEdit EditControl, [In] string SearchString, TFindOptions Options, bool FindFirst = false) {
			bool Result = false;
			Elrevia.Vcl.TStringSearchOptions SearchOptions;
			int TextLen;
			int P;
			string Buffer = default;
			if ((SearchString != null ? SearchString.Length : 0) != 0) {
				if ((object)EditControl is TCustomRichEdit) {
					TextLen = RichEditTextLength(EditControl);
				} else {
					TextLen = (int)((TWinControl)EditControl).GetTextLen();
				}
				if (TextLen != 0) {
					SearchOptions = 0;
					if ((Options & TFindOptions.frDown) != 0) {
						SearchOptions = SearchOptions | TStringSearchOptions.soDown;
					}
					if ((Options & TFindOptions.frMatchCase) != 0) {
						SearchOptions = SearchOptions | TStringSearchOptions.soMatchCase;
					}
					if ((Options & TFindOptions.frWholeWord) != 0) {
						SearchOptions = SearchOptions | TStringSearchOptions.soWholeWord;
					}
					// TextLen + 1 gives the buffer one spare character beyond the reported length.
					GetEditTextBuf(EditControl, TextLen + 1, ref Buffer);
					// FindFirst searches from position 1, the start of the text, while still
					// passing the current SelLength. Otherwise the search starts at SelStart + 1,
					// which converts the zero-based caret position to the one-based position
					// SearchBuf takes.
					if (FindFirst) {
						P = (int)SearchBuf(Buffer, 1, EditControl.SelLength, SearchString, SearchOptions);
					} else {
						P = (int)SearchBuf(Buffer, EditControl.SelStart + 1, EditControl.SelLength, SearchString, SearchOptions);
					}
					// P is treated as one-based, with -1 meaning no match. A match at P = 5 sets
					// SelStart to 4 and selects the whole search string.
					if (P != -1) {
						EditControl.SelStart = (int)(P - 1);
						EditControl.SelLength = SearchString != null ? SearchString.Length : 0;
						Result = true;
					}
				}
			}
			return Result;
		}
		/// <summary>
		/// Has an empty body, so calling it from the static constructor, or again later, changes no
		/// state.
		/// </summary>
		public static void Initialize() {
		}
		#endregion
	}
}
