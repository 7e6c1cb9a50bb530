/*
 * Builds Informix-style DDL for primary and unique keys, foreign keys and secondary index drops.
 * Key and foreign-key creation start from the shared ALTER TABLE prefix, add ADD CONSTRAINT, write
 * the constraint body and then append the constraint name through MakeSqlConstraintName. Index
 * drops build a two-part name from the index's original row.
 */
using System;
using Elrevia.Delphi;
using Elrevia.Delphi.Units;
using ZaldeTix.Units;
using System.Text;

namespace ZaldeTix
{
	[TUnitName("ZaldeTix.DBXInformixMetaDataWriter")]
	public class TDBXInformixCustomMetaDataWriter : TDBXBaseMetaDataWriter
	{
		protected internal override void MakeSqlCreateKey(StringBuilder Buffer, TDBXRowStorage Index, TDBXTableStorage IndexColumns)
		{
			this.MakeSqlAlterTablePrefix(Buffer, Index);
			Buffer.Append(TDBXSQL.Add);
			Buffer.Append(TDBXSQL.Space);
			Buffer.Append(TDBXSQL.Constraint);
			Buffer.Append(TDBXSQL.Space);
			// Column 5 of the index row, read with a default of false, chooses PRIMARY KEY. A row
			// without that value gets UNIQUE.
			if (Index.GetBoolean((System.Int32)5, (System.Boolean)false))
			{
				Buffer.Append(TDBXSQL.Primary);
				Buffer.Append(TDBXSQL.Space);
				Buffer.Append(TDBXSQL.Key);
			}
			else
			{
				Buffer.Append(TDBXSQL.Unique);
			}
			this.MakeSqlCreateIndexColumnList(Buffer, IndexColumns);
			// The name comes after the column list. No semicolon or newline is added here, unlike
			// in the foreign-key method.
			this.MakeSqlConstraintName(Buffer, Index);
		}

		protected internal override void MakeSqlCreateForeignKey(StringBuilder Buffer, TDBXRowStorage ForeignKey, TDBXTableStorage ForeignKeyColumns)
		{
			this.MakeSqlAlterTablePrefix(Buffer, ForeignKey);
			Buffer.Append(TDBXSQL.Add);
			Buffer.Append(TDBXSQL.Space);
			Buffer.Append(TDBXSQL.Constraint);
			Buffer.Append(TDBXSQL.Space);
			this.MakeSqlForeignKeySyntax(Buffer, ForeignKey, ForeignKeyColumns);
			this.MakeSqlConstraintName(Buffer, ForeignKey);
			// This method ends its own statement with a semicolon and a line feed.
			Buffer.Append(TDBXSQL.Semicolon);
			Buffer.Append(TDBXSQL.Nl);
		}

		protected internal override void MakeSqlDropSecondaryIndex(StringBuilder Buffer, TDBXRowStorage Index)
		{
			// The names are read from OriginalRow rather than from the row passed in. Column 1 and
			// column 3 are joined by a dot.
			TDBXRowStorage originalIndex = Index.OriginalRow;
			Buffer.Append(TDBXSQL.Drop);
			Buffer.Append(TDBXSQL.Space);
			Buffer.Append(TDBXSQL.Index);
			Buffer.Append(TDBXSQL.Space);
			this.MakeSqlIdentifier(Buffer, originalIndex.GetString((System.Int32)1, default(System.String)));
			Buffer.Append(TDBXSQL.Dot);
			this.MakeSqlIdentifier(Buffer, originalIndex.GetString((System.Int32)3, default(System.String)));
			Buffer.Append(TDBXSQL.Semicolon);
			Buffer.Append(TDBXSQL.Nl);
		}

		static TDBXInformixCustomMetaDataWriter()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(DBXInformixMetaDataWriter).TypeHandle);
		}
	}
}
