/*
 * Adapts DDL generation to MySQL. Type text from the base formatter gets a utf8 character set or
 * an unsigned suffix appended. Primary keys are added and dropped through ALTER TABLE, and foreign
 * keys are dropped by name. Changing a column's type wraps the old column in CAST, with extra
 * MAKEDATE wrapping for year columns. The helper methods query FReader, and the Unicode check
 * expects it to be a TDBXMySqlCustomMetaDataReader.
 */
using System;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using ZaldeTix.Units;
using System.Text;
using Elrevia.Vcl.Units;

namespace ZaldeTix
{
	[TUnitName("ZaldeTix.DBXMySqlMetaDataWriter")]
	public class TDBXMySqlCustomMetaDataWriter : TDBXBaseMetaDataWriter
	{
		protected internal override void MakeSqlDataType(StringBuilder Buffer, TDBXDataTypeDescription DataType, TDBXRowStorage ColumnRow, [In] System.Int32[] Overrides)
		{
			// The base type text is written first, so each suffix lands right after it, for
			// example the base type followed by " unsigned".
			base.MakeSqlDataType(Buffer, DataType, ColumnRow, Overrides);
			switch (DataType.DbxDataType)
			{
				case 1:
				{
					if (this.UnicodeSpecificationRequired(ColumnRow))
					{
						Buffer.Append(" CHARACTER SET utf8");
					}
					break;
				}
				
				case 5:
				case 6:
				case 12:
				case 13:
				case 18:
				case 19:
				case 28:
				case 29:
				{
					// Column 16, read with a default of false, adds " unsigned" only for the eight
					// data types listed above.
					if (ColumnRow.GetBoolean((System.Int32)16, (System.Boolean)false))
					{
						Buffer.Append(" unsigned");
					}
					break;
				}
				
			}
		}

		protected internal override System.Boolean CanCreateIndexAsKey(TDBXRowStorage Index, TDBXTableStorage IndexColumns)
		{
			System.Boolean result = (System.Boolean)false;
			return result;
		}

		protected internal override void MakeSqlCreateIndex(StringBuilder Buffer, TDBXRowStorage Index, TDBXTableStorage IndexColumns)
		{
			// When column 5 is false the base CREATE INDEX is used. When it is true, ALTER TABLE
			// ADD PRIMARY KEY is written with the column list and no constraint name.
			if (!Index.GetBoolean((System.Int32)5, (System.Boolean)false))
			{
				base.MakeSqlCreateIndex(Buffer, Index, IndexColumns);
			}
			else
			{
				this.MakeSqlAlterTablePrefix(Buffer, Index);
				Buffer.Append(TDBXSQL.Add);
				Buffer.Append(TDBXSQL.Space);
				Buffer.Append(TDBXSQL.Primary);
				Buffer.Append(TDBXSQL.Space);
				Buffer.Append(TDBXSQL.Key);
				Buffer.Append(TDBXSQL.Space);
				this.MakeSqlCreateIndexColumnList(Buffer, IndexColumns);
				Buffer.Append(TDBXSQL.Semicolon);
				Buffer.Append(TDBXSQL.Nl);
			}
		}

		protected internal override void MakeSqlDropIndex(StringBuilder Buffer, TDBXRowStorage Index)
		{
			// Nothing is written when column 5 is true and the table has an auto-increment column.
			// Because the || short-circuits, HasAutoIncrementColumn and its column fetch run only
			// when column 5 is true.
			if (!Index.GetBoolean((System.Int32)5) || !this.HasAutoIncrementColumn(Index))
			{
				this.MakeSqlAlterTablePrefix(Buffer, Index);
				Buffer.Append(TDBXSQL.Drop);
				Buffer.Append(TDBXSQL.Space);
				if (Index.GetBoolean((System.Int32)5))
				{
					Buffer.Append(TDBXSQL.Primary);
					Buffer.Append(TDBXSQL.Space);
					Buffer.Append(TDBXSQL.Key);
				}
				else
				{
					Buffer.Append(TDBXSQL.Index);
					Buffer.Append(TDBXSQL.Space);
					// A non-primary index is dropped by the name in column 3. A primary key needs
					// no name.
					this.MakeSqlIdentifier(Buffer, Index.GetString((System.Int32)3));
				}
				Buffer.Append(TDBXSQL.Semicolon);
				Buffer.Append(TDBXSQL.Nl);
			}
		}

		protected internal override void MakeSqlDropForeignKey(StringBuilder Buffer, TDBXRowStorage ForeignKey)
		{
			this.MakeSqlAlterTablePrefix(Buffer, ForeignKey);
			Buffer.Append(TDBXSQL.Drop);
			Buffer.Append(TDBXSQL.Space);
			Buffer.Append(TDBXSQL.Foreign);
			Buffer.Append(TDBXSQL.Space);
			Buffer.Append(TDBXSQL.Key);
			Buffer.Append(TDBXSQL.Space);
			this.MakeSqlIdentifier(Buffer, ForeignKey.GetString((System.Int32)3));
			Buffer.Append(TDBXSQL.Semicolon);
			Buffer.Append(TDBXSQL.Nl);
		}

		protected internal override void MakeSqlColumnTypeCast(StringBuilder Buffer, TDBXRowStorage Column)
		{
			// Compares the cast types of the original and edited column. If the new type yields no
			// cast, or the same cast as before, the old column name is written as it is. Otherwise
			// CAST(old AS newcast) is written. For example, original SIGNED and new DECIMAL give
			// CAST(col AS DECIMAL).
			TDBXRowStorage originalColumn = Column.OriginalRow;
			System.String castType = this.FindCastType(originalColumn);
			System.String castType2 = this.FindCastType(Column);
			if (DBXPlatformUtil.StringIsNil(castType2) || System.String.CompareOrdinal(castType2, castType) == 0)
			{
				this.MakeSqlIdentifier(Buffer, originalColumn.GetString((System.Int32)3, default(System.String)));
			}
			else
			{
				System.String typeName = Column.GetString((System.Int32)4);
				// The comparison with "year" is ordinal and case-sensitive. On a match the result
				// is year(MAKEDATE(CAST(col AS ...),1)), which builds day 1 of the cast year
				// before taking its year.
				if (System.String.CompareOrdinal(typeName, TDBXSQL.FYear) == 0)
				{
					Buffer.Append(TDBXSQL.FYear);
					Buffer.Append(TDBXSQL.OpenParen);
					Buffer.Append(TDBXSQL.Makedate);
					Buffer.Append(TDBXSQL.OpenParen);
				}
				Buffer.Append(TDBXSQL.Cast);
				Buffer.Append(TDBXSQL.OpenParen);
				this.MakeSqlIdentifier(Buffer, originalColumn.GetString((System.Int32)3, default(System.String)));
				Buffer.Append(TDBXSQL.Space);
				Buffer.Append(TDBXSQL.As);
				Buffer.Append(TDBXSQL.Space);
				Buffer.Append(castType2);
				Buffer.Append(TDBXSQL.CloseParen);
				if (System.String.CompareOrdinal(typeName, TDBXSQL.FYear) == 0)
				{
					Buffer.Append(TDBXSQL.Comma);
					Buffer.Append((System.Char)'1');
					Buffer.Append(TDBXSQL.CloseParen);
					Buffer.Append(TDBXSQL.CloseParen);
				}
			}
		}

		internal System.Boolean UnicodeSpecificationRequired(TDBXRowStorage ColumnRow)
		{
			System.Boolean isUnicode;
			TDBXMySqlCustomMetaDataReader tempMetaDataReader;
			tempMetaDataReader = this.FReader as TDBXMySqlCustomMetaDataReader;
			// The reader's default-charset flag is used twice: as the fallback for column 14 and
			// as the baseline for the comparison below.
			isUnicode = (System.Boolean)tempMetaDataReader.DefaultCharSetUnicode;
			System.Boolean unicode = (System.Boolean)ColumnRow.GetBoolean((System.Int32)14, isUnicode);
			System.Int32 tempLoc_unicode = 0;
			// Returns true only when the column is Unicode and the default charset is not. For
			// example, a column value of true with a default of false gives true, while true with
			// true gives false because the default already covers it.
			if (unicode && !isUnicode)
			{
				tempLoc_unicode = 1;
			}
			else
			{
				tempLoc_unicode = 0;
			}
			System.Boolean result = (System.Boolean)(tempLoc_unicode != 0);
			return result;
		}

		internal System.Boolean HasAutoIncrementColumn(TDBXRowStorage Index)
		{
			TDBXTableStorage columns;
			System.Boolean result = (System.Boolean)false;
			System.Boolean found;
			System.String catalogName = Index.GetString((System.Int32)0, default(System.String));
			System.String schemaName = Index.GetString((System.Int32)1, default(System.String));
			System.String tableName = Index.GetString((System.Int32)2, default(System.String));
			// Fetches every column of the index's table, using catalog, schema and table from
			// columns 0, 1 and 2. The loop stops at the first column whose column 10 is true. The
			// storage is closed and freed after the loop, whether or not a match was found.
			columns = this.FReader.FetchColumns(catalogName, schemaName, tableName);
			found = (System.Boolean)false;
			while (columns.Next())
			{
				if (((TDBXDefaultRowStorage)columns).GetAsBoolean((System.Int32)10))
				{
					found = !(System.Boolean)false;
					break;
				}
			}
			columns.Close();
			columns.Free();
			result = (System.Boolean)found;
			return result;
		}

		internal System.String FindCastType(TDBXRowStorage Column)
		{
			TDBXDataTypeDescription dataType;
			System.Int32 dbxDataType;
			System.String result;
			System.String typeName = Column.GetString((System.Int32)4);
			// The type name in column 4 picks the type description, and its data type selects the
			// cast target.
			dataType = this.FindDataType(typeName, Column, null);
			dbxDataType = dataType.DbxDataType;
			switch (dbxDataType)
			{
				case 1:
				case 26:
				{
					// Data types 1 and 26 use the column size from column 5. For example, a size
					// of 30 gives CHAR(30). Data types 9 and 15 build BINARY(n) the same way.
					result = System.String.Concat(TDBXSQL.Char, TDBXSQL.OpenParen, SysUtils.IntToStr(Column.GetAsInt32((System.Int32)5)), TDBXSQL.CloseParen);
					break;
				}
				
				case 7:
				case 8:
				case 27:
				{
					result = TDBXSQL.Decimal;
					break;
				}
				
				case 24:
				{
					result = TDBXSQL.Datetime;
					break;
				}
				
				case 10:
				{
					result = TDBXSQL.Time;
					break;
				}
				
				case 2:
				{
					result = TDBXSQL.Date;
					break;
				}
				
				case 4:
				case 5:
				case 6:
				case 18:
				case 28:
				{
					result = TDBXSQL.Signed;
					break;
				}
				
				case 9:
				case 15:
				{
					result = System.String.Concat(TDBXSQL.Binary, TDBXSQL.OpenParen, SysUtils.IntToStr(Column.GetAsInt32((System.Int32)5)), TDBXSQL.CloseParen);
					break;
				}
				
				default:
				{
					// Any other data type yields null, which MakeSqlColumnTypeCast treats as
					// needing no cast.
					result = null;
					break;
				}
				
			}
			return result;
		}

		static TDBXMySqlCustomMetaDataWriter()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(DBXMySqlMetaDataWriter).TypeHandle);
		}
	}
}
