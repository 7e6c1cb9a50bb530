/*
 * Ties the MySQL metadata writer to a MySQL reader and reports MySQL-specific DDL capabilities and
 * templates; the constructor calls Open, so FReader is set before any SQL is built.
 */
using ZaldeTix.Units;
using Elrevia.Delphi;
using RuntimeHelpers = System.Runtime.CompilerServices.RuntimeHelpers;

namespace ZaldeTix
{
	[TUnitName("ZaldeTix.DBXMySqlMetaDataWriter")]
	public partial class TDBXMySqlMetaDataWriter : TDBXMySqlCustomMetaDataWriter
	{
		public TDBXMySqlMetaDataWriter() { Open(); }
		/// <summary>
		/// Creates a reader only when none is present, so calling Open again keeps the existing
		/// reader.
		/// </summary>
		public override void Open()
		{
			if (FReader == null)
			{
				FReader = new TDBXMySqlMetaDataReader();
			}
		}
		protected internal override string GetSqlAutoIncrementKeyword()
		{
			string Result = ("auto_increment" + " ") + "primary" + " " + "key";
			return Result;
		}

		protected internal override bool IsCatalogsSupported()
		{
			const bool Result = true;
			return Result;
		}

		protected internal override bool IsSchemasSupported()
		{
			const bool Result = false;
			return Result;
		}

		protected internal override int GetAlterTableSupport()
		{
			const int Result = 109;
			return Result;
		}

		protected internal override string GetSqlRenameTable()
		{
			// Returns a template with colon-prefixed placeholders rather than a finished
			// statement.
			string Result = ("RENAME" + " ") + "TABLE" + " " + ":SCHEMA_NAME" + "." + ":TABLE_NAME" + " " + "TO" + " " + ":NEW_SCHEMA_NAME" + "." + ":NEW_TABLE_NAME";
			return Result;
		}

		static TDBXMySqlMetaDataWriter()
		{
			RuntimeHelpers.RunClassConstructor(typeof(DBXMySqlMetaDataWriter).TypeHandle);
		}
	}
}
