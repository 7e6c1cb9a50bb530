/*
 * Builds database metadata for a reader derived from TDBXBaseMetaDataReader: column and
 * index-column listings plus a table of SQL data type descriptions. FetchColumns and
 * FetchIndexColumns run a keyed query through Context. They wrap the resulting table in a nested
 * cursor that replaces one column's value on every Next. Each nested cursor owns one lazily
 * created TDBXWritableValue. That value is refilled per row from the underlying row, returned from
 * GetWritableValue for its ordinal, set null at the end of the rows, and released in Dispose.
 * PopulateDataTypes extends the base type registry with three extra names beyond the 22 entries
 * from GetDataTypeDescriptions.
 */
namespace ZaldeTix
{
    /// <remarks>
    /// <para>Derives from <see cref="ZaldeTix.TDBXBaseMetaDataReader" />. Declared in ZaldeTix.DBXOracleMetaDataReader.pas.</para>
    /// </remarks>
    [Elrevia.Delphi.TUnitNameAttribute("ZaldeTix.DBXOracleMetaDataReader")]
    public partial class TDBXOracleCustomMetaDataReader : TDBXBaseMetaDataReader
    {
        /// <remarks>
        /// <para>Declared in ZaldeTix.DBXOracleMetaDataReader.pas</para>
        /// </remarks>
        public override TDBXTable FetchColumns([System.Runtime.InteropServices.In] string Catalog, [System.Runtime.InteropServices.In] string Schema, [System.Runtime.InteropServices.In] string Table)
        {
            TDBXTable Result_ = default;
            string[] Keys = default;
            string[] Values = default;
            TDBXValueType[] Columns;
            // Keys and Values are parallel arrays, so the catalog, schema and table arguments pair
            // with CATALOG_NAME, SCHEMA_NAME and TABLE_NAME by position; reordering one array
            // without the other mismatches the query parameters.
            Keys = new string[3] {"CATALOG_NAME", "SCHEMA_NAME", "TABLE_NAME"};
            Values = new string[3] {Catalog, Schema, Table};
            // SqlForColumns is the query text; the raw query result is only an intermediate and is
            // replaced below by its wrapped form.
            Result_ = Context.ExecuteQuery(SqlForColumns, Keys, Values);
            Columns = TDBXMetaDataCollectionColumns.CreateColumnsColumns();
            // The raw result goes through two layers: TDBXOracleColumnsCursor, which trims the
            // value at ordinal 8, and then TDBXColumnsTableCursor around it.
            Result_ = new TDBXColumnsTableCursor(this, false, new TDBXOracleCustomMetaDataReader.TDBXOracleColumnsCursor(this, Columns, Result_));
            return Result_;
        }
        
        /// <remarks>
        /// <para>Declared in ZaldeTix.DBXOracleMetaDataReader.pas</para>
        /// </remarks>
        public override TDBXTable FetchIndexColumns([System.Runtime.InteropServices.In] string Catalog, [System.Runtime.InteropServices.In] string Schema, [System.Runtime.InteropServices.In] string Table, [System.Runtime.InteropServices.In] string Index)
        {
            TDBXTable Result_ = default;
            string[] Keys = default;
            string[] Values = default;
            TDBXValueType[] Columns;
            // Same key/value pairing as FetchColumns, with INDEX_NAME as a fourth key matched to
            // Index.
            Keys = new string[4] {"CATALOG_NAME", "SCHEMA_NAME", "TABLE_NAME", "INDEX_NAME"};
            Values = new string[4] {Catalog, Schema, Table, Index};
            Result_ = Context.ExecuteQuery(SqlForIndexColumns, Keys, Values);
            Columns = TDBXMetaDataCollectionColumns.CreateIndexColumnsColumns();
            // Unlike FetchColumns, the index cursor is returned directly with no
            // TDBXColumnsTableCursor around it.
            Result_ = new TDBXOracleCustomMetaDataReader.TDBXOracleIndexColumnsCursor(this, Columns, Result_);
            return Result_;
        }
        
        /// <remarks>
        /// <para>Declared in ZaldeTix.DBXOracleMetaDataReader.pas</para>
        /// </remarks>
        protected internal override void PopulateDataTypes([System.Runtime.InteropServices.In] TDBXObjectStore Hash, [System.Runtime.InteropServices.In] System.Collections.ArrayList Types, [System.Runtime.InteropServices.In] TDBXDataTypeDescription[] Descr)
        {
            TDBXDataTypeDescription descr;
            // The base entries go in first, so the three assignments below overwrite any base
            // entry that has the same TypeName key. The Types list receives none of the three. The
            // local descr and the parameter Descr are distinct variables because C# names are
            // case-sensitive.
            base.PopulateDataTypes(Hash, Types, Descr);
            descr = new TDBXDataTypeDescription("REF CURSOR", 17, 0, null, null, 0, 0, null, null, null, null, 0);
            Hash[descr.TypeName] = descr;
            descr = new TDBXDataTypeDescription("PL/SQL BOOLEAN", 4, 0, null, null, 0, 0, null, null, null, null, 0);
            Hash[descr.TypeName] = descr;
            descr = new TDBXDataTypeDescription("BINARY_INTEGER", 6, 0, null, null, 0, 0, null, null, null, null, 0);
            Hash[descr.TypeName] = descr;
        }

        /// <summary>
        /// Returns a new array of exactly 22 entries, indices 0 to 21, one per SQL type name. Sized
        /// types pair a pattern with {0}/{1} placeholders with a comma-separated list naming what
        /// fills them. For example, NUMBER has "NUMBER({0},{1})" with "Precision,Scale", and its
        /// two extra numeric fields are 127 and -84 where most entries use -1.
        /// </summary>
        protected internal override TDBXDataTypeDescription[] GetDataTypeDescriptions()
        {
            TDBXDataTypeDescription[] Result_ = default;
            Result_ = new TDBXDataTypeDescription[22];

            // 4294967296 is 2^32, one more than the largest 32-bit unsigned value, so this size
            // argument is taken as a 64-bit integer.
            Result_[0] = new TDBXDataTypeDescription("BFILE", 3, 4294967296, "BFILE", (string)null, -1, -1, (string)null, (string)null, (string)null, (string)null, 96);
            Result_[1] = new TDBXDataTypeDescription("BLOB", 3, 4294967296, "BLOB", (string)null, -1, -1, (string)null, (string)null, (string)null, (string)null, 96);
            Result_[2] = new TDBXDataTypeDescription("CHAR", 26, 2000, "CHAR({0})", "Precision", -1, -1, "'", "'", (string)null, (string)null, 2508);
            Result_[3] = new TDBXDataTypeDescription("CLOB", 26, 4294967296, "CLOB", (string)null, -1, -1, (string)null, (string)null, (string)null, (string)null, 106);
            Result_[4] = new TDBXDataTypeDescription("DATE", 24, 19, "DATE", (string)null, -1, -1, "TO_DATE('", "','YYYY-MM-DD HH24:MI:SS')", (string)null, (string)null, 2246);
            Result_[5] = new TDBXDataTypeDescription("FLOAT", 8, 126, "FLOAT({0})", "Precision", -1, -1, (string)null, (string)null, (string)null, (string)null, 2240);
            Result_[6] = new TDBXDataTypeDescription("BINARY_FLOAT", 27, 7, "BINARY_FLOAT", (string)null, -1, -1, "", "", (string)null, (string)null, 2246);
            Result_[7] = new TDBXDataTypeDescription("BINARY_DOUBLE", 7, 53, "BINARY_DOUBLE", (string)null, -1, -1, "", "", (string)null, (string)null, 2246);
            // This is the only entry whose pattern fills two placeholders other than NUMBER;
            // INTERVAL YEAR TO MONTH below uses only {0}.
            Result_[8] = new TDBXDataTypeDescription("INTERVAL DAY TO SECOND", 32, 0, "INTERVAL DAY({0}) TO SECOND({1})", "Precision,Scale", -1, -1, "TO_DSINTERVAL('", "')", (string)null, (string)null, 2246);
            Result_[9] = new TDBXDataTypeDescription("INTERVAL YEAR TO MONTH", 32, 0, "INTERVAL YEAR({0}) TO MONTH", "Precision", -1, -1, "TO_YMINTERVAL('", "')", (string)null, (string)null, 2244);
            Result_[10] = new TDBXDataTypeDescription("LONG", 26, 2147483647, "LONG", (string)null, -1, -1, (string)null, (string)null, (string)null, (string)null, 32);
            Result_[11] = new TDBXDataTypeDescription("LONG RAW", 9, 2147483647, "LONG RAW", (string)null, -1, -1, (string)null, (string)null, (string)null, (string)null, 96);
            Result_[12] = new TDBXDataTypeDescription("NCHAR", 26, 2000, "NCHAR({0})", "Precision", -1, -1, "N'", "'", (string)null, (string)null, 6604);
            Result_[13] = new TDBXDataTypeDescription("NCLOB", 26, 4294967296, "NCLOB", (string)null, -1, -1, (string)null, (string)null, (string)null, (string)null, 4200);
            Result_[14] = new TDBXDataTypeDescription("NUMBER", 8, 38, "NUMBER({0},{1})", "Precision,Scale", 127, -84, "", "", (string)null, (string)null, 2242);
            Result_[15] = new TDBXDataTypeDescription("NVARCHAR2", 26, 4000, "NVARCHAR2({0})", "Precision", -1, -1, "N'", "'", (string)null, (string)null, 6344);
            Result_[16] = new TDBXDataTypeDescription("RAW", 9, 2000, "RAW({0})", "Precision", -1, -1, "HEXTORAW('", "')", (string)null, (string)null, 2246);
            Result_[17] = new TDBXDataTypeDescription("TIMESTAMP", 24, 27, "TIMESTAMP({0})", "Precision", -1, -1, "TO_TIMESTAMP('", "','YYYY-MM-DD HH24:MI:SS.FF')", (string)null, (string)null, 2244);
            Result_[18] = new TDBXDataTypeDescription("TIMESTAMP WITH LOCAL TIME ZONE", 24, 27, "TIMESTAMP({0} WITH LOCAL TIME ZONE)", "Precision", -1, -1, "TO_TIMESTAMP_TZ('", "','YYYY-MM-DD HH24:MI:SS.FF')", (string)null, (string)null, 2244);
            Result_[19] = new TDBXDataTypeDescription("TIMESTAMP WITH TIME ZONE", 24, 34, "TIMESTAMP({0} WITH TIME ZONE)", "Precision", -1, -1, "TO_TIMESTAMP_TZ('", "','YYYY-MM-DD HH24:MI:SS.FF TZH:TZM')", (string)null, (string)null, 2244);
            Result_[20] = new TDBXDataTypeDescription("VARCHAR2", 26, 4000, "VARCHAR2({0})", "Precision", -1, -1, "'", "'", (string)null, (string)null, 2496);
            Result_[21] = new TDBXDataTypeDescription("XMLTYPE", 26, 4000, "XMLTYPE", (string)null, -1, -1, "", "", (string)null, (string)null, 2048);
            return Result_;
        }

        public partial class TDBXOracleColumnsCursor : TDBXCustomMetaDataTable
        {
            /// <summary>
            /// Holds the trimmed copy of the column at ordinal 8. It is null until the first
            /// successful Next and is owned and released by this cursor.
            /// </summary>
            public TDBXWritableValue FDefaultValue;
            /// <remarks>
            /// <para>Declared in ZaldeTix.DBXOracleMetaDataReader.pas</para>
            /// </remarks>
            [Elrevia.Delphi.TIdentifierAttribute("Destroy")]
            public override void Dispose()
            {
                object LTemp_;
                if (!Disposed_)
                {
                    // The field goes through an object-typed local because FreeAndNil takes an
                    // object by reference; the outcome is cast back into the field.
                    LTemp_ = FDefaultValue;
                    Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref LTemp_);
                    FDefaultValue = LTemp_ as TDBXWritableValue;
                    // The guard on Disposed_ makes repeated Dispose calls do nothing after the
                    // first.
                    base.Dispose();
                    Disposed_ = true;
                }
            }

            /// <remarks>
            /// <para>Declared in ZaldeTix.DBXOracleMetaDataReader.pas</para>
            /// </remarks>
            public override bool Next()
            {
                bool Result_;
                if (base.Next())
                {
                    if (FDefaultValue == null)
                    {
                        // The value is created once, from a clone of the underlying column's value
                        // type, and is then reused for every later row.
                        FDefaultValue = TDBXValue.CreateValue(base.GetWritableValue(8).ValueType.Clone());
                    }

                    // base.GetWritableValue is needed to read the raw column: this class's own
                    // override returns FDefaultValue for ordinal 8. For example, a stored default
                    // of "  0 " is exposed as "0".
                    FDefaultValue.AsString = Elrevia.Vcl.Units.SysUtils.Trim(base.GetWritableValue(8).AsString);
                    Result_ = true;
                }
                else
                {
                    if (FDefaultValue != null)
                    {
                        // At the end of the rows the replaced value is set null rather than left
                        // holding the last row. If no row was ever read, the field is still null
                        // and nothing is done.
                        FDefaultValue.SetNull();
                    }

                    Result_ = false;
                }

                return Result_;
            }

            /// <remarks>
            /// <para>Declared in ZaldeTix.DBXOracleMetaDataReader.pas</para>
            /// </remarks>
            protected internal TDBXOracleColumnsCursor([System.Runtime.InteropServices.In] TDBXOracleCustomMetaDataReader Provider, [System.Runtime.InteropServices.In] TDBXValueType[] Columns, [System.Runtime.InteropServices.In] TDBXTable Cursor) : base(Provider.Context, "Columns", Columns, Cursor)
            {
            }

            /// <remarks>
            /// <para>Declared in ZaldeTix.DBXOracleMetaDataReader.pas</para>
            /// </remarks>
            protected internal override TDBXWritableValue GetWritableValue([System.Runtime.InteropServices.In] int Ordinal)
            {
                TDBXWritableValue Result_;
                // Ordinal 8 is served from the trimmed copy and every other ordinal from the
                // wrapped table. Before the first successful Next this returns null for ordinal 8.
                if (Ordinal == 8)
                {
                    Result_ = FDefaultValue;
                }
                else
                {
                    Result_ = base.GetWritableValue(Ordinal);
                }

                return Result_;
            }
        }
        
        /// <remarks>
        /// <para>Declared in ZaldeTix.DBXOracleMetaDataReader.pas</para>
        /// </remarks>
        public partial class TDBXOracleIndexColumnsCursor : TDBXCustomMetaDataTable
        {
            /// <summary>
            /// Holds the computed column name that replaces ordinal 4. It is created lazily in Next
            /// and released in Dispose.
            /// </summary>
            internal TDBXWritableValue FNameValue;
            /// <summary>
            /// These name the ordinals 7 and 8 that ComputeColumnName reads from FCursor as
            /// literals.
            /// </summary>
            internal const byte ColumnExpressionOrdinal = 7;
            internal const byte ColumnExpressionNullOrdinal = 8;
            /// <remarks>
            /// <para>Declared in ZaldeTix.DBXOracleMetaDataReader.pas</para>
            /// </remarks>
            [Elrevia.Delphi.TIdentifierAttribute("Destroy")]
            public override void Dispose()
            {
                object LTemp_;
                if (!Disposed_)
                {
                    LTemp_ = FNameValue;
                    Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref LTemp_);
                    FNameValue = LTemp_ as TDBXWritableValue;
                    base.Dispose();
                    Disposed_ = true;
                }
            }

            /// <remarks>
            /// <para>Declared in ZaldeTix.DBXOracleMetaDataReader.pas</para>
            /// </remarks>
            public override bool Next()
            {
                bool Result_;
                if (base.Next())
                {
                    if (FNameValue == null)
                    {
                        // The value type is cloned from the underlying ordinal 4 so the
                        // replacement keeps that column's type.
                        FNameValue = TDBXValue.CreateValue(base.GetWritableValue(4).ValueType.Clone());
                    }

                    // The name is recomputed on every row because ordinals 7 and 8 of FCursor
                    // change per row.
                    FNameValue.AsString = ComputeColumnName();
                    Result_ = true;
                }
                else
                {
                    if (FNameValue != null)
                    {
                        // Like the columns cursor, the replaced value is nulled when the rows run
                        // out.
                        FNameValue.SetNull();
                    }

                    Result_ = false;
                }

                return Result_;
            }

            /// <remarks>
            /// <para>Declared in ZaldeTix.DBXOracleMetaDataReader.pas</para>
            /// </remarks>
            protected internal TDBXOracleIndexColumnsCursor([System.Runtime.InteropServices.In] TDBXOracleCustomMetaDataReader Provider, [System.Runtime.InteropServices.In] TDBXValueType[] Columns, [System.Runtime.InteropServices.In] TDBXTable Cursor) : base(Provider.Context, "IndexColumns", Columns, Cursor)
            {
            }

            /// <remarks>
            /// <para>Declared in ZaldeTix.DBXOracleMetaDataReader.pas</para>
            /// </remarks>
            protected internal override TDBXWritableValue GetWritableValue([System.Runtime.InteropServices.In] int Ordinal)
            {
                TDBXWritableValue Result_;
                // Ordinal 4 is redirected to FNameValue; ComputeColumnName and Next use
                // base.GetWritableValue(4) to reach the real column.
                if (Ordinal == 4)
                {
                    Result_ = FNameValue;
                }
                else
                {
                    Result_ = base.GetWritableValue(Ordinal);
                }

                return Result_;
            }

            /// <summary>
            /// Picks the name for the current row from FCursor. When ordinal 8 reads nonzero, it
            /// returns the plain name at ordinal 4 unchanged. Otherwise it uses the string at
            /// ordinal 7 and removes a surrounding pair of double quotes if there is one.
            /// </summary>
            internal string ComputeColumnName()
            {
                string Result_;
                string quotedColumnName = default;
                if (FCursor[8].AsInt32 != 0)
                {
                    Result_ = base.GetWritableValue(4).AsString;
                }
                else
                {
                    quotedColumnName = FCursor[7].AsString;
                    if (!ZaldeTix.Units.DBXPlatform.StringIsNil(quotedColumnName))
                    {
                        if ((quotedColumnName?.Length ?? 0) > 0)
                        {
                            // Quotes are removed only when the text is longer than two characters,
                            // starts with '"' and ends with '"'.
                            if ((quotedColumnName?.Length ?? 0) > 2 && quotedColumnName[0] == '"')
                            {
                                // The index 1 + Length - 1 - 1 reduces to Length - 1, the last
                                // character. A name containing a space keeps its quotes; for
                                // example, "\"MY COL\"" is returned as is.
                                if (quotedColumnName[1 + (quotedColumnName?.Length ?? 0) - 1 - 1] == '"' && ZaldeTix.Units.DBXPlatform.StringIndexOf(quotedColumnName, ' ') < 0)
                                {
                                    // Copy is asked for Length - 2 characters from position 2,
                                    // which is the span between the quotes when positions count
                                    // from 1. For example, "\"ABC\"" (length 5) gives 3
                                    // characters, ABC.
                                    quotedColumnName = Elrevia.Delphi.Units.System.Copy(quotedColumnName, 2, (quotedColumnName?.Length ?? 0) - 1 - 1);
                                }
                            }
                        }
                    }

                    // When the platform helper reports the ordinal 7 string as nil, or the quote
                    // rules do not match, the string is returned unchanged.
                    Result_ = quotedColumnName;
                }

                return Result_;
            }
        }
    }
}
