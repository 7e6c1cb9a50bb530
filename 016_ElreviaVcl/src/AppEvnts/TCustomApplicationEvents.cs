/*
 * Holds at most one handler for each application-level event (actions, activation, exceptions,
 * idle, help, hints, messages, window state, shortcuts, shutdown, setting changes and modal state)
 * and exposes internal Do methods that call the stored handler, or do nothing when none is set.
 * Each handler lives in a single field that the synchronized get/set pair and event accessors read
 * and replace. On construction the instance registers itself with Unit.AppEvents, and Activate and
 * CancelDispatch pass requests on to that object. The rest of the class forwards naming,
 * streaming, ownership and class-reference work to TComponentHelper, TPersistentHelper and
 * TObjectHelper. The nested MetaClass gives a class reference that builds new instances.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl;
using Elrevia.Vcl.Controls;
using Elrevia.Vcl.Forms;
using Elrevia.Vcl.StdActns;
using Elrevia.Vcl.SysUtils;
using Elrevia.Vcl.Windows;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.ActnList;
using Elrevia.Vcl.Messages;
using Elrevia.Vcl.Variants;
namespace Elrevia.Vcl.AppEvnts
{
	[RootDesignerSerializer("", "", false)]
	public partial class TCustomApplicationEvents : Component, IVclComponent, IPersistentHelper
	{
		/// <summary>
		/// Calls the handler with the action and the by-ref flag, so the handler can change the
		/// caller's flag; with no handler the flag keeps whatever value the caller passed.
		/// </summary>
		internal void DoActionExecute(TBasicAction i, ref Boolean j) { if (FOnActionExecute!=null) FOnActionExecute(i, ref j); }
		/// <summary>
		/// Same shape as DoActionExecute, with the OnActionUpdate handler and its own flag.
		/// </summary>
		internal void DoActionUpdate(TBasicAction i, ref Boolean j) { if (FOnActionUpdate!=null) FOnActionUpdate(i, ref j); }
		internal void DoActivate(Object i) { if (FOnActivate!=null) FOnActivate(i); }
		internal void DoDeactivate(Object i) { if (FOnDeactivate!=null) FOnDeactivate(i); }
		/// <summary>
		/// Exceptions that are EAbort, or derive from it, never reach the handler because "is"
		/// matches subclasses too. A null exception fails the "is" test, so it is still handed to
		/// the handler when one is set.
		/// </summary>
		internal void DoException(Object i, Exception j) { if (!(j is EAbort) && FOnException!=null) FOnException(i, j); }
		/// <summary>
		/// The flag is passed by reference, so the handler's value goes back to the caller; with no
		/// handler it is left as given.
		/// </summary>
		internal void DoIdle(Object i, ref Boolean j) { if (FOnIdle!=null) FOnIdle(i, ref j); }
		/// <summary>
		/// Returns the handler's own result and lets it update k. With no handler the result is
		/// false and k is left unchanged.
		/// </summary>
		internal Boolean DoHelp(UInt16 i, Int32 j, ref Boolean k) { if (FOnHelp!=null) return FOnHelp(i, j, ref k); return false; }
		/// <summary>
		/// DoHint is the only Do method with a fallback. With no handler it creates a THintAction
		/// owned by this component, copies the current Application.Hint into it and executes it.
		/// The finally block frees the action even when Execute throws. The sender argument i is
		/// not used on that path.
		/// </summary>
		internal void DoHint(Object i) { if (FOnHint!=null) FOnHint(i); else { THintAction j = new THintAction(this); try { j.Hint = Elrevia.Vcl.Forms.Unit.Application.Hint; j.Execute(); } finally { j.Free(); } } }
		/// <summary>
		/// Both the message record and the handled flag are by reference, so the handler can
		/// rewrite the message as well as mark it handled.
		/// </summary>
		internal void DoMessage(ref tagMSG i, ref Boolean j) { if (FOnMessage!=null) FOnMessage(ref i, ref j); }
		internal void DoMinimize(Object i) { if (FOnMinimize!=null) FOnMinimize(i); }
		internal void DoRestore(Object i) { if (FOnRestore!=null) FOnRestore(i); }
		/// <summary>
		/// The hint text, the flag and the hint info record are all by reference, so the handler
		/// can change any of them before the caller uses them.
		/// </summary>
		internal void DoShowHint(ref String i, ref Boolean j, ref THintInfo k) { if (FOnShowHint!=null) FOnShowHint(ref i, ref j, ref k); }
		/// <summary>
		/// The key record and the handled flag go to the handler by reference, as in DoMessage.
		/// </summary>
		internal void DoShortCut(ref TWMKey i, ref Boolean j) { if (FOnShortCut!=null) FOnShortCut(ref i, ref j); }
		internal void DoShutDown(Object i) { if (FOnShutDown!=null) FOnShutDown(i); }
		/// <summary>
		/// The setting name k is input only, while l is by reference so the handler can return a
		/// result through it.
		/// </summary>
		internal void DoSettingChange(Object i, Int32 j, [In] String k, ref Int32 l) { if (FOnSettingChange!=null) FOnSettingChange(i, j, k, ref l); }
		internal void DoModalBegin(Object i) { if (FOnModalBegin!=null) FOnModalBegin(i); }
		internal void DoModalEnd(Object i) { if (FOnModalEnd!=null) FOnModalEnd(i); }
		/// <summary>
		/// Synchronized on an instance method locks on this object, so this getter, its setter and
		/// the event accessors never run at the same time on one instance. The Do methods read the
		/// fields directly and take no lock.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		protected internal Elrevia.Vcl.ActnList.TActionEvent get_OnActionExecute() { return FOnActionExecute; }
		[MethodImpl(MethodImplOptions.Synchronized)]
		protected internal void set_OnActionExecute(Elrevia.Vcl.ActnList.TActionEvent Value) { FOnActionExecute = Value; }
		/// <summary>
		/// The accessors keep a single slot rather than a delegate list. Add replaces the stored
		/// handler, so after adding h1 and then h2 only h2 is called. Remove clears the slot only
		/// when the given delegate is the same object as the stored one, since both sides are cast
		/// to Object. Removing h1 while h2 is stored changes nothing, and so does removing an equal
		/// but separate delegate instance. Browsable(false) hides the event from property browsers.
		/// </summary>
		[Browsable(false)]
		 protected internal event Elrevia.Vcl.ActnList.TActionEvent OnActionExecute { [MethodImpl(MethodImplOptions.Synchronized)] add { set_OnActionExecute(value); } [MethodImpl(MethodImplOptions.Synchronized)] remove { if ((Object)get_OnActionExecute() == (Object)value) set_OnActionExecute(null); } }
		[MethodImpl(MethodImplOptions.Synchronized)]
		protected internal Elrevia.Vcl.ActnList.TActionEvent get_OnActionUpdate() { return FOnActionUpdate; }
		[MethodImpl(MethodImplOptions.Synchronized)]
		protected internal void set_OnActionUpdate(Elrevia.Vcl.ActnList.TActionEvent Value) { FOnActionUpdate = Value; }
		/// <summary>
		/// Same single-slot add and reference-equality remove as OnActionExecute.
		/// </summary>
		[Browsable(false)]
		 protected internal event Elrevia.Vcl.ActnList.TActionEvent OnActionUpdate { [MethodImpl(MethodImplOptions.Synchronized)] add { set_OnActionUpdate(value); } [MethodImpl(MethodImplOptions.Synchronized)] remove { if ((Object)get_OnActionUpdate() == (Object)value) set_OnActionUpdate(null); } }
		[MethodImpl(MethodImplOptions.Synchronized)]
		protected internal Elrevia.Vcl.Classes.TNotifyEvent get_OnActivate() { return FOnActivate; }
		[MethodImpl(MethodImplOptions.Synchronized)]
		protected internal void set_OnActivate(Elrevia.Vcl.Classes.TNotifyEvent Value) { FOnActivate = Value; }
		/// <summary>
		/// Single-slot pattern, used by DoActivate.
		/// </summary>
		[Browsable(false)]
		 protected internal event Elrevia.Vcl.Classes.TNotifyEvent OnActivate { [MethodImpl(MethodImplOptions.Synchronized)] add { set_OnActivate(value); } [MethodImpl(MethodImplOptions.Synchronized)] remove { if ((Object)get_OnActivate() == (Object)value) set_OnActivate(null); } }
		[MethodImpl(MethodImplOptions.Synchronized)]
		protected internal Elrevia.Vcl.Classes.TNotifyEvent get_OnDeactivate() { return FOnDeactivate; }
		[MethodImpl(MethodImplOptions.Synchronized)]
		protected internal void set_OnDeactivate(Elrevia.Vcl.Classes.TNotifyEvent Value) { FOnDeactivate = Value; }
		/// <summary>
		/// Single-slot pattern, used by DoDeactivate.
		/// </summary>
		[Browsable(false)]
		 protected internal event Elrevia.Vcl.Classes.TNotifyEvent OnDeactivate { [MethodImpl(MethodImplOptions.Synchronized)] add { set_OnDeactivate(value); } [MethodImpl(MethodImplOptions.Synchronized)] remove { if ((Object)get_OnDeactivate() == (Object)value) set_OnDeactivate(null); } }
		[MethodImpl(MethodImplOptions.Synchronized)]
		protected internal Elrevia.Vcl.Forms.TExceptionEvent get_OnException() { return FOnException; }
		[MethodImpl(MethodImplOptions.Synchronized)]
		protected internal void set_OnException(Elrevia.Vcl.Forms.TExceptionEvent Value) { FOnException = Value; }
		/// <summary>
		/// A handler stored here is called by DoException only for exceptions that are not EAbort.
		/// </summary>
		[Browsable(false)]
		 protected internal event Elrevia.Vcl.Forms.TExceptionEvent OnException { [MethodImpl(MethodImplOptions.Synchronized)] add { set_OnException(value); } [MethodImpl(MethodImplOptions.Synchronized)] remove { if ((Object)get_OnException() == (Object)value) set_OnException(null); } }
		[MethodImpl(MethodImplOptions.Synchronized)]
		protected internal Elrevia.Vcl.Forms.TIdleEvent get_OnIdle() { return FOnIdle; }
		[MethodImpl(MethodImplOptions.Synchronized)]
		protected internal void set_OnIdle(Elrevia.Vcl.Forms.TIdleEvent Value) { FOnIdle = Value; }
		/// <summary>
		/// Single-slot pattern, used by DoIdle.
		/// </summary>
		[Browsable(false)]
		 protected internal event Elrevia.Vcl.Forms.TIdleEvent OnIdle { [MethodImpl(MethodImplOptions.Synchronized)] add { set_OnIdle(value); } [MethodImpl(MethodImplOptions.Synchronized)] remove { if ((Object)get_OnIdle() == (Object)value) set_OnIdle(null); } }
		[MethodImpl(MethodImplOptions.Synchronized)]
		protected internal Elrevia.Vcl.Forms.THelpEvent get_OnHelp() { return FOnHelp; }
		[MethodImpl(MethodImplOptions.Synchronized)]
		protected internal void set_OnHelp(Elrevia.Vcl.Forms.THelpEvent Value) { FOnHelp = Value; }
		/// <summary>
		/// When this slot is cleared, DoHelp returns false.
		/// </summary>
		[Browsable(false)]
		 protected internal event Elrevia.Vcl.Forms.THelpEvent OnHelp { [MethodImpl(MethodImplOptions.Synchronized)] add { set_OnHelp(value); } [MethodImpl(MethodImplOptions.Synchronized)] remove { if ((Object)get_OnHelp() == (Object)value) set_OnHelp(null); } }
		[MethodImpl(MethodImplOptions.Synchronized)]
		protected internal Elrevia.Vcl.Classes.TNotifyEvent get_OnHint() { return FOnHint; }
		[MethodImpl(MethodImplOptions.Synchronized)]
		protected internal void set_OnHint(Elrevia.Vcl.Classes.TNotifyEvent Value) { FOnHint = Value; }
		/// <summary>
		/// Storing a handler here turns off the THintAction fallback in DoHint. Removing the same
		/// delegate object brings the fallback back.
		/// </summary>
		[Browsable(false)]
		 protected internal event Elrevia.Vcl.Classes.TNotifyEvent OnHint { [MethodImpl(MethodImplOptions.Synchronized)] add { set_OnHint(value); } [MethodImpl(MethodImplOptions.Synchronized)] remove { if ((Object)get_OnHint() == (Object)value) set_OnHint(null); } }
		[MethodImpl(MethodImplOptions.Synchronized)]
		protected internal Elrevia.Vcl.Forms.TMessageEvent get_OnMessage() { return FOnMessage; }
		[MethodImpl(MethodImplOptions.Synchronized)]
		protected internal void set_OnMessage(Elrevia.Vcl.Forms.TMessageEvent Value) { FOnMessage = Value; }
		/// <summary>
		/// Single-slot pattern, used by DoMessage.
		/// </summary>
		[Browsable(false)]
		 protected internal event Elrevia.Vcl.Forms.TMessageEvent OnMessage { [MethodImpl(MethodImplOptions.Synchronized)] add { set_OnMessage(value); } [MethodImpl(MethodImplOptions.Synchronized)] remove { if ((Object)get_OnMessage() == (Object)value) set_OnMessage(null); } }
		[MethodImpl(MethodImplOptions.Synchronized)]
		protected internal Elrevia.Vcl.Classes.TNotifyEvent get_OnMinimize() { return FOnMinimize; }
		[MethodImpl(MethodImplOptions.Synchronized)]
		protected internal void set_OnMinimize(Elrevia.Vcl.Classes.TNotifyEvent Value) { FOnMinimize = Value; }
		/// <summary>
		/// Single-slot pattern, used by DoMinimize.
		/// </summary>
		[Browsable(false)]
		 protected internal event Elrevia.Vcl.Classes.TNotifyEvent OnMinimize { [MethodImpl(MethodImplOptions.Synchronized)] add { set_OnMinimize(value); } [MethodImpl(MethodImplOptions.Synchronized)] remove { if ((Object)get_OnMinimize() == (Object)value) set_OnMinimize(null); } }
		[MethodImpl(MethodImplOptions.Synchronized)]
		protected internal Elrevia.Vcl.Classes.TNotifyEvent get_OnRestore() { return FOnRestore; }
		[MethodImpl(MethodImplOptions.Synchronized)]
		protected internal void set_OnRestore(Elrevia.Vcl.Classes.TNotifyEvent Value) { FOnRestore = Value; }
		/// <summary>
		/// Single-slot pattern, used by DoRestore.
		/// </summary>
		[Browsable(false)]
		 protected internal event Elrevia.Vcl.Classes.TNotifyEvent OnRestore { [MethodImpl(MethodImplOptions.Synchronized)] add { set_OnRestore(value); } [MethodImpl(MethodImplOptions.Synchronized)] remove { if ((Object)get_OnRestore() == (Object)value) set_OnRestore(null); } }
		[MethodImpl(MethodImplOptions.Synchronized)]
		protected internal Elrevia.Vcl.Forms.TShowHintEvent get_OnShowHint() { return FOnShowHint; }
		[MethodImpl(MethodImplOptions.Synchronized)]
		protected internal void set_OnShowHint(Elrevia.Vcl.Forms.TShowHintEvent Value) { FOnShowHint = Value; }
		/// <summary>
		/// Single-slot pattern, used by DoShowHint.
		/// </summary>
		[Browsable(false)]
		 protected internal event Elrevia.Vcl.Forms.TShowHintEvent OnShowHint { [MethodImpl(MethodImplOptions.Synchronized)] add { set_OnShowHint(value); } [MethodImpl(MethodImplOptions.Synchronized)] remove { if ((Object)get_OnShowHint() == (Object)value) set_OnShowHint(null); } }
		[MethodImpl(MethodImplOptions.Synchronized)]
		protected internal Elrevia.Vcl.Forms.TShortCutEvent get_OnShortCut() { return FOnShortCut; }
		[MethodImpl(MethodImplOptions.Synchronized)]
		protected internal void set_OnShortCut(Elrevia.Vcl.Forms.TShortCutEvent Value) { FOnShortCut = Value; }
		/// <summary>
		/// Single-slot pattern, used by DoShortCut.
		/// </summary>
		[Browsable(false)]
		 protected internal event Elrevia.Vcl.Forms.TShortCutEvent OnShortCut { [MethodImpl(MethodImplOptions.Synchronized)] add { set_OnShortCut(value); } [MethodImpl(MethodImplOptions.Synchronized)] remove { if ((Object)get_OnShortCut() == (Object)value) set_OnShortCut(null); } }
		[MethodImpl(MethodImplOptions.Synchronized)]
		protected internal Elrevia.Vcl.Classes.TNotifyEvent get_OnShutDown() { return FOnShutDown; }
		[MethodImpl(MethodImplOptions.Synchronized)]
		protected internal void set_OnShutDown(Elrevia.Vcl.Classes.TNotifyEvent Value) { FOnShutDown = Value; }
		/// <summary>
		/// Single-slot pattern, used by DoShutDown.
		/// </summary>
		[Browsable(false)]
		 protected internal event Elrevia.Vcl.Classes.TNotifyEvent OnShutDown { [MethodImpl(MethodImplOptions.Synchronized)] add { set_OnShutDown(value); } [MethodImpl(MethodImplOptions.Synchronized)] remove { if ((Object)get_OnShutDown() == (Object)value) set_OnShutDown(null); } }
		[MethodImpl(MethodImplOptions.Synchronized)]
		protected internal Elrevia.Vcl.Forms.TSettingChangeEvent get_OnSettingChange() { return FOnSettingChange; }
		[MethodImpl(MethodImplOptions.Synchronized)]
		protected internal void set_OnSettingChange(Elrevia.Vcl.Forms.TSettingChangeEvent Value) { FOnSettingChange = Value; }
		/// <summary>
		/// Single-slot pattern, used by DoSettingChange.
		/// </summary>
		[Browsable(false)]
		 protected internal event Elrevia.Vcl.Forms.TSettingChangeEvent OnSettingChange { [MethodImpl(MethodImplOptions.Synchronized)] add { set_OnSettingChange(value); } [MethodImpl(MethodImplOptions.Synchronized)] remove { if ((Object)get_OnSettingChange() == (Object)value) set_OnSettingChange(null); } }
		[MethodImpl(MethodImplOptions.Synchronized)]
		protected internal Elrevia.Vcl.Classes.TNotifyEvent get_OnModalBegin() { return FOnModalBegin; }
		[MethodImpl(MethodImplOptions.Synchronized)]
		protected internal void set_OnModalBegin(Elrevia.Vcl.Classes.TNotifyEvent Value) { FOnModalBegin = Value; }
		/// <summary>
		/// Single-slot pattern, used by DoModalBegin.
		/// </summary>
		[Browsable(false)]
		 protected internal event Elrevia.Vcl.Classes.TNotifyEvent OnModalBegin { [MethodImpl(MethodImplOptions.Synchronized)] add { set_OnModalBegin(value); } [MethodImpl(MethodImplOptions.Synchronized)] remove { if ((Object)get_OnModalBegin() == (Object)value) set_OnModalBegin(null); } }
		[MethodImpl(MethodImplOptions.Synchronized)]
		protected internal Elrevia.Vcl.Classes.TNotifyEvent get_OnModalEnd() { return FOnModalEnd; }
		[MethodImpl(MethodImplOptions.Synchronized)]
		protected internal void set_OnModalEnd(Elrevia.Vcl.Classes.TNotifyEvent Value) { FOnModalEnd = Value; }
		/// <summary>
		/// Single-slot pattern, used by DoModalEnd.
		/// </summary>
		[Browsable(false)]
		 protected internal event Elrevia.Vcl.Classes.TNotifyEvent OnModalEnd { [MethodImpl(MethodImplOptions.Synchronized)] add { set_OnModalEnd(value); } [MethodImpl(MethodImplOptions.Synchronized)] remove { if ((Object)get_OnModalEnd() == (Object)value) set_OnModalEnd(null); } }
		/// <summary>
		/// The helper sets up the component with its owner before the instance is handed to
		/// Unit.AppEvents.
		/// </summary>
		public TCustomApplicationEvents(Component AOwner)
		{
			// This must stay first, so the component is set up before AddAppEvent can see it.
			TComponentHelper.Create(this, AOwner);
			// Registration happens only when Unit.AppEvents already exists. An instance created while it
			// is null is never added, and nothing here retries later.
			if (Unit.AppEvents!=null) Unit.AppEvents.AddAppEvent(this);
		}
		/// <summary>
		/// Passes this instance to Unit.AppEvents.Activate.
		/// </summary>
		public void Activate()
		{
			// Does nothing when Unit.AppEvents is null.
			if (Unit.AppEvents!=null) Unit.AppEvents.Activate(this);
		}
		/// <summary>
		/// Takes no instance argument and calls Unit.AppEvents.CancelDispatch without passing this
		/// component.
		/// </summary>
		public void CancelDispatch()
		{
			// Does nothing when Unit.AppEvents is null, so calling it from a handler then has no effect.
			if (Unit.AppEvents!=null) Unit.AppEvents.CancelDispatch();
		}
		/// <summary>
		/// The name is held and returned by TComponentHelper, not by a field of this class.
		/// </summary>
		[return: TComponentName]
		protected internal String GetName()
		{
			return TComponentHelper.GetName(this);
		}
		/// <summary>
		/// Goes through GetName, so it returns the same value as GetName.
		/// </summary>
		[return: TComponentName]
		public String get_Name()
		{
			return GetName();
		}
		/// <summary>
		/// Virtual, so set_Name and the IVclComponent.SetName forwarder both reach a subclass
		/// override.
		/// </summary>
		protected internal virtual void SetName([In][TComponentName]String NewName)
		{
			TComponentHelper.SetName(this, NewName);
		}
		/// <summary>
		/// The explicit interface members forward to the protected virtual methods. This way a
		/// subclass override is reached even when the caller only holds the interface. Removing a
		/// forwarder would route interface calls around the override. The same pattern applies to
		/// every explicit IVclComponent and IPersistentHelper member below.
		/// </summary>
		void IVclComponent.SetName(String NewName)
		{
			this.SetName(NewName);
		}
		/// <summary>
		/// Calls the virtual SetName rather than the helper, so overrides apply here too.
		/// </summary>
		public void set_Name([In][TComponentName]String NewName)
		{
			SetName(NewName);
		}
		/// <summary>
		/// The result comes straight from TComponentHelper.stored_Name.
		/// </summary>
		public Boolean stored_Name()
		{
			return TComponentHelper.stored_Name(this);
		}
		[return: Variant]
		protected internal Object GetTag()
		{
			return TComponentHelper.GetTag(this);
		}
		/// <summary>
		/// Both accessors route through GetTag and SetTag, so the value is kept by
		/// TComponentHelper.
		/// </summary>
		[Variant]
		[Browsable(true)]
		public Object Tag
		{
			[return: Variant]
			get { return GetTag(); }
			[param: Variant]
			set { SetTag(value); }
		}
		protected internal void SetTag([Variant]Object Value)
		{
			TComponentHelper.SetTag(this, Value);
		}
		/// <summary>
		/// Not virtual, and it calls TComponentHelper.ChangeName directly, so it skips any SetName
		/// override.
		/// </summary>
		protected internal void ChangeName([In][TComponentName]String NewName)
		{
			TComponentHelper.ChangeName(this, NewName);
		}
		/// <summary>
		/// Virtual hook with an interface forwarder, as described in the summary below.
		/// </summary>
		protected internal virtual void DefineProperties(TFiler Filer)
		{
			TComponentHelper.DefineProperties(this, Filer);
		}
		void IPersistentHelper.DefineProperties(TFiler Filer)
		{
			this.DefineProperties(Filer);
		}
		protected internal virtual void GetChildren(TGetChildProc Proc, Component Root)
		{
			TComponentHelper.GetChildren(this, Proc, Root);
		}
		void IVclComponent.GetChildren(TGetChildProc Proc, Component Root)
		{
			this.GetChildren(Proc, Root);
		}
		protected internal virtual Component GetChildOwner()
		{
			return TComponentHelper.GetChildOwner(this);
		}
		Component IVclComponent.GetChildOwner()
		{
			return this.GetChildOwner();
		}
		protected internal virtual Component GetChildParent()
		{
			return TComponentHelper.GetChildParent(this);
		}
		Component IVclComponent.GetChildParent()
		{
			return this.GetChildParent();
		}
		/// <summary>
		/// Returns the owner as a MarshalByRefObject, as the IPersistentHelper contract requires.
		/// </summary>
		protected internal virtual MarshalByRefObject GetOwner()
		{
			return TComponentHelper.GetOwner(this);
		}
		MarshalByRefObject IPersistentHelper.GetOwner()
		{
			return this.GetOwner();
		}
		/// <summary>
		/// Not virtual and has no interface forwarder; the result comes straight from the helper.
		/// </summary>
		protected internal TComponentSite GetSiteObject()
		{
			return TComponentHelper.GetSiteObject(this);
		}
		/// <summary>
		/// The (Object, EventArgs) signature matches EventHandler, so this method can be attached
		/// to a Disposed event.
		/// </summary>
		protected internal void HandleDisposed(Object Sender, EventArgs Args)
		{
			TComponentHelper.HandleDisposed(this, Sender, Args);
		}
		protected internal virtual void Loaded()
		{
			TComponentHelper.Loaded(this);
		}
		void IVclComponent.Loaded()
		{
			this.Loaded();
		}
		protected internal virtual void Notification(Component AComponent, TOperation Operation)
		{
			TComponentHelper.Notification(this, AComponent, Operation);
		}
		void IVclComponent.Notification(Component AComponent, TOperation Operation)
		{
			this.Notification(AComponent, Operation);
		}
		protected internal virtual void PaletteCreated()
		{
			TComponentHelper.PaletteCreated(this);
		}
		void IVclComponent.PaletteCreated()
		{
			this.PaletteCreated();
		}
		protected internal virtual void ReadState(TReader Reader)
		{
			TComponentHelper.ReadState(this, Reader);
		}
		void IVclComponent.ReadState(TReader Reader)
		{
			this.ReadState(Reader);
		}
		protected internal void SetAncestor(Boolean Value)
		{
			TComponentHelper.SetAncestor(this, Value);
		}
		/// <summary>
		/// Passes both flags to the helper unchanged; SetChildren carries a default value of true.
		/// </summary>
		protected internal void SetDesigning(Boolean Value, [DefaultParameterValue(true)]Boolean SetChildren)
		{
			TComponentHelper.SetDesigning(this, Value, SetChildren);
		}
		protected internal void SetInline(Boolean Value)
		{
			TComponentHelper.SetInline(this, Value);
		}
		protected internal void SetDesignInstance(Boolean Value)
		{
			TComponentHelper.SetDesignInstance(this, Value);
		}
		protected internal virtual void SetChildOrder(Component Child, Int32 Order)
		{
			TComponentHelper.SetChildOrder(this, Child, Order);
		}
		void IVclComponent.SetChildOrder(Component Child, Int32 Order)
		{
			this.SetChildOrder(Child, Order);
		}
		protected internal virtual void Updating()
		{
			TComponentHelper.Updating(this);
		}
		void IVclComponent.Updating()
		{
			this.Updating();
		}
		protected internal virtual void Updated()
		{
			TComponentHelper.Updated(this);
		}
		void IVclComponent.Updated()
		{
			this.Updated();
		}
		protected internal virtual void ValidateRename(Component AComponent, [In] String CurName, [In] String NewName)
		{
			TComponentHelper.ValidateRename(this, AComponent, CurName, NewName);
		}
		void IVclComponent.ValidateRename(Component AComponent, String CurName, String NewName)
		{
			this.ValidateRename(AComponent, CurName, NewName);
		}
		protected internal virtual void ValidateContainer(Component AComponent)
		{
			TComponentHelper.ValidateContainer(this, AComponent);
		}
		void IVclComponent.ValidateContainer(Component AComponent)
		{
			this.ValidateContainer(AComponent);
		}
		protected internal virtual void ValidateInsert(Component AComponent)
		{
			TComponentHelper.ValidateInsert(this, AComponent);
		}
		void IVclComponent.ValidateInsert(Component AComponent)
		{
			this.ValidateInsert(AComponent);
		}
		protected internal virtual void WriteState(TWriter Writer)
		{
			TComponentHelper.WriteState(this, Writer);
		}
		void IVclComponent.WriteState(TWriter Writer)
		{
			this.WriteState(Writer);
		}
		/// <summary>
		/// Each public method from here to SetSubComponent passes this instance and its arguments
		/// to the matching TComponentHelper method.
		/// </summary>
		public void DestroyComponents()
		{
			TComponentHelper.DestroyComponents(this);
		}
		public void Destroying()
		{
			TComponentHelper.Destroying(this);
		}
		/// <summary>
		/// Virtual, so a subclass can handle an action before or instead of the helper. The Boolean
		/// result comes from the helper.
		/// </summary>
		public virtual Boolean ExecuteAction(TBasicAction Action)
		{
			return TComponentHelper.ExecuteAction(this, Action);
		}
		/// <summary>
		/// The lookup is done by TComponentHelper for the given name.
		/// </summary>
		public Component FindComponent([In] String AName)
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
		public virtual Component GetParentComponent()
		{
			return TComponentHelper.GetParentComponent(this);
		}
		public virtual String GetNamePath()
		{
			return TComponentHelper.GetNamePath(this);
		}
		public virtual Boolean HasParent()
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
		public void SetSubComponent(Boolean IsSubComponent)
		{
			TComponentHelper.SetSubComponent(this, IsSubComponent);
		}
		/// <summary>
		/// Virtual like ExecuteAction, and it also returns the helper's Boolean result.
		/// </summary>
		public virtual Boolean UpdateAction(TBasicAction Action)
		{
			return TComponentHelper.UpdateAction(this, Action);
		}
		public Boolean IsImplementorOf([In] Object I)
		{
			return TComponentHelper.IsImplementorOf(this, I);
		}
		public Boolean ReferenceInterface([In] Object I, TOperation Operation)
		{
			return TComponentHelper.ReferenceInterface(this, I, Operation);
		}
		/// <summary>
		/// Static, so it renames the Instance argument rather than this component.
		/// </summary>
		public static void ChangeComponentName(Component Instance, [In] String NewName)
		{
			TComponentHelper.ChangeComponentName(Instance, NewName);
		}
		/// <summary>
		/// Static, so it acts on the Instance argument rather than this component.
		/// </summary>
		public static void SetComponentParent(Component Instance, Component Parent)
		{
			TComponentHelper.SetComponentParent(Instance, Parent);
		}
		/// <summary>
		/// Persistence members use TPersistentHelper instead of TComponentHelper.
		/// </summary>
		protected internal virtual void AssignTo(MarshalByRefObject Dest)
		{
			TPersistentHelper.AssignTo(this, Dest);
		}
		void IPersistentHelper.AssignTo(MarshalByRefObject Dest)
		{
			this.AssignTo(Dest);
		}
		/// <summary>
		/// Virtual, so a subclass can copy its own state from Source before or instead of the
		/// helper.
		/// </summary>
		public virtual void Assign(MarshalByRefObject Source)
		{
			TPersistentHelper.Assign(this, Source);
		}
		public virtual IDesignerNotify GetRootDesigner()
		{
			return TPersistentHelper.GetRootDesigner(this);
		}
		/// <summary>
		/// DoHint uses this method on its temporary THintAction as well.
		/// </summary>
		public void Free()
		{
			Elrevia.Delphi.TObjectHelper.Free(this);
		}
		[return: Elrevia.Delphi.TAliasType(typeof(Elrevia.Delphi.TClass))]
		public Elrevia.Delphi.ClassReference ClassType()
		{
			return Elrevia.Delphi.TObjectHelper.ClassType(this);
		}
		/// <summary>
		/// These static members take the MetaClass as Self in place of an instance and forward it
		/// to TObjectHelper.
		/// </summary>
		public static String ClassName(TCustomApplicationEvents.MetaClass Self)
		{
			return Elrevia.Delphi.TObjectHelper.ClassName(Self);
		}
		public static Boolean ClassNameIs(TCustomApplicationEvents.MetaClass Self, [In] String Name)
		{
			return Elrevia.Delphi.TObjectHelper.ClassNameIs(Self, Name);
		}
		[return: Elrevia.Delphi.TAliasType(typeof(Elrevia.Delphi.TClass))]
		public static Elrevia.Delphi.ClassReference ClassParent(TCustomApplicationEvents.MetaClass Self)
		{
			return Elrevia.Delphi.TObjectHelper.ClassParent(Self);
		}
		public static Type ClassInfo(TCustomApplicationEvents.MetaClass Self)
		{
			return Elrevia.Delphi.TObjectHelper.ClassInfo(Self);
		}
		public static Boolean InheritsFrom(TCustomApplicationEvents.MetaClass Self, Elrevia.Delphi.ClassReference AClass)
		{
			return Elrevia.Delphi.TObjectHelper.InheritsFrom(Self, AClass);
		}
		/// <summary>
		/// The result is a reflection MemberInfo rather than a raw address.
		/// </summary>
		public static MemberInfo MethodAddress(TCustomApplicationEvents.MetaClass Self, [In] String AName)
		{
			return Elrevia.Delphi.TObjectHelper.MethodAddress(Self, AName);
		}
		public static String MethodName(TCustomApplicationEvents.MetaClass Self, MemberInfo ACode)
		{
			return Elrevia.Delphi.TObjectHelper.MethodName(Self, ACode);
		}
		public Object FieldAddress([In] String AName)
		{
			return Elrevia.Delphi.TObjectHelper.FieldAddress(this, AName);
		}
		/// <summary>
		/// Message is passed by reference, so TObjectHelper.Dispatch can replace it for the caller.
		/// </summary>
		public void Dispatch(ref Object Message)
		{
			Elrevia.Delphi.TObjectHelper.Dispatch(this, ref Message);
		}
		/// <summary>
		/// Running Unit's class constructor here means Unit's static setup, including whatever
		/// value it gives Unit.AppEvents, is done before any instance constructor checks that
		/// field. The runtime runs a class constructor at most once, so repeated calls cost
		/// nothing.
		/// </summary>
		static TCustomApplicationEvents()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
		}
		[ComVisible(false)]
		[CLSCompliant(false)]
		public partial class MetaClass : Elrevia.Delphi.ClassReference
		{
			/// <summary>
			/// FInstanceTypeHandle ties this reference to TCustomApplicationEvents.
			/// </summary>
			public MetaClass()
			{
				FInstanceTypeHandle = typeof(TCustomApplicationEvents).TypeHandle;
			}
			/// <summary>
			/// Instance is assigned before the outer class constructor is run. That constructor in
			/// turn runs Unit's, so using the metaclass also starts both static setups.
			/// </summary>
			static MetaClass()
			{
				Instance = new TCustomApplicationEvents.MetaClass();
				RuntimeHelpers.RunClassConstructor(typeof(TCustomApplicationEvents).TypeHandle);
			}
			/// <summary>
			/// Virtual, so a derived metaclass can create a derived component type.
			/// </summary>
			public virtual Object Create(Component AOwner)
			{
				// The result is typed as Object; callers cast it to TCustomApplicationEvents.
				// AOwner is passed straight to the constructor, so registration with Unit.AppEvents
				// follows the same rule as direct construction.
				return new TCustomApplicationEvents(AOwner);
			}
			/// <summary>
			/// Passes the metaclass itself, not a component instance, to the helper along with the
			/// flag and both strings.
			/// </summary>
			protected internal virtual void UpdateRegistry(Boolean Register, [In] String ClassID, [In] String ProgID)
			{
				TComponentHelper.UpdateRegistry(this, Register, ClassID, ProgID);
			}
		}
	}
}
