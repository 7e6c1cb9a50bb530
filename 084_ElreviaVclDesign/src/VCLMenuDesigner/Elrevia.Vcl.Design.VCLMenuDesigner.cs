/*
 * Provides the callback and item plumbing of a menu designer. A container control registers
 * callbacks under IDs from a counter, then finds them by message type and invokes every match with
 * the caller's LParam and WParam. The four concrete callbacks act on their assigned designer: one
 * hides it, one shifts an ISize down by the value of Unit.GetWindowsMenuHeight, one shows it and
 * one redraws it. Designer items keep state flags and their host designer, and create a submenu
 * designer with one starting item the first time a caption is set. The list classes wrap
 * TInterfaceList, and the designer item list rejects duplicates and hides an item's submenu before
 * removing it.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Controls;
using Elrevia.Vcl.SysUtils;
namespace Elrevia.Vcl.Design.VCLMenuDesigner {
public abstract partial class TCallback : ICallback {
	/// <summary>
	/// Stays 0 until a container's RegisterCallback assigns a value, and UnRegisterCallback matches
	/// entries by this value rather than by reference.
	/// </summary>
	internal int callbackId;
	/// <summary>
	/// The designer that subclass Invoke methods act on; they assert it is non-null, so it must be
	/// assigned before the callback is invoked.
	/// </summary>
	internal ISiteDesigner siteDesigner;
	/// <summary>
	/// A new callback has ID 0 until RegisterCallback assigns it one.
	/// </summary>
	public TCallback() {
		callbackId = 0;
	}
	/// <summary>
	/// InvokeCallbacks passes LParam and WParam through unchanged, so each subclass decides what
	/// they hold; the resize callback expects an ISize in LParam.
	/// </summary>
	public abstract void Invoke(object LParam, object WParam);
	public int GetID() {
		return callbackId;
	}
	public void SetID(int Value) {
		callbackId = Value;
	}
	public ISiteDesigner GetDesigner() {
		return siteDesigner;
	}
	public void SetDesigner(ISiteDesigner Value) {
		siteDesigner = Value;
	}
	[Browsable(false)]
	public int ID { get { return GetID(); } set { SetID(value); } }
	[Browsable(false)]
	public TCallbackMessage MessageType { get { return GetMessageType(); } }
	[Browsable(false)]
	public ISiteDesigner Designer { get { return GetDesigner(); } set { SetDesigner(value); } }
	/// <summary>
	/// These members forward to TObjectHelper, passing either this instance or the given class
	/// reference.
	/// </summary>
	public void Free() { TObjectHelper.Free(this); }
	[return: Elrevia.Delphi.TAliasType(typeof(Elrevia.Delphi.TClass))]
	public Elrevia.Delphi.ClassReference ClassType() { return TObjectHelper.ClassType(this); }
	public static string ClassName(CallbackClassRef Self) { return TObjectHelper.ClassName(Self); }
	public static System.Boolean ClassNameIs(CallbackClassRef Self, [In] string Name) { return TObjectHelper.ClassNameIs(Self, Name); }
	[return: Elrevia.Delphi.TAliasType(typeof(Elrevia.Delphi.TClass))]
	public static Elrevia.Delphi.ClassReference ClassParent(CallbackClassRef Self) { return TObjectHelper.ClassParent(Self); }
	public static System.Type ClassInfo(CallbackClassRef Self) { return TObjectHelper.ClassInfo(Self); }
	public static System.Boolean InheritsFrom(CallbackClassRef Self, Elrevia.Delphi.ClassReference AClass) { return TObjectHelper.InheritsFrom(Self, AClass); }
	public static System.Reflection.MemberInfo MethodAddress(CallbackClassRef Self, [In] string AName) { return TObjectHelper.MethodAddress(Self, AName); }
	public static string MethodName(CallbackClassRef Self, System.Reflection.MemberInfo ACode) { return TObjectHelper.MethodName(Self, ACode); }
	public object FieldAddress([In] string AName) { return TObjectHelper.FieldAddress(this, AName); }
	public void Dispatch(ref object Message) { TObjectHelper.Dispatch(this, ref Message); }
}
public partial class TCallbackList : ICallbackList {
	/// <summary>
	/// Unlike TDesignerItemList, Add here does no duplicate check, so the same callback can be
	/// stored twice.
	/// </summary>
	internal IInterfaceList items;
	public TCallbackList() {
		items = (new TInterfaceList()) as IInterfaceList;
	}
	public void Add(ICallback Item) {
		items.Add(Item);
	}
	public void Insert(int Index, ICallback Item) {
		items.Insert(Index, Item);
	}
	public void Delete(int Index) {
		items.Delete(Index);
	}
	public void Clear() {
		items.Clear();
	}
	public ICallback GetItem(int Index) {
		// The as cast yields null when the stored entry is not an ICallback.
		return items.Get(Index) as ICallback;
	}
	public int IndexOf(ICallback Item) {
		return items.IndexOf(Item);
	}
	public int Count() {
		return items.GetCount();
	}
	public void Free() { TObjectHelper.Free(this); }
	[return: Elrevia.Delphi.TAliasType(typeof(Elrevia.Delphi.TClass))]
	public Elrevia.Delphi.ClassReference ClassType() { return TObjectHelper.ClassType(this); }
	public static string ClassName(CallbackListClassRef Self) { return TObjectHelper.ClassName(Self); }
	public static System.Boolean ClassNameIs(CallbackListClassRef Self, [In] string Name) { return TObjectHelper.ClassNameIs(Self, Name); }
	[return: Elrevia.Delphi.TAliasType(typeof(Elrevia.Delphi.TClass))]
	public static Elrevia.Delphi.ClassReference ClassParent(CallbackListClassRef Self) { return TObjectHelper.ClassParent(Self); }
	public static System.Type ClassInfo(CallbackListClassRef Self) { return TObjectHelper.ClassInfo(Self); }
	public static System.Boolean InheritsFrom(CallbackListClassRef Self, Elrevia.Delphi.ClassReference AClass) { return TObjectHelper.InheritsFrom(Self, AClass); }
	public static System.Reflection.MemberInfo MethodAddress(CallbackListClassRef Self, [In] string AName) { return TObjectHelper.MethodAddress(Self, AName); }
	public static string MethodName(CallbackListClassRef Self, System.Reflection.MemberInfo ACode) { return TObjectHelper.MethodName(Self, ACode); }
	public object FieldAddress([In] string AName) { return TObjectHelper.FieldAddress(this, AName); }
	public void Dispatch(ref object Message) { TObjectHelper.Dispatch(this, ref Message); }
}
public class TParentActivateCallback : TCallback {
	public override TCallbackMessage GetMessageType() {
		return TCallbackMessage.cmParentActivate;
	}
	public override void Invoke(object LParam, object WParam) {
		// Holds the constant true, so the test below only checks that the designer is currently
		// visible.
		System.Boolean VDesignerVisible = true;
		System.Diagnostics.Debug.Assert(Designer != null);
		System.Diagnostics.Debug.Assert(Designer.Control != null);
		// When the designer is already hidden nothing happens, including no Refresh of the
		// control.
		if (Designer.Visible == VDesignerVisible) {
			Designer.Visible = false;
			Designer.Control.Refresh();
		}
	}
}
public class TCalcSizeCallback : TCallback {
	public override TCallbackMessage GetMessageType() {
		return TCallbackMessage.cmResize;
	}
	/// <summary>
	/// Works only while the designer is visible; a null LParam or one that is not an ISize is left
	/// alone.
	/// </summary>
	public override void Invoke(object LParam, object WParam) {
		System.Boolean VDesignerVisible = true;
		System.Diagnostics.Debug.Assert(Designer != null);
		if (Designer.Visible == VDesignerVisible) {
			ISize VSize;
			object tempInterface1 = LParam;
			if (tempInterface1 != null) {
				if (tempInterface1 is ISize)
					VSize = ((tempInterface1) as ISize);
				else
					VSize = null;
			}
			else
				VSize = null;
			// The change is made on the object the caller passed, so it sees the new Top; for
			// example Top 100 with a menu height of 20 becomes 120.
			if (VSize != null)
				VSize.Top = VSize.Top + Unit.GetWindowsMenuHeight();
		}
	}
}
public class TParentMoveCallback : TCallback {
	public override TCallbackMessage GetMessageType() {
		return TCallbackMessage.cmParentMove;
	}
	public override void Invoke(object LParam, object WParam) {
		System.Diagnostics.Debug.Assert(Designer != null);
		// Shows the designer on every parent move, whatever its previous visibility.
		Designer.Visible = true;
	}
}
public class TContainerRepaintCallback : TCallback {
	public override TCallbackMessage GetMessageType() {
		return TCallbackMessage.cmRepaint;
	}
	public override void Invoke(object LParam, object WParam) {
		System.Diagnostics.Debug.Assert(Designer != null);
		Designer.Redraw();
	}
}
public abstract partial class TContainerControl : IContainerControl, ISize {
	/// <summary>
	/// Keeps callbacks in registration order, which decides which match FindCallback returns and
	/// the order InvokeCallbacks runs them in.
	/// </summary>
	internal IInterfaceList callbacks;
	/// <summary>
	/// Starts at 0 and only ever increases, so IDs handed out by this container are never repeated.
	/// </summary>
	private int nextCallbackId;
	public TContainerControl() {
		callbacks = (new TInterfaceList()) as IInterfaceList;
	}
	/// <summary>
	/// Copies the four values one at a time through the properties; Size must not be null.
	/// </summary>
	public void Assign(ISize Size) {
		Left = Size.Left;
		Top = Size.Top;
		Width = Size.Width;
		Height = Size.Height;
	}
	public abstract void Refresh();
	[Browsable(false)]
	public int Left { get { return GetLeft(); } set { SetLeft(value); } }
	[Browsable(false)]
	public int Top { get { return GetTop(); } set { SetTop(value); } }
	[Browsable(false)]
	public int Width { get { return GetWidth(); } set { SetWidth(value); } }
	[Browsable(false)]
	public int Height { get { return GetHeight(); } set { SetHeight(value); } }
	/// <summary>
	/// The ID comes from a counter that grows with every registration, so the first callback gets 0,
	/// the second 1 and so on, and IDs are not reused. UnRegisterCallback later finds the entry by
	/// this ID, not by reference.
	/// </summary>
	public void RegisterCallback(ICallback Callback) {
		// Post-increment stores the current counter as the ID and then advances it.
		Callback.ID = nextCallbackId++;
		callbacks.Add(Callback);
	}
	/// <summary>
	/// Scans from index 0 and deletes only the first entry whose ID equals Callback.ID, then stops;
	/// if nothing matches, or the list is empty, the list is unchanged.
	/// </summary>
	public void UnRegisterCallback(ICallback Callback) {
		ICallback tempInterface1;
		int I;
		int tempValue1;
		int tempValue2;
		// With an empty list this is -1, so the check below skips the loop entirely.
		tempValue1 = (callbacks.GetCount() - 1);
		tempValue2 = 0;
		I = (tempValue2);
		if (I <= tempValue1)
			do {
				object tempInterface2 = callbacks.Get(I);
				if (tempInterface2 != null) {
					if (tempInterface2 is ICallback)
						tempInterface1 = ((tempInterface2) as ICallback);
					else
						tempInterface1 = null;
				}
				else
					tempInterface1 = null;
				// Entries that are not ICallback are skipped rather than compared.
				if (tempInterface1 != null)
					if (Callback.ID == tempInterface1.ID) {
						callbacks.Delete(I);
						break;
					}
			} while (I++ != tempValue1);
	}
	public ICallback GetItem(int Index) {
		return callbacks.Get(Index) as ICallback;
	}
	public int Count() {
		return callbacks.GetCount();
	}
	/// <summary>
	/// Returns the earliest registered callback whose message type matches, or null when none does
	/// or the container is empty.
	/// </summary>
	public ICallback FindCallback(TCallbackMessage MessageType) {
		int I;
		int tempValue1;
		int tempValue2;
		ICallback Result = null;
		tempValue1 = (Count() - 1);
		tempValue2 = 0;
		I = (tempValue2);
		if (I <= tempValue1)
			do {
				ICallback VCallback = this[I];
				if (MessageType == VCallback.MessageType) {
					Result = VCallback;
					break;
				}
			} while (I++ != tempValue1);
		return Result;
	}
	/// <summary>
	/// Builds a new list on each call, holding every match in registration order; an empty list
	/// means no match.
	/// </summary>
	public ICallbackList FindCallbacks(TCallbackMessage MessageType) {
		int I;
		int tempValue1;
		int tempValue2;
		ICallbackList Result = (new TCallbackList()) as ICallbackList;
		tempValue1 = (Count() - 1);
		tempValue2 = 0;
		I = (tempValue2);
		if (I <= tempValue1)
			do {
				ICallback VCallback = this[I];
				if (MessageType == VCallback.MessageType)
					Result.Add(VCallback);
			} while (I++ != tempValue1);
		return Result;
	}
	/// <summary>
	/// Runs over a separate list built before any Invoke, so callbacks that register or unregister
	/// during this pass do not change which ones run now.
	/// </summary>
	public void InvokeCallbacks(TCallbackMessage MessageType, object LParam, object WParam) {
		int I;
		int tempValue1;
		int tempValue2;
		ICallbackList VCallbacks = FindCallbacks(MessageType);
		tempValue1 = (VCallbacks.Count() - 1);
		tempValue2 = 0;
		I = (tempValue2);
		if (I <= tempValue1)
			do {
				ICallback VCallback = VCallbacks[I];
				// Null entries in the matched list are skipped.
				if (VCallback != null)
					VCallback.Invoke(LParam, WParam);
			} while (I++ != tempValue1);
	}
	public abstract void Foreward(TKeyState State, TShiftState Shift, Elrevia.Vcl.Design.VCLMenuDesigner.TKey Key);
	[System.Runtime.CompilerServices.IndexerName("Items")]
	[Browsable(false)]
	public ICallback this[int Index] { get { return GetItem(Index); } }
	public void Free() { TObjectHelper.Free(this); }
	[return: Elrevia.Delphi.TAliasType(typeof(Elrevia.Delphi.TClass))]
	public Elrevia.Delphi.ClassReference ClassType() { return TObjectHelper.ClassType(this); }
	public static string ClassName(ContainerControlClassRef Self) { return TObjectHelper.ClassName(Self); }
	public static System.Boolean ClassNameIs(ContainerControlClassRef Self, [In] string Name) { return TObjectHelper.ClassNameIs(Self, Name); }
	[return: Elrevia.Delphi.TAliasType(typeof(Elrevia.Delphi.TClass))]
	public static Elrevia.Delphi.ClassReference ClassParent(ContainerControlClassRef Self) { return TObjectHelper.ClassParent(Self); }
	public static System.Type ClassInfo(ContainerControlClassRef Self) { return TObjectHelper.ClassInfo(Self); }
	public static System.Boolean InheritsFrom(ContainerControlClassRef Self, Elrevia.Delphi.ClassReference AClass) { return TObjectHelper.InheritsFrom(Self, AClass); }
	public static System.Reflection.MemberInfo MethodAddress(ContainerControlClassRef Self, [In] string AName) { return TObjectHelper.MethodAddress(Self, AName); }
	public static string MethodName(ContainerControlClassRef Self, System.Reflection.MemberInfo ACode) { return TObjectHelper.MethodName(Self, ACode); }
	public object FieldAddress([In] string AName) { return TObjectHelper.FieldAddress(this, AName); }
	public void Dispatch(ref object Message) { TObjectHelper.Dispatch(this, ref Message); }
}
public abstract partial class TDesignerItem : TSize, IDesignerItem, ISize, System.IDisposable {
	/// <summary>
	/// The designer this item belongs to; SetCaption reaches the manager through it.
	/// </summary>
	internal IMenuDesigner menuDesigner;
	/// <summary>
	/// The submenu designer owned by this item, created lazily by SetCaption.
	/// </summary>
	internal IMenuDesigner subDesigner;
	internal TDesignerState designerState;
	/// <summary>
	/// Set by Dispose so that later calls do nothing.
	/// </summary>
	protected internal bool Disposed_;
	/// <summary>
	/// Only the exact ordinal string "-" sets the separator flag; any other value, such as "--" or
	/// " -", clears it if it was set.
	/// </summary>
	protected internal void SetSeparator(string Value) {
		if (string.CompareOrdinal(Value, "-") == 0)
			State |= TDesignerState.isSeparator;
		else
			if ((State & TDesignerState.isSeparator) != 0)
				State &= ~TDesignerState.isSeparator;
	}
	/// <summary>
	/// Width is set through the property, so it reaches TSize through the SetWidth override; a new
	/// item starts in the isEmpty state.
	/// </summary>
	public TDesignerItem() {
		menuDesigner = null;
		subDesigner = null;
		Width = 20;
		designerState = TDesignerState.isEmpty;
	}
	public abstract System.Boolean CanHaveSubMenu();
	/// <summary>
	/// Hides the submenu designer before dropping the reference, and runs only once per item.
	/// </summary>
	public virtual void Dispose() {
		if (!Disposed_) {
			if (SubMenuDesigner != null) {
				HideSubMenuDesigner();
				SubMenuDesigner = null;
			}
			Disposed_ = true;
		}
	}
	/// <summary>
	/// The caption value itself is not stored here; the first call creates a submenu designer for
	/// this item and gives it one new item, and later calls leave that submenu unchanged.
	/// </summary>
	public virtual void SetCaption(string Value) {
		// Designer, its Manager and the manager's Framework must all be set before the first
		// caption is assigned.
		System.Diagnostics.Debug.Assert(Designer != null);
		System.Diagnostics.Debug.Assert(Designer.Manager != null);
		System.Diagnostics.Debug.Assert(Designer.Manager.Framework != null);
		if (SubMenuDesigner == null) {
			SubMenuDesigner = Designer.Manager.CreateMenuDesigner(this);
			IDesignerItem LItem = Designer.Manager.CreateDesignerItem(SubMenuDesigner);
			SubMenuDesigner.Items.Add(LItem);
		}
	}
	public TDesignerState GetState() {
		return designerState;
	}
	public void SetState(TDesignerState Value) {
		designerState = Value;
	}
	public IMenuDesigner GetDesigner() {
		return menuDesigner;
	}
	public void SetDesigner(IMenuDesigner Value) {
		menuDesigner = Value;
	}
	public IMenuDesigner GetSubMenuDesigner() {
		return subDesigner;
	}
	/// <summary>
	/// Replaces the reference only; the previous submenu designer is neither hidden nor otherwise
	/// released here.
	/// </summary>
	public void SetSubMenuDesigner(IMenuDesigner Value) {
		if (subDesigner != null)
			subDesigner = null;
		subDesigner = Value;
	}
	public void ShowSubMenuDesigner() {
		// Acts only when the item can have a submenu, one exists and it is hidden, so repeated
		// calls do not redraw a submenu that is already showing.
		if (CanHaveSubMenu() && SubMenuDesigner != null && !SubMenuDesigner.Visible) {
			System.Diagnostics.Debug.Assert(Designer != null);
			// Redraws before making the submenu visible.
			SubMenuDesigner.Redraw();
			SubMenuDesigner.Visible = true;
		}
	}
	public void HideSubMenuDesigner() {
		if (SubMenuDesigner != null)
			SubMenuDesigner.Visible = false;
	}
	[Browsable(false)]
	public string Caption { get { return GetCaption(); } set { SetCaption(value); } }
	[Browsable(false)]
	public TDesignerState State { get { return GetState(); } set { SetState(value); } }
	[Browsable(false)]
	public IMenuDesigner Designer { get { return GetDesigner(); } set { SetDesigner(value); } }
	[Browsable(false)]
	public IMenuDesigner SubMenuDesigner { get { return GetSubMenuDesigner(); } set { SetSubMenuDesigner(value); } }
	/// <summary>
	/// These overrides forward to TSize unchanged.
	/// </summary>
	public override int GetLeft() { return base.GetLeft(); }
	public override void SetLeft(int Value) { base.SetLeft(Value); }
	public override int GetTop() { return base.GetTop(); }
	public override void SetTop(int Value) { base.SetTop(Value); }
	public override int GetWidth() { return base.GetWidth(); }
	public override void SetWidth(int Value) { base.SetWidth(Value); }
	public override int GetHeight() { return base.GetHeight(); }
	public override void SetHeight(int Value) { base.SetHeight(Value); }
	public override void Assign(ISize Size) { base.Assign(Size); }
}
public partial class TDesignerItemList : IDesignerItemList {
	/// <summary>
	/// The items in insertion order, with no item held twice.
	/// </summary>
	internal IInterfaceList items;
	/// <summary>
	/// The designer that owns this list; SetDesigner is virtual, so subclasses may do more on
	/// assignment.
	/// </summary>
	internal IMenuDesigner hostDesigner;
	public TDesignerItemList() {
		items = (new TInterfaceList()) as IInterfaceList;
	}
	/// <summary>
	/// An item already in the list is ignored rather than added again.
	/// </summary>
	public virtual void Add(IDesignerItem Item) {
		if (IndexOf(Item) == -1)
			items.Add(Item);
	}
	/// <summary>
	/// If the item is already present, nothing is inserted, even at a different index, and its
	/// position stays as it was.
	/// </summary>
	public virtual void Insert(int Index, IDesignerItem Item) {
		if (IndexOf(Item) == -1)
			items.Insert(Index, Item);
	}
	/// <summary>
	/// Returns false and leaves the list unchanged when the entry at Index is not an IDesignerItem;
	/// otherwise hides the item's submenu, removes the entry and returns true.
	/// </summary>
	public virtual bool Delete(int Index) {
		bool Result = false;
		IDesignerItem Item = items.Get(Index) as IDesignerItem;
		if (Item != null) {
			if (Item.SubMenuDesigner != null)
				Item.HideSubMenuDesigner();
			// The item is removed but not disposed; it keeps its submenu designer reference.
			items.Delete(Index);
			Result = true;
		}
		return Result;
	}
	/// <summary>
	/// Unlike Delete, Clear does not hide any submenu designers.
	/// </summary>
	public virtual void Clear() {
		items.Clear();
	}
	public IDesignerItem GetItem(int Index) {
		return items.Get(Index) as IDesignerItem;
	}
	public int IndexOf(IDesignerItem Item) {
		return items.IndexOf(Item);
	}
	public int Count() {
		return items.GetCount();
	}
	public IMenuDesigner GetDesigner() {
		return hostDesigner;
	}
	public virtual void SetDesigner(IMenuDesigner Value) {
		hostDesigner = Value;
	}
	[Browsable(false)]
	public IMenuDesigner Designer { get { return GetDesigner(); } set { SetDesigner(value); } }
	[System.Runtime.CompilerServices.IndexerName("Items")]
	[Browsable(false)]
	public IDesignerItem this[int Index] { get { return GetItem(Index); } }
	public void Free() { TObjectHelper.Free(this); }
	[return: Elrevia.Delphi.TAliasType(typeof(Elrevia.Delphi.TClass))]
	public Elrevia.Delphi.ClassReference ClassType() { return TObjectHelper.ClassType(this); }
	public static string ClassName(DesignerItemListClassRef Self) { return TObjectHelper.ClassName(Self); }
	public static System.Boolean ClassNameIs(DesignerItemListClassRef Self, [In] string Name) { return TObjectHelper.ClassNameIs(Self, Name); }
	[return: Elrevia.Delphi.TAliasType(typeof(Elrevia.Delphi.TClass))]
	public static Elrevia.Delphi.ClassReference ClassParent(DesignerItemListClassRef Self) { return TObjectHelper.ClassParent(Self); }
	public static System.Type ClassInfo(DesignerItemListClassRef Self) { return TObjectHelper.ClassInfo(Self); }
	public static System.Boolean InheritsFrom(DesignerItemListClassRef Self, Elrevia.Delphi.ClassReference AClass) { return TObjectHelper.InheritsFrom(Self, AClass); }
	public static System.Reflection.MemberInfo MethodAddress(DesignerItemListClassRef Self, [In] string AName) { return TObjectHelper.MethodAddress(Self, AName); }
	public static string MethodName(DesignerItemListClassRef Self, System.Reflection.MemberInfo ACode) { return TObjectHelper.MethodName(Self, ACode); }
	public object FieldAddress([In] string AName) { return TObjectHelper.FieldAddress(this, AName); }
	public void Dispatch(ref object Message) { TObjectHelper.Dispatch(this, ref Message); }
}
public partial class TMenuDesignerList : IMenuDesignerList {
	/// <summary>
	/// Menu designers in the order added; Add does not check for duplicates.
	/// </summary>
	internal IInterfaceList items;
	public TMenuDesignerList() {
		items = (new TInterfaceList()) as IInterfaceList;
	}
	public void Add(IMenuDesigner Item) {
		items.Add(Item);
	}
	public void Delete(int Index) {
		items.Delete(Index);
	}
	public void Clear() {
		items.Clear();
	}
	public IMenuDesigner GetItem(int Index) {
		return items.Get(Index) as IMenuDesigner;
	}
	public int Count() {
		return items.GetCount();
	}
	[System.Runtime.CompilerServices.IndexerName("Items")]
	[Browsable(false)]
	public IMenuDesigner this[int Index] { get { return GetItem(Index); } }
	public void Free() { TObjectHelper.Free(this); }
	[return: Elrevia.Delphi.TAliasType(typeof(Elrevia.Delphi.TClass))]
	public Elrevia.Delphi.ClassReference ClassType() { return TObjectHelper.ClassType(this); }
	public static string ClassName(MenuDesignerListClassRef Self) { return TObjectHelper.ClassName(Self); }
	public static System.Boolean ClassNameIs(MenuDesignerListClassRef Self, [In] string Name) { return TObjectHelper.ClassNameIs(Self, Name); }
	[return: Elrevia.Delphi.TAliasType(typeof(Elrevia.Delphi.TClass))]
	public static Elrevia.Delphi.ClassReference ClassParent(MenuDesignerListClassRef Self) { return TObjectHelper.ClassParent(Self); }
	public static System.Type ClassInfo(MenuDesignerListClassRef Self) { return TObjectHelper.ClassInfo(Self); }
	public static System.Boolean InheritsFrom(MenuDesignerListClassRef Self, Elrevia.Delphi.ClassReference AClass) { return TObjectHelper.InheritsFrom(Self, AClass); }
	public static System.Reflection.MemberInfo MethodAddress(MenuDesignerListClassRef Self, [In] string AName) { return TObjectHelper.MethodAddress(Self, AName); }
	public static string MethodName(MenuDesignerListClassRef Self, System.Reflection.MemberInfo ACode) { return TObjectHelper.MethodName(Self, ACode); }
	public object FieldAddress([In] string AName) { return TObjectHelper.FieldAddress(this, AName); }
	public void Dispatch(ref object Message) { TObjectHelper.Dispatch(this, ref Message); }
}

}
