/*
 * Exposes a sparse ji as a TStrings. Each line and its object are wrapped in a StringItem, and
 * positions holding neither are left null, so they read as an empty string with no object. Edits
 * go through the ji indexer and raise OnChange via Changed. Streaming uses a custom List property:
 * WriteData counts occupied entries in one ForAll pass and writes index/string pairs in a second,
 * and ReadData inserts them back.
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
	internal class StringSparseList : TStrings, IDisposable
	{
		internal ji FList;
		
		internal TNotifyEvent FOnChange;
		
		/// <summary>
		/// Scratch state for the ForAll callbacks: FTempInt counts entries and FTempObject holds
		/// the active TWriter.
		/// </summary>
		internal Int32 FTempInt;
		
		internal Object FTempObject;
		
		protected internal bool Disposed_;
		
		protected internal override String Get(Int32 Index)
		{
			StringItem item = FList[Index] as StringItem;
			String result;
			if (item == null)
			{
				result = "";
			}
			else
			{
				result = item.FString;
			}
			return result;
		}
		
		protected internal override Int32 GetCount()
		{
			Int32 result = FList.Count;
			return result;
		}
		
		protected internal override Object GetObject(Int32 Index)
		{
			StringItem item = FList[Index] as StringItem;
			Object result;
			if (item == null)
			{
				result = null;
			}
			else
			{
				result = item.FObject;
			}
			return result;
		}
		
		protected internal override void Put(Int32 Index, [In] String S)
		{
			Object obj;
			StringItem item = FList[Index] as StringItem;
			if (item == null)
			{
				obj = null;
			}
			else
			{
				obj = item.FObject;
			}
			// An empty string with no object is stored as null rather than as an item, keeping the
			// position sparse. Otherwise a fresh item carries the previous object over.
			if (System.String.Compare(S, "") == 0 && obj == null)
			{
				FList[Index] = null;
			}
			else
			{
				FList[Index] = Grids.NewStrItem(S, obj);
			}
			// The old item is disposed only after its object was read and the position reassigned.
			if (item != null)
			{
				Grids.DisposeStrItem(ref item);
			}
			Changed();
		}
		
		protected internal override void PutObject(Int32 Index, Object AObject)
		{
			StringItem item = FList[Index] as StringItem;
			// An existing item is updated in place. A new one is made only for a non-null object,
			// so assigning null to an empty position stores nothing.
			if (item != null)
			{
				item.FObject = AObject;
			}
			else if (AObject != null)
			{
				FList[Index] = Grids.NewStrItem("", AObject);
			}
			Changed();
		}
		
		protected internal void Changed()
		{
			if (FOnChange != null)
			{
				FOnChange(this);
			}
		}
		
		protected internal Int32 CountItem([In] Int32 TheIndex, [In] Object TheItem)
		{
			FTempInt++;
			Int32 result = 0;
			return result;
		}
		
		protected internal Int32 StoreItem([In] Int32 TheIndex, [In] Object TheItem)
		{
			TWriter writer = (TWriter)FTempObject;
			writer.WriteInteger(TheIndex);
			writer.WriteString((TheItem as StringItem).FString);
			Int32 result = 0;
			return result;
		}
		
		public StringSparseList(afc Quantum) : base()
		{
			FList = new ji(Quantum);
		}
		
		public virtual void Dispose()
		{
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
			Int32 count = Reader.ReadInteger();
			if (count > 0)
			{
				do
				{
					// Each pair is an index followed by a string, and entries come back with no
					// object.
					InsertObject(Reader.ReadInteger(), Reader.ReadString(), null);
					count--;
				} while (count > 0);
			}
		}
		
		public void WriteData(TWriter Writer)
		{
			FTempInt = 0;
			FTempObject = Writer;
			// The count goes out first because ReadData reads it to know how many pairs follow.
			FList.ForAll(new TSPAApply(CountItem));
			Writer.WriteInteger(FTempInt);
			FList.ForAll(new TSPAApply(StoreItem));
		}
		
		public override void DefineProperties(TFiler Filer)
		{
			Filer.DefineProperty("List", new TReaderProc(ReadData), new TWriterProc(WriteData), true);
		}
		
		public override void Delete(Int32 Index)
		{
			StringItem item = FList[Index] as StringItem;
			if (item != null)
			{
				Grids.DisposeStrItem(ref item);
			}
			FList.Delete(Index);
			Changed();
		}
		
		public override void Exchange(Int32 Index1, Int32 Index2)
		{
			FList.Exchange(Index1, Index2);
		}
		
		public override void Insert(Int32 Index, [In] String S)
		{
			FList.Insert(Index, Grids.NewStrItem(S, null));
			Changed();
		}
		
		public override void Clear()
		{
			// Each entry is disposed through Grids.ClearItem before the list is emptied.
			FList.ForAll(new TSPAApply(Grids.ClearItem));
			FList.Clear();
			Changed();
		}
		
		[Browsable(false)]
		public ji List
		{
			get
			{
				ji result;
				result = FList;
				return result;
			}
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public TNotifyEvent get_OnChange()
		{
			TNotifyEvent result;
			result = FOnChange;
			return result;
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnChange([In] TNotifyEvent Value)
		{
			FOnChange = Value;
		}
		
		[Browsable(false)]
		public new event TNotifyEvent OnChange
		{
			// Only one handler is held: adding replaces any previous handler, and removing clears
			// it whichever handler is passed.
			[MethodImpl(MethodImplOptions.Synchronized)] add { set_OnChange(value); }
			[MethodImpl(MethodImplOptions.Synchronized)] remove { set_OnChange(null); }
		}
		
		static StringSparseList()
		{
			// Ensures the Grids unit's static initialization runs before this class is used.
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Grids).TypeHandle);
		}
	}
}
