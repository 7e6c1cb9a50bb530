/*
 * Supplies the Sybase ASA details for generating metadata SQL. The constructor makes sure an ASA
 * reader exists, fixed flags report the capabilities the base writer can rely on, and two methods
 * return the auto-increment keyword and a table-rename template.
 */
using System;
using System.Runtime.CompilerServices;
using Elrevia.Delphi;

namespace ZaldeTix
{
    [Elrevia.Delphi.TUnitName("ZaldeTix.DBXSybaseASAMetaDataWriter")]
	public class TDBXSybaseASAMetaDataWriter: TDBXSybaseASACustomMetaDataWriter
    {
		/// <summary>
		/// Calling Open here means the reader exists as soon as construction finishes.
		/// </summary>
		public TDBXSybaseASAMetaDataWriter()
		{
			Open();
		}

		public override void Open()
        {
			// The check means a later call to Open keeps the existing reader instead of replacing
			// it.
			if (FReader == null)
            {
				FReader = new TDBXSybaseASAMetaDataReader();
			}
		}

        /// <summary>
        /// Only schemas are reported as supported. Catalogs, serializable isolation,
        /// multi-statement batches, DDL in transactions and descending index constraints all report
        /// false.
        /// </summary>
        protected internal override bool IsCatalogsSupported()
        {
            bool TmpTempName_1 = false;
            return TmpTempName_1;
        }

        protected internal override bool IsSchemasSupported()
        {
            bool TmpTempName_2 = true;
            return TmpTempName_2;
        }

        protected internal override bool IsSerializedIsolationSupported()
        {
            bool TmpTempName_3 = false;
            return TmpTempName_3;
        }

        protected internal override bool IsMultipleStatementsSupported()
        {
            bool TmpTempName_4 = false;
            return TmpTempName_4;
        }

        protected internal override bool IsDDLTransactionsSupported()
        {
            bool TmpTempName_5 = false;
            return TmpTempName_5;
        }

        protected internal override bool IsDescendingIndexConstraintsSupported()
        {
            bool TmpTempName_6 = false;
            return TmpTempName_6;
        }

        protected internal override string GetSqlAutoIncrementKeyword()
        {
            String TmpTempName_7 = "DEFAULT AUTOINCREMENT";
            return TmpTempName_7;
        }

		protected internal override string GetSqlRenameTable()
		{
			// The colon-prefixed tokens SCHEMA_NAME, TABLE_NAME and NEW_TABLE_NAME appear here as
			// literal text, not as real names.
			string TmpTempName_8 = "ALTER TABLE :SCHEMA_NAME.:TABLE_NAME RENAME :NEW_TABLE_NAME";
			return TmpTempName_8;
		}
	}
}
