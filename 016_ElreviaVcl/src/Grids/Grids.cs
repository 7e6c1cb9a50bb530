/*
 * Supports a grid control with drawing-measurement structs, a cell coordinate, a selection range,
 * an exception type and a sparse index-to-object store. TSparsePointerArray splits an int index
 * into a section number (high bits, taken by shifting) and an offset (low bits, taken by masking).
 * It allocates sections only when a non-null item is first stored in them, and it caches the last
 * index looked up. TSparseList wraps that array with list operations. It moves items one position
 * at a time through the array's indexer, and it takes its Count from the array's high bound.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Vcl.Classes;

namespace Elrevia.Vcl.Grids
{
	[StructLayout(LayoutKind.Auto)]
	public struct TGridAxisDrawInfo
	{
		public int EffectiveLineWidth;
		public int FixedBoundary;
		public int GridBoundary;
		public int GridExtent;
		public int LastFullVisibleCell;
		public int FullVisBoundary;
		public int FixedCellCount;
		public int FirstGridCell;
		public int GridCellCount;
		public TGetExtentsFunc GetExtent;
	}

	/// <summary>
	/// Pairs the horizontal and vertical measurements so that one value describes both axes.
	/// </summary>
	[StructLayout(LayoutKind.Auto)]
	public struct TGridDrawInfo
	{
		public TGridAxisDrawInfo Horz;
		public TGridAxisDrawInfo Vert;
	}

	[StructLayout(LayoutKind.Auto)]
	public struct TGridCoord
	{
		public int X;
		public int Y;
	}

	[StructLayout(LayoutKind.Auto)]
	internal struct TSelection
	{
		public int StartPos;
		public int EndPos;
	}

	public class EInvalidGridOperation : Exception
	{
		public EInvalidGridOperation() : base() {}
		public EInvalidGridOperation(string message) : base(message) {}
		public EInvalidGridOperation(string message, Exception innerException) : base(message, innerException) {}
	}

	internal class TSparsePointerArray : IDisposable
	{
		internal object[][] FSlots;
		internal ushort FSlotCount;
		internal ushort FIndexMask;
		internal ushort FSectionShift;
		internal int FHighBound;
		internal int FTempHighBound;
		internal ushort FSectionSize;
		internal int FCacheIndex;
		internal object FCacheItem;
		protected internal bool Disposed_;

		/// <summary>
		/// A negative Index cast to uint produces a slot far beyond FSlotCount, so it reads as
		/// null. Example: with shift 4 and mask 15, index 37 gives slot 2 and offset 5.
		/// </summary>
		internal object GetAt(int Index)
		{
			object item;
			if (Index == FCacheIndex)
				item = FCacheItem;
			else
			{
				item = null;
				uint slot = (uint)Index >> FSectionShift;
				if (slot < FSlotCount)
				{
					object[] section = FSlots[(int)slot];
					if ((section != null ? section.Length : 0) > 0)
						item = section[Index & FIndexMask];
				}
				// The result is cached even when it is null, so repeated reads of an empty
				// position skip the slot arithmetic.
				FCacheIndex = Index;
				FCacheItem = item;
			}
			return item;
		}

		internal void PutAt(int Index, object Item)
		{
			// Writing null to a position that is already empty is skipped, so no section is
			// allocated just to hold nothing.
			if (Item != null || GetAt(Index) != null)
			{
				ushort slot = (ushort)((uint)Index >> FSectionShift);
				// Grows the slot table to slot+1 entries when the index lies past it.
				if (slot >= FSlotCount)
					FSlots = Unit.ResizeRows(FSlots, ref FSlotCount, (ushort)(slot + 1));
				object[] section = FSlots[slot];
				if ((section != null ? section.Length : 0) == 0)
					FSlots[slot] = new object[FSectionSize];
				FSlots[slot][Index & FIndexMask] = Item;
				// Clearing an entry may remove the highest item, so the bound is rebuilt by a full
				// scan. Setting an entry can only raise the bound.
				if (Item == null)
					ResetHighBound();
				else if (Index > FHighBound)
				{
					FHighBound = Index;
				}
				// Updates the cache so that the next GetAt for this index matches the write.
				FCacheIndex = Index;
				FCacheItem = Item;
			}
		}

		/// <summary>
		/// Used as the ForAll callback in ResetHighBound. Because items are visited in ascending
		/// order, the last non-null item at or below the old bound is left in FTempHighBound.
		/// Returning 1 past the old bound stops the scan early.
		/// </summary>
		internal int DetectHighBound(int TheIndex, object TheItem)
		{
			int result;
			if (TheIndex > FHighBound)
				result = 1;
			else
			{
				result = 0;
				if (TheItem != null)
				{
					FTempHighBound = TheIndex;
				}
			}
			return result;
		}

		public TSparsePointerArray(TSPAQuantum Quantum)
		{
			FSlots = new object[0][];
			FSlotCount = 0;
			FHighBound = -1;
			FSectionSize = (ushort)(Unit.BitMasks[(int)Quantum] + 1);
			FIndexMask = Unit.BitMasks[(int)Quantum];
			FSectionShift = Unit.BitWidths[(int)Quantum];
			FCacheIndex = -1;
		}

		/// <summary>
		/// Visits only non-null items in ascending index order and passes each one's global index
		/// (h &lt;&lt; shift) + e. Returns the first nonzero callback result, or 0 after a full
		/// pass.
		/// </summary>
		public int ForAll(TSPAApply ApplyFunction)
		{
			int result = 0;
			for (uint h = 0u; h < FSlotCount && result == 0; h++)
			{
				object[] section = FSlots[(int)h];
				if ((section != null ? section.Length : 0) != 0)
				{
					int e = 0;
					int j = (int)h << FSectionShift;
					while (e < FSectionSize && result == 0)
					{
						object f = section[e];
						if (f != null)
							result = ApplyFunction.Invoke(j, f);
						e++;
						j++;
					}
				}
			}
			return result;
		}

		public void ResetHighBound()
		{
			// Stays -1 when no items remain, which gives an empty list a Count of 0.
			FTempHighBound = -1;
			ForAll(new TSPAApply(DetectHighBound));
			FHighBound = FTempHighBound;
		}

		public int HighBound
		{
			get { return FHighBound; }
		}

		public ushort SectionSize
		{
			get { return FSectionSize; }
		}

		[IndexerName("Items")]
		public object this[int Index]
		{
			get { return GetAt(Index); }
			set { PutAt(Index, value); }
		}

		public virtual void Dispose()
		{
			if (Disposed_)
				return;
			for (int index_0 = 0; index_0 < FSlotCount; ++index_0)
			{
				object[] tmpValue_0 = FSlots[index_0];
				if ((tmpValue_0 != null ? tmpValue_0.Length : 0) != 0)
				{
					FSlots[index_0] = new object[0];
				}
			}
			FSlots = new object[0][];
			FSlotCount = 0;
			Disposed_ = true;
		}
	}

	internal class TSparseList : IDisposable
	{
		internal TSparsePointerArray FList;
		internal int FCount;
		internal TSPAQuantum FQuantum;
		protected internal bool Disposed_;

		internal void NewList(TSPAQuantum Quantum)
		{
			FQuantum = Quantum;
			FList = new TSparsePointerArray(Quantum);
		}

		/// <summary>
		/// Only negative indices are reported. An index past Count reads as null.
		/// </summary>
		protected internal object Get(int Index)
		{
			if (Index < 0)
				TList.Error(TList.MetaTList.Instance, Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.RTLConsts.Unit), "Elrevia.Vcl.RTLConsts:SListIndexError"), Index);
			return FList[Index];
		}

		protected internal void Put(int Index, object Item)
		{
			if (Index < 0)
				TList.Error(TList.MetaTList.Instance, Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.RTLConsts.Unit), "Elrevia.Vcl.RTLConsts:SListIndexError"), Index);
			FList[Index] = Item;
			// Count follows the high bound, so putting null into the last item shrinks Count to
			// just past the previous non-null item.
			FCount = FList.HighBound + 1;
		}

		public TSparseList(TSPAQuantum Quantum)
		{
			NewList(Quantum);
		}

		public virtual void Dispose()
		{
			if (!Disposed_)
			{
				object list = FList;
				Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref list);
				FList = list as TSparsePointerArray;
				Disposed_ = true;
			}
		}

		public void Clear()
		{
			FList.Dispose();
			NewList(FQuantum);
			FCount = 0;
		}

		/// <summary>
		/// Shifts items above Index down by one. The final step reads FList[FCount], which is
		/// beyond the last item and therefore null. Out-of-range indices are ignored.
		/// </summary>
		public void Delete(int Index)
		{
			if (0 <= Index && Index < FCount)
			{
				int stop = FCount - 1;
				for (int i = Index; i <= stop; i++)
				{
					FList[i] = FList[i + 1];
				}
				FList[FCount] = null;
				--FCount;
			}
		}

		public void Exchange(int Index1, int Index2)
		{
			object item = Get(Index1);
			Put(Index1, Get(Index2));
			Put(Index2, item);
		}

		public int ForAll(TSPAApply ApplyFunction)
		{
			return FList.ForAll(ApplyFunction);
		}

		/// <summary>
		/// Shifts items from the end upward to make room. Inserting past the end leaves null gaps.
		/// Example: with Count 3, Insert(5, x) makes Count 6.
		/// </summary>
		public void Insert(int Index, object Item)
		{
			if (Index < 0)
				TList.Error(TList.MetaTList.Instance, Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.RTLConsts.Unit), "Elrevia.Vcl.RTLConsts:SListIndexError"), Index);
			for (int index_0 = FCount; index_0 > Index; index_0--)
			{
				FList[index_0] = FList[index_0 - 1];
			}
			FList[Index] = Item;
			if (Index > FCount)
				FCount = Index;
			++FCount;
		}

		/// <summary>
		/// Because the item is deleted first, NewIndex is counted after the removal.
		/// </summary>
		public void Move(int CurIndex, int NewIndex)
		{
			if (CurIndex != NewIndex)
			{
				object item = Get(CurIndex);
				Delete(CurIndex);
				Insert(NewIndex, item);
			}
		}

		public int Count
		{
			get { return FCount; }
		}

		[IndexerName("Items")]
		public object this[int Index]
		{
			get { return Get(Index); }
			set { Put(Index, value); }
		}
	}

	/// <summary>
	/// Couples a string with an associated object.
	/// </summary>
	internal class TStrItem
	{
		public object FObject;
		public string FString;

		public TStrItem()
		{
		}
	}
}
