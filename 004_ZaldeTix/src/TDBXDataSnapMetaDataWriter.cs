/*
 * Wraps an inner metadata writer and answers every capability query shown (alter-table support,
 * auto-increment SQL, index-name rules, catalog, schema, statement and transaction flags) by
 * casting the inner writer to TDBXMetaDataWriter and reading the matching property. The
 * constructor calls Open, which creates a TDBXDataSnapMetaDataReader as FReader. Setting
 * InnerWriter stores the new writer and hands that writer's MetaDataReader to the same reader as
 * its InnerReader, so the reader and the writer follow the same inner object.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using ZaldeTix;
using Elrevia.Delphi;

namespace ZaldeTix
{
	[Elrevia.Delphi.TUnitNameAttribute("ZaldeTix.DBXDataSnapMetaDataWriter")]
	public partial class TDBXDataSnapMetaDataWriter : TDBXBaseMetaDataWriter
	{
		/// <summary>
		/// Null until InnerWriter is set, so the getters below throw NullReferenceException if
		/// called first; an inner writer that is not a TDBXMetaDataWriter makes their cast throw
		/// InvalidCastException.
		/// </summary>
		internal TDBXBaseMetaDataWriter FInnerWriter;
		protected override int /* Integer */ GetAlterTableSupport()
		{
			int /* Integer */ Result = ((TDBXMetaDataWriter)FInnerWriter).AlterTableSupport;
			return Result;
		}
		
		protected override string /* String */ GetSqlAutoIncrementInserts()
		{
			string /* String */ Result = ((TDBXMetaDataWriter)FInnerWriter).SqlAutoIncrementInserts;
			return Result;
		}
		
		protected override string /* String */ GetSqlAutoIncrementKeyword()
		{
			string /* String */ Result = ((TDBXMetaDataWriter)FInnerWriter).SqlAutoIncrementKeyword;
			return Result;
		}
		
		protected override string /* String */ GetSqlKeyGeneratedIndexName()
		{
			string /* String */ Result = ((TDBXMetaDataWriter)FInnerWriter).SqlKeyGeneratedIndexName;
			return Result;
		}
		
		protected override bool /* Boolean */ IsCatalogsSupported()
		{
			bool /* Boolean */ Result = ((TDBXMetaDataWriter)FInnerWriter).CatalogsSupported;
			return Result;
		}
		
		protected override bool /* Boolean */ IsDDLTransactionsSupported()
		{
			bool /* Boolean */ Result = ((TDBXMetaDataWriter)FInnerWriter).DDLTransactionsSupported;
			return Result;
		}
		
		protected override bool /* Boolean */ IsDescendingIndexConstraintsSupported()
		{
			bool /* Boolean */ Result = ((TDBXMetaDataWriter)FInnerWriter).DescendingIndexConstraintsSupported;
			return Result;
		}
		
		protected override bool /* Boolean */ IsIndexNamesGlobal()
		{
			bool /* Boolean */ Result = ((TDBXMetaDataWriter)FInnerWriter).IndexNamesGlobal;
			return Result;
		}
		
		protected override bool /* Boolean */ IsMixed_DDL_DML_Supported()
		{
			bool /* Boolean */ Result = ((TDBXMetaDataWriter)FInnerWriter).Mixed_DDL_DML_Supported;
			return Result;
		}
		
		protected override bool /* Boolean */ IsMultipleStatementsSupported()
		{
			bool /* Boolean */ Result = ((TDBXMetaDataWriter)FInnerWriter).MultipleStatementsSupported;
			return Result;
		}
		
		protected override bool /* Boolean */ IsSchemasSupported()
		{
			bool /* Boolean */ Result = ((TDBXMetaDataWriter)FInnerWriter).SchemasSupported;
			return Result;
		}
		
		protected override bool /* Boolean */ IsSerializedIsolationSupported()
		{
			bool /* Boolean */ Result = ((TDBXMetaDataWriter)FInnerWriter).SerializedIsolationSupported;
			return Result;
		}
		
		public TDBXDataSnapMetaDataWriter()
		{
			// Running Open here means FReader already exists when SetInnerWriter later passes it
			// the inner reader.
			Open();
		}
		
		public override void Open()
		{
			// The null check stops a repeated Open from replacing a reader that already holds an
			// InnerReader.
			if(FReader == null)
				FReader = new TDBXDataSnapMetaDataReader();
		}
		
		public void SetInnerWriter([In] TDBXBaseMetaDataWriter Value)
		{
			// Assigning the writer that is already set changes nothing, so the reader is not
			// rewired.
			if(!object.Equals(FInnerWriter, Value))
			{
				FInnerWriter = Value;
				// Keeps the reader's InnerReader matched to the newly assigned writer.
				if(FReader != null)
					(FReader as TDBXDataSnapMetaDataReader).InnerReader = ((TDBXMetaDataWriter) Value).MetaDataReader;
			}
		}
		
		[Browsable(false)]
		public TDBXBaseMetaDataWriter InnerWriter { get { TDBXBaseMetaDataWriter Result = FInnerWriter; return Result; } [param: In] set { SetInnerWriter(value); } }
		
		static TDBXDataSnapMetaDataWriter()
		{
			RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXDataSnapMetaDataWriter).TypeHandle);
		}
	}
	
}
