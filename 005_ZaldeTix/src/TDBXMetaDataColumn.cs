/*
 * Describes database columns and foreign keys as in-memory metadata objects that can be written
 * into table storages. TDBXMetaDataColumn keeps every column attribute in its own fields.
 * CopyColumnToTableStorage copies them onto the current row of a columns storage, and the small
 * subclasses preset the data type and length flags for common column kinds. TDBXMetaDataForeignKey
 * owns two storages: one row describing the key itself, and one row per column pair added through
 * AddReference. Reading ForeignKeyColumnsStorage stamps the primary catalog, schema and table
 * names onto every column row at that moment, so set those names first; Dispose frees both
 * storages.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using TClass = Elrevia.Delphi.ClassReference;
using Elrevia.Vcl.Units;


namespace ZaldeTix
{
	[TUnitName("ZaldeTix.DBXMetaDataProvider")]
	public partial class TDBXMetaDataColumn
	{
		/// <summary>
		/// Column attributes start at the field defaults (null strings, zero numbers, false flags),
		/// except FNullable, which the parameterless constructor sets to true.
		/// </summary>
		internal String FColumnName;
		internal String FDefaultValue;
		internal int FDataType;
		internal int FPrecision;
		internal int FScale;
		internal int FMaxInline;
		internal bool FUnsigned;
		internal bool FAutoIncrement;
		internal bool FNullable;
		internal bool FFixedLength;
		internal bool FUnicodeString;
		internal bool FBlob;
		
		/// <summary>
		/// Every subclass chains to this constructor, so each typed column starts out nullable
		/// unless a caller later sets Nullable to false.
		/// </summary>
		public TDBXMetaDataColumn() : base()
		{
			FNullable = true;
		}
		
		/// <summary>
		/// Copies all twelve fields one by one. A null Column throws NullReferenceException on the
		/// first read.
		/// </summary>
		public TDBXMetaDataColumn([In] TDBXMetaDataColumn Column) : base()
		{
			FColumnName = Column.FColumnName;
			FDefaultValue = Column.FDefaultValue;
			FDataType = Column.FDataType;
			FPrecision = Column.FPrecision;
			FScale = Column.FScale;
			FMaxInline = Column.FMaxInline;
			FUnsigned = Column.FUnsigned;
			FAutoIncrement = Column.FAutoIncrement;
			FNullable = Column.FNullable;
			FFixedLength = Column.FFixedLength;
			FUnicodeString = Column.FUnicodeString;
			FBlob = Column.FBlob;
		}
		
		/// <summary>
		/// Writes into whatever row Columns is positioned on. This method calls no Insert or Post,
		/// so the caller must prepare the row beforehand and commit it afterwards. Some names
		/// differ between the two sides: FBlob goes to Long, FDataType to DbxDataType and
		/// FUnicodeString to Unicode.
		/// </summary>
		public void CopyColumnToTableStorage([In] TDBXColumnsTableStorage Columns)
		{
			Columns.ColumnName = FColumnName;
			Columns.Precision = FPrecision;
			Columns.Scale = FScale;
			Columns.DefaultValue = FDefaultValue;
			Columns.Long = FBlob;
			Columns.Nullable = FNullable;
			Columns.AutoIncrement = FAutoIncrement;
			Columns.MaxInline = FMaxInline;
			Columns.DbxDataType = FDataType;
			Columns.FixedLength = FFixedLength;
			Columns.Unicode = FUnicodeString;
			Columns.Unsigned = FUnsigned;
		}
		
		[Browsable(false)]
		public bool AutoIncrement
		{
			get { return FAutoIncrement; }
			set { FAutoIncrement = value; }
		}
		
		[Browsable(false)]
		public String ColumnName
		{
			get { return FColumnName; }
			set { FColumnName = value; }
		}
		
		[Browsable(false)]
		public String DefaultValue
		{
			get { return FDefaultValue; }
			set { FDefaultValue = value; }
		}
		
		[Browsable(false)]
		public bool FixedLength
		{
			get { return FFixedLength; }
			set { FFixedLength = value; }
		}
		
		[Browsable(false)]
		public int MaxInline
		{
			get { return FMaxInline; }
			set { FMaxInline = value; }
		}
		
		[Browsable(false)]
		public bool Nullable
		{
			get { return FNullable; }
			set { FNullable = value; }
		}
		
		/// <summary>
		/// Long is the public name for the FBlob flag.
		/// </summary>
		[Browsable(false)]
		public bool Long
		{
			get { return FBlob; }
			set { FBlob = value; }
		}
		
		[Browsable(false)]
		public int Precision
		{
			get { return FPrecision; }
			set { FPrecision = value; }
		}
		
		[Browsable(false)]
		public int Scale
		{
			get { return FScale; }
			set { FScale = value; }
		}
		
		[Browsable(false)]
		public int DataType
		{
			get { return FDataType; }
			set { FDataType = value; }
		}
		
		/// <summary>
		/// The flag can only be read through UnicodeString and only written through the set-only
		/// UnicodeChar; both use FUnicodeString.
		/// </summary>
		[Browsable(false)]
		public bool UnicodeString
		{
			get { return FUnicodeString; }
		}
		
		[Browsable(false)]
		public bool UnicodeChar
		{
			set { FUnicodeString = value; }
		}
		
		[Browsable(false)]
		public bool Unsigned
		{
			get { return FUnsigned; }
			set { FUnsigned = value; }
		}
		
		/// <summary>
		/// This method and the ones below it only forward to TObjectHelper, passing either this
		/// instance or the given class reference.
		/// </summary>
		public void Free()
		{
			TObjectHelper.Free(this);
		}
		
		public TClass ClassType()
		{
			return TObjectHelper.ClassType(this);
		}
		
		[TMethod(4)]
		public static String ClassName(TClass Self)
		{
			return TObjectHelper.ClassName(Self);
		}
		
		[TMethod(4)]
		public static bool ClassNameIs(TClass Self, [In] String Name)
		{
			return TObjectHelper.ClassNameIs(Self, Name);
		}
		
		[TMethod(4)]
		public static TClass ClassParent(TClass Self)
		{
			return TObjectHelper.ClassParent(Self);
		}
		
		[TMethod(4)]
		public static Type ClassInfo(TClass Self)
		{
			return TObjectHelper.ClassInfo(Self);
		}
		
		[TMethod(4)]
		public static bool InheritsFrom(TClass Self, TClass AClass)
		{
			return TObjectHelper.InheritsFrom(Self, AClass);
		}
		
		[TMethod(4)]
		public static System.Reflection.MemberInfo MethodAddress(TClass Self, [In] String AName)
		{
			return TObjectHelper.MethodAddress(Self, AName);
		}
		
		[TMethod(4)]
		public static String MethodName(TClass Self, System.Reflection.MemberInfo ACode)
		{
			return TObjectHelper.MethodName(Self, ACode);
		}
		
		public Object FieldAddress([In] String AName)
		{
			return TObjectHelper.FieldAddress(this, AName);
		}
		
		public void Dispatch(ref Object Message)
		{
			TObjectHelper.Dispatch(this, ref Message);
		}
	}
	
	/// <summary>
	/// Each typed subclass sets DataType and ColumnName through the public properties and leaves
	/// every other attribute at the base defaults, so it stays nullable, signed and not
	/// auto-increment.
	/// </summary>
	[TUnitName("ZaldeTix.DBXMetaDataProvider")]
	public class TDBXInt8Column : TDBXMetaDataColumn
	{
		public TDBXInt8Column([In] String InName) : base()
		{
			DataType = TDBXDataTypes.Int8Type;
			ColumnName = InName;
		}
	}
	
	[TUnitName("ZaldeTix.DBXMetaDataProvider")]
	public class TDBXInt64Column : TDBXMetaDataColumn
	{
		public TDBXInt64Column([In] String InName) : base()
		{
			DataType = TDBXDataTypes.Int64Type;
			ColumnName = InName;
		}
	}
	
	[TUnitName("ZaldeTix.DBXMetaDataProvider")]
	public class TDBXInt32Column : TDBXMetaDataColumn
	{
		public TDBXInt32Column([In] String InName) : base()
		{
			DataType = TDBXDataTypes.Int32Type;
			ColumnName = InName;
		}
	}
	
	[TUnitName("ZaldeTix.DBXMetaDataProvider")]
	public class TDBXInt16Column : TDBXMetaDataColumn
	{
		public TDBXInt16Column([In] String InName) : base()
		{
			DataType = TDBXDataTypes.Int16Type;
			ColumnName = InName;
		}
	}
	
	[TUnitName("ZaldeTix.DBXMetaDataProvider")]
	public class TDBXDoubleColumn : TDBXMetaDataColumn
	{
		public TDBXDoubleColumn([In] String InName) : base()
		{
			DataType = TDBXDataTypes.DoubleType;
			ColumnName = InName;
		}
	}
	
	[TUnitName("ZaldeTix.DBXMetaDataProvider")]
	public class TDBXDecimalColumn : TDBXMetaDataColumn
	{
		/// <summary>
		/// Stores the value as BcdType with the caller's precision and scale; for example,
		/// InPrecision 10 and InScale 2 give Precision = 10 and Scale = 2 in the copied storage
		/// row.
		/// </summary>
		public TDBXDecimalColumn([In] String InName, [In] int InPrecision, [In] int InScale) : base()
		{
			DataType = TDBXDataTypes.BcdType;
			ColumnName = InName;
			Precision = InPrecision;
			Scale = InScale;
		}
	}
	
	[TUnitName("ZaldeTix.DBXMetaDataProvider")]
	public class TDBXDateColumn : TDBXMetaDataColumn
	{
		public TDBXDateColumn([In] String InName) : base()
		{
			DataType = TDBXDataTypes.DateType;
			ColumnName = InName;
		}
	}
	
	[TUnitName("ZaldeTix.DBXMetaDataProvider")]
	public class TDBXBooleanColumn : TDBXMetaDataColumn
	{
		public TDBXBooleanColumn([In] String InName) : base()
		{
			DataType = TDBXDataTypes.BooleanType;
			ColumnName = InName;
		}
	}
	
	[TUnitName("ZaldeTix.DBXMetaDataProvider")]
	public class TDBXBinaryLongColumn : TDBXMetaDataColumn
	{
		/// <summary>
		/// Blob column with Long set and Precision fixed at 80000 no matter what is stored.
		/// </summary>
		public TDBXBinaryLongColumn([In] String Name) : base()
		{
			DataType = TDBXDataTypes.BlobType;
			Long = true;
			ColumnName = Name;
			Precision = 80000;
		}
	}
	
	[TUnitName("ZaldeTix.DBXMetaDataProvider")]
	public class TDBXBinaryColumn : TDBXMetaDataColumn
	{
		/// <summary>
		/// Fixed-length byte column whose length the caller supplies as InPrecision.
		/// </summary>
		public TDBXBinaryColumn([In] String InName, [In] int InPrecision) : base()
		{
			DataType = TDBXDataTypes.BytesType;
			FixedLength = true;
			ColumnName = InName;
			Precision = InPrecision;
			FixedLength = true;
		}
	}
	
	[TUnitName("ZaldeTix.DBXMetaDataProvider")]
	public class TDBXAnsiVarCharColumn : TDBXMetaDataColumn
	{
		/// <summary>
		/// Variable-length ANSI string; Long and FixedLength are set to false explicitly, even
		/// though a fresh column already holds those values.
		/// </summary>
		public TDBXAnsiVarCharColumn([In] String Name, [In] int InPrecision) : base()
		{
			DataType = TDBXDataTypes.AnsiStringType;
			Long = false;
			FixedLength = false;
			ColumnName = Name;
			Precision = InPrecision;
		}
	}
	
	[TUnitName("ZaldeTix.DBXMetaDataProvider")]
	public class TDBXAnsiLongColumn : TDBXMetaDataColumn
	{
		/// <summary>
		/// Long ANSI text uses the same AnsiStringType as the short kinds; only Long = true and the
		/// fixed Precision of 80000 tell it apart.
		/// </summary>
		public TDBXAnsiLongColumn([In] String Name) : base()
		{
			DataType = TDBXDataTypes.AnsiStringType;
			Long = true;
			ColumnName = Name;
			Precision = 80000;
		}
	}
	
	[TUnitName("ZaldeTix.DBXMetaDataProvider")]
	public class TDBXAnsiCharColumn : TDBXMetaDataColumn
	{
		/// <summary>
		/// Fixed-length ANSI string column, with its length given by InPrecision.
		/// </summary>
		public TDBXAnsiCharColumn([In] String Name, [In] int InPrecision) : base()
		{
			DataType = TDBXDataTypes.AnsiStringType;
			Long = false;
			FixedLength = true;
			ColumnName = Name;
			Precision = InPrecision;
		}
	}

	[TUnitName("ZaldeTix.DBXMetaDataProvider")]
	public partial class TDBXMetaDataForeignKey : IDisposable
	{
		/// <summary>
		/// Disposed_ guards Dispose, so a second call does nothing instead of freeing the storages
		/// again.
		/// </summary>
		protected internal bool Disposed_;
		/// <summary>
		/// FForeignkey holds the one row created in the constructor. FColumns gains one row per
		/// AddReference call.
		/// </summary>
		internal TDBXForeignKeysTableStorage FForeignkey;
		internal TDBXForeignKeyColumnsTableStorage FColumns;
		internal String FPrimaryCatalogName;
		internal String FPrimarySchemaName;
		internal String FPrimaryTableName;
		/// <summary>
		/// Counts the references added so far; each one becomes the ordinal of the next row, so the
		/// first reference gets ordinal 1.
		/// </summary>
		internal int FColumnCount;
		
		/// <summary>
		/// Inserting and posting a row right away gives the CatalogName, SchemaName, TableName and
		/// ForeignKeyName properties a row to read and write from the moment the object exists.
		/// </summary>
		public TDBXMetaDataForeignKey() : base()
		{
			FForeignkey = new TDBXForeignKeysTableStorage();
			FColumns = new TDBXForeignKeyColumnsTableStorage();
			FForeignkey.Insert();
			FForeignkey.Post();
		}
		
		[TIdentifier("Destroy")]
		public virtual void Dispose()
		{
			if (!Disposed_)
			{
				{
					var hack_0 = (object)(FForeignkey);
					SysUtils.FreeAndNil(ref hack_0);
					FForeignkey = (TDBXForeignKeysTableStorage)hack_0;
				}
				{
					var hack_1 = (object)(FColumns);
					SysUtils.FreeAndNil(ref hack_1);
					FColumns = (TDBXForeignKeyColumnsTableStorage)hack_1;
				}
				Disposed_ = true;
			}
		}
		
		/// <summary>
		/// References is a flat list of pairs, a foreign column followed by its primary column. For
		/// example, ("Orders", "Customers", "FK1", "CustId", "Id", "Region", "Region") calls
		/// AddReference twice, giving ordinals 1 and 2. A null list adds nothing. An odd count
		/// throws IndexOutOfRangeException when the last element is paired. The loop walks a clone
		/// of the array.
		/// </summary>
		public TDBXMetaDataForeignKey([In] String InForeignTableName, [In] String InPrimaryTableName, [In] String InForeignKeyName, params String[] References) : this()
		{
			if (References != null)
				References = (String[])References.Clone();
			// The this() call has already run, so the foreign key row exists before these setters
			// write to it.
			TableName = InForeignTableName;
			PrimaryTableName = InPrimaryTableName;
			ForeignKeyName = InForeignKeyName;
			{
				int _is = 0;
				while (_is < (References != null ? References.Length : 0))
				{
					AddReference(References[_is], References[_is + 1]);
					_is += 2;
				}
			}
		}
		
		/// <summary>
		/// The counter is incremented before the row is inserted, so the rows carry ordinals 1, 2,
		/// 3 in the order of the calls. Duplicate column names are not checked, and each call
		/// appends a new row.
		/// </summary>
		public void AddReference([In] String ColumnName, [In] String ColumnNameInPrimaryTable)
		{
			FColumnCount++;
			((TDBXDelegateTable)FColumns).Insert();
			FColumns.ColumnOrdinal = FColumnCount;
			FColumns.ColumnName = ColumnName;
			FColumns.PrimaryColumnName = ColumnNameInPrimaryTable;
			((TDBXDelegateTable)FColumns).Post();
		}
		
		/// <summary>
		/// Walks every column row and overwrites its primary catalog, schema and table with the
		/// current field values, then returns the same storage. Each read repeats the stamping, so
		/// names changed later only appear after another read. The loop ends with the cursor past
		/// the last row, where InBounds is false.
		/// </summary>
		protected internal TDBXForeignKeyColumnsTableStorage GetForeignKeyColumnsStorage()
		{
			((TDBXDelegateTable)FColumns).First();
			while (((TDBXDelegateTable)FColumns).InBounds())
			{
				FColumns.PrimaryCatalogName = FPrimaryCatalogName;
				FColumns.PrimarySchemaName = FPrimarySchemaName;
				FColumns.PrimaryTableName = FPrimaryTableName;
				((TDBXDelegateTable)FColumns).Next();
			}
			return FColumns;
		}
		
		/// <summary>
		/// These accessors read and write the single row in FForeignkey; they keep no state of
		/// their own.
		/// </summary>
		protected internal String GetCatalogName()
		{
			return FForeignkey.CatalogName;
		}
		
		protected internal void SetCatalogName([In] String CatalogName)
		{
			FForeignkey.CatalogName = CatalogName;
		}
		
		protected internal String GetSchemaName()
		{
			return FForeignkey.SchemaName;
		}
		
		protected internal void SetSchemaName([In] String SchemaName)
		{
			FForeignkey.SchemaName = SchemaName;
		}
		
		protected internal String GetTableName()
		{
			return FForeignkey.TableName;
		}
		
		protected internal void SetTableName([In] String TableName)
		{
			FForeignkey.TableName = TableName;
		}
		
		protected internal String GetForeignKeyName()
		{
			return FForeignkey.ForeignKeyName;
		}
		
		protected internal void SetForeignKeyName([In] String ForeignKeyName)
		{
			FForeignkey.ForeignKeyName = ForeignKeyName;
		}
		
		[Browsable(false)]
		public TDBXForeignKeysTableStorage ForeignKeysStorage
		{
			get { return FForeignkey; }
		}
		
		[Browsable(false)]
		public TDBXForeignKeyColumnsTableStorage ForeignKeyColumnsStorage
		{
			get { return GetForeignKeyColumnsStorage(); }
		}
		
		[Browsable(false)]
		public String CatalogName
		{
			get { return GetCatalogName(); }
			[param: In]
			set { SetCatalogName(value); }
		}
		
		[Browsable(false)]
		public String SchemaName
		{
			get { return GetSchemaName(); }
			[param: In]
			set { SetSchemaName(value); }
		}
		
		[Browsable(false)]
		public String TableName
		{
			get { return GetTableName(); }
			[param: In]
			set { SetTableName(value); }
		}
		
		[Browsable(false)]
		public String ForeignKeyName
		{
			get { return GetForeignKeyName(); }
			[param: In]
			set { SetForeignKeyName(value); }
		}
		
		/// <summary>
		/// The primary-side names live only in fields until GetForeignKeyColumnsStorage copies them
		/// into the column rows.
		/// </summary>
		[Browsable(false)]
		public String PrimaryCatalogName
		{
			get { return FPrimaryCatalogName; }
			set { FPrimaryCatalogName = value; }
		}
		
		[Browsable(false)]
		public String PrimarySchemaName
		{
			get { return FPrimarySchemaName; }
			set { FPrimarySchemaName = value; }
		}
		
		[Browsable(false)]
		public String PrimaryTableName
		{
			get { return FPrimaryTableName; }
			set { FPrimaryTableName = value; }
		}
		
		/// <summary>
		/// Like the column class, these members only forward to TObjectHelper.
		/// </summary>
		public void Free()
		{
			TObjectHelper.Free(this);
		}
		
		public TClass ClassType()
		{
			return TObjectHelper.ClassType(this);
		}
		
		[TMethod(4)]
		public static String ClassName(TClass Self)
		{
			return TObjectHelper.ClassName(Self);
		}
		
		[TMethod(4)]
		public static bool ClassNameIs(TClass Self, [In] String Name)
		{
			return TObjectHelper.ClassNameIs(Self, Name);
		}
		
		[TMethod(4)]
		public static TClass ClassParent(TClass Self)
		{
			return TObjectHelper.ClassParent(Self);
		}
		
		[TMethod(4)]
		public static Type ClassInfo(TClass Self)
		{
			return TObjectHelper.ClassInfo(Self);
		}
		
		[TMethod(4)]
		public static bool InheritsFrom(TClass Self, TClass AClass)
		{
			return TObjectHelper.InheritsFrom(Self, AClass);
		}
		
		[TMethod(4)]
		public static System.Reflection.MemberInfo MethodAddress(TClass Self, [In] String AName)
		{
			return TObjectHelper.MethodAddress(Self, AName);
		}
		
		[TMethod(4)]
		public static String MethodName(TClass Self, System.Reflection.MemberInfo ACode)
		{
			return TObjectHelper.MethodName(Self, ACode);
		}
		
		public Object FieldAddress([In] String AName)
		{
			return TObjectHelper.FieldAddress(this, AName);
		}
		
		public void Dispatch(ref Object Message)
		{
			TObjectHelper.Dispatch(this, ref Message);
		}
	}
}
