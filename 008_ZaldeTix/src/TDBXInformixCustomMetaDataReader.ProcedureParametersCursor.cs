/*
 * Turns Informix procedure source into parameter rows. Next reads the numbered text rows of one
 * procedure from the wrapped storage into a buffer until the line numbers stop rising. It then has
 * the reader parse that text into FParams and hands out the parameters one at a time, skipping
 * those that fail the name filter. The cached procedure columns and the current FParameter feed
 * IsNull and the typed getters. When the storage runs out, it is closed and freed, so every later
 * Next returns false.
 */
using System;
using System.Collections;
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
		/// <summary>
		/// Rebuilds each procedure's full source from its numbered text rows, parses it, and
		/// returns one row per parameter, filtered by name when one is given.
		/// </summary>
		public class TDBXInformixProcedureParametersCursor : TDBXBaseMetaDataReader.TDBXSanitizedTableCursor
		{
			internal TDBXInformixCustomMetaDataReader FReader;
			internal string FParameterName;
			/// <summary>
			/// Position in FParams of the current parameter; ComputeParams resets it to 0 and Next
			/// increments it before each search.
			/// </summary>
			internal int FParameterIndex;
			internal ArrayList FParams;
			internal TDBXInformixCustomMetaDataReader.TDBXInformixParameter FParameter;
			internal TDBXTableStorage FCursor;
			internal StringBuilder FBuffer;
			/// <summary>
			/// True while the wrapped storage stands on a row; once false, the next outer pass ends
			/// the cursor.
			/// </summary>
			internal bool FBeforeEnd;
			/// <summary>
			/// Set until the first Next has moved the storage onto its first row.
			/// </summary>
			internal bool FBeforeFirst;
			internal string FProcedureType;
			/// <summary>
			/// Null flags and names are taken from the first source row of the current procedure
			/// and repeated on each of its parameter rows.
			/// </summary>
			internal bool FIsCatalogNameNull;
			internal bool FIsSchemaNameNull;
			internal bool FIsProcedureNameNull;
			internal string FCatalogName;
			internal string FSchemaName;
			internal string FProcedureName;
			/// <summary>
			/// Same column that Next reads as the source line number.
			/// </summary>
			internal const byte LineNumberOrdinal = 6;

			public TDBXInformixProcedureParametersCursor([In] TDBXInformixCustomMetaDataReader Reader, TDBXColumnDescriptor[] Columns, [In] string Parameter, TDBXTableStorage Cursor) : base(Reader.FContext, 15, "ProcedureParameters", Columns, null)
			{
				FReader = Reader;
				FParameterName = Parameter;
				FParams = new ArrayList();
				FCursor = Cursor;
				FBuffer = new StringBuilder();
				// The storage is advanced only inside Next, so the first call must step onto the
				// first row.
				FBeforeFirst = true;
			}

			public override void Dispose()
			{
				// Disposed_ makes a second Dispose do nothing.
				if (!Disposed_)
				{
					// Close frees the wrapped storage before the buffer and parameter list are
					// released.
					Close();
					if (FParams != null)
					{
						FParams.Clear();
					}
					object Instance = FBuffer;
					SysUtils.FreeAndNil(ref Instance);
					FBuffer = (Instance as StringBuilder);
					object Instance2 = FParams;
					SysUtils.FreeAndNil(ref Instance2);
					FParams = (Instance2 as ArrayList);
					base.Dispose();
					Disposed_ = true;
				}
			}

			public override void Close()
			{
				if (FCursor != null)
				{
					FCursor.Close();
				}
				// FCursor becomes null here, which makes Next return false from then on.
				object Instance = FCursor;
				SysUtils.FreeAndNil(ref Instance);
				FCursor = (Instance as TDBXTableStorage);
			}

			/// <summary>
			/// Finishes the cached parameters of the current procedure first, then reads the next
			/// procedure's source. Each outer pass ends by resetting FParameterIndex to 0.
			/// </summary>
			public override bool Next()
			{
				if (FCursor == null)
				{
					return false;
				}
				// Moves past the parameter returned last time. On the first call FParams is empty,
				// so the loop goes straight to reading a procedure.
				FParameterIndex = checked(FParameterIndex + 1);
				for (;;)
				{
					// The rest of the current procedure's parameters are tried before any more
					// source is read. A procedure with no matching parameter simply leads to
					// another outer pass.
					while (FParameterIndex < FParams.Count)
					{
						FParameter = (FParams[FParameterIndex] as TDBXInformixCustomMetaDataReader.TDBXInformixParameter);
						// A null or empty filter matches every parameter; otherwise the comparison
						// used here decides the match.
						if (DBXPlatformUtil.StringIsNil(FParameterName) || Elrevia.Delphi.Units.System.CompareStr(FParameterName, FParameter.FName) == 0)
						{
							return true;
						}
						FParameterIndex = checked(FParameterIndex + 1);
					}
					// Clears the previous procedure's text so the new source is not appended to
					// it.
					FBuffer.Length = 0;
					if (FBeforeFirst)
					{
						// Only the first pass advances here; later passes already stand on the
						// first row of the next procedure, left there by the copy loop below.
						FBeforeEnd = FCursor.Next();
						FBeforeFirst = false;
					}
					if (!FBeforeEnd)
					{
						FCursor.Close();
						object Instance = FCursor;
						SysUtils.FreeAndNil(ref Instance);
						FCursor = (Instance as TDBXTableStorage);
						return false;
					}
					// Source rows of one procedure have rising line numbers; a number that does
					// not rise marks the start of the next procedure.
					int LineNumber = ((TDBXDefaultRowStorage)FCursor).GetAsInt32(6);
					// Starting one below the first line number lets the first row always pass the
					// rising test.
					int PreviousLineNumber = LineNumber - 1;
					FProcedureType = ((TDBXDefaultRowStorage)FCursor).GetAsString(3);
					FIsCatalogNameNull = ((TDBXDefaultRowStorage)FCursor).IsNull(0);
					FIsSchemaNameNull = ((TDBXDefaultRowStorage)FCursor).IsNull(1);
					FIsProcedureNameNull = ((TDBXDefaultRowStorage)FCursor).IsNull(2);
					if (!FIsCatalogNameNull)
					{
						FCatalogName = ((TDBXDefaultRowStorage)FCursor).GetString(0);
					}
					if (!FIsSchemaNameNull)
					{
						FSchemaName = ((TDBXDefaultRowStorage)FCursor).GetString(1);
					}
					if (!FIsProcedureNameNull)
					{
						FProcedureName = ((TDBXDefaultRowStorage)FCursor).GetString(2);
					}
					// Stops on the row that begins the next procedure, which stays current for the
					// next pass.
					while (FBeforeEnd && LineNumber > PreviousLineNumber)
					{
						FBuffer.Append(((TDBXDefaultRowStorage)FCursor).GetAsString(4));
						FBeforeEnd = FCursor.Next();
						if (FBeforeEnd)
						{
							PreviousLineNumber = LineNumber;
							LineNumber = ((TDBXDefaultRowStorage)FCursor).GetAsInt32(6);
						}
					}
					// Parses the collected text into FParams and sets FParameterIndex to 0, so the
					// while loop above starts at the first parameter.
					ComputeParams();
				}
			}

			public override bool IsNull([In] int Ordinal)
			{
				CheckColumn(Ordinal, 0);
				bool result;
				// Before any parameter has matched, every column reports null.
				if (FParameter != null)
				{
					switch (Ordinal)
					{
					case 0:
						result = FIsCatalogNameNull;
						break;
					case 1:
						result = FIsSchemaNameNull;
						break;
					case 2:
						result = FIsProcedureNameNull;
						break;
					case 3:
						result = DBXPlatformUtil.StringIsNil(FParameter.FName);
						break;
					case 4:
						result = DBXPlatformUtil.StringIsNil(FParameter.FMode);
						break;
					case 5:
						result = DBXPlatformUtil.StringIsNil(FParameter.FTypeName);
						break;
					case 6:
					// Precision, scale, ordinal and the always-true column 9 are never null.
					case 7:
					case 8:
					case 9:
						result = false;
						break;
					default:
						// Data-type-derived columns are null when the type could not be resolved.
						result = (FParameter.FDataType == null);
						break;
					}
				}
				else
				{
					result = true;
				}
				return result;
			}

			public override string GetString([In] int Ordinal)
			{
				CheckColumn(Ordinal, 26);
				string result;
				// Columns 0 to 2 come from the procedure's source row and 3 to 5 from the parsed
				// parameter; any other ordinal yields null.
				switch (Ordinal)
				{
				case 0:
					result = FCatalogName;
					break;
				case 1:
					result = FSchemaName;
					break;
				case 2:
					result = FProcedureName;
					break;
				case 3:
					result = FParameter.FName;
					break;
				case 4:
					result = FParameter.FMode;
					break;
				case 5:
					result = FParameter.FTypeName;
					break;
				default:
					result = null;
					break;
				}
				return result;
			}

			public override int GetInt32([In] int Ordinal)
			{
				CheckColumn(Ordinal, 6);
				int result;
				switch (Ordinal)
				{
				case 6:
					result = FParameter.FPrecision;
					break;
				case 7:
					result = FParameter.FScale;
					break;
				case 8:
					result = FParameter.FOrdinal;
					break;
				default:
					if (Ordinal == 10)
					{
						// Called only when IsNull(10) is false; FDataType is null for unresolved
						// types.
						result = FParameter.FDataType.DbxDataType;
					}
					else
					{
						result = 0;
					}
					break;
				}
				return result;
			}

			public override bool GetBoolean([In] int Ordinal)
			{
				CheckColumn(Ordinal, 4);
				bool result;
				switch (Ordinal)
				{
				// Column 9 is always true for every parameter row.
				case 9:
					result = true;
					break;
				// Columns 11 to 14 read FDataType, so they depend on IsNull having reported a
				// resolved type.
				case 11:
					result = FParameter.FDataType.FixedLength;
					break;
				case 12:
					result = FParameter.FDataType.Unicode;
					break;
				case 13:
					result = FParameter.FDataType.Long;
					break;
				case 14:
					result = FParameter.FDataType.Unsigned;
					break;
				default:
					result = false;
					break;
				}
				return result;
			}

			internal void ComputeParams()
			{
				string Definition = FBuffer.ToString();
				string Type = FProcedureType;
				// FReader parses the definition according to the procedure type and fills FParams.
				FReader.ParseProcedure(Definition, Type, FParams);
				FParameterIndex = 0;
			}
		}
	}
}
