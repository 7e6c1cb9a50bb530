/*
 * Reads database metadata for Sybase ASA connections. SetContext copies vendor properties into
 * flags that the read-only properties expose, so it must run before those properties are read.
 * FetchForeignKeyColumns uses the base implementation when the server version is at or above
 * "10.00.0000". For older servers it runs SqlForForeignKeyColumns and wraps the raw rows in the
 * nested cursor. That cursor replaces column 10 with a per-key column ordinal, derived by
 * comparing each row's schema, table and index id with the row before it, so rows of one key must
 * arrive consecutively.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.ComponentModel;
using Elrevia.Vcl;
using ZaldeTix;
using Elrevia.Delphi;
namespace ZaldeTix
{
	#region Delphi Class DBXSybaseASAMetaDataReader
	
	/// <summary>
	/// Delphi Class TDBXSybaseASACustomMetaDataReader
	/// </summary>
	[TUnitNameAttribute("ZaldeTix.DBXSybaseASAMetaDataReader")]
	public partial class TDBXSybaseASACustomMetaDataReader : TDBXBaseMetaDataReader {
		internal string FVendorLibPath;
		/// <summary>
		/// Each flag is true only when its vendor property equals "true" under case-sensitive
		/// CompareStr, so "True" or a missing value leaves it false.
		/// </summary>
		internal bool FSupportsNLSDataType;
		/// <summary>
		/// Delphi Field FIsServerCharsetUTF8
		/// </summary>
		internal bool FIsServerCharsetUTF8;
		internal bool FIsCharUnicode;
		#region Constants
		/// <summary>
		/// Keys passed to Context.GetVendorProperty in SetContext.
		/// </summary>
		internal const string VendorLibPathPropertyName = "VendorLibPath";
		internal const string SupportsNLSDataTypePropertyName = "SupportsNLSDataType";
		internal const string IsServerCharsetUTF8PropertyName = "IsServerCharsetUTF8";
		internal const string IsCharUnicodePropertyName = "IsCharUnicode";
		internal const string UnicodeEncodingPropertyName = "UnicodeEncoding";
		#endregion // End of Constants
		#region Methods
		
		/// <summary>
		/// Delphi Method FetchForeignKeyColumns
		/// </summary>
		public override TDBXTable FetchForeignKeyColumns([In] string Catalog, [In] string Schema, [In] string Table, [In] string ForeignKeyName, [In] string PrimaryCatalog, [In] string PrimarySchema, [In] string PrimaryTable, [In] string PrimaryKeyName)
		{
			TDBXTable Result = default;
			string[] ParameterNames = default;
			string[] ParameterValues = default;
			TDBXTable Cursor = default;
			TDBXValueType[] Columns;
			// CompareVersion returning zero or more means the server version is equal to or later
			// than the given string.
			if (CompareVersion("10.00.0000") >= 0)
			{
				Result = base.FetchForeignKeyColumns(Catalog, Schema, Table, ForeignKeyName, PrimaryCatalog, PrimarySchema, PrimaryTable, PrimaryKeyName);
			}
			else
			{
				// Names and values are matched by position, so both arrays must keep the same
				// order.
				ParameterNames = new string[8] { "CATALOG_NAME" , "SCHEMA_NAME" , "TABLE_NAME" , "FOREIGN_KEY_NAME" , "PRIMARY_CATALOG_NAME" , "PRIMARY_SCHEMA_NAME" , "PRIMARY_TABLE_NAME" , "PRIMARY_KEY_NAME" };
				ParameterValues = new string[8] { Catalog, Schema, Table, ForeignKeyName, PrimaryCatalog, PrimarySchema, PrimaryTable, PrimaryKeyName };
				Cursor = Context.ExecuteQuery(SqlForForeignKeyColumns, ParameterNames, ParameterValues);
				Columns = TDBXMetaDataCollectionColumns.CreateForeignKeyColumnsColumns();
				// The raw query cursor is wrapped so the wrapper can compute the ordinal column
				// that the query rows do not supply directly.
				Result = new TDBXSybaseASAForeignKeyColumnsCursor(this, Columns, Cursor);
			}
			return Result;
		}
		
		/// <summary>
		/// Delphi Method SetContext
		/// </summary>
		protected internal override void SetContext([In] TDBXProviderContext Context)
		{
			// The base context is set first, and the vendor properties are then read from the same
			// Context argument.
			base.SetContext(Context);
			FVendorLibPath = Context.GetVendorProperty(VendorLibPathPropertyName);
			FSupportsNLSDataType = Elrevia.Vcl.Units.SysUtils.CompareStr(Context.GetVendorProperty(SupportsNLSDataTypePropertyName), "true") == 0;
			FIsServerCharsetUTF8 = Elrevia.Vcl.Units.SysUtils.CompareStr(Context.GetVendorProperty(IsServerCharsetUTF8PropertyName), "true") == 0;
			FIsCharUnicode = Elrevia.Vcl.Units.SysUtils.CompareStr(Context.GetVendorProperty(IsCharUnicodePropertyName), "true") == 0;
		}
		#endregion // End of Methods
		#region Properties

		/// <summary>
		/// Delphi Property VendorLibPath
		/// </summary>
		[Browsable(false)]
		public string VendorLibPath
		{
			get
			{
				string Result = FVendorLibPath;
				return Result;
			}
		}
		
		/// <summary>
		/// Delphi Property SupportsNLSDataType
		/// </summary>
		[Browsable(false)]
		public bool SupportsNLSDataType
		{
			get
			{
				bool Result = FSupportsNLSDataType;
				return Result;
			}
		}
		
		/// <summary>
		/// Delphi Property IsServerCharsetUTF8
		/// </summary>
		[Browsable(false)]
		public bool IsServerCharsetUTF8
		{
			get
			{
				bool Result = FIsServerCharsetUTF8;
				return Result;
			}
		}
		
		/// <summary>
		/// Delphi Property IsCharUnicode
		/// </summary>
		[Browsable(false)]
		public bool IsCharUnicode
		{
			get
			{
				bool Result = FIsCharUnicode;
				return Result;
			}
		}
		
		/// <summary>
		/// Delphi Property DefaultCharSetUnicode
		/// </summary>
		[Browsable(false)]
		public bool DefaultCharSetUnicode
		{
			get
			{
				// Mirrors FIsServerCharsetUTF8, not FIsCharUnicode.
				bool Result = FIsServerCharsetUTF8;
				return Result;
			}
		}
		#endregion // End of Properties
		#region TDBXSybaseASAForeignKeyColumnsCursor
		
		/// <summary>
		/// Delphi Class TDBXSybaseASAForeignKeyColumnsCursor
		/// </summary>
		public partial class TDBXSybaseASAForeignKeyColumnsCursor : TDBXCustomMetaDataTable {
			/// <summary>
			/// Current-row key values; Next moves them into the matching Prev fields before each
			/// read, so the two rows can be compared.
			/// </summary>
			internal string FSchemaName;
			/// <summary>
			/// Delphi Field FPrevSchemaName
			/// </summary>
			internal string FPrevSchemaName;
			internal string FTableName;
			/// <summary>
			/// Delphi Field FPrevTableName
			/// </summary>
			internal string FPrevTableName;
			/// <summary>
			/// Holds NullIndexId (-1) when column 11 of the raw row is null.
			/// </summary>
			internal long FIndexId;
			internal long FPrevIndexId;
			/// <summary>
			/// Delphi Field FRunningOrdinal
			/// </summary>
			internal int FRunningOrdinal;
			/// <summary>
			/// Delphi Field FOrdinalValue
			/// </summary>
			internal TDBXWritableValue FOrdinalValue;
			#region Constants
			/// <summary>
			/// Same column position that Next reads the index id from.
			/// </summary>
			internal const byte ForeignkeyColumnIndexIndicator = 11;

			/// <summary>
			/// Delphi Constant NullIndexId
			/// </summary>
			internal const sbyte NullIndexId = - 1;
			#endregion // End of Constants
			#region Methods
			
			/// <summary>
			/// Delphi Method Destroy
			/// </summary>
			[TIdentifier("Destroy")]
			public override void Dispose()
			{
				if (!((TDBXValueList)this).Disposed_) 
				{
					// FreeAndNil takes a ref object, so the typed field goes through a temporary
					// and is written back after it is cleared.
					object Temp = FOrdinalValue;
					Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref Temp);
					FOrdinalValue = (TDBXWritableValue) Temp;
					base.Dispose();
					((TDBXValueList)this).Disposed_ = true;
				}
			}
			
			/// <summary>
			/// Delphi Method Next
			/// </summary>
			public override bool Next()
			{
				bool Result;
				if (FCursor.Next()) 
				{
					if (FOrdinalValue == null) 
					{
						// Created lazily on the first row, cloning the value type of the
						// underlying column 10. It calls base.GetWritableValue rather than the
						// override, which would return this still-null field.
						FOrdinalValue = TDBXValue.CreateValue(((TDBXValue)base.GetWritableValue(10)).ValueType.Clone());
					}

					// The previous key must be saved before the new row's values overwrite the
					// current fields.
					FPrevSchemaName = FSchemaName;
					FPrevTableName = FTableName;
					FPrevIndexId = FIndexId;

					// Schema and table come from columns 1 and 2 of the underlying row.
					FSchemaName = base.GetWritableValue(1).AsString;
					FTableName = base.GetWritableValue(2).AsString;
					if (((TDBXValue)FCursor[11]).IsNull())
					{
						FIndexId = NullIndexId;
					}
					else
					{
						FIndexId = FCursor[11].AsInt64;
					}

					// Example: rows keyed (S,T,5), (S,T,5), (S,U,5) yield ordinals 1, 2, 1.
					// Consecutive rows with a null index id also match each other, so the counter
					// keeps rising even though the output is null.
					if (Elrevia.Vcl.Units.SysUtils.CompareStr(FSchemaName, FPrevSchemaName) == 0 && Elrevia.Vcl.Units.SysUtils.CompareStr(FTableName, FPrevTableName) == 0 && FIndexId == FPrevIndexId)
					{
						ZaldeTix.Units.DBXPlatform.IncrAfter(ref FRunningOrdinal);
					}
					else
					{
						FRunningOrdinal = 1;
					}

					// Rows without an index id get a null ordinal rather than the running count.
					if (FIndexId != NullIndexId)
					{
						FOrdinalValue.AsInt32 = FRunningOrdinal;
					}
					else
					{
						FOrdinalValue.SetNull();
					}

					Result = true;
				}
				else 
				{
					// At end of data, the key fields and the ordinal keep their last values.
					Result = false;
				}
				return Result;
			}
			
			/// <summary>
			/// Delphi Constructor Create
			/// </summary>
			protected internal TDBXSybaseASAForeignKeyColumnsCursor([In] TDBXSybaseASACustomMetaDataReader Provider, [In] TDBXValueType[] Columns, [In] TDBXTable Cursor) : base(Provider.Context, "ForeignKeyColumns", Columns, Cursor)
			{
				FSchemaName = null;
				FTableName = null;
				// Start state before any row is read. FRunningOrdinal starts at zero, so an
				// increment on a matching first row still yields 1.
				FIndexId = TDBXSybaseASAForeignKeyColumnsCursor.NullIndexId;
			}
			
			/// <summary>
			/// Delphi Method GetWritableValue
			/// </summary>
			protected internal override TDBXWritableValue GetWritableValue([In] int Ordinal)
			{
				TDBXWritableValue Result;
				// Column 10 is answered from the computed ordinal, and every other column passes
				// through to the wrapped row.
				if (Ordinal == 10) 
				{
					Result = FOrdinalValue;
				}
				else 
				{
					Result = base.GetWritableValue(Ordinal);
				}
				return Result;
			}
			#endregion // End of Methods
			#region Constructors
			static TDBXSybaseASAForeignKeyColumnsCursor()
			{
				// Forces the unit's static initializer to run before this class is used.
				RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXSybaseASAMetaDataReader).TypeHandle);
			}
			#endregion // End of Constructors
		}
		#endregion // End of TDBXSybaseASAForeignKeyColumnsCursor
		#region Constructors
		static TDBXSybaseASACustomMetaDataReader()
		{
			// Same unit initialization, triggered when the reader class is first used.
			RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXSybaseASAMetaDataReader).TypeHandle);
		}

		/// <summary>
		/// Delphi Constructor Create
		/// </summary>
		public TDBXSybaseASACustomMetaDataReader()
		{
		}
		#endregion // End of Constructors
	}
	
	#endregion Class TDBXSybaseASACustomMetaDataReader
}
