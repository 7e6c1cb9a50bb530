/*
 * Shows the folders of one drive as an outline tree that is filled from the file system on demand,
 * and keeps the tree in step with a chosen drive and folder. Setting Drive or Directory, or
 * clicking an item, changes the process's current folder and stores the case-mapped path in FDrive
 * and FDirectory. It then either rebuilds the tree through BuildTree or re-walks the existing tree
 * through WalkTree to select the folder, and raises OnChange. BuildTree adds the path root, and
 * WalkTree expands each path component in turn. Expand scans a node's subfolders once through
 * BuildOneLevel, which places each one by FindIndex and marks the node through its Data. While the
 * component is loading, rebuilds are deferred to Loaded, and most remaining members pass
 * base-class properties and events through.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Delphi.Units;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;
using Elrevia.Vcl.Outline;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Controls;
using Elrevia.Vcl.Graphics;
using Elrevia.Vcl.Menus;
using Elrevia.Vcl.StdCtrls;
using Elrevia.Vcl.SysUtils;

namespace Elrevia.Vcl {
	[Elrevia.Delphi.TUnitName("Elrevia.Vcl.DirOutln")]
	public partial class TDirectoryOutline : TCustomOutline, IDirectoryOutline {

		#region Fields from Elrevia.Vcl.DirOutln
		/// <summary>
		/// Drive character as last given to SetDrive or read from the current folder; '\0' means
		/// none has been set yet, which SetDrive and CreateWnd test to force a first fill.
		/// </summary>
		internal char FDrive;
		/// <summary>
		/// Current folder with the chosen letter case applied; SetDirectory compares new paths
		/// against it to skip repeated work.
		/// </summary>
		internal string FDirectory;
		/// <summary>
		/// Holds a single OnChange handler; adding another replaces it rather than combining.
		/// </summary>
		internal TNotifyEvent FOnChange;
		internal TTextCase FTextCase;
		/// <summary>
		/// Case mapping chosen by AssignCaseProc from FTextCase; null means text is used as it is.
		/// </summary>
		internal TCaseFunction FCaseFunction;

		/// <summary>
		/// Tested as bit flags against ComponentState; while the loading bit is set, the setters
		/// leave tree building to Loaded.
		/// </summary>
		private const int ComponentStateLoading = 1;
		private const int ComponentStateDesigning = 16;
		#endregion

		#region Constructor
		/// <summary>
		/// Leaf items reuse the closed-folder picture. ItemSeparator is set to the platform
		/// separator so that FullPath joins node texts into a usable path, which BuildOneLevel and
		/// Click depend on.
		/// </summary>
		public TDirectoryOutline(System.ComponentModel.Component AOwner) : base(AOwner)
		{
			set_PictureLeaf(get_PictureClosed());
			ItemSeparator = System.IO.Path.DirectorySeparatorChar.ToString();
			// Options ends up holding only the focus-rectangle flag: the set is built as one bit
			// shifted by that option's ordinal.
			Options = (TOutlineOptions)(1 << (int)TOutlineOption.ooDrawFocusRect);
			TextCase = TTextCase.tcLowerCase;
			// Called explicitly because SetTextCase does nothing when the new value equals the
			// field's current value, which would otherwise leave FCaseFunction unset.
			AssignCaseProc();
		}
		#endregion

		#region Methods declared in Elrevia.Vcl.IDirectoryOutline
		/// <summary>
		/// With tcLowerCase, "C:\Windows" comes back as "c:\windows"; with no function assigned
		/// (tcAsIs), the string is returned unchanged.
		/// </summary>
		public string ForceCase([In] string AString) {
			string Result;
			
			if (FCaseFunction != null) Result = FCaseFunction(AString);
			else Result = AString;
			
			return Result;
		}
		#endregion

		#region Methods

		#region Method SetDrive
		/// <summary>
		/// Accepts a letter A to Z in either case, or the directory separator itself; anything else
		/// is ignored. UpCase serves only the range test, and '[' is the character right after 'Z'.
		/// The stored FDrive keeps the case that was passed in.
		/// </summary>
		protected internal void SetDrive([In] char NewDrive) {
			char UpDrive;
			string newDir = null;

			UpDrive = (char) Elrevia.Delphi.Units.System.UpCase(NewDrive);

			// If it's not an uppercase character then return.
			if (((UpDrive < 'A') | (UpDrive >= '[')) && NewDrive != System.IO.Path.DirectorySeparatorChar)
			{

			}
			else if ((FDrive == '\0') || (!DirOutln.SameLetter(NewDrive, FDrive)))
			{
				// On a first drive or a different letter, FDirectory is replaced by the folder the
				// OS reports as current after the ChDir, so the tree is rebuilt around that
				// folder.
				FDrive = NewDrive;
				// ChDir to the drive; GetDir(0) then reads the current folder of the
				// current drive.
				Elrevia.Delphi.Units.System.ChDir(FDrive + ":");
				Elrevia.Delphi.Units.System.GetDir(0, ref newDir);
				FDirectory = ForceCase(newDir);
				// While loading, building is skipped; Loaded builds the tree once after all
				// properties are read.
				if (((int)TComponentHelper.get_ComponentState(this) & ComponentStateLoading) == 0)
				{
					BuildTree();
				}
			}
		}
		#endregion

		#region Method SetDirectory
		/// <summary>
		/// Null or empty paths are ignored. A bare root ending in ":\" skips ExpandFileName; any
		/// other path, relative ones included, is expanded against the current folder first.
		/// </summary>
		protected internal void SetDirectory([In, TFileName] string NewDirectory) {
			string Temp;

			if (!string.IsNullOrEmpty(NewDirectory))
			{
				if (NewDirectory.EndsWith(@":\", StringComparison.Ordinal))
				{
					Temp = ForceCase(NewDirectory);
				}
				else
				{
					Temp = ForceCase(Elrevia.Vcl.Units.SysUtils.ExpandFileName(NewDirectory));
				}

				// Strips one trailing backslash except on a three-character root: "c:\windows\"
				// becomes "c:\windows", while "c:\" stays as it is.
				if (Temp.Length > 3)
				{
					if (Temp[Temp.Length - 1] == '\\')
					{
						int NewLength = Temp.Length - 1;
						Temp = Temp.Substring(0, NewLength);
					}
				}

				// AnsiCompareFileName decides equality, so setting the folder that is already
				// current does nothing and raises no OnChange.
				if (Elrevia.Vcl.Units.SysUtils.AnsiCompareFileName(Temp, FDirectory) != 0)
				{
					FDirectory = Temp;
					Elrevia.Delphi.Units.System.ChDir(FDirectory);
					// A different drive goes through the Drive setter, which rebuilds the whole
					// tree. On the same drive, the existing tree is only re-walked to select the
					// folder, and OnChange is raised.
					if (!DirOutln.SameLetter(Temp[0], this.Drive))
					{
						this.Drive = Temp[0];
					}
					else
					{
						WalkTree(Temp);
						Change();
					}
				}
			}
		}
		#endregion

		#region Method SetTextCase
		/// <summary>
		/// Only a real change does anything. Switching to tcAsIs re-reads the current folder from
		/// GetDir, because the stored FDrive and FDirectory hold text already lowered or raised by
		/// the earlier mapping, and no mapping can restore the original case. The tree is then
		/// rebuilt with the new case unless the component is loading.
		/// </summary>
		protected internal void SetTextCase(TTextCase NewTextCase) {
			string newDir = null;
			
			if (NewTextCase != FTextCase) {
				FTextCase = NewTextCase;
				AssignCaseProc();
				if (NewTextCase == TTextCase.tcAsIs) {
					Elrevia.Delphi.Units.System.GetDir(0, ref newDir);
					FDrive = newDir[0];
					FDirectory = newDir;
				}
				if (((int)TComponentHelper.get_ComponentState(this) & ComponentStateLoading) == 0) {
					BuildTree();
				}
			}
		}
		#endregion

		#region Method AssignCaseProc
		/// <summary>
		/// Any value other than tcLowerCase and tcUpperCase, tcAsIs included, clears the function
		/// so that ForceCase passes text through.
		/// </summary>
		protected internal void AssignCaseProc() {
			switch (TextCase) {
				case TTextCase.tcLowerCase:
					FCaseFunction = Elrevia.Vcl.Units.SysUtils.AnsiLowerCaseFileName;
					break;
				
				case TTextCase.tcUpperCase:
					FCaseFunction = Elrevia.Vcl.Units.SysUtils.AnsiUpperCaseFileName;
					break;
				
				default:
					FCaseFunction = null;
					break;
			
			}
		}
		#endregion

		#region Method BuildOneLevel
		/// <summary>
		/// Scans the folder of one node and adds its subfolders as children, placing each by
		/// FindIndex. Data is set to a marker afterwards, even when no subfolder was found, so
		/// Expand never scans the node again. If the scan throws, the marker is not set.
		/// </summary>
		protected internal virtual void BuildOneLevel(int RootItem) {
			//<<<<<<<<<<<<<<<<<<<<<<<<<<<<<<<<<<<<<<<<<<
			//  Create a locals data type.
			//>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>
			DirectoryScanState LevelInfo = new DirectoryScanState(); 
			PlaceholderClass LevelMarker = new PlaceholderClass();

			//
			// Build up a full pathname to search on.
			//
			LevelInfo.RootName = this[RootItem].FullPath;

			int N;

			// FullPath joins the root node "c:\" (here "/") to its children with another separator,
			// giving "c:\\windows" ("//tmp"); removing one yields "c:\windows" ("/tmp").
			N = Elrevia.Delphi.Units.System.Pos(ItemSeparator + ItemSeparator, LevelInfo.RootName);
			// Pos is 1-based and returns 0 when the pair is absent, while Remove is 0-based. For
			// "c:\\windows", Pos gives 3, and Remove(3, 1) drops the character at 0-based index 3,
			// which is the second separator.
			if (N != 0)
			{
				LevelInfo.RootName = LevelInfo.RootName.Remove(N, 1);
			}

			// The non-empty check guards the read of the last character; an empty path would
			// search just "*.*".
			if (LevelInfo.RootName != "")
			{
				// The drive root already ends in a separator, so none is added before the "*.*"
				// mask.
				if (LevelInfo.RootName[LevelInfo.RootName.Length - 1] != System.IO.Path.DirectorySeparatorChar)
				{
					LevelInfo.RootName = LevelInfo.RootName + ItemSeparator;
				}
			}

			// FindFirst returns 0 on success and non-zero once nothing (more) matches. The
			// faDirectory argument does not limit results to folders alone, so each entry's Attr
			// is checked again inside the loop.
			LevelInfo.RootName = LevelInfo.RootName + "*.*";
			//
			// Look for the first directory (of any name).
			//
			LevelInfo.DosError = Elrevia.Vcl.Units.SysUtils.FindFirst(LevelInfo.RootName,
				Elrevia.Vcl.Units.SysUtils.faDirectory,
				ref LevelInfo.SearchRec
				);
			// FindClose sits in finally so the search is closed even when ForceCase or an insert
			// throws.
			try {
				//
				// As long as we didn't get an error, keep
				// processing directories.
				//
				while (LevelInfo.DosError == 0) {
					//
					// Skip the entry for the current Directory
					// (".") of any names beginning with a period.
					//
					if ((LevelInfo.SearchRec.Attr & Elrevia.Vcl.Units.SysUtils.faDirectory) ==
						Elrevia.Vcl.Units.SysUtils.faDirectory &&
						LevelInfo.SearchRec.Name[0] != '.'
						) {
						//
						// Match the case if possible and then add the completed
						// directory entry to the outline's list of items.
						//
						LevelInfo.SearchRec.Name = ForceCase(LevelInfo.SearchRec.Name);
						LevelInfo.RootNode = this[RootItem];
						if (LevelInfo.RootNode.HasItems) {
							// FindIndex returns the child to insert at, or -1 when the name sorts
							// at or after the last child. In that case the folder is added after
							// the last child, which keeps siblings in ordinal order.
							LevelInfo.TempChild = FindIndex(
								LevelInfo.RootNode,
								LevelInfo.SearchRec.Name);
							if (LevelInfo.TempChild != -1) {
								LevelInfo.NewChild = Insert(LevelInfo.TempChild, LevelInfo.SearchRec.Name);
							}
							else {
								LevelInfo.NewChild = Add(LevelInfo.RootNode.GetLastChild(),
									LevelInfo.SearchRec.Name);
							}
						}
						else
						{
							//
							// We had no child items, so create a new one.
							//
							LevelInfo.NewChild = AddChild(RootItem, LevelInfo.SearchRec.Name);
						}
					}
					//
					// Next directory entry, please.
					//
					LevelInfo.DosError = Elrevia.Vcl.Units.SysUtils.FindNext(ref LevelInfo.SearchRec);
				}
			}
			finally {
				//
				// Clean up the working structure to avoid memory leaks.
				//
				Elrevia.Vcl.Units.SysUtils.FindClose(ref LevelInfo.SearchRec);
			}
			// Expand treats any non-null Data as already scanned; the marker carries nothing else
			// used here.
			this[RootItem].Data = LevelMarker;
		}
		#endregion

		#region Method BuildTree
		/// <summary>
		/// Rebuilds from scratch. The root of FDirectory (for "c:\windows", that is "c:\") becomes
		/// the only top item, added under parent 0. WalkTree then expands the path down to
		/// FDirectory, which fills only the folders along that path. OnChange is raised once at the
		/// end.
		/// </summary>
		protected internal virtual void BuildTree() {
			Clear();
			AddChild(0, ForceCase(System.IO.Path.GetPathRoot(FDirectory)));
			WalkTree(FDirectory);
			Change();
		}
		#endregion

		#region Method BuildTree_1
		/// <summary>
		/// Forwards to the virtual method so that overrides also apply to calls made through
		/// IDirectoryOutline.
		/// </summary>
		void IDirectoryOutline.BuildTree() {
			this.BuildTree();
		}
		#endregion

		#region Method BuildSubTree
		/// <summary>
		/// Scans a node and then, depth first, every folder below it. Each level is filled by
		/// BuildOneLevel before its children are visited, so the child loop sees the folders just
		/// added.
		/// </summary>
		protected internal virtual void BuildSubTree(int RootItem) {
			BuildOneLevel(RootItem);
			TOutlineNode Server_1 = this[RootItem];
			int I = Server_1.getFirstChild();
			if (I != -1) {
				do {
					BuildSubTree(I);
					// GetNextChild returns -1 after the last child, which ends the loop.
					I = Server_1.GetNextChild(I);
				} while (!(I == -1));
			}
		}
		#endregion

		#region Method Change
		/// <summary>
		/// Nothing happens when no handler is attached.
		/// </summary>
		protected internal virtual void Change() {
			if (FOnChange != null) {
				FOnChange(this);
			}
		}
		#endregion

		#region Method Click
		/// <summary>
		/// The selected item's full path, with the doubled separator after the root removed, goes
		/// through the Directory setter. That setter ignores the click when the folder is already
		/// current.
		/// </summary>
		public override void Click() {
			base.Click();
			int N;
			string localDir = this[this.SelectedItem].FullPath;
			// Same doubled-separator repair as in BuildOneLevel: "c:\\dir" becomes "c:\dir".
			N = Elrevia.Delphi.Units.System.Pos(ItemSeparator + ItemSeparator, localDir);
			if (N != 0) {
				localDir = localDir.Remove(N, 1);
			}
			Directory = localDir;
		}
		#endregion

		#region Method CreateWnd
		/// <summary>
		/// Fills the drive and folder from the current folder if none has been set yet. The tree is
		/// built here at design time, and at run time when it is still empty (a component made in
		/// code, which Loaded never builds); while loading, Loaded builds it.
		/// </summary>
		protected override void CreateWnd() {
			base.CreateWnd();
			string dir = null;
			// With no drive set, the component starts at the process's current folder, both values
			// case-mapped.
			if (FDrive == '\0') {
				Elrevia.Delphi.Units.System.GetDir(0, ref dir);
				FDrive = ForceCase(dir)[0];
				FDirectory = ForceCase(dir);
			}
			if (((int)TComponentHelper.get_ComponentState(this) & ComponentStateLoading) == 0 &&
				(((int)TComponentHelper.get_ComponentState(this) & ComponentStateDesigning) != 0 || ItemCount == 0)) {
				BuildTree();
			}
		}
		#endregion

		#region Method Expand
		/// <summary>
		/// A node whose Data is still null has never been scanned, so its subfolders are read just
		/// before the base class expands it.
		/// </summary>
		protected override void Expand(int Index) {
			if (this[Index].Data == null) {
				BuildOneLevel(Index);
			}
			base.Expand(Index);
		}
		#endregion

		#region Method FindIndex
		/// <summary>
		/// Binary search for where SearchName goes among RootNode's children, comparing ordinally
		/// against each item's Text. It returns the first child when the name sorts at or before
		/// it, or -1 when there are no children. It returns -1 when the name sorts at or after the
		/// last child. Otherwise it returns the item index before which the name belongs.
		/// </summary>
		protected internal int FindIndex(TOutlineNode RootNode, [TFileName] string SearchName) {
			//<<<<<<<<<<<<<<<<<<<<<<<<<<<<<<<<<<<<<<<
			//  Local variables.
			//>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>
			int Temp;
			int Count;
			int Left;

			Left = RootNode.getFirstChild();
			if ((Left == -1) || (string.CompareOrdinal(SearchName, this[Left].Text) <= 0)) {
				return Left;
			}

			Count = RootNode.GetLastChild();
			if (string.CompareOrdinal(SearchName, this[Count].Text) >= 0) {
				return -1;
			}

			// The loop keeps Text(Left) < SearchName <= Text(Count) until the two are adjacent.
			// With children "a", "c", "e", "g" at items 2 to 5 and SearchName "d": Left is 2 and
			// Count is 5. Temp 3 ("c") moves Left to 3, Temp 4 ("e") moves Count to 4, then Left 3
			// >= 3 stops the loop and 4 is returned.
			do {
				Temp = ((Left + Count) / 2);
				//
				// Don't allow any infinite loops, if things don't seem to work!
				//
				if (Temp == Left) {
					Temp++;
				}

				if (string.CompareOrdinal(SearchName, this[Temp].Text) > 0) {
					Left = Temp;
				}
				else {
					Count = Temp;
				}
			} while (!(Left >= Count - 1));

			return Count;
		}
		#endregion

		#region Method Loaded
		/// <summary>
		/// Once streaming is over, AssignCaseProc picks up the TextCase read from the form, and the
		/// tree deferred by SetDrive and SetTextCase during loading is built once.
		/// </summary>
		protected override void Loaded() {
			base.Loaded();
			AssignCaseProc();
			BuildTree();
		}
		#endregion

		#region Method WalkTree
		/// <summary>
		/// Selects the deepest item along Dest that can be found, starting from item 1, the top
		/// item BuildTree adds. Dest is case-mapped and stripped of everything up to ':' and of one
		/// leading separator, so "c:\windows\system" becomes "windows\system". Its components are
		/// then matched one at a time ("windows", then "system") below the current item. Each
		/// visited node is expanded, which scans it on first visit.
		/// </summary>
		protected internal void WalkTree([In] string Dest) {
			ItemBuffer WalkTreeInfo = new ItemBuffer();
			WalkTreeInfo.TempItem = 1;
			int N1;
			string Temp = ForceCase(Dest);
			int N2 = Temp.IndexOf(':');
			if (N2 != -1) {
				Temp = Temp.Remove(0, N2 + 1);
			}
			if (Temp[0] == System.IO.Path.DirectorySeparatorChar) {
				Temp = Temp.Remove(0, 1);
			}
			string S = Temp;
			while (Temp.Length > 0) {
				N1 = Temp.IndexOf(System.IO.Path.DirectorySeparatorChar);
				if (N1 != -1) {
					S = Temp.Substring(0, N1);
					Temp = Temp.Substring(N1 + 1);
				}
				else {
					S = Temp;
					Temp = "";
				}
				// Once a component is not found the walk stops at the last folder found.
				int Found = FindChildByText(ref WalkTreeInfo, this, S);
				if (Found == -1) {
					break;
				}
				WalkTreeInfo.TempItem = Found;
			}
			// If not even the first component matches, the top item stays selected.
			SelectedItem = WalkTreeInfo.TempItem;
		}
		#endregion

		#endregion

		#region Properties declared in Elrevia.Vcl.IDirectoryOutline

		#region Property Drive
		/// <summary>
		/// Writes go through SetDrive, so an invalid character is ignored and a new drive rebuilds
		/// the tree.
		/// </summary>
		[Browsable(false)]
		public char Drive {
			get { return FDrive; }
			set { SetDrive(value); }
		}
		#endregion

		#region Property Directory
		/// <summary>
		/// Reads return the stored, case-mapped path; writes go through SetDirectory.
		/// </summary>
		[TFileName]
		[Browsable(false)]
		public string Directory {
			[return : TFileName]
			get { return FDirectory; }
			[param: In]
			[param: TFileName]
			set { SetDirectory(value); }
		}
		#endregion

		#region Property Lines
		#region Get Accessor: get_Lines
		public TStrings get_Lines() {
			return base.Lines;
		}
		#endregion
				
		#region Set Accessor: set_Lines
		public void set_Lines(TStrings Value) {
			base.Lines = Value;
		}
		#endregion
				
		#region Method stored_Lines
		/// <summary>
		/// Returns false so the item list is not saved with the component; Loaded rebuilds the
		/// items from disk instead.
		/// </summary>
		public bool stored_Lines() {
			return false;
		}
		#endregion
		
		#endregion

		#endregion

		#region Properties declared in Elrevia.Vcl.ICustomOutline

		#region Property Align
		/// <summary>
		/// Like most properties below, Align only republishes the base-class property, adding a
		/// default value and designer visibility.
		/// </summary>
		[DefaultValue((short)TAlign.alNone)]
		[Browsable(true)]
		public TAlign Align {
			get { return base.Align; }
			set { base.Align = value; }
		}
		#endregion

		#region Property Anchors
		#region Get Accessor: get_Anchors
		public TAnchors get_Anchors() {
			return base.Anchors;
		}
		#endregion
				
		#region Set Accessor: set_Anchors
		public void set_Anchors(TAnchors Value) {
			base.Anchors = Value;
		}
		#endregion
				
		#region Method stored_Anchors
		public bool stored_Anchors() {
			return base.stored_Anchors();
		}
		#endregion
		
		#endregion

		#region Property BorderStyle
		[DefaultValue((short)Elrevia.Vcl.Forms.TBorderStyle.bsSingle)]
		[Browsable(true)]
		public Elrevia.Vcl.Forms.TBorderStyle BorderStyle {
			get { return base.BorderStyle; }
			set { base.BorderStyle = value; }
		}
		#endregion

		#region Property Color
		#region Get Accessor: get_Color
		public TColor get_Color() {
			return base.Color;
		}
		#endregion
				
		#region Set Accessor: set_Color
		public void set_Color(TColor Value) {
			base.Color = Value;
		}
		#endregion
				
		#region Method stored_Color
		public bool stored_Color() {
			return base.stored_Color();
		}
		#endregion
		
		#endregion

		#region Property Constraints
		[Browsable(true)]
		public TSizeConstraints Constraints {
			get { return base.Constraints; }
			[param: In]
			set { base.Constraints = value; }
		}
		#endregion

		#region Property Ctl3D
		#region Get Accessor: get_Ctl3D
		public bool get_Ctl3D() {
			return base.Ctl3D;
		}
		#endregion
				
		#region Set Accessor: set_Ctl3D
		public void set_Ctl3D(bool Value) {
			base.Ctl3D = Value;
		}
		#endregion
				
		#region Method stored_Ctl3D
		public bool stored_Ctl3D() {
			return base.stored_Ctl3D();
		}
		#endregion
		
		#endregion

		#region Property DragCursor
		[Browsable(true)]
		[DefaultValue((short)(-12))]
		public TCursor DragCursor {
			get { return base.DragCursor; }
			set { base.DragCursor = value; }
		}
		#endregion

		#region Property DragKind
		[DefaultValue((short)TDragKind.dkDrag)]
		[Browsable(true)]
		public TDragKind DragKind {
			get { return base.DragKind; }
			set { base.DragKind = value; }
		}
		#endregion

		#region Property DragMode
		[DefaultValue((short)TDragMode.dmManual)]
		[Browsable(true)]
		public TDragMode DragMode {
			get { return base.DragMode; }
			set { base.DragMode = value; }
		}
		#endregion

		#region Property Enabled
		#region Get Accessor: get_Enabled
		public bool get_Enabled() {
			return base.Enabled;
		}
		#endregion
				
		#region Set Accessor: set_Enabled
		public void set_Enabled(bool Value) {
			base.Enabled = Value;
		}
		#endregion
				
		#region Method stored_Enabled
		public bool stored_Enabled() {
			return base.stored_Enabled();
		}
		#endregion
		
		#endregion

		#region Property Font
		#region Get Accessor: get_Font
		public TFont get_Font() {
			return base.Font;
		}
		#endregion
				
		#region Set Accessor: set_Font
		public void set_Font(TFont Value) {
			base.Font = Value;
		}
		#endregion
				
		#region Method stored_Font
		public bool stored_Font() {
			return base.stored_Font();
		}
		#endregion
		
		#endregion

		#region Property ItemHeight
		[Browsable(true)]
		public int ItemHeight {
			get { return base.ItemHeight; }
			set { base.ItemHeight = value; }
		}
		#endregion

		#region Property Options
		[DefaultValue((short)6)]
		[Browsable(true)]
		public TOutlineOptions Options {
			get { return base.Options; }
			set { base.Options = value; }
		}
		#endregion

		#region Property ParentColor
		[Browsable(true)]
		[DefaultValue((short)0)]
		public bool ParentColor {
			get { return base.ParentColor; }
			set { base.ParentColor = value; }
		}
		#endregion

		#region Property ParentCtl3D
		[Browsable(true)]
		[DefaultValue((short)(-1))]
		public bool ParentCtl3D {
			get { return base.ParentCtl3D; }
			set { base.ParentCtl3D = value; }
		}
		#endregion

		#region Property ParentFont
		[Browsable(true)]
		[DefaultValue((short)(-1))]
		public bool ParentFont {
			get { return base.ParentFont; }
			set { base.ParentFont = value; }
		}
		#endregion

		#region Property ParentShowHint
		[DefaultValue((short)(-1))]
		[Browsable(true)]
		public bool ParentShowHint {
			get { return base.ParentShowHint; }
			set { base.ParentShowHint = value; }
		}
		#endregion

		#region Property PictureClosed
		#region Get Accessor: get_PictureClosed
		public TBitmap get_PictureClosed() {
			return base.get_PictureClosed();
		}
		#endregion
				
		#region Set Accessor: set_PictureClosed
		public void set_PictureClosed(TBitmap Value) {
			base.set_PictureClosed(Value);
		}
		#endregion
				
		#region Method stored_PictureClosed
		public bool stored_PictureClosed() {
			return base.stored_PictureClosed();
		}
		#endregion
		
		#endregion

		#region Property PictureLeaf
		#region Get Accessor: get_PictureLeaf
		public TBitmap get_PictureLeaf() {
			return base.get_PictureLeaf();
		}
		#endregion
				
		#region Set Accessor: set_PictureLeaf
		public void set_PictureLeaf(TBitmap Value) {
			base.set_PictureLeaf(Value);
		}
		#endregion
				
		#region Method stored_PictureLeaf
		public bool stored_PictureLeaf() {
			return base.stored_PictureLeaf();
		}
		#endregion
		
		#endregion

		#region Property PictureOpen
		#region Get Accessor: get_PictureOpen
		public TBitmap get_PictureOpen() {
			return base.get_PictureOpen();
		}
		#endregion
				
		#region Set Accessor: set_PictureOpen
		public void set_PictureOpen(TBitmap Value) {
			base.set_PictureOpen(Value);
		}
		#endregion
				
		#region Method stored_PictureOpen
		public bool stored_PictureOpen() {
			return base.stored_PictureOpen();
		}
		#endregion
		
		#endregion

		#region Property PopupMenu
		[Browsable(true)]
		public TPopupMenu PopupMenu {
			get { return base.PopupMenu; }
			set { base.PopupMenu = value; }
		}
		#endregion

		#region Property ScrollBars
		[DefaultValue((short)TScrollStyle.ssBoth)]
		[Browsable(true)]
		public TScrollStyle ScrollBars {
			get { return base.ScrollBars; }
			set { base.ScrollBars = value; }
		}
		#endregion

		#region Property Style
		[DefaultValue((short)TOutlineType.otStandard)]
		[Browsable(true)]
		public TOutlineType Style {
			get { return base.Style; }
			set { base.Style = value; }
		}
		#endregion

		#region Property ShowHint
		#region Get Accessor: get_ShowHint
		public bool get_ShowHint() {
			return base.ShowHint;
		}
		#endregion
				
		#region Set Accessor: set_ShowHint
		public void set_ShowHint(bool Value) {
			base.ShowHint = Value;
		}
		#endregion
				
		#region Method stored_ShowHint
		public bool stored_ShowHint() {
			return base.stored_ShowHint();
		}
		#endregion
		
		#endregion

		#region Property TabOrder
		[DefaultValue((short)(-1))]
		[Browsable(true)]
		public TTabOrder TabOrder {
			get { return base.TabOrder; }
			set { base.TabOrder = value; }
		}
		#endregion

		#region Property TabStop
		[Browsable(true)]
		[DefaultValue((short)(-1))]
		public bool TabStop {
			get { return base.TabStop; }
			set { base.TabStop = value; }
		}
		#endregion

		#region Property TextCase
		/// <summary>
		/// Writes go through SetTextCase, which picks the new case function and rebuilds the tree
		/// unless the component is loading.
		/// </summary>
		[DefaultValue((short)TTextCase.tcLowerCase)]
		[Browsable(true)]
		public TTextCase TextCase {
			get { return FTextCase; }
			set { SetTextCase(value); }
		}
		#endregion

		#region Property Visible
		#region Get Accessor: get_Visible
		public bool get_Visible() {
			return base.Visible;
		}
		#endregion
				
		#region Set Accessor: set_Visible
		public void set_Visible(bool Value) {
			base.Visible = Value;
		}
		#endregion
				
		#region Method stored_Visible
		public bool stored_Visible() {
			return base.stored_Visible();
		}
		#endregion
		
		#endregion

		#endregion

		#region Events declared in Elrevia.Vcl.IDirectoryOutline

		#region Event OnChange
		/// <summary>
		/// Synchronized makes these accessors lock on the instance, so reads and writes of
		/// FOnChange do not interleave.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public TNotifyEvent get_OnChange() {
			return FOnChange;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnChange(TNotifyEvent Value) {
			FOnChange = Value;
		}
		/// <summary>
		/// add replaces any handler already set instead of combining delegates, and remove clears
		/// the handler only when it is the one given.
		/// </summary>
		public event TNotifyEvent OnChange {
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { set_OnChange(value); }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { if (get_OnChange() == value) set_OnChange(null); }
		}
		#endregion

		#endregion

		#region Events declared in Elrevia.Vcl.ICustomOutline

		#region Event OnClick
		/// <summary>
		/// The base-class events below are passed through unchanged, each accessor running under
		/// the instance lock.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public TNotifyEvent get_OnClick() {
			return base.get_OnClick();
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnClick(TNotifyEvent Value) {
			base.set_OnClick(Value);
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public bool stored_OnClick() {
			return base.stored_OnClick();
		}
		#endregion

		#region Event OnCollapse
		[MethodImpl(MethodImplOptions.Synchronized)]
		public Elrevia.Vcl.Outline.EOutlineChange get_OnCollapse() {
			return base.get_OnCollapse();
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnCollapse(Elrevia.Vcl.Outline.EOutlineChange Value) {
			base.set_OnCollapse(Value);
		}
		#endregion

		#region Event OnDblClick
		[MethodImpl(MethodImplOptions.Synchronized)]
		public TNotifyEvent get_OnDblClick() {
			return base.get_OnDblClick();
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnDblClick(TNotifyEvent Value) {
			base.set_OnDblClick(Value);
		}
		#endregion

		#region Event OnDragDrop
		[MethodImpl(MethodImplOptions.Synchronized)]
		public TDragDropEvent get_OnDragDrop() {
			return base.get_OnDragDrop();
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnDragDrop(TDragDropEvent Value) {
			base.set_OnDragDrop(Value);
		}
		#endregion

		#region Event OnDragOver
		[MethodImpl(MethodImplOptions.Synchronized)]
		public TDragOverEvent get_OnDragOver() {
			return base.get_OnDragOver();
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnDragOver(TDragOverEvent Value) {
			base.set_OnDragOver(Value);
		}
		#endregion

		#region Event OnDrawItem
		[MethodImpl(MethodImplOptions.Synchronized)]
		public TDrawItemEvent get_OnDrawItem() {
			return base.get_OnDrawItem();
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnDrawItem(TDrawItemEvent Value) {
			base.set_OnDrawItem(Value);
		}
		#endregion

		#region Event OnEndDock
		[MethodImpl(MethodImplOptions.Synchronized)]
		public TEndDragEvent get_OnEndDock() {
			return base.get_OnEndDock();
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnEndDock(TEndDragEvent Value) {
			base.set_OnEndDock(Value);
		}
		#endregion

		#region Event OnEndDrag
		[MethodImpl(MethodImplOptions.Synchronized)]
		public TEndDragEvent get_OnEndDrag() {
			return base.get_OnEndDrag();
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnEndDrag(TEndDragEvent Value) {
			base.set_OnEndDrag(Value);
		}
		#endregion

		#region Event OnEnter
		[MethodImpl(MethodImplOptions.Synchronized)]
		public TNotifyEvent get_OnEnter() {
			return base.get_OnEnter();
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnEnter(TNotifyEvent Value) {
			base.set_OnEnter(Value);
		}
		#endregion

		#region Event OnExit
		[MethodImpl(MethodImplOptions.Synchronized)]
		public TNotifyEvent get_OnExit() {
			return base.get_OnExit();
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnExit(TNotifyEvent Value) {
			base.set_OnExit(Value);
		}
		#endregion

		#region Event OnExpand
		[MethodImpl(MethodImplOptions.Synchronized)]
		public Elrevia.Vcl.Outline.EOutlineChange get_OnExpand() {
			return base.get_OnExpand();
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnExpand(Elrevia.Vcl.Outline.EOutlineChange Value) {
			base.set_OnExpand(Value);
		}
		#endregion

		#region Event OnKeyDown
		[MethodImpl(MethodImplOptions.Synchronized)]
		public TKeyEvent get_OnKeyDown() {
			return base.get_OnKeyDown();
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnKeyDown(TKeyEvent Value) {
			base.set_OnKeyDown(Value);
		}
		#endregion

		#region Event OnKeyPress
		[MethodImpl(MethodImplOptions.Synchronized)]
		public TKeyPressEvent get_OnKeyPress() {
			return base.get_OnKeyPress();
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnKeyPress(TKeyPressEvent Value) {
			base.set_OnKeyPress(Value);
		}
		#endregion

		#region Event OnKeyUp
		[MethodImpl(MethodImplOptions.Synchronized)]
		public TKeyEvent get_OnKeyUp() {
			return base.get_OnKeyUp();
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnKeyUp(TKeyEvent Value) {
			base.set_OnKeyUp(Value);
		}
		#endregion

		#region Event OnMouseDown
		[MethodImpl(MethodImplOptions.Synchronized)]
		public TMouseEvent get_OnMouseDown() {
			return base.get_OnMouseDown();
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnMouseDown(TMouseEvent Value) {
			base.set_OnMouseDown(Value);
		}
		#endregion

		#region Event OnMouseMove
		[MethodImpl(MethodImplOptions.Synchronized)]
		public TMouseMoveEvent get_OnMouseMove() {
			return base.get_OnMouseMove();
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnMouseMove(TMouseMoveEvent Value) {
			base.set_OnMouseMove(Value);
		}
		#endregion

		#region Event OnMouseUp
		[MethodImpl(MethodImplOptions.Synchronized)]
		public TMouseEvent get_OnMouseUp() {
			return base.get_OnMouseUp();
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnMouseUp(TMouseEvent Value) {
			base.set_OnMouseUp(Value);
		}
		#endregion

		#region Event OnStartDock
		[MethodImpl(MethodImplOptions.Synchronized)]
		public TStartDockEvent get_OnStartDock() {
			return base.get_OnStartDock();
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnStartDock(TStartDockEvent Value) {
			base.set_OnStartDock(Value);
		}
		#endregion

		#region Event OnStartDrag
		[MethodImpl(MethodImplOptions.Synchronized)]
		public TStartDragEvent get_OnStartDrag() {
			return base.get_OnStartDrag();
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnStartDrag(TStartDragEvent Value) {
			base.set_OnStartDrag(Value);
		}
		#endregion

		#endregion

		#region Initialization
		/// <summary>
		/// Runs DirOutln's class constructor so its static setup has completed before this type is
		/// used.
		/// </summary>
		static TDirectoryOutline() {
			RuntimeHelpers.RunClassConstructor(typeof(DirOutln).TypeHandle);
		}
		#endregion

		#region Active Methods
		/// <summary>
		/// Expands the current item WalkTreeInfo.TempItem and returns the index of its child whose
		/// Text equals Name, or -1 when none does. The node is expanded before its children are
		/// read, since Expand above is what fills a node not yet scanned. Exact ordinal matching
		/// works because both WalkTree's path and the scanned names went through ForceCase.
		/// </summary>
		private static int FindChildByText([In] ref ItemBuffer WalkTreeInfo, [In] TDirectoryOutline Self, [In] string Name) {
			Self[WalkTreeInfo.TempItem].Expanded = true;
			int Result = Self[WalkTreeInfo.TempItem].getFirstChild();
			if (Result != -1) {
				do {
					if (string.CompareOrdinal(Self[Result].Text, Name) == 0) {
						break;
					}
					Result = Self[WalkTreeInfo.TempItem].GetNextChild(Result);
				} while (!(Result == -1));
			}
			return Result;
		}
		#endregion

	}
}
