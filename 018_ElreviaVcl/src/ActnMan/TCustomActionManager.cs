/*
 * Manages a tree of action clients grouped into action bars, and keeps it in step with the
 * actions, bars, image list and linked action lists it refers to. Settings persist by streaming
 * the whole component through a memory stream. LoadFromStream first copies the current bars into
 * DefaultActionBars, so a failed read can be rolled back and ResetActionBar can later restore a
 * bar. Item lookups by caption or action share the fields ProcToFind, FindCaption, FindAction and
 * FActionClientFine, which must be set before FindItem walks the tree. Usage is judged by
 * comparing session ages with integer thresholds parsed from PrioritySchedule, and removal
 * notifications prune clients and links to freed components.
 */
using System;
using System.Runtime;
using Microsoft.Win32;
using System.Runtime.InteropServices;
using System.ComponentModel;
using Elrevia.Vcl.Controls;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.ActnList;
using Elrevia.Vcl.Menus;
using Elrevia.Vcl.StdActns;
using Elrevia.Vcl.Graphics;
using Elrevia.Delphi;
using Elrevia.Vcl.SysUtils;
using Elrevia.Vcl.ImgList;
using Elrevia.Vcl.Forms;
using Elrevia.Vcl.StdCtrls;
using Elrevia.Vcl.Windows;
using Elrevia.Vcl.Dialogs;
using Elrevia.Vcl.Consts;
using Elrevia.Vcl;

namespace Elrevia.Vcl.ActnMan {
	using Elrevia.Vcl.Buttons;
	using Elrevia.Vcl.Classes;
	using Elrevia.Vcl.Windows;
	using Elrevia.Vcl.Clipbrd;
	using Elrevia.Vcl.Dialogs;

	//----------------------------------------------------------------------------
	public partial class TCustomActionManager : TCustomActionList {

		// Fields -----------------------------
		internal TCustomAction FindAction;
		/// <summary>
		/// Search key for FindClientByCaption; FindAction plays the same role for FindActionClient,
		/// and FActionClientFine receives the match.
		/// </summary>
		internal string FindCaption;
		/// <summary>
		/// Per-item test that FindItem applies through FindClient; FindItemByCaption or
		/// FindItemByAction sets it.
		/// </summary>
		internal TActionProc ProcToFind;
		internal TActionClientItem FActionClientFine;
		internal string FFileName;
		/// <summary>
		/// True while LoadFromStream runs, so the Loaded override skips its file loading and bar
		/// setup.
		/// </summary>
		internal bool FLoading;
		/// <summary>
		/// Holds name=value entries, sorted, with each value's integer kept in Objects for
		/// GetUsage.
		/// </summary>
		internal TStringList FPrioritySchedule;
		/// <summary>
		/// Set after the first save on application termination, so later notifications do not save
		/// again.
		/// </summary>
		internal bool FSaveOnDestroy;
		internal TStyleChanged FStyleChanged;
		internal TActionBarStyle FStyle;

		internal void FindClientByCaption(TActionClient AClient) {
			if (AClient is TActionClientItem) {
				TActionClientItem ACI = (TActionClientItem)AClient;
				// WideCompareText returns 0 for equal text regardless of case.
				if (Elrevia.Vcl.Units.SysUtils.WideCompareText(ACI.Caption, FindCaption) == 0)
					FActionClientFine = AClient as TActionClientItem;
			} // if
		} // FindClientByCaption

		internal void FindActionClient(TActionClient AClient) {
			if (AClient is TActionClientItem) {
				TActionClientItem ACI = (TActionClientItem)AClient;
				if (object.Equals(ACI.Action, FindAction))
					FActionClientFine = AClient as TActionClientItem;
			} // if
		} // FindActionClient

		/// <summary>
		/// Clears the previous result before walking all clients of ActionBars, so a search with no
		/// match returns null rather than a stale item.
		/// </summary>
		internal TActionClientItem FindItem() {
			FActionClientFine = null;
			ActionBars.IterateClients(ActionBars, new TActionProc(FindClient));
			return FActionClientFine;
		} // FindItem

		/// <summary>
		/// With a non-null client and test, the test runs only while no match is recorded, so the
		/// first match in iteration order is kept.
		/// </summary>
		protected internal void FindClient(TActionClient AClient) {
			if ((AClient == null) || (ProcToFind == null) || (FActionClientFine == null))
				ProcToFind(AClient);
		} // FindClient

		/// <summary>
		/// Depth-first pre-order search that tests each client before its children and returns the
		/// first item whose Action equals AnAction; a null Clients starts from ActionBars.
		/// </summary>
		protected internal TActionClientItem FindActionClient(TContainedAction AnAction, [DefaultParameterValue(null)] TActionClientsCollection Clients) {
			int I;
			TActionClientItem Result = null;
			if (Clients == null) Clients = ActionBars;
			for (I = 0; I <= Clients.Count - 1; I++) {
				if ((Clients[I] is TActionClientItem) && object.Equals((Clients[I] as TActionClientItem).Action, AnAction)) {
					Result = Clients[I] as TActionClientItem;
					break;
				} // if
				// A miss in the subtree returns null, so the loop goes on to the next sibling.
				if (Clients[I].HasItems) {
					Result = FindActionClient(AnAction, Clients[I].Items);
					if (Result != null) break;
				} // if
			} // for I
			return Result;
		} // FindActionClient

		/// <summary>
		/// Uses the same depth-first walk as FindActionClient, but matches any client, not only
		/// items, by its ActionBar.
		/// </summary>
		protected internal TActionClient FindActionBar(TCustomActionBar ActionBar, [DefaultParameterValue(null)] TActionClientsCollection Clients) {
			int I;
			TActionClient Result = null;
			if (Clients == null) Clients = ActionBars;
			for (I = 0; I <= Clients.Count - 1; I++) {
				if (object.Equals(Clients[I].ActionBar, ActionBar)) {
					Result = Clients[I];
					break;
				} // if
				if (Clients[I].HasItems) {
					Result = FindActionBar(ActionBar, Clients[I].Items);
					if (Result != null) break;
				} // if
			} // for I
			return Result;
		} // FindActionBar

		protected override void Change() {
			base.Change();
			if (ActionBars != null) ActionBars.IterateClients(ActionBars, null);
		} // Change

		/// <summary>
		/// Builds the collection from the classes that the two hooks below choose, so changing
		/// either hook changes what later loads create.
		/// </summary>
		protected internal TActionBars CreateActionBars() {
			return GetActionBarsClass().Create(this, GetActionBarItemClass()) as TActionBars;
		} // CreateActionBars

		protected internal virtual TActionBars.ap GetActionBarsClass() {
			TActionBars.ap Result;
			Result = TActionBars.ap.kc;
			if (FOnGetBarsClass != null) FOnGetBarsClass(this, Result);
			// Falls back to the default class if the result ended up null.
			if (Result == null) Result = TActionBars.ap.kc;
			return Result;
		} // GetActionBarsClass

		protected internal virtual TActionBarItem.aq GetActionBarItemClass() {
			TActionBarItem.aq Result;
			Result = TActionBarItem.aq.kd;
			// The hook can substitute another class through ref; a null reply falls back to the
			// default on the next line. The two methods below follow the same pattern.
			if (FOnGetBarItemClass != null) FOnGetBarItemClass(this, ref Result);
			if (Result == null) Result = TActionBarItem.aq.kd;
			return Result;
		} // GetActionBarItemClass

		protected internal virtual TActionClients.am GetActionClientsClass() {
			TActionClients.am Result;
			Result = TActionClients.am.jz;
			if (FOnGetClientsClass != null) FOnGetClientsClass(this, ref Result);
			if (Result == null) Result = TActionClients.am.jz;
			return Result;
		} // GetActionClientsClass

		public virtual TActionClientItem.ax GetActionClientItemClass() {
			TActionClientItem.ax Result;
			Result = TActionClientItem.ax.kj;
			if (FOnGetClientItemClass != null) FOnGetClientItemClass(this, ref Result);
			if (Result == null) Result = TActionClientItem.ax.kj;
			return Result;
		} // GetActionClientItemClass

		protected internal bool HasLinkedActionLists() {
			return FLinkedActionLists != null;
		} // HasLinkedActionLists

		protected override void Loaded() {
			int I;
			base.Loaded();
			// Skipped while LoadFromStream is reading, since that method sets up the bars itself.
			if (!FLoading) {
				// At runtime an existing settings file replaces the streamed form data; at design
				// time, or when there is no file, the streamed bars are only linked to their
				// controls.
				if (((TComponentHelper.get_ComponentState(this) & TComponentState.csDesigning) == 0) && Elrevia.Vcl.Units.SysUtils.FileExists(FileName))
					LoadFromFile(FFileName);
				else
					SetupActionBars(FActionBars);
				if ((TComponentHelper.get_ComponentState(this) & TComponentState.csDesigning) == 0)
					ActionBars.gr++;
				for (I = 0; I <= ActionBars.Count - 1; I++)
					if ((ActionBars[I].ActionBar != null) && object.Equals(ActionBars[I].ActionBar.ColorMap, ActionBars[I].ActionBar.FDefaultColorMap))
						ActionBars[I].ActionBar.ColorMap = null;
			} // if
		} // Loaded

		/// <summary>
		/// Links each client that has a bar back to that bar, then resizes and realigns the bar and
		/// copies the client's Visible flag to it; clients without a bar are skipped.
		/// </summary>
		protected internal void SetupActionBars(TActionClientsCollection ActionBars) {
			int I;
			if (ActionBars.Count != 0)
				for (I = 0; I <= ActionBars.Count - 1; I++)
					if (ActionBars[I].ActionBar != null) {
						ActionBars.InternalRethinkHotkeys(true);
						ActionBars[I].ActionBar.ActionClient = ActionBars[I];
						ActionBars[I].ActionBar.DoResize();
						ActionBars[I].ActionBar.DoRequestAlign();
						ActionBars[I].ActionBar.Visible = ActionBars[I].Visible;
					} // if
		} // SetupActionBars

		protected override void SetImages(TCustomImageList Value) {
			int I, J;
			// Computed before base.SetImages, because afterwards Images already equals Value and
			// no change would be seen.
			bool Recalc = !object.Equals(Value, Images) && ((TComponentHelper.get_ComponentState(this) & TComponentState.csDestroying) == 0);
			base.SetImages(Value);
			// Only the direct items of each bar are recalculated; nested items are not visited.
			if (Recalc)
				for (I = 0; I <= ActionBars.Count - 1; I++)
					for (J = 0; J <= ActionBars[I].Items.Count - 1; J++)
						if (ActionBars[I].Items[J].Control != null)
							ActionBars[I].Items[J].Control.CalcBounds();
		} // SetImages

		/// <summary>
		/// Copies the menu tree recursively: each menu item becomes a client item with the same
		/// caption and action, and its submenu fills that item's Items.
		/// </summary>
		protected internal void LoadMenu(TActionClients Clients, TMenuItem AMenu) {
			int I;
			TActionClientItem ACI;
			for (I = 0; I <= AMenu.Count - 1; I++) {
				ACI = Clients.Add();
				ACI.Caption = AMenu[I].Caption;
				ACI.Action = AMenu[I].Action as TContainedAction;
				// Attaches the action to this manager by setting its ActionList.
				if (ACI.Action != null) ACI.Action.ActionList = this;
				if (AMenu[I].Count > 0) LoadMenu(ACI.Items, AMenu[I]);
			} // for I
		} // LoadMenu

		public void LoadFromStream(TStream S) {
			TMemoryStream MS = new TMemoryStream();
			FLoading = true;
			try {
				// This copy of the bars taken before the read becomes DefaultActionBars, which
				// ResetActionBar copies from.
				FActionBarsDefault = CreateActionBars();
				FActionBarsDefault.Assign(ActionBars);
				try {
					// Copies S whole into memory, so reading starts at position 0 of that copy.
					MS.LoadFromStream(S);
					MS.Position = 0;
					MS.ReadComponent(this);
					// Calls the base Loaded directly, because the override returns early while
					// FLoading is true.
					base.Loaded();
					SetupActionBars(ActionBars);
				} catch {
					// Restores the copy and rethrows, so a malformed stream leaves the bars as
					// they were before the call.
					ActionBars.Assign(FActionBarsDefault);
					throw;
				}// try except
			} finally {
				// Reset in finally so that a failed load does not leave the Loaded override
				// disabled.
				FLoading = false;
				MS.Free();
			}
		} // LoadFromStream

		public void SaveToStream(TStream S) {
			TMemoryStream MS = new TMemoryStream();
			try {
				// Serializes into memory first and then copies MS.Size bytes, so S receives the
				// complete image.
				MS.WriteComponent(this);
				MS.Position = 0;
				S.CopyFrom(MS, MS.Size);
			} finally {
				MS.Free();
			}
		} // SaveToStream

		public void LoadFromFile(string Filename) {
			// Opens the file read-only and denies other writers during the read.
			TFileStream FS = new TFileStream(Filename, (ushort)(Elrevia.Vcl.Units.SysUtils.fmOpenRead | Elrevia.Vcl.Units.SysUtils.fmShareDenyWrite));
			try {
				try {
					LoadFromStream(FS);
				} catch {
					// The stream is freed before the dialog, so the file is no longer held open if
					// the user chooses deletion. Setting FS to null keeps the finally block from
					// freeing it again.
					FS.Free();
					FS = null;
					// The load error is not rethrown: the user is offered deletion of the
					// unreadable file, and the caller continues normally.
					if (Elrevia.Vcl.Dialogs.Unit.MessageDlg(Elrevia.Vcl.Units.SysUtils.Format(Elrevia.Vcl.Consts.Unit.SErrorLoadingFile, new object[] { Filename }), Elrevia.Vcl.Dialogs.TMsgDlgType.mtError, Elrevia.Vcl.Dialogs.Unit.mbYesNo, 0)
						== Elrevia.Vcl.Controls.Unit.mrYes)
						Elrevia.Vcl.Units.SysUtils.DeleteFile(Filename);
				}
			} finally {
				if (FS != null) FS.Free();
			}
		} // LoadFromFile

		public void SaveToFile([In] string Filename) {
			State = TActionListState.asNormal;
			try {
				// ExpandFileName resolves a relative name against the current directory at save
				// time.
				TStream FS = new TFileStream(Elrevia.Vcl.Units.SysUtils.ExpandFileName(Filename), (ushort)Elrevia.Vcl.Classes.Unit.fmCreate);
				try {
					// Errors while writing are swallowed here; only a failure to create or free
					// the file reaches the outer handler and its message.
					try {
						SaveToStream(FS);
					} catch {
					}
				} finally {
					FS.Free();
				}
			} catch {
				Elrevia.Vcl.Dialogs.Unit.ShowMessage(Elrevia.Vcl.Consts.Unit.SUnableToSaveSettings);
			}
		} // SaveToFile

		protected override void Notification(System.ComponentModel.Component AComponent, TOperation Operation) {
			base.Notification(AComponent, Operation);
			// Any notification that arrives after the application has terminated triggers one
			// save, guarded by FSaveOnDestroy.
			if (Elrevia.Vcl.Forms.Unit.Application.Terminated) {
				if ((FFileName != null) && (FFileName.Length > 0) && (!FSaveOnDestroy)) {
					SaveToFile(FFileName);
					FSaveOnDestroy = true;
				} // if
			} // if Terminated
			// The removal clean-up is skipped while this manager is being destroyed itself.
			if (Operation == TOperation.opRemove)
				if ((TComponentHelper.get_ComponentState(this) & TComponentState.csDestroying) == 0) {
					if (AComponent is TContainedAction) {
						TActionClientItem ACI;
						TList Bars = new TList();
						try {
							ACI = FindActionClient(AComponent as TContainedAction, null);
							// Searches again from the root after each delete, because deletion
							// changes indices; the loop ends when no item refers to the action.
							if (ACI != null) do {
								if (ACI.ActionClients.ParentItem.ActionBar != null) {
									// Suspends alignment on each affected bar during the
									// deletions. A bar can be added more than once, and each
									// DisableAlign is matched by one EnableAlign in finally.
									ACI.ActionClients.ParentItem.ActionBar.DisableAlign();
									Bars.Add(ACI.ActionClients.ParentItem.ActionBar);
								} // if
								ACI.ActionClients.Delete(ACI.Index);
								ACI = FindActionClient(AComponent as TContainedAction, null);
							} while (!(ACI == null));
						} finally {
							for (int I = 0; I <= Bars.Count - 1; I++)
								if (Bars[I] != null)
									(Bars[I] as TCustomActionBar).EnableAlign();
							Bars.Free();
						}// try finally
					} else if (AComponent is TCustomActionBar) {
						// Both the current and the default trees drop the reference, so neither
						// keeps the freed bar; in each tree only the first matching client is
						// cleared.
						TActionClient AC = FindActionBar(AComponent as TCustomActionBar, ActionBars);
						if (AC != null) AC.fActionBar = null;
						AC = FindActionBar(AComponent as TCustomActionBar, DefaultActionBars);
						if (AC != null) AC.fActionBar = null;
					} else if (AComponent is TCustomActionList) {
						if (FLinkedActionLists != null) {
							int I;
							// Scans from the end and removes only the first entry that links to
							// the removed list.
							for (I = FLinkedActionLists.Count - 1; I >= 0; I--)
								if (object.ReferenceEquals(FLinkedActionLists[I].ActionList, AComponent)) {
									FLinkedActionLists.Delete(I);
									break;
								} // if
						} // if
					}
				} // if

		} // Notification

		protected internal bool Loading {
			get {
				return FLoading;
			}
		}

		// Properties -------------------------

		protected internal TGetBarItemClassEvent get_OnGetBarItemClass() {
			return FOnGetBarItemClass;
		}
		protected internal void set_OnGetBarItemClass(TGetBarItemClassEvent Value) {
			FOnGetBarItemClass = Value;
		}
		[System.ComponentModel.Browsable(false)]
		protected internal event TGetBarItemClassEvent OnGetBarItemClass {
			// Adding a handler replaces any previous one instead of chaining. Remove clears it
			// only when the given handler is the current one, and the other events below behave
			// the same way.
			add { set_OnGetBarItemClass(value); }
			remove { if (get_OnGetBarItemClass() == value) set_OnGetBarItemClass(null); }
		}

		protected internal TGetBarsClassEvent get_OnGetBarsClass() {
			return FOnGetBarsClass;
		}
		protected internal void set_OnGetBarsClass(TGetBarsClassEvent Value) {
			FOnGetBarsClass = Value;
		}
		[System.ComponentModel.Browsable(false)]
		protected internal event TGetBarsClassEvent OnGetBarsClass {
			add { set_OnGetBarsClass(value); }
			remove { if (get_OnGetBarsClass() == value) set_OnGetBarsClass(null); }
		}

		protected internal TGetClientsClassEvent get_OnGetClientsClass() {
			return FOnGetClientsClass;
		}
		protected internal void set_OnGetClientsClass(TGetClientsClassEvent Value) {
			FOnGetClientsClass = Value;
		}
		[System.ComponentModel.Browsable(false)]
		protected internal event TGetClientsClassEvent OnGetClientsClass {
			add { set_OnGetClientsClass(value); }
			remove { if (get_OnGetClientsClass() == value) set_OnGetClientsClass(null); }
		}

		protected internal TGetClientItemClassEvent get_OnGetClientItemClass() {
			return FOnGetClientItemClass;
		}
		protected internal void set_OnGetClientItemClass(TGetClientItemClassEvent Value) {
			FOnGetClientItemClass = Value;
		}
		[System.ComponentModel.Browsable(false)]
		protected internal event TGetClientItemClassEvent OnGetClientItemClass {
			add { set_OnGetClientItemClass(value); }
			remove { if (get_OnGetClientItemClass() == value) set_OnGetClientItemClass(null); }
		}

		public TActionBars ActionBars {
			get { return FActionBars; }
			set { SetActionBars(value); }
		} // ActionBars

		[System.ComponentModel.Browsable(false)]
		public TActionBars DefaultActionBars {
			get { return FActionBarsDefault; }
		} // DefaultActionBars

		/// <summary>
		/// The getter creates the collection on first read; HasLinkedActionLists and the stored
		/// check test the field instead, so they never create it.
		/// </summary>
		public TActionListCollection LinkedActionLists {
			get { return GetLinkedActionLists(); }
			set { SetLinkedActionLists(value); }
		} // LinkedActionLists

		public TStringList PrioritySchedule {
			get { return FPrioritySchedule; }
			set { SetPrioritySchedule(value); }
		} // PrioritySchedule

		[System.ComponentModel.Browsable(false)]
		public new TCustomImageList Images {
			get { return base.Images; }
			set { base.Images = value; }
		} // Images

		[System.ComponentModel.Browsable(false)]
		public TActionBarStyle Style {
			get { return FStyle; }
			[param: In] set { SetStyle(value); }
		} // Style

		public override void Destroy() {
			// Disposed_ makes repeated calls do nothing.
			if (!Disposed_) {
				// FreeAndNil needs an object variable, so each field passes through Temp and gets
				// back null.
				object Temp = FPrioritySchedule;
				Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref Temp);
				FPrioritySchedule = Temp as TStringList;
				Temp = FActionBars;
				Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref Temp);
				FActionBars = Temp as TActionBars;
				Temp = FActionBarsDefault;
				Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref Temp);
				FActionBarsDefault = Temp as TActionBars;
				if (FLinkedActionLists != null) {
					Temp = FLinkedActionLists;
					Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref Temp);
					FLinkedActionLists = Temp as TActionListCollection;
				} // if
				base.Destroy();
				Disposed_= true;
			} // if Disposed_
		} // Destroy

		/// <summary>
		/// Requires DefaultActionBars to have an item at Index. The live bar is detached before
		/// Assign and reattached afterwards, so restoring the default layout keeps the client bound
		/// to the same bar control.
		/// </summary>
		public void ResetActionBar(int Index) {
			TCustomActionBar Bar;
			if (FActionBarsDefault != null) {
				Bar = FActionBars[Index].ActionBar;
				FActionBars[Index].ActionBar = null;
				FActionBars[Index].Assign(FActionBarsDefault[Index]);
				FActionBars[Index].ActionBar = Bar;
			} // if
		} // ResetActionBar

		/// <summary>
		/// Sets every item's UsageCount to 0 and its LastSession to the current SessionCount.
		/// </summary>
		public void ResetUsageData() {
			ActionBars.IterateClients(ActionBars, new TActionProc(this.ResetUsage));
		} // ResetUsageData

		/// <summary>
		/// With an ancestor, StyleName is written only when the style differs from the ancestor's;
		/// without one, it is written whenever a style is set.
		/// </summary>
		private static bool stored_StyleName([In] TCustomActionManager AnActionManager, [In] ref TAncestorHelper DesignerHook) {
			if (DesignerHook.Filer.Ancestor != null)
				return !object.Equals(AnActionManager.Style,
					((DesignerHook.Filer.Ancestor as TCustomActionManager).Style));
			else return AnActionManager.Style != null;
		} // stored_StyleName

		protected override void DefineProperties(TFiler Filer) {
			TAncestorHelper DesignerHook;
			DesignerHook.Filer = Filer;
			base.DefineProperties(DesignerHook.Filer);
			DesignerHook.Filer.DefineProperty("StyleName", new TReaderProc(ReadStyleName), new TWriterProc(WriteStyleName), stored_StyleName(this, ref DesignerHook));
		} // DefineProperties

		protected internal virtual bool GetUsage(TActionClientItem AnItem) {
			int J;
			bool Result;
			// An item with UsageCount -1, or any item when the schedule is empty, always counts as
			// used.
			Result = (AnItem.UsageCount == -1) || (PrioritySchedule.Count == 0);
			if (!Result) {
				int Age = ActionBars.SessionCount - AnItem.LastSession;
				// J becomes the first schedule index not below UsageCount, capped at the last
				// index.
				for (J = 0; J <= PrioritySchedule.Count - 1; J++)
					if (AnItem.UsageCount <= J) break;
				if (J == PrioritySchedule.Count) J--;
				// Example: thresholds 3, 6 and 12 with UsageCount 1 give J=1 and threshold 6, so
				// with SessionCount 10 and LastSession 6 the age 4 counts as used. UsageCount 5
				// runs off the end, J drops to 2, and threshold 12 applies.
				Result = Age < ((int)PrioritySchedule.get_Objects(J));
			} // if
			return Result;
		} // GetUsage

		internal void ResetUsage(TActionClient AClient) {
			TActionClientItem ACI;
			if (AClient is TActionClientItem) {
				ACI = ((TActionClientItem)AClient);
				ACI.UsageCount = 0;
				ACI.LastSession = ActionBars.SessionCount;
			} // if
		} // ResetUsage

		/// <summary>
		/// Inserts a new item beside AClient in the same collection. With AClient at index 2, After
		/// true gives index 3 and After false gives index 2, which shifts AClient down; the result
		/// is null when AClient has no collection.
		/// </summary>
		public TActionClientItem AddAction(TCustomAction AnAction, TActionClient AClient, [DefaultParameterValue(true)] bool After) {
			TActionClientItem Result = null;
			if ((AClient != null) && (AClient.Collection != null)) {
				Result = AClient.Collection.Add() as TActionClientItem;
				Result.Index = AClient.Index + (After ? 1 : 0);
				Result.Action = AnAction;
			} // if
			return Result;
		} // AddAction

		/// <summary>
		/// Gathers the category's actions from this manager and then from each linked list, in that
		/// order. It makes them children of one new item, captioned with the category, placed
		/// beside AClient.
		/// </summary>
		public TActionClientItem AddCategory(String ACategory, TActionClient AClient, [DefaultParameterValue(true)] bool After) {
			int I;
			TActionClientItem Result = null;
			TContainedAction[] Actions = null;
			if (AClient != null) {
				Unit.AddCategoryActions(ref Actions, this, ACategory);
				for (I = 0; I <= LinkedActionLists.Count - 1; I++)
					Unit.AddCategoryActions(ref Actions, LinkedActionLists[I].ActionList, ACategory);
				Result = GetActionClientItemClass().__Create(null) as TActionClientItem;
				Result.Caption = ACategory;
				Result.Collection = AClient.Collection;
				Result.Index = AClient.Index + (After ? 1 : 0);
				// Actions stays null when nothing matched, which gives an item with no children.
				for (I = 0; I <= (Actions != null ? Actions.Length : 0) - 1; I++)
					Result.Items.Add().Action = Actions[I];
				Result.Control.Enabled = true;
			} // if
			return Result;
		} // AddCategory

		/// <summary>
		/// Places a new item with caption "|" beside AnItem in its parent's Items; the result is
		/// null when AnItem has no owning collection.
		/// </summary>
		public TActionClientItem AddSeparator(TActionClientItem AnItem, [DefaultParameterValue(true)] bool After) {
			TActionClientItem Result = null;
			if ((AnItem != null) && (AnItem.ActionClients != null)) {
				Result = new TActionClientItem(null);
				Result.Caption = "|";
				Result.Collection = AnItem.ParentItem.Items;
				Result.Index = AnItem.Index + (After ? 1 : 0);
			} // if
			return Result;
		} // AddSeparator

		public override void Assign(MarshalByRefObject Source) {
			base.Assign(Source);
			if (Source is TCustomActionManager) {
				TCustomActionManager Manager = Source as TCustomActionManager;
				ActionBars.Assign(Manager.ActionBars);
				FileName = Manager.FileName;
				// Images are copied into the existing list only when this manager has one.
				// Checking the source's field avoids creating an empty linked collection on the
				// source.
				if (Images != null) TPersistentHelper.Assign(Images, Manager.Images);
				PrioritySchedule.Assign(Manager.PrioritySchedule);
				if (Manager.FLinkedActionLists != null) LinkedActionLists.Assign(Manager.LinkedActionLists);
			} // if
		} // Assign

		/// <summary>
		/// Frees the item that FindItemByCaption returns, if any.
		/// </summary>
		public void DeleteItem(String Caption) {
			TActionClientItem ACI;
			FActionClientFine = null;
			FindCaption = Caption;
			ACI = FindItemByCaption(Caption);
			if (ACI != null) ACI.Free();
		} // DeleteItem

		/// <summary>
		/// For each action, frees only the item that FindItemByAction returns.
		/// </summary>
		public void DeleteActionItems(params TCustomAction[] Actions) {
			int I;
			TActionClientItem ACI;
			for (I = 0; I <= (Actions != null ? Actions.Length : 0) - 1; I++) {
				ACI = (FindItemByAction(Actions[I]));
				if (ACI != null)
					ACI.Free();
			} // for I
		} // DeleteActionItems

		/// <summary>
		/// Sets the test and its key first, because FindItem depends on both fields.
		/// </summary>
		public TActionClientItem FindItemByCaption(String ACaption) {
			ProcToFind = new TActionProc(FindClientByCaption);
			FindCaption = ACaption;
			return FindItem();
		} // FindItemByCaption

		public TActionClientItem FindItemByAction(TCustomAction Action) {
			ProcToFind = new TActionProc(FindActionClient);
			FindAction = Action;
			return FindItem();
		} // FindItemByAction

		/// <summary>
		/// Copies the contents into the existing collection via Assign instead of keeping Value.
		/// </summary>
		internal void SetActionBars([In] TActionBars Value) {
			FActionBars.Assign(Value);
		} // SetActionBars

		internal void SetPrioritySchedule([In] TStringList Value) {
			TStringList Temp;
			int I;
			// A blank or null input asks whether to restore the default: OK loads
			// Unit.cDefaultSchedule, and Cancel empties the schedule.
			string ScheduleText = (Value != null) ? Elrevia.Vcl.Units.SysUtils.Trim(Value.Text) : "";
			if ((ScheduleText == null) || (ScheduleText.Length == 0))
				if (Elrevia.Vcl.Dialogs.Unit.MessageDlg(Elrevia.Vcl.Consts.Unit.SRestoreDefaultSchedule, Elrevia.Vcl.Dialogs.TMsgDlgType.mtConfirmation,
					Elrevia.Vcl.Dialogs.Unit.mbOKCancel, 0)
					== Elrevia.Vcl.Controls.Unit.mrOk)
					PrioritySchedule.Text = Unit.cDefaultSchedule;
				else
					PrioritySchedule.Clear();
			else {
				// The results are discarded; these calls only check that the first entry's name
				// and value parse as integers before anything is replaced.
				Elrevia.Vcl.Units.SysUtils.StrToInt(Value.get_Names(0));
				Elrevia.Vcl.Units.SysUtils.StrToInt(Value.get_Values(Value.get_Names(0)));
				PrioritySchedule.Assign(Value);
			}// if ... else
			// Orders the entries with Unit.CompareNames, then parses each entry's value into
			// Objects as the threshold that GetUsage reads by index; an entry "2=10" stores 10.
			PrioritySchedule.CustomSort(new TStringListSortCompare(Unit.CompareNames));
			for (I = 0; I <= PrioritySchedule.Count - 1; I++) {
				Temp = PrioritySchedule;
				Temp.set_Objects(I, Elrevia.Vcl.Units.SysUtils.StrToInt(Temp.get_Values(Temp.get_Names(I))));
			} // for I
		} // SetPrioritySchedule

		internal bool IsPriorityScheduleStored() {
			// The schedule is stored only when its text differs, ignoring case, from the default
			// schedule.
			return Elrevia.Vcl.Units.SysUtils.WideCompareText(Unit.cDefaultSchedule, FPrioritySchedule.Text) != 0;
		} // IsPriorityScheduleStored

		internal bool IsLinkedActionListsStored() {
			// Tests the field first, so the check does not create the collection through the
			// getter.
			return (FLinkedActionLists != null) && (LinkedActionLists.Count > 0);
		} // IsLinkedActionListsStored

		internal bool IsActionBarsStored() {
			return ActionBars.Count > 0;
		} // IsActionBarsStored

		public bool stored_ActionBars() {
			return IsActionBarsStored();
		} // stored_ActionBars

		public bool stored_PrioritySchedule() {
			return IsPriorityScheduleStored();
		} // stored_PrioritySchedule

		internal void SetLinkedActionLists([In] TActionListCollection Value) {
			if (FLinkedActionLists == null)
				FLinkedActionLists = new TActionListCollection(this, TActionListItem.au.kg);
			FLinkedActionLists.Assign(Value);
		} // SetLinkedActionLists

		public bool stored_LinkedActionLists() {
			return IsLinkedActionListsStored();
		} // stored_LinkedActionLists

		internal TActionListCollection GetLinkedActionLists() {
			if (FLinkedActionLists == null)
				FLinkedActionLists = new TActionListCollection(this, TActionListItem.au.kg);
			return FLinkedActionLists;
		} // GetLinkedActionLists

		/// <summary>
		/// Does nothing when the style is unchanged. Otherwise each bar rebuilds its controls, has
		/// a color map equal to its default cleared to null, and repaints. Then OnStyleChanged
		/// fires, and at design time the designer is notified.
		/// </summary>
		internal void SetStyle([In] TActionBarStyle Value) {
			int I;
			if (!object.Equals(Style, Value)) {
				FStyle = Value;
				for (I = 0; I <= ActionBars.Count - 1; I++)
					if (ActionBars[I].ActionBar != null) {
						ActionBars[I].ActionBar.RecreateControls();
						if (object.Equals(ActionBars[I].ActionBar.ColorMap, ActionBars[I].ActionBar.FDefaultColorMap))
							ActionBars[I].ActionBar.ColorMap = null;
						ActionBars[I].ActionBar.Invalidate();
					} // if
				if (FStyleChanged != null) FStyleChanged(this);
				if ((TComponentHelper.get_ComponentState(this) & TComponentState.csDesigning) != 0) Unit.NotifyDesigner(null);
			} // if
		} // SetStyle

		public TStyleChanged get_OnStyleChanged() {
			return FStyleChanged;
		}
		public void set_OnStyleChanged(TStyleChanged Value) {
			FStyleChanged = Value;
		}
		[System.ComponentModel.Browsable(false)]
		public event TStyleChanged OnStyleChanged {
			add { set_OnStyleChanged(value); }
			remove { if (get_OnStyleChanged() == value) set_OnStyleChanged(null); }
		}

	} // TCustomActionManager

	//----------------------------------------------------------------------------
} // namespace
