/*
 * Container classes built on TList. TObjectList can free its items when they are deleted and can
 * search for an item by class. TComponentList keeps Components and uses a hidden nexus component
 * that is registered for free notification on every non-null item it adds. When such an item is
 * freed elsewhere, the nexus raises OnFreeNotify, and the list then extracts the item, so the list
 * never keeps a reference to a freed component. TClassList stores class references as plain
 * objects and converts them back when they are read. Every class first forces the Unit class
 * constructor in its own static constructor.
 */
using System;
using System.ComponentModel;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Vcl.Classes;
using Elrevia.Delphi;
using TClass = Elrevia.Delphi.ClassReference;
namespace Elrevia.Vcl.Contnrs
{
/// <summary>
/// A TList whose items may belong to the list; ownership is decided by FOwnsObjects, which is read
/// on every notification.
/// </summary>
public class TObjectList : TList
{
	/// <summary>
	/// When true, deleting an item also frees it. Extracting an item never frees it.
	/// </summary>
	internal bool FOwnsObjects;

	[Browsable(false)]
	public bool OwnsObjects
	{
		get {
			return FOwnsObjects;
		}
		set {
			FOwnsObjects = value;
		}
	}

	/// <summary>
	/// Every list change comes through here. The item is freed only when the list owns objects and
	/// the action is lnDeleted, and this happens before the base notification runs.
	/// </summary>
	protected internal override void Notify(object Instance, Elrevia.Vcl.Classes.TListNotification Action)
	{
		if (OwnsObjects && Action == Elrevia.Vcl.Classes.TListNotification.lnDeleted)
		{
			Elrevia.Delphi.TObjectHelper.Free(Instance);
		}
		base.Notify(Instance, Action);
	}

	/// <summary>
	/// The parameterless constructor gives a list that owns its items.
	/// </summary>
	public TObjectList() : base()
	{
		FOwnsObjects = true;
	}

	public TObjectList(bool AOwnsObjects) : base()
	{
		FOwnsObjects = AOwnsObjects;
	}

	/// <summary>
	/// Returns the index of the first item at or after AStartAt that matches AClass, or -1 if none
	/// does. Example: items [A, B, B] with AClass B and AStartAt 0 gives 1. With AStartAt 2 it
	/// gives 2, and with AStartAt 3 it gives -1 at once.
	/// </summary>
	public int FindInstanceOf([TAliasType(typeof(TClass))] Elrevia.Delphi.ClassReference AClass, [System.Runtime.InteropServices.DefaultParameterValue(true)] bool AExact, [System.Runtime.InteropServices.DefaultParameterValue(0)] int AStartAt)
	{
		int result = -1;
		int i = AStartAt;
		int last = Count - 1;
		// An empty list, or a start index past the last item, skips the loop and returns -1.
		if (last >= i)
		{
			do
			{
				// In exact mode only an item whose class equals AClass matches. Otherwise an item
				// of AClass or any class derived from it also matches.
				if (AExact && object.Equals(Elrevia.Delphi.TObjectHelper.ClassType(this[i]), AClass) || !AExact && Elrevia.Delphi.TObjectHelper.InheritsFrom(Elrevia.Delphi.Units.System.ClassOf(this[i]), AClass))
				{
					result = i;
					break;
				}
				i++;
			}
			while (i <= last);
		}
		return result;
	}

	static TObjectList()
	{
		System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
	}
}

/// <summary>
/// A TObjectList of Components. It watches each item it adds through a private nexus, so an item
/// freed outside the list drops out of the list on its own.
/// </summary>
public class TComponentList : TObjectList, IDisposable
{
	/// <summary>
	/// The nexus is created on the first notification and freed by Dispose. Every non-null added
	/// item registers it for free notification.
	/// </summary>
	internal System.ComponentModel.Component FNexus;

	protected internal System.ComponentModel.Component GetItems(int Index)
	{
		// An item that is not a Component reads back as null, because of the as cast.
		return base[Index] as System.ComponentModel.Component;
	}

	protected internal void SetItems(int Index, System.ComponentModel.Component AComponent)
	{
		base[Index] = AComponent;
	}

	/// <summary>
	/// Called by the nexus when a watched component is being freed. The component is taken out with
	/// Extract rather than Remove, and TObjectList frees owned items only on lnDeleted, so the
	/// component is not freed a second time.
	/// </summary>
	protected internal void HandleFreeNotify(object Sender, System.ComponentModel.Component AComponent)
	{
		Extract(AComponent);
	}

	protected internal override void Notify(object Instance, Elrevia.Vcl.Classes.TListNotification Action)
	{
		// The nexus is created lazily and its handler is attached here, so even a list that is
		// never changed holds no nexus.
		if (FNexus == null)
		{
			FNexus = new TComponentListNexus(null);
			(FNexus as TComponentListNexus).set_OnFreeNotify(new TComponentListNexusEvent(HandleFreeNotify));
		}
		switch (Action)
		{
			// An added component registers the nexus to be told when that component is freed.
			case Elrevia.Vcl.Classes.TListNotification.lnAdded:
				if (Instance != null)
				{
					Elrevia.Vcl.Classes.TComponentHelper.FreeNotification(Instance as System.ComponentModel.Component, FNexus);
				}
				break;
			case Elrevia.Vcl.Classes.TListNotification.lnExtracted:
			// Extracted and deleted components both unregister the nexus. This happens before
			// base.Notify may free a deleted, owned item, so the nexus does not report back an
			// item the list is already removing.
			case Elrevia.Vcl.Classes.TListNotification.lnDeleted:
				if (Instance != null)
				{
					Elrevia.Vcl.Classes.TComponentHelper.RemoveFreeNotification(Instance as System.ComponentModel.Component, FNexus);
				}
				break;
		}
		// The base call comes last, so the bookkeeping of the free notification is done before
		// TObjectList frees an owned item.
		base.Notify(Instance, Action);
	}

	/// <summary>
	/// Frees only the nexus and only once; Disposed_ makes a second call do nothing. The items
	/// themselves are not touched here.
	/// </summary>
	public virtual void Dispose()
	{
		if (!Disposed_)
		{
			// FNexus is still null if the list never received a notification.
			Elrevia.Delphi.TObjectHelper.Free(FNexus);
			Disposed_ = true;
		}
	}

	public int Add(System.ComponentModel.Component AComponent)
	{
		return base.Add(AComponent);
	}

	public System.ComponentModel.Component Extract(System.ComponentModel.Component Item)
	{
		return base.Extract(Item) as System.ComponentModel.Component;
	}

	public int Remove(System.ComponentModel.Component AComponent)
	{
		return base.Remove(AComponent);
	}

	public int IndexOf(System.ComponentModel.Component AComponent)
	{
		return base.IndexOf(AComponent);
	}

	public System.ComponentModel.Component First()
	{
		return base.First() as System.ComponentModel.Component;
	}

	public System.ComponentModel.Component Last()
	{
		return base.Last() as System.ComponentModel.Component;
	}

	public void Insert(int Index, System.ComponentModel.Component AComponent)
	{
		base.Insert(Index, AComponent);
	}

	/// <summary>
	/// Guards Dispose so the nexus is freed only once.
	/// </summary>
	protected internal bool Disposed_;

	/// <summary>
	/// The indexer is exported under the name Items and reads and writes items as Components
	/// through GetItems and SetItems.
	/// </summary>
	[System.Runtime.CompilerServices.IndexerName("Items")]
	[Browsable(false)]
	public System.ComponentModel.Component this[int Index] {
		get {
			return GetItems(Index);
		}
		set {
			SetItems(Index, value);
		}
	}

	static TComponentList()
	{
		System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
	}

	public TComponentList() : base()
	{
	}

	public TComponentList(bool AOwnsObjects) : base(AOwnsObjects)
	{
	}
}

internal partial class TComponentListNexus : System.ComponentModel.Component, Elrevia.Vcl.Classes.IVclComponent, Elrevia.Vcl.Classes.IPersistentHelper
{
	/// <summary>
	/// Holds at most one handler. Adding a handler replaces the current one, and removing a handler
	/// clears the field only when the same delegate is passed.
	/// </summary>
	[Browsable(false)]
	public event Elrevia.Vcl.Contnrs.TComponentListNexusEvent OnFreeNotify
	{
		[MethodImpl(MethodImplOptions.Synchronized)]
		add {
			set_OnFreeNotify(value);
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		remove {
			if ((object)get_OnFreeNotify() == (object)value)
			{
				set_OnFreeNotify(null);
			}
		}
	}

	/// <summary>
	/// The single handler that Notification calls when a watched component is removed. The list
	/// that owns the nexus sets it through set_OnFreeNotify.
	/// </summary>
	internal Elrevia.Vcl.Contnrs.TComponentListNexusEvent FOnFreeNotify;

	/// <summary>
	/// An opRemove notification calls the handler first, passing the component that is going away.
	/// The notification is then passed to the normal component handling.
	/// </summary>
	protected internal virtual void Notification(global::System.ComponentModel.Component AComponent, Elrevia.Vcl.Classes.TOperation Operation)
	{
		// Other operations, and notifications that arrive while no handler is set, go only to the
		// helper.
		if (Operation == Elrevia.Vcl.Classes.TOperation.opRemove && (object)FOnFreeNotify != (object)null)
		{
			FOnFreeNotify(this, AComponent);
		}
		Elrevia.Vcl.Classes.TComponentHelper.Notification(this, AComponent, Operation);
	}

	/// <summary>
	/// The IVclComponent entry point forwards to the virtual method, so code that holds the
	/// interface still reaches any override.
	/// </summary>
	void Elrevia.Vcl.Classes.IVclComponent.Notification(System.ComponentModel.Component AComponent, Elrevia.Vcl.Classes.TOperation Operation)
	{
		this.Notification(AComponent, Operation);
	}

	/// <summary>
	/// The getter and the setter lock on the instance, like the event accessors, so changes to the
	/// handler are serialized.
	/// </summary>
	[MethodImpl(MethodImplOptions.Synchronized)]
	public Elrevia.Vcl.Contnrs.TComponentListNexusEvent get_OnFreeNotify()
	{
		return FOnFreeNotify;
	}

	[MethodImpl(MethodImplOptions.Synchronized)]
	public void set_OnFreeNotify(Elrevia.Vcl.Contnrs.TComponentListNexusEvent Value)
	{
		FOnFreeNotify = Value;
	}

	[return: Elrevia.Vcl.Classes.TComponentName]
	protected internal string GetName()
	{
		return Elrevia.Vcl.Classes.TComponentHelper.GetName(this);
	}

	[SpecialName]
	[return: Elrevia.Vcl.Classes.TComponentName]
	public string get_Name()
	{
		return GetName();
	}

	protected internal virtual void SetName([In] [Elrevia.Vcl.Classes.TComponentName] string NewName)
	{
		Elrevia.Vcl.Classes.TComponentHelper.SetName(this, NewName);
	}

	void Elrevia.Vcl.Classes.IVclComponent.SetName(string NewName)
	{
		this.SetName(NewName);
	}

	[SpecialName]
	public void set_Name([In] [Elrevia.Vcl.Classes.TComponentName] string NewName)
	{
		SetName(NewName);
	}

	public bool stored_Name()
	{
		return Elrevia.Vcl.Classes.TComponentHelper.stored_Name(this);
	}

	[return: Variant]
	protected internal object GetTag()
	{
		return Elrevia.Vcl.Classes.TComponentHelper.GetTag(this);
	}

	[Browsable(true)]
	[Variant]
	public object Tag
	{
		[return: Variant]
		get {
			return GetTag();
		}
		[param:Variant]
		set {
			SetTag(value);
		}
	}

	protected internal void SetTag([Variant] object Value)
	{
		Elrevia.Vcl.Classes.TComponentHelper.SetTag(this, Value);
	}

	protected internal void ChangeName([In] [Elrevia.Vcl.Classes.TComponentName] string NewName)
	{
		Elrevia.Vcl.Classes.TComponentHelper.ChangeName(this, NewName);
	}

	protected internal virtual void DefineProperties(Elrevia.Vcl.Classes.TFiler Filer)
	{
		Elrevia.Vcl.Classes.TComponentHelper.DefineProperties(this, Filer);
	}

	void Elrevia.Vcl.Classes.IPersistentHelper.DefineProperties(Elrevia.Vcl.Classes.TFiler Filer)
	{
		this.DefineProperties(Filer);
	}

	protected internal virtual void GetChildren(Elrevia.Vcl.Classes.TGetChildProc Proc, System.ComponentModel.Component Root)
	{
		Elrevia.Vcl.Classes.TComponentHelper.GetChildren(this, Proc, Root);
	}

	void Elrevia.Vcl.Classes.IVclComponent.GetChildren(Elrevia.Vcl.Classes.TGetChildProc Proc, System.ComponentModel.Component Root)
	{
		this.GetChildren(Proc, Root);
	}

	protected internal virtual System.ComponentModel.Component GetChildOwner()
	{
		return Elrevia.Vcl.Classes.TComponentHelper.GetChildOwner(this);
	}

	System.ComponentModel.Component Elrevia.Vcl.Classes.IVclComponent.GetChildOwner()
	{
		return this.GetChildOwner();
	}

	protected internal virtual System.ComponentModel.Component GetChildParent()
	{
		return Elrevia.Vcl.Classes.TComponentHelper.GetChildParent(this);
	}

	System.ComponentModel.Component Elrevia.Vcl.Classes.IVclComponent.GetChildParent()
	{
		return this.GetChildParent();
	}

	protected internal virtual System.MarshalByRefObject GetOwner()
	{
		return Elrevia.Vcl.Classes.TComponentHelper.GetOwner(this);
	}

	System.MarshalByRefObject Elrevia.Vcl.Classes.IPersistentHelper.GetOwner()
	{
		return this.GetOwner();
	}

	protected internal Elrevia.Vcl.Classes.TComponentSite GetSiteObject()
	{
		return Elrevia.Vcl.Classes.TComponentHelper.GetSiteObject(this);
	}

	protected internal void HandleDisposed(object Sender, EventArgs Args)
	{
		Elrevia.Vcl.Classes.TComponentHelper.HandleDisposed(this, Sender, Args);
	}

	protected internal virtual void Loaded()
	{
		Elrevia.Vcl.Classes.TComponentHelper.Loaded(this);
	}

	void Elrevia.Vcl.Classes.IVclComponent.Loaded()
	{
		this.Loaded();
	}

	protected internal virtual void PaletteCreated()
	{
		Elrevia.Vcl.Classes.TComponentHelper.PaletteCreated(this);
	}

	void Elrevia.Vcl.Classes.IVclComponent.PaletteCreated()
	{
		this.PaletteCreated();
	}

	protected internal virtual void ReadState(Elrevia.Vcl.Classes.TReader Reader)
	{
		Elrevia.Vcl.Classes.TComponentHelper.ReadState(this, Reader);
	}

	void Elrevia.Vcl.Classes.IVclComponent.ReadState(Elrevia.Vcl.Classes.TReader Reader)
	{
		this.ReadState(Reader);
	}

	protected internal void SetAncestor(bool Value)
	{
		Elrevia.Vcl.Classes.TComponentHelper.SetAncestor(this, Value);
	}

	protected internal void SetDesigning(bool Value, [System.Runtime.InteropServices.DefaultParameterValue(true)] bool SetChildren)
	{
		Elrevia.Vcl.Classes.TComponentHelper.SetDesigning(this, Value, SetChildren);
	}

	protected internal void SetInline(bool Value)
	{
		Elrevia.Vcl.Classes.TComponentHelper.SetInline(this, Value);
	}

	protected internal void SetDesignInstance(bool Value)
	{
		Elrevia.Vcl.Classes.TComponentHelper.SetDesignInstance(this, Value);
	}

	protected internal virtual void SetChildOrder(System.ComponentModel.Component Child, int Order)
	{
		Elrevia.Vcl.Classes.TComponentHelper.SetChildOrder(this, Child, Order);
	}

	void Elrevia.Vcl.Classes.IVclComponent.SetChildOrder(System.ComponentModel.Component Child, int Order)
	{
		this.SetChildOrder(Child, Order);
	}

	protected internal virtual void Updating()
	{
		Elrevia.Vcl.Classes.TComponentHelper.Updating(this);
	}

	void Elrevia.Vcl.Classes.IVclComponent.Updating()
	{
		this.Updating();
	}

	protected internal virtual void Updated()
	{
		Elrevia.Vcl.Classes.TComponentHelper.Updated(this);
	}

	void Elrevia.Vcl.Classes.IVclComponent.Updated()
	{
		this.Updated();
	}

	protected internal virtual void ValidateRename(System.ComponentModel.Component AComponent, [In] string CurName, [In] string NewName)
	{
		Elrevia.Vcl.Classes.TComponentHelper.ValidateRename(this, AComponent, CurName, NewName);
	}

	void Elrevia.Vcl.Classes.IVclComponent.ValidateRename(System.ComponentModel.Component AComponent, string CurName, string NewName)
	{
		this.ValidateRename(AComponent, CurName, NewName);
	}

	protected internal virtual void ValidateContainer(System.ComponentModel.Component AComponent)
	{
		Elrevia.Vcl.Classes.TComponentHelper.ValidateContainer(this, AComponent);
	}

	void Elrevia.Vcl.Classes.IVclComponent.ValidateContainer(System.ComponentModel.Component AComponent)
	{
		this.ValidateContainer(AComponent);
	}

	protected internal virtual void ValidateInsert(System.ComponentModel.Component AComponent)
	{
		Elrevia.Vcl.Classes.TComponentHelper.ValidateInsert(this, AComponent);
	}

	void Elrevia.Vcl.Classes.IVclComponent.ValidateInsert(System.ComponentModel.Component AComponent)
	{
		this.ValidateInsert(AComponent);
	}

	protected internal virtual void WriteState(Elrevia.Vcl.Classes.TWriter Writer)
	{
		Elrevia.Vcl.Classes.TComponentHelper.WriteState(this, Writer);
	}

	void Elrevia.Vcl.Classes.IVclComponent.WriteState(Elrevia.Vcl.Classes.TWriter Writer)
	{
		this.WriteState(Writer);
	}

	/// <summary>
	/// TComponentHelper.Create is given the owner, which may be null; TComponentList passes null,
	/// so the nexus has no owner.
	/// </summary>
	public TComponentListNexus(System.ComponentModel.Component AOwner) : base()
	{
		Elrevia.Vcl.Classes.TComponentHelper.Create(this, AOwner);
	}

	public void DestroyComponents()
	{
		Elrevia.Vcl.Classes.TComponentHelper.DestroyComponents(this);
	}

	public void Destroying()
	{
		Elrevia.Vcl.Classes.TComponentHelper.Destroying(this);
	}

	public virtual bool ExecuteAction(Elrevia.Vcl.Classes.TBasicAction Action)
	{
		return Elrevia.Vcl.Classes.TComponentHelper.ExecuteAction(this, Action);
	}

	public System.ComponentModel.Component FindComponent([In] string AName)
	{
		return Elrevia.Vcl.Classes.TComponentHelper.FindComponent(this, AName);
	}

	public void FreeNotification(System.ComponentModel.Component AComponent)
	{
		Elrevia.Vcl.Classes.TComponentHelper.FreeNotification(this, AComponent);
	}

	public void RemoveFreeNotification(System.ComponentModel.Component AComponent)
	{
		Elrevia.Vcl.Classes.TComponentHelper.RemoveFreeNotification(this, AComponent);
	}

	public virtual System.ComponentModel.Component GetParentComponent()
	{
		return Elrevia.Vcl.Classes.TComponentHelper.GetParentComponent(this);
	}

	public virtual string GetNamePath()
	{
		return Elrevia.Vcl.Classes.TComponentHelper.GetNamePath(this);
	}

	public virtual bool HasParent()
	{
		return Elrevia.Vcl.Classes.TComponentHelper.HasParent(this);
	}

	public void InsertComponent(System.ComponentModel.Component AComponent)
	{
		Elrevia.Vcl.Classes.TComponentHelper.InsertComponent(this, AComponent);
	}

	public void RemoveComponent(System.ComponentModel.Component AComponent)
	{
		Elrevia.Vcl.Classes.TComponentHelper.RemoveComponent(this, AComponent);
	}

	public virtual void SetParentComponent(System.ComponentModel.Component Value)
	{
		Elrevia.Vcl.Classes.TComponentHelper.SetParentComponent(this, Value);
	}

	public void SetSubComponent(bool IsSubComponent)
	{
		Elrevia.Vcl.Classes.TComponentHelper.SetSubComponent(this, IsSubComponent);
	}

	public virtual bool UpdateAction(Elrevia.Vcl.Classes.TBasicAction Action)
	{
		return Elrevia.Vcl.Classes.TComponentHelper.UpdateAction(this, Action);
	}

	public bool IsImplementorOf([In] object I)
	{
		return Elrevia.Vcl.Classes.TComponentHelper.IsImplementorOf(this, I);
	}

	public bool ReferenceInterface([In] object I, Elrevia.Vcl.Classes.TOperation Operation)
	{
		return Elrevia.Vcl.Classes.TComponentHelper.ReferenceInterface(this, I, Operation);
	}

	public static void ChangeComponentName(System.ComponentModel.Component Instance, [In] string NewName)
	{
		Elrevia.Vcl.Classes.TComponentHelper.ChangeComponentName(Instance, NewName);
	}

	public static void SetComponentParent(System.ComponentModel.Component Instance, System.ComponentModel.Component Parent)
	{
		Elrevia.Vcl.Classes.TComponentHelper.SetComponentParent(Instance, Parent);
	}

	protected internal virtual void AssignTo(MarshalByRefObject Dest)
	{
		Elrevia.Vcl.Classes.TPersistentHelper.AssignTo(this, Dest);
	}

	void Elrevia.Vcl.Classes.IPersistentHelper.AssignTo(MarshalByRefObject Dest)
	{
		this.AssignTo(Dest);
	}

	public virtual void Assign(MarshalByRefObject Source)
	{
		Elrevia.Vcl.Classes.TPersistentHelper.Assign(this, Source);
	}

	public virtual Elrevia.Vcl.Classes.IDesignerNotify GetRootDesigner()
	{
		return Elrevia.Vcl.Classes.TPersistentHelper.GetRootDesigner(this);
	}

	public void Free()
	{
		Elrevia.Delphi.TObjectHelper.Free(this);
	}

	[return: TAliasType(typeof(TClass))]
	public Elrevia.Delphi.ClassReference ClassType()
	{
		return Elrevia.Delphi.TObjectHelper.ClassType(this);
	}

	public static string ClassName(global::Elrevia.Delphi.ClassReference Self)
	{
		return Elrevia.Delphi.TObjectHelper.ClassName(Self);
	}

	public static bool ClassNameIs(global::Elrevia.Delphi.ClassReference Self, [In] string Name)
	{
		return Elrevia.Delphi.TObjectHelper.ClassNameIs(Self, Name);
	}

	[return: TAliasType(typeof(TClass))]
	public static Elrevia.Delphi.ClassReference ClassParent(global::Elrevia.Delphi.ClassReference Self)
	{
		return Elrevia.Delphi.TObjectHelper.ClassParent(Self);
	}

	public static System.Type ClassInfo(global::Elrevia.Delphi.ClassReference Self)
	{
		return Elrevia.Delphi.TObjectHelper.ClassInfo(Self);
	}

	public static bool InheritsFrom(global::Elrevia.Delphi.ClassReference Self, Elrevia.Delphi.ClassReference AClass)
	{
		return Elrevia.Delphi.TObjectHelper.InheritsFrom(Self, AClass);
	}

	public static MemberInfo MethodAddress(global::Elrevia.Delphi.ClassReference Self, [In] string AName)
	{
		return Elrevia.Delphi.TObjectHelper.MethodAddress(Self, AName);
	}

	public static string MethodName(global::Elrevia.Delphi.ClassReference Self, MemberInfo ACode)
	{
		return Elrevia.Delphi.TObjectHelper.MethodName(Self, ACode);
	}

	public object FieldAddress([In] string AName)
	{
		return Elrevia.Delphi.TObjectHelper.FieldAddress(this, AName);
	}

	public void Dispatch(ref object Message)
	{
		Elrevia.Delphi.TObjectHelper.Dispatch(this, ref Message);
	}

	static TComponentListNexus()
	{
		System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
	}

	public TComponentListNexus() : base()
	{
	}
}

/// <summary>
/// A TList of class references. Each reference is stored as an object, and ClassOf turns each
/// stored value back into a class reference when it is read.
/// </summary>
public class TClassList : TList
{
	[return: TAliasType(typeof(TClass))]
	protected internal Elrevia.Delphi.ClassReference GetItems(int Index)
	{
		// Items are kept untyped in the base list, so every read goes through ClassOf.
		return Elrevia.Delphi.Units.System.ClassOf(base[Index]);
	}

	protected internal void SetItems(int Index, [TAliasType(typeof(TClass))] Elrevia.Delphi.ClassReference AClass)
	{
		base[Index] = AClass as object;
	}

	public int Add([TAliasType(typeof(TClass))] Elrevia.Delphi.ClassReference AClass)
	{
		return base.Add(AClass as object);
	}

	[return: TAliasType(typeof(TClass))]
	public Elrevia.Delphi.ClassReference Extract([TAliasType(typeof(TClass))] Elrevia.Delphi.ClassReference Item)
	{
		// The extracted object is converted back through ClassOf, like the other reads.
		return Elrevia.Delphi.Units.System.ClassOf(base.Extract(Item as object));
	}

	public int Remove([TAliasType(typeof(TClass))] Elrevia.Delphi.ClassReference AClass)
	{
		return base.Remove(AClass as object);
	}

	public int IndexOf([TAliasType(typeof(TClass))] Elrevia.Delphi.ClassReference AClass)
	{
		return base.IndexOf(AClass as object);
	}

	[return: TAliasType(typeof(TClass))]
	public Elrevia.Delphi.ClassReference First()
	{
		return Elrevia.Delphi.Units.System.ClassOf(base.First());
	}

	[return: TAliasType(typeof(TClass))]
	public Elrevia.Delphi.ClassReference Last()
	{
		return Elrevia.Delphi.Units.System.ClassOf(base.Last());
	}

	public void Insert(int Index, [TAliasType(typeof(TClass))] Elrevia.Delphi.ClassReference AClass)
	{
		base.Insert(Index, AClass as object);
	}

	[System.Runtime.CompilerServices.IndexerName("Items")]
	[Browsable(false)]
	public Elrevia.Delphi.ClassReference this[int Index] {
		[return: TAliasType(typeof(TClass))]
		get {
			return GetItems(Index);
		}
		[param:TAliasType(typeof(TClass))]
		set {
			SetItems(Index, value);
		}
	}

	static TClassList()
	{
		System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
	}

	public TClassList() : base()
	{
	}
}
}
