/*
 * Formats column types for InterBase. Data type 1 becomes CHAR or VARCHAR with an optional length.
 * Data type 3 becomes BLOB SUB_TYPE, chosen from column 12 of the column row. All other types go
 * to the base formatter. Both custom paths add CHARACTER SET UNICODE_FSS when
 * UnicodeSpecificationRequired returns true.
 */
using System;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Delphi.Units;
using ZaldeTix.Units;
using System.Text;
using Elrevia.Vcl.Units;

namespace ZaldeTix
{
	[TUnitName("ZaldeTix.DBXInterbaseMetaDataWriter")]
	public class TDBXInterbaseCustomMetaDataWriter : TDBXBaseMetaDataWriter
	{
		protected internal override void MakeSqlDataType(StringBuilder Buffer, TDBXDataTypeDescription DataType, TDBXRowStorage ColumnRow, [In] System.Int32[] Overrides)
		{
			switch (DataType.DbxDataType)
			{
				case 1:
				{
					this.FormatStringType(Buffer, DataType, ColumnRow, Overrides);
					break;
				}
				
				case 3:
				{
					this.FormatBlobType(Buffer, DataType, ColumnRow, Overrides);
					break;
				}
				
				default:
				{
					base.MakeSqlDataType(Buffer, DataType, ColumnRow, Overrides);
					break;
				}
				
			}
		}

		internal void FormatStringType(StringBuilder Buffer, TDBXDataTypeDescription DataType, TDBXRowStorage ColumnRow, [In] System.Int32[] Overrides)
		{
			// A non-negative Overrides[0] wins over the stored size in column 5. For example,
			// Overrides[0] = -1 with a stored size of 40 gives VARCHAR(40).
			System.Int32 size = (System.Int32)Overrides[(System.Int32)0];
			if (size < 0)
			{
				size = ColumnRow.GetInt32((System.Int32)5, (System.Int32)(-1));
			}
			// Column 13, read with a default of false, chooses fixed-width CHAR over VARCHAR.
			if (ColumnRow.GetBoolean((System.Int32)13, (System.Boolean)false))
			{
				Buffer.Append(TDBXSQL.Char);
			}
			else
			{
				Buffer.Append("VARCHAR");
			}
			// A size of zero, or the -1 default when column 5 is absent, leaves out the
			// parentheses entirely.
			if (size > 0)
			{
				Buffer.Append(TDBXSQL.OpenParen);
				Buffer.Append(SysUtils.IntToStr(size));
				Buffer.Append(TDBXSQL.CloseParen);
			}
			if (this.UnicodeSpecificationRequired(ColumnRow))
			{
				Buffer.Append(" CHARACTER SET UNICODE_FSS");
			}
		}

		internal void FormatBlobType(StringBuilder Buffer, TDBXDataTypeDescription DataType, TDBXRowStorage ColumnRow, [In] System.Int32[] Overrides)
		{
			System.Boolean unicode;
			System.String subType = "0";
			unicode = (System.Boolean)false;
			// Column 12 defaults to 3, which falls to the default branch and keeps subtype 0 with
			// no character set. A value of 1 gives subtype 1 and a value of 26 gives TEXT, and
			// both check the Unicode flag.
			switch (ColumnRow.GetInt32((System.Int32)12, (System.Int32)3))
			{
				case 1:
				{
					unicode = this.UnicodeSpecificationRequired(ColumnRow);
					subType = "1";
					break;
				}
				
				case 26:
				{
					unicode = this.UnicodeSpecificationRequired(ColumnRow);
					subType = "TEXT";
					break;
				}
				
				default:
				{
					break;
				}
				
			}
			Buffer.Append("BLOB SUB_TYPE ");
			Buffer.Append(subType);
			if (unicode)
			{
				Buffer.Append(" CHARACTER SET UNICODE_FSS");
			}
		}

		internal System.Boolean UnicodeSpecificationRequired(TDBXRowStorage ColumnRow)
		{
			// Column 14 is read with no fallback value, so its result is returned as it stands.
			System.Boolean defaultUnicode = (System.Boolean)ColumnRow.GetBoolean((System.Int32)14);
			return defaultUnicode;
		}

		static TDBXInterbaseCustomMetaDataWriter()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(DBXInterbaseMetaDataWriter).TypeHandle);
		}
	}
}
