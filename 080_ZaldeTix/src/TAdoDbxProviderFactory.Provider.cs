using System;
using System.Collections;
using System.Data;
using System.Data.Common;
using System.Runtime.CompilerServices;
using Elrevia.Delphi;
using Elrevia.Vcl.Units;

namespace ZaldeTix
{
    /// <summary>
    /// The provider factory of the ADO.NET provider over DBX: it makes the provider's connections,
    /// commands, parameters, adapters, command builders and connection string builders, and holds
    /// the conversions between DBX values and types and .NET ones that the readers, parameters and
    /// GetSchema call. A driver's factory (Oracle, InterBase ...) derives from it and names its
    /// driver (GetDriverName) and connection class.
    /// </summary>
    public partial class TAdoDbxProviderFactory
    {
        /// <summary>The factory of the provider itself, whose connections name their driver in the connection string.</summary>
        public static TAdoDbxProviderFactory Instance;

        /// <summary>Column value types of a select, under its text joined with the connection string (AddValueTypes/GetValueTypes).</summary>
        internal static Hashtable FValueTypesCache;

        internal TDBXContext FDbxContext;

        static TAdoDbxProviderFactory()
        {
            RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.AdoDbxClientProvider).TypeHandle);
            Instance = new TAdoDbxProviderFactory(new TDBXContext());
        }

        /// <summary>
        /// An error the context reports reaches ADO.NET callers as a TAdoDbxException (a
        /// DbException) that holds the DBX error.
        /// </summary>
        protected internal TAdoDbxProviderFactory(TDBXContext DbxContext)
        {
            FDbxContext = DbxContext;
            FDbxContext.set_OnError(RaiseAdoDbxException);
        }

        private static void RaiseAdoDbxException(TDBXError DBXError)
        {
            throw new TAdoDbxException(DBXError);
        }

        /// <summary>The DBX driver name a connection made by this factory opens; empty for the provider's own factory.</summary>
        public virtual string GetDriverName()
        {
            return "";
        }

        public override bool CanCreateDataSourceEnumerator
        {
            get { return false; }
        }

        public override DbConnection CreateConnection()
        {
            return new TAdoDbxConnection(this);
        }

        public override DbCommand CreateCommand()
        {
            return new TAdoDbxCommand();
        }

        public override DbParameter CreateParameter()
        {
            return new TAdoDbxParameter();
        }

        public override DbDataAdapter CreateDataAdapter()
        {
            return new TAdoDbxDataAdapter();
        }

        public override DbCommandBuilder CreateCommandBuilder()
        {
            return new TAdoDbxCommandBuilder();
        }

        public override DbConnectionStringBuilder CreateConnectionStringBuilder()
        {
            return new TAdoDbxConnectionStringBuilder();
        }

        public void Dispose()
        {
        }

        internal static void AddValueTypes(string Key, TDBXValueType[] ValueTypes)
        {
            FValueTypesCache[Key] = ValueTypes;
        }

        internal static TDBXValueType[] GetValueTypes(string Key)
        {
            return FValueTypesCache[Key] as TDBXValueType[];
        }

        /// <summary>Raises the provider's "not supported" error through the context (a TAdoDbxException).</summary>
        internal static void Unsupported(MetaTAdoDbxProviderFactory Self, TDBXContext DbxContext)
        {
            string Message = Elrevia.Delphi.Units.System.LoadResString(typeof(ZaldeTix.Units.AdoDbxClientResStrs), ZaldeTix.Units.AdoDbxClientResStrs.SUnSupported);
            if (DbxContext == null)
                DbxContext = Instance.FDbxContext;
            DbxContext.Error(TDBXErrorCodes.NotSupported, Message);
        }

        /// <summary>The .NET type a column or parameter of a DBX data type (and subtype) reads as.</summary>
        internal static Type DbxToSystemType(int DataType, int SubType)
        {
            switch (DataType)
            {
                case TDBXDataTypes.AnsiStringType:
                case TDBXDataTypes.WideStringType:
                case TDBXDataTypes.JsonValueType:
                    return typeof(string);
                case TDBXDataTypes.BlobType:
                    if (SubType == TDBXDataTypes.MemoSubType || SubType == TDBXDataTypes.WideMemoSubType || SubType == TDBXDataTypes.HMemoSubType)
                        return typeof(string);
                    return typeof(byte[]);
                case TDBXDataTypes.BytesType:
                case TDBXDataTypes.VarBytesType:
                    return typeof(byte[]);
                case TDBXDataTypes.BooleanType: return typeof(bool);
                case TDBXDataTypes.Int8Type: return typeof(sbyte);
                case TDBXDataTypes.UInt8Type: return typeof(byte);
                case TDBXDataTypes.Int16Type: return typeof(short);
                case TDBXDataTypes.UInt16Type: return typeof(ushort);
                case TDBXDataTypes.Int32Type: return typeof(int);
                case TDBXDataTypes.UInt32Type: return typeof(uint);
                case TDBXDataTypes.Int64Type: return typeof(long);
                case TDBXDataTypes.UInt64Type: return typeof(ulong);
                case TDBXDataTypes.SingleType: return typeof(float);
                case TDBXDataTypes.DoubleType: return typeof(double);
                case TDBXDataTypes.BcdType:
                case TDBXDataTypes.CurrencyType:
                    return typeof(decimal);
                case TDBXDataTypes.DateType:
                case TDBXDataTypes.TimeType:
                case TDBXDataTypes.DateTimeType:
                case TDBXDataTypes.TimeStampType:
                case TDBXDataTypes.TimeStampOffsetType:
                    return typeof(DateTime);
                case TDBXDataTypes.TableType:
                case TDBXDataTypes.CursorType:
                    return typeof(DbDataReader);
                case TDBXDataTypes.BinaryBlobType:
                    return typeof(System.IO.Stream);
                default:
                    return typeof(object);
            }
        }

        /// <summary>The ADO.NET DbType of a DBX data type (and subtype), as a parameter of it reports it.</summary>
        public static DbType DbxToAdoType(int DataType, int SubType)
        {
            TAdoDbxParameter Parameter = new TAdoDbxParameter();
            Parameter.DbxDataType = DataType;
            Parameter.DbxSubType = SubType;
            return Parameter.DbType;
        }

        /// <summary>
        /// The DBX data type and subtype a parameter of a .NET type is sent as; strings take the
        /// connection's string type where it set one. A type with no DBX form leaves DataType 0.
        /// </summary>
        internal static void SystemToDbxType(MetaTAdoDbxProviderFactory Self, TAdoDbxConnection Connection, Type SystemType, ref int DataType, ref int SubType)
        {
            SubType = 0;
            if (SystemType == typeof(string))
                DataType = (Connection != null && Connection.FStringDataType != 0) ? Connection.FStringDataType : TDBXDataTypes.WideStringType;
            else if (SystemType == typeof(bool)) DataType = TDBXDataTypes.BooleanType;
            else if (SystemType == typeof(sbyte)) DataType = TDBXDataTypes.Int8Type;
            else if (SystemType == typeof(byte)) DataType = TDBXDataTypes.UInt8Type;
            else if (SystemType == typeof(short)) DataType = TDBXDataTypes.Int16Type;
            else if (SystemType == typeof(ushort)) DataType = TDBXDataTypes.UInt16Type;
            else if (SystemType == typeof(int)) DataType = TDBXDataTypes.Int32Type;
            else if (SystemType == typeof(uint)) DataType = TDBXDataTypes.UInt32Type;
            else if (SystemType == typeof(long)) DataType = TDBXDataTypes.Int64Type;
            else if (SystemType == typeof(ulong)) DataType = TDBXDataTypes.UInt64Type;
            else if (SystemType == typeof(float)) DataType = TDBXDataTypes.SingleType;
            else if (SystemType == typeof(double)) DataType = TDBXDataTypes.DoubleType;
            else if (SystemType == typeof(decimal)) DataType = TDBXDataTypes.BcdType;
            else if (SystemType == typeof(DateTime)) DataType = TDBXDataTypes.TimeStampType;
            else if (SystemType == typeof(DateTimeOffset)) DataType = TDBXDataTypes.TimeStampOffsetType;
            else if (SystemType == typeof(byte[])) DataType = TDBXDataTypes.BlobType;
            else if (typeof(System.IO.Stream).IsAssignableFrom(SystemType)) DataType = TDBXDataTypes.BinaryBlobType;
            else if (typeof(IDataReader).IsAssignableFrom(SystemType) || typeof(TDBXReader).IsAssignableFrom(SystemType)) DataType = TDBXDataTypes.TableType;
            else if (typeof(TJSONValue).IsAssignableFrom(SystemType)) DataType = TDBXDataTypes.JsonValueType;
            else DataType = TDBXDataTypes.UnknownType;
        }

        /// <summary>
        /// A DBX value as ADO.NET hands it out: DBNull for null, .NET numbers, strings, dates and
        /// byte arrays; a nested table stays a TDBXReader and a stream a TStream (the parameter
        /// callback turns those into a data reader and a .NET stream).
        /// </summary>
        internal static object GetRowValue(MetaTAdoDbxProviderFactory Self, TDBXValue Value)
        {
            if (Value == null || Value.IsNull())
                return DBNull.Value;
            TDBXValueType ValueType = Value.ValueType;
            switch (ValueType.DataType)
            {
                case TDBXDataTypes.AnsiStringType:
                case TDBXDataTypes.WideStringType:
                    return Value.AsString;
                case TDBXDataTypes.BlobType:
                case TDBXDataTypes.BytesType:
                case TDBXDataTypes.VarBytesType:
                    if (ValueType.SubType == TDBXDataTypes.MemoSubType || ValueType.SubType == TDBXDataTypes.WideMemoSubType || ValueType.SubType == TDBXDataTypes.HMemoSubType)
                        return Value.AsString;
                    byte[] Bytes = new byte[Value.GetValueSize()];
                    Value.GetBytes(0, Bytes, 0, Bytes.Length);
                    return Bytes;
                case TDBXDataTypes.BooleanType: return Value.GetBoolean();
                case TDBXDataTypes.Int8Type: return Value.GetInt8();
                case TDBXDataTypes.UInt8Type: return Value.GetUInt8();
                case TDBXDataTypes.Int16Type: return Value.GetInt16();
                case TDBXDataTypes.UInt16Type: return Value.GetUInt16();
                case TDBXDataTypes.Int32Type: return Value.GetInt32();
                case TDBXDataTypes.UInt32Type: return unchecked((uint)Value.GetInt32());
                case TDBXDataTypes.Int64Type: return Value.GetInt64();
                case TDBXDataTypes.UInt64Type: return unchecked((ulong)Value.GetInt64());
                case TDBXDataTypes.SingleType: return Value.GetSingle();
                case TDBXDataTypes.DoubleType: return Value.GetDouble();
                case TDBXDataTypes.BcdType: return Value.GetBcd().ToDecimal();
                case TDBXDataTypes.CurrencyType: return Value.GetBcd().ToDecimal();
                case TDBXDataTypes.DateType: return DateToDateTime(Self, Value.GetDate());
                case TDBXDataTypes.TimeType: return TimeToDateTime(Self, Value.GetTime());
                case TDBXDataTypes.DateTimeType: return (DateTime)Value.AsDateTime;
                case TDBXDataTypes.TimeStampType: return TimeStampToDateTime(Value.GetTimeStamp());
                case TDBXDataTypes.TimeStampOffsetType: return TimeStampOffsetToDateTime(Value.GetTimeStampOffset());
                case TDBXDataTypes.TableType:
                case TDBXDataTypes.CursorType:
                    return Value.GetDBXReader();
                case TDBXDataTypes.BinaryBlobType: return Value.GetStream();
                case TDBXDataTypes.JsonValueType: return Value.GetJSONValue().ToString();
                default: return Value.GetObjectValue();
            }
        }

        /// <summary>A DBX time (milliseconds since midnight) on the first day of the DateTime calendar.</summary>
        internal static DateTime TimeToDateTime(MetaTAdoDbxProviderFactory Self, int Time)
        {
            Elrevia.Vcl.SysUtils.TTimeStamp Stamp;
            Stamp.Date = 1;
            Stamp.Time = Time;
            return (DateTime)SysUtils.TimeStampToDateTime(Stamp);
        }

        /// <summary>A DBX date (days, day 1 being 1 January of year 1) at midnight.</summary>
        internal static DateTime DateToDateTime(MetaTAdoDbxProviderFactory Self, int Date)
        {
            Elrevia.Vcl.SysUtils.TTimeStamp Stamp;
            Stamp.Date = Date;
            Stamp.Time = 0;
            return (DateTime)SysUtils.TimeStampToDateTime(Stamp);
        }

        internal static DateTime TimeStampToDateTime(Elrevia.Vcl.TSQLTimeStamp TimeStamp)
        {
            return (DateTime)SqlTimSt.SQLTimeStampToDateTime(TimeStamp);
        }

        /// <summary>The local date and time of a time stamp with offset (its clock reading, the offset left aside).</summary>
        internal static DateTime TimeStampOffsetToDateTime(Elrevia.Vcl.TSQLTimeStampOffset TimeStamp)
        {
            return new DateTime(TimeStamp.Year, TimeStamp.Month, TimeStamp.Day, TimeStamp.Hour, TimeStamp.Minute, TimeStamp.Second).AddMilliseconds(TimeStamp.Fractions);
        }

        /// <summary>The class reference the provider's class methods take as Self.</summary>
        public class MetaTAdoDbxProviderFactory : ClassReference
        {
            public static readonly MetaTAdoDbxProviderFactory Instance = new MetaTAdoDbxProviderFactory();

            public MetaTAdoDbxProviderFactory()
            {
                FInstanceTypeHandle = typeof(TAdoDbxProviderFactory).TypeHandle;
            }
        }
    }
}
