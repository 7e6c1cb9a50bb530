/*
 * Holds a non-visual dialog component that builds or reuses a customization form, binds it to an
 * assigned action manager and copies its stay-on-top flag and show handler onto it, plus nested
 * class-reference types for action-bar and related classes. Setters update FActionManager,
 * FStayOnTop, FOnShow and FOnClose; SetupDlg creates FCustomizeFrm and pushes those values onto
 * it; Notification drops references when the manager or the form is removed. Most other members
 * forward to TComponentHelper, TPersistentHelper or TObjectHelper with this instance first. Each
 * nested class records an instance type handle, all but cq also a parent class reference, and
 * constructs its outer type on request.
 */
namespace Elrevia.Vcl {
    [System.ComponentModel.Design.Serialization.RootDesignerSerializer("", "", false)]
    [Elrevia.Delphi.TUnitName("Elrevia.Vcl.CustomizeDlg")]
    public partial class TCustomizeDlg : System.ComponentModel.Component, Elrevia.Vcl.__n540d45434920155a96117943, Elrevia.Vcl.__n55dcf512b8b3d981086a5e3e {

	
		/// <summary>
		/// The flag is stored even when no form exists yet, because SetupDlg reads FStayOnTop when
		/// it later creates or reuses the form; only an existing form is restyled here.
		/// </summary>
		internal void SetStayOnTop([System.Runtime.InteropServices.In] bool Value) {
			FStayOnTop = Value;
			// With no form yet, nothing else happens and the stored flag takes effect at the next
			// SetupDlg.
			if ((object)FCustomizeFrm != null) {
				if (Value) {
					FCustomizeFrm.FormStyle = TFormStyle.fsStayOnTop;
				}
				else {
					FCustomizeFrm.FormStyle = TFormStyle.fsNormal;
				}
			}
		}

		/// <summary>
		/// The equality check makes assigning the current manager again a no-op, so the
		/// notification registration is not removed and re-added needlessly; assigning null
		/// unregisters from the old manager and leaves FActionManager null.
		/// </summary>
		internal void SetActionManager([System.Runtime.InteropServices.In] TCustomActionManager Value) {
			if (!object.Equals((object)FActionManager, (object)Value)) {
				if ((object)FActionManager != null) {
					// The old manager is unregistered before the field is overwritten, because
					// afterwards the reference to it is lost and it would keep notifying this
					// dialog.
					FActionManager.RemoveFreeNotification((System.ComponentModel.Component)this);
				}
				FActionManager = Value;
				if ((object)FActionManager != null) {
					// Registering lets Notification learn when the new manager is removed, so
					// FActionManager is cleared instead of keeping a reference to a removed
					// component.
					FActionManager.FreeNotification((System.ComponentModel.Component)this);
				}
			}
		}

		/// <summary>
		/// Base component handling runs first; then, only for removals, references held by this
		/// dialog are cleared. The two checks are separate ifs, so the manager and the form are
		/// each tested against the removed component.
		/// </summary>
		protected internal virtual void Notification(System.ComponentModel.Component AComponent, TOperation Operation) {
			TComponentHelper.Notification((System.ComponentModel.Component)this, AComponent, Operation);
			if (Operation == TOperation.opRemove) {
				if (object.Equals((object)AComponent, (object)FActionManager)) {
					if ((object)FCustomizeFrm != null) {
						// The open form is closed before the manager reference is dropped, so it
						// does not stay visible after its manager is gone.
						FCustomizeFrm.Close();
					}
					FActionManager = null;
				}
				if (object.Equals((object)AComponent, (object)FCustomizeFrm)) {
					// Clearing the field means the next SetupDlg builds a fresh form instead of
					// reusing the removed one.
					FCustomizeFrm = null;
					// OnClose is raised here when the form component is removed, not from any
					// close call in this class; with no handler assigned nothing is raised.
					if ((object)FOnClose != null) {
						FOnClose((object)this);
					}
				}
			}
		}

		/// <summary>
		/// Explicit interface members like this one call the protected virtual method, so an
		/// override in a subclass also runs when the call comes through the interface.
		/// </summary>
		void Elrevia.Vcl.__n540d45434920155a96117943.Notification(System.ComponentModel.Component AComponent, TOperation Operation) {
			this.Notification(AComponent, Operation);
		}

		/// <summary>
		/// Precondition: an action manager must be assigned, otherwise an exception with the loaded
		/// resource message is thrown before any form is created. The form is created once and
		/// reused on later calls, and every call re-applies manager, first category, show handler
		/// and window style.
		/// </summary>
		protected internal virtual void SetupDlg() {
			if ((object)FActionManager == null) {
				throw new System.Exception(Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Units.Consts), "Elrevia.Vcl.Consts:SErrorActionManagerNotAssigned"));
			}
			if ((object)FCustomizeFrm == null) {
				// This dialog is passed as the owner argument of the new form.
				FCustomizeFrm = new TCustomizeFrm((System.ComponentModel.Component)this);
			}
			TCustomizeFrm x = FCustomizeFrm;
			// The category list is checked only after the manager has been assigned to the form.
			FCustomizeFrm.ActionManager = ActionManager;
			// With zero items ItemIndex is left unchanged; with any items the first one, index 0,
			// is selected.
			if (FCustomizeFrm.CatList.Items.Count > 0) {
				FCustomizeFrm.CatList.ItemIndex = 0;
			}
			// The show handler is copied at setup time, so changing OnShow after Show reaches the
			// existing form only at the next SetupDlg.
			x.OnShow = FOnShow;
			// The style is applied here as well as in SetStayOnTop, because a form created in this
			// call has not yet received the stored flag.
			if (FStayOnTop) {
				x.FormStyle = TFormStyle.fsStayOnTop;
			}
			else {
				x.FormStyle = TFormStyle.fsNormal;
			}
		}

		/// <summary>
		/// SetupDlg either throws or leaves FCustomizeFrm non-null, so the form is never shown
		/// without a manager assigned.
		/// </summary>
		public void Show() {
			SetupDlg();
			FCustomizeFrm.Show();
		}

		/// <summary>
		/// Returns null before the first SetupDlg and again after the form has been removed and
		/// Notification has cleared the field.
		/// </summary>
		[System.ComponentModel.Browsable(false)]
        public TCustomizeFrm CustomizeForm {
			get {
				TCustomizeFrm x = FCustomizeFrm;
				return x;
			}
		}

		/// <summary>
		/// Writes go through SetActionManager so the free-notification registrations stay in step
		/// with the field.
		/// </summary>
		[System.ComponentModel.Browsable(true)]
        public TCustomActionManager ActionManager {
			get {
				TCustomActionManager x = FActionManager;
				return x;
			}
			[param: System.Runtime.InteropServices.In]
			set {
				SetActionManager(value);
			}
		}

		/// <summary>
		/// Writes go through SetStayOnTop so an already created form is restyled at once.
		/// </summary>
		[System.ComponentModel.Browsable(true)]
        public bool StayOnTop {
			get {
				bool x = FStayOnTop;
				return x;
			}
			[param: System.Runtime.InteropServices.In]
			set {
				SetStayOnTop(value);
			}
		}

		/// <summary>
		/// Synchronized instance methods lock on this object, so reads and writes of the handler
		/// field are serialized.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public TNotifyEvent get_OnClose() {
			TNotifyEvent x = FOnClose;
			return x;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void set_OnClose(TNotifyEvent Value) {
			FOnClose = Value;
		}

        /// <summary>
        /// The event holds one handler, not a list: add replaces the stored handler and remove
        /// clears it whatever handler is passed. For example, adding A then B leaves only B, and
        /// then removing A clears B as well.
        /// </summary>
        public event TNotifyEvent OnClose {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add { set_OnClose(value); }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove { set_OnClose(null); }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public TNotifyEvent get_OnShow() {
			TNotifyEvent x = FOnShow;
			return x;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void set_OnShow(TNotifyEvent Value) {
			FOnShow = Value;
		}

        /// <summary>
        /// Same single-handler rule as OnClose: the last added handler wins and any remove clears
        /// it; SetupDlg copies whatever is stored at that moment onto the form.
        /// </summary>
        public event TNotifyEvent OnShow {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add { set_OnShow(value); }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove { set_OnShow(null); }
        }

        /// <summary>
        /// The name is read from the component helper, not from a field of this class.
        /// </summary>
        [return: TComponentName]
		protected internal string GetName() {
			return TComponentHelper.GetName((System.ComponentModel.Component)this);
		}

		/// <summary>
		/// Public accessor pair for the component name; reads go through GetName, writes through
		/// the virtual SetName.
		/// </summary>
		[return: TComponentName]
		[System.Runtime.CompilerServices.SpecialName]
		public string get_Name() {
			string x = GetName();
			return x;
		}

		/// <summary>
		/// Virtual so subclasses can intercept renames; set_Name and the interface member both
		/// route here.
		/// </summary>
		protected internal virtual void SetName([System.Runtime.InteropServices.In] [TComponentName] string NewName) {
			TComponentHelper.SetName((System.ComponentModel.Component)this, NewName);
		}

		void Elrevia.Vcl.__n540d45434920155a96117943.SetName(string NewName) {
			this.SetName(NewName);
		}

		[System.Runtime.CompilerServices.SpecialName]
		public void set_Name([System.Runtime.InteropServices.In] [TComponentName] string NewName) {
			SetName(NewName);
		}

		/// <summary>
		/// Lets the helper decide whether the name is written when the component is streamed.
		/// </summary>
		public bool stored_Name() {
			return TComponentHelper.stored_Name((System.ComponentModel.Component)this);
		}

		[return: Variant]
		protected internal object GetTag() {
			return TComponentHelper.GetTag((System.ComponentModel.Component)this);
		}

		/// <summary>
		/// The tag value is held by the component helper; the getter and setter only forward to
		/// GetTag and SetTag.
		/// </summary>
		[Variant]
        [System.ComponentModel.Browsable(true)]
        public object Tag {
			[return: Variant]
			get {
				object x = GetTag();
				return x;
			}
			[param: Variant]
			set {
				SetTag(value);
			}
		}

		protected internal void SetTag([Variant] object Value) {
			TComponentHelper.SetTag((System.ComponentModel.Component)this, Value);
		}

		/// <summary>
		/// Unlike SetName this is not virtual, so subclasses cannot intercept it.
		/// </summary>
		protected internal void ChangeName([System.Runtime.InteropServices.In] [TComponentName] string NewName) {
			TComponentHelper.ChangeName((System.ComponentModel.Component)this, NewName);
		}

		/// <summary>
		/// Streaming, child enumeration and lifecycle hooks from here down forward to
		/// TComponentHelper with this dialog as the component; none of them touch the dialog's own
		/// fields.
		/// </summary>
		protected internal virtual void DefineProperties(TFiler Filer) {
			TComponentHelper.DefineProperties((System.ComponentModel.Component)this, Filer);
		}

		void Elrevia.Vcl.__n55dcf512b8b3d981086a5e3e.DefineProperties(TFiler Filer) {
			this.DefineProperties(Filer);
		}

		/// <summary>
		/// Children are reported through the callback supplied by the caller, with Root passed on
		/// unchanged.
		/// </summary>
		protected internal virtual void GetChildren(TGetChildProc Proc, System.ComponentModel.Component Root) {
			TComponentHelper.GetChildren((System.ComponentModel.Component)this, Proc, Root);
		}

		void Elrevia.Vcl.__n540d45434920155a96117943.GetChildren(TGetChildProc Proc, System.ComponentModel.Component Root) {
			this.GetChildren(Proc, Root);
		}

		protected internal virtual System.ComponentModel.Component GetChildOwner() {
			return TComponentHelper.GetChildOwner((System.ComponentModel.Component)this);
		}

		System.ComponentModel.Component Elrevia.Vcl.__n540d45434920155a96117943.GetChildOwner() {
			return this.GetChildOwner();
		}

		protected internal virtual System.ComponentModel.Component GetChildParent() {
			return TComponentHelper.GetChildParent((System.ComponentModel.Component)this);
		}

		System.ComponentModel.Component Elrevia.Vcl.__n540d45434920155a96117943.GetChildParent() {
			return this.GetChildParent();
		}

		protected internal virtual System.MarshalByRefObject GetOwner() {
			return TComponentHelper.GetOwner((System.ComponentModel.Component)this);
		}

		/// <summary>
		/// This interface member routes to the virtual GetOwner, whose result the helper supplies.
		/// </summary>
		System.MarshalByRefObject Elrevia.Vcl.__n55dcf512b8b3d981086a5e3e.GetOwner() {
			return this.GetOwner();
		}

		protected internal TComponentSite GetSiteObject() {
			return TComponentHelper.GetSiteObject((System.ComponentModel.Component)this);
		}

		/// <summary>
		/// Handles a disposal event by passing both sender and event arguments through to the
		/// helper.
		/// </summary>
		protected internal void HandleDisposed(object Sender, System.EventArgs Args) {
			TComponentHelper.HandleDisposed((System.ComponentModel.Component)this, Sender, Args);
		}

		/// <summary>
		/// Runs after the component has been read from a stream; overrides should keep calling this
		/// base version.
		/// </summary>
		protected internal virtual void Loaded() {
			TComponentHelper.Loaded((System.ComponentModel.Component)this);
		}

		void Elrevia.Vcl.__n540d45434920155a96117943.Loaded() {
			this.Loaded();
		}

		protected internal virtual void PaletteCreated() {
			TComponentHelper.PaletteCreated((System.ComponentModel.Component)this);
		}

		void Elrevia.Vcl.__n540d45434920155a96117943.PaletteCreated() {
			this.PaletteCreated();
		}

		/// <summary>
		/// Reading and writing state both delegate, so the dialog's own fields are not added to the
		/// stream by these methods.
		/// </summary>
		protected internal virtual void ReadState(TReader Reader) {
			TComponentHelper.ReadState((System.ComponentModel.Component)this, Reader);
		}

		void Elrevia.Vcl.__n540d45434920155a96117943.ReadState(TReader Reader) {
			this.ReadState(Reader);
		}

		protected internal void SetAncestor(bool Value) {
			TComponentHelper.SetAncestor((System.ComponentModel.Component)this, Value);
		}

		protected internal void SetDesigning(bool Value, [System.Runtime.InteropServices.DefaultParameterValue(true)] bool SetChildren) {
			TComponentHelper.SetDesigning((System.ComponentModel.Component)this, Value, SetChildren);
		}

		protected internal void SetInline(bool Value) {
			TComponentHelper.SetInline((System.ComponentModel.Component)this, Value);
		}

		protected internal void SetDesignInstance(bool Value) {
			TComponentHelper.SetDesignInstance((System.ComponentModel.Component)this, Value);
		}

		/// <summary>
		/// Reordering of a child is left entirely to the helper; Order is passed through unchanged.
		/// </summary>
		protected internal virtual void SetChildOrder(System.ComponentModel.Component Child, int Order) {
			TComponentHelper.SetChildOrder((System.ComponentModel.Component)this, Child, Order);
		}

		void Elrevia.Vcl.__n540d45434920155a96117943.SetChildOrder(System.ComponentModel.Component Child, int Order) {
			this.SetChildOrder(Child, Order);
		}

		protected internal virtual void Updating() {
			TComponentHelper.Updating((System.ComponentModel.Component)this);
		}

		void Elrevia.Vcl.__n540d45434920155a96117943.Updating() {
			this.Updating();
		}

		protected internal virtual void Updated() {
			TComponentHelper.Updated((System.ComponentModel.Component)this);
		}

		void Elrevia.Vcl.__n540d45434920155a96117943.Updated() {
			this.Updated();
		}

		/// <summary>
		/// Rename validation receives both the current and the new name; the helper decides whether
		/// to accept them.
		/// </summary>
		protected internal virtual void ValidateRename(System.ComponentModel.Component AComponent, [System.Runtime.InteropServices.In] string CurName, [System.Runtime.InteropServices.In] string NewName) {
			TComponentHelper.ValidateRename((System.ComponentModel.Component)this, AComponent, CurName, NewName);
		}

		void Elrevia.Vcl.__n540d45434920155a96117943.ValidateRename(System.ComponentModel.Component AComponent, string CurName, string NewName) {
			this.ValidateRename(AComponent, CurName, NewName);
		}

		protected internal virtual void ValidateContainer(System.ComponentModel.Component AComponent) {
			TComponentHelper.ValidateContainer((System.ComponentModel.Component)this, AComponent);
		}

		void Elrevia.Vcl.__n540d45434920155a96117943.ValidateContainer(System.ComponentModel.Component AComponent) {
			this.ValidateContainer(AComponent);
		}

		protected internal virtual void ValidateInsert(System.ComponentModel.Component AComponent) {
			TComponentHelper.ValidateInsert((System.ComponentModel.Component)this, AComponent);
		}

		void Elrevia.Vcl.__n540d45434920155a96117943.ValidateInsert(System.ComponentModel.Component AComponent) {
			this.ValidateInsert(AComponent);
		}

		protected internal virtual void WriteState(TWriter Writer) {
			TComponentHelper.WriteState((System.ComponentModel.Component)this, Writer);
		}

		void Elrevia.Vcl.__n540d45434920155a96117943.WriteState(TWriter Writer) {
			this.WriteState(Writer);
		}

		/// <summary>
		/// Registration with the owner is done by the helper's Create, which receives this dialog
		/// and AOwner.
		/// </summary>
		public TCustomizeDlg(System.ComponentModel.Component AOwner) {
			TComponentHelper.Create((System.ComponentModel.Component)this, AOwner);
		}

		/// <summary>
		/// Destroys the components owned by this dialog through the helper.
		/// </summary>
		public void DestroyComponents() {
			TComponentHelper.DestroyComponents((System.ComponentModel.Component)this);
		}

		public void Destroying() {
			TComponentHelper.Destroying((System.ComponentModel.Component)this);
		}

		public virtual bool ExecuteAction(TBasicAction Action) {
			return TComponentHelper.ExecuteAction((System.ComponentModel.Component)this, Action);
		}

		public System.ComponentModel.Component FindComponent([System.Runtime.InteropServices.In] string AName) {
			return TComponentHelper.FindComponent((System.ComponentModel.Component)this, AName);
		}

		/// <summary>
		/// Public counterparts used by other components: SetActionManager calls them on the
		/// manager, not on this dialog.
		/// </summary>
		public void FreeNotification(System.ComponentModel.Component AComponent) {
			TComponentHelper.FreeNotification((System.ComponentModel.Component)this, AComponent);
		}

		public void RemoveFreeNotification(System.ComponentModel.Component AComponent) {
			TComponentHelper.RemoveFreeNotification((System.ComponentModel.Component)this, AComponent);
		}

		public TComponentEnumerator GetEnumerator() {
			return TComponentHelper.GetEnumerator((System.ComponentModel.Component)this);
		}

		public virtual System.ComponentModel.Component GetParentComponent() {
			return TComponentHelper.GetParentComponent((System.ComponentModel.Component)this);
		}

		public virtual string GetNamePath() {
			return TComponentHelper.GetNamePath((System.ComponentModel.Component)this);
		}

		public virtual bool HasParent() {
			return TComponentHelper.HasParent((System.ComponentModel.Component)this);
		}

		public void InsertComponent(System.ComponentModel.Component AComponent) {
			TComponentHelper.InsertComponent((System.ComponentModel.Component)this, AComponent);
		}

		public void RemoveComponent(System.ComponentModel.Component AComponent) {
			TComponentHelper.RemoveComponent((System.ComponentModel.Component)this, AComponent);
		}

		public virtual void SetParentComponent(System.ComponentModel.Component Value) {
			TComponentHelper.SetParentComponent((System.ComponentModel.Component)this, Value);
		}

		public void SetSubComponent(bool IsSubComponent) {
			TComponentHelper.SetSubComponent((System.ComponentModel.Component)this, IsSubComponent);
		}

		public virtual bool UpdateAction(TBasicAction Action) {
			return TComponentHelper.UpdateAction((System.ComponentModel.Component)this, Action);
		}

		/// <summary>
		/// Interface membership and reference handling are answered by the helper for this
		/// component.
		/// </summary>
		public bool IsImplementorOf([System.Runtime.InteropServices.In] [Elrevia.Delphi.IInterface] object I) {
			return TComponentHelper.IsImplementorOf((System.ComponentModel.Component)this, I);
		}

		public bool ReferenceInterface([System.Runtime.InteropServices.In] [Elrevia.Delphi.IInterface] object I, TOperation Operation) {
			return TComponentHelper.ReferenceInterface((System.ComponentModel.Component)this, I, Operation);
		}

		/// <summary>
		/// Static helpers that act on any component passed in, not on this dialog.
		/// </summary>
		public static void ChangeComponentName(System.ComponentModel.Component Instance, [System.Runtime.InteropServices.In] string NewName) {
			TComponentHelper.ChangeComponentName(Instance, NewName);
		}

		public static void SetComponentParent(System.ComponentModel.Component Instance, System.ComponentModel.Component Parent) {
			TComponentHelper.SetComponentParent(Instance, Parent);
		}

		/// <summary>
		/// Copying state to and from other objects is handled by TPersistentHelper.
		/// </summary>
		protected internal virtual void AssignTo(System.MarshalByRefObject Dest) {
			TPersistentHelper.AssignTo((System.MarshalByRefObject)this, Dest);
		}

		void Elrevia.Vcl.__n55dcf512b8b3d981086a5e3e.AssignTo(System.MarshalByRefObject Dest) {
			this.AssignTo(Dest);
		}

		public virtual void Assign(System.MarshalByRefObject Source) {
			TPersistentHelper.Assign((System.MarshalByRefObject)this, Source);
		}

		public virtual IDesignerNotify GetRootDesigner() {
			return TPersistentHelper.GetRootDesigner((System.MarshalByRefObject)this);
		}

		/// <summary>
		/// Release goes through TObjectHelper.Free rather than any cleanup in this class.
		/// </summary>
		public void Free() {
			Elrevia.Delphi.TObjectHelper.Free(this);
		}

		[return: Elrevia.Delphi.TAliasType(typeof(Elrevia.Delphi.ClassReference))]
		public Elrevia.Delphi.ClassReference ClassType() {
			return Elrevia.Delphi.TObjectHelper.ClassType(this);
		}

		/// <summary>
		/// Class-level methods take the class reference explicitly as Self instead of an instance.
		/// </summary>
		[Elrevia.Delphi.TMethod(4u)]
		public static string ClassName(TCustomizeDlg.cq Self) {
			return Elrevia.Delphi.TObjectHelper.ClassName(Self);
		}

		[Elrevia.Delphi.TMethod(4u)]
		public static bool ClassNameIs(TCustomizeDlg.cq Self, [System.Runtime.InteropServices.In] string Name) {
			return Elrevia.Delphi.TObjectHelper.ClassNameIs(Self, Name);
		}

		[Elrevia.Delphi.TMethod(4u)]
		[return: Elrevia.Delphi.TAliasType(typeof(Elrevia.Delphi.ClassReference))]
		public static Elrevia.Delphi.ClassReference ClassParent(TCustomizeDlg.cq Self) {
			return Elrevia.Delphi.TObjectHelper.ClassParent(Self);
		}

		[Elrevia.Delphi.TMethod(4u)]
		public static System.Type ClassInfo(TCustomizeDlg.cq Self) {
			return Elrevia.Delphi.TObjectHelper.ClassInfo(Self);
		}

		[Elrevia.Delphi.TMethod(4u)]
		public static bool InheritsFrom(TCustomizeDlg.cq Self, Elrevia.Delphi.ClassReference AClass) {
			return Elrevia.Delphi.TObjectHelper.InheritsFrom(Self, AClass);
		}

		[Elrevia.Delphi.TMethod(4u)]
		public static System.Reflection.MemberInfo MethodAddress(TCustomizeDlg.cq Self, [System.Runtime.InteropServices.In] string AName) {
			return Elrevia.Delphi.TObjectHelper.MethodAddress(Self, AName);
		}

		[Elrevia.Delphi.TMethod(4u)]
		public static string MethodName(TCustomizeDlg.cq Self, System.Reflection.MemberInfo ACode) {
			return Elrevia.Delphi.TObjectHelper.MethodName(Self, ACode);
		}

		public object FieldAddress([System.Runtime.InteropServices.In] string AName) {
			return Elrevia.Delphi.TObjectHelper.FieldAddress((object)this, AName);
		}

		public void Dispatch(ref object Message) {
			Elrevia.Delphi.TObjectHelper.Dispatch(this, ref Message);
		}

		/// <summary>
		/// Forces the type initializer of Elrevia.Vcl.Units.CustomizeDlg to run before
		/// TCustomizeDlg is first used; RunClassConstructor does nothing if it has already run.
		/// </summary>
		static TCustomizeDlg() {
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.CustomizeDlg).TypeHandle);
		}

		/// <summary>
		/// Unlike the owner constructor this one does not call TComponentHelper.Create; the cq
		/// factory without an owner uses it.
		/// </summary>
		public TCustomizeDlg() {
		}

		[System.Runtime.InteropServices.ComVisible(false), System.CLSCompliant(false)]
		public partial class cq : Elrevia.Delphi.ClassReference {
			/// <summary>
			/// Only the instance type handle is set here; no FClassParent is assigned in this
			/// constructor.
			/// </summary>
			public cq() {
				FInstanceTypeHandle = typeof(Elrevia.Vcl.TCustomizeDlg).TypeHandle;
			}

			/// <summary>
			/// Creates the shared instance in hs, then makes sure TCustomizeDlg's class
			/// constructor, and through it the unit's, has run.
			/// </summary>
			static cq() {
				hs = new Elrevia.Vcl.TCustomizeDlg.cq();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.TCustomizeDlg).TypeHandle);
			}

			/// <summary>
			/// Registration is passed to TComponentHelper together with this class reference.
			/// </summary>
			protected internal virtual void UpdateRegistry(bool Register, [System.Runtime.InteropServices.In] string ClassID, [System.Runtime.InteropServices.In] string ProgID) {
				TComponentHelper.UpdateRegistry(this, Register, ClassID, ProgID);
			}

			/// <summary>
			/// Factory used with an owner; it runs the owner constructor, so the helper
			/// registration takes place.
			/// </summary>
			public virtual object __n44d8890f883820620ec58307(System.ComponentModel.Component AOwner) {
				object x = new TCustomizeDlg(AOwner);
				return x;
			}

			/// <summary>
			/// Factory without an owner, running the empty parameterless constructor.
			/// </summary>
			public virtual object __n44d8890f883820620ec58307() {
				object x = new TCustomizeDlg();
				return x;
			}
		}
	}

	[Elrevia.Delphi.TUnitName("Elrevia.Vcl.ShadowWnd")]
    public partial class TShadowWindow : TCustomControl {
		[System.Runtime.InteropServices.ComVisible(false), System.CLSCompliant(false)]
		public partial class q : TCustomControl.__ne1bc425ae503256f31391d25 {
			/// <summary>
			/// This constructor runs after the base class-reference constructor, so the handle and
			/// parent set here overwrite whatever the base constructor assigned.
			/// </summary>
			public q() {
				FInstanceTypeHandle = typeof(Elrevia.Vcl.TShadowWindow).TypeHandle;
				FClassParent = TCustomControl.__ne1bc425ae503256f31391d25.Instance;
			}

			static q() {
				ew = new Elrevia.Vcl.TShadowWindow.q();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.TShadowWindow).TypeHandle);
			}

			public override object __n44d8890f883820620ec58307(System.ComponentModel.Component AOwner) {
				object x = new TShadowWindow(AOwner);
				return x;
			}

			/// <summary>
			/// Builds a shadow window for the given control side; the last argument is marked with
			/// cv.None as its default value.
			/// </summary>
			public virtual object __n275859441bf9dfbc5f08f4b5(System.ComponentModel.Component AOwner, TControlSide ControlSide, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.DefaultParameterValue(TShadowWindow.cv.None)] TShadowWindow.cv x) {
				object y = new TShadowWindow(AOwner, ControlSide, x);
				return y;
			}
		}
	}

	[Elrevia.Delphi.TUnitName("Elrevia.Vcl.ActnMan")]
    public partial class TCustomActionBar : TToolWindow {
		[System.Runtime.InteropServices.ComVisible(false), System.CLSCompliant(false)]
		public partial class r : TToolWindow.__n70d31665fb210b6bad352d65 {
			public r() {
				FInstanceTypeHandle = typeof(Elrevia.Vcl.TCustomActionBar).TypeHandle;
				FClassParent = TToolWindow.__n70d31665fb210b6bad352d65.Instance;
			}

			static r() {
				ex = new Elrevia.Vcl.TCustomActionBar.r();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.TCustomActionBar).TypeHandle);
			}

			public override object __n44d8890f883820620ec58307(System.ComponentModel.Component AOwner) {
				object x = new TCustomActionBar(AOwner);
				return x;
			}
		}
	}

	[Elrevia.Delphi.TUnitName("Elrevia.Vcl.ActnMenus")]
    public partial class TCustomActionMainMenuBar : TCustomActionMenuBar {
		[System.Runtime.InteropServices.ComVisible(false), System.CLSCompliant(false)]
		public partial class t : TCustomActionMenuBar.u {
			public t() {
				FInstanceTypeHandle = typeof(Elrevia.Vcl.TCustomActionMainMenuBar).TypeHandle;
				// Reading u.fa triggers u's static constructor first, so fa is already filled in.
				// The parent chain runs main menu bar, menu bar (fa), dock bar (fb), action bar
				// (ex), then TToolWindow's instance.
				FClassParent = TCustomActionMenuBar.u.fa;
			}

			static t() {
				ez = new Elrevia.Vcl.TCustomActionMainMenuBar.t();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.TCustomActionMainMenuBar).TypeHandle);
			}

			public override object __n44d8890f883820620ec58307(System.ComponentModel.Component AOwner) {
				object x = new TCustomActionMainMenuBar(AOwner);
				return x;
			}
		}
	}

	[Elrevia.Delphi.TUnitName("Elrevia.Vcl.ActnMenus")]
    public partial class TCustomActionMenuBar : TCustomActionDockBar {
		[System.Runtime.InteropServices.ComVisible(false), System.CLSCompliant(false)]
		public partial class u : TCustomActionDockBar.v {
			public u() {
				FInstanceTypeHandle = typeof(Elrevia.Vcl.TCustomActionMenuBar).TypeHandle;
				// Links the menu bar's class reference to the dock bar's shared instance fb.
				FClassParent = TCustomActionDockBar.v.fb;
			}

			static u() {
				fa = new Elrevia.Vcl.TCustomActionMenuBar.u();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.TCustomActionMenuBar).TypeHandle);
			}

			public override object __n44d8890f883820620ec58307(System.ComponentModel.Component AOwner) {
				object x = new TCustomActionMenuBar(AOwner);
				return x;
			}
		}
	}

	[Elrevia.Delphi.TUnitName("Elrevia.Vcl.ActnCtrls")]
    public partial class TCustomActionDockBar : TCustomActionBar {
		[System.Runtime.InteropServices.ComVisible(false), System.CLSCompliant(false)]
		public partial class v : TCustomActionBar.r {
			public v() {
				FInstanceTypeHandle = typeof(Elrevia.Vcl.TCustomActionDockBar).TypeHandle;
				// Links the dock bar to ex, the action bar's shared instance created in r's static
				// constructor.
				FClassParent = TCustomActionBar.r.ex;
			}

			static v() {
				fb = new Elrevia.Vcl.TCustomActionDockBar.v();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.TCustomActionDockBar).TypeHandle);
			}

			public override object __n44d8890f883820620ec58307(System.ComponentModel.Component AOwner) {
				object x = new TCustomActionDockBar(AOwner);
				return x;
			}
		}
	}

	[Elrevia.Delphi.TUnitName("Elrevia.Vcl.ActnMan")]
    public partial class TXToolDockForm : TToolDockForm {
		[System.Runtime.InteropServices.ComVisible(false), System.CLSCompliant(false)]
		public partial class w : TToolDockForm.MetaTToolDockForm {
			public w() {
				FInstanceTypeHandle = typeof(Elrevia.Vcl.TXToolDockForm).TypeHandle;
				FClassParent = TToolDockForm.MetaTToolDockForm.Instance;
			}

			static w() {
				fc = new Elrevia.Vcl.TXToolDockForm.w();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.TXToolDockForm).TypeHandle);
			}

			public override object __n44d8890f883820620ec58307(System.ComponentModel.Component AOwner) {
				object x = new TXToolDockForm(AOwner);
				return x;
			}

			/// <summary>
			/// Passes Dummy, default 0, and the extra value straight to the matching three-argument
			/// constructor.
			/// </summary>
			public override object CreateNew(System.ComponentModel.Component AOwner, [System.Runtime.InteropServices.DefaultParameterValue(0)] int Dummy, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.DefaultParameterValue(default(TCustomForm.__n0be0df517a220723ab663310))] TCustomForm.__n0be0df517a220723ab663310 x) {
				object y = new TXToolDockForm(AOwner, Dummy, x);
				return y;
			}
		}
	}

	[Elrevia.Delphi.TUnitName("Elrevia.Vcl.ActnMan")]
    public partial class TCustomActionControl : TGraphicControl {
		[System.Runtime.InteropServices.ComVisible(false), System.CLSCompliant(false)]
		public partial class z : TGraphicControl.__n1c5ec5da141d933a6ea26611 {
			public z() {
				FInstanceTypeHandle = typeof(Elrevia.Vcl.TCustomActionControl).TypeHandle;
				FClassParent = TGraphicControl.__n1c5ec5da141d933a6ea26611.Instance;
			}

			static z() {
				fd = new Elrevia.Vcl.TCustomActionControl.z();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.TCustomActionControl).TypeHandle);
			}

			public override object __n44d8890f883820620ec58307(System.ComponentModel.Component AOwner) {
				object x = new TCustomActionControl(AOwner);
				return x;
			}
		}
	}

	[Elrevia.Delphi.TUnitName("Elrevia.Vcl.ActnMan")]
    public partial class TActionClientItem : TActionClient {
		[System.Runtime.InteropServices.ComVisible(false), System.CLSCompliant(false)]
		public partial class aa : TActionClient.ab {
			public aa() {
				FInstanceTypeHandle = typeof(Elrevia.Vcl.TActionClientItem).TypeHandle;
				// aa and ag both use ff as their parent, and their factories take the owning
				// collection rather than a component owner.
				FClassParent = TActionClient.ab.ff;
			}

			static aa() {
				fe = new Elrevia.Vcl.TActionClientItem.aa();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.TActionClientItem).TypeHandle);
			}

			public override object __n44d8890f883820620ec58307(TCollection Collection) {
				object x = new TActionClientItem(Collection);
				return x;
			}
		}
	}

	[Elrevia.Delphi.TUnitName("Elrevia.Vcl.ActnMan")]
    public partial class TCustomActionManager : TCustomActionList {
		[System.Runtime.InteropServices.ComVisible(false), System.CLSCompliant(false)]
		public partial class ae : TCustomActionList.__nf11e8601238c5c66102e5d74 {
			public ae() {
				FInstanceTypeHandle = typeof(Elrevia.Vcl.TCustomActionManager).TypeHandle;
				FClassParent = TCustomActionList.__nf11e8601238c5c66102e5d74.Instance;
			}

			static ae() {
				fi = new Elrevia.Vcl.TCustomActionManager.ae();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.TCustomActionManager).TypeHandle);
			}

			public override object __n44d8890f883820620ec58307(System.ComponentModel.Component AOwner) {
				object x = new TCustomActionManager(AOwner);
				return x;
			}
		}
	}

	[Elrevia.Delphi.TUnitName("Elrevia.Vcl.ActnMan")]
    public partial class TActionBarItem : TActionClient {
		[System.Runtime.InteropServices.ComVisible(false), System.CLSCompliant(false)]
		public partial class ag : TActionClient.ab {
			public ag() {
				FInstanceTypeHandle = typeof(Elrevia.Vcl.TActionBarItem).TypeHandle;
				FClassParent = TActionClient.ab.ff;
			}

			static ag() {
				fk = new Elrevia.Vcl.TActionBarItem.ag();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.TActionBarItem).TypeHandle);
			}

			/// <summary>
			/// Creates a bar item inside the given collection.
			/// </summary>
			public override object __n44d8890f883820620ec58307(TCollection Collection) {
				object x = new TActionBarItem(Collection);
				return x;
			}
		}
	}

	[Elrevia.Delphi.TUnitName("Elrevia.Vcl.ActnMan")]
    public partial class TActionManager : TCustomActionManager {
		[System.Runtime.InteropServices.ComVisible(false), System.CLSCompliant(false)]
		public partial class ah : TCustomActionManager.ae {
			public ah() {
				FInstanceTypeHandle = typeof(Elrevia.Vcl.TActionManager).TypeHandle;
				// The manager chain runs TActionManager, TCustomActionManager (fi), then
				// TCustomActionList's instance.
				FClassParent = TCustomActionManager.ae.fi;
			}

			static ah() {
				fl = new Elrevia.Vcl.TActionManager.ah();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.TActionManager).TypeHandle);
			}

			public override object __n44d8890f883820620ec58307(System.ComponentModel.Component AOwner) {
				object x = new TActionManager(AOwner);
				return x;
			}
		}
	}
}
