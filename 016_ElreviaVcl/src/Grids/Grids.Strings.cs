using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Vcl.Classes;

namespace Elrevia.Vcl.Grids
{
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
			bvq.SetUpdateState(Updating);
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

		public override void Assign(TStrings Source)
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
				TStringSparseList list = (bvq.FData as TSparseList)[FIndex - 1] as TStringSparseList;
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
			Unit.InvalidOp(Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Consts.Unit), "Elrevia.Vcl.Consts:SInvalidStringGridOp"));
		}

		public override void Insert(int Index, string S)
		{
			Unit.InvalidOp(Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Consts.Unit), "Elrevia.Vcl.Consts:SInvalidStringGridOp"));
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
				FList[Index] = Unit.NewStrItem(S, obj);
			if (item != null)
				Unit.DisposeStrItem(ref item);
			Changed();
		}

		public override void PutObject(int Index, object AObject)
		{
			TStrItem b = FList[Index] as TStrItem;
			if (b != null)
				b.FObject = AObject;
			else if (AObject != null)
				FList[Index] = Unit.NewStrItem("", AObject);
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

		public virtual void DefineProperties(TFiler Filer)
		{
			Filer.DefineProperty("List", new TReaderProc(ReadData), new TWriterProc(WriteData), true);
		}

		public override void Delete(int Index)
		{
			TStrItem item = FList[Index] as TStrItem;
			if (item != null)
				Unit.DisposeStrItem(ref item);
			FList.Delete(Index);
			Changed();
		}

		public override void Exchange(int Index1, int Index2)
		{
			FList.Exchange(Index1, Index2);
		}

		public override void Insert(int Index, string S)
		{
			FList.Insert(Index, Unit.NewStrItem(S, null));
			Changed();
		}

		public override void Clear()
		{
			FList.ForAll(new TSPAApply(Unit.FreeCellObject));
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
}
