/*
 * Lists foreign key columns for Sybase ASE metadata by running two queries with the same eight
 * named parameters and pairing their rows by position. FetchForeignKeyColumns runs the main query
 * and a second query whose SQL a subclass supplies, then wraps both results in one cursor. The
 * cursor moves through both results in lockstep, one row per key, and expands each row into one
 * output row per key column. Because rows are paired only by position, both queries must return
 * keys in the same order.
 */
namespace ZaldeTix
{
	using System;
	using Elrevia.Delphi;
	using ZaldeTix.Common;
	using System.Runtime.InteropServices;
	using System.Runtime.CompilerServices;
	
	[TUnitName("ZaldeTix.DBXSybaseASEMetaDataReader")]
	public abstract class TDBXSybaseASECustomMetaDataReader : TDBXBaseMetaDataReader
	{
		public class TDBXSybaseASEForeignKeyColumnsCursor: TDBXBaseMetaDataReader.TDBXSanitizedTableCursor
		{
			internal TDBXTableStorage FCursor2;
			/// <summary>
			/// Zero-based position of the current column within the current key row. It starts at
			/// 0, as FKeyColumnCount does, so the first Next call moves to a new row at once.
			/// </summary>
			internal int FKeyIndex;
			internal int FKeyColumnCount;
			internal const System.Byte OrdinalKeyColumnCount = 10;
			internal const System.Byte OrdinalFirstColumn = 11;
			public override bool Next()
			{
				bool Result = false;
				do
				{
					// Rows with a column count of 0 are skipped. With a count of 0, FKeyIndex
					// becomes 1, which is at least 0, so the loop fetches another row. With a
					// count of 3, the index yields 0, 1 and 2 before the next row is fetched.
					FKeyIndex = FKeyIndex + 1;
					if (FKeyIndex >= FKeyColumnCount)
					{
						if (!(base.Next())) return Result;
						// The second result is advanced only after the base cursor succeeds.
						// Iteration ends as soon as either result runs out.
						if (!(FCursor2.Next())) return Result;
						FKeyIndex = 0;
						// The count comes only from FCursor, so the second result is assumed to
						// have at least as many name columns per key.
						FKeyColumnCount = FCursor.GetAsInt32(TDBXSybaseASECustomMetaDataReader.TDBXSybaseASEForeignKeyColumnsCursor.OrdinalKeyColumnCount);
					}
				}
				while (FKeyIndex >= FKeyColumnCount);
				Result = true;
				return Result;
			}

			public override bool IsNull(int Ordinal)
			{
				bool Result;
				// Output ordinal 4 reads the current column name from FCursor, and ordinal 9 reads
				// the matching name from the second result. Both read at input ordinal 11 plus
				// FKeyIndex, so index 2 reads input ordinal 13.
				switch (Ordinal)
				{
					case 4:
					{
						Result = FCursor.IsNull(TDBXSybaseASECustomMetaDataReader.TDBXSybaseASEForeignKeyColumnsCursor.OrdinalFirstColumn + FKeyIndex);
					}
					break;
					case 9:
					{
						Result = FCursor2.IsNull(TDBXSybaseASECustomMetaDataReader.TDBXSybaseASEForeignKeyColumnsCursor.OrdinalFirstColumn + FKeyIndex);
					}
					break;
					default:
					{
						Result = base.IsNull(Ordinal);
					}
					break;
				}
				return Result;
			}
			public override string GetString(int Ordinal)
			{
				string Result;
				switch (Ordinal)
				{
					case 4:
					{
						Result = FCursor.GetAsString(TDBXSybaseASECustomMetaDataReader.TDBXSybaseASEForeignKeyColumnsCursor.OrdinalFirstColumn + FKeyIndex);
					}
					break;
					case 9:
					{
						Result = FCursor2.GetAsString(TDBXSybaseASECustomMetaDataReader.TDBXSybaseASEForeignKeyColumnsCursor.OrdinalFirstColumn + FKeyIndex);
					}
					break;
					default:
					{
						Result = base.GetString(Ordinal);
					}
					break;
				}
				return Result;
			}
			public override int GetInt32(int Ordinal)
			{
				int Result;
				// Output ordinal 10 is computed, not read. It is a 1-based position, so the third
				// column of a key gives 3.
				if (Ordinal == 10)
				{
					Result = FKeyIndex + 1;
				}
				else
				{
					Result = base.GetInt32(Ordinal);
				}
				return Result;
			}

			protected internal TDBXSybaseASEForeignKeyColumnsCursor([System.Runtime.InteropServices.InAttribute()] TDBXSybaseASECustomMetaDataReader Provider, [System.Runtime.InteropServices.InAttribute()] TDBXColumnDescriptor[] Columns, [System.Runtime.InteropServices.InAttribute()] TDBXTableStorage Cursor1, [System.Runtime.InteropServices.InAttribute()] TDBXTableStorage Cursor2) : 
				base(Provider.FContext, 12, "ForeignKeyColumns", Columns, Cursor1)
			{
				FCursor2 = Cursor2;
			}

			static TDBXSybaseASEForeignKeyColumnsCursor()
			{
				// Runs the unit's static initialization before this type is first used.
				RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXSybaseASEMetaDataReader).TypeHandle);
			}
		}

		/// <summary>
		/// Supplies the SQL for the second query. It is bound with the same parameter names and
		/// values as the first query.
		/// </summary>
		protected internal abstract string GetSqlForForeignKeyColumnsPart2();
		public override TDBXTableStorage FetchForeignKeyColumns([System.Runtime.InteropServices.InAttribute()] string Catalog, [System.Runtime.InteropServices.InAttribute()] string Schema, [System.Runtime.InteropServices.InAttribute()] string Table, [System.Runtime.InteropServices.InAttribute()] string ForeignKeyName, [System.Runtime.InteropServices.InAttribute()] string PrimaryCatalog, [System.Runtime.InteropServices.InAttribute()] string PrimarySchema, [System.Runtime.InteropServices.InAttribute()] string PrimaryTable, [System.Runtime.InteropServices.InAttribute()] string PrimaryKeyName)
		{
			TDBXTableStorage Result;
			TDBXTableStorage Cursor1, Cursor2;
			string[] ParameterNames = new String[]{"CATALOG_NAME", "SCHEMA_NAME", "TABLE_NAME", "FOREIGN_KEY_NAME", "PRIMARY_CATALOG_NAME", "PRIMARY_SCHEMA_NAME", "PRIMARY_TABLE_NAME", "PRIMARY_KEY_NAME"};
			// Values line up by index with ParameterNames.
			string[] ParameterValues = new String[]{Catalog, Schema, Table, ForeignKeyName, PrimaryCatalog, PrimarySchema, PrimaryTable, PrimaryKeyName};
			Cursor1 = FContext.ExecuteQuery(this.SqlForForeignKeyColumns, ParameterNames, ParameterValues);
			Cursor2 = FContext.ExecuteQuery(this.SqlForForeignKeyColumnsPart2, ParameterNames, ParameterValues);
			TDBXColumnDescriptor[] Columns = TDBXMetaDataCollectionColumns.CreateForeignKeyColumnsColumns();
			Result = new TDBXSybaseASEForeignKeyColumnsCursor(this, Columns, Cursor1, Cursor2);
			return Result;
		}

		protected internal string SqlForForeignKeyColumnsPart2
		{
			get
			{
				string Result = GetSqlForForeignKeyColumnsPart2();
				return Result;
			}
		}
		
		static TDBXSybaseASECustomMetaDataReader()
		{
			RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXSybaseASEMetaDataReader).TypeHandle);
		}
		
		public TDBXSybaseASECustomMetaDataReader() : base()
		{
		}
	}

}
