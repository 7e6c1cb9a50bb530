/*
 * Presents database-wide properties as a one-row metadata table. Each Next call copies the
 * reader's quote characters, version, product name and capability flags into a single reused row
 * at fixed ordinals, and GetWritableValue reads values from that same row.
 */
using System;
using System.Runtime.InteropServices;

using Elrevia.Delphi;
using Elrevia.Vcl.Units;

namespace ZaldeTix
{
    internal class DatabaseMetaDataTable : TDBXCustomMetaDataTable
    {
        internal TDBXSingleValueRow FDatabaseRow;
        internal TDBXMetaDataReader FReader;
        internal int FRow;

        public DatabaseMetaDataTable(TDBXValueType[] Columns, TDBXMetaDataReader Provider, TDBXPlatformTypeNames TypeNames)
            : base(TypeNames, "Database", Columns, null)
        {
            this.FReader = Provider;
            this.FDatabaseRow = new TDBXSingleValueRow();
            // The row gets a copy of this table's columns, so the ordinals used in Next and
            // GetWritableValue line up with them.
            this.FDatabaseRow.Columns = CopyColumns();
        }

        public override bool Next()
        {
            // FRow stops at 2, so the first call returns true and every later call returns false,
            // even though the row is refilled each time.
            if (FRow < 2)
            {
                FRow++;
            }
            bool result = FRow == 1;
            FDatabaseRow[0].SetWideString(FReader.SqlIdentifierQuoteChar);
            FDatabaseRow[1].SetWideString(FReader.SqlProcedureQuoteChar);
            FDatabaseRow[6].SetWideString(FReader.Version);
            FDatabaseRow[7].SetWideString(FReader.ProductName);
            FDatabaseRow[8].SetWideString(FReader.SqlIdentifierQuotePrefix);
            FDatabaseRow[9].SetWideString(FReader.SqlIdentifierQuoteSuffix);
            FDatabaseRow[3].SetBoolean(FReader.TransactionsSupported);
            FDatabaseRow[4].SetBoolean(FReader.NestedTransactionsSupported);
            FDatabaseRow[5].SetBoolean(FReader.SetRowSizeSupported);
            FDatabaseRow[10].SetBoolean(FReader.LowerCaseIdentifiersSupported);
            FDatabaseRow[11].SetBoolean(FReader.UpperCaseIdentifiersSupported);
            FDatabaseRow[12].SetBoolean(FReader.SPReturnCodeSupported);
            FDatabaseRow[13].SetBoolean(FReader.ParameterMetadataSupported);
            FDatabaseRow[14].SetBoolean(FReader.CatalogFunctionsSupported);
            if (FReader.MultipleCommandsSupported)
            {
                //driver supports multiple commands
                FDatabaseRow[2].SetInt32(0);
            } else
            {
                //driver does not supports multiple commands
                FDatabaseRow[2].SetInt32(1);
            }
            return result;
        }

        [TIdentifier("Destroy")]
        public override void Dispose()
        {
            if (!Disposed_)
            {
                object local_0 = FDatabaseRow;
                SysUtils.FreeAndNil(ref local_0);
                FDatabaseRow = local_0 as TDBXSingleValueRow;
                base.Dispose();
                Disposed_ = true;
            }
        }

        /// <summary>
        /// Values are only meaningful after Next has filled the row; an ordinal outside the copied
        /// columns is passed straight to the row's indexer.
        /// </summary>
        protected internal override TDBXWritableValue GetWritableValue([In()] int Ordinal)
        {
            var result = FDatabaseRow[Ordinal];
            return result;
        }
    }
}
