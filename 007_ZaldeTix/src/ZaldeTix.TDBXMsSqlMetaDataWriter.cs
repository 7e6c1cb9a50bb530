/*
 * Concrete SQL Server writer. The constructor calls Open to attach a TDBXMsSqlMetaDataReader when
 * none is set. The overrides give IDENTITY and IDENTITY_INSERT as the auto-increment keywords and
 * an sp_rename rename template. They report catalogs, schemas and multiple statements as
 * supported.
 */
using System;
using Elrevia.Delphi;
using Elrevia.Delphi.Units;
using ZaldeTix.Units;

namespace ZaldeTix
{
	[TUnitName("ZaldeTix.DBXMsSqlMetaDataWriter")]
	public partial class TDBXMsSqlMetaDataWriter : TDBXMsSqlCustomMetaDataWriter
	{
		public TDBXMsSqlMetaDataWriter() : base()
		{
			this.Open();
		}

		public override void Open()
		{
			// Keeps an existing reader and creates one only when FReader is null.
			if (this.FReader == null)
			{
				this.FReader = new TDBXMsSqlMetaDataReader();
			}
		}

		protected internal override System.String GetSqlAutoIncrementKeyword()
		{
			System.String result = (System.String)"IDENTITY";
			return result;
		}

		protected internal override System.String GetSqlAutoIncrementInserts()
		{
			System.String result = (System.String)"IDENTITY_INSERT";
			return result;
		}

		protected internal override System.String GetSqlRenameTable()
		{
			// The placeholders sit inside quoted literals because sp_rename takes names as string
			// arguments. The new name carries no schema part.
			System.String result = (System.String)"EXEC sp_rename ':SCHEMA_NAME.:TABLE_NAME', ':NEW_TABLE_NAME', 'OBJECT'";
			return result;
		}

		protected internal override System.Boolean IsCatalogsSupported()
		{
			System.Boolean result = (System.Boolean)true;
			return result;
		}

		protected internal override System.Boolean IsSchemasSupported()
		{
			System.Boolean result = (System.Boolean)true;
			return result;
		}

		protected internal override System.Boolean IsMultipleStatementsSupported()
		{
			System.Boolean result = (System.Boolean)true;
			return result;
		}

		/// <summary>
		/// Forces the DBXMsSqlMetaDataWriter static constructor to run first.
		/// </summary>
		static TDBXMsSqlMetaDataWriter()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(DBXMsSqlMetaDataWriter).TypeHandle);
		}
	}
}
