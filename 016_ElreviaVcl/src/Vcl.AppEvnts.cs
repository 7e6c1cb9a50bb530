/*
 * Wraps application-wide events as a component. Each instance holds one handler per application
 * event, such as activation, idle time, exceptions, hints, messages, shortcuts, modal state and
 * shutdown. Its internal Do* methods invoke the stored handler when one is set, with a filter in
 * DoException and a fallback in DoHint. Construction first builds the component through
 * TComponentHelper and then registers it with AppEvnts.MultiCaster when that object exists;
 * Activate and CancelDispatch forward to the same object. Handlers are read and written through
 * Synchronized accessors that the event add accessors call into. The remaining members forward
 * component, persistence and class-level work to TComponentHelper, TPersistentHelper and
 * TObjectHelper, and MetaClass is a class reference whose Create builds new instances.
 */
using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Vcl.Units;
using Elrevia.Delphi;

namespace Elrevia.Vcl
{
	[TUnitName("Elrevia.Vcl.AppEvnts")]
	[RootDesignerSerializer("", "", false)]
	public partial class TCustomApplicationEvents : Component, __TComponent, __TPersistent
	{
		#region Class Members
		[ComVisible(false)]
		[CLSCompliant(false)]
		public partial class MetaClass : __ClassType
		{
			/// <summary>
			/// Stores the runtime type handle of TCustomApplicationEvents in FInstanceTypeHandle,
			/// tying this class reference to that concrete type.
			/// </summary>
			public MetaClass()
			{
				FInstanceTypeHandle = typeof(TCustomApplicationEvents).TypeHandle;
			}

			/// <summary>
			/// Creates the shared Instance once and then forces the static constructor of
			/// TCustomApplicationEvents. That way the class-level setup, including the AppEvnts
			/// initialization it triggers, has run before the class reference is used.
			/// </summary>
			static MetaClass()
			{
				Instance = new MetaClass();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TCustomApplicationEvents).TypeHandle);
			}

			/// <summary> To supports OP's virtual constructors. </summary>
			public virtual object Create(Component AOwner)
			{
				// Goes through the public constructor, so an instance made from the class
				// reference is registered with the multicaster exactly as a direct construction
				// would be. The caller receives it typed as object and must cast.
				object result = new TCustomApplicationEvents(AOwner);
				return result;
			}

			protected internal virtual void UpdateRegistry(bool Register, [In] string ClassID, [In] string ProgID)
			{
				// The Register flag and both identifier strings pass through unchanged, with this
				// class reference as the subject.
				TComponentHelper.UpdateRegistry(this, Register, ClassID, ProgID);
			}
		}
		#endregion

		#region Class Methods
		static TCustomApplicationEvents()
		{
			// Forces the AppEvnts type's static initialization before any member of this class
			// runs, so that type has been initialized before the constructor, Activate or
			// CancelDispatch read AppEvnts.MultiCaster.
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(AppEvnts).TypeHandle);
		}
		#endregion

		#region Methods
		internal void DoActionExecute(TBasicAction Action, ref bool Handled)
		{
			// Action and Handled go to the handler, Handled by reference, so a handler that sets
			// it to true is seen by the caller. With no handler, Handled keeps the value the
			// caller passed in.
			if (FOnActionExecute != null)
			{
				FOnActionExecute(Action, ref Handled);
			}
		}

		internal void DoActionUpdate(TBasicAction Action, ref bool Handled)
		{
			// Same contract as DoActionExecute, but for the update handler: only a handler can
			// change Handled.
			if (FOnActionUpdate != null)
			{
				FOnActionUpdate(Action, ref Handled);
			}
		}

		internal void DoActivate(object Sender)
		{
			// Without an activate handler this call has no effect.
			if (FOnActivate != null)
			{
				FOnActivate(Sender);
			}
		}

		internal void DoDeactivate(object Sender)
		{
			// Without a deactivate handler this call has no effect.
			if (FOnDeactivate != null)
			{
				FOnDeactivate(Sender);
			}
		}

		internal void DoException(object Sender, Exception E)
		{
			// EAbort and any subclass of it never reach the handler, so an abort stays silent. Any
			// other exception goes to the handler when one is set and is otherwise dropped here.
			if (!(E is EAbort) && FOnException != null)
			{
				FOnException(Sender, E);
			}
		}

		internal void DoIdle(object Sender, ref bool Done)
		{
			// Done is by reference so the idle handler can change it; with no handler it keeps the
			// caller's value.
			if (FOnIdle != null)
			{
				FOnIdle(Sender, ref Done);
			}
		}

		internal bool DoHelp(ushort Command, object Data, ref bool CallHelp)
		{
			// Returns the handler's result and lets it change CallHelp. With no handler the result
			// is false and CallHelp is untouched: DoHelp(5, null, ref call) with call true returns
			// false, and call stays true.
			bool Result;
			if (FOnHelp != null)
			{
				Result = FOnHelp(Command, Data, ref CallHelp);
			}
			else
			{
				Result = false;
			}
			return Result;
		}

		internal void DoHint(object Sender)
		{
			// With a hint handler set, only the handler runs and the fallback below is skipped.
			if (FOnHint != null)
			{
				FOnHint(Sender);
			}
			else
			{
				// With no hint handler, a temporary THintAction owned by this component is built.
				// It receives the application's current Hint, is executed, and is freed in
				// finally, so it is released even if Execute throws.
				THintAction Action = new THintAction(this);
				try
				{
					Action.Hint = Vcl.Units.Forms.Application.Hint;
					Action.Execute();
				}
				finally
				{
					Action.Free();
				}
			}
		}

		internal void DoMessage(ref tagMSG Msg, ref bool Handled)
		{
			// Both Msg and Handled are by reference, so the handler may rewrite the message itself
			// as well as mark it handled.
			if (FOnMessage != null)
			{
				FOnMessage(ref Msg, ref Handled);
			}
		}

		internal void DoMinimize(object Sender)
		{
			// Without a minimize handler this call has no effect.
			if (FOnMinimize != null)
			{
				FOnMinimize(Sender);
			}
		}

		internal void DoRestore(object Sender)
		{
			// Without a restore handler this call has no effect.
			if (FOnRestore != null)
			{
				FOnRestore(Sender);
			}
		}

		internal void DoShowHint(ref string HintStr, ref bool CanShow, ref THintInfo HintInfo)
		{
			// All three arguments are by reference: the handler can replace the hint text, veto
			// display through CanShow, or adjust HintInfo. With no handler all three come back
			// unchanged.
			if (FOnShowHint != null)
			{
				FOnShowHint(ref HintStr, ref CanShow, ref HintInfo);
			}
		}

		internal void DoShortcut(ref TWMKey Msg, ref bool Handled)
		{
			// The key message and Handled go to the shortcut handler by reference; with no handler
			// both come back unchanged.
			if (FOnShortCut != null)
			{
				FOnShortCut(ref Msg, ref Handled);
			}
		}

		internal void DoSettingChange(object Sender, int Flag, [In] string Section, ref int Result)
		{
			// Flag and Section go to the handler by value and Result by reference, so only Result
			// can carry an answer back to the caller.
			if (FOnSettingChange != null)
			{
				FOnSettingChange(Sender, Flag, Section, ref Result);
			}
		}

		internal void DoModalBegin(object Sender)
		{
			// Without a modal-begin handler this call has no effect.
			if (FOnModalBegin != null)
			{
				FOnModalBegin(Sender);
			}
		}

		internal void DoModalEnd(object Sender)
		{
			// Without a modal-end handler this call has no effect.
			if (FOnModalEnd != null)
			{
				FOnModalEnd(Sender);
			}
		}

		internal void DoShutDown(object Sender)
		{
			// Without a shutdown handler this call has no effect.
			if (FOnShutDown != null)
			{
				FOnShutDown(Sender);
			}
		}
		#endregion

		#region Implementation of __TCustomApplicationEvents
		#region Properties
		/// <summary>
		/// The field holds a single delegate, so adding a handler stores it through
		/// set_OnActionExecute and replaces any handler already held. The remove accessor is empty,
		/// so removal leaves the stored handler in place; clearing it means calling the setter with
		/// null.
		/// </summary>
		[Browsable(false)]
		protected internal event TActionEvent OnActionExecute
		{
			// Synchronized on an instance accessor locks this component, so add, get and set for
			// all events of one instance run one at a time.
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				set_OnActionExecute(value);
			}
			remove { }
		}

		/// <summary>
		/// Reads the stored delegate under the same instance lock the setter uses, so a read does
		/// not interleave with a write on another thread.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		protected internal TActionEvent get_OnActionExecute()
		{
			TActionEvent result = FOnActionExecute;
			return result;
		}

		/// <summary>
		/// Overwrites the single stored handler; null clears it, after which DoActionExecute does
		/// nothing.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		protected internal void set_OnActionExecute(TActionEvent Value)
		{
			FOnActionExecute = Value;
		}

		/// <summary>
		/// Same single-handler rule as OnActionExecute: a second add replaces the first, and remove
		/// leaves it in place.
		/// </summary>
		[Browsable(false)]
		protected internal event TActionEvent OnActionUpdate
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				set_OnActionUpdate(value);
			}
			remove { }
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		protected internal TActionEvent get_OnActionUpdate()
		{
			TActionEvent result = FOnActionUpdate;
			return result;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		protected internal void set_OnActionUpdate(TActionEvent Value)
		{
			FOnActionUpdate = Value;
		}

		[Browsable(false)]
		protected internal event TNotifyEvent OnActivate
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				set_OnActivate(value);
			}
			remove { }
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		protected internal TNotifyEvent get_OnActivate()
		{
			TNotifyEvent result = FOnActivate;
			return result;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		protected internal void set_OnActivate(TNotifyEvent Value)
		{
			FOnActivate = Value;
		}

		[Browsable(false)]
		protected internal event TNotifyEvent OnDeactivate
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				set_OnDeactivate(value);
			}
			remove { }
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		protected internal TNotifyEvent get_OnDeactivate()
		{
			TNotifyEvent result = FOnDeactivate;
			return result;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		protected internal void set_OnDeactivate(TNotifyEvent Value)
		{
			FOnDeactivate = Value;
		}

		/// <summary>
		/// Whatever handler is stored here still never sees EAbort, because DoException filters
		/// those out before calling it.
		/// </summary>
		[Browsable(false)]
		protected internal event TExceptionEvent OnException
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				set_OnException(value);
			}
			remove { }
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		protected internal TExceptionEvent get_OnException()
		{
			TExceptionEvent result = FOnException;
			return result;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		protected internal void set_OnException(TExceptionEvent Value)
		{
			FOnException = Value;
		}

		[Browsable(false)]
		protected internal event TIdleEvent OnIdle
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				set_OnIdle(value);
			}
			remove { }
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		protected internal TIdleEvent get_OnIdle()
		{
			TIdleEvent result = FOnIdle;
			return result;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		protected internal void set_OnIdle(TIdleEvent Value)
		{
			FOnIdle = Value;
		}

		/// <summary>
		/// While this handler is unset, DoHelp reports false.
		/// </summary>
		[Browsable(false)]
		protected internal event THelpEvent OnHelp
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				set_OnHelp(value);
			}
			remove { }
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		protected internal THelpEvent get_OnHelp()
		{
			THelpEvent result = FOnHelp;
			return result;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		protected internal void set_OnHelp(THelpEvent Value)
		{
			FOnHelp = Value;
		}

		/// <summary>
		/// Storing null here makes DoHint fall back to executing a temporary THintAction with the
		/// application's Hint.
		/// </summary>
		[Browsable(false)]
		protected internal event TNotifyEvent OnHint
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				set_OnHint(value);
			}
			remove { }
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		protected internal TNotifyEvent get_OnHint()
		{
			TNotifyEvent result = FOnHint;
			return result;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		protected internal void set_OnHint(TNotifyEvent Value)
		{
			FOnHint = Value;
		}

		/// <summary>
		/// The handler stored here receives the message by reference through DoMessage.
		/// </summary>
		[Browsable(false)]
		protected internal event TMessageEvent OnMessage
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				set_OnMessage(value);
			}
			remove { }
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		protected internal TMessageEvent get_OnMessage()
		{
			TMessageEvent result = FOnMessage;
			return result;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		protected internal void set_OnMessage(TMessageEvent Value)
		{
			FOnMessage = Value;
		}

		[Browsable(false)]
		protected internal event TNotifyEvent OnMinimize
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				set_OnMinimize(value);
			}
			remove { }
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		protected internal TNotifyEvent get_OnMinimize()
		{
			TNotifyEvent result = FOnMinimize;
			return result;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		protected internal void set_OnMinimize(TNotifyEvent Value)
		{
			FOnMinimize = Value;
		}

		[Browsable(false)]
		protected internal event TNotifyEvent OnRestore
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				set_OnRestore(value);
			}
			remove { }
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		protected internal TNotifyEvent get_OnRestore()
		{
			TNotifyEvent result = FOnRestore;
			return result;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		protected internal void set_OnRestore(TNotifyEvent Value)
		{
			FOnRestore = Value;
		}

		[Browsable(false)]
		protected internal event TShowHintEvent OnShowHint
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				set_OnShowHint(value);
			}
			remove { }
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		protected internal TShowHintEvent get_OnShowHint()
		{
			TShowHintEvent result = FOnShowHint;
			return result;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		protected internal void set_OnShowHint(TShowHintEvent Value)
		{
			FOnShowHint = Value;
		}

		[Browsable(false)]
		protected internal event TShortCutEvent OnShortCut
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				set_OnShortCut(value);
			}
			remove { }
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		protected internal TShortCutEvent get_OnShortCut()
		{
			TShortCutEvent result = FOnShortCut;
			return result;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		protected internal void set_OnShortCut(TShortCutEvent Value)
		{
			FOnShortCut = Value;
		}

		/// <summary>
		/// The handler stored here is the only way DoSettingChange can change the caller's Result.
		/// </summary>
		[Browsable(false)]
		protected internal event TSettingChangeEvent OnSettingChange
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				set_OnSettingChange(value);
			}
			remove { }
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		protected internal TSettingChangeEvent get_OnSettingChange()
		{
			TSettingChangeEvent result = FOnSettingChange;
			return result;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		protected internal void set_OnSettingChange(TSettingChangeEvent Value)
		{
			FOnSettingChange = Value;
		}

		[Browsable(false)]
		protected internal event TNotifyEvent OnModalBegin
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				set_OnModalBegin(value);
			}
			remove { }
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		protected internal TNotifyEvent get_OnModalBegin()
		{
			TNotifyEvent result = FOnModalBegin;
			return result;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		protected internal void set_OnModalBegin(TNotifyEvent Value)
		{
			FOnModalBegin = Value;
		}

		[Browsable(false)]
		protected internal event TNotifyEvent OnModalEnd
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				set_OnModalEnd(value);
			}
			remove { }
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		protected internal TNotifyEvent get_OnModalEnd()
		{
			TNotifyEvent result = FOnModalEnd;
			return result;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		protected internal void set_OnModalEnd(TNotifyEvent Value)
		{
			FOnModalEnd = Value;
		}

		/// <summary>
		/// Same single-handler rule as the other events: adding replaces and removing has no
		/// effect.
		/// </summary>
		[Browsable(false)]
		protected internal event TNotifyEvent OnShutDown
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				set_OnShutDown(value);
			}
			remove { }
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		protected internal TNotifyEvent get_OnShutDown()
		{
			TNotifyEvent result = FOnShutDown;
			return result;
		}

		/// <summary>
		/// Null clears the shutdown handler, after which DoShutDown does nothing.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		protected internal void set_OnShutDown(TNotifyEvent Value)
		{
			FOnShutDown = Value;
		}
		#endregion

		#region Methods
		public TCustomApplicationEvents(Component AOwner)
		{
			// Component state and the owner link are set up before registration, so the
			// multicaster receives an initialized component.
			TComponentHelper.Create(this, AOwner);
			// When MultiCaster is null, the instance is created but not registered, and the
			// multicaster has no reference to it.
			if (Vcl.Units.AppEvnts.MultiCaster != null)
			{
				Vcl.Units.AppEvnts.MultiCaster.AddAppEvent(this);
			}
		}
		#endregion

		#region Methods from __TApplicationEvents
		public void Activate()
		{
			// Passes this instance to the multicaster; does nothing when no multicaster exists.
			if (Vcl.Units.AppEvnts.MultiCaster != null)
			{
				Vcl.Units.AppEvnts.MultiCaster.Activate(this);
			}
		}

		public void CancelDispatch()
		{
			// The multicaster's CancelDispatch receives no reference to this component; when
			// MultiCaster is null the call does nothing.
			if (Vcl.Units.AppEvnts.MultiCaster != null)
			{
				Vcl.Units.AppEvnts.MultiCaster.CancelDispatch();
			}
		}
		#endregion

		#region Methods from __TComponent
		void __TComponent.SetName(string NewName)
		{
			// The interface member routes to the virtual SetName, so a subclass override also
			// applies when renaming through __TComponent.
			this.SetName(NewName);
		}

		[return: TComponentName]
		protected internal string GetName()
		{
			return TComponentHelper.GetName(this);
		}

		[return: TComponentName]
		public string get_Name()
		{
			string result = GetName();
			return result;
		}

		public void set_Name([In, TComponentName()]string NewName)
		{
			// Goes through the virtual SetName, so property-style renames reach subclass overrides
			// too.
			SetName(NewName);
		}

		protected internal virtual void SetName([In, TComponentName()]string NewName)
		{
			TComponentHelper.SetName(this, NewName);
		}

		public bool stored_Name()
		{
			// Whether Name is written out during streaming is decided by TComponentHelper.
			return TComponentHelper.stored_Name(this);
		}

		/// <summary>
		/// Has no backing field here; both accessors go through GetTag and SetTag to
		/// TComponentHelper.
		/// </summary>
		[Variant, Browsable(true)]
		public object Tag
		{
			[return: Variant]
			get
			{
				object result = GetTag();
				return result;
			}
			[param: Variant]
			set
			{
				SetTag(value);
			}
		}

		[return: Variant]
		protected internal object GetTag()
		{
			return TComponentHelper.GetTag(this);
		}

		protected internal void SetTag([Variant]object Value)
		{
			TComponentHelper.SetTag(this, Value);
		}

		protected internal void ChangeName([In, TComponentName()]string NewName)
		{
			TComponentHelper.ChangeName(this, NewName);
		}

		protected internal virtual void DefineProperties(TFiler Filer)
		{
			// Each protected virtual member that has an explicit interface twin follows the same
			// shape. The interface method calls the virtual one, which calls the helper, so one
			// override changes behaviour for both direct and interface callers.
			TComponentHelper.DefineProperties(this, Filer);
		}

		void __TPersistent.DefineProperties(TFiler Filer)
		{
			this.DefineProperties(Filer);
		}

		protected internal virtual void GetChildren(TGetChildProc Proc, Component Root)
		{
			TComponentHelper.GetChildren(this, Proc, Root);
		}

		void __TComponent.GetChildren(TGetChildProc Proc, Component Root)
		{
			this.GetChildren(Proc, Root);
		}

		protected internal virtual Component GetChildOwner()
		{
			return TComponentHelper.GetChildOwner(this);
		}

		Component __TComponent.GetChildOwner()
		{
			return this.GetChildOwner();
		}

		protected internal virtual Component GetChildParent()
		{
			return TComponentHelper.GetChildParent(this);
		}

		Component __TComponent.GetChildParent()
		{
			return this.GetChildParent();
		}

		protected internal virtual MarshalByRefObject GetOwner()
		{
			return TComponentHelper.GetOwner(this);
		}

		MarshalByRefObject __TPersistent.GetOwner()
		{
			return this.GetOwner();
		}

		protected internal TComponentSite GetSiteObject()
		{
			return TComponentHelper.GetSiteObject(this);
		}

		protected internal void HandleDisposed(object Sender, EventArgs Args)
		{
			// Its (object, EventArgs) signature lets it be attached wherever a standard
			// EventHandler delegate is expected; the work goes to TComponentHelper.
			TComponentHelper.HandleDisposed(this, Sender, Args);
		}

		protected internal virtual void Loaded()
		{
			// Overrides that add post-load work should still call this base, since only it reaches
			// TComponentHelper.Loaded.
			TComponentHelper.Loaded(this);
		}

		void __TComponent.Loaded()
		{
			this.Loaded();
		}

		protected internal virtual void Notification(Component AComponent, TOperation Operation)
		{
			// Overrides should call this base so TComponentHelper still sees each insert or remove
			// notification.
			TComponentHelper.Notification(this, AComponent, Operation);
		}

		void __TComponent.Notification(Component AComponent, TOperation Operation)
		{
			this.Notification(AComponent, Operation);
		}

		protected internal virtual void PaletteCreated()
		{
			TComponentHelper.PaletteCreated(this);
		}

		void __TComponent.PaletteCreated()
		{
			this.PaletteCreated();
		}

		protected internal virtual void ReadState(TReader Reader)
		{
			// Reading this component's streamed state is done entirely by TComponentHelper with
			// the supplied reader.
			TComponentHelper.ReadState(this, Reader);
		}

		void __TComponent.ReadState(TReader Reader)
		{
			this.ReadState(Reader);
		}

		protected internal void SetAncestor(bool Value)
		{
			TComponentHelper.SetAncestor(this, Value);
		}

		protected internal void SetDesigning(bool Value, [DefaultParameterValue(true)]bool SetChildren)
		{
			// SetChildren defaults to true, so a call that passes only Value also hands the flag
			// to TComponentHelper with SetChildren true.
			TComponentHelper.SetDesigning(this, Value, SetChildren);
		}

		protected internal void SetInline(bool Value)
		{
			TComponentHelper.SetInline(this, Value);
		}

		protected internal void SetDesignInstance(bool Value)
		{
			TComponentHelper.SetDesignInstance(this, Value);
		}

		protected internal virtual void SetChildOrder(Component Child, int Order)
		{
			TComponentHelper.SetChildOrder(this, Child, Order);
		}

		void __TComponent.SetChildOrder(Component Child, int Order)
		{
			this.SetChildOrder(Child, Order);
		}

		protected internal virtual void Updating()
		{
			TComponentHelper.Updating(this);
		}

		void __TComponent.Updating()
		{
			this.Updating();
		}

		protected internal virtual void Updated()
		{
			TComponentHelper.Updated(this);
		}

		void __TComponent.Updated()
		{
			this.Updated();
		}

		protected internal virtual void ValidateRename(Component AComponent, [In]string CurName, [In]string NewName)
		{
			TComponentHelper.ValidateRename(this, AComponent, CurName, NewName);
		}

		void __TComponent.ValidateRename(Component AComponent, string CurName, string NewName)
		{
			this.ValidateRename(AComponent, CurName, NewName);
		}

		protected internal virtual void ValidateContainer(Component AComponent)
		{
			TComponentHelper.ValidateContainer(this, AComponent);
		}

		void __TComponent.ValidateContainer(Component AComponent)
		{
			this.ValidateContainer(AComponent);
		}

		protected internal virtual void ValidateInsert(Component AComponent)
		{
			TComponentHelper.ValidateInsert(this, AComponent);
		}

		void __TComponent.ValidateInsert(Component AComponent)
		{
			this.ValidateInsert(AComponent);
		}

		protected internal virtual void WriteState(TWriter Writer)
		{
			// Writing state mirrors ReadState and also goes through TComponentHelper.
			TComponentHelper.WriteState(this, Writer);
		}

		void __TComponent.WriteState(TWriter Writer)
		{
			this.WriteState(Writer);
		}

		public void DestroyComponents()
		{
			TComponentHelper.DestroyComponents(this);
		}

		public void Destroying()
		{
			TComponentHelper.Destroying(this);
		}

		public virtual bool ExecuteAction(TBasicAction Action)
		{
			// Returns whatever TComponentHelper reports for the action; overriding lets a subclass
			// handle actions before or instead of it.
			return TComponentHelper.ExecuteAction(this, Action);
		}

		public Component FindComponent([In]string AName)
		{
			return TComponentHelper.FindComponent(this, AName);
		}

		public void FreeNotification(Component AComponent)
		{
			TComponentHelper.FreeNotification(this, AComponent);
		}

		public void RemoveFreeNotification(Component AComponent)
		{
			TComponentHelper.RemoveFreeNotification(this, AComponent);
		}

		public TComponentEnumerator GetEnumerator()
		{
			return TComponentHelper.GetEnumerator(this);
		}

		public virtual Component GetParentComponent()
		{
			return TComponentHelper.GetParentComponent(this);
		}

		public virtual string GetNamePath()
		{
			return TComponentHelper.GetNamePath(this);
		}

		public virtual bool HasParent()
		{
			return TComponentHelper.HasParent(this);
		}

		public void InsertComponent(Component AComponent)
		{
			TComponentHelper.InsertComponent(this, AComponent);
		}

		public void RemoveComponent(Component AComponent)
		{
			TComponentHelper.RemoveComponent(this, AComponent);
		}

		public virtual void SetParentComponent(Component Value)
		{
			TComponentHelper.SetParentComponent(this, Value);
		}

		public void SetSubComponent(bool IsSubComponent)
		{
			TComponentHelper.SetSubComponent(this, IsSubComponent);
		}

		public virtual bool UpdateAction(TBasicAction Action)
		{
			// Same pattern as ExecuteAction, but for action updates.
			return TComponentHelper.UpdateAction(this, Action);
		}
		#endregion

		#region Methods from TObject
		public bool IsImplementorOf([In, IInterface]object I)
		{
			return TComponentHelper.IsImplementorOf(this, I);
		}

		public bool ReferenceInterface([In, IInterface]object I, TOperation Operation)
		{
			return TComponentHelper.ReferenceInterface(this, I, Operation);
		}
		#endregion

		#region Class Methods from TComponent
		public static void ChangeComponentName(Component Instance, [In]string NewName)
		{
			// Static because it acts on any component passed in, not on this instance.
			TComponentHelper.ChangeComponentName(Instance, NewName);
		}

		public static void SetComponentParent(Component Instance, Component Parent)
		{
			// Static like ChangeComponentName; Instance and Parent go to TComponentHelper as
			// given.
			TComponentHelper.SetComponentParent(Instance, Parent);
		}
		#endregion

		#region Class Methods from __TPersistent
		protected internal virtual void AssignTo(MarshalByRefObject Dest)
		{
			// Copying this component's state into Dest goes through TPersistentHelper; overriding
			// changes what Assign-style copies produce.
			TPersistentHelper.AssignTo(this, Dest);
		}

		void __TPersistent.AssignTo(MarshalByRefObject Dest)
		{
			this.AssignTo(Dest);
		}

		public virtual void Assign(MarshalByRefObject Source)
		{
			// Copying from Source is carried out by TPersistentHelper; subclasses override to
			// support extra source types.
			TPersistentHelper.Assign(this, Source);
		}

		public virtual IDesignerNotify GetRootDesigner()
		{
			return TPersistentHelper.GetRootDesigner(this);
		}
		#endregion

		#region Class Methods from __TObject
		public void Free()
		{
			// Release of this component goes through TObjectHelper, in the same way DoHint
			// releases its temporary action.
			TObjectHelper.Free(this);
		}

		[return: TAliasType(typeof(__ClassType))]
		public __ClassType ClassType()
		{
			return TObjectHelper.ClassType(this);
		}

		[TMethod(MethodKind.Class)]
		public static string ClassName(MetaClass Self)
		{
			return TObjectHelper.ClassName(Self);
		}

		[TMethod(MethodKind.Class)]
		public static bool ClassNameIs(MetaClass Self, [In]string Name)
		{
			return TObjectHelper.ClassNameIs(Self, Name);
		}

		[TMethod(MethodKind.Class)]
		[return: TAliasType(typeof(__ClassType))]
		public static __ClassType ClassParent(MetaClass Self)
		{
			return TObjectHelper.ClassParent(Self);
		}

		[TMethod(MethodKind.Class)]
		public static Type ClassInfo(MetaClass Self)
		{
			return TObjectHelper.ClassInfo(Self);
		}

		[TMethod(MethodKind.Class)]
		public static bool InheritsFrom(MetaClass Self, __ClassType AClass)
		{
			return TObjectHelper.InheritsFrom(Self, AClass);
		}

		[TMethod(MethodKind.Class)]
		public static MemberInfo MethodAddress(MetaClass Self, [In]string AName)
		{
			return TObjectHelper.MethodAddress(Self, AName);
		}

		[TMethod(MethodKind.Class)]
		public static string MethodName(MetaClass Self, MemberInfo ACode)
		{
			return TObjectHelper.MethodName(Self, ACode);
		}

		public object FieldAddress([In]string AName)
		{
			return TObjectHelper.FieldAddress(this, AName);
		}

		public void Dispatch(ref object Message)
		{
			// Message is by reference, so whatever TObjectHelper's dispatch does to it is visible
			// to the caller.
			TObjectHelper.Dispatch(this, ref Message);
		}
		#endregion
		#endregion
	}
}
