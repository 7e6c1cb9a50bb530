/*
 * Provides a Delphi-style object list backed by an ArrayList, and a case-insensitive registry of
 * classes looked up by name or alias. TList adds Notify hooks on add, delete and extract,
 * range-checked Put, Move, SetCapacity and SetCount that raise EListError through Error, stepped
 * growth, and set-like merging in Assign. TListComparer adapts a TListSortCompare delegate to
 * IComparer so TList.Sort can use ArrayList.Sort. TRegGroup maps names and aliases to shared
 * TRegClassEntry objects and keeps a list of root classes that decide which group a class falls
 * into. Most classes forward TObject-style members to TObjectHelper and run the Unit class
 * constructor from their static constructors.
 */
using System;
using System.ComponentModel;
using System.Collections;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Security;
using Elrevia.Delphi.System;
using Elrevia.Vcl.SysUtils;
using Elrevia.Vcl;
using Elrevia.Delphi;
using _TClass = Elrevia.Delphi.ClassReference;
using TClass = Elrevia.Delphi.ClassReference;
namespace Elrevia.Vcl.Classes
{
	public partial class TList
	{
		/// <summary>
		/// Holds every element. The List property returns this same ArrayList, so changes made
		/// through it skip Notify and the range checks.
		/// </summary>
		internal ArrayList FList;
		protected internal object Get(int Index)
		{
			return FList[Index];
		}
		protected internal int GetCount()
		{
			return FList.Count;
		}
		protected internal int GetCapacity()
		{
			return FList.Capacity;
		}
		/// <summary>
		/// Capacity grows by a quarter above 64, by 16 above 8, and by 4 otherwise. For example,
		/// 100 becomes 125, 20 becomes 36, and 0 becomes 4.
		/// </summary>
		protected internal virtual void Grow()
		{
			int Delta;
			int delta;
			delta = FList.Capacity;
			if (delta > 64)
			Delta = (int)(delta / 4);
			else
			if (delta > 8)
			Delta = 16;
			else
			Delta = 4;
			SetCapacity((int)(delta + (int)Delta));
		}
		/// <summary>
		/// Rejects an index outside 0..Count-1 with SListIndexError before touching FList.
		/// Notifications happen only when the new item differs by object.Equals. The old item gets
		/// lnDeleted before the new one gets lnAdded, and a null on either side is not reported.
		/// </summary>
		protected internal void Put(int Index, object Item)
		{
			if (Index < 0 || Index >= (int)Count)
			Error(Elrevia.Delphi.Units.System.GetMetaFromObject(this) as TList.MetaTList, Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.RTLConsts.Unit), "Elrevia.Vcl.RTLConsts:SListIndexError"), Index);
			if (!object.Equals(Item, FList[Index]))
			{
				object temp;
				temp = FList[Index];
				FList[Index] = Item;
				if (temp != null)
				Notify(temp, TListNotification.lnDeleted);
				if (Item != null)
				Notify(Item, TListNotification.lnAdded);
			}
		}
		/// <summary>
		/// Empty hook for subclasses. Add, Insert, Put and Delete skip it for null items, but
		/// SetCount reports every removed slot, nulls included.
		/// </summary>
		protected internal virtual void Notify(object Instance, TListNotification Action)
		{
		}
		/// <summary>
		/// Checking against Count first turns a too-small capacity into an EListError with
		/// SListCapacityError instead of the ArrayList's own exception.
		/// </summary>
		protected internal void SetCapacity(int NewCapacity)
		{
			if (NewCapacity < (int)Count)
			Error(Elrevia.Delphi.Units.System.GetMetaFromObject(this) as TList.MetaTList, Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.RTLConsts.Unit), "Elrevia.Vcl.RTLConsts:SListCapacityError"), NewCapacity);
			FList.Capacity = NewCapacity;
		}
		/// <summary>
		/// Growing appends null slots with no notifications. Shrinking copies the tail out before
		/// RemoveRange so each removed item can be reported afterwards. For example, going from 5
		/// to 2 removes indexes 2..4 and calls Notify three times.
		/// </summary>
		protected internal void SetCount(int NewCount)
		{
			int I;
			int OldCount;
			object[] Diff;
			if (NewCount < 0)
			Error(Elrevia.Delphi.Units.System.GetMetaFromObject(this) as TList.MetaTList, Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.RTLConsts.Unit), "Elrevia.Vcl.RTLConsts:SListCountError"), NewCount);
			OldCount = FList.Count;
			if (NewCount > OldCount)
			{
				Diff = new object[NewCount - OldCount];
				FList.AddRange((ICollection) Diff);
			}
			else
			{
				Diff = new object[OldCount - NewCount];
				FList.CopyTo(NewCount, Diff, 0, OldCount - NewCount);
				FList.RemoveRange(NewCount, OldCount - NewCount);
				for (I = 0; I < Diff.Length; I++)
				Notify(Diff[I], TListNotification.lnDeleted);
			}
		}
		public TList() : base()
		{
			FList = new ArrayList();
		}
		public int Add(object Item)
		{
			int Result;
			// ArrayList.Add returns the index of the new item, which becomes the result.
			Result = FList.Add(Item);
			if (Item != null)
			Notify(Item, TListNotification.lnAdded);
			return Result;
		}
		/// <summary>
		/// Removes everything without calling Notify, unlike Delete and SetCount.
		/// </summary>
		public virtual void Clear()
		{
			FList.Clear();
		}
		/// <summary>
		/// There is no range check here, so a bad index raises the ArrayList's exception, not
		/// EListError. Notify runs only after the item is already gone.
		/// </summary>
		public void Delete(int Index)
		{
			object Temp;
			Temp = FList[Index];
			FList.RemoveAt(Index);
			if (Temp != null)
			Notify(Temp, TListNotification.lnDeleted);
		}
		/// <summary>
		/// Always throws. Msg is used as a format string with Data as its only argument, and Self
		/// is not read.
		/// </summary>
		public static void Error(TList.MetaTList Self, [In()] string Msg, int Data)
		{
			throw EListError.CreateFmt(EListError.MetaEListError.Instance, Msg, (object[]) (new object[]{ (object)(Data as object) }));
		}
		/// <summary>
		/// Both items stay in the list, so no notifications are sent.
		/// </summary>
		public void Exchange(int Index1, int Index2)
		{
			object Item;
			Item = FList[Index1];
			FList[Index1] = FList[Index2];
			FList[Index2] = Item;
		}
		/// <summary>
		/// Grows only when Count has reached Capacity, and returns the same list so calls can be
		/// chained.
		/// </summary>
		public TList Expand()
		{
			if (FList.Count == FList.Capacity)
			Grow();
			return this;
		}
		/// <summary>
		/// Removes the first match found by IndexOf (object.Equals) and reports lnExtracted instead
		/// of lnDeleted. Returns null when the item is absent.
		/// </summary>
		public object Extract(object Item)
		{
			int I;
			object Result;
			Result = null;
			I = IndexOf(Item);
			if (I >= 0)
			{
				Result = Item;
				FList.RemoveAt(I);
				Notify(Result, TListNotification.lnExtracted);
			}
			return Result;
		}
		/// <summary>
		/// On an empty list, Get(0) here and Get(-1) in Last reach the ArrayList directly and raise
		/// its exception.
		/// </summary>
		public object First()
		{
			return Get(0);
		}
		public int IndexOf(object Item)
		{
			return FList.IndexOf(Item);
		}
		public void Insert(int Index, object Item)
		{
			FList.Insert(Index, Item);
			if (Item != null)
			Notify(Item, TListNotification.lnAdded);
		}
		public object Last()
		{
			return Get(Count - 1);
		}
		/// <summary>
		/// Only NewIndex is checked, and CurIndex is left to the ArrayList. Because NewIndex is
		/// below Count, it is still a valid insert position after RemoveAt. For example, [A,B,C]
		/// with Move(0,2) becomes [B,C,A], and no notifications are sent.
		/// </summary>
		public  void Move(int CurIndex, int NewIndex)
		{
			object Item;
			if (CurIndex != NewIndex)
			{
				if (NewIndex < 0 || NewIndex >= (int)Count)
				Error(Elrevia.Delphi.Units.System.GetMetaFromObject(this) as TList.MetaTList, Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.RTLConsts.Unit), "Elrevia.Vcl.RTLConsts:SListIndexError"), NewIndex);
				Item = Get(CurIndex);
				FList.RemoveAt(CurIndex);
				FList.Insert(NewIndex, Item);
			}
		}
		/// <summary>
		/// Returns the index the item had, or -1 when it was not found.
		/// </summary>
		public int Remove(object Item)
		{
			int Result;
			Result = IndexOf(Item);
			if (Result >= 0)
			Delete(Result);
			return Result;
		}
		/// <summary>
		/// Walks backwards so each Delete only shifts indexes already visited. Delete sends no
		/// notification for the nulls it removes.
		/// </summary>
		public  void Pack()
		{
			int I;
			for (I = Count - 1; I >= 0; I--)
			{
				if (this[I] == null)
				Delete(I);
			}
		}
		/// <summary>
		/// ArrayList.Sort is not stable, so items the delegate calls equal may change order.
		/// </summary>
		public void Sort(TListSortCompare Compare)
		{
			FList.Sort(new TListComparer(Compare) as IComparer);
		}
		/// <summary>
		/// When ListB is given, ListA is first copied into this list, and ListB then becomes the
		/// source for AOperator. Otherwise ListA is the source. Membership tests use IndexOf, which
		/// compares with object.Equals.
		/// </summary>
		public  void Assign(TList ListA, [DefaultParameterValue(TListAssignOp.laCopy)] TListAssignOp AOperator, [DefaultParameterValue(null)] TList ListB)
		{
			int I;
			TList LTemp;
			TList Temp;
			if (ListB != null)
			{
				LTemp = ListB;
				Assign(ListA, TListAssignOp.laCopy, null);
			}
			else
			LTemp = ListA;
			switch (AOperator)
			{
				case TListAssignOp.laCopy:
					// Clear must come before setting Capacity, because SetCapacity rejects values
					// below the current Count.
					Clear();
					Capacity = LTemp.Capacity;
					for (I = 0; I < LTemp.Count; I++)
					Add(LTemp[I]);
					break;
				case TListAssignOp.laAnd:
					// Keeps only items also present in the source. It iterates backwards so
					// deletions do not skip elements.
					for (I = Count - 1; I >= 0; I--)
					{
						if (LTemp.IndexOf(this[I]) == -1)
						Delete(I);
					}
					break;
				case TListAssignOp.laOr:
					// Appends source items not already present, keeping the source order.
					for (I = 0; I < LTemp.Count; I++)
					{
						if (IndexOf(LTemp[I]) == -1)
						Add(LTemp[I]);
					}
					break;
				case TListAssignOp.laXor:
					// Example: this is [1,2] and the source is [2,3]. Temp collects [3], deleting
					// the shared 2 leaves [1], and appending gives [1,3].
					Temp = new TList();
					Temp.Capacity = LTemp.Count;
					for (I = 0; I < LTemp.Count; I++)
					{
						if (IndexOf(LTemp[I]) == -1)
						Temp.Add(LTemp[I]);
					}
					for (I = Count - 1; I >= 0; I--)
					{
						if (LTemp.IndexOf(this[I]) != -1)
						Delete(I);
					}
					// Capacity is raised once, up front, to fit all the appends rather than
					// growing step by step.
					I = Count + (int)(Temp.Count);
					if (Capacity < I)
					Capacity = I;
					for (I = 0; I < Temp.Count; I++)
					Add(Temp[I]);
					break;
				case TListAssignOp.laSrcUnique:
					// Removes every item that also appears in the source.
					for (I = Count - 1; I >= 0; I--)
					{
						if (LTemp.IndexOf(this[I]) != -1)
						Delete(I);
					}
					break;
				case TListAssignOp.laDestUnique:
					// Replaces the contents with the source items absent from this list, collected
					// from the end. For example, this [1,2] with source [2,3,4] gives Temp [4,3],
					// and this becomes [4,3].
					Temp = new TList();
					Temp.Capacity = LTemp.Count;
					for (I = LTemp.Count - 1; I >= 0; I--)
					{
						if (IndexOf(LTemp[I]) == -1)
						Temp.Add(LTemp[I]);
					}
					Assign(Temp, TListAssignOp.laCopy, null);
					break;
			}
		}
		[BrowsableAttribute(false)]
		public int Capacity
		{
			get
			{
				return GetCapacity();
			}
			set
			{
				SetCapacity(value);
			}
		}
		[BrowsableAttribute(false)]
		public int Count
		{
			get
			{
				return GetCount();
			}
			set
			{
				SetCount(value);
			}
		}
		[System.Runtime.CompilerServices.IndexerName("Items")]
		[BrowsableAttribute(false)]
		public object this[int Index]
		{
			get
			{
				return Get(Index);
			}
			set
			{
				Put(Index, value);
			}
		}
		/// <summary>
		/// Returns the live ArrayList, not a copy.
		/// </summary>
		[BrowsableAttribute(false)]
		public ArrayList List
		{
			get
			{
				return FList;
			}
		}
		public void Free()
		{
			TObjectHelper.Free(this);
		}
		[return: Elrevia.Delphi.TAliasTypeAttribute(typeof(TClass))]
		public _TClass ClassType()
		{
			return TObjectHelper.ClassType(this);
		}
		public static string ClassName(TList.MetaTList Self)
		{
			return TObjectHelper.ClassName(Self);
		}
		public static bool ClassNameIs(TList.MetaTList Self, [In()] string Name)
		{
			return TObjectHelper.ClassNameIs(Self, Name);
		}
		[return: Elrevia.Delphi.TAliasTypeAttribute(typeof(TClass))]
		public static _TClass ClassParent(TList.MetaTList Self)
		{
			return TObjectHelper.ClassParent(Self);
		}
		public static Type ClassInfo(TList.MetaTList Self)
		{
			return TObjectHelper.ClassInfo(Self);
		}
		public static bool InheritsFrom(TList.MetaTList Self, _TClass AClass)
		{
			return TObjectHelper.InheritsFrom(Self, AClass);
		}
		public static MemberInfo MethodAddress(TList.MetaTList Self, [In()] string AName)
		{
			return TObjectHelper.MethodAddress(Self, AName);
		}
		public static string MethodName(TList.MetaTList Self, MemberInfo ACode)
		{
			return TObjectHelper.MethodName(Self, ACode);
		}
		public object FieldAddress([In()] string AName)
		{
			return TObjectHelper.FieldAddress(this, AName);
		}
		public void Dispatch(ref object Message)
		{
			TObjectHelper.Dispatch(this, ref Message);
		}
		/// <summary>
		/// Forces the Unit class constructor to run before TList's static members are used.
		/// </summary>
		static TList()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
		}
	}
	public partial class EListError : Exception
	{
		/// <summary>
		/// Builds and returns the exception without throwing it, so callers such as Error throw it
		/// themselves.
		/// </summary>
		public static Exception CreateFmt(EListError.MetaEListError Self, [In()] string Msg, [In()] params object[] Args)
		{
			return ExceptionHelper.CreateFmt(Self, Msg, Args);
		}
		public static Exception CreateHelp(EListError.MetaEListError Self, [In()] string Msg, int AHelpContext)
		{
			return ExceptionHelper.CreateHelp(Self, Msg, AHelpContext);
		}
		public static Exception CreateFmtHelp(EListError.MetaEListError Self, [In()] string Msg, [In()] object[] Args, int AHelpContext)
		{
			return ExceptionHelper.CreateFmtHelp(Self, Msg, Args, AHelpContext);
		}
		public int HResult()
		{
			return ExceptionHelper.HResult(this);
		}
		public void Free()
		{
			TObjectHelper.Free(this);
		}
		[return: Elrevia.Delphi.TAliasTypeAttribute(typeof(TClass))]
		public _TClass ClassType()
		{
			return TObjectHelper.ClassType(this);
		}
		public static string ClassName(EListError.MetaEListError Self)
		{
			return TObjectHelper.ClassName(Self);
		}
		public static bool ClassNameIs(EListError.MetaEListError Self, [In()] string Name)
		{
			return TObjectHelper.ClassNameIs(Self, Name);
		}
		[return: Elrevia.Delphi.TAliasTypeAttribute(typeof(TClass))]
		public static _TClass ClassParent(EListError.MetaEListError Self)
		{
			return TObjectHelper.ClassParent(Self);
		}
		public static Type ClassInfo(EListError.MetaEListError Self)
		{
			return TObjectHelper.ClassInfo(Self);
		}
		public static bool InheritsFrom(EListError.MetaEListError Self, _TClass AClass)
		{
			return TObjectHelper.InheritsFrom(Self, AClass);
		}
		public static MemberInfo MethodAddress(EListError.MetaEListError Self, [In()] string AName)
		{
			return TObjectHelper.MethodAddress(Self, AName);
		}
		public static string MethodName(EListError.MetaEListError Self, MemberInfo ACode)
		{
			return TObjectHelper.MethodName(Self, ACode);
		}
		public object FieldAddress([In()] string AName)
		{
			return TObjectHelper.FieldAddress(this, AName);
		}
		public void Dispatch(ref object Message)
		{
			TObjectHelper.Dispatch(this, ref Message);
		}
		static EListError()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
		}
		public EListError() : base()
		{
		}
		public EListError(string message) : base(message)
		{
		}
		public EListError(string message, Exception innerException) : base(message, innerException)
		{
		}
	}
	internal partial class TListComparer : IComparer
	{
		/// <summary>
		/// Compare returns the delegate's result unchanged, so the sign convention is whatever the
		/// delegate uses.
		/// </summary>
		internal TListSortCompare FCompare;
		public int Compare(object O1, object O2)
		{
			return FCompare(O1, O2);
		}
		public TListComparer(TListSortCompare Compare) : base()
		{
			FCompare = Compare;
		}
		public void Free()
		{
			TObjectHelper.Free(this);
		}
		[return: Elrevia.Delphi.TAliasTypeAttribute(typeof(TClass))]
		public _TClass ClassType()
		{
			return TObjectHelper.ClassType(this);
		}
		public static string ClassName(TListComparer.MetaTListComparer Self)
		{
			return TObjectHelper.ClassName(Self);
		}
		public static bool ClassNameIs(TListComparer.MetaTListComparer Self, [In()] string Name)
		{
			return TObjectHelper.ClassNameIs(Self, Name);
		}
		[return: Elrevia.Delphi.TAliasTypeAttribute(typeof(TClass))]
		public static _TClass ClassParent(TListComparer.MetaTListComparer Self)
		{
			return TObjectHelper.ClassParent(Self);
		}
		public static Type ClassInfo(TListComparer.MetaTListComparer Self)
		{
			return TObjectHelper.ClassInfo(Self);
		}
		public static bool InheritsFrom(TListComparer.MetaTListComparer Self, _TClass AClass)
		{
			return TObjectHelper.InheritsFrom(Self, AClass);
		}
		public static MemberInfo MethodAddress(TListComparer.MetaTListComparer Self, [In()] string AName)
		{
			return TObjectHelper.MethodAddress(Self, AName);
		}
		public static string MethodName(TListComparer.MetaTListComparer Self, MemberInfo ACode)
		{
			return TObjectHelper.MethodName(Self, ACode);
		}
		public object FieldAddress([In()] string AName)
		{
			return TObjectHelper.FieldAddress(this, AName);
		}
		public void Dispatch(ref object Message)
		{
			TObjectHelper.Dispatch(this, ref Message);
		}
		static TListComparer()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
		}
	}
	/// <summary>
	/// Marks the class-reference alias type. GetOriginalType reports the underlying ClassReference
	/// type.
	/// </summary>
	public class TPersistentClass : TAliasTypeBase
	{
		public Type GetOriginalType()
		{
			return typeof(_TClass);
		}
	}
	internal partial class TRegGroup
	{
		/// <summary>
		/// Keys are class names and aliases, matched case-insensitively. Values are TRegClassEntry
		/// objects, and one entry can sit under several keys.
		/// </summary>
		internal Hashtable FClassList;
		/// <summary>
		/// Holds only the alias keys, pointing at the same entries as FClassList, so
		/// UnregisterClass can find the aliases of a class.
		/// </summary>
		internal Hashtable FAliasList;
		/// <summary>
		/// Root classes of the group, stored as objects and turned back into class references with
		/// GetMetaFromObject.
		/// </summary>
		internal TList FGroupClasses;
		internal bool FActive;
		/// <summary>
		/// Returns the most derived root that AClass inherits from, or null if there is none.
		/// Example: with roots A and B, where B descends from A and AClass descends from B, A is
		/// chosen first and then replaced by B.
		/// </summary>
		[return: Elrevia.Delphi.TAliasTypeAttribute(typeof(TPersistentClass))]
		internal _TClass BestClass( [Elrevia.Delphi.TAliasTypeAttribute(typeof(TPersistentClass))]
		_TClass AClass)
		{
			_TClass GroupClass;
			_TClass Result;
			int I;
			Result = null;
			for (I = 0; I < FGroupClasses.Count; I++)
			{
				GroupClass = Elrevia.Delphi.Units.System.GetMetaFromObject(FGroupClasses[I]);
				if (TObjectHelper.InheritsFrom(AClass, GroupClass))
				if ((object)Result == null || TObjectHelper.InheritsFrom(GroupClass, Result))
				Result = GroupClass;
			}
			return Result;
		}
		public TRegGroup( [Elrevia.Delphi.TAliasTypeAttribute(typeof(TPersistentClass))]
		_TClass AClass) : base()
		{
			FClassList = new Hashtable(CaseInsensitiveHashCodeProvider.Default as IHashCodeProvider, CaseInsensitiveComparer.Default as IComparer);
			FAliasList = new Hashtable(CaseInsensitiveHashCodeProvider.Default as IHashCodeProvider, CaseInsensitiveComparer.Default as IComparer);
			FGroupClasses = new TList();
			FGroupClasses.Add(AClass as object);
		}
		/// <summary>
		/// Prefers the group whose best class is more derived. When only one group matches, that
		/// group is returned, and when neither matches the result is null. If both match and G1
		/// does not inherit from G2, Group2 wins.
		/// </summary>
		public static TRegGroup BestGroup(TRegGroup.MetaTRegGroup Self, TRegGroup Group1, TRegGroup Group2, [Elrevia.Delphi.TAliasTypeAttribute(typeof(TPersistentClass))]
		_TClass AClass)
		{
			_TClass G2;
			_TClass G1;
			if (Group1 != null)
			G1 = Group1.BestClass(AClass);
			else
			G1 = null;
			if (Group2 != null)
			G2 = Group2.BestClass(AClass);
			else
			G2 = null;
			if ((object)G1 == null)
			if ((object)G2 == null)
			return null;
			else
			return Group2;
			else
			if ((object)G2 == null)
			return Group1;
			else
			if (TObjectHelper.InheritsFrom(G1, G2))
			return Group1;
			else
			return Group2;
		}
		public void AddClass( [Elrevia.Delphi.TAliasTypeAttribute(typeof(TPersistentClass))]
		_TClass AClass)
		{
			FGroupClasses.Add(AClass as object);
		}
		/// <summary>
		/// Looks up by name or alias. An entry whose class reference is null is dropped under the
		/// key used and null is returned.
		/// </summary>
		[return: Elrevia.Delphi.TAliasTypeAttribute(typeof(TPersistentClass))]
		public _TClass GetClass([In()] string AClassName)
		{
			_TClass Result;
			TRegClassEntry ClassEntry;
			ClassEntry = FClassList[AClassName] as TRegClassEntry;
			if (ClassEntry != null)
			{
				Result = ClassEntry.GetClassRef();
				if ((object)Result == null)
				FClassList.Remove(AClassName);
			}
			else
			Result = null;
			return Result;
		}
		/// <summary>
		/// Enumerates values, so a class registered with aliases is passed to Proc once per key.
		/// Proc must not change FClassList, because Hashtable enumeration fails after a
		/// modification.
		/// </summary>
		public void GetClasses(TGetClass Proc)
		{
			if (FClassList.Count > 0)
			{
				_TClass C;
				TRegClassEntry E;
				IEnumerator Enumerator;
				Enumerator = (((IEnumerable) (FClassList.Values)).GetEnumerator());
				while (Enumerator.MoveNext())
				{
					E = Enumerator.Current as TRegClassEntry;
					C = E.GetClassRef();
					if ((object)C != null)
					Proc(C);
				}
			}
		}
		/// <summary>
		/// True as soon as AClass inherits from any root class.
		/// </summary>
		public bool InGroup( [Elrevia.Delphi.TAliasTypeAttribute(typeof(TPersistentClass))]
		_TClass AClass)
		{
			int I;
			for (I = 0; I < FGroupClasses.Count; I++)
			{
				if (TObjectHelper.InheritsFrom(AClass, Elrevia.Delphi.Units.System.GetMetaFromObject(FGroupClasses[I])))
				{
					return true;
				}
			}
			return false;
		}
		/// <summary>
		/// Keyed by class name. Registering a second class with the same name swaps the reference
		/// inside the existing entry, so aliases sharing that entry follow it.
		/// </summary>
		public void RegisterClass( [Elrevia.Delphi.TAliasTypeAttribute(typeof(TPersistentClass))]
		_TClass AClass)
		{
			TRegClassEntry ClassEntry;
			string S;
			S = TObjectHelper.ClassName(AClass);
			ClassEntry = FClassList[S] as TRegClassEntry;
			if (ClassEntry == null)
			FClassList[S] = new TRegClassEntry(AClass);
			else
			ClassEntry.SetClassRef(AClass);
		}
		/// <summary>
		/// Clears the entry's reference and removes its name key. Alias keys are copied into an
		/// array first because removing from the Hashtable while walking Keys would fail. The class
		/// is also dropped from the group roots whether or not it was registered.
		/// </summary>
		public void UnregisterClass( [Elrevia.Delphi.TAliasTypeAttribute(typeof(TPersistentClass))]
		_TClass AClass)
		{
			int I;
			TRegClassEntry ClassEntry;
			ClassEntry = FClassList[TObjectHelper.ClassName(AClass)] as TRegClassEntry;
			if (ClassEntry != null)
			{
				ClassEntry.SetClassRef(null);
				FClassList.Remove(TObjectHelper.ClassName(AClass));
				if (FAliasList.Count > 0)
				{
					string[] S;
					S = new string[FAliasList.Count];
					FAliasList.Keys.CopyTo(S, 0);
					for (I = 0; I < S.Length; I++)
					{
						if (object.Equals(FAliasList[S[I]], ClassEntry))
						{
							FClassList.Remove(S[I]);
							FAliasList.Remove(S[I]);
						}
					}
				}
			}
			I = FGroupClasses.IndexOf(AClass as object);
			if (I != -1)
			FGroupClasses.Delete(I);
		}
		/// <summary>
		/// Registers the class first so an entry exists, then stores that same entry under the
		/// alias in both tables.
		/// </summary>
		public void RegisterClassAlias( [Elrevia.Delphi.TAliasTypeAttribute(typeof(TPersistentClass))]
		_TClass AClass, [In()] string Alias)
		{
			TRegClassEntry ClassEntry;
			RegisterClass(AClass);
			ClassEntry = FClassList[TObjectHelper.ClassName(AClass)] as TRegClassEntry;
			if (ClassEntry != null)
			{
				FClassList[Alias] = ClassEntry;
				FAliasList[Alias] = ClassEntry;
			}
		}
		/// <summary>
		/// Checks by name only, so a different class that shares the name also counts as
		/// registered.
		/// </summary>
		public bool Registered( [Elrevia.Delphi.TAliasTypeAttribute(typeof(TPersistentClass))]
		_TClass AClass)
		{
			return FClassList.Contains(TObjectHelper.ClassName(AClass));
		}
		/// <summary>
		/// A plain flag with no side effects in this class.
		/// </summary>
		[BrowsableAttribute(false)]
		public bool Active
		{
			get
			{
				return FActive;
			}
			set
			{
				FActive = value;
			}
		}
		public void Free()
		{
			TObjectHelper.Free(this);
		}
		[return: Elrevia.Delphi.TAliasTypeAttribute(typeof(TClass))]
		public _TClass ClassType()
		{
			return TObjectHelper.ClassType(this);
		}
		public static string ClassName(TRegGroup.MetaTRegGroup Self)
		{
			return TObjectHelper.ClassName(Self);
		}
		public static bool ClassNameIs(TRegGroup.MetaTRegGroup Self, [In()] string Name)
		{
			return TObjectHelper.ClassNameIs(Self, Name);
		}
		[return: Elrevia.Delphi.TAliasTypeAttribute(typeof(TClass))]
		public static _TClass ClassParent(TRegGroup.MetaTRegGroup Self)
		{
			return TObjectHelper.ClassParent(Self);
		}
		public static Type ClassInfo(TRegGroup.MetaTRegGroup Self)
		{
			return TObjectHelper.ClassInfo(Self);
		}
		public static bool InheritsFrom(TRegGroup.MetaTRegGroup Self, _TClass AClass)
		{
			return TObjectHelper.InheritsFrom(Self, AClass);
		}
		public static MemberInfo MethodAddress(TRegGroup.MetaTRegGroup Self, [In()] string AName)
		{
			return TObjectHelper.MethodAddress(Self, AName);
		}
		public static string MethodName(TRegGroup.MetaTRegGroup Self, MemberInfo ACode)
		{
			return TObjectHelper.MethodName(Self, ACode);
		}
		public object FieldAddress([In()] string AName)
		{
			return TObjectHelper.FieldAddress(this, AName);
		}
		public void Dispatch(ref object Message)
		{
			TObjectHelper.Dispatch(this, ref Message);
		}
		static TRegGroup()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
		}
	}
}
