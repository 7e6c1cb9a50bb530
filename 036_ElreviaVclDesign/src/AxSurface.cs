/*
 * Connects design-time components to a design surface. ComponentWrapper registers itself for free
 * notification on an owner component, and frees its notifier and itself once that owner is
 * removed. Most of its other members pass `this` to TComponentHelper, TPersistentHelper or
 * TObjectHelper. ControlItem and WinControlItem present a TControl or TWinControl as an
 * IItem/IInternalItem, covering bounds, parenting, coordinate mapping, z-order and children;
 * WinControlItem adds containment and child enumeration. Each nested metaclass keeps a prototype
 * created in its static constructor and offers a CreateInstance factory, and the static
 * constructors force the VCLSurface class constructor to run first.
 */
using System;
using Elrevia.Delphi;
using Elrevia.Studio.ToolsAPI;
using Elrevia.Vcl;
using Elrevia.Vcl.Design.Units;
using Elrevia.Vcl.Units;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace Elrevia.Vcl.Design {

#region Type ComponentWrapper

internal partial class ComponentWrapper : System.ComponentModel.Component, IComponentHost, IPersistentHost
{

	#region Type ComponentMetaclass

[CLSCompliant(false)]
[ComVisible(false)]
protected internal partial class ComponentMetaclass : ClassReference
{
	#region Constructors

	/// <summary>
	/// Initialization constructor.
	/// </summary>
	public ComponentMetaclass()
	{
		// Records which runtime type this metaclass stands for, so metaclass-based queries resolve
		// to ComponentWrapper rather than the metaclass itself.
		FInstanceTypeHandle = typeof (ComponentWrapper).TypeHandle;
	}

	/// <summary>
	/// Static initializer.
	/// </summary>
	static ComponentMetaclass()
	{
		// The shared prototype is created before ComponentWrapper's class constructor is forced.
		// That constructor in turn forces VCLSurface's class constructor, so the whole static
		// chain has run once this metaclass is usable.
		ComponentMetaclassPrototype = new ComponentMetaclass();
		RuntimeHelpers.RunClassConstructor(typeof (ComponentWrapper).TypeHandle);
	}
	#endregion
	#region Overrides

	/// <summary>
	/// Factory form of the public constructor; the result is typed as object, so callers cast it
	/// back to ComponentWrapper. Component becomes the Owner being watched, and Free becomes the
	/// notifier released along with the wrapper.
	/// </summary>
	public virtual object CreateInstance(System.ComponentModel.Component Component, INotifier Free)
	{
		object Result = new ComponentWrapper(Component, Free);
		return Result;
	}
	#endregion
	#region Methods

	/// <summary>
	/// Passes the metaclass itself, not an instance, together with the register/unregister flag and
	/// both identifiers straight to the helper.
	/// </summary>
	protected internal virtual void UpdateRegistry(bool Register, [In] string ClassID, [In] string ProgID)
	{
		TComponentHelper.UpdateRegistry(this, Register, ClassID, ProgID);
	}
	#endregion
}
#endregion

	#region Constructors

	/// <summary>
	/// Default constructor.
	/// </summary>
	public ComponentWrapper(System.ComponentModel.Component Component, INotifier Free)
	{
		// Helper-managed component state is set up first, with a null owner. The wrapper is
		// therefore not owned by any component; its lifetime is tied to Owner through the free
		// notification registered below instead.
		TComponentHelper.Create(this, null);
		Owner = Component;
		Notifier = Free;
		// Registers this wrapper with Owner, which is how Notification later receives opRemove for
		// Owner. Without this registration the wrapper and its notifier would never be released
		// when Owner goes away.
		TComponentHelper.FreeNotification(Owner, this);
	}

	/// <summary>
	/// Static initializer.
	/// </summary>
	static ComponentWrapper()
	{
		// Forces VCLSurface's static initialization before any ComponentWrapper is constructed.
		RuntimeHelpers.RunClassConstructor(typeof (Elrevia.Vcl.Design.Units.VCLSurface).TypeHandle);
	}
	#endregion

	#region Methods

	/// <summary>
	/// Standard helper processing always runs first. The wrapper then tears itself down only when
	/// the component being removed is its own Owner. Removals of any other component, and inserts,
	/// get nothing beyond the helper's handling. object.Equals also copes with a null Owner, which
	/// simply never matches.
	/// </summary>
	protected internal virtual void Notification(System.ComponentModel.Component AComponent, TOperation Operation)
	{
		TComponentHelper.Notification(this, AComponent, Operation);
		if (Operation == TOperation.opRemove && object.Equals(Owner, AComponent))
		{
			// Teardown order: the notifier's back-reference is cleared, then the notifier is
			// freed, and only then is the wrapper freed. As a result, the notifier no longer
			// points at this wrapper while it is being released.
			Notifier.Wrapper = null;
			Notifier.Free();
			Free();
		}
	}

	/// <summary>
	/// Explicit interface members route to the protected virtual methods, so a subclass override is
	/// what IComponentHost callers actually reach.
	/// </summary>
	void IComponentHost.Notification(System.ComponentModel.Component AComponent, TOperation Operation)
	{
		Notification(AComponent, Operation);
	}

	protected internal string GetName()
	{
		return TComponentHelper.GetName(this);
	}

	/// <summary>
	/// Accessor-style pair over GetName/SetName; both sides end up in TComponentHelper with this
	/// wrapper as the subject.
	/// </summary>
	public string get_Name()
	{
		string Result = GetName();
		return Result;
	}

	protected internal virtual void SetName([In] string NewName)
	{
		TComponentHelper.SetName(this, NewName);
	}

	void IComponentHost.SetName(string NewName)
	{
		SetName(NewName);
	}

	public void set_Name([In] string NewName)
	{
		SetName(NewName);
	}

	/// <summary>
	/// The helper decides whether Name is persisted; nothing is computed locally.
	/// </summary>
	public bool stored_Name()
	{
		return TComponentHelper.stored_Name(this);
	}

	protected internal object GetTag()
	{
		return TComponentHelper.GetTag(this);
	}

	/// <summary>
	/// Browsable so the property shows in design-time property lists; storage lives entirely in the
	/// helper, reached through GetTag/SetTag.
	/// </summary>
	[System.ComponentModel.Browsable(true)]
	public object Tag
	{
		get
		{
			object Result = GetTag();
			return Result;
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

	/// <summary>
	/// Forwards to a separate helper entry point from SetName, so the two are not interchangeable
	/// from this class's point of view.
	/// </summary>
	protected internal void ChangeName([In] string NewName)
	{
		TComponentHelper.ChangeName(this, NewName);
	}

	/// <summary>
	/// Reached by persistence code through IPersistentHost; overriding it changes what the filer
	/// sees for this wrapper.
	/// </summary>
	protected internal virtual void DefineProperties(TFiler Filer)
	{
		TComponentHelper.DefineProperties(this, Filer);
	}

	void IPersistentHost.DefineProperties(TFiler Filer)
	{
		DefineProperties(Filer);
	}

	protected internal virtual void GetChildren(TGetChildProc Proc, System.ComponentModel.Component Root)
	{
		TComponentHelper.GetChildren(this, Proc, Root);
	}

	void IComponentHost.GetChildren(TGetChildProc Proc, System.ComponentModel.Component Root)
	{
		GetChildren(Proc, Root);
	}

	protected internal virtual System.ComponentModel.Component GetChildOwner()
	{
		return TComponentHelper.GetChildOwner(this);
	}

	System.ComponentModel.Component IComponentHost.GetChildOwner()
	{
		return GetChildOwner();
	}

	protected internal virtual System.ComponentModel.Component GetChildParent()
	{
		return TComponentHelper.GetChildParent(this);
	}

	System.ComponentModel.Component IComponentHost.GetChildParent()
	{
		return GetChildParent();
	}

	protected internal virtual MarshalByRefObject GetOwner()
	{
		return TComponentHelper.GetOwner(this);
	}

	MarshalByRefObject IPersistentHost.GetOwner()
	{
		return GetOwner();
	}

	protected internal TComponentSite GetSiteObject()
	{
		return TComponentHelper.GetSiteObject(this);
	}

	protected internal void HandleDisposed(object Sender, EventArgs Args)
	{
		TComponentHelper.HandleDisposed(this, Sender, Args);
	}

	protected internal virtual void Loaded()
	{
		TComponentHelper.Loaded(this);
	}

	void IComponentHost.Loaded()
	{
		Loaded();
	}

	protected internal virtual void PaletteCreated()
	{
		TComponentHelper.PaletteCreated(this);
	}

	void IComponentHost.PaletteCreated()
	{
		PaletteCreated();
	}

	protected internal virtual void ReadState(TReader Reader)
	{
		TComponentHelper.ReadState(this, Reader);
	}

	void IComponentHost.ReadState(TReader Reader)
	{
		ReadState(Reader);
	}

	protected internal void SetAncestor(bool Value)
	{
		TComponentHelper.SetAncestor(this, Value);
	}

	/// <summary>
	/// SetChildren defaults to true and is handed unchanged to the helper, so a one-argument call
	/// passes true.
	/// </summary>
	protected internal void SetDesigning(bool Value, bool SetChildren = true)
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

	protected internal virtual void SetChildOrder(System.ComponentModel.Component Child, int Order)
	{
		TComponentHelper.SetChildOrder(this, Child, Order);
	}

	void IComponentHost.SetChildOrder(System.ComponentModel.Component Child, int Order)
	{
		SetChildOrder(Child, Order);
	}

	protected internal virtual void Updating()
	{
		TComponentHelper.Updating(this);
	}

	void IComponentHost.Updating()
	{
		Updating();
	}

	protected internal virtual void Updated()
	{
		TComponentHelper.Updated(this);
	}

	void IComponentHost.Updated()
	{
		Updated();
	}

	protected internal virtual void ValidateRename(System.ComponentModel.Component AComponent, [In] string CurName, [In] string NewName)
	{
		TComponentHelper.ValidateRename(this, AComponent, CurName, NewName);
	}

	void IComponentHost.ValidateRename(System.ComponentModel.Component AComponent, string CurName, string NewName)
	{
		ValidateRename(AComponent, CurName, NewName);
	}

	protected internal virtual void ValidateContainer(System.ComponentModel.Component AComponent)
	{
		TComponentHelper.ValidateContainer(this, AComponent);
	}

	void IComponentHost.ValidateContainer(System.ComponentModel.Component AComponent)
	{
		ValidateContainer(AComponent);
	}

	protected internal virtual void ValidateInsert(System.ComponentModel.Component AComponent)
	{
		TComponentHelper.ValidateInsert(this, AComponent);
	}

	void IComponentHost.ValidateInsert(System.ComponentModel.Component AComponent)
	{
		ValidateInsert(AComponent);
	}

	protected internal virtual void WriteState(TWriter Writer)
	{
		TComponentHelper.WriteState(this, Writer);
	}

	void IComponentHost.WriteState(TWriter Writer)
	{
		WriteState(Writer);
	}

	/// <summary>
	/// The public component API from here onward forwards each call to TComponentHelper with this
	/// wrapper as the instance argument.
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

	public System.ComponentModel.Component FindComponent([In] string AName)
	{
		return TComponentHelper.FindComponent(this, AName);
	}

	public void FreeNotification(System.ComponentModel.Component AComponent)
	{
		TComponentHelper.FreeNotification(this, AComponent);
	}

	public void RemoveFreeNotification(System.ComponentModel.Component AComponent)
	{
		TComponentHelper.RemoveFreeNotification(this, AComponent);
	}

	public TComponentEnumerator GetEnumerator()
	{
		return TComponentHelper.GetEnumerator(this);
	}

	public virtual System.ComponentModel.Component GetParentComponent()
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

	public void InsertComponent(System.ComponentModel.Component AComponent)
	{
		TComponentHelper.InsertComponent(this, AComponent);
	}

	public void RemoveComponent(System.ComponentModel.Component AComponent)
	{
		TComponentHelper.RemoveComponent(this, AComponent);
	}

	public virtual void SetParentComponent(System.ComponentModel.Component Value)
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

	public bool IsImplementorOf([In] object I)
	{
		return TComponentHelper.IsImplementorOf(this, I);
	}

	public bool ReferenceInterface([In] object I, TOperation Operation)
	{
		return TComponentHelper.ReferenceInterface(this, I, Operation);
	}

	/// <summary>
	/// Static helpers act on the Instance passed in, not on a wrapper, so they can rename or
	/// reparent any component.
	/// </summary>
	public static void ChangeComponentName(System.ComponentModel.Component Instance, [In] string NewName)
	{
		TComponentHelper.ChangeComponentName(Instance, NewName);
	}

	public static void SetComponentParent(System.ComponentModel.Component Instance, System.ComponentModel.Component Parent)
	{
		TComponentHelper.SetComponentParent(Instance, Parent);
	}

	protected internal virtual void AssignTo(MarshalByRefObject Dest)
	{
		TPersistentHelper.AssignTo(this, Dest);
	}

	void IPersistentHost.AssignTo(MarshalByRefObject Dest)
	{
		AssignTo(Dest);
	}

	public virtual void Assign(MarshalByRefObject Source)
	{
		TPersistentHelper.Assign(this, Source);
	}

	public virtual IDesignerNotify GetRootDesigner()
	{
		return TPersistentHelper.GetRootDesigner(this);
	}

	/// <summary>
	/// Called by Notification as the last teardown step, after the notifier has been released.
	/// </summary>
	public void Free()
	{
		TObjectHelper.Free(this);
	}

	public ClassReference ClassType()
	{
		return TObjectHelper.ClassType(this);
	}

	/// <summary>
	/// Class-level queries take the metaclass as Self in place of an instance, mirroring
	/// instance-free class methods.
	/// </summary>
	public static string ClassName(ComponentMetaclass Self)
	{
		return TObjectHelper.ClassName(Self);
	}

	public static bool ClassNameIs(ComponentMetaclass Self, [In] string Name)
	{
		return TObjectHelper.ClassNameIs(Self, Name);
	}

	public static ClassReference ClassParent(ComponentMetaclass Self)
	{
		return TObjectHelper.ClassParent(Self);
	}

	public static Type ClassInfo(ComponentMetaclass Self)
	{
		return TObjectHelper.ClassInfo(Self);
	}

	public static bool InheritsFrom(ComponentMetaclass Self, ClassReference AClass)
	{
		return TObjectHelper.InheritsFrom(Self, AClass);
	}

	public static System.Reflection.MemberInfo MethodAddress(ComponentMetaclass Self, [In] string AName)
	{
		return TObjectHelper.MethodAddress(Self, AName);
	}

	public static string MethodName(ComponentMetaclass Self, System.Reflection.MemberInfo ACode)
	{
		return TObjectHelper.MethodName(Self, ACode);
	}

	public object FieldAddress([In] string AName)
	{
		return TObjectHelper.FieldAddress(this, AName);
	}

	/// <summary>
	/// Message is passed by reference, so the helper's dispatch can replace the caller's value.
	/// </summary>
	public void Dispatch(ref object Message)
	{
		TObjectHelper.Dispatch(this, ref Message);
	}
	#endregion
}

#endregion

#region Type WinControlItem

internal partial class WinControlItem : ControlItem, IItem, IInternalItem, IWinControlAccess
{

	#region Type WinControlItemMetaclass

[CLSCompliant(false)]
[ComVisible(false)]
protected internal partial class WinControlItemMetaclass : ControlItem.ControlItemMetaclass
{
	#region Constructors

	/// <summary>
	/// Initialization constructor.
	/// </summary>
	public WinControlItemMetaclass()
	{
		// Ties this metaclass to WinControlItem and links its parent to ControlItem's prototype.
		// This mirrors WinControlItem deriving from ControlItem, so ClassParent-style queries walk
		// the same chain.
		FInstanceTypeHandle = typeof (WinControlItem).TypeHandle;
		FClassParent = ControlItem.ControlItemMetaclass.ControlItemMetaclassPrototype;
	}

	/// <summary>
	/// Static initializer.
	/// </summary>
	static WinControlItemMetaclass()
	{
		// Prototype first, then WinControlItem's class constructor, which forces VCLSurface's.
		WinControlItemMetaclassPrototype = new WinControlItemMetaclass();
		RuntimeHelpers.RunClassConstructor(typeof (WinControlItem).TypeHandle);
	}
	#endregion
	#region Overrides

	/// <summary>
	/// Factory matching the public constructor; the surface argument ends up in ComponentSurface
	/// through ControlItem's constructor.
	/// </summary>
	public virtual object CreateInstance(TWinControl Control, [In] IDesigner Designer, DesignSurface2 ASurface)
	{
		object Result = new WinControlItem(Control, Designer, ASurface);
		return Result;
	}
	#endregion
}
#endregion

	#region Methods

	/// <summary>
	/// The item's persistent object is extracted first. Anything that is not a Component is never
	/// contained, so the method falls through to false.
	/// </summary>
	protected internal new bool Contains([In] IItem Item)
	{
		MarshalByRefObject Component = Elrevia.Vcl.Design.Units.Designer.ExtractPersistent(Item);
		TControl Parent;
		int I, Last;

		if (Component is System.ComponentModel.Component)
		{
			// The owned-components scan applies only to components with no parent, checked through
			// the component's IComponentHost view. It walks indices 0 to ComponentCount-1; an
			// empty list gives Last = -1, so the loop body never runs.
			if (!(Elrevia.Delphi.Units.System.As(Component as System.ComponentModel.Component, typeof (TComponentHelper)) as IComponentHost).HasParent())
				for (I = 0, Last = TComponentHelper.get_ComponentCount(Instance as System.ComponentModel.Component) - 1; I <= Last; I++)
					if (object.Equals(TComponentHelper.get_Components(Instance as System.ComponentModel.Component, I), Component))
						return true;
			// Controls are matched by climbing the parent chain, starting with the control itself.
			// An item wrapping Instance therefore counts as contained. Example: a button on a
			// panel on this form fails at the button, fails at the panel step, then matches at the
			// form. The walk ends when Parent is null.
			if (Component is TControl)
			{
				Parent = Component as TControl;
				while (Parent != null)
				{
					if (object.Equals(Parent, Instance))
						return true;
					Parent = Parent.Parent;
				}
			}
		}
		return false;
	}

	bool IItem.Contains(IItem Item)
	{
		return Contains(Item);
	}

	protected internal new bool IsContainer()
	{
		// A control is a container exactly when the csAcceptsControls bit is set in its
		// ControlStyle; the other style bits are masked away.
		bool Result = ((Instance as TWinControl).ControlStyle & TControlStyle.csAcceptsControls) != 0;
		return Result;
	}

	bool IItem.IsContainer()
	{
		return IsContainer();
	}

	protected internal new bool HasSelectableChildren()
	{
		// Short-circuits to false when no surface is attached, so Host is never touched on a null
		// ComponentSurface.
		bool Result = ComponentSurface != null && ComponentSurface.Host.HasSelectableChildren(Instance as System.ComponentModel.Component);
		return Result;
	}

	bool IItem.HasSelectableChildren()
	{
		return HasSelectableChildren();
	}

	protected internal new TRect GetClientRect()
	{
		// Uses the control's client area, unlike GetBoundsRect, which ControlItem reads from
		// BoundsRect.
		TRect Result = (Instance as TWinControl).ClientRect;
		return Result;
	}

	TRect IItem.GetClientRect()
	{
		return GetClientRect();
	}

	protected internal new IItem GetChildren(int Index)
	{
		// Wraps the Index-th entry of Controls through VCLSurface.MySelectItem with this item's
		// designer and surface. Valid indices are 0 to GetChildCount()-1.
		IItem Result = Elrevia.Vcl.Design.Units.VCLSurface.MySelectItem((Instance as TWinControl).get_Controls(Index), Designer, ComponentSurface);
		return Result;
	}

	IItem IInternalItem.GetChildren(int Index)
	{
		return GetChildren(Index);
	}

	protected internal new int GetChildCount()
	{
		// The child count is the control's ControlCount, matching the indices GetChildren accepts.
		int Result = (Instance as TWinControl).ControlCount;
		return Result;
	}

	int IInternalItem.GetChildCount()
	{
		return GetChildCount();
	}

	/// <summary>
	/// Delegates to the control with false as the only argument.
	/// </summary>
	protected internal new void FlipChildren()
	{
		(Instance as TWinControl).FlipChildren(false);
	}

	void IInternalItem.FlipChildren()
	{
		FlipChildren();
	}

	protected internal TWinControl GetWinControl()
	{
		// Returns null rather than throwing when Instance is not a TWinControl.
		TWinControl Result = Instance as TWinControl;
		return Result;
	}

	TWinControl IWinControlAccess.GetWinControl()
	{
		return GetWinControl();
	}
	#endregion

	#region Constructors

	/// <summary>
	/// Default constructor.
	/// </summary>
	public WinControlItem(TWinControl Control, [In] IDesigner Designer, DesignSurface2 ASurface) : base(Control, Designer, ASurface)
	{
	}

	/// <summary>
	/// Static initializer.
	/// </summary>
	static WinControlItem()
	{
		// Forces VCLSurface's class constructor before the first WinControlItem is used.
		RuntimeHelpers.RunClassConstructor(typeof (Elrevia.Vcl.Design.Units.VCLSurface).TypeHandle);
	}
	#endregion

	/// <summary>
	/// From here on, members re-declare ControlItem's methods with `new` and forward to base, so
	/// this class's own explicit IItem/IInternalItem implementations reach the inherited behaviour.
	/// </summary>
	protected internal new IComponentEditor GetEditor()
	{
		IComponentEditor Result = base.GetEditor();
		return Result;
	}

	IComponentEditor IInternalItem.GetEditor()
	{
		return GetEditor();
	}

	protected internal new bool GetMarked()
	{
		bool Result = base.GetMarked();
		return Result;
	}

	bool IInternalItem.GetMarked()
	{
		return GetMarked();
	}

	protected internal new void SetMarked(bool Value)
	{
		base.SetMarked(Value);
	}

	void IInternalItem.SetMarked(bool Value)
	{
		SetMarked(Value);
	}

	/// <summary>
	/// The base version builds a fresh WinControlItem for the parent control on each call.
	/// </summary>
	protected internal new IItem GetParent()
	{
		IItem Result = base.GetParent();
		return Result;
	}

	IItem IItem.GetParent()
	{
		return GetParent();
	}

	IItem IInternalItem.GetParent()
	{
		return GetParent();
	}

	protected internal new void SetParent([In] IItem Item)
	{
		base.SetParent(Item);
	}

	void IInternalItem.SetParent(IItem Item)
	{
		SetParent(Item);
	}

	protected internal new void Show()
	{
		base.Show();
	}

	void IInternalItem.Show()
	{
		Show();
	}

	protected internal new void ZOrder(bool Front)
	{
		base.ZOrder(Front);
	}

	void IInternalItem.ZOrder(bool Front)
	{
		ZOrder(Front);
	}

	protected internal new void Delete()
	{
		base.Delete();
	}

	void IItem.Delete()
	{
		Delete();
	}

	protected internal new TPoint GlobalToLocal([In] TPoint Point)
	{
		TPoint Result = base.GlobalToLocal(Point);
		return Result;
	}

	TPoint IItem.GlobalToLocal(TPoint Point)
	{
		return GlobalToLocal(Point);
	}

	protected internal new TPoint LocalToGlobal([In] TPoint Point)
	{
		TPoint Result = base.LocalToGlobal(Point);
		return Result;
	}

	TPoint IItem.LocalToGlobal(TPoint Point)
	{
		return LocalToGlobal(Point);
	}

	/// <summary>
	/// This overload takes an IItem, so it hides object.Equals only for IItem arguments; comparison
	/// logic lives in the base chain.
	/// </summary>
	protected internal new bool Equals([In] IItem Item)
	{
		bool Result = base.Equals(Item);
		return Result;
	}

	bool IItem.Equals(IItem Item)
	{
		return Equals(Item);
	}

	protected internal new TRect GetBoundsRect()
	{
		TRect Result = base.GetBoundsRect();
		return Result;
	}

	TRect IItem.GetBoundsRect()
	{
		return GetBoundsRect();
	}

	protected internal new TRect GetExtendedRect()
	{
		TRect Result = base.GetExtendedRect();
		return Result;
	}

	TRect IItem.GetExtendedRect()
	{
		return GetExtendedRect();
	}

	protected internal new void SetBoundsRect([In] TRect Value)
	{
		base.SetBoundsRect(Value);
	}

	void IItem.SetBoundsRect(TRect Value)
	{
		SetBoundsRect(Value);
	}

	protected internal new bool Selectable()
	{
		bool Result = base.Selectable();
		return Result;
	}

	bool IItem.Selectable()
	{
		return Selectable();
	}

	protected internal new void ValidateDeletable()
	{
		base.ValidateDeletable();
	}

	void IItem.ValidateDeletable()
	{
		ValidateDeletable();
	}

	protected internal new void Edit()
	{
		base.Edit();
	}

	void IItem.Edit()
	{
		Edit();
	}
}

#endregion

#region Type ControlItem

internal partial class ControlItem : ComponentItemBase, IItem, IInternalItem, IControlAccess
{

	#region Type ControlItemMetaclass

[CLSCompliant(false)]
[ComVisible(false)]
protected internal partial class ControlItemMetaclass : ComponentItemBase.ComponentItemBaseFactory
{
	#region Constructors

	/// <summary>
	/// Initialization constructor.
	/// </summary>
	public ControlItemMetaclass()
	{
		// Links ControlItem's metaclass to the ComponentItemBase factory prototype as its parent,
		// matching the class hierarchy.
		FInstanceTypeHandle = typeof (ControlItem).TypeHandle;
		FClassParent = ComponentItemBase.ComponentItemBaseFactory.ComponentItemBaseFactoryPrototype;
	}

	/// <summary>
	/// Static initializer.
	/// </summary>
	static ControlItemMetaclass()
	{
		// Prototype first, then ControlItem's class constructor, which forces VCLSurface's.
		ControlItemMetaclassPrototype = new ControlItemMetaclass();
		RuntimeHelpers.RunClassConstructor(typeof (ControlItem).TypeHandle);
	}
	#endregion
	#region Overrides

	/// <summary>
	/// Factory matching ControlItem's public constructor; the result is typed as object.
	/// </summary>
	public virtual object CreateInstance(TControl Control, [In] IDesigner Designer, DesignSurface2 ASurface)
	{
		object Result = new ControlItem(Control, Designer, ASurface);
		return Result;
	}
	#endregion
}
#endregion

#region Methods

/// <summary>
/// Redraw requests go straight to the wrapped control.
/// </summary>
protected internal override void Invalidate()
{
	(Instance as TControl).Invalidate();
}

protected internal new TRect GetBoundsRect()
{
	// Bounds come from the control's BoundsRect; the `as` cast yields null, and the property
	// access then throws, if Instance is not a TControl.
	TRect Result = (Instance as TControl).BoundsRect;
	return Result;
}

TRect IItem.GetBoundsRect()
{
	return GetBoundsRect();
}

/// <summary>
/// A new WinControlItem is created for the parent on every call, so two calls return distinct
/// objects. Identity comparison of the results does not match; Equals(IItem) is the comparison the
/// item interfaces provide. A control with no Parent yields null.
/// </summary>
protected internal new IItem GetParent()
{
	IItem Result;

	if ((Instance as TControl).Parent != null)
		Result = new WinControlItem((Instance as TControl).Parent, Designer, ComponentSurface);
	else
		Result = null;
	return Result;
}

IItem IItem.GetParent()
{
	return GetParent();
}

IItem IInternalItem.GetParent()
{
	return GetParent();
}

protected internal new TPoint GlobalToLocal([In] TPoint Point)
{
	// Global points are screen coordinates and local points are the control's client coordinates;
	// ScreenToClient performs the conversion.
	TPoint Result = (Instance as TControl).ScreenToClient(Point);
	return Result;
}

TPoint IItem.GlobalToLocal(TPoint Point)
{
	return GlobalToLocal(Point);
}

protected internal new TPoint LocalToGlobal([In] TPoint Point)
{
	// Inverse of GlobalToLocal: client coordinates to screen coordinates.
	TPoint Result = (Instance as TControl).ClientToScreen(Point);
	return Result;
}

TPoint IItem.LocalToGlobal(TPoint Point)
{
	return LocalToGlobal(Point);
}

protected internal new void SetBoundsRect([In] TRect Value)
{
	(Instance as TControl).BoundsRect = Value;
}

void IItem.SetBoundsRect(TRect Value)
{
	SetBoundsRect(Value);
}

protected internal new void SetParent([In] IItem Item)
{
	(Instance as TControl).Parent = (TWinControl) (Elrevia.Vcl.Design.Units.Designer.ExtractComponent(Item));
}

void IInternalItem.SetParent(IItem Item)
{
	SetParent(Item);
}

protected internal new void Show()
{
	(Instance as TControl).Show();
}

void IInternalItem.Show()
{
	Show();
}

protected internal new void ZOrder(bool Front)
{
	// True brings the control to the front of its siblings; false sends it to the back.
	if (Front)
		GetControl().BringToFront();
	else
		GetControl().SendToBack();
}

void IInternalItem.ZOrder(bool Front)
{
	ZOrder(Front);
}
#endregion

protected internal TControl GetControl()
{
	// Returns null rather than throwing when Instance is not a TControl.
	TControl Result = Instance as TControl;
	return Result;
}

TControl IControlAccess.GetControl()
{
	return GetControl();
}

	#region Constructors

	/// <summary>
	/// Default constructor.
	/// </summary>
	public ControlItem(TControl Control, [In] IDesigner Designer, DesignSurface2 ASurface) : base((System.ComponentModel.Component) Control, Designer)
	{
		// The base class receives the control cast to Component; only the surface is stored here.
		// ControlItem's parent and child wrappers all reuse this ComponentSurface.
		ComponentSurface = ASurface;
	}

	/// <summary>
	/// Static initializer.
	/// </summary>
	static ControlItem()
	{
		// Forces VCLSurface's class constructor before the first ControlItem is used.
		RuntimeHelpers.RunClassConstructor(typeof (Elrevia.Vcl.Design.Units.VCLSurface).TypeHandle);
	}
	#endregion

/// <summary>
/// The remaining members re-declare ComponentItemBase methods with `new` and forward to base, so
/// ControlItem's explicit interface implementations reach that behaviour.
/// </summary>
protected internal new IItem GetChildren(int Index)
{
	IItem Result = base.GetChildren(Index);
	return Result;
}

IItem IInternalItem.GetChildren(int Index)
{
	return GetChildren(Index);
}

protected internal new int GetChildCount()
{
	int Result = base.GetChildCount();
	return Result;
}

int IInternalItem.GetChildCount()
{
	return GetChildCount();
}

protected internal new IComponentEditor GetEditor()
{
	IComponentEditor Result = base.GetEditor();
	return Result;
}

IComponentEditor IInternalItem.GetEditor()
{
	return GetEditor();
}

protected internal new bool GetMarked()
{
	bool Result = base.GetMarked();
	return Result;
}

bool IInternalItem.GetMarked()
{
	return GetMarked();
}

protected internal new void SetMarked(bool Value)
{
	base.SetMarked(Value);
}

void IInternalItem.SetMarked(bool Value)
{
	SetMarked(Value);
}

protected internal new void FlipChildren()
{
	base.FlipChildren();
}

void IInternalItem.FlipChildren()
{
	FlipChildren();
}

/// <summary>
/// Containment here is ComponentItemBase's rule; WinControlItem hides this with its owned-component
/// and parent-chain checks.
/// </summary>
protected internal new bool Contains([In] IItem Item)
{
	bool Result = base.Contains(Item);
	return Result;
}

bool IItem.Contains(IItem Item)
{
	return Contains(Item);
}

protected internal new void Delete()
{
	base.Delete();
}

void IItem.Delete()
{
	Delete();
}

protected internal new bool Equals([In] IItem Item)
{
	bool Result = base.Equals(Item);
	return Result;
}

bool IItem.Equals(IItem Item)
{
	return Equals(Item);
}

protected internal new TRect GetExtendedRect()
{
	TRect Result = base.GetExtendedRect();
	return Result;
}

TRect IItem.GetExtendedRect()
{
	return GetExtendedRect();
}

protected internal new TRect GetClientRect()
{
	TRect Result = base.GetClientRect();
	return Result;
}

TRect IItem.GetClientRect()
{
	return GetClientRect();
}

/// <summary>
/// Container status comes from the base class here; WinControlItem replaces it with the
/// csAcceptsControls test.
/// </summary>
protected internal new bool IsContainer()
{
	bool Result = base.IsContainer();
	return Result;
}

bool IItem.IsContainer()
{
	return IsContainer();
}

protected internal new bool HasSelectableChildren()
{
	bool Result = base.HasSelectableChildren();
	return Result;
}

bool IItem.HasSelectableChildren()
{
	return HasSelectableChildren();
}

protected internal new bool Selectable()
{
	bool Result = base.Selectable();
	return Result;
}

bool IItem.Selectable()
{
	return Selectable();
}

protected internal new void ValidateDeletable()
{
	base.ValidateDeletable();
}

void IItem.ValidateDeletable()
{
	ValidateDeletable();
}

protected internal new void Edit()
{
	base.Edit();
}

void IItem.Edit()
{
	Edit();
}
}
#endregion
}
