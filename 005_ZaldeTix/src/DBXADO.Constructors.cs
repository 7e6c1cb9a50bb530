using System;
using System.Data;

namespace ZaldeTix
{
	/// <summary>
	/// The constructors the ADO tables' class references call (TDBXADOTable.CreateOriginalRow
	/// among them), in no file of this version: each table made over the row that reads its
	/// values.
	/// </summary>
	public partial class TDBXDataRowTable
	{
		/// <summary>
		/// A one-row table over Row as it stands in Version, with the columns and name of Table.
		/// </summary>
		public TDBXDataRowTable(TDBXADOTable Table, DataRow Row, DataRowVersion Version)
			: this(null, new TDBXDataRowRow(Row, Version))
		{
			FDataRowRow = (TDBXDataRowRow)((TDBXRowTable)this).FRow;
			FRow = Row;
			FValueTypes = Table.Columns;
			FTableName = Table.DBXTableName;
			// The values are made once the columns are there.
			CreateValues();
		}

		/// <summary>
		/// A one-row table named TableName over Row's current values, with the columns of the
		/// row's table (the MetaDataLoader unit's row storage of a typed table's row).
		/// </summary>
		public TDBXDataRowTable(string TableName, DataRow Row)
			: this(new TDBXDataTableTable(TableName, Row.Table), Row, DataRowVersion.Current)
		{
		}
	}

	public partial class TDBXDataReaderTable
	{
		/// <summary>
		/// A forward-only table over an open reader; the command is freed on Close.
		/// </summary>
		public TDBXDataReaderTable(IDbCommand Command, IDataReader Reader)
			: base(null, new TDataReaderRow(Reader))
		{
			FCommand = Command;
			FReader = Reader;
			FDataReaderRow = (TDataReaderRow)FRow;
			// The values are made once the reader is there, whose fields give the columns.
			CreateValues();
		}
	}

	public partial class TDBXDataTableTable
	{
		/// <summary>The base tables' form (TDBXADOTable's), which the table's class reference makes.</summary>
		public TDBXDataTableTable(TDBXContext DbxContext, TDBXRow Row) : base(DbxContext, Row)
		{
		}
	}
}
