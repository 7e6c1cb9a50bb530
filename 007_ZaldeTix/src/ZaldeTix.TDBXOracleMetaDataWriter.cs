/*
 * Concrete Oracle writer that derives directly from the base writer. Open attaches a
 * TDBXOracleMetaDataReader when none is set. The overrides report schemas and global index names
 * as supported, and catalogs, multiple statements and descending index constraints as not
 * supported. They also give a rename template.
 */
using System;
using Elrevia.Delphi;
using Elrevia.Delphi.Units;
using ZaldeTix.Units;

namespace ZaldeTix
{
	[TUnitName("ZaldeTix.DBXOracleMetaDataWriter")]
	public class TDBXOracleMetaDataWriter : TDBXBaseMetaDataWriter
	{
		public TDBXOracleMetaDataWriter() : base()
		{
			this.Open();
		}

		public override void Open()
		{
			// Creates the reader only when FReader is null, so repeated calls keep the first one.
			if (this.FReader == null)
			{
				this.FReader = new TDBXOracleMetaDataReader();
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

		protected internal override System.Boolean IsDescendingIndexConstraintsSupported()
		{
			System.Boolean result = (System.Boolean)false;
			return result;
		}

		protected internal override System.Boolean IsIndexNamesGlobal()
		{
			System.Boolean result = (System.Boolean)true;
			return result;
		}

		protected internal override System.String GetSqlRenameTable()
		{
			// The template has no schema placeholder, so only bare table names are substituted.
			System.String result = (System.String)"RENAME :TABLE_NAME TO :NEW_TABLE_NAME";
			return result;
		}

		/// <summary>
		/// Forces the DBXOracleMetaDataWriter static constructor to run first.
		/// </summary>
		static TDBXOracleMetaDataWriter()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(DBXOracleMetaDataWriter).TypeHandle);
		}
	}
}
