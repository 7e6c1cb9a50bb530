/*
 * Parses a comma-separated list of table kinds into a bit mask, and supplies three cursors over
 * metadata rows. TDBXSourceTableCursor merges consecutive source rows whose line numbers keep
 * rising into one row holding the joined definition text. TDBXColumnsTableCursor passes a column
 * cursor through and serves five extra data-type columns, filled by looking up each row's type
 * name in the reader's data-type store. TDBXReservedWordsCursor presents a string array as a
 * one-column table. Each class's static constructor runs the DBXMetaDataReader unit's class
 * constructor before the class is first used.
 */
using sd = System.Data;
namespace ZaldeTix
{
	using ZaldeTix.Units;
	using Elrevia.Delphi;
  using TClass = Elrevia.Delphi.ClassReference;
	using Elrevia.Delphi.Units;
	using Elrevia.Vcl.Units;
	using System;
	using System.Data.Common;
	using System.Data.SqlClient;
	using System.Reflection;
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;
	using System.Text;
	using System.Web;
	[TUnitName("ZaldeTix.DBXMetaDataReader")]
	public partial class TDBXTableTypeParser
	{
		/// <summary>
		/// Bit flags for each recognised table kind, so the kinds combine into distinct bits below
		/// 32.
		/// </summary>
		private const int TableTypeFlag = 1;
		private const int ViewTableTypeFlag = 2;
		private const int SystemTableTypeFlag = 4;
		private const int SystemViewTableTypeFlag = 8;
		private const int SynonymTableTypeFlag = 16;
		/// <summary>
		/// Union of every flag (1+2+4+8+16 = 31); returned when the caller asks for nothing
		/// specific.
		/// </summary>
		private const int AllTableTypeFlags = 31;
		/// <summary>
		/// Each token is trimmed and matched case-sensitively against five exact names, and matches
		/// are OR-ed into the mask; for example "VIEW, SYNONYM" gives 2 | 16 = 18, and a repeated
		/// name sets the same bit again.
		/// </summary>
		public static int ParseTableTypes([In] string TableTypes)
		{
			int tempReturn71 = default(int);
			int Result = 0;
			// A nil string skips tokenizing entirely and falls through to the all-kinds default
			// below.
			if (!(DBXPlatform.StringIsNil(TableTypes)))
			{
				TDBXTokenizer Tokenizer = new TDBXTokenizer(TableTypes, ",");
				string TableType;
				while (Tokenizer.HasMoreTokens())
				{
					TableType = SysUtils.Trim(Tokenizer.NextToken());
					if (string.Equals(TableType, "TABLE"))
					{
						Result |= TableTypeFlag;
					}
					else
					{
						if (string.Equals(TableType, "SYSTEM TABLE"))
						{
							Result |= SystemTableTypeFlag;
						}
						else
						{
							if (string.Equals(TableType, "VIEW"))
							{
								Result |= ViewTableTypeFlag;
							}
							else
							{
								if (string.Equals(TableType, "SYNONYM"))
								{
									Result |= SynonymTableTypeFlag;
								}
								else if (string.Equals(TableType, "SYSTEM VIEW"))
								{
									Result |= SystemViewTableTypeFlag;
								}
								else
								{
									// Empty tokens, as in "TABLE,,VIEW" or a trailing comma, are
									// skipped; only a non-empty unrecognised name raises
									// TDBXMetaDataError with the name appended.
									if ((TableType?.Length??0) > 0)
									{
										throw new TDBXMetaDataError(DBXCommonResStrs.SUnknownTableType + TableType);
									}
								}
							}
						}
					}
				}
				// FreeAndNil takes an object by ref, so the tokenizer goes through an object
				// temporary and the cleared result is cast back.
				object tempref_Tokenizer = Tokenizer;
				SysUtils.FreeAndNil(ref tempref_Tokenizer);
				Tokenizer = tempref_Tokenizer as TDBXTokenizer;
			}
			// No recognised kind, whether from nil input or input such as ",", means every kind:
			// 31.
			if (Result == 0)
			{
				Result = AllTableTypeFlags;
			}
			tempReturn71 = Result;
			return tempReturn71;
		}
		public void Free()
		{
			TObjectHelper.Free(this);
		}
		[return: TAliasType(typeof(TClass))]
		public TClass ClassType()
		{
			return TObjectHelper.ClassType(this);
		}
		[TMethod(TMethodAttributes.MaConstructor)]
		public static string ClassName(MetaClass Self)
		{
			return TObjectHelper.ClassName(Self);
		}
		[TMethod(TMethodAttributes.MaConstructor)]
		public static bool ClassNameIs(MetaClass Self, [In] string Name)
		{
			return TObjectHelper.ClassNameIs(Self, Name);
		}
		[TMethod(TMethodAttributes.MaConstructor)]
		[return: TAliasType(typeof(TClass))]
		public static TClass ClassParent(MetaClass Self)
		{
			return TObjectHelper.ClassParent(Self);
		}
		[TMethod(TMethodAttributes.MaConstructor)]
		public static global::System.Type ClassInfo(MetaClass Self)
		{
			return TObjectHelper.ClassInfo(Self);
		}
		[TMethod(TMethodAttributes.MaConstructor)]
		public static bool InheritsFrom(MetaClass Self, TClass AClass)
		{
			return TObjectHelper.InheritsFrom(Self, AClass);
		}
		[TMethod(TMethodAttributes.MaConstructor)]
		public static MemberInfo MethodAddress(MetaClass Self, [In] string AName)
		{
			return TObjectHelper.MethodAddress(Self, AName);
		}
		[TMethod(TMethodAttributes.MaConstructor)]
		public static string MethodName(MetaClass Self, MemberInfo ACode)
		{
			return TObjectHelper.MethodName(Self, ACode);
		}
		public object FieldAddress([In] string AName)
		{
			return TObjectHelper.FieldAddress(this, AName);
		}
		public void Dispatch(ref object Message)
		{
			TObjectHelper.Dispatch(this, ref Message);
		}
		static TDBXTableTypeParser()
		{
			RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXMetaDataReader).TypeHandle);
		}
		public TDBXTableTypeParser()
		{
		}
	}
	[TUnitName("ZaldeTix.DBXMetaDataReader")]
	public partial class TDBXSourceTableCursor : TDBXCustomMetaDataTable
	{
		/// <summary>
		/// Holds the merged current row on a copy of this table's columns, so values stay readable
		/// after the source cursor has moved past them.
		/// </summary>
		internal TDBXSingleValueRow FRowStorage;
		internal StringBuilder FBuffer;
		internal int FOrdinalLineNumber;
		internal int FOrdinalDefinition;
		/// <summary>
		/// True while the source cursor sits on a row that has not been folded into an output row
		/// yet.
		/// </summary>
		internal bool FBeforeEnd;
		/// <summary>
		/// Makes the first Next advance the source cursor once, which primes the read-ahead.
		/// </summary>
		internal bool FBeforeFirst;
		public TDBXSourceTableCursor([In] TDBXProviderContext Context, [In] string MetaDataCollectionName, [In] TDBXValueType[] Columns, [In] TDBXTable Cursor, [In] int OrdinalDefinition, [In] int OrdinalLineNumber)
			: base(Context, MetaDataCollectionName, Columns, Cursor)
		{
			FOrdinalLineNumber = OrdinalLineNumber;
			FOrdinalDefinition = OrdinalDefinition;
			FRowStorage = new TDBXSingleValueRow();
			FRowStorage.Columns = this.CopyColumns();
			FBuffer = new StringBuilder();
			FBeforeFirst = true;
		}
		[TIdentifier("Destroy")]
		public override void Dispose()
		{
			if (!Disposed_)
			{
				object tempref_FRowStorage = FRowStorage;
				SysUtils.FreeAndNil(ref tempref_FRowStorage);
				FRowStorage = tempref_FRowStorage as TDBXSingleValueRow;
				object tempref_FBuffer = FBuffer;
				SysUtils.FreeAndNil(ref tempref_FBuffer);
				FBuffer = tempref_FBuffer as StringBuilder;
				base.Dispose();
				Disposed_ = true;
			}
		}
		public override bool Next()
		{
			bool tempReturn72 = default(bool);
			int ColumnIndex;
			int LastLineNumber;
			int LastColumnIndex;
			int LineNumber;
			bool Result;
			if (FBeforeFirst)
			{
				FBeforeEnd = FCursor.Next();
				FBeforeFirst = false;
			}
			if (FBeforeEnd)
			{
				LineNumber = FCursor[FOrdinalLineNumber].AsInt32;
				// Starting one below the current line number guarantees the first row of a group
				// always enters the loop.
				LastLineNumber = LineNumber - 1;
				// All other columns are copied from the first row of the group; the definition
				// column is overwritten after the loop.
				for (ColumnIndex = 0, LastColumnIndex = (FColumns != null ? FColumns.Length : 0) - 1; ColumnIndex <= LastColumnIndex; ColumnIndex++)
				{
					FRowStorage[ColumnIndex].SetValue(FCursor[ColumnIndex]);
				}
				FBuffer.Length = 0;
				while (FBeforeEnd && LineNumber > LastLineNumber)
				{
					FBuffer.Append(FCursor[FOrdinalDefinition].AsString);
					FBeforeEnd = FCursor.Next();
					if (FBeforeEnd)
					{
						LastLineNumber = LineNumber;
						LineNumber = FCursor[FOrdinalLineNumber].AsInt32;
					}
				}
				FRowStorage[FOrdinalDefinition].AsString = FBuffer.ToString();
				Result = true;
			}
			else
			{
				Result = false;
			}
			tempReturn72 = Result;
			return tempReturn72;
		}
		/// <summary>
		/// Values come from the stored row, because the source cursor has already moved to the next
		/// group.
		/// </summary>
		protected internal override TDBXWritableValue GetWritableValue([In] int Ordinal)
		{
			TDBXWritableValue Value;
			Value = FRowStorage[Ordinal];
			return Value;
		}
		static TDBXSourceTableCursor()
		{
			RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXMetaDataReader).TypeHandle);
		}
	}
	[TUnitName("ZaldeTix.DBXMetaDataReader")]
	public partial class TDBXColumnsTableCursor : TDBXDelegateTable
	{
		public TDBXColumnsTableCursor()
			: base()
		{
		}
		/// <summary>
		/// Extra ordinals and the type-name column depend on the collection: plain columns use
		/// offset 0 and ordinal 4, ProcedureParameters uses 2 and 5, PackageProcedureParameters
		/// uses 1 and 6.
		/// </summary>
		public TDBXColumnsTableCursor([In] TDBXBaseMetaDataReader Reader, [In] bool CheckBase, [In] TDBXTable Cursor)
			: base()
		{
			int ColumnIndex;
			int LastColumnIndex;
			TDBXValueType[] TypeColumns;
			this.Table = Cursor;
			FDataTypeHash = Reader.DataTypeHash;
			FReader = Reader;
			FCheckBase = CheckBase;
			FOrdinalOffset = 0;
			FOrdinalTypeName = 4;
			if (string.Equals(DBXTableName, "ProcedureParameters"))
			{
				FOrdinalOffset = 2;
				FOrdinalTypeName = 5;
			}
			else
			{
				if (string.Equals(DBXTableName, "PackageProcedureParameters"))
				{
					FOrdinalOffset = 1;
					FOrdinalTypeName = 6;
				}
			}
			// The five data-type columns are cloned from source ordinals 12-offset through
			// 16-offset; with offset 2 those are ordinals 10 to 14.
			TypeColumns = new TDBXValueType[5];
			for (ColumnIndex = 0, LastColumnIndex = (TypeColumns != null ? TypeColumns.Length : 0) - 1; ColumnIndex <= LastColumnIndex; ++ColumnIndex)
			{
				TypeColumns[ColumnIndex] = Cursor.Columns[ColumnIndex + 12 - FOrdinalOffset].Clone();
			}
			FDataTypesRow = new TDBXSingleValueRow();
			FDataTypesRow.Columns = TypeColumns;
		}
		[TIdentifier("Destroy")]
		public override void Dispose()
		{
			if (!Disposed_)
			{
				object tempref_FDataTypesRow = FDataTypesRow;
				SysUtils.FreeAndNil(ref tempref_FDataTypesRow);
				FDataTypesRow = tempref_FDataTypesRow as TDBXSingleValueRow;
				base.Dispose();
				Disposed_ = true;
			}
		}
		public override bool Next()
		{
			bool tempReturn73 = default(bool);
			bool Result;
			Result = base.Next();
			if (Result)
			{
				// An unknown type name yields null, and the extra columns are then reset to 0 and
				// false so no values carry over from the previous row.
				FDataType = FDataTypeHash[base.GetWritableValue(FOrdinalTypeName).AsString] as TDBXDataTypeDescription;
				if (FDataType == null)
				{
					FDataTypesRow[0].AsInt32 = 0;
					FDataTypesRow[1].AsBoolean = false;
					FDataTypesRow[2].AsBoolean = false;
					FDataTypesRow[3].AsBoolean = false;
					FDataTypesRow[4].AsBoolean = false;
				}
				else
				{
					FDataTypesRow[0].AsInt32 = FDataType.DbxDataType;
					FDataTypesRow[1].AsBoolean = FDataType.FixedLength;
					FDataTypesRow[2].AsBoolean = FDataType.Unicode;
					FDataTypesRow[3].AsBoolean = FDataType.Long;
					FDataTypesRow[4].AsBoolean = FDataType.Unsigned;
				}
			}
			tempReturn73 = Result;
			return tempReturn73;
		}
		/// <summary>
		/// Ordinals at or above 12-offset map onto the five-value data-type row; with offset 2,
		/// ordinal 10 reads FDataTypesRow[0] and ordinal 14 reads FDataTypesRow[4].
		/// </summary>
		protected internal override TDBXWritableValue GetWritableValue([In] int Ordinal)
		{
			TDBXWritableValue Value;
			if (Ordinal + FOrdinalOffset >= 12)
			{
				Value = FDataTypesRow[Ordinal - (12 - FOrdinalOffset)];
			}
			else
			{
				Value = base.GetWritableValue(Ordinal);
			}
			return Value;
		}
		protected internal int FOrdinalOffset;
		protected internal int FOrdinalTypeName;
		protected internal TDBXBaseMetaDataReader FReader;
		protected internal TDBXObjectStore FDataTypeHash;
		protected internal TDBXDataTypeDescription FDataType;
		protected internal bool FCheckBase;
		internal TDBXSingleValueRow FDataTypesRow;
		static TDBXColumnsTableCursor()
		{
			RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXMetaDataReader).TypeHandle);
		}
	}
	[TUnitName("ZaldeTix.DBXMetaDataReader")]
	public partial class TDBXReservedWordsCursor : TDBXTable
	{
		/// <summary>
		/// Starts at -1, so the first Next moves to index 0 and loads the first keyword into the
		/// row.
		/// </summary>
		protected internal int FRowIndex;
		public TDBXReservedWordsCursor([In] TDBXPlatformTypeNames TypeNames, [In] TDBXValueType[] Columns, [In] string[] Keywords)
			: base(null)
		{
			FTypeNames = TypeNames;
			FKeywords = Keywords;
			FReservedRow = new TDBXSingleValueRow();
			FReservedRow.Columns = Columns;
			FRowIndex = -1;
		}
		public override int GetOrdinal([In] string Name)
		{
			int tempReturn74 = default(int);
			int Result;
			Result = FReservedRow.GetOrdinal(Name);
			tempReturn74 = Result;
			return tempReturn74;
		}
		[TIdentifier("Destroy")]
		public override void Dispose()
		{
			if (!Disposed_)
			{
				object tempref_FReservedRow = FReservedRow;
				SysUtils.FreeAndNil(ref tempref_FReservedRow);
				FReservedRow = tempref_FReservedRow as TDBXSingleValueRow;
				FKeywords = null;
				base.Dispose();
				Disposed_ = true;
			}
		}
		/// <summary>
		/// Sets the position to 0 and reports whether the array has any keywords; it does not write
		/// a value into the row.
		/// </summary>
		public override bool First()
		{
			bool tempReturn75 = default(bool);
			bool Result;
			FRowIndex = 0;
			Result = FRowIndex < (FKeywords != null ? FKeywords.Length : 0);
			tempReturn75 = Result;
			return tempReturn75;
		}
		/// <summary>
		/// Each call advances one keyword and writes it into column 0; past the last keyword it
		/// returns false and leaves the row unchanged.
		/// </summary>
		public override bool Next()
		{
			bool tempReturn76 = default(bool);
			bool Result;
			FRowIndex++;
			if (FRowIndex < (FKeywords != null ? FKeywords.Length : 0))
			{
				FReservedRow[0].AsString = FKeywords[FRowIndex];
				Result = true;
			}
			else
			{
				Result = false;
			}
			tempReturn76 = Result;
			return tempReturn76;
		}
		public override bool InBounds()
		{
			bool tempReturn77 = default(bool);
			bool Result;
			Result = FRowIndex < (FKeywords != null ? FKeywords.Length : 0);
			tempReturn77 = Result;
			return tempReturn77;
		}
		public override void Close()
		{
		}
		protected internal override string GetDBXTableName()
		{
			string tempReturn78 = default(string);
			string Result;
			Result = "ReservedWords";
			tempReturn78 = Result;
			return tempReturn78;
		}
		protected internal override TDBXValueType[] GetColumns()
		{
			TDBXValueType[] tempReturn79 = default(TDBXValueType[]);
			TDBXValueType[] Result;
			Result = FReservedRow.Columns;
			tempReturn79 = Result;
			return tempReturn79;
		}
		/// <summary>
		/// Reading before the first Next raises SMustCallNextFirst, and reading past the last
		/// keyword raises SPastEndOfCursor; a null keyword array counts as empty.
		/// </summary>
		protected internal override TDBXWritableValue GetWritableValue([In] int Ordinal)
		{
			TDBXWritableValue tempReturn80 = default(TDBXWritableValue);
			TDBXWritableValue Value;
			if (FRowIndex < 0)
			{
				throw new TDBXMetaDataError(DBXCommonResStrs.SMustCallNextFirst);
			}
			if (FRowIndex >= (FKeywords != null ? FKeywords.Length : 0))
			{
				throw new TDBXMetaDataError(DBXCommonResStrs.SPastEndOfCursor);
			}
			Value = FReservedRow[Ordinal];
			tempReturn80 = Value;
			return tempReturn80;
		}
		protected internal TDBXPlatformTypeNames FTypeNames;
		protected internal string[] FKeywords;
		internal TDBXSingleValueRow FReservedRow;
		static TDBXReservedWordsCursor()
		{
			RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXMetaDataReader).TypeHandle);
		}
	}
}
