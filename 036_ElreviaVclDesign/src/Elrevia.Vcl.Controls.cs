/*
 * Routes designer edit requests and reference-display checks to component and property objects,
 * and supplies the component, persistence and object plumbing those routing objects carry.
 * InteropComponent holds a designee component and looks for an IEditHandler on it, first directly
 * and then through the designee as an IServiceProvider. It then passes the edit action on, or
 * copies the handler's edit-state bits into its own state. Nearly every other member forwards to
 * TComponentHelper, TPersistentHelper or TObjectHelper with this as the first argument, and
 * explicit interface members forward to the protected virtual ones. TInteropReferenceProperty
 * makes the same kind of lookup on its wrapped property, and each nested class-reference type
 * keeps one shared instance built in its static constructor and acts as the factory for new
 * instances.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Elrevia.Studio.Interop;

namespace Elrevia.Vcl.Design {

	/// <summary>
	/// All three interfaces are implemented by explicit members that forward to protected virtual
	/// methods, so a subclass override of a method such as Loaded or WriteState is what callers
	/// reach through IComponentLifecycle.
	/// </summary>
	internal class InteropComponent : Component, IInteropEditHandler, IComponentLifecycle, IPersistentObject {
		#region InteropComponent declarations (interfaces, instance variables)
		/// <summary>
		/// Exclusive upper bound of the bit positions GetEditState copies; a set bit at position 11
		/// or higher in the handler's state is dropped from the result.
		/// </summary>
		private const int EditStateCount = 11;
		/// <summary>
		/// Target of every edit request; assigned only in the constructor, from AOwner.
		/// </summary>
		private Component FDesignee;
		#endregion InteropComponent declarations
		#region InteropComponent methods
		/// <summary>
		/// Returns true only when a handler was found and its own EditAction returned true; with no
		/// handler by either route it returns false and nothing is acted on.
		/// </summary>
		protected internal bool EditAction(TInteropEditAction Action) {
			object Found;
			bool Result = Elrevia.Vcl.Units.SysUtils.Supports(FDesignee, typeof(IEditHandler).TypeHandle, out Found);
			IEditHandler EditHandler = Found as IEditHandler;
			if (!Result) {
				object ProviderObject;
				// Fallback when the designee does not implement IEditHandler itself: it is asked
				// as a service provider, and a null service leaves Result false so the handler
				// call below is skipped.
				if (Elrevia.Vcl.Units.SysUtils.Supports(FDesignee, typeof(System.IServiceProvider).TypeHandle, out ProviderObject)) {
					EditHandler = ((System.IServiceProvider)ProviderObject).GetService(typeof(IEditHandler)) as IEditHandler;
					Result = EditHandler != null;
				}
			}
			if (Result)
				Result = EditHandler.EditAction((TEditAction)Action);
			return Result;
		}

		/// <summary>
		/// Starts from iesNone and adds only handler state bits in the copied range; if neither
		/// lookup finds a handler, iesNone is returned.
		/// </summary>
		protected internal TInteropEditState GetEditState() {
			TInteropEditState Result = TInteropEditState.iesNone;
			object Found;
			bool Supported = Elrevia.Vcl.Units.SysUtils.Supports(FDesignee, typeof(IEditHandler).TypeHandle, out Found);
			IEditHandler EditHandler = Found as IEditHandler;
			// Same two-step lookup as EditAction, except that a failed provider query sets
			// EditHandler to null, which skips the bit copying below.
			if (!Supported) {
				object ProviderObject;
				if (Elrevia.Vcl.Units.SysUtils.Supports(FDesignee, typeof(System.IServiceProvider).TypeHandle, out ProviderObject))
					EditHandler = ((System.IServiceProvider)ProviderObject).GetService(typeof(IEditHandler)) as IEditHandler;
				else
					EditHandler = null;
			}
			if (EditHandler != null) {
				TEditState States = EditHandler.GetEditState();
				// Copies bits one position at a time, from the position of esCanUndo up to
				// position 10, keeping each bit at its own position. For example, handler state
				// with bits 2 and 4 set yields a result with bits 2 and 4 set, as long as both lie
				// at or above esCanUndo; a bit at position 12 is never copied.
				for (int Element = (int)TEditStates.esCanUndo; Element < EditStateCount; Element++) {
					// The state is tested through a ushort, so only its low 16 bits can count.
					if (((ushort)States & (1 << Element)) != 0)
						Result = (TInteropEditState)((ushort)Result | (1 << Element));
				}
			}
			return Result;
		}

		/// <summary>
		/// The helper is created with a null owner; AOwner is not given to it and is kept only as
		/// the designee that edit requests go to.
		/// </summary>
		public InteropComponent(Component AOwner) {
			TComponentHelper.Create(this, null);
			FDesignee = AOwner;
		}

		/// <summary>
		/// Forces the type initializer of Elrevia.Vcl.Design.Units.Interop to run before this type
		/// is first used, so that static setup is complete before any instance exists.
		/// </summary>
		static InteropComponent() {
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.Units.Interop).TypeHandle);
		}

		#region Interop Members

		/// <summary>
		/// Forwards to the protected method, so requests through IInteropEditHandler use the same
		/// handler lookup as direct calls.
		/// </summary>
		bool IInteropEditHandler.EditAction(TInteropEditAction Action) {
			return EditAction(Action);
		}

		TInteropEditState IInteropEditHandler.GetEditState() {
			return GetEditState();
		}

		#endregion Interop Members

		#region Component Members

		/// <summary>
		/// Reads and writes go through GetName and SetName; SetName is virtual, so a subclass can
		/// change what assigning Name does.
		/// </summary>
		public string Name {
			get { return GetName(); }
			set { SetName(value); }
		}

		[return: TComponentName]
		protected internal string GetName() {
			return TComponentHelper.GetName(this);
		}

		protected internal virtual void SetName([In] [TComponentName] string NewName) {
			TComponentHelper.SetName(this, NewName);
		}

		public bool stored_Name() {
			return TComponentHelper.stored_Name(this);
		}

		/// <summary>
		/// The value is kept by TComponentHelper rather than in a field of this class, and it may
		/// hold any object.
		/// </summary>
		[Variant]
		[Browsable(true)]
		public object Tag {
			get { return GetTag(); }
			set { SetTag(value); }
		}

		[return: Variant]
		protected internal object GetTag() {
			return TComponentHelper.GetTag(this);
		}

		protected internal void SetTag([Variant] object Value) {
			TComponentHelper.SetTag(this, Value);
		}

		protected internal void ChangeName([In] [TComponentName] string NewName) {
			TComponentHelper.ChangeName(this, NewName);
		}

		protected internal virtual void DefineProperties(TFiler Filer) {
			TComponentHelper.DefineProperties(this, Filer);
		}

		protected internal virtual void GetChildren(TGetChildProc Proc, Component Root) {
			TComponentHelper.GetChildren(this, Proc, Root);
		}

		protected internal virtual Component GetChildOwner() {
			return TComponentHelper.GetChildOwner(this);
		}

		protected internal virtual Component GetChildParent() {
			return TComponentHelper.GetChildParent(this);
		}

		protected internal virtual MarshalByRefObject GetOwner() {
			return TComponentHelper.GetOwner(this);
		}

		protected internal TComponentSite GetSiteObject() {
			return TComponentHelper.GetSiteObject(this);
		}

		protected internal void HandleDisposed(object Sender, EventArgs Args) {
			TComponentHelper.HandleDisposed(this, Sender, Args);
		}

		protected internal virtual void Loaded() {
			TComponentHelper.Loaded(this);
		}

		protected internal virtual void Notification(Component AComponent, TOperation Operation) {
			TComponentHelper.Notification(this, AComponent, Operation);
		}

		protected internal virtual void PaletteCreated() {
			TComponentHelper.PaletteCreated(this);
		}

		protected internal virtual void ReadState(TReader Reader) {
			TComponentHelper.ReadState(this, Reader);
		}

		protected internal void SetAncestor(bool Value) {
			TComponentHelper.SetAncestor(this, Value);
		}

		/// <summary>
		/// When the second argument is omitted, true is passed on to the helper.
		/// </summary>
		protected internal void SetDesigning(bool Value, bool SetChildren = true) {
			TComponentHelper.SetDesigning(this, Value, SetChildren);
		}

		protected internal void SetInline(bool Value) {
			TComponentHelper.SetInline(this, Value);
		}

		protected internal void SetDesignInstance(bool Value) {
			TComponentHelper.SetDesignInstance(this, Value);
		}

		protected internal virtual void SetChildOrder(Component Child, int Order) {
			TComponentHelper.SetChildOrder(this, Child, Order);
		}

		protected internal virtual void Updating() {
			TComponentHelper.Updating(this);
		}

		protected internal virtual void Updated() {
			TComponentHelper.Updated(this);
		}

		protected internal virtual void ValidateRename(Component AComponent, [In] string CurName, [In] string NewName) {
			TComponentHelper.ValidateRename(this, AComponent, CurName, NewName);
		}

		protected internal virtual void ValidateContainer(Component AComponent) {
			TComponentHelper.ValidateContainer(this, AComponent);
		}

		protected internal virtual void ValidateInsert(Component AComponent) {
			TComponentHelper.ValidateInsert(this, AComponent);
		}

		protected internal virtual void WriteState(TWriter Writer) {
			TComponentHelper.WriteState(this, Writer);
		}

		public void DestroyComponents() {
			TComponentHelper.DestroyComponents(this);
		}

		public void Destroying() {
			TComponentHelper.Destroying(this);
		}

		public virtual bool ExecuteAction(TBasicAction Action) {
			return TComponentHelper.ExecuteAction(this, Action);
		}

		public Component FindComponent([In] string AName) {
			return TComponentHelper.FindComponent(this, AName);
		}

		public void FreeNotification(Component AComponent) {
			TComponentHelper.FreeNotification(this, AComponent);
		}

		public void RemoveFreeNotification(Component AComponent) {
			TComponentHelper.RemoveFreeNotification(this, AComponent);
		}

		public TComponentEnumerator GetEnumerator() {
			return TComponentHelper.GetEnumerator(this);
		}

		public virtual Component GetParentComponent() {
			return TComponentHelper.GetParentComponent(this);
		}

		public virtual string GetNamePath() {
			return TComponentHelper.GetNamePath(this);
		}

		public virtual bool HasParent() {
			return TComponentHelper.HasParent(this);
		}

		public void InsertComponent(Component AComponent) {
			TComponentHelper.InsertComponent(this, AComponent);
		}

		public void RemoveComponent(Component AComponent) {
			TComponentHelper.RemoveComponent(this, AComponent);
		}

		public virtual void SetParentComponent(Component Value) {
			TComponentHelper.SetParentComponent(this, Value);
		}

		public void SetSubComponent(bool IsSubComponent) {
			TComponentHelper.SetSubComponent(this, IsSubComponent);
		}

		public virtual bool UpdateAction(TBasicAction Action) {
			return TComponentHelper.UpdateAction(this, Action);
		}

		public bool IsImplementorOf([In] [Elrevia.Delphi.IInterface] object I) {
			return TComponentHelper.IsImplementorOf(this, I);
		}

		public bool ReferenceInterface([In] [Elrevia.Delphi.IInterface] object I, TOperation Operation) {
			return TComponentHelper.ReferenceInterface(this, I, Operation);
		}

		/// <summary>
		/// These two static helpers act on the Component passed in, not on this instance.
		/// </summary>
		public static void ChangeComponentName(Component Instance, [In] string NewName) {
			TComponentHelper.ChangeComponentName(Instance, NewName);
		}

		public static void SetComponentParent(Component Instance, Component Parent) {
			TComponentHelper.SetComponentParent(Instance, Parent);
		}

		#endregion Component Members

		#region Persistent Members

		/// <summary>
		/// Copying in both directions goes through TPersistentHelper; AssignTo is also reached
		/// through IPersistentObject, so an override applies to both routes.
		/// </summary>
		protected internal virtual void AssignTo(MarshalByRefObject Dest) {
			TPersistentHelper.AssignTo(this, Dest);
		}

		public virtual void Assign(MarshalByRefObject Source) {
			TPersistentHelper.Assign(this, Source);
		}

		public virtual IDesignerNotify GetRootDesigner() {
			return TPersistentHelper.GetRootDesigner(this);
		}

		#endregion Persistent Members

		#region Object Members

		/// <summary>
		/// Free and the instance members below pass this to TObjectHelper; the static members in
		/// between take a class reference as Self instead of an instance.
		/// </summary>
		public void Free() {
			Elrevia.Delphi.TObjectHelper.Free(this);
		}

		[return: Elrevia.Delphi.TAliasTypeAttribute(typeof(Elrevia.Delphi.ClassReference))]
		public Elrevia.Delphi.ClassReference ClassType() {
			return Elrevia.Delphi.TObjectHelper.ClassType(this);
		}

		/// <summary>
		/// Class-level queries take an InteropComponentClass as Self, so they can be called with
		/// InteropComponentClass.SharedInstance before any InteropComponent exists.
		/// </summary>
		[Elrevia.Delphi.TMethodAttribute(4u)]
		public static string ClassName(InteropComponentClass Self) {
			return Elrevia.Delphi.TObjectHelper.ClassName(Self);
		}

		[Elrevia.Delphi.TMethodAttribute(4u)]
		public static bool ClassNameIs(InteropComponentClass Self, [In] string Name) {
			return Elrevia.Delphi.TObjectHelper.ClassNameIs(Self, Name);
		}

		[Elrevia.Delphi.TMethodAttribute(4u)]
		[return: Elrevia.Delphi.TAliasTypeAttribute(typeof(Elrevia.Delphi.ClassReference))]
		public static Elrevia.Delphi.ClassReference ClassParent(InteropComponentClass Self) {
			return Elrevia.Delphi.TObjectHelper.ClassParent(Self);
		}

		[Elrevia.Delphi.TMethodAttribute(4u)]
		public static Type ClassInfo(InteropComponentClass Self) {
			return Elrevia.Delphi.TObjectHelper.ClassInfo(Self);
		}

		[Elrevia.Delphi.TMethodAttribute(4u)]
		public static bool InheritsFrom(InteropComponentClass Self, Elrevia.Delphi.ClassReference AClass) {
			return Elrevia.Delphi.TObjectHelper.InheritsFrom(Self, AClass);
		}

		[Elrevia.Delphi.TMethodAttribute(4u)]
		public static System.Reflection.MemberInfo MethodAddress(InteropComponentClass Self, [In] string AName) {
			return Elrevia.Delphi.TObjectHelper.MethodAddress(Self, AName);
		}

		[Elrevia.Delphi.TMethodAttribute(4u)]
		public static string MethodName(InteropComponentClass Self, System.Reflection.MemberInfo ACode) {
			return Elrevia.Delphi.TObjectHelper.MethodName(Self, ACode);
		}

		public object FieldAddress([In] string AName) {
			return Elrevia.Delphi.TObjectHelper.FieldAddress(this, AName);
		}

		public void Dispatch(ref object Message) {
			Elrevia.Delphi.TObjectHelper.Dispatch(this, ref Message);
		}

		#endregion Object Members

		#region Lifecycle Members

		/// <summary>
		/// Each IComponentLifecycle and IPersistentObject member forwards to the matching protected
		/// method, keeping one implementation for both interface callers and subclasses.
		/// </summary>
		void IComponentLifecycle.SetName(string NewName) {
			SetName(NewName);
		}

		void IComponentLifecycle.GetChildren(TGetChildProc Proc, Component Root) {
			GetChildren(Proc, Root);
		}

		Component IComponentLifecycle.GetChildOwner() {
			return GetChildOwner();
		}

		Component IComponentLifecycle.GetChildParent() {
			return GetChildParent();
		}

		void IComponentLifecycle.Loaded() {
			Loaded();
		}

		void IComponentLifecycle.Notification(Component AComponent, TOperation Operation) {
			Notification(AComponent, Operation);
		}

		void IComponentLifecycle.PaletteCreated() {
			PaletteCreated();
		}

		void IComponentLifecycle.ReadState(TReader Reader) {
			ReadState(Reader);
		}

		void IComponentLifecycle.SetChildOrder(Component Child, int Order) {
			SetChildOrder(Child, Order);
		}

		void IComponentLifecycle.Updating() {
			Updating();
		}

		void IComponentLifecycle.Updated() {
			Updated();
		}

		void IComponentLifecycle.ValidateRename(Component AComponent, string CurName, string NewName) {
			ValidateRename(AComponent, CurName, NewName);
		}

		void IComponentLifecycle.ValidateContainer(Component AComponent) {
			ValidateContainer(AComponent);
		}

		void IComponentLifecycle.ValidateInsert(Component AComponent) {
			ValidateInsert(AComponent);
		}

		void IComponentLifecycle.WriteState(TWriter Writer) {
			WriteState(Writer);
		}

		void IPersistentObject.AssignTo(MarshalByRefObject Dest) {
			AssignTo(Dest);
		}

		void IPersistentObject.DefineProperties(TFiler Filer) {
			DefineProperties(Filer);
		}

		MarshalByRefObject IPersistentObject.GetOwner() {
			return GetOwner();
		}

		#endregion Lifecycle Members

		/// <summary>
		/// Class-reference object for InteropComponent: it records the instance type handle and
		/// builds instances through CreateComponent.
		/// </summary>
		[ComVisible(false), CLSCompliant(false)]
		public class InteropComponentClass : Elrevia.Delphi.ClassReference {
			/// <summary>
			/// Built once by the static constructor below, which runs before the field is first
			/// read.
			/// </summary>
			public static InteropComponentClass SharedInstance;

			public InteropComponentClass() {
				FInstanceTypeHandle = typeof(InteropComponent).TypeHandle;
			}

			/// <summary>
			/// Order matters: the shared instance is created first, then InteropComponent's static
			/// constructor is forced, which in turn forces the Interop unit's initializer.
			/// </summary>
			static InteropComponentClass() {
				SharedInstance = new InteropComponentClass();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(InteropComponent).TypeHandle);
			}

			/// <summary>
			/// The AOwner given here becomes the designee of the new component, not the owner
			/// passed to the helper.
			/// </summary>
			public virtual object CreateComponent(Component AOwner) {
				object Result = new InteropComponent(AOwner);
				return Result;
			}

			/// <summary>
			/// Passes the Register flag and the ClassID and ProgID strings unchanged to
			/// TComponentHelper, together with this class reference.
			/// </summary>
			protected internal virtual void UpdateRegistry(bool Register, [In] string ClassID, [In] string ProgID) {
				TComponentHelper.UpdateRegistry(this, Register, ClassID, ProgID);
			}
		} /* class InteropComponent.InteropComponentClass */

		#endregion InteropComponent methods
	}

	/// <summary>
	/// Wraps an IProperty handed to the base constructor and answers IInteropShowReferenceProperty
	/// by asking that wrapped property.
	/// </summary>
	[Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.Design.Interop")]
	public class TInteropReferenceProperty : TInteropProperty, IInteropShowReferenceProperty {
		#region TInteropReferenceProperty methods
		/// <summary>
		/// Returns false when FProperty does not support IShowReferenceProperty; the &amp;&amp;
		/// short-circuit keeps the null cast result from being called in that case.
		/// </summary>
		protected internal bool ShowReferenceProperty() {
			object Found;
			bool Supported = Elrevia.Vcl.Units.SysUtils.Supports(FProperty, typeof(IShowReferenceProperty).TypeHandle, out Found);
			IShowReferenceProperty ShowReference = Found as IShowReferenceProperty;
			return Supported && ShowReference.ShowReferenceProperty();
		}

		/// <summary>
		/// Adds nothing beyond passing AProperty to the base constructor.
		/// </summary>
		public TInteropReferenceProperty([In]IProperty AProperty): base(AProperty) {
		}

		/// <summary>
		/// Like InteropComponent, this ensures the Interop unit's static setup runs before this
		/// type is first used.
		/// </summary>
		static TInteropReferenceProperty() {
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.Units.Interop).TypeHandle);
		}
		#region Interop Members

		/// <summary>
		/// Forwards to the protected method, so interface callers and direct callers share one
		/// check.
		/// </summary>
		bool IInteropShowReferenceProperty.ShowReferenceProperty() {
			return ShowReferenceProperty();
		}


		#endregion Interop Members
		/// <summary>
		/// Class reference for TInteropReferenceProperty, whose parent link points at the base
		/// property class reference.
		/// </summary>
		[ComVisible(false), CLSCompliant(false)]
		public class ReferencePropertyClass : TInteropProperty.InteropPropertyClass {
			/// <summary>
			/// Hides the base class's SharedInstance, so each class-reference type keeps its own
			/// single instance.
			/// </summary>
			public static new ReferencePropertyClass SharedInstance;

			public ReferencePropertyClass() {
				FInstanceTypeHandle = typeof(TInteropReferenceProperty).TypeHandle;
				// Links this class reference to the base class's shared instance, which forms the
				// parent chain from the reference property class to the property class.
				FClassParent = TInteropProperty.InteropPropertyClass.SharedInstance;
			}

			/// <summary>
			/// Creates the shared instance first, then forces TInteropReferenceProperty's static
			/// constructor, which in turn forces the Interop unit initializer.
			/// </summary>
			static ReferencePropertyClass() {
				SharedInstance = new TInteropReferenceProperty.ReferencePropertyClass();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TInteropReferenceProperty).TypeHandle);
			}

			/// <summary>
			/// Factory for new wrappers around the given property; the result is typed as Object.
			/// </summary>
			public virtual Object NewProperty([In]IProperty AProperty) {
				Object Result = new TInteropReferenceProperty(AProperty);
				return Result;
			}
		} /* class TInteropReferenceProperty.ReferencePropertyClass */

		#endregion TInteropReferenceProperty methods
	}

} /* namespace Elrevia.Vcl.Design */
