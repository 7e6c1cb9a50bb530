namespace ZaldeTix
{
	using System;
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;
	using ZaldeTix.Units;
	using Elrevia.Delphi;
	using Elrevia.Delphi.System;
	using Elrevia.Vcl;
	using Elrevia.Vcl.Units;

	[TUnitName("ZaldeTix.DBXMetaDataCommand")]
	public class TDBXMetaDataCommand : TDBXCommand
	{
		internal TDBXCommand FQueryCommand;

		internal TDBXMetaDataReader FReader;

		/// <summary>
		/// The reader is kept but not owned; Dispose frees only FQueryCommand.
		/// </summary>
		public TDBXMetaDataCommand(TDBXContext DBXContext, TDBXCommand MorphicCommand, TDBXMetaDataReader Provider) : 
			base(DBXContext)
		{
			this.FReader = Provider;
		}

        /// <summary>
        /// Forces DBXMetaDataCommand's class constructor to run before this class is used.
        /// </summary>
        static TDBXMetaDataCommand()
        {
            RuntimeHelpers.RunClassConstructor(typeof(DBXMetaDataCommand).TypeHandle);
        }

        [TIdentifier("Destroy")]
        public override void Dispose()
        {
            // Disposed_ guards against a second call freeing FQueryCommand or disposing the base
            // twice.
            if (!base.Disposed_)
            {
                // FreeAndNil takes an object by reference, so the field goes through a temporary
                // and is written back, leaving it null after the free.
                object tempObject1 = this.FQueryCommand;
                SysUtils.FreeAndNil(ref tempObject1);
                this.FQueryCommand = tempObject1 as TDBXCommand;
                base.Dispose();
                // Set only after base disposal returns, so a failure in the base leaves the flag
                // false.
                base.Disposed_ = true;
            }

        }

        /// <summary>
        /// Row set size and blob size have no effect on metadata results and are ignored.
        /// </summary>
        protected internal override void SetRowSetSize([In] long RowSetSize)
        {
        }

        protected internal override void SetMaxBlobSize([In] long MaxBlobSize)
        {
        }

        /// <summary>
        /// Metadata queries change no rows, so this is always 0.
        /// </summary>
        protected internal override long GetRowsAffected()
        {
            long Result;
            Result = 0L;
            return Result;
        }

        /// <summary>
        /// Null means there is never a second result set after the one from DerivedExecuteQuery.
        /// </summary>
        protected internal override TDBXReader DerivedGetNextReader()
        {
            TDBXReader Result;
            Result = null;
            return Result;
        }

        /// <summary>
        /// Opening, closing, preparing and updating need no work; all results are built at execute
        /// time.
        /// </summary>
        protected internal override void DerivedOpen()
        {
        }

        protected internal override void DerivedClose()
        {
        }

        protected internal override void DerivedPrepare()
        {
        }

        protected internal override TDBXReader DerivedExecuteQuery()
        {
            TDBXReader Result;
            TDBXTable Table;
            TDBXMetaDataReader_LMetaDataCursor Cursor;
            // A null table means the command text named no collection the reader knows; any other
            // text is answered with the one-row capabilities table instead of an error.
            Table = this.FReader.FetchCollection(Text);
            if (Table == null)
            {
                // No query command is recorded here, so FQueryCommand keeps whatever an earlier
                // execution stored.
                Table = this.FetchDatabaseColumns();
            }
            else
            {
                // Keeps the command behind the collection so Dispose can free it with this
                // command; the capabilities table has none, so the field stays unset on that path.
                this.FQueryCommand = Table.Command as TDBXCommand;
            }

            // The cursor and the reader share the same table, so rows the reader advances to are
            // the rows the cursor's getters read.
            Cursor = new TDBXMetaDataReader_LMetaDataCursor(base.FDBXContext, Table);
            Result = new ColumnCursorReader(base.FDBXContext, Cursor, Table);
            return Result;
        }

        protected internal override void DerivedExecuteUpdate()
        {
        }

        /// <summary>
        /// Only name, data type and size are set; every other property keeps the TDBXValueType
        /// default.
        /// </summary>
        internal TDBXValueType CreateValueType(string Name, int DataType, int Size)
        {
            TDBXValueType Result;
            Result = new TDBXValueType();
            Result.Name = Name;
            Result.DataType = DataType;
            Result.Size = Size;
            return Result;
        }

        internal TDBXTable FetchDatabaseColumns()
        {
            TDBXTable Result;
            TDBXValueType[] Columns;
            // The array length must equal the number of columns assigned below; a slot left unset
            // would stay null in the table.
            Columns = new TDBXValueType[15];
            // Character columns here use size 2 for quote strings and 128 for product names; the
            // cursor grows its builder when a value reaches the size.
            Columns[0] = this.CreateValueType("QuoteChar", 26, 2);
            Columns[1] = this.CreateValueType("ProcedureQuoteChar", 26, 2);
            Columns[3] = this.CreateValueType("SupportsTransactions", 4, 1);
            Columns[4] = this.CreateValueType("SupportsNestedTransactions", 4, 1);
            // Assigned after slots 3 and 4, but the index, not the statement order, fixes the
            // column position; keep each name at its index, since readers fetch by ordinal.
            Columns[2] = this.CreateValueType("MaxCommands", 6, 4);
            Columns[5] = this.CreateValueType("SupportsRowSetSize", 4, 1);
            Columns[6] = this.CreateValueType("ProductVersion", 26, 128);
            Columns[7] = this.CreateValueType("ProductName", 26, 128);
            Columns[8] = this.CreateValueType("QuotePrefix", 26, 2);
            Columns[9] = this.CreateValueType("QuoteSuffix", 26, 2);
            Columns[10] = this.CreateValueType("SupportsLowerCaseIdentifiers", 4, 1);
            Columns[11] = this.CreateValueType("SupportsUpperCaseIdentifiers", 4, 1);
            Columns[12] = this.CreateValueType("SupportsSPReturnCode", 4, 1);
            Columns[13] = this.CreateValueType("SupportsParameterMetadata", 4, 1);
            Columns[14] = this.CreateValueType("SupportsCatalogFunctions", 4, 1);
            // The table reads its values through the metadata reader and shares its context.
            Result = new DatabaseMetaDataTable(Columns, this.FReader, this.FReader.Context);
            return Result;
        }
	}
}

namespace ZaldeTix
{
	using System;
	using System.Runtime.CompilerServices;
	using System.Text;
	using ZaldeTix.Units;
	using Elrevia.Delphi;
	using Elrevia.Delphi.System;
	using Elrevia.Vcl;

	internal class TDBXMetaDataReader_LMetaDataCursor : TDBXRow
	{
		internal TDBXTableRow FRow;

        /// <summary>
        /// Runs DBXMetaDataCommand's class constructor so that unit is set up before a cursor is
        /// built.
        /// </summary>
        static TDBXMetaDataReader_LMetaDataCursor()
        {
            RuntimeHelpers.RunClassConstructor(typeof(DBXMetaDataCommand).TypeHandle);
        }

        protected internal TDBXMetaDataReader_LMetaDataCursor(TDBXContext DBXContext, TDBXTableRow Row) : 
            base(DBXContext)
        {
            this.FRow = Row;
        }

        /// <summary>
        /// Null strings are treated as length 0, so a non-null row value that is empty and a null
        /// reference both copy an empty string.
        /// </summary>
        protected internal override void GetWideString(TDBXWideStringValue DbxValue, ref StringBuilder WideStringBuilder, ref LongBool IsNull)
        {
            int i;
            int Size;
            string Value;
            // The value's ordinal is used directly as the row index, so column ordinals must match
            // the table's column order.
            i = DbxValue.ValueType.Ordinal;
            // IsNull follows the LongBool convention of -1 for true and 0 for false; the getters
            // below test it against 0, so any nonzero value counts as null.
            IsNull = (LongBool)(-(this.FRow[i].IsNull() ? 1 : 0));
            if ((int)IsNull == 0)
            {
                Value = this.FRow[i].AsString;
                Size = Value == null ? 0 : Value.Length;
                // The builder is grown only when the value reaches or passes the declared column
                // size. For a 2-character column holding 5 characters it is resized to 7, room for
                // the text plus two extra places.
                if (Size >= DbxValue.ValueType.Size)
                {
                    TDBXPlatform.ResizeWideStringBuilder(ref WideStringBuilder, Size + 2);
                }

                // The copy always asks for Size + 2 places, so the builder must already hold at
                // least that many; the resize above ensures it for values over the declared size.
                TDBXPlatform.CopyWideStringToBuilder(Value, Size + 2, ref WideStringBuilder);
            }

        }

        protected internal override void GetBoolean(TDBXBooleanValue DbxValue, ref LongBool Value, ref LongBool IsNull)
        {
            int i;
            i = DbxValue.ValueType.Ordinal;
            IsNull = (LongBool)(-(this.FRow[i].IsNull() ? 1 : 0));
            if ((int)IsNull == 0)
            {
                // Same -1 / 0 encoding as IsNull.
                Value = (LongBool)(-(this.FRow[i].AsBoolean ? 1 : 0));
            }
            else
            {
                // Null values report false and 0 in the numeric getters, so callers must check
                // IsNull to tell a null from a real false or zero.
                Value = (LongBool)0;
            }

        }

        protected internal override void GetUInt8(TDBXUInt8Value DbxValue, ref byte Value, ref LongBool IsNull)
        {
            int i;
            i = DbxValue.ValueType.Ordinal;
            IsNull = (LongBool)(-(this.FRow[i].IsNull() ? 1 : 0));
            if ((int)IsNull == 0)
            {
                Value = this.FRow[i].GetUInt8();
            }
            else
            {
                Value = (byte)0;
            }

        }

        protected internal override void GetInt8(TDBXInt8Value DbxValue, ref sbyte Value, ref LongBool IsNull)
        {
            int i;
            i = DbxValue.ValueType.Ordinal;
            IsNull = (LongBool)(-(this.FRow[i].IsNull() ? 1 : 0));
            if ((int)IsNull == 0)
            {
                Value = this.FRow[i].GetInt8();
            }
            else
            {
                Value = (sbyte)0;
            }

        }

        protected internal override void GetUInt16(TDBXUInt16Value DbxValue, ref ushort Value, ref LongBool IsNull)
        {
            int i;
            i = DbxValue.ValueType.Ordinal;
            IsNull = (LongBool)(-(this.FRow[i].IsNull() ? 1 : 0));
            if ((int)IsNull == 0)
            {
                Value = this.FRow[i].GetUInt16();
            }
            else
            {
                Value = (ushort)0;
            }

        }

        protected internal override void GetInt16(TDBXInt16Value DbxValue, ref short Value, ref LongBool IsNull)
        {
            int i;
            i = DbxValue.ValueType.Ordinal;
            IsNull = (LongBool)(-(this.FRow[i].IsNull() ? 1 : 0));
            if ((int)IsNull == 0)
            {
                Value = this.FRow[i].GetInt16();
            }
            else
            {
                Value = (short)0;
            }

        }

        protected internal override void GetInt32(TDBXInt32Value DbxValue, ref int Value, ref LongBool IsNull)
        {
            int i;
            i = DbxValue.ValueType.Ordinal;
            IsNull = (LongBool)(-(this.FRow[i].IsNull() ? 1 : 0));
            if ((int)IsNull == 0)
            {
                Value = this.FRow[i].AsInt32;
            }
            else
            {
                Value = 0;
            }

        }

        protected internal override void GetInt64(TDBXInt64Value DbxValue, ref long Value, ref LongBool IsNull)
        {
            int i;
            i = DbxValue.ValueType.Ordinal;
            IsNull = (LongBool)(-(this.FRow[i].IsNull() ? 1 : 0));
            if ((int)IsNull == 0)
            {
                Value = this.FRow[i].GetInt64();
            }
            else
            {
                Value = 0L;
            }

        }
	}
}
