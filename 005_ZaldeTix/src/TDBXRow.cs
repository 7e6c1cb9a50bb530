/*
 * Forms the base of a row that stores and returns data on behalf of typed DBX value objects. Each
 * value kind has Get or Set hooks that take the value object, and reads pass results back through
 * ref parameters together with a null flag. Most base hooks route to NotImplemented, which raises
 * an error through the row's context or, with no context, throws directly, so a concrete row
 * overrides only the kinds it supports. A few hooks forward to others or return defaults instead.
 * A generation counter starts at -1, is raised by NewRowGeneration and is read through an
 * overridable getter.
 */
using System;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using Elrevia.Delphi;
using Elrevia.Vcl;
namespace ZaldeTix {
    using TClass = Elrevia.Delphi.ClassReference;


[TUnitName("ZaldeTix.DBXCommon")]public partial class TDBXRow
{
	
	/// <summary>
	/// This is the context used to report errors. It may be null, in which case NotImplemented
	/// throws TDBXError itself.
	/// </summary>
	protected TDBXContext FDBXContext;
	
	/// <summary>
	/// The counter is -1 after construction and goes up by one on each NewRowGeneration call.
	/// </summary>
	protected internal int FGeneration;
	
	protected  TDBXContext DBXContext {
		get {
			TDBXContext result = FDBXContext;
			return result;
		}
	}
	
	/// <summary>
	/// With a context, the error goes to its Error method. If that method returns, callers such as
	/// IsStoredNull carry on and hand back default results.
	/// </summary>
	protected internal virtual void NotImplemented()
	{
		if (DBXContext == null)
		{
			throw new TDBXError(TDBXErrorCodes.NotImplemented, ZaldeTix.Units.DBXCommonResStrs.SNotImplemented);
		}
		else
		{
			DBXContext.Error(TDBXErrorCodes.NotImplemented, ZaldeTix.Units.DBXCommonResStrs.SNotImplemented);
		}
	}
	
	/// <summary>
	/// The base read hooks report NotImplemented and never assign their ref arguments, so a
	/// concrete row must override every kind it stores.
	/// </summary>
	protected internal virtual void GetAnsiString(TDBXAnsiStringValue DbxValue, ref System.Text.StringBuilder AnsiStringBuilder, ref LongBool IsNull)
	{
		NotImplemented();
	}
	
	protected internal virtual void GetWideString(TDBXWideStringValue DbxValue, ref System.Text.StringBuilder WideStringBuilder, ref LongBool IsNull)
	{
		NotImplemented();
	}
	
	/// <summary>
	/// Reads through the builder form, so a row that overrides that one serves this too, as
	/// SetWideChars does for SetWideString.
	/// </summary>
	protected internal virtual void GetWideString(TDBXWideStringValue DbxValue, ref string Value, ref LongBool IsNull)
	{
		System.Text.StringBuilder Builder = new System.Text.StringBuilder();
		// The base builder form reports NotImplemented, and if that returns, Value becomes an
		// empty string.
		GetWideString(DbxValue, ref Builder, ref IsNull);
		Value = Builder.ToString();
	}
	
	protected internal virtual void GetBoolean(TDBXBooleanValue DbxValue, ref LongBool Value, ref LongBool IsNull)
	{
		NotImplemented();
	}
	
	protected internal virtual void GetUInt8(TDBXUInt8Value DbxValue, ref byte Value, ref LongBool IsNull)
	{
		NotImplemented();
	}
	
	protected internal virtual void GetInt8(TDBXInt8Value DbxValue, ref sbyte Value, ref LongBool IsNull)
	{
		NotImplemented();
	}
	
	protected internal virtual void GetUInt16(TDBXUInt16Value DbxValue, ref ushort Value, ref LongBool IsNull)
	{
		NotImplemented();
	}
	
	protected internal virtual void GetInt16(TDBXInt16Value DbxValue, ref short Value, ref LongBool IsNull)
	{
		NotImplemented();
	}
	
	protected internal virtual void GetInt32(TDBXInt32Value DbxValue, ref int Value, ref LongBool IsNull)
	{
		NotImplemented();
	}
	
	protected internal virtual void GetInt64(TDBXInt64Value DbxValue, ref long Value, ref LongBool IsNull)
	{
		NotImplemented();
	}
	
	protected internal virtual void GetSingle(TDBXSingleValue DbxValue, ref float Value, ref LongBool IsNull)
	{
		NotImplemented();
	}
	
	protected internal virtual void GetDouble(TDBXDoubleValue DbxValue, ref double Value, ref LongBool IsNull)
	{
		NotImplemented();
	}
	
	protected internal virtual void GetBcd(TDBXBcdValue DbxValue, ref TBcd Value, ref LongBool IsNull)
	{
		NotImplemented();
	}
	
	protected internal virtual void GetDate(TDBXDateValue DbxValue, [TDBXDate] ref int Value, ref LongBool IsNull)
	{
		NotImplemented();
	}
	
	protected internal virtual void GetTime(TDBXTimeValue DbxValue, [TDBXTime] ref int Value, ref LongBool IsNull)
	{
		NotImplemented();
	}
	
	protected internal virtual void GetTimeStamp(TDBXTimeStampValue DbxValue, ref TSQLTimeStamp Value, ref LongBool IsNull)
	{
		NotImplemented();
	}
	
	protected internal virtual void GetTimeStampOffset(TDBXTimeStampOffsetValue DbxValue, ref TSQLTimeStampOffset Value, ref LongBool IsNull)
	{
		NotImplemented();
	}
	
	protected internal virtual void GetBytes(TDBXByteArrayValue DbxValue, long Offset, [In]byte[] Buffer, long BufferOffset, long Length, ref long ReturnLength, ref LongBool IsNull)
	{
		NotImplemented();
	}
	
	protected internal virtual void GetByteLength(TDBXByteArrayValue DbxValue, ref long ByteLength, ref LongBool IsNull)
	{
		NotImplemented();
	}
	
	protected internal virtual void GetDBXReader(TDBXReaderValue DbxValue, ref TDBXReader Value, ref LongBool IsNull)
	{
		NotImplemented();
	}
	
	protected internal virtual void GetDBXConnection(TDBXConnectionValue DbxValue, ref TDBXConnection Value, ref LongBool IsNull)
	{
		NotImplemented();
	}
	
	protected internal virtual void GetJSONValue(TDBXJSONValue DbxValue, ref TJSONValue Value, ref LongBool IsNull)
	{
		NotImplemented();
	}
	
	protected internal virtual void SetJSONValue(TDBXJSONValue DbxValue, TJSONValue Value)
	{
		NotImplemented();
	}
	
	protected internal virtual void GetCallbackValue(TDBXCallbackValue DbxValue, ref TDBXCallback Value, ref LongBool IsNull)
	{
		NotImplemented();
	}
	
	protected internal virtual void SetCallbackValue(TDBXCallbackValue DbxValue, TDBXCallback Value)
	{
		NotImplemented();
	}
	
	/// <summary>
	/// Returns false if NotImplemented comes back without throwing.
	/// </summary>
	protected internal virtual bool IsStoredNull(TDBXValue DbxValue)
	{
		NotImplemented();
		bool result = default(bool);
		return result;
	}
	
	protected internal virtual void SetNull(TDBXValue DbxValue)
	{
		NotImplemented();
	}
	
	/// <summary>
	/// The base write hooks in this class report NotImplemented, except SetWideChars and
	/// SetAnsiChars, which forward to the string setters.
	/// </summary>
	protected internal virtual void SetString(TDBXAnsiStringValue DbxValue, [In]AnsiString Value)
	{
		NotImplemented();
	}
	
	protected internal virtual void SetWideString(TDBXWideStringValue DbxValue, [In]string Value)
	{
		NotImplemented();
	}
	
	protected internal virtual void SetAnsiString(TDBXAnsiStringValue DbxValue, [In]AnsiString Value)
	{
		NotImplemented();
	}
	
	protected internal virtual void SetBoolean(TDBXBooleanValue DbxValue, bool Value)
	{
		NotImplemented();
	}
	
	protected internal virtual void SetUInt8(TDBXUInt8Value DbxValue, byte Value)
	{
		NotImplemented();
	}
	
	protected internal virtual void SetInt8(TDBXInt8Value DbxValue, sbyte Value)
	{
		NotImplemented();
	}
	
	protected internal virtual void SetUInt16(TDBXUInt16Value DbxValue, ushort Value)
	{
		NotImplemented();
	}
	
	protected internal virtual void SetInt16(TDBXInt16Value DbxValue, short Value)
	{
		NotImplemented();
	}
	
	protected internal virtual void SetInt32(TDBXInt32Value DbxValue, int Value)
	{
		NotImplemented();
	}
	
	protected internal virtual void SetInt64(TDBXInt64Value DbxValue, long Value)
	{
		NotImplemented();
	}
	
	protected internal virtual void SetSingle(TDBXSingleValue DbxValue, float Value)
	{
		NotImplemented();
	}
	
	protected internal virtual void SetDouble(TDBXDoubleValue DbxValue, double Value)
	{
		NotImplemented();
	}
	
	protected internal virtual void SetBCD(TDBXBcdValue DbxValue, ref TBcd Value)
	{
		NotImplemented();
	}
	
	protected internal virtual void SetDate(TDBXDateValue DbxValue, [TDBXDate] int Value)
	{
		NotImplemented();
	}
	
	protected internal virtual void SetTime(TDBXTimeValue DbxValue, [TDBXTime] int Value)
	{
		NotImplemented();
	}
	
	protected internal virtual void SetTimestamp(TDBXTimeStampValue DbxValue, ref TSQLTimeStamp Value)
	{
		NotImplemented();
	}
	
	protected internal virtual void SetTimestampOffset(TDBXTimeStampOffsetValue DbxValue, ref TSQLTimeStampOffset Value)
	{
		NotImplemented();
	}
	
	protected internal virtual void SetDynamicBytes(TDBXValue DbxValue, long Offset, [In]byte[] Buffer, long BufferOffset, long Length)
	{
		NotImplemented();
	}
	
	/// <summary>
	/// Returns null if NotImplemented comes back without throwing.
	/// </summary>
	protected internal virtual string GetObjectTypeName(int Ordinal)
	{
		NotImplemented();
		string result = default(string);
		return result;
	}
	
	protected internal virtual void SetValueType(TDBXValueType ValueType)
	{
		NotImplemented();
	}
	
	/// <summary>
	/// This method is virtual so a row can report a generation other than FGeneration, and the
	/// Generation property reads through it.
	/// </summary>
	protected internal virtual int GetGeneration()
	{
		int result = FGeneration;
		return result;
	}
	
	protected internal  int Generation {
		get {
			int result = GetGeneration();
			return result;
		}
	}
	
	/// <summary>
	/// A row reports no extended type support unless it overrides this.
	/// </summary>
	protected internal virtual bool UseExtendedTypes()
	{
		bool result = false;
		return result;
	}
	
	protected internal virtual void GetWideChars(TDBXWideStringValue DbxValue, ref char[] WideChars, ref int Count, ref LongBool IsNull)
	{
		NotImplemented();
	}
	
	protected internal virtual void GetAnsiChars(TDBXAnsiStringValue DbxValue, ref char[] AnsiChars, ref int Count, ref LongBool IsNull)
	{
		NotImplemented();
	}
	
	protected internal virtual void GetStream(TDBXStreamValue DbxValue, ref TStream Stream, ref LongBool IsNull)
	{
		NotImplemented();
	}
	
	protected internal virtual void GetStream(TDBXWideStringValue DbxValue, ref TStream Stream, ref LongBool IsNull)
	{
		NotImplemented();
	}
	
	protected internal virtual void GetStream(TDBXAnsiStringValue DbxValue, ref TStream Stream, ref LongBool IsNull)
	{
		NotImplemented();
	}
	
	protected internal virtual void GetStreamBytes(TDBXStreamValue DbxValue, [In]byte[] Buffer, long BufferOffset, long Length, long ReturnLength, ref LongBool IsNull)
	{
		NotImplemented();
	}
	
	protected internal virtual void GetStreamLength(TDBXStreamValue DbxValue, long StreamLength, ref LongBool IsNull)
	{
		NotImplemented();
	}
	
	protected internal virtual void SetWideChars(TDBXWideStringValue DbxValue, [In]string Value)
	{
		// A row that overrides only SetWideString also handles the character form through this
		// forward.
		SetWideString(DbxValue, Value);
	}
	
	protected internal virtual void SetAnsiChars(TDBXAnsiStringValue DbxValue, [In]AnsiString Value)
	{
		// A row that overrides only SetAnsiString also handles the character form through this
		// forward.
		SetAnsiString(DbxValue, Value);
	}
	
	protected internal virtual void SetAnsiMemo(TDBXAnsiMemoValue DbxValue, [In]AnsiString Value)
	{
		NotImplemented();
	}
	
	protected internal virtual void SetWideMemo(TDBXWideMemoValue DbxValue, [In]string Value)
	{
		NotImplemented();
	}
	
	protected internal virtual void SetStream(TDBXStreamValue DbxValue, TDBXStreamReader StreamReader)
	{
		NotImplemented();
	}
	
	protected internal virtual void SetDBXReader(TDBXReaderValue DbxValue, TDBXReader Value)
	{
		NotImplemented();
	}
	
	protected internal virtual void SetDBXConnection(TDBXConnectionValue DbxValue, TDBXConnection Value)
	{
		NotImplemented();
	}
	
	protected internal virtual void GetLength(TDBXValue DbxValue, ref long ByteLength, ref LongBool IsNull)
	{
		NotImplemented();
	}
	
	protected internal virtual TDBXValue CreateCustomValue([In]TDBXValueType ValueType)
	{
		// The base supplies no custom value and returns null. An override can return one for a
		// given ValueType.
		TDBXValue result = null;
		return result;
	}
	
	protected internal virtual void ValueSet(TDBXWritableValue Value)
	{
	}
	
	protected internal virtual void ValueNotSet([In]TDBXWritableValue Value)
	{
	}
	
	protected internal TDBXRow(TDBXContext DBXContext)
	{
		FDBXContext = DBXContext;
		// Starting at -1 means the first NewRowGeneration call yields generation 0.
		FGeneration = -1;
	}
	
	public virtual void ClearParameters()
	{
	}
	
	public void NewRowGeneration()
	{
		// The counter has no upper bound. In an unchecked context it wraps from int.MaxValue to
		// int.MinValue.
		FGeneration++;
	}


}

public partial class TDBXRow
{
        /// <summary>
        /// These members forward to TObjectHelper: the instance forms pass this, and the static
        /// forms pass their TDBXRow.av argument as Self.
        /// </summary>
        public void Free() { TObjectHelper.Free(this); }
        public TClass ClassType() { return TObjectHelper.ClassType(this); }
        public static string ClassName(TDBXRow.av Self) { return TObjectHelper.ClassName(Self); }
        public static bool ClassNameIs(TDBXRow.av Self, [In] string Name) { return TObjectHelper.ClassNameIs(Self, Name); }
        public static TClass ClassParent(TDBXRow.av Self) { return TObjectHelper.ClassParent(Self); }
        public static System.Type ClassInfo(TDBXRow.av Self) { return TObjectHelper.ClassInfo(Self); }
        public static bool InheritsFrom(TDBXRow.av Self, TClass AClass) { return TObjectHelper.InheritsFrom(Self, AClass); }
        public static MemberInfo MethodAddress(TDBXRow.av Self, [In] string AName) { return TObjectHelper.MethodAddress(Self, AName); }
        public static string MethodName(TDBXRow.av Self, MemberInfo ACode) { return TObjectHelper.MethodName(Self, ACode); }
        public object FieldAddress([In] string AName) { return TObjectHelper.FieldAddress(this, AName); }
        public void Dispatch(ref object Message) { TObjectHelper.Dispatch(this, ref Message); }
        static TDBXRow()
        {
            // Forces the DBXCommon unit type's static initializer to run before this class is
            // first used.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXCommon).TypeHandle);
        }
}


}
