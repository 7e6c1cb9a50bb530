/*
 * Concrete Informix writer. The constructor calls Open to attach a TDBXInformixMetaDataReader when
 * none is set. The overrides supply IDENTITY as the auto-increment keyword and a rename template.
 * They also report that schemas are supported and that multiple statements and descending index
 * constraints are not.
 */
using System;
using Elrevia.Delphi;
using Elrevia.Delphi.Units;
using ZaldeTix.Units;

namespace ZaldeTix
{
	[TUnitName("ZaldeTix.DBXInformixMetaDataWriter")]
	public class TDBXInformixMetaDataWriter : TDBXInformixCustomMetaDataWriter
	{
		public TDBXInformixMetaDataWriter() : base()
		{
			this.Open();
		}

		public override void Open()
		{
			// Leaves any reader that is already set in place, so Open can be called more than
			// once.
			if (this.FReader == null)
			{
				this.FReader = new TDBXInformixMetaDataReader();
			}
		}

		protected internal override System.String GetSqlAutoIncrementKeyword()
		{
			System.String result = (System.String)"IDENTITY";
			return result;
		}

		protected internal override System.String GetSqlRenameTable()
		{
			// Placeholders are replaced by name. The new name takes no owner, as a rename keeps
			// the table's owner.
			System.String result = (System.String)"RENAME TABLE :SCHEMA_NAME.:TABLE_NAME TO :NEW_TABLE_NAME";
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

		/// <summary>
		/// Forces the DBXInformixMetaDataWriter static constructor to run first.
		/// </summary>
		static TDBXInformixMetaDataWriter()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(DBXInformixMetaDataWriter).TypeHandle);
		}
	}
}
