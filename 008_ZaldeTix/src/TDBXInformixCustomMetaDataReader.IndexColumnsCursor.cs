/*
 * Flattens Informix index rows, each holding up to 16 column slots, into one metadata row per
 * indexed column. FKeyIndex picks the slot. Next advances it and fetches the next source row after
 * 16 slots or when the slot's column name is null. The getters for output ordinals 4, 5 and 6 read
 * that slot's source columns.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Text;
using ZaldeTix.Units;
using Elrevia.Delphi;
using Elrevia.Delphi.Units;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;
using ZaldeTix;

namespace ZaldeTix
{
	public partial class TDBXInformixCustomMetaDataReader
	{
		public class TDBXInformixIndexColumnsCursor : TDBXBaseMetaDataReader.TDBXSanitizedTableCursor
		{
			internal int FKeyIndex;
			internal const byte KeyCount = 16;
			internal const ushort DefaultColumnSize = 256;

			public override bool Next()
			{
				bool result;
				do
				{
					// Because the constructor starts the index at 16, the first call fetches a
					// row; a row whose first name is null is skipped entirely.
					FKeyIndex = checked(FKeyIndex + 1);
					if (FKeyIndex >= 16)
					{
						if (!base.Next())
						{
							result = false;
							return result;
						}
						FKeyIndex = 0;
					}
					if (FCursor.IsNull(IndexOfColumnName(FKeyIndex)))
					{
						FKeyIndex = 16;
					}
				}
				while (FKeyIndex >= 16);
				result = true;
				return result;
			}

			public override bool IsNull([In] int Ordinal)
			{
				bool result;
				if (Ordinal == 4)
				{
					result = FCursor.IsNull(IndexOfColumnName(FKeyIndex));
				}
				else
				{
					result = base.IsNull(Ordinal);
				}
				return result;
			}

			public override string GetString([In] int Ordinal)
			{
				string result;
				if (Ordinal == 4)
				{
					result = FCursor.GetAsString(IndexOfColumnName(FKeyIndex));
				}
				else
				{
					result = base.GetString(Ordinal);
				}
				return result;
			}

			public override int GetInt32([In] int Ordinal)
			{
				int result;
				if (Ordinal == 5)
				{
					// This is the 1-based position within the index, so slot 0 reports 1.
					result = checked(FKeyIndex + 1);
				}
				else
				{
					result = base.GetInt32(Ordinal);
				}
				return result;
			}

			public override bool GetBoolean([In] int Ordinal)
			{
				bool result;
				if (Ordinal == 6)
				{
					// Reads the integer stored just before the slot's name (source ordinal 4 + 2k)
					// and reports true when it is zero or more.
					result = (FCursor.GetAsInt32(IndexOfColumnName(FKeyIndex) - 1) >= 0);
				}
				else
				{
					result = base.GetBoolean(Ordinal);
				}
				return result;
			}

			protected internal TDBXInformixIndexColumnsCursor([In] TDBXInformixCustomMetaDataReader Provider, [In] TDBXColumnDescriptor[] Columns, [In] TDBXTableStorage Cursor) : base(Provider.FContext, 10, "IndexColumns", Columns, Cursor)
			{
				FKeyIndex = 16;
			}

			protected internal override int FindStringSize([In] int Ordinal, [In] TDBXColumnDescriptor[] SourceColumns)
			{
				int Result;
				if (Ordinal == 4)
				{
					Result = 256;
				}
				else
				{
					Result = base.FindStringSize(Ordinal, SourceColumns);
				}
				return Result;
			}

			internal int IndexOfColumnName(int KeyIndex)
			{
				// Slot k's name is at source ordinal 5 + 2k, so slot 2 is at 9.
				int Result = checked(4 + KeyIndex * 2 + 1);
				return Result;
			}
			/// <summary>
			/// Ensures the unit type's static initializer has run before this type is used.
			/// </summary>
			static TDBXInformixIndexColumnsCursor()
			{
				RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXInformixMetaDataReader).TypeHandle);
			}
		}
	}
}
