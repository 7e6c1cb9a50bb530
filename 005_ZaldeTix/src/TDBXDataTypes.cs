/*
 * Numeric codes for a DBX value's data type and, separately, for its subtype. Because the codes
 * are const, the compiler copies each number into the code that uses it, so a renumbering here
 * only reaches callers once they are rebuilt.
 */
using Elrevia.Delphi;

namespace ZaldeTix
{
    /// <summary>
    /// The data types and subtypes of a DBX value, as TDBXValue.CreateValue chooses a value class
    /// by them (1 an ANSI string, 2 a date ... 37 a JSON value) and the JSON tools mark a JSON
    /// subtype (40).
    /// </summary>
    [TUnitName("ZaldeTix.DBXCommon")]
    public sealed class TDBXDataTypes
    {
        /// <summary>
        /// Type numbers have gaps: 14, 16, 22 and 31 have no type constant. Code that maps type
        /// numbers to entries of a table must allow for those holes.
        /// </summary>
        public const int UnknownType = 0;
        public const int AnsiStringType = 1;
        public const int DateType = 2;
        public const int BlobType = 3;
        public const int BooleanType = 4;
        public const int Int16Type = 5;
        public const int Int32Type = 6;
        public const int DoubleType = 7;
        public const int BcdType = 8;
        public const int BytesType = 9;
        public const int TimeType = 10;
        public const int DateTimeType = 11;
        public const int UInt16Type = 12;
        public const int UInt32Type = 13;
        public const int VarBytesType = 15;
        public const int CursorType = 17;
        public const int Int64Type = 18;
        public const int UInt64Type = 19;
        public const int AdtType = 20;
        public const int ArrayType = 21;
        public const int TableType = 23;
        public const int TimeStampType = 24;
        public const int CurrencyType = 25;
        public const int WideStringType = 26;
        public const int SingleType = 27;
        public const int Int8Type = 28;
        public const int UInt8Type = 29;
        public const int ObjectType = 30;
        public const int IntervalType = 32;
        public const int BinaryBlobType = 33;
        public const int DBXConnectionType = 34;
        public const int VariantType = 35;
        public const int TimeStampOffsetType = 36;
        public const int JsonValueType = 37;
        public const int CallbackType = 38;

        /// <summary>
        /// Subtype numbers share one integer range with the types and overlap them. WideMemoSubType
        /// 32 equals IntervalType, and HMemoSubType 33 equals BinaryBlobType. A bare 32 therefore
        /// means something only once it is known whether it was read as a type or as a subtype.
        /// </summary>
        public const int MemoSubType = 22;
        public const int WideMemoSubType = 32;
        public const int HMemoSubType = 33;
        public const int JsonValueSubType = 40;
    }
}
