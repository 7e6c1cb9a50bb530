/*
 * Reads data store metadata and gates most requests on the Version string reported by the base
 * reader. When Version compares below "08" (Version7), most Fetch overrides throw
 * TDBXMetaDataError through FailIfVersion7. FetchTables and FetchColumns instead return empty
 * cursors with the standard column layouts, and FetchCollection lets null or "GetDatabase"
 * commands through. PopulateDataTypes runs SqlForDataTypes and turns each row into a
 * TDBXDataTypeDescription, mapping the store's type code through MapDataStoreType and packing
 * boolean columns into a flag word. The version comparison is cached in FVersion7 across calls.
 */
using System;
using System.Runtime.InteropServices;
using global::ZaldeTix;
using global::ZaldeTix.Units;
using global::Elrevia.Delphi;
using global::System;
using global::System.Collections;
using global::Elrevia.Vcl;
namespace ZaldeTix
{
    [TUnitName("ZaldeTix.DBXDataStoreMetaDataReader")]
    public class TDBXDataStoreCustomMetaDataReader : TDBXBaseMetaDataReader
    {
        /// <summary>
        /// Type codes as returned by the data store; they are the keys MapDataStoreType switches
        /// on.
        /// </summary>
        public const byte ByteType = (byte)2;
        public const byte ShortType = (byte)3;
        public const byte IntType = (byte)4;
        public const byte LongType = (byte)5;
        public const byte FloatType = (byte)6;
        public const byte DoubleType = (byte)7;
        public const byte BigdecimalType = (byte)10;
        public const byte BooleanType = (byte)11;
        public const byte BinaryStreamType = (byte)12;
        public const byte DateType = (byte)13;
        public const byte TimeType = (byte)14;
        public const byte TimestampType = (byte)15;
        public const byte StringType = (byte)16;
        public const byte ObjectType = (byte)17;
        public const byte ByteArrayType = (byte)18;

        /// <summary>
        /// Cached WideCompareStr result of Version against "08"; 0 means not yet computed, so
        /// IsVersion7 computes it again.
        /// </summary>
        internal int FVersion7;

        public override TDBXTableStorage FetchCollection(string MetaDataCommand)
        {
            // A null command or "GetDatabase" still reaches the base on an old version; any other
            // command must first pass FailIfVersion7.
            if (!DBXPlatformUtil.StringIsNil(MetaDataCommand) && string.CompareOrdinal(MetaDataCommand, "GetDatabase") != 0)
            {
                FailIfVersion7();
            }

            TDBXTableStorage Result = base.FetchCollection(MetaDataCommand);
            return Result;
        }

        public override TDBXTableStorage FetchDataTypes()
        {
            // Throws before any query runs when Version7 holds; the overrides below that call
            // FailIfVersion7 work the same way.
            FailIfVersion7();
            TDBXTableStorage Result = base.FetchDataTypes();
            return Result;
        }

        public override TDBXTableStorage FetchSchemas(string Catalog)
        {
            FailIfVersion7();
            TDBXTableStorage Result = base.FetchSchemas(Catalog);
            return Result;
        }

        public override TDBXTableStorage FetchTables(string Catalog, string Schema, string TableName, string TableType)
        {
            TDBXTableStorage Result;
            // Old versions get an empty cursor with the tables column layout instead of an error,
            // so callers listing tables see no rows rather than an exception.
            if (Version7)
            {
                TDBXColumnDescriptor[] Columns = TDBXMetaDataCollectionColumns.CreateTablesColumns();
                Result = new TDBXEmptyTableCursor(4, "Tables", Columns);
            }
            else
            {
                Result = base.FetchTables(Catalog, Schema, TableName, TableType);
            }

            return Result;
        }

        public override TDBXTableStorage FetchViews(string Catalog, string Schema, string View)
        {
            FailIfVersion7();
            TDBXTableStorage Result = base.FetchViews(Catalog, Schema, View);
            return Result;
        }

        public override TDBXTableStorage FetchColumns(string Catalog, string Schema, string Table)
        {
            TDBXTableStorage Result;
            // As in FetchTables, old versions get an empty cursor with the columns layout instead
            // of an error.
            if (Version7)
            {
                TDBXColumnDescriptor[] Columns = TDBXMetaDataCollectionColumns.CreateColumnsColumns();
                Result = new TDBXEmptyTableCursor(7, "Columns", Columns);
            }
            else
            {
                Result = base.FetchColumns(Catalog, Schema, Table);
            }

            return Result;
        }

        public override TDBXTableStorage FetchIndexes(string Catalog, string Schema, string Table)
        {
            FailIfVersion7();
            TDBXTableStorage Result = base.FetchIndexes(Catalog, Schema, Table);
            return Result;
        }

        public override TDBXTableStorage FetchIndexColumns(string Catalog, string Schema, string Table, string Index)
        {
            FailIfVersion7();
            TDBXTableStorage Result = base.FetchIndexColumns(Catalog, Schema, Table, Index);
            return Result;
        }

        public override TDBXTableStorage FetchForeignKeys(string Catalog, string Schema, string Table)
        {
            FailIfVersion7();
            TDBXTableStorage Result = base.FetchForeignKeys(Catalog, Schema, Table);
            return Result;
        }

        public override TDBXTableStorage FetchForeignKeyColumns(string Catalog, string Schema, string Table, string ForeignKeyName, string PrimaryCatalog, string PrimarySchema, string PrimaryTable, string PrimaryKeyName)
        {
            FailIfVersion7();
            TDBXTableStorage Result = base.FetchForeignKeyColumns(Catalog, Schema, Table, ForeignKeyName, PrimaryCatalog, PrimarySchema, PrimaryTable, PrimaryKeyName);
            return Result;
        }

        public override TDBXTableStorage FetchProcedures(string Catalog, string Schema, string ProcedureName, string ProcedureType)
        {
            FailIfVersion7();
            TDBXTableStorage Result = base.FetchProcedures(Catalog, Schema, ProcedureName, ProcedureType);
            return Result;
        }

        public override TDBXTableStorage FetchProcedureSources(string Catalog, string Schema, string Procedure)
        {
            FailIfVersion7();
            TDBXTableStorage Result = base.FetchProcedureSources(Catalog, Schema, Procedure);
            return Result;
        }

        public override TDBXTableStorage FetchProcedureParameters(string Catalog, string Schema, string Procedure, string Parameter)
        {
            FailIfVersion7();
            TDBXTableStorage Result = base.FetchProcedureParameters(Catalog, Schema, Procedure, Parameter);
            return Result;
        }

        public override TDBXTableStorage FetchUsers()
        {
            FailIfVersion7();
            TDBXTableStorage Result = base.FetchUsers();
            return Result;
        }

        public override TDBXTableStorage FetchRoles()
        {
            FailIfVersion7();
            TDBXTableStorage Result = base.FetchRoles();
            return Result;
        }

        public override TDBXTableStorage FetchReservedWords()
        {
            FailIfVersion7();
            TDBXTableStorage Result = base.FetchReservedWords();
            return Result;
        }

        protected internal override void  PopulateDataTypes(TDBXObjectStore Hash, ArrayList Types, TDBXDataTypeDescription[] Descr)
        {
            int TypeFlags;
            // Reads the data types result row by row. The ordinals below are positions in that
            // result: 0 is the type name, and 19 and 20 are the version bounds.
            TDBXTableStorage Cursor = FContext.ExecuteQuery(SqlForDataTypes, null, null);
            while (Cursor.Next())
            {
                string TypeName = Cursor.GetString(0);
                string MaxVersion = Cursor.GetString(20);
                string MinVersion = Cursor.GetString(19);
                // The first row for a type name wins. Later rows whose name is already in Hash are
                // ignored, and that includes names the caller put in Hash before this call.
                if (!Hash.ContainsKey(TypeName))
                {
                    // A row rejected by either version bound is skipped before it is stored in
                    // Hash, so a later row with the same name can still be accepted. Null or empty
                    // bounds are not checked at all.
                    if (!DBXPlatformUtil.StringIsNil(MaxVersion) && MaxVersion.Length != 0 && CompareVersion(MaxVersion) < 0)
                    {
                        continue;
                    }

                    if (!DBXPlatformUtil.StringIsNil(MinVersion) && MinVersion.Length != 0 && CompareVersion(MinVersion) > 0)
                    {
                        continue;
                    }

                    // A missing type code defaults to 0, which MapDataStoreType sends to its
                    // default of 3. A missing size becomes -1, and missing create strings become
                    // null.
                    int DbxType = MapDataStoreType(Cursor.GetInt32(1, 0));
                    long Size = Cursor.GetInt64(2, -1);
                    string CreateFormat = Cursor.GetString(3, null);
                    string CreateParams = Cursor.GetString(4, null);
                    // The scale columns 16 and 17 are read without a default value.
                    short MinScale = Convert.ToInt16(Cursor.GetInt16(16));
                    short MaxScale = Convert.ToInt16(Cursor.GetInt16(17));
                    string LiteralPrefix = Cursor.GetString(22, null);
                    string LiteralSuffix = Cursor.GetString(23, null);
                    // Each boolean column sets one bit, and absent columns count as false. Columns
                    // 8 and 9 set bits 8 and 4, so the bits are not in column order. Example: a
                    // row with columns 6 and 9 true and the rest false gives 1 | 4 = 5.
                    TypeFlags = 0;
                    if (Cursor.GetBoolean(6, false))
                    {
                        TypeFlags |= 1;
                    }

                    if (Cursor.GetBoolean(7, false))
                    {
                        TypeFlags |= 2;
                    }

                    if (Cursor.GetBoolean(8, false))
                    {
                        TypeFlags |= 8;
                    }

                    if (Cursor.GetBoolean(9, false))
                    {
                        TypeFlags |= 4;
                    }

                    if (Cursor.GetBoolean(10, false))
                    {
                        TypeFlags |= 16;
                    }

                    if (Cursor.GetBoolean(11, false))
                    {
                        TypeFlags |= 32;
                    }

                    if (Cursor.GetBoolean(12, false))
                    {
                        TypeFlags |= 64;
                    }

                    if (Cursor.GetBoolean(13, false))
                    {
                        TypeFlags |= 128;
                    }

                    if (Cursor.GetBoolean(14, false))
                    {
                        TypeFlags |= 256;
                    }

                    if (Cursor.GetBoolean(15, false))
                    {
                        TypeFlags |= 512;
                    }

                    if (Cursor.GetBoolean(18, false))
                    {
                        TypeFlags |= 1024;
                    }

                    if (Cursor.GetBoolean(21, false))
                    {
                        TypeFlags |= 2048;
                    }

                    if (Cursor.GetBoolean(24, false))
                    {
                        TypeFlags |= 4096;
                    }

                    // Mapped codes 26 and 3 also set bit 0x10000. StringType (16) maps to 26 and
                    // gets the bit, and so does any unlisted code, because it maps to 3.
                    if (DbxType == 26 || DbxType == 3)
                    {
                        TypeFlags |= 0x10000;
                    }

                    // Stored in Hash for lookup by name and appended to Types, so output keeps the
                    // order of the query rows.
                    TDBXDataTypeDescription Descr2 = new TDBXDataTypeDescription(TypeName, DbxType, Size, CreateFormat, CreateParams, MinScale, MaxScale, LiteralPrefix, LiteralSuffix, MinVersion, MaxVersion, TypeFlags);
                    Hash[TypeName] = Descr2;
                    Types.Add(Descr2);
                }
            }

            // The cursor is closed and freed once the loop has consumed every row.
            Cursor.Close();
            object CursorObject = Cursor;
            Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref CursorObject);
        }

        protected internal bool IsVersion7()
        {
            // When Version equals "08" exactly the comparison returns 0, which looks the same as
            // the unset cache. The compare then repeats on each call but still yields false.
            if (FVersion7 == 0)
            {
                FVersion7 = Elrevia.Vcl.Units.SysUtils.WideCompareStr(Version, "08");
            }

            // Negative means Version sorts before "08" under WideCompareStr. For example, "07.00"
            // gives true, while "08.00" and "10" give false.
            bool Result = FVersion7 < 0;
            return Result;
        }

        internal int MapDataStoreType(int DatastoreType)
        {
            // Translates the constants above into DBX type codes. ByteArrayType, BinaryStreamType
            // and any unlisted code all map to 3. Example: TimestampType 15 maps to 24.
            int Result = DatastoreType switch
            {
                2 => 28,
                3 => 5,
                4 => 6,
                5 => 18,
                6 => 27,
                7 => 7,
                10 => 8,
                11 => 4,
                12 => 3,
                13 => 2,
                14 => 10,
                15 => 24,
                16 => 26,
                17 => 30,
                18 => 3,
                _ => 3,
            };
            return Result;
        }

        internal void FailIfVersion7()
        {
            // Reading Version7 calls IsVersion7, so the first check on an instance fills
            // FVersion7.
            if (Version7)
            {
                throw new TDBXMetaDataError(Elrevia.Delphi.Units.System.LoadResString(typeof(DBXDataStoreMetaDataReader), "ZaldeTix.DBXDataStoreMetaDataReader:SCannotLoadMetaDataForJds7"));
            }
        }

        /// <summary>
        /// Evaluated through IsVersion7 on each access, which reuses the cached FVersion7 once it
        /// is nonzero.
        /// </summary>
        internal bool Version7 => IsVersion7();
    }
}
