/*
 * Supplies the Sybase ASE details for generating metadata SQL on top of the custom ASE writer. It
 * creates an ASE reader when none exists, returns IDENTITY and IDENTITY_INSERT as the
 * auto-increment keywords, reports fixed capability flags, and returns a rename template that
 * calls sp_rename.
 */
using System;
using System.Runtime.CompilerServices;
using Elrevia.Delphi;

namespace ZaldeTix
{
    [Elrevia.Delphi.TUnitName("ZaldeTix.DBXSybaseASEMetaDataWriter")]
	public class TDBXSybaseASEMetaDataWriter: TDBXSybaseASECustomMetaDataWriter
	{
		public TDBXSybaseASEMetaDataWriter()
		{
			// Calling Open here means the reader exists as soon as construction finishes; a later
			// call to Open keeps it.
			Open();
		}

		public override void Open()
        {
			if (FReader == null)
            {
				FReader = new TDBXSybaseASEMetaDataReader();
			}
		}

        protected internal override string GetSqlAutoIncrementKeyword()
        {
            String TmpTempName_1 = "IDENTITY";
            return TmpTempName_1;
        }

        protected internal override string GetSqlAutoIncrementInserts()
        {
            String TmpTempName_2 = "IDENTITY_INSERT";
            return TmpTempName_2;
        }

        /// <summary>
        /// Only schemas report true. Unlike the ASA writer, this class leaves descending index
        /// constraints to the base class.
        /// </summary>
        protected internal override bool IsCatalogsSupported()
        {
            bool TmpTempName_3 = false;
            return TmpTempName_3;
        }

        protected internal override bool IsSchemasSupported()
        {
            bool TmpTempName_4 = true;
            return TmpTempName_4;
        }

        protected internal override bool IsSerializedIsolationSupported()
        {
            bool TmpTempName_5 = false;
            return TmpTempName_5;
        }

        protected internal override bool IsMultipleStatementsSupported()
        {
            bool TmpTempName_6 = false;
            return TmpTempName_6;
        }

        protected internal override bool IsDDLTransactionsSupported()
        {
            bool TmpTempName_7 = false;
            return TmpTempName_7;
        }

		protected internal override string GetSqlRenameTable()
		{
			// The tokens sit inside quoted strings, because sp_rename takes the old name, the new
			// name and the object kind as string arguments.
			string TmpTempName_8 = "EXEC sp_rename ':SCHEMA_NAME.:TABLE_NAME', ':NEW_TABLE_NAME', 'OBJECT'";
			return TmpTempName_8;
		}
    }
}
