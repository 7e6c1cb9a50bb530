/*
 * Holds three runtime helpers, each with object members that forward to TObjectHelper. TBits is a
 * growable bit set backed by an int array: writing past Size grows it, reading past Size yields
 * false, and OpenBit finds the lowest clear bit. TAtomicValues returns one shared instance for
 * each group of equal values. It keys a Hashtable by hash code to chains of TValue nodes that hold
 * weak references, and prunes nodes whose targets were collected during later lookups. TRecall
 * copies an object into a storage object when built and copies it back on Dispose, unless Forget
 * runs first.
 */
namespace Elrevia.Vcl.Classes
{
using System;
using System.Runtime.InteropServices;
using System.Collections;
using System.Reflection;
using System.ComponentModel;
using Elrevia.Delphi;
using Elrevia.Vcl;
using Elrevia.Delphi.System;
using TClass = Elrevia.Delphi.ClassReference;
using bs = Elrevia.Vcl.Classes.IPersistentHelper;

public partial class TBits
{
	/// <summary>
	/// Logical bit count reported by Size; the array may hold more bits than this.
	/// </summary>
	internal int FSize;
	/// <summary>
	/// Bit i lives in element i / 32 at bit position i % 32.
	/// </summary>
	internal int[] FBits;
	/// <summary>
	/// Throws EBitsError with the index-error resource text; SetSize calls it for negative sizes.
	/// </summary>
	internal void Error() => throw new EBitsError(Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.RTLConsts.Unit), "Elrevia.Vcl.RTLConsts:SBitsIndexError"));
	/// <summary>
	/// Reallocates only when the computed array length changes. The length is the word count
	/// shifted left by two, so a Size of 40 gives (40 + 31) / 32 = 2, and 2 &lt;&lt; 2 = 8
	/// elements.
	/// </summary>
	internal void SetSize(int value)
	{
		if(value != this.Size){
			if(value < 0) Error();
			int newLength = (value + 32 - 1) / 32 << 2;
			int oldLength = (this.Size + 32 - 1) / 32 << 2;
			// Growing from 33 to 60 bits keeps 8 elements, so the array is reused and only FSize
			// changes.
			if (newLength != oldLength){
				int[] oldBits = this.FBits;
				int allocLength = newLength;
				if (newLength < 0) {
					allocLength = 0;
				}
				int[] newBits = new int[allocLength];
				int[] target = newBits;
				// Copies at most the new length, so shrinking truncates the array and growing
				// zero-fills the added elements.
				if (newLength > 0 && oldBits != null){
					int count;
					count = oldBits.Length;
					if (count > newLength) count = newLength;
					if (count > 0) Array.Copy(oldBits, target, count);
				}
				this.FBits = newBits;
			}
			// FSize is set even when the array was kept, so reads past the new size return false.
			this.FSize = value;
		}
	}
	/// <summary>
	/// Growing to index + 1 first makes the word index valid for any non-negative index.
	/// </summary>
	internal void SetBit(int index, bool value)
	{
		if (index >= this.FSize) SetSize(index + 1);
		int word = index / 32;
		if(value) FBits[word] |= 1 << index % 32 ; else FBits[word] &= ~ (1 << index % 32);
	}
	/// <summary>
	/// Indexes at or beyond Size read as false without touching the array.
	/// </summary>
	internal bool GetBit(int index)
	{
		if(index >= this.FSize) return false;
		else return (this.FBits[index / 32] & 1 << index % 32) != 0;
	}
	/// <summary>
	/// Returns the index of the lowest clear bit below Size, or Size when all bits are set. An
	/// empty set has lastWord = -1, so the loop is skipped and 0 is returned.
	/// </summary>
	public int OpenBit()
	{
		int bit, wordIndex, result, word;
		int lastWord;
		lastWord = (this.Size + 32 - 1) / 32 - 1;
		int first = 0;
		int stop = lastWord;
		wordIndex = first;
		if (stop >= wordIndex) {
			stop++;
			do {
				// A word equal to -1 has all 32 bits set and is skipped; any other word has a
				// clear bit, so the inner loop always returns.
				if (FBits[wordIndex] != -1) {
					word = FBits[wordIndex];
					bit = 0;
					do {
						if((word & 1 << bit) == 0) {
							result = (wordIndex << 5) + bit;
							// A clear bit found in the unused tail of the last word is reported as
							// Size. For example, Size 3 with bits 0 to 2 set finds bit 3 and
							// returns 3.
							if (result < Size) return result;
							return Size;
						}
						bit++;
					} while (bit != 32);
				}
				wordIndex++;
			} while (wordIndex != stop);
		}
		return Size;
	}
	/// <summary>
	/// Setting an index past Size grows the set through SetBit.
	/// </summary>
	[System.Runtime.CompilerServices.IndexerName("Bits")]
	[System.ComponentModel.Browsable(false)]
	public bool this[int Index]
	{
		get => this.GetBit(Index);
		set => this.SetBit(Index, value);
	}
	[System.ComponentModel.Browsable(false)]
	public int Size
	{
		get => this.FSize;
		// Assigning a negative value throws through Error.
		set => this.SetSize(value);
	}
	public void Free()
	{
		TObjectHelper.Free(this);
	}

	[return: TAliasType(typeof(TClass))]
	public TClass ClassType()
	{
		return TObjectHelper.ClassType(this);
	}

	public static string ClassName(MetaTBits Self)
	{
		return TObjectHelper.ClassName(Self);
	}

	public static bool ClassNameIs(MetaTBits Self, [In] string Name)
	{
		return TObjectHelper.ClassNameIs(Self, Name);
	}

	[return: TAliasType(typeof(TClass))]
	public static TClass ClassParent(MetaTBits Self)
	{
		return TObjectHelper.ClassParent(Self);
	}

	public static Type ClassInfo(MetaTBits Self)
	{
		return TObjectHelper.ClassInfo(Self);
	}

	public static bool InheritsFrom(MetaTBits Self, TClass AClass)
	{
		return TObjectHelper.InheritsFrom(Self, AClass);
	}

	public static MemberInfo MethodAddress(MetaTBits Self, [In] string AName)
	{
		return TObjectHelper.MethodAddress(Self, AName);
	}

	public static string MethodName(MetaTBits Self, MemberInfo ACode)
	{
		return TObjectHelper.MethodName(Self, ACode);
	}

	public object FieldAddress([In] string AName)
	{
		return TObjectHelper.FieldAddress(this, AName);
	}

	public void Dispatch(ref object Message)
	{
		TObjectHelper.Dispatch(this, ref Message);
	}

	/// <summary>
	/// Forces the class constructor of Unit to run before this type is first used; the other
	/// classes here do the same.
	/// </summary>
	static TBits()
	{
		System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
	}

}

}
namespace Elrevia.Vcl.Classes
{

using System;
using System.Runtime.InteropServices;
using System.Collections;
using System.Reflection;
using System.ComponentModel;
using System.Threading;
using Elrevia.Delphi;
using Elrevia.Vcl;
using Elrevia.Delphi.System;
using TClass = Elrevia.Delphi.ClassReference;

public partial class TAtomicValues
{
	/// <summary>
	/// Maps a hash code to the head TValue of a chain of entries whose values share that hash.
	/// </summary>
	internal Hashtable FTable;
	public TAtomicValues() => FTable = new Hashtable();
	/// <summary>
	/// Returns a live stored object equal to Value if one exists; otherwise it stores Value and
	/// returns it. The lock on this makes the walk, the pruning and the insertion one step.
	/// </summary>
	public object GetAtomicValueOf(object Value)
	{
		TValue previous, current;
		object result = default(object);
		Monitor.Enter(this);
		try {
			int hash;
			TValue head, oldHead;
			// Value must not be null, because its hash code is read before anything else.
			hash = Value.GetHashCode();
			previous = null;
			current = (TValue) FTable[hash];
			head = current;
			oldHead = current;
			if (current != null){
				do {
					// A dead head is dropped by moving head past it. A dead node after another
					// node is unlinked, and current steps back so the walk continues from the
					// previous node.
					if (!current.Ref.IsAlive) if (previous == null) head = current.Next; else {
						previous.Next = current.Next;
						current = previous;
					}
					else {
						result = current.Ref.Target;
						// On a match the loop breaks with current non-null, so no new entry is
						// added and result is the stored object, not Value.
						if (result != null && result.Equals(Value)) {
							break;
						}
					}
					previous = current;
					current = current.Next;
				} while (current != null);
			}
			// No equal live value was found, so Value is pushed onto the front of the chain as a
			// weak reference.
			if (current == null){
				result = Value;
				current = new TValue();
				current.Ref = new WeakReference(Value);
				current.Next = head;
				head = current;
			}
			// The table is written only when pruning or insertion changed the chain's head.
			if (!object.Equals(head, oldHead)) FTable[hash] = head;
		} finally {
			Monitor.Exit(this);
		}
		return result;
	}

	public void Free()
	{
		TObjectHelper.Free(this);
	}

	[return: TAliasType(typeof(TClass))]
	public TClass ClassType()
	{
		return TObjectHelper.ClassType(this);
	}

	public static string ClassName(MetaTAtomicValues Self)
	{
		return TObjectHelper.ClassName(Self);
	}

	public static bool ClassNameIs(MetaTAtomicValues Self, [In] string Name)
	{
		return TObjectHelper.ClassNameIs(Self, Name);
	}

	[return: TAliasType(typeof(TClass))]
	public static TClass ClassParent(MetaTAtomicValues Self)
	{
		return TObjectHelper.ClassParent(Self);
	}

	public static Type ClassInfo(MetaTAtomicValues Self)
	{
		return TObjectHelper.ClassInfo(Self);
	}

	public static bool InheritsFrom(MetaTAtomicValues Self, TClass AClass)
	{
		return TObjectHelper.InheritsFrom(Self, AClass);
	}

	public static MemberInfo MethodAddress(MetaTAtomicValues Self, [In] string AName)
	{
		return TObjectHelper.MethodAddress(Self, AName);
	}

	public static string MethodName(MetaTAtomicValues Self, MemberInfo ACode)
	{
		return TObjectHelper.MethodName(Self, ACode);
	}

	public object FieldAddress([In] string AName)
	{
		return TObjectHelper.FieldAddress(this, AName);
	}

	public void Dispatch(ref object Message)
	{
		TObjectHelper.Dispatch(this, ref Message);
	}

	static TAtomicValues()
	{
		System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
	}

}

}
namespace Elrevia.Vcl.Classes
{

using System;
using System.Runtime.InteropServices;
using System.Collections;
using System.Reflection;
using System.ComponentModel;
using Elrevia.Delphi;
using Elrevia.Vcl;
using Elrevia.Delphi.System;
using TClass = Elrevia.Delphi.ClassReference;

internal partial class TValue
{

	/// <summary>
	/// Next links entries that share a hash code. Ref holds the value weakly so it can be
	/// collected.
	/// </summary>
	public TValue Next;
	public WeakReference Ref;

	public void Free()
	{
		TObjectHelper.Free(this);
	}

	[return: TAliasType(typeof(TClass))]
	public TClass ClassType()
	{
		return TObjectHelper.ClassType(this);
	}

	public static string ClassName(MetaTValue Self)
	{
		return TObjectHelper.ClassName(Self);
	}

	public static bool ClassNameIs(MetaTValue Self, [In] string Name)
	{
		return TObjectHelper.ClassNameIs(Self, Name);
	}

	[return: TAliasType(typeof(TClass))]
	public static TClass ClassParent(MetaTValue Self)
	{
		return TObjectHelper.ClassParent(Self);
	}

	public static Type ClassInfo(MetaTValue Self)
	{
		return TObjectHelper.ClassInfo(Self);
	}

	public static bool InheritsFrom(MetaTValue Self, TClass AClass)
	{
		return TObjectHelper.InheritsFrom(Self, AClass);
	}

	public static MemberInfo MethodAddress(MetaTValue Self, [In] string AName)
	{
		return TObjectHelper.MethodAddress(Self, AName);
	}

	public static string MethodName(MetaTValue Self, MemberInfo ACode)
	{
		return TObjectHelper.MethodName(Self, ACode);
	}

	public object FieldAddress([In] string AName)
	{
		return TObjectHelper.FieldAddress(this, AName);
	}

	public void Dispatch(ref object Message)
	{
		TObjectHelper.Dispatch(this, ref Message);
	}

	static TValue()
	{
		System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
	}

}

}
namespace Elrevia.Vcl.Classes
{
using bs = Elrevia.Vcl.Classes.IPersistentHelper;

using System;
using System.Runtime.InteropServices;
using System.Collections;
using System.Reflection;
using System.ComponentModel;
using Elrevia.Delphi;
using Elrevia.Vcl;
using Elrevia.Delphi.System;
using TClass = Elrevia.Delphi.ClassReference;

public partial class TRecall : IDisposable
{
	/// <summary>
	/// FStorage holds the copy taken by Store. FReference is the object restored on Dispose; Forget
	/// sets it to null.
	/// </summary>
	internal MarshalByRefObject FStorage;
	internal MarshalByRefObject FReference;
	/// <summary>
	/// Guards Dispose so the restore and free happen at most once.
	/// </summary>
	protected internal bool Disposed_;
	/// <summary>
	/// Takes ownership of AStorage and copies AReference into it immediately.
	/// </summary>
	public TRecall(MarshalByRefObject AStorage, MarshalByRefObject AReference)
	{
		FStorage = AStorage;
		FReference = AReference;
		Store();
	}

	public virtual void Dispose()
	{
		if (!this.Disposed_){
			// Copies the stored state back into the reference. It is skipped after Forget, because
			// Forget has already cleared FReference.
			if (FReference != null) (Elrevia.Delphi.Units.System.ExplicitCast(FReference, typeof(TPersistentHelper)) as bs).Assign(FStorage);
			Forget();
			Disposed_ = true;
		}
	}

	/// <summary>
	/// Assigns the reference's state into storage through the IPersistentHelper alias; it does
	/// nothing when there is no reference.
	/// </summary>
	public void Store()
	{
		if (FReference != null) (Elrevia.Delphi.Units.System.ExplicitCast(FStorage, typeof(TPersistentHelper)) as bs).Assign(FReference);
	}

	/// <summary>
	/// Drops the saved state and frees the storage. Calling it before Dispose keeps the reference's
	/// current state instead of restoring it.
	/// </summary>
	public void Forget()
	{
		FReference = null;
		TObjectHelper.Free(FStorage);
		FStorage = null;
	}

	[System.ComponentModel.Browsable(false)]
	public MarshalByRefObject Reference => FReference;
	public void Free()
	{
		TObjectHelper.Free(this);
	}

	[return: TAliasType(typeof(TClass))]
	public TClass ClassType()
	{
		return TObjectHelper.ClassType(this);
	}

	public static string ClassName(MetaTRecall Self)
	{
		return TObjectHelper.ClassName(Self);
	}

	public static bool ClassNameIs(MetaTRecall Self, [In] string Name)
	{
		return TObjectHelper.ClassNameIs(Self, Name);
	}

	[return: TAliasType(typeof(TClass))]
	public static TClass ClassParent(MetaTRecall Self)
	{
		return TObjectHelper.ClassParent(Self);
	}

	public static Type ClassInfo(MetaTRecall Self)
	{
		return TObjectHelper.ClassInfo(Self);
	}

	public static bool InheritsFrom(MetaTRecall Self, TClass AClass)
	{
		return TObjectHelper.InheritsFrom(Self, AClass);
	}

	public static MemberInfo MethodAddress(MetaTRecall Self, [In] string AName)
	{
		return TObjectHelper.MethodAddress(Self, AName);
	}

	public static string MethodName(MetaTRecall Self, MemberInfo ACode)
	{
		return TObjectHelper.MethodName(Self, ACode);
	}

	public object FieldAddress([In] string AName)
	{
		return TObjectHelper.FieldAddress(this, AName);
	}

	public void Dispatch(ref object Message)
	{
		TObjectHelper.Dispatch(this, ref Message);
	}

	static TRecall()
	{
		System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
	}

}

}
