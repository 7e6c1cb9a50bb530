/*
 * Flattens Informix foreign-key rows, each holding up to 16 pairs of referencing and referenced
 * column names, into one metadata row per column pair. FKeyIndex selects the current pair. Next
 * steps through the pairs of a source row and moves to the next source row after 16 pairs or at
 * the first null referencing name. The overridden getters read the two source columns of the
 * current pair by index arithmetic.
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
		public class TDBXInformixForeignKeyColumnsCursor : TDBXBaseMetaDataReader.TDBXSanitizedTableCursor
		{
			/// <summary>
			/// Starts at 16, so the first Next call fetches a source row before reading any pair.
			/// </summary>
			internal int FKeyIndex;
			internal const byte KeyCount = 16;
			internal const ushort DefaultColumnSize = 256;

			public override bool Next()
			{
				do
				{
					FKeyIndex = checked(FKeyIndex + 1);
					if (FKeyIndex >= 16)
					{
						if (!base.Next())
						{
							return false;
						}
						FKeyIndex = 0;
					}
					// A null name ends this row's pairs, and forcing 16 makes the loop fetch the
					// next row; a row whose first name is null is skipped entirely.
					if (FCursor.IsNull(IndexOfForeignKeyColumnName(FKeyIndex)))
					{
						FKeyIndex = 16;
					}
				}
				while (FKeyIndex == 16);
				return true;
			}

			public override bool IsNull([In] int Ordinal)
			{
				bool result;
				switch (Ordinal)
				{
				case 4:
					result = FCursor.IsNull(IndexOfForeignKeyColumnName(FKeyIndex));
					break;
				// Ordinal 10 is the 1-based position returned by GetInt32 and is never null.
				case 10:
					result = false;
					break;
				default:
					if (Ordinal != 9)
					{
						result = base.IsNull(Ordinal);
						break;
					}
					result = FCursor.IsNull(IndexOfPrimaryKeyColumnName(FKeyIndex));
					break;
				}
				return result;
			}

			public override string GetString([In] int Ordinal)
			{
				string result;
				switch (Ordinal)
				{
				case 4:
					result = FCursor.GetString(IndexOfForeignKeyColumnName(FKeyIndex));
					break;
				default:
					if (Ordinal != 9)
					{
						result = base.GetString(Ordinal);
						break;
					}
					result = FCursor.GetString(IndexOfPrimaryKeyColumnName(FKeyIndex));
					break;
				}
				return result;
			}

			public override int GetInt32([In] int Ordinal)
			{
				int result;
				if (Ordinal != 10)
				{
					result = base.GetInt32(Ordinal);
				}
				else
				{
					result = checked(FKeyIndex + 1);
				}
				return result;
			}

			protected internal TDBXInformixForeignKeyColumnsCursor([In] TDBXInformixCustomMetaDataReader Reader, [In] TDBXColumnDescriptor[] Columns, [In] TDBXTableStorage Cursor) : base(Reader.FContext, 12, "ForeignKeyColumns", Columns, Cursor)
			{
				FKeyIndex = 16;
			}

			/// <summary>
			/// Names come from varying source columns, so a fixed size of 256 is reported for both.
			/// </summary>
			protected internal override int FindStringSize([In] int Ordinal, [In] TDBXColumnDescriptor[] SourceColumns)
			{
				int Result;
				if (Ordinal == 4 || Ordinal == 9)
				{
					Result = 256;
				}
				else
				{
					Result = base.FindStringSize(Ordinal, SourceColumns);
				}
				return Result;
			}

			internal int IndexOfForeignKeyColumnName(int KeyIndex)
			{
				// Pair k sits at source ordinals 9 + 2k and 10 + 2k, so pair 3 uses 15 and 16.
				int Result = checked(9 + KeyIndex * 2);
				return Result;
			}

			internal int IndexOfPrimaryKeyColumnName(int KeyIndex)
			{
				int Result = checked(9 + KeyIndex * 2 + 1);
				return Result;
			}
			/// <summary>
			/// Ensures the DBXInformixMetaDataReader unit type's static initializer has run before
			/// this type is used.
			/// </summary>
			static TDBXInformixForeignKeyColumnsCursor()
			{
				RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXInformixMetaDataReader).TypeHandle);
			}
		}
	}
}
