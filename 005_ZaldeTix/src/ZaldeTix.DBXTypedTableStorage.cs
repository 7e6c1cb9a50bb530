/*
 * Six typed wrappers over metadata tables, each a TDBXDelegateTable subclass that ties a stored
 * table to a fixed order of columns. Each class can build its own table through TDBXTableFactory,
 * name it and install a column set from TDBXMetaDataCollectionColumns, or it can wrap a table the
 * caller passes in. Named Get, Is and Set methods then read or write one column of the wrapped
 * table by its fixed position and value type, and the public properties forward to those methods.
 * A static constructor in every class runs the class initializer of
 * ZaldeTix.Units.DBXTypedTableStorage before that class is first used.
 */
namespace ZaldeTix
{
// TDBXIndexColumnsTableStorage
// TDBXIndexesTableStorage
// TDBXPackageProcedureParametersTableStorage
// TDBXPackageProceduresTableStorage
// TDBXPackageSourcesTableStorage
// TDBXPackagesTableStorage
[Elrevia.Delphi.TUnitName("ZaldeTix.DBXTypedTableStorage")]
public class TDBXIndexColumnsTableStorage : TDBXDelegateTable
{
	/// <summary>
	/// Builds a fresh storage: it takes a new table from TDBXTableFactory, names it "IndexColumns",
	/// wraps it, and then installs the layout from CreateIndexColumnsColumns. The accessors below
	/// read positions 0 through 6, so that layout must keep catalog, schema, table, index and
	/// column name as strings at 0 to 4, the ordinal as an Int32 at 5, and the ascending flag as a
	/// Boolean at 6.
	/// </summary>
	public TDBXIndexColumnsTableStorage() : base()
	{
		TDBXTable iTable = TDBXTableFactory.CreateDBXTable();
		// The name is set on the table object before it is wrapped, so the name stays with that
		// table and not with this wrapper.
		iTable.DBXTableName = "IndexColumns";
		this.Table = iTable;
		Columns = TDBXMetaDataCollectionColumns.CreateIndexColumnsColumns();
	}
	
	/// <summary>
	/// Wraps an existing table as it is, with no name and no Columns assigned. TableStore must
	/// therefore already hold its columns in the order the accessors expect. Otherwise position 5
	/// is read as an Int32 and position 6 as a Boolean from whatever columns sit there.
	/// </summary>
	public TDBXIndexColumnsTableStorage([System.Runtime.InteropServices.In] TDBXTable TableStore) : base()
	{
		this.Table = TableStore;
	}
	
	/// <summary>
	/// Reads position 0 as a string. Like every accessor in this file, it goes through the
	/// inherited indexer by ordinal, not by column name, so renaming a column changes nothing here
	/// but reordering the layout does.
	/// </summary>
	protected internal string GetCatalogName()
	{
		string Result;
		Result = this[0].AsString;
		return Result;
	}
	
	protected internal void SetCatalogName([System.Runtime.InteropServices.In] string Value)
	{
		this[0].AsString = Value;
	}
	
	protected internal string GetSchemaName()
	{
		string Result;
		Result = this[1].AsString;
		return Result;
	}
	
	protected internal void SetSchemaName([System.Runtime.InteropServices.In] string Value)
	{
		this[1].AsString = Value;
	}
	
	protected internal string GetTableName()
	{
		string Result;
		Result = this[2].AsString;
		return Result;
	}
	
	protected internal void SetTableName([System.Runtime.InteropServices.In] string Value)
	{
		this[2].AsString = Value;
	}
	
	protected internal string GetIndexName()
	{
		string Result;
		Result = this[3].AsString;
		return Result;
	}
	
	protected internal void SetIndexName([System.Runtime.InteropServices.In] string Value)
	{
		this[3].AsString = Value;
	}
	
	protected internal string GetColumnName()
	{
		string Result;
		Result = this[4].AsString;
		return Result;
	}
	
	protected internal void SetColumnName([System.Runtime.InteropServices.In] string Value)
	{
		this[4].AsString = Value;
	}
	
	/// <summary>
	/// Position 5 is the only integer column in this class, so it is read through AsInt32. This
	/// class applies no range check, so a negative or zero ordinal is returned exactly as stored.
	/// </summary>
	protected internal int GetColumnOrdinal()
	{
		int Result;
		Result = this[5].AsInt32;
		return Result;
	}
	
	protected internal void SetColumnOrdinal([System.Runtime.InteropServices.In] int Value)
	{
		this[5].AsInt32 = Value;
	}
	
	/// <summary>
	/// Boolean getters use an Is prefix instead of Get. The Ascending property below maps to this
	/// pair and to position 6.
	/// </summary>
	protected internal bool IsAscending()
	{
		bool Result;
		Result = this[6].AsBoolean;
		return Result;
	}
	
	protected internal void SetAscending([System.Runtime.InteropServices.In] bool Value)
	{
		this[6].AsBoolean = Value;
	}
	
	#region CLI Class Properties
	/// <summary>
	/// Browsable(false) keeps the property out of component designer property grids. The property
	/// only forwards to GetCatalogName and SetCatalogName, so any change of ordinal belongs in
	/// those methods and not here.
	/// </summary>
	[System.ComponentModel.Browsable(false)]
	public string CatalogName
	{
		get
		{
			string tempValue = GetCatalogName();
			return tempValue;
		}
		// The In attribute on the setter's value marks it as input-only for interop marshalling,
		// the same as the parameters of the Set methods.
		[param:System.Runtime.InteropServices.In]
		set
		{
			SetCatalogName(value);
		}
	}
	
	[System.ComponentModel.Browsable(false)]
	public string SchemaName
	{
		get
		{
			string tempValue = GetSchemaName();
			return tempValue;
		}
		[param:System.Runtime.InteropServices.In]
		set
		{
			SetSchemaName(value);
		}
	}
	
	[System.ComponentModel.Browsable(false)]
	public string TableName
	{
		get
		{
			string tempValue = GetTableName();
			return tempValue;
		}
		[param:System.Runtime.InteropServices.In]
		set
		{
			SetTableName(value);
		}
	}
	
	[System.ComponentModel.Browsable(false)]
	public string IndexName
	{
		get
		{
			string tempValue = GetIndexName();
			return tempValue;
		}
		[param:System.Runtime.InteropServices.In]
		set
		{
			SetIndexName(value);
		}
	}
	
	[System.ComponentModel.Browsable(false)]
	public string ColumnName
	{
		get
		{
			string tempValue = GetColumnName();
			return tempValue;
		}
		[param:System.Runtime.InteropServices.In]
		set
		{
			SetColumnName(value);
		}
	}
	
	[System.ComponentModel.Browsable(false)]
	public int ColumnOrdinal
	{
		get
		{
			int tempValue = GetColumnOrdinal();
			return tempValue;
		}
		[param:System.Runtime.InteropServices.In]
		set
		{
			SetColumnOrdinal(value);
		}
	}
	
	[System.ComponentModel.Browsable(false)]
	public bool Ascending
	{
		get
		{
			bool tempValue = IsAscending();
			return tempValue;
		}
		[param:System.Runtime.InteropServices.In]
		set
		{
			SetAscending(value);
		}
	}
	
	#endregion
	/// <summary>
	/// Forces the type initializer of ZaldeTix.Units.DBXTypedTableStorage to run before this class
	/// is first used. That initializer's work is then done before any constructor or accessor here
	/// runs.
	/// </summary>
	static TDBXIndexColumnsTableStorage()
	{
		System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXTypedTableStorage).TypeHandle);
	}
	
}
[Elrevia.Delphi.TUnitName("ZaldeTix.DBXTypedTableStorage")]
public class TDBXIndexesTableStorage : TDBXDelegateTable
{
	/// <summary>
	/// Follows the same pattern as the index-column storage, with the table named "Indexes" and the
	/// layout from CreateIndexesColumns. Here positions 0 to 4 are strings, and positions 5, 6 and
	/// 7 are the Boolean flags for primary, unique and ascending.
	/// </summary>
	public TDBXIndexesTableStorage() : base()
	{
		TDBXTable iTable = TDBXTableFactory.CreateDBXTable();
		iTable.DBXTableName = "Indexes";
		this.Table = iTable;
		Columns = TDBXMetaDataCollectionColumns.CreateIndexesColumns();
	}
	
	/// <summary>
	/// A wrapped table must already use the eight positions 0 to 7 in the order read below, because
	/// this constructor sets no Columns.
	/// </summary>
	public TDBXIndexesTableStorage([System.Runtime.InteropServices.In] TDBXTable TableStore) : base()
	{
		this.Table = TableStore;
	}
	
	protected internal string GetCatalogName()
	{
		string Result;
		Result = this[0].AsString;
		return Result;
	}
	
	protected internal void SetCatalogName([System.Runtime.InteropServices.In] string Value)
	{
		this[0].AsString = Value;
	}
	
	protected internal string GetSchemaName()
	{
		string Result;
		Result = this[1].AsString;
		return Result;
	}
	
	protected internal void SetSchemaName([System.Runtime.InteropServices.In] string Value)
	{
		this[1].AsString = Value;
	}
	
	protected internal string GetTableName()
	{
		string Result;
		Result = this[2].AsString;
		return Result;
	}
	
	protected internal void SetTableName([System.Runtime.InteropServices.In] string Value)
	{
		this[2].AsString = Value;
	}
	
	protected internal string GetIndexName()
	{
		string Result;
		Result = this[3].AsString;
		return Result;
	}
	
	protected internal void SetIndexName([System.Runtime.InteropServices.In] string Value)
	{
		this[3].AsString = Value;
	}
	
	/// <summary>
	/// Position 4 holds the constraint name here, while in the index-column storage position 4 is
	/// the column name. Ordinals therefore mean different things in the two classes, even where
	/// property names match.
	/// </summary>
	protected internal string GetConstraintName()
	{
		string Result;
		Result = this[4].AsString;
		return Result;
	}
	
	protected internal void SetConstraintName([System.Runtime.InteropServices.In] string Value)
	{
		this[4].AsString = Value;
	}
	
	/// <summary>
	/// Primary and Unique are independent Boolean columns, and nothing in this class keeps them
	/// consistent. Setting Primary to true, for example, leaves Unique at whatever value it had.
	/// </summary>
	protected internal bool IsPrimary()
	{
		bool Result;
		Result = this[5].AsBoolean;
		return Result;
	}
	
	protected internal void SetPrimary([System.Runtime.InteropServices.In] bool Value)
	{
		this[5].AsBoolean = Value;
	}
	
	protected internal bool IsUnique()
	{
		bool Result;
		Result = this[6].AsBoolean;
		return Result;
	}
	
	protected internal void SetUnique([System.Runtime.InteropServices.In] bool Value)
	{
		this[6].AsBoolean = Value;
	}
	
	/// <summary>
	/// Ascending sits at position 7 in this class but at position 6 in the index-column storage.
	/// Values must be copied between the two by property, not by ordinal.
	/// </summary>
	protected internal bool IsAscending()
	{
		bool Result;
		Result = this[7].AsBoolean;
		return Result;
	}
	
	protected internal void SetAscending([System.Runtime.InteropServices.In] bool Value)
	{
		this[7].AsBoolean = Value;
	}
	
	#region CLI Class Properties
	[System.ComponentModel.Browsable(false)]
	public string CatalogName
	{
		get
		{
			string tempValue = GetCatalogName();
			return tempValue;
		}
		[param:System.Runtime.InteropServices.In]
		set
		{
			SetCatalogName(value);
		}
	}
	
	[System.ComponentModel.Browsable(false)]
	public string SchemaName
	{
		get
		{
			string tempValue = GetSchemaName();
			return tempValue;
		}
		[param:System.Runtime.InteropServices.In]
		set
		{
			SetSchemaName(value);
		}
	}
	
	[System.ComponentModel.Browsable(false)]
	public string TableName
	{
		get
		{
			string tempValue = GetTableName();
			return tempValue;
		}
		[param:System.Runtime.InteropServices.In]
		set
		{
			SetTableName(value);
		}
	}
	
	[System.ComponentModel.Browsable(false)]
	public string IndexName
	{
		get
		{
			string tempValue = GetIndexName();
			return tempValue;
		}
		[param:System.Runtime.InteropServices.In]
		set
		{
			SetIndexName(value);
		}
	}
	
	[System.ComponentModel.Browsable(false)]
	public string ConstraintName
	{
		get
		{
			string tempValue = GetConstraintName();
			return tempValue;
		}
		[param:System.Runtime.InteropServices.In]
		set
		{
			SetConstraintName(value);
		}
	}
	
	[System.ComponentModel.Browsable(false)]
	public bool Primary
	{
		get
		{
			bool tempValue = IsPrimary();
			return tempValue;
		}
		[param:System.Runtime.InteropServices.In]
		set
		{
			SetPrimary(value);
		}
	}
	
	[System.ComponentModel.Browsable(false)]
	public bool Unique
	{
		get
		{
			bool tempValue = IsUnique();
			return tempValue;
		}
		[param:System.Runtime.InteropServices.In]
		set
		{
			SetUnique(value);
		}
	}
	
	[System.ComponentModel.Browsable(false)]
	public bool Ascending
	{
		get
		{
			bool tempValue = IsAscending();
			return tempValue;
		}
		[param:System.Runtime.InteropServices.In]
		set
		{
			SetAscending(value);
		}
	}
	
	#endregion
	/// <summary>
	/// Runs the same shared type initializer as the other classes before this class is first used.
	/// </summary>
	static TDBXIndexesTableStorage()
	{
		System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXTypedTableStorage).TypeHandle);
	}
	
}
[Elrevia.Delphi.TUnitName("ZaldeTix.DBXTypedTableStorage")]
public class TDBXPackageProcedureParametersTableStorage : TDBXDelegateTable
{
	/// <summary>
	/// Creates the widest of these storages, named "PackageProcedureParameters", which the
	/// accessors read at sixteen positions, 0 to 15. Strings sit at 0 to 6, Int32 values at 7, 8, 9
	/// and 11, and Boolean flags at 10 and 12 to 15, so the layout from
	/// CreatePackageProcedureParametersColumns must match that order.
	/// </summary>
	public TDBXPackageProcedureParametersTableStorage() : base()
	{
		TDBXTable iTable = TDBXTableFactory.CreateDBXTable();
		iTable.DBXTableName = "PackageProcedureParameters";
		this.Table = iTable;
		Columns = TDBXMetaDataCollectionColumns.CreatePackageProcedureParametersColumns();
	}
	
	/// <summary>
	/// A table passed in here is read at the same sixteen positions without change, so it needs at
	/// least sixteen columns in this order.
	/// </summary>
	public TDBXPackageProcedureParametersTableStorage([System.Runtime.InteropServices.In] TDBXTable TableStore) : base()
	{
		this.Table = TableStore;
	}
	
	protected internal string GetCatalogName()
	{
		string Result;
		Result = this[0].AsString;
		return Result;
	}
	
	protected internal void SetCatalogName([System.Runtime.InteropServices.In] string Value)
	{
		this[0].AsString = Value;
	}
	
	protected internal string GetSchemaName()
	{
		string Result;
		Result = this[1].AsString;
		return Result;
	}
	
	protected internal void SetSchemaName([System.Runtime.InteropServices.In] string Value)
	{
		this[1].AsString = Value;
	}
	
	protected internal string GetPackageName()
	{
		string Result;
		Result = this[2].AsString;
		return Result;
	}
	
	protected internal void SetPackageName([System.Runtime.InteropServices.In] string Value)
	{
		this[2].AsString = Value;
	}
	
	protected internal string GetProcedureName()
	{
		string Result;
		Result = this[3].AsString;
		return Result;
	}
	
	protected internal void SetProcedureName([System.Runtime.InteropServices.In] string Value)
	{
		this[3].AsString = Value;
	}
	
	protected internal string GetParameterName()
	{
		string Result;
		Result = this[4].AsString;
		return Result;
	}
	
	protected internal void SetParameterName([System.Runtime.InteropServices.In] string Value)
	{
		this[4].AsString = Value;
	}
	
	/// <summary>
	/// ParameterMode is stored and returned as a string. Callers compare text, and this class does
	/// not check the value.
	/// </summary>
	protected internal string GetParameterMode()
	{
		string Result;
		Result = this[5].AsString;
		return Result;
	}
	
	protected internal void SetParameterMode([System.Runtime.InteropServices.In] string Value)
	{
		this[5].AsString = Value;
	}
	
	protected internal string GetTypeName()
	{
		string Result;
		Result = this[6].AsString;
		return Result;
	}
	
	protected internal void SetTypeName([System.Runtime.InteropServices.In] string Value)
	{
		this[6].AsString = Value;
	}
	
	/// <summary>
	/// Precision and Scale sit next to each other at positions 7 and 8 as raw Int32 values. A
	/// parameter written with precision 10 and scale 2 stores 10 at position 7 and 2 at position 8,
	/// with no check that the scale fits within the precision.
	/// </summary>
	protected internal int GetPrecision()
	{
		int Result;
		Result = this[7].AsInt32;
		return Result;
	}
	
	protected internal void SetPrecision([System.Runtime.InteropServices.In] int Value)
	{
		this[7].AsInt32 = Value;
	}
	
	protected internal int GetScale()
	{
		int Result;
		Result = this[8].AsInt32;
		return Result;
	}
	
	protected internal void SetScale([System.Runtime.InteropServices.In] int Value)
	{
		this[8].AsInt32 = Value;
	}
	
	protected internal int GetColumnOrdinal()
	{
		int Result;
		Result = this[9].AsInt32;
		return Result;
	}
	
	protected internal void SetColumnOrdinal([System.Runtime.InteropServices.In] int Value)
	{
		this[9].AsInt32 = Value;
	}
	
	/// <summary>
	/// Nullable breaks the run of integer columns: position 10 is a Boolean between the ordinal at
	/// 9 and the data type at 11. A change off by one here swaps value types as well as meanings.
	/// </summary>
	protected internal bool IsNullable()
	{
		bool Result;
		Result = this[10].AsBoolean;
		return Result;
	}
	
	protected internal void SetNullable([System.Runtime.InteropServices.In] bool Value)
	{
		this[10].AsBoolean = Value;
	}
	
	/// <summary>
	/// The data type code is kept as a plain Int32 at position 11 and is not interpreted anywhere
	/// in this class.
	/// </summary>
	protected internal int GetDbxDataType()
	{
		int Result;
		Result = this[11].AsInt32;
		return Result;
	}
	
	protected internal void SetDbxDataType([System.Runtime.InteropServices.In] int Value)
	{
		this[11].AsInt32 = Value;
	}
	
	protected internal bool IsFixedLength()
	{
		bool Result;
		Result = this[12].AsBoolean;
		return Result;
	}
	
	protected internal void SetFixedLength([System.Runtime.InteropServices.In] bool Value)
	{
		this[12].AsBoolean = Value;
	}
	
	protected internal bool IsUnicode()
	{
		bool Result;
		Result = this[13].AsBoolean;
		return Result;
	}
	
	protected internal void SetUnicode([System.Runtime.InteropServices.In] bool Value)
	{
		this[13].AsBoolean = Value;
	}
	
	/// <summary>
	/// The four flags at positions 12 to 15 are independent Booleans, so any combination of fixed
	/// length, unicode, long and unsigned can be stored.
	/// </summary>
	protected internal bool IsLong()
	{
		bool Result;
		Result = this[14].AsBoolean;
		return Result;
	}
	
	protected internal void SetLong([System.Runtime.InteropServices.In] bool Value)
	{
		this[14].AsBoolean = Value;
	}
	
	protected internal bool IsUnsigned()
	{
		bool Result;
		Result = this[15].AsBoolean;
		return Result;
	}
	
	protected internal void SetUnsigned([System.Runtime.InteropServices.In] bool Value)
	{
		this[15].AsBoolean = Value;
	}
	
	#region CLI Class Properties
	[System.ComponentModel.Browsable(false)]
	public string CatalogName
	{
		get
		{
			string tempValue = GetCatalogName();
			return tempValue;
		}
		[param:System.Runtime.InteropServices.In]
		set
		{
			SetCatalogName(value);
		}
	}
	
	[System.ComponentModel.Browsable(false)]
	public string SchemaName
	{
		get
		{
			string tempValue = GetSchemaName();
			return tempValue;
		}
		[param:System.Runtime.InteropServices.In]
		set
		{
			SetSchemaName(value);
		}
	}
	
	[System.ComponentModel.Browsable(false)]
	public string PackageName
	{
		get
		{
			string tempValue = GetPackageName();
			return tempValue;
		}
		[param:System.Runtime.InteropServices.In]
		set
		{
			SetPackageName(value);
		}
	}
	
	[System.ComponentModel.Browsable(false)]
	public string ProcedureName
	{
		get
		{
			string tempValue = GetProcedureName();
			return tempValue;
		}
		[param:System.Runtime.InteropServices.In]
		set
		{
			SetProcedureName(value);
		}
	}
	
	[System.ComponentModel.Browsable(false)]
	public string ParameterName
	{
		get
		{
			string tempValue = GetParameterName();
			return tempValue;
		}
		[param:System.Runtime.InteropServices.In]
		set
		{
			SetParameterName(value);
		}
	}
	
	[System.ComponentModel.Browsable(false)]
	public string ParameterMode
	{
		get
		{
			string tempValue = GetParameterMode();
			return tempValue;
		}
		[param:System.Runtime.InteropServices.In]
		set
		{
			SetParameterMode(value);
		}
	}
	
	[System.ComponentModel.Browsable(false)]
	public string TypeName
	{
		get
		{
			string tempValue = GetTypeName();
			return tempValue;
		}
		[param:System.Runtime.InteropServices.In]
		set
		{
			SetTypeName(value);
		}
	}
	
	[System.ComponentModel.Browsable(false)]
	public int Precision
	{
		get
		{
			int tempValue = GetPrecision();
			return tempValue;
		}
		[param:System.Runtime.InteropServices.In]
		set
		{
			SetPrecision(value);
		}
	}
	
	[System.ComponentModel.Browsable(false)]
	public int Scale
	{
		get
		{
			int tempValue = GetScale();
			return tempValue;
		}
		[param:System.Runtime.InteropServices.In]
		set
		{
			SetScale(value);
		}
	}
	
	[System.ComponentModel.Browsable(false)]
	public int ColumnOrdinal
	{
		get
		{
			int tempValue = GetColumnOrdinal();
			return tempValue;
		}
		[param:System.Runtime.InteropServices.In]
		set
		{
			SetColumnOrdinal(value);
		}
	}
	
	[System.ComponentModel.Browsable(false)]
	public bool Nullable
	{
		get
		{
			bool tempValue = IsNullable();
			return tempValue;
		}
		[param:System.Runtime.InteropServices.In]
		set
		{
			SetNullable(value);
		}
	}
	
	[System.ComponentModel.Browsable(false)]
	public int DbxDataType
	{
		get
		{
			int tempValue = GetDbxDataType();
			return tempValue;
		}
		[param:System.Runtime.InteropServices.In]
		set
		{
			SetDbxDataType(value);
		}
	}
	
	[System.ComponentModel.Browsable(false)]
	public bool FixedLength
	{
		get
		{
			bool tempValue = IsFixedLength();
			return tempValue;
		}
		[param:System.Runtime.InteropServices.In]
		set
		{
			SetFixedLength(value);
		}
	}
	
	[System.ComponentModel.Browsable(false)]
	public bool Unicode
	{
		get
		{
			bool tempValue = IsUnicode();
			return tempValue;
		}
		[param:System.Runtime.InteropServices.In]
		set
		{
			SetUnicode(value);
		}
	}
	
	/// <summary>
	/// Long here is an identifier and not the keyword long, because C# identifiers are
	/// case-sensitive.
	/// </summary>
	[System.ComponentModel.Browsable(false)]
	public bool Long
	{
		get
		{
			bool tempValue = IsLong();
			return tempValue;
		}
		[param:System.Runtime.InteropServices.In]
		set
		{
			SetLong(value);
		}
	}
	
	[System.ComponentModel.Browsable(false)]
	public bool Unsigned
	{
		get
		{
			bool tempValue = IsUnsigned();
			return tempValue;
		}
		[param:System.Runtime.InteropServices.In]
		set
		{
			SetUnsigned(value);
		}
	}
	
	#endregion
	/// <summary>
	/// Runs the shared type initializer before this class is first used.
	/// </summary>
	static TDBXPackageProcedureParametersTableStorage()
	{
		System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXTypedTableStorage).TypeHandle);
	}
	
}
[Elrevia.Delphi.TUnitName("ZaldeTix.DBXTypedTableStorage")]
public class TDBXPackageProceduresTableStorage : TDBXDelegateTable
{
	/// <summary>
	/// Builds storage named "PackageProcedures" with five string positions. Catalog, schema,
	/// package and procedure name sit at 0 to 3, as in the parameters storage, and the procedure
	/// type sits at 4.
	/// </summary>
	public TDBXPackageProceduresTableStorage() : base()
	{
		TDBXTable iTable = TDBXTableFactory.CreateDBXTable();
		iTable.DBXTableName = "PackageProcedures";
		this.Table = iTable;
		Columns = TDBXMetaDataCollectionColumns.CreatePackageProceduresColumns();
	}
	
	/// <summary>
	/// Wraps the given table without naming it or setting Columns, so that table must already put
	/// the procedure type at position 4.
	/// </summary>
	public TDBXPackageProceduresTableStorage([System.Runtime.InteropServices.In] TDBXTable TableStore) : base()
	{
		this.Table = TableStore;
	}
	
	protected internal string GetCatalogName()
	{
		string Result;
		Result = this[0].AsString;
		return Result;
	}
	
	protected internal void SetCatalogName([System.Runtime.InteropServices.In] string Value)
	{
		this[0].AsString = Value;
	}
	
	protected internal string GetSchemaName()
	{
		string Result;
		Result = this[1].AsString;
		return Result;
	}
	
	protected internal void SetSchemaName([System.Runtime.InteropServices.In] string Value)
	{
		this[1].AsString = Value;
	}
	
	protected internal string GetPackageName()
	{
		string Result;
		Result = this[2].AsString;
		return Result;
	}
	
	protected internal void SetPackageName([System.Runtime.InteropServices.In] string Value)
	{
		this[2].AsString = Value;
	}
	
	protected internal string GetProcedureName()
	{
		string Result;
		Result = this[3].AsString;
		return Result;
	}
	
	protected internal void SetProcedureName([System.Runtime.InteropServices.In] string Value)
	{
		this[3].AsString = Value;
	}
	
	/// <summary>
	/// The procedure type at position 4 is free text. The parameters storage has the parameter name
	/// at position 4 instead, so rows of the two tables cannot be copied by ordinal past position
	/// 3.
	/// </summary>
	protected internal string GetProcedureType()
	{
		string Result;
		Result = this[4].AsString;
		return Result;
	}
	
	protected internal void SetProcedureType([System.Runtime.InteropServices.In] string Value)
	{
		this[4].AsString = Value;
	}
	
	#region CLI Class Properties
	[System.ComponentModel.Browsable(false)]
	public string CatalogName
	{
		get
		{
			string tempValue = GetCatalogName();
			return tempValue;
		}
		[param:System.Runtime.InteropServices.In]
		set
		{
			SetCatalogName(value);
		}
	}
	
	[System.ComponentModel.Browsable(false)]
	public string SchemaName
	{
		get
		{
			string tempValue = GetSchemaName();
			return tempValue;
		}
		[param:System.Runtime.InteropServices.In]
		set
		{
			SetSchemaName(value);
		}
	}
	
	[System.ComponentModel.Browsable(false)]
	public string PackageName
	{
		get
		{
			string tempValue = GetPackageName();
			return tempValue;
		}
		[param:System.Runtime.InteropServices.In]
		set
		{
			SetPackageName(value);
		}
	}
	
	[System.ComponentModel.Browsable(false)]
	public string ProcedureName
	{
		get
		{
			string tempValue = GetProcedureName();
			return tempValue;
		}
		[param:System.Runtime.InteropServices.In]
		set
		{
			SetProcedureName(value);
		}
	}
	
	[System.ComponentModel.Browsable(false)]
	public string ProcedureType
	{
		get
		{
			string tempValue = GetProcedureType();
			return tempValue;
		}
		[param:System.Runtime.InteropServices.In]
		set
		{
			SetProcedureType(value);
		}
	}
	
	#endregion
	/// <summary>
	/// Runs the shared type initializer before this class is first used.
	/// </summary>
	static TDBXPackageProceduresTableStorage()
	{
		System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXTypedTableStorage).TypeHandle);
	}
	
}
[Elrevia.Delphi.TUnitName("ZaldeTix.DBXTypedTableStorage")]
public class TDBXPackageSourcesTableStorage : TDBXDelegateTable
{
	/// <summary>
	/// Builds storage named "PackageSources", with three identifying strings at positions 0 to 2
	/// and the package definition text at position 3.
	/// </summary>
	public TDBXPackageSourcesTableStorage() : base()
	{
		TDBXTable iTable = TDBXTableFactory.CreateDBXTable();
		iTable.DBXTableName = "PackageSources";
		this.Table = iTable;
		Columns = TDBXMetaDataCollectionColumns.CreatePackageSourcesColumns();
	}
	
	/// <summary>
	/// A table passed in must hold the definition at position 3, because the accessors never look
	/// up columns by name.
	/// </summary>
	public TDBXPackageSourcesTableStorage([System.Runtime.InteropServices.In] TDBXTable TableStore) : base()
	{
		this.Table = TableStore;
	}
	
	protected internal string GetCatalogName()
	{
		string Result;
		Result = this[0].AsString;
		return Result;
	}
	
	protected internal void SetCatalogName([System.Runtime.InteropServices.In] string Value)
	{
		this[0].AsString = Value;
	}
	
	protected internal string GetSchemaName()
	{
		string Result;
		Result = this[1].AsString;
		return Result;
	}
	
	protected internal void SetSchemaName([System.Runtime.InteropServices.In] string Value)
	{
		this[1].AsString = Value;
	}
	
	protected internal string GetPackageName()
	{
		string Result;
		Result = this[2].AsString;
		return Result;
	}
	
	protected internal void SetPackageName([System.Runtime.InteropServices.In] string Value)
	{
		this[2].AsString = Value;
	}
	
	/// <summary>
	/// Definition is read with AsString, the same as the short name columns, and this class applies
	/// no length limit.
	/// </summary>
	protected internal string GetDefinition()
	{
		string Result;
		Result = this[3].AsString;
		return Result;
	}
	
	protected internal void SetDefinition([System.Runtime.InteropServices.In] string Value)
	{
		this[3].AsString = Value;
	}
	
	#region CLI Class Properties
	[System.ComponentModel.Browsable(false)]
	public string CatalogName
	{
		get
		{
			string tempValue = GetCatalogName();
			return tempValue;
		}
		[param:System.Runtime.InteropServices.In]
		set
		{
			SetCatalogName(value);
		}
	}
	
	[System.ComponentModel.Browsable(false)]
	public string SchemaName
	{
		get
		{
			string tempValue = GetSchemaName();
			return tempValue;
		}
		[param:System.Runtime.InteropServices.In]
		set
		{
			SetSchemaName(value);
		}
	}
	
	[System.ComponentModel.Browsable(false)]
	public string PackageName
	{
		get
		{
			string tempValue = GetPackageName();
			return tempValue;
		}
		[param:System.Runtime.InteropServices.In]
		set
		{
			SetPackageName(value);
		}
	}
	
	[System.ComponentModel.Browsable(false)]
	public string Definition
	{
		get
		{
			string tempValue = GetDefinition();
			return tempValue;
		}
		[param:System.Runtime.InteropServices.In]
		set
		{
			SetDefinition(value);
		}
	}
	
	#endregion
	/// <summary>
	/// Runs the shared type initializer before this class is first used.
	/// </summary>
	static TDBXPackageSourcesTableStorage()
	{
		System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXTypedTableStorage).TypeHandle);
	}
	
}
[Elrevia.Delphi.TUnitName("ZaldeTix.DBXTypedTableStorage")]
public class TDBXPackagesTableStorage : TDBXDelegateTable
{
	/// <summary>
	/// The smallest storage, named "Packages", holding only catalog, schema and package name at
	/// positions 0 to 2. These are the same leading positions the other package storages use, so
	/// code that reads only these three fields can use the same ordinals on any of them.
	/// </summary>
	public TDBXPackagesTableStorage() : base()
	{
		TDBXTable iTable = TDBXTableFactory.CreateDBXTable();
		iTable.DBXTableName = "Packages";
		this.Table = iTable;
		Columns = TDBXMetaDataCollectionColumns.CreatePackagesColumns();
	}
	
	/// <summary>
	/// Wraps an existing table without naming it or setting Columns. Its first three columns must
	/// be catalog, schema and package name, in that order.
	/// </summary>
	public TDBXPackagesTableStorage([System.Runtime.InteropServices.In] TDBXTable TableStore) : base()
	{
		this.Table = TableStore;
	}
	
	protected internal string GetCatalogName()
	{
		string Result;
		Result = this[0].AsString;
		return Result;
	}
	
	protected internal void SetCatalogName([System.Runtime.InteropServices.In] string Value)
	{
		this[0].AsString = Value;
	}
	
	protected internal string GetSchemaName()
	{
		string Result;
		Result = this[1].AsString;
		return Result;
	}
	
	protected internal void SetSchemaName([System.Runtime.InteropServices.In] string Value)
	{
		this[1].AsString = Value;
	}
	
	/// <summary>
	/// Reads position 2, the last column this class touches. Any further columns in a wrapped table
	/// are left alone.
	/// </summary>
	protected internal string GetPackageName()
	{
		string Result;
		Result = this[2].AsString;
		return Result;
	}
	
	protected internal void SetPackageName([System.Runtime.InteropServices.In] string Value)
	{
		this[2].AsString = Value;
	}
	
	#region CLI Class Properties
	/// <summary>
	/// The properties follow the same forwarding pattern as the other classes, so each property's
	/// ordinal is set only in its Get and Set methods.
	/// </summary>
	[System.ComponentModel.Browsable(false)]
	public string CatalogName
	{
		get
		{
			string tempValue = GetCatalogName();
			return tempValue;
		}
		[param:System.Runtime.InteropServices.In]
		set
		{
			SetCatalogName(value);
		}
	}
	
	[System.ComponentModel.Browsable(false)]
	public string SchemaName
	{
		get
		{
			string tempValue = GetSchemaName();
			return tempValue;
		}
		[param:System.Runtime.InteropServices.In]
		set
		{
			SetSchemaName(value);
		}
	}
	
	[System.ComponentModel.Browsable(false)]
	public string PackageName
	{
		get
		{
			string tempValue = GetPackageName();
			return tempValue;
		}
		[param:System.Runtime.InteropServices.In]
		set
		{
			SetPackageName(value);
		}
	}
	
	#endregion
	/// <summary>
	/// Runs the same shared type initializer as the other five classes before this class is first
	/// used.
	/// </summary>
	static TDBXPackagesTableStorage()
	{
		System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXTypedTableStorage).TypeHandle);
	}
	
}
}
