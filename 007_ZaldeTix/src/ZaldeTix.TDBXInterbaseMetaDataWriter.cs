/*
 * Concrete InterBase writer. The constructor calls Open to attach a TDBXInterbaseMetaDataReader
 * when none is set. The overrides report global index names, an alter-table support value of 12812
 * and an empty key-generated index name. They also report that serialized isolation, mixing DDL
 * with DML and schemas are not supported.
 */
using System;
using Elrevia.Delphi;
using Elrevia.Delphi.Units;
using ZaldeTix.Units;

namespace ZaldeTix
{
	[TUnitName("ZaldeTix.DBXInterbaseMetaDataWriter")]
	public class TDBXInterbaseMetaDataWriter : TDBXInterbaseCustomMetaDataWriter
	{
		public TDBXInterbaseMetaDataWriter() : base()
		{
			this.Open();
		}

		public override void Open()
		{
			// Creates a reader only when FReader is null.
			if (this.FReader == null)
			{
				this.FReader = new TDBXInterbaseMetaDataReader();
			}
		}

		protected internal override System.Boolean IsIndexNamesGlobal()
		{
			System.Boolean result = (System.Boolean)true;
			return result;
		}

		protected internal override System.Boolean IsSerializedIsolationSupported()
		{
			System.Boolean result = (System.Boolean)false;
			return result;
		}

		protected internal override System.Boolean IsMixed_DDL_DML_Supported()
		{
			System.Boolean result = (System.Boolean)false;
			return result;
		}

		protected internal override System.Int32 GetAlterTableSupport()
		{
			System.Int32 result = (System.Int32)12812;
			return result;
		}

		protected internal override System.String GetSqlKeyGeneratedIndexName()
		{
			// An empty name, where the DataStore writer returns _IDX.
			System.String result = (System.String)"";
			return result;
		}

		protected internal override System.Boolean IsSchemasSupported()
		{
			System.Boolean result = (System.Boolean)false;
			return result;
		}

		static TDBXInterbaseMetaDataWriter()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(DBXInterbaseMetaDataWriter).TypeHandle);
		}
	}
}
