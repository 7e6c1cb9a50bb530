/*
 * Writes SQL type names for the DataStore writer. When the data type is 26 or 3 and column 15 of
 * the column row is true, it appends the type's own name with nothing added. In every other case
 * it defers to the base formatter.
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
	[TUnitName("ZaldeTix.DBXDataStoreMetaDataWriter")]
	public class TDBXDataStoreCustomMetaDataWriter : TDBXBaseMetaDataWriter
	{
		protected internal override void MakeSqlDataType(StringBuilder Buffer, TDBXDataTypeDescription DataType, TDBXRowStorage ColumnRow, [In] System.Int32[] Overrides)
		{
			if ((DataType.DbxDataType == 26 || DataType.DbxDataType == 3) && ColumnRow.GetBoolean((System.Int32)15, false))
			{
				Buffer.Append(DataType.TypeName);
			}
			else
			{
				base.MakeSqlDataType(Buffer, DataType, ColumnRow, Overrides);
			}
		}

		/// <summary>
		/// Forces the static constructor of DBXDataStoreMetaDataWriter to run before this class is
		/// first used.
		/// </summary>
		static TDBXDataStoreCustomMetaDataWriter()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(DBXDataStoreMetaDataWriter).TypeHandle);
		}
	}
}
