/*
 * Gives typed, named access to rows of several metadata tables: indexes, packages, package
 * procedures and their parameters, package sources, procedures, procedure parameters, procedure
 * sources, reserved words and roles. Each class derives from TDBXDelegateTableStorage and reads or
 * writes the current row's columns through inherited GetString, SetString, GetInt32, SetInt32,
 * GetBoolean and SetBoolean calls at hard-coded column ordinals. A parameterless constructor
 * builds a fresh TDataTableStorage and installs the matching column list from
 * TDBXMetaDataCollectionColumns. A second constructor wraps an existing table, whose columns these
 * ordinals then read. Each public property forwards to a protected internal virtual getter or
 * setter, so a subclass that overrides one changes what the property returns or stores.
 */
using System;
using System.ComponentModel;
using Elrevia.Delphi;
using ZaldeTix.Units;

namespace ZaldeTix
{
	/// <summary>
	/// Typed view of an index metadata row. Ordinals 0 to 4 are strings: catalog, schema, table,
	/// index and constraint name. Ordinals 5 to 7 are the Primary, Unique and Ascending flags.
	/// Every accessor in the class reads or writes the delegate table's current row at one of these
	/// fixed positions.
	/// </summary>
	[TUnitName("ZaldeTix.DBXTypedTableStorage")]
	public class TDBXIndexesTableStorage : TDBXDelegateTableStorage
	{
		/// <summary>
		/// Creates its own backing TDataTableStorage, passing a number and the name "Indexes". The
		/// storage is handed to the base constructor before the body runs, so Columns below is
		/// assigned on an object whose delegate already exists.
		/// </summary>
		public TDBXIndexesTableStorage()  : base(new TDataTableStorage(9, "Indexes"))
		{
			// Installs the index column list, so the ordinals used by the accessors below refer to
			// columns that this list defines.
			Columns = TDBXMetaDataCollectionColumns.CreateIndexesColumns(); 
		}
		
		/// <summary>
		/// Wraps a table built elsewhere without assigning Columns. The caller must supply a table
		/// whose column order matches the ordinals used here. If it does not, for example a table
		/// with only three columns, GetString(3) for IndexName reads a column that does not exist.
		/// </summary>
		public TDBXIndexesTableStorage(TDBXTableStorage Table)  : base(Table)
		{
		}
		
		/// <summary>
		/// Reads column 0 of the current row through the inherited string accessor. Whatever that
		/// accessor returns for an empty or missing value is passed through unchanged.
		/// </summary>
		protected internal virtual string GetCatalogName()
		{
			string Result = GetString(0);
			return Result;
		}
		
		protected internal virtual void SetCatalogName(string Value)
		{
			SetString(0, Value);
		}
		
		protected internal virtual string GetSchemaName()
		{
			string Result = GetString(1);
			return Result;
		}
		
		protected internal virtual void SetSchemaName(string Value)
		{
			SetString(1, Value);
		}
		
		protected internal virtual string GetTableName()
		{
			string Result = GetString(2);
			return Result;
		}
		
		protected internal virtual void SetTableName(string Value)
		{
			SetString(2, Value);
		}
		
		protected internal virtual string GetIndexName()
		{
			string Result = GetString(3);
			return Result;
		}
		
		protected internal virtual void SetIndexName(string Value)
		{
			SetString(3, Value);
		}
		
		protected internal virtual string GetConstraintName()
		{
			string Result = GetString(4);
			return Result;
		}
		
		protected internal virtual void SetConstraintName(string Value)
		{
			SetString(4, Value);
		}
		
		/// <summary>
		/// Boolean columns start at ordinal 5 in this class. Moving a string column ahead of them
		/// would shift Primary, Unique and Ascending by one, so these numbers must change together
		/// with the column list.
		/// </summary>
		protected internal virtual bool IsPrimary()
		{
			bool Result = GetBoolean(5);
			return Result;
		}
		
		protected internal virtual void SetPrimary(bool Value)
		{
			SetBoolean(5, Value);
		}
		
		protected internal virtual bool IsUnique()
		{
			bool Result = GetBoolean(6);
			return Result;
		}
		
		protected internal virtual void SetUnique(bool Value)
		{
			SetBoolean(6, Value);
		}
		
		protected internal virtual bool IsAscending()
		{
			bool Result = GetBoolean(7);
			return Result;
		}
		
		protected internal virtual void SetAscending(bool Value)
		{
			SetBoolean(7, Value);
		}
		
		/// <summary>
		/// Browsable(false) hides the property from the component designer's property grid. The
		/// getter and setter add no logic of their own and only call the virtual pair above.
		/// </summary>
		[Browsable(false)]
		public string CatalogName
		{
			get
			{
				string Result = GetCatalogName();
				return Result;
			}
			set
			{
				SetCatalogName(value);
			}
		}
		
		[Browsable(false)]
		public string SchemaName
		{
			get
			{
				string Result = GetSchemaName();
				return Result;
			}
			set
			{
				SetSchemaName(value);
			}
		}
		
		[Browsable(false)]
		public string TableName
		{
			get
			{
				string Result = GetTableName();
				return Result;
			}
			set
			{
				SetTableName(value);
			}
		}
		
		[Browsable(false)]
		public string IndexName
		{
			get
			{
				string Result = GetIndexName();
				return Result;
			}
			set
			{
				SetIndexName(value);
			}
		}
		
		[Browsable(false)]
		public string ConstraintName
		{
			get
			{
				string Result = GetConstraintName();
				return Result;
			}
			set
			{
				SetConstraintName(value);
			}
		}
		
		/// <summary>
		/// Maps onto IsPrimary and SetPrimary rather than reading ordinal 5 directly. Overriding
		/// IsPrimary in a subclass is therefore enough to change what Primary returns.
		/// </summary>
		[Browsable(false)]
		public bool Primary
		{
			get
			{
				bool Result = IsPrimary();
				return Result;
			}
			set
			{
				SetPrimary(value);
			}
		}
		
		[Browsable(false)]
		public bool Unique
		{
			get
			{
				bool Result = IsUnique();
				return Result;
			}
			set
			{
				SetUnique(value);
			}
		}
		
		[Browsable(false)]
		public bool Ascending
		{
			get
			{
				bool Result = IsAscending();
				return Result;
			}
			set
			{
				SetAscending(value);
			}
		}
	} 
	/// <summary>
	/// Typed view of a parameter row for a procedure inside a package. The layout matches
	/// TDBXProcedureParametersTableStorage with PackageName inserted at ordinal 2, so every later
	/// column sits one position higher. For example, ParameterName is 4 here and 3 there, and
	/// Unsigned is 15 here and 14 there.
	/// </summary>
	[TUnitName("ZaldeTix.DBXTypedTableStorage")]
	public class TDBXPackageProcedureParametersTableStorage : TDBXDelegateTableStorage
	{
		/// <summary>
		/// Creates a new TDataTableStorage named "PackageProcedureParameters" and installs the
		/// matching column list. Only this constructor assigns Columns.
		/// </summary>
		public TDBXPackageProcedureParametersTableStorage()  : base(new TDataTableStorage(18, "PackageProcedureParameters"))
		{
			Columns = TDBXMetaDataCollectionColumns.CreatePackageProcedureParametersColumns(); 
		}
		
		/// <summary>
		/// Adopts an existing table as-is, so its columns must follow the sixteen-position layout
		/// read by the accessors below, ordinals 0 to 15.
		/// </summary>
		public TDBXPackageProcedureParametersTableStorage(TDBXTableStorage Table)  : base(Table)
		{
		}
		
		protected internal virtual string GetCatalogName()
		{
			string Result = GetString(0);
			return Result;
		}
		
		protected internal virtual void SetCatalogName(string Value)
		{
			SetString(0, Value);
		}
		
		protected internal virtual string GetSchemaName()
		{
			string Result = GetString(1);
			return Result;
		}
		
		protected internal virtual void SetSchemaName(string Value)
		{
			SetString(1, Value);
		}
		
		protected internal virtual string GetPackageName()
		{
			string Result = GetString(2);
			return Result;
		}
		
		protected internal virtual void SetPackageName(string Value)
		{
			SetString(2, Value);
		}
		
		protected internal virtual string GetProcedureName()
		{
			string Result = GetString(3);
			return Result;
		}
		
		protected internal virtual void SetProcedureName(string Value)
		{
			SetString(3, Value);
		}
		
		/// <summary>
		/// ParameterName lives at ordinal 4 because catalog, schema, package and procedure name
		/// occupy ordinals 0 to 3.
		/// </summary>
		protected internal virtual string GetParameterName()
		{
			string Result = GetString(4);
			return Result;
		}
		
		protected internal virtual void SetParameterName(string Value)
		{
			SetString(4, Value);
		}
		
		/// <summary>
		/// The parameter mode is stored as plain text at ordinal 5. No value check is made here, so
		/// any string written is stored.
		/// </summary>
		protected internal virtual string GetParameterMode()
		{
			string Result = GetString(5);
			return Result;
		}
		
		protected internal virtual void SetParameterMode(string Value)
		{
			SetString(5, Value);
		}
		
		protected internal virtual string GetTypeName()
		{
			string Result = GetString(6);
			return Result;
		}
		
		protected internal virtual void SetTypeName(string Value)
		{
			SetString(6, Value);
		}
		
		/// <summary>
		/// Ordinals 7 to 9 are read through GetInt32, which returns int values, unlike the string
		/// and boolean columns around them.
		/// </summary>
		protected internal virtual int GetPrecision()
		{
			int Result = GetInt32(7);
			return Result;
		}
		
		protected internal virtual void SetPrecision(int Value)
		{
			SetInt32(7, Value);
		}
		
		protected internal virtual int GetScale()
		{
			int Result = GetInt32(8);
			return Result;
		}
		
		protected internal virtual void SetScale(int Value)
		{
			SetInt32(8, Value);
		}
		
		protected internal virtual int GetOrdinal()
		{
			int Result = GetInt32(9);
			return Result;
		}
		
		protected internal virtual void SetOrdinal(int Value)
		{
			SetInt32(9, Value);
		}
		
		/// <summary>
		/// Nullable at ordinal 10 is a boolean column, but the next column, DbxDataType at 11, is
		/// an integer again. Typed columns are interleaved rather than grouped, so each accessor
		/// must use the getter that matches its column's type.
		/// </summary>
		protected internal virtual bool IsNullable()
		{
			bool Result = GetBoolean(10);
			return Result;
		}
		
		protected internal virtual void SetNullable(bool Value)
		{
			SetBoolean(10, Value);
		}
		
		/// <summary>
		/// The data type code is stored and returned as a raw int. No conversion or range check
		/// happens in this class.
		/// </summary>
		protected internal virtual int GetDbxDataType()
		{
			int Result = GetInt32(11);
			return Result;
		}
		
		protected internal virtual void SetDbxDataType(int Value)
		{
			SetInt32(11, Value);
		}
		
		/// <summary>
		/// Ordinals 12 to 15 are the remaining boolean flags: FixedLength, Unicode, Long and
		/// Unsigned, in that order.
		/// </summary>
		protected internal virtual bool IsFixedLength()
		{
			bool Result = GetBoolean(12);
			return Result;
		}
		
		protected internal virtual void SetFixedLength(bool Value)
		{
			SetBoolean(12, Value);
		}
		
		protected internal virtual bool IsUnicode()
		{
			bool Result = GetBoolean(13);
			return Result;
		}
		
		protected internal virtual void SetUnicode(bool Value)
		{
			SetBoolean(13, Value);
		}
		
		protected internal virtual bool IsLong()
		{
			bool Result = GetBoolean(14);
			return Result;
		}
		
		protected internal virtual void SetLong(bool Value)
		{
			SetBoolean(14, Value);
		}
		
		protected internal virtual bool IsUnsigned()
		{
			bool Result = GetBoolean(15);
			return Result;
		}
		
		protected internal virtual void SetUnsigned(bool Value)
		{
			SetBoolean(15, Value);
		}
		
		/// <summary>
		/// Every public property in this class pairs with one virtual getter and setter, with the
		/// same name or an Is prefix for booleans.
		/// </summary>
		[Browsable(false)]
		public string CatalogName
		{
			get
			{
				string Result = GetCatalogName();
				return Result;
			}
			set
			{
				SetCatalogName(value);
			}
		}
		
		[Browsable(false)]
		public string SchemaName
		{
			get
			{
				string Result = GetSchemaName();
				return Result;
			}
			set
			{
				SetSchemaName(value);
			}
		}
		
		[Browsable(false)]
		public string PackageName
		{
			get
			{
				string Result = GetPackageName();
				return Result;
			}
			set
			{
				SetPackageName(value);
			}
		}
		
		[Browsable(false)]
		public string ProcedureName
		{
			get
			{
				string Result = GetProcedureName();
				return Result;
			}
			set
			{
				SetProcedureName(value);
			}
		}
		
		[Browsable(false)]
		public string ParameterName
		{
			get
			{
				string Result = GetParameterName();
				return Result;
			}
			set
			{
				SetParameterName(value);
			}
		}
		
		[Browsable(false)]
		public string ParameterMode
		{
			get
			{
				string Result = GetParameterMode();
				return Result;
			}
			set
			{
				SetParameterMode(value);
			}
		}
		
		[Browsable(false)]
		public string TypeName
		{
			get
			{
				string Result = GetTypeName();
				return Result;
			}
			set
			{
				SetTypeName(value);
			}
		}
		
		[Browsable(false)]
		public int Precision
		{
			get
			{
				int Result = GetPrecision();
				return Result;
			}
			set
			{
				SetPrecision(value);
			}
		}
		
		[Browsable(false)]
		public int Scale
		{
			get
			{
				int Result = GetScale();
				return Result;
			}
			set
			{
				SetScale(value);
			}
		}
		
		[Browsable(false)]
		public int Ordinal
		{
			get
			{
				int Result = GetOrdinal();
				return Result;
			}
			set
			{
				SetOrdinal(value);
			}
		}
		
		[Browsable(false)]
		public bool Nullable
		{
			get
			{
				bool Result = IsNullable();
				return Result;
			}
			set
			{
				SetNullable(value);
			}
		}
		
		/// <summary>
		/// Exposes the integer at ordinal 11 through the virtual pair, so an override of
		/// GetDbxDataType also affects this property.
		/// </summary>
		[Browsable(false)]
		public int DbxDataType
		{
			get
			{
				int Result = GetDbxDataType();
				return Result;
			}
			set
			{
				SetDbxDataType(value);
			}
		}
		
		[Browsable(false)]
		public bool FixedLength
		{
			get
			{
				bool Result = IsFixedLength();
				return Result;
			}
			set
			{
				SetFixedLength(value);
			}
		}
		
		[Browsable(false)]
		public bool Unicode
		{
			get
			{
				bool Result = IsUnicode();
				return Result;
			}
			set
			{
				SetUnicode(value);
			}
		}
		
		[Browsable(false)]
		public bool Long
		{
			get
			{
				bool Result = IsLong();
				return Result;
			}
			set
			{
				SetLong(value);
			}
		}
		
		[Browsable(false)]
		public bool Unsigned
		{
			get
			{
				bool Result = IsUnsigned();
				return Result;
			}
			set
			{
				SetUnsigned(value);
			}
		}
	} 
	/// <summary>
	/// Typed view of a row describing a procedure inside a package. It holds five string columns:
	/// catalog, schema, package, procedure name and procedure type at ordinals 0 to 4.
	/// </summary>
	[TUnitName("ZaldeTix.DBXTypedTableStorage")]
	public class TDBXPackageProceduresTableStorage : TDBXDelegateTableStorage
	{
		/// <summary>
		/// Creates a new TDataTableStorage named "PackageProcedures" and installs its column list.
		/// The other constructor leaves Columns to the supplied table.
		/// </summary>
		public TDBXPackageProceduresTableStorage()  : base(new TDataTableStorage(17, "PackageProcedures"))
		{
			Columns = TDBXMetaDataCollectionColumns.CreatePackageProceduresColumns(); 
		}
		
		public TDBXPackageProceduresTableStorage(TDBXTableStorage Table)  : base(Table)
		{
		}
		
		protected internal virtual string GetCatalogName()
		{
			string Result = GetString(0);
			return Result;
		}
		
		protected internal virtual void SetCatalogName(string Value)
		{
			SetString(0, Value);
		}
		
		protected internal virtual string GetSchemaName()
		{
			string Result = GetString(1);
			return Result;
		}
		
		protected internal virtual void SetSchemaName(string Value)
		{
			SetString(1, Value);
		}
		
		protected internal virtual string GetPackageName()
		{
			string Result = GetString(2);
			return Result;
		}
		
		protected internal virtual void SetPackageName(string Value)
		{
			SetString(2, Value);
		}
		
		protected internal virtual string GetProcedureName()
		{
			string Result = GetString(3);
			return Result;
		}
		
		protected internal virtual void SetProcedureName(string Value)
		{
			SetString(3, Value);
		}
		
		/// <summary>
		/// ProcedureType sits at ordinal 4 here, one position later than in
		/// TDBXProceduresTableStorage, because PackageName occupies ordinal 2.
		/// </summary>
		protected internal virtual string GetProcedureType()
		{
			string Result = GetString(4);
			return Result;
		}
		
		protected internal virtual void SetProcedureType(string Value)
		{
			SetString(4, Value);
		}
		
		[Browsable(false)]
		public string CatalogName
		{
			get
			{
				string Result = GetCatalogName();
				return Result;
			}
			set
			{
				SetCatalogName(value);
			}
		}
		
		[Browsable(false)]
		public string SchemaName
		{
			get
			{
				string Result = GetSchemaName();
				return Result;
			}
			set
			{
				SetSchemaName(value);
			}
		}
		
		[Browsable(false)]
		public string PackageName
		{
			get
			{
				string Result = GetPackageName();
				return Result;
			}
			set
			{
				SetPackageName(value);
			}
		}
		
		[Browsable(false)]
		public string ProcedureName
		{
			get
			{
				string Result = GetProcedureName();
				return Result;
			}
			set
			{
				SetProcedureName(value);
			}
		}
		
		[Browsable(false)]
		public string ProcedureType
		{
			get
			{
				string Result = GetProcedureType();
				return Result;
			}
			set
			{
				SetProcedureType(value);
			}
		}
	} 
	/// <summary>
	/// Typed view of a package source row: catalog, schema and package name at ordinals 0 to 2,
	/// then the Definition text at 3.
	/// </summary>
	[TUnitName("ZaldeTix.DBXTypedTableStorage")]
	public class TDBXPackageSourcesTableStorage : TDBXDelegateTableStorage
	{
		public TDBXPackageSourcesTableStorage()  : base(new TDataTableStorage(19, "PackageSources"))
		{
			Columns = TDBXMetaDataCollectionColumns.CreatePackageSourcesColumns(); 
		}
		
		public TDBXPackageSourcesTableStorage(TDBXTableStorage Table)  : base(Table)
		{
		}
		
		protected internal virtual string GetCatalogName()
		{
			string Result = GetString(0);
			return Result;
		}
		
		protected internal virtual void SetCatalogName(string Value)
		{
			SetString(0, Value);
		}
		
		protected internal virtual string GetSchemaName()
		{
			string Result = GetString(1);
			return Result;
		}
		
		protected internal virtual void SetSchemaName(string Value)
		{
			SetString(1, Value);
		}
		
		protected internal virtual string GetPackageName()
		{
			string Result = GetString(2);
			return Result;
		}
		
		protected internal virtual void SetPackageName(string Value)
		{
			SetString(2, Value);
		}
		
		/// <summary>
		/// The definition is read as a single string from ordinal 3. This class neither splits nor
		/// trims it.
		/// </summary>
		protected internal virtual string GetDefinition()
		{
			string Result = GetString(3);
			return Result;
		}
		
		protected internal virtual void SetDefinition(string Value)
		{
			SetString(3, Value);
		}
		
		[Browsable(false)]
		public string CatalogName
		{
			get
			{
				string Result = GetCatalogName();
				return Result;
			}
			set
			{
				SetCatalogName(value);
			}
		}
		
		[Browsable(false)]
		public string SchemaName
		{
			get
			{
				string Result = GetSchemaName();
				return Result;
			}
			set
			{
				SetSchemaName(value);
			}
		}
		
		[Browsable(false)]
		public string PackageName
		{
			get
			{
				string Result = GetPackageName();
				return Result;
			}
			set
			{
				SetPackageName(value);
			}
		}
		
		[Browsable(false)]
		public string Definition
		{
			get
			{
				string Result = GetDefinition();
				return Result;
			}
			set
			{
				SetDefinition(value);
			}
		}
	} 
	/// <summary>
	/// Typed view of a package row with three string columns: catalog, schema and package name at
	/// ordinals 0 to 2. This is the shortest layout among the package tables.
	/// </summary>
	[TUnitName("ZaldeTix.DBXTypedTableStorage")]
	public class TDBXPackagesTableStorage : TDBXDelegateTableStorage
	{
		public TDBXPackagesTableStorage()  : base(new TDataTableStorage(16, "Packages"))
		{
			Columns = TDBXMetaDataCollectionColumns.CreatePackagesColumns(); 
		}
		
		public TDBXPackagesTableStorage(TDBXTableStorage Table)  : base(Table)
		{
		}
		
		protected internal virtual string GetCatalogName()
		{
			string Result = GetString(0);
			return Result;
		}
		
		protected internal virtual void SetCatalogName(string Value)
		{
			SetString(0, Value);
		}
		
		protected internal virtual string GetSchemaName()
		{
			string Result = GetString(1);
			return Result;
		}
		
		protected internal virtual void SetSchemaName(string Value)
		{
			SetString(1, Value);
		}
		
		protected internal virtual string GetPackageName()
		{
			string Result = GetString(2);
			return Result;
		}
		
		protected internal virtual void SetPackageName(string Value)
		{
			SetString(2, Value);
		}
		
		[Browsable(false)]
		public string CatalogName
		{
			get
			{
				string Result = GetCatalogName();
				return Result;
			}
			set
			{
				SetCatalogName(value);
			}
		}
		
		[Browsable(false)]
		public string SchemaName
		{
			get
			{
				string Result = GetSchemaName();
				return Result;
			}
			set
			{
				SetSchemaName(value);
			}
		}
		
		[Browsable(false)]
		public string PackageName
		{
			get
			{
				string Result = GetPackageName();
				return Result;
			}
			set
			{
				SetPackageName(value);
			}
		}
	} 
	/// <summary>
	/// Typed view of a parameter row for a standalone procedure, with fifteen columns at ordinals 0
	/// to 14. There is no package column, so every ordinal from ProcedureName onward is one lower
	/// than in the package variant.
	/// </summary>
	[TUnitName("ZaldeTix.DBXTypedTableStorage")]
	public class TDBXProcedureParametersTableStorage : TDBXDelegateTableStorage
	{
		public TDBXProcedureParametersTableStorage()  : base(new TDataTableStorage(15, "ProcedureParameters"))
		{
			Columns = TDBXMetaDataCollectionColumns.CreateProcedureParametersColumns(); 
		}
		
		public TDBXProcedureParametersTableStorage(TDBXTableStorage Table)  : base(Table)
		{
		}
		
		protected internal virtual string GetCatalogName()
		{
			string Result = GetString(0);
			return Result;
		}
		
		protected internal virtual void SetCatalogName(string Value)
		{
			SetString(0, Value);
		}
		
		protected internal virtual string GetSchemaName()
		{
			string Result = GetString(1);
			return Result;
		}
		
		protected internal virtual void SetSchemaName(string Value)
		{
			SetString(1, Value);
		}
		
		/// <summary>
		/// ProcedureName is at ordinal 2 here, where the package variant stores PackageName.
		/// </summary>
		protected internal virtual string GetProcedureName()
		{
			string Result = GetString(2);
			return Result;
		}
		
		protected internal virtual void SetProcedureName(string Value)
		{
			SetString(2, Value);
		}
		
		protected internal virtual string GetParameterName()
		{
			string Result = GetString(3);
			return Result;
		}
		
		protected internal virtual void SetParameterName(string Value)
		{
			SetString(3, Value);
		}
		
		protected internal virtual string GetParameterMode()
		{
			string Result = GetString(4);
			return Result;
		}
		
		protected internal virtual void SetParameterMode(string Value)
		{
			SetString(4, Value);
		}
		
		protected internal virtual string GetTypeName()
		{
			string Result = GetString(5);
			return Result;
		}
		
		protected internal virtual void SetTypeName(string Value)
		{
			SetString(5, Value);
		}
		
		/// <summary>
		/// Precision, Scale and Ordinal are integers at ordinals 6 to 8. In the package variant
		/// they are at 7 to 9.
		/// </summary>
		protected internal virtual int GetPrecision()
		{
			int Result = GetInt32(6);
			return Result;
		}
		
		protected internal virtual void SetPrecision(int Value)
		{
			SetInt32(6, Value);
		}
		
		protected internal virtual int GetScale()
		{
			int Result = GetInt32(7);
			return Result;
		}
		
		protected internal virtual void SetScale(int Value)
		{
			SetInt32(7, Value);
		}
		
		protected internal virtual int GetOrdinal()
		{
			int Result = GetInt32(8);
			return Result;
		}
		
		protected internal virtual void SetOrdinal(int Value)
		{
			SetInt32(8, Value);
		}
		
		protected internal virtual bool IsNullable()
		{
			bool Result = GetBoolean(9);
			return Result;
		}
		
		protected internal virtual void SetNullable(bool Value)
		{
			SetBoolean(9, Value);
		}
		
		/// <summary>
		/// DbxDataType is at ordinal 10, between the Nullable flag at 9 and the boolean flags at 11
		/// to 14.
		/// </summary>
		protected internal virtual int GetDbxDataType()
		{
			int Result = GetInt32(10);
			return Result;
		}
		
		protected internal virtual void SetDbxDataType(int Value)
		{
			SetInt32(10, Value);
		}
		
		protected internal virtual bool IsFixedLength()
		{
			bool Result = GetBoolean(11);
			return Result;
		}
		
		protected internal virtual void SetFixedLength(bool Value)
		{
			SetBoolean(11, Value);
		}
		
		protected internal virtual bool IsUnicode()
		{
			bool Result = GetBoolean(12);
			return Result;
		}
		
		protected internal virtual void SetUnicode(bool Value)
		{
			SetBoolean(12, Value);
		}
		
		protected internal virtual bool IsLong()
		{
			bool Result = GetBoolean(13);
			return Result;
		}
		
		protected internal virtual void SetLong(bool Value)
		{
			SetBoolean(13, Value);
		}
		
		protected internal virtual bool IsUnsigned()
		{
			bool Result = GetBoolean(14);
			return Result;
		}
		
		protected internal virtual void SetUnsigned(bool Value)
		{
			SetBoolean(14, Value);
		}
		
		[Browsable(false)]
		public string CatalogName
		{
			get
			{
				string Result = GetCatalogName();
				return Result;
			}
			set
			{
				SetCatalogName(value);
			}
		}
		
		[Browsable(false)]
		public string SchemaName
		{
			get
			{
				string Result = GetSchemaName();
				return Result;
			}
			set
			{
				SetSchemaName(value);
			}
		}
		
		[Browsable(false)]
		public string ProcedureName
		{
			get
			{
				string Result = GetProcedureName();
				return Result;
			}
			set
			{
				SetProcedureName(value);
			}
		}
		
		[Browsable(false)]
		public string ParameterName
		{
			get
			{
				string Result = GetParameterName();
				return Result;
			}
			set
			{
				SetParameterName(value);
			}
		}
		
		[Browsable(false)]
		public string ParameterMode
		{
			get
			{
				string Result = GetParameterMode();
				return Result;
			}
			set
			{
				SetParameterMode(value);
			}
		}
		
		[Browsable(false)]
		public string TypeName
		{
			get
			{
				string Result = GetTypeName();
				return Result;
			}
			set
			{
				SetTypeName(value);
			}
		}
		
		[Browsable(false)]
		public int Precision
		{
			get
			{
				int Result = GetPrecision();
				return Result;
			}
			set
			{
				SetPrecision(value);
			}
		}
		
		[Browsable(false)]
		public int Scale
		{
			get
			{
				int Result = GetScale();
				return Result;
			}
			set
			{
				SetScale(value);
			}
		}
		
		[Browsable(false)]
		public int Ordinal
		{
			get
			{
				int Result = GetOrdinal();
				return Result;
			}
			set
			{
				SetOrdinal(value);
			}
		}
		
		[Browsable(false)]
		public bool Nullable
		{
			get
			{
				bool Result = IsNullable();
				return Result;
			}
			set
			{
				SetNullable(value);
			}
		}
		
		[Browsable(false)]
		public int DbxDataType
		{
			get
			{
				int Result = GetDbxDataType();
				return Result;
			}
			set
			{
				SetDbxDataType(value);
			}
		}
		
		[Browsable(false)]
		public bool FixedLength
		{
			get
			{
				bool Result = IsFixedLength();
				return Result;
			}
			set
			{
				SetFixedLength(value);
			}
		}
		
		[Browsable(false)]
		public bool Unicode
		{
			get
			{
				bool Result = IsUnicode();
				return Result;
			}
			set
			{
				SetUnicode(value);
			}
		}
		
		[Browsable(false)]
		public bool Long
		{
			get
			{
				bool Result = IsLong();
				return Result;
			}
			set
			{
				SetLong(value);
			}
		}
		
		[Browsable(false)]
		public bool Unsigned
		{
			get
			{
				bool Result = IsUnsigned();
				return Result;
			}
			set
			{
				SetUnsigned(value);
			}
		}
	} 
	/// <summary>
	/// Typed view of a procedure source row with six string columns: catalog, schema, procedure
	/// name, procedure type, Definition and ExternalDefinition at ordinals 0 to 5.
	/// </summary>
	[TUnitName("ZaldeTix.DBXTypedTableStorage")]
	public class TDBXProcedureSourcesTableStorage : TDBXDelegateTableStorage
	{
		public TDBXProcedureSourcesTableStorage()  : base(new TDataTableStorage(14, "ProcedureSources"))
		{
			Columns = TDBXMetaDataCollectionColumns.CreateProcedureSourcesColumns(); 
		}
		
		public TDBXProcedureSourcesTableStorage(TDBXTableStorage Table)  : base(Table)
		{
		}
		
		protected internal virtual string GetCatalogName()
		{
			string Result = GetString(0);
			return Result;
		}
		
		protected internal virtual void SetCatalogName(string Value)
		{
			SetString(0, Value);
		}
		
		protected internal virtual string GetSchemaName()
		{
			string Result = GetString(1);
			return Result;
		}
		
		protected internal virtual void SetSchemaName(string Value)
		{
			SetString(1, Value);
		}
		
		protected internal virtual string GetProcedureName()
		{
			string Result = GetString(2);
			return Result;
		}
		
		protected internal virtual void SetProcedureName(string Value)
		{
			SetString(2, Value);
		}
		
		protected internal virtual string GetProcedureType()
		{
			string Result = GetString(3);
			return Result;
		}
		
		protected internal virtual void SetProcedureType(string Value)
		{
			SetString(3, Value);
		}
		
		protected internal virtual string GetDefinition()
		{
			string Result = GetString(4);
			return Result;
		}
		
		protected internal virtual void SetDefinition(string Value)
		{
			SetString(4, Value);
		}
		
		/// <summary>
		/// ExternalDefinition is the last column, at ordinal 5, and is read separately from
		/// Definition at ordinal 4.
		/// </summary>
		protected internal virtual string GetExternalDefinition()
		{
			string Result = GetString(5);
			return Result;
		}
		
		protected internal virtual void SetExternalDefinition(string Value)
		{
			SetString(5, Value);
		}
		
		[Browsable(false)]
		public string CatalogName
		{
			get
			{
				string Result = GetCatalogName();
				return Result;
			}
			set
			{
				SetCatalogName(value);
			}
		}
		
		[Browsable(false)]
		public string SchemaName
		{
			get
			{
				string Result = GetSchemaName();
				return Result;
			}
			set
			{
				SetSchemaName(value);
			}
		}
		
		[Browsable(false)]
		public string ProcedureName
		{
			get
			{
				string Result = GetProcedureName();
				return Result;
			}
			set
			{
				SetProcedureName(value);
			}
		}
		
		[Browsable(false)]
		public string ProcedureType
		{
			get
			{
				string Result = GetProcedureType();
				return Result;
			}
			set
			{
				SetProcedureType(value);
			}
		}
		
		[Browsable(false)]
		public string Definition
		{
			get
			{
				string Result = GetDefinition();
				return Result;
			}
			set
			{
				SetDefinition(value);
			}
		}
		
		[Browsable(false)]
		public string ExternalDefinition
		{
			get
			{
				string Result = GetExternalDefinition();
				return Result;
			}
			set
			{
				SetExternalDefinition(value);
			}
		}
	} 
	/// <summary>
	/// Typed view of a procedure row with four string columns: catalog, schema, procedure name and
	/// procedure type at ordinals 0 to 3.
	/// </summary>
	[TUnitName("ZaldeTix.DBXTypedTableStorage")]
	public class TDBXProceduresTableStorage : TDBXDelegateTableStorage
	{
		public TDBXProceduresTableStorage()  : base(new TDataTableStorage(13, "Procedures"))
		{
			Columns = TDBXMetaDataCollectionColumns.CreateProceduresColumns(); 
		}
		
		public TDBXProceduresTableStorage(TDBXTableStorage Table)  : base(Table)
		{
		}
		
		protected internal virtual string GetCatalogName()
		{
			string Result = GetString(0);
			return Result;
		}
		
		protected internal virtual void SetCatalogName(string Value)
		{
			SetString(0, Value);
		}
		
		protected internal virtual string GetSchemaName()
		{
			string Result = GetString(1);
			return Result;
		}
		
		protected internal virtual void SetSchemaName(string Value)
		{
			SetString(1, Value);
		}
		
		protected internal virtual string GetProcedureName()
		{
			string Result = GetString(2);
			return Result;
		}
		
		protected internal virtual void SetProcedureName(string Value)
		{
			SetString(2, Value);
		}
		
		/// <summary>
		/// ProcedureType is at ordinal 3 here, matching TDBXProcedureSourcesTableStorage, where it
		/// is also the fourth column.
		/// </summary>
		protected internal virtual string GetProcedureType()
		{
			string Result = GetString(3);
			return Result;
		}
		
		protected internal virtual void SetProcedureType(string Value)
		{
			SetString(3, Value);
		}
		
		[Browsable(false)]
		public string CatalogName
		{
			get
			{
				string Result = GetCatalogName();
				return Result;
			}
			set
			{
				SetCatalogName(value);
			}
		}
		
		[Browsable(false)]
		public string SchemaName
		{
			get
			{
				string Result = GetSchemaName();
				return Result;
			}
			set
			{
				SetSchemaName(value);
			}
		}
		
		[Browsable(false)]
		public string ProcedureName
		{
			get
			{
				string Result = GetProcedureName();
				return Result;
			}
			set
			{
				SetProcedureName(value);
			}
		}
		
		[Browsable(false)]
		public string ProcedureType
		{
			get
			{
				string Result = GetProcedureType();
				return Result;
			}
			set
			{
				SetProcedureType(value);
			}
		}
	} 
	/// <summary>
	/// Typed view of a single-column table whose only column, ordinal 0, holds one reserved word
	/// per row.
	/// </summary>
	[TUnitName("ZaldeTix.DBXTypedTableStorage")]
	public class TDBXReservedWordsTableStorage : TDBXDelegateTableStorage
	{
		public TDBXReservedWordsTableStorage()  : base(new TDataTableStorage(22, "ReservedWords"))
		{
			Columns = TDBXMetaDataCollectionColumns.CreateReservedWordsColumns(); 
		}
		
		public TDBXReservedWordsTableStorage(TDBXTableStorage Table)  : base(Table)
		{
		}
		
		/// <summary>
		/// Reads ordinal 0 of the current row. Each row carries one word, so callers move through
		/// the rows to see the whole list.
		/// </summary>
		protected internal virtual string GetReservedWord()
		{
			string Result = GetString(0);
			return Result;
		}
		
		protected internal virtual void SetReservedWord(string Value)
		{
			SetString(0, Value);
		}
		
		[Browsable(false)]
		public string ReservedWord
		{
			get
			{
				string Result = GetReservedWord();
				return Result;
			}
			set
			{
				SetReservedWord(value);
			}
		}
	} 
	/// <summary>
	/// Typed view of a single-column table of role names at ordinal 0. Its default constructor
	/// passes the name "Roles" to TDataTableStorage.
	/// </summary>
	[TUnitName("ZaldeTix.DBXTypedTableStorage")]
	public class TDBXRolesTableStorage : TDBXDelegateTableStorage
	{
		public TDBXRolesTableStorage()  : base(new TDataTableStorage(21, "Roles"))
		{
			Columns = TDBXMetaDataCollectionColumns.CreateRolesColumns(); 
		}
		
		public TDBXRolesTableStorage(TDBXTableStorage Table)  : base(Table)
		{
		}
		
		/// <summary>
		/// Reads the role name from ordinal 0, the only column this class uses.
		/// </summary>
		protected internal virtual string GetRoleName()
		{
			string Result = GetString(0);
			return Result;
		}
		
		protected internal virtual void SetRoleName(string Value)
		{
			SetString(0, Value);
		}
		
		/// <summary>
		/// Forwards to the virtual pair, like every other property in this document, so overriding
		/// GetRoleName or SetRoleName changes this property's behaviour.
		/// </summary>
		[Browsable(false)]
		public string RoleName
		{
			get
			{
				string Result = GetRoleName();
				return Result;
			}
			set
			{
				SetRoleName(value);
			}
		}
	}
}
