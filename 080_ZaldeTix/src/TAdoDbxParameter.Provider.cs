/*
 * Wraps a proxy parameter (TDBXProxyParameter) in the standard ADO.NET DbParameter and
 * DbParameterCollection types, and adds a DbException carrying a DBX error code. Nearly every
 * parameter property reads and writes the proxy, translating DbType and ParameterDirection to DBX
 * codes and back. The source column, its null mapping and its version stay in the wrapper. The
 * collection keeps its wrappers in FParameters and, once it has a proxy list, mirrors every add,
 * insert, set, remove and clear into that list at the same ordinal. Before a command runs,
 * SetPendingValues numbers the proxies and fills missing types from bound columns.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.Common;
using System.Runtime.CompilerServices;
using Elrevia.Delphi;

namespace ZaldeTix
{
    /// <summary>
    /// A parameter of the ADO.NET provider: the name, type, direction, sizes and value stand in
    /// its proxy parameter (TDBXProxyParameter), which the command hands to the DBX command's
    /// parameters when it runs.
    /// </summary>
    public partial class TAdoDbxParameter : DbParameter, ICloneable, IDisposable
    {
        /// <summary>
        /// The proxy that holds this parameter's state; the collection hands this same object to
        /// the proxy list, so a change made through either side shows in both.
        /// </summary>
        internal TDBXProxyParameter FDBXParameter;
        /// <summary>
        /// Kept only in the wrapper, never on the proxy; Clone copies them by hand for that reason.
        /// </summary>
        private string FSourceColumn = "";
        private bool FSourceColumnNullMapping;
        private DataRowVersion FSourceVersion = DataRowVersion.Current;

        static TAdoDbxParameter()
        {
            // Forces the class constructor of AdoDbxClientProvider to run first, so its static
            // setup is done before any instance exists.
            RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.AdoDbxClientProvider).TypeHandle);
        }

        public TAdoDbxParameter()
            : this(new TDBXProxyParameter())
        {
        }

        /// <summary>
        /// Keeps the given proxy by reference rather than copying it, so wrapper and caller share
        /// one object.
        /// </summary>
        internal TAdoDbxParameter(TDBXProxyParameter DbxParameter)
        {
            FDBXParameter = DbxParameter;
        }

        /// <summary>
        /// Raw DBX type code, with no translation; DbType below is the translated view of the same
        /// field.
        /// </summary>
        public int DbxDataType
        {
            get { return FDBXParameter.DataType; }
            set { FDBXParameter.DataType = value; }
        }

        public int DbxSubType
        {
            get { return FDBXParameter.SubType; }
            set { FDBXParameter.SubType = value; }
        }

        public override DbType DbType
        {
            get
            {
                // Reading back is lossy: both AnsiString and AnsiStringFixedLength come back as
                // AnsiString, and String, StringFixedLength and Xml all come back as String.
                switch (FDBXParameter.DataType)
                {
                    case TDBXDataTypes.AnsiStringType: return DbType.AnsiString;
                    case TDBXDataTypes.WideStringType: return DbType.String;
                    case TDBXDataTypes.BooleanType: return DbType.Boolean;
                    case TDBXDataTypes.Int8Type: return DbType.SByte;
                    case TDBXDataTypes.UInt8Type: return DbType.Byte;
                    case TDBXDataTypes.Int16Type: return DbType.Int16;
                    case TDBXDataTypes.UInt16Type: return DbType.UInt16;
                    case TDBXDataTypes.Int32Type: return DbType.Int32;
                    case TDBXDataTypes.UInt32Type: return DbType.UInt32;
                    case TDBXDataTypes.Int64Type: return DbType.Int64;
                    case TDBXDataTypes.UInt64Type: return DbType.UInt64;
                    case TDBXDataTypes.SingleType: return DbType.Single;
                    case TDBXDataTypes.DoubleType: return DbType.Double;
                    case TDBXDataTypes.BcdType: return DbType.Decimal;
                    case TDBXDataTypes.CurrencyType: return DbType.Currency;
                    case TDBXDataTypes.DateType: return DbType.Date;
                    case TDBXDataTypes.TimeType: return DbType.Time;
                    // Both DBX date-time codes map to DbType.DateTime, so setting DateTime2 and
                    // reading it back yields DateTime.
                    case TDBXDataTypes.DateTimeType:
                    case TDBXDataTypes.TimeStampType: return DbType.DateTime;
                    case TDBXDataTypes.TimeStampOffsetType: return DbType.DateTimeOffset;
                    // Every DBX binary kind reads as Binary, but setting Binary always stores
                    // BlobType.
                    case TDBXDataTypes.BlobType:
                    case TDBXDataTypes.BytesType:
                    case TDBXDataTypes.VarBytesType:
                    case TDBXDataTypes.BinaryBlobType: return DbType.Binary;
                    // UnknownType, and any code not listed above, reads as Object.
                    default: return DbType.Object;
                }
            }
            set
            {
                // A DbType with no case below (for example Guid or Object) leaves UnknownType,
                // which SetPendingValues may later replace with the type of the bound source
                // column.
                int DataType = TDBXDataTypes.UnknownType;
                int SubType = 0;
                switch (value)
                {
                    case DbType.AnsiString: case DbType.AnsiStringFixedLength: DataType = TDBXDataTypes.AnsiStringType; break;
                    case DbType.String: case DbType.StringFixedLength: case DbType.Xml: DataType = TDBXDataTypes.WideStringType; break;
                    case DbType.Boolean: DataType = TDBXDataTypes.BooleanType; break;
                    case DbType.SByte: DataType = TDBXDataTypes.Int8Type; break;
                    case DbType.Byte: DataType = TDBXDataTypes.UInt8Type; break;
                    case DbType.Int16: DataType = TDBXDataTypes.Int16Type; break;
                    case DbType.UInt16: DataType = TDBXDataTypes.UInt16Type; break;
                    case DbType.Int32: DataType = TDBXDataTypes.Int32Type; break;
                    case DbType.UInt32: DataType = TDBXDataTypes.UInt32Type; break;
                    case DbType.Int64: DataType = TDBXDataTypes.Int64Type; break;
                    case DbType.UInt64: DataType = TDBXDataTypes.UInt64Type; break;
                    case DbType.Single: DataType = TDBXDataTypes.SingleType; break;
                    case DbType.Double: DataType = TDBXDataTypes.DoubleType; break;
                    case DbType.Decimal: case DbType.VarNumeric: DataType = TDBXDataTypes.BcdType; break;
                    case DbType.Currency: DataType = TDBXDataTypes.CurrencyType; break;
                    case DbType.Date: DataType = TDBXDataTypes.DateType; break;
                    case DbType.Time: DataType = TDBXDataTypes.TimeType; break;
                    case DbType.DateTime: case DbType.DateTime2: DataType = TDBXDataTypes.TimeStampType; break;
                    case DbType.DateTimeOffset: DataType = TDBXDataTypes.TimeStampOffsetType; break;
                    case DbType.Binary: DataType = TDBXDataTypes.BlobType; break;
                }
                FDBXParameter.DataType = DataType;
                // SubType is always reset to 0, so any sub type set through DbxSubType is lost
                // whenever DbType is set.
                FDBXParameter.SubType = SubType;
            }
        }

        public override void ResetDbType()
        {
            // Returns the proxy to the untyped state that SetPendingValues treats as needing a
            // type from the source column.
            FDBXParameter.DataType = TDBXDataTypes.UnknownType;
            FDBXParameter.SubType = 0;
        }

        public override ParameterDirection Direction
        {
            get
            {
                // Any code other than out, in-out and return, including InParameter, reads as
                // Input.
                switch (FDBXParameter.ParameterDirection)
                {
                    case TDBXParameterDirections.OutParameter: return ParameterDirection.Output;
                    case TDBXParameterDirections.InOutParameter: return ParameterDirection.InputOutput;
                    case TDBXParameterDirections.ReturnParameter: return ParameterDirection.ReturnValue;
                    default: return ParameterDirection.Input;
                }
            }
            set
            {
                switch (value)
                {
                    case ParameterDirection.Output: FDBXParameter.ParameterDirection = TDBXParameterDirections.OutParameter; break;
                    case ParameterDirection.InputOutput: FDBXParameter.ParameterDirection = TDBXParameterDirections.InOutParameter; break;
                    case ParameterDirection.ReturnValue: FDBXParameter.ParameterDirection = TDBXParameterDirections.ReturnParameter; break;
                    // Input and any other value store InParameter.
                    default: FDBXParameter.ParameterDirection = TDBXParameterDirections.InParameter; break;
                }
            }
        }

        public override bool IsNullable
        {
            get { return FDBXParameter.Nullable; }
            set { FDBXParameter.Nullable = value; }
        }

        public override string ParameterName
        {
            get { return FDBXParameter.Name; }
            set { FDBXParameter.Name = value; }
        }

        public override int Size
        {
            // The proxy's value is cast to int here, and Precision and Scale below cast to byte.
            get { return (int)FDBXParameter.Size; }
            set { FDBXParameter.Size = value; }
        }

        public override byte Precision
        {
            get { return (byte)FDBXParameter.Precision; }
            set { FDBXParameter.Precision = value; }
        }

        public override byte Scale
        {
            get { return (byte)FDBXParameter.Scale; }
            set { FDBXParameter.Scale = value; }
        }

        public override string SourceColumn
        {
            // The column name that SetPendingValues matches against the command's value types when
            // the parameter has no type.
            get { return FSourceColumn; }
            set { FSourceColumn = value; }
        }

        public override bool SourceColumnNullMapping
        {
            get { return FSourceColumnNullMapping; }
            set { FSourceColumnNullMapping = value; }
        }

        public override DataRowVersion SourceVersion
        {
            get { return FSourceVersion; }
            set { FSourceVersion = value; }
        }

        public override object Value
        {
            // Stored on the proxy as an object, so the command's proxy sees the new value without
            // another copy.
            get { return FDBXParameter.ObjectValue; }
            set { FDBXParameter.ObjectValue = value; }
        }

        /// <summary>A parameter of its own: a copy of the proxy's type and value, and of the source column.</summary>
        public object Clone()
        {
            // The proxy is cloned, so the new parameter does not share state with this one; the
            // three source fields are copied by hand because they do not live on the proxy.
            TAdoDbxParameter Result = new TAdoDbxParameter(FDBXParameter.Clone() as TDBXProxyParameter);
            Result.FSourceColumn = FSourceColumn;
            Result.FSourceColumnNullMapping = FSourceColumnNullMapping;
            Result.FSourceVersion = FSourceVersion;
            return Result;
        }

        public void Dispose()
        {
        }
    }

    /// <summary>
    /// The parameters of a command, in order. Once the command has its proxy command, each
    /// parameter's proxy also stands in the proxy's parameter list (FDBXParameters), at the same
    /// ordinal.
    /// </summary>
    public partial class TAdoDbxParameterCollection : DbParameterCollection, IDisposable
    {
        /// <summary>
        /// The wrappers, in ordinal order; this is what enumeration, the indexers and Count see.
        /// </summary>
        internal ArrayList FParameters = new ArrayList();
        /// <summary>
        /// Null until the collection is built with a proxy list; while it is null, changes touch
        /// only FParameters.
        /// </summary>
        internal TDBXProxyParameterList FDBXParameters;

        static TAdoDbxParameterCollection()
        {
            RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.AdoDbxClientProvider).TypeHandle);
        }

        internal TAdoDbxParameterCollection(TDBXProxyParameterList DbxParameters)
        {
            FDBXParameters = DbxParameters;
        }

        /// <summary>Adds a parameter the driver reported (Prepare) to this list only: its proxy is the driver's already.</summary>
        internal void AddExisting(TAdoDbxParameter Parameter)
        {
            // Does not touch FDBXParameters, because that list already holds this proxy; adding it
            // there again would list it twice.
            FParameters.Add(Parameter);
        }

        /// <summary>
        /// Before the command runs: each proxy takes its ordinal, and a parameter with no type takes
        /// the one of the column it is bound to, where the command has the select's column types
        /// (SetDbxValueTypes).
        /// </summary>
        internal void SetPendingValues(TAdoDbxConnection Connection, TAdoDbxCommand Command)
        {
            for (int i = 0; i < FParameters.Count; i++)
            {
                TAdoDbxParameter Parameter = (TAdoDbxParameter)FParameters[i];
                // The ordinal is the position in FParameters at run time, so earlier inserts or
                // removals are taken into account: the third parameter gets Ordinal 2.
                Parameter.FDBXParameter.Ordinal = i;
                // Only untyped parameters bound to a column are changed; a type set by the caller
                // always wins.
                if (Parameter.FDBXParameter.DataType == TDBXDataTypes.UnknownType && !string.IsNullOrEmpty(Parameter.SourceColumn))
                {
                    TDBXValueType ValueType = Command.FindValueType(Parameter.SourceColumn);
                    // When the command has no value type of that name, the parameter stays
                    // UnknownType.
                    if (ValueType != null)
                    {
                        Parameter.FDBXParameter.DataType = ValueType.DataType;
                        Parameter.FDBXParameter.SubType = ValueType.SubType;
                    }
                }
            }
        }

        private TAdoDbxParameter Checked(object Value)
        {
            // Anything that is not a TAdoDbxParameter is rejected, with the message giving its
            // type name, or "null" for a null value.
            TAdoDbxParameter Result = Value as TAdoDbxParameter;
            if (Result == null)
                throw new InvalidCastException(Value == null ? "null" : Value.GetType().FullName);
            return Result;
        }

        public override int Add(object Value)
        {
            TAdoDbxParameter Parameter = Checked(Value);
            // The proxy list is updated first, so if it throws, FParameters is unchanged and both
            // lists still agree.
            if (FDBXParameters != null)
                FDBXParameters.AddParameter(Parameter.FDBXParameter);
            // Returns the index that ArrayList.Add gives, which is the new Count minus one.
            return FParameters.Add(Parameter);
        }

        public override void AddRange(Array Values)
        {
            // Each element goes through Add, so one bad element throws after the elements before
            // it are already added.
            foreach (object Value in Values)
                Add(Value);
        }

        public override void Clear()
        {
            // Both lists are emptied, so they stay in step.
            if (FDBXParameters != null)
                FDBXParameters.ClearParameters();
            FParameters.Clear();
        }

        public override bool Contains(object Value)
        {
            // Matches through ArrayList.Contains, which uses Equals on the wrapper and not the
            // parameter name.
            return FParameters.Contains(Value);
        }

        public override bool Contains(string Value)
        {
            return IndexOf(Value) >= 0;
        }

        public override void CopyTo(Array Array, int Index)
        {
            FParameters.CopyTo(Array, Index);
        }

        public override int Count
        {
            get { return FParameters.Count; }
        }

        public override IEnumerator GetEnumerator()
        {
            return FParameters.GetEnumerator();
        }

        protected override DbParameter GetParameter(int Index)
        {
            return (DbParameter)FParameters[Index];
        }

        protected override DbParameter GetParameter(string ParameterName)
        {
            int Index = IndexOf(ParameterName);
            if (Index < 0)
                throw new IndexOutOfRangeException(ParameterName);
            return (DbParameter)FParameters[Index];
        }

        public override int IndexOf(object Value)
        {
            return FParameters.IndexOf(Value);
        }

        public override int IndexOf(string ParameterName)
        {
            for (int i = 0; i < FParameters.Count; i++)
                if (string.Compare(((TAdoDbxParameter)FParameters[i]).ParameterName, ParameterName, StringComparison.OrdinalIgnoreCase) == 0)
                    return i;
            return -1;
        }

        public override void Insert(int Index, object Value)
        {
            TAdoDbxParameter Parameter = Checked(Value);
            // The proxy is inserted at the same index, so the ordinals of both lists stay aligned.
            if (FDBXParameters != null)
                FDBXParameters.InsertParameter(Index, Parameter.FDBXParameter);
            FParameters.Insert(Index, Parameter);
        }

        public override void Remove(object Value)
        {
            int Index = IndexOf(Value);
            if (Index >= 0)
                RemoveAt(Index);
        }

        public override void RemoveAt(int Index)
        {
            TAdoDbxParameter Parameter = (TAdoDbxParameter)FParameters[Index];
            if (FDBXParameters != null)
            {
                // The proxy's ordinal is set to its current position before RemoveParameter
                // receives it, so a value left by an earlier SetPendingValues does not linger.
                Parameter.FDBXParameter.Ordinal = Index;
                FDBXParameters.RemoveParameter(Parameter.FDBXParameter);
            }
            FParameters.RemoveAt(Index);
        }

        public override void RemoveAt(string ParameterName)
        {
            // When no name matches, IndexOf gives -1, and reading FParameters[-1] throws.
            RemoveAt(IndexOf(ParameterName));
        }

        protected override void SetParameter(int Index, DbParameter Value)
        {
            TAdoDbxParameter Parameter = Checked(Value);
            // Both lists are replaced at the same index; the old proxy leaves the proxy list
            // through SetParameter.
            if (FDBXParameters != null)
                FDBXParameters.SetParameter(Index, Parameter.FDBXParameter);
            FParameters[Index] = Parameter;
        }

        protected override void SetParameter(string ParameterName, DbParameter Value)
        {
            // Uses the position of the first case-insensitive name match.
            SetParameter(IndexOf(ParameterName), Value);
        }

        public override object SyncRoot
        {
            get { return FParameters.SyncRoot; }
        }

        public void Dispose()
        {
        }
    }

    /// <summary>The DbException of the provider: a DBX error (code and message) or a message of its own.</summary>
    public partial class TAdoDbxException
    {
        /// <summary>
        /// Null when the exception was built from a message alone.
        /// </summary>
        private TDBXError FDBXError;

        static TAdoDbxException()
        {
            RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.AdoDbxClientProvider).TypeHandle);
        }

        protected internal TAdoDbxException(TDBXError DBXError)
            : base(DBXError.Message, DBXError)
        {
            FDBXError = DBXError;
        }

        protected internal TAdoDbxException(string Message)
            : base(Message)
        {
        }

        /// <summary>The DBX error code (TDBXErrorCodes); -1 for an error of the provider's own.</summary>
        public override int ErrorCode
        {
            // Example: an exception built from a message alone reports -1, while one built from a
            // DBX error reports that error's code.
            get { return FDBXError != null ? FDBXError.ErrorCode : -1; }
        }
    }
}
