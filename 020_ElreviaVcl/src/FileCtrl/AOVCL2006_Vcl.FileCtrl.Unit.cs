/*
 * Helpers for file and folder names: joining paths, shortening a path until it fits a pixel width,
 * reading a drive's volume or network name, measuring a font's height and counting backslashes.
 * MinimizeName calls CutFirstDirectory in a loop, and NetworkVolume falls back to VolumeID when
 * the drive has no network connection. One SelectDirectory overload shows the TSelectDirDlg form;
 * the other shows the shell folder browser, which calls back into a TSelectDirCallback object. The
 * static constructor fills FileAttributeValues, forces the listed units' static constructors to
 * run and then calls ji, which is empty.
 */
namespace Elrevia.Vcl.FileCtrl
{
	using Elrevia.Delphi;
    using Elrevia.Delphi.System;
	using System;
	using System.Runtime.InteropServices;
	using System.Drawing;
	using System.Threading;
	using System.Runtime.CompilerServices;
	using Elrevia.Vcl;
	using Elrevia.Vcl.SysUtils;
	using Elrevia.Vcl.FileCtrl;
	
	public enum TFileAttr : byte
	{
		ftReadOnly 	/* = 0 */,
		ftHidden 	/* = 1 */,
		ftSystem 	/* = 2 */,
		ftVolumeID 	/* = 3 */,
		ftDirectory 	/* = 4 */,
		ftArchive 	/* = 5 */,
		ftNormal 	/* = 6 */
	}
	
	/// <summary>
	/// Flag form of TFileAttr: each member's value is 1 shifted left by its ordinal, so ftDirectory
	/// (ordinal 4) is 16, and a whole set of attributes fits in one byte.
	/// </summary>
	[Serializable, System.FlagsAttribute, TSetElementTypeAttribute(typeof(Elrevia.Vcl.FileCtrl.TFileAttr))]
	public enum TFileType : byte
	{
		ftReadOnly = 1,
		ftHidden = 2,
		ftSystem = 4,
		ftVolumeID = 8,
		ftDirectory = 16,
		ftArchive = 32,
		ftNormal = 64
	}
	
	public enum TTextCase : byte
	{
		tcLowerCase 	/* = 0 */,
		tcUpperCase 	/* = 1 */
	}
    
	public enum TDriveType : byte
	{
		dtUnknown 	/* = 0 */,
		dtNoDrive 	/* = 1 */,
		dtFloppy 	/* = 2 */,
		dtFixed 	/* = 3 */,
		dtNetwork 	/* = 4 */,
		dtCDROM 	/* = 5 */,
		dtRAM 	/* = 6 */
	}

	public enum TSelectDirExtOpt : byte
	{
		sdNewFolder 	/* = 0 */,
		sdShowEdit 	/* = 1 */,
		sdShowShares 	/* = 2 */,
		sdNewUI 	/* = 3 */,
		sdShowFiles 	/* = 4 */,
		sdValidateDir 	/* = 5 */
	}

	/// <summary>
	/// Same bit scheme for TSelectDirExtOpt; the shell-browser SelectDirectory turns each of these
	/// bits into a browser flag.
	/// </summary>
	[Serializable, System.FlagsAttribute, TSetElementTypeAttribute(typeof(Elrevia.Vcl.FileCtrl.TSelectDirExtOpt))]
	public enum TSelectDirExtOpts : byte
	{
		sdNewFolder = 1,
		sdShowEdit = 2,
		sdShowShares = 4,
		sdNewUI = 8,
		sdShowFiles = 16,
		sdValidateDir = 32
	}

	public enum TSelectDirOpt : byte
	{
		sdAllowCreate 	/* = 0 */,
		sdPerformCreate 	/* = 1 */,
		sdPrompt 	/* = 2 */
	}

	/// <summary>
	/// Bits read by the form-based SelectDirectory: sdAllowCreate and sdPrompt set form properties,
	/// and sdPerformCreate decides whether the chosen path is created afterwards.
	/// </summary>
	[Serializable, System.FlagsAttribute, TSetElementTypeAttribute(typeof(Elrevia.Vcl.FileCtrl.TSelectDirOpt))]
	public enum TSelectDirOpts : byte
	{
		sdAllowCreate = 1,
		sdPerformCreate = 2,
		sdPrompt = 4
	}

	internal delegate int TWNetConnectDialog([Elrevia.Vcl.Windows.HWND] uint WndParent, int IType);

	public partial class Unit
    {
		public const byte WNTYPE_DRIVE = 1;
        /// <summary>
        /// Indexed by TFileAttr ordinal: ftReadOnly through ftArchive map to 1, 2, 4, 8, 16 and 32,
        /// and ftNormal maps to 0.
        /// </summary>
        internal static readonly ushort[] FileAttributeValues;
	static Unit()
			{
				ushort[] values = new ushort[7] {1, 2, 4, 8, 16, 32, 0};
				Unit.FileAttributeValues = values;
				RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
				RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Windows.Unit).TypeHandle);
				RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Messages.Unit).TypeHandle);
				RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.SysUtils).TypeHandle);
				RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Classes.Unit).TypeHandle);
				RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Controls.Unit).TypeHandle);
				RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Graphics.Unit).TypeHandle);
				RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Forms.Unit).TypeHandle);
				RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Menus.Unit).TypeHandle);
				RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.StdCtrls.Unit).TypeHandle);
				RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Buttons.Unit).TypeHandle);
				RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Dialogs.Unit).TypeHandle);
				RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.ShlObj.Unit).TypeHandle);
				RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.ActiveX.Unit).TypeHandle);
				RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.RTLConsts.Unit).TypeHandle);
				RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Consts.Unit).TypeHandle);
				RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Types.Unit).TypeHandle);
				RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.WinUtils.Unit).TypeHandle);
				RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.StrUtils.Unit).TypeHandle);
ji();
			}
		/// <summary>
		/// Adds a backslash only when Path does not already end in one, so "C:\Dir" and "a.txt"
		/// give "C:\Dir\a.txt", while "C:\" and "a.txt" give "C:\a.txt".
		/// </summary>
		internal static string JoinPath([In] string Path, [In] string Name)
			{
				if (Path[(Path?.Length ?? 0) - 1] != '\\')
					return string.Concat(Path, "\\", Name);
				else
					return string.Concat(Path, Name);
			}
		/// <summary>
		/// Changes S in place: it removes the first directory, puts a "..." marker where that
		/// directory was, and keeps any leading backslash. "\Windows\System\" becomes
		/// "\...\System\"; a second call removes the marker together with the next name, giving
		/// "\...\". A lone "\" becomes empty.
		/// </summary>
		internal static void CutFirstDirectory([TFileName] ref string S)
			{
				if (Elrevia.Delphi.Units.System.CompareStr(S, "\\") == 0)
					S = "";
				else
				{
					int Index; bool HasRoot;
					if ('\\' == (char) S[0])
					{
						HasRoot = true;
						Elrevia.Delphi.Units.System.Delete(ref S, 1, 1);
					}
					else HasRoot = false;
					// A leading "." is taken to be the "...\" marker from an earlier call, so four
					// characters are removed at once.
					if ('.' == (char) S[0])
						Elrevia.Delphi.Units.System.Delete(ref S, 1, 4);
					// The first backslash is found by Pos on an ANSI byte copy of S; its 1-based
					// index is the number of characters Delete removes, the backslash included.
					Elrevia.Delphi.AnsiString slashBytes = new Elrevia.Delphi.AnsiString();
					slashBytes.Data = new byte[] {(byte)0x5C};
					Elrevia.Delphi.AnsiString slash = slashBytes;
					Elrevia.Delphi.AnsiString pathBytes = new Elrevia.Delphi.AnsiString();
					pathBytes.Data = Elrevia.Delphi.Units.System.StringToAnsiBytes(S);
					Index = Elrevia.Delphi.Units.System.Pos(slash, pathBytes);
					// When no backslash is left, S becomes empty, so the last directory goes
					// without a marker.
					if (Index != 0)
					{
						Elrevia.Delphi.Units.System.Delete(ref S, 1, Index);
						S = string.Concat("...\\", S);
					}
					else
						S = "";
					// Puts back the leading backslash removed at the start, so the result keeps
					// its rooted form.
					if (HasRoot)
						S = string.Concat("\\", S);
				}
			}
		/// <summary>
		/// Shortens Filename until Canvas draws it in at most MaxLen pixels, removing the drive and
		/// then leading directories but never the file name. For "C:\Windows\System\file.txt" the
		/// successive forms are "C:\...\System\file.txt", "C:\...\file.txt", "...\file.txt" and
		/// then "file.txt". The loop stops at the first form that fits, or at the bare file name
		/// even if that is still too wide.
		/// </summary>
		[return: TFileName()]
		public static string MinimizeName([In, TFileName()] string Filename, Elrevia.Vcl.Graphics.TCanvas Canvas, int MaxLen)
			{
				string Drive; string Dir;
				string Result = Filename;
				Dir = Elrevia.Vcl.Units.SysUtils.ExtractFilePath(Result);
				string FName = Elrevia.Vcl.Units.SysUtils.ExtractFileName(Result);
				// Dir[1] is the second character, so this matches a drive letter followed by a
				// colon, as in "C:\Dir\"; the drive is split off so it can be removed on its own
				// later.
				if (((Dir?.Length ?? 0) >= 2) && (Dir[1] == ':'))
				{
					Drive = Elrevia.Delphi.Units.System.Copy(
						Dir, 1, 2)
					;
					Elrevia.Delphi.Units.System.Delete(ref
					 Dir, 1, 2);
				}
				else
				{
					Drive = "";
				}
				while ((Elrevia.Delphi.Units.System.CompareStr(Dir, "") != 0) 
					 || (Elrevia.Delphi.Units.System.CompareStr(Drive, "") != 0))
					if (Canvas.TextWidth(Result) <= MaxLen) break;
					else 
					{
						// Once only the marker is left, the drive is removed as well and the
						// marker loses its leading backslash, so "C:\...\" becomes "...\".
						if (Elrevia.Delphi.Units.System.CompareStr(Dir, "\\...\\") == 0)
						{
							Drive = "";
							Dir = "...\\";
						}
						else if (Elrevia.Delphi.Units.System.CompareStr(Dir, "") == 0)
							Drive = "";
						else Elrevia.Vcl.FileCtrl.Unit.CutFirstDirectory(ref Dir);
						// Result is rebuilt from the parts after each cut, and the next pass of
						// the loop measures its width again.
						Result = string.Concat(Drive, Dir, FName);
					}
				return Result;
			}
		/// <summary>
		/// Returns the volume label of the drive in square brackets, such as "[DATA]", or "[]" when
		/// the label cannot be read. The error mode is changed only for the call and is restored in
		/// finally.
		/// </summary>
		internal static string VolumeID(char DriveChar)
			{
				System.Text.StringBuilder RootName;
				int OldErrMode = (int) Elrevia.Vcl.Windows.Unit.SetErrorMode(
					0x1);
				string Result;
				try
				{
					RootName = new System.Text.StringBuilder(260);
					uint junk, junk2;
					// A zero return counts as failure and leaves the label empty.
					if (Elrevia.Vcl.Windows.Unit.GetVolumeInformation(
						string.Concat(Elrevia.Delphi.Units.System.__n52585a4b315c98648166f32b(DriveChar), ":\\"), RootName, (uint)RootName.Capacity, IntPtr.Zero, out junk, out junk2
						, (System.Text.StringBuilder) null, 0) == (Elrevia.Delphi.LongBool) 0)
						Result = "";
					else Result = RootName.ToString();
					// A character code below 97, the code of 'a', gives an upper-case label and
					// any other gives a lower-case one, so the label follows the case of the drive
					// letter passed in.
					if (DriveChar < 97u) Result = Elrevia.Vcl.Units.SysUtils.UpperCase(Result);
					        else Result = Elrevia.Vcl.Units.SysUtils.LowerCase(Result);
					Result = Elrevia.Vcl.Units.SysUtils.Format(
						"[%s]", new object[] {(object) Result});
				}
				finally
				{
					Elrevia.Vcl.Windows.Unit.SetErrorMode((uint) OldErrMode);
				}
				return Result;
			}
		/// <summary>
		/// Returns the remote name connected to the drive, cased like the drive letter, or the
		/// bracketed volume label from VolumeID when WNetGetConnection does not return 0.
		/// </summary>
		internal static string NetworkVolume(char DriveChar)
			{
				System.Text.StringBuilder RemoteName = new System.Text.StringBuilder(260);
				string Result;
				// Drive is built as three characters: the upper-cased letter, a colon and a NUL,
				// so 'e' gives "E:" followed by NUL.
				string Drive = default;
				if ((object)Drive == null) Drive = string.Empty;
				if (3 > Drive.Length) Drive = Drive.PadRight(3);
				else Drive = Drive.Substring(0, 3);
				Elrevia.Delphi.Units.System.SetStringChar(ref Drive, (int)(0), Elrevia.Delphi.Units.System.UpCase(DriveChar));
				Elrevia.Delphi.Units.System.SetStringChar(ref Drive, (int)(1), ':');
				Elrevia.Delphi.Units.System.SetStringChar(ref Drive, (int)(2), '\0');
				uint L = (uint)RemoteName.Capacity;
				if (Elrevia.Vcl.Windows.Unit.WNetGetConnection(Drive, RemoteName, ref
				 L) == 0)
				{
					Result = RemoteName.ToString();
					if (DriveChar < 97u) Result = Elrevia.Vcl.Units.SysUtils.UpperCase(Result);
					        else Result = Elrevia.Vcl.Units.SysUtils.LowerCase(Result);
				}
				else Result = Elrevia.Vcl.FileCtrl.Unit.VolumeID(DriveChar);
				return Result;
			}
		/// <summary>
		/// Selects Font into a screen device context, reads its text metrics and selects the
		/// previous font again before releasing the context; the result is the font's tmHeight in
		/// pixels.
		/// </summary>
		internal static int GetItemHeight(Elrevia.Vcl.Graphics.TFont Font)
			{
				uint DC = Elrevia.Vcl.Windows.Unit.GetDC(0);
				uint SaveFont = Elrevia.Vcl.Windows.Unit.SelectObject(DC, Font.Handle);
				Elrevia.Vcl.Windows.tagTEXTMETRIC Metrics;
				Elrevia.Vcl.Windows.Unit.GetTextMetrics(DC, out Metrics);
				Elrevia.Vcl.Windows.Unit.SelectObject(DC, SaveFont);
				Elrevia.Vcl.Windows.Unit.ReleaseDC(0, DC);
				return Metrics.tmHeight;
			}
		/// <summary>
		/// Counts backslashes by chaining searches. Pos is 1-based, so 1 is subtracted to get a
		/// 0-based Index, and PosEx resumes at Index + 2, the 1-based position just after the last
		/// match. For "a\b\c" the matches are at 0-based 1 and 3, giving 2; a string with no
		/// backslash gives 0.
		/// </summary>
		internal static int CountBackslashes([In] string S)
			{
				int Index;
				int Result = 0;
				int L = (S?.Length ?? 0);
				Index = Elrevia.Delphi.Units.System.Pos("\\", S) - 1;
				if (Index >= 0)
				do
				{
					Result = Result + 1;
					// A backslash in the last position ends the loop without a search past the end
					// of S.
					if (Index < L - 1)
						Index = Elrevia.Vcl.StrUtils.Unit.PosEx("\\", S, Index + 2) - 1;
					else
						Index = -1;
				}
				while (!(Index < 0));
				return Result;
			}
		/// <summary>
		/// Shows the TSelectDirDlg form, owned by Application and opened at Directory. It returns
		/// true only when ShowModal returns 1; only then does Directory get the form's choice, and
		/// with sdPerformCreate the whole path is created. The form is freed in finally, also when
		/// showing it throws.
		/// </summary>
		public static bool SelectDirectory(ref string Directory, TSelectDirOpts Options, int HelpCtx)
			{
				Elrevia.Vcl.FileCtrl.TSelectDirDlg SelectDirForm = new Elrevia.Vcl.FileCtrl.TSelectDirDlg(
					 Elrevia.Vcl.Forms.Unit.Application);
				bool Result;
				try
				{
					SelectDirForm.Directory = Directory;
					SelectDirForm.AllowCreate = (Options & TSelectDirOpts.sdAllowCreate) != 0;
					SelectDirForm.Prompt = (Options & TSelectDirOpts.sdPrompt) != 0;
					// At any density other than 96 pixels per inch the form is scaled by
					// PixelsPerInch / 96 (120 / 96 = 1.25) and centred again because its size
					// changed; the file list then uses the form's font, drawn in gray text.
					if (Elrevia.Vcl.Forms.Unit.Screen.PixelsPerInch != 96)
					{
						SelectDirForm.ScaleBy(Elrevia.Vcl.Forms.Unit.Screen.PixelsPerInch,
							 96);
						SelectDirForm.FileList.ParentFont = true;
						SelectDirForm.Left = Elrevia.Vcl.Forms.Unit.Screen.Width / 2 - SelectDirForm.Width / 2;
						SelectDirForm.Top = Elrevia.Vcl.Forms.Unit.Screen.Height / 2 - SelectDirForm.Height / 2;
						SelectDirForm.FileList.Font.Color = Elrevia.Vcl.Graphics.TColor.clGrayText;
					}
					// With no help context the help button is hidden and the other two buttons
					// move into its gap. OK takes Cancel's old position before Cancel takes
					// Help's; with the two lines swapped, both buttons would end up at Help's
					// position.
					if (HelpCtx == 0)
					{
						SelectDirForm.HelpButton.Visible = false;
						SelectDirForm.OKButton.Left = SelectDirForm.CancelButton.Left;
						SelectDirForm.CancelButton.Left = SelectDirForm.HelpButton.Left;
					}
					else SelectDirForm.HelpContext = (Elrevia.Vcl.Classes.THelpContext) HelpCtx;
					Result = (SelectDirForm.ShowModal() == 1);
					if (Result)
					{
						Directory = SelectDirForm.Directory;
						if ((Options & TSelectDirOpts.sdPerformCreate) != 0)
							Elrevia.Vcl.FileCtrl.Unit.ForceDirectories(Directory);
					}
				}
				finally
				{
					SelectDirForm.Free();
				}
				return Result;
			}
		/// <summary>
		/// Shows the shell folder browser titled with Caption, rooted at Root when Root is not
		/// empty, and starting at Directory through a TSelectDirCallback object. Directory is
		/// cleared first when it does not exist. The method returns true and replaces Directory
		/// with the chosen path only when an item is picked; when SHGetMalloc fails or gives no
		/// allocator, no browser is shown and the result is false.
		/// </summary>
		public static bool SelectDirectory([In] string Caption, [In] string Root, ref string Directory, [DefaultParameterValue(Elrevia.Vcl.FileCtrl.TSelectDirExtOpts.sdNewUI)] Elrevia.Vcl.FileCtrl.TSelectDirExtOpts Options)
			{
				bool Result = false;
				if (!Elrevia.Vcl.FileCtrl.Unit.DirectoryExists(Directory))
					Directory = "";
				Elrevia.Vcl.FileCtrl.TSelectDirCallback myData;
				object SaveTasks; uint OldErrMode;
				Elrevia.Vcl.ShlObj._browseinfo BrowseInfo = default;
				IntPtr Buffer; IntPtr RootItemIDList; IntPtr ItemIDList;
				Elrevia.Vcl.ActiveX.IMalloc lpMalloc = default;
				Elrevia.Vcl.ShlObj.IShellFolder Folder = default; uint Eaten; uint Attribs = 0;
				if (Elrevia.Vcl.ShlObj.Unit.SHGetMalloc(ref lpMalloc) == 0)
				{
					if (null != lpMalloc)
					{
						// 260 characters receive the display name and then the chosen path.
						Buffer = Marshal.AllocHGlobal(260 * sizeof(char));
						try
						{
							RootItemIDList = IntPtr.Zero;
							// Root is parsed into an item ID list against the desktop folder; with
							// an empty Root the list stays zero and the browser gets no set root.
							if ((Root?.Length ?? 0) != 0)
							{
								Elrevia.Vcl.ShlObj.Unit.SHGetDesktopFolder(ref Folder);
								Folder.ParseDisplayName(
									Elrevia.Vcl.Forms.Unit.Application.Handle, IntPtr.Zero, Root, out Eaten, out RootItemIDList, ref Attribs);
							}
							BrowseInfo.hwndOwner = Elrevia.Vcl.Forms.Unit.Application.Handle;
							BrowseInfo.pidlRoot = RootItemIDList;
							BrowseInfo.pszDisplayName = Buffer;
							BrowseInfo.lpszTitle = Caption;
							// Each option adds one bit to the base value 0x1. sdNewFolder works
							// the other way round: its bit 0x200 is added when sdNewFolder is
							// absent. For example, sdNewUI together with sdShowEdit gives 0x1 |
							// 0x40 | 0x200 | 0x10 = 0x251.
							BrowseInfo.ulFlags = 0x1;
							if ((Options & Elrevia.Vcl.FileCtrl.TSelectDirExtOpts.sdNewUI) != 0)
								BrowseInfo.ulFlags = BrowseInfo.ulFlags | 0x40;
							if ((Options & Elrevia.Vcl.FileCtrl.TSelectDirExtOpts.sdNewFolder) 
								== 0)
								BrowseInfo.ulFlags = BrowseInfo.ulFlags | 0x200;
							if ((Options & Elrevia.Vcl.FileCtrl.TSelectDirExtOpts.sdShowEdit) != 0)
								BrowseInfo.ulFlags = BrowseInfo.ulFlags | 0x10;
							if ((Options & Elrevia.Vcl.FileCtrl.TSelectDirExtOpts.sdShowShares) != 0)
								BrowseInfo.ulFlags = BrowseInfo.ulFlags | 0x8000;
							if ((Options & Elrevia.Vcl.FileCtrl.TSelectDirExtOpts.sdShowFiles) != 0)
								BrowseInfo.ulFlags = BrowseInfo.ulFlags | 0x4000;
							if ((Options & Elrevia.Vcl.FileCtrl.TSelectDirExtOpts.sdValidateDir) != 0)
								BrowseInfo.ulFlags = BrowseInfo.ulFlags | 0x20;
							// The browser calls the delegate made from this object's SelectDirCB
							// while it runs, so the object is freed only after SHBrowseForFolder
							// has returned.
							myData = new Elrevia.Vcl.FileCtrl.TSelectDirCallback(Directory);
							try
							{
								BrowseInfo.lpfn = new Elrevia.Vcl.ShlObj.BFFCALLBACK(myData.SelectDirCB);
								BrowseInfo.lParam = 0;
								// With sdNewUI, COM is initialized for the thread first. If
								// CoInitializeEx returns -2147417850, the mask 0xFFFFFFBF clears
								// only bit 0x40, the bit that sdNewUI added, and the browse goes
								// ahead without it.
								if ((Options & Elrevia.Vcl.FileCtrl.TSelectDirExtOpts.sdNewUI) != 0)
								{
									int hr = Elrevia.Vcl.ActiveX.Unit.CoInitializeEx(
										IntPtr.Zero, 0x00000002);
									if (hr == -2147417850)
										BrowseInfo.ulFlags = BrowseInfo.ulFlags &
										 0xFFFFFFBF;
								}
								try
								{
									// Other task windows are disabled and the error mode is
									// changed only around the browse call; the finally block
									// restores both in reverse order, even when the browse throws.
									SaveTasks = Elrevia.Vcl.Forms.Unit.DisableTaskWindows(0
										);
									OldErrMode = Elrevia.Vcl.Windows.Unit.SetErrorMode(1);
									try
									{
										ItemIDList = Elrevia.Vcl.ShlObj.Unit.SHBrowseForFolder(ref BrowseInfo);
									}
									finally
									{
										Elrevia.Vcl.Windows.Unit.SetErrorMode(OldErrMode);
										Elrevia.Vcl.Forms.Unit.EnableTaskWindows(SaveTasks);
									}
								}
								finally
								{
									if (((Options & Elrevia.Vcl.FileCtrl.TSelectDirExtOpts.sdNewUI) 
										!= 0) && (Thread.CurrentThread.
										ApartmentState == ApartmentState.STA))
										Elrevia.Vcl.ActiveX.Unit.CoUninitialize();
								}
							}
							finally
							{
								myData.Free();
							}
							// A zero ID list means nothing was chosen. Otherwise the path is
							// written into Buffer, the ID list is released through the allocator
							// from SHGetMalloc, and Buffer is read back as a string.
							Result = (ItemIDList != IntPtr.Zero);
							if (Result)
							{
								Elrevia.Vcl.ShlObj.Unit.SHGetPathFromIDList(ItemIDList, Buffer);
								lpMalloc.Free(ItemIDList);
								Directory = Marshal.PtrToStringAuto(Buffer);
							}
						}
						finally
						{
							// Buffer is freed on every way out of the try, including a throw
							// during the browse.
							Marshal.FreeHGlobal(Buffer);
						}
					}
				}
				return Result;
			}
		/// <summary>
		/// Forwards to the SysUtils check; the shell-browser SelectDirectory uses it to clear a
		/// start folder that does not exist.
		/// </summary>
		public static bool DirectoryExists([In] string Name)
		{
			return Elrevia.Vcl.Units.SysUtils.DirectoryExists(Name);
		}
		/// <summary>
		/// Forwards to SysUtils.ForceDirectories; the form-based SelectDirectory calls it when
		/// sdPerformCreate is set.
		/// </summary>
		public static bool ForceDirectories([In] string Dir)
		{
			return Elrevia.Vcl.Units.SysUtils.ForceDirectories(Dir);
		}
		public static void ji()
			{
			}
    }
}
