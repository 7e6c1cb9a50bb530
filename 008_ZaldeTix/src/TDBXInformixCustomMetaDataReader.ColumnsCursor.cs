/*
 * Presents an Informix system-catalog column query as standard column metadata rows. A few output
 * ordinals are overridden and computed from each source row's raw type code, packed length and
 * default fields. Next marks the cached type data as stale. Each Compute method that a getter
 * calls begins with ReadTypeInformation, which loads those raw fields from the source cursor once
 * per row and caches them. Type names come from the reader's shared type table, and every other
 * ordinal passes through to the base cursor.
 */
using System;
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
		public class TDBXInformixColumnsCursor : TDBXBaseMetaDataReader.TDBXSanitizedTableCursor
		{
			/// <summary>
			/// Gives access to the reader's shared type table, which is indexed by the low byte of
			/// the type code.
			/// </summary>
			internal TDBXInformixCustomMetaDataReader FReader;
			/// <summary>
			/// Holds -32768 (short.MinValue) between rows, meaning the cached fields below are not
			/// yet loaded for the current row.
			/// </summary>
			internal short FColType;
			internal short FColLength;
			internal string FDefaultType;
			internal string FDefaultValue;
			internal string FExtendedName;
			/// <summary>
			/// Source cursor ordinals; ReadTypeInformation reads the same positions (4, 5, 6, 8, 9)
			/// as literals.
			/// </summary>
			internal const byte ColumnsCatalogName = 0;
			internal const byte ColumnsSchemaName = 1;
			internal const byte ColumnsTableName = 2;
			internal const byte ColumnsColumnName = 3;
			internal const byte ColumnsColtype = 4;
			internal const byte ColumnsXname = 5;
			internal const byte ColumnsCollength = 6;
			internal const byte ColumnsOrdinal = 7;
			internal const byte ColumnsDefaultType = 8;
			internal const byte ColumnsDefaultValue = 9;

			public override bool Next()
			{
				// Reset before moving so that the next Compute call reloads type data for the new
				// row instead of reusing the previous one's.
				FColType = -32768;
				bool Result = base.Next();
				return Result;
			}

			/// <summary>
			/// Output ordinals 5, 9 and 10 are computed and never null; 6 is null unless the type
			/// has a scale (DECIMAL or MONEY).
			/// </summary>
			public override bool IsNull([In] int Ordinal)
			{
				bool result;
				switch (Ordinal)
				{
				case 5:
					break;
				case 6:
					result = !HasScale();
					return result;
				default:
					if (Ordinal != 9 && Ordinal != 10)
					{
						result = base.IsNull(Ordinal);
						return result;
					}
					break;
				}
				result = false;
				return result;
			}

			/// <summary>
			/// Ordinal 4 gives the derived type name and 8 the rendered default; other ordinals
			/// come straight from the base cursor.
			/// </summary>
			public override string GetString([In] int Ordinal)
			{
				string result;
				switch (Ordinal)
				{
				case 4:
					result = ComputeTypeName();
					break;
				case 8:
					result = ComputeDefaultValue();
					break;
				default:
					result = base.GetString(Ordinal);
					break;
				}
				return result;
			}

			public override int GetInt32([In] int Ordinal)
			{
				int result;
				switch (Ordinal)
				{
				case 5:
					result = ComputePrecision();
					break;
				case 6:
					result = ComputeScale();
					break;
				default:
					result = base.GetInt32(Ordinal);
					break;
				}
				return result;
			}

			public override bool GetBoolean([In] int Ordinal)
			{
				bool result;
				switch (Ordinal)
				{
				case 9:
					result = ComputeNullable();
					break;
				case 10:
					result = ComputeAutoIncrement();
					break;
				default:
					result = base.GetBoolean(Ordinal);
					break;
				}
				return result;
			}

			protected internal TDBXInformixColumnsCursor([In] TDBXInformixCustomMetaDataReader Reader, [In] TDBXColumnDescriptor[] Columns, [In] TDBXTableStorage Cursor) : base(Reader.FContext, 7, "Columns", Columns, Cursor)
			{
				FReader = Reader;
			}

			internal void ReadTypeInformation()
			{
				// Loads only once per row; later calls on the same row reuse the cached values.
				if (FColType == -32768)
				{
					FColType = FCursor.GetInt16(4);
					FColLength = FCursor.GetInt16(6);
					FDefaultType = FCursor.GetString(8, null);
					FDefaultValue = FCursor.GetString(9, null);
					FExtendedName = FCursor.GetString(5, null);
					// Trimming matters because ComputeLiteralValue splits on the first space, and
					// a leading space would put that split at index 0.
					if (!DBXPlatformUtil.StringIsNil(FDefaultValue))
					{
						FDefaultValue = SysUtils.Trim(FDefaultValue);
					}
				}
			}

			internal string ComputeTypeName()
			{
				this.ReadTypeInformation();
				TDBXDataTypeDescription[] Types = FReader.AllDataTypes;
				// Masking drops NullTypeFlag, so 262 (256 + 6) yields 6 and the name SERIAL.
				int ColType = FColType & 255;
				string Result;
				// The table covers codes 0 to 18 except 9. Codes 19 and 20 fall through to SET and
				// MULTISET here, even though the table stores LVARCHAR and BOOLEAN at those slots.
				// Slot 14 is empty, so INTERVAL comes from the switch.
				if (ColType >= 0 && ColType <= 18 && ColType != 9 && Types[ColType] != null)
				{
					Result = Types[ColType].TypeName;
				}
				else
				{
					string text = "UNKNOWN";
					switch (ColType)
					{
					case 9:
						text = "NULL";
						break;
					case 10:
						text = DatetimeTypename;
						break;
					case 14:
						text = IntervalTypename;
						break;
					case 19:
						text = "SET";
						break;
					case 20:
						text = "MULTISET";
						break;
					case 21:
						text = "LIST";
						break;
					// Any other code uses the catalog's extended type name, or UNKNOWN when that
					// name is nil.
					default:
						if (!DBXPlatformUtil.StringIsNil(FExtendedName))
						{
							text = FExtendedName;
						}
						break;
					}
					Result = text;
				}
				return Result;
			}

			internal int ComputePrecision()
			{
				this.ReadTypeInformation();
				int ColType = FColType & 255;
				// Masking with 65535 reads the 16-bit length as unsigned, so -1 becomes 65535.
				int Result = FColLength & 65535;
				// DECIMAL, MONEY, DATETIME and INTERVAL keep precision in the high byte, while
				// VARCHAR and NVARCHAR keep it in the low byte; other types return the whole
				// length. Example: a DECIMAL with length 4098 (0x1002) gives precision 16, and
				// ComputeScale gives 2.
				switch (ColType)
				{
				case 5:
				case 8:
				case 10:
				case 14:
					Result >>= 8;
					break;
				case 13:
				case 16:
					Result = FColLength & 255;
					break;
				}
				return Result;
			}

			internal bool HasScale()
			{
				this.ReadTypeInformation();
				int ColType = FColType & 255;
				bool Result;
				if (ColType == 5 || ColType == 8)
				{
					Result = true;
				}
				else
				{
					Result = false;
				}
				return Result;
			}

			internal int ComputeScale()
			{
				this.ReadTypeInformation();
				int ColType = FColType & 255;
				int Result = 0;
				if (ColType == 5 || ColType == 8)
				{
					Result = FColLength & 255;
				}
				return Result;
			}

			internal bool ComputeNullable()
			{
				// Like the other Compute methods this loads FColType for this row first.
				this.ReadTypeInformation();
				// A set NullTypeFlag bit means not nullable, so a code of 258 (256 + 2) is a
				// not-null INTEGER.
				bool Result = (FColType & 256) == 0;
				return Result;
			}

			internal bool ComputeAutoIncrement()
			{
				this.ReadTypeInformation();
				// SERIAL (6) and SERIAL8 (18) are reported as auto-increment.
				int ColType = FColType & 255;
				bool Result;
				if (ColType == 6 || ColType == 18)
				{
					Result = true;
				}
				else
				{
					Result = false;
				}
				return Result;
			}

			internal string ComputeDefaultValue()
			{
				this.ReadTypeInformation();
				// FDefaultValue is overwritten below, since ComputeLiteralValue reads the field,
				// and restored at the end. This keeps the cached raw value intact for repeated
				// calls on the same row.
				string RawDefault = FDefaultValue;
				// 'Z' matches no case, so a nil or empty default type yields null.
				char DefaultKind = 'Z';
				if (!DBXPlatformUtil.StringIsNil(FDefaultType))
				{
					string defaultType = FDefaultType;
					int length = (defaultType != null) ? defaultType.Length : 0;
					if (length > 0)
					{
						DefaultKind = FDefaultType[0];
					}
				}
				switch (DefaultKind)
				{
				case 'C':
					// For types other than DATETIME and INTERVAL the qualifier is null, and C#
					// concatenation then gives just "CURRENT ".
					FDefaultValue = "CURRENT " + ComputeTypeQualifier();
					break;
				case 'L':
					if (!DBXPlatformUtil.StringIsNil(FDefaultValue))
					{
						FDefaultValue = ComputeLiteralValue();
					}
					break;
				case 'N':
					FDefaultValue = "NULL";
					break;
				case 'S':
					FDefaultValue = "DBSERVERNAME";
					break;
				case 'T':
					FDefaultValue = "TODAY";
					break;
				case 'U':
					FDefaultValue = "USER";
					break;
				default:
					FDefaultValue = null;
					break;
				}
				string DefaultResult = FDefaultValue;
				FDefaultValue = RawDefault;
				return DefaultResult;
			}

			/// <summary>
			/// Does not call ReadTypeInformation; callers must already have loaded the row's type
			/// fields.
			/// </summary>
			internal string ComputeTypeQualifier()
			{
				int ColType = FColType & 255;
				string result;
				if (ColType == 10 || ColType == 14)
				{
					// Bits 4-7 of the length give the start field and bits 0-3 the end field, so a
					// low byte of 0x4A gives "DAY TO SECOND".
					int fieldQualifier = (FColLength & 240) >> 4;
					int fieldQualifier2 = FColLength & 15;
					result = this.GetQualifier(fieldQualifier) + " TO " + this.GetQualifier(fieldQualifier2);
				}
				else
				{
					result = null;
				}
				return result;
			}

			internal string GetQualifier(int FieldQualifier)
			{
				string Result = null;
				switch (FieldQualifier)
				{
				case 0:
					Result = "YEAR";
					break;
				case 2:
					Result = "MONTH";
					break;
				case 4:
					Result = "DAY";
					break;
				case 6:
					Result = "HOUR";
					break;
				case 8:
					Result = "MINUTE";
					break;
				case 10:
					Result = "SECOND";
					break;
				default:
					// Codes of 11 and above become FRACTION(n - 10), so 13 gives FRACTION(3); odd
					// codes below 11 and negative codes yield null.
					if (FieldQualifier >= 11)
					{
						Result = "FRACTION(" + SysUtils.IntToStr(FieldQualifier - 10) + ")";
					}
					break;
				}
				return Result;
			}

			internal string ComputeLiteralValue()
			{
				string text = FDefaultValue;
				int ColType = FColType & 255;
				switch (ColType)
				{
				// Character types are quoted as they stand.
				case 0:
				case 13:
				case 15:
				case 16:
					text = "'" + text + "'";
					break;
				default:
				{
					// Other types drop everything up to the first space and trim the rest, so "1
					// 12.5" gives "12.5"; with no space the default becomes null.
					int SpaceIndex = text.IndexOf(' ');
					if (SpaceIndex < 0)
					{
						text = null;
					}
					else
					{
						text = SysUtils.Trim(text.Substring(SpaceIndex + 1));
						switch (ColType)
						{
						// DATE and the opaque codes 40 and 41 are quoted.
						case 7:
						case 40:
						case 41:
							text = "'" + text + "'";
							break;
						case 10:
						case 14:
						{
							// DATETIME and INTERVAL are rebuilt as the type name, the value in
							// parentheses and the qualifier, e.g. "DATETIME (x) YEAR TO DAY".
							string TypeName = (ColType == 14) ? IntervalTypename : FReader.AllDataTypes[ColType].TypeName;
							text = TypeName + " (" + text + ") " + ComputeTypeQualifier();
							break;
						}
						}
					}
					break;
				}
				}
				return text;
			}
		}
	}
}
