/*
 * Concrete MySQL writer. The constructor calls Open to attach a TDBXMySqlMetaDataReader when none
 * is set. The overrides report catalogs as supported and schemas as not supported, and give an
 * alter-table support value of 109. They also supply a rename template that includes a new schema
 * name and the auto-increment keyword.
 */
using System;
using Elrevia.Delphi;
using Elrevia.Delphi.Units;
using ZaldeTix.Units;

namespace ZaldeTix
{
	[TUnitName("ZaldeTix.DBXMySqlMetaDataWriter")]
	public class TDBXMySqlMetaDataWriter : TDBXMySqlCustomMetaDataWriter
	{
		public TDBXMySqlMetaDataWriter() : base()
		{
			this.Open();
		}

		public override void Open()
		{
			if (this.FReader == null)
			{
				this.FReader = new TDBXMySqlMetaDataReader();
			}
		}

		protected internal override System.String GetSqlAutoIncrementKeyword()
		{
			// The keyword also declares the column as the primary key, so an auto-increment column
			// definition carries its key with it.
			System.String result = (System.String)"auto_increment primary key";
			return result;
		}

		protected internal override System.Boolean IsCatalogsSupported()
		{
			System.Boolean result = (System.Boolean)true;
			return result;
		}

		protected internal override System.Boolean IsSchemasSupported()
		{
			System.Boolean result = (System.Boolean)false;
			return result;
		}

		protected internal override System.Int32 GetAlterTableSupport()
		{
			System.Int32 result = (System.Int32)109;
			return result;
		}

		protected internal override System.String GetSqlRenameTable()
		{
			System.String result = (System.String)"RENAME TABLE :SCHEMA_NAME.:TABLE_NAME TO :NEW_SCHEMA_NAME.:NEW_TABLE_NAME";
			return result;
		}

		static TDBXMySqlMetaDataWriter()
		{
			// Forces the DBXMySqlMetaDataWriter static constructor to run first.
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(DBXMySqlMetaDataWriter).TypeHandle);
		}
	}
}
