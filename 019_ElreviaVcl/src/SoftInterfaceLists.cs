/*
 * Defines several runtime helper types that carry object-style members such as Free, ClassType and
 * Dispatch, each forwarding to TObjectHelper, and whose static constructors make the Classes type
 * initialize first. TInterfaceList keeps its items in a TThreadList and takes that list's lock
 * around every read and write, reporting bad indexes through TList.Error. TInterfaceListEnumerator
 * walks such a list by index through its Count and indexer. TBits stores a growable bit set in an
 * int array, growing on writes past its size and reading false past it. TAtomicValues maps each
 * value's hash code to a chain of weakly held values, so equal values can be resolved to one
 * shared instance while unreferenced ones can still be collected.
 */
namespace Elrevia.Vcl
{
	using global::System;
	using global::System.IO;
	using global::System.Text;
	using global::System.Collections;
	using global::System.ComponentModel;
	using global::System.Runtime.CompilerServices;
	using global::System.Runtime.InteropServices;
	using global::System.Reflection;
	using global::System.Threading;
	using global::Elrevia.Delphi;
	using global::Elrevia.Vcl;
	using global::Elrevia.Vcl.Units;
	using global::Elrevia.Delphi.Units;
	
	[TUnitNameAttribute("Elrevia.Vcl.Classes")]
	public partial class EInvalidOperation : Exception
	{
		
		/// <summary>
		/// Each static Create helper passes its arguments unchanged to the ExceptionHelper method
		/// of the same name and returns the exception that method builds.
		/// </summary>
		[TMethodAttribute(4u)]
		public static Exception CreateFmt(jv Self, [In]string Msg, [In]params object[] Args)
		{
			Exception result = ExceptionHelper.CreateFmt(Self, Msg, Args);
			return result;
		}
		
		[TMethodAttribute(4u)]
		public static Exception CreateHelp(jv Self, [In]string Msg, int AHelpContext)
		{
			Exception result = ExceptionHelper.CreateHelp(Self, Msg, AHelpContext);
			return result;
		}
		
		[TMethodAttribute(4u)]
		public static Exception CreateFmtHelp(jv Self, [In]string Msg, [In]object[] Args, int AHelpContext)
		{
			Exception result = ExceptionHelper.CreateFmtHelp(Self, Msg, Args, AHelpContext);
			return result;
		}
		
		[TMethodAttribute(4u)]
		public static Exception CreateRes(jv Self, [In]string Msg)
		{
			Exception result = ExceptionHelper.CreateRes(Self, Msg);
			return result;
		}
		
		[TMethodAttribute(4u)]
		public static Exception CreateResFmt(jv Self, [In]string Msg, [In]params object[] Args)
		{
			Exception result = ExceptionHelper.CreateResFmt(Self, Msg, Args);
			return result;
		}
		
		/// <summary>
		/// Free and the class-query members below forward to TObjectHelper, passing this or Self,
		/// so their behavior is defined there rather than in this class.
		/// </summary>
		public void Free()
		{
			TObjectHelper.Free(this);
		}
		
		[return: TAliasTypeAttribute(typeof(ClassReference))]
		public ClassReference ClassType()
		{
			ClassReference result = TObjectHelper.ClassType(this);
			return result;
		}
		
		[TMethodAttribute(4u)]
		public static string ClassName(jv Self)
		{
			string result = TObjectHelper.ClassName(Self);
			return result;
		}
		
		[TMethodAttribute(4u)]
		public static bool ClassNameIs(jv Self, [In]string Name)
		{
			bool result = TObjectHelper.ClassNameIs(Self, Name);
			return result;
		}
		
		[TMethodAttribute(4u)]
		[return: TAliasTypeAttribute(typeof(ClassReference))]
		public static ClassReference ClassParent(jv Self)
		{
			ClassReference result = TObjectHelper.ClassParent(Self);
			return result;
		}
		
		[TMethodAttribute(4u)]
		public static Type ClassInfo(jv Self)
		{
			Type result = TObjectHelper.ClassInfo(Self);
			return result;
		}
		
		[TMethodAttribute(4u)]
		public static bool InheritsFrom(jv Self, ClassReference AClass)
		{
			bool result = TObjectHelper.InheritsFrom(Self, AClass);
			return result;
		}
		
		[TMethodAttribute(4u)]
		public static MemberInfo MethodAddress(jv Self, [In]string AName)
		{
			MemberInfo result = TObjectHelper.MethodAddress(Self, AName);
			return result;
		}
		
		[TMethodAttribute(4u)]
		public static string MethodName(jv Self, MemberInfo ACode)
		{
			string result = TObjectHelper.MethodName(Self, ACode);
			return result;
		}
		
		public object FieldAddress([In]string AName)
		{
			object result = TObjectHelper.FieldAddress(this, AName);
			return result;
		}
		
		public void Dispatch(ref object Message)
		{
			TObjectHelper.Dispatch(this, ref Message);
		}
		
		public EInvalidOperation()
		{
		}
		
		public EInvalidOperation(string message) : 
				base(message)
		{
		}
		
		public EInvalidOperation(string message, Exception innerException) : 
				base(message, innerException)
		{
		}
		
		/// <summary>
		/// Running the Classes type's class constructor first means any static state it sets up
		/// exists before this type is used; RunClassConstructor does nothing if that constructor
		/// has already run.
		/// </summary>
		static EInvalidOperation()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Classes).TypeHandle);
		}
	}
	
	[TUnitNameAttribute("Elrevia.Vcl.Classes")]
	public partial class TInterfaceListEnumerator
	{
		
		/// <summary>
		/// Starts at -1, before the first item, so the first MoveNext moves to index 0.
		/// </summary>
		internal int FIndex;
		
		/// <summary>
		/// The list is read through its indexer and Count on each step, so items added or removed
		/// during enumeration change what the next step sees.
		/// </summary>
		internal IInterfaceList FInterfaceList;
		
		public TInterfaceListEnumerator([In]IInterfaceList AInterfaceList)
		{
			FIndex = - 1;
			FInterfaceList = AInterfaceList;
		}
		
		[return: IInterface]
		public object GetCurrent()
		{
			// Valid only after MoveNext has returned true; before that FIndex is -1 and the list's
			// range check reports an index error.
			object result = FInterfaceList[FIndex];
			return result;
		}
		
		public bool MoveNext()
		{
			// Advances only while another item remains; with Count 2, the calls move FIndex from
			// -1 to 0, then to 1, and the third returns false with FIndex left at 1.
			bool result = FIndex < (FInterfaceList.Count - 1);
			if (result)
			{
				FIndex ++ ;
			}
			return result;
		}
		
		[Browsable(false)]
		[IInterface]
		public object Current
		{
			
			[return: IInterface]
			get
			{
				object result = GetCurrent();
				return result;
			}
			
		}
		
		public void Free()
		{
			TObjectHelper.Free(this);
		}
		
		[return: TAliasTypeAttribute(typeof(ClassReference))]
		public ClassReference ClassType()
		{
			ClassReference result = TObjectHelper.ClassType(this);
			return result;
		}
		
		[TMethodAttribute(4u)]
		public static string ClassName(jw Self)
		{
			string result = TObjectHelper.ClassName(Self);
			return result;
		}
		
		[TMethodAttribute(4u)]
		public static bool ClassNameIs(jw Self, [In]string Name)
		{
			bool result = TObjectHelper.ClassNameIs(Self, Name);
			return result;
		}
		
		[TMethodAttribute(4u)]
		[return: TAliasTypeAttribute(typeof(ClassReference))]
		public static ClassReference ClassParent(jw Self)
		{
			ClassReference result = TObjectHelper.ClassParent(Self);
			return result;
		}
		
		[TMethodAttribute(4u)]
		public static Type ClassInfo(jw Self)
		{
			Type result = TObjectHelper.ClassInfo(Self);
			return result;
		}
		
		[TMethodAttribute(4u)]
		public static bool InheritsFrom(jw Self, ClassReference AClass)
		{
			bool result = TObjectHelper.InheritsFrom(Self, AClass);
			return result;
		}
		
		[TMethodAttribute(4u)]
		public static MemberInfo MethodAddress(jw Self, [In]string AName)
		{
			MemberInfo result = TObjectHelper.MethodAddress(Self, AName);
			return result;
		}
		
		[TMethodAttribute(4u)]
		public static string MethodName(jw Self, MemberInfo ACode)
		{
			string result = TObjectHelper.MethodName(Self, ACode);
			return result;
		}
		
		public object FieldAddress([In]string AName)
		{
			object result = TObjectHelper.FieldAddress(this, AName);
			return result;
		}
		
		public void Dispatch(ref object Message)
		{
			TObjectHelper.Dispatch(this, ref Message);
		}
		
		static TInterfaceListEnumerator()
		{
			// Same class-constructor ordering as in EInvalidOperation.
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Classes).TypeHandle);
		}
	}
	
	[TUnitNameAttribute("Elrevia.Vcl.Classes")]
	public partial class TInterfaceList : IInterfaceList
	{
		
		/// <summary>
		/// The TThreadList whose lock guards the members below; the constructor creates it, and
		/// Clear is the only member that checks it for null.
		/// </summary>
		internal TThreadList FList;
		
		[return: IInterface]
		protected internal object Get(int Index)
		{
			TList LList = FList.LockList();
			try
			{
				// Rejects indexes outside 0 to Count-1 before touching the backing array, handing
				// the SListIndexError message and the bad index to TList.Error.
				if ((Index < 0) || (Index >= LList.Count))
				{
					TList.Error((global::Elrevia.Delphi.Units.System.ClassOfObject(LList) as TList.ia), global::Elrevia.Delphi.Units.System.LoadResString(typeof(RTLConsts), "Elrevia.Vcl.RTLConsts:SListIndexError"), Index);
				}
				// The item is read while the lock is held; the finally block releases the lock
				// after the read.
				return LList.List[Index];
			}
			finally
			{
				FList.UnlockList();
			}
		}
		
		/// <summary>
		/// The explicit IInterfaceList members forward to the protected internal versions, so the
		/// interface and the class share one implementation.
		/// </summary>
		object IInterfaceList.Get(int Index)
		{
			return this.Get(Index);
		}
		
		protected internal int GetCapacity()
		{
			TList LList = FList.LockList();
			try
			{
				// Capacity and Count are snapshots taken under the lock; another thread may change
				// them once it is released.
				return LList.Capacity;
			}
			finally
			{
				FList.UnlockList();
			}
		}
		
		int IInterfaceList.GetCapacity()
		{
			return this.GetCapacity();
		}
		
		protected internal int GetCount()
		{
			TList LList = FList.LockList();
			try
			{
				return LList.Count;
			}
			finally
			{
				FList.UnlockList();
			}
		}
		
		int IInterfaceList.GetCount()
		{
			return this.GetCount();
		}
		
		protected internal void Put(int Index, [In][IInterface]object Item)
		{
			TList LList = FList.LockList();
			try
			{
				// The same range check as Get, so a write can only replace an existing slot and
				// never grows the list.
				if ((Index < 0) || (Index >= LList.Count))
				{
					TList.Error((global::Elrevia.Delphi.Units.System.ClassOfObject(LList) as TList.ia), global::Elrevia.Delphi.Units.System.LoadResString(typeof(RTLConsts), "Elrevia.Vcl.RTLConsts:SListIndexError"), Index);
				}
				LList.List[Index] = Item;
			}
			finally
			{
				FList.UnlockList();
			}
		}
		
		void IInterfaceList.Put(int Index, object Item)
		{
			this.Put(Index, Item);
		}
		
		protected internal void SetCapacity(int NewCapacity)
		{
			TList LList = FList.LockList();
			try
			{
				LList.Capacity = NewCapacity;
			}
			finally
			{
				FList.UnlockList();
			}
		}
		
		void IInterfaceList.SetCapacity(int NewCapacity)
		{
			this.SetCapacity(NewCapacity);
		}
		
		protected internal void SetCount(int NewCount)
		{
			TList LList = FList.LockList();
			try
			{
				// Goes straight to the underlying TList, without the per-slot nulling that Clear
				// and Delete perform.
				LList.Count = NewCount;
			}
			finally
			{
				FList.UnlockList();
			}
		}
		
		void IInterfaceList.SetCount(int NewCount)
		{
			this.SetCount(NewCount);
		}
		
		public TInterfaceList()
		{
			FList = new TThreadList();
		}
		
		public void Clear()
		{
			// The null check lets Clear run even when FList was never assigned.
			if (FList != null)
			{
				TList LList = FList.LockList();
				try
				{
					// Every slot is set to null before TList.Clear, so the list drops its
					// reference to each item explicitly.
					for (int LI = 0; LI < LList.Count; LI ++ )
					{
						LList.List[LI] = null;
					}
					LList.Clear();
				}
				finally
				{
					FList.UnlockList();
				}
			}
		}
		
		public void Delete(int Index)
		{
			TList LList = FList.LockList();
			try
			{
				// Put takes the lock again while this method already holds it, range-checks Index
				// and nulls the slot before TList.Delete removes it, so an out-of-range index
				// reaches TList.Error through Put.
				Put(Index, null);
				LList.Delete(Index);
			}
			finally
			{
				FList.UnlockList();
			}
		}
		
		public void Exchange(int Index1, int Index2)
		{
			TList LList = FList.LockList();
			try
			{
				// Index checking is left to TList.Exchange.
				LList.Exchange(Index1, Index2);
			}
			finally
			{
				FList.UnlockList();
			}
		}
		
		/// <summary>
		/// Returns this so calls can be chained; how much the list grows is up to TList.Expand.
		/// </summary>
		public TInterfaceList Expand()
		{
			TList LList = FList.LockList();
			try
			{
				LList.Expand();
				return this;
			}
			finally
			{
				FList.UnlockList();
			}
		}
		
		[return: IInterface]
		public object First()
		{
			// On an empty list Get(0) fails its range check and reports an index error.
			object result = Get(0);
			return result;
		}
		
		public int IndexOf([In][IInterface]object Item)
		{
			// Searches from the start, so with duplicates the lowest matching index is returned.
			int result = IndexOfItem(Item, TList.TDirection.FromBeginning);
			return result;
		}
		
		public int IndexOfItem([In][IInterface]object Item, TList.TDirection Direction)
		{
			TList LList = FList.LockList();
			try
			{
				return LList.IndexOfItem(Item, Direction);
			}
			finally
			{
				FList.UnlockList();
			}
		}
		
		public int Add([In][IInterface]object Item)
		{
			TList LList = FList.LockList();
			int result;
			try
			{
				// A null placeholder is added first to obtain the new index, then the item is
				// stored in that slot, all under one lock, so other callers that take the lock
				// never see the placeholder.
				result = LList.Add(null);
				LList.List[result] = Item;
			}
			finally
			{
				FList.UnlockList();
			}
			return result;
		}
		
		public void Insert(int Index, [In][IInterface]object Item)
		{
			TList LList = FList.LockList();
			try
			{
				// Same two-step as Add: inserting null at Index shifts later items up by one, then
				// the item is stored there; index validity is left to TList.Insert.
				LList.Insert(Index, null);
				LList.List[Index] = Item;
			}
			finally
			{
				FList.UnlockList();
			}
		}
		
		[return: IInterface]
		public object Last()
		{
			TList LList = FList.LockList();
			try
			{
				// Count is read and Get is called under one held lock, so the last index cannot
				// shift between the two; on an empty list Count-1 is -1 and Get reports an index
				// error.
				return Get(LList.Count - 1);
			}
			finally
			{
				FList.UnlockList();
			}
		}
		
		public int Remove([In][IInterface]object Item)
		{
			int result = RemoveItem(Item, TList.TDirection.FromBeginning);
			return result;
		}
		
		public int RemoveItem([In][IInterface]object Item, TList.TDirection Direction)
		{
			int result;
			TList LList = FList.LockList();
			try
			{
				// Only the first match in the given direction is removed; the result is that
				// index, and nothing changes when it is not above -1.
				result = LList.IndexOfItem(Item, Direction);
				if (result > - 1)
				{
					// The slot is nulled before Delete, as Delete and Clear also do.
					LList.List[result] = null;
					LList.Delete(result);
				}
			}
			finally
			{
				FList.UnlockList();
			}
			return result;
		}
		
		/// <summary>
		/// Lock and Unlock let a caller hold the list's lock across several calls; each Lock needs
		/// one matching Unlock, and members called in between lock again inside it.
		/// </summary>
		public void Lock()
		{
			FList.LockList();
		}
		
		public void Unlock()
		{
			FList.UnlockList();
		}
		
		public TInterfaceListEnumerator GetEnumerator()
		{
			// The enumerator holds this list and reads it through the indexer, so each step takes
			// the lock separately.
			TInterfaceListEnumerator result = new TInterfaceListEnumerator(this);
			return result;
		}
		
		[Browsable(false)]
		public int Capacity
		{
			
			get
			{
				int result = GetCapacity();
				return result;
			}
			
			set
			{
				SetCapacity(value);
			}
			
		}
		
		[Browsable(false)]
		public int Count
		{
			
			get
			{
				int result = GetCount();
				return result;
			}
			
			set
			{
				SetCount(value);
			}
			
		}
		
		[Browsable(false)]
		[IndexerName("Items")]
		public object this[int Index]
		{
			
			[return: IInterface]
			get
			{
				object result = Get(Index);
				return result;
			}
			
			[param: In]
			[param: IInterface]
			set
			{
				Put(Index, value);
			}
			
		}
		
		public void Free()
		{
			TObjectHelper.Free(this);
		}
		
		[return: TAliasTypeAttribute(typeof(ClassReference))]
		public ClassReference ClassType()
		{
			ClassReference result = TObjectHelper.ClassType(this);
			return result;
		}
		
		[TMethodAttribute(4u)]
		public static string ClassName(jx Self)
		{
			string result = TObjectHelper.ClassName(Self);
			return result;
		}
		
		[TMethodAttribute(4u)]
		public static bool ClassNameIs(jx Self, [In]string Name)
		{
			bool result = TObjectHelper.ClassNameIs(Self, Name);
			return result;
		}
		
		[TMethodAttribute(4u)]
		[return: TAliasTypeAttribute(typeof(ClassReference))]
		public static ClassReference ClassParent(jx Self)
		{
			ClassReference result = TObjectHelper.ClassParent(Self);
			return result;
		}
		
		[TMethodAttribute(4u)]
		public static Type ClassInfo(jx Self)
		{
			Type result = TObjectHelper.ClassInfo(Self);
			return result;
		}
		
		[TMethodAttribute(4u)]
		public static bool InheritsFrom(jx Self, ClassReference AClass)
		{
			bool result = TObjectHelper.InheritsFrom(Self, AClass);
			return result;
		}
		
		[TMethodAttribute(4u)]
		public static MemberInfo MethodAddress(jx Self, [In]string AName)
		{
			MemberInfo result = TObjectHelper.MethodAddress(Self, AName);
			return result;
		}
		
		[TMethodAttribute(4u)]
		public static string MethodName(jx Self, MemberInfo ACode)
		{
			string result = TObjectHelper.MethodName(Self, ACode);
			return result;
		}
		
		public object FieldAddress([In]string AName)
		{
			object result = TObjectHelper.FieldAddress(this, AName);
			return result;
		}
		
		public void Dispatch(ref object Message)
		{
			TObjectHelper.Dispatch(this, ref Message);
		}
		
		static TInterfaceList()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Classes).TypeHandle);
		}
	}
	
	[TUnitNameAttribute("Elrevia.Vcl.Classes")]
	public partial class TBits
	{
		
		/// <summary>
		/// The bit count callers see; FBits may be longer than needed and stays null until the
		/// first size change that allocates it.
		/// </summary>
		internal int FSize;
		
		internal int[] FBits;
		
		internal void Error()
		{
			// Raised for negative sizes, with the message loaded from the SBitsIndexError resource
			// string.
			throw new EBitsError(global::Elrevia.Delphi.Units.System.LoadResString(typeof(RTLConsts), "Elrevia.Vcl.RTLConsts:SBitsIndexError"));
		}
		
		internal void SetSize(int Value)
		{
			if (Value != Size)
			{
				int LNewMemSize, LOldMemSize;
				if (Value < 0)
				{
					this.Error();
				}
				// The word count is rounded up and then shifted left by 2; for Value 33,
				// (33+31)/32 is 2 and 2<<2 is 8, so the int array gets 8 elements.
				LNewMemSize = ((Value + 32) - 1) / 32 << 2;
				LOldMemSize = ((Size + 32) - 1) / 32 << 2;
				// The array is reallocated only when that length changes; sizes 1 through 32 all
				// give length 4 and only update FSize.
				if (LNewMemSize != LOldMemSize)
				{
					int[] LNewBits = new int[LNewMemSize < 0 ? 0 : LNewMemSize];
					if ((LNewMemSize > 0) && (FBits != null))
					{
						// Copies the shorter of the old and new lengths, so growing keeps all old
						// elements and shrinking keeps the low ones; new elements start at zero.
						int LCopyCount = FBits.Length;
						if (LCopyCount > LNewMemSize)
						{
							LCopyCount = LNewMemSize;
						}
						if (LCopyCount > 0)
						{
							Array.Copy(FBits, LNewBits, LCopyCount);
						}
					}
					FBits = LNewBits;
				}
				FSize = Value;
			}
		}
		
		internal void SetBit(int Index, bool Value)
		{
			int LByteIndex;
			// Writing past the end first grows the set to Index+1 bits, so setting bit 40 on an
			// empty set makes Size 41.
			if (Index >= FSize)
			{
				SetSize(Index + 1);
			}
			// Bit Index lives in element Index/32 at position Index%32; index 37 is element 1, bit
			// 5.
			LByteIndex = Index / 32;
			if (Value)
			{
				FBits[LByteIndex] = FBits[LByteIndex] | (1 << (Index % 32));
			}
			else
			{
				FBits[LByteIndex] = FBits[LByteIndex] & ~ (1 << (Index % 32));
			}
		}
		
		internal bool GetBit(int Index)
		{
			bool result;
			// Reads past Size return false instead of failing, and no growth happens.
			if (Index >= FSize)
			{
				result = false;
			}
			else
			{
				result = ((FBits[Index / 32] & (1 << (Index % 32))) != 0);
			}
			return result;
		}
		
		public int OpenBit()
		{
			// Scans only the elements that cover Size bits, skipping any element equal to -1
			// because all 32 of its bits are set.
			int LByteCount = ((Size + 32) - 1) / 32;
			for (int LByteIndex = 0; LByteIndex < LByteCount; LByteIndex ++ )
			{
				if (FBits[LByteIndex] != - 1)
				{
					int LBitMask = FBits[LByteIndex];
					for (int LBitIndex = 0; LBitIndex < 32; LBitIndex ++ )
					{
						if ((LBitMask & (1 << LBitIndex)) == 0)
						{
							int result = (LByteIndex << 5) + LBitIndex;
							// A clear bit found at or beyond Size is reported as Size; with Size 3
							// and bits 0 to 2 set, element 0 holds 7, its first clear bit is 3,
							// and Size 3 is returned.
							if (result >= Size)
							{
								result = Size;
							}
							return result;
						}
					}
				}
			}
			// Reached when every covered element is full, or at once when Size is 0, so an empty
			// set returns 0 without touching FBits.
			return Size;
		}
		
		[IndexerName("Bits")]
		[Browsable(false)]
		public bool this[int Index]
		{
			
			get
			{
				bool result = GetBit(Index);
				return result;
			}
			
			set
			{
				SetBit(Index, value);
			}
			
		}
		
		[Browsable(false)]
		public int Size
		{
			
			get
			{
				int result = FSize;
				return result;
			}
			
			set
			{
				SetSize(value);
			}
			
		}
		
		public void Free()
		{
			TObjectHelper.Free(this);
		}
		
		[return: TAliasTypeAttribute(typeof(ClassReference))]
		public ClassReference ClassType()
		{
			ClassReference result = TObjectHelper.ClassType(this);
			return result;
		}
		
		[TMethodAttribute(4u)]
		public static string ClassName(jy Self)
		{
			string result = TObjectHelper.ClassName(Self);
			return result;
		}
		
		[TMethodAttribute(4u)]
		public static bool ClassNameIs(jy Self, [In]string Name)
		{
			bool result = TObjectHelper.ClassNameIs(Self, Name);
			return result;
		}
		
		[TMethodAttribute(4u)]
		[return: TAliasTypeAttribute(typeof(ClassReference))]
		public static ClassReference ClassParent(jy Self)
		{
			ClassReference result = TObjectHelper.ClassParent(Self);
			return result;
		}
		
		[TMethodAttribute(4u)]
		public static Type ClassInfo(jy Self)
		{
			Type result = TObjectHelper.ClassInfo(Self);
			return result;
		}
		
		[TMethodAttribute(4u)]
		public static bool InheritsFrom(jy Self, ClassReference AClass)
		{
			bool result = TObjectHelper.InheritsFrom(Self, AClass);
			return result;
		}
		
		[TMethodAttribute(4u)]
		public static MemberInfo MethodAddress(jy Self, [In]string AName)
		{
			MemberInfo result = TObjectHelper.MethodAddress(Self, AName);
			return result;
		}
		
		[TMethodAttribute(4u)]
		public static string MethodName(jy Self, MemberInfo ACode)
		{
			string result = TObjectHelper.MethodName(Self, ACode);
			return result;
		}
		
		public object FieldAddress([In]string AName)
		{
			object result = TObjectHelper.FieldAddress(this, AName);
			return result;
		}
		
		public void Dispatch(ref object Message)
		{
			TObjectHelper.Dispatch(this, ref Message);
		}
		
		static TBits()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Classes).TypeHandle);
		}
	}
	
	[TUnitNameAttribute("Elrevia.Vcl.Classes")]
	public partial class TAtomicValues : IEnumerable
	{
		
		/// <summary>
		/// Keys are hash codes; each value is the head of a chain of entries linked through Next,
		/// each holding a WeakReference in Ref, so values that share a hash share a chain.
		/// </summary>
		internal Hashtable Table;
		
		public TAtomicValues()
		{
			Table = new Hashtable();
		}
		
		/// <summary>
		/// Returns a registered object equal to Value if one is still alive, otherwise registers
		/// Value and returns it; Value must not be null, since its GetHashCode is called.
		/// </summary>
		public object GetAtomicValueOf(object Value)
		{
			object result = null;
			an LHead, LLastHash, LCurHash, LOldHead;
			int LHash;
			// Locks on this instance, the same monitor RemoveAtomicValueOf uses.
			Monitor.Enter(this);
			try
			{
				LHash = Value.GetHashCode();
				LLastHash = null;
				LHead = ((an) (Table[LHash]));
				// LOldHead tracks what the chain head should become; it changes when a dead head
				// is dropped or a new entry is put in front.
				LOldHead = LHead;
				LCurHash = LHead;
				if (LHead != null)
				{
					do
					{
						// Entries whose target was collected are unlinked during the walk: a dead
						// head moves LOldHead past it, and a dead inner entry is bypassed by
						// relinking its predecessor, after which the walk steps back to that
						// predecessor and continues from it.
						if (!LCurHash.Ref.IsAlive)
						{
							if (LLastHash == null)
							{
								LOldHead = LCurHash.Next;
							}
							else
							{
								LLastHash.Next = LCurHash.Next;
								LCurHash = LLastHash;
							}
						}
						else
						{
							result = LCurHash.Ref.Target;
							// A live, equal target ends the walk with LCurHash still set, so no
							// new entry is made and the existing instance is returned.
							if ((result != null) && result.Equals(Value))
							{
								break;
							}
						}
						LLastHash = LCurHash;
						LCurHash = LCurHash.Next;
					}
					while (LCurHash != null);
				}
				// LCurHash is null only after a full walk without a match; result may still hold
				// the last live target, so it is replaced with Value, and the new entry goes at
				// the front of the chain.
				if (LCurHash == null)
				{
					result = Value;
					LCurHash = new an();
					LCurHash.Ref = new WeakReference(Value);
					LCurHash.Next = LOldHead;
					LOldHead = LCurHash;
				}
				// The table is written only when the head changed, so a plain hit leaves it
				// untouched.
				if (!Object.Equals(LOldHead, LHead))
				{
					Table[LHash] = LOldHead;
				}
			}
			finally
			{
				Monitor.Exit(this);
			}
			return result;
		}
		
		/// <summary>
		/// Reads one table entry's chain head without locking and returns its target if it is still
		/// alive; only the head is examined, and the result is null for a dead head or a value of
		/// another type.
		/// </summary>
		public object GetAtomicValueFromEntry(DictionaryEntry Entry)
		{
			object result = null;
			an LHashItem;
			if (Entry.Value is an)
			{
				LHashItem = ((an) (Entry.Value));
				if (LHashItem != null)
				{
					if (LHashItem.Ref.IsAlive)
					{
						result = LHashItem.Ref.Target;
					}
				}
			}
			return result;
		}
		
		/// <summary>
		/// Looks through the chain heads in the table for one whose Next equals Value's chain head
		/// and relinks it past that head, then removes the whole table slot for Value's hash,
		/// dropping every value chained under it.
		/// </summary>
		public void RemoveAtomicValueOf(object Value)
		{
			Monitor.Enter(this);
			try
			{
				an LHashItem, LHead;
				int LHash;
				LHash = Value.GetHashCode();
				LHead = ((an) (Table[LHash]));
				IEnumerator LEnumerator;
				// The loop only reads Table and changes entry links; Table itself is modified
				// after the loop ends, so the enumeration is not disturbed.
				for (LEnumerator = GetEnumerator(); LEnumerator.MoveNext(); )
				{
					DictionaryEntry LItem = ((DictionaryEntry) (LEnumerator.Current));
					if (LItem.Value is an)
					{
						LHashItem = LItem.Value as an;
						if (LHashItem.Next != null && LHashItem.Next.Equals(LHead))
						{
							LHashItem.Next = LHead.Next;
							break;
						}
					}
				}
				Table.Remove(LHash);
			}
			finally
			{
				Monitor.Exit(this);
			}
		}
		
		public IEnumerator GetEnumerator()
		{
			// Yields DictionaryEntry pairs of hash code and chain head straight from the
			// Hashtable, without locking; a Hashtable enumerator fails if the table is modified
			// while it is in use.
			IEnumerator result = Table.GetEnumerator();
			return result;
		}
		
		public void Free()
		{
			TObjectHelper.Free(this);
		}
		
		[return: TAliasTypeAttribute(typeof(ClassReference))]
		public ClassReference ClassType()
		{
			ClassReference result = TObjectHelper.ClassType(this);
			return result;
		}
		
		[TMethodAttribute(4u)]
		public static string ClassName(jz Self)
		{
			string result = TObjectHelper.ClassName(Self);
			return result;
		}
		
		[TMethodAttribute(4u)]
		public static bool ClassNameIs(jz Self, [In]string Name)
		{
			bool result = TObjectHelper.ClassNameIs(Self, Name);
			return result;
		}
		
		[TMethodAttribute(4u)]
		[return: TAliasTypeAttribute(typeof(ClassReference))]
		public static ClassReference ClassParent(jz Self)
		{
			ClassReference result = TObjectHelper.ClassParent(Self);
			return result;
		}
		
		[TMethodAttribute(4u)]
		public static Type ClassInfo(jz Self)
		{
			Type result = TObjectHelper.ClassInfo(Self);
			return result;
		}
		
		[TMethodAttribute(4u)]
		public static bool InheritsFrom(jz Self, ClassReference AClass)
		{
			bool result = TObjectHelper.InheritsFrom(Self, AClass);
			return result;
		}
		
		[TMethodAttribute(4u)]
		public static MemberInfo MethodAddress(jz Self, [In]string AName)
		{
			MemberInfo result = TObjectHelper.MethodAddress(Self, AName);
			return result;
		}
		
		[TMethodAttribute(4u)]
		public static string MethodName(jz Self, MemberInfo ACode)
		{
			string result = TObjectHelper.MethodName(Self, ACode);
			return result;
		}
		
		public object FieldAddress([In]string AName)
		{
			object result = TObjectHelper.FieldAddress(this, AName);
			return result;
		}
		
		public void Dispatch(ref object Message)
		{
			TObjectHelper.Dispatch(this, ref Message);
		}
		
		static TAtomicValues()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Classes).TypeHandle);
		}
	}
}
