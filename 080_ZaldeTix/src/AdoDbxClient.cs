/*
 * Wraps a DBX command and reader in the ADO.NET data classes: a data reader, a data adapter with
 * typed row-update events and their argument types, and a command builder. The reader takes its
 * values from a TDBXReader and its column descriptors from the same object cast to TDBXValueList,
 * converting values through TAdoDbxProviderFactory helpers. GetSchemaTable adds base-table, key
 * and extra Dbx columns, and the command builder's ApplyParameterInfo later reads those columns
 * back when it fills in parameters. The adapter and the event-argument classes narrow the base
 * command properties to TAdoDbxCommand, and the builder hooks the adapter's RowUpdating event to
 * drive its own update handling. Each type here forces AdoDbxClientProvider's static constructor
 * to run first.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.ComponentModel;
using System.Data;
using System.Data.Common;
using System.Drawing;
using System.Runtime.InteropServices;

using Elrevia.Vcl;
using ZaldeTix.Units;

namespace ZaldeTix
{
	public partial class TAdoDbxDataReader : DbDataReader
    {
        /// <summary>
        /// Context passed to TAdoDbxProviderFactory.Unsupported when GetDateTime or GetData meets a
        /// case it does not handle.
        /// </summary>
        internal TDBXContext FDBXContext;
        /// <summary>
        /// Owning connection. It supplies the data-types table and schema queries, and Close closes
        /// it when the behavior asks for CloseConnection. Close tolerates a null connection, but
        /// GetDataTypeName and GetSchemaTable dereference it.
        /// </summary>
        internal TAdoDbxConnection FDbConnection;

        /// <summary>
        /// Behavior flags from the executing command; Close, IsClosed and GetEnumerator test them.
        /// </summary>
        private CommandBehavior FCommandBehavior;
        /// <summary>
        /// Command that produced the reader. It supplies RowsAffected, the SQL text that
        /// GetSchemaTable parses, and the next reader for NextResult.
        /// </summary>
        private TDBXCommand FDbxCommand;
        /// <summary>
        /// Current DBX reader. It is null once Close has run or NextResult found no further result,
        /// and IsClosed and FieldCount report that state.
        /// </summary>
        private TDBXReader FDbxReader;
        /// <summary>
        /// Set when HasRows has already advanced the reader onto the first row. The next Read then
        /// returns true without calling Next again, so that row is not skipped.
        /// </summary>
        private Boolean FPeekAheadRead;

        static TAdoDbxDataReader()
        {
            // Forces AdoDbxClientProvider's static constructor to run before this type is first
            // used; the same call appears in the static constructor of each type in this file.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(
                typeof(ZaldeTix.Units.AdoDbxClientProvider).TypeHandle);
        }

        /// <summary>
        /// Only stores its arguments without checks; a null reader or command shows up later, when
        /// a member dereferences it.
        /// </summary>
        internal TAdoDbxDataReader(TDBXContext DBXContext, TDBXCommand DbxCommand,
                TDBXReader DbxReader, CommandBehavior Behavior, TAdoDbxConnection DbConnection)
        {
            this.FDBXContext = DBXContext;
            this.FCommandBehavior = Behavior;
            this.FDbxCommand = DbxCommand;
            this.FDbxReader = DbxReader;
            this.FDbConnection = DbConnection;
        }

        #region Properties

        [Browsable(false)]
        public override Int32 Depth
        {
            get
            {
                // Always 0: this reader reports no nesting.
                Int32 Result = 0;
                return Result;
            }
        }

        [Browsable(false)]
        public override Int32 FieldCount
        {
            get
            {
                Int32 Result = 0;
                // Returns zero rather than throwing after Close or a failed NextResult has nulled
                // the reader.
                if (this.FDbxReader == null)
                    Result = 0;
                else
                    Result = this.FDbxReader.ColumnCount;
                return Result;
            }
        }

        [Browsable(false)]
        public override Boolean HasRows
        {
            get
            {
                // The answer costs a row: Read advances the DBX reader, and the flag remembers
                // that. Trace: on the first call Read returns true, so the flag is set and the
                // result is true; a second HasRows short-circuits on the flag without reading; the
                // next Read clears the flag and returns true for that same row. If Read returns
                // false, the flag stays false and each further HasRows calls Read again.
                if (this.FPeekAheadRead || this.Read())
                    this.FPeekAheadRead = true;
                Boolean Result = this.FPeekAheadRead;
                return Result;
            }
        }

        [Browsable(false)]
        public override Boolean IsClosed
        {
            get
            {
                Boolean Result = false;
                // With SchemaOnly the reader reports open even though it may hold no DBX reader;
                // otherwise closed simply means the reader field is null.
                if ((this.FCommandBehavior & CommandBehavior.SchemaOnly) == CommandBehavior.SchemaOnly)
                    Result = false;
                else
                    Result = (this.FDbxReader == null);
                return Result;
            }
        }

        [Browsable(false)]
        public override Int32 RecordsAffected
        {
            get
            {
                // Taken from the command rather than the reader, and narrowed to Int32 by the
                // cast.
                Int32 Result = (Int32)this.FDbxCommand.RowsAffected;
                return Result;
            }
        }

        [Browsable(false)]
        public override Object this[Int32 Ordinal]
        {
            get
            {
                // Both indexers and GetValue convert through the same factory GetRowValue, so they
                // return the same kind of object for a given column.
                Object Result = TAdoDbxProviderFactory.GetRowValue(TAdoDbxProviderFactory.MetaTAdoDbxProviderFactory.Instance, this.FDbxReader[Ordinal]);
                return Result;
            }
        }

        [Browsable(false)]
        public override Object this[String Name]
        {
            get
            {
                // Name lookup is left to the DBX reader's string indexer.
                Object Result = TAdoDbxProviderFactory.GetRowValue(TAdoDbxProviderFactory.MetaTAdoDbxProviderFactory.Instance, this.FDbxReader[Name]);
                return Result;
            }
        }

        #endregion

        #region Public Methods

        public override void Close()
        {
            // Clears the peek flag first so that a row fetched by HasRows is not reported after
            // the reader is freed.
            this.FPeekAheadRead = false;
            // FreeAndNil takes a ref Object, so the reader goes through a local variable and the
            // nulled result is cast back into the field.
            Object O = this.FDbxReader;
            Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref O);
            this.FDbxReader = O as TDBXReader;
            // Only the CloseConnection bit closes the owning connection, and only when one was
            // supplied.
            if ((this.FCommandBehavior & CommandBehavior.CloseConnection) == CommandBehavior.CloseConnection
                && this.FDbConnection != null)
                this.FDbConnection.Close();
        }

        public override String GetDataTypeName(Int32 Ordinal)
        {
            // The column's DataType code, read from the TDBXValueList view of the reader, indexes
            // the connection's data-types table; a missing entry yields an empty string.
            Object O = this.FDbConnection.GetDataTypesTable()[((TDBXValueList)this.FDbxReader)[Ordinal].DataType];
            String Result = (O == null) ? "" : O.ToString();

            return Result;
        }

        public override System.Collections.IEnumerator GetEnumerator()
        {
            // The flag passed to DbEnumerator is true only when the behavior is exactly
            // CloseConnection, with no other bits set.
            System.Collections.IEnumerator Result = new DbEnumerator(this,
                this.FCommandBehavior == CommandBehavior.CloseConnection);
            return Result;
        }

        public override Type GetFieldType(Int32 Ordinal)
        {
            // Casting the reader to TDBXValueList gives the column's TDBXValueType descriptor,
            // while the reader's own indexer gives the value. The .NET type is derived from
            // DataType and SubType together.
            TDBXValueType DbxValueType = ((TDBXValueList)this.FDbxReader)[Ordinal];
            Type Result = TAdoDbxProviderFactory.DbxToSystemType(DbxValueType.DataType, DbxValueType.SubType);
            return Result;
        }

        public override String GetName(Int32 Ordinal)
        {
            // Name comes from the column descriptor, not from the value.
            String Result = ((TDBXValueList)this.FDbxReader)[Ordinal].Name;
            return Result;
        }

        public override Int32 GetOrdinal(String Name)
        {
            Int32 Result = this.FDbxReader.GetOrdinal(Name);
            return Result;
        }

        /// <summary>
        /// Builds one schema row per result column. Base schema and table names come from parsing
        /// the command's SQL with the server's quote strings, and key flags come from the columns
        /// of the table's primary index, if it has one. Besides the standard columns it adds
        /// DbxDataType, DbxSubType and DbxPrecision, which TAdoDbxCommandBuilder.ApplyParameterInfo
        /// reads back, so renaming or removing them breaks parameter building.
        /// </summary>
        public override DataTable GetSchemaTable()
        {
            DataRow Row;
            TDBXValueType ValueType;

            DataTable Table = new DataTable();
            Table.Columns.Add(SchemaTableColumn.ColumnName, typeof(String));
            Table.Columns.Add(SchemaTableColumn.ColumnOrdinal, typeof(Int32));
            Table.Columns.Add(SchemaTableColumn.ColumnSize, typeof(Int32));
            Table.Columns.Add(SchemaTableColumn.NumericPrecision, typeof(Int32));
            Table.Columns.Add(SchemaTableColumn.NumericScale, typeof(Int32));
            Table.Columns.Add(SchemaTableColumn.IsUnique, typeof(Boolean));
            Table.Columns.Add(SchemaTableColumn.IsKey, typeof(Boolean));
            Table.Columns.Add(SchemaTableColumn.BaseSchemaName, typeof(String));
            Table.Columns.Add(SchemaTableColumn.BaseTableName, typeof(String));
            Table.Columns.Add(SchemaTableColumn.BaseColumnName, typeof(String));
            Table.Columns.Add(SchemaTableColumn.DataType, typeof(Type));
            Table.Columns.Add(SchemaTableColumn.AllowDBNull, typeof(Boolean));
            Table.Columns.Add(SchemaTableColumn.ProviderType, typeof(String));
            Table.Columns.Add(SchemaTableColumn.IsAliased, typeof(Boolean));
            Table.Columns.Add(SchemaTableColumn.IsLong, typeof(Boolean));
            Table.Columns.Add(SchemaTableOptionalColumn.IsAutoIncrement, typeof(Boolean));
            Table.Columns.Add(SchemaTableOptionalColumn.IsRowVersion, typeof(Boolean));
            Table.Columns.Add(SchemaTableOptionalColumn.IsHidden, typeof(Boolean));
            Table.Columns.Add(SchemaTableOptionalColumn.IsReadOnly, typeof(Boolean));
            // These extra columns hold the raw DBX codes; the loop writes precision into
            // DbxPrecision.
            Table.Columns.Add("DbxDataType", typeof(Int32));
            Table.Columns.Add("DbxSubType", typeof(Int32));
            Table.Columns.Add("DbxPrecision", typeof(Int32));

            Int32 ValueCount = this.FDbxReader.ColumnCount;
            TDBXDatabaseMetaData DBMetaData = this.FDbConnection.FDbxConnection.DatabaseMetaData;
            // Quote strings from the live connection's metadata let the parser recognise quoted
            // schema and table names in the command text.
            TTableNames Names = ZaldeTix.Units.AdoDbxClientProvider.ParseTableNameFromSql(DBMetaData.QuoteChar,
                DBMetaData.QuotePrefix, DBMetaData.QuoteSuffix, this.FDbxCommand.Text);

            DataTable IndexData = null;
            // Index metadata is fetched only when the parsed table name differs from null;
            // otherwise IndexData stays null and no row is marked as a key.
            if (Elrevia.Delphi.Units.System.CompareStr(Names.TableName, null) != 0)
            {
                // Schema queries go through the connection returned by
                // GetClonedConnectionIfNeeded, restricted by a null catalog, the parsed schema and
                // the parsed table.
                DataTable MetaDataTable = this.FDbConnection.GetClonedConnectionIfNeeded().GetSchema("Indexes",
                    new String[] { null, Names.SchemaName, Names.TableName });
                foreach (DataRow IndexRow in MetaDataTable.Rows)
                {
                    // Takes the first index flagged IsPrimary, fetches its columns and stops; a
                    // table without one leaves IndexData null.
                    if ((Boolean)IndexRow["IsPrimary"])
                    {
                        IndexData = this.FDbConnection.GetClonedConnectionIfNeeded().GetSchema("IndexColumns",
                            new String[] { null, Names.SchemaName, Names.TableName, IndexRow["IndexName"].ToString() });
                        break;
                    }
                }
            }

            for (Int32 Ordinal = 0; Ordinal < ValueCount; Ordinal++)
            {
                Row = Table.NewRow();
                ValueType = ((TDBXValueList)this.FDbxReader)[Ordinal];
                Row[SchemaTableColumn.ColumnName] = ValueType.Name;
                Row[SchemaTableColumn.ColumnOrdinal] = Ordinal;
                // For DataType 3, a size below 2 is reported as Int32.MaxValue: size 0 or 1 gives
                // 2147483647, while size 40 gives 40. Every other type uses Size cast to Int32.
                if (ValueType.DataType == 3 && ValueType.Size < 2L)
                {
                    Row[SchemaTableColumn.ColumnSize] = Int32.MaxValue;
                }
                else
                {
                    Row[SchemaTableColumn.ColumnSize] = (Int32)ValueType.Size;
                }
                Row["DbxPrecision"] = ValueType.Precision;
                Row[SchemaTableColumn.NumericScale] = ValueType.Scale;
                Row[SchemaTableColumn.IsUnique] = ValueType.AutoIncrement;
                Row[SchemaTableColumn.BaseSchemaName] = Names.SchemaName;
                Row[SchemaTableColumn.BaseTableName] = Names.TableName;
                Row[SchemaTableColumn.BaseColumnName] = ValueType.Name;
                Row[SchemaTableColumn.DataType] = TAdoDbxProviderFactory.DbxToSystemType(ValueType.DataType, ValueType.SubType);
                Row[SchemaTableColumn.AllowDBNull] = ValueType.Nullable;
                // A column that is not searchable is reported as long.
                Row[SchemaTableColumn.IsLong] = !ValueType.Searchable;
                Row[SchemaTableOptionalColumn.IsAutoIncrement] = ValueType.AutoIncrement;
                Row[SchemaTableOptionalColumn.IsRowVersion] = false;
                Row[SchemaTableOptionalColumn.IsHidden] = false;
                // Auto-increment columns are reported as read-only even when the descriptor's
                // ReadOnly is false.
                Row[SchemaTableOptionalColumn.IsReadOnly] = (ValueType.ReadOnly || ValueType.AutoIncrement);
                Row["DbxDataType"] = ValueType.DataType;
                Row["DbxSubType"] = ValueType.SubType;

                // A column is marked as a key when its name equals, by CompareStr, a column of the
                // primary index; every other row leaves IsKey unset.
                if (IndexData != null)
                {
                    foreach (DataRow IndexColumnRow in IndexData.Rows)
                    {
                        if (Elrevia.Delphi.Units.System.CompareStr(ValueType.Name, IndexColumnRow["ColumnName"].ToString()) == 0)
                        {
                            Row[SchemaTableColumn.IsKey] = true;
                            break;
                        }
                    }
                }
                Table.Rows.Add(Row);
            }
            return Table;
        }

        #endregion

        #region System.Data.IDataReader Implementation (wraps TDBXReader)

        public override Boolean GetBoolean(Int32 Ordinal)
        {
            // Typed getters use the DBX value's own accessor for that type; whether a mismatched
            // column type converts or fails is up to that accessor.
            Boolean Result = this.FDbxReader[Ordinal].AsBoolean;
            return Result;
        }

        public override Byte GetByte(Int32 Ordinal)
        {
            Byte Result = this.FDbxReader[Ordinal].AsUInt8;
            return Result;
        }

        public override Int64 GetBytes(Int32 Ordinal, Int64 DataOffset, Byte[] Bytes,
            Int32 BufferOffset, Int32 Length)
        {
            // Forwards the offset, buffer and length unchanged and returns the count reported by
            // the DBX value.
            Int64 Result = this.FDbxReader[Ordinal].GetBytes(DataOffset, Bytes, BufferOffset, Length);
            return Result;
        }

        public override Char GetChar(Int32 Ordinal)
        {
            Char Result = '\0';
            // Not supported: reports error code 3 through the reader's OnErrorEvent, with the
            // formatted SInvalidFieldType message naming the result's type, and returns '\0' if
            // the handler returns.
            this.FDbxReader.OnErrorEvent.Invoke(new TDBXError(3,
                 Elrevia.Vcl.Units.SysUtils.Format(Elrevia.Delphi.Units.System.LoadResString(typeof(AdoDbxClientResStrs),
                "ZaldeTix.AdoDbxClientResStrs:SInvalidFieldType"), new Object[] { Result.GetType().Name })));
            return Result;
        }

        public override Int64 GetChars(Int32 Ordinal, Int64 DataOffset, Char[] Bytes, Int32 BufferOffset, Int32 Length)
        {
            if (Bytes != null)
                Bytes = (Char[])Bytes.Clone();

            Int64 Result = 0;
            // Same error path as GetChar; 0 is returned if the handler returns without throwing.
            this.FDbxReader.OnErrorEvent.Invoke(new TDBXError(3, Elrevia.Vcl.Units.SysUtils.Format(
                Elrevia.Delphi.Units.System.LoadResString(typeof(AdoDbxClientResStrs),
                "ZaldeTix.AdoDbxClientResStrs:SInvalidFieldType"), new Object[] { Result.GetType().Name })));
            return Result;
        }

        public override DateTime GetDateTime(Int32 Ordinal)
        {
            DateTime Result = default(DateTime);

            // The getter is chosen by the column's DataType, and each result is converted by a
            // factory helper. Any other code goes to Unsupported, and default(DateTime) is
            // returned if that call returns.
            switch (((TDBXValueList)this.FDbxReader)[Ordinal].DataType)
            {
                case 10:
                    Result = TAdoDbxProviderFactory.TimeToDateTime(TAdoDbxProviderFactory.MetaTAdoDbxProviderFactory.Instance,
                        this.FDbxReader[Ordinal].GetTime());
                    break;
                case 2:
                    Result = TAdoDbxProviderFactory.DateToDateTime(TAdoDbxProviderFactory.MetaTAdoDbxProviderFactory.Instance,
                        this.FDbxReader[Ordinal].GetDate());
                    break;
                case 24:
                    TSQLTimeStamp tstamp = this.FDbxReader[Ordinal].GetTimeStamp();
                    Result = TAdoDbxProviderFactory.TimeStampToDateTime(tstamp);
                    break;
                case 36:
                    TSQLTimeStampOffset tstampoff = this.FDbxReader[Ordinal].GetTimeStampOffset();
                    Result = TAdoDbxProviderFactory.TimeStampOffsetToDateTime(tstampoff);
                    break;
                default:
                    TAdoDbxProviderFactory.Unsupported(TAdoDbxProviderFactory.MetaTAdoDbxProviderFactory.Instance, this.FDBXContext);
                    break;
            }
            return Result;
        }

        public override Decimal GetDecimal(Int32 Ordinal)
        {
            Decimal Result;
            TBcd Bcd = new TBcd();
            // The empty TBcd built above is overwritten here by the column's value before it is
            // converted.
            Bcd = this.FDbxReader[Ordinal].GetBcd();
            Bcd.__nc8d204cec111633a37a5c28c();
            Result = Bcd.ToDecimal();
            return Result;
        }

        public override Double GetDouble(Int32 Ordinal)
        {
            Double Result = this.FDbxReader[Ordinal].GetDouble();
            return Result;
        }

        public override Single GetFloat(Int32 Ordinal)
        {
            Single Result = this.FDbxReader[Ordinal].GetSingle();
            return Result;
        }

        public override Guid GetGuid(Int32 Ordinal)
        {
            // Same error path as GetChar, naming Guid; Guid.Empty is returned if the handler
            // returns.
            this.FDbxReader.OnErrorEvent.Invoke(new TDBXError(3, Elrevia.Vcl.Units.SysUtils.Format(
                Elrevia.Delphi.Units.System.LoadResString(typeof(AdoDbxClientResStrs),
                "ZaldeTix.AdoDbxClientResStrs:SInvalidFieldType"), new Object[] { Guid.Empty.GetType().Name })));
            Guid Result = Guid.Empty;
            return Result;
        }

        /// <summary>
        /// Not an override, since DbDataReader has no SByte getter, so callers need this concrete
        /// type to use it.
        /// </summary>
        public SByte GetInt8(Int32 Ordinal)
        {
            SByte Result = this.FDbxReader[Ordinal].AsInt8;
            return Result;
        }

        public override Int16 GetInt16(Int32 Ordinal)
        {
            Int16 Result = this.FDbxReader[Ordinal].AsInt16;
            return Result;
        }

        public override Int32 GetInt32(Int32 Ordinal)
        {
            Int32 Result = this.FDbxReader[Ordinal].AsInt32;
            return Result;
        }

        public override Int64 GetInt64(Int32 Ordinal)
        {
            Int64 Result = this.FDbxReader[Ordinal].AsInt64;
            return Result;
        }

        public override String GetString(Int32 Ordinal)
        {
            String Result = null;

            // Only DataType codes 1, 26 and 3 read AsString; any other code returns null rather
            // than raising an error.
            switch (((TDBXValueList)this.FDbxReader)[Ordinal].DataType)
            {
                case 1:
                case 26:
                    Result = this.FDbxReader[Ordinal].AsString;
                    break;
                case 3:
                    if (((TDBXValueList)this.FDbxReader)[Ordinal].SubType == 32)
                        Result = this.FDbxReader[Ordinal].AsString;
                    else
                        Result = this.FDbxReader[Ordinal].AsString;
                    break;
            }
            return Result;
        }

        public override Object GetValue(Int32 ordinal)
        {
            Object Result = TAdoDbxProviderFactory.GetRowValue(TAdoDbxProviderFactory.MetaTAdoDbxProviderFactory.Instance, this.FDbxReader[ordinal]);
            return Result;
        }

        public override Int32 GetValues(Object[] Values)
        {
            Int32 ValueCount = this.FDbxReader.ColumnCount;
            // Copies at most the smaller of the column count and the array length, and a null
            // array gives a count of 0 with no writes. Example: 5 columns into a 3-slot array fill
            // slots 0 to 2 and return 3.
            if (ValueCount > (Values != null ? Values.Length : 0))
            {
                ValueCount = Values != null ? Values.Length : 0;
            }
            for (Int32 Index = 0; Index < ValueCount; Index++)
            {
                Values[Index] = TAdoDbxProviderFactory.GetRowValue(TAdoDbxProviderFactory.MetaTAdoDbxProviderFactory.Instance, this.FDbxReader[Index]);
            }
            Int32 Result = ValueCount;
            return Result;
        }

        public override Boolean IsDBNull(Int32 Ordinal)
        {
            // Checked on the DBX value directly, without the GetRowValue conversion.
            Boolean Result = this.FDbxReader[Ordinal].IsNull();
            return Result;
        }

        #endregion System.Data.IDataReader Implementation

        #region System.Data.IDataReader Navigation Implementation (wraps TDBXReader)

        public override Boolean NextResult()
        {
            // The peek flag is cleared so that a row seen by HasRows on the old result is not
            // carried over. The current reader is then freed before the command is asked for the
            // next one.
            this.FPeekAheadRead = false;
            Object O = this.FDbxReader;
            Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref O);
            this.FDbxReader = O as TDBXReader;
            this.FDbxReader = this.FDbxCommand.GetNextReader();
            // False when the command has no further reader; the field is then null and IsClosed
            // reports true unless SchemaOnly is set.
            Boolean Result = this.FDbxReader != null;
            return Result;
        }

        public override Boolean Read()
        {
            Boolean Result;
            // Returns the row that HasRows already fetched instead of advancing past it.
            if (this.FPeekAheadRead)
            {
                this.FPeekAheadRead = false;
                Result = true;
            }
            else
                Result = this.FDbxReader.Next();
            return Result;
        }

        #endregion

        public IDataReader GetData(Int32 Index)
        {
            // Nested readers are not supported: Unsupported is called, and null is returned if it
            // returns.
            TAdoDbxProviderFactory.Unsupported(TAdoDbxProviderFactory.MetaTAdoDbxProviderFactory.Instance, this.FDBXContext);
            IDataReader Result = default(IDataReader);
            return Result;
        }
    }

    /// <summary>
    /// Schema and table names parsed from a command's SQL by ParseTableNameFromSql; GetSchemaTable
    /// uses both for the base names and for the index lookups.
    /// </summary>
    [StructLayout(LayoutKind.Auto)]
    internal struct TTableNames
    {
        public String SchemaName;
        public String TableName;

        static TTableNames()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(
                typeof(ZaldeTix.Units.AdoDbxClientProvider).TypeHandle);
        }
    }

    [ToolboxBitmap(typeof(TAdoDbxDataAdapter))]
    public partial class TAdoDbxDataAdapter : DbDataAdapter
    {
        /// <summary>
        /// Static key objects shared by every adapter; each instance stores its handlers in its own
        /// Events list under these keys.
        /// </summary>
        private static Object FEventRowUpdated;
        private static Object FEventRowUpdating;

        #region Static Constructor

        static TAdoDbxDataAdapter()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(
                typeof(ZaldeTix.Units.AdoDbxClientProvider).TypeHandle);
            // Created once, in the static constructor, so add, remove and lookup all use the same
            // key objects.
            FEventRowUpdated = new Object();
            FEventRowUpdating = new Object();
        }

        #endregion

        #region Constructors

        public TAdoDbxDataAdapter()
            : base()
        {
        }

        public TAdoDbxDataAdapter(TAdoDbxCommand Command) : this()
        {
            // Assigned through the typed SelectCommand property below.
            this.SelectCommand = Command;
        }


        /// <summary>
        /// Builds a new TAdoDbxConnection from the connection string and passes it, with the
        /// command text, to another constructor of this class.
        /// </summary>
        public TAdoDbxDataAdapter([In] String selectCommandText, [In] String selectConnectionString)
            : this(selectCommandText, new TAdoDbxConnection(selectConnectionString))
        {
        }

        #endregion

        #region Properties

        [Browsable(false)]
        public new TAdoDbxCommand SelectCommand
        {
            get
            {
                // Returns null rather than throwing when the base holds a command of another type.
                TAdoDbxCommand Result = base.SelectCommand as TAdoDbxCommand;
                return Result;
            }
            [param: In] set
            {
                base.SelectCommand = (DbCommand)value;
            }
        }

        [Browsable(false)]
        public new TAdoDbxCommand DeleteCommand
        {
            get
            {
                TAdoDbxCommand Result = base.DeleteCommand as TAdoDbxCommand;
                return Result;
            }
            [param: In] set
            {
                base.DeleteCommand = (DbCommand)value;
            }
        }

        [Browsable(false)]
        public new TAdoDbxCommand InsertCommand
        {
            get
            {
                TAdoDbxCommand Result = base.InsertCommand as TAdoDbxCommand;
                return Result;
            }
            [param: In] set
            {
                base.InsertCommand = (DbCommand)value;
            }
        }

        [Browsable(false)]
        public new TAdoDbxCommand UpdateCommand
        {
            get
            {
                TAdoDbxCommand Result = base.UpdateCommand as TAdoDbxCommand;
                return Result;
            }
            [param: In] set
            {
                base.UpdateCommand = (DbCommand)value;
            }
        }

        #endregion

        #region Event Handling

        #region AdoDbxRowUpdatedHandler

        [Browsable(false)]
        public event TAdoDbxRowUpdatedEventHandler RowUpdated
        {
            [param: In] add 
            {
                // Handlers are stored in the component's Events list under the shared key, which
                // is where OnRowUpdated looks them up.
                Object Key = FEventRowUpdated;
                this.Events.AddHandler(Key, (value as Delegate));
            }
            [param: In] remove 
            {
                Object Key = FEventRowUpdated;
                this.Events.RemoveHandler(Key, (value as Delegate));
            }
        }

        protected override RowUpdatedEventArgs CreateRowUpdatedEvent(DataRow dataRow,
            IDbCommand command, StatementType statementType,
            DataTableMapping tableMapping)
        {
            // Creates the typed argument so that OnRowUpdated's type test passes and handlers
            // receive TAdoDbxRowUpdatedEventArgs.
            RowUpdatedEventArgs Result = new TAdoDbxRowUpdatedEventArgs(dataRow, command, statementType, tableMapping);
            return Result;
        }

        protected override void OnRowUpdated(RowUpdatedEventArgs value)
        {
            Object Key = FEventRowUpdated;
            TAdoDbxRowUpdatedEventHandler Handler = this.Events[Key] as TAdoDbxRowUpdatedEventHandler;
            // Raises only when a handler is registered and the argument is the typed subclass;
            // other argument types are not delivered, and the base OnRowUpdated is not called.
            if (Handler != null && (value is TAdoDbxRowUpdatedEventArgs))
                Handler(this, value as TAdoDbxRowUpdatedEventArgs);
        }

        #endregion

        #region AdoDbxRowUpdatingHandler

        [Browsable(false)]
        public event TAdoDbxRowUpdatingEventHandler RowUpdating
        {
            [param: In] add 
            {
                // Same keyed storage as RowUpdated, under the separate updating key.
                Object Key = FEventRowUpdating;
                this.Events.AddHandler(Key, (value as Delegate));
            }
            [param: In] remove 
            {
                Object Key = FEventRowUpdating;
                this.Events.RemoveHandler(Key, (value as Delegate));
            }
        }

        protected override RowUpdatingEventArgs CreateRowUpdatingEvent(DataRow dataRow, IDbCommand command,
            StatementType statementType, DataTableMapping tableMapping)
        {
            // Creates the typed argument so that OnRowUpdating's type test passes.
            RowUpdatingEventArgs Result = new TAdoDbxRowUpdatingEventArgs(dataRow, command, statementType, tableMapping);
            return Result;
        }

        protected override void OnRowUpdating(RowUpdatingEventArgs value)
        {
            Object Key = FEventRowUpdating;
            TAdoDbxRowUpdatingEventHandler Handler = this.Events[Key] as TAdoDbxRowUpdatingEventHandler;
            // Raises only for a registered handler and a TAdoDbxRowUpdatingEventArgs argument; the
            // base OnRowUpdating is not called.
            if (Handler != null && (value is TAdoDbxRowUpdatingEventArgs))
                Handler(this, value as TAdoDbxRowUpdatingEventArgs);
        }

        #endregion

        #endregion
    }

    public partial class TAdoDbxRowUpdatingEventArgs : RowUpdatingEventArgs
    {
        [Browsable(false)]
        public new TAdoDbxCommand Command
        {
            get
            {
                // Typed view of the base command; a command of another type reads as null.
                TAdoDbxCommand Result = base.Command as TAdoDbxCommand;
                return Result;
            }
            [param: In] set
            {
                base.Command = (IDbCommand)value;
            }
        }

        static TAdoDbxRowUpdatingEventArgs()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(
                typeof(ZaldeTix.Units.AdoDbxClientProvider).TypeHandle);
        }

        public TAdoDbxRowUpdatingEventArgs(DataRow dataRow, IDbCommand command,
            StatementType statementType, DataTableMapping tableMapping)
            : base(dataRow, command, statementType, tableMapping)
        {
        }
    }

    public partial class TAdoDbxRowUpdatedEventArgs : RowUpdatedEventArgs
    {
        [Browsable(false)]
        public new TAdoDbxCommand Command
        {
            get
            {
                // Read-only typed view; a command of another type reads as null.
                TAdoDbxCommand Result = base.Command as TAdoDbxCommand;
                return Result;
            }
        }

        static TAdoDbxRowUpdatedEventArgs()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(
                typeof(ZaldeTix.Units.AdoDbxClientProvider).TypeHandle);
        }

        public TAdoDbxRowUpdatedEventArgs(DataRow dataRow, IDbCommand command,
            StatementType statementType, DataTableMapping tableMapping)
            : base(dataRow, command, statementType, tableMapping)
        {
        }
    }

    [ToolboxBitmap(typeof(TAdoDbxCommandBuilder))]
    public partial class TAdoDbxCommandBuilder : DbCommandBuilder
    {
        #region Constructors

        static TAdoDbxCommandBuilder()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(
                typeof(ZaldeTix.Units.AdoDbxClientProvider).TypeHandle);
        }

        public TAdoDbxCommandBuilder()
            : base()
        {
            // Double quotes are the default until SetRowUpdatingHandler copies the connection's
            // own quote prefix and suffix.
            this.QuotePrefix = "\"";
            this.QuoteSuffix = "\"";
        }

        public TAdoDbxCommandBuilder(TAdoDbxDataAdapter Adapter) : this()
        {
            // Assigning DataAdapter through the base class is what leads to SetRowUpdatingHandler
            // being called for the adapter.
            this.DataAdapter = Adapter;
        }

        #endregion

        #region DataParameter Construction

        protected override void ApplyParameterInfo(DbParameter parameter, DataRow row,
            System.Data.StatementType statementType, Boolean whereClause)
        {
            // Copies the DBX type codes, precision, scale and size from a schema row made by
            // TAdoDbxDataReader.GetSchemaTable onto the parameter. Each value is unboxed as Int32
            // first, because that is the column's DataTable type, and precision and scale are then
            // narrowed to Byte. A DBNull in any of these columns makes the unboxing throw.
            TAdoDbxParameter Parameter = parameter as TAdoDbxParameter;
            Parameter.DbxSubType = (Int32)row["DbxSubType"];
            Parameter.DbxDataType = (Int32)row["DbxDataType"];
            Parameter.Precision = (Byte)(Int32)row["DbxPrecision"];
            Parameter.Scale = (Byte)(Int32)row[SchemaTableColumn.NumericScale];
            Parameter.Size = (Int32)row[SchemaTableColumn.ColumnSize];
        }

        protected override String GetParameterName(Int32 parameterOrdinal)
        {
            // Ordinal 3 gives ":p3".
            String Result = String.Format(":p{0}", parameterOrdinal);
            return Result;
        }

        protected override String GetParameterName(String parameterName)
        {
            // Name "Id" gives ":Id".
            String Result = String.Format(":{0}", parameterName);
            return Result;
        }

        protected override String GetParameterPlaceholder(Int32 parameterOrdinal)
        {
            // Every placeholder is a bare question mark, whatever the ordinal.
            String Result = "?";
            return Result;
        }

        #endregion

        #region Event Handling

        protected override void SetRowUpdatingHandler(DbDataAdapter adapter)
        {
            // When given the adapter that is currently assigned, the handler is removed. Any other
            // adapter gets the handler added and, if its select command has a connection, the
            // builder adopts that connection's quote prefix and suffix.
            if (Object.Equals(adapter, this.DataAdapter))
                (adapter as TAdoDbxDataAdapter).RowUpdating -= this.AdoDbxRowUpdatingHandler;
            else
            {
                (adapter as TAdoDbxDataAdapter).RowUpdating += this.AdoDbxRowUpdatingHandler;
                if (adapter != null && adapter.SelectCommand != null && adapter.SelectCommand.Connection != null)
                {
                    TDBXDatabaseMetaData meta = (adapter.SelectCommand.Connection as TAdoDbxConnection)
                        .DbxConnection.DatabaseMetaData;
                    this.QuotePrefix = meta.QuotePrefix;
                    this.QuoteSuffix = meta.QuoteSuffix;
                }
            }
        }

        protected void AdoDbxRowUpdatingHandler(Object Sender, TAdoDbxRowUpdatingEventArgs e)
        {
            // Passes the typed arguments on to the base RowUpdatingHandler.
            this.RowUpdatingHandler(e);
        }

        #endregion

        public override String QuoteIdentifier(String unquotedIdentifier)
        {
            String Result;
            String quoteChar;
            String quotePrefix;
            String quoteSuffix;

            // Quote strings come from the first available source: the adapter's select-connection
            // metadata, then the provider's current-connection quote info, then double quotes for
            // all three. Example: with no adapter and no current info, TDBXMetaDataUtil quotes the
            // identifier with a double quote as both prefix and suffix.
            if (this.DataAdapter != null && this.DataAdapter.SelectCommand != null && this.DataAdapter.SelectCommand.Connection != null)
            {
                TDBXDatabaseMetaData meta = (this.DataAdapter.SelectCommand.Connection as TAdoDbxConnection)
                        .DbxConnection.DatabaseMetaData;
                quoteChar = meta.QuoteChar;
                quotePrefix = meta.QuotePrefix;
                quoteSuffix = meta.QuoteSuffix;

            }
            else if (AdoDbxClientProvider.HasCurrentConnectionQuoteInfo)
            {
                quoteChar = AdoDbxClientProvider.CurrentConnectionQuoteChar;
                quotePrefix = AdoDbxClientProvider.CurrentConnectionQuotePrefix;
                quoteSuffix = AdoDbxClientProvider.CurrentConnectionQuoteSuffix;
            }
            else
            {
                quoteChar = @"""";
                quotePrefix = @"""";
                quoteSuffix = @"""";
            }
            Result = TDBXMetaDataUtil.QuoteIdentifier(unquotedIdentifier, quoteChar, quotePrefix, quoteSuffix);
            return Result;
        }

        public override String UnquoteIdentifier(String quotedIdentifier)
        {
            String Result;
            String quoteChar;
            String quotePrefix;
            String quoteSuffix;

            // Uses the same three-step choice of quote strings as QuoteIdentifier, so quoting and
            // unquoting agree for the same builder state.
            if (this.DataAdapter != null && this.DataAdapter.SelectCommand != null && this.DataAdapter.SelectCommand.Connection != null)
            {
                TDBXDatabaseMetaData meta = (this.DataAdapter.SelectCommand.Connection as TAdoDbxConnection)
                        .DbxConnection.DatabaseMetaData;
                quoteChar = meta.QuoteChar;
                quotePrefix = meta.QuotePrefix;
                quoteSuffix = meta.QuoteSuffix;

            }
            else if (AdoDbxClientProvider.HasCurrentConnectionQuoteInfo)
            {
                quoteChar = AdoDbxClientProvider.CurrentConnectionQuoteChar;
                quotePrefix = AdoDbxClientProvider.CurrentConnectionQuotePrefix;
                quoteSuffix = AdoDbxClientProvider.CurrentConnectionQuoteSuffix;
            }
            else
            {
                quoteChar = @"""";
                quotePrefix = @"""";
                quoteSuffix = @"""";
            }
            Result = TDBXMetaDataUtil.UnquotedIdentifier(quotedIdentifier, quoteChar, quotePrefix, quoteSuffix);
            return Result;
        }
    }
}
