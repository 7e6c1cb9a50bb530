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

	public partial class TStringGridStrings : TStrings
	{
		internal int FIndex;

		/// <summary>
		/// FIndex encodes which grid line this list stands for. A positive value is row FIndex-1,
		/// so 3 means row 2 and Index picks the column. A negative value is column -FIndex-1, so -1
		/// means column 0 and Index picks the row. Zero means no line, and both outputs become -1.
		/// </summary>
		internal void CalcXY(int Index, ref int ACol, ref int ARow)
		{
			if (this.FIndex == 0)
			{
				ACol = -1;
				ARow = -1;
			}
			else if (this.FIndex > 0)
			{
				ACol = Index;
				ARow = FIndex - 1;
			}
			else
			{
				ACol = -FIndex - 1;
				ARow = Index;
			}
		}

		internal int BlankStrings(int TheIndex, object TheItem)
		{
			base.set_Objects(TheIndex, null);
			base.set_Strings(TheIndex, "");
			return 0;
		}

		public override string Get(int Index)
		{
			int b = 0;
			int c = 0;
			CalcXY(Index, ref b, ref c);
			// A negative column only comes from FIndex being zero, which reads as an empty string.
			return b < 0 ? "" : bvq[b, c];
		}

		public override int Count { get { return GetCount(); } }
		protected internal int GetCount()
		{
			// With no line bound the list is empty. A row lists one entry per column and a column
			// lists one entry per row.
			if (FIndex == 0)
				return 0;
			else if (FIndex > 0)
			{
				return bvq.ColCount;
			}
			else
			{
				return bvq.RowCount;
			}
		}

		public override object GetObject(int Index)
		{
			int b = 0;
			int c = 0;
			CalcXY(Index, ref b, ref c);
			return b < 0 ? null : bvq.get_Objects(b, c);
		}

		public override void Put(int Index, string S)
		{
			int b = 0;
			int c = 0;
			CalcXY(Index, ref b, ref c);
			bvq[b, c] = S;
		}

		public override void PutObject(int Index, object AObject)
		{
			int b = 0;
			int c = 0;
			CalcXY(Index, ref b, ref c);
			bvq.set_Objects(b, c, AObject);
		}

		public TStringGridStrings(TStringGrid AGrid, int AIndex)
		{
			bvq = AGrid;
			FIndex = AIndex;
		}

		protected override void SetUpdateState(bool Updating)
		{
			bvq.a(Updating);
		}

		/// <summary>
		/// Fills the first empty cell of the line instead of growing it, because a grid line has a
		/// fixed length. It returns -1 when every cell already holds text.
		/// </summary>
		public override int Add(string S)
		{
			int stop = this.Count - 1;
			for (int b = 0; b <= stop; b++)
			{
				if (string.IsNullOrEmpty(base.get_Strings(b)))
				{
					// An empty S is stored as a single space so the cell counts as occupied and
					// the next Add moves on.
					if (string.IsNullOrEmpty(S))
						base.set_Strings(b, " ");
					else
						base.set_Strings(b, S);
					return b;
				}
			}
			return -1;
		}

		public override void Assign(MarshalByRefObject Source)
		{
			if ((object)Source is TStrings)
			{
				this.BeginUpdate();
				TStrings source = (object)Source as TStrings;
				// Only min(source count, line count) entries are copied. Extra source lines are
				// dropped and cells past the source's end keep their value.
				int index_0 = source.Count - 1;
				if (index_0 >= this.Count)
					index_0 = this.Count - 1;
				try
				{
					for (int index_1 = 0; index_1 <= index_0; index_1++)
					{
						Put(index_1, source.get_Strings(index_1));
						PutObject(index_1, source.get_Objects(index_1));
					}
				}
				finally
				{
					this.EndUpdate();
				}
			}
			else
				base.Assign(Source);
		}

		public override void Clear()
		{
			int index_0 = 0;
			if (FIndex > 0)
			{
				// A row's cells live in one sparse list, so only its non-null items are visited
				// and blanked. A column spans many row lists, so every index is written instead.
				TStringSparseList list = (bvq.bvs as TSparseList)[FIndex - 1] as TStringSparseList;
				if (list != null)
					list.List.ForAll(new TSPAApply(BlankStrings));
			}
			else if (FIndex < 0)
			{
				index_0 = this.Count - 1;
				while (index_0 >= 0)
				{
					base.set_Objects(index_0, null);
					base.set_Strings(index_0, "");
					--index_0;
				}
			}
		}

		public override void Delete(int Index)
		{
			Unit.a(Elrevia.Delphi.Units.System.__n1ed976cf218efd4876055e6d(typeof(Elrevia.Vcl.Consts.Unit), "Elrevia.Vcl.Consts:SInvalidStringGridOp"));
		}

		public override void Insert(int Index, string S)
		{
			Unit.a(Elrevia.Delphi.Units.System.__n1ed976cf218efd4876055e6d(typeof(Elrevia.Vcl.Consts.Unit), "Elrevia.Vcl.Consts:SInvalidStringGridOp"));
		}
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

		internal object GetAt(int Index)
		{
			object item;
			if (Index == FCacheIndex)
				item = FCacheItem;
			else
			{
				item = null;
				// The high bits pick a section and the low bits an offset within it. With a mask
				// of 15 and a shift of 4, index 37 goes to section 2, offset 5.
				uint slot = (uint)Index >> FSectionShift;
				if (slot < FSlotCount)
				{
					object[] section = FSlots[(int)slot];
					if ((section != null ? section.Length : 0) > 0)
						item = section[Index & FIndexMask];
				}
				// A miss is cached as well, including a null result, so repeated reads of an empty
				// index skip the lookup.
				FCacheIndex = Index;
				FCacheItem = item;
			}
			return item;
		}

		internal void PutAt(int Index, object Item)
		{
			// Writing null where nothing is stored is a no-op, so clearing never allocates a
			// section.
			if (Item != null || GetAt(Index) != null)
			{
				ushort slot = (ushort)((uint)Index >> FSectionShift);
				if (slot >= FSlotCount)
					FSlots = Unit.a(FSlots, ref FSlotCount, (ushort)(slot + 1));
				object[] section = FSlots[slot];
				if ((section != null ? section.Length : 0) == 0)
					FSlots[slot] = new object[FSectionSize];
				FSlots[slot][Index & FIndexMask] = Item;
				// Removing an item may lower the highest used index, so the sections are
				// rescanned. Adding can only raise it, so a comparison is enough.
				if (Item == null)
					ResetHighBound();
				else if (Index > FHighBound)
				{
					FHighBound = Index;
				}
				FCacheIndex = Index;
				FCacheItem = Item;
			}
		}

		internal int DetectHighBound(int TheIndex, object TheItem)
		{
			int result;
			// Returning 1 stops ForAll once it passes the old high bound. Sections are visited in
			// ascending order, so the last non-null item seen is the new high bound.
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
			// -1 marks an empty array, and HighBound + 1 then gives a count of 0.
			FHighBound = -1;
			// The section size is the mask plus one, so offsets 0..mask fill a section exactly.
			FSectionSize = (ushort)(Unit.dhm[(int)Quantum] + 1);
			FIndexMask = Unit.dhm[(int)Quantum];
			FSectionShift = Unit.dhn[(int)Quantum];
			FCacheIndex = -1;
		}

		public int ForAll(TSPAApply ApplyFunction)
		{
			int result = 0;
			// Visits only allocated sections and non-null items in ascending index order. It stops
			// at the first nonzero result from the callback and returns that result.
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

		protected internal object Get(int Index)
		{
			if (Index < 0)
				TList.Error(TList.__n0e4d4525bb9617f3d90c531d.__nb235c1e93c71e7796b98d39c, Elrevia.Delphi.Units.System.__n1ed976cf218efd4876055e6d(typeof(Elrevia.Vcl.RTLConsts.Unit), "Elrevia.Vcl.RTLConsts:SListIndexError"), Index);
			return FList[Index];
		}

		protected internal void Put(int Index, object Item)
		{
			if (Index < 0)
				TList.Error(TList.__n0e4d4525bb9617f3d90c531d.__nb235c1e93c71e7796b98d39c, Elrevia.Delphi.Units.System.__n1ed976cf218efd4876055e6d(typeof(Elrevia.Vcl.RTLConsts.Unit), "Elrevia.Vcl.RTLConsts:SListIndexError"), Index);
			FList[Index] = Item;
			// The count follows the highest non-null index, so storing null at the end shrinks the
			// list. Storing past the end grows it with null gaps between.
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
			// The old array is dropped and a fresh one is built with the same quantum, rather than
			// emptying slots one by one.
			FList.Dispose();
			NewList(FQuantum);
			FCount = 0;
		}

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

		public void Insert(int Index, object Item)
		{
			if (Index < 0)
				TList.Error(TList.__n0e4d4525bb9617f3d90c531d.__nb235c1e93c71e7796b98d39c, Elrevia.Delphi.Units.System.__n1ed976cf218efd4876055e6d(typeof(Elrevia.Vcl.RTLConsts.Unit), "Elrevia.Vcl.RTLConsts:SListIndexError"), Index);
			// Items at and after Index are shifted up by one, starting from the top so none is
			// overwritten before it moves.
			for (int index_0 = FCount; index_0 > Index; index_0--)
			{
				FList[index_0] = FList[index_0 - 1];
			}
			FList[Index] = Item;
			// Inserting beyond the end pads with empty entries, so the count becomes Index + 1.
			if (Index > FCount)
				FCount = Index;
			++FCount;
		}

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

	internal class TStringSparseList : TStrings, IDisposable
	{
		internal TSparseList FList;
		internal TNotifyEvent FOnChange;
		internal int FWriteCount;
		internal object FWriter;
		protected internal bool Disposed_;

		protected internal int CountItem(int TheIndex, object TheItem)
		{
			FWriteCount++;
			return 0;
		}

		protected internal int StoreItem(int TheIndex, object TheItem)
		{
			TWriter b = (TWriter)FWriter;
			b.WriteInteger(TheIndex);
			b.WriteString((TheItem as TStrItem).FString);
			return 0;
		}

		public override string Get(int Index)
		{
			TStrItem b = FList[Index] as TStrItem;
			return b == null ? "" : b.FString;
		}

		public override int Count { get { return GetCount(); } }
		protected internal int GetCount()
		{
			return FList.Count;
		}

		public override object GetObject(int Index)
		{
			TStrItem b = FList[Index] as TStrItem;
			return b == null ? null : b.FObject;
		}

		public override void Put(int Index, string S)
		{
			object obj;
			TStrItem item = FList[Index] as TStrItem;
			if (item == null)
				obj = null;
			else
				obj = item.FObject;
			// An empty string with no attached object stores nothing, which keeps blank cells out
			// of the sparse storage.
			if (string.IsNullOrEmpty(S) && obj == null)
				FList[Index] = null;
			else
				FList[Index] = Unit.a(S, obj);
			if (item != null)
				Unit.a(ref item);
			Changed();
		}

		public override void PutObject(int Index, object AObject)
		{
			TStrItem b = FList[Index] as TStrItem;
			if (b != null)
				b.FObject = AObject;
			else if (AObject != null)
				FList[Index] = Unit.a("", AObject);
			Changed();
		}

		protected internal void Changed()
		{
			if (FOnChange != null)
				FOnChange(this);
		}

		public TStringSparseList(TSPAQuantum Quantum)
		{
			FList = new TSparseList(Quantum);
		}

		public virtual void Dispose()
		{
			// Items are released through Clear before the underlying list is disposed. The flag
			// makes repeated calls do nothing.
			if (!Disposed_)
			{
				if (FList != null)
				{
					Clear();
					FList.Dispose();
				}
				Disposed_ = true;
			}
		}

		public void ReadData(TReader Reader)
		{
			int count = Reader.ReadInteger();
			while (count > 0)
			{
				// Each record is an index followed by its text. Attached objects are not stored,
				// so they come back as null.
				InsertObject(Reader.ReadInteger(), Reader.ReadString(), null);
				--count;
			}
		}

		public void WriteData(TWriter Writer)
		{
			// The count is written before the items, so a first pass only counts non-null entries
			// and a second pass writes each one as an index and string pair.
			FWriteCount = 0;
			FWriter = Writer;
			FList.ForAll(new TSPAApply(CountItem));
			Writer.WriteInteger(FWriteCount);
			FList.ForAll(new TSPAApply(StoreItem));
		}

		public override void DefineProperties(TFiler Filer)
		{
			Filer.DefineProperty("List", new TReaderProc(ReadData), new TWriterProc(WriteData), true);
		}

		public override void Delete(int Index)
		{
			TStrItem item = FList[Index] as TStrItem;
			if (item != null)
				Unit.a(ref item);
			FList.Delete(Index);
			Changed();
		}

		public override void Exchange(int Index1, int Index2)
		{
			FList.Exchange(Index1, Index2);
		}

		public override void Insert(int Index, string S)
		{
			FList.Insert(Index, Unit.a(S, null));
			Changed();
		}

		public override void Clear()
		{
			FList.ForAll(new TSPAApply(Unit.a));
			FList.Clear();
			Changed();
		}

		public TSparseList List
		{
			get { return FList; }
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public TNotifyEvent get_OnChange()
		{
			return FOnChange;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnChange(TNotifyEvent Value)
		{
			FOnChange = Value;
		}

		public event TNotifyEvent OnChange
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				set_OnChange(value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				// Removal only clears the handler when it is the one currently set.
				if ((object)get_OnChange() == (object)value)
					set_OnChange(null);
			}
		}
	}

	internal class TStrItem
	{
		public object FObject;
		public string FString;

		public TStrItem()
		{
		}
	}
}
