/*
 * Gives a System.ComponentModel.Component subclass component-style naming, ownership, streaming
 * and notification behaviour by implementing IVclComponent and IPersistentHelper. Apart from its
 * constructors, each method passes this, or the given class reference, to TComponentHelper,
 * TPersistentHelper or TObjectHelper, or calls another method of the class. Explicit interface
 * members call the protected virtual ones, so overrides in subclasses are reached through the
 * interfaces as well. The nested ady class reference creates instances through either constructor.
 * The static constructors chain so that the XPMan unit is initialised before first use.
 */
namespace Elrevia.Vcl.XPMan
{
	using Elrevia.Vcl.Classes;
	[System.ComponentModel.Design.Serialization.RootDesignerSerializer("", "", false)]
	[Elrevia.Delphi.TUnitName("Elrevia.Vcl.XPMan")]
	unsafe public partial class TXPManifest : System.ComponentModel.Component, Elrevia.Vcl.Classes.IVclComponent, Elrevia.Vcl.Classes.IPersistentHelper
	{
		[System.CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
		public partial class ady : Elrevia.Delphi.ClassReference
		{
			public ady()
			: 
			base()
			{
				// Records TXPManifest's type handle as the instance type; no FClassParent is set
				// here.
				this.FInstanceTypeHandle = typeof(Elrevia.Vcl.XPMan.TXPManifest).TypeHandle;
			}
			
			static ady()
			{
				// Runs once: creates the ady instance kept in bks, then runs TXPManifest's static
				// constructor, which initialises the XPMan unit.
				Elrevia.Vcl.XPMan.TXPManifest.ady.bks = new Elrevia.Vcl.XPMan.TXPManifest.ady();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.XPMan.TXPManifest).TypeHandle);
			}
			
			/// <summary>
			/// The class reference itself, not an instance, is handed to
			/// TComponentHelper.UpdateRegistry together with the flag and both identifiers.
			/// </summary>
			protected internal virtual void UpdateRegistry(bool Register, [System.Runtime.InteropServices.In] string ClassID, [System.Runtime.InteropServices.In] string ProgID)
			{
				Elrevia.Vcl.Classes.TComponentHelper.UpdateRegistry(this, Register, ((string)(ClassID)), ((string)(ProgID)));
			}
			
			/// <summary>
			/// Owned creation goes through the owner constructor, which calls
			/// TComponentHelper.Create.
			/// </summary>
			public virtual object __n44d8890f883820620ec58307(System.ComponentModel.Component AOwner)
			{
				object Result;
				Result = new TXPManifest(AOwner);
				return Result;
			}
			
			/// <summary>
			/// Uses the parameterless constructor, which runs no helper setup.
			/// </summary>
			public virtual object __n44d8890f883820620ec58307()
			{
				object Result;
				Result = new TXPManifest();
				return Result;
			}
		}
		
		[return: Elrevia.Vcl.Classes.TComponentName]
		protected internal string GetName()
		{
			return TComponentHelper.GetName(((System.ComponentModel.Component)(this)));
		}
		
		[System.Runtime.CompilerServices.SpecialName]
		[return: Elrevia.Vcl.Classes.TComponentName]
		public string get_Name()
		{
			string __result;
			__result = this.GetName();
			return __result;
		}
		
		/// <summary>
		/// Virtual so a subclass can intercept renames. Both set_Name and the IVclComponent member
		/// route through it.
		/// </summary>
		protected internal virtual void SetName([System.Runtime.InteropServices.In] [Elrevia.Vcl.Classes.TComponentName] string NewName)
		{
			Elrevia.Vcl.Classes.TComponentHelper.SetName(((System.ComponentModel.Component)(this)), ((string)(NewName)));
		}
		
		void Elrevia.Vcl.Classes.IVclComponent.SetName(string NewName)
		{
			this.SetName(NewName);
		}
		
		[System.Runtime.CompilerServices.SpecialName]
		public void set_Name([System.Runtime.InteropServices.In] [Elrevia.Vcl.Classes.TComponentName] string NewName)
		{
			this.SetName(((string)(NewName)));
		}
		
		/// <summary>
		/// The result comes entirely from TComponentHelper.stored_Name for this component.
		/// </summary>
		public bool stored_Name()
		{
			bool ReturnValue;
			ReturnValue = TComponentHelper.stored_Name(((System.ComponentModel.Component)(this)));
			return ReturnValue;
		}
		
		[return: Variant]
		protected internal object GetTag()
		{
			return TComponentHelper.GetTag(((System.ComponentModel.Component)(this)));
		}
		
		[Variant]
		[System.ComponentModel.Browsable(true)]
		public object Tag
		{
			[return: Variant]
			get
			{
				object __result;
				__result = this.GetTag();
				return __result;
			}
			
			[param: Variant]
			set
			{
				this.SetTag(value);
			}
		}
		
		protected internal void SetTag([Variant] object Value)
		{
			Elrevia.Vcl.Classes.TComponentHelper.SetTag(((System.ComponentModel.Component)(this)), ((object)(Value)));
		}
		
		/// <summary>
		/// Non-virtual and calls TComponentHelper.ChangeName directly, so a subclass override of
		/// SetName is not involved.
		/// </summary>
		protected internal void ChangeName([System.Runtime.InteropServices.In] [Elrevia.Vcl.Classes.TComponentName] string NewName)
		{
			Elrevia.Vcl.Classes.TComponentHelper.ChangeName(((System.ComponentModel.Component)(this)), ((string)(NewName)));
		}
		
		/// <summary>
		/// The IPersistentHelper member below calls this virtual method, so callers using the
		/// interface still reach overrides.
		/// </summary>
		protected internal virtual void DefineProperties(Elrevia.Vcl.Classes.TFiler Filer)
		{
			TComponentHelper.DefineProperties(((System.ComponentModel.Component)(this)), ((Elrevia.Vcl.Classes.TFiler)(Filer)));
		}
		
		void Elrevia.Vcl.Classes.IPersistentHelper.DefineProperties(Elrevia.Vcl.Classes.TFiler Filer)
		{
			this.DefineProperties(Filer);
		}
		
		/// <summary>
		/// Proc and Root pass through unchanged. The interface version casts Root to Component,
		/// which it already is.
		/// </summary>
		protected internal virtual void GetChildren(Elrevia.Vcl.Classes.TGetChildProc Proc, System.ComponentModel.Component Root)
		{
			Elrevia.Vcl.Classes.TComponentHelper.GetChildren(((System.ComponentModel.Component)(this)), Proc, ((System.ComponentModel.Component)(Root)));
		}
		
		void Elrevia.Vcl.Classes.IVclComponent.GetChildren(Elrevia.Vcl.Classes.TGetChildProc Proc, System.ComponentModel.Component Root)
		{
			this.GetChildren(Proc, ((System.ComponentModel.Component)(Root)));
		}
		
		/// <summary>
		/// GetChildOwner and GetChildParent are separate virtual hooks, each exposed again through
		/// IVclComponent.
		/// </summary>
		protected internal virtual System.ComponentModel.Component GetChildOwner()
		{
			return TComponentHelper.GetChildOwner(((System.ComponentModel.Component)(this)));
		}
		
		System.ComponentModel.Component Elrevia.Vcl.Classes.IVclComponent.GetChildOwner()
		{
			return this.GetChildOwner();
		}
		
		protected internal virtual System.ComponentModel.Component GetChildParent()
		{
			return TComponentHelper.GetChildParent(((System.ComponentModel.Component)(this)));
		}
		
		System.ComponentModel.Component Elrevia.Vcl.Classes.IVclComponent.GetChildParent()
		{
			return this.GetChildParent();
		}
		
		/// <summary>
		/// Reached through IPersistentHelper; the owner is returned as MarshalByRefObject, the type
		/// the helper gives.
		/// </summary>
		protected internal virtual System.MarshalByRefObject GetOwner()
		{
			return TComponentHelper.GetOwner(((System.ComponentModel.Component)(this)));
		}
		
		System.MarshalByRefObject Elrevia.Vcl.Classes.IPersistentHelper.GetOwner()
		{
			return this.GetOwner();
		}
		
		/// <summary>
		/// GetSiteObject and HandleDisposed are non-virtual and have no interface counterpart here;
		/// HandleDisposed has the shape of an EventHandler.
		/// </summary>
		protected internal Elrevia.Vcl.Classes.TComponentSite GetSiteObject()
		{
			return TComponentHelper.GetSiteObject(((System.ComponentModel.Component)(this)));
		}
		
		protected internal void HandleDisposed(object Sender, System.EventArgs Args)
		{
			TComponentHelper.HandleDisposed(((System.ComponentModel.Component)(this)), Sender, Args);
		}
		
		/// <summary>
		/// Loaded, Notification, PaletteCreated and ReadState each pair a virtual method with an
		/// explicit IVclComponent member that calls it.
		/// </summary>
		protected internal virtual void Loaded()
		{
			TComponentHelper.Loaded(((System.ComponentModel.Component)(this)));
		}
		
		void Elrevia.Vcl.Classes.IVclComponent.Loaded()
		{
			this.Loaded();
		}
		
		protected internal virtual void Notification(System.ComponentModel.Component AComponent, Elrevia.Vcl.Classes.TOperation Operation)
		{
			TComponentHelper.Notification(((System.ComponentModel.Component)(this)), ((System.ComponentModel.Component)(AComponent)), Operation);
		}
		
		void Elrevia.Vcl.Classes.IVclComponent.Notification(System.ComponentModel.Component AComponent, Elrevia.Vcl.Classes.TOperation Operation)
		{
			this.Notification(((System.ComponentModel.Component)(AComponent)), Operation);
		}
		
		protected internal virtual void PaletteCreated()
		{
			TComponentHelper.PaletteCreated(((System.ComponentModel.Component)(this)));
		}
		
		void Elrevia.Vcl.Classes.IVclComponent.PaletteCreated()
		{
			this.PaletteCreated();
		}
		
		protected internal virtual void ReadState(Elrevia.Vcl.Classes.TReader Reader)
		{
			Elrevia.Vcl.Classes.TComponentHelper.ReadState(((System.ComponentModel.Component)(this)), ((Elrevia.Vcl.Classes.TReader)(Reader)));
		}
		
		void Elrevia.Vcl.Classes.IVclComponent.ReadState(Elrevia.Vcl.Classes.TReader Reader)
		{
			this.ReadState(Reader);
		}
		
		/// <summary>
		/// SetAncestor, SetDesigning, SetInline and SetDesignInstance are non-virtual flag setters
		/// forwarded to TComponentHelper. SetDesigning's SetChildren carries a default value of
		/// true in its metadata.
		/// </summary>
		protected internal void SetAncestor(bool Value)
		{
			Elrevia.Vcl.Classes.TComponentHelper.SetAncestor(((System.ComponentModel.Component)(this)), Value);
		}
		
		protected internal void SetDesigning(bool Value, [System.Runtime.InteropServices.DefaultParameterValue(true)] bool SetChildren)
		{
			Elrevia.Vcl.Classes.TComponentHelper.SetDesigning(((System.ComponentModel.Component)(this)), Value, SetChildren);
		}
		
		protected internal void SetInline(bool Value)
		{
			Elrevia.Vcl.Classes.TComponentHelper.SetInline(((System.ComponentModel.Component)(this)), Value);
		}
		
		protected internal void SetDesignInstance(bool Value)
		{
			Elrevia.Vcl.Classes.TComponentHelper.SetDesignInstance(((System.ComponentModel.Component)(this)), Value);
		}
		
		/// <summary>
		/// Child and Order pass through to the helper; the explicit interface member below reaches
		/// this override-able version.
		/// </summary>
		protected internal virtual void SetChildOrder(System.ComponentModel.Component Child, System.Int32 Order)
		{
			Elrevia.Vcl.Classes.TComponentHelper.SetChildOrder(((System.ComponentModel.Component)(this)), ((System.ComponentModel.Component)(Child)), Order);
		}
		
		void Elrevia.Vcl.Classes.IVclComponent.SetChildOrder(System.ComponentModel.Component Child, System.Int32 Order)
		{
			this.SetChildOrder(((System.ComponentModel.Component)(Child)), Order);
		}
		
		/// <summary>
		/// Updating and Updated are separate virtual hooks, each reachable through IVclComponent.
		/// </summary>
		protected internal virtual void Updating()
		{
			Elrevia.Vcl.Classes.TComponentHelper.Updating(((System.ComponentModel.Component)(this)));
		}
		
		void Elrevia.Vcl.Classes.IVclComponent.Updating()
		{
			this.Updating();
		}
		
		protected internal virtual void Updated()
		{
			Elrevia.Vcl.Classes.TComponentHelper.Updated(((System.ComponentModel.Component)(this)));
		}
		
		void Elrevia.Vcl.Classes.IVclComponent.Updated()
		{
			this.Updated();
		}
		
		/// <summary>
		/// ValidateRename passes the component and both names; ValidateContainer and ValidateInsert
		/// pass only the component.
		/// </summary>
		protected internal virtual void ValidateRename(System.ComponentModel.Component AComponent, [System.Runtime.InteropServices.In] string CurName, [System.Runtime.InteropServices.In] string NewName)
		{
			Elrevia.Vcl.Classes.TComponentHelper.ValidateRename(((System.ComponentModel.Component)(this)), ((System.ComponentModel.Component)(AComponent)), ((string)(CurName)), ((string)(NewName)));
		}
		
		void Elrevia.Vcl.Classes.IVclComponent.ValidateRename(System.ComponentModel.Component AComponent, [System.Runtime.InteropServices.In] string CurName, [System.Runtime.InteropServices.In] string NewName)
		{
			this.ValidateRename(((System.ComponentModel.Component)(AComponent)), ((string)(CurName)), ((string)(NewName)));
		}
		
		protected internal virtual void ValidateContainer(System.ComponentModel.Component AComponent)
		{
			Elrevia.Vcl.Classes.TComponentHelper.ValidateContainer(((System.ComponentModel.Component)(this)), ((System.ComponentModel.Component)(AComponent)));
		}
		
		void Elrevia.Vcl.Classes.IVclComponent.ValidateContainer(System.ComponentModel.Component AComponent)
		{
			this.ValidateContainer(((System.ComponentModel.Component)(AComponent)));
		}
		
		protected internal virtual void ValidateInsert(System.ComponentModel.Component AComponent)
		{
			Elrevia.Vcl.Classes.TComponentHelper.ValidateInsert(((System.ComponentModel.Component)(this)), ((System.ComponentModel.Component)(AComponent)));
		}
		
		void Elrevia.Vcl.Classes.IVclComponent.ValidateInsert(System.ComponentModel.Component AComponent)
		{
			this.ValidateInsert(((System.ComponentModel.Component)(AComponent)));
		}
		
		/// <summary>
		/// WriteState mirrors ReadState: a virtual method plus an IVclComponent member that calls
		/// it.
		/// </summary>
		protected internal virtual void WriteState(Elrevia.Vcl.Classes.TWriter Writer)
		{
			Elrevia.Vcl.Classes.TComponentHelper.WriteState(((System.ComponentModel.Component)(this)), ((Elrevia.Vcl.Classes.TWriter)(Writer)));
		}
		
		void Elrevia.Vcl.Classes.IVclComponent.WriteState(Elrevia.Vcl.Classes.TWriter Writer)
		{
			this.WriteState(Writer);
		}
		
		/// <summary>
		/// The base Component constructor runs first; TComponentHelper.Create then receives this
		/// component and AOwner.
		/// </summary>
		public TXPManifest(System.ComponentModel.Component AOwner)
		{
			TComponentHelper.Create(((System.ComponentModel.Component)(this)), ((System.ComponentModel.Component)(AOwner)));
		}
		
		/// <summary>
		/// DestroyComponents and Destroying act on this component through TComponentHelper; any
		/// order between them is up to the caller.
		/// </summary>
		public void DestroyComponents()
		{
			TComponentHelper.DestroyComponents(((System.ComponentModel.Component)(this)));
		}
		
		public void Destroying()
		{
			TComponentHelper.Destroying(((System.ComponentModel.Component)(this)));
		}
		
		/// <summary>
		/// ExecuteAction and UpdateAction are virtual and return whatever TComponentHelper reports
		/// for the action.
		/// </summary>
		public virtual bool ExecuteAction(Elrevia.Vcl.Classes.TBasicAction Action)
		{
			return TComponentHelper.ExecuteAction(((System.ComponentModel.Component)(this)), ((Elrevia.Vcl.Classes.TBasicAction)(Action)));
		}
		
		/// <summary>
		/// The name lookup is done by TComponentHelper on this component.
		/// </summary>
		public System.ComponentModel.Component FindComponent([System.Runtime.InteropServices.In] string AName)
		{
			return TComponentHelper.FindComponent(((System.ComponentModel.Component)(this)), ((string)(AName)));
		}
		
		/// <summary>
		/// FreeNotification and RemoveFreeNotification pass the other component straight to the
		/// helper.
		/// </summary>
		public void FreeNotification(System.ComponentModel.Component AComponent)
		{
			TComponentHelper.FreeNotification(((System.ComponentModel.Component)(this)), ((System.ComponentModel.Component)(AComponent)));
		}
		
		public void RemoveFreeNotification(System.ComponentModel.Component AComponent)
		{
			TComponentHelper.RemoveFreeNotification(((System.ComponentModel.Component)(this)), ((System.ComponentModel.Component)(AComponent)));
		}
		
		/// <summary>
		/// The enumerator comes from TComponentHelper for this component.
		/// </summary>
		public Elrevia.Vcl.TComponentEnumerator GetEnumerator()
		{
			return TComponentHelper.GetEnumerator(((System.ComponentModel.Component)(this)));
		}
		
		/// <summary>
		/// GetParentComponent, HasParent and SetParentComponent are virtual so a subclass can
		/// supply its own parent handling.
		/// </summary>
		public virtual System.ComponentModel.Component GetParentComponent()
		{
			return TComponentHelper.GetParentComponent(((System.ComponentModel.Component)(this)));
		}
		
		public virtual string GetNamePath()
		{
			return TComponentHelper.GetNamePath(((System.ComponentModel.Component)(this)));
		}
		
		public virtual bool HasParent()
		{
			return TComponentHelper.HasParent(((System.ComponentModel.Component)(this)));
		}
		
		/// <summary>
		/// InsertComponent and RemoveComponent forward the child to TComponentHelper with this
		/// component as the container.
		/// </summary>
		public void InsertComponent(System.ComponentModel.Component AComponent)
		{
			TComponentHelper.InsertComponent(((System.ComponentModel.Component)(this)), ((System.ComponentModel.Component)(AComponent)));
		}
		
		public void RemoveComponent(System.ComponentModel.Component AComponent)
		{
			TComponentHelper.RemoveComponent(((System.ComponentModel.Component)(this)), ((System.ComponentModel.Component)(AComponent)));
		}
		
		public virtual void SetParentComponent(System.ComponentModel.Component Value)
		{
			TComponentHelper.SetParentComponent(((System.ComponentModel.Component)(this)), ((System.ComponentModel.Component)(Value)));
		}
		
		/// <summary>
		/// The sub-component flag is set through TComponentHelper.
		/// </summary>
		public void SetSubComponent(bool IsSubComponent)
		{
			Elrevia.Vcl.Classes.TComponentHelper.SetSubComponent(((System.ComponentModel.Component)(this)), IsSubComponent);
		}
		
		public virtual bool UpdateAction(Elrevia.Vcl.Classes.TBasicAction Action)
		{
			return TComponentHelper.UpdateAction(((System.ComponentModel.Component)(this)), ((Elrevia.Vcl.Classes.TBasicAction)(Action)));
		}
		
		/// <summary>
		/// IsImplementorOf and ReferenceInterface take the interface as a plain object and pass it
		/// unchanged.
		/// </summary>
		public bool IsImplementorOf([System.Runtime.InteropServices.In] object I)
		{
			return Elrevia.Vcl.Classes.TComponentHelper.IsImplementorOf(((System.ComponentModel.Component)(this)), ((object)(I)));
		}
		
		public bool ReferenceInterface([System.Runtime.InteropServices.In] object I, Elrevia.Vcl.Classes.TOperation Operation)
		{
			return TComponentHelper.ReferenceInterface(((System.ComponentModel.Component)(this)), ((object)(I)), Operation);
		}
		
		/// <summary>
		/// ChangeComponentName and SetComponentParent are static and act on any Component, not only
		/// TXPManifest.
		/// </summary>
		public static void ChangeComponentName(System.ComponentModel.Component Instance, [System.Runtime.InteropServices.In] string NewName)
		{
			Elrevia.Vcl.Classes.TComponentHelper.ChangeComponentName(((System.ComponentModel.Component)(Instance)), ((string)(NewName)));
		}
		
		public static void SetComponentParent(System.ComponentModel.Component Instance, System.ComponentModel.Component Parent)
		{
			TComponentHelper.SetComponentParent(((System.ComponentModel.Component)(Instance)), ((System.ComponentModel.Component)(Parent)));
		}
		
		/// <summary>
		/// Component derives from MarshalByRefObject, so these casts only widen; AssignTo is also
		/// reached through IPersistentHelper.
		/// </summary>
		protected internal virtual void AssignTo(System.MarshalByRefObject Dest)
		{
			TPersistentHelper.AssignTo(((System.MarshalByRefObject)(this)), ((System.MarshalByRefObject)(Dest)));
		}
		
		void Elrevia.Vcl.Classes.IPersistentHelper.AssignTo(System.MarshalByRefObject Dest)
		{
			this.AssignTo(((System.MarshalByRefObject)(Dest)));
		}
		
		/// <summary>
		/// Assign is virtual, and TPersistentHelper.Assign does the copying from Source.
		/// </summary>
		public virtual void Assign(System.MarshalByRefObject Source)
		{
			Elrevia.Vcl.Classes.TPersistentHelper.Assign(((System.MarshalByRefObject)(this)), ((System.MarshalByRefObject)(Source)));
		}
		
		/// <summary>
		/// The root designer is looked up by TPersistentHelper.
		/// </summary>
		public virtual Elrevia.Vcl.Classes.IDesignerNotify GetRootDesigner()
		{
			return Elrevia.Vcl.Classes.TPersistentHelper.GetRootDesigner(((System.MarshalByRefObject)(this)));
		}
		
		/// <summary>
		/// Free goes through TObjectHelper.Free.
		/// </summary>
		public void Free()
		{
			Elrevia.Delphi.TObjectHelper.Free(((object)(this)));
		}
		
		/// <summary>
		/// ClassType returns the ClassReference that TObjectHelper finds for this instance.
		/// </summary>
		[return: Elrevia.Delphi.TAliasType(typeof(Elrevia.Delphi.ClassReference))]
		public Elrevia.Delphi.ClassReference ClassType()
		{
			return Elrevia.Delphi.TObjectHelper.ClassType(((object)(this)));
		}
		
		/// <summary>
		/// The static class methods take the ady reference as Self and widen it to ClassReference
		/// before calling TObjectHelper.
		/// </summary>
		[Elrevia.Delphi.TMethod(((System.Byte)4))]
		public static string ClassName(Elrevia.Vcl.XPMan.TXPManifest.ady Self)
		{
			return Elrevia.Delphi.TObjectHelper.ClassName(((Elrevia.Delphi.ClassReference)(Self)));
		}
		
		[Elrevia.Delphi.TMethod(((System.Byte)4))]
		public static bool ClassNameIs(Elrevia.Vcl.XPMan.TXPManifest.ady Self, [System.Runtime.InteropServices.In] string Name)
		{
			return Elrevia.Delphi.TObjectHelper.ClassNameIs(((Elrevia.Delphi.ClassReference)(Self)), ((string)(Name)));
		}
		
		/// <summary>
		/// ClassParent returns whatever TObjectHelper reports for this class reference.
		/// </summary>
		[Elrevia.Delphi.TMethod(((System.Byte)4))]
		[return: Elrevia.Delphi.TAliasType(typeof(Elrevia.Delphi.ClassReference))]
		public static Elrevia.Delphi.ClassReference ClassParent(Elrevia.Vcl.XPMan.TXPManifest.ady Self)
		{
			return Elrevia.Delphi.TObjectHelper.ClassParent(((Elrevia.Delphi.ClassReference)(Self)));
		}
		
		/// <summary>
		/// ClassInfo returns a System.Type from TObjectHelper.
		/// </summary>
		[Elrevia.Delphi.TMethod(((System.Byte)4))]
		public static System.Type ClassInfo(Elrevia.Vcl.XPMan.TXPManifest.ady Self)
		{
			return Elrevia.Delphi.TObjectHelper.ClassInfo(((Elrevia.Delphi.ClassReference)(Self)));
		}
		
		/// <summary>
		/// InheritsFrom compares this class reference with AClass through TObjectHelper.
		/// </summary>
		[Elrevia.Delphi.TMethod(((System.Byte)4))]
		public static bool InheritsFrom(Elrevia.Vcl.XPMan.TXPManifest.ady Self, Elrevia.Delphi.ClassReference AClass)
		{
			return Elrevia.Delphi.TObjectHelper.InheritsFrom(((Elrevia.Delphi.ClassReference)(Self)), ((Elrevia.Delphi.ClassReference)(AClass)));
		}
		
		/// <summary>
		/// MethodAddress and MethodName convert between names and MemberInfo through TObjectHelper.
		/// </summary>
		[Elrevia.Delphi.TMethod(((System.Byte)4))]
		public static System.Reflection.MemberInfo MethodAddress(Elrevia.Vcl.XPMan.TXPManifest.ady Self, [System.Runtime.InteropServices.In] string AName)
		{
			return Elrevia.Delphi.TObjectHelper.MethodAddress(((Elrevia.Delphi.ClassReference)(Self)), ((string)(AName)));
		}
		
		[Elrevia.Delphi.TMethod(((System.Byte)4))]
		public static string MethodName(Elrevia.Vcl.XPMan.TXPManifest.ady Self, System.Reflection.MemberInfo ACode)
		{
			return Elrevia.Delphi.TObjectHelper.MethodName(((Elrevia.Delphi.ClassReference)(Self)), ((System.Reflection.MemberInfo)(ACode)));
		}
		
		/// <summary>
		/// FieldAddress looks up a field by name through TObjectHelper, on this instance.
		/// </summary>
		public object FieldAddress([System.Runtime.InteropServices.In] string AName)
		{
			return Elrevia.Delphi.TObjectHelper.FieldAddress(((object)(this)), ((string)(AName)));
		}
		
		/// <summary>
		/// Message is passed by reference, so TObjectHelper.Dispatch can replace it for the caller.
		/// </summary>
		public void Dispatch(ref object Message)
		{
			Elrevia.Delphi.TObjectHelper.Dispatch(((object)(this)), ref Message);
		}
		
		/// <summary>
		/// Runs the XPMan unit's class constructor before TXPManifest is first used.
		/// </summary>
		static TXPManifest()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.XPMan).TypeHandle);
		}
		
		/// <summary>
		/// Unlike the owner constructor, this does not call TComponentHelper.Create.
		/// </summary>
		public TXPManifest()
		{
		}
	}
}
