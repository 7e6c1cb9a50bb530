/*
 * Keeps a descendent component in step with its ancestor in a designer and spreads changes down a
 * tree of managers. Each manager adds itself to its parent's FChildList when constructed and
 * removes itself on Dispose. Update pairs the component with its ancestor, deletes what the
 * ancestor no longer has, streams in components the ancestor gained, refreshes update objects,
 * applies FComponentUpdate, and then recurses into the children. Filter, Modified, Revert and
 * renaming walk the same tree. FMode blocks reentrant Update and Filter calls, and FUpdateList
 * records components switched into updating state so NotifyUpdated can release them.
 */
using System;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.ComponentModel;
using Elrevia.Delphi;
using Elrevia.Vcl.Classes;

namespace Elrevia.Vcl.Design {
	[TUnitName("Elrevia.Vcl.Design.Update")]
	public class TUpdateManager : IUpdateManager, IImplementation, IDisposable {
		/// <summary>
		/// Bit masks tested against ComponentState cast to int.
		/// </summary>
		private const int csDestroying = 8;
		private const int csAncestor = 32;
		private const int csUpdating = 64;
		private const int csInline = 512;

		internal TUpdateObject FComponentUpdate;
		internal TList FChildList;
		internal Component FComponent;
		internal Component FAncestor;
		internal TUpdateManager FParent;
		/// <summary>
		/// umNone when idle; Filter and Update set it for their whole run, so a nested call to
		/// either in the meantime does nothing.
		/// </summary>
		internal TUpdateMode FMode;
		/// <summary>
		/// Components put into updating state during one Update; NotifyUpdated releases them in
		/// reverse order.
		/// </summary>
		internal TList FUpdateList;
		internal TNotifyEvent FOnUpdating;
		internal TNotifyEvent FOnUpdate;
		internal IUpdateManagerCallback FNotifier;
		protected internal bool Disposed_;

		/// <summary>
		/// Runs only when idle and neither the component nor the ancestor has the destroying bit;
		/// the finally restores umNone even if the filter throws.
		/// </summary>
		internal void Filter() {
			if (FMode == TUpdateMode.umNone) {
				if ((FComponent == null || ((int) TComponentHelper.get_ComponentState(FComponent) & csDestroying) == 0) && (FAncestor == null || ((int) TComponentHelper.get_ComponentState(FAncestor) & csDestroying) == 0)) {
					FMode = TUpdateMode.umFilter;
					try {
						if (FComponentUpdate != null) {
							FComponentUpdate.Filter();
						}
					} finally {
						FMode = TUpdateMode.umNone;
					}
				}
			}
		}

		internal bool GetHasDescendents() {
			return FChildList.Count > 0;
		}

		bool IUpdateManager.GetHasDescendents() {
			return this.GetHasDescendents();
		}

		internal bool GetIsDescendent() {
			return FAncestor != null;
		}

		bool IUpdateManager.GetIsDescendent() {
			return this.GetIsDescendent();
		}

		internal void UpdateChildren() {
			int Count = FChildList.Count;
			for (int I = 0; I < Count; I++) {
				(FChildList[I] as TUpdateManager).Update();
			}
		}

		/// <summary>
		/// Recursive callback: marks each child as ancestor-derived and then descends into its own
		/// children, using FComponent as the enumeration root.
		/// </summary>
		internal void SetChildAncestor(Component Child) {
			TFilerAccess Access = new TFilerAccess(Child);
			Access.SetAncestor(true);
			Access.GetChildren(SetChildAncestor, FComponent);
		}

		/// <summary>
		/// Only components without the updating bit are recorded and switched into updating, so
		/// each recorded entry gets exactly one Updated call in NotifyUpdated.
		/// </summary>
		internal void Updating(Component Component) {
			if (((int) TComponentHelper.get_ComponentState(Component) & csUpdating) == 0) {
				FUpdateList.Add(Component);
				new TFilerAccess(Component).Updating();
			}
		}

		internal Component GetAncestor() {
			return FAncestor;
		}

		Component IUpdateManager.GetAncestor() {
			return this.GetAncestor();
		}

		internal Component GetComponent() {
			return FComponent;
		}

		Component IUpdateManager.GetComponent() {
			return this.GetComponent();
		}

		internal object GetInstance() {
			return this;
		}

		object IImplementation.GetInstance() {
			return this.GetInstance();
		}

		/// <summary>
		/// OnUpdating fires before the notifier is told; EndUpdate mirrors this with OnUpdate then
		/// Updated.
		/// </summary>
		internal void BeginUpdate() {
			if (FOnUpdating != null) {
				FOnUpdating(this);
			}
			if (FNotifier != null) {
				FNotifier.Updating(this);
			}
		}

		internal void EndUpdate() {
			if (FOnUpdate != null) {
				FOnUpdate(this);
			}
			if (FNotifier != null) {
				FNotifier.Updated(this);
			}
		}

		/// <summary>
		/// FComponentUpdate is created only when there is an ancestor and stays null otherwise,
		/// which CanRevert, Notification and Filter check for.
		/// </summary>
		public TUpdateManager(Component AComponent, Component AAncestor, IUpdateManager AAncestorManager, [In] IUpdateManagerCallback ANotifier) {
			FChildList = new TList();
			FParent = GetManager(AAncestorManager);
			if (FParent != null) {
				FParent.FChildList.Add(this);
			}
			FComponent = AComponent;
			FAncestor = AAncestor;
			if (AAncestor != null) {
				FComponentUpdate = new TUpdateObject(null, FComponent, FAncestor, null, true, true);
			}
			FUpdateList = new TList();
			FNotifier = ANotifier;
		}

		/// <summary>
		/// Children are detached by clearing their FParent first, so a child disposed later does
		/// not try to remove itself from this freed list.
		/// </summary>
		public virtual void Dispose() {
			if (!Disposed_) {
				int Count = FChildList.Count;
				for (int I = 0; I < Count; I++) {
					(FChildList[I] as TUpdateManager).FParent = null;
				}
				FChildList.Free();
				if (FParent != null) {
					FParent.FChildList.Remove(this);
				}
				TObjectHelper.Free(FComponentUpdate);
				FUpdateList.Free();
				Disposed_ = true;
			}
		}

		/// <summary>
		/// Returns false when there is no update object; otherwise returns the update object's
		/// answer, with Check starting as true.
		/// </summary>
		public bool CanRevert(MarshalByRefObject Instance, MemberInfo PropInfo) {
			bool Result;
			bool Check = true;
			if (FComponentUpdate != null && FComponentUpdate.CanRevert(Instance, PropInfo, ref Check)) {
				Result = true;
			} else {
				Result = false;
			}
			return Result;
		}

		/// <summary>
		/// Only removals of Component instances are forwarded; inserts and other objects are
		/// ignored.
		/// </summary>
		public void Notification(MarshalByRefObject AComponent, TOperation Operation) {
			if (Operation == TOperation.opRemove && FComponentUpdate != null && AComponent is Component) {
				FComponentUpdate.ComponentDelete(AComponent as Component);
			}
		}

		public void Modified() {
			Filter();
			UpdateChildren();
		}

		/// <summary>
		/// Searches components owned by FComponent, then each child manager depth-first, stopping
		/// at the first hit. For example, if only the second child has the name, the loop sets
		/// Result true there and breaks before the third.
		/// </summary>
		public bool NameExists([In] string Name) {
			bool Result;
			int Count;
			Result = TComponentHelper.FindComponent(FComponent, Name) != null;
			Count = FChildList.Count;
			for (int I = 0; I < Count; I++) {
				if (Result) {
					break;
				}
				Result = (FChildList[I] as TUpdateManager).NameExists(Name);
			}
			return Result;
		}

		/// <summary>
		/// Renames here only if the component exists and carries the ancestor bit. Descendents are
		/// renamed regardless, even when nothing matched at this level.
		/// </summary>
		public void RenameComponent([In] string CurrentName, [In] string NewName) {
			Component Component;
			Component = TComponentHelper.FindComponent(FComponent, CurrentName);
			if (Component != null && ((int) TComponentHelper.get_ComponentState(Component) & csAncestor) != 0) {
				BeginUpdate();
				try {
					(Elrevia.Delphi.Units.System.GetHelperInstance(Component, typeof(TComponentHelper)) as INamedComponent).Name = NewName;
				} finally {
					EndUpdate();
				}
			}
			RenameDescendents(CurrentName, NewName);
		}

		public void RenameDescendents([In] string CurrentName, [In] string NewName) {
			int Count = FChildList.Count;
			for (int I = 0; I < Count; I++) {
				(FChildList[I] as TUpdateManager).RenameComponent(CurrentName, NewName);
			}
		}

		/// <summary>
		/// The FAncestor test also guards FComponentUpdate, which is null without an ancestor;
		/// Update runs only when Revert reports a change.
		/// </summary>
		public void Revert(MarshalByRefObject Instance, MemberInfo PropInfo) {
			if (FAncestor != null && FComponentUpdate.Revert(Instance, PropInfo)) {
				Update();
			}
		}

		/// <summary>
		/// Order matters: stale components are deleted before missing ones are created, and update
		/// objects are built only once the pairing is complete. FMode is reset before
		/// NotifyUpdated, so Updated handlers may start a new Update. NotifyUpdated sits in the
		/// outermost finally, so recorded components leave updating state even when a step throws.
		/// </summary>
		public void Update() {
			PairingState State = default(PairingState);
			if (FMode == TUpdateMode.umNone) {
				if ((FComponent == null || ((int) TComponentHelper.get_ComponentState(FComponent) & csDestroying) == 0) && (FAncestor == null || ((int) TComponentHelper.get_ComponentState(FAncestor) & csDestroying) == 0)) {
					FMode = TUpdateMode.umUpdate;
					// Entries from a previous run are dropped before this run records new ones.
					FUpdateList.Clear();
					try {
						try {
							BeginUpdate();
							try {
								if (FAncestor != null) {
									State.Pairing = new ComponentPairing(null);
									try {
										State.Pairing.Component = FComponent;
										State.Pairing.Ancestor = FAncestor;
										DeleteDeleted(this, ref State);
										CreateNewComponents(this, ref State);
										CreateUpdateObjects(this, ref State);
									} finally {
										State.Pairing.Free();
									}
									FComponentUpdate.Update(this);
								}
								UpdateChildren();
							} finally {
								EndUpdate();
							}
						} finally {
							FMode = TUpdateMode.umNone;
						}
					} finally {
						NotifyUpdated(this);
					}
				}
			}
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public TNotifyEvent get_OnUpdating() {
			return FOnUpdating;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnUpdating(TNotifyEvent Value) {
			FOnUpdating = Value;
		}

		/// <summary>
		/// Add replaces any existing handler instead of combining delegates; remove clears it only
		/// when given that same delegate.
		/// </summary>
		[Browsable(false)]
		public event TNotifyEvent OnUpdating {
			[MethodImpl(MethodImplOptions.Synchronized)]
			add {
				set_OnUpdating(value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove {
				if (FOnUpdating == value) {
					set_OnUpdating(null);
				}
			}
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public TNotifyEvent get_OnUpdate() {
			return FOnUpdate;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnUpdate(TNotifyEvent Value) {
			FOnUpdate = Value;
		}

		[Browsable(false)]
		public event TNotifyEvent OnUpdate {
			[MethodImpl(MethodImplOptions.Synchronized)]
			add {
				set_OnUpdate(value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove {
				if (FOnUpdate == value) {
					set_OnUpdate(null);
				}
			}
		}

		[Browsable(false)]
		public Component Component {
			get {
				return FComponent;
			}
		}

		[Browsable(false)]
		public Component Ancestor {
			get {
				return FAncestor;
			}
		}

		[Browsable(false)]
		public bool HasDescendents {
			get {
				return GetHasDescendents();
			}
		}

		[Browsable(false)]
		public bool IsDescendent {
			get {
				return GetIsDescendent();
			}
		}

		/// <summary>
		/// Null passes through as null; otherwise the manager must implement IImplementation and
		/// return a TUpdateManager instance.
		/// </summary>
		private static TUpdateManager GetManager(IUpdateManager Manager) {
			TUpdateManager Result;
			Result = Manager != null ? (TUpdateManager) ((IImplementation) Manager).GetInstance() : null;
			return Result;
		}

		/// <summary>
		/// Creates each filer lazily, so one stream, reader and writer are shared by every
		/// component created within a single CreateNewComponents. BeginReferences lets references
		/// be resolved later in FixupReferences.
		/// </summary>
		private static void CreateFilers(TUpdateManager Self, ref PairingState State) {
			if (State.Stream == null) {
				State.Stream = new TMemoryStream();
			}
			if (State.Reader == null) {
				State.Reader = new TReader(State.Stream, 256);
				State.Reader.Root = Self.FComponent;
				State.Reader.Owner = Self.FComponent;
				State.Reader.BeginReferences();
			}
			if (State.Writer == null) {
				State.Writer = new TWriter(State.Stream, 256);
				State.Writer.Root = Self.FAncestor;
			}
		}

		/// <summary>
		/// EndReferences runs before the reader is freed; the stream is freed last, after both
		/// filers that use it.
		/// </summary>
		private static void FreeFilers(ref PairingState State) {
			if (State.Reader != null) {
				State.Reader.EndReferences();
			}
			TObjectHelper.Free(State.Reader);
			TObjectHelper.Free(State.Writer);
			TObjectHelper.Free(State.Stream);
		}

		private static void FixupReferences(ref PairingState State) {
			if (State.Reader != null) {
				State.Reader.FixupReferences();
			}
		}

		/// <summary>
		/// Writes the ancestor into the stream from position 0 and reads it back into a new
		/// component of the same class. Ownership comes from the parent's GetChildOwner. If that is
		/// null, it walks up parent components to the first one with the inline bit, falling back
		/// to FComponent. If any step after creation throws, the new component is freed and the
		/// exception rethrown.
		/// </summary>
		private static Component CreateComponent(ref PairingState State, TUpdateManager Self, Component Parent, Component Ancestor) {
			CreateFilers(Self, ref State);
			State.Writer.Position = 0;
			Self.FNotifier.WriteComponent(State.Writer, Ancestor);
			State.Writer.FlushBuffer();
			State.Reader.Position = 0;
			State.Reader.FlushBuffer();
			State.Reader.Parent = new TFilerAccess(Parent).GetChildParent();
			// The parent goes into updating state before a child is added to it.
			Self.Updating(Parent);
			Component Owner;
			Owner = new TFilerAccess(Parent).GetChildOwner();
			if (Owner == null) {
				Owner = Parent;
				while (Owner != null && ((int) TComponentHelper.get_ComponentState(Owner) & csInline) == 0) {
					Owner = (Elrevia.Delphi.Units.System.GetHelperInstance(Owner, typeof(TComponentHelper)) as INamedComponent).GetParentComponent();
				}
				if (Owner == null) {
					Owner = Self.FComponent;
				}
			}
			Component NewComponent = null;
			if (Self.FNotifier != null) {
				NewComponent = Self.FNotifier.CreateComponent(TObjectHelper.ClassType(Ancestor), Owner);
			}
			if (NewComponent == null) {
				NewComponent = Elrevia.Vcl.Units.Classes.CreateDesignComponent(TObjectHelper.ClassType(Ancestor), Owner, false, false, false);
			}
			try {
				new TFilerAccess(NewComponent).SetAncestor(true);
				ClassReference Old;
				// The notifier's class group is active only while reading; the finally restores
				// the previous group.
				Old = Elrevia.Vcl.Units.Classes.ActivateClassGroup(Self.FNotifier.GetActiveClassGroup());
				try {
					State.Reader.ReadComponent(NewComponent);
				} finally {
					Elrevia.Vcl.Units.Classes.ActivateClassGroup(Old);
				}
				new TFilerAccess(NewComponent).GetChildren(Self.SetChildAncestor, Self.FComponent);
				Self.FNotifier.RefuseChildren(NewComponent);
			} catch {
				TObjectHelper.Free(NewComponent);
				throw;
			}
			return NewComponent;
		}

		/// <summary>
		/// Depth-first: a component is created only where the ancestor exists and the component is
		/// missing, and it is marked New. Recursion then uses Pairing.Component as the parent, so a
		/// freshly created component parents its own missing children.
		/// </summary>
		private static void CreateMissing(TUpdateManager Self, ref PairingState State, Component AParent, ComponentPairing Pairing) {
			int Count;
			if (Pairing.Ancestor != null && Pairing.Component == null) {
				Pairing.New = true;
				Pairing.Component = CreateComponent(ref State, Self, AParent, Pairing.Ancestor);
			}
			Count = Pairing.Children.Count;
			for (int I = 0; I < Count; I++) {
				CreateMissing(Self, ref State, Pairing.Component, Pairing.Children[I]);
			}
		}

		/// <summary>
		/// Clearing the filers makes CreateFilers build fresh ones. Fixups run after every missing
		/// component exists, so references between new components can resolve.
		/// </summary>
		private static void CreateNewComponents(TUpdateManager Self, ref PairingState State) {
			State.Stream = null;
			State.Reader = null;
			State.Writer = null;
			try {
				CreateMissing(Self, ref State, Self.FComponentUpdate.FObject as Component, State.Pairing);
				FixupReferences(ref State);
			} finally {
				FreeFilers(ref State);
			}
		}

		private static void DeleteDeleted(TUpdateManager Self, ref PairingState State) {
			State.Pairing.DeleteDeleted(Self, Self.FNotifier);
		}

		private static void CreateUpdateObjects(TUpdateManager Self, ref PairingState State) {
			State.Pairing.CreateUpdateObjects(Self.FComponentUpdate);
		}

		/// <summary>
		/// Walks in reverse and attempts every Updated call even after a failure. Only the first
		/// error message is kept and rethrown as a new Exception once the list is cleared.
		/// </summary>
		private static void NotifyUpdated(TUpdateManager Self) {
			string ErrMsg;
			ErrMsg = "";
			for (int I = Self.FUpdateList.Count - 1; I >= 0; I--) {
				try {
					new TFilerAccess(Self.FUpdateList[I] as MarshalByRefObject).Updated();
				} catch (Exception E) {
					if (ErrMsg.CompareTo("") == 0) {
						ErrMsg = E.Message;
					}
				}
			}
			Self.FUpdateList.Clear();
			if (ErrMsg.CompareTo("") != 0) {
				throw new Exception(ErrMsg);
			}
		}
	}
}
