/*
 * Hosts a set of TService components inside one executable and connects them to the service
 * control manager and to the forms application object. The constructor creates an event logger
 * named after the running executable and hooks the forms application's main window, and Dispose
 * undoes both. Exceptions passed to HandleApplicationException are written to that logger. Service
 * components are found by scanning the owned components for TService instances, both to count them
 * and, in DispatchServiceMain, to hand a service-main call to the one whose name matches the first
 * argument. CreateForm builds TService classes with this object as owner and sends every other
 * class to the forms application, while the static InstallService and UninstallService wrap
 * service creation and deletion around each service's before and after callbacks.
 */
using System;
using global::System.Runtime.InteropServices;
using global::System.IO;
using global::System.Collections;
using global::System.ComponentModel;
using global::Elrevia.Delphi;
using global::Elrevia.Delphi.System;
using global::Elrevia.Vcl;
using global::Elrevia.Vcl.SysUtils;
using global::Elrevia.Vcl.Classes;
using global::Elrevia.Vcl.Types;
using global::Elrevia.Vcl.SvcMgr;
using global::Elrevia.Vcl.Messages;
using global::Elrevia.Vcl.Consts;
using global::Elrevia.Vcl.WinSvc;
using global::Elrevia.Vcl.Forms;
using global::Elrevia.Vcl.Dialogs;
using TClass = Elrevia.Delphi.ClassReference;
namespace Elrevia.Vcl.SvcMgr
{
	public partial class TServiceApplication : global::System.ComponentModel.Component, global::System.IDisposable, global::Elrevia.Vcl.Classes.IVclComponent, global::Elrevia.Vcl.Classes.IPersistentHelper
	{
		/// <summary>
		/// Has the forms exception-event signature but ignores Sender and passes only the exception
		/// on, so an override of DoHandleException also changes what happens here.
		/// </summary>
		internal void HandleApplicationException(object/*TObject*/ Sender, global::System.Exception/*Exception*/ E)
		{
			DoHandleException(E);
		}
		/// <summary>
		/// Counts owned components that are TService instances by walking the whole component list
		/// and skipping everything else. With no components the bound below is -1, the loop body
		/// never runs and 0 is returned. With three components of which two are services, the
		/// result is 2.
		/// </summary>
		internal int CountServices()
		{
			int /*Integer*/ Result = 0;
			int /*Integer*/ i = default(int);
			int /*Integer*/ iTemp_1 = default(int);
			// The upper bound is read once before the loop, so components added or removed during
			// the scan do not change it.
			iTemp_1 = global::Elrevia.Vcl.Classes.TComponentHelper.get_ComponentCount(this)-1;
			i = 0;
			if (i<=iTemp_1)
			{
				// Turns the last index into the count so the do-while stops when i reaches it, and
				// the check above guarantees at least one valid pass. For example, ComponentCount
				// 4 gives bound 3, which is raised to 4, and i visits 0 through 3.
				iTemp_1++;
				do
				{
					if (global::Elrevia.Vcl.Classes.TComponentHelper.get_Components(this, i) is TService)
					{
						Result = Result+1;
					}
					i = i+1;
				}
				while(!(i==iTemp_1));
			}
			return Result;
		}
		/// <summary>
		/// Writes only the exception's message text to the logger made in the constructor, with the
		/// other arguments passed as fixed values. Subclasses can override this to handle failures
		/// another way.
		/// </summary>
		protected internal virtual void DoHandleException(global::System.Exception/*Exception*/ E)
		{
			FEventLogger.LogMessage(E.Message, 0x0001, 0, 0);
		}
		/// <summary>
		/// Routes a service-main call to the owned service whose component name matches the first
		/// argument string, compared without regard to case. Only the first match receives Main,
		/// with Argc and Argv passed on untouched. When no service matches, the method returns
		/// without doing anything.
		/// </summary>
		protected internal void DispatchServiceMain(uint/*DWORD*/ Argc, global::System.IntPtr/*PPChar*/ Argv)
		{
			global::System.IntPtr/*PPChar*/ p = default(global::System.IntPtr/*PPChar*/);
			int /*Integer*/ i = default(int);
			int /*Integer*/ iTemp_1 = default(int);
			iTemp_1 = global::Elrevia.Vcl.Classes.TComponentHelper.get_ComponentCount(this)-1;
			i = 0;
			if (i<=iTemp_1)
			{
				iTemp_1++;
				do
				{
					if (global::Elrevia.Vcl.Classes.TComponentHelper.get_Components(this, i) is TService)
					{
						// The first pointer in the Argv array is taken as the name and read again
						// for each service component. Argv must therefore point at at least one
						// valid string pointer whenever this object owns any TService.
						p = global::System.Runtime.InteropServices.Marshal.ReadIntPtr(Argv, 0);
						if (global::Elrevia.Vcl.Units.SysUtils.SameText(global::System.Runtime.InteropServices.Marshal.PtrToStringAuto(p), global::Elrevia.Vcl.Classes.TComponentHelper.get_Name(global::Elrevia.Vcl.Classes.TComponentHelper.get_Components(this, i))))
						{
							(global::Elrevia.Vcl.Classes.TComponentHelper.get_Components(this, i) as TService).Main(Argc, Argv);
							// Stops after one dispatch, so when two services' names differ only in
							// case, only the one earlier in the component list gets the call.
							break;
						}
					}
					i = i+1;
				}
				while(!(i==iTemp_1));
			}
		}
		/// <summary>
		/// Main-window hook registered in the constructor. It looks only at the message code,
		/// returns true for the single code it compares against and false for all others, and never
		/// modifies the message.
		/// </summary>
		protected internal bool/*Boolean*/ Hook(ref global::Elrevia.Vcl.Messages.TMessage/*TMessage*/ Message)
		{
			return Message.Msg==0x0016;
		}
		/// <summary>
		/// Order matters here: the component base is set up with its owner before the logger
		/// exists. Because ExtractFileName is applied to ParamStr(0), only the executable's file
		/// name, without its folder, becomes the logger name.
		/// </summary>
		public TServiceApplication(global::System.ComponentModel.Component/*TComponent*/ AOwner)
		{
			global::Elrevia.Vcl.Classes.TComponentHelper.Create(this, AOwner);
			FEventLogger = new TEventLogger/*TEventLogger*/(global::Elrevia.Vcl.Units.SysUtils.ExtractFileName(global::Elrevia.Delphi.Units.System.ParamStr(0)));
			// The hook added here is removed in Dispose, and the two calls must stay paired.
			global::Elrevia.Vcl.Forms.Unit.Application.HookMainWindow(new global::Elrevia.Vcl.Forms.TWindowHook/*TWindowHook*/(this.Hook));
		}
		/// <summary>
		/// Runs its teardown at most once. Disposed_ is set only after base.Dispose returns, so if
		/// any step throws, a later call repeats the whole sequence.
		/// </summary>
		public virtual void Dispose()
		{
			if (Disposed_ == false)
			{
				// FreeAndNil takes an untyped object reference by ref, so the typed field goes
				// through a local and the result is cast back. Afterwards FEventLogger holds
				// whatever FreeAndNil left in that local.
				object Logger = FEventLogger;
				global::Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref Logger);
				FEventLogger = Logger as TEventLogger;
				// Clears the forms application's exception event, then removes the hook by
				// building a new delegate over this instance's Hook method, the same target and
				// method the constructor registered.
				global::Elrevia.Vcl.Forms.Unit.Application.set_OnException(null);
				global::Elrevia.Vcl.Forms.Unit.Application.UnhookMainWindow(new global::Elrevia.Vcl.Forms.TWindowHook/*TWindowHook*/(this.Hook));
				base.Dispose();
				Disposed_ = true;
			}
		}
		/// <summary>
		/// Recomputed on every read by the full scan in CountServices, so the cost grows with the
		/// number of owned components and the value always matches the current list.
		/// </summary>
		[System.ComponentModel.Browsable(false)]
		public int ServiceCount
		{
			get/*int get_ServiceCount()*/
			{
				return this.CountServices();
			}
		}
		/// <summary>
		/// Creates one instance of InstanceClass into Reference. Classes descending from TService
		/// are built through their class reference with this object as owner, so they land in the
		/// component list that CountServices and DispatchServiceMain scan. Any other class goes
		/// unchanged to the forms application's CreateForm.
		/// </summary>
		public virtual void CreateForm([global::Elrevia.Delphi.TAliasType(typeof(global::Elrevia.Vcl.Classes.TComponentClass))] TClass/*TComponentClass*/ InstanceClass, ref object/*TObject*/ Reference)
		{
			if (global::Elrevia.Delphi.TObjectHelper.InheritsFrom(InstanceClass, TService.TServiceClass.Instance))
			{
				try
				{
					Reference = ((object)InstanceClass as TService.TServiceClass).Create(this) as TService;
				}
				catch(global::System.Exception e)
				{
					// Records the failure as the current exception, unwrapping a
					// RuntimeWrappedException to the object it carries. Reference is then cleared,
					// so the caller's variable is null whatever it held before, and the exception
					// is rethrown.
					global::Elrevia.Delphi.Units.System.CurrentException = e is global::System.Runtime.CompilerServices.RuntimeWrappedException ? ((global::System.Runtime.CompilerServices.RuntimeWrappedException)e).WrappedException : e;
					Reference = null;
					throw;
				}
			}
			else
				global::Elrevia.Vcl.Forms.Unit.Application.CreateForm(InstanceClass, ref Reference);
		}
		/// <summary>
		/// ShowMainForm is set to false before Application.Initialize runs, so the flag is already
		/// off during initialisation.
		/// </summary>
		public virtual void Initialize()
		{
			global::Elrevia.Vcl.Forms.Unit.Application.ShowMainForm = false;
			global::Elrevia.Vcl.Forms.Unit.Application.Initialize();
		}
		[System.ComponentModel.Browsable(false)]
		public string Title
		{
			get/*String get_Title()*/
			{
				// Title is only a stored field, and reading or writing it has no other effect.
				return FTitle;
			}
			set/*void set_Title(TTitle)*/
			{
				FTitle = value;
			}
		}
		/// <summary>
		/// Name, Tag and the component members below keep no state here; each forwards to
		/// TComponentHelper with this instance. The explicit IVclComponent and IPersistentHelper
		/// members call the protected virtual methods, so a subclass override applies whether a
		/// member is reached directly or through an interface.
		/// </summary>
		[return: global::Elrevia.Vcl.Classes.TComponentName()]
		protected internal string GetName()
		{
			return global::Elrevia.Vcl.Classes.TComponentHelper.GetName(this);
		}
		public string Name
		{
			[return: global::Elrevia.Vcl.Classes.TComponentName()]
			get/*String get_Name()*/
			{
				return GetName();
			}
			[param: global::Elrevia.Vcl.Classes.TComponentName()]
			set/*void set_Name(TComponentName)*/
			{
				SetName(value);
			}
		}
		/// <summary>
		/// Both interface entry points, SetName and set_Name, arrive here, so overriding this one
		/// method changes every rename path in this class.
		/// </summary>
		protected internal virtual void SetName([System.Runtime.InteropServices.In] [global::Elrevia.Vcl.Classes.TComponentName()] string/*TComponentName*/ NewName)
		{
			global::Elrevia.Vcl.Classes.TComponentHelper.SetName(this, NewName);
		}
		void global::Elrevia.Vcl.Classes.IVclComponent.SetName(string NewName)
		{
			SetName(NewName);
		}
		void global::Elrevia.Vcl.Classes.IVclComponent.set_Name(string NewName)
		{
			SetName(NewName);
		}
		public bool/*Boolean*/ stored_Name()
		{
			return global::Elrevia.Vcl.Classes.TComponentHelper.stored_Name(this);
		}
		[return: global::Elrevia.Vcl.Variant()]
		protected internal object/*Variant*/ GetTag()
		{
			return global::Elrevia.Vcl.Classes.TComponentHelper.GetTag(this);
		}
		[System.ComponentModel.Browsable(true)]
		[global::Elrevia.Vcl.Variant()]
		public object/*Variant*/ Tag
		{
			[return: global::Elrevia.Vcl.Variant()]
			get/*Variant get_Tag()*/
			{
				return GetTag();
			}
			[param: global::Elrevia.Vcl.Variant()]
			set/*void set_Tag(Variant)*/
			{
				SetTag(value);
			}
		}
		protected internal void SetTag([global::Elrevia.Vcl.Variant()] object/*Variant*/ Value)
		{
			global::Elrevia.Vcl.Classes.TComponentHelper.SetTag(this, Value);
		}
		/// <summary>
		/// Unlike SetName, this method is not virtual, so subclasses cannot redirect it; the new
		/// name goes straight to TComponentHelper.ChangeName.
		/// </summary>
		protected internal void ChangeName([System.Runtime.InteropServices.In] [global::Elrevia.Vcl.Classes.TComponentName()] string/*TComponentName*/ NewName)
		{
			global::Elrevia.Vcl.Classes.TComponentHelper.ChangeName(this, NewName);
		}
		protected internal virtual void DefineProperties(global::Elrevia.Vcl.Classes.TFiler/*TFiler*/ Filer)
		{
			global::Elrevia.Vcl.Classes.TComponentHelper.DefineProperties(this, Filer);
		}
		void global::Elrevia.Vcl.Classes.IPersistentHelper.DefineProperties(global::Elrevia.Vcl.Classes.TFiler Filer)
		{
			DefineProperties(Filer);
		}
		protected internal virtual void GetChildren(global::Elrevia.Vcl.Classes.TGetChildProc/*TGetChildProc*/ Proc, global::System.ComponentModel.Component/*TComponent*/ Root)
		{
			global::Elrevia.Vcl.Classes.TComponentHelper.GetChildren(this, Proc, Root);
		}
		void global::Elrevia.Vcl.Classes.IVclComponent.GetChildren(global::Elrevia.Vcl.Classes.TGetChildProc Proc, global::System.ComponentModel.Component Root)
		{
			GetChildren(Proc, Root);
		}
		protected internal virtual global::System.ComponentModel.Component/*TComponent*/ GetChildOwner()
		{
			return global::Elrevia.Vcl.Classes.TComponentHelper.GetChildOwner(this);
		}
		global::System.ComponentModel.Component global::Elrevia.Vcl.Classes.IVclComponent.GetChildOwner()
		{
			return GetChildOwner();
		}
		protected internal virtual global::System.ComponentModel.Component/*TComponent*/ GetChildParent()
		{
			return global::Elrevia.Vcl.Classes.TComponentHelper.GetChildParent(this);
		}
		global::System.ComponentModel.Component global::Elrevia.Vcl.Classes.IVclComponent.GetChildParent()
		{
			return GetChildParent();
		}
		protected internal virtual global::System.MarshalByRefObject/*TPersistent*/ GetOwner()
		{
			return global::Elrevia.Vcl.Classes.TComponentHelper.GetOwner(this);
		}
		global::System.MarshalByRefObject global::Elrevia.Vcl.Classes.IPersistentHelper.GetOwner()
		{
			return GetOwner();
		}
		protected internal global::Elrevia.Vcl.Classes.TComponentSite/*TComponentSite*/ GetSiteObject()
		{
			return global::Elrevia.Vcl.Classes.TComponentHelper.GetSiteObject(this);
		}
		/// <summary>
		/// Has the sender-plus-EventArgs shape, so it can be used wherever an EventHandler is
		/// expected; the work itself is done by TComponentHelper.
		/// </summary>
		protected internal void HandleDisposed(object/*TObject*/ Sender, global::System.EventArgs/*EventArgs*/ Args)
		{
			global::Elrevia.Vcl.Classes.TComponentHelper.HandleDisposed(this, Sender, Args);
		}
		protected internal virtual void Loaded()
		{
			global::Elrevia.Vcl.Classes.TComponentHelper.Loaded(this);
		}
		void global::Elrevia.Vcl.Classes.IVclComponent.Loaded()
		{
			Loaded();
		}
		protected internal virtual void Notification(global::System.ComponentModel.Component/*TComponent*/ AComponent, global::Elrevia.Vcl.Classes.TOperation/*TOperation*/ Operation)
		{
			global::Elrevia.Vcl.Classes.TComponentHelper.Notification(this, AComponent, Operation);
		}
		void global::Elrevia.Vcl.Classes.IVclComponent.Notification(global::System.ComponentModel.Component AComponent, global::Elrevia.Vcl.Classes.TOperation Operation)
		{
			Notification(AComponent, Operation);
		}
		protected internal virtual void PaletteCreated()
		{
			global::Elrevia.Vcl.Classes.TComponentHelper.PaletteCreated(this);
		}
		void global::Elrevia.Vcl.Classes.IVclComponent.PaletteCreated()
		{
			PaletteCreated();
		}
		protected internal virtual void ReadState(global::Elrevia.Vcl.Classes.TReader/*TReader*/ Reader)
		{
			global::Elrevia.Vcl.Classes.TComponentHelper.ReadState(this, Reader);
		}
		void global::Elrevia.Vcl.Classes.IVclComponent.ReadState(global::Elrevia.Vcl.Classes.TReader Reader)
		{
			ReadState(Reader);
		}
		protected internal void SetAncestor(bool/*Boolean*/ Value)
		{
			global::Elrevia.Vcl.Classes.TComponentHelper.SetAncestor(this, Value);
		}
		/// <summary>
		/// DefaultParameterValue(true) records a default for SetChildren, but the attribute alone
		/// does not make the argument optional in C# calls.
		/// </summary>
		protected internal void SetDesigning(bool/*Boolean*/ Value, [global::System.Runtime.InteropServices.DefaultParameterValue(true)] bool/*Boolean*/ SetChildren)
		{
			global::Elrevia.Vcl.Classes.TComponentHelper.SetDesigning(this, Value, SetChildren);
		}
		protected internal void SetInline(bool/*Boolean*/ Value)
		{
			global::Elrevia.Vcl.Classes.TComponentHelper.SetInline(this, Value);
		}
		protected internal void SetDesignInstance(bool/*Boolean*/ Value)
		{
			global::Elrevia.Vcl.Classes.TComponentHelper.SetDesignInstance(this, Value);
		}
		protected internal virtual void SetChildOrder(global::System.ComponentModel.Component/*TComponent*/ Child, int/*Integer*/ Order)
		{
			global::Elrevia.Vcl.Classes.TComponentHelper.SetChildOrder(this, Child, Order);
		}
		void global::Elrevia.Vcl.Classes.IVclComponent.SetChildOrder(global::System.ComponentModel.Component Child, int Order)
		{
			SetChildOrder(Child, Order);
		}
		protected internal virtual void Updating()
		{
			global::Elrevia.Vcl.Classes.TComponentHelper.Updating(this);
		}
		void global::Elrevia.Vcl.Classes.IVclComponent.Updating()
		{
			Updating();
		}
		protected internal virtual void Updated()
		{
			global::Elrevia.Vcl.Classes.TComponentHelper.Updated(this);
		}
		void global::Elrevia.Vcl.Classes.IVclComponent.Updated()
		{
			Updated();
		}
		protected internal virtual void ValidateRename(global::System.ComponentModel.Component/*TComponent*/ AComponent, [System.Runtime.InteropServices.In] string/*String*/ CurName, [System.Runtime.InteropServices.In] string/*String*/ NewName)
		{
			global::Elrevia.Vcl.Classes.TComponentHelper.ValidateRename(this, AComponent, CurName, NewName);
		}
		void global::Elrevia.Vcl.Classes.IVclComponent.ValidateRename(global::System.ComponentModel.Component AComponent, string CurName, string NewName)
		{
			ValidateRename(AComponent, CurName, NewName);
		}
		protected internal virtual void ValidateContainer(global::System.ComponentModel.Component/*TComponent*/ AComponent)
		{
			global::Elrevia.Vcl.Classes.TComponentHelper.ValidateContainer(this, AComponent);
		}
		void global::Elrevia.Vcl.Classes.IVclComponent.ValidateContainer(global::System.ComponentModel.Component AComponent)
		{
			ValidateContainer(AComponent);
		}
		protected internal virtual void ValidateInsert(global::System.ComponentModel.Component/*TComponent*/ AComponent)
		{
			global::Elrevia.Vcl.Classes.TComponentHelper.ValidateInsert(this, AComponent);
		}
		void global::Elrevia.Vcl.Classes.IVclComponent.ValidateInsert(global::System.ComponentModel.Component AComponent)
		{
			ValidateInsert(AComponent);
		}
		protected internal virtual void WriteState(global::Elrevia.Vcl.Classes.TWriter/*TWriter*/ Writer)
		{
			global::Elrevia.Vcl.Classes.TComponentHelper.WriteState(this, Writer);
		}
		void global::Elrevia.Vcl.Classes.IVclComponent.WriteState(global::Elrevia.Vcl.Classes.TWriter Writer)
		{
			WriteState(Writer);
		}
		/// <summary>
		/// These public component operations forward to TComponentHelper with this instance. Only
		/// the virtual ones, ExecuteAction, GetParentComponent, GetNamePath, HasParent,
		/// SetParentComponent and UpdateAction, can be replaced by subclasses.
		/// </summary>
		public void DestroyComponents()
		{
			global::Elrevia.Vcl.Classes.TComponentHelper.DestroyComponents(this);
		}
		public void Destroying()
		{
			global::Elrevia.Vcl.Classes.TComponentHelper.Destroying(this);
		}
		public virtual bool/*Boolean*/ ExecuteAction(global::Elrevia.Vcl.Classes.TBasicAction/*TBasicAction*/ Action)
		{
			return global::Elrevia.Vcl.Classes.TComponentHelper.ExecuteAction(this, Action);
		}
		public global::System.ComponentModel.Component/*TComponent*/ FindComponent([System.Runtime.InteropServices.In] string/*String*/ AName)
		{
			return global::Elrevia.Vcl.Classes.TComponentHelper.FindComponent(this, AName);
		}
		public void FreeNotification(global::System.ComponentModel.Component/*TComponent*/ AComponent)
		{
			global::Elrevia.Vcl.Classes.TComponentHelper.FreeNotification(this, AComponent);
		}
		public void RemoveFreeNotification(global::System.ComponentModel.Component/*TComponent*/ AComponent)
		{
			global::Elrevia.Vcl.Classes.TComponentHelper.RemoveFreeNotification(this, AComponent);
		}
		public virtual global::System.ComponentModel.Component/*TComponent*/ GetParentComponent()
		{
			return global::Elrevia.Vcl.Classes.TComponentHelper.GetParentComponent(this);
		}
		public virtual string/*String*/ GetNamePath()
		{
			return global::Elrevia.Vcl.Classes.TComponentHelper.GetNamePath(this);
		}
		public virtual bool/*Boolean*/ HasParent()
		{
			return global::Elrevia.Vcl.Classes.TComponentHelper.HasParent(this);
		}
		public void InsertComponent(global::System.ComponentModel.Component/*TComponent*/ AComponent)
		{
			global::Elrevia.Vcl.Classes.TComponentHelper.InsertComponent(this, AComponent);
		}
		public void RemoveComponent(global::System.ComponentModel.Component/*TComponent*/ AComponent)
		{
			global::Elrevia.Vcl.Classes.TComponentHelper.RemoveComponent(this, AComponent);
		}
		public virtual void SetParentComponent(global::System.ComponentModel.Component/*TComponent*/ Value)
		{
			global::Elrevia.Vcl.Classes.TComponentHelper.SetParentComponent(this, Value);
		}
		public void SetSubComponent(bool/*Boolean*/ IsSubComponent)
		{
			global::Elrevia.Vcl.Classes.TComponentHelper.SetSubComponent(this, IsSubComponent);
		}
		public virtual bool/*Boolean*/ UpdateAction(global::Elrevia.Vcl.Classes.TBasicAction/*TBasicAction*/ Action)
		{
			return global::Elrevia.Vcl.Classes.TComponentHelper.UpdateAction(this, Action);
		}
		public bool/*Boolean*/ IsImplementorOf([System.Runtime.InteropServices.In] object/*TObject*/ I)
		{
			return global::Elrevia.Vcl.Classes.TComponentHelper.IsImplementorOf(this, I);
		}
		public bool/*Boolean*/ ReferenceInterface([System.Runtime.InteropServices.In] object/*TObject*/ I, global::Elrevia.Vcl.Classes.TOperation/*TOperation*/ Operation)
		{
			return global::Elrevia.Vcl.Classes.TComponentHelper.ReferenceInterface(this, I, Operation);
		}
		/// <summary>
		/// This static member and the next take the target component explicitly instead of using
		/// this, so they can act on any component.
		/// </summary>
		public static void ChangeComponentName(global::System.ComponentModel.Component/*TComponent*/ Instance, [System.Runtime.InteropServices.In] string/*String*/ NewName)
		{
			global::Elrevia.Vcl.Classes.TComponentHelper.ChangeComponentName(Instance, NewName);
		}
		public static void SetComponentParent(global::System.ComponentModel.Component/*TComponent*/ Instance, global::System.ComponentModel.Component/*TComponent*/ Parent)
		{
			global::Elrevia.Vcl.Classes.TComponentHelper.SetComponentParent(Instance, Parent);
		}
		/// <summary>
		/// Copy operations go to TPersistentHelper rather than TComponentHelper. The interface
		/// AssignTo calls this virtual method, so a subclass can change copy behaviour in one
		/// place.
		/// </summary>
		protected internal virtual void AssignTo(global::System.MarshalByRefObject/*TPersistent*/ Dest)
		{
			global::Elrevia.Vcl.Classes.TPersistentHelper.AssignTo(this, Dest);
		}
		void global::Elrevia.Vcl.Classes.IPersistentHelper.AssignTo(global::System.MarshalByRefObject Dest)
		{
			AssignTo(Dest);
		}
		public virtual void Assign(global::System.MarshalByRefObject/*TPersistent*/ Source)
		{
			global::Elrevia.Vcl.Classes.TPersistentHelper.Assign(this, Source);
		}
		public virtual global::Elrevia.Vcl.Classes.IDesignerNotify/*IDesignerNotify*/ GetRootDesigner()
		{
			return global::Elrevia.Vcl.Classes.TPersistentHelper.GetRootDesigner(this);
		}
		/// <summary>
		/// Free and the class-level queries below forward to TObjectHelper. The static ones take
		/// the class reference as an explicit Self argument instead of reading it from an instance.
		/// </summary>
		public void Free()
		{
			global::Elrevia.Delphi.TObjectHelper.Free(this);
		}
		[return: global::Elrevia.Delphi.TAliasType(typeof(global::Elrevia.Delphi.TClass))]
		public TClass/*TClass*/ ClassType()
		{
			return global::Elrevia.Delphi.TObjectHelper.ClassType(this);
		}
		public static string/*String*/ ClassName(global::Elrevia.Vcl.SvcMgr.TServiceApplication.TCustomServiceApplicationClass/*TClass*/ Self)
		{
			return global::Elrevia.Delphi.TObjectHelper.ClassName(Self);
		}
		public static bool/*Boolean*/ ClassNameIs(global::Elrevia.Vcl.SvcMgr.TServiceApplication.TCustomServiceApplicationClass/*TClass*/ Self, [System.Runtime.InteropServices.In] string/*String*/ Name)
		{
			return global::Elrevia.Delphi.TObjectHelper.ClassNameIs(Self, Name);
		}
		[return: global::Elrevia.Delphi.TAliasType(typeof(global::Elrevia.Delphi.TClass))]
		public static TClass/*TClass*/ ClassParent(global::Elrevia.Vcl.SvcMgr.TServiceApplication.TCustomServiceApplicationClass/*TClass*/ Self)
		{
			return global::Elrevia.Delphi.TObjectHelper.ClassParent(Self);
		}
		public static Type/*TClass*/ ClassInfo(global::Elrevia.Vcl.SvcMgr.TServiceApplication.TCustomServiceApplicationClass/*TClass*/ Self)
		{
			return global::Elrevia.Delphi.TObjectHelper.ClassInfo(Self);
		}
		public static bool/*Boolean*/ InheritsFrom(global::Elrevia.Vcl.SvcMgr.TServiceApplication.TCustomServiceApplicationClass/*TClass*/ Self, TClass/*TClass*/ AClass)
		{
			return global::Elrevia.Delphi.TObjectHelper.InheritsFrom(Self, AClass);
		}
		public static global::System.Reflection.MemberInfo MethodAddress(global::Elrevia.Vcl.SvcMgr.TServiceApplication.TCustomServiceApplicationClass/*TClass*/ Self, [System.Runtime.InteropServices.In] string/*String*/ AName)
		{
			return global::Elrevia.Delphi.TObjectHelper.MethodAddress(Self, AName);
		}
		public static string MethodName(global::Elrevia.Vcl.SvcMgr.TServiceApplication.TCustomServiceApplicationClass/*TClass*/ Self, global::System.Reflection.MemberInfo/*Pointer*/ ACode)
		{
			return global::Elrevia.Delphi.TObjectHelper.MethodName(Self, ACode);
		}
		public object/*Pointer*/ FieldAddress([System.Runtime.InteropServices.In] string/*String*/ AName)
		{
			return global::Elrevia.Delphi.TObjectHelper.FieldAddress(this, AName);
		}
		public void Dispatch(ref object/*var*/ Message)
		{
			global::Elrevia.Delphi.TObjectHelper.Dispatch(this, ref Message);
		}
		/// <summary>
		/// Forces the static constructor of the SvcMgr Unit type to run before any member of this
		/// class is first used, so that unit's static setup is already complete.
		/// </summary>
		static TServiceApplication()
		{
			global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Elrevia.Vcl.SvcMgr.Unit).TypeHandle);
		}
		/// <summary>
		/// Registers one service with the manager whose handle is ManagerHandle, using ParamStr(0),
		/// the running executable's path, as the program to start. BeforeInstall runs first, then
		/// CreateService, then AfterInstall. A failed create raises the last OS error, and once a
		/// service handle exists it is closed on every path.
		/// </summary>
		private static void InstallService(TService Service, int ManagerHandle)
		{
			int Svc = default(int);
			string ModuleName = default(string);
			uint/*DWORD*/ Tag = default(uint/*DWORD*/);
			ModuleName = global::Elrevia.Delphi.Units.System.ParamStr(0);
			if (Service.get_BeforeInstall() != null)
				Service.get_BeforeInstall().Invoke(Service);
			// Tag starts as the current TagID, so in the two branches that request no tag output
			// it still equals TagID, and the later write-back leaves TagID unchanged.
			Tag = Service.TagID;
			// The four CreateService calls differ in only two arguments. A tag output is requested
			// only when TagID is nonzero, and the start account name is passed only when
			// ServiceStartName is non-empty; otherwise IntPtr.Zero takes its place. For example,
			// TagID 0 with an empty ServiceStartName reaches the last call, with both arguments
			// zero.
			if (Service.TagID!=0 && !string.IsNullOrEmpty(Service.ServiceStartName))
				Svc = global::Elrevia.Vcl.WinSvc.Unit.CreateService(ManagerHandle, Service.get_Name(), Service.DisplayName, (uint)983551, (uint)Service.GetServiceType(), (uint)Service.GetStartType(), (uint)Service.GetErrorControl(), ModuleName, Service.LoadGroup, out Tag, Service.ConstructDependencies(), Service.ServiceStartName, Service.Password);
			else if (Service.TagID!=0)
				Svc = global::Elrevia.Vcl.WinSvc.Unit.CreateService(ManagerHandle, Service.get_Name(), Service.DisplayName, (uint)983551, (uint)Service.GetServiceType(), (uint)Service.GetStartType(), (uint)Service.GetErrorControl(), ModuleName, Service.LoadGroup, out Tag, Service.ConstructDependencies(), global::System.IntPtr.Zero, Service.Password);
			else if (!string.IsNullOrEmpty(Service.ServiceStartName))
				Svc = global::Elrevia.Vcl.WinSvc.Unit.CreateService(ManagerHandle, Service.get_Name(), Service.DisplayName, (uint)983551, (uint)Service.GetServiceType(), (uint)Service.GetStartType(), (uint)Service.GetErrorControl(), ModuleName, Service.LoadGroup, global::System.IntPtr.Zero, Service.ConstructDependencies(), Service.ServiceStartName, Service.Password);
			else Svc = global::Elrevia.Vcl.WinSvc.Unit.CreateService(ManagerHandle, Service.get_Name(), Service.DisplayName, (uint)983551, (uint)Service.GetServiceType(), (uint)Service.GetStartType(), (uint)Service.GetErrorControl(), ModuleName, Service.LoadGroup, global::System.IntPtr.Zero, Service.ConstructDependencies(), global::System.IntPtr.Zero, Service.Password);
			if (Svc==0)
			{
				global::Elrevia.Vcl.Units.SysUtils.RaiseLastOSError();
			}
			else
			{
				try
				{
					// Stores the tag value that came back from CreateService on the service.
					Service.TagID = Tag;
					try
					{
						if (Service.get_AfterInstall() != null)
							Service.get_AfterInstall().Invoke(Service);
					}
					catch(global::System.Exception e)
					{
						// If AfterInstall throws, the service just created is deleted before the
						// exception is rethrown, so a failed install does not leave the
						// registration in place. The finally below still closes the handle.
						global::Elrevia.Delphi.Units.System.CurrentException = e;
						global::Elrevia.Vcl.WinSvc.Unit.DeleteService(Svc);
						throw;
					}
				}
				finally
				{
					global::Elrevia.Vcl.WinSvc.Unit.CloseServiceHandle(Svc);
				}
			}
		}
		/// <summary>
		/// Removes one service registration by its name. BeforeUninstall runs before the service is
		/// opened, a failed open or a failed DeleteService raises the last OS error, and the handle
		/// is closed either way. AfterUninstall is reached only when no exception escaped, so it
		/// never runs after a failed uninstall.
		/// </summary>
		private static void UninstallService(TService Service, int ManagerHandle)
		{
			int Svc = default(int);
			if (Service.get_BeforeUninstall() != null)
				Service.get_BeforeUninstall().Invoke(Service);
			Svc = global::Elrevia.Vcl.WinSvc.Unit.OpenService(ManagerHandle, Service.get_Name(), (uint)983551);
			if (Svc==0)
			{
				global::Elrevia.Vcl.Units.SysUtils.RaiseLastOSError();
			}
			else
			{
				try
				{
					// DeleteService reports its outcome as a LongBool, and only zero is treated as
					// failure; any nonzero value counts as success.
					if (global::Elrevia.Vcl.WinSvc.Unit.DeleteService(Svc)==(global::Elrevia.Delphi.LongBool)0)
						global::Elrevia.Vcl.Units.SysUtils.RaiseLastOSError();
				}
				finally
				{
					global::Elrevia.Vcl.WinSvc.Unit.CloseServiceHandle(Svc);
				}
			}
			if (Service.get_AfterUninstall() != null)
				Service.get_AfterUninstall().Invoke(Service);
		}
		[global::System.Runtime.InteropServices.ComVisible(false)]
		[global::System.CLSCompliant(false)]
		public partial class TCustomServiceApplicationClass : TClass
		{
			/// <summary>
			/// Class-reference object for TServiceApplication; it records that type's handle as the
			/// type this reference stands for.
			/// </summary>
			public TCustomServiceApplicationClass()
			{
				FInstanceTypeHandle = typeof(TServiceApplication).TypeHandle;
			}
			/// <summary>
			/// Creates the shared Instance, then makes sure TServiceApplication's own static
			/// constructor has run, and through it the SvcMgr unit setup.
			/// </summary>
			static TCustomServiceApplicationClass()
			{
				Instance = new TServiceApplication.TCustomServiceApplicationClass();
				global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TServiceApplication).TypeHandle);
			}
			/// <summary>
			/// Virtual so class references for subclasses can build their own type; this one
			/// returns a new TServiceApplication with the given owner.
			/// </summary>
			public virtual object/*TObject*/ Create(global::System.ComponentModel.Component/*TComponent*/ AOwner)
			{
				return new TServiceApplication(AOwner);
			}
			/// <summary>
			/// Forwards the Register flag, ClassID and ProgID unchanged to
			/// TComponentHelper.UpdateRegistry, along with this class reference.
			/// </summary>
			protected internal virtual void UpdateRegistry(bool/*Boolean*/ Register, [System.Runtime.InteropServices.In] string/*String*/ ClassID, [System.Runtime.InteropServices.In] string/*String*/ ProgID)
			{
				global::Elrevia.Vcl.Classes.TComponentHelper.UpdateRegistry(this, Register, ClassID, ProgID);
			}
		}
	}
}
