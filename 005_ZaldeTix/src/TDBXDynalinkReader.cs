/*
 * Wraps a native reader handle as a TDBXReader. The constructor asks the table for the column
 * count, then for each column's metadata, builds a value type and a value bound to the shared row,
 * and hands the finished array to SetValues. DerivedNext maps native status codes onto true or
 * false, raising only on codes it does not recognise. DerivedClose closes the handle once and then
 * zeroes it, which also makes later DerivedNext calls return false without a native call.
 */
using Elrevia.Delphi;
using Elrevia.Vcl;
using System;
using TDBXNativeBoolean = Elrevia.Delphi.LongBool;
namespace ZaldeTix
{
	[TUnitName("ZaldeTix.DBXDynalink")]
	public partial class TDBXDynalinkReader : TDBXReader
	{
		protected internal System.IntPtr FReaderHandle;
		protected internal TDBXMethodTable FMethodTable;
		internal void CheckResult(System.Int32 DBXResult)
		{
			if (DBXResult != 0)
			{
				FMethodTable.RaiseError(FDBXContext, DBXResult, FReaderHandle, "");
			}
		}
		/// <summary>
		/// The row object is created from the same table and handle before this body runs, so
		/// FDbxRow already exists when the column values are bound to it.
		/// </summary>
		internal TDBXDynalinkReader(TDBXContext DBXContext, System.IntPtr ReaderHandle, TDBXMethodTable MethodTable, TDBXByteReader ByteReader) : base(DBXContext, new TDBXDynalinkRow(DBXContext,MethodTable,ReaderHandle), ByteReader)
		{
			FReaderHandle = ReaderHandle;
			FMethodTable = MethodTable;
			TDBXValueType Value = default(TDBXValueType);
			System.Int32 columnNumber = default(System.Int32);
			System.Text.StringBuilder stringBuilder = default(System.Text.StringBuilder);
			
			System.Int32 LocalOrdinal = default(System.Int32);
			System.Int32 First_ = default(System.Int32);
			System.Int32 Last_ = default(System.Int32);
			System.Int32 dataType = default(System.Int32);
			System.Int32 subType = default(System.Int32);
			System.Int32 precision = default(System.Int32);
			System.Int32 scale = default(System.Int32);
			System.Int32 size = default(System.Int32);
			System.String valueName = default(System.String);
			System.Int32 valueTypeFlags = default(System.Int32);
			CheckResult(FMethodTable.FDBXReader_GetColumnCount(ReaderHandle, out columnNumber));
			// A negative count is clamped to 0, which gives an empty array and skips the loop
			// entirely.
			TDBXWritableValue[] valueArray = new TDBXWritableValue[columnNumber < 0 ? 0 : columnNumber];
			// One builder with room for 256 characters is reused for every column; the metadata
			// call writes each column's name into it, and ToString copies the name out before the
			// next column overwrites it.
			stringBuilder = new System.Text.StringBuilder(255 + 1);
			try
			{
				First_ = 0;
				Last_ = ((valueArray != null ? valueArray.Length : 0) - 1);
				for (System.Int32 i=First_; i<=Last_; i++)
				{
					LocalOrdinal = i;
					CheckResult(FMethodTable.FDBXReader_GetColumnMetadata(ReaderHandle, LocalOrdinal, stringBuilder, out dataType, out subType, out size, out precision, out scale, out valueTypeFlags));
					Value = TDBXDriverHelp.CreateTDBXValueType(DBXContext);
					Value.DataType = dataType;
					Value.SubType = subType;
					Value.Ordinal = LocalOrdinal;
					Value.Precision = precision;
					Value.Scale = scale;
					Value.Size = size;
					valueName = stringBuilder.ToString();
					Value.Name = valueName;
					Value.ValueTypeFlags = valueTypeFlags;
					// The as cast leaves a null entry when CreateValue returns a value that is not
					// a TDBXWritableValue.
					valueArray[i] = TDBXValue.CreateValue(FDBXContext,Value, FDbxRow, true) as TDBXWritableValue;
				}
			}
			finally
			{
				// Runs even when CheckResult raises partway through the loop, so the builder is
				// always freed.
				TDBXPlatform.FreeAndNilWideStringBuilder(ref stringBuilder);
			}
			// Values are installed only once every column has been built.
			SetValues(valueArray);
		}
		protected internal override void DerivedClose()
		{
			// The zero test lets DerivedClose be called more than once; only the first call
			// reaches FDBXBase_Close.
			if (FReaderHandle != System.IntPtr.Zero)
			{
				CheckResult(FMethodTable.FDBXBase_Close(FReaderHandle));
				FReaderHandle = System.IntPtr.Zero;
			}
		}
		protected internal override System.Boolean DerivedNext()
		{
			System.Int32 result = default(System.Int32);
			if (FReaderHandle == System.IntPtr.Zero)
			{
				// A closed reader takes the same path as a native 100 and reports no further rows.
				result = 100;
			}
			else
			{
				result = FMethodTable.FDBXReader_Next(FReaderHandle);
			}
			System.Boolean Result__ = default(System.Boolean);
			// 0 means a row is available. Codes 100 and 10 both end the iteration without error,
			// and any other code returns false only if CheckResult does not raise.
			if (result == 0)
			{
				Result__ = true;
			}
			else if ((result == 100) || (result == 10))
			{
				Result__ = false;
			}
			else {
			Result__ = false;
			CheckResult(result);
			}
			return Result__;
		}
		static TDBXDynalinkReader()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXDynalink).TypeHandle);
		}
	}
}
