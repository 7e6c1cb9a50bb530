/*
 * Turns column descriptions into Firebird SQL type text and reports which schema-change features
 * the Firebird writer supports. MakeSqlDataType appends into a StringBuilder owned by the caller.
 * Data type codes 1 and 3 go to the string and blob formatters here, and every other code goes to
 * the base writer. Both formatters read fixed columns of the row and ask
 * UnicodeSpecificationRequired whether to add a character set clause. The concrete writer opens
 * its own Firebird metadata reader when constructed, and Meta classes give each writer type a
 * class reference with a factory method.
 */
namespace ZaldeTix
{
    using System;
    using System.Runtime.InteropServices;
    using System.Text;

    [Elrevia.Delphi.TUnitName("ZaldeTix.DBXFirebirdMetaDataWriter")]
    public class TDBXFirebirdCustomMetaDataWriter : TDBXBaseMetaDataWriter
    {
        protected internal override void MakeSqlDataType( [In] StringBuilder Buffer,  [In] TDBXDataTypeDescription DataType,  [In] TDBXTableRow ColumnRow,  [In] int[] Overrides)
        {
            // Only DbxDataType picks the formatter, and nothing is appended at this level, so
            // Buffer receives exactly what the chosen formatter writes.
            switch (DataType.DbxDataType)
            {
                case 1:
                {
                    FormatStringType( Buffer,  DataType,  ColumnRow,  Overrides);
                }
                break;
                case 3:
                {
                    FormatBlobType( Buffer,  DataType,  ColumnRow,  Overrides);
                }
                break;
                default:
                {
                    base.MakeSqlDataType( Buffer,  DataType,  ColumnRow,  Overrides);
                }
                break;
            }
        }

        internal void FormatStringType( [In] StringBuilder Buffer,  [In] TDBXDataTypeDescription DataType,  [In] TDBXTableRow ColumnRow,  [In] int[] Overrides)
        {
            int ColumnPrecision;
            // Overrides must have at least one element. A value of zero or more is used as it is;
            // only a negative value falls back to column 5 of the row, read with -1 as its
            // argument.
            ColumnPrecision = Overrides[0];
            if (ColumnPrecision < 0)
            {
                ColumnPrecision = ((TDBXValue)((TDBXWritableValueList)ColumnRow)[5]).GetInt32(-1);
            }
            if (DataType.FixedLength)   {Buffer.Append("CHAR");}
            else   {Buffer.Append("VARCHAR");}
            // Example: a non-fixed type with override -1 and 40 in column 5 gives "VARCHAR(40)". A
            // precision of zero or below writes no length, giving bare "VARCHAR" or "CHAR".
            if (ColumnPrecision > 0)
            {
                Buffer.Append('(');
                Buffer.Append(Elrevia.Vcl.Units.SysUtils.IntToStr(ColumnPrecision));
                Buffer.Append(')');
            }
            // The character set clause comes after the length, as in "CHAR(10) CHARACTER SET
            // UNICODE_FSS".
            if (UnicodeSpecificationRequired( ColumnRow))   {Buffer.Append(" CHARACTER SET UNICODE_FSS");}
        }

        internal void FormatBlobType( [In] StringBuilder Buffer,  [In] TDBXDataTypeDescription DataType,  [In] TDBXTableRow ColumnRow,  [In] int[] Overrides)
        {
            bool Unicode;
            string BlobType;
            // These defaults hold when column 12 matches neither case, including the value 3
            // passed as GetInt32's argument. The text is then "BLOB SUB_TYPE 0" with no character
            // set, whatever column 14 holds.
            BlobType = "0";
            Unicode = false;
            switch (((TDBXValue)((TDBXWritableValueList)ColumnRow)[12]).GetInt32(3))
            {
                case 1:
                {
                    Unicode = UnicodeSpecificationRequired( ColumnRow);
                    BlobType = "1";
                }
                break;
                case 26:
                {
                    Unicode = UnicodeSpecificationRequired( ColumnRow);
                    BlobType = "TEXT";
                }
                break;
            }
            // Example: 26 in column 12 with true in column 14 gives "BLOB SUB_TYPE TEXT CHARACTER
            // SET UNICODE_FSS". A 1 in column 12 with false in column 14 gives "BLOB SUB_TYPE 1".
            Buffer.Append("BLOB SUB_TYPE ");
            Buffer.Append(BlobType);
            if (Unicode)   {Buffer.Append(" CHARACTER SET UNICODE_FSS");}
        }

        internal bool UnicodeSpecificationRequired( [In] TDBXTableRow ColumnRow)
        {
            bool Result;
            // The row must be a TDBXWritableValueList or the cast throws. Both formatters pass in
            // the same row they are formatting.
            Result = ((TDBXValue)((TDBXWritableValueList)ColumnRow)[14]).GetBoolean();
            return Result;
        }

        public TDBXFirebirdCustomMetaDataWriter() : base()
        {}

        [ComVisible(false)]
        [CLSCompliant(false)]
        public class MetaTDBXFirebirdCustomMetaDataWriter : TDBXBaseMetaDataWriter.MetaTDBXBaseMetaDataWriter
        {
            public static MetaTDBXFirebirdCustomMetaDataWriter Instance;

            public MetaTDBXFirebirdCustomMetaDataWriter()
            {
                FInstanceTypeHandle = typeof(TDBXFirebirdCustomMetaDataWriter).TypeHandle;
                FClassParent = TDBXBaseMetaDataWriter.MetaTDBXBaseMetaDataWriter.Instance;
            }

            static MetaTDBXFirebirdCustomMetaDataWriter()
            {
                Instance = new MetaTDBXFirebirdCustomMetaDataWriter();
            }

            public virtual object __n44d8890f883820620ec58307()
            {
                object Result;
                Result = new TDBXFirebirdCustomMetaDataWriter();
                return Result;
            }
        }
    }

    [Elrevia.Delphi.TUnitName("ZaldeTix.DBXFirebirdMetaDataWriter")]
    public class TDBXFirebirdMetaDataWriter : TDBXFirebirdCustomMetaDataWriter
    {
        public TDBXFirebirdMetaDataWriter() : base()
        {
            // Runs in the constructor, so a new writer has a reader before any other call.
            Open();
        }

        public override void Open()
        {
            // Creates a reader only when none is set, so calling Open again keeps the existing
            // reader.
            if ((object)FReader == null) {FReader = new TDBXFirebirdMetaDataReader();}
        }

        protected internal override bool IsIndexNamesGlobal()
        {
            bool Result;
            Result = true;
            return Result;
        }

        protected internal override bool IsSerializedIsolationSupported()
        {
            bool Result;
            Result = false;
            return Result;
        }

        protected internal override bool IsMixed_DDL_DML_Supported()
        {
            bool Result;
            Result = false;
            return Result;
        }

        protected internal override int GetAlterTableSupport()
        {
            int Result;
            // A fixed value returned to the base writer as it is; no setting affects it.
            Result = 12812;
            return Result;
        }

        protected internal override string GetSqlKeyGeneratedIndexName()
        {
            string Result;
            Result = "";
            return Result;
        }

        protected internal override bool IsSchemasSupported()
        {
            bool Result;
            Result = false;
            return Result;
        }

        [ComVisible(false)]
        [CLSCompliant(false)]
        public class MetaTDBXFirebirdMetaDataWriter : TDBXFirebirdCustomMetaDataWriter.MetaTDBXFirebirdCustomMetaDataWriter
        {
            /// <summary>
            /// Hides the parent Meta's Instance. DBXFirebirdMetaData registers this object under
            /// "Firebird".
            /// </summary>
            public new static MetaTDBXFirebirdMetaDataWriter Instance;

            public MetaTDBXFirebirdMetaDataWriter()
            {
                FInstanceTypeHandle = typeof(TDBXFirebirdMetaDataWriter).TypeHandle;
                FClassParent = TDBXFirebirdCustomMetaDataWriter.MetaTDBXFirebirdCustomMetaDataWriter.Instance;
            }

            static MetaTDBXFirebirdMetaDataWriter()
            {
                Instance = new MetaTDBXFirebirdMetaDataWriter();
            }

            public override object __n44d8890f883820620ec58307()
            {
                object Result;
                // Overrides the custom writer's factory, so the registered reference creates a
                // writer whose constructor has already opened a reader.
                Result = new TDBXFirebirdMetaDataWriter();
                return Result;
            }
        }
    }
}
