/*
 * Adapts DDL for Sybase ASA. Nullability is always written out as either NULL or NOT NULL.
 * Secondary indexes are dropped by a three-part name taken from the index's original row.
 */
using System;
using Elrevia.Delphi;
using Elrevia.Delphi.Units;
using ZaldeTix.Units;
using System.Text;

namespace ZaldeTix
{
	[TUnitName("ZaldeTix.DBXSybaseASAMetaDataWriter")]
	public class TDBXSybaseASACustomMetaDataWriter : TDBXBaseMetaDataWriter
	{
		protected internal override void MakeSqlNullable(StringBuilder Buffer, TDBXRowStorage Column)
		{
			// Column 9 defaults to true, so a row without it gets " NULL" and an explicit false
			// gets " NOT NULL".
			if (!Column.GetBoolean((System.Int32)9, (System.Boolean)true))
			{
				Buffer.Append(TDBXSQL.Space);
				Buffer.Append(TDBXSQL.Not);
			}
			Buffer.Append(TDBXSQL.Space);
			Buffer.Append(TDBXSQL.Nullable);
		}

		protected internal override void MakeSqlDropSecondaryIndex(StringBuilder Buffer, TDBXRowStorage Index)
		{
			TDBXRowStorage originalIndex = Index.OriginalRow;
			Buffer.Append(TDBXSQL.Drop);
			Buffer.Append(TDBXSQL.Space);
			Buffer.Append(TDBXSQL.Index);
			Buffer.Append(TDBXSQL.Space);
			// Joins columns 1, 2 and 3 of the original row with dots, where the Informix writer
			// uses only columns 1 and 3.
			this.MakeSqlIdentifier(Buffer, originalIndex.GetString((System.Int32)1, default(System.String)));
			Buffer.Append(TDBXSQL.Dot);
			this.MakeSqlIdentifier(Buffer, originalIndex.GetString((System.Int32)2, default(System.String)));
			Buffer.Append(TDBXSQL.Dot);
			this.MakeSqlIdentifier(Buffer, originalIndex.GetString((System.Int32)3, default(System.String)));
			Buffer.Append(TDBXSQL.Semicolon);
			Buffer.Append(TDBXSQL.Nl);
		}

		static TDBXSybaseASACustomMetaDataWriter()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(DBXSybaseASAMetaDataWriter).TypeHandle);
		}
	}
}
