/*
 * Stores objects by integer index in a two-level table, so a large, mostly empty index range costs
 * only the sections actually written. An index splits into a directory slot (index shifted right
 * by secShift) and an offset within a fixed-size section (index masked by indexMask). A section is
 * allocated on the first non-null write into its range. GetAt and PutAt share a one-entry cache of
 * the last index touched, and PutAt keeps FHighBound at the highest occupied index. ForAll walks
 * occupied entries in ascending index order; ResetHighBound uses it through Detector to recompute
 * the bound after a removal.
 */
using System;
using Elrevia.Delphi.System;
using Elrevia.Delphi;
using Elrevia.Vcl;
using System.Runtime.CompilerServices;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace Elrevia.Vcl
{
	using Elrevia.Vcl.Units;
	internal class SparsePointerArray : IDisposable
	{
		/// <summary>
		/// Directory of sections; a null or empty section means nothing in that slot's index range
		/// has been written.
		/// </summary>
		internal Object[][] secDir;
		
		/// <summary>
		/// Number of usable directory slots; GetAt, PutAt and ForAll bound their slot checks by
		/// this rather than by secDir.Length.
		/// </summary>
		internal UInt16 slotsInDir;
		
		internal UInt16 indexMask;
		
		internal UInt16 secShift;
		
		/// <summary>
		/// Highest index holding a non-null item, or -1 when none.
		/// </summary>
		internal Int32 FHighBound;
		
		internal UInt16 FSectionSize;
		
		/// <summary>
		/// Together with cachedValue, remembers the last index read or written. It starts at -1
		/// with a null value, so an initial lookup of -1 also yields null.
		/// </summary>
		internal Int32 cachedIndex;
		
		internal Object cachedValue;
		
		/// <summary>
		/// Scratch result written by Detector while ResetHighBound runs.
		/// </summary>
		internal Int32 FTemp;
		
		protected internal bool Disposed_;
		
		internal Object GetAt([In] Int32 Index)
		{
			Object item;
			if (Index == cachedIndex)
			{
				item = cachedValue;
			}
			else
			{
				item = null;
				// The cast to UInt32 turns a negative index into a huge value, so it falls outside
				// the directory and reads as null. Example with secShift 4 and indexMask 15: index
				// 37 reads slot 2, offset 5.
				UInt32 slot = (UInt32)Index >> secShift;
				if (slot < slotsInDir)
				{
					Object[] section = secDir[(Int32)slot];
					if ((section == null ? 0 : section.Length) > 0)
					{
						item = section[Index & indexMask];
					}
				}
				// Misses are cached too, so a repeated read of an empty index skips the lookup.
				cachedIndex = Index;
				cachedValue = item;
			}
			return item;
		}
		
		internal void PutAt([In] Int32 Index, [In] Object Item)
		{
			// Writing null to an already empty index does nothing, so no section is allocated just
			// to store null.
			if (Item != null || GetAt(Index) != null)
			{
				UInt16 slot = (UInt16)((UInt32)Index >> secShift);
				// Passes slotsInDir by reference to Grids.ExpandDir with slot + 1, so secDir[slot]
				// can be indexed on the next line.
				if (slot >= slotsInDir)
				{
					secDir = Grids.ExpandDir(secDir, ref slotsInDir, (UInt16)(slot + 1));
				}
				Object[] section = secDir[(Int32)slot];
				// First write into this slot's range: a section of FSectionSize entries is
				// allocated.
				if ((section == null ? 0 : section.Length) == 0)
				{
					Object[] oldSection = secDir[(Int32)slot];
					Int32 newLength = FSectionSize;
					Int32 allocLength = newLength;
					if (newLength < 0)
					{
						allocLength = 0;
					}
					Object[] newSection = new Object[allocLength];
					if (newLength > 0 && oldSection != null)
					{
						Int32 copyCount;
						if ((copyCount = oldSection.Length) > newLength)
						{
							copyCount = newLength;
						}
						if (copyCount > 0)
						{
							System.Array.Copy(oldSection, newSection, copyCount);
						}
					}
					secDir[(Int32)slot] = newSection;
				}
				secDir[(Int32)slot][Index & indexMask] = Item;
				// Clearing may remove the highest entry, so the bound is recomputed by a ForAll
				// scan. A non-null store only ever needs to raise it.
				if (Item == null)
				{
					ResetHighBound();
				}
				else if (Index > FHighBound)
				{
					FHighBound = Index;
				}
				// Refreshes the cache so a later GetAt never returns a value older than this
				// write.
				cachedIndex = Index;
				cachedValue = Item;
			}
		}
		
		internal Int32 Detector([In] Int32 TheIndex, [In] Object TheItem)
		{
			Int32 result;
			// ForAll callback. Returning 1 once past the current high bound stops the walk early;
			// otherwise the index is kept in FTemp, leaving the last occupied index seen.
			if (TheIndex > FHighBound)
			{
				result = 1;
			}
			else
			{
				result = 0;
				if (TheItem != null)
				{
					FTemp = TheIndex;
				}
			}
			return result;
		}
		
		public SparsePointerArray(afc Quantum) : base()
		{
			Object[][] oldDir = secDir;
			Object[][] newDir = new Object[0][];
			if (oldDir != null)
			{
				Int32 copyCount;
				if ((copyCount = oldDir.Length) > 0)
				{
					copyCount = 0;
				}
				if (copyCount > 0)
				{
					System.Array.Copy(oldDir, newDir, copyCount);
				}
			}
			secDir = newDir;
			slotsInDir = 0;
			FHighBound = -1;
			// Size, mask and shift all come from the Grids tables indexed by Quantum, and
			// FSectionSize is set to indexMask + 1.
			FSectionSize = (UInt16)(Elrevia.Vcl.Units.Grids.SPAIndexMask[(Int32)(Byte)Quantum] + 1);
			indexMask = Elrevia.Vcl.Units.Grids.SPAIndexMask[(Int32)(Byte)Quantum];
			secShift = Elrevia.Vcl.Units.Grids.SPASecShift[(Int32)(Byte)Quantum];
			cachedIndex = -1;
		}
		
		public virtual void Dispose()
		{
			if (!Disposed_)
			{
				for (Int32 slot = 0; slot < slotsInDir; slot++)
				{
					Object[] section = secDir[slot];
					if ((section == null ? 0 : section.Length) != 0)
					{
						Object[] oldSection = secDir[slot];
						Object[] emptySection = new Object[0];
						if (oldSection != null)
						{
							Int32 copyCount;
							if ((copyCount = oldSection.Length) > 0)
							{
								copyCount = 0;
							}
							if (copyCount > 0)
							{
								System.Array.Copy(oldSection, emptySection, copyCount);
							}
						}
						secDir[slot] = emptySection;
					}
				}
				Object[][] oldDir = secDir;
				Object[][] emptyDir = new Object[0][];
				if (oldDir != null)
				{
					Int32 dirCount;
					if ((dirCount = oldDir.Length) > 0)
					{
						dirCount = 0;
					}
					if (dirCount > 0)
					{
						System.Array.Copy(oldDir, emptyDir, dirCount);
					}
				}
				secDir = emptyDir;
				slotsInDir = 0;
				Disposed_ = true;
			}
		}
		
		public Int32 ForAll(TSPAApply ApplyFunction)
		{
			Int32 offset;
			Object item;
			Int32 result = 0;
			// Stops at the first nonzero callback result and returns it; 0 means every occupied
			// entry was visited.
			for (UInt32 slot = 0u; slot < slotsInDir && result == 0; slot++)
			{
				Object[] section = secDir[(Int32)slot];
				if ((section == null ? 0 : section.Length) != 0)
				{
					offset = 0;
					// First index covered by this section; each offset step advances it by one.
					Int32 index = (Int32)slot << secShift;
					while (offset < FSectionSize && result == 0)
					{
						item = section[offset];
						if (item != null)
						{
							result = ApplyFunction.Invoke(index, item);
						}
						offset++;
						index++;
					}
				}
			}
			return result;
		}
		
		public void ResetHighBound()
		{
			// Example: items sit at 3 and 10, then 10 is set to null. The walk records 3 in FTemp
			// and skips the empty 10, so the bound becomes 3; with nothing left it stays -1.
			FTemp = -1;
			ForAll(new TSPAApply(Detector));
			FHighBound = FTemp;
		}
		
		[Browsable(false)]
		public Int32 HighBound
		{
			get
			{
				return FHighBound;
			}
		}
		
		[Browsable(false)]
		public UInt16 SectionSize
		{
			get
			{
				return FSectionSize;
			}
		}
		
		[Browsable(false), IndexerName("Items")]
		public Object this[Int32 Index]
		{
			get
			{
				Object result;
				result = GetAt(Index);
				return result;
			}
			set
			{
				PutAt(Index, value);
			}
		}
		
		public new void Free()
		{
			Elrevia.Delphi.TObjectHelper.Free(this);
		}
		
		public new TTypeInfo ClassType()
		{
			return Elrevia.Delphi.TObjectHelper.ClassType(this);
		}
		
		[Elrevia.Delphi.TMethod(VirtualKind.isStatic)]
		public new static String ClassName(TTypeInfo Self)
		{
			return Elrevia.Delphi.TObjectHelper.ClassName(Self);
		}
		
		[Elrevia.Delphi.TMethod(VirtualKind.isStatic)]
		public new static Boolean ClassNameIs(TTypeInfo Self, [In] String Name)
		{
			return Elrevia.Delphi.TObjectHelper.ClassNameIs(Self, Name);
		}
		
		[Elrevia.Delphi.TMethod(VirtualKind.isStatic)]
		public new static TTypeInfo ClassParent(TTypeInfo Self)
		{
			return Elrevia.Delphi.TObjectHelper.ClassParent(Self);
		}
		
		[Elrevia.Delphi.TMethod(VirtualKind.isStatic)]
		public new static Type ClassInfo(TTypeInfo Self)
		{
			return Elrevia.Delphi.TObjectHelper.ClassInfo(Self);
		}
		
		[Elrevia.Delphi.TMethod(VirtualKind.isStatic)]
		public new static Boolean InheritsFrom(TTypeInfo Self, TTypeInfo AClass)
		{
			return Elrevia.Delphi.TObjectHelper.InheritsFrom(Self, AClass);
		}
		
		[Elrevia.Delphi.TMethod(VirtualKind.isStatic)]
		public new static System.Reflection.MemberInfo MethodAddress(TTypeInfo Self, [In] String AName)
		{
			return Elrevia.Delphi.TObjectHelper.MethodAddress(Self, AName);
		}
		
		[Elrevia.Delphi.TMethod(VirtualKind.isStatic)]
		public new static String MethodName(TTypeInfo Self, System.Reflection.MemberInfo ACode)
		{
			return Elrevia.Delphi.TObjectHelper.MethodName(Self, ACode);
		}
		
		public new Object FieldAddress([In] String AName)
		{
			return Elrevia.Delphi.TObjectHelper.FieldAddress(this, AName);
		}
		
		public new void Dispatch(ref Object Message)
		{
			Elrevia.Delphi.TObjectHelper.Dispatch(this, ref Message);
		}
		
		static SparsePointerArray()
		{
			// Ensures the Grids unit's static initialization runs before this class is used.
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Grids).TypeHandle);
		}
	}
}
