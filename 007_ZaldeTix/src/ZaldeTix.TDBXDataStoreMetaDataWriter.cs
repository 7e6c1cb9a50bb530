/*
 * Concrete DataStore writer. The constructor calls Open, which attaches a
 * TDBXDataStoreMetaDataReader. The overrides give fixed dialect answers: no catalogs, schemas
 * supported, one statement per execution, an alter-table support value of 16383, AUTOINCREMENT as
 * the auto-increment keyword and _IDX as the key-generated index name.
 */
using System;
using Elrevia.Delphi;
using Elrevia.Delphi.Units;
using ZaldeTix.Units;

namespace ZaldeTix
{
	[TUnitName("ZaldeTix.DBXDataStoreMetaDataWriter")]
	public class TDBXDataStoreMetaDataWriter : TDBXDataStoreCustomMetaDataWriter
	{
		public TDBXDataStoreMetaDataWriter() : base()
		{
			// Open runs during construction, so FReader is already set before any SQL is
			// generated.
			this.Open();
		}

		public override void Open()
		{
			// A reader is created only when none is set, so a second call to Open keeps the
			// existing reader instead of replacing it.
			if (this.FReader == null)
			{
				this.FReader = new TDBXDataStoreMetaDataReader();
			}
		}

		protected internal override System.Boolean IsCatalogsSupported()
		{
			System.Boolean result = (System.Boolean)false;
			return result;
		}

		protected internal override System.Boolean IsSchemasSupported()
		{
			System.Boolean result = (System.Boolean)true;
			return result;
		}

		protected internal override System.Boolean IsMultipleStatementsSupported()
		{
			System.Boolean result = (System.Boolean)false;
			return result;
		}

		protected internal override System.Int32 GetAlterTableSupport()
		{
			System.Int32 result = (System.Int32)16383;
			return result;
		}

		protected internal override System.String GetSqlAutoIncrementKeyword()
		{
			System.String result = (System.String)"AUTOINCREMENT";
			return result;
		}

		protected internal override System.String GetSqlKeyGeneratedIndexName()
		{
			System.String result = (System.String)"_IDX";
			return result;
		}

		/// <summary>
		/// Forces the DBXDataStoreMetaDataWriter static constructor to run first.
		/// </summary>
		static TDBXDataStoreMetaDataWriter()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(DBXDataStoreMetaDataWriter).TypeHandle);
		}
	}
}
