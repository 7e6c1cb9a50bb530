/*
    [ZaldeTix.DBXCommonTable]
*/

using System;
using System.ComponentModel;
using System.Reflection;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using TClass = Elrevia.Delphi.ClassReference;
using Elrevia.Vcl.Units;

namespace ZaldeTix
{

	/// <summary>
	/// Represents a DBX Reader that is based on a JSON object<br />
	/// <b> JSONObject table format (TJSONArray)</b><br />
	///   TJSONObject.Pair[i].Key name = column name<br />
	///   TJSONObject.Pair[i].Value[n] = row n<br />
	///     In order to keep track of the TJSONObject.Pair[] indices, an array is used in TJSONObject.Pair[i][0]
	///     containing the actual column name as string. This is made so to prevent hard coded indices and
	///     improve readability of the code<br />
	///     <b>column names:</b><br />
	///     TJSONObject.Pair.Key = table<br />
	///     TJSONObject.Pair.Value = TJSONArray with each entry being a column<br />
	///     each column is a TJSONArray with<br />
	///     TJSONArray[0] = name of the column<br />
	///     TJSONArray[1] = Value type of column<br />
	///     TJSONObject.Pair[x] = TJSONArray[0] = column name of indexed column<br />
	/// </summary>
	[TUnitName("ZaldeTix.DBXCommonTable")]
	public class TDBXJSONTableReader : TDBXReader
	{
		internal TJSONObject FJsonTable;
		internal int FRowNb;
		internal TDBXValueType[] FValueTypes;
		internal TDBXWritableValue[] FRow;
		internal int FColumnCount;
		internal bool FOwnsJsonTable;
		/// <summary>
		/// Construct and initialize the reader
		/// </summary>
		public TDBXJSONTableReader([In] TDBXContext DbxContext, [In] TJSONObject Table, [In][DefaultParameterValue(false)] bool OwnsJSONObject) : base(DbxContext, new TDBXNoOpRow(DbxContext), null)
		{
			int I_;
			TJSONPair Payload;
			TDBXWritableValue[] NewValues = null;
			// The base constructor gets a fresh TDBXNoOpRow and a null third argument; this
			// reader's own row state lives in FRow, FValueTypes and FJsonTable.
			FOwnsJsonTable = OwnsJSONObject;
			FJsonTable = Table;
			FRowNb = -1;
			FColumnCount = 0;
			// Column types come from the "table" pair, whose value must be an array of column
			// descriptors; each descriptor is itself an array passed to JSONToValueType.
			Payload = Table.Get("table");
			if (Payload != null)
			{
				// Precondition: when a "table" pair exists its value is expected to be a
				// TJSONArray, because its Size sets how many types, cached values and new values
				// are allocated.
				FColumnCount = (Payload.JsonValue as TJSONArray).Size();
				Array.Resize(ref FValueTypes, FColumnCount);
				Array.Resize(ref FRow, FColumnCount);
				Array.Resize(ref NewValues, FColumnCount);
				for (I_ = 0; I_ <= FColumnCount - 1; I_ += 1) // Ascending
				{
					this.FValueTypes[I_] = TDBXJSONTools.JSONToValueType((Payload.JsonValue as TJSONArray).Get(I_) as TJSONArray);
					// FValueTypes[I_] is filled before CreateWritableValue(I_) runs, and the
					// values built here are handed to the inherited SetValues at the end.
					NewValues[I_] = CreateWritableValue(I_);
				}
			}
			else
			{
				// Without a "table" pair all three arrays stay empty, so the reader reports zero
				// columns and DerivedNext returns false at once because GetColumnDataPair(0) finds
				// nothing.
				Array.Resize(ref FRow, FColumnCount);
				Array.Resize(ref FValueTypes, FColumnCount);
				Array.Resize(ref NewValues, FColumnCount);
			}
			SetValues(NewValues);
		}

		[TIdentifier("Destroy")]
		public override void Dispose()
		{
			// Cached row values and value types are freed before the JSON table and before
			// base.Dispose; the JSON object is freed only when the reader was built with
			// OwnsJSONObject true, otherwise the caller keeps it.
			if (!Disposed_)
			{
				CleanRowValues();
				CleanValueTypes();
				if (FOwnsJsonTable)
					FJsonTable.Free();
				base.Dispose();
				Disposed_ = true;
			}
		}

		/// <summary>
		/// Provides the next row of data
		/// for drivers DBXReader.Next method
		/// </summary>
		/// <returns>
		/// True if the cursor was be moved to the next row;
		/// false if the cursor is positioned at the end
		/// </returns>
		protected internal override bool DerivedNext()
		{
			bool Result;
			TJSONPair TablePair;
			// The row count is taken from column 0's data array alone. For example, with two
			// entries there, FRowNb goes from -1 to 0 (true), then to 1 (true), and then 1 < 1
			// fails, so the call returns false.
			TablePair = this.GetColumnDataPair(0);
			if (TablePair == null)
				Result = false;
			else if (FRowNb < (TablePair.JsonValue as TJSONArray).Size() - 1)
			{
				FRowNb++;
				// The cached values of the previous row are freed after the move, so the next
				// GetValue reads the new row from the JSON data.
				CleanRowValues();
				Result = true;
			}
			else
				Result = false;
			return Result;
		}

		/// <summary>
		/// Provides any post Next() cleanup
		/// </summary>
		protected internal override void DerivedClose()
		{
			// Going back to -1 makes a later DerivedNext start again at row 0; the cached values
			// are freed as well.
			FRowNb = -1;
			CleanRowValues();
		}

		/// <summary>
		/// Provides the value type for the column
		/// </summary>
		/// <param name="Ordinal">
		/// The cursor (column) number; zero-based
		/// </param>
		/// <returns>
		/// Value type of the parameter at cursor ordinal position
		/// </returns>
		protected internal override TDBXValueType GetValueType([In] int Ordinal)
		{
			TDBXValueType Result;
			// Any ordinal at or beyond FColumnCount gives null rather than raising.
			if (Ordinal < FColumnCount)
				Result = FValueTypes[Ordinal];
			else
				Result = null;
			return Result;
		}

		protected internal override TDBXValue GetValue([In] int Ordinal)
		{
			TDBXValue Result;
			TJSONValue tableValue;
			TJSONPair ColumnData;
			if (Ordinal < FColumnCount)
			{
				// Values are built lazily: the first read of a column in a row converts the JSON
				// entry, and later reads in the same row return the cached object.
				if (this.FRow[Ordinal] == null)
				{
					ColumnData = GetColumnDataPair(Ordinal);
					tableValue = null;
					// When the column pair is missing, is not an array, or has no entry at FRowNb,
					// the slot stays null; null is returned and the next call tries again.
					if (ColumnData != null && ColumnData.JsonValue is TJSONArray)
						tableValue = (ColumnData.JsonValue as TJSONArray).Get(FRowNb); // Table.Pair[Ordinal].Value
					if (tableValue != null)
					{
						FRow[Ordinal] = CreateWritableValue(Ordinal);
						// The JSON entry is converted into the new writable value using the data
						// type of the value type at Ordinal.
						TDBXJSONTools.JSONToDBX(tableValue, FRow[Ordinal], ((TDBXValueList)this)[Ordinal].DataType, false, false);
					}
				}
				Result = FRow[Ordinal];
			}
			else
				Result = null;
			return Result;
		}

		protected internal override TDBXByteReader GetByteReader()
		{
			// This reader has no byte reader, so null is always returned.
			TDBXByteReader Result = null;
			return Result;
		}

		protected internal override int GetColumnCount()
		{
			int Result = FColumnCount;
			return Result;
		}

		/// <summary>
		/// Called on every row move, on close and on dispose, so each cached value is freed once
		/// and its slot reset for GetValue to rebuild.
		/// </summary>
		internal void CleanRowValues()
		{
			int I_;
			for (I_ = 0; I_ <= (FRow != null ? FRow.Length : 0) - 1; I_ += 1) // Ascending
			{
				// Every slot is freed; one still null because the column was never read in this row
				// frees nothing.
				TObjectHelper.Free(FRow[I_]);
				this.FRow[I_] = null;
			}
		}

		/// <summary>
		/// Called only from Dispose; it frees every column value type that the constructor created.
		/// </summary>
		internal void CleanValueTypes()
		{
			int I_;
			for (I_ = 0; I_ <= (FValueTypes != null ? FValueTypes.Length : 0) - 1; I_ += 1) // Ascending
			{
				FValueTypes[I_].Free();
				this.FValueTypes[I_] = null;
			}
		}

		/// <summary>
		/// Ordinals at or beyond FColumnCount give null; otherwise the value is created from a
		/// clone of that column's value type together with GetRow().
		/// </summary>
		internal TDBXWritableValue CreateWritableValue([In] int Ordinal)
		{
			TDBXWritableValue Result = null;
			if (Ordinal < FColumnCount)
				Result = TDBXValue.CreateValue(DBXContext, ((TDBXValueList)this)[Ordinal].Clone(), GetRow(), false);
			return Result;
		}

		/// <summary>
		/// Returns the pair of the columns data itself, not the column name. It is actually not pair of data
		/// a TJSOBObject.Pair holds a string and a JSONValue. as the column data is in a JSONArray, this method
		/// constructs a pair with Key = column name
		/// </summary>
		internal TJSONPair GetColumnDataPair(int AIndex)
		{
			TJSONPair Result;
			TJSONPair Payload = null;
			TJSONValue why;
			// Result briefly holds the "table" pair; the pair actually returned is Payload, which
			// stays null if any step below fails.
			Result = FJsonTable.Get("table");
			if (Result != null && Result.JsonValue is TJSONArray)
			{
				// Two lookups are chained: entry AIndex of "table" describes the column, and its
				// element 0 is the name used as key of the pair holding the row data. For example,
				// with table = [["id", …], ["name", …]], AIndex 1 yields "name", and then
				// FJsonTable.Get("name") is returned.
				why = ((Result.JsonValue as TJSONArray).Get(AIndex));
				if (why is TJSONArray)
				{
					why = ((why as TJSONArray).Get(0));
					if (why is TJSONString)
						Payload = FJsonTable.Get(why.Value());
				}
			}
			return Payload;
		}
	}
}

namespace ZaldeTix
{
	/// <summary>
	/// TDBXNoOpRow is the row passed to the TDBXReader constructor.<br />
	/// It is not intended for direct use.
	/// </summary>
	[TUnitName("ZaldeTix.DBXCommonTable")]
	public class TDBXNoOpRow : TDBXStreamerRow
	{

		public TDBXNoOpRow([In] TDBXContext AContext) : base(AContext)
		{
		}

		/// <summary>
		/// Only wide-string value types get a custom value, a TDBXStringValue; every other data
		/// type returns null.
		/// </summary>
		protected internal override TDBXValue CreateCustomValue([In] TDBXValueType ValueType)
		{
			TDBXValue Result;
			int discriminator;
			discriminator = ValueType.DataType;
			if (discriminator == TDBXDataTypes.WideStringType)
				Result = new TDBXStringValue(ValueType);
			else
				Result = null;
			return Result;
		}

		/// <summary>
		/// The body is empty, so a call to NotImplemented on this row does nothing.
		/// </summary>
		protected internal override void NotImplemented()
		{
		}

		protected internal override int GetGeneration()
		{
			// This row always reports generation -1.
			int Result = - 1;
			return Result;
		}
	}
}

namespace ZaldeTix
{
	[TUnitName("ZaldeTix.DBXCommonTable")]
	public abstract class TDBXStreamerRow : TDBXRow
	{
		/// <summary>
		/// FRowHandle is set by TDBXActiveTableReaderList.AddDBXStreamerRow to the same handle that
		/// is stored in the list item.
		/// </summary>
		internal int FRowHandle;
		internal int FFirstDBXReaderOrdinal;
		internal int FLastDBXReaderOrdinal;
		internal bool FNeedsNext;

		public TDBXStreamerRow([In] TDBXContext AContext) : base(AContext)
		{
			// A first ordinal of -1 means no reader value has been recorded yet; the last ordinal
			// starts at 0.
			FFirstDBXReaderOrdinal = - 1;
		}

		/// <summary>
		/// Widens the recorded range [first, last] to include the ordinal of ValueType. For
		/// example, recording ordinals 3 and then 1 leaves first = 1 and last = 3.
		/// </summary>
		public void RecordDBXReaderSet([In] TDBXValueType ValueType)
		{
			int Ordinal;
			Ordinal = ValueType.Ordinal;
			if (FFirstDBXReaderOrdinal < 0 || FFirstDBXReaderOrdinal > Ordinal)
				FFirstDBXReaderOrdinal = Ordinal;
			if (FLastDBXReaderOrdinal < Ordinal)
				FLastDBXReaderOrdinal = Ordinal;
		}

		/// <summary>
		/// An out or return parameter left unset raises a ParameterNotSet error that names its
		/// ordinal; any other unset value is set to null instead.
		/// </summary>
		protected internal override void ValueNotSet([In] TDBXWritableValue Value)
		{
			int Dir;
			Dir = Value.ValueType.ParameterDirection;
			if (Dir == TDBXParameterDirections.OutParameter || Dir == TDBXParameterDirections.ReturnParameter)
				throw new TDBXError(TDBXErrorCodes.ParameterNotSet, SysUtils.Format(Elrevia.Delphi.Units.System.LoadResString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SParameterNotSet"), new object[]{SysUtils.IntToStr(Value.ValueType.Ordinal)}));
			SetNull(Value);
		}
		
		[Browsable(false)]
		public int RowHandle
		{
			get
			{
				int Result = FRowHandle;
				return Result;
			}
			set
			{
				FRowHandle = value;
			}
		}
		
		[Browsable(false)]
		public int FirstDBXReaderOrdinal
		{
			get
			{
				int Result = FFirstDBXReaderOrdinal;
				return Result;
			}
		}
		
		[Browsable(false)]
		public int LastDBXReaderOrdinal
		{
			get
			{
				int Result = FLastDBXReaderOrdinal;
				return Result;
			}
		}
		
		[Browsable(false)]
		public bool NeedsNext
		{
			get
			{
				bool Result = FNeedsNext;
				return Result;
			}
			set
			{
				FNeedsNext = value;
			}
		}
	}
}

namespace ZaldeTix
{

	[TUnitName("ZaldeTix.DBXCommonTable")]
	public partial class TDBXActiveTableReaderItem : IDisposable
	{
		protected internal bool Disposed_;
		/// <summary>
		/// FStreamerRowHandle is the key that FindStreamerRowItem matches against.
		/// </summary>
		public int FStreamerRowHandle;
		/// <summary>
		/// FNext links the items of a TDBXActiveTableReaderList, newest first.
		/// </summary>
		public TDBXActiveTableReaderItem FNext;
		internal TDBXStreamerRow FStreamerRow;
		internal TDBXParameterList FParameterList;
		internal TDBXReader FReader;
		internal bool FEos;
		/// <summary>
		/// FEosParams holds one end-of-stream flag per parameter and is built lazily by InitEos;
		/// null means not yet built or reset.
		/// </summary>
		internal bool[] FEosParams;
		internal bool FOwnsRow;
		internal bool FIsParameterRow;
		[TIdentifier("Destroy")]
		public virtual void Dispose()
		{
			// The streamer row is freed only when the item owns it, and FStreamerRow ends up null.
			// Linked FNext items are not freed here; the list frees them.
			if (!Disposed_)
			{
				if (FOwnsRow)
				{
					object Row = FStreamerRow;
					SysUtils.FreeAndNil(ref Row);
					FStreamerRow = Row as TDBXStreamerRow;
				}
				FEosParams = null; 
				Disposed_ = true;
			}
		}

		/// <summary>
		/// Dropping the flags makes the next InitEos recompute them from the current parameter
		/// values.
		/// </summary>
		public void ResetEos()
		{
			FEosParams = null;
		}

		/// <summary>
		/// Nothing happens when there is no parameter list; ParameterOrdinal must be below the
		/// parameter count.
		/// </summary>
		public void SetParameterEos([In] int ParameterOrdinal, [In] bool Eos)
		{
			if (FParameterList != null)
			{
				InitEos();
				FEosParams[ParameterOrdinal] = Eos;
			}
		}

		/// <summary>
		/// Without a parameter list InitEos builds nothing, so false is returned.
		/// </summary>
		public bool IsParameterEos([In] int ParameterOrdinal)
		{
			bool Result;
			InitEos();
			if (FEosParams == null)
				Result = false;
			else
				Result = FEosParams[ParameterOrdinal];
			return Result;
		}

		/// <summary>
		/// The item is at its end only when the reader was flagged at end or the item is a
		/// parameter row, and then only if every parameter flag is true. For example, a parameter
		/// row whose wide-string out parameter still has overflow bytes has a false flag and is not
		/// at its end.
		/// </summary>
		protected internal bool IsReaderEos()
		{
			bool Result;
			int J;
			if (!(FEos || FIsParameterRow))
				Result = false;
			else
			{
				if (FIsParameterRow)
					InitEos();
				Result = true;
				// With no flags, for example no parameter list, the item counts as at its end.
				if (FEosParams != null)
				{
					for (J = 0; J <= (FEosParams != null ? FEosParams.Length : 0) - 1; J += 1) // Ascending
					{
						if (!FEosParams[J])
						{
							Result = false;
							break;
						}
					}
				}
			}
			return Result;
		}

		/// <summary>
		/// Old flags are discarded because they were sized and computed for the previous list.
		/// </summary>
		protected internal void SetParameterList([In] TDBXParameterList AParameterList)
		{
			FEosParams = null;
			FParameterList = AParameterList;
		}

		protected internal void SetReader([In] TDBXReader AReader)
		{
			// A newly assigned reader starts out not at its end; this goes through SetReaderEos.
			ReaderEos = false;
			FReader = AReader;
		}

		protected internal virtual void SetStreamerRow([In] TDBXStreamerRow StreamerRow)
		{
			FStreamerRow = StreamerRow;
		}

		protected internal virtual TDBXStreamerRow GetStreamerRow()
		{
			TDBXStreamerRow Result;
			Result = FStreamerRow;
			return Result;
		}

		protected internal virtual void SetReaderEos([In] bool Eos)
		{
			FEos = Eos;
		}

		/// <summary>
		/// The flags are built once after each reset. String and blob parameters that are out,
		/// in-out or return parameters are at their end only while HasOverflowBytes is false, and
		/// all other parameters start at their end.
		/// </summary>
		internal void InitEos()
		{
			TDBXParameter Param;
			int I_;
			if (FEosParams == null && FParameterList != null)
			{
				Array.Resize(ref FEosParams, FParameterList.Count);
				for (I_ = 0; I_ <= (FEosParams != null ? FEosParams.Length : 0) - 1; I_ += 1) // Ascending
				{
					Param = FParameterList[I_];
					int discriminator;
					discriminator = Param.DataType;
					switch (discriminator)
					{
						case TDBXDataTypes.AnsiStringType:
						case TDBXDataTypes.WideStringType:
						case TDBXDataTypes.BinaryBlobType:
							if (Param.ParameterDirection == TDBXParameterDirections.OutParameter || Param.ParameterDirection == TDBXParameterDirections.InOutParameter || Param.ParameterDirection == TDBXParameterDirections.ReturnParameter)
								FEosParams[I_] = !TDBXDriverHelp.HasOverflowBytes(Param.Value);
							else
								FEosParams[I_] = true;
							break;
						default:
							FEosParams[I_] = true;
							break;
					}
				}
			}
		}
		
		[Browsable(false)]
		public TDBXParameterList ParameterList
		{
			get
			{
				TDBXParameterList Result = FParameterList;
				return Result;
			}
			set
			{
				SetParameterList(value);
			}
		}
		
		[Browsable(false)]
		public bool ReaderEos
		{
			get
			{
				// The getter computes IsReaderEos, while the setter only stores FEos, so on a
				// parameter row the getter ignores what was set.
				bool Result = IsReaderEos();
				return Result;
			}
			set
			{
				SetReaderEos(value);
			}
		}
		
		[Browsable(false)]
		public TDBXReader Reader
		{
			get
			{
				TDBXReader Result = FReader;
				return Result;
			}
			set
			{
				SetReader(value);
			}
		}
		
		[Browsable(false)]
		public TDBXStreamerRow StreamerRow
		{
			get
			{
				TDBXStreamerRow Result = GetStreamerRow();
				return Result;
			}
			set
			{
				SetStreamerRow(value);
			}
		}
		
		/// <summary>
		/// Write-only; the flag is read by Dispose to decide whether the row is freed.
		/// </summary>
		[Browsable(false)]
		public bool OwnsRow
		{
			set
			{
				FOwnsRow = value;
			}
		}
		
		[Browsable(false)]
		public bool ParameterRow
		{
			get
			{
				bool Result = FIsParameterRow;
				return Result;
			}
			set
			{
				FIsParameterRow = value;
			}
		}

		/// <summary>
		/// Free and the class helpers below all delegate to TObjectHelper.
		/// </summary>
		public void Free() { TObjectHelper.Free(this); }
		[return: TAliasTypeAttribute(typeof(TClass))]
		public TClass ClassType() { return TObjectHelper.ClassType(this); }
		[TMethodAttribute(4u)]
		public static string ClassName(MetaClass Self) { return TObjectHelper.ClassName((TClass)Self); }
		[TMethodAttribute(4u)]
		public static bool ClassNameIs(MetaClass Self, [In] string Name) { return TObjectHelper.ClassNameIs((TClass)Self, Name); }
		[TMethodAttribute(4u)]
		[return: TAliasTypeAttribute(typeof(TClass))]
		public static TClass ClassParent(MetaClass Self) { return TObjectHelper.ClassParent((TClass)Self); }
		[TMethodAttribute(4u)]
		public static Type ClassInfo(MetaClass Self) { return TObjectHelper.ClassInfo((TClass)Self); }
		[TMethodAttribute(4u)]
		public static bool InheritsFrom(MetaClass Self, TClass AClass) { return TObjectHelper.InheritsFrom((TClass)Self, AClass); }
		[TMethodAttribute(4u)]
		public static MemberInfo MethodAddress(MetaClass Self, [In] string AName) { return TObjectHelper.MethodAddress((TClass)Self, AName); }
		[TMethodAttribute(4u)]
		public static string MethodName(MetaClass Self, MemberInfo ACode) { return TObjectHelper.MethodName((TClass)Self, ACode); }
		public object FieldAddress([In] string AName) { return TObjectHelper.FieldAddress(this, AName); }
		public void Dispatch(ref object Message) { TObjectHelper.Dispatch(this, ref Message); }
	}
}

namespace ZaldeTix
{
	[TUnitName("ZaldeTix.DBXCommonTable")]
	public partial class TDBXActiveTableReaderList : IDisposable
	{
		protected internal bool Disposed_;
		internal TDBXActiveTableReaderItem FFirst;
		/// <summary>
		/// FLastRowHandle counts handles issued; it is reset to 0 by CloseAllActiveTableReaders, so
		/// handles start again at 1.
		/// </summary>
		internal int FLastRowHandle;
		[TIdentifier("Destroy")]
		public virtual void Dispose()
		{
			if (!Disposed_)
			{
				// CloseAllActiveTableReaders frees every item after the head, and then the head
				// itself is freed.
				CloseAllActiveTableReaders();
				object First = FFirst;
				SysUtils.FreeAndNil(ref First);
				FFirst = First as TDBXActiveTableReaderItem;
				Disposed_ = true;
			}
		}

		/// <summary>
		/// Pre-increment means the first handle is 1. For example, after a reset, two calls return
		/// 1 and then 2.
		/// </summary>
		public int AllocateRowHandle()
		{
			int Result;
			FLastRowHandle++;
			Result = FLastRowHandle;
			return Result;
		}

		/// <summary>
		/// The new item is put at the head of the list, and the handle is also stored on the row
		/// itself. Duplicate handles are not checked.
		/// </summary>
		public TDBXActiveTableReaderItem AddDBXStreamerRow([In] TDBXStreamerRow Row, [In] int RowHandle, [In] bool OwnsRow, [In] bool IsParameterRow)
		{
			TDBXActiveTableReaderItem Result;
			Result = new TDBXActiveTableReaderItem();
			Result.StreamerRow = Row;
			Result.OwnsRow = OwnsRow;
			Result.ParameterRow = IsParameterRow;
			Result.FStreamerRowHandle = RowHandle;
			Row.RowHandle = RowHandle;
			Result.FNext = FFirst;
			FFirst = Result;
			return Result;
		}

		/// <summary>
		/// The list is walked from head to tail, so with duplicate handles the most recently added
		/// item wins; null is returned when none matches.
		/// </summary>
		public TDBXActiveTableReaderItem FindStreamerRowItem([In] int StreamerRowHandle)
		{
			TDBXActiveTableReaderItem Item;
			TDBXActiveTableReaderItem Result;
			Result = null;
			Item = FFirst;
			if (Item != null)
			{
				do
				{
					if (Item.FStreamerRowHandle == StreamerRowHandle)
					{
						Result = Item;
						break;
					}
					Item = Item.FNext;
				}
				while (Item != null);
			}
			return Result;
		}

		/// <summary>
		/// The head item is kept with its flags reset and its link cut, every later item is freed,
		/// and the handle counter goes back to 0, so at most one item remains.
		/// </summary>
		public void CloseAllActiveTableReaders()
		{
			TDBXActiveTableReaderItem Item;
			TDBXActiveTableReaderItem ItemToRemove;
			Item = FFirst;
			if (Item != null)
			{
				Item.ResetEos();
				Item = Item.FNext;
				FFirst.FNext = null;
			}
			if (Item != null)
			{
				do
				{
					ItemToRemove = Item;
					Item = Item.FNext;
					object Removed = ItemToRemove;
					SysUtils.FreeAndNil(ref Removed);
					ItemToRemove = Removed as TDBXActiveTableReaderItem;
				}
				while (Item != null);
			}
			FLastRowHandle = 0;
		}

		/// <summary>
		/// An empty list counts as at its end; otherwise the walk stops at the first item whose
		/// ReaderEos is false.
		/// </summary>
		protected internal bool IsEos()
		{
			TDBXActiveTableReaderItem Item;
			bool Result;
			Result = true;
			Item = FFirst;
			if (Item != null)
			{
				do
				{
					if (!Item.ReaderEos)
					{
						Result = false;
						break;
					}
					Item = Item.FNext;
				}
				while (Item != null);
			}
			return Result;
		}
		
		[Browsable(false)]
		public bool Eos
		{
			get
			{
				bool Result = IsEos();
				return Result;
			}
		}

		/// <summary>
		/// These helpers delegate to TObjectHelper, as in TDBXActiveTableReaderItem.
		/// </summary>
		public void Free() { TObjectHelper.Free(this); }
		[return: TAliasTypeAttribute(typeof(TClass))]
		public TClass ClassType() { return TObjectHelper.ClassType(this); }
		[TMethodAttribute(4u)]
		public static string ClassName(MetaClass Self) { return TObjectHelper.ClassName((TClass)Self); }
		[TMethodAttribute(4u)]
		public static bool ClassNameIs(MetaClass Self, [In] string Name) { return TObjectHelper.ClassNameIs((TClass)Self, Name); }
		[TMethodAttribute(4u)]
		[return: TAliasTypeAttribute(typeof(TClass))]
		public static TClass ClassParent(MetaClass Self) { return TObjectHelper.ClassParent((TClass)Self); }
		[TMethodAttribute(4u)]
		public static Type ClassInfo(MetaClass Self) { return TObjectHelper.ClassInfo((TClass)Self); }
		[TMethodAttribute(4u)]
		public static bool InheritsFrom(MetaClass Self, TClass AClass) { return TObjectHelper.InheritsFrom((TClass)Self, AClass); }
		[TMethodAttribute(4u)]
		public static MemberInfo MethodAddress(MetaClass Self, [In] string AName) { return TObjectHelper.MethodAddress((TClass)Self, AName); }
		[TMethodAttribute(4u)]
		public static string MethodName(MetaClass Self, MemberInfo ACode) { return TObjectHelper.MethodName((TClass)Self, ACode); }
		public object FieldAddress([In] string AName) { return TObjectHelper.FieldAddress(this, AName); }
		public void Dispatch(ref object Message) { TObjectHelper.Dispatch(this, ref Message); }
	}
}
