/*
 * Acts as a server-side DDE conversation component: it enlists itself with the shared ddeMgr on
 * construction and leaves it on disposal. It raises OnOpen and OnClose when Connect and Disconnect
 * are called, and in ExecuteMacro it reads a DDE data handle into text and passes it to
 * OnExecuteMacro as a string list. Each event keeps one handler in a single field, and the
 * accessors read and write it under the instance lock. Most other members pass this to
 * TComponentHelper, TPersistentHelper or TObjectHelper. Each explicit IVclComponent or
 * IPersistentHelper member routes to the matching protected virtual method, so subclass overrides
 * are reached through the interfaces too. The nested DdeServerConvClass serves as a class
 * reference that can build instances for an owner.
 */
namespace Elrevia.Vcl.DdeMan
{
	using Elrevia.Vcl.Classes;
	using Elrevia.Vcl.Controls;
	using Elrevia.Vcl.Forms;
	using global::System.ComponentModel;
	using global::System.ComponentModel.Design.Serialization;
	using global::System.Runtime.CompilerServices;
	using global::System.Runtime.InteropServices;
	using global::Elrevia.Delphi;
	public partial class TDdeServerConv : Component, global::System.IDisposable, IVclComponent, IPersistentHelper
	{
		/// <summary>
		/// Raises OnOpen. The handler is copied to a local first, so a change to FOnOpen between
		/// the null check and the call cannot cause a null invocation. Nothing happens when no
		/// handler is set.
		/// </summary>
		protected internal virtual void Connect()
		{
			TNotifyEvent locOnOpen = FOnOpen;
			if (locOnOpen != null)
				locOnOpen(this);
		}
		
		/// <summary>
		/// Counterpart of Connect: raises OnClose with the same local-copy null check, and does
		/// nothing when no handler is set.
		/// </summary>
		protected internal virtual void Disconnect()
		{
			TNotifyEvent locOnClose = FOnClose;
			if (locOnClose != null)
				locOnClose(this);
		}
		
		/// <summary>
		/// Registration with ddeMgr happens only after TComponentHelper.Create has run for the
		/// owner.
		/// </summary>
		public TDdeServerConv(Component AOwner)
		{
			TComponentHelper.Create(this, AOwner);
			// This registration is undone only by RemoveFromClientList in Dispose.
			Elrevia.Vcl.DdeMan.Unit.ddeMgr.AddToClientList(this);
		}
		
		/// <summary>
		/// Hides the base Dispose with new, so a reference typed as the base class calls the base
		/// method and skips the deregistration. Because the class lists IDisposable again, calls
		/// through IDisposable map here.
		/// </summary>
		public new virtual void Dispose()
		{
			{
				// Disposed_ makes repeated calls no-ops: the first call deregisters and disposes
				// the base, and later calls do nothing. The flag is set only after base.Dispose
				// returns, so an exception there leaves it false.
				if (!Disposed_)
				{
					// Leaves the manager's list before the base teardown runs.
					Elrevia.Vcl.DdeMan.Unit.ddeMgr.RemoveFromClientList(this);
					base.Dispose();
					Disposed_ = true;
				}
			}
		}
		
		/// <summary>
		/// Returns 32768 whenever the data handle can be accessed, whether or not an OnExecuteMacro
		/// handler is set, and 0 when DdeAccessData yields a null pointer. With a handler set, the
		/// bytes are decoded as ANSI text into a fresh TStringList that exists only for this call.
		/// The handler must not keep the list, because it is freed right after the handler returns.
		/// </summary>
		public int ExecuteMacro(global::System.IntPtr Data)
		{
			int Result = 0;
			{
				TStringList Commands = default(TStringList);
				uint Size = default(uint);
				// DdeAccessData returns a pointer into the handle's data and writes its byte
				// length to Size. Each successful access is matched by DdeUnaccessData in the
				// finally block, even when the handler throws.
				global::System.IntPtr P = Elrevia.Vcl.Units.DDEml.DdeAccessData(Data, out Size);
				// A null pointer skips the whole block, so Result stays 0 and no unaccess call is
				// made.
				if ((P != global::System.IntPtr.Zero))
					try 
					{
						{
							TMacroEvent locOnExecuteMacro = FOnExecuteMacro;
							if (locOnExecuteMacro != null)
							{
								Commands = new TStringList();
								// Size counts bytes including any trailing nulls. For example, a
								// 6-byte buffer whose last byte is 0 yields a 6-character string,
								// and TrimEnd cuts it to 5 characters before it becomes the list's
								// Text.
								Commands.Text = Marshal.PtrToStringAnsi(P, (int) Size).TrimEnd('\0');
								locOnExecuteMacro(this, Commands);
								Commands.Free();
							}
							Result = 32768;
						}
					}
					finally
					{
						// Releases the data access taken above; this runs on every path once the
						// pointer was non-null.
						Elrevia.Vcl.Units.DDEml.DdeUnaccessData(Data);
					}
				return Result;
			}
		}
		
		/// <summary>
		/// Synchronized instance methods lock on the object itself, so these accessors and the
		/// event add and remove blocks below share one lock per instance.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public TNotifyEvent get_OnOpen()
		{
			return FOnOpen;
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnOpen(TNotifyEvent Value)
		{
			FOnOpen = Value;
		}
		
		/// <summary>
		/// Unlike a usual C# event, this holds a single handler. Add overwrites whatever was there,
		/// so a second subscriber replaces the first instead of joining it.
		/// </summary>
		public event TNotifyEvent OnOpen
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				set_OnOpen(value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				// Remove clears the slot only if the given delegate equals the current one;
				// removing any other delegate leaves the handler in place.
				if (FOnOpen == value)
					set_OnOpen(null);
			}
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public TNotifyEvent get_OnClose()
		{
			return FOnClose;
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnClose(TNotifyEvent Value)
		{
			FOnClose = Value;
		}
		
		/// <summary>
		/// Uses the same single-slot add and conditional remove as OnOpen, backed by FOnClose.
		/// </summary>
		public event TNotifyEvent OnClose
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				set_OnClose(value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				if (FOnClose == value)
					set_OnClose(null);
			}
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public TMacroEvent get_OnExecuteMacro()
		{
			return FOnExecuteMacro;
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnExecuteMacro(TMacroEvent Value)
		{
			FOnExecuteMacro = Value;
		}
		
		/// <summary>
		/// Single-slot like the other events; this is the handler ExecuteMacro calls with the
		/// decoded command list.
		/// </summary>
		public event TMacroEvent OnExecuteMacro
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				set_OnExecuteMacro(value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				if (FOnExecuteMacro == value)
					set_OnExecuteMacro(null);
			}
		}
		
		/// <summary>
		/// Name access goes through TComponentHelper. get_Name and set_Name wrap GetName and the
		/// virtual SetName, so overriding SetName changes both the public setter and the
		/// IVclComponent path.
		/// </summary>
		protected internal string GetName()
		{
			return TComponentHelper.GetName(this);
		}
		
		public string get_Name()
		{
			return GetName();
		}
		
		protected internal virtual void SetName(string NewName)
		{
			TComponentHelper.SetName(this, NewName);
		}
		
		void IVclComponent.SetName(string NewName)
		{
			this.SetName(NewName);
		}
		
		public void set_Name(string NewName)
		{
			SetName(NewName);
		}
		
		public bool stored_Name()
		{
			return TComponentHelper.stored_Name(this);
		}
		
		protected internal object GetTag()
		{
			return TComponentHelper.GetTag(this);
		}
		
		/// <summary>
		/// Tag has no field in this class; get and set go through GetTag and SetTag to
		/// TComponentHelper.
		/// </summary>
		[Browsable(true)]
		public object Tag
		{
			get
			{
				return GetTag();
			}
			set
			{
				SetTag(value);
			}
		}
		
		protected internal void SetTag(object Value)
		{
			TComponentHelper.SetTag(this, Value);
		}
		
		protected internal void ChangeName(string NewName)
		{
			TComponentHelper.ChangeName(this, NewName);
		}
		
		/// <summary>
		/// DefineProperties, ReadState and WriteState are virtual and reached from the interfaces
		/// through explicit members. A subclass override therefore replaces the helper call for
		/// every caller.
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
		/// GetOwner returns MarshalByRefObject rather than Component, matching the
		/// IPersistentHelper member it serves.
		/// </summary>
		protected internal virtual global::System.MarshalByRefObject GetOwner()
		{
			return TComponentHelper.GetOwner(this);
		}
		
		global::System.MarshalByRefObject IPersistentHelper.GetOwner()
		{
			return this.GetOwner();
		}
		
		protected internal TComponentSite GetSiteObject()
		{
			return TComponentHelper.GetSiteObject(this);
		}
		
		protected internal void HandleDisposed(object Sender, global::System.EventArgs Args)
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
		
		protected internal void SetAncestor(bool Value)
		{
			TComponentHelper.SetAncestor(this, Value);
		}
		
		/// <summary>
		/// SetChildren defaults to true through Optional and DefaultParameterValue, so callers that
		/// omit it pass true to the helper.
		/// </summary>
		protected internal void SetDesigning(bool Value, [global::System.Runtime.InteropServices.Optional(), global::System.Runtime.InteropServices.DefaultParameterValue(true)] bool SetChildren)
		{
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
		
		void IVclComponent.SetChildOrder(Component Child, int Order)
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
		
		protected internal virtual void ValidateRename(Component AComponent, string CurName, string NewName)
		{
			TComponentHelper.ValidateRename(this, AComponent, CurName, NewName);
		}
		
		void IVclComponent.ValidateRename(Component AComponent, string CurName, string NewName)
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
		/// The public members from here to the static ones pass this to TComponentHelper unchanged
		/// and add no logic of their own.
		/// </summary>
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
			return TComponentHelper.ExecuteAction(this, Action);
		}
		
		public Component FindComponent(string AName)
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
			return TComponentHelper.UpdateAction(this, Action);
		}
		
		public bool IsImplementorOf([In()] object I)
		{
			return TComponentHelper.IsImplementorOf(this, I);
		}
		
		public bool ReferenceInterface([In()] object I, TOperation Operation)
		{
			return TComponentHelper.ReferenceInterface(this, I, Operation);
		}
		
		/// <summary>
		/// These static members act on the given Instance rather than on an object of this class.
		/// </summary>
		public static void ChangeComponentName(Component Instance, string NewName)
		{
			TComponentHelper.ChangeComponentName(Instance, NewName);
		}
		
		public static void SetComponentParent(Component Instance, Component Parent)
		{
			TComponentHelper.SetComponentParent(Instance, Parent);
		}
		
		/// <summary>
		/// AssignTo and Assign use TPersistentHelper. AssignTo is virtual so a subclass can copy
		/// its own state, and the explicit IPersistentHelper member routes to it.
		/// </summary>
		protected internal virtual void AssignTo(global::System.MarshalByRefObject Dest)
		{
			TPersistentHelper.AssignTo(this, Dest);
		}
		
		void IPersistentHelper.AssignTo(global::System.MarshalByRefObject Dest)
		{
			this.AssignTo(Dest);
		}
		
		public virtual void Assign(global::System.MarshalByRefObject Source)
		{
			TPersistentHelper.Assign(this, Source);
		}
		
		public virtual IDesignerNotify GetRootDesigner()
		{
			return TPersistentHelper.GetRootDesigner(this);
		}
		
		/// <summary>
		/// Free, ClassType and the static class-level members below use TObjectHelper; the static
		/// ones take a DdeServerConvClass in place of an instance.
		/// </summary>
		public void Free()
		{
			TObjectHelper.Free(this);
		}
		
		public ClassReference ClassType()
		{
			return TObjectHelper.ClassType(this);
		}
		
		public static string ClassName(DdeServerConvClass Self)
		{
			return TObjectHelper.ClassName(Self);
		}
		
		public static bool ClassNameIs(DdeServerConvClass Self, string Name)
		{
			return TObjectHelper.ClassNameIs(Self, Name);
		}
		
		public static ClassReference ClassParent(DdeServerConvClass Self)
		{
			return TObjectHelper.ClassParent(Self);
		}
		
		public static global::System.Type ClassInfo(DdeServerConvClass Self)
		{
			return TObjectHelper.ClassInfo(Self);
		}
		
		public static bool InheritsFrom(DdeServerConvClass Self, ClassReference AClass)
		{
			return TObjectHelper.InheritsFrom(Self, AClass);
		}
		
		public static global::System.Reflection.MemberInfo MethodAddress(DdeServerConvClass Self, string AName)
		{
			return TObjectHelper.MethodAddress(Self, AName);
		}
		
		public static string MethodName(DdeServerConvClass Self, global::System.Reflection.MemberInfo ACode)
		{
			return TObjectHelper.MethodName(Self, ACode);
		}
		
		public object FieldAddress(string AName)
		{
			return TObjectHelper.FieldAddress(this, AName);
		}
		
		public void Dispatch(ref object Message)
		{
			TObjectHelper.Dispatch(this, ref Message);
		}
		
		/// <summary>
		/// Forces Unit's type initializer to run before this class is first used. Whatever static
		/// state Unit sets up, which the constructor and Dispose reach through ddeMgr, then exists
		/// before an instance is built.
		/// </summary>
		static TDdeServerConv()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.DdeMan.Unit).TypeHandle);
		}
		
		[global::System.CLSCompliant(false), global::System.Runtime.InteropServices.ComVisible(false)]
		public partial class DdeServerConvClass : ClassReference
		{
			/// <summary>
			/// Records TDdeServerConv's type handle so the base ClassReference knows which instance
			/// type it describes.
			/// </summary>
			public DdeServerConvClass() : base()
			{
				FInstanceTypeHandle = typeof(TDdeServerConv).TypeHandle;
			}
			
			/// <summary>
			/// Creates the shared cq instance, then runs TDdeServerConv's own type initializer,
			/// which in turn runs Unit's.
			/// </summary>
			static DdeServerConvClass()
			{
				cq = new DdeServerConvClass();
				global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TDdeServerConv).TypeHandle);
			}
			
			/// <summary>
			/// Builds a new TDdeServerConv for AOwner, so instances made this way also register
			/// with ddeMgr through the constructor.
			/// </summary>
			public virtual object CreateInstance(Component AOwner)
			{
				return new TDdeServerConv(AOwner);
			}
			
			protected internal virtual void UpdateRegistry(bool Register, string ClassID, string ProgID)
			{
				TComponentHelper.UpdateRegistry(this, Register, ClassID, ProgID);
			}
		}
	}
}
