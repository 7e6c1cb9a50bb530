/*
 * Adjusts the base writer's SQL generation for Sybase ASE. Create, alter and drop output is
 * prefixed with a SET QUOTED_IDENTIFIER ON statement, a column type cast is written as CONVERT,
 * and a secondary index is dropped using the table.index form.
 */
using System;
using System.Runtime.CompilerServices;
using System.Text;
using Elrevia.Delphi;

namespace ZaldeTix
{
    [Elrevia.Delphi.TUnitName("ZaldeTix.DBXSybaseASEMetaDataWriter")]
	public class TDBXSybaseASECustomMetaDataWriter: TDBXBaseMetaDataWriter
    {
        internal const string SetQuotedIdentifiersOn = "SET QUOTED_IDENTIFIER ON;\n";

		public override void MakeSqlCreate(StringBuilder Buffer, TDBXRowStorage Item, TDBXTableStorage Parts)
		{
			// The setting is appended before the base class writes the statement, so it comes
			// first in the buffer.
			Buffer.Append(SetQuotedIdentifiersOn);
			base.MakeSqlCreate(Buffer, Item, Parts);
		}

		public override void MakeSqlAlter(StringBuilder Buffer, TDBXRowStorage Item, TDBXTableStorage Parts)
		{
			Buffer.Append(SetQuotedIdentifiersOn);
			base.MakeSqlAlter(Buffer, Item, Parts);
		}

		public override void MakeSqlDrop(StringBuilder Buffer, TDBXRowStorage Item)
		{
			Buffer.Append(SetQuotedIdentifiersOn);
			base.MakeSqlDrop(Buffer, Item);
		}

		protected internal override void MakeSqlColumnTypeCast(StringBuilder Buffer, TDBXRowStorage Column)
        {
            // The type name is read from Column, but the column name is read from
            // Column.OriginalRow, giving output of the form CONVERT(type, column).
            TDBXRowStorage VRow = Column.OriginalRow;
			Buffer.Append("CONVERT");
			Buffer.Append( '(' );
			MakeSqlDataType(Buffer, Column.GetString(TDBXColumnsIndex.TypeName), Column);
			Buffer.Append( ',' );
			Buffer.Append( ' ' );
			this.MakeSqlIdentifier(Buffer, VRow.GetString(TDBXColumnsIndex.ColumnName, null));
			Buffer.Append( ')' );
		}

		protected internal override void MakeSqlDropSecondaryIndex(StringBuilder Buffer, TDBXRowStorage Index)
		{
			// Both the table name and the index name are read from Index.OriginalRow, producing
			// "DROP INDEX table.index;" followed by a newline.
			TDBXRowStorage VRow = Index.OriginalRow;
			Buffer.Append("DROP");
			Buffer.Append(' ');
			Buffer.Append("INDEX");
			Buffer.Append(' ');
			this.MakeSqlIdentifier(Buffer, VRow.GetString(TDBXIndexesIndex.TableName, null));
			Buffer.Append( '.' );
			this.MakeSqlIdentifier(Buffer, VRow.GetString(TDBXIndexesIndex.IndexName, null));
			Buffer.Append( ';' );
			Buffer.Append( '\n' );
		}
	}
}
