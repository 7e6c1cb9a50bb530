/*
 * Gives System.ComponentModel.Component an ownership model: each component can own child
 * components, find them by name, exchange removal notices with other components, carry state and
 * style flags, and stream a packed Left/Top design position. Per-instance state (owner, owned
 * list, sorted name index, free-notification list, flags, design info, tag, name) lives in a
 * TComponentSite kept in the component's Site property and attached lazily by GetSiteObject.
 * Instance methods pass FInstance as Self to static counterparts. Overridable steps such as
 * Notification, ValidateRename and ValidateInsert are called through GetClassHelper and
 * TComponentHelperBase. Create hooks Disposed to HandleDisposed, which tears down the owned tree
 * and detaches from the owner.
 */
using System;
using System.ComponentModel;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;

namespace Elrevia.Vcl
{
/// <summary>
/// Members implemented explicitly for TComponentHelperBase can only be reached through that
/// interface, which is how the static methods here call them on another component's helper via
/// GetClassHelper.
/// </summary>
[TUnitName("Elrevia.Vcl.Classes")]
[CLSCompliant(false)]
[ComVisible(false)]
[TClassHelper(typeof(Component), typeof(TComponentHelperBase))]
public class TComponentHelper : TPersistentHelper, TComponentHelperBase, TPersistentHelperBase
	{public TComponentHelper(){}
	
	
	/// <summary>
	/// A Self that is exactly the Component class, or a plain TClass object, is built with its
	/// parameterless constructor, and Create then attaches the owner and the Disposed handler. Any
	/// other class is built by passing AOwner to its own constructor, so that constructor must
	/// accept an owner argument. The result is null when the created object is not a Component.
	/// </summary>
	public static Component CreateComponent(TClass Self, Component AOwner)
	{
		Component result;
		// The first test matches the Component class itself, and the second matches a class
		// reference whose runtime type is TClass rather than a subclass of it.
		if (object.Equals(Self, Elrevia.Delphi.Units.System.GetClass(typeof(Component).TypeHandle)) || object.Equals(Self.GetType(), typeof(TClass)))
			result = Create(Activator.CreateInstance(Self.InstanceType(), null) as Component, AOwner);
		else
			result = Activator.CreateInstance(Self.InstanceType(), new object[] { AOwner }) as Component;
		return result;
	}/* static TComponentHelper.CreateComponent */
	
	
	/// <summary>
	/// This forwards to the static set_Name, which calls SetName, so an interface rename gets the
	/// same validation and owner-field update as a direct one.
	/// </summary>
	[TMethod(130u)]
	void TComponentHelperBase.set_Name([In] [TComponentName] System.String NewName)
	{
		set_Name(this.FInstance as Component, NewName);
	}/* TComponentHelper.set_Name */
	
	
	[TMethod(129u)]
	public System.Boolean ReferenceInterface([In] [Elrevia.Delphi.IInterface] System.Object I, TOperation Operation)
	{
		System.Boolean result = ReferenceInterface(this.FInstance as Component, I, Operation);
		return result;
	}/* TComponentHelper.ReferenceInterface */
	
	
	[TMethod(129u)]
	public System.Boolean IsImplementorOf([In] [Elrevia.Delphi.IInterface] System.Object I)
	{
		System.Boolean result = IsImplementorOf(this.FInstance as Component, I);
		return result;
	}/* TComponentHelper.IsImplementorOf */
	
	
	[TMethod(130u)]
	System.Boolean TComponentHelperBase.UpdateAction(TBasicAction Action)
	{
		System.Boolean result = UpdateAction(this.FInstance as Component, Action);
		return result;
	}/* TComponentHelper.UpdateAction */
	
	
	[TMethod(129u)]
	public void SetSubComponent(System.Boolean IsSubComponent)
	{
		SetSubComponent(this.FInstance as Component, IsSubComponent);
	}/* TComponentHelper.SetSubComponent */
	
	
	[TMethod(130u)]
	void TComponentHelperBase.SetParentComponent(Component Value)
	{
		SetParentComponent(this.FInstance as Component, Value);
	}/* TComponentHelper.SetParentComponent */
	
	
	[TMethod(129u)]
	public void RemoveComponent(Component AComponent)
	{
		RemoveComponent(this.FInstance as Component, AComponent);
	}/* TComponentHelper.RemoveComponent */
	
	
	[TMethod(129u)]
	public void InsertComponent(Component AComponent)
	{
		InsertComponent(this.FInstance as Component, AComponent);
	}/* TComponentHelper.InsertComponent */
	
	
	[TMethod(130u)]
	System.Boolean TComponentHelperBase.HasParent()
	{
		System.Boolean result = HasParent(this.FInstance as Component);
		return result;
	}/* TComponentHelper.HasParent */
	
	
	[TMethod(130u)]
	System.String TPersistentHelperBase.GetNamePath()
	{
		System.String result = GetNamePath(this.FInstance as Component);
		return result;
	}/* TComponentHelper.GetNamePath */
	
	
	[TMethod(130u)]
	Component TComponentHelperBase.GetParentComponent()
	{
		Component result = GetParentComponent(this.FInstance as Component);
		return result;
	}/* TComponentHelper.GetParentComponent */
	
	
	/// <summary>
	/// This is public so the helper can be used directly in a foreach loop over the owned
	/// components.
	/// </summary>
	[TMethod(129u)]
	public TComponentEnumerator GetEnumerator()
	{
		TComponentEnumerator result = GetEnumerator(this.FInstance as Component);
		return result;
	}/* TComponentHelper.GetEnumerator */
	
	
	[TMethod(129u)]
	public void RemoveFreeNotification(Component AComponent)
	{
		RemoveFreeNotification(this.FInstance as Component, AComponent);
	}/* TComponentHelper.RemoveFreeNotification */
	
	
	[TMethod(129u)]
	public void FreeNotification(Component AComponent)
	{
		FreeNotification(this.FInstance as Component, AComponent);
	}/* TComponentHelper.FreeNotification */
	
	
	[TMethod(129u)]
	public Component FindComponent([In] System.String AName)
	{
		Component result = FindComponent(this.FInstance as Component, AName);
		return result;
	}/* TComponentHelper.FindComponent */
	
	
	[TMethod(130u)]
	System.Boolean TComponentHelperBase.ExecuteAction(TBasicAction Action)
	{
		System.Boolean result = ExecuteAction(this.FInstance as Component, Action);
		return result;
	}/* TComponentHelper.ExecuteAction */
	
	
	[TMethod(129u)]
	public void Destroying()
	{
		Destroying(this.FInstance as Component);
	}/* TComponentHelper.Destroying */
	
	
	[TMethod(129u)]
	public void DestroyComponents()
	{
		DestroyComponents(this.FInstance as Component);
	}/* TComponentHelper.DestroyComponents */
	
	
	[TMethod(130u)]
	void TComponentHelperBase.WriteState(TWriter Writer)
	{
		WriteState(this.FInstance as Component, Writer);
	}/* TComponentHelper.WriteState */
	
	
	[TMethod(130u)]
	void TComponentHelperBase.ValidateInsert(Component AComponent)
	{
		ValidateInsert(this.FInstance as Component, AComponent);
	}/* TComponentHelper.ValidateInsert */
	
	
	[TMethod(130u)]
	void TComponentHelperBase.ValidateContainer(Component AComponent)
	{
		ValidateContainer(this.FInstance as Component, AComponent);
	}/* TComponentHelper.ValidateContainer */
	
	
	[TMethod(130u)]
	void TComponentHelperBase.ValidateRename(Component AComponent, [In] System.String CurName, [In] System.String NewName)
	{
		ValidateRename(this.FInstance as Component, AComponent, CurName, NewName);
	}/* TComponentHelper.ValidateRename */
	
	
	[TMethod(130u)]
	void TComponentHelperBase.Updated()
	{
		Updated(this.FInstance as Component);
	}/* TComponentHelper.Updated */
	
	
	[TMethod(130u)]
	void TComponentHelperBase.Updating()
	{
		Updating(this.FInstance as Component);
	}/* TComponentHelper.Updating */
	
	
	[TMethod(129u)]
	public void SetTag([Variant] System.Object Value)
	{
		SetTag(this.FInstance as Component, Value);
	}/* TComponentHelper.SetTag */
	
	
	[TMethod(130u)]
	void TComponentHelperBase.SetChildOrder(Component Child, System.Int32 Order)
	{
		SetChildOrder(this.FInstance as Component, Child, Order);
	}/* TComponentHelper.SetChildOrder */
	
	
	[TMethod(130u)]
	void TComponentHelperBase.SetName([In] [TComponentName] System.String NewName)
	{
		SetName(this.FInstance as Component, NewName);
	}/* TComponentHelper.SetName */
	
	
	[TMethod(129u)]
	public void SetDesignInstance(System.Boolean Value)
	{
		SetDesignInstance(this.FInstance as Component, Value);
	}/* TComponentHelper.SetDesignInstance */
	
	
	[TMethod(129u)]
	public void SetInline(System.Boolean Value)
	{
		SetInline(this.FInstance as Component, Value);
	}/* TComponentHelper.SetInline */
	
	
	/// <summary>
	/// SetChildren defaults to true, so a caller that omits it changes the whole owned subtree.
	/// </summary>
	[TMethod(129u)]
	public void SetDesigning(System.Boolean Value, [DefaultParameterValue(true)] System.Boolean SetChildren)
	{
		SetDesigning(this.FInstance as Component, Value, SetChildren);
	}/* TComponentHelper.SetDesigning */
	
	
	[TMethod(129u)]
	public void SetAncestor(System.Boolean Value)
	{
		SetAncestor(this.FInstance as Component, Value);
	}/* TComponentHelper.SetAncestor */
	
	
	[TMethod(130u)]
	void TComponentHelperBase.ReadState(TReader Reader)
	{
		ReadState(this.FInstance as Component, Reader);
	}/* TComponentHelper.ReadState */
	
	
	[TMethod(130u)]
	void TComponentHelperBase.PaletteCreated()
	{
		PaletteCreated(this.FInstance as Component);
	}/* TComponentHelper.PaletteCreated */
	
	
	[TMethod(130u)]
	void TComponentHelperBase.Notification(Component AComponent, TOperation Operation)
	{
		Notification(this.FInstance as Component, AComponent, Operation);
	}/* TComponentHelper.Notification */
	
	
	[TMethod(130u)]
	void TComponentHelperBase.Loaded()
	{
		Loaded(this.FInstance as Component);
	}/* TComponentHelper.Loaded */
	
	
	/// <summary>
	/// This instance overload is the delegate that Create subscribes to Component.Disposed. Sender
	/// and Args are passed through unchanged.
	/// </summary>
	[TMethod(129u)]
	public void HandleDisposed(System.Object Sender, System.EventArgs Args)
	{
		HandleDisposed(this.FInstance as Component, Sender, Args);
	}/* TComponentHelper.HandleDisposed */
	
	
	[TMethod(129u)]
	[return: Variant]
	public System.Object GetTag()
	{
		System.Object result = GetTag(this.FInstance as Component);
		return result;
	}/* TComponentHelper.GetTag */
	
	
	[TMethod(129u)]
	public TComponentSite GetSiteObject()
	{
		TComponentSite result = GetSiteObject(this.FInstance as Component);
		return result;
	}/* TComponentHelper.GetSiteObject */
	
	
	[TMethod(130u)]
	System.MarshalByRefObject TPersistentHelperBase.GetOwner()
	{
		System.MarshalByRefObject result = GetOwner(this.FInstance as Component);
		return result;
	}/* TComponentHelper.GetOwner */
	
	
	[TMethod(129u)]
	[return: TComponentName]
	public System.String GetName()
	{
		System.String result = GetName(this.FInstance as Component);
		return result;
	}/* TComponentHelper.GetName */
	
	
	[TMethod(130u)]
	Component TComponentHelperBase.GetChildParent()
	{
		Component result = GetChildParent(this.FInstance as Component);
		return result;
	}/* TComponentHelper.GetChildParent */
	
	
	[TMethod(130u)]
	Component TComponentHelperBase.GetChildOwner()
	{
		Component result = GetChildOwner(this.FInstance as Component);
		return result;
	}/* TComponentHelper.GetChildOwner */
	
	
	[TMethod(130u)]
	void TComponentHelperBase.GetChildren(TGetChildProc Proc, Component Root)
	{
		GetChildren(this.FInstance as Component, Proc, Root);
	}/* TComponentHelper.GetChildren */
	
	
	[TMethod(130u)]
	void TPersistentHelperBase.DefineProperties(TFiler Filer)
	{
		DefineProperties(this.FInstance as Component, Filer);
	}/* TComponentHelper.DefineProperties */
	
	
	[TMethod(129u)]
	public void ChangeName([In] [TComponentName] System.String NewName)
	{
		ChangeName(this.FInstance as Component, NewName);
	}/* TComponentHelper.ChangeName */
	
	
	[TMethod(129u)]
	public void WriteTop(TWriter Writer)
	{
		WriteTop(this.FInstance as Component, Writer);
	}/* TComponentHelper.WriteTop */
	
	
	[TMethod(129u)]
	public void WriteLeft(TWriter Writer)
	{
		WriteLeft(this.FInstance as Component, Writer);
	}/* TComponentHelper.WriteLeft */
	
	
	[TMethod(129u)]
	public void SetReference(System.Boolean Enable)
	{
		SetReference(this.FInstance as Component, Enable);
	}/* TComponentHelper.SetReference */
	
	
	[TMethod(129u)]
	public void SetDesignInfo(System.Int32 Value)
	{
		SetDesignInfo(this.FInstance as Component, Value);
	}/* TComponentHelper.SetDesignInfo */
	
	
	[TMethod(129u)]
	public void SetFFreeNotifies(TList Value)
	{
		SetFFreeNotifies(this.FInstance as Component, Value);
	}/* TComponentHelper.SetFFreeNotifies */
	
	
	[TMethod(129u)]
	public void SetComponentIndex(System.Int32 Value)
	{
		SetComponentIndex(this.FInstance as Component, Value);
	}/* TComponentHelper.SetComponentIndex */
	
	
	[TMethod(129u)]
	public void SetComponentState(TComponentState Value)
	{
		SetComponentState(this.FInstance as Component, Value);
	}/* TComponentHelper.SetComponentState */
	
	
	[TMethod(129u)]
	public void SetComponentStyle(TComponentStyle Value)
	{
		SetComponentStyle(this.FInstance as Component, Value);
	}/* TComponentHelper.SetComponentStyle */
	
	
	[TMethod(129u)]
	public void RemoveNotification(Component AComponent)
	{
		RemoveNotification(this.FInstance as Component, AComponent);
	}/* TComponentHelper.RemoveNotification */
	
	
	[TMethod(129u)]
	public void Remove(Component AComponent)
	{
		Remove(this.FInstance as Component, AComponent);
	}/* TComponentHelper.Remove */
	
	
	[TMethod(129u)]
	public void ReadTop(TReader Reader)
	{
		ReadTop(this.FInstance as Component, Reader);
	}/* TComponentHelper.ReadTop */
	
	
	[TMethod(129u)]
	public void ReadLeft(TReader Reader)
	{
		ReadLeft(this.FInstance as Component, Reader);
	}/* TComponentHelper.ReadLeft */
	
	
	[TMethod(129u)]
	public void Insert(Component AComponent)
	{
		Insert(this.FInstance as Component, AComponent);
	}/* TComponentHelper.Insert */
	
	
	[TMethod(129u)]
	public Component GetSelfOwner()
	{
		Component result = GetSelfOwner(this.FInstance as Component);
		return result;
	}/* TComponentHelper.GetSelfOwner */
	
	
	[TMethod(129u)]
	public TList GetFFreeNotifies()
	{
		TList result = GetFFreeNotifies(this.FInstance as Component);
		return result;
	}/* TComponentHelper.GetFFreeNotifies */
	
	
	[TMethod(129u)]
	public System.Int32 GetDesignInfo()
	{
		System.Int32 result = GetDesignInfo(this.FInstance as Component);
		return result;
	}/* TComponentHelper.GetDesignInfo */
	
	
	[TMethod(129u)]
	public TComponentStyle GetComponentStyle()
	{
		TComponentStyle result = GetComponentStyle(this.FInstance as Component);
		return result;
	}/* TComponentHelper.GetComponentStyle */
	
	
	[TMethod(129u)]
	public TComponentState GetComponentState()
	{
		TComponentState result = GetComponentState(this.FInstance as Component);
		return result;
	}/* TComponentHelper.GetComponentState */
	
	
	[TMethod(129u)]
	public System.Int32 GetComponentIndex()
	{
		System.Int32 result = GetComponentIndex(this.FInstance as Component);
		return result;
	}/* TComponentHelper.GetComponentIndex */
	
	
	[TMethod(129u)]
	public System.Int32 GetComponentCount()
	{
		System.Int32 result = GetComponentCount(this.FInstance as Component);
		return result;
	}/* TComponentHelper.GetComponentCount */
	
	
	[TMethod(129u)]
	public Component GetComponents(System.Int32 Index)
	{
		Component result = GetComponents(this.FInstance as Component, Index);
		return result;
	}/* TComponentHelper.GetComponents */
	
	
	/// <summary>
	/// Owned components are kept in FComponents, which stays null until the first Insert. With no
	/// list, any Index is reported through TList.Error with SListIndexError.
	/// </summary>
	[TMethod(32u)]
	public static Component GetComponents(Component Self, System.Int32 Index)
	{
		TComponentSite S = GetSiteObject(Self);
		if (S.FComponents == null)
			TList.Error(TList.TErrorKind.ListError, Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Units.RTLConsts), "Elrevia.Vcl.RTLConsts:SListIndexError"), Index);
		Component result = S.FComponents[Index] as Component;
		return result;
	}/* static TComponentHelper.GetComponents */
	
	
	[TMethod(32u)]
	public static System.Int32 GetComponentCount(Component Self)
	{
		TComponentSite S = GetSiteObject(Self);
		// A null list counts as zero. Insert creates the list only on demand, and Remove drops it
		// once it is empty.
		System.Int32 result = S.FComponents != null ? S.FComponents.Count : 0;
		return result;
	}/* static TComponentHelper.GetComponentCount */
	
	
	/// <summary>
	/// This finds Self's position in its owner's list. The result is -1 when there is no owner or
	/// the owner has no list; otherwise it is whatever IndexOf returns.
	/// </summary>
	[TMethod(32u)]
	public static System.Int32 GetComponentIndex(Component Self)
	{
		TComponentSite S;
		System.Int32 result = -1;
		if (get_Owner(Self) != null)
		{
			S = GetSiteObject(get_Owner(Self));
			if (S.FComponents != null)
				result = S.FComponents.IndexOf(Self);
		}
		
		return result;
	}/* static TComponentHelper.GetComponentIndex */
	
	
	[TMethod(32u)]
	public static TComponentState GetComponentState(Component Self)
	{
		TComponentState result = GetSiteObject(Self).FComponentState;
		return result;
	}/* static TComponentHelper.GetComponentState */
	
	
	[TMethod(32u)]
	public static TComponentStyle GetComponentStyle(Component Self)
	{
		TComponentStyle result = GetSiteObject(Self).FComponentStyle;
		return result;
	}/* static TComponentHelper.GetComponentStyle */
	
	
	[TMethod(32u)]
	public static System.Int32 GetDesignInfo(Component Self)
	{
		System.Int32 result = GetSiteObject(Self).FDesignInfo;
		return result;
	}/* static TComponentHelper.GetDesignInfo */
	
	
	[TMethod(32u)]
	public static TList GetFFreeNotifies(Component Self)
	{
		TList result = GetSiteObject(Self).FFreeNotifies;
		return result;
	}/* static TComponentHelper.GetFFreeNotifies */
	
	
	[TMethod(32u)]
	public static Component GetSelfOwner(Component Self)
	{
		// This reads the owner back-reference that Insert sets and Remove clears. get_Owner is
		// built on it.
		Component result = GetSiteObject(Self).FOwner;
		return result;
	}/* static TComponentHelper.GetSelfOwner */
	
	
	/// <summary>
	/// This is low-level linking with no validation, notification or field update; InsertComponent
	/// wraps it with those steps. The sorted name index is updated only if FindComponent has
	/// already built it, and otherwise stays unbuilt.
	/// </summary>
	[TMethod(32u)]
	public static void Insert(Component Self, Component AComponent)
	{
		TComponentSite S = GetSiteObject(Self);
		if (S.FComponents == null)
			S.FComponents = new TList();
		S.FComponents.Add(AComponent);
		if (S.FSortedComponents != null)
			S.AddSortedComponent(AComponent);
		TComponentSite C = GetSiteObject(AComponent);
		C.FOwner = Self;
	}/* static TComponentHelper.Insert */
	
	
	[TMethod(32u)]
	public static void ReadLeft(Component Self, TReader Reader)
	{
		TComponentSite S = GetSiteObject(Self);
		// FDesignInfo keeps Left in its high 16 bits and Top in its low 16 bits. The mask keeps
		// Top and the read value is shifted into the high half. Example: with FDesignInfo 7 (Top
		// 7), reading 10 gives 7 | 655360 = 655367, which is Left 10 and Top 7.
		S.FDesignInfo = S.FDesignInfo & 65535 | Reader.ReadInteger() << 16;
	}/* static TComponentHelper.ReadLeft */
	
	
	[TMethod(32u)]
	public static void ReadTop(Component Self, TReader Reader)
	{
		TComponentSite S = GetSiteObject(Self);
		// -65536 masks out the low half so Left is kept. The read value is cut to 16 bits so a
		// large or negative number cannot overwrite Left. Example: 655367 with 20 read gives
		// 655360 | 20 = 655380.
		S.FDesignInfo = S.FDesignInfo & -65536 | Reader.ReadInteger() & 65535;
	}/* static TComponentHelper.ReadTop */
	
	
	[TMethod(32u)]
	public static void Remove(Component Self, Component AComponent)
	{
		// The child's owner link is cleared before the lists change.
		TComponentSite C = GetSiteObject(AComponent);
		C.FOwner = null;
		TComponentSite S = GetSiteObject(Self);
		System.Int32 Count = S.FComponents.Count;
		if (Count > 0)
		{
			// Removing the last entry takes a direct Delete, which is the case DestroyComponents
			// produces because it frees children from the end. Other positions are searched from
			// the start.
			if (object.Equals(S.FComponents[Count - 1], AComponent))
				S.FComponents.Delete(Count - 1);
			else
			{
				TList Components = S.FComponents;
				Components.RemoveItem(AComponent, TList.TDirection.FromBeginning);
			}
			
			// The sorted index is a separate list, so the component must also be removed there
			// when the index exists.
			if (S.FSortedComponents != null)
			{
				TList SortedComponents = S.FSortedComponents;
				SortedComponents.RemoveItem(AComponent, TList.TDirection.FromBeginning);
			}
		}
		
		// When the last child has gone, both lists are released and set to null. GetComponentCount
		// then reports 0, and FindComponent rebuilds the sorted index the next time it is needed.
		if (S.FComponents.Count == 0)
		{
			S.FSortedComponents.Free();
			S.FSortedComponents = null;
			S.FComponents.Free();
			S.FComponents = null;
		}
		
	}/* static TComponentHelper.Remove */
	
	
	/// <summary>
	/// This removes only one direction of a free-notification link; RemoveFreeNotification calls it
	/// twice. The list is released when it empties, so FFreeNotifies is either null or non-empty.
	/// </summary>
	[TMethod(32u)]
	public static void RemoveNotification(Component Self, Component AComponent)
	{
		TComponentSite S = GetSiteObject(Self);
		if (S.FFreeNotifies != null)
		{
			TList FreeNotifies = S.FFreeNotifies;
			FreeNotifies.RemoveItem(AComponent, TList.TDirection.FromBeginning);
			if (S.FFreeNotifies.Count == 0)
			{
				S.FFreeNotifies.Free();
				S.FFreeNotifies = null;
			}
			
		}
		
	}/* static TComponentHelper.RemoveNotification */
	
	
	[TMethod(32u)]
	public static void SetComponentStyle(Component Self, TComponentStyle Value)
	{
		GetSiteObject(Self).FComponentStyle = Value;
	}/* static TComponentHelper.SetComponentStyle */
	
	
	[TMethod(32u)]
	public static void SetComponentState(Component Self, TComponentState Value)
	{
		GetSiteObject(Self).FComponentState = Value;
	}/* static TComponentHelper.SetComponentState */
	
	
	/// <summary>
	/// This reorders Self inside its owner's list and expects Self to have an owner. Value is
	/// clamped to the list's range. Example: with three children, Self at 0 and Value 5, Value is
	/// clamped to 2; after Delete the list has two items and Insert at 2 appends Self last. The
	/// sorted index is left as it is because only positions change, not names.
	/// </summary>
	[TMethod(32u)]
	public static void SetComponentIndex(Component Self, System.Int32 Value)
	{
		TComponentSite C = GetSiteObject(Self);
		TList L = GetSiteObject(get_Owner(Self)).FComponents;
		System.Int32 CurIndex = L.IndexOf(Self);
		// If Self is not found in the owner's list, nothing happens.
		if (CurIndex >= 0)
		{
			System.Int32 Count = L.Count;
			if (Value < 0)
				Value = 0;
			if (Value >= Count)
				Value = Count - 1;
			if (Value != CurIndex)
			{
				L.Delete(CurIndex);
				L.Insert(Value, Self);
			}
			
		}
		
	}/* static TComponentHelper.SetComponentIndex */
	
	
	[TMethod(32u)]
	public static void SetFFreeNotifies(Component Self, TList Value)
	{
		GetSiteObject(Self).FFreeNotifies = Value;
	}/* static TComponentHelper.SetFFreeNotifies */
	
	
	[TMethod(32u)]
	public static void SetDesignInfo(Component Self, System.Int32 Value)
	{
		GetSiteObject(Self).FDesignInfo = Value;
	}/* static TComponentHelper.SetDesignInfo */
	
	
	/// <summary>
	/// The owner is searched by reflection for a field named like Self. With Enable the field is
	/// pointed at Self; without it the field is cleared. If there is no owner, no name or no
	/// matching field, nothing changes.
	/// </summary>
	[TMethod(32u)]
	public static void SetReference(Component Self, System.Boolean Enable)
	{
		if (get_Owner(Self) != null)
		{
			System.Reflection.FieldInfo Field = TObjectHelper.FieldAddress(get_Owner(Self), get_Name(Self)) as System.Reflection.FieldInfo;
			if (Field != null)
				if (Enable)
					Field.SetValue(get_Owner(Self), Self);
				else
					Field.SetValue(get_Owner(Self), null);
			
		}
		
	}/* static TComponentHelper.SetReference */
	
	
	[TMethod(32u)]
	public static void WriteLeft(Component Self, TWriter Writer)
	{
		TComponentSite S = GetSiteObject(Self);
		// The unsigned shift stops sign extension. Example: Left 40000 makes FDesignInfo negative
		// as an int; a signed shift by 16 would give -25536, while this gives 40000.
		Writer.WriteInteger((System.Int32) ((System.UInt32) S.FDesignInfo >> 16));
	}/* static TComponentHelper.WriteLeft */
	
	
	[TMethod(32u)]
	public static void WriteTop(Component Self, TWriter Writer)
	{
		TComponentSite S = GetSiteObject(Self);
		// Only the low 16 bits are written, which is the Top value that ReadTop restores.
		Writer.WriteInteger(S.FDesignInfo & 65535);
	}/* static TComponentHelper.WriteTop */
	
	
	/// <summary>
	/// The get_ and set_ pairs from here on are property accessors that simply call the matching
	/// Get and Set methods.
	/// </summary>
	[SpecialName]
	public static TComponentState get_FComponentState(Component Self)
	{
		TComponentState result = GetComponentState(Self);
		return result;
	}/* static TComponentHelper.get_FComponentState */
	
	
	[SpecialName]
	public static void set_FComponentState(Component Self, TComponentState Value)
	{
		SetComponentState(Self, Value);
	}/* static TComponentHelper.set_FComponentState */
	
	
	[SpecialName]
	public static TList get_FFreeNotifies(Component Self)
	{
		TList result = GetFFreeNotifies(Self);
		return result;
	}/* static TComponentHelper.get_FFreeNotifies */
	
	
	[SpecialName]
	public static void set_FFreeNotifies(Component Self, TList Value)
	{
		SetFFreeNotifies(Self, Value);
	}/* static TComponentHelper.set_FFreeNotifies */
	
	
	[SpecialName]
	public static TComponentStyle get_FComponentStyle(Component Self)
	{
		TComponentStyle result = GetComponentStyle(Self);
		return result;
	}/* static TComponentHelper.get_FComponentStyle */
	
	
	[SpecialName]
	public static void set_FComponentStyle(Component Self, TComponentStyle Value)
	{
		SetComponentStyle(Self, Value);
	}/* static TComponentHelper.set_FComponentStyle */
	
	
	/// <summary>
	/// This renames without validation and without updating the owner's field; SetName adds both.
	/// If the owner has a sorted index, Self is removed and re-added so its position follows the
	/// new name and FindComponent keeps working.
	/// </summary>
	[TMethod(32u)]
	public static void ChangeName(Component Self, [In] [TComponentName] System.String NewName)
	{
		TComponentSite S = GetSiteObject(Self);
		S.Name = NewName;
		if (S.FOwner != null && GetSiteObject(S.FOwner).FSortedComponents != null)
		{
			GetSiteObject(S.FOwner).RemoveSortedComponent(Self);
			GetSiteObject(S.FOwner).AddSortedComponent(Self);
		}
		
	}/* static TComponentHelper.ChangeName */
	
	
	/// <summary>
	/// Left and Top are streamed as extra properties only when they differ from the ancestor's
	/// values. With no ancestor they are compared against 0. Example: DesignInfo 655367 with no
	/// ancestor writes both Left (10) and Top (7). An ancestor with Left 10 leaves only Top
	/// written.
	/// </summary>
	[TMethod(33u)]
	public static void DefineProperties(Component Self, TFiler Filer)
	{
		System.Int32 AncestorDesignInfo = 
			0, DesignInfo = GetSiteObject(Self).FDesignInfo;
		Component Ancestor = Filer.Ancestor as Component;
		if (Ancestor != null)
			AncestorDesignInfo = GetSiteObject(Ancestor).FDesignInfo;
		// The reader and writer delegates are bound to Self's helper instance from
		// GetHelperInstance. That helper's ReadLeft and WriteLeft then forward to the static
		// versions using its FInstance.
		Filer.DefineProperty("Left", new TReaderProc(((TComponentHelper) Elrevia.Delphi.Units.System.GetHelperInstance(Self, typeof(TComponentHelper))).ReadLeft), new TWriterProc(((TComponentHelper) Elrevia.Delphi.Units.System.GetHelperInstance(Self, typeof(TComponentHelper))).WriteLeft), !((System.UInt32) DesignInfo >> 16 == (System.UInt32) AncestorDesignInfo >> 16));
		Filer.DefineProperty("Top", new TReaderProc(((TComponentHelper) Elrevia.Delphi.Units.System.GetHelperInstance(Self, typeof(TComponentHelper))).ReadTop), new TWriterProc(((TComponentHelper) Elrevia.Delphi.Units.System.GetHelperInstance(Self, typeof(TComponentHelper))).WriteTop), !((DesignInfo & 65535) == (AncestorDesignInfo & 65535)));
	}/* static TComponentHelper.DefineProperties */
	
	
	/// <summary>
	/// Reports no children at this level.
	/// </summary>
	[TMethod(33u)]
	public static void GetChildren(Component Self, TGetChildProc Proc, Component Root)
	{}/* static TComponentHelper.GetChildren */
	
	
	/// <summary>
	/// Returns null, so no child owner is named at this level.
	/// </summary>
	[TMethod(33u)]
	public static Component GetChildOwner(Component Self)
	{
		Component result = null;
		return result;
	}/* static TComponentHelper.GetChildOwner */
	
	
	/// <summary>
	/// Reports Self as the parent of its children at this level.
	/// </summary>
	[TMethod(33u)]
	public static Component GetChildParent(Component Self)
	{
		Component result = Self;
		return result;
	}/* static TComponentHelper.GetChildParent */
	
	
	[TMethod(32u)]
	[return: TComponentName]
	public static System.String GetName(Component Self)
	{
		System.String result = GetSiteObject(Self).FName;
		return result;
	}/* static TComponentHelper.GetName */
	
	
	[TMethod(33u)]
	public static System.MarshalByRefObject GetOwner(Component Self)
	{
		System.MarshalByRefObject result = get_Owner(Self);
		return result;
	}/* static TComponentHelper.GetOwner */
	
	
	/// <summary>
	/// The site is created the first time it is needed and stored in Self.Site. Most state
	/// accessors in this class go through here, so a component gets a site as soon as any of them
	/// is used.
	/// </summary>
	[TMethod(32u)]
	public static TComponentSite GetSiteObject(Component Self)
	{
		if (Self.Site == null)
			Self.Site = new TComponentSite(Self, null);
		TComponentSite result = 
			Self.Site is TComponentSite ? (TComponentSite) Self.Site : new TComponentSite(Self, null);
		return result;
	}/* static TComponentHelper.GetSiteObject */
	
	
	[TMethod(32u)]
	[return: Variant]
	public static System.Object GetTag(Component Self)
	{
		System.Object result = GetSiteObject(Self).FTag;
		return result;
	}/* static TComponentHelper.GetTag */
	
	
	/// <summary>
	/// The order here matters. Destroying first flags the whole owned subtree with csDestroying.
	/// Each linked component is then sent opRemove, taken from the end of the list. That receiver's
	/// Notification calls RemoveFreeNotification, which removes it from Self's list, so the loop
	/// shrinks and ends when the list is released to null. Children are freed next, and Self is
	/// detached from its owner last.
	/// </summary>
	[TMethod(32u)]
	public static void HandleDisposed(Component Self, System.Object Sender, System.EventArgs Args)
	{
		Destroying(Self);
		if (get_FFreeNotifies(Self) != null)
			while (get_FFreeNotifies(Self) != null && get_FFreeNotifies(Self).Count > 0)
				(Elrevia.Delphi.Units.System.GetClassHelper(get_FFreeNotifies(Self)[get_FFreeNotifies(Self).Count - 1] as Component, typeof(TComponentHelper)) as TComponentHelperBase).Notification(Self, TOperation.opRemove);
		DestroyComponents(Self);
		if (get_Owner(Self) != null)
			RemoveComponent(get_Owner(Self), Self);
	}/* static TComponentHelper.HandleDisposed */
	
	
	/// <summary>
	/// Clearing csLoading marks the end of streaming in; the other flags are kept.
	/// </summary>
	[TMethod(33u)]
	public static void Loaded(Component Self)
	{
		set_FComponentState(Self, get_FComponentState(Self) & ~TComponentState.csLoading);
	}/* static TComponentHelper.Loaded */
	
	
	/// <summary>
	/// For opRemove, the mutual free-notification link with AComponent is dropped before the notice
	/// is passed on. Every owned component is then notified, starting from the last.
	/// </summary>
	[TMethod(33u)]
	public static void Notification(Component Self, Component AComponent, TOperation Operation)
	{
		if (Operation == TOperation.opRemove && AComponent != null)
			RemoveFreeNotification(Self, AComponent);
		TComponentSite S = GetSiteObject(Self);
		if (S.FComponents != null)
		{
			System.Int32 i = S.FComponents.Count - 1;
			if (i >= 0)
				do
				{
					(Elrevia.Delphi.Units.System.GetClassHelper(S.FComponents[i] as Component, typeof(TComponentHelper)) as TComponentHelperBase).Notification(AComponent, Operation);
					i--;
					// A callee may remove owned components during the loop. The index is clamped
					// to the new count so it stays in range. Example: with three children, after
					// notifying index 2 the index becomes 1; if two children were removed, it is
					// clamped to 0.
					if (i >= S.FComponents.Count)
						i = S.FComponents.Count - 1;
				}
				while (i >= 0);
			
		}
		
	}/* static TComponentHelper.Notification */
	
	
	[TMethod(33u)]
	public static void PaletteCreated(Component Self)
	{}/* static TComponentHelper.PaletteCreated */
	
	
	/// <summary>
	/// Property data is read by the reader itself, with Self as the target.
	/// </summary>
	[TMethod(33u)]
	public static void ReadState(Component Self, TReader Reader)
	{
		Reader.ReadData(Self);
	}/* static TComponentHelper.ReadState */
	
	
	/// <summary>
	/// The csAncestor flag is set or cleared on Self and then, recursively, on every component in
	/// the owned tree.
	/// </summary>
	[TMethod(32u)]
	public static void SetAncestor(Component Self, System.Boolean Value)
	{
		if (Value)
			set_FComponentState(Self, get_FComponentState(Self) | TComponentState.csAncestor);
		else
			set_FComponentState(Self, get_FComponentState(Self) & ~TComponentState.csAncestor);
		System.Int32 Last = get_ComponentCount(Self) - 1;
		for (System.Int32 Index = 0; Index <= Last; Index++)
			SetAncestor(get_Components(Self, Index), Value);
		
	}/* static TComponentHelper.SetAncestor */
	
	
	/// <summary>
	/// When SetChildren is false only Self changes. The recursive calls pass true, so once
	/// recursion starts the whole subtree follows.
	/// </summary>
	[TMethod(32u)]
	public static void SetDesigning(Component Self, System.Boolean Value, [DefaultParameterValue(true)] System.Boolean SetChildren)
	{
		if (Value)
			set_FComponentState(Self, get_FComponentState(Self) | TComponentState.csDesigning);
		else
			set_FComponentState(Self, get_FComponentState(Self) & ~TComponentState.csDesigning);
		if (SetChildren)
		{
			System.Int32 Last = get_ComponentCount(Self) - 1;
			for (System.Int32 Index = 0; Index <= Last; Index++)
				SetDesigning(get_Components(Self, Index), Value, true);
		}
		
	}/* static TComponentHelper.SetDesigning */
	
	
	[TMethod(32u)]
	public static void SetInline(Component Self, System.Boolean Value)
	{
		if (Value)
			set_FComponentState(Self, get_FComponentState(Self) | TComponentState.csInline);
		else
			set_FComponentState(Self, get_FComponentState(Self) & ~TComponentState.csInline);
	}/* static TComponentHelper.SetInline */
	
	
	[TMethod(32u)]
	public static void SetDesignInstance(Component Self, System.Boolean Value)
	{
		if (Value)
			set_FComponentState(Self, get_FComponentState(Self) | TComponentState.csDesignInstance);
		else
			set_FComponentState(Self, get_FComponentState(Self) & ~TComponentState.csDesignInstance);
	}/* static TComponentHelper.SetDesignInstance */
	
	
	/// <summary>
	/// Nothing happens when the name is unchanged under a case-sensitive compare. An empty name
	/// skips the identifier check, while any other name must be a valid identifier or
	/// EComponentError is raised.
	/// </summary>
	[TMethod(33u)]
	public static void SetName(Component Self, [In] [TComponentName] System.String NewName)
	{
		if (Elrevia.Delphi.Units.System.CompareStr(get_Name(Self), NewName) != 0)
		{
			if (Elrevia.Delphi.Units.System.CompareStr(NewName, "") != 0 && !Elrevia.Vcl.Units.SysUtils.IsValidIdent(NewName, false))
				throw EComponentError.CreateFmt(EComponentError.TErrorKind.ComponentError, Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Units.RTLConsts), "Elrevia.Vcl.RTLConsts:SInvalidName"), new System.Object[] { NewName });
			// An owned component is validated by its owner. An unowned one validates itself with a
			// null component, which skips the duplicate-name check in ValidateRename.
			if (get_Owner(Self) != null)
				(Elrevia.Delphi.Units.System.GetClassHelper(get_Owner(Self), typeof(TComponentHelper)) as TComponentHelperBase).ValidateRename(Self, get_Name(Self), NewName);
			else
				(Elrevia.Delphi.Units.System.GetClassHelper(Self, typeof(TComponentHelper)) as TComponentHelperBase).ValidateRename(null, get_Name(Self), NewName);
			// The owner's field for the old name is cleared before the rename, and the field
			// matching the new name is set after it. Reversing these steps would leave the wrong
			// field pointing at Self.
			SetReference(Self, false);
			ChangeName(Self, NewName);
			SetReference(Self, true);
		}
		
	}/* static TComponentHelper.SetName */
	
	
	[TMethod(33u)]
	public static void SetChildOrder(Component Self, Component Child, System.Int32 Order)
	{}/* static TComponentHelper.SetChildOrder */
	
	
	/// <summary>
	/// The tag is stored as-is in the site, and GetTag returns it unchanged.
	/// </summary>
	[TMethod(32u)]
	public static void SetTag(Component Self, [Variant] System.Object Value)
	{
		GetSiteObject(Self).FTag = Value;
	}/* static TComponentHelper.SetTag */
	
	
	[TMethod(33u)]
	public static void Updating(Component Self)
	{
		set_FComponentState(Self, get_FComponentState(Self) | TComponentState.csUpdating);
	}/* static TComponentHelper.Updating */
	
	
	[TMethod(33u)]
	public static void Updated(Component Self)
	{
		set_FComponentState(Self, get_FComponentState(Self) & ~TComponentState.csUpdating);
	}/* static TComponentHelper.Updated */
	
	
	[TMethod(37u)]
	public static void UpdateRegistry(TClass Self, System.Boolean Register, [In] System.String ClassID, [In] System.String ProgID)
	{}/* static TComponentHelper.UpdateRegistry */
	
	
	/// <summary>
	/// A duplicate is rejected only when AComponent is owned by Self, its name actually changes
	/// under an invariant-locale case-insensitive compare, and FindComponent already finds NewName.
	/// Example: renaming Button1 to button1 skips the lookup, so a case-only change cannot collide
	/// with itself.
	/// </summary>
	[TMethod(33u)]
	public static void ValidateRename(Component Self, Component AComponent, [In] System.String CurName, [In] System.String NewName)
	{
		if (AComponent != null && !Elrevia.Vcl.Units.SysUtils.SameText(CurName, NewName, TLocaleOptions.loInvariantLocale) && object.Equals(get_Owner(AComponent), Self) && FindComponent(Self, NewName) != null)
			throw EComponentError.CreateFmt(EComponentError.TErrorKind.ComponentError, Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Units.RTLConsts), "Elrevia.Vcl.RTLConsts:SDuplicateName"), new System.Object[] { NewName });
		// While designing, the check is also passed up to the owner, so every level of the
		// ownership chain can reject the name.
		if ((get_ComponentState(Self) & TComponentState.csDesigning) != 0 && get_Owner(Self) != null)
			(Elrevia.Delphi.Units.System.GetClassHelper(get_Owner(Self), typeof(TComponentHelper)) as TComponentHelperBase).ValidateRename(AComponent, CurName, NewName);
	}/* static TComponentHelper.ValidateRename */
	
	
	/// <summary>
	/// The direction is inverted: AComponent is asked whether Self may be inserted into it. In
	/// InsertComponent this lets the new owner veto the child.
	/// </summary>
	[TMethod(33u)]
	public static void ValidateContainer(Component Self, Component AComponent)
	{
		(Elrevia.Delphi.Units.System.GetClassHelper(AComponent, typeof(TComponentHelper)) as TComponentHelperBase).ValidateInsert(Self);
	}/* static TComponentHelper.ValidateContainer */
	
	
	/// <summary>
	/// By default any child is accepted.
	/// </summary>
	[TMethod(33u)]
	public static void ValidateInsert(Component Self, Component AComponent)
	{}/* static TComponentHelper.ValidateInsert */
	
	
	/// <summary>
	/// Property data is written by the writer itself, with Self as the source.
	/// </summary>
	[TMethod(33u)]
	public static void WriteState(Component Self, TWriter Writer)
	{
		Writer.WriteData(Self);
	}/* static TComponentHelper.WriteState */
	
	
	/// <summary>
	/// This finishes construction. The style is replaced with csInheritable, Self joins AOwner
	/// through the full InsertComponent path, and HandleDisposed is subscribed so disposing Self
	/// tears down its tree.
	/// </summary>
	[TMethod(41u)]
	public static Component Create(Component Self, Component AOwner)
	{
		set_FComponentStyle(Self, TComponentStyle.csInheritable);
		if (AOwner != null)
			InsertComponent(AOwner, Self);
		Self.Disposed += new EventHandler(((TComponentHelper) Elrevia.Delphi.Units.System.GetHelperInstance(Self, typeof(TComponentHelper))).HandleDisposed);
		Component result = Self;
		return result;
	}/* static TComponentHelper.Create */
	
	
	/// <summary>
	/// The sorted index is freed first. Children are then taken from the end and freed one by one.
	/// The loop ends when Remove drops the emptied list to null.
	/// </summary>
	[TMethod(32u)]
	public static void DestroyComponents(Component Self)
	{
		Component Child;
		TComponentSite S = GetSiteObject(Self);
		System.Object SortedComponents = 
			S.FSortedComponents;
		Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref SortedComponents);
		S.FSortedComponents = SortedComponents as TList;
		while (S.FComponents != null)
		{
			Child = S.FComponents.Last() as Component;
			// A child that holds free-notification links, or any child of a component that is both
			// designing and inline, gets the full RemoveComponent path with notices and
			// owner-field clearing. Any other child is simply unlinked.
			if ((get_FComponentState(Child) & TComponentState.csFreeNotification) != 0 || (S.FComponentState & (TComponentState.csDesigning | TComponentState.csInline)) == (TComponentState.csDesigning | TComponentState.csInline))
				RemoveComponent(Self, Child);
			else
				Remove(Self, Child);
			TObjectHelper.Free(Child);
		}
	}/* static TComponentHelper.DestroyComponents */
	
	
	/// <summary>
	/// The csDestroying flag is checked first, so re-entry or a shared subtree is visited once.
	/// Owned components are then marked depth-first.
	/// </summary>
	[TMethod(32u)]
	public static void Destroying(Component Self)
	{
		TComponentSite S;
		if ((get_FComponentState(Self) & TComponentState.csDestroying) == 0)
		{
			set_FComponentState(Self, get_FComponentState(Self) | TComponentState.csDestroying);
			S = GetSiteObject(Self);
			if (S.FComponents != null)
			{
				System.Int32 Last = S.FComponents.Count - 1;
				for (System.Int32 Index = 0; Index <= Last; Index++)
					Destroying(S.FComponents[Index] as Component);
				
			}
			
		}
		
	}/* static TComponentHelper.Destroying */
	
	
	/// <summary>
	/// The action is executed only if it claims to handle Self; otherwise false is returned and
	/// nothing runs.
	/// </summary>
	[TMethod(33u)]
	public static System.Boolean ExecuteAction(Component Self, TBasicAction Action)
	{
		System.Boolean result = Action.HandlesTarget(Self);
		if (result)
			Action.ExecuteTarget(Self);
		return result;
	}/* static TComponentHelper.ExecuteAction */
	
	
	/// <summary>
	/// An empty name always yields null, and a component with no children finds nothing. The sorted
	/// index is built on the first lookup by copying FComponents and sorting it with
	/// TComponentComparer. Insert, ChangeName and Remove keep it current after that.
	/// </summary>
	[TMethod(32u)]
	public static Component FindComponent(Component Self, [In] System.String AName)
	{
		Component result = null;
		if (Elrevia.Delphi.Units.System.CompareStr(AName, "") != 0)
		{
			TComponentSite S = GetSiteObject(Self);
			if (S.FComponents != null)
			{
				if (S.FSortedComponents == null)
				{
					S.FSortedComponents = new TList();
					S.FSortedComponents.Count = S.FComponents.Count;
					System.Int32 Last = S.FComponents.Count - 1;
					for (System.Int32 Index = 0; Index <= Last; Index++)
						S.FSortedComponents[Index] = S.FComponents[Index];
					
					S.FSortedComponents.SortList(new TComponentComparer());
				}
				
				System.Int32 FoundIndex = 0;
				result = S.FindSortedComponent(AName, ref FoundIndex);
			}
			
		}
		
		return result;
	}/* static TComponentHelper.FindComponent */
	
	
	/// <summary>
	/// The link is made in both directions. Self records AComponent, then the recursive call
	/// records Self in AComponent's list. That call's own recursion stops because the IndexOf check
	/// finds the entry already present. Components sharing a non-null owner are not linked. Self is
	/// flagged csFreeNotification in every case.
	/// </summary>
	[TMethod(32u)]
	public static void FreeNotification(Component Self, Component AComponent)
	{
		if (get_Owner(Self) == null || !object.Equals(get_Owner(AComponent), get_Owner(Self)))
		{
			if (get_FFreeNotifies(Self) == null)
				set_FFreeNotifies(Self, new TList());
			if (get_FFreeNotifies(Self).IndexOf(AComponent) < 0)
			{
				get_FFreeNotifies(Self).Add(AComponent);
				FreeNotification(AComponent, Self);
			}
			
		}
		
		set_FComponentState(Self, get_FComponentState(Self) | TComponentState.csFreeNotification);
	}/* static TComponentHelper.FreeNotification */
	
	
	/// <summary>
	/// Both directions of the link are cleared, even if only one side had recorded it.
	/// </summary>
	[TMethod(32u)]
	public static void RemoveFreeNotification(Component Self, Component AComponent)
	{
		RemoveNotification(Self, AComponent);
		RemoveNotification(AComponent, Self);
	}/* static TComponentHelper.RemoveFreeNotification */
	
	
	[TMethod(32u)]
	public static TComponentEnumerator GetEnumerator(Component Self)
	{
		TComponentEnumerator result = new TComponentEnumerator(Self);
		return result;
	}/* static TComponentHelper.GetEnumerator */
	
	
	/// <summary>
	/// Returns null, so no parent is reported at this level.
	/// </summary>
	[TMethod(33u)]
	public static Component GetParentComponent(Component Self)
	{
		Component result = null;
		return result;
	}/* static TComponentHelper.GetParentComponent */
	
	
	/// <summary>
	/// This reads Self.Site directly, so it needs a site to be attached.
	/// </summary>
	[TMethod(33u)]
	public static System.String GetNamePath(Component Self)
	{
		System.String result = Self.Site.Name;
		return result;
	}/* static TComponentHelper.GetNamePath */
	
	
	/// <summary>
	/// Returns false, so no parent is reported at this level.
	/// </summary>
	[TMethod(33u)]
	public static System.Boolean HasParent(Component Self)
	{
		System.Boolean result = 
			false;
		return result;
	}/* static TComponentHelper.HasParent */
	
	
	/// <summary>
	/// The steps run in order: the new owner approves the child through ValidateContainer and
	/// ValidateInsert; the child leaves any previous owner; its current name is checked against the
	/// new owner's children; it is linked and exposed in the owner's matching field; it inherits
	/// design mode; and the owner's tree receives opInsert.
	/// </summary>
	[TMethod(32u)]
	public static void InsertComponent(Component Self, Component AComponent)
	{
		(Elrevia.Delphi.Units.System.GetClassHelper(AComponent, typeof(TComponentHelper)) as TComponentHelperBase).ValidateContainer(Self);
		TComponentSite S = GetSiteObject(AComponent);
		if (S.FOwner != null)
			RemoveComponent(S.FOwner, AComponent);
		(Elrevia.Delphi.Units.System.GetClassHelper(Self, typeof(TComponentHelper)) as TComponentHelperBase).ValidateRename(AComponent, "", get_Name(AComponent));
		Insert(Self, AComponent);
		SetReference(AComponent, true);
		if ((get_ComponentState(Self) & TComponentState.csDesigning) != 0)
			SetDesigning(AComponent, true, true);
		(Elrevia.Delphi.Units.System.GetClassHelper(Self, typeof(TComponentHelper)) as TComponentHelperBase).Notification(AComponent, TOperation.opInsert);
	}/* static TComponentHelper.InsertComponent */
	
	
	/// <summary>
	/// This mirrors InsertComponent. A rename to empty is validated first, and the owner's tree is
	/// sent opRemove, which also drops the owner–child free-notification link. Only then are the
	/// owner's field and the list link removed.
	/// </summary>
	[TMethod(32u)]
	public static void RemoveComponent(Component Self, Component AComponent)
	{
		(Elrevia.Delphi.Units.System.GetClassHelper(Self, typeof(TComponentHelper)) as TComponentHelperBase).ValidateRename(AComponent, get_Name(AComponent), "");
		(Elrevia.Delphi.Units.System.GetClassHelper(Self, typeof(TComponentHelper)) as TComponentHelperBase).Notification(AComponent, TOperation.opRemove);
		SetReference(AComponent, false);
		Remove(Self, AComponent);
	}/* static TComponentHelper.RemoveComponent */
	
	
	/// <summary>
	/// Does nothing at this level.
	/// </summary>
	[TMethod(33u)]
	public static void SetParentComponent(Component Self, Component Value)
	{}/* static TComponentHelper.SetParentComponent */
	
	
	/// <summary>
	/// Only the csSubComponent flag is changed; the other style flags are kept.
	/// </summary>
	[TMethod(32u)]
	public static void SetSubComponent(Component Self, System.Boolean IsSubComponent)
	{
		if (IsSubComponent)
			set_FComponentStyle(Self, get_FComponentStyle(Self) | TComponentStyle.csSubComponent);
		else
			set_FComponentStyle(Self, get_FComponentStyle(Self) & ~TComponentStyle.csSubComponent);
	}/* static TComponentHelper.SetSubComponent */
	
	
	/// <summary>
	/// The action updates Self only if it claims to handle Self; otherwise false is returned and
	/// nothing runs.
	/// </summary>
	[TMethod(33u)]
	public static System.Boolean UpdateAction(Component Self, TBasicAction Action)
	{
		System.Boolean result = Action.HandlesTarget(Self);
		if (result)
			Action.UpdateTarget(Self);
		return result;
	}/* static TComponentHelper.UpdateAction */
	
	
	[TMethod(32u)]
	public static System.Boolean IsImplementorOf(Component Self, [In] [Elrevia.Delphi.IInterface] System.Object I)
	{
		System.Boolean result = object.Equals(I, Self);
		return result;
	}/* static TComponentHelper.IsImplementorOf */
	
	
	[TMethod(32u)]
	public static System.Boolean ReferenceInterface(Component Self, [In] [Elrevia.Delphi.IInterface] System.Object I, TOperation Operation)
	{
		System.Boolean result = I is Component;
		if (result)
		{
			if (Operation == TOperation.opInsert)
				FreeNotification(I as Component, Self);
			else
				RemoveFreeNotification(I as Component, Self);
		}
		
		return result;
	}/* static TComponentHelper.ReferenceInterface */
	
	
	/// <summary>
	/// This calls ChangeName, so it renames without validation and without updating the owner's
	/// field.
	/// </summary>
	[TMethod(38u)]
	public static void ChangeComponentName(Component Instance, [In] System.String NewName)
	{
		ChangeName(Instance, NewName);
	}/* static TComponentHelper.ChangeComponentName */
	
	
	/// <summary>
	/// The call is dispatched through the helper interface, so an override of SetParentComponent
	/// takes effect.
	/// </summary>
	[TMethod(38u)]
	public static void SetComponentParent(Component Instance, Component Parent)
	{
		(Elrevia.Delphi.Units.System.GetClassHelper(Instance, typeof(TComponentHelper)) as TComponentHelperBase).SetParentComponent(Parent);
	}/* static TComponentHelper.SetComponentParent */
	
	
	[SpecialName]
	public static Component get_Components(Component Self, System.Int32 Index)
	{
		Component result = GetComponents(Self, Index);
		return result;
	}/* static TComponentHelper.get_Components */
	
	
	[SpecialName]
	public static System.Int32 get_ComponentCount(Component Self)
	{
		System.Int32 result = GetComponentCount(Self);
		return result;
	}/* static TComponentHelper.get_ComponentCount */
	
	
	[SpecialName]
	public static System.Int32 get_ComponentIndex(Component Self)
	{
		System.Int32 result = GetComponentIndex(Self);
		return result;
	}/* static TComponentHelper.get_ComponentIndex */
	
	
	[SpecialName]
	public static void set_ComponentIndex(Component Self, System.Int32 Value)
	{
		SetComponentIndex(Self, Value);
	}/* static TComponentHelper.set_ComponentIndex */
	
	
	[SpecialName]
	public static TComponentState get_ComponentState(Component Self)
	{
		TComponentState result = GetComponentState(Self);
		return result;
	}/* static TComponentHelper.get_ComponentState */
	
	
	[SpecialName]
	public static TComponentStyle get_ComponentStyle(Component Self)
	{
		TComponentStyle result = GetComponentStyle(Self);
		return result;
	}/* static TComponentHelper.get_ComponentStyle */
	
	
	[SpecialName]
	public static System.Int32 get_DesignInfo(Component Self)
	{
		System.Int32 result = GetDesignInfo(Self);
		return result;
	}/* static TComponentHelper.get_DesignInfo */
	
	
	[SpecialName]
	public static void set_DesignInfo(Component Self, System.Int32 Value)
	{
		SetDesignInfo(Self, Value);
	}/* static TComponentHelper.set_DesignInfo */
	
	
	[SpecialName]
	public static Component get_Owner(Component Self)
	{
		Component result = GetSelfOwner(Self);
		return result;
	}/* static TComponentHelper.get_Owner */
	
	
	[SpecialName]
	[return: TComponentName]
	public static System.String get_Name(Component Self)
	{
		System.String result = GetName(Self);
		return result;
	}/* static TComponentHelper.get_Name */
	
	
	/// <summary>
	/// Routing the setter through SetName applies identifier validation, duplicate checks and the
	/// owner-field update.
	/// </summary>
	[SpecialName]
	public static void set_Name(Component Self, [In] [TComponentName] System.String NewName)
	{
		SetName(Self, NewName);
	}/* static TComponentHelper.set_Name */
	
	
	/// <summary>
	/// Always false, so the Name property is reported as not stored.
	/// </summary>
	public static System.Boolean stored_Name(Component Self)
	{
		System.Boolean result = false;
		return result;
	}/* static TComponentHelper.stored_Name */
	
	
	[SpecialName]
	[return: Variant]
	public static System.Object get_Tag(Component Self)
	{
		System.Object result = GetTag(Self);
		return result;
	}/* static TComponentHelper.get_Tag */
	
	
	[SpecialName]
	public static void set_Tag(Component Self, [Variant] System.Object Value)
	{
		SetTag(Self, Value);
	}/* static TComponentHelper.set_Tag */
	}/* TComponentHelper */
}
