/*
 * Keeps an ordinal-indexed list of value types, a parameter type that builds its writable value
 * lazily, and two value kinds: an always-null placeholder and a JSON value that can own or borrow
 * a TJSONValue. The list's array is reallocated to the exact size on every add, insert and remove.
 * A parameter's value is reached through GetValue or SetParameter, which call UpdateParameterType
 * while FModified is set. That call may replace the value, bind it to a row, or swap in the row's
 * custom value and copy the old data across. JSON values re-read from their row whenever the row's
 * Generation differs from the one they stored.
 */
using System;
using System.ComponentModel;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace ZaldeTix
{
	[Elrevia.Delphi.TUnitNameAttribute("ZaldeTix.DBXCommon")]
	public partial class TDBXValueTypeList : System.IDisposable
	{
		/// <summary>
		/// Its length is always Count; it is null before the first Add or SetCount, empty after
		/// Clear or RemoveAll, and null again after Dispose.
		/// </summary>
		private TDBXValueType[] FValueTypeArray;
		/// <summary>
		/// Ordinal of the most recent FindOrdinal hit; GetOrdinal starts its next search there.
		/// </summary>
		private int FLastOrdinal;
		protected internal bool Disposed_;

		/// <summary>
		/// Runs the class constructor of ZaldeTix.Units.DBXCommon before this type is first used;
		/// the other classes in this file do the same with their unit type.
		/// </summary>
		static TDBXValueTypeList()
		{
			RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXCommon).TypeHandle);
		}

		/// <summary>
		/// Case-insensitive linear search over the half-open range [StartOrdinal, EndOrdinal),
		/// where CompareText returning 0 means a match. It records each hit in FLastOrdinal and
		/// returns -1 for no match or an empty range.
		/// </summary>
		private int FindOrdinal(string Name, int StartOrdinal, int EndOrdinal)
		{
			for (int ordinal = StartOrdinal; ordinal < EndOrdinal; ordinal++)
			{
				string valueTypeName = this[ordinal].Name;
				if (Elrevia.Vcl.Units.SysUtils.CompareText(valueTypeName, Name) == 0)
				{
					FLastOrdinal = ordinal;
					return ordinal;
				}
			}
			return -1;
		}
		
		/// <summary>
		/// There is no range check, so a bad ordinal surfaces as the array's own index exception.
		/// </summary>
		internal TDBXValueType GetValueType(int Ordinal)
		{
			return FValueTypeArray[Ordinal];
		}
		
		/// <summary>
		/// Searches from the last hit to the end, then wraps to search from 0 up to the last hit.
		/// For example, with Count 5, FLastOrdinal 3 and the name at 1, the range 3..4 fails, the
		/// range 0..2 finds 1, and FLastOrdinal becomes 1. The reset covers a list that has shrunk
		/// since the last hit.
		/// </summary>
		internal virtual int GetOrdinal(string Name)
		{
			if (FLastOrdinal > Count)
			{
				FLastOrdinal = 0;
			}
			int ordinal = FindOrdinal(Name, FLastOrdinal, Count);
			if (ordinal < 0 && FLastOrdinal > 0)
			{
				ordinal = FindOrdinal(Name, 0, FLastOrdinal);
			}
			return ordinal;
		}
		
		/// <summary>
		/// Frees the entries beyond the new count before truncating, then copies the surviving
		/// prefix. Going from 4 entries to 2 frees slots 2 and 3 and keeps 0 and 1. Going from 4 to
		/// 6 copies all four and leaves slots 4 and 5 null.
		/// </summary>
		internal void SetCount(int Count)
		{
			if (FValueTypeArray != null)
			{
				for (int ordinal = Count; ordinal < FValueTypeArray.Length; ordinal++)
				{
					FValueTypeArray[ordinal].Free();
				}
			}
			TDBXValueType[] oldArray = FValueTypeArray;
			TDBXValueType[] newArray = new TDBXValueType[Count < 0 ? 0 : Count];
			if (Count > 0 && oldArray != null)
			{
				int copyCount = oldArray.Length > Count ? Count : oldArray.Length;
				if (copyCount > 0)
				{
					System.Array.Copy(oldArray, newArray, copyCount);
				}
			}
			FValueTypeArray = newArray;
		}
		
		internal int GetCount()
		{
			return FValueTypeArray != null ? FValueTypeArray.Length : 0;
		}
		
		/// <summary>
		/// Appends the item and sets its Ordinal to its new index. The array grows by one each
		/// time, so n adds copy the contents n times.
		/// </summary>
		internal void Add(TDBXValueType ValueType)
		{
			int ordinal = FValueTypeArray != null ? FValueTypeArray.Length : 0;
			ValueType.Ordinal = ordinal;
			TDBXValueType[] newArray = new TDBXValueType[ordinal + 1];
			if (ordinal > 0)
			{
				System.Array.Copy(FValueTypeArray, newArray, ordinal);
			}
			FValueTypeArray = newArray;
			FValueTypeArray[ordinal] = ValueType;
		}
		
		/// <summary>
		/// Accepts any ordinal from 0 to count, where count itself means append. Later entries are
		/// shifted right after the array grows. Unlike Add, this method does not touch the Ordinal
		/// of the inserted item or of the shifted items.
		/// </summary>
		internal void Insert(int Ordinal, TDBXValueType ValueType)
		{
			int count = FValueTypeArray != null ? FValueTypeArray.Length : 0;
			if (Ordinal < 0 || Ordinal > count)
			{
				throw new Elrevia.Delphi.ERangeError("");
			}
			TDBXValueType[] newArray = new TDBXValueType[count + 1];
			if (count > 0)
			{
				System.Array.Copy(FValueTypeArray, newArray, count);
			}
			FValueTypeArray = newArray;
			for (int index = count; index > Ordinal; index--)
			{
				FValueTypeArray[index] = FValueTypeArray[index - 1];
			}
			FValueTypeArray[Ordinal] = ValueType;
		}
		
		/// <summary>
		/// Finds the item through its own Ordinal and asserts that this slot really holds it before
		/// removing by position. The item is not freed.
		/// </summary>
		internal void Remove(TDBXValueType ValueType)
		{
			if (!object.Equals(ValueType, FValueTypeArray[ValueType.Ordinal]))
			{
				Elrevia.Delphi.Units.System.Assert("Assertion failure", "C:\\Builds\\TP\\database\\external\\projects\\dbx\\driver\\dbxcommon\\managed\\DBXCommon.pas", 10622);
			}
			Remove(ValueType.Ordinal);
		}
		
		/// <summary>
		/// Shifts the entries after Ordinal left, then keeps the first count-1 slots. Removing 0
		/// from [a,b,c] gives [b,c,c] and then [b,c]. The removed entry is neither freed nor
		/// renumbered.
		/// </summary>
		internal void Remove(int Ordinal)
		{
			int count = FValueTypeArray != null ? FValueTypeArray.Length : 0;
			if (Ordinal < 0 || Ordinal >= count)
			{
				throw new Elrevia.Delphi.ERangeError("");
			}
			for (int index = Ordinal + 1; index < count; index++)
			{
				FValueTypeArray[index - 1] = FValueTypeArray[index];
			}
			TDBXValueType[] newArray = new TDBXValueType[count - 1];
			if (count - 1 > 0)
			{
				System.Array.Copy(FValueTypeArray, newArray, count - 1);
			}
			FValueTypeArray = newArray;
		}
		
		/// <summary>
		/// Overwrites the slot and stamps its ordinal; the previous occupant is not freed, and the
		/// ordinal must already be in range.
		/// </summary>
		internal void SetValueType(int Ordinal, TDBXValueType ValueType)
		{
			ValueType.Ordinal = Ordinal;
			FValueTypeArray[Ordinal] = ValueType;
		}
		
		/// <summary>
		/// Frees every entry before emptying the list, so the list acts as the owner of its items
		/// here.
		/// </summary>
		internal void Clear()
		{
			if (FValueTypeArray != null)
			{
				for (int ordinal = 0; ordinal < FValueTypeArray.Length; ordinal++)
				{
					FValueTypeArray[ordinal].Free();
				}
			}
			FValueTypeArray = new TDBXValueType[0];
		}
		
		/// <summary>
		/// Empties the list without freeing anything, which leaves the entries to whoever else
		/// holds them.
		/// </summary>
		internal void RemoveAll()
		{
			FValueTypeArray = new TDBXValueType[0];
		}
		
		internal int Count
		{
			get
			{
				return GetCount();
			}
		}
		
		/// <summary>
		/// The read-only indexer is exposed under the name Values; it adds no checks beyond
		/// GetValueType.
		/// </summary>
		[System.Runtime.CompilerServices.IndexerName("Values")]
		internal TDBXValueType this[int Ordinal]
		{
			get
			{
				return GetValueType(Ordinal);
			}
		}

		[Elrevia.Delphi.TIdentifierAttribute("Destroy")]
		public virtual void Dispose()
		{
			// The Disposed_ flag makes repeated Dispose calls do nothing; Clear frees the entries,
			// then the array is dropped.
			if (!Disposed_)
			{
				Clear();
				FValueTypeArray = null;
				Disposed_ = true;
			}
		}

		public void Free()
		{
			Elrevia.Delphi.TObjectHelper.Free(this);
		}

		[return: Elrevia.Delphi.TAliasTypeAttribute(typeof(Elrevia.Delphi.ClassReference))]
		public Elrevia.Delphi.ClassReference ClassType()
		{
			return Elrevia.Delphi.TObjectHelper.ClassType(this);
		}

		/// <summary>
		/// These static class-level members take a MetaClass as Self and forward it, cast to
		/// ClassReference, to TObjectHelper; the instance members nearby forward this in the same
		/// way.
		/// </summary>
		[Elrevia.Delphi.TMethodAttribute(4u)]
		public static string ClassName(MetaClass Self)
		{
			return Elrevia.Delphi.TObjectHelper.ClassName((Elrevia.Delphi.ClassReference)Self);
		}

		[Elrevia.Delphi.TMethodAttribute(4u)]
		public static bool ClassNameIs(MetaClass Self, string Name)
		{
			return Elrevia.Delphi.TObjectHelper.ClassNameIs((Elrevia.Delphi.ClassReference)Self, Name);
		}
		
		[Elrevia.Delphi.TMethodAttribute(4u)]
		[return: Elrevia.Delphi.TAliasTypeAttribute(typeof(Elrevia.Delphi.ClassReference))]
		public static Elrevia.Delphi.ClassReference ClassParent(MetaClass Self)
		{
			return Elrevia.Delphi.TObjectHelper.ClassParent((Elrevia.Delphi.ClassReference)Self);
		}

		[Elrevia.Delphi.TMethodAttribute(4u)]
		public static System.Type ClassInfo(MetaClass Self)
		{
			return Elrevia.Delphi.TObjectHelper.ClassInfo((Elrevia.Delphi.ClassReference)Self);
		}

		[Elrevia.Delphi.TMethodAttribute(4u)]
		public static bool InheritsFrom(MetaClass Self, Elrevia.Delphi.ClassReference AClass)
		{
			return Elrevia.Delphi.TObjectHelper.InheritsFrom((Elrevia.Delphi.ClassReference)Self, AClass);
		}
		
		[Elrevia.Delphi.TMethodAttribute(4u)]
		public static MemberInfo MethodAddress(MetaClass Self, string AName)
		{
			return Elrevia.Delphi.TObjectHelper.MethodAddress((Elrevia.Delphi.ClassReference)Self, AName);
		}

		[Elrevia.Delphi.TMethodAttribute(4u)]
		public static string MethodName(MetaClass Self, MemberInfo ACode)
		{
			return Elrevia.Delphi.TObjectHelper.MethodName((Elrevia.Delphi.ClassReference)Self, ACode);
		}

		public object FieldAddress(string AName)
		{
			return Elrevia.Delphi.TObjectHelper.FieldAddress(this, AName);
		}

		public void Dispatch(ref object Message)
		{
			Elrevia.Delphi.TObjectHelper.Dispatch(this, ref Message);
		}
	}
	
	/// <summary>
	/// A parameter that carries type metadata inherited from TDBXValueType and owns one writable
	/// value, created on demand in UpdateParameterType.
	/// </summary>
	[Elrevia.Delphi.TUnitNameAttribute("ZaldeTix.DBXCommon")]
	public class TDBXParameter : TDBXValueType
	{
		/// <summary>
		/// It is owned by the parameter: each time it is replaced or the parameter is disposed, its
		/// FValueType back reference is cleared before it is freed.
		/// </summary>
		internal TDBXWritableValue FValue;
		internal object FConnectionHandler;
		internal string FTypeName;

		static TDBXParameter()
		{
			RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXCommon).TypeHandle);
		}
		
		/// <summary>
		/// A nonzero SetDataType is applied only while DataType is still 0. With no value yet, a
		/// null placeholder is made for DataType 0, otherwise TDBXValue.CreateValue builds one.
		/// When CheckIsNewValueType returns false for the current value, that value is detached,
		/// freed and rebuilt the same way.
		/// </summary>
		internal void UpdateParameterType(int SetDataType)
		{
			if (DataType == 0)
			{
				DataType = SetDataType;
			}
			if (FValue == null)
			{
				if (DataType == 0)
				{
					FValue = new TDBXNullValue(this);
				}
				else
				{
					FValue = TDBXValue.CreateValue(FDBXContext, this, FDbxRow, false);
				}
			}
			else if (!ZaldeTix.Units.DBXCommon.CheckIsNewValueType(FValue, this))
			{
				if (!object.Equals(FValue.FValueType, this))
				{
					Elrevia.Delphi.Units.System.Assert("Assertion failure", "C:\\Builds\\TP\\database\\external\\projects\\dbx\\driver\\dbxcommon\\managed\\DBXCommon.pas", 11107);
				}
				FValue.FValueType = null;
				object previousValue = FValue;
				// FreeAndNil takes a ref object, so the value goes through an object local and
				// whatever is left there is cast back into FValue.
				Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref previousValue);
				FValue = previousValue as TDBXWritableValue;
				if (DataType == 0)
				{
					FValue = new TDBXNullValue(this);
				}
				else
				{
					FValue = TDBXValue.CreateValue(FDBXContext, this, FDbxRow, false);
				}
			}
			// A row is attached to the value only once, when the value has none. At that point the
			// row may offer a custom value that replaces FValue, and the old value is kept so its
			// data can be copied over.
			TDBXValue customValue = null;
			TDBXWritableValue oldValue = null;
			if (FDbxRow != null)
			{
				if (FValue.FDbxRow == null)
				{
					FValue.FDbxRow = FDbxRow;
					customValue = FDbxRow.CreateCustomValue(this);
					if (customValue != null)
					{
						oldValue = FValue;
						FValue = customValue as TDBXWritableValue;
						FValue.FDbxRow = FDbxRow;
					}
				}
				// The value's type is registered with the row on every call while a row is bound,
				// not only on first binding.
				FDbxRow.SetValueType(FValue.ValueType);
			}
			FValue.UpdateType();
			// In this code FModified is cleared only for row-bound parameters, so an unbound
			// parameter repeats the update on every GetValue and SetParameter call.
			if (FDbxRow != null)
			{
				FModified = false;
			}
			// The old data is copied into the custom value, and the finally block frees the old
			// value even if AssignValue throws.
			if (customValue != null)
			{
				try
				{
					AssignValue(oldValue);
				}
				finally
				{
					oldValue.FValueType = null;
					object oldObject = oldValue;
					Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref oldObject);
					oldValue = oldObject as TDBXWritableValue;
				}
			}
		}
		
		/// <summary>
		/// Copies the whole value through one buffer starting at offset 0, with its size taken from
		/// GetValueSize and truncated to int.
		/// </summary>
		internal void CopyByteValue(TDBXValue Source, TDBXWritableValue Dest)
		{
			int size = (int)Source.GetValueSize();
			byte[] buffer = new byte[size < 0 ? 0 : size];
			Source.GetBytes(0L, buffer, 0L, size);
			Dest.SetDynamicBytes(0L, buffer, 0L, size);
		}
		
		/// <summary>
		/// A null Source leaves FValue untouched, and a null-valued Source sets it to null.
		/// Otherwise this parameter's DataType chooses the typed getter and setter pair. The five
		/// grouped codes look at SubType: two subtypes are copied as strings and any other subtype
		/// as raw bytes. Data types not listed leave FValue as it was.
		/// </summary>
		internal void AssignValue(TDBXValue Source)
		{
			if (Source != null)
			{
				if (Source.IsNull())
				{
					FValue.SetNull();
				}
				else
				{
					int dataType = DataType;
					if (dataType == 1)
					{
						FValue.SetAnsiString(Source.GetAnsiString());
					}
					else if (dataType == 26)
					{
						FValue.SetWideString(Source.GetWideString());
					}
					else if (dataType == 27)
					{
						FValue.SetSingle(Source.GetSingle());
					}
					else if (dataType == 28)
					{
						FValue.SetInt8(Source.GetInt8());
					}
					else if (dataType == 29)
					{
						FValue.SetUInt8(Source.GetUInt8());
					}
					else if (dataType == 5)
					{
						FValue.SetInt16(Source.GetInt16());
					}
					else if (dataType == 12)
					{
						FValue.SetUInt16(Source.GetUInt16());
					}
					else if (dataType == 6)
					{
						FValue.SetInt32(Source.GetInt32());
					}
					else if (dataType == 18)
					{
						FValue.SetInt64(Source.GetInt64());
					}
					else if (dataType == 7)
					{
						FValue.SetDouble(Source.GetDouble());
					}
					else if (dataType == 2)
					{
						FValue.SetDate(Source.GetDate());
					}
					else if (dataType == 10)
					{
						FValue.SetTime(Source.GetTime());
					}
					else if (dataType == 4)
					{
						FValue.SetBoolean(Source.GetBoolean());
					}
					else if (dataType == 8)
					{
						FValue.SetBcd(Source.GetBcd());
					}
					else if (dataType == 24)
					{
						FValue.SetTimeStamp(Source.GetTimeStamp());
					}
					else if (dataType == 36)
					{
						FValue.SetTimeStampOffset(Source.GetTimeStampOffset());
					}
					else if (dataType == 3 || dataType == 9 || dataType == 15 || dataType == 20 || dataType == 21)
					{
						int subType = SubType;
						if (subType == 22)
						{
							FValue.SetAnsiString(Source.GetAnsiString());
						}
						else if (subType == 32)
						{
							FValue.SetWideString(Source.GetWideString());
						}
						else
						{
							CopyByteValue(Source, FValue);
						}
					}
				}
			}
		}
		
		/// <summary>
		/// Copies only the type description; FValue is left alone. Ordinal -1 and a null row mark a
		/// copy that belongs to no list or row. FModified is set so the next GetValue rebuilds the
		/// value to match.
		/// </summary>
		internal virtual void AssignType(TDBXParameter Source)
		{
			FName = Source.FName;
			FOrdinal = -1;
			FDataType = Source.DataType;
			FSubType = Source.SubType;
			FSize = Source.FSize;
			FPrecision = Source.FPrecision;
			FScale = Source.FScale;
			FChildPosition = 0;
			FFlags = Source.FFlags;
			FParameterDirection = Source.FParameterDirection;
			FDbxRow = null;
			FModified = true;
			FDBXContext = Source.DBXContext;
		}
		
		/// <summary>
		/// The Value property reads through here, so reading a modified parameter may free and
		/// replace the value returned earlier.
		/// </summary>
		protected internal virtual TDBXWritableValue GetValue()
		{
			if (FModified)
			{
				UpdateParameterType(DataType);
			}
			return FValue;
		}
		
		/// <summary>
		/// Makes sure the value matches the current type before marking it pending.
		/// </summary>
		protected internal virtual void SetParameter()
		{
			if (FModified)
			{
				UpdateParameterType(DataType);
			}
			Value.SetPendingValue();
		}

		public TDBXParameter()
		{
		}
		
		/// <summary>
		/// Sets FModified so that the first access to Value builds the value object;
		/// ParameterDirection starts at 1.
		/// </summary>
		public TDBXParameter(TDBXContext DbxContext) : base(DbxContext)
		{
			ParameterDirection = 1;
			FModified = true;
		}

		public TDBXParameter(TDBXContext DbxContext, TDBXRow Row) : base(DbxContext)
		{
			FDbxRow = Row;
		}
		
		/// <summary>
		/// The row is set after AssignType, which clears FDbxRow, so the copy stays bound to it.
		/// </summary>
		public TDBXParameter(TDBXContext DbxContext, TDBXRow Row, TDBXParameter Source) : base(DbxContext)
		{
			AssignType(Source);
			FDbxRow = Row;
		}

		[Elrevia.Delphi.TIdentifierAttribute("Destroy")]
		public override void Dispose()
		{
			// Frees the owned value after clearing its back reference, then lets the base class
			// dispose the type data.
			if (!Disposed_)
			{
				if (FValue != null)
				{
					if (!object.Equals(FValue.FValueType, this))
					{
						Elrevia.Delphi.Units.System.Assert("Assertion failure", "C:\\Builds\\TP\\database\\external\\projects\\dbx\\driver\\dbxcommon\\managed\\DBXCommon.pas", 10866);
					}
					FValue.FValueType = null;
					object valueObject = FValue;
					Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref valueObject);
					FValue = valueObject as TDBXWritableValue;
				}
				base.Dispose();
				Disposed_ = true;
			}
		}
		
		/// <summary>
		/// Builds a fresh value with no row and copies Source's data into it. Calling
		/// Source.GetValue may itself rebuild Source's value first.
		/// </summary>
		public virtual void Assign(TDBXParameter Source)
		{
			AssignType(Source);
			if (Source != null)
			{
				FValue = TDBXValue.CreateValue(Source.DBXContext, this, null, false);
				AssignValue(Source.GetValue());
			}
		}
		
		/// <summary>
		/// The clone shares the context but has no row, and it takes its type and data from Assign.
		/// </summary>
		public virtual object Clone()
		{
			TDBXParameter parameter = new TDBXParameter(FDBXContext);
			parameter.Assign(this);
			return parameter;
		}

		[System.ComponentModel.Browsable(false)]
		public TDBXWritableValue Value
		{
			get
			{
				return GetValue();
			}
		}

		[System.ComponentModel.Browsable(false)]
		public string TypeName
		{
			get
			{
				return FTypeName;
			}
			set
			{
				FTypeName = value;
			}
		}

		[System.ComponentModel.Browsable(false)]
		public object ConnectionHandler
		{
			get
			{
				return FConnectionHandler;
			}
			set
			{
				FConnectionHandler = value;
			}
		}
	}
	
	/// <summary>
	/// Placeholder value that UpdateParameterType uses while DataType is 0. It is null from
	/// construction and is flagged pending from the start.
	/// </summary>
	[Elrevia.Delphi.TUnitNameAttribute("ZaldeTix.DBXCommon")]
	public class TDBXNullValue : TDBXWritableValue
	{
		static TDBXNullValue()
		{
			RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXCommon).TypeHandle);
		}

		protected internal TDBXNullValue(TDBXValueType ValueType) : base(ValueType)
		{
			FIsNull = (Elrevia.Delphi.LongBool)(-1);
			FSetPending = true;
		}

		[Elrevia.Delphi.TIdentifierAttribute("Destroy")]
		public override void Dispose()
		{
			if (!Disposed_)
			{
				base.Dispose();
				Disposed_ = true;
			}
		}
		
		/// <summary>
		/// Reports null whatever has been set through inherited setters.
		/// </summary>
		public override bool IsNull()
		{
			return true;
		}
	}
	
	/// <summary>
	/// Wraps a TJSONValue. FInstanceOwner decides whether replacing, clearing or disposing the
	/// value frees it or only drops the reference.
	/// </summary>
	[Elrevia.Delphi.TUnitNameAttribute("ZaldeTix.DBXCommon")]
	public class TDBXJSONValue : TDBXWritableValue
	{
		internal TJSONValue FJsonValue;
		internal bool FInstanceOwner;

		static TDBXJSONValue()
		{
			RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXCommon).TypeHandle);
		}
		
		public TDBXJSONValue(TDBXValueType ValueType) : base(ValueType)
		{
			FJsonValue = null;
		}

		[Elrevia.Delphi.TIdentifierAttribute("Destroy")]
		public override void Dispose()
		{
			// Owned JSON is freed here, and borrowed JSON is left for its owner.
			if (!Disposed_)
			{
				if (FInstanceOwner)
				{
					object jsonObject = FJsonValue;
					Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref jsonObject);
					FJsonValue = jsonObject as TJSONValue;
				}
				base.Dispose();
				Disposed_ = true;
			}
		}
		
		/// <summary>
		/// Stamps the row's current Generation before writing, so that IsNull and GetJSONValue
		/// treat the local copy as up to date.
		/// </summary>
		internal override void SetRowValue()
		{
			FGeneration = FDbxRow.Generation;
			FDbxRow.SetJSONValue(this, FJsonValue);
		}
		
		/// <summary>
		/// Returns 0 when there is no JSON. Callers can use this to size the buffer passed to
		/// ToBytes.
		/// </summary>
		public virtual int EstimatedByteSize()
		{
			int size;
			if (FJsonValue != null)
			{
				size = FJsonValue.EstimatedByteSize();
			}
			else
			{
				size = 0;
			}
			return size;
		}
		
		/// <summary>
		/// Returns the number of bytes written, which is 0 when no JSON is held.
		/// </summary>
		public virtual int ToBytes(byte[] Data, int Offset)
		{
			int written;
			if (FJsonValue != null)
			{
				written = FJsonValue.ToBytes(Data, Offset);
			}
			else
			{
				written = 0;
			}
			return written;
		}
		
		/// <summary>
		/// Frees the previous value if it was owned, then parses the bytes from Off to Off+Count.
		/// FInstanceOwner is not changed. A failed parse throws TDBXError and leaves FJsonValue
		/// null.
		/// </summary>
		public virtual TJSONValue CreateJSONValue(byte[] Data, int Off, int Count)
		{
			if (FInstanceOwner && FJsonValue != null)
			{
				FJsonValue.Free();
			}
			FJsonValue = TJSONObject.ParseJSONValue(Data, Off, Off + Count, true);
			if (FJsonValue == null)
			{
				throw new TDBXError(0, Elrevia.Delphi.Units.System.LoadResHack(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SJSONByteStream"));
			}
			return FJsonValue;
		}
		
		/// <summary>
		/// A stale generation means the row holds newer data, so the row answers; otherwise a null
		/// FJsonValue means null.
		/// </summary>
		public override bool IsNull()
		{
			bool isNull;
			if (FDbxRow != null && FDbxRow.Generation != FGeneration)
			{
				isNull = FDbxRow.IsStoredNull(this);
			}
			else
			{
				isNull = FJsonValue == null;
			}
			return isNull;
		}
		
		/// <summary>
		/// Reloads from the row only when the generations differ. For example, with FGeneration 3
		/// and row Generation 4, the old value is dropped (freed only if owned), the new one is
		/// fetched, and FGeneration becomes 4. A second call then returns the cached value.
		/// </summary>
		public override TJSONValue GetJSONValue()
		{
			if (FDbxRow != null && FDbxRow.Generation != FGeneration)
			{
				if (FInstanceOwner)
				{
					object jsonObject = FJsonValue;
					Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref jsonObject);
					FJsonValue = jsonObject as TJSONValue;
				}
				else
				{
					FJsonValue = null;
				}
				FDbxRow.GetJSONValue(this, ref FJsonValue, ref FIsNull);
				FGeneration = FDbxRow.Generation;
			}
			return FJsonValue;
		}
		
		public override TJSONValue GetJSONValue(bool AInstanceOwner)
		{
			TJSONValue jsonValue = GetJSONValue();
			// The flag is set after the fetch, so it governs how later resets and Dispose treat
			// this value.
			FInstanceOwner = AInstanceOwner;
			return jsonValue;
		}
		
		public override object GetObjectValue()
		{
			return GetJSONValue();
		}
		
		public override object GetObjectValue(bool AInstanceOwner)
		{
			return GetJSONValue(AInstanceOwner);
		}
		
		/// <summary>
		/// TJSONAncestor.Value returns null, so the text is null unless the JSON type overrides it.
		/// </summary>
		public override string GetWideString()
		{
			TJSONValue jsonValue = GetJSONValue();
			string text = null;
			if (jsonValue != null)
			{
				text = jsonValue.Value();
			}
			return text;
		}
		
		/// <summary>
		/// The current value is freed only if it is owned, non-null and not the same object, so
		/// setting the same instance again never frees it. Null goes through SetNull. A non-null
		/// value is written through to the row with a fresh generation stamp.
		/// </summary>
		public override void SetJSONValue(TJSONValue Value, bool AInstanceOwner)
		{
			FSetPending = true;
			if (!(object.Equals(FJsonValue, Value)) && FJsonValue != null && FInstanceOwner)
			{
				FJsonValue.Free();
				FJsonValue = null;
			}
			if (Value == null)
			{
				SetNull();
			}
			else
			{
				FIsNull = (Elrevia.Delphi.LongBool)0;
				FInstanceOwner = AInstanceOwner;
				FJsonValue = Value;
				if (FDbxRow != null)
				{
					FGeneration = FDbxRow.Generation;
					FDbxRow.SetJSONValue(this, Value);
				}
			}
		}
		
		/// <summary>
		/// Only null or TJSONValue arguments are handled here; any other object is passed to the
		/// base class.
		/// </summary>
		public override void SetObjectValue(object Value, bool AInstanceOwner)
		{
			if (Value == null || Value is TJSONValue)
			{
				SetJSONValue(Value as TJSONValue, AInstanceOwner);
			}
			else
			{
				base.SetObjectValue(Value, AInstanceOwner);
			}
		}
		
		/// <summary>
		/// The other value's JSON is borrowed (owner false), so this object never frees it.
		/// </summary>
		public override void SetValue(TDBXValue Value)
		{
			if (Value.IsNull())
			{
				SetNull();
			}
			else
			{
				SetJSONValue(Value.GetJSONValue(), false);
			}
		}
		
		/// <summary>
		/// Releases the JSON according to FInstanceOwner, then lets the base class mark the value
		/// null; the ownership flag itself is left as it was.
		/// </summary>
		public override void SetNull()
		{
			if (FInstanceOwner)
			{
				object jsonObject = FJsonValue;
				Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref jsonObject);
				FJsonValue = jsonObject as TJSONValue;
			}
			else
			{
				FJsonValue = null;
			}
			base.SetNull();
		}
	}
	
	[Elrevia.Delphi.TUnitNameAttribute("ZaldeTix.DBXJSON")]
	public abstract partial class TJSONAncestor
	{
		/// <summary>
		/// Defaults to true in the constructor and changes only through SetOwned; in this code it
		/// is read only by GetOwned.
		/// </summary>
		internal bool FOwned;

		static TJSONAncestor()
		{
			RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXJSON).TypeHandle);
		}

		/// <summary>
		/// Subclasses pair this with ToBytes: the estimate should be large enough for the bytes
		/// ToBytes writes from the given offset.
		/// </summary>
		public abstract int EstimatedByteSize();
		
		public abstract int ToBytes(byte[] Data, int Offset);

		public virtual string Value()
		{
			return null;
		}
		
		public abstract TJSONAncestor Clone();

		public virtual bool GetOwned()
		{
			return FOwned;
		}

		/// <summary>
		/// False by default; the Null property reports whatever a subclass returns here.
		/// </summary>
		protected internal virtual bool IsNull()
		{
			return false;
		}
		
		protected internal abstract void AddDescendant(TJSONAncestor Descendent);

		protected internal virtual void SetOwned(bool Own)
		{
			FOwned = Own;
		}

		public TJSONAncestor()
		{
			FOwned = true;
		}

		[System.ComponentModel.Browsable(false)]
		public bool Null
		{
			get
			{
				return IsNull();
			}
		}

		/// <summary>
		/// Write-only: setting it goes through the virtual SetOwned, so subclasses can react to a
		/// change of ownership.
		/// </summary>
		[System.ComponentModel.Browsable(false)]
		public bool Owned
		{
			set
			{
				SetOwned(value);
			}
		}

		public void Free()
		{
			Elrevia.Delphi.TObjectHelper.Free(this);
		}

		[return: Elrevia.Delphi.TAliasTypeAttribute(typeof(Elrevia.Delphi.ClassReference))]
		public Elrevia.Delphi.ClassReference ClassType()
		{
			return Elrevia.Delphi.TObjectHelper.ClassType(this);
		}

		[Elrevia.Delphi.TMethodAttribute(4u)]
		public static string ClassName(MetaClass Self)
		{
			return Elrevia.Delphi.TObjectHelper.ClassName((Elrevia.Delphi.ClassReference)Self);
		}

		[Elrevia.Delphi.TMethodAttribute(4u)]
		public static bool ClassNameIs(MetaClass Self, string Name)
		{
			return Elrevia.Delphi.TObjectHelper.ClassNameIs((Elrevia.Delphi.ClassReference)Self, Name);
		}
		
		[Elrevia.Delphi.TMethodAttribute(4u)]
		[return: Elrevia.Delphi.TAliasTypeAttribute(typeof(Elrevia.Delphi.ClassReference))]
		public static Elrevia.Delphi.ClassReference ClassParent(MetaClass Self)
		{
			return Elrevia.Delphi.TObjectHelper.ClassParent((Elrevia.Delphi.ClassReference)Self);
		}

		[Elrevia.Delphi.TMethodAttribute(4u)]
		public static System.Type ClassInfo(MetaClass Self)
		{
			return Elrevia.Delphi.TObjectHelper.ClassInfo((Elrevia.Delphi.ClassReference)Self);
		}

		[Elrevia.Delphi.TMethodAttribute(4u)]
		public static bool InheritsFrom(MetaClass Self, Elrevia.Delphi.ClassReference AClass)
		{
			return Elrevia.Delphi.TObjectHelper.InheritsFrom((Elrevia.Delphi.ClassReference)Self, AClass);
		}
		
		[Elrevia.Delphi.TMethodAttribute(4u)]
		public static MemberInfo MethodAddress(MetaClass Self, string AName)
		{
			return Elrevia.Delphi.TObjectHelper.MethodAddress((Elrevia.Delphi.ClassReference)Self, AName);
		}

		[Elrevia.Delphi.TMethodAttribute(4u)]
		public static string MethodName(MetaClass Self, MemberInfo ACode)
		{
			return Elrevia.Delphi.TObjectHelper.MethodName((Elrevia.Delphi.ClassReference)Self, ACode);
		}

		public object FieldAddress(string AName)
		{
			return Elrevia.Delphi.TObjectHelper.FieldAddress(this, AName);
		}

		public void Dispatch(ref object Message)
		{
			Elrevia.Delphi.TObjectHelper.Dispatch(this, ref Message);
		}
	}
	
	/// <summary>
	/// Abstract base for JSON values; it adds only the unit initialisation on top of TJSONAncestor.
	/// </summary>
	[Elrevia.Delphi.TUnitNameAttribute("ZaldeTix.DBXJSON")]
	public abstract class TJSONValue : TJSONAncestor
	{
		static TJSONValue()
		{
			RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXJSON).TypeHandle);
		}

		public TJSONValue()
		{
		}
	}
}
