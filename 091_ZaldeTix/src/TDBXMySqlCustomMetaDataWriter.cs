/*
 * Turns MySQL schema metadata rows into DDL text and adjusts the generic writer's output where
 * MySQL syntax differs. Column types get an " unsigned" or character-set suffix after the base
 * type text. Primary keys are added and dropped through ALTER TABLE, and when the table has an
 * auto-increment column, no drop is emitted. A change of column type becomes a CAST expression
 * built from FindCastType. Helpers rely on FReader, both to fetch a table's columns and, through a
 * cast, for the default charset flag.
 */
using System.Text;
using System.Runtime.InteropServices;
using ZaldeTix.Units;
using Elrevia.Delphi;
using Elrevia.Vcl.Units;
using ZaldeTix;
using RuntimeHelpers = System.Runtime.CompilerServices.RuntimeHelpers;

namespace ZaldeTix
{
	[TUnitName("ZaldeTix.DBXMySqlMetaDataWriter")]
	public class TDBXMySqlCustomMetaDataWriter : TDBXBaseMetaDataWriter
	{
		/// <summary>
		/// The base writes the type name first and this override only appends a suffix: base text
		/// "int" becomes "int unsigned" when column 16 holds true (false if absent).
		/// </summary>
		protected internal override void MakeSqlDataType([In] StringBuilder Buffer, [In] TDBXDataTypeDescription DataType, [In] TDBXTableRow ColumnRow, [In] int[] Overrides)
		{
			base.MakeSqlDataType(Buffer, DataType, ColumnRow, Overrides);
			switch (DataType.DbxDataType)
			{
			case TDBXDataTypes.Int16Type:
			case TDBXDataTypes.Int32Type:
			case TDBXDataTypes.UInt16Type:
			case TDBXDataTypes.UInt32Type:
			case TDBXDataTypes.Int64Type:
			case TDBXDataTypes.UInt64Type:
			case TDBXDataTypes.Int8Type:
			case TDBXDataTypes.UInt8Type:
				if (ColumnRow[16].GetBoolean(false))
				{
					Buffer.Append(" unsigned");
				}
				break;
			// String columns get an explicit utf8 character set only when
			// UnicodeSpecificationRequired returns true.
			case TDBXDataTypes.AnsiStringType:
			case TDBXDataTypes.WideStringType:
				if (UnicodeSpecificationRequired(ColumnRow))
				{
					Buffer.Append(" CHARACTER SET utf8");
				}
				break;
			}
		}

		/// <summary>
		/// Returns false for every index and column set passed in.
		/// </summary>
		protected internal override bool CanCreateIndexAsKey([In] TDBXTableRow Index, [In] TDBXTable IndexColumns)
		{
			const bool Result = false;
			return Result;
		}

		/// <summary>
		/// When column 5 is false or missing, the base CREATE INDEX is used; when it is true, the
		/// output is the alter-table prefix, then "ADD PRIMARY KEY ", the index column list, ";"
		/// and a newline.
		/// </summary>
		protected internal override void MakeSqlCreateIndex([In] StringBuilder Buffer, [In] TDBXTableRow Index, [In] TDBXTable IndexColumns)
		{
			if (!Index[5].GetBoolean(false))
			{
				base.MakeSqlCreateIndex(Buffer, Index, IndexColumns);
			}
			else
			{
				MakeSqlAlterTablePrefix(Buffer, Index);
				Buffer.Append("ADD");
				Buffer.Append(' ');
				Buffer.Append("PRIMARY");
				Buffer.Append(' ');
				Buffer.Append("KEY");
				Buffer.Append(' ');
				MakeSqlCreateIndexColumnList(Buffer, IndexColumns);
				Buffer.Append(';');
				Buffer.Append('\n');
			}
		}

		/// <summary>
		/// Nothing is written when column 5 is true and the table has an auto-increment column.
		/// Otherwise the method drops the primary key, or for other rows the index named in column
		/// 3. GetBoolean is called here without the false default used in MakeSqlCreateIndex.
		/// </summary>
		protected internal override void MakeSqlDropIndex([In] StringBuilder Buffer, [In] TDBXTableRow Index)
		{
			if (!Index[5].GetBoolean() || !HasAutoIncrementColumn(Index))
			{
				MakeSqlAlterTablePrefix(Buffer, Index);
				Buffer.Append("DROP");
				Buffer.Append(' ');
				if (Index[5].GetBoolean())
				{
					Buffer.Append("PRIMARY");
					Buffer.Append(' ');
					Buffer.Append("KEY");
				}
				else
				{
					Buffer.Append("INDEX");
					Buffer.Append(' ');
					MakeSqlIdentifier(Buffer, Index[3].AsString);
				}
				Buffer.Append(';');
				Buffer.Append('\n');
			}
		}

		/// <summary>
		/// Drops the key named in column 3 of the row, after the shared alter-table prefix.
		/// </summary>
		protected internal override void MakeSqlDropForeignKey([In] StringBuilder Buffer, [In] TDBXTableRow ForeignKey)
		{
			MakeSqlAlterTablePrefix(Buffer, ForeignKey);
			Buffer.Append("DROP");
			Buffer.Append(' ');
			Buffer.Append("FOREIGN");
			Buffer.Append(' ');
			Buffer.Append("KEY");
			Buffer.Append(' ');
			MakeSqlIdentifier(Buffer, ForeignKey[3].AsString);
			Buffer.Append(';');
			Buffer.Append('\n');
		}

		/// <summary>
		/// Compares the cast target before and after the change. If the new target is null or
		/// ordinally equal to the old one, only the original column name is written; otherwise the
		/// output is CAST(name AS type). Example: a column whose type text is "year" and whose
		/// target is T gives year(MAKEDATE(CAST(name AS T),1)).
		/// </summary>
		protected internal override void MakeSqlColumnTypeCast([In] StringBuilder Buffer, [In] TDBXTable Column)
		{
			// The original row supplies the column name as it existed before the change, and that
			// name is used in both branches.
			TDBXTableRow OriginalRow = ((TDBXTableRow)Column).OriginalRow;
			string OriginalType = this.FindCastType(OriginalRow);
			string ColumnType = this.FindCastType(Column);
			if (DBXPlatform.StringIsNil(ColumnType) || Elrevia.Delphi.Units.System.CompareStr(ColumnType, OriginalType) == 0)
			{
				MakeSqlIdentifier(Buffer, OriginalRow[3].GetWideString(null));
			}
			else
			{
				string TrimmedType = Column[4].AsString;
				if (Elrevia.Delphi.Units.System.CompareStr(TrimmedType, "year") == 0)
				{
					Buffer.Append("year");
					Buffer.Append('(');
					Buffer.Append("MAKEDATE");
					Buffer.Append('(');
				}
				Buffer.Append("CAST");
				Buffer.Append('(');
				MakeSqlIdentifier(Buffer, OriginalRow[3].GetWideString(null));
				Buffer.Append(' ');
				Buffer.Append("AS");
				Buffer.Append(' ');
				Buffer.Append(ColumnType);
				Buffer.Append(')');
				if (Elrevia.Delphi.Units.System.CompareStr(TrimmedType, "year") == 0)
				{
					Buffer.Append(',');
					// Appends the digit 1 as the second MAKEDATE argument.
					Buffer.Append((sbyte)1);
					Buffer.Append(')');
					Buffer.Append(')');
				}
			}
		}

		/// <summary>
		/// FReader must be a TDBXMySqlCustomMetaDataReader, otherwise Reader is null and the next
		/// line throws; the reader's default charset flag becomes the default for the value in
		/// column 14.
		/// </summary>
		internal bool UnicodeSpecificationRequired([In] TDBXTableRow ColumnRow)
		{
			TDBXMySqlCustomMetaDataReader Reader = FReader as TDBXMySqlCustomMetaDataReader;
			bool DefaultUnicode = Reader.DefaultCharSetUnicode;
			bool Result = ColumnRow[14].GetBoolean(DefaultUnicode);
			return Result;
		}

		/// <summary>
		/// Finds the index's table from the catalog, schema and name in columns 0 to 2, stops at
		/// the first column whose column 10 is true, and closes and frees the fetched table before
		/// returning.
		/// </summary>
		internal bool HasAutoIncrementColumn([In] TDBXTableRow Index)
		{
			string Catalog = Index[0].GetWideString(null);
			string Schema = Index[1].GetWideString(null);
			string Table = Index[2].GetWideString(null);
			TDBXTable Columns = FReader.FetchColumns(Catalog, Schema, Table);
			bool Result = false;
			while (Columns.Next())
			{
				if (Columns[10].AsBoolean)
				{
					Result = true;
					break;
				}
			}
			Columns.Close();
			Columns.Free();
			return Result;
		}

		/// <summary>
		/// Maps the column's SQL type, through FindDataType, to a MySQL cast target. A WideString
		/// column with 40 in column 5 gives "CHAR(40)" and a Bytes column with 16 gives
		/// "BINARY(16)". Double, Single and BCD give DECIMAL, while signed integers and Boolean
		/// give SIGNED. Unsigned integers and any type not listed return null, and then
		/// MakeSqlColumnTypeCast skips the CAST.
		/// </summary>
		internal string FindCastType([In] TDBXTableRow Column)
		{
			string SqlTrimmedType = Column[4].AsString;
			var FoundDataType = FindDataType(SqlTrimmedType, Column, null);
			int FoundType = FoundDataType.DbxDataType;
			string Result;
			switch (FoundType)
			{
			case TDBXDataTypes.AnsiStringType:
			case TDBXDataTypes.WideStringType:
				Result = ("CHAR" + "(") + SysUtils.IntToStr(Column[5].AsInt32) + ")";
				break;
			case TDBXDataTypes.DoubleType:
			case TDBXDataTypes.BcdType:
			case TDBXDataTypes.SingleType:
			{
			    Result = ("DECIMAL");
				break;
			}
			case TDBXDataTypes.TimeStampType:
			{
			    Result = ("DATETIME");
				break;
			}
			case TDBXDataTypes.TimeType:
			{
			    Result = ("TIME");
				break;
			}
			case TDBXDataTypes.DateType:
			{
			    Result = ("DATE");
				break;
			}
			case TDBXDataTypes.BooleanType:
			case TDBXDataTypes.Int16Type:
			case TDBXDataTypes.Int32Type:
			case TDBXDataTypes.Int64Type:
			case TDBXDataTypes.Int8Type:
			{
			    Result = ("SIGNED");
				break;
			}
			case TDBXDataTypes.BytesType:
			case TDBXDataTypes.VarBytesType:
				Result = ("BINARY" + "(") + SysUtils.IntToStr(Column[5].AsInt32) + ")";
				break;
			default:
			{
			    Result = null;
				break;
			}
			}
			return Result;
		}

		/// <summary>
		/// Forces the writer unit's initializer before first use.
		/// </summary>
		static TDBXMySqlCustomMetaDataWriter()
		{
			RuntimeHelpers.RunClassConstructor(typeof(DBXMySqlMetaDataWriter).TypeHandle);
		}
	}
}
