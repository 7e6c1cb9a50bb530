/*
 * Two helpers for the value and table machinery: a writable value that forwards every typed read
 * and write to the value it wraps, and a one-row table that holds its own column types. The
 * wrapper owns the wrapped value and frees it when disposed, and any single member can be
 * overridden while the rest pass through. The row table answers cursor calls as if it always
 * stands on its only row, keeps the column array it is given without copying it, and disposes
 * those column types once when it is disposed.
 */
using System;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;

namespace ZaldeTix
{
	/// <summary>
	/// A writable value that hands every read and write to another value (the trace value and the
	/// trimmed string value change a few of them). Written from its callers: no file held it.
	/// </summary>
	[TUnitName("ZaldeTix.DBXCommon")]
	public partial class TDBXDelegateWritableValue : TDBXWritableValue
	{
		/// <summary>
		/// The wrapped value; the wrapper owns it, so it must not be freed elsewhere while the
		/// wrapper lives.
		/// </summary>
		protected internal TDBXWritableValue FDelegate;

		protected internal TDBXDelegateWritableValue(TDBXValueType ValueType, TDBXWritableValue Value) : base(ValueType)
		{
			// The value passed in is stored as the delegate with no check, so a null here fails on
			// the first forwarded call.
			FDelegate = Value;
		}

		[TIdentifier("Destroy")]
		public override void Dispose()
		{
			// FreeAndNil takes its argument by reference as an object, so the field is copied into
			// a local, freed through it, and then cleared on its own.
			object LDelegate = FDelegate;
			SysUtils.FreeAndNil(ref LDelegate);
			FDelegate = null;
			// The base class is disposed last, after the delegate has already been freed.
			base.Dispose();
		}

		/// <summary>
		/// Each wrapper forwards this call, so a chain of wrappers always resolves to the innermost
		/// value's answer.
		/// </summary>
		protected internal override TDBXValue GetNonDelegate() { return FDelegate.GetNonDelegate(); }
		protected internal override void SetPendingValue() { FDelegate.SetPendingValue(); }
		public override bool IsNull() { return FDelegate.IsNull(); }
		/// <summary>
		/// Text goes through the delegate's AsString rather than a typed getter, so the delegate's
		/// own conversion decides the result.
		/// </summary>
		protected internal override string GetAsString() { return FDelegate.AsString; }
		public override long GetValueSize() { return FDelegate.GetValueSize(); }
		public override AnsiString GetAnsiString() { return FDelegate.GetAnsiString(); }
		public override int GetDate() { return FDelegate.GetDate(); }
		public override bool GetBoolean() { return FDelegate.GetBoolean(); }
		public override int GetTime() { return FDelegate.GetTime(); }
		public override string GetWideString() { return FDelegate.GetWideString(); }
		public override string GetString() { return FDelegate.GetString(); }
		public override byte GetUInt8() { return FDelegate.GetUInt8(); }
		public override sbyte GetInt8() { return FDelegate.GetInt8(); }
		public override ushort GetUInt16() { return FDelegate.GetUInt16(); }
		public override short GetInt16() { return FDelegate.GetInt16(); }
		public override int GetInt32() { return FDelegate.GetInt32(); }
		public override long GetInt64() { return FDelegate.GetInt64(); }
		public override float GetSingle() { return FDelegate.GetSingle(); }
		public override double GetDouble() { return FDelegate.GetDouble(); }
		public override long GetBytes(long Offset, [In] byte[] Buffer, long BufferOffset, long Length) { return FDelegate.GetBytes(Offset, Buffer, BufferOffset, Length); }
		public override TSQLTimeStamp GetTimeStamp() { return FDelegate.GetTimeStamp(); }
		public override TSQLTimeStampOffset GetTimeStampOffset() { return FDelegate.GetTimeStampOffset(); }
		public override TBcd GetBcd() { return FDelegate.GetBcd(); }
		/// <summary>
		/// Ownership flags such as AInstanceOwner pass through unchanged, so the delegate, not the
		/// wrapper, decides who frees the returned reader, stream or object.
		/// </summary>
		public override TDBXReader GetDBXReader(bool AInstanceOwner) { return FDelegate.GetDBXReader(AInstanceOwner); }
		public override TDBXConnection GetDBXConnection() { return FDelegate.GetDBXConnection(); }
		public override Elrevia.Vcl.Classes.TStream GetStream(bool AInstanceOwner) { return FDelegate.GetStream(AInstanceOwner); }
		public override TJSONValue GetJSONValue(bool AInstanceOwner) { return FDelegate.GetJSONValue(AInstanceOwner); }
		public override TDBXCallback GetCallbackValue() { return FDelegate.GetCallbackValue(); }
		public override object GetObjectValue(bool AInstanceOwner) { return FDelegate.GetObjectValue(AInstanceOwner); }

		/// <summary>
		/// The setters forward the same way, so pending state and the row notification are handled
		/// entirely by the wrapped value.
		/// </summary>
		public override void SetNull() { FDelegate.SetNull(); }
		public override void SetTimeStamp(TSQLTimeStamp Value) { FDelegate.SetTimeStamp(Value); }
		public override void SetTimeStampOffset(TSQLTimeStampOffset Value) { FDelegate.SetTimeStampOffset(Value); }
		public override void SetBcd(TBcd Value) { FDelegate.SetBcd(Value); }
		public override void SetAnsiString(AnsiString Value) { FDelegate.SetAnsiString(Value); }
		public override void SetBoolean(bool Value) { FDelegate.SetBoolean(Value); }
		public override void SetDate(int Value) { FDelegate.SetDate(Value); }
		public override void SetTime(int Value) { FDelegate.SetTime(Value); }
		public override void SetWideString(string Value) { FDelegate.SetWideString(Value); }
		public override void SetString(string Value) { FDelegate.SetString(Value); }
		public override void SetUInt8(byte Value) { FDelegate.SetUInt8(Value); }
		public override void SetInt8(sbyte Value) { FDelegate.SetInt8(Value); }
		public override void SetUInt16(ushort Value) { FDelegate.SetUInt16(Value); }
		public override void SetInt16(short Value) { FDelegate.SetInt16(Value); }
		public override void SetInt32(int Value) { FDelegate.SetInt32(Value); }
		public override void SetInt64(long Value) { FDelegate.SetInt64(Value); }
		public override void SetSingle(float Value) { FDelegate.SetSingle(Value); }
		public override void SetDouble(double Value) { FDelegate.SetDouble(Value); }
		public override void SetStaticBytes(long Offset, byte[] Buffer, long BufferOffset, long Length) { FDelegate.SetStaticBytes(Offset, Buffer, BufferOffset, Length); }
		public override void SetDynamicBytes(long Offset, byte[] Buffer, long BufferOffset, long Length) { FDelegate.SetDynamicBytes(Offset, Buffer, BufferOffset, Length); }
		public override void SetDBXReader(TDBXReader Value, bool AInstanceOwner) { FDelegate.SetDBXReader(Value, AInstanceOwner); }
		public override void SetStream(Elrevia.Vcl.Classes.TStream Stream, bool AInstanceOwner) { FDelegate.SetStream(Stream, AInstanceOwner); }
		public override void SetDBXConnection(TDBXConnection Value) { FDelegate.SetDBXConnection(Value); }
		public override void SetJSONValue(TJSONValue Value, bool AInstanceOwner) { FDelegate.SetJSONValue(Value, AInstanceOwner); }
		public override void SetObjectValue(object Value, bool AInstanceOwner) { FDelegate.SetObjectValue(Value, AInstanceOwner); }
		public override void SetCallbackValue(TDBXCallback Value) { FDelegate.SetCallbackValue(Value); }
		/// <summary>
		/// Copying from another value is left to the delegate, which applies its own null and type
		/// handling.
		/// </summary>
		public override void SetValue(TDBXValue Value) { FDelegate.SetValue(Value); }
	}

	/// <summary>
	/// A table of one row whose values are its own (the metadata cursors fill one in place of the
	/// row they read). Written from its callers: no file held it.
	/// </summary>
	[TUnitName("ZaldeTix.DBXCommonTable")]
	public class TDBXCustomValueRow : TDBXRowTable
	{
		/// <summary>
		/// Stored as given and disposed by this table, so callers hand over ownership of the column
		/// types with the array.
		/// </summary>
		protected internal TDBXValueType[] FColumns;
		/// <summary>
		/// Stored and returned as given, with no check.
		/// </summary>
		internal string FTableName;

		public TDBXCustomValueRow([In] TDBXContext DbxContext, [In] TDBXRow Row) : base(DbxContext, Row)
		{
		}

		[TIdentifier("Destroy")]
		public override void Dispose()
		{
			if (!Disposed_)
			{
				// FreeValueTypes accepts a null array, and setting the field to null afterwards
				// keeps the column types from being reached again after disposal.
				FreeValueTypes(FColumns);
				FColumns = null;
				base.Dispose();
				// Disposed_ is set only after the base Dispose returns, and the guard makes a
				// second Dispose do nothing.
				Disposed_ = true;
			}
		}

		/// <summary>
		/// Disposes each non-null entry in order and skips null ones, so a partly filled array is
		/// allowed; it never clears the array's slots.
		/// </summary>
		internal static void FreeValueTypes(TDBXValueType[] Columns)
		{
			if (Columns == null) { return; }
			for (int Index = 0; Index < Columns.Length; Index++)
			{
				if (Columns[Index] != null) { Columns[Index].Dispose(); }
			}
		}

		// The one row is always the current one.
		public override bool InBounds() { return true; }
		/// <summary>
		/// With First true and Next false, a loop of First, then Next until false, sees exactly one
		/// row.
		/// </summary>
		public override bool First() { return true; }
		public override bool Next() { return false; }
		protected internal override TDBXValueType[] GetColumns() { return FColumns; }
		/// <summary>
		/// The array is kept by reference, not copied; whatever array was held before is not
		/// disposed here.
		/// </summary>
		protected internal override void SetColumns([In] TDBXValueType[] Columns) { FColumns = Columns; }
		protected internal override void SetDBXTableName([In] string Name) { FTableName = Name; }
		protected internal override string GetDBXTableName() { return FTableName; }
		/// <summary>
		/// Null means this table has no separate original row.
		/// </summary>
		protected internal override TDBXTableRow GetOriginalRow() { return null; }
	}
}
