/*
 * Keeps an ordered list of object references in an ArrayList and reports items entering or leaving
 * through a Notify hook as lnAdded, lnDeleted or lnExtracted. Bad indexes, counts and capacities
 * raise EListError through the static Error method, which formats a resource message with the
 * offending number. Assign combines two lists with set-like operators built on IndexOf, Add and
 * Delete, so those calls notify as well. TListEnumerator walks a TList by index for foreach, and
 * TListSortComparer wraps a comparison delegate as an IComparer so Sort can pass it to
 * ArrayList.Sort. Each type's static constructor first runs the class constructor of the Classes
 * unit type.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Delphi.Units;
using Elrevia.Vcl.Units;

namespace Elrevia.Vcl
{
    [TUnitName("Elrevia.Vcl.Classes")]
    public partial class TList : IDisposable
    {
        /// <summary>
        /// Creates the backing ArrayList; the other members read FList without a null check, so it
        /// must exist before any of them runs.
        /// </summary>
        public TList()
        {
            FList = new ArrayList();
        }

        /// <summary>
        /// Chooses the end IndexOfItem searches from, which decides which copy of a duplicated item
        /// ExtractItem and RemoveItem act on.
        /// </summary>
        public enum TDirection : byte { FromBeginning, FromEnd }

        /// <summary>
        /// Backing store. The List property hands it out directly, and changes made through that
        /// reference do not reach Notify.
        /// </summary>
        internal ArrayList FList;
        /// <summary>
        /// Set after the first Dispose clears the list, so later Dispose calls do nothing.
        /// </summary>
        protected internal bool Disposed_;

        /// <summary>
        /// Does no range check of its own: an index outside 0..Count-1 makes the ArrayList indexer
        /// throw ArgumentOutOfRangeException, not EListError.
        /// </summary>
        protected internal object Get(int Index)
        {
            object result;
            result = FList[Index];
            return result;
        }

        protected internal int GetCount()
        {
            int result;
            result = FList.Count;
            return result;
        }

        protected internal int GetCapacity()
        {
            int result;
            result = FList.Capacity;
            return result;
        }

        /// <summary>
        /// Raises capacity by a step that depends on its current size. For example, 100 becomes 125
        /// (a quarter added), 16 becomes 32 (16 added) and 0 becomes 4.
        /// </summary>
        protected internal virtual void Grow()
        {
            int Delta;
            int Result;
            Result = FList.Capacity;
            if (Result > 64)
            {
                Delta = Result / 4;
            }
            else
            {
                if (Result > 8)
                {
                    Delta = 16;
                }
                else
                {
                    Delta = 4;
                }
            }

            SetCapacity(Result + Delta);
        }

        /// <summary>
        /// Replaces the item at Index after checking that 0 &lt;= Index &lt; Count, the range in
        /// which Error raises EListError.
        /// </summary>
        protected internal void Put(int Index, object Item)
        {
            object Temp;
            if ((Index < 0) || (Index >= Count))
            {
                Error(Elrevia.Delphi.Units.System.ClassOfObject(this) as TListClass, Elrevia.Delphi.Units.System.LoadResString(typeof(RTLConsts), "Elrevia.Vcl.RTLConsts:SListIndexError"), Index);
            }

            // An incoming item that object.Equals finds equal to the stored one changes nothing
            // and sends no notification.
            if (!object.Equals(Item, FList[Index]))
            {
                Temp = FList[Index];
                FList[Index] = Item;
                if (Temp != null)
                {
                    // The outgoing item is reported before the incoming one, and a null on either
                    // side is not reported.
                    Notify(Temp, TListNotification.lnDeleted);
                }

                if (Item != null)
                {
                    Notify(Item, TListNotification.lnAdded);
                }
            }
        }

        /// <summary>
        /// Does nothing here; a derived list overrides it to react to changes. Add, Insert, Put,
        /// Delete, SetCount, ExtractItem and Assign all reach it.
        /// </summary>
        protected internal virtual void Notify(object Instance, TListNotification Action)
        {
        }

        /// <summary>
        /// Rejects a capacity below Count with EListError, so items are never dropped by shrinking
        /// storage.
        /// </summary>
        protected internal void SetCapacity(int NewCapacity)
        {
            if (NewCapacity < Count)
            {
                Error(Elrevia.Delphi.Units.System.ClassOfObject(this) as TListClass, Elrevia.Delphi.Units.System.LoadResString(typeof(RTLConsts), "Elrevia.Vcl.RTLConsts:SListCapacityError"), NewCapacity);
            }

            FList.Capacity = NewCapacity;
        }

        /// <summary>
        /// Resizes the list to exactly NewCount slots. A negative count raises EListError before
        /// anything changes.
        /// </summary>
        protected internal void SetCount(int NewCount)
        {
            int I;
            int N;
            object[] TempList;
            if (NewCount < 0)
            {
                Error(Elrevia.Delphi.Units.System.ClassOfObject(this) as TListClass, Elrevia.Delphi.Units.System.LoadResString(typeof(RTLConsts), "Elrevia.Vcl.RTLConsts:SListCountError"), NewCount);
            }

            N = FList.Count;
            if (NewCount > N)
            {
                // Growing appends null slots; no Notify call is made for them.
                TempList = new object[NewCount - N];
                FList.AddRange((ICollection) TempList);
            }
            else
            {
                // Shrinking first copies the tail that will go. For example, with 5 items and
                // NewCount 3, the items at indexes 3 and 4 go into a two-slot array before
                // RemoveRange drops them.
                TempList = new object[N - NewCount];
                FList.CopyTo(NewCount, TempList, 0, N - NewCount);
                FList.RemoveRange(NewCount, N - NewCount);
                for (I = 0; I < TempList.Length; I++)
                {
                    // Runs only after RemoveRange, so an override sees the shortened list. It is
                    // called for every removed slot, nulls included.
                    Notify(TempList[I], TListNotification.lnDeleted);
                }
            }
        }

        /// <summary>
        /// Clears the list once, which sends lnDeleted for each non-null item and resets capacity
        /// to zero.
        /// </summary>
        [TIdentifier("Destroy")]
        public virtual void Dispose()
        {
            if (!Disposed_)
            {
                Clear();
                Disposed_ = true;
            }
        }

        /// <summary>
        /// Returns the new item's index, which is the old Count because ArrayList.Add appends.
        /// </summary>
        public int Add(object Item)
        {
            int result;
            result = FList.Add(Item);
            if (Item != null)
            {
                Notify(Item, TListNotification.lnAdded);
            }

            return result;
        }

        /// <summary>
        /// Sets count to 0 before capacity to 0. Reversing the order would fail, because
        /// SetCapacity rejects any capacity below the current count.
        /// </summary>
        public virtual void Clear()
        {
            SetCount(0);
            SetCapacity(0);
        }

        /// <summary>
        /// Has no EListError check; the ArrayList read throws for a bad index before anything is
        /// removed.
        /// </summary>
        public void Delete(int Index)
        {
            object Temp;
            Temp = FList[Index];
            FList.RemoveAt(Index);
            if (Temp != null)
            {
                Notify(Temp, TListNotification.lnDeleted);
            }
        }

        /// <summary>
        /// Always throws. The thrown exception comes from EListError.CreateFmt with Data as the
        /// single format argument; Self is not used.
        /// </summary>
        [TMethod(TMethodKind.Class)]
        public static void Error(TListClass Self, [In] string Msg, int Data)
        {
            throw EListError.CreateFmt(EListError.EListErrorClass.Instance, Msg, new object[] {Data});
        }

        /// <summary>
        /// Swaps the two slots without calling Notify, since both items stay in the list.
        /// </summary>
        public void Exchange(int Index1, int Index2)
        {
            object Item;
            Item = FList[Index1];
            FList[Index1] = FList[Index2];
            FList[Index2] = Item;
        }

        /// <summary>
        /// Grows capacity only when the list is full, then returns this list so calls can be
        /// chained.
        /// </summary>
        public TList Expand()
        {
            TList result;
            if (FList.Count == FList.Capacity)
            {
                Grow();
            }

            result = this;
            return result;
        }

        public object Extract(object Item)
        {
            object result;
            result = ExtractItem(Item, TDirection.FromBeginning);
            return result;
        }

        /// <summary>
        /// Removes the first match from the chosen end straight from FList, skipping Delete, so the
        /// item is reported as lnExtracted, not lnDeleted. It returns null when nothing matches.
        /// </summary>
        public object ExtractItem(object Item, TDirection Direction)
        {
            int I;
            object Result;
            Result = null;
            I = IndexOfItem(Item, Direction);
            if (I >= 0)
            {
                // The caller's argument is returned, not the stored reference; the two are only
                // known to be equal by object.Equals.
                Result = Item;
                FList.RemoveAt(I);
                Notify(Result, TListNotification.lnExtracted);
            }

            return Result;
        }

        public object First()
        {
            object result;
            result = Get(0);
            return result;
        }

        /// <summary>
        /// Allows foreach over the list; the enumerator reads the live list and takes no copy.
        /// </summary>
        public TListEnumerator GetEnumerator()
        {
            TListEnumerator result;
            result = new TListEnumerator(this);
            return result;
        }

        public int IndexOf(object Item)
        {
            int result;
            result = FList.IndexOf(Item);
            return result;
        }

        /// <summary>
        /// Returns the index of the first match from the chosen end, or -1 if there is none.
        /// </summary>
        public int IndexOfItem(object Item, TDirection Direction)
        {
            int I;
            if (Direction == TDirection.FromBeginning)
            {
                I = IndexOf(Item);
            }
            else
            {
                // Scans backward with object.Equals, the same test ArrayList.IndexOf uses. For [A,
                // B, A], searching for A from the end returns 2, while from the beginning it
                // returns 0.
                I = FList.Count - 1;
                while ((I >= 0) && !object.Equals(FList[I], Item))
                {
                    I--;
                }
            }

            return I;
        }

        /// <summary>
        /// ArrayList.Insert accepts Index from 0 to Count inclusive, so Insert(Count, x) appends.
        /// </summary>
        public void Insert(int Index, object Item)
        {
            FList.Insert(Index, Item);
            if (Item != null)
            {
                Notify(Item, TListNotification.lnAdded);
            }
        }

        /// <summary>
        /// On an empty list this reads index -1, and the ArrayList indexer throws.
        /// </summary>
        public object Last()
        {
            object result;
            result = Get(Count - 1);
            return result;
        }

        /// <summary>
        /// Only NewIndex is checked against 0..Count-1 before the move. No notification is sent
        /// because the item stays in the list.
        /// </summary>
        public void Move(int CurIndex, int NewIndex)
        {
            object Item;
            if (CurIndex != NewIndex)
            {
                if ((NewIndex < 0) || (NewIndex >= Count))
                {
                    Error(Elrevia.Delphi.Units.System.ClassOfObject(this) as TListClass, Elrevia.Delphi.Units.System.LoadResString(typeof(RTLConsts), "Elrevia.Vcl.RTLConsts:SListIndexError"), NewIndex);
                }

                // Removing before inserting means NewIndex counts positions after the removal. For
                // example, [A,B,C,D] with Move(0,2) gives [B,C,D] and then [B,C,A,D].
                Item = Get(CurIndex);
                FList.RemoveAt(CurIndex);
                FList.Insert(NewIndex, Item);
            }
        }

        public int Remove(object Item)
        {
            int result;
            result = RemoveItem(Item, TDirection.FromBeginning);
            return result;
        }

        /// <summary>
        /// Returns the index the item had, or -1 if it was absent. Removal goes through Delete, so
        /// a non-null item is reported as lnDeleted.
        /// </summary>
        public int RemoveItem(object Item, TDirection Direction)
        {
            int Result;
            Result = IndexOfItem(Item, Direction);
            if (Result >= 0)
            {
                Delete(Result);
            }

            return Result;
        }

        /// <summary>
        /// Deletes every null slot. Walking from the end means a deletion never shifts an index
        /// still to be visited.
        /// </summary>
        public void Pack()
        {
            int I;
            I = Count - 1;
            if (I >= 0)
            {
                do
                {
                    if (this[I] == null)
                    {
                        Delete(I);
                    }

                    I--;
                }
                while (I != -1);
            }
        }

        /// <summary>
        /// Sorts in place through ArrayList.Sort, which is not a stable sort, so equal items may
        /// change order. No notifications are sent.
        /// </summary>
        public void Sort(TListSortCompare Compare)
        {
            FList.Sort(new TListSortComparer(Compare));
        }

        /// <summary>
        /// Same as Sort, but takes an IComparer directly and needs no wrapper.
        /// </summary>
        public void SortList([In] IComparer Compare)
        {
            FList.Sort(Compare);
        }

        /// <summary>
        /// Rewrites this list from ListA under AOperator. Membership is judged with IndexOf, so
        /// object.Equals decides what counts as the same item.
        /// </summary>
        public void Assign(TList ListA, [DefaultParameterValue(TListAssignOp.laCopy)] TListAssignOp AOperator,
            [DefaultParameterValue(null)] TList ListB)
        {
            int I;
            int N;
            TList LTemp;
            TList NewList;
            // With ListB given, this list first becomes a copy of ListA, and the operator is then
            // applied with ListB as the source.
            if (ListB != null)
            {
                LTemp = ListB;
                Assign(ListA, TListAssignOp.laCopy, null);
            }
            else
            {
                LTemp = ListA;
            }

            switch (AOperator)
            {
                // Clears this list, copies the source's capacity, then adds each source item in
                // order, so each non-null item is reported as lnAdded.
                case TListAssignOp.laCopy:
                    Clear();
                    Capacity = LTemp.Capacity;
                    I = 0;
                    N = LTemp.Count - 1;
                    if (N >= I)
                    {
                        N++;
                        do
                        {
                            Add(LTemp[I]);
                            I++;
                        }
                        while (I != N);
                    }

                    break;
                // Keeps only the items also in the source. For example, [A,B,C] with source [B,D]
                // becomes [B].
                case TListAssignOp.laAnd:
                    I = Count - 1;
                    if (I >= 0)
                    {
                        do
                        {
                            if (LTemp.IndexOf(this[I]) == -1)
                            {
                                Delete(I);
                            }

                            I--;
                        }
                        while (I != -1);
                    }

                    break;
                // Appends source items not already present. A duplicate within the source is added
                // once, because its second copy is found by then.
                case TListAssignOp.laOr:
                    I = 0;
                    N = LTemp.Count - 1;
                    if (N >= I)
                    {
                        N++;
                        do
                        {
                            if (IndexOf(LTemp[I]) == -1)
                            {
                                Add(LTemp[I]);
                            }

                            I++;
                        }
                        while (I != N);
                    }

                    break;
                // Leaves the symmetric difference. For example, [A,B] with source [B,C] puts C in
                // NewList, deletes B to leave [A], then appends C to give [A,C].
                case TListAssignOp.laXor:
                    NewList = new TList();
                    NewList.Capacity = LTemp.Count;
                    I = 0;
                    N = LTemp.Count - 1;
                    if (N >= I)
                    {
                        N++;
                        do
                        {
                            if (IndexOf(LTemp[I]) == -1)
                            {
                                NewList.Add(LTemp[I]);
                            }

                            I++;
                        }
                        while (I != N);
                    }

                    I = Count - 1;
                    if (I >= 0)
                    {
                        do
                        {
                            if (LTemp.IndexOf(this[I]) != -1)
                            {
                                Delete(I);
                            }

                            I--;
                        }
                        while (I != -1);
                    }

                    // Raises capacity once to fit everything that will be appended, so the Add
                    // loop below does not grow storage item by item.
                    I = Count + NewList.Count;
                    if (Capacity < I)
                    {
                        Capacity = I;
                    }

                    I = 0;
                    N = NewList.Count - 1;
                    if (N >= I)
                    {
                        N++;
                        do
                        {
                            Add(NewList[I]);
                            I++;
                        }
                        while (I != N);
                    }

                    break;
                // Removes from this list every item the source also holds. For example, [A,B,C]
                // with source [B] becomes [A,C].
                case TListAssignOp.laSrcUnique:
                    I = Count - 1;
                    if (I >= 0)
                    {
                        do
                        {
                            if (LTemp.IndexOf(this[I]) != -1)
                            {
                                Delete(I);
                            }

                            I--;
                        }
                        while (I != -1);
                    }

                    break;
                // Replaces this list with the source items it did not hold. The source is scanned
                // from its end, so they come out reversed: [A,B] with source [B,C,D] becomes
                // [D,C].
                case TListAssignOp.laDestUnique:
                    NewList = new TList();
                    NewList.Capacity = LTemp.Count;
                    I = LTemp.Count - 1;
                    if (I >= 0)
                    {
                        do
                        {
                            if (IndexOf(LTemp[I]) == -1)
                            {
                                NewList.Add(LTemp[I]);
                            }

                            I--;
                        }
                        while (I != -1);
                    }

                    Assign(NewList, TListAssignOp.laCopy, null);
                    break;
            }
        }
 

        /// <summary>
        /// Reads go through Get with no EListError check. Writes go through Put, which range-checks
        /// and notifies.
        /// </summary>
        [IndexerName("Items")]
        [Browsable(false)]
        public object this[int Index]
        {
            get
            {
                object result;
                result = Get(Index);
                return result;
            }
            set
            {
                Put(Index, value);
            }
        }

        /// <summary>
        /// The setter goes through SetCapacity, which rejects values below Count.
        /// </summary>
        [Browsable(false)]
        public int Capacity { get => GetCapacity();  set => SetCapacity(value); }

        /// <summary>
        /// Setting it pads with nulls or trims the tail through SetCount.
        /// </summary>
        [Browsable(false)]
        public int Count { get => GetCount();  set => SetCount(value); }

        /// <summary>
        /// Returns the backing ArrayList itself, so edits through it bypass Notify and the
        /// EListError checks.
        /// </summary>
        [Browsable(false)]
        public ArrayList List
        {
            get
            {
                ArrayList result;
                result = FList;
                return result;
            }
        }

        /// <summary>
        /// The Free method and the class-reference methods below forward to TObjectHelper with this
        /// instance or the Self class reference.
        /// </summary>
        public void Free() => TObjectHelper.Free(this);
        
        [return: TAliasType(typeof(ClassReference))]
        public ClassReference ClassType()
        {
            ClassReference result;
            result = TObjectHelper.ClassType(this);
            return result;
        }

        [TMethod(TMethodKind.Class)]
        public static string ClassName(TListClass Self)
        {
            string result;
            result = TObjectHelper.ClassName((ClassReference) Self);
            return result;
        }

        [TMethod(TMethodKind.Class)]
        public static bool ClassNameIs(TListClass Self, [In] string Name)
        {
            bool result;
            result = TObjectHelper.ClassNameIs((ClassReference) Self, Name);
            return result;
        }

        [TMethod(TMethodKind.Class)]
        [return: TAliasType(typeof(ClassReference))]
        public static ClassReference ClassParent(TListClass Self)
        {
            ClassReference result;
            result = TObjectHelper.ClassParent((ClassReference) Self);
            return result;
        }

        [TMethod(TMethodKind.Class)]
        public static Type ClassInfo(TListClass Self)
        {
            Type result;
            result = TObjectHelper.ClassInfo((ClassReference) Self);
            return result;
        }

        [TMethod(TMethodKind.Class)]
        public static bool InheritsFrom(TListClass Self, ClassReference AClass)
        {
            bool result;
            result = TObjectHelper.InheritsFrom((ClassReference) Self, AClass);
            return result;
        }

        [TMethod(TMethodKind.Class)]
        public static System.Reflection.MemberInfo MethodAddress(TListClass Self, [In] string AName)
        {
            System.Reflection.MemberInfo result;
            result = TObjectHelper.MethodAddress((ClassReference) Self, AName);
            return result;
        }

        [TMethod(TMethodKind.Class)]
        public static string MethodName(TListClass Self, System.Reflection.MemberInfo ACode)
        {
            string result;
            result = TObjectHelper.MethodName((ClassReference) Self, ACode);
            return result;
        }

        public object FieldAddress([In] string AName)
        {
            object result;
            result = TObjectHelper.FieldAddress(this, AName);
            return result;
        }

        public void Dispatch(ref object Message) => TObjectHelper.Dispatch(this, ref Message);

        /// <summary>
        /// Ensures the Classes unit type's class constructor has run before TList is first used.
        /// </summary>
        static TList()
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers
                .RunClassConstructor(typeof(Elrevia.Vcl.Units.Classes).TypeHandle);
        }
    }

    [TUnitName("Elrevia.Vcl.Classes")]
    public partial class EListError : Exception
    {
        /// <summary>
        /// The usual three exception constructors; the static Create methods build instances
        /// through ExceptionHelper.
        /// </summary>
        public EListError()
        {
        }

        public EListError(string message) : base(message)
        {
        }

        public EListError(string message, Exception innerException) : base(message, innerException)
        {
        }

        /// <summary>
        /// Builds and returns the exception without throwing it; TList.Error throws what this
        /// returns.
        /// </summary>
        [TMethod(TMethodKind.Class)]
        public static Exception CreateFmt(EListErrorClass Self, [In] string Msg, [In] params object[] Args)
        {
            Exception result;
            result = ExceptionHelper.CreateFmt(Self, Msg, Args);
            return result;
        }

        [TMethod(TMethodKind.Class)]
        public static Exception CreateHelp(EListErrorClass Self, [In] string Msg, int AHelpContext)
        {
            Exception result;
            result = ExceptionHelper.CreateHelp(Self, Msg, AHelpContext);
            return result;
        }

        [TMethod(TMethodKind.Class)]
        public static Exception CreateFmtHelp(EListErrorClass Self, [In] string Msg, [In] object[] Args, int AHelpContext)
        {
            Exception result;
            result = ExceptionHelper.CreateFmtHelp(Self, Msg, Args, AHelpContext);
            return result;
        }

        [TMethod(TMethodKind.Class)]
        public static Exception CreateRes(EListErrorClass Self, [In] string Msg)
        {
            Exception result;
            result = ExceptionHelper.CreateRes(Self, Msg);
            return result;
        }

        [TMethod(TMethodKind.Class)]
        public static Exception CreateResFmt(EListErrorClass Self, [In] string Msg, [In] params object[] Args)
        {
            Exception result;
            result = ExceptionHelper.CreateResFmt(Self, Msg, Args);
            return result;
        }

        /// <summary>
        /// Object-style helpers that forward to TObjectHelper, as in TList.
        /// </summary>
        public void Free() => TObjectHelper.Free(this);
        
        [return: TAliasType(typeof(ClassReference))]
        public ClassReference ClassType()
        {
            ClassReference result;
            result = TObjectHelper.ClassType(this);
            return result;
        }

        [TMethod(TMethodKind.Class)]
        public static string ClassName(EListErrorClass Self)
        {
            string result;
            result = TObjectHelper.ClassName((ClassReference) Self);
            return result;
        }

        [TMethod(TMethodKind.Class)]
        public static bool ClassNameIs(EListErrorClass Self, [In] string Name)
        {
            bool result;
            result = TObjectHelper.ClassNameIs((ClassReference) Self, Name);
            return result;
        }

        [TMethod(TMethodKind.Class)]
        [return: TAliasType(typeof(ClassReference))]
        public static ClassReference ClassParent(EListErrorClass Self)
        {
            ClassReference result;
            result = TObjectHelper.ClassParent((ClassReference) Self);
            return result;
        }

        [TMethod(TMethodKind.Class)]
        public static Type ClassInfo(EListErrorClass Self)
        {
            Type result;
            result = TObjectHelper.ClassInfo((ClassReference) Self);
            return result;
        }

        [TMethod(TMethodKind.Class)]
        public static bool InheritsFrom(EListErrorClass Self, ClassReference AClass)
        {
            bool result;
            result = TObjectHelper.InheritsFrom((ClassReference) Self, AClass);
            return result;
        }

        [TMethod(TMethodKind.Class)]
        public static System.Reflection.MemberInfo MethodAddress(EListErrorClass Self, [In] string AName)
        {
            System.Reflection.MemberInfo result;
            result = TObjectHelper.MethodAddress((ClassReference) Self, AName);
            return result;
        }

        [TMethod(TMethodKind.Class)]
        public static string MethodName(EListErrorClass Self, System.Reflection.MemberInfo ACode)
        {
            string result;
            result = TObjectHelper.MethodName((ClassReference) Self, ACode);
            return result;
        }

        public object FieldAddress([In] string AName)
        {
            object result;
            result = TObjectHelper.FieldAddress(this, AName);
            return result;
        }

        public void Dispatch(ref object Message) => TObjectHelper.Dispatch(this, ref Message);

        /// <summary>
        /// Runs the Classes unit type's class constructor before EListError is first used.
        /// </summary>
        static EListError()
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers
                .RunClassConstructor(typeof(Elrevia.Vcl.Units.Classes).TypeHandle);
        }
    }

    [TUnitName("Elrevia.Vcl.Classes")]
    public partial class TListEnumerator
    {
        /// <summary>
        /// Starts before the first item, so MoveNext must be called once before Current is valid.
        /// </summary>
        public TListEnumerator(TList AList)
        {
            FIndex = -1;
            FList = AList;
        }

        /// <summary>
        /// Position of the current item, which is -1 until the first successful MoveNext.
        /// </summary>
        internal int FIndex;
        internal TList FList;

        /// <summary>
        /// Reads through the list's indexer, so calling it before MoveNext or after the list
        /// shrinks makes the ArrayList throw.
        /// </summary>
        public object GetCurrent()
        {
            object result;
            result = FList[FIndex];
            return result;
        }

        /// <summary>
        /// Compares against the live Count on every call. With 2 items, it moves from -1 to 0 and
        /// from 0 to 1, then returns false. On an empty list the first call returns false.
        /// </summary>
        public bool MoveNext()
        {
            bool result;
            result = FIndex < FList.Count - 1;
            if (result)
            {
                FIndex++;
            }

            return result;
        }

        [Browsable(false)]
        public object Current
        {
            get
            {
                object result;
                result = GetCurrent();
                return result;
            }
        }

        /// <summary>
        /// Helpers that forward to TObjectHelper, as in TList.
        /// </summary>
        public void Free() => TObjectHelper.Free(this);
        
        [return: TAliasType(typeof(ClassReference))]
        public ClassReference ClassType()
        {
            ClassReference result;
            result = TObjectHelper.ClassType(this);
            return result;
        }

        [TMethod(TMethodKind.Class)]
        public static string ClassName(TListEnumeratorClass Self)
        {
            string result;
            result = TObjectHelper.ClassName((ClassReference) Self);
            return result;
        }

        [TMethod(TMethodKind.Class)]
        public static bool ClassNameIs(TListEnumeratorClass Self, [In] string Name)
        {
            bool result;
            result = TObjectHelper.ClassNameIs((ClassReference) Self, Name);
            return result;
        }

        [TMethod(TMethodKind.Class)]
        [return: TAliasType(typeof(ClassReference))]
        public static ClassReference ClassParent(TListEnumeratorClass Self)
        {
            ClassReference result;
            result = TObjectHelper.ClassParent((ClassReference) Self);
            return result;
        }

        [TMethod(TMethodKind.Class)]
        public static Type ClassInfo(TListEnumeratorClass Self)
        {
            Type result;
            result = TObjectHelper.ClassInfo((ClassReference) Self);
            return result;
        }

        [TMethod(TMethodKind.Class)]
        public static bool InheritsFrom(TListEnumeratorClass Self, ClassReference AClass)
        {
            bool result;
            result = TObjectHelper.InheritsFrom((ClassReference) Self, AClass);
            return result;
        }

        [TMethod(TMethodKind.Class)]
        public static System.Reflection.MemberInfo MethodAddress(TListEnumeratorClass Self, [In] string AName)
        {
            System.Reflection.MemberInfo result;
            result = TObjectHelper.MethodAddress((ClassReference) Self, AName);
            return result;
        }

        [TMethod(TMethodKind.Class)]
        public static string MethodName(TListEnumeratorClass Self, System.Reflection.MemberInfo ACode)
        {
            string result;
            result = TObjectHelper.MethodName((ClassReference) Self, ACode);
            return result;
        }

        public object FieldAddress([In] string AName)
        {
            object result;
            result = TObjectHelper.FieldAddress(this, AName);
            return result;
        }

        public void Dispatch(ref object Message) => TObjectHelper.Dispatch(this, ref Message);

        /// <summary>
        /// Runs the Classes unit type's class constructor before the enumerator type is first used.
        /// </summary>
        static TListEnumerator()
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers
                .RunClassConstructor(typeof(Elrevia.Vcl.Units.Classes).TypeHandle);
        }
    }

    internal partial class TListSortComparer : IComparer
    {
        /// <summary>
        /// The delegate supplied to TList.Sort, which is called for every comparison ArrayList.Sort
        /// makes.
        /// </summary>
        internal TListSortCompare FCompare;

        /// <summary>
        /// Returns the delegate's result unchanged, so its sign convention must match IComparer:
        /// negative, zero or positive.
        /// </summary>
        public int Compare(object O1, object O2)
        {
            int result;
            result = FCompare.Invoke(O1, O2);
            return result;
        }

        public TListSortComparer(TListSortCompare Compare) => this.FCompare = Compare;

        /// <summary>
        /// Helpers that forward to TObjectHelper, as in TList.
        /// </summary>
        public void Free() => TObjectHelper.Free(this);
        
        [return: TAliasType(typeof(ClassReference))]
        public ClassReference ClassType()
        {
            ClassReference result;
            result = TObjectHelper.ClassType(this);
            return result;
        }

        [TMethod(TMethodKind.Class)]
        public static string ClassName(TListSortComparerClass Self)
        {
            string result;
            result = TObjectHelper.ClassName((ClassReference) Self);
            return result;
        }

        [TMethod(TMethodKind.Class)]
        public static bool ClassNameIs(TListSortComparerClass Self, [In] string Name)
        {
            bool result;
            result = TObjectHelper.ClassNameIs((ClassReference) Self, Name);
            return result;
        }

        [TMethod(TMethodKind.Class)]
        [return: TAliasType(typeof(ClassReference))]
        public static ClassReference ClassParent(TListSortComparerClass Self)
        {
            ClassReference result;
            result = TObjectHelper.ClassParent((ClassReference) Self);
            return result;
        }

        [TMethod(TMethodKind.Class)]
        public static Type ClassInfo(TListSortComparerClass Self)
        {
            Type result;
            result = TObjectHelper.ClassInfo((ClassReference) Self);
            return result;
        }

        [TMethod(TMethodKind.Class)]
        public static bool InheritsFrom(TListSortComparerClass Self, ClassReference AClass)
        {
            bool result;
            result = TObjectHelper.InheritsFrom((ClassReference) Self, AClass);
            return result;
        }

        [TMethod(TMethodKind.Class)]
        public static System.Reflection.MemberInfo MethodAddress(TListSortComparerClass Self, [In] string AName)
        {
            System.Reflection.MemberInfo result;
            result = TObjectHelper.MethodAddress((ClassReference) Self, AName);
            return result;
        }

        [TMethod(TMethodKind.Class)]
        public static string MethodName(TListSortComparerClass Self, System.Reflection.MemberInfo ACode)
        {
            string result;
            result = TObjectHelper.MethodName((ClassReference) Self, ACode);
            return result;
        }

        public object FieldAddress([In] string AName)
        {
            object result;
            result = TObjectHelper.FieldAddress(this, AName);
            return result;
        }

        public void Dispatch(ref object Message) => TObjectHelper.Dispatch(this, ref Message);

        /// <summary>
        /// Runs the Classes unit type's class constructor before the comparer type is first used.
        /// </summary>
        static TListSortComparer()
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers
                .RunClassConstructor(typeof(Elrevia.Vcl.Units.Classes).TypeHandle);
        }
    }
}
