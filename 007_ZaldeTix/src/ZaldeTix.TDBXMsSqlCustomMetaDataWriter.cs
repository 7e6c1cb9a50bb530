/*
 * Drops SQL Server secondary indexes, choosing the syntax by the reader's Version string. From
 * 09.00.0000 upward the base statement is used. Below that, DROP INDEX table.index is written from
 * the index's original row. Here TDBXRowStorage names TDBXTableRow, which has the indexer used to
 * read columns 2 and 3.
 */
using System;
using Elrevia.Delphi;
using Elrevia.Delphi.Units;
using ZaldeTix.Units;
using System.Text;
using TDBXRowStorage = ZaldeTix.TDBXTableRow;

namespace ZaldeTix
{
	[TUnitName("ZaldeTix.DBXMsSqlMetaDataWriter")]
	public class TDBXMsSqlCustomMetaDataWriter : TDBXBaseMetaDataWriter
	{
		protected internal override void MakeSqlDropSecondaryIndex(StringBuilder Buffer, TDBXRowStorage Index)
		{
			TDBXRowStorage originalIndex;
			System.String driverVersion = ((TDBXMetaDataReader)this.FReader).Version;
			// The comparison is ordinal, character by character, so it orders versions correctly
			// only when both strings share the same zero-padded layout. For example, 08.00.0194
			// sorts below 09.00.0000 and takes the older path.
			if (System.String.CompareOrdinal(driverVersion, "09.00.0000") >= 0)
			{
				base.MakeSqlDropSecondaryIndex(Buffer, Index);
			}
			else
			{
				originalIndex = Index.OriginalRow;
				Buffer.Append(TDBXSQL.Drop);
				Buffer.Append(TDBXSQL.Space);
				Buffer.Append(TDBXSQL.Index);
				Buffer.Append(TDBXSQL.Space);
				this.MakeSqlIdentifier(Buffer, originalIndex[2].GetWideString(null));
				Buffer.Append(TDBXSQL.Dot);
				this.MakeSqlIdentifier(Buffer, originalIndex[3].GetWideString(null));
				Buffer.Append(TDBXSQL.Semicolon);
				Buffer.Append(TDBXSQL.Nl);
			}
		}

		static TDBXMsSqlCustomMetaDataWriter()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(DBXMsSqlMetaDataWriter).TypeHandle);
		}
	}
}
