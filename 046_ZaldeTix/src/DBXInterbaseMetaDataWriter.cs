/*
 * Produces InterBase-specific SQL type text and capability answers for the metadata writer.
 * MakeSqlDataType sends two data types to local formatters, which append CHAR/VARCHAR or BLOB
 * SUB_TYPE text to the caller's buffer. The formatters read the length, the blob subtype and a
 * Unicode flag from fixed columns of the column row. TDBXInterbaseMetaDataWriter opens an
 * InterBase metadata reader on construction and answers the base writer's feature queries with
 * fixed values. The class references follow the same parent chain as the reader's.
 */
namespace ZaldeTix
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Text;
    using Elrevia.Delphi;
    using ZaldeTix.Units;
    using Elrevia.Vcl.Units;

    [TUnitName("ZaldeTix.DBXInterbaseMetaDataWriter")]
    public partial class TDBXInterbaseCustomMetaDataWriter : TDBXBaseMetaDataWriter
    {

        protected internal override void MakeSqlDataType(StringBuilder Buffer, TDBXDataTypeDescription DataType, TDBXTableRow ColumnRow, int[] Overrides)
        {
            // Only codes 1 and 3 get InterBase text; every other code keeps the base writer's
            // output.
            switch (DataType.DbxDataType)
            {
                case 1:
                    FormatStringType(Buffer, DataType, ColumnRow, Overrides);
                    break;
                case 3:
                    FormatBlobType(Buffer, DataType, ColumnRow, Overrides);
                    break;
                default:
                    base.MakeSqlDataType(Buffer, DataType, ColumnRow, Overrides);
                    break;
            }
        }

        /// <summary>
        /// Appends to Buffer and never clears it. Overrides must hold at least one element; a
        /// negative first element takes the length from column 5 of the row. Example: Overrides[0]
        /// = -1, column 5 = 40, variable length and Unicode flag true give "VARCHAR(40) CHARACTER
        /// SET UNICODE_FSS".
        /// </summary>
        internal void FormatStringType(StringBuilder Buffer, TDBXDataTypeDescription DataType, TDBXTableRow ColumnRow, int[] Overrides)
        {
            int Size;
            Size = Overrides[0];
            if (Size < 0)
            {
                // ColumnRow must be a TDBXWritableValueList, or this cast throws
                // InvalidCastException.
                Size = ((TDBXValue)((TDBXWritableValueList)ColumnRow)[5]).GetInt32(-1);
            }
            if (DataType.FixedLength)
                Buffer.Append("CHAR");
            else
                Buffer.Append("VARCHAR");
            // A size of zero or below writes the bare type name with no parentheses, for example
            // "CHAR".
            if (Size > 0)
            {
                Buffer.Append('(');
                Buffer.Append(SysUtils.IntToStr(Size));
                Buffer.Append(')');
            }
            if (UnicodeSpecificationRequired(ColumnRow))
            {
                Buffer.Append(" CHARACTER SET UNICODE_FSS");
            }
        }

        /// <summary>
        /// The subtype read from column 12 chooses the text: 1 writes "1", 26 writes "TEXT", and
        /// any other value leaves "0". Example: subtype 26 with the Unicode flag false gives "BLOB
        /// SUB_TYPE TEXT".
        /// </summary>
        internal void FormatBlobType(StringBuilder Buffer, TDBXDataTypeDescription DataType, TDBXTableRow ColumnRow, int[] Overrides)
        {
            bool HasUnicodeSpec;
            string BlobType = "0";
            HasUnicodeSpec = false;
            switch (((TDBXValue)((TDBXWritableValueList)ColumnRow)[12]).GetInt32(3))
            {
                case 1:
                    HasUnicodeSpec = UnicodeSpecificationRequired(ColumnRow);
                    BlobType = "1";
                    break;
                case 26:
                    HasUnicodeSpec = UnicodeSpecificationRequired(ColumnRow);
                    BlobType = "TEXT";
                    break;
            }
            Buffer.Append("BLOB SUB_TYPE ");
            Buffer.Append(BlobType);
            // In the "0" case HasUnicodeSpec stays false, so no character set is added even when
            // column 14 is true.
            if (HasUnicodeSpec)
            {
                Buffer.Append(" CHARACTER SET UNICODE_FSS");
            }
        }

        /// <summary>
        /// Reads the Boolean in column 14. The string and blob formatters both call this, so they
        /// decide the Unicode clause the same way.
        /// </summary>
        internal bool UnicodeSpecificationRequired(TDBXTableRow ColumnRow)
        {
            bool Result;
            Result = ((TDBXValue)((TDBXWritableValueList)ColumnRow)[14]).GetBoolean();
            return Result;
        }

        // static field init
        static TDBXInterbaseCustomMetaDataWriter()
        {
            // Forces the unit class so the writer's dependencies, including the InterBase reader
            // unit, are initialized first.
            RuntimeHelpers.RunClassConstructor(typeof(DBXInterbaseMetaDataWriter).TypeHandle);
        }
        // end of static field init

        [ComVisible(false)]
        [CLSCompliant(false)]
        public partial class MetaTDBXInterbaseCustomMetaDataWriter : TDBXBaseMetaDataWriter.MetaTDBXBaseMetaDataWriter
        {
            public MetaTDBXInterbaseCustomMetaDataWriter()
            {
                FInstanceTypeHandle = typeof(TDBXInterbaseCustomMetaDataWriter).TypeHandle;
                FClassParent = TDBXBaseMetaDataWriter.MetaTDBXBaseMetaDataWriter.Instance;
            }

            static MetaTDBXInterbaseCustomMetaDataWriter()
            {
                // Stores the reference in v before running the outer static constructor; the
                // InterBase writer's reference uses v as its parent.
                v = new TDBXInterbaseCustomMetaDataWriter.MetaTDBXInterbaseCustomMetaDataWriter();
                RuntimeHelpers.RunClassConstructor(typeof(TDBXInterbaseCustomMetaDataWriter).TypeHandle);
            }

            public virtual object CreateInstance()
            {
                object Result;
                Result = new TDBXInterbaseCustomMetaDataWriter();
                return Result;
            }
        }

    }

    [TUnitName("ZaldeTix.DBXInterbaseMetaDataWriter")]
    public partial class TDBXInterbaseMetaDataWriter : TDBXInterbaseCustomMetaDataWriter
    {
        /// <summary>
        /// Calls Open immediately, so a new writer already has a reader.
        /// </summary>
        public TDBXInterbaseMetaDataWriter()
            : base()
        {

            Open();
        }

        public override void Open()
        {
            // Creates a reader only when none is set, so calling Open again keeps the existing
            // reader.
            if (FReader == null)
            {
                FReader = new TDBXInterbaseMetaDataReader();
            }
        }

        /// <summary>
        /// Fixed answers to the base writer's capability queries. Index names are reported as
        /// global; serialized isolation, mixed DDL/DML and schemas are reported as unsupported.
        /// </summary>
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
            // Returned unchanged to the base writer; the value is fixed and does not depend on the
            // connection.
            Result = 12812;
            return Result;
        }

        protected internal override string GetSqlKeyGeneratedIndexName()
        {
            string Result;
            // Returns an empty string for the key-generated index name.
            Result = "";
            return Result;
        }

        protected internal override bool IsSchemasSupported()
        {
            bool Result;
            Result = false;
            return Result;
        }

        // static field init
        static TDBXInterbaseMetaDataWriter()
        {
            RuntimeHelpers.RunClassConstructor(typeof(DBXInterbaseMetaDataWriter).TypeHandle);
        }
        // end of static field init

        [ComVisible(false)]
        [CLSCompliant(false)]
        public partial class MetaTDBXInterbaseMetaDataWriter : TDBXInterbaseCustomMetaDataWriter.MetaTDBXInterbaseCustomMetaDataWriter
        {
            public MetaTDBXInterbaseMetaDataWriter()
            {
                FInstanceTypeHandle = typeof(TDBXInterbaseMetaDataWriter).TypeHandle;
                FClassParent = TDBXInterbaseCustomMetaDataWriter.MetaTDBXInterbaseCustomMetaDataWriter.v;
            }

            static MetaTDBXInterbaseMetaDataWriter()
            {
                w = new TDBXInterbaseMetaDataWriter.MetaTDBXInterbaseMetaDataWriter();
                RuntimeHelpers.RunClassConstructor(typeof(TDBXInterbaseMetaDataWriter).TypeHandle);
            }

            /// <summary>
            /// Declared with new, so it hides the custom writer's CreateInstance. A call through a
            /// MetaTDBXInterbaseCustomMetaDataWriter reference creates the custom writer instead.
            /// </summary>
            public new virtual object CreateInstance()
            {
                object Result;
                Result = new TDBXInterbaseMetaDataWriter();
                return Result;
            }
        }

    }
}

namespace ZaldeTix.Units
{
    using System.Runtime.CompilerServices;
    using Elrevia.Vcl.Units;

    public sealed class DBXInterbaseMetaDataWriter
    {

        // static field init
        static DBXInterbaseMetaDataWriter()
        {
            RuntimeHelpers.RunClassConstructor(typeof(DBXInterbaseMetaDataWriter).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(DBXCommonTable).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(DBXMetaDataReader).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(DBXMetaDataWriter).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(DBXPlatform).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(DBXCommon).TypeHandle);
            // Initializes the reader unit before this writer unit finishes, since Open constructs
            // a TDBXInterbaseMetaDataReader.
            RuntimeHelpers.RunClassConstructor(typeof(DBXInterbaseMetaDataReader).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(DBXMetaDataNames).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(SysUtils).TypeHandle);
            DBXInterbaseMetaDataWriter.Initialization();
        }
        // end of static field init

        public static void Initialization()
        {
        }
    }
}
