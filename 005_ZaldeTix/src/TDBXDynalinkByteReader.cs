/*
 * Reads the current row's column values as raw bytes through a native reader handle, forwarding
 * every call to a function held in a method table. The fixed-width getters, whatever their type
 * name, all call the same fixed-bytes entry with the caller's buffer, its length (0 when the
 * buffer is null) and an offset, so the column's own type decides how many bytes come back.
 * Byte-length and ranged-bytes reads use their own entries. Every status code goes through
 * CheckResult, which passes any nonzero value to the table's RaiseError together with the handle.
 */
using Elrevia.Delphi;
using Elrevia.Vcl;
using System.Runtime.InteropServices;
using TDBXNativeBoolean = Elrevia.Delphi.LongBool;
namespace ZaldeTix
{
	[TUnitName("ZaldeTix.DBXDynalink")]
	public class TDBXDynalinkByteReader : TDBXByteReader
	{
		/// <summary>
		/// Handle the reader was built with; it is passed to every table call and to RaiseError,
		/// and no code here changes it after construction.
		/// </summary>
		internal System.IntPtr FReaderHandle;
		/// <summary>
		/// Table whose delegates do the actual reads; the shared TManagedMethodTable binds most of
		/// them to managed routines and resolves only a few from the loaded library.
		/// </summary>
		internal TDBXMethodTable FMethodTable;
		internal TDBXDynalinkByteReader(TDBXContext DBXContext, System.IntPtr ReaderHandle, TDBXMethodTable MethodTable) : base(DBXContext)
		{
			FReaderHandle = ReaderHandle;
			FMethodTable = MethodTable;
		}
		/// <summary>
		/// Zero means success and returns quietly; any other code goes to RaiseError with the
		/// reader handle and an empty message, so what happens next, such as raising an error, is
		/// up to the table.
		/// </summary>
		internal void CheckResult(System.Int32 DBXResult)
		{
			if (DBXResult != 0)
			{
				FMethodTable.RaiseError(FDBXContext, DBXResult, FReaderHandle, "");
			}
		}
		/// <summary>
		/// Passes Value.Length as the buffer size, not the room left after Offset: a 16-byte buffer
		/// read at Offset 8 still reports 16.
		/// </summary>
		public override void GetAnsiString(System.Int32 Ordinal, [In] System.Byte[] Value, System.Int32 Offset, ref TDBXNativeBoolean IsNull)
		{
			// A null buffer passes length 0 instead of failing here, so the native side sees an
			// empty target; IsNull is filled as an out argument.
			CheckResult(FMethodTable.FDBXRow_GetFixedBytes(FReaderHandle, Ordinal, Value, Value != null ? Value.Length : 0, Offset, out IsNull));
		}
		public override void GetWideString(System.Int32 Ordinal, [In] System.Byte[] Value, System.Int32 Offset, ref TDBXNativeBoolean IsNull)
		{
			CheckResult(FMethodTable.FDBXRow_GetFixedBytes(FReaderHandle, Ordinal, Value , Value != null ? Value.Length : 0, Offset, out IsNull));
		}
		public override void GetUInt8(System.Int32 Ordinal, [In] System.Byte[] Value, System.Int32 Offset, ref TDBXNativeBoolean IsNull)
		{
			CheckResult(FMethodTable.FDBXRow_GetFixedBytes(FReaderHandle, Ordinal, Value , Value != null ? Value.Length : 0, Offset, out IsNull));
		}
		public override void GetInt8(System.Int32 Ordinal, [In] System.Byte[] Value, System.Int32 Offset, ref TDBXNativeBoolean IsNull)
		{
			CheckResult(FMethodTable.FDBXRow_GetFixedBytes(FReaderHandle, Ordinal, Value , Value != null ? Value.Length : 0, Offset, out IsNull));
		}
		public override void GetUInt16(System.Int32 Ordinal, [In] System.Byte[] Value, System.Int32 Offset, ref TDBXNativeBoolean IsNull)
		{
			CheckResult(FMethodTable.FDBXRow_GetFixedBytes(FReaderHandle, Ordinal, Value , Value != null ? Value.Length : 0, Offset, out IsNull));
		}
		public override void GetInt16(System.Int32 Ordinal, [In] System.Byte[] Value, System.Int32 Offset, ref TDBXNativeBoolean IsNull)
		{
			CheckResult(FMethodTable.FDBXRow_GetFixedBytes(FReaderHandle, Ordinal, Value , Value != null ? Value.Length : 0, Offset, out IsNull));
		}
		public override void GetInt32(System.Int32 Ordinal, [In] System.Byte[] Value, System.Int32 Offset, ref TDBXNativeBoolean IsNull)
		{
			CheckResult(FMethodTable.FDBXRow_GetFixedBytes(FReaderHandle, Ordinal, Value , Value != null ? Value.Length : 0, Offset, out IsNull));
		}
		public override void GetInt64(System.Int32 Ordinal, [In] System.Byte[] Value,System.Int32 Offset, ref TDBXNativeBoolean IsNull)
		{
			CheckResult(FMethodTable.FDBXRow_GetFixedBytes(FReaderHandle, Ordinal, Value , Value != null ? Value.Length : 0, Offset, out IsNull));
		}
		public override void GetSingle(System.Int32 Ordinal, [In] System.Byte[] Value, System.Int32 Offset, ref TDBXNativeBoolean IsNull)
		{
			CheckResult(FMethodTable.FDBXRow_GetFixedBytes(FReaderHandle, Ordinal, Value , Value != null ? Value.Length : 0, Offset, out IsNull));
		}
		public override void GetDouble(System.Int32 Ordinal, [In] System.Byte[] Value, System.Int32 Offset, ref TDBXNativeBoolean IsNull)
		{
			CheckResult(FMethodTable.FDBXRow_GetFixedBytes(FReaderHandle, Ordinal, Value , Value != null ? Value.Length : 0, Offset, out IsNull));
		}
		public override void GetBcd(System.Int32 Ordinal, [In] System.Byte[] Value, System.Int32 Offset, ref TDBXNativeBoolean IsNull)
		{
			CheckResult(FMethodTable.FDBXRow_GetFixedBytes(FReaderHandle, Ordinal, Value , Value != null ? Value.Length : 0, Offset, out IsNull));
		}
		public override void GetTimeStamp(System.Int32 Ordinal,[In] System.Byte[] Value,System.Int32 Offset, ref TDBXNativeBoolean IsNull)
		{
			CheckResult(FMethodTable.FDBXRow_GetFixedBytes(FReaderHandle, Ordinal, Value , Value != null ? Value.Length : 0, Offset, out IsNull));
		}
		public override void GetTimeStampOffset(System.Int32 Ordinal,[In] System.Byte[] Value,System.Int32 Offset, ref TDBXNativeBoolean IsNull)
		{
			CheckResult(FMethodTable.FDBXRow_GetFixedBytes(FReaderHandle, Ordinal, Value , Value != null ? Value.Length : 0, Offset, out IsNull));
		}
		public override void GetTime(System.Int32 Ordinal, [In] System.Byte[] Value, System.Int32 Offset, ref TDBXNativeBoolean IsNull)
		{
			CheckResult(FMethodTable.FDBXRow_GetFixedBytes(FReaderHandle, Ordinal, Value , Value != null ? Value.Length : 0, Offset, out IsNull));
		}
		public override void GetDate(System.Int32 Ordinal,[In] System.Byte[] Value,System.Int32 Offset, ref TDBXNativeBoolean IsNull)
		{
			CheckResult(FMethodTable.FDBXRow_GetFixedBytes(FReaderHandle, Ordinal, Value , Value != null ? Value.Length : 0, Offset, out IsNull));
		}
		/// <summary>
		/// Length is reported in bytes through an out argument, so a caller can size a buffer
		/// before calling GetBytes.
		/// </summary>
		public override void GetByteLength(System.Int32 Ordinal, ref System.Int64 Length, ref TDBXNativeBoolean IsNull)
		{
			CheckResult(FMethodTable.FDBXRow_GetByteLength(FReaderHandle, Ordinal, out Length, out IsNull));
		}
		/// <summary>
		/// Offset, ValueOffset and Length are passed to the native call unchanged; the returned
		/// count is whatever the call writes to its out argument, and it comes back only when
		/// CheckResult does not raise.
		/// </summary>
		public override System.Int64 GetBytes(System.Int32 Ordinal, System.Int64 Offset, [In] System.Byte[] Value, System.Int64 ValueOffset, System.Int64 Length, ref TDBXNativeBoolean IsNull)
		{
			System.Int64 result;
			CheckResult(FMethodTable.FDBXRow_GetBytes(FReaderHandle, Ordinal, Offset, Value , Value != null ? Value.Length : 0, ValueOffset, Length, out result, out IsNull));
			return result;
		}
		/// <summary>
		/// Runs the static constructor of the DBXDynalink unit class before this type is used, so
		/// that unit's setup is already done.
		/// </summary>
		static TDBXDynalinkByteReader()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXDynalink).TypeHandle);
		}
	}
}
