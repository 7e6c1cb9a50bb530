/*
 * Support types for a form designer. TPersistentItem wraps one object as a designer item with
 * empty bounds, no parent and no children. TXorDragBoxes keeps growable parallel arrays of
 * rectangles and styles and redraws them through an abstract DrawBox while a drag is in progress.
 * TSimpleSelections keeps a list of selected items and notifies its listeners, holding back
 * notifications between BeginSelections and EndSelections. TEventInfo reads a method signature
 * from type data. TNullTools reports no selected tool, and the editor base classes and alias types
 * supply construction and the common object helpers.
 */
using System;
using System.ComponentModel;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

using Elrevia.Delphi;
using Elrevia.Delphi.System;
using Elrevia.Vcl;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.ComCtrls;
using Elrevia.Vcl.Controls;
using Elrevia.Vcl.Design.Designer;
using Elrevia.Vcl.Design.DesignIntf;
using Elrevia.Vcl.Design.DesignEditors;
using Elrevia.Vcl.Design.ComponentDesigner;
using Elrevia.Vcl.ExtCtrls;
using Elrevia.Vcl.Graphics;
using Elrevia.Vcl.Grids;
using Elrevia.Vcl.StdCtrls;
using Elrevia.Vcl.SysUtils;
using Elrevia.Vcl.TypInfo;
using Elrevia.Vcl.Types;
using Elrevia.Vcl.Variants;
using Elrevia.Vcl.Windows;

namespace Elrevia.Vcl.Design.Designer
{
	public partial class TPersistentItem : IPersistentItem
	{
		/// <summary>
		/// The wrapped object. The constructor sets it, GetItem and Instance return it, and Delete
		/// frees it and then clears it.
		/// </summary>
		internal System.MarshalByRefObject FItem;
	
		protected internal System.MarshalByRefObject GetItem()
		{
			return FItem;
		}
		System.MarshalByRefObject IPersistentItem.GetItem()
		{
			return GetItem();
		}
	
		protected internal string GetNamePath()
		{
			// The name path comes from the wrapped object rather than from this wrapper.
			return Elrevia.Vcl.Classes.TPersistentHelper.GetNamePath(FItem);
		}
		string IPersistentItem.GetNamePath()
		{
			return GetNamePath();
		}
	
		/// <summary>
		/// A persistent item never reports containing another item, which matches IsContainer and
		/// HasSelectableChildren returning false.
		/// </summary>
		protected internal bool Contains(
			[In] IItem Item)
		{
			return false;
		}
	
		/// <summary>
		/// Freeing the object before clearing the field means the wrapper owns the instance it was
		/// given. After Delete, GetItem and Instance return null.
		/// </summary>
		protected internal void Delete()
		{
			TObjectHelper.Free(FItem);
			FItem = null;
		}
	
		/// <summary>
		/// Two items are equal only when the other one supports IPersistentItem and wraps an object
		/// that object.Equals matches with FItem. Identity of the wrapper objects does not matter.
		/// </summary>
		protected internal bool Equals(
			[In] IItem Item)
		{
			object o;
			// The null check comes first, so a null Item returns false without calling Supports.
			return Item != null && Elrevia.Vcl.Units.SysUtils.Supports((object)Item, typeof(IPersistentItem).TypeHandle, out o) && object.Equals((o as IPersistentItem).GetItem(), FItem);
		}
	
		/// <summary>
		/// A persistent item has no visual extent, so its bounds are always the empty rectangle at
		/// the origin.
		/// </summary>
		protected internal TRect GetBoundsRect()
		{
			TRect result;
			result.Left = 0;
			result.Top = 0;
			result.Right = 0;
			result.Bottom = 0;
			return result;
		}
	
		/// <summary>
		/// Turns the bounds into a rectangle of the same width and height placed at the origin. For
		/// example, bounds (10,20,110,70) become (0,0,100,50). BoundsRect is read through the IItem
		/// interface rather than by calling GetBoundsRect directly.
		/// </summary>
		protected internal TRect GetClientRect()
		{
			TRect result = (this as IItem).BoundsRect;
			// Right and Bottom must be computed before Left and Top are zeroed, otherwise the
			// subtraction would use 0 and leave the original coordinates.
			result.Right = result.Right - result.Left;
			result.Bottom = result.Bottom - result.Top;
			result.Left = 0;
			result.Top = 0;
			return result;
		}
	
		/// <summary>
		/// The extended rectangle is the same as the bounds, because nothing is drawn around the
		/// item.
		/// </summary>
		protected internal TRect GetExtendedRect()
		{
			return (this as IItem).BoundsRect;
		}
	
		protected internal IItem GetParent()
		{
			return null;
		}
	
		protected internal bool IsContainer()
		{
			return false;
		}
	
		protected internal bool HasSelectableChildren()
		{
			return false;
		}
	
		/// <summary>
		/// The value is ignored, so the bounds stay empty whatever a caller sets.
		/// </summary>
		protected internal void SetBoundsRect(
			[In] TRect Value)
		{
		}
	
		/// <summary>
		/// Deleting through the designer is always refused. The message comes from the
		/// sCannotDeletePersistent resource string.
		/// </summary>
		protected internal void ValidateDeletable()
		{
			throw new System.Exception(Elrevia.Delphi.Units.System.LoadResString(typeof(Unit), "Elrevia.Vcl.Design.Designer:sCannotDeletePersistent"));
		}
	
		protected internal MarshalByRefObject Instance { get { return FItem; } }
	
		/// <summary>
		/// Ownership of Instance passes to this item, since Delete will free it.
		/// </summary>
		public TPersistentItem(System.MarshalByRefObject Instance)
		{
			FItem = Instance;
		}
	
		/// <summary>
		/// Free, ClassType, FieldAddress, Dispatch and the static class queries that take Self all
		/// forward to TObjectHelper. The same set appears in each of the T classes below except the
		/// two alias types.
		/// </summary>
		public void Free()
		{
			TObjectHelper.Free(this);
		}
		
		public Elrevia.Delphi.ClassReference ClassType()
		{
			return TObjectHelper.ClassType(this);
		}
	
		static public string ClassName(
			TPersistentItem.bo Self)
		{
			return TObjectHelper.ClassName(Self);
		}
	
		static public bool ClassNameIs(
			TPersistentItem.bo Self, 
			[In] string Name)
		{
			return TObjectHelper.ClassNameIs(Self, Name);
		}
	
		static public Elrevia.Delphi.ClassReference ClassParent(
			TPersistentItem.bo Self)
		{
			return TObjectHelper.ClassParent(Self);
		}
	
		static public System.Type ClassInfo(
			TPersistentItem.bo Self)
		{
			return TObjectHelper.ClassInfo(Self);
		}
	
		static public bool InheritsFrom(
			TPersistentItem.bo Self, 
			Elrevia.Delphi.ClassReference AClass)
		{
			return TObjectHelper.InheritsFrom(Self, AClass);
		}
	
		static public System.Reflection.MemberInfo MethodAddress(
			TPersistentItem.bo Self, 
			[In] string AName)
		{
			return TObjectHelper.MethodAddress(Self, AName);
		}
	
		static public string MethodName(
			TPersistentItem.bo Self, 
			System.Reflection.MemberInfo ACode)
		{
			return TObjectHelper.MethodName(Self, ACode);
		}
	
		public object FieldAddress(
			[In] string AName)
		{
			return TObjectHelper.FieldAddress(this, AName);
		}
	
		public void Dispatch(
			ref object Message)
		{
			TObjectHelper.Dispatch(this, ref Message);
		}
	}

	public abstract partial class TXorDragBoxes : IDragBoxes
	{
		/// <summary>
		/// FRects and FStyles are parallel arrays that always share a length. Only entries 0 to
		/// FCount-1 are live, and the spare capacity beyond FCount is kept for reuse.
		/// </summary>
		internal Elrevia.Vcl.Types.TRect[] FRects;
		internal TDesignBoxStyle[] FStyles;
		internal int FCount;
	
		/// <summary>
		/// Callers here draw a box once to show it and draw it again at the same place before
		/// moving or dropping it. An implementation must therefore make the second draw remove the
		/// first.
		/// </summary>
		protected internal abstract void DrawBox(
			[In] TRect Rect, 
			TDesignBoxStyle Kind);

		
		/// <summary>
		/// Draws every live box in index order, and does nothing when FCount is 0. Because of the
		/// redraw rule, calling it on visible boxes removes them and calling it on removed boxes
		/// shows them again.
		/// </summary>
		internal void DrawAll()
		{
			int num;
			// The upper bound is FCount-1 and is incremented before the loop, so the do-while
			// stops once num reaches FCount.
			int num2 = FCount - 1;
			num = 0;
			if (num2 >= num)
			{
				num2++;
				do
				{
					DrawBox(FRects[num], FStyles[num]);
					num++;
				}
				while (num != num2);
			}
		}
	
		/// <summary>
		/// Stores the box, draws it at once and returns its index, which is the value Change
		/// expects later.
		/// </summary>
		protected internal int Add(
			[In] TRect Rect, 
			TDesignBoxStyle Style)
		{
			int result;
			Elrevia.Vcl.Types.TRect[] array = FRects;
			int i = ((array == null) ? 0 : array.Length);
			// Grows only when every slot is in use. Capacity doubles, and an empty array starts at
			// 2. For example, 0 slots become 2, and 2 full slots become 4.
			if (i == FCount)
			{
				if (i == 0)
				{
					i = 1;
				}
				{
					int num = i << 1;
					Elrevia.Vcl.Types.TRect[] array2 = new Elrevia.Vcl.Types.TRect[num];
					Elrevia.Vcl.Types.TRect[] array3 = array2;
					int num2;
					// Copies the smaller of the old and new lengths. Since the new length is
					// double, every old entry is kept.
					if (num > 0 && array != null)
					{
						num2 = array.Length;
						if (num2 > num)
						{
							num2 = num;
						}
						if (num2 > 0)
						{
							Array.Copy(array, array3, num2);
						}
					}
					FRects = array3;
				}
				{
					// The styles array gets the same new capacity, so the two arrays stay equal in
					// length and indexed together.
					int num3 = i << 1;
					TDesignBoxStyle[] array4 = new TDesignBoxStyle[num3];
					TDesignBoxStyle[] array5 = array4;
					int num4;
					if (num3 > 0 && FStyles != null)
					{
						num4 = FStyles.Length;
						if (num4 > num3)
						{
							num4 = num3;
						}
						if (num4 > 0)
						{
							Array.Copy(FStyles, array5, num4);
						}
					}
					FStyles = array5;
				}
			}
			// After any growth FCount is a valid slot, so the writes cannot go past the end.
			FRects[FCount] = Rect;
			FStyles[FCount] = Style;
			// The new box becomes visible here and stays drawn until a Change, MoveBy or Done
			// redraws it.
			DrawBox(Rect, Style);
			result = FCount;
			FCount++;
			return result;
		}
		int IDragBoxes.Add(Elrevia.Vcl.Types.TRect Rect, TDesignBoxStyle Style)
		{
			return Add(Rect, Style);
		}
	
		/// <summary>
		/// Draws the old rectangle again to remove it, stores the new one and draws that with the
		/// same style. Index is not range-checked here.
		/// </summary>
		protected internal void Change(
			int Index, 
			[In] TRect New)
		{
			DrawBox(FRects[Index], FStyles[Index]);
			FRects[Index] = New;
			DrawBox(FRects[Index], FStyles[Index]);
		}
		void IDragBoxes.Change(
			int Index, 
			TRect New)
		{
			Change(Index, New);
		}
	
		/// <summary>
		/// Removes all boxes, shifts each live rectangle by DX and DY through Unit.MoveRect, and
		/// then draws them all at the new places. Removing first keeps the old and new positions
		/// from overlapping on screen.
		/// </summary>
		protected internal void MoveBy(
			int DX, 
			int DY)
		{
			int num;
			DrawAll();
			num = 0;
			int num2 = FCount - 1;
			int num3 = num;
			if (num2 >= num3)
			{
				num2++;
				do
				{
					FRects[num] =  Unit.MoveRect(FRects[num], DX, DY);
					num++;
				}
				while (num != num2);
			}
			DrawAll();
		}
		void IDragBoxes.MoveBy(int DX, int DY)
		{
			MoveBy(DX, DY);
		}
	
		/// <summary>
		/// A final DrawAll removes the boxes before FCount is reset. The arrays keep their
		/// capacity, so a later Add reuses it.
		/// </summary>
		protected internal void Done()
		{
			DrawAll();
			FCount = 0;
		}
		void IDragBoxes.Done()
		{
			Done();
		}
	
		public void Free()
		{
			TObjectHelper.Free(this);
		}
		
		public Elrevia.Delphi.ClassReference ClassType()
		{
			return TObjectHelper.ClassType(this);
		}
	
		static public string ClassName(
			TXorDragBoxes.bp Self)
		{
			return TObjectHelper.ClassName(Self);
		}
	
		static public bool ClassNameIs(
			TXorDragBoxes.bp Self, 
			[In] string Name)
		{
			return TObjectHelper.ClassNameIs(Self, Name);
		}
	
		static public Elrevia.Delphi.ClassReference ClassParent(
			TXorDragBoxes.bp Self)
		{
			return TObjectHelper.ClassParent(Self);
		}
	
		static public System.Type ClassInfo(
			TXorDragBoxes.bp Self)
		{
			return TObjectHelper.ClassInfo(Self);
		}
	
		static public bool InheritsFrom(
			TXorDragBoxes.bp Self, 
			Elrevia.Delphi.ClassReference AClass)
		{
			return TObjectHelper.InheritsFrom(Self, AClass);
		}
	
		static public System.Reflection.MemberInfo MethodAddress(
			TXorDragBoxes.bp Self, 
			[In] string AName)
		{
			return TObjectHelper.MethodAddress(Self, AName);
		}
	
		static public string MethodName(
			TXorDragBoxes.bp Self, 
			System.Reflection.MemberInfo ACode)
		{
			return TObjectHelper.MethodName(Self, ACode);
		}
	
		public object FieldAddress(
			[In] string AName)
		{
			return TObjectHelper.FieldAddress(this, AName);
		}
	
		public void Dispatch(
			ref object Message)
		{
			TObjectHelper.Dispatch(this, ref Message);
		}

		/// <summary>
		/// Starts with null arrays and a count of 0. The first Add allocates two slots.
		/// </summary>
		public TXorDragBoxes()
		{
		}
	}

	public partial class TNullTools : ITools
	{
		/// <summary>
		/// Reports that no tool is selected.
		/// </summary>
		protected internal bool ToolSelected()
		{
			return false;
		}
		bool ITools.ToolSelected()
		{
			return ToolSelected();
		}
	
		public void Free()
		{
			TObjectHelper.Free(this);
		}
		
		public Elrevia.Delphi.ClassReference ClassType()
		{
			return TObjectHelper.ClassType(this);
		}
	
		static public string ClassName(
			TNullTools.bq Self)
		{
			return TObjectHelper.ClassName(Self);
		}
	
		static public bool ClassNameIs(
			TNullTools.bq Self, 
			[In] string Name)
		{
			return TObjectHelper.ClassNameIs(Self, Name);
		}
	
		static public Elrevia.Delphi.ClassReference ClassParent(
			TNullTools.bq Self)
		{
			return TObjectHelper.ClassParent(Self);
		}
	
		static public System.Type ClassInfo(
			TNullTools.bq Self)
		{
			return TObjectHelper.ClassInfo(Self);
		}
	
		static public bool InheritsFrom(
			TNullTools.bq Self, 
			Elrevia.Delphi.ClassReference AClass)
		{
			return TObjectHelper.InheritsFrom(Self, AClass);
		}
	
		static public System.Reflection.MemberInfo MethodAddress(
			TNullTools.bq Self, 
			[In] string AName)
		{
			return TObjectHelper.MethodAddress(Self, AName);
		}
	
		static public string MethodName(
			TNullTools.bq Self, 
			System.Reflection.MemberInfo ACode)
		{
			return TObjectHelper.MethodName(Self, ACode);
		}
	
		public object FieldAddress(
			[In] string AName)
		{
			return TObjectHelper.FieldAddress(this, AName);
		}
	
		public void Dispatch(
			ref object Message)
		{
			TObjectHelper.Dispatch(this, ref Message);
		}

		public TNullTools()
		{
		}
	}

	public partial class TSimpleSelections : ISelections
	{
		/// <summary>
		/// Listener list, created in the constructor and never replaced. Every listener is told of
		/// each committed change.
		/// </summary>
		internal Elrevia.Vcl.Classes.IInterfaceList FListeners;
		/// <summary>
		/// Null while nothing is selected. Add creates it on demand and Clear drops it, so every
		/// reader checks for null.
		/// </summary>
		internal Elrevia.Vcl.Classes.IInterfaceList FItems;
		/// <summary>
		/// Depth of open BeginSelections calls. FChanged records that a change happened while the
		/// depth was above 0.
		/// </summary>
		internal int FSelectionLevel;
		internal bool FChanged;
	
		/// <summary>
		/// Linear search using Unit.SameItem rather than reference equality. Returns -1 when the
		/// item is absent or the list is null, because GetCount is then 0.
		/// </summary>
		protected internal int IndexOf(
			[In] IItem Item)
		{
			int num;
			int num2 = GetCount() - 1;
			num = 0;
			if (num2 >= num)
			{
				num2++;
				do
				{
					if (Unit.SameItem(Item, (FItems.Get(num) as IItem)))
					{
						return num;
					}
					num++;
				}
				while (num != num2);
			}
			return -1;
		}
	
		/// <summary>
		/// At depth 0 listeners are told now. Otherwise the change is only noted, and EndSelections
		/// reports it later.
		/// </summary>
		protected internal void Modified()
		{
			if (FSelectionLevel == 0)
			{
				// The pending flag is cleared before listeners run.
				FChanged = false;
				SelectionChanged(this as ISelections);
			}
			else
			{
				FChanged = true;
			}
		}
	
		/// <summary>
		/// A null list counts as an empty selection.
		/// </summary>
		protected internal int GetCount()
		{
			int result;
			if (FItems != null)
			{
				result = FItems.GetCount();
			}
			else
			{
				result = 0;
			}
			return result;
		}
		int ISelections.Count
		{
			get { return GetCount(); }
		}
	
		/// <summary>
		/// Returns null when the list is null. Otherwise Index goes straight to the list.
		/// </summary>
		protected internal IItem GetItems(
			int Index)
		{
			IItem result;
			if (FItems != null)
			{
				result = FItems.Get(Index) as IItem;
			}
			else
			{
				result = null;
			}
			return result;
		}
		IItem ISelections.this[int Index]
		{
			get { return GetItems(Index); }
		}
	
		protected internal int GetSelectionLevel()
		{
			return FSelectionLevel;
		}
		int ISelections.SelectionLevel
		{
			get { return GetSelectionLevel(); }
		}
	
		protected internal void AddListener(
			[In] ISelectionsListener Listener)
		{
			FListeners.Add(Listener as object);
		}
		void ISelections.AddListener(
			ISelectionsListener Listener)
		{
			AddListener(Listener);
		}
	
		protected internal void RemoveListener(
			[In] ISelectionsListener Listener)
		{
			FListeners.Remove(Listener as object);
		}
		void ISelections.RemoveListener(
			ISelectionsListener Listener)
		{
			RemoveListener(Listener);
		}
	
		/// <summary>
		/// Calls every listener in list order and passes along the given selections. Modified
		/// passes this object.
		/// </summary>
		protected internal void SelectionChanged(
			[In] ISelections Selections)
		{
			if (FListeners != null)
			{
				int num;
				int num2 = FListeners.GetCount() - 1;
				num = 0;
				if (num2 >= num)
				{
					num2++;
					do
					{
						(FListeners.Get(num) as ISelectionsListener).SelectionChanged(Selections);
						num++;
					}
					while (num != num2);
				}
			}
		}
	
		/// <summary>
		/// Opens a batch. Calls may nest, and only the outermost EndSelections can report.
		/// </summary>
		protected internal void BeginSelections()
		{
			FSelectionLevel++;
		}
		void ISelections.BeginSelections()
		{
			BeginSelections();
		}
	
		/// <summary>
		/// An item that is already selected is ignored, with no duplicate and no notification. Only
		/// an actual addition reaches Modified.
		/// </summary>
		protected internal void Add(
			[In] IItem Item)
		{
			if (IndexOf(Item) < 0)
			{
				if (FItems == null)
				{
					FItems = new TInterfaceList() as Elrevia.Vcl.Classes.IInterfaceList;
				}
				FItems.Add(Item as object);
				Modified();
			}
		}
		void ISelections.Add(
			IItem Item)
		{
			Add(Item);
		}
	
		/// <summary>
		/// Drops the whole list and reports a change even when the selection was already empty.
		/// </summary>
		protected internal void Clear()
		{
			FItems = null;
			Modified();
		}
		void ISelections.Clear()
		{
			Clear();
		}
	
		/// <summary>
		/// A pending change is reported once, when the depth returns to 0. For example,
		/// BeginSelections, Add A, Add B, EndSelections gives a single notification instead of two.
		/// </summary>
		protected internal void EndSelections()
		{
			FSelectionLevel--;
			if (FSelectionLevel == 0 && FChanged)
			{
				Modified();
			}
		}
		void ISelections.EndSelections()
		{
			EndSelections();
		}
	
		/// <summary>
		/// Does nothing when the item is not selected. Otherwise it removes by index, which
		/// notifies.
		/// </summary>
		protected internal void Remove(
			[In] IItem Item)
		{
			int index;
			index = IndexOf(Item);
			if (index >= 0)
			{
				Remove(index);
			}
		}
		void ISelections.Remove(
			IItem Item)
		{
			Remove(Item);
		}
	
		/// <summary>
		/// Deletes by index and notifies. It does nothing when no list exists.
		/// </summary>
		protected internal void Remove(
			int Index)
		{
			if (FItems != null)
			{
				FItems.Delete(Index);
				Modified();
			}
		}
		void ISelections.Remove(
			int Index)
		{
			Remove(Index);
		}
	
		protected internal bool Selected(
			[In] IItem Item)
		{
			return IndexOf(Item) >= 0;
		}
		bool ISelections.Selected(
			IItem Item)
		{
			return Selected(Item);
		}
	
		/// <summary>
		/// Removes a selected item and adds an unselected one. Either path goes through Modified.
		/// </summary>
		protected internal void Toggle(
			[In] IItem Item)
		{
			int index;
			index = IndexOf(Item);
			if (index >= 0)
			{
				Remove(index);
			}
			else
			{
				Add(Item);
			}
		}
		void ISelections.Toggle(
			IItem Item)
		{
			Toggle(Item);
		}
	
		/// <summary>
		/// Only the listener list is created here. The item list waits for the first Add.
		/// </summary>
		public TSimpleSelections()
		{
			FListeners = new Elrevia.Vcl.Classes.TInterfaceList() as Elrevia.Vcl.Classes.IInterfaceList;
		}
	
		public void Free()
		{
			TObjectHelper.Free(this);
		}
		
		public Elrevia.Delphi.ClassReference ClassType()
		{
			return TObjectHelper.ClassType(this);
		}
	
		static public string ClassName(
			TSimpleSelections.br Self)
		{
			return TObjectHelper.ClassName(Self);
		}
	
		static public bool ClassNameIs(
			TSimpleSelections.br Self, 
			[In] string Name)
		{
			return TObjectHelper.ClassNameIs(Self, Name);
		}
	
		static public Elrevia.Delphi.ClassReference ClassParent(
			TSimpleSelections.br Self)
		{
			return TObjectHelper.ClassParent(Self);
		}
	
		static public System.Type ClassInfo(
			TSimpleSelections.br Self)
		{
			return TObjectHelper.ClassInfo(Self);
		}
	
		static public bool InheritsFrom(
			TSimpleSelections.br Self, 
			Elrevia.Delphi.ClassReference AClass)
		{
			return TObjectHelper.InheritsFrom(Self, AClass);
		}
	
		static public System.Reflection.MemberInfo MethodAddress(
			TSimpleSelections.br Self, 
			[In] string AName)
		{
			return TObjectHelper.MethodAddress(Self, AName);
		}
	
		static public string MethodName(
			TSimpleSelections.br Self, 
			System.Reflection.MemberInfo ACode)
		{
			return TObjectHelper.MethodName(Self, ACode);
		}
	
		public object FieldAddress(
			[In] string AName)
		{
			return TObjectHelper.FieldAddress(this, AName);
		}
	
		public void Dispatch(
			ref object Message)
		{
			TObjectHelper.Dispatch(this, ref Message);
		}
	}

}

namespace Elrevia.Vcl.Design.DesignIntf
{
	public partial class TEventInfo : IEventInfo
	{
		/// <summary>
		/// Source for every getter below. The constructors that take a property or type data set
		/// it.
		/// </summary>
		internal Elrevia.Vcl.TypInfo.TTypeData FTypeData;
	
		protected internal Elrevia.Vcl.TypInfo.TMethodKind GetMethodKind()
		{
			return FTypeData.MethodKind();
		}
		Elrevia.Vcl.TypInfo.TMethodKind IEventInfo.GetMethodKind()
		{
			return GetMethodKind();
		}
	
		protected internal int GetParamCount()
		{
			return FTypeData.ParamCount();
		}
		int IEventInfo.GetParamCount()
		{
			return GetParamCount();
		}
	
		protected internal string GetParamName(
			int Index)
		{
			return FTypeData.ParamName(Index);
		}
		string IEventInfo.GetParamName(
			int Index)
		{
			return GetParamName(Index);
		}
	
		protected internal string GetParamType(
			int Index)
		{
			return FTypeData.ParamTypeName(Index);
		}
		string IEventInfo.GetParamType(
			int Index)
		{
			return GetParamType(Index);
		}
	
		protected internal Elrevia.Vcl.TypInfo.TParamFlags GetParamFlags(
			int Index)
		{
			return FTypeData.ParamFlags(Index);
		}
		Elrevia.Vcl.TypInfo.TParamFlags IEventInfo.GetParamFlags(
			int Index)
		{
			return GetParamFlags(Index);
		}
	
		protected internal string GetResultType()
		{
			return FTypeData.ResultTypeName();
		}
		string IEventInfo.GetResultType()
		{
			return GetResultType();
		}
	
		/// <summary>
		/// Builds the type data from the type info of the given property member.
		/// </summary>
		public TEventInfo(System.Reflection.MemberInfo APropInfo)
		{
			FTypeData = new Elrevia.Vcl.TypInfo.TTypeData(Elrevia.Vcl.TypInfo.TPropInfoHelper.TypeInfo(APropInfo));
		}
	
		public TEventInfo(
			Elrevia.Vcl.TypInfo.TTypeData ATypeData)
		{
			FTypeData = ATypeData;
		}

		public TEventInfo()
		{
		}

		public void Free()
		{
			TObjectHelper.Free(this);
		}
		
		public Elrevia.Delphi.ClassReference ClassType()
		{
			return TObjectHelper.ClassType(this);
		}
	
		static public string ClassName(
			TEventInfo.bs Self)
		{
			return TObjectHelper.ClassName(Self);
		}
	
		static public bool ClassNameIs(
			TEventInfo.bs Self, 
			[In] string Name)
		{
			return TObjectHelper.ClassNameIs(Self, Name);
		}
	
		static public Elrevia.Delphi.ClassReference ClassParent(
			TEventInfo.bs Self)
		{
			return TObjectHelper.ClassParent(Self);
		}
	
		static public System.Type ClassInfo(
			TEventInfo.bs Self)
		{
			return TObjectHelper.ClassInfo(Self);
		}
	
		static public bool InheritsFrom(
			TEventInfo.bs Self, 
			Elrevia.Delphi.ClassReference AClass)
		{
			return TObjectHelper.InheritsFrom(Self, AClass);
		}
	
		static public System.Reflection.MemberInfo MethodAddress(
			TEventInfo.bs Self, 
			[In] string AName)
		{
			return TObjectHelper.MethodAddress(Self, AName);
		}
	
		static public string MethodName(
			TEventInfo.bs Self, 
			System.Reflection.MemberInfo ACode)
		{
			return TObjectHelper.MethodName(Self, ACode);
		}
	
		public object FieldAddress(
			[In] string AName)
		{
			return TObjectHelper.FieldAddress(this, AName);
		}
	
		public void Dispatch(
			ref object Message)
		{
			TObjectHelper.Dispatch(this, ref Message);
		}
	}

	public abstract partial class TBasePropertyEditor
	{
	
		/// <summary>
		/// Subclasses supply Initialize and SetPropEntry. SetPropEntry receives a slot index along
		/// with the instance and property member for that slot.
		/// </summary>
		protected internal abstract void Initialize();
	
		protected internal abstract void SetPropEntry(
			int Index, 
			System.MarshalByRefObject AInstance, 
			System.Reflection.MemberInfo APropInfo);

	
		public TBasePropertyEditor(
			[In] IDesigner ADesigner, 
			int APropCount)
		{
		}

		public void Free()
		{
			TObjectHelper.Free(this);
		}
		
		public Elrevia.Delphi.ClassReference ClassType()
		{
			return TObjectHelper.ClassType(this);
		}
	
		static public string ClassName(
			TBasePropertyEditor.bt Self)
		{
			return TObjectHelper.ClassName(Self);
		}
	
		static public bool ClassNameIs(
			TBasePropertyEditor.bt Self, 
			[In] string Name)
		{
			return TObjectHelper.ClassNameIs(Self, Name);
		}
	
		static public Elrevia.Delphi.ClassReference ClassParent(
			TBasePropertyEditor.bt Self)
		{
			return TObjectHelper.ClassParent(Self);
		}
	
		static public System.Type ClassInfo(
			TBasePropertyEditor.bt Self)
		{
			return TObjectHelper.ClassInfo(Self);
		}
	
		static public bool InheritsFrom(
			TBasePropertyEditor.bt Self, 
			Elrevia.Delphi.ClassReference AClass)
		{
			return TObjectHelper.InheritsFrom(Self, AClass);
		}
	
		static public System.Reflection.MemberInfo MethodAddress(
			TBasePropertyEditor.bt Self, 
			[In] string AName)
		{
			return TObjectHelper.MethodAddress(Self, AName);
		}
	
		static public string MethodName(
			TBasePropertyEditor.bt Self, 
			System.Reflection.MemberInfo ACode)
		{
			return TObjectHelper.MethodName(Self, ACode);
		}
	
		public object FieldAddress(
			[In] string AName)
		{
			return TObjectHelper.FieldAddress(this, AName);
		}
	
		public void Dispatch(
			ref object Message)
		{
			TObjectHelper.Dispatch(this, ref Message);
		}
	}

	/// <summary>
	/// Alias type whose GetOriginalType returns TBasePropertyEditor.bt.
	/// </summary>
	public class TPropertyEditorClass : TAliasTypeBase
	{	
		public TPropertyEditorClass()
		{
		}
	
		public System.Type GetOriginalType()
		{
			return typeof(TBasePropertyEditor.bt);
		}
	}

	public partial class TBaseComponentEditor
	{
	
		public TBaseComponentEditor(
			Component AComponent, 
			IDesigner ADesigner)
		{
		}
		
		public void Free()
		{
			TObjectHelper.Free(this);
		}
		
		public Elrevia.Delphi.ClassReference ClassType()
		{
			return TObjectHelper.ClassType(this);
		}
	
		static public string ClassName(
			TBaseComponentEditor.bu Self)
		{
			return TObjectHelper.ClassName(Self);
		}
	
		static public bool ClassNameIs(
			TBaseComponentEditor.bu Self, 
			[In] string Name)
		{
			return TObjectHelper.ClassNameIs(Self, Name);
		}
	
		static public Elrevia.Delphi.ClassReference ClassParent(
			TBaseComponentEditor.bu Self)
		{
			return TObjectHelper.ClassParent(Self);
		}
	
		static public System.Type ClassInfo(
			TBaseComponentEditor.bu Self)
		{
			return TObjectHelper.ClassInfo(Self);
		}
	
		static public bool InheritsFrom(
			TBaseComponentEditor.bu Self, 
			Elrevia.Delphi.ClassReference AClass)
		{
			return TObjectHelper.InheritsFrom(Self, AClass);
		}
	
		static public System.Reflection.MemberInfo MethodAddress(
			TBaseComponentEditor.bu Self, 
			[In] string AName)
		{
			return TObjectHelper.MethodAddress(Self, AName);
		}
	
		static public string MethodName(
			TBaseComponentEditor.bu Self, 
			System.Reflection.MemberInfo ACode)
		{
			return TObjectHelper.MethodName(Self, ACode);
		}
	
		public object FieldAddress(
			[In] string AName)
		{
			return TObjectHelper.FieldAddress(this, AName);
		}
	
		public void Dispatch(
			ref object Message)
		{
			TObjectHelper.Dispatch(this, ref Message);
		}
	}

	/// <summary>
	/// Alias type whose GetOriginalType returns TBaseComponentEditor.bu.
	/// </summary>
	public class TComponentEditorClass : TAliasTypeBase
	{	
		public TComponentEditorClass()
		{
		}
	
		public System.Type GetOriginalType()
		{
			return typeof(TBaseComponentEditor.bu);
		}
	}

}
