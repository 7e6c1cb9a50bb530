/*
 * Presents reader properties as a one-row "Database" cursor. Next moves FRow from 0 to 1 and then
 * to 2, and returns true only on the first call. CheckColumn allows column reads only while FRow
 * is 1. Each getter answers by ordinal from FReader properties, with fixed fallbacks for other
 * ordinals.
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
    internal class TDBXTableCursorCatalogColumnCollection : TDBXBaseMetaDataReader.TDBXSanitizedTableCursor
    {
        internal TDBXMetaDataReader FReader = null!;
        /// <summary>
        /// 0 before the first Next, 1 on the single row and 2 after it. It stops at 2, so repeated
        /// Next calls keep returning false.
        /// </summary>
        internal int FRow;

        public TDBXTableCursorCatalogColumnCollection(TDBXColumnDescriptor[] Columns, TDBXMetaDataReader Provider, TDBXPlatformTypeNames TypeNames) :
            base(TypeNames, 0, "Database", Columns, null)
        {
            FReader = Provider;
        }

        public override bool Next()
        {
            if (FRow < 2)
            {
                FRow++;
            }

            bool Result = FRow == 1;
            return Result;
        }

        /// <summary>
        /// There is nothing to release, and FRow is left as it is.
        /// </summary>
        public override void Close()
        {
        }

        protected internal override void CheckColumn([In] int Ordinal, [In] int ColumnType)
        {
            // Reading before the first Next or after the row has passed throws, with a separate
            // message for each case.
            switch (FRow)
            {
                case 0:
                    throw new Exception(Elrevia.Delphi.Units.System.LoadResString(typeof(DBXMetaDataCommand), "ZaldeTix.DBXMetaDataCommand:SBeforeRow"));
                case 1:
                    break;
                default:
                    throw new Exception(Elrevia.Delphi.Units.System.LoadResString(typeof(DBXMetaDataCommand), "ZaldeTix.DBXMetaDataCommand:SAfterRow"));
            }

            base.CheckColumn(Ordinal, ColumnType);
        }

        public override bool IsNull(int Ordinal)
        {
            CheckColumn(Ordinal, 0);
            // No column ever reports null.
            bool Result = false;
            return Result;
        }

        public override string? GetString(int Ordinal)
        {
            CheckColumn(Ordinal, 26);
            // Ordinals 0, 1 and 6 to 9 come from the reader; any other ordinal yields an empty
            // string rather than null.
            string? Result = Ordinal switch
            {
                0 => FReader.SqlIdentifierQuoteChar,
                1 => FReader.SqlProcedureQuoteChar,
                6 => FReader.Version,
                7 => FReader.ProductName,
                8 => FReader.SqlIdentifierQuotePrefix,
                9 => FReader.SqlIdentifierQuoteSuffix,
                _ => "",
            };
            return Result;
        }

        public override int GetInt32(int Ordinal)
        {
            int Result = 0;
            CheckColumn(Ordinal, 6);
            // Ordinal 2 is 1 when the reader does not support multiple commands and 0 when it
            // does; every other ordinal is 0.
            if (Ordinal == 2 && !FReader.MultipleCommandsSupported)
            {
                Result = 1;
            }

            return Result;
        }

        public override bool GetBoolean(int Ordinal)
        {
            // Ordinals 3, 4, 5, 10 and 11 come from the reader; any other ordinal reads as true.
            bool Result = true;
            CheckColumn(Ordinal, 4);
            switch (Ordinal)
            {
                case 3:
                    Result = FReader.TransactionsSupported;
                    break;
                case 4:
                    Result = FReader.NestedTransactionsSupported;
                    break;
                case 5:
                    Result = FReader.SetRowSizeSupported;
                    break;
                case 10:
                    Result = FReader.LowerCaseIdentifiersSupported;
                    break;
                case 11:
                    Result = FReader.UpperCaseIdentifiersSupported;
                    break;
            }

            return Result;
        }
    }
}
